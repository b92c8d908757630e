/*
 * Loads treasury notices from pipe-separated text through U01LoadKUtext and checks what U02LookKu
 * lists, locks and deletes against the tables of a new database. Start must run first in each
 * test: it opens the shared connection, sets the user, the budget code and the main record, and
 * puts disabled menu items in FStart's static fields so the viewer's closing can be seen turning
 * them back on. LoadFile writes the text to KU17.txt beside the database and answers the loader's
 * file dialog with that file, while the Ui timers close message boxes and collect their texts.
 */
extern alias rr;
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using RR = rr::RR;

namespace Tests
{
    /// <summary>«Казначейские уведомления»: U02LookKu and its loader U01LoadKUtext.</summary>
    public class TreasuryNoticeTests
    {
        /// <summary>
        /// The sender line's 00123 matches the budget code 123 set in Start. Its sums, checked in
        /// the list: 1000.50 + 500 = 1500.50 for the KUBA rows, and 300.25 + 400 = 700.25 and 0 +
        /// 100 = 100 for the KULBO rows.
        /// </summary>
        const string Notice =
            "FK|KU|\n" +
            "FROM|1234|УФК|01.03.2014|00123|\n" +
            "KU|17|03.03.2014|05.03.2014|04.03.2014|03123000010|0|1|0101|Уведомление по ассигнованиям|Петров|Экономист|1234|Сидоров|Руководитель|Кузнецова|Главный бухгалтер|\n" +
            "KUBA|12301131234567244|1000.50|200|0|по смете|\n" +
            "KUBA|12301041234567121|500|0|0||\n" +
            "KULBO|12301131234567244226|300.25|0|0||\n" +
            "KULBO|12301041234567121211|400|100|0||\n";

        string file;

        /// <summary>
        /// User 5 is the one the viewer records in its lock; user 9, added below, is the other user
        /// a lock can name.
        /// </summary>
        void Start(int user = 5)
        {
            Ui.Reset();
            file = Db.NewFile();
            string cs = Db.ConnectStr(file);
            RR.FStart.Gds._ConnectStr = cs;
            RR.FStart.Gds._OleCon2007 = new rr::System.Data.OleDb.OleDbConnection(cs);
            RR.FStart.Gds._OleCon2007.Open();
            RR.FStart.GUser._Id_user = user;
            RR.FStart.GUser._Fio = "Петров";
            RR.FStart.GGlava._Code_Glava = "123";
            // The main record starts with an empty account; loading fills NUM_ACCOUNT_R from the
            // KU line.
            Db.Scalar(file, "INSERT INTO SPR_GLAVA_MAIN (CODE_GLAVA, NUM_ACCOUNT_R) VALUES ('123', '')");
            Db.Scalar(file, "INSERT INTO SPR_USER (ID_USER, FIO) VALUES (9, 'Иванов')");
            // New disabled items, so a test can see the viewer enable them again.
            RR.FStart.ReadMenuKU = new ToolStripMenuItem { Enabled = false };
            RR.FStart.ReadMenuRR = new ToolStripMenuItem { Enabled = false };
            RR.FStart.ReadMenuRRR = new ToolStripMenuItem { Enabled = false };
            RR.FStart.ReadPuthBaza = new ToolStripMenuItem { Enabled = false };
        }

        /// <summary>Presses «Открыть» of the shown loader, chooses the file in its file dialog, presses «Загрузить».</summary>
        void LoadFile(Form loader, string text)
        {
            // The fixed name is what KU_FILE stores as FILE_NAME_SHORT.
            string path = Path.Combine(Path.GetDirectoryName(file), "KU17.txt");
            File.WriteAllText(path, text);
            // Registered before btnOpen, because the dialog opens modally inside that press.
            Ui.FileDialog(path);
            Ui.Press(loader, "btnOpen");
            Ui.Press(loader, "btnLoad");
        }

        /// <summary>Loads a file through a loader window of its own.</summary>
        void LoadFile(string text)
        {
            var loader = new RR.U01LoadKUtext();
            loader.Show();
            // The loader is closed even when a press fails, so it doesn't stay open into the next
            // test.
            try { LoadFile(loader, text); }
            finally { loader.Close(); }
        }

        RR.U02LookKu Open()
        {
            var look = new RR.U02LookKu(new ToolStripStatusLabel("Казначейские уведомления"));
            look.Show();
            return look;
        }

        static ListView Lv(Form f, string name) { return Ui.Get<ListView>(f, name); }

        [Fact]
        public void LoadedNoticeIsListedWithItsNumberDatesAndTotals()
        {
            Start();
            RR.U02LookKu look = Open();
            // the loader's own file dialog needs the action timer: act after the tick, inside the modal loop
            Ui.When<RR.U01LoadKUtext>(f => f.BeginInvoke(new Action(() => { try { LoadFile(f, Notice); } finally { Ui.Press(f, "btnClose"); } })));
            Ui.Press(look, "BtnLoad");

            ListViewItem it = Lv(look, "lvKU").Items[0];
            Assert.Equal(new[] { "17", "03.03.2014", "05.03.2014", "Уведомление по ассигнованиям" }, new[] { it.SubItems[0].Text, it.SubItems[1].Text, it.SubItems[2].Text, it.SubItems[3].Text });
            // N2 uses the current culture, as the list does.
            Assert.Equal(new[] { string.Format("{0:N2}", 1500.50), string.Format("{0:N2}", 700.25), string.Format("{0:N2}", 100) },
                new[] { it.SubItems[4].Text, it.SubItems[7].Text, it.SubItems[8].Text });
            // The KOSGU code is the last three digits of the 20-digit KULBO code:
            // 12301131234567244226 gives 226.
            Assert.Equal("226", Db.Scalar(file, "SELECT CODE_KOSGU FROM KU_ROW_LBO WHERE LBO_YEAR1 = 300.25"));
            // SubItems[11] holds the notice's ID_KU.
            Assert.Equal("KU17.txt", Db.Scalar(file, "SELECT FILE_NAME_SHORT FROM KU_FILE WHERE ID_KU = " + it.SubItems[11].Text));
            // The account from the KU line is written into the main record.
            Assert.Equal("03123000010", Db.Scalar(file, "SELECT NUM_ACCOUNT_R FROM SPR_GLAVA_MAIN"));
            Ui.Press(look, "BtnCancel");
        }

        [Fact]
        public void ViewedNoticeShowsItsRowsAndIsLockedUntilTheWindowCloses()
        {
            Start();
            LoadFile(Notice);
            RR.U02LookKu look = Open();
            // 12301041234567121 shows as 0104 1234567 121, without the leading 123; the rows are
            // sorted, so the second KUBA line comes first.
            Assert.Equal(new[] { "0104 1234567 121", "0113 1234567 244" }, new[] { Lv(look, "lvBA").Items[0].Text, Lv(look, "lvBA").Items[1].Text });
            Assert.Equal(2, Lv(look, "lvLBO").Items.Count);
            // Opening the viewer locks the notice with user 5.
            Assert.Equal(5, Db.Scalar(file, "SELECT ID_USER_LOCK FROM KU_INFO"));

            Ui.Press(look, "BtnCancel");
            // Closing the viewer sets the lock back to 0 and enables the four menu items.
            Assert.Equal(0, Db.Scalar(file, "SELECT ID_USER_LOCK FROM KU_INFO"));
            Assert.True(RR.FStart.ReadMenuKU.Enabled && RR.FStart.ReadMenuRR.Enabled && RR.FStart.ReadMenuRRR.Enabled && RR.FStart.ReadPuthBaza.Enabled);
        }

        [Fact]
        public void NoticeLockedByAnotherUserIsNotShown()
        {
            Start();
            LoadFile(Notice);
            // A lock by user 9, whose name Start put in SPR_USER.
            Db.Scalar(file, "UPDATE KU_INFO SET ID_USER_LOCK = 9");
            RR.U02LookKu look = Open();
            Assert.Empty(Lv(look, "lvBA").Items);
            Assert.Equal(new[] { "Документ заблокирован пользователем - Иванов" }, Ui.Messages);
            Ui.Press(look, "BtnCancel");
            // Closing the viewer leaves another user's lock in place.
            Assert.Equal(9, Db.Scalar(file, "SELECT ID_USER_LOCK FROM KU_INFO"));
        }

        [Fact]
        public void DeletedNoticeLeavesNoRows()
        {
            Start();
            LoadFile(Notice);
            RR.U02LookKu look = Open();
            Ui.Press(look, "BtnDelete");
            Assert.Empty(Lv(look, "lvKU").Items);
            Assert.Empty(Lv(look, "lvBA").Items);
            // Deleting removes the notice together with its rows and its file record.
            foreach (string t in new[] { "KU_INFO", "KU_ROW_BA", "KU_ROW_LBO", "KU_FILE" })
                Assert.Equal(0L, Db.Scalar(file, "SELECT COUNT(*) FROM " + t));
            Ui.Press(look, "BtnCancel");
        }

        /// <summary>
        /// Refused files: another document type, an empty file, a budget code other than 123, an
        /// amount written with a space, and the date 31.02.2014.
        /// </summary>
        [Theory]
        [InlineData("FK|AP|\nFROM|1234|УФК|01.03.2014|00123|\nAPRC|1|2|\n", "Не верно выбран файл!")]
        [InlineData("", "Не верно выбран файл!")]
        [InlineData("FK|KU|\nFROM|1234|УФК|01.03.2014|00777|\nKU|17|", "Код Главы в текстовом файле не совпадает с кодом текущей Главы!")]
        [InlineData("FK|KU|\nFROM|1234|УФК|01.03.2014|00123|\nKU|17|03.03.2014|05.03.2014|04.03.2014|031|0|1|||||||||\nKUBA|12301131234567244|1 000|0|0||\n", "Не верно выбран файл!")]
        [InlineData("FK|KU|\nFROM|1234|УФК|01.03.2014|00123|\nKU|17|31.02.2014|05.03.2014|04.03.2014|031|0|1|||||||||\nKUBA|12301131234567244|1|0|0||\n", "Не верно выбран файл!")]
        public void LoaderRefusesAFileNotInTheNoticeLayout(string text, string message)
        {
            Start();
            LoadFile(text);
            Assert.Equal(new[] { message }, Ui.Messages);
            // A refused file stores no notice.
            Assert.Equal(0L, Db.Scalar(file, "SELECT COUNT(*) FROM KU_INFO"));
        }
    }
}
