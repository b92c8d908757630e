/*
 * Builds and shows a consolidated report for a date range chosen on a fixed-size dialog. All the
 * work happens in btnView_Click, which reads the form's controls in a fixed order. It checks the
 * inputs, loads one of eight .frx templates from the Rep folder under the application directory,
 * and points the template's first connection at FStart.Gds._ConnectStr. It then builds two SQL
 * queries as strings and assigns them to the connection's first and second tables, sets display
 * parameters, and shows the report. Rep_SVD_Load limits both date pickers to the span from the
 * start of the previous year to the start of the next year.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace RR
{
  public class Rep_SVD : Form
  {
    /// <summary>
    /// Container for designer components; it is disposed together with the form in Dispose.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    private System.Windows.Forms.Button btnExit;
    private System.Windows.Forms.Button btnView;
    private System.Windows.Forms.DateTimePicker dt1;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.Label label2;
    private System.Windows.Forms.DateTimePicker dt2;
    private FastReport.Report report1;
    private System.Windows.Forms.Label label3;
    private System.Windows.Forms.GroupBox groupBox1;
    private System.Windows.Forms.RadioButton rBtnWithoutTr;
    private System.Windows.Forms.RadioButton rBtnWithTr;
    private System.Windows.Forms.GroupBox groupBox2;
    private System.Windows.Forms.RadioButton rBtn_1Y;
    private System.Windows.Forms.RadioButton rBtn_3Y;
    private System.Windows.Forms.GroupBox groupBox4;
    /// <summary>
    /// The five status boxes map in btnView_Click to ID_STATUS values: check1 is 4, check2 is 3,
    /// check3 is 2, check4 is 1 and check5 is 5.
    /// </summary>
    private System.Windows.Forms.CheckBox check2;
    private System.Windows.Forms.CheckBox check5;
    private System.Windows.Forms.CheckBox check1;
    private System.Windows.Forms.CheckBox check3;
    private System.Windows.Forms.CheckBox check4;
    private System.Windows.Forms.GroupBox groupBox3;
    private System.Windows.Forms.RadioButton rBtnWithOutName;
    private System.Windows.Forms.RadioButton rBtnWithName;
    private System.Windows.Forms.GroupBox groupBox5;
    private System.Windows.Forms.RadioButton rBtnWithColor;
    private System.Windows.Forms.RadioButton rBtnWithOutColor;
    private System.Windows.Forms.GroupBox groupBox6;
    private System.Windows.Forms.RadioButton rBtn_AllRR;
    private System.Windows.Forms.RadioButton rBtn_ValRR;

    /// <summary>
    /// Disposes designer components only when called from Dispose(), not from the finalizer, then
    /// lets the base Form release its handle.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Creates and places the controls. The defaults are check1, rBtnWithTr, rBtn_1Y,
    /// rBtnWithOutName, rBtnWithColor and rBtn_AllRR, so the first click on btnView already has one
    /// status and one choice in every option group. Each radio pair sits in its own GroupBox, so
    /// exactly one button of each pair is checked. btnExit is also the CancelButton, so Esc closes
    /// the dialog.
    /// </summary>
    private void InitializeComponent()
    {
      this.btnExit = new System.Windows.Forms.Button();
      this.btnView = new System.Windows.Forms.Button();
      this.dt1 = new System.Windows.Forms.DateTimePicker();
      this.label1 = new System.Windows.Forms.Label();
      this.label2 = new System.Windows.Forms.Label();
      this.dt2 = new System.Windows.Forms.DateTimePicker();
      this.report1 = new FastReport.Report();
      this.label3 = new System.Windows.Forms.Label();
      this.groupBox1 = new System.Windows.Forms.GroupBox();
      this.rBtnWithoutTr = new System.Windows.Forms.RadioButton();
      this.rBtnWithTr = new System.Windows.Forms.RadioButton();
      this.groupBox2 = new System.Windows.Forms.GroupBox();
      this.rBtn_1Y = new System.Windows.Forms.RadioButton();
      this.rBtn_3Y = new System.Windows.Forms.RadioButton();
      this.groupBox4 = new System.Windows.Forms.GroupBox();
      this.check2 = new System.Windows.Forms.CheckBox();
      this.check5 = new System.Windows.Forms.CheckBox();
      this.check1 = new System.Windows.Forms.CheckBox();
      this.check3 = new System.Windows.Forms.CheckBox();
      this.check4 = new System.Windows.Forms.CheckBox();
      this.groupBox3 = new System.Windows.Forms.GroupBox();
      this.rBtnWithOutName = new System.Windows.Forms.RadioButton();
      this.rBtnWithName = new System.Windows.Forms.RadioButton();
      this.groupBox5 = new System.Windows.Forms.GroupBox();
      this.rBtnWithColor = new System.Windows.Forms.RadioButton();
      this.rBtnWithOutColor = new System.Windows.Forms.RadioButton();
      this.groupBox6 = new System.Windows.Forms.GroupBox();
      this.rBtn_AllRR = new System.Windows.Forms.RadioButton();
      this.rBtn_ValRR = new System.Windows.Forms.RadioButton();
      ((System.ComponentModel.ISupportInitialize)(this.report1)).BeginInit();
      this.groupBox1.SuspendLayout();
      this.groupBox2.SuspendLayout();
      this.groupBox4.SuspendLayout();
      this.groupBox3.SuspendLayout();
      this.groupBox5.SuspendLayout();
      this.groupBox6.SuspendLayout();
      this.SuspendLayout();
      // 
      // btnExit
      // 
      this.btnExit.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.btnExit.Location = new System.Drawing.Point(354, 412);
      this.btnExit.Name = "btnExit";
      this.btnExit.Size = new System.Drawing.Size(71, 23);
      this.btnExit.TabIndex = 0;
      this.btnExit.Text = "Выход";
      this.btnExit.UseVisualStyleBackColor = true;
      this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
      // 
      // btnView
      // 
      this.btnView.Location = new System.Drawing.Point(9, 412);
      this.btnView.Name = "btnView";
      this.btnView.Size = new System.Drawing.Size(71, 23);
      this.btnView.TabIndex = 1;
      this.btnView.Text = "Просмотр";
      this.btnView.UseVisualStyleBackColor = true;
      this.btnView.Click += new System.EventHandler(this.btnView_Click);
      // 
      // dt1
      // 
      this.dt1.Location = new System.Drawing.Point(31, 49);
      this.dt1.Name = "dt1";
      this.dt1.Size = new System.Drawing.Size(156, 20);
      this.dt1.TabIndex = 2;
      // 
      // label1
      // 
      this.label1.AutoSize = true;
      this.label1.Location = new System.Drawing.Point(34, 35);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(116, 13);
      this.label1.TabIndex = 3;
      this.label1.Text = "Дата начала периода";
      // 
      // label2
      // 
      this.label2.AutoSize = true;
      this.label2.Location = new System.Drawing.Point(264, 35);
      this.label2.Name = "label2";
      this.label2.Size = new System.Drawing.Size(134, 13);
      this.label2.TabIndex = 5;
      this.label2.Text = "Дата окончания периода";
      // 
      // dt2
      // 
      this.dt2.Location = new System.Drawing.Point(257, 49);
      this.dt2.Name = "dt2";
      this.dt2.Size = new System.Drawing.Size(156, 20);
      this.dt2.TabIndex = 4;
      // 
      // report1
      // 
      this.report1.ReportResourceString = "\uFEFF<?xml version=\"1.0\" encoding=\"utf-8\"?>\r\n<Report ReportInfo.Created=\"12/04/2008 23:21:48\" ReportInfo.Modified=\"11/25/2009 19:57:34\" ReportInfo.CreatorVersion=\"1.2.42.0\">\r\n  <Dictionary/>\r\n</Report>\r\n";
      // 
      // label3
      // 
      this.label3.AutoSize = true;
      this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, (System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline), System.Drawing.GraphicsUnit.Point, ((byte)(204)));
      this.label3.Location = new System.Drawing.Point(58, 9);
      this.label3.Name = "label3";
      this.label3.Size = new System.Drawing.Size(314, 15);
      this.label3.TabIndex = 6;
      this.label3.Text = "Укажите даты ввода в действие для периода";
      // 
      // groupBox1
      // 
      this.groupBox1.Controls.Add(this.rBtnWithoutTr);
      this.groupBox1.Controls.Add(this.rBtnWithTr);
      this.groupBox1.Location = new System.Drawing.Point(222, 250);
      this.groupBox1.Name = "groupBox1";
      this.groupBox1.Size = new System.Drawing.Size(203, 73);
      this.groupBox1.TabIndex = 17;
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
      // groupBox2
      // 
      this.groupBox2.Controls.Add(this.rBtn_1Y);
      this.groupBox2.Controls.Add(this.rBtn_3Y);
      this.groupBox2.Location = new System.Drawing.Point(9, 250);
      this.groupBox2.Name = "groupBox2";
      this.groupBox2.Size = new System.Drawing.Size(206, 73);
      this.groupBox2.TabIndex = 18;
      this.groupBox2.TabStop = false;
      this.groupBox2.Text = "Тип отчета";
      // 
      // rBtn_1Y
      // 
      this.rBtn_1Y.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
      this.rBtn_1Y.AutoSize = true;
      this.rBtn_1Y.Checked = true;
      this.rBtn_1Y.Location = new System.Drawing.Point(6, 19);
      this.rBtn_1Y.Name = "rBtn_1Y";
      this.rBtn_1Y.Size = new System.Drawing.Size(90, 17);
      this.rBtn_1Y.TabIndex = 11;
      this.rBtn_1Y.TabStop = true;
      this.rBtn_1Y.Text = "Текущий год";
      this.rBtn_1Y.UseVisualStyleBackColor = true;
      // 
      // rBtn_3Y
      // 
      this.rBtn_3Y.AutoSize = true;
      this.rBtn_3Y.Location = new System.Drawing.Point(6, 42);
      this.rBtn_3Y.Name = "rBtn_3Y";
      this.rBtn_3Y.Size = new System.Drawing.Size(191, 17);
      this.rBtn_3Y.TabIndex = 10;
      this.rBtn_3Y.Text = "Текущий год и плановый период";
      this.rBtn_3Y.UseVisualStyleBackColor = true;
      // 
      // groupBox4
      // 
      this.groupBox4.Controls.Add(this.check2);
      this.groupBox4.Controls.Add(this.check5);
      this.groupBox4.Controls.Add(this.check1);
      this.groupBox4.Controls.Add(this.check3);
      this.groupBox4.Controls.Add(this.check4);
      this.groupBox4.Location = new System.Drawing.Point(9, 149);
      this.groupBox4.Name = "groupBox4";
      this.groupBox4.Size = new System.Drawing.Size(416, 95);
      this.groupBox4.TabIndex = 19;
      this.groupBox4.TabStop = false;
      this.groupBox4.Text = "Статусы РР, учитываемых в отчете";
      // 
      // check2
      // 
      this.check2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.check2.AutoSize = true;
      this.check2.Location = new System.Drawing.Point(10, 42);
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
      this.check5.Location = new System.Drawing.Point(270, 42);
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
      this.check1.Location = new System.Drawing.Point(10, 19);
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
      this.check3.Location = new System.Drawing.Point(10, 65);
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
      this.check4.Location = new System.Drawing.Point(270, 19);
      this.check4.Name = "check4";
      this.check4.Size = new System.Drawing.Size(76, 17);
      this.check4.TabIndex = 0;
      this.check4.Text = "Черновик";
      this.check4.UseVisualStyleBackColor = true;
      // 
      // groupBox3
      // 
      this.groupBox3.Controls.Add(this.rBtnWithOutName);
      this.groupBox3.Controls.Add(this.rBtnWithName);
      this.groupBox3.Location = new System.Drawing.Point(9, 329);
      this.groupBox3.Name = "groupBox3";
      this.groupBox3.Size = new System.Drawing.Size(206, 80);
      this.groupBox3.TabIndex = 20;
      this.groupBox3.TabStop = false;
      this.groupBox3.Text = "Параметры отображения отчета";
      // 
      // rBtnWithOutName
      // 
      this.rBtnWithOutName.AutoSize = true;
      this.rBtnWithOutName.Checked = true;
      this.rBtnWithOutName.Location = new System.Drawing.Point(6, 28);
      this.rBtnWithOutName.Name = "rBtnWithOutName";
      this.rBtnWithOutName.Size = new System.Drawing.Size(197, 17);
      this.rBtnWithOutName.TabIndex = 1;
      this.rBtnWithOutName.TabStop = true;
      this.rBtnWithOutName.Text = "Не показывать наименование БК";
      this.rBtnWithOutName.UseVisualStyleBackColor = true;
      // 
      // rBtnWithName
      // 
      this.rBtnWithName.AutoSize = true;
      this.rBtnWithName.Location = new System.Drawing.Point(6, 51);
      this.rBtnWithName.Name = "rBtnWithName";
      this.rBtnWithName.Size = new System.Drawing.Size(182, 17);
      this.rBtnWithName.TabIndex = 0;
      this.rBtnWithName.Text = "Показывать наименование БК";
      this.rBtnWithName.UseVisualStyleBackColor = true;
      // 
      // groupBox5
      // 
      this.groupBox5.Controls.Add(this.rBtnWithColor);
      this.groupBox5.Controls.Add(this.rBtnWithOutColor);
      this.groupBox5.Location = new System.Drawing.Point(222, 329);
      this.groupBox5.Name = "groupBox5";
      this.groupBox5.Size = new System.Drawing.Size(203, 80);
      this.groupBox5.TabIndex = 21;
      this.groupBox5.TabStop = false;
      this.groupBox5.Text = "Параметры отображения итоговых строк";
      // 
      // rBtnWithColor
      // 
      this.rBtnWithColor.AutoSize = true;
      this.rBtnWithColor.Checked = true;
      this.rBtnWithColor.Location = new System.Drawing.Point(6, 28);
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
      this.rBtnWithOutColor.Location = new System.Drawing.Point(6, 51);
      this.rBtnWithOutColor.Name = "rBtnWithOutColor";
      this.rBtnWithOutColor.Size = new System.Drawing.Size(92, 17);
      this.rBtnWithOutColor.TabIndex = 0;
      this.rBtnWithOutColor.Text = "Черно-белые";
      this.rBtnWithOutColor.UseVisualStyleBackColor = true;
      // 
      // groupBox6
      // 
      this.groupBox6.Controls.Add(this.rBtn_AllRR);
      this.groupBox6.Controls.Add(this.rBtn_ValRR);
      this.groupBox6.Location = new System.Drawing.Point(9, 75);
      this.groupBox6.Name = "groupBox6";
      this.groupBox6.Size = new System.Drawing.Size(416, 73);
      this.groupBox6.TabIndex = 22;
      this.groupBox6.TabStop = false;
      this.groupBox6.Text = "Тип РР, учитываемых в отчете";
      // 
      // rBtn_AllRR
      // 
      this.rBtn_AllRR.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
      this.rBtn_AllRR.AutoSize = true;
      this.rBtn_AllRR.Checked = true;
      this.rBtn_AllRR.Location = new System.Drawing.Point(6, 19);
      this.rBtn_AllRR.Name = "rBtn_AllRR";
      this.rBtn_AllRR.Size = new System.Drawing.Size(318, 17);
      this.rBtn_AllRR.TabIndex = 11;
      this.rBtn_AllRR.TabStop = true;
      this.rBtn_AllRR.Text = "Все РР (кроме РР по дополнительному финансированию)";
      this.rBtn_AllRR.UseVisualStyleBackColor = true;
      this.rBtn_AllRR.CheckedChanged += new System.EventHandler(this.rBtn_AllRR_CheckedChanged);
      // 
      // rBtn_ValRR
      // 
      this.rBtn_ValRR.AutoSize = true;
      this.rBtn_ValRR.Location = new System.Drawing.Point(6, 42);
      this.rBtn_ValRR.Name = "rBtn_ValRR";
      this.rBtn_ValRR.Size = new System.Drawing.Size(260, 17);
      this.rBtn_ValRR.TabIndex = 10;
      this.rBtn_ValRR.Text = "РР на финансирование в иностранной валюте";
      this.rBtn_ValRR.UseVisualStyleBackColor = true;
      this.rBtn_ValRR.CheckedChanged += new System.EventHandler(this.rBtn_ValRR_CheckedChanged);
      // 
      // Rep_SVD
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.CancelButton = this.btnExit;
      this.ClientSize = new System.Drawing.Size(437, 461);
      this.Controls.Add(this.groupBox6);
      this.Controls.Add(this.groupBox5);
      this.Controls.Add(this.groupBox3);
      this.Controls.Add(this.groupBox4);
      this.Controls.Add(this.groupBox2);
      this.Controls.Add(this.groupBox1);
      this.Controls.Add(this.label3);
      this.Controls.Add(this.label2);
      this.Controls.Add(this.dt2);
      this.Controls.Add(this.label1);
      this.Controls.Add(this.dt1);
      this.Controls.Add(this.btnView);
      this.Controls.Add(this.btnExit);
      this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
      this.MaximizeBox = false;
      this.MaximumSize = new System.Drawing.Size(443, 486);
      this.MinimizeBox = false;
      this.MinimumSize = new System.Drawing.Size(443, 486);
      this.Name = "Rep_SVD";
      this.ShowIcon = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      this.Text = "Сводный отчет";
      this.Load += new System.EventHandler(this.Rep_SVD_Load);
      ((System.ComponentModel.ISupportInitialize)(this.report1)).EndInit();
      this.groupBox1.ResumeLayout(false);
      this.groupBox1.PerformLayout();
      this.groupBox2.ResumeLayout(false);
      this.groupBox2.PerformLayout();
      this.groupBox4.ResumeLayout(false);
      this.groupBox4.PerformLayout();
      this.groupBox3.ResumeLayout(false);
      this.groupBox3.PerformLayout();
      this.groupBox5.ResumeLayout(false);
      this.groupBox5.PerformLayout();
      this.groupBox6.ResumeLayout(false);
      this.groupBox6.PerformLayout();
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    public Rep_SVD()
    {
      InitializeComponent();
    }

    /// <summary>
    /// Closes the dialog. The same button is wired as CancelButton with DialogResult.Cancel.
    /// </summary>
    private void btnExit_Click(object sender, EventArgs e)
    {
      this.Close();
    }

    private void btnView_Click(object sender, EventArgs e)
    {
      string sSQL;
      string sDateKINACH;
      string sDateKOKON;

      // A fresh Report is created on every click, so a template, SQL or parameters from an earlier
      // view never carry into the next one.
      FastReport.Report report;

      string SV_Name_Status;
      string SV_Status;

        // At least one status is required because SV_Status is pasted into every "ID_STATUS IN
        // (...)" clause below, and an empty list would give "IN ()".
        if ((this.check1.Checked == false) && (this.check2.Checked == false) && (this.check3.Checked == false) && (this.check4.Checked == false) && (this.check5.Checked == false))
        {
          MessageBox.Show("Необходимо указать один или несколько статусов РР!", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Hand);

          return;
        }

        // Only the date parts are compared, so equal start and end dates are accepted as a one-day
        // range.
        if (this.dt1.Value.Date > this.dt2.Value.Date)
        {
          MessageBox.Show("Дата окончания периода не может быть меньше даты начала периода", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Hand);

          return;
        }

        report = new FastReport.Report();

        // The template name is chosen from three radio pairs: one year or three years, with or
        // without the thousands split, and with or without names. Since each pair always has
        // exactly one button checked, exactly one of the four Load calls in the chosen branch
        // runs.
        if (this.rBtn_3Y.Checked == true)
        {
          if ((this.rBtnWithoutTr.Checked == true) && (this.rBtnWithName.Checked == true))
          {
            report.Load(Application.StartupPath + @"\Rep\SVD_3_YEAR_NAIMEN.frx");
          }
          if ((this.rBtnWithoutTr.Checked == true) && (this.rBtnWithName.Checked == false))
          {
            report.Load(Application.StartupPath + @"\Rep\SVD_3_YEAR.frx");
          }
          if ((this.rBtnWithoutTr.Checked == false) && (this.rBtnWithName.Checked == true))
          {
            report.Load(Application.StartupPath + @"\Rep\SVD_3_YEAR_NAIMEN_TRIADI.frx");
          }
          if ((this.rBtnWithoutTr.Checked == false) && (this.rBtnWithName.Checked == false))
          {
            report.Load(Application.StartupPath + @"\Rep\SVD_3_YEAR_TRIADI.frx");
          }
        }
        else
        {
          if ((this.rBtnWithoutTr.Checked == true) && (this.rBtnWithName.Checked == true))
          {
            report.Load(Application.StartupPath + @"\Rep\SVD_1_YEAR_NAIMEN.frx");
          }
          if ((this.rBtnWithoutTr.Checked == true) && (this.rBtnWithName.Checked == false))
          {
            report.Load(Application.StartupPath + @"\Rep\SVD_1_YEAR.frx");
          }
          if ((this.rBtnWithoutTr.Checked == false) && (this.rBtnWithName.Checked == true))
          {
            report.Load(Application.StartupPath + @"\Rep\SVD_1_YEAR_NAIMEN_TRIADI.frx");
          }
          if ((this.rBtnWithoutTr.Checked == false) && (this.rBtnWithName.Checked == false))
          {
            report.Load(Application.StartupPath + @"\Rep\SVD_1_YEAR_TRIADI.frx");
          }
        }

        // The template must define at least one connection holding two tables. Its stored
        // connection string is replaced by the application's one before any query runs.
        report.Dictionary.Connections[0].ConnectionString = FStart.Gds._ConnectStr;

        // The comma list for SQL and the readable caption are built in parallel, in the fixed
        // order check1 to check5. For example, with check1 and check3 ticked, SV_Status becomes
        // "4,2" and SV_Name_Status becomes "Подтверждено ФК, Сформировано".
        SV_Status = "";
        SV_Name_Status = "";
        if ((this.check1.Checked == true))
        {
          SV_Status = "4";
          SV_Name_Status = "Подтверждено ФК";
        }

        if ((this.check2.Checked == true))
        {
          if ((SV_Status == ""))
          {
            SV_Status = "3";
            SV_Name_Status = "Отправлено ФК";
          }
          else
          {
            SV_Status = SV_Status + ",3";
            SV_Name_Status = SV_Name_Status + ", Отправлено ФК";
          }
        }

        if ((this.check3.Checked == true))
        {
          if ((SV_Status == ""))
          {
            SV_Status = "2";
            SV_Name_Status = "Сформировано";
          }
          else
          {
            SV_Status = SV_Status + ",2";
            SV_Name_Status = SV_Name_Status + ", Сформировано";
          }
        }

        if ((this.check4.Checked == true))
        {
          if ((SV_Status == ""))
          {
            SV_Status = "1";
            SV_Name_Status = "Черновик";
          }
          else
          {
            SV_Status = SV_Status + ",1";
            SV_Name_Status = SV_Name_Status + ", Черновик";
          }
        }

        if ((this.check5.Checked == true))
        {
          if ((SV_Status == ""))
          {
            SV_Status = "5";
            SV_Name_Status = "Аннулировано ФК";
          }
          else
          {
            SV_Status = SV_Status + ",5";
            SV_Name_Status = SV_Name_Status + ", Аннулировано ФК";
          }
        }

        // Only the caption reflects the schedule-type choice; the status list is unchanged.
        if ((this.rBtn_ValRR.Checked == true))
        {
          SV_Name_Status = SV_Name_Status + " (финансирование в ин. валюте)";
        }

        // "MM/dd/yyyy" puts the month first, as the #...# date literals in the SQL expect. The
        // fr-FR culture keeps "/" as the separator whatever the machine's culture is, so the first
        // of December always renders as "12/01/" followed by the year.
        sDateKINACH = this.dt1.Value.ToString("MM/dd/yyyy", System.Globalization.CultureInfo.CreateSpecificCulture("fr-FR"));
        sDateKOKON = this.dt2.Value.ToString("MM/dd/yyyy", System.Globalization.CultureInfo.CreateSpecificCulture("fr-FR"));

        // Без наименований БК
        if ((this.rBtnWithName.Checked == false))
        {
          // Расходы
          sSQL = "SELECT S.CODE_RAZDEL, S.CODE_STATIA, S.CODE_VID, S.CODE_KOSGU, ";
          // The first query sums KU_ROW_BA amounts into K1..K3 and RR_ROW_BA amounts into R1..R3
          // per RAZDEL/STATIA/VID/KOSGU key. Each inner row carries zeros in the other side's
          // columns, so one SUM per column keeps the two sources apart within a shared group.
          sSQL = sSQL + "SUM(K_S1) AS K1, SUM(K_S2) AS K2, SUM(K_S3) AS K3, SUM(R_S1) AS R1, SUM(R_S2) AS R2, SUM(R_S3) AS R3, ";
          // MID splits the three-character KOSGU code into single characters CODE_KOSGU1..3, which
          // the template can group or print separately.
          sSQL = sSQL + "MID(S.CODE_KOSGU,1,1) as CODE_KOSGU1, MID(S.CODE_KOSGU,2,1) as CODE_KOSGU2, MID(S.CODE_KOSGU,3,1) as CODE_KOSGU3 ";
          sSQL = sSQL + "FROM ( ";
          // KU_ROW_BA rows have no KOSGU code of their own, so they take the constant '999'. Their
          // sums therefore form a separate group after the real KOSGU codes of the same
          // RAZDEL/STATIA/VID.
          sSQL = sSQL + "SELECT KR_BA.CODE_RAZDEL, KR_BA.CODE_STATIA, KR_BA.CODE_VID,  '999' as CODE_KOSGU, ";
          sSQL = sSQL + "KR_BA.BA_YEAR1 as K_S1, KR_BA.BA_YEAR2 as K_S2, KR_BA.BA_YEAR3 as K_S3, 0 as R_S1, 0 as R_S2, 0 as R_S3 ";
          sSQL = sSQL + "FROM KU_ROW_BA as KR_BA, KU_INFO ";
          // KU rows are kept when DATE_ACTIV_KU lies in the inclusive range from sDateKINACH to
          // sDateKOKON.
          sSQL = sSQL + "WHERE KR_BA.ID_KU = KU_INFO.ID_KU AND DATE_ACTIV_KU >= #" + sDateKINACH + "# AND DATE_ACTIV_KU <= #" + sDateKOKON + "# ";
          // UNION ALL keeps identical rows from the two sides. A plain UNION would merge equal
          // rows and understate the sums.
          sSQL = sSQL + "UNION ALL ";
          sSQL = sSQL + "SELECT RR_BA.CODE_RAZDEL, RR_BA.CODE_STATIA, RR_BA.CODE_VID,  RR_BA.CODE_KOSGU, ";
          sSQL = sSQL + "0 as K_S1, 0 as K_S2, 0 as K_S3, RR_BA.BA_YEAR1 as R_S1, RR_BA.BA_YEAR2 as R_S2, RR_BA.BA_YEAR3 as R_S3 ";
          sSQL = sSQL + "FROM RR_ROW_BA as RR_BA, RR_INFO ";
          // "All" excludes CODE_TYPE_RR '05'. The other choice keeps only type '01'.
          if ((this.rBtn_AllRR.Checked == true))
          {
            sSQL = sSQL + "WHERE RR_BA.ID_RR = RR_INFO.ID_RR AND RR_INFO.CODE_TYPE_RR <> '05' AND RR_INFO.ID_STATUS IN (" + SV_Status + ") AND ";
          }
          else
          {
            sSQL = sSQL + "WHERE RR_BA.ID_RR = RR_INFO.ID_RR AND RR_INFO.CODE_TYPE_RR = '01' AND RR_INFO.ID_STATUS IN (" + SV_Status + ") AND ";
          }
          // An RR row counts if either of its two activation dates falls inside the inclusive
          // range.
          sSQL = sSQL + "((DATE_ACTIV_RR >= #" + sDateKINACH + "# AND DATE_ACTIV_RR <= #" + sDateKOKON + "#) OR ";
          sSQL = sSQL + "(DATE_ACTIV_BA >= #" + sDateKINACH + "# AND DATE_ACTIV_BA <= #" + sDateKOKON + "#)) ";
          sSQL = sSQL + ") AS S ";

          // For the foreign-currency choice, the whole union, KU rows included, is limited to
          // RAZDEL+STATIA+VID keys that appear in type '01' RR rows passing the same status and
          // date filters. The key is matched as one string made by joining the three codes with +.
          if ((this.rBtn_ValRR.Checked == true))
          {
            sSQL = sSQL + " WHERE S.CODE_RAZDEL+S.CODE_STATIA+S.CODE_VID IN ";
            sSQL = sSQL + "(SELECT RR_BA.CODE_RAZDEL+RR_BA.CODE_STATIA+RR_BA.CODE_VID ";
            sSQL = sSQL + "FROM RR_ROW_BA as RR_BA, RR_INFO ";
            sSQL = sSQL + "WHERE RR_BA.ID_RR = RR_INFO.ID_RR AND RR_INFO.CODE_TYPE_RR = '01' AND RR_INFO.ID_STATUS IN (" + SV_Status + ") AND ";
            sSQL = sSQL + "((DATE_ACTIV_RR >= #" + sDateKINACH + "# AND DATE_ACTIV_RR <= #" + sDateKOKON + "#) OR ";
            sSQL = sSQL + "(DATE_ACTIV_BA >= #" + sDateKINACH + "# AND DATE_ACTIV_BA <= #" + sDateKOKON + "#)) ) ";
          }

          sSQL = sSQL + "GROUP BY  S.CODE_RAZDEL, S.CODE_STATIA, S.CODE_VID, S.CODE_KOSGU ";
          sSQL = sSQL + "ORDER BY  S.CODE_RAZDEL, S.CODE_STATIA, S.CODE_VID, S.CODE_KOSGU ";

          // Table 0 of the template receives the aggregated query for KU_ROW_BA and RR_ROW_BA.
          report.Dictionary.Connections[0].Tables[0].SelectCommand = sSQL;

          sSQL = "";

          // The second query has the same shape as the first, but reads KU_ROW_LBO and RR_ROW_LBO.
          // Here the KU side supplies its own CODE_KOSGU instead of '999'.
          sSQL = "SELECT S.CODE_RAZDEL, S.CODE_STATIA, S.CODE_VID, S.CODE_KOSGU, SUM(K_S1) AS K1, ";
          sSQL = sSQL + "SUM(K_S2) AS K2, SUM(K_S3) AS K3, SUM(R_S1) AS R1, SUM(R_S2) AS R2, SUM(R_S3) AS R3,  ";
          sSQL = sSQL + "MID(S.CODE_KOSGU,1,1) as CODE_KOSGU1, MID(S.CODE_KOSGU,2,1) as CODE_KOSGU2, MID(S.CODE_KOSGU,3,1) as CODE_KOSGU3 ";
          // The derived table is written as "[ ... ]. AS S", the Access bracket form. The first
          // query uses ordinary parentheses for the same purpose.
          sSQL = sSQL + "FROM [ ";
          sSQL = sSQL + "SELECT KR_LBO.CODE_RAZDEL, KR_LBO.CODE_STATIA, KR_LBO.CODE_VID, KR_LBO.CODE_KOSGU, ";
          sSQL = sSQL + "KR_LBO.LBO_YEAR1 as K_S1, KR_LBO.LBO_YEAR2 as K_S2, KR_LBO.LBO_YEAR3 as K_S3, 0 as R_S1, 0 as R_S2, 0 as R_S3 ";
          sSQL = sSQL + "FROM KU_ROW_LBO as KR_LBO, KU_INFO ";
          sSQL = sSQL + "WHERE KR_LBO.ID_KU = KU_INFO.ID_KU AND DATE_ACTIV_KU >= #" + sDateKINACH + "# AND DATE_ACTIV_KU <= #" + sDateKOKON + "# ";
          sSQL = sSQL + "UNION ALL ";
          sSQL = sSQL + "SELECT RR_LBO.CODE_RAZDEL, RR_LBO.CODE_STATIA, RR_LBO.CODE_VID,  RR_LBO.CODE_KOSGU, ";
          sSQL = sSQL + "0 as K_S1, 0 as K_S2, 0 as K_S3, RR_LBO.LBO_YEAR1 as R_S1, RR_LBO.LBO_YEAR2 as R_S2, RR_LBO.LBO_YEAR3 as R_S3 ";
          sSQL = sSQL + "FROM RR_ROW_LBO as RR_LBO, RR_INFO ";
          // The schedule-type filter here matches the first query, so both tables cover the same
          // set of schedules.
          if ((this.rBtn_AllRR.Checked == true))
          {
            sSQL = sSQL + "WHERE RR_LBO.ID_RR = RR_INFO.ID_RR AND RR_INFO.CODE_TYPE_RR <> '05' AND RR_INFO.ID_STATUS IN (" + SV_Status + ") AND ";
          }
          else
          {
            sSQL = sSQL + "WHERE RR_LBO.ID_RR = RR_INFO.ID_RR AND RR_INFO.CODE_TYPE_RR = '01' AND RR_INFO.ID_STATUS IN (" + SV_Status + ") AND ";
          }
          sSQL = sSQL + "((DATE_ACTIV_RR >= #" + sDateKINACH + "# AND DATE_ACTIV_RR <= #" + sDateKOKON + "#) OR ";
          sSQL = sSQL + "(DATE_ACTIV_BA >= #" + sDateKINACH + "# AND DATE_ACTIV_BA <= #" + sDateKOKON + "#)) ";
          sSQL = sSQL + "]. AS S ";
          // This restriction follows the pattern of the first query, applied to RR_ROW_LBO rows.
          if ((this.rBtn_ValRR.Checked == true))
          {
            sSQL = sSQL + " WHERE S.CODE_RAZDEL+S.CODE_STATIA+S.CODE_VID IN ";
            sSQL = sSQL + "(SELECT RR_LBO.CODE_RAZDEL+RR_LBO.CODE_STATIA+RR_LBO.CODE_VID ";
            sSQL = sSQL + "FROM RR_ROW_LBO as RR_LBO, RR_INFO ";
            sSQL = sSQL + "WHERE RR_LBO.ID_RR = RR_INFO.ID_RR AND RR_INFO.CODE_TYPE_RR = '01' AND RR_INFO.ID_STATUS IN (" + SV_Status + ") AND ";
            sSQL = sSQL + "((DATE_ACTIV_RR >= #" + sDateKINACH + "# AND DATE_ACTIV_RR <= #" + sDateKOKON + "#) OR ";
            sSQL = sSQL + "(DATE_ACTIV_BA >= #" + sDateKINACH + "# AND DATE_ACTIV_BA <= #" + sDateKOKON + "#)) ) ";
          }

          sSQL = sSQL + "GROUP BY  S.CODE_RAZDEL, S.CODE_STATIA, S.CODE_VID, S.CODE_KOSGU ";
          sSQL = sSQL + "ORDER BY  S.CODE_RAZDEL, S.CODE_STATIA, S.CODE_VID, S.CODE_KOSGU ";

          // Table 1 of the template receives the query for KU_ROW_LBO and RR_ROW_LBO.
          report.Dictionary.Connections[0].Tables[1].SelectCommand = sSQL;


        }
        else
        {
          // Расходы
          sSQL = "SELECT D.*, KLK_RAZDEL.F_NAME_RAZDEL, KLK_STATIA.F_NAME_STATIA, KLK_VID.F_NAME_VID,KOSGU.F_NAME_KOSGU  ";
          // The named variant wraps the same aggregation as derived table D and attaches names by
          // LEFT JOIN. The nested parentheses around each join are the form Access SQL requires
          // when several joins are chained.
          sSQL = sSQL + "FROM ( ";
          sSQL = sSQL + "  ( ( (SELECT S.CODE_RAZDEL, S.CODE_STATIA, S.CODE_VID, S.CODE_KOSGU,  ";
          sSQL = sSQL + "   SUM(K_S1) AS K1, SUM(K_S2) AS K2, SUM(K_S3) AS K3, SUM(R_S1) AS R1, SUM(R_S2) AS R2, SUM(R_S3) AS R3,  ";
          sSQL = sSQL + "   MID(S.CODE_KOSGU,1,1) as CODE_KOSGU1, MID(S.CODE_KOSGU,2,1) as CODE_KOSGU2, MID(S.CODE_KOSGU,3,1) as CODE_KOSGU3  ";
          sSQL = sSQL + "   FROM (  ";
          sSQL = sSQL + "      SELECT KR_BA.CODE_RAZDEL, KR_BA.CODE_STATIA, KR_BA.CODE_VID,  '999' as CODE_KOSGU, KR_BA.BA_YEAR1 as K_S1, KR_BA.BA_YEAR2 as K_S2, KR_BA.BA_YEAR3 as K_S3, 0 as R_S1, 0 as R_S2, 0 as R_S3  ";
          sSQL = sSQL + "      FROM KU_ROW_BA as KR_BA, KU_INFO WHERE KR_BA.ID_KU = KU_INFO.ID_KU AND DATE_ACTIV_KU >= #" + sDateKINACH + "# AND DATE_ACTIV_KU <= #" + sDateKOKON + "#  ";
          sSQL = sSQL + "      UNION ALL  ";
          sSQL = sSQL + "      SELECT RR_BA.CODE_RAZDEL, RR_BA.CODE_STATIA, RR_BA.CODE_VID,  RR_BA.CODE_KOSGU, 0 as K_S1, 0 as K_S2, 0 as K_S3, RR_BA.BA_YEAR1 as R_S1, RR_BA.BA_YEAR2 as R_S2, RR_BA.BA_YEAR3 as R_S3  ";
          if ((this.rBtn_AllRR.Checked == true))
          {
            sSQL = sSQL + "      FROM RR_ROW_BA as RR_BA, RR_INFO WHERE RR_BA.ID_RR = RR_INFO.ID_RR AND RR_INFO.CODE_TYPE_RR <> '05' AND RR_INFO.ID_STATUS IN (" + SV_Status + ") AND  ";
          }
          else
          {
            sSQL = sSQL + "      FROM RR_ROW_BA as RR_BA, RR_INFO WHERE RR_BA.ID_RR = RR_INFO.ID_RR AND RR_INFO.CODE_TYPE_RR = '01' AND RR_INFO.ID_STATUS IN (" + SV_Status + ") AND  ";
          }
          sSQL = sSQL + "      ((DATE_ACTIV_RR >= #" + sDateKINACH + "# AND DATE_ACTIV_RR <= #" + sDateKOKON + "#) OR (DATE_ACTIV_BA >= #" + sDateKINACH + "# AND DATE_ACTIV_BA <= #" + sDateKOKON + "#))  ";
          sSQL = sSQL + "     ) AS S  ";

          // The foreign-currency restriction is applied inside D before grouping, exactly as in
          // the unnamed query.
          if ((this.rBtn_ValRR.Checked == true))
          {
            sSQL = sSQL + " WHERE S.CODE_RAZDEL+S.CODE_STATIA+S.CODE_VID IN ";
            sSQL = sSQL + "(SELECT RR_BA.CODE_RAZDEL+RR_BA.CODE_STATIA+RR_BA.CODE_VID ";
            sSQL = sSQL + "FROM RR_ROW_BA as RR_BA, RR_INFO ";
            sSQL = sSQL + "WHERE RR_BA.ID_RR = RR_INFO.ID_RR AND RR_INFO.CODE_TYPE_RR = '01' AND RR_INFO.ID_STATUS IN (" + SV_Status + ") AND ";
            sSQL = sSQL + "((DATE_ACTIV_RR >= #" + sDateKINACH + "# AND DATE_ACTIV_RR <= #" + sDateKOKON + "#) OR ";
            sSQL = sSQL + "(DATE_ACTIV_BA >= #" + sDateKINACH + "# AND DATE_ACTIV_BA <= #" + sDateKOKON + "#)) ) ";
          }

          sSQL = sSQL + "   GROUP BY  S.CODE_RAZDEL, S.CODE_STATIA, S.CODE_VID, S.CODE_KOSGU  ";
          sSQL = sSQL + "   ORDER BY  S.CODE_RAZDEL, S.CODE_STATIA, S.CODE_VID, S.CODE_KOSGU  ";
          // SIGN_DELETE = 'W' sits in the ON clause rather than in WHERE. A code without a
          // matching 'W' directory row therefore keeps its sums and only gets a null name.
          sSQL = sSQL + ") as D LEFT JOIN KLK_RAZDEL ON (D.CODE_RAZDEL = KLK_RAZDEL.CODE_RAZDEL AND KLK_RAZDEL.SIGN_DELETE = 'W'))  ";
          sSQL = sSQL + "LEFT JOIN KLK_STATIA ON (D.CODE_STATIA = KLK_STATIA.CODE_STATIA AND KLK_STATIA.SIGN_DELETE = 'W'))  ";
          sSQL = sSQL + "LEFT JOIN KLK_VID ON  (D.CODE_VID = KLK_VID.CODE_VID AND KLK_VID.SIGN_DELETE = 'W')) ";
          // KOSGU names come from a lookup that adds a '999' row with a blank name, so the KU rows
          // coded '999' above also find a match.
          sSQL = sSQL + "LEFT JOIN  ";
          sSQL = sSQL + "(SELECT c.CODE_KOSGU, c.F_NAME_KOSGU, c.SIGN_DELETE  ";
          sSQL = sSQL + "   FROM ( ";
          sSQL = sSQL + "      SELECT CODE_KOSGU, F_NAME_KOSGU, SIGN_DELETE  ";
          sSQL = sSQL + "      FROM KLK_KOSGU   ";
          sSQL = sSQL + "      UNION ALL  ";
          // This SELECT over KLK_KOSGU yields one '999' row per directory row. The GROUP BY below
          // collapses them, together with any exact duplicates, to a single entry per code, name
          // and flag.
          sSQL = sSQL + "      SELECT '999' as CODE_KOSGU, ' ' as F_NAME_KOSGU, 'W' as SIGN_DELETE  ";
          sSQL = sSQL + "      FROM KLK_KOSGU ";
          sSQL = sSQL + "   ) as c  ";
          sSQL = sSQL + "   GROUP BY c.CODE_KOSGU, c.F_NAME_KOSGU, c.SIGN_DELETE ";
          sSQL = sSQL + ") as KOSGU ON (D.CODE_KOSGU = KOSGU.CODE_KOSGU AND KOSGU.SIGN_DELETE = 'W' ) ";
          sSQL = sSQL + "ORDER BY D.CODE_RAZDEL, D.CODE_STATIA, D.CODE_VID, D.CODE_KOSGU ";

          // In the named variant, table 0 receives the query for KU_ROW_BA and RR_ROW_BA with
          // names attached.
          report.Dictionary.Connections[0].Tables[0].SelectCommand = sSQL;

          sSQL = "";

          // The second named query joins KLK_KOSGU directly with no added '999' row. Its KU rows
          // carry real KOSGU codes from KU_ROW_LBO.
          sSQL = "SELECT D.*, KLK_RAZDEL.F_NAME_RAZDEL, KLK_STATIA.F_NAME_STATIA, KLK_VID.F_NAME_VID,KOSGU.F_NAME_KOSGU  ";
          sSQL = sSQL + "FROM ( ";
          sSQL = sSQL + "   ((( SELECT S.CODE_RAZDEL, S.CODE_STATIA, S.CODE_VID, S.CODE_KOSGU,  ";
          sSQL = sSQL + "   SUM(K_S1) AS K1, SUM(K_S2) AS K2, SUM(K_S3) AS K3, SUM(R_S1) AS R1, SUM(R_S2) AS R2, SUM(R_S3) AS R3,   ";
          sSQL = sSQL + "   MID(S.CODE_KOSGU,1,1) as CODE_KOSGU1, MID(S.CODE_KOSGU,2,1) as CODE_KOSGU2, MID(S.CODE_KOSGU,3,1) as CODE_KOSGU3  ";
          sSQL = sSQL + "   FROM (  ";
          sSQL = sSQL + "      SELECT KR_LBO.CODE_RAZDEL, KR_LBO.CODE_STATIA, KR_LBO.CODE_VID, KR_LBO.CODE_KOSGU,  ";
          sSQL = sSQL + "      KR_LBO.LBO_YEAR1 as K_S1, KR_LBO.LBO_YEAR2 as K_S2, KR_LBO.LBO_YEAR3 as K_S3, 0 as R_S1, 0 as R_S2, 0 as R_S3  ";
          sSQL = sSQL + "      FROM KU_ROW_LBO as KR_LBO, KU_INFO  ";
          sSQL = sSQL + "      WHERE KR_LBO.ID_KU = KU_INFO.ID_KU AND DATE_ACTIV_KU >= #" + sDateKINACH + "# AND DATE_ACTIV_KU <= #" + sDateKOKON + "#  ";
          sSQL = sSQL + "      UNION ALL  ";
          sSQL = sSQL + "      SELECT RR_LBO.CODE_RAZDEL, RR_LBO.CODE_STATIA, RR_LBO.CODE_VID,  RR_LBO.CODE_KOSGU,  ";
          sSQL = sSQL + "      0 as K_S1, 0 as K_S2, 0 as K_S3, RR_LBO.LBO_YEAR1 as R_S1, RR_LBO.LBO_YEAR2 as R_S2, RR_LBO.LBO_YEAR3 as R_S3  ";
          sSQL = sSQL + "      FROM RR_ROW_LBO as RR_LBO, RR_INFO  ";
          if ((this.rBtn_AllRR.Checked == true))
          {
            sSQL = sSQL + "      WHERE RR_LBO.ID_RR = RR_INFO.ID_RR AND RR_INFO.CODE_TYPE_RR <> '05' AND RR_INFO.ID_STATUS IN (" + SV_Status + ") AND  ";
          }
          else
          {
            sSQL = sSQL + "      WHERE RR_LBO.ID_RR = RR_INFO.ID_RR AND RR_INFO.CODE_TYPE_RR = '01' AND RR_INFO.ID_STATUS IN (" + SV_Status + ") AND  ";
          }
          sSQL = sSQL + "      ((DATE_ACTIV_RR >= #" + sDateKINACH + "# AND DATE_ACTIV_RR <= #" + sDateKOKON + "#) OR  ";
          sSQL = sSQL + "      (DATE_ACTIV_BA >= #" + sDateKINACH + "# AND DATE_ACTIV_BA <= #" + sDateKOKON + "#))  ";
          sSQL = sSQL + "   ) AS S  ";
          if ((this.rBtn_ValRR.Checked == true))
          {
            sSQL = sSQL + " WHERE S.CODE_RAZDEL+S.CODE_STATIA+S.CODE_VID IN ";
            sSQL = sSQL + "(SELECT RR_LBO.CODE_RAZDEL+RR_LBO.CODE_STATIA+RR_LBO.CODE_VID ";
            sSQL = sSQL + "FROM RR_ROW_LBO as RR_LBO, RR_INFO ";
            sSQL = sSQL + "WHERE RR_LBO.ID_RR = RR_INFO.ID_RR AND RR_INFO.CODE_TYPE_RR = '01' AND RR_INFO.ID_STATUS IN (" + SV_Status + ") AND ";
            sSQL = sSQL + "((DATE_ACTIV_RR >= #" + sDateKINACH + "# AND DATE_ACTIV_RR <= #" + sDateKOKON + "#) OR ";
            sSQL = sSQL + "(DATE_ACTIV_BA >= #" + sDateKINACH + "# AND DATE_ACTIV_BA <= #" + sDateKOKON + "#)) ) ";
          }

          sSQL = sSQL + "   GROUP BY  S.CODE_RAZDEL, S.CODE_STATIA, S.CODE_VID, S.CODE_KOSGU  ";
          sSQL = sSQL + "   ORDER BY  S.CODE_RAZDEL, S.CODE_STATIA, S.CODE_VID, S.CODE_KOSGU  ";
          sSQL = sSQL + ") as D LEFT JOIN KLK_RAZDEL ON (D.CODE_RAZDEL = KLK_RAZDEL.CODE_RAZDEL AND KLK_RAZDEL.SIGN_DELETE = 'W'))  ";
          sSQL = sSQL + "LEFT JOIN KLK_STATIA ON (D.CODE_STATIA = KLK_STATIA.CODE_STATIA AND KLK_STATIA.SIGN_DELETE = 'W')) ";
          sSQL = sSQL + "LEFT JOIN KLK_VID ON (D.CODE_VID = KLK_VID.CODE_VID AND KLK_VID.SIGN_DELETE = 'W')) ";
          sSQL = sSQL + "LEFT JOIN KLK_KOSGU as KOSGU ON (D.CODE_KOSGU = KOSGU.CODE_KOSGU AND KOSGU.SIGN_DELETE = 'W') ";

          sSQL = sSQL + "ORDER BY D.CODE_RAZDEL, D.CODE_STATIA, D.CODE_VID, D.CODE_KOSGU ";

          // In the named variant, table 1 receives the query for KU_ROW_LBO and RR_ROW_LBO with
          // names attached.
          report.Dictionary.Connections[0].Tables[1].SelectCommand = sSQL;
        }

        // The report parameters show the period in day.month.year form. This is separate from the
        // month-first strings used inside the SQL.
        report.SetParameterValue("Date1", this.dt1.Value.ToString("dd.MM.yyyy", System.Globalization.CultureInfo.CreateSpecificCulture("fr-FR")));
        report.SetParameterValue("Date2", this.dt2.Value.ToString("dd.MM.yyyy", System.Globalization.CultureInfo.CreateSpecificCulture("fr-FR")));
        // Name_Status carries the caption built above, including the foreign-currency suffix when
        // that option was chosen.
        report.SetParameterValue("Name_Status", SV_Name_Status);

        // Prz_Color is passed as text: "2" for black-and-white total rows and "1" for colored
        // ones. The template must declare Date1, Date2, Name_Status and Prz_Color.
        if (this.rBtnWithOutColor.Checked == true)
        {
          report.SetParameterValue("Prz_Color", "2");
        }
        else
        {
          report.SetParameterValue("Prz_Color", "1");
        }

        // Отображаем ОТЧЕТ
        report.Show();
        report.Dispose();
    }

    #region Загрузка формы
    /// <summary>
    /// DateTime.Parse reads "01.01.yyyy" and "01.12.yyyy" under the current culture, so day-first
    /// parsing is assumed. The limits run from the start of the previous year to the start of the
    /// next year. The chosen values, the first of December of the previous year and today, always
    /// lie inside them, so the pickers accept them.
    /// </summary>
    private void Rep_SVD_Load(object sender, EventArgs e)
    {
      //Устанавливаем минимальную дату за предыдущий год
      dt1.MinDate = DateTime.Parse(@"01.01." + (DateTime.Now.Year - 1).ToString("0000"));
      //Устанавливаем максимальную дату за год cледующий за текущим годом;
      dt1.MaxDate = DateTime.Parse(@"01.01." + (DateTime.Now.Year + 1).ToString("0000"));

      // dt2 gets the same limits as dt1, so any start and end the user can pick come from the same
      // span.
      dt2.MinDate = DateTime.Parse(@"01.01." + (DateTime.Now.Year - 1).ToString("0000"));
      dt2.MaxDate = DateTime.Parse(@"01.01." + (DateTime.Now.Year + 1).ToString("0000"));

      //Устанавливаем дату начала периода
      dt1.Value = DateTime.Parse(@"01.12." + (DateTime.Now.Year - 1).ToString("0000"));
      //Устанавливаем дату конца периода
      dt2.Value = DateTime.Now.Date;
    }
    #endregion Загрузка формы

    private void rBtn_AllRR_CheckedChanged(object sender, EventArgs e)
    {

    }

    private void rBtn_ValRR_CheckedChanged(object sender, EventArgs e)
    {

    }
    }
}
