namespace RR
{
    /// <summary>
    /// «Сводный отчет по доп. финансированию»: ЛБО расходных расписаний по доп. финансированию
    /// (CODE_TYPE_RR = '05', их Rep_SVD не считает), суммы по бюджетной классификации; строка
    /// попадает в отчет, если в периоде дата ввода в действие РР или его ЛБО, как в Rep_BK
    /// (шаблон SVD_DOP_FIN.frx).
    /// </summary>
    public class Rep_SVD_DOP_FIN : Rep_Period
    {
        public Rep_SVD_DOP_FIN() : base("Сводный отчет по доп. финансированию", "SVD_DOP_FIN")
        {
        }

        protected override string Query(string status)
        {
            return "SELECT L.CODE_RAZDEL, L.CODE_STATIA, L.CODE_VID, L.CODE_KOSGU, " +
                   "SUM(L.LBO_YEAR1) AS LBO1, SUM(L.LBO_YEAR2) AS LBO2, SUM(L.LBO_YEAR3) AS LBO3 " +
                   "FROM RR_ROW_LBO AS L, RR_INFO " +
                   "WHERE L.ID_RR = RR_INFO.ID_RR AND RR_INFO.CODE_TYPE_RR = '05' AND RR_INFO.ID_STATUS IN (" + status + ") AND " +
                   "((RR_INFO.DATE_ACTIV_RR >= ? AND RR_INFO.DATE_ACTIV_RR <= ?) OR (RR_INFO.DATE_ACTIV_LBO >= ? AND RR_INFO.DATE_ACTIV_LBO <= ?)) " +
                   "GROUP BY L.CODE_RAZDEL, L.CODE_STATIA, L.CODE_VID, L.CODE_KOSGU " +
                   "ORDER BY L.CODE_RAZDEL, L.CODE_STATIA, L.CODE_VID, L.CODE_KOSGU";
        }
    }
}
