/*
 * Loads reference classifier tables from the shared OLE DB connection FStart.Gds._OleCon2007 into
 * static lists that the rest of the program reads, and offers a type-ahead helper for combo boxes.
 * FillListSpr is the entry point. It calls AddColumn to add any missing lock and tracking columns
 * to two info tables, then releases row locks held by the current user. It then runs one query per
 * classifier and copies each row into a small field-only class. The connection must already be
 * open, and IsFull turns true only after every query has succeeded.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data.OleDb;
using System.Data;

using RR;
namespace CYVANO {

    /// <summary>
    /// Every member is static, so the lists are shared by the whole process. A refill through
    /// FillListSpr is seen by any caller that reads the fields again.
    /// </summary>
    public static class CollectionSpr {

        #region Справочники
        /// <summary>
        /// Set to true at the very end of FillListSpr, and nothing in this class sets it back to
        /// false. After one complete load it stays true even if a later refill throws partway,
        /// leaving some lists refilled and the rest holding the previous rows.
        /// </summary>
        public static bool IsFull = false; 
        /// <summary>
        /// Except ListCS_All, each list is replaced by a new instance during FillListSpr. Code that
        /// kept a reference to an earlier list keeps seeing the old rows, so it should read the
        /// field again after a refill.
        /// </summary>
        public static List<Class_VidIzm> ListVidIzm = new List<Class_VidIzm>();
        public static List<Class_Dep> ListDep = new List<Class_Dep>();
        public static List<Class_SBP> ListSBP = new List<Class_SBP>();
        public static List<Class_GPRG> ListGPRG = new List<Class_GPRG>();
        /// <summary>
        /// The three BK lists share Class_BK. PUB and BA entries carry their lookup key in
        /// BK_STR_BA and LBO entries in BK_STR_LBO, and the other key field stays null.
        /// </summary>
        public static List<Class_BK> ListBK_PUB = new List<Class_BK>();
        public static List<Class_BK> ListBK_LBO = new List<Class_BK>();
        public static List<Class_BK> ListBK_BA = new List<Class_BK>();
        public static List<Class_QUESTION> ListQUESTION = new List<Class_QUESTION>();
        public static List<Class_DOP_INFO> List_DOP_INFO = new List<Class_DOP_INFO>();
        public static List<Class_Razdel> ListRazdel = new List<Class_Razdel>();
        /// <summary>
        /// Holds only statia codes joined to SPR_STATIA rows whose SIGN_TERM is 'N'. A code matched
        /// by several such rows appears once per match.
        /// </summary>
        public static List<Class_CS> ListCS = new List<Class_CS>();
        /// <summary>
        /// Holds every KLK_STATIA row with no filter. Unlike the other lists it is cleared in place
        /// rather than replaced, so references taken earlier see the refilled contents.
        /// </summary>
        public static List<Class_CS> ListCS_All = new List<Class_CS>();
        public static List<Class_VR> ListVR = new List<Class_VR>();
        public static List<Class_KOSGU> ListKOSGU = new List<Class_KOSGU>();
        public static List<Class_IST> ListIST = new List<Class_IST>();
        #endregion

        /// <summary>
        /// Brings SPRAVKA_5_INFO and SPRAVKA_9_INFO up to the column set this class needs, adding
        /// each missing column with ALTER TABLE. Column presence is read from DataSet schemas
        /// filled by SELECT *, which also loads every row of those tables. All checks use that one
        /// snapshot, so a second run adds nothing. A failing command throws out of FillListSpr
        /// before the unlock updates run.
        /// </summary>
        private static void AddColumn()
        {

            string strSQL = "SELECT * FROM SPRAVKA_5_INFO";
            OleDbCommand com = new OleDbCommand(strSQL, FStart.Gds._OleCon2007);
            OleDbDataAdapter da = new OleDbDataAdapter(com);
            DataSet Info = new DataSet();
            // Fill opens and closes the connection itself if it is closed, but the ExecuteNonQuery
            // calls below need it to be open already.
            da.Fill(Info, "SPRAVKA_5_INFO");
            strSQL = "SELECT * FROM SPRAVKA_9_INFO";
            com = new OleDbCommand(strSQL, FStart.Gds._OleCon2007);
            da = new OleDbDataAdapter(com);
            da.Fill(Info, "SPRAVKA_9_INFO");
            strSQL = "SELECT * FROM SPRAVKA_14_INFO";
            com = new OleDbCommand(strSQL, FStart.Gds._OleCon2007);
            da = new OleDbDataAdapter(com);
            da.Fill(Info, "SPRAVKA_14_INFO");
            DataTable Data = Info.Tables["SPRAVKA_5_INFO"];
            // The lock columns must exist before FillListSpr's UPDATE statements name them,
            // because those updates would fail on a table lacking them.
            if (Data.Columns.Contains("ID_USER_LOCK") == false)
            {
                // Column types are written in the provider's SQL dialect, not as .NET types. The
                // ALTER does not touch the DataSet, so the remaining checks still read the
                // original schema.
                strSQL = "ALTER TABLE SPRAVKA_5_INFO ADD COLUMN ID_USER_LOCK LONG";
                com = new OleDbCommand(strSQL, FStart.Gds._OleCon2007);
                com.ExecuteNonQuery();
            }
            if (Data.Columns.Contains("DATE_LOCK") == false)
            {
                strSQL = "ALTER TABLE SPRAVKA_5_INFO ADD COLUMN DATE_LOCK DATETIME";
                com = new OleDbCommand(strSQL, FStart.Gds._OleCon2007);
                com.ExecuteNonQuery();
            }
            if (Data.Columns.Contains("SERVER") == false)
            {
                strSQL = "ALTER TABLE SPRAVKA_5_INFO ADD COLUMN SERVER VARCHAR(1)";
                com = new OleDbCommand(strSQL, FStart.Gds._OleCon2007);
                com.ExecuteNonQuery();
            }
            if (Data.Columns.Contains("GUID_PED") == false)
            {
                strSQL = "ALTER TABLE SPRAVKA_5_INFO ADD COLUMN GUID_PED VARCHAR(50)";
                com = new OleDbCommand(strSQL, FStart.Gds._OleCon2007);
                com.ExecuteNonQuery();
            }

            if (Data.Columns.Contains("DATE_PED") == false)
            {
                strSQL = "ALTER TABLE SPRAVKA_5_INFO ADD COLUMN DATE_PED DATETIME";
                com = new OleDbCommand(strSQL, FStart.Gds._OleCon2007);
                com.ExecuteNonQuery();
            }

            // SPRAVKA_9
            Data = Info.Tables["SPRAVKA_9_INFO"];
            // The same checks run for SPRAVKA_9_INFO, plus three DOUBLE total columns. Each column
            // is checked and added on its own, so a table that already has some of them only gets
            // the rest.
            if (Data.Columns.Contains("ID_USER_LOCK") == false)
            {
                strSQL = "ALTER TABLE SPRAVKA_9_INFO ADD COLUMN ID_USER_LOCK LONG";
                com = new OleDbCommand(strSQL, FStart.Gds._OleCon2007);
                com.ExecuteNonQuery();
            }
            if (Data.Columns.Contains("DATE_LOCK") == false)
            {
                strSQL = "ALTER TABLE SPRAVKA_9_INFO ADD COLUMN DATE_LOCK DATETIME";
                com = new OleDbCommand(strSQL, FStart.Gds._OleCon2007);
                com.ExecuteNonQuery();
            }
            if (Data.Columns.Contains("IST_ITOGO_YEAR1") == false)
            {
                strSQL = "ALTER TABLE SPRAVKA_9_INFO ADD COLUMN IST_ITOGO_YEAR1 DOUBLE";
                com = new OleDbCommand(strSQL, FStart.Gds._OleCon2007);
                com.ExecuteNonQuery();
            }
            if (Data.Columns.Contains("IST_ITOGO_YEAR2") == false)
            {
                strSQL = "ALTER TABLE SPRAVKA_9_INFO ADD COLUMN IST_ITOGO_YEAR2 DOUBLE";
                com = new OleDbCommand(strSQL, FStart.Gds._OleCon2007);
                com.ExecuteNonQuery();
            }
            if (Data.Columns.Contains("IST_ITOGO_YEAR3") == false)
            {
                strSQL = "ALTER TABLE SPRAVKA_9_INFO ADD COLUMN IST_ITOGO_YEAR3 DOUBLE";
                com = new OleDbCommand(strSQL, FStart.Gds._OleCon2007);
                com.ExecuteNonQuery();
            }
            if (Data.Columns.Contains("SERVER") == false)
            {
                strSQL = "ALTER TABLE SPRAVKA_9_INFO ADD COLUMN SERVER VARCHAR(1)";
                com = new OleDbCommand(strSQL, FStart.Gds._OleCon2007);
                com.ExecuteNonQuery();
            }
            if (Data.Columns.Contains("GUID_PED") == false)
            {
                strSQL = "ALTER TABLE SPRAVKA_9_INFO ADD COLUMN GUID_PED VARCHAR(50)";
                com = new OleDbCommand(strSQL, FStart.Gds._OleCon2007);
                com.ExecuteNonQuery();
            }
            if (Data.Columns.Contains("DATE_PED") == false)
            {
                strSQL = "ALTER TABLE SPRAVKA_9_INFO ADD COLUMN DATE_PED DATETIME";
                com = new OleDbCommand(strSQL, FStart.Gds._OleCon2007);
                com.ExecuteNonQuery();
            }

        
            
        }

        // Help для ComboBox
        public static void Help_For_ComboBox(ComboBox cB, KeyPressEventArgs kPEA)
        {
            // Builds the prefix the user means: the text before the caret plus the typed key. Any
            // highlighted tail left by earlier autocompletion is dropped. Example with items Alpha
            // then Alpine: with an empty box, typing A gives prefix A. Later, with caret at 3
            // after Alp, typing i gives Alp plus i, which is Alpi.
            String st = cB.Text.Substring(0, cB.SelectionStart) + kPEA.KeyChar;
            // FindString does a case-insensitive prefix search from the first item and returns the
            // first match, or -1. With items Alpha then Alpine, Alp picks Alpha and Alpi picks
            // Alpine.
            int ind = cB.FindString(st);
            if (ind != -1)
            {
                // Selecting the item replaces the box text with the item's full text, so the caret
                // and selection can only be set after this line.
                cB.SelectedIndex = ind;
                // Puts the caret right after the typed prefix and highlights the rest, so the next
                // key press overwrites the suggested tail. With Alpine and prefix Alpi, the caret
                // is at 4 and ne is selected.
                cB.SelectionStart = st.Length;
                cB.SelectionLength = cB.Text.Length;
                // Processes pending window messages so the new selection is drawn before the
                // handler returns.
                Application.DoEvents();
            }
            // Every key is marked handled, matched or not, so the control never inserts the
            // character itself. A key whose prefix starts no item leaves the text unchanged.
            // Control keys such as Backspace also arrive here as a KeyChar and are swallowed
            // unless some item starts with the resulting string.
            kPEA.Handled = true;
        }

        /// <summary>
        /// Loads all classifier lists in a fixed order and sets IsFull last. Each block builds a
        /// command on the shared connection, reads rows one by one, copies the columns into a new
        /// object and closes the reader. An exception from any query leaves the lists after it
        /// untouched and IsFull unchanged.
        /// </summary>
        public static void FillListSpr()
        {

            // Must run before the unlock updates below, which name ID_USER_LOCK and DATE_LOCK.
            AddColumn();
            OleDbDataReader dRow;
            OleDbCommand com;

            // Rows whose ID_USER_LOCK equals FStart.GUser._Id_user get both lock fields set to
            // NULL. Rows locked by other users are not touched, and the same is then done for
            // SPRAVKA_9_INFO.
            String strSQL = " UPdate SPRAVKA_5_INFO " +
                " Set ID_USER_LOCK = NULL, " +
                " DATE_LOCK = Null " +
                " Where ID_USER_LOCK = ?";
            com = new OleDbCommand(strSQL, FStart.Gds._OleCon2007);
            // OleDb binds ? placeholders by position, not by the name given here, so parameters
            // must be added in placeholder order.
            com.Parameters.AddWithValue("?", FStart.GUser._Id_user);
            com.ExecuteNonQuery();
            strSQL = " UPdate SPRAVKA_9_INFO " +
                " Set ID_USER_LOCK = NULL, " +
                " DATE_LOCK = Null " +
                " Where ID_USER_LOCK = ?";
            com = new OleDbCommand(strSQL, FStart.Gds._OleCon2007);
            com.Parameters.AddWithValue("?", FStart.GUser._Id_user);
            com.ExecuteNonQuery();

           



            //   КЛАССИФИКАТОРЫ ПРЕДЛОЖЕНИЙ ПО ИЗМЕНЕНИЯМ 
            ListVidIzm = new List<Class_VidIzm>();
            ListVidIzm.Clear();
            strSQL = "SELECT * FROM KLK_VIDIZM ORDER BY CODE_VIDIZM";
            com = new OleDbCommand(strSQL, FStart.Gds._OleCon2007);
            // An OleDb connection allows only one open reader at a time, which is why every block
            // closes dRow before the next command executes.
            dRow = com.ExecuteReader();
            // An empty table simply leaves the list empty and loading moves on to the next
            // classifier.
            if (dRow.HasRows)
            {
                while (dRow.Read()) // По строчное считывание даных.
                {
                    Class_VidIzm rVar = new Class_VidIzm();
                    // The cast unboxes the value and throws InvalidCastException if ID_ROW is NULL
                    // or not a 32-bit integer. The string fields instead come out as empty strings
                    // for NULL, because DBNull.ToString returns an empty string.
                    rVar.ID_ROW = (int)dRow["ID_ROW"];
                    rVar.CODE_VIDIZM = dRow["CODE_VIDIZM"].ToString();
                    rVar.S_NAME_VIDIZM = dRow["S_NAME_VIDIZM"].ToString();
                    rVar.F_NAME_VIDIZM = dRow["F_NAME_VIDIZM"].ToString();
                    rVar.SIGN_DELETE = dRow["SIGN_DELETE"].ToString();
                    ListVidIzm.Add(rVar);
                }
            }
            dRow.Close();
            ListDep = new List<Class_Dep>();
            ListDep.Clear();
            // Same pattern as above, ordered by CODE_DEP; sort order of each query is the order
            // items appear in the list.
            strSQL = "SELECT * FROM KLK_DEP ORDER BY CODE_DEP";
            com = new OleDbCommand(strSQL, FStart.Gds._OleCon2007);
            dRow = com.ExecuteReader();
            if (dRow.HasRows)
            {
                while (dRow.Read()) // По строчное считывание даных.
                {
                    Class_Dep rVar = new Class_Dep();
                    rVar.ID_ROW = (int)dRow["ID_ROW"];
                    rVar.CODE_DEP = dRow["CODE_DEP"].ToString();
                    rVar.S_NAME_DEP = dRow["S_NAME_DEP"].ToString();
                    rVar.F_NAME_DEP = dRow["F_NAME_DEP"].ToString();
                    rVar.SIGN_DELETE = dRow["SIGN_DELETE"].ToString();
                    ListDep.Add(rVar);
                }
            }
            dRow.Close();


            // --  ПРОВЕРКИ КОДОВ ПО КАТЕГОРИИ BK_BA  --  //
            ListBK_BA = new List<Class_BK>();
            ListBK_BA.Clear();
            // CODE_GLAVA is selected here, so BA entries keep their glava code, unlike PUB
            // entries; the sort ignores it.
            strSQL = "SELECT CODE_GLAVA, CODE_RAZDEL, CODE_STATIA, CODE_VID FROM KU_ROW_BA ORDER BY CODE_RAZDEL, CODE_STATIA, CODE_VID";

            com = new OleDbCommand(strSQL, FStart.Gds._OleCon2007);
            dRow = com.ExecuteReader();
            if (dRow.HasRows)
            {
                while (dRow.Read()) // По строчное считывание даных.
                {
                    Class_BK kKlasBK = new Class_BK();
                    kKlasBK.CODE_GLAVA = dRow["CODE_GLAVA"].ToString();
                    kKlasBK.CODE_RAZDEL = dRow["CODE_RAZDEL"].ToString();
                    kKlasBK.CODE_STATIA = dRow["CODE_STATIA"].ToString();
                    kKlasBK.CODE_VID = dRow["CODE_VID"].ToString();
                    // CODE_KOSGU gets an empty string rather than null, so reading it from any BK
                    // entry always yields a string.
                    kKlasBK.CODE_KOSGU = "";
                    // The lookup key joins the three codes with single spaces: razdel 01, statia
                    // 02 and vid 03 give 01 02 03. Any code comparing against this key must build
                    // it the same way.
                    kKlasBK.BK_STR_BA = dRow["CODE_RAZDEL"].ToString() + " " + dRow["CODE_STATIA"].ToString() + " " + dRow["CODE_VID"].ToString();
                    ListBK_BA.Add(kKlasBK);
                }
            }
            dRow.Close();

            // --  ПРОВЕРКИ КОДОВ ПО КАТЕГОРИИ BK_PUB  --  //
            ListBK_PUB = new List<Class_BK>();
            ListBK_PUB.Clear();
            strSQL = "SELECT CODE_RAZDEL, CODE_STATIA, CODE_VID " +
                     "FROM KLK_PUB_BA " +
                     "WHERE KLK_PUB_BA.CODE_GLAVA = ? " +
                     "ORDER BY CODE_RAZDEL, CODE_STATIA, CODE_VID";

            com = new OleDbCommand(strSQL, FStart.Gds._OleCon2007);
            // If the current glava code is null, an empty string is bound instead. The query then
            // matches only rows whose CODE_GLAVA is an empty string.
            com.Parameters.AddWithValue("?", (object)FStart.GGlava._Code_Glava ?? "");
            dRow = com.ExecuteReader();
            if (dRow.HasRows)
            {
                while (dRow.Read()) // По строчное считывание даных.
                {
                    Class_BK kKlasBK = new Class_BK();
                    // CODE_GLAVA is not read here, so PUB entries leave it null.
                    kKlasBK.CODE_RAZDEL = dRow["CODE_RAZDEL"].ToString();
                    kKlasBK.CODE_STATIA = dRow["CODE_STATIA"].ToString();
                    kKlasBK.CODE_VID = dRow["CODE_VID"].ToString();
                    kKlasBK.CODE_KOSGU = "";
                    kKlasBK.BK_STR_BA = dRow["CODE_RAZDEL"].ToString() + " " + dRow["CODE_STATIA"].ToString() + " " + dRow["CODE_VID"].ToString();
                    ListBK_PUB.Add(kKlasBK);
                }
            }
            dRow.Close();


            // --  ПРОВЕРКИ КОДОВ ПО КАТЕГОРИИ BK_LBO  --  //
            ListBK_LBO = new List<Class_BK>();
            ListBK_LBO.Clear();
            strSQL = "SELECT CODE_RAZDEL, CODE_STATIA, CODE_VID, CODE_KOSGU FROM KU_ROW_LBO ORDER BY CODE_RAZDEL, CODE_STATIA, CODE_VID, CODE_KOSGU";

            com = new OleDbCommand(strSQL, FStart.Gds._OleCon2007);
            dRow = com.ExecuteReader();
            if (dRow.HasRows)
            {
                while (dRow.Read()) // По строчное считывание даных.
                {
                    Class_BK kKlasBK = new Class_BK();
                    kKlasBK.CODE_RAZDEL = dRow["CODE_RAZDEL"].ToString();
                    kKlasBK.CODE_STATIA = dRow["CODE_STATIA"].ToString();
                    kKlasBK.CODE_VID = dRow["CODE_VID"].ToString();
                    kKlasBK.CODE_KOSGU = dRow["CODE_KOSGU"].ToString();
                    // The LBO key adds KOSGU as a fourth space-separated part, so 01, 02, 03 and
                    // 04 give 01 02 03 04. It goes into BK_STR_LBO, and BK_STR_BA stays null for
                    // these entries.
                    kKlasBK.BK_STR_LBO = dRow["CODE_RAZDEL"].ToString() + " " + dRow["CODE_STATIA"].ToString() + " " + dRow["CODE_VID"].ToString() + " " + dRow["CODE_KOSGU"].ToString();
                    ListBK_LBO.Add(kKlasBK);
                }
            }
            dRow.Close();

            ListQUESTION = new List<Class_QUESTION>();
            ListQUESTION.Clear();
            // Ordered by CODE_QUESTION; rows flagged in SIGN_DELETE are loaded too, since no query
            // here filters on that column.
            strSQL = "SELECT * FROM KLK_QUESTION ORDER BY CODE_QUESTION";
            com = new OleDbCommand(strSQL, FStart.Gds._OleCon2007);
            dRow = com.ExecuteReader();
            if (dRow.HasRows)
            {
                while (dRow.Read()) // По строчное считывание даных.
                {
                    Class_QUESTION rVar = new Class_QUESTION();
                    rVar.ID_ROW = (int)dRow["ID_ROW"];
                    rVar.CODE_QUESTION = dRow["CODE_QUESTION"].ToString();
                    rVar.S_NAME_QUESTION = dRow["S_NAME_QUESTION"].ToString();
                    rVar.F_NAME_QUESTION = dRow["F_NAME_QUESTION"].ToString();
                    rVar.SIGN_DELETE = dRow["SIGN_DELETE"].ToString();
                    ListQUESTION.Add(rVar);
                }
            }
            dRow.Close();

            //  КЛАССИФИКАТОР КЛАССИФИКАТОРЫ ДОПОЛНИТЕЛЬНОЙ И ПОЯСНИТЕЛЬНОЙ ИНФОРМАЦИИ
             List_DOP_INFO = new List<Class_DOP_INFO>();
            List_DOP_INFO.Clear();
            // Loaded in CODE_DOP_INFO order with the same column mapping as the other
            // code-and-name classifiers.
            strSQL = "SELECT * FROM KLK_DOP_INFO ORDER BY CODE_DOP_INFO";
            com = new OleDbCommand(strSQL, FStart.Gds._OleCon2007);
            dRow = com.ExecuteReader();
            if (dRow.HasRows)
            {
                while (dRow.Read()) // По строчное считывание даных.
                {
                    Class_DOP_INFO rVar = new Class_DOP_INFO();
                    rVar.ID_ROW = (int)dRow["ID_ROW"];
                    rVar.CODE_DOP_INFO = dRow["CODE_DOP_INFO"].ToString();
                    rVar.S_NAME_DOP_INFO = dRow["S_NAME_DOP_INFO"].ToString();
                    rVar.F_NAME_DOP_INFO = dRow["F_NAME_DOP_INFO"].ToString();
                    rVar.SIGN_DELETE = dRow["SIGN_DELETE"].ToString();
                    List_DOP_INFO.Add(rVar);
                }
            }
            dRow.Close();

            //  КЛАССИФИКАТОР РАЗДЕЛОВ
            ListRazdel = new List<Class_Razdel>();
            ListRazdel.Clear();
            // RIGHT(CODE_RAZDEL,2) <> '00' drops codes whose last two characters are 00, so 0100
            // is left out and 0102 is kept. Rows with a NULL code compare as unknown and are
            // dropped as well.
            strSQL = "SELECT * FROM KLK_RAZDEL WHERE RIGHT(CODE_RAZDEL,2) <> '00' ORDER BY CODE_RAZDEL";
            com = new OleDbCommand(strSQL, FStart.Gds._OleCon2007);
            dRow = com.ExecuteReader();
            if (dRow.HasRows)
            {
                while (dRow.Read()) // По строчное считывание даных.
                {
                    Class_Razdel rVar = new Class_Razdel();
                    rVar.ID_ROW = (int)dRow["ID_ROW"];
                    rVar.CODE_RAZDEL = dRow["CODE_RAZDEL"].ToString();
                    rVar.S_NAME_RAZDEL = dRow["S_NAME_RAZDEL"].ToString();
                    rVar.F_NAME_RAZDEL = dRow["F_NAME_RAZDEL"].ToString();
                    rVar.SIGN_DELETE = dRow["SIGN_DELETE"].ToString();
                    ListRazdel.Add(rVar);
                }
            }
            dRow.Close();


            //  КЛАССИФИКАТОР СТАТЕЙ
            ListCS = new List<Class_CS>();
            ListCS.Clear();
            strSQL = "SELECT KLK_STATIA.ID_ROW," +
                              "KLK_STATIA.CODE_STATIA," +
                              "KLK_STATIA.S_NAME_STATIA," +
                              "KLK_STATIA.F_NAME_STATIA," +
                              "KLK_STATIA.SIGN_DELETE " +
                     "FROM KLK_STATIA,SPR_STATIA " +
                     "WHERE KLK_STATIA.CODE_STATIA = SPR_STATIA.CODE_STATIA AND ";
            // Only statia codes whose SPR_STATIA row has SIGN_TERM 'N' are kept, so a code missing
            // from SPR_STATIA never appears in ListCS.
            strSQL += "SPR_STATIA.SIGN_TERM = 'N' ";
            strSQL += "ORDER BY KLK_STATIA.CODE_STATIA";
            com = new OleDbCommand(strSQL, FStart.Gds._OleCon2007);
            dRow = com.ExecuteReader();
            if (dRow.HasRows)
            {
                while (dRow.Read()) // По строчное считывание даных.
                {
                    Class_CS rVar = new Class_CS();
                    rVar.ID_ROW = (int)dRow["ID_ROW"];
                    rVar.CODE_STATIA = dRow["CODE_STATIA"].ToString();
                    rVar.S_NAME_STATIA = dRow["S_NAME_STATIA"].ToString();
                    rVar.F_NAME_STATIA = dRow["F_NAME_STATIA"].ToString();
                    rVar.SIGN_DELETE = dRow["SIGN_DELETE"].ToString();
                    ListCS.Add(rVar);
                }
            }
            dRow.Close();
            ListCS_All.Clear();
            // Same columns as the ListCS query but taken straight from KLK_STATIA, so codes
            // filtered out above are included here.
            strSQL = "SELECT ID_ROW," +
                              "CODE_STATIA," +
                              "S_NAME_STATIA," +
                              "F_NAME_STATIA," +
                              "SIGN_DELETE " +
                     "FROM KLK_STATIA ORDER BY CODE_STATIA";
            com = new OleDbCommand(strSQL, FStart.Gds._OleCon2007);
            dRow = com.ExecuteReader();
            if (dRow.HasRows)
            {
                while (dRow.Read()) // По строчное считывание даных.
                {
                    Class_CS rVar = new Class_CS();
                    rVar.ID_ROW = (int)dRow["ID_ROW"];
                    rVar.CODE_STATIA = dRow["CODE_STATIA"].ToString();
                    rVar.S_NAME_STATIA = dRow["S_NAME_STATIA"].ToString();
                    rVar.F_NAME_STATIA = dRow["F_NAME_STATIA"].ToString();
                    rVar.SIGN_DELETE = dRow["SIGN_DELETE"].ToString();
                    ListCS_All.Add(rVar);
                }
            }
            dRow.Close();



            //  КЛАССИФИКАТОР ВИДОВ
            ListVR = new List<Class_VR>();
            ListVR.Clear();
            strSQL = "SELECT * FROM KLK_VID ORDER BY CODE_VID";
            com = new OleDbCommand(strSQL, FStart.Gds._OleCon2007);
            dRow = com.ExecuteReader();
            if (dRow.HasRows)
            {
                while (dRow.Read()) // По строчное считывание даных.
                {
                    Class_VR rVar = new Class_VR();
                    rVar.ID_ROW = (int)dRow["ID_ROW"];
                    rVar.CODE_VID = dRow["CODE_VID"].ToString();
                    rVar.S_NAME_VID = dRow["S_NAME_VID"].ToString();
                    rVar.F_NAME_VID = dRow["F_NAME_VID"].ToString();
                    rVar.SIGN_DELETE = dRow["SIGN_DELETE"].ToString();
                    ListVR.Add(rVar);
                }
            }
            dRow.Close();

            //  КЛАССИФИКАТОР КОСГУ
            ListKOSGU = new List<Class_KOSGU>();
            ListKOSGU.Clear();
            // Starts from SPR_KOSGU rows flagged SIGN_SVOD = 'S' and left-joins the names. A code
            // with no KLK_KOSGU row still appears, with both names as empty strings.
            strSQL = "SELECT SPR_KOSGU.CODE_KOSGU, KLK_KOSGU.S_NAME_KOSGU, KLK_KOSGU.F_NAME_KOSGU";
            strSQL += " FROM SPR_KOSGU LEFT JOIN KLK_KOSGU ON SPR_KOSGU.CODE_KOSGU = KLK_KOSGU.CODE_KOSGU";
            strSQL += " WHERE SPR_KOSGU.SIGN_SVOD = 'S'";
            strSQL += " ORDER BY SPR_KOSGU.CODE_KOSGU";

            com = new OleDbCommand(strSQL, FStart.Gds._OleCon2007);
            dRow = com.ExecuteReader();
            if (dRow.HasRows)
            {
                while (dRow.Read()) // По строчное считывание даных.
                {
                    // Only the code and the two names are read, so ID_ROW stays 0 and SIGN_DELETE
                    // stays null in every KOSGU entry.
                    Class_KOSGU kOLGU = new Class_KOSGU();
                    
                    kOLGU.CODE_KOSGU = dRow["CODE_KOSGU"].ToString();
                    kOLGU.S_NAME_KOSGU = dRow["S_NAME_KOSGU"].ToString();
                    kOLGU.F_NAME_KOSGU = dRow["F_NAME_KOSGU"].ToString();
                    ListKOSGU.Add(kOLGU);
                }
            }
            dRow.Close();

            ///  КЛАССИФИКАТОР ИСТОЧНИКОВ
            ListIST = new List<Class_IST>();
            ListIST.Clear();
            // Same shape as the KOSGU query: SPR_IST rows with SIGN_TERM 'N' drive the result.
            // Names missing from KLK_IST become empty strings.
            strSQL = "SELECT S.CODE_IST," +
                            "K.S_NAME_IST," +
                            "K.F_NAME_IST " +
                     "FROM SPR_IST AS S " +
                     "LEFT JOIN KLK_IST AS K " +
                     "ON S.CODE_IST = K.CODE_IST " +
                     "WHERE S.SIGN_TERM = 'N' " +
                     "ORDER BY S.CODE_IST";
            com = new OleDbCommand(strSQL, FStart.Gds._OleCon2007);
            dRow = com.ExecuteReader();
            if (dRow.HasRows)
            {
                while (dRow.Read()) // По строчное считывание даных.
                {
                    // ID_ROW and SIGN_DELETE are not read, so they keep their defaults of 0 and
                    // null.
                    Class_IST rVar = new Class_IST();
                    rVar.CODE_IST = dRow["CODE_IST"].ToString();
                    rVar.S_NAME_IST = dRow["S_NAME_IST"].ToString();
                    rVar.F_NAME_IST = dRow["F_NAME_IST"].ToString();
                    ListIST.Add(rVar);
                }
            }
            dRow.Close();


            //  КЛАССИФИКАТОР СБП
            ListSBP = new List<Class_SBP>();
            ListSBP.Clear();
            // Loaded in CODE_SBP order with the standard five-field mapping.
            strSQL = "SELECT * FROM KLK_SBP ORDER BY CODE_SBP";
            com = new OleDbCommand(strSQL, FStart.Gds._OleCon2007);
            dRow = com.ExecuteReader();
            if (dRow.HasRows)
            {
                while (dRow.Read()) // По строчное считывание даных.
                {
                    Class_SBP rVar = new Class_SBP();
                    rVar.ID_ROW = (int)dRow["ID_ROW"];
                    rVar.CODE_SBP = dRow["CODE_SBP"].ToString();
                    rVar.S_NAME_SBP = dRow["S_NAME_SBP"].ToString();
                    rVar.F_NAME_SBP = dRow["F_NAME_SBP"].ToString();
                    rVar.SIGN_DELETE = dRow["SIGN_DELETE"].ToString();
                    ListSBP.Add(rVar);
                }
            }
            dRow.Close();
            //  КЛАССИФИКАТОР ПРГ
            ListGPRG = new List<Class_GPRG>();
            ListGPRG.Clear();
            // Loaded in CODE_GPRG order with the standard five-field mapping.
            strSQL = "SELECT * FROM KLK_GPRG ORDER BY CODE_GPRG";
            com = new OleDbCommand(strSQL, FStart.Gds._OleCon2007);
            dRow = com.ExecuteReader();
            if (dRow.HasRows)
            {
                while (dRow.Read()) // По строчное считывание даных.
                {
                    Class_GPRG rVar = new Class_GPRG();
                    rVar.ID_ROW = (int)dRow["ID_ROW"];
                    rVar.CODE_GPRG = dRow["CODE_GPRG"].ToString();
                    rVar.S_NAME_GPRG = dRow["S_NAME_GPRG"].ToString();
                    rVar.F_NAME_GPRG = dRow["F_NAME_GPRG"].ToString();
                    rVar.SIGN_DELETE = dRow["SIGN_DELETE"].ToString();
                    ListGPRG.Add(rVar);
                }
            }
            dRow.Close();
            // Reached only when every query above has succeeded, and this is the only place that
            // sets the flag.
            IsFull = true;

        }

    }

    #region Вспомогательные классы
    //   КЛАССИФИКАТОР КЛАССИФИКАТОРЫ ПРЕДЛОЖЕНИЙ ПО ИЗМЕНЕНИЯМ 
    public class Class_VidIzm
    {
        /// <summary>
        /// Row of KLK_VIDIZM as read by FillListSpr. ID_ROW comes from an integer cast and the
        /// string fields from ToString, so NULL columns arrive as empty strings.
        /// </summary>
        public int ID_ROW;
        public string CODE_VIDIZM;
        public string F_NAME_VIDIZM;
        public string S_NAME_VIDIZM;
        /// <summary>
        /// SIGN_DELETE holds the column's text as is, and no loader here filters rows on it.
        /// </summary>
        public string SIGN_DELETE;


    }

    /// <summary>
    /// Row of KLK_SBP, filled the same way as the other code-and-name classes.
    /// </summary>
    public class Class_SBP
    {
        public int ID_ROW;
        public string CODE_SBP;
        public string F_NAME_SBP;
        public string S_NAME_SBP;
        public string SIGN_DELETE;
       
    }
    //   КЛАССИФИКАТОР ПРГ

    public class Class_GPRG
    {
        /// <summary>
        /// Row of KLK_GPRG; FillListSpr sets all five fields.
        /// </summary>
        public int ID_ROW;
        public string CODE_GPRG;
        public string F_NAME_GPRG;
        public string S_NAME_GPRG;
        public string SIGN_DELETE;
    }

    //   КЛАССИФИКАТОР ТЕРРИТОРИЙ

    public class Class_Dep
    {
        /// <summary>
        /// Row of KLK_DEP, loaded in CODE_DEP order.
        /// </summary>
        public int ID_ROW;
        public string CODE_DEP;
        public string F_NAME_DEP;
        public string S_NAME_DEP;
        public string SIGN_DELETE;
     
    }


    //  ОБЪЕКТ ПРОВЕРКИ КОДОВ ПО ПУБЛИКАЦИИ BK
    public class Class_BK
    {
        /// <summary>
        /// CODE_GLAVA is filled only for BA entries and is null in PUB and LBO entries.
        /// </summary>
        public string CODE_GLAVA;
        public string CODE_RAZDEL;
        public string CODE_STATIA;
        public string CODE_VID;
        public string CODE_KOSGU;
        /// <summary>
        /// BK_STR_BA is set for BA and PUB entries and BK_STR_LBO only for LBO entries. Each is the
        /// space-joined code key.
        /// </summary>
        public string BK_STR_BA;
        public string BK_STR_LBO;
    }

  
    // КЛАССИФИКАТОР РАЗДЕЛОВ
    public class Class_Razdel
    {
        /// <summary>
        /// Row of KLK_RAZDEL; codes ending in 00 never reach this type through FillListSpr.
        /// </summary>
        public int ID_ROW;
        public string CODE_RAZDEL;
        public string F_NAME_RAZDEL;
        public string S_NAME_RAZDEL;
        public string SIGN_DELETE;
    }



    // КЛАССИФИКАТОР СТАТЕЙ
    public class Class_CS
    {
        /// <summary>
        /// Used by both ListCS and ListCS_All, which hold separate objects even when the code is
        /// the same.
        /// </summary>
        public int ID_ROW;
        public string CODE_STATIA;
        public string F_NAME_STATIA;
        public string S_NAME_STATIA;
        public string SIGN_DELETE;
    }


    // КЛАССИФИКАТОР ВИДОВ
    public class Class_VR
    {
        /// <summary>
        /// Row of KLK_VID, loaded in CODE_VID order with all five fields set.
        /// </summary>
        public int ID_ROW;
        public string CODE_VID;
        public string F_NAME_VID;
        public string S_NAME_VID;
        public string SIGN_DELETE;
    }


    // КЛАССИФИКАТОР КОСГУ

    public class Class_KOSGU
    {
        /// <summary>
        /// ID_ROW and SIGN_DELETE are never set by FillListSpr, so they hold 0 and null.
        /// </summary>
        public int ID_ROW;
        public string CODE_KOSGU;
        public string F_NAME_KOSGU;
        public string S_NAME_KOSGU;
        public string SIGN_DELETE;
    }

    //  КЛАССИФИКАТОР ИСТОЧНИКОВ ФИНАНСИРОВАНИЯ ДЕФИЦИТА ИЛИ ПРЕДАВЛЕНИЯ ПРОФИЦИТА БЮДЖЕТА
    public class Class_IST
    {
        /// <summary>
        /// As with KOSGU, FillListSpr leaves ID_ROW at 0 and SIGN_DELETE null.
        /// </summary>
        public int ID_ROW;
        public string CODE_IST;
        public string F_NAME_IST;
        public string S_NAME_IST;
        public string SIGN_DELETE;
    }

    // КЛАССИФИКАТОР ВАРИАНТЫ АГРЕГИРОВАННЫХ ПОКАЗАТЕЛЕЙ ФОРМЫ 0503127
    public class Class_QUESTION
    {
        /// <summary>
        /// Row of KLK_QUESTION with all five fields set from the table.
        /// </summary>
        public int ID_ROW;
        public string CODE_QUESTION;
        public string F_NAME_QUESTION;
        public string S_NAME_QUESTION;
        public string SIGN_DELETE;
    }

    // КЛАССИФИКАТОРЫ ДОПОЛНИТЕЛЬНОЙ И ПОЯСНИТЕЛЬНОЙ ИНФОРМАЦИИ
    public class Class_DOP_INFO
    {
        /// <summary>
        /// Row of KLK_DOP_INFO with all five fields set from the table.
        /// </summary>
        public int ID_ROW;
        public string CODE_DOP_INFO;
        public string F_NAME_DOP_INFO;
        public string S_NAME_DOP_INFO;
        public string SIGN_DELETE;
    }

    #endregion
}
