/*
 * Keeps a static store of one kind of certificate record and moves it between an OLE DB database
 * and an XML export file. Each record is a header row in SPRAVKA_5_INFO plus detail rows in three
 * tables (BA, LBO, IST). Create starts a new draft in CurrentSpravka. FillList loads every header
 * into ListSpr, and Delete_Spr removes a record from the database and from that list. Read builds
 * one complete record with its detail lists. MakeXML reserves a daily unload number, asks for a
 * target folder, calls Read for each requested ID and writes the results as a windows-1251 XML
 * packet. Every query uses the shared connection FStart.Gds._OleCon2007, which none of these
 * methods open.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data.OleDb;
using System.Windows.Forms;
using System.Reflection;
using System.IO;
using System.Globalization;
namespace RR
{
    #region справка_5
    public static class Spravka_5
    {
        #region Методы
        #region Проверки
        /// <summary>
        /// Текущая справка
        /// </summary>
        public static Class_Spravka_5 CurrentSpravka;
        /// <summary>
        /// Список справок
        /// </summary>
        public static List<Class_Spravka_5> ListSpr;

        #region ReplaceToXML(string buf)
        /// <summary>
        /// Escapes the five XML special characters so a value can go into element text or a quoted
        /// attribute. The ampersand is replaced first: for "a&lt;b" this gives "a&amp;lt;b",
        /// whereas replacing it after "&lt;" would turn the result into "a&amp;amp;lt;b". A null
        /// argument throws on the first Replace.
        /// </summary>
        public static string ReplaceToXML(string buf)
        {
            buf = buf.Replace("&", "&amp;");
            buf = buf.Replace(">", "&gt;");
            buf = buf.Replace("<", "&lt;");
            buf = buf.Replace("\"", "&quot;");
            buf = buf.Replace("'", "&apos;");
            return buf;
        }
        #endregion
        #endregion - Проверки

        #region Запрос
        #region Create()
        /// <summary>
        /// Always returns true. Fills a fresh object with status 1 ("Черновик") and takes the year
        /// and print date from the local clock. The four code fields start as empty strings rather
        /// than null.
        /// </summary>
        public static Boolean Create()
        {
            CurrentSpravka = new Class_Spravka_5();
            CurrentSpravka.CURRENT_YEAR = System.DateTime.Now.Year;
            CurrentSpravka.DATE_FORPRINT = System.DateTime.Now;
            CurrentSpravka.ID_STATUS = 1;
            CurrentSpravka.NAME_STATUS = "Черновик";
            CurrentSpravka.CODE_DEP = "";
            CurrentSpravka.CODE_QUESTION = "";
            CurrentSpravka.CODE_VIDIZM = "";
            CurrentSpravka.CODE_DOP_INFO = "";
            return true;
        }
        #endregion
        #region Read()
        /// <summary>
        /// Runs four queries in a fixed order: header, BA rows, LBO rows, IST rows. Returns null
        /// when no header row exists for the ID. The integer ID is concatenated straight into each
        /// SQL string. The reader is closed after each query, before the next command runs on the
        /// same connection.
        /// </summary>
        public static Class_Spravka_5 Read(int ID_SPRAVKA)
        {
            Class_Spravka_5 TMP_CurrentSpravka = null;

            // The lookup tables are LEFT JOINed, so a code with no match still returns the header,
            // and its name comes back as DBNull, which ToString turns into "". The nested
            // parentheses around the joins are the form Jet/Access SQL requires when there is more
            // than one join.
            String CL = "SELECT Head.NUM_SPRAVKA, Head.ID_STATUS, Head.CURRENT_YEAR, Head.CODE_GLAVA, Head.CODE_DEP, Head.DATE_FORPRINT, Head.DATE_CHANGE_STATUS, Head.FIO_EXECUTOR_CREATE, Head.POST_EXECUTOR_CREATE, Head.FIO_CHIEF, Head.POST_CHIEF, Head.FIO_MAIN_CHIEF, Head.POST_MAIN_CHIEF, Head.FIO_EXECUTOR_CHANGE, Head.POST_EXECUTOR_CHANGE, Head.OSNOVANIE, Head.CODE_VIDIZM, Head.DATE_OSNOVANIE, Head.NUM_OSNOVANIE, Head.CODE_QUESTION, Head.CODE_DOP_INFO, Head.BA_ITOGO_YEAR1, Head.BA_ITOGO_YEAR2, Head.BA_ITOGO_YEAR3, Head.LBO_ITOGO_YEAR1, Head.LBO_ITOGO_YEAR2, Head.LBO_ITOGO_YEAR3, Head.IST_ITOGO_YEAR1, Head.IST_ITOGO_YEAR2, Head.IST_ITOGO_YEAR3, SPR_STATUS_SPRAVKA.NAME_STATUS, KLK_DEP.F_NAME_DEP AS NAME_DEP, KLK_VIDIZM.F_NAME_VIDIZM AS NAME_VIDIZM, KLK_QUESTION.F_NAME_QUESTION AS NAME_QUESTION, KLK_DOP_INFO.F_NAME_DOP_INFO AS NAME_DOP_INFO FROM ((((SPRAVKA_5_INFO AS Head LEFT JOIN SPR_STATUS_SPRAVKA ON Head.ID_STATUS = SPR_STATUS_SPRAVKA.ID_STATUS) LEFT JOIN KLK_DEP ON Head.CODE_DEP = KLK_DEP.CODE_DEP) LEFT JOIN KLK_VIDIZM ON Head.CODE_VIDIZM = KLK_VIDIZM.CODE_VIDIZM) LEFT JOIN KLK_QUESTION ON Head.CODE_QUESTION = KLK_QUESTION.CODE_QUESTION) LEFT JOIN KLK_DOP_INFO ON Head.CODE_DOP_INFO = KLK_DOP_INFO.CODE_DOP_INFO WHERE Head.ID_SPRAVKA = " + ID_SPRAVKA.ToString();

            using (OleDbCommand cmd = new OleDbCommand(CL, FStart.Gds._OleCon2007))
            {
                OleDbDataReader rdr = cmd.ExecuteReader();
                if (rdr.HasRows)
                {
                    // The object is created only when a header row exists. If several rows
                    // matched, each pass would overwrite the fields and the last row would win.
                    TMP_CurrentSpravka = new Class_Spravka_5();
                    while (rdr.Read())
                    {
                        TMP_CurrentSpravka.ID_SPRAVKA = ID_SPRAVKA;
                        TMP_CurrentSpravka.NUM_SPRAVKA = (int)rdr["NUM_SPRAVKA"];
                        TMP_CurrentSpravka.ID_STATUS = (int)rdr["ID_STATUS"];
                        TMP_CurrentSpravka.NAME_STATUS = rdr["NAME_STATUS"].ToString();
                        // Only status 1 leaves the record editable. Every other status marks it
                        // view-only.
                        if (TMP_CurrentSpravka.ID_STATUS == 1)
                            TMP_CurrentSpravka.flgOnlyView = false;
                        else
                            TMP_CurrentSpravka.flgOnlyView = true;

                        TMP_CurrentSpravka.CODE_GLAVA = rdr["CODE_GLAVA"].ToString();
                        // Direct casts like this need the column to be a non-null integer or
                        // datetime. A DBNull value throws InvalidCastException.
                        TMP_CurrentSpravka.CURRENT_YEAR = (int)rdr["CURRENT_YEAR"];
                        TMP_CurrentSpravka.CODE_DEP = rdr["CODE_DEP"].ToString();
                        TMP_CurrentSpravka.NAME_DEP = rdr["NAME_DEP"].ToString();
                        TMP_CurrentSpravka.DATE_FORPRINT = (DateTime)rdr["DATE_FORPRINT"];
                        TMP_CurrentSpravka.FIO_EXECUTOR_CREATE = rdr["FIO_EXECUTOR_CREATE"].ToString();
                        TMP_CurrentSpravka.POST_EXECUTOR_CREATE = rdr["POST_EXECUTOR_CREATE"].ToString();
                        TMP_CurrentSpravka.FIO_CHIEF = rdr["FIO_CHIEF"].ToString();
                        TMP_CurrentSpravka.POST_CHIEF = rdr["POST_CHIEF"].ToString();
                        TMP_CurrentSpravka.FIO_MAIN_CHIEF = rdr["FIO_MAIN_CHIEF"].ToString();
                        TMP_CurrentSpravka.POST_MAIN_CHIEF = rdr["POST_MAIN_CHIEF"].ToString();
                        TMP_CurrentSpravka.FIO_EXECUTOR_CHANGE = rdr["FIO_EXECUTOR_CHANGE"].ToString();
                        TMP_CurrentSpravka.POST_EXECUTOR_CHANGE = rdr["POST_EXECUTOR_CHANGE"].ToString();
                        TMP_CurrentSpravka.CODE_VIDIZM = rdr["CODE_VIDIZM"].ToString();
                        TMP_CurrentSpravka.NAME_VIDIZM = rdr["NAME_VIDIZM"].ToString();
                        TMP_CurrentSpravka.OSNOVANIE = rdr["OSNOVANIE"].ToString();

                        // DBNull.ToString() returns "", so an empty string here means the database
                        // column is NULL, and the nullable field is set to null.
                        if (rdr["DATE_OSNOVANIE"].ToString() != "")
                            TMP_CurrentSpravka.DATE_OSNOVANIE = (DateTime)rdr["DATE_OSNOVANIE"];
                        else
                            TMP_CurrentSpravka.DATE_OSNOVANIE = null;



                        TMP_CurrentSpravka.NUM_OSNOVANIE = rdr["NUM_OSNOVANIE"].ToString();
                        TMP_CurrentSpravka.CODE_QUESTION = rdr["CODE_QUESTION"].ToString();
                        TMP_CurrentSpravka.NAME_QUESTION = rdr["NAME_QUESTION"].ToString();
                        TMP_CurrentSpravka.CODE_DOP_INFO = rdr["CODE_DOP_INFO"].ToString();
                        // Convert.ToDecimal throws on DBNull, so all nine total columns must hold
                        // values for Read to succeed.
                        TMP_CurrentSpravka.BA_ITOGO_YEAR1 = Convert.ToDecimal(rdr["BA_ITOGO_YEAR1"]);
                        TMP_CurrentSpravka.BA_ITOGO_YEAR2 = Convert.ToDecimal(rdr["BA_ITOGO_YEAR2"]);
                        TMP_CurrentSpravka.BA_ITOGO_YEAR3 = Convert.ToDecimal(rdr["BA_ITOGO_YEAR3"]);
                        TMP_CurrentSpravka.LBO_ITOGO_YEAR1 = Convert.ToDecimal(rdr["LBO_ITOGO_YEAR1"]);
                        TMP_CurrentSpravka.LBO_ITOGO_YEAR2 = Convert.ToDecimal(rdr["LBO_ITOGO_YEAR2"]);
                        TMP_CurrentSpravka.LBO_ITOGO_YEAR3 = Convert.ToDecimal(rdr["LBO_ITOGO_YEAR3"]);
                        TMP_CurrentSpravka.IST_ITOGO_YEAR1 = Convert.ToDecimal(rdr["IST_ITOGO_YEAR1"]);
                        TMP_CurrentSpravka.IST_ITOGO_YEAR2 = Convert.ToDecimal(rdr["IST_ITOGO_YEAR2"]);
                        TMP_CurrentSpravka.IST_ITOGO_YEAR3 = Convert.ToDecimal(rdr["IST_ITOGO_YEAR3"]);
                    }
                }
                rdr.Close();
            }

            // Sorting by the budget classification codes fixes the row order, and MakeXML numbers
            // its STR elements in that order.
            CL = "SELECT * FROM SPRAVKA_5_ROW_BA WHERE ID_SPRAVKA = " + ID_SPRAVKA.ToString() + " ORDER BY CODE_RAZDEL, CODE_PODRAZDEL, CODE_STATIA, CODE_VID, CODE_KOSGU";
            using (OleDbCommand cmd = new OleDbCommand(CL, FStart.Gds._OleCon2007))
            {
                OleDbDataReader rdr = cmd.ExecuteReader();
                if (rdr.HasRows)
                {
                    // When the query returns no rows, ListDataBA keeps whatever value the new
                    // object started with. MakeXML checks for both null and an empty list.
                    TMP_CurrentSpravka.ListDataBA = new List<Class_Spravka_Data_R>();
                    TMP_CurrentSpravka.ListDataBA.Clear();
                    while (rdr.Read())
                    {
                        Class_Spravka_Data_R TMP_Spravka_Data_R = new Class_Spravka_Data_R();
                        TMP_Spravka_Data_R.ID_ROW = (int)rdr["ID_ROW"];
                        TMP_Spravka_Data_R.ID_SPRAVKA = (int)rdr["ID_SPRAVKA"];
                        TMP_Spravka_Data_R.CODE_GLAVA = rdr["CODE_GLAVA"].ToString();
                        TMP_Spravka_Data_R.CODE_KOSGU = rdr["CODE_KOSGU"].ToString();
                        // Section and subsection are joined into one string, which MakeXML later
                        // splits at two characters. For example, "01" + "04" is stored as "0104"
                        // and exported as CODE_RD "01" and CODE_PRD "04", so each part is expected
                        // to be two characters.
                        TMP_Spravka_Data_R.CODE_RAZDEL = rdr["CODE_RAZDEL"].ToString() + rdr["CODE_PODRAZDEL"].ToString();
                        TMP_Spravka_Data_R.CODE_STATIA = rdr["CODE_STATIA"].ToString();
                        TMP_Spravka_Data_R.CODE_VID = rdr["CODE_VID"].ToString();
                        TMP_Spravka_Data_R.COMMENT = rdr["COMMENT"].ToString();
                        TMP_Spravka_Data_R.SUM_YEAR1 = Convert.ToDecimal(rdr["SUM_YEAR1"]);
                        TMP_Spravka_Data_R.SUM_YEAR2 = Convert.ToDecimal(rdr["SUM_YEAR2"]);
                        TMP_Spravka_Data_R.SUM_YEAR3 = Convert.ToDecimal(rdr["SUM_YEAR3"]);
                        TMP_CurrentSpravka.ListDataBA.Add(TMP_Spravka_Data_R);
                    }
                }
                rdr.Close();
            }

            // Same row shape and ordering as the BA query, stored in ListDataLBO.
            CL = "SELECT * FROM SPRAVKA_5_ROW_LBO WHERE ID_SPRAVKA = " + ID_SPRAVKA.ToString() + " ORDER BY CODE_RAZDEL, CODE_PODRAZDEL, CODE_STATIA, CODE_VID, CODE_KOSGU";
            using (OleDbCommand cmd = new OleDbCommand(CL, FStart.Gds._OleCon2007))
            {
                OleDbDataReader rdr = cmd.ExecuteReader();

                if (rdr.HasRows)
                {
                    TMP_CurrentSpravka.ListDataLBO = new List<Class_Spravka_Data_R>();
                    TMP_CurrentSpravka.ListDataLBO.Clear();
                    while (rdr.Read())
                    {
                        Class_Spravka_Data_R TMP_Spravka_Data_R = new Class_Spravka_Data_R();
                        TMP_Spravka_Data_R.ID_ROW = (int)rdr["ID_ROW"];
                        TMP_Spravka_Data_R.ID_SPRAVKA = (int)rdr["ID_SPRAVKA"];
                        TMP_Spravka_Data_R.CODE_GLAVA = rdr["CODE_GLAVA"].ToString();
                        TMP_Spravka_Data_R.CODE_KOSGU = rdr["CODE_KOSGU"].ToString();
                        TMP_Spravka_Data_R.CODE_RAZDEL = rdr["CODE_RAZDEL"].ToString() + rdr["CODE_PODRAZDEL"].ToString();
                        TMP_Spravka_Data_R.CODE_STATIA = rdr["CODE_STATIA"].ToString();
                        TMP_Spravka_Data_R.CODE_VID = rdr["CODE_VID"].ToString();
                        TMP_Spravka_Data_R.COMMENT = rdr["COMMENT"].ToString();
                        TMP_Spravka_Data_R.SUM_YEAR1 = Convert.ToDecimal(rdr["SUM_YEAR1"]);
                        TMP_Spravka_Data_R.SUM_YEAR2 = Convert.ToDecimal(rdr["SUM_YEAR2"]);
                        TMP_Spravka_Data_R.SUM_YEAR3 = Convert.ToDecimal(rdr["SUM_YEAR3"]);
                        TMP_CurrentSpravka.ListDataLBO.Add(TMP_Spravka_Data_R);
                    }
                }
                rdr.Close();
            }

            // Source rows carry no budget classification columns, only a source code, so they are
            // ordered by that code alone.
            CL = "SELECT * FROM SPRAVKA_5_ROW_IST WHERE ID_SPRAVKA = " + ID_SPRAVKA.ToString() + " ORDER BY CODE_IST";
            using (OleDbCommand cmd = new OleDbCommand(CL, FStart.Gds._OleCon2007))
            {
                OleDbDataReader rdr = cmd.ExecuteReader();
                if (rdr.HasRows)
                {
                    TMP_CurrentSpravka.ListDataIST = new List<Class_Spravka_Data_IST>();
                    TMP_CurrentSpravka.ListDataIST.Clear();
                    while (rdr.Read())
                    {
                        Class_Spravka_Data_IST TMP_Spravka_Data_IST = new Class_Spravka_Data_IST();
                        TMP_Spravka_Data_IST.ID_ROW = (int)rdr["ID_ROW"];
                        TMP_Spravka_Data_IST.ID_SPRAVKA = (int)rdr["ID_SPRAVKA"];
                        TMP_Spravka_Data_IST.CODE_GLAVA = rdr["CODE_GLAVA"].ToString();
                        TMP_Spravka_Data_IST.CODE_IST = rdr["CODE_IST"].ToString();
                        TMP_Spravka_Data_IST.COMMENT = rdr["COMMENT"].ToString();
                        TMP_Spravka_Data_IST.SUM_YEAR1 = Convert.ToDecimal(rdr["SUM_YEAR1"]);
                        TMP_Spravka_Data_IST.SUM_YEAR2 = Convert.ToDecimal(rdr["SUM_YEAR2"]);
                        TMP_Spravka_Data_IST.SUM_YEAR3 = Convert.ToDecimal(rdr["SUM_YEAR3"]);
                        TMP_CurrentSpravka.ListDataIST.Add(TMP_Spravka_Data_IST);
                    }
                }
                rdr.Close();
            }

            return TMP_CurrentSpravka;
        }
        #endregion
        #region FillList()
        /// <summary>
        /// Rebuilds ListSpr from every header row, with no filter. The objects hold only header
        /// columns and the status name: no detail lists, lookup names or CURRENT_YEAR. Call Read to
        /// get a complete record.
        /// </summary>
        public static void FillList()
        {
            ListSpr = new List<Class_Spravka_5>();
            ListSpr.Clear();

            // A single LEFT JOIN needs no parentheses. ID_STATUS is read from the status table,
            // not the header, so every header's status must have a match or the int cast fails.
            String CL = "SELECT Head_Spr.ID_SPRAVKA,Head_Spr.NUM_SPRAVKA,Head_Spr.DATE_FORPRINT,Head_Spr.DATE_CHANGE_STATUS,Head_Spr.CODE_DEP,Head_Spr.FIO_EXECUTOR_CHANGE,Head_Spr.CODE_VIDIZM,Head_Spr.BA_ITOGO_YEAR1,Head_Spr.BA_ITOGO_YEAR2,Head_Spr.BA_ITOGO_YEAR3,Head_Spr.LBO_ITOGO_YEAR1,Head_Spr.LBO_ITOGO_YEAR2,Head_Spr.LBO_ITOGO_YEAR3,Head_Spr.IST_ITOGO_YEAR1,Head_Spr.IST_ITOGO_YEAR2,Head_Spr.IST_ITOGO_YEAR3, Head_Spr.SERVER, Head_Spr.CODE_DOP_INFO,Head_Spr.CODE_QUESTION,SPR_STATUS_SPRAVKA.ID_STATUS,SPR_STATUS_SPRAVKA.NAME_STATUS FROM SPRAVKA_5_INFO as Head_Spr LEFT JOIN SPR_STATUS_SPRAVKA on SPR_STATUS_SPRAVKA.ID_STATUS = Head_Spr.ID_STATUS ";
            using (OleDbCommand cmd = new OleDbCommand(CL, FStart.Gds._OleCon2007))
            using (OleDbDataReader rdr = cmd.ExecuteReader())
            {
            while (rdr.Read())
            {
                Class_Spravka_5 TMP_Spravka = new Class_Spravka_5();
                TMP_Spravka.ID_SPRAVKA = (int)rdr["ID_SPRAVKA"];
                TMP_Spravka.NUM_SPRAVKA = (int)rdr["NUM_SPRAVKA"];
                TMP_Spravka.DATE_FORPRINT = (DateTime)rdr["DATE_FORPRINT"];
                TMP_Spravka.Server = rdr["SERVER"].ToString();

                // An empty string means a NULL status-change date, as in Read.
                if (rdr["DATE_CHANGE_STATUS"].ToString() != "")
                    TMP_Spravka.DATE_CHANGE_STATUS = (DateTime)rdr["DATE_CHANGE_STATUS"];
                else
                    TMP_Spravka.DATE_CHANGE_STATUS = null;

                TMP_Spravka.CODE_DEP = rdr["CODE_DEP"].ToString();
                TMP_Spravka.FIO_EXECUTOR_CHANGE = rdr["FIO_EXECUTOR_CHANGE"].ToString();
                TMP_Spravka.CODE_VIDIZM = rdr["CODE_VIDIZM"].ToString();
                TMP_Spravka.BA_ITOGO_YEAR1 = Convert.ToDecimal(rdr["BA_ITOGO_YEAR1"]);
                TMP_Spravka.BA_ITOGO_YEAR2 = Convert.ToDecimal(rdr["BA_ITOGO_YEAR2"]);
                TMP_Spravka.BA_ITOGO_YEAR3 = Convert.ToDecimal(rdr["BA_ITOGO_YEAR3"]);
                TMP_Spravka.LBO_ITOGO_YEAR1 = Convert.ToDecimal(rdr["LBO_ITOGO_YEAR1"]);
                TMP_Spravka.LBO_ITOGO_YEAR2 = Convert.ToDecimal(rdr["LBO_ITOGO_YEAR2"]);
                TMP_Spravka.LBO_ITOGO_YEAR3 = Convert.ToDecimal(rdr["LBO_ITOGO_YEAR3"]);
                TMP_Spravka.IST_ITOGO_YEAR1 = Convert.ToDecimal(rdr["IST_ITOGO_YEAR1"]);
                TMP_Spravka.IST_ITOGO_YEAR2 = Convert.ToDecimal(rdr["IST_ITOGO_YEAR2"]);
                TMP_Spravka.IST_ITOGO_YEAR3 = Convert.ToDecimal(rdr["IST_ITOGO_YEAR3"]);
                TMP_Spravka.ID_STATUS = (int)rdr["ID_STATUS"];
                TMP_Spravka.NAME_STATUS = rdr["NAME_STATUS"].ToString();
                TMP_Spravka.CODE_DOP_INFO = rdr["CODE_DOP_INFO"].ToString();
                TMP_Spravka.CODE_QUESTION = rdr["CODE_QUESTION"].ToString();

                ListSpr.Add(TMP_Spravka);

            }
            rdr.Close();
            }

        }
        #endregion
        #region Delete_Spr(Class_Spravka _Class_Spr)
        /// <summary>
        /// Deletes the header row first, then the BA, LBO and IST rows for the same ID, then
        /// removes the passed object from ListSpr. Each delete is a separate command. If one
        /// throws, the statements before it have already taken effect and ListSpr still contains
        /// the object.
        /// </summary>
        public static void Delete_Spr(Class_Spravka_5 _Class_Spr)
        {
            string cl = "Delete From SPRAVKA_5_INFO Where ID_SPRAVKA = " + _Class_Spr.ID_SPRAVKA;
            OleDbCommand cmd = new OleDbCommand(cl, FStart.Gds._OleCon2007);
            cmd.ExecuteNonQuery();
            cl = "Delete From SPRAVKA_5_ROW_BA Where ID_SPRAVKA = " + _Class_Spr.ID_SPRAVKA;
            cmd = new OleDbCommand(cl, FStart.Gds._OleCon2007);
            cmd.ExecuteNonQuery();
            cl = "Delete From SPRAVKA_5_ROW_LBO Where ID_SPRAVKA = " + _Class_Spr.ID_SPRAVKA;
            cmd = new OleDbCommand(cl, FStart.Gds._OleCon2007);
            cmd.ExecuteNonQuery();
            cl = "Delete From SPRAVKA_5_ROW_IST Where ID_SPRAVKA = " + _Class_Spr.ID_SPRAVKA;
            cmd = new OleDbCommand(cl, FStart.Gds._OleCon2007);
            cmd.ExecuteNonQuery();
            ListSpr.Remove(_Class_Spr);

        }
        #endregion
        #region MakeXML(List<int> ListNumSpr, string _CODE_DEP, string _SERVER)
        /// <summary>
        /// Returns true only when at least one record was written and no exception occurred.
        /// Cancelling the dialog returns false. Any exception is caught, shown as a generic
        /// message, and also gives false. The caller supplies the department and server codes used
        /// in the file name; the records themselves come from Read.
        /// </summary>
        public static bool MakeXML(List<int> ListNumSpr, string _CODE_DEP, string _SERVER)
        {
            bool flgWrite = false;
            try
            {
                //Формируем имя файла!
                string Name_Fail = "";
                // The file name is built in stages: chapter code, department code, last two digits
                // of the four-digit year, and two-digit month (March gives "03"). Day, unload
                // number, server code and "05" are appended after the counter step.
                Name_Fail = RR.FStart.GGlava._Code_Glava;
                Name_Fail += _CODE_DEP;
                Name_Fail += DateTime.Now.Year.ToString().Substring(2, 2);
                Name_Fail += DateTime.Now.Month.ToString("00");

                string cls;
                // MAX over today's type-5 unload rows always returns exactly one row, which is
                // NULL when none exist yet. The date is formatted as an Access #MM/dd/yyyy#
                // literal with the invariant culture, so the slashes are not replaced by a local
                // date separator.
                cls = "SELECT MAX(NUMBER_UNLOAD) AS NUM FROM T_UNLOAD_SPRAVKA WHERE SIGN_SPRAVKA = '5' AND DATE_UNLOAD = #" + DateTime.Now.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture) + "#";
                OleDbCommand cmd = new OleDbCommand(cls, FStart.Gds._OleCon2007);
                OleDbDataReader rdr = cmd.ExecuteReader();
                int num = 0;
                while (rdr.Read())
                {
                    // If today's row exists, its number is raised by one and written back.
                    // Otherwise a row is inserted with 0. For example, a stored 2 gives num 3 and
                    // the file part "03", while the first unload of the day gives "00". The number
                    // is reserved here, before the dialog, so a cancelled export still uses it up.
                    if (rdr["NUM"].ToString() != "")
                    {
                        num = (Convert.ToInt16(rdr["NUM"]) + 1);
                        // OLE DB binds "?" parameters by position, so the name given to
                        // AddWithValue plays no part. A null user name is stored as "".
                        cls = "UPDATE T_UNLOAD_SPRAVKA SET NUMBER_UNLOAD =  " + num + ", FIO_UNLOAD = ? WHERE SIGN_SPRAVKA = '5' AND DATE_UNLOAD = #" + DateTime.Now.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture) + "#";
                        cmd = new OleDbCommand(cls, FStart.Gds._OleCon2007);
                        cmd.Parameters.AddWithValue("?", RR.FStart.GUser._Fio ?? "");
                        cmd.ExecuteNonQuery();
                    }
                    else
                    {
                        num = 0;
                        cls = "INSERT INTO T_UNLOAD_SPRAVKA(SIGN_SPRAVKA,DATE_UNLOAD,NUMBER_UNLOAD,FIO_UNLOAD) VALUES('5',#" + DateTime.Now.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture) + "#, " + num + ", ?)";
                        cmd = new OleDbCommand(cls, FStart.Gds._OleCon2007);
                        cmd.Parameters.AddWithValue("?", RR.FStart.GUser._Fio ?? "");
                        cmd.ExecuteNonQuery();
                    }
                }

                rdr.Close();

                // num.ToString("00") pads to two digits but does not limit them: a value of 100
                // adds three characters to the name.
                Name_Fail += DateTime.Now.Day.ToString("00");
                Name_Fail += num.ToString("00");
                Name_Fail += _SERVER;
                Name_Fail += "05";

                SaveFileDialog saveFileDialog1 = new SaveFileDialog();
                saveFileDialog1.FileName = Name_Fail;
                saveFileDialog1.DefaultExt = "xml";
                saveFileDialog1.Filter = "Файлы XML (*.xml)|*.xml";
                // Server code "2" shows a removable-drive warning and starts the dialog at the
                // shell location named by that class identifier.
                if (_SERVER == "2")
                {
                    MessageBox.Show("Информация должна быть выгружена на съемный флеш-накопитель.", "Внимание", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    saveFileDialog1.InitialDirectory = "::{20D04FE0-3AEA-1069-A2D8-08002B30309D}";
                }
                if (saveFileDialog1.ShowDialog() == DialogResult.OK)
                {
                    // Only the first character of the full path is checked, and the comparison is
                    // case-sensitive. Each rejection shows the dialog again, and cancelling
                    // returns false without writing anything.
                    while (saveFileDialog1.FileName.Substring(0, 1) == "A" && _SERVER == "2")
                    {
                        MessageBox.Show("Запись на диск А запрещена! Воспользуйтесь съемным флеш-накопителем!", "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        if (saveFileDialog1.ShowDialog() == DialogResult.Cancel)
                            return flgWrite;
                    }
                    FileInfo fi = new FileInfo(saveFileDialog1.FileName);

                    // Only the folder of the chosen path is used. The file is always named
                    // Name_Fail + ".xml", whatever name the user typed, and File.Create overwrites
                    // an existing file with that name.
                    string _SpecFileName = fi.Directory + "\\" + Name_Fail + ".xml";
                    FileStream f = File.Create(_SpecFileName);
                    // Code page 1251 matches the encoding declared in the XML header that follows.
                    StreamWriter sw = new StreamWriter(f, Encoding.GetEncoding(1251));
                    try
                    {
                        sw.WriteLine("<?xml version=\"1.0\" encoding=\"WINDOWS-1251\" standalone=\"yes\"?>");
                        // The root element's version attribute is taken from the running
                        // assembly's version.
                        sw.WriteLine("<PACKET_ED xmlns=\"urn:mfrf-ru:ed:v2.0\" FORMAT_VERSION=\"2012.01\" SOFTWARE_PRODUCT=\"*ГРС_СПРАВКИ\" SOFTWARE_PRODUCT_VERSION=\"" + Assembly.GetExecutingAssembly().GetName().Version.ToString().Trim() + "\">");


                        // IDs for which Read returns null are skipped. If none are found, the file
                        // still gets written with only the EXECUTOR block, but the method returns
                        // false.
                        foreach (int int_Spr in ListNumSpr)
                        {
                            Class_Spravka_5 TMP_Spravka = Read(int_Spr);
                            if (TMP_Spravka != null)
                            {
                                sw.WriteLine("<SPR>");
                                // Lookup names in CodeName attributes pass through ReplaceToXML,
                                // while the codes in the element text are written unescaped.
                                sw.WriteLine("<CODE_GRBS CodeName=\"" + ReplaceToXML(InfCode.infGRBS(TMP_Spravka.CODE_GLAVA.ToString())) + "\">" + TMP_Spravka.CODE_GLAVA.ToString() + "</CODE_GRBS>");
                                sw.WriteLine("<DATE_FORM>" + TMP_Spravka.DATE_FORPRINT.ToString("yyyy-MM-dd") + "</DATE_FORM>");
                                sw.WriteLine("<FIN_YEAR>" + TMP_Spravka.CURRENT_YEAR.ToString() + "</FIN_YEAR>");
                                sw.WriteLine("<NUM_SPR>" + TMP_Spravka.NUM_SPRAVKA.ToString() + "</NUM_SPR>");
                                sw.WriteLine("<CODE_DEP CodeName=\"" + ReplaceToXML(InfCode.infDep(TMP_Spravka.CODE_DEP.ToString())) + "\">" + TMP_Spravka.CODE_DEP.ToString() + "</CODE_DEP>");
                                sw.WriteLine("<CODE_IZM CodeName=\"" + ReplaceToXML(InfCode.infVIzm(TMP_Spravka.CODE_VIDIZM.ToString())) + "\">" + TMP_Spravka.CODE_VIDIZM.ToString() + "</CODE_IZM>");
                                sw.WriteLine("<OSNOV_IZM>" + ReplaceToXML(TMP_Spravka.OSNOVANIE.ToString()) + "</OSNOV_IZM>");
                                sw.WriteLine("<CODE_QUESTION CodeName=\"" + ReplaceToXML(InfCode.infQuestion(TMP_Spravka.CODE_QUESTION.ToString())) + "\">" + TMP_Spravka.CODE_QUESTION.ToString() + "</CODE_QUESTION>");
                                sw.WriteLine("<CODE_DOP_INF CodeName=\"" + ReplaceToXML(InfCode.infDopInf(TMP_Spravka.CODE_DOP_INFO.ToString())) + "\">" + TMP_Spravka.CODE_DOP_INFO.ToString() + "</CODE_DOP_INF>");
                                // The checksum is a CRC16 of the string form of the record's
                                // MakeKsSpravka result.
                                sw.WriteLine("<KONTR_SUM>" + ElPacketAnswer.Cls_CRC16.CalcCRC16(TMP_Spravka.MakeKsSpravka().ToString()).ToString() + "</KONTR_SUM>");

                                // Sections are numbered 1 for BA, 2 for LBO and 3 for IST. A
                                // section is left out when its list is null or empty. IDSTR
                                // restarts at 1 in each section.
                                if (TMP_Spravka.ListDataBA != null && TMP_Spravka.ListDataBA.Count > 0)
                                {
                                    sw.WriteLine("<RAZDEL IDRAZDEL=\"1\">");
                                    for (int i = 0; i < TMP_Spravka.ListDataBA.Count; i++)
                                    {
                                        sw.WriteLine("<STR IDSTR=\"" + (i + 1) + "\">");
                                        Class_Spravka_Data_R TMP_spr_BA = TMP_Spravka.ListDataBA[i];
                                        // Substring needs CODE_RAZDEL to be at least four
                                        // characters. A shorter value throws, which ends the whole
                                        // export in the catch block with false.
                                        sw.WriteLine("<CODE_RD>" + TMP_spr_BA.CODE_RAZDEL.Substring(0, 2) + "</CODE_RD>");
                                        sw.WriteLine("<CODE_PRD>" + TMP_spr_BA.CODE_RAZDEL.Substring(2, 2) + "</CODE_PRD>");
                                        sw.WriteLine("<CODE_CS>" + TMP_spr_BA.CODE_STATIA + "</CODE_CS>");
                                        sw.WriteLine("<CODE_VR CodeName=\"" + ReplaceToXML(InfCode.infVR(TMP_spr_BA.CODE_VID)) + "\">" + TMP_spr_BA.CODE_VID + "</CODE_VR>");
                                        // Amounts are written in tenths as whole numbers: 12.34
                                        // becomes 123.4 and is written "123". Zero is written "0",
                                        // because the last placeholder in "##0" is required.
                                        sw.WriteLine("<SUM_GOD>" + (TMP_spr_BA.SUM_YEAR1 * 10).ToString("##0") + "</SUM_GOD>");
                                        sw.WriteLine("<SUM_GOD1>" + (TMP_spr_BA.SUM_YEAR2 * 10).ToString("##0") + "</SUM_GOD1>");
                                        sw.WriteLine("<SUM_GOD2>" + (TMP_spr_BA.SUM_YEAR3 * 10).ToString("##0") + "</SUM_GOD2>");
                                        sw.WriteLine("</STR>");
                                    }
                                    sw.WriteLine("</RAZDEL>");
                                }
                                if (TMP_Spravka.ListDataLBO != null && TMP_Spravka.ListDataLBO.Count > 0)
                                {
                                    sw.WriteLine("<RAZDEL IDRAZDEL=\"2\">");
                                    for (int i = 0; i < TMP_Spravka.ListDataLBO.Count; i++)
                                    {
                                        sw.WriteLine("<STR IDSTR=\"" + (i + 1) + "\">");
                                        Class_Spravka_Data_R TMP_spr_LBO = TMP_Spravka.ListDataLBO[i];
                                        sw.WriteLine("<CODE_RD>" + TMP_spr_LBO.CODE_RAZDEL.Substring(0, 2) + "</CODE_RD>");
                                        sw.WriteLine("<CODE_PRD>" + TMP_spr_LBO.CODE_RAZDEL.Substring(2, 2) + "</CODE_PRD>");
                                        sw.WriteLine("<CODE_CS>" + TMP_spr_LBO.CODE_STATIA + "</CODE_CS>");
                                        // Unlike BA rows, LBO rows write CODE_VR without a
                                        // CodeName and add a named CODE_KOSGU element.
                                        sw.WriteLine("<CODE_VR>" + TMP_spr_LBO.CODE_VID + "</CODE_VR>");
                                        sw.WriteLine("<CODE_KOSGU CodeName=\"" + ReplaceToXML(InfCode.infKOSGU(TMP_spr_LBO.CODE_KOSGU)) + "\">" + TMP_spr_LBO.CODE_KOSGU + "</CODE_KOSGU>");
                                        sw.WriteLine("<SUM_GOD>" + (TMP_spr_LBO.SUM_YEAR1 * 10).ToString("##0") + "</SUM_GOD>");
                                        sw.WriteLine("<SUM_GOD1>" + (TMP_spr_LBO.SUM_YEAR2 * 10).ToString("##0") + "</SUM_GOD1>");
                                        sw.WriteLine("<SUM_GOD2>" + (TMP_spr_LBO.SUM_YEAR3 * 10).ToString("##0") + "</SUM_GOD2>");
                                        sw.WriteLine("</STR>");
                                    }
                                    sw.WriteLine("</RAZDEL>");
                                }
                                if (TMP_Spravka.ListDataIST != null && TMP_Spravka.ListDataIST.Count > 0)
                                {
                                    sw.WriteLine("<RAZDEL IDRAZDEL=\"3\">");
                                    for (int i = 0; i < TMP_Spravka.ListDataIST.Count; i++)
                                    {
                                        sw.WriteLine("<STR IDSTR=\"" + (i + 1) + "\">");
                                        Class_Spravka_Data_IST TMP_spr_IST = TMP_Spravka.ListDataIST[i];
                                        // Source rows have no RD/PRD/CS codes, only the named
                                        // source code and the three amounts.
                                        sw.WriteLine("<CODE_IST CodeName=\"" + ReplaceToXML(InfCode.infIst(TMP_spr_IST.CODE_IST)) + "\">" + TMP_spr_IST.CODE_IST + "</CODE_IST>");
                                        sw.WriteLine("<SUM_GOD>" + (TMP_spr_IST.SUM_YEAR1 * 10).ToString("##0") + "</SUM_GOD>");
                                        sw.WriteLine("<SUM_GOD1>" + (TMP_spr_IST.SUM_YEAR2 * 10).ToString("##0") + "</SUM_GOD1>");
                                        sw.WriteLine("<SUM_GOD2>" + (TMP_spr_IST.SUM_YEAR3 * 10).ToString("##0") + "</SUM_GOD2>");
                                        sw.WriteLine("</STR>");
                                    }
                                    sw.WriteLine("</RAZDEL>");
                                }
                                sw.WriteLine("</SPR>");
                                // Becomes true with the first record written and stays true after
                                // that.
                                if (!flgWrite)
                                    flgWrite = true;
                            }
                        }

                        // The current user's position, name and phone are trimmed and escaped. A
                        // null in any of them throws on Trim and is handled by the catch below.
                        sw.WriteLine("<EXECUTOR>");
                        sw.WriteLine("<POST>" + ReplaceToXML(RR.FStart.GUser._Dolg.Trim()) + "</POST>");
                        sw.WriteLine("<FIO>" + ReplaceToXML(RR.FStart.GUser._Fio.Trim()) + "</FIO>");
                        sw.WriteLine("<PHONE>" + ReplaceToXML(RR.FStart.GUser._Num_Phone.Trim()) + "</PHONE>");
                        sw.WriteLine("</EXECUTOR>");

                        sw.WriteLine("</PACKET_ED>");

                        // Closing the writer here, before the message box, means the file is
                        // complete when the user is told about it. The finally block disposes the
                        // writer again on error paths, and disposing twice is harmless.
                        sw.Close();
                        f.Close();
                        MessageBox.Show("Файл с именем <<" + Name_Fail + ".xml>> выгружен!", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Information);

                    }
                    finally
                    {
                        if (sw != null)
                            sw.Dispose();
                    }
                }
            }
            catch
            {
                // Any failure, whether SQL, file access or format, ends here. By then the unload
                // counter may already be advanced, and a partly written file may already exist.
                flgWrite = false;
                MessageBox.Show("Произошла ошибка!", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Error);

            }
            return flgWrite;
        }
        #endregion

        #endregion - Запрос

        #region Печать
        #endregion - Печать
        #endregion - Методы
    }
    #endregion - справка_5
}
