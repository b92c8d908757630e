using System.Reflection;
using System.Windows.Forms;

namespace RR
{
    /// <summary>
    /// Контактная информация: программа и ее версия, исполнитель (вошедший пользователь: ФИО,
    /// должность, телефон из справочника сотрудников), как они попадают в выгружаемые документы.
    /// </summary>
    public class Frm_ContactInf : Form
    {
        public Frm_ContactInf()
        {
            Text = "Контактная информация";
            Width = 600;
            Height = 230;
            StartPosition = FormStartPosition.CenterParent;
            ListView lv = new ListView { View = View.Details, FullRowSelect = true, Dock = DockStyle.Fill };
            lv.Columns.Add("Параметр", 170);
            lv.Columns.Add("Значение", 400);
            ClUser u = FStart.GUser;
            string[,] rows = {
                { "Программа", Application.ProductName },
                { "Версия", Assembly.GetExecutingAssembly().GetName().Version.ToString() },
                { "Пользователь", u._Login },
                { "Исполнитель (ФИО)", u._Fio.Trim() },
                { "Должность", u._Dolg.Trim() },
                { "Телефон", u._Num_Phone.Trim() } };
            for (int i = 0; i < rows.GetLength(0); i++) lv.Items.Add(new ListViewItem(new string[] { rows[i, 0], rows[i, 1] }));
            Button btnClose = new Button { Text = "Закрыть", DialogResult = DialogResult.Cancel, Dock = DockStyle.Bottom };
            Controls.Add(lv);
            Controls.Add(btnClose);
            CancelButton = btnClose;
        }
    }
}
