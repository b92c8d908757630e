/*
 * Lets the user add active accounts to SPR_ACCOUNT and shows all active accounts. The constructor
 * fills the recipient and TOFK combo boxes, keeping each row's database ID in a parallel list, and
 * then calls LoadChet. btnAdd_Click validates the input, inserts the account with today's date and
 * calls LoadChet again. Every query uses the shared FStart.Gds._OleCon2007 connection, which must
 * already be open.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Windows.Forms;

namespace RR
{
    /// <summary>
    /// Ввод справочника лицевых счетов: новый действующий счет (SIGN_DELETE = 'W') бюджетополучателя
    /// в ТОФКе. Удаление и восстановление счетов - в просмотре справочника (Spr04Budget).
    /// </summary>
    public partial class Spr05Chet : Form
    {
        // ID_BP и ID_TOFK строк cmbBP и cmbTOFK
        private List<int> idBP = new List<int>();
        /// <summary>
        /// Position i in each list holds the ID of item i in the matching combo box, because both
        /// are filled in the same loop and the designer leaves the boxes unsorted. btnAdd_Click
        /// depends on this to turn SelectedIndex into an ID.
        /// </summary>
        private List<int> idTOFK = new List<int>();

        public Spr05Chet()
        {
            InitializeComponent();

            OleDbDataReader dr = new OleDbCommand("SELECT ID_BP, CODE_BP, S_NAME_BP FROM SPR_BP WHERE SIGN_DELETE = 'W' ORDER BY CODE_BP", FStart.Gds._OleCon2007).ExecuteReader();
            while (dr.Read())
            {
                idBP.Add((int)dr["ID_BP"]);
                cmbBP.Items.Add(dr["CODE_BP"] + " - " + dr["S_NAME_BP"]);
            }
            dr.Close();
            // Unlike the recipient list, TOFKs are not filtered by a delete flag.
            dr = new OleDbCommand("SELECT ID_TOFK, CODE_TOFK, S_NAME_TOFK FROM SPR_TOFK ORDER BY CODE_TOFK", FStart.Gds._OleCon2007).ExecuteReader();
            while (dr.Read())
            {
                idTOFK.Add((int)dr["ID_TOFK"]);
                cmbTOFK.Items.Add(dr["CODE_TOFK"] + " - " + dr["S_NAME_TOFK"]);
            }
            dr.Close();
            LoadChet();
        }

        private void LoadChet()
        {
            lvChet.Items.Clear();
            // This is an inner join, so an account is listed only when both its ID_BP and its
            // ID_TOFK match rows. Rows are sorted by recipient code, then by account number.
            string S = "SELECT A.NUM_ACCOUNT, B.CODE_BP, B.S_NAME_BP, T.CODE_TOFK, A.DATE_LOAD FROM SPR_ACCOUNT A, SPR_BP B, SPR_TOFK T " +
                       "WHERE A.ID_BP = B.ID_BP AND A.ID_TOFK = T.ID_TOFK AND A.SIGN_DELETE = 'W' ORDER BY B.CODE_BP, A.NUM_ACCOUNT";
            OleDbDataReader dr = new OleDbCommand(S, FStart.Gds._OleCon2007).ExecuteReader();
            while (dr.Read())
                lvChet.Items.Add(new ListViewItem(new string[] { dr["NUM_ACCOUNT"].ToString(), dr["CODE_BP"].ToString(), dr["S_NAME_BP"].ToString(),
                    dr["CODE_TOFK"].ToString(), string.Format("{0:dd.MM.yyyy}", dr["DATE_LOAD"]) }));
            dr.Close();
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            string msg = "";
            // Only the first failed check is reported. The duplicate query runs only when all
            // three inputs are present.
            if (cmbBP.SelectedIndex == -1) msg = "Не выбран бюджетополучатель!";
            else if (cmbTOFK.SelectedIndex == -1) msg = "Не выбран ТОФК!";
            else if (txtChet.Text.Trim() == "") msg = "Не введен номер лицевого счета!";
            else
            {
                // The check looks at the account number alone among active rows, so the same
                // number under another recipient is also refused.
                OleDbCommand cmd = new OleDbCommand("SELECT COUNT(*) FROM SPR_ACCOUNT WHERE NUM_ACCOUNT = ? AND SIGN_DELETE = 'W'", FStart.Gds._OleCon2007);
                cmd.Parameters.AddWithValue("?", txtChet.Text.Trim());
                if (Convert.ToInt32(cmd.ExecuteScalar()) > 0) msg = "Лицевой счет " + txtChet.Text.Trim() + " уже есть в справочнике!";
            }
            if (msg != "")
            {
                MessageBox.Show(msg, "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return;
            }
            // OleDb binds ? markers by position, so the AddWithValue calls must stay in the
            // column-list order.
            OleDbCommand ins = new OleDbCommand("INSERT INTO SPR_ACCOUNT (ID_BP, ID_TOFK, NUM_ACCOUNT, DATE_LOAD, SIGN_DELETE) VALUES (?, ?, ?, ?, 'W')", FStart.Gds._OleCon2007);
            ins.Parameters.AddWithValue("?", idBP[cmbBP.SelectedIndex]);
            ins.Parameters.AddWithValue("?", idTOFK[cmbTOFK.SelectedIndex]);
            ins.Parameters.AddWithValue("?", txtChet.Text.Trim());
            ins.Parameters.AddWithValue("?", DateTime.Now.Date);
            ins.ExecuteNonQuery();
            txtChet.Text = "";
            LoadChet();
        }
    }
}
