/*
 * Exercises RR's spending schedule windows and treasury file exchange against a fresh database.
 * Open resets Ui, opens a new file through the shared FStart connection, and sets the status
 * filter, chapter fields, user 0 and an empty Cl_RRINFO. It also seeds one post, user, TOFK,
 * budget recipient and account, so every reference id is 1. AddRR adds a schedule with one BA row,
 * NewFile writes import files into a unique temp folder, and LoadAP and LoadSED drive the two
 * import windows. Dialog answers are queued on Ui before the button press that needs them, and the
 * tests then check recorded messages, statuses and rows.
 */
extern alias rr;
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Xunit;
using RR = rr::RR;

namespace Tests
{
    /// <summary>Spending schedules and their registries (hidden menus of RR).</summary>
    public class SpendingScheduleTests
    {
        static string Open()
        {
            Ui.Reset();
            string file = Db.NewFile();
            string cs = Db.ConnectStr(file);
            RR.FStart.Gds._ConnectStr = cs;
            RR.FStart.Gds._OleCon2007 = new rr::System.Data.OleDb.OleDbConnection(cs);
            RR.FStart.Gds._OleCon2007.Open();
            // This WHERE clause admits only schedules with ID_Status above 0 and CODE_TYPE_RR
            // above '00'.
            RR.FStart.Gds._STRFILTER = "  Where   RR_INFO.ID_Status > 0 and  RR_INFO.CODE_TYPE_RR > '00'  ";
            RR.FStart.GGlava._Code_Glava = "091";
            RR.FStart.GGlava._FName_Glava = "Глава";
            // User 0 matches the SPR_USER row inserted below, whose name the formation test later
            // expects in FIO_CHIEF.
            RR.FStart.GUser._Id_user = 0;
            RR.R01LookRu.GRRINFO = new RR.Cl_RRINFO();
            Sql(file, "INSERT INTO SPR_POST VALUES (1, 'Начальник')",
                "INSERT INTO SPR_USER VALUES (0, 'Иванов И.И.', '123', 1)",
                "INSERT INTO SPR_TOFK (CODE_TOFK, S_NAME_TOFK, F_NAME_TOFK) VALUES ('7300', 'УФК', 'УФК по области')",
                "INSERT INTO SPR_BP (CODE_BP, S_NAME_BP, F_NAME_BP, SIGN_DELETE) VALUES ('12345', 'БП', 'Получатель', 'W')",
                "INSERT INTO SPR_ACCOUNT (ID_BP, ID_TOFK, NUM_ACCOUNT, DATE_LOAD, SIGN_DELETE) VALUES (1, 1, '01123450000', '2014-01-01 00:00:00', 'W')");
            return file;
        }

        static void Sql(string file, params string[] sql)
        {
            foreach (string s in sql) Db.Scalar(file, s);
        }

        /// <summary>A draft schedule of BP 12345 with one BA row; its status is status.</summary>
        static void AddRR(string file, int status, int idRRR, string ba)
        {
            // ID_RR is not given, so on a fresh file this first schedule gets id 1, which the
            // RR_ROW_BA insert hard-codes as its owner. The same ba goes into BA_ITOGO_YEAR1 and
            // the row's yearly sum, so the total matches its row.
            Sql(file, "INSERT INTO RR_INFO (ID_BP, ID_RRR, ID_ACCOUNT, ID_TOFK, ID_STATUS, ID_SECRET, NUM_RR, CODE_TYPE_RR, NUM_ACCOUNT_BP, " +
                "DATE_RR, DATE_ACTIV_RR, CODE_SPEC_DIRECTIVE, NAME_SPEC_DIRECTIVE, BA_ITOGO_YEAR1) VALUES (1, " + idRRR + ", 1, 1, " + status +
                ", 0, '091/12345/001', '05', '01123450000', '2014-03-01 00:00:00', '2014-03-02 00:00:00', '05', 'доп', " + ba + ")",
                "INSERT INTO RR_ROW_BA VALUES (1, '091', '0104', '1234567', '244', '226', " + ba + ", 0, 0, 'KBK', 'прим')");
        }

        static string NewFile(string name, params string[] lines)
        {
            // A new GUID folder per call keeps files from different tests apart. Files are written
            // with Encoding.Default, and the export test reads them back with the same encoding.
            string dir = Path.Combine(Path.GetTempPath(), "rrtests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string path = Path.Combine(dir, name);
            File.WriteAllLines(path, lines, Encoding.Default);
            return path;
        }

        [Fact]
        public void RegistryExportWritesTheScheduleWhereTheLoadReadsIt()
        {
            string file = Open();
            Sql(file, "INSERT INTO RRR_INFO (NUM_RRR, ID_STATUS, ID_SECRET, DATE_RRR, DATE_ACTIV_RRR) VALUES ('1', 2, 0, '2014-03-05 00:00:00', '2014-03-06 00:00:00')");
            AddRR(file, 2, 1, "10.5");
            RR.FStart.ReadMenuKU = RR.FStart.ReadMenuRR = RR.FStart.ReadMenuRRR = RR.FStart.ReadPuthBaza = new ToolStripMenuItem();
            RR.FStart.GGlava._Code_TOFK = "7300";
            RR.FStart.GGlava._SName_TOFK = "УФК";
            var f = new RR.RRR01LookRu(new ToolStripStatusLabel());
            f.Show();                                           // its Load lists the registry and selects it
            string dir = Path.GetDirectoryName(NewFile("x"));
            const string chars = "123456789ABCDEFGHIJKLMNOPQRSTUV";
            // The name is built from "00091", the day's character and the month's character. On 10
            // March, day 10 gives chars[9] = 'A' and month 3 gives chars[2] = '3', so the name is
            // 00091A00.AP3.
            string path = Path.Combine(dir, "00091" + chars[DateTime.Now.Day - 1] + "00.AP" + chars[DateTime.Now.Month - 1]);
            // A file with that name already exists, and the export must overwrite it rather than
            // append to it.
            File.WriteAllText(path, "FK|прежняя выгрузка за этот день|\r\n");           // the export replaces it
            Ui.FileDialog(Path.Combine(dir, "out"));
            Ui.Answer = DialogResult.No;                        // no inventory printout
            Ui.Press(f, "btnOuttext");
            f.Close();
            Assert.Equal("Текстовый файл сформирован!\nПечатать опись расходных расписаний?", Ui.Messages.Last());
            // Exporting moves both the schedule and its registry from status 2 to status 3.
            Assert.Equal(3, Db.Scalar(file, "SELECT ID_STATUS FROM RR_INFO"));
            Assert.Equal(3, Db.Scalar(file, "SELECT ID_STATUS FROM RRR_INFO"));
            // The first three lines are the FK, FROM and TO headers, and the registry line follows
            // them.
            string[] l = File.ReadAllLines(path, Encoding.Default).Skip(3).ToArray();   // after FK, FROM, TO
            Assert.Equal("AP|1|05.03.2014|06.03.2014|", l[0]);
            string[] rc = l[1].Split('|');
            Assert.Equal(new[] { "APRC", "12345", "091/12345/001", "01.03.2014", "02.03.2014", "0" }, rc.Take(6));
            Assert.Equal("01123450000", rc[8]);
            Assert.Equal("доп", rc[11]);
            Assert.Equal("05", rc[12]);
            // The sum 10.5 is written with two decimals.
            Assert.Equal("10.50", rc[14]);
            // The BA code joins chapter 091, section 0104, article, type and KOSGU into one
            // 20-character field.
            Assert.Equal("APBASTR|09101041234567244226|KBK|10.50|0.00|0.00|прим|", l[2]);
            // Exactly three lines follow the headers, so the stale content from the earlier file
            // is gone.
            Assert.Equal(3, l.Length);
        }

        [Fact]
        public void FormationChecksTheSumsThenNumbersTheSchedule()
        {
            string file = Open();
            AddRR(file, 1, 0, "-5");
            RR.FStart.ReadMenuKU = RR.FStart.ReadMenuRR = RR.FStart.ReadMenuRRR = RR.FStart.ReadPuthBaza = new ToolStripMenuItem();
            var list = new RR.R01LookRu(new ToolStripStatusLabel());
            list.Show();
            Ui.Get<ListView>(list, "lvRR").Items[0].Selected = true;
            // These are captured inside the handler because it runs while R05Formir is open,
            // before btnFormir returns.
            object status = null;
            bool closed = false;
            Ui.When<RR.R05Formir>(f =>
            {
                // Both dates are still unchecked here, so this press gives the date message.
                Ui.Press(f, "btnForm");
                Ui.Get<DateTimePicker>(f, "dtForm_RR").Checked = true;
                Ui.Get<DateTimePicker>(f, "dtAct_RR").Checked = true;
                // The BA row holds −5, so this press is refused with the negative-sum message and
                // the status stays 1.
                Ui.Press(f, "btnForm");
                status = Db.Scalar(file, "SELECT ID_STATUS FROM RR_INFO");
                // Once the row sum is positive, the third press forms the schedule and closes the
                // window.
                Sql(file, "UPDATE RR_ROW_BA SET BA_YEAR1 = 7");
                Ui.Press(f, "btnForm");
                closed = !f.Visible;
                if (!closed) f.Close();
            });
            Ui.Press(list, "btnFormir");
            Assert.Equal("Необходимо указать дату формирования!", Ui.Messages[0]);
            Assert.Contains("в разделе БА по БК 0104 1234567 244 226 сумма с начала года меньше нуля", Ui.Messages[1]);
            Assert.Equal(1, status);
            Assert.True(closed);
            Assert.Equal(2, Db.Scalar(file, "SELECT ID_STATUS FROM RR_INFO"));
            Assert.Equal("091/12345/001", Db.Scalar(file, "SELECT NUM_RR FROM RR_INFO"));
            // The total is recomputed from the row, changing 5 to 7, and the chief's name comes
            // from user 0.
            Assert.Equal(7.0, Db.Scalar(file, "SELECT BA_ITOGO_YEAR1 FROM RR_INFO"));
            Assert.Equal("Иванов И.И.", Db.Scalar(file, "SELECT FIO_CHIEF FROM RR_INFO"));
            list.Close();
        }

        [Fact]
        public void OneCharacterAccountIsListedAndLeftOutByTheAccountFilter()
        {
            string file = Open();
            AddRR(file, 1, 0, "10");
            // The schedule's account becomes the one-character '1', and a matching account row is
            // added to the directory.
            Sql(file, "UPDATE RR_INFO SET NUM_ACCOUNT_BP = '1'",
                "INSERT INTO SPR_ACCOUNT (ID_BP, ID_TOFK, NUM_ACCOUNT, DATE_LOAD, SIGN_DELETE) VALUES (1, 1, '1', '2014-01-01 00:00:00', 'W')");
            RR.FStart.ReadMenuKU = RR.FStart.ReadMenuRR = RR.FStart.ReadMenuRRR = RR.FStart.ReadPuthBaza = new ToolStripMenuItem();
            var list = new RR.R01LookRu(new ToolStripStatusLabel());
            list.Show();
            // Column 20 of the schedule list shows the account number as stored.
            Assert.Equal("1", Ui.Get<ListView>(list, "lvRR").Items[0].SubItems[20].Text);
            list.Close();

            var accounts = new RR.Spr04Budget(0);
            accounts.Show();
            Ui.Press(accounts, "btn01");
            // After btn01, only the 11-digit account remains listed, and '1' is left out.
            Assert.Equal(new[] { "01123450000" }, Ui.Get<ListView>(accounts, "LvBudget").Items.Cast<ListViewItem>().Select(i => i.Text));
            accounts.Close();
        }

        [Fact]
        public void SpecialInstructionsListTheCodesAndRefuseAForbiddenPair()
        {
            string file = Open();
            AddRR(file, 1, 0, "10");
            RR.FStart.ReadMenuKU = RR.FStart.ReadMenuRR = RR.FStart.ReadMenuRRR = RR.FStart.ReadPuthBaza = new ToolStripMenuItem();
            var list = new RR.R01LookRu(new ToolStripStatusLabel());
            list.Show();
            Ui.Get<ListView>(list, "lvRR").Items[0].Selected = true;
            string[] codes = null;
            Ui.When<RR.R03SpecUkaz>(f =>
            {
                var lv = Ui.Get<ListView>(f, "LvUkaz");
                codes = lv.Items.Cast<ListViewItem>().Select(i => i.SubItems[1].Text).ToArray();
                // Checking indexes 0 and 2 selects codes 01 and 03, which the first click refuses.
                foreach (ListViewItem i in lv.Items) i.Checked = i.Index == 0 || i.Index == 2;      // 01 and 03
                Ui.Get<Button>(f, "button1").PerformClick();
                lv.Items[2].Checked = false;
                // Codes 01 and 08 are accepted, and they are saved joined by a comma.
                lv.Items[4].Checked = true;                                                        // 01 and 08
                Ui.Get<Button>(f, "button1").PerformClick();
            });
            Ui.Get<Button>(list, "btnSpec").PerformClick();
            list.Close();
            Assert.Equal(new[] { "01", "02", "03", "05", "08" }, codes);
            Assert.Equal(new[] { "Выбранное сочетание кодов специальных указаний - недопустимо!" }, Ui.Messages);
            // Accepting the codes also changes CODE_TYPE_RR from '05' to '01'.
            Assert.Equal("01,08|01", Db.Scalar(file, "SELECT CODE_SPEC_DIRECTIVE || '|' || CODE_TYPE_RR FROM RR_INFO"));
        }

        static RR.R06LoadRR LoadAP(string path)
        {
            var f = new RR.R06LoadRR();
            f.Show();
            // The path is queued before btnOpen so that the open dialog returns it, then btnLoad
            // imports it.
            Ui.FileDialog(path);
            Ui.Press(f, "btnOpen");
            Ui.Press(f, "btnLoad");
            return f;
        }

        [Fact]
        public void LoadOfATreasuryFileAddsDraftSchedules()
        {
            string file = Open();
            string[] body = {
                "APRC|12345|77|01.03.2014|02.03.2014|0|||01123450000|||доп|01,05||10.00|0|0|20.00|0|0|",
                "APBASTR|09101041234567244226|KBK|10.00|0|0|прим|",
                "APLBOSTR|09101041234567244226||20.00|0|0||" };
            // This file has no FK header and names chapter 00092, and it is refused with the
            // chapter-mismatch message without adding any schedule.
            var f = LoadAP(NewFile("0009101.AP1", new[] { "FROM|||1|00092|Чужая|" }.Concat(body).ToArray()));
            Assert.Equal("Код Главы в текстовом файле не совпадает с кодом текущей Главы!", Ui.Messages.Last());
            Assert.Equal(0L, Db.Scalar(file, "SELECT COUNT(*) FROM RR_INFO"));
            f.Close();

            f = LoadAP(NewFile("0009101.AP1", new[] { "FK|TXAP090925|x||", "FROM|||1|00091|Глава|" }.Concat(body).ToArray()));
            f.Close();
            Assert.Equal(1L, Db.Scalar(file, "SELECT COUNT(*) FROM RR_INFO WHERE ID_STATUS = 1 AND ID_BP = 1 AND ID_TOFK = 1 AND CODE_TYPE_RR = '05'"));
            Assert.Equal(20.0, Db.Scalar(file, "SELECT LBO_ITOGO_YEAR1 FROM RR_INFO"));
            // Dates in the file are dd.MM.yyyy, so 01.03.2014 loads as 1 March.
            Assert.Equal(new DateTime(2014, 3, 1), Db.Scalar(file, "SELECT DATE_RR FROM RR_INFO"));
            // The 20-character BA code is split back into section, article and KOSGU, and the next
            // field becomes CODE_PUPOSE.
            Assert.Equal(10.0, Db.Scalar(file, "SELECT BA_YEAR1 FROM RR_ROW_BA WHERE CODE_RAZDEL = '0104' AND CODE_STATIA = '1234567' AND CODE_KOSGU = '226' AND CODE_PUPOSE = 'KBK'"));
            Assert.Equal(20.0, Db.Scalar(file, "SELECT LBO_YEAR1 FROM RR_ROW_LBO WHERE ID_RR = 1"));

            // a schedule of an unknown account is refused with its rows; the next one still loads
            f = LoadAP(NewFile("0009101.AP1", new[] { "FK|TXAP090925|x||", "FROM|||1|00091|Глава|",
                "APRC|12345|78|01.03.2014|02.03.2014|0|||09999999999|||доп|01,05||10.00|0|0|20.00|0|0|", body[1] }.Concat(body).ToArray()));
            f.Close();
            Assert.Contains("В базе данных отсутствуют необходимые лицевые счета! Загрузка невозможна!", Ui.Messages);
            Assert.Equal(2L, Db.Scalar(file, "SELECT COUNT(*) FROM RR_INFO"));
            Assert.Equal(2L, Db.Scalar(file, "SELECT COUNT(*) FROM RR_ROW_BA"));
        }

        static string[] LoadSED(RR.Spr01LoadSprCED1 f, string name, params string[] lines)
        {
            // Every SED file gets the FK header prepended, and the lines of the error box are
            // returned for the test to search.
            Ui.FileDialog(NewFile(name, new[] { "FK|TX||" }.Concat(lines).ToArray()));
            Ui.Press(f, "btnOpen");
            Ui.Press(f, "btnLoad");
            return Ui.Get<TextBox>(f, "TbError").Lines;
        }

        [Fact]
        public void SedImportLoadsTofkBudgetRecipientsAndAccounts()
        {
            string file = Open();
            var f = new RR.Spr01LoadSprCED1();
            f.Show();
            LoadSED(f, "0009101.TF1", "TF|7300|УФК новое|УФК по области|", "TF|7400|УФК 2|УФК по краю|");
            Assert.Equal("УФК новое", Db.Scalar(file, "SELECT S_NAME_TOFK FROM SPR_TOFK WHERE CODE_TOFK = '7300'"));
            // 7300 is renamed in place and 7400 is added, which gives two TOFK rows.
            Assert.Equal(2L, Db.Scalar(file, "SELECT COUNT(*) FROM SPR_TOFK"));

            // a full register: BP 12345 is missing from it and becomes inactive
            string[] log = LoadSED(f, "0009101.BB1", "BB|54321|Новый|Новый получатель|W|01.02.2014|");
            Assert.Contains("Записей в текстовом файле - 1.", log);
            Assert.Equal("D", Db.Scalar(file, "SELECT SIGN_DELETE FROM SPR_BP WHERE CODE_BP = '12345'"));
            Assert.Equal("W", Db.Scalar(file, "SELECT SIGN_DELETE FROM SPR_BP WHERE CODE_BP = '54321'"));
            // changes only: 12345 is active again, 54321 untouched
            LoadSED(f, "0009101.VE1", "VE|12345|БП|Получатель|W||");
            Assert.Equal(2L, Db.Scalar(file, "SELECT COUNT(*) FROM SPR_BP WHERE SIGN_DELETE = 'W'"));

            log = LoadSED(f, "0009101.CH1", "CH|03543210000|54321|7400|W|01.02.2014|", "CH|01999990000|99999|7400|W||");
            // One account names an unknown BP, so the whole file is rejected and only the seeded
            // account remains.
            Assert.Contains("Л/с 01999990000: в справочнике нет БП с кодом 99999", log);
            Assert.Contains("Справочник лицевых счетов не загружен.Есть ошибки! ", log);
            Assert.Equal(1L, Db.Scalar(file, "SELECT COUNT(*) FROM SPR_ACCOUNT"));

            LoadSED(f, "0009101.CH1", "CH|03543210000|54321|7400|W|01.02.2014|", "CH|01123450000|12345|7400|D||");
            // With both lines valid, the new account is added under TOFK 7400 (id 2). The seeded
            // account moves to that TOFK and is marked D.
            Assert.Equal(2L, Db.Scalar(file, "SELECT COUNT(*) FROM SPR_ACCOUNT WHERE ID_TOFK = 2"));
            Assert.Equal(new DateTime(2014, 2, 1), Db.Scalar(file, "SELECT DATE_LOAD FROM SPR_ACCOUNT WHERE NUM_ACCOUNT = '03543210000'"));
            Assert.Equal("D", Db.Scalar(file, "SELECT SIGN_DELETE FROM SPR_ACCOUNT WHERE NUM_ACCOUNT = '01123450000'"));
            Assert.Equal("Обработка файла завершена!", Ui.Messages.Last());
            f.Close();
        }
    }
}
