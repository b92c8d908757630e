using System.Reflection;
using System.Windows.Forms;

namespace RR
{
    /// <summary>
    /// Контактная информация: программа и ее версия, исполнитель (вошедший пользователь: ФИО,
    /// должность, телефон из справочника сотрудников), как они попадают в выгружаемые документы.
    /// </summary>
    public partial class Frm_ContactInf : Form
    {
        public Frm_ContactInf()
        {
            InitializeComponent();
            ClUser u = FStart.GUser;
            string[,] rows = {
                { "Программа", Application.ProductName },
                { "Версия", Assembly.GetExecutingAssembly().GetName().Version.ToString() },
                { "Пользователь", u._Login },
                { "Исполнитель (ФИО)", u._Fio.Trim() },
                { "Должность", u._Dolg.Trim() },
                { "Телефон", u._Num_Phone.Trim() } };
            for (int i = 0; i < rows.GetLength(0); i++) lv.Items.Add(new ListViewItem(new string[] { rows[i, 0], rows[i, 1] }));
        }
    }
}
