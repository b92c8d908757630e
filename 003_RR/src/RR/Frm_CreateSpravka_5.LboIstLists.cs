/*
 * Loads a saved certificate record into the editing form and keeps three row lists in step with
 * their edit controls: budget-classification rows (the LBO list) and funding-source rows (the IST
 * list), with the first list's partner (listViewBA) only filled during loading. FillSprInform
 * copies header fields and lookups from Spravka_5.CurrentSpravka into the controls, fills the code
 * combo boxes and copies each row list into new objects shown in the ListViews. Each selection
 * handler copies the chosen row's codes and three yearly sums back into the edit controls. The
 * add, refresh and delete handlers change the ListView and its Tag objects. Nearly every path ends
 * with ControlSave, so it runs after any change to the lists or the selection.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Linq;
using System.Runtime.Remoting;
using System.Security.AccessControl;
using System.Windows.Forms;
using Application = System.Windows.Forms.Application;
using Font = System.Drawing.Font;
using SD = System.Data;
using SO = System.IO;

using System.Collections.Concurrent;


using CYVANO;
namespace RR 
{
    public partial class Frm_CreateSpravka_5 : Form
    {
        private void listViewLBO_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Only a single selection is loaded into the editors; zero or several selected items
            // fall to the reset branch below.
            if (listViewLBO.SelectedItems.Count == 1)
            {
                flgOnlyDelLBO = false;

                // The combined combo holds whole codes as "RAZDEL STATIA VID KOSGU" joined by
                // single spaces, so an exact match is looked for with the row's four parts built
                // the same way, e.g. "0701 1234 611 241".
                int tmp = cmbBK_LBO.FindStringExact(((Class_Spravka_Data_R)listViewLBO.SelectedItems[0].Tag).CODE_RAZDEL+ " "
                    + ((Class_Spravka_Data_R)listViewLBO.SelectedItems[0].Tag).CODE_STATIA + " "
                    + ((Class_Spravka_Data_R)listViewLBO.SelectedItems[0].Tag).CODE_VID + " "
                    + ((Class_Spravka_Data_R)listViewLBO.SelectedItems[0].Tag).CODE_KOSGU);
                // A known combined code is shown through cmbBK_LBO alone, and the four part combos
                // are disabled and cleared so they cannot contradict it.
                if (tmp != -1)
                {
                    checkNewBK_LBO.Checked = false;
                    cmbBK_LBO.Enabled = true;
                    cmbBK_LBO.SelectedIndex = tmp;

                    cmbNewRdPr_LBO.Enabled = false;
                    cmbNewCS_LBO.Enabled = false; ;
                    cmbNewVR_LBO.Enabled = false;
                    cmbNewKOSGU_LBO.Enabled = false;

                    cmbNewRdPr_LBO.SelectedIndex = -1;
                    cmbNewCS_LBO.SelectedIndex = -1;
                    cmbNewVR_LBO.SelectedIndex = -1;
                    cmbNewKOSGU_LBO.SelectedIndex = -1;
                }
                else
                {
                    // No combined code matched, so the row is shown as a new code built from its
                    // four parts; flgComplete stays true only while every part is found in its
                    // combo.
                    bool flgComplete = true;

                    checkNewBK_LBO.Checked = true;
                    cmbBK_LBO.SelectedIndex = -1;
                    cmbBK_LBO.Enabled = false;

                    tmp = cmbNewRdPr_LBO.FindStringExact(((Class_Spravka_Data_R)listViewLBO.SelectedItems[0].Tag).CODE_RAZDEL);
                    if (tmp != -1) cmbNewRdPr_LBO.SelectedIndex = tmp; else flgComplete = false;

                    tmp = cmbNewCS_LBO.FindStringExact(((Class_Spravka_Data_R)listViewLBO.SelectedItems[0].Tag).CODE_STATIA);
                    if (tmp != -1) cmbNewCS_LBO.SelectedIndex = tmp; else flgComplete = false;

                    tmp = cmbNewVR_LBO.FindStringExact(((Class_Spravka_Data_R)listViewLBO.SelectedItems[0].Tag).CODE_VID);
                    // The VR and KOSGU combos are set only when every earlier part was found,
                    // while RdPr and CS are set whenever their own code matches; one missing part
                    // thus leaves the later combos unset.
                    if (flgComplete && tmp != -1) cmbNewVR_LBO.SelectedIndex = tmp; else flgComplete = false;

                    tmp = cmbNewKOSGU_LBO.FindStringExact(((Class_Spravka_Data_R)listViewLBO.SelectedItems[0].Tag).CODE_KOSGU);
                    if (flgComplete && tmp != -1) cmbNewKOSGU_LBO.SelectedIndex = tmp; else flgComplete = false;


                    // With any part missing, every code control is disabled and shows the
                    // placeholder text, and flgOnlyDelLBO is set for this row.
                    if (!flgComplete)
                    {
                        checkNewBK_LBO.Enabled = false;

                        cmbNewRdPr_LBO.Text = "не определен";
                        cmbNewRdPr_LBO.Enabled = false;

                        cmbNewCS_LBO.Text = "не определен";
                        cmbNewCS_LBO.Enabled = false; ;

                        cmbNewVR_LBO.Text = "не определен";
                        cmbNewVR_LBO.Enabled = false;

                        cmbNewKOSGU_LBO.Text = "не определен";
                        cmbNewKOSGU_LBO.Enabled = false;

                        flgOnlyDelLBO = true;

                    }
                    else
                    {
                        checkNewBK_LBO.Enabled = true;
                        cmbNewRdPr_LBO.Enabled = true;
                        cmbNewCS_LBO.Enabled = true; ;
                        cmbNewVR_LBO.Enabled = true;
                        cmbNewKOSGU_LBO.Enabled = true;
                    }
                }

                // Sums are formatted with thousands separators and one decimal, e.g. 1234567.89
                // becomes "1,234,567.9" under an invariant-style culture; the real separators
                // follow the current culture.
                txtSummLBO1.Text = ((Class_Spravka_Data_R)listViewLBO.SelectedItems[0].Tag).SUM_YEAR1.ToString("#,##0.0");
                txtSummLBO2.Text = ((Class_Spravka_Data_R)listViewLBO.SelectedItems[0].Tag).SUM_YEAR2.ToString("#,##0.0");
                txtSummLBO3.Text = ((Class_Spravka_Data_R)listViewLBO.SelectedItems[0].Tag).SUM_YEAR3.ToString("#,##0.0");
            }
            else
            {
                // Zero or several selected rows re-enable and blank the code controls; the three
                // sum text boxes keep their last values.
                cmbBK_LBO.Enabled = true;
                checkNewBK_LBO.Enabled = true;
                checkNewBK_LBO.Checked = false;

                cmbNewRdPr_LBO.Enabled = true;
                cmbNewRdPr_LBO.Text = "";

                cmbNewCS_LBO.Enabled = true;
                cmbNewCS_LBO.Text = "";

                cmbNewVR_LBO.Enabled = true;
                cmbNewVR_LBO.Text = "";

                cmbNewKOSGU_LBO.Enabled = true;
                cmbNewKOSGU_LBO.Text = "";

            }
            // Runs for every selection change, including the reset branch.
            ControlSave();
        }
        /// <summary>
        /// Adds a row only when CtrlChangeView100 returns true; FillStringLBO builds the row from
        /// the edit controls and Add_R puts it into listViewLBO.
        /// </summary>
        private void btnAddLBO_Click(object sender, EventArgs e)
        {
            if (!CtrlChangeView100()) return;

            Class_Spravka_Data_R tmpData = FillStringLBO();
            Add_R(ref listViewLBO, tmpData);
            ControlSave();
        }
        private void btnRefreshLBO_Click(object sender, EventArgs e)
        {
            // Same gate as adding: nothing is changed and ControlSave is not called when the check
            // fails.
            if (!CtrlChangeView100()) return;


            Class_Spravka_Data_R tmpData = FillStringLBO();
            // Refresh_R receives the three sum text boxes and the list along with the row built
            // from the controls.
            Refresh_R(ref txtSummLBO1, ref txtSummLBO2, ref txtSummLBO3, ref listViewLBO, tmpData);

            ControlSave();
        }

        private void btnDeleteLBO_Click(object sender, EventArgs e)
        {
            // Deletion acts only on exactly one selected row, whose Tag object is handed to
            // Delete_R.
            if (listViewLBO.SelectedItems.Count == 1)
            {
                Class_Spravka_Data_R tmpData = (Class_Spravka_Data_R)(listViewLBO.SelectedItems[0].Tag);

                Delete_R(ref listViewLBO, tmpData);
                ControlSave();
            }
        }
        #region Источники финансирования
        /// <summary>
        /// Mirrors the LBO handler for funding sources, which have a single code instead of four
        /// parts.
        /// </summary>
        private void listViewIST_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (listViewIST.SelectedItems.Count == 1)
            {
                flgOnlyDelIST = false;

                // An exact match on the source code selects it; without a match the combo shows
                // the placeholder, is disabled and flgOnlyDelIST is set.
                int tmp = cmbIST.FindStringExact(((Class_Spravka_Data_IST)listViewIST.SelectedItems[0].Tag).CODE_IST);
                if (tmp != -1)
                {
                    cmbIST.Enabled = true;
                    cmbIST.SelectedIndex = tmp;
                }
                else
                {
                    cmbIST.Text = "не определен";
                    cmbIST.Enabled = false;

                    flgOnlyDelIST = true;

                }

                // Unlike the LBO handler, there is no reset branch, so deselecting leaves the
                // combo and sums as they were.
                txtSummIST1.Text = ((Class_Spravka_Data_IST)listViewIST.SelectedItems[0].Tag).SUM_YEAR1.ToString("#,##0.0");
                txtSummIST2.Text = ((Class_Spravka_Data_IST)listViewIST.SelectedItems[0].Tag).SUM_YEAR2.ToString("#,##0.0");
                txtSummIST3.Text = ((Class_Spravka_Data_IST)listViewIST.SelectedItems[0].Tag).SUM_YEAR3.ToString("#,##0.0");

            }
            ControlSave();

        }
        /// <summary>
        /// Appends a source row built by FillStringIST, then rebuilds the list in code order and
        /// selects the new row.
        /// </summary>
        private void btnAddIST_Click(object sender, EventArgs e)
        {

            Class_Spravka_Data_IST tmpData = FillStringIST();


            ListViewItem tmp = new ListViewItem();
            tmp.Tag = tmpData;
            // Column layout is code, then the year 1, 2 and 3 sums; btnRefreshIST_Click writes to
            // these same sub-item positions 1 to 3.
            tmp.SubItems[0].Text = tmpData.CODE_IST;
            tmp.SubItems.Add(tmpData.SUM_YEAR1.ToString("#,##0.0"));
            tmp.SubItems.Add(tmpData.SUM_YEAR2.ToString("#,##0.0"));
            tmp.SubItems.Add(tmpData.SUM_YEAR3.ToString("#,##0.0"));
            listViewIST.Items.Add(tmp);

            List<ListViewItem> list = new List<ListViewItem>();
            // ToList materialises the sorted items before the list is cleared; a lazy query over
            // listViewIST.Items would see an empty collection after Clear. Sorting is by item
            // text, i.e. the source code, as an ordinal string order is not requested here.
            list = (from ListViewItem srt in listViewIST.Items orderby srt.Text select srt).ToList<ListViewItem>();

            listViewIST.Items.Clear();
            foreach (ListViewItem itm in list)
            {
                listViewIST.Items.Add(itm);
            }

            // Totals are recomputed after the list is rebuilt so they include the new row.
            CalcItogo();

            // Selection comes from FindAddedEl_IST after the re-sort, because the new row's
            // position is no longer the end of the list.
            listViewIST.Items[FindAddedEl_IST()].Selected = true;

            ControlSave();
        }

        private void btnRefreshIST_Click(object sender, EventArgs e)
        {
            // FindAddedEl_IST picks the row to update; when it returns -1 nothing changes and
            // ControlSave is not called.
            int t = FindAddedEl_IST();
            if (t != -1)
            {
                ((Class_Spravka_Data_IST)listViewIST.Items[t].Tag).SUM_YEAR1 = StrToDec(txtSummIST1.Text);
                ((Class_Spravka_Data_IST)listViewIST.Items[t].Tag).SUM_YEAR2 = StrToDec(txtSummIST2.Text);
                ((Class_Spravka_Data_IST)listViewIST.Items[t].Tag).SUM_YEAR3 = StrToDec(txtSummIST3.Text);
                // The text shown is re-formatted from the stored decimal, not copied from the text
                // box, so it shows the value as StrToDec parsed it.
                listViewIST.Items[t].SubItems[1].Text = ((Class_Spravka_Data_IST)listViewIST.Items[t].Tag).SUM_YEAR1.ToString("#,##0.0");
                listViewIST.Items[t].SubItems[2].Text = ((Class_Spravka_Data_IST)listViewIST.Items[t].Tag).SUM_YEAR2.ToString("#,##0.0");
                listViewIST.Items[t].SubItems[3].Text = ((Class_Spravka_Data_IST)listViewIST.Items[t].Tag).SUM_YEAR3.ToString("#,##0.0");
                listViewIST.Items[t].Selected = true;
                CalcItogo();

                ControlSave();
            }


        }

        private void btnDeleteIST_Click(object sender, EventArgs e)
        {
            if (listViewIST.SelectedItems.Count == 1)
            {
                // The index is taken before removal so a neighbouring row can be selected
                // afterwards.
                int indexSelectedItem = listViewIST.SelectedItems[0].Index;

                listViewIST.SelectedItems[0].Remove();
                CalcItogo();

                if (listViewIST.Items.Count > 0)
                {
                    listViewIST.Focus();

                    // Selects the row just above the removed one, or the new first row when the
                    // first was removed: deleting index 3 selects 2, deleting index 0 selects the
                    // new index 0.
                    if (!(indexSelectedItem - 1 < 0)) listViewIST.Items[indexSelectedItem - 1].Selected = true;
                    else listViewIST.Items[0].Selected = true;

                }
                else
                {
                    // With the list now empty the editors are cleared, since no selection event
                    // will load new values into them.
                    cmbIST.Focus();
                    cmbIST.SelectedIndex = -1;

                    txtSummIST1.Text = "";
                    txtSummIST2.Text = "";
                    txtSummIST3.Text = "";
                }
                ControlSave();
            }
        }
        #endregion

        /// <summary>
        /// Fills all form controls from Spravka_5.CurrentSpravka in a fixed order: header fields,
        /// lookup texts, code combos, the split basis text, then the three row lists, view-only
        /// locking and totals.
        /// </summary>
        private void FillSprInform()
        {

            // flgLoading is held true while the controls are filled and set back to false just
            // before the closing ControlSave call.
            flgLoading = true;

            //очистка реквизитов справки
            txtDep.Tag = null;
            // Only these three lookup Tags are reset here; each is set again below only when an
            // active entry is found.
            txtVidIzm.Tag = null;
            txtQuestion.Tag = null;
            cmbYear.Items.Clear();

            try
            {
                // Years run from 2012 up to two years past CURRENT_YEAR, and the item equal to
                // CURRENT_YEAR is selected: for 2015 the items are 2012 to 2017 and index 3 is
                // selected. Index i - 2012 matches the item just added because the list starts
                // empty.
                for (int i = 2012; i <= Spravka_5.CurrentSpravka.CURRENT_YEAR + 2; i++)
                {
                    cmbYear.Items.Add(i.ToString());
                    if (cmbYear.Items[i - 2012].ToString() == Spravka_5.CurrentSpravka.CURRENT_YEAR.ToString()) cmbYear.SelectedIndex = i - 2012;
                }
            }
            catch { }
            try
            {
                // Falls back to the first year when none matched; if the list is empty the
                // assignment throws and the empty catch swallows it.
                if (cmbYear.SelectedIndex == -1) cmbYear.SelectedIndex = 0;
            }
            catch { }


            dtCreate.Value = Spravka_5.CurrentSpravka.DATE_FORPRINT;



            // Server "1" selects index 0 and "2" index 1; any other value selects index 0 only for
            // an editable record, leaving a view-only record's combo as it is.
            if (Spravka_5.CurrentSpravka.Server == "1") cmbBox_Server.SelectedIndex = 0;
            else
                if (Spravka_5.CurrentSpravka.Server == "2") cmbBox_Server.SelectedIndex = 1;
            else
            {
                if (!Spravka_5.CurrentSpravka.flgOnlyView) cmbBox_Server.SelectedIndex = 0;
            }

            if (Spravka_5.CurrentSpravka.CODE_DEP != "")
            {


                // An active department is one whose SIGN_DELETE is not "D"; only when exactly one
                // active entry matches does txtDep get a Tag and the full name.
                var tmp = from ActList in CollectionSpr.ListDep where ActList.CODE_DEP == Spravka_5.CurrentSpravka.CODE_DEP && ActList.SIGN_DELETE != "D" select ActList;
                if (tmp.ToList<Class_Dep>().Count == 1)
                {
                    txtDep.Tag = tmp.ToList<Class_Dep>()[0];
                    txtDep.Text = tmp.ToList<Class_Dep>()[0].CODE_DEP + " - " + tmp.ToList<Class_Dep>()[0].F_NAME_DEP;
                }
                else
                {
                    // Otherwise the search includes deleted entries and shows the first match's
                    // short name marked as deleted, or just the code when no entry exists;
                    // txtDep.Tag stays null in both cases.
                    tmp = from ActList in CollectionSpr.ListDep where ActList.CODE_DEP == Spravka_5.CurrentSpravka.CODE_DEP select ActList;
                    if (tmp.ToList<Class_Dep>().Count > 0)
                        txtDep.Text = tmp.ToList<Class_Dep>()[0].CODE_DEP + " - " + tmp.ToList<Class_Dep>()[0].S_NAME_DEP + " - (Удален)";
                    else
                        txtDep.Text = Spravka_5.CurrentSpravka.CODE_DEP + " - (Удален)";
                }
            }

            if (Spravka_5.CurrentSpravka.CODE_VIDIZM != "")
            {


                // Same lookup rule as for the department: one active match sets Tag and full name,
                // else the deleted-entry text with no Tag.
                var tmp = from ActList in CollectionSpr.ListVidIzm where ActList.CODE_VIDIZM == Spravka_5.CurrentSpravka.CODE_VIDIZM && ActList.SIGN_DELETE != "D" select ActList;
                if (tmp.ToList<Class_VidIzm>().Count == 1)
                {
                    txtVidIzm.Tag = tmp.ToList<Class_VidIzm>()[0];
                    txtVidIzm.Text = tmp.ToList<Class_VidIzm>()[0].CODE_VIDIZM + " - " + tmp.ToList<Class_VidIzm>()[0].F_NAME_VIDIZM;
                }
                else
                {
                    tmp = from ActList in CollectionSpr.ListVidIzm where ActList.CODE_VIDIZM == Spravka_5.CurrentSpravka.CODE_VIDIZM select ActList;
                    if (tmp.ToList<Class_VidIzm>().Count > 0)
                        txtVidIzm.Text = tmp.ToList<Class_VidIzm>()[0].CODE_VIDIZM + " - " + tmp.ToList<Class_VidIzm>()[0].S_NAME_VIDIZM + " - (Удален)";
                    else
                        txtVidIzm.Text = Spravka_5.CurrentSpravka.CODE_VIDIZM + " - (Удален)";
                }
            }

            if (Spravka_5.CurrentSpravka.CODE_QUESTION != "")
            {

                // Same lookup rule applied to the question code.
                var tmp = from ActList in CollectionSpr.ListQUESTION where ActList.CODE_QUESTION == Spravka_5.CurrentSpravka.CODE_QUESTION && ActList.SIGN_DELETE != "D" select ActList;
                if (tmp.ToList<Class_QUESTION>().Count == 1)
                {
                    txtQuestion.Tag = tmp.ToList<Class_QUESTION>()[0];
                    txtQuestion.Text = tmp.ToList<Class_QUESTION>()[0].CODE_QUESTION + " - " + tmp.ToList<Class_QUESTION>()[0].F_NAME_QUESTION;
                }
                else
                {
                    tmp = from ActList in CollectionSpr.ListQUESTION where ActList.CODE_QUESTION == Spravka_5.CurrentSpravka.CODE_QUESTION select ActList;
                    if (tmp.ToList<Class_QUESTION>().Count > 0)
                        txtQuestion.Text = tmp.ToList<Class_QUESTION>()[0].CODE_QUESTION + " - " + tmp.ToList<Class_QUESTION>()[0].S_NAME_QUESTION + " - (Удален)";
                    else
                        txtQuestion.Text = Spravka_5.CurrentSpravka.CODE_QUESTION + " - (Удален)";
                }
            }

            if (Spravka_5.CurrentSpravka.CODE_DOP_INFO != "")
            {

                // Same lookup rule applied to the additional-info code.
                var tmp = from ActList in CollectionSpr.List_DOP_INFO where ActList.CODE_DOP_INFO == Spravka_5.CurrentSpravka.CODE_DOP_INFO && ActList.SIGN_DELETE != "D" select ActList;
                if (tmp.ToList<Class_DOP_INFO>().Count == 1)
                {
                    txtDopInfo.Tag = tmp.ToList<Class_DOP_INFO>()[0];
                    txtDopInfo.Text = tmp.ToList<Class_DOP_INFO>()[0].CODE_DOP_INFO + " - " + tmp.ToList<Class_DOP_INFO>()[0].F_NAME_DOP_INFO;
                }
                else
                {
                    tmp = from ActList in CollectionSpr.List_DOP_INFO where ActList.CODE_DOP_INFO == Spravka_5.CurrentSpravka.CODE_DOP_INFO select ActList;
                    if (tmp.ToList<Class_DOP_INFO>().Count > 0)
                        txtDopInfo.Text = tmp.ToList<Class_DOP_INFO>()[0].CODE_DOP_INFO + " - " + tmp.ToList<Class_DOP_INFO>()[0].S_NAME_DOP_INFO + " - (Удален)";
                    else
                        txtDopInfo.Text = Spravka_5.CurrentSpravka.CODE_DOP_INFO + " - (Удален)";
                }
            }


            AnalizeVidIzm();

            // The BA and LBO part combos are refilled from the same reference lists; each starts
            // with no selection.
            cmbNewRdPr_BA.Items.Clear();
            cmbNewRdPr_LBO.Items.Clear();
            for (int i = 0; i < CollectionSpr.ListRazdel.Count; i++)
            {
                cmbNewRdPr_BA.Items.Add(CollectionSpr.ListRazdel[i].CODE_RAZDEL);
                cmbNewRdPr_LBO.Items.Add(CollectionSpr.ListRazdel[i].CODE_RAZDEL);
            }
            cmbNewRdPr_BA.SelectedIndex = -1;
            cmbNewRdPr_LBO.SelectedIndex = -1;

            cmbNewCS_BA.Items.Clear();
            cmbNewCS_LBO.Items.Clear();
            for (int i = 0; i < CollectionSpr.ListCS.Count; i++)
            {
                cmbNewCS_BA.Items.Add(CollectionSpr.ListCS[i].CODE_STATIA);
                cmbNewCS_LBO.Items.Add(CollectionSpr.ListCS[i].CODE_STATIA);
            }
            cmbNewCS_BA.SelectedIndex = -1;
            cmbNewCS_LBO.SelectedIndex = -1;

            cmbNewVR_BA.Items.Clear();
            cmbNewVR_LBO.Items.Clear();
            for (int i = 0; i < CollectionSpr.ListVR.Count; i++)
            {
                // The BA combo gets only VR codes that contain "00" at position 1 or later, e.g.
                // "100" (IndexOf gives 1) is added but "001" (IndexOf gives 0) and "111" (-1) are
                // not; the LBO combo gets every code.
                if (CollectionSpr.ListVR[i].CODE_VID.IndexOf("00") >= 1)
                    cmbNewVR_BA.Items.Add(CollectionSpr.ListVR[i].CODE_VID);
                cmbNewVR_LBO.Items.Add(CollectionSpr.ListVR[i].CODE_VID);
            }
            cmbNewVR_BA.SelectedIndex = -1;
            cmbNewVR_LBO.SelectedIndex = -1;

            cmbNewKOSGU_LBO.Items.Clear();
            for (int i = 0; i < CollectionSpr.ListKOSGU.Count; i++)
            {
                cmbNewKOSGU_LBO.Items.Add(CollectionSpr.ListKOSGU[i].CODE_KOSGU);
            }
            cmbNewKOSGU_LBO.SelectedIndex = -1;

            lblStatus.Text = Spravka_5.CurrentSpravka.NAME_STATUS;
            lblExecutor.Text = FStart.GUser._Fio;

            txtNumOsn.Text = Spravka_5.CurrentSpravka.NUM_OSNOVANIE;

            #region Разделяем основание
            // The stored basis text is split into the main and additional boxes only when
            // txtVidIzm.Tag holds an active change type.
            if (txtVidIzm.Tag != null)
            {
                string tmpCodeIzmMenu = ((Class_VidIzm)txtVidIzm.Tag).CODE_VIDIZM;

                try
                {

                    // tmpLength is the length of element 1 of the first relation whose element 0
                    // equals the first three characters of txtVidIzm.Text; First throws when no
                    // relation matches, which sends control to the catch below even for the 081 to
                    // 083 codes.
                    int tmpLength = Realationship._Relation.Where(tp => tp[0] == txtVidIzm.Text.Substring(0, 3)).First()[1].Length;
                    if (tmpCodeIzmMenu == "081" || tmpCodeIzmMenu == "082" || tmpCodeIzmMenu == "083")
                    {
                        // For codes 081, 082 and 083 the basis is split into space-separated
                        // words: word 0 goes to txtPartOne, word 1 to txtPartChange, and the rest
                        // is divided by word index.
                        string[] arrOSN = Spravka_5.CurrentSpravka.OSNOVANIE.Trim().Split(' ');
                        if (arrOSN.Length > 2)
                        {
                            txtPartOne.Text = arrOSN[0];
                            txtPartChange.Text = arrOSN[1];

                            txtOsn.Text = "";

                            if (tmpCodeIzmMenu == "081")
                            {
                                // For 081 words 2 to 23 form txtOsn and words from 24 on form
                                // txtOsn_Dop; a basis with fewer words makes the loop index past
                                // the array and ends in the catch.
                                for (int i = 2; i < 24; i++)
                                    txtOsn.Text = txtOsn.Text + " " + arrOSN[i];
                                txtOsn.Text = txtOsn.Text.Trim();

                                for (int i = 24; i < arrOSN.Length; i++)
                                    txtOsn_Dop.Text = txtOsn_Dop.Text + " " + arrOSN[i];
                                txtOsn_Dop.Text = txtOsn_Dop.Text.Trim();
                            }
                            else
                                if (tmpCodeIzmMenu == "082" || tmpCodeIzmMenu == "083")
                                {
                                    // For 082 and 083 the boundary is word 26 instead of 24, with
                                    // the same rejoining by single spaces.
                                    for (int i = 2; i < 26; i++)
                                        txtOsn.Text = txtOsn.Text + " " + arrOSN[i];
                                    txtOsn.Text = txtOsn.Text.Trim();

                                    for (int i = 26; i < arrOSN.Length; i++)
                                        txtOsn_Dop.Text = txtOsn_Dop.Text + " " + arrOSN[i];
                                    txtOsn_Dop.Text = txtOsn_Dop.Text.Trim();
                                }
                        }
                        else
                        {
                            // Two words or fewer are shown whole in txtOsn, trimmed, and the part
                            // boxes are left as they were.
                            txtOsn.Text = Spravka_5.CurrentSpravka.OSNOVANIE.Trim();
                        }
                    }
                    else
                    {
                        // Other change types split by character count: the first tmpLength
                        // characters go to txtOsn and one separator character is skipped, so with
                        // tmpLength 5 the text "ABCDE FGH" gives "ABCDE" and "FGH". A basis
                        // shorter than tmpLength throws and lands in the catch.
                        txtOsn.Text = Spravka_5.CurrentSpravka.OSNOVANIE.Substring(0, tmpLength);
                        if (Spravka_5.CurrentSpravka.OSNOVANIE.Length >= tmpLength + 1)
                            txtOsn_Dop.Text = Spravka_5.CurrentSpravka.OSNOVANIE.Substring(tmpLength + 1);
                    }
                }
                catch
                {
                    // Any failure in the split shows the whole stored basis unsplit in txtOsn.
                    txtOsn.Text = Spravka_5.CurrentSpravka.OSNOVANIE;
                }
            }
            else
                txtOsn.Text = Spravka_5.CurrentSpravka.OSNOVANIE;

            #endregion

            // DATE_OSNOVANIE is nullable; the picker is checked only when a date is stored, and is
            // otherwise left unchanged.
            if (Spravka_5.CurrentSpravka.DATE_OSNOVANIE != null)
            {
                dtOsn.Value = Spravka_5.CurrentSpravka.DATE_OSNOVANIE.Value;
                dtOsn.Checked = true;
            }

            #region Заполнение полей с клона
            // Each row is copied field by field into a new object, so edits made through ListView
            // Tags change the copies and not the objects in CurrentSpravka's lists.
            if (Spravka_5.CurrentSpravka.ListDataBA != null)
            {
                _tmpListBA = new List<Class_Spravka_Data_R>();
                foreach (Class_Spravka_Data_R tmp in Spravka_5.CurrentSpravka.ListDataBA)
                {
                    Class_Spravka_Data_R tmpData = new Class_Spravka_Data_R();

                    tmpData.ID_ROW = tmp.ID_ROW;
                    tmpData.ID_SPRAVKA = tmp.ID_SPRAVKA;
                    tmpData.CODE_GLAVA = tmp.CODE_GLAVA;
                    tmpData.CODE_KOSGU = tmp.CODE_KOSGU;
                    tmpData.CODE_RAZDEL = tmp.CODE_RAZDEL;
                    tmpData.CODE_STATIA = tmp.CODE_STATIA;
                    tmpData.CODE_VID = tmp.CODE_VID;
                    tmpData.COMMENT = tmp.COMMENT;
                    tmpData.SUM_YEAR1 = tmp.SUM_YEAR1;
                    tmpData.SUM_YEAR2 = tmp.SUM_YEAR2;
                    tmpData.SUM_YEAR3 = tmp.SUM_YEAR3;

                    _tmpListBA.Add(tmpData);
                }
            }
            if (_tmpListBA != null)
            {
                // Each non-empty group selects its own tab in turn, so the last list present
                // decides which tab stays open.
                tabControl.SelectedIndex = 0;
                foreach (Class_Spravka_Data_R el in _tmpListBA)
                {
                    ListViewItem tmp = new ListViewItem();
                    tmp.Tag = el;

                    tmp.SubItems[0].Text = el.CODE_RAZDEL;
                    tmp.SubItems.Add(el.CODE_STATIA);
                    tmp.SubItems.Add(el.CODE_VID);
                    tmp.SubItems.Add(el.CODE_KOSGU);
                    // Rows whose KOSGU code is the literal "LBO" are shown with a grey background;
                    // all others are white.
                    if (el.CODE_KOSGU == "LBO") tmp.BackColor = SystemColors.GrayText;
                    else   tmp.BackColor = Color.White;

                    tmp.SubItems.Add(el.SUM_YEAR1.ToString("#,##0.0"));
                    tmp.SubItems.Add(el.SUM_YEAR2.ToString("#,##0.0"));
                    tmp.SubItems.Add(el.SUM_YEAR3.ToString("#,##0.0"));

                    listViewBA.Items.Add(tmp);
                }
                // Selecting the first row raises the selection event so the editors show that row;
                // with an empty list this index is out of range.
                listViewBA.Items[0].Selected = true;
            }

            if (Spravka_5.CurrentSpravka.ListDataLBO != null)
            {
                _tmpListLBO = new List<Class_Spravka_Data_R>();
                foreach (Class_Spravka_Data_R tmp in Spravka_5.CurrentSpravka.ListDataLBO)
                {
                    Class_Spravka_Data_R tmpData = new Class_Spravka_Data_R();

                    tmpData.ID_ROW = tmp.ID_ROW;
                    tmpData.ID_SPRAVKA = tmp.ID_SPRAVKA;
                    tmpData.CODE_GLAVA = tmp.CODE_GLAVA;
                    tmpData.CODE_KOSGU = tmp.CODE_KOSGU;
                    tmpData.CODE_RAZDEL = tmp.CODE_RAZDEL;
                    tmpData.CODE_STATIA = tmp.CODE_STATIA;
                    tmpData.CODE_VID = tmp.CODE_VID;
                    tmpData.COMMENT = tmp.COMMENT;
                    tmpData.SUM_YEAR1 = tmp.SUM_YEAR1;
                    tmpData.SUM_YEAR2 = tmp.SUM_YEAR2;
                    tmpData.SUM_YEAR3 = tmp.SUM_YEAR3;

                    _tmpListLBO.Add(tmpData);
                }
            }
            if (_tmpListLBO != null)
            {
                // Same display as the BA list, but without the grey marking of rows.
                tabControl.SelectedIndex = 1;
                foreach (Class_Spravka_Data_R el in _tmpListLBO)
                {
                    ListViewItem tmp = new ListViewItem();
                    tmp.Tag = el;

                    tmp.SubItems[0].Text = el.CODE_RAZDEL;
                    tmp.SubItems.Add(el.CODE_STATIA);
                    tmp.SubItems.Add(el.CODE_VID);
                    tmp.SubItems.Add(el.CODE_KOSGU);
                    tmp.SubItems.Add(el.SUM_YEAR1.ToString("#,##0.0"));
                    tmp.SubItems.Add(el.SUM_YEAR2.ToString("#,##0.0"));
                    tmp.SubItems.Add(el.SUM_YEAR3.ToString("#,##0.0"));

                    listViewLBO.Items.Add(tmp);
                }
                listViewLBO.Items[0].Selected = true;
            }

            if (Spravka_5.CurrentSpravka.ListDataIST != null)
            {
                // The source tab is chosen when CurrentSpravka has source rows, before the copies
                // are made.
                tabControl.SelectedIndex = 2;
                 _tmpListIST = new List<Class_Spravka_Data_IST>();
                foreach (Class_Spravka_Data_IST el in Spravka_5.CurrentSpravka.ListDataIST)
                {
                    Class_Spravka_Data_IST tmp = new Class_Spravka_Data_IST();
                    tmp.ID_ROW = el.ID_ROW;
                    tmp.ID_SPRAVKA = el.ID_SPRAVKA;
                    tmp.CODE_GLAVA = el.CODE_GLAVA;
                    tmp.CODE_IST = el.CODE_IST;
                    tmp.COMMENT = el.COMMENT;
                    tmp.SUM_YEAR1 = el.SUM_YEAR1;
                    tmp.SUM_YEAR2 = el.SUM_YEAR2;
                    tmp.SUM_YEAR3 = el.SUM_YEAR3;

                    _tmpListIST.Add(tmp);
                }
            }
            if (_tmpListIST != null)
            {
                foreach (Class_Spravka_Data_IST tmpData in _tmpListIST)
                {
                    ListViewItem tmp = new ListViewItem();
                    tmp.Tag = tmpData;

                    tmp.SubItems[0].Text = tmpData.CODE_IST;
                    tmp.SubItems.Add(tmpData.SUM_YEAR1.ToString("#,##0.0"));
                    tmp.SubItems.Add(tmpData.SUM_YEAR2.ToString("#,##0.0"));
                    tmp.SubItems.Add(tmpData.SUM_YEAR3.ToString("#,##0.0"));
                    listViewIST.Items.Add(tmp);
                }
                // As with the other lists, the first source row is selected so its values appear
                // in the editors.
                listViewIST.Items[0].Selected = true;
            }
            #endregion

            // A view-only record has its row groups, header group, basis fields and question
            // picker disabled after all values are filled in.
            if (Spravka_5.CurrentSpravka.flgOnlyView)
            {
                gbBA.Enabled = false;
                gbLBO.Enabled = false;
                gbIst.Enabled = false;
                groupHead.Enabled = false;

                txtOsn.Enabled = false;
                txtNumOsn.Enabled = false;
                dtOsn.Enabled = false;

                txtQuestion.Enabled = false;
                btnQuestion.Enabled = false;
            }

            // Totals are computed once all lists are filled, and flgLoading is cleared before the
            // final ControlSave.
            CalcItogo();
            flgLoading = false;
            ControlSave();
        }
    }
}
