/*
 * Lets the user choose a database file, and accepts it only after a test connection to it opens.
 * The constructor shows the data source of the current connection string. The browse button fills
 * the path box. The OK handler builds a Jet OLE DB string from the trimmed path and opens and
 * closes a connection with it. Only then does it store the string in the shared settings and write
 * INIT.ini.
 */
using System;
using System.Data.OleDb;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace RR
{
    /// <summary>
    /// Выбор файла базы данных. ОК: файл, который открывается как база данных, становится строкой
    /// подключения FStart.Gds._ConnectStr и последней строкой DSN\INIT.ini; Отмена - DialogResult.Cancel.
    /// </summary>
    public partial class F02Connect : Form
    {
        public F02Connect()
        {
            InitializeComponent();
            txtPath.Text = new OleDbConnection(FStart.Gds._ConnectStr).DataSource;
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dlg = new OpenFileDialog { Filter = "База данных (*.mdb)|*.mdb|Все файлы (*.*)|*.*", FileName = txtPath.Text })
            {
                if (dlg.ShowDialog() == DialogResult.OK) txtPath.Text = dlg.FileName;
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            string path = txtPath.Text.Trim();
            string str = "Provider=Microsoft.Jet.OLEDB.4.0;" + "Data Source = " + path;
            try
            {
                using (OleDbConnection conn = new OleDbConnection(str)) conn.Open();
            }
            catch
            {
                // Any exception while opening, such as a missing file or a file that is not a
                // database, lands here and leaves the dialog open with nothing changed.
                MessageBox.Show("Необходимо указать путь к файлу базы данных!", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            FStart.Gds._ConnectStr = str;
            FStart.Gds._Code_return = 0;
            // The file is rewritten to hold one line, the path, in the system default code page.
            File.WriteAllBytes(Application.StartupPath + @"\DSN\INIT.ini", Encoding.Default.GetBytes(path + Environment.NewLine));
            DialogResult = DialogResult.OK;
        }
    }
}
