/*
 * Holds one document in memory and moves it to and from the database over the shared connection
 * FStart.Gds._OleCon2007. The document is a header row in SPRAVKA_5_INFO plus detail rows in
 * SPRAVKA_5_ROW_BA, SPRAVKA_5_ROW_LBO and SPRAVKA_5_ROW_IST, all keyed by ID_SPRAVKA. Read fills
 * the public fields and lists; Write inserts or updates the header and then replaces all detail
 * rows; the status methods change ID_STATUS in the database directly. Editing is guarded by a lock
 * column: Read refuses a document locked by another user and locks an editable one for the current
 * user, and Write locks after saving. Print re-reads the document, rolls the rows up into named
 * totals and shows a FastReport template with a number from MakeKsSpravka. Numbers and dates are
 * concatenated into the SQL, while strings use positional ? parameters whose order must match the
 * placeholders.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;


namespace RR
{
    /// <summary>
    /// Fields mirror SPRAVKA_5_INFO columns. The NAME_ fields come from lookup joins in Read and
    /// are never written back by Insert or Update.
    /// </summary>
    public class Class_Spravka_5
    {
        /// <summary>
        /// Заполнена ли форма
        /// </summary>
        public bool IsFullFill = false;
        /// <summary>
        /// Только для просмотра
        /// </summary>
        public bool flgOnlyView = false;

        /// <summary>
        /// -1 marks a document not yet stored. Write uses it to choose Insert over Update, and
        /// Insert replaces it with the autonumber of the new header row.
        /// </summary>
        public int ID_SPRAVKA = -1; //Ид. Справка
        public int NUM_SPRAVKA;     //Номер документа
        /// <summary>
        /// Read loads this value and treats anything other than 1 as view-only. Conform moves 1 to
        /// 2 and Unload moves 2 to 3, while Confirm and Annual set 4 and 5 without checking.
        /// Respond writes 1 to the database only, and Update stores whatever this field holds.
        /// </summary>
        public int ID_STATUS;       //Код статуса документа
        public string NAME_STATUS;  //Наименование статуса документа
        public int ID_BP;
        /// <summary>
        /// Starts from TypeServer.TYPE_SERVER and is replaced by the SERVER column in Read; Insert
        /// and Update store it as it stands.
        /// </summary>
        public string Server = TypeServer.TYPE_SERVER;
        /// <summary>
        /// Print changes its LBO layout from 2013 on: rows with CODE_KOSGU "200" or "999" are left
        /// out, and a row with "210" gets an "из них:" label row before it.
        /// </summary>
        public int CURRENT_YEAR = 0; //отчетный год

        public string CODE_GLAVA;   //Код главы
        public string CODE_DEP;     //Код отдела
        public string NAME_DEP;     //Наименование отдела
        public DateTime DATE_CREATE;    //Дата создания
        public DateTime DATE_FORPRINT;  //Дата спавки
        /// <summary>
        /// Read does not load this column, so after Read the field keeps its earlier value; the
        /// status methods stamp the stored column directly.
        /// </summary>
        public DateTime? DATE_CHANGE_STATUS;    //Дата изменени статуса

        public string FIO_EXECUTOR_CREATE;      //ФИО исполнителя создавшего справку
        public string POST_EXECUTOR_CREATE;     //Должность инсполнителя создавшего справку
        public string FIO_CHIEF;                 //ФИО руководителя зачитвающего справку
        public string POST_CHIEF;               //Должность руководителя аавшего справку
        public string FIO_MAIN_CHIEF;           //ФИО главы
        public string POST_MAIN_CHIEF;          //Должность главы
        public string FIO_EXECUTOR_CHANGE;      //ФИО исполнителя сделавшего последние изменения
        public string POST_EXECUTOR_CHANGE;     //Должность исполнителя сделавшего последние изменения

        public string CODE_VIDIZM;              //Код вида измения
        public string NAME_VIDIZM;              //Наименование вида измения
        public string OSNOVANIE;                //Основание для изменения
        public DateTime? DATE_OSNOVANIE;        //Дата основания для изменения
        public string NUM_OSNOVANIE;            //Номер основания для изменения

        public string CODE_QUESTION;            //Код формируемого вопроса
        public string NAME_QUESTION;            //Наименования формируемого вопроса
        public string CODE_DOP_INFO;            //Код дополнительного вопроса
        public string NAME_DOP_INFO;            //Наименование дополнительного вопроса

        /// <summary>
        /// Header totals are loaded and stored as they are; nothing in this class recomputes them
        /// from the lists. Insert and Update write them as literals with the decimal comma turned
        /// into a point.
        /// </summary>
        public decimal BA_ITOGO_YEAR1;
        public decimal BA_ITOGO_YEAR2;
        public decimal BA_ITOGO_YEAR3;
        public decimal LBO_ITOGO_YEAR1;
        public decimal LBO_ITOGO_YEAR2;
        public decimal LBO_ITOGO_YEAR3;
        public decimal IST_ITOGO_YEAR1;
        public decimal IST_ITOGO_YEAR2;
        public decimal IST_ITOGO_YEAR3;

        /// <summary>
        /// Read assigns these lists, and InsertRows treats a null list the same as an empty one.
        /// </summary>
        public List<Class_Spravka_Data_R> ListDataBA = null;
        public List<Class_Spravka_Data_R> ListDataLBO = null;
        public List<Class_Spravka_Data_IST> ListDataIST = null;

        public string COMMENT;

        /// <summary>
        /// Acts only when ID_STATUS is 1. It sets the field to 2, stamps DATE_CHANGE_STATUS with
        /// today and stores the four signature values from _pl. OLE DB binds ? placeholders by
        /// position, so the AddWithValue calls must stay in the order FIO_CHIEF, POST_CHIEF,
        /// FIO_MAIN_CHIEF, POST_MAIN_CHIEF; the names given to the parameters play no part in
        /// matching. Null values go in as empty strings. In any other status nothing is written.
        /// </summary>
        public void Conform(SpravkaConform_PodLica _pl)
        {
            if (ID_STATUS == 1)
            {
                ID_STATUS = 2;
                // Month, day and year are formatted separately and joined with literal slashes, so
                // the Access #MM/dd/yyyy# literal keeps that layout whatever date separator the
                // current culture uses.
                string strSql = "UPDATE SPRAVKA_5_INFO SET ID_STATUS = " + " 2" + ", DATE_CHANGE_STATUS = #" + DateTime.Now.ToString("MM") + "/" + DateTime.Now.ToString("dd") + "/" + DateTime.Now.ToString("yyyy") + "#, FIO_CHIEF = ?, POST_CHIEF = ?, FIO_MAIN_CHIEF = ?, POST_MAIN_CHIEF = ? WHERE ID_SPRAVKA = " + ID_SPRAVKA.ToString();
                OleDbCommand cmd = new OleDbCommand(strSql, FStart.Gds._OleCon2007);
                cmd.Parameters.AddWithValue("@FIO_CHIEF", _pl.FIO_CHIEF ?? "");
                cmd.Parameters.AddWithValue("@POST_CHIEF", _pl.POST_CHIEF ?? "");
                cmd.Parameters.AddWithValue("@FIO_MAIN_CHIEF", _pl.FIO_MAIN_CHIEF ?? "");
                cmd.Parameters.AddWithValue("@POST_MAIN_CHIEF", _pl.POST_MAIN_CHIEF ?? "");
                cmd.ExecuteNonQuery();
            }
        }
        /// <summary>
        /// Acts only when ID_STATUS is 2, moving the field and the stored row to 3 and stamping the
        /// change date. The signature columns are left as they are.
        /// </summary>
        public void Unload()
        {
            if (ID_STATUS == 2)
            {
                ID_STATUS = 3;
                string strSql = "UPDATE SPRAVKA_5_INFO SET ID_STATUS = " + " 3" + ", DATE_CHANGE_STATUS = #" + DateTime.Now.ToString("MM") + "/" + DateTime.Now.ToString("dd") + "/" + DateTime.Now.ToString("yyyy") + "# WHERE ID_SPRAVKA = " + ID_SPRAVKA.ToString();
                OleDbCommand cmd = new OleDbCommand(strSql, FStart.Gds._OleCon2007);
                cmd.ExecuteNonQuery();
            }
        }
        /// <summary>
        /// Unlike Conform and Unload, no status check is made: status 4 is set on the object and in
        /// the database from any status.
        /// </summary>
        public void Confirm()
        {
            ID_STATUS = 4;
            string strSql = "UPDATE SPRAVKA_5_INFO SET ID_STATUS = " + ID_STATUS.ToString() + ", DATE_CHANGE_STATUS = #" + DateTime.Now.ToString("MM") + "/" + DateTime.Now.ToString("dd") + "/" + DateTime.Now.ToString("yyyy") + "# WHERE ID_SPRAVKA = " + ID_SPRAVKA.ToString();
            OleDbCommand cmd = new OleDbCommand(strSql, FStart.Gds._OleCon2007);
            cmd.ExecuteNonQuery();
        }
        /// <summary>
        /// Same pattern as Confirm but with status 5, again with no check of the current status.
        /// </summary>
        public void Annual()
        {
            ID_STATUS = 5;
            string strSql = "UPDATE SPRAVKA_5_INFO SET ID_STATUS = " + ID_STATUS.ToString() + ", DATE_CHANGE_STATUS = #" + DateTime.Now.ToString("MM") + "/" + DateTime.Now.ToString("dd") + "/" + DateTime.Now.ToString("yyyy") + "# WHERE ID_SPRAVKA = " + ID_SPRAVKA.ToString();
            OleDbCommand cmd = new OleDbCommand(strSql, FStart.Gds._OleCon2007);
            cmd.ExecuteNonQuery();
        }
        /// <summary>
        /// Writes status 1, empties the four signature columns that Conform fills, and stamps the
        /// change date. The object's ID_STATUS and signature fields keep their previous values
        /// until the document is read again.
        /// </summary>
        public void Respond()
        {

            string strSql = "UPDATE SPRAVKA_5_INFO SET ID_STATUS = " + " 1" + ",FIO_CHIEF = '', POST_CHIEF = '', FIO_MAIN_CHIEF = '', POST_MAIN_CHIEF = '', DATE_CHANGE_STATUS = #" + DateTime.Now.ToString("MM") + "/" + DateTime.Now.ToString("dd") + "/" + DateTime.Now.ToString("yyyy") + "# WHERE ID_SPRAVKA = " + ID_SPRAVKA.ToString();
            OleDbCommand cmd = new OleDbCommand(strSql, FStart.Gds._OleCon2007);
            cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// Removes the header first, then the BA, LBO and IST rows of this ID_SPRAVKA, each with
        /// its own command and no transaction. Any exception stops the sequence and returns false,
        /// and statements that already ran stay applied. Neither the lock nor the status is checked
        /// here.
        /// </summary>
        public bool Delete()
        {
            try
            {
                string strSql = "Delete From SPRAVKA_5_INFO Where ID_SPRAVKA = " + ID_SPRAVKA;
                OleDbCommand cmd = new OleDbCommand(strSql, FStart.Gds._OleCon2007);
                cmd.ExecuteNonQuery();

                strSql = "Delete From SPRAVKA_5_ROW_BA Where ID_SPRAVKA = " + ID_SPRAVKA;
                cmd = new OleDbCommand(strSql, FStart.Gds._OleCon2007);
                cmd.ExecuteNonQuery();

                strSql = "Delete From SPRAVKA_5_ROW_LBO Where ID_SPRAVKA = " + ID_SPRAVKA;
                cmd = new OleDbCommand(strSql, FStart.Gds._OleCon2007);
                cmd.ExecuteNonQuery();

                strSql = "Delete From SPRAVKA_5_ROW_IST Where ID_SPRAVKA = " + ID_SPRAVKA;
                cmd = new OleDbCommand(strSql, FStart.Gds._OleCon2007);
                cmd.ExecuteNonQuery();

                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Loads the header and all detail rows for ID_SPRAVKA. Returns true only when the header
        /// row exists and no other user holds the lock. aflgOnlyView is stored first and then
        /// forced to true for any status other than 1. At the end the record is locked for the
        /// current user when the status is 1 and the view is editable, and the lock stays until
        /// RecordLock(0) clears it.
        /// </summary>
        public bool Read(bool aflgOnlyView)
        {
            flgOnlyView = aflgOnlyView;

            bool rc = false;
            // IsLock shows its own message box, so a document locked by someone else returns false
            // here with nothing loaded.
            if (IsLock()) return rc;
            // The LEFT JOINs keep the header even when a code has no match in a lookup table. The
            // missing name then reads as DBNull, which ToString turns into an empty string.
            string strSql = "SELECT Head.NUM_SPRAVKA, Head.ID_STATUS, Head.CURRENT_YEAR, Head.CODE_GLAVA, Head.CODE_DEP, Head.DATE_FORPRINT, Head.DATE_CHANGE_STATUS, Head.FIO_EXECUTOR_CREATE, Head.POST_EXECUTOR_CREATE, Head.FIO_CHIEF, Head.POST_CHIEF, Head.FIO_MAIN_CHIEF, Head.POST_MAIN_CHIEF, Head.FIO_EXECUTOR_CHANGE, Head.POST_EXECUTOR_CHANGE, Head.OSNOVANIE, Head.CODE_VIDIZM, Head.DATE_OSNOVANIE, Head.NUM_OSNOVANIE, Head.CODE_QUESTION, Head.CODE_DOP_INFO, Head.BA_ITOGO_YEAR1, Head.BA_ITOGO_YEAR2, Head.BA_ITOGO_YEAR3, Head.LBO_ITOGO_YEAR1, Head.LBO_ITOGO_YEAR2, Head.LBO_ITOGO_YEAR3, Head.IST_ITOGO_YEAR1, Head.IST_ITOGO_YEAR2, Head.IST_ITOGO_YEAR3, Head.SERVER, SPR_STATUS_SPRAVKA.NAME_STATUS, KLK_DEP.F_NAME_DEP AS NAME_DEP, KLK_VIDIZM.F_NAME_VIDIZM AS NAME_VIDIZM, KLK_QUESTION.F_NAME_QUESTION AS NAME_QUESTION, KLK_DOP_INFO.F_NAME_DOP_INFO AS NAME_DOP_INFO FROM ((((SPRAVKA_5_INFO AS Head LEFT JOIN SPR_STATUS_SPRAVKA ON Head.ID_STATUS = SPR_STATUS_SPRAVKA.ID_STATUS) LEFT JOIN KLK_DEP ON Head.CODE_DEP = KLK_DEP.CODE_DEP) LEFT JOIN KLK_VIDIZM ON Head.CODE_VIDIZM = KLK_VIDIZM.CODE_VIDIZM) LEFT JOIN KLK_QUESTION ON Head.CODE_QUESTION = KLK_QUESTION.CODE_QUESTION) LEFT JOIN KLK_DOP_INFO ON Head.CODE_DOP_INFO = KLK_DOP_INFO.CODE_DOP_INFO WHERE Head.ID_SPRAVKA=" + ID_SPRAVKA.ToString();
            OleDbCommand cmd = new OleDbCommand(strSql, FStart.Gds._OleCon2007);
            OleDbDataReader rdr = cmd.ExecuteReader();
            if (rdr.HasRows)
            {
                while (rdr.Read())
                {
                    // The direct casts need these columns to be present and of the cast type; a
                    // DBNull in any of them throws InvalidCastException.
                    NUM_SPRAVKA = (int)rdr["NUM_SPRAVKA"];
                    ID_STATUS = (int)rdr["ID_STATUS"];
                    NAME_STATUS = rdr["NAME_STATUS"].ToString();
                    Server = rdr["SERVER"].ToString();
                    // Any status other than 1 makes the document view-only, whatever the caller
                    // asked for, and this also prevents the lock at the end of Read.
                    if (ID_STATUS != 1) flgOnlyView = true;
                    CODE_GLAVA = rdr["CODE_GLAVA"].ToString();
                    CURRENT_YEAR = (int)rdr["CURRENT_YEAR"];
                    CODE_DEP = rdr["CODE_DEP"].ToString();
                    NAME_DEP = rdr["NAME_DEP"].ToString();
                    DATE_FORPRINT = (DateTime)rdr["DATE_FORPRINT"];

                    FIO_EXECUTOR_CREATE = rdr["FIO_EXECUTOR_CREATE"].ToString();
                    POST_EXECUTOR_CREATE = rdr["POST_EXECUTOR_CREATE"].ToString();
                    FIO_CHIEF = rdr["FIO_CHIEF"].ToString();
                    POST_CHIEF = rdr["POST_CHIEF"].ToString();
                    FIO_MAIN_CHIEF = rdr["FIO_MAIN_CHIEF"].ToString();
                    POST_MAIN_CHIEF = rdr["POST_MAIN_CHIEF"].ToString();
                    FIO_EXECUTOR_CHANGE = rdr["FIO_EXECUTOR_CHANGE"].ToString();
                    POST_EXECUTOR_CHANGE = rdr["POST_EXECUTOR_CHANGE"].ToString();

                    CODE_VIDIZM = rdr["CODE_VIDIZM"].ToString();
                    NAME_VIDIZM = rdr["NAME_VIDIZM"].ToString();
                    OSNOVANIE = rdr["OSNOVANIE"].ToString();
                    // DBNull turns into an empty string, which is how a missing basis date is told
                    // apart from a stored one and mapped to null.
                    if (rdr["DATE_OSNOVANIE"].ToString() != "") DATE_OSNOVANIE = (DateTime)rdr["DATE_OSNOVANIE"]; else DATE_OSNOVANIE = null;
                    NUM_OSNOVANIE = rdr["NUM_OSNOVANIE"].ToString();

                    CODE_QUESTION = rdr["CODE_QUESTION"].ToString();
                    NAME_QUESTION = rdr["NAME_QUESTION"].ToString();
                    CODE_DOP_INFO = rdr["CODE_DOP_INFO"].ToString();
                    NAME_DOP_INFO = rdr["NAME_DOP_INFO"].ToString();

                    BA_ITOGO_YEAR1 = System.Convert.ToDecimal(rdr["BA_ITOGO_YEAR1"]);
                    BA_ITOGO_YEAR2 = System.Convert.ToDecimal(rdr["BA_ITOGO_YEAR2"]);
                    BA_ITOGO_YEAR3 = System.Convert.ToDecimal(rdr["BA_ITOGO_YEAR3"]);
                    LBO_ITOGO_YEAR1 = System.Convert.ToDecimal(rdr["LBO_ITOGO_YEAR1"]);
                    LBO_ITOGO_YEAR2 = System.Convert.ToDecimal(rdr["LBO_ITOGO_YEAR2"]);
                    LBO_ITOGO_YEAR3 = System.Convert.ToDecimal(rdr["LBO_ITOGO_YEAR3"]);
                    IST_ITOGO_YEAR1 = System.Convert.ToDecimal(rdr["IST_ITOGO_YEAR1"]);
                    IST_ITOGO_YEAR2 = System.Convert.ToDecimal(rdr["IST_ITOGO_YEAR2"]);
                    IST_ITOGO_YEAR3 = System.Convert.ToDecimal(rdr["IST_ITOGO_YEAR3"]);
                }
                rdr.Close();
                rc = true;
            }
            if (rc)
            {
                // Rows come back sorted by their code columns, so each list holds them in code
                // order.
                strSql = "SELECT * FROM SPRAVKA_5_ROW_BA WHERE ID_SPRAVKA = " + ID_SPRAVKA.ToString() + " ORDER BY CODE_RAZDEL, CODE_PODRAZDEL, CODE_STATIA, CODE_VID, CODE_KOSGU";
                cmd = new OleDbCommand(strSql, FStart.Gds._OleCon2007);
                rdr = cmd.ExecuteReader();
                if (rdr.HasRows)
                {
                    // A new list replaces the field only when the table has rows for this
                    // document. With no rows the field keeps what it held before, which on a fresh
                    // object is null.
                    ListDataBA = new List<Class_Spravka_Data_R>();
                    ListDataBA.Clear();
                    while (rdr.Read())
                    {
                        Class_Spravka_Data_R data = new Class_Spravka_Data_R();
                        data.ID_ROW = (int)rdr["ID_ROW"];
                        data.ID_SPRAVKA = (int)rdr["ID_SPRAVKA"];
                        data.CODE_GLAVA = rdr["CODE_GLAVA"].ToString();
                        data.CODE_KOSGU = rdr["CODE_KOSGU"].ToString();
                        // Section and subsection are separate columns but are joined into one
                        // code, so "01" and "04" give "0104". InsertRows and Print split it back
                        // at position 2, so the joined code must have at least four characters.
                        data.CODE_RAZDEL = rdr["CODE_RAZDEL"].ToString() + rdr["CODE_PODRAZDEL"].ToString();
                        data.CODE_STATIA = rdr["CODE_STATIA"].ToString();
                        data.CODE_VID = rdr["CODE_VID"].ToString();
                        data.COMMENT = rdr["COMMENT"].ToString();
                        data.SUM_YEAR1 = System.Convert.ToDecimal(rdr["SUM_YEAR1"]);
                        data.SUM_YEAR2 = System.Convert.ToDecimal(rdr["SUM_YEAR2"]);
                        data.SUM_YEAR3 = System.Convert.ToDecimal(rdr["SUM_YEAR3"]);
                        ListDataBA.Add(data);
                    }
                }
                rdr.Close();
                strSql = "SELECT * FROM SPRAVKA_5_ROW_LBO WHERE ID_SPRAVKA = " + ID_SPRAVKA.ToString() + " ORDER BY CODE_RAZDEL, CODE_PODRAZDEL, CODE_STATIA, CODE_VID, CODE_KOSGU";
                cmd = new OleDbCommand(strSql, FStart.Gds._OleCon2007);
                rdr = cmd.ExecuteReader();
                if (rdr.HasRows)
                {
                    ListDataLBO = new List<Class_Spravka_Data_R>();
                    ListDataLBO.Clear();
                    while (rdr.Read())
                    {
                        Class_Spravka_Data_R data = new Class_Spravka_Data_R();
                        data.ID_ROW = (int)rdr["ID_ROW"];
                        data.ID_SPRAVKA = (int)rdr["ID_SPRAVKA"];
                        data.CODE_GLAVA = rdr["CODE_GLAVA"].ToString();
                        data.CODE_KOSGU = rdr["CODE_KOSGU"].ToString();
                        data.CODE_RAZDEL = rdr["CODE_RAZDEL"].ToString() + rdr["CODE_PODRAZDEL"].ToString();
                        data.CODE_STATIA = rdr["CODE_STATIA"].ToString();
                        data.CODE_VID = rdr["CODE_VID"].ToString();
                        data.COMMENT = rdr["COMMENT"].ToString();
                        data.SUM_YEAR1 = System.Convert.ToDecimal(rdr["SUM_YEAR1"]);
                        data.SUM_YEAR2 = System.Convert.ToDecimal(rdr["SUM_YEAR2"]);
                        data.SUM_YEAR3 = System.Convert.ToDecimal(rdr["SUM_YEAR3"]);
                        ListDataLBO.Add(data);
                    }
                }
                rdr.Close();

                // Source rows have one code column and are ordered by it. Print keeps this order,
                // inserting parent sources in front of the leaves.
                strSql = "SELECT * FROM SPRAVKA_5_ROW_IST WHERE ID_SPRAVKA = " + ID_SPRAVKA.ToString() + " ORDER BY CODE_IST";
                cmd = new OleDbCommand(strSql, FStart.Gds._OleCon2007);
                rdr = cmd.ExecuteReader();
                if (rdr.HasRows)
                {
                    ListDataIST = new List<Class_Spravka_Data_IST>();
                    ListDataIST.Clear();
                    while (rdr.Read())
                    {
                        Class_Spravka_Data_IST data = new Class_Spravka_Data_IST();
                        data.ID_ROW = (int)rdr["ID_ROW"];
                        data.ID_SPRAVKA = (int)rdr["ID_SPRAVKA"];
                        data.CODE_GLAVA = rdr["CODE_GLAVA"].ToString();
                        data.CODE_IST = rdr["CODE_IST"].ToString();
                        data.COMMENT = rdr["COMMENT"].ToString();
                        data.SUM_YEAR1 = System.Convert.ToDecimal(rdr["SUM_YEAR1"]);
                        data.SUM_YEAR2 = System.Convert.ToDecimal(rdr["SUM_YEAR2"]);
                        data.SUM_YEAR3 = System.Convert.ToDecimal(rdr["SUM_YEAR3"]);
                        ListDataIST.Add(data);
                    }
                }
                rdr.Close();
            }
            if (ID_STATUS == 1 && !flgOnlyView) RecordLock(1);

            return rc;
        }

        /// <summary>
        /// Chooses Insert when ID_SPRAVKA is -1 and Update otherwise. After a successful header
        /// write it locks the record and replaces all detail rows through InsertRows, whose result
        /// is returned. Insert has to come first because it sets ID_SPRAVKA to the new autonumber
        /// that the rows are keyed by. If the header write fails no rows are touched; a false from
        /// InsertRows leaves the header already written in place.
        /// </summary>
        public bool Write()
        {
            if (ID_SPRAVKA == -1)
            {
                //INSERT
                if (Insert())
                {
                    RecordLock(1);
                    return InsertRows();
                }
                else return false;
            }
            else
            {
                //UPDATE
                if (Update())
                {
                    RecordLock(1);
                    return InsertRows();
                }
                else return false;
            }
        }

        /// <summary>
        /// Adds a header row with status 1 and a new document number, then reads back its
        /// autonumber. The stored glava code comes from FStart.GGlava, and both the creator and
        /// editor name and post come from FStart.GUser, not from this object's fields, which are
        /// not updated to match.
        /// </summary>
        bool Insert()
        {

            #region Date_Osnovanie
            string strDateOsnovanie;
            // A missing basis date is written as the SQL keyword null instead of a # literal.
            if (DATE_OSNOVANIE.HasValue)
                strDateOsnovanie = "#" + DATE_OSNOVANIE.Value.ToString("MM") + "/" + DATE_OSNOVANIE.Value.ToString("dd") + "/" + DATE_OSNOVANIE.Value.ToString("yyyy") + "#";
            else strDateOsnovanie = "null";
            #endregion

            #region Number
            //формируем номер справки
            string strSql = "SELECT MAX(NUM_SPRAVKA) as ID_SPR FROM SPRAVKA_5_INFO";
            // The new number is one more than the largest NUM_SPRAVKA in the whole table, so 41
            // gives 42. On an empty table MAX yields null, which reads as an empty string and
            // starts numbering at 1.
            OleDbCommand cmd = new OleDbCommand(strSql, FStart.Gds._OleCon2007);
            OleDbDataReader rdr = cmd.ExecuteReader();
            while (rdr.Read())
            {
                if (rdr["ID_SPR"].ToString() != "") NUM_SPRAVKA = (int)rdr["ID_SPR"] + 1; else NUM_SPRAVKA = 1;
            }
            rdr.Close();
            #endregion
            #region Insert
            // CURRENT_YEAR is written inside quotes, while the totals are written bare with any
            // comma turned into a point, so a total shown as 1234,5 under a comma-decimal culture
            // is sent as 1234.5. DATE_CHANGE_STATUS starts as null, and string columns use ?
            // placeholders filled below in the same order.
            strSql = "INSERT INTO SPRAVKA_5_INFO " +
                "(NUM_SPRAVKA, ID_STATUS, CURRENT_YEAR, CODE_GLAVA, CODE_DEP, DATE_FORPRINT, DATE_CHANGE_STATUS, FIO_EXECUTOR_CREATE, POST_EXECUTOR_CREATE, FIO_CHIEF, POST_CHIEF, FIO_MAIN_CHIEF, POST_MAIN_CHIEF, FIO_EXECUTOR_CHANGE, POST_EXECUTOR_CHANGE, CODE_VIDIZM, OSNOVANIE, DATE_OSNOVANIE, NUM_OSNOVANIE, CODE_QUESTION, CODE_DOP_INFO, BA_ITOGO_YEAR1, BA_ITOGO_YEAR2, BA_ITOGO_YEAR3, LBO_ITOGO_YEAR1, LBO_ITOGO_YEAR2, LBO_ITOGO_YEAR3, IST_ITOGO_YEAR1, IST_ITOGO_YEAR2, IST_ITOGO_YEAR3, SERVER) VALUES " +
                "(" + NUM_SPRAVKA.ToString() +
                ",1" +
                ",'" + CURRENT_YEAR.ToString() +
                "', ?" +
                ", ?" +
                ", #" + DATE_FORPRINT.ToString("MM") + "/" + DATE_FORPRINT.ToString("dd") + "/" + DATE_FORPRINT.ToString("yyyy") +
                "#, null" +
                ", ?, ?" +
                ", ?, ?, ?, ?" +
                ", ?, ?" +
                ", ?" +
                ", ?" +
                ", " + strDateOsnovanie +
                ", ?" +
                ", ?" +
                ", ?" +
                ", " + BA_ITOGO_YEAR1.ToString().Replace(",", ".") +
                ", " + BA_ITOGO_YEAR2.ToString().Replace(",", ".") +
                ", " + BA_ITOGO_YEAR3.ToString().Replace(",", ".") +
                ", " + LBO_ITOGO_YEAR1.ToString().Replace(",", ".") +
                ", " + LBO_ITOGO_YEAR2.ToString().Replace(",", ".") +
                ", " + LBO_ITOGO_YEAR3.ToString().Replace(",", ".") +
                ", " + IST_ITOGO_YEAR1.ToString().Replace(",", ".") +
                ", " + IST_ITOGO_YEAR2.ToString().Replace(",", ".") +
                ", " + IST_ITOGO_YEAR3.ToString().Replace(",", ".") +
                ", ?" +
                ")";
            // Sixteen parameters fill the sixteen ? marks in order: glava, department, creator
            // name and post, the four signature fields, editor name and post, change type, basis,
            // basis number, question, additional info and server.
            cmd = new OleDbCommand(strSql, FStart.Gds._OleCon2007);
            cmd.Parameters.AddWithValue("@CODE_GLAVA", FStart.GGlava._Code_Glava.ToString());
            cmd.Parameters.AddWithValue("@CODE_DEP", CODE_DEP ?? "");
            cmd.Parameters.AddWithValue("@FIO_EXECUTOR_CREATE", FStart.GUser._Fio ?? "");
            cmd.Parameters.AddWithValue("@POST_EXECUTOR_CREATE", FStart.GUser._Dolg ?? "");
            cmd.Parameters.AddWithValue("@FIO_CHIEF", FIO_CHIEF ?? "");
            cmd.Parameters.AddWithValue("@POST_CHIEF", POST_CHIEF ?? "");
            cmd.Parameters.AddWithValue("@FIO_MAIN_CHIEF", FIO_MAIN_CHIEF ?? "");
            cmd.Parameters.AddWithValue("@POST_MAIN_CHIEF", POST_MAIN_CHIEF ?? "");
            cmd.Parameters.AddWithValue("@FIO_EXECUTOR_CHANGE", FStart.GUser._Fio ?? "");
            cmd.Parameters.AddWithValue("@POST_EXECUTOR_CHANGE", FStart.GUser._Dolg ?? "");
            cmd.Parameters.AddWithValue("@CODE_VIDIZM", CODE_VIDIZM ?? "");
            cmd.Parameters.AddWithValue("@OSNOVANIE", OSNOVANIE ?? "");
            cmd.Parameters.AddWithValue("@NUM_OSNOVANIE", NUM_OSNOVANIE ?? "");
            cmd.Parameters.AddWithValue("@CODE_QUESTION", CODE_QUESTION ?? "");
            cmd.Parameters.AddWithValue("@CODE_DOP_INFO", CODE_DOP_INFO ?? "");
            cmd.Parameters.AddWithValue("@SERVER", Server ?? "");
            // ExecuteReader runs the insert so that RecordsAffected can be checked. Zero means
            // failure and leaves ID_SPRAVKA at -1.
            rdr = cmd.ExecuteReader();
            if (rdr.RecordsAffected == 0)
            {
                rdr.Close();
                return false;
            }
            else
            {
                rdr.Close();
                //Получаем код созданной записис
                strSql = "SELECT @@IDENTITY as ID_SPR";
                // @@IDENTITY gives the last autonumber generated on this connection, so it must
                // run right after the insert and on the same FStart.Gds._OleCon2007.
                cmd = new OleDbCommand(strSql, FStart.Gds._OleCon2007);
                rdr = cmd.ExecuteReader();
                if (rdr.Read()) ID_SPRAVKA = (int)rdr["ID_SPR"]; else ID_SPRAVKA = -1;
                rdr.Close();
                return true;
            }
            #endregion
        }

        /// <summary>
        /// Rewrites the header row with this ID_SPRAVKA from the fields, including ID_STATUS and
        /// NUM_SPRAVKA. The creator name and post and DATE_CHANGE_STATUS keep their stored values.
        /// The editor name and post are set from FStart.GUser and the glava code from
        /// FStart.GGlava. Returns false when no row has this ID, since RecordsAffected is then
        /// zero.
        /// </summary>
        bool Update()
        {

            string strDateOsnovanie;
            if (DATE_OSNOVANIE.HasValue)
                strDateOsnovanie = "#" + DATE_OSNOVANIE.Value.ToString("MM") + "/" + DATE_OSNOVANIE.Value.ToString("dd") + "/" + DATE_OSNOVANIE.Value.ToString("yyyy") + "#";
            else strDateOsnovanie = "null";

            // There are fourteen ? marks here, filled in order by the parameters below.
            // NUM_SPRAVKA goes in as a quoted literal and CURRENT_YEAR bare, the reverse of how
            // Insert writes them.
            string strSql = "UPDATE SPRAVKA_5_INFO SET NUM_SPRAVKA = '" + NUM_SPRAVKA +
                "', ID_STATUS = " + ID_STATUS +
                ", CURRENT_YEAR = " + CURRENT_YEAR +
                ", CODE_GLAVA = ?" +
                ", CODE_DEP = ?" +
                ", DATE_FORPRINT = #" + DATE_FORPRINT.ToString("MM") + "/" + DATE_FORPRINT.ToString("dd") + "/" + DATE_FORPRINT.ToString("yyyy") +
                "#, FIO_CHIEF = ?" +
                ", POST_CHIEF = ?" +
                ", FIO_MAIN_CHIEF = ?" +
                ", POST_MAIN_CHIEF = ?" +
                ", FIO_EXECUTOR_CHANGE = ?" +
                ", POST_EXECUTOR_CHANGE = ?" +
                ", CODE_VIDIZM = ?" +
                ", OSNOVANIE = ?" +
                ", DATE_OSNOVANIE = " + strDateOsnovanie +
                ", NUM_OSNOVANIE = ?" +
                ", CODE_QUESTION = ?" +
                ", CODE_DOP_INFO = ?" +
                ", BA_ITOGO_YEAR1 = " + BA_ITOGO_YEAR1.ToString().Replace(",", ".") +
                ", BA_ITOGO_YEAR2 = " + BA_ITOGO_YEAR2.ToString().Replace(",", ".") +
                ", BA_ITOGO_YEAR3 = " + BA_ITOGO_YEAR3.ToString().Replace(",", ".") +
                ", LBO_ITOGO_YEAR1 = " + LBO_ITOGO_YEAR1.ToString().Replace(",", ".") +
                ", LBO_ITOGO_YEAR2 = " + LBO_ITOGO_YEAR2.ToString().Replace(",", ".") +
                ", LBO_ITOGO_YEAR3 = " + LBO_ITOGO_YEAR3.ToString().Replace(",", ".") +
                ", IST_ITOGO_YEAR1 = " + IST_ITOGO_YEAR1.ToString().Replace(",", ".") +
                ", IST_ITOGO_YEAR2 = " + IST_ITOGO_YEAR2.ToString().Replace(",", ".") +
                ", IST_ITOGO_YEAR3 = " + IST_ITOGO_YEAR3.ToString().Replace(",", ".") +
                ", SERVER = ?" +
                " WHERE ID_SPRAVKA = " + ID_SPRAVKA;
            OleDbCommand cmd = new OleDbCommand(strSql, FStart.Gds._OleCon2007);
            cmd.Parameters.AddWithValue("@CODE_GLAVA", FStart.GGlava._Code_Glava.ToString());
            cmd.Parameters.AddWithValue("@CODE_DEP", CODE_DEP ?? "");
            cmd.Parameters.AddWithValue("@FIO_CHIEF", FIO_CHIEF ?? "");
            cmd.Parameters.AddWithValue("@POST_CHIEF", POST_CHIEF ?? "");
            cmd.Parameters.AddWithValue("@FIO_MAIN_CHIEF", FIO_MAIN_CHIEF ?? "");
            cmd.Parameters.AddWithValue("@POST_MAIN_CHIEF", POST_MAIN_CHIEF ?? "");
            cmd.Parameters.AddWithValue("@FIO_EXECUTOR_CHANGE", FStart.GUser._Fio ?? "");
            cmd.Parameters.AddWithValue("@POST_EXECUTOR_CHANGE", FStart.GUser._Dolg ?? "");
            cmd.Parameters.AddWithValue("@CODE_VIDIZM", CODE_VIDIZM ?? "");
            cmd.Parameters.AddWithValue("@OSNOVANIE", OSNOVANIE ?? "");
            cmd.Parameters.AddWithValue("@NUM_OSNOVANIE", NUM_OSNOVANIE ?? "");
            cmd.Parameters.AddWithValue("@CODE_QUESTION", CODE_QUESTION ?? "");
            cmd.Parameters.AddWithValue("@CODE_DOP_INFO", CODE_DOP_INFO ?? "");
            cmd.Parameters.AddWithValue("@SERVER", Server ?? "");
            OleDbDataReader rdr = cmd.ExecuteReader();
            if (rdr.RecordsAffected == 0)
            {
                rdr.Close();
                return false;
            }
            else
            {
                rdr.Close();
                return true;
            }

        }

        /// <summary>
        /// Replaces the stored detail rows of this ID_SPRAVKA with the three lists: each table is
        /// cleared and then refilled with one INSERT per list item. Any exception stops the work
        /// and returns false, including Substring on a CODE_RAZDEL shorter than four characters.
        /// Tables already cleared or refilled stay that way, since no transaction is used.
        /// </summary>
        private bool InsertRows()
        {
            bool rc = false;
            try
            {
                //Delete BA
                string strSql = "DELETE FROM SPRAVKA_5_ROW_BA WHERE ID_SPRAVKA = " + ID_SPRAVKA;
                OleDbCommand cmd = new OleDbCommand(strSql, FStart.Gds._OleCon2007);
                // The delete runs even when the list is null or empty, so saving with no rows of a
                // kind removes every stored row of that kind.
                cmd.ExecuteNonQuery();
                //Insert BA
                if (ListDataBA != null && ListDataBA.Count > 0)
                {
                    foreach (Class_Spravka_Data_R a in ListDataBA)
                    {
                        Class_Spravka_Data_R data = (Class_Spravka_Data_R)a;

                        // ID_SPRAVKA and the three year sums are concatenated as literals, the
                        // sums with their decimal comma turned into a point. The six code columns
                        // and COMMENT use ? placeholders bound by position.
                        strSql = "INSERT INTO SPRAVKA_5_ROW_BA (ID_SPRAVKA, CODE_GLAVA, CODE_RAZDEL, CODE_PODRAZDEL, CODE_STATIA, CODE_VID, CODE_KOSGU, SUM_YEAR1, SUM_YEAR2, SUM_YEAR3, COMMENT) VALUES (" +
                            ID_SPRAVKA +
                            ", ?, ?, ?, ?, ?, ?" +
                            "," + data.SUM_YEAR1.ToString().Replace(",", ".") +
                            "," + data.SUM_YEAR2.ToString().Replace(",", ".") +
                            "," + data.SUM_YEAR3.ToString().Replace(",", ".") +
                            ", ?" +
                            ")";

                        cmd = new OleDbCommand(strSql, FStart.Gds._OleCon2007);
                        cmd.Parameters.AddWithValue("@CODE_GLAVA", data.CODE_GLAVA ?? "");
                        // The joined code is split back into its two columns, so "0104" gives
                        // CODE_RAZDEL "01" and CODE_PODRAZDEL "04". CODE_RAZDEL is not coalesced,
                        // so a null one throws and InsertRows returns false.
                        cmd.Parameters.AddWithValue("@CODE_RAZDEL", data.CODE_RAZDEL.Substring(0, 2));
                        cmd.Parameters.AddWithValue("@CODE_PODRAZDEL", data.CODE_RAZDEL.Substring(2, 2));
                        cmd.Parameters.AddWithValue("@CODE_STATIA", data.CODE_STATIA ?? "");
                        cmd.Parameters.AddWithValue("@CODE_VID", data.CODE_VID ?? "");
                        cmd.Parameters.AddWithValue("@CODE_KOSGU", data.CODE_KOSGU ?? "");
                        cmd.Parameters.AddWithValue("@COMMENT", data.COMMENT ?? "");
                        cmd.ExecuteNonQuery();
                    }
                }

                //Delete LBO
                strSql = "DELETE FROM SPRAVKA_5_ROW_LBO WHERE ID_SPRAVKA = " + ID_SPRAVKA;
                cmd = new OleDbCommand(strSql, FStart.Gds._OleCon2007);
                cmd.ExecuteNonQuery();
                //Insert LBO
                if (ListDataLBO != null && ListDataLBO.Count > 0)
                {
                    foreach (Class_Spravka_Data_R a in ListDataLBO)
                    {
                        Class_Spravka_Data_R data = (Class_Spravka_Data_R)a;

                        strSql = "INSERT INTO SPRAVKA_5_ROW_LBO (ID_SPRAVKA, CODE_GLAVA, CODE_RAZDEL, CODE_PODRAZDEL, CODE_STATIA, CODE_VID, CODE_KOSGU, SUM_YEAR1, SUM_YEAR2, SUM_YEAR3, COMMENT) VALUES (" +
                            ID_SPRAVKA +
                            ", ?, ?, ?, ?, ?, ?" +
                            "," + data.SUM_YEAR1.ToString().Replace(",", ".") +
                            "," + data.SUM_YEAR2.ToString().Replace(",", ".") +
                            "," + data.SUM_YEAR3.ToString().Replace(",", ".") +
                            ", ?" +
                            ")";

                        cmd = new OleDbCommand(strSql, FStart.Gds._OleCon2007);
                        cmd.Parameters.AddWithValue("@CODE_GLAVA", data.CODE_GLAVA ?? "");
                        cmd.Parameters.AddWithValue("@CODE_RAZDEL", data.CODE_RAZDEL.Substring(0, 2));
                        cmd.Parameters.AddWithValue("@CODE_PODRAZDEL", data.CODE_RAZDEL.Substring(2, 2));
                        cmd.Parameters.AddWithValue("@CODE_STATIA", data.CODE_STATIA ?? "");
                        cmd.Parameters.AddWithValue("@CODE_VID", data.CODE_VID ?? "");
                        cmd.Parameters.AddWithValue("@CODE_KOSGU", data.CODE_KOSGU ?? "");
                        cmd.Parameters.AddWithValue("@COMMENT", data.COMMENT ?? "");
                        cmd.ExecuteNonQuery();
                    }
                }
                //Delete IST
                strSql = "DELETE FROM SPRAVKA_5_ROW_IST WHERE ID_SPRAVKA = " + ID_SPRAVKA;
                cmd = new OleDbCommand(strSql, FStart.Gds._OleCon2007);
                cmd.ExecuteNonQuery();
                //Insert IST
                if (ListDataIST != null && ListDataIST.Count > 0)
                {
                    //Добавляем в табл. источники
                    foreach (Class_Spravka_Data_IST a in ListDataIST)
                    {
                        Class_Spravka_Data_IST data = (Class_Spravka_Data_IST)a;

                        // Only three values are bound here, glava, source code and comment, in
                        // that order.
                        strSql = "INSERT INTO SPRAVKA_5_ROW_IST (ID_SPRAVKA, CODE_GLAVA, CODE_IST, SUM_YEAR1, SUM_YEAR2, SUM_YEAR3, COMMENT) VALUES (" +
                            ID_SPRAVKA +
                            ", ?, ?" +
                            ", " + data.SUM_YEAR1.ToString().Replace(",", ".") +
                            "," + data.SUM_YEAR2.ToString().Replace(",", ".") +
                            "," + data.SUM_YEAR3.ToString().Replace(",", ".") +
                            ", ?" +
                            ")";

                        cmd = new OleDbCommand(strSql, FStart.Gds._OleCon2007);
                        cmd.Parameters.AddWithValue("@CODE_GLAVA", data.CODE_GLAVA ?? "");
                        cmd.Parameters.AddWithValue("@CODE_IST", data.CODE_IST ?? "");
                        cmd.Parameters.AddWithValue("@COMMENT", data.COMMENT ?? "");
                        cmd.ExecuteNonQuery();
                    }
                }
                rc = true;
            }
            catch
            {
                rc = false;
            }
            return rc;
        }

        /// <summary>
        /// Builds one string from the stored header and grouped detail rows and returns the int
        /// that ElPacketAnswer.Cls_CRC16.CalcCRC16 computes from it. The data is read from the
        /// database, not from the lists in memory, so unsaved edits do not change the result. The
        /// order of the parts and their number formats fix the string, so reordering any step gives
        /// a different number for the same document.
        /// </summary>
        public int MakeKsSpravka()
        {
            int rc = 0;
            string buf = "";

            string strSql = "SELECT * FROM SPRAVKA_5_INFO WHERE ID_SPRAVKA = " + ID_SPRAVKA.ToString();
            OleDbCommand cmd = new OleDbCommand(strSql, FStart.Gds._OleCon2007);
            OleDbDataReader rdr = cmd.ExecuteReader();
            while (rdr.Read())
            {
                // The header part joins glava, print date as yyyy-MM-dd, year, number, department,
                // change type, basis text, question and additional info, with no separators.
                buf = rdr["CODE_GLAVA"].ToString();
                buf += ((DateTime)rdr["DATE_FORPRINT"]).ToString("yyyy-MM-dd"); //Date
                buf += rdr["CURRENT_YEAR"].ToString();
                buf += rdr["NUM_SPRAVKA"].ToString();//Number
                buf += rdr["CODE_DEP"].ToString();
                buf += rdr["CODE_VIDIZM"].ToString();
                buf += rdr["OSNOVANIE"].ToString();
                buf += rdr["CODE_QUESTION"].ToString();
                buf += rdr["CODE_DOP_INFO"].ToString();
            }
            rdr.Close();


            // BA rows are summed per section, subsection, CODE_STATIA and CODE_VID, ignoring
            // CODE_KOSGU. Groups come in code order, so the string does not depend on the order in
            // which rows were stored.
            strSql = "SELECT CODE_RAZDEL, CODE_PODRAZDEL, CODE_STATIA, CODE_VID, SUM(SUM_YEAR1) AS SUM_YEAR1, SUM(SUM_YEAR2) AS SUM_YEAR2, SUM(SUM_YEAR3) AS SUM_YEAR3 FROM SPRAVKA_5_ROW_BA WHERE ID_SPRAVKA = " + ID_SPRAVKA.ToString() + " GROUP BY CODE_RAZDEL, CODE_PODRAZDEL, CODE_STATIA, CODE_VID ORDER BY CODE_RAZDEL, CODE_PODRAZDEL, CODE_STATIA, CODE_VID";
            cmd = new OleDbCommand(strSql, FStart.Gds._OleCon2007);
            rdr = cmd.ExecuteReader();
            if (rdr.HasRows)
            {
                while (rdr.Read())
                {
                    buf += rdr["CODE_RAZDEL"].ToString() + rdr["CODE_PODRAZDEL"].ToString();
                    buf += rdr["CODE_STATIA"].ToString();
                    buf += rdr["CODE_VID"].ToString();
                    // Each sum is multiplied by 10 and formatted without decimals, so 12.34
                    // becomes 123.4 and then "123", and 0 gives "0".
                    buf += (System.Convert.ToDecimal(rdr["SUM_YEAR1"]) * 10m).ToString("##0");
                    buf += (System.Convert.ToDecimal(rdr["SUM_YEAR2"]) * 10m).ToString("##0");
                    buf += (System.Convert.ToDecimal(rdr["SUM_YEAR3"]) * 10m).ToString("##0");
                }
            }
            rdr.Close();
            // LBO rows are grouped one level deeper than BA, by CODE_KOSGU as well.
            strSql = "SELECT CODE_RAZDEL, CODE_PODRAZDEL, CODE_STATIA, CODE_VID, CODE_KOSGU, SUM(SUM_YEAR1) AS SUM_YEAR1, SUM(SUM_YEAR2) AS SUM_YEAR2, SUM(SUM_YEAR3) AS SUM_YEAR3 FROM SPRAVKA_5_ROW_LBO WHERE ID_SPRAVKA = " + ID_SPRAVKA.ToString() + " GROUP BY CODE_RAZDEL, CODE_PODRAZDEL, CODE_STATIA, CODE_VID, CODE_KOSGU ORDER BY CODE_RAZDEL, CODE_PODRAZDEL, CODE_STATIA, CODE_VID, CODE_KOSGU";
            cmd = new OleDbCommand(strSql, FStart.Gds._OleCon2007);
            rdr = cmd.ExecuteReader();
            if (rdr.HasRows)
            {
                while (rdr.Read())
                {
                    buf += rdr["CODE_RAZDEL"].ToString() + rdr["CODE_PODRAZDEL"].ToString();
                    buf += rdr["CODE_STATIA"].ToString();
                    buf += rdr["CODE_VID"].ToString();
                    buf += rdr["CODE_KOSGU"].ToString();
                    buf += (System.Convert.ToDecimal(rdr["SUM_YEAR1"]) * 10m).ToString("##0");
                    buf += (System.Convert.ToDecimal(rdr["SUM_YEAR2"]) * 10m).ToString("##0");
                    buf += (System.Convert.ToDecimal(rdr["SUM_YEAR3"]) * 10m).ToString("##0");
                }
            }
            rdr.Close();
            // Source rows are summed per CODE_IST.
            strSql = "SELECT CODE_IST, SUM(SUM_YEAR1) AS SUM_YEAR1, SUM(SUM_YEAR2) AS SUM_YEAR2, SUM(SUM_YEAR3) AS SUM_YEAR3 FROM SPRAVKA_5_ROW_IST WHERE ID_SPRAVKA = " + ID_SPRAVKA.ToString() + " GROUP BY CODE_IST ORDER BY CODE_IST";
            cmd = new OleDbCommand(strSql, FStart.Gds._OleCon2007);
            rdr = cmd.ExecuteReader();
            if (rdr.HasRows)
            {
                while (rdr.Read())
                {
                    buf += rdr["CODE_IST"].ToString();
                    buf += (System.Convert.ToDecimal(rdr["SUM_YEAR1"]) * 10m).ToString("##0");
                    buf += (System.Convert.ToDecimal(rdr["SUM_YEAR2"]) * 10m).ToString("##0");
                    buf += (System.Convert.ToDecimal(rdr["SUM_YEAR3"]) * 10m).ToString("##0");
                }
            }
            rdr.Close();

            rc = ElPacketAnswer.Cls_CRC16.CalcCRC16(buf);
            return rc;
        }

        /// <summary>
        /// Calls Read(false), which may also lock the document, then builds three DataTables from
        /// the lists and shows a FastReport template. BA and LBO rows are rolled up into a flat
        /// list with one total per distinct code at each level, each named from its KLK_ table, and
        /// IST rows are expanded with their parent sources from SPR_IST. The result of Read is not
        /// checked, so when it returns false the fields and lists are printed as they were.
        /// </summary>
        public void Print()
        {
            Read(false);
            #region Read DATA BA
            // pageId ends as the number of the last section that has rows: 1 for BA, 2 for LBO, 3
            // for IST. It picks the template, and 0 ends Print with no report.
            int pageId = 0;
            DataTable DATA_BA = new DataTable("BA");
            DATA_BA.Columns.Add(new DataColumn("NAME"));
            DATA_BA.Columns.Add(new DataColumn("CODE_RAZDEL"));
            DATA_BA.Columns.Add(new DataColumn("CODE_PODRAZDEL"));
            DATA_BA.Columns.Add(new DataColumn("CODE_STATIA"));
            DATA_BA.Columns.Add(new DataColumn("CODE_VID"));
            DATA_BA.Columns.Add(new DataColumn("SUM_YEAR1"));
            DATA_BA.Columns.Add(new DataColumn("SUM_YEAR2"));
            DATA_BA.Columns.Add(new DataColumn("SUM_YEAR3"));

            List<dataR_Print> lBA = new List<dataR_Print>();
            // Each BA row adds its sums to five totals, creating any that are missing: a grand
            // total coded "00", its section, section plus subsection, that plus CODE_STATIA, and
            // that plus CODE_VID. A row 0104 with statia S, vid V and 10 in year 1 adds 10 to the
            // totals "00", "01", "0104", "0104"+S and "0104"+S+V.
            if (ListDataBA != null && ListDataBA.Count > 0)
            {
                pageId = 1;
                foreach (Class_Spravka_Data_R _ba in ListDataBA)
                {
                    #region Раздел Итог
                    // The grand total has CODE_RAZDEL "00", empty other codes and an empty name.
                    int idx = lBA.FindIndex(c => c.CODE_RAZDEL == "00");
                    if (idx != -1)
                    {
                        lBA[idx].SUM_YEAR1 += _ba.SUM_YEAR1;
                        lBA[idx].SUM_YEAR2 += _ba.SUM_YEAR2;
                        lBA[idx].SUM_YEAR3 += _ba.SUM_YEAR3;
                    }
                    else
                    {
                        dataR_Print i = new dataR_Print();
                        i.CODE_RAZDEL = "00";
                        i.CODE_PODRAZDEL = "";
                        i.CODE_STATIA = "";
                        i.CODE_VID = "";
                        i.NAME = "";
                        i.SUM_YEAR1 = _ba.SUM_YEAR1;
                        i.SUM_YEAR2 = _ba.SUM_YEAR2;
                        i.SUM_YEAR3 = _ba.SUM_YEAR3;
                        lBA.Add(i);
                    }
                    #endregion
                    #region ПодРаздел
                    // FindIndex returns the first match. A section total is always added before
                    // any deeper row of the same section, so matching on CODE_RAZDEL alone finds
                    // the section total.
                    idx = lBA.FindIndex(c => c.CODE_RAZDEL == _ba.CODE_RAZDEL.Substring(0, 2));
                    if (idx != -1)
                    {
                        lBA[idx].SUM_YEAR1 += (decimal)_ba.SUM_YEAR1;
                        lBA[idx].SUM_YEAR2 += (decimal)_ba.SUM_YEAR2;
                        lBA[idx].SUM_YEAR3 += (decimal)_ba.SUM_YEAR3;
                    }
                    else
                    {
                        dataR_Print i = new dataR_Print();
                        i.CODE_RAZDEL = _ba.CODE_RAZDEL.Substring(0, 2);
                        i.CODE_PODRAZDEL = "";
                        i.CODE_STATIA = "";
                        i.CODE_VID = "";

                        string strSql = "SELECT F_NAME_RAZDEL FROM KLK_RAZDEL WHERE CODE_RAZDEL = ? and KLK_RAZDEL.SIGN_DELETE = 'W'";
                        OleDbCommand cmd = new OleDbCommand(strSql, FStart.Gds._OleCon2007);
                        // The section name is looked up under the section code followed by "00",
                        // only among KLK_RAZDEL rows with SIGN_DELETE 'W'. With no match the name
                        // stays empty; with several matches the last one read wins.
                        cmd.Parameters.AddWithValue("@CODE_RAZDEL", _ba.CODE_RAZDEL.Substring(0, 2) + "00");
                        OleDbDataReader reader = cmd.ExecuteReader();
                        if (reader.HasRows) while (reader.Read()) { i.NAME = reader["F_NAME_RAZDEL"].ToString(); } else i.NAME = "";
                        reader.Close();

                        i.SUM_YEAR1 = _ba.SUM_YEAR1;
                        i.SUM_YEAR2 = _ba.SUM_YEAR2;
                        i.SUM_YEAR3 = _ba.SUM_YEAR3;
                        lBA.Add(i);
                    }
                    #endregion
                    #region Раздел
                    // Deeper totals are matched on the joined codes. The section total's empty
                    // CODE_PODRAZDEL keeps it from matching a four-character code.
                    idx = lBA.FindIndex(c => c.CODE_RAZDEL + c.CODE_PODRAZDEL == _ba.CODE_RAZDEL);
                    if (idx != -1)
                    {
                        lBA[idx].SUM_YEAR1 += (decimal)_ba.SUM_YEAR1;
                        lBA[idx].SUM_YEAR2 += (decimal)_ba.SUM_YEAR2;
                        lBA[idx].SUM_YEAR3 += (decimal)_ba.SUM_YEAR3;
                    }
                    else
                    {
                        dataR_Print i = new dataR_Print();
                        i.CODE_RAZDEL = _ba.CODE_RAZDEL.Substring(0, 2);
                        i.CODE_PODRAZDEL = _ba.CODE_RAZDEL.Substring(2, 2);
                        i.CODE_STATIA = "";
                        i.CODE_VID = "";

                        string strSql = "SELECT F_NAME_RAZDEL FROM KLK_RAZDEL WHERE CODE_RAZDEL = ? and KLK_RAZDEL.SIGN_DELETE = 'W'";
                        OleDbCommand cmd = new OleDbCommand(strSql, FStart.Gds._OleCon2007);
                        cmd.Parameters.AddWithValue("@CODE_RAZDEL", _ba.CODE_RAZDEL);
                        OleDbDataReader reader = cmd.ExecuteReader();
                        if (reader.HasRows) while (reader.Read()) { i.NAME = reader["F_NAME_RAZDEL"].ToString(); } else i.NAME = "";
                        reader.Close();

                        i.SUM_YEAR1 = _ba.SUM_YEAR1;
                        i.SUM_YEAR2 = _ba.SUM_YEAR2;
                        i.SUM_YEAR3 = _ba.SUM_YEAR3;
                        lBA.Add(i);
                    }
                    #endregion
                    #region Статья
                    // The subsection total has an empty CODE_STATIA, so it cannot match here, and
                    // this total is added before the vid totals that share its codes.
                    idx = lBA.FindIndex(c => c.CODE_RAZDEL + c.CODE_PODRAZDEL == _ba.CODE_RAZDEL && c.CODE_STATIA == _ba.CODE_STATIA);
                    if (idx != -1)
                    {
                        lBA[idx].SUM_YEAR1 += (decimal)_ba.SUM_YEAR1;
                        lBA[idx].SUM_YEAR2 += (decimal)_ba.SUM_YEAR2;
                        lBA[idx].SUM_YEAR3 += (decimal)_ba.SUM_YEAR3;
                    }
                    else
                    {
                        dataR_Print i = new dataR_Print();
                        i.CODE_RAZDEL = _ba.CODE_RAZDEL.Substring(0, 2);
                        i.CODE_PODRAZDEL = _ba.CODE_RAZDEL.Substring(2, 2);
                        i.CODE_STATIA = _ba.CODE_STATIA;
                        i.CODE_VID = "";

                        string strSql = "SELECT F_NAME_STATIA FROM KLK_STATIA WHERE CODE_STATIA = ? and KLK_STATIA.SIGN_DELETE = 'W'";
                        OleDbCommand cmd = new OleDbCommand(strSql, FStart.Gds._OleCon2007);
                        cmd.Parameters.AddWithValue("@CODE_STATIA", _ba.CODE_STATIA ?? "");
                        OleDbDataReader reader = cmd.ExecuteReader();
                        if (reader.HasRows) while (reader.Read()) { i.NAME = reader["F_NAME_STATIA"].ToString(); } else i.NAME = "";
                        reader.Close();

                        i.SUM_YEAR1 = _ba.SUM_YEAR1;
                        i.SUM_YEAR2 = _ba.SUM_YEAR2;
                        i.SUM_YEAR3 = _ba.SUM_YEAR3;
                        lBA.Add(i);
                    }
                    #endregion
                    #region Вид
                    idx = lBA.FindIndex(c => c.CODE_RAZDEL + c.CODE_PODRAZDEL == _ba.CODE_RAZDEL && c.CODE_STATIA == _ba.CODE_STATIA && c.CODE_VID == _ba.CODE_VID);
                    if (idx != -1)
                    {
                        lBA[idx].SUM_YEAR1 += (decimal)_ba.SUM_YEAR1;
                        lBA[idx].SUM_YEAR2 += (decimal)_ba.SUM_YEAR2;
                        lBA[idx].SUM_YEAR3 += (decimal)_ba.SUM_YEAR3;
                    }
                    else
                    {
                        dataR_Print i = new dataR_Print();
                        i.CODE_RAZDEL = _ba.CODE_RAZDEL.Substring(0, 2);
                        i.CODE_PODRAZDEL = _ba.CODE_RAZDEL.Substring(2, 2);
                        i.CODE_STATIA = _ba.CODE_STATIA;
                        i.CODE_VID = _ba.CODE_VID;

                        string strSql = "SELECT F_NAME_VID FROM KLK_VID WHERE CODE_VID = ? and KLK_VID.SIGN_DELETE = 'W'";
                        OleDbCommand cmd = new OleDbCommand(strSql, FStart.Gds._OleCon2007);
                        cmd.Parameters.AddWithValue("@CODE_VID", _ba.CODE_VID ?? "");
                        OleDbDataReader reader = cmd.ExecuteReader();
                        if (reader.HasRows) while (reader.Read()) { i.NAME = reader["F_NAME_VID"].ToString(); } else i.NAME = "";
                        reader.Close();

                        i.SUM_YEAR1 = _ba.SUM_YEAR1;
                        i.SUM_YEAR2 = _ba.SUM_YEAR2;
                        i.SUM_YEAR3 = _ba.SUM_YEAR3;
                        lBA.Add(i);
                    }
                    #endregion
                }

                // LINQ OrderBy is stable and each later OrderBy re-sorts the whole sequence, so
                // the last key, the joined codes, decides the order and earlier keys only settle
                // ties. A parent's joined code is a prefix of its children's, so every total comes
                // before its detail, and "00" comes first.
                lBA = lBA.OrderBy(c => c.CODE_RAZDEL).OrderBy(c => c.CODE_RAZDEL + c.CODE_PODRAZDEL).OrderBy(c => c.CODE_RAZDEL + c.CODE_PODRAZDEL + c.CODE_STATIA).OrderBy(c => c.CODE_RAZDEL + c.CODE_PODRAZDEL + c.CODE_STATIA + c.CODE_VID).ToList();
                DATA_BA.Rows.Clear();
                foreach (dataR_Print _ba in lBA)
                {
                    #region Формирование строки БК
                    DataRow row = DATA_BA.NewRow();
                    // Sums become text with one decimal and group separators from the current
                    // culture, so 1234567.89 shows as 1,234,567.9 under a culture with comma
                    // groups and a point decimal.
                    row.ItemArray = new object[8]{   _ba.NAME, 
                                                         _ba.CODE_RAZDEL,
                                                         _ba.CODE_PODRAZDEL,
                                                         _ba.CODE_STATIA,
                                                         _ba.CODE_VID,
                                                         _ba.SUM_YEAR1.ToString("#,##0.0"),
                                                         _ba.SUM_YEAR2.ToString("#,##0.0"),
                                                         _ba.SUM_YEAR3.ToString("#,##0.0")};
                    DATA_BA.Rows.Add(row);
                    #endregion
                }
            }

            #endregion
            #region Read DATA LBO
            // The LBO table has one more column than BA, CODE_KOSGU, so its rows take nine values.
            DataTable DATA_LBO = new DataTable("LBO");
            DATA_LBO.Columns.Add(new DataColumn("NAME"));
            DATA_LBO.Columns.Add(new DataColumn("CODE_RAZDEL"));
            DATA_LBO.Columns.Add(new DataColumn("CODE_PODRAZDEL"));
            DATA_LBO.Columns.Add(new DataColumn("CODE_STATIA"));
            DATA_LBO.Columns.Add(new DataColumn("CODE_VID"));
            DATA_LBO.Columns.Add(new DataColumn("CODE_KOSGU"));
            DATA_LBO.Columns.Add(new DataColumn("SUM_YEAR1"));
            DATA_LBO.Columns.Add(new DataColumn("SUM_YEAR2"));
            DATA_LBO.Columns.Add(new DataColumn("SUM_YEAR3"));

            List<dataR_Print> lLBO = new List<dataR_Print>();
            // LBO rows go through the same five total levels as BA, followed by a CODE_KOSGU row
            // and that code's parent chain.
            if (ListDataLBO != null && ListDataLBO.Count > 0)
            {
                pageId = 2;
                foreach (Class_Spravka_Data_R _lbo in ListDataLBO)
                {
                    #region Раздел Итог
                    int idx = lLBO.FindIndex(c => c.CODE_RAZDEL == "00");
                    if (idx != -1)
                    {
                        lLBO[idx].SUM_YEAR1 += _lbo.SUM_YEAR1;
                        lLBO[idx].SUM_YEAR2 += _lbo.SUM_YEAR2;
                        lLBO[idx].SUM_YEAR3 += _lbo.SUM_YEAR3;
                    }
                    else
                    {
                        dataR_Print i = new dataR_Print();
                        i.CODE_RAZDEL = "00";
                        i.CODE_PODRAZDEL = "";
                        i.CODE_STATIA = "";
                        i.CODE_VID = "";
                        i.NAME = "";
                        i.SUM_YEAR1 = _lbo.SUM_YEAR1;
                        i.SUM_YEAR2 = _lbo.SUM_YEAR2;
                        i.SUM_YEAR3 = _lbo.SUM_YEAR3;
                        lLBO.Add(i);
                    }
                    #endregion
                    #region ПодРаздел
                    idx = lLBO.FindIndex(c => c.CODE_RAZDEL == _lbo.CODE_RAZDEL.Substring(0, 2));
                    if (idx != -1)
                    {
                        lLBO[idx].SUM_YEAR1 += (decimal)_lbo.SUM_YEAR1;
                        lLBO[idx].SUM_YEAR2 += (decimal)_lbo.SUM_YEAR2;
                        lLBO[idx].SUM_YEAR3 += (decimal)_lbo.SUM_YEAR3;
                    }
                    else
                    {
                        dataR_Print i = new dataR_Print();
                        i.CODE_RAZDEL = _lbo.CODE_RAZDEL.Substring(0, 2);
                        i.CODE_PODRAZDEL = "";
                        i.CODE_STATIA = "";
                        i.CODE_VID = "";
                        i.CODE_KOSGU = "";

                        string strSql = "SELECT F_NAME_RAZDEL FROM KLK_RAZDEL WHERE CODE_RAZDEL = ? and KLK_RAZDEL.SIGN_DELETE = 'W'";
                        OleDbCommand cmd = new OleDbCommand(strSql, FStart.Gds._OleCon2007);
                        cmd.Parameters.AddWithValue("@CODE_RAZDEL", _lbo.CODE_RAZDEL.Substring(0, 2) + "00");
                        OleDbDataReader reader = cmd.ExecuteReader();
                        if (reader.HasRows) while (reader.Read()) { i.NAME = reader["F_NAME_RAZDEL"].ToString(); } else i.NAME = "";
                        reader.Close();

                        i.SUM_YEAR1 = _lbo.SUM_YEAR1;
                        i.SUM_YEAR2 = _lbo.SUM_YEAR2;
                        i.SUM_YEAR3 = _lbo.SUM_YEAR3;
                        lLBO.Add(i);
                    }
                    #endregion
                    #region Раздел
                    idx = lLBO.FindIndex(c => c.CODE_RAZDEL + c.CODE_PODRAZDEL == _lbo.CODE_RAZDEL);
                    if (idx != -1)
                    {
                        lLBO[idx].SUM_YEAR1 += (decimal)_lbo.SUM_YEAR1;
                        lLBO[idx].SUM_YEAR2 += (decimal)_lbo.SUM_YEAR2;
                        lLBO[idx].SUM_YEAR3 += (decimal)_lbo.SUM_YEAR3;
                    }
                    else
                    {
                        dataR_Print i = new dataR_Print();
                        i.CODE_RAZDEL = _lbo.CODE_RAZDEL.Substring(0, 2);
                        i.CODE_PODRAZDEL = _lbo.CODE_RAZDEL.Substring(2, 2);
                        i.CODE_STATIA = "";
                        i.CODE_VID = "";
                        i.CODE_KOSGU = "";

                        string strSql = "SELECT F_NAME_RAZDEL FROM KLK_RAZDEL WHERE CODE_RAZDEL = ? and KLK_RAZDEL.SIGN_DELETE = 'W'";
                        OleDbCommand cmd = new OleDbCommand(strSql, FStart.Gds._OleCon2007);
                        cmd.Parameters.AddWithValue("@CODE_RAZDEL", _lbo.CODE_RAZDEL);
                        OleDbDataReader reader = cmd.ExecuteReader();
                        if (reader.HasRows) while (reader.Read()) { i.NAME = reader["F_NAME_RAZDEL"].ToString(); } else i.NAME = "";
                        reader.Close();

                        i.SUM_YEAR1 = _lbo.SUM_YEAR1;
                        i.SUM_YEAR2 = _lbo.SUM_YEAR2;
                        i.SUM_YEAR3 = _lbo.SUM_YEAR3;
                        lLBO.Add(i);
                    }
                    #endregion
                    #region Статья
                    idx = lLBO.FindIndex(c => c.CODE_RAZDEL + c.CODE_PODRAZDEL == _lbo.CODE_RAZDEL && c.CODE_STATIA == _lbo.CODE_STATIA);
                    if (idx != -1)
                    {
                        lLBO[idx].SUM_YEAR1 += (decimal)_lbo.SUM_YEAR1;
                        lLBO[idx].SUM_YEAR2 += (decimal)_lbo.SUM_YEAR2;
                        lLBO[idx].SUM_YEAR3 += (decimal)_lbo.SUM_YEAR3;
                    }
                    else
                    {
                        dataR_Print i = new dataR_Print();
                        i.CODE_RAZDEL = _lbo.CODE_RAZDEL.Substring(0, 2);
                        i.CODE_PODRAZDEL = _lbo.CODE_RAZDEL.Substring(2, 2);
                        i.CODE_STATIA = _lbo.CODE_STATIA;
                        i.CODE_VID = "";
                        i.CODE_KOSGU = "";

                        string strSql = "SELECT F_NAME_STATIA FROM KLK_STATIA WHERE CODE_STATIA = ? and KLK_STATIA.SIGN_DELETE = 'W'";
                        OleDbCommand cmd = new OleDbCommand(strSql, FStart.Gds._OleCon2007);
                        cmd.Parameters.AddWithValue("@CODE_STATIA", _lbo.CODE_STATIA ?? "");
                        OleDbDataReader reader = cmd.ExecuteReader();
                        if (reader.HasRows) while (reader.Read()) { i.NAME = reader["F_NAME_STATIA"].ToString(); } else i.NAME = "";
                        reader.Close();

                        i.SUM_YEAR1 = _lbo.SUM_YEAR1;
                        i.SUM_YEAR2 = _lbo.SUM_YEAR2;
                        i.SUM_YEAR3 = _lbo.SUM_YEAR3;
                        lLBO.Add(i);
                    }
                    #endregion
                    #region Вид
                    idx = lLBO.FindIndex(c => c.CODE_RAZDEL + c.CODE_PODRAZDEL == _lbo.CODE_RAZDEL && c.CODE_STATIA == _lbo.CODE_STATIA && c.CODE_VID == _lbo.CODE_VID);
                    if (idx != -1)
                    {
                        lLBO[idx].SUM_YEAR1 += (decimal)_lbo.SUM_YEAR1;
                        lLBO[idx].SUM_YEAR2 += (decimal)_lbo.SUM_YEAR2;
                        lLBO[idx].SUM_YEAR3 += (decimal)_lbo.SUM_YEAR3;
                    }
                    else
                    {
                        dataR_Print i = new dataR_Print();
                        i.CODE_RAZDEL = _lbo.CODE_RAZDEL.Substring(0, 2);
                        i.CODE_PODRAZDEL = _lbo.CODE_RAZDEL.Substring(2, 2);
                        i.CODE_STATIA = _lbo.CODE_STATIA;
                        i.CODE_VID = _lbo.CODE_VID;
                        i.CODE_KOSGU = "";

                        string strSql = "SELECT F_NAME_VID FROM KLK_VID WHERE CODE_VID = ? and KLK_VID.SIGN_DELETE = 'W'";
                        OleDbCommand cmd = new OleDbCommand(strSql, FStart.Gds._OleCon2007);
                        cmd.Parameters.AddWithValue("@CODE_VID", _lbo.CODE_VID ?? "");
                        OleDbDataReader reader = cmd.ExecuteReader();
                        if (reader.HasRows) while (reader.Read()) { i.NAME = reader["F_NAME_VID"].ToString(); } else i.NAME = "";
                        reader.Close();

                        i.SUM_YEAR1 = _lbo.SUM_YEAR1;
                        i.SUM_YEAR2 = _lbo.SUM_YEAR2;
                        i.SUM_YEAR3 = _lbo.SUM_YEAR3;
                        lLBO.Add(i);
                    }
                    #endregion
                    #region KOSGU
                    {
                        // Unlike the levels above, a CODE_KOSGU row is added for every LBO row
                        // without looking for an existing one, so two LBO rows with the same codes
                        // give two rows. The name comes from KLK_KOSGU.
                        dataR_Print i = new dataR_Print();
                        i.CODE_RAZDEL = _lbo.CODE_RAZDEL.Substring(0, 2);
                        i.CODE_PODRAZDEL = _lbo.CODE_RAZDEL.Substring(2, 2);
                        i.CODE_STATIA = _lbo.CODE_STATIA;
                        i.CODE_VID = _lbo.CODE_VID;
                        i.CODE_KOSGU = _lbo.CODE_KOSGU;

                        string strSql = "SELECT F_NAME_KOSGU FROM KLK_KOSGU WHERE CODE_KOSGU = ? and KLK_KOSGU.SIGN_DELETE = 'W'";
                        OleDbCommand cmd = new OleDbCommand(strSql, FStart.Gds._OleCon2007);
                        cmd.Parameters.AddWithValue("@CODE_KOSGU", _lbo.CODE_KOSGU ?? "");
                        OleDbDataReader reader = cmd.ExecuteReader();
                        if (reader.HasRows) while (reader.Read()) { i.NAME = reader["F_NAME_KOSGU"].ToString(); } else i.NAME = "";
                        reader.Close();

                        i.SUM_YEAR1 = _lbo.SUM_YEAR1;
                        i.SUM_YEAR2 = _lbo.SUM_YEAR2;
                        i.SUM_YEAR3 = _lbo.SUM_YEAR3;
                        lLBO.Add(i);

                        // Walks up SPR_KOSGU, where CODE_KOSGU_H is the parent of CODE_KOSGU,
                        // adding the row's sums to a total for each ancestor under the same
                        // section, CODE_STATIA and CODE_VID. The walk stops when the parent is
                        // "900" or no parent row exists. For a code K whose parent is P, and P
                        // whose parent is 900, one total for P is created or increased before the
                        // loop ends. The LEFT JOIN leaves the name empty when KLK_KOSGU lacks the
                        // parent.
                        bool flg = true;
                        string CODE = _lbo.CODE_KOSGU;
                        while (flg)
                        {
                            strSql = "SELECT SPR_KOSGU.CODE_KOSGU_H, KLK_KOSGU.F_NAME_KOSGU FROM SPR_KOSGU LEFT JOIN KLK_KOSGU ON KLK_KOSGU.CODE_KOSGU = SPR_KOSGU.CODE_KOSGU_H WHERE SPR_KOSGU.CODE_KOSGU = ?";
                            cmd = new OleDbCommand(strSql, FStart.Gds._OleCon2007);
                            cmd.Parameters.AddWithValue("@CODE_KOSGU", CODE ?? "");
                            reader = cmd.ExecuteReader();
                            if (reader.HasRows)
                            {
                                while (reader.Read())
                                {
                                    CODE = reader["CODE_KOSGU_H"].ToString();
                                    if (CODE == "900") { flg = false; break; }
                                    // The lambda reads CODE as it is at this call, which is the
                                    // parent just read.
                                    idx = lLBO.FindIndex(c => c.CODE_RAZDEL + c.CODE_PODRAZDEL == _lbo.CODE_RAZDEL && c.CODE_STATIA == _lbo.CODE_STATIA && c.CODE_VID == _lbo.CODE_VID && c.CODE_KOSGU == CODE);

                                    if (idx != -1)
                                    {
                                        lLBO[idx].SUM_YEAR1 += (decimal)_lbo.SUM_YEAR1;
                                        lLBO[idx].SUM_YEAR2 += (decimal)_lbo.SUM_YEAR2;
                                        lLBO[idx].SUM_YEAR3 += (decimal)_lbo.SUM_YEAR3;
                                    }
                                    else
                                    {
                                        i = new dataR_Print();
                                        i.CODE_RAZDEL = _lbo.CODE_RAZDEL.Substring(0, 2);
                                        i.CODE_PODRAZDEL = _lbo.CODE_RAZDEL.Substring(2, 2);
                                        i.CODE_STATIA = _lbo.CODE_STATIA;
                                        i.CODE_VID = _lbo.CODE_VID;
                                        i.CODE_KOSGU = CODE;
                                        i.NAME = reader["F_NAME_KOSGU"].ToString();

                                        i.SUM_YEAR1 = _lbo.SUM_YEAR1;
                                        i.SUM_YEAR2 = _lbo.SUM_YEAR2;
                                        i.SUM_YEAR3 = _lbo.SUM_YEAR3;
                                        lLBO.Add(i);
                                    }
                                }
                            }
                            else
                            {
                                flg = false;
                            }
                            reader.Close();
                        }

                    }
                    #endregion
                }

                if (CURRENT_YEAR >= 2013)
                {
                    // This is the same stable chain of sorts as for BA; the final key is all five
                    // codes joined, so the vid total, with an empty CODE_KOSGU, comes before its
                    // CODE_KOSGU rows.
                    lLBO = lLBO.OrderBy(c => c.CODE_RAZDEL)
                        .OrderBy(c => c.CODE_RAZDEL + c.CODE_PODRAZDEL)
                        .OrderBy(c => c.CODE_RAZDEL + c.CODE_PODRAZDEL + c.CODE_STATIA)
                        .OrderBy(c => c.CODE_RAZDEL + c.CODE_PODRAZDEL + c.CODE_STATIA + c.CODE_VID)
                        .OrderBy(c => c.CODE_RAZDEL + c.CODE_PODRAZDEL + c.CODE_STATIA + c.CODE_VID + c.CODE_KOSGU)
                        .ToList();
                    DATA_LBO.Rows.Clear();
                    // Rows whose CODE_KOSGU is "200" fall into an empty branch, and rows with
                    // "999" are skipped with continue, so neither reaches DATA_LBO. Every other
                    // row is added, and a row with "210" is preceded by a label row reading "из
                    // них:" with all other columns null.
                    for (int i = 0; i < lLBO.Count; i++)
                    {
                        #region Формирование строки БК
                        //Не выполняем иерархию для группы КОСГУ (200) 
                        if (lLBO[i].CODE_KOSGU == "200")
                        {

                        }
                        //И для 999
                        else if (lLBO[i].CODE_KOSGU == "999")
                        {
                            continue;
                        }
                        else
                        {
                            if (lLBO[i].CODE_KOSGU == "210")
                            {
                                DataRow rowI = DATA_LBO.NewRow();
                                rowI.ItemArray = new object[9]{   "из них:", 
                                                         null,
                                                         null,
                                                         null,
                                                         null,
                                                         null,
                                                         null,
                                                         null,
                                                         null};
                                DATA_LBO.Rows.Add(rowI);
                            }
                            DataRow row = DATA_LBO.NewRow();
                            row.ItemArray = new object[9]{   lLBO[i].NAME, 
                                                         lLBO[i].CODE_RAZDEL,
                                                         lLBO[i].CODE_PODRAZDEL,
                                                         lLBO[i].CODE_STATIA,
                                                         lLBO[i].CODE_VID,
                                                         lLBO[i].CODE_KOSGU,
                                                         lLBO[i].SUM_YEAR1.ToString("#,##0.0"),
                                                         lLBO[i].SUM_YEAR2.ToString("#,##0.0"),
                                                         lLBO[i].SUM_YEAR3.ToString("#,##0.0")};
                            DATA_LBO.Rows.Add(row);
                        }

                        #endregion
                    }
                }
                else
                {
                    // Before 2013 every total is printed in the same sorted order, including the
                    // "200" and "999" rows.
                    lLBO = lLBO.OrderBy(c => c.CODE_RAZDEL)
                        .OrderBy(c => c.CODE_RAZDEL + c.CODE_PODRAZDEL)
                        .OrderBy(c => c.CODE_RAZDEL + c.CODE_PODRAZDEL + c.CODE_STATIA)
                        .OrderBy(c => c.CODE_RAZDEL + c.CODE_PODRAZDEL + c.CODE_STATIA + c.CODE_VID)
                        .OrderBy(c => c.CODE_RAZDEL + c.CODE_PODRAZDEL + c.CODE_STATIA + c.CODE_VID + c.CODE_KOSGU)
                        .ToList();
                    DATA_LBO.Rows.Clear();
                    foreach (dataR_Print _lbo in lLBO)
                    {
                        #region Формирование строки БК
                        DataRow row = DATA_LBO.NewRow();
                        row.ItemArray = new object[9]{   _lbo.NAME, 
                                                         _lbo.CODE_RAZDEL,
                                                         _lbo.CODE_PODRAZDEL,
                                                         _lbo.CODE_STATIA,
                                                         _lbo.CODE_VID,
                                                         _lbo.CODE_KOSGU,
                                                         _lbo.SUM_YEAR1.ToString("#,##0.0"),
                                                         _lbo.SUM_YEAR2.ToString("#,##0.0"),
                                                         _lbo.SUM_YEAR3.ToString("#,##0.0")};
                        DATA_LBO.Rows.Add(row);
                        #endregion
                    }
                }
            }
            #endregion
            #region Read DATA_IST
            DataTable DATA_IST = new DataTable("IST");
            DATA_IST.Columns.Add(new DataColumn("NAME_IST"));
            DATA_IST.Columns.Add(new DataColumn("CODE_IST"));
            DATA_IST.Columns.Add(new DataColumn("SUM_YEAR1"));
            DATA_IST.Columns.Add(new DataColumn("SUM_YEAR2"));
            DATA_IST.Columns.Add(new DataColumn("SUM_YEAR3"));
            // Each source row becomes a leaf entry, and then its ancestors from SPR_IST are added
            // or increased. New ancestors are inserted at the leaf's index inst, which is not
            // updated, so each higher ancestor lands in front of the one inserted before it. For
            // leaf L with parent P and grandparent G the list reads G, P, L, and TREE grows from L
            // to P-L to G-P-L.
            if (ListDataIST != null && ListDataIST.Count > 0)
            {
                pageId = 3;
                List<dataIst_Print> lIst = new List<dataIst_Print>();
                int inst = 0;
                foreach (Class_Spravka_Data_IST _ist in ListDataIST)
                {

                    dataIst_Print _il = new dataIst_Print();

                    _il.CODE_IST = _ist.CODE_IST;
                    // This name lookup does not filter on SIGN_DELETE, unlike the parent query
                    // below.
                    string strSql = "SELECT F_NAME_IST FROM KLK_IST WHERE CODE_IST = ?";
                    OleDbCommand cmd = new OleDbCommand(strSql, FStart.Gds._OleCon2007);
                    cmd.Parameters.AddWithValue("@CODE_IST", _ist.CODE_IST ?? "");
                    OleDbDataReader reader = cmd.ExecuteReader();
                    if (reader.HasRows) while (reader.Read()) { _il.NAME_IST = reader["F_NAME_IST"].ToString(); } else _il.NAME_IST = "";
                    reader.Close();

                    _il.SUM_YEAR1 = _ist.SUM_YEAR1;
                    _il.SUM_YEAR2 = _ist.SUM_YEAR2;
                    _il.SUM_YEAR3 = _ist.SUM_YEAR3;
                    _il.TREE = _ist.CODE_IST;
                    lIst.Add(_il);
                    inst = lIst.Count - 1;
                    bool flg = true;
                    string CODE = _ist.CODE_IST;
                    string tree = CODE;
                    while (flg)
                    {

                        // The SIGN_DELETE filter applies to the joined KLK_IST, so a parent with
                        // no KLK_IST row marked 'W' returns no row and ends the walk. An empty
                        // parent code ends it too.
                        strSql = "SELECT SPR_IST.CODE_IST_H, KLK_IST.F_NAME_IST FROM SPR_IST LEFT JOIN KLK_IST ON KLK_IST.CODE_IST = SPR_IST.CODE_IST_H WHERE SPR_IST.CODE_IST = ? and KLK_IST.SIGN_DELETE = 'W'";
                        cmd = new OleDbCommand(strSql, FStart.Gds._OleCon2007);
                        cmd.Parameters.AddWithValue("@CODE_IST", CODE ?? "");
                        reader = cmd.ExecuteReader();
                        if (reader.HasRows)
                        {
                            _il = new dataIst_Print();

                            while (reader.Read())
                            {
                                CODE = reader["CODE_IST_H"].ToString();
                                if (CODE == "") { flg = false; break; }

                                // An ancestor already in the list, whether from this leaf or an
                                // earlier one, only has the leaf's sums added. Leaves are never
                                // merged, so two rows with the same CODE_IST give two leaf
                                // entries.
                                int idx = lIst.FindIndex(c => c.CODE_IST == reader["CODE_IST_H"].ToString());

                                if (idx != -1)
                                {
                                    lIst[idx].SUM_YEAR1 += (decimal)_ist.SUM_YEAR1;
                                    lIst[idx].SUM_YEAR2 += (decimal)_ist.SUM_YEAR2;
                                    lIst[idx].SUM_YEAR3 += (decimal)_ist.SUM_YEAR3;
                                }
                                else
                                {
                                    _il = new dataIst_Print();
                                    _il.NAME_IST = reader["F_NAME_IST"].ToString();
                                    _il.CODE_IST = reader["CODE_IST_H"].ToString();
                                    _il.SUM_YEAR1 = _ist.SUM_YEAR1;
                                    _il.SUM_YEAR2 = _ist.SUM_YEAR2;
                                    _il.SUM_YEAR3 = _ist.SUM_YEAR3;
                                    tree = _il.CODE_IST + "-" + tree;
                                    _il.TREE = tree;
                                    if (inst >= 0) lIst.Insert(inst, _il); else lIst.Insert(0, _il);
                                }
                            }
                        }
                        else
                        {
                            flg = false;
                        }
                        reader.Close();
                    }
                }
                // Rows are written in list order: the order of ListDataIST, with ancestors
                // inserted ahead of the leaves that brought them in. No sort is applied.
                DATA_IST.Rows.Clear();
                foreach (dataIst_Print _ist in lIst)
                {
                    #region Формирование строки Источников
                    DataRow row = DATA_IST.NewRow();
                    row.ItemArray = new object[5]   {_ist.NAME_IST,
                                                         _ist.CODE_IST,
                                                         _ist.SUM_YEAR1.ToString("#,##0.0"),
                                                         _ist.SUM_YEAR2.ToString("#,##0.0"),
                                                         _ist.SUM_YEAR3.ToString("#,##0.0")};
                    DATA_IST.Rows.Add(row);
                    #endregion
                }
            }
            #endregion
            #region Make Print
            if (pageId == 0) return;
            FastReport.Report report = new FastReport.Report();

            // The template is chosen by the last section with rows, yet all three tables are
            // registered below, so any template can use any of them.
            switch (pageId)
            {
                case 1: report.Load(Application.StartupPath + @"\Rep\REP_SPR_5_BA.frx"); break;
                case 2: report.Load(Application.StartupPath + @"\Rep\REP_SPR_5_BA_LBO.frx"); break;
                case 3: report.Load(Application.StartupPath + @"\Rep\REP_SPR_5_IST.frx"); break;
            }

            // The template's first connection is pointed at FStart.Gds._ConnectStr, so the
            // template needs at least one connection.
            report.Dictionary.Connections[0].ConnectionString = FStart.Gds._ConnectStr;
            report.RegisterData(DATA_BA, "BA");
            report.RegisterData(DATA_LBO, "LBO");
            report.RegisterData(DATA_IST, "IST");

            FastReport.ReportPage Page = (FastReport.ReportPage)report.Pages[0];
            // Bands named DataBA, DataLBO and DataIst are bound by index 0, 1 and 2, which relies
            // on the dictionary holding BA, LBO and IST in that order.
            for (int p = 0; p <= Page.Bands.Count - 1; p++)
            {
                if (Page.Bands[p].Name == "DataBA") { ((FastReport.DataBand)Page.Bands[p]).DataSource = report.Dictionary.DataSources[0]; }
                if (Page.Bands[p].Name == "DataLBO") { ((FastReport.DataBand)Page.Bands[p]).DataSource = report.Dictionary.DataSources[1]; }
                if (Page.Bands[p].Name == "DataIst") { ((FastReport.DataBand)Page.Bands[p]).DataSource = report.Dictionary.DataSources[2]; }
            }
            report.SetParameterValue("ID_SPRAVKA", ID_SPRAVKA);
            // The control number is computed from the rows stored in the database, not from the
            // tables just built.
            report.SetParameterValue("KONTR_CHISLO", MakeKsSpravka().ToString());
            report.SetParameterValue("VersionPrg", System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString().Trim());
            // The basis text is built from whichever parts are present: basis "X" with a date and
            // number "12" gives "X от " plus the date as dd.MM.yyyy plus " № 12". OSNOVANIE and
            // NUM_OSNOVANIE must not be null here, which holds after a successful Read because it
            // fills them through ToString.
            string strOsn = "";
            if (OSNOVANIE.Trim() != "") strOsn = OSNOVANIE;
            if (DATE_OSNOVANIE != null) strOsn = strOsn + " от " + DATE_OSNOVANIE.Value.ToString("dd.MM.yyyy");
            if (NUM_OSNOVANIE.Trim() != "") strOsn = strOsn + " № " + NUM_OSNOVANIE.Trim();
            report.SetParameterValue("OSN", strOsn);
            report.Show();
            report.Dispose();

            #endregion
        }

        /// <summary>
        /// Checks the stored status, not the field, and returns true when it is one of the codes in
        /// _st. Otherwise it shows a message with the number held in this object and the stored
        /// status name, and returns false. When no header row exists it returns false without a
        /// message.
        /// </summary>
        public bool CheckStatus(List<int> _st)
        {
            bool rc = false;
            string strSql = "SELECT SPRAVKA_5_INFO.ID_STATUS, SPR_STATUS_SPRAVKA.NAME_STATUS FROM SPRAVKA_5_INFO LEFT JOIN SPR_STATUS_SPRAVKA ON SPR_STATUS_SPRAVKA.ID_STATUS = SPRAVKA_5_INFO.ID_STATUS WHERE ID_SPRAVKA = " + ID_SPRAVKA;
            OleDbCommand cmd = new OleDbCommand(strSql, FStart.Gds._OleCon2007);
            OleDbDataReader rdr = cmd.ExecuteReader();
            if (rdr.Read())
            {
                if (_st.FindIndex(c => c == (int)rdr["ID_STATUS"]) != -1)
                {
                    rc = true;
                }
                else
                {
                    MessageBox.Show("Операция невозможна, т.к. справка № " + NUM_SPRAVKA + " находиться в статусе <<" + rdr["NAME_STATUS"] + ">>!", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    rc = false;
                }
            }
            rdr.Close();

            return rc;
        }

        /// <summary>
        /// Проверка на блокировку записи текущим пользователем
        /// </summary>
        /// <returns>true - если запись заблокирована, false - доступна к модификации</returns>
        public bool IsLock()
        {
            // The query returns a row only when ID_USER_LOCK is set and differs from the current
            // user's id, so a record locked by the current user counts as free. The locker's name
            // comes through a LEFT JOIN on SPR_USER.
            bool rc = false;
            String strSql = "SELECT SPR_USER.FIO FROM SPRAVKA_5_INFO LEFT JOIN  SPR_USER ON SPR_USER.ID_USER = SPRAVKA_5_INFO.ID_USER_LOCK WHERE ID_SPRAVKA = " + ID_SPRAVKA + " AND (ID_USER_LOCK IS NOT NULL AND ID_USER_LOCK <> " + FStart.GUser._Id_user + ")";
            OleDbCommand cmd = new OleDbCommand(strSql, FStart.Gds._OleCon2007);
            OleDbDataReader rdr = cmd.ExecuteReader();
            if (rdr.Read())
            {
                MessageBox.Show("Документ заблокирован пользователем - " + rdr["Fio"].ToString(), "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                rdr.Close();
                return true;
            }
            rdr.Close();
            return rc;
        }

        /// <summary>
        /// Метод блокирует запись от модификаций другими пользователям.
        /// </summary>
        /// <param name="_lock">0 - разблокировать запись, 1 - заблокировать запись</param>
        public void RecordLock(int _lock)
        {
            // Each of the values 0 and 1 adds its own SET clause: 0 clears ID_USER_LOCK and
            // DATE_LOCK, and 1 writes the current user id and today's date. The date is formatted
            // with the invariant culture, so the slashes in MM/dd/yyyy stay as written.
            string strSql = " UPdate SPRAVKA_5_INFO ";

            if (_lock == 0)
            {
                strSql = strSql + " Set ID_USER_LOCK = NULL, ";
                strSql = strSql + " DATE_LOCK = Null ";
            }
            if (_lock == 1)
            {
                strSql = strSql + " Set ID_USER_LOCK = " + FStart.GUser._Id_user + " , ";
                strSql = strSql + " Date_Lock = #" + DateTime.Now.ToString("MM/dd/yyyy", System.Globalization.CultureInfo.InvariantCulture) + "# ";
            }
            strSql = strSql + "  Where ID_SPRAVKA = " + ID_SPRAVKA;

            OleDbCommand cmd = new OleDbCommand(strSql, FStart.Gds._OleCon2007);
            // The command is disposed even when execution throws, and the exception still reaches
            // the caller.
            try { cmd.ExecuteNonQuery(); }
            finally { cmd.Dispose(); }
        }

        /// <summary>
        /// Returns false and shows a message at the first BA row whose absolute sum in any year is
        /// smaller than the absolute total of the LBO rows with the same joined section code,
        /// CODE_STATIA and CODE_VID. BA 100 against LBO rows of 60 and 50 fails, since 100 - 110
        /// &lt; 0, while BA -100 against an LBO total of -80 passes. The check runs only when both
        /// lists have rows. BA rows without LBO counterparts pass, and each BA row is compared on
        /// its own.
        /// </summary>
        public bool ControlBaVsLbo()
        {
            bool rc = true;

            if (ListDataBA != null && ListDataLBO != null && ListDataBA.Count > 0 && ListDataLBO.Count > 0)
            {
                // The grouping is a deferred LINQ query, so each ToList below runs it again over
                // the current ListDataLBO. CODE_KOSGU is set to the text "LBO" in the grouped
                // items and plays no part in the comparison.
                IEnumerable<Class_Spravka_Data_R> query =
                        from c in ListDataLBO
                        group c by new { c.CODE_RAZDEL, c.CODE_STATIA, c.CODE_VID } into g
                        select new Class_Spravka_Data_R{ ID_ROW = 0, ID_SPRAVKA = 0, COMMENT = "", CODE_GLAVA = FStart.GGlava._Code_Glava, CODE_RAZDEL = g.Key.CODE_RAZDEL, CODE_STATIA = g.Key.CODE_STATIA, CODE_VID = g.Key.CODE_VID, CODE_KOSGU = "LBO", SUM_YEAR1 = g.Sum(c => c.SUM_YEAR1), SUM_YEAR2 = g.Sum(c => c.SUM_YEAR2), SUM_YEAR3 = g.Sum(c => c.SUM_YEAR3) };

                foreach (Class_Spravka_Data_R _spr in ListDataBA)
                {
                    int idx = query.ToList<Class_Spravka_Data_R>().FindIndex(c => c.CODE_RAZDEL == _spr.CODE_RAZDEL && c.CODE_STATIA == _spr.CODE_STATIA && c.CODE_VID == _spr.CODE_VID);
                    if (idx != -1)
                    {
                        if (Math.Abs(_spr.SUM_YEAR1) - Math.Abs((decimal)(query.ToList<Class_Spravka_Data_R>()[idx].SUM_YEAR1)) < Convert.ToDecimal(0) ||
                            Math.Abs(_spr.SUM_YEAR2) - Math.Abs((decimal)(query.ToList<Class_Spravka_Data_R>()[idx].SUM_YEAR2)) < Convert.ToDecimal(0) ||
                            Math.Abs(_spr.SUM_YEAR3) - Math.Abs((decimal)(query.ToList<Class_Spravka_Data_R>()[idx].SUM_YEAR3)) < Convert.ToDecimal(0))
                        {
                            MessageBox.Show("По БК \"" + _spr.CODE_RAZDEL + " " + _spr.CODE_STATIA + " " + _spr.CODE_VID + "\" ЛБО превышает БА!\n Сохранение невозможно!", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            rc = false;
                            break;
                        }
                    }
                }

            }

            return rc;
        }

    }
}
