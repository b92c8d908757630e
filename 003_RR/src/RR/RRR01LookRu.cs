/*
 * A Windows Forms screen lists registries of expense schedules in a ListView and moves them
 * through five statuses, which the filter check boxes label as 1 draft, 2 formed, 3 sent to ФК, 4
 * confirmed and 5 annulled. The current registry is held in the public static GlReestr and the
 * current schedule in GRRINFO. The selection handler loads GlReestr from the id in sub-item 7 and
 * turns buttons on or off by its status, and the other handlers read it or load their own rows.
 * The status buttons query RR_INFO through OleDb for the schedules of each selected registry,
 * update each schedule's status, then the registry's, and refill the list. One handler, shared by
 * two buttons, writes the selected registries' schedules to a pipe-delimited text file, marks
 * formed items as sent and can print an inventory with FastReport. A second handler prints each
 * registry with FastReport.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Text;
using System.Reflection;
using System.Linq;
using System.Windows.Forms;
using System.Globalization;
using System.IO;
using System.Data.OleDb;
using FastReport;


namespace RR
{
    /// <summary>
    /// Registry browser form. It keeps selection and sort state for the list and works on records
    /// through the ClReestr and Cl_RRINFO instances in its static fields.
    /// </summary>
    public class RRR01LookRu : Form
    {
        private DataTable tblRRR = new DataTable();
        /// <summary>
        /// Registry id saved before an operation that refills the list. The refill can rewrite
        /// GlReestr._ID_RRR through the selection handler, so BtnAdd_Click and BtnLook_Click
        /// restore the id from here afterwards.
        /// </summary>
        private int Lid_RRR = 0;
        private int Lstatus = 0;
        private int Lst=0;
        private int Lpriz = 0;

        /// <summary>
        /// When several rows are selected, LvIndexMulti ends up with the index of the last selected
        /// row and LvIndex with the index of the first. This is because the second loop in
        /// lvRRR_SelectedIndexChanged returns after one pass. With one row selected, the two are
        /// equal.
        /// </summary>
        private int LvIndex = 0;
        private int LvIndexMulti = 0;
        
        /// <summary>
        /// One sort-direction flag serves every column in lvRRR_ColumnClick: false means the next
        /// click sorts ascending and true means descending. Because the flag is shared, clicking a
        /// different column carries on the alternation rather than starting over with ascending.
        /// </summary>
        private bool C0 = false;
        
        /// <summary>
        /// The save dialog in the export is used only to pick the target folder; the file name it
        /// returns is replaced by the generated one.
        /// </summary>
        private SaveFileDialog openD;
        /// <summary>
        /// Status-bar label passed in by the owner; BtnCancel_Click clears it on exit.
        /// </summary>
        private ToolStripStatusLabel Lprg;
        
        /// <summary>
        /// Current registry. Being public static, it can be reached as RRR01LookRu.GlReestr outside
        /// this form. The Load handler creates it and BtnCancel_Click sets it back to null.
        /// </summary>
        public static ClReestr GlReestr;
        /// <summary>
        /// Current expense schedule (one RR_INFO row). The status and export handlers load it by
        /// _ID_RR with Select_ID_RR_Info and save it with RR_Info_Edit.
        /// </summary>
        public static Cl_RRINFO GRRINFO;
        /// <summary>
        /// Export helper, created anew in btnOuttext_Click for each export and set to null by
        /// BtnCancel_Click.
        /// </summary>
        private ClOutTextRRR GOutText;

        private Button BtnAdd;
        private Button BtnPrint;
        private Button BtnDelete;
        private Button BtnEdit;
        private GroupBox groupBox2;
        private GroupBox groupBox3;
        private GroupBox groupBox4;
        private Button btnFormir;
        private Button btnOuttext;
        private Button btnPodtver;
        private Button btnAnulir;
        private Button btnOtozv;
        private CheckBox checkBox5;
        private CheckBox checkBox4;
        private CheckBox checkBox3;
        private CheckBox checkBox2;
        private Button BtnCancel;
        private CheckBox checkBox1;
        private ListView lvRRR;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader2;
        private ColumnHeader columnHeader3;
        private ColumnHeader columnHeader4;
        private ColumnHeader columnHeader5;
        private ColumnHeader columnHeader6;
        private Button btnUnloadRRR;
        private Label label5;
        private TextBox tbUchNumRR;
        private Label label4;
        private TextBox tbNumRR;
        private Label label3;
        private TextBox tbNumEkz;
        private CheckBox checkBox6;
        private TextBox tbPunkt;
        private Label label6;

        
        private System.ComponentModel.IContainer components = null;

        
        /// <summary>
        /// Takes the owner's status label so the form can clear it on exit; InitializeComponent
        /// builds and wires the controls.
        /// </summary>
        public RRR01LookRu(ToolStripStatusLabel Pnaimprog)
        {
            
            Lprg = Pnaimprog;
            InitializeComponent();
        }

        /// <summary>
        /// Exit handler, also the form's CancelButton, so Esc runs it too. It clears the status
        /// label and the three working objects and re-enables the FStart menu entries before
        /// closing.
        /// </summary>
        private void BtnCancel_Click(object sender, EventArgs e)
        {
            Lprg.Text = "";
            GlReestr = null;
            GRRINFO = null;
            GOutText = null;
            FStart.ReadMenuKU.Enabled = true;
            FStart.ReadMenuRR.Enabled = true;
            FStart.ReadMenuRRR.Enabled = true;
            FStart.ReadPuthBaza.Enabled = true;
            
            Close();
        }

        
        /// <summary>
        /// Creates the working objects before any other handler can use them, then fills the list.
        /// _STRFILTER carries the status condition built in checkBox1_CheckedChanged and starts out
        /// blank here.
        /// </summary>
        private void R05LookKu_Load(object sender, EventArgs e)
        {
            
            GlReestr = new ClReestr();
            GRRINFO = new Cl_RRINFO();
            FStart.Gds._STRFILTER = " ";
            FStart.Gds.FillRRR_INFO1(lvRRR);
            
        }

        /// <summary>
        /// Opens the add dialog modally, then refills the list and selects the last row. The id in
        /// GlReestr is read after the dialog closes, kept in Lid_RRR across the refill and reloaded
        /// with Select_RRR_Info. This is needed because the selection handler overwrites GlReestr
        /// whenever exactly one row gets selected.
        /// </summary>
        private void BtnAdd_Click(object sender, EventArgs e)
        {
            
            using (Form Rf = new RRR02Add())
            {
                Rf.ShowDialog();
            }
            
            Lid_RRR=GlReestr._ID_RRR;
			FStart.Gds.FillRRR_INFO1(lvRRR);
			GlReestr._ID_RRR = Lid_RRR;
			GlReestr.Select_RRR_Info();
			if (lvRRR.Items.Count > 0)
            {
				// Deselecting row 0 and then selecting the last row raises SelectedIndexChanged,
				// so buttons and GlReestr follow the row shown. With a single row, that same row
				// is deselected and reselected. EnsureVisible scrolls to it.
				lvRRR.Items[0].Selected = false;
				lvRRR.Focus();
				lvRRR.Select();
                lvRRR.Items[lvRRR.Items.Count-1].Selected = true;
                lvRRR.Items[lvRRR.Items.Count - 1].EnsureVisible();
			}
        }

        /// <summary>
        /// Opens the view/edit dialog for the registry GlReestr already points to, which the
        /// selection handler set. The id is saved before the dialog and restored after the refill,
        /// as in BtnAdd_Click; the last row is then selected without scrolling to it.
        /// </summary>
        private void BtnLook_Click(object sender, EventArgs e)
        {
            
            if (lvRRR.Items.Count == 0) return;
            Lid_RRR = GlReestr._ID_RRR;
            using (Form Rf = new RRR03Edit())
            {
                Rf.ShowDialog();
            }
			
			FStart.Gds.FillRRR_INFO1(lvRRR);
			GlReestr._ID_RRR = Lid_RRR;
			GlReestr.Select_RRR_Info();
			if (lvRRR.Items.Count > 0)
            {
				lvRRR.Items[0].Selected = false;
				lvRRR.Focus();
				lvRRR.Select();
				lvRRR.Items[lvRRR.Items.Count - 1].Selected = true;
			}
        }

        /// <summary>
        /// Deletes the registry in GlReestr after a Yes answer. Its schedules are detached first:
        /// each RR_INFO row with this id_RRR is loaded, its _ID_RRR is set to 0 and it is saved.
        /// Only then is the registry row deleted, so no schedule is left pointing at it.
        /// </summary>
        private void BtnDelete_Click(object sender, EventArgs e)
        {
            if (lvRRR.Items.Count == 0) return;
            DialogResult result = MessageBox.Show("Удалить реестр расходных расписаний?", "Внимание!",
                MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
            if (result == DialogResult.Yes)
            {
                string stroka = " ";
                stroka = "  SELECT  A.Id_RR";
                stroka += " FROM RR_INFO AS A";
                stroka += " WHERE A.id_RRR = ?";
                DataTable tbl = new DataTable();
                using (OleDbDataAdapter tableAdapter = new OleDbDataAdapter(stroka, FStart.Gds._OleCon2007))
                {
                    // OleDb binds ? placeholders by position, so the parameter name given here is
                    // not matched against the query; only the order of added parameters counts.
                    tableAdapter.SelectCommand.Parameters.AddWithValue("@id_RRR", GlReestr._ID_RRR);
                    tbl.Rows.Clear();
                    tableAdapter.Fill(tbl);
                    foreach (DataRow row in tbl.Rows)
                    {
                        // Each schedule is loaded in full before saving, so the save starts from
                        // its current values with only _ID_RRR changed.
                        GRRINFO._ID_RR = Convert.ToInt32(row["ID_RR"]);
                        GRRINFO.Select_ID_RR_Info();
                        GRRINFO._ID_RRR = 0;
                        GRRINFO.RR_Info_Edit();
                    }
                }
                // Deletes the registry row GlReestr points to. After the refill the deleted row is
                // gone, so the first remaining row is selected.
                GlReestr.RRR_Rec_DELETE();
                FStart.Gds.FillRRR_INFO1(lvRRR);
                if (lvRRR.Items.Count > 0)
                {
                    lvRRR.Items[0].Selected = false;
                    lvRRR.Focus();
                    lvRRR.Select();
                    lvRRR.Items[0].Selected = true;
                }
                tbl = null;
            }
            // Re-enabled whatever the answer, since the selection handler turns it off while
            // several rows are selected.
            BtnAdd.Enabled = true;
        }

        /// <summary>
        /// Forming step: the Formir dialog receives the ListView itself. Afterwards the list is
        /// refilled and row 0 is selected, which runs the selection handler for the new statuses.
        /// </summary>
        private void button5_Click(object sender, EventArgs e)
        {
            if (lvRRR.Items.Count == 0) return;
            using (Form Rf = new RRR04Formir(lvRRR))
            {
                Rf.ShowDialog();
            }
            int Lindex = 0;
            Lindex = LvIndexMulti;
            FStart.Gds.FillRRR_INFO1(lvRRR);
            if (lvRRR.Items.Count > 0)
            {
                lvRRR.Focus();
                lvRRR.Select();
                lvRRR.Items[0].Selected = true;
            }
        }

        /// <summary>
        /// Confirms each selected registry whose status is 3 (sent) or 5 (annulled). Its schedules
        /// in status 3 or 5 become 4, other schedules keep their status, and then the registry
        /// itself is set to 4. Registries in other statuses are skipped without notice, and the
        /// completion message appears in every case. Example: a registry in 3 with schedules in 3,
        /// 4 and 1 ends in 4 with schedules 4, 4 and 1.
        /// </summary>
        private void btnPodtver_Click(object sender, EventArgs e)
        {
            if (lvRRR.Items.Count == 0) return;
			Lid_RRR=GlReestr._ID_RRR;
            String stroka;
            DataTable tbl = new DataTable();
            foreach (ListViewItem lvwItem in lvRRR.SelectedItems)
            {
                // Sub-item 7 holds the registry id. It lies beyond the six defined columns, so it
                // travels with the row but is not displayed.
                GlReestr._ID_RRR = Convert.ToInt32(lvwItem.SubItems[7].Text);
                GlReestr.Select_RRR_Info();
                if (GlReestr._ID_STATUS == 3 || GlReestr._ID_STATUS == 5)
                {
                    stroka = "  SELECT  A.Id_RR";
                    stroka += " FROM RR_INFO AS A";
                    stroka += " WHERE A.id_RRR = ?";
                    using (OleDbDataAdapter tableAdapter = new OleDbDataAdapter(stroka, FStart.Gds._OleCon2007))
                    {
                        tableAdapter.SelectCommand.Parameters.AddWithValue("@id_RRR", GlReestr._ID_RRR);
                        // One DataTable is reused for every selected registry, so its rows are
                        // cleared before each fill to keep schedules of earlier registries out.
                        tbl.Rows.Clear();
                        tableAdapter.Fill(tbl);
                    }
                    foreach (DataRow row in tbl.Rows)
                    {
                        GRRINFO._ID_RR = Convert.ToInt32(row["ID_RR"]);
                        GRRINFO.Select_ID_RR_Info();
                        if (GRRINFO._ID_STATUS == 3 || GRRINFO._ID_STATUS == 5)
                        {
                            GRRINFO._ID_STATUS = 4;
                            GRRINFO.RR_Info_Edit();
                        }
                    }
                    // The registry's status is written after its schedules have been updated.
                    GlReestr._ID_STATUS = 4;
                    GlReestr.Update_RRR_Info();
                }
            }
            MessageBox.Show("Подтверждение реестра расходных расписаний завершено!", "Внимание!",
                MessageBoxButtons.OK, MessageBoxIcon.Information);
            FStart.Gds.FillRRR_INFO1(lvRRR);
            if (lvRRR.Items.Count > 0)
            {
                int Lindex = 0;
                Lindex = LvIndexMulti;
                lvRRR.Focus();
                lvRRR.Select();
                lvRRR.Items[0].Selected = true;
            }
            tbl = null;
        }

        /// <summary>
        /// Annuls each selected registry in status 3 or 4. Schedules in 3 or 4 become 5, others
        /// keep their status, and then the registry becomes 5. Other registries are skipped. The
        /// structure matches btnPodtver_Click, with different source and target statuses.
        /// </summary>
        private void btnAnulir_Click(object sender, EventArgs e)
        {
            if (lvRRR.Items.Count == 0) return;
			Lid_RRR=GlReestr._ID_RRR;
            String stroka;
            DataTable tbl = new DataTable();
            foreach (ListViewItem lvwItem in lvRRR.SelectedItems)
            {
                GlReestr._ID_RRR = Convert.ToInt32(lvwItem.SubItems[7].Text);
                GlReestr.Select_RRR_Info();
                if (GlReestr._ID_STATUS == 3 || GlReestr._ID_STATUS == 4)
                {
                    stroka = "  SELECT  A.Id_RR";
                    stroka += " FROM RR_INFO AS A";
                    stroka += " WHERE A.id_RRR = ?";
                    using (OleDbDataAdapter tableAdapter = new OleDbDataAdapter(stroka, FStart.Gds._OleCon2007))
                    {
                        tableAdapter.SelectCommand.Parameters.AddWithValue("@id_RRR", GlReestr._ID_RRR);
                        tbl.Rows.Clear();
                        tableAdapter.Fill(tbl);
                    }
                    foreach (DataRow row in tbl.Rows)
                    {
                        GRRINFO._ID_RR = Convert.ToInt32(row["ID_RR"]);
                        GRRINFO.Select_ID_RR_Info();
                        if (GRRINFO._ID_STATUS == 3 || GRRINFO._ID_STATUS == 4)
                        {
                            GRRINFO._ID_STATUS = 5;
                            GRRINFO.RR_Info_Edit();
                        }
                    }
                    GlReestr._ID_STATUS = 5;
                    GlReestr.Update_RRR_Info();
                }
            }
            MessageBox.Show("Аннулирование расходных расписаний завершено!", "Внимание!",
                MessageBoxButtons.OK, MessageBoxIcon.Information);
            FStart.Gds.FillRRR_INFO1(lvRRR);
            if (lvRRR.Items.Count > 0)
            {
                int Lindex = 0;
                Lindex = LvIndexMulti;
                lvRRR.Focus();
                lvRRR.Select();
                lvRRR.Items[0].Selected = true;
            }
            tbl = null;
        }

        /// <summary>
        /// Returns selected registries to draft after a confirming Yes; answering No leaves before
        /// any change. Every registry not already in status 1 is processed: each of its schedules
        /// not in 1 is reset, and then the registry is set to 1.
        /// </summary>
        private void btnOtozv_Click(object sender, EventArgs e)
        {
            if (lvRRR.Items.Count == 0) return;
            DialogResult result = MessageBox.Show("Вы действительно хотите отозвать реестры расходных расписаний!", "Внимание!",
                MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (result == DialogResult.No) return;
            Lid_RRR = GlReestr._ID_RRR;
            String stroka;
            DataTable tbl = new DataTable();
            foreach (ListViewItem lvwItem in lvRRR.SelectedItems)
            {
                GlReestr._ID_RRR = Convert.ToInt32(lvwItem.SubItems[7].Text);
                GlReestr.Select_RRR_Info();
                // Registries already in draft are left untouched, along with their schedules.
                if (GlReestr._ID_STATUS == 1)
                {

                }
                else
                {
                    stroka = "  SELECT  A.Id_RR";
                    stroka += " FROM RR_INFO AS A";
                    stroka += " WHERE A.id_RRR = ?";
                    using (OleDbDataAdapter tableAdapter = new OleDbDataAdapter(stroka, FStart.Gds._OleCon2007))
                    {
                        tableAdapter.SelectCommand.Parameters.AddWithValue("@id_RRR", GlReestr._ID_RRR);
                        tbl.Rows.Clear();
                        tableAdapter.Fill(tbl);
                    }
                    foreach (DataRow row in tbl.Rows)
                    {
                        GRRINFO._ID_RR = Convert.ToInt32(row["ID_RR"]);
                        GRRINFO.Select_ID_RR_Info();
                        if (GRRINFO._ID_STATUS == 1)
                        {
                            
                        }
                        else
                        {
                            // Resetting a schedule clears its RR, BA and LBO activation dates and
                            // replaces every '/' in its number with '-' before saving. For
                            // example, "15/2" is saved as "15-2"; a number without '/' stays as it
                            // is.
                            GRRINFO._ID_STATUS = 1;
                            GRRINFO._DATE_ACTIVE_RR = "";
                            GRRINFO._DATE_ACTIVE_BA = "";
                            GRRINFO._DATE_ACTIVE_LBO = "";
                            GRRINFO._NUM_RR = GRRINFO._NUM_RR.Replace('/', '-');
                            GRRINFO.RR_Info_Edit();
                        }
                    }
                    GlReestr._ID_STATUS = 1;
                    GlReestr.Update_RRR_Info();
                }
            }
            MessageBox.Show("Отзыв реестра расходных расписаний завершен!", "Внимание!",
                MessageBoxButtons.OK, MessageBoxIcon.Information);
            FStart.Gds.FillRRR_INFO1(lvRRR);
            if (lvRRR.Items.Count > 0)
            {
                int Lindex = 0;
                Lindex = LvIndexMulti;
                lvRRR.Focus();
                lvRRR.Select();
                lvRRR.Items[0].Selected = true;
            }
            tbl = null;
        }

        /// <summary>
        /// Keeps the buttons in step with the selection. With an empty list only Add stays on.
        /// Otherwise all buttons start enabled and some are turned off by the status in GlReestr.
        /// GlReestr is reloaded from sub-item 7 only when exactly one row is selected, so with
        /// several rows the switch uses the registry that was last loaded.
        /// </summary>
        private
                void lvRRR_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (lvRRR.Items.Count == 0)
            {
                BtnAdd.Enabled = true;
                BtnEdit.Enabled = false; 
                BtnDelete.Enabled = false;
                btnFormir.Enabled=false;
                btnOuttext.Enabled=false;
                btnAnulir.Enabled=false;
                btnPodtver.Enabled=false;
                btnUnloadRRR.Enabled=false;
                btnOtozv.Enabled=false;
            }
            else
            {
                BtnAdd.Enabled = true;
                BtnEdit.Enabled = true;
                BtnDelete.Enabled = true;
                btnFormir.Enabled=true;
                btnOuttext.Enabled=true;
                btnAnulir.Enabled=true;
                btnPodtver.Enabled=true;
                btnUnloadRRR.Enabled = true;
                btnOtozv.Enabled = true;
                ListViewItem lv;
                // This first pass leaves LvIndexMulti at the index of the last selected row.
                foreach (ListViewItem lv1 in lvRRR.SelectedItems)
                {
                    lv = (ListViewItem)lv1;
                    LvIndexMulti = lv.Index;
                }

                foreach (ListViewItem lv1 in lvRRR.SelectedItems)
                {
                    lv = (ListViewItem)lv1;
                    LvIndex = lv.Index;

                // A single selected row is where the other handlers get their current registry:
                // GlReestr is loaded for it here.
                if (lvRRR.SelectedItems.Count == 1)
					{
						GlReestr._ID_RRR = Convert.ToInt32(lv.SubItems[7].Text);
                                                        GlReestr.Select_RRR_Info();
					}

					// Operations left on by status: 1 allows form, delete and unload; 2 allows
					// send, recall and unload; 3 allows confirm, recall and unload; 4 allows
					// annul, recall and unload; 5 allows confirm, recall and unload. Add and edit
					// stay on in every status. A status outside 1 to 5 leaves all buttons enabled.
					switch (GlReestr._ID_STATUS)
					{
                        case 1:
                            {
                                btnOuttext.Enabled = false;
                                btnAnulir.Enabled = false;
                                btnPodtver.Enabled = false;
                                btnOtozv.Enabled = false; 
                                break;
                            }
                        case 2:
                            {
                                BtnDelete.Enabled = false;
                                btnFormir.Enabled = false;
                                btnAnulir.Enabled = false;
                                btnPodtver.Enabled = false;
                                break;
							}
                        case 3:
                            {
                                BtnDelete.Enabled = false;
                                btnOuttext.Enabled = false;
                                btnFormir.Enabled = false;
                                btnAnulir.Enabled = false;
                                break;
							}
                        case 4:
                            {
                                BtnDelete.Enabled = false;
                                btnOuttext.Enabled = false;
                                btnFormir.Enabled = false;
                                btnPodtver.Enabled = false;
                                break;
							}
                        case 5:
                            {
                                btnOuttext.Enabled = false;
                                BtnDelete.Enabled = false;
                                btnFormir.Enabled = false;
                                btnAnulir.Enabled = false;
								break;
							}
					}
                    // With several rows selected, add, edit and delete are turned off and the loop
                    // ends after the first selected row, so LvIndex keeps that row's index.
                    if (lvRRR.SelectedItems.Count > 1)
                    {
                        BtnAdd.Enabled = false;
                        BtnEdit.Enabled = false;
                        BtnDelete.Enabled = false;
                        BtnEdit.Enabled = false;
                        return;
                    }
                }
            }
		}

        /// <summary>
        /// Shared handler for the five status check boxes, where box N stands for status N. It
        /// builds _STRFILTER as an OR of the checked statuses and refills the list. With no box
        /// checked, or all five checked, the filter is left empty and the list is shown unfiltered.
        /// </summary>
        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            FStart.Gds._STRFILTER = "";
            if (!checkBox1.Checked && !checkBox2.Checked && !checkBox3.Checked && !checkBox4.Checked &&
                !checkBox5.Checked)
            {
                FStart.Gds._STRFILTER = "";
                FStart.Gds.FillRRR_INFO1(lvRRR);
                // If the refill returns no rows, there is no return here. Execution goes on, and
                // with no box checked the filter built below stays empty, so the length check
                // returns.
                if (lvRRR.Items.Count > 0)
                {
                    lvRRR.Focus();
                    lvRRR.Select();
                    lvRRR.Items[0].Selected = true;
                    return;
                }
            }
            if (checkBox1.Checked && checkBox2.Checked && checkBox3.Checked && checkBox4.Checked &&
                checkBox5.Checked)
            {
                FStart.Gds._STRFILTER = "";
                FStart.Gds.FillRRR_INFO1(lvRRR);
                if (lvRRR.Items.Count > 0)
                {
                    lvRRR.Focus();
                    lvRRR.Select();
                    lvRRR.Items[0].Selected = true;
                    return;
                }
            }

            // Each checked box appends " OR ( RRR_INFO.ID_Status =N ) ", so every term starts with
            // OR, including the first.
            if (checkBox1.Checked) FStart.Gds._STRFILTER += " OR ( RRR_INFO.ID_Status =1 ) ";
            if (checkBox2.Checked) FStart.Gds._STRFILTER += " OR ( RRR_INFO.ID_Status =2 ) ";
            if (checkBox3.Checked) FStart.Gds._STRFILTER += " OR ( RRR_INFO.ID_Status =3 ) ";
            if (checkBox4.Checked) FStart.Gds._STRFILTER += " OR ( RRR_INFO.ID_Status =4 ) ";
            if (checkBox5.Checked) FStart.Gds._STRFILTER += " OR ( RRR_INFO.ID_Status =5 ) ";
            // The filter can be empty here only when no box is checked.
            if (FStart.Gds._STRFILTER.Trim().Length == 0) return;

            // Substring(3) removes the leading " OR" of the first term and keeps its trailing
            // space. Example: with boxes 2 and 4 checked, the filter becomes " Where ( (
            // RRR_INFO.ID_Status =2 )  OR ( RRR_INFO.ID_Status =4 ) )".
            FStart.Gds._STRFILTER = " Where ("+FStart.Gds._STRFILTER.Substring(3);
            FStart.Gds._STRFILTER += ")";

            FStart.Gds.FillRRR_INFO1(lvRRR);
            if (lvRRR.Items.Count > 0)
            {
                lvRRR.Focus();
                lvRRR.Select();
                lvRRR.Items[0].Selected = true;
            }

        }

        /// <summary>
        /// Export handler shared by btnOuttext (send) and btnUnloadRRR (unload), which it tells
        /// apart by the sender's Name. It gathers the eligible selected registries and requires
        /// them all to share one secrecy kind. It then collects their schedules, writes a text file
        /// into a folder the user picks, moves formed items to sent and can print an inventory. New
        /// GlReestr, GRRINFO and GOutText objects replace the ones in use before.
        /// </summary>
        private void btnOuttext_Click(object sender, EventArgs e)
        {
            if (lvRRR.SelectedItems.Count == 0) return;
            Button btn = (Button) sender;
            GlReestr = new ClReestr();
            GRRINFO = new Cl_RRINFO();
            GOutText = new ClOutTextRRR();
            char CDay = ' ';
            char CMonth = ' ';
            DataTable tbl_Secr = new DataTable();
            DataTable tbl_ForOut = new DataTable();
            // LoadTbPustoRRR gives tbl_Secr its columns; one row per eligible registry is added
            // below.
            GOutText.LoadTbPustoRRR(tbl_Secr);
            DataRow row;
            foreach (ListViewItem lvw in lvRRR.SelectedItems)
            {
                GlReestr._ID_RRR = Convert.ToInt32(lvw.SubItems[7].Text);
                GlReestr.Select_RRR_Info();

                // Send takes only registries in status 2 (formed).
                if (btn.Name == "btnOuttext" && GlReestr._ID_STATUS == 2)
                {
                    row = tbl_Secr.NewRow();
                    row["Id_rrr"] = GlReestr._ID_RRR;
                    row["NUM_RRR"] = GlReestr._NUM_RRR;
                    row["Id_Secret"] = GlReestr._ID_SECRET;
                    row["DATE_RRR"] = GlReestr._DATE_RRR;
                    row["DATE_ACTIV_RRR"] = GlReestr._DATE_ACTIVE_RRR;
                    tbl_Secr.Rows.Add(row);
                }

                // Unload takes registries in status 3, 4 or 5, so drafts and formed registries are
                // not picked by this button.
                if (btn.Name == "btnUnloadRRR" && (GlReestr._ID_STATUS == 3 || GlReestr._ID_STATUS == 4 || GlReestr._ID_STATUS == 5))
                {
                    row = tbl_Secr.NewRow();
                    row["Id_rrr"] = GlReestr._ID_RRR;
                    row["NUM_RRR"] = GlReestr._NUM_RRR;
                    row["Id_Secret"] = GlReestr._ID_SECRET;
                    row["DATE_RRR"] = GlReestr._DATE_RRR;
                    row["DATE_ACTIV_RRR"] = GlReestr._DATE_ACTIVE_RRR;
                    tbl_Secr.Rows.Add(row);
                }
            }
            // With no eligible registry, an error is shown and no file is written.
            if (tbl_Secr.Rows.Count == 0)
                MessageBox.Show("Внимание!Выгрузка невозможна.Не сформировано ни одной записи!", "Внимание!",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            else
            {
                // Every collected registry must have the same Id_Secret as the first. A single
                // mismatch aborts the whole export before any file is written or any status
                // changes.
                DataRow r = tbl_Secr.Rows[0];
                foreach (DataRow r1 in tbl_Secr.Rows)
                {
                    if (r1["Id_Secret"].ToString().Trim() != r["Id_Secret"].ToString().Trim())
                    {
                        MessageBox.Show("Невозможна одновременная выгрузка реестров расходных расписаний, имеющих разний вид секретности!", "Внимание!",
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                }
                tbl_ForOut.Rows.Clear();
                // LoadRR is called once per registry id with the same tbl_ForOut. Its rows are
                // later read for Id_RR, NUM_RRR, DATE_RRR and DATE_ACTIV_RRR.
                foreach (DataRow r1 in tbl_Secr.Rows)
                {
                    row = r1;
                    GOutText.LoadRR(Convert.ToInt32(row["ID_RRR"]), tbl_ForOut);
                }
                // An Int32 copy of the registry number makes the sort numeric: as text "10" sorts
                // before "9", but as a number it sorts after. Convert.ToInt32 requires NUM_RRR to
                // hold numeric text.
                tbl_ForOut.Columns.Add("NUM_RRR_s", typeof(Int32));
                foreach (DataRow r1 in tbl_ForOut.Rows)
                {
                    row = r1;
                    row["NUM_RRR_s"] = Convert.ToInt32(row["NUM_RRR"]);
                }

                /*Процедура получения имени выгружаемого файла для работы с РРР*/
                GOutText._FILE_NAME = "00";
                // The file name is built from "00", FStart.GGlava._Code_Glava, the character from
                // MyDay, a secrecy part, ".AP" and the character from MyMonth. For illustration,
                // with code "123", day character 'A', month character 'B', Id_Secret 1 and Secret
                // "1", the name is "00123A01.APB".
                GOutText._FILE_NAME += FStart.GGlava._Code_Glava;
                GOutText.MyDay(out CDay);
                GOutText._FILE_NAME += CDay.ToString();
                String Secret;
                GOutText.ProcSecret(r["Id_Secret"].ToString().Trim(), out Secret);
                GOutText.MyMonth(out CMonth);
                // When Id_Secret is above 1, Secret is appended as returned. Otherwise Secret must
                // parse as a short and is padded to two digits, so "1" becomes "01".
                if (Convert.ToInt16(r["Id_Secret"]) > 1)
                    GOutText._FILE_NAME += Secret + ".AP" + CMonth;
                else
                    GOutText._FILE_NAME += Convert.ToInt16(Secret).ToString("00") + ".AP" + CMonth;

                /********/
                openD = new SaveFileDialog();
                openD.FileName = GOutText._FILE_NAME;
                // Cancelling the dialog ends the export: no file is written and no status changes.
                if (openD.ShowDialog() == DialogResult.Cancel) openD = null;
                else
                {
                    FileInfo f = new FileInfo(openD.FileName);
                    /*Старт процедуры записи заголовка файла*/
                    GOutText._PUTHFILE = f.Directory + "\\" + GOutText._FILE_NAME;
                    String _ID_RR = "";
                    Int32 Cnt_RR = 0;
                    // Overwrites any existing file (append is false) and writes with
                    // Encoding.Default, the system ANSI code page on .NET Framework.
                    using (StreamWriter wrs = new StreamWriter((GOutText._PUTHFILE), false, System.Text.Encoding.Default))
                    {
                    // Three pipe-delimited header lines come first. FK ends with this assembly's
                    // version. FROM carries "00" plus the trimmed code and the full name from
                    // FStart.GGlava. TO carries the TOFK code and short name from FStart.GGlava.
                    GOutText._FK = "FK|TXAP090925|ГРС_РР|" + System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString().Trim() + "||";
                    wrs.WriteLine(GOutText._FK);
                    GOutText._FROM = "FROM|||1|00" + FStart.GGlava._Code_Glava.Trim() + "|" +
                                     FStart.GGlava._FName_Glava.Trim() + "|";
                    wrs.WriteLine(GOutText._FROM);
                    GOutText._TO = "TO|" + FStart.GGlava._Code_TOFK.Trim() + "|" +
                                   FStart.GGlava._SName_TOFK.Trim() + "|1|||";
                    wrs.WriteLine(GOutText._TO);
                    // Rows whose Id_RR is 0 or less are left out. The rest are ordered by numeric
                    // registry number and then by NUM_RR, so the schedules of one registry are
                    // written together.
                    DataRow[] Rows = tbl_ForOut.Select("Id_RR >0", "NUM_RRR_s,NUM_RR ASC");
                    foreach (DataRow r1 in Rows)
                    {
                        // r is reused for the current schedule row; the first-registry row it held
                        // is needed only for the file name built above.
                        r = r1;
                        GRRINFO._ID_RR = Convert.ToInt32(r["ID_RR"]);
                        GRRINFO.Select_ID_RR_Info();
                        GOutText._NUM_RRR = r["NUM_RRR"].ToString().Trim();
                        // Dates are parsed with the current culture and rewritten as dd.MM.yyyy;
                        // the dots are literal characters in the pattern.
                        GOutText._DATE_RRR = DateTime.Parse(r["DATE_RRR"].ToString()).ToString("dd.MM.yyyy", CultureInfo.CreateSpecificCulture("fr-FR"));
                        GOutText._DATE_ACTIV_RRR = DateTime.Parse(r["DATE_ACTIV_RRR"].ToString()).ToString("dd.MM.yyyy", CultureInfo.CreateSpecificCulture("fr-FR"));
                        // The registry fields of GOutText and the loaded GRRINFO are set before
                        // OutFileAP and OutFileAPRC run, and those calls are passed only the
                        // writer.
                        GOutText.OutFileAP(wrs);
                        GOutText.OutFileAPRC(wrs);
                        // An APREORG line is added only when the schedule's _REORG_CODE_BP is not
                        // empty. Its fields are the RBS code and name, the BP code and name, the
                        // TOFK code and the number, then the date as dd.MM.yyyy or an empty field,
                        // and a closing pipe.
                        if (GRRINFO._REORG_CODE_BP != "")
                        {
                            GOutText._APREORG = "APREORG|" + GRRINFO._REORG_CODE_RBS.Trim();
                            GOutText._APREORG = GOutText._APREORG + "|" + GRRINFO._REORG_NAME_RBS.Trim();
                            GOutText._APREORG = GOutText._APREORG + "|" + GRRINFO._REORG_CODE_BP.Trim();
                            GOutText._APREORG = GOutText._APREORG + "|" + GRRINFO._REORG_NAME_BP.Trim();
                            GOutText._APREORG = GOutText._APREORG + "|" + GRRINFO._REORG_CODE_TOFK.Trim();
                            GOutText._APREORG = GOutText._APREORG + "|" + GRRINFO._REORG_NUM_OTR_RR.Trim();
                            if (GRRINFO._REORG_DATE_OTR_RR.Trim() != "")
                                GOutText._APREORG = GOutText._APREORG + "|" +
                                                    Convert.ToDateTime(R01LookRu.GRRINFO._REORG_DATE_OTR_RR).ToString("dd.MM.yyyy");
                            else GOutText._APREORG += "|";
                            GOutText._APREORG += "|";
                            wrs.WriteLine(GOutText._APREORG);
                        }
                        // Formed schedules (status 2) become sent (3); every written schedule is
                        // saved, whatever its status.
                        if (GRRINFO._ID_STATUS == 2) GRRINFO._ID_STATUS = 3;
                        GRRINFO.RR_Info_Edit();
                        // Builds a comma list of the ids written, for the inventory query; ids 7,
                        // 9 and 12 give "7,9,12".
                        if (Cnt_RR == 0) _ID_RR = GRRINFO._ID_RR.ToString();
                        if (Cnt_RR > 0) _ID_RR += "," + GRRINFO._ID_RR.ToString();
                        Cnt_RR += 1;
                    }

                    /*Закрытие файла*/
                    wrs.Close();
                    }
                    // After the file is closed, each exported registry in status 2 moves to 3;
                    // registries exported in status 3 to 5 keep their status.
                    foreach (DataRow r1 in tbl_Secr.Rows)
                    {
                        row = r1;
                        GlReestr._ID_RRR = Convert.ToInt32(row["ID_RRR"]);
                        GlReestr.Select_RRR_Info();
                        if (GlReestr._ID_STATUS == 2) GlReestr._ID_STATUS = 3;
                        GlReestr.Update_RRR_Info();
                    }
                    int Lindex = 0;
                    Lindex = LvIndexMulti;
                    DialogResult result = MessageBox.Show("Текстовый файл сформирован!\nПечатать опись расходных расписаний?",
                        "Внимание!", MessageBoxButtons.YesNo, MessageBoxIcon.Information);
                    // The inventory lists only the schedules written to this file, through the id
                    // list in an IN clause. An empty list becomes "0" so the SQL stays valid.
                    if (result == DialogResult.Yes)
                    {
                        Report report1 = new Report();
                        report1.Load(Application.StartupPath + "\\Rep\\OPIS_RR.frx");
                        // The report's first connection is pointed at the application's database
                        // and its first table's query is replaced. The data therefore comes from
                        // the query built here rather than from the one stored in OPIS_RR.frx.
                        report1.Dictionary.Connections[0].ConnectionString = FStart.Gds._ConnectStr;
                        string Query = "SELECT RR.NUM_RR, BP.F_NAME_BP,TOFK.CODE_TOFK, RR.NUM_ACCOUNT_BP, RR.DATE_RR,RR.DATE_ACTIV_RR, ";
                        Query += "RR.BA_ITOGO_YEAR1, RR.BA_ITOGO_YEAR2, RR.BA_ITOGO_YEAR3, RR.LBO_ITOGO_YEAR1, RR.LBO_ITOGO_YEAR2, RR.LBO_ITOGO_YEAR3 ";
                        Query += "FROM RR_INFO AS RR, SPR_BP AS BP, SPR_TOFK AS TOFK  ";
                        Query += "WHERE RR.ID_BP = BP.ID_BP AND RR.ID_TOFK = TOFK.ID_TOFK ";
                        Query += "AND RR.ID_RR IN (" + (_ID_RR == "" ? "0" : _ID_RR) + ") ";
                        Query += "ORDER BY RR.NUM_RR";
                        report1.Dictionary.Connections[0].Tables[0].SelectCommand = Query;
                        // POST and FIO are filled from the current user held in FStart.GUser.
                        report1.SetParameterValue("POST",FStart.GUser._Dolg);
                        report1.SetParameterValue("FIO",FStart.GUser._Fio);
                        report1.Show();
                        report1.Dispose();
                    }
                    // The list is refilled and row 0 selected so that statuses changed by the
                    // export show at once and the buttons match.
                    FStart.Gds.FillRRR_INFO1(lvRRR);
                    if (lvRRR.Items.Count > 0)
                    {
                        lvRRR.Focus();
                        lvRRR.Select();
                        lvRRR.Items[0].Selected = true;
                    }
                }
            }
        }

        /// <summary>
        /// Prints or previews REP_RRR.frx once per selected registry, changing only the parameters
        /// between runs; the button stays disabled until all runs finish. With checkBox6 checked,
        /// Sign_Secret is "2" and the four text-box values are passed; otherwise Sign_Secret is "1"
        /// and those parameters are "0".
        /// </summary>
        private void BtnPrint_Click(object sender, EventArgs e)
        {
            BtnPrint.Enabled = false;
            Report report1 = new Report(); 
            report1.Load(Application.StartupPath+"\\Rep\\REP_RRR.frx");
            report1.Dictionary.Connections[0].ConnectionString=FStart.Gds._ConnectStr;
            // Yes shows a preview of each report; No prints each one directly.
            if (MessageBox.Show("Вывести на предварительный просмотр?","Внимание!",MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                foreach (ListViewItem lvw in lvRRR.SelectedItems)
                {
                    report1.SetParameterValue("ID_RRR", Convert.ToInt32(lvw.SubItems[7].Text));
                    if (checkBox6.Checked)
                    {
                        report1.SetParameterValue("Sign_Secret", "2");
                        report1.SetParameterValue("NumEkz", tbNumEkz.Text.Trim());
                        report1.SetParameterValue("Punkt", tbPunkt.Text.Trim());
                        report1.SetParameterValue("NumRR", tbNumRR.Text.Trim());
                        report1.SetParameterValue("UchNumRR", tbUchNumRR.Text.Trim());
                    }
                    else
                    {
                        report1.SetParameterValue("Sign_Secret", "1");
                        report1.SetParameterValue("NumEkz", "0");
                        report1.SetParameterValue("Punkt", "0");
                        report1.SetParameterValue("NumRR", "0");
                        report1.SetParameterValue("UchNumRR", "0");
                    }
                    report1.Show();
                }
            }
            else
            {
                foreach (ListViewItem lvw in lvRRR.SelectedItems)
                {
                    report1.SetParameterValue("ID_RRR", Convert.ToInt32(lvw.SubItems[7].Text));
                    if (checkBox6.Checked)
                    {
                        report1.SetParameterValue("Sign_Secret", "2");
                        report1.SetParameterValue("NumEkz", tbNumEkz.Text.Trim());
                        report1.SetParameterValue("Punkt", tbPunkt.Text.Trim());
                        report1.SetParameterValue("NumRR", tbNumRR.Text.Trim());
                        report1.SetParameterValue("UchNumRR", tbUchNumRR.Text.Trim());
                    }
                    else
                    {
                        report1.SetParameterValue("Sign_Secret", "1");
                        report1.SetParameterValue("NumEkz", "0");
                        report1.SetParameterValue("Punkt", "0");
                        report1.SetParameterValue("NumRR", "0");
                        report1.SetParameterValue("UchNumRR", "0");
                    }
                    // The printer dialog is suppressed, so each registry prints with the current
                    // print settings without asking.
                    report1.PrintSettings.ShowDialog = false;
                    report1.Print();
                }
            }
            report1.Dispose();
            BtnPrint.Enabled = true;
        }

        /// <summary>
        /// Sorts by the clicked column, 0 to 5; other columns are ignored. Items are copied into a
        /// sorted list, the ListView is cleared and the same items are added back. Comparison uses
        /// the displayed text with the default string comparer.
        /// </summary>
        private void lvRRR_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            if (e.Column == 0)
            {
                if (!C0)
                {
                    List<ListViewItem> items = new List<ListViewItem>();
                    // ToList fixes the order before Clear; a lazy query would be read from the
                    // emptied collection.
                    items = lvRRR.Items.Cast<ListViewItem>().OrderBy(srt => srt.Text).ToList();
                    lvRRR.Items.Clear();
                    foreach (ListViewItem item in items)
                    {
                        lvRRR.Items.Add(item);
                    }
                    C0 = true;
                }
                else
                {
                    var items = new List<ListViewItem>();
                    items = lvRRR.Items.Cast<ListViewItem>().OrderByDescending(srt => srt.Text).ToList();
                    lvRRR.Items.Clear();
                    foreach (ListViewItem item in items)
                    {
                        lvRRR.Items.Add(item);
                    }
                    C0 = false;
                }
            }
            if (e.Column == 1)
            {
                if (!C0)
                {
                    List<ListViewItem> items = new List<ListViewItem>();
                    items = lvRRR.Items.Cast<ListViewItem>().OrderBy(srt => srt.SubItems[1].Text).ToList();
                    lvRRR.Items.Clear();
                    foreach (ListViewItem item in items)
                    {
                        lvRRR.Items.Add(item);
                    }
                    C0 = true;
                }
                else
                {
                    var items = new List<ListViewItem>();
                    items = lvRRR.Items.Cast<ListViewItem>().OrderByDescending(srt => srt.SubItems[1].Text).ToList();
                    lvRRR.Items.Clear();
                    foreach (ListViewItem item in items)
                    {
                        lvRRR.Items.Add(item);
                    }
                    C0 = false;
                }
            }
            if (e.Column == 2)
            {
                if (!C0)
                {
                    List<ListViewItem> items = new List<ListViewItem>();
                    items = lvRRR.Items.Cast<ListViewItem>().OrderBy(srt => srt.SubItems[2].Text).ToList();
                    lvRRR.Items.Clear();
                    foreach (ListViewItem item in items)
                    {
                        lvRRR.Items.Add(item);
                    }
                    C0 = true;
                }
                else
                {
                    var items = new List<ListViewItem>();
                    items = lvRRR.Items.Cast<ListViewItem>().OrderByDescending(srt => srt.SubItems[2].Text).ToList();
                    lvRRR.Items.Clear();
                    foreach (ListViewItem item in items)
                    {
                        lvRRR.Items.Add(item);
                    }
                    C0 = false;
                }
            }
            if (e.Column == 3)
            {
                if (!C0)
                {
                    List<ListViewItem> items = new List<ListViewItem>();
                    items = lvRRR.Items.Cast<ListViewItem>().OrderBy(srt => srt.SubItems[3].Text).ToList();
                    lvRRR.Items.Clear();
                    foreach (ListViewItem item in items)
                    {
                        lvRRR.Items.Add(item);
                    }
                    C0 = true;
                }
                else
                {
                    var items = new List<ListViewItem>();
                    items = lvRRR.Items.Cast<ListViewItem>().OrderByDescending(srt => srt.SubItems[3].Text).ToList();
                    lvRRR.Items.Clear();
                    foreach (ListViewItem item in items)
                    {
                        lvRRR.Items.Add(item);
                    }
                    C0 = false;
                }
            }
            if (e.Column == 4)
            {
                if (!C0)
                {
                    List<ListViewItem> items = new List<ListViewItem>();
                    items = lvRRR.Items.Cast<ListViewItem>().OrderBy(srt => srt.SubItems[4].Text).ToList();
                    lvRRR.Items.Clear();
                    foreach (ListViewItem item in items)
                    {
                        lvRRR.Items.Add(item);
                    }
                    C0 = true;
                }
                else
                {
                    var items = new List<ListViewItem>();
                    items = lvRRR.Items.Cast<ListViewItem>().OrderByDescending(srt => srt.SubItems[4].Text).ToList();
                    lvRRR.Items.Clear();
                    foreach (ListViewItem item in items)
                    {
                        lvRRR.Items.Add(item);
                    }
                    C0 = false;
                }
            }
            if (e.Column == 5)
            {
                if (!C0)
                {
                    List<ListViewItem> items = new List<ListViewItem>();
                    items = lvRRR.Items.Cast<ListViewItem>().OrderBy(srt => srt.SubItems[5].Text).ToList();
                    lvRRR.Items.Clear();
                    foreach (ListViewItem item in items)
                    {
                        lvRRR.Items.Add(item);
                    }
                    C0 = true;
                }
                else
                {
                    var items = new List<ListViewItem>();
                    items = lvRRR.Items.Cast<ListViewItem>().OrderByDescending(srt => srt.SubItems[5].Text).ToList();
                    lvRRR.Items.Clear();
                    foreach (ListViewItem item in items)
                    {
                        lvRRR.Items.Add(item);
                    }
                    C0 = false;
                }
            }
        }

        /// <summary>
        /// Enables the four extra print fields and their labels only while checkBox6 is checked;
        /// BtnPrint_Click reads them only in that case.
        /// </summary>
        private void checkBox6_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBox6.Checked)
            {
                label3.Enabled = true;
                label4.Enabled = true;
                label5.Enabled = true;
                tbNumEkz.Enabled = true;
                tbNumRR.Enabled = true;
                tbUchNumRR.Enabled = true;
                label6.Enabled = true;
                tbPunkt.Enabled = true;
            }
            else
            {
                label3.Enabled = false;
                label4.Enabled = false;
                label5.Enabled = false;
                tbNumEkz.Enabled = false;
                tbNumRR.Enabled = false;
                tbUchNumRR.Enabled = false;
                label6.Enabled = false;
                tbPunkt.Enabled = false;
            }

        }

        /// <summary>
        /// Re-enables the FStart menu entries whenever the form closes, including through the
        /// window's close box, which does not pass through BtnCancel_Click. Unlike that handler, it
        /// leaves the static objects as they are.
        /// </summary>
        private void RRR01LookRu_FormClosing(object sender, FormClosingEventArgs e)
        {
            FStart.ReadMenuKU.Enabled = true;
            FStart.ReadMenuRR.Enabled = true;
            FStart.ReadMenuRRR.Enabled = true;
            FStart.ReadPuthBaza.Enabled = true;
        }

        #region | /* Перегруженные функции */ |
        /// <summary>
        /// Disposes the designer's component container, then the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion /* Перегруженные функции */

        /// <summary>
        /// Designer layout: creates and places the controls and wires their events. The five status
        /// check boxes share checkBox1_CheckedChanged. btnOuttext and btnUnloadRRR share
        /// btnOuttext_Click, which tells them apart by the Name values set here, so those names
        /// must stay unchanged.
        /// </summary>
        private void InitializeComponent()
        {
            this.BtnAdd = new Button();
            this.BtnPrint = new Button();
            this.BtnDelete = new Button();
            this.BtnEdit = new Button();
            this.groupBox2 = new GroupBox();
            this.groupBox3 = new GroupBox();
            this.btnPodtver = new Button();
            this.btnAnulir = new Button();
            this.btnOtozv = new Button();
            this.btnFormir = new Button();
            this.btnOuttext = new Button();
            this.groupBox4 = new GroupBox();
            this.checkBox5 = new CheckBox();
            this.checkBox4 = new CheckBox();
            this.checkBox3 = new CheckBox();
            this.checkBox2 = new CheckBox();
            this.checkBox1 = new CheckBox();
            this.BtnCancel = new Button();
            this.lvRRR = new ListView();
            this.columnHeader1 = new ColumnHeader();
            this.columnHeader2 = new ColumnHeader();
            this.columnHeader3 = new ColumnHeader();
            this.columnHeader4 = new ColumnHeader();
            this.columnHeader5 = new ColumnHeader();
            this.columnHeader6 = new ColumnHeader();
            this.btnUnloadRRR = new Button();
            this.label5 = new Label();
            this.tbUchNumRR = new TextBox();
            this.label4 = new Label();
            this.tbNumRR = new TextBox();
            this.label3 = new Label();
            this.tbNumEkz = new TextBox();
            this.checkBox6 = new CheckBox();
            this.tbPunkt = new TextBox();
            this.label6 = new Label();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.SuspendLayout();
            // 
            // BtnAdd
            // 
            this.BtnAdd.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.BtnAdd.Location = new Point(14, 16);
            this.BtnAdd.Name = "BtnAdd";
            this.BtnAdd.Size = new Size(154, 23);
            this.BtnAdd.TabIndex = 4;
            this.BtnAdd.Text = "Создать";
            this.BtnAdd.UseVisualStyleBackColor = true;
            this.BtnAdd.Click += new EventHandler(this.BtnAdd_Click);
            // 
            // BtnPrint
            // 
            this.BtnPrint.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.BtnPrint.Location = new Point(14, 94);
            this.BtnPrint.Name = "BtnPrint";
            this.BtnPrint.Size = new Size(154, 23);
            this.BtnPrint.TabIndex = 6;
            this.BtnPrint.Text = "Печать";
            this.BtnPrint.UseVisualStyleBackColor = true;
            this.BtnPrint.Click += new EventHandler(this.BtnPrint_Click);
            // 
            // BtnDelete
            // 
            this.BtnDelete.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.BtnDelete.Location = new Point(14, 68);
            this.BtnDelete.Name = "BtnDelete";
            this.BtnDelete.Size = new Size(154, 23);
            this.BtnDelete.TabIndex = 7;
            this.BtnDelete.Text = "Удалить";
            this.BtnDelete.UseVisualStyleBackColor = true;
            this.BtnDelete.Click += new EventHandler(this.BtnDelete_Click);
            // 
            // BtnEdit
            // 
            this.BtnEdit.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.BtnEdit.Location = new Point(14, 42);
            this.BtnEdit.Name = "BtnEdit";
            this.BtnEdit.Size = new Size(154, 23);
            this.BtnEdit.TabIndex = 9;
            this.BtnEdit.Text = "Просмотр/Редактир-ие";
            this.BtnEdit.UseVisualStyleBackColor = true;
            this.BtnEdit.Click += new EventHandler(this.BtnLook_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.groupBox2.Controls.Add(this.BtnAdd);
            this.groupBox2.Controls.Add(this.BtnEdit);
            this.groupBox2.Controls.Add(this.BtnDelete);
            this.groupBox2.Controls.Add(this.BtnPrint);
            this.groupBox2.Location = new Point(713, 12);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new Size(184, 123);
            this.groupBox2.TabIndex = 11;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Операции";
            // 
            // groupBox3
            // 
            this.groupBox3.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.groupBox3.Controls.Add(this.btnPodtver);
            this.groupBox3.Controls.Add(this.btnAnulir);
            this.groupBox3.Controls.Add(this.btnOtozv);
            this.groupBox3.Controls.Add(this.btnFormir);
            this.groupBox3.Controls.Add(this.btnOuttext);
            this.groupBox3.Location = new Point(713, 204);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new Size(184, 158);
            this.groupBox3.TabIndex = 12;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Изменение статуса";
            // 
            // btnPodtver
            // 
            this.btnPodtver.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnPodtver.Location = new Point(12, 77);
            this.btnPodtver.Name = "btnPodtver";
            this.btnPodtver.Size = new Size(154, 23);
            this.btnPodtver.TabIndex = 16;
            this.btnPodtver.Text = "Подтвердить ФК";
            this.btnPodtver.UseVisualStyleBackColor = true;
            this.btnPodtver.Click += new EventHandler(this.btnPodtver_Click);
            // 
            // btnAnulir
            // 
            this.btnAnulir.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnAnulir.Location = new Point(12, 101);
            this.btnAnulir.Name = "btnAnulir";
            this.btnAnulir.Size = new Size(154, 23);
            this.btnAnulir.TabIndex = 15;
            this.btnAnulir.Text = "Аннулировать";
            this.btnAnulir.UseVisualStyleBackColor = true;
            this.btnAnulir.Click += new EventHandler(this.btnAnulir_Click);
            // 
            // btnOtozv
            // 
            this.btnOtozv.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnOtozv.Location = new Point(12, 127);
            this.btnOtozv.Name = "btnOtozv";
            this.btnOtozv.Size = new Size(154, 23);
            this.btnOtozv.TabIndex = 17;
            this.btnOtozv.Text = "Отозвать";
            this.btnOtozv.UseVisualStyleBackColor = true;
            this.btnOtozv.Click += new EventHandler(this.btnOtozv_Click);
            // 
            // btnFormir
            // 
            this.btnFormir.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnFormir.Location = new Point(12, 23);
            this.btnFormir.Name = "btnFormir";
            this.btnFormir.Size = new Size(154, 23);
            this.btnFormir.TabIndex = 11;
            this.btnFormir.Text = "Сформировать";
            this.btnFormir.UseVisualStyleBackColor = true;
            this.btnFormir.Click += new EventHandler(this.button5_Click);
            // 
            // btnOuttext
            // 
            this.btnOuttext.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnOuttext.Location = new Point(12, 49);
            this.btnOuttext.Name = "btnOuttext";
            this.btnOuttext.Size = new Size(154, 23);
            this.btnOuttext.TabIndex = 13;
            this.btnOuttext.Text = "Отправить ФК";
            this.btnOuttext.UseVisualStyleBackColor = true;
            this.btnOuttext.Click += new EventHandler(this.btnOuttext_Click);
            // 
            // groupBox4
            // 
            this.groupBox4.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.groupBox4.Controls.Add(this.checkBox5);
            this.groupBox4.Controls.Add(this.checkBox4);
            this.groupBox4.Controls.Add(this.checkBox3);
            this.groupBox4.Controls.Add(this.checkBox2);
            this.groupBox4.Controls.Add(this.checkBox1);
            this.groupBox4.Location = new Point(713, 389);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new Size(184, 102);
            this.groupBox4.TabIndex = 13;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Отбор по статусам";
            // 
            // checkBox5
            // 
            this.checkBox5.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.checkBox5.AutoSize = true;
            this.checkBox5.Location = new Point(16, 79);
            this.checkBox5.Name = "checkBox5";
            this.checkBox5.Size = new Size(119, 17);
            this.checkBox5.TabIndex = 4;
            this.checkBox5.Text = "Аннулировано ФК";
            this.checkBox5.UseVisualStyleBackColor = true;
            this.checkBox5.CheckedChanged += new EventHandler(this.checkBox1_CheckedChanged);
            // 
            // checkBox4
            // 
            this.checkBox4.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.checkBox4.AutoSize = true;
            this.checkBox4.Location = new Point(16, 63);
            this.checkBox4.Name = "checkBox4";
            this.checkBox4.Size = new Size(131, 17);
            this.checkBox4.TabIndex = 3;
            this.checkBox4.Text = "Подтверждено в ФК";
            this.checkBox4.UseVisualStyleBackColor = true;
            this.checkBox4.CheckedChanged += new EventHandler(this.checkBox1_CheckedChanged);
            // 
            // checkBox3
            // 
            this.checkBox3.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.checkBox3.AutoSize = true;
            this.checkBox3.Location = new Point(16, 47);
            this.checkBox3.Name = "checkBox3";
            this.checkBox3.Size = new Size(117, 17);
            this.checkBox3.TabIndex = 2;
            this.checkBox3.Text = "Отправлено в ФК";
            this.checkBox3.UseVisualStyleBackColor = true;
            this.checkBox3.CheckedChanged += new EventHandler(this.checkBox1_CheckedChanged);
            // 
            // checkBox2
            // 
            this.checkBox2.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.checkBox2.AutoSize = true;
            this.checkBox2.Location = new Point(16, 31);
            this.checkBox2.Name = "checkBox2";
            this.checkBox2.Size = new Size(103, 17);
            this.checkBox2.TabIndex = 1;
            this.checkBox2.Text = "Сформировано";
            this.checkBox2.UseVisualStyleBackColor = true;
            this.checkBox2.CheckedChanged += new EventHandler(this.checkBox1_CheckedChanged);
            // 
            // checkBox1
            // 
            this.checkBox1.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.checkBox1.AutoSize = true;
            this.checkBox1.Location = new Point(16, 16);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new Size(76, 17);
            this.checkBox1.TabIndex = 0;
            this.checkBox1.Text = "Черновик";
            this.checkBox1.UseVisualStyleBackColor = true;
            this.checkBox1.CheckedChanged += new EventHandler(this.checkBox1_CheckedChanged);
            // 
            // BtnCancel
            // 
            this.BtnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.BtnCancel.DialogResult = DialogResult.Cancel;
            this.BtnCancel.Location = new Point(725, 495);
            this.BtnCancel.Name = "BtnCancel";
            this.BtnCancel.Size = new Size(154, 23);
            this.BtnCancel.TabIndex = 314;
            this.BtnCancel.Text = "Выход";
            this.BtnCancel.UseVisualStyleBackColor = true;
            this.BtnCancel.Click += new EventHandler(this.BtnCancel_Click);
            // 
            // lvRRR
            // 
            this.lvRRR.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.lvRRR.BackColor = Color.Gainsboro;
            this.lvRRR.Columns.AddRange(new ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3,
            this.columnHeader4,
            this.columnHeader5,
            this.columnHeader6});
            this.lvRRR.FullRowSelect = true;
            this.lvRRR.GridLines = true;
            this.lvRRR.Location = new Point(12, 15);
            this.lvRRR.Name = "lvRRR";
            this.lvRRR.Size = new Size(695, 501);
            this.lvRRR.TabIndex = 315;
            this.lvRRR.UseCompatibleStateImageBehavior = false;
            this.lvRRR.View = View.Details;
            this.lvRRR.SelectedIndexChanged += new EventHandler(this.lvRRR_SelectedIndexChanged);
            this.lvRRR.ColumnClick += new ColumnClickEventHandler(this.lvRRR_ColumnClick);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Номер реестра";
            this.columnHeader1.Width = 100;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Статус";
            this.columnHeader2.Width = 100;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "Дата формирования";
            this.columnHeader3.Width = 120;
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "Дата ввода в действие";
            this.columnHeader4.Width = 120;
            // 
            // columnHeader5
            // 
            this.columnHeader5.Text = "Вид секретности";
            this.columnHeader5.Width = 100;
            // 
            // columnHeader6
            // 
            this.columnHeader6.Text = "Ф.И.О. исполнителя";
            this.columnHeader6.Width = 100;
            // 
            // btnUnloadRRR
            // 
            this.btnUnloadRRR.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnUnloadRRR.DialogResult = DialogResult.Cancel;
            this.btnUnloadRRR.Location = new Point(725, 366);
            this.btnUnloadRRR.Name = "btnUnloadRRR";
            this.btnUnloadRRR.Size = new Size(154, 23);
            this.btnUnloadRRR.TabIndex = 316;
            this.btnUnloadRRR.Text = "Выгрузить реестр в файл";
            this.btnUnloadRRR.UseVisualStyleBackColor = true;
            this.btnUnloadRRR.Click += new EventHandler(this.btnOuttext_Click);
            // 
            // label5
            // 
            this.label5.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.label5.Enabled = false;
            this.label5.Font = new Font("Microsoft Sans Serif", 6.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.label5.Location = new Point(805, 186);
            this.label5.Name = "label5";
            this.label5.Size = new Size(36, 14);
            this.label5.TabIndex = 336;
            this.label5.Text = "Уч. №";
            // 
            // tbUchNumRR
            // 
            this.tbUchNumRR.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.tbUchNumRR.Enabled = false;
            this.tbUchNumRR.Font = new Font("Microsoft Sans Serif", 6.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.tbUchNumRR.Location = new Point(841, 183);
            this.tbUchNumRR.MaxLength = 20;
            this.tbUchNumRR.Name = "tbUchNumRR";
            this.tbUchNumRR.Size = new Size(59, 18);
            this.tbUchNumRR.TabIndex = 335;
            // 
            // label4
            // 
            this.label4.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.label4.Enabled = false;
            this.label4.Font = new Font("Microsoft Sans Serif", 6.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.label4.Location = new Point(711, 186);
            this.label4.Name = "label4";
            this.label4.Size = new Size(18, 14);
            this.label4.TabIndex = 334;
            this.label4.Text = "№";
            // 
            // tbNumRR
            // 
            this.tbNumRR.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.tbNumRR.Enabled = false;
            this.tbNumRR.Font = new Font("Microsoft Sans Serif", 6.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.tbNumRR.Location = new Point(727, 183);
            this.tbNumRR.MaxLength = 20;
            this.tbNumRR.Name = "tbNumRR";
            this.tbNumRR.Size = new Size(74, 18);
            this.tbNumRR.TabIndex = 333;
            // 
            // label3
            // 
            this.label3.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.label3.Enabled = false;
            this.label3.Font = new Font("Microsoft Sans Serif", 6.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.label3.Location = new Point(710, 161);
            this.label3.Name = "label3";
            this.label3.Size = new Size(34, 14);
            this.label3.TabIndex = 332;
            this.label3.Text = "№ экз.";
            // 
            // tbNumEkz
            // 
            this.tbNumEkz.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.tbNumEkz.Enabled = false;
            this.tbNumEkz.Font = new Font("Microsoft Sans Serif", 6.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.tbNumEkz.Location = new Point(741, 157);
            this.tbNumEkz.MaxLength = 2;
            this.tbNumEkz.Name = "tbNumEkz";
            this.tbNumEkz.Size = new Size(29, 18);
            this.tbNumEkz.TabIndex = 331;
            // 
            // checkBox6
            // 
            this.checkBox6.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.checkBox6.Font = new Font("Microsoft Sans Serif", 6.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.checkBox6.Location = new Point(713, 138);
            this.checkBox6.Name = "checkBox6";
            this.checkBox6.Size = new Size(184, 19);
            this.checkBox6.TabIndex = 330;
            this.checkBox6.Text = "Печать грифа секр-ти и доп. инф-ии";
            this.checkBox6.UseVisualStyleBackColor = true;
            this.checkBox6.CheckedChanged += new EventHandler(this.checkBox6_CheckedChanged);
            // 
            // tbPunkt
            // 
            this.tbPunkt.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.tbPunkt.Enabled = false;
            this.tbPunkt.Font = new Font("Microsoft Sans Serif", 6.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.tbPunkt.Location = new Point(802, 157);
            this.tbPunkt.MaxLength = 100;
            this.tbPunkt.Name = "tbPunkt";
            this.tbPunkt.Size = new Size(98, 18);
            this.tbPunkt.TabIndex = 337;
            // 
            // label6
            // 
            this.label6.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.label6.Enabled = false;
            this.label6.Font = new Font("Microsoft Sans Serif", 6.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.label6.Location = new Point(772, 162);
            this.label6.Name = "label6";
            this.label6.Size = new Size(34, 14);
            this.label6.TabIndex = 338;
            this.label6.Text = "Пункт";
            // 
            // RRR01LookRu
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = SystemColors.Control;
            this.CancelButton = this.BtnCancel;
            this.ClientSize = new Size(908, 521);
            this.Controls.Add(this.tbNumRR);
            this.Controls.Add(this.tbPunkt);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.tbNumEkz);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.tbUchNumRR);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.checkBox6);
            this.Controls.Add(this.btnUnloadRRR);
            this.Controls.Add(this.lvRRR);
            this.Controls.Add(this.BtnCancel);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox2);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Name = "RRR01LookRu";
            this.ShowIcon = false;
            this.Text = "Реестры расходных расписаний";
            this.Load += new EventHandler(this.R05LookKu_Load);
            this.FormClosing += new FormClosingEventHandler(this.RRR01LookRu_FormClosing);
            this.groupBox2.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

    }

   
}
