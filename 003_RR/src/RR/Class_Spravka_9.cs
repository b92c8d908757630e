/*
 * Loads, saves, moves through statuses, locks, checksums and prints one document kept in
 * SPRAVKA_9_INFO and its three row tables SPRAVKA_9_ROW_BA, SPRAVKA_9_ROW_LBO and
 * SPRAVKA_9_ROW_IST, running its database commands on the shared connection
 * FStart.Gds._OleCon2007. Read checks the record lock, then copies the header into the public
 * fields and the rows into the three lists. Write inserts or updates the header, takes the lock
 * and rewrites every row from those lists. The status methods change ID_STATUS straight in the
 * table, while CheckStatus and IsLock test the stored state before an action. Print reloads the
 * document, builds subtotal tables from the lists and lookup tables, and passes them with a CRC16
 * control number from MakeKsSpravka to a FastReport template.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Data.OleDb;
using FastReport;
using System.Data;

namespace RR
{
    /// <summary>
    /// An instance holds one document in public fields. Nearly every method reads or writes the
    /// table row whose key is ID_SPRAVKA, so that field must be set, or filled in by Insert, before
    /// any of them is called.
    /// </summary>
    public class Class_Spravka_9
    {
        public bool IsFullFill = false;
        /// <summary>
        /// Sequential document number, separate from the key ID_SPRAVKA. Insert sets it to one more
        /// than the largest number in the table, and Print shows it padded to three digits after
        /// CODE_GLAVA.
        /// </summary>
        public int NUM_SPRAVKA;
        /// <summary>
        /// -1 marks a document that is not stored yet: Write then calls Insert, which replaces it
        /// with the identity value of the new row. Every other method builds its WHERE clause from
        /// this value.
        /// </summary>
        public int ID_SPRAVKA = -1;
        /// <summary>
        /// Status code copied from the table. Conform acts only on 1 and Unload only on 2. Read
        /// forces view-only mode for any value other than 1, and only status 1 lets Read take the
        /// edit lock.
        /// </summary>
        public int ID_STATUS;
        public string NAME_STATUS;
        public int ID_BP;
        /// <summary>
        /// Copied from TypeServer.TYPE_SERVER when the object is created. Insert and Update both
        /// write it to the SERVER column, and a null value is stored as an empty string.
        /// </summary>
        public string Server = TypeServer.TYPE_SERVER;
        public string CODE_GLAVA;
        /// <summary>
        /// Read casts this column straight to int, so the stored value must be a non-null integer.
        /// Insert writes it as a quoted literal and Update writes it unquoted.
        /// </summary>
        public int CURRENT_YEAR = 0;
        public string CODE_DEP;
        public string NAME_DEP;
        public DateTime DATE_CREATE;
        public DateTime DATE_FORPRINT;
        public DateTime? DATE_CHANGE_STATUS;
        public string FIO_EXECUTOR_CREATE;
        public string POST_EXECUTOR_CREATE;
        public string FIO_CHIEF;
        public string POST_CHIEF;
        public string FIO_MAIN_CHIEF;
        public string POST_MAIN_CHIEF;
        public string FIO_EXECUTOR_CHANGE;
        public string POST_EXECUTOR_CHANGE;
        public string CODE_VIDIZM;
        public string NAME_VIDIZM;
        public string OSNOVANIE;
        /// <summary>
        /// Null means the basis has no date. Insert and Update then write SQL null, MakeKsSpravka
        /// leaves the date out of the checksum string, and Print drops the date part of the OSN
        /// text.
        /// </summary>
        public DateTime? DATE_OSNOVANIE = null;
        public string NUM_OSNOVANIE;
        public string CODE_QUESTION;
        public string NAME_QUESTION;
        public string CODE_DOP_INFO;
        public string NAME_DOP_INFO;
        /// <summary>
        /// The stored totals are put into the SQL as numeric literals, not parameters. ToString
        /// uses the current culture, so a comma separator is swapped for a dot first: 1234,5
        /// becomes 1234.5. Nothing in this class works these totals out from the row lists.
        /// </summary>
        public decimal BA_ITOGO_YEAR1;
        public decimal BA_ITOGO_YEAR2;
        public decimal BA_ITOGO_YEAR3;
        public decimal LBO_ITOGO_YEAR1;
        public decimal LBO_ITOGO_YEAR2;
        public decimal LBO_ITOGO_YEAR3;
        /// <summary>
        /// Read assigns these only when the column is not null. A null column leaves whatever value
        /// the field already held, which is 0 on a new object.
        /// </summary>
        public decimal IST_ITOGO_YEAR1;
        public decimal IST_ITOGO_YEAR2;
        public decimal IST_ITOGO_YEAR3;

        public string COMMENT; 

        /// <summary>
        /// The row lists stay null until Read finds rows for that sheet, and a sheet with no rows
        /// leaves its list untouched. InsertRows treats a null or empty list as no rows. BA and LBO
        /// items keep section and subsection joined in CODE_RAZDEL as four characters.
        /// </summary>
        public List<Class_Spravka_Data_R> ListDataBA = null;
        public List<Class_Spravka_Data_R> ListDataLBO = null;
        public List<Class_Spravka_Data_IST> ListDataIST = null;

        /// <summary>
        /// Set from the Read argument and forced to true by Read when the stored status is not 1.
        /// While it is true, Read does not take the edit lock.
        /// </summary>
        public bool flgOnlyView = false;

        /// <summary>
        /// All fields keep their declared defaults. With ID_SPRAVKA still -1, Write inserts a new
        /// row unless the caller first sets the key of an existing one.
        /// </summary>
        public Class_Spravka_9()
        {
        }

        // статус "Сформирована УВДХ" согласована или не согласована со сторонним учреждением
        public void Conform(SpravkaConform_PodLica _pl)
        {
            // Only a document in status 1 moves to 2. Any other status leaves both the object and
            // the table unchanged and gives no message. The field is set before the UPDATE runs,
            // so if the command throws, the object is already ahead of the table.
            if (ID_STATUS == 1)
            {
                ID_STATUS = 2;
                // The change date goes into the SQL as a #MM/dd/yyyy# date literal made from the
                // current time. Only the day is kept, not the time of day.
                string vSQL = "UPDATE SPRAVKA_9_INFO SET ID_STATUS =  2, DATE_CHANGE_STATUS = #" + DateTime.Now.ToString("MM") + "/" + DateTime.Now.ToString("dd") + "/" + DateTime.Now.ToString("yyyy") + "# " + 
                    "                                  , FIO_MAIN_CHIEF = ?, POST_MAIN_CHIEF = ? " +
                    "WHERE ID_SPRAVKA = " + ID_SPRAVKA.ToString();
                OleDbCommand vCom = new OleDbCommand(vSQL, FStart.Gds._OleCon2007);
                // OleDb binds '?' placeholders by position, not by name. These two parameters must
                // therefore keep the order of FIO_MAIN_CHIEF and POST_MAIN_CHIEF in the SQL text.
                // Null values from _pl are stored as empty strings.
                vCom.Parameters.AddWithValue("@FIO_MAIN_CHIEF", _pl.FIO_MAIN_CHIEF ?? "");
                vCom.Parameters.AddWithValue("@POST_MAIN_CHIEF", _pl.POST_MAIN_CHIEF ?? "");
                vCom.ExecuteNonQuery();
            }
        }
        // статус "Направлена УФО согласована" выгрузить из УВДХ
        public void Unload()
        {
            // Moves status 2 to 3 and changes no name columns. Any other status is skipped with no
            // message, so the caller cannot tell from this method whether anything changed.
            if (ID_STATUS == 2)
            {
                ID_STATUS = 3;
                string vSQL = "UPDATE SPRAVKA_9_INFO SET ID_STATUS =  3, DATE_CHANGE_STATUS = #" + DateTime.Now.ToString("MM") + "/" + DateTime.Now.ToString("dd") + "/" + DateTime.Now.ToString("yyyy") + "# " +
                              "WHERE ID_SPRAVKA = " + ID_SPRAVKA.ToString();
                OleDbCommand vCom = new OleDbCommand(vSQL, FStart.Gds._OleCon2007);
                vCom.ExecuteNonQuery();
            }
        }
        // статус "Подтверждена УФО"
        public void Confirm()
        {
            // Unlike Conform and Unload, this sets status 4 whatever the current status is.
            // ID_STATUS is assigned first and then put into the SQL through ToString.
            ID_STATUS = 4;
            string vSQL = "UPDATE SPRAVKA_9_INFO SET ID_STATUS =  " + ID_STATUS.ToString() + ", DATE_CHANGE_STATUS = #" + DateTime.Now.ToString("MM") + "/" + DateTime.Now.ToString("dd") + "/" + DateTime.Now.ToString("yyyy") + "# " +
                            "WHERE ID_SPRAVKA = " + ID_SPRAVKA.ToString();
            OleDbCommand vCom = new OleDbCommand(vSQL, FStart.Gds._OleCon2007);
            vCom.ExecuteNonQuery();
        }

        /// <summary>
        /// Sets status 5 without any check, the same way Confirm sets 4, and stamps today's date as
        /// the change date.
        /// </summary>
        public void Annual()
        {
            ID_STATUS = 5;
            string vSQL = "UPDATE SPRAVKA_9_INFO SET ID_STATUS =  " + ID_STATUS.ToString() + ", DATE_CHANGE_STATUS = #" + DateTime.Now.ToString("MM") + "/" + DateTime.Now.ToString("dd") + "/" + DateTime.Now.ToString("yyyy") + "# " +
                            "WHERE ID_SPRAVKA = " + ID_SPRAVKA.ToString();
            OleDbCommand vCom = new OleDbCommand(vSQL, FStart.Gds._OleCon2007);
            vCom.ExecuteNonQuery();
        }

        /// <summary>
        /// Puts the stored document back to status 1 and blanks all four chief name and post
        /// columns in one statement. Only the table changes here: the ID_STATUS and chief fields of
        /// this object keep their values until Read runs again.
        /// </summary>
        public void Respond()
        {
                string vSQL = "UPDATE SPRAVKA_9_INFO SET ID_STATUS =  1," +
                              "FIO_CHIEF = '', POST_CHIEF = '', FIO_MAIN_CHIEF = '', POST_MAIN_CHIEF = '', DATE_CHANGE_STATUS = #" + DateTime.Now.ToString("MM") + "/" + DateTime.Now.ToString("dd") + "/" + DateTime.Now.ToString("yyyy") + "# " +
                              "WHERE ID_SPRAVKA = " + ID_SPRAVKA.ToString();
                OleDbCommand vCom = new OleDbCommand(vSQL, FStart.Gds._OleCon2007);
                vCom.ExecuteNonQuery();
        }

        // удалить справку
        public bool Delete()
        {
            // Removes the header row and then the rows of the three sheet tables, each with its
            // own command. Any exception makes the method return false, but commands that already
            // ran are not undone. Status and lock are not checked here.
            try
            {
                // справка
                string vSQL = "Delete From SPRAVKA_9_INFO Where ID_SPRAVKA = " + ID_SPRAVKA;
                OleDbCommand vCom = new OleDbCommand(vSQL, FStart.Gds._OleCon2007);
                vCom.ExecuteNonQuery();

                // строки данных БА
                vSQL = "Delete From SPRAVKA_9_ROW_BA Where ID_SPRAVKA = " + ID_SPRAVKA;
                vCom = new OleDbCommand(vSQL, FStart.Gds._OleCon2007);
                vCom.ExecuteNonQuery();

                vSQL = "Delete From SPRAVKA_9_ROW_LBO Where ID_SPRAVKA = " + ID_SPRAVKA;
                vCom = new OleDbCommand(vSQL, FStart.Gds._OleCon2007);
                vCom.ExecuteNonQuery();

                // строки данных ИФ
                vSQL = "Delete From SPRAVKA_9_ROW_IST Where ID_SPRAVKA = " + ID_SPRAVKA;
                vCom = new OleDbCommand(vSQL, FStart.Gds._OleCon2007);
                vCom.ExecuteNonQuery();

                return true;
            }
            catch
            {
                return false;
            }
        }

        // еще текуть сама справка и данные
        public bool Read(bool aflgOnlyView)
        {
            // The argument only sets the starting mode; the stored status can still force
            // view-only further down.
            flgOnlyView = aflgOnlyView;

            bool retDoc = false;
            // Returns false before anything is loaded when another user holds the lock. IsLock
            // shows the message itself, and the fields keep what they held before.
            if (IsLock()) return retDoc;
            // чтение справки
            string vSQL = "SELECT Head.NUM_SPRAVKA, Head.ID_STATUS, Head.CURRENT_YEAR, Head.CODE_GLAVA, Head.CODE_DEP, Head.DATE_FORPRINT, " +
                          "Head.DATE_CHANGE_STATUS, Head.FIO_EXECUTOR_CREATE, Head.POST_EXECUTOR_CREATE, Head.FIO_CHIEF, Head.POST_CHIEF, " +
                          "Head.FIO_MAIN_CHIEF, Head.POST_MAIN_CHIEF, Head.FIO_EXECUTOR_CHANGE, Head.POST_EXECUTOR_CHANGE, " +
                          "Head.OSNOVANIE, Head.CODE_VIDIZM, Head.DATE_OSNOVANIE, Head.NUM_OSNOVANIE, " +
                          "Head.BA_ITOGO_YEAR1, Head.BA_ITOGO_YEAR2, Head.BA_ITOGO_YEAR3, Head.LBO_ITOGO_YEAR1, Head.LBO_ITOGO_YEAR2, Head.LBO_ITOGO_YEAR3, " +
                          "Head.IST_ITOGO_YEAR1, Head.IST_ITOGO_YEAR2, Head.IST_ITOGO_YEAR3, " +
                          "SPR_STATUS_SPRAVKA.NAME_STATUS, KLK_DEP.F_NAME_DEP AS NAME_DEP, KLK_VIDIZM.F_NAME_VIDIZM AS NAME_VIDIZM FROM (((SPRAVKA_9_INFO AS Head " +
                          "LEFT JOIN SPR_STATUS_SPRAVKA ON Head.ID_STATUS = SPR_STATUS_SPRAVKA.ID_STATUS) LEFT JOIN KLK_DEP ON Head.CODE_DEP = KLK_DEP.CODE_DEP) LEFT JOIN " +
                          "KLK_VIDIZM ON Head.CODE_VIDIZM = KLK_VIDIZM.CODE_VIDIZM) WHERE Head.ID_SPRAVKA=" + ID_SPRAVKA;

            // The left joins keep the header row even when its status, department or vidizm code
            // has no match in the lookup tables. In that case the matching name fields read as
            // empty strings.
            OleDbCommand oleDbCommand2 = new OleDbCommand(vSQL, FStart.Gds._OleCon2007);
            OleDbDataReader dr = oleDbCommand2.ExecuteReader();
            if (dr.HasRows)
            {
                while (dr.Read())
                {
                    // Convert.ToInt16 narrows both numbers, so a stored value above 32767 throws
                    // OverflowException and Read stops at that point.
                    NUM_SPRAVKA = Convert.ToInt16(dr["NUM_SPRAVKA"]);
                    ID_STATUS = Convert.ToInt16(dr["ID_STATUS"]);
                    NAME_STATUS = dr["NAME_STATUS"].ToString();
                    // Any status other than 1 switches the object to view-only. This also stops
                    // Read from taking the lock at the end.
                    if (ID_STATUS!=1) flgOnlyView = true;

                    CODE_GLAVA = dr["CODE_GLAVA"].ToString();
                    // The (int) and (DateTime) casts need non-null columns. A DBNull in
                    // CURRENT_YEAR or DATE_FORPRINT throws InvalidCastException.
                    CURRENT_YEAR = (int)dr["CURRENT_YEAR"];
                    CODE_DEP = dr["CODE_DEP"].ToString();
                    NAME_DEP = dr["NAME_DEP"].ToString();
                    DATE_FORPRINT = (DateTime)dr["DATE_FORPRINT"];
                    FIO_EXECUTOR_CREATE = dr["FIO_EXECUTOR_CREATE"].ToString();
                    POST_EXECUTOR_CREATE = dr["POST_EXECUTOR_CREATE"].ToString();
                    FIO_CHIEF = dr["FIO_CHIEF"].ToString();
                    POST_CHIEF = dr["POST_CHIEF"].ToString();
                    FIO_MAIN_CHIEF = dr["FIO_MAIN_CHIEF"].ToString();
                    POST_MAIN_CHIEF = dr["POST_MAIN_CHIEF"].ToString();
                    FIO_EXECUTOR_CHANGE = dr["FIO_EXECUTOR_CHANGE"].ToString();
                    POST_EXECUTOR_CHANGE = dr["POST_EXECUTOR_CHANGE"].ToString();
                    CODE_VIDIZM = dr["CODE_VIDIZM"].ToString();
                    NAME_VIDIZM = dr["NAME_VIDIZM"].ToString();
                    OSNOVANIE = dr["OSNOVANIE"].ToString();
                    // DBNull.ToString() returns an empty string, so this test tells a null column
                    // apart from a real date before the cast runs.
                    if (dr["DATE_OSNOVANIE"].ToString() != "")
                        DATE_OSNOVANIE = (DateTime)dr["DATE_OSNOVANIE"];
                    else
                        DATE_OSNOVANIE = null;

                    NUM_OSNOVANIE = dr["NUM_OSNOVANIE"].ToString();

                    // Convert.ToDecimal throws on DBNull, so these six totals must be non-null in
                    // the table. The IST totals below are tested for null first.
                    BA_ITOGO_YEAR1 = Convert.ToDecimal(dr["BA_ITOGO_YEAR1"]);
                    BA_ITOGO_YEAR2 = Convert.ToDecimal(dr["BA_ITOGO_YEAR2"]);
                    BA_ITOGO_YEAR3 = Convert.ToDecimal(dr["BA_ITOGO_YEAR3"]);

                    LBO_ITOGO_YEAR1 = Convert.ToDecimal(dr["LBO_ITOGO_YEAR1"]);
                    LBO_ITOGO_YEAR2 = Convert.ToDecimal(dr["LBO_ITOGO_YEAR2"]);
                    LBO_ITOGO_YEAR3 = Convert.ToDecimal(dr["LBO_ITOGO_YEAR3"]);

                    if (dr["IST_ITOGO_YEAR1"].ToString() != "")
                        IST_ITOGO_YEAR1 = Convert.ToDecimal(dr["IST_ITOGO_YEAR1"]);
                    if (dr["IST_ITOGO_YEAR2"].ToString() != "")
                        IST_ITOGO_YEAR2 = Convert.ToDecimal(dr["IST_ITOGO_YEAR2"]);
                    if (dr["IST_ITOGO_YEAR3"].ToString() != "")
                        IST_ITOGO_YEAR3 = Convert.ToDecimal(dr["IST_ITOGO_YEAR3"]);
                }
                dr.Close();

                // retDoc becomes true only when a header row exists. With no header the row tables
                // are never queried and Read returns false.
                retDoc = true;
            }

            // иначе документ не найден
            if (retDoc)
            {
                // чтение данных из справки

                // 1 БА
                vSQL = "SELECT * FROM SPRAVKA_9_ROW_BA WHERE ID_SPRAVKA = " + ID_SPRAVKA;
                oleDbCommand2 = new OleDbCommand(vSQL, FStart.Gds._OleCon2007);
                dr = oleDbCommand2.ExecuteReader();
                if (dr.HasRows)
                {
                    // A new list replaces the old one only when the sheet has rows. Calling Clear
                    // on a newly made list changes nothing.
                    ListDataBA = new List<Class_Spravka_Data_R>();
                    ListDataBA.Clear();

                    while (dr.Read())
                    {
                        Class_Spravka_Data_R vData = new Class_Spravka_Data_R();

                        vData.ID_ROW = (int)dr["ID_ROW"];
                        vData.ID_SPRAVKA = (int)dr["ID_SPRAVKA"];
                        vData.CODE_GLAVA = dr["CODE_GLAVA"].ToString();
                        vData.CODE_KOSGU = dr["CODE_KOSGU"].ToString();
                        // The section and subsection columns are joined into one string, for
                        // example '01' and '04' give '0104'. InsertRows and Print split it back
                        // with Substring(0,2) and Substring(2,2).
                        vData.CODE_RAZDEL = dr["CODE_RAZDEL"].ToString() + dr["CODE_PODRAZDEL"].ToString();
                        vData.CODE_STATIA = dr["CODE_STATIA"].ToString();
                        vData.CODE_VID = dr["CODE_VID"].ToString();
                        vData.COMMENT = dr["COMMENT"].ToString();
                        vData.SUM_YEAR1 = Convert.ToDecimal(dr["SUM_YEAR1"]);
                        vData.SUM_YEAR2 = Convert.ToDecimal(dr["SUM_YEAR2"]);
                        vData.SUM_YEAR3 = Convert.ToDecimal(dr["SUM_YEAR3"]);                     
                        ListDataBA.Add(vData);
                    }
                }
                // The reader is closed before the LBO query runs a new command on the same shared
                // connection.
                dr.Close();
                // 2 ЛБО
                vSQL = "SELECT * FROM SPRAVKA_9_ROW_LBO WHERE ID_SPRAVKA = " + ID_SPRAVKA;
                oleDbCommand2 = new OleDbCommand(vSQL, FStart.Gds._OleCon2007);
                dr = oleDbCommand2.ExecuteReader();
                if (dr.HasRows)
                {
                    ListDataLBO = new List<Class_Spravka_Data_R>();
                    ListDataLBO.Clear();

                    while (dr.Read())
                    {
                        Class_Spravka_Data_R vData = new Class_Spravka_Data_R();

                        vData.ID_ROW = (int)dr["ID_ROW"];
                        vData.ID_SPRAVKA = (int)dr["ID_SPRAVKA"];
                        vData.CODE_GLAVA = dr["CODE_GLAVA"].ToString();
                        vData.CODE_KOSGU = dr["CODE_KOSGU"].ToString();
                        vData.CODE_RAZDEL = dr["CODE_RAZDEL"].ToString() + dr["CODE_PODRAZDEL"].ToString();
                        vData.CODE_STATIA = dr["CODE_STATIA"].ToString();
                        vData.CODE_VID = dr["CODE_VID"].ToString();
                        vData.COMMENT = dr["COMMENT"].ToString();
                        vData.SUM_YEAR1 = Convert.ToDecimal(dr["SUM_YEAR1"]);
                        vData.SUM_YEAR2 = Convert.ToDecimal(dr["SUM_YEAR2"]);
                        vData.SUM_YEAR3 = Convert.ToDecimal(dr["SUM_YEAR3"]);
                        ListDataLBO.Add(vData);
                    }
                }
                dr.Close();

                // 3 ИФ
                vSQL = "SELECT * FROM SPRAVKA_9_ROW_IST WHERE ID_SPRAVKA = " + ID_SPRAVKA;
                oleDbCommand2 = new OleDbCommand(vSQL, FStart.Gds._OleCon2007);
                dr = oleDbCommand2.ExecuteReader();
                if (dr.HasRows)
                {
                    // IST items carry a single source code in place of the budget classification
                    // codes used by BA and LBO.
                    ListDataIST = new List<Class_Spravka_Data_IST>();
                    ListDataIST.Clear();

                    while (dr.Read())
                    {
                        Class_Spravka_Data_IST vData = new Class_Spravka_Data_IST();

                        vData.ID_ROW = (int)dr["ID_ROW"];
                        vData.ID_SPRAVKA = (int)dr["ID_SPRAVKA"];
                        vData.CODE_GLAVA = dr["CODE_GLAVA"].ToString();
                        vData.CODE_IST = dr["CODE_IST"].ToString();
                        vData.COMMENT = dr["COMMENT"].ToString();
                        vData.SUM_YEAR1 = Convert.ToDecimal(dr["SUM_YEAR1"]);
                        vData.SUM_YEAR2 = Convert.ToDecimal(dr["SUM_YEAR2"]);
                        vData.SUM_YEAR3 = Convert.ToDecimal(dr["SUM_YEAR3"]);
                        ListDataIST.Add(vData);
                    }
                }
                dr.Close();
            }
            // The lock is taken only for an editable document in status 1, so documents opened
            // just for viewing stay unlocked.
            if (ID_STATUS == 1 && !flgOnlyView)
                RecordLock(1);
            return retDoc;
        }

        /// <summary>
        /// An ID_SPRAVKA of -1 selects Insert, and any other value selects Update. Once the header
        /// is saved, the current user takes the lock and all three sheets are rewritten. The result
        /// comes from InsertRows, so a saved header with failed rows still returns false.
        /// </summary>
        public bool Write()
        {
            if (ID_SPRAVKA == -1)
            {
                if (Insert())
                {
                    RecordLock(1);
                    return InsertRows();
                }
                else
                    return false;
            }
            else
            {
                if (Update())
                {
                    RecordLock(1);
                    return InsertRows();
                }
                else
                    return false;
            }
        }

        /// <summary>
        /// date_osn becomes either a #MM/dd/yyyy# literal or the word null, and it is placed in the
        /// VALUES list unquoted.
        /// </summary>
        private bool Insert()
        {
            string date_osn = "";
            // Дата документа
            if (DATE_OSNOVANIE != null)
                date_osn = "#" + DATE_OSNOVANIE.Value.ToString("MM") + "/" + DATE_OSNOVANIE.Value.ToString("dd") + "/" + DATE_OSNOVANIE.Value.ToString("yyyy") + "#";
            else
                date_osn = "null";

            // MAX over an empty table returns one row holding NULL. That reads as an empty string
            // and gives number 1. Otherwise the new number is the largest one plus one, so 41
            // becomes 42.
            string vSQL2 = "SELECT MAX(NUM_SPRAVKA) as ID_SPR FROM SPRAVKA_9_INFO";
            OleDbCommand oleDbCommand22 = new OleDbCommand(vSQL2, FStart.Gds._OleCon2007);
            OleDbDataReader dr1 = oleDbCommand22.ExecuteReader();
            while (dr1.Read())
            {
                if (dr1["ID_SPR"].ToString() != "")
                    NUM_SPRAVKA = Convert.ToInt16(dr1["ID_SPR"]) + 1;
                else
                    NUM_SPRAVKA = 1;
            }
            dr1.Close();

            // сохранение справки в базе
            string vSQL = "INSERT INTO SPRAVKA_9_INFO (NUM_SPRAVKA, ID_STATUS, CURRENT_YEAR, CODE_GLAVA, CODE_DEP, DATE_FORPRINT, " +
                            "DATE_CHANGE_STATUS, FIO_EXECUTOR_CREATE, POST_EXECUTOR_CREATE, FIO_CHIEF, POST_CHIEF, " +
                            "FIO_MAIN_CHIEF, POST_MAIN_CHIEF, FIO_EXECUTOR_CHANGE, POST_EXECUTOR_CHANGE, CODE_VIDIZM, OSNOVANIE, DATE_OSNOVANIE, NUM_OSNOVANIE, " +
                                "BA_ITOGO_YEAR1, BA_ITOGO_YEAR2, BA_ITOGO_YEAR3, LBO_ITOGO_YEAR1, LBO_ITOGO_YEAR2, LBO_ITOGO_YEAR3,IST_ITOGO_YEAR1, IST_ITOGO_YEAR2, IST_ITOGO_YEAR3, " +
                            "SERVER) VALUES (";

            // The value list must match the column list. NUM_SPRAVKA, a fixed status of 1 and the
            // quoted year come first, and DATE_CHANGE_STATUS is written as null. DATE_OSNOVANIE
            // and the nine totals are literals, and fourteen '?' slots remain for the parameters
            // added below in the same order.
            vSQL += NUM_SPRAVKA.ToString() + ",1,'" + CURRENT_YEAR.ToString() + "', ?, ?" +
                    ", #" + DATE_FORPRINT.ToString("MM") + "/" + DATE_FORPRINT.ToString("dd") + "/" + DATE_FORPRINT.ToString("yyyy") +
                    "#, null, ?, ?," +
                    "?, ?, ?, ?, ?, ?, ?, " +
                        "?, " + date_osn + ", ?, " +
                        BA_ITOGO_YEAR1.ToString().Replace(",", ".") + ", " + BA_ITOGO_YEAR2.ToString().Replace(",", ".") + ", " + BA_ITOGO_YEAR3.ToString().Replace(",", ".") + ", " +
                        LBO_ITOGO_YEAR1.ToString().Replace(",", ".") + ", " + LBO_ITOGO_YEAR2.ToString().Replace(",", ".") + ", " + LBO_ITOGO_YEAR3.ToString().Replace(",", ".") + ", " +
                        IST_ITOGO_YEAR1.ToString().Replace(",", ".") + ", " + IST_ITOGO_YEAR2.ToString().Replace(",", ".") + ", " + IST_ITOGO_YEAR3.ToString().Replace(",", ".") + ", " +
                        "?)";

            // Parameters fill the '?' slots by position, and OleDb ignores the names given here.
            // The creator and last-editor columns both take the logged-in user from FStart.GUser.
            // CODE_GLAVA comes from FStart.GGlava, not from the CODE_GLAVA field.
            OleDbCommand oleDbCommand2 = new OleDbCommand(vSQL, FStart.Gds._OleCon2007);
            oleDbCommand2.Parameters.AddWithValue("@CODE_GLAVA", FStart.GGlava._Code_Glava.ToString());
            oleDbCommand2.Parameters.AddWithValue("@CODE_DEP", CODE_DEP ?? "");
            oleDbCommand2.Parameters.AddWithValue("@FIO_EXECUTOR_CREATE", FStart.GUser._Fio ?? "");
            oleDbCommand2.Parameters.AddWithValue("@POST_EXECUTOR_CREATE", FStart.GUser._Dolg ?? "");
            oleDbCommand2.Parameters.AddWithValue("@FIO_CHIEF", FIO_CHIEF ?? "");
            oleDbCommand2.Parameters.AddWithValue("@POST_CHIEF", POST_CHIEF ?? "");
            oleDbCommand2.Parameters.AddWithValue("@FIO_MAIN_CHIEF", FIO_MAIN_CHIEF ?? "");
            oleDbCommand2.Parameters.AddWithValue("@POST_MAIN_CHIEF", POST_MAIN_CHIEF ?? "");
            oleDbCommand2.Parameters.AddWithValue("@FIO_EXECUTOR_CHANGE", FStart.GUser._Fio ?? "");
            oleDbCommand2.Parameters.AddWithValue("@POST_EXECUTOR_CHANGE", FStart.GUser._Dolg ?? "");
            oleDbCommand2.Parameters.AddWithValue("@CODE_VIDIZM", CODE_VIDIZM ?? "");
            oleDbCommand2.Parameters.AddWithValue("@OSNOVANIE", OSNOVANIE ?? "");
            oleDbCommand2.Parameters.AddWithValue("@NUM_OSNOVANIE", NUM_OSNOVANIE ?? "");
            oleDbCommand2.Parameters.AddWithValue("@SERVER", Server ?? "");
            // The INSERT runs through ExecuteReader. RecordsAffected on the returned reader gives
            // the number of rows inserted, and 0 means nothing was stored.
            OleDbDataReader dr = oleDbCommand2.ExecuteReader();
            if (dr.RecordsAffected == 0)
            {
                dr.Close();
                return false;
            }
            else
            {
                dr.Close();

                // @@IDENTITY on the same connection returns the autonumber made by that
                // connection's last insert, and it becomes the new key. If no row comes back the
                // key is set to -1, and the method still returns true.
                vSQL2 = "SELECT @@IDENTITY as ID_SPR";
                oleDbCommand22 = new OleDbCommand(vSQL2, FStart.Gds._OleCon2007);
                dr1 = oleDbCommand22.ExecuteReader();
                if (dr1.Read())
                {
                    ID_SPRAVKA = (int)dr1["ID_SPR"];
                }
                else ID_SPRAVKA = -1;
                dr1.Close();

                return true;
            }
        }

        private bool Update()
        {
            string date_osn = "";
            // Дата документа
            if (DATE_OSNOVANIE != null)
                date_osn = "#" + DATE_OSNOVANIE.Value.ToString("MM") + "/" + DATE_OSNOVANIE.Value.ToString("dd") + "/" + DATE_OSNOVANIE.Value.ToString("yyyy") + "#";
            else
                date_osn = "null";
 
            // Rewrites every editable header column of the row with key ID_SPRAVKA, including
            // ID_STATUS from the field. CODE_GLAVA and the creator columns keep the values Insert
            // stored.
            string vSQL = "UPDATE SPRAVKA_9_INFO SET NUM_SPRAVKA = '"+ NUM_SPRAVKA + "', ID_STATUS = " + ID_STATUS + ", CURRENT_YEAR = " + CURRENT_YEAR + ", CODE_DEP = ?" 
                        + ", DATE_FORPRINT = #" + DATE_FORPRINT.ToString("MM") + "/" + DATE_FORPRINT.ToString("dd") + "/" + DATE_FORPRINT.ToString("yyyy") + "#, "+
                        "FIO_CHIEF = ?, POST_CHIEF = ?, " +
                        "FIO_MAIN_CHIEF = ?, POST_MAIN_CHIEF = ?, FIO_EXECUTOR_CHANGE = ?, POST_EXECUTOR_CHANGE = ?, CODE_VIDIZM = ?, " +
                        "OSNOVANIE = ?, DATE_OSNOVANIE = " + date_osn + ", NUM_OSNOVANIE = ?,"+
                        "BA_ITOGO_YEAR1 = " + BA_ITOGO_YEAR1.ToString().Replace(",", ".") + ", BA_ITOGO_YEAR2 = " + BA_ITOGO_YEAR2.ToString().Replace(",", ".") + ", BA_ITOGO_YEAR3 = " + BA_ITOGO_YEAR3.ToString().Replace(",", ".") + ", " +
                        "LBO_ITOGO_YEAR1 = " + LBO_ITOGO_YEAR1.ToString().Replace(",", ".") + ", LBO_ITOGO_YEAR2 = " + LBO_ITOGO_YEAR2.ToString().Replace(",", ".") + ", LBO_ITOGO_YEAR3 = " + LBO_ITOGO_YEAR3.ToString().Replace(",", ".") + ", " +
                        "IST_ITOGO_YEAR1 = " + IST_ITOGO_YEAR1.ToString().Replace(",", ".") + ", IST_ITOGO_YEAR2 = " + IST_ITOGO_YEAR2.ToString().Replace(",", ".") + ", IST_ITOGO_YEAR3 = " + IST_ITOGO_YEAR3.ToString().Replace(",", ".") + ", " +
                        "SERVER = ? " +
                        "WHERE ID_SPRAVKA = " + ID_SPRAVKA ;
               // Eleven positional parameters follow, in the order of the '?' marks in the SET
               // list. Moving a column in the SQL means moving its AddWithValue line as well.
               OleDbCommand oleDbCommand2 = new OleDbCommand(vSQL, FStart.Gds._OleCon2007);
            oleDbCommand2.Parameters.AddWithValue("@CODE_DEP", CODE_DEP ?? "");
            oleDbCommand2.Parameters.AddWithValue("@FIO_CHIEF", FIO_CHIEF ?? "");
            oleDbCommand2.Parameters.AddWithValue("@POST_CHIEF", POST_CHIEF ?? "");
            oleDbCommand2.Parameters.AddWithValue("@FIO_MAIN_CHIEF", FIO_MAIN_CHIEF ?? "");
            oleDbCommand2.Parameters.AddWithValue("@POST_MAIN_CHIEF", POST_MAIN_CHIEF ?? "");
            oleDbCommand2.Parameters.AddWithValue("@FIO_EXECUTOR_CHANGE", FStart.GUser._Fio ?? "");
            oleDbCommand2.Parameters.AddWithValue("@POST_EXECUTOR_CHANGE", FStart.GUser._Dolg ?? "");
            oleDbCommand2.Parameters.AddWithValue("@CODE_VIDIZM", CODE_VIDIZM ?? "");
            oleDbCommand2.Parameters.AddWithValue("@OSNOVANIE", OSNOVANIE ?? "");
            oleDbCommand2.Parameters.AddWithValue("@NUM_OSNOVANIE", NUM_OSNOVANIE ?? "");
            oleDbCommand2.Parameters.AddWithValue("@SERVER", Server ?? "");
            OleDbDataReader dr = oleDbCommand2.ExecuteReader();
            // A RecordsAffected of 0 means no row has this key. Write then skips both the lock and
            // the row rewrite.
            if (dr.RecordsAffected == 0)
            {
                dr.Close();
                return false;
            }
            else
            {
                dr.Close();
                return true;
            }
        }

        // запись строк в справку
        private bool InsertRows()
        {
            // Each sheet is replaced as a whole: its stored rows for this document are deleted,
            // then the list is inserted again with one command per item. The commands are not
            // grouped, so an exception part way through leaves the earlier sheets already
            // rewritten. The catch turns any exception into false.
            bool retDoc = false;

            // В справке больше одного листа, поэтому записываем раздельно
            try
            {
                // сначала удаляем все строки из базы
                string vSQL = "DELETE FROM SPRAVKA_9_ROW_BA WHERE ID_SPRAVKA = " + ID_SPRAVKA;
                OleDbCommand oleDbCommand2 = new OleDbCommand(vSQL, FStart.Gds._OleCon2007);
                oleDbCommand2.ExecuteNonQuery();

                // БЮДЖЕТНЫЕ АССИГНОВАНИЯ
                if (ListDataBA != null && ListDataBA.Count > 0)
                {
                    foreach (Class_Spravka_Data_R _Data in ListDataBA)
                    {

                        // BA rows store an empty literal for CODE_KOSGU. That leaves six '?'
                        // slots: five codes before the literal and COMMENT after the three sum
                        // literals.
                        vSQL = "INSERT INTO SPRAVKA_9_ROW_BA (ID_SPRAVKA, CODE_GLAVA, CODE_RAZDEL, CODE_PODRAZDEL, CODE_STATIA, CODE_VID, CODE_KOSGU, SUM_YEAR1, SUM_YEAR2, SUM_YEAR3, COMMENT) " +
                                "VALUES (" + ID_SPRAVKA
                                   + ",?,?,?,?,?,"
                                   + "'',"
                                   + _Data.SUM_YEAR1.ToString().Replace(",", ".") + ", " + _Data.SUM_YEAR2.ToString().Replace(",", ".") + ", " + _Data.SUM_YEAR3.ToString().Replace(",", ".") + ",?)";

                        oleDbCommand2 = new OleDbCommand(vSQL, FStart.Gds._OleCon2007);
                        oleDbCommand2.Parameters.AddWithValue("@CODE_GLAVA", _Data.CODE_GLAVA ?? "");
                        // Substring needs at least four characters in CODE_RAZDEL. A shorter or
                        // null value throws, the catch returns false, and the BA rows deleted
                        // above are not put back.
                        oleDbCommand2.Parameters.AddWithValue("@CODE_RAZDEL", _Data.CODE_RAZDEL.Substring(0, 2));
                        oleDbCommand2.Parameters.AddWithValue("@CODE_PODRAZDEL", _Data.CODE_RAZDEL.Substring(2, 2));
                        oleDbCommand2.Parameters.AddWithValue("@CODE_STATIA", _Data.CODE_STATIA ?? "");
                        oleDbCommand2.Parameters.AddWithValue("@CODE_VID", _Data.CODE_VID ?? "");
                        oleDbCommand2.Parameters.AddWithValue("@COMMENT", _Data.COMMENT ?? "");
                        oleDbCommand2.ExecuteNonQuery();
                    }
                }

                // ПО


                // сначала удаляем все строки из базы
                vSQL = "DELETE FROM SPRAVKA_9_ROW_LBO WHERE ID_SPRAVKA = " + ID_SPRAVKA;
                oleDbCommand2 = new OleDbCommand(vSQL, FStart.Gds._OleCon2007);
                oleDbCommand2.ExecuteNonQuery();
                if (ListDataLBO != null && ListDataLBO.Count > 0)
                {
                    foreach (Class_Spravka_Data_R _Data in ListDataLBO)
                    {

                        // Same shape as the BA insert, except CODE_KOSGU is a parameter, which
                        // gives seven '?' slots matched by the seven AddWithValue calls.
                        vSQL = "INSERT INTO SPRAVKA_9_ROW_LBO (ID_SPRAVKA, CODE_GLAVA, CODE_RAZDEL, CODE_PODRAZDEL, CODE_STATIA, CODE_VID, CODE_KOSGU, SUM_YEAR1, SUM_YEAR2, SUM_YEAR3, COMMENT) " +
                                "VALUES (" + ID_SPRAVKA
                                   + ",?,?,?,?,?,"
                                   + "?,"
                                   + _Data.SUM_YEAR1.ToString().Replace(",", ".") + ", " + _Data.SUM_YEAR2.ToString().Replace(",", ".") + ", " + _Data.SUM_YEAR3.ToString().Replace(",", ".") + ",?)";

                        oleDbCommand2 = new OleDbCommand(vSQL, FStart.Gds._OleCon2007);
                        oleDbCommand2.Parameters.AddWithValue("@CODE_GLAVA", _Data.CODE_GLAVA ?? "");
                        oleDbCommand2.Parameters.AddWithValue("@CODE_RAZDEL", _Data.CODE_RAZDEL.Substring(0, 2));
                        oleDbCommand2.Parameters.AddWithValue("@CODE_PODRAZDEL", _Data.CODE_RAZDEL.Substring(2, 2));
                        oleDbCommand2.Parameters.AddWithValue("@CODE_STATIA", _Data.CODE_STATIA ?? "");
                        oleDbCommand2.Parameters.AddWithValue("@CODE_VID", _Data.CODE_VID ?? "");
                        oleDbCommand2.Parameters.AddWithValue("@CODE_KOSGU", _Data.CODE_KOSGU ?? "");
                        oleDbCommand2.Parameters.AddWithValue("@COMMENT", _Data.COMMENT ?? "");
                        oleDbCommand2.ExecuteNonQuery();
                    }
                }

                // ИСТОЧНИКИ ФИНАНСИРОВАНИЯ


                // сначала удаляем все строки из базы
                vSQL = "DELETE FROM SPRAVKA_9_ROW_IST WHERE ID_SPRAVKA = " + ID_SPRAVKA;
                oleDbCommand2 = new OleDbCommand(vSQL, FStart.Gds._OleCon2007);
                oleDbCommand2.ExecuteNonQuery();
                if (ListDataIST != null && ListDataIST.Count > 0)
                {
                    foreach (Class_Spravka_Data_IST _Data in ListDataIST)
                    {

                        // Three parameters fill this statement: CODE_GLAVA and CODE_IST before the
                        // sum literals, and COMMENT after them.
                        vSQL = "INSERT INTO SPRAVKA_9_ROW_IST (ID_SPRAVKA, CODE_GLAVA, CODE_IST, SUM_YEAR1, SUM_YEAR2, SUM_YEAR3, COMMENT) " +
                        "VALUES (" + ID_SPRAVKA
                           + ",?,?,"
                           + _Data.SUM_YEAR1.ToString().Replace(",", ".") + ", " + _Data.SUM_YEAR2.ToString().Replace(",", ".") + ", " + _Data.SUM_YEAR3.ToString().Replace(",", ".") + ",?)";

                        oleDbCommand2 = new OleDbCommand(vSQL, FStart.Gds._OleCon2007);
                        oleDbCommand2.Parameters.AddWithValue("@CODE_GLAVA", _Data.CODE_GLAVA ?? "");
                        oleDbCommand2.Parameters.AddWithValue("@CODE_IST", _Data.CODE_IST ?? "");
                        oleDbCommand2.Parameters.AddWithValue("@COMMENT", _Data.COMMENT ?? "");
                        oleDbCommand2.ExecuteNonQuery();
                    }
                }
                // Reached only when every delete and insert on all three sheets ran without an
                // exception.
                retDoc = true;
            }
            catch
            {
                retDoc = false;
            }

            return retDoc;
        }

        // подсчет контрольного числа справки
        public int MakeKsSpravka()
        {
            // Builds one string from header fields and grouped row sums, all read fresh from the
            // database, and reduces it with ElPacketAnswer.Cls_CRC16.CalcCRC16. Unsaved changes to
            // the fields or lists do not affect the result.
            int iRet = 0;

            string vSQL, ChkStr = "";

            // Шапка справки
            vSQL = "SELECT * FROM SPRAVKA_9_INFO WHERE ID_SPRAVKA = " + ID_SPRAVKA;
            OleDbCommand oleDbCommand2 = new OleDbCommand(vSQL, FStart.Gds._OleCon2007);
            OleDbDataReader dr = oleDbCommand2.ExecuteReader();

            // ChkStr is assigned, not appended, for the header row, so the string starts over with
            // that row's fields. It then grows with each sheet below.
            while (dr.Read())
            {
                ChkStr = dr["CODE_GLAVA"].ToString();
                // Dates are written as yyyy-MM-dd, so this part of the string is the same under
                // any user culture.
                ChkStr += ((DateTime)dr["DATE_FORPRINT"]).ToString("yyyy-MM-dd");
                ChkStr += dr["CURRENT_YEAR"].ToString();
                ChkStr += dr["NUM_SPRAVKA"].ToString();
                ChkStr += dr["CODE_DEP"].ToString();
                ChkStr += dr["CODE_VIDIZM"].ToString();
                ChkStr += dr["OSNOVANIE"].ToString();
                if (dr["DATE_OSNOVANIE"].ToString()!="")
                    ChkStr += ((DateTime)dr["DATE_OSNOVANIE"]).ToString("yyyy-MM-dd");
                ChkStr += dr["NUM_OSNOVANIE"].ToString();
            }
            dr.Close();


            // ЛИСТ БЮДЖЕТНЫЕ АССИГНОВАНИЯ

            // БЮДЖЕТНЫЕ АССИГНОВАНИЯ
            vSQL = "SELECT CODE_RAZDEL, CODE_PODRAZDEL, CODE_STATIA, CODE_VID, SUM(SUM_YEAR1) AS SUM_YEAR1, SUM(SUM_YEAR2) AS SUM_YEAR2, SUM(SUM_YEAR3) AS SUM_YEAR3 FROM SPRAVKA_9_ROW_BA WHERE ID_SPRAVKA = " + ID_SPRAVKA + " "+
                    "GROUP BY CODE_RAZDEL, CODE_PODRAZDEL, CODE_STATIA, CODE_VID  "+
                    "ORDER BY CODE_RAZDEL, CODE_PODRAZDEL, CODE_STATIA, CODE_VID";
            // GROUP BY merges BA rows with equal codes and ORDER BY fixes their sequence. The
            // string, and so the control number, does not depend on the order rows were saved in
            // or on how an amount is split across duplicate rows.
            oleDbCommand2 = new OleDbCommand(vSQL, FStart.Gds._OleCon2007);
            dr = oleDbCommand2.ExecuteReader();
            if (dr.HasRows)
            {
                while (dr.Read())
                {
                    ChkStr = ChkStr + dr["CODE_RAZDEL"].ToString() + dr["CODE_PODRAZDEL"].ToString();
                    ChkStr += dr["CODE_STATIA"].ToString();
                    ChkStr += dr["CODE_VID"].ToString();
                    // Each sum is multiplied by 10 and printed with format ##0, which keeps no
                    // decimals and rounds. For example 12.34 becomes 123.4 and then '123'. Amounts
                    // that differ only past the first decimal give the same text.
                    ChkStr += ((Convert.ToDecimal(dr["SUM_YEAR1"])) * 10).ToString("##0");
                    ChkStr += ((Convert.ToDecimal(dr["SUM_YEAR2"])) * 10).ToString("##0");
                    ChkStr += ((Convert.ToDecimal(dr["SUM_YEAR3"])) * 10).ToString("##0");
                }
            }
            dr.Close();

            // ПО
            vSQL = "SELECT CODE_RAZDEL, CODE_PODRAZDEL, CODE_STATIA, CODE_VID, CODE_KOSGU, SUM(SUM_YEAR1) AS SUM_YEAR1, SUM(SUM_YEAR2) AS SUM_YEAR2, SUM(SUM_YEAR3) AS SUM_YEAR3 FROM SPRAVKA_9_ROW_LBO WHERE ID_SPRAVKA = " + ID_SPRAVKA + " " +
                    "GROUP BY CODE_RAZDEL, CODE_PODRAZDEL, CODE_STATIA, CODE_VID, CODE_KOSGU " +
                    "ORDER BY CODE_RAZDEL, CODE_PODRAZDEL, CODE_STATIA, CODE_VID, CODE_KOSGU";
            // The LBO part adds CODE_KOSGU to the grouping, the ordering and the string, so moving
            // an amount between KOSGU codes changes the control number.
            oleDbCommand2 = new OleDbCommand(vSQL, FStart.Gds._OleCon2007);
            dr = oleDbCommand2.ExecuteReader();
            if (dr.HasRows)
            {
                while (dr.Read())
                {
                    ChkStr = ChkStr + dr["CODE_RAZDEL"].ToString() + dr["CODE_PODRAZDEL"].ToString();
                    ChkStr += dr["CODE_STATIA"].ToString();
                    ChkStr += dr["CODE_VID"].ToString();
                    ChkStr += dr["CODE_KOSGU"].ToString();
                    ChkStr += ((Convert.ToDecimal(dr["SUM_YEAR1"])) * 10).ToString("##0");
                    ChkStr += ((Convert.ToDecimal(dr["SUM_YEAR2"])) * 10).ToString("##0");
                    ChkStr += ((Convert.ToDecimal(dr["SUM_YEAR3"])) * 10).ToString("##0");
                }
            }
            dr.Close();


            // ЛИСТ ИСТОЧНИКОВ ФИНАНСИРОВАНИЯ
            vSQL = "SELECT CODE_IST, SUM(SUM_YEAR1) AS SUM_YEAR1, SUM(SUM_YEAR2) AS SUM_YEAR2, SUM(SUM_YEAR3) AS SUM_YEAR3 FROM SPRAVKA_9_ROW_IST WHERE ID_SPRAVKA = " + ID_SPRAVKA + " ";
            vSQL += "GROUP BY CODE_IST ORDER BY CODE_IST";
            oleDbCommand2 = new OleDbCommand(vSQL, FStart.Gds._OleCon2007);
            dr = oleDbCommand2.ExecuteReader();
            if (dr.HasRows)
            {
                while (dr.Read())
                {
                    ChkStr += dr["CODE_IST"].ToString();
                    ChkStr += ((Convert.ToDecimal(dr["SUM_YEAR1"])) * 10).ToString("##0");
                    ChkStr += ((Convert.ToDecimal(dr["SUM_YEAR2"])) * 10).ToString("##0");
                    ChkStr += ((Convert.ToDecimal(dr["SUM_YEAR3"])) * 10).ToString("##0");
                }
            }
            dr.Close();

            // Print shows this value as the KONTR_CHISLO report parameter.
            iRet = ElPacketAnswer.Cls_CRC16.CalcCRC16(ChkStr);
            return iRet;
        }

        // печаталка
        public void Print()
        {
            // Builds three in-memory tables (BA, LBO and IST) with subtotal rows, picks one
            // template, binds the tables to its data bands, sets the header parameters and shows
            // the report. The amounts come from the lists loaded by Read, and names come from the
            // lookup tables.
            Report _Report = new Report();
            string _SQL;
            OleDbCommand _Com;

            // The document is reloaded first, so the printout shows what is stored, not unsaved
            // edits. Read(false) also takes the edit lock when the status is 1. If another user
            // holds the lock, Read returns false and the fields keep their earlier contents.
            Read(false);

            // Records which sheets have rows. Each later non-empty sheet overwrites it, so IST
            // beats LBO and LBO beats BA when the template is chosen. A value of 0 ends Print
            // without showing anything.
            int type = 0;

            // Every column is plain text; the sums are stored already formatted.
            DataTable dtBA = new DataTable("BA");
            dtBA.Columns.Add(new DataColumn("NAME"));
            dtBA.Columns.Add(new DataColumn("CODE_RAZDEL"));
            dtBA.Columns.Add(new DataColumn("CODE_PODRAZDEL"));
            dtBA.Columns.Add(new DataColumn("CODE_STATIA"));
            dtBA.Columns.Add(new DataColumn("CODE_VID"));
            dtBA.Columns.Add(new DataColumn("SUM_YEAR1"));
            dtBA.Columns.Add(new DataColumn("SUM_YEAR2"));
            dtBA.Columns.Add(new DataColumn("SUM_YEAR3"));

            List<dataR_Print> _list1 = new List<dataR_Print>();
            if (ListDataBA != null && ListDataBA.Count > 0)
            {
                type = 1;

                foreach (Class_Spravka_Data_R _ba in ListDataBA)
                {
                    // Each BA item adds into five levels: a grand total keyed '00', its two-digit
                    // section, the four-digit section plus subsection, that plus CODE_STATIA, and
                    // that plus CODE_VID. An existing level row gets the amounts added, and a
                    // missing one is created with them. For example, items 0104/S/V1 of 10 and
                    // 0104/S/V2 of 5 give 15 at each upper level and VID rows of 10 and 5.
                    int ind = _list1.FindIndex(delegate(dataR_Print c) { return (c.CODE_RAZDEL == "00"); });
                    if (ind != -1) { _list1[ind].SUM_YEAR1 += _ba.SUM_YEAR1; _list1[ind].SUM_YEAR2 += _ba.SUM_YEAR2; _list1[ind].SUM_YEAR3 += _ba.SUM_YEAR3; }
                    else { dataR_Print _data = new dataR_Print(); _data.CODE_RAZDEL = "00"; _data.CODE_PODRAZDEL = ""; _data.CODE_STATIA = ""; _data.CODE_VID = ""; _data.NAME = ""; _data.SUM_YEAR1 = _ba.SUM_YEAR1; _data.SUM_YEAR2 = _ba.SUM_YEAR2; _data.SUM_YEAR3 = _ba.SUM_YEAR3; _list1.Add(_data); }

                    // These searches also match deeper rows that share the key fields. They still
                    // find the right level because each parent row is created before its children,
                    // and FindIndex returns the first match.
                    ind = _list1.FindIndex(delegate(dataR_Print c) { return (c.CODE_RAZDEL == _ba.CODE_RAZDEL.Substring(0, 2)); });
                    if (ind != -1) { _list1[ind].SUM_YEAR1 += _ba.SUM_YEAR1; _list1[ind].SUM_YEAR2 += _ba.SUM_YEAR2; _list1[ind].SUM_YEAR3 += _ba.SUM_YEAR3; }
                    else 
                    { 
                        dataR_Print _data = new dataR_Print(); 
                        _data.CODE_RAZDEL = _ba.CODE_RAZDEL.Substring(0, 2); _data.CODE_PODRAZDEL = ""; _data.CODE_STATIA = ""; _data.CODE_VID = "";
                        _SQL = "SELECT F_NAME_RAZDEL FROM KLK_RAZDEL WHERE CODE_RAZDEL = ? and KLK_RAZDEL.SIGN_DELETE = 'W'";
                        _Com = new OleDbCommand(_SQL, FStart.Gds._OleCon2007);
                        // The section name is looked up under the section code followed by '00',
                        // so '01' becomes '0100'. With no matching row the name is empty, and with
                        // several rows the last one read wins.
                        _Com.Parameters.AddWithValue("@CODE_RAZDEL", _ba.CODE_RAZDEL.Substring(0, 2) + "00");
                        OleDbDataReader reader = _Com.ExecuteReader();
                        if (reader.HasRows)
                            while (reader.Read())
                            {
                                _data.NAME = reader["F_NAME_RAZDEL"].ToString();
                            }
                        else
                            _data.NAME = "";
                        reader.Close();
                        _data.SUM_YEAR1 = _ba.SUM_YEAR1; _data.SUM_YEAR2 = _ba.SUM_YEAR2; _data.SUM_YEAR3 = _ba.SUM_YEAR3; _list1.Add(_data); 
                    }

                    ind = _list1.FindIndex(delegate(dataR_Print c) { return (c.CODE_RAZDEL + c.CODE_PODRAZDEL == _ba.CODE_RAZDEL); });
                    if (ind != -1) { _list1[ind].SUM_YEAR1 += _ba.SUM_YEAR1; _list1[ind].SUM_YEAR2 += _ba.SUM_YEAR2; _list1[ind].SUM_YEAR3 += _ba.SUM_YEAR3; }
                    else
                    {
                        dataR_Print _data = new dataR_Print();
                        _data.CODE_RAZDEL = _ba.CODE_RAZDEL.Substring(0,2); _data.CODE_PODRAZDEL = _ba.CODE_RAZDEL.Substring(2,2); _data.CODE_STATIA = ""; _data.CODE_VID = "";
                        _SQL = "SELECT F_NAME_RAZDEL FROM KLK_RAZDEL WHERE CODE_RAZDEL = ? and KLK_RAZDEL.SIGN_DELETE = 'W'";
                        _Com = new OleDbCommand(_SQL, FStart.Gds._OleCon2007);
                        _Com.Parameters.AddWithValue("@CODE_RAZDEL", _ba.CODE_RAZDEL ?? "");
                        OleDbDataReader reader = _Com.ExecuteReader();
                        if (reader.HasRows)
                            while (reader.Read())
                            {
                                _data.NAME = reader["F_NAME_RAZDEL"].ToString();
                            }
                        else
                            _data.NAME = "";
                        reader.Close();
                        _data.SUM_YEAR1 = _ba.SUM_YEAR1; _data.SUM_YEAR2 = _ba.SUM_YEAR2; _data.SUM_YEAR3 = _ba.SUM_YEAR3; _list1.Add(_data);
                    }
                    
                    // The STATIA level is named from KLK_STATIA by CODE_STATIA alone, whatever the
                    // section it sits under.
                    ind = _list1.FindIndex(delegate(dataR_Print c) { return (c.CODE_RAZDEL + c.CODE_PODRAZDEL == _ba.CODE_RAZDEL && c.CODE_STATIA == _ba.CODE_STATIA); });                    
                    if (ind != -1) { _list1[ind].SUM_YEAR1 += _ba.SUM_YEAR1; _list1[ind].SUM_YEAR2 += _ba.SUM_YEAR2; _list1[ind].SUM_YEAR3 += _ba.SUM_YEAR3; }
                    else
                    {
                        dataR_Print _data = new dataR_Print();
                        _data.CODE_RAZDEL = _ba.CODE_RAZDEL.Substring(0,2); _data.CODE_PODRAZDEL = _ba.CODE_RAZDEL.Substring(2,2); _data.CODE_STATIA = _ba.CODE_STATIA; _data.CODE_VID = "";
                        _SQL = "SELECT F_NAME_STATIA FROM KLK_STATIA WHERE CODE_STATIA = ? and KLK_STATIA.SIGN_DELETE = 'W'";
                        _Com = new OleDbCommand(_SQL, FStart.Gds._OleCon2007);
                        _Com.Parameters.AddWithValue("@CODE_STATIA", _ba.CODE_STATIA ?? "");
                        OleDbDataReader reader = _Com.ExecuteReader();
                        if (reader.HasRows)
                            while (reader.Read())
                            {
                                _data.NAME = reader["F_NAME_STATIA"].ToString();
                            }
                        else
                            _data.NAME = "";
                        reader.Close();
                        _data.SUM_YEAR1 = _ba.SUM_YEAR1; _data.SUM_YEAR2 = _ba.SUM_YEAR2; _data.SUM_YEAR3 = _ba.SUM_YEAR3; _list1.Add(_data);
                    }

                    ind = _list1.FindIndex(delegate(dataR_Print c) { return (c.CODE_RAZDEL + c.CODE_PODRAZDEL == _ba.CODE_RAZDEL && c.CODE_STATIA == _ba.CODE_STATIA && c.CODE_VID == _ba.CODE_VID); });                    
                    if (ind != -1) { _list1[ind].SUM_YEAR1 += _ba.SUM_YEAR1; _list1[ind].SUM_YEAR2 += _ba.SUM_YEAR2; _list1[ind].SUM_YEAR3 += _ba.SUM_YEAR3; }
                    else
                    {
                        dataR_Print _data = new dataR_Print();
                        _data.CODE_RAZDEL = _ba.CODE_RAZDEL.Substring(0,2); _data.CODE_PODRAZDEL = _ba.CODE_RAZDEL.Substring(2,2); _data.CODE_STATIA = _ba.CODE_STATIA; _data.CODE_VID = _ba.CODE_VID;
                        _SQL = "SELECT F_NAME_VID FROM KLK_VID WHERE CODE_VID = ? and KLK_VID.SIGN_DELETE = 'W'";
                        _Com = new OleDbCommand(_SQL, FStart.Gds._OleCon2007);
                        _Com.Parameters.AddWithValue("@CODE_VID", _ba.CODE_VID ?? "");
                        OleDbDataReader reader = _Com.ExecuteReader();
                        if (reader.HasRows)
                            while (reader.Read())
                            {
                                _data.NAME = reader["F_NAME_VID"].ToString();
                            }
                        else
                            _data.NAME = "";
                        reader.Close();
                        _data.SUM_YEAR1 = _ba.SUM_YEAR1; _data.SUM_YEAR2 = _ba.SUM_YEAR2; _data.SUM_YEAR3 = _ba.SUM_YEAR3; _list1.Add(_data);
                    }
                }
                // Each OrderBy sorts the whole sequence again, and LINQ OrderBy is stable. So the
                // last key, the full joined code, decides the order, and the earlier keys only
                // break ties. A parent's key is a prefix of its children's keys, so it sorts right
                // before them.
                _list1 = _list1.OrderBy(c => c.CODE_RAZDEL).OrderBy(c => c.CODE_RAZDEL + c.CODE_PODRAZDEL).OrderBy(c => c.CODE_RAZDEL + c.CODE_PODRAZDEL + c.CODE_STATIA).OrderBy(c => c.CODE_RAZDEL + c.CODE_PODRAZDEL + c.CODE_STATIA + c.CODE_VID).ToList();
                dtBA.Rows.Clear();
                foreach (dataR_Print _zap in _list1)
                {
                    DataRow _row = dtBA.NewRow();

                    // The amounts become text with group separators and one decimal place in the
                    // current culture, so 1234.56 shows as 1,234.6 with comma grouping.
                    _row.ItemArray = new object[] { _zap.NAME, _zap.CODE_RAZDEL, _zap.CODE_PODRAZDEL, _zap.CODE_STATIA, _zap.CODE_VID,
                        _zap.SUM_YEAR1.ToString("#,##0.0"), _zap.SUM_YEAR2.ToString("#,##0.0"), _zap.SUM_YEAR3.ToString("#,##0.0")};
                    dtBA.Rows.Add(_row);
                }
            }

            DataTable dtLBO = new DataTable("LBO");
            dtLBO.Columns.Add(new DataColumn("NAME"));
            dtLBO.Columns.Add(new DataColumn("CODE_RAZDEL"));
            dtLBO.Columns.Add(new DataColumn("CODE_PODRAZDEL"));
            dtLBO.Columns.Add(new DataColumn("CODE_STATIA"));
            dtLBO.Columns.Add(new DataColumn("CODE_VID"));
            dtLBO.Columns.Add(new DataColumn("CODE_KOSGU"));
            dtLBO.Columns.Add(new DataColumn("SUM_YEAR1"));
            dtLBO.Columns.Add(new DataColumn("SUM_YEAR2"));
            dtLBO.Columns.Add(new DataColumn("SUM_YEAR3"));

            List<dataR_Print> _list2 = new List<dataR_Print>();
            if (ListDataLBO != null && ListDataLBO.Count > 0)
            {
                // LBO items build the same five levels as BA, then add a row for their KOSGU code
                // and rows for the parent KOSGU codes.
                type = 2;

                foreach (Class_Spravka_Data_R _lbo in ListDataLBO)
                {
                    // ПО полное - наверх
                    int ind = _list2.FindIndex(delegate(dataR_Print c) { return (c.CODE_RAZDEL == "00"); });
                    if (ind != -1) { _list2[ind].SUM_YEAR1 += _lbo.SUM_YEAR1; _list2[ind].SUM_YEAR2 += _lbo.SUM_YEAR2; _list2[ind].SUM_YEAR3 += _lbo.SUM_YEAR3; }
                    else { dataR_Print _data = new dataR_Print(); _data.CODE_RAZDEL = "00"; _data.CODE_PODRAZDEL = ""; _data.CODE_STATIA = ""; _data.CODE_VID = ""; _data.NAME = ""; _data.SUM_YEAR1 = _lbo.SUM_YEAR1; _data.SUM_YEAR2 = _lbo.SUM_YEAR2; _data.SUM_YEAR3 = _lbo.SUM_YEAR3; _list2.Add(_data); }

                    ind = _list2.FindIndex(delegate(dataR_Print c) { return (c.CODE_RAZDEL == _lbo.CODE_RAZDEL.Substring(0, 2)); });
                    if (ind != -1) { _list2[ind].SUM_YEAR1 += _lbo.SUM_YEAR1; _list2[ind].SUM_YEAR2 += _lbo.SUM_YEAR2; _list2[ind].SUM_YEAR3 += _lbo.SUM_YEAR3; }
                    else 
                    { 
                        dataR_Print _data = new dataR_Print(); 
                        _data.CODE_RAZDEL = _lbo.CODE_RAZDEL.Substring(0, 2); _data.CODE_PODRAZDEL = ""; _data.CODE_STATIA = ""; _data.CODE_VID = ""; _data.CODE_KOSGU = "";
                        _SQL = "SELECT F_NAME_RAZDEL FROM KLK_RAZDEL WHERE CODE_RAZDEL = ? and KLK_RAZDEL.SIGN_DELETE = 'W'";
                        _Com = new OleDbCommand(_SQL, FStart.Gds._OleCon2007);
                        _Com.Parameters.AddWithValue("@CODE_RAZDEL", _lbo.CODE_RAZDEL.Substring(0, 2) + "00");
                        OleDbDataReader reader = _Com.ExecuteReader();
                        if (reader.HasRows)
                            while (reader.Read())
                            {
                                _data.NAME = reader["F_NAME_RAZDEL"].ToString();
                            }
                        else
                            _data.NAME = "";
                        reader.Close();
                        _data.SUM_YEAR1 = _lbo.SUM_YEAR1; _data.SUM_YEAR2 = _lbo.SUM_YEAR2; _data.SUM_YEAR3 = _lbo.SUM_YEAR3; _list2.Add(_data); 
                    }

                    ind = _list2.FindIndex(delegate(dataR_Print c) { return (c.CODE_RAZDEL + c.CODE_PODRAZDEL == _lbo.CODE_RAZDEL); });
                    if (ind != -1) { _list2[ind].SUM_YEAR1 += _lbo.SUM_YEAR1; _list2[ind].SUM_YEAR2 += _lbo.SUM_YEAR2; _list2[ind].SUM_YEAR3 += _lbo.SUM_YEAR3; }
                    else
                    {
                        dataR_Print _data = new dataR_Print();
                        _data.CODE_RAZDEL = _lbo.CODE_RAZDEL.Substring(0,2); _data.CODE_PODRAZDEL = _lbo.CODE_RAZDEL.Substring(2,2); _data.CODE_STATIA = ""; _data.CODE_VID = ""; _data.CODE_KOSGU = "";
                        _SQL = "SELECT F_NAME_RAZDEL FROM KLK_RAZDEL WHERE CODE_RAZDEL = ? and KLK_RAZDEL.SIGN_DELETE = 'W'";
                        _Com = new OleDbCommand(_SQL, FStart.Gds._OleCon2007);
                        _Com.Parameters.AddWithValue("@CODE_RAZDEL", _lbo.CODE_RAZDEL ?? "");
                        OleDbDataReader reader = _Com.ExecuteReader();
                        if (reader.HasRows)
                            while (reader.Read())
                            {
                                _data.NAME = reader["F_NAME_RAZDEL"].ToString();
                            }
                        else
                            _data.NAME = "";
                        reader.Close();
                        _data.SUM_YEAR1 = _lbo.SUM_YEAR1; _data.SUM_YEAR2 = _lbo.SUM_YEAR2; _data.SUM_YEAR3 = _lbo.SUM_YEAR3; _list2.Add(_data);
                    }

                    ind = _list2.FindIndex(delegate(dataR_Print c) { return (c.CODE_RAZDEL + c.CODE_PODRAZDEL == _lbo.CODE_RAZDEL && c.CODE_STATIA == _lbo.CODE_STATIA); });
                    if (ind != -1) { _list2[ind].SUM_YEAR1 += _lbo.SUM_YEAR1; _list2[ind].SUM_YEAR2 += _lbo.SUM_YEAR2; _list2[ind].SUM_YEAR3 += _lbo.SUM_YEAR3; }
                    else
                    {
                        dataR_Print _data = new dataR_Print();
                        _data.CODE_RAZDEL = _lbo.CODE_RAZDEL.Substring(0, 2); _data.CODE_PODRAZDEL = _lbo.CODE_RAZDEL.Substring(2, 2); _data.CODE_STATIA = _lbo.CODE_STATIA; _data.CODE_VID = ""; _data.CODE_KOSGU = "";
                        _SQL = "SELECT F_NAME_STATIA FROM KLK_STATIA WHERE CODE_STATIA = ? and KLK_STATIA.SIGN_DELETE = 'W'";
                        _Com = new OleDbCommand(_SQL, FStart.Gds._OleCon2007);
                        _Com.Parameters.AddWithValue("@CODE_STATIA", _lbo.CODE_STATIA ?? "");
                        OleDbDataReader reader = _Com.ExecuteReader();
                        if (reader.HasRows)
                            while (reader.Read())
                            {
                                _data.NAME = reader["F_NAME_STATIA"].ToString();
                            }
                        else
                            _data.NAME = "";
                        reader.Close();
                        _data.SUM_YEAR1 = _lbo.SUM_YEAR1; _data.SUM_YEAR2 = _lbo.SUM_YEAR2; _data.SUM_YEAR3 = _lbo.SUM_YEAR3; _list2.Add(_data);
                    }

                    ind = _list2.FindIndex(delegate(dataR_Print c) { return (c.CODE_RAZDEL + c.CODE_PODRAZDEL == _lbo.CODE_RAZDEL && c.CODE_STATIA == _lbo.CODE_STATIA && c.CODE_VID == _lbo.CODE_VID); });
                    if (ind != -1) { _list2[ind].SUM_YEAR1 += _lbo.SUM_YEAR1; _list2[ind].SUM_YEAR2 += _lbo.SUM_YEAR2; _list2[ind].SUM_YEAR3 += _lbo.SUM_YEAR3; }
                    else
                    {
                        dataR_Print _data = new dataR_Print();
                        _data.CODE_RAZDEL = _lbo.CODE_RAZDEL.Substring(0, 2); _data.CODE_PODRAZDEL = _lbo.CODE_RAZDEL.Substring(2, 2); _data.CODE_STATIA = _lbo.CODE_STATIA; _data.CODE_VID = _lbo.CODE_VID; _data.CODE_KOSGU = "";
                        _SQL = "SELECT F_NAME_VID FROM KLK_VID WHERE CODE_VID = ? and KLK_VID.SIGN_DELETE = 'W'";
                        _Com = new OleDbCommand(_SQL, FStart.Gds._OleCon2007);
                        _Com.Parameters.AddWithValue("@CODE_VID", _lbo.CODE_VID ?? "");
                        OleDbDataReader reader = _Com.ExecuteReader();
                        if (reader.HasRows)
                            while (reader.Read())
                            {
                                _data.NAME = reader["F_NAME_VID"].ToString();
                            }
                        else
                            _data.NAME = "";
                        reader.Close();
                        _data.SUM_YEAR1 = _lbo.SUM_YEAR1; _data.SUM_YEAR2 = _lbo.SUM_YEAR2; _data.SUM_YEAR3 = _lbo.SUM_YEAR3; _list2.Add(_data);
                    }

                    // ПО
                    {
                        // Unlike the other levels, the KOSGU row is always added and never merged.
                        // Two LBO items with the same codes and the same KOSGU therefore print as
                        // two separate rows.
                        dataR_Print _data = new dataR_Print();
                        _data.CODE_RAZDEL = _lbo.CODE_RAZDEL.Substring(0, 2); _data.CODE_PODRAZDEL = _lbo.CODE_RAZDEL.Substring(2, 2); _data.CODE_STATIA = _lbo.CODE_STATIA; _data.CODE_VID = _lbo.CODE_VID; _data.CODE_KOSGU = _lbo.CODE_KOSGU;
                        _SQL = "SELECT F_NAME_KOSGU FROM KLK_KOSGU WHERE CODE_KOSGU = ? and KLK_KOSGU.SIGN_DELETE = 'W'";
                        _Com = new OleDbCommand(_SQL, FStart.Gds._OleCon2007);
                        _Com.Parameters.AddWithValue("@CODE_KOSGU", _lbo.CODE_KOSGU ?? "");
                        OleDbDataReader reader = _Com.ExecuteReader();
                        if (reader.HasRows)
                            while (reader.Read())
                            {
                                _data.NAME = reader["F_NAME_KOSGU"].ToString();
                            }
                        else
                            _data.NAME = "";
                        reader.Close();
                        _data.SUM_YEAR1 = _lbo.SUM_YEAR1; _data.SUM_YEAR2 = _lbo.SUM_YEAR2; _data.SUM_YEAR3 = _lbo.SUM_YEAR3; _list2.Add(_data);
                    } 

                    // ПО итоги группы
                    {
                        // Walks up the KOSGU hierarchy in SPR_KOSGU from the item's code through
                        // CODE_KOSGU_H. The amounts go into one row per parent under the same
                        // section, subsection, STATIA and VID. The walk stops at parent code
                        // '900', which gets no row, or when a code has no entry in SPR_KOSGU.
                        bool flgContinue = true;
                        string _CODE = _lbo.CODE_KOSGU;
                        while (flgContinue)
                        {
                            _SQL = "SELECT SPR_KOSGU.CODE_KOSGU_H, KLK_KOSGU.F_NAME_KOSGU FROM SPR_KOSGU LEFT JOIN KLK_KOSGU ON KLK_KOSGU.CODE_KOSGU = SPR_KOSGU.CODE_KOSGU_H WHERE SPR_KOSGU.CODE_KOSGU = ?";
                            _Com = new OleDbCommand(_SQL, FStart.Gds._OleCon2007);
                            _Com.Parameters.AddWithValue("@CODE_KOSGU", _CODE ?? "");
                            OleDbDataReader reader = _Com.ExecuteReader();
                            if (reader.HasRows)
                            {
                                while (reader.Read())
                                {
                                    _CODE = reader["CODE_KOSGU_H"].ToString();
                                    if (_CODE == "900")
                                    {
                                        flgContinue = false;
                                        // break leaves only the reader loop; clearing flgContinue
                                        // is what ends the outer walk.
                                        break;
                                    }
                                    // The search includes the parent code, so a parent shared by
                                    // several items under the same VID collects their amounts in
                                    // one row.
                                    ind = _list2.FindIndex(delegate(dataR_Print c) { return (c.CODE_RAZDEL + c.CODE_PODRAZDEL == _lbo.CODE_RAZDEL && c.CODE_STATIA == _lbo.CODE_STATIA && c.CODE_VID == _lbo.CODE_VID && c.CODE_KOSGU == _CODE); });
                                    if (ind != -1) { _list2[ind].SUM_YEAR1 += _lbo.SUM_YEAR1; _list2[ind].SUM_YEAR2 += _lbo.SUM_YEAR2; _list2[ind].SUM_YEAR3 += _lbo.SUM_YEAR3; }
                                    else
                                    {
                                        dataR_Print _data = new dataR_Print();
                                        _data.CODE_RAZDEL = _lbo.CODE_RAZDEL.Substring(0, 2); _data.CODE_PODRAZDEL = _lbo.CODE_RAZDEL.Substring(2, 2); _data.CODE_STATIA = _lbo.CODE_STATIA; _data.CODE_VID = _lbo.CODE_VID; _data.CODE_KOSGU = _CODE;
                                        _data.NAME = reader["F_NAME_KOSGU"].ToString();
                                        _data.SUM_YEAR1 = _lbo.SUM_YEAR1; _data.SUM_YEAR2 = _lbo.SUM_YEAR2; _data.SUM_YEAR3 = _lbo.SUM_YEAR3; _list2.Add(_data);
                                    }
                                }
                            }
                            else
                            {
                                flgContinue = false;
                            }
                            reader.Close();
                        }
                    }

                }
                // The same stable-sort rule as for BA applies. The final key adds CODE_KOSGU, so
                // KOSGU rows and their parent rows follow their VID row.
                _list2 = _list2.OrderBy(c => c.CODE_RAZDEL).OrderBy(c => c.CODE_RAZDEL + c.CODE_PODRAZDEL).OrderBy(c => c.CODE_RAZDEL + c.CODE_PODRAZDEL + c.CODE_STATIA).OrderBy(c => c.CODE_RAZDEL + c.CODE_PODRAZDEL + c.CODE_STATIA + c.CODE_VID).OrderBy(c => c.CODE_RAZDEL + c.CODE_PODRAZDEL + c.CODE_STATIA + c.CODE_VID + c.CODE_KOSGU).ToList();
                dtLBO.Rows.Clear();
                foreach (dataR_Print _zap in _list2)
                {
                    DataRow _row = dtLBO.NewRow();

                    _row.ItemArray = new object[] { _zap.NAME, _zap.CODE_RAZDEL, _zap.CODE_PODRAZDEL, _zap.CODE_STATIA, _zap.CODE_VID, _zap.CODE_KOSGU, 
                                                    _zap.SUM_YEAR1.ToString("#,##0.0"), _zap.SUM_YEAR2.ToString("#,##0.0"), _zap.SUM_YEAR3.ToString("#,##0.0")};
                    dtLBO.Rows.Add(_row);
                }
            }

            DataTable dtIST = new DataTable("IST");
            dtIST.Columns.Add(new DataColumn("NAME_IST"));
            dtIST.Columns.Add(new DataColumn("CODE_IST"));
            dtIST.Columns.Add(new DataColumn("SUM_YEAR1"));
            dtIST.Columns.Add(new DataColumn("SUM_YEAR2"));
            dtIST.Columns.Add(new DataColumn("SUM_YEAR3"));

            if (ListDataIST != null && ListDataIST.Count > 0)
            {
                type = 3;

                // Each source item is added with its name. Its parent chain in SPR_IST is then
                // walked, and each parent either gets the amounts added to an existing entry or is
                // inserted at indmm.
                List<dataIst_Print> list = new List<dataIst_Print>();
                int indmm = 0;
                foreach (Class_Spravka_Data_IST _ist in ListDataIST)
                {
                    dataIst_Print _data = new dataIst_Print();
                    _data.CODE_IST = _ist.CODE_IST;
                    _SQL = "SELECT F_NAME_IST FROM KLK_IST WHERE CODE_IST = ?";
                    _Com = new OleDbCommand(_SQL, FStart.Gds._OleCon2007);
                    _Com.Parameters.AddWithValue("@CODE_IST", _ist.CODE_IST ?? "");
                    OleDbDataReader reader = _Com.ExecuteReader();
                    if (reader.HasRows)
                        while (reader.Read())
                        {
                            _data.NAME_IST = reader["F_NAME_IST"].ToString();
                        }
                    else
                        _data.NAME_IST = "";
                    reader.Close();
                    _data.SUM_YEAR1 = _ist.SUM_YEAR1; _data.SUM_YEAR2 = _ist.SUM_YEAR2; _data.SUM_YEAR3 = _ist.SUM_YEAR3; _data.TREE = _ist.CODE_IST;
                    list.Add(_data);
                    // indmm points at the item just appended. Inserting each new parent at that
                    // same index pushes earlier inserts down, so the chain ends up with the top
                    // parent first. For example, child C at index 3 with parent P and grandparent
                    // G gives G at 3, P at 4 and C at 5.
                    indmm = list.Count - 1;
                    // родитель
                    bool flgContinue = true;
                    string _CODE = _ist.CODE_IST;
                    string _TREE = _CODE;
                    while (flgContinue)
                    {
                        // The SIGN_DELETE filter is on the joined KLK_IST table. A parent with no
                        // KLK_IST row therefore returns no rows and ends the walk, the same as an
                        // empty CODE_IST_H.
                        _SQL = "SELECT SPR_IST.CODE_IST_H, KLK_IST.F_NAME_IST FROM SPR_IST LEFT JOIN KLK_IST ON KLK_IST.CODE_IST = SPR_IST.CODE_IST_H WHERE SPR_IST.CODE_IST = ? and KLK_IST.SIGN_DELETE = 'W'";
                        _Com = new OleDbCommand(_SQL, FStart.Gds._OleCon2007);
                        _Com.Parameters.AddWithValue("@CODE_IST", _CODE ?? "");
                        OleDbDataReader _reader = _Com.ExecuteReader();
                        if (_reader.HasRows)
                        {
                            _data = new dataIst_Print();
                            while (_reader.Read())
                            {
                                _CODE = _reader["CODE_IST_H"].ToString();
                                if (_CODE == "")
                                {
                                    flgContinue = false;
                                    break;
                                }
                                // The search covers the whole list. A parent already added for an
                                // earlier source item, or a source item whose code equals this
                                // parent, gets the amounts added instead of a new entry.
                                int ind = list.FindIndex(delegate(dataIst_Print c) { return (c.CODE_IST == _reader["CODE_IST_H"].ToString()); });
                                if (ind != -1) { list[ind].SUM_YEAR1 += _ist.SUM_YEAR1; list[ind].SUM_YEAR2 += _ist.SUM_YEAR2; list[ind].SUM_YEAR3 += _ist.SUM_YEAR3; }
                                else
                                {
                                    _data = new dataIst_Print();
                                    _data.NAME_IST = _reader["F_NAME_IST"].ToString();
                                    _data.CODE_IST = _reader["CODE_IST_H"].ToString();
                                    // _TREE builds up the path from the top parent down to the
                                    // source code, joined by '-', for example 'G-P-C'.
                                    _data.SUM_YEAR1 = _ist.SUM_YEAR1; _data.SUM_YEAR2 = _ist.SUM_YEAR2; _data.SUM_YEAR3 = _ist.SUM_YEAR3; _TREE = _data.CODE_IST + "-" + _TREE; _data.TREE = _TREE;
                                    if (indmm >= 0) list.Insert(indmm, _data); else list.Insert(0,_data);
                                }
                            }
                        }
                        else
                        {
                            flgContinue = false;
                        }
                        _reader.Close();
                    }
                }

                // IST rows go into the table in list order with no sorting, so the parent-first
                // layout built above is kept.
                dtIST.Rows.Clear();
                foreach (dataIst_Print _zap in list)
                {
                    DataRow _row = dtIST.NewRow();

                    _row.ItemArray = new object[] { _zap.NAME_IST, _zap.CODE_IST,
                                                    _zap.SUM_YEAR1.ToString("#,##0.0"), _zap.SUM_YEAR2.ToString("#,##0.0"), _zap.SUM_YEAR3.ToString("#,##0.0")};
                    dtIST.Rows.Add(_row);
                }
            }

            // With no rows in any sheet the method returns before a template is loaded, so no
            // report is shown.
            if (type == 0) return;
            switch (type)
            {
                case 1:  // БЮДЖЕТНЫЕ АССИГНОВАНИЯ
                    // Template paths are resolved under the Rep folder next to the executable, one
                    // file per value of type.
                    _Report.Load(Application.StartupPath + @"\Rep\REP_SPR_9_BA.frx");
                    break;
                case 2:  // по ЛБО
                    _Report.Load(Application.StartupPath + @"\Rep\REP_SPR_9_BA_LBO.frx");
                    break;
                case 3:  // источники финансирования
                    _Report.Load(Application.StartupPath + @"\Rep\REP_SPR_9_IST.frx");
                    break;
                default: break;
            }

            // The template's first connection is pointed at the application's connection string,
            // so any queries in the template run against the same database.
            _Report.Dictionary.Connections[0].ConnectionString = FStart.Gds._ConnectStr;

            // All three tables are registered even when empty, so any template can refer to all of
            // them.
            _Report.RegisterData(dtBA, "BA");
            _Report.RegisterData(dtLBO, "LBO");
            _Report.RegisterData(dtIST, "IST");

            ReportPage _foo = (ReportPage)_Report.Pages[0];
            // Data bands named DataBA, DataLBO and DataIst are bound by position to data sources
            // 0, 1 and 2 of the report dictionary. This relies on those positions holding BA, LBO
            // and IST in that order.
            for (int i = 0; i <= _foo.Bands.Count - 1; i++)
            {
                if (_foo.Bands[i].Name == "DataBA")
                {
                    ((DataBand)_foo.Bands[i]).DataSource = _Report.Dictionary.DataSources[0];
                }
                if (_foo.Bands[i].Name == "DataLBO")
                {
                    ((DataBand)_foo.Bands[i]).DataSource = _Report.Dictionary.DataSources[1];
                }
                if (_foo.Bands[i].Name == "DataIst")
                {
                    ((DataBand)_foo.Bands[i]).DataSource = _Report.Dictionary.DataSources[2];
                }
            }

            _Report.SetParameterValue("ID_SPRAVKA", ID_SPRAVKA);
            // NUM_UVDM joins CODE_GLAVA, a slash and the number padded to three digits, so number
            // 7 prints as '007' and 1234 stays '1234'.
            _Report.SetParameterValue("NUM_UVDM", CODE_GLAVA + "/" + NUM_SPRAVKA.ToString("000"));
            // The control number is worked out from the stored rows, which match what Read loaded
            // above.
            _Report.SetParameterValue("KONTR_CHISLO", MakeKsSpravka().ToString());
            _Report.SetParameterValue("VersionPrg", System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString().Trim());

            // Builds the basis text from its parts and skips empty ones: the basis text, then ' от
            // ' and the date as dd.MM.yyyy, then ' № ' and the trimmed number. After Read these
            // strings are not null, because they come from ToString() on the reader values.
            string _osn = "";
            if (OSNOVANIE.Trim() != "")
                _osn = OSNOVANIE;
            if (DATE_OSNOVANIE != null)
                _osn = _osn + " от " + DATE_OSNOVANIE.Value.ToString("dd.MM.yyyy");
            if (NUM_OSNOVANIE.Trim() != "")
                _osn = _osn + " № " + NUM_OSNOVANIE.Trim();

            _Report.SetParameterValue("OSN", _osn);

            _Report.Show();
            // The report is disposed right after Show returns.
            _Report.Dispose();
        }

        /// <summary>
        /// Reads the status fresh from the table instead of using ID_STATUS, and returns true only
        /// if it is in _st. A status not in the list shows an error naming NUM_SPRAVKA and the
        /// status name. A missing record returns false with no message.
        /// </summary>
        public bool CheckStatus(List<int> _st)
        {
            bool retDoc = false;

            string vSQL = "SELECT SPRAVKA_9_INFO.ID_STATUS, SPR_STATUS_SPRAVKA.NAME_STATUS FROM SPRAVKA_9_INFO LEFT JOIN SPR_STATUS_SPRAVKA " +
                          "ON SPR_STATUS_SPRAVKA.ID_STATUS = SPRAVKA_9_INFO.ID_STATUS WHERE ID_SPRAVKA = " + ID_SPRAVKA;
            OleDbCommand oleDbCommand2 = new OleDbCommand(vSQL, FStart.Gds._OleCon2007);
            OleDbDataReader dr = oleDbCommand2.ExecuteReader();
            if (dr.Read())
            {
                // The cast needs ID_STATUS to be a non-null integer column; DBNull would throw
                // InvalidCastException here.
                int _status = (int)dr["ID_STATUS"];

                if (_st.FindIndex(delegate(int c) { return (c == _status); }) != -1)
                {
                    retDoc = true;
                }
                else
                {
                    MessageBox.Show("Операция невозможна, т.к. справка № " + NUM_SPRAVKA + " находиться в статусе <<" + dr["NAME_STATUS"] + ">>!", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    retDoc = false;
                }
            }
            dr.Close();

            return retDoc;
        }

        public bool IsLock()
        {
            // The WHERE clause returns a row only when ID_USER_LOCK is set and belongs to someone
            // other than FStart.GUser._Id_user. The user's own lock never blocks them, and an
            // unlocked or missing record returns false.
            bool iRet = false;
            // проверяем не заблокирована ли запись
            string vSQL = "SELECT SPR_USER.FIO FROM SPRAVKA_9_INFO " +
                          "LEFT JOIN  SPR_USER on SPR_USER.ID_USER = SPRAVKA_9_INFO.ID_USER_LOCK " +
                          "WHERE ID_SPRAVKA = " + ID_SPRAVKA +
                          " AND (ID_USER_LOCK IS NOT NULL AND ID_USER_LOCK <> " + FStart.GUser._Id_user + ")";
            OleDbCommand vCom = new OleDbCommand(vSQL, FStart.Gds._OleCon2007);
            OleDbDataReader oleDbReader = vCom.ExecuteReader();
            if (oleDbReader.Read())
            {
                // The column is read as 'Fio' while the query selects FIO; the OleDbDataReader
                // indexer falls back to a case-insensitive name match. With no matching SPR_USER
                // row the name shows as empty.
                MessageBox.Show("Документ заблокирован пользователем - " + oleDbReader["Fio"].ToString(), "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                iRet = true;
            }
            oleDbReader.Close();
            return iRet;
        }

        public void RecordLock(int _lock)
        {
            // _lock 0 clears the lock user and lock date, and 1 stamps the current user and
            // today's date. Only these two values add a SET clause.
            string vSql = " UPdate SPRAVKA_9_INFO ";
            if (_lock == 0)
            {
                vSql = vSql + " Set ID_USER_LOCK = NULL, ";
                vSql = vSql + " DATE_LOCK = Null ";
            }
            if (_lock == 1)
            {
                vSql = vSql + " Set ID_USER_LOCK = " + FStart.GUser._Id_user + " , ";
                // This date is written with InvariantCulture, which gives a #MM/dd/yyyy# literal
                // under any user settings.
                vSql = vSql + " Date_Lock = #" + DateTime.Now.ToString("MM/dd/yyyy", System.Globalization.CultureInfo.InvariantCulture) + "# ";
            }

            vSql = vSql + "  " + "Where ID_SPRAVKA = " + ID_SPRAVKA;
            OleDbCommand oleDbCommand2 = new OleDbCommand(vSql, FStart.Gds._OleCon2007);
            // finally disposes the command even when ExecuteNonQuery throws, and the exception
            // still passes on to the caller.
            try
            {
                oleDbCommand2.ExecuteNonQuery();
            }
            finally
            {
                if (oleDbCommand2 != null) oleDbCommand2.Dispose();
            }
        }
    }
}
