namespace ElPacketAnswer
{
    partial class Frm_Muvik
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
            this.lbl_Wait = new System.Windows.Forms.Label();
            this.tmr = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // lbl_Wait
            // 
            this.lbl_Wait.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbl_Wait.Location = new System.Drawing.Point(0, 0);
            this.lbl_Wait.Name = "lbl_Wait";
            this.lbl_Wait.Size = new System.Drawing.Size(300, 70);
            this.lbl_Wait.TabIndex = 0;
            this.lbl_Wait.Text = "Идет формирование документа.\nПодождите, пожалуйста...";
            this.lbl_Wait.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tmr
            // 
            this.tmr.Enabled = true;
            this.tmr.Tick += new System.EventHandler(this.tmr_Tick);
            // 
            // Frm_Muvik
            // 
            this.ControlBox = false;
            this.Controls.Add(this.lbl_Wait);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "Frm_Muvik";
            this.ShowInTaskbar = false;
            this.Size = new System.Drawing.Size(306, 92);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Внимание!";
            this.TopMost = true;
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label lbl_Wait;
        private System.Windows.Forms.Timer tmr;
    }
}
