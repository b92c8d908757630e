/*
 * Drives RR's start-up windows and service menus through the Ui helper, which answers modal forms
 * and message boxes from timers, and checks the results in the INI file, in the shared FStart
 * state and in the tables of a new database made by Db. A test registers its Ui.When handlers
 * before the call that shows the window, because a handler acts only on a window opened after it
 * was registered. Shared static state is set at each test's start: the connection string, the load
 * flags, the type of server, the user and the budget code. Dispose puts the INI file back after
 * each test.
 */
extern alias rr;
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Xunit;
using rr::RR;
using OleDbConnection = rr::System.Data.OleDb.OleDbConnection;

namespace Tests
{
    /// <summary>
    /// RR's start: the database file (LoadConnect, F02Connect, DSN\INIT.ini), the login, the checks
    /// and upgrades of FStart_Load, a new database for a year, the local dictionaries, the type of
    /// information.
    /// </summary>
    public class StartServiceTests : IDisposable
    {
        // The program's own path, in bin/ beside the programs: kept as it was before each test.
        static readonly string Ini = Application.StartupPath + @"\DSN\INIT.ini";
        /// <summary>
        /// The message shown when the connection step refuses a path: in the first test for the
        /// host's argument, in the second for a text file named like a database.
        /// </summary>
        const string NoPath = "Необходимо указать путь к файлу базы данных!";
        /// <summary>
        /// Read when the test's instance is built, so before the test touches the file; null
        /// records that there was no file.
        /// </summary>
        readonly byte[] ini = File.Exists(Ini) ? File.ReadAllBytes(Ini) : null;

        public void Dispose()
        {
            // Restores the file byte for byte, or deletes it if there was none, so a database
            // chosen by one test doesn't reach the next start.
            if (ini == null) File.Delete(Ini); else File.WriteAllBytes(Ini, ini);
        }

        /// <summary>
        /// Connects the shared FStart.Gds to an existing file for tests that skip the start form;
        /// each test that uses it closes _OleCon2007 at its end.
        /// </summary>
        static void Open(string file)
        {
            FStart.Gds._ConnectStr = Db.ConnectStr(file);
            FStart.Gds._OleCon2007 = new OleDbConnection(FStart.Gds._ConnectStr);
            FStart.Gds._OleCon2007.Open();
        }

        // A message box shown by an action runs after the driver's timer tick, which can then close it.
        static void Later(Form f, Action act) { f.BeginInvoke(act); }

        /// <summary>
        /// Answers the path dialog as a user would, leaving the check of the file to F02Connect.
        /// </summary>
        static void Choose(F02Connect f, string path)
        {
            Ui.Get<TextBox>(f, "txtPath").Text = path;
            Ui.Press(f, "btnOk");
        }

        static void LogIn(F01UserLogin f, string login, string password)
        {
            Ui.Get<TextBox>(f, "txtLogin").Text = login;
            Ui.Get<TextBox>(f, "txtPassword").Text = password;
            Ui.Press(f, "btnOk");
        }

        [Fact]
        public void StartOnANewDatabaseAsksForItAndForTheTypeOnce()
        {
            string file = Db.NewFile();
            Ui.Reset();
            // Clears what earlier tests may have left: no loaded connection, no return code, a
            // connection string with an empty data source and no type of server, so the start must
            // ask for the path, the login and the type.
            FStart.Gds._Priz_Load_Connect = 0;
            FStart.Gds._Code_return = 0;
            FStart.Gds._ConnectStr = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source = ";
            TypeServer.TYPE_SERVER = "";
            // The test host's first argument is no database: the start refuses it and asks.
            Ui.When<F02Connect>(f => Choose(f, file));
            Ui.When<F01UserLogin>(f => LogIn(f, "admin", ""));
            // rbClose is the choice later read back as "2" from TYPE_SERVER.
            Ui.When<Frm_TypeServer>(f => { Ui.Get<RadioButton>(f, "rbClose").Checked = true; Ui.Press(f, "btnOk"); });
            FStart main = new FStart();
            main.Show();

            // The messages come in order: first the refused path, then the notice that admin with
            // an empty password works as database administrator.
            Assert.Equal(NoPath, Ui.Messages[0]);
            Assert.Contains("режиме администратора базы данных", Ui.Messages[1]);
            // In that mode the dictionaries menu is off, while toolStripMenuItem3, the users
            // dictionary of the local dictionaries, stays on.
            Assert.False(Ui.Get<ToolStripMenuItem>(main, "miSpravki").Enabled);
            Assert.True(Ui.Get<ToolStripMenuItem>(main, "toolStripMenuItem3").Enabled);
            // The chosen path is stored as the INI file's last line.
            Assert.Equal(file, File.ReadAllLines(Ini)[File.ReadAllLines(Ini).Length - 1]);
            Assert.Equal("2", Db.Scalar(file, "SELECT TYPE_SERVER FROM TYPE_SERVER"));
            Assert.Equal(1L, Db.Scalar(file, "SELECT COUNT(*) FROM pragma_table_info('SPR_GLAVA_MAIN') WHERE name = 'CODE_SBP'"));
            Assert.Equal(1L, Db.Scalar(file, "SELECT COUNT(*) FROM pragma_table_info('SPRAVKA_5_INFO') WHERE name = 'ID_USER_LOCK'"));

            // The next start, through «Указать путь к файлу базы данных», finds everything made,
            // and no budget code of the database before, which had a main record.
            bool asked = false;
            // A leftover budget code, which the next start has to clear.
            FStart.GGlava._Code_SBP = "01";
            Ui.When<F02Connect>(f => Choose(f, file));
            Ui.When<F01UserLogin>(f => LogIn(f, "admin", ""));
            // TYPE_SERVER already holds a value, so the type dialog must not open; if it does,
            // asked records that and the form is closed so the test can go on.
            Ui.When<Frm_TypeServer>(f => { asked = true; f.Close(); });
            Ui.Menu(main, "определитьПутьКБазеToolStripMenuItem");
            Assert.False(asked);
            Assert.Equal("2", TypeServer.TYPE_SERVER);
            // Trim lets a blank value count as well as an empty one.
            Assert.Equal("", FStart.GGlava._Code_SBP.Trim());
            main.Close();
        }

        [Fact]
        public void PathChoiceRefusesANonDatabaseAndCancelKeepsTheConnection()
        {
            string old = Db.NewFile(), file = Db.NewFile("other.mdb"), text = Path.Combine(Path.GetDirectoryName(file), "note.mdb");
            // The file has a database's extension but text content.
            File.WriteAllText(text, "not a database");
            Ui.Reset();
            FStart.Gds._ConnectStr = Db.ConnectStr(old);
            // With the flag at 1, LoadConnect shows F02Connect, as the handler below expects.
            FStart.Gds._Priz_Load_Connect = 1;
            // Later runs both choices after the driver's tick, so the NoPath box raised by the
            // first choice is closed by the other timer and the dialog stays open for the second.
            Ui.When<F02Connect>(f => Later(f, () => { Choose(f, text); Choose(f, file); }));
            FStart.Gds.LoadConnect();
            // Only the text file is refused; the second new database is accepted.
            Assert.Equal(new[] { NoPath }, Ui.Messages.ToArray());
            Assert.Equal(0, FStart.Gds._Code_return);
            Assert.Equal(Db.ConnectStr(file), FStart.Gds._ConnectStr);
            // The INI file now holds only the chosen path and a line break, in the system's
            // default encoding.
            Assert.Equal(file + Environment.NewLine, Encoding.Default.GetString(File.ReadAllBytes(Ini)));

            // Cancel sets _Code_return to -1 and leaves the last accepted connection string in
            // place.
            Ui.When<F02Connect>(f => Ui.Press(f, "btnCancel"));
            FStart.Gds.LoadConnect();
            Assert.Equal(-1, FStart.Gds._Code_return);
            Assert.Equal(Db.ConnectStr(file), FStart.Gds._ConnectStr);
            // Back to zero so that later tests start from the same flags.
            FStart.Gds._Code_return = 0;
            FStart.Gds._Priz_Load_Connect = 0;
        }

        [Fact]
        public void NewDatabaseForAYearKeepsTheDictionariesAndEmptiesTheDocuments()
        {
            string file = Db.NewFile();
            Open(file);
            // Adds the SPRAVKA_14_INFO table through the shared connection, which is closed before
            // Db writes the rows.
            SprBD.Add_Table_SPRAVKA_14_INFO();
            FStart.Gds._OleCon2007.Close();
            // One dictionary row and one row in each of two document tables: the copy must keep
            // the first and drop the others.
            foreach (string sql in new[] { "INSERT INTO SPR_POST VALUES (1, 'Бухгалтер')", "INSERT INTO KU_INFO (NUM_KU) VALUES ('1')", "INSERT INTO T_UNLOAD_SPRAVKA (SIGN_SPRAVKA) VALUES ('5')" })
                Db.Scalar(file, sql);
            // The database path is the INI file's last line, after another line.
            File.WriteAllText(Ini, "old line\n" + file + "\n");
            Ui.Reset();
            // The year 2015 names the copy dbSPR2015.mdb, made in the source file's folder.
            Ui.When<F03BD>(f => Later(f, () => { Ui.Get<ComboBox>(f, "cbGod").Text = "2015"; Ui.Press(f, "btnsave"); }));
            using (FStart main = new FStart()) Ui.Menu(main, "создатьНовуюБазуДанныхинформToolStripMenuItem");
            string copy = Path.Combine(Path.GetDirectoryName(file), "dbSPR2015.mdb");
            Assert.Equal(new[] { "База данных создана!" }, Ui.Messages.ToArray());
            Assert.Equal(1L, Db.Scalar(copy, "SELECT COUNT(*) FROM SPR_POST"));
            Assert.Equal(0L, Db.Scalar(copy, "SELECT (SELECT COUNT(*) FROM KU_INFO) + (SELECT COUNT(*) FROM T_UNLOAD_SPRAVKA)"));
            // The source file keeps its documents.
            Assert.Equal(1L, Db.Scalar(file, "SELECT COUNT(*) FROM KU_INFO"));
        }

        [Fact]
        public void AdministratorAddsAPositionAnEmployeeAndAUser()
        {
            Open(Db.NewFile());
            Ui.Reset();
            int users = 0;
            // НСИ → «Ведение локальных справочников»: positions, employees, users.
            Ui.When<Spr01Dolg>(f =>
            {
                Ui.Get<TextBox>(f, "txtName").Text = "Бухгалтер";
                Ui.Press(f, "btnAdd");
                Ui.Press(f, "btnExit");
            });
            Ui.When<Spr02User>(f =>
            {
                Ui.Get<TextBox>(f, "txtFio").Text = "Иванов И.И.";
                Ui.Get<TextBox>(f, "txtPhone").Text = "123-45-67";
                Ui.Get<ComboBox>(f, "cmbPost").SelectedIndex = 0;
                Ui.Press(f, "btnAdd");
                Ui.Press(f, "btnExit");
            });
            Ui.When<Spr03Login>(f =>
            {
                // Index 1 is the employee added in the previous window, as the later login check
                // shows.
                Ui.Get<ComboBox>(f, "cmbUser").SelectedIndex = 1;
                Ui.Get<TextBox>(f, "txtLogin").Text = "ivanov";
                Ui.Get<TextBox>(f, "txtPassword").Text = "secret";
                Ui.Press(f, "btnAdd");
                // Counted before exit: the list shows 2 logins once one has been added.
                users = Ui.Get<ListView>(f, "lv").Items.Count;
                Ui.Press(f, "btnExit");
            });
            // The three dictionaries are filled in order, since an employee needs a position and a
            // login needs an employee.
            using (FStart main = new FStart())
                foreach (string item in new[] { "toolStripMenuItem1", "toolStripMenuItem2", "toolStripMenuItem3" })
                    Ui.Menu(main, item);
            Assert.Equal(2, users);
            ClUser u = new ClUser();
            Assert.True(u.Login("ivanov", "secret"));
            // Id and access code 1, with the name, position and phone entered through the windows.
            Assert.Equal(new object[] { 1, 1, "Иванов И.И.", "Бухгалтер", "123-45-67" }, new object[] { u._Id_user, u._Code_acces, u._Fio, u._Dolg, u._Num_Phone });
            Assert.Empty(Ui.Messages);
            FStart.Gds._OleCon2007.Close();
        }

        [Theory]
        [InlineData("ivanov", "secret", null)]
        [InlineData("ivanov", "wrong", "Неверное имя пользователя или пароль!")]
        [InlineData(" ", "secret", "Не указано имя пользователя!")]
        public void LoginChecksTheNameAndPassword(string login, string password, string refusal)
        {
            string file = Db.NewFile();
            // Ids 5 and 3 link SPR_LOGIN to SPR_USER and SPR_USER to SPR_POST.
            foreach (string sql in new[] { "INSERT INTO SPR_POST VALUES (3, 'Бухгалтер')", "INSERT INTO SPR_USER VALUES (5, 'Иванов И.И.', '1', 3)", "INSERT INTO SPR_LOGIN VALUES (5, 'ivanov', 'secret', 1)" })
                Db.Scalar(file, sql);
            Open(file);
            Ui.Reset();
            // A new user, so _Fio stays empty unless this login fills it.
            FStart.GUser = new ClUser();
            // A refused login leaves the dialog open, so the handler sets Cancel itself to end
            // ShowDialog; an accepted login has already set OK.
            Ui.When<F01UserLogin>(f => Later(f, () => { LogIn(f, login, password); if (f.DialogResult != DialogResult.OK) f.DialogResult = DialogResult.Cancel; }));
            DialogResult r = new F01UserLogin().ShowDialog();
            Assert.Equal(refusal == null ? new string[0] : new[] { refusal }, Ui.Messages.ToArray());
            Assert.Equal(refusal == null ? DialogResult.OK : DialogResult.Cancel, r);
            Assert.Equal(refusal == null ? "Иванов И.И." : "", FStart.GUser._Fio);
            FStart.Gds._OleCon2007.Close();
        }

        [Fact]
        public void TypeOfInformationIsChangedFromTheServiceMenu()
        {
            string file = Db.NewFile();
            Open(file);
            // Writes "2", the value that rbClose stands for.
            TypeServer.WriteTypeServer("2");
            Ui.Reset();
            bool closedShown = false;
            Ui.When<Frm_TypeServer>(f => { closedShown = Ui.Get<RadioButton>(f, "rbClose").Checked; Ui.Get<RadioButton>(f, "rbOpen").Checked = true; Ui.Press(f, "btnOk"); });
            using (FStart main = new FStart()) Ui.Menu(main, "типСервераToolStripMenuItem");
            Assert.True(closedShown);
            // group_concat over all rows gives "1" only if a single row holds 1, so the change
            // replaced the row rather than adding one.
            Assert.Equal("1", Db.Scalar(file, "SELECT group_concat(TYPE_SERVER) FROM TYPE_SERVER"));
            FStart.Gds._OleCon2007.Close();
        }

        [Fact]
        public void PacketMenuStartsElPacketWithTheConnectionString()
        {
            FStart.Gds._ConnectStr = Db.ConnectStr(Db.NewFile());
            using (FStart main = new FStart()) Ui.Menu(main, "mn_PED");
            // Db.Started looks for a start of ElPacket.exe with the connection string; null would
            // mean it was not started.
            string[] args = Db.Started("ElPacket.exe", FStart.Gds._ConnectStr);
            Assert.NotNull(args);
            Assert.Equal(Path.Combine(Application.StartupPath, "ElPacket.exe"), args[1]);
        }
    }
}
