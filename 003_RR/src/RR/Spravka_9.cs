/*
 * Loads, lists, deletes and exports form 9 records kept in an OLE DB database reached through the
 * shared connection FStart.Gds._OleCon2007. Each record is a header row in SPRAVKA_9_INFO plus
 * child rows in SPRAVKA_9_ROW_BA, SPRAVKA_9_ROW_LBO and SPRAVKA_9_ROW_IST, linked by ID_SPRAVKA.
 * Create starts a new draft in the shared CurrentSpravka field. FillList caches all headers in
 * ListSpr, and Delete_Spr removes a record from the database and from that cache, so FillList has
 * to run before Delete_Spr. MakeXML reloads each chosen record through Read and writes them all
 * into one Windows-1251 XML packet, numbering the exports made on the same day in
 * T_UNLOAD_SPRAVKA.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data.OleDb;
using System.IO;
using System.Windows.Forms;
using System.Reflection;

namespace RR
{
    public static class Spravka_9
    {
        /// <summary>
        /// Record being prepared for editing; Create replaces it with a fresh draft, and nothing
        /// else in this class reads it.
        /// </summary>
        public static Class_Spravka_9 CurrentSpravka; 
        /// <summary>
        /// Header-only cache of every record, rebuilt from scratch by FillList; it stays null until
        /// FillList runs, and Delete_Spr removes entries from it.
        /// </summary>
        public static List<Class_Spravka_9> ListSpr;

        /// <summary>
        /// Always returns true, so the result carries no success information; the call only
        /// discards any previous CurrentSpravka and starts a new one with defaults.
        /// </summary>
        public static Boolean Create()
        {
            CurrentSpravka = new Class_Spravka_9();
            
                // Значения по умолчанию ...
                CurrentSpravka.CURRENT_YEAR = System.DateTime.Now.Year;
                // The print date and the financial year are both taken from the local clock when
                // the draft is created.
                CurrentSpravka.DATE_FORPRINT = System.DateTime.Now;
                // Status 1 is the editable draft state; Read marks every other status as
                // view-only, so a new record must start at 1 to stay editable.
                CurrentSpravka.ID_STATUS = 1;
                CurrentSpravka.NAME_STATUS = "Черновик";
                // Text fields start as empty strings rather than null, so later string operations
                // on them, such as the ToString calls in MakeXML, need no null checks.
                CurrentSpravka.CODE_DEP = "";
                CurrentSpravka.CODE_VIDIZM = "";
                CurrentSpravka.OSNOVANIE = "";
                CurrentSpravka.NUM_OSNOVANIE = "";

                return true;   
        }
        //--------------------------------------------------------------------------------
        public static Class_Spravka_9 Read(int ID_SPRAVKA)
        {
            // Stays null when the header query finds nothing, which lets MakeXML skip that ID; the
            // three row queries below fill lists on this object, so they expect the header to have
            // been found.
            Class_Spravka_9 CurrentSpr1 = null;
            string sql; OleDbDataReader reader;

            // The LEFT JOINs keep the header even when the status, department or change-type code
            // has no match in its lookup table; the missing name then reads as DBNull and becomes
            // an empty string through ToString.
            sql = "SELECT Head.NUM_SPRAVKA, Head.ID_STATUS, " +
                  "Head.CURRENT_YEAR, Head.CODE_GLAVA, Head.CODE_DEP, Head.DATE_FORPRINT, Head.DATE_CHANGE_STATUS, Head.FIO_EXECUTOR_CREATE, Head.POST_EXECUTOR_CREATE, Head.FIO_CHIEF, Head.POST_CHIEF, " +
                  "Head.FIO_MAIN_CHIEF, Head.POST_MAIN_CHIEF, Head.FIO_EXECUTOR_CHANGE, Head.POST_EXECUTOR_CHANGE, Head.OSNOVANIE, " +
                  "Head.CODE_VIDIZM, Head.DATE_OSNOVANIE, Head.NUM_OSNOVANIE, " +
                  "Head.BA_ITOGO_YEAR1, Head.BA_ITOGO_YEAR2, Head.BA_ITOGO_YEAR3, " +
                  "Head.LBO_ITOGO_YEAR1, Head.LBO_ITOGO_YEAR2, Head.LBO_ITOGO_YEAR3, Head.SERVER, " +
                  "SPR_STATUS_SPRAVKA.NAME_STATUS, KLK_DEP.F_NAME_DEP AS NAME_DEP, KLK_VIDIZM.F_NAME_VIDIZM AS NAME_VIDIZM " +
                  "FROM (((SPRAVKA_9_INFO AS Head " +
                  "LEFT JOIN SPR_STATUS_SPRAVKA ON Head.ID_STATUS = SPR_STATUS_SPRAVKA.ID_STATUS) " +
                  "LEFT JOIN KLK_DEP ON Head.CODE_DEP = KLK_DEP.CODE_DEP) " +
                  "LEFT JOIN KLK_VIDIZM ON Head.CODE_VIDIZM = KLK_VIDIZM.CODE_VIDIZM) " +
                  "WHERE Head.ID_SPRAVKA = " + ID_SPRAVKA.ToString();

            OleDbCommand cmd = new OleDbCommand(sql, FStart.Gds._OleCon2007);
            try
            {
                reader = cmd.ExecuteReader();

                // HasRows is checked first so that an unknown ID leaves CurrentSpr1 null instead
                // of producing an empty object.
                if (reader.HasRows)
                {
                    CurrentSpr1 = new Class_Spravka_9();
                    // If several header rows matched, each pass would overwrite the same object,
                    // so the last row read wins.
                    while (reader.Read())
                    {
                        CurrentSpr1.ID_SPRAVKA = ID_SPRAVKA;
                        // Convert.ToInt16 throws on DBNull and on values outside -32768..32767, so
                        // NUM_SPRAVKA, ID_STATUS and CURRENT_YEAR must be present and within that
                        // range.
                        CurrentSpr1.NUM_SPRAVKA = Convert.ToInt16(reader["NUM_SPRAVKA"]);
                        CurrentSpr1.ID_STATUS = Convert.ToInt16(reader["ID_STATUS"]);
                        CurrentSpr1.NAME_STATUS = reader["NAME_STATUS"].ToString();
                        CurrentSpr1.Server = reader["SERVER"].ToString();
                        // Any status other than 1 locks the record for viewing; for example,
                        // ID_STATUS 2 gives flgOnlyView = true.
                        if (CurrentSpr1.ID_STATUS != 1) CurrentSpr1.flgOnlyView = true; else CurrentSpr1.flgOnlyView = false;
                        CurrentSpr1.CODE_GLAVA = reader["CODE_GLAVA"].ToString();
                        CurrentSpr1.CURRENT_YEAR = Convert.ToInt16(reader["CURRENT_YEAR"]);
                        CurrentSpr1.CODE_DEP = reader["CODE_DEP"].ToString();
                        CurrentSpr1.NAME_DEP = reader["NAME_DEP"].ToString();
                        // The direct cast needs DATE_FORPRINT to be non-null; only DATE_OSNOVANIE
                        // below is checked for a missing value.
                        CurrentSpr1.DATE_FORPRINT = (DateTime)reader["DATE_FORPRINT"];
                        CurrentSpr1.FIO_EXECUTOR_CREATE = reader["FIO_EXECUTOR_CREATE"].ToString();
                        CurrentSpr1.POST_EXECUTOR_CREATE = reader["POST_EXECUTOR_CREATE"].ToString();
                        CurrentSpr1.FIO_CHIEF = reader["FIO_CHIEF"].ToString();
                        CurrentSpr1.POST_CHIEF = reader["POST_CHIEF"].ToString();
                        CurrentSpr1.FIO_MAIN_CHIEF = reader["FIO_MAIN_CHIEF"].ToString();
                        CurrentSpr1.POST_MAIN_CHIEF = reader["POST_MAIN_CHIEF"].ToString();
                        CurrentSpr1.FIO_EXECUTOR_CHANGE = reader["FIO_EXECUTOR_CHANGE"].ToString();
                        CurrentSpr1.POST_EXECUTOR_CHANGE = reader["POST_EXECUTOR_CHANGE"].ToString();
                        CurrentSpr1.CODE_VIDIZM = reader["CODE_VIDIZM"].ToString();
                        CurrentSpr1.NAME_VIDIZM = reader["NAME_VIDIZM"].ToString();
                        CurrentSpr1.OSNOVANIE = reader["OSNOVANIE"].ToString();
                        // DBNull becomes an empty string through ToString, so this test maps a
                        // missing basis date to null instead of letting the DateTime cast throw.
                        if (reader["DATE_OSNOVANIE"].ToString() != "")
                            CurrentSpr1.DATE_OSNOVANIE = (DateTime)reader["DATE_OSNOVANIE"]; else CurrentSpr1.DATE_OSNOVANIE = null;
                        CurrentSpr1.NUM_OSNOVANIE = reader["NUM_OSNOVANIE"].ToString();
                        // Convert.ToDecimal throws on DBNull, so all six BA and LBO totals must be
                        // stored in the header; the IST totals are not read by this method.
                        CurrentSpr1.BA_ITOGO_YEAR1 = Convert.ToDecimal(reader["BA_ITOGO_YEAR1"]);
                        CurrentSpr1.BA_ITOGO_YEAR2 = Convert.ToDecimal(reader["BA_ITOGO_YEAR2"]);
                        CurrentSpr1.BA_ITOGO_YEAR3 = Convert.ToDecimal(reader["BA_ITOGO_YEAR3"]);
                        CurrentSpr1.LBO_ITOGO_YEAR1 = Convert.ToDecimal(reader["LBO_ITOGO_YEAR1"]);
                        CurrentSpr1.LBO_ITOGO_YEAR2 = Convert.ToDecimal(reader["LBO_ITOGO_YEAR2"]);
                        CurrentSpr1.LBO_ITOGO_YEAR3 = Convert.ToDecimal(reader["LBO_ITOGO_YEAR3"]);
                    }
                }
                reader.Close();
            }
            finally
            {
                cmd.Dispose();
            }

            // Each child table is read with its own command, and the previous reader is closed
            // before the next command runs on the same connection.
            sql = "SELECT * FROM SPRAVKA_9_ROW_BA WHERE ID_SPRAVKA = " + ID_SPRAVKA.ToString();
            Class_Spravka_Data_R Row;
            cmd = new OleDbCommand(sql, FStart.Gds._OleCon2007);
            try
            {
                reader = cmd.ExecuteReader();

                if (reader.HasRows)
                {
                    // The list is created only when rows exist; with no rows the property keeps
                    // whatever value the new object gave it, and MakeXML tests for null before
                    // writing a section.
                    CurrentSpr1.ListDataBA = new List<Class_Spravka_Data_R>();
                    CurrentSpr1.ListDataBA.Clear();

                    while (reader.Read())
                    {
                        Row = new Class_Spravka_Data_R();
                        // ID_ROW and ID_SPRAVKA go through Convert.ToInt16, so they must stay
                        // within 32767.
                        Row.ID_ROW = Convert.ToInt16(reader["ID_ROW"]);
                        Row.ID_SPRAVKA = Convert.ToInt16(reader["ID_SPRAVKA"]);
                        Row.CODE_GLAVA = reader["CODE_GLAVA"].ToString();
                        Row.CODE_KOSGU = reader["CODE_KOSGU"].ToString();
                        // Section and subsection codes are joined into one string, so "01" and
                        // "04" become "0104"; MakeXML splits it back with Substring(0, 2) and
                        // Substring(2, 2), which expects two characters in each part.
                        Row.CODE_RAZDEL = reader["CODE_RAZDEL"].ToString() + reader["CODE_PODRAZDEL"].ToString();
                        Row.CODE_STATIA = reader["CODE_STATIA"].ToString();
                        Row.CODE_VID = reader["CODE_VID"].ToString();
                        Row.COMMENT = reader["COMMENT"].ToString();
                        Row.SUM_YEAR1 = Convert.ToDecimal(reader["SUM_YEAR1"]);
                        Row.SUM_YEAR2 = Convert.ToDecimal(reader["SUM_YEAR2"]);
                        Row.SUM_YEAR3 = Convert.ToDecimal(reader["SUM_YEAR3"]);
                        CurrentSpr1.ListDataBA.Add(Row);
                        
                    }
                }

                reader.Close();
            }
            finally
            {
                cmd.Dispose();
            }

            // The same mapping as the BA rows is applied to the second section's table, including
            // the KOSGU code, which only this section writes to the XML.
            sql = "SELECT * FROM SPRAVKA_9_ROW_LBO WHERE ID_SPRAVKA = " + ID_SPRAVKA.ToString();

            cmd = new OleDbCommand(sql, FStart.Gds._OleCon2007);
            try
            {
                reader = cmd.ExecuteReader();
                if (reader.HasRows)
                {
                    CurrentSpr1.ListDataLBO = new List<Class_Spravka_Data_R>();
                    CurrentSpr1.ListDataLBO.Clear();

                    while (reader.Read())
                    {
                        Row = new Class_Spravka_Data_R();
                        Row.ID_ROW = Convert.ToInt16(reader["ID_ROW"]);
                        Row.ID_SPRAVKA = Convert.ToInt16(reader["ID_SPRAVKA"]);
                        Row.CODE_GLAVA = reader["CODE_GLAVA"].ToString();
                        Row.CODE_KOSGU = reader["CODE_KOSGU"].ToString();
                        Row.CODE_RAZDEL = reader["CODE_RAZDEL"].ToString() + reader["CODE_PODRAZDEL"].ToString();
                        Row.CODE_STATIA = reader["CODE_STATIA"].ToString();
                        Row.CODE_VID = reader["CODE_VID"].ToString();
                        Row.COMMENT = reader["COMMENT"].ToString();
                        Row.SUM_YEAR1 = Convert.ToDecimal(reader["SUM_YEAR1"]);
                        Row.SUM_YEAR2 = Convert.ToDecimal(reader["SUM_YEAR2"]);
                        Row.SUM_YEAR3 = Convert.ToDecimal(reader["SUM_YEAR3"]);
                        CurrentSpr1.ListDataLBO.Add(Row);

                    }
                }

                reader.Close();
            }
            finally
            {
                cmd.Dispose();
            }

            // Rows of the third section use a different type that holds a single CODE_IST instead
            // of the classification codes.
            sql = "SELECT * FROM SPRAVKA_9_ROW_IST WHERE ID_SPRAVKA = " + ID_SPRAVKA.ToString();
            Class_Spravka_Data_IST  Row1;
            cmd = new OleDbCommand(sql, FStart.Gds._OleCon2007);
            try
            {
                reader = cmd.ExecuteReader();

                if (reader.HasRows)
                {
                    CurrentSpr1.ListDataIST = new List<Class_Spravka_Data_IST>();
                    CurrentSpr1.ListDataIST.Clear();

                    while (reader.Read())
                    {
                        Row1 = new Class_Spravka_Data_IST();
                        Row1.ID_ROW = Convert.ToInt16(reader["ID_ROW"]);
                        Row1.ID_SPRAVKA = Convert.ToInt16(reader["ID_SPRAVKA"]);
                        Row1.CODE_GLAVA = reader["CODE_GLAVA"].ToString();
                        Row1.CODE_IST = reader["CODE_IST"].ToString();
                        Row1.COMMENT = reader["COMMENT"].ToString();
                        Row1.SUM_YEAR1 = Convert.ToDecimal(reader["SUM_YEAR1"]);
                        Row1.SUM_YEAR2 = Convert.ToDecimal(reader["SUM_YEAR2"]);
                        Row1.SUM_YEAR3 = Convert.ToDecimal(reader["SUM_YEAR3"]);
                        CurrentSpr1.ListDataIST.Add(Row1);

                    }
                }

                reader.Close();
            }
            finally
            {
                cmd.Dispose();
            }


            // Returns the fully loaded record, or null when no header matched ID_SPRAVKA.
            return CurrentSpr1;
        }
        //--------------------------------------------------------------------------------

        public static void FillList()
        {
            // A new list replaces the old one on every call, so the Clear that follows has nothing
            // to remove, and any earlier reference to ListSpr keeps the old contents.
            ListSpr = new List<Class_Spravka_9>();
            ListSpr.Clear();

            // Reads headers only, without row lists or department and change-type names, but
            // unlike Read it also selects the IST totals; there is no WHERE or ORDER BY, so every
            // record is loaded in the order the database returns.
            string Query = "SELECT Head_Spr.ID_SPRAVKA,Head_Spr.NUM_SPRAVKA,Head_Spr.DATE_FORPRINT,Head_Spr.DATE_CHANGE_STATUS,Head_Spr.CODE_DEP,Head_Spr.FIO_EXECUTOR_CHANGE,Head_Spr.CODE_VIDIZM,Head_Spr.BA_ITOGO_YEAR1,Head_Spr.BA_ITOGO_YEAR2,Head_Spr.BA_ITOGO_YEAR3,Head_Spr.LBO_ITOGO_YEAR1,Head_Spr.LBO_ITOGO_YEAR2,Head_Spr.LBO_ITOGO_YEAR3,Head_Spr.IST_ITOGO_YEAR1,Head_Spr.IST_ITOGO_YEAR2,Head_Spr.IST_ITOGO_YEAR3,Head_Spr.SERVER,SPR_STATUS_SPRAVKA.ID_STATUS,SPR_STATUS_SPRAVKA.NAME_STATUS FROM SPRAVKA_9_INFO as Head_Spr LEFT JOIN SPR_STATUS_SPRAVKA on SPR_STATUS_SPRAVKA.ID_STATUS = Head_Spr.ID_STATUS ";
            OleDbCommand dCmd = new OleDbCommand(Query, FStart.Gds._OleCon2007);
            OleDbDataReader dReader = dCmd.ExecuteReader();

            while (dReader.Read())
            {
                Class_Spravka_9 spr = new Class_Spravka_9();
                spr.ID_SPRAVKA = Convert.ToInt16(dReader["ID_SPRAVKA"]);
                spr.NUM_SPRAVKA = Convert.ToInt16(dReader["NUM_SPRAVKA"]);
                spr.DATE_FORPRINT = (DateTime)dReader["DATE_FORPRINT"];
                spr.Server = dReader["SERVER"].ToString();
                // A missing status-change date becomes null, using the same empty-string test as
                // Read.
                if (dReader["DATE_CHANGE_STATUS"].ToString() != "")
                    spr.DATE_CHANGE_STATUS = (DateTime)dReader["DATE_CHANGE_STATUS"]; else spr.DATE_CHANGE_STATUS = null;
                spr.CODE_DEP = dReader["CODE_DEP"].ToString();
                spr.FIO_EXECUTOR_CHANGE = dReader["FIO_EXECUTOR_CHANGE"].ToString();
                spr.CODE_VIDIZM = dReader["CODE_VIDIZM"].ToString();
                spr.BA_ITOGO_YEAR1 = Convert.ToDecimal(dReader["BA_ITOGO_YEAR1"]);
                spr.BA_ITOGO_YEAR2 = Convert.ToDecimal(dReader["BA_ITOGO_YEAR2"]);
                spr.BA_ITOGO_YEAR3 = Convert.ToDecimal(dReader["BA_ITOGO_YEAR3"]);
                spr.LBO_ITOGO_YEAR1 = Convert.ToDecimal(dReader["LBO_ITOGO_YEAR1"]);
                spr.LBO_ITOGO_YEAR2 = Convert.ToDecimal(dReader["LBO_ITOGO_YEAR2"]);
                spr.LBO_ITOGO_YEAR3 = Convert.ToDecimal(dReader["LBO_ITOGO_YEAR3"]);
                // IST totals may be DBNull, so they are assigned only when present; otherwise they
                // keep the new object's default.
                if (dReader["IST_ITOGO_YEAR1"] != System.DBNull.Value)
                    spr.IST_ITOGO_YEAR1 = Convert.ToDecimal(dReader["IST_ITOGO_YEAR1"]);
                if (dReader["IST_ITOGO_YEAR2"] != System.DBNull.Value)
                    spr.IST_ITOGO_YEAR2 = Convert.ToDecimal(dReader["IST_ITOGO_YEAR2"]);
                if (dReader["IST_ITOGO_YEAR3"] != System.DBNull.Value)
                    spr.IST_ITOGO_YEAR3 = Convert.ToDecimal(dReader["IST_ITOGO_YEAR3"]);

                // The direct cast expects the joined ID_STATUS to be a non-null 32-bit integer, so
                // each header's status has to exist in SPR_STATUS_SPRAVKA.
                spr.ID_STATUS = (int)dReader["ID_STATUS"];
                spr.NAME_STATUS = dReader["NAME_STATUS"].ToString();

                ListSpr.Add(spr);
                
            }
            dReader.Close();
        }
       
        public static void Delete_Spr(Class_Spravka_9 _Class_Spr)
        {
            // The header and the three row tables are deleted by ID_SPRAVKA in four separate
            // statements; if one throws, the statements after it do not run.
            string Query = "Delete From SPRAVKA_9_INFO Where ID_SPRAVKA = " + _Class_Spr.ID_SPRAVKA;
            OleDbCommand dCmd = new OleDbCommand(Query, FStart.Gds._OleCon2007);
            dCmd.ExecuteNonQuery();

            Query = "Delete From SPRAVKA_9_ROW_BA Where ID_SPRAVKA = " + _Class_Spr.ID_SPRAVKA;
            dCmd = new OleDbCommand(Query, FStart.Gds._OleCon2007);
            dCmd.ExecuteNonQuery();

            Query = "Delete From SPRAVKA_9_ROW_LBO Where ID_SPRAVKA = " + _Class_Spr.ID_SPRAVKA;
            dCmd = new OleDbCommand(Query, FStart.Gds._OleCon2007);
            dCmd.ExecuteNonQuery();

            Query = "Delete From SPRAVKA_9_ROW_IST Where ID_SPRAVKA = " + _Class_Spr.ID_SPRAVKA;
            dCmd = new OleDbCommand(Query, FStart.Gds._OleCon2007);
            dCmd.ExecuteNonQuery();

            // The passed object is taken out of ListSpr so that the cached list matches the
            // database without another FillList; ListSpr must already have been created.
            ListSpr.Remove(_Class_Spr);

        }

        //--------------------------------------------------------------------------------

        public static bool MakeXML(List<int> ListNumSpr, string _CODE_DEP, string _SERVER)
        {
            // Set to true only once at least one record has been written; it stays false when
            // every ID fails to load, when the dialog is cancelled, or when an exception is
            // caught.
            Boolean fll = false;
            try
            {
                string FileNameXML = "";
                // The name is built as glava code, department code, last two digits of the year
                // and a zero-padded month (month 3 gives "03"); the day, unload number, server
                // code and "09" are appended once the unload number is known.
                FileNameXML = FStart.GGlava._Code_Glava;
                FileNameXML = FileNameXML + _CODE_DEP;
                FileNameXML = FileNameXML + DateTime.Now.Year.ToString().Substring(2, 2); ;
                FileNameXML = FileNameXML + DateTime.Now.Month.ToString("00");

                //Определяем номер выгрузки
                string Query;
                // MAX returns exactly one row, with NUM as DBNull when nothing has been exported
                // today; the date is written month-first with the invariant culture so the
                // #-delimited literal does not depend on the user's locale.
                Query = "SELECT MAX(NUMBER_UNLOAD) AS NUM FROM T_UNLOAD_SPRAVKA WHERE SIGN_SPRAVKA = '9' " +
                        " AND DATE_UNLOAD = #" + DateTime.Now.ToString("MM/dd/yyyy", System.Globalization.CultureInfo.InvariantCulture) + "#";
                OleDbCommand dCmd = new OleDbCommand(Query, FStart.Gds._OleCon2007);
                OleDbDataReader dReader = dCmd.ExecuteReader();

                int number_unload = 0;
                while (dReader.Read())
                {
                    // A non-empty NUM means today's row exists, and its number is incremented and
                    // written back; for example, 0 from the first export becomes 1 for the second.
                    if (dReader["NUM"].ToString() != "")
                    {
                        number_unload = Convert.ToInt16(dReader["NUM"]) + 1;
                        // The user's name goes in as the positional ? parameter; OLE DB matches
                        // parameters by order, so the @FIO_UNLOAD name has no effect, and a null
                        // name is stored as an empty string.
                        Query = "UPDATE T_UNLOAD_SPRAVKA SET NUMBER_UNLOAD =  " + number_unload.ToString() +
                                ", FIO_UNLOAD = ?" +
                                " WHERE SIGN_SPRAVKA = '9' AND " +
                                "DATE_UNLOAD = #" + DateTime.Now.ToString("MM/dd/yyyy", System.Globalization.CultureInfo.InvariantCulture) + "#";
                        dCmd = new OleDbCommand(Query, FStart.Gds._OleCon2007);
                        dCmd.Parameters.AddWithValue("@FIO_UNLOAD", FStart.GUser._Fio ?? "");
                        dCmd.ExecuteNonQuery();

                    }
                    else
                        {
                        // The first export of the day gets number 0 and creates the row that later
                        // exports on the same day increment.
                        number_unload = 0;
                        Query = "INSERT INTO T_UNLOAD_SPRAVKA(SIGN_SPRAVKA,DATE_UNLOAD," +
                                        "NUMBER_UNLOAD,FIO_UNLOAD) " +
                                        "VALUES('9',#" + DateTime.Now.ToString("MM/dd/yyyy", System.Globalization.CultureInfo.InvariantCulture) +
                                        "#, " + number_unload.ToString() + ", ?)";
                        dCmd = new OleDbCommand(Query, FStart.Gds._OleCon2007);
                        dCmd.Parameters.AddWithValue("@FIO_UNLOAD", FStart.GUser._Fio ?? "");
                        dCmd.ExecuteNonQuery();
                    }
                }
                dReader.Close();

                // Day and unload number are both padded to two digits, so the first export on day
                // 7 appends "0700" before the server code.
                FileNameXML = FileNameXML + DateTime.Now.Day.ToString("00");
                FileNameXML = FileNameXML + number_unload.ToString("00");
                FileNameXML = FileNameXML + _SERVER;
                FileNameXML = FileNameXML + "09";

                SaveFileDialog saveDialog = new SaveFileDialog();
                saveDialog.FileName = FileNameXML;
                saveDialog.DefaultExt = "xml";
                saveDialog.Filter = "Файлы XML (*.xml)|*.xml";
                // Server code "2" means the file must go to a removable drive, so the user is
                // warned and the dialog opens at a shell location rather than a folder path.
                if (_SERVER == "2")
                {
                    MessageBox.Show("Информация должна быть выгружена на съемный флеш-накопитель.", "Внимание", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    saveDialog.InitialDirectory = "::{20D04FE0-3AEA-1069-A2D8-08002B30309D}";
                }

                if (saveDialog.ShowDialog() == DialogResult.OK)
                {
                        // While the server is "2" and the chosen path starts with a capital A, the
                        // user is told drive A is not allowed and is asked again; cancelling
                        // returns false before any file is created.
                        while (saveDialog.FileName.Substring(0, 1) == "A" && _SERVER == "2")
                        {
                            MessageBox.Show("Запись на диск А запрещена! Воспользуйтесь съемным флеш-накопителем!", "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            if (saveDialog.ShowDialog() == DialogResult.Cancel)
                                return fll;
                        }
                    FileInfo info = new FileInfo(saveDialog.FileName);
                    // Only the folder of the chosen path is used, and the file is always named
                    // FileNameXML plus ".xml", so a name typed in the dialog is ignored.
                    string f_path = info.Directory + "\\" + FileNameXML + ".xml";
                    FileStream fs = File.Create(f_path);
                    // Code page 1251 matches the encoding declared in the XML prolog written next;
                    // File.Create overwrites an existing file of the same name.
                    using (StreamWriter sw = new StreamWriter(fs, System.Text.Encoding.GetEncoding(1251)))
                    {
                    sw.WriteLine("<?xml version=\"1.0\" encoding=\"WINDOWS-1251\" standalone=\"yes\"?>");
                    // The packet root carries the running assembly's version as the software
                    // version.
                    sw.WriteLine("<PACKET_ED xmlns=\"urn:mfrf-ru:ed:v2.0\" FORMAT_VERSION=\"2012.01\" SOFTWARE_PRODUCT=\"*ГРС_СПРАВКИ\" " +
                                   "SOFTWARE_PRODUCT_VERSION=\"" + Assembly.GetExecutingAssembly().GetName().Version.ToString().Trim() + "\">");

                    foreach (int num in ListNumSpr)
                    {
                        // Each ID is reloaded in full through Read, which runs four queries; an ID
                        // that returns null is skipped and adds nothing to the packet.
                        Class_Spravka_9 spr = Read(num);

                        if (spr != null)
                        { 
                            sw.WriteLine("<UVDM>");
                            // Codes are written as element text, and their names from InfCode go
                            // into CodeName attributes after passing through
                            // Spravka_5.ReplaceToXML, as free text does; plain codes and numbers
                            // are written unchanged.
                            sw.WriteLine("<CODE_GRBS CodeName=\"" + Spravka_5.ReplaceToXML(InfCode.infGRBS(spr.CODE_GLAVA.ToString())) + "\">" + spr.CODE_GLAVA.ToString() + "</CODE_GRBS>");
                            sw.WriteLine("<DATE_FORM>" + spr.DATE_FORPRINT.ToString("yyyy-MM-dd") + "</DATE_FORM>");
                            sw.WriteLine("<FIN_YEAR>" + spr.CURRENT_YEAR.ToString() + "</FIN_YEAR>");
                            sw.WriteLine("<NUM_UVDM>" + spr.NUM_SPRAVKA.ToString() + "</NUM_UVDM>");
                            sw.WriteLine("<CODE_DEP CodeName=\"" + Spravka_5.ReplaceToXML(InfCode.infDep(spr.CODE_DEP.ToString())) + "\">" + spr.CODE_DEP.ToString() + "</CODE_DEP>");
                            sw.WriteLine("<CODE_IZM CodeName=\"" + Spravka_5.ReplaceToXML(InfCode.infVIzm(spr.CODE_VIDIZM.ToString())) + "\">" + spr.CODE_VIDIZM.ToString() + "</CODE_IZM>");
                            sw.WriteLine("<OSNOV_IZM>" + Spravka_5.ReplaceToXML(spr.OSNOVANIE.ToString()) + "</OSNOV_IZM>");
                            // A missing basis date still produces an empty DATE_OSNOV_IZM element,
                            // so the element appears in every record.
                            if (spr.DATE_OSNOVANIE != null)
                                sw.WriteLine("<DATE_OSNOV_IZM>" + spr.DATE_OSNOVANIE.Value.ToString("yyyy-MM-dd") + "</DATE_OSNOV_IZM>");
                            else
                                sw.WriteLine("<DATE_OSNOV_IZM></DATE_OSNOV_IZM>");
                            sw.WriteLine("<NUM_OSNOV_IZM>" + Spravka_5.ReplaceToXML(spr.NUM_OSNOVANIE.ToString()) + "</NUM_OSNOV_IZM>");
                            // The checksum is the CRC16 of the string returned by MakeKsSpravka,
                            // written as a decimal number.
                            sw.WriteLine("<KONTR_SUM>" + ElPacketAnswer.Cls_CRC16.CalcCRC16(spr.MakeKsSpravka().ToString()).ToString() + "</KONTR_SUM>");


                            // A section is written only when its list holds rows, with IDRAZDEL 1
                            // for BA, 2 for LBO and 3 for IST, and IDSTR restarts at 1 in each
                            // section.
                            if ((spr.ListDataBA != null) && (spr.ListDataBA.Count > 0))
                            {
                                sw.WriteLine("<RAZDEL IDRAZDEL=\"1\">");
                                for (int i = 0; i < spr.ListDataBA.Count; i++)
                                {
                                    sw.WriteLine("<STR IDSTR=\"" + (i + 1).ToString() + "\">");
                                    Class_Spravka_Data_R sdr = spr.ListDataBA[i];

                                    // CODE_RAZDEL must be at least four characters long; a shorter
                                    // value makes Substring throw, which the catch below turns
                                    // into the generic error message and a false result.
                                    sw.WriteLine("<CODE_RD>" + sdr.CODE_RAZDEL.Substring(0, 2) + "</CODE_RD>");
                                    sw.WriteLine("<CODE_PRD>" + sdr.CODE_RAZDEL.Substring(2, 2) + "</CODE_PRD>");
                                    sw.WriteLine("<CODE_CS>" + sdr.CODE_STATIA + "</CODE_CS>");
                                    sw.WriteLine("<CODE_VR CodeName=\"" + Spravka_5.ReplaceToXML(InfCode.infVR(sdr.CODE_VID)) + "\">" + sdr.CODE_VID + "</CODE_VR>");

                                    // Sums are multiplied by 10 and formatted with "##0", which
                                    // rounds away the decimals and writes zero as "0"; for
                                    // example, 12.34 becomes 123.4 and is written as 123.
                                    sw.WriteLine("<SUM_GOD>" + (sdr.SUM_YEAR1 * 10).ToString("##0") + "</SUM_GOD>");
                                    sw.WriteLine("<SUM_GOD1>" + (sdr.SUM_YEAR2 * 10).ToString("##0") + "</SUM_GOD1>");
                                    sw.WriteLine("<SUM_GOD2>" + (sdr.SUM_YEAR3 * 10).ToString("##0") + "</SUM_GOD2>");
                                    sw.WriteLine("</STR>");
                                }
                                sw.WriteLine("</RAZDEL>");
                            }

                            if ((spr.ListDataLBO != null) && (spr.ListDataLBO.Count > 0))
                            {
                                sw.WriteLine("<RAZDEL IDRAZDEL=\"2\">");
                                for (int i = 0; i < spr.ListDataLBO.Count; i++)
                                {
                                    sw.WriteLine("<STR IDSTR=\"" + (i + 1).ToString() + "\">");
                                    Class_Spravka_Data_R sdr = spr.ListDataLBO[i];

                                    sw.WriteLine("<CODE_RD>" + sdr.CODE_RAZDEL.Substring(0, 2) + "</CODE_RD>");
                                    sw.WriteLine("<CODE_PRD>" + sdr.CODE_RAZDEL.Substring(2, 2) + "</CODE_PRD>");
                                    sw.WriteLine("<CODE_CS>" + sdr.CODE_STATIA + "</CODE_CS>");
                                    // In this section CODE_VR is written without a CodeName, and
                                    // the KOSGU code with its name is added instead.
                                    sw.WriteLine("<CODE_VR>" + sdr.CODE_VID + "</CODE_VR>");

                                    sw.WriteLine("<CODE_KOSGU CodeName=\"" + Spravka_5.ReplaceToXML(InfCode.infKOSGU(sdr.CODE_KOSGU)) + "\">" + sdr.CODE_KOSGU + "</CODE_KOSGU>");

                                    sw.WriteLine("<SUM_GOD>" + (sdr.SUM_YEAR1 * 10).ToString("##0") + "</SUM_GOD>");
                                    sw.WriteLine("<SUM_GOD1>" + (sdr.SUM_YEAR2 * 10).ToString("##0") + "</SUM_GOD1>");
                                    sw.WriteLine("<SUM_GOD2>" + (sdr.SUM_YEAR3 * 10).ToString("##0") + "</SUM_GOD2>");
                                    sw.WriteLine("</STR>");

                                }
                                sw.WriteLine("</RAZDEL>");
                            }

                            if ((spr.ListDataIST != null) && (spr.ListDataIST.Count > 0))
                            {
                                sw.WriteLine("<RAZDEL IDRAZDEL=\"3\">"); 
                                for (int i = 0; i < spr.ListDataIST.Count; i++)
                                {
                                    sw.WriteLine("<STR IDSTR=\"" + (i + 1).ToString() + "\">");
                                    Class_Spravka_Data_IST sdr = spr.ListDataIST[i];

                                    // Source rows carry only the source code and the three yearly
                                    // sums, scaled by 10 in the same way.
                                    sw.WriteLine("<CODE_IST CodeName=\"" + Spravka_5.ReplaceToXML(InfCode.infIst(sdr.CODE_IST)) + "\">" + sdr.CODE_IST + "</CODE_IST>");
                                    sw.WriteLine("<SUM_GOD>" + (sdr.SUM_YEAR1 * 10).ToString("##0") + "</SUM_GOD>");
                                    sw.WriteLine("<SUM_GOD1>" + (sdr.SUM_YEAR2 * 10).ToString("##0") + "</SUM_GOD1>");
                                    sw.WriteLine("<SUM_GOD2>" + (sdr.SUM_YEAR3 * 10).ToString("##0") + "</SUM_GOD2>");
                                    
                                    sw.WriteLine("</STR>");
                                }
                                sw.WriteLine("</RAZDEL>");
                            } 
                            
                            sw.WriteLine("</UVDM>");
                            if (!fll)
                                fll = true;
                        }
                    }
                    // Post, name and phone of the current user are trimmed and written once, after
                    // all records.
                    sw.WriteLine("<EXECUTOR>");
                    sw.WriteLine("<POST>" + Spravka_5.ReplaceToXML(FStart.GUser._Dolg.Trim()) + "</POST>");
                    sw.WriteLine("<FIO>" + Spravka_5.ReplaceToXML(FStart.GUser._Fio.Trim()) + "</FIO>");
                    sw.WriteLine("<PHONE>" + Spravka_5.ReplaceToXML(FStart.GUser._Num_Phone.Trim()) + "</PHONE>");
                    sw.WriteLine("</EXECUTOR>");
                    sw.WriteLine("</PACKET_ED>");
                    // Closing the writer flushes the buffered text; the success message appears
                    // even when no record was written, in which case the method still returns
                    // false.
                    sw.Close();
                    fs.Close();
                    MessageBox.Show("Файл с именем <<" + FileNameXML + ".xml>> выгружен!", "Внимание!", MessageBoxButtons.OK,
                                        MessageBoxIcon.Information);
                    }
                }
            }
            catch
            {
                // Any exception from the queries, the dialog or the file writing ends here with
                // one generic message and a false result.
                fll = false;
                MessageBox.Show("Произошла ошибка!", "Внимание!", MessageBoxButtons.OK,
                                    MessageBoxIcon.Error);
            }
            return fll;

        }



    }
    
}
