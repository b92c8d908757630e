/*
 * Loads the record held in Spravka_9.CurrentSpravka into this form: the year, server, department
 * and change-type fields, the reference combo boxes, the basis fields and the BA, LBO and IST row
 * lists. It also sets the ClassControls flags that the rest of the form reads. FillSprInform
 * drives the load. It sets txtVidIzm.Tag before calling AnalizeVidIzm, which fills the BK and IST
 * combos only when that Tag is set, and it calls CalcItogo last, which rebuilds the totals from
 * the Tag of each list view item. The FindAddedEl_* methods compare the codes currently picked in
 * the combos with the rows already listed and return the matching row index, or -1.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Data;

using CYVANO;
namespace RR
{
    public partial class Frm_CreateSpravka_9 : Form
    {
        #region FILL_GUI_DATA_

        /// <summary>
        /// flgLoading stays true for the whole load and is cleared only just before ControlSave, so
        /// anything that checks the flag can tell filling apart from user edits.
        /// </summary>
        private void FillSprInform()
        {
            flgLoading = true;
            // Both Tags are reset so that a code with no single non-deleted match leaves the Tag
            // null; AnalizeVidIzm then treats the change type as not chosen.
            txtDep.Tag = null;
            txtVidIzm.Tag = null;
            cmbYear.Items.Clear();
            // Item i sits at index i - 2009, so the index test compares against the right item.
            // For example, with CURRENT_YEAR 2024 the items run from 2009 to 2026 and index 15 is
            // selected; if no item matches, the first year is chosen below.
            for (int i = 2009; i <= Spravka_9.CurrentSpravka.CURRENT_YEAR + 2; i++)
            {
                cmbYear.Items.Add(i.ToString());
                if (cmbYear.Items[i - 2009].ToString() == Spravka_9.CurrentSpravka.CURRENT_YEAR.ToString()) cmbYear.SelectedIndex = i - 2009;
            }
            if (cmbYear.SelectedIndex == -1) cmbYear.SelectedIndex = 0;

            dtCreate.Value = Spravka_9.CurrentSpravka.DATE_FORPRINT;

            // Server "1" maps to index 0 and "2" to index 1. Any other value falls back to index
            // 0, but only when the record is editable; in view-only mode the combo is left as it
            // is.
            if (Spravka_9.CurrentSpravka.Server == "1") cmbBox_Server.SelectedIndex = 0;
            else if (Spravka_9.CurrentSpravka.Server == "2") cmbBox_Server.SelectedIndex = 1;
            else
            {
                if (!Spravka_9.CurrentSpravka.flgOnlyView)
                    cmbBox_Server.SelectedIndex = 0;
            }

            List<Class_Dep> DepTable;
            // An empty CODE_DEP leaves the text and Tag empty.
            if (Spravka_9.CurrentSpravka.CODE_DEP != "")
            {
                // The department becomes a real selection (Tag set) only when exactly one
                // non-deleted entry has this code; zero or several matches fall through to the
                // display-only branch.
                DepTable = CollectionSpr.ListDep.Where(ActList => ActList.CODE_DEP == Spravka_9.CurrentSpravka.CODE_DEP && ActList.SIGN_DELETE !="D").ToList();
                if (DepTable.Count == 1)
                {
                    txtDep.Tag = DepTable[0];
                    txtDep.Text = DepTable[0].CODE_DEP + " - " + DepTable[0].F_NAME_DEP;
                }
                else
                {
                    // This second search includes deleted entries, shows the short name with a
                    // "(Удален)" suffix, and leaves Tag null; if even this finds nothing, only the
                    // code is shown.
                    DepTable = CollectionSpr.ListDep.Where(ActList => ActList.CODE_DEP == Spravka_9.CurrentSpravka.CODE_DEP).ToList();
                    if (DepTable.Count > 0)
                        txtDep.Text = DepTable[0].CODE_DEP + " - " + DepTable[0].S_NAME_DEP + " - (Удален)";
                    else
                        txtDep.Text = Spravka_9.CurrentSpravka.CODE_DEP + " - (Удален)";
                }
            }

            List<Class_VidIzm> VidIzmTable;
            if (Spravka_9.CurrentSpravka.CODE_VIDIZM != "")
            {
                // Same rule as for the department: a single non-deleted match sets the Tag,
                // otherwise the text alone is shown with the deleted marker.
                VidIzmTable = CollectionSpr.ListVidIzm.Where(ActList => ActList.CODE_VIDIZM == Spravka_9.CurrentSpravka.CODE_VIDIZM && ActList.SIGN_DELETE !="D").ToList();
                if (VidIzmTable.Count == 1)
                {
                    txtVidIzm.Tag = VidIzmTable[0];
                    txtVidIzm.Text = VidIzmTable[0].CODE_VIDIZM + " - " + VidIzmTable[0].F_NAME_VIDIZM;
                }
                else
                {
                    VidIzmTable = CollectionSpr.ListVidIzm.Where(ActList => ActList.CODE_VIDIZM == Spravka_9.CurrentSpravka.CODE_VIDIZM).ToList();
                    if (VidIzmTable.Count > 0)
                        txtVidIzm.Text = VidIzmTable[0].CODE_VIDIZM + " - " + VidIzmTable[0].S_NAME_VIDIZM + " - (Удален)";
                    else
                        txtVidIzm.Text = Spravka_9.CurrentSpravka.CODE_VIDIZM + " - (Удален)";
                }
            }

            // This call must come after txtVidIzm.Tag is set above, because AnalizeVidIzm decides
            // from that Tag whether to enable the sections and fill the BK combos.
            AnalizeVidIzm();

            // The BA and LBO combos get the same razdel, statia and vid lists, and only LBO gets a
            // KOSGU list. Every selection is cleared to -1 so that nothing counts as picked.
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

            lblStatus.Text = Spravka_9.CurrentSpravka.NAME_STATUS;
            // The executor shown is the logged-in user, not a value stored in the record.
            lblExecutor.Text = FStart.GUser._Fio;

            {
                txtNumOsn.Text = Spravka_9.CurrentSpravka.NUM_OSNOVANIE;
                txtOsn.Text = Spravka_9.CurrentSpravka.OSNOVANIE;
                // These stored totals are shown only briefly; CalcItogo at the end overwrites them
                // with sums taken from the listed rows.
                txtSummBA1_itogo.Text = Spravka_9.CurrentSpravka.BA_ITOGO_YEAR1.ToString("#,##0.0");
                txtSummBA2_itogo.Text = Spravka_9.CurrentSpravka.BA_ITOGO_YEAR2.ToString("#,##0.0");
                txtSummBA3_itogo.Text = Spravka_9.CurrentSpravka.BA_ITOGO_YEAR3.ToString("#,##0.0");
                txtSummLBO1_itogo.Text = Spravka_9.CurrentSpravka.LBO_ITOGO_YEAR1.ToString("#,##0.0");
                txtSummLBO2_itogo.Text = Spravka_9.CurrentSpravka.LBO_ITOGO_YEAR2.ToString("#,##0.0");
                txtSummLBO3_itogo.Text = Spravka_9.CurrentSpravka.LBO_ITOGO_YEAR3.ToString("#,##0.0");
                txtSummIST1_itogo.Text = Spravka_9.CurrentSpravka.IST_ITOGO_YEAR1.ToString("#,##0.0");
                txtSummIST2_itogo.Text = Spravka_9.CurrentSpravka.IST_ITOGO_YEAR2.ToString("#,##0.0");
                txtSummIST3_itogo.Text = Spravka_9.CurrentSpravka.IST_ITOGO_YEAR3.ToString("#,##0.0");
            }
            
            // When the basis date is null, dtOsn keeps its current value and its Checked state is
            // not changed.
            if (Spravka_9.CurrentSpravka.DATE_OSNOVANIE != null)
            {
                dtOsn.Value = (DateTime)Spravka_9.CurrentSpravka.DATE_OSNOVANIE;
                dtOsn.Checked = true;
            }

            {
                if (Spravka_9.CurrentSpravka.ListDataBA != null)
                {
                    // Each row is copied field by field into new objects, so editing the list view
                    // Tags changes these copies and not the objects in CurrentSpravka.ListDataBA.
                    _tmpListBA = new List<Class_Spravka_Data_R>();
                    foreach (Class_Spravka_Data_R Obj in Spravka_9.CurrentSpravka.ListDataBA)
                    {
                        Class_Spravka_Data_R _data = new Class_Spravka_Data_R();
                        _data.ID_ROW = Obj.ID_ROW;
                        _data.ID_SPRAVKA = Obj.ID_SPRAVKA;
                        _data.CODE_GLAVA = Obj.CODE_GLAVA;
                        _data.CODE_KOSGU = Obj.CODE_KOSGU;
                        _data.CODE_RAZDEL = Obj.CODE_RAZDEL;
                        _data.CODE_STATIA = Obj.CODE_STATIA;
                        _data.CODE_VID = Obj.CODE_VID;
                        _data.COMMENT = Obj.COMMENT;
                        _data.SUM_YEAR1 = Obj.SUM_YEAR1;
                        _data.SUM_YEAR2 = Obj.SUM_YEAR2;
                        _data.SUM_YEAR3 = Obj.SUM_YEAR3;
                        _tmpListBA.Add(_data);
                    }
                }

                // The check is on the field _tmpListBA rather than on the source list, so rows go
                // into listViewBA whenever that field holds a list. Each item's Tag carries the
                // row object, and its columns are razdel, statia, vid, KOSGU and then the three
                // year sums.
                if (_tmpListBA != null)
                {
                    foreach (Class_Spravka_Data_R Obj in _tmpListBA)
                    {
                        ListViewItem item = new ListViewItem();
                        item.Tag = Obj;
                        item.SubItems[0].Text = Obj.CODE_RAZDEL;
                        item.SubItems.Add(Obj.CODE_STATIA);
                        item.SubItems.Add(Obj.CODE_VID);
                        item.SubItems.Add(Obj.CODE_KOSGU);
                        item.SubItems.Add(Obj.SUM_YEAR1.ToString("#,##0.0"));
                        item.SubItems.Add(Obj.SUM_YEAR2.ToString("#,##0.0"));
                        item.SubItems.Add(Obj.SUM_YEAR3.ToString("#,##0.0"));
                        listViewBA.Items.Add(item);
                    }
                    listViewBA.Items[0].Selected = true;
                }

                // Same copy-then-show sequence as for BA, filling listViewLBO from its own copies.
                if (Spravka_9.CurrentSpravka.ListDataLBO != null)
                {
                    _tmpListLBO = new List<Class_Spravka_Data_R>();
                    foreach (Class_Spravka_Data_R Obj in Spravka_9.CurrentSpravka.ListDataLBO)
                    {
                        Class_Spravka_Data_R _data = new Class_Spravka_Data_R();
                        _data.ID_ROW = Obj.ID_ROW;
                        _data.ID_SPRAVKA = Obj.ID_SPRAVKA;
                        _data.CODE_GLAVA = Obj.CODE_GLAVA;
                        _data.CODE_KOSGU = Obj.CODE_KOSGU;
                        _data.CODE_RAZDEL = Obj.CODE_RAZDEL;
                        _data.CODE_STATIA = Obj.CODE_STATIA;
                        _data.CODE_VID = Obj.CODE_VID;
                        _data.COMMENT = Obj.COMMENT;
                        _data.SUM_YEAR1 = Obj.SUM_YEAR1;
                        _data.SUM_YEAR2 = Obj.SUM_YEAR2;
                        _data.SUM_YEAR3 = Obj.SUM_YEAR3;
                        _tmpListLBO.Add(_data);
                    }
                }

                if (_tmpListLBO != null)
                {
                    foreach (Class_Spravka_Data_R Obj in _tmpListLBO)
                    {
                        ListViewItem item = new ListViewItem();
                        item.Tag = Obj;
                        item.SubItems[0].Text = Obj.CODE_RAZDEL;
                        item.SubItems.Add(Obj.CODE_STATIA);
                        item.SubItems.Add(Obj.CODE_VID);
                        item.SubItems.Add(Obj.CODE_KOSGU);
                        item.SubItems.Add(Obj.SUM_YEAR1.ToString("#,##0.0"));
                        item.SubItems.Add(Obj.SUM_YEAR2.ToString("#,##0.0"));
                        item.SubItems.Add(Obj.SUM_YEAR3.ToString("#,##0.0"));
                        listViewLBO.Items.Add(item);
                    }
                    listViewLBO.Items[0].Selected = true;
                }

                if (Spravka_9.CurrentSpravka.ListDataIST != null)
                {
                    // When the record has IST data, the third tab is brought to the front.
                    tabControl.SelectedIndex = 2;

                    _tmpListIST = new List<Class_Spravka_Data_IST>();
                    foreach (Class_Spravka_Data_IST Obj in Spravka_9.CurrentSpravka.ListDataIST)
                    {
                        Class_Spravka_Data_IST _data = new Class_Spravka_Data_IST();
                        _data.ID_ROW = Obj.ID_ROW;
                        _data.ID_SPRAVKA = Obj.ID_SPRAVKA;
                        _data.CODE_GLAVA = Obj.CODE_GLAVA;
                        _data.CODE_IST = Obj.CODE_IST;
                        _data.COMMENT = Obj.COMMENT;
                        _data.SUM_YEAR1 = Obj.SUM_YEAR1;
                        _data.SUM_YEAR2 = Obj.SUM_YEAR2;
                        _data.SUM_YEAR3 = Obj.SUM_YEAR3;
                        _tmpListIST.Add(_data);
                    }
                }

                if (_tmpListIST != null)
                {
                    // IST rows have no classification codes, so each item shows only CODE_IST and
                    // the three year sums.
                    foreach (Class_Spravka_Data_IST Obj in _tmpListIST)
                    {
                        ListViewItem item = new ListViewItem();
                        item.Tag = Obj;
                        item.SubItems[0].Text = Obj.CODE_IST;
                        item.SubItems.Add(Obj.SUM_YEAR1.ToString("#,##0.0"));
                        item.SubItems.Add(Obj.SUM_YEAR2.ToString("#,##0.0"));
                        item.SubItems.Add(Obj.SUM_YEAR3.ToString("#,##0.0"));
                        listViewIST.Items.Add(item);
                    }
                    listViewIST.Items[0].Selected = true;
                }
            }

            // View-only records disable both row groups, the header group and the basis fields;
            // the IST part is not disabled here.
            if (Spravka_9.CurrentSpravka.flgOnlyView)
            {
                gbBA.Enabled = false;
                gbLBO.Enabled = false;
                groupHead.Enabled = false;
                txtOsn.Enabled = false;
                txtNumOsn.Enabled = false;
                dtOsn.Enabled = false;
            }

            // Totals and the MakeR and MakeIST flags are rebuilt from the rows just loaded into
            // the list views.
            CalcItogo();

            flgLoading = false;
            ControlSave();
        }

        /// <summary>
        /// Every ClassControls flag it touches is first reset to false. EnBA, EnLBO and EnIST
        /// become true only when txtVidIzm.Tag holds a change type, and only then is FillCmb_BK
        /// called. BaWithLbo and PubBA stay false on both paths.
        /// </summary>
        public void AnalizeVidIzm()
        {
            string CODE_VIDIZM = "";
            string CODE_BK_BA = "";
            string CODE_BK_LBO = "";
            ClassControls.EnBA = false;
            ClassControls.EnLBO = false;
            ClassControls.EnIST = false;
            ClassControls.BaWithLbo = false;
            ClassControls.PubBA = false;


            if (txtVidIzm.Tag != null) CODE_VIDIZM = ((Class_VidIzm)txtVidIzm.Tag).CODE_VIDIZM;
            else return;

            ClassControls.EnBA = true;
            ClassControls.EnLBO = true;
            ClassControls.EnIST = true;

            FillCmb_BK();
        }

        /// <summary>
        /// All three combos are emptied first and refilled only when a change type is chosen, so
        /// with no change type they stay empty. Grouping by the BK string turns the sorted list
        /// into distinct strings: for example, entries "A", "B", "A" give two items, "A" and "B".
        /// </summary>
        public void FillCmb_BK()
        {
            cmbBK_BA.Items.Clear();
            cmbBK_LBO.Items.Clear();
            cmbIST.Items.Clear();

            if (txtVidIzm.Tag != null)
            {
                List<IGrouping<string, Class_BK>> _BK;

                _BK = CollectionSpr.ListBK_PUB.OrderBy(ActList => ActList.BK_STR_BA).GroupBy(ActList => ActList.BK_STR_BA).ToList();
                for (int i = 0; i < _BK.Count; i++)
                {
                    cmbBK_BA.Items.Add(_BK[i].Key);
                }
                // When Dop_BK reports that its table exists, it appends more items to the same
                // combo; the bool argument is true for the BA combo and false for the LBO combo.
                if (Dop_BK.Existence_Table_KLK_DOP_BK()) Dop_BK.Add_BK_To_ComboBox(cmbBK_BA, true);
                cmbBK_BA.SelectedIndex = -1;

                _BK = CollectionSpr.ListBK_LBO.OrderBy(ActList => ActList.BK_STR_LBO).GroupBy(ActList => ActList.BK_STR_LBO).ToList();
                for (int i = 0; i < _BK.Count; i++)
                {
                    cmbBK_LBO.Items.Add(_BK[i].Key);
                }
                if (Dop_BK.Existence_Table_KLK_DOP_BK()) Dop_BK.Add_BK_To_ComboBox(cmbBK_LBO, false);
                cmbBK_LBO.SelectedIndex = -1;

                // AnalizeVidIzm sets EnIST true before calling here, so on that path the IST combo
                // is always filled.
                if (ClassControls.EnIST)
                {
                    List<IGrouping<string, Class_IST>> _IST;

                    _IST = CollectionSpr.ListIST.OrderBy(ActList => ActList.CODE_IST).GroupBy(ActList => ActList.CODE_IST).ToList();
                    for (int i = 0; i < _IST.Count; i++)
                    {
                        cmbIST.Items.Add(_IST[i].Key);
                    }
                    cmbIST.SelectedIndex = -1;
                }

                // EnStrings is only ever set true in this method, never reset to false.
                ClassControls.EnStrings = true;
            }
        }

        /// <summary>
        /// Sums the three year columns of each list view from the row objects in the item Tags, not
        /// from the displayed text. For example, BA rows with SUM_YEAR1 of 100.0 and 250.5 show
        /// "350.5" in the first BA total. An empty list shows "0.0". MakeR becomes true if BA or
        /// LBO has any row, and MakeIST if IST has any row.
        /// </summary>
        private void CalcItogo()
        {
            decimal summ1 = 0;
            decimal summ2 = 0;
            decimal summ3 = 0;
            ClassControls.MakeR = false;
            ClassControls.MakeIST = false;

            if (listViewBA.Items.Count > 0)
            {
                foreach (ListViewItem item in listViewBA.Items)
                {
                    summ1 += ((Class_Spravka_Data_R)item.Tag).SUM_YEAR1;
                    summ2 += ((Class_Spravka_Data_R)item.Tag).SUM_YEAR2;
                    summ3 += ((Class_Spravka_Data_R)item.Tag).SUM_YEAR3;
                }
                ClassControls.MakeR = true;
            }
            // The format "#,##0.0" rounds to one decimal and groups thousands with the current
            // culture's separator.
            txtSummBA1_itogo.Text = summ1.ToString("#,##0.0");
            txtSummBA2_itogo.Text = summ2.ToString("#,##0.0");
            txtSummBA3_itogo.Text = summ3.ToString("#,##0.0");

            summ1 = 0;
            summ2 = 0;
            summ3 = 0;
            if (listViewLBO.Items.Count > 0)
            {
                foreach (ListViewItem item in listViewLBO.Items)
                {
                    summ1 += ((Class_Spravka_Data_R)item.Tag).SUM_YEAR1;
                    summ2 += ((Class_Spravka_Data_R)item.Tag).SUM_YEAR2;
                    summ3 += ((Class_Spravka_Data_R)item.Tag).SUM_YEAR3;
                }
                // LBO rows set the same MakeR flag as BA rows, so MakeR stays true if either list
                // has rows.
                ClassControls.MakeR = true;
            }
            txtSummLBO1_itogo.Text = summ1.ToString("#,##0.0");
            txtSummLBO2_itogo.Text = summ2.ToString("#,##0.0");
            txtSummLBO3_itogo.Text = summ3.ToString("#,##0.0");

            summ1 = 0;
            summ2 = 0;
            summ3 = 0;
            if (listViewIST.Items.Count > 0)
            {
                foreach (ListViewItem item in listViewIST.Items)
                {
                    summ1 += ((Class_Spravka_Data_IST)item.Tag).SUM_YEAR1;
                    summ2 += ((Class_Spravka_Data_IST)item.Tag).SUM_YEAR2;
                    summ3 += ((Class_Spravka_Data_IST)item.Tag).SUM_YEAR3;
                }
                ClassControls.MakeIST = true;
            }
            txtSummIST1_itogo.Text = summ1.ToString("#,##0.0");
            txtSummIST2_itogo.Text = summ2.ToString("#,##0.0");
            txtSummIST3_itogo.Text = summ3.ToString("#,##0.0");
        }
        #endregion

        #region BA

        /// <summary>
        /// Returns the index of the first row whose razdel, statia, vid and KOSGU codes all equal
        /// those of _data, or -1 when none matches. Every item Tag is cast to Class_Spravka_Data_R,
        /// so the list view must hold only such rows.
        /// </summary>
        private int FindDataR(ref ListView lv, Class_Spravka_Data_R _data)
        {
            int ret = -1;

            for (int i = 0; i < lv.Items.Count; i++)
            {
                if (_data.CODE_RAZDEL == ((Class_Spravka_Data_R)lv.Items[i].Tag).CODE_RAZDEL && _data.CODE_STATIA == ((Class_Spravka_Data_R)lv.Items[i].Tag).CODE_STATIA &&
                    _data.CODE_VID == ((Class_Spravka_Data_R)lv.Items[i].Tag).CODE_VID && _data.CODE_KOSGU == ((Class_Spravka_Data_R)lv.Items[i].Tag).CODE_KOSGU)
                {
                    ret = i;
                    break;
                }
            }

            return ret;
        }

        /// <summary>
        /// Returns the index of the first BA row whose razdel, statia and vid match the current
        /// combo choices, or -1 when the list is empty or nothing matches. KOSGU is not compared
        /// for BA rows.
        /// </summary>
        private int FindAddedEl_BA()
        {
            int ret = -1;
            if (listViewBA.Items.Count > 0)
            {
                string COD_RDPR = "";
                string COD_CS = "";
                string COD_VR = "";
                string COD_KOSGU = "";
                if (!checkNewBK_BA.Checked)
                {
                    if (cmbBK_BA.SelectedIndex != -1)
                    {
                        // The BK string is cut at fixed positions: razdel is characters 0–3,
                        // statia is 5–11 and vid is 13–15. For example, "0104 9990000 244" gives
                        // "0104", "9990000" and "244".
                        COD_RDPR = cmbBK_BA.Text.Substring(0, 4);
                        COD_CS = cmbBK_BA.Text.Substring(5, 7);
                        COD_VR = cmbBK_BA.Text.Substring(13, 3);
                    }
                }
                else
                {
                    // In new-BK mode each code comes from its own combo, and any part left
                    // unselected stays "", so it matches only rows whose code is also empty.
                    if (cmbNewRdPr_BA.SelectedIndex != -1) COD_RDPR = cmbNewRdPr_BA.Text;
                    if (cmbNewCS_BA.SelectedIndex != -1) COD_CS = cmbNewCS_BA.Text;
                    if (cmbNewVR_BA.SelectedIndex != -1) COD_VR = cmbNewVR_BA.Text;
                }
                for (int i = 0; i < listViewBA.Items.Count; i++)
                {
                    if (COD_RDPR == ((Class_Spravka_Data_R)listViewBA.Items[i].Tag).CODE_RAZDEL && COD_CS == ((Class_Spravka_Data_R)listViewBA.Items[i].Tag).CODE_STATIA &&
                        COD_VR == ((Class_Spravka_Data_R)listViewBA.Items[i].Tag).CODE_VID)
                    {
                        ret = i;
                        break;
                    }
                }
            }
            return ret;
        }

        #endregion

        #region LBO

        /// <summary>
        /// Same search as FindAddedEl_BA, but KOSGU is compared as well, so an LBO row matches only
        /// on all four codes.
        /// </summary>
        private int FindAddedEl_LBO()
        {
            int ret = -1;
            if (listViewLBO.Items.Count > 0)
            {
                string COD_RDPR = "";
                string COD_CS = "";
                string COD_VR = "";
                string COD_KOSGU = "";
                if (!checkNewBK_LBO.Checked)
                {
                    if (cmbBK_LBO.SelectedIndex != -1)
                    {
                        COD_RDPR = cmbBK_LBO.Text.Substring(0, 4);
                        COD_CS = cmbBK_LBO.Text.Substring(5, 7);
                        COD_VR = cmbBK_LBO.Text.Substring(13, 3);
                        // The LBO string carries KOSGU at characters 17–19, after vid. For
                        // example, "0104 9990000 244 226" gives KOSGU "226".
                        COD_KOSGU = cmbBK_LBO.Text.Substring(17, 3);
                    }
                }
                else
                {
                    if (cmbNewRdPr_LBO.SelectedIndex != -1) COD_RDPR = cmbNewRdPr_LBO.Text;
                    if (cmbNewCS_LBO.SelectedIndex != -1) COD_CS = cmbNewCS_LBO.Text;
                    if (cmbNewVR_LBO.SelectedIndex != -1) COD_VR = cmbNewVR_LBO.Text;
                    if (cmbNewKOSGU_LBO.SelectedIndex != -1) COD_KOSGU = cmbNewKOSGU_LBO.Text;
                }
                for (int i = 0; i < listViewLBO.Items.Count; i++)
                {
                    if (COD_RDPR == ((Class_Spravka_Data_R)listViewLBO.Items[i].Tag).CODE_RAZDEL && COD_CS == ((Class_Spravka_Data_R)listViewLBO.Items[i].Tag).CODE_STATIA &&
                        COD_VR == ((Class_Spravka_Data_R)listViewLBO.Items[i].Tag).CODE_VID && COD_KOSGU == ((Class_Spravka_Data_R)listViewLBO.Items[i].Tag).CODE_KOSGU)
                    {
                        ret = i;
                        break;
                    }
                }
            }
            return ret;
        }
        #endregion

        #region IST

        /// <summary>
        /// Returns the index of the first IST row whose CODE_IST equals the text chosen in cmbIST.
        /// It returns -1 when the list is empty, when nothing is selected or when no row matches.
        /// </summary>
        private int FindAddedEl_IST()
        {
            int ret = -1;
            if (listViewIST.Items.Count > 0)
            {
                string COD_IST = "";
                if (cmbIST.SelectedIndex != -1)
                {
                    COD_IST = cmbIST.Text;

                    for (int i = 0; i < listViewIST.Items.Count; i++)
                    {
                        if (COD_IST == ((Class_Spravka_Data_IST)listViewIST.Items[i].Tag).CODE_IST)
                        {
                            ret = i;
                            break;
                        }
                    }
                }
                else ret = -1;
            }
            return ret;
        }

        #endregion
    }
}
