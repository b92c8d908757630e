/*
 * Shows every SPR_TOFK row ordered by code, filled once in the constructor. Unlike the recipient
 * list, there is no SIGN_DELETE filter.
 */
using System.Data.OleDb;
using System.Windows.Forms;

namespace RR
{
    /// <summary>
    /// Просмотр справочника ТОФКов (SPR_TOFK).
    /// </summary>
    public partial class Spr09TOFK : Form
    {
        public Spr09TOFK()
        {
            InitializeComponent();
            OleDbDataReader dr = new OleDbCommand("SELECT CODE_TOFK, S_NAME_TOFK, F_NAME_TOFK FROM SPR_TOFK ORDER BY CODE_TOFK", FStart.Gds._OleCon2007).ExecuteReader();
            while (dr.Read())
                lvTOFK.Items.Add(new ListViewItem(new string[] { dr["CODE_TOFK"].ToString(), dr["S_NAME_TOFK"].ToString(), dr["F_NAME_TOFK"].ToString() }));
            dr.Close();
        }
    }
}
