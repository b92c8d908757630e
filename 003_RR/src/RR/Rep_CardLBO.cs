/*
 * Builds the LBO card report for one budget classification picked in a combo box. On load, the
 * combo is filled with the distinct non-empty classification strings found in both notice rows and
 * schedule rows; if there are none, the form warns and closes. When the report is viewed, the base
 * dialog calls Query with the selected statuses and this class adds the BK parameter. Query
 * combines incoming notice rows with outgoing schedule rows, and each row's OST is its income
 * minus its outgoing amount.
 */
using System;
using System.Data.OleDb;
using System.Windows.Forms;

namespace RR
{
    /// <summary>
    /// «Карточка учета ЛБО» одной бюджетной классификации: за период по датам ввода в действие -
    /// поступление ЛБО текущего года по казначейским уведомлениям и их распределение расходными
    /// расписаниями в выбранных статусах, с итогами и остатком (шаблон CARD_LBO.frx).
    /// </summary>
    public partial class Rep_CardLBO : Rep_Period
    {
        public Rep_CardLBO() : base("Карточка учета ЛБО", "CARD_LBO")
        {
            InitializeComponent();
        }

        private void Rep_CardLBO_Load(object sender, EventArgs e)
        {
            // UNION drops duplicates, so each classification appears once. The joined format must
            // match the expression in Query exactly, because the selected text is compared with
            // it.
            string S = "SELECT CODE_RAZDEL + ' ' + CODE_STATIA + ' ' + CODE_VID + ' ' + CODE_KOSGU AS BK FROM KU_ROW_LBO " +
                       "UNION SELECT CODE_RAZDEL + ' ' + CODE_STATIA + ' ' + CODE_VID + ' ' + CODE_KOSGU FROM RR_ROW_LBO ORDER BY 1";
            OleDbDataReader dr = new OleDbCommand(S, FStart.Gds._OleCon2007).ExecuteReader();
            while (dr.Read())
                if (dr["BK"].ToString() != "") cmbBK.Items.Add(dr["BK"].ToString());
            dr.Close();
            // Returning here matters: setting SelectedIndex to 0 on an empty list would throw.
            if (cmbBK.Items.Count == 0)
            {
                MessageBox.Show("В базе данных нет ни одной строки ЛБО!", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                Close();
                return;
            }
            cmbBK.SelectedIndex = 0;
        }

        protected override void SetParameters(FastReport.Report rep)
        {
            // The six positional ? placeholders in Query must receive BK, D1, D2, BK, D1, D2 in
            // that order.
            rep.SetParameterValue("BK", cmbBK.Text);
        }

        protected override string Query(string status)
        {
            // Notice rows put LBO_YEAR1 into LBO_IN and schedule rows put it into LBO_OUT, so OST
            // is positive for notices and negative for schedules.
            return "SELECT C.DATE_DOC, C.VID_DOC, C.NUM_DOC, C.CODE_BP, C.LBO_IN, C.LBO_OUT, C.LBO_IN - C.LBO_OUT AS OST FROM (" +
                   "SELECT KU_INFO.DATE_ACTIV_KU AS DATE_DOC, 'Уведомление' AS VID_DOC, KU_INFO.NUM_KU AS NUM_DOC, '' AS CODE_BP, " +
                   "L.LBO_YEAR1 AS LBO_IN, 0 AS LBO_OUT FROM KU_ROW_LBO AS L, KU_INFO WHERE L.ID_KU = KU_INFO.ID_KU AND " +
                   "L.CODE_RAZDEL + ' ' + L.CODE_STATIA + ' ' + L.CODE_VID + ' ' + L.CODE_KOSGU = ? AND " +
                   "KU_INFO.DATE_ACTIV_KU >= ? AND KU_INFO.DATE_ACTIV_KU <= ? " +
                   "UNION ALL " +
                   "SELECT RR_INFO.DATE_ACTIV_RR, 'РР', RR_INFO.NUM_RR, SPR_BP.CODE_BP, 0, L.LBO_YEAR1 " +
                   "FROM RR_ROW_LBO AS L, RR_INFO, SPR_BP WHERE L.ID_RR = RR_INFO.ID_RR AND SPR_BP.ID_BP = RR_INFO.ID_BP AND " +
                   "L.CODE_RAZDEL + ' ' + L.CODE_STATIA + ' ' + L.CODE_VID + ' ' + L.CODE_KOSGU = ? AND RR_INFO.ID_STATUS IN (" + status + ") AND " +
                   "RR_INFO.DATE_ACTIV_RR >= ? AND RR_INFO.DATE_ACTIV_RR <= ?" +
                   ") AS C ORDER BY C.DATE_DOC";
        }
    }
}
