/*
 * Runs ElPacket's packet jobs on certificate files laid out as RR writes them: creating packets
 * and rejecting documents, checking missing chains, viewing, signing, sending through SED, courier
 * export, dismantling, deleting, saving settings and starting ElPacketAnswer. The constructor
 * builds a folder tree and writes the program's settings file next to the executable, keeping any
 * old copy. It then runs ElPacket's start-up sequence, adds a signer to the library settings,
 * opens RR's connection and creates its tables, and inserts two SPRAVKA_5_INFO rows together with
 * the two certificate files 12 and 13 that match them. Dispose closes the shown windows and both
 * connections, and restores XDG_CONFIG_HOME and the settings file. Choose and Create drive the
 * «Создание» window, while List, Select and Settings drive the packet list.
 */
extern alias ep;
extern alias rr;
extern alias sh;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml.Linq;
using ep::ElPacket;
using WFA_TestLibDocPack;
using Xunit;

namespace Tests
{
    /// <summary>
    /// ElPacket's jobs on packets made from certificate files in the format RR unloads.
    /// </summary>
    public class ElPacketTests : IDisposable
    {
        /// <summary>
        /// This value is written as the GUID in the settings file.
        /// SettingsAreSavedOnlyWithAGuidOf32Characters expects it to be read back when a save is
        /// refused.
        /// </summary>
        const string Grbs = "0123456789ABCDEF0123456789ABCDEF";
        /// <summary>
        /// Each instance gets its own GUID-named tree, so files left by one test never reach
        /// another.
        /// </summary>
        readonly string dir = Path.Combine(Path.GetTempPath(), "elptests", Guid.NewGuid().ToString("N"));
        readonly string xdg = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
        readonly string db = Db.NewFile();
        /// <summary>
        /// This single settings file beside the executable is shared by every test. kept holds its
        /// earlier text so Dispose can restore it.
        /// </summary>
        readonly string settings = Path.Combine(Application.StartupPath, "Settings");
        readonly string kept;
        /// <summary>
        /// Every window opened through Show is recorded here so Dispose can close any that are
        /// still open.
        /// </summary>
        readonly List<Form> shown = new List<Form>();

        public ElPacketTests()
        {
            Ui.Reset();
            foreach (string d in new[] { "docs", "packets", "archive", "out", "answers", "cfg" })
                Directory.CreateDirectory(Path.Combine(dir, d));
            // The library settings file (MF_OutDir) is $XDG_CONFIG_HOME/LibDocPack/LibDocPackSettings.xml.
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(dir, "cfg"));
            // The settings file as Frm_Settings' save writes it (Cls_Settings.Write): archive, packets,
            // documents, signing, GUID, transfer (0 - courier), answers.
            kept = File.Exists(settings) ? File.ReadAllText(settings) : null;
            // The file has seven lines in the order given above. Positions 3, 4 and 5 ("True",
            // Grbs, "0") are written as they are, and the rest become folders under dir: "archive"
            // becomes dir/archive.
            File.WriteAllLines(settings, new[] { "archive", "packets", "docs", "True", Grbs, "0", "answers" }.Select(
                (v, i) => i == 3 || i == 4 || i == 5 ? v : Path.Combine(dir, v)));
            // ElPacket's start (Program.Main).
            Cls_Settings.Read();
            // These three calls run in the same order as Program.Main: Read, then
            // CutSettingsFileToAppData, then ReadSettingsFile.
            Cls_Settings.CutSettingsFileToAppData();
            Cls_Settings.ReadSettingsFile();
            // The catalogs are static and loaded once per process, documents before packs.
            if (cltData.FormDocs.Count == 0) { cltData.FormDocs.Load(); cltData.FormPacks.Load(); }
            // The signer that the library's stand-in signs with (a device's, not the program's setting).
            string lib = ClassLibDockPack.LibraryGetSettingsFileName();
            // This needs the library's settings file to exist already. The added Signer later
            // appears as post «Директор» with «Петров П.П.» in SignRecordsTheSigner.
            XDocument x = XDocument.Load(lib);
            x.Root.Add(new XElement("Signer", new XAttribute("Surname", "Петров"), new XAttribute("Name", "Петр"), new XAttribute("Patronymic", "Петрович"), new XAttribute("Post", "Директор")));
            x.Save(lib);
            // What RR's start (FStart_Load) adds to the database before it starts ElPacket.
            rr::RR.FStart.Gds._ConnectStr = Db.ConnectStr(db);
            rr::RR.FStart.Gds._OleCon2007 = new rr::System.Data.OleDb.OleDbConnection(Db.ConnectStr(db));
            // The connection is opened before the SprBD calls below, which create their tables
            // through it.
            rr::RR.FStart.Gds._OleCon2007.Open();
            rr::RR.SprBD.Add_Table_RELATION_DEP();
            rr::RR.SprBD.Add_Table_SPRAVKA_9_ROW_IST();
            rr::RR.SprBD.Add_Table_KLK_GPRG();
            rr::RR.SprBD.Add_Table_KLK_SBP();
            rr::RR.SprBD.Add_Table_SPRAVKA_14_INFO();
            rr::CYVANO.CollectionSpr.FillListSpr();
            // These rows match the two certificate files written below (numbers 12 and 13). GetSpr
            // returns these numbers for the packet's GUID after Create.
            Db.Scalar(db, "INSERT INTO SPRAVKA_5_INFO (NUM_SPRAVKA, ID_STATUS, CURRENT_YEAR, DATE_FORPRINT) VALUES (12, 1, 2014, '2014-06-16 00:00:00'), (13, 1, 2014, '2014-06-16 00:00:00')");
            sh::ElPacketAnswer.Cls_Access.IsConnectToAccess(Db.ConnectStr(db));
            // Clearing before Load keeps relations recorded by earlier tests out of this test's
            // lookups.
            sh::ElPacket.Cls_Fun.Relations.Clear();
            sh::ElPacket.Cls_Fun.Relations.Load();
            // Both certificates belong to department 01 but use different chains, 04/09/0920010
            // and 01/13/0920300. ChainsMissingFromObasAreShownBeforeThePacketIsMade reports the
            // second chain.
            Certificate("0920114061600105.xml", 12, "01", "081", "04", "09", "0920010");
            Certificate("0920114061601105.xml", 13, "01", "101", "01", "13", "0920300");
        }

        public void Dispose()
        {
            // A window the test has already closed is disposed and is skipped here.
            foreach (Form f in shown) if (!f.IsDisposed) f.Close();
            sh::ElPacketAnswer.Cls_Access.OleDbConnect.Close();
            rr::RR.FStart.Gds._OleCon2007.Close();
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", xdg);
            // When no settings file existed before the test, the one written by the constructor is
            // removed.
            if (kept == null) File.Delete(settings);
            else File.WriteAllText(settings, kept);
        }

        /// <summary>A window shown as the program shows it (its Load and Shown run).</summary>
        T Show<T>(T f) where T : Form
        {
            shown.Add(f);
            f.Show();
            // Twenty rounds of DoEvents let Load and Shown finish before the test reads the
            // window.
            for (int i = 0; i < 20; i++) Application.DoEvents();
            return f;
        }

        /// <summary>An appendix-5 certificate file as RR's Spravka_5.MakeXML writes it.</summary>
        void Certificate(string name, int num, string dep, string izm, string rd, string prd, string cs)
        {
            // The file is written straight into PathDocument in code page 1251. Only the number,
            // department, change code and chain vary, and the executor and sums stay fixed.
            File.WriteAllText(Path.Combine(Cls_Settings.PathDocument, name),
                "<?xml version=\"1.0\" encoding=\"WINDOWS-1251\" standalone=\"yes\"?>\n" +
                "<PACKET_ED xmlns=\"urn:mfrf-ru:ed:v2.0\" FORMAT_VERSION=\"2012.01\" SOFTWARE_PRODUCT=\"*ГРС_СПРАВКИ\" SOFTWARE_PRODUCT_VERSION=\"1.0.0.0\">\n<SPR>\n" +
                "<CODE_GRBS CodeName=\"Министерство\">092</CODE_GRBS>\n<DATE_FORM>2014-06-16</DATE_FORM>\n<FIN_YEAR>2014</FIN_YEAR>\n" +
                "<NUM_SPR>" + num + "</NUM_SPR>\n<CODE_DEP CodeName=\"Департамент\">" + dep + "</CODE_DEP>\n" +
                "<CODE_IZM CodeName=\"Вид\">" + izm + "</CODE_IZM>\n<OSNOV_IZM>Письмо</OSNOV_IZM>\n" +
                "<CODE_QUESTION CodeName=\"Вопрос\">301</CODE_QUESTION>\n<CODE_DOP_INF CodeName=\"Информация\">2</CODE_DOP_INF>\n<KONTR_SUM>1</KONTR_SUM>\n" +
                "<RAZDEL IDRAZDEL=\"1\">\n<STR IDSTR=\"1\">\n<CODE_RD>" + rd + "</CODE_RD>\n<CODE_PRD>" + prd + "</CODE_PRD>\n<CODE_CS>" + cs + "</CODE_CS>\n" +
                "<CODE_VR CodeName=\"Закупка\">244</CODE_VR>\n<SUM_GOD>1005</SUM_GOD>\n<SUM_GOD1>0</SUM_GOD1>\n<SUM_GOD2>0</SUM_GOD2>\n</STR>\n</RAZDEL>\n</SPR>\n" +
                "<EXECUTOR>\n<POST>Консультант</POST>\n<FIO>Иванов И.И.</FIO>\n<PHONE>1234567</PHONE>\n</EXECUTOR>\n</PACKET_ED>\n",
                Encoding.GetEncoding(1251));
        }

        /// <summary>«Создание» with every file of the documents folder given, in Frm_Select's list, the kind of an appendix-5 certificate.</summary>
        Frm_Packet_View Choose()
        {
            // The view starts with an empty Packet and the title «Создание».
            var f = Show(new Frm_Packet_View(new Packet()) { Text = "Создание" });
            // Every file in the documents folder is selected, so the kind chosen below applies to
            // all of them.
            foreach (DataGridViewRow r in Ui.Get<DataGridView>(f, "GridView").Rows) r.Selected = true;
            // First throws if no catalog entry has the code Doc2, so the catalogs must be loaded
            // before this call.
            string kind = cltData.FormDocs.First(k => k.Code == Cls_Settings.Doc2).fName;
            int ticks = 0;
            Ui.When<Form>(s =>
            {
                var g = Ui.Get<DataGridView>(s, "GridView");
                var row = g.Rows.Cast<DataGridViewRow>().FirstOrDefault(r => kind.Equals(r.Cells[0].Value));
                // The callback returns false while the row with the kind is missing and ticks is
                // still under 100. Once the row appears, or ticks passes 100, it goes on.
                if (row == null && ticks++ < 100) return false;
                if (row != null) Ui.DoubleClick(g, row.Index);
                // A list that the double-click did not close (or that lacks the kind) is closed unchosen.
                s.Close();
                return true;
            });
            // Pressing «btn_Kind» opens the list that the callback above chooses from.
            Ui.Press(f, "btn_Kind");
            return f;
        }

        Packet Create()
        {
            // The save goes ahead without an answer to a question. The packet folder is then
            // reread, and Single throws unless exactly one packet is there.
            Ui.Press(Choose(), "btn_Save");
            cltData.Packets.Load(Cls_Settings.PathPacket);
            return cltData.Packets.Single();
        }

        /// <summary>The packet list as shown, its first row selected.</summary>
        Frm_Packet_List List()
        {
            var l = Show(new Frm_Packet_List());
            Select(l);
            return l;
        }

        static void Select(Frm_Packet_List l)
        {
            var g = Ui.Get<DataGridView>(l, "GridView");
            // Rows[0] throws if the list is empty. Setting CurrentCell as well as Selected makes
            // row 0 current.
            g.Rows[0].Selected = true;
            g.CurrentCell = g.Rows[0].Cells["cFileName"];
        }

        /// <summary>«Настройки» of the list: the transfer (a radio button) and, for SED, the library's out folder.</summary>
        static void Settings(Frm_Packet_List l, string transfer, string outDir = null)
        {
            Ui.When<Frm_Settings>(s =>
            {
                // Checking the named radio button chooses the transfer, and outDir is filled in
                // only for SED.
                Ui.Get<RadioButton>(s, transfer).Checked = true;
                if (outDir != null) Ui.Get<TextBox>(s, "txtBox_PathUnload").Text = outDir;
                Ui.Press(s, "btn_Save");
                s.Close();
            });
            Ui.Press(l, "btn_Settings");
            // The send button's caption follows the transfer: «Выгрузить» for the courier and
            // «Отправить» for every other choice.
            Assert.Equal(transfer == "rBtn_Courier" ? "Выгрузить" : "Отправить", Ui.Get<Button>(l, "btn_Send").Text);
            // The first row is selected again after the dialog, so the next button press acts on
            // row 0.
            Select(l);
        }

        static IEnumerable<Control> Controls(Control c)
        {
            // Walks the tree depth-first, with each parent before its children, so controls nested
            // inside panels of a dialog are found too.
            return c.Controls.Cast<Control>().SelectMany(x => new[] { x }.Concat(Controls(x)));
        }

        [Fact]
        public void CreateMakesAPacketOfTheCertificatesAndRecordsIt()
        {
            Packet p = Create();
            Assert.Contains("ПЭД сформирован.", Ui.Messages);
            Assert.Equal(Cls_Settings.Type1, p.Type);
            Assert.Equal("01", p.Department);
            Assert.True(p.bNeedStateChange101);
            // Creating a packet empties the documents folder. The archive folder named by the
            // packet's GUID then holds both certificates.
            Assert.Empty(Directory.GetFiles(Cls_Settings.PathDocument));
            Assert.Equal(2, Directory.GetFiles(Path.Combine(Cls_Settings.PathArchive, p.Guid)).Length);
            // The department and the certificate numbers are recorded in the database under the
            // packet's GUID.
            Assert.Equal("01", sh::ElPacket.Cls_Fun.GetRelationDep(p.Guid));
            Assert.Equal(new[] { "12", "13" }, sh::ElPacket.Cls_Fun.GetSpr(p.Guid).Select(s => s[1]));
            Assert.Contains(sh::ElPacket.Cls_Fun.GetPEDs("SPRAVKA_5_INFO"), s => s[0] == p.Guid);
            var row = Ui.Get<DataGridView>(List(), "GridView").Rows[0];
            // The list row shows the department 01, the server «Открытая» and the packet type's
            // name.
            Assert.Equal(new object[] { "01", "Открытая", "Справки на изменение росписи" }, new[] { row.Cells["cDep"].Value, row.Cells["cServer"].Value, row.Cells["cType"].Value });

            // a packet whose «Изменения 101» comes before «Департамент»
            int h = ClassLibDockPack.DocPackCreate(Cls_Settings.Type1, "");
            ClassLibDockPack.DocPackPropertySet(h, -1, "Изменения 101", "0");
            ClassLibDockPack.DocPackPropertySet(h, -1, "Департамент", "07");
            ClassLibDockPack.DocPackSaveToFile(h, Path.Combine(Cls_Settings.PathPacket, "other.xml"));
            ClassLibDockPack.DocPackFree(h);
            cltData.Packets.Load(Cls_Settings.PathPacket);
            // The department is read correctly even when «Изменения 101» is stored before
            // «Департамент».
            Assert.Equal("07", cltData.Packets.Single(k => k.FileName == "other.xml").Department);
        }

        [Theory]
        [InlineData("spravka.xml", "01", "Имя файла не соответствует требованиям")]
        [InlineData("0920114061602105.xml", null, "Данный файл не является справкой")]
        [InlineData("0920214061600105.xml", "02", "одного департамента")]
        public void DocumentsThatFailTheChecksStayOutOfThePacket(string name, string dep, string message)
        {
            // With dep null the file holds a LETTER rather than a certificate. Every other case
            // writes certificate 14 with the given name and department.
            if (dep == null) File.WriteAllText(Path.Combine(Cls_Settings.PathDocument, name), "<?xml version=\"1.0\"?><LETTER><TEXT>Письмо</TEXT></LETTER>");
            else Certificate(name, 14, dep, "081", "04", "09", "0920010");
            Packet p = Create();
            Assert.Contains(Ui.Messages, m => m.Contains(message));
            // Only the failing file stays in the documents folder. The two good certificates still
            // make a packet and are archived.
            Assert.Equal(new[] { name }, Directory.GetFiles(Cls_Settings.PathDocument).Select(Path.GetFileName));
            Assert.Equal(2, Directory.GetFiles(Path.Combine(Cls_Settings.PathArchive, p.Guid)).Length);
        }

        [Fact]
        public void ChainsMissingFromObasAreShownBeforeThePacketIsMade()
        {
            // This inserts the first certificate's chain, 092/0409/0920010/244. The second chain,
            // 0113/0920300, is then the one shown as missing.
            Db.Scalar(db, "INSERT INTO KLK_PUB_BA (CODE_GLAVA, CODE_RAZDEL, CODE_STATIA, CODE_VID, SIGN_DELETE) VALUES ('092', '0409', '0920010', '244', 'W')");
            var f = Choose();
            object[] shown = null;
            Ui.When<Frm_DifferentBK>(d => { shown = Ui.Get<DataGridView>(d, "GridViewTo").Rows.Cast<DataGridViewRow>().Select(r => r.Cells[0].Value).ToArray(); d.Close(); });
            // Answering No stops the save after the dialog, so no packet file is written.
            Ui.Answer = DialogResult.No;
            Ui.Press(f, "btn_Save");
            Assert.Equal(new object[] { "092   0113   0920300   244" }, shown);
            Assert.Empty(Directory.GetFiles(Cls_Settings.PathPacket));
        }

        [Fact]
        public void ViewShowsTheDocumentsAndOpensACertificate()
        {
            var v = Show(new Frm_Packet_View(Create()) { Text = "Просмотр" });
            var g = Ui.Get<DataGridView>(v, "GridView");
            // Column 2 holds the certificate numbers in file order.
            Assert.Equal(new object[] { "12", "13" }, g.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[2].Value));
            object number = null;
            // The list is filled once the window is shown: read it when it has rows, or after 5 s.
            int ticks = 0;
            Ui.When<Frm_Certificate_Xml_List>(c =>
            {
                var rows = Ui.Get<DataGridView>(c, "GridView").Rows;
                if (rows.Count == 0 && ticks++ < 100) return false;
                // The callback stores either the single row's number or the row count, so a wrong
                // count shows up as a number in the failing assertion.
                number = rows.Count == 1 ? rows[0].Cells[1].Value : rows.Count;
                c.Close();
                return true;
            });
            // The first document is made current so that View opens certificate 12.
            g.CurrentCell = g.Rows[0].Cells[0];
            Ui.Press(v, "btn_View");
            Assert.Equal("12", number);
        }

        [Fact]
        public void SignRecordsTheSigner()
        {
            Create();
            var l = List();
            // The transfer is set to SED before signing, as every signing test here does.
            Settings(l, "rBtn_SED");
            Ui.Press(l, "btn_Signature");
            Assert.Contains("Документ подписан.", Ui.Messages);
            cltData.Packets.Load(Cls_Settings.PathPacket);
            Assert.True(cltData.Packets[0].CheckSign);
            var v = Show(new Frm_Packet_View(cltData.Packets[0]) { Text = "Просмотр" });
            var s = Ui.Get<DataGridView>(v, "GridSign").Rows[0];
            // The signer added to the library settings in the constructor appears as «Директор»
            // with the initials «Петров П.П.».
            Assert.Equal(new object[] { "Директор", "Петров П.П." }, new[] { s.Cells[0].Value, s.Cells[1].Value });
        }

        [Fact]
        public void SedRefusesAnUnsignedPacketAndSendsASignedOne()
        {
            Create();
            string sent = Path.Combine(dir, "out");
            var l = List();
            Settings(l, "rBtn_SED", sent);
            Ui.Press(l, "btn_Send");
            // An unsigned packet is refused with this message, and nothing reaches the out folder.
            Assert.Contains("Для отправки документов через системы \"СЭД\" и \"МЭДО\" необходимо подписать документ цифровой подписью.", Ui.Messages);
            Assert.Empty(Directory.GetFiles(sent));
            Ui.Press(l, "btn_Signature");
            // The first row is selected again after signing, before sending.
            Select(l);
            Ui.Press(l, "btn_Send");
            Assert.Contains("Документ отправлен.", Ui.Messages);
            Assert.Single(Directory.GetFiles(sent));
        }

        [Fact]
        public void CourierExportWritesTheSignedPacketInAnEnvelope()
        {
            Packet p = Create();
            var l = List();
            // Signing happens under SED. The transfer is switched to the courier only afterwards,
            // so the exported packet is already signed.
            Settings(l, "rBtn_SED");
            Ui.Press(l, "btn_Signature");
            Settings(l, "rBtn_Courier");
            string file = Path.Combine(dir, "out", "envelope.xml");
            // A file already in place makes the save dialog ask whether to overwrite it.
            File.WriteAllText(file, "older export");
            // Mono's save dialog: the file name typed into its name box, then «Save».
            Ui.When<Form>(d =>
            {
                var all = Controls(d).ToList();
                // The save dialog is recognised by a combo box that already holds the packet's
                // file name. Until one is found, the callback returns false.
                var name = all.OfType<ComboBox>().FirstOrDefault(c => c.Text == p.FileName);
                if (name == null) return false;
                name.Text = file;
                // BeginInvoke queues the click, so Save is pressed after this callback has
                // returned.
                d.BeginInvoke(new Action(all.OfType<Button>().First(b => b.Text == "Save").PerformClick));
                return true;
            });
            // OK answers the dialog's question whether to overwrite the file, and goes past the
            // warning that a signed packet goes by courier (only No stops there).
            Ui.Answer = DialogResult.OK;
            Select(l);
            Ui.Press(l, "btn_Send");
            Assert.Contains("Конверт документов выгружен.", Ui.Messages);
            // Loading the exported file proves it is a packet with the same ID and exactly one
            // signature.
            int id = ClassLibDockPack.DocPackLoadFromFile(file);
            Assert.Equal(p.Guid, ClassLibDockPack.DocPackGetID(id));
            Assert.Equal(1, ClassLibDockPack.DocPackSignsCount(id));
            ClassLibDockPack.DocPackFree(id);
        }

        [Fact]
        public void DismantleReturnsTheDocumentsAndDeleteKeepsThem()
        {
            Packet p = Create();
            // Dismantling removes the packet file and its archive folder, and puts both
            // certificates back in the documents folder.
            Ui.Press(List(), "btn_Rsf");
            Assert.Empty(Directory.GetFiles(Cls_Settings.PathPacket));
            Assert.False(Directory.Exists(Path.Combine(Cls_Settings.PathArchive, p.Guid)));
            Assert.Equal(new[] { "0920114061600105.xml", "0920114061601105.xml" }, Directory.GetFiles(Cls_Settings.PathDocument).Select(Path.GetFileName).OrderBy(n => n));

            // A second Create works only because the dismantle returned the certificates.
            p = Create();
            Ui.Press(List(), "btn_Delete");
            Assert.Empty(Directory.GetFiles(Cls_Settings.PathPacket));
            // Deleting removes the packet file but leaves the archive folder with its two files.
            Assert.Equal(2, Directory.GetFiles(Path.Combine(Cls_Settings.PathArchive, p.Guid)).Length);
        }

        [Theory]
        [InlineData("FEDCBA9876543210FEDCBA987654321", false)]
        [InlineData(" FEDCBA9876543210FEDCBA9876543210 ", true)]
        public void SettingsAreSavedOnlyWithAGuidOf32Characters(string guid, bool saved)
        {
            // The folder name is longer than 32 characters, so only the GUID field is limited to
            // 32.
            string unload = Path.Combine(dir, "out", "a folder name longer than 32 characters");
            var s = Show(new Frm_Settings());
            Ui.Get<TextBox>(s, "txtBox_GUID").Text = guid;
            Ui.Get<RadioButton>(s, "rBtn_SED").Checked = true;
            Ui.Get<TextBox>(s, "txtBox_PathUnload").Text = unload;
            Ui.Press(s, "btn_Save");
            // Clearing the static values first means that anything read back must come from the
            // settings file.
            Cls_Settings.DocGUID = "";
            Cls_Settings.DocTransfer = null;
            Cls_Settings.PathUnload = "";
            Cls_Settings.Read();
            Cls_Settings.ReadSettingsFile();
            Assert.Equal(saved ? guid.Trim() : Grbs, Cls_Settings.DocGUID);
            // A refused save leaves the constructor's values in place: the transfer stays the
            // courier ("0") and the unload folder stays empty.
            Assert.Equal(saved ? transfer.SED : transfer.Courier, Cls_Settings.DocTransfer);
            Assert.Equal(saved ? unload : "", Cls_Settings.PathUnload);
            Assert.Equal(!saved, Ui.Messages.Contains("Адрес ГРБС (GUID) должен состоять из 32 символов."));
        }

        [Fact]
        public void AnswerStartsElPacketAnswerWithTheConnectionString()
        {
            Ui.Press(Show(new Frm_Packet_List()), "btn_Answer");
            string[] args = Db.Started("ElPacketAnswer.exe", Db.ConnectStr(db));
            Assert.NotNull(args);
            // args[1] is expected to be ElPacketAnswer.exe in the program's own StartupPath.
            Assert.Equal(Path.Combine(Application.StartupPath, "ElPacketAnswer.exe"), args[1]);
        }
    }
}
