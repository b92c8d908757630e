/*
 * Lists expense schedules activated within the period and in the chosen statuses, joined with
 * their recipient, treasury office and status name, along with their BA and LBO totals for three
 * years.
 */
namespace RR
{
    /// <summary>
    /// «Список РР»: расходные расписания, введенные в действие в периоде, в выбранных статусах,
    /// с их итогами БА и ЛБО (шаблон LIST_RR.frx).
    /// </summary>
    public class Rep_List_RR : Rep_Period
    {
        public Rep_List_RR() : base("Список РР", "LIST_RR")
        {
        }

        protected override string Query(string status)
        {
            // The two ? placeholders receive D1 and D2 in that order, and the status list is
            // inserted into IN as text. Rows on the same date are ordered by NUM_RR_INT.
            return "SELECT RR_INFO.NUM_RR, RR_INFO.DATE_RR, RR_INFO.DATE_ACTIV_RR, SPR_BP.CODE_BP, SPR_BP.S_NAME_BP, SPR_TOFK.CODE_TOFK, " +
                   "RR_INFO.NUM_ACCOUNT_BP, SPR_STATUS_RR.NAME_STATUS, RR_INFO.BA_ITOGO_YEAR1 AS BA1, RR_INFO.BA_ITOGO_YEAR2 AS BA2, " +
                   "RR_INFO.BA_ITOGO_YEAR3 AS BA3, RR_INFO.LBO_ITOGO_YEAR1 AS LBO1, RR_INFO.LBO_ITOGO_YEAR2 AS LBO2, RR_INFO.LBO_ITOGO_YEAR3 AS LBO3 " +
                   "FROM RR_INFO, SPR_BP, SPR_TOFK, SPR_STATUS_RR " +
                   "WHERE SPR_BP.ID_BP = RR_INFO.ID_BP AND SPR_TOFK.ID_TOFK = RR_INFO.ID_TOFK AND SPR_STATUS_RR.ID_STATUS = RR_INFO.ID_STATUS " +
                   "AND RR_INFO.ID_STATUS IN (" + status + ") AND RR_INFO.DATE_ACTIV_RR >= ? AND RR_INFO.DATE_ACTIV_RR <= ? " +
                   "ORDER BY RR_INFO.DATE_ACTIV_RR, RR_INFO.NUM_RR_INT";
        }
    }
}
