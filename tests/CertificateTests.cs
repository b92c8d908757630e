/*
 * Tests for the certificates of Appendix 5 and Appendix 14. Each test builds a new SQLite database
 * with Open, sets FStart's static connection to it, and seeds certificates through the same Write
 * the editors use. It then drives the list form, the editors and the signer dialog, and checks the
 * stored rows, statuses and messages. A dialog's callback is registered with Ui.When before the
 * button that opens it is pressed. Answer closes any dialog that its callback leaves open, so the
 * test goes on. FStart, the relation list and the file field are static, so every test starts with
 * Open.
 */
extern alias rr;
extern alias sh;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Mono.Data.Sqlite;
using Xunit;
using RR = rr::RR;
using CY = rr::CYVANO;

namespace Tests
{
    /// <summary>
    /// Справки по Приложениям № 5 и № 14: список (Frm_ListSpravki), редакторы, согласование.
    /// </summary>
    public class CertificateTests
    {
        /// <summary>
        /// Path of the current test's database. Open sets it, and Exec and Val read it. Because it
        /// is static, each Open call replaces it for the whole class.
        /// </summary>
        static string file;

        /// <summary>
        /// Builds one INSERT for table KLK_t, whose columns all follow the pattern CODE_t,
        /// F_NAME_t, S_NAME_t. The full and short names get the same text, and each row is marked
        /// 'W' and dated 2014-01-01. Example: Klk("DEP", "01", "Департамент") gives INSERT INTO
        /// KLK_DEP (CODE_DEP, F_NAME_DEP, S_NAME_DEP, …) VALUES ('01', 'Департамент',
        /// 'Департамент', 'W', …).
        /// </summary>
        static string Klk(string t, string code, string name)
        {
            return "INSERT INTO KLK_" + t + " (CODE_" + t + ", F_NAME_" + t + ", S_NAME_" + t + ", SIGN_DELETE, DATE_LOAD) VALUES ('" + code + "','" + name + "','" + name + "','W','2014-01-01 00:00:00');";
        }

        /// <summary>
        /// Each call opens and closes its own SQLite connection on file. Callers join several
        /// statements with semicolons into one text, and all of them run in this one call.
        /// </summary>
        static void Exec(string sql)
        {
            using (var con = new SqliteConnection("Data Source=" + file))
            {
                con.Open();
                using (var cmd = con.CreateCommand()) { cmd.CommandText = sql; cmd.ExecuteNonQuery(); }
            }
        }

        /// <summary>
        /// Returns the first column of the first row. COUNT and integer columns come back as long,
        /// which is why the asserts compare with 0L and 1L. A || concatenation comes back as a
        /// string.
        /// </summary>
        static object Val(string sql) { return Db.Scalar(file, sql); }

        /// <summary>A new database with the dictionaries a certificate needs, opened as RR opens it.</summary>
        static void Open()
        {
            Ui.Reset();
            // A new file in a new temporary folder, created from 003_RR/dbSPR.sql, so earlier
            // tests leave no rows behind.
            file = Db.NewFile();
            // Inserts the dictionary rows a certificate refers to. These are glava 123, department
            // 01, kinds of change 082 and 100, razdel 0106, statia 0010000, vid 200 and 244, KOSGU
            // 226 and one source code. CODE_SBP is added to SPR_GLAVA_MAIN before the main-record
            // insert, because that insert names the column. Only user 1 gets a phone number; the
            // unload-refusal test clears it on GUser.
            Exec(Klk("GLAVA", "123", "Министерство") + Klk("DEP", "01", "Департамент") + Klk("VIDIZM", "082", "Перераспределение")
                + Klk("VIDIZM", "100", "Изменение") + Klk("QUESTION", "301", "Вопрос") + Klk("RAZDEL", "0106", "Финансовые органы")
                + Klk("STATIA", "0010000", "Руководство") + Klk("VID", "200", "Закупка") + Klk("VID", "244", "Прочая закупка")
                + Klk("KOSGU", "226", "Прочие услуги") + Klk("IST", "01050201010000510", "Остатки")
                + "ALTER TABLE SPR_GLAVA_MAIN ADD COLUMN CODE_SBP VARCHAR(3);"
                + "INSERT INTO SPR_GLAVA_MAIN (DATE_LOAD, CODE_GLAVA, ID_TOFK_GRBS, ID_TOFK_BP_VAL, NUM_ACCOUNT_R, CODE_SBP) VALUES ('2014-01-01 00:00:00','123',0,0,'','01');"
                + "INSERT INTO SPR_STATIA VALUES ('0010000','N','');INSERT INTO SPR_KOSGU VALUES ('226','N','220','S');INSERT INTO SPR_IST VALUES ('01050201010000510','N','');"
                + "INSERT INTO SPR_POST VALUES (1,'Главный специалист');INSERT INTO SPR_POST VALUES (2,'Начальник отдела');INSERT INTO SPR_POST VALUES (3,'Директор');"
                + "INSERT INTO SPR_USER VALUES (1,'Иванов И.И.','123-45-67',1);INSERT INTO SPR_USER VALUES (2,'Петров П.П.','',2);INSERT INTO SPR_USER VALUES (3,'Сидоров С.С.','',3);");
            // Db.ConnectStr gives a Jet OLE DB string for the file. The OleDbConnection type
            // opened here comes from the rr assembly. The tests read directly from SQLite the rows
            // that RR writes through this connection.
            string cs = Db.ConnectStr(file);
            RR.FStart.Gds._ConnectStr = cs;
            RR.FStart.Gds._OleCon2007 = new rr::System.Data.OleDb.OleDbConnection(cs);
            RR.FStart.Gds._OleCon2007.Open();
            // These calls run only after the shared connection is open. The SBP and GPRG rows are
            // inserted after them, into the tables they add.
            RR.SprBD.Add_Table_KLK_GPRG();
            RR.SprBD.Add_Table_KLK_SBP();
            RR.SprBD.Add_Table_SPRAVKA_14_INFO();
            Exec(Klk("SBP", "01", "СБП") + Klk("GPRG", "39", "Госпрограмма"));
            // User 1 becomes the current user. The edit lock stores this id (1), and the unloaded
            // XML's FIO comes from this user's row.
            RR.FStart.GUser = new RR.ClUser { _Id_user = 1 };
            RR.FStart.GUser.FindLog();
            // Loads the main record inserted above (glava 123, SBP 01). The Appendix 14 editor
            // test reads the SBP back as GGlava._Code_SBP.
            RR.FStart.GGlava.ZagrGlava();
            RR.FStart.ReadMenuSpravki = new ToolStripMenuItem();
            RR.TypeServer.TYPE_SERVER = "1";
            CY.CollectionSpr.FillListSpr();
            // _Relation is static, so it is cleared before being refilled from RelationTxt. Each
            // line becomes a '|'-split array. The kind-100 test takes element 1 of the row whose
            // element 0 is "100" as its basis text.
            RR.Realationship._Relation.Clear();
            foreach (string s in File.ReadAllLines(Path.Combine(Db.Root, "003_RR", "RelationTxt"))) RR.Realationship._Relation.Add(s.Split('|'));
        }

        /// <summary>
        /// A row under glava 123, razdel 0106 and statia 0010000 that carries only the first-year
        /// sum. An empty KOSGU is passed for Appendix 5 BA rows.
        /// </summary>
        static RR.Class_Spravka_Data_R Row(string vid, string kosgu, decimal sum)
        {
            return new RR.Class_Spravka_Data_R { CODE_GLAVA = "123", CODE_RAZDEL = "0106", CODE_STATIA = "0010000", CODE_VID = vid, CODE_KOSGU = kosgu, SUM_YEAR1 = sum };
        }

        /// <summary>A certificate saved as the editor saves it, then set to the given status.</summary>
        static int Seed(int type, int status = 1)
        {
            int id;
            if (type == 5)
            {
                RR.Spravka_5.Create();
                var s = RR.Spravka_5.CurrentSpravka;
                s.CURRENT_YEAR = 2014; s.CODE_DEP = "01"; s.CODE_VIDIZM = "082"; s.OSNOVANIE = "пункт 3 статьи 217";
                s.ListDataBA = new List<RR.Class_Spravka_Data_R> { Row("200", "", 100.5m) };
                s.ListDataLBO = new List<RR.Class_Spravka_Data_R> { Row("244", "226", 50.4m) };
                s.BA_ITOGO_YEAR1 = 100.5m; s.LBO_ITOGO_YEAR1 = 50.4m;
                // A failed Write stops the test here, before any status is forced.
                Assert.True(s.Write());
                id = s.ID_SPRAVKA;
            }
            else
            {
                RR.Spravka_14.Create("01");
                var s = RR.Spravka_14.CurrentSpravka;
                s.CURRENT_YEAR = 2014; s.CODE_DEP = "01"; s.CODE_VIDIZM = "082"; s.CODE_GPRG = "39"; s.OSNOVANIE = "пункт 3 статьи 217";
                s.ListDataPart_I = new List<RR.Class_Spravka_Data_R> { Row("244", "226", 100.5m) };
                s.ListDataPart_II = new List<RR.Class_Spravka_Data_IST> { new RR.Class_Spravka_Data_IST { CODE_GLAVA = "123", CODE_IST = "01050201010000510", SUM_YEAR1 = -100.5m } };
                s.BA_ITOGO_YEAR1 = 100.5m; s.IST_ITOGO_YEAR1 = -100.5m;
                Assert.True(s.Write());
                id = s.ID_SPRAVKA;
            }
            // Forces the status the test needs and clears ID_USER_LOCK, so that later lock checks
            // start from an unlocked row. Seed's first call gets certificate number 1 and its
            // second call number 2, and the delete test selects rows by these numbers.
            Exec("UPDATE SPRAVKA_" + type + "_INFO SET ID_STATUS = " + status + ", ID_USER_LOCK = NULL WHERE ID_SPRAVKA = " + id);
            return id;
        }

        static int Status(int type, int id) { return Convert.ToInt32(Val("SELECT ID_STATUS FROM SPRAVKA_" + type + "_INFO WHERE ID_SPRAVKA = " + id)); }

        /// <summary>
        /// The five status filters of the list. Each string must match the form's control name
        /// exactly as written here.
        /// </summary>
        static readonly string[] Filters = { "checkDraft", "checkConform", "checkUnload", "checkConfirm", "checkАnnual" };

        /// <summary>The list of the appendix as the menu opens it, showing every status, with all its rows selected.</summary>
        static RR.Frm_ListSpravki List(int type)
        {
            // LoadForm shows only drafts by default (see the filter test). Checking every filter
            // makes certificates of every status appear, and then all of them are selected.
            var f = new RR.Frm_ListSpravki();
            f.LoadForm(type, new ToolStripStatusLabel());
            foreach (string c in Filters) Ui.Get<CheckBox>(f, c).Checked = true;
            SelectAll(f);
            return f;
        }

        static void SelectAll(Form f) { Select(f, null); }

        static void Select(Form f, string num)
        {
            // With num null every row is selected. Otherwise only rows whose first column equals
            // num stay selected, and all other rows are deselected.
            foreach (ListViewItem it in Ui.Get<ListView>(f, "lvSpr").Items) it.Selected = num == null || it.Text == num;
        }

        /// <summary>Presses a dialog's button; a dialog that it left open is closed, so that the test fails instead of waiting.</summary>
        static bool Answer(Form f, string button)
        {
            // Passing null for button only checks the result of an action taken before, such as a
            // double-click. True means DialogResult was set. Otherwise the dialog is closed and
            // false is returned, so the modal call that opened it returns.
            if (button != null) Ui.Press(f, button);
            if (f.DialogResult != DialogResult.None) return true;
            f.Close();
            return false;
        }

        [Theory]
        [InlineData(5)]
        [InlineData(14)]
        public void AgreeingStoresBothSignersAndMovesDraftToAgreed(int type)
        {
            Open();
            int id = Seed(type);
            var list = List(type);
            // In the people lists, index 1 gives the second user and index 2 the third, as the
            // stored result below shows.
            Ui.When<RR.Frm_SpravkaConform>(f =>
            {
                Ui.Get<ComboBox>(f, "cmbChief").SelectedIndex = 1;
                Ui.Get<ComboBox>(f, "cmbMainChief").SelectedIndex = 2;
                Answer(f, "btnOk");
            });
            Ui.Press(list, "btnConform");
            list.Close();
            // Agreeing moves the certificate from status 1 to status 2. The asserted string shows
            // the name and post of each chosen signer, in the order chief then main chief.
            Assert.Equal(2, Status(type, id));
            Assert.Equal("Петров П.П.|Начальник отдела|Сидоров С.С.|Директор",
                Val("SELECT FIO_CHIEF || '|' || POST_CHIEF || '|' || FIO_MAIN_CHIEF || '|' || POST_MAIN_CHIEF FROM SPRAVKA_" + type + "_INFO"));
        }

        [Fact]
        public void SignerDialogAsksForMainChiefOnlyAndGivesNothingOnCancel()
        {
            Open();
            var only = new RR.Frm_SpravkaConform();
            Ui.When<RR.Frm_SpravkaConform>(f =>
            {
                Assert.False(Ui.Get<ComboBox>(f, "cmbChief").Enabled);
                Ui.Get<ComboBox>(f, "cmbMainChief").SelectedIndex = 2;
                Answer(f, "btnOk");
            });
            // FormLoad(false) disables the chief list and hands back the chosen people through
            // Tag. The chief fields stay empty strings.
            only.FormLoad(false);
            var pl = (RR.SpravkaConform_PodLica)only.Tag;
            Assert.Equal(new[] { "", "", "Сидоров С.С.", "Директор" }, new[] { pl.FIO_CHIEF, pl.POST_CHIEF, pl.FIO_MAIN_CHIEF, pl.POST_MAIN_CHIEF });

            var cancelled = new RR.Frm_SpravkaConform();
            bool closed = false;
            Ui.When<RR.Frm_SpravkaConform>(f => { Ui.Get<ComboBox>(f, "cmbMainChief").SelectedIndex = 2; closed = Answer(f, "btnCancel"); });
            // With Cancel the dialog does close, since Answer returns true, but Tag stays null.
            cancelled.FormLoad(true);
            Assert.True(closed);
            Assert.Null(cancelled.Tag);
        }

        [Theory]
        [InlineData(5, "05")]
        [InlineData(14, "14")]
        public void UnloadWritesTheNamedXmlWithItsControlSumAndNumbersTheDaysFiles(int type, string suffix)
        {
            Open();
            // Status 2 is the state from which unload is allowed. A successful unload moves it to
            // 3.
            int id = Seed(type, 2);
            string dir = Path.Combine(Path.GetDirectoryName(file), "out");
            Directory.CreateDirectory(dir);
            var list = List(type);
            Ui.FileDialog(Path.Combine(dir, "x"));
            // Unload is pressed twice. The rows are selected again between the presses, because
            // actions work on the selected rows. The two files of the same day are expected under
            // the running numbers 001 and 011.
            Ui.Press(list, "btnUnload");
            SelectAll(list);
            Ui.FileDialog(Path.Combine(dir, "x"));
            Ui.Press(list, "btnUnload");
            list.Close();

            // The file name is built from 123 and 01 of the seeded data, today's date as yyMMdd,
            // the running number and the appendix suffix. Example for Appendix 5: 12301 + yyMMdd +
            // 001 + 05 + .xml.
            string name = "12301" + DateTime.Now.ToString("yyMMdd");
            string xml = File.ReadAllText(dir + "\\" + name + "001" + suffix + ".xml", Encoding.GetEncoding(1251));
            Assert.True(File.Exists(dir + "\\" + name + "011" + suffix + ".xml"));
            int ks = type == 5 ? new RR.Class_Spravka_5 { ID_SPRAVKA = id }.MakeKsSpravka() : new RR.Class_Spravka_14 { ID_SPRAVKA = id }.MakeKsSpravka();
            // KONTR_SUM holds the CRC16 of MakeKsSpravka's number written as decimal text. The
            // same number is computed here from a bare object that carries only the id.
            Assert.Contains("<KONTR_SUM>" + sh::ElPacketAnswer.Cls_CRC16.CalcCRC16(ks.ToString()) + "</KONTR_SUM>", xml);
            Assert.Contains("<SUM_GOD>1005</SUM_GOD>", xml);
            Assert.Contains("<FIO>Иванов И.И.</FIO>", xml);
            Assert.Equal(3, Status(type, id));
        }

        [Fact]
        public void UnloadIsRefusedWithoutTheExecutorsPhone()
        {
            Open();
            int id = Seed(5, 2);
            // Clears the phone only on the in-memory user. The database row is left unchanged, and
            // the status stays 2.
            RR.FStart.GUser._Num_Phone = "";
            var list = List(5);
            Ui.Press(list, "btnUnload");
            list.Close();
            Assert.Contains("В справочнике сотрудников не указан номер телефона исполнителя! Формирование невозможно!", Ui.Messages);
            Assert.Equal(2, Status(5, id));
        }

        [Theory]
        [InlineData(5)]
        [InlineData(14)]
        public void ConfirmAnnulAndReturnToDraftFollowTheStatusRules(int type)
        {
            Open();
            int id = Seed(type, 3);
            // A chief's name is set so that returning to draft can be seen to clear it at the end.
            Exec("UPDATE SPRAVKA_" + type + "_INFO SET FIO_CHIEF = 'Петров П.П.'");
            var list = List(type);
            // Status path: 3 becomes 4 on confirm, 4 becomes 5 on annul, and 5 returns to 4 on
            // confirm again. The rows are reselected before each press.
            Ui.Press(list, "btnConfirm");
            Assert.Equal(4, Status(type, id));
            SelectAll(list);
            Ui.Press(list, "btnAnnual");
            Assert.Equal(5, Status(type, id));
            SelectAll(list);
            Ui.Press(list, "btnConfirm");
            Assert.Equal(4, Status(type, id));

            // The row's status is changed behind the list. The refusal shows that annul checks the
            // stored status, not the status shown in the list.
            Exec("UPDATE SPRAVKA_" + type + "_INFO SET ID_STATUS = 1");      // changed meanwhile elsewhere
            SelectAll(list);
            Ui.Press(list, "btnAnnual");
            Assert.Equal(1, Status(type, id));
            Assert.Contains("Операция невозможна, т.к. справка № 1 находиться в статусе <<Черновик>>!", Ui.Messages);

            Exec("UPDATE SPRAVKA_" + type + "_INFO SET ID_STATUS = 5");
            Ui.Get<CheckBox>(list, "checkDraft").Checked = false;          // the list shown anew
            SelectAll(list);
            // From status 5, return-to-draft sets status 1 and empties FIO_CHIEF.
            Ui.Press(list, "btnRespond");
            list.Close();
            Assert.Equal(1, Status(type, id));
            Assert.Equal("", Val("SELECT FIO_CHIEF FROM SPRAVKA_" + type + "_INFO"));
        }

        [Theory]
        [InlineData(5)]
        [InlineData(14)]
        public void OnlyDraftsAreDeletedWithTheirRows(int type)
        {
            Open();
            int draft = Seed(type);
            Seed(type, 2);
            var list = List(type);
            Select(list, "2");
            // With a non-draft selected, Delete is disabled.
            Assert.False(Ui.Get<Button>(list, "btnDelete").Enabled);
            Select(list, "1");
            Ui.Press(list, "btnDelete");
            list.Close();
            Assert.Equal("2", Val("SELECT GROUP_CONCAT(NUM_SPRAVKA) FROM SPRAVKA_" + type + "_INFO").ToString());
            // The deleted draft leaves no rows in ROW_BA or ROW_IST, nor in ROW_LBO for Appendix
            // 5. Appendix 14 has no LBO table, so that term is added only for type 5.
            Assert.Equal(0L, Val("SELECT (SELECT COUNT(*) FROM SPRAVKA_" + type + "_ROW_BA WHERE ID_SPRAVKA = " + draft + ") + (SELECT COUNT(*) FROM SPRAVKA_" + type + "_ROW_IST WHERE ID_SPRAVKA = " + draft + ")"
                + (type == 5 ? " + (SELECT COUNT(*) FROM SPRAVKA_5_ROW_LBO WHERE ID_SPRAVKA = " + draft + ")" : "")));
        }

        [Theory]
        [InlineData(5)]
        [InlineData(14)]
        public void TheListShowsTheCheckedStatusesOnly(int type)
        {
            Open();
            Seed(type);
            Seed(type, 2);
            var list = new RR.Frm_ListSpravki();
            list.LoadForm(type, new ToolStripStatusLabel());
            var lv = Ui.Get<ListView>(list, "lvSpr");
            // Before any box is touched, only draft number 1 is listed.
            Assert.Equal(new[] { "1" }, lv.Items.Cast<ListViewItem>().Select(i => i.Text));
            Ui.Get<CheckBox>(list, "checkConform").Checked = true;
            Ui.Get<CheckBox>(list, "checkDraft").Checked = false;
            // Changing the checkboxes refreshes the list on its own, with no LoadForm call.
            Assert.Equal(new[] { "2" }, lv.Items.Cast<ListViewItem>().Select(i => i.Text));
            list.Close();
        }

        [Theory]
        [InlineData(5, "REP_SPR_5_BA_LBO")]
        [InlineData(14, "REP_SPR_14_Part_II")]
        public void PrintPreviewShowsTheRowsTheirSumsAndTheControlNumber(int type, string template)
        {
            Open();
            int id = Seed(type);
            var list = List(type);
            string shown = Ui.Preview(() => Ui.Press(list, "btnPrint"));
            // The control number is recomputed from the certificate as read back, and must appear
            // in the preview along with the row's sum and KOSGU.
            int ks = type == 5 ? RR.Spravka_5.Read(id).MakeKsSpravka() : RR.Spravka_14.Read(id).MakeKsSpravka();
            Assert.Contains(template, shown);
            Assert.Contains("100.5", shown);
            Assert.Contains("226", shown);
            Assert.Contains(ks.ToString(), shown);
        }

        static void OnEditor(int type, Action<Form> act)
        {
            // Chooses which editor form type the callback waits for: 5 or, for any other type, 14.
            if (type == 5) Ui.When<RR.Frm_CreateSpravka_5>(act); else Ui.When<RR.Frm_CreateSpravka_14>(act);
        }

        [Theory]
        [InlineData(5)]
        [InlineData(14)]
        public void ViewIsReadOnlyAndEditLocksTheCertificateWhileOpen(int type)
        {
            Open();
            int id = Seed(type);
            string lockSql = "SELECT COALESCE(ID_USER_LOCK, 0) FROM SPRAVKA_" + type + "_INFO";
            var list = List(type);
            bool canSave = true;
            object lockWhileViewed = null, lockWhileEdited = null;
            // BeginInvoke queues Close, so the editor closes after the callback returns rather
            // than inside it. Viewing disables Save and leaves the lock at 0.
            OnEditor(type, f => { canSave = Ui.Get<Button>(f, "btnSave").Enabled; lockWhileViewed = Val(lockSql); f.BeginInvoke(new Action(f.Close)); });
            Ui.Press(list, "btnView");
            SelectAll(list);
            OnEditor(type, f => { lockWhileEdited = Val(lockSql); f.BeginInvoke(new Action(f.Close)); });
            // Editing sets the lock to the current user's id (1) while the editor is open. Closing
            // the editor releases it to 0.
            Ui.Press(list, "btnEdit");
            Assert.False(canSave);
            Assert.Equal(0L, lockWhileViewed);
            Assert.Equal(1L, lockWhileEdited);
            Assert.Equal(0L, Val(lockSql));

            // A second user is refused while the first one edits.
            Exec("UPDATE SPRAVKA_" + type + "_INFO SET ID_USER_LOCK = 2");
            bool opened = false;
            OnEditor(type, f => { opened = true; f.BeginInvoke(new Action(f.Close)); });
            SelectAll(list);
            Ui.Press(list, "btnEdit");
            list.Close();
            Assert.False(opened);
            Assert.Contains("Документ заблокирован пользователем - Петров П.П.", Ui.Messages);
            Assert.Equal(2L, Val(lockSql));
        }

        static RR.Frm_CreateSpravka_5 Editor5()
        {
            var f = new RR.Frm_CreateSpravka_5();
            // Show, not ShowDialog, so the test can set the controls directly. The caller first
            // runs Spravka_5.Create, or fills CurrentSpravka, which the editor shows.
            f.Show();
            return f;
        }

        /// <summary>Presses the editor's button and picks the dictionary row with OK, or by double-clicking it.</summary>
        static void Pick(Form f, string button, int item, bool doubleClick = false)
        {
            Ui.When<RR.Frm_Spr>(s =>
            {
                var lv = Ui.Get<ListView>(s, "lvSpr");
                // After a double-click, Answer gets no button and only checks that the dialog
                // closed.
                if (doubleClick) { Ui.DoubleClick(lv, item); Answer(s, null); }
                else { lv.Items[item].Selected = true; Answer(s, "btnOk"); }
            });
            Ui.Press(f, button);
        }

        /// <summary>Types into a text box: its text, then the key-up of the last key.</summary>
        static void Type(Form f, string box, string text)
        {
            var t = Ui.Get<TextBox>(f, box);
            t.Text = text;
            // Setting Text raises no key events. Control.OnKeyUp is protected, so it is invoked
            // through reflection with a KeyEventArgs for D4.
            typeof(Control).GetMethod("OnKeyUp", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(t, new object[] { new KeyEventArgs(Keys.D4) });
        }

        static void Choose(Form f, string combo, string text)
        {
            var c = Ui.Get<ComboBox>(f, combo);
            // FindString returns the first item that starts with text, or −1 when none does. An
            // index of −1 leaves nothing selected.
            c.SelectedIndex = c.FindString(text);
        }

        [Fact]
        public void Appendix5EditorSavesBaAndLboRowsOnlyForTheYear2014()
        {
            Open();
            RR.Spravka_5.Create();
            var f = Editor5();
            // labelSost names the first missing field: first the department, and after the kind of
            // change is picked, the basis.
            Assert.Equal("Не введен Департамент!", Ui.Get<Label>(f, "labelSost").Text);
            Pick(f, "btnDep", 0);
            Pick(f, "btnVidIzm", 0, true);
            Assert.StartsWith("статьи 217 Бюджетного кодекса", Ui.Get<TextBox>(f, "txtOsn").Text);
            Assert.Equal("Не корректно введено Основание для внесения изменений!", Ui.Get<Label>(f, "labelSost").Text);
            Ui.Get<TextBox>(f, "txtPartChange").Text = "3";
            Ui.Get<TextBox>(f, "txtNumOsn").Text = "15-07/123";
            Ui.Get<CheckBox>(f, "checkNewBK_BA").Checked = true;
            Choose(f, "cmbNewRdPr_BA", "0106");
            Choose(f, "cmbNewCS_BA", "0010000");
            Choose(f, "cmbNewVR_BA", "200");
            Type(f, "txtSummBA1", "100.5");
            Ui.Press(f, "btnAddBA");
            Ui.Get<TabControl>(f, "tabControl").SelectedIndex = 1;
            Ui.Get<CheckBox>(f, "checkNewBK_LBO").Checked = true;
            Choose(f, "cmbNewRdPr_LBO", "0106");
            Choose(f, "cmbNewCS_LBO", "0010000");
            Choose(f, "cmbNewVR_LBO", "244");
            Choose(f, "cmbNewKOSGU_LBO", "226");
            Type(f, "txtSummLBO1", "50.4");
            Ui.Press(f, "btnAddLBO");
            Assert.True(Ui.Get<Button>(f, "btnSave").Enabled);

            // A year other than 2014 is refused at save, and no INFO row is written.
            Choose(f, "cmbYear", "2015");
            Ui.Press(f, "btnSave");
            Assert.Contains("Необходимо выбрать Финансовый год документа -2014-", Ui.Messages);
            Assert.Equal(0L, Val("SELECT COUNT(*) FROM SPRAVKA_5_INFO"));

            Choose(f, "cmbYear", "2014");
            Ui.Press(f, "btnSave");
            f.Close();
            Assert.Contains("Данная справка сохранена!", Ui.Messages);
            Assert.Equal("2014|01|082|100.5|50.4", Val("SELECT CURRENT_YEAR || '|' || CODE_DEP || '|' || CODE_VIDIZM || '|' || BA_ITOGO_YEAR1 || '|' || LBO_ITOGO_YEAR1 FROM SPRAVKA_5_INFO"));
            Assert.StartsWith("пункт 3 статьи 217", (string)Val("SELECT OSNOVANIE FROM SPRAVKA_5_INFO"));
            Assert.Equal("15-07/123", Val("SELECT NUM_OSNOVANIE FROM SPRAVKA_5_INFO"));
            // The BA row's KOSGU is empty, so its part reads "0106 200  100.5" with two spaces.
            // The razdel column concatenated with the subsection column gives 0106.
            Assert.Equal("0106 200  100.5|0106 244 226 50.4", Val("SELECT GROUP_CONCAT(CODE_RAZDEL || CODE_PODRAZDEL || ' ' || CODE_VID || ' ' || CODE_KOSGU || ' ' || SUM_YEAR1, '|') FROM (SELECT * FROM SPRAVKA_5_ROW_BA UNION ALL SELECT * FROM SPRAVKA_5_ROW_LBO)"));
        }

        /// <summary>
        /// The three cases for kind 100: BA −50 against LBO −100 is saved, BA −60 against LBO −100
        /// is refused, and BA −50 with no LBO rows is refused.
        /// </summary>
        [Theory]
        [InlineData(-50, true, true)]
        [InlineData(-60, true, false)]
        [InlineData(-50, false, false)]
        public void KindOfChange100NeedsBaDecreasesOfHalfTheLboDecreases(int ba, bool withLbo, bool saved)
        {
            Open();
            RR.Spravka_5.Create();
            var s = RR.Spravka_5.CurrentSpravka;
            s.CURRENT_YEAR = 2014; s.CODE_DEP = "01"; s.CODE_VIDIZM = "100"; s.OSNOVANIE = RR.Realationship._Relation.First(r => r[0] == "100")[1];
            s.ListDataBA = new List<RR.Class_Spravka_Data_R> { Row("244", "", ba) };
            if (withLbo) s.ListDataLBO = new List<RR.Class_Spravka_Data_R> { Row("244", "226", -100) };
            var f = Editor5();
            Ui.Press(f, "btnSave");
            f.Close();
            Assert.Equal(saved, Ui.Messages.Contains("Данная справка сохранена!"));
            Assert.Equal(!saved, Ui.Messages.Any(m => m.StartsWith("Документ не сохранен.\nКонтроль по уменьшаемым расходам")));
        }

        [Fact]
        public void Appendix14EditorSavesPartsIAndIIUnderOneBudgetCode()
        {
            Open();
            RR.Spravka_14.Create(RR.FStart.GGlava._Code_SBP);
            var f = new RR.Frm_CreateSpravka_14();
            f.Show();
            Ui.Press(f, "btnSave");
            Assert.Equal("Не введен Департамент!", Ui.Messages.Last());
            Choose(f, "cmbGPRG", "39");
            Choose(f, "cmbDep", "01");
            Choose(f, "cmbVidIzm", "082");
            Assert.StartsWith("пункт ___ статьи 217", Ui.Get<TextBox>(f, "txtOsn").Text);
            Choose(f, "cmbKOSGU", "226");
            Ui.Get<TextBox[]>(f, "txtSum_I")[0].Text = "30,2";
            Ui.Press(f, "btnWrite_I");
            Ui.Press(f, "btnSave");
            Assert.Equal("Не введен код Рд./Пр. + ЦС + ВР!", Ui.Messages.Last());
            Choose(f, "cmbRazdel", "0106");
            Choose(f, "cmbCS", "0010000");
            Choose(f, "cmbVR", "244");
            Ui.Get<TabControl>(f, "tabControl").SelectedIndex = 1;
            Choose(f, "cmbIST", "01050201010000510");
            Ui.Get<TextBox[]>(f, "txtSum_II")[0].Text = "-30.2";
            Ui.Press(f, "btnWrite_II");
            Ui.Press(f, "btnSave");
            // Right after saving, while the editor is still open, the lock holds user 1. It is
            // back to 0 once the editor is closed.
            Assert.Equal("1", Val("SELECT COALESCE(ID_USER_LOCK, 0) FROM SPRAVKA_14_INFO").ToString());
            f.Close();
            Assert.Equal("Данная справка сохранена!", Ui.Messages.Last());
            Assert.Equal("01|39|01|082|30.2|-30.2|0", Val("SELECT CODE_SBP || '|' || CODE_GPRG || '|' || CODE_DEP || '|' || CODE_VIDIZM || '|' || BA_ITOGO_YEAR1 || '|' || IST_ITOGO_YEAR1 || '|' || COALESCE(ID_USER_LOCK, 0) FROM SPRAVKA_14_INFO"));
            Assert.Equal("0106|0010000|244|226|30.2", Val("SELECT CODE_RAZDEL || CODE_PODRAZDEL || '|' || CODE_STATIA || '|' || CODE_VID || '|' || CODE_KOSGU || '|' || SUM_YEAR1 FROM SPRAVKA_14_ROW_BA"));
            Assert.Equal("01050201010000510|-30.2", Val("SELECT CODE_IST || '|' || SUM_YEAR1 FROM SPRAVKA_14_ROW_IST"));
        }
    }
}
