/*
 * Shows a Windows Forms list of accounts, joining SPR_Account with SPR_BP and SPR_TOFK through the
 * shared OleDb connection. Users can filter, sort, switch an account between active and inactive,
 * and, in picker mode, hand the chosen account back through R01LookRu.GRRINFO. The SQL filter and
 * its parameters, the status clause, the sort clause and a client-side number prefix live in
 * fields. Handlers change those fields and then call LoadBudget, which rebuilds the whole query
 * from them every time. Lpr, set by the constructor, picks the mode: 0 hides Save, and 1 hides the
 * status toggle and checkbox and copies each selected row into GRRINFO.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Globalization;
using System.Data.OleDb;
using FastReport;

namespace RR
{
    public class Spr04Budget : Form
    {
        private IContainer components = null;
        private Button button1;
        private GroupBox groupBox1;
        private Button btnPoisk; 
        private Label label4;
        private TextBox tbTofk; 
        private Label label3;
        private TextBox tbFname; 
        private Label label2;
        private TextBox tbSname; 
        private Label label1; 
        private TextBox tbBP;
        private Button btnSave;
        private Button btnClear;
        private Label label5; 
        private Label label6; 
        private Label label7; 
        private Label label11; 
        private TextBox tbSnameTofk;
        private CheckBox Chbox; 
        private BindingSource BsBudget;
        private Label LbTofknaimMin;
        private Label LbBpnaimMin;
        private Label LbBpnaimMax;
        private Button btnYes; 
        private ListView LvBudget;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader2;
        private ColumnHeader columnHeader3;
        private ColumnHeader columnHeader4;
        private ColumnHeader columnHeader5;
        private ColumnHeader columnHeader6;
        private ColumnHeader columnHeader7;
        private ColumnHeader columnHeader0;
        private Button btnPrint;
        private Button btnAll;
        private Button btn01;
        private Button btn03; 
        /// <summary>
        /// SQL fragment of "and ... like ?" conditions; its ? markers are positional, so
        /// WhereParams must hold one value per marker in the same order.
        /// </summary>
        private String StrWhere = " ";
        private List<String> WhereParams = new List<String>();
        /// <summary>
        /// Account-number prefix checked row by row in LoadBudget rather than in SQL; empty or
        /// whitespace disables it.
        /// </summary>
        private String Str03_01 = "";
        /// <summary>
        /// ColumnClick compares this string exactly to decide between ascending and descending, so
        /// its spacing must match the literals there.
        /// </summary>
        private String StrOrderBy = " Order by  B.CODE_BP "; 
        /// <summary>
        /// Status clause appended right after StrWhere; it relies on StrWhere ending in a space.
        /// 'W' rows count as active, 'D' as inactive.
        /// </summary>
        private String StrDelete = "and (A.SIGN_DELETE = 'W' ) ";
        /// <summary>
        /// Mode passed to the constructor; Load and LoadBudget check for values 0 and 1.
        /// </summary>
        private short Lpr = 0; 
        /// <summary>
        /// Id of the row last selected, set in LvBudget_SelectedIndexChanged and used by
        /// btnYes_Click in its UPDATE.
        /// </summary>
        private int L_ID_ACCOUNT = 0; 
        private short StrPr = 0;

        /// <summary>
        /// Stores the mode; it takes effect only in the Load handler, after InitializeComponent has
        /// created the controls.
        /// </summary>
        public Spr04Budget(short Ppr)
        {
            InitializeComponent();
            Lpr = Ppr;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
            button1 = new Button();
            groupBox1 = new GroupBox();
            btnAll = new Button();
            btn01 = new Button();
            btn03 = new Button();
            btnYes = new Button();
            Chbox = new CheckBox();
            label11 = new Label();
            tbSnameTofk = new TextBox();
            btnClear = new Button();
            btnPoisk = new Button();
            label4 = new Label();
            tbTofk = new TextBox();
            label3 = new Label();
            tbFname = new TextBox();
            label2 = new Label();
            tbSname = new TextBox();
            label1 = new Label();
            tbBP = new TextBox();
            btnSave = new Button();
            label5 = new Label();
            label6 = new Label();
            label7 = new Label();
            BsBudget = new BindingSource(components);
            LbTofknaimMin = new Label();
            LbBpnaimMin = new Label();
            LbBpnaimMax = new Label();
            LvBudget = new ListView();
            columnHeader0 = new ColumnHeader();
            columnHeader1 = new ColumnHeader();
            columnHeader2 = new ColumnHeader();
            columnHeader3 = new ColumnHeader();
            columnHeader4 = new ColumnHeader();
            columnHeader5 = new ColumnHeader();
            columnHeader6 = new ColumnHeader();
            columnHeader7 = new ColumnHeader();
            btnPrint = new Button();
            groupBox1.SuspendLayout();
            ((ISupportInitialize)BsBudget).BeginInit();
            SuspendLayout();
            // 
            // button1
            // 
            button1.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            button1.DialogResult = DialogResult.Cancel;
            button1.Location = new Point(720, 535);
            button1.Name = "button1";
            button1.Size = new Size(75, 23);
            button1.TabIndex = 0;
            button1.Text = "Выход";
            button1.UseVisualStyleBackColor = true;
            button1.Click += new EventHandler(button1_Click);
            // 
            // groupBox1
            // 
            groupBox1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            groupBox1.Controls.Add(btnAll);
            groupBox1.Controls.Add(btn01);
            groupBox1.Controls.Add(btn03);
            groupBox1.Controls.Add(btnYes);
            groupBox1.Controls.Add(Chbox);
            groupBox1.Controls.Add(label11);
            groupBox1.Controls.Add(tbSnameTofk);
            groupBox1.Controls.Add(btnClear);
            groupBox1.Controls.Add(btnPoisk);
            groupBox1.Controls.Add(label4);
            groupBox1.Controls.Add(tbTofk);
            groupBox1.Controls.Add(label3);
            groupBox1.Controls.Add(tbFname);
            groupBox1.Controls.Add(label2);
            groupBox1.Controls.Add(tbSname);
            groupBox1.Controls.Add(label1);
            groupBox1.Controls.Add(tbBP);
            groupBox1.Location = new Point(13, 20);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new Size(782, 164);
            groupBox1.TabIndex = 1;
            groupBox1.TabStop = false;
            groupBox1.Text = "Отбор";
            // 
            // btnAll
            // 
            btnAll.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnAll.Location = new Point(442, 88);
            btnAll.Name = "btnAll";
            btnAll.Size = new Size(334, 23);
            btnAll.TabIndex = 18;
            btnAll.Text = "Показать все счета";
            btnAll.UseVisualStyleBackColor = true;
            btnAll.Click += new EventHandler(btnAll_Click);
            // 
            // btn01
            // 
            btn01.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btn01.Location = new Point(442, 29);
            btn01.Name = "btn01";
            btn01.Size = new Size(334, 23);
            btn01.TabIndex = 17;
            btn01.Text = "Показать только счета распорядителей (01...)";
            btn01.UseVisualStyleBackColor = true;
            btn01.Click += new EventHandler(btn01_Click);
            // 
            // btn03
            // 
            btn03.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btn03.Location = new Point(442, 58);
            btn03.Name = "btn03";
            btn03.Size = new Size(334, 23);
            btn03.TabIndex = 16;
            btn03.Text = "Показать только счета получателей (03...)";
            btn03.UseVisualStyleBackColor = true;
            btn03.Click += new EventHandler(btn03_Click);
            // 
            // btnYes
            // 
            btnYes.Location = new Point(144, 135);
            btnYes.Name = "btnYes";
            btnYes.Size = new Size(140, 23);
            btnYes.TabIndex = 15;
            btnYes.Text = "Перевести в действующие";
            btnYes.UseVisualStyleBackColor = true;
            btnYes.Click += new EventHandler(btnYes_Click);
            // 
            // Chbox
            // 
            Chbox.AutoSize = true;
            Chbox.Location = new Point(12, 139);
            Chbox.Name = "Chbox";
            Chbox.Size = new Size(109, 17);
            Chbox.TabIndex = 14;
            Chbox.Text = "Недействующие";
            Chbox.UseVisualStyleBackColor = true;
            Chbox.CheckedChanged += new EventHandler(Chbox_CheckedChanged);
            // 
            // label11
            // 
            label11.AutoSize = true;
            label11.Location = new Point(83, 94);
            label11.Name = "label11";
            label11.Size = new Size(129, 13);
            label11.TabIndex = 13;
            label11.Text = "Краткое наимен. ТОФК";
            // 
            // tbSnameTofk
            // 
            tbSnameTofk.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            tbSnameTofk.Location = new Point(86, 110);
            tbSnameTofk.Name = "tbSnameTofk";
            tbSnameTofk.Size = new Size(335, 20);
            tbSnameTofk.TabIndex = 12;
            // 
            // btnClear
            // 
            btnClear.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnClear.Location = new Point(636, 133);
            btnClear.Name = "btnClear";
            btnClear.Size = new Size(140, 23);
            btnClear.TabIndex = 11;
            btnClear.Text = "Очистить";
            btnClear.UseVisualStyleBackColor = true;
            btnClear.Click += new EventHandler(btnClear_Click);
            // 
            // btnPoisk
            // 
            btnPoisk.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnPoisk.Location = new Point(490, 133);
            btnPoisk.Name = "btnPoisk";
            btnPoisk.Size = new Size(140, 23);
            btnPoisk.TabIndex = 8;
            btnPoisk.Text = "Отбор";
            btnPoisk.UseVisualStyleBackColor = true;
            btnPoisk.Click += new EventHandler(btnPoisk_Click);
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Location = new Point(6, 93);
            label4.Name = "label4";
            label4.Size = new Size(62, 13);
            label4.TabIndex = 7;
            label4.Text = "Код ТОФК";
            // 
            // tbTofk
            // 
            tbTofk.Location = new Point(6, 110);
            tbTofk.Name = "tbTofk";
            tbTofk.Size = new Size(69, 20);
            tbTofk.TabIndex = 6;
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Location = new Point(6, 54);
            label3.Name = "label3";
            label3.Size = new Size(107, 13);
            label3.TabIndex = 5;
            label3.Text = "Полное наимен. БП";
            // 
            // tbFname
            // 
            tbFname.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            tbFname.Location = new Point(6, 70);
            tbFname.Name = "tbFname";
            tbFname.Size = new Size(415, 20);
            tbFname.TabIndex = 4;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new Point(83, 16);
            label2.Name = "label2";
            label2.Size = new Size(111, 13);
            label2.TabIndex = 3;
            label2.Text = "Краткое наимен. БП";
            // 
            // tbSname
            // 
            tbSname.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            tbSname.Location = new Point(86, 32);
            tbSname.Name = "tbSname";
            tbSname.Size = new Size(335, 20);
            tbSname.TabIndex = 2;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new Point(6, 16);
            label1.Name = "label1";
            label1.Size = new Size(44, 13);
            label1.TabIndex = 1;
            label1.Text = "Код БП";
            // 
            // tbBP
            // 
            tbBP.Location = new Point(6, 32);
            tbBP.Name = "tbBP";
            tbBP.Size = new Size(69, 20);
            tbBP.TabIndex = 0;
            // 
            // btnSave
            // 
            btnSave.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnSave.Location = new Point(639, 535);
            btnSave.Name = "btnSave";
            btnSave.Size = new Size(75, 23);
            btnSave.TabIndex = 9;
            btnSave.Text = "Сохранить";
            btnSave.UseVisualStyleBackColor = true;
            btnSave.Click += new EventHandler(btnSave_Click);
            // 
            // label5
            // 
            label5.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            label5.AutoSize = true;
            label5.Location = new Point(8, 508);
            label5.Name = "label5";
            label5.Size = new Size(129, 13);
            label5.TabIndex = 10;
            label5.Text = "Краткое наимен. ТОФК";
            // 
            // label6
            // 
            label6.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            label6.AutoSize = true;
            label6.Location = new Point(8, 466);
            label6.Name = "label6";
            label6.Size = new Size(107, 13);
            label6.TabIndex = 314;
            label6.Text = "Полное наимен. БП";
            // 
            // label7
            // 
            label7.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            label7.AutoSize = true;
            label7.Location = new Point(8, 431);
            label7.Name = "label7";
            label7.Size = new Size(111, 13);
            label7.TabIndex = 316;
            label7.Text = "Краткое наимен. БП";
            // 
            // LbTofknaimMin
            // 
            LbTofknaimMin.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            LbTofknaimMin.BackColor = Color.White;
            LbTofknaimMin.BorderStyle = BorderStyle.Fixed3D;
            LbTofknaimMin.Location = new Point(144, 493);
            LbTofknaimMin.Name = "LbTofknaimMin";
            LbTofknaimMin.Size = new Size(646, 28);
            LbTofknaimMin.TabIndex = 322;
            // 
            // LbBpnaimMin
            // 
            LbBpnaimMin.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            LbBpnaimMin.BackColor = Color.White;
            LbBpnaimMin.BorderStyle = BorderStyle.Fixed3D;
            LbBpnaimMin.Location = new Point(144, 457);
            LbBpnaimMin.Name = "LbBpnaimMin";
            LbBpnaimMin.Size = new Size(646, 28);
            LbBpnaimMin.TabIndex = 321;
            // 
            // LbBpnaimMax
            // 
            LbBpnaimMax.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            LbBpnaimMax.BackColor = Color.White;
            LbBpnaimMax.BorderStyle = BorderStyle.Fixed3D;
            LbBpnaimMax.Location = new Point(144, 422);
            LbBpnaimMax.Name = "LbBpnaimMax";
            LbBpnaimMax.Size = new Size(646, 28);
            LbBpnaimMax.TabIndex = 320;
            // 
            // LvBudget
            // 
            LvBudget.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            LvBudget.BackColor = Color.Gainsboro;
            LvBudget.Columns.AddRange(new ColumnHeader[] { columnHeader0, columnHeader1, columnHeader2, columnHeader3, columnHeader4, columnHeader5, columnHeader6, columnHeader7 });
            LvBudget.FullRowSelect = true;
            LvBudget.GridLines = true;
            LvBudget.HideSelection = false;
            LvBudget.Location = new Point(9, 190);
            LvBudget.MultiSelect = false;
            LvBudget.Name = "LvBudget";
            LvBudget.Size = new Size(787, 228);
            LvBudget.TabIndex = 323;
            LvBudget.UseCompatibleStateImageBehavior = false;
            LvBudget.View = View.Details;
            LvBudget.SelectedIndexChanged += new EventHandler(LvBudget_SelectedIndexChanged);
            LvBudget.DoubleClick += new EventHandler(LvBudget_DoubleClick);
            LvBudget.ColumnClick += new ColumnClickEventHandler(LvBudget_ColumnClick);
            // 
            // columnHeader0
            // 
            columnHeader0.Text = "№ лиц.счета";
            columnHeader0.Width = 100;
            // 
            // columnHeader1
            // 
            columnHeader1.Text = "Код БП";
            columnHeader1.Width = 70;
            // 
            // columnHeader2
            // 
            columnHeader2.Text = "Краткое наимен. БП";
            columnHeader2.Width = 135;
            // 
            // columnHeader3
            // 
            columnHeader3.Text = "Полное  наимен.БП";
            columnHeader3.Width = 145;
            // 
            // columnHeader4
            // 
            columnHeader4.Text = "Код ТОФК";
            columnHeader4.Width = 80;
            // 
            // columnHeader5
            // 
            columnHeader5.Text = "Краткое наимен.ТОФК";
            columnHeader5.Width = 140;
            // 
            // columnHeader6
            // 
            columnHeader6.Text = "Приз.удаления";
            columnHeader6.Width = 100;
            // 
            // columnHeader7
            // 
            columnHeader7.Text = "Дата ввода";
            columnHeader7.TextAlign = HorizontalAlignment.Center;
            columnHeader7.Width = 90;
            // 
            // btnPrint
            // 
            btnPrint.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            btnPrint.Location = new Point(12, 535);
            btnPrint.Name = "btnPrint";
            btnPrint.Size = new Size(75, 23);
            btnPrint.TabIndex = 324;
            btnPrint.Text = "Печать";
            btnPrint.UseVisualStyleBackColor = true;
            btnPrint.Click += new EventHandler(btnPrint_Click);
            // 
            // Spr04Budget
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = button1;
            ClientSize = new Size(807, 568);
            Controls.Add(btnPrint);
            Controls.Add(LvBudget);
            Controls.Add(LbTofknaimMin);
            Controls.Add(LbBpnaimMin);
            Controls.Add(LbBpnaimMax);
            Controls.Add(label7);
            Controls.Add(label5);
            Controls.Add(label6);
            Controls.Add(btnSave);
            Controls.Add(groupBox1);
            Controls.Add(button1);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MinimumSize = new Size(813, 563);
            Name = "Spr04Budget";
            ShowIcon = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Справочник лицевых счетов";
            Load += new EventHandler(U01SprBudget_Load);
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            ((ISupportInitialize)BsBudget).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        /// <summary>
        /// Closes the form; button1 is also the CancelButton, so Esc does the same.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            Close();
        }


        /// <summary>
        /// Hides buttons by mode, then does the first load with the default filters: active only,
        /// ordered by CODE_BP.
        /// </summary>
        private void U01SprBudget_Load(object sender, EventArgs e)
        {
            if (Lpr == 0)
            {
                btnSave.Visible = false;
            }
            if (Lpr == 1)
            {
                btnYes.Visible = false;
                Chbox.Visible = false;
            }
            LoadBudget();
        }

        //Загрузка данных лицевых счетов из таблицы SPR_Account по заданной фильтрации
        private void LoadBudget()
        {
            // Clears the list before rebuilding the query from StrWhere, StrDelete and StrOrderBy,
            // so every call reflects the current state of all three.
            LvBudget.Items.Clear();

            String Sql = " ";
            Sql = " SELECT    A.NUM_ACCOUNT,A.ID_ACCOUNT,A.ID_BP, B.CODE_BP , B.F_NAME_BP, B.S_NAME_BP, ";
            Sql += "          T.Code_TOFK,A.ID_TOFK, A.NUM_ACCOUNT,A.Date_load, ";
            Sql += "          A.SIGN_DELETE, T.S_NAME_TOFK ";
            Sql += "       FROM   SPR_Account A , SPR_BP B , SPR_TOFK T";
            Sql += "     Where  A.ID_TOFK = T.ID_TOFK  ";
            Sql += "     and    A.ID_Bp =   B.ID_Bp  ";
            Sql += StrWhere;
            Sql += StrDelete;
            Sql += StrOrderBy;

            using (OleDbCommand cmd = new OleDbCommand(Sql, FStart.Gds._OleCon2007))
            {
                // OleDb binds parameters by position, so they are added in the order
                // btnPoisk_Click appended them.
                foreach (String p in WhereParams)
                    cmd.Parameters.AddWithValue("?", p);
                using (OleDbDataReader dr = cmd.ExecuteReader())
                {
                // Twelve subitems, but only eight columns have headers; subitems 8 to 11 hold
                // hidden ids and the raw status flag, read later by index.
                String[] row = new String[12];
                if (dr.HasRows)
                {
                    while (dr.Read()) { 
                        // Prefix filter: with Str03_01 "03", account "03123" is kept and "01456"
                        // is skipped; btnAll sets " ", which trims to empty and keeps every row.
                        if(Str03_01.Trim().Length != 0 && !dr["NUM_ACCOUNT"].ToString().StartsWith(Str03_01))
                        continue ;     
                        row[0] = dr["NUM_ACCOUNT"].ToString();
                        row[1] = dr["CODE_BP"].ToString();
                        row[3] = dr["F_NAME_BP"].ToString();
                        row[2] = dr["S_NAME_BP"].ToString();
                        row[4] = dr["Code_TOFK"].ToString();
                        row[5] = dr["S_NAME_TOFK"].ToString();
                        // This status text is compared literally in SelectedIndexChanged and
                        // btnYes_Click, so it must change in all three places together.
                        if (dr["SIGN_DELETE"].ToString() == "W")
                            row[6] = "Действующий";
                        else
                            row[6] = "Недействующий";
                        // Parses the date text back into a DateTime, then prints it as
                        // day.month.year, e.g. 05.03.2020.
                        row[7] = Convert.ToDateTime(dr["DATE_LOAD"].ToString()).ToString("dd.MM.yyyy", CultureInfo.CreateSpecificCulture("fr-FR"));
                        row[8] = dr["Id_Bp"].ToString();
                        row[9] = dr["SIGN_DELETE"].ToString();
                        row[10] = dr["ID_ACCOUNT"].ToString();
                        row[11] = dr["ID_TOFK"].ToString();
                        ListViewItem lvi = new ListViewItem(row);
                        LvBudget.Items.Add(lvi);
                    }
                }
                dr.Close();
                }
            }
            // Selection: mode 0 picks the first row. Otherwise it looks for the row whose hidden
            // id (subitem 10) equals GRRINFO._ID_ACCOUNT. If that id is nonzero but not in the
            // list, nothing is selected. If it is zero, the first row is picked.
            LvBudget.Select();
            if (Lpr == 0)
            {
                if (LvBudget.Items.Count > 0)
                {
                    LvBudget.Items[0].Selected = true;
                    return;
                }

            }
            if (LvBudget.Items.Count > 0)
            {
                if (R01LookRu.GRRINFO._ID_ACCOUNT != 0)
                {
                    foreach (ListViewItem dl in LvBudget.Items)
                    {
                        if (R01LookRu.GRRINFO._ID_ACCOUNT.ToString().Trim() == dl.SubItems[10].Text)
                        {
                            LvBudget.Items[dl.Index].Selected = true;
                            return;
                        }
                    }

                }
                else
                    LvBudget.Items[0].Selected = true;

            }

        }

        /// <summary>
        /// Rebuilds the SQL filter from scratch. Each non-empty box adds one prefix LIKE: tbBP "12
        /// " becomes parameter "12%". Emptiness is tested before trimming, so a box of spaces gives
        /// "%".
        /// </summary>
        private void btnPoisk_Click(object sender, EventArgs e)
        {
            //Установка фильтров  для запроса данных 
            StrWhere = " ";
            WhereParams.Clear();
            if (tbBP.Text != "")
            {
                StrWhere = StrWhere + "  and B.Code_BP  like ? ";
                WhereParams.Add(tbBP.Text.Trim() + "%");
                StrPr = 1;

            }
            if (tbFname.Text != "")
            {
                StrWhere = StrWhere + "  and B.F_name_BP like ? ";
                WhereParams.Add(tbFname.Text.Trim() + "%");
                StrPr = 1;

            }
            if (tbSname.Text != "")
            {
                StrWhere = StrWhere + "  and B.S_name_BP like ? ";
                WhereParams.Add(tbSname.Text.Trim() + "%");
                StrPr = 1;
            }
            if (tbTofk.Text != "")
            {
                StrWhere = StrWhere + "  and T.Code_tofk like ? ";
                WhereParams.Add(tbTofk.Text.Trim() + "%");
                StrPr = 1;
            }

            if (tbSnameTofk.Text != "")
            {
                StrWhere = StrWhere + "  and T.S_name_tofk like ? ";
                WhereParams.Add(tbSnameTofk.Text.Trim() + "%");
                StrPr = 1;
            }
            // The number prefix from btn01/btn03 still applies here, so the two filters combine.
            LoadBudget();
            if (LvBudget.Items.Count == 0)
            {
                MessageBox.Show("Данные по заданным критериям отбора не обнаружены!", "Внимание!", MessageBoxButtons.OK , MessageBoxIcon.Asterisk); 
            }
        }

        /// <summary>
        /// Checked shows both active and inactive rows; unchecked shows active rows only. The list
        /// reloads at once.
        /// </summary>
        private void Chbox_CheckedChanged(object sender, EventArgs e)
        {
            //Установка фильтров для  запроса данные действующих или недействующих счетов
            if (Chbox.Checked)
                StrDelete = " and (A.SIGN_DELETE = 'W' or A.SIGN_DELETE = 'D') ";
            else
                StrDelete = " and (A.SIGN_DELETE = 'W' )"; 

            LoadBudget();
        }

        /// <summary>
        /// MultiSelect is off, so the loop runs at most once. Deselecting leaves the labels blank
        /// and GRRINFO unchanged.
        /// </summary>
        private void LvBudget_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Выбранная строка в списке 
            LbBpnaimMax.ResetText(); 
            LbBpnaimMin.ResetText(); 
            LbTofknaimMin.ResetText(); 
             
                foreach (ListViewItem lvi in LvBudget.SelectedItems)
                {
                    if (Lpr == 1)
                    {
                        // Picker mode: the row is copied into GRRINFO on every selection, and
                        // btnSave/DoubleClick then check its _SIGN_DELETE.
                        R01LookRu.GRRINFO._S_NAME_TOFK = lvi.SubItems[5].Text.Trim();
                        R01LookRu.GRRINFO._F_NAME_BP = lvi.SubItems[3].Text.Trim();
                        R01LookRu.GRRINFO._SIGN_DELETE = lvi.SubItems[9].Text;
                        R01LookRu.GRRINFO._ID_ACCOUNT = Convert.ToInt32(lvi.SubItems[10].Text);
                        R01LookRu.GRRINFO._CODE_BP = lvi.SubItems[1].Text.Trim();
                        R01LookRu.GRRINFO._CODE_TOFK = lvi.SubItems[4].Text.Trim();
                        
                    }
                    L_ID_ACCOUNT = Convert.ToInt32(lvi.SubItems[10].Text);
                    LbBpnaimMax.Text = lvi.SubItems[2].Text;
                    LbBpnaimMin.Text = lvi.SubItems[3].Text;
                    LbTofknaimMin.Text = lvi.SubItems[5].Text;
                    // The toggle button's caption follows the row status: delete for active rows,
                    // restore for inactive ones.
                    if (lvi.SubItems[6].Text == "Действующий")
                        btnYes.Text = "Удалить";
                    else
                        btnYes.Text = "Восстановить";
                }

        }

        /// <summary>
        /// Clears the text filters but keeps the status clause in step with the checkbox; the
        /// number prefix and sort order are kept.
        /// </summary>
        private void btnClear_Click(object sender, EventArgs e)
        {
            //Сброс фильтра и обновление информации по списку счетов
            tbBP.ResetText();
            tbSname.ResetText();
            tbFname.ResetText();
            tbTofk.ResetText();
            tbSnameTofk.ResetText(); 
            StrDelete = Chbox.Checked ? " and (A.SIGN_DELETE = 'W' or A.SIGN_DELETE = 'D') " : " and (A.SIGN_DELETE = 'W' )";
            StrWhere = "  ";
            WhereParams.Clear();
            LoadBudget();
        }

        /// <summary>
        /// Flips SIGN_DELETE between 'W' and 'D' for the selected row. The WHERE uses L_ID_ACCOUNT,
        /// which SelectedIndexChanged set from that same row.
        /// </summary>
        private void btnYes_Click(object sender, EventArgs e)
        {
            // Удалить, Восстановить выбранный счет из списка 
            foreach (ListViewItem lvi in LvBudget.SelectedItems)
            {
               String Sql; 
                if (lvi.SubItems[6].Text == "Действующий")
                {
                    Sql = " UPdate SPR_ACCOUNT ";
                    Sql += " Set SIGN_DELETE='D'";
                    Sql += "  Where ID_ACCOUNT = " + L_ID_ACCOUNT;
                }
                else
                {
                    Sql = " UPdate SPR_ACCOUNT ";
                    Sql += " Set SIGN_DELETE='W'";
                    Sql += "  Where ID_ACCOUNT =  " + L_ID_ACCOUNT;
                }
                using (OleDbCommand cmd = new OleDbCommand(Sql, FStart.Gds._OleCon2007))
                {
                    cmd.ExecuteNonQuery();
                }
            }
            // Reloads so the row leaves or stays in the list according to the current status
            // clause.
            LoadBudget();
        }

        /// <summary>
        /// Returns the choice only when the selected account is active ('W'), as recorded by
        /// SelectedIndexChanged in mode 1. Otherwise the click does nothing.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            if (R01LookRu.GRRINFO._SIGN_DELETE == "W")
            {
                foreach (ListViewItem lvi in LvBudget.SelectedItems)
                {
                    R01LookRu.GRRINFO._NUM_ACCOUNT_BP = lvi.SubItems[0].Text;
                    R01LookRu.GRRINFO._ID_TOFK = Convert.ToInt32(lvi.SubItems[11].Text);
                    R01LookRu.GRRINFO._ID_BP = Convert.ToInt32(lvi.SubItems[8].Text);
                    R01LookRu.GRRINFO._ID_ACCOUNT = Convert.ToInt32(lvi.SubItems[10].Text);

                    Close();
                }
            }


        }

        /// <summary>
        /// Same hand-back as btnSave_Click, so a double-click on an active row picks it and closes
        /// the form.
        /// </summary>
        private void LvBudget_DoubleClick(object sender, EventArgs e)
        {
            if (R01LookRu.GRRINFO._SIGN_DELETE == "W")
            {
                foreach (ListViewItem lvi in LvBudget.SelectedItems)
                {
                    R01LookRu.GRRINFO._NUM_ACCOUNT_BP = lvi.SubItems[0].Text;
                    R01LookRu.GRRINFO._ID_TOFK = Convert.ToInt32(lvi.SubItems[11].Text);
                    R01LookRu.GRRINFO._ID_BP = Convert.ToInt32(lvi.SubItems[8].Text);
                    R01LookRu.GRRINFO._ID_ACCOUNT = Convert.ToInt32(lvi.SubItems[10].Text);
                    Close();
                }
            }


        }

        /// <summary>
        /// Clicking the column that is already the sort key reverses it; clicking any other column
        /// sorts it ascending. Each case compares against its own ascending literal, spacing
        /// included.
        /// </summary>
        private void LvBudget_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            //Установка условий сортировки данных по  по критерием: по возрастанию и убыванию    
            switch (e.Column)
            { 
                case 0:
                    if(StrOrderBy == " Order by  A.NUM_ACCOUNT ")
                        StrOrderBy = " Order by  A.NUM_ACCOUNT DESC" ;
                    else
                        StrOrderBy = " Order by  A.NUM_ACCOUNT " ;

                        break; 
                case 1:
                        if (StrOrderBy == " Order by  B.CODE_BP ")
                            StrOrderBy = " Order by  B.CODE_BP DESC";
                        else
                            StrOrderBy = " Order by  B.CODE_BP ";
            
                        break ; 
                case 2:
                        if (StrOrderBy == " Order by  B.S_NAME_BP ")
                            StrOrderBy = " Order by  B.S_NAME_BP DESC";
                        else
                            StrOrderBy = " Order by  B.S_NAME_BP ";

                    break;
                case 3:
                        if (StrOrderBy == " Order by  B.F_NAME_BP ")
                            StrOrderBy = " Order by  B.F_NAME_BP DESC";
                        else
                            StrOrderBy = " Order by  B.F_NAME_BP ";
                         
                    break; 
                case 4:
                         if (StrOrderBy == " Order by  T.ID_TOFK ")
                            StrOrderBy = " Order by  T.ID_TOFK DESC";
                        else
                            StrOrderBy = " Order by  T.ID_TOFK ";
                    break ;
                case 5:
                         if (StrOrderBy == " Order by   T.S_NAME_TOFK ")
                            StrOrderBy = " Order by   T.S_NAME_TOFK DESC";
                        else
                            StrOrderBy = " Order by   T.S_NAME_TOFK ";
                    break;
                case 6:
                        if (StrOrderBy == " Order by  A.SIGN_DELETE ")
                            StrOrderBy = " Order by  A.SIGN_DELETE DESC";
                        else
                            StrOrderBy = " Order by  A.SIGN_DELETE ";
                    break;
                case 7:
                    if (StrOrderBy == " Order by  A.DATE_LOAD ")
                        StrOrderBy = " Order by  A.DATE_LOAD DESC";
                    else
                        StrOrderBy = " Order by  A.DATE_LOAD ";
                    break;

            }
            LoadBudget();

        }

        /// <summary>
        /// Loads the report from the Rep folder under the startup path and points its first
        /// connection at the shared connection string. The using block disposes the report once
        /// Show returns.
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            using (Report rp = new Report())
            {
            rp.Load(Application.StartupPath + "\\Rep\\LIST_LS.frx");
            rp.Dictionary.Connections[0].ConnectionString = FStart.Gds._ConnectStr; 
            rp.Show();
            }
        }

        /// <summary>
        /// Keeps only account numbers starting with "03". The SQL filters stay in effect, and an
        /// empty result is reported.
        /// </summary>
        private void btn03_Click(object sender, EventArgs e)
        {
            //Установка фильтров для запроса данных с лицевыми счетами получателей 03.... 
           Str03_01 = "03";
            LoadBudget();
            if (LvBudget.Items.Count == 0)
            {
                MessageBox.Show("Данные по заданным критериям отбора не обнаружены!", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Same as btn03_Click with prefix "01".
        /// </summary>
        private void btn01_Click(object sender, EventArgs e)
        {

            //Установка фильтров для запроса данных с лицевыми счетами распорядителей 01.... 
            Str03_01 = "01";
            LoadBudget();
            if (LvBudget.Items.Count == 0)
            {
                MessageBox.Show("Данные по заданным критериям отбора не обнаружены!", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// A single space trims to empty, which turns the prefix check in LoadBudget off.
        /// </summary>
        private void btnAll_Click(object sender, EventArgs e)
        {

            Str03_01 = " "; LoadBudget();
            if (LvBudget.Items.Count == 0)
            {
                MessageBox.Show("Данные по заданным критериям отбора не обнаружены!", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }  
    }
}
