/*
 * Maintains SPR_USER employees, each with a name, a phone and a job title from SPR_POST. The
 * constructor loads the titles once into cmbPost and their IDs into _IdPost at the same positions,
 * so a combo index maps straight to an ID_POST. FillList shows employees joined to their title
 * name and stores each row's ID_POST in its Tag. Selecting a row maps that ID back to a combo
 * index. Every change goes through Run, which reloads the list afterwards.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Windows.Forms;

namespace RR
{
    /// <summary>
    /// Справочник сотрудников SPR_USER(ID_USER, FIO, NUM_PHONE, ID_POST): ФИО, телефон и должность
    /// из SPR_POST; список, добавление, изменение, удаление.
    /// </summary>
    public partial class Spr02User : Form
    {
        /// <summary>
        /// Parallel to cmbPost.Items: _IdPost[i] is the ID_POST of combo item i, so both must be
        /// filled together and in the same order.
        /// </summary>
        private List<int> _IdPost = new List<int>();

        public Spr02User()
        {
            InitializeComponent();
            using (OleDbCommand cmd = new OleDbCommand("SELECT ID_POST, NAME_POST FROM SPR_POST ORDER BY NAME_POST", FStart.Gds._OleCon2007))
            {
                OleDbDataReader rd = cmd.ExecuteReader();
                while (rd.Read())
                {
                    _IdPost.Add(Convert.ToInt32(rd["ID_POST"]));
                    cmbPost.Items.Add(rd["NAME_POST"].ToString());
                }
                rd.Close();
            }
            FillList();
        }

        private void FillList()
        {
            lv.Items.Clear();
            // The LEFT JOIN keeps employees whose ID_POST matches no title, and their title column
            // then shows empty text.
            string c = "SELECT A.ID_USER, A.FIO, A.NUM_PHONE, A.ID_POST, B.NAME_POST FROM SPR_USER A LEFT JOIN SPR_POST B ON A.ID_POST = B.ID_POST ORDER BY A.FIO";
            using (OleDbCommand cmd = new OleDbCommand(c, FStart.Gds._OleCon2007))
            {
                OleDbDataReader rd = cmd.ExecuteReader();
                while (rd.Read())
                {
                    ListViewItem it = new ListViewItem(new string[] { rd["ID_USER"].ToString(), rd["FIO"].ToString(), rd["NUM_PHONE"].ToString(), rd["NAME_POST"].ToString() });
                    // -1 marks a missing post. IndexOf(-1) in the selection handler then finds
                    // nothing and the combo is cleared.
                    it.Tag = rd["ID_POST"] is DBNull ? -1 : Convert.ToInt32(rd["ID_POST"]);
                    lv.Items.Add(it);
                }
                rd.Close();
            }
        }

        private void lv_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (lv.SelectedItems.Count == 0) return;
            txtFio.Text = lv.SelectedItems[0].SubItems[1].Text;
            txtPhone.Text = lv.SelectedItems[0].SubItems[2].Text;
            // If the row's post is not among the titles loaded by the constructor, IndexOf returns
            // -1 and the combo is left with no selection. CheckFields then refuses a save until a
            // title is picked.
            cmbPost.SelectedIndex = _IdPost.IndexOf((int)lv.SelectedItems[0].Tag);
        }

        private bool CheckFields()
        {
            if (txtFio.Text.Trim() != "" && cmbPost.SelectedIndex >= 0) return true;
            MessageBox.Show("Необходимо указать ФИО и должность сотрудника!", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Error);
            return false;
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
            if (!CheckFields()) return;
            // Uses the same MAX + 1 scheme as the job titles: IDs 2 and 5 give 6, and an empty
            // table gives 1.
            object max = new OleDbCommand("SELECT MAX(ID_USER) FROM SPR_USER", FStart.Gds._OleCon2007).ExecuteScalar();
            Run("INSERT INTO SPR_USER (ID_USER, FIO, NUM_PHONE, ID_POST) VALUES (?, ?, ?, ?)",
                max is DBNull ? 1 : Convert.ToInt32(max) + 1, txtFio.Text.Trim(), txtPhone.Text.Trim(), _IdPost[cmbPost.SelectedIndex]);
        }

        private void btnEdit_Click(object sender, EventArgs e)
        {
            if (lv.SelectedItems.Count == 0 || !CheckFields()) return;
            Run("UPDATE SPR_USER SET FIO = ?, NUM_PHONE = ?, ID_POST = ? WHERE ID_USER = ?",
                txtFio.Text.Trim(), txtPhone.Text.Trim(), _IdPost[cmbPost.SelectedIndex], Convert.ToInt32(lv.SelectedItems[0].Text));
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (lv.SelectedItems.Count == 0) return;
            if (MessageBox.Show("Удалить сотрудника и его пользователя?", "Внимание!", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes) return;
            int id = Convert.ToInt32(lv.SelectedItems[0].Text);
            // The employee's login row is removed before the employee, so no SPR_LOGIN row is left
            // with this ID_USER. Each Run also reloads the list, so it is refreshed twice.
            Run("DELETE FROM SPR_LOGIN WHERE ID_USER = ?", id);
            Run("DELETE FROM SPR_USER WHERE ID_USER = ?", id);
        }

        private void btnExit_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
