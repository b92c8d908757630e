/*
 * One form both views or edits a registry and, through the protected constructor used by RRR02Add,
 * creates a new one. On load it picks the registry: a new ClReestr filled with the current user as
 * executor, or the shared RRR01LookRu.GlReestr. It then decides whether the registry is editable
 * and fills the secrecy list and the schedule list. Saving first writes the registry, then sets or
 * clears ID_RRR on every listed schedule so that the checked rows belong to it.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;

namespace RR
{
    /// <summary>
    /// Просмотр и изменение реестра RRR01LookRu.GlReestr. У черновика меняются дата и состав:
    /// отмечаются сформированные расходные расписания того же вида секретности, не включенные
    /// в другие реестры. В режиме добавления (RRR02Add) реестр создается, вид секретности выбирается.
    /// </summary>
    public partial class RRR03Edit : Form
    {
        /// <summary>
        /// LAdd marks add mode. LEdit is true when adding or when the registry status is 1, and it
        /// controls every editing control.
        /// </summary>
        private bool LAdd, LEdit;
        private ClReestr LR;

        public RRR03Edit() : this(false)
        {
        }

        protected RRR03Edit(bool PAdd)
        {
            InitializeComponent();
            LAdd = PAdd;
        }

        private void RRR03Edit_Load(object sender, EventArgs e)
        {
            // In edit mode LR is the shared GlReestr object itself, so the field assignments in
            // btnSave_Click change that object directly.
            ClReestr R = LAdd ? new ClReestr() : RRR01LookRu.GlReestr;
            if (LAdd)
            {
                R.Reset();
                FStart.GUser.FindLog();
                R._FIO_EXECUTOR = FStart.GUser._Fio;
                R._POST_EXECUTOR = FStart.GUser._Dolg;
                R._PHONE_EXECUTOR = FStart.GUser._Num_Phone;
            }
            LR = R;
            LEdit = LAdd || R._ID_STATUS == 1;
            DataTable tb = new DataTable();
            using (OleDbDataAdapter da = new OleDbDataAdapter("SELECT ID_SECRET, NAME_SECRET FROM SPR_SECRECY ORDER BY ID_SECRET", FStart.Gds._OleCon2007))
            {
                da.Fill(tb);
            }
            cbSecret.DataSource = tb;
            cbSecret.DisplayMember = "NAME_SECRET";
            cbSecret.ValueMember = "ID_SECRET";
            cbSecret.SelectedValue = (int)R._ID_SECRET;
            // An empty date leaves the picker at its default value.
            if (R._DATE_RRR != "") dtRRR.Value = Convert.ToDateTime(R._DATE_RRR);
            lbInfo.Text = LAdd ? "Новый реестр" : "Реестр № " + R._NUM_RRR + (LEdit ? "" : " (изменение невозможно: реестр сформирован)");
            lbIsp.Text = "Исполнитель: " + R._FIO_EXECUTOR + " " + R._PHONE_EXECUTOR;
            cbSecret.Enabled = LAdd;
            dtRRR.Enabled = LEdit;
            btnSave.Enabled = LEdit;
            lvRR.CheckBoxes = LEdit;
            // The handler is attached only after DataSource and SelectedValue are set, so binding
            // does not trigger extra fills. It is then called once by hand.
            cbSecret.SelectedIndexChanged += FillRR;
            FillRR(cbSecret, EventArgs.Empty);
        }

        /// <summary>
        /// Расписания реестра (отмечены) и, у черновика, свободные сформированные того же вида секретности.
        /// </summary>
        private void FillRR(object sender, EventArgs e)
        {
            lvRR.Items.Clear();
            if (cbSecret.SelectedValue == null) return;
            string Sql = " SELECT A.ID_RR, A.ID_RRR, A.NUM_RR, B.CODE_BP, B.S_NAME_BP, A.NUM_ACCOUNT_BP FROM RR_INFO A, SPR_BP B ";
            // The first branch returns schedules already in this registry. The "<> 0" test makes
            // it match nothing for a new registry whose _ID_RRR is 0.
            Sql += " WHERE A.ID_BP = B.ID_BP AND ((A.ID_RRR = ? AND A.ID_RRR <> 0) ";
            // Only when editing, the second branch adds formed schedules (status 2) of the chosen
            // secrecy type that belong to no registry.
            if (LEdit) Sql += " OR (A.ID_STATUS = 2 AND A.ID_SECRET = ? AND (A.ID_RRR = 0 OR A.ID_RRR IS NULL)) ";
            Sql += ") ORDER BY A.NUM_RR";
            using (OleDbCommand cmd = new OleDbCommand(Sql, FStart.Gds._OleCon2007))
            {
                // OleDb parameters are positional, so they must be added in the same order as the
                // ? marks.
                cmd.Parameters.AddWithValue("?", LR._ID_RRR);
                if (LEdit) cmd.Parameters.AddWithValue("?", Convert.ToInt32(cbSecret.SelectedValue));
                OleDbDataReader rd = cmd.ExecuteReader();
                while (rd.Read())
                {
                    ListViewItem it = new ListViewItem(new string[] { rd["NUM_RR"].ToString(), rd["CODE_BP"].ToString(),
                        rd["S_NAME_BP"].ToString(), rd["NUM_ACCOUNT_BP"].ToString() });
                    it.Tag = Convert.ToInt32(rd["ID_RR"]);
                    // Only this registry's schedules or free ones are returned, so a non-zero
                    // ID_RRR here means the row is already in this registry.
                    it.Checked = rd["ID_RRR"] != DBNull.Value && Convert.ToInt32(rd["ID_RRR"]) != 0;
                    lvRR.Items.Add(it);
                }
                rd.Close();
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            if (lvRR.CheckedItems.Count == 0)
            {
                MessageBox.Show("Необходимо отметить расходные расписания реестра!", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            ClReestr R = LR;
            R._ID_SECRET = Convert.ToInt16(cbSecret.SelectedValue);
            R._DATE_RRR = dtRRR.Value.Date.ToString();
            if (LAdd)
            {
                // After RRR_Info_Add, R._ID_RRR holds the new id. It is copied to GlReestr so that
                // the list form can find the new registry.
                R.RRR_Info_Add();
                RRR01LookRu.GlReestr._ID_RRR = R._ID_RRR;
            }
            else R.Update_RRR_Info();
            Cl_RRINFO RR = new Cl_RRINFO();
            foreach (ListViewItem it in lvRR.Items)
            {
                RR._ID_RR = (int)it.Tag;
                RR.Select_ID_RR_Info();
                // Checked rows point to this registry and unchecked rows to 0, which releases
                // them. For example, a free row left unchecked already has 0 and is skipped
                // without a write.
                int id = it.Checked ? R._ID_RRR : 0;
                if (RR._ID_RRR == id) continue;
                RR._ID_RRR = id;
                RR.RR_Info_Edit();
            }
            DialogResult = DialogResult.OK;
        }
    }
}
