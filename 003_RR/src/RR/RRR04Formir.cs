using System;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using System.Windows.Forms;

namespace RR
{
    /// <summary>
    /// Формирование выбранных в списке реестров-черновиков: даты формирования и ввода в действие,
    /// руководитель, исполнитель - текущий пользователь; статус 1 -> 2 (ClReestr.Update_RRR_Info).
    /// Реестр без расходных расписаний не формируется.
    /// </summary>
    public class RRR04Formir : Form
    {
        private ListView Lgr;
        private DateTimePicker dtForm = new DateTimePicker(), dtAct = new DateTimePicker();
        private ComboBox cbRuc = new ComboBox();
        private Label lbIsp = new Label();
        private Button btnForm = new Button(), btnCancel = new Button();

        public RRR04Formir(ListView PLv)
        {
            Lgr = PLv;
            Text = "Формирование реестров расходных расписаний";
            ClientSize = new Size(380, 200);
            StartPosition = FormStartPosition.CenterParent;
            ShowIcon = false;
            cbRuc.DropDownStyle = ComboBoxStyle.DropDownList;
            TableLayoutPanel t = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2 };
            foreach (Control[] c in new Control[][] {
                new Control[] { new Label { Text = "Дата формирования", AutoSize = true }, dtForm },
                new Control[] { new Label { Text = "Дата ввода в действие", AutoSize = true }, dtAct },
                new Control[] { new Label { Text = "Ф.И.О. руководителя", AutoSize = true }, cbRuc },
                new Control[] { new Label { Text = "Исполнитель", AutoSize = true }, lbIsp } })
            {
                c[1].Width = 200;
                t.Controls.Add(c[0]);
                t.Controls.Add(c[1]);
            }
            btnForm.Text = "Сформировать";
            btnForm.Width = 100;
            btnForm.Click += btnForm_Click;
            btnCancel.Text = "Выход";
            btnCancel.DialogResult = DialogResult.Cancel;
            FlowLayoutPanel pnl = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 34, FlowDirection = FlowDirection.RightToLeft };
            pnl.Controls.Add(btnCancel);
            pnl.Controls.Add(btnForm);
            Controls.Add(t);
            Controls.Add(pnl);
            CancelButton = btnCancel;
            Load += RRR04Formir_Load;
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
            cbRuc.ValueMember = "Name_Post";
        }

        private void btnForm_Click(object sender, EventArgs e)
        {
            if (cbRuc.SelectedIndex < 0)
            {
                MessageBox.Show("Необходимо указать руководителя!", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            if (dtAct.Value.Date < dtForm.Value.Date)
            {
                MessageBox.Show("Дата ввода в действие не может быть меньше даты формирования!", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            ClReestr R = new ClReestr();
            foreach (ListViewItem it in Lgr.SelectedItems)
            {
                R._ID_RRR = Convert.ToInt32(it.SubItems[7].Text);
                R.Select_RRR_Info();
                if (R._ID_STATUS != 1) continue;
                using (OleDbCommand cmd = new OleDbCommand("SELECT COUNT(*) FROM RR_INFO WHERE ID_RRR = ?", FStart.Gds._OleCon2007))
                {
                    cmd.Parameters.AddWithValue("?", R._ID_RRR);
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
            Close();
        }
    }
}
