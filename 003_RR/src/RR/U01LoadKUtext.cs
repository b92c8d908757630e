/*
 * Загрузка казначейского уведомления из текстового файла в KU_INFO, KU_ROW_BA, KU_ROW_LBO и KU_FILE.
 * Файл - строки с полями через '|' (как файлы расходных расписаний, R06LoadRR):
 *   FK|KU|                          - заголовок: вид файла KU; файл другого вида не принимается
 *   FROM|<код отправителя>|<наименование отправителя>|<дата формирования>|00<код главы>|
 *                                   - код главы должен совпадать с кодом текущей главы
 *   KU|NUM_KU|DATE_KU|DATE_ACTIV_KU|DATE_SIGNATURE_KU|NUM_ACCOUNT|ID_SECRET|ID_VID_KU|
 *      CODE_SPEC_DIRECTIVE|NAME_SPEC_DIRECTIVE|FIO_EXECUTOR|POST_EXECUTOR|PHONE_EXECUTOR|
 *      FIO_CHIEF|POST_CHIEF|FIO_MAIN_CHIEF|POST_MAIN_CHIEF|
 *                                   - шапка уведомления (одной строкой, поля - столбцы KU_INFO)
 *   KUBA|<глава(3) раздел(4) целевая статья(7) вид расходов(3)>|<сумма 1 год>|<2 год>|<3 год>|<примечание>|
 *   KULBO|<глава(3) раздел(4) целевая статья(7) вид расходов(3) КОСГУ(3)>|<сумма 1 год>|<2 год>|<3 год>|<примечание>|
 * Даты - дд.мм.гггг, суммы - с точкой или запятой. Итоги БА и ЛБО - суммы строк KUBA и KULBO.
 * Файл, в котором чего-то из этого нет, не загружается ("Не верно выбран файл!").
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace RR
{
    public partial class U01LoadKUtext : Form
    {
        /// <summary>
        /// Set by btnOpen_Click. btnLoad stays disabled until then, so btnLoad_Click never sees the
        /// empty default.
        /// </summary>
        private String _PathLoad = "";
        /// <summary>
        /// One instance carries the header values and then each row's values into the Cl_KUINFO
        /// save methods.
        /// </summary>
        private Cl_KUINFO GKu;

        public U01LoadKUtext()
        {
            InitializeComponent();
        }

        private void btnOpen_Click(object sender, EventArgs e)
        {
            OpFile.FileName = "";
            if (OpFile.ShowDialog() == DialogResult.Cancel) return;
            _PathLoad = OpFile.FileName;
            TbError.AppendText("Путь к файлу - " + _PathLoad + Environment.NewLine);
            btnLoad.Enabled = true;
        }

        private void btnLoad_Click(object sender, EventArgs e)
        {
            String[] Lines = File.ReadAllLines(_PathLoad, Encoding.Default);
            if (Lines.Length == 0 || !Lines[0].StartsWith("FK|KU|"))
            {
                Refuse();
                return;
            }
            GKu = new Cl_KUINFO();
            List<String[]> LBA = new List<String[]>();
            List<String[]> LLBO = new List<String[]>();
            String[] LHead = null;
            bool LFrom = false;
            // Lines are dispatched by their first field, and unknown ones, including the FK line,
            // are skipped. A later KU line replaces an earlier one, while every FROM line is
            // checked.
            foreach (String PStr in Lines)
            {
                String[] _str = PStr.Split('|');
                switch (_str[0])
                {
                    case "FROM":
                        // Example: if the current glava code is "123", the fifth field must read
                        // "00123". A mismatch stops the load with its own message.
                        if (_str.Length < 5 || _str[4] != "00" + FStart.GGlava._Code_Glava.Trim())
                        {
                            MessageBox.Show("Код Главы в текстовом файле не совпадает с кодом текущей Главы!", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }
                        LFrom = true;
                        break;
                    case "KU": LHead = _str; break;
                    case "KUBA": LBA.Add(_str); break;
                    case "KULBO": LLBO.Add(_str); break;
                }
            }
            // This is the validation pass. A missing KU line (LHead null), too few fields, a bad
            // date, a bad integer or a bad sum each throws, and the catch turns all of these into
            // the single refusal before anything is saved.
            try
            {
                if (!LFrom) throw new FormatException();
                GKu._NOM_KU = LHead[1];
                GKu._DATE_KU = Dat(LHead[2]);
                GKu._DATE_ACTIV_KU = Dat(LHead[3]);
                GKu._DATE_SIGNATURE_KU = Dat(LHead[4]);
                GKu._CODE_GLAVA = FStart.GGlava._Code_Glava.Trim();
                GKu._NUM_ACCOUNT = LHead[5];
                GKu._ID_SECRET = Convert.ToInt32(LHead[6]);
                GKu._ID_VID_KU = Convert.ToInt32(LHead[7]);
                GKu._CODE_SPEC_DIRECTIVE = LHead[8];
                GKu._NAME_SPEC_DIRECTIVE = LHead[9];
                GKu._FIO_EXECUTOR = LHead[10];
                GKu._POST_EXECUTOR = LHead[11];
                GKu._PHONE_EXECUTOR = LHead[12];
                GKu._FIO_CHIEF = LHead[13];
                GKu._POST_CHIEF = LHead[14];
                GKu._FIO_MAIN_CHIEF = LHead[15];
                GKu._POST_MAIN_CHIEF = LHead[16];
                foreach (String[] _str in LBA)
                {
                    // 17 = 3 glava + 4 razdel + 7 statia + 3 vid characters, the layout that Row
                    // cuts apart.
                    if (_str[1].Length != 17) throw new FormatException();
                    GKu._BA_ITOGO_YEAR1 += Sum(_str[2]);
                    GKu._BA_ITOGO_YEAR2 += Sum(_str[3]);
                    GKu._BA_ITOGO_YEAR3 += Sum(_str[4]);
                }
                foreach (String[] _str in LLBO)
                {
                    // 20 adds the 3-character KOSGU code at positions 17 to 19.
                    if (_str[1].Length != 20) throw new FormatException();
                    GKu._LBO_ITOGO_YEAR1 += Sum(_str[2]);
                    GKu._LBO_ITOGO_YEAR2 += Sum(_str[3]);
                    GKu._LBO_ITOGO_YEAR3 += Sum(_str[4]);
                }
                if (LBA.Count + LLBO.Count == 0) throw new FormatException();
            }
            catch (Exception)
            {
                Refuse();
                return;
            }

            // Saving starts only after the whole file has validated, and Ku_Info_Add runs before
            // any row is added.
            GKu._DATE_LOAD = DateTime.Now.ToString();
            GKu._SIGN_LOAD = "1";
            GKu.Ku_Info_Add();
            foreach (String[] _str in LBA)
            {
                // Row overwrites _CODE_GLAVA with the row's first three characters. If Ku_Info_Add
                // were moved after these loops, the header would carry the last row's glava
                // instead of the current one.
                Row(_str);
                GKu._BA_YEAR1 = Sum(_str[2]);
                GKu._BA_YEAR2 = Sum(_str[3]);
                GKu._BA_YEAR3 = Sum(_str[4]);
                GKu.Ku_ROW_BA_Add();
            }
            foreach (String[] _str in LLBO)
            {
                Row(_str);
                GKu._CODE_KOSGU = _str[1].Substring(17, 3);
                GKu._LBO_YEAR1 = Sum(_str[2]);
                GKu._LBO_YEAR2 = Sum(_str[3]);
                GKu._LBO_YEAR3 = Sum(_str[4]);
                GKu.Ku_ROW_LBO_Add();
            }
            // The file is read again in full so that its raw text is stored together with its full
            // and short names.
            GKu._File_content = File.ReadAllText(_PathLoad, Encoding.Default);
            GKu._File_name_full = _PathLoad;
            GKu._File_name_short = Path.GetFileName(_PathLoad);
            GKu.Ku_FILE_Add();
            GKu.GlavaACCount_Edit();

            TbError.AppendText("Казначейское уведомление № " + GKu._NOM_KU + " загружено!" + Environment.NewLine);
            // Loading stays off until Open is used again, so one choice cannot be loaded twice.
            btnLoad.Enabled = false;
        }

        private void Refuse()
        {
            MessageBox.Show("Не верно выбран файл!", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        private void Row(String[] _str)
        {
            GKu._CODE_GLAVA = _str[1].Substring(0, 3);
            GKu._CODE_RAZDEL = _str[1].Substring(3, 4);
            GKu._CODE_STATJA = _str[1].Substring(7, 7);
            GKu._CODE_VID = _str[1].Substring(14, 3);
            // If the line has no sixth field, the comment is empty.
            GKu._COMMENT = _str.Length > 5 ? _str[5] : "";
        }

        private Decimal Sum(String PStr)
        {
            Decimal LSum;
            // ConvInt reports failure through _Code_return. Turning -1 into FormatException lets
            // the validation pass refuse the file; by the saving pass every sum has already parsed
            // once.
            GKu.ConvInt(PStr.Trim(), out LSum);
            if (GKu._Code_return == -1) throw new FormatException(PStr);
            return LSum;
        }

        private static String Dat(String PStr)
        {
            // ParseExact with dd.MM.yyyy needs a two-digit day and month and a four-digit year.
            // The value is written back in the same form, so the result equals the trimmed input.
            return DateTime.ParseExact(PStr.Trim(), "dd.MM.yyyy", CultureInfo.InvariantCulture).ToString("dd.MM.yyyy");
        }
    }
}
