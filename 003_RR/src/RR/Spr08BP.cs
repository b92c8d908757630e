/*
 * Shows the active recipients (SIGN_DELETE = 'W') ordered by code. The list is loaded once in the
 * constructor, so later table changes appear only when the form is reopened.
 */
using System.Data.OleDb;
using System.Windows.Forms;

namespace RR
{
    /// <summary>
    /// Просмотр справочника бюджетополучателей: действующие записи SPR_BP.
    /// </summary>
    public partial class Spr08BP : Form
    {
        public Spr08BP()
        {
            InitializeComponent();
            OleDbDataReader dr = new OleDbCommand("SELECT CODE_BP, S_NAME_BP, F_NAME_BP FROM SPR_BP WHERE SIGN_DELETE = 'W' ORDER BY CODE_BP", FStart.Gds._OleCon2007).ExecuteReader();
            // The cells follow the designer column order: code, short name, full name.
            while (dr.Read())
                lvBP.Items.Add(new ListViewItem(new string[] { dr["CODE_BP"].ToString(), dr["S_NAME_BP"].ToString(), dr["F_NAME_BP"].ToString() }));
            dr.Close();
        }
    }
}
