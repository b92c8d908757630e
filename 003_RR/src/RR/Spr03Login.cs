using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Windows.Forms;

namespace RR
{
    /// <summary>
    /// Справочник пользователей SPR_LOGIN(ID_USER, LOGIN, PASSWORD, CODE_ACCES): имя, пароль и код
    /// доступа сотрудника (ID_USER 0 - администратор базы данных; код 0 - ведение пользователей).
    /// </summary>
    public class Spr03Login : Form
    {
        private ListView lv = new ListView();
        private ComboBox cmbUser = new ComboBox();
        private TextBox txtLogin = new TextBox();
        private TextBox txtPassword = new TextBox();
        private NumericUpDown numCode = new NumericUpDown();
        private List<int> _IdUser = new List<int>();
        private const string ADMIN = "Администратор базы данных";

        public Spr03Login()
        {
            Text = "Справочник пользователей";
            Width = 700;
            Height = 450;
            StartPosition = FormStartPosition.CenterParent;
            lv.View = View.Details;
            lv.FullRowSelect = true;
            lv.MultiSelect = false;
            lv.HideSelection = false;
            lv.Dock = DockStyle.Fill;
            lv.Columns.Add("Сотрудник", 330);
            lv.Columns.Add("Пользователь", 200);
            lv.Columns.Add("Код доступа", 100);
            lv.SelectedIndexChanged += lv_SelectedIndexChanged;
            Panel pnl = new Panel { Dock = DockStyle.Bottom, Height = 150 };
            cmbUser.SetBounds(110, 8, 560, 20);
            cmbUser.DropDownStyle = ComboBoxStyle.DropDownList;
            txtLogin.SetBounds(110, 36, 200, 20);
            txtPassword.SetBounds(110, 64, 200, 20);
            txtPassword.PasswordChar = '*';
            numCode.SetBounds(110, 92, 60, 20);
            numCode.Maximum = 9;
            numCode.Value = 1;
            pnl.Controls.AddRange(new Control[] {
                new Label { Text = "Сотрудник:", Bounds = new System.Drawing.Rectangle(5, 11, 100, 18) }, cmbUser,
                new Label { Text = "Пользователь:", Bounds = new System.Drawing.Rectangle(5, 39, 100, 18) }, txtLogin,
                new Label { Text = "Пароль:", Bounds = new System.Drawing.Rectangle(5, 67, 100, 18) }, txtPassword,
                new Label { Text = "Код доступа:", Bounds = new System.Drawing.Rectangle(5, 95, 100, 18) }, numCode,
                new Label { Text = "(0 - ведение пользователей)", Bounds = new System.Drawing.Rectangle(180, 95, 250, 18) } });
            AddButton(pnl, "Добавить", 110, btnAdd_Click);
            AddButton(pnl, "Изменить", 210, btnEdit_Click);
            AddButton(pnl, "Удалить", 310, btnDelete_Click);
            AddButton(pnl, "Выход", 585, (s, e) => Close());
            Controls.Add(lv);
            Controls.Add(pnl);
            _IdUser.Add(0);
            cmbUser.Items.Add(ADMIN);
            using (OleDbCommand cmd = new OleDbCommand("SELECT ID_USER, FIO FROM SPR_USER ORDER BY FIO", FStart.Gds._OleCon2007))
            {
                OleDbDataReader rd = cmd.ExecuteReader();
                while (rd.Read())
                {
                    _IdUser.Add(Convert.ToInt32(rd["ID_USER"]));
                    cmbUser.Items.Add(rd["FIO"].ToString());
                }
                rd.Close();
            }
            FillList();
        }

        private static void AddButton(Panel PPnl, string PText, int PX, EventHandler PClick)
        {
            Button btn = new Button { Text = PText, Bounds = new System.Drawing.Rectangle(PX, 120, 85, 25) };
            btn.Click += PClick;
            PPnl.Controls.Add(btn);
        }

        private void FillList()
        {
            lv.Items.Clear();
            string c = "SELECT A.ID_USER, A.LOGIN, A.PASSWORD, A.CODE_ACCES, B.FIO FROM SPR_LOGIN A LEFT JOIN SPR_USER B ON A.ID_USER = B.ID_USER ORDER BY A.LOGIN";
            using (OleDbCommand cmd = new OleDbCommand(c, FStart.Gds._OleCon2007))
            {
                OleDbDataReader rd = cmd.ExecuteReader();
                while (rd.Read())
                {
                    int id = Convert.ToInt32(rd["ID_USER"]);
                    ListViewItem it = new ListViewItem(new string[] { id == 0 ? ADMIN : rd["FIO"].ToString(), rd["LOGIN"].ToString(), rd["CODE_ACCES"].ToString() });
                    it.Tag = new object[] { id, rd["PASSWORD"].ToString() };
                    lv.Items.Add(it);
                }
                rd.Close();
            }
        }

        private void lv_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (lv.SelectedItems.Count == 0) return;
            object[] tag = (object[])lv.SelectedItems[0].Tag;
            cmbUser.SelectedIndex = _IdUser.IndexOf((int)tag[0]);
            txtLogin.Text = lv.SelectedItems[0].SubItems[1].Text;
            txtPassword.Text = (string)tag[1];
            numCode.Value = Convert.ToDecimal(lv.SelectedItems[0].SubItems[2].Text);
        }

        private void Run(string PSql, params object[] PValues)
        {
            using (OleDbCommand cmd = new OleDbCommand(PSql, FStart.Gds._OleCon2007))
            {
                foreach (object v in PValues) cmd.Parameters.AddWithValue("?", v);
                cmd.ExecuteNonQuery();
            }
            FillList();
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            if (cmbUser.SelectedIndex < 0 || txtLogin.Text.Trim() == "")
            {
                MessageBox.Show("Необходимо указать сотрудника и имя пользователя!", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            int id = _IdUser[cmbUser.SelectedIndex];
            OleDbCommand cmd = new OleDbCommand("SELECT COUNT(*) FROM SPR_LOGIN WHERE ID_USER = ?", FStart.Gds._OleCon2007);
            cmd.Parameters.AddWithValue("?", id);
            if (Convert.ToInt32(cmd.ExecuteScalar()) > 0)
            {
                MessageBox.Show("Пользователь для этого сотрудника уже есть!", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            Run("INSERT INTO SPR_LOGIN (ID_USER, LOGIN, PASSWORD, CODE_ACCES) VALUES (?, ?, ?, ?)", id, txtLogin.Text.Trim(), txtPassword.Text, (int)numCode.Value);
        }

        private void btnEdit_Click(object sender, EventArgs e)
        {
            if (lv.SelectedItems.Count == 0 || txtLogin.Text.Trim() == "") return;
            Run("UPDATE SPR_LOGIN SET LOGIN = ?, PASSWORD = ?, CODE_ACCES = ? WHERE ID_USER = ?",
                txtLogin.Text.Trim(), txtPassword.Text, (int)numCode.Value, ((object[])lv.SelectedItems[0].Tag)[0]);
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (lv.SelectedItems.Count == 0) return;
            if (MessageBox.Show("Удалить пользователя?", "Внимание!", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes) return;
            Run("DELETE FROM SPR_LOGIN WHERE ID_USER = ?", ((object[])lv.SelectedItems[0].Tag)[0]);
        }
    }
}
