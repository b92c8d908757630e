/*
 * Builds and shows a FastReport report of three yearly amounts for one budget recipient. On load
 * the form limits both date pickers, fills the recipient list from SPR_BP and closes itself if
 * that list is empty. Clicking view checks that a status is ticked and the range is in order,
 * picks one of two templates, writes two grouped queries into the template's first two tables and
 * passes display parameters. The status list, date literals and recipient code are built once and
 * shared by both queries, so both always select the same schedules.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Data.OleDb;
using FastReport;

namespace RR
{
    /// <summary>
    /// Класс формирования отчетов "Ход финансирования БП"
    /// </summary>
    public class Rep_BP : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        /// <summary>
        /// End of the activation-date range; its date part is checked against dt1 and goes into
        /// both queries as an inclusive bound.
        /// </summary>
        private System.Windows.Forms.DateTimePicker dt2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.DateTimePicker dt1;
        private System.Windows.Forms.Button btnView;
        private System.Windows.Forms.Button btnExit;
        /// <summary>
        /// After Rep_BP_Load binds it, this holds recipient codes as values and "code - short name"
        /// as text; as a DropDownList it only allows a listed row.
        /// </summary>
        private ComboBox cmbBP;
        private Label label4;
        private GroupBox groupBox1;
        /// <summary>
        /// When checked, the plain template is loaded; otherwise the template with triad digit
        /// grouping is loaded.
        /// </summary>
        private RadioButton rBtnWithoutTr;
        private RadioButton rBtnWithTr;
        private GroupBox groupBox4;
        /// <summary>
        /// In btnView_Click, check1..check5 map to status ids 4, 3, 2, 1 and 5, and at least one
        /// must be ticked.
        /// </summary>
        private CheckBox check2;
        private CheckBox check5;
        private CheckBox check1;
        private CheckBox check3;
        private CheckBox check4;
        private GroupBox groupBox5;
        private RadioButton rBtnWithColor;
        /// <summary>
        /// Only affects Prz_Color: "2" when black-and-white is chosen, "1" otherwise.
        /// </summary>
        private RadioButton rBtnWithOutColor;
        /// <summary>
        /// Освобождение всех используемых ресурсов
        /// </summary>
        /// <param name="disposing">Если значение равно true, то управляемые и неуправляемые ресурсы     освобождаются; если false, то освобождаются только неуправляемые ресурсы</param>
        protected override void Dispose(bool disposing)
        {
            // components stays null unless designer components are added to it, so the check
            // avoids a call on null.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Код, автоматически созданный конструктором форм Windows

        /// <summary>
        /// Требуемый метод для поддержки конструктора - не изменяйте 
        /// содержимое этого метода с помощью редактора кода.
        /// </summary>
        private void InitializeComponent()
        {
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.dt2 = new System.Windows.Forms.DateTimePicker();
            this.label1 = new System.Windows.Forms.Label();
            this.dt1 = new System.Windows.Forms.DateTimePicker();
            this.btnView = new System.Windows.Forms.Button();
            this.btnExit = new System.Windows.Forms.Button();
            this.cmbBP = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.rBtnWithoutTr = new System.Windows.Forms.RadioButton();
            this.rBtnWithTr = new System.Windows.Forms.RadioButton();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.check2 = new System.Windows.Forms.CheckBox();
            this.check5 = new System.Windows.Forms.CheckBox();
            this.check1 = new System.Windows.Forms.CheckBox();
            this.check3 = new System.Windows.Forms.CheckBox();
            this.check4 = new System.Windows.Forms.CheckBox();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.rBtnWithColor = new System.Windows.Forms.RadioButton();
            this.rBtnWithOutColor = new System.Windows.Forms.RadioButton();
            this.groupBox1.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.SuspendLayout();
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label3.Location = new System.Drawing.Point(12, 9);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(314, 15);
            this.label3.TabIndex = 13;
            this.label3.Text = "Укажите даты ввода в действие для периода";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(219, 35);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(134, 13);
            this.label2.TabIndex = 12;
            this.label2.Text = "Дата окончания периода";
            // 
            // dt2
            // 
            this.dt2.Location = new System.Drawing.Point(222, 51);
            this.dt2.Name = "dt2";
            this.dt2.Size = new System.Drawing.Size(156, 20);
            this.dt2.TabIndex = 11;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 35);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(116, 13);
            this.label1.TabIndex = 10;
            this.label1.Text = "Дата начала периода";
            // 
            // dt1
            // 
            this.dt1.Location = new System.Drawing.Point(9, 51);
            this.dt1.Name = "dt1";
            this.dt1.Size = new System.Drawing.Size(156, 20);
            this.dt1.TabIndex = 9;
            // 
            // btnView
            // 
            this.btnView.Location = new System.Drawing.Point(9, 387);
            this.btnView.Name = "btnView";
            this.btnView.Size = new System.Drawing.Size(71, 23);
            this.btnView.TabIndex = 8;
            this.btnView.Text = "Просмотр";
            this.btnView.UseVisualStyleBackColor = true;
            this.btnView.Click += new System.EventHandler(this.btnView_Click);
            // 
            // btnExit
            // 
            this.btnExit.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnExit.Location = new System.Drawing.Point(307, 387);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(71, 23);
            this.btnExit.TabIndex = 7;
            this.btnExit.Text = "Выход";
            this.btnExit.UseVisualStyleBackColor = true;
            // 
            // cmbBP
            // 
            this.cmbBP.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBP.FormattingEnabled = true;
            this.cmbBP.Location = new System.Drawing.Point(9, 111);
            this.cmbBP.Name = "cmbBP";
            this.cmbBP.Size = new System.Drawing.Size(369, 21);
            this.cmbBP.TabIndex = 14;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label4.Location = new System.Drawing.Point(12, 83);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(215, 15);
            this.label4.TabIndex = 15;
            this.label4.Text = "Выберите бюджетополучателя";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.rBtnWithoutTr);
            this.groupBox1.Controls.Add(this.rBtnWithTr);
            this.groupBox1.Location = new System.Drawing.Point(9, 239);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(369, 73);
            this.groupBox1.TabIndex = 16;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Параметры отображения сумм";
            // 
            // rBtnWithoutTr
            // 
            this.rBtnWithoutTr.AutoSize = true;
            this.rBtnWithoutTr.Location = new System.Drawing.Point(6, 42);
            this.rBtnWithoutTr.Name = "rBtnWithoutTr";
            this.rBtnWithoutTr.Size = new System.Drawing.Size(150, 17);
            this.rBtnWithoutTr.TabIndex = 1;
            this.rBtnWithoutTr.TabStop = true;
            this.rBtnWithoutTr.Text = "Без разбивки на триады";
            this.rBtnWithoutTr.UseVisualStyleBackColor = true;
            // 
            // rBtnWithTr
            // 
            this.rBtnWithTr.AutoSize = true;
            this.rBtnWithTr.Checked = true;
            this.rBtnWithTr.Location = new System.Drawing.Point(6, 19);
            this.rBtnWithTr.Name = "rBtnWithTr";
            this.rBtnWithTr.Size = new System.Drawing.Size(144, 17);
            this.rBtnWithTr.TabIndex = 0;
            this.rBtnWithTr.TabStop = true;
            this.rBtnWithTr.Text = "С разбивкой на триады";
            this.rBtnWithTr.UseVisualStyleBackColor = true;
            // 
            // groupBox4
            // 
            this.groupBox4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox4.Controls.Add(this.check2);
            this.groupBox4.Controls.Add(this.check5);
            this.groupBox4.Controls.Add(this.check1);
            this.groupBox4.Controls.Add(this.check3);
            this.groupBox4.Controls.Add(this.check4);
            this.groupBox4.Location = new System.Drawing.Point(9, 141);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(369, 95);
            this.groupBox4.TabIndex = 20;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Статусы РР";
            // 
            // check2
            // 
            this.check2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.check2.AutoSize = true;
            this.check2.Location = new System.Drawing.Point(11, 42);
            this.check2.Name = "check2";
            this.check2.Size = new System.Drawing.Size(108, 17);
            this.check2.TabIndex = 5;
            this.check2.Text = "Отправлено ФК";
            this.check2.UseVisualStyleBackColor = true;
            // 
            // check5
            // 
            this.check5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.check5.AutoSize = true;
            this.check5.Location = new System.Drawing.Point(190, 42);
            this.check5.Name = "check5";
            this.check5.Size = new System.Drawing.Size(119, 17);
            this.check5.TabIndex = 4;
            this.check5.Text = "Аннулировано ФК";
            this.check5.UseVisualStyleBackColor = true;
            // 
            // check1
            // 
            this.check1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.check1.Checked = true;
            this.check1.CheckState = System.Windows.Forms.CheckState.Checked;
            this.check1.Location = new System.Drawing.Point(11, 19);
            this.check1.Name = "check1";
            this.check1.Size = new System.Drawing.Size(131, 17);
            this.check1.TabIndex = 3;
            this.check1.Text = "Подтверждено ФК";
            this.check1.UseVisualStyleBackColor = true;
            // 
            // check3
            // 
            this.check3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.check3.AutoSize = true;
            this.check3.Location = new System.Drawing.Point(11, 65);
            this.check3.Name = "check3";
            this.check3.Size = new System.Drawing.Size(103, 17);
            this.check3.TabIndex = 1;
            this.check3.Text = "Сформировано";
            this.check3.UseVisualStyleBackColor = true;
            // 
            // check4
            // 
            this.check4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.check4.AutoSize = true;
            this.check4.Location = new System.Drawing.Point(190, 19);
            this.check4.Name = "check4";
            this.check4.Size = new System.Drawing.Size(76, 17);
            this.check4.TabIndex = 0;
            this.check4.Text = "Черновик";
            this.check4.UseVisualStyleBackColor = true;
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.rBtnWithColor);
            this.groupBox5.Controls.Add(this.rBtnWithOutColor);
            this.groupBox5.Location = new System.Drawing.Point(9, 318);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(369, 65);
            this.groupBox5.TabIndex = 30;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "Параметры отображения итоговых строк";
            // 
            // rBtnWithColor
            // 
            this.rBtnWithColor.AutoSize = true;
            this.rBtnWithColor.Checked = true;
            this.rBtnWithColor.Location = new System.Drawing.Point(5, 19);
            this.rBtnWithColor.Name = "rBtnWithColor";
            this.rBtnWithColor.Size = new System.Drawing.Size(70, 17);
            this.rBtnWithColor.TabIndex = 1;
            this.rBtnWithColor.TabStop = true;
            this.rBtnWithColor.Text = "Цветные";
            this.rBtnWithColor.UseVisualStyleBackColor = true;
            // 
            // rBtnWithOutColor
            // 
            this.rBtnWithOutColor.AutoSize = true;
            this.rBtnWithOutColor.Location = new System.Drawing.Point(5, 42);
            this.rBtnWithOutColor.Name = "rBtnWithOutColor";
            this.rBtnWithOutColor.Size = new System.Drawing.Size(92, 17);
            this.rBtnWithOutColor.TabIndex = 0;
            this.rBtnWithOutColor.Text = "Черно-белые";
            this.rBtnWithOutColor.UseVisualStyleBackColor = true;
            // 
            // Rep_BP
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(390, 427);
            this.Controls.Add(this.groupBox5);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.cmbBP);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.dt2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.dt1);
            this.Controls.Add(this.btnView);
            this.Controls.Add(this.btnExit);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(396, 459);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(396, 459);
            this.Name = "Rep_BP";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Отчет о ходе финансирования БП";
            this.Load += new System.EventHandler(this.Rep_BP_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private System.ComponentModel.IContainer components = null;

        public Rep_BP()
        {
            InitializeComponent();
        }

        private void btnExit_Click(object sender, System.EventArgs e)
        {
            Close();
        }

        private void btnView_Click(object sender, System.EventArgs e)
        {
            // With no status the IN list would be empty and the SQL would not parse, so the user
            // is stopped here.
            if (!check1.Checked && !check2.Checked && !check3.Checked && !check4.Checked && !check5.Checked)
            {
                MessageBox.Show("Необходимо указать один или несколько статусов РР!", "Внимание!",
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // Only the date parts are compared, so a range of a single day passes whatever the
            // times are.
            if (dt1.Value.Date > dt2.Value.Date)
            {
                MessageBox.Show("Дата окончания периода не может быть меньше даты начала периода", "Внимание!", 
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            Report Rp = new Report();
            if (rBtnWithoutTr.Checked)
            {
                Rp.Load(Application.StartupPath + "\\Rep\\BP_3_YEAR.frx");
            }
            else
            {
                Rp.Load(Application.StartupPath + "\\Rep\\BP_3_YEAR_TRIADI.frx");
            }
            // Replaces the connection string stored in the template, so the report reads the same
            // database as the rest of the program.
            Rp.Dictionary.Connections[0].ConnectionString = FStart.Gds._ConnectStr;

            // Ids are appended in a fixed order whatever order the boxes were ticked in. With
            // check1, check3 and check5 ticked, statusIds becomes "4,2,5" and statusNames lists
            // the three names in the same order. The empty-string test decides whether a separator
            // comes first.
            string statusIds = "";
            string statusNames = "";
            if (check1.Checked)
            {
                statusIds = "4";
                statusNames = "Подтверждено ФК";
            }
            if (check2.Checked)
            {
                if (statusIds == "")
                {
                    statusIds = "3";
                    statusNames = "Отправлено ФК";
                }
                else
                {
                    statusIds += ",3";
                    statusNames += ", Отправлено ФК";
                }
            }
            if (check3.Checked)
            {
                if (statusIds == "")
                {
                    statusIds = "2";
                    statusNames = "Сформировано";
                }
                else
                {
                    statusIds += ",2";
                    statusNames += ", Сформировано";
                }
            }
            if (check4.Checked)
            {
                if (statusIds == "")
                {
                    statusIds = "1";
                    statusNames = "Черновик";
                }
                else
                {
                    statusIds += ",1";
                    statusNames += ", Черновик";
                }
            }
            if (check5.Checked)
            {
                if (statusIds == "")
                {
                    statusIds = "5";
                    statusNames = "Аннулировано ФК";
                }
                else
                {
                    statusIds += ",5";
                    statusNames += ", Аннулировано ФК";
                }
            }

            // In a custom format "/" is the culture's date separator, which is "/" for fr-FR. The
            // result is therefore month/day/year with slashes, the order Jet reads inside #...#
            // literals.
            string date1 = dt1.Value.ToString("MM/dd/yyyy", System.Globalization.CultureInfo.CreateSpecificCulture("fr-FR"));
            string date2 = dt2.Value.ToString("MM/dd/yyyy", System.Globalization.CultureInfo.CreateSpecificCulture("fr-FR"));
            // Single quotes are doubled so the code can sit inside the quoted SQL literal; the raw
            // value is still used for the BP_CODE parameter.
            string codeBP = cmbBP.SelectedValue.ToString().Replace("'", "''");

            string sql;
            // Sums the three yearly LBO amounts for each razdel/statia/vid/KOSGU key.
            // CODE_KOSGU1..3 are the first three characters of the KOSGU code, one each, and RZD
            // '2' tags these rows.
            sql = "SELECT '2' as RZD, S.CODE_RAZDEL, S.CODE_STATIA, S.CODE_VID, S.CODE_KOSGU, SUM(R_S1) AS R1, SUM(R_S2) AS R2, SUM(R_S3) AS R3,  ";
            sql +="MID(S.CODE_KOSGU,1,1) as CODE_KOSGU1, MID(S.CODE_KOSGU,2,1) as CODE_KOSGU2, MID(S.CODE_KOSGU,3,1) as CODE_KOSGU3 ";
            sql +="FROM [ ";
            sql +="SELECT  RR_ROW_LBO.CODE_RAZDEL,  RR_ROW_LBO.CODE_STATIA,  RR_ROW_LBO.CODE_VID,   RR_ROW_LBO.CODE_KOSGU, ";
            sql +="RR_ROW_LBO.LBO_YEAR1 as R_S1,  RR_ROW_LBO.LBO_YEAR2 as R_S2,  RR_ROW_LBO.LBO_YEAR3 as R_S3 ";
            sql +="FROM SPR_BP INNER JOIN (RR_INFO INNER JOIN RR_ROW_LBO  ON RR_INFO.ID_RR = RR_ROW_LBO.ID_RR)  ";
            sql +="ON SPR_BP.ID_BP = RR_INFO.ID_BP  ";
            sql +="WHERE  RR_INFO.ID_STATUS IN (" + statusIds + ") AND (SPR_BP.CODE_BP = '" + codeBP + "')  AND ";
            // A schedule is included when either its activation date or its LBO activation date
            // falls inside the inclusive range.
            sql +="((RR_INFO.DATE_ACTIV_RR >= #" + date1 + "# AND RR_INFO.DATE_ACTIV_RR <= #" + date2 + "#) OR ";
            sql +="(RR_INFO.DATE_ACTIV_LBO >= #" + date1 + "# AND RR_INFO.DATE_ACTIV_LBO <= #" + date2 + "#)) ";
            // "[ ... ]. AS S" is Jet syntax for a derived table, which the outer query then groups
            // and sorts.
            sql += "]. AS S ";
            sql += "GROUP BY   S.CODE_RAZDEL, S.CODE_STATIA, S.CODE_VID, S.CODE_KOSGU ";
            sql += "ORDER BY  S.CODE_RAZDEL, S.CODE_STATIA, S.CODE_VID, S.CODE_KOSGU ";

            // The template's first table gets the LBO query and the second gets the BA query, so
            // swapping them would swap the report's data sections.
            Rp.Dictionary.Connections[0].Tables[0].SelectCommand = sql;

            // Same shape, filter and grouping as the LBO query, but summing RR_ROW_BA yearly
            // amounts, with the rows tagged RZD '1'.
            sql = "SELECT '1' as RZD, S.CODE_RAZDEL, S.CODE_STATIA, S.CODE_VID, S.CODE_KOSGU, SUM(R_S1) AS R1,  ";
            sql +="SUM(R_S2) AS R2, SUM(R_S3) AS R3,  MID(S.CODE_KOSGU,1,1) as CODE_KOSGU1, MID(S.CODE_KOSGU,2,1) as CODE_KOSGU2, MID(S.CODE_KOSGU,3,1) as CODE_KOSGU3  ";
            sql +="FROM [ ";
            sql +="SELECT  RR_ROW_BA.CODE_RAZDEL,  RR_ROW_BA.CODE_STATIA,  RR_ROW_BA.CODE_VID,   RR_ROW_BA.CODE_KOSGU, ";
            sql +="RR_ROW_BA.BA_YEAR1 as R_S1,  RR_ROW_BA.BA_YEAR2 as R_S2,  RR_ROW_BA.BA_YEAR3 as R_S3 ";
            sql +="FROM SPR_BP INNER JOIN (RR_INFO INNER JOIN RR_ROW_BA  ON RR_INFO.ID_RR = RR_ROW_BA.ID_RR)  ";
            sql +="ON SPR_BP.ID_BP = RR_INFO.ID_BP  ";
            sql +="WHERE  RR_INFO.ID_STATUS IN (" + statusIds + ") AND (SPR_BP.CODE_BP = '" + codeBP + "') AND ";
            sql +="((RR_INFO.DATE_ACTIV_RR >= #" + date1 + "# AND RR_INFO.DATE_ACTIV_RR <= #" + date2 + "#) OR ";
            sql +="(RR_INFO.DATE_ACTIV_LBO >= #" + date1 + "# AND RR_INFO.DATE_ACTIV_LBO <= #" + date2 + "#)) ";
            sql += "]. AS S ";
            sql += "GROUP BY  S.CODE_RAZDEL, S.CODE_STATIA, S.CODE_VID, S.CODE_KOSGU ";
            sql += "ORDER BY  S.CODE_RAZDEL, S.CODE_STATIA, S.CODE_VID, S.CODE_KOSGU ";

            Rp.Dictionary.Connections[0].Tables[1].SelectCommand = sql;

            // These parameters are only display text: the dates as day.month.year, the raw
            // recipient code, the combo text and the ticked status names.
            Rp.SetParameterValue("Date1", dt1.Value.ToString("dd.MM.yyyy", System.Globalization.CultureInfo.CreateSpecificCulture("fr-FR")));
            Rp.SetParameterValue("Date2", dt2.Value.ToString("dd.MM.yyyy", System.Globalization.CultureInfo.CreateSpecificCulture("fr-FR")));
            Rp.SetParameterValue("BP_CODE", cmbBP.SelectedValue.ToString());
            Rp.SetParameterValue("BP_NAME", cmbBP.Text);
            Rp.SetParameterValue("Name_Status", statusNames);
            if (rBtnWithOutColor.Checked)
            {
                Rp.SetParameterValue("Prz_Color", "2");
            }
            else
            {
                Rp.SetParameterValue("Prz_Color", "1");
            }
            // Show prepares the report from both queries and opens it in the preview window.
            Rp.Show();
            Rp.Dispose();
        }

        private void Rep_BP_Load(object sender, System.EventArgs e)
        {
            // Both pickers allow dates from 1 January of the previous year to 1 January of the
            // next year; Parse reads the "01.01.YYYY" strings with the current culture.
            dt1.MinDate = DateTime.Parse("01.01." + (DateTime.Now.Year - 1).ToString("0000"));
            dt1.MaxDate = DateTime.Parse("01.01." + (DateTime.Now.Year + 1).ToString("0000"));
            dt2.MinDate = DateTime.Parse("01.01." + (DateTime.Now.Year - 1).ToString("0000"));
            dt2.MaxDate = DateTime.Parse("01.01." + (DateTime.Now.Year + 1).ToString("0000"));
            // The default start is "01.12." of the previous year and the default end is today,
            // both inside the allowed range.
            dt1.Value = DateTime.Parse("01.12." + (DateTime.Now.Year - 1).ToString("0000"));
            dt2.Value = DateTime.Now.Date;

            cmbBP.Items.Clear();
            string sql;
            DataTable ds = new DataTable();
            // Lists recipients whose SIGN_DELETE is 'W'. GROUP BY collapses duplicate code/name
            // pairs, and ORDER BY sorts the list by code.
            sql = " SELECT SPR_BP.CODE_BP, SPR_BP.CODE_BP + ' - ' + SPR_BP.S_NAME_BP AS NAME_BP";
            sql += " FROM SPR_BP ";
            sql += " WHERE SPR_BP.SIGN_DELETE = 'W' ";
            sql += " GROUP BY SPR_BP.CODE_BP, SPR_BP.CODE_BP + ' - ' + SPR_BP.S_NAME_BP";
            sql += " ORDER BY SPR_BP.CODE_BP";
            // Fill opens the connection if it is closed and restores its earlier state afterwards.
            using (OleDbDataAdapter daBP = new OleDbDataAdapter(sql, FStart.Gds._OleCon2007))
            {
                daBP.Fill(ds);
                // With no rows the form closes at once, so btnView_Click never runs against an
                // empty list.
                if (ds.Rows.Count == 0)
                {
                    MessageBox.Show("Не обнаружено ни одного расходного расписания в статусе <Сформировано> и выше!", "Внимание!",
                                     MessageBoxButtons.OK, MessageBoxIcon.Error);
                    Close();
                    return;
                }
                // Binding a non-empty table to a DropDownList selects its first row, so
                // SelectedValue has a value by the time the view button is pressed.
                cmbBP.DataSource = ds;
                cmbBP.DisplayMember = "NAME_BP";
                cmbBP.ValueMember = "CODE_BP";
            }
        }
    }
}
