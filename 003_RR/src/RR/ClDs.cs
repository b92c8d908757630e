/*
 * Connects to a Jet (OLE DB) database, fills WinForms ListViews from the registry tables and sets
 * or checks per-record lock flags. LoadConnect must run first. It takes the database path from the
 * last line of DSN\INIT.ini or the first command-line argument. It then loops through a connection
 * dialog until a test open succeeds or the user cancels. The fill methods run on _OleCon2007,
 * which must already be open for ExecuteReader. Each clears its list, adds one item per row and
 * selects the first item. The lock methods key on ids held in U02LookKu.GKUINFO or
 * R01LookRu.GRRINFO, and LookLockKU and LookLockRR report a found lock as -1 in _Code_return.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.IO;
using System.Text;
using System.Globalization;

namespace RR
{
    /// <summary>
    /// Функции работы с базой данной 2007
    /// </summary>
    public class ClDs
    {
        public DataTable _TbKU_INFO = new DataTable();
        public DataTable _TbRR_INFO = new DataTable();
        public DataTable _TbRRR_INFO = new DataTable();
        /// <summary>
        /// When FStart.Gds._Priz_Load_Connect is 1, LoadConnect shows the connection dialog even if
        /// a path is known. When this object's value is 0, a failed test open shows an error
        /// message.
        /// </summary>
        public Int16 _Priz_Load_Connect = 0;

        /// <summary>
        /// LookLockKU and LookLockRR set this to 0 when the record is free and to -1 when it is
        /// locked. LoadConnect sets -1 on Cancel, and after OK it leaves its loop only if the value
        /// is already -1.
        /// </summary>
        public Int16 _Code_return;

        public String _Order = " Order by Num_KU";

        /// <summary>
        /// Ordering text appended after the filter in FillRR_INFO1. It starts with a space so plain
        /// concatenation gives valid SQL.
        /// </summary>
        public String _OrderRR = " Order by RR_INFO.Id_rr";
        /// <summary>
        /// WHERE text appended to the RR_INFO query. It keeps rows with a positive status and a
        /// type code that sorts above '00' as a string. It is a public field, so callers can change
        /// it before refilling the list.
        /// </summary>
        public String _STRFILTER = "  Where   RR_INFO.ID_Status > 0 and  RR_INFO.CODE_TYPE_RR > '00'  ";

        /// <summary>
        /// The prefix ends at "Data Source = " with no path. LoadConnect puts the full string, with
        /// the path appended, into FStart.Gds._ConnectStr.
        /// </summary>
        public String _ConnectStr = "Provider=Microsoft.Jet.OLEDB.4.0;" + "Data Source = ";



        /// <summary>
        /// Соединение с базой данных 2007
        /// </summary>
        public OleDbConnection _OleCon2007;

        /// <summary>
        /// Заполнение данными по мероприятиям ListView
        /// </summary>
        /// <param name="PlvKU"></param>
        public void FillKU_INFO_lv(ListView PlvKU)
        {
            PlvKU.Items.Clear();

            String Lstr;
            // Reads every KU_INFO row with no WHERE or ORDER BY, so the list order is whatever Jet
            // returns.
            Lstr = " SELECT ID_KU, NUM_KU, DATE_KU, DATE_ACTIV_KU, NAME_SPEC_DIRECTIVE, BA_ITOGO_YEAR1, BA_ITOGO_YEAR2, BA_ITOGO_YEAR3, ";
            Lstr += " LBO_ITOGO_YEAR1, LBO_ITOGO_YEAR2, LBO_ITOGO_YEAR3, OF_ITOGO_YEAR1, OF_ITOGO_YEAR2, OF_ITOGO_YEAR3, SIGN_LOAD";
            Lstr += " FROM  KU_INFO ";

            using (OleDbCommand cmd = new OleDbCommand(Lstr, _OleCon2007))
            {
                OleDbDataReader myData = cmd.ExecuteReader();
                // One array is reused for every row. The ListViewItem constructor builds its
                // subitems from the strings when the item is created, so refilling the array does
                // not change items already added.
                String[] RowData = new String[12];
                if (myData.HasRows)
                {
                    while (myData.Read())
                    {
                        RowData[0] = myData["NUM_KU"].ToString();
                        // Dates show as day.month.four-digit year. Convert.ToDateTime is applied
                        // without a blank check, unlike FillRR_INFO1.
                        RowData[1] = Convert.ToString(Convert.ToDateTime(myData["DATE_KU"]).ToString("dd.MM.yyyy"));
                        RowData[2] = Convert.ToString(Convert.ToDateTime(myData["DATE_ACTIV_KU"]).ToString("dd.MM.yyyy"));
                        RowData[3] = myData["NAME_SPEC_DIRECTIVE"].ToString();
                        // N2 uses the current culture: group separators and two decimals. For
                        // example, 1234567.5 becomes 1,234,567.50 with invariant separators.
                        RowData[4] = String.Format("{0:N2}", myData["BA_ITOGO_YEAR1"]);
                        RowData[5] = String.Format("{0:N2}", myData["BA_ITOGO_YEAR2"]);
                        RowData[6] = String.Format("{0:N2}", myData["BA_ITOGO_YEAR3"]);
                        RowData[7] = String.Format("{0:N2}", myData["LBO_ITOGO_YEAR1"]);
                        RowData[8] = String.Format("{0:N2}", myData["LBO_ITOGO_YEAR2"]);
                        RowData[9] = String.Format("{0:N2}", myData["LBO_ITOGO_YEAR3"]);
                        RowData[10] = myData["SIGN_LOAD"].ToString();
                        // The record key goes in the last subitem (index 11), where code reading
                        // the selected item can find it.
                        RowData[11] = myData["ID_KU"].ToString();

                        ListViewItem itm = new ListViewItem(RowData);
                        PlvKU.Items.Add(itm);

                    }
                }
                // The reader is closed so the shared connection can run its next command.
                myData.Close();

                // Focusing the list and selecting the first item leaves a current row as soon as
                // the data is loaded.
                PlvKU.Select();
                if (PlvKU.Items.Count > 0)
                    PlvKU.Items[0].Selected = true;
            }
        }
        
        /// <summary>
        /// Заполнение данными по БА - ТР,МЗ + ЛБО - ТР,МЗ для ListView
        /// </summary>
        /// <param name="PLvBA"></param>
        /// <param name="PLvLBO"></param>
        public void KU_ROW_BA_LBO_Select(ListView PLvBA, ListView PLvLBO)
        {
            PLvBA.Items.Clear();

            String Lstr;
            // Joins section, article and type codes with spaces into one display key. For example,
            // codes 01, 02 and 100 give "01 02 100".
            Lstr = " Select CODE_RAZDEL+' '+ CODE_STATIA +' '+  ";
            Lstr += "CODE_VID as BA,BA_YEAR1,BA_YEAR2,BA_YEAR3, Comment";
            Lstr += " From  KU_ROW_BA ";
            // The KU id comes from U02LookKu.GKUINFO._ID_KU, so that must hold the current KU
            // before this is called. The ORDER BY groups lines by their codes.
            Lstr += " Where Id_KU= " + U02LookKu.GKUINFO._ID_KU;
            Lstr += " Order by CODE_RAZDEL,CODE_STATIA,CODE_VID ";

            using (OleDbCommand cmd = new OleDbCommand(Lstr, _OleCon2007))
            {
                OleDbDataReader myData = cmd.ExecuteReader();
                if (myData.HasRows)
                {
                    // Only the key and the three yearly amounts are shown. The selected Comment
                    // column is not placed in the item.
                    String[] RowData = new String[4];
                    while (myData.Read())
                    {
                        RowData[0] = myData["BA"].ToString();
                        RowData[1] = String.Format("{0:N2}", myData["BA_YEAR1"]);
                        RowData[2] = String.Format("{0:N2}", myData["BA_YEAR2"]);
                        RowData[3] = String.Format("{0:N2}", myData["BA_YEAR3"]);
                        ListViewItem itm = new ListViewItem(RowData);
                        PLvBA.Items.Add(itm);

                    }
                }
                myData.Close();
            }
            // The LBO list is filled only after the BA reader is closed. It uses the same key with
            // the KOSGU code added.
            PLvLBO.Items.Clear();

            Lstr = " Select CODE_RAZDEL +' '+CODE_STATIA+' '+ CODE_VID +' '+ CODE_KOSGU as LBO, ";
            Lstr += " LBO_YEAR1,LBO_YEAR2,LBO_YEAR3, Comment";
            Lstr += " From  KU_ROW_LBO ";
            Lstr += " Where Id_KU= " + U02LookKu.GKUINFO._ID_KU;
            Lstr += " Order by CODE_RAZDEL,CODE_STATIA,CODE_VID,CODE_KOSGU ";

            using (OleDbCommand cmd = new OleDbCommand(Lstr, _OleCon2007))
            {
                OleDbDataReader myData = cmd.ExecuteReader();
                if (myData.HasRows)
                {
                    String[] RowData = new String[4];
                    while (myData.Read())
                    {
                        RowData[0] = myData["LBO"].ToString();
                        RowData[1] = String.Format("{0:N2}", myData["LBO_YEAR1"]);
                        RowData[2] = String.Format("{0:N2}", myData["LBO_YEAR2"]);
                        RowData[3] = String.Format("{0:N2}", myData["LBO_YEAR3"]);
                        ListViewItem itm = new ListViewItem(RowData);
                        PLvLBO.Items.Add(itm);
                    }
                }
                myData.Close();
            }
        }
        /// <summary>
        /// Заполнение данными РАСПРЕДЕЛИТЕЛЬНОГО ИНФОРМАЦИОННОГО РЕЕСТРА для ListView
        /// </summary>
        /// <param name="PlvRR"></param>
        public void FillRR_INFO1(ListView PlvRR)
        {
            PlvRR.Items.Clear();

            String Lstr;

            Lstr = " SELECT RR_INFO.ID_RR,";
            Lstr += "       RR_INFO.NUM_RR,";
            Lstr += "       RR_INFO.DATE_RR,";
            Lstr += "       RR_INFO.DATE_ACTIV_RR,";
            Lstr += "       RR_INFO.DATE_ACTIV_BA, ";
            Lstr += "       RR_INFO.DATE_ACTIV_LBO, ";
            Lstr += "       RR_INFO.Fio_EXECUTOR, ";
            Lstr += "       RR_INFO.POST_CHIEF, ";
            Lstr += "       RR_INFO.BA_ITOGO_YEAR1,";
            Lstr += "       RR_INFO.BA_ITOGO_YEAR2, ";
            Lstr += "       RR_INFO.BA_ITOGO_YEAR3, ";
            Lstr += "       RR_INFO.LBO_ITOGO_YEAR1,";
            Lstr += "       RR_INFO.LBO_ITOGO_YEAR2,";
            Lstr += "       RR_INFO.LBO_ITOGO_YEAR3, ";
            Lstr += "       RRR_INFO.NUM_RRR,";
            Lstr += "       SPR_BP.CODE_BP, CODE_TYPE_RR, ";
            Lstr += "       SPR_BP.S_NAME_BP, ";
            Lstr += "       SPR_SECRECY.NAME_SECRET,";
            Lstr += "       RR_INFO.ID_STATUS,";
            Lstr += "       SPR_TOFK.CODE_TOFK,";
            Lstr += "       SPR_BP.F_NAME_BP, ";
            Lstr += " SPR_TOFK.F_NAME_TOFK, ";
            Lstr += "       RR_INFO.NUM_ACCOUNT_BP,";
            Lstr += "       RR_INFO.NUM_PAYMENT,";
            Lstr += "       RR_INFO.DATE_PAYMENT,";
            Lstr += " SPR_STATUS_RR.NAME_STATUS ";
            // The LEFT JOIN keeps RR rows not attached to any RRR, and their NUM_RRR comes back
            // empty. The INNER JOINs drop rows whose BP, secrecy, TOFK or status id has no lookup
            // match. Jet needs the nested parentheses when a query has several joins.
            Lstr += " FROM        (((((RR_INFO LEFT JOIN ";
            Lstr += "                     RRR_INFO ON RR_INFO.ID_RRR = RRR_INFO.ID_RRR) INNER JOIN ";
            Lstr += "                    SPR_BP ON RR_INFO.ID_BP = SPR_BP.ID_BP) INNER JOIN ";
            Lstr += "                    SPR_SECRECY ON RR_INFO.ID_SECRET = SPR_SECRECY.ID_SECRET) INNER JOIN ";
            Lstr += "                    SPR_TOFK ON RR_INFO.ID_TOFK = SPR_TOFK.ID_TOFK) INNER JOIN ";
            Lstr += "                    SPR_STATUS_RR ON RR_INFO.ID_STATUS = SPR_STATUS_RR.ID_STATUS) ";
            // The filter and then the ordering come from this object's public fields.
            Lstr += _STRFILTER;
            Lstr += _OrderRR;

            using (OleDbCommand cmd = new OleDbCommand(Lstr, _OleCon2007))
            {
                OleDbDataReader myData = cmd.ExecuteReader();
                // Column layout: 0–11 are the numbers, status, BP, four dates, secrecy, TOFK and
                // executor. 12–17 are the BA and LBO totals. 18 is the status id, 19 the RR id,
                // and 20, 21 and 23 are the payment fields.
                String[] RowData = new String[24];
                if (myData.HasRows)
                {
                    while (myData.Read())
                    {
                        RowData[0] = myData["NUM_RR"].ToString();
                        RowData[1] = myData["NUM_RRR"].ToString();
                        RowData[2] = myData["Name_status"].ToString();
                        RowData[3] = myData["Code_Bp"].ToString();
                        RowData[4] = myData["S_Name_Bp"].ToString();
                        // A date is converted only when its text is not blank. DBNull gives an
                        // empty string from ToString, so a null date is shown as "" instead of
                        // reaching Convert.ToDateTime.
                        if (myData["DATE_rr"].ToString().Trim().Length != 0)
                            RowData[5] = Convert.ToString(Convert.ToDateTime(myData["DATE_rr"]).ToString("dd.MM.yyyy"));
                        else
                            RowData[5] = "";
                        if (myData["DATE_ACTIV_rr"].ToString().Trim().Length != 0)
                            RowData[6] = Convert.ToString(Convert.ToDateTime(myData["DATE_ACTIV_rr"]).ToString("dd.MM.yyyy"));
                        else
                            RowData[6] = "";
                        if (myData["DATE_ACTIV_BA"].ToString().Trim().Length != 0)
                            RowData[7] = Convert.ToString(Convert.ToDateTime(myData["DATE_ACTIV_BA"]).ToString("dd.MM.yyyy"));
                        else
                            RowData[7] = "";
                        if (myData["DATE_ACTIV_LBO"].ToString().Trim().Length != 0)
                            RowData[8] = Convert.ToString(Convert.ToDateTime(myData["DATE_ACTIV_LBO"]).ToString("dd.MM.yyyy"));
                        else
                            RowData[8] = "";
                        RowData[9] = myData["NAME_SECRET"].ToString();
                        RowData[10] = myData["CODE_TOFK"].ToString();
                        RowData[11] = myData["FIO_EXECUTOR"].ToString();

                        // This format has no group separators and always two decimals. The Replace
                        // turns a comma decimal separator into a dot; for example, 1234.5 under a
                        // comma culture becomes "1234,50" and then "1234.50".
                        RowData[12] = Convert.ToDecimal(myData["BA_ITOGO_YEAR1"]).ToString("#################0.00").Replace(",", ".");
                        RowData[13] = Convert.ToDecimal(myData["BA_ITOGO_YEAR2"]).ToString("#################0.00").Replace(",", ".");
                        RowData[14] = Convert.ToDecimal(myData["BA_ITOGO_YEAR3"]).ToString("#################0.00").Replace(",", ".");
                        RowData[15] = Convert.ToDecimal(myData["LBO_ITOGO_YEAR1"]).ToString("#################0.00").Replace(",", ".");
                        RowData[16] = Convert.ToDecimal(myData["LBO_ITOGO_YEAR2"]).ToString("#################0.00").Replace(",", ".");
                        RowData[17] = Convert.ToDecimal(myData["LBO_ITOGO_YEAR3"]).ToString("#################0.00").Replace(",", ".");

                        RowData[18] = myData["Id_status"].ToString();
                        RowData[19] = myData["ID_rr"].ToString();
                        RowData[20] = myData["NUM_ACCOUNT_BP"].ToString();
                        RowData[21] = myData["NUM_PAYMENT"].ToString();
                        // The payment date is shown as raw ToString output, so it follows the
                        // current culture's default date-time format, not dd.MM.yyyy.
                        RowData[23] = myData["Date_PAYMENT"].ToString();
                        ListViewItem itm = new ListViewItem(RowData);
                        // The colour rules run in order and the last match wins. An RR linked to
                        // an RRR is LemonChiffon, type "05" turns it PeachPuff, and an account
                        // starting with "10" turns it light green. So a linked row of type "05"
                        // with account "10…" ends up green.
                        if (RowData[1] != "")
                            itm.BackColor = System.Drawing.Color.LemonChiffon;
                        if (myData["CODE_TYPE_RR"].ToString().Trim() == "05")
                            itm.BackColor = System.Drawing.Color.PeachPuff;
                        if (myData["NUM_ACCOUNT_BP"].ToString().Trim().StartsWith("10"))
                            itm.BackColor = System.Drawing.Color.FromArgb(192, 255, 192);
                        PlvRR.Items.Add(itm);
                    }
                }
                myData.Close();

                // Focus comes before Select so the list takes keyboard input with its first item
                // current.
                PlvRR.Focus();
                PlvRR.Select();
                if (PlvRR.Items.Count > 0)
                    PlvRR.Items[0].Selected = true;
            }
        }
        /// <summary>
        /// Заполнение данными РАСПРЕДЕЛИТЕЛЬНОГО ИНФОРМАЦИОННОГО РЕЕСТРА для ListView
        /// </summary>
        /// <param name="PlvRRR"></param>
        public void FillRRR_INFO1(ListView PlvRRR)
        {
            PlvRRR.Items.Clear();
            String Lstr;
            // The INNER JOINs keep only RRR rows that have matching status and secrecy entries.
            Lstr = " SELECT  RRR_INFO.ID_RRR, RRR_INFO.NUM_RRR, RRR_INFO.ID_STATUS, RRR_INFO.DATE_RRR, RRR_INFO.DATE_ACTIV_RRR, RRR_INFO.Fio_EXECUTOR, ";
            Lstr += "           RRR_INFO.POST_EXECUTOR, RRR_INFO.PHONE_EXECUTOR, RRR_INFO.Fio_CHIEF, RRR_INFO.POST_CHIEF, SPR_STATUS_RR.NAME_STATUS, ";
            Lstr += "           SPR_SECRECY.NAME_SECRET ";
            Lstr += " FROM         ((RRR_INFO INNER JOIN ";
            Lstr += "      SPR_STATUS_RR ON RRR_INFO.ID_STATUS = SPR_STATUS_RR.ID_STATUS) INNER JOIN ";
            Lstr += "      SPR_SECRECY ON RRR_INFO.ID_SECRET = SPR_SECRECY.ID_SECRET) ";
            // The WHERE text is read from FStart.Gds._STRFILTER. There is no ORDER BY, so rows
            // come in the order Jet returns.
            Lstr += FStart.Gds._STRFILTER;
            using (OleDbCommand cmd = new OleDbCommand(Lstr, _OleCon2007))
            {
                OleDbDataReader myData = cmd.ExecuteReader();
                String[] RowData = new String[8];
                // There is no HasRows check because Read returns false at once on an empty result,
                // which adds no items.
                while (myData.Read())
                {
                    RowData[0] = myData["NUM_RRR"].ToString();
                    RowData[1] = myData["Name_status"].ToString();
                    if (myData["DATE_rrr"].ToString().Trim().Length != 0)
                        RowData[2] = Convert.ToString(Convert.ToDateTime(myData["DATE_rrr"]).ToString("dd.MM.yyyy"));
                    else
                        RowData[2] = "";
                    if (myData["DATE_ACTIV_rrr"].ToString().Trim().Length != 0)
                        RowData[3] = Convert.ToString(Convert.ToDateTime(myData["DATE_ACTIV_rrr"]).ToString("dd.MM.yyyy"));
                    else
                        RowData[3] = "";
                    RowData[4] = myData["NAME_SECRET"].ToString();
                    RowData[5] = myData["Fio_EXECUTOR"].ToString();

                    // The status id and RRR id go in subitems 6 and 7 for code that reads the
                    // selected item.
                    RowData[6] = myData["Id_status"].ToString();
                    RowData[7] = myData["ID_rrR"].ToString();
                    ListViewItem itm = new ListViewItem(RowData);
                    PlvRRR.Items.Add(itm);
                }
                myData.Close();
            }
            // Focus and selection are set after the reader is closed, outside the command block.
            PlvRRR.Focus();
            PlvRRR.Select();
            if (PlvRRR.Items.Count > 0)
                PlvRRR.Items[0].Selected = true;

        }
        /// <summary>
        /// Загрузка файла подключения
        /// </summary>
        public void LoadConnect()
        {
            String Lpath="";

            // TestFile creates INIT.ini if it is missing, so the StreamReader below can open it.
            // An empty file leaves Lpath as "", which forces the dialog.
            TestFile();

            StreamReader strm = new StreamReader(Application.StartupPath + @"\DSN\INIT.ini", Encoding.Default);
            // Each line overwrites Lpath, so only the last line of the file counts as the path.
            while (!strm.EndOfStream)
            {
                Lpath = strm.ReadLine();            
            }
            strm.Close();
            // Index 0 of GetCommandLineArgs is the program itself. A first real argument therefore
            // overrides the path from the ini file.
            if ((Environment.GetCommandLineArgs().Length) > 1)
            {
                Lpath = Environment.GetCommandLineArgs()[1];
            }
            // Each pass either shows the dialog or builds the connection string from Lpath, then
            // tries to open it. The loop ends on Cancel, on OK with _Code_return already -1, or on
            // a successful open.
            while (true)
            {
                // After the dialog, the test uses whatever FStart.Gds._ConnectStr holds. This
                // method does not reset the flag, so while it stays 1 the dialog appears on every
                // pass.
                if ((Lpath.Trim() == "") || (FStart.Gds._Priz_Load_Connect==1))
                {
                    using (Form F02Connect = new F02Connect())
                    {
                        F02Connect.ShowDialog();
                        // Cancel exits without a test open and leaves -1 for the caller.
                        if (F02Connect.DialogResult == DialogResult.Cancel)
                        {
                            _Code_return = -1;
                            break;
                        }
                        else
                        {
                            // On OK with _Code_return not -1, control falls through to the test
                            // open below.
                            if (F02Connect.DialogResult == DialogResult.OK)
                                if (_Code_return == -1)
                                {
                                    break;
                                }
                        }
                    }
                }
                else
                    FStart.Gds._ConnectStr = "Provider=Microsoft.Jet.OLEDB.4.0;" + "Data Source = " + Lpath;
                // The connection is opened and closed only to prove the path works. It is disposed
                // at the end of the block, and the string stays in FStart.Gds._ConnectStr for
                // later use.
                using (OleDbConnection LConn = new OleDbConnection(FStart.Gds._ConnectStr))
                {
                    try
                    {
                        LConn.Open();
                        LConn.Close();
                    }
                    catch
                    {
                        // Any exception from Open lands here. The message appears only when this
                        // object's _Priz_Load_Connect is 0.
                        if (_Priz_Load_Connect == 0)
                            MessageBox.Show("Необходимо указать путь к файлу базы данных!", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        // Clearing the path makes the next pass show the dialog instead of
                        // retrying the same failing path.
                        Lpath = "";
                        continue;
                    }
                }
                // This is reached only after a successful test open.
                break;
            }
        }

        /// <summary>
        /// Запись блокировки KU_info
        /// </summary>
        /// <param name="LprLock"></param>
        public void RecordLockKU(Int16 LprLock)
        {
            String Lstr;
            Lstr = " UPdate KU_INFO ";
            // LprLock 0 releases the lock by setting user 0 and a null date. LprLock 1 stamps the
            // current user id and today's date.
            if (LprLock == 0)
            {
                Lstr += " Set ID_USER_LOCK =0, ";
                Lstr += " Date_Lock = Null ";
            }
            if (LprLock == 1)
            {

                Lstr += " Set ID_USER_LOCK = '" + FStart.GUser._Id_user + "' , ";
                // The "d" format in fr-FR culture is the short date with the day first
                // (dd/MM/yyyy), whatever the machine's culture is.
                Lstr += " Date_Lock = '" + DateTime.Now.ToString("d", CultureInfo.CreateSpecificCulture("fr-FR")) + "'";
            }
            // The target row is the KU id held in U02LookKu.GKUINFO._ID_KU.
            Lstr += "  Where ID_KU = " + U02LookKu.GKUINFO._ID_KU;
            // Opens its own short-lived connection from FStart.Gds._ConnectStr, so it does not
            // depend on the state of _OleCon2007.
            using (OleDbConnection LConn = new OleDbConnection(FStart.Gds._ConnectStr))
            {
                LConn.Open();
                using (OleDbCommand lcmd = new OleDbCommand(Lstr, LConn))
                {
                    lcmd.ExecuteNonQuery();
                }
                LConn.Close();
            }
        }
        /// <summary>
        /// Проверка блокировки KU_info
        /// </summary>
        public void LookLockKU()
        {
            Int32 Lid_user_lock = 0;
            // Resetting to 0 first stops a -1 from an earlier check from lingering. Callers read
            // _Code_return after the call, and -1 means locked.
            _Code_return = 0;

            String Lstr;
            Lstr = " Select ID_USER_LOCK  From KU_INFO ";
            Lstr += "  Where ID_KU = " + U02LookKu.GKUINFO._ID_KU;
            using (OleDbConnection LConn = new OleDbConnection(FStart.Gds._ConnectStr))
            {
                LConn.Open();
                using (OleDbCommand cmd = new OleDbCommand(Lstr, LConn))
                {
                    OleDbDataReader myData = cmd.ExecuteReader();
                    while (myData.Read())
                    {
                        // Any nonzero lock id counts as locked, including the current user's own
                        // id. The value is not compared with FStart.GUser._Id_user.
                        if (Convert.ToInt16(myData["ID_USER_LOCK"]) != 0)
                        {
                            Lid_user_lock = Convert.ToInt32(myData["ID_USER_LOCK"]);
                            _Code_return = -1;
                        }
                    }
                    myData.Close();
                }
                // The second query reuses the same connection, after the first reader has been
                // closed.
                if (_Code_return == -1 )
                    {
                        Lstr = " Select Fio  From Spr_user ";
                        Lstr += "  Where ID_User = " + Convert.ToInt32(Lid_user_lock);
                        using (OleDbCommand cmd = new OleDbCommand(Lstr, LConn))
                        {
                            OleDbDataReader myData = cmd.ExecuteReader();
                            // The message is shown once per matching Spr_user row. If the lock id
                            // has no user row, no message appears, but _Code_return stays -1.
                            while (myData.Read())
                            {
                                MessageBox.Show("Документ заблокирован пользователем - " + myData["Fio"].ToString(),
                                    "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                            myData.Close();
                        }
                    }
                LConn.Close();
            }
        }
 
        /// <summary>
        /// Запись блокировки ВРСПОРЯДИТЕЛЬНОГО ИНФОРМАЦИОННОГО РЕЕСТРА
        /// </summary>
        /// <param name="LprLock"></param>
        public void RecordLockRR(Int16 LprLock)
        {
            String Lstr;
            Lstr = " UPdate RR_INFO ";
            if (LprLock == 0)
            {
                Lstr += " Set ID_USER_LOCK =0, ";
                Lstr += " Date_Lock = Null ";
            }
            if (LprLock == 1)
            {
                Lstr += " Set ID_USER_LOCK = '" + FStart.GUser._Id_user + "' , ";
                // DateTime.Now.ToString() writes the full date and time in the current culture.
                // RecordLockKU instead writes a fr-FR date only.
                Lstr += " Date_Lock = '" + DateTime.Now.ToString() + "'";
            }
            // The target row is the RR id held in R01LookRu.GRRINFO._ID_RR.
            Lstr += "  Where ID_RR = " + R01LookRu.GRRINFO._ID_RR;
            // Runs on FStart.Gds._OleCon2007, which must already be open. RecordLockKU uses a
            // connection of its own instead.
            using (OleDbCommand lcmd = new OleDbCommand(Lstr, FStart.Gds._OleCon2007))
            {
                lcmd.ExecuteNonQuery();
            }
        }
        /// <summary>
        ///  Проверка блокировки ВРСПОРЯДИТЕЛЬНОГО ИНФОРМАЦИОННОГО РЕЕСТРА
        /// </summary>
        public void LookLockRR()
        {
            Int32 Lid_user_lock = 0;
            _Code_return = 0;

            String Lstr;
            // Works the same way as LookLockKU, but against RR_INFO, keyed by
            // R01LookRu.GRRINFO._ID_RR.
            Lstr = " Select ID_USER_LOCK  From RR_INFO ";
            Lstr += "  Where ID_Rr = " + R01LookRu.GRRINFO._ID_RR;
            using (OleDbConnection LConn = new OleDbConnection(FStart.Gds._ConnectStr))
            {
                LConn.Open();
                using (OleDbCommand cmd = new OleDbCommand(Lstr, LConn))
                {
                    OleDbDataReader myData = cmd.ExecuteReader();
                    while (myData.Read())
                    {
                        // Debug.WriteLine is compiled only in DEBUG builds, so these two lines
                        // have no effect in release builds.
                        System.Diagnostics.Debug.WriteLine(myData["ID_USER_LOCK"]);
                        System.Diagnostics.Debug.WriteLine(Convert.ToString(myData["ID_USER_LOCK"].ToString()));
                        if (Convert.ToInt16(myData["ID_USER_LOCK"]) != 0)
                        {
                            Lid_user_lock = Convert.ToInt32(myData["ID_USER_LOCK"]);
                            _Code_return = -1;
                        }
                    }
                    myData.Close();
                }
                // As in LookLockKU, the user name is looked up only when a nonzero lock id was
                // found.
                if (_Code_return == -1)
                {
                    Lstr = " Select Fio  From Spr_user ";
                    Lstr += "  Where ID_User = " + Convert.ToInt32(Lid_user_lock);
                    using (OleDbCommand cmd = new OleDbCommand(Lstr, LConn))
                    {
                        OleDbDataReader myData = cmd.ExecuteReader();
                        while (myData.Read())
                        {
                            MessageBox.Show("Документ заблокирован пользователем - " + myData["Fio"].ToString(),
                                "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                        myData.Close();
                    }
                }
                LConn.Close();
            }
        }
        /// <summary>
        /// Запись блокировки РАСПРЕДЕЛИТЕЛЬНОГО ИНФОРМАЦИОННОГО РЕЕСТРА
        /// </summary>
        public void RecordLockRRR()
        {
            MessageBox.Show("Необходимо указать путь к файлу базы данных!", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
        /// <summary>
        /// Тестирование файла
        /// </summary>
        public void TestFile()
        {
            // File.Create returns an open stream, and closing it at once lets LoadConnect open the
            // new empty file. The DSN folder must already exist, or File.Create throws.
            if (!File.Exists(Application.StartupPath + @"\DSN\INIT.ini"))
            {
                FileStream LfileStream = File.Create(Application.StartupPath + @"\DSN\INIT.ini");
                LfileStream.Close();
            }
        }
    }
}
