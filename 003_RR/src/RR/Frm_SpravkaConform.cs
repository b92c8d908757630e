/*
 * Fills both drop-downs with every user and post from the database, shows the dialog and, on
 * confirmation, copies the chosen names and posts into a SpravkaConform_PodLica. FormLoad sets
 * flgBoth, which btnOk_Click reads to decide whether the first signer is required and copied.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Windows.Forms;

namespace RR
{
    /// <summary>
    /// Согласование справки: выбор подписывающих лиц из справочника сотрудников.
    /// FormLoad(true) - руководитель и главный руководитель, FormLoad(false) - только главный руководитель.
    /// Выбор остается в Tag (SpravkaConform_PodLica), при отмене Tag = null.
    /// </summary>
    public partial class Frm_SpravkaConform : Form
    {
        /// <summary>
        /// Rows are added in the same order as the combo box items, so a SelectedIndex from either
        /// box indexes straight into this list.
        /// </summary>
        private List<string[]> ListUser = new List<string[]>();     // ФИО, должность
        private bool flgBoth;

        public Frm_SpravkaConform()
        {
            InitializeComponent();
        }

        public void FormLoad(bool PBoth)
        {
            flgBoth = PBoth;
            Tag = null;
            // The LEFT JOIN keeps users without a post; their post then reads as an empty string,
            // because ToString on DBNull returns one.
            string sql = "SELECT A.FIO, B.NAME_POST FROM SPR_USER A LEFT JOIN SPR_POST B ON A.ID_POST = B.ID_POST ORDER BY A.FIO";
            using (OleDbCommand cmd = new OleDbCommand(sql, FStart.Gds._OleCon2007))
            {
                OleDbDataReader rd = cmd.ExecuteReader();
                while (rd.Read())
                {
                    string[] u = { rd["FIO"].ToString().Trim(), rd["NAME_POST"].ToString().Trim() };
                    ListUser.Add(u);
                    cmbChief.Items.Add(u[0] + " - " + u[1]);
                    cmbMainChief.Items.Add(u[0] + " - " + u[1]);
                }
                rd.Close();
            }
            // Disabling the box is what keeps the user from choosing a first signer when PBoth is
            // false.
            cmbChief.Enabled = PBoth;
            if (ShowDialog() != DialogResult.OK) Tag = null;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // The first box is checked only when flgBoth is set; the second signer is required in
            // every mode.
            if ((flgBoth && cmbChief.SelectedIndex == -1) || cmbMainChief.SelectedIndex == -1)
            {
                MessageBox.Show("Не выбраны подписывающие лица!", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            SpravkaConform_PodLica pl = new SpravkaConform_PodLica();
            // With flgBoth false the chief fields of pl are not set here.
            if (flgBoth)
            {
                pl.FIO_CHIEF = ListUser[cmbChief.SelectedIndex][0];
                pl.POST_CHIEF = ListUser[cmbChief.SelectedIndex][1];
            }
            pl.FIO_MAIN_CHIEF = ListUser[cmbMainChief.SelectedIndex][0];
            pl.POST_MAIN_CHIEF = ListUser[cmbMainChief.SelectedIndex][1];
            Tag = pl;
            DialogResult = DialogResult.OK;
        }
    }
}
