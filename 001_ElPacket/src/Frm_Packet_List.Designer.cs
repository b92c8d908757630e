namespace ElPacket
{
    partial class Frm_Packet_List
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle10 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle11 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle12 = new System.Windows.Forms.DataGridViewCellStyle();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btn_Answer = new System.Windows.Forms.Button();
            this.btn_Rsf = new System.Windows.Forms.Button();
            this.btn_Signature = new System.Windows.Forms.Button();
            this.btn_Send = new System.Windows.Forms.Button();
            this.btn_Settings = new System.Windows.Forms.Button();
            this.btn_Refresh = new System.Windows.Forms.Button();
            this.btn_Filter = new System.Windows.Forms.Button();
            this.btn_Delete = new System.Windows.Forms.Button();
            this.btn_View = new System.Windows.Forms.Button();
            this.btn_Add = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.lblViewNon = new System.Windows.Forms.Label();
            this.prgBar = new System.Windows.Forms.ProgressBar();
            this.GridView = new System.Windows.Forms.DataGridView();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.link_folder = new System.Windows.Forms.LinkLabel();
            this.btn_SelecFolder = new System.Windows.Forms.Button();
            this.cFilePath = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cFileName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cDateCreate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cTimeCreate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cGUID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cDep = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cServer = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cFormatVersion = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cCheckSign = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.GridView)).BeginInit();
            this.groupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.btn_Answer);
            this.groupBox1.Controls.Add(this.btn_Rsf);
            this.groupBox1.Controls.Add(this.btn_Signature);
            this.groupBox1.Controls.Add(this.btn_Send);
            this.groupBox1.Controls.Add(this.btn_Settings);
            this.groupBox1.Controls.Add(this.btn_Refresh);
            this.groupBox1.Controls.Add(this.btn_Filter);
            this.groupBox1.Controls.Add(this.btn_Delete);
            this.groupBox1.Controls.Add(this.btn_View);
            this.groupBox1.Controls.Add(this.btn_Add);
            this.groupBox1.Location = new System.Drawing.Point(724, 3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(163, 464);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Список доступных функций";
            // 
            // btn_Answer
            // 
            this.btn_Answer.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_Answer.Enabled = false;
            this.btn_Answer.FlatAppearance.BorderColor = System.Drawing.Color.DimGray;
            this.btn_Answer.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_Answer.Location = new System.Drawing.Point(6, 349);
            this.btn_Answer.Name = "btn_Answer";
            this.btn_Answer.Size = new System.Drawing.Size(151, 24);
            this.btn_Answer.TabIndex = 9;
            this.btn_Answer.Text = "Ответ МФ РФ";
            this.btn_Answer.UseVisualStyleBackColor = true;
            this.btn_Answer.Click += new System.EventHandler(this.btn_Answer_Click);
            // 
            // btn_Rsf
            // 
            this.btn_Rsf.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_Rsf.Enabled = false;
            this.btn_Rsf.FlatAppearance.BorderColor = System.Drawing.Color.DimGray;
            this.btn_Rsf.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_Rsf.Location = new System.Drawing.Point(5, 135);
            this.btn_Rsf.Name = "btn_Rsf";
            this.btn_Rsf.Size = new System.Drawing.Size(151, 24);
            this.btn_Rsf.TabIndex = 8;
            this.btn_Rsf.Text = "Расформировать";
            this.btn_Rsf.UseVisualStyleBackColor = true;
            this.btn_Rsf.Click += new System.EventHandler(this.btn_Rsf_Click);
            // 
            // btn_Signature
            // 
            this.btn_Signature.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_Signature.Enabled = false;
            this.btn_Signature.FlatAppearance.BorderColor = System.Drawing.Color.DimGray;
            this.btn_Signature.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_Signature.Location = new System.Drawing.Point(5, 258);
            this.btn_Signature.Name = "btn_Signature";
            this.btn_Signature.Size = new System.Drawing.Size(151, 24);
            this.btn_Signature.TabIndex = 7;
            this.btn_Signature.Text = "Подпись руководителя";
            this.btn_Signature.UseVisualStyleBackColor = true;
            this.btn_Signature.Visible = false;
            this.btn_Signature.Click += new System.EventHandler(this.btn_Signature_Click);
            // 
            // btn_Send
            // 
            this.btn_Send.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_Send.Enabled = false;
            this.btn_Send.FlatAppearance.BorderColor = System.Drawing.Color.DimGray;
            this.btn_Send.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_Send.Location = new System.Drawing.Point(6, 288);
            this.btn_Send.Name = "btn_Send";
            this.btn_Send.Size = new System.Drawing.Size(151, 24);
            this.btn_Send.TabIndex = 4;
            this.btn_Send.Text = "Отправить";
            this.btn_Send.UseVisualStyleBackColor = true;
            this.btn_Send.Click += new System.EventHandler(this.btn_Send_Click);
            // 
            // btn_Settings
            // 
            this.btn_Settings.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_Settings.FlatAppearance.BorderColor = System.Drawing.Color.DimGray;
            this.btn_Settings.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_Settings.Location = new System.Drawing.Point(6, 434);
            this.btn_Settings.Name = "btn_Settings";
            this.btn_Settings.Size = new System.Drawing.Size(151, 24);
            this.btn_Settings.TabIndex = 5;
            this.btn_Settings.Text = "Настройки";
            this.btn_Settings.UseVisualStyleBackColor = true;
            this.btn_Settings.Click += new System.EventHandler(this.btn_Settings_Click);
            // 
            // btn_Refresh
            // 
            this.btn_Refresh.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_Refresh.BackColor = System.Drawing.SystemColors.Control;
            this.btn_Refresh.Enabled = false;
            this.btn_Refresh.FlatAppearance.BorderColor = System.Drawing.Color.DimGray;
            this.btn_Refresh.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_Refresh.Location = new System.Drawing.Point(6, 16);
            this.btn_Refresh.Name = "btn_Refresh";
            this.btn_Refresh.Size = new System.Drawing.Size(151, 24);
            this.btn_Refresh.TabIndex = 0;
            this.btn_Refresh.Text = "Обновить";
            this.btn_Refresh.UseVisualStyleBackColor = false;
            this.btn_Refresh.Click += new System.EventHandler(this.btn_Refresh_Click);
            // 
            // btn_Filter
            // 
            this.btn_Filter.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_Filter.FlatAppearance.BorderColor = System.Drawing.Color.DimGray;
            this.btn_Filter.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_Filter.Location = new System.Drawing.Point(6, 434);
            this.btn_Filter.Name = "btn_Filter";
            this.btn_Filter.Size = new System.Drawing.Size(151, 24);
            this.btn_Filter.TabIndex = 6;
            this.btn_Filter.Text = "Фильтр";
            this.btn_Filter.UseVisualStyleBackColor = true;
            this.btn_Filter.Visible = false;
            this.btn_Filter.Click += new System.EventHandler(this.btn_Filter_Click);
            // 
            // btn_Delete
            // 
            this.btn_Delete.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_Delete.Enabled = false;
            this.btn_Delete.FlatAppearance.BorderColor = System.Drawing.Color.DimGray;
            this.btn_Delete.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_Delete.Location = new System.Drawing.Point(5, 198);
            this.btn_Delete.Name = "btn_Delete";
            this.btn_Delete.Size = new System.Drawing.Size(151, 24);
            this.btn_Delete.TabIndex = 3;
            this.btn_Delete.Text = "Удалить";
            this.btn_Delete.UseVisualStyleBackColor = true;
            this.btn_Delete.Click += new System.EventHandler(this.btn_Delete_Click);
            // 
            // btn_View
            // 
            this.btn_View.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_View.Enabled = false;
            this.btn_View.FlatAppearance.BorderColor = System.Drawing.Color.DimGray;
            this.btn_View.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_View.Location = new System.Drawing.Point(6, 105);
            this.btn_View.Name = "btn_View";
            this.btn_View.Size = new System.Drawing.Size(151, 24);
            this.btn_View.TabIndex = 2;
            this.btn_View.Text = "Просмотреть";
            this.btn_View.UseVisualStyleBackColor = true;
            this.btn_View.Click += new System.EventHandler(this.btn_View_Click);
            // 
            // btn_Add
            // 
            this.btn_Add.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_Add.Enabled = false;
            this.btn_Add.FlatAppearance.BorderColor = System.Drawing.Color.DimGray;
            this.btn_Add.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_Add.Location = new System.Drawing.Point(6, 72);
            this.btn_Add.Name = "btn_Add";
            this.btn_Add.Size = new System.Drawing.Size(151, 24);
            this.btn_Add.TabIndex = 1;
            this.btn_Add.Text = "Создать";
            this.btn_Add.UseVisualStyleBackColor = true;
            this.btn_Add.Click += new System.EventHandler(this.btn_Add_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox2.Controls.Add(this.lblViewNon);
            this.groupBox2.Controls.Add(this.prgBar);
            this.groupBox2.Controls.Add(this.GridView);
            this.groupBox2.Location = new System.Drawing.Point(3, 3);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(715, 464);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Список ПЭД";
            // 
            // lblViewNon
            // 
            this.lblViewNon.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblViewNon.AutoEllipsis = true;
            this.lblViewNon.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.lblViewNon.Font = new System.Drawing.Font("Times New Roman", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblViewNon.ForeColor = System.Drawing.SystemColors.MenuHighlight;
            this.lblViewNon.Location = new System.Drawing.Point(7, 60);
            this.lblViewNon.Name = "lblViewNon";
            this.lblViewNon.Size = new System.Drawing.Size(700, 376);
            this.lblViewNon.TabIndex = 9;
            this.lblViewNon.Text = "Н Е Т    Д А Н Н Ы Х";
            this.lblViewNon.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblViewNon.UseCompatibleTextRendering = true;
            this.lblViewNon.Visible = false;
            // 
            // prgBar
            // 
            this.prgBar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.prgBar.Location = new System.Drawing.Point(3, 442);
            this.prgBar.Name = "prgBar";
            this.prgBar.Size = new System.Drawing.Size(709, 20);
            this.prgBar.Step = 1;
            this.prgBar.TabIndex = 7;
            this.prgBar.Visible = false;
            // 
            // GridView
            // 
            this.GridView.AllowUserToAddRows = false;
            this.GridView.AllowUserToDeleteRows = false;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.GridView.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.GridView.BackgroundColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.GridView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.GridView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.GridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.GridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.cFilePath,
            this.cFileName,
            this.cDateCreate,
            this.cTimeCreate,
            this.cGUID,
            this.cDep,
            this.cServer,
            this.cType,
            this.cFormatVersion,
            this.cCheckSign});
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.GridView.DefaultCellStyle = dataGridViewCellStyle3;
            this.GridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.GridView.Location = new System.Drawing.Point(3, 16);
            this.GridView.MultiSelect = false;
            this.GridView.Name = "GridView";
            this.GridView.ReadOnly = true;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.GridView.RowHeadersDefaultCellStyle = dataGridViewCellStyle4;
            this.GridView.RowHeadersWidth = 25;
            this.GridView.RowTemplate.DefaultCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.GridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.GridView.Size = new System.Drawing.Size(709, 445);
            this.GridView.TabIndex = 0;
            this.GridView.SortCompare += new System.Windows.Forms.DataGridViewSortCompareEventHandler(this.GridView_SortCompare);
            this.GridView.MouseMove += new System.Windows.Forms.MouseEventHandler(this.GridView_MouseMove);
            // 
            // groupBox3
            // 
            this.groupBox3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox3.Controls.Add(this.link_folder);
            this.groupBox3.Controls.Add(this.btn_SelecFolder);
            this.groupBox3.Location = new System.Drawing.Point(6, 473);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(881, 37);
            this.groupBox3.TabIndex = 2;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Текущая дериктория";
            // 
            // link_folder
            // 
            this.link_folder.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.link_folder.Enabled = false;
            this.link_folder.LinkBehavior = System.Windows.Forms.LinkBehavior.AlwaysUnderline;
            this.link_folder.Location = new System.Drawing.Point(6, 16);
            this.link_folder.Name = "link_folder";
            this.link_folder.Size = new System.Drawing.Size(838, 14);
            this.link_folder.TabIndex = 7;
            this.link_folder.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.link_folder.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.link_folder_LinkClicked);
            // 
            // btn_SelecFolder
            // 
            this.btn_SelecFolder.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_SelecFolder.Enabled = false;
            this.btn_SelecFolder.FlatAppearance.BorderColor = System.Drawing.Color.DimGray;
            this.btn_SelecFolder.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_SelecFolder.Location = new System.Drawing.Point(845, 13);
            this.btn_SelecFolder.Name = "btn_SelecFolder";
            this.btn_SelecFolder.Size = new System.Drawing.Size(30, 18);
            this.btn_SelecFolder.TabIndex = 6;
            this.btn_SelecFolder.Text = "...";
            this.btn_SelecFolder.UseCompatibleTextRendering = true;
            this.btn_SelecFolder.UseVisualStyleBackColor = true;
            this.btn_SelecFolder.Click += new System.EventHandler(this.btn_SelecFolder_Click);
            // 
            // cFilePath
            // 
            this.cFilePath.DataPropertyName = "cFilePath";
            this.cFilePath.HeaderText = "Путь к файлу";
            this.cFilePath.Name = "cFilePath";
            this.cFilePath.ReadOnly = true;
            this.cFilePath.Visible = false;
            // 
            // cFileName
            // 
            this.cFileName.DataPropertyName = "cFileName";
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.cFileName.DefaultCellStyle = dataGridViewCellStyle5;
            this.cFileName.HeaderText = "Имя файла";
            this.cFileName.Name = "cFileName";
            this.cFileName.ReadOnly = true;
            this.cFileName.Width = 150;
            // 
            // cDateCreate
            // 
            this.cDateCreate.DataPropertyName = "cDateCreate";
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.cDateCreate.DefaultCellStyle = dataGridViewCellStyle6;
            this.cDateCreate.HeaderText = "Дата создания";
            this.cDateCreate.Name = "cDateCreate";
            this.cDateCreate.ReadOnly = true;
            this.cDateCreate.Width = 80;
            // 
            // cTimeCreate
            // 
            this.cTimeCreate.DataPropertyName = "cTimeCreate";
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.cTimeCreate.DefaultCellStyle = dataGridViewCellStyle7;
            this.cTimeCreate.HeaderText = "Время создания";
            this.cTimeCreate.Name = "cTimeCreate";
            this.cTimeCreate.ReadOnly = true;
            this.cTimeCreate.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.cTimeCreate.Width = 80;
            // 
            // cGUID
            // 
            this.cGUID.DataPropertyName = "cGUID";
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.cGUID.DefaultCellStyle = dataGridViewCellStyle8;
            this.cGUID.HeaderText = "Глобальный уникальный идентификатор";
            this.cGUID.Name = "cGUID";
            this.cGUID.ReadOnly = true;
            this.cGUID.Visible = false;
            this.cGUID.Width = 200;
            // 
            // cDep
            // 
            this.cDep.DataPropertyName = "cDep";
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.cDep.DefaultCellStyle = dataGridViewCellStyle9;
            this.cDep.HeaderText = "Курирующий департамент";
            this.cDep.Name = "cDep";
            this.cDep.ReadOnly = true;
            // 
            // cServer
            // 
            this.cServer.DataPropertyName = "cServer";
            dataGridViewCellStyle10.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.cServer.DefaultCellStyle = dataGridViewCellStyle10;
            this.cServer.HeaderText = "Тип информации";
            this.cServer.Name = "cServer";
            this.cServer.ReadOnly = true;
            // 
            // cType
            // 
            this.cType.DataPropertyName = "cType";
            dataGridViewCellStyle11.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.cType.DefaultCellStyle = dataGridViewCellStyle11;
            this.cType.HeaderText = "Тип пакета";
            this.cType.Name = "cType";
            this.cType.ReadOnly = true;
            this.cType.Width = 120;
            // 
            // cFormatVersion
            // 
            this.cFormatVersion.DataPropertyName = "cFormatVersion";
            dataGridViewCellStyle12.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.cFormatVersion.DefaultCellStyle = dataGridViewCellStyle12;
            this.cFormatVersion.HeaderText = "Формат версии";
            this.cFormatVersion.Name = "cFormatVersion";
            this.cFormatVersion.ReadOnly = true;
            this.cFormatVersion.Visible = false;
            this.cFormatVersion.Width = 120;
            // 
            // cCheckSign
            // 
            this.cCheckSign.DataPropertyName = "cCheckSign";
            this.cCheckSign.FalseValue = "0";
            this.cCheckSign.HeaderText = "Цифровая подпись";
            this.cCheckSign.Name = "cCheckSign";
            this.cCheckSign.ReadOnly = true;
            this.cCheckSign.TrueValue = "1";
            // 
            // Frm_Packet_List
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(892, 517);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.MinimumSize = new System.Drawing.Size(900, 520);
            this.Name = "Frm_Packet_List";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Работа с пакетом электронных документов (ПЭД)";
            this.Shown += new System.EventHandler(this.Frm_Packet_List_Shown);
            this.groupBox1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.GridView)).EndInit();
            this.groupBox3.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button btn_Add;
        private System.Windows.Forms.Button btn_View;
        private System.Windows.Forms.Button btn_Delete;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.DataGridView GridView;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.LinkLabel link_folder;
        private System.Windows.Forms.Button btn_SelecFolder;
        private System.Windows.Forms.Button btn_Refresh;
        private System.Windows.Forms.Button btn_Filter;
        private System.Windows.Forms.ProgressBar prgBar;
        private System.Windows.Forms.Button btn_Settings;
        private System.Windows.Forms.Button btn_Send;
        private System.Windows.Forms.Button btn_Signature;
        private System.Windows.Forms.Label lblViewNon;
        private System.Windows.Forms.Button btn_Rsf;
        private System.Windows.Forms.Button btn_Answer;
        private System.Windows.Forms.DataGridViewTextBoxColumn cFilePath;
        private System.Windows.Forms.DataGridViewTextBoxColumn cFileName;
        private System.Windows.Forms.DataGridViewTextBoxColumn cDateCreate;
        private System.Windows.Forms.DataGridViewTextBoxColumn cTimeCreate;
        private System.Windows.Forms.DataGridViewTextBoxColumn cGUID;
        private System.Windows.Forms.DataGridViewTextBoxColumn cDep;
        private System.Windows.Forms.DataGridViewTextBoxColumn cServer;
        private System.Windows.Forms.DataGridViewTextBoxColumn cType;
        private System.Windows.Forms.DataGridViewTextBoxColumn cFormatVersion;
        private System.Windows.Forms.DataGridViewCheckBoxColumn cCheckSign;
    }
}
