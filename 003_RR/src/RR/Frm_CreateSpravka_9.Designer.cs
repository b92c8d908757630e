namespace RR
{
    partial class Frm_CreateSpravka_9
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.tabControl = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.listViewBA = new System.Windows.Forms.ListView();
            this.columnHeader1 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.columnHeader2 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.columnHeader3 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.columnHeader4 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.columnHeader5 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.columnHeader6 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.columnHeader7 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.gbBA = new System.Windows.Forms.GroupBox();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.label1 = new System.Windows.Forms.Label();
            this.cmbBK_BA = new System.Windows.Forms.ComboBox();
            this.checkNewBK_BA = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.cmbNewRdPr_BA = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.cmbNewCS_BA = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.cmbNewVR_BA = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.txtSummBA1 = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.txtSummBA2 = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.txtSummBA3 = new System.Windows.Forms.TextBox();
            this.btnAddBA = new System.Windows.Forms.Button();
            this.btnDeleteBA = new System.Windows.Forms.Button();
            this.flowLayoutPanel2 = new System.Windows.Forms.FlowLayoutPanel();
            this.label8 = new System.Windows.Forms.Label();
            this.txtSummBA1_itogo = new System.Windows.Forms.TextBox();
            this.txtSummBA2_itogo = new System.Windows.Forms.TextBox();
            this.txtSummBA3_itogo = new System.Windows.Forms.TextBox();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.listViewLBO = new System.Windows.Forms.ListView();
            this.columnHeader8 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.columnHeader9 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.columnHeader10 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.columnHeader11 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.columnHeader12 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.columnHeader13 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.columnHeader14 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.gbLBO = new System.Windows.Forms.GroupBox();
            this.flowLayoutPanel3 = new System.Windows.Forms.FlowLayoutPanel();
            this.label9 = new System.Windows.Forms.Label();
            this.cmbBK_LBO = new System.Windows.Forms.ComboBox();
            this.checkNewBK_LBO = new System.Windows.Forms.CheckBox();
            this.label10 = new System.Windows.Forms.Label();
            this.cmbNewRdPr_LBO = new System.Windows.Forms.ComboBox();
            this.label11 = new System.Windows.Forms.Label();
            this.cmbNewCS_LBO = new System.Windows.Forms.ComboBox();
            this.label12 = new System.Windows.Forms.Label();
            this.cmbNewVR_LBO = new System.Windows.Forms.ComboBox();
            this.label13 = new System.Windows.Forms.Label();
            this.cmbNewKOSGU_LBO = new System.Windows.Forms.ComboBox();
            this.label14 = new System.Windows.Forms.Label();
            this.txtSummLBO1 = new System.Windows.Forms.TextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.txtSummLBO2 = new System.Windows.Forms.TextBox();
            this.label16 = new System.Windows.Forms.Label();
            this.txtSummLBO3 = new System.Windows.Forms.TextBox();
            this.btnAddLBO = new System.Windows.Forms.Button();
            this.btnDeleteLBO = new System.Windows.Forms.Button();
            this.flowLayoutPanel4 = new System.Windows.Forms.FlowLayoutPanel();
            this.label17 = new System.Windows.Forms.Label();
            this.txtSummLBO1_itogo = new System.Windows.Forms.TextBox();
            this.txtSummLBO2_itogo = new System.Windows.Forms.TextBox();
            this.txtSummLBO3_itogo = new System.Windows.Forms.TextBox();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.listViewIST = new System.Windows.Forms.ListView();
            this.columnHeader15 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.columnHeader16 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.columnHeader17 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.columnHeader18 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.gbIst = new System.Windows.Forms.GroupBox();
            this.flowLayoutPanel5 = new System.Windows.Forms.FlowLayoutPanel();
            this.label18 = new System.Windows.Forms.Label();
            this.cmbIST = new System.Windows.Forms.ComboBox();
            this.label19 = new System.Windows.Forms.Label();
            this.txtSummIST1 = new System.Windows.Forms.TextBox();
            this.label20 = new System.Windows.Forms.Label();
            this.txtSummIST2 = new System.Windows.Forms.TextBox();
            this.label21 = new System.Windows.Forms.Label();
            this.txtSummIST3 = new System.Windows.Forms.TextBox();
            this.btnAddIST = new System.Windows.Forms.Button();
            this.btnDeleteIST = new System.Windows.Forms.Button();
            this.flowLayoutPanel6 = new System.Windows.Forms.FlowLayoutPanel();
            this.label22 = new System.Windows.Forms.Label();
            this.txtSummIST1_itogo = new System.Windows.Forms.TextBox();
            this.txtSummIST2_itogo = new System.Windows.Forms.TextBox();
            this.txtSummIST3_itogo = new System.Windows.Forms.TextBox();
            this.groupHead = new System.Windows.Forms.GroupBox();
            this.flowLayoutPanel7 = new System.Windows.Forms.FlowLayoutPanel();
            this.label23 = new System.Windows.Forms.Label();
            this.dtCreate = new System.Windows.Forms.DateTimePicker();
            this.label24 = new System.Windows.Forms.Label();
            this.cmbYear = new System.Windows.Forms.ComboBox();
            this.label25 = new System.Windows.Forms.Label();
            this.cmbBox_Server = new System.Windows.Forms.ComboBox();
            this.label26 = new System.Windows.Forms.Label();
            this.lblStatus = new System.Windows.Forms.Label();
            this.label27 = new System.Windows.Forms.Label();
            this.lblExecutor = new System.Windows.Forms.Label();
            this.label28 = new System.Windows.Forms.Label();
            this.txtDep = new System.Windows.Forms.TextBox();
            this.btnDep = new System.Windows.Forms.Button();
            this.label29 = new System.Windows.Forms.Label();
            this.txtVidIzm = new System.Windows.Forms.TextBox();
            this.btnVidIzm = new System.Windows.Forms.Button();
            this.label30 = new System.Windows.Forms.Label();
            this.txtOsn = new System.Windows.Forms.TextBox();
            this.label31 = new System.Windows.Forms.Label();
            this.dtOsn = new System.Windows.Forms.DateTimePicker();
            this.label32 = new System.Windows.Forms.Label();
            this.txtNumOsn = new System.Windows.Forms.TextBox();
            this.flowLayoutPanel8 = new System.Windows.Forms.FlowLayoutPanel();
            this.btnQuit = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.labelSost = new System.Windows.Forms.Label();
            this.tabControl.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.gbBA.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.flowLayoutPanel2.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.gbLBO.SuspendLayout();
            this.flowLayoutPanel3.SuspendLayout();
            this.flowLayoutPanel4.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.gbIst.SuspendLayout();
            this.flowLayoutPanel5.SuspendLayout();
            this.flowLayoutPanel6.SuspendLayout();
            this.groupHead.SuspendLayout();
            this.flowLayoutPanel7.SuspendLayout();
            this.flowLayoutPanel8.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.tabPage1);
            this.tabControl.Controls.Add(this.tabPage2);
            this.tabControl.Controls.Add(this.tabPage3);
            this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl.Location = new System.Drawing.Point(0, 150);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(1014, 343);
            this.tabControl.TabIndex = 0;
            this.tabControl.Selecting += new System.Windows.Forms.TabControlCancelEventHandler(this.tabControl_Selecting);
            this.tabControl.SelectedIndexChanged += new System.EventHandler(this.Control_Changed);
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.listViewBA);
            this.tabPage1.Controls.Add(this.gbBA);
            this.tabPage1.Controls.Add(this.flowLayoutPanel2);
            this.tabPage1.Location = new System.Drawing.Point(4, 21);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Size = new System.Drawing.Size(1007, 318);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Раздел 1. БА";
            // 
            // listViewBA
            // 
            this.listViewBA.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3,
            this.columnHeader4,
            this.columnHeader5,
            this.columnHeader6,
            this.columnHeader7});
            this.listViewBA.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listViewBA.FullRowSelect = true;
            this.listViewBA.GridLines = true;
            this.listViewBA.HideSelection = false;
            this.listViewBA.Location = new System.Drawing.Point(0, 100);
            this.listViewBA.MultiSelect = false;
            this.listViewBA.Name = "listViewBA";
            this.listViewBA.Size = new System.Drawing.Size(1007, 188);
            this.listViewBA.TabIndex = 0;
            this.listViewBA.UseCompatibleStateImageBehavior = false;
            this.listViewBA.View = System.Windows.Forms.View.Details;
            this.listViewBA.SelectedIndexChanged += new System.EventHandler(this.Control_Changed);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Раздел/Подраздел";
            this.columnHeader1.Width = 110;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Целевая статья";
            this.columnHeader2.Width = 110;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "Вид расходов";
            this.columnHeader3.Width = 110;
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "КОСГУ";
            this.columnHeader4.Width = 110;
            // 
            // columnHeader5
            // 
            this.columnHeader5.Text = "Текущий финансовый год";
            this.columnHeader5.Width = 150;
            // 
            // columnHeader6
            // 
            this.columnHeader6.Text = "I год  планового периода";
            this.columnHeader6.Width = 150;
            // 
            // columnHeader7
            // 
            this.columnHeader7.Text = "II год  планового периода";
            this.columnHeader7.Width = 150;
            // 
            // gbBA
            // 
            this.gbBA.Controls.Add(this.flowLayoutPanel1);
            this.gbBA.Dock = System.Windows.Forms.DockStyle.Top;
            this.gbBA.Enabled = false;
            this.gbBA.Location = new System.Drawing.Point(0, 0);
            this.gbBA.Name = "gbBA";
            this.gbBA.Size = new System.Drawing.Size(1007, 100);
            this.gbBA.TabIndex = 1;
            this.gbBA.Text = "Изменение строк по расходам";
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Controls.Add(this.label1);
            this.flowLayoutPanel1.Controls.Add(this.cmbBK_BA);
            this.flowLayoutPanel1.Controls.Add(this.checkNewBK_BA);
            this.flowLayoutPanel1.Controls.Add(this.label2);
            this.flowLayoutPanel1.Controls.Add(this.cmbNewRdPr_BA);
            this.flowLayoutPanel1.Controls.Add(this.label3);
            this.flowLayoutPanel1.Controls.Add(this.cmbNewCS_BA);
            this.flowLayoutPanel1.Controls.Add(this.label4);
            this.flowLayoutPanel1.Controls.Add(this.cmbNewVR_BA);
            this.flowLayoutPanel1.Controls.Add(this.label5);
            this.flowLayoutPanel1.Controls.Add(this.txtSummBA1);
            this.flowLayoutPanel1.Controls.Add(this.label6);
            this.flowLayoutPanel1.Controls.Add(this.txtSummBA2);
            this.flowLayoutPanel1.Controls.Add(this.label7);
            this.flowLayoutPanel1.Controls.Add(this.txtSummBA3);
            this.flowLayoutPanel1.Controls.Add(this.btnAddBA);
            this.flowLayoutPanel1.Controls.Add(this.btnDeleteBA);
            this.flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(3, 16);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(1001, 81);
            this.flowLayoutPanel1.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(3, 6);
            this.label1.Margin = new System.Windows.Forms.Padding(3, 6, 3, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(105, 17);
            this.label1.TabIndex = 0;
            this.label1.Text = "Рд./Пр. + ЦС + ВР";
            // 
            // cmbBK_BA
            // 
            this.cmbBK_BA.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBK_BA.Location = new System.Drawing.Point(114, 3);
            this.cmbBK_BA.Name = "cmbBK_BA";
            this.cmbBK_BA.Size = new System.Drawing.Size(300, 21);
            this.cmbBK_BA.TabIndex = 1;
            this.cmbBK_BA.SelectedIndexChanged += new System.EventHandler(this.Control_Changed);
            // 
            // checkNewBK_BA
            // 
            this.checkNewBK_BA.AutoSize = true;
            this.checkNewBK_BA.Location = new System.Drawing.Point(420, 3);
            this.checkNewBK_BA.Name = "checkNewBK_BA";
            this.checkNewBK_BA.Size = new System.Drawing.Size(65, 18);
            this.checkNewBK_BA.TabIndex = 2;
            this.checkNewBK_BA.Text = "Новые";
            this.checkNewBK_BA.CheckedChanged += new System.EventHandler(this.checkNewBK_BA_CheckedChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(491, 6);
            this.label2.Margin = new System.Windows.Forms.Padding(3, 6, 3, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(35, 17);
            this.label2.TabIndex = 3;
            this.label2.Text = "Рз/Пр";
            // 
            // cmbNewRdPr_BA
            // 
            this.cmbNewRdPr_BA.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbNewRdPr_BA.Enabled = false;
            this.cmbNewRdPr_BA.Location = new System.Drawing.Point(532, 3);
            this.cmbNewRdPr_BA.Name = "cmbNewRdPr_BA";
            this.cmbNewRdPr_BA.Size = new System.Drawing.Size(70, 21);
            this.cmbNewRdPr_BA.TabIndex = 4;
            this.cmbNewRdPr_BA.SelectedIndexChanged += new System.EventHandler(this.Control_Changed);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(608, 6);
            this.label3.Margin = new System.Windows.Forms.Padding(3, 6, 3, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(20, 17);
            this.label3.TabIndex = 5;
            this.label3.Text = "ЦС";
            // 
            // cmbNewCS_BA
            // 
            this.cmbNewCS_BA.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbNewCS_BA.Enabled = false;
            this.cmbNewCS_BA.Location = new System.Drawing.Point(634, 3);
            this.cmbNewCS_BA.Name = "cmbNewCS_BA";
            this.cmbNewCS_BA.Size = new System.Drawing.Size(100, 21);
            this.cmbNewCS_BA.TabIndex = 6;
            this.cmbNewCS_BA.SelectedIndexChanged += new System.EventHandler(this.Control_Changed);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(740, 6);
            this.label4.Margin = new System.Windows.Forms.Padding(3, 6, 3, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(18, 17);
            this.label4.TabIndex = 7;
            this.label4.Text = "ВР";
            // 
            // cmbNewVR_BA
            // 
            this.cmbNewVR_BA.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbNewVR_BA.Enabled = false;
            this.flowLayoutPanel1.SetFlowBreak(this.cmbNewVR_BA, true);
            this.cmbNewVR_BA.Location = new System.Drawing.Point(764, 3);
            this.cmbNewVR_BA.Name = "cmbNewVR_BA";
            this.cmbNewVR_BA.Size = new System.Drawing.Size(60, 21);
            this.cmbNewVR_BA.TabIndex = 8;
            this.cmbNewVR_BA.SelectedIndexChanged += new System.EventHandler(this.Control_Changed);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(3, 33);
            this.label5.Margin = new System.Windows.Forms.Padding(3, 6, 3, 0);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(217, 17);
            this.label5.TabIndex = 9;
            this.label5.Text = "Текущий финансовый год (тыс. руб.)";
            // 
            // txtSummBA1
            // 
            this.txtSummBA1.Location = new System.Drawing.Point(226, 30);
            this.txtSummBA1.Name = "txtSummBA1";
            this.txtSummBA1.Size = new System.Drawing.Size(100, 20);
            this.txtSummBA1.TabIndex = 10;
            this.txtSummBA1.TextChanged += new System.EventHandler(this.Control_Changed);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(332, 33);
            this.label6.Margin = new System.Windows.Forms.Padding(3, 6, 3, 0);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(209, 17);
            this.label6.TabIndex = 11;
            this.label6.Text = "I год планового периода (тыс. руб.)";
            // 
            // txtSummBA2
            // 
            this.txtSummBA2.Location = new System.Drawing.Point(547, 30);
            this.txtSummBA2.Name = "txtSummBA2";
            this.txtSummBA2.Size = new System.Drawing.Size(100, 20);
            this.txtSummBA2.TabIndex = 12;
            this.txtSummBA2.TextChanged += new System.EventHandler(this.Control_Changed);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(653, 33);
            this.label7.Margin = new System.Windows.Forms.Padding(3, 6, 3, 0);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(212, 17);
            this.label7.TabIndex = 13;
            this.label7.Text = "II год планового периода (тыс. руб.)";
            // 
            // txtSummBA3
            // 
            this.txtSummBA3.Location = new System.Drawing.Point(871, 30);
            this.txtSummBA3.Name = "txtSummBA3";
            this.txtSummBA3.Size = new System.Drawing.Size(100, 20);
            this.txtSummBA3.TabIndex = 14;
            this.txtSummBA3.TextChanged += new System.EventHandler(this.Control_Changed);
            // 
            // btnAddBA
            // 
            this.btnAddBA.Enabled = false;
            this.btnAddBA.Location = new System.Drawing.Point(3, 56);
            this.btnAddBA.Name = "btnAddBA";
            this.btnAddBA.Size = new System.Drawing.Size(75, 23);
            this.btnAddBA.TabIndex = 15;
            this.btnAddBA.Text = "Добавить";
            this.btnAddBA.Click += new System.EventHandler(this.btnAddBA_Click);
            // 
            // btnDeleteBA
            // 
            this.btnDeleteBA.Enabled = false;
            this.btnDeleteBA.Location = new System.Drawing.Point(84, 56);
            this.btnDeleteBA.Name = "btnDeleteBA";
            this.btnDeleteBA.Size = new System.Drawing.Size(75, 23);
            this.btnDeleteBA.TabIndex = 16;
            this.btnDeleteBA.Text = "Удалить";
            this.btnDeleteBA.Click += new System.EventHandler(this.btnDeleteBA_Click);
            // 
            // flowLayoutPanel2
            // 
            this.flowLayoutPanel2.Controls.Add(this.label8);
            this.flowLayoutPanel2.Controls.Add(this.txtSummBA1_itogo);
            this.flowLayoutPanel2.Controls.Add(this.txtSummBA2_itogo);
            this.flowLayoutPanel2.Controls.Add(this.txtSummBA3_itogo);
            this.flowLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.flowLayoutPanel2.Location = new System.Drawing.Point(0, 288);
            this.flowLayoutPanel2.Name = "flowLayoutPanel2";
            this.flowLayoutPanel2.Size = new System.Drawing.Size(1007, 30);
            this.flowLayoutPanel2.TabIndex = 2;
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(3, 6);
            this.label8.Margin = new System.Windows.Forms.Padding(3, 6, 3, 0);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(200, 23);
            this.label8.TabIndex = 0;
            this.label8.Text = "Итого раздел 1. БА";
            // 
            // txtSummBA1_itogo
            // 
            this.txtSummBA1_itogo.Location = new System.Drawing.Point(209, 3);
            this.txtSummBA1_itogo.Name = "txtSummBA1_itogo";
            this.txtSummBA1_itogo.ReadOnly = true;
            this.txtSummBA1_itogo.Size = new System.Drawing.Size(100, 20);
            this.txtSummBA1_itogo.TabIndex = 1;
            // 
            // txtSummBA2_itogo
            // 
            this.txtSummBA2_itogo.Location = new System.Drawing.Point(315, 3);
            this.txtSummBA2_itogo.Name = "txtSummBA2_itogo";
            this.txtSummBA2_itogo.ReadOnly = true;
            this.txtSummBA2_itogo.Size = new System.Drawing.Size(100, 20);
            this.txtSummBA2_itogo.TabIndex = 2;
            // 
            // txtSummBA3_itogo
            // 
            this.txtSummBA3_itogo.Location = new System.Drawing.Point(421, 3);
            this.txtSummBA3_itogo.Name = "txtSummBA3_itogo";
            this.txtSummBA3_itogo.ReadOnly = true;
            this.txtSummBA3_itogo.Size = new System.Drawing.Size(100, 20);
            this.txtSummBA3_itogo.TabIndex = 3;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.listViewLBO);
            this.tabPage2.Controls.Add(this.gbLBO);
            this.tabPage2.Controls.Add(this.flowLayoutPanel4);
            this.tabPage2.Location = new System.Drawing.Point(4, 21);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Size = new System.Drawing.Size(1007, 318);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Раздел 2.  ЛБО";
            // 
            // listViewLBO
            // 
            this.listViewLBO.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader8,
            this.columnHeader9,
            this.columnHeader10,
            this.columnHeader11,
            this.columnHeader12,
            this.columnHeader13,
            this.columnHeader14});
            this.listViewLBO.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listViewLBO.FullRowSelect = true;
            this.listViewLBO.GridLines = true;
            this.listViewLBO.HideSelection = false;
            this.listViewLBO.Location = new System.Drawing.Point(0, 100);
            this.listViewLBO.MultiSelect = false;
            this.listViewLBO.Name = "listViewLBO";
            this.listViewLBO.Size = new System.Drawing.Size(1007, 188);
            this.listViewLBO.TabIndex = 0;
            this.listViewLBO.UseCompatibleStateImageBehavior = false;
            this.listViewLBO.View = System.Windows.Forms.View.Details;
            this.listViewLBO.SelectedIndexChanged += new System.EventHandler(this.Control_Changed);
            // 
            // columnHeader8
            // 
            this.columnHeader8.Text = "Раздел/Подраздел";
            this.columnHeader8.Width = 110;
            // 
            // columnHeader9
            // 
            this.columnHeader9.Text = "Целевая статья";
            this.columnHeader9.Width = 110;
            // 
            // columnHeader10
            // 
            this.columnHeader10.Text = "Вид расходов";
            this.columnHeader10.Width = 110;
            // 
            // columnHeader11
            // 
            this.columnHeader11.Text = "КОСГУ";
            this.columnHeader11.Width = 110;
            // 
            // columnHeader12
            // 
            this.columnHeader12.Text = "Текущий финансовый год";
            this.columnHeader12.Width = 150;
            // 
            // columnHeader13
            // 
            this.columnHeader13.Text = "I год  планового периода";
            this.columnHeader13.Width = 150;
            // 
            // columnHeader14
            // 
            this.columnHeader14.Text = "II год  планового периода";
            this.columnHeader14.Width = 150;
            // 
            // gbLBO
            // 
            this.gbLBO.Controls.Add(this.flowLayoutPanel3);
            this.gbLBO.Dock = System.Windows.Forms.DockStyle.Top;
            this.gbLBO.Enabled = false;
            this.gbLBO.Location = new System.Drawing.Point(0, 0);
            this.gbLBO.Name = "gbLBO";
            this.gbLBO.Size = new System.Drawing.Size(1007, 100);
            this.gbLBO.TabIndex = 1;
            this.gbLBO.Text = "Изменение строк по расходам";
            // 
            // flowLayoutPanel3
            // 
            this.flowLayoutPanel3.Controls.Add(this.label9);
            this.flowLayoutPanel3.Controls.Add(this.cmbBK_LBO);
            this.flowLayoutPanel3.Controls.Add(this.checkNewBK_LBO);
            this.flowLayoutPanel3.Controls.Add(this.label10);
            this.flowLayoutPanel3.Controls.Add(this.cmbNewRdPr_LBO);
            this.flowLayoutPanel3.Controls.Add(this.label11);
            this.flowLayoutPanel3.Controls.Add(this.cmbNewCS_LBO);
            this.flowLayoutPanel3.Controls.Add(this.label12);
            this.flowLayoutPanel3.Controls.Add(this.cmbNewVR_LBO);
            this.flowLayoutPanel3.Controls.Add(this.label13);
            this.flowLayoutPanel3.Controls.Add(this.cmbNewKOSGU_LBO);
            this.flowLayoutPanel3.Controls.Add(this.label14);
            this.flowLayoutPanel3.Controls.Add(this.txtSummLBO1);
            this.flowLayoutPanel3.Controls.Add(this.label15);
            this.flowLayoutPanel3.Controls.Add(this.txtSummLBO2);
            this.flowLayoutPanel3.Controls.Add(this.label16);
            this.flowLayoutPanel3.Controls.Add(this.txtSummLBO3);
            this.flowLayoutPanel3.Controls.Add(this.btnAddLBO);
            this.flowLayoutPanel3.Controls.Add(this.btnDeleteLBO);
            this.flowLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel3.Location = new System.Drawing.Point(3, 16);
            this.flowLayoutPanel3.Name = "flowLayoutPanel3";
            this.flowLayoutPanel3.Size = new System.Drawing.Size(1001, 81);
            this.flowLayoutPanel3.TabIndex = 0;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(3, 6);
            this.label9.Margin = new System.Windows.Forms.Padding(3, 6, 3, 0);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(159, 17);
            this.label9.TabIndex = 0;
            this.label9.Text = "Рд./Пр. + ЦС + ВР + КОСГУ";
            // 
            // cmbBK_LBO
            // 
            this.cmbBK_LBO.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBK_LBO.Location = new System.Drawing.Point(168, 3);
            this.cmbBK_LBO.Name = "cmbBK_LBO";
            this.cmbBK_LBO.Size = new System.Drawing.Size(300, 21);
            this.cmbBK_LBO.TabIndex = 1;
            this.cmbBK_LBO.SelectedIndexChanged += new System.EventHandler(this.Control_Changed);
            // 
            // checkNewBK_LBO
            // 
            this.checkNewBK_LBO.AutoSize = true;
            this.checkNewBK_LBO.Location = new System.Drawing.Point(474, 3);
            this.checkNewBK_LBO.Name = "checkNewBK_LBO";
            this.checkNewBK_LBO.Size = new System.Drawing.Size(65, 18);
            this.checkNewBK_LBO.TabIndex = 2;
            this.checkNewBK_LBO.Text = "Новые";
            this.checkNewBK_LBO.CheckedChanged += new System.EventHandler(this.checkNewBK_LBO_CheckedChanged);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(545, 6);
            this.label10.Margin = new System.Windows.Forms.Padding(3, 6, 3, 0);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(35, 17);
            this.label10.TabIndex = 3;
            this.label10.Text = "Рз/Пр";
            // 
            // cmbNewRdPr_LBO
            // 
            this.cmbNewRdPr_LBO.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbNewRdPr_LBO.Enabled = false;
            this.cmbNewRdPr_LBO.Location = new System.Drawing.Point(586, 3);
            this.cmbNewRdPr_LBO.Name = "cmbNewRdPr_LBO";
            this.cmbNewRdPr_LBO.Size = new System.Drawing.Size(70, 21);
            this.cmbNewRdPr_LBO.TabIndex = 4;
            this.cmbNewRdPr_LBO.SelectedIndexChanged += new System.EventHandler(this.Control_Changed);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(662, 6);
            this.label11.Margin = new System.Windows.Forms.Padding(3, 6, 3, 0);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(20, 17);
            this.label11.TabIndex = 5;
            this.label11.Text = "ЦС";
            // 
            // cmbNewCS_LBO
            // 
            this.cmbNewCS_LBO.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbNewCS_LBO.Enabled = false;
            this.cmbNewCS_LBO.Location = new System.Drawing.Point(688, 3);
            this.cmbNewCS_LBO.Name = "cmbNewCS_LBO";
            this.cmbNewCS_LBO.Size = new System.Drawing.Size(100, 21);
            this.cmbNewCS_LBO.TabIndex = 6;
            this.cmbNewCS_LBO.SelectedIndexChanged += new System.EventHandler(this.Control_Changed);
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(794, 6);
            this.label12.Margin = new System.Windows.Forms.Padding(3, 6, 3, 0);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(18, 17);
            this.label12.TabIndex = 7;
            this.label12.Text = "ВР";
            // 
            // cmbNewVR_LBO
            // 
            this.cmbNewVR_LBO.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbNewVR_LBO.Enabled = false;
            this.cmbNewVR_LBO.Location = new System.Drawing.Point(818, 3);
            this.cmbNewVR_LBO.Name = "cmbNewVR_LBO";
            this.cmbNewVR_LBO.Size = new System.Drawing.Size(60, 21);
            this.cmbNewVR_LBO.TabIndex = 8;
            this.cmbNewVR_LBO.SelectedIndexChanged += new System.EventHandler(this.Control_Changed);
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(884, 6);
            this.label13.Margin = new System.Windows.Forms.Padding(3, 6, 3, 0);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(42, 17);
            this.label13.TabIndex = 9;
            this.label13.Text = "КОСГУ";
            // 
            // cmbNewKOSGU_LBO
            // 
            this.cmbNewKOSGU_LBO.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbNewKOSGU_LBO.Enabled = false;
            this.flowLayoutPanel3.SetFlowBreak(this.cmbNewKOSGU_LBO, true);
            this.cmbNewKOSGU_LBO.Location = new System.Drawing.Point(932, 3);
            this.cmbNewKOSGU_LBO.Name = "cmbNewKOSGU_LBO";
            this.cmbNewKOSGU_LBO.Size = new System.Drawing.Size(60, 21);
            this.cmbNewKOSGU_LBO.TabIndex = 10;
            this.cmbNewKOSGU_LBO.SelectedIndexChanged += new System.EventHandler(this.Control_Changed);
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(3, 33);
            this.label14.Margin = new System.Windows.Forms.Padding(3, 6, 3, 0);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(217, 17);
            this.label14.TabIndex = 11;
            this.label14.Text = "Текущий финансовый год (тыс. руб.)";
            // 
            // txtSummLBO1
            // 
            this.txtSummLBO1.Location = new System.Drawing.Point(226, 30);
            this.txtSummLBO1.Name = "txtSummLBO1";
            this.txtSummLBO1.Size = new System.Drawing.Size(100, 20);
            this.txtSummLBO1.TabIndex = 12;
            this.txtSummLBO1.TextChanged += new System.EventHandler(this.Control_Changed);
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(332, 33);
            this.label15.Margin = new System.Windows.Forms.Padding(3, 6, 3, 0);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(209, 17);
            this.label15.TabIndex = 13;
            this.label15.Text = "I год планового периода (тыс. руб.)";
            // 
            // txtSummLBO2
            // 
            this.txtSummLBO2.Location = new System.Drawing.Point(547, 30);
            this.txtSummLBO2.Name = "txtSummLBO2";
            this.txtSummLBO2.Size = new System.Drawing.Size(100, 20);
            this.txtSummLBO2.TabIndex = 14;
            this.txtSummLBO2.TextChanged += new System.EventHandler(this.Control_Changed);
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(653, 33);
            this.label16.Margin = new System.Windows.Forms.Padding(3, 6, 3, 0);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(212, 17);
            this.label16.TabIndex = 15;
            this.label16.Text = "II год планового периода (тыс. руб.)";
            // 
            // txtSummLBO3
            // 
            this.txtSummLBO3.Location = new System.Drawing.Point(871, 30);
            this.txtSummLBO3.Name = "txtSummLBO3";
            this.txtSummLBO3.Size = new System.Drawing.Size(100, 20);
            this.txtSummLBO3.TabIndex = 16;
            this.txtSummLBO3.TextChanged += new System.EventHandler(this.Control_Changed);
            // 
            // btnAddLBO
            // 
            this.btnAddLBO.Enabled = false;
            this.btnAddLBO.Location = new System.Drawing.Point(3, 56);
            this.btnAddLBO.Name = "btnAddLBO";
            this.btnAddLBO.Size = new System.Drawing.Size(75, 23);
            this.btnAddLBO.TabIndex = 17;
            this.btnAddLBO.Text = "Добавить";
            this.btnAddLBO.Click += new System.EventHandler(this.btnAddLBO_Click);
            // 
            // btnDeleteLBO
            // 
            this.btnDeleteLBO.Enabled = false;
            this.btnDeleteLBO.Location = new System.Drawing.Point(84, 56);
            this.btnDeleteLBO.Name = "btnDeleteLBO";
            this.btnDeleteLBO.Size = new System.Drawing.Size(75, 23);
            this.btnDeleteLBO.TabIndex = 18;
            this.btnDeleteLBO.Text = "Удалить";
            this.btnDeleteLBO.Click += new System.EventHandler(this.btnDeleteLBO_Click);
            // 
            // flowLayoutPanel4
            // 
            this.flowLayoutPanel4.Controls.Add(this.label17);
            this.flowLayoutPanel4.Controls.Add(this.txtSummLBO1_itogo);
            this.flowLayoutPanel4.Controls.Add(this.txtSummLBO2_itogo);
            this.flowLayoutPanel4.Controls.Add(this.txtSummLBO3_itogo);
            this.flowLayoutPanel4.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.flowLayoutPanel4.Location = new System.Drawing.Point(0, 288);
            this.flowLayoutPanel4.Name = "flowLayoutPanel4";
            this.flowLayoutPanel4.Size = new System.Drawing.Size(1007, 30);
            this.flowLayoutPanel4.TabIndex = 2;
            // 
            // label17
            // 
            this.label17.Location = new System.Drawing.Point(3, 6);
            this.label17.Margin = new System.Windows.Forms.Padding(3, 6, 3, 0);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(200, 23);
            this.label17.TabIndex = 0;
            this.label17.Text = "Итого раздел 2. ЛБО";
            // 
            // txtSummLBO1_itogo
            // 
            this.txtSummLBO1_itogo.Location = new System.Drawing.Point(209, 3);
            this.txtSummLBO1_itogo.Name = "txtSummLBO1_itogo";
            this.txtSummLBO1_itogo.ReadOnly = true;
            this.txtSummLBO1_itogo.Size = new System.Drawing.Size(100, 20);
            this.txtSummLBO1_itogo.TabIndex = 1;
            // 
            // txtSummLBO2_itogo
            // 
            this.txtSummLBO2_itogo.Location = new System.Drawing.Point(315, 3);
            this.txtSummLBO2_itogo.Name = "txtSummLBO2_itogo";
            this.txtSummLBO2_itogo.ReadOnly = true;
            this.txtSummLBO2_itogo.Size = new System.Drawing.Size(100, 20);
            this.txtSummLBO2_itogo.TabIndex = 2;
            // 
            // txtSummLBO3_itogo
            // 
            this.txtSummLBO3_itogo.Location = new System.Drawing.Point(421, 3);
            this.txtSummLBO3_itogo.Name = "txtSummLBO3_itogo";
            this.txtSummLBO3_itogo.ReadOnly = true;
            this.txtSummLBO3_itogo.Size = new System.Drawing.Size(100, 20);
            this.txtSummLBO3_itogo.TabIndex = 3;
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.listViewIST);
            this.tabPage3.Controls.Add(this.gbIst);
            this.tabPage3.Controls.Add(this.flowLayoutPanel6);
            this.tabPage3.Location = new System.Drawing.Point(4, 21);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Size = new System.Drawing.Size(1007, 318);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = "Раздел 3. Источники";
            // 
            // listViewIST
            // 
            this.listViewIST.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader15,
            this.columnHeader16,
            this.columnHeader17,
            this.columnHeader18});
            this.listViewIST.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listViewIST.FullRowSelect = true;
            this.listViewIST.GridLines = true;
            this.listViewIST.HideSelection = false;
            this.listViewIST.Location = new System.Drawing.Point(0, 100);
            this.listViewIST.MultiSelect = false;
            this.listViewIST.Name = "listViewIST";
            this.listViewIST.Size = new System.Drawing.Size(1007, 188);
            this.listViewIST.TabIndex = 0;
            this.listViewIST.UseCompatibleStateImageBehavior = false;
            this.listViewIST.View = System.Windows.Forms.View.Details;
            this.listViewIST.SelectedIndexChanged += new System.EventHandler(this.Control_Changed);
            // 
            // columnHeader15
            // 
            this.columnHeader15.Text = "Код источника";
            this.columnHeader15.Width = 110;
            // 
            // columnHeader16
            // 
            this.columnHeader16.Text = "Текущий финансовый год";
            this.columnHeader16.Width = 150;
            // 
            // columnHeader17
            // 
            this.columnHeader17.Text = "I год  планового периода";
            this.columnHeader17.Width = 150;
            // 
            // columnHeader18
            // 
            this.columnHeader18.Text = "II год  планового периода";
            this.columnHeader18.Width = 150;
            // 
            // gbIst
            // 
            this.gbIst.Controls.Add(this.flowLayoutPanel5);
            this.gbIst.Dock = System.Windows.Forms.DockStyle.Top;
            this.gbIst.Enabled = false;
            this.gbIst.Location = new System.Drawing.Point(0, 0);
            this.gbIst.Name = "gbIst";
            this.gbIst.Size = new System.Drawing.Size(1007, 100);
            this.gbIst.TabIndex = 1;
            this.gbIst.Text = "Изменение строк по источникам";
            // 
            // flowLayoutPanel5
            // 
            this.flowLayoutPanel5.Controls.Add(this.label18);
            this.flowLayoutPanel5.Controls.Add(this.cmbIST);
            this.flowLayoutPanel5.Controls.Add(this.label19);
            this.flowLayoutPanel5.Controls.Add(this.txtSummIST1);
            this.flowLayoutPanel5.Controls.Add(this.label20);
            this.flowLayoutPanel5.Controls.Add(this.txtSummIST2);
            this.flowLayoutPanel5.Controls.Add(this.label21);
            this.flowLayoutPanel5.Controls.Add(this.txtSummIST3);
            this.flowLayoutPanel5.Controls.Add(this.btnAddIST);
            this.flowLayoutPanel5.Controls.Add(this.btnDeleteIST);
            this.flowLayoutPanel5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel5.Location = new System.Drawing.Point(3, 16);
            this.flowLayoutPanel5.Name = "flowLayoutPanel5";
            this.flowLayoutPanel5.Size = new System.Drawing.Size(1001, 81);
            this.flowLayoutPanel5.TabIndex = 0;
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(3, 6);
            this.label18.Margin = new System.Windows.Forms.Padding(3, 6, 3, 0);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(89, 17);
            this.label18.TabIndex = 0;
            this.label18.Text = "Код источника";
            // 
            // cmbIST
            // 
            this.cmbIST.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.flowLayoutPanel5.SetFlowBreak(this.cmbIST, true);
            this.cmbIST.Location = new System.Drawing.Point(98, 3);
            this.cmbIST.Name = "cmbIST";
            this.cmbIST.Size = new System.Drawing.Size(200, 21);
            this.cmbIST.TabIndex = 1;
            this.cmbIST.SelectedIndexChanged += new System.EventHandler(this.Control_Changed);
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(3, 33);
            this.label19.Margin = new System.Windows.Forms.Padding(3, 6, 3, 0);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(217, 17);
            this.label19.TabIndex = 2;
            this.label19.Text = "Текущий финансовый год (тыс. руб.)";
            // 
            // txtSummIST1
            // 
            this.txtSummIST1.Location = new System.Drawing.Point(226, 30);
            this.txtSummIST1.Name = "txtSummIST1";
            this.txtSummIST1.Size = new System.Drawing.Size(100, 20);
            this.txtSummIST1.TabIndex = 3;
            this.txtSummIST1.TextChanged += new System.EventHandler(this.Control_Changed);
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(332, 33);
            this.label20.Margin = new System.Windows.Forms.Padding(3, 6, 3, 0);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(209, 17);
            this.label20.TabIndex = 4;
            this.label20.Text = "I год планового периода (тыс. руб.)";
            // 
            // txtSummIST2
            // 
            this.txtSummIST2.Location = new System.Drawing.Point(547, 30);
            this.txtSummIST2.Name = "txtSummIST2";
            this.txtSummIST2.Size = new System.Drawing.Size(100, 20);
            this.txtSummIST2.TabIndex = 5;
            this.txtSummIST2.TextChanged += new System.EventHandler(this.Control_Changed);
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(653, 33);
            this.label21.Margin = new System.Windows.Forms.Padding(3, 6, 3, 0);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(212, 17);
            this.label21.TabIndex = 6;
            this.label21.Text = "II год планового периода (тыс. руб.)";
            // 
            // txtSummIST3
            // 
            this.txtSummIST3.Location = new System.Drawing.Point(871, 30);
            this.txtSummIST3.Name = "txtSummIST3";
            this.txtSummIST3.Size = new System.Drawing.Size(100, 20);
            this.txtSummIST3.TabIndex = 7;
            this.txtSummIST3.TextChanged += new System.EventHandler(this.Control_Changed);
            // 
            // btnAddIST
            // 
            this.btnAddIST.Enabled = false;
            this.btnAddIST.Location = new System.Drawing.Point(3, 56);
            this.btnAddIST.Name = "btnAddIST";
            this.btnAddIST.Size = new System.Drawing.Size(75, 23);
            this.btnAddIST.TabIndex = 8;
            this.btnAddIST.Text = "Добавить";
            this.btnAddIST.Click += new System.EventHandler(this.btnAddIST_Click);
            // 
            // btnDeleteIST
            // 
            this.btnDeleteIST.Enabled = false;
            this.btnDeleteIST.Location = new System.Drawing.Point(84, 56);
            this.btnDeleteIST.Name = "btnDeleteIST";
            this.btnDeleteIST.Size = new System.Drawing.Size(75, 23);
            this.btnDeleteIST.TabIndex = 9;
            this.btnDeleteIST.Text = "Удалить";
            this.btnDeleteIST.Click += new System.EventHandler(this.btnDeleteIST_Click);
            // 
            // flowLayoutPanel6
            // 
            this.flowLayoutPanel6.Controls.Add(this.label22);
            this.flowLayoutPanel6.Controls.Add(this.txtSummIST1_itogo);
            this.flowLayoutPanel6.Controls.Add(this.txtSummIST2_itogo);
            this.flowLayoutPanel6.Controls.Add(this.txtSummIST3_itogo);
            this.flowLayoutPanel6.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.flowLayoutPanel6.Location = new System.Drawing.Point(0, 288);
            this.flowLayoutPanel6.Name = "flowLayoutPanel6";
            this.flowLayoutPanel6.Size = new System.Drawing.Size(1007, 30);
            this.flowLayoutPanel6.TabIndex = 2;
            // 
            // label22
            // 
            this.label22.Location = new System.Drawing.Point(3, 6);
            this.label22.Margin = new System.Windows.Forms.Padding(3, 6, 3, 0);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(200, 23);
            this.label22.TabIndex = 0;
            this.label22.Text = "Итого раздел 3. Источники";
            // 
            // txtSummIST1_itogo
            // 
            this.txtSummIST1_itogo.Location = new System.Drawing.Point(209, 3);
            this.txtSummIST1_itogo.Name = "txtSummIST1_itogo";
            this.txtSummIST1_itogo.ReadOnly = true;
            this.txtSummIST1_itogo.Size = new System.Drawing.Size(100, 20);
            this.txtSummIST1_itogo.TabIndex = 1;
            // 
            // txtSummIST2_itogo
            // 
            this.txtSummIST2_itogo.Location = new System.Drawing.Point(315, 3);
            this.txtSummIST2_itogo.Name = "txtSummIST2_itogo";
            this.txtSummIST2_itogo.ReadOnly = true;
            this.txtSummIST2_itogo.Size = new System.Drawing.Size(100, 20);
            this.txtSummIST2_itogo.TabIndex = 2;
            // 
            // txtSummIST3_itogo
            // 
            this.txtSummIST3_itogo.Location = new System.Drawing.Point(421, 3);
            this.txtSummIST3_itogo.Name = "txtSummIST3_itogo";
            this.txtSummIST3_itogo.ReadOnly = true;
            this.txtSummIST3_itogo.Size = new System.Drawing.Size(100, 20);
            this.txtSummIST3_itogo.TabIndex = 3;
            // 
            // groupHead
            // 
            this.groupHead.Controls.Add(this.flowLayoutPanel7);
            this.groupHead.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupHead.Location = new System.Drawing.Point(0, 0);
            this.groupHead.Name = "groupHead";
            this.groupHead.Size = new System.Drawing.Size(1014, 150);
            this.groupHead.TabIndex = 1;
            this.groupHead.Text = "Заголовок справки";
            // 
            // flowLayoutPanel7
            // 
            this.flowLayoutPanel7.Controls.Add(this.label23);
            this.flowLayoutPanel7.Controls.Add(this.dtCreate);
            this.flowLayoutPanel7.Controls.Add(this.label24);
            this.flowLayoutPanel7.Controls.Add(this.cmbYear);
            this.flowLayoutPanel7.Controls.Add(this.label25);
            this.flowLayoutPanel7.Controls.Add(this.cmbBox_Server);
            this.flowLayoutPanel7.Controls.Add(this.label26);
            this.flowLayoutPanel7.Controls.Add(this.lblStatus);
            this.flowLayoutPanel7.Controls.Add(this.label27);
            this.flowLayoutPanel7.Controls.Add(this.lblExecutor);
            this.flowLayoutPanel7.Controls.Add(this.label28);
            this.flowLayoutPanel7.Controls.Add(this.txtDep);
            this.flowLayoutPanel7.Controls.Add(this.btnDep);
            this.flowLayoutPanel7.Controls.Add(this.label29);
            this.flowLayoutPanel7.Controls.Add(this.txtVidIzm);
            this.flowLayoutPanel7.Controls.Add(this.btnVidIzm);
            this.flowLayoutPanel7.Controls.Add(this.label30);
            this.flowLayoutPanel7.Controls.Add(this.txtOsn);
            this.flowLayoutPanel7.Controls.Add(this.label31);
            this.flowLayoutPanel7.Controls.Add(this.dtOsn);
            this.flowLayoutPanel7.Controls.Add(this.label32);
            this.flowLayoutPanel7.Controls.Add(this.txtNumOsn);
            this.flowLayoutPanel7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel7.Location = new System.Drawing.Point(3, 16);
            this.flowLayoutPanel7.Name = "flowLayoutPanel7";
            this.flowLayoutPanel7.Size = new System.Drawing.Size(1008, 131);
            this.flowLayoutPanel7.TabIndex = 0;
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(3, 6);
            this.label23.Margin = new System.Windows.Forms.Padding(3, 6, 3, 0);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(32, 17);
            this.label23.TabIndex = 0;
            this.label23.Text = "Дата";
            // 
            // dtCreate
            // 
            this.dtCreate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtCreate.Location = new System.Drawing.Point(41, 3);
            this.dtCreate.Name = "dtCreate";
            this.dtCreate.Size = new System.Drawing.Size(100, 20);
            this.dtCreate.TabIndex = 1;
            this.dtCreate.ValueChanged += new System.EventHandler(this.Control_Changed);
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(147, 6);
            this.label24.Margin = new System.Windows.Forms.Padding(3, 6, 3, 0);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(99, 17);
            this.label24.TabIndex = 2;
            this.label24.Text = "Финансовый год";
            // 
            // cmbYear
            // 
            this.cmbYear.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbYear.Location = new System.Drawing.Point(252, 3);
            this.cmbYear.Name = "cmbYear";
            this.cmbYear.Size = new System.Drawing.Size(80, 21);
            this.cmbYear.TabIndex = 3;
            this.cmbYear.SelectedIndexChanged += new System.EventHandler(this.Control_Changed);
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Location = new System.Drawing.Point(338, 6);
            this.label25.Margin = new System.Windows.Forms.Padding(3, 6, 3, 0);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(45, 17);
            this.label25.TabIndex = 4;
            this.label25.Text = "Сервер";
            // 
            // cmbBox_Server
            // 
            this.cmbBox_Server.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBox_Server.Items.AddRange(new object[] {
            "Открытый",
            "Закрытый"});
            this.cmbBox_Server.Location = new System.Drawing.Point(389, 3);
            this.cmbBox_Server.Name = "cmbBox_Server";
            this.cmbBox_Server.Size = new System.Drawing.Size(120, 21);
            this.cmbBox_Server.TabIndex = 5;
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.Location = new System.Drawing.Point(515, 6);
            this.label26.Margin = new System.Windows.Forms.Padding(3, 6, 3, 0);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(47, 17);
            this.label26.TabIndex = 6;
            this.label26.Text = "Статус:";
            // 
            // lblStatus
            // 
            this.lblStatus.AutoSize = true;
            this.lblStatus.Location = new System.Drawing.Point(568, 0);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(0, 16);
            this.lblStatus.TabIndex = 7;
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.Location = new System.Drawing.Point(574, 6);
            this.label27.Margin = new System.Windows.Forms.Padding(3, 6, 3, 0);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(82, 17);
            this.label27.TabIndex = 8;
            this.label27.Text = "Исполнитель:";
            // 
            // lblExecutor
            // 
            this.lblExecutor.AutoSize = true;
            this.flowLayoutPanel7.SetFlowBreak(this.lblExecutor, true);
            this.lblExecutor.Location = new System.Drawing.Point(662, 0);
            this.lblExecutor.Name = "lblExecutor";
            this.lblExecutor.Size = new System.Drawing.Size(0, 16);
            this.lblExecutor.TabIndex = 9;
            // 
            // label28
            // 
            this.label28.Location = new System.Drawing.Point(3, 33);
            this.label28.Margin = new System.Windows.Forms.Padding(3, 6, 3, 0);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(230, 23);
            this.label28.TabIndex = 10;
            this.label28.Text = "Департамент";
            // 
            // txtDep
            // 
            this.txtDep.Location = new System.Drawing.Point(239, 30);
            this.txtDep.Name = "txtDep";
            this.txtDep.ReadOnly = true;
            this.txtDep.Size = new System.Drawing.Size(650, 20);
            this.txtDep.TabIndex = 11;
            // 
            // btnDep
            // 
            this.flowLayoutPanel7.SetFlowBreak(this.btnDep, true);
            this.btnDep.Location = new System.Drawing.Point(895, 30);
            this.btnDep.Name = "btnDep";
            this.btnDep.Size = new System.Drawing.Size(30, 23);
            this.btnDep.TabIndex = 12;
            this.btnDep.Text = "...";
            this.btnDep.Click += new System.EventHandler(this.btnDep_Click);
            // 
            // label29
            // 
            this.label29.Location = new System.Drawing.Point(3, 62);
            this.label29.Margin = new System.Windows.Forms.Padding(3, 6, 3, 0);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(230, 23);
            this.label29.TabIndex = 13;
            this.label29.Text = "Вид изменения";
            // 
            // txtVidIzm
            // 
            this.txtVidIzm.Location = new System.Drawing.Point(239, 59);
            this.txtVidIzm.Name = "txtVidIzm";
            this.txtVidIzm.ReadOnly = true;
            this.txtVidIzm.Size = new System.Drawing.Size(650, 20);
            this.txtVidIzm.TabIndex = 14;
            // 
            // btnVidIzm
            // 
            this.flowLayoutPanel7.SetFlowBreak(this.btnVidIzm, true);
            this.btnVidIzm.Location = new System.Drawing.Point(895, 59);
            this.btnVidIzm.Name = "btnVidIzm";
            this.btnVidIzm.Size = new System.Drawing.Size(30, 23);
            this.btnVidIzm.TabIndex = 15;
            this.btnVidIzm.Text = "...";
            this.btnVidIzm.Click += new System.EventHandler(this.btnVidIzm_Click);
            // 
            // label30
            // 
            this.label30.Location = new System.Drawing.Point(3, 91);
            this.label30.Margin = new System.Windows.Forms.Padding(3, 6, 3, 0);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(230, 23);
            this.label30.TabIndex = 16;
            this.label30.Text = "Основание для внесения изменений";
            // 
            // txtOsn
            // 
            this.txtOsn.Location = new System.Drawing.Point(239, 88);
            this.txtOsn.Name = "txtOsn";
            this.txtOsn.Size = new System.Drawing.Size(450, 20);
            this.txtOsn.TabIndex = 17;
            this.txtOsn.TextChanged += new System.EventHandler(this.Control_Changed);
            // 
            // label31
            // 
            this.label31.AutoSize = true;
            this.label31.Location = new System.Drawing.Point(695, 91);
            this.label31.Margin = new System.Windows.Forms.Padding(3, 6, 3, 0);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(17, 17);
            this.label31.TabIndex = 18;
            this.label31.Text = "от";
            // 
            // dtOsn
            // 
            this.dtOsn.Checked = false;
            this.dtOsn.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtOsn.Location = new System.Drawing.Point(718, 88);
            this.dtOsn.Name = "dtOsn";
            this.dtOsn.ShowCheckBox = true;
            this.dtOsn.Size = new System.Drawing.Size(120, 20);
            this.dtOsn.TabIndex = 19;
            this.dtOsn.ValueChanged += new System.EventHandler(this.Control_Changed);
            // 
            // label32
            // 
            this.label32.AutoSize = true;
            this.label32.Location = new System.Drawing.Point(844, 91);
            this.label32.Margin = new System.Windows.Forms.Padding(3, 6, 3, 0);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(14, 17);
            this.label32.TabIndex = 20;
            this.label32.Text = "№";
            // 
            // txtNumOsn
            // 
            this.txtNumOsn.Location = new System.Drawing.Point(864, 88);
            this.txtNumOsn.Name = "txtNumOsn";
            this.txtNumOsn.Size = new System.Drawing.Size(100, 20);
            this.txtNumOsn.TabIndex = 21;
            this.txtNumOsn.TextChanged += new System.EventHandler(this.Control_Changed);
            // 
            // flowLayoutPanel8
            // 
            this.flowLayoutPanel8.Controls.Add(this.btnQuit);
            this.flowLayoutPanel8.Controls.Add(this.btnSave);
            this.flowLayoutPanel8.Controls.Add(this.labelSost);
            this.flowLayoutPanel8.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.flowLayoutPanel8.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.flowLayoutPanel8.Location = new System.Drawing.Point(0, 493);
            this.flowLayoutPanel8.Name = "flowLayoutPanel8";
            this.flowLayoutPanel8.Size = new System.Drawing.Size(1014, 34);
            this.flowLayoutPanel8.TabIndex = 2;
            // 
            // btnQuit
            // 
            this.btnQuit.Location = new System.Drawing.Point(901, 3);
            this.btnQuit.Name = "btnQuit";
            this.btnQuit.Size = new System.Drawing.Size(110, 23);
            this.btnQuit.TabIndex = 0;
            this.btnQuit.Text = "Выход";
            this.btnQuit.Click += new System.EventHandler(this.btnQuit_Click);
            // 
            // btnSave
            // 
            this.btnSave.Enabled = false;
            this.btnSave.Location = new System.Drawing.Point(785, 3);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(110, 23);
            this.btnSave.TabIndex = 1;
            this.btnSave.Text = "Сохранить";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // labelSost
            // 
            this.labelSost.AutoSize = true;
            this.labelSost.ForeColor = System.Drawing.Color.Red;
            this.labelSost.Location = new System.Drawing.Point(779, 0);
            this.labelSost.Name = "labelSost";
            this.labelSost.Size = new System.Drawing.Size(0, 16);
            this.labelSost.TabIndex = 2;
            // 
            // Frm_CreateSpravka_9
            // 
            this.ClientSize = new System.Drawing.Size(1014, 527);
            this.Controls.Add(this.tabControl);
            this.Controls.Add(this.groupHead);
            this.Controls.Add(this.flowLayoutPanel8);
            this.MinimumSize = new System.Drawing.Size(1022, 554);
            this.Name = "Frm_CreateSpravka_9";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Уведомление об изменении сводной бюджетной росписи и лимитов бюджетных обязательств (Приложение № 9)";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Frm_CreateSpravka_9_FormClosing);
            this.Load += new System.EventHandler(this.Frm_CreateSpravka_9_Load);
            this.tabControl.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.gbBA.ResumeLayout(false);
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.flowLayoutPanel2.ResumeLayout(false);
            this.flowLayoutPanel2.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.gbLBO.ResumeLayout(false);
            this.flowLayoutPanel3.ResumeLayout(false);
            this.flowLayoutPanel3.PerformLayout();
            this.flowLayoutPanel4.ResumeLayout(false);
            this.flowLayoutPanel4.PerformLayout();
            this.tabPage3.ResumeLayout(false);
            this.gbIst.ResumeLayout(false);
            this.flowLayoutPanel5.ResumeLayout(false);
            this.flowLayoutPanel5.PerformLayout();
            this.flowLayoutPanel6.ResumeLayout(false);
            this.flowLayoutPanel6.PerformLayout();
            this.groupHead.ResumeLayout(false);
            this.flowLayoutPanel7.ResumeLayout(false);
            this.flowLayoutPanel7.PerformLayout();
            this.flowLayoutPanel8.ResumeLayout(false);
            this.flowLayoutPanel8.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TabControl tabControl;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.ListView listViewBA;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.ColumnHeader columnHeader4;
        private System.Windows.Forms.ColumnHeader columnHeader5;
        private System.Windows.Forms.ColumnHeader columnHeader6;
        private System.Windows.Forms.ColumnHeader columnHeader7;
        private System.Windows.Forms.GroupBox gbBA;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cmbBK_BA;
        private System.Windows.Forms.CheckBox checkNewBK_BA;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cmbNewRdPr_BA;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox cmbNewCS_BA;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox cmbNewVR_BA;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txtSummBA1;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox txtSummBA2;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox txtSummBA3;
        private System.Windows.Forms.Button btnAddBA;
        private System.Windows.Forms.Button btnDeleteBA;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel2;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox txtSummBA1_itogo;
        private System.Windows.Forms.TextBox txtSummBA2_itogo;
        private System.Windows.Forms.TextBox txtSummBA3_itogo;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.ListView listViewLBO;
        private System.Windows.Forms.ColumnHeader columnHeader8;
        private System.Windows.Forms.ColumnHeader columnHeader9;
        private System.Windows.Forms.ColumnHeader columnHeader10;
        private System.Windows.Forms.ColumnHeader columnHeader11;
        private System.Windows.Forms.ColumnHeader columnHeader12;
        private System.Windows.Forms.ColumnHeader columnHeader13;
        private System.Windows.Forms.ColumnHeader columnHeader14;
        private System.Windows.Forms.GroupBox gbLBO;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel3;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.ComboBox cmbBK_LBO;
        private System.Windows.Forms.CheckBox checkNewBK_LBO;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.ComboBox cmbNewRdPr_LBO;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.ComboBox cmbNewCS_LBO;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.ComboBox cmbNewVR_LBO;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.ComboBox cmbNewKOSGU_LBO;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.TextBox txtSummLBO1;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.TextBox txtSummLBO2;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.TextBox txtSummLBO3;
        private System.Windows.Forms.Button btnAddLBO;
        private System.Windows.Forms.Button btnDeleteLBO;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel4;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.TextBox txtSummLBO1_itogo;
        private System.Windows.Forms.TextBox txtSummLBO2_itogo;
        private System.Windows.Forms.TextBox txtSummLBO3_itogo;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.ListView listViewIST;
        private System.Windows.Forms.ColumnHeader columnHeader15;
        private System.Windows.Forms.ColumnHeader columnHeader16;
        private System.Windows.Forms.ColumnHeader columnHeader17;
        private System.Windows.Forms.ColumnHeader columnHeader18;
        private System.Windows.Forms.GroupBox gbIst;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel5;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.ComboBox cmbIST;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.TextBox txtSummIST1;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.TextBox txtSummIST2;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.TextBox txtSummIST3;
        private System.Windows.Forms.Button btnAddIST;
        private System.Windows.Forms.Button btnDeleteIST;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel6;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.TextBox txtSummIST1_itogo;
        private System.Windows.Forms.TextBox txtSummIST2_itogo;
        private System.Windows.Forms.TextBox txtSummIST3_itogo;
        private System.Windows.Forms.GroupBox groupHead;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel7;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.DateTimePicker dtCreate;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.ComboBox cmbYear;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.ComboBox cmbBox_Server;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.Label lblStatus;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.Label lblExecutor;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.TextBox txtDep;
        private System.Windows.Forms.Button btnDep;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.TextBox txtVidIzm;
        private System.Windows.Forms.Button btnVidIzm;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.TextBox txtOsn;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.DateTimePicker dtOsn;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.TextBox txtNumOsn;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel8;
        private System.Windows.Forms.Button btnQuit;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Label labelSost;
    }
}
