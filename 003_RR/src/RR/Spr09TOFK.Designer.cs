namespace RR
{
    partial class Spr09TOFK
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
            this.lvTOFK = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.SuspendLayout();
            // 
            // lvTOFK
            // 
            this.lvTOFK.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3});
            this.lvTOFK.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvTOFK.FullRowSelect = true;
            this.lvTOFK.GridLines = true;
            this.lvTOFK.Location = new System.Drawing.Point(0, 0);
            this.lvTOFK.Name = "lvTOFK";
            this.lvTOFK.Size = new System.Drawing.Size(892, 473);
            this.lvTOFK.TabIndex = 0;
            this.lvTOFK.UseCompatibleStateImageBehavior = false;
            this.lvTOFK.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Код ТОФК";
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
            // Spr09TOFK
            // 
            this.ClientSize = new System.Drawing.Size(892, 473);
            this.Controls.Add(this.lvTOFK);
            this.Name = "Spr09TOFK";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Справочник ТОФКов";
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.ListView lvTOFK;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader3;
    }
}
