/*
 * Forms the registries selected in the caller's list. Load shows the current user as executor and
 * fills the chief list from users joined with their posts. The button checks that a chief is
 * chosen and that the dates are in order, then handles each selected row. It re-reads the
 * registry, skips it unless it is a draft (status 1) containing at least one schedule, and writes
 * the dates, chief and executor with status 2.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;

namespace RR
{
    /// <summary>
    /// Формирование выбранных в списке реестров-черновиков: даты формирования и ввода в действие,
    /// руководитель, исполнитель - текущий пользователь; статус 1 -> 2 (ClReestr.Update_RRR_Info).
    /// Реестр без расходных расписаний не формируется.
    /// </summary>
    public partial class RRR04Formir : Form
    {
        /// <summary>
        /// The caller's list is read when the button is pressed. Column 7 of each selected row must
        /// hold the registry id.
        /// </summary>
        private ListView Lgr;

        public RRR04Formir(ListView PLv)
        {
            InitializeComponent();
            Lgr = PLv;
        }

        private void RRR04Formir_Load(object sender, EventArgs e)
        {
            FStart.GUser.FindLog();
            lbIsp.Text = FStart.GUser._Fio;
            DataTable dtRuc = new DataTable();
            string c = " SELECT A.Fio, B.Name_Post FROM spr_user A, Spr_post B Where A.Id_post = B.Id_post Order by A.Fio ";
            using (OleDbDataAdapter da = new OleDbDataAdapter(c, FStart.Gds._OleCon2007))
            {
                da.Fill(dtRuc);
            }
            cbRuc.DataSource = dtRuc;
            cbRuc.DisplayMember = "Fio";
            // Text gives the chief's name, and SelectedValue gives that person's post.
            cbRuc.ValueMember = "Name_Post";
        }

        private void btnForm_Click(object sender, EventArgs e)
        {
            if (cbRuc.SelectedIndex < 0)
            {
                MessageBox.Show("Необходимо указать руководителя!", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // Only the date parts are compared, so both dates may fall on the same day.
            if (dtAct.Value.Date < dtForm.Value.Date)
            {
                MessageBox.Show("Дата ввода в действие не может быть меньше даты формирования!", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // One object is reused for every row. Select_RRR_Info reloads it for each id before
            // any field is set.
            ClReestr R = new ClReestr();
            foreach (ListViewItem it in Lgr.SelectedItems)
            {
                R._ID_RRR = Convert.ToInt32(it.SubItems[7].Text);
                R.Select_RRR_Info();
                // Registries that are not drafts are skipped without a message.
                if (R._ID_STATUS != 1) continue;
                using (OleDbCommand cmd = new OleDbCommand("SELECT COUNT(*) FROM RR_INFO WHERE ID_RRR = ?", FStart.Gds._OleCon2007))
                {
                    cmd.Parameters.AddWithValue("?", R._ID_RRR);
                    // An empty registry gets a message and is skipped, while the remaining
                    // selected rows are still processed.
                    if (Convert.ToInt32(cmd.ExecuteScalar()) == 0)
                    {
                        MessageBox.Show("Реестр № " + R._NUM_RRR + " не содержит расходных расписаний! Формирование невозможно.",
                            "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        continue;
                    }
                }
                R._DATE_RRR = dtForm.Value.Date.ToString();
                R._DATE_ACTIVE_RRR = dtAct.Value.Date.ToString();
                R._FIO_CHIEF = cbRuc.Text;
                R._POST_CHIEF = cbRuc.SelectedValue.ToString();
                R._FIO_EXECUTOR = FStart.GUser._Fio;
                R._POST_EXECUTOR = FStart.GUser._Dolg;
                R._PHONE_EXECUTOR = FStart.GUser._Num_Phone;
                R._ID_STATUS = 2;
                R.Update_RRR_Info();
            }
            // The form closes even when no registry was formed.
            Close();
        }
    }
}
