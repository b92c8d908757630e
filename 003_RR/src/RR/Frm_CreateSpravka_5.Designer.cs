namespace RR
{
    public partial class Frm_CreateSpravka_5
    {
           private void InitializeComponent()
        {
                this.groupHead = new System.Windows.Forms.GroupBox();
                this.txtOsn_Dop = new System.Windows.Forms.TextBox();
                this.label8 = new System.Windows.Forms.Label();
                this.txtPartChange = new System.Windows.Forms.TextBox();
                this.txtPartOne = new System.Windows.Forms.TextBox();
                this.groupBox2 = new System.Windows.Forms.GroupBox();
                this.cmbBox_Server = new System.Windows.Forms.ComboBox();
                this.PanelHead = new System.Windows.Forms.Panel();
                this.btnDopInfo = new System.Windows.Forms.Button();
                this.txtDopInfo = new System.Windows.Forms.TextBox();
                this.label22 = new System.Windows.Forms.Label();
                this.btnQuestion = new System.Windows.Forms.Button();
                this.txtQuestion = new System.Windows.Forms.TextBox();
                this.label13 = new System.Windows.Forms.Label();
                this.btnVidIzm = new System.Windows.Forms.Button();
                this.txtVidIzm = new System.Windows.Forms.TextBox();
                this.btnDep = new System.Windows.Forms.Button();
                this.txtDep = new System.Windows.Forms.TextBox();
                this.label4 = new System.Windows.Forms.Label();
                this.label3 = new System.Windows.Forms.Label();
                this.grpBoxExecutor = new System.Windows.Forms.GroupBox();
                this.lblExecutor = new System.Windows.Forms.Label();
                this.grpBoxStatus = new System.Windows.Forms.GroupBox();
                this.lblStatus = new System.Windows.Forms.Label();
                this.cmbYear = new System.Windows.Forms.ComboBox();
                this.label2 = new System.Windows.Forms.Label();
                this.dtCreate = new System.Windows.Forms.DateTimePicker();
                this.label1 = new System.Windows.Forms.Label();
                this.txtOsn = new System.Windows.Forms.TextBox();
                this.txtNumOsn = new System.Windows.Forms.TextBox();
                this.label12 = new System.Windows.Forms.Label();
                this.dtOsn = new System.Windows.Forms.DateTimePicker();
                this.label11 = new System.Windows.Forms.Label();
                this.label10 = new System.Windows.Forms.Label();
                this.groupBox4 = new System.Windows.Forms.GroupBox();
                this.labelSost = new System.Windows.Forms.Label();
                this.btnQuit = new System.Windows.Forms.Button();
                this.btnSave = new System.Windows.Forms.Button();
                this.tabControl = new System.Windows.Forms.TabControl();
                this.tabPage1 = new System.Windows.Forms.TabPage();
                this.label5 = new System.Windows.Forms.Label();
                this.listViewBA = new System.Windows.Forms.ListView();
                this.CODE_RAZDEL = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
                this.CODE_STATIA = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
                this.CODE_VID = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
                this.CODE_KOSGU = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
                this.SUM_YEAR_BA1 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
                this.SUM_YEAR_BA2 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
                this.SUM_YEAR_BA3 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
                this.gbBA = new System.Windows.Forms.GroupBox();
                this.grpBoxSumm3_BA = new System.Windows.Forms.GroupBox();
                this.txtSummBA3 = new System.Windows.Forms.TextBox();
                this.grpBoxSumm2_BA = new System.Windows.Forms.GroupBox();
                this.txtSummBA2 = new System.Windows.Forms.TextBox();
                this.grpBoxSumm1_BA = new System.Windows.Forms.GroupBox();
                this.txtSummBA1 = new System.Windows.Forms.TextBox();
                this.grpBoxExecRows = new System.Windows.Forms.GroupBox();
                this.btnDeleteBA = new System.Windows.Forms.Button();
                this.btnRefreshBA = new System.Windows.Forms.Button();
                this.btnAddBA = new System.Windows.Forms.Button();
                this.groupCSVRKOSGU = new System.Windows.Forms.GroupBox();
                this.label14 = new System.Windows.Forms.Label();
                this.cmbNewRdPr_BA = new System.Windows.Forms.ComboBox();
                this.cmbNewVR_BA = new System.Windows.Forms.ComboBox();
                this.cmbNewCS_BA = new System.Windows.Forms.ComboBox();
                this.label9 = new System.Windows.Forms.Label();
                this.label7 = new System.Windows.Forms.Label();
                this.label6 = new System.Windows.Forms.Label();
                this.checkNewBK_BA = new System.Windows.Forms.CheckBox();
                this.cmbBK_BA = new System.Windows.Forms.ComboBox();
                this.tabPage2 = new System.Windows.Forms.TabPage();
                this.listViewLBO = new System.Windows.Forms.ListView();
                this.columnHeader1 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
                this.columnHeader2 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
                this.columnHeader3 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
                this.columnHeader4 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
                this.columnHeader5 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
                this.columnHeader6 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
                this.columnHeader7 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
                this.gbLBO = new System.Windows.Forms.GroupBox();
                this.grpBoxSumm3_LBO = new System.Windows.Forms.GroupBox();
                this.txtSummLBO3 = new System.Windows.Forms.TextBox();
                this.grpBoxSumm2_LBO = new System.Windows.Forms.GroupBox();
                this.txtSummLBO2 = new System.Windows.Forms.TextBox();
                this.grpBoxSumm1_LBO = new System.Windows.Forms.GroupBox();
                this.txtSummLBO1 = new System.Windows.Forms.TextBox();
                this.groupBox12 = new System.Windows.Forms.GroupBox();
                this.btnDeleteLBO = new System.Windows.Forms.Button();
                this.btnRefreshLBO = new System.Windows.Forms.Button();
                this.btnAddLBO = new System.Windows.Forms.Button();
                this.groupBox13 = new System.Windows.Forms.GroupBox();
                this.cmbNewKOSGU_LBO = new System.Windows.Forms.ComboBox();
                this.label16 = new System.Windows.Forms.Label();
                this.cmbNewRdPr_LBO = new System.Windows.Forms.ComboBox();
                this.cmbNewVR_LBO = new System.Windows.Forms.ComboBox();
                this.cmbNewCS_LBO = new System.Windows.Forms.ComboBox();
                this.label18 = new System.Windows.Forms.Label();
                this.label19 = new System.Windows.Forms.Label();
                this.label20 = new System.Windows.Forms.Label();
                this.label21 = new System.Windows.Forms.Label();
                this.checkNewBK_LBO = new System.Windows.Forms.CheckBox();
                this.cmbBK_LBO = new System.Windows.Forms.ComboBox();
                this.tabPage3 = new System.Windows.Forms.TabPage();
                this.listViewIST = new System.Windows.Forms.ListView();
                this.CODE_IST = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
                this.SUM_YEAR_IST1 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
                this.SUM_YEAR_IST2 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
                this.SUM_YEAR_IST3 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
                this.gbIst = new System.Windows.Forms.GroupBox();
                this.grpBoxSumm3_IST = new System.Windows.Forms.GroupBox();
                this.txtSummIST3 = new System.Windows.Forms.TextBox();
                this.grpBoxSumm2_IST = new System.Windows.Forms.GroupBox();
                this.txtSummIST2 = new System.Windows.Forms.TextBox();
                this.grpBoxSumm1_IST = new System.Windows.Forms.GroupBox();
                this.txtSummIST1 = new System.Windows.Forms.TextBox();
                this.groupBox7 = new System.Windows.Forms.GroupBox();
                this.btnDeleteIST = new System.Windows.Forms.Button();
                this.btnRefreshIST = new System.Windows.Forms.Button();
                this.btnAddIST = new System.Windows.Forms.Button();
                this.groupBox8 = new System.Windows.Forms.GroupBox();
                this.txtIst = new System.Windows.Forms.TextBox();
                this.label17 = new System.Windows.Forms.Label();
                this.cmbIST = new System.Windows.Forms.ComboBox();
                this.grpBoxItogBA = new System.Windows.Forms.GroupBox();
                this.txtSummBA3_itogo = new System.Windows.Forms.TextBox();
                this.txtSummBA2_itogo = new System.Windows.Forms.TextBox();
                this.txtSummBA1_itogo = new System.Windows.Forms.TextBox();
                this.groupBox1 = new System.Windows.Forms.GroupBox();
                this.txtSummIST3_itogo = new System.Windows.Forms.TextBox();
                this.txtSummIST2_itogo = new System.Windows.Forms.TextBox();
                this.txtSummIST1_itogo = new System.Windows.Forms.TextBox();
                this.grpBoxItogLBO = new System.Windows.Forms.GroupBox();
                this.txtSummLBO3_itogo = new System.Windows.Forms.TextBox();
                this.txtSummLBO2_itogo = new System.Windows.Forms.TextBox();
                this.txtSummLBO1_itogo = new System.Windows.Forms.TextBox();
                this.groupHead.SuspendLayout();
                this.groupBox2.SuspendLayout();
                this.PanelHead.SuspendLayout();
                this.grpBoxExecutor.SuspendLayout();
                this.grpBoxStatus.SuspendLayout();
                this.groupBox4.SuspendLayout();
                this.tabControl.SuspendLayout();
                this.tabPage1.SuspendLayout();
                this.gbBA.SuspendLayout();
                this.grpBoxSumm3_BA.SuspendLayout();
                this.grpBoxSumm2_BA.SuspendLayout();
                this.grpBoxSumm1_BA.SuspendLayout();
                this.grpBoxExecRows.SuspendLayout();
                this.groupCSVRKOSGU.SuspendLayout();
                this.tabPage2.SuspendLayout();
                this.gbLBO.SuspendLayout();
                this.grpBoxSumm3_LBO.SuspendLayout();
                this.grpBoxSumm2_LBO.SuspendLayout();
                this.grpBoxSumm1_LBO.SuspendLayout();
                this.groupBox12.SuspendLayout();
                this.groupBox13.SuspendLayout();
                this.tabPage3.SuspendLayout();
                this.gbIst.SuspendLayout();
                this.grpBoxSumm3_IST.SuspendLayout();
                this.grpBoxSumm2_IST.SuspendLayout();
                this.grpBoxSumm1_IST.SuspendLayout();
                this.groupBox7.SuspendLayout();
                this.groupBox8.SuspendLayout();
                this.grpBoxItogBA.SuspendLayout();
                this.groupBox1.SuspendLayout();
                this.grpBoxItogLBO.SuspendLayout();
                this.SuspendLayout();
                // 
                // groupHead
                // 
                this.groupHead.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
                this.groupHead.Controls.Add(this.txtOsn_Dop);
                this.groupHead.Controls.Add(this.label8);
                this.groupHead.Controls.Add(this.txtPartChange);
                this.groupHead.Controls.Add(this.txtPartOne);
                this.groupHead.Controls.Add(this.groupBox2);
                this.groupHead.Controls.Add(this.PanelHead);
                this.groupHead.Controls.Add(this.grpBoxExecutor);
                this.groupHead.Controls.Add(this.grpBoxStatus);
                this.groupHead.Controls.Add(this.cmbYear);
                this.groupHead.Controls.Add(this.label2);
                this.groupHead.Controls.Add(this.dtCreate);
                this.groupHead.Controls.Add(this.label1);
                this.groupHead.Controls.Add(this.txtOsn);
                this.groupHead.Controls.Add(this.txtNumOsn);
                this.groupHead.Controls.Add(this.label12);
                this.groupHead.Controls.Add(this.dtOsn);
                this.groupHead.Controls.Add(this.label11);
                this.groupHead.Controls.Add(this.label10);
                this.groupHead.Location = new System.Drawing.Point(12, 3);
                this.groupHead.Name = "groupHead";
                this.groupHead.Size = new System.Drawing.Size(1001, 194);
                this.groupHead.TabIndex = 0;
                this.groupHead.TabStop = false;
                this.groupHead.Text = "Заголовок справки";
                // 
                // txtOsn_Dop
                // 
                this.txtOsn_Dop.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
                this.txtOsn_Dop.Location = new System.Drawing.Point(306, 168);
                this.txtOsn_Dop.MaxLength = 1000;
                this.txtOsn_Dop.Name = "txtOsn_Dop";
                this.txtOsn_Dop.Size = new System.Drawing.Size(683, 20);
                this.txtOsn_Dop.TabIndex = 73;
                this.txtOsn_Dop.TextChanged += new System.EventHandler(this.txtOsn_TextChanged);
                this.txtOsn_Dop.MouseDown += new System.Windows.Forms.MouseEventHandler(this.txtOsn_MouseDown);
                this.txtOsn_Dop.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtOsn_KeyPress);
                // 
                // label8
                // 
                this.label8.AutoSize = true;
                this.label8.Location = new System.Drawing.Point(6, 171);
                this.label8.Name = "label8";
                this.label8.Size = new System.Drawing.Size(283, 13);
                this.label8.TabIndex = 72;
                this.label8.Text = "Основание для внесения изменений (Дополнительно)";
                // 
                // txtPartChange
                // 
                this.txtPartChange.Location = new System.Drawing.Point(267, 145);
                this.txtPartChange.MaxLength = 4;
                this.txtPartChange.Name = "txtPartChange";
                this.txtPartChange.Size = new System.Drawing.Size(37, 20);
                this.txtPartChange.TabIndex = 71;
                this.txtPartChange.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
                this.txtPartChange.TextChanged += new System.EventHandler(this.txtPartChange_TextChanged);
                this.txtPartChange.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtPartChange_KeyDown);
                this.txtPartChange.MouseDown += new System.Windows.Forms.MouseEventHandler(this.txtOsn_MouseDown);
                // 
                // txtPartOne
                // 
                this.txtPartOne.Location = new System.Drawing.Point(206, 145);
                this.txtPartOne.MaxLength = 1000;
                this.txtPartOne.Name = "txtPartOne";
                this.txtPartOne.ReadOnly = true;
                this.txtPartOne.Size = new System.Drawing.Size(59, 20);
                this.txtPartOne.TabIndex = 70;
                this.txtPartOne.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
                this.txtPartOne.MouseDown += new System.Windows.Forms.MouseEventHandler(this.txtOsn_MouseDown);
                // 
                // groupBox2
                // 
                this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
                this.groupBox2.Controls.Add(this.cmbBox_Server);
                this.groupBox2.Location = new System.Drawing.Point(529, 9);
                this.groupBox2.Name = "groupBox2";
                this.groupBox2.Size = new System.Drawing.Size(133, 45);
                this.groupBox2.TabIndex = 69;
                this.groupBox2.TabStop = false;
                this.groupBox2.Text = "Сервер";
                // 
                // cmbBox_Server
                // 
                this.cmbBox_Server.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
                this.cmbBox_Server.FormattingEnabled = true;
                this.cmbBox_Server.Items.AddRange(new object[] {
            "Открытый",
            "Закрытый"});
                this.cmbBox_Server.Location = new System.Drawing.Point(6, 17);
                this.cmbBox_Server.Name = "cmbBox_Server";
                this.cmbBox_Server.Size = new System.Drawing.Size(121, 21);
                this.cmbBox_Server.TabIndex = 2;
                // 
                // PanelHead
                // 
                this.PanelHead.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
                this.PanelHead.Controls.Add(this.btnDopInfo);
                this.PanelHead.Controls.Add(this.txtDopInfo);
                this.PanelHead.Controls.Add(this.label22);
                this.PanelHead.Controls.Add(this.btnQuestion);
                this.PanelHead.Controls.Add(this.txtQuestion);
                this.PanelHead.Controls.Add(this.label13);
                this.PanelHead.Controls.Add(this.btnVidIzm);
                this.PanelHead.Controls.Add(this.txtVidIzm);
                this.PanelHead.Controls.Add(this.btnDep);
                this.PanelHead.Controls.Add(this.txtDep);
                this.PanelHead.Controls.Add(this.label4);
                this.PanelHead.Controls.Add(this.label3);
                this.PanelHead.Location = new System.Drawing.Point(6, 57);
                this.PanelHead.Name = "PanelHead";
                this.PanelHead.Size = new System.Drawing.Size(989, 81);
                this.PanelHead.TabIndex = 2;
                // 
                // btnDopInfo
                // 
                this.btnDopInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
                this.btnDopInfo.Location = new System.Drawing.Point(959, 58);
                this.btnDopInfo.Name = "btnDopInfo";
                this.btnDopInfo.Size = new System.Drawing.Size(24, 20);
                this.btnDopInfo.TabIndex = 9;
                this.btnDopInfo.Text = "...";
                this.btnDopInfo.UseVisualStyleBackColor = true;
                this.btnDopInfo.Click += new System.EventHandler(this.btnDopInfo_Click);
                // 
                // txtDopInfo
                // 
                this.txtDopInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
                this.txtDopInfo.Location = new System.Drawing.Point(665, 58);
                this.txtDopInfo.Name = "txtDopInfo";
                this.txtDopInfo.Size = new System.Drawing.Size(289, 20);
                this.txtDopInfo.TabIndex = 8;
                this.txtDopInfo.DoubleClick += new System.EventHandler(this.btnDopInfo_Click);
                this.txtDopInfo.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtDopInfo_KeyPress);
                // 
                // label22
                // 
                this.label22.AutoSize = true;
                this.label22.Location = new System.Drawing.Point(504, 61);
                this.label22.Name = "label22";
                this.label22.Size = new System.Drawing.Size(160, 13);
                this.label22.TabIndex = 75;
                this.label22.Text = "Дополнительная информация";
                // 
                // btnQuestion
                // 
                this.btnQuestion.Location = new System.Drawing.Point(474, 56);
                this.btnQuestion.Name = "btnQuestion";
                this.btnQuestion.Size = new System.Drawing.Size(24, 20);
                this.btnQuestion.TabIndex = 7;
                this.btnQuestion.Text = "...";
                this.btnQuestion.UseVisualStyleBackColor = true;
                this.btnQuestion.Click += new System.EventHandler(this.btnQuestion_Click);
                // 
                // txtQuestion
                // 
                this.txtQuestion.Location = new System.Drawing.Point(81, 56);
                this.txtQuestion.Name = "txtQuestion";
                this.txtQuestion.Size = new System.Drawing.Size(387, 20);
                this.txtQuestion.TabIndex = 6;
                this.txtQuestion.DoubleClick += new System.EventHandler(this.btnQuestion_Click);
                this.txtQuestion.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtQuestion_KeyPress);
                // 
                // label13
                // 
                this.label13.AutoSize = true;
                this.label13.Location = new System.Drawing.Point(9, 60);
                this.label13.Name = "label13";
                this.label13.Size = new System.Drawing.Size(65, 13);
                this.label13.TabIndex = 72;
                this.label13.Text = "По вопросу";
                // 
                // btnVidIzm
                // 
                this.btnVidIzm.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
                this.btnVidIzm.Location = new System.Drawing.Point(959, 30);
                this.btnVidIzm.Name = "btnVidIzm";
                this.btnVidIzm.Size = new System.Drawing.Size(24, 20);
                this.btnVidIzm.TabIndex = 3;
                this.btnVidIzm.Text = "...";
                this.btnVidIzm.UseVisualStyleBackColor = true;
                this.btnVidIzm.Click += new System.EventHandler(this.btnVidIzm_Click);
                // 
                // txtVidIzm
                // 
                this.txtVidIzm.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
                this.txtVidIzm.Location = new System.Drawing.Point(123, 30);
                this.txtVidIzm.Name = "txtVidIzm";
                this.txtVidIzm.Size = new System.Drawing.Size(832, 20);
                this.txtVidIzm.TabIndex = 2;
                this.txtVidIzm.Click += new System.EventHandler(this.btnVidIzm_Click);
                this.txtVidIzm.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtVidIzm_KeyPress);
                // 
                // btnDep
                // 
                this.btnDep.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
                this.btnDep.Location = new System.Drawing.Point(959, 2);
                this.btnDep.Name = "btnDep";
                this.btnDep.Size = new System.Drawing.Size(24, 20);
                this.btnDep.TabIndex = 1;
                this.btnDep.Text = "...";
                this.btnDep.UseVisualStyleBackColor = true;
                this.btnDep.Click += new System.EventHandler(this.btnDep_Click);
                // 
                // txtDep
                // 
                this.txtDep.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
                this.txtDep.Location = new System.Drawing.Point(123, 2);
                this.txtDep.Name = "txtDep";
                this.txtDep.Size = new System.Drawing.Size(832, 20);
                this.txtDep.TabIndex = 0;
                this.txtDep.DoubleClick += new System.EventHandler(this.btnDep_Click);
                this.txtDep.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtDep_KeyPress);
                // 
                // label4
                // 
                this.label4.AutoSize = true;
                this.label4.Location = new System.Drawing.Point(9, 33);
                this.label4.Name = "label4";
                this.label4.Size = new System.Drawing.Size(85, 13);
                this.label4.TabIndex = 68;
                this.label4.Text = "Вид изменения";
                // 
                // label3
                // 
                this.label3.AutoSize = true;
                this.label3.Location = new System.Drawing.Point(9, 9);
                this.label3.Name = "label3";
                this.label3.Size = new System.Drawing.Size(76, 13);
                this.label3.TabIndex = 65;
                this.label3.Text = "Департамент";
                // 
                // grpBoxExecutor
                // 
                this.grpBoxExecutor.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
                this.grpBoxExecutor.Controls.Add(this.lblExecutor);
                this.grpBoxExecutor.Location = new System.Drawing.Point(800, 9);
                this.grpBoxExecutor.Name = "grpBoxExecutor";
                this.grpBoxExecutor.Size = new System.Drawing.Size(195, 45);
                this.grpBoxExecutor.TabIndex = 67;
                this.grpBoxExecutor.TabStop = false;
                this.grpBoxExecutor.Text = "Исполнитель";
                // 
                // lblExecutor
                // 
                this.lblExecutor.Location = new System.Drawing.Point(6, 19);
                this.lblExecutor.Name = "lblExecutor";
                this.lblExecutor.Size = new System.Drawing.Size(182, 15);
                this.lblExecutor.TabIndex = 0;
                this.lblExecutor.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                // 
                // grpBoxStatus
                // 
                this.grpBoxStatus.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
                this.grpBoxStatus.Controls.Add(this.lblStatus);
                this.grpBoxStatus.Location = new System.Drawing.Point(667, 9);
                this.grpBoxStatus.Name = "grpBoxStatus";
                this.grpBoxStatus.Size = new System.Drawing.Size(133, 45);
                this.grpBoxStatus.TabIndex = 68;
                this.grpBoxStatus.TabStop = false;
                this.grpBoxStatus.Text = "Статус";
                // 
                // lblStatus
                // 
                this.lblStatus.Location = new System.Drawing.Point(6, 19);
                this.lblStatus.Name = "lblStatus";
                this.lblStatus.Size = new System.Drawing.Size(121, 15);
                this.lblStatus.TabIndex = 0;
                this.lblStatus.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                // 
                // cmbYear
                // 
                this.cmbYear.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
                this.cmbYear.FormattingEnabled = true;
                this.cmbYear.Location = new System.Drawing.Point(279, 18);
                this.cmbYear.Name = "cmbYear";
                this.cmbYear.Size = new System.Drawing.Size(98, 21);
                this.cmbYear.TabIndex = 1;
                this.cmbYear.SelectedIndexChanged += new System.EventHandler(this.cmbYear_SelectedIndexChanged);
                this.cmbYear.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cmbYear_KeyPress);
                // 
                // label2
                // 
                this.label2.AutoSize = true;
                this.label2.Location = new System.Drawing.Point(179, 23);
                this.label2.Name = "label2";
                this.label2.Size = new System.Drawing.Size(94, 13);
                this.label2.TabIndex = 65;
                this.label2.Text = "Финансовый год";
                // 
                // dtCreate
                // 
                this.dtCreate.Location = new System.Drawing.Point(46, 19);
                this.dtCreate.Name = "dtCreate";
                this.dtCreate.Size = new System.Drawing.Size(127, 20);
                this.dtCreate.TabIndex = 0;
                // 
                // label1
                // 
                this.label1.AutoSize = true;
                this.label1.Location = new System.Drawing.Point(7, 21);
                this.label1.Name = "label1";
                this.label1.Size = new System.Drawing.Size(33, 13);
                this.label1.TabIndex = 63;
                this.label1.Text = "Дата";
                // 
                // txtOsn
                // 
                this.txtOsn.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
                this.txtOsn.Location = new System.Drawing.Point(306, 145);
                this.txtOsn.MaxLength = 1000;
                this.txtOsn.Name = "txtOsn";
                this.txtOsn.ReadOnly = true;
                this.txtOsn.Size = new System.Drawing.Size(683, 20);
                this.txtOsn.TabIndex = 3;
                this.txtOsn.TextChanged += new System.EventHandler(this.txtOsn_TextChanged);
                this.txtOsn.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtOsn_KeyDown);
                this.txtOsn.MouseDown += new System.Windows.Forms.MouseEventHandler(this.txtOsn_MouseDown);
                this.txtOsn.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtOsn_KeyPress);
                // 
                // txtNumOsn
                // 
                this.txtNumOsn.Location = new System.Drawing.Point(899, 144);
                this.txtNumOsn.MaxLength = 25;
                this.txtNumOsn.Name = "txtNumOsn";
                this.txtNumOsn.Size = new System.Drawing.Size(81, 20);
                this.txtNumOsn.TabIndex = 5;
                this.txtNumOsn.Visible = false;
                this.txtNumOsn.TextChanged += new System.EventHandler(this.txtNumOsn_TextChanged);
                this.txtNumOsn.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtNumOsn_KeyPress);
                // 
                // label12
                // 
                this.label12.AutoSize = true;
                this.label12.Location = new System.Drawing.Point(878, 148);
                this.label12.Name = "label12";
                this.label12.Size = new System.Drawing.Size(18, 13);
                this.label12.TabIndex = 51;
                this.label12.Text = "№";
                this.label12.Visible = false;
                // 
                // dtOsn
                // 
                this.dtOsn.Checked = false;
                this.dtOsn.Location = new System.Drawing.Point(721, 144);
                this.dtOsn.Name = "dtOsn";
                this.dtOsn.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
                this.dtOsn.ShowCheckBox = true;
                this.dtOsn.Size = new System.Drawing.Size(149, 20);
                this.dtOsn.TabIndex = 4;
                this.dtOsn.Visible = false;
                this.dtOsn.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.dtOsn_KeyPress);
                this.dtOsn.MouseUp += new System.Windows.Forms.MouseEventHandler(this.dtOsn_MouseUp);
                // 
                // label11
                // 
                this.label11.AutoSize = true;
                this.label11.Location = new System.Drawing.Point(700, 148);
                this.label11.Name = "label11";
                this.label11.Size = new System.Drawing.Size(18, 13);
                this.label11.TabIndex = 50;
                this.label11.Text = "от";
                this.label11.Visible = false;
                // 
                // label10
                // 
                this.label10.AutoSize = true;
                this.label10.Location = new System.Drawing.Point(6, 147);
                this.label10.Name = "label10";
                this.label10.Size = new System.Drawing.Size(194, 13);
                this.label10.TabIndex = 49;
                this.label10.Text = "Основание для внесения изменений";
                // 
                // groupBox4
                // 
                this.groupBox4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
                this.groupBox4.Controls.Add(this.labelSost);
                this.groupBox4.Controls.Add(this.btnQuit);
                this.groupBox4.Controls.Add(this.btnSave);
                this.groupBox4.Location = new System.Drawing.Point(12, 534);
                this.groupBox4.Name = "groupBox4";
                this.groupBox4.Size = new System.Drawing.Size(999, 48);
                this.groupBox4.TabIndex = 2;
                this.groupBox4.TabStop = false;
                // 
                // labelSost
                // 
                this.labelSost.AutoSize = true;
                this.labelSost.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
                this.labelSost.ForeColor = System.Drawing.Color.Red;
                this.labelSost.Location = new System.Drawing.Point(7, 20);
                this.labelSost.Name = "labelSost";
                this.labelSost.Size = new System.Drawing.Size(0, 16);
                this.labelSost.TabIndex = 37;
                // 
                // btnQuit
                // 
                this.btnQuit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
                this.btnQuit.Location = new System.Drawing.Point(876, 14);
                this.btnQuit.Name = "btnQuit";
                this.btnQuit.Size = new System.Drawing.Size(110, 24);
                this.btnQuit.TabIndex = 1;
                this.btnQuit.Text = "Выход";
                this.btnQuit.UseVisualStyleBackColor = true;
                this.btnQuit.Click += new System.EventHandler(this.btnQuit_Click);
                // 
                // btnSave
                // 
                this.btnSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
                this.btnSave.Enabled = false;
                this.btnSave.Location = new System.Drawing.Point(737, 14);
                this.btnSave.Name = "btnSave";
                this.btnSave.Size = new System.Drawing.Size(110, 24);
                this.btnSave.TabIndex = 0;
                this.btnSave.Text = "Сохранить";
                this.btnSave.UseVisualStyleBackColor = true;
                this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
                // 
                // tabControl
                // 
                this.tabControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
                this.tabControl.Controls.Add(this.tabPage1);
                this.tabControl.Controls.Add(this.tabPage2);
                this.tabControl.Controls.Add(this.tabPage3);
                this.tabControl.Location = new System.Drawing.Point(12, 203);
                this.tabControl.Name = "tabControl";
                this.tabControl.SelectedIndex = 0;
                this.tabControl.Size = new System.Drawing.Size(1001, 283);
                this.tabControl.TabIndex = 1;
                this.tabControl.Selecting += new System.Windows.Forms.TabControlCancelEventHandler(this.tabControl_Selecting);
                this.tabControl.SelectedIndexChanged += new System.EventHandler(this.tabControl_SelectedIndexChanged);
                // 
                // tabPage1
                // 
                this.tabPage1.Controls.Add(this.label5);
                this.tabPage1.Controls.Add(this.listViewBA);
                this.tabPage1.Controls.Add(this.gbBA);
                this.tabPage1.Location = new System.Drawing.Point(4, 22);
                this.tabPage1.Name = "tabPage1";
                this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
                this.tabPage1.Size = new System.Drawing.Size(993, 257);
                this.tabPage1.TabIndex = 0;
                this.tabPage1.Text = "Раздел 1. БА";
                this.tabPage1.UseVisualStyleBackColor = true;
                // 
                // label5
                // 
                this.label5.AutoSize = true;
                this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
                this.label5.ForeColor = System.Drawing.Color.Red;
                this.label5.Location = new System.Drawing.Point(10, 129);
                this.label5.Name = "label5";
                this.label5.Size = new System.Drawing.Size(516, 12);
                this.label5.TabIndex = 18;
                this.label5.Text = "Внимание! Серым цветом подсвечены строчки, сформированные с закладки \"ЛБО\" и нед" +
                    "оступные для редактирования";
                this.label5.Visible = false;
                // 
                // listViewBA
                // 
                this.listViewBA.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
                this.listViewBA.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.CODE_RAZDEL,
            this.CODE_STATIA,
            this.CODE_VID,
            this.CODE_KOSGU,
            this.SUM_YEAR_BA1,
            this.SUM_YEAR_BA2,
            this.SUM_YEAR_BA3});
                this.listViewBA.FullRowSelect = true;
                this.listViewBA.GridLines = true;
                this.listViewBA.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
                this.listViewBA.HideSelection = false;
                this.listViewBA.Location = new System.Drawing.Point(9, 143);
                this.listViewBA.MultiSelect = false;
                this.listViewBA.Name = "listViewBA";
                this.listViewBA.Size = new System.Drawing.Size(969, 108);
                this.listViewBA.TabIndex = 1;
                this.listViewBA.UseCompatibleStateImageBehavior = false;
                this.listViewBA.View = System.Windows.Forms.View.Details;
                this.listViewBA.SelectedIndexChanged += new System.EventHandler(this.listViewBA_SelectedIndexChanged);
                // 
                // CODE_RAZDEL
                // 
                this.CODE_RAZDEL.Text = "Раздел/Подраздел";
                this.CODE_RAZDEL.Width = 130;
                // 
                // CODE_STATIA
                // 
                this.CODE_STATIA.Text = "Целевая статья";
                this.CODE_STATIA.Width = 215;
                // 
                // CODE_VID
                // 
                this.CODE_VID.Text = "Вид расходов";
                this.CODE_VID.Width = 168;
                // 
                // CODE_KOSGU
                // 
                this.CODE_KOSGU.Text = "КОСГУ";
                this.CODE_KOSGU.Width = 0;
                // 
                // SUM_YEAR_BA1
                // 
                this.SUM_YEAR_BA1.Text = "Текущий финансовый год";
                this.SUM_YEAR_BA1.Width = 161;
                // 
                // SUM_YEAR_BA2
                // 
                this.SUM_YEAR_BA2.Text = "I год  планового периода";
                this.SUM_YEAR_BA2.Width = 134;
                // 
                // SUM_YEAR_BA3
                // 
                this.SUM_YEAR_BA3.Text = "II год  планового периода";
                this.SUM_YEAR_BA3.Width = 140;
                // 
                // gbBA
                // 
                this.gbBA.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
                this.gbBA.Controls.Add(this.grpBoxSumm3_BA);
                this.gbBA.Controls.Add(this.grpBoxSumm2_BA);
                this.gbBA.Controls.Add(this.grpBoxSumm1_BA);
                this.gbBA.Controls.Add(this.grpBoxExecRows);
                this.gbBA.Controls.Add(this.groupCSVRKOSGU);
                this.gbBA.Location = new System.Drawing.Point(6, 6);
                this.gbBA.Name = "gbBA";
                this.gbBA.Size = new System.Drawing.Size(983, 120);
                this.gbBA.TabIndex = 0;
                this.gbBA.TabStop = false;
                this.gbBA.Text = "Изменение строк по расходам";
                // 
                // grpBoxSumm3_BA
                // 
                this.grpBoxSumm3_BA.Controls.Add(this.txtSummBA3);
                this.grpBoxSumm3_BA.Location = new System.Drawing.Point(294, 71);
                this.grpBoxSumm3_BA.Name = "grpBoxSumm3_BA";
                this.grpBoxSumm3_BA.Size = new System.Drawing.Size(140, 45);
                this.grpBoxSumm3_BA.TabIndex = 3;
                this.grpBoxSumm3_BA.TabStop = false;
                this.grpBoxSumm3_BA.Text = "на ХХХХ год (тыс. руб.)";
                // 
                // txtSummBA3
                // 
                this.txtSummBA3.Location = new System.Drawing.Point(6, 18);
                this.txtSummBA3.Name = "txtSummBA3";
                this.txtSummBA3.Size = new System.Drawing.Size(110, 20);
                this.txtSummBA3.TabIndex = 0;
                this.txtSummBA3.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtSummBA3_KeyDown);
                this.txtSummBA3.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtSummBA1_KeyUp);
                this.txtSummBA3.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtSummBA3_KeyPress);
                // 
                // grpBoxSumm2_BA
                // 
                this.grpBoxSumm2_BA.Controls.Add(this.txtSummBA2);
                this.grpBoxSumm2_BA.Location = new System.Drawing.Point(153, 71);
                this.grpBoxSumm2_BA.Name = "grpBoxSumm2_BA";
                this.grpBoxSumm2_BA.Size = new System.Drawing.Size(140, 45);
                this.grpBoxSumm2_BA.TabIndex = 2;
                this.grpBoxSumm2_BA.TabStop = false;
                this.grpBoxSumm2_BA.Text = "на ХХХХ год (тыс. руб.)";
                // 
                // txtSummBA2
                // 
                this.txtSummBA2.Location = new System.Drawing.Point(6, 18);
                this.txtSummBA2.Name = "txtSummBA2";
                this.txtSummBA2.Size = new System.Drawing.Size(110, 20);
                this.txtSummBA2.TabIndex = 0;
                this.txtSummBA2.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtSummBA2_KeyDown);
                this.txtSummBA2.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtSummBA1_KeyUp);
                this.txtSummBA2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtSummBA2_KeyPress);
                // 
                // grpBoxSumm1_BA
                // 
                this.grpBoxSumm1_BA.Controls.Add(this.txtSummBA1);
                this.grpBoxSumm1_BA.Location = new System.Drawing.Point(9, 71);
                this.grpBoxSumm1_BA.Name = "grpBoxSumm1_BA";
                this.grpBoxSumm1_BA.Size = new System.Drawing.Size(143, 45);
                this.grpBoxSumm1_BA.TabIndex = 1;
                this.grpBoxSumm1_BA.TabStop = false;
                this.grpBoxSumm1_BA.Text = "на ХХХХ год (тыс. руб.)";
                // 
                // txtSummBA1
                // 
                this.txtSummBA1.HideSelection = false;
                this.txtSummBA1.Location = new System.Drawing.Point(6, 17);
                this.txtSummBA1.Name = "txtSummBA1";
                this.txtSummBA1.Size = new System.Drawing.Size(110, 20);
                this.txtSummBA1.TabIndex = 0;
                this.txtSummBA1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtSummBA1_KeyDown);
                this.txtSummBA1.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtSummBA1_KeyUp);
                this.txtSummBA1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtSummBA1_KeyPress);
                // 
                // grpBoxExecRows
                // 
                this.grpBoxExecRows.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
                this.grpBoxExecRows.Controls.Add(this.btnDeleteBA);
                this.grpBoxExecRows.Controls.Add(this.btnRefreshBA);
                this.grpBoxExecRows.Controls.Add(this.btnAddBA);
                this.grpBoxExecRows.Location = new System.Drawing.Point(676, 71);
                this.grpBoxExecRows.Name = "grpBoxExecRows";
                this.grpBoxExecRows.Size = new System.Drawing.Size(296, 45);
                this.grpBoxExecRows.TabIndex = 4;
                this.grpBoxExecRows.TabStop = false;
                this.grpBoxExecRows.Text = "Операции";
                // 
                // btnDeleteBA
                // 
                this.btnDeleteBA.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
                this.btnDeleteBA.Enabled = false;
                this.btnDeleteBA.Location = new System.Drawing.Point(215, 14);
                this.btnDeleteBA.Name = "btnDeleteBA";
                this.btnDeleteBA.Size = new System.Drawing.Size(75, 23);
                this.btnDeleteBA.TabIndex = 2;
                this.btnDeleteBA.Text = "Удалить";
                this.btnDeleteBA.UseVisualStyleBackColor = true;
                this.btnDeleteBA.Click += new System.EventHandler(this.btnDeleteBA_Click);
                // 
                // btnRefreshBA
                // 
                this.btnRefreshBA.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
                this.btnRefreshBA.Enabled = false;
                this.btnRefreshBA.Location = new System.Drawing.Point(134, 14);
                this.btnRefreshBA.Name = "btnRefreshBA";
                this.btnRefreshBA.Size = new System.Drawing.Size(75, 23);
                this.btnRefreshBA.TabIndex = 1;
                this.btnRefreshBA.Text = "Обновить";
                this.btnRefreshBA.UseVisualStyleBackColor = true;
                this.btnRefreshBA.Click += new System.EventHandler(this.btnRefreshBA_Click);
                // 
                // btnAddBA
                // 
                this.btnAddBA.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
                this.btnAddBA.Enabled = false;
                this.btnAddBA.Location = new System.Drawing.Point(53, 14);
                this.btnAddBA.Name = "btnAddBA";
                this.btnAddBA.Size = new System.Drawing.Size(75, 23);
                this.btnAddBA.TabIndex = 0;
                this.btnAddBA.Text = "Добавить";
                this.btnAddBA.UseVisualStyleBackColor = true;
                this.btnAddBA.Click += new System.EventHandler(this.btnAddBA_Click);
                // 
                // groupCSVRKOSGU
                // 
                this.groupCSVRKOSGU.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
                this.groupCSVRKOSGU.Controls.Add(this.label14);
                this.groupCSVRKOSGU.Controls.Add(this.cmbNewRdPr_BA);
                this.groupCSVRKOSGU.Controls.Add(this.cmbNewVR_BA);
                this.groupCSVRKOSGU.Controls.Add(this.cmbNewCS_BA);
                this.groupCSVRKOSGU.Controls.Add(this.label9);
                this.groupCSVRKOSGU.Controls.Add(this.label7);
                this.groupCSVRKOSGU.Controls.Add(this.label6);
                this.groupCSVRKOSGU.Controls.Add(this.checkNewBK_BA);
                this.groupCSVRKOSGU.Controls.Add(this.cmbBK_BA);
                this.groupCSVRKOSGU.Location = new System.Drawing.Point(10, 12);
                this.groupCSVRKOSGU.Name = "groupCSVRKOSGU";
                this.groupCSVRKOSGU.Size = new System.Drawing.Size(962, 58);
                this.groupCSVRKOSGU.TabIndex = 0;
                this.groupCSVRKOSGU.TabStop = false;
                // 
                // label14
                // 
                this.label14.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
                this.label14.AutoSize = true;
                this.label14.Location = new System.Drawing.Point(622, 11);
                this.label14.Name = "label14";
                this.label14.Size = new System.Drawing.Size(105, 13);
                this.label14.TabIndex = 16;
                this.label14.Text = "Раздел/Подраздел";
                // 
                // cmbNewRdPr_BA
                // 
                this.cmbNewRdPr_BA.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
                this.cmbNewRdPr_BA.DropDownStyle = System.Windows.Forms.ComboBoxStyle.Simple;
                this.cmbNewRdPr_BA.Enabled = false;
                this.cmbNewRdPr_BA.FormattingEnabled = true;
                this.cmbNewRdPr_BA.Location = new System.Drawing.Point(625, 26);
                this.cmbNewRdPr_BA.Name = "cmbNewRdPr_BA";
                this.cmbNewRdPr_BA.Size = new System.Drawing.Size(101, 21);
                this.cmbNewRdPr_BA.TabIndex = 2;
                this.cmbNewRdPr_BA.SelectedIndexChanged += new System.EventHandler(this.cmbNewRdPr_BA_SelectedIndexChanged);
                this.cmbNewRdPr_BA.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cmbNewRdPr_BA_KeyPress);
                this.cmbNewRdPr_BA.TextChanged += new System.EventHandler(this.cmbNewRdPr_BA_TextChanged);
                // 
                // cmbNewVR_BA
                // 
                this.cmbNewVR_BA.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
                this.cmbNewVR_BA.DropDownStyle = System.Windows.Forms.ComboBoxStyle.Simple;
                this.cmbNewVR_BA.Enabled = false;
                this.cmbNewVR_BA.FormattingEnabled = true;
                this.cmbNewVR_BA.Location = new System.Drawing.Point(854, 26);
                this.cmbNewVR_BA.Name = "cmbNewVR_BA";
                this.cmbNewVR_BA.Size = new System.Drawing.Size(97, 21);
                this.cmbNewVR_BA.TabIndex = 4;
                this.cmbNewVR_BA.SelectedIndexChanged += new System.EventHandler(this.cmbNewVR_BA_SelectedIndexChanged);
                this.cmbNewVR_BA.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cmbNewVR_BA_KeyPress);
                this.cmbNewVR_BA.TextChanged += new System.EventHandler(this.cmbNewVR_BA_TextChanged);
                // 
                // cmbNewCS_BA
                // 
                this.cmbNewCS_BA.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
                this.cmbNewCS_BA.DropDownStyle = System.Windows.Forms.ComboBoxStyle.Simple;
                this.cmbNewCS_BA.Enabled = false;
                this.cmbNewCS_BA.FormattingEnabled = true;
                this.cmbNewCS_BA.Location = new System.Drawing.Point(732, 26);
                this.cmbNewCS_BA.Name = "cmbNewCS_BA";
                this.cmbNewCS_BA.Size = new System.Drawing.Size(116, 21);
                this.cmbNewCS_BA.TabIndex = 3;
                this.cmbNewCS_BA.SelectedIndexChanged += new System.EventHandler(this.cmbNewRdPr_BA_SelectedIndexChanged);
                this.cmbNewCS_BA.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cmbNewCS_BA_KeyPress);
                this.cmbNewCS_BA.TextChanged += new System.EventHandler(this.cmbNewCS_BA_TextChanged);
                // 
                // label9
                // 
                this.label9.AutoSize = true;
                this.label9.Location = new System.Drawing.Point(6, 10);
                this.label9.Name = "label9";
                this.label9.Size = new System.Drawing.Size(98, 13);
                this.label9.TabIndex = 12;
                this.label9.Text = "Рд./Пр. + ЦС + ВР";
                // 
                // label7
                // 
                this.label7.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
                this.label7.AutoSize = true;
                this.label7.Location = new System.Drawing.Point(851, 10);
                this.label7.Name = "label7";
                this.label7.Size = new System.Drawing.Size(99, 13);
                this.label7.TabIndex = 9;
                this.label7.Text = "Вид расходов (ВР)";
                // 
                // label6
                // 
                this.label6.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
                this.label6.AutoSize = true;
                this.label6.Location = new System.Drawing.Point(733, 10);
                this.label6.Name = "label6";
                this.label6.Size = new System.Drawing.Size(112, 13);
                this.label6.TabIndex = 7;
                this.label6.Text = "Целевая статья (ЦС)";
                // 
                // checkNewBK_BA
                // 
                this.checkNewBK_BA.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
                this.checkNewBK_BA.AutoSize = true;
                this.checkNewBK_BA.Location = new System.Drawing.Point(562, 30);
                this.checkNewBK_BA.Name = "checkNewBK_BA";
                this.checkNewBK_BA.Size = new System.Drawing.Size(60, 17);
                this.checkNewBK_BA.TabIndex = 1;
                this.checkNewBK_BA.Text = "Новые";
                this.checkNewBK_BA.UseVisualStyleBackColor = true;
                this.checkNewBK_BA.CheckedChanged += new System.EventHandler(this.checkNewBK_BA_CheckedChanged);
                // 
                // cmbBK_BA
                // 
                this.cmbBK_BA.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
                this.cmbBK_BA.FormattingEnabled = true;
                this.cmbBK_BA.Location = new System.Drawing.Point(9, 26);
                this.cmbBK_BA.Name = "cmbBK_BA";
                this.cmbBK_BA.Size = new System.Drawing.Size(283, 21);
                this.cmbBK_BA.TabIndex = 0;
                this.cmbBK_BA.SelectedIndexChanged += new System.EventHandler(this.cmbBK_BA_SelectedIndexChanged);
                // 
                // tabPage2
                // 
                this.tabPage2.Controls.Add(this.listViewLBO);
                this.tabPage2.Controls.Add(this.gbLBO);
                this.tabPage2.Location = new System.Drawing.Point(4, 22);
                this.tabPage2.Name = "tabPage2";
                this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
                this.tabPage2.Size = new System.Drawing.Size(993, 257);
                this.tabPage2.TabIndex = 1;
                this.tabPage2.Text = "Раздел 2.  ЛБО";
                this.tabPage2.UseVisualStyleBackColor = true;
                // 
                // listViewLBO
                // 
                this.listViewLBO.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
                this.listViewLBO.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3,
            this.columnHeader4,
            this.columnHeader5,
            this.columnHeader6,
            this.columnHeader7});
                this.listViewLBO.FullRowSelect = true;
                this.listViewLBO.GridLines = true;
                this.listViewLBO.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
                this.listViewLBO.HideSelection = false;
                this.listViewLBO.Location = new System.Drawing.Point(9, 143);
                this.listViewLBO.MultiSelect = false;
                this.listViewLBO.Name = "listViewLBO";
                this.listViewLBO.Size = new System.Drawing.Size(969, 77);
                this.listViewLBO.TabIndex = 1;
                this.listViewLBO.UseCompatibleStateImageBehavior = false;
                this.listViewLBO.View = System.Windows.Forms.View.Details;
                this.listViewLBO.SelectedIndexChanged += new System.EventHandler(this.listViewLBO_SelectedIndexChanged);
                // 
                // columnHeader1
                // 
                this.columnHeader1.Text = "Раздел/Подраздел";
                this.columnHeader1.Width = 130;
                // 
                // columnHeader2
                // 
                this.columnHeader2.Text = "Целевая статья";
                this.columnHeader2.Width = 125;
                // 
                // columnHeader3
                // 
                this.columnHeader3.Text = "Вид расходов";
                this.columnHeader3.Width = 92;
                // 
                // columnHeader4
                // 
                this.columnHeader4.Text = "КОСГУ";
                // 
                // columnHeader5
                // 
                this.columnHeader5.Text = "Текущий финансовый год";
                this.columnHeader5.Width = 161;
                // 
                // columnHeader6
                // 
                this.columnHeader6.Text = "I год  планового периода";
                this.columnHeader6.Width = 134;
                // 
                // columnHeader7
                // 
                this.columnHeader7.Text = "II год  планового периода";
                this.columnHeader7.Width = 140;
                // 
                // gbLBO
                // 
                this.gbLBO.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
                this.gbLBO.Controls.Add(this.grpBoxSumm3_LBO);
                this.gbLBO.Controls.Add(this.grpBoxSumm2_LBO);
                this.gbLBO.Controls.Add(this.grpBoxSumm1_LBO);
                this.gbLBO.Controls.Add(this.groupBox12);
                this.gbLBO.Controls.Add(this.groupBox13);
                this.gbLBO.Location = new System.Drawing.Point(6, 6);
                this.gbLBO.Name = "gbLBO";
                this.gbLBO.Size = new System.Drawing.Size(983, 120);
                this.gbLBO.TabIndex = 0;
                this.gbLBO.TabStop = false;
                this.gbLBO.Text = "Изменение строк по расходам";
                // 
                // grpBoxSumm3_LBO
                // 
                this.grpBoxSumm3_LBO.Controls.Add(this.txtSummLBO3);
                this.grpBoxSumm3_LBO.Location = new System.Drawing.Point(290, 71);
                this.grpBoxSumm3_LBO.Name = "grpBoxSumm3_LBO";
                this.grpBoxSumm3_LBO.Size = new System.Drawing.Size(140, 45);
                this.grpBoxSumm3_LBO.TabIndex = 3;
                this.grpBoxSumm3_LBO.TabStop = false;
                this.grpBoxSumm3_LBO.Text = "на ХХХХ год (тыс. руб.)";
                // 
                // txtSummLBO3
                // 
                this.txtSummLBO3.Location = new System.Drawing.Point(6, 18);
                this.txtSummLBO3.Name = "txtSummLBO3";
                this.txtSummLBO3.Size = new System.Drawing.Size(110, 20);
                this.txtSummLBO3.TabIndex = 0;
                this.txtSummLBO3.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtSummLBO3_KeyDown);
                this.txtSummLBO3.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtSummLBO1_KeyUp);
                this.txtSummLBO3.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtSummLBO3_KeyPress);
                // 
                // grpBoxSumm2_LBO
                // 
                this.grpBoxSumm2_LBO.Controls.Add(this.txtSummLBO2);
                this.grpBoxSumm2_LBO.Location = new System.Drawing.Point(152, 71);
                this.grpBoxSumm2_LBO.Name = "grpBoxSumm2_LBO";
                this.grpBoxSumm2_LBO.Size = new System.Drawing.Size(138, 45);
                this.grpBoxSumm2_LBO.TabIndex = 2;
                this.grpBoxSumm2_LBO.TabStop = false;
                this.grpBoxSumm2_LBO.Text = "на ХХХХ год (тыс. руб.)";
                // 
                // txtSummLBO2
                // 
                this.txtSummLBO2.Location = new System.Drawing.Point(6, 18);
                this.txtSummLBO2.Name = "txtSummLBO2";
                this.txtSummLBO2.Size = new System.Drawing.Size(110, 20);
                this.txtSummLBO2.TabIndex = 0;
                this.txtSummLBO2.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtSummLBO2_KeyDown);
                this.txtSummLBO2.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtSummLBO1_KeyUp);
                this.txtSummLBO2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtSummLBO2_KeyPress);
                // 
                // grpBoxSumm1_LBO
                // 
                this.grpBoxSumm1_LBO.Controls.Add(this.txtSummLBO1);
                this.grpBoxSumm1_LBO.Location = new System.Drawing.Point(9, 71);
                this.grpBoxSumm1_LBO.Name = "grpBoxSumm1_LBO";
                this.grpBoxSumm1_LBO.Size = new System.Drawing.Size(143, 45);
                this.grpBoxSumm1_LBO.TabIndex = 1;
                this.grpBoxSumm1_LBO.TabStop = false;
                this.grpBoxSumm1_LBO.Text = "на ХХХХ год (тыс. руб.)";
                // 
                // txtSummLBO1
                // 
                this.txtSummLBO1.HideSelection = false;
                this.txtSummLBO1.Location = new System.Drawing.Point(6, 17);
                this.txtSummLBO1.Name = "txtSummLBO1";
                this.txtSummLBO1.Size = new System.Drawing.Size(110, 20);
                this.txtSummLBO1.TabIndex = 0;
                this.txtSummLBO1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtSummLBO1_KeyDown);
                this.txtSummLBO1.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtSummLBO1_KeyUp);
                this.txtSummLBO1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtSummLBO1_KeyPress);
                // 
                // groupBox12
                // 
                this.groupBox12.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
                this.groupBox12.Controls.Add(this.btnDeleteLBO);
                this.groupBox12.Controls.Add(this.btnRefreshLBO);
                this.groupBox12.Controls.Add(this.btnAddLBO);
                this.groupBox12.Location = new System.Drawing.Point(676, 71);
                this.groupBox12.Name = "groupBox12";
                this.groupBox12.Size = new System.Drawing.Size(296, 45);
                this.groupBox12.TabIndex = 4;
                this.groupBox12.TabStop = false;
                this.groupBox12.Text = "Операции";
                // 
                // btnDeleteLBO
                // 
                this.btnDeleteLBO.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
                this.btnDeleteLBO.Enabled = false;
                this.btnDeleteLBO.Location = new System.Drawing.Point(215, 14);
                this.btnDeleteLBO.Name = "btnDeleteLBO";
                this.btnDeleteLBO.Size = new System.Drawing.Size(75, 23);
                this.btnDeleteLBO.TabIndex = 2;
                this.btnDeleteLBO.Text = "Удалить";
                this.btnDeleteLBO.UseVisualStyleBackColor = true;
                this.btnDeleteLBO.Click += new System.EventHandler(this.btnDeleteLBO_Click);
                // 
                // btnRefreshLBO
                // 
                this.btnRefreshLBO.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
                this.btnRefreshLBO.Enabled = false;
                this.btnRefreshLBO.Location = new System.Drawing.Point(134, 14);
                this.btnRefreshLBO.Name = "btnRefreshLBO";
                this.btnRefreshLBO.Size = new System.Drawing.Size(75, 23);
                this.btnRefreshLBO.TabIndex = 1;
                this.btnRefreshLBO.Text = "Обновить";
                this.btnRefreshLBO.UseVisualStyleBackColor = true;
                this.btnRefreshLBO.Click += new System.EventHandler(this.btnRefreshLBO_Click);
                // 
                // btnAddLBO
                // 
                this.btnAddLBO.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
                this.btnAddLBO.Enabled = false;
                this.btnAddLBO.Location = new System.Drawing.Point(53, 14);
                this.btnAddLBO.Name = "btnAddLBO";
                this.btnAddLBO.Size = new System.Drawing.Size(75, 23);
                this.btnAddLBO.TabIndex = 0;
                this.btnAddLBO.Text = "Добавить";
                this.btnAddLBO.UseVisualStyleBackColor = true;
                this.btnAddLBO.Click += new System.EventHandler(this.btnAddLBO_Click);
                // 
                // groupBox13
                // 
                this.groupBox13.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
                this.groupBox13.Controls.Add(this.cmbNewKOSGU_LBO);
                this.groupBox13.Controls.Add(this.label16);
                this.groupBox13.Controls.Add(this.cmbNewRdPr_LBO);
                this.groupBox13.Controls.Add(this.cmbNewVR_LBO);
                this.groupBox13.Controls.Add(this.cmbNewCS_LBO);
                this.groupBox13.Controls.Add(this.label18);
                this.groupBox13.Controls.Add(this.label19);
                this.groupBox13.Controls.Add(this.label20);
                this.groupBox13.Controls.Add(this.label21);
                this.groupBox13.Controls.Add(this.checkNewBK_LBO);
                this.groupBox13.Controls.Add(this.cmbBK_LBO);
                this.groupBox13.Location = new System.Drawing.Point(10, 12);
                this.groupBox13.Name = "groupBox13";
                this.groupBox13.Size = new System.Drawing.Size(962, 58);
                this.groupBox13.TabIndex = 0;
                this.groupBox13.TabStop = false;
                // 
                // cmbNewKOSGU_LBO
                // 
                this.cmbNewKOSGU_LBO.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
                this.cmbNewKOSGU_LBO.DropDownStyle = System.Windows.Forms.ComboBoxStyle.Simple;
                this.cmbNewKOSGU_LBO.Enabled = false;
                this.cmbNewKOSGU_LBO.FormattingEnabled = true;
                this.cmbNewKOSGU_LBO.Location = new System.Drawing.Point(896, 26);
                this.cmbNewKOSGU_LBO.Name = "cmbNewKOSGU_LBO";
                this.cmbNewKOSGU_LBO.Size = new System.Drawing.Size(57, 21);
                this.cmbNewKOSGU_LBO.TabIndex = 5;
                this.cmbNewKOSGU_LBO.SelectedIndexChanged += new System.EventHandler(this.cmbNewKOSGU_LBO_SelectedIndexChanged);
                this.cmbNewKOSGU_LBO.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cmbNewKOSGU_LBO_KeyPress);
                this.cmbNewKOSGU_LBO.TextChanged += new System.EventHandler(this.cmbNewKOSGU_LBO_TextChanged);
                // 
                // label16
                // 
                this.label16.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
                this.label16.AutoSize = true;
                this.label16.Location = new System.Drawing.Point(561, 11);
                this.label16.Name = "label16";
                this.label16.Size = new System.Drawing.Size(105, 13);
                this.label16.TabIndex = 16;
                this.label16.Text = "Раздел/Подраздел";
                // 
                // cmbNewRdPr_LBO
                // 
                this.cmbNewRdPr_LBO.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
                this.cmbNewRdPr_LBO.DropDownStyle = System.Windows.Forms.ComboBoxStyle.Simple;
                this.cmbNewRdPr_LBO.Enabled = false;
                this.cmbNewRdPr_LBO.FormattingEnabled = true;
                this.cmbNewRdPr_LBO.Location = new System.Drawing.Point(564, 26);
                this.cmbNewRdPr_LBO.Name = "cmbNewRdPr_LBO";
                this.cmbNewRdPr_LBO.Size = new System.Drawing.Size(101, 21);
                this.cmbNewRdPr_LBO.TabIndex = 2;
                this.cmbNewRdPr_LBO.SelectedIndexChanged += new System.EventHandler(this.cmbNewRdPr_LBO_SelectedIndexChanged);
                this.cmbNewRdPr_LBO.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cmbNewRdPr_LBO_KeyPress);
                this.cmbNewRdPr_LBO.TextChanged += new System.EventHandler(this.cmbNewRdPr_LBO_TextChanged);
                // 
                // cmbNewVR_LBO
                // 
                this.cmbNewVR_LBO.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
                this.cmbNewVR_LBO.DropDownStyle = System.Windows.Forms.ComboBoxStyle.Simple;
                this.cmbNewVR_LBO.Enabled = false;
                this.cmbNewVR_LBO.FormattingEnabled = true;
                this.cmbNewVR_LBO.Location = new System.Drawing.Point(793, 26);
                this.cmbNewVR_LBO.Name = "cmbNewVR_LBO";
                this.cmbNewVR_LBO.Size = new System.Drawing.Size(97, 21);
                this.cmbNewVR_LBO.TabIndex = 4;
                this.cmbNewVR_LBO.SelectedIndexChanged += new System.EventHandler(this.cmbNewVR_LBO_SelectedIndexChanged);
                this.cmbNewVR_LBO.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cmbNewVR_LBO_KeyPress);
                this.cmbNewVR_LBO.TextChanged += new System.EventHandler(this.cmbNewVR_LBO_TextChanged);
                // 
                // cmbNewCS_LBO
                // 
                this.cmbNewCS_LBO.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
                this.cmbNewCS_LBO.DropDownStyle = System.Windows.Forms.ComboBoxStyle.Simple;
                this.cmbNewCS_LBO.Enabled = false;
                this.cmbNewCS_LBO.FormattingEnabled = true;
                this.cmbNewCS_LBO.Location = new System.Drawing.Point(671, 26);
                this.cmbNewCS_LBO.Name = "cmbNewCS_LBO";
                this.cmbNewCS_LBO.Size = new System.Drawing.Size(116, 21);
                this.cmbNewCS_LBO.TabIndex = 3;
                this.cmbNewCS_LBO.SelectedIndexChanged += new System.EventHandler(this.cmbNewCS_LBO_SelectedIndexChanged);
                this.cmbNewCS_LBO.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cmbNewCS_LBO_KeyPress);
                this.cmbNewCS_LBO.TextChanged += new System.EventHandler(this.cmbNewCS_LBO_TextChanged);
                // 
                // label18
                // 
                this.label18.AutoSize = true;
                this.label18.Location = new System.Drawing.Point(6, 10);
                this.label18.Name = "label18";
                this.label18.Size = new System.Drawing.Size(146, 13);
                this.label18.TabIndex = 12;
                this.label18.Text = "Рд./Пр. + ЦС + ВР + КОСГУ";
                // 
                // label19
                // 
                this.label19.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
                this.label19.AutoSize = true;
                this.label19.Location = new System.Drawing.Point(893, 12);
                this.label19.Name = "label19";
                this.label19.Size = new System.Drawing.Size(43, 13);
                this.label19.TabIndex = 11;
                this.label19.Text = "КОСГУ";
                // 
                // label20
                // 
                this.label20.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
                this.label20.AutoSize = true;
                this.label20.Location = new System.Drawing.Point(790, 10);
                this.label20.Name = "label20";
                this.label20.Size = new System.Drawing.Size(99, 13);
                this.label20.TabIndex = 9;
                this.label20.Text = "Вид расходов (ВР)";
                // 
                // label21
                // 
                this.label21.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
                this.label21.AutoSize = true;
                this.label21.Location = new System.Drawing.Point(672, 10);
                this.label21.Name = "label21";
                this.label21.Size = new System.Drawing.Size(112, 13);
                this.label21.TabIndex = 7;
                this.label21.Text = "Целевая статья (ЦС)";
                // 
                // checkNewBK_LBO
                // 
                this.checkNewBK_LBO.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
                this.checkNewBK_LBO.AutoSize = true;
                this.checkNewBK_LBO.Location = new System.Drawing.Point(501, 30);
                this.checkNewBK_LBO.Name = "checkNewBK_LBO";
                this.checkNewBK_LBO.Size = new System.Drawing.Size(60, 17);
                this.checkNewBK_LBO.TabIndex = 1;
                this.checkNewBK_LBO.Text = "Новые";
                this.checkNewBK_LBO.UseVisualStyleBackColor = true;
                this.checkNewBK_LBO.CheckedChanged += new System.EventHandler(this.checkNewBK_LBO_CheckedChanged);
                // 
                // cmbBK_LBO
                // 
                this.cmbBK_LBO.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
                this.cmbBK_LBO.FormattingEnabled = true;
                this.cmbBK_LBO.Location = new System.Drawing.Point(9, 26);
                this.cmbBK_LBO.Name = "cmbBK_LBO";
                this.cmbBK_LBO.Size = new System.Drawing.Size(283, 21);
                this.cmbBK_LBO.TabIndex = 0;
                this.cmbBK_LBO.SelectedIndexChanged += new System.EventHandler(this.cmbBK_LBO_SelectedIndexChanged);
                // 
                // tabPage3
                // 
                this.tabPage3.Controls.Add(this.listViewIST);
                this.tabPage3.Controls.Add(this.gbIst);
                this.tabPage3.Location = new System.Drawing.Point(4, 22);
                this.tabPage3.Name = "tabPage3";
                this.tabPage3.Padding = new System.Windows.Forms.Padding(3);
                this.tabPage3.Size = new System.Drawing.Size(993, 257);
                this.tabPage3.TabIndex = 2;
                this.tabPage3.Text = "Раздел 3. Источники";
                this.tabPage3.UseVisualStyleBackColor = true;
                // 
                // listViewIST
                // 
                this.listViewIST.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
                this.listViewIST.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.CODE_IST,
            this.SUM_YEAR_IST1,
            this.SUM_YEAR_IST2,
            this.SUM_YEAR_IST3});
                this.listViewIST.FullRowSelect = true;
                this.listViewIST.GridLines = true;
                this.listViewIST.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
                this.listViewIST.HideSelection = false;
                this.listViewIST.Location = new System.Drawing.Point(9, 143);
                this.listViewIST.MultiSelect = false;
                this.listViewIST.Name = "listViewIST";
                this.listViewIST.Size = new System.Drawing.Size(969, 77);
                this.listViewIST.TabIndex = 1;
                this.listViewIST.UseCompatibleStateImageBehavior = false;
                this.listViewIST.View = System.Windows.Forms.View.Details;
                this.listViewIST.SelectedIndexChanged += new System.EventHandler(this.listViewIST_SelectedIndexChanged);
                // 
                // CODE_IST
                // 
                this.CODE_IST.Text = "Код источника";
                this.CODE_IST.Width = 205;
                // 
                // SUM_YEAR_IST1
                // 
                this.SUM_YEAR_IST1.Text = "Текущий финансовый год";
                this.SUM_YEAR_IST1.Width = 180;
                // 
                // SUM_YEAR_IST2
                // 
                this.SUM_YEAR_IST2.Text = "I год  планового периода";
                this.SUM_YEAR_IST2.Width = 190;
                // 
                // SUM_YEAR_IST3
                // 
                this.SUM_YEAR_IST3.Text = "II год  планового периода";
                this.SUM_YEAR_IST3.Width = 209;
                // 
                // gbIst
                // 
                this.gbIst.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
                this.gbIst.Controls.Add(this.grpBoxSumm3_IST);
                this.gbIst.Controls.Add(this.grpBoxSumm2_IST);
                this.gbIst.Controls.Add(this.grpBoxSumm1_IST);
                this.gbIst.Controls.Add(this.groupBox7);
                this.gbIst.Controls.Add(this.groupBox8);
                this.gbIst.Location = new System.Drawing.Point(6, 6);
                this.gbIst.Name = "gbIst";
                this.gbIst.Size = new System.Drawing.Size(983, 120);
                this.gbIst.TabIndex = 0;
                this.gbIst.TabStop = false;
                this.gbIst.Text = "Изменение строк по источникам";
                // 
                // grpBoxSumm3_IST
                // 
                this.grpBoxSumm3_IST.Controls.Add(this.txtSummIST3);
                this.grpBoxSumm3_IST.Location = new System.Drawing.Point(290, 71);
                this.grpBoxSumm3_IST.Name = "grpBoxSumm3_IST";
                this.grpBoxSumm3_IST.Size = new System.Drawing.Size(140, 45);
                this.grpBoxSumm3_IST.TabIndex = 16;
                this.grpBoxSumm3_IST.TabStop = false;
                this.grpBoxSumm3_IST.Text = "на ХХХХ год (тыс. руб.)";
                // 
                // txtSummIST3
                // 
                this.txtSummIST3.Location = new System.Drawing.Point(6, 18);
                this.txtSummIST3.Name = "txtSummIST3";
                this.txtSummIST3.Size = new System.Drawing.Size(110, 20);
                this.txtSummIST3.TabIndex = 0;
                this.txtSummIST3.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtSummIST3_KeyDown);
                this.txtSummIST3.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtSummIST1_KeyUp);
                this.txtSummIST3.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtSummIST3_KeyPress);
                // 
                // grpBoxSumm2_IST
                // 
                this.grpBoxSumm2_IST.Controls.Add(this.txtSummIST2);
                this.grpBoxSumm2_IST.Location = new System.Drawing.Point(152, 71);
                this.grpBoxSumm2_IST.Name = "grpBoxSumm2_IST";
                this.grpBoxSumm2_IST.Size = new System.Drawing.Size(138, 45);
                this.grpBoxSumm2_IST.TabIndex = 2;
                this.grpBoxSumm2_IST.TabStop = false;
                this.grpBoxSumm2_IST.Text = "на ХХХХ год (тыс. руб.)";
                // 
                // txtSummIST2
                // 
                this.txtSummIST2.Location = new System.Drawing.Point(6, 18);
                this.txtSummIST2.Name = "txtSummIST2";
                this.txtSummIST2.Size = new System.Drawing.Size(110, 20);
                this.txtSummIST2.TabIndex = 0;
                this.txtSummIST2.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtSummIST2_KeyDown);
                this.txtSummIST2.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtSummIST1_KeyUp);
                this.txtSummIST2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtSummIST2_KeyPress);
                // 
                // grpBoxSumm1_IST
                // 
                this.grpBoxSumm1_IST.Controls.Add(this.txtSummIST1);
                this.grpBoxSumm1_IST.Location = new System.Drawing.Point(9, 71);
                this.grpBoxSumm1_IST.Name = "grpBoxSumm1_IST";
                this.grpBoxSumm1_IST.Size = new System.Drawing.Size(143, 45);
                this.grpBoxSumm1_IST.TabIndex = 1;
                this.grpBoxSumm1_IST.TabStop = false;
                this.grpBoxSumm1_IST.Text = "на ХХХХ год (тыс. руб.)";
                // 
                // txtSummIST1
                // 
                this.txtSummIST1.HideSelection = false;
                this.txtSummIST1.Location = new System.Drawing.Point(6, 17);
                this.txtSummIST1.Name = "txtSummIST1";
                this.txtSummIST1.Size = new System.Drawing.Size(110, 20);
                this.txtSummIST1.TabIndex = 0;
                this.txtSummIST1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtSummIST1_KeyDown);
                this.txtSummIST1.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtSummIST1_KeyUp);
                this.txtSummIST1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtSummIST1_KeyPress);
                // 
                // groupBox7
                // 
                this.groupBox7.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
                this.groupBox7.Controls.Add(this.btnDeleteIST);
                this.groupBox7.Controls.Add(this.btnRefreshIST);
                this.groupBox7.Controls.Add(this.btnAddIST);
                this.groupBox7.Location = new System.Drawing.Point(676, 71);
                this.groupBox7.Name = "groupBox7";
                this.groupBox7.Size = new System.Drawing.Size(296, 45);
                this.groupBox7.TabIndex = 3;
                this.groupBox7.TabStop = false;
                this.groupBox7.Text = "Операции";
                // 
                // btnDeleteIST
                // 
                this.btnDeleteIST.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
                this.btnDeleteIST.Enabled = false;
                this.btnDeleteIST.Location = new System.Drawing.Point(215, 14);
                this.btnDeleteIST.Name = "btnDeleteIST";
                this.btnDeleteIST.Size = new System.Drawing.Size(75, 23);
                this.btnDeleteIST.TabIndex = 2;
                this.btnDeleteIST.Text = "Удалить";
                this.btnDeleteIST.UseVisualStyleBackColor = true;
                this.btnDeleteIST.Click += new System.EventHandler(this.btnDeleteIST_Click);
                // 
                // btnRefreshIST
                // 
                this.btnRefreshIST.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
                this.btnRefreshIST.Enabled = false;
                this.btnRefreshIST.Location = new System.Drawing.Point(134, 14);
                this.btnRefreshIST.Name = "btnRefreshIST";
                this.btnRefreshIST.Size = new System.Drawing.Size(75, 23);
                this.btnRefreshIST.TabIndex = 1;
                this.btnRefreshIST.Text = "Обновить";
                this.btnRefreshIST.UseVisualStyleBackColor = true;
                this.btnRefreshIST.Click += new System.EventHandler(this.btnRefreshIST_Click);
                // 
                // btnAddIST
                // 
                this.btnAddIST.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
                this.btnAddIST.Enabled = false;
                this.btnAddIST.Location = new System.Drawing.Point(53, 14);
                this.btnAddIST.Name = "btnAddIST";
                this.btnAddIST.Size = new System.Drawing.Size(75, 23);
                this.btnAddIST.TabIndex = 0;
                this.btnAddIST.Text = "Добавить";
                this.btnAddIST.UseVisualStyleBackColor = true;
                this.btnAddIST.Click += new System.EventHandler(this.btnAddIST_Click);
                // 
                // groupBox8
                // 
                this.groupBox8.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
                this.groupBox8.Controls.Add(this.txtIst);
                this.groupBox8.Controls.Add(this.label17);
                this.groupBox8.Controls.Add(this.cmbIST);
                this.groupBox8.Location = new System.Drawing.Point(10, 12);
                this.groupBox8.Name = "groupBox8";
                this.groupBox8.Size = new System.Drawing.Size(962, 58);
                this.groupBox8.TabIndex = 0;
                this.groupBox8.TabStop = false;
                // 
                // txtIst
                // 
                this.txtIst.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
                this.txtIst.BackColor = System.Drawing.SystemColors.Window;
                this.txtIst.Enabled = false;
                this.txtIst.HideSelection = false;
                this.txtIst.Location = new System.Drawing.Point(269, 26);
                this.txtIst.Name = "txtIst";
                this.txtIst.ReadOnly = true;
                this.txtIst.Size = new System.Drawing.Size(683, 20);
                this.txtIst.TabIndex = 41;
                // 
                // label17
                // 
                this.label17.AutoSize = true;
                this.label17.Location = new System.Drawing.Point(6, 10);
                this.label17.Name = "label17";
                this.label17.Size = new System.Drawing.Size(81, 13);
                this.label17.TabIndex = 12;
                this.label17.Text = "Код источника";
                // 
                // cmbIST
                // 
                this.cmbIST.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
                this.cmbIST.FormattingEnabled = true;
                this.cmbIST.Location = new System.Drawing.Point(9, 26);
                this.cmbIST.Name = "cmbIST";
                this.cmbIST.Size = new System.Drawing.Size(249, 21);
                this.cmbIST.TabIndex = 0;
                this.cmbIST.SelectedIndexChanged += new System.EventHandler(this.cmbIST_SelectedIndexChanged);
                // 
                // grpBoxItogBA
                // 
                this.grpBoxItogBA.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
                this.grpBoxItogBA.Controls.Add(this.txtSummBA3_itogo);
                this.grpBoxItogBA.Controls.Add(this.txtSummBA2_itogo);
                this.grpBoxItogBA.Controls.Add(this.txtSummBA1_itogo);
                this.grpBoxItogBA.Location = new System.Drawing.Point(12, 492);
                this.grpBoxItogBA.Name = "grpBoxItogBA";
                this.grpBoxItogBA.Size = new System.Drawing.Size(330, 45);
                this.grpBoxItogBA.TabIndex = 39;
                this.grpBoxItogBA.TabStop = false;
                this.grpBoxItogBA.Text = "Итого раздел 1. БА";
                // 
                // txtSummBA3_itogo
                // 
                this.txtSummBA3_itogo.BackColor = System.Drawing.SystemColors.Window;
                this.txtSummBA3_itogo.Enabled = false;
                this.txtSummBA3_itogo.HideSelection = false;
                this.txtSummBA3_itogo.Location = new System.Drawing.Point(220, 17);
                this.txtSummBA3_itogo.Name = "txtSummBA3_itogo";
                this.txtSummBA3_itogo.ReadOnly = true;
                this.txtSummBA3_itogo.Size = new System.Drawing.Size(105, 20);
                this.txtSummBA3_itogo.TabIndex = 41;
                // 
                // txtSummBA2_itogo
                // 
                this.txtSummBA2_itogo.BackColor = System.Drawing.SystemColors.Window;
                this.txtSummBA2_itogo.Enabled = false;
                this.txtSummBA2_itogo.HideSelection = false;
                this.txtSummBA2_itogo.Location = new System.Drawing.Point(113, 17);
                this.txtSummBA2_itogo.Name = "txtSummBA2_itogo";
                this.txtSummBA2_itogo.ReadOnly = true;
                this.txtSummBA2_itogo.Size = new System.Drawing.Size(105, 20);
                this.txtSummBA2_itogo.TabIndex = 40;
                // 
                // txtSummBA1_itogo
                // 
                this.txtSummBA1_itogo.BackColor = System.Drawing.SystemColors.Window;
                this.txtSummBA1_itogo.Enabled = false;
                this.txtSummBA1_itogo.HideSelection = false;
                this.txtSummBA1_itogo.Location = new System.Drawing.Point(6, 17);
                this.txtSummBA1_itogo.Name = "txtSummBA1_itogo";
                this.txtSummBA1_itogo.ReadOnly = true;
                this.txtSummBA1_itogo.Size = new System.Drawing.Size(105, 20);
                this.txtSummBA1_itogo.TabIndex = 39;
                // 
                // groupBox1
                // 
                this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
                this.groupBox1.Controls.Add(this.txtSummIST3_itogo);
                this.groupBox1.Controls.Add(this.txtSummIST2_itogo);
                this.groupBox1.Controls.Add(this.txtSummIST1_itogo);
                this.groupBox1.Location = new System.Drawing.Point(674, 492);
                this.groupBox1.Name = "groupBox1";
                this.groupBox1.Size = new System.Drawing.Size(338, 45);
                this.groupBox1.TabIndex = 42;
                this.groupBox1.TabStop = false;
                this.groupBox1.Text = "Итого раздел 3. Источники";
                // 
                // txtSummIST3_itogo
                // 
                this.txtSummIST3_itogo.BackColor = System.Drawing.SystemColors.Window;
                this.txtSummIST3_itogo.Enabled = false;
                this.txtSummIST3_itogo.HideSelection = false;
                this.txtSummIST3_itogo.Location = new System.Drawing.Point(221, 17);
                this.txtSummIST3_itogo.Name = "txtSummIST3_itogo";
                this.txtSummIST3_itogo.ReadOnly = true;
                this.txtSummIST3_itogo.Size = new System.Drawing.Size(105, 20);
                this.txtSummIST3_itogo.TabIndex = 44;
                // 
                // txtSummIST2_itogo
                // 
                this.txtSummIST2_itogo.BackColor = System.Drawing.SystemColors.Window;
                this.txtSummIST2_itogo.Enabled = false;
                this.txtSummIST2_itogo.HideSelection = false;
                this.txtSummIST2_itogo.Location = new System.Drawing.Point(113, 17);
                this.txtSummIST2_itogo.Name = "txtSummIST2_itogo";
                this.txtSummIST2_itogo.ReadOnly = true;
                this.txtSummIST2_itogo.Size = new System.Drawing.Size(105, 20);
                this.txtSummIST2_itogo.TabIndex = 43;
                // 
                // txtSummIST1_itogo
                // 
                this.txtSummIST1_itogo.BackColor = System.Drawing.SystemColors.Window;
                this.txtSummIST1_itogo.Enabled = false;
                this.txtSummIST1_itogo.HideSelection = false;
                this.txtSummIST1_itogo.Location = new System.Drawing.Point(6, 17);
                this.txtSummIST1_itogo.Name = "txtSummIST1_itogo";
                this.txtSummIST1_itogo.ReadOnly = true;
                this.txtSummIST1_itogo.Size = new System.Drawing.Size(105, 20);
                this.txtSummIST1_itogo.TabIndex = 42;
                // 
                // grpBoxItogLBO
                // 
                this.grpBoxItogLBO.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
                this.grpBoxItogLBO.Controls.Add(this.txtSummLBO3_itogo);
                this.grpBoxItogLBO.Controls.Add(this.txtSummLBO2_itogo);
                this.grpBoxItogLBO.Controls.Add(this.txtSummLBO1_itogo);
                this.grpBoxItogLBO.Location = new System.Drawing.Point(342, 492);
                this.grpBoxItogLBO.Name = "grpBoxItogLBO";
                this.grpBoxItogLBO.Size = new System.Drawing.Size(332, 45);
                this.grpBoxItogLBO.TabIndex = 45;
                this.grpBoxItogLBO.TabStop = false;
                this.grpBoxItogLBO.Text = "Итого раздел 2. ЛБО";
                // 
                // txtSummLBO3_itogo
                // 
                this.txtSummLBO3_itogo.BackColor = System.Drawing.SystemColors.Window;
                this.txtSummLBO3_itogo.Enabled = false;
                this.txtSummLBO3_itogo.HideSelection = false;
                this.txtSummLBO3_itogo.Location = new System.Drawing.Point(221, 17);
                this.txtSummLBO3_itogo.Name = "txtSummLBO3_itogo";
                this.txtSummLBO3_itogo.ReadOnly = true;
                this.txtSummLBO3_itogo.Size = new System.Drawing.Size(105, 20);
                this.txtSummLBO3_itogo.TabIndex = 41;
                // 
                // txtSummLBO2_itogo
                // 
                this.txtSummLBO2_itogo.BackColor = System.Drawing.SystemColors.Window;
                this.txtSummLBO2_itogo.Enabled = false;
                this.txtSummLBO2_itogo.HideSelection = false;
                this.txtSummLBO2_itogo.Location = new System.Drawing.Point(113, 17);
                this.txtSummLBO2_itogo.Name = "txtSummLBO2_itogo";
                this.txtSummLBO2_itogo.ReadOnly = true;
                this.txtSummLBO2_itogo.Size = new System.Drawing.Size(105, 20);
                this.txtSummLBO2_itogo.TabIndex = 40;
                // 
                // txtSummLBO1_itogo
                // 
                this.txtSummLBO1_itogo.BackColor = System.Drawing.SystemColors.Window;
                this.txtSummLBO1_itogo.Enabled = false;
                this.txtSummLBO1_itogo.HideSelection = false;
                this.txtSummLBO1_itogo.Location = new System.Drawing.Point(6, 17);
                this.txtSummLBO1_itogo.Name = "txtSummLBO1_itogo";
                this.txtSummLBO1_itogo.ReadOnly = true;
                this.txtSummLBO1_itogo.Size = new System.Drawing.Size(105, 20);
                this.txtSummLBO1_itogo.TabIndex = 39;
                // 
                // Frm_CreateSpravka_5
                // 
                this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
                this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
                this.ClientSize = new System.Drawing.Size(1014, 593);
                this.Controls.Add(this.grpBoxItogLBO);
                this.Controls.Add(this.groupBox1);
                this.Controls.Add(this.grpBoxItogBA);
                this.Controls.Add(this.tabControl);
                this.Controls.Add(this.groupBox4);
                this.Controls.Add(this.groupHead);
                this.MinimumSize = new System.Drawing.Size(1022, 554);
                this.Name = "Frm_CreateSpravka_5";
                this.ShowIcon = false;
                this.ShowInTaskbar = false;
                this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
                this.Text = "Справка об изменении сводной бюджетной росписи федерального бюджета и лимитов бюдж" +
                    "етных обязательств";
                this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
                this.Load += new System.EventHandler(this.Frm_CreateSpravka_Load);
                this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Frm_CreateSpravka_FormClosing);
                this.groupHead.ResumeLayout(false);
                this.groupHead.PerformLayout();
                this.groupBox2.ResumeLayout(false);
                this.PanelHead.ResumeLayout(false);
                this.PanelHead.PerformLayout();
                this.grpBoxExecutor.ResumeLayout(false);
                this.grpBoxStatus.ResumeLayout(false);
                this.groupBox4.ResumeLayout(false);
                this.groupBox4.PerformLayout();
                this.tabControl.ResumeLayout(false);
                this.tabPage1.ResumeLayout(false);
                this.tabPage1.PerformLayout();
                this.gbBA.ResumeLayout(false);
                this.grpBoxSumm3_BA.ResumeLayout(false);
                this.grpBoxSumm3_BA.PerformLayout();
                this.grpBoxSumm2_BA.ResumeLayout(false);
                this.grpBoxSumm2_BA.PerformLayout();
                this.grpBoxSumm1_BA.ResumeLayout(false);
                this.grpBoxSumm1_BA.PerformLayout();
                this.grpBoxExecRows.ResumeLayout(false);
                this.groupCSVRKOSGU.ResumeLayout(false);
                this.groupCSVRKOSGU.PerformLayout();
                this.tabPage2.ResumeLayout(false);
                this.gbLBO.ResumeLayout(false);
                this.grpBoxSumm3_LBO.ResumeLayout(false);
                this.grpBoxSumm3_LBO.PerformLayout();
                this.grpBoxSumm2_LBO.ResumeLayout(false);
                this.grpBoxSumm2_LBO.PerformLayout();
                this.grpBoxSumm1_LBO.ResumeLayout(false);
                this.grpBoxSumm1_LBO.PerformLayout();
                this.groupBox12.ResumeLayout(false);
                this.groupBox13.ResumeLayout(false);
                this.groupBox13.PerformLayout();
                this.tabPage3.ResumeLayout(false);
                this.gbIst.ResumeLayout(false);
                this.grpBoxSumm3_IST.ResumeLayout(false);
                this.grpBoxSumm3_IST.PerformLayout();
                this.grpBoxSumm2_IST.ResumeLayout(false);
                this.grpBoxSumm2_IST.PerformLayout();
                this.grpBoxSumm1_IST.ResumeLayout(false);
                this.grpBoxSumm1_IST.PerformLayout();
                this.groupBox7.ResumeLayout(false);
                this.groupBox8.ResumeLayout(false);
                this.groupBox8.PerformLayout();
                this.grpBoxItogBA.ResumeLayout(false);
                this.grpBoxItogBA.PerformLayout();
                this.groupBox1.ResumeLayout(false);
                this.groupBox1.PerformLayout();
                this.grpBoxItogLBO.ResumeLayout(false);
                this.grpBoxItogLBO.PerformLayout();
                this.ResumeLayout(false);

        }
    }
}
