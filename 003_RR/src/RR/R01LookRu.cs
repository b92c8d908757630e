/*
 * Lists expense schedules, enables the buttons for the selected row, and runs the edit dialogs as
 * modal windows, refilling the list after each. The draft editing actions (special instructions,
 * account, delete) go through OpenRR. OpenRR loads the selected record into the shared static
 * GRRINFO, checks against the database that it is a draft outside any registry, and sets its lock.
 * CloseRR then saves the record or drops the changes, and clears the lock. Callers must call
 * CloseRR only after OpenRR has returned true, because only then is a lock held.
 */
using System;
using System.Windows.Forms;

namespace RR
{
    /// <summary>
    /// Список расходных расписаний (MDI). Загрузка из файла ФК (R06LoadRR), спец. указания
    /// (R03SpecUkaz) и лицевой счет (Spr04Budget) черновика, формирование (R05Formir), удаление.
    /// Изменяемое расписание блокируется на время изменения.
    /// </summary>
    public partial class R01LookRu : Form
    {
        /// <summary>
        /// Shared current-schedule record. It is replaced with a fresh instance on Load and before
        /// a file load, so no earlier schedule carries over.
        /// </summary>
        public static Cl_RRINFO GRRINFO = new Cl_RRINFO();

        private ToolStripStatusLabel Lprg;

        public R01LookRu(ToolStripStatusLabel PStatus)
        {
            InitializeComponent();
            Lprg = PStatus;
        }

        private void R01LookRu_Load(object sender, EventArgs e)
        {
            GRRINFO = new Cl_RRINFO();
            // The filter is stored on the shared FStart.Gds before Refill runs, so it is already
            // in place when the list is filled.
            FStart.Gds._STRFILTER = "  Where   RR_INFO.ID_Status > 0 and  RR_INFO.CODE_TYPE_RR > '00'  ";
            Refill();
        }

        private void Refill()
        {
            FStart.Gds.FillRR_INFO1(lvRR);
            // Refilling can leave nothing selected, so the handler is called directly to bring the
            // button states back in line with the new list.
            lvRR_SelectedIndexChanged(lvRR, EventArgs.Empty);
        }

        /// <summary>
        /// Изменять и удалять можно одно выбранное расписание в статусе «Черновик» вне реестра.
        /// </summary>
        private void lvRR_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Column 18 must read "1" and column 1 must be empty. OpenRR checks the same rule
            // again against the database, because the list may be out of date.
            bool draft = lvRR.SelectedItems.Count == 1 && lvRR.SelectedItems[0].SubItems[18].Text == "1"
                && lvRR.SelectedItems[0].SubItems[1].Text == "";
            btnSpec.Enabled = draft;
            btnAccount.Enabled = draft;
            btnDelete.Enabled = draft;
            // Forming accepts any non-empty selection, including several rows; the whole list is
            // passed to R05Formir.
            btnFormir.Enabled = lvRR.SelectedItems.Count > 0;
        }

        /// <summary>
        /// Чтение выбранного расписания в GRRINFO и его блокировка; false - изменять нельзя.
        /// </summary>
        private bool OpenRR()
        {
            if (lvRR.SelectedItems.Count != 1) return false;
            // Column 19 holds the record id. Convert throws if that text is not a number.
            GRRINFO._ID_RR = Convert.ToInt32(lvRR.SelectedItems[0].SubItems[19].Text);
            GRRINFO.Select_ID_RR_Info();
            if (GRRINFO._ID_STATUS != 1 || GRRINFO._ID_RRR != 0)
            {
                MessageBox.Show("Изменять можно только расходное расписание в статусе «Черновик», не включенное в реестр!",
                    "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            // LookLockRR reports through _Code_return. When it is -1, the method returns before
            // RecordLockRR(1), so no lock is taken and the caller must not call CloseRR.
            FStart.Gds.LookLockRR();
            if (FStart.Gds._Code_return == -1) return false;
            FStart.Gds.RecordLockRR(1);
            return true;
        }

        /// <summary>
        /// Запись (или отказ от изменений) и снятие блокировки.
        /// </summary>
        private void CloseRR(bool PSave)
        {
            // The record is saved before RecordLockRR(0), so the lock is released only after the
            // write.
            if (PSave) GRRINFO.RR_Info_Edit();
            FStart.Gds.RecordLockRR(0);
            Refill();
        }

        private void btnLoad_Click(object sender, EventArgs e)
        {
            GRRINFO = new Cl_RRINFO();
            using (Form F = new R06LoadRR())
            {
                F.ShowDialog();
            }
            Refill();
        }

        private void btnSpec_Click(object sender, EventArgs e)
        {
            if (!OpenRR()) return;
            bool ok;
            using (Form F = new R03SpecUkaz())
            {
                ok = F.ShowDialog() == DialogResult.OK;
            }
            CloseRR(ok);
        }

        private void btnAccount_Click(object sender, EventArgs e)
        {
            if (!OpenRR()) return;
            // A change is detected by comparing the account number before and after the dialog. If
            // it is unchanged, for example the same value both times, the record is re-read to
            // drop any other in-memory edits and closed without saving.
            string acc = GRRINFO._NUM_ACCOUNT_BP;
            using (Form F = new Spr04Budget(1))
            {
                F.ShowDialog();
            }
            bool ok = GRRINFO._NUM_ACCOUNT_BP != acc;
            if (!ok) GRRINFO.Select_ID_RR_Info();
            CloseRR(ok);
        }

        private void btnFormir_Click(object sender, EventArgs e)
        {
            if (lvRR.SelectedItems.Count == 0) return;
            using (Form F = new R05Formir(lvRR))
            {
                F.ShowDialog();
            }
            Refill();
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            // The user confirms before OpenRR, so answering No never leaves a lock set.
            if (MessageBox.Show("Удалить расходное расписание?", "Внимание!", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes)
                return;
            if (!OpenRR()) return;
            // The schedule's rows are deleted before its header record.
            GRRINFO.RR_ROW_LBO_BA_delete();
            GRRINFO.RR_Info_delete();
            Refill();
        }

        private void btnExit_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void R01LookRu_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing clears the status label and re-enables the main menu items.
            Lprg.Text = "";
            FStart.ReadMenuKU.Enabled = true;
            FStart.ReadMenuRR.Enabled = true;
            FStart.ReadMenuRRR.Enabled = true;
            FStart.ReadPuthBaza.Enabled = true;
        }
    }
}
