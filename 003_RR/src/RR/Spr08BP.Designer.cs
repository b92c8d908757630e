namespace RR
{
    partial class Spr08BP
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
            this.lvBP = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.SuspendLayout();
            // 
            // lvBP
            // 
            this.lvBP.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3});
            this.lvBP.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvBP.FullRowSelect = true;
            this.lvBP.GridLines = true;
            this.lvBP.Location = new System.Drawing.Point(0, 0);
            this.lvBP.Name = "lvBP";
            this.lvBP.Size = new System.Drawing.Size(892, 473);
            this.lvBP.TabIndex = 0;
            this.lvBP.UseCompatibleStateImageBehavior = false;
            this.lvBP.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Код БП";
            this.columnHeader1.Width = 70;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Краткое наименование";
            this.columnHeader2.Width = 300;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "Полное наименование";
            this.columnHeader3.Width = 500;
            // 
            // Spr08BP
            // 
            this.ClientSize = new System.Drawing.Size(892, 473);
            this.Controls.Add(this.lvBP);
            this.Name = "Spr08BP";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Справочник бюджетополучателей";
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.ListView lvBP;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader3;
    }
}
