using System;
using System.Data.OleDb;
using System.Windows.Forms;

namespace RR
{
    /// <summary>
    /// Казначейские уведомления (KU_INFO): список, строки БА и ЛБО выбранного уведомления,
    /// загрузка из текстового файла, удаление. Просматриваемое уведомление блокируется.
    /// </summary>
    public class U02LookKu : Form
    {
        public static Cl_KUINFO GKUINFO = new Cl_KUINFO();

        private ToolStripStatusLabel Lprg;
        private Int32 LidLock = 0;

        private ListView lvKU = new ListView();
        private ListView lvBA = new ListView();
        private ListView lvLBO = new ListView();
        private Button BtnLoad = new Button();
        private Button BtnDelete = new Button();
        private Button BtnCancel = new Button();

        public U02LookKu(ToolStripStatusLabel PStatus)
        {
            Lprg = PStatus;
            Text = "Казначейские уведомления";
            ClientSize = new System.Drawing.Size(1000, 600);
            ShowIcon = false;

            Columns(lvKU, "Номер", "Дата", "Дата ввода в действие", "Особое указание", "БА 1-й год", "БА 2-й год", "БА 3-й год",
                "ЛБО 1-й год", "ЛБО 2-й год", "ЛБО 3-й год", "Загр.");
            Columns(lvBA, "Раздел Ц.статья Вид", "1-й год", "2-й год", "3-й год");
            Columns(lvLBO, "Раздел Ц.статья Вид КОСГУ", "1-й год", "2-й год", "3-й год");
            lvKU.MultiSelect = false;
            lvKU.SelectedIndexChanged += lvKU_SelectedIndexChanged;

            TableLayoutPanel tbl = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, RowCount = 2 };
            tbl.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50));
            tbl.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50));
            tbl.RowStyles.Add(new RowStyle(SizeType.Percent, 60));
            tbl.RowStyles.Add(new RowStyle(SizeType.Percent, 40));
            tbl.Controls.Add(lvKU, 0, 0);
            tbl.SetColumnSpan(lvKU, 2);
            tbl.Controls.Add(Group("Бюджетные ассигнования", lvBA), 0, 1);
            tbl.Controls.Add(Group("Лимиты бюджетных обязательств", lvLBO), 1, 1);

            FlowLayoutPanel pnl = new FlowLayoutPanel { Dock = DockStyle.Right, Width = 140, FlowDirection = FlowDirection.TopDown };
            foreach (Button b in new Button[] { BtnLoad, BtnDelete, BtnCancel })
            {
                b.Width = 130;
                pnl.Controls.Add(b);
            }
            BtnLoad.Text = "Загрузить";
            BtnLoad.Click += BtnLoad_Click;
            BtnDelete.Text = "Удалить";
            BtnDelete.Click += BtnDelete_Click;
            BtnCancel.Text = "Выход";
            BtnCancel.Click += BtnCancel_Click;
            Controls.Add(tbl);
            Controls.Add(pnl);
            CancelButton = BtnCancel;

            Load += U02LookKu_Load;
            FormClosing += U02LookKu_FormClosing;
        }

        private static void Columns(ListView Plv, params String[] PNames)
        {
            Plv.View = View.Details;
            Plv.FullRowSelect = true;
            Plv.GridLines = true;
            Plv.HideSelection = false;
            Plv.Dock = DockStyle.Fill;
            foreach (String s in PNames) Plv.Columns.Add(s, s.Length > 20 ? 180 : s.Length > 12 ? 150 : 90);
        }

        private static GroupBox Group(String PText, ListView Plv)
        {
            GroupBox gb = new GroupBox { Text = PText, Dock = DockStyle.Fill };
            gb.Controls.Add(Plv);
            return gb;
        }

        private void U02LookKu_Load(object sender, EventArgs e)
        {
            Fill();
        }

        private void Fill()
        {
            UnLock();
            FStart.Gds.FillKU_INFO_lv(lvKU);
            if (lvKU.SelectedItems.Count == 0) lvKU_SelectedIndexChanged(lvKU, EventArgs.Empty);
        }

        /// <summary>
        /// Строки выбранного уведомления; оно блокируется, пока выбрано. Заблокированное другим
        /// пользователем не показывается (LookLockKU сообщает, кем).
        /// </summary>
        private void lvKU_SelectedIndexChanged(object sender, EventArgs e)
        {
            UnLock();
            lvBA.Items.Clear();
            lvLBO.Items.Clear();
            BtnDelete.Enabled = false;
            if (lvKU.SelectedItems.Count == 0) return;
            GKUINFO._ID_KU = Convert.ToInt32(lvKU.SelectedItems[0].SubItems[11].Text);
            FStart.Gds.LookLockKU();
            if (FStart.Gds._Code_return == -1) return;
            FStart.Gds.RecordLockKU(1);
            LidLock = GKUINFO._ID_KU;
            FStart.Gds.KU_ROW_BA_LBO_Select(lvBA, lvLBO);
            BtnDelete.Enabled = true;
        }

        private void UnLock()
        {
            if (LidLock == 0) return;
            GKUINFO._ID_KU = LidLock;
            FStart.Gds.RecordLockKU(0);
            LidLock = 0;
        }

        private void BtnLoad_Click(object sender, EventArgs e)
        {
            using (Form F = new U01LoadKUtext())
            {
                F.ShowDialog();
            }
            Fill();
        }

        private void BtnDelete_Click(object sender, EventArgs e)
        {
            if (LidLock == 0) return;
            DialogResult result = MessageBox.Show("Удалить казначейское уведомление?", "Внимание!",
                MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
            if (result != DialogResult.Yes) return;
            GKUINFO._ID_KU = LidLock;
            LidLock = 0;
            GKUINFO.Ku_ROW_LBO_BA_delete();
            GKUINFO.Ku_INFO_delete();
            using (OleDbCommand _Command = new OleDbCommand(" Delete from Ku_file Where Id_ku = ? ", FStart.Gds._OleCon2007))
            {
                _Command.Parameters.Add(new OleDbParameter("?o", OleDbType.BigInt));
                _Command.Parameters["?o"].Value = GKUINFO._ID_KU;
                _Command.ExecuteNonQuery();
            }
            Fill();
        }

        private void BtnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void U02LookKu_FormClosing(object sender, FormClosingEventArgs e)
        {
            UnLock();
            Lprg.Text = "";
            FStart.ReadMenuKU.Enabled = true;
            FStart.ReadMenuRR.Enabled = true;
            FStart.ReadMenuRRR.Enabled = true;
            FStart.ReadPuthBaza.Enabled = true;
        }
    }
}
