namespace ElPacketAnswer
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
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            this.contextMenuStripEmpty = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.cntMnStripFrom_View = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnItemFrom_ViewDocument = new System.Windows.Forms.ToolStripMenuItem();
            this.cntMnStripTo_View = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnItemTo_ViewDocument = new System.Windows.Forms.ToolStripMenuItem();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.GridViewSignatures = new System.Windows.Forms.DataGridView();
            this.cPost = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cFIO = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.prgBarTo = new System.Windows.Forms.ProgressBar();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.GridViewTo = new System.Windows.Forms.DataGridView();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.btn_View = new System.Windows.Forms.Button();
            this.btn_Refresh = new System.Windows.Forms.Button();
            this.cID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cFName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cGUID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cntMnStripFrom_View.SuspendLayout();
            this.cntMnStripTo_View.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.GridViewSignatures)).BeginInit();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.GridViewTo)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // contextMenuStripEmpty
            // 
            this.contextMenuStripEmpty.Name = "contextMenuStrip1";
            this.contextMenuStripEmpty.Size = new System.Drawing.Size(61, 4);
            // 
            // cntMnStripFrom_View
            // 
            this.cntMnStripFrom_View.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnItemFrom_ViewDocument});
            this.cntMnStripFrom_View.Name = "cntMnStrip_View";
            this.cntMnStripFrom_View.Size = new System.Drawing.Size(199, 26);
            // 
            // mnItemFrom_ViewDocument
            // 
            this.mnItemFrom_ViewDocument.Name = "mnItemFrom_ViewDocument";
            this.mnItemFrom_ViewDocument.Size = new System.Drawing.Size(198, 22);
            this.mnItemFrom_ViewDocument.Text = "Отобразить документ";
            // 
            // cntMnStripTo_View
            // 
            this.cntMnStripTo_View.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnItemTo_ViewDocument});
            this.cntMnStripTo_View.Name = "cntMnStripTo_View";
            this.cntMnStripTo_View.Size = new System.Drawing.Size(199, 26);
            // 
            // mnItemTo_ViewDocument
            // 
            this.mnItemTo_ViewDocument.Name = "mnItemTo_ViewDocument";
            this.mnItemTo_ViewDocument.Size = new System.Drawing.Size(198, 22);
            this.mnItemTo_ViewDocument.Text = "Отобразить документ";
            this.mnItemTo_ViewDocument.Click += new System.EventHandler(this.mnItemTo_ViewDocument_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.GridViewSignatures);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Location = new System.Drawing.Point(445, 3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(310, 430);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Список подписей";
            // 
            // GridViewSignatures
            // 
            this.GridViewSignatures.AllowUserToAddRows = false;
            this.GridViewSignatures.AllowUserToDeleteRows = false;
            this.GridViewSignatures.AllowUserToOrderColumns = true;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.GridViewSignatures.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.GridViewSignatures.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.GridViewSignatures.BackgroundColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.GridViewSignatures.BorderStyle = System.Windows.Forms.BorderStyle.None;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Times New Roman", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.GridViewSignatures.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.GridViewSignatures.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.GridViewSignatures.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.cPost,
            this.cFIO});
            this.GridViewSignatures.Dock = System.Windows.Forms.DockStyle.Fill;
            this.GridViewSignatures.Location = new System.Drawing.Point(3, 18);
            this.GridViewSignatures.MultiSelect = false;
            this.GridViewSignatures.Name = "GridViewSignatures";
            this.GridViewSignatures.ReadOnly = true;
            this.GridViewSignatures.RowHeadersVisible = false;
            this.GridViewSignatures.RowHeadersWidth = 25;
            this.GridViewSignatures.RowTemplate.DefaultCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.GridViewSignatures.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.GridViewSignatures.Size = new System.Drawing.Size(304, 409);
            this.GridViewSignatures.TabIndex = 10;
            // 
            // cPost
            // 
            this.cPost.DataPropertyName = "cPost";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.White;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.cPost.DefaultCellStyle = dataGridViewCellStyle3;
            this.cPost.Frozen = true;
            this.cPost.HeaderText = "Должность";
            this.cPost.Name = "cPost";
            this.cPost.ReadOnly = true;
            this.cPost.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.cPost.Width = 150;
            // 
            // cFIO
            // 
            this.cFIO.DataPropertyName = "cFIO";
            dataGridViewCellStyle4.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.Color.White;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.cFIO.DefaultCellStyle = dataGridViewCellStyle4;
            this.cFIO.HeaderText = "ФИО";
            this.cFIO.Name = "cFIO";
            this.cFIO.ReadOnly = true;
            this.cFIO.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.cFIO.Width = 150;
            // 
            // prgBarTo
            // 
            this.prgBarTo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.prgBarTo.Location = new System.Drawing.Point(2, 404);
            this.prgBarTo.Name = "prgBarTo";
            this.prgBarTo.Size = new System.Drawing.Size(432, 22);
            this.prgBarTo.Step = 1;
            this.prgBarTo.TabIndex = 9;
            this.prgBarTo.Visible = false;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.GridViewTo);
            this.groupBox2.Controls.Add(this.prgBarTo);
            this.groupBox2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox2.Location = new System.Drawing.Point(3, 3);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(436, 430);
            this.groupBox2.TabIndex = 0;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Список документов вошедших в Пакет";
            // 
            // GridViewTo
            // 
            this.GridViewTo.AllowUserToAddRows = false;
            this.GridViewTo.AllowUserToDeleteRows = false;
            this.GridViewTo.AllowUserToResizeRows = false;
            dataGridViewCellStyle5.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.GridViewTo.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle5;
            this.GridViewTo.BackgroundColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.GridViewTo.BorderStyle = System.Windows.Forms.BorderStyle.None;
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle6.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle6.Font = new System.Drawing.Font("Times New Roman", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            dataGridViewCellStyle6.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle6.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle6.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.GridViewTo.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle6;
            this.GridViewTo.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.GridViewTo.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.cID,
            this.cFName,
            this.cType,
            this.cGUID});
            this.GridViewTo.ContextMenuStrip = this.contextMenuStripEmpty;
            this.GridViewTo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.GridViewTo.Location = new System.Drawing.Point(3, 18);
            this.GridViewTo.MultiSelect = false;
            this.GridViewTo.Name = "GridViewTo";
            this.GridViewTo.ReadOnly = true;
            this.GridViewTo.RowHeadersVisible = false;
            this.GridViewTo.RowHeadersWidth = 25;
            this.GridViewTo.RowTemplate.DefaultCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.GridViewTo.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.GridViewTo.Size = new System.Drawing.Size(430, 409);
            this.GridViewTo.TabIndex = 9;
            this.GridViewTo.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.GridViewTo_CellDoubleClick);
            this.GridViewTo.RowContextMenuStripNeeded += new System.Windows.Forms.DataGridViewRowContextMenuStripNeededEventHandler(this.GridViewTo_RowContextMenuStripNeeded);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 58.33333F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 41.66667F));
            this.tableLayoutPanel1.Controls.Add(this.groupBox2, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.groupBox1, 1, 0);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 57);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(758, 436);
            this.tableLayoutPanel1.TabIndex = 2;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.btn_View);
            this.groupBox3.Controls.Add(this.btn_Refresh);
            this.groupBox3.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox3.Location = new System.Drawing.Point(0, 0);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(760, 51);
            this.groupBox3.TabIndex = 3;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Список функций";
            // 
            // btn_View
            // 
            this.btn_View.FlatAppearance.BorderColor = System.Drawing.Color.DimGray;
            this.btn_View.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_View.Location = new System.Drawing.Point(134, 18);
            this.btn_View.Name = "btn_View";
            this.btn_View.Size = new System.Drawing.Size(120, 26);
            this.btn_View.TabIndex = 3;
            this.btn_View.Text = "Просмотреть";
            this.btn_View.UseVisualStyleBackColor = true;
            this.btn_View.Click += new System.EventHandler(this.btn_View_Click);
            // 
            // btn_Refresh
            // 
            this.btn_Refresh.BackColor = System.Drawing.SystemColors.Control;
            this.btn_Refresh.Enabled = false;
            this.btn_Refresh.FlatAppearance.BorderColor = System.Drawing.Color.DimGray;
            this.btn_Refresh.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_Refresh.Location = new System.Drawing.Point(7, 18);
            this.btn_Refresh.Name = "btn_Refresh";
            this.btn_Refresh.Size = new System.Drawing.Size(120, 26);
            this.btn_Refresh.TabIndex = 0;
            this.btn_Refresh.Text = "Обновить";
            this.btn_Refresh.UseVisualStyleBackColor = false;
            // 
            // cID
            // 
            this.cID.ContextMenuStrip = this.cntMnStripTo_View;
            this.cID.DataPropertyName = "cID";
            this.cID.Frozen = true;
            this.cID.HeaderText = "cID";
            this.cID.Name = "cID";
            this.cID.ReadOnly = true;
            this.cID.Visible = false;
            // 
            // cFName
            // 
            this.cFName.ContextMenuStrip = this.cntMnStripTo_View;
            this.cFName.DataPropertyName = "cFName";
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.cFName.DefaultCellStyle = dataGridViewCellStyle7;
            this.cFName.Frozen = true;
            this.cFName.HeaderText = "Имя файла";
            this.cFName.Name = "cFName";
            this.cFName.ReadOnly = true;
            this.cFName.Visible = false;
            // 
            // cType
            // 
            this.cType.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.cType.ContextMenuStrip = this.cntMnStripTo_View;
            this.cType.DataPropertyName = "cType";
            this.cType.HeaderText = "Тип документа";
            this.cType.Name = "cType";
            this.cType.ReadOnly = true;
            // 
            // cGUID
            // 
            this.cGUID.DataPropertyName = "cGUID";
            this.cGUID.HeaderText = "GUID PED";
            this.cGUID.Name = "cGUID";
            this.cGUID.ReadOnly = true;
            this.cGUID.Visible = false;
            this.cGUID.Width = 150;
            // 
            // Frm_Packet_View
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(760, 493);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Font = new System.Drawing.Font("Times New Roman", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.MinimumSize = new System.Drawing.Size(768, 520);
            this.Name = "Frm_Packet_View";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Load += new System.EventHandler(this.Frm_Packet_View_Load);
            this.cntMnStripFrom_View.ResumeLayout(false);
            this.cntMnStripTo_View.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.GridViewSignatures)).EndInit();
            this.groupBox2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.GridViewTo)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.ProgressBar prgBarTo;
        private System.Windows.Forms.ContextMenuStrip cntMnStripFrom_View;
        private System.Windows.Forms.ToolStripMenuItem mnItemFrom_ViewDocument;
        private System.Windows.Forms.ContextMenuStrip cntMnStripTo_View;
        private System.Windows.Forms.ToolStripMenuItem mnItemTo_ViewDocument;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripEmpty;
        private System.Windows.Forms.DataGridView GridViewTo;
        private System.Windows.Forms.DataGridView GridViewSignatures;
        private System.Windows.Forms.DataGridViewTextBoxColumn cPost;
        private System.Windows.Forms.DataGridViewTextBoxColumn cFIO;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Button btn_Refresh;
        private System.Windows.Forms.Button btn_View;
        private System.Windows.Forms.DataGridViewTextBoxColumn cID;
        private System.Windows.Forms.DataGridViewTextBoxColumn cFName;
        private System.Windows.Forms.DataGridViewTextBoxColumn cType;
        private System.Windows.Forms.DataGridViewTextBoxColumn cGUID;
    }
}
