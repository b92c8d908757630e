/*
 * Builds signed answer packets in fresh temporary folders and checks how the ElPacketAnswer
 * windows show them: the packet list, the packet view, the certificate list with its printing, and
 * the Excel forms for Прил.1, 2, 4 and 6. Start must run first in each test. It closes leftover
 * windows, loads the form catalogs if they are still empty, points the program's folders at new
 * directories, and sets XDG_CONFIG_HOME to a folder holding the library's signer. MakePacket then
 * writes a packet file into PathPacket, and the windows read it from there. Shown and WhenIdle
 * pump the message loop, so the checks run after a window's Load has finished.
 */
extern alias ea;
extern alias sh;
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Xunit;
using Lib = WFA_TestLibDocPack.ClassLibDockPack;
using A = ea::ElPacketAnswer;

namespace Tests
{
    /// <summary>
    /// ElPacketAnswer: the answer-packet list, the packet view, the certificate list and the Excel
    /// forms (Прил.1, 2, 4, 6), on answer packets made through the library wrapper.
    /// </summary>
    public class ElPacketAnswerTests : IDisposable
    {
        /// <summary>
        /// Read once, when the instance is built and before any Start changes it, so Dispose can
        /// put the original value back.
        /// </summary>
        readonly string config = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");

        public void Dispose()
        {
            // Puts back the value captured in the field so later tests see the original setting. A
            // null value removes the variable, as Environment.SetEnvironmentVariable does.
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", config);
        }

        const string CertPack = "8C26C251D4D04670A3D1E30651BFAA2D";   // «Справки на изменение росписи»
        const string CertDoc = "7F575D0678F240C4B82FB8FA2009314D";

        /// <summary>
        /// One packet with three parts, STATEMENT, UVDM (NUM_UVDM 7) and SPR (NUM_SPR 12), plus an
        /// EXECUTOR. The certificate list test expects exactly these three rows, numbered "", "7"
        /// and "12", and the executor "Петров П.П.".
        /// </summary>
        const string Cert = @"<?xml version=""1.0"" encoding=""WINDOWS-1251"" standalone=""yes""?>
<PACKET_ED xmlns=""urn:mfrf-ru:ed:v2.0"" FORMAT_VERSION=""2012.01"">
<STATEMENT><CODE_SBP>123</CODE_SBP><CODE_GRBS>434</CODE_GRBS><DATE_FORM>2014-06-16</DATE_FORM><FIN_YEAR>2014</FIN_YEAR>
<CODE_DEP>01</CODE_DEP><CODE_IZM>081</CODE_IZM><CODE_GP>01</CODE_GP><CODE_RD>04</CODE_RD><CODE_PRD>09</CODE_PRD>
<CODE_CS>1234567</CODE_CS><CODE_VR>244</CODE_VR><CODE_NP>01</CODE_NP><OSNOV_IZM>Письмо</OSNOV_IZM>
<DATE_OSNOV_IZM></DATE_OSNOV_IZM><NUM_OSNOV_IZM></NUM_OSNOV_IZM><KONTR_SUM>1</KONTR_SUM>
<RAZDEL IDRAZDEL=""1""><STR IDSTR=""1""><CODE_KOSGU>226</CODE_KOSGU><SUM_GOD>1005</SUM_GOD><SUM_GOD1>0</SUM_GOD1><SUM_GOD2>0</SUM_GOD2></STR></RAZDEL></STATEMENT>
<UVDM><CODE_GRBS CodeName=""Министерство"">434</CODE_GRBS><DATE_FORM>2014-06-16</DATE_FORM><FIN_YEAR>2014</FIN_YEAR><NUM_UVDM>7</NUM_UVDM>
<CODE_DEP CodeName=""Департамент"">01</CODE_DEP><CODE_IZM CodeName=""Изменение"">081</CODE_IZM><OSNOV_IZM>Письмо</OSNOV_IZM><KONTR_SUM>1</KONTR_SUM>
<RAZDEL IDRAZDEL=""1""><STR IDSTR=""1""><CODE_RD>04</CODE_RD><CODE_PRD>09</CODE_PRD><CODE_CS>1234567</CODE_CS>
<CODE_VR CodeName=""Закупка"">244</CODE_VR><SUM_GOD>1005</SUM_GOD><SUM_GOD1>0</SUM_GOD1><SUM_GOD2>0</SUM_GOD2></STR></RAZDEL></UVDM>
<SPR><CODE_GRBS CodeName=""Министерство"">434</CODE_GRBS><DATE_FORM>2014-06-16</DATE_FORM><FIN_YEAR>2014</FIN_YEAR><NUM_SPR>12</NUM_SPR>
<CODE_DEP CodeName=""Департамент"">01</CODE_DEP><CODE_IZM CodeName=""Изменение"">081</CODE_IZM><OSNOV_IZM>Письмо</OSNOV_IZM>
<CODE_QUESTION CodeName=""Вопрос"">401</CODE_QUESTION><CODE_DOP_INF CodeName=""Да"">1</CODE_DOP_INF><KONTR_SUM>1</KONTR_SUM>
<RAZDEL IDRAZDEL=""1""><STR IDSTR=""1""><CODE_RD>04</CODE_RD><CODE_PRD>09</CODE_PRD><CODE_CS>1234567</CODE_CS>
<CODE_VR CodeName=""Закупка"">244</CODE_VR><SUM_GOD>1005</SUM_GOD><SUM_GOD1>0</SUM_GOD1><SUM_GOD2>0</SUM_GOD2></STR></RAZDEL></SPR>
<EXECUTOR><POST>Специалист</POST><FIO>Петров П.П.</FIO><PHONE>123-45-67</PHONE></EXECUTOR>
</PACKET_ED>";

        /// <summary>An Excel-form payload: NAIM, SLG (SLG2 in Прил.2), PRIL, then the RZD sections.</summary>
        static string Form(string slg, string slgName = "SLG", params string[] rzd)
        {
            // The KOD of each section is "0" followed by its 1-based position, so the first,
            // second and third sections get 01, 02 and 03. slgName lets Прил.2 use its own element
            // name for the same header block.
            return "<?xml version=\"1.0\" encoding=\"windows-1251\"?><DOC><NAIM><KOD>1</KOD><TEXT>Закон</TEXT></NAIM><" + slgName + ">" + slg
                + "</" + slgName + "><PRIL><TEXT>Приложение</TEXT></PRIL>"
                + string.Concat(rzd.Select((r, i) => "<RZD><KOD>0" + (i + 1) + "</KOD><INF>" + r + "</INF></RZD>")) + "</DOC>";
        }

        static string Row(params string[] v)
        {
            // Cells are named by position. For example, Row("a", "b") gives
            // <ROW><C0>a</C0><C1>b</C1></ROW>. An empty string gives an empty element, which shows
            // up as an empty cell between pipes in the expected lines of Forms.
            return "<ROW>" + string.Concat(v.Select((x, i) => "<C" + i + ">" + x + "</C" + i + ">")) + "</ROW>";
        }

        /// <summary>
        /// Three date elements shared by the Прил.1, 2 and 4 payloads. The form header takes its
        /// year from DT: 2014-06-16 gives «НА 2014 ... 2015 И 2016», while Pril6's 2015-03-01 gives
        /// «НА 2015 ... 2016 И 2017».
        /// </summary>
        const string Years = "<DT><KOD>2014-06-16</KOD></DT><DT1><KOD>2014-01-01</KOD></DT1><DT2><KOD>2014-12-31</KOD></DT2>";
        /// <summary>
        /// Two sections, each a total row followed by a detail row. Forms checks only the detail
        /// rows. The form lays the source row out in its own columns, so its 434 does not appear in
        /// the expected line «Источник||01020000010000710||||5|0|0».
        /// </summary>
        static readonly string Pril1 = Form(Years, "SLG",
            Row("Всего", "434", "", "", "", "", "1005.5", "0", "0") + Row("Расходы", "434", "04", "09", "1234567", "244", "1005.5", "0", "0"),
            Row("Всего", "434", "", "5", "0", "0") + Row("Источник", "434", "01020000010000710", "5", "0", "0"));

        /// <summary>
        /// Прил.2 adds DT_SPR and NUM_SPR after the shared dates, names its header SLG2, and has
        /// three sections. The second section's rows carry an extra code cell (226).
        /// </summary>
        static readonly string Pril2 = Form(Years + "<DT_SPR><KOD>2014-06-16</KOD></DT_SPR><NUM_SPR><TEXT>5</TEXT></NUM_SPR>", "SLG2",
            Row("Всего", "434", "", "", "", "", "1", "0", "0") + Row("Расходы", "434", "04", "09", "1234567", "244", "1", "0", "0"),
            Row("Всего", "434", "", "", "", "", "", "1", "0", "0") + Row("Расходы", "434", "04", "09", "1234567", "244", "226", "1", "0", "0"),
            Row("Всего", "434", "", "5", "0", "0") + Row("Источник", "434", "0102", "5", "0", "0"));
        /// <summary>
        /// Прил.4 has no total rows. Its second section carries the extra 226 cell, which becomes
        /// row 46 of the grid.
        /// </summary>
        static readonly string Pril4 = Form(Years, "SLG", Row("434", "04", "09", "1234567", "244", "1", "0", "0"),
            Row("434", "04", "09", "1234567", "244", "226", "1", "0", "0"));
        /// <summary>
        /// Прил.6 has only its own date and a single section with one recipient row.
        /// </summary>
        static readonly string Pril6 = Form("<DT><KOD>2015-03-01</KOD></DT>", "SLG",
            Row("Получатель", "04", "09", "1234567", "244", "01.01.2015", "01.03.2015"));

        static string NewDir()
        {
            // The "N" format gives 32 hex digits without hyphens. A new GUID per call keeps every
            // test's folders apart under temp/eatests.
            return Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "eatests", Guid.NewGuid().ToString("N"))).FullName;
        }

        static string Write(string file, string xml)
        {
            // Code page 1251 matches the windows-1251 declaration in every payload, so Cyrillic
            // text reads back unchanged.
            File.WriteAllText(file, xml, Encoding.GetEncoding(1251));
            return file;
        }

        /// <summary>
        /// An answer packet as the sender's library makes it: documents given as (type, stored
        /// name, content), property «Состояние», a signature. Returns its ID.
        /// </summary>
        static string MakePacket(string file, string type, string state, params string[] docs)
        {
            // The documents come as triples (type, stored name, content), so docs.Length must be a
            // multiple of three. A trailing one or two entries would make docs[i + 2] throw.
            string tmp = NewDir();
            int pack = Lib.DocPackCreate(type, "");
            for (int i = 0; i < docs.Length; i += 3)
            {
                int doc = Lib.DocCreate(docs[i], "");
                // The same "data" and "doc" files in tmp are reused for every document. Each one
                // is overwritten, then read into the pack before the next iteration starts.
                Lib.DocDataSetFromFile(doc, "", Write(Path.Combine(tmp, "data"), docs[i + 2]));
                Lib.DocBodyPropertySet(doc, -1, "Имя файла", docs[i + 1]);
                Lib.DocSaveToFile(doc, Path.Combine(tmp, "doc"));
                // The document handle is freed once its file is saved. The pack takes the document
                // from that file on the next line.
                Lib.DocFree(doc);
                Lib.DocPackDocSetFromFile(pack, -1, Path.Combine(tmp, "doc"));
            }
            Lib.DocPackPropertySet(pack, -1, "Состояние", state);
            // The state property is set before signing, and the pack is saved after it, so the
            // saved file carries both the property and the signature.
            Lib.DocPackSign(pack, 0);
            Lib.DocPackSaveToFile(pack, file);
            // The ID is read while the handle is still valid, because DocPackFree on the next line
            // releases it.
            string id = Lib.DocPackGetID(pack);
            Lib.DocPackFree(pack);
            return id;
        }

        /// <summary>Fresh folders for the program, the signer «Иванов Иван Иванович» for the library.</summary>
        static void Start()
        {
            Ui.Reset();
            // ToList takes a snapshot first, because closing a form removes it from
            // Application.OpenForms during the loop.
            foreach (Form f in Application.OpenForms.Cast<Form>().ToList()) f.Close();
            // The catalogs are static and kept for the whole process. An empty FormPacks means
            // they have not been loaded yet, so they are loaded once, documents before packs.
            if (A.cltData.FormPacks.Count == 0)
            {
                A.cltData.FormDocs.Load();
                A.cltData.FormPacks.Load();
            }
            // New folders on every call keep packets from earlier tests out of the list.
            // ListShowsTheAnswerPacketsAndOpensTheChosenOne counts exactly one row.
            A.Cls_Settings.PathPacket = NewDir();
            A.Cls_Settings.TmpPathDoc = NewDir();
            A.Cls_Settings.subTmpPathDoc = NewDir();
            string cfg = NewDir();
            // The library reads its signer from LibDocPack/LibDocPackSettings.xml under this
            // folder. Signatures made after this point show «Начальник отдела» and «Иванов И.И.»
            // in the view.
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", cfg);
            Directory.CreateDirectory(Path.Combine(cfg, "LibDocPack"));
            File.WriteAllText(Path.Combine(cfg, "LibDocPack", "LibDocPackSettings.xml"),
                "<?xml version=\"1.0\"?><LibDocPackSettings><Signer Surname=\"Иванов\" Name=\"Иван\" Patronymic=\"Иванович\" Post=\"Начальник отдела\"/></LibDocPackSettings>");
        }

        static T Shown<T>(T f) where T : Form
        {
            f.Show();
            // Twenty rounds of DoEvents let the queued Load and Shown work run before the caller
            // inspects the window.
            for (int i = 0; i < 20; i++) Application.DoEvents();
            return f;
        }

        /// <summary>Runs act once the message loop is idle: a window's Load (which calls DoEvents) is over.</summary>
        static void WhenIdle(Action act)
        {
            EventHandler h = null;
            // The handler unsubscribes itself before calling act, so act runs only on the first
            // Idle event.
            h = (s, e) => { Application.Idle -= h; act(); };
            Application.Idle += h;
        }

        static void CloseExcel()
        {
            // The Excel forms are recognised by their "grid" control. Closing them keeps later
            // tests from counting stale forms.
            foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Controls.ContainsKey("grid")).ToList()) f.Close();
        }

        [Fact]
        public void ListShowsTheAnswerPacketsAndOpensTheChosenOne()
        {
            Start();
            // The packet is stored as a.xml with the state «Принято». The returned ID must appear
            // in the cGUID column.
            string id = MakePacket(Path.Combine(A.Cls_Settings.PathPacket, "a.xml"), CertPack, "Принято", CertDoc, "spr.xml", Cert);
            // This file is not a packet, and the list's single row shows that it is skipped.
            File.WriteAllText(Path.Combine(A.Cls_Settings.PathPacket, "note.xml"), "<a/>");
            int docs = -1;
            // The callback defers its reading until the view's Load, which itself calls DoEvents,
            // is over, and then closes the view. docs stays -1 if the view never opens.
            Ui.When<A.Frm_Packet_View>(v => WhenIdle(() => { docs = Ui.Get<DataGridView>(v, "GridViewTo").RowCount; v.Close(); }));

            var list = Shown(new A.Frm_Packet_List());
            var grid = Ui.Get<DataGridView>(list, "GridView");
            Assert.Equal(1, grid.RowCount);
            var cells = grid.Rows[0].Cells;
            Assert.Equal(new object[] { "a.xml", "Справки на изменение росписи", "Принято", id },
                new[] { cells["cFileName"].Value, cells["cType"].Value, cells["cState"].Value, cells["cGUID"].Value });
            // The creation time is compared by day only, since its time of day depends on when the
            // test ran.
            Assert.Equal(DateTime.Today, ((DateTime)cells["cDateCreate"].Value).Date);
            // Pressing View opens Frm_Packet_View for the selected row. The callback registered
            // above then records its document count as 1.
            Ui.Press(list, "btn_View");
            Assert.Equal(1, docs);
            Assert.Empty(Ui.Messages);
            list.Close();
        }

        [Fact]
        public void ViewListsTheDocumentsAndSignersOfAPacket()
        {
            Start();
            // Two documents stored under one name: one file in the folder, two rows.
            var packet = new A.Packet { FilePath = A.Cls_Settings.PathPacket, FileName = "a.xml", State = true };
            MakePacket(Path.Combine(packet.FilePath, packet.FileName), CertPack, "Принято",
                CertDoc, "doc.xml", Cert, "00000000000000000000000000000000", "doc.xml", "<a/>");

            var view = Shown(new A.Frm_Packet_View(packet));
            var docs = Ui.Get<DataGridView>(view, "GridViewTo");
            var types = docs.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["cType"].Value.ToString()).ToList();
            Assert.Equal(2, types.Count);
            Assert.Contains("Тип документа не определен.", types);
            Assert.Contains(types, t => t.StartsWith("Справка об изменении"));
            // The signer comes from the settings written by Start. «Иванов Иван Иванович» is shown
            // as surname plus initials, «Иванов И.И.».
            var signs = Ui.Get<DataGridView>(view, "GridViewSignatures").Rows[0].Cells;
            Assert.Equal("Начальник отдела", signs["cPost"].Value);
            Assert.Equal("Иванов И.И.", signs["cFIO"].Value);
            Assert.Empty(Ui.Messages);
            view.Close();
        }

        [Fact]
        public void CertificateListReadsTheChosenCertificateByItsElementForPrinting()
        {
            Start();
            string db = Db.NewFile();
            // RR adds these at its start (SprBD); appendix-14 names are looked up there.
            Db.Scalar(db, "CREATE TABLE KLK_SBP (CODE_SBP VARCHAR(2), F_NAME_SBP TEXT, SIGN_DELETE VARCHAR(1));"
                + "CREATE TABLE KLK_GPRG (CODE_GPRG VARCHAR(3), F_NAME_GPRG TEXT, SIGN_DELETE VARCHAR(1))");
            // This opens the shared connection that the certificate list uses for name lookups. It
            // is closed at the end of the test.
            Assert.True(sh::ElPacketAnswer.Cls_Access.IsConnectToAccess(Db.ConnectStr(db)));
            // ResultMessage is passed into the list, and it shows up in the printed preview
            // checked below.
            var packet = new A.Packet { ResultMessage = "Принято" };
            var list = Shown(new A.Frm_Certificate_Xml_List(Write(Path.Combine(NewDir(), "spr.xml"), Cert), packet));
            var grid = Ui.Get<DataGridView>(list, "GridView");
            // Column 1 holds each part's number: STATEMENT has none, UVDM is 7 and SPR is 12, in
            // the order the parts appear in Cert.
            Assert.Equal(new object[] { "", "7", "12" }, grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[1].Value).ToArray());
            Assert.Equal("Петров П.П.", Ui.Get<Label>(list, "lbl_Executor").Text);

            // Each double-click prints the certificate: its preview opens and is closed.
            Ui.Preview(() => Ui.DoubleClick(grid, 0));
            // «123» is the CODE_SBP of the STATEMENT part. That value is set only by the
            // appendix-14 row at index 0.
            Assert.Equal("123", A.Certificate.SBPCode);
            Ui.Preview(() => Ui.DoubleClick(grid, 1));
            Assert.Equal("7", A.Certificate.Number);
            // After an appendix-14 certificate the next one is not taken for appendix 14.
            Assert.Equal("", A.Certificate.SBPCode);
            string preview = Ui.Preview(() => Ui.DoubleClick(grid, 2));
            Assert.Equal("12", A.Certificate.Number);
            Assert.Equal(100.5m, A.Certificate.DataPart1[0].SUM_YEAR1);
            // The preview of the SPR part is produced by a report whose name contains
            // «REP_SPR_5_», and it carries the packet's «Принято».
            Assert.Contains("REP_SPR_5_", preview);
            Assert.Contains("Принято", preview);
            Assert.Empty(Ui.Messages);
            list.Close();
            sh::ElPacketAnswer.Cls_Access.OleDbConnect.Close();
        }

        /// <summary>
        /// Each entry holds the packet type, the document payload, and the grid lines expected as
        /// "row number: cells". The last entry's Прил.4 row has only two cells, and its empty
        /// expectation means exactly one message and no form.
        /// </summary>
        public static readonly object[][] Forms =
        {
            new object[] { A.Cls_Settings.Type7, Pril1, new[] { "17: НА 2014 ФИНАНСОВЫЙ ГОД И НА ПЛАНОВЫЙ ПЕРИОД 2015 И 2016 ГОДОВ",
                "33: Расходы|434|04|09|1234567|244|1005.5|0|0", "42: Источник||01020000010000710||||5|0|0" } },
            new object[] { A.Cls_Settings.Type8, Pril2, new[] { "18: ОБЯЗАТЕЛЬСТВ НА 2014 ФИНАНСОВЫЙ ГОД  И НА ПЛАНОВЫЙ ПЕРИОД 2015 И 2016 ГОДОВ",
                "39: Расходы|434|04|09|1234567|244||1|0|0", "51: Расходы|434|04|09|1234567|244|226|1|0|0", "60: Источник||0102|||||5|0|0" } },
            new object[] { A.Cls_Settings.Type9, Pril4, new[] { "15: НА 2014 ФИНАНСОВЫЙ ГОД И НА ПЛАНОВЫЙ ПЕРИОД",
                "34: 434|04|09|1234567|244||1|0|0", "46: 434|04|09|1234567|244|226|1|0|0" } },
            new object[] { A.Cls_Settings.Type10, Pril6, new[] { "12: НА 2015 ФИНАНСОВЫЙ ГОД И НА ПЛАНОВЫЙ ПЕРИОД 2016 И 2017 ГОДОВ",
                "25: Получатель|04|09|1234567|244|01.01.2015|01.03.2015" } },
            new object[] { A.Cls_Settings.Type9, Form(Years, "SLG", Row("434", "04")), new string[0] },
        };

        /// <summary>
        /// The document of a packet of type Прил.1, 2, 4 or 6 is viewed as its Excel form: the year
        /// and the rows of each section ("row: cells"); a broken one gives a message and no form.
        /// The wait window is gone after.
        /// </summary>
        [Theory, MemberData(nameof(Forms))]
        public void ViewShowsTheExcelFormOfItsPacketType(string type, string xml, string[] expected)
        {
            Start();
            // The packet as the list hands it to the view: its type read, State set.
            var packet = new A.Packet { FilePath = A.Cls_Settings.PathPacket, FileName = "a.xml", State = true, Type = type };
            // The type serves both as the pack type and as the document type, so the view finds
            // the form document under the packet's own type.
            MakePacket(Path.Combine(packet.FilePath, packet.FileName), type, "Принято", type, "pril.xml", xml);
            var view = Shown(new A.Frm_Packet_View(packet));
            Ui.Press(view, "btn_View");
            // This waits up to 500 × 10 ms = 5 s for the Frm_Muvik wait window to close before
            // asserting that it is gone.
            for (int i = 0; i < 500 && Application.OpenForms.OfType<A.Frm_Muvik>().Any(); i++)
                System.Threading.Thread.Sleep(10);
            Assert.Empty(Application.OpenForms.OfType<A.Frm_Muvik>());
            view.Close();

            // The Excel form is looked for after the view is closed, so only a form that stays
            // open on its own is counted.
            var excel = Application.OpenForms.Cast<Form>().Where(f => f.Controls.ContainsKey("grid")).ToList();
            if (expected.Length == 0) Assert.Single(Ui.Messages); else Assert.Empty(Ui.Messages);
            Assert.Equal(expected.Length == 0 ? 0 : 1, excel.Count);
            // The row number is the grid index plus one. Cells are joined with "|" and trailing
            // pipes are trimmed, so blank cells at the end drop out, as in «34:
            // 434|04|09|1234567|244||1|0|0».
            var lines = excel.SelectMany(f => ((DataGridView)f.Controls["grid"]).Rows.Cast<DataGridViewRow>()).Select(r => r.Index + 1 + ": "
                + string.Join("|", r.Cells.Cast<DataGridViewCell>().Select(c => c.Value)).TrimEnd('|')).ToList();
            // Only the listed lines are required. Other rows of the form may hold anything.
            foreach (string line in expected) Assert.Contains(line, lines);
            // The form is closed here, so the next data row starts without a leftover grid window.
            CloseExcel();
        }
    }
}
