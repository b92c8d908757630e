using System.Data.OleDb;
using System.Windows.Forms;

namespace RR
{
    /// <summary>
    /// Просмотр справочника ТОФКов (SPR_TOFK).
    /// </summary>
    public class Spr09TOFK : Form
    {
        private ListView lvTOFK = new ListView { View = View.Details, FullRowSelect = true, GridLines = true, Dock = DockStyle.Fill };

        public Spr09TOFK()
        {
            Text = "Справочник ТОФКов";
            Width = 900;
            Height = 500;
            StartPosition = FormStartPosition.CenterScreen;
            lvTOFK.Columns.Add("Код ТОФК", 70);
            lvTOFK.Columns.Add("Краткое наименование", 300);
            lvTOFK.Columns.Add("Полное наименование", 500);
            Controls.Add(lvTOFK);
            OleDbDataReader dr = new OleDbCommand("SELECT CODE_TOFK, S_NAME_TOFK, F_NAME_TOFK FROM SPR_TOFK ORDER BY CODE_TOFK", FStart.Gds._OleCon2007).ExecuteReader();
            while (dr.Read())
                lvTOFK.Items.Add(new ListViewItem(new string[] { dr["CODE_TOFK"].ToString(), dr["S_NAME_TOFK"].ToString(), dr["F_NAME_TOFK"].ToString() }));
            dr.Close();
        }
    }
}
