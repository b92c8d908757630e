/*
 * Shows a dialog that collects report options and, when the view button is clicked, loads one of
 * two FastReport templates. It then replaces the template's first table query with a Jet SQL query
 * built from those options, sets the display parameters and previews the report. On load the form
 * limits both date pickers to a window around the current year. It also fills the classification
 * combo with every distinct code combination found in the limit and allocation rows, with an "all"
 * entry at the top. The view handler later cuts the combo string back into four codes at fixed
 * positions, so the load query's spacing and those substring offsets must stay in step.
 */
using System;
using System.Data;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data.OleDb;
using System.Globalization;

using FastReport;

namespace RR
{
	/// <summary>
	/// Summary description for Rep_BK.
	/// </summary>
	public class Rep_BK : System.Windows.Forms.Form
	{
		private System.Windows.Forms.GroupBox groupBox3;
		/// <summary>
		/// Checked by default. When checked, the report is built per unit (BK.frx) and the sort
		/// group is enabled; rBtnRR switches to the per-schedule template and query.
		/// </summary>
		private System.Windows.Forms.RadioButton rBtnBP;
		private System.Windows.Forms.RadioButton rBtnRR;
		private System.Windows.Forms.GroupBox groupBox4;
		/// <summary>
		/// Together with check1 through check5, these boxes map to schedule status codes in the IN
		/// list: check1→4, check2→3, check3→2, check4→1, check5→5. At least one must be checked
		/// before a report is built.
		/// </summary>
		private System.Windows.Forms.CheckBox check2;
		private System.Windows.Forms.CheckBox check5;
		private System.Windows.Forms.CheckBox check1;
		private System.Windows.Forms.CheckBox check3;
		private System.Windows.Forms.CheckBox check4;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.DateTimePicker dt2;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.DateTimePicker dt1;
		private System.Windows.Forms.Button btnView;
		private System.Windows.Forms.Button btnExit;
		private System.Windows.Forms.GroupBox groupBox1;
		/// <summary>
		/// Chooses between two ORDER BY sequences in the per-unit query: by unit code first, or
		/// (rBtnSRR) with CODE_TOFK moved ahead of the unit columns.
		/// </summary>
		private System.Windows.Forms.RadioButton rBtnSBP;
		private System.Windows.Forms.RadioButton rBtnSRR;
		private System.Windows.Forms.GroupBox groupBox2;
		/// <summary>
		/// Together with rBtnAll and rBtnWithoutDF, this selects how CODE_TYPE_RR '05' rows are
		/// filtered. rBtnAll adds no condition.
		/// </summary>
		private System.Windows.Forms.RadioButton rBtnOnlyDF;
		private System.Windows.Forms.RadioButton rBtnAll;
		private System.Windows.Forms.RadioButton rBtnWithoutDF;
		private System.Windows.Forms.Label label4;
		/// <summary>
		/// Each item is "RAZDEL  STATIA  VID  KOSGU", with two spaces between codes, or the literal
		/// "Все" meaning no code filter.
		/// </summary>
		private System.Windows.Forms.ComboBox cmbBK;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public Rep_BK()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		private void btnExit_Click(object sender, System.EventArgs e)
		{
			// btnExit also has DialogResult Cancel, so a modal caller receives Cancel.
			this.Close();
		
		}

		private void btnView_Click(object sender, System.EventArgs e)
		{
			// Both checks run before anything is loaded, so an invalid choice shows a message and
			// leaves the form open.
			if (this.check1.Checked == false && this.check2.Checked == false && this.check3.Checked == false && 
				this.check4.Checked == false && this.check5.Checked == false)
			{
				MessageBox.Show("Необходимо указать один или несколько статусов РР!","Внимание!",MessageBoxButtons.OK,MessageBoxIcon.Stop);
				return;
			}
			// Only the date parts are compared, so an equal start and end day is accepted as a
			// one-day period.
			if (this.dt1.Value.Date > this.dt2.Value.Date)
			{
				MessageBox.Show("Дата окончания периода не может быть меньше даты начала периода","Внимание!",MessageBoxButtons.OK,MessageBoxIcon.Stop);
				return;
			}
			
			FastReport.Report rep = new FastReport.Report();
			// The template choice must match the query built below. Each template binds to the
			// column set of its own query, and the per-schedule one adds NUM_RR and DATE_ACTIV_RR.
			if (this.rBtnBP.Checked == true)
			{
				rep.Load(System.Windows.Forms.Application.StartupPath+@"\Rep\BK.frx");
			}
			else 
			{
				rep.Load(System.Windows.Forms.Application.StartupPath+@"\Rep\BK_RR.frx");
			}
			// Overrides whatever connection the template file stores with the connection string
			// held by FStart.Gds, so the template's first connection must be the one its table
			// uses.
			rep.Dictionary.Connections[0].ConnectionString = FStart.Gds._ConnectStr;

			// SS collects the comma-separated status codes for the SQL IN list, and StatusRR
			// collects the matching captions for the report header. Both are appended in the order
			// check1..check5. For example, check1 plus check3 gives "4,2" and two captions joined
			// by ", ".
			string SS = "";
			string StatusRR = "";
			if (this.check1.Checked == true) 
			{
				SS = "4";
				StatusRR = "Подтверждено ФК";
			}
			if (this.check2.Checked == true) 
			{
				if (SS == "")
				{
					SS = "3";
					StatusRR = "Отправлено ФК";
				}
				else 
				{
					SS = SS + ",3";
					StatusRR = StatusRR + ", Отправлено ФК";
				}
			}
			if (this.check3.Checked == true) 
			{
				if (SS == "")
				{
					SS = "2";
					StatusRR = "Сформировано";
				}
				else 
				{
					SS = SS + ",2";
					StatusRR = StatusRR + ", Сформировано";
				}
			}
			if (this.check4.Checked == true) 
			{
				if (SS == "")
				{
					SS = "1";
					StatusRR = "Черновик";
				}
				else 
				{
					SS = SS + ",1";
					StatusRR = StatusRR + ", Черновик";
				}
			}
			if (this.check5.Checked == true) 
			{
				if (SS == "")
				{
					SS = "5";
					StatusRR = "Аннулировано ФК";
				}
				else 
				{
					SS = SS + ",5";
					StatusRR = StatusRR + ", Аннулировано ФК";
				}
			}

			// Jet date literals between # signs are read as month/day/year. The fr-FR culture is
			// passed because the "/" in a custom format is replaced by the culture's date
			// separator, which is "/" there. Day 1 of month 12 therefore becomes 12/01 followed by
			// the four-digit year, whatever the machine's own culture is.
			string D1 = this.dt1.Value.ToString("MM/dd/yyyy",System.Globalization.CultureInfo.CreateSpecificCulture("fr-FR"));
			string D2 = this.dt2.Value.ToString("MM/dd/yyyy",System.Globalization.CultureInfo.CreateSpecificCulture("fr-FR"));

			string S="";
			if (this.rBtnBP.Checked == true)
			{
				// The outer query sums a derived table that stacks limit rows (LBO) and allocation
				// rows (BA). Each half puts zeros in the other half's amount columns, so one GROUP
				// BY row carries both totals.
				S = @"SELECT SS.CODE_BP, SS.S_NAME_BP, SS.CODE_TOFK, SS.NUM_ACCOUNT_BP,  ";		
				S = S + "SS.CODE_RAZDEL, SS.CODE_STATIA, SS.CODE_VID, SS.CODE_KOSGU,  ";	
				S = S + "SUM(SS.LBO_YEAR1) AS LBO1, SUM(SS.LBO_YEAR2) AS LBO2, SUM(SS.LBO_YEAR3) AS LBO3,  ";
				S = S + "SUM(SS.BA_YEAR1) AS BA1, SUM(SS.BA_YEAR2) AS BA2, SUM(SS.BA_YEAR3) AS BA3 ";
				S = S + "FROM  ";
				// The square bracket followed by a period and an alias is Jet's derived-table
				// syntax. The inner query joins unit, TOFK, schedule header and line tables with
				// WHERE equalities, which drops lines whose header lacks a matching unit or TOFK.
				S = S + "[SELECT SPR_BP.CODE_BP, SPR_BP.S_NAME_BP, SPR_TOFK.CODE_TOFK, RR_INFO.NUM_ACCOUNT_BP, RR_INFO.ID_RR, ";
				S = S + "RR_ROW_LBO.CODE_RAZDEL, RR_ROW_LBO.CODE_STATIA, RR_ROW_LBO.CODE_VID, RR_ROW_LBO.CODE_KOSGU,  ";
				S = S + "RR_ROW_LBO.LBO_YEAR1, RR_ROW_LBO.LBO_YEAR2, RR_ROW_LBO.LBO_YEAR3, ";
				S = S + "0 as BA_YEAR1, 0 as BA_YEAR2, 0 as BA_YEAR3 ";
				S = S + "FROM ";
				S = S + "SPR_BP,SPR_TOFK,RR_INFO, RR_ROW_LBO ";
				S = S + "WHERE ";
				S = S + "SPR_BP.ID_BP = RR_INFO.ID_BP AND  ";
				S = S + "SPR_TOFK.ID_TOFK = RR_INFO.ID_TOFK AND ";
				S = S + "RR_ROW_LBO.ID_RR = RR_INFO.ID_RR AND RR_INFO.ID_STATUS IN ("+SS+") AND ";
				
				if (this.rBtnWithoutDF.Checked == true) S = S + "RR_INFO.CODE_TYPE_RR <> '05' AND ";
				if (this.rBtnOnlyDF.Checked == true) S = S + "RR_INFO.CODE_TYPE_RR = '05' AND ";

				// A line is included when either the schedule's activation date or the limit
				// line's activation date falls inside the inclusive period, so a line can qualify
				// through either date.
				S = S +    "((DATE_ACTIV_RR >= #" + D1 + "# AND DATE_ACTIV_RR <= #" + D2 + "#) OR ";
				S = S +    "(DATE_ACTIV_LBO >= #" + D1 + "# AND DATE_ACTIV_LBO <= #" + D2 + "#)) ";
				// UNION ALL, unlike UNION, keeps duplicate rows. Two identical amount lines are
				// therefore both counted in the sums instead of being merged into one.
				S = S + "UNION ALL ";
				S = S + "SELECT SPR_BP.CODE_BP, SPR_BP.S_NAME_BP, SPR_TOFK.CODE_TOFK, RR_INFO.NUM_ACCOUNT_BP, RR_INFO.ID_RR,  ";
				S = S + "RR_ROW_BA.CODE_RAZDEL, RR_ROW_BA.CODE_STATIA, RR_ROW_BA.CODE_VID,RR_ROW_BA.CODE_KOSGU,  ";
				S = S + "0 as LBO_YEAR1, 0 as LBO_YEAR2, 0 as LBO_YEAR3, ";
				S = S + "RR_ROW_BA.BA_YEAR1, RR_ROW_BA.BA_YEAR2, RR_ROW_BA.BA_YEAR3 ";
				S = S + "FROM ";
				S = S + "SPR_BP,SPR_TOFK,RR_INFO, RR_ROW_BA ";
				S = S + "WHERE ";
				S = S + "SPR_BP.ID_BP = RR_INFO.ID_BP AND  ";
				S = S + "SPR_TOFK.ID_TOFK = RR_INFO.ID_TOFK AND ";
				S = S + "RR_ROW_BA.ID_RR = RR_INFO.ID_RR AND RR_INFO.ID_STATUS IN ("+SS+") AND ";

				if (this.rBtnWithoutDF.Checked == true) S = S + "RR_INFO.CODE_TYPE_RR <> '05' AND ";
				if (this.rBtnOnlyDF.Checked == true) S = S + "RR_INFO.CODE_TYPE_RR = '05' AND ";
			
				S = S + "((DATE_ACTIV_RR >= #" + D1 + "# AND DATE_ACTIV_RR <= #" + D2 + "#) OR ";
				S = S + "(DATE_ACTIV_BA >= #" + D1 + "# AND DATE_ACTIV_BA <= #" + D2 + "#)) ";;
				S = S + "]. AS SS ";

				// SelectedValue is the BK string because ValueMember is "BK". Trim lets the "all"
				// entry match even with padding.
				string BK = this.cmbBK.SelectedValue.ToString().Trim();
				if (BK !="Все")
				{
					// Offsets follow the load query's layout of 4, 7, 3 and 3 characters separated
					// by two spaces. For "AAAA  BBBBBBB  CCC  DDD", start 0 gives AAAA, 6 gives
					// BBBBBBB, 15 gives CCC and 20 gives DDD. Single quotes are doubled before the
					// codes go inside SQL string literals.
					string RAZDEL = this.cmbBK.SelectedValue.ToString().Substring(0,4).Replace("'", "''");
					string STATIA = this.cmbBK.SelectedValue.ToString().Substring(6,7).Replace("'", "''");
					string VIDRASH = this.cmbBK.SelectedValue.ToString().Substring(15,3).Replace("'", "''");
					string KOSGU = this.cmbBK.SelectedValue.ToString().Substring(20,3).Replace("'", "''");

					S = S + "WHERE SS.CODE_RAZDEL = '" + RAZDEL + "' AND SS.CODE_STATIA = '" + STATIA + "' AND SS.CODE_VID = '" + VIDRASH + "' AND  SS.CODE_KOSGU = '" + KOSGU + "' ";
				}

				// Both branches group by the same eight columns, so the totals are identical; only
				// the order in which the report receives rows differs.
				if (this.rBtnSBP.Checked == true)
				{

					S = S + "GROUP BY SS.CODE_RAZDEL, SS.CODE_STATIA, SS.CODE_VID, SS.CODE_KOSGU, SS.CODE_BP, SS.S_NAME_BP, SS.CODE_TOFK, SS.NUM_ACCOUNT_BP ";
					S = S + "ORDER BY SS.CODE_RAZDEL, SS.CODE_STATIA, SS.CODE_VID, SS.CODE_KOSGU, SS.CODE_BP, SS.S_NAME_BP, SS.CODE_TOFK, SS.NUM_ACCOUNT_BP ";
				}
				else
				{
					S = S + "GROUP BY SS.CODE_RAZDEL, SS.CODE_STATIA, SS.CODE_VID, SS.CODE_KOSGU, SS.CODE_TOFK, SS.CODE_BP, SS.S_NAME_BP, SS.NUM_ACCOUNT_BP ";
					S = S + "ORDER BY SS.CODE_RAZDEL, SS.CODE_STATIA, SS.CODE_VID, SS.CODE_KOSGU, SS.CODE_TOFK, SS.CODE_BP, SS.S_NAME_BP, SS.NUM_ACCOUNT_BP ";
				}
				rep.Dictionary.Connections[0].Tables[0].SelectCommand  = S;
			}
			else
			{
				// The per-schedule query repeats the per-unit one but carries NUM_RR and
				// DATE_ACTIV_RR through the derived table and the grouping. Each schedule
				// therefore gets its own total row per code, and the sort-order radio buttons are
				// not read here.
				S = @"SELECT SS.CODE_BP, SS.S_NAME_BP, SS.CODE_TOFK, SS.NUM_ACCOUNT_BP, SS.NUM_RR,SS.DATE_ACTIV_RR, ";		
				S = S + "SS.CODE_RAZDEL, SS.CODE_STATIA, SS.CODE_VID, SS.CODE_KOSGU,  ";	
				S = S + "SUM(SS.LBO_YEAR1) AS LBO1, SUM(SS.LBO_YEAR2) AS LBO2, SUM(SS.LBO_YEAR3) AS LBO3,  ";
				S = S + "SUM(SS.BA_YEAR1) AS BA1, SUM(SS.BA_YEAR2) AS BA2, SUM(SS.BA_YEAR3) AS BA3 ";
				S = S + "FROM  ";
				S = S + "[SELECT SPR_BP.CODE_BP, SPR_BP.S_NAME_BP, SPR_TOFK.CODE_TOFK, RR_INFO.NUM_ACCOUNT_BP, RR_INFO.NUM_RR, RR_INFO.DATE_ACTIV_RR, RR_INFO.ID_RR, ";
				S = S + "RR_ROW_LBO.CODE_RAZDEL, RR_ROW_LBO.CODE_STATIA, RR_ROW_LBO.CODE_VID, RR_ROW_LBO.CODE_KOSGU,  ";
				S = S + "RR_ROW_LBO.LBO_YEAR1, RR_ROW_LBO.LBO_YEAR2, RR_ROW_LBO.LBO_YEAR3, ";
				S = S + "0 as BA_YEAR1, 0 as BA_YEAR2, 0 as BA_YEAR3 ";
				S = S + "FROM ";
				S = S + "SPR_BP,SPR_TOFK,RR_INFO, RR_ROW_LBO ";
				S = S + "WHERE ";
				S = S + "SPR_BP.ID_BP = RR_INFO.ID_BP AND  ";
				S = S + "SPR_TOFK.ID_TOFK = RR_INFO.ID_TOFK AND ";
				S = S + "RR_ROW_LBO.ID_RR = RR_INFO.ID_RR AND RR_INFO.ID_STATUS IN ("+SS+") AND ";

				if (this.rBtnWithoutDF.Checked == true) S = S + "RR_INFO.CODE_TYPE_RR <> '05' AND ";
				if (this.rBtnOnlyDF.Checked == true) S = S + "RR_INFO.CODE_TYPE_RR = '05' AND ";

				S = S +    "((DATE_ACTIV_RR >= #" + D1 + "# AND DATE_ACTIV_RR <= #" + D2 + "#) OR ";
				S = S +    "(DATE_ACTIV_LBO >= #" + D1 + "# AND DATE_ACTIV_LBO <= #" + D2 + "#)) ";
				S = S + "UNION ALL ";
				S = S + "SELECT SPR_BP.CODE_BP, SPR_BP.S_NAME_BP, SPR_TOFK.CODE_TOFK, RR_INFO.NUM_ACCOUNT_BP, RR_INFO.NUM_RR , RR_INFO.DATE_ACTIV_RR, RR_INFO.ID_RR,  ";
				S = S + "RR_ROW_BA.CODE_RAZDEL, RR_ROW_BA.CODE_STATIA, RR_ROW_BA.CODE_VID,RR_ROW_BA.CODE_KOSGU,  ";
				S = S + "0 as LBO_YEAR1, 0 as LBO_YEAR2, 0 as LBO_YEAR3, ";
				S = S + "RR_ROW_BA.BA_YEAR1, RR_ROW_BA.BA_YEAR2, RR_ROW_BA.BA_YEAR3 ";
				S = S + "FROM ";
				S = S + "SPR_BP,SPR_TOFK,RR_INFO, RR_ROW_BA ";
				S = S + "WHERE ";
				S = S + "SPR_BP.ID_BP = RR_INFO.ID_BP AND  ";
				S = S + "SPR_TOFK.ID_TOFK = RR_INFO.ID_TOFK AND ";
				S = S + "RR_ROW_BA.ID_RR = RR_INFO.ID_RR AND RR_INFO.ID_STATUS IN ("+SS+") AND ";

				if (this.rBtnWithoutDF.Checked == true) S = S + "RR_INFO.CODE_TYPE_RR <> '05' AND ";
				if (this.rBtnOnlyDF.Checked == true) S = S + "RR_INFO.CODE_TYPE_RR = '05' AND ";

				S = S + "((DATE_ACTIV_RR >= #" + D1 + "# AND DATE_ACTIV_RR <= #" + D2 + "#) OR ";
				S = S + "(DATE_ACTIV_BA >= #" + D1 + "# AND DATE_ACTIV_BA <= #" + D2 + "#)) ";;
				S = S + "]. AS SS ";

				string BK = this.cmbBK.SelectedValue.ToString().Trim();
				if (BK !="Все")
				{
					string RAZDEL = this.cmbBK.SelectedValue.ToString().Substring(0,4).Replace("'", "''");
					string STATIA = this.cmbBK.SelectedValue.ToString().Substring(6,7).Replace("'", "''");
					string VIDRASH = this.cmbBK.SelectedValue.ToString().Substring(15,3).Replace("'", "''");
					string KOSGU = this.cmbBK.SelectedValue.ToString().Substring(20,3).Replace("'", "''");

					S = S + "WHERE SS.CODE_RAZDEL = '" + RAZDEL + "' AND SS.CODE_STATIA = '" + STATIA + "' AND SS.CODE_VID = '" + VIDRASH + "' AND  SS.CODE_KOSGU = '" + KOSGU + "' ";
				}

				S = S + "GROUP BY SS.CODE_RAZDEL, SS.CODE_STATIA, SS.CODE_VID, SS.CODE_KOSGU, SS.CODE_BP, SS.S_NAME_BP, SS.NUM_RR, SS.DATE_ACTIV_RR, SS.CODE_TOFK, SS.NUM_ACCOUNT_BP ";
				S = S + "ORDER BY SS.CODE_RAZDEL, SS.CODE_STATIA, SS.CODE_VID, SS.CODE_KOSGU, SS.CODE_BP, SS.S_NAME_BP, SS.NUM_RR, SS.DATE_ACTIV_RR, SS.CODE_TOFK, SS.NUM_ACCOUNT_BP ";
				rep.Dictionary.Connections[0].Tables[0].SelectCommand  = S;
			}
			// These parameters are display text only. They use day.month.year, unlike the
			// month/day/year strings placed in the SQL.
			rep.SetParameterValue("Date1", this.dt1.Value.ToString("dd.MM.yyyy",System.Globalization.CultureInfo.CreateSpecificCulture("fr-FR")));
			rep.SetParameterValue("Date2", this.dt2.Value.ToString("dd.MM.yyyy",System.Globalization.CultureInfo.CreateSpecificCulture("fr-FR")));
			rep.SetParameterValue("Name_Status",StatusRR);

			// Exactly one of the three radio buttons is checked, so DF is always set once.
			if (this.rBtnAll.Checked == true) 	rep.SetParameterValue("DF","С учетом РР по доп. финансированию");
			if (this.rBtnWithoutDF.Checked == true) 	rep.SetParameterValue("DF","Без учета РР по доп. финансированию");
			if (this.rBtnOnlyDF.Checked == true) 	rep.SetParameterValue("DF","Только РР по доп. финансированию");

			// Show opens the report preview, which runs the query built above against the
			// overridden connection.
			rep.Show();
			rep.Dispose();


			
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.rBtnSBP = new System.Windows.Forms.RadioButton();
			this.rBtnSRR = new System.Windows.Forms.RadioButton();
			this.rBtnBP = new System.Windows.Forms.RadioButton();
			this.rBtnRR = new System.Windows.Forms.RadioButton();
			this.groupBox4 = new System.Windows.Forms.GroupBox();
			this.check2 = new System.Windows.Forms.CheckBox();
			this.check5 = new System.Windows.Forms.CheckBox();
			this.check1 = new System.Windows.Forms.CheckBox();
			this.check3 = new System.Windows.Forms.CheckBox();
			this.check4 = new System.Windows.Forms.CheckBox();
			this.label3 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.dt2 = new System.Windows.Forms.DateTimePicker();
			this.label1 = new System.Windows.Forms.Label();
			this.dt1 = new System.Windows.Forms.DateTimePicker();
			this.btnView = new System.Windows.Forms.Button();
			this.btnExit = new System.Windows.Forms.Button();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.rBtnOnlyDF = new System.Windows.Forms.RadioButton();
			this.rBtnAll = new System.Windows.Forms.RadioButton();
			this.rBtnWithoutDF = new System.Windows.Forms.RadioButton();
			this.label4 = new System.Windows.Forms.Label();
			this.cmbBK = new System.Windows.Forms.ComboBox();
			this.groupBox3.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.groupBox4.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox3
			// 
			this.groupBox3.Anchor = ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left));
			this.groupBox3.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.groupBox1,
            this.rBtnBP,
            this.rBtnRR});
			this.groupBox3.Location = new System.Drawing.Point(6, 224);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(320, 152);
			this.groupBox3.TabIndex = 29;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "Параметры отображения отчета";
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.rBtnSBP,
            this.rBtnSRR});
			this.groupBox1.Location = new System.Drawing.Point(36, 42);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(214, 67);
			this.groupBox1.TabIndex = 30;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Порядок сортировки";
			// 
			// rBtnSBP
			// 
			this.rBtnSBP.AutoSize = true;
			this.rBtnSBP.Checked = true;
			this.rBtnSBP.Location = new System.Drawing.Point(9, 19);
			this.rBtnSBP.Name = "rBtnSBP";
			this.rBtnSBP.Size = new System.Drawing.Size(83, 17);
			this.rBtnSBP.TabIndex = 1;
			this.rBtnSBP.TabStop = true;
			this.rBtnSBP.Text = "По коду БП";
			this.rBtnSBP.UseVisualStyleBackColor = true;
			// 
			// rBtnSRR
			// 
			this.rBtnSRR.AutoSize = true;
			this.rBtnSRR.Location = new System.Drawing.Point(9, 42);
			this.rBtnSRR.Name = "rBtnSRR";
			this.rBtnSRR.Size = new System.Drawing.Size(101, 17);
			this.rBtnSRR.TabIndex = 0;
			this.rBtnSRR.Text = "По коду ТОФК";
			this.rBtnSRR.UseVisualStyleBackColor = true;
			// 
			// rBtnBP
			// 
			this.rBtnBP.AutoSize = true;
			this.rBtnBP.Checked = true;
			this.rBtnBP.Location = new System.Drawing.Point(6, 19);
			this.rBtnBP.Name = "rBtnBP";
			this.rBtnBP.Size = new System.Drawing.Size(95, 17);
			this.rBtnBP.TabIndex = 1;
			this.rBtnBP.TabStop = true;
			this.rBtnBP.Text = "В разрезе БП";
			this.rBtnBP.UseVisualStyleBackColor = true;
			this.rBtnBP.CheckedChanged += new System.EventHandler(this.rBtnBP_CheckedChanged);
			// 
			// rBtnRR
			// 
			this.rBtnRR.AutoSize = true;
			this.rBtnRR.Location = new System.Drawing.Point(6, 120);
			this.rBtnRR.Name = "rBtnRR";
			this.rBtnRR.Size = new System.Drawing.Size(94, 17);
			this.rBtnRR.TabIndex = 0;
			this.rBtnRR.Text = "В разрезе РР";
			this.rBtnRR.UseVisualStyleBackColor = true;
			// 
			// groupBox4
			// 
			this.groupBox4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.groupBox4.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.check2,
            this.check5,
            this.check1,
            this.check3,
            this.check4});
			this.groupBox4.Location = new System.Drawing.Point(6, 121);
			this.groupBox4.Name = "groupBox4";
			this.groupBox4.Size = new System.Drawing.Size(320, 95);
			this.groupBox4.TabIndex = 28;
			this.groupBox4.TabStop = false;
			this.groupBox4.Text = "Статусы РР";
			// 
			// check2
			// 
			this.check2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.check2.AutoSize = true;
			this.check2.Location = new System.Drawing.Point(9, 42);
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
			this.check5.Location = new System.Drawing.Point(174, 42);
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
			this.check1.Location = new System.Drawing.Point(9, 19);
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
			this.check3.Location = new System.Drawing.Point(9, 65);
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
			this.check4.Location = new System.Drawing.Point(174, 19);
			this.check4.Name = "check4";
			this.check4.Size = new System.Drawing.Size(76, 17);
			this.check4.TabIndex = 0;
			this.check4.Text = "Черновик";
			this.check4.UseVisualStyleBackColor = true;
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.label3.Location = new System.Drawing.Point(12, 9);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(314, 15);
			this.label3.TabIndex = 27;
			this.label3.Text = "Укажите даты ввода в действие для периода";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(177, 35);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(134, 13);
			this.label2.TabIndex = 26;
			this.label2.Text = "Дата окончания периода";
			// 
			// dt2
			// 
			this.dt2.Location = new System.Drawing.Point(170, 49);
			this.dt2.Name = "dt2";
			this.dt2.Size = new System.Drawing.Size(156, 20);
			this.dt2.TabIndex = 25;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(9, 35);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(116, 13);
			this.label1.TabIndex = 24;
			this.label1.Text = "Дата начала периода";
			// 
			// dt1
			// 
			this.dt1.Location = new System.Drawing.Point(6, 49);
			this.dt1.Name = "dt1";
			this.dt1.Size = new System.Drawing.Size(156, 20);
			this.dt1.TabIndex = 23;
			// 
			// btnView
			// 
			this.btnView.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnView.Location = new System.Drawing.Point(6, 474);
			this.btnView.Name = "btnView";
			this.btnView.Size = new System.Drawing.Size(71, 23);
			this.btnView.TabIndex = 22;
			this.btnView.Text = "Просмотр";
			this.btnView.UseVisualStyleBackColor = true;
			this.btnView.Click += new System.EventHandler(this.btnView_Click);
			// 
			// btnExit
			// 
			this.btnExit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnExit.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnExit.Location = new System.Drawing.Point(255, 474);
			this.btnExit.Name = "btnExit";
			this.btnExit.Size = new System.Drawing.Size(71, 23);
			this.btnExit.TabIndex = 21;
			this.btnExit.Text = "Выход";
			this.btnExit.UseVisualStyleBackColor = true;
			this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
			// 
			// groupBox2
			// 
			this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.groupBox2.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.rBtnOnlyDF,
            this.rBtnAll,
            this.rBtnWithoutDF});
			this.groupBox2.Location = new System.Drawing.Point(6, 382);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(320, 89);
			this.groupBox2.TabIndex = 31;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Доп. финансирование";
			// 
			// rBtnOnlyDF
			// 
			this.rBtnOnlyDF.AutoSize = true;
			this.rBtnOnlyDF.Location = new System.Drawing.Point(9, 65);
			this.rBtnOnlyDF.Name = "rBtnOnlyDF";
			this.rBtnOnlyDF.Size = new System.Drawing.Size(209, 17);
			this.rBtnOnlyDF.TabIndex = 2;
			this.rBtnOnlyDF.Text = "Только РР по доп. финансированию";
			this.rBtnOnlyDF.UseVisualStyleBackColor = true;
			// 
			// rBtnAll
			// 
			this.rBtnAll.AutoSize = true;
			this.rBtnAll.Checked = true;
			this.rBtnAll.Location = new System.Drawing.Point(9, 19);
			this.rBtnAll.Name = "rBtnAll";
			this.rBtnAll.Size = new System.Drawing.Size(217, 17);
			this.rBtnAll.TabIndex = 1;
			this.rBtnAll.TabStop = true;
			this.rBtnAll.Text = "С учетом РР по доп. финансированию";
			this.rBtnAll.UseVisualStyleBackColor = true;
			// 
			// rBtnWithoutDF
			// 
			this.rBtnWithoutDF.AutoSize = true;
			this.rBtnWithoutDF.Location = new System.Drawing.Point(9, 42);
			this.rBtnWithoutDF.Name = "rBtnWithoutDF";
			this.rBtnWithoutDF.Size = new System.Drawing.Size(221, 17);
			this.rBtnWithoutDF.TabIndex = 0;
			this.rBtnWithoutDF.Text = "Без учета РР по доп. финансированию";
			this.rBtnWithoutDF.UseVisualStyleBackColor = true;
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.label4.Location = new System.Drawing.Point(34, 77);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(264, 15);
			this.label4.TabIndex = 33;
			this.label4.Text = "Выберите бюджетную классификацию";
			// 
			// cmbBK
			// 
			this.cmbBK.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbBK.FormattingEnabled = true;
			this.cmbBK.Location = new System.Drawing.Point(7, 100);
			this.cmbBK.Name = "cmbBK";
			this.cmbBK.Size = new System.Drawing.Size(318, 21);
			this.cmbBK.TabIndex = 32;
			// 
			// Rep_BK
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(332, 513);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.label4,
            this.cmbBK,
            this.groupBox2,
            this.groupBox3,
            this.groupBox4,
            this.label3,
            this.label2,
            this.dt2,
            this.label1,
            this.dt1,
            this.btnView,
            this.btnExit});
			this.MaximizeBox = false;
			this.MaximumSize = new System.Drawing.Size(340, 547);
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(340, 547);
			this.Name = "Rep_BK";
			this.ShowIcon = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Отчет о ходе финансирования в разрезе БК";
			this.Load += new System.EventHandler(this.Rep_BK_Load);
			this.groupBox3.ResumeLayout(false);
			this.groupBox3.PerformLayout();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.groupBox4.ResumeLayout(false);
			this.groupBox4.PerformLayout();
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		private void Rep_BK_Load(object sender, System.EventArgs e)
		{
			// The picker limits run from 1 January of the previous year to 1 January of the next
			// year. They are set before Value, because a Value outside MinDate–MaxDate throws. The
			// strings are day.month.year, so the current culture must read day first.
			this.dt1.MinDate = DateTime.Parse("01.01."+(DateTime.Now.Year-1).ToString("0000"));
			this.dt1.MaxDate = DateTime.Parse("01.01."+(DateTime.Now.Year+1).ToString("0000"));
			this.dt2.MinDate = DateTime.Parse("01.01."+(DateTime.Now.Year-1).ToString("0000"));
			this.dt2.MaxDate = DateTime.Parse("01.01."+(DateTime.Now.Year+1).ToString("0000"));
			// The period defaults to 1 December of the previous year through today.
			this.dt1.Value = DateTime.Parse("01.12."+(DateTime.Now.Year-1).ToString("0000"));
			this.dt2.Value = DateTime.Now.Date;

			DataTable Tab = new DataTable();
			DataColumn DC2 = Tab.Columns.Add("BK", typeof(System.String));

			Tab.Rows.Clear();
			DataRow DR;
			// The "all" row is added before Fill, and Fill appends the database rows after it, so
			// "Все" stays the first combo item and the default selection.
			DR = Tab.NewRow();
			DR["BK"] = "Все";
			Tab.Rows.Add(DR);

			// Codes are joined with two spaces each. The view handler's Substring offsets depend
			// on exactly this spacing and on the code widths.
			string S = " SELECT SS.CODE_RAZDEL + '  ' + SS.CODE_STATIA + '  ' + SS.CODE_VID + '  ' + SS.CODE_KOSGU as BK ";	
			S = S + "FROM  ";
			S = S + "( SELECT RR_ROW_LBO.CODE_RAZDEL, RR_ROW_LBO.CODE_STATIA, RR_ROW_LBO.CODE_VID, RR_ROW_LBO.CODE_KOSGU  ";
			S = S + "FROM ";
			S = S + "RR_ROW_LBO ";
			S = S + "UNION ALL ";
			S = S + "SELECT RR_ROW_BA.CODE_RAZDEL, RR_ROW_BA.CODE_STATIA, RR_ROW_BA.CODE_VID,RR_ROW_BA.CODE_KOSGU  ";
			S = S + "FROM ";
			S = S + " RR_ROW_BA ";
			S = S + ") AS SS ";
			// GROUP BY on all four codes reduces the stacked limit and allocation lines to one
			// entry per distinct combination, already sorted for the list.
			S = S + "GROUP BY SS.CODE_RAZDEL, SS.CODE_STATIA, SS.CODE_VID, SS.CODE_KOSGU ";
			S = S + "ORDER BY SS.CODE_RAZDEL, SS.CODE_STATIA, SS.CODE_VID, SS.CODE_KOSGU ";
			using (OleDbDataAdapter Adapter= new OleDbDataAdapter(S,FStart.Gds._OleCon2007))
			{
				Adapter.Fill(Tab);
				if (Tab.Rows.Count <= 1)
				{
					MessageBox.Show("В базе данных не обнаружено ни одного расходного расписания!","Внимание!",MessageBoxButtons.OK,MessageBoxIcon.Stop);
					this.Close();
					return;
				}
			
				// DataSource is assigned after the ValueMember columns exist, and display and
				// value use the same column, so the shown text is also what the view handler
				// parses.
				this.cmbBK.DataSource = Tab;
				this.cmbBK.DisplayMember = "BK";
				this.cmbBK.ValueMember = "BK";
			}
		}

		private void rBtnBP_CheckedChanged(object sender, System.EventArgs e)
		{
			// The sort-order group is only meaningful for the per-unit query, so it is disabled
			// whenever per-schedule mode is selected.
			if (this.rBtnBP.Checked == true) this.groupBox1.Enabled = true; else this.groupBox1.Enabled = false;
		}


	}
}
