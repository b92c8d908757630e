namespace RR
{
    partial class Rep_Period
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
            this.pnl = new System.Windows.Forms.TableLayoutPanel();
            this.label1 = new System.Windows.Forms.Label();
            this.dt1 = new System.Windows.Forms.DateTimePicker();
            this.label2 = new System.Windows.Forms.Label();
            this.dt2 = new System.Windows.Forms.DateTimePicker();
            this.label3 = new System.Windows.Forms.Label();
            this.check1 = new System.Windows.Forms.CheckBox();
            this.label4 = new System.Windows.Forms.Label();
            this.check2 = new System.Windows.Forms.CheckBox();
            this.label5 = new System.Windows.Forms.Label();
            this.check3 = new System.Windows.Forms.CheckBox();
            this.label6 = new System.Windows.Forms.Label();
            this.check4 = new System.Windows.Forms.CheckBox();
            this.label7 = new System.Windows.Forms.Label();
            this.check5 = new System.Windows.Forms.CheckBox();
            this.pnlBottom = new System.Windows.Forms.FlowLayoutPanel();
            this.btnExit = new System.Windows.Forms.Button();
            this.btnView = new System.Windows.Forms.Button();
            this.pnl.SuspendLayout();
            this.pnlBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnl
            // 
            this.pnl.AutoSize = true;
            this.pnl.ColumnCount = 2;
            this.pnl.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.pnl.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.pnl.Controls.Add(this.label1, 0, 0);
            this.pnl.Controls.Add(this.dt1, 1, 0);
            this.pnl.Controls.Add(this.label2, 0, 1);
            this.pnl.Controls.Add(this.dt2, 1, 1);
            this.pnl.Controls.Add(this.label3, 0, 2);
            this.pnl.Controls.Add(this.check1, 1, 2);
            this.pnl.Controls.Add(this.label4, 0, 3);
            this.pnl.Controls.Add(this.check2, 1, 3);
            this.pnl.Controls.Add(this.label5, 0, 4);
            this.pnl.Controls.Add(this.check3, 1, 4);
            this.pnl.Controls.Add(this.label6, 0, 5);
            this.pnl.Controls.Add(this.check4, 1, 5);
            this.pnl.Controls.Add(this.label7, 0, 6);
            this.pnl.Controls.Add(this.check5, 1, 6);
            this.pnl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnl.Location = new System.Drawing.Point(0, 0);
            this.pnl.Name = "pnl";
            this.pnl.RowCount = 7;
            this.pnl.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.pnl.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.pnl.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.pnl.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.pnl.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.pnl.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.pnl.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.pnl.Size = new System.Drawing.Size(412, 299);
            this.pnl.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(3, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(129, 17);
            this.label1.TabIndex = 0;
            this.label1.Text = "Дата начала периода";
            // 
            // dt1
            // 
            this.dt1.Location = new System.Drawing.Point(159, 3);
            this.dt1.Name = "dt1";
            this.dt1.Size = new System.Drawing.Size(250, 20);
            this.dt1.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(3, 26);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(150, 17);
            this.label2.TabIndex = 2;
            this.label2.Text = "Дата окончания периода";
            // 
            // dt2
            // 
            this.dt2.Location = new System.Drawing.Point(159, 29);
            this.dt2.Name = "dt2";
            this.dt2.Size = new System.Drawing.Size(250, 20);
            this.dt2.TabIndex = 3;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(3, 52);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(69, 17);
            this.label3.TabIndex = 4;
            this.label3.Text = "Статусы РР";
            // 
            // check1
            // 
            this.check1.AutoSize = true;
            this.check1.Location = new System.Drawing.Point(159, 55);
            this.check1.Name = "check1";
            this.check1.Size = new System.Drawing.Size(84, 18);
            this.check1.TabIndex = 5;
            this.check1.Text = "Черновик";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(3, 76);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(0, 16);
            this.label4.TabIndex = 6;
            // 
            // check2
            // 
            this.check2.AutoSize = true;
            this.check2.Location = new System.Drawing.Point(159, 79);
            this.check2.Name = "check2";
            this.check2.Size = new System.Drawing.Size(115, 18);
            this.check2.TabIndex = 7;
            this.check2.Text = "Сформировано";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(3, 100);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(0, 16);
            this.label5.TabIndex = 8;
            // 
            // check3
            // 
            this.check3.AutoSize = true;
            this.check3.Location = new System.Drawing.Point(159, 103);
            this.check3.Name = "check3";
            this.check3.Size = new System.Drawing.Size(127, 18);
            this.check3.TabIndex = 9;
            this.check3.Text = "Отправлено в ФК";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(3, 124);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(0, 16);
            this.label6.TabIndex = 10;
            // 
            // check4
            // 
            this.check4.AutoSize = true;
            this.check4.Checked = true;
            this.check4.CheckState = System.Windows.Forms.CheckState.Checked;
            this.check4.Location = new System.Drawing.Point(159, 127);
            this.check4.Name = "check4";
            this.check4.Size = new System.Drawing.Size(145, 18);
            this.check4.TabIndex = 11;
            this.check4.Text = "Подтверждено в ФК";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(3, 148);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(0, 16);
            this.label7.TabIndex = 12;
            // 
            // check5
            // 
            this.check5.AutoSize = true;
            this.check5.Location = new System.Drawing.Point(159, 151);
            this.check5.Name = "check5";
            this.check5.Size = new System.Drawing.Size(132, 18);
            this.check5.TabIndex = 13;
            this.check5.Text = "Аннулировано ФК";
            // 
            // pnlBottom
            // 
            this.pnlBottom.Controls.Add(this.btnExit);
            this.pnlBottom.Controls.Add(this.btnView);
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBottom.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.pnlBottom.Location = new System.Drawing.Point(0, 299);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Size = new System.Drawing.Size(412, 34);
            this.pnlBottom.TabIndex = 1;
            // 
            // btnExit
            // 
            this.btnExit.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnExit.Location = new System.Drawing.Point(334, 3);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(75, 23);
            this.btnExit.TabIndex = 0;
            this.btnExit.Text = "Выход";
            // 
            // btnView
            // 
            this.btnView.Location = new System.Drawing.Point(253, 3);
            this.btnView.Name = "btnView";
            this.btnView.Size = new System.Drawing.Size(75, 23);
            this.btnView.TabIndex = 1;
            this.btnView.Text = "Просмотр";
            this.btnView.Click += new System.EventHandler(this.btnView_Click);
            // 
            // Rep_Period
            // 
            this.CancelButton = this.btnExit;
            this.ClientSize = new System.Drawing.Size(412, 333);
            this.Controls.Add(this.pnl);
            this.Controls.Add(this.pnlBottom);
            this.Name = "Rep_Period";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.pnl.ResumeLayout(false);
            this.pnl.PerformLayout();
            this.pnlBottom.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        protected System.Windows.Forms.TableLayoutPanel pnl;
        private System.Windows.Forms.Label label1;
        protected System.Windows.Forms.DateTimePicker dt1;
        private System.Windows.Forms.Label label2;
        protected System.Windows.Forms.DateTimePicker dt2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.CheckBox check1;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.CheckBox check2;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.CheckBox check3;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.CheckBox check4;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.CheckBox check5;
        private System.Windows.Forms.FlowLayoutPanel pnlBottom;
        private System.Windows.Forms.Button btnExit;
        private System.Windows.Forms.Button btnView;
    }
}
