/*
 * Drives RR's hidden windows end to end against a fresh database file. Each test calls Open to
 * reset Ui and point the shared FStart connection at a new file, and seeds rows through Exec. It
 * then shows a form, presses its buttons through Ui, and checks both the messages Ui recorded and
 * the rows left in the file. The four report tests share ReportData, which seeds schedules and
 * notices, and View, which sets the period to March 2014 and returns the preview text; N formats
 * the amounts they expect.
 */
extern alias rr;
using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using rr::RR;
using rr::CYVANO;

namespace Tests
{
    /// <summary>
    /// The windows of RR's hidden menu items: the account entry, the union of databases, the
    /// appendix-9 editor and the four period reports.
    /// </summary>
    public class HiddenWindowsTests
    {
        static string Open()
        {
            // Ui.Reset comes first so that recorded messages and queued dialog answers from an
            // earlier test cannot leak into this one. The connection string and the opened
            // connection go on FStart.Gds before any form is created.
            Ui.Reset();
            string file = Db.NewFile();
            FStart.Gds._ConnectStr = Db.ConnectStr(file);
            FStart.Gds._OleCon2007 = new rr::System.Data.OleDb.OleDbConnection(FStart.Gds._ConnectStr);
            FStart.Gds._OleCon2007.Open();
            FStart.GGlava._Code_Glava = "100";
            return file;
        }

        static void Exec(string file, params string[] sql)
        {
            // Statements run in order and their results are discarded, so a later statement can
            // rely on rows inserted by an earlier one.
            foreach (string s in sql) Db.Scalar(file, s);
        }

        [Fact]
        public void Spr05ChetAddsAnAccountOnlyWhenComplete()
        {
            string file = Open();
            Exec(file, "INSERT INTO SPR_BP (CODE_BP, S_NAME_BP, SIGN_DELETE) VALUES ('00101', 'Получатель', 'W')",
                "INSERT INTO SPR_TOFK (CODE_TOFK, S_NAME_TOFK) VALUES ('9500', 'УФК')");
            Spr05Chet f = new Spr05Chet();
            f.Show();
            // This first press comes before any budget recipient is chosen, which produces the
            // first expected message and adds nothing.
            Ui.Press(f, "btnAdd");
            Ui.Get<ComboBox>(f, "cmbBP").SelectedIndex = 0;
            Ui.Get<ComboBox>(f, "cmbTOFK").SelectedIndex = 0;
            Ui.Get<TextBox>(f, "txtChet").Text = "03951000010";
            // Combo index 0 picks the only seeded recipient and TOFK, so the stored account
            // carries ID_BP 1 and ID_TOFK 1.
            Ui.Press(f, "btnAdd");
            // The same number is entered again, so this press is refused as a duplicate and the
            // table and the list both keep a single account.
            Ui.Get<TextBox>(f, "txtChet").Text = "03951000010";
            Ui.Press(f, "btnAdd");

            Assert.Equal(new[] { "Не выбран бюджетополучатель!", "Лицевой счет 03951000010 уже есть в справочнике!" }, Ui.Messages);
            Assert.Equal(1L, Db.Scalar(file, "SELECT COUNT(*) FROM SPR_ACCOUNT WHERE NUM_ACCOUNT = '03951000010' AND SIGN_DELETE = 'W' AND ID_BP = 1 AND ID_TOFK = 1"));
            Assert.Single(Ui.Get<ListView>(f, "lvChet").Items);
            f.Close();
        }

        [Fact]
        public void FrmUnionBDCopiesDocumentsUnderNewIds()
        {
            string other = Db.NewFile();
            Exec(other, "INSERT INTO SPRAVKA_5_INFO (NUM_SPRAVKA, ID_STATUS, CURRENT_YEAR, DATE_FORPRINT, CODE_DEP) VALUES (1, 1, 2014, '2014-03-01 00:00:00', '07')",
                "INSERT INTO SPRAVKA_5_ROW_BA (ID_SPRAVKA, CODE_RAZDEL, SUM_YEAR1) VALUES (1, '01', 10)",
                "INSERT INTO SPRAVKA_5_ROW_BA (ID_SPRAVKA, CODE_RAZDEL, SUM_YEAR1) VALUES (1, '02', 20)",
                "INSERT INTO RRR_INFO (NUM_RRR, ID_STATUS) VALUES ('1', 2)",
                "INSERT INTO RR_INFO (NUM_RR, ID_RRR, ID_USER_LOCK) VALUES ('РР-1', 1, 5)",
                "INSERT INTO RR_ROW_LBO (ID_RR, CODE_KOSGU, LBO_YEAR1) VALUES (1, '211', 30)");
            string file = Open();
            Exec(file, "INSERT INTO SPRAVKA_5_INFO (NUM_SPRAVKA, ID_STATUS, CURRENT_YEAR, DATE_FORPRINT) VALUES (1, 1, 2014, '2014-01-01 00:00:00')",
                "INSERT INTO RRR_INFO (NUM_RRR) VALUES ('1')", "INSERT INTO RRR_INFO (NUM_RRR) VALUES ('2')",
                "INSERT INTO RR_INFO (NUM_RR) VALUES ('РР-0')");
            FrmUnionBD f = new FrmUnionBD();
            f.Show();
            Ui.Get<TextBox>(f, "txtPath").Text = file;
            // txtPath still names the current file, so the first union is refused with the first
            // expected message.
            Ui.Press(f, "btnUnion");
            // The other file is queued as the answer to the dialog that btnPath opens. The second
            // union then moves its one certificate, one RRR and one RR, which is the 3 in the
            // final message.
            Ui.FileDialog(other);
            Ui.Press(f, "btnPath");
            Ui.Press(f, "btnUnion");
            f.Close();

            Assert.Equal(new[] { "Выбрана текущая база данных!", "Объединение баз данных завершено.\nПеренесено документов: 3" }, Ui.Messages);
            // The copied certificate gets ID_SPRAVKA 2 and number 2, after the current file's own
            // number 1, and it keeps its department and print date.
            Assert.Equal("2|2|07|2014-03-01 00:00:00", Db.Scalar(file, "SELECT ID_SPRAVKA || '|' || NUM_SPRAVKA || '|' || CODE_DEP || '|' || DATE_FORPRINT FROM SPRAVKA_5_INFO WHERE ID_SPRAVKA <> 1"));
            Assert.Equal("01,02", Db.Scalar(file, "SELECT group_concat(CODE_RAZDEL) FROM SPRAVKA_5_ROW_BA WHERE ID_SPRAVKA = 2"));
            // The incoming RRR with status 2 comes after the two RRRs already present, so its id
            // and number both become 3.
            Assert.Equal("3|3", Db.Scalar(file, "SELECT ID_RRR || '|' || NUM_RRR FROM RRR_INFO WHERE ID_STATUS = 2"));
            // The copied RR gets id 2 and points at the renumbered RRR 3, and its lock user 5 is
            // reset to 0.
            Assert.Equal("2|3|0", Db.Scalar(file, "SELECT ID_RR || '|' || ID_RRR || '|' || ID_USER_LOCK FROM RR_INFO WHERE NUM_RR = 'РР-1'"));
            // The LBO row follows its schedule under the new ID_RR 2 with its sum unchanged.
            Assert.Equal(30.0, Db.Scalar(file, "SELECT LBO_YEAR1 FROM RR_ROW_LBO WHERE ID_RR = 2 AND CODE_KOSGU = '211'"));
        }

        [Fact]
        public void Frm_CreateSpravka_9SavesAndReopensANotice()
        {
            string file = Open();
            Exec(file, "INSERT INTO KLK_DEP (CODE_DEP, F_NAME_DEP, S_NAME_DEP, SIGN_DELETE) VALUES ('07', 'Департамент', 'Деп', 'W')",
                "INSERT INTO KLK_VIDIZM (CODE_VIDIZM, F_NAME_VIDIZM, S_NAME_VIDIZM, SIGN_DELETE) VALUES ('010', 'Изменение', 'Изм', 'W')",
                "INSERT INTO KU_ROW_LBO (ID_KU, CODE_RAZDEL, CODE_STATIA, CODE_VID, CODE_KOSGU) VALUES (1, '0102', '1234567', '100', '211')");
            SprBD.Add_Table_SPRAVKA_9_ROW_IST();
            SprBD.Add_Table_KLK_GPRG();
            SprBD.Add_Table_KLK_SBP();
            SprBD.Add_Table_SPRAVKA_14_INFO();
            CollectionSpr.FillListSpr();
            Spravka_9.Create();
            Frm_CreateSpravka_9 f = new Frm_CreateSpravka_9();
            f.Show();
            // Ui.When handles the next Frm_Spr that appears by pressing OK, so the picker opened
            // by btnDep takes the one seeded department.
            Ui.When<Frm_Spr>(s => Ui.Press(s, "btnOk"));
            Ui.Press(f, "btnDep");
            Ui.When<Frm_Spr>(s => Ui.Press(s, "btnOk"));
            Ui.Press(f, "btnVidIzm");
            Ui.Get<TextBox>(f, "txtOsn").Text = "Письмо";
            TabControl tab = Ui.Get<TabControl>(f, "tabControl");
            tab.SelectedIndex = 1;
            Ui.Get<ComboBox>(f, "cmbBK_LBO").SelectedIndex = 0;
            Ui.Get<TextBox>(f, "txtSummLBO1").Text = "100.5";
            // btnAddLBO is enabled once a budget code and a sum are filled in, and it is disabled
            // again after the row is added.
            Assert.True(Ui.Get<Button>(f, "btnAddLBO").Enabled);
            Ui.Press(f, "btnAddLBO");
            Assert.False(Ui.Get<Button>(f, "btnAddLBO").Enabled);
            // The attempt to move to tab 2 is refused, and the selection stays on tab 1.
            tab.SelectedIndex = 2;
            Assert.Equal(1, tab.SelectedIndex);
            Ui.Press(f, "btnSave");
            f.Close();

            Assert.Equal(new[] { "Данная справка сохранена!" }, Ui.Messages);
            Assert.Equal("07|010|Письмо|100.5", Db.Scalar(file, "SELECT CODE_DEP || '|' || CODE_VIDIZM || '|' || OSNOVANIE || '|' || LBO_ITOGO_YEAR1 FROM SPRAVKA_9_INFO"));
            // The four-digit section '0102' is stored split into '01' and '02'. The sum 100.5
            // appears both on the row and in the notice total.
            Assert.Equal("01|02|1234567|100|211|100.5", Db.Scalar(file, "SELECT CODE_RAZDEL || '|' || CODE_PODRAZDEL || '|' || CODE_STATIA || '|' || CODE_VID || '|' || CODE_KOSGU || '|' || SUM_YEAR1 FROM SPRAVKA_9_ROW_LBO"));

            // The saved notice is read back by its id and made current, so the reopened editor
            // shows the stored values.
            Class_Spravka_9 spr = new Class_Spravka_9 { ID_SPRAVKA = Spravka_9.CurrentSpravka.ID_SPRAVKA };
            Assert.True(spr.Read(false));
            Spravka_9.CurrentSpravka = spr;
            f = new Frm_CreateSpravka_9();
            f.Show();
            Assert.Equal("07 - Департамент", Ui.Get<TextBox>(f, "txtDep").Text);
            Assert.Equal("0102", Ui.Get<ListView>(f, "listViewLBO").Items[0].Text);
            Assert.True(Ui.Get<Button>(f, "btnSave").Enabled);
            f.Close();

            // printed while another user edits it: only the locker is named
            int other = FStart.GUser._Id_user + 1;
            Exec(file, "INSERT INTO SPR_USER VALUES (" + other + ", 'Петров П.П.', '', 1)", "UPDATE SPRAVKA_9_INFO SET ID_USER_LOCK = " + other);
            FStart.ReadMenuSpravki = new ToolStripMenuItem();
            Frm_ListSpravki list = new Frm_ListSpravki();
            list.LoadForm(9, new ToolStripStatusLabel());
            foreach (ListViewItem it in Ui.Get<ListView>(list, "lvSpr").Items) it.Selected = true;
            Ui.Press(list, "btnPrint");
            list.Close();
            // Printing is refused, and the message names the user from SPR_USER who holds the
            // lock.
            Assert.Equal("Документ заблокирован пользователем - Петров П.П.", Ui.Messages.Last());
        }

        // Schedules and notices of one budget code around the period 01.03.2014-31.03.2014; the
        // reports run with the default status «Подтверждено в ФК».
        static void ReportData()
        {
            string file = Open();
            Exec(file, "INSERT INTO SPR_BP (CODE_BP, S_NAME_BP, SIGN_DELETE) VALUES ('00101', 'Получатель', 'W')",
                "INSERT INTO SPR_TOFK (CODE_TOFK, S_NAME_TOFK) VALUES ('9500', 'УФК')");
            // Each tuple fills NUM_RR, ID_STATUS, CODE_TYPE_RR, DATE_ACTIV_RR and the LBO total.
            // Only RR-101 and RR-102 combine status 4 with a March date: RR-103 has status 1 and
            // RR-104 is dated May.
            string[] rr = { "'РР-101', 4, '01', '2014-03-10 00:00:00', 500", "'РР-102', 4, '05', '2014-03-20 00:00:00', 300",
                "'РР-103', 1, '05', '2014-03-15 00:00:00', 70", "'РР-104', 4, '05', '2014-05-01 00:00:00', 40" };
            // The schedule id is taken as i + 1, which relies on the fresh file numbering the four
            // schedules 1 to 4 in insert order. Each LBO row copies its schedule's total on the
            // same budget code.
            for (int i = 0; i < rr.Length; i++)
                Exec(file, "INSERT INTO RR_INFO (ID_BP, ID_TOFK, NUM_RR, ID_STATUS, CODE_TYPE_RR, DATE_ACTIV_RR, LBO_ITOGO_YEAR1) VALUES (1, 1, " + rr[i] + ")",
                    "INSERT INTO RR_ROW_LBO (ID_RR, CODE_RAZDEL, CODE_STATIA, CODE_VID, CODE_KOSGU, LBO_YEAR1) SELECT " + (i + 1) + ", '0102', '1234567', '100', '211', LBO_ITOGO_YEAR1 FROM RR_INFO WHERE ID_RR = " + (i + 1));
            // КУ-1 (2000, January) falls before the period and КУ-2 (1000, 5 March) falls inside
            // it, both on the same budget code.
            Exec(file, "INSERT INTO KU_INFO (NUM_KU, DATE_ACTIV_KU) VALUES ('КУ-1', '2014-01-15 00:00:00')", "INSERT INTO KU_INFO (NUM_KU, DATE_ACTIV_KU) VALUES ('КУ-2', '2014-03-05 00:00:00')",
                "INSERT INTO KU_ROW_LBO (ID_KU, CODE_RAZDEL, CODE_STATIA, CODE_VID, CODE_KOSGU, LBO_YEAR1) VALUES (1, '0102', '1234567', '100', '211', 2000)",
                "INSERT INTO KU_ROW_LBO (ID_KU, CODE_RAZDEL, CODE_STATIA, CODE_VID, CODE_KOSGU, LBO_YEAR1) VALUES (2, '0102', '1234567', '100', '211', 1000)");
        }

        // The report that «Просмотр» shows for the period 01.03.2014-31.03.2014: the text of its
        // preview window
        static string View(Rep_Period form)
        {
            form.Show();
            Ui.Get<DateTimePicker>(form, "dt1").Value = new DateTime(2014, 3, 1);
            Ui.Get<DateTimePicker>(form, "dt2").Value = new DateTime(2014, 3, 31);
            // Ui.Preview runs the press and returns the text of the preview window that the press
            // opens.
            return Ui.Preview(() => Ui.Press(form, "btnView"));
        }

        static string N(double d)
        {
            // Uses the current culture's separators, so N(2000) gives "2,000.00" under an
            // invariant-style culture, and the expected text matches whatever grouping the test
            // machine applies.
            return d.ToString("#,##0.00");
        }

        [Fact]
        public void Rep_List_RRListsConfirmedSchedulesOfThePeriod()
        {
            ReportData();
            Rep_List_RR form = new Rep_List_RR();
            string text = View(form);
            Assert.Contains("РР-101", text);
            Assert.Contains("РР-102", text);
            Assert.DoesNotContain("РР-103", text);
            Assert.DoesNotContain("РР-104", text);
            // 800 is 500 + 300 from the two confirmed March schedules.
            Assert.Matches("Итого.* " + N(800) + " ", text);
            // Unticking this fourth status box leaves no status chosen, so the second view is
            // refused with the expected message.
            Ui.Get<CheckBox[]>(form, "check")[3].Checked = false;
            Ui.Press(form, "btnView");
            Assert.Equal(new[] { "Необходимо указать один или несколько статусов РР!" }, Ui.Messages);
            form.Close();
        }

        [Fact]
        public void Rep_SVD_DOP_FINSumsOnlyAdditionalFinancing()
        {
            ReportData();
            using (Rep_SVD_DOP_FIN form = new Rep_SVD_DOP_FIN())
                Assert.Matches(@"0102 1234567 100 211 +" + N(300) + " ", View(form));
        }

        [Fact]
        public void Rep_CardLBOListsReceiptsAndDistributionWithBalance()
        {
            ReportData();
            string text;
            using (Rep_CardLBO form = new Rep_CardLBO()) text = View(form);
            // КУ-2 is a receipt of 1000 and КУ-1 lies outside the period; RR-101 then shows 0
            // received and 500 distributed.
            Assert.Matches(@"05\.03\.2014 Уведомление КУ-2 .*" + N(1000), text);
            Assert.Matches(@"10\.03\.2014 РР +РР-101 +00101 +" + N(0) + " +" + N(500), text);
            Assert.DoesNotContain("КУ-1", text);
            // The balance is 1000 − 500 − 300 = 200.
            Assert.Matches("Остаток +" + N(200), text);
        }

        [Fact]
        public void Rep_OborotVedCarriesTheOpeningBalance()
        {
            ReportData();
            using (Rep_OborotVed form = new Rep_OborotVed())
                Assert.Matches("0102 1234567 100 211 +" + N(2000) + " +" + N(1000) + " +" + N(800) + " +" + N(2200), View(form));
        }
    }
}
