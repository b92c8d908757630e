/*
 * Creates an empty database for a chosen year by copying a template file and clearing its data
 * tables. The save handler reads the template path from the last line of DSN\INIT.ini under the
 * startup folder. It builds the target name from dbSPR, the year and the template's extension, in
 * the template's folder, and refuses if that file already exists. Otherwise it copies the
 * template, opens the copy through the Jet OLE DB provider and runs one unfiltered DELETE per
 * table, advancing the progress bar after each step. It then resets the bar and closes the form.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;

namespace RR
{
    public partial class F03BD : Form
    {
        public F03BD()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Closes the form without touching any file; nothing is created until the save handler
        /// runs.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// All file and database work runs in this one call on the UI thread, and progress bar
        /// values are set between the steps of that same call.
        /// </summary>
        private void btnsave_Click(object sender, EventArgs e)
        {
            string st = " ";
            // The range 0 to 25 holds the 24 increments below: one after reading the ini file, one
            // after the copy, then 22 table deletes. Value may not exceed Maximum, so adding steps
            // needs a larger Maximum or the setter throws ArgumentOutOfRangeException.
            pb.Minimum = 0;
            pb.Maximum = 25;
            // Only blank text is rejected; the combo box is editable, so any non-blank typed
            // entry, not just a listed year, becomes part of the file name.
            if (cbGod.Text.Trim().Length == 0)
            {
                MessageBox.Show("Не выбран год для базы данных!", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                // Encoding.Default is the system ANSI code page. The loop keeps only the last line
                // read, so the template path must be the file's final line; earlier lines are
                // discarded.
                System.IO.StreamReader sr = new System.IO.StreamReader(Application.StartupPath + "\\DSN\\INIT.ini", Encoding.Default);
                while (!sr.EndOfStream)
                {
                    st = sr.ReadLine();
                }
                sr.Close(); sr = null;
                pb.Value += 1;
                // FileInfo supplies the template's folder and extension for the target name.
                System.IO.FileInfo f = new System.IO.FileInfo(st);
                string[] massd = f.Name.Split('.');
                // Example: template C:\Data\db.mdb and year 2012 give C:\Data/dbSPR2012.mdb, and
                // Windows accepts the mixed separators. The same name is built three times in this
                // handler, so a change to it must be made in all of them.
                if (System.IO.File.Exists(f.DirectoryName + "/dbSPR" + cbGod.Text.Trim() + f.Extension))
                {
                    MessageBox.Show("База данных уже создана!", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // The bar drops back to zero after the single step for reading the ini file,
                    // and the form stays open so another year can be chosen.
                    pb.Value = 0;
                }
                else
                {
                    // CopyTo without overwrite throws IOException if the target appeared after the
                    // check above. The template file itself is never opened or changed.
                    f.CopyTo(f.DirectoryName + "/dbSPR" + cbGod.Text.Trim() + f.Extension);
                    // st is switched to the copy before the connection string is built, so every
                    // DELETE runs against the new file; moving this line after the connection
                    // would empty the template instead.
                    st = f.DirectoryName + "/dbSPR" + cbGod.Text.Trim() + f.Extension;
                    pb.Value += 1;
                    string strSQLD = " ";
                    // The Jet 4.0 provider opens Access .mdb files, and the using block closes the
                    // connection even if a DELETE throws.
                    using (System.Data.OleDb.OleDbConnection tt = new System.Data.OleDb.OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source = " + st))
                    {
                        tt.Open();
                        // Each DELETE has no WHERE clause and removes every row while keeping the
                        // table itself. If a table is missing or a delete fails, the
                        // OleDbException leaves this handler and the partly cleared copy stays on
                        // disk, so a later attempt for the same year is refused by the existence
                        // check.
                        strSQLD = " Delete from ku_file";
                        using (System.Data.OleDb.OleDbCommand myCommandD = new System.Data.OleDb.OleDbCommand(strSQLD, tt))
                        {
                            myCommandD.ExecuteNonQuery();
                            pb.Value += 1;
                        }
                        strSQLD = " Delete from ku_info";
                        using (System.Data.OleDb.OleDbCommand myCommandD = new System.Data.OleDb.OleDbCommand(strSQLD, tt))
                        {
                            myCommandD.ExecuteNonQuery();
                            pb.Value += 1;
                        }
                        strSQLD = " Delete from ku_row_ba";
                        using (System.Data.OleDb.OleDbCommand myCommandD = new System.Data.OleDb.OleDbCommand(strSQLD, tt))
                        {
                            myCommandD.ExecuteNonQuery();
                            pb.Value += 1;
                        }
                        strSQLD = " Delete from ku_row_lbo";
                        using (System.Data.OleDb.OleDbCommand myCommandD = new System.Data.OleDb.OleDbCommand(strSQLD, tt))
                        {
                            myCommandD.ExecuteNonQuery();
                            pb.Value += 1;
                        }
                        strSQLD = " Delete from ku_row_of";
                        using (System.Data.OleDb.OleDbCommand myCommandD = new System.Data.OleDb.OleDbCommand(strSQLD, tt))
                        {
                            myCommandD.ExecuteNonQuery();
                            pb.Value += 1;
                        }
                        strSQLD = " Delete from rr_info";
                        using (System.Data.OleDb.OleDbCommand myCommandD = new System.Data.OleDb.OleDbCommand(strSQLD, tt))
                        {
                            myCommandD.ExecuteNonQuery();
                            pb.Value += 1;
                        }
                        strSQLD = " Delete from rr_row_ba";
                        using (System.Data.OleDb.OleDbCommand myCommandD = new System.Data.OleDb.OleDbCommand(strSQLD, tt))
                        {
                            myCommandD.ExecuteNonQuery();
                            pb.Value += 1;
                        }
                        strSQLD = " Delete from rr_row_lbo";
                        using (System.Data.OleDb.OleDbCommand myCommandD = new System.Data.OleDb.OleDbCommand(strSQLD, tt))
                        {
                            myCommandD.ExecuteNonQuery();
                            pb.Value += 1;
                        }
                        strSQLD = " Delete from rr_row_of";
                        using (System.Data.OleDb.OleDbCommand myCommandD = new System.Data.OleDb.OleDbCommand(strSQLD, tt))
                        {
                            myCommandD.ExecuteNonQuery();
                            pb.Value += 1;
                        }
                        strSQLD = " Delete from rrr_info";
                        using (System.Data.OleDb.OleDbCommand myCommandD = new System.Data.OleDb.OleDbCommand(strSQLD, tt))
                        {
                            myCommandD.ExecuteNonQuery();
                            pb.Value += 1;
                        }
                        // Tables are cleared in this fixed order, one command per table, each
                        // followed by exactly one progress step.
                        strSQLD = " Delete from RR_EXPORT";
                        using (System.Data.OleDb.OleDbCommand myCommandD = new System.Data.OleDb.OleDbCommand(strSQLD, tt))
                        {
                            myCommandD.ExecuteNonQuery();
                            pb.Value += 1;
                        }
                        strSQLD = " Delete from SPRAVKA_14_INFO";
                        using (System.Data.OleDb.OleDbCommand myCommandD = new System.Data.OleDb.OleDbCommand(strSQLD, tt))
                        {
                            myCommandD.ExecuteNonQuery();
                            pb.Value += 1;
                        }
                        strSQLD = " Delete from SPRAVKA_14_ROW_BA";
                        using (System.Data.OleDb.OleDbCommand myCommandD = new System.Data.OleDb.OleDbCommand(strSQLD, tt))
                        {
                            myCommandD.ExecuteNonQuery();
                            pb.Value += 1;
                        }
                        strSQLD = " Delete from SPRAVKA_14_ROW_IST";
                        using (System.Data.OleDb.OleDbCommand myCommandD = new System.Data.OleDb.OleDbCommand(strSQLD, tt))
                        {
                            myCommandD.ExecuteNonQuery();
                            pb.Value += 1;
                        }
                        strSQLD = " Delete from SPRAVKA_5_INFO";
                        using (System.Data.OleDb.OleDbCommand myCommandD = new System.Data.OleDb.OleDbCommand(strSQLD, tt))
                        {
                            myCommandD.ExecuteNonQuery();
                            pb.Value += 1;
                        }
                        strSQLD = " Delete from SPRAVKA_5_ROW_BA";
                        using (System.Data.OleDb.OleDbCommand myCommandD = new System.Data.OleDb.OleDbCommand(strSQLD, tt))
                        {
                            myCommandD.ExecuteNonQuery();
                            pb.Value += 1;
                        }
                        strSQLD = " Delete from SPRAVKA_5_ROW_LBO";
                        using (System.Data.OleDb.OleDbCommand myCommandD = new System.Data.OleDb.OleDbCommand(strSQLD, tt))
                        {
                            myCommandD.ExecuteNonQuery();
                            pb.Value += 1;
                        }
                        strSQLD = " Delete from SPRAVKA_5_ROW_IST";
                        using (System.Data.OleDb.OleDbCommand myCommandD = new System.Data.OleDb.OleDbCommand(strSQLD, tt))
                        {
                            myCommandD.ExecuteNonQuery();
                            pb.Value += 1;
                        }
                        strSQLD = " Delete from SPRAVKA_9_INFO";
                        using (System.Data.OleDb.OleDbCommand myCommandD = new System.Data.OleDb.OleDbCommand(strSQLD, tt))
                        {
                            myCommandD.ExecuteNonQuery();
                            pb.Value += 1;
                        }
                        strSQLD = " Delete from SPRAVKA_9_ROW_BA";
                        using (System.Data.OleDb.OleDbCommand myCommandD = new System.Data.OleDb.OleDbCommand(strSQLD, tt))
                        {
                            myCommandD.ExecuteNonQuery();
                            pb.Value += 1;
                        }
                        strSQLD = " Delete from SPRAVKA_9_ROW_LBO";
                        using (System.Data.OleDb.OleDbCommand myCommandD = new System.Data.OleDb.OleDbCommand(strSQLD, tt))
                        {
                            myCommandD.ExecuteNonQuery();
                            pb.Value += 1;
                        }
                        // Last of the 22 deletes; after it the bar stands at 24 of its maximum 25.
                        strSQLD = " Delete from T_UNLOAD_SPRAVKA";
                        using (System.Data.OleDb.OleDbCommand myCommandD = new System.Data.OleDb.OleDbCommand(strSQLD, tt))
                        {
                            myCommandD.ExecuteNonQuery();
                            pb.Value += 1;
                        }
                        // The using block would also close the connection; closing here makes the
                        // release explicit before the success message.
                        tt.Close();
                        
                    }
                    // Reached only when every delete succeeded; the bar resets, the message
                    // appears and the form closes, so one click creates at most one database.
                    pb.Value = 0;
                    MessageBox.Show("База данных создана!", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    this.Close();
                }
            }
        }
    }
}
