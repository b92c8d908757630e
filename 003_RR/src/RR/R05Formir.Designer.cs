namespace RR
{
    partial class R05Formir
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

        private void InitializeComponent()
        {
            this.btnCancel = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.cbRuc = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.dtAct_RR = new System.Windows.Forms.DateTimePicker();
            this.dtBA_RR = new System.Windows.Forms.DateTimePicker();
            this.dtLbo_RR = new System.Windows.Forms.DateTimePicker();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.btnForm = new System.Windows.Forms.Button();
            this.label6 = new System.Windows.Forms.Label();
            this.lbIsp = new System.Windows.Forms.Label();
            this.lbTele = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.dtForm_RR = new System.Windows.Forms.DateTimePicker();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(260, 251);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Выход";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(5, 19);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(117, 13);
            this.label1.TabIndex = 4;
            this.label1.Text = "Ф.И.О. Руководителя";
            // 
            // cbRuc
            // 
            this.cbRuc.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbRuc.FormattingEnabled = true;
            this.cbRuc.Location = new System.Drawing.Point(183, 17);
            this.cbRuc.Name = "cbRuc";
            this.cbRuc.Size = new System.Drawing.Size(160, 21);
            this.cbRuc.TabIndex = 5;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(22, 196);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(111, 13);
            this.label2.TabIndex = 6;
            this.label2.Text = "Ф.И.О. исполнителя";
            // 
            // dtAct_RR
            // 
            this.dtAct_RR.Checked = false;
            this.dtAct_RR.Location = new System.Drawing.Point(183, 96);
            this.dtAct_RR.Name = "dtAct_RR";
            this.dtAct_RR.ShowCheckBox = true;
            this.dtAct_RR.Size = new System.Drawing.Size(160, 20);
            this.dtAct_RR.TabIndex = 8;
            // 
            // dtBA_RR
            // 
            this.dtBA_RR.Checked = false;
            this.dtBA_RR.Location = new System.Drawing.Point(183, 131);
            this.dtBA_RR.Name = "dtBA_RR";
            this.dtBA_RR.ShowCheckBox = true;
            this.dtBA_RR.Size = new System.Drawing.Size(160, 20);
            this.dtBA_RR.TabIndex = 9;
            this.dtBA_RR.Visible = false;
            // 
            // dtLbo_RR
            // 
            this.dtLbo_RR.Checked = false;
            this.dtLbo_RR.Location = new System.Drawing.Point(183, 166);
            this.dtLbo_RR.Name = "dtLbo_RR";
            this.dtLbo_RR.ShowCheckBox = true;
            this.dtLbo_RR.Size = new System.Drawing.Size(160, 20);
            this.dtLbo_RR.TabIndex = 10;
            this.dtLbo_RR.Visible = false;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(5, 97);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(142, 13);
            this.label3.TabIndex = 11;
            this.label3.Text = "Дата ввода в действие РР";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(5, 135);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(142, 13);
            this.label4.TabIndex = 12;
            this.label4.Text = "Дата ввода в действие БА";
            this.label4.Visible = false;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(5, 173);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(151, 13);
            this.label5.TabIndex = 13;
            this.label5.Text = "Дата ввода в действие ЛБО";
            this.label5.Visible = false;
            // 
            // btnForm
            // 
            this.btnForm.Location = new System.Drawing.Point(122, 252);
            this.btnForm.Name = "btnForm";
            this.btnForm.Size = new System.Drawing.Size(91, 22);
            this.btnForm.TabIndex = 14;
            this.btnForm.Text = "Сформировать";
            this.btnForm.UseVisualStyleBackColor = true;
            this.btnForm.Click += new System.EventHandler(this.btnForm_Click);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(220, 196);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(123, 13);
            this.label6.TabIndex = 15;
            this.label6.Text = "Телефон исполнителя ";
            // 
            // lbIsp
            // 
            this.lbIsp.BackColor = System.Drawing.Color.White;
            this.lbIsp.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lbIsp.Location = new System.Drawing.Point(7, 217);
            this.lbIsp.Name = "lbIsp";
            this.lbIsp.Size = new System.Drawing.Size(197, 22);
            this.lbIsp.TabIndex = 16;
            this.lbIsp.Text = " ";
            this.lbIsp.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbTele
            // 
            this.lbTele.BackColor = System.Drawing.Color.White;
            this.lbTele.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lbTele.Location = new System.Drawing.Point(226, 217);
            this.lbTele.Name = "lbTele";
            this.lbTele.Size = new System.Drawing.Size(110, 22);
            this.lbTele.TabIndex = 17;
            this.lbTele.Text = " ";
            this.lbTele.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(5, 65);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(129, 13);
            this.label7.TabIndex = 19;
            this.label7.Text = "Дата формирования РР";
            // 
            // dtForm_RR
            // 
            this.dtForm_RR.Checked = false;
            this.dtForm_RR.Location = new System.Drawing.Point(182, 61);
            this.dtForm_RR.Name = "dtForm_RR";
            this.dtForm_RR.ShowCheckBox = true;
            this.dtForm_RR.Size = new System.Drawing.Size(160, 20);
            this.dtForm_RR.TabIndex = 18;
            // 
            // R05Formir
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(357, 281);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.dtForm_RR);
            this.Controls.Add(this.lbTele);
            this.Controls.Add(this.lbIsp);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.btnForm);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.dtLbo_RR);
            this.Controls.Add(this.dtBA_RR);
            this.Controls.Add(this.dtAct_RR);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.cbRuc);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(363, 306);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(363, 306);
            this.Name = "R05Formir";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Сформировать";
            this.Load += new System.EventHandler(this.R04Formir_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cbRuc;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.DateTimePicker dtAct_RR;
        private System.Windows.Forms.DateTimePicker dtBA_RR;
        private System.Windows.Forms.DateTimePicker dtLbo_RR;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Button btnForm;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label lbIsp;
        private System.Windows.Forms.Label lbTele;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.DateTimePicker dtForm_RR;
        private System.Windows.Forms.ListView Lgr;
    }
}
