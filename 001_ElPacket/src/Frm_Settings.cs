/*
 * Lets the user edit the shared static settings held by Cls_Settings: four folder paths, the
 * signature flag, the 32-character recipient address, the delivery channel and the unload path.
 * The Shown handler copies the current values into the controls. The folder buttons and text boxes
 * change only the controls. Save validates the address, copies the controls back into
 * Cls_Settings, calls its two write methods and closes the form. Whether the unload path box is
 * enabled follows the selected channel, and this is recomputed on load and on every radio change.
 */
using System;
using System.Drawing;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.IO.Compression;

namespace ElPacket
{
    public class Frm_Settings : Form
    {
        private GroupBox groupBox1;
        private Label lbl_Archiv;
        private Button btn_SelecFolder1;
        private Button btn_SelecFolder2;
        private GroupBox groupBox2;
        private Label lbl_Packet;
        private Button btn_SelecFolder3;
        private GroupBox groupBox3;
        private Label lbl_Document;
        private Button btn_Save;
        private CheckBox chBox_Signature;
        private GroupBox groupBox4;
        private TabControl tabControl1;
        private TabPage tabPage1;
        private TabPage tabPage2;
        private GroupBox groupBox5;
        private RadioButton rBtn_MEDO;
        private RadioButton rBtn_SED;
        private RadioButton rBtn_Courier;
        private GroupBox groupBox6;
        private TextBox txtBox_GUID;
        private GroupBox groupBox7;
        private TextBox txtBox_PathUnload;
        private GroupBox groupBox8;
        private Label lbl_DocAnswer;
        private Button btn_SelecFolder4;

        private IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.groupBox1 = new GroupBox();
            this.lbl_Archiv = new Label();
            this.btn_SelecFolder1 = new Button();
            this.btn_SelecFolder2 = new Button();
            this.groupBox2 = new GroupBox();
            this.lbl_Packet = new Label();
            this.btn_SelecFolder3 = new Button();
            this.groupBox3 = new GroupBox();
            this.lbl_Document = new Label();
            this.btn_Save = new Button();
            this.chBox_Signature = new CheckBox();
            this.groupBox4 = new GroupBox();
            this.tabControl1 = new TabControl();
            this.tabPage1 = new TabPage();
            this.groupBox8 = new GroupBox();
            this.lbl_DocAnswer = new Label();
            this.btn_SelecFolder4 = new Button();
            this.tabPage2 = new TabPage();
            this.groupBox7 = new GroupBox();
            this.txtBox_PathUnload = new TextBox();
            this.groupBox6 = new GroupBox();
            this.txtBox_GUID = new TextBox();
            this.groupBox5 = new GroupBox();
            this.rBtn_MEDO = new RadioButton();
            this.rBtn_SED = new RadioButton();
            this.rBtn_Courier = new RadioButton();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.groupBox8.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.groupBox7.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.lbl_Archiv);
            this.groupBox1.Location = new Point(6, 106);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(444, 52);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Архив документов вошедших в ПЭД";
            // 
            // lbl_Archiv
            // 
            this.lbl_Archiv.Dock = DockStyle.Fill;
            this.lbl_Archiv.Location = new Point(3, 16);
            this.lbl_Archiv.Name = "lbl_Archiv";
            this.lbl_Archiv.Size = new Size(438, 33);
            this.lbl_Archiv.TabIndex = 0;
            // 
            // btn_SelecFolder1
            // 
            this.btn_SelecFolder1.FlatAppearance.BorderColor = Color.DimGray;
            this.btn_SelecFolder1.FlatStyle = FlatStyle.Flat;
            this.btn_SelecFolder1.Location = new Point(456, 20);
            this.btn_SelecFolder1.Name = "btn_SelecFolder1";
            this.btn_SelecFolder1.Size = new Size(42, 33);
            this.btn_SelecFolder1.TabIndex = 7;
            this.btn_SelecFolder1.Text = "...";
            this.btn_SelecFolder1.UseCompatibleTextRendering = true;
            this.btn_SelecFolder1.UseVisualStyleBackColor = true;
            this.btn_SelecFolder1.Click += new EventHandler(this.btn_SelecFolder1_Click);
            // 
            // btn_SelecFolder2
            // 
            this.btn_SelecFolder2.FlatAppearance.BorderColor = Color.DimGray;
            this.btn_SelecFolder2.FlatStyle = FlatStyle.Flat;
            this.btn_SelecFolder2.Location = new Point(456, 73);
            this.btn_SelecFolder2.Name = "btn_SelecFolder2";
            this.btn_SelecFolder2.Size = new Size(42, 33);
            this.btn_SelecFolder2.TabIndex = 9;
            this.btn_SelecFolder2.Text = "...";
            this.btn_SelecFolder2.UseCompatibleTextRendering = true;
            this.btn_SelecFolder2.UseVisualStyleBackColor = true;
            this.btn_SelecFolder2.Click += new EventHandler(this.btn_SelecFolder2_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.lbl_Packet);
            this.groupBox2.Location = new Point(6, 1);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new Size(444, 52);
            this.groupBox2.TabIndex = 8;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "ПЭД";
            // 
            // lbl_Packet
            // 
            this.lbl_Packet.Dock = DockStyle.Fill;
            this.lbl_Packet.Location = new Point(3, 16);
            this.lbl_Packet.Name = "lbl_Packet";
            this.lbl_Packet.Size = new Size(438, 33);
            this.lbl_Packet.TabIndex = 0;
            // 
            // btn_SelecFolder3
            // 
            this.btn_SelecFolder3.FlatAppearance.BorderColor = Color.DimGray;
            this.btn_SelecFolder3.FlatStyle = FlatStyle.Flat;
            this.btn_SelecFolder3.Location = new Point(456, 125);
            this.btn_SelecFolder3.Name = "btn_SelecFolder3";
            this.btn_SelecFolder3.Size = new Size(42, 33);
            this.btn_SelecFolder3.TabIndex = 11;
            this.btn_SelecFolder3.Text = "...";
            this.btn_SelecFolder3.UseCompatibleTextRendering = true;
            this.btn_SelecFolder3.UseVisualStyleBackColor = true;
            this.btn_SelecFolder3.Click += new EventHandler(this.btn_SelecFolder3_Click);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.lbl_Document);
            this.groupBox3.Location = new Point(6, 54);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new Size(444, 52);
            this.groupBox3.TabIndex = 10;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Документы для включения в ПЭД";
            // 
            // lbl_Document
            // 
            this.lbl_Document.Dock = DockStyle.Fill;
            this.lbl_Document.Location = new Point(3, 16);
            this.lbl_Document.Name = "lbl_Document";
            this.lbl_Document.Size = new Size(438, 33);
            this.lbl_Document.TabIndex = 0;
            // 
            // btn_Save
            // 
            this.btn_Save.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.btn_Save.FlatAppearance.BorderColor = Color.DimGray;
            this.btn_Save.FlatStyle = FlatStyle.Flat;
            this.btn_Save.Location = new Point(405, 256);
            this.btn_Save.Name = "btn_Save";
            this.btn_Save.Size = new Size(106, 24);
            this.btn_Save.TabIndex = 12;
            this.btn_Save.Text = "Сохранить";
            this.btn_Save.UseVisualStyleBackColor = true;
            this.btn_Save.Click += new EventHandler(this.btn_Save_Click);
            // 
            // chBox_Signature
            // 
            this.chBox_Signature.AutoSize = true;
            this.chBox_Signature.Checked = true;
            this.chBox_Signature.CheckState = CheckState.Checked;
            this.chBox_Signature.Location = new Point(6, 19);
            this.chBox_Signature.Name = "chBox_Signature";
            this.chBox_Signature.Size = new Size(149, 17);
            this.chBox_Signature.TabIndex = 13;
            this.chBox_Signature.Text = "Цифровая подпись есть";
            this.chBox_Signature.UseVisualStyleBackColor = true;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.chBox_Signature);
            this.groupBox4.Location = new Point(285, 6);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new Size(214, 49);
            this.groupBox4.TabIndex = 14;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Цифровая подпись";
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Location = new Point(2, 4);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new Size(513, 248);
            this.tabControl1.TabIndex = 15;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.groupBox8);
            this.tabPage1.Controls.Add(this.btn_SelecFolder4);
            this.tabPage1.Controls.Add(this.groupBox2);
            this.tabPage1.Controls.Add(this.groupBox1);
            this.tabPage1.Controls.Add(this.btn_SelecFolder1);
            this.tabPage1.Controls.Add(this.btn_SelecFolder3);
            this.tabPage1.Controls.Add(this.btn_SelecFolder2);
            this.tabPage1.Controls.Add(this.groupBox3);
            this.tabPage1.Location = new Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new Padding(3);
            this.tabPage1.Size = new Size(505, 222);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Директории размещения";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // groupBox8
            // 
            this.groupBox8.Controls.Add(this.lbl_DocAnswer);
            this.groupBox8.Location = new Point(6, 164);
            this.groupBox8.Name = "groupBox8";
            this.groupBox8.Size = new Size(444, 52);
            this.groupBox8.TabIndex = 12;
            this.groupBox8.TabStop = false;
            this.groupBox8.Text = "Документы полученные от МФ РФ";
            // 
            // lbl_DocAnswer
            // 
            this.lbl_DocAnswer.Dock = DockStyle.Fill;
            this.lbl_DocAnswer.Location = new Point(3, 16);
            this.lbl_DocAnswer.Name = "lbl_DocAnswer";
            this.lbl_DocAnswer.Size = new Size(438, 33);
            this.lbl_DocAnswer.TabIndex = 0;
            // 
            // btn_SelecFolder4
            // 
            this.btn_SelecFolder4.FlatAppearance.BorderColor = Color.DimGray;
            this.btn_SelecFolder4.FlatStyle = FlatStyle.Flat;
            this.btn_SelecFolder4.Location = new Point(456, 183);
            this.btn_SelecFolder4.Name = "btn_SelecFolder4";
            this.btn_SelecFolder4.Size = new Size(42, 33);
            this.btn_SelecFolder4.TabIndex = 13;
            this.btn_SelecFolder4.Text = "...";
            this.btn_SelecFolder4.UseCompatibleTextRendering = true;
            this.btn_SelecFolder4.UseVisualStyleBackColor = true;
            this.btn_SelecFolder4.Click += new EventHandler(this.btn_SelecFolder4_Click);
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.groupBox7);
            this.tabPage2.Controls.Add(this.groupBox6);
            this.tabPage2.Controls.Add(this.groupBox5);
            this.tabPage2.Controls.Add(this.groupBox4);
            this.tabPage2.Location = new Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new Padding(3);
            this.tabPage2.Size = new Size(505, 222);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Передача документов";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // groupBox7
            // 
            this.groupBox7.Controls.Add(this.txtBox_PathUnload);
            this.groupBox7.Location = new Point(6, 167);
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.Size = new Size(492, 49);
            this.groupBox7.TabIndex = 16;
            this.groupBox7.TabStop = false;
            this.groupBox7.Text = "Каталог выгрузки (СЭД / МЭДО)";
            // 
            // txtBox_PathUnload
            // 
            this.txtBox_PathUnload.Location = new Point(6, 19);
            this.txtBox_PathUnload.Name = "txtBox_PathUnload";
            this.txtBox_PathUnload.Size = new Size(480, 20);
            this.txtBox_PathUnload.TabIndex = 0;
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.txtBox_GUID);
            this.groupBox6.Location = new Point(6, 83);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new Size(492, 49);
            this.groupBox6.TabIndex = 15;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = "Адрес ГРБС (GUID)";
            // 
            // txtBox_GUID
            // 
            this.txtBox_GUID.Location = new Point(6, 19);
            this.txtBox_GUID.MaxLength = 32;
            this.txtBox_GUID.Name = "txtBox_GUID";
            this.txtBox_GUID.Size = new Size(480, 20);
            this.txtBox_GUID.TabIndex = 0;
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.rBtn_MEDO);
            this.groupBox5.Controls.Add(this.rBtn_SED);
            this.groupBox5.Controls.Add(this.rBtn_Courier);
            this.groupBox5.Location = new Point(6, 6);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new Size(273, 49);
            this.groupBox5.TabIndex = 0;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "Передача информации:";
            // 
            // rBtn_MEDO
            // 
            this.rBtn_MEDO.AutoSize = true;
            this.rBtn_MEDO.Location = new Point(209, 19);
            this.rBtn_MEDO.Name = "rBtn_MEDO";
            this.rBtn_MEDO.Size = new Size(58, 17);
            this.rBtn_MEDO.TabIndex = 2;
            this.rBtn_MEDO.TabStop = true;
            this.rBtn_MEDO.Text = "МЭДО";
            this.rBtn_MEDO.UseVisualStyleBackColor = true;
            this.rBtn_MEDO.CheckedChanged += new EventHandler(this.rBtn_CheckedChanged);
            // 
            // rBtn_SED
            // 
            this.rBtn_SED.AutoSize = true;
            this.rBtn_SED.Location = new Point(112, 19);
            this.rBtn_SED.Name = "rBtn_SED";
            this.rBtn_SED.Size = new Size(48, 17);
            this.rBtn_SED.TabIndex = 1;
            this.rBtn_SED.TabStop = true;
            this.rBtn_SED.Text = "СЭД";
            this.rBtn_SED.UseVisualStyleBackColor = true;
            this.rBtn_SED.CheckedChanged += new EventHandler(this.rBtn_CheckedChanged);
            // 
            // rBtn_Courier
            // 
            this.rBtn_Courier.AutoSize = true;
            this.rBtn_Courier.Location = new Point(6, 19);
            this.rBtn_Courier.Name = "rBtn_Courier";
            this.rBtn_Courier.Size = new Size(61, 17);
            this.rBtn_Courier.TabIndex = 0;
            this.rBtn_Courier.TabStop = true;
            this.rBtn_Courier.Text = "Курьер";
            this.rBtn_Courier.UseVisualStyleBackColor = true;
            this.rBtn_Courier.CheckedChanged += new EventHandler(this.rBtn_CheckedChanged);
            // 
            // Frm_Settings
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(516, 286);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.btn_Save);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Frm_Settings";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Настройки";
            this.Shown += new EventHandler(this.Frm_Settings_Shown);
            this.groupBox1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.groupBox8.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.groupBox7.ResumeLayout(false);
            this.groupBox7.PerformLayout();
            this.groupBox6.ResumeLayout(false);
            this.groupBox6.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.ResumeLayout(false);
        }

        public Frm_Settings()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Filling the controls in Shown means they reflect Cls_Settings as it stands when the
        /// dialog appears. Any DocTransfer value other than Courier or SED checks the MEDO button.
        /// </summary>
        private void Frm_Settings_Shown(object sender, EventArgs e)
        {
            this.lbl_Packet.Text = Cls_Settings.PathPacket;
            this.lbl_Document.Text = Cls_Settings.PathDocument;
            this.lbl_Archiv.Text = Cls_Settings.PathArchive;
            this.lbl_DocAnswer.Text = Cls_Settings.PathDocumentAnswer;
            this.chBox_Signature.Checked = Cls_Settings.Signature;
            this.txtBox_GUID.Text = Cls_Settings.DocGUID;
            if (Cls_Settings.DocTransfer.HasValue)
            {
                if (Cls_Settings.DocTransfer.Value == transfer.Courier) this.rBtn_Courier.Checked = true;
                else if (Cls_Settings.DocTransfer.Value == transfer.SED) this.rBtn_SED.Checked = true;
                else this.rBtn_MEDO.Checked = true;
            }
            this.txtBox_PathUnload.Text = Cls_Settings.PathUnload;

            // This call is needed when DocTransfer is null: then no radio button changes state and
            // CheckedChanged never fires, so the enabled state of the box would otherwise never be
            // set.
            ctrlButtons();
        }

        /// <summary>
        /// All four folder buttons follow this pattern. Cancelling the browser empties the label
        /// instead of keeping the previous path, and that empty string is what Save stores.
        /// </summary>
        private void btn_SelecFolder1_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog ofd = new FolderBrowserDialog();
            DialogResult res = ofd.ShowDialog();
            if (res == DialogResult.OK)
            {
                this.lbl_Packet.Text = ofd.SelectedPath;
            }
            else this.lbl_Packet.Text = "";
        }

        private void btn_SelecFolder2_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog ofd = new FolderBrowserDialog();
            DialogResult res = ofd.ShowDialog();
            if (res == DialogResult.OK)
            {
                this.lbl_Document.Text = ofd.SelectedPath;
            }
            else this.lbl_Document.Text = "";
        }

        private void btn_SelecFolder3_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog ofd = new FolderBrowserDialog();
            DialogResult res = ofd.ShowDialog();
            if (res == DialogResult.OK)
            {
                this.lbl_Archiv.Text = ofd.SelectedPath;
            }
            else this.lbl_Archiv.Text = "";
        }

        private void btn_SelecFolder4_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog ofd = new FolderBrowserDialog();
            DialogResult res = ofd.ShowDialog();
            if (res == DialogResult.OK)
            {
                this.lbl_DocAnswer.Text = ofd.SelectedPath;
            }
            else this.lbl_DocAnswer.Text = "";
        }

        /// <summary>
        /// Nothing is saved unless the address passes ctrlGUID. Values are copied into Cls_Settings
        /// first, and then its Write and WriteSettingsFile are called. Both calls run before Close,
        /// while the controls are still being read.
        /// </summary>
        private void btn_Save_Click(object sender, EventArgs e)
        {
            if (!ctrlGUID()) return;

            this.Cursor = Cursors.WaitCursor;

            Cls_Settings.PathPacket = this.lbl_Packet.Text;
            Cls_Settings.PathDocument = this.lbl_Document.Text;
            Cls_Settings.PathArchive = this.lbl_Archiv.Text;
            Cls_Settings.PathDocumentAnswer = this.lbl_DocAnswer.Text;
            Cls_Settings.Signature = this.chBox_Signature.Checked;
            // The value is trimmed here just as ctrlGUID trims it before counting, so an address
            // that passed the length check is stored without surrounding spaces.
            Cls_Settings.DocGUID = this.txtBox_GUID.Text.Trim();
            // The order of the checks sets precedence. With no button checked, which happens when
            // the settings had no channel, DocTransfer is set back to null.
            if (this.rBtn_Courier.Checked) Cls_Settings.DocTransfer = transfer.Courier;
            else if (this.rBtn_SED.Checked) Cls_Settings.DocTransfer = transfer.SED;
            else if (this.rBtn_MEDO.Checked) Cls_Settings.DocTransfer = transfer.MEDO;
            else Cls_Settings.DocTransfer = null;
            Cls_Settings.PathUnload = this.txtBox_PathUnload.Text.Trim();

            Cls_Settings.Write();
            Cls_Settings.WriteSettingsFile();

            Close();

            this.Cursor = Cursors.Default;
        }

        private void rBtn_CheckedChanged(object sender, EventArgs e)
        {
            ctrlButtons();
        }

        /// <summary>
        /// The unload path box is editable only for SED and MEDO, the two channels named in its
        /// group caption. Courier and no selection both disable it.
        /// </summary>
        private void ctrlButtons()
        {
            if (this.rBtn_Courier.Checked)
            {
                this.txtBox_PathUnload.Enabled = false;
            }
            else if (this.rBtn_SED.Checked || this.rBtn_MEDO.Checked)
            {
                this.txtBox_PathUnload.Enabled = true;
            }
            else
            {
                this.txtBox_PathUnload.Enabled = false;
            }
        }

        /// <summary>
        /// Only the trimmed length is checked, not which characters are used. For example, 32
        /// characters pass, while 31 characters, or 31 plus a trailing space, fail.
        /// </summary>
        private bool ctrlGUID()
        {
            if (this.txtBox_GUID.Text.Trim().Length != 32)
            {
                MessageBox.Show("Адрес ГРБС (GUID) должен состоять из 32 символов.", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }
            else return true;
        }
    }
}
