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
    public class F02Connect : Form
    {
        private TextBox txtPath = new TextBox();

        public F02Connect()
        {
            Text = "Путь к файлу базы данных";
            Width = 560;
            Height = 140;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            StartPosition = FormStartPosition.CenterScreen;
            txtPath.SetBounds(10, 30, 470, 20);
            txtPath.Text = new OleDbConnection(FStart.Gds._ConnectStr).DataSource;
            Button btnBrowse = new Button { Text = "...", Bounds = new System.Drawing.Rectangle(490, 29, 40, 22) };
            btnBrowse.Click += btnBrowse_Click;
            Button btnOk = new Button { Text = "ОК", Bounds = new System.Drawing.Rectangle(350, 65, 85, 25) };
            btnOk.Click += btnOk_Click;
            Button btnCancel = new Button { Text = "Отмена", DialogResult = DialogResult.Cancel, Bounds = new System.Drawing.Rectangle(445, 65, 85, 25) };
            Controls.AddRange(new Control[] { new Label { Text = "Файл базы данных:", Bounds = new System.Drawing.Rectangle(10, 10, 300, 18) }, txtPath, btnBrowse, btnOk, btnCancel });
            AcceptButton = btnOk;
            CancelButton = btnCancel;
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
                MessageBox.Show("Необходимо указать путь к файлу базы данных!", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            FStart.Gds._ConnectStr = str;
            FStart.Gds._Code_return = 0;
            File.WriteAllBytes(Application.StartupPath + @"\DSN\INIT.ini", Encoding.Default.GetBytes(path + Environment.NewLine));
            DialogResult = DialogResult.OK;
        }
    }
}
