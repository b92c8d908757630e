/*
 * Main window: lists the answer packets (ПЭД) of the folder Cls_Settings.PathPacket and opens the
 * chosen one in Frm_Packet_View. refreshData loads cltData.Packets from the folder and writes one
 * grid row per packet, keeping the packet in the row's Tag.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace ElPacketAnswer
{
    public class Frm_Packet_List : Form
    {
        private DataGridView GridView;
        private Button btn_Refresh;
        private Button btn_View;
        private Label lblViewNon;
        private Label lbl_Folder;

        public Frm_Packet_List()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            GroupBox groupBox1 = new GroupBox();
            GroupBox groupBox2 = new GroupBox();
            GroupBox groupBox3 = new GroupBox();
            GridView = new DataGridView();
            btn_Refresh = new Button();
            btn_View = new Button();
            lblViewNon = new Label();
            lbl_Folder = new Label();

            btn_Refresh.Location = new Point(7, 18);
            btn_Refresh.Size = new Size(120, 26);
            btn_Refresh.Text = "Обновить";
            btn_Refresh.Click += new EventHandler(btn_Refresh_Click);
            btn_View.Location = new Point(134, 18);
            btn_View.Size = new Size(120, 26);
            btn_View.Text = "Просмотреть";
            btn_View.Click += new EventHandler(btn_View_Click);
            groupBox1.Controls.Add(btn_Refresh);
            groupBox1.Controls.Add(btn_View);
            groupBox1.Dock = DockStyle.Top;
            groupBox1.Height = 51;
            groupBox1.Text = "Список функций";

            GridView.AllowUserToAddRows = false;
            GridView.AllowUserToDeleteRows = false;
            GridView.BackgroundColor = SystemColors.GradientInactiveCaption;
            GridView.Dock = DockStyle.Fill;
            GridView.MultiSelect = false;
            GridView.Name = "GridView";
            GridView.ReadOnly = true;
            GridView.RowHeadersWidth = 25;
            GridView.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            GridView.Columns.Add("cFileName", "Имя файла");
            GridView.Columns.Add("cDateCreate", "Дата создания");
            GridView.Columns.Add("cType", "Тип пакета");
            GridView.Columns.Add("cState", "Состояние");
            GridView.Columns.Add("cFormatVersion", "Формат версии");
            GridView.Columns.Add("cGUID", "Глобальный уникальный идентификатор");
            GridView.Columns["cFileName"].Width = 150;
            GridView.Columns["cDateCreate"].Width = 120;
            GridView.Columns["cDateCreate"].ValueType = typeof(DateTime);
            GridView.Columns["cDateCreate"].DefaultCellStyle.Format = "dd.MM.yyyy HH:mm:ss";
            GridView.Columns["cType"].Width = 250;
            GridView.Columns["cState"].Width = 150;
            GridView.Columns["cGUID"].Width = 220;
            GridView.CellDoubleClick += new DataGridViewCellEventHandler(GridView_CellDoubleClick);

            lblViewNon.BackColor = SystemColors.GradientInactiveCaption;
            lblViewNon.Dock = DockStyle.Fill;
            lblViewNon.Font = new Font("Times New Roman", 18F);
            lblViewNon.ForeColor = SystemColors.MenuHighlight;
            lblViewNon.Text = "Н Е Т    Д А Н Н Ы Х";
            lblViewNon.TextAlign = ContentAlignment.MiddleCenter;
            lblViewNon.Visible = false;
            groupBox2.Controls.Add(lblViewNon);
            groupBox2.Controls.Add(GridView);
            groupBox2.Dock = DockStyle.Fill;
            groupBox2.Text = "Список пакетов электронных документов";

            lbl_Folder.Dock = DockStyle.Fill;
            lbl_Folder.TextAlign = ContentAlignment.MiddleLeft;
            groupBox3.Controls.Add(lbl_Folder);
            groupBox3.Dock = DockStyle.Bottom;
            groupBox3.Height = 37;
            groupBox3.Text = "Текущая директория";

            ClientSize = new Size(892, 517);
            Controls.Add(groupBox2);
            Controls.Add(groupBox3);
            Controls.Add(groupBox1);
            MinimumSize = new Size(700, 400);
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Ответ МФ РФ - Работа с пакетом электронных документов (ПЭД)";
            Shown += new EventHandler(Frm_Packet_List_Shown);
        }

        private void Frm_Packet_List_Shown(object sender, EventArgs e)
        {
            // The folder is shown before loading, so it is visible even when the folder does not
            // exist.
            lbl_Folder.Text = Cls_Settings.PathPacket;
            refreshData();
            // Checked after refreshData, so the message appears over an empty grid that shows the
            // no-data label.
            if (!Directory.Exists(Cls_Settings.PathPacket))
                MessageBox.Show("Для работы программы необходимо выполнить предварительные настройки.", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        private void btn_Refresh_Click(object sender, EventArgs e)
        {
            refreshData();
        }

        /// <summary>
        /// The packet of the current row is read and shown by Frm_Packet_View.
        /// </summary>
        private void btn_View_Click(object sender, EventArgs e)
        {
            if (GridView.CurrentRow == null) return;
            // The Packet stored by refreshData.
            Packet packet = (Packet)GridView.CurrentRow.Tag;
            packet.State = true;
            new Frm_Packet_View(packet).ShowDialog();
        }

        private void GridView_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // A header double-click has RowIndex -1, so it does not open a packet.
            if (e.RowIndex >= 0) btn_View_Click(sender, e);
        }

        /// <summary>
        /// Rebuilds the grid. A type that FormPacks does not know shows a fixed text.
        /// </summary>
        private void refreshData()
        {
            this.Cursor = Cursors.WaitCursor;
            // The grid and cltData.Packets are both cleared, so a missing folder leaves both empty
            // instead of keeping the old packets.
            GridView.Rows.Clear();
            cltData.Packets.Clear();
            if (Directory.Exists(Cls_Settings.PathPacket))
                cltData.Packets.Load(Cls_Settings.PathPacket);
            foreach (Packet p in cltData.Packets)
            {
                // Find returns the first FormPacks entry whose Code equals the packet's Type, or
                // null if none does.
                KLK kl = cltData.FormPacks.Find(tp => tp.Code == p.Type);
                // Values go in the order the columns were added; a DateTime date is shown in the
                // cDateCreate format.
                int i = GridView.Rows.Add(p.FileName, p.DateCreate, kl == null ? "Невозможно определить." : kl.fName,
                    p.ResultMessage, p.FormatVersion, p.Guid);
                GridView.Rows[i].Tag = p;
            }
            // With no rows, the no-data label covers the grid and View is disabled.
            lblViewNon.Visible = GridView.RowCount == 0;
            btn_View.Enabled = GridView.RowCount > 0;
            this.Cursor = Cursors.Default;
        }
    }
}
