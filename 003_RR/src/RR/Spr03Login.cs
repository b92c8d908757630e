/*
 * Maintains SPR_LOGIN accounts, one per employee, each with a login, a password and an access
 * code. The constructor builds cmbUser from a fixed administrator entry with ID_USER 0, followed
 * by every SPR_USER employee, and keeps their IDs in _IdUser at the same positions. FillList shows
 * accounts with the employee's name and keeps the ID and password in each row's Tag, because the
 * password has no visible column. Selecting a row fills the editors from the Tag and the columns.
 * Every change goes through Run, which reloads the list.
 */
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
    public partial class Spr03Login : Form
    {
        /// <summary>
        /// Index-aligned with cmbUser.Items, where position 0 is always the administrator entry
        /// with ID 0.
        /// </summary>
        private List<int> _IdUser = new List<int>();
        private const string ADMIN = "Администратор базы данных";

        public Spr03Login()
        {
            InitializeComponent();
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
                    // ID 0 is shown as the administrator label, whatever the join returned for
                    // FIO.
                    ListViewItem it = new ListViewItem(new string[] { id == 0 ? ADMIN : rd["FIO"].ToString(), rd["LOGIN"].ToString(), rd["CODE_ACCES"].ToString() });
                    // The Tag layout is {ID_USER as int, password as string}. The selection, edit
                    // and delete handlers cast it back by these positions.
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
            // The access code column text is parsed back to a number for numCode, whose range runs
            // from 0 to 9.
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
            // Only one account per employee is allowed: an existing SPR_LOGIN row for this ID,
            // including 0 for the administrator, stops the insert.
            if (Convert.ToInt32(cmd.ExecuteScalar()) > 0)
            {
                MessageBox.Show("Пользователь для этого сотрудника уже есть!", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // The login is trimmed, but the password is stored exactly as typed.
            Run("INSERT INTO SPR_LOGIN (ID_USER, LOGIN, PASSWORD, CODE_ACCES) VALUES (?, ?, ?, ?)", id, txtLogin.Text.Trim(), txtPassword.Text, (int)numCode.Value);
        }

        private void btnEdit_Click(object sender, EventArgs e)
        {
            if (lv.SelectedItems.Count == 0 || txtLogin.Text.Trim() == "") return;
            // The key comes from the selected row's Tag, not from cmbUser, so choosing another
            // employee in the combo does not move the account to that employee.
            Run("UPDATE SPR_LOGIN SET LOGIN = ?, PASSWORD = ?, CODE_ACCES = ? WHERE ID_USER = ?",
                txtLogin.Text.Trim(), txtPassword.Text, (int)numCode.Value, ((object[])lv.SelectedItems[0].Tag)[0]);
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (lv.SelectedItems.Count == 0) return;
            if (MessageBox.Show("Удалить пользователя?", "Внимание!", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes) return;
            Run("DELETE FROM SPR_LOGIN WHERE ID_USER = ?", ((object[])lv.SelectedItems[0].Tag)[0]);
        }

        private void btnExit_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
