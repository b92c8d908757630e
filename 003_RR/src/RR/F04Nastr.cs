/*
 * Fills a read-only, two-column list with the current database file, fields of the shared head
 * record and the information type, one row per entry of a name/value table.
 */
using System.Data.OleDb;
using System.Windows.Forms;

namespace RR
{
    /// <summary>
    /// Настройки текущей базы данных (только просмотр): файл базы, главная запись SPR_GLAVA_MAIN
    /// (FStart.GGlava) и тип информации.
    /// </summary>
    public partial class F04Nastr : Form
    {
        public F04Nastr()
        {
            InitializeComponent();
            ClGlava g = FStart.GGlava;
            // Appending "" turns a null field into an empty string before Trim. The information
            // type shows "Открытый" for "1", "Закрытый" for "2" and "не указан" for any other
            // value.
            string[,] rows = {
                { "Файл базы данных", new OleDbConnection(FStart.Gds._ConnectStr).DataSource },
                { "Глава", (g._Code_Glava + "").Trim() + " - " + (g._FName_Glava + "").Trim() },
                { "ТОФК", (g._Code_TOFK + "").Trim() + " - " + (g._SName_TOFK + "").Trim() },
                { "Лицевой счет", (g._NUM_ACCount_R + "").Trim() },
                { "Код СБП", (g._Code_SBP + "").Trim() },
                { "Дата загрузки", g._Date_Load + "" },
                { "Тип информации", TypeServer.TYPE_SERVER == "1" ? "Открытый" : TypeServer.TYPE_SERVER == "2" ? "Закрытый" : "не указан" } };
            for (int i = 0; i < rows.GetLength(0); i++) lv.Items.Add(new ListViewItem(new string[] { rows[i, 0], rows[i, 1] }));
        }
    }
}
