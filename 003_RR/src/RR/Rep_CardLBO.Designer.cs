namespace RR
{
    partial class Rep_CardLBO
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
            this.label8 = new System.Windows.Forms.Label();
            this.cmbBK = new System.Windows.Forms.ComboBox();
            this.pnl.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnl
            // 
            this.pnl.Controls.Add(this.label8, 0, 7);
            this.pnl.Controls.Add(this.cmbBK, 1, 7);
            this.pnl.RowCount = 8;
            this.pnl.RowStyles.Add(new System.Windows.Forms.RowStyle());
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(3, 172);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(166, 17);
            this.label8.TabIndex = 14;
            this.label8.Text = "Бюджетная классификация";
            // 
            // cmbBK
            // 
            this.cmbBK.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBK.Location = new System.Drawing.Point(175, 175);
            this.cmbBK.Name = "cmbBK";
            this.cmbBK.Size = new System.Drawing.Size(250, 21);
            this.cmbBK.TabIndex = 15;
            // 
            // Rep_CardLBO
            // 
            this.ClientSize = new System.Drawing.Size(412, 333);
            this.Name = "Rep_CardLBO";
            this.Load += new System.EventHandler(this.Rep_CardLBO_Load);
            this.pnl.ResumeLayout(false);
            this.pnl.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label8;
        // "РзПр ЦСР ВР КОСГУ" через пробел, как CollectionSpr.ListBK_LBO
        private System.Windows.Forms.ComboBox cmbBK;
    }
}
