using System.Windows.Forms;

namespace RR
{
    partial class Frm_CreateSpravka_9 : System.Windows.Forms.Form
    {
        #region controls

        private GroupBox groupHead;
        private DateTimePicker dtCreate;
        private ComboBox cmbYear;
        private ComboBox cmbBox_Server;
        private Label lblStatus;
        private Label lblExecutor;
        private TextBox txtDep;
        private Button btnDep;
        private TextBox txtVidIzm;
        private Button btnVidIzm;
        private TextBox txtOsn;
        private DateTimePicker dtOsn;
        private TextBox txtNumOsn;

        private TabControl tabControl;
        private GroupBox gbBA;
        private ComboBox cmbBK_BA;
        private CheckBox checkNewBK_BA;
        private ComboBox cmbNewRdPr_BA;
        private ComboBox cmbNewCS_BA;
        private ComboBox cmbNewVR_BA;
        private TextBox txtSummBA1;
        private TextBox txtSummBA2;
        private TextBox txtSummBA3;
        private Button btnAddBA;
        private Button btnDeleteBA;
        private ListView listViewBA;
        private TextBox txtSummBA1_itogo;
        private TextBox txtSummBA2_itogo;
        private TextBox txtSummBA3_itogo;

        private GroupBox gbLBO;
        private ComboBox cmbBK_LBO;
        private CheckBox checkNewBK_LBO;
        private ComboBox cmbNewRdPr_LBO;
        private ComboBox cmbNewCS_LBO;
        private ComboBox cmbNewVR_LBO;
        private ComboBox cmbNewKOSGU_LBO;
        private TextBox txtSummLBO1;
        private TextBox txtSummLBO2;
        private TextBox txtSummLBO3;
        private Button btnAddLBO;
        private Button btnDeleteLBO;
        private ListView listViewLBO;
        private TextBox txtSummLBO1_itogo;
        private TextBox txtSummLBO2_itogo;
        private TextBox txtSummLBO3_itogo;

        private GroupBox gbIst;
        private ComboBox cmbIST;
        private TextBox txtSummIST1;
        private TextBox txtSummIST2;
        private TextBox txtSummIST3;
        private Button btnAddIST;
        private Button btnDeleteIST;
        private ListView listViewIST;
        private TextBox txtSummIST1_itogo;
        private TextBox txtSummIST2_itogo;
        private TextBox txtSummIST3_itogo;

        private Label labelSost;
        private Button btnSave;
        private Button btnQuit;

        #endregion controls

        private void InitializeComponent()
        {
            this.groupHead = new GroupBox { Text = "Заголовок справки", Dock = DockStyle.Top, Height = 150 };
            this.dtCreate = new DateTimePicker { Format = DateTimePickerFormat.Short, Width = 100 };
            this.cmbYear = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 80 };
            this.cmbBox_Server = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 120 };
            this.cmbBox_Server.Items.AddRange(new object[] { "Открытый", "Закрытый" });
            this.lblStatus = new Label { AutoSize = true };
            this.lblExecutor = new Label { AutoSize = true };
            this.txtDep = new TextBox { ReadOnly = true, Width = 650 };
            this.btnDep = new Button { Text = "...", Width = 30 };
            this.txtVidIzm = new TextBox { ReadOnly = true, Width = 650 };
            this.btnVidIzm = new Button { Text = "...", Width = 30 };
            this.txtOsn = new TextBox { Width = 450 };
            this.dtOsn = new DateTimePicker { Format = DateTimePickerFormat.Short, ShowCheckBox = true, Checked = false, Width = 120 };
            this.txtNumOsn = new TextBox { Width = 100 };
            FlowLayoutPanel head = Flow(this.groupHead,
                Caption("Дата"), this.dtCreate, Caption("Финансовый год"), this.cmbYear, Caption("Сервер"), this.cmbBox_Server,
                Caption("Статус:"), this.lblStatus, Caption("Исполнитель:"), this.lblExecutor);
            head.SetFlowBreak(this.lblExecutor, true);
            head.Controls.AddRange(new Control[] { Caption("Департамент", 230), this.txtDep, this.btnDep });
            head.SetFlowBreak(this.btnDep, true);
            head.Controls.AddRange(new Control[] { Caption("Вид изменения", 230), this.txtVidIzm, this.btnVidIzm });
            head.SetFlowBreak(this.btnVidIzm, true);
            head.Controls.AddRange(new Control[] { Caption("Основание для внесения изменений", 230), this.txtOsn, Caption("от"), this.dtOsn, Caption("№"), this.txtNumOsn });

            this.gbBA = new GroupBox { Text = "Изменение строк по расходам", Enabled = false };
            this.cmbBK_BA = BK(300);
            this.checkNewBK_BA = new CheckBox { Text = "Новые", AutoSize = true };
            this.cmbNewRdPr_BA = BK(70, false);
            this.cmbNewCS_BA = BK(100, false);
            this.cmbNewVR_BA = BK(60, false);
            this.txtSummBA1 = new TextBox();
            this.txtSummBA2 = new TextBox();
            this.txtSummBA3 = new TextBox();
            this.btnAddBA = new Button { Text = "Добавить", Enabled = false };
            this.btnDeleteBA = new Button { Text = "Удалить", Enabled = false };
            this.listViewBA = List("Раздел/Подраздел", "Целевая статья", "Вид расходов", "КОСГУ");
            this.txtSummBA1_itogo = new TextBox { ReadOnly = true };
            this.txtSummBA2_itogo = new TextBox { ReadOnly = true };
            this.txtSummBA3_itogo = new TextBox { ReadOnly = true };
            FlowLayoutPanel ba = Flow(this.gbBA, Caption("Рд./Пр. + ЦС + ВР"), this.cmbBK_BA, this.checkNewBK_BA, Caption("Рз/Пр"), this.cmbNewRdPr_BA,
                Caption("ЦС"), this.cmbNewCS_BA, Caption("ВР"), this.cmbNewVR_BA);
            ba.SetFlowBreak(this.cmbNewVR_BA, true);
            Sums(ba, this.txtSummBA1, this.txtSummBA2, this.txtSummBA3);
            ba.Controls.AddRange(new Control[] { this.btnAddBA, this.btnDeleteBA });

            this.gbLBO = new GroupBox { Text = "Изменение строк по расходам", Enabled = false };
            this.cmbBK_LBO = BK(300);
            this.checkNewBK_LBO = new CheckBox { Text = "Новые", AutoSize = true };
            this.cmbNewRdPr_LBO = BK(70, false);
            this.cmbNewCS_LBO = BK(100, false);
            this.cmbNewVR_LBO = BK(60, false);
            this.cmbNewKOSGU_LBO = BK(60, false);
            this.txtSummLBO1 = new TextBox();
            this.txtSummLBO2 = new TextBox();
            this.txtSummLBO3 = new TextBox();
            this.btnAddLBO = new Button { Text = "Добавить", Enabled = false };
            this.btnDeleteLBO = new Button { Text = "Удалить", Enabled = false };
            this.listViewLBO = List("Раздел/Подраздел", "Целевая статья", "Вид расходов", "КОСГУ");
            this.txtSummLBO1_itogo = new TextBox { ReadOnly = true };
            this.txtSummLBO2_itogo = new TextBox { ReadOnly = true };
            this.txtSummLBO3_itogo = new TextBox { ReadOnly = true };
            FlowLayoutPanel lbo = Flow(this.gbLBO, Caption("Рд./Пр. + ЦС + ВР + КОСГУ"), this.cmbBK_LBO, this.checkNewBK_LBO, Caption("Рз/Пр"), this.cmbNewRdPr_LBO,
                Caption("ЦС"), this.cmbNewCS_LBO, Caption("ВР"), this.cmbNewVR_LBO, Caption("КОСГУ"), this.cmbNewKOSGU_LBO);
            lbo.SetFlowBreak(this.cmbNewKOSGU_LBO, true);
            Sums(lbo, this.txtSummLBO1, this.txtSummLBO2, this.txtSummLBO3);
            lbo.Controls.AddRange(new Control[] { this.btnAddLBO, this.btnDeleteLBO });

            this.gbIst = new GroupBox { Text = "Изменение строк по источникам", Enabled = false };
            this.cmbIST = BK(200);
            this.txtSummIST1 = new TextBox();
            this.txtSummIST2 = new TextBox();
            this.txtSummIST3 = new TextBox();
            this.btnAddIST = new Button { Text = "Добавить", Enabled = false };
            this.btnDeleteIST = new Button { Text = "Удалить", Enabled = false };
            this.listViewIST = List("Код источника");
            this.txtSummIST1_itogo = new TextBox { ReadOnly = true };
            this.txtSummIST2_itogo = new TextBox { ReadOnly = true };
            this.txtSummIST3_itogo = new TextBox { ReadOnly = true };
            FlowLayoutPanel ist = Flow(this.gbIst, Caption("Код источника"), this.cmbIST);
            ist.SetFlowBreak(this.cmbIST, true);
            Sums(ist, this.txtSummIST1, this.txtSummIST2, this.txtSummIST3);
            ist.Controls.AddRange(new Control[] { this.btnAddIST, this.btnDeleteIST });

            this.tabControl = new TabControl { Dock = DockStyle.Fill };
            this.tabControl.TabPages.Add(Page("Раздел 1. БА", this.gbBA, this.listViewBA, "Итого раздел 1. БА", this.txtSummBA1_itogo, this.txtSummBA2_itogo, this.txtSummBA3_itogo));
            this.tabControl.TabPages.Add(Page("Раздел 2.  ЛБО", this.gbLBO, this.listViewLBO, "Итого раздел 2. ЛБО", this.txtSummLBO1_itogo, this.txtSummLBO2_itogo, this.txtSummLBO3_itogo));
            this.tabControl.TabPages.Add(Page("Раздел 3. Источники", this.gbIst, this.listViewIST, "Итого раздел 3. Источники", this.txtSummIST1_itogo, this.txtSummIST2_itogo, this.txtSummIST3_itogo));

            this.labelSost = new Label { AutoSize = true, ForeColor = System.Drawing.Color.Red };
            this.btnSave = new Button { Text = "Сохранить", Width = 110, Enabled = false };
            this.btnQuit = new Button { Text = "Выход", Width = 110 };
            FlowLayoutPanel bottom = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 34, FlowDirection = FlowDirection.RightToLeft };
            bottom.Controls.AddRange(new Control[] { this.btnQuit, this.btnSave, this.labelSost });

            this.Controls.Add(this.tabControl);
            this.Controls.Add(this.groupHead);
            this.Controls.Add(bottom);
            this.MinimumSize = new System.Drawing.Size(1022, 554);
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Уведомление об изменении сводной бюджетной росписи и лимитов бюджетных обязательств (Приложение № 9)";
            this.WindowState = FormWindowState.Maximized;

            this.dtCreate.ValueChanged += new System.EventHandler(this.Control_Changed);
            this.cmbYear.SelectedIndexChanged += new System.EventHandler(this.Control_Changed);
            this.btnDep.Click += new System.EventHandler(this.btnDep_Click);
            this.btnVidIzm.Click += new System.EventHandler(this.btnVidIzm_Click);
            this.txtOsn.TextChanged += new System.EventHandler(this.Control_Changed);
            this.dtOsn.ValueChanged += new System.EventHandler(this.Control_Changed);
            this.txtNumOsn.TextChanged += new System.EventHandler(this.Control_Changed);
            foreach (Control c in new Control[] { this.cmbBK_BA, this.cmbNewRdPr_BA, this.cmbNewCS_BA, this.cmbNewVR_BA, this.txtSummBA1, this.txtSummBA2, this.txtSummBA3, this.listViewBA,
                this.cmbBK_LBO, this.cmbNewRdPr_LBO, this.cmbNewCS_LBO, this.cmbNewVR_LBO, this.cmbNewKOSGU_LBO, this.txtSummLBO1, this.txtSummLBO2, this.txtSummLBO3, this.listViewLBO,
                this.cmbIST, this.txtSummIST1, this.txtSummIST2, this.txtSummIST3, this.listViewIST })
            {
                if (c is ListView) ((ListView)c).SelectedIndexChanged += new System.EventHandler(this.Control_Changed);
                else if (c is ComboBox) ((ComboBox)c).SelectedIndexChanged += new System.EventHandler(this.Control_Changed);
                else c.TextChanged += new System.EventHandler(this.Control_Changed);
            }
            this.checkNewBK_BA.CheckedChanged += new System.EventHandler(this.checkNewBK_BA_CheckedChanged);
            this.checkNewBK_LBO.CheckedChanged += new System.EventHandler(this.checkNewBK_LBO_CheckedChanged);
            this.btnAddBA.Click += new System.EventHandler(this.btnAddBA_Click);
            this.btnDeleteBA.Click += new System.EventHandler(this.btnDeleteBA_Click);
            this.btnAddLBO.Click += new System.EventHandler(this.btnAddLBO_Click);
            this.btnDeleteLBO.Click += new System.EventHandler(this.btnDeleteLBO_Click);
            this.btnAddIST.Click += new System.EventHandler(this.btnAddIST_Click);
            this.btnDeleteIST.Click += new System.EventHandler(this.btnDeleteIST_Click);
            this.tabControl.Selecting += new TabControlCancelEventHandler(this.tabControl_Selecting);
            this.tabControl.SelectedIndexChanged += new System.EventHandler(this.Control_Changed);
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            this.btnQuit.Click += new System.EventHandler(this.btnQuit_Click);
            this.Load += new System.EventHandler(this.Frm_CreateSpravka_9_Load);
            this.FormClosing += new FormClosingEventHandler(this.Frm_CreateSpravka_9_FormClosing);
        }

        private static Label Caption(string text, int width = 0)
        {
            return new Label { Text = text, AutoSize = width == 0, Width = width, Margin = new Padding(3, 6, 3, 0) };
        }

        private static ComboBox BK(int width, bool enabled = true)
        {
            return new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = width, Enabled = enabled };
        }

        private static FlowLayoutPanel Flow(GroupBox gb, params Control[] controls)
        {
            FlowLayoutPanel p = new FlowLayoutPanel { Dock = DockStyle.Fill };
            p.Controls.AddRange(controls);
            gb.Controls.Add(p);
            return p;
        }

        private static void Sums(FlowLayoutPanel p, params TextBox[] txt)
        {
            string[] years = { "Текущий финансовый год", "I год планового периода", "II год планового периода" };
            for (int i = 0; i < 3; i++) p.Controls.AddRange(new Control[] { Caption(years[i] + " (тыс. руб.)"), txt[i] });
        }

        private static ListView List(params string[] codes)
        {
            ListView lv = new ListView { View = View.Details, FullRowSelect = true, GridLines = true, HideSelection = false, MultiSelect = false, Dock = DockStyle.Fill };
            foreach (string c in codes) lv.Columns.Add(c, 110);
            lv.Columns.Add("Текущий финансовый год", 150);
            lv.Columns.Add("I год  планового периода", 150);
            lv.Columns.Add("II год  планового периода", 150);
            return lv;
        }

        private static TabPage Page(string text, GroupBox gb, ListView lv, string itogo, params TextBox[] sums)
        {
            TabPage page = new TabPage(text);
            gb.Dock = DockStyle.Top;
            gb.Height = 100;
            FlowLayoutPanel p = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 30 };
            p.Controls.Add(Caption(itogo, 200));
            p.Controls.AddRange(sums);
            page.Controls.Add(lv);
            page.Controls.Add(gb);
            page.Controls.Add(p);
            return page;
        }
    }
}
