/*
 * Handles keyboard, selection and closing events on the form's BA, LBO and IST input controls, and
 * holds checks and sum helpers that read the shared static record Spravka_5.CurrentSpravka. The
 * code combos complete a typed prefix to the first matching item. Enter moves focus along a fixed
 * chain: code combo, then the three sum boxes, then an add button. Most selection, check-box and
 * key-up changes call ControlSave. CheckGlava177 and Check100 show a message box and return false
 * when a rule fails. The GetSumLBO helpers total ListDataLBO amounts for one year, chosen by iSum.
 */
using System;
using System.Collections.Generic;

using System.Data;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Linq;

using CYVANO;
namespace RR
{
    public partial class Frm_CreateSpravka_5 : Form
    {
        /// <summary>
        /// Autocompletes the LBO KOSGU combo as the user types. Backspace is left to the default
        /// handling. Enter jumps to the first LBO sum box. Any other key is consumed and used to
        /// search the item list by prefix.
        /// </summary>
        private void cmbNewKOSGU_LBO_KeyPress(object sender, KeyPressEventArgs e)
        {
            string text;
            int num;
            switch (e.KeyChar.ToString())
            {
                case "\b":
                    return;
                case "\r":
                    this.txtSummLBO1.Focus();
                    return;
                default:
                    {
                        // The prefix is the text before the caret plus the new key. For example,
                        // if the items are "0301" and "0302", the caret is after "03" and the user
                        // types "0", the prefix is "030" and FindString returns the index of
                        // "0301".
                        text = this.cmbNewKOSGU_LBO.Text.Substring(0, this.cmbNewKOSGU_LBO.SelectionStart) + e.KeyChar;
                        num = this.cmbNewKOSGU_LBO.FindString(text);
                        if (num != -1)
                        {
                            this.cmbNewKOSGU_LBO.SelectedIndex = num;
                            // After the match is selected, the caret is put right after the typed
                            // prefix and the rest of the item text is selected. The next keystroke
                            // then builds its prefix from what was typed, not from the completed
                            // tail.
                            this.cmbNewKOSGU_LBO.SelectionStart = text.Length;
                            this.cmbNewKOSGU_LBO.SelectionLength = this.cmbNewKOSGU_LBO.Text.Length;
                            Application.DoEvents();
                        }
                        // The key is marked handled even when nothing matches. A character that no
                        // item starts with is therefore dropped instead of being typed into the
                        // box.
                        e.Handled = true;
                        return;
                    }
            }
        }

        private void cmbNewVR_LBO_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.ControlSave();
        }

        private void cmbNewKOSGU_LBO_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.ControlSave();
        }

        /// <summary>
        /// For each of the six sum boxes, the KeyPress handler first passes the key to the shared
        /// txtKeyPress helper, then moves focus on Enter. The chain runs LBO1, LBO2, LBO3, then
        /// btnAddLBO, and IST1, IST2, IST3, then the IST buttons.
        /// </summary>
        private void txtSummLBO1_KeyPress(object sender, KeyPressEventArgs e)
        {
            this.txtKeyPress(this.txtSummLBO1, e, 1);
            if (e.KeyChar == '\r')
            {
                this.txtSummLBO2.Select();
            }
        }

        /// <summary>
        /// Each KeyDown handler passes the event to the shared txtKeyDown helper together with its
        /// own box.
        /// </summary>
        private void txtSummLBO1_KeyDown(object sender, KeyEventArgs e)
        {
            this.txtKeyDown(this.txtSummLBO1, e);
        }

        private void txtSummLBO2_KeyPress(object sender, KeyPressEventArgs e)
        {
            this.txtKeyPress(this.txtSummLBO2, e, 1);
            if (e.KeyChar == '\r')
            {
                this.txtSummLBO3.Select();
            }
        }

        private void txtSummLBO2_KeyDown(object sender, KeyEventArgs e)
        {
            this.txtKeyDown(this.txtSummLBO2, e);
        }

        private void txtSummLBO3_KeyPress(object sender, KeyPressEventArgs e)
        {
            this.txtKeyPress(this.txtSummLBO3, e, 1);
            if (e.KeyChar == '\r')
            {
                this.btnAddLBO.Select();
            }
        }

        private void txtSummLBO3_KeyDown(object sender, KeyEventArgs e)
        {
            this.txtKeyDown(this.txtSummLBO3, e);
        }

        private void txtSummIST1_KeyPress(object sender, KeyPressEventArgs e)
        {
            this.txtKeyPress(this.txtSummIST1, e, 1);
            if (e.KeyChar == '\r')
            {
                this.txtSummIST2.Select();
            }
        }

        private void txtSummIST1_KeyDown(object sender, KeyEventArgs e)
        {
            this.txtKeyDown(this.txtSummIST1, e);
        }

        private void txtSummIST2_KeyPress(object sender, KeyPressEventArgs e)
        {
            this.txtKeyPress(this.txtSummIST2, e, 1);
            if (e.KeyChar == '\r')
            {
                this.txtSummIST3.Select();
            }
        }

        private void txtSummIST2_KeyDown(object sender, KeyEventArgs e)
        {
            this.txtKeyDown(this.txtSummIST2, e);
        }

        private void txtSummIST3_KeyPress(object sender, KeyPressEventArgs e)
        {
            this.txtKeyPress(this.txtSummIST3, e, 1);
            // On Enter in the last IST box, focus goes to btnAddIST if it is enabled, otherwise to
            // btnRefreshIST. If neither button is enabled, focus stays in the box.
            if (e.KeyChar == '\r')
            {
                if (this.btnAddIST.Enabled)
                {
                    this.btnAddIST.Focus();
                    return;
                }
                if (this.btnRefreshIST.Enabled)
                {
                    this.btnRefreshIST.Focus();
                }
            }
        }

        private void txtSummIST3_KeyDown(object sender, KeyEventArgs e)
        {
            this.txtKeyDown(this.txtSummIST3, e);
        }

        /// <summary>
        /// These three KeyUp handlers, for the first BA, LBO and IST sum boxes, call ControlSave
        /// after every key release.
        /// </summary>
        private void txtSummBA1_KeyUp(object sender, KeyEventArgs e)
        {
            this.ControlSave();
        }

        private void txtSummLBO1_KeyUp(object sender, KeyEventArgs e)
        {
            this.ControlSave();
        }

        private void txtSummIST1_KeyUp(object sender, KeyEventArgs e)
        {
            this.ControlSave();
        }

        /// <summary>
        /// Works the same way as the other autocompleting combos, with one difference: each case
        /// uses break instead of return. ControlSave therefore runs after every key, including
        /// Backspace and Enter.
        /// </summary>
        private void cmbIST_KeyPress(object sender, KeyPressEventArgs e)
        {
            string text;
            int num;
            switch (e.KeyChar.ToString())
            {
                case "\b":
                    break;
                case "\r":
                    this.txtSummIST1.Focus();
                    break;
                default:
                    {
                        text = this.cmbIST.Text.Substring(0, this.cmbIST.SelectionStart) + e.KeyChar;
                        num = this.cmbIST.FindString(text);
                        if (num != -1)
                        {
                            this.cmbIST.SelectedIndex = num;
                            this.cmbIST.SelectionStart = text.Length;
                            this.cmbIST.SelectionLength = this.cmbIST.Text.Length;
                            Application.DoEvents();
                        }
                        e.Handled = true;
                        break;
                    }
            }
            this.ControlSave();
        }

        /// <summary>
        /// Any change of IST code clears all three IST sums, so amounts typed for one code never
        /// stay attached to another.
        /// </summary>
        private void cmbIST_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.txtSummIST1.Text = "";
            this.txtSummIST2.Text = "";
            this.txtSummIST3.Text = "";
            if (this.cmbIST.SelectedIndex != -1)
            {
                // Reads the name from CollectionSpr.ListIST at the same index as the combo
                // selection, so the combo items must be in the same order as that list. A blank
                // name, or no selection (-1), shows a placeholder saying that no description
                // exists for this code.
                if (CollectionSpr.ListIST[this.cmbIST.SelectedIndex].F_NAME_IST.Trim() != "")
                {
                    this.txtIst.Text = CollectionSpr.ListIST[this.cmbIST.SelectedIndex].F_NAME_IST;
                }
                else
                {
                    this.txtIst.Text = "расшифровка данного кода отсутствует";
                }
            }
            else
            {
                this.txtIst.Text = "расшифровка данного кода отсутствует";
            }
            this.ControlSave();
        }

        /// <summary>
        /// Switches the BA area between picking an existing code in cmbBK_BA and building a new one
        /// from the RdPr, CS and VR combos. Only one of the two is enabled at a time, and the one
        /// being disabled has its selection cleared so it cannot hold a stale value.
        /// </summary>
        private void checkNewBK_BA_CheckedChanged(object sender, EventArgs e)
        {
            if (!this.checkNewBK_BA.Checked)
            {
                this.cmbBK_BA.Enabled = true;
                this.cmbNewRdPr_BA.Enabled = false;
                this.cmbNewCS_BA.Enabled = false;
                this.cmbNewVR_BA.Enabled = false;
                this.cmbNewRdPr_BA.SelectedIndex = -1;
                this.cmbNewCS_BA.SelectedIndex = -1;
                this.cmbNewVR_BA.SelectedIndex = -1;
            }
            else
            {
                // The existing-code combo is cleared before it is disabled. Its selection is then
                // -1 while the new-code combos are in use.
                this.cmbBK_BA.SelectedIndex = -1;
                this.cmbBK_BA.Enabled = false;
                this.cmbNewRdPr_BA.Enabled = true;
                this.cmbNewCS_BA.Enabled = true;
                this.cmbNewVR_BA.Enabled = true;
            }
            this.ControlSave();
        }

        /// <summary>
        /// Same switch as the BA version, but the new-code group also includes the KOSGU combo.
        /// </summary>
        private void checkNewBK_LBO_CheckedChanged(object sender, EventArgs e)
        {
            if (!this.checkNewBK_LBO.Checked)
            {
                this.cmbBK_LBO.Enabled = true;
                this.cmbNewRdPr_LBO.Enabled = false;
                this.cmbNewCS_LBO.Enabled = false;
                this.cmbNewVR_LBO.Enabled = false;
                this.cmbNewKOSGU_LBO.Enabled = false;
                this.cmbNewRdPr_LBO.SelectedIndex = -1;
                this.cmbNewCS_LBO.SelectedIndex = -1;
                this.cmbNewVR_LBO.SelectedIndex = -1;
                this.cmbNewKOSGU_LBO.SelectedIndex = -1;
            }
            else
            {
                this.cmbBK_LBO.SelectedIndex = -1;
                this.cmbBK_LBO.Enabled = false;
                this.cmbNewRdPr_LBO.Enabled = true;
                this.cmbNewCS_LBO.Enabled = true;
                this.cmbNewVR_LBO.Enabled = true;
                this.cmbNewKOSGU_LBO.Enabled = true;
            }
            this.ControlSave();
        }

        /// <summary>
        /// Changing the existing BA code clears the three BA sums. The LBO version below does the
        /// same for the LBO sums.
        /// </summary>
        private void cmbBK_BA_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.txtSummBA1.Text = "";
            this.txtSummBA2.Text = "";
            this.txtSummBA3.Text = "";
            this.ControlSave();
        }

        /// <summary>
        /// Prefix autocompletion for the existing BA code combo. Enter moves focus to the first BA
        /// sum box.
        /// </summary>
        private void cmbBK_BA_KeyPress(object sender, KeyPressEventArgs e)
        {
            string text;
            int num;
            switch (e.KeyChar.ToString())
            {
                case "\b":
                    return;
                case "\r":
                    this.txtSummBA1.Focus();
                    return;
                default:
                    {
                        text = this.cmbBK_BA.Text.Substring(0, this.cmbBK_BA.SelectionStart) + e.KeyChar;
                        num = this.cmbBK_BA.FindString(text);
                        if (num != -1)
                        {
                            this.cmbBK_BA.SelectedIndex = num;
                            this.cmbBK_BA.SelectionStart = text.Length;
                            this.cmbBK_BA.SelectionLength = this.cmbBK_BA.Text.Length;
                            Application.DoEvents();
                        }
                        e.Handled = true;
                        return;
                    }
            }
        }

        private void cmbBK_LBO_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.txtSummLBO1.Text = "";
            this.txtSummLBO2.Text = "";
            this.txtSummLBO3.Text = "";
            this.ControlSave();
        }

        /// <summary>
        /// Prefix autocompletion for the existing LBO code combo. Enter moves focus to the first
        /// LBO sum box.
        /// </summary>
        private void cmbBK_LBO_KeyPress(object sender, KeyPressEventArgs e)
        {
            string text;
            int num;
            switch (e.KeyChar.ToString())
            {
                case "\b":
                    return;
                case "\r":
                    this.txtSummLBO1.Focus();
                    return;
                default:
                    {
                        text = this.cmbBK_LBO.Text.Substring(0, this.cmbBK_LBO.SelectionStart) + e.KeyChar;
                        num = this.cmbBK_LBO.FindString(text);
                        if (num != -1)
                        {
                            this.cmbBK_LBO.SelectedIndex = num;
                            this.cmbBK_LBO.SelectionStart = text.Length;
                            this.cmbBK_LBO.SelectionLength = this.cmbBK_LBO.Text.Length;
                            Application.DoEvents();
                        }
                        e.Handled = true;
                        return;
                    }
            }
        }

        private void Frm_CreateSpravka_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The save prompt appears only when ControlSave returns true and ControlSameData
            // returns false.
            if (this.ControlSave() && !this.ControlSameData())
            {
                // Cancel keeps the form open and returns early, so the record lock and the control
                // defaults are left as they are. Yes saves through btnSave_Click and then closes.
                // No closes without saving.
                switch (MessageBox.Show("Сохранить изменения?", "Внимание", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Asterisk))
                {
                    case System.Windows.Forms.DialogResult.Cancel:
                        e.Cancel = true;
                        return;
                    case System.Windows.Forms.DialogResult.Yes:
                        this.btnSave_Click(sender, e);
                        break;
                }
            }
            // Runs on every close that is not cancelled: it calls RecordLock(0) on the current
            // record and resets the shared ClassControls state through SetDefault.
            Spravka_5.CurrentSpravka.RecordLock(0);
            Frm_CreateSpravka_5.ClassControls.SetDefault();
        }

        /// <summary>
        /// Tab switching is limited only while MakeR or MakeIST is set. With both flags false,
        /// every tab can be selected.
        /// </summary>
        private void tabControl_Selecting(object sender, TabControlCancelEventArgs e)
        {
            if (Frm_CreateSpravka_5.ClassControls.MakeR || Frm_CreateSpravka_5.ClassControls.MakeIST)
            {
                // Tab 0 needs EnBA and is blocked when MakeIST is set. Tab 1 needs EnLBO and is
                // blocked when MakeIST is set. Tab 2 needs EnIST and is blocked when MakeR is set.
                // Any other tab index is left alone.
                if (e.TabPageIndex == 0)
                {
                    e.Cancel = !Frm_CreateSpravka_5.ClassControls.EnBA || Frm_CreateSpravka_5.ClassControls.MakeIST;
                }

				if (e.TabPageIndex == 1)
				{
					e.Cancel = (!Frm_CreateSpravka_5.ClassControls.EnLBO || Frm_CreateSpravka_5.ClassControls.MakeIST);
				}

				if (e.TabPageIndex == 2)
				{
					e.Cancel = ((!Frm_CreateSpravka_5.ClassControls.EnIST || Frm_CreateSpravka_5.ClassControls.MakeR));
				}
            }
        }

        /// <summary>
        /// Enforces code-combination rules that depend on the current chapter code in
        /// FStart.GGlava. When a combination fails, it shows the matching message and returns
        /// false. Any other chapter or target-article code passes.
        /// </summary>
        private bool CheckGlava177(Class_Spravka_Data_R _data)
        {
            bool result = true;
            if (FStart.GGlava._Code_Glava == "177")
            {
                if (_data.CODE_STATIA == "2470000")
                {
                    if (_data.CODE_RAZDEL != "0309" || _data.CODE_VID != "014")
                    {
                        MessageBox.Show(" Данная Целевая статья может быть добавлена \n только в сочетании с Разделом/Подразделом = 0309 и Видом расходов = 014!", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        result = false;
                    }
                }
            }
            // This is a new if rather than an else-if. The chapter code holds one value, though,
            // so at most one of the three chapter blocks ever applies.
            if (FStart.GGlava._Code_Glava == "188")
            {
                if (_data.CODE_STATIA == "0015800")
                {
                    // For chapter "188", article "0015800" passes only with section "0302" and
                    // kind "012" or "014". For example, kind "013" fails.
                    if (!(_data.CODE_RAZDEL == "0302" && (_data.CODE_VID == "014" || _data.CODE_VID == "012")))
                    {
                        MessageBox.Show(" Данная Целевая статья может быть добавлена \n только в сочетании с Разделом/Подразделом = 0302 и Видом расходов = 012 или 014!", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        result = false;
                    }
                }
            }
            else if (FStart.GGlava._Code_Glava == "184")
            {
                if (_data.CODE_STATIA == "0015800")
                {
                    if (!(_data.CODE_RAZDEL == "0306" && _data.CODE_VID == "012"))
                    {
                        MessageBox.Show(" Данная Целевая статья может быть добавлена \n только в сочетании с Разделом/Подразделом = 0306 и Видом расходов = 012!", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        result = false;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Runs only for chapter codes other than 434, 436, 437 and 438 (compared after trimming),
        /// and only when the record's CODE_VIDIZM is "100". In every other case it returns true
        /// without any message. Inside the rule, each negative BA amount must be exactly half of
        /// the matching negative LBO total, both row by row and in sum for each of the three years.
        /// </summary>
        private bool Check100()
        {
            bool flag = true;
            if (FStart.GGlava._Code_Glava.Trim() != "434" && FStart.GGlava._Code_Glava.Trim() != "436" && FStart.GGlava._Code_Glava.Trim() != "437" && FStart.GGlava._Code_Glava.Trim() != "438")
            {
                if (Spravka_5.CurrentSpravka.CODE_VIDIZM == "100")
                {
                    // If either list is null, the rule fails.
                    if (Spravka_5.CurrentSpravka.ListDataBA != null && Spravka_5.CurrentSpravka.ListDataLBO != null)
                    {
                        // This query is deferred. Both the count below and the loop enumerate
                        // ListDataBA again.
                        IEnumerable<Class_Spravka_Data_R> negativeBA = from ba in Spravka_5.CurrentSpravka.ListDataBA
                                                                       where ba.SUM_YEAR1 < 0m || ba.SUM_YEAR2 < 0m || ba.SUM_YEAR3 < 0m
                                                                       select ba;
                        if (negativeBA.Count<Class_Spravka_Data_R>() == 0)
                        {
                            flag = true;
                        }
                        if (flag)
                        {
                            decimal num = 0m;
                            decimal num2 = 0m;
                            decimal num3 = 0m;
                            // For each BA row with a negative amount in a year, GetSumLBO totals
                            // the negative LBO amounts for the same section, article and kind in
                            // that year. Half of that total must equal the BA amount exactly. For
                            // example, LBO rows of -120 and -80 give -200, so the BA amount must
                            // be -100. The first mismatch stops the loop.
                            foreach (Class_Spravka_Data_R class_Spravka_Data_R in negativeBA)
                            {
                                if (class_Spravka_Data_R.SUM_YEAR1 < 0m)
                                {
                                    num = this.GetSumLBO(class_Spravka_Data_R.CODE_RAZDEL, class_Spravka_Data_R.CODE_STATIA, class_Spravka_Data_R.CODE_VID, 1);
                                    if (num / 2m != class_Spravka_Data_R.SUM_YEAR1)
                                    {
                                        flag = false;
                                        break;
                                    }
                                }
                                if (class_Spravka_Data_R.SUM_YEAR2 < 0m)
                                {
                                    num2 = this.GetSumLBO(class_Spravka_Data_R.CODE_RAZDEL, class_Spravka_Data_R.CODE_STATIA, class_Spravka_Data_R.CODE_VID, 2);
                                    if (num2 / 2m != class_Spravka_Data_R.SUM_YEAR2)
                                    {
                                        flag = false;
                                        break;
                                    }
                                }
                                if (class_Spravka_Data_R.SUM_YEAR3 < 0m)
                                {
                                    num3 = this.GetSumLBO(class_Spravka_Data_R.CODE_RAZDEL, class_Spravka_Data_R.CODE_STATIA, class_Spravka_Data_R.CODE_VID, 3);
                                    if (num3 / 2m != class_Spravka_Data_R.SUM_YEAR3)
                                    {
                                        flag = false;
                                        break;
                                    }
                                }
                            }
                            // Second stage: for each year, compare the total of all negative BA
                            // amounts with half of the total of all negative LBO amounts. For
                            // example, BA amounts -50 and -30 give -80, and LBO amounts -100 and
                            // -60 give -160, and -160 / 2 = -80, so that year passes. These checks
                            // only ever set the flag to false, so a failure found in the loop is
                            // kept.
                            decimal num4 = 0m;
                            decimal num5 = 0m;
                            decimal num6 = 0m;
                            num4 = (from ba in Spravka_5.CurrentSpravka.ListDataBA
                                    where ba.SUM_YEAR1 < 0m
                                    select ba).Sum((Class_Spravka_Data_R sm) => sm.SUM_YEAR1);
                            num5 = (from ba in Spravka_5.CurrentSpravka.ListDataBA
                                    where ba.SUM_YEAR2 < 0m
                                    select ba).Sum((Class_Spravka_Data_R sm) => sm.SUM_YEAR2);
                            num6 = (from ba in Spravka_5.CurrentSpravka.ListDataBA
                                    where ba.SUM_YEAR3 < 0m
                                    select ba).Sum((Class_Spravka_Data_R sm) => sm.SUM_YEAR3);
                            num = (from lbo in Spravka_5.CurrentSpravka.ListDataLBO
                                   where lbo.SUM_YEAR1 < 0m
                                   select lbo).Sum((Class_Spravka_Data_R sm) => sm.SUM_YEAR1);
                            num2 = (from lbo in Spravka_5.CurrentSpravka.ListDataLBO
                                    where lbo.SUM_YEAR2 < 0m
                                    select lbo).Sum((Class_Spravka_Data_R sm) => sm.SUM_YEAR2);
                            num3 = (from lbo in Spravka_5.CurrentSpravka.ListDataLBO
                                    where lbo.SUM_YEAR3 < 0m
                                    select lbo).Sum((Class_Spravka_Data_R sm) => sm.SUM_YEAR3);
                            if (num / 2m != num4)
                            {
                                flag = false;
                            }
                            if (num2 / 2m != num5)
                            {
                                flag = false;
                            }
                            if (num3 / 2m != num6)
                            {
                                flag = false;
                            }
                        }
                    }
                    else
                    {
                        flag = false;
                    }
                }
                // The message says the document was not saved, but the method itself only reports
                // the result through its return value.
                if (!flag)
                {
                    MessageBox.Show("Документ не сохранен.\nКонтроль по уменьшаемым расходам показателей раздела I в объеме пятидесяти процентов от показателей раздела II не пройден.", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
                return flag;
            }
            return flag;
        }

        private bool Check101()
        {
            return true;
        }

        /// <summary>
        /// Returns the sum of the negative LBO amounts in one year for rows whose section, article
        /// and kind equal bk1, bk2 and bk3. A null or empty list gives 0. An iSum of 1 or 2 picks
        /// that year, and any other value picks year 3.
        /// </summary>
        private decimal GetSumLBO(string bk1, string bk2, string bk3, int iSum)
        {
            decimal num;
            if (Spravka_5.CurrentSpravka.ListDataLBO == null)
            {
                num = 0m;
            }
            else if (Spravka_5.CurrentSpravka.ListDataLBO.Count<Class_Spravka_Data_R>() == 0)
            {
                num = 0m;
            }
            else if (iSum == 1)
            {
                num = (from lbo in Spravka_5.CurrentSpravka.ListDataLBO
                       where lbo.CODE_RAZDEL == bk1
                       where lbo.CODE_STATIA == bk2
                       where lbo.CODE_VID == bk3
                       where lbo.SUM_YEAR1 < 0m
                       select lbo).Sum((Class_Spravka_Data_R sm) => sm.SUM_YEAR1);
            }
            else if (iSum == 2)
            {
                num = (from lbo in Spravka_5.CurrentSpravka.ListDataLBO
                       where lbo.CODE_RAZDEL == bk1
                       where lbo.CODE_STATIA == bk2
                       where lbo.CODE_VID == bk3
                       where lbo.SUM_YEAR2 < 0m
                       select lbo).Sum((Class_Spravka_Data_R sm) => sm.SUM_YEAR2);
            }
            else
            {
                num = (from lbo in Spravka_5.CurrentSpravka.ListDataLBO
                       where lbo.CODE_RAZDEL == bk1
                       where lbo.CODE_STATIA == bk2
                       where lbo.CODE_VID == bk3
                       where lbo.SUM_YEAR3 < 0m
                       select lbo).Sum((Class_Spravka_Data_R sm) => sm.SUM_YEAR3);
            }
            return num;
        }

        /// <summary>
        /// Same filtering by section, article and kind as GetSumLBO, and the same iSum rule, but it
        /// adds every amount, positive and negative.
        /// </summary>
        private decimal GetSumLBO_101(string bk1, string bk2, string bk3, int iSum)
        {
            decimal num;
            if (Spravka_5.CurrentSpravka.ListDataLBO == null)
            {
                num = 0m;
            }
            else if (Spravka_5.CurrentSpravka.ListDataLBO.Count<Class_Spravka_Data_R>() == 0)
            {
                num = 0m;
            }
            else if (iSum == 1)
            {
                num = (from lbo in Spravka_5.CurrentSpravka.ListDataLBO
                       where lbo.CODE_RAZDEL == bk1
                       where lbo.CODE_STATIA == bk2
                       where lbo.CODE_VID == bk3
                       select lbo).Sum((Class_Spravka_Data_R sm) => sm.SUM_YEAR1);
            }
            else if (iSum == 2)
            {
                num = (from lbo in Spravka_5.CurrentSpravka.ListDataLBO
                       where lbo.CODE_RAZDEL == bk1
                       where lbo.CODE_STATIA == bk2
                       where lbo.CODE_VID == bk3
                       select lbo).Sum((Class_Spravka_Data_R sm) => sm.SUM_YEAR2);
            }
            else
            {
                num = (from lbo in Spravka_5.CurrentSpravka.ListDataLBO
                       where lbo.CODE_RAZDEL == bk1
                       where lbo.CODE_STATIA == bk2
                       where lbo.CODE_VID == bk3
                       select lbo).Sum((Class_Spravka_Data_R sm) => sm.SUM_YEAR3);
            }
            return num;
        }

		/// <summary>
		/// Totals one year's amounts across all LBO rows with no code filter. A null or empty list
		/// gives 0, and any iSum other than 1 or 2 selects year 3.
		/// </summary>
		private decimal GetAllLBO_101(int iSum)
		{
			decimal num;
			if (Spravka_5.CurrentSpravka.ListDataLBO == null)
			{
				num = 0m;
			}
			else
			{
				if (Spravka_5.CurrentSpravka.ListDataLBO.Count<Class_Spravka_Data_R>() == 0)
				{
					num = 0m;
				}
				else
				{
					if (iSum == 1)
					{
						num = Spravka_5.CurrentSpravka.ListDataLBO.Sum((Class_Spravka_Data_R sm) => sm.SUM_YEAR1);
					}
					else
					{
						if (iSum == 2)
						{
							num = Spravka_5.CurrentSpravka.ListDataLBO.Sum((Class_Spravka_Data_R sm) => sm.SUM_YEAR2);
						}
						else
						{
							num = Spravka_5.CurrentSpravka.ListDataLBO.Sum((Class_Spravka_Data_R sm) => sm.SUM_YEAR3);
						}
					}
				}
			}
			return num;
		}
	}
}
