/*
 * Keeps the BA list of the certificate form in step with the LBO list. BA rows entered by hand sit
 * alongside gray rows marked "LBO", which AddRef_R_BA rebuilds by summing LBO rows that share a
 * section, article and type code. Add_R, Refresh_R and Delete_R take a ListView by reference, so
 * one routine serves either list. Each finds its row through FindDataR and ends with CalcItogo to
 * refresh the totals. Selecting a BA row loads its codes into the combo boxes and its three yearly
 * sums into the text boxes, which the refresh button later reads back. Every button and selection
 * handler finishes with ControlSave.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;


namespace RR
{
    public partial class Frm_CreateSpravka_5 : Form
    {
        #region controls

        private GroupBox groupHead;
        private GroupBox groupBox4;
        private Button btnQuit;
        private Button btnSave;
        private Label labelSost;
        private TabControl tabControl;
        private TabPage tabPage1;
        private ListView listViewBA;
        private ColumnHeader CODE_STATIA;
        private ColumnHeader CODE_VID;
        private ColumnHeader CODE_KOSGU;
        private ColumnHeader SUM_YEAR_BA1;
        private ColumnHeader SUM_YEAR_BA2;
        private ColumnHeader SUM_YEAR_BA3;
        private ColumnHeader CODE_RAZDEL;
        private GroupBox gbBA;
        private GroupBox grpBoxSumm3_BA;
        private TextBox txtSummBA3;
        private GroupBox grpBoxSumm2_BA;
        private TextBox txtSummBA2;
        private GroupBox grpBoxSumm1_BA;
        private TextBox txtSummBA1;
        private GroupBox grpBoxExecRows;
        private Button btnDeleteBA;
        private Button btnRefreshBA;
        private Button btnAddBA;
        private GroupBox groupCSVRKOSGU;
        private ComboBox cmbNewVR_BA;
        private ComboBox cmbNewCS_BA;
        private Label label9;
        private Label label7;
        private Label label6;
        private CheckBox checkNewBK_BA;
        private ComboBox cmbBK_BA;
        private TabPage tabPage2;
        private Label label14;
        private ComboBox cmbNewRdPr_BA;
        private GroupBox grpBoxItogBA;
        private TextBox txtSummBA3_itogo;
        private TextBox txtSummBA2_itogo;
        private TextBox txtSummBA1_itogo;
        private GroupBox groupBox1;
        private TextBox txtSummIST3_itogo;
        private TextBox txtSummIST2_itogo;
        private TextBox txtSummIST1_itogo;
        private TabPage tabPage3;
        private ListView listViewLBO;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader2;
        private ColumnHeader columnHeader3;
        private ColumnHeader columnHeader4;
        private ColumnHeader columnHeader5;
        private ColumnHeader columnHeader6;
        private ColumnHeader columnHeader7;
        private GroupBox gbLBO;
        private GroupBox grpBoxSumm3_LBO;
        private TextBox txtSummLBO3;
        private GroupBox grpBoxSumm2_LBO;
        private TextBox txtSummLBO2;
        private GroupBox grpBoxSumm1_LBO;
        private TextBox txtSummLBO1;
        private GroupBox groupBox12;
        private Button btnDeleteLBO;
        private Button btnRefreshLBO;
        private Button btnAddLBO;
        private GroupBox groupBox13;
        private ComboBox cmbNewKOSGU_LBO;
        private Label label16;
        private ComboBox cmbNewRdPr_LBO;
        private ComboBox cmbNewVR_LBO;
        private ComboBox cmbNewCS_LBO;
        private Label label18;
        private Label label19;
        private Label label20;
        private Label label21;
        private CheckBox checkNewBK_LBO;
        private ComboBox cmbBK_LBO;
        private ListView listViewIST;
        private ColumnHeader CODE_IST;
        private ColumnHeader SUM_YEAR_IST1;
        private ColumnHeader SUM_YEAR_IST2;
        private ColumnHeader SUM_YEAR_IST3;
        private GroupBox gbIst;
        private GroupBox grpBoxSumm3_IST;
        private TextBox txtSummIST3;
        private GroupBox grpBoxSumm2_IST;
        private TextBox txtSummIST2;
        private GroupBox grpBoxSumm1_IST;
        private TextBox txtSummIST1;
        private GroupBox groupBox7;
        private Button btnDeleteIST;
        private Button btnRefreshIST;
        private Button btnAddIST;
        private GroupBox groupBox8;
        private TextBox txtIst;
        private Label label17;
        private ComboBox cmbIST;
        private GroupBox grpBoxItogLBO;
        private TextBox txtSummLBO3_itogo;
        private TextBox txtSummLBO2_itogo;
        private TextBox txtSummLBO1_itogo;
        private TextBox txtOsn;
        private TextBox txtNumOsn;
        private Label label12;
        private DateTimePicker dtOsn;
        private Label label11;
        private Label label10;
        private Panel PanelHead;
        private Button btnDopInfo;
        private TextBox txtDopInfo;
        private Label label22;
        private Button btnQuestion;
        private TextBox txtQuestion;
        private Label label13;
        private Button btnVidIzm;
        private TextBox txtVidIzm;
        private Button btnDep;
        private TextBox txtDep;
        private Label label4;
        private Label label3;
        private GroupBox grpBoxExecutor;
        private Label lblExecutor;
        private GroupBox grpBoxStatus;
        private Label lblStatus;
        private ComboBox cmbYear;
        private Label label2;
        private DateTimePicker dtCreate;
        private Label label1;
        private Label label5;
        private GroupBox groupBox2;
        private ComboBox cmbBox_Server;
        private TextBox txtPartChange;
        private TextBox txtPartOne;
        private TextBox txtOsn_Dop;
        private Label label8;

        private System.ComponentModel.IContainer components = null;

        #endregion controls

        #region var

        /// <summary>
        /// Set to true by listViewBA_SelectedIndexChanged when the selected BA row's codes cannot
        /// all be found in the new-code combo boxes, so that row can't be shown for editing. It is
        /// reset to false on every single-row selection.
        /// </summary>
        private bool flgOnlyDelBA = false;

        private bool flgOnlyDelLBO = false;

        private bool flgOnlyDelIST = false;

        private bool flgLoading = false;

        private List<Class_Spravka_Data_R> _tmpListBA = null;

        private List<Class_Spravka_Data_R> _tmpListLBO = null;

        private List<Class_Spravka_Data_IST> _tmpListIST = null;

        #endregion var

        public Frm_CreateSpravka_5()
        {
            InitializeComponent();
        }

        #region BAlistView

        /// <summary>
        /// Rebuilds listViewBA from scratch and then reselects _data if it is still present. BA
        /// rows whose CODE_KOSGU is null are kept as they are. Every other BA row, including the
        /// old "LBO" aggregates, is dropped and replaced by fresh aggregates computed from the
        /// current LBO list, so stale totals never survive a rebuild.
        /// </summary>
        private void AddRef_R_BA(Class_Spravka_Data_R _data)
        {
            List<Class_Spravka_Data_R> ListBA = new List<Class_Spravka_Data_R>();

            foreach (ListViewItem lvItem in listViewBA.Items)
            {
                ListBA.Add((Class_Spravka_Data_R)lvItem.Tag);
            }

            // Only hand-entered BA rows have a null CODE_KOSGU. This filter discards the previous
            // aggregate rows, whose CODE_KOSGU is "LBO".
            var ActList = ListBA.Where<Class_Spravka_Data_R>(ActList => ActList.CODE_KOSGU == null).ToList<Class_Spravka_Data_R>();

            List<Class_Spravka_Data_R> ListLBO = new List<Class_Spravka_Data_R>();

            foreach (ListViewItem lvItem in listViewLBO.Items)
            {
                ListLBO.Add((Class_Spravka_Data_R)lvItem.Tag);
            }

            // One aggregate per distinct section/article/type triple in the LBO list, summing each
            // year separately. For example, two LBO rows with the same three codes and year-1 sums
            // of 100 and 50 give one aggregate with SUM_YEAR1 = 150. The aggregate's ID_ROW and
            // ID_SPRAVKA are zero because it is derived and not stored as its own row.
            var ActList2 = from l in ListLBO
                           group l by new { l.CODE_RAZDEL, l.CODE_STATIA, l.CODE_VID } into g
                           select new Class_Spravka_Data_R
                           {
                               ID_ROW = 0,
                               ID_SPRAVKA = 0,
                               COMMENT = "",
                               CODE_GLAVA = FStart.GGlava._Code_Glava,
                               CODE_RAZDEL = g.Key.CODE_RAZDEL,
                               CODE_STATIA = g.Key.CODE_STATIA,
                               CODE_VID = g.Key.CODE_VID,
                               CODE_KOSGU = "LBO",
                               SUM_YEAR1 = g.Sum(c => c.SUM_YEAR1),
                               SUM_YEAR2 = g.Sum(c => c.SUM_YEAR2),
                               SUM_YEAR3 = g.Sum(c => c.SUM_YEAR3)
                           };

            // Aggregates and hand-entered rows are merged and then ordered by section, then
            // article, then type. This keeps every aggregate next to the manual rows with the same
            // codes.
            List<Class_Spravka_Data_R> listBA = ActList2.ToList<Class_Spravka_Data_R>().Concat<Class_Spravka_Data_R>(ActList).OrderBy<Class_Spravka_Data_R, string>(c => c.CODE_RAZDEL).ThenBy<Class_Spravka_Data_R, string>(c => c.CODE_STATIA).ThenBy<Class_Spravka_Data_R, string>(c => c.CODE_VID).ToList<Class_Spravka_Data_R>();

            listViewBA.Items.Clear();
            foreach (Class_Spravka_Data_R data in listBA)
            {
                ListViewItem item = new ListViewItem();
                item.Tag = data;
                item.SubItems[0].Text = data.CODE_RAZDEL;
                item.SubItems.Add(data.CODE_STATIA);
                item.SubItems.Add(data.CODE_VID);
                item.SubItems.Add(data.CODE_KOSGU);
                // Derived rows are grayed so the user can tell them apart from rows they entered.
                if (data.CODE_KOSGU == "LBO")
                    item.BackColor = System.Drawing.SystemColors.GrayText;
                else
                    item.BackColor = System.Drawing.Color.White;
                // The "#,##0.0" format gives one decimal place and group separators from the
                // current culture. For example, 1234.56 is shown with grouping as 1,234.6 under a
                // comma-grouping culture.
                item.SubItems.Add(data.SUM_YEAR1.ToString("#,##0.0"));
                item.SubItems.Add(data.SUM_YEAR2.ToString("#,##0.0"));
                item.SubItems.Add(data.SUM_YEAR3.ToString("#,##0.0"));
                listViewBA.Items.Add(item);
            }

            // The rebuilt items are new objects, so the earlier selection is lost. This restores
            // it when FindDataR still locates _data, and leaves nothing selected when it returns
            // -1.
            int numItem = FindDataR(ref listViewBA, _data);
            if (numItem != -1)
                listViewBA.Items[numItem].Selected = true;

            // With no rows left, clears the code choice and the sum boxes so that values from a
            // deleted row are not left on screen.
            if (listViewBA.Items.Count == 0)
            {
                cmbBK_BA.SelectedIndex = -1;
                txtSummBA1.Text = "";
                txtSummBA2.Text = "";
                txtSummBA3.Text = "";
            }

            CalcItogo();
        }


        /// <summary>
        /// Loads the single selected BA row into the editing controls. If its section/article/type
        /// combination exists as one entry in cmbBK_BA, that existing-code mode is used. Aggregate
        /// "LBO" rows clear the choice. Otherwise the three codes are looked up one by one in the
        /// new-code combos. With zero or several rows selected, the controls are unlocked and
        /// emptied instead.
        /// </summary>
        private void listViewBA_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (listViewBA.SelectedItems.Count == 1)
            {
                // The cmbBK_BA entries are matched exactly against the three codes joined by
                // single spaces. A row is found only if its codes form exactly that text.
                flgOnlyDelBA = false; int cnt = cmbBK_BA.FindStringExact(((Class_Spravka_Data_R)listViewBA.SelectedItems[0].Tag).CODE_RAZDEL + " " + ((Class_Spravka_Data_R)listViewBA.SelectedItems[0].Tag).CODE_STATIA + " " + ((Class_Spravka_Data_R)listViewBA.SelectedItems[0].Tag).CODE_VID);

                if (cnt != -1)
                {
                    checkNewBK_BA.Checked = false;
                    cmbBK_BA.Enabled = true;
                    cmbBK_BA.SelectedIndex = cnt;
                    cmbNewRdPr_BA.Enabled = false;
                    cmbNewCS_BA.Enabled = false;
                    cmbNewVR_BA.Enabled = false;
                    cmbNewRdPr_BA.SelectedIndex = -1;
                    cmbNewCS_BA.SelectedIndex = -1;
                    cmbNewVR_BA.SelectedIndex = -1;
                }
                else
                {
                    if (((Class_Spravka_Data_R)listViewBA.SelectedItems[0].Tag).CODE_KOSGU == "LBO")
                    {
                        // Setting Checked to false raises CheckedChanged only when the value
                        // actually changes. The handler is therefore called directly, so it runs
                        // even if the box was already unchecked.
                        cmbBK_BA.Enabled = true; cmbBK_BA.SelectedIndex = -1; checkNewBK_BA.Checked = false; checkNewBK_BA_CheckedChanged(sender, e);
                    }
                    else
                    {
                        // flgOnly stays true only while every code has been found in its combo
                        // box. A single miss switches the row into the locked, delete-only state
                        // below.
                        bool flgOnly = true; checkNewBK_BA.Checked = true; cmbBK_BA.SelectedIndex = -1; cmbBK_BA.Enabled = false;

                        cnt = cmbNewRdPr_BA.FindStringExact(((Class_Spravka_Data_R)listViewBA.SelectedItems[0].Tag).CODE_RAZDEL);

                        if (cnt != -1)
                            cmbNewRdPr_BA.SelectedIndex = cnt;
                        else
                            flgOnly = false;

                        cnt = cmbNewCS_BA.FindStringExact(((Class_Spravka_Data_R)listViewBA.SelectedItems[0].Tag).CODE_STATIA);

                        if (cnt != -1)
                            cmbNewCS_BA.SelectedIndex = cnt;
                        else
                            flgOnly = false;

                        cnt = cmbNewVR_BA.FindStringExact(((Class_Spravka_Data_R)listViewBA.SelectedItems[0].Tag).CODE_VID);

                        // The type code is selected only if the section and article were both
                        // found. After an earlier miss it is not applied, even when it matches.
                        if ((flgOnly) && (cnt != -1))
                            cmbNewVR_BA.SelectedIndex = cnt;
                        else
                            flgOnly = false;

                        // Some code could not be found: all new-code inputs are locked, the
                        // placeholder text is shown in each combo, and flgOnlyDelBA marks the row.
                        if (!flgOnly)
                        {
                            checkNewBK_BA.Enabled = false;
                            cmbNewRdPr_BA.Text = "не определен";
                            cmbNewRdPr_BA.Enabled = false;
                            cmbNewCS_BA.Text = "не определен";
                            cmbNewCS_BA.Enabled = false;
                            cmbNewVR_BA.Text = "не определен";
                            cmbNewVR_BA.Enabled = false;
                            flgOnlyDelBA = true;
                        }
                        else
                        {
                            checkNewBK_BA.Enabled = true;
                            cmbNewRdPr_BA.Enabled = true;
                            cmbNewCS_BA.Enabled = true;
                            cmbNewVR_BA.Enabled = true;
                        }

                    }
                }

                // The sums are shown in the same "#,##0.0" form as the list. btnRefreshBA_Click
                // parses these boxes back through StrToDec, so the text shown here is what gets
                // saved unless the user edits it.
                txtSummBA1.Text = ((Class_Spravka_Data_R)listViewBA.SelectedItems[0].Tag).SUM_YEAR1.ToString("#,##0.0");
                txtSummBA2.Text = ((Class_Spravka_Data_R)listViewBA.SelectedItems[0].Tag).SUM_YEAR2.ToString("#,##0.0");
                txtSummBA3.Text = ((Class_Spravka_Data_R)listViewBA.SelectedItems[0].Tag).SUM_YEAR3.ToString("#,##0.0");
            }
            else
            {
                // Reached while the selection is empty or covers several rows. This includes the
                // brief moment during a selection change when the old row has been deselected and
                // the new one is not yet selected.
                cmbBK_BA.Enabled = true; checkNewBK_BA.Enabled = true; checkNewBK_BA.Checked = false;

                cmbNewRdPr_BA.Enabled = true;
                cmbNewRdPr_BA.Text = "";

                cmbNewCS_BA.Enabled = true;
                cmbNewCS_BA.Text = "";

                cmbNewVR_BA.Enabled = true;
                cmbNewVR_BA.Text = "";
            }
            ControlSave();
        }

        /// <summary>
        /// Appends the row that FillStringBA returns to the BA list. Add_R then sorts the list and
        /// recalculates the totals.
        /// </summary>
        private void btnAddBA_Click(object sender, EventArgs e)
        {
            Class_Spravka_Data_R data = FillStringBA();

            Add_R(ref listViewBA, data);
            ControlSave();
        }

        /// <summary>
        /// Appends _data as a new item and re-sorts the whole list. Unlike AddRef_R_BA it sets no
        /// background color, and it sorts by the displayed column text rather than by the data
        /// fields.
        /// </summary>
        private void Add_R(ref ListView lv, Class_Spravka_Data_R _data)
        {
            ListViewItem item = new ListViewItem();
            item.Tag = _data;
            item.SubItems[0].Text = _data.CODE_RAZDEL;
            item.SubItems.Add(_data.CODE_STATIA);
            item.SubItems.Add(_data.CODE_VID);
            item.SubItems.Add(_data.CODE_KOSGU);
            item.SubItems.Add(_data.SUM_YEAR1.ToString("#,##0.0"));
            item.SubItems.Add(_data.SUM_YEAR2.ToString("#,##0.0"));
            item.SubItems.Add(_data.SUM_YEAR3.ToString("#,##0.0"));
            lv.Items.Add(item);

            // The items are sorted into a separate list, then the ListView is cleared and
            // refilled. The same ListViewItem objects and their Tags are reused, so only their
            // order changes.
            List<ListViewItem> items = new List<ListViewItem>();

            items = lv.Items.Cast<ListViewItem>().OrderBy<ListViewItem, string>(srt => srt.Text).ThenBy<ListViewItem, string>(srt => srt.SubItems[1].Text).ThenBy<ListViewItem, string>(srt => srt.SubItems[2].Text).ThenBy<ListViewItem, string>(srt => srt.SubItems[3].Text)   // Изменения в сортировке при добавлении в таблицу. Теперь строка ЛБО встает в конец подстатьи! 10 04 2017
                              .ToList<ListViewItem>();

            lv.Items.Clear();
            foreach (ListViewItem lvItem in items)
            {
                lv.Items.Add(lvItem);
            }

            // The new item was moved by the sort, so its position is looked up again before it is
            // selected.
            lv.Items[FindDataR(ref lv, _data)].Selected = true;

            CalcItogo();
        }

        /// <summary>
        /// Writes the edited BA sum boxes into the row that matches the one FillStringBA returns.
        /// </summary>
        private void btnRefreshBA_Click(object sender, EventArgs e)
        {
            Class_Spravka_Data_R data = FillStringBA();

            Refresh_R(ref txtSummBA1, ref txtSummBA2, ref txtSummBA3, ref listViewBA, data);

            ControlSave();
        }

        /// <summary>
        /// Finds the row matching _data and gives it a new data object. The codes and comment are
        /// copied from the row's current Tag, and the three sums come from txt1 to txt3 through
        /// StrToDec. _data is used only to locate the row, so its own sums are ignored. Only
        /// columns 4 to 6 are rewritten, because the codes do not change. Nothing happens when
        /// FindDataR returns -1.
        /// </summary>
        private void Refresh_R(ref TextBox txt1,ref TextBox txt2,ref TextBox txt3, ref ListView lv, Class_Spravka_Data_R _data)
        {
            ListViewItem item = new ListViewItem();
            int i = FindDataR(ref lv, _data);
            if (i != -1)
            {
                Class_Spravka_Data_R data = new Class_Spravka_Data_R();

                data.CODE_GLAVA = ((Class_Spravka_Data_R)lv.Items[i].Tag).CODE_GLAVA;
                data.CODE_KOSGU = ((Class_Spravka_Data_R)lv.Items[i].Tag).CODE_KOSGU;
                data.CODE_RAZDEL = ((Class_Spravka_Data_R)lv.Items[i].Tag).CODE_RAZDEL;
                data.CODE_STATIA = ((Class_Spravka_Data_R)lv.Items[i].Tag).CODE_STATIA;
                data.CODE_VID = ((Class_Spravka_Data_R)lv.Items[i].Tag).CODE_VID;
                data.COMMENT = ((Class_Spravka_Data_R)lv.Items[i].Tag).COMMENT;

                data.SUM_YEAR1 = StrToDec(txt1.Text);
                data.SUM_YEAR2 = StrToDec(txt2.Text);
                data.SUM_YEAR3 = StrToDec(txt3.Text);

                // The Tag is replaced instead of edited in place, so later lookups and totals see
                // the new sums.
                lv.Items[i].Tag = data;
                lv.Items[i].SubItems[4].Text = data.SUM_YEAR1.ToString("#,##0.0");
                lv.Items[i].SubItems[5].Text = data.SUM_YEAR2.ToString("#,##0.0");
                lv.Items[i].SubItems[6].Text = data.SUM_YEAR3.ToString("#,##0.0");
                lv.Items[i].Selected = true;
                CalcItogo();
            }
        }

        /// <summary>
        /// Deletes only hand-entered rows. An "LBO" aggregate is derived from the LBO list, so
        /// removing it here would be undone at the next AddRef_R_BA rebuild.
        /// </summary>
        private void btnDeleteBA_Click(object sender, EventArgs e)
        {
            if (listViewBA.SelectedItems.Count == 1)
            {
                Class_Spravka_Data_R data = (Class_Spravka_Data_R)listViewBA.SelectedItems[0].Tag;

                if (data.CODE_KOSGU != "LBO")
                {
                    Delete_R(ref listViewBA, data);
                }

                ControlSave();
            }
        }

        /// <summary>
        /// Removes the row matching _data, recalculates the totals and moves the selection to a
        /// nearby row. For example, deleting index 3 of five rows selects the new index 2, and
        /// deleting index 0 selects the row that becomes index 0. When the list becomes empty, the
        /// sum boxes are cleared instead.
        /// </summary>
        private void Delete_R(ref ListView lv, Class_Spravka_Data_R _data)
        {
            int i = FindDataR(ref lv, _data);
            if (i != -1)
            {
                lv.Items[i].Remove();
                CalcItogo();

                if (lv.Items.Count > 0)
                    // проверить выделение записи
                    if (i - 1 >= 0)
                        lv.Items[i - 1].Selected = true;
                    else
                        lv.Items[0].Selected = true;
                else
                {
                    // Which sum boxes to clear depends on the active tab, not on lv. Tab 0 clears
                    // the BA boxes and any other tab clears the LBO boxes.
                    if (tabControl.SelectedIndex == 0)
                    {
                        txtSummBA1.Text = "";
                        txtSummBA2.Text = "";
                        txtSummBA3.Text = "";
                    }
                    else
                    {
                        txtSummLBO1.Text = "";
                        txtSummLBO2.Text = "";
                        txtSummLBO3.Text = "";
                    }
                }
            }
        }

        #endregion
    }
}
