using System;
using System.Data.OleDb;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Data;
using System.Linq;

using System.Reflection;
using System.Globalization;

using FastReport;

namespace RR
{
    /// <summary>
    /// Класс описывает справку БК 14
    /// Справка для уменьшения бюджетных назначений
    /// </summary>
    public class Class_Spravka_14
    {
        #region Свойства
        /// <summary>
        /// Признак полного заполнения
        /// </summary>
        public bool IsFullFill = false;

        /// <summary>
        /// Признак справка в режиме просмотра
        /// </summary>
        public bool flgOnlyView = false;

        /// <summary>
        /// Уникальный номер справки
        /// </summary>
        public int ID_SPRAVKA = -1;

        /// <summary>
        /// В каком формате сохранена справка
        /// </summary>
        public string Server = TypeServer.TYPE_SERVER;

        /// <summary>
        /// Номер документа
        /// </summary>
        public int NUM_SPRAVKA;

        /// <summary>
        /// Код статуса справки
        /// </summary>
        public int ID_STATUS;

        /// <summary>
        /// Имя статуса
        /// </summary>
        public string NAME_STATUS;

        public int ID_BP;

        /// <summary>
        /// Текущий год для проекта
        /// </summary>
        public int CURRENT_YEAR = 0;

        /// <summary>
        /// Код ГРБС
        /// </summary>
        public string CODE_GLAVA;

        /// <summary>
        /// Код получателя
        /// </summary>
        public string CODE_SBP;

        /// <summary>
        /// Код программы
        /// </summary>
        public string CODE_GPRG;

        /// <summary>
        /// Код вида документа
        /// </summary>
        public string CODE_DEP;

        /// <summary>
        /// Название вида документа
        /// </summary>
        public string NAME_DEP;

        /// <summary>
        /// Дата создания подписки
        /// </summary>
        public DateTime DATE_CREATE;

        /// <summary>
        /// Дата формирования в расходном расписании
        /// </summary>
        public DateTime DATE_FORPRINT;

        /// <summary>
        /// Дата изменения статуса справки
        /// </summary>
        public DateTime? DATE_CHANGE_STATUS;

        /// <summary>
        /// ФИО исполнителя, создавшего справку
        /// </summary>
        public string FIO_EXECUTOR_CREATE;

        /// <summary>
        /// Должность исполнителя, создавшего справку
        /// </summary>
        public string POST_EXECUTOR_CREATE;

        /// <summary>
        /// ФИО начальника подразделения, для которого формируется справка
        /// </summary>
        public string FIO_CHIEF;

        /// <summary>
        /// Должность начальника подразделения, для которого формируется справка
        /// </summary>
        public string POST_CHIEF;

        /// <summary>
        /// ФИО начальника УФ
        /// </summary>
        public string FIO_MAIN_CHIEF;

        /// <summary>
        /// Должность начальника УФ
        /// </summary>
        public string POST_MAIN_CHIEF;

        /// <summary>
        /// ФИО исполнителя, внесшего изменения в справку
        /// </summary>
        public string FIO_EXECUTOR_CHANGE;

        /// <summary>
        /// Должность исполнителя, внесшего изменения в справку
        /// </summary>
        public string POST_EXECUTOR_CHANGE;

        /// <summary>
        /// Код вида изменения бюджетной росписи
        /// </summary>
        public string CODE_VIDIZM;

        /// <summary>
        /// Название вида изменения бюджетной росписи
        /// </summary>
        public string NAME_VIDIZM;

        /// <summary>
        /// Текст основания
        /// </summary>
        public string OSNOVANIE;

        /// <summary>
        /// Дата основания
        /// </summary>
        public DateTime? DATE_OSNOVANIE = default(DateTime?);

        /// <summary>
        /// Номер основания
        /// </summary>
        public string NUM_OSNOVANIE;

        /// <summary>
        /// Код существа вопроса
        /// </summary>
        public string CODE_QUESTION;

        /// <summary>
        /// Название существа вопроса
        /// </summary>
        public string NAME_QUESTION;

        /// <summary>
        /// Код дополнительная информация
        /// </summary>
        public string CODE_DOP_INFO;

        /// <summary>
        /// Название дополнительная информация
        /// </summary>
        public string NAME_DOP_INFO;

        /// <summary>
        /// Итого по части I БА
        /// </summary>
        public decimal BA_ITOGO_YEAR1;
        
        /// <summary>
        /// Итого по части I БА
        /// </summary>
        public decimal BA_ITOGO_YEAR2;

        /// <summary>
        /// Итого по части I БА
        /// </summary>
        public decimal BA_ITOGO_YEAR3;

        /// <summary>
        /// Итого по части II ИФ
        /// </summary>
        public decimal IST_ITOGO_YEAR1;

        /// <summary>
        /// Итого по части II ИФ
        /// </summary>
        public decimal IST_ITOGO_YEAR2;

        /// <summary>
        /// Итого по части II ИФ
        /// </summary>
        public decimal IST_ITOGO_YEAR3;

        /// <summary>
        /// Записи часть I справки
        /// </summary>
        public List<Class_Spravka_Data_R> ListDataPart_I = null;
        
        /// <summary>
        /// Записи часть II справки
        /// </summary>
        public List<Class_Spravka_Data_IST> ListDataPart_II = null;

        /// <summary>
        /// Описание к строке
        /// </summary>
        public string  COMMENT;

        #endregion

        /// <summary>
        /// Метод вызывается из формы "Расходное расписание" при принятии справки получателем
        /// Служит для сохранения в бд данных получателя 
        /// </summary>
        /// <param name="_pl">данные получателя</param>
        public void Conform(SpravkaConform_PodLica _pl)
        {
            // Acceptance is recorded only while the document is in status 1; for any other status
            // neither this object nor the table changes.
            if (ID_STATUS == 1)
            {
                // The in-memory status changes before the UPDATE runs, so if ExecuteNonQuery
                // throws, this object reports status 2 while the stored row still holds 1.
                ID_STATUS = 2;

                // The change date is built as a #MM/dd/yyyy# literal from three separately
                // formatted parts with literal slashes, so the current culture's date separator
                // never reaches the SQL text. The four ? marks are bound by position, so the
                // AddWithValue calls must stay in the order FIO_CHIEF, POST_CHIEF, FIO_MAIN_CHIEF,
                // POST_MAIN_CHIEF.
                string s = "UPDATE SPRAVKA_14_INFO SET ID_STATUS =  2, " +
                    "DATE_CHANGE_STATUS = #" + DateTime.Now.ToString("MM") + "/" + DateTime.Now.ToString("dd") + "/" + DateTime.Now.ToString("yyyy") + "#, " +
                    "FIO_CHIEF = ?, POST_CHIEF = ?, " +
                    "FIO_MAIN_CHIEF = ?, POST_MAIN_CHIEF = ?" +
                    " WHERE ID_SPRAVKA = " + ID_SPRAVKA.ToString();
                // ExecuteNonQuery needs the shared connection to be open already; this method does
                // not open it.
                OleDbCommand cmd = new OleDbCommand(s, FStart.Gds._OleCon2007);
                // A null value from _pl is stored as an empty string, the same value Respond
                // writes when it clears these four columns.
                cmd.Parameters.AddWithValue("?", _pl.FIO_CHIEF ?? "");
                cmd.Parameters.AddWithValue("?", _pl.POST_CHIEF ?? "");
                cmd.Parameters.AddWithValue("?", _pl.FIO_MAIN_CHIEF ?? "");
                cmd.Parameters.AddWithValue("?", _pl.POST_MAIN_CHIEF ?? "");
                // The affected row count is not checked: an ID_SPRAVKA that matches no row changes
                // nothing and raises no error.
                cmd.ExecuteNonQuery();

            }
        }
        
        /// <summary>
        /// Метод вызывается из формы "Расходное расписание" при отказе в справки получателем
        /// Для изменения статуса справки на "Отказано"
        /// </summary>
        public void Unload()
        {
            // Refusal applies only to a document already accepted (status 2); any other status is
            // left as it is.
            if (ID_STATUS == 2)
            {
                ID_STATUS = 3;
                // Only the status and change date are written; the chief names stored by Conform
                // stay in the row.
                string s = "UPDATE SPRAVKA_14_INFO SET ID_STATUS =  3, " +
                        "DATE_CHANGE_STATUS = #" + DateTime.Now.ToString("MM") + "/" + DateTime.Now.ToString("dd") + "/" + DateTime.Now.ToString("yyyy") + "# " + 
                        "WHERE ID_SPRAVKA = " + ID_SPRAVKA.ToString();
                OleDbCommand cmd = new OleDbCommand(s, FStart.Gds._OleCon2007);
                cmd.ExecuteNonQuery();

            }
        }

        /// <summary>
        /// Метод вызывается из формы "Контроль бюджетных назначений" при подтверждении справки главным распорядителем
        /// Для изменения статуса справки на "Подтверждено ГРБС" = 4
        /// </summary>
        public void Confirm()
        {
            // No status check is made here: any current status is overwritten with 4, so a caller
            // that needs a precondition must check first, for example with CheckStatus.
            ID_STATUS = 4;
            // ID_STATUS has just been set, so on success the stored status matches this object's
            // field.
            string s = "UPDATE SPRAVKA_14_INFO SET ID_STATUS =  " + ID_STATUS.ToString() +
                    ", DATE_CHANGE_STATUS = #" + DateTime.Now.ToString("MM") + "/" + DateTime.Now.ToString("dd") + "/" + DateTime.Now.ToString("yyyy") + "# " +       
                    "WHERE ID_SPRAVKA = " + ID_SPRAVKA.ToString();
            OleDbCommand cmd = new OleDbCommand(s, FStart.Gds._OleCon2007);
            cmd.ExecuteNonQuery(); 
        }

        /// <summary>
        /// Метод вызывается из формы "Контроль бюджетных назначений" при окончательном принятии справки на подразделении
        /// Для изменения статуса справки на "Окончательно утверждено" = 5
        /// </summary>
        public void Annual()
        {
            // Sets 5 from any current status without a check, the same way Confirm sets 4.
            ID_STATUS = 5;
            string s = "UPDATE SPRAVKA_14_INFO SET ID_STATUS =  " + ID_STATUS.ToString() +
                    ", DATE_CHANGE_STATUS = #" + DateTime.Now.ToString("MM") + "/" + DateTime.Now.ToString("dd") + "/" + DateTime.Now.ToString("yyyy") + "# " +
                    "WHERE ID_SPRAVKA = " + ID_SPRAVKA.ToString();
            OleDbCommand cmd = new OleDbCommand(s, FStart.Gds._OleCon2007);
            cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// Метод вызывается из формы "Контроль бюджетных назначений" при отправлении на доработки
        /// Удаляются данные получателя по справки
        /// Для изменения статуса справки на "Новое"
        /// </summary>
        public void Respond()
        {
            // Moves the stored row back to status 1 from any status and blanks the four chief
            // columns written by Conform, so the document can be accepted again. Only the table
            // changes: the ID_STATUS field of this object keeps its previous value until Read
            // runs.
            string s = "UPDATE SPRAVKA_14_INFO SET ID_STATUS =  1," +
                    "FIO_CHIEF = '', POST_CHIEF = '', FIO_MAIN_CHIEF = '', POST_MAIN_CHIEF = '', " +
                    "DATE_CHANGE_STATUS = #" + DateTime.Now.ToString("MM") + "/" + DateTime.Now.ToString("dd") + "/" + DateTime.Now.ToString("yyyy") + "# " +  
                    "WHERE ID_SPRAVKA = " + ID_SPRAVKA.ToString();
            OleDbCommand cmd = new OleDbCommand(s, FStart.Gds._OleCon2007);
            cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// Метод вызывается из формы "Расходное расписание" при удаления справки пользователем Справочников
        /// Служит для удаления справки с бд
        /// </summary>
        public bool Delete()
        {
            // Any exception in the three statements becomes false; statements that already ran
            // stay in effect, so a false result can leave the header gone while part rows remain.
            try
            {
                string s = "Delete From SPRAVKA_14_INFO Where ID_SPRAVKA = " + ID_SPRAVKA;
                OleDbCommand cmd = new OleDbCommand(s, FStart.Gds._OleCon2007);
                cmd.ExecuteNonQuery();

                s = "Delete From SPRAVKA_14_ROW_BA Where ID_SPRAVKA = " + ID_SPRAVKA;
                cmd = new OleDbCommand(s, FStart.Gds._OleCon2007);
                cmd.ExecuteNonQuery();

                s = "Delete From SPRAVKA_14_ROW_IST Where ID_SPRAVKA = " + ID_SPRAVKA;
                cmd = new OleDbCommand(s, FStart.Gds._OleCon2007);
                cmd.ExecuteNonQuery();

                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Процедура чтения справки из бд
        /// (в том числе и части I и II)
        /// </summary>
        /// <param name="aflgOnlyView">признак занят на просмотр справки</param>
        /// <returns>успешное/неуспешное чтение</returns>
        public bool Read(bool aflgOnlyView)
        {
            // The caller's view flag is stored first; the status read below can still force
            // view-only mode.
            flgOnlyView = aflgOnlyView;
            
            bool _res = false;
            // When another user holds the lock, IsLock shows a message and nothing is loaded: the
            // fields and lists keep their previous values and false is returned.
            if (IsLock()) return _res;
            
            // Sql для поиска
            string s = "Select " +
                "Head.NUM_SPRAVKA, Head.ID_STATUS, Head.CURRENT_YEAR, Head.CODE_GLAVA, Head.CODE_DEP, Head.CODE_GPRG, Head.CODE_SBP, Head.DATE_FORPRINT, Head.DATE_CHANGE_STATUS, " +
                "Head.FIO_EXECUTOR_CREATE, Head.POST_EXECUTOR_CREATE, Head.FIO_CHIEF, Head.POST_CHIEF, Head.FIO_MAIN_CHIEF, Head.POST_MAIN_CHIEF, " +
                "Head.FIO_EXECUTOR_CHANGE, Head.POST_EXECUTOR_CHANGE, Head.OSNOVANIE, Head.CODE_VIDIZM, Head.DATE_OSNOVANIE, Head.NUM_OSNOVANIE, " +
                "Head.CODE_QUESTION, Head.CODE_DOP_INFO, " +
                "Head.BA_ITOGO_YEAR1, Head.BA_ITOGO_YEAR2, Head.BA_ITOGO_YEAR3, " +
                "Head.IST_ITOGO_YEAR1, Head.IST_ITOGO_YEAR2, Head.IST_ITOGO_YEAR3, " +
                "Head.SERVER, " +
                "SPR_STATUS_SPRAVKA.NAME_STATUS, KLK_DEP.F_NAME_DEP AS NAME_DEP, KLK_VIDIZM.F_NAME_VIDIZM AS NAME_VIDIZM, KLK_QUESTION.F_NAME_QUESTION AS NAME_QUESTION, KLK_DOP_INFO.F_NAME_DOP_INFO AS NAME_DOP_INFO " +
                "From ((((SPRAVKA_14_INFO AS Head   LEFT JOIN " +
                "SPR_STATUS_SPRAVKA ON Head.ID_STATUS = SPR_STATUS_SPRAVKA.ID_STATUS) LEFT JOIN " +
                "KLK_DEP ON Head.CODE_DEP = KLK_DEP.CODE_DEP) LEFT JOIN " +
                "KLK_VIDIZM ON Head.CODE_VIDIZM = KLK_VIDIZM.CODE_VIDIZM) LEFT JOIN " +
                "KLK_QUESTION ON Head.CODE_QUESTION = KLK_QUESTION.CODE_QUESTION) LEFT JOIN " +
                "KLK_DOP_INFO ON Head.CODE_DOP_INFO = KLK_DOP_INFO.CODE_DOP_INFO " +
                "WHERE Head.ID_SPRAVKA=" + ID_SPRAVKA.ToString();
            // The LEFT JOINs fill NAME_STATUS, NAME_DEP, NAME_VIDIZM, NAME_QUESTION and
            // NAME_DOP_INFO; a code with no match in its lookup table still returns the header
            // row, just with an empty name.
            OleDbCommand cmd = new OleDbCommand(s, FStart.Gds._OleCon2007);
            OleDbDataReader dr = cmd.ExecuteReader();
            // _res becomes true only when the header row exists; without it both part queries are
            // skipped and the lists are not touched.
            if (dr.HasRows)
            {
                while (dr.Read())
                {
                    NUM_SPRAVKA = (int)dr["NUM_SPRAVKA"];
                    ID_STATUS = (int)dr["ID_STATUS"];
                    NAME_STATUS = dr["NAME_STATUS"].ToString();
                    Server = dr["SERVER"].ToString();
                    // Any status other than 1 makes the document read-only whatever the caller
                    // passed, and that also stops the lock being taken at the end.
                    if (ID_STATUS != 1)
                        flgOnlyView = true;

                    CODE_GLAVA = dr["CODE_GLAVA"].ToString();
                    CURRENT_YEAR = (int)dr["CURRENT_YEAR"];
                    CODE_DEP = dr["CODE_DEP"].ToString();
                    NAME_DEP = dr["NAME_DEP"].ToString();
                    CODE_GPRG = dr["CODE_GPRG"].ToString();
                    CODE_SBP = dr["CODE_SBP"].ToString();

                    // DATE_FORPRINT is cast directly, so a NULL in that column throws
                    // InvalidCastException.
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
                    // DBNull converts to an empty string, and that is how a missing base date is
                    // detected and kept as null.
                    if (dr["DATE_OSNOVANIE"].ToString() != "")
                        DATE_OSNOVANIE = (DateTime)dr["DATE_OSNOVANIE"];
                    else
                        DATE_OSNOVANIE = default(DateTime?);
                    NUM_OSNOVANIE = dr["NUM_OSNOVANIE"].ToString();
                    CODE_QUESTION = dr["CODE_QUESTION"].ToString();
                    NAME_QUESTION = dr["NAME_QUESTION"].ToString();
                    CODE_DOP_INFO = dr["CODE_DOP_INFO"].ToString();
                    NAME_DOP_INFO = dr["NAME_DOP_INFO"].ToString();
                    // Convert.ToDecimal throws on DBNull, so all six total columns must hold
                    // values in every stored header.
                    BA_ITOGO_YEAR1 = Convert.ToDecimal(dr["BA_ITOGO_YEAR1"]);
                    BA_ITOGO_YEAR2 = Convert.ToDecimal(dr["BA_ITOGO_YEAR2"]);
                    BA_ITOGO_YEAR3 = Convert.ToDecimal(dr["BA_ITOGO_YEAR3"]);
                    IST_ITOGO_YEAR1 = Convert.ToDecimal(dr["IST_ITOGO_YEAR1"]);
                    IST_ITOGO_YEAR2 = Convert.ToDecimal(dr["IST_ITOGO_YEAR2"]);
                    IST_ITOGO_YEAR3 = Convert.ToDecimal(dr["IST_ITOGO_YEAR3"]);
                }
                dr.Close();
                
                _res = true;
            }
                        
            if (_res)
            {
                // Часть I
                s = "Select * From SPRAVKA_14_ROW_BA WHERE ID_SPRAVKA = " + ID_SPRAVKA.ToString() + " ORDER BY CODE_RAZDEL, CODE_PODRAZDEL, CODE_STATIA, CODE_VID, CODE_KOSGU";
                // Rows come sorted by section, subsection, article, kind and KOSGU, and
                // ListDataPart_I keeps that order.
                cmd = new OleDbCommand(s, FStart.Gds._OleCon2007);
                dr = cmd.ExecuteReader();
                // The list is created only when rows exist; with none, ListDataPart_I keeps its
                // previous value, which is null on a fresh object, and InsertRows and Print both
                // treat null as an empty part.
                if (dr.HasRows)
                {
                    ListDataPart_I = new List<Class_Spravka_Data_R>();
                    ListDataPart_I.Clear();
                    while (dr.Read())
                    {
                        Class_Spravka_Data_R r = new Class_Spravka_Data_R();

                        r.ID_ROW = (int)dr["ID_ROW"];
                        r.ID_SPRAVKA = (int)dr["ID_SPRAVKA"];
                        r.CODE_GLAVA = dr["CODE_GLAVA"].ToString();
                        r.CODE_KOSGU = dr["CODE_KOSGU"].ToString();
                        // Section and subsection are joined into one code, e.g. "01" and "13" give
                        // "0113"; InsertRows splits it again after the second character, so it
                        // needs at least four characters.
                        r.CODE_RAZDEL = dr["CODE_RAZDEL"].ToString() + dr["CODE_PODRAZDEL"].ToString();
                        r.CODE_STATIA = dr["CODE_STATIA"].ToString();
                        r.CODE_VID = dr["CODE_VID"].ToString();
                        r.COMMENT = dr["COMMENT"].ToString();

                        r.SUM_YEAR1 = Convert.ToDecimal(dr["SUM_YEAR1"]);
                        r.SUM_YEAR2 = Convert.ToDecimal(dr["SUM_YEAR2"]);
                        r.SUM_YEAR3 = Convert.ToDecimal(dr["SUM_YEAR3"]);

                        ListDataPart_I.Add(r);
                    }
                }
                dr.Close();

                // Часть II
                s = "Select * From SPRAVKA_14_ROW_IST WHERE ID_SPRAVKA = " + ID_SPRAVKA.ToString() + " ORDER BY CODE_IST";
                cmd = new OleDbCommand(s, FStart.Gds._OleCon2007);
                dr = cmd.ExecuteReader();
                // As with part I, ListDataPart_II keeps its previous value when the document has
                // no part II rows.
                if (dr.HasRows)
                {
                    ListDataPart_II = new List<Class_Spravka_Data_IST>();
                    ListDataPart_II.Clear();
                    while (dr.Read())
                    {
                        //SPRAVKA_14_ROW_IST
                        //ID_ROW	ID_SPRAVKA	CODE_GLAVA	CODE_IST	SUM_YEAR1	SUM_YEAR2	SUM_YEAR3
                        Class_Spravka_Data_IST r = new Class_Spravka_Data_IST();

                        r.ID_ROW = (int)dr["ID_ROW"];
                        r.ID_SPRAVKA = (int)dr["ID_SPRAVKA"];
                        r.CODE_GLAVA = dr["CODE_GLAVA"].ToString();
                        r.CODE_IST = dr["CODE_IST"].ToString();
                        r.COMMENT = dr["COMMENT"].ToString();

                        r.SUM_YEAR1 = Convert.ToDecimal(dr["SUM_YEAR1"]);
                        r.SUM_YEAR2 = Convert.ToDecimal(dr["SUM_YEAR2"]);
                        r.SUM_YEAR3 = Convert.ToDecimal(dr["SUM_YEAR3"]);

                        ListDataPart_II.Add(r);
                    }
                }
                dr.Close();
            }
                        
            // The lock is taken only for a status-1 document opened for editing; nothing in Read
            // releases it, that is done by RecordLock(0).
            if (ID_STATUS == 1 && flgOnlyView == false)
                RecordLock(1);

            return _res;
        }
        
        /// <summary>
        /// Процедура сохранения справки в бд
        /// (в том числе и част I и II)
        /// </summary>
        public bool Write()
        {
            // Добавление для нового документа
            if (ID_SPRAVKA == -1)
            {
                // Insert sets ID_SPRAVKA from the new identity value, and the lock and row writes
                // below use it; if Insert fails, neither the lock nor any rows are written.
                if (Insert())
                {
                    //Блокировка записи на время редактирования
                    RecordLock(1);
                    // Write returns the result of the row writes, so a header that was saved can
                    // still yield false when a row insert fails.
                    return InsertRows();
        
                }
                else return false;
            }
            else
            {
                // Обновление для существующего
                if (Update())
                {
                    //Блокировка записи на время редактирования
                    RecordLock(1);
                    // Update returns false when no row has this ID_SPRAVKA, and then the lock and
                    // the rows are left untouched.
                    return InsertRows();
                }
                else return false;
            }            
        }

        /// <summary>
        /// Процедура добавления новой справки в бд
        /// </summary>
        /// <returns>признак записи успешно/не успешно</returns>
        private bool Insert()
        {

            // The base date is written into the SQL text as #MM/dd/yyyy# when present and as the
            // word null otherwise.
            string s_date_osnovanie = "";
            if ((DATE_OSNOVANIE.HasValue))
                s_date_osnovanie = "#" + DATE_OSNOVANIE.Value.ToString("MM") + "/" + DATE_OSNOVANIE.Value.ToString("dd") + "/" + DATE_OSNOVANIE.Value.ToString("yyyy") + "#";
            else
                s_date_osnovanie = "null";
            
            //Получение последнего максимального И номера документа
            string s_sql = "SELECT MAX(NUM_SPRAVKA) as ID_SPR FROM SPRAVKA_14_INFO";
            // The next document number is the current maximum plus one, e.g. 41 gives 42; MAX over
            // an empty table returns DBNull, which reads as an empty string, so numbering starts
            // at 1.
            OleDbCommand cmd = new OleDbCommand(s_sql, FStart.Gds._OleCon2007);
            OleDbDataReader dr = cmd.ExecuteReader();
            while (dr.Read())
            {
                if (dr["ID_SPR"].ToString() != "")
                    NUM_SPRAVKA = ((int)dr["ID_SPR"]) + 1;
                else
                    NUM_SPRAVKA = 1;
            }
            dr.Close();

            // A new document always starts in status 1 with DATE_CHANGE_STATUS null. CURRENT_YEAR
            // is sent quoted, both dates go in as literals, and each decimal total has its comma
            // turned into a point, e.g. 1234,5 becomes 1234.5, because decimal.ToString() follows
            // the current culture.
            s_sql = "INSERT INTO SPRAVKA_14_INFO (NUM_SPRAVKA, ID_STATUS, CURRENT_YEAR, CODE_GLAVA, CODE_DEP, CODE_SBP, CODE_GPRG, DATE_FORPRINT, DATE_CHANGE_STATUS, " +
                "FIO_EXECUTOR_CREATE, POST_EXECUTOR_CREATE, FIO_CHIEF, POST_CHIEF, FIO_MAIN_CHIEF, POST_MAIN_CHIEF, " +
                "FIO_EXECUTOR_CHANGE, POST_EXECUTOR_CHANGE, CODE_VIDIZM, OSNOVANIE, DATE_OSNOVANIE, NUM_OSNOVANIE, " +
                "CODE_QUESTION, CODE_DOP_INFO, " +
                "BA_ITOGO_YEAR1, BA_ITOGO_YEAR2, BA_ITOGO_YEAR3, IST_ITOGO_YEAR1, IST_ITOGO_YEAR2, IST_ITOGO_YEAR3, SERVER) VALUES (" +
                NUM_SPRAVKA.ToString() + ",1,'" + CURRENT_YEAR.ToString() + "', ?, ?, ?, ?, " +
                "#" + DATE_FORPRINT.ToString("MM") + "/" + DATE_FORPRINT.ToString("dd") + "/" + DATE_FORPRINT.ToString("yyyy") + "#, " +
                "null, ?, ?, " + 
                "?, ?, ?, ?, " + 
                "?, ?, ?, ?, " +
                s_date_osnovanie + ", " + 
                "?, ?, ?, " +
                BA_ITOGO_YEAR1.ToString().Replace(",", ".") + ", " + 
                BA_ITOGO_YEAR2.ToString().Replace(",", ".") + ", " + 
                BA_ITOGO_YEAR3.ToString().Replace(",", ".") + ", " + 
                IST_ITOGO_YEAR1.ToString().Replace(",", ".") + ", " + 
                IST_ITOGO_YEAR2.ToString().Replace(",", ".") + ", " + 
                IST_ITOGO_YEAR3.ToString().Replace(",", ".") + ", ?)";
            
            // OleDb binds ? marks by position, not by name: the 18 values below must follow the
            // placeholder order exactly, and a new column needs its value added at the matching
            // place.
            cmd = new OleDbCommand(s_sql, FStart.Gds._OleCon2007);
            // CODE_GLAVA is taken from the global FStart.GGlava, not from this object's CODE_GLAVA
            // field.
            cmd.Parameters.AddWithValue("?", FStart.GGlava._Code_Glava.ToString());
            cmd.Parameters.AddWithValue("?", CODE_DEP ?? "");
            cmd.Parameters.AddWithValue("?", CODE_SBP ?? "");
            cmd.Parameters.AddWithValue("?", CODE_GPRG ?? "");
            // The current user fills both the creator pair of columns and, further on, the changer
            // pair.
            cmd.Parameters.AddWithValue("?", FStart.GUser._Fio ?? "");
            cmd.Parameters.AddWithValue("?", FStart.GUser._Dolg ?? "");
            cmd.Parameters.AddWithValue("?", FIO_CHIEF ?? "");
            cmd.Parameters.AddWithValue("?", POST_CHIEF ?? "");
            cmd.Parameters.AddWithValue("?", FIO_MAIN_CHIEF ?? "");
            cmd.Parameters.AddWithValue("?", POST_MAIN_CHIEF ?? "");
            cmd.Parameters.AddWithValue("?", FStart.GUser._Fio ?? "");
            cmd.Parameters.AddWithValue("?", FStart.GUser._Dolg ?? "");
            cmd.Parameters.AddWithValue("?", CODE_VIDIZM ?? "");
            cmd.Parameters.AddWithValue("?", OSNOVANIE ?? "");
            cmd.Parameters.AddWithValue("?", NUM_OSNOVANIE ?? "");
            cmd.Parameters.AddWithValue("?", CODE_QUESTION ?? "");
            cmd.Parameters.AddWithValue("?", CODE_DOP_INFO ?? "");
            cmd.Parameters.AddWithValue("?", Server ?? "");
            // ExecuteReader is used so that RecordsAffected can be read; 0 means the header was
            // not stored and false is returned.
            OleDbDataReader _dr = cmd.ExecuteReader();
            if (_dr.RecordsAffected == 0) 
            { 
                _dr.Close();
                return false;
            }
            else
            {
                _dr.Close();

                //Получение ID созданного документа
                s_sql = "SELECT @@IDENTITY as ID_SPR";
                // @@IDENTITY returns the last identity value generated on this connection, so it
                // has to run on the same connection right after the INSERT.
                cmd = new OleDbCommand(s_sql, FStart.Gds._OleCon2007);
                _dr = cmd.ExecuteReader();
                // If nothing is read, ID_SPRAVKA falls back to -1, yet the method still returns
                // true.
                if (_dr.Read())
                    ID_SPRAVKA = (int)_dr["ID_SPR"];
                else
                    ID_SPRAVKA = -1;
                _dr.Close();

                return true;
            }
        }

        /// <summary>
        /// Процедура обновления данных справки в бд
        /// </summary>
        /// <returns>признак записи успешно/не успешно</returns>
        private bool Update()
        {
            // The base date is turned into a literal the same way Insert does it.
            string s_date_osnovanie = "";
            if ((DATE_OSNOVANIE.HasValue))
                s_date_osnovanie = "#" + DATE_OSNOVANIE.Value.ToString("MM") + "/" + DATE_OSNOVANIE.Value.ToString("dd") + "/" + DATE_OSNOVANIE.Value.ToString("yyyy") + "#";
            else
                s_date_osnovanie = "null";

            // Rewrites every header column except the creator pair and DATE_CHANGE_STATUS.
            // ID_STATUS, CURRENT_YEAR and the six totals are embedded from this object's fields,
            // so whatever status this object holds overwrites the stored one.
            string s_sql = "UPDATE SPRAVKA_14_INFO SET NUM_SPRAVKA = '" + NUM_SPRAVKA + "', ID_STATUS = " + ID_STATUS + ", CURRENT_YEAR = " + CURRENT_YEAR + ", " +
                "CODE_GLAVA = ?, CODE_DEP = ?, CODE_SBP = ?, " + "CODE_GPRG = ?, " +
                "DATE_FORPRINT = #" + DATE_FORPRINT.ToString("MM") + "/" + DATE_FORPRINT.ToString("dd") + "/" + DATE_FORPRINT.ToString("yyyy") + "#, " +
                "FIO_CHIEF = ?, POST_CHIEF = ?, FIO_MAIN_CHIEF = ?, POST_MAIN_CHIEF = ?, " +         
                "FIO_EXECUTOR_CHANGE = ?, POST_EXECUTOR_CHANGE = ?, CODE_VIDIZM = ?, OSNOVANIE = ?, " +
                "DATE_OSNOVANIE = " + s_date_osnovanie + ", NUM_OSNOVANIE = ?, CODE_QUESTION = ?, CODE_DOP_INFO = ?, " +
                "BA_ITOGO_YEAR1 = " + BA_ITOGO_YEAR1.ToString().Replace(",", ".") + ", " +
                "BA_ITOGO_YEAR2 = " + BA_ITOGO_YEAR2.ToString().Replace(",", ".") + ", " + 
                "BA_ITOGO_YEAR3 = " + BA_ITOGO_YEAR3.ToString().Replace(",", ".") + ", " + 
                "IST_ITOGO_YEAR1 = " + IST_ITOGO_YEAR1.ToString().Replace(",", ".") + ", " + 
                "IST_ITOGO_YEAR2 = " + IST_ITOGO_YEAR2.ToString().Replace(",", ".") + ", " + 
                "IST_ITOGO_YEAR3 = " + IST_ITOGO_YEAR3.ToString().Replace(",", ".") + ", " +
                "SERVER = ? " + 
                "WHERE ID_SPRAVKA = " + ID_SPRAVKA;

            // The 16 positional values below follow the order of the ? marks; the current user is
            // recorded as the one who changed the document.
            OleDbCommand cmd = new OleDbCommand(s_sql, FStart.Gds._OleCon2007);
            cmd.Parameters.AddWithValue("?", FStart.GGlava._Code_Glava.ToString());
            cmd.Parameters.AddWithValue("?", CODE_DEP ?? "");
            cmd.Parameters.AddWithValue("?", CODE_SBP ?? "");
            cmd.Parameters.AddWithValue("?", CODE_GPRG ?? "");
            cmd.Parameters.AddWithValue("?", FIO_CHIEF ?? "");
            cmd.Parameters.AddWithValue("?", POST_CHIEF ?? "");
            cmd.Parameters.AddWithValue("?", FIO_MAIN_CHIEF ?? "");
            cmd.Parameters.AddWithValue("?", POST_MAIN_CHIEF ?? "");
            cmd.Parameters.AddWithValue("?", FStart.GUser._Fio ?? "");
            cmd.Parameters.AddWithValue("?", FStart.GUser._Dolg ?? "");
            cmd.Parameters.AddWithValue("?", CODE_VIDIZM ?? "");
            cmd.Parameters.AddWithValue("?", OSNOVANIE ?? "");
            cmd.Parameters.AddWithValue("?", NUM_OSNOVANIE ?? "");
            cmd.Parameters.AddWithValue("?", CODE_QUESTION ?? "");
            cmd.Parameters.AddWithValue("?", CODE_DOP_INFO ?? "");
            cmd.Parameters.AddWithValue("?", Server ?? "");
            OleDbDataReader _dr = cmd.ExecuteReader();
            // No row with this ID_SPRAVKA gives 0 affected rows, and the method returns false.
            if (_dr.RecordsAffected == 0)
            {
                _dr.Close();
                return false;
            }
            else
            {
                _dr.Close();
                return true;
            }
        }

        /// <summary>
        /// Процедура записи строк в бд из листов записями для усечения записей, 
        /// для того чтобы все сгруппировать на сервере
        /// </summary>
        private bool InsertRows()
        {
            bool _res = false;
            try
            {
                // удаляем старые данные о части I
                string s_sql = "DELETE FROM SPRAVKA_14_ROW_BA WHERE ID_SPRAVKA = " + ID_SPRAVKA;
                OleDbCommand cmd = new OleDbCommand(s_sql, FStart.Gds._OleCon2007);
                cmd.ExecuteNonQuery();

                //Записываем новые данные по части I, если они есть
                if (ListDataPart_I != null && ListDataPart_I.Count > 0)
                {
                    foreach (Class_Spravka_Data_R r in ListDataPart_I)
                    {
                        // The sums go in as literals with the decimal comma replaced by a point;
                        // the codes and the comment are bound in the order of their ? marks.
                        s_sql = "INSERT INTO SPRAVKA_14_ROW_BA (ID_SPRAVKA, CODE_GLAVA, CODE_RAZDEL, CODE_PODRAZDEL, CODE_STATIA, CODE_VID, CODE_KOSGU, SUM_YEAR1, SUM_YEAR2, SUM_YEAR3, COMMENT) VALUES (" +
                                ID_SPRAVKA + ", ?, ?, ?, ?, ?, ?," +
                                r.SUM_YEAR1.ToString().Replace(",", ".") + "," +
                                r.SUM_YEAR2.ToString().Replace(",", ".") + "," +
                                r.SUM_YEAR3.ToString().Replace(",", ".") + ", ?)";
                        
                        cmd = new OleDbCommand(s_sql, FStart.Gds._OleCon2007);
                        cmd.Parameters.AddWithValue("?", r.CODE_GLAVA ?? "");
                        // CODE_RAZDEL holds section and subsection together, e.g. "0113" stores
                        // "01" and "13"; a shorter or null code throws, the catch returns false,
                        // and the rows inserted before it stay.
                        cmd.Parameters.AddWithValue("?", r.CODE_RAZDEL.Substring(0, 2));
                        cmd.Parameters.AddWithValue("?", r.CODE_RAZDEL.Substring(2, 2));
                        cmd.Parameters.AddWithValue("?", r.CODE_STATIA ?? "");
                        cmd.Parameters.AddWithValue("?", r.CODE_VID ?? "");
                        cmd.Parameters.AddWithValue("?", r.CODE_KOSGU ?? "");
                        cmd.Parameters.AddWithValue("?", r.COMMENT ?? "");
                        cmd.ExecuteNonQuery();
                    }
                }

                // удаляем старые данные о части II
                s_sql = "DELETE FROM SPRAVKA_14_ROW_IST WHERE ID_SPRAVKA = " + ID_SPRAVKA;
                // Part II is replaced the same way: delete all rows of this document, then insert
                // each list entry.
                cmd = new OleDbCommand(s_sql, FStart.Gds._OleCon2007);
                cmd.ExecuteNonQuery();

                //Записываем новые данные по части II, если они есть
                if (ListDataPart_II != null && ListDataPart_II.Count > 0)
                {
                    foreach (Class_Spravka_Data_IST r in ListDataPart_II)
                    {
                        s_sql = "INSERT INTO SPRAVKA_14_ROW_IST (ID_SPRAVKA, CODE_GLAVA, CODE_IST, SUM_YEAR1, SUM_YEAR2, SUM_YEAR3, COMMENT) VALUES (" +
                                ID_SPRAVKA + ", ?, ?, " +
                                r.SUM_YEAR1.ToString().Replace(",", ".") + "," +
                                r.SUM_YEAR2.ToString().Replace(",", ".") + "," +
                                r.SUM_YEAR3.ToString().Replace(",", ".") + ", ?)";
                        cmd = new OleDbCommand(s_sql, FStart.Gds._OleCon2007);
                        cmd.Parameters.AddWithValue("?", r.CODE_GLAVA ?? "");
                        cmd.Parameters.AddWithValue("?", r.CODE_IST ?? "");
                        cmd.Parameters.AddWithValue("?", r.COMMENT ?? "");
                        cmd.ExecuteNonQuery();
                    }
                }

                // Reached only when every delete and insert succeeded; an exception leaves the
                // statements already run in place and gives false.
                _res = true;
            } 
            catch
            {
                _res = false;
            }

            return _res;
        }

        #region  Контрольные суммы
        /// <summary>
        /// Рассчитывает и возвращает контрольную сумму слова
        /// </summary>
        /// <returns>int</returns>
        public int MakeKsSpravka()
        {
            int _res = 0;
            string s_sql = "";

            string s = "SELECT SPRAVKA_14_INFO.*, BA.CODE_RAZDEL, BA.CODE_PODRAZDEL, BA.CODE_STATIA, BA.CODE_VID " +
                        "FROM (SPRAVKA_14_INFO LEFT JOIN SPRAVKA_14_ROW_BA AS BA ON (SPRAVKA_14_INFO.ID_SPRAVKA = BA.ID_SPRAVKA)) WHERE SPRAVKA_14_INFO.ID_SPRAVKA = " + ID_SPRAVKA.ToString();
            
            OleDbCommand cmd = new OleDbCommand(s, FStart.Gds._OleCon2007);
            OleDbDataReader dr = cmd.ExecuteReader();
            // When the header is missing, the string stays empty here and only the part sums below
            // feed the checksum.
            if (dr.Read())
            {
                s_sql = dr["CODE_SBP"].ToString();
                s_sql += dr["CODE_GLAVA"].ToString();
                // DATE_FORPRINT is fixed to yyyy-MM-dd, so this text does not depend on the
                // culture; a NULL date throws.
                s_sql += ((DateTime)dr["DATE_FORPRINT"]).ToString("yyyy-MM-dd");
                s_sql += dr["CURRENT_YEAR"].ToString().Trim();
                s_sql += dr["CODE_DEP"].ToString().Trim();
                s_sql += dr["CODE_VIDIZM"].ToString().Trim();
                s_sql += dr["CODE_GPRG"].ToString().Trim();

                s_sql += dr["CODE_RAZDEL"].ToString().Trim();
                s_sql += dr["CODE_PODRAZDEL"].ToString().Trim();
                s_sql += dr["CODE_STATIA"].ToString().Trim();
                s_sql += dr["CODE_VID"].ToString().Trim();

                // Every "20" is removed from the question code before it is appended, e.g. "1205"
                // gives "15".
                s_sql += dr["CODE_QUESTION"].ToString().Replace("20", "").Trim();

                s_sql += dr["OSNOVANIE"].ToString();
                // A missing base date adds nothing to the string.
                if (dr["DATE_OSNOVANIE"].ToString() != "")
                    s_sql += ((DateTime)dr["DATE_OSNOVANIE"]).ToString("yyyy-MM-dd");

                s_sql += dr["NUM_OSNOVANIE"].ToString();
            }
            dr.Close();


            // КОСГУ данные по части I
            s = "SELECT CODE_KOSGU, SUM(SUM_YEAR1) AS SUM_YEAR1, SUM(SUM_YEAR2) AS SUM_YEAR2, SUM(SUM_YEAR3) AS SUM_YEAR3 " +
                "FROM SPRAVKA_14_ROW_BA WHERE ID_SPRAVKA = " + ID_SPRAVKA.ToString() + " GROUP BY CODE_KOSGU ORDER BY CODE_KOSGU";
            cmd = new OleDbCommand(s, FStart.Gds._OleCon2007);
            dr = cmd.ExecuteReader();
            if (dr.HasRows)
            {
                while (dr.Read())
                {
                    s_sql += dr["CODE_KOSGU"].ToString();

                    // Each sum is multiplied by 10 and rounded to whole-number text: 1234.56
                    // becomes 12345.6 and then "12346"; zero gives "0".
                    s_sql += (Convert.ToDecimal(dr["SUM_YEAR1"]) * 10).ToString("##0");
                    s_sql += (Convert.ToDecimal(dr["SUM_YEAR2"]) * 10).ToString("##0");
                    s_sql += (Convert.ToDecimal(dr["SUM_YEAR3"]) * 10).ToString("##0");
                }
            }
            dr.Close();

            // Источники данные по части II
            s = "SELECT CODE_IST, SUM(SUM_YEAR1) AS SUM_YEAR1, SUM(SUM_YEAR2) AS SUM_YEAR2, SUM(SUM_YEAR3) AS SUM_YEAR3 " +
                "FROM SPRAVKA_14_ROW_IST WHERE ID_SPRAVKA = " + ID_SPRAVKA.ToString() + " GROUP BY CODE_IST ORDER BY CODE_IST";
            // Part II follows the same scheme, grouped and ordered by CODE_IST.
            cmd = new OleDbCommand(s, FStart.Gds._OleCon2007);
            dr = cmd.ExecuteReader();
            if (dr.HasRows)
            {
                while (dr.Read())
                {
                    s_sql += dr["CODE_IST"].ToString();

                    s_sql += (Convert.ToDecimal(dr["SUM_YEAR1"]) * 10).ToString("##0");
                    s_sql += (Convert.ToDecimal(dr["SUM_YEAR2"]) * 10).ToString("##0");
                    s_sql += (Convert.ToDecimal(dr["SUM_YEAR3"]) * 10).ToString("##0");
                }
            }
            dr.Close();

            // The whole string is passed to CalcCRC16, and its int result is returned unchanged.
            _res = ElPacketAnswer.Cls_CRC16.CalcCRC16(s_sql);
            return _res;
        }
        #endregion
        
        /// <summary>
        /// Метод вызывает печать справки
        /// </summary>
        public void Print()
        {
            // Print reloads everything from the database first, so unsaved edits in this object
            // are not printed; Read(false) also takes the lock for a status-1 document. If another
            // user holds the lock, Read returns false and the values already in memory are
            // printed.
            Read(false);

            int _prt = 0;
            string s = "";
            OleDbCommand cmd;

            // таблица для части I
            DataTable _d_ba = new System.Data.DataTable("BA");
            // The columns are untyped, so they hold the sums as already formatted text.
            _d_ba.Columns.Add(new DataColumn("NAME"));
            _d_ba.Columns.Add(new DataColumn("CODE_KOSGU"));
            _d_ba.Columns.Add(new DataColumn("SUM_YEAR1"));
            _d_ba.Columns.Add(new DataColumn("SUM_YEAR2"));
            _d_ba.Columns.Add(new DataColumn("SUM_YEAR3"));

            List<dataR_Print> _lba = new List<dataR_Print>();
            if (ListDataPart_I != null && ListDataPart_I.Count > 0)
            {
                _prt = 1;

                DataRow _newr;
                OleDbDataReader reader;

                foreach (Class_Spravka_Data_R r in ListDataPart_I)
                {
                    dataR_Print _r = new dataR_Print();

                    _r.CODE_KOSGU = r.CODE_KOSGU;
                    // The name comes only from a KLK_KOSGU entry marked 'W'; with no such entry
                    // the line gets an empty name, and with several the last one read wins.
                    s = "SELECT F_NAME_KOSGU FROM KLK_KOSGU WHERE CODE_KOSGU = ? and KLK_KOSGU.SIGN_DELETE = 'W'";
                    cmd = new OleDbCommand(s, FStart.Gds._OleCon2007);
                    cmd.Parameters.AddWithValue("?", r.CODE_KOSGU ?? "");
                    reader = cmd.ExecuteReader();
                    if (reader.HasRows)
                        while (reader.Read())
                        {
                            _r.NAME = reader["F_NAME_KOSGU"].ToString();
                        }
                    else
                        _r.NAME = "";
                    reader.Close();
                    
                    _r.SUM_YEAR1 = r.SUM_YEAR1;
                    _r.SUM_YEAR2 = r.SUM_YEAR2;
                    _r.SUM_YEAR3 = r.SUM_YEAR3;

                    _lba.Add(_r);

                    // Walks up the KOSGU hierarchy: SPR_KOSGU maps a code to its parent
                    // CODE_KOSGU_H, and each parent either gets this row's sums added or is
                    // appended with them. The walk ends when the current code has no SPR_KOSGU
                    // row. Example: a row with code A and sums 10/20/30, where A's parent is B and
                    // B's parent is C with no parent, appends B and C with 10/20/30 each; a later
                    // row whose parent is also B adds to B and C.
                    bool _isok = true;
                    string _code = r.CODE_KOSGU;
                    while (_isok)
                    {
                        s = "SELECT SPR_KOSGU.CODE_KOSGU_H, KLK_KOSGU.F_NAME_KOSGU " +
                            "FROM SPR_KOSGU LEFT JOIN KLK_KOSGU ON KLK_KOSGU.CODE_KOSGU = SPR_KOSGU.CODE_KOSGU_H " +
                            "WHERE SPR_KOSGU.CODE_KOSGU = ?";
                        cmd = new OleDbCommand(s, FStart.Gds._OleCon2007);
                        cmd.Parameters.AddWithValue("?", _code ?? "");
                        reader = cmd.ExecuteReader();
                        if (reader.HasRows)
                        {
                            while (reader.Read())
                            {
                                _code = reader["CODE_KOSGU_H"].ToString();
                                // FindIndex returns the first match, so when a code occurs more
                                // than once the sums go to the earliest entry.
                                int _ind = _lba.FindIndex(c => c.CODE_KOSGU == _code);
                                if (_ind != -1)
                                {
                                    _lba[_ind].SUM_YEAR1 += r.SUM_YEAR1;
                                    _lba[_ind].SUM_YEAR2 += r.SUM_YEAR2;
                                    _lba[_ind].SUM_YEAR3 += r.SUM_YEAR3;
                                }
                                else
                                {
                                    _r = new dataR_Print();
                                    _r.CODE_KOSGU = _code;
                                    // The parent's name comes from the LEFT JOIN to KLK_KOSGU
                                    // without the 'W' filter used for row names, and it is empty
                                    // when KLK_KOSGU has no entry for that code.
                                    _r.NAME = reader["F_NAME_KOSGU"].ToString();
                                    _r.SUM_YEAR1 = r.SUM_YEAR1;
                                    _r.SUM_YEAR2 = r.SUM_YEAR2;
                                    _r.SUM_YEAR3 = r.SUM_YEAR3;
                                    
                                    _lba.Add(_r);
                                }
                            }
                        }
                        else
                        {
                            _isok = false;
                        }
                        reader.Close();
                    }



                }

                // Code 900 is renamed to 100 only for the sort, so it is ordered as 100 instead of
                // 900, and it is turned back into 900 while the table is filled.
                for (int i = 0; i < _lba.Count; i++)
                {
                    if (_lba[i].CODE_KOSGU == "900")
                        _lba[i].CODE_KOSGU = "100";
                }
                // Codes are sorted as text, character by character; for digit codes of equal
                // length this gives numeric order.
                _lba = _lba.OrderBy(c => (c.CODE_KOSGU)).ToList();

              
                _d_ba.Rows.Clear();

                for (int i = 0; i < _lba.Count; i++)
                {
                   

                    // Entries with code 200 or 999 are collected and summed but never written to
                    // the table.
                    if (_lba[i].CODE_KOSGU == "200")
                        continue;

                    if (_lba[i].CODE_KOSGU == "999")
                    {
                        continue;
                    }

                    if (_lba[i].CODE_KOSGU == "100")
                        _lba[i].CODE_KOSGU = "900";

                    // A separate "из них:" line with empty code and sums is added just before the
                    // 210 entry.
                    if (_lba[i].CODE_KOSGU == "210")
                    {
                        _newr = _d_ba.NewRow();
                        _newr.ItemArray = new object[] { "из них:", null, null, null, null };
                        _d_ba.Rows.Add(_newr);
                    }

                    // Sums are formatted with group separators and one decimal in the current
                    // culture, e.g. 1234567.84 gives "1,234,567.8" under an English culture.
                    _newr = _d_ba.NewRow();
                    _newr.ItemArray = new object[] { 
                        _lba[i].NAME,
                        _lba[i].CODE_KOSGU,
                        _lba[i].SUM_YEAR1.ToString("#,##0.0"),
                        _lba[i].SUM_YEAR2.ToString("#,##0.0"), 
                        _lba[i].SUM_YEAR3.ToString("#,##0.0") };
                    _d_ba.Rows.Add(_newr);

                }
            }

            // таблица для части II
            DataTable _d_ist = new System.Data.DataTable("IST");
                        
            // The part II table has the same shape as part I, with NAME_IST and CODE_IST as the
            // first two columns.
            _d_ist.Columns.Add(new DataColumn("NAME_IST"));
            _d_ist.Columns.Add(new DataColumn("CODE_IST"));
            _d_ist.Columns.Add(new DataColumn("SUM_YEAR1"));
            _d_ist.Columns.Add(new DataColumn("SUM_YEAR2"));
            _d_ist.Columns.Add(new DataColumn("SUM_YEAR3"));

            if (ListDataPart_II != null && ListDataPart_II.Count > 0)
            {
                _prt = 3;

                DataRow _newr;

                List<dataIst_Print> _lIst = new List<dataIst_Print>();
                int _pr = 0;
                foreach (Class_Spravka_Data_IST r in ListDataPart_II)
                {
                    dataIst_Print _r = new dataIst_Print();

                    _r.CODE_IST = r.CODE_IST;
                    OleDbDataReader reader;
                    // The row's own name is looked up in KLK_IST without a 'W' filter; with no
                    // entry the name is empty.
                    s = "SELECT F_NAME_IST FROM KLK_IST WHERE CODE_IST = ?";
                    cmd = new OleDbCommand(s, FStart.Gds._OleCon2007);
                    cmd.Parameters.AddWithValue("?", r.CODE_IST ?? "");
                    reader = cmd.ExecuteReader();
                    if (reader.HasRows)
                        while (reader.Read())
                        {
                            _r.NAME_IST = reader["F_NAME_IST"].ToString();
                        }
                    else
                        _r.NAME_IST = "";
                    reader.Close();

                    _r.SUM_YEAR1 = r.SUM_YEAR1;
                    _r.SUM_YEAR2 = r.SUM_YEAR2;
                    _r.SUM_YEAR3 = r.SUM_YEAR3;
                    // TREE starts as the row's own code, and each newly added ancestor puts its
                    // code and a dash in front.
                    _r.TREE = r.CODE_IST;
                    _lIst.Add(_r);

                    // _pr remembers the leaf's index; each new ancestor is inserted at that index,
                    // which pushes the leaf and the ancestors inserted before it down, so the
                    // chain ends up ordered root first.
                    _pr = _lIst.Count - 1;

                  
                    // Walks up SPR_IST via CODE_IST_H. The WHERE on KLK_IST.SIGN_DELETE drops
                    // parents without a KLK_IST entry marked 'W', so such a parent ends the walk,
                    // as does a code with no SPR_IST row or an empty parent code. Example: leaf L
                    // with sums 5/6/7, parent P and grandparent G ends as G, P, L with TREE
                    // "G-P-L", "P-L" and "L", each holding 5/6/7.
                    bool _isok = true;
                    string _code = r.CODE_IST;
                    string _tree = _code;
                    while (_isok)
                    {
                       
                        s = "SELECT SPR_IST.CODE_IST_H, KLK_IST.F_NAME_IST " +
                            "FROM SPR_IST LEFT JOIN KLK_IST ON KLK_IST.CODE_IST = SPR_IST.CODE_IST_H " +
                            "WHERE SPR_IST.CODE_IST = ? and KLK_IST.SIGN_DELETE = 'W'";
                        cmd = new OleDbCommand(s, FStart.Gds._OleCon2007);
                        cmd.Parameters.AddWithValue("?", _code ?? "");
                        reader = cmd.ExecuteReader();
                        if (reader.HasRows)
                        {
                            _r = new dataIst_Print();
                            while (reader.Read())
                            {
                                _code = reader["CODE_IST_H"].ToString();
                                if (_code == "")
                                {
                                    _isok = false;
                                    break;
                                }
                                // An ancestor already in the list, from an earlier row or as a
                                // leaf, only receives this row's sums; the chain text built so far
                                // is not extended.
                                int _ind = _lIst.FindIndex(c => c.CODE_IST == reader["CODE_IST_H"].ToString());
                                if (_ind != -1)
                                {
                                    _lIst[_ind].SUM_YEAR1 += r.SUM_YEAR1;
                                    _lIst[_ind].SUM_YEAR2 += r.SUM_YEAR2;
                                    _lIst[_ind].SUM_YEAR3 += r.SUM_YEAR3;
                                }
                                else
                                {
                                    _r = new dataIst_Print();
                                    _r.NAME_IST = reader["F_NAME_IST"].ToString();
                                    _r.CODE_IST = reader["CODE_IST_H"].ToString();
                                    _r.SUM_YEAR1 = r.SUM_YEAR1;
                                    _r.SUM_YEAR2 = r.SUM_YEAR2;
                                    _r.SUM_YEAR3 = r.SUM_YEAR3;
                                    _tree = _r.CODE_IST + "-" + _tree;
                                    _r.TREE = _tree;
                                    if (_pr >= 0)
                                    {
                                        _lIst.Insert(_pr, _r);
                                    }
                                    else _lIst.Insert(0, _r);
                                }
                            }
                        }
                        else
                        {
                            _isok = false;
                        }
                       
                        reader.Close();

                     
                    }
                     
                }

                // A total line named "Итого" with zero sums is put at the top unless an entry with
                // its code is already in the list.
                bool _flgIsset = true;
                if (_lIst.Where(c => c.CODE_IST == "00000000000000000").Count() == 0)
                {
                    dataIst_Print _ris = new dataIst_Print();
                    _ris.NAME_IST = "Итого";
                    _ris.CODE_IST = "00000000000000000";
                    _ris.SUM_YEAR1 = 0;
                    _ris.SUM_YEAR2 = 0;
                    _ris.SUM_YEAR3 = 0;
                    _ris.TREE = _ris.CODE_IST;
                    _lIst.Insert(0, _ris);
                }
                _d_ist.Rows.Clear();
                // Each entry whose code has no row as SPR_IST.CODE_IST adds its sums to the first
                // list entry, which is the total line when it was inserted above. In the example,
                // if G has no SPR_IST row of its own, the total becomes 5/6/7.
                foreach (dataIst_Print r1 in _lIst)
                {

                    OleDbDataReader reader;
                    s = "SELECT SPR_IST.CODE_IST FROM SPR_IST WHERE SPR_IST.CODE_IST = ?";
                    cmd = new OleDbCommand(s, FStart.Gds._OleCon2007);
                    cmd.Parameters.AddWithValue("?", r1.CODE_IST ?? "");
                    reader = cmd.ExecuteReader();
                    _flgIsset = reader.HasRows;
                    reader.Close();
                    if (!_flgIsset)
                    {
                        _lIst[0].SUM_YEAR1 += r1.SUM_YEAR1;
                        _lIst[0].SUM_YEAR2 += r1.SUM_YEAR2;
                        _lIst[0].SUM_YEAR3 += r1.SUM_YEAR3;
                    }

                }

                // Lines are written in list order: the total first, then the chains in the order
                // built above.
                foreach (dataIst_Print r1 in _lIst)
                {

                    _newr = _d_ist.NewRow();
                    _newr.ItemArray = new object[] { 
                        r1.NAME_IST, 
                        r1.CODE_IST, 
                        r1.SUM_YEAR1.ToString("#,##0.0"), 
                        r1.SUM_YEAR2.ToString("#,##0.0"), 
                        r1.SUM_YEAR3.ToString("#,##0.0") };
                    _d_ist.Rows.Add(_newr);

                }
            }
            
            // формируем отчет
            if (_prt == 0) return;
            Report _rep = new Report();
            switch (_prt)
            {
                case (1):
                    _rep.Load(Application.StartupPath + "\\Rep\\REP_SPR_14_Part_I.frx");
                    break;
                case (3):
                    _rep.Load(Application.StartupPath + "\\Rep\\REP_SPR_14_Part_II.frx");
                    break;
            }

            // The template's first connection is pointed at the application's current database.
            _rep.Dictionary.Connections[0].ConnectionString = FStart.Gds._ConnectStr;
            // Both tables are registered every time, even when one is empty, so either template
            // finds both data sources.
            _rep.RegisterData(_d_ba, "BA");
            _rep.RegisterData(_d_ist, "IST");

            // The bands named DataBA and DataIst are bound by position to data sources 0 and 1 of
            // the dictionary, which relies on the two registered tables appearing there in that
            // order.
            FastReport.ReportPage page = (FastReport.ReportPage)_rep.Pages[0];
            for (int k = 0; k <= page.Bands.Count - 1; k++)
            {
                if (page.Bands[k].Name == "DataBA")
                {
                    ((FastReport.DataBand)(page.Bands[k])).DataSource = _rep.Dictionary.DataSources[0];
                }
                if (page.Bands[k].Name == "DataIst")
                {
                    ((FastReport.DataBand)(page.Bands[k])).DataSource = _rep.Dictionary.DataSources[1];
                }
            }
            _rep.SetParameterValue("ID_SPRAVKA", ID_SPRAVKA);
            // The check number is computed from the stored rows, not from this object's fields.
            _rep.SetParameterValue("KONTR_CHISLO", MakeKsSpravka().ToString());
            _rep.SetParameterValue("VersionPrg", System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString().Trim());

            // Приведение основания
            string reason = "";
            // The base line is text, then " от " and the date, then " № " and the number, with
            // missing parts skipped; e.g. text T, a date and number 12 give "T от dd.MM.yyyy № 12"
            // with the date filled in.
            if (OSNOVANIE.Trim() != "") reason = OSNOVANIE;
            if (DATE_OSNOVANIE.HasValue) reason = reason + " от " + DATE_OSNOVANIE.Value.ToString("dd.MM.yyyy");
            if (NUM_OSNOVANIE.Trim() != "") reason = reason + " № " + NUM_OSNOVANIE.Trim();
            _rep.SetParameterValue("OSN", reason);
            _rep.SetParameterValue("PHONE", FStart.GUser._Num_Phone);
            
            // The report is disposed as soon as Show returns.
            _rep.Show();
            _rep.Dispose();
                        
        }

        /// <summary>
        /// Метод проверяет состояние справки
        /// </summary>
        public bool CheckStatus(List<int> _st)
        {
            // Reads the stored status rather than this object's ID_STATUS, so status changes made
            // through other objects are seen.
            bool _res = false;
            string s = "SELECT SPRAVKA_14_INFO.ID_STATUS, SPR_STATUS_SPRAVKA.NAME_STATUS FROM SPRAVKA_14_INFO " +
                "LEFT JOIN SPR_STATUS_SPRAVKA ON SPR_STATUS_SPRAVKA.ID_STATUS = SPRAVKA_14_INFO.ID_STATUS WHERE ID_SPRAVKA = " + ID_SPRAVKA;
            OleDbCommand cmd = new OleDbCommand(s, FStart.Gds._OleCon2007);
            OleDbDataReader dr = cmd.ExecuteReader();
            if (dr.Read())
            {
                int _st1 = (int)dr["ID_STATUS"];
                // true only when the stored status is in _st; otherwise a message names
                // NUM_SPRAVKA and the status and false is returned. An empty _st therefore always
                // fails, and a missing document returns false with no message.
                if (_st.FindIndex(c => c == _st1) != -1)
                {
                    _res = true;
                }
                else
                {
                    MessageBox.Show("Операция невозможна, т.к. справка № " + NUM_SPRAVKA + " находиться в статусе <<" + dr["NAME_STATUS"] + ">>!", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    _res = false;
                }
            }
            dr.Close();

            return _res;
        }

        /// <summary>
        /// Метод проверяет заблокирована ли запись
        /// </summary>
        public bool IsLock()
        {
            // The query returns a row only when ID_USER_LOCK is set to someone other than the
            // current user, so a document the current user locked, or one with no lock, gives
            // false and can be reopened.
            bool _res = false;

            // Проверяем, есть ли заблокированные записи
            string s = "SELECT SPR_USER.FIO FROM SPRAVKA_14_INFO LEFT JOIN  SPR_USER ON SPR_USER.ID_USER = SPRAVKA_14_INFO.ID_USER_LOCK " +
                "WHERE ID_SPRAVKA = " + ID_SPRAVKA + " AND (ID_USER_LOCK IS NOT NULL AND ID_USER_LOCK <> " + FStart.GUser._Id_user + ")";
            OleDbCommand cmd = new OleDbCommand(s, FStart.Gds._OleCon2007);
            OleDbDataReader reader = cmd.ExecuteReader();
            // A row here means another user holds the lock; the message names that user, or shows
            // an empty name when SPR_USER has no match.
            if (reader.Read())
            {
                // Выдать сообщение, что запись уже занята и указать пользователя
                MessageBox.Show("Документ заблокирован пользователем - " + reader["Fio"].ToString(), "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                _res = true;
            }
            reader.Close();
            return _res;
        }
        
        /// <summary>
        ///  Процедура записи в базу признака блокировки записи
        /// </summary>
        /// <param name="_lock">0 - снять блокировку, 1 - установить</param>
        public void RecordLock(int _lock)
        {
            string s = " UPdate SPRAVKA_14_INFO ";

            // _lock must be 0 or 1: any other value produces a statement with no SET clause.
            if (_lock == 0)
            {
                s += " Set ID_USER_LOCK = NULL, ";
                s += " DATE_LOCK = Null ";
            }
            if (_lock == 1)
            {
                s += " Set ID_USER_LOCK = " + FStart.GUser._Id_user + " , ";
                // InvariantCulture keeps "/" as the separator; with the current culture, "/" in a
                // format string is replaced by the culture's date separator, e.g. "." under a
                // Russian culture.
                s += " Date_Lock = #" + DateTime.Now.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture) + "# ";
            }

            s += "  Where ID_SPRAVKA = " + ID_SPRAVKA;
            // The row is updated whether or not another user holds the lock, so callers check
            // IsLock first, as Read does.
            using (OleDbCommand cmd = new OleDbCommand(s, FStart.Gds._OleCon2007))
            {
                cmd.ExecuteNonQuery();
            }
        }

    }
}
