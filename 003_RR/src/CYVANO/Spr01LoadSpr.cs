/*
 * Loads a set of reference classifiers from a self-extracting archive in two user-driven steps.
 * Open checks that rar.exe sits next to the program and that the chosen file has the expected name
 * prefix and an .EXE extension. It then copies the file into a freshly recreated TempSprav folder
 * under the system temp path and extracts it there with rar.exe. Load walks the extracted files
 * and picks a ClSprav read method and table prefix from two characters of each file name, logging
 * each record count. The static GSprav, _PathLoad and the MacError/Ierr log are shared between the
 * two handlers, and btnLoad is only enabled once Open has fully succeeded.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Data.OleDb;
using System.Diagnostics;

using RR;
namespace CYVANO
{
    public partial class Spr01LoadSpr : Form
    {
        /// <summary>
        /// Loader created anew on every Open click; btnLoad sets its prefix and path fields before
        /// each read call and reads back _KOL_RECORD, _Error and _CODE_GLAVA_MAIN.
        /// </summary>
        public static ClSprav GSprav;
        /// <summary>
        /// Full path of the archive the user picked; its last path segment names the copy placed in
        /// TempSprav.
        /// </summary>
        string DrNameOtKuda;
        string[] itms = new string[90];

        /// <summary>
        /// Backing array for TbError.Lines; each message is written at index Ierr after
        /// incrementing it, so index 0 stays empty and the first message lands at index 1.
        /// </summary>
        string[] MacError = new string[150];
        /// <summary>
        /// Index of the last written log line; reset to 0 by each Open click, so the log then
        /// starts again from index 1.
        /// </summary>
        short Ierr = 0;

        /// <summary>
        /// Folder holding the extracted files; set only after a successful copy in btnOpen_Click
        /// and deleted at the end of btnLoad_Click.
        /// </summary>
        string _PathLoad = "";
        /// <summary>
        /// Base temp folder; TempSprav is created beneath it, and it becomes the current directory
        /// again before TempSprav is deleted.
        /// </summary>
        string _CurPath = Path.GetTempPath();

        public Spr01LoadSpr()
        {
            InitializeComponent();
            MacError[MacError.Length - 1] = ""; // Mono's TextBox.Lines fails on a null last line
        }

        private void button3_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        private void R04LoadKazna_Load(object sender, System.EventArgs e)
        {
            // Shows the initially empty log, then keeps Load disabled until btnOpen_Click has
            // extracted an archive and set _PathLoad.
            TbError.Lines = MacError;
            btnLoad.Enabled = false;
        }

        /// <summary>
        /// Runs the checks first and the file work afterwards; any early return leaves btnLoad in
        /// its current state, and only a complete pass enables it.
        /// </summary>
        private void btnOpen_Click(object sender, EventArgs e)
        {
          
            // Extraction below launches this exact path, so the check stops the user before any
            // temp folder work starts.
            if (!File.Exists(Application.StartupPath + @"\rar.exe"))
            {
                MessageBox.Show("Необходимо поместить в папку '" + Application.StartupPath + "' файл 'rar.exe'.", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }       

            // A new loader replaces the old one even if the user then cancels the dialog, so state
            // from an earlier load does not carry over.
            GSprav = new ClSprav();
            OpFile = new OpenFileDialog();

            if (OpFile.ShowDialog()==DialogResult.Cancel)
            {
                return;
            }

            TbError.ResetText();
            TbError.Clear();
            Ierr = 0;
            // Clears every slot except the last, keeping the empty string that the constructor put
            // there.
            Array.Clear(MacError, 0, MacError.Length - 1);
            TbError.Refresh();

            // Sets GSprav._Error to -1 when the file name or extension does not match; nothing on
            // disk has been touched yet when it is checked.
            SpravControl(OpFile.FileName);
                
            if(GSprav._Error==-1)
            {
               MessageBox.Show("Не верно выбран файл!","Внимание!",MessageBoxButtons.OK,MessageBoxIcon.Error);
               return;
            }

            // Switching into the folder and then out to the temp path ensures the process's
            // current directory is not the folder being deleted, after which the whole old folder
            // is removed recursively.
            if (Directory.Exists(_CurPath+@"\TempSprav"))
            {
               Directory.SetCurrentDirectory(_CurPath+@"\TempSprav"); 
               Directory.SetCurrentDirectory(Path.GetTempPath()); 

               Directory.Delete(_CurPath+@"\TempSprav",true);
                
            }

            // Recreates an empty TempSprav, so files left by an earlier archive are never
            // dispatched again.
            DirectoryInfo TempPath = Directory.CreateDirectory(_CurPath+@"\TempSprav");       
            if(TempPath.Exists==false)
            {
                MessageBox.Show("Временная папка для обновления справочника МФ РФ не создана.\r\n" +
                    "Возможно нет прав доступа.", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            DrNameOtKuda = OpFile.FileName;
            // The path message goes to index 1, because Ierr was reset to 0 above.
            Ierr++;
            MacError[Ierr] = "Путь к файлу - " + DrNameOtKuda;
            TbError.Lines = MacError;
            TbError.Refresh();

            var OtKuda = new FileInfo(DrNameOtKuda);
            // Used only for Name, the last path segment, so the copy keeps the original file name.
            var FmyName=new DirectoryInfo(DrNameOtKuda);

            // Overwrite is allowed, although the folder was just recreated and is empty.
            FileInfo Kopia = OtKuda.CopyTo(_CurPath + @"\TempSprav\" + FmyName.Name, true);

            if (Kopia.Exists == false)
            {
                MessageBox.Show("Не удается скопировать файл '" + FmyName.Name + "' во временную папку для обновления справочника МФ РФ.\r\n" +
                    "Возможно нет прав доступа.", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            // From here on the same folder holds both the archive copy and its extracted files,
            // and btnLoad_Click enumerates all of them.
            _PathLoad = _CurPath + @"\TempSprav";
            
            string Val = FmyName.Name;

            string msArskhiv = Application.StartupPath + "\\rar.exe";
            // rar command "e" extracts without stored paths and -y answers yes to all prompts. For
            // a folder T and file 092091S1.EXE the arguments are: e -y "T\092091S1.EXE" "T",
            // putting every extracted file flat in T.
            string msExC=" e -y \""+_PathLoad+"\\"+Val+"\" "+
                    "\""+_PathLoad+"\"";

            // Blocks the UI thread until rar exits, so the extracted files are all present before
            // Load can be pressed.
            using (Process WinrarProc = Process.Start(msArskhiv, msExC))
            {
            WinrarProc.WaitForExit();
            }

            OtKuda = null;    
            // Only a run that reached this point makes Load available, which guarantees GSprav and
            // _PathLoad belong to the current archive.
            btnLoad.Enabled = true;
        }

        private void btnLoad_Click(object sender, EventArgs e)
        {
            // All three buttons stay disabled during processing; the finally block below restores
            // Open and Close even if a read throws.
            btnLoad.Enabled = false;
            btnOpen.Enabled = false;
            btnClose.Enabled = false;

            try
            {

            // Range passed along to the read methods through Pb.
            Pb.Minimum = 0; Pb.Maximum = 40;

            // Lists both files and directories; the archive copy itself is included too.
            itms = Directory.GetFileSystemEntries(_PathLoad);

            foreach (string itm in itms)
            {
                var fi = new FileInfo(itm);

                // The blank prefix is reset for every entry, so a file whose code matches no case
                // does not keep the previous file's prefix; _PUTH tells the read method which file
                // to open.
                GSprav._PREFIKS = "       "; GSprav._PUTH = fi.FullName;

                // The two characters after the first six select the handler. The archive copy,
                // named 092091S..., yields "S" plus the next character here and matches no case,
                // so it is skipped. A name shorter than eight characters makes Substring throw,
                // which ends the loop through the finally block.
                switch (fi.Name.Substring(6, 2))
                {
                    // Each ReadKlk case follows the same shape: set the target prefix, read with
                    // the progress bar, then log the count the loader left in _KOL_RECORD.
                    case "01":
                        GSprav._PREFIKS = "klk_Glava";

                        GSprav.ReadKlk(Pb);

                        Ierr++;
                        MacError[Ierr] = "Классификатор глав обработан. Загружено - " + GSprav._KOL_RECORD + " записей";
                        TbError.Lines = MacError;
                        TbError.Refresh();
                        break;

                    case "02":
                        GSprav._PREFIKS = "klk_Razdel";

                        GSprav.ReadKlk(Pb);

                        Ierr++;
                        MacError[Ierr] = "Классификатор разделов/подразделов обработан. Загружено - " + GSprav._KOL_RECORD + " записей";
                        TbError.Lines = MacError;
                        TbError.Refresh();
                        break;

                    case "33":
                        GSprav._PREFIKS = "klk_Statia";

                        GSprav.ReadKlk(Pb);

                        Ierr++;
                        MacError[Ierr] = "Классификатор целевых статей обработан. Загружено - " + GSprav._KOL_RECORD + " записей";
                        TbError.Lines = MacError;
                        TbError.Refresh();
                        break;

                    case "04":
                        GSprav._PREFIKS = "klk_vid";

                        GSprav.ReadKlk(Pb);

                        Ierr++;
                        MacError[Ierr] = "Классификатор видов расходов обработан. Загружено - " + GSprav._KOL_RECORD + " записей";
                        TbError.Lines = MacError;
                        TbError.Refresh();
                        break;

                    case "05":
                        GSprav._PREFIKS = "klk_Kosgu";

                        GSprav.ReadKlk(Pb);

                        Ierr++;
                        MacError[Ierr] = "Классификатор КОСГУ обработан. Загружено - " + GSprav._KOL_RECORD + " записей";
                        TbError.Lines = MacError;
                        TbError.Refresh();
                        break;

                    case "06":
                        GSprav._PREFIKS = "klk_Istvnu";

                        GSprav.ReadKlk(Pb);

                        Ierr++;
                        MacError[Ierr] = "Классификатор источников внутреннего финансирования дефицита ФБ обработан. Загружено - " + GSprav._KOL_RECORD + " записей";
                        TbError.Lines = MacError;
                        TbError.Refresh();
                        break;

                    case "08":
                        GSprav._PREFIKS = "klk_Istvne";

                        GSprav.ReadKlk(Pb);

                        Ierr++;
                        MacError[Ierr] = "Классификатор источников внешнего финансирования дефицита ФБ обработан. Загружено - " + GSprav._KOL_RECORD + " записей";
                        TbError.Lines = MacError;
                        TbError.Refresh();
                        break;

                    case "09":
                        GSprav._PREFIKS = "klk_Vidizm";

                        GSprav.ReadKlk(Pb);

                        Ierr++;
                        MacError[Ierr] = "Классификатор видов изменений обработан. Загружено - " + GSprav._KOL_RECORD + " записей";
                        TbError.Lines = MacError;
                        TbError.Refresh();
                        break;

                    // Ierr is advanced before the read here rather than after, but the message is
                    // still written to the new index once the read returns.
                    case "10":
                        GSprav._PREFIKS = "klk_Dep";
                        Ierr++;
                        GSprav.ReadKlk(Pb);

                        MacError[Ierr] = "Классификатор структурных подразделений Минфина России обработан. Загружено - " + GSprav._KOL_RECORD + " записей";

                        TbError.Lines = MacError;
                        TbError.Refresh();
                        break;

                    case "16":
                        GSprav._PREFIKS = "klk_Question";

                        GSprav.ReadKlk(Pb);

                        Ierr++;
                        MacError[Ierr] = "Классификатор <По вопросу> обработан. Загружено - " + GSprav._KOL_RECORD + " записей";
                        TbError.Lines = MacError;
                        TbError.Refresh();
                        break;

                    case "17":
                        GSprav._PREFIKS = "klk_Glava_P";

                        GSprav.ReadKlk(Pb);

                        Ierr++;
                        MacError[Ierr] = "Проектный классификатор глав обработан. Загружено - " + GSprav._KOL_RECORD + " записей";
                        TbError.Lines = MacError;
                        TbError.Refresh();
                        break;

                    case "18":
                        GSprav._PREFIKS = "klk_Razdel_P";

                        GSprav.ReadKlk(Pb);

                        Ierr++;
                        MacError[Ierr] = "Проектный классификатор разделов/подразделов обработан. Загружено - " + GSprav._KOL_RECORD + " записей";
                        TbError.Lines = MacError;
                        TbError.Refresh();
                        break;

                    case "19":
                        GSprav._PREFIKS = "klk_Statia_P";

                        GSprav.ReadKlk(Pb);

                        Ierr++;
                        MacError[Ierr] = "Проектный классификатор целевых статей обработан. Загружено - " + GSprav._KOL_RECORD + " записей";
                        TbError.Lines = MacError;
                        TbError.Refresh();
                        break;

                    case "20":
                        GSprav._PREFIKS = "klk_Vid_P";

                        GSprav.ReadKlk(Pb);

                        Ierr++;
                        MacError[Ierr] = "Проектный классификатор видов расходов обработан. Загружено - " + GSprav._KOL_RECORD + " записей";
                        TbError.Lines = MacError;
                        TbError.Refresh();
                        break;

                    case "21":
                        GSprav._PREFIKS = "klk_Kosgu_P";

                        GSprav.ReadKlk(Pb);

                        Ierr++;
                        MacError[Ierr] = "Проектный класификатор КОСГУ обработан. Загружено - " + GSprav._KOL_RECORD + " записей";
                        TbError.Lines = MacError;
                        TbError.Refresh();
                        break;

                    case "22":
                        GSprav._PREFIKS = "klk_Istvnu_P";

                        GSprav.ReadKlk(Pb);

                        Ierr++;
                        MacError[Ierr] = "Проектный классификатор источников внутреннего финансирования дефицита ФБ обработан. Загружено - " + GSprav._KOL_RECORD + " записей";
                        TbError.Lines = MacError;
                        TbError.Refresh();
                        break;

                    case "23":
                        GSprav._PREFIKS = "klk_Istvne_P";

                        GSprav.ReadKlk(Pb);

                        Ierr++;
                        MacError[Ierr] = "Проектный классификатор источников внешнего финансирования дефицита ФБ обработан. Загружено - " + GSprav._KOL_RECORD + " записей";
                        TbError.Lines = MacError;
                        TbError.Refresh();
                        break;

                    // Reference-book files use ReadSpr, which takes no progress bar, with the
                    // prefix alone.
                    case "14":
                        GSprav._PREFIKS = "Spr_Kosgu";

                        GSprav.ReadSpr();

                        Ierr++;
                        MacError[Ierr] = "Справочник КОСГУ обработан. Загружено - " + GSprav._KOL_RECORD + " записей";
                        TbError.Lines = MacError;
                        TbError.Refresh();
                        break;

                    case "24":
                        GSprav._PREFIKS = "Spr_Kosgu_P";

                        GSprav.ReadSpr();

                        Ierr++;
                        MacError[Ierr] = "Проектный справочник КОСГУ обработан. Загружено - " + GSprav._KOL_RECORD + " записей";
                        TbError.Lines = MacError;
                        TbError.Refresh();
                        break;

                    case "29":
                        GSprav._PREFIKS = "klk_Ist";

                        GSprav.ReadKlk(Pb);

                        Ierr++;
                        MacError[Ierr] = "Классификатор источников финансирования дефицита ФБ обработан. Загружено - " + GSprav._KOL_RECORD + " записей";
                        TbError.Lines = MacError;
                        TbError.Refresh();
                        break;


                    case "30":
                        GSprav._PREFIKS = "klk_Ist_P";

                        GSprav.ReadKlk(Pb);

                        Ierr++;
                        MacError[Ierr] = "Проектный классификатор источников финансирования дефицита ФБ обработан. Загружено - " + GSprav._KOL_RECORD + " записей";
                        TbError.Lines = MacError;
                        TbError.Refresh();
                        break;

                    // This code goes to WriteBk instead of ReadKlk, still with the progress bar.
                    case "34":
                        GSprav._PREFIKS = "KLK_PUB_BA";

                        GSprav.WriteBk(Pb);

                        Ierr++;
                        MacError[Ierr] = "Классификатор публичных нормативных обязательств обработан. Загружено - " + GSprav._KOL_RECORD + " записей";
                        TbError.Lines = MacError;
                        TbError.Refresh();
                        break;

                    #region 0

                    #region рабочие
                         
                    // ReadSpr_0 cases set a second prefix as well; the working and project
                    // variants of a book share the same _PREFIKS0 value, for example "_ISTVNE" for
                    // codes 12 and 26.
                    case "12":

                        GSprav._PREFIKS = "Spr_ISTVNE";
                        GSprav._PREFIKS0 = "_ISTVNE";

                        GSprav.ReadSpr_0();

                        Ierr++;
                        MacError[Ierr] = "Справочник источников внешнего финансирования дефицитов бюджета обработан. Загружено - " + GSprav._KOL_RECORD + " записей";
                        TbError.Lines = MacError;
                        TbError.Refresh();
                        break;

                    case "11":

                        GSprav._PREFIKS = "Spr_ISTVNU";
                        GSprav._PREFIKS0 = "_ISTVNU";

                        GSprav.ReadSpr_0();

                        Ierr++;
                        MacError[Ierr] = "Справочник источников внутреннего финансирования дефицитов бюджета обработан. Загружено - " + GSprav._KOL_RECORD + " записей";

                        TbError.Lines = MacError;
                        TbError.Refresh();
                        break;
                    #endregion
                    #region 2007 Norm

                    case "26":

                        GSprav._PREFIKS = "Spr_ISTVNE_P";
                        GSprav._PREFIKS0 = "_ISTVNE";

                        GSprav.ReadSpr_0();

                        Ierr++;
                        MacError[Ierr] = "Проектный справочник источников внешнего финансирования дефицитов бюджета обработан. Загружено - " + GSprav._KOL_RECORD + " записей";
                        TbError.Lines = MacError;
                        TbError.Refresh();
                        break;

                    case "25":

                        GSprav._PREFIKS = "Spr_ISTVNU_P";
                        GSprav._PREFIKS0 = "_ISTVNU";

                        GSprav.ReadSpr_0();

                        Ierr++;
                        MacError[Ierr] = "Проектный справочник источников внутреннего финансирования дефицитов бюджета обработан. Загружено - " + GSprav._KOL_RECORD + " записей";

                        TbError.Lines = MacError;
                        TbError.Refresh();
                        break;
                    #endregion
                    #region 2008 Spr_Ist

                    case "31":

                        GSprav._PREFIKS = "Spr_IST";
                        GSprav._PREFIKS0 = "_IST";

                        GSprav.ReadSpr_0();

                        Ierr++;
                        MacError[Ierr] = "Cправочник источников  финансирования дефицитов бюджета обработан. Загружено - " + GSprav._KOL_RECORD + " записей";
                        TbError.Lines = MacError;
                        TbError.Refresh();
                        break;

                    case "32":

                        GSprav._PREFIKS = "Spr_IST_P";
                        GSprav._PREFIKS0 = "_IST";

                        GSprav.ReadSpr_0();

                        Ierr++;
                        MacError[Ierr] = "Проектный справочник источников финансирования дефицитов бюджета обработан. Загружено - " + GSprav._KOL_RECORD + " записей";
                        TbError.Lines = MacError;
                        TbError.Refresh();
                        break;

                    case "27":

                        GSprav._PREFIKS = "Spr_STATIA";
                        GSprav._PREFIKS0 = "_STATIA";

                        GSprav.ReadSpr_0();

                        Ierr++;
                        MacError[Ierr] = "Cправочник целевых статей обработан. Загружено - " + GSprav._KOL_RECORD + " записей";
                        TbError.Lines = MacError;
                        TbError.Refresh();
                        break;

                    case "28":

                        GSprav._PREFIKS = "Spr_STATIA_P";
                        GSprav._PREFIKS0 = "_STATIA";

                        GSprav.ReadSpr_0();

                        Ierr++;
                        MacError[Ierr] = "Проектный справочник целевых статей обработан. Загружено - " + GSprav._KOL_RECORD + " записей";

                        TbError.Lines = MacError;
                        TbError.Refresh();
                        break;

                    #endregion

                    #endregion

                    // Unknown codes simply fall out of the switch without a log line.
                    case "37":
                        GSprav._PREFIKS = "klk_SBP";
                        GSprav.ReadKlk(Pb);

                        Ierr++;
                        MacError[Ierr] = "Классификатор субъектов бюджетного планирования обработан. Загружено - " + GSprav._KOL_RECORD + " записей";
                        TbError.Lines = MacError;
                        TbError.Refresh();
                        break;

                    case "38":
                        GSprav._PREFIKS = "klk_GPRG";
                        GSprav.ReadKlk(Pb);

                        Ierr++;
                        MacError[Ierr] = "Классификатор государственных программ. Загружено - " + GSprav._KOL_RECORD + " записей";
                        TbError.Lines = MacError;
                        TbError.Refresh();
                        break;
                }
        
            }

            OpFile = null;  itms = null;
            // The folder about to be deleted must not be the process's current directory, so the
            // base temp path is made current first.
            Directory.SetCurrentDirectory(_CurPath);//переходим в текущую папку
            // Pauses three seconds before the recursive delete of the extracted files.
            System.Threading.Thread.Sleep(3000);
            Directory.Delete(_PathLoad, true); //удаляем временные каталоги

            // Runs only when every file was processed without an exception, since a throw jumps
            // straight to finally.
            TestGlava();

            // "XXXXX" is the value TestGlava sets when Spr_glava_main has no rows, so in that case
            // the user is asked modally to supply the main chapter.
            if(GSprav._CODE_GLAVA_MAIN == "XXXXX")
            {
                using (var TT = new Spr07AGlavaMain())
                {                    
                    TT.ShowDialog();
                }

            }

            }
            finally
            {
            // Load stays disabled because _PathLoad has been deleted; a new Open is needed before
            // another load.
            btnLoad.Enabled = false;
            btnOpen.Enabled = true;
            btnClose.Enabled = true;
            }

            // Runs after finally only on the non-exception path, so lists are refreshed and the
            // completion message shown only after a full load.
            CollectionSpr.FillListSpr();

            MessageBox.Show("Обработка справочников завершена!", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Reads the main chapter code from the 2007 connection held by FStart.Gds and stores it in
        /// GSprav._CODE_GLAVA_MAIN.
        /// </summary>
        private void TestGlava()
        {
            string Sql = " Select CODE_GLAVA from Spr_glava_main ";

            using (OleDbCommand cmd = new OleDbCommand(Sql, FStart.Gds._OleCon2007))
            {
                // With several rows the loop overwrites the value each time, so the trimmed code
                // from the last row read wins; with no rows the marker "XXXXX" is stored instead.
                using (OleDbDataReader rd07 = cmd.ExecuteReader())
                if (rd07.HasRows == true)
                {
                    while (rd07.Read())
                    {
                        GSprav._CODE_GLAVA_MAIN = rd07["CODE_GLAVA"].ToString().Trim();
                    }
                    rd07.Close();
                }
                else GSprav._CODE_GLAVA_MAIN = "XXXXX";
            }
        }

        /// <summary>
        /// Validates only the name of the chosen file and leaves its contents unread; the result is
        /// reported through GSprav._Error, 0 for accepted and -1 for rejected.
        /// </summary>
        private void SpravControl(string Lname)
        {
            GSprav._Error = 0;

            string Lkat = "";
            
            // DirectoryInfo is used just for Name, the final path segment, for example
            // "092091S0.EXE" from "D:\in\092091S0.EXE".
            var curDir = new DirectoryInfo(Lname);

            Lkat = curDir.Name;


            // Ordinal comparison is case-sensitive, so a name starting "092091s" is rejected.
            if (!Lkat.StartsWith("092091S", StringComparison.Ordinal))
            {
                GSprav._Error = -1;
            }
            else
            {
                var fi = new FileInfo(Lname);

                // Extension is upper-cased before comparing, so both ".exe" and ".EXE" pass, while
                // "092091S0.rar" gets -1.
                if (fi.Extension.ToString().ToUpper() != ".EXE")
                    GSprav._Error = -1;
            }
        }
    }
}
