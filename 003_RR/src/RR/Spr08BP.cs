using System.Data.OleDb;
using System.Windows.Forms;

namespace RR
{
    /// <summary>
    /// Просмотр справочника бюджетополучателей: действующие записи SPR_BP.
    /// </summary>
    public class Spr08BP : Form
    {
        private ListView lvBP = new ListView { View = View.Details, FullRowSelect = true, GridLines = true, Dock = DockStyle.Fill };

        public Spr08BP()
        {
            Text = "Справочник бюджетополучателей";
            Width = 900;
            Height = 500;
            StartPosition = FormStartPosition.CenterScreen;
            lvBP.Columns.Add("Код БП", 70);
            lvBP.Columns.Add("Краткое наименование", 300);
            lvBP.Columns.Add("Полное наименование", 500);
            Controls.Add(lvBP);
            OleDbDataReader dr = new OleDbCommand("SELECT CODE_BP, S_NAME_BP, F_NAME_BP FROM SPR_BP WHERE SIGN_DELETE = 'W' ORDER BY CODE_BP", FStart.Gds._OleCon2007).ExecuteReader();
            while (dr.Read())
                lvBP.Items.Add(new ListViewItem(new string[] { dr["CODE_BP"].ToString(), dr["S_NAME_BP"].ToString(), dr["F_NAME_BP"].ToString() }));
            dr.Close();
        }
    }
}
