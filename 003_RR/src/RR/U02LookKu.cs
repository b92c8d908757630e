/*
 * Lists the notices in lvKU and, for the selected one, its two detail lists, while holding a
 * record lock on that notice. LidLock keeps the id this form has locked and UnLock releases it, so
 * every reload, selection change and close passes through UnLock first. The shared static GKUINFO
 * carries the current id into the FStart.Gds and GKUINFO calls, which take no id argument. Loading
 * runs the U01LoadKUtext dialog and then refills the list; deleting removes the locked notice's
 * records and its Ku_file row.
 */
using System;
using System.Data.OleDb;
using System.Windows.Forms;

namespace RR
{
    /// <summary>
    /// Казначейские уведомления (KU_INFO): список, строки БА и ЛБО выбранного уведомления,
    /// загрузка из текстового файла, удаление. Просматриваемое уведомление блокируется.
    /// </summary>
    public partial class U02LookKu : Form
    {
        /// <summary>
        /// Its _ID_KU must be set before each call below that takes no id, because the calls share
        /// this one static instance.
        /// </summary>
        public static Cl_KUINFO GKUINFO = new Cl_KUINFO();

        private ToolStripStatusLabel Lprg;
        /// <summary>
        /// Id of the notice this form has locked, or 0 when it holds no lock.
        /// </summary>
        private Int32 LidLock = 0;

        public U02LookKu(ToolStripStatusLabel PStatus)
        {
            InitializeComponent();
            Lprg = PStatus;
        }

        private void U02LookKu_Load(object sender, EventArgs e)
        {
            Fill();
        }

        private void Fill()
        {
            UnLock();
            FStart.Gds.FillKU_INFO_lv(lvKU);
            // With nothing selected after the refill, the handler is called directly so the detail
            // lists are cleared and Delete is disabled.
            if (lvKU.SelectedItems.Count == 0) lvKU_SelectedIndexChanged(lvKU, EventArgs.Empty);
        }

        /// <summary>
        /// Строки выбранного уведомления; оно блокируется, пока выбрано. Заблокированное другим
        /// пользователем не показывается (LookLockKU сообщает, кем).
        /// </summary>
        private void lvKU_SelectedIndexChanged(object sender, EventArgs e)
        {
            UnLock();
            lvBA.Items.Clear();
            lvLBO.Items.Clear();
            BtnDelete.Enabled = false;
            if (lvKU.SelectedItems.Count == 0) return;
            // The id is read from subitem 11, which lies past the 11 header columns, so
            // FillKU_INFO_lv has to put it there.
            GKUINFO._ID_KU = Convert.ToInt32(lvKU.SelectedItems[0].SubItems[11].Text);
            FStart.Gds.LookLockKU();
            // A return code of -1 stops here before RecordLockKU(1), so LidLock stays 0 and a
            // later UnLock cannot release a lock set elsewhere.
            if (FStart.Gds._Code_return == -1) return;
            FStart.Gds.RecordLockKU(1);
            LidLock = GKUINFO._ID_KU;
            FStart.Gds.KU_ROW_BA_LBO_Select(lvBA, lvLBO);
            BtnDelete.Enabled = true;
        }

        private void UnLock()
        {
            if (LidLock == 0) return;
            GKUINFO._ID_KU = LidLock;
            FStart.Gds.RecordLockKU(0);
            LidLock = 0;
        }

        private void BtnLoad_Click(object sender, EventArgs e)
        {
            using (Form F = new U01LoadKUtext())
            {
                F.ShowDialog();
            }
            Fill();
        }

        private void BtnDelete_Click(object sender, EventArgs e)
        {
            if (LidLock == 0) return;
            DialogResult result = MessageBox.Show("Удалить казначейское уведомление?", "Внимание!",
                MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
            if (result != DialogResult.Yes) return;
            GKUINFO._ID_KU = LidLock;
            // LidLock is cleared before the deletes so the UnLock inside Fill does not try to
            // unlock the removed record.
            LidLock = 0;
            // The row records go first, then the header record, then the Ku_file row, all keyed by
            // GKUINFO._ID_KU.
            GKUINFO.Ku_ROW_LBO_BA_delete();
            GKUINFO.Ku_INFO_delete();
            using (OleDbCommand _Command = new OleDbCommand(" Delete from Ku_file Where Id_ku = ? ", FStart.Gds._OleCon2007))
            {
                // OleDb binds parameters by position, so the name "?o" only has to match the Value
                // line below.
                _Command.Parameters.Add(new OleDbParameter("?o", OleDbType.BigInt));
                _Command.Parameters["?o"].Value = GKUINFO._ID_KU;
                _Command.ExecuteNonQuery();
            }
            Fill();
        }

        private void BtnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void U02LookKu_FormClosing(object sender, FormClosingEventArgs e)
        {
            UnLock();
            Lprg.Text = "";
            FStart.ReadMenuKU.Enabled = true;
            FStart.ReadMenuRR.Enabled = true;
            FStart.ReadMenuRRR.Enabled = true;
            FStart.ReadPuthBaza.Enabled = true;
        }
    }
}
