/*
 * The form loads Spravka_14.CurrentSpravka into the header controls, the reference combo boxes and
 * two row lists, and lets the user edit rows through one code combo and three year boxes per part.
 * On save it rebuilds the object from the controls. Combo items are "code - name" strings: Code
 * takes the part before the first space, and Select finds an item by its "code " prefix, so codes
 * pass between the object and the controls unchanged. Each list row keeps its year sums in a
 * decimal[3] Tag, and Itogo adds these up both for the total labels and for the saved totals.
 * After validation, btnSave_Click writes the object through Write, and closing the form always
 * calls RecordLock(0).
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
    /// Справка по Приложению № 14: шапка, часть I - строки КОСГУ по одному коду БК (Рд/Пр, ЦС, ВР),
    /// часть II - источники финансирования. Редактирует Spravka_14.CurrentSpravka и сохраняет ее
    /// через Class_Spravka_14.Write; при закрытии снимает блокировку. В строках списков: Text - код,
    /// Tag - суммы трех лет (decimal[3], тыс. руб.).
    /// </summary>
    public partial class Frm_CreateSpravka_14 : Form
    {
        /// <summary>
        /// Keeps the three year boxes of each part in order, so ShowRow and WriteRow can index
        /// years 0..2 for either part.
        /// </summary>
        private TextBox[] txtSum_I, txtSum_II;
        /// <summary>
        /// While this is set, cmbVidIzm_SelectedIndexChanged returns at once, so the Select calls
        /// in Load keep the basis text that was loaded.
        /// </summary>
        private bool flgLoading = false;

        public Frm_CreateSpravka_14()
        {
            InitializeComponent();
            // Must follow InitializeComponent, because the text box fields are null until then.
            txtSum_I = new TextBox[] { txtSum_I1, txtSum_I2, txtSum_I3 };
            txtSum_II = new TextBox[] { txtSum_II1, txtSum_II2, txtSum_II3 };
        }

        #region Справочники
        /// <summary>
        /// Item 0 is always the empty string, which stands for "no code"; Select picks it for an
        /// empty code.
        /// </summary>
        private static void Fill(ComboBox c, IEnumerable<string> items)
        {
            c.Items.Clear();
            c.Items.Add("");
            c.Items.AddRange(items.Cast<object>().ToArray());
        }

        /// <summary>
        /// A null selection gives "". For example, "0702 - name" gives "0702", and the added "0702
        /// - (Удален)" also gives "0702".
        /// </summary>
        private static string Code(ComboBox c)
        {
            return ((string)c.SelectedItem ?? "").Split(' ')[0];
        }

        private static void Select(ComboBox c, string code)
        {
            // FindString matches a prefix, so the trailing space stops code "01" from matching
            // "0102 - ..."; it returns -1 when no item matches.
            int i = code == "" ? 0 : c.FindString(code + " ");
            // A code that is not in the list, for example one filtered out by SIGN_DELETE "D", is
            // added as an item so it still shows and is saved back unchanged.
            if (i < 0) i = c.Items.Add(code + " - (Удален)");
            c.SelectedIndex = i;
        }
        #endregion

        private void Frm_CreateSpravka_14_Load(object sender, EventArgs e)
        {
            flgLoading = true;
            Class_Spravka_14 s = Spravka_14.CurrentSpravka;

            // If no SBP entry matches, the name part is empty and the text ends with " - ".
            txtSBP.Text = s.CODE_SBP + " - " + CollectionSpr.ListSBP.Where(x => x.CODE_SBP == s.CODE_SBP).Select(x => x.F_NAME_SBP).FirstOrDefault();
            dtCreate.Value = s.DATE_FORPRINT;
            // Years run from 2012 to CURRENT_YEAR + 2; when the stored year is not found, -1
            // becomes index 0.
            for (int i = 2012; i <= s.CURRENT_YEAR + 2; i++) cmbYear.Items.Add(i.ToString());
            cmbYear.SelectedIndex = Math.Max(cmbYear.FindStringExact(s.CURRENT_YEAR.ToString()), 0);
            // Server "2" selects index 1 and any other value selects index 0; save writes index +
            // 1, so any value other than "2" is saved as "1".
            cmbServer.SelectedIndex = s.Server == "2" ? 1 : 0;

            // Only the header lists hide entries marked "D"; the budget code, KOSGU and source
            // lists below keep every entry.
            Fill(cmbGPRG, CollectionSpr.ListGPRG.Where(x => x.SIGN_DELETE != "D").Select(x => x.CODE_GPRG + " - " + x.F_NAME_GPRG));
            Fill(cmbDep, CollectionSpr.ListDep.Where(x => x.SIGN_DELETE != "D").Select(x => x.CODE_DEP + " - " + x.F_NAME_DEP));
            Fill(cmbVidIzm, CollectionSpr.ListVidIzm.Where(x => x.SIGN_DELETE != "D").Select(x => x.CODE_VIDIZM + " - " + x.F_NAME_VIDIZM));
            Fill(cmbQuestion, CollectionSpr.ListQUESTION.Where(x => x.SIGN_DELETE != "D").Select(x => x.CODE_QUESTION + " - " + x.F_NAME_QUESTION));
            Fill(cmbDopInfo, CollectionSpr.List_DOP_INFO.Where(x => x.SIGN_DELETE != "D").Select(x => x.CODE_DOP_INFO + " - " + x.F_NAME_DOP_INFO));
            Fill(cmbRazdel, CollectionSpr.ListRazdel.Select(x => x.CODE_RAZDEL + " - " + x.F_NAME_RAZDEL));
            Fill(cmbCS, CollectionSpr.ListCS.Select(x => x.CODE_STATIA + " - " + x.F_NAME_STATIA));
            Fill(cmbVR, CollectionSpr.ListVR.Select(x => x.CODE_VID + " - " + x.F_NAME_VID));
            Fill(cmbKOSGU, CollectionSpr.ListKOSGU.Select(x => x.CODE_KOSGU + " - " + x.F_NAME_KOSGU));
            Fill(cmbIST, CollectionSpr.ListIST.Select(x => x.CODE_IST + " - " + x.F_NAME_IST));
            Select(cmbGPRG, s.CODE_GPRG ?? "");
            Select(cmbDep, s.CODE_DEP ?? "");
            Select(cmbVidIzm, s.CODE_VIDIZM ?? "");
            Select(cmbQuestion, s.CODE_QUESTION ?? "");
            Select(cmbDopInfo, s.CODE_DOP_INFO ?? "");

            txtOsn.Text = s.OSNOVANIE;
            dtOsn.Checked = s.DATE_OSNOVANIE != null;
            if (s.DATE_OSNOVANIE != null) dtOsn.Value = s.DATE_OSNOVANIE.Value;
            txtNumOsn.Text = s.NUM_OSNOVANIE;

            if (s.ListDataPart_I != null && s.ListDataPart_I.Count > 0)
            {
                Select(cmbRazdel, s.ListDataPart_I[0].CODE_RAZDEL);
                Select(cmbCS, s.ListDataPart_I[0].CODE_STATIA);
                Select(cmbVR, s.ListDataPart_I[0].CODE_VID);
                foreach (Class_Spravka_Data_R r in s.ListDataPart_I) AddRow(lvPart_I, r.CODE_KOSGU, new[] { r.SUM_YEAR1, r.SUM_YEAR2, r.SUM_YEAR3 });
            }
            if (s.ListDataPart_II != null)
                foreach (Class_Spravka_Data_IST r in s.ListDataPart_II) AddRow(lvPart_II, r.CODE_IST, new[] { r.SUM_YEAR1, r.SUM_YEAR2, r.SUM_YEAR3 });

            lblStatus.Text = "Статус: " + s.NAME_STATUS + ".  Исполнитель: " + FStart.GUser._Fio;
            // View mode disables every editing area and Save; Quit still works, so the form closes
            // normally.
            if (s.flgOnlyView)
            {
                Text += " - просмотр";
                grpHead.Enabled = false;
                pnlBK.Enabled = false;
                pnlRow_I.Enabled = false;
                pnlRow_II.Enabled = false;
                btnSave.Enabled = false;
            }
            CalcItogo();
            flgLoading = false;
        }

        /// <summary>
        /// Основание подставляется из справочника соотношений для выбранного вида изменения.
        /// </summary>
        private void cmbVidIzm_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (flgLoading) return;
            // Each relation is a string array: element 0 is compared with the kind-of-change code
            // and element 1 becomes the basis. With no match, the text stays as it is.
            string[] rel = Realationship._Relation.FirstOrDefault(r => r[0] == Code(cmbVidIzm));
            if (rel != null) txtOsn.Text = rel[1];
        }

        #region Строки
        private void AddRow(ListView lv, string code, decimal[] sum)
        {
            ListViewItem it = new ListViewItem(code);
            it.Tag = sum;
            // The display uses the current culture with thousands grouping, while the Tag keeps
            // the exact values.
            for (int i = 0; i < 3; i++) it.SubItems.Add(sum[i].ToString("#,##0.0"));
            lv.Items.Add(it);
        }

        private void lvPart_I_SelectedIndexChanged(object sender, EventArgs e)
        {
            ShowRow(lvPart_I, cmbKOSGU, txtSum_I);
        }

        private void lvPart_II_SelectedIndexChanged(object sender, EventArgs e)
        {
            ShowRow(lvPart_II, cmbIST, txtSum_II);
        }

        private void ShowRow(ListView lv, ComboBox cmb, TextBox[] txt)
        {
            // With no rows or several rows selected, the editor is left untouched.
            if (lv.SelectedItems.Count != 1) return;
            Select(cmb, lv.SelectedItems[0].Text);
            // The invariant "0.0" format lets WriteRow parse the text back, for example 1234.5
            // gives "1234.5", not a grouped string.
            for (int i = 0; i < 3; i++) txt[i].Text = ((decimal[])lv.SelectedItems[0].Tag)[i].ToString("0.0", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// «Записать» добавляет строку или заменяет строку с тем же кодом; «Записать» и «Удалить»
        /// действуют на часть открытой вкладки.
        /// </summary>
        private void btnWrite_Click(object sender, EventArgs e)
        {
            // Tab index 0 is part I; any other tab edits part II.
            if (tabControl.SelectedIndex == 0) WriteRow(lvPart_I, cmbKOSGU, txtSum_I); else WriteRow(lvPart_II, cmbIST, txtSum_II);
        }

        private void btnDel_Click(object sender, EventArgs e)
        {
            ListView lv = tabControl.SelectedIndex == 0 ? lvPart_I : lvPart_II;
            // With no single selected row nothing is removed, but the totals are still recomputed.
            if (lv.SelectedItems.Count == 1) lv.SelectedItems[0].Remove();
            CalcItogo();
        }

        private void WriteRow(ListView lv, ComboBox cmb, TextBox[] txt)
        {
            decimal[] sum = new decimal[3];
            for (int i = 0; i < 3; i++)
            {
                // Commas become dots, so "12,5" parses as 12.5. An empty box stays 0, but
                // "1,234.5" becomes "1.234.5" and is rejected.
                string t = txt[i].Text.Trim().Replace(",", ".");
                // On the first bad box the method stops and the list is left unchanged.
                if (t != "" && !decimal.TryParse(t, NumberStyles.Number, CultureInfo.InvariantCulture, out sum[i]))
                {
                    MessageBox.Show("Невозможно " + txt[i].Text + " преобразовать в число!", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                // This uses the default to-even rounding: 10.25 becomes 10.2 and 10.35 becomes
                // 10.4.
                sum[i] = Math.Round(sum[i], 1);
            }
            // Negative sums are accepted; only a missing code or three zero sums are refused.
            if (Code(cmb) == "" || sum.All(x => x == 0))
            {
                MessageBox.Show("Не введен код или сумма строки!", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // Keeps codes unique within a list. The replacement row is added at the end, so the
            // row's position changes.
            ListViewItem old = lv.Items.Cast<ListViewItem>().FirstOrDefault(x => x.Text == Code(cmb));
            if (old != null) old.Remove();
            AddRow(lv, Code(cmb), sum);
            CalcItogo();
        }

        /// <summary>
        /// Adds each year across all rows; an empty list gives three zeros.
        /// </summary>
        private static decimal[] Itogo(ListView lv)
        {
            decimal[] s = new decimal[3];
            foreach (ListViewItem it in lv.Items)
                for (int i = 0; i < 3; i++) s[i] += ((decimal[])it.Tag)[i];
            return s;
        }

        private void CalcItogo()
        {
            decimal[] s1 = Itogo(lvPart_I), s2 = Itogo(lvPart_II);
            lblItogo_I.Text = "Итого: " + string.Join(" / ", s1.Select(x => x.ToString("#,##0.0")));
            lblItogo_II.Text = "Итого: " + string.Join(" / ", s2.Select(x => x.ToString("#,##0.0")));
        }
        #endregion

        private void btnSave_Click(object sender, EventArgs e)
        {
            string err = "";
            if (Code(cmbDep) == "") err = "Не введен Департамент!";
            else if (Code(cmbVidIzm) == "") err = "Не введен Вид изменения!";
            else if (txtOsn.Text.Trim() == "") err = "Не корректно введено Основание для внесения изменений!";
            else if (lvPart_I.Items.Count == 0 && lvPart_II.Items.Count == 0) err = "Ни введена ни одна сумма!";
            else if (lvPart_I.Items.Count > 0 && (Code(cmbRazdel) == "" || Code(cmbCS) == "" || Code(cmbVR) == "")) err = "Не введен код Рд./Пр. + ЦС + ВР!";
            if (err != "")
            {
                MessageBox.Show(err, "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            Class_Spravka_14 s = Spravka_14.CurrentSpravka;
            // The chapter code comes from FStart.GGlava, not from the form.
            s.CODE_GLAVA = FStart.GGlava._Code_Glava;
            s.DATE_FORPRINT = dtCreate.Value;
            s.CURRENT_YEAR = int.Parse(cmbYear.Text);
            // The reverse of the mapping in Load: index 0 becomes "1" and index 1 becomes "2".
            s.Server = (cmbServer.SelectedIndex + 1).ToString();
            s.CODE_GPRG = Code(cmbGPRG);
            s.CODE_DEP = Code(cmbDep);
            s.CODE_VIDIZM = Code(cmbVidIzm);
            s.CODE_QUESTION = Code(cmbQuestion);
            s.CODE_DOP_INFO = Code(cmbDopInfo);
            s.OSNOVANIE = txtOsn.Text.Trim();
            s.DATE_OSNOVANIE = dtOsn.Checked ? dtOsn.Value.Date : (DateTime?)null;
            s.NUM_OSNOVANIE = txtNumOsn.Text.Trim();
            s.ListDataPart_I = lvPart_I.Items.Cast<ListViewItem>().Select(it => new Class_Spravka_Data_R
            {
                CODE_GLAVA = s.CODE_GLAVA, CODE_RAZDEL = Code(cmbRazdel), CODE_STATIA = Code(cmbCS), CODE_VID = Code(cmbVR), CODE_KOSGU = it.Text,
                SUM_YEAR1 = ((decimal[])it.Tag)[0], SUM_YEAR2 = ((decimal[])it.Tag)[1], SUM_YEAR3 = ((decimal[])it.Tag)[2]
            }).ToList();
            s.ListDataPart_II = lvPart_II.Items.Cast<ListViewItem>().Select(it => new Class_Spravka_Data_IST
            {
                CODE_GLAVA = s.CODE_GLAVA, CODE_IST = it.Text,
                SUM_YEAR1 = ((decimal[])it.Tag)[0], SUM_YEAR2 = ((decimal[])it.Tag)[1], SUM_YEAR3 = ((decimal[])it.Tag)[2]
            }).ToList();
            // The totals are recomputed from the rows rather than read from the labels.
            decimal[] s1 = Itogo(lvPart_I), s2 = Itogo(lvPart_II);
            s.BA_ITOGO_YEAR1 = s1[0]; s.BA_ITOGO_YEAR2 = s1[1]; s.BA_ITOGO_YEAR3 = s1[2];
            s.IST_ITOGO_YEAR1 = s2[0]; s.IST_ITOGO_YEAR2 = s2[1]; s.IST_ITOGO_YEAR3 = s2[2];

            // Write's result is only reported; the form stays open in both cases, so the user can
            // try again.
            if (s.Write())
                MessageBox.Show("Данная справка сохранена!", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Information);
            else
                MessageBox.Show("Данная справка не сохранена!\nОбратитесь к разработчику.", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        private void btnQuit_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void Frm_CreateSpravka_14_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Runs on every close, whether from Quit, the window button or view mode.
            Spravka_14.CurrentSpravka.RecordLock(0);
        }
    }
}
