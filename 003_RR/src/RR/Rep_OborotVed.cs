namespace RR
{
    /// <summary>
    /// «Оборотная ведомость» по ЛБО текущего года в разрезе бюджетной классификации: остаток на
    /// начало периода, поступило по казначейским уведомлениям, распределено расходными
    /// расписаниями в выбранных статусах, остаток на конец (шаблон OBOROT_VED.frx). Уведомление
    /// считается по дате ввода в действие, РР - по своей.
    /// </summary>
    public class Rep_OborotVed : Rep_Period
    {
        public Rep_OborotVed() : base("Оборотная ведомость", "OBOROT_VED")
        {
        }

        protected override string Query(string status)
        {
            return "SELECT S.CODE_RAZDEL, S.CODE_STATIA, S.CODE_VID, S.CODE_KOSGU, SUM(S.S_BEG) AS OST_BEG, SUM(S.S_IN) AS LBO_IN, " +
                   "SUM(S.S_OUT) AS LBO_OUT, SUM(S.S_BEG + S.S_IN - S.S_OUT) AS OST_END FROM (" +
                   "SELECT L.CODE_RAZDEL, L.CODE_STATIA, L.CODE_VID, L.CODE_KOSGU, IIF(KU_INFO.DATE_ACTIV_KU < ?, L.LBO_YEAR1, 0) AS S_BEG, " +
                   "IIF(KU_INFO.DATE_ACTIV_KU < ?, 0, L.LBO_YEAR1) AS S_IN, 0 AS S_OUT " +
                   "FROM KU_ROW_LBO AS L, KU_INFO WHERE L.ID_KU = KU_INFO.ID_KU AND KU_INFO.DATE_ACTIV_KU <= ? " +
                   "UNION ALL " +
                   "SELECT L.CODE_RAZDEL, L.CODE_STATIA, L.CODE_VID, L.CODE_KOSGU, IIF(RR_INFO.DATE_ACTIV_RR < ?, -L.LBO_YEAR1, 0), " +
                   "0, IIF(RR_INFO.DATE_ACTIV_RR < ?, 0, L.LBO_YEAR1) " +
                   "FROM RR_ROW_LBO AS L, RR_INFO WHERE L.ID_RR = RR_INFO.ID_RR AND RR_INFO.ID_STATUS IN (" + status + ") AND RR_INFO.DATE_ACTIV_RR <= ?" +
                   ") AS S GROUP BY S.CODE_RAZDEL, S.CODE_STATIA, S.CODE_VID, S.CODE_KOSGU " +
                   "ORDER BY S.CODE_RAZDEL, S.CODE_STATIA, S.CODE_VID, S.CODE_KOSGU";
        }
    }
}
