/*
 * Tests for the dictionary import window, the main-record dialog, the SBP choice from the main
 * menu, and the extra BK combinations. Each test makes a new database, points FStart's static
 * connection at it and adds the tables FStart_Load would add. Dialogs opened by a press or a menu
 * item are answered by callbacks registered before that press. The import test builds a zip with
 * bsdtar under the name the window accepts and checks the dictionary tables and the window's log
 * afterwards.
 */
extern alias rr;
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using FStart = rr::RR.FStart;
using OleDbConnection = rr::System.Data.OleDb.OleDbConnection;

namespace Tests
{
    /// <summary>НСИ: загрузка справочников МФ РФ, основная запись, СБП, дополнительные сочетания БК.</summary>
    public class DictionaryTests
    {
        /// <summary>A new database, prepared as FStart_Load prepares it, on FStart's connection.</summary>
        static string Open()
        {
            string file = Db.NewFile();
            FStart.Gds._ConnectStr = Db.ConnectStr(file);
            FStart.Gds._OleCon2007 = new OleDbConnection(FStart.Gds._ConnectStr);
            FStart.Gds._OleCon2007.Open();
            // The ALTER returns no row, and its result is ignored. The CODE_SBP column must exist
            // before ZagrGlava and the SBP tests use it.
            Db.Scalar(file, "ALTER TABLE SPR_GLAVA_MAIN ADD COLUMN CODE_SBP VARCHAR(3)");
            rr::RR.SprBD.Add_Table_RELATION_DEP();
            rr::RR.SprBD.Add_Table_SPRAVKA_9_ROW_IST();
            rr::RR.SprBD.Add_Table_KLK_GPRG();
            rr::RR.SprBD.Add_Table_KLK_SBP();
            rr::RR.SprBD.Add_Table_SPRAVKA_14_INFO();
            // The main record is still empty at this point. The main-record and SBP tests fill it
            // and call ZagrGlava again.
            FStart.GGlava.ZagrGlava();
            Ui.Reset();
            return file;
        }

        /// <summary>Presses «Открыть» of the shown window, types the file's name into the file dialog and clicks its «Open».</summary>
        static void Choose(rr::CYVANO.Spr01LoadSpr form, string path)
        {
            // The file name is given before btnOpen is pressed, because the press opens the file
            // dialog.
            Ui.FileDialog(path);
            Ui.Press(form, "btnOpen");
        }

        /// <summary>
        /// files holds name and content pairs: each even index is a file name and the following
        /// entry is its text. bsdtar writes a zip whatever the archive's extension, so a name
        /// ending in .EXE still holds a zip.
        /// </summary>
        static string Archive(string name, params string[] files)
        {
            string dir = Path.Combine(Path.GetTempPath(), "rrtests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string list = "";
            for (int i = 0; i < files.Length; i += 2)
            {
                File.WriteAllText(Path.Combine(dir, files[i]), files[i + 1]);
                list += " " + files[i];
            }
            string archive = Path.Combine(dir, name);
            using (Process p = Process.Start(new ProcessStartInfo("bsdtar", "-a -cf " + archive + " --format zip -C " + dir + list) { UseShellExecute = false }))
                p.WaitForExit();
            return archive;
        }

        [Fact]
        public void ImportOfAnArchiveFillsTheDictionariesAndAsksForTheMainRecord()
        {
            string file = Open();
            // The asserts below show which dictionary each numbered file fills. 01 is glava, 02
            // razdel, 33 statia, 14 KOSGU, 27 the statia hierarchy, 37 SBP and 34 the public BA
            // codes. Glava 102 is marked D, so two 'W' rows remain.
            string archive = Archive("092091S0001.EXE",
                "09209101.txt", "101|Министерство примера|Минпример|W|01.01.2014|\n102|Старое|Старое|D|01.01.2013|\n103|Агентство|Агентство|W|01.01.2014|\n",
                "09209102.txt", "0100|Общегосударственные вопросы|Общегос.|W|01.01.2014|\n0102|Функционирование|Функц.|W|01.01.2014|\n0103|Законодательные органы|Законод.|W|01.01.2014|\n",
                "09209133.txt", "0010000|Руководство|Руков.|W|01.01.2014|\n",
                "09209114.txt", "200|Y|000|\n220|Y|200|\n226|N|220|S\n227|N|220|\n",
                "09209127.txt", "0010000|N|0000000\n0000000|Y|\n",
                "09209137.txt", "101|Министерство примера|Минпример|W|01.01.2014|\n",
                "09209134.txt", "10101020010000244|Публичное|Публ.|W|01.01.2014|31.12.2014\n");
            var form = new rr::CYVANO.Spr01LoadSpr();
            form.Show();
            Choose(form, archive);
            // After the load, the import asks for the main record. Closing that dialog without
            // saving leaves SPR_GLAVA_MAIN with no rows.
            Ui.When<rr::CYVANO.Spr07AGlavaMain>(f => Ui.Press(f, "btnClose"));
            Ui.Press(form, "btnLoad");

            Assert.Equal(2L, Db.Scalar(file, "SELECT COUNT(*) FROM KLK_GLAVA WHERE SIGN_DELETE = 'W'"));
            Assert.Equal(3L, Db.Scalar(file, "SELECT COUNT(*) FROM KLK_RAZDEL"));
            Assert.Equal("Руководство", Db.Scalar(file, "SELECT F_NAME_STATIA FROM KLK_STATIA WHERE CODE_STATIA = '0010000'"));
            Assert.Equal("S", Db.Scalar(file, "SELECT SIGN_SVOD FROM SPR_KOSGU WHERE CODE_KOSGU = '226'"));
            Assert.Equal("0000000", Db.Scalar(file, "SELECT CODE_STATIA_H FROM SPR_STATIA WHERE CODE_STATIA = '0010000'"));
            Assert.Equal(1L, Db.Scalar(file, "SELECT COUNT(*) FROM KLK_SBP"));
            // The public BA code 10101020010000244 is split into glava 101, razdel 0102, statia
            // 0010000 and vid 244.
            Assert.Equal("0010000", Db.Scalar(file, "SELECT CODE_STATIA FROM KLK_PUB_BA WHERE CODE_GLAVA = '101' AND CODE_RAZDEL = '0102' AND CODE_VID = '244'"));
            string log = Ui.Get<TextBox>(form, "TbError").Text;
            // The log lines must match the window's text letter for letter.
            Assert.Contains("Справочник КОСГУ обработан. Загружено - 4 записей", log);
            Assert.Contains("Cправочник целевых статей обработан. Загружено - 2 записей", log);
            Assert.Contains("Обработка справочников завершена!", Ui.Messages);
            Assert.Equal(0L, Db.Scalar(file, "SELECT COUNT(*) FROM SPR_GLAVA_MAIN"));
            Ui.Press(form, "btnClose");
        }

        [Theory]
        [InlineData("092091S0001.ZIP")]
        [InlineData("09209100001.EXE")]
        public void ImportRefusesAFileOfAnotherNameOrKind(string name)
        {
            Open();
            var form = new rr::CYVANO.Spr01LoadSpr();
            form.Show();
            // Both an archive with a .ZIP extension and a name without the S are refused as soon
            // as they are opened, with this message alone.
            Choose(form, Archive(name, "09209101.txt", "101|Министерство примера|Минпример|W|01.01.2014|\n"));
            Assert.Equal(new[] { "Не верно выбран файл!" }, Ui.Messages);
            Ui.Press(form, "btnClose");
        }

        [Fact]
        public void MainRecordIsSavedAndShownInTheTitle()
        {
            string file = Open();
            Db.Scalar(file, "INSERT INTO KLK_GLAVA (CODE_GLAVA, F_NAME_GLAVA, S_NAME_GLAVA, SIGN_DELETE, DATE_LOAD) VALUES ('101', 'Министерство примера', 'Минпример', 'W', '2014-01-01 00:00:00'), ('103', 'Агентство', 'Агентство', 'W', '2014-01-01 00:00:00')");
            Db.Scalar(file, "INSERT INTO SPR_TOFK (CODE_TOFK, S_NAME_TOFK, F_NAME_TOFK) VALUES ('9500', 'ТОФК', 'Управление')");
            Ui.When<rr::CYVANO.Spr07AGlavaMain>(f =>
            {
                // Index 1 picks glava 103, as the stored row shows. ID_TOFK_BP_VAL stays 0 because
                // its list is left untouched.
                Ui.Get<ComboBox>(f, "cbGlava").SelectedIndex = 1;
                Ui.Get<ComboBox>(f, "cbTofkGrbs").SelectedIndex = 1;
                Ui.Get<TextBox>(f, "tbAccount").Text = "03951000010";
                Ui.Press(f, "btnSave");
            });
            using (var f = new rr::CYVANO.Spr07AGlavaMain()) f.ShowDialog();
            // the import window closes: the main window's title follows
            var main = new FStart();
            Ui.When<rr::CYVANO.Spr01LoadSpr>(f => Ui.Press(f, "btnClose"));
            Ui.Menu(main, "загрузкаСправочниковИзМФРФToolStripMenuItem");

            Assert.Equal("103|1|0|03951000010", Db.Scalar(file, "SELECT CODE_GLAVA || '|' || ID_TOFK_GRBS || '|' || ID_TOFK_BP_VAL || '|' || NUM_ACCOUNT_R FROM SPR_GLAVA_MAIN"));
            Assert.Equal("ГРС_СПРАВКИ_2009 ( 103-Агентство )", main.Text);
            main.Dispose();
        }

        [Fact]
        public void ChosenSbpIsKept()
        {
            string file = Open();
            Db.Scalar(file, "INSERT INTO KLK_GLAVA (CODE_GLAVA, F_NAME_GLAVA, S_NAME_GLAVA, SIGN_DELETE, DATE_LOAD) VALUES ('101', 'Министерство примера', 'Минпример', 'W', '2014-01-01 00:00:00')");
            Db.Scalar(file, "INSERT INTO SPR_GLAVA_MAIN (DATE_LOAD, CODE_GLAVA, ID_TOFK_GRBS, ID_TOFK_BP_VAL, NUM_ACCOUNT_R) VALUES ('2014-01-01 00:00:00', '101', 0, 0, '')");
            Db.Scalar(file, "INSERT INTO KLK_SBP (CODE_SBP, F_NAME_SBP, S_NAME_SBP, SIGN_DELETE, DATE_LOAD) VALUES ('101', 'Первый', 'Первый', 'W', '2014-01-01 00:00:00'), ('102', 'Второй', 'Второй', 'W', '2014-01-01 00:00:00')");
            FStart.GGlava.ZagrGlava();
            rr::CYVANO.CollectionSpr.FillListSpr();
            var main = new FStart();
            Ui.When<rr::RR.Frm_Spr>(f =>
            {
                // Index 1 in the SBP list is 102. A second ZagrGlava call confirms that the choice
                // was stored and not only held in memory.
                Ui.Get<ListView>(f, "lvSpr").Items[1].Selected = true;
                Ui.Press(f, "btnOk");
            });
            Ui.Menu(main, "субъектБюджетногоЛанированияToolStripMenuItem");

            Assert.Equal("102", Db.Scalar(file, "SELECT CODE_SBP FROM SPR_GLAVA_MAIN"));
            FStart.GGlava.ZagrGlava();
            Assert.Equal("102", FStart.GGlava._Code_SBP);
            main.Dispose();
        }

        [Fact]
        public void ExtraBkIsAddedChangedAndDeleted()
        {
            string file = Open();
            Db.Scalar(file, "INSERT INTO KLK_GLAVA (CODE_GLAVA, F_NAME_GLAVA, S_NAME_GLAVA, SIGN_DELETE, DATE_LOAD) VALUES ('101', 'Министерство примера', 'Минпример', 'W', '2014-01-01 00:00:00')");
            Db.Scalar(file, "INSERT INTO SPR_GLAVA_MAIN (DATE_LOAD, CODE_GLAVA, ID_TOFK_GRBS, ID_TOFK_BP_VAL, NUM_ACCOUNT_R) VALUES ('2014-01-01 00:00:00', '101', 0, 0, '')");
            FStart.GGlava.ZagrGlava();
            rr::RR.Dop_BK.Add_Table_KLK_DOP_BK();
            var f = new rr::CYVANO.Frm_DopBK();
            f.Show();
            var lv = Ui.Get<ListView>(f, "lV_BK");
            // each field is typed anew, as a user retypes it (a changed text enables «Добавить»)
            Action<string, string, string, string> type = (rd, cs, vr, kosgu) =>
            {
                string[] codes = { rd, cs, vr, kosgu }, boxes = { "cB_RdPodr", "cB_CS", "cB_VR", "cB_KOSGU" };
                // Each combo is cleared before its text is set, so every field sees a change even
                // when the same code is typed again.
                for (int i = 0; i < 4; i++) { Ui.Get<ComboBox>(f, boxes[i]).Text = ""; Ui.Get<ComboBox>(f, boxes[i]).Text = codes[i]; }
            };

            type("0102", "0010000", "244", "226");
            Ui.Press(f, "btn_Add");
            type("0102", "0010000", "244", "226");
            Ui.Press(f, "btn_Add");
            // The second identical add is refused, and KLK_DOP_BK keeps its single row.
            Assert.Equal(new[] { "Такой набор дополнительной БК уже существует" }, Ui.Messages);
            Assert.Equal("101 0102 0010000 244 226", Db.Scalar(file, "SELECT CODE_GLAVA || ' ' || CODE_RAZDEL || ' ' || CODE_STATIA || ' ' || CODE_VID || ' ' || CODE_KOSGU FROM KLK_DOP_BK"));

            lv.Items[0].Selected = true;
            Ui.Get<ComboBox>(f, "cB_KOSGU").Text = "225";
            Ui.Press(f, "btn_Update");
            Assert.Equal("225", Db.Scalar(file, "SELECT CODE_KOSGU FROM KLK_DOP_BK"));
            // Update changes KOSGU both in the table and in the list's fourth column.
            Assert.Equal("225", lv.Items[0].SubItems[3].Text);

            lv.Items[0].Selected = true;
            Ui.Get<ComboBox>(f, "cB_VR").Text = "111";                  // an edited field does not change the row deleted
            // Delete removes the selected row as it is stored, whatever the edited fields hold.
            Ui.Press(f, "btn_Delete");
            Assert.Equal(0L, Db.Scalar(file, "SELECT COUNT(*) FROM KLK_DOP_BK"));
            Assert.Empty(lv.Items);
            f.Close();
        }
    }
}
