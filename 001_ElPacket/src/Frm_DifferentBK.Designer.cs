namespace ElPacket
{
    partial class Frm_DifferentBK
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

        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle alternatingStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle headerStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle cellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle rowHeaderStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle sprColumnStyle = new System.Windows.Forms.DataGridViewCellStyle();
            this.label1 = new System.Windows.Forms.Label();
            this.GridViewTo = new System.Windows.Forms.DataGridView();
            this.cSPR = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cOBAS = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cOBASItog = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.GridViewTo)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Dock = System.Windows.Forms.DockStyle.Top;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label1.Location = new System.Drawing.Point(0, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(447, 73);
            this.label1.TabIndex = 0;
            this.label1.Text = "Контроль соответствия цепочек БК в справках и в прикрепленных файлах ОБАС";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // GridViewTo
            // 
            this.GridViewTo.AllowUserToAddRows = false;
            this.GridViewTo.AllowUserToDeleteRows = false;
            this.GridViewTo.AllowUserToOrderColumns = true;
            alternatingStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.GridViewTo.AlternatingRowsDefaultCellStyle = alternatingStyle;
            this.GridViewTo.BackgroundColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.GridViewTo.BorderStyle = System.Windows.Forms.BorderStyle.None;
            headerStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            headerStyle.BackColor = System.Drawing.SystemColors.Control;
            headerStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            headerStyle.ForeColor = System.Drawing.SystemColors.WindowText;
            headerStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            headerStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            headerStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.GridViewTo.ColumnHeadersDefaultCellStyle = headerStyle;
            this.GridViewTo.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.GridViewTo.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.cSPR,
            this.cOBAS,
            this.cOBASItog});
            cellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            cellStyle.BackColor = System.Drawing.SystemColors.Window;
            cellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            cellStyle.ForeColor = System.Drawing.SystemColors.ControlText;
            cellStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            cellStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            cellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.GridViewTo.DefaultCellStyle = cellStyle;
            this.GridViewTo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.GridViewTo.Location = new System.Drawing.Point(0, 73);
            this.GridViewTo.MultiSelect = false;
            this.GridViewTo.Name = "GridViewTo";
            this.GridViewTo.ReadOnly = true;
            rowHeaderStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            rowHeaderStyle.BackColor = System.Drawing.SystemColors.Control;
            rowHeaderStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            rowHeaderStyle.ForeColor = System.Drawing.SystemColors.WindowText;
            rowHeaderStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            rowHeaderStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            rowHeaderStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.GridViewTo.RowHeadersDefaultCellStyle = rowHeaderStyle;
            this.GridViewTo.RowHeadersWidth = 25;
            this.GridViewTo.RowTemplate.DefaultCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.GridViewTo.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.GridViewTo.Size = new System.Drawing.Size(447, 354);
            this.GridViewTo.TabIndex = 1;
            // 
            // cSPR
            // 
            this.cSPR.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.cSPR.DataPropertyName = "cSPR";
            sprColumnStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.cSPR.DefaultCellStyle = sprColumnStyle;
            this.cSPR.HeaderText = "Бюджетная классификация по справкам";
            this.cSPR.Name = "cSPR";
            this.cSPR.ReadOnly = true;
            this.cSPR.Width = 195;
            // 
            // cOBAS
            // 
            this.cOBAS.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.cOBAS.DataPropertyName = "cOBAS";
            this.cOBAS.HeaderText = "Бюджетная классификация по ОБАС";
            this.cOBAS.Name = "cOBAS";
            this.cOBAS.ReadOnly = true;
            this.cOBAS.Width = 195;
            // 
            // cOBASItog
            // 
            this.cOBASItog.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.cOBASItog.DataPropertyName = "cOBASItog";
            this.cOBASItog.HeaderText = "Бюджетная классификация  по ОБАС c учетом предложений по внесению изменений";
            this.cOBASItog.Name = "cOBASItog";
            this.cOBASItog.ReadOnly = true;
            this.cOBASItog.Visible = false;
            this.cOBASItog.Width = 195;
            // 
            // Frm_DifferentBK
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(447, 427);
            this.Controls.Add(this.GridViewTo);
            this.Controls.Add(this.label1);
            this.Name = "Frm_DifferentBK";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Контроль соответсвия цепочек БК ";
            this.Load += new System.EventHandler(this.Frm_DifferentBK_Load);
            ((System.ComponentModel.ISupportInitialize)(this.GridViewTo)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.DataGridView GridViewTo;
        private System.Windows.Forms.DataGridViewTextBoxColumn cSPR;
        private System.Windows.Forms.DataGridViewTextBoxColumn cOBAS;
        private System.Windows.Forms.DataGridViewTextBoxColumn cOBASItog;
    }
}
