/*
 * Hosts the event handlers of the editing form for an appendix 9 notice held in
 * Spravka_9.CurrentSpravka. Header fields and pickers feed ControlSave, which validates and turns
 * the add, delete and save buttons on or off after each change. Rows are built from combo boxes
 * and sum text boxes, kept as objects in each ListViewItem.Tag, and copied back with totals by
 * FillClassSpravka before Write. Static ClassControls flags are shared by every instance of the
 * form and reset when it closes.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

using CYVANO;
namespace RR
{
    /// <summary>
    /// Редактор уведомления по приложению № 9 (Spravka_9.CurrentSpravka), по образцу
    /// Frm_CreateSpravka_5: заголовок, строки БА, ЛБО и источников (строки расходов и источников в
    /// одном документе не смешиваются), сохранение через Class_Spravka_9.Write. Документ не в статусе
    /// «Черновик» открывается только для просмотра.
    /// </summary>
    public partial class Frm_CreateSpravka_9 : Form
    {
        /// <summary>
        /// Flags read by ControlSave to enable the row group boxes and by tabControl_Selecting to
        /// block tabs; being static, they persist across form instances until SetDefault runs.
        /// </summary>
        static class ClassControls
        {
            public static bool
                EnBA = false,
                EnLBO = false,
                EnIST = false,
                MakeR = false,
                MakeIST = false,
                EnStrings = false,
                BaWithLbo = false,
                PubBA = false;

            /// <summary>
            /// Clears six flags; BaWithLbo and PubBA keep their values.
            /// </summary>
            public static void SetDefault()
            {
                EnBA = false;
                EnLBO = false;
                EnIST = false;
                MakeR = false;
                MakeIST = false;
                EnStrings = false;
            }
        }

        // До загрузки справки (Load) ControlSave ничего не делает
        private bool flgLoading = true;

        private List<Class_Spravka_Data_R> _tmpListBA = null;

        private List<Class_Spravka_Data_R> _tmpListLBO = null;

        private List<Class_Spravka_Data_IST> _tmpListIST = null;

        public Frm_CreateSpravka_9()
        {
            InitializeComponent();
        }

        private void Frm_CreateSpravka_9_Load(object sender, EventArgs e)
        {
            FillSprInform();
        }

        private void Frm_CreateSpravka_9_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Passes 0 to RecordLock on the edited notice, then resets the static flags so the
            // next form opened does not inherit this one's state.
            Spravka_9.CurrentSpravka.RecordLock(0);
            ClassControls.SetDefault();
        }

        private void btnQuit_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void Control_Changed(object sender, EventArgs e)
        {
            ControlSave();
        }

        private void btnDep_Click(object sender, EventArgs e)
        {
            // The picker's Tag holds the chosen Class_Dep after InitForm, or null when nothing was
            // chosen; null also clears the text so ControlSave reports the missing department.
            Frm_Spr _FrmList_Spr = new Frm_Spr();
            _FrmList_Spr.InitForm(CollectionSpr.ListDep);
            txtDep.Tag = _FrmList_Spr.Tag;
            if (_FrmList_Spr.Tag != null)
            {
                txtDep.Text = ((Class_Dep)txtDep.Tag).CODE_DEP + " - " + ((Class_Dep)txtDep.Tag).F_NAME_DEP;
                // The budget-code combo is refilled only when a department is chosen.
                FillCmb_BK();
            }
            else txtDep.Text = "";
            ControlSave();
        }

        private void btnVidIzm_Click(object sender, EventArgs e)
        {
            Frm_Spr _FrmList_Spr = new Frm_Spr();
            _FrmList_Spr.InitForm(CollectionSpr.ListVidIzm, true, "9");
            txtVidIzm.Tag = _FrmList_Spr.Tag;
            if (_FrmList_Spr.Tag != null)
                txtVidIzm.Text = ((Class_VidIzm)txtVidIzm.Tag).CODE_VIDIZM + " - " + ((Class_VidIzm)txtVidIzm.Tag).F_NAME_VIDIZM;
            else txtVidIzm.Text = "";
            // AnalizeVidIzm runs before ControlSave, so validation sees whatever state it leaves
            // behind, even when the choice was cleared.
            AnalizeVidIzm();
            ControlSave();
        }

        private void checkNewBK_BA_CheckedChanged(object sender, EventArgs e)
        {
            cmbBK_BA.Enabled = !checkNewBK_BA.Checked;
            cmbNewRdPr_BA.Enabled = cmbNewCS_BA.Enabled = cmbNewVR_BA.Enabled = checkNewBK_BA.Checked;
            // Clearing every selection on each toggle means NewDataR returns null until new codes
            // are picked, so ControlSave disables the add button.
            cmbBK_BA.SelectedIndex = cmbNewRdPr_BA.SelectedIndex = cmbNewCS_BA.SelectedIndex = cmbNewVR_BA.SelectedIndex = -1;
            ControlSave();
        }

        private void checkNewBK_LBO_CheckedChanged(object sender, EventArgs e)
        {
            cmbBK_LBO.Enabled = !checkNewBK_LBO.Checked;
            cmbNewRdPr_LBO.Enabled = cmbNewCS_LBO.Enabled = cmbNewVR_LBO.Enabled = cmbNewKOSGU_LBO.Enabled = checkNewBK_LBO.Checked;
            cmbBK_LBO.SelectedIndex = cmbNewRdPr_LBO.SelectedIndex = cmbNewCS_LBO.SelectedIndex = cmbNewVR_LBO.SelectedIndex = cmbNewKOSGU_LBO.SelectedIndex = -1;
            ControlSave();
        }

        /// <summary>
        /// Строки расходов (БА, ЛБО) и строки источников в одном уведомлении не смешиваются: пока
        /// есть одни, на закладку других не перейти.
        /// </summary>
        private void tabControl_Selecting(object sender, TabControlCancelEventArgs e)
        {
            if (e.TabPageIndex == 0) e.Cancel = ClassControls.MakeIST;
            if (e.TabPageIndex == 1) e.Cancel = ClassControls.MakeIST;
            if (e.TabPageIndex == 2) e.Cancel = ClassControls.MakeR;
        }

        #region rows

        // Коды строки БА (КОСГУ пустой) или ЛБО из выбранного сочетания БК или из новых кодов; null, если коды не выбраны
        private Class_Spravka_Data_R NewDataR(ComboBox cmbBK, CheckBox checkNew, ComboBox rdpr, ComboBox cs, ComboBox vr, ComboBox kosgu)
        {
            // With kosgu null (BA rows) CODE_KOSGU stays empty; with a KOSGU combo (LBO rows) it
            // is filled from either source.
            Class_Spravka_Data_R data = new Class_Spravka_Data_R { CODE_GLAVA = FStart.GGlava._Code_Glava, CODE_KOSGU = "" };
            if (!checkNew.Checked)
            {
                if (cmbBK.SelectedIndex == -1) return null;
                // Fixed positions in the combo text: chars 0–3 section, 5–11 article, 13–15 kind,
                // 17–19 KOSGU, e.g. "RRRR SSSSSSS VVV KKK"; the text must be at least 16
                // characters long, or 20 when KOSGU is read, or Substring throws.
                data.CODE_RAZDEL = cmbBK.Text.Substring(0, 4);
                data.CODE_STATIA = cmbBK.Text.Substring(5, 7);
                data.CODE_VID = cmbBK.Text.Substring(13, 3);
                if (kosgu != null) data.CODE_KOSGU = cmbBK.Text.Substring(17, 3);
            }
            else
            {
                // Under new codes every combo must be chosen, and KOSGU as well when one is
                // passed.
                if (rdpr.SelectedIndex == -1 || cs.SelectedIndex == -1 || vr.SelectedIndex == -1 || (kosgu != null && kosgu.SelectedIndex == -1)) return null;
                data.CODE_RAZDEL = rdpr.Text;
                data.CODE_STATIA = cs.Text;
                data.CODE_VID = vr.Text;
                if (kosgu != null) data.CODE_KOSGU = kosgu.Text;
            }
            return data;
        }

        private Class_Spravka_Data_R NewDataBA()
        {
            Class_Spravka_Data_R data = NewDataR(cmbBK_BA, checkNewBK_BA, cmbNewRdPr_BA, cmbNewCS_BA, cmbNewVR_BA, null);
            if (data != null) SetSums(data, txtSummBA1, txtSummBA2, txtSummBA3);
            return data;
        }

        private Class_Spravka_Data_R NewDataLBO()
        {
            Class_Spravka_Data_R data = NewDataR(cmbBK_LBO, checkNewBK_LBO, cmbNewRdPr_LBO, cmbNewCS_LBO, cmbNewVR_LBO, cmbNewKOSGU_LBO);
            if (data != null) SetSums(data, txtSummLBO1, txtSummLBO2, txtSummLBO3);
            return data;
        }

        private void SetSums(Class_Spravka_Data_R data, TextBox t1, TextBox t2, TextBox t3)
        {
            data.SUM_YEAR1 = StrToDec(t1.Text);
            data.SUM_YEAR2 = StrToDec(t2.Text);
            data.SUM_YEAR3 = StrToDec(t3.Text);
        }

        private void AddRow_R(ListView lv, Class_Spravka_Data_R _data)
        {
            ListViewItem item = new ListViewItem();
            // The Tag holds the full row object; FillClassSpravka reads rows back from Tags, not
            // from the displayed text.
            item.Tag = _data;
            item.SubItems[0].Text = _data.CODE_RAZDEL;
            item.SubItems.Add(_data.CODE_STATIA);
            item.SubItems.Add(_data.CODE_VID);
            item.SubItems.Add(_data.CODE_KOSGU);
            // The display rounds to one decimal with group separators, e.g. 1234567.89 shows as
            // 1,234,567.9 under en-US, while the Tag keeps the exact value.
            item.SubItems.Add(_data.SUM_YEAR1.ToString("#,##0.0"));
            item.SubItems.Add(_data.SUM_YEAR2.ToString("#,##0.0"));
            item.SubItems.Add(_data.SUM_YEAR3.ToString("#,##0.0"));
            lv.Items.Add(item);
            lv.Items[FindDataR(ref lv, _data)].Selected = true;
            CalcItogo();
            ControlSave();
        }

        private void btnAddBA_Click(object sender, EventArgs e)
        {
            // NewDataBA may return null, and AddRow_R does not check for it; this path relies on
            // ControlSave enabling the button only when it returns a row.
            AddRow_R(listViewBA, NewDataBA());
        }

        private void btnAddLBO_Click(object sender, EventArgs e)
        {
            AddRow_R(listViewLBO, NewDataLBO());
        }

        private void btnAddIST_Click(object sender, EventArgs e)
        {
            // The source code is taken from the combo text; the comment starts empty.
            Class_Spravka_Data_IST data = new Class_Spravka_Data_IST { CODE_GLAVA = FStart.GGlava._Code_Glava, CODE_IST = cmbIST.Text, COMMENT = "" };
            data.SUM_YEAR1 = StrToDec(txtSummIST1.Text);
            data.SUM_YEAR2 = StrToDec(txtSummIST2.Text);
            data.SUM_YEAR3 = StrToDec(txtSummIST3.Text);
            ListViewItem item = new ListViewItem(new string[] { data.CODE_IST, data.SUM_YEAR1.ToString("#,##0.0"), data.SUM_YEAR2.ToString("#,##0.0"), data.SUM_YEAR3.ToString("#,##0.0") });
            item.Tag = data;
            listViewIST.Items.Add(item);
            listViewIST.Items[FindAddedEl_IST()].Selected = true;
            CalcItogo();
            ControlSave();
        }

        private void DeleteRow(ListView lv)
        {
            // Acts only on exactly one selected row, matching when ControlSave enables the delete
            // buttons.
            if (lv.SelectedItems.Count != 1) return;
            lv.SelectedItems[0].Remove();
            CalcItogo();
            ControlSave();
        }

        private void btnDeleteBA_Click(object sender, EventArgs e)
        {
            DeleteRow(listViewBA);
        }

        private void btnDeleteLBO_Click(object sender, EventArgs e)
        {
            DeleteRow(listViewLBO);
        }

        private void btnDeleteIST_Click(object sender, EventArgs e)
        {
            DeleteRow(listViewIST);
        }

        private decimal StrToDec(string str)
        {
            decimal d = 0;
            // Both '.' and ',' become the current culture's decimal separator, so "1.5" and "1,5"
            // both give 1.5; a value using both as marks, such as "1.234,5", ends up with two
            // separators and parses as 0.
            str = str.Replace(".", NumberFormatInfo.CurrentInfo.NumberDecimalSeparator).Replace(",", NumberFormatInfo.CurrentInfo.NumberDecimalSeparator);
            // A failed parse leaves d at 0, so empty or invalid text counts as a zero sum.
            decimal.TryParse(str, out d);
            return d;
        }

        private bool HasSum(TextBox t1, TextBox t2, TextBox t3)
        {
            // Any non-zero year, negative included, is enough to allow a row.
            return StrToDec(t1.Text) != 0 || StrToDec(t2.Text) != 0 || StrToDec(t3.Text) != 0;
        }

        #endregion rows

        /// <summary>
        /// Проверка заголовка и строк: текст первой ошибки в labelSost, доступность кнопок добавления
        /// (коды выбраны, сумма не нулевая, такой строки еще нет), удаления и «Сохранить».
        /// </summary>
        private bool ControlSave()
        {
            // Returning false here while loading or view-only also stops btnSave_Click before
            // anything is written.
            if (flgLoading || Spravka_9.CurrentSpravka.flgOnlyView) return false;

            labelSost.Text = "";
            // Only the first header error is shown; later checks run only when earlier ones pass.
            if (cmbYear.Text.Trim() == "") labelSost.Text = "Не введен финансовый год!";
            else if (txtDep.Tag == null) labelSost.Text = "Не введен Департамент!";
            else if (txtVidIzm.Tag == null) labelSost.Text = "Не введен Вид изменения!";
            else if (txtOsn.Text.Trim() == "") labelSost.Text = "Не корректно введено Основание для внесения изменений!";

            gbBA.Enabled = ClassControls.EnBA && ClassControls.EnStrings;
            gbLBO.Enabled = ClassControls.EnLBO && ClassControls.EnStrings;
            gbIst.Enabled = ClassControls.EnIST && ClassControls.EnStrings;

            // head is captured before the empty-document message is set, so the add buttons stay
            // usable on a notice with no rows while Save is still disabled.
            bool head = labelSost.Text == "";
            // A row can be added when the header is valid, codes are complete, some year is
            // non-zero and FindAddedEl_BA returns -1.
            btnAddBA.Enabled = head && NewDataBA() != null && HasSum(txtSummBA1, txtSummBA2, txtSummBA3) && FindAddedEl_BA() == -1;
            btnAddLBO.Enabled = head && NewDataLBO() != null && HasSum(txtSummLBO1, txtSummLBO2, txtSummLBO3) && FindAddedEl_LBO() == -1;
            btnAddIST.Enabled = head && cmbIST.SelectedIndex != -1 && HasSum(txtSummIST1, txtSummIST2, txtSummIST3) && FindAddedEl_IST() == -1;
            btnDeleteBA.Enabled = listViewBA.SelectedItems.Count == 1;
            btnDeleteLBO.Enabled = listViewLBO.SelectedItems.Count == 1;
            btnDeleteIST.Enabled = listViewIST.SelectedItems.Count == 1;

            if (head && listViewBA.Items.Count == 0 && listViewLBO.Items.Count == 0 && listViewIST.Items.Count == 0)
                labelSost.Text = "Не введена ни одна сумма!";
            // The return value equals the Save button's state, which btnSave_Click uses as its
            // gate.
            btnSave.Enabled = labelSost.Text == "";
            return btnSave.Enabled;
        }

        private void FillClassSpravka()
        {
            Class_Spravka_9 spr = Spravka_9.CurrentSpravka;
            spr.CODE_GLAVA = FStart.GGlava._Code_Glava;
            spr.DATE_FORPRINT = dtCreate.Value;
            // ControlSave only checks that the year is non-blank, so non-numeric text would make
            // int.Parse throw here.
            spr.CURRENT_YEAR = int.Parse(cmbYear.Text);
            // Stored as the one-based server index: the first item gives "1", no selection gives
            // "0".
            spr.Server = (cmbBox_Server.SelectedIndex + 1).ToString();
            // Casts assume ControlSave passed, which guarantees both Tags are non-null.
            spr.CODE_DEP = ((Class_Dep)txtDep.Tag).CODE_DEP;
            spr.CODE_VIDIZM = ((Class_VidIzm)txtVidIzm.Tag).CODE_VIDIZM;
            spr.OSNOVANIE = txtOsn.Text.Trim();
            spr.NUM_OSNOVANIE = txtNumOsn.Text.Trim();
            // With the picker's check box cleared the basis date is stored as null.
            spr.DATE_OSNOVANIE = dtOsn.Checked ? dtOsn.Value : (DateTime?)null;
            // An empty list view stores null rather than an empty list, and the matching totals
            // below then become 0.
            spr.ListDataBA = listViewBA.Items.Count > 0 ? listViewBA.Items.Cast<ListViewItem>().Select(i => (Class_Spravka_Data_R)i.Tag).ToList() : null;
            spr.ListDataLBO = listViewLBO.Items.Count > 0 ? listViewLBO.Items.Cast<ListViewItem>().Select(i => (Class_Spravka_Data_R)i.Tag).ToList() : null;
            spr.ListDataIST = listViewIST.Items.Count > 0 ? listViewIST.Items.Cast<ListViewItem>().Select(i => (Class_Spravka_Data_IST)i.Tag).ToList() : null;
            // Totals are summed from the row objects, e.g. BA rows of 100 and 50.5 in year 1 give
            // BA_ITOGO_YEAR1 = 150.5.
            spr.BA_ITOGO_YEAR1 = spr.ListDataBA == null ? 0 : spr.ListDataBA.Sum(r => r.SUM_YEAR1);
            spr.BA_ITOGO_YEAR2 = spr.ListDataBA == null ? 0 : spr.ListDataBA.Sum(r => r.SUM_YEAR2);
            spr.BA_ITOGO_YEAR3 = spr.ListDataBA == null ? 0 : spr.ListDataBA.Sum(r => r.SUM_YEAR3);
            spr.LBO_ITOGO_YEAR1 = spr.ListDataLBO == null ? 0 : spr.ListDataLBO.Sum(r => r.SUM_YEAR1);
            spr.LBO_ITOGO_YEAR2 = spr.ListDataLBO == null ? 0 : spr.ListDataLBO.Sum(r => r.SUM_YEAR2);
            spr.LBO_ITOGO_YEAR3 = spr.ListDataLBO == null ? 0 : spr.ListDataLBO.Sum(r => r.SUM_YEAR3);
            spr.IST_ITOGO_YEAR1 = spr.ListDataIST == null ? 0 : spr.ListDataIST.Sum(r => r.SUM_YEAR1);
            spr.IST_ITOGO_YEAR2 = spr.ListDataIST == null ? 0 : spr.ListDataIST.Sum(r => r.SUM_YEAR2);
            spr.IST_ITOGO_YEAR3 = spr.ListDataIST == null ? 0 : spr.ListDataIST.Sum(r => r.SUM_YEAR3);
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // Re-validates right before saving, then copies the form into the notice; Write's
            // boolean result picks the message, and the form stays open either way.
            if (!ControlSave()) return;
            FillClassSpravka();
            if (Spravka_9.CurrentSpravka.Write())
                MessageBox.Show("Данная справка сохранена!", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Information);
            else
                MessageBox.Show("Данная справка не сохранена!\nОбратитесь к разработчику.", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }
}
