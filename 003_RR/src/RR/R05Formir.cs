/*
 * Turns the records selected in a caller's ListView into formed ones. On load it makes sure
 * Nva_rr_Grs has a Fio_Ruc column, refuses to open when the current user has no phone number, and
 * fills the head combo from spr_user joined with Spr_post. The form button checks the two dates,
 * then for each selected item loads the record into the shared R01LookRu.GRRINFO object and runs
 * its checks in a fixed order. If they pass, it numbers the record, sets status 2, saves it and
 * writes BA and LBO yearly totals back into RR_info. The checks report through
 * GRRINFO._Code_return (-1, -2 and -3 stop or warn), and a full run ends with 0; all queries go
 * through FStart.Gds._OleCon2007.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Data.OleDb;

namespace RR
{
    public partial class R05Formir : Form
    {
        /// <summary>
        /// Users with their post names, filled in Load and bound to cbRuc: Fio is shown and
        /// Name_Post is the value.
        /// </summary>
        DataTable dtRuc = new DataTable();
        /// <summary>
        /// Pgr is the list whose selected items btnForm_Click processes; it is stored before
        /// InitializeComponent, which does not assign Lgr.
        /// </summary>
        public R05Formir(ListView Pgr)
        {
            Lgr = Pgr;
            InitializeComponent();
        }
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// The column check and its creation must come before the SELECT Fio_Ruc below, which fails
        /// on a table without that column.
        /// </summary>
        private void R04Formir_Load(object sender, EventArgs e)
        {
            TestFieldNva_rr_Grs();
            // -1 from TestFieldNva_rr_Grs means its Fio_Ruc query threw, so the column and a
            // placeholder row are added.
            if(R01LookRu.GRRINFO._Code_return == -1) AddFieldNva_rr_Grs();
            // _Fio and _Num_Phone are read from FStart.GUser after this call.
            FStart.GUser.FindLog();

            lbIsp.Text = FStart.GUser._Fio;
            lbTele.Text = FStart.GUser._Num_Phone;

            // A blank or whitespace-only phone stops the dialog: _Code_return is set to -1 and the
            // form closes before the combo is filled.
            if (lbTele.Text.Trim().Length == 0)
            {
                R01LookRu.GRRINFO._Code_return = -1;
                MessageBox.Show("В справочнике сотрудников не указан номер телефона исполнителя! Формирование невозможно!", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Close();
                return;
            }


            String c = " ";
            String FioRuc = " ";
            c = " SELECT Fio_Ruc";
            c += " FROM Nva_rr_Grs ";
            using (OleDbCommand cmd = new OleDbCommand(c, FStart.Gds._OleCon2007))
            {
                OleDbDataReader reader = cmd.ExecuteReader();
                // Every row is read and the last Fio_Ruc wins; with no rows FioRuc stays a single
                // space.
                while (reader.Read())
                {
                    FioRuc = reader["Fio_Ruc"].ToString().Trim();
                }
                reader.Close();
            }

            // Inner join on Id_post, so users without a matching post do not appear in the list.
            c = " SELECT A.Fio,";
            c += " A.Num_Phone,B.Name_Post ";
            c += " FROM spr_user A, Spr_post B "; 
            c += " Where A.Id_post = B.Id_post ";
            c += " Order by A.Fio ";
            using (OleDbDataAdapter da = new OleDbDataAdapter(c,
                FStart.Gds._OleCon2007))
            {
                da.Fill(dtRuc);
                // Связываем найденый массив полей с источником данных для ComboBox
                cbRuc.DataSource = dtRuc;
                cbRuc.DisplayMember = "Fio";
                cbRuc.ValueMember = "Name_Post";
                // Preselects the user whose Fio matches the head name saved by the last full run
                // through EditFieldNva_rr_Grs.
                cbRuc.Text = FioRuc;
            }
        }

        /// <summary>
        /// Validates the dates once, then handles the selected items one by one; an error stops the
        /// whole run with a return, while records saved in earlier passes stay saved.
        /// </summary>
        private void btnForm_Click(object sender, EventArgs e)
        {
            // Both pickers show a check box and start unchecked, so Checked false means the user
            // never set that date.
            if (dtForm_RR.Checked == false)
            {
                MessageBox.Show("Необходимо указать дату формирования!", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            if (dtAct_RR.Checked == false)
            {
                MessageBox.Show("Необходимо указать дату ввода в действие!", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // Stored ahead of the loop; each processed record gets the same value again below.
            R01LookRu.GRRINFO._DATE_ACTIVE_RR = dtAct_RR.Value.ToString();

            if (dtAct_RR.Checked == true)
            {
                // Only dates are compared, times ignored: formation 10.03 with activation 09.03 is
                // refused, the same day for both is allowed.
                if (dtAct_RR.Value.Date < dtForm_RR.Value.Date)
                {
                    MessageBox.Show("Дата ввода в действие не может быть меньше даты формирования!", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }
            String pErr;
            DialogResult rez2;
            String s;
            String[] pRowBa = new String[3];
            OleDbCommand cmd;
            
            // Each pass overwrites the shared GRRINFO fields, so every check below works on the
            // record loaded for this item.
            foreach (ListViewItem ch1 in Lgr.SelectedItems)
            {
                // Sub-item 19 of the row holds the record id; non-numeric text there throws from
                // Convert.ToInt32.
                R01LookRu.GRRINFO._ID_RR = Convert.ToInt32(ch1.SubItems[19].Text);
                R01LookRu.GRRINFO.Select_ID_RR_Info();
                // Records with a non-zero _ID_RRR, or a status other than 1, are skipped silently
                // and left as they are.
                if( R01LookRu.GRRINFO._ID_RRR != 0 )
                {
                    continue;
                }
                
                if (R01LookRu.GRRINFO._ID_STATUS != 1) continue;
                // Проверка Ассигнования
                   R01LookRu.GRRINFO.TestId_Bp_1();

                // The second check runs only when the first reports -1; if it still reports -1 the
                // dialog closes and the remaining items are not handled.
                if (R01LookRu.GRRINFO._Code_return == -1) R01LookRu.GRRINFO.TestId_Bp_2();
                if (R01LookRu.GRRINFO._Code_return == -1) { Close(); return; }
                // Проверка БА 
                R01LookRu.GRRINFO.TestRRBa();
                // A failed BA check names the record and budget code and returns, leaving
                // _Code_return at -1 and the dialog open.
                if (R01LookRu.GRRINFO._Code_return == -1)
                {
                    pErr = "В РР № " + R01LookRu.GRRINFO._NUM_RR.ToString() + " для БП ";
                    pErr = pErr + R01LookRu.GRRINFO._CODE_BP + " в разделе БА по БК ";
                    pErr = pErr + R01LookRu.GRRINFO._CODE_RAZDEL + " ";
                    pErr = pErr + R01LookRu.GRRINFO._CODE_STATIA + " ";
                    pErr = pErr + R01LookRu.GRRINFO._CODE_VID + " ";
                    pErr += R01LookRu.GRRINFO._CODE_KOSGU;
                    pErr += " сумма с начала года меньше нуля ";
                    MessageBox.Show(pErr, "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                // Проверка ЛБО 
                R01LookRu.GRRINFO.TestRRLbo();
                if (R01LookRu.GRRINFO._Code_return == -1)
                {
                    pErr = "В РР № " + R01LookRu.GRRINFO._NUM_RR.ToString() + " для БП ";
                    pErr = pErr + R01LookRu.GRRINFO._CODE_BP + " в разделе ЛБО по БК ";
                    pErr = pErr + R01LookRu.GRRINFO._CODE_RAZDEL + " ";
                    pErr = pErr + R01LookRu.GRRINFO._CODE_STATIA + " ";
                    pErr = pErr + R01LookRu.GRRINFO._CODE_VID + " ";
                    pErr += R01LookRu.GRRINFO._CODE_KOSGU;
                    pErr += " сумма с начала года меньше нуля ";
                    MessageBox.Show(pErr, "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
             
                // проверка КОСГУ ЛБО
                if ((R01LookRu.GRRINFO._CODE_TYPE_RR == "05") && (FStart.GGlava._Code_Glava == "677"))
                {
                }
                else
                {

                    R01LookRu.GRRINFO.TestRRLboKOSGU();
                    if (R01LookRu.GRRINFO._Code_return == -1)
                    {
                        pErr = "В РР № " + R01LookRu.GRRINFO._NUM_RR.ToString() + " для БП ";
                        pErr = pErr + R01LookRu.GRRINFO._CODE_BP + " в разделе ЛБО присутствует недопустимая БК ";
                        pErr = pErr + R01LookRu.GRRINFO._CODE_RAZDEL + " ";
                        pErr = pErr + R01LookRu.GRRINFO._CODE_STATIA + " ";
                        pErr = pErr + R01LookRu.GRRINFO._CODE_VID + " ";
                        pErr += R01LookRu.GRRINFO._CODE_KOSGU;
                        MessageBox.Show(pErr, "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                    // -2 reports an empty KOSGU reference rather than a bad code in the record.
                    if (R01LookRu.GRRINFO._Code_return == -2)
                    {
                        MessageBox.Show("Не заполнен справочник КОСГУ!", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                    // проверка КОСГУ БА
                    R01LookRu.GRRINFO.TestRRBAKOSGU();
                    if (R01LookRu.GRRINFO._Code_return == -1)
                    {
                        pErr = "В РР № " + R01LookRu.GRRINFO._NUM_RR.ToString() + " для БП ";
                        pErr = pErr + R01LookRu.GRRINFO._CODE_BP + " в разделе БА присутствует недопустимая БК ";
                        pErr = pErr + R01LookRu.GRRINFO._CODE_RAZDEL + " ";
                        pErr = pErr + R01LookRu.GRRINFO._CODE_STATIA + " ";
                        pErr = pErr + R01LookRu.GRRINFO._CODE_VID + " ";
                        pErr += R01LookRu.GRRINFO._CODE_KOSGU;
                        MessageBox.Show(pErr, "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                    if (R01LookRu.GRRINFO._Code_return == -2)
                    {
                        MessageBox.Show("Не заполнен справочник КОСГУ!", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                }
                // Без КОСГУ
                if (R01LookRu.GRRINFO._CODE_TYPE_RR != "05")
                {
                    if (FStart.GGlava._Code_Glava == "202")
                    {
                        R01LookRu.GRRINFO.TestKUBa1();
                    }
                    else
                    {
                        R01LookRu.GRRINFO.TestKUBa();
                    }
                    // KU failures are warnings: Yes resets _Code_return to 0 and this record goes
                    // on to be saved, No stops the whole run.
                    if (R01LookRu.GRRINFO._Code_return == -1)
                    {
                        pErr = "В РР № " + R01LookRu.GRRINFO._NUM_RR.ToString() + " для БП ";
                        pErr = pErr + R01LookRu.GRRINFO._CODE_BP + " в разделе БА по БК ";
                        pErr = pErr + R01LookRu.GRRINFO._CODE_RAZDEL + " ";
                        pErr = pErr + R01LookRu.GRRINFO._CODE_STATIA + " ";
                        pErr += R01LookRu.GRRINFO._CODE_VID;
                        pErr += " не пройден контроль с КУ. Продолжить формирование?";
                        rez2 = DialogResult.None;
                        rez2 = MessageBox.Show(pErr, "Внимание!", MessageBoxButtons.YesNo, MessageBoxIcon.Error);
                        switch (rez2)
                        {
                            case DialogResult.No:
                                return;
                            case DialogResult.Yes:
                                R01LookRu.GRRINFO._Code_return = 0;
                                break;
                        }
                    }
                }
                if (R01LookRu.GRRINFO._CODE_TYPE_RR != "05")
                {
                    if (FStart.GGlava._Code_Glava == "202")
                    {
                        R01LookRu.GRRINFO.TestKULboFull1();
                    }
                    else
                    {
                        R01LookRu.GRRINFO.TestKULboFull();
                    }
                    if (R01LookRu.GRRINFO._Code_return == -1)
                    {
                        pErr = "В РР № " + R01LookRu.GRRINFO._NUM_RR.ToString() + " для БП ";
                        pErr = pErr + R01LookRu.GRRINFO._CODE_BP + " в разделе ЛБО по БК ";
                        pErr = pErr + R01LookRu.GRRINFO._CODE_RAZDEL + " ";
                        pErr = pErr + R01LookRu.GRRINFO._CODE_STATIA + " ";
                        pErr = pErr + R01LookRu.GRRINFO._CODE_VID + " ";
                        pErr += R01LookRu.GRRINFO._CODE_KOSGU;
                        pErr += " не пройден контроль с КУ. Продолжить формирование?";
                        rez2 = DialogResult.None;
                        rez2 = MessageBox.Show(pErr, "Внимание!", MessageBoxButtons.YesNo, MessageBoxIcon.Error);
                        switch (rez2)
                        {
                            case DialogResult.No:
                                return;
                            case DialogResult.Yes:
                                R01LookRu.GRRINFO._Code_return = 0;
                                break;
                        }
                    }
                    else if (R01LookRu.GRRINFO._Code_return == -2)
                    {
                        MessageBox.Show("Не заполнен справочник КОСГУ!", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }

                    // нет КУ ЛБО
                    else if (R01LookRu.GRRINFO._Code_return == -3)
                    {
                        pErr = "В РР № " + R01LookRu.GRRINFO._NUM_RR.ToString() + " для БП ";
                        pErr = pErr + R01LookRu.GRRINFO._CODE_BP + " в разделе ЛБО не пройден контроль с КУ, т.к.  ";
                        pErr += " отсутствуют КУ с типом, соответствующим данному РР. Продолжить формирование?";
                        rez2 = DialogResult.None;
                        rez2 = MessageBox.Show(pErr, "Внимание!", MessageBoxButtons.YesNo, MessageBoxIcon.Error);
                        switch (rez2)
                        {
                            case DialogResult.No:
                                return;
                            case DialogResult.Yes:
                                R01LookRu.GRRINFO._Code_return = 0;
                                break;
                        }
                    }
                }
                // Called before the number is built from _NUM_RR_INT below.
                R01LookRu.GRRINFO.NUMRR_MaxNom();
                R01LookRu.GRRINFO._ID_STATUS = 2;

                // The number is chapter/BP/sequence with the sequence padded to three digits, e.g.
                // chapter "677", BP "12" and _NUM_RR_INT 7 give "677/12/007".
                R01LookRu.GRRINFO._NUM_RR = FStart.GGlava._Code_Glava + "/";
                R01LookRu.GRRINFO._NUM_RR += R01LookRu.GRRINFO._CODE_BP + "/";
                R01LookRu.GRRINFO._NUM_RR += R01LookRu.GRRINFO._NUM_RR_INT.ToString("000");
                R01LookRu.GRRINFO._FIO_CHIEF = cbRuc.Text;
                // SelectedValue is the Name_Post column bound in Load, so the post follows the
                // chosen head.
                R01LookRu.GRRINFO._POST_CHIEF = Convert.ToString(cbRuc.SelectedValue);
                R01LookRu.GRRINFO._DATE_ACTIVE_RR = dtAct_RR.Value.ToString();
                R01LookRu.GRRINFO._DATE_RR = dtForm_RR.Value.ToString();
                R01LookRu.GRRINFO._FIO_EXECUTOR = FStart.GUser._Fio;
                R01LookRu.GRRINFO._POST_EXECUTOR = FStart.GUser._Dolg;
                R01LookRu.GRRINFO._PHONE_EXECUTOR = FStart.GUser._Num_Phone;
        
            // Saves the fields set above for this record; the totals below are written afterwards
            // by separate UPDATEs on the same row.
            R01LookRu.GRRINFO.RR_Info_Edit();


            //contres EDIT ITOGO_BA
            pRowBa[0] = "0";
            pRowBa[1] = "0";
            pRowBa[2] = "0";
            // Sums the three yearly BA columns of this record's rows; with no rows the reader
            // yields nothing and all three totals stay "0".
            s = " select id_rr,sum(BA_YEAR1) as sBA_YEAR1, sum(BA_YEAR2) as sBA_YEAR2,sum(BA_YEAR3) as sBA_YEAR3";
            s += " from rr_row_ba";
            s += " where id_rr = " + R01LookRu.GRRINFO._ID_RR;
            s += " Group by id_rr ";
            cmd = new OleDbCommand(s, FStart.Gds._OleCon2007);
            using (OleDbDataReader reader2 = cmd.ExecuteReader())
            {
                pRowBa[0] = "0";
                pRowBa[1] = "0";
                pRowBa[2] = "0";

                while (reader2.Read())
                {
                    // The sums are spliced into the UPDATE as literal text, so the culture's
                    // decimal separator is replaced by a dot: 1500,25 becomes 1500.25.
                    pRowBa[0] = reader2["sBA_YEAR1"].ToString().Replace(FStart.GCultureInfo.NumberFormat.NumberDecimalSeparator , ".");
                    pRowBa[1] = reader2["sBA_YEAR2"].ToString().Replace(FStart.GCultureInfo.NumberFormat.NumberDecimalSeparator , ".");
                    pRowBa[2] = reader2["sBA_YEAR3"].ToString().Replace(FStart.GCultureInfo.NumberFormat.NumberDecimalSeparator, ".");
                }
            }

            // Writes the three BA totals into the RR_info row with this record's id.
            s = " Update  RR_info Set ";
            s = s + " BA_ITOGO_YEAR1 =  " + pRowBa[0] + ",";
            s = s + " BA_ITOGO_YEAR2 =  " + pRowBa[1] + ",";
            s = s + " BA_ITOGO_YEAR3 =  " + pRowBa[2];
            s += " Where  id_RR   =  " + R01LookRu.GRRINFO._ID_RR;
            cmd = new OleDbCommand(s, FStart.Gds._OleCon2007); cmd.ExecuteNonQuery();

            //contres EDIT ITOGO_LBO
            pRowBa[0] = "0";
            pRowBa[1] = "0";
            pRowBa[2] = "0";
            // Same pattern for the LBO rows, reusing pRowBa for the three yearly LBO totals.
            s = " select id_rr,sum(LBO_YEAR1) as sLBO_YEAR1, sum(LBO_YEAR2) as sLBO_YEAR2,sum(LBO_YEAR3) as sLBO_YEAR3";
            s += " from rr_row_LBO";
            s += " where id_rr = " + R01LookRu.GRRINFO._ID_RR;
            s += " Group by id_rr ";
            cmd = new OleDbCommand(s, FStart.Gds._OleCon2007);
            using (OleDbDataReader reader2 = cmd.ExecuteReader())
            {
                pRowBa[0] = "0";
                pRowBa[1] = "0";
                pRowBa[2] = "0";
                while (reader2.Read())
                {
                    pRowBa[0] = reader2["sLBO_YEAR1"].ToString().Replace(FStart.GCultureInfo.NumberFormat.NumberDecimalSeparator , ".");
                    pRowBa[1] = reader2["sLBO_YEAR2"].ToString().Replace(FStart.GCultureInfo.NumberFormat.NumberDecimalSeparator, ".");
                    pRowBa[2] = reader2["sLBO_YEAR3"].ToString().Replace(FStart.GCultureInfo.NumberFormat.NumberDecimalSeparator, ".");
                }
            }

            s = " Update  RR_info Set ";
            s = s + " LBO_ITOGO_YEAR1 =  " + pRowBa[0] + ",";
            s = s + " LBO_ITOGO_YEAR2 =  " + pRowBa[1] + ",";
            s = s + " LBO_ITOGO_YEAR3 =  " + pRowBa[2];
            s += " Where  id_RR   =  " + R01LookRu.GRRINFO._ID_RR;
            cmd = new OleDbCommand(s, FStart.Gds._OleCon2007); cmd.ExecuteNonQuery();
            }

            // Reached only when no check returned early; the chosen head name is saved for the
            // next opening and the dialog closes.
            R01LookRu.GRRINFO._Code_return = 0;
            EditFieldNva_rr_Grs(cbRuc.Text);
            Close();
        }
        /// <summary>
        /// Probes for the Fio_Ruc column: any exception, whether from a missing column or from a
        /// null scalar result, sets -1, otherwise 0. The value read is not used.
        /// </summary>
        public void TestFieldNva_rr_Grs()
        {
            String c;
            String s = " ";
            c = "Select Fio_Ruc   From Nva_rr_Grs ";
            using (OleDbCommand cmd = new OleDbCommand(c, FStart.Gds._OleCon2007))
            {
                try
                {
                    s = cmd.ExecuteScalar().ToString();
                    R01LookRu.GRRINFO._Code_return = 0;
                }
                catch
                {
                    R01LookRu.GRRINFO._Code_return = -1;
                }
            }
        }
        /// <summary>
        /// Adds Fio_ruc as CHAR(255) and inserts one row holding a space, so the later SELECT and
        /// UPDATE have a row to read and change.
        /// </summary>
        public void AddFieldNva_rr_Grs()
        {
            String c = "ALTER TABLE Nva_rr_Grs ADD COLUMN Fio_ruc CHAR(255) ";
            OleDbCommand cmd = new OleDbCommand(c, FStart.Gds._OleCon2007);
            using (cmd)
            {
                cmd.ExecuteNonQuery();
            }

            c = "Insert INTO  Nva_rr_Grs (Fio_ruc) VALUES(' ') ";
            cmd = new OleDbCommand(c, FStart.Gds._OleCon2007);
            using (cmd)
            {
                cmd.ExecuteNonQuery();
            }
        }
        /// <summary>
        /// Overwrites Fio_ruc on every row of Nva_rr_Grs with the trimmed name; OleDb binds the ?
        /// by position, so the parameter name does not matter.
        /// </summary>
        public void EditFieldNva_rr_Grs( String Pfio )
        {
            String c = "Update  Nva_rr_Grs  Set  Fio_ruc = ?";

            using (OleDbCommand cmd = new OleDbCommand(c, FStart.Gds._OleCon2007))
            {
                cmd.Parameters.AddWithValue("Fio_ruc", Pfio.Trim());
                cmd.ExecuteNonQuery();
            }
        }
    }
}
