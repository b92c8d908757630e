using System.Data.OleDb;
using System.Windows.Forms;

namespace RR
{
    /// <summary>
    /// Настройки текущей базы данных (только просмотр): файл базы, главная запись SPR_GLAVA_MAIN
    /// (FStart.GGlava) и тип информации.
    /// </summary>
    public class F04Nastr : Form
    {
        public F04Nastr()
        {
            Text = "Настройки";
            Width = 700;
            Height = 260;
            StartPosition = FormStartPosition.CenterParent;
            ListView lv = new ListView { View = View.Details, FullRowSelect = true, Dock = DockStyle.Fill };
            lv.Columns.Add("Параметр", 170);
            lv.Columns.Add("Значение", 500);
            ClGlava g = FStart.GGlava;
            string[,] rows = {
                { "Файл базы данных", new OleDbConnection(FStart.Gds._ConnectStr).DataSource },
                { "Глава", (g._Code_Glava + "").Trim() + " - " + (g._FName_Glava + "").Trim() },
                { "ТОФК", (g._Code_TOFK + "").Trim() + " - " + (g._SName_TOFK + "").Trim() },
                { "Лицевой счет", (g._NUM_ACCount_R + "").Trim() },
                { "Код СБП", (g._Code_SBP + "").Trim() },
                { "Дата загрузки", g._Date_Load + "" },
                { "Тип информации", TypeServer.TYPE_SERVER == "1" ? "Открытый" : TypeServer.TYPE_SERVER == "2" ? "Закрытый" : "не указан" } };
            for (int i = 0; i < rows.GetLength(0); i++) lv.Items.Add(new ListViewItem(new string[] { rows[i, 0], rows[i, 1] }));
            Button btnClose = new Button { Text = "Закрыть", DialogResult = DialogResult.Cancel, Dock = DockStyle.Bottom };
            Controls.Add(lv);
            Controls.Add(btnClose);
            CancelButton = btnClose;
        }
    }
}
