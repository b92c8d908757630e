namespace ElPacket
{
    partial class Frm_Packet_View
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.GridView = new System.Windows.Forms.DataGridView();
            this.cFile = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cKind = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cNumber = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cDepartment = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.GridSign = new System.Windows.Forms.DataGridView();
            this.cPost = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cFIO = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pnlTop = new System.Windows.Forms.FlowLayoutPanel();
            this.label1 = new System.Windows.Forms.Label();
            this.cmb_Type = new System.Windows.Forms.ComboBox();
            this.pnlBottom = new System.Windows.Forms.FlowLayoutPanel();
            this.btn_Close = new System.Windows.Forms.Button();
            this.btn_Save = new System.Windows.Forms.Button();
            this.btn_View = new System.Windows.Forms.Button();
            this.btn_Exclude = new System.Windows.Forms.Button();
            this.btn_Kind = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.GridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GridSign)).BeginInit();
            this.pnlTop.SuspendLayout();
            this.pnlBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // GridView
            // 
            this.GridView.AllowUserToAddRows = false;
            this.GridView.AllowUserToDeleteRows = false;
            this.GridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.cFile,
            this.cKind,
            this.cNumber,
            this.cDepartment});
            this.GridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.GridView.Location = new System.Drawing.Point(0, 32);
            this.GridView.Name = "GridView";
            this.GridView.ReadOnly = true;
            this.GridView.RowHeadersVisible = false;
            this.GridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.GridView.Size = new System.Drawing.Size(642, 407);
            this.GridView.TabIndex = 0;
            this.GridView.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.GridView_CellDoubleClick);
            // 
            // cFile
            // 
            this.cFile.HeaderText = "Файл";
            this.cFile.Name = "cFile";
            this.cFile.Width = 190;
            // 
            // cKind
            // 
            this.cKind.HeaderText = "Вид документа";
            this.cKind.Name = "cKind";
            this.cKind.Width = 300;
            // 
            // cNumber
            // 
            this.cNumber.HeaderText = "Номер";
            this.cNumber.Name = "cNumber";
            this.cNumber.Width = 90;
            // 
            // cDepartment
            // 
            this.cDepartment.HeaderText = "Департамент";
            this.cDepartment.Name = "cDepartment";
            this.cDepartment.Width = 90;
            // 
            // GridSign
            // 
            this.GridSign.AllowUserToAddRows = false;
            this.GridSign.AllowUserToDeleteRows = false;
            this.GridSign.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.cPost,
            this.cFIO});
            this.GridSign.Dock = System.Windows.Forms.DockStyle.Right;
            this.GridSign.Location = new System.Drawing.Point(642, 32);
            this.GridSign.Name = "GridSign";
            this.GridSign.ReadOnly = true;
            this.GridSign.RowHeadersVisible = false;
            this.GridSign.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.GridSign.Size = new System.Drawing.Size(300, 407);
            this.GridSign.TabIndex = 1;
            // 
            // cPost
            // 
            this.cPost.HeaderText = "Должность";
            this.cPost.Name = "cPost";
            this.cPost.Width = 150;
            // 
            // cFIO
            // 
            this.cFIO.HeaderText = "Подписал";
            this.cFIO.Name = "cFIO";
            this.cFIO.Width = 150;
            // 
            // pnlTop
            // 
            this.pnlTop.Controls.Add(this.label1);
            this.pnlTop.Controls.Add(this.cmb_Type);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop.Location = new System.Drawing.Point(0, 0);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new System.Drawing.Size(942, 32);
            this.pnlTop.TabIndex = 2;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(3, 0);
            this.label1.Name = "label1";
            this.label1.Padding = new System.Windows.Forms.Padding(0, 6, 0, 0);
            this.label1.Size = new System.Drawing.Size(54, 23);
            this.label1.TabIndex = 0;
            this.label1.Text = "Вид ПЭД";
            // 
            // cmb_Type
            // 
            this.cmb_Type.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmb_Type.FormattingEnabled = true;
            this.cmb_Type.Location = new System.Drawing.Point(63, 3);
            this.cmb_Type.Name = "cmb_Type";
            this.cmb_Type.Size = new System.Drawing.Size(500, 21);
            this.cmb_Type.TabIndex = 1;
            this.cmb_Type.Format += new System.Windows.Forms.ListControlConvertEventHandler(this.cmb_Type_Format);
            // 
            // pnlBottom
            // 
            this.pnlBottom.Controls.Add(this.btn_Close);
            this.pnlBottom.Controls.Add(this.btn_Save);
            this.pnlBottom.Controls.Add(this.btn_View);
            this.pnlBottom.Controls.Add(this.btn_Exclude);
            this.pnlBottom.Controls.Add(this.btn_Kind);
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBottom.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.pnlBottom.Location = new System.Drawing.Point(0, 439);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Size = new System.Drawing.Size(942, 34);
            this.pnlBottom.TabIndex = 3;
            // 
            // btn_Close
            // 
            this.btn_Close.AutoSize = true;
            this.btn_Close.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btn_Close.Location = new System.Drawing.Point(864, 3);
            this.btn_Close.Name = "btn_Close";
            this.btn_Close.Size = new System.Drawing.Size(75, 24);
            this.btn_Close.TabIndex = 0;
            this.btn_Close.Text = "Закрыть";
            // 
            // btn_Save
            // 
            this.btn_Save.AutoSize = true;
            this.btn_Save.Location = new System.Drawing.Point(754, 3);
            this.btn_Save.Name = "btn_Save";
            this.btn_Save.Size = new System.Drawing.Size(104, 24);
            this.btn_Save.TabIndex = 1;
            this.btn_Save.Text = "Сформировать";
            this.btn_Save.Click += new System.EventHandler(this.btn_Save_Click);
            // 
            // btn_View
            // 
            this.btn_View.AutoSize = true;
            this.btn_View.Location = new System.Drawing.Point(654, 3);
            this.btn_View.Name = "btn_View";
            this.btn_View.Size = new System.Drawing.Size(94, 24);
            this.btn_View.TabIndex = 2;
            this.btn_View.Text = "Просмотреть";
            this.btn_View.Click += new System.EventHandler(this.btn_View_Click);
            // 
            // btn_Exclude
            // 
            this.btn_Exclude.AutoSize = true;
            this.btn_Exclude.Location = new System.Drawing.Point(567, 3);
            this.btn_Exclude.Name = "btn_Exclude";
            this.btn_Exclude.Size = new System.Drawing.Size(81, 24);
            this.btn_Exclude.TabIndex = 3;
            this.btn_Exclude.Text = "Исключить";
            this.btn_Exclude.Click += new System.EventHandler(this.btn_Exclude_Click);
            // 
            // btn_Kind
            // 
            this.btn_Kind.AutoSize = true;
            this.btn_Kind.Location = new System.Drawing.Point(443, 3);
            this.btn_Kind.Name = "btn_Kind";
            this.btn_Kind.Size = new System.Drawing.Size(118, 24);
            this.btn_Kind.TabIndex = 4;
            this.btn_Kind.Text = "Вид документа...";
            this.btn_Kind.Click += new System.EventHandler(this.btn_Kind_Click);
            // 
            // Frm_Packet_View
            // 
            this.CancelButton = this.btn_Close;
            this.ClientSize = new System.Drawing.Size(942, 473);
            this.Controls.Add(this.GridView);
            this.Controls.Add(this.GridSign);
            this.Controls.Add(this.pnlTop);
            this.Controls.Add(this.pnlBottom);
            this.Name = "Frm_Packet_View";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Load += new System.EventHandler(this.Frm_Packet_View_Load);
            ((System.ComponentModel.ISupportInitialize)(this.GridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GridSign)).EndInit();
            this.pnlTop.ResumeLayout(false);
            this.pnlTop.PerformLayout();
            this.pnlBottom.ResumeLayout(false);
            this.pnlBottom.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.DataGridView GridView;
        private System.Windows.Forms.DataGridViewTextBoxColumn cFile;
        private System.Windows.Forms.DataGridViewTextBoxColumn cKind;
        private System.Windows.Forms.DataGridViewTextBoxColumn cNumber;
        private System.Windows.Forms.DataGridViewTextBoxColumn cDepartment;
        private System.Windows.Forms.DataGridView GridSign;
        private System.Windows.Forms.DataGridViewTextBoxColumn cPost;
        private System.Windows.Forms.DataGridViewTextBoxColumn cFIO;
        private System.Windows.Forms.FlowLayoutPanel pnlTop;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cmb_Type;
        private System.Windows.Forms.FlowLayoutPanel pnlBottom;
        private System.Windows.Forms.Button btn_Close;
        private System.Windows.Forms.Button btn_Save;
        private System.Windows.Forms.Button btn_View;
        private System.Windows.Forms.Button btn_Exclude;
        private System.Windows.Forms.Button btn_Kind;
    }
}
