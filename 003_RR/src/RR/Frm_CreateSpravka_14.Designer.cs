namespace RR
{
    partial class Frm_CreateSpravka_14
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
            this.grpHead = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txtSBP = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.dtCreate = new System.Windows.Forms.DateTimePicker();
            this.cmbYear = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.cmbGPRG = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.cmbDep = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.cmbVidIzm = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.cmbQuestion = new System.Windows.Forms.ComboBox();
            this.label8 = new System.Windows.Forms.Label();
            this.cmbDopInfo = new System.Windows.Forms.ComboBox();
            this.label9 = new System.Windows.Forms.Label();
            this.txtOsn = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.dtOsn = new System.Windows.Forms.DateTimePicker();
            this.label11 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.txtNumOsn = new System.Windows.Forms.TextBox();
            this.cmbServer = new System.Windows.Forms.ComboBox();
            this.tabControl = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.pnlBK = new System.Windows.Forms.Panel();
            this.label13 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.cmbRazdel = new System.Windows.Forms.ComboBox();
            this.cmbCS = new System.Windows.Forms.ComboBox();
            this.cmbVR = new System.Windows.Forms.ComboBox();
            this.lvPart_I = new System.Windows.Forms.ListView();
            this.columnHeader1 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.columnHeader2 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.columnHeader3 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.columnHeader4 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.pnlRow_I = new System.Windows.Forms.Panel();
            this.label16 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.cmbKOSGU = new System.Windows.Forms.ComboBox();
            this.txtSum_I1 = new System.Windows.Forms.TextBox();
            this.txtSum_I2 = new System.Windows.Forms.TextBox();
            this.txtSum_I3 = new System.Windows.Forms.TextBox();
            this.btnWrite_I = new System.Windows.Forms.Button();
            this.btnDel_I = new System.Windows.Forms.Button();
            this.lblItogo_I = new System.Windows.Forms.Label();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.lvPart_II = new System.Windows.Forms.ListView();
            this.columnHeader5 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.columnHeader6 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.columnHeader7 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.columnHeader8 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.pnlRow_II = new System.Windows.Forms.Panel();
            this.label18 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.cmbIST = new System.Windows.Forms.ComboBox();
            this.txtSum_II1 = new System.Windows.Forms.TextBox();
            this.txtSum_II2 = new System.Windows.Forms.TextBox();
            this.txtSum_II3 = new System.Windows.Forms.TextBox();
            this.btnWrite_II = new System.Windows.Forms.Button();
            this.btnDel_II = new System.Windows.Forms.Button();
            this.lblItogo_II = new System.Windows.Forms.Label();
            this.lblStatus = new System.Windows.Forms.Label();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnQuit = new System.Windows.Forms.Button();
            this.grpHead.SuspendLayout();
            this.tabControl.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.pnlBK.SuspendLayout();
            this.pnlRow_I.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.pnlRow_II.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpHead
            // 
            this.grpHead.Controls.Add(this.label1);
            this.grpHead.Controls.Add(this.txtSBP);
            this.grpHead.Controls.Add(this.label2);
            this.grpHead.Controls.Add(this.label3);
            this.grpHead.Controls.Add(this.dtCreate);
            this.grpHead.Controls.Add(this.cmbYear);
            this.grpHead.Controls.Add(this.label4);
            this.grpHead.Controls.Add(this.cmbGPRG);
            this.grpHead.Controls.Add(this.label5);
            this.grpHead.Controls.Add(this.cmbDep);
            this.grpHead.Controls.Add(this.label6);
            this.grpHead.Controls.Add(this.cmbVidIzm);
            this.grpHead.Controls.Add(this.label7);
            this.grpHead.Controls.Add(this.cmbQuestion);
            this.grpHead.Controls.Add(this.label8);
            this.grpHead.Controls.Add(this.cmbDopInfo);
            this.grpHead.Controls.Add(this.label9);
            this.grpHead.Controls.Add(this.txtOsn);
            this.grpHead.Controls.Add(this.label10);
            this.grpHead.Controls.Add(this.dtOsn);
            this.grpHead.Controls.Add(this.label11);
            this.grpHead.Controls.Add(this.label12);
            this.grpHead.Controls.Add(this.txtNumOsn);
            this.grpHead.Controls.Add(this.cmbServer);
            this.grpHead.Location = new System.Drawing.Point(10, 5);
            this.grpHead.Name = "grpHead";
            this.grpHead.Size = new System.Drawing.Size(880, 270);
            this.grpHead.TabIndex = 0;
            this.grpHead.TabStop = false;
            this.grpHead.Text = "Реквизиты справки";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(10, 23);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(140, 23);
            this.label1.TabIndex = 0;
            this.label1.Text = "СБП:";
            // 
            // txtSBP
            // 
            this.txtSBP.Location = new System.Drawing.Point(150, 20);
            this.txtSBP.Name = "txtSBP";
            this.txtSBP.ReadOnly = true;
            this.txtSBP.Size = new System.Drawing.Size(400, 21);
            this.txtSBP.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(580, 23);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(45, 23);
            this.label2.TabIndex = 2;
            this.label2.Text = "Дата:";
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(755, 23);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(35, 23);
            this.label3.TabIndex = 3;
            this.label3.Text = "Год:";
            // 
            // dtCreate
            // 
            this.dtCreate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtCreate.Location = new System.Drawing.Point(630, 20);
            this.dtCreate.Name = "dtCreate";
            this.dtCreate.Size = new System.Drawing.Size(110, 20);
            this.dtCreate.TabIndex = 4;
            // 
            // cmbYear
            // 
            this.cmbYear.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbYear.DropDownWidth = 600;
            this.cmbYear.Location = new System.Drawing.Point(790, 20);
            this.cmbYear.Name = "cmbYear";
            this.cmbYear.Size = new System.Drawing.Size(75, 21);
            this.cmbYear.TabIndex = 5;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(10, 53);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(140, 23);
            this.label4.TabIndex = 6;
            this.label4.Text = "Госпрограмма:";
            // 
            // cmbGPRG
            // 
            this.cmbGPRG.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbGPRG.DropDownWidth = 600;
            this.cmbGPRG.Location = new System.Drawing.Point(150, 50);
            this.cmbGPRG.Name = "cmbGPRG";
            this.cmbGPRG.Size = new System.Drawing.Size(715, 21);
            this.cmbGPRG.TabIndex = 7;
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(10, 83);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(140, 23);
            this.label5.TabIndex = 8;
            this.label5.Text = "Департамент:";
            // 
            // cmbDep
            // 
            this.cmbDep.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDep.DropDownWidth = 600;
            this.cmbDep.Location = new System.Drawing.Point(150, 80);
            this.cmbDep.Name = "cmbDep";
            this.cmbDep.Size = new System.Drawing.Size(715, 21);
            this.cmbDep.TabIndex = 9;
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(10, 113);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(140, 23);
            this.label6.TabIndex = 10;
            this.label6.Text = "Вид изменения:";
            // 
            // cmbVidIzm
            // 
            this.cmbVidIzm.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbVidIzm.DropDownWidth = 600;
            this.cmbVidIzm.Location = new System.Drawing.Point(150, 110);
            this.cmbVidIzm.Name = "cmbVidIzm";
            this.cmbVidIzm.Size = new System.Drawing.Size(715, 21);
            this.cmbVidIzm.TabIndex = 11;
            this.cmbVidIzm.SelectedIndexChanged += new System.EventHandler(this.cmbVidIzm_SelectedIndexChanged);
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(10, 143);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(140, 23);
            this.label7.TabIndex = 12;
            this.label7.Text = "Вопрос:";
            // 
            // cmbQuestion
            // 
            this.cmbQuestion.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbQuestion.DropDownWidth = 600;
            this.cmbQuestion.Location = new System.Drawing.Point(150, 140);
            this.cmbQuestion.Name = "cmbQuestion";
            this.cmbQuestion.Size = new System.Drawing.Size(715, 21);
            this.cmbQuestion.TabIndex = 13;
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(10, 173);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(140, 23);
            this.label8.TabIndex = 14;
            this.label8.Text = "Доп. информация:";
            // 
            // cmbDopInfo
            // 
            this.cmbDopInfo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDopInfo.DropDownWidth = 600;
            this.cmbDopInfo.Location = new System.Drawing.Point(150, 170);
            this.cmbDopInfo.Name = "cmbDopInfo";
            this.cmbDopInfo.Size = new System.Drawing.Size(715, 21);
            this.cmbDopInfo.TabIndex = 15;
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(10, 203);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(140, 23);
            this.label9.TabIndex = 16;
            this.label9.Text = "Основание:";
            // 
            // txtOsn
            // 
            this.txtOsn.Location = new System.Drawing.Point(150, 200);
            this.txtOsn.Name = "txtOsn";
            this.txtOsn.Size = new System.Drawing.Size(715, 21);
            this.txtOsn.TabIndex = 17;
            // 
            // label10
            // 
            this.label10.Location = new System.Drawing.Point(10, 233);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(140, 23);
            this.label10.TabIndex = 18;
            this.label10.Text = "Дата основания:";
            // 
            // dtOsn
            // 
            this.dtOsn.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtOsn.Location = new System.Drawing.Point(150, 230);
            this.dtOsn.Name = "dtOsn";
            this.dtOsn.ShowCheckBox = true;
            this.dtOsn.Size = new System.Drawing.Size(130, 21);
            this.dtOsn.TabIndex = 19;
            // 
            // label11
            // 
            this.label11.Location = new System.Drawing.Point(300, 233);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(60, 23);
            this.label11.TabIndex = 20;
            this.label11.Text = "Номер:";
            // 
            // label12
            // 
            this.label12.Location = new System.Drawing.Point(580, 233);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(60, 23);
            this.label12.TabIndex = 21;
            this.label12.Text = "Сервер:";
            // 
            // txtNumOsn
            // 
            this.txtNumOsn.Location = new System.Drawing.Point(360, 230);
            this.txtNumOsn.Name = "txtNumOsn";
            this.txtNumOsn.Size = new System.Drawing.Size(200, 20);
            this.txtNumOsn.TabIndex = 22;
            // 
            // cmbServer
            // 
            this.cmbServer.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbServer.DropDownWidth = 600;
            this.cmbServer.Items.AddRange(new object[] {
            "Открытый",
            "Закрытый"});
            this.cmbServer.Location = new System.Drawing.Point(640, 230);
            this.cmbServer.Name = "cmbServer";
            this.cmbServer.Size = new System.Drawing.Size(225, 21);
            this.cmbServer.TabIndex = 23;
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.tabPage1);
            this.tabControl.Controls.Add(this.tabPage2);
            this.tabControl.Location = new System.Drawing.Point(10, 280);
            this.tabControl.Name = "tabControl";
            this.tabControl.Size = new System.Drawing.Size(880, 335);
            this.tabControl.TabIndex = 1;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.pnlBK);
            this.tabPage1.Controls.Add(this.lvPart_I);
            this.tabPage1.Controls.Add(this.pnlRow_I);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Size = new System.Drawing.Size(872, 309);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Часть I. КОСГУ";
            // 
            // pnlBK
            // 
            this.pnlBK.Controls.Add(this.label13);
            this.pnlBK.Controls.Add(this.label14);
            this.pnlBK.Controls.Add(this.label15);
            this.pnlBK.Controls.Add(this.cmbRazdel);
            this.pnlBK.Controls.Add(this.cmbCS);
            this.pnlBK.Controls.Add(this.cmbVR);
            this.pnlBK.Location = new System.Drawing.Point(0, 0);
            this.pnlBK.Name = "pnlBK";
            this.pnlBK.Size = new System.Drawing.Size(870, 40);
            this.pnlBK.TabIndex = 0;
            // 
            // label13
            // 
            this.label13.Location = new System.Drawing.Point(10, 13);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(50, 23);
            this.label13.TabIndex = 0;
            this.label13.Text = "Рд/Пр:";
            // 
            // label14
            // 
            this.label14.Location = new System.Drawing.Point(275, 13);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(30, 23);
            this.label14.TabIndex = 1;
            this.label14.Text = "ЦС:";
            // 
            // label15
            // 
            this.label15.Location = new System.Drawing.Point(580, 13);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(30, 23);
            this.label15.TabIndex = 2;
            this.label15.Text = "ВР:";
            // 
            // cmbRazdel
            // 
            this.cmbRazdel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbRazdel.DropDownWidth = 600;
            this.cmbRazdel.Location = new System.Drawing.Point(60, 10);
            this.cmbRazdel.Name = "cmbRazdel";
            this.cmbRazdel.Size = new System.Drawing.Size(200, 21);
            this.cmbRazdel.TabIndex = 3;
            // 
            // cmbCS
            // 
            this.cmbCS.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCS.DropDownWidth = 600;
            this.cmbCS.Location = new System.Drawing.Point(305, 10);
            this.cmbCS.Name = "cmbCS";
            this.cmbCS.Size = new System.Drawing.Size(260, 21);
            this.cmbCS.TabIndex = 4;
            // 
            // cmbVR
            // 
            this.cmbVR.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbVR.DropDownWidth = 600;
            this.cmbVR.Location = new System.Drawing.Point(610, 10);
            this.cmbVR.Name = "cmbVR";
            this.cmbVR.Size = new System.Drawing.Size(250, 21);
            this.cmbVR.TabIndex = 5;
            // 
            // lvPart_I
            // 
            this.lvPart_I.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3,
            this.columnHeader4});
            this.lvPart_I.FullRowSelect = true;
            this.lvPart_I.HideSelection = false;
            this.lvPart_I.Location = new System.Drawing.Point(10, 40);
            this.lvPart_I.MultiSelect = false;
            this.lvPart_I.Name = "lvPart_I";
            this.lvPart_I.Size = new System.Drawing.Size(850, 185);
            this.lvPart_I.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.lvPart_I.TabIndex = 1;
            this.lvPart_I.View = System.Windows.Forms.View.Details;
            this.lvPart_I.SelectedIndexChanged += new System.EventHandler(this.lvPart_I_SelectedIndexChanged);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "КОСГУ";
            this.columnHeader1.Width = 280;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Очередной год";
            this.columnHeader2.Width = 180;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "1-й год план. периода";
            this.columnHeader3.Width = 180;
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "2-й год план. периода";
            this.columnHeader4.Width = 180;
            // 
            // pnlRow_I
            // 
            this.pnlRow_I.Controls.Add(this.label16);
            this.pnlRow_I.Controls.Add(this.label17);
            this.pnlRow_I.Controls.Add(this.cmbKOSGU);
            this.pnlRow_I.Controls.Add(this.txtSum_I1);
            this.pnlRow_I.Controls.Add(this.txtSum_I2);
            this.pnlRow_I.Controls.Add(this.txtSum_I3);
            this.pnlRow_I.Controls.Add(this.btnWrite_I);
            this.pnlRow_I.Controls.Add(this.btnDel_I);
            this.pnlRow_I.Controls.Add(this.lblItogo_I);
            this.pnlRow_I.Location = new System.Drawing.Point(0, 235);
            this.pnlRow_I.Name = "pnlRow_I";
            this.pnlRow_I.Size = new System.Drawing.Size(870, 70);
            this.pnlRow_I.TabIndex = 2;
            // 
            // label16
            // 
            this.label16.Location = new System.Drawing.Point(10, 13);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(70, 23);
            this.label16.TabIndex = 0;
            this.label16.Text = "КОСГУ:";
            // 
            // label17
            // 
            this.label17.Location = new System.Drawing.Point(290, 13);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(110, 23);
            this.label17.TabIndex = 1;
            this.label17.Text = "Суммы (тыс. руб.):";
            // 
            // cmbKOSGU
            // 
            this.cmbKOSGU.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbKOSGU.DropDownWidth = 600;
            this.cmbKOSGU.Location = new System.Drawing.Point(80, 10);
            this.cmbKOSGU.Name = "cmbKOSGU";
            this.cmbKOSGU.Size = new System.Drawing.Size(200, 21);
            this.cmbKOSGU.TabIndex = 2;
            // 
            // txtSum_I1
            // 
            this.txtSum_I1.Location = new System.Drawing.Point(400, 10);
            this.txtSum_I1.Name = "txtSum_I1";
            this.txtSum_I1.Size = new System.Drawing.Size(90, 20);
            this.txtSum_I1.TabIndex = 3;
            this.txtSum_I1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtSum_I2
            // 
            this.txtSum_I2.Location = new System.Drawing.Point(495, 10);
            this.txtSum_I2.Name = "txtSum_I2";
            this.txtSum_I2.Size = new System.Drawing.Size(90, 20);
            this.txtSum_I2.TabIndex = 4;
            this.txtSum_I2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtSum_I3
            // 
            this.txtSum_I3.Location = new System.Drawing.Point(590, 10);
            this.txtSum_I3.Name = "txtSum_I3";
            this.txtSum_I3.Size = new System.Drawing.Size(90, 20);
            this.txtSum_I3.TabIndex = 5;
            this.txtSum_I3.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // btnWrite_I
            // 
            this.btnWrite_I.Location = new System.Drawing.Point(690, 8);
            this.btnWrite_I.Name = "btnWrite_I";
            this.btnWrite_I.Size = new System.Drawing.Size(80, 25);
            this.btnWrite_I.TabIndex = 6;
            this.btnWrite_I.Text = "Записать";
            this.btnWrite_I.Click += new System.EventHandler(this.btnWrite_Click);
            // 
            // btnDel_I
            // 
            this.btnDel_I.Location = new System.Drawing.Point(780, 8);
            this.btnDel_I.Name = "btnDel_I";
            this.btnDel_I.Size = new System.Drawing.Size(80, 25);
            this.btnDel_I.TabIndex = 7;
            this.btnDel_I.Text = "Удалить";
            this.btnDel_I.Click += new System.EventHandler(this.btnDel_Click);
            // 
            // lblItogo_I
            // 
            this.lblItogo_I.Location = new System.Drawing.Point(10, 45);
            this.lblItogo_I.Name = "lblItogo_I";
            this.lblItogo_I.Size = new System.Drawing.Size(850, 20);
            this.lblItogo_I.TabIndex = 8;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.lvPart_II);
            this.tabPage2.Controls.Add(this.pnlRow_II);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Size = new System.Drawing.Size(872, 309);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Часть II. Источники финансирования";
            // 
            // lvPart_II
            // 
            this.lvPart_II.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader5,
            this.columnHeader6,
            this.columnHeader7,
            this.columnHeader8});
            this.lvPart_II.FullRowSelect = true;
            this.lvPart_II.HideSelection = false;
            this.lvPart_II.Location = new System.Drawing.Point(10, 10);
            this.lvPart_II.MultiSelect = false;
            this.lvPart_II.Name = "lvPart_II";
            this.lvPart_II.Size = new System.Drawing.Size(850, 215);
            this.lvPart_II.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.lvPart_II.TabIndex = 0;
            this.lvPart_II.View = System.Windows.Forms.View.Details;
            this.lvPart_II.SelectedIndexChanged += new System.EventHandler(this.lvPart_II_SelectedIndexChanged);
            // 
            // columnHeader5
            // 
            this.columnHeader5.Text = "Источник";
            this.columnHeader5.Width = 280;
            // 
            // columnHeader6
            // 
            this.columnHeader6.Text = "Очередной год";
            this.columnHeader6.Width = 180;
            // 
            // columnHeader7
            // 
            this.columnHeader7.Text = "1-й год план. периода";
            this.columnHeader7.Width = 180;
            // 
            // columnHeader8
            // 
            this.columnHeader8.Text = "2-й год план. периода";
            this.columnHeader8.Width = 180;
            // 
            // pnlRow_II
            // 
            this.pnlRow_II.Controls.Add(this.label18);
            this.pnlRow_II.Controls.Add(this.label19);
            this.pnlRow_II.Controls.Add(this.cmbIST);
            this.pnlRow_II.Controls.Add(this.txtSum_II1);
            this.pnlRow_II.Controls.Add(this.txtSum_II2);
            this.pnlRow_II.Controls.Add(this.txtSum_II3);
            this.pnlRow_II.Controls.Add(this.btnWrite_II);
            this.pnlRow_II.Controls.Add(this.btnDel_II);
            this.pnlRow_II.Controls.Add(this.lblItogo_II);
            this.pnlRow_II.Location = new System.Drawing.Point(0, 235);
            this.pnlRow_II.Name = "pnlRow_II";
            this.pnlRow_II.Size = new System.Drawing.Size(870, 70);
            this.pnlRow_II.TabIndex = 1;
            // 
            // label18
            // 
            this.label18.Location = new System.Drawing.Point(10, 13);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(70, 23);
            this.label18.TabIndex = 0;
            this.label18.Text = "Источник:";
            // 
            // label19
            // 
            this.label19.Location = new System.Drawing.Point(290, 13);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(110, 23);
            this.label19.TabIndex = 1;
            this.label19.Text = "Суммы (тыс. руб.):";
            // 
            // cmbIST
            // 
            this.cmbIST.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbIST.DropDownWidth = 600;
            this.cmbIST.Location = new System.Drawing.Point(80, 10);
            this.cmbIST.Name = "cmbIST";
            this.cmbIST.Size = new System.Drawing.Size(200, 21);
            this.cmbIST.TabIndex = 2;
            // 
            // txtSum_II1
            // 
            this.txtSum_II1.Location = new System.Drawing.Point(400, 10);
            this.txtSum_II1.Name = "txtSum_II1";
            this.txtSum_II1.Size = new System.Drawing.Size(90, 20);
            this.txtSum_II1.TabIndex = 3;
            this.txtSum_II1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtSum_II2
            // 
            this.txtSum_II2.Location = new System.Drawing.Point(495, 10);
            this.txtSum_II2.Name = "txtSum_II2";
            this.txtSum_II2.Size = new System.Drawing.Size(90, 20);
            this.txtSum_II2.TabIndex = 4;
            this.txtSum_II2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtSum_II3
            // 
            this.txtSum_II3.Location = new System.Drawing.Point(590, 10);
            this.txtSum_II3.Name = "txtSum_II3";
            this.txtSum_II3.Size = new System.Drawing.Size(90, 20);
            this.txtSum_II3.TabIndex = 5;
            this.txtSum_II3.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // btnWrite_II
            // 
            this.btnWrite_II.Location = new System.Drawing.Point(690, 8);
            this.btnWrite_II.Name = "btnWrite_II";
            this.btnWrite_II.Size = new System.Drawing.Size(80, 25);
            this.btnWrite_II.TabIndex = 6;
            this.btnWrite_II.Text = "Записать";
            this.btnWrite_II.Click += new System.EventHandler(this.btnWrite_Click);
            // 
            // btnDel_II
            // 
            this.btnDel_II.Location = new System.Drawing.Point(780, 8);
            this.btnDel_II.Name = "btnDel_II";
            this.btnDel_II.Size = new System.Drawing.Size(80, 25);
            this.btnDel_II.TabIndex = 7;
            this.btnDel_II.Text = "Удалить";
            this.btnDel_II.Click += new System.EventHandler(this.btnDel_Click);
            // 
            // lblItogo_II
            // 
            this.lblItogo_II.Location = new System.Drawing.Point(10, 45);
            this.lblItogo_II.Name = "lblItogo_II";
            this.lblItogo_II.Size = new System.Drawing.Size(850, 20);
            this.lblItogo_II.TabIndex = 8;
            // 
            // lblStatus
            // 
            this.lblStatus.Location = new System.Drawing.Point(10, 628);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(600, 20);
            this.lblStatus.TabIndex = 2;
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(680, 622);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(100, 28);
            this.btnSave.TabIndex = 3;
            this.btnSave.Text = "Сохранить";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnQuit
            // 
            this.btnQuit.Location = new System.Drawing.Point(790, 622);
            this.btnQuit.Name = "btnQuit";
            this.btnQuit.Size = new System.Drawing.Size(100, 28);
            this.btnQuit.TabIndex = 4;
            this.btnQuit.Text = "Закрыть";
            this.btnQuit.Click += new System.EventHandler(this.btnQuit_Click);
            // 
            // Frm_CreateSpravka_14
            // 
            this.ClientSize = new System.Drawing.Size(900, 660);
            this.Controls.Add(this.grpHead);
            this.Controls.Add(this.tabControl);
            this.Controls.Add(this.lblStatus);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnQuit);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "Frm_CreateSpravka_14";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Справка (Приложение № 14)";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Frm_CreateSpravka_14_FormClosing);
            this.Load += new System.EventHandler(this.Frm_CreateSpravka_14_Load);
            this.grpHead.ResumeLayout(false);
            this.grpHead.PerformLayout();
            this.tabControl.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.pnlBK.ResumeLayout(false);
            this.pnlRow_I.ResumeLayout(false);
            this.pnlRow_I.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.pnlRow_II.ResumeLayout(false);
            this.pnlRow_II.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.GroupBox grpHead;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtSBP;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.DateTimePicker dtCreate;
        private System.Windows.Forms.ComboBox cmbYear;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox cmbGPRG;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ComboBox cmbDep;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.ComboBox cmbVidIzm;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.ComboBox cmbQuestion;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.ComboBox cmbDopInfo;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox txtOsn;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.DateTimePicker dtOsn;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.TextBox txtNumOsn;
        private System.Windows.Forms.ComboBox cmbServer;
        private System.Windows.Forms.TabControl tabControl;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.Panel pnlBK;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.ComboBox cmbRazdel;
        private System.Windows.Forms.ComboBox cmbCS;
        private System.Windows.Forms.ComboBox cmbVR;
        private System.Windows.Forms.ListView lvPart_I;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.ColumnHeader columnHeader4;
        private System.Windows.Forms.Panel pnlRow_I;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.ComboBox cmbKOSGU;
        private System.Windows.Forms.TextBox txtSum_I1;
        private System.Windows.Forms.TextBox txtSum_I2;
        private System.Windows.Forms.TextBox txtSum_I3;
        private System.Windows.Forms.Button btnWrite_I;
        private System.Windows.Forms.Button btnDel_I;
        private System.Windows.Forms.Label lblItogo_I;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.ListView lvPart_II;
        private System.Windows.Forms.ColumnHeader columnHeader5;
        private System.Windows.Forms.ColumnHeader columnHeader6;
        private System.Windows.Forms.ColumnHeader columnHeader7;
        private System.Windows.Forms.ColumnHeader columnHeader8;
        private System.Windows.Forms.Panel pnlRow_II;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.ComboBox cmbIST;
        private System.Windows.Forms.TextBox txtSum_II1;
        private System.Windows.Forms.TextBox txtSum_II2;
        private System.Windows.Forms.TextBox txtSum_II3;
        private System.Windows.Forms.Button btnWrite_II;
        private System.Windows.Forms.Button btnDel_II;
        private System.Windows.Forms.Label lblItogo_II;
        private System.Windows.Forms.Label lblStatus;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnQuit;
    }
}
