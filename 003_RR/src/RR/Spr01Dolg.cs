/*
 * Maintains the SPR_POST list of job titles in a list view. FillList reloads every row sorted by
 * name, and selecting a row copies its name into txtName. The add, edit and delete handlers each
 * send one parameterised statement through Run, which then calls FillList so the view matches the
 * table after each change. The first column of the selected row holds ID_POST, which edit and
 * delete read back as the row key.
 */
using System;
using System.Data.OleDb;
using System.Windows.Forms;

namespace RR
{
    /// <summary>
    /// Справочник должностей SPR_POST(ID_POST, NAME_POST): список, добавление, изменение, удаление.
    /// </summary>
    public partial class Spr01Dolg : Form
    {
        public Spr01Dolg()
        {
            InitializeComponent();
            FillList();
        }

        /// <summary>
        /// Clears the list first so that the reload after each change does not duplicate rows.
        /// Column 0 holds ID_POST and column 1 holds NAME_POST.
        /// </summary>
        private void FillList()
        {
            lv.Items.Clear();
            using (OleDbCommand cmd = new OleDbCommand("SELECT ID_POST, NAME_POST FROM SPR_POST ORDER BY NAME_POST", FStart.Gds._OleCon2007))
            {
                OleDbDataReader rd = cmd.ExecuteReader();
                while (rd.Read())
                    lv.Items.Add(new ListViewItem(new string[] { rd["ID_POST"].ToString(), rd["NAME_POST"].ToString() }));
                rd.Close();
            }
        }

        private void lv_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (lv.SelectedItems.Count > 0) txtName.Text = lv.SelectedItems[0].SubItems[1].Text;
        }

        /// <summary>
        /// OleDb placeholders are positional, so PValues must come in the same order as the ? marks
        /// in PSql.
        /// </summary>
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
            if (txtName.Text.Trim() == "")
            {
                MessageBox.Show("Не указано наименование должности!", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // The new ID is MAX + 1: with IDs 1, 4 and 7 the new row gets 8. On an empty table MAX
            // returns DBNull, so the first ID is 1.
            object max = new OleDbCommand("SELECT MAX(ID_POST) FROM SPR_POST", FStart.Gds._OleCon2007).ExecuteScalar();
            Run("INSERT INTO SPR_POST (ID_POST, NAME_POST) VALUES (?, ?)", max is DBNull ? 1 : Convert.ToInt32(max) + 1, txtName.Text.Trim());
        }

        private void btnEdit_Click(object sender, EventArgs e)
        {
            if (lv.SelectedItems.Count == 0 || txtName.Text.Trim() == "") return;
            // The key comes from the selected row, not from txtName, so changing the text only
            // renames that row.
            Run("UPDATE SPR_POST SET NAME_POST = ? WHERE ID_POST = ?", txtName.Text.Trim(), Convert.ToInt32(lv.SelectedItems[0].Text));
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (lv.SelectedItems.Count == 0) return;
            if (MessageBox.Show("Удалить должность?", "Внимание!", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes) return;
            Run("DELETE FROM SPR_POST WHERE ID_POST = ?", Convert.ToInt32(lv.SelectedItems[0].Text));
        }

        private void btnExit_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
