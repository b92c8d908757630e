/*
 * Holds the form-side rules tied to the change kind. For kind 100 it checks that negative LBO sums
 * have an even first digit after the point. For kinds 081, 082 and 083 it shows the part fields
 * and moves txtOsn. Key filters protect the fixed prefix of txtOsn and limit what the part number
 * field accepts. The change-kind code is read from txtVidIzm.Tag, or from the first three
 * characters of txtVidIzm.Text, which btnVidIzm_Click fills as code, " - ", name. Most change
 * handlers here only re-run ControlSave, and Dispose releases the designer components.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;

using CYVANO;
namespace RR
{
    public partial class Frm_CreateSpravka_5 : Form
    {
    #region Код

        /// <summary>
        /// For the four listed chapter codes of FStart.GGlava this returns true at once, with no
        /// sum check. For other chapters with kind 100, each txtSummLBO box holding a negative
        /// value must have an even first digit after the point. The first odd one shows a warning,
        /// runs ControlSave and returns false. Zero and positive sums are never checked.
        /// </summary>
        private bool CtrlChangeView100()
        {
            if (FStart.GGlava._Code_Glava.Trim() == "434" || FStart.GGlava._Code_Glava.Trim() == "436" || FStart.GGlava._Code_Glava.Trim() == "437" || FStart.GGlava._Code_Glava.Trim() == "438")
                return true;
            else
            {
                //Проверка по 100-му изменению
                if (txtVidIzm.Text.Substring(0, 3) == "100")
                {
                    decimal summ_LBO = StrToDec(txtSummLBO1.Text);
                    if (summ_LBO < 0)
                    {
                        // For a negative sum, the value minus its floor equals one minus its
                        // fraction, which keeps the parity of a single decimal digit. So -5.3
                        // gives 0.7, times 10 is 7, which is odd and rejected. -5.4 gives 6 and
                        // passes, and a whole -5 gives 0 and passes. With two decimals, -5.35
                        // gives 6.5, and 6.5 % 2 is 0.5, not 1, so it passes.
                        summ_LBO = (summ_LBO - Math.Floor(summ_LBO)) * 10;
                        if (summ_LBO % 2 == 1)
                        {
                            MessageBox.Show(@"Для справок с видом изменения ""100"" сумма после запятой должна быть четной.", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            ControlSave();
                            return false;
                        }
                    }
                    // The second and third year boxes get the identical test; summ_BA and
                    // summ_Vneb hold the values read from txtSummLBO2 and txtSummLBO3.
                    decimal summ_BA = StrToDec(txtSummLBO2.Text);
                    if (summ_BA < 0)
                    {
                        summ_BA = (summ_BA - Math.Floor(summ_BA)) * 10;
                        if (summ_BA % 2 == 1)
                        {
                            MessageBox.Show(@"Для справок с видом изменения ""100"" сумма после запятой должна быть четной.", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            ControlSave();
                            return false;
                        }
                    }

                    decimal summ_Vneb = StrToDec(txtSummLBO3.Text);
                    if (summ_Vneb < 0)
                    {
                        summ_Vneb = (summ_Vneb - Math.Floor(summ_Vneb)) * 10;
                        if (summ_Vneb % 2 == 1)
                        {
                            MessageBox.Show(@"Для справок с видом изменения ""100"" сумма после запятой должна быть четной.", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            ControlSave();
                            return false;
                        }
                    }
                }
                 return true;
            }
        }

        /// <summary>
        /// Every path ends in return true, so in btnSave_Click this step never stops the save
        /// chain.
        /// </summary>
        private bool CtrlChangeViewKOSGU()
        {
            if (Spravka_5.CurrentSpravka.CODE_VIDIZM == "100")
            {
                foreach (ListViewItem LViitem in listViewLBO.Items)
                {
                    if (LViitem.SubItems[3].Text == "211")
                    {
                    }
                    else if (LViitem.SubItems[3].Text == "213")
                    {
                    }
                }
            }
            return true;
        }


        /// <summary>
        /// With no change kind, or a kind other than 081, 082 or 083, the part fields are hidden
        /// and txtOsn sits at x 206. For those three kinds the part fields are shown and txtOsn
        /// moves right to x 306; y stays 145 in every case. Frm_CreateSpravka_Load calls this last.
        /// </summary>
        private void setParametr()
        {
            if (txtVidIzm.Tag == null)
            {
                txtPartOne.Visible = false;
                txtPartChange.Visible = false;
                txtOsn.Location = new Point(206, 145);
            }
            else
            {
                string vid = ((Class_VidIzm)txtVidIzm.Tag).CODE_VIDIZM;
                if (vid == "081" || vid == "082" || vid == "083")
                {
                    txtPartOne.Visible = true;
                    txtPartChange.Visible = true;
                    txtOsn.Location = new Point(306, 145);
                }
                else
                {
                    txtPartOne.Visible = false;
                    txtPartChange.Visible = false;
                    txtOsn.Location = new Point(206, 145);
                }
                
            }
        }

        /// <summary>
        /// Контроль нажатий клавиш в основании изм
        /// </summary>
        private void txtOsn_KeyDown(object sender, KeyEventArgs e)
        {
            // Navigation keys always pass, so the caret can still move through the protected
            // prefix.
            if (e.KeyCode == Keys.Up || e.KeyCode == Keys.Down || e.KeyCode == Keys.Left || e.KeyCode == Keys.Right || e.KeyCode == Keys.Home || e.KeyCode == Keys.End)
                return;

            int lenteg = 0; string test = "";
            // The prefix is element 1 of the Realationship._Relation entry whose element 0 equals
            // the first three characters of txtVidIzm.Text. For 081 the "часть ___ " placeholder
            // is removed from it, and for 082 and 083 the "пункт ___ " placeholder. With no kind
            // or no matching entry every key passes.
            if (String.IsNullOrEmpty(txtVidIzm.Text)) return;
            if (txtVidIzm.Text.Substring(0, 3) == "081")
            {
                if (Realationship._Relation.Where(tp => tp[0] == txtVidIzm.Text.Substring(0, 3)).Count() > 0)
                {
                    test = Realationship._Relation.Where(tp => tp[0] == txtVidIzm.Text.Substring(0, 3)).First()[1].Replace("часть ___ ", "");
                    lenteg = test.Length;
                }
                else
                    return;
            }
            else if (txtVidIzm.Text.Substring(0, 3) == "082" || txtVidIzm.Text.Substring(0, 3) == "083")
            {
                if (Realationship._Relation.Where(tp => tp[0] == txtVidIzm.Text.Substring(0, 3)).Count() > 0)
                {
                    test = Realationship._Relation.Where(tp => tp[0] == txtVidIzm.Text.Substring(0, 3)).First()[1].Replace("пункт ___ ", "");
                    lenteg = test.Length;
                }
                else
                    return;
            }
            else
            {
                if (Realationship._Relation.Where(tp => tp[0] == txtVidIzm.Text.Substring(0, 3)).Count() > 0)
                {
                    test = Realationship._Relation.Where(tp => tp[0] == txtVidIzm.Text.Substring(0, 3)).First()[1];
                    lenteg = test.Length;
                }
                else
                    return;
            }

            // Keys with the caret inside the prefix are swallowed. Right at its end only Backspace
            // is swallowed, so typing and Delete still work there. With a 12-character prefix,
            // caret 5 blocks all typing and caret 12 blocks only Backspace. Only SelectionStart is
            // checked, not the selection length.
            if (txtOsn.SelectionStart < lenteg)
            {
                e.Handled = true;
                e.SuppressKeyPress = true;
            }
            else if(txtOsn.SelectionStart == lenteg)
            {
                if (e.KeyCode == Keys.Back)
                {
                    e.Handled = true;
                    e.SuppressKeyPress = true;
                }
            }

            
        }

        /// <summary>
        /// A right click installs an empty ContextMenu, so the box shows no menu. Its cut and paste
        /// commands, which never raise txtOsn_KeyDown, are therefore not offered.
        /// </summary>
        private void txtOsn_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                ((TextBox)sender).ContextMenu = new ContextMenu();
            }
        }

        /// <summary>
        /// Контроль нажатий клавш в № частей
        /// </summary>
        private void txtPartChange_KeyDown(object sender, KeyEventArgs e)
        {
            // With no change kind chosen, every key is swallowed.
            if (txtVidIzm.Tag == null)
            {
                e.Handled = true;
                e.SuppressKeyPress = true;
                ControlSave();
                return;
            }

            int separatorKey = 190;
            if (Application.CurrentInputLanguage.Culture.EnglishName == "Russian (Russia)")
                separatorKey = 191;

            string vid = ((Class_VidIzm)txtVidIzm.Tag).CODE_VIDIZM;
            if (vid == "081" || vid == "082" || vid == "083")
            {
                e.Handled = true;
                e.SuppressKeyPress = true;
                // For kinds 081, 082 and 083 only the digit keys on the main row and numpad,
                // Backspace, Delete and separatorKey pass. The separator key code switches when
                // the input language is Russian (Russia). For other kinds every key passes, and
                // ControlSave runs after each key in all these cases.
                if ((e.KeyValue >= 48 && e.KeyValue <= 57) || (e.KeyValue >= 96 && e.KeyValue <= 105) || e.KeyValue == 8 || e.KeyValue == 46 || e.KeyValue == separatorKey)
                {
                    e.Handled = false;
                    e.SuppressKeyPress = false;
                }
            }
            ControlSave();
        }

        /// <summary>
        /// This and the following TextChanged handlers only re-run ControlSave on each edit of the
        /// part number and the new-code combos.
        /// </summary>
        private void txtPartChange_TextChanged(object sender, EventArgs e)
        {
            ControlSave();
        }

        private void cmbNewVR_BA_TextChanged(object sender, EventArgs e)
        {
            ControlSave();
        }

        private void cmbNewCS_BA_TextChanged(object sender, EventArgs e)
        {
            ControlSave();
        }

        private void cmbNewRdPr_BA_TextChanged(object sender, EventArgs e)
        {
            ControlSave();
        }

        private void cmbNewRdPr_LBO_TextChanged(object sender, EventArgs e)
        {
            ControlSave();
        }

        private void cmbNewCS_LBO_TextChanged(object sender, EventArgs e)
        {
            ControlSave();
        }

        private void cmbNewVR_LBO_TextChanged(object sender, EventArgs e)
        {
            ControlSave();
        }


        private void cmbNewKOSGU_LBO_TextChanged(object sender, EventArgs e)
        {
            ControlSave();
        }
        #endregion
        /// <summary>
        /// Освобождение занятых ресурсов.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Designer components are disposed only on an explicit Dispose (disposing true), not
            // on the finalizer path.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
