/*
 * Holds the data side of the certificate form. ControlSameData compares every on-screen field and
 * list row with Spravka_5.CurrentSpravka, and StrToDec turns typed amounts into decimals. The
 * FillString methods build a row object from the entry controls, and the ControlRefresh methods
 * use that row to find a list row with the same codes but different sums. txtKeyPress and
 * txtKeyDown filter keystrokes in the amount boxes, and the picker buttons store the chosen object
 * in a field's Tag and show it as "code - name". Saving runs FillClassSpravka, Check100, Check101,
 * CtrlChangeViewKOSGU and Write in that order, and almost every edit handler ends by calling
 * ControlSave.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Data.OleDb;
using System.Globalization;

using CYVANO;
namespace RR
{
    public partial class Frm_CreateSpravka_5 :Form 
    {
        #region ControlSameData
        /// <summary>
        /// проверяем что данные были не изменены
        /// </summary>
        /// <returns></returns>
        private bool ControlSameData()
        {
            // The first mismatch returns false. CURRENT_YEAR is compared as text with
            // cmbYear.Text. A null Tag on the department or change-kind field counts as a
            // mismatch, so a form without both never compares equal.
            if (Spravka_5.CurrentSpravka.CURRENT_YEAR.ToString() != cmbYear.Text) { return false; }
            if (Spravka_5.CurrentSpravka.DATE_FORPRINT != dtCreate.Value) { return false; }
            if (txtDep.Tag == null) { return false; }
            if (Spravka_5.CurrentSpravka.CODE_DEP != ((Class_Dep)txtDep.Tag).CODE_DEP) { return false; }
            if (txtVidIzm.Tag == null) { return false;  }
            if (Spravka_5.CurrentSpravka.CODE_VIDIZM != ((Class_VidIzm)txtVidIzm.Tag).CODE_VIDIZM) { return false; }

            // Rows are compared by position, so the same rows in a different order count as
            // changed, and a null stored list matches only an empty list view. Sums are read back
            // from the list texts with decimal.Parse in the current culture, which throws on text
            // it cannot parse.
            if (Spravka_5.CurrentSpravka.ListDataIST != null)
            {
                if (listViewIST.Items.Count != Spravka_5.CurrentSpravka.ListDataIST.Count) { return false; }
                for (int i = 0; i < listViewIST.Items.Count; i++)
                {
                    if (listViewIST.Items[i].SubItems[0].Text != Spravka_5.CurrentSpravka.ListDataIST[i].CODE_IST) { return false; }
                    if (decimal.Parse(listViewIST.Items[i].SubItems[1].Text) != Spravka_5.CurrentSpravka.ListDataIST[i].SUM_YEAR1) { return false; }
                    if (decimal.Parse(listViewIST.Items[i].SubItems[2].Text) != Spravka_5.CurrentSpravka.ListDataIST[i].SUM_YEAR2) { return false; }
                    if (decimal.Parse(listViewIST.Items[i].SubItems[3].Text) != Spravka_5.CurrentSpravka.ListDataIST[i].SUM_YEAR3) { return false; }
                }
            }
            else
            {
                if (listViewIST.Items.Count != 0) { return false; }
            }

            if (Spravka_5.CurrentSpravka.ListDataBA != null)
            {
                if (listViewBA.Items.Count != Spravka_5.CurrentSpravka.ListDataBA.Count) { return false; }
                for (int i = 0; i < listViewBA.Items.Count; i++)
                {
                    // BA rows compare columns 0, 1, 2 and 4 to 6 and skip column 3, while the LBO
                    // rows below also compare column 3 with CODE_KOSGU.
                    if (listViewBA.Items[i].SubItems[0].Text != Spravka_5.CurrentSpravka.ListDataBA[i].CODE_RAZDEL) { return false; }
                    if (listViewBA.Items[i].SubItems[1].Text != Spravka_5.CurrentSpravka.ListDataBA[i].CODE_STATIA) { return false; }
                    if (listViewBA.Items[i].SubItems[2].Text != Spravka_5.CurrentSpravka.ListDataBA[i].CODE_VID) { return false; }
                    if (decimal.Parse(listViewBA.Items[i].SubItems[4].Text) != Spravka_5.CurrentSpravka.ListDataBA[i].SUM_YEAR1) { return false; }
                    if (decimal.Parse(listViewBA.Items[i].SubItems[5].Text) != Spravka_5.CurrentSpravka.ListDataBA[i].SUM_YEAR2) { return false; }
                    if (decimal.Parse(listViewBA.Items[i].SubItems[6].Text) != Spravka_5.CurrentSpravka.ListDataBA[i].SUM_YEAR3) { return false; }
                }
            }
            else
            {
                if (listViewBA.Items.Count != 0) { return false; }
            }

            if (Spravka_5.CurrentSpravka.ListDataLBO != null)
            {
                if (listViewLBO.Items.Count != Spravka_5.CurrentSpravka.ListDataLBO.Count) { return false; }
                for (int i = 0; i < listViewLBO.Items.Count; i++)
                {
                    if (listViewLBO.Items[i].SubItems[0].Text != Spravka_5.CurrentSpravka.ListDataLBO[i].CODE_RAZDEL) { return false; }
                    if (listViewLBO.Items[i].SubItems[1].Text != Spravka_5.CurrentSpravka.ListDataLBO[i].CODE_STATIA) { return false; }
                    if (listViewLBO.Items[i].SubItems[2].Text != Spravka_5.CurrentSpravka.ListDataLBO[i].CODE_VID) { return false; }
                    if (listViewLBO.Items[i].SubItems[3].Text != Spravka_5.CurrentSpravka.ListDataLBO[i].CODE_KOSGU) { return false; }
                    if (decimal.Parse(listViewLBO.Items[i].SubItems[4].Text) != Spravka_5.CurrentSpravka.ListDataLBO[i].SUM_YEAR1) { return false; }
                    if (decimal.Parse(listViewLBO.Items[i].SubItems[5].Text) != Spravka_5.CurrentSpravka.ListDataLBO[i].SUM_YEAR2) { return false; }
                    if (decimal.Parse(listViewLBO.Items[i].SubItems[6].Text) != Spravka_5.CurrentSpravka.ListDataLBO[i].SUM_YEAR3) { return false; }
                }
            }
            else
            {
                if (listViewLBO.Items.Count != 0) { return false; }
            }

            // The question and additional info are compared only when a value is picked, so
            // clearing either picker alone does not count as a change.
            if (txtQuestion.Tag != null)
            {
                if (Spravka_5.CurrentSpravka.CODE_QUESTION != ((Class_QUESTION)txtQuestion.Tag).CODE_QUESTION) { return false; }
            }

            if (txtDopInfo.Tag != null)
            {
                if (Spravka_5.CurrentSpravka.CODE_DOP_INFO != ((Class_DOP_INFO)txtDopInfo.Tag).CODE_DOP_INFO) { return false; }
            }

            // An unchecked dtOsn must match a null stored date, and a checked one must equal the
            // stored DateTime exactly.
            if (dtOsn.Checked)
            {
                if (Spravka_5.CurrentSpravka.DATE_OSNOVANIE != dtOsn.Value) { return false; }
            }
            else
            {
                if (Spravka_5.CurrentSpravka.DATE_OSNOVANIE != null) { return false; }
            }
            if (Spravka_5.CurrentSpravka.NUM_OSNOVANIE != txtNumOsn.Text) { return false; }
            return true;
        }
        #endregion

        #region StrToDec
       /// <summary>
       /// Both '.' and ',' become the current culture's decimal separator before TryParse, so
       /// "12.5" and "12,5" both give 12.5. Text that still fails to parse, such as an empty box or
       /// letters, yields 0 with no message. The message appears only when an exception is thrown,
       /// for instance by Replace on a null string.
       /// </summary>
       private decimal StrToDec(string str)
        {
            decimal d = 0;
            try
            {
                str = str.Replace(".", NumberFormatInfo.CurrentInfo.NumberDecimalSeparator);
                str = str.Replace(",", NumberFormatInfo.CurrentInfo.NumberDecimalSeparator);
                decimal.TryParse(str, out d);
            }
            catch
            {
                MessageBox.Show("Невозможно " + str + " преобразовать в число!", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return d;
        }
        #endregion

        #region FillString
        /// <summary>
        /// Builds a BA row from the entry controls. With checkNewBK_BA unchecked, the codes are cut
        /// from the selected cmbBK_BA text, laid out as 4 characters, one separator, 7 characters,
        /// one separator, 3 characters (RRRR SSSSSSS VVV). With it checked, the three new-code
        /// combos supply them as typed. When the box is unchecked and nothing is selected, the
        /// codes keep the values a new Class_Spravka_Data_R starts with. CODE_KOSGU is always empty
        /// for BA rows.
        /// </summary>
        private Class_Spravka_Data_R FillStringBA()
        {
            Class_Spravka_Data_R NewSpravka_Data_r = new Class_Spravka_Data_R();
            NewSpravka_Data_r.CODE_GLAVA = FStart.GGlava._Code_Glava;
            NewSpravka_Data_r.CODE_KOSGU = "";
            if (!checkNewBK_BA.Checked)
            {
                if (cmbBK_BA.SelectedIndex != -1)
                {
                    NewSpravka_Data_r.CODE_RAZDEL = cmbBK_BA.Text.Substring(0, 4);
                    NewSpravka_Data_r.CODE_STATIA = cmbBK_BA.Text.Substring(5, 7);
                    NewSpravka_Data_r.CODE_VID = cmbBK_BA.Text.Substring(13, 3);
                }
            }
            else
            {
                NewSpravka_Data_r.CODE_RAZDEL = cmbNewRdPr_BA.Text;
                NewSpravka_Data_r.CODE_STATIA = cmbNewCS_BA.Text;
                NewSpravka_Data_r.CODE_VID = cmbNewVR_BA.Text;
            }
            NewSpravka_Data_r.SUM_YEAR1 = StrToDec(txtSummBA1.Text);
            NewSpravka_Data_r.SUM_YEAR2 = StrToDec(txtSummBA2.Text);
            NewSpravka_Data_r.SUM_YEAR3 = StrToDec(txtSummBA3.Text);
            NewSpravka_Data_r.COMMENT = "";
            return NewSpravka_Data_r;
        }

        /// <summary>
        /// Works like FillStringBA for LBO rows, with a fourth code, KOSGU, taken from positions 17
        /// to 19 of cmbBK_LBO (so that text needs at least 20 characters) or from cmbNewKOSGU_LBO.
        /// </summary>
        private Class_Spravka_Data_R FillStringLBO()
        {
            Class_Spravka_Data_R NewSpravka_Data_r = new Class_Spravka_Data_R();
            NewSpravka_Data_r.CODE_GLAVA = FStart.GGlava._Code_Glava;
            if (!checkNewBK_LBO.Checked)
            {
                if (cmbBK_LBO.SelectedIndex != -1)
                {
                    NewSpravka_Data_r.CODE_RAZDEL = cmbBK_LBO.Text.Substring(0, 4);
                    NewSpravka_Data_r.CODE_STATIA = cmbBK_LBO.Text.Substring(5, 7);
                    NewSpravka_Data_r.CODE_VID = cmbBK_LBO.Text.Substring(13, 3);
                    NewSpravka_Data_r.CODE_KOSGU = cmbBK_LBO.Text.Substring(17, 3);
                }
            }
            else
            {
                NewSpravka_Data_r.CODE_RAZDEL = cmbNewRdPr_LBO.Text;
                NewSpravka_Data_r.CODE_STATIA = cmbNewCS_LBO.Text;
                NewSpravka_Data_r.CODE_VID = cmbNewVR_LBO.Text;
                NewSpravka_Data_r.CODE_KOSGU = cmbNewKOSGU_LBO.Text;
            }
            NewSpravka_Data_r.SUM_YEAR1 = StrToDec(txtSummLBO1.Text);
            NewSpravka_Data_r.SUM_YEAR2 = StrToDec(txtSummLBO2.Text);
            NewSpravka_Data_r.SUM_YEAR3 = StrToDec(txtSummLBO3.Text);
            NewSpravka_Data_r.COMMENT = "";
            return NewSpravka_Data_r;

        }

        /// <summary>
        /// The source code is taken straight from cmbIST.Text, with no parsing and no check against
        /// the combo's items.
        /// </summary>
        private Class_Spravka_Data_IST FillStringIST()
        {
            Class_Spravka_Data_IST NewSpravka_Data_IST = new Class_Spravka_Data_IST();
            NewSpravka_Data_IST.CODE_GLAVA = FStart.GGlava._Code_Glava;
            NewSpravka_Data_IST.CODE_IST = cmbIST.Text;
            NewSpravka_Data_IST.SUM_YEAR1 = StrToDec(txtSummIST1.Text);
            NewSpravka_Data_IST.SUM_YEAR2 = StrToDec(txtSummIST2.Text);
            NewSpravka_Data_IST.SUM_YEAR3 = StrToDec(txtSummIST3.Text);
            NewSpravka_Data_IST.COMMENT = "";
            return NewSpravka_Data_IST;
        }
        #endregion

        #region ControlRefresh
        /// <summary>
        /// Returns true when a listViewBA row, read through its Tag as a Class_Spravka_Data_R, has
        /// the same section, article and kind codes as the entry fields but at least one different
        /// yearly sum. It returns false when the sums are identical or no codes match. Unlike the
        /// LBO and IST versions, it scans only while a BA row is selected.
        /// </summary>
        private bool ControlRefreshBA()
        {
            bool b = false;
            Class_Spravka_Data_R NewSpravka_Data_r = FillStringBA();
            if (listViewBA.SelectedItems.Count > 0)
            {
                for (int i = 0; i < listViewBA.Items.Count; i++)
                {
                    if (NewSpravka_Data_r.CODE_RAZDEL == ((Class_Spravka_Data_R)listViewBA.Items[i].Tag).CODE_RAZDEL)
                        if (NewSpravka_Data_r.CODE_STATIA == ((Class_Spravka_Data_R)listViewBA.Items[i].Tag).CODE_STATIA)
                            if (NewSpravka_Data_r.CODE_VID == ((Class_Spravka_Data_R)listViewBA.Items[i].Tag).CODE_VID)
                                if (NewSpravka_Data_r.CODE_KOSGU != "LBO")
                                {
                                    if (NewSpravka_Data_r.SUM_YEAR1 != ((Class_Spravka_Data_R)listViewBA.Items[i].Tag).SUM_YEAR1
                                        || NewSpravka_Data_r.SUM_YEAR2 != ((Class_Spravka_Data_R)listViewBA.Items[i].Tag).SUM_YEAR2
                                        || NewSpravka_Data_r.SUM_YEAR3 != ((Class_Spravka_Data_R)listViewBA.Items[i].Tag).SUM_YEAR3)
                                    {
                                        b = true;
                                        break;
                                    }
                                }
                }
            }
            else
            {
                b = false;
            }
            return b;
        }

        /// <summary>
        /// Matches on all four codes, including KOSGU, and scans whenever the list has rows,
        /// selected or not. For example, an entry of 1.0/0/0 against a row with equal codes and
        /// sums 1.5/0/0 returns true; against a stored 1.0/0/0 it returns false.
        /// </summary>
        private bool ControlRefreshLBO()
        {
            bool b = false;
            Class_Spravka_Data_R NewSpravka_Data_r = FillStringLBO();
            if (listViewLBO.Items.Count > 0)
            {
                for (int i = 0; i < listViewLBO.Items.Count; i++)
                {
                    if (NewSpravka_Data_r.CODE_RAZDEL == ((Class_Spravka_Data_R)listViewLBO.Items[i].Tag).CODE_RAZDEL)
                        if (NewSpravka_Data_r.CODE_STATIA == ((Class_Spravka_Data_R)listViewLBO.Items[i].Tag).CODE_STATIA)
                            if (NewSpravka_Data_r.CODE_VID == ((Class_Spravka_Data_R)listViewLBO.Items[i].Tag).CODE_VID)
                                if (NewSpravka_Data_r.CODE_KOSGU == ((Class_Spravka_Data_R)listViewLBO.Items[i].Tag).CODE_KOSGU)
                                {
                                    if (NewSpravka_Data_r.SUM_YEAR1 != ((Class_Spravka_Data_R)listViewLBO.Items[i].Tag).SUM_YEAR1
                                        || NewSpravka_Data_r.SUM_YEAR2 != ((Class_Spravka_Data_R)listViewLBO.Items[i].Tag).SUM_YEAR2
                                        || NewSpravka_Data_r.SUM_YEAR3 != ((Class_Spravka_Data_R)listViewLBO.Items[i].Tag).SUM_YEAR3)
                                    {
                                        b = true;
                                        break;
                                    }
                                }
                }
            }
            else
            {
                b = false;
            }
            return b;
        }

        /// <summary>
        /// IST rows match on the source code alone.
        /// </summary>
        private bool ControlRefreshIST()
        {
            bool b = false;
            Class_Spravka_Data_IST NewSpravka_Data_IST = FillStringIST();
            if (listViewIST.Items.Count > 0)
            {
                for (int i = 0; i < listViewIST.Items.Count; i++)
                {
                    if (NewSpravka_Data_IST.CODE_IST == ((Class_Spravka_Data_IST)listViewIST.Items[i].Tag).CODE_IST)
                    {
                        if (NewSpravka_Data_IST.SUM_YEAR1 != ((Class_Spravka_Data_IST)listViewIST.Items[i].Tag).SUM_YEAR1
                            || NewSpravka_Data_IST.SUM_YEAR2 != ((Class_Spravka_Data_IST)listViewIST.Items[i].Tag).SUM_YEAR2
                            || NewSpravka_Data_IST.SUM_YEAR3 != ((Class_Spravka_Data_IST)listViewIST.Items[i].Tag).SUM_YEAR3)
                        {
                            b = true;
                            break;
                        }
                    }
                }
            }
            else
            {
                b = false;
            }
            return b;
        }
        #endregion

        #region TxtBox

        /// <summary>
        /// Only key value 46, the Delete key, changes anything; Enter (13) falls through untouched.
        /// Each case rewrites the text before the key's own default action runs.
        /// </summary>
        private void txtKeyDown(TextBox _TextBox, KeyEventArgs e)
        {
            string str;
            int len, index;
            char[] separators = { '.', ',' };
            str = _TextBox.Text;
            len = _TextBox.Text.Length;
            index = _TextBox.SelectionStart;
            int sep = _TextBox.Text.IndexOfAny(separators);

            switch (e.KeyValue)
            {
                case 13:
                    {
                        break;
                    }
                case 46:
                    {
                        // With a leading minus, the caret at 1 and the separator at 2, the minus
                        // and the single integer digit are cut: "-5.3" becomes ".3".
                        if ((len > 0) && (str.Substring(0, 1) == "-") && (index + 1 == sep) && (index == 1))//es nul x.x-da
                        {
                            _TextBox.Text = _TextBox.Text.Substring(2, len - 2);
                        }
                        // With the caret at 0 and the separator at 1, the single integer digit is
                        // cut: "5.3" becomes ".3".
                        if ((index == 0) && (index + 1 == sep) && (sep > -1))//es nul .x
                        {
                            _TextBox.Text = _TextBox.Text.Substring(1, len - 1);
                        }
                        break;
                    }
            }
        }

        /// <summary>
        /// Lets through only digits, one '.' or ',', a single leading minus and Backspace; every
        /// other character, Enter included, is marked handled. Callers still see the original
        /// KeyChar afterwards, which is how their Enter checks move focus. CountSignAfterPoint caps
        /// the digits after the separator.
        /// </summary>
        private void txtKeyPress(TextBox _TextBox, KeyPressEventArgs e, int CountSignAfterPoint)
        {
            string str;
            int len, index;
            char[] separators = { '.', ',' };
            str = _TextBox.Text; len = _TextBox.Text.Length; index = _TextBox.SelectionStart;
            int sep = _TextBox.Text.IndexOfAny(separators);

            switch (e.KeyChar.ToString())
            {
                case "-":
                    {
                        // A minus is accepted only into an empty box, or at position 0 when the
                        // text does not already start with one.
                        if (
                            (len > 0) && (index != 0) ||
                            (len > 0) && (index == 0) && (str.Substring(0, 1) == "-")
                            )
                        { e.Handled = true; }
                        break;
                    }
                case "\b":
                    {
                        // Backspace with the caret at 1, on the separator and not at the end, cuts
                        // two characters: "5.3" becomes "3". At caret 2 after a leading minus it
                        // cuts three: "-5.3" becomes "3". The key itself is not marked handled.
                        if (index == 1 && index < len && index == sep)//esli -x.x s odnim -a x.x
                        { _TextBox.Text = _TextBox.Text.Substring(2, len - 2); }
                        if (index == 2 && str.Substring(0, 1) == "-" && index < len && index == sep) //esli -xx.x s odnim -a x.x
                        { _TextBox.Text = _TextBox.Text.Substring(3, len - 3); }
                        break;
                    }
                case "1":
                case "2":
                case "3":
                case "4":
                case "5":
                case "6":
                case "7":
                case "8":
                case "9":
                case "0":
                    {
                        // Digits are refused in front of a leading minus, after a lone leading "0"
                        // (typing "5" at caret 1 of "0" is blocked) and after "-0".
                        if (
                            (len > 0) && (index == 0) && (str.Substring(0, 1) == "-")
                            )
                        { e.Handled = true; }
                        if (len > 0)
                            if (index == 1 && str.Substring(0, 1) == "0")//zapret 00
                            { e.Handled = true; }
                        if (len > 1)
                            if (index == 2 && str.Substring(0, 2) == "-0") //zapret -00    
                            { e.Handled = true; }
                        // After the separator the digit count is capped. With CountSignAfterPoint
                        // 1, "12.3" has len 4 and sep 2, so 4 - 3 = 1 ≥ 1, and a digit typed at
                        // caret 4 is refused. Digits before the separator still go in.
                        if (sep > -1)
                        {//esli est podstroka, to delaem glubinu 0.0 i zapret na vvod x.x
                            if ((len - (sep + 1) >= CountSignAfterPoint) && (index > sep))
                            { e.Handled = true; }
                        }
                        break;
                    }
                case ".":
                case ",":
                    {
                        // A separator is refused at position 0, when one already exists, and in an
                        // empty box. Otherwise it is accepted only where it leaves exactly
                        // CountSignAfterPoint characters after it, or none. With 1, "123" accepts
                        // it at caret 2 (giving "12.3") or at caret 3, but not at caret 1, where f
                        // is 2.
                        if ((len > 0) && (index == 0))
                        { e.Handled = true; }
                        if (sep > -1)//esli est podstroka, to nelzya vvodit sleduushu
                        { e.Handled = true; }
                        int f = len - index;
                        if (
                            (f != CountSignAfterPoint) && (f != 0) ||
                            (len == 0)
                            )//proverka glubiny tochki
                        { e.Handled = true; }
                        break;
                    }
                default:
                    {
                        e.Handled = true;
                        break;
                    }
            }
        }


        #endregion

        #region Обработчики формы
        private void btnQuit_Click(object sender, EventArgs e)
        {
            Close();
        }
        /// <summary>
        /// Only the year text "2014" lets saving go on; any other year shows a notice and returns
        /// without calling ControlSave. Otherwise the checks run in order, and the first that
        /// returns false skips the rest and the write. Here only the outcome of Write produces a
        /// message. ControlSave runs after the chain whatever its result.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            if (cmbYear.Text != "2014")
            {
                MessageBox.Show("Необходимо выбрать Финансовый год документа -2014-", "Внимание!", MessageBoxButtons.OK,
                    MessageBoxIcon.Information);
            }
            else
            {
                if (FillClassSpravka()==true)
                {
                    if (Check100()== true)
                    {
                        if (Check101()==true)
                        {
                            if (CtrlChangeViewKOSGU() == true)
                            {
                                if (Spravka_5.CurrentSpravka.Write() == true)
                                {
                                    MessageBox.Show("Данная справка сохранена!", "Внимание!", MessageBoxButtons.OK,
                                        MessageBoxIcon.Information);
                                }
                                else
                                {
                                    MessageBox.Show("Данная справка не сохранена!\nОбратитесь к разработчику.", "Внимание!", MessageBoxButtons.OK,
                                        MessageBoxIcon.Error);
                                }
                            }
                        }
                    }
                }
                ControlSave();
            }
        }
        private void Frm_CreateSpravka_Load(object sender, EventArgs e)
        {
            FillSprInform();
            CollectionSpr.FillListSpr();
            if (!Spravka_5.CurrentSpravka.flgOnlyView) Spravka_5.CurrentSpravka.RecordLock(1);    // FillListSpr снимает блокировки пользователя
            // The part-field layout is set last, from the change kind present when the form opens.
            setParametr();
        }
        #endregion

        #region buttom
        /// <summary>
        /// Frm_Spr reports the choice through its Tag, with null meaning nothing chosen; the field
        /// keeps that object in its own Tag and shows it as "code - name". The
        /// budget-classification combos are refilled only when a department is chosen. Clearing the
        /// department empties the text but leaves the combos as they were.
        /// </summary>
        private void btnDep_Click(object sender, EventArgs e)
        {
            Frm_Spr _FrmList_Spr = new Frm_Spr();
            _FrmList_Spr.InitForm(CollectionSpr.ListDep);
            txtDep.Tag = _FrmList_Spr.Tag;
            if (_FrmList_Spr.Tag != null)
            {
                txtDep.Text = ((Class_Dep)txtDep.Tag).CODE_DEP + " - " + ((Class_Dep)txtDep.Tag).F_NAME_DEP;
                FillCmb_BK();
            }
            else txtDep.Text = "";
            ControlSave();
        }

        private void txtDep_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter opens the picker and every other typed character is dropped, so this field and
            // the other lookup fields below change only through their pickers.
            if (e.KeyChar.ToString() == "\r")
            {
                btnDep_Click(sender, e);
            }
            else e.Handled = true;
        }

        /// <summary>
        /// CtrlChangeView100 and txtOsn_KeyDown read their first three characters from the "code -
        /// name" text written here. AnalizeVidIzm runs whether a kind was picked or cleared.
        /// </summary>
        private void btnVidIzm_Click(object sender, EventArgs e)
        {
            Frm_Spr _FrmList_Spr = new Frm_Spr();
            _FrmList_Spr.InitForm(CollectionSpr.ListVidIzm,true, "5");
            txtVidIzm.Tag = _FrmList_Spr.Tag;
            if (_FrmList_Spr.Tag != null)
            {
                txtVidIzm.Text = ((Class_VidIzm)txtVidIzm.Tag).CODE_VIDIZM + " - " + ((Class_VidIzm)txtVidIzm.Tag).F_NAME_VIDIZM;
            }
            else txtVidIzm.Text = "";
            AnalizeVidIzm();
            ControlSave();
        }

        private void txtVidIzm_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar.ToString() == "\r")
            {
                btnVidIzm_Click(sender, e);
            }
            else e.Handled = true;
        }

        /// <summary>
        /// code holds the question chosen before the picker opens.
        /// </summary>
        private void btnQuestion_Click(object sender, EventArgs e)
        {
            string code = "";
            if (txtQuestion.Tag != null)
            {
                code = ((Class_QUESTION)txtQuestion.Tag).CODE_QUESTION;
            }
            Frm_Spr _FrmList_Spr = new Frm_Spr();
            _FrmList_Spr.InitForm(CollectionSpr.ListQUESTION, ClassControls.EnVopr501);
            // Picking question 501 while listViewLBO has rows and 501 was not already chosen is
            // ignored entirely. The old question stays, and neither AnalizeVidIzm nor ControlSave
            // runs.
            if (_FrmList_Spr.Tag != null && ((Class_QUESTION)_FrmList_Spr.Tag).CODE_QUESTION == "501" && listViewLBO.Items.Count > 0 && code != "501")
            { }
            else
            {
                if (code == "501" && (_FrmList_Spr.Tag == null || ((Class_QUESTION)_FrmList_Spr.Tag).CODE_QUESTION != "501"))//если уже был выбран вопрос 501, а теперь выставили любой другой код вопроса, то очищаем листвью ЛБО и перекидываем пользователя на нужную вкладку
                {
                    listViewLBO.Items.Clear();
                    tabControl.SelectedIndex = 1;
                }
                txtQuestion.Tag = _FrmList_Spr.Tag;
                if (_FrmList_Spr.Tag != null)
                {
                    txtQuestion.Text = ((Class_QUESTION)txtQuestion.Tag).CODE_QUESTION + " - " + ((Class_QUESTION)txtQuestion.Tag).F_NAME_QUESTION;

                    // EnVidIzm111 is set back to true only when a question other than 501 is
                    // picked; picking 501 or clearing the field leaves it as it was.
                    if (((Class_QUESTION)txtQuestion.Tag).CODE_QUESTION == "501")
                    {
                    }
                    else
                        ClassControls.EnVidIzm111 = true;
                }
                else txtQuestion.Text = "";

                AnalizeVidIzm();
                ControlSave();
            }
        }

        private void txtQuestion_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar.ToString() == "\r")
            {
                btnQuestion_Click(sender, e);
            }
            else e.Handled = true;
        }

        /// <summary>
        /// Follows the same pattern as the department picker, then runs AnalizeVidIzm.
        /// </summary>
        private void btnDopInfo_Click(object sender, EventArgs e)
        {
            Frm_Spr _FrmList_Spr = new Frm_Spr();
            _FrmList_Spr.InitForm(CollectionSpr.List_DOP_INFO);
            txtDopInfo.Tag = _FrmList_Spr.Tag;
            if (_FrmList_Spr.Tag != null)
            {
                txtDopInfo.Text = ((Class_DOP_INFO)txtDopInfo.Tag).CODE_DOP_INFO + " - " + ((Class_DOP_INFO)txtDopInfo.Tag).F_NAME_DOP_INFO;
            }
            else txtDopInfo.Text = "";
            AnalizeVidIzm();
            ControlSave();
        }

        private void txtDopInfo_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar.ToString() == "\r")
            {
                btnDopInfo_Click(sender, e);
            }
            else e.Handled = true;
        }

        #endregion buttom

        #region controlSave
        /// <summary>
        /// The three sum group boxes on each tab show the chosen year and the next two, so "2014"
        /// gives 2014, 2015 and 2016. Convert.ToInt16 needs the selected item's text to be a
        /// number. ControlSave runs even when nothing is selected.
        /// </summary>
        private void cmbYear_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmbYear.SelectedIndex != -1)
            {
                grpBoxSumm1_BA.Text = "на " + cmbYear.Text + " год (тыс. руб.)";
                grpBoxSumm2_BA.Text = "на " + (Convert.ToInt16(cmbYear.Text) + 1).ToString() + " год (тыс. руб.)";
                grpBoxSumm3_BA.Text = "на " + (Convert.ToInt16(cmbYear.Text) + 2).ToString() + " год (тыс. руб.)";

                grpBoxSumm1_LBO.Text = "на " + cmbYear.Text + " год (тыс. руб.)";
                grpBoxSumm2_LBO.Text = "на " + (Convert.ToInt16(cmbYear.Text) + 1).ToString() + " год (тыс. руб.)";
                grpBoxSumm3_LBO.Text = "на " + (Convert.ToInt16(cmbYear.Text) + 2).ToString() + " год (тыс. руб.)";

                grpBoxSumm1_IST.Text = "на " + cmbYear.Text + " год (тыс. руб.)";
                grpBoxSumm2_IST.Text = "на " + (Convert.ToInt16(cmbYear.Text) + 1).ToString() + " год (тыс. руб.)";
                grpBoxSumm3_IST.Text = "на " + (Convert.ToInt16(cmbYear.Text) + 2).ToString() + " год (тыс. руб.)";
            }
            ControlSave();
        }
        /// <summary>
        /// Enter moves focus along fixed chains: dtCreate to cmbYear to txtDep, and txtComment to
        /// txtOsn to dtOsn to txtNumOsn to txtQuestion.
        /// </summary>
        private void cmbYear_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar.ToString() == "\r")
            {
                txtDep.Focus();
            }
        }
        private void dtCreate_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar.ToString() == "\r")
            {
                cmbYear.Focus();
            }
        }
        private void dtCreate_ValueChanged(object sender, EventArgs e)
        {
            ControlSave();
        }
        private void txtComment_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar.ToString() == "\r")
            {
                txtOsn.Focus();
            }
        }
        private void txtComment_TextChanged(object sender, EventArgs e)
        {
            ControlSave();
        }
        private void txtOsn_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar.ToString() == "\r")
            {
                dtOsn.Focus();
            }
            // An apostrophe is never accepted in the basis text, nor in its number below.
            if (e.KeyChar.ToString() == "'")
                e.Handled = true;
        }
        private void txtOsn_TextChanged(object sender, EventArgs e)
        {
            ControlSave();
        }
        private void dtOsn_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar.ToString() == "\r")
            {
                txtNumOsn.Focus();
            }
        }
        /// <summary>
        /// ControlSave for dtOsn is tied to a mouse button release over the control.
        /// </summary>
        private void dtOsn_MouseUp(object sender, MouseEventArgs e)
        {
            ControlSave();
        }
        private void txtNumOsn_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar.ToString() == "\r")
            {
                txtQuestion.Focus();
            }
            if (e.KeyChar.ToString() == "'")
                e.Handled = true;
        }
        private void txtNumOsn_TextChanged(object sender, EventArgs e)
        {
            ControlSave();
        }
        /// <summary>
        /// ControlSave runs first. Then, for the BA tab (0) or the LBO tab (1), that list's
        /// selection handler is replayed when a row is selected; other tabs do nothing more.
        /// </summary>
        private void tabControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            ControlSave();
            switch (tabControl.SelectedIndex)
            {
                case 0:
                    {
                        if (listViewBA.SelectedItems.Count > 0)
                        {
                            listViewBA_SelectedIndexChanged(sender, e);
                        }
                        break;
                    }
                case 1:
                    {
                        if (listViewLBO.SelectedItems.Count > 0)
                        {
                            listViewLBO_SelectedIndexChanged(sender, e);
                        }
                        break;
                    }
            }
        }

        #endregion ControlSave


        #region New_cmb
        /// <summary>
        /// Gives the combo type-ahead. The text before the caret plus the typed character is looked
        /// up with FindString, a case-insensitive prefix search over the items. A match is selected
        /// and its remaining characters highlighted, so the next key extends the prefix. The typed
        /// character itself is always swallowed, so a key that matches no item is simply dropped.
        /// Backspace passes through, and Enter moves focus to cmbNewCS_BA.
        /// </summary>
        private void cmbNewRdPr_BA_KeyPress(object sender, KeyPressEventArgs e)
        {
            switch (e.KeyChar.ToString())
            {
                case "\b": { return; }
                case "\r": { cmbNewCS_BA.Focus(); return; }
            }
            // Text after the caret is discarded from the search: with "ab" and the caret at 1,
            // typing "c" searches "ac".
            string text = cmbNewRdPr_BA.Text.Substring(0, cmbNewRdPr_BA.SelectionStart) + e.KeyChar;
            int i = cmbNewRdPr_BA.FindString(text);

            if (i != -1)
            {
                cmbNewRdPr_BA.SelectedIndex = i;
                cmbNewRdPr_BA.SelectionStart = text.Length;
                cmbNewRdPr_BA.SelectionLength = cmbNewRdPr_BA.Text.Length;
                Application.DoEvents();
            }
            e.Handled = true;
        }
        private void cmbNewRdPr_BA_SelectedIndexChanged(object sender, EventArgs e)
        {
            ControlSave();
        }

        private void cmbNewCS_BA_KeyPress(object sender, KeyPressEventArgs e)
        {
            switch (e.KeyChar.ToString())
            {
                case "\b": { return; }
                case "\r": { cmbNewVR_BA.Focus(); return; }
            }
            string text = cmbNewCS_BA.Text.Substring(0, cmbNewCS_BA.SelectionStart) + e.KeyChar;
            int i = cmbNewCS_BA.FindString(text);

            if (i != -1)
            {
                cmbNewCS_BA.SelectedIndex = i;
                cmbNewCS_BA.SelectionStart = text.Length;
                cmbNewCS_BA.SelectionLength = cmbNewCS_BA.Text.Length;
                Application.DoEvents();
            }
            e.Handled = true;
        }

        private void cmbNewCS_BA_SelectedIndexChanged(object sender, EventArgs e)
        {
            ControlSave();
        }

        /// <summary>
        /// Uses the same type-ahead as above; Enter leads from cmbNewCS_BA here and on to
        /// txtSummBA1.
        /// </summary>
        private void cmbNewVR_BA_KeyPress(object sender, KeyPressEventArgs e)
        {
            switch (e.KeyChar.ToString())
            {
                case "\b": { return; }
                case "\r": { txtSummBA1.Focus(); return; }
            }
            string text = cmbNewVR_BA.Text.Substring(0, cmbNewVR_BA.SelectionStart) + e.KeyChar;
            int i = cmbNewVR_BA.FindString(text);

            if (i != -1)
            {
                cmbNewVR_BA.SelectedIndex = i;
                cmbNewVR_BA.SelectionStart = text.Length;
                cmbNewVR_BA.SelectionLength = cmbNewVR_BA.Text.Length;
                Application.DoEvents();
            }
            e.Handled = true;
        }

        private void cmbNewVR_BA_SelectedIndexChanged(object sender, EventArgs e)
        {
            ControlSave();
        }

        /// <summary>
        /// The BA sum boxes allow one digit after the separator, and Enter walks from the first
        /// year's box to the second and the third.
        /// </summary>
        private void txtSummBA1_KeyPress(object sender, KeyPressEventArgs e)
        {
            txtKeyPress(txtSummBA1, e, 1);
            if (e.KeyChar == '\r')
            {
                txtSummBA2.Select();
            }
        }

        private void txtSummBA1_KeyDown(object sender, KeyEventArgs e)
        {
            txtKeyDown(txtSummBA1, e);
        }

        private void txtSummBA2_KeyPress(object sender, KeyPressEventArgs e)
        {
            txtKeyPress(txtSummBA2, e, 1);
            if (e.KeyChar == '\r')
            {
                txtSummBA3.Select();
            }
        }

        private void txtSummBA2_KeyDown(object sender, KeyEventArgs e)
        {
            txtKeyDown(txtSummBA2, e);
        }

        /// <summary>
        /// Enter in the last box focuses btnAddBA if it is enabled, else btnRefreshBA if that is
        /// enabled, else focus stays put.
        /// </summary>
        private void txtSummBA3_KeyPress(object sender, KeyPressEventArgs e)
        {
            txtKeyPress(txtSummBA3, e, 1);
            if (e.KeyChar == '\r')
            {
                if (btnAddBA.Enabled)
                    btnAddBA.Focus();
                else if (btnRefreshBA.Enabled)
                    btnRefreshBA.Focus();
            }
        }

        private void txtSummBA3_KeyDown(object sender, KeyEventArgs e)
        {
            txtKeyDown(txtSummBA3, e);
        }

        /// <summary>
        /// The LBO combos repeat the type-ahead, with Enter leading from RdPr to CS to VR to
        /// cmbNewKOSGU_LBO.
        /// </summary>
        private void cmbNewRdPr_LBO_KeyPress(object sender, KeyPressEventArgs e)
        {
            switch (e.KeyChar.ToString())
            {
                case "\b": { return; }
                case "\r": { cmbNewCS_LBO.Focus(); return; }
            }
            string text = cmbNewRdPr_LBO.Text.Substring(0, cmbNewRdPr_LBO.SelectionStart) + e.KeyChar;
            int i = cmbNewRdPr_LBO.FindString(text);

            if (i != -1)
            {
                cmbNewRdPr_LBO.SelectedIndex = i;
                cmbNewRdPr_LBO.SelectionStart = text.Length;
                cmbNewRdPr_LBO.SelectionLength = cmbNewRdPr_LBO.Text.Length;
                Application.DoEvents();
            }
            e.Handled = true;
        }

        private void cmbNewRdPr_LBO_SelectedIndexChanged(object sender, EventArgs e)
        {
            ControlSave();
        }

        private void cmbNewCS_LBO_KeyPress(object sender, KeyPressEventArgs e)
        {
            switch (e.KeyChar.ToString())
            {
                case "\b": { return; }
                case "\r": { cmbNewVR_LBO.Focus(); return; }
            }
            string text = cmbNewCS_LBO.Text.Substring(0, cmbNewCS_LBO.SelectionStart) + e.KeyChar;
            int i = cmbNewCS_LBO.FindString(text);

            if (i != -1)
            {
                cmbNewCS_LBO.SelectedIndex = i;
                cmbNewCS_LBO.SelectionStart = text.Length;
                cmbNewCS_LBO.SelectionLength = cmbNewCS_LBO.Text.Length;
                Application.DoEvents();
            }
            e.Handled = true;
        }

        private void cmbNewCS_LBO_SelectedIndexChanged(object sender, EventArgs e)
        {
            ControlSave();
        }

        private void cmbNewVR_LBO_KeyPress(object sender, KeyPressEventArgs e)
        {
            switch (e.KeyChar.ToString())
            {
                case "\b": { return; }
                case "\r": { cmbNewKOSGU_LBO.Focus(); return; }
            }
            string text = cmbNewVR_LBO.Text.Substring(0, cmbNewVR_LBO.SelectionStart) + e.KeyChar;
            int i = cmbNewVR_LBO.FindString(text);

            if (i != -1)
            {
                cmbNewVR_LBO.SelectedIndex = i;
                cmbNewVR_LBO.SelectionStart = text.Length;
                cmbNewVR_LBO.SelectionLength = cmbNewVR_LBO.Text.Length;
                Application.DoEvents();
            }
            e.Handled = true;
        }

        #endregion 

    }
}
