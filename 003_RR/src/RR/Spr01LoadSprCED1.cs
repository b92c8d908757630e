/*
 * A Windows form that loads reference files into a database tables through a ClSpravCED helper. On
 * load it checks that the SPR_BP_TMP table can be queried by its PRIZN column and adds the DATE_T
 * and PRIZN columns if not. Open picks a file, logs its path and checks the file's name and
 * extension, and Load then passes the file to one of four ClSpravCED readers, chosen by the first
 * two letters of the extension. All steps report through GSprav's _ERROR flag (-1 for failure, 0
 * for success) and append text to its _MacError array at index _Ierr, which TbError shows.
 */
using System;
using System.Windows.Forms;
using System.Data.OleDb;
using System.IO;

namespace RR
{
    public partial class Spr01LoadSprCED1 : Form
    {
        /// <summary>
        /// Created in the Load handler and used by every other method, so it must exist before Open
        /// or Load is clicked; it holds the error flag, the message log and the record counters.
        /// </summary>
        private ClSpravCED GSprav;
        /// <summary>
        /// Set only by btnOpen_Click and read by btnLoad_Click, which is enabled only after a file
        /// has been chosen.
        /// </summary>
        string _PathLoad = "";
        public Spr01LoadSprCED1()
        {
            InitializeComponent();
        }

        private void button3_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void R04LoadKazna_Load(object sender, EventArgs e)
        {
            // A new helper per form, so the message log and counters start over each time the form
            // opens.
            GSprav = new ClSpravCED();
            btnLoad.Enabled = false;
            // TestField sets _ERROR to -1 only when its query throws, and the code treats that as
            // a sign the columns are missing. AddField has no try block, so if it fails, the
            // exception leaves this handler.
            TestField();
            if (GSprav._ERROR == -1)
                AddField();
        }

        private void btnOpen_Click(object sender, EventArgs e)
        {
            TbError.ResetText();
            // Clearing the filter, folder and name drops the designer's preset file name, so the
            // dialog opens without a suggestion.
            OpFile.Filter = "";
            OpFile.InitialDirectory = "";
            OpFile.FileName = "";
            OpFile.DefaultExt = "";

            if (OpFile.ShowDialog() == DialogResult.Cancel)
                return;

            TbError.ResetText();
            this._PathLoad = OpFile.FileName;
            btnLoad.Enabled = true;
            // Each log line is written by first incrementing _Ierr and then writing at that index.
            // TbError then shows the whole array.
            GSprav._Ierr++;
            GSprav._MacError[GSprav._Ierr] = "Путь к справочнику - " + _PathLoad;
            TbError.Lines = GSprav._MacError;
            TbError.Refresh();

            // The Load button is already enabled before this check and is disabled again only if
            // the name or extension is rejected.
            this.SpravControl(OpFile.FileName);
            if (GSprav._ERROR == -1)
            {
                MessageBox.Show("Не верно выбран файл!",
                    "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                btnLoad.Enabled = false;
                btnOpen.Enabled = true;
                btnClose.Enabled = true;
            }
        }

        private void btnLoad_Click(object sender, EventArgs e)
        {
            // The case is chosen by the two characters after the dot, compared in upper case: for
            // "x.bb1" Substring(1, 2) gives "bb", which becomes "BB". SpravControl has already
            // rejected extensions shorter than three characters, so Substring has enough
            // characters here.
            System.IO.FileInfo file = new System.IO.FileInfo(_PathLoad);
            GSprav._PUTH = _PathLoad;
            if (file.Extension.ToString().Substring(1, 2).ToUpper() == "BB")
            {
                // Open, Load and Close stay disabled while the reader runs, so the user cannot
                // start a second load or close the form partway through; every exit path below
                // turns Open and Close back on.
                btnLoad.Enabled = false;
                btnOpen.Enabled = false;
                btnClose.Enabled = false;
                // Only the BB case needs this check: it stops the load when Spr_Tofk has no rows.
                this.TestCountTofk();
                if (GSprav._ERROR == -1)
                {
                    btnLoad.Enabled = false;
                    btnOpen.Enabled = true;
                    btnClose.Enabled = true;
                    return;
                }
                // The reader gets the progress bar and the log box so it can update them while it
                // reads; on success _KolRec and _KolRecLoad hold the counts shown below.
                GSprav.ReadBP(Pb,TbError);
                if (GSprav._ERROR == -1)
                {
                    GSprav._Ierr += 1;
                    GSprav._MacError[GSprav._Ierr] = "Справочник бюджетополучателей не загружен.Есть ошибки! ";
                    TbError.Lines = GSprav._MacError;
                    TbError.Refresh();
                    btnLoad.Enabled = false;
                    btnOpen.Enabled = true;
                    btnClose.Enabled = true;
                    return;
                }
                GSprav._Ierr += 1;
                GSprav._MacError[GSprav._Ierr] = "Работа со сводным реестром бюджетополучателей завершена.";
                GSprav._Ierr += 1;
                GSprav._MacError[GSprav._Ierr] = "Записей в текстовом файле - " + GSprav._KolRec.ToString() + ".";
                GSprav._Ierr += 1;
                GSprav._MacError[GSprav._Ierr] = "Обработано - " + GSprav._KolRecLoad.ToString() + "  записей";
                TbError.Lines = GSprav._MacError;
                TbError.Refresh();
                btnLoad.Enabled = false;
                btnOpen.Enabled = true;
                btnClose.Enabled = true;
                MessageBox.Show("Обработка файла завершена!",
                                            "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            if (file.Extension.ToString().Substring(1, 2).ToUpper() == "VE")
            {
                btnLoad.Enabled = false;
                btnOpen.Enabled = false;
                btnClose.Enabled = false;
                // Same flow as BB, without the Spr_Tofk row check.
                GSprav.ReadVE(Pb, TbError);
                if (GSprav._ERROR == -1)
                {
                    GSprav._Ierr += 1;
                    GSprav._MacError[GSprav._Ierr] = "Справочник бюджетополучателей не загружен.Есть ошибки! ";
                    TbError.Lines = GSprav._MacError;
                    TbError.Refresh();
                    btnLoad.Enabled = false;
                    btnOpen.Enabled = true;
                    btnClose.Enabled = true;
                    return;
                }
                GSprav._Ierr += 1;
                GSprav._MacError[GSprav._Ierr] = "Работа со сводным реестром бюджетополучателей завершена.";
                GSprav._Ierr += 1;
                GSprav._MacError[GSprav._Ierr] = "Записей в текстовом файле - " + GSprav._KolRec.ToString() + ".";
                GSprav._Ierr += 1;
                GSprav._MacError[GSprav._Ierr] = "Обработано - " + GSprav._KolRecLoad.ToString() + "  записей";
                TbError.Lines = GSprav._MacError;
                TbError.Refresh();
                btnLoad.Enabled = false;
                btnOpen.Enabled = true;
                btnClose.Enabled = true;
                MessageBox.Show("Обработка файла завершена!",
                                            "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

            if (file.Extension.ToString().Substring(1, 2).ToUpper() == "TF") 
            {
                btnLoad.Enabled = false;
                btnOpen.Enabled = false;
                btnClose.Enabled = false;
                // Same flow, with its own failure message; the success lines match the BB case.
                GSprav.ReadTF(Pb,TbError);
                if (GSprav._ERROR == -1)
                {
                    GSprav._Ierr += 1;
                    GSprav._MacError[GSprav._Ierr] = "Справочник ТОФК не загружен.Есть ошибки! ";
                    TbError.Lines = GSprav._MacError;
                    TbError.Refresh();
                    btnLoad.Enabled = false;
                    btnOpen.Enabled = true;
                    btnClose.Enabled = true;
                    return;
                }
                GSprav._Ierr += 1;
                GSprav._MacError[GSprav._Ierr] = "Работа со сводным реестром бюджетополучателей завершена.";
                GSprav._Ierr += 1;
                GSprav._MacError[GSprav._Ierr] = "Записей в текстовом файле - " + GSprav._KolRec.ToString() + ".";
                GSprav._Ierr += 1;
                GSprav._MacError[GSprav._Ierr] = "Обработано - " + GSprav._KolRecLoad.ToString() + "  записей";
                TbError.Lines = GSprav._MacError;
                TbError.Refresh();
                btnLoad.Enabled = false;
                btnOpen.Enabled = true;
                btnClose.Enabled = true;
                MessageBox.Show("Обработка файла завершена!",
                                            "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            if (file.Extension.ToString().Substring(1, 2).ToUpper() == "CH")
            {
                btnLoad.Enabled = false;
                btnOpen.Enabled = false;
                btnClose.Enabled = false;
                // Same flow, with its own failure and completion messages.
                GSprav.ReadCH(Pb ,TbError);
                if (GSprav._ERROR == -1)
                {
                    GSprav._Ierr += 1;
                    GSprav._MacError[GSprav._Ierr] = "Справочник лицевых счетов не загружен.Есть ошибки! ";
                    TbError.Lines = GSprav._MacError;
                    TbError.Refresh();
                    btnLoad.Enabled = false;
                    btnOpen.Enabled = true;
                    btnClose.Enabled = true;
                    return;
                }
                GSprav._Ierr += 1;
                GSprav._MacError[GSprav._Ierr] = "Работа с лицевыми счетами завершена.";
                GSprav._Ierr += 1;
                GSprav._MacError[GSprav._Ierr] = "Записей в текстовом файле - " + GSprav._KolRec.ToString() + ".";
                GSprav._Ierr += 1;
                GSprav._MacError[GSprav._Ierr] = "Обработано - " + GSprav._KolRecLoad.ToString() + "  записей";
                TbError.Lines = GSprav._MacError;
                TbError.Refresh();
                btnLoad.Enabled = false;
                btnOpen.Enabled = true;
                btnClose.Enabled = true;
                MessageBox.Show("Обработка файла завершена!",
                                            "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private void TestCountTofk()
        {
            String SsCond;
            Int32 N3 = 0;
            // Определяем есть ли записи в таблице 
            SsCond = " Select count(*) From Spr_Tofk ";
            // Runs on the shared FStart.Gds._OleCon2007 connection without opening it, so that
            // connection must already be open. The same applies to TestField and AddField.
            using (OleDbCommand cmd = new OleDbCommand(SsCond, FStart.Gds._OleCon2007))
            {
                N3 = Convert.ToInt32(cmd.ExecuteScalar());
            }
            // An empty table sets _ERROR to -1, which makes btnLoad_Click return before ReadBP.
            if (N3 == 0)
            {
                GSprav._ERROR = -1;
                MessageBox.Show("Отсутствует справочник ТОФК. Загрузка справочника бюджетополучателей невозможна!",
                                        "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
                GSprav._ERROR = 0;
        }

        /// <summary>
        /// Контроль названия справочника
        /// </summary>
        private void SpravControl(string Lname)
        {
            // The flag is reset first, so only the checks below can mark the file as invalid.
            GSprav._ERROR = 0;
            string spr = "";
            // DirectoryInfo is built only to read Name, the last part of the path, which is the
            // file name with its extension.
            System.IO.DirectoryInfo prOBJ1 = new System.IO.DirectoryInfo(Lname);
            System.IO.FileInfo file = new System.IO.FileInfo(Lname);
            // Rejects names with no extension or only one character after the dot, such as ".B",
            // before Substring(1, 2) could fail.
            if (file.Extension.Length < 3)
            {
                GSprav._ERROR = -1;
                return;
            }
            // Only BB, CH, VE and TF pass; btnLoad_Click has a branch for each of these four.
            switch (file.Extension.ToString().Substring(1, 2).ToUpper())
            {
                case "BB":
                    break;
                case "CH":
                    break;
                case "VE":
                    break;
                case "TF":
                    break;
                default:
                    GSprav._ERROR = -1;
                    return;
            }
            spr = prOBJ1.Name;
            // The file name must begin with "00" plus the trimmed _Code_Glava: with a code of
            // "123", "00123…" passes and "01123…" fails. Names shorter than five characters are
            // rejected before Substring is called.
            if (spr.Length < 5 || spr.Substring(0, 5) != "00" + FStart.GGlava._Code_Glava.Trim())
                GSprav._ERROR = -1;
        }

        public  void TestField()
        {
            string SsSql;
            Int32 N3 = 0;
            // Определяем есть ли поле
            SsSql = "Select Count(*)   From SPR_BP_TMP  Where PRIZN = '1'";
            // The count is not used. Only whether the query runs matters, since success sets
            // _ERROR to 0 and any exception sets it to -1.
            using (OleDbCommand cmd = new OleDbCommand(SsSql, FStart.Gds._OleCon2007))
            {
                try
                {
                    N3 = Convert.ToInt32(cmd.ExecuteScalar());
                    GSprav._ERROR = 0;
                }
                catch
                {
                    GSprav._ERROR = -1;
                }
            }
        }

        public  void AddField()
        {
            // Two separate ALTER statements add DATE_T and then PRIZN. If the first throws, the
            // second does not run.
            string SsQl = "ALTER TABLE SPR_BP_TMP ADD COLUMN DATE_T DATE ";
            using (OleDbCommand cmd = new OleDbCommand(SsQl, FStart.Gds._OleCon2007))
            {
                cmd.ExecuteNonQuery();
            }
            SsQl = "ALTER TABLE SPR_BP_TMP ADD COLUMN PRIZN CHAR(1) ";
            using (OleDbCommand cmd = new OleDbCommand(SsQl, FStart.Gds._OleCon2007))
            {
                cmd.ExecuteNonQuery();
            }
        }
    }

}
