using System;
using System.Data;
using System.Data.OleDb;
using System.Globalization;
using System.IO;

namespace RR
{
    /// <summary>
    /// Выгрузка реестров расходных расписаний в текстовый файл для ФК (RRR01LookRu).
    /// Строки файла разделены "|"; после заголовка FK/FROM/TO по каждому РР:
    /// AP|№ реестра|дата реестра|дата ввода реестра|
    /// APRC|код БП|№ РР|дата РР|дата ввода|секретность|наим. БП|код ТОФК|л/с|дата БА|дата ЛБО|
    ///      доп. спец. указание|коды спец. указаний|спец. указания для печати|БА 1-3|ЛБО 1-3|
    ///      исполнитель|должность|телефон|руководитель|должность|
    /// APBASTR / APLBOSTR|глава+раздел+статья+вид+КОСГУ|код цели|сумма 1-3|комментарий|
    /// (поля APRC, APBASTR, APLBOSTR на тех местах, откуда их читает загрузка R06LoadRR).
    /// </summary>
    public class ClOutTextRRR
    {
        public string _FILE_NAME = "", _PUTHFILE = "", _FK = "", _FROM = "", _TO = "", _NUM_RRR = "", _DATE_RRR = "", _DATE_ACTIV_RRR = "", _APREORG = "";

        // символы дня (1-31) и месяца (1-12) в имени файла
        private const string Chars = "123456789ABCDEFGHIJKLMNOPQRSTUV";

        /// <summary>
        /// Пустая таблица выбранных реестров.
        /// </summary>
        public void LoadTbPustoRRR(DataTable PTb)
        {
            PTb.Columns.Add("Id_rrr", typeof(Int32));
            PTb.Columns.Add("NUM_RRR", typeof(String));
            PTb.Columns.Add("Id_Secret", typeof(Int16));
            PTb.Columns.Add("DATE_RRR", typeof(String));
            PTb.Columns.Add("DATE_ACTIV_RRR", typeof(String));
        }

        /// <summary>
        /// Добавляет в таблицу расходные расписания реестра.
        /// </summary>
        public void LoadRR(int PId, DataTable PTb)
        {
            string Sql = " SELECT A.ID_RR, A.NUM_RR, B.NUM_RRR, B.DATE_RRR, B.DATE_ACTIV_RRR ";
            Sql += " FROM RR_INFO A, RRR_INFO B WHERE A.ID_RRR = B.ID_RRR AND B.ID_RRR = ? ";
            using (OleDbDataAdapter da = new OleDbDataAdapter(Sql, FStart.Gds._OleCon2007))
            {
                da.SelectCommand.Parameters.AddWithValue("?", PId);
                da.Fill(PTb);
            }
        }

        public void MyDay(out char PDay)
        {
            PDay = Chars[DateTime.Now.Day - 1];
        }

        public void MyMonth(out char PMonth)
        {
            PMonth = Chars[DateTime.Now.Month - 1];
        }

        /// <summary>
        /// Вид секретности в имени файла - два знака.
        /// </summary>
        public void ProcSecret(string PSecret, out string PRes)
        {
            PRes = Convert.ToInt16(PSecret).ToString("00");
        }

        /// <summary>
        /// Строка реестра для текущего РР (RRR01LookRu.GRRINFO).
        /// </summary>
        public void OutFileAP(StreamWriter PSw)
        {
            PSw.WriteLine("AP|" + _NUM_RRR + "|" + _DATE_RRR + "|" + _DATE_ACTIV_RRR + "|");
        }

        /// <summary>
        /// Шапка и строки БА, ЛБО текущего РР (RRR01LookRu.GRRINFO).
        /// </summary>
        public void OutFileAPRC(StreamWriter PSw)
        {
            Cl_RRINFO R = RRR01LookRu.GRRINFO;
            PSw.WriteLine(String.Join("|", new string[] { "APRC", R._CODE_BP, R._NUM_RR,
                Dat(R._DATE_RR), Dat(R._DATE_ACTIVE_RR), R._ID_SECRET.ToString(), R._F_NAME_BP, R._CODE_TOFK,
                R._NUM_ACCOUNT_BP, Dat(R._DATE_ACTIVE_BA), Dat(R._DATE_ACTIVE_LBO), R._NAME_SPEC_DIRECTIVE,
                R._CODE_SPEC_DIRECTIVE, R._NAME_SPEC_DIRECTIVE_FOR_PRINT,
                Sum(R._BA_ITOGO_YEAR1), Sum(R._BA_ITOGO_YEAR2), Sum(R._BA_ITOGO_YEAR3),
                Sum(R._LBO_ITOGO_YEAR1), Sum(R._LBO_ITOGO_YEAR2), Sum(R._LBO_ITOGO_YEAR3),
                R._FIO_EXECUTOR, R._POST_EXECUTOR, R._PHONE_EXECUTOR, R._FIO_CHIEF, R._POST_CHIEF, "" }));
            OutRows(PSw, "APBASTR", "RR_ROW_BA", "BA", R._ID_RR);
            OutRows(PSw, "APLBOSTR", "RR_ROW_LBO", "LBO", R._ID_RR);
        }

        private void OutRows(StreamWriter PSw, string PTag, string PTable, string PSum, int PId)
        {
            string Sql = " SELECT * FROM " + PTable + " WHERE ID_RR = ? ORDER BY CODE_RAZDEL, CODE_STATIA, CODE_VID, CODE_KOSGU";
            using (OleDbCommand cmd = new OleDbCommand(Sql, FStart.Gds._OleCon2007))
            {
                cmd.Parameters.AddWithValue("?", PId);
                OleDbDataReader rd = cmd.ExecuteReader();
                while (rd.Read())
                {
                    string bk = rd["CODE_GLAVA"].ToString().Trim() + rd["CODE_RAZDEL"].ToString().Trim() + rd["CODE_STATIA"].ToString().Trim()
                        + rd["CODE_VID"].ToString().Trim() + rd["CODE_KOSGU"].ToString().Trim();
                    PSw.WriteLine(PTag + "|" + bk + "|" + rd["CODE_PUPOSE"].ToString().Trim() + "|"
                        + Sum(Convert.ToDecimal(rd[PSum + "_YEAR1"])) + "|" + Sum(Convert.ToDecimal(rd[PSum + "_YEAR2"])) + "|"
                        + Sum(Convert.ToDecimal(rd[PSum + "_YEAR3"])) + "|" + rd["COMMENT"].ToString().Trim() + "|");
                }
                rd.Close();
            }
        }

        private static string Dat(string PDate)
        {
            return PDate == null || PDate.Trim() == "" ? "" : Convert.ToDateTime(PDate).ToString("dd.MM.yyyy");
        }

        private static string Sum(decimal PSum)
        {
            return PSum.ToString("0.00", CultureInfo.InvariantCulture);
        }
    }
}
