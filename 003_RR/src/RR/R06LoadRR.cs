/*
 * Loads expense-schedule records from pipe-delimited text files into the RR_info, RR_ROW_BA and
 * RR_ROW_LBO tables over the shared OleDb connection in FStart.Gds. Opening a file checks its name
 * and extension and picks one of two modes, "AP" or "INF". Loading then reads the file line by
 * line and first checks the Glava code on any FROM line. In AP mode each header line is saved
 * through R01LookRu.GRRINFO and its detail lines are inserted at once. In INF mode headers and
 * details are buffered in three DataTables linked by a running index and written only after the
 * whole file is read.
 */
using System;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.Data.OleDb;

using System.IO;

namespace RR
{
    public partial class R06LoadRR : Form
    {
        /// <summary>
        /// Full path of the file picked in btnOpen_Click; btnLoad_Click reads from it, so a file
        /// must be opened before loading.
        /// </summary>
        private  String _PathLoad = "";
        /// <summary>
        /// Load mode set by SpravControl from the file extension: "AP" or "INF". It selects the
        /// per-line handler and the post-read step in btnLoad_Click; any other value makes both
        /// switches do nothing.
        /// </summary>
        private String _Rash = "";

        /// <summary>
        /// Scratch date reused by LoadARC while it converts the dd.mm.yyyy fields of a header line.
        /// </summary>
        private DateTime InfoDD;

        /// <summary>
        /// Culture whose short date pattern formats DATE_RR and DATE_ACTIVE_RR in RaspredINF and
        /// addINF.
        /// </summary>
        private System.Globalization.CultureInfo GCultureInfo = System.Globalization.CultureInfo.CurrentCulture;
        /// <summary>
        /// Message log and error flag for one opened file: _MacError holds the lines shown in
        /// TbError, _Ierr is the index of the last line written, and _ERROR is -1 when SpravControl
        /// rejects the file. A fresh instance is made on every Open click.
        /// </summary>
        private ClSpravCED GSprav;
        /// <summary>
        /// Running number of INF header lines in the current load. Each detail row is stamped with
        /// the current value so addINF can find the rows of each header; it starts again from 0 on
        /// every load, so the first header gets 1.
        /// </summary>
        int _ind = 0;
        /// <summary>
        /// Set by LoadARC when a header's account is not found, so the BA and LBO lines after it
        /// are ignored until the next APRC header clears it.
        /// </summary>
        bool _skipAP = false;
        /// <summary>
        /// Buffer of INF header rows; its columns come from the empty RR_info query in InitTable
        /// plus the ind0 link column.
        /// </summary>
        DataTable _tbap = new DataTable();
        /// <summary>
        /// Buffers of INF detail rows for the BA and LBO tables, linked to _tbap through ind1 and
        /// ind2 matching ind0.
        /// </summary>
        DataTable _tbapba  = new DataTable();
        DataTable _tbaplbo = new DataTable();

        /// <summary>
        /// Results of lid_bp and lid_LicChet for the current INF header line; RaspredINF resets
        /// them to 0 or empty before each line so values from an earlier header never carry over.
        /// </summary>
        int _id_bp = 0;
        String _num_account_bp = "";
        int _id_tofk = 0;
        int _id_account = 0;

        /// <summary>
        /// One dialog is reused across clicks, so btnOpen_Click clears its filter, folder, name and
        /// extension before each use.
        /// </summary>
        private OpenFileDialog OpFile = new OpenFileDialog();

        public R06LoadRR()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Bound to the Exit button, which is also the form's CancelButton, so Esc closes the form
        /// the same way.
        /// </summary>
        private void button3_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Builds the empty buffer schemas once per form, then keeps Load disabled until a file has
        /// been opened and accepted.
        /// </summary>
        private void R04LoadKazna_Load(object sender, EventArgs e)
        {
            InitTable();
            btnLoad.Enabled = false;
            
        }

        private void btnOpen_Click(object sender, EventArgs e)
        {
            TbError.ResetText();
            // Replaced before the dialog opens, so even a cancelled dialog starts a new empty log
            // while _PathLoad keeps the earlier file.
            GSprav = new ClSpravCED();

            OpFile.Filter = "";
            OpFile.InitialDirectory = "";
            OpFile.FileName = "";
            OpFile.DefaultExt = "";
            // On Cancel nothing else changes: _PathLoad, _Rash and the Load button state stay as
            // they were.
            if (OpFile.ShowDialog() == DialogResult.Cancel) return;
            TbError.ResetText();
            _PathLoad = OpFile.FileName;

            btnLoad.Enabled = true;

            // Index 0 holds the path line; later messages in this file use _Ierr += 1 before
            // writing, so they start at index 1.
            GSprav._Ierr = 0;
            GSprav._MacError[GSprav._Ierr] = "Путь к справочнику - " + _PathLoad;
            TbError.Lines = GSprav._MacError;
            TbError.Refresh();
            // Must run before loading: it is what sets _Rash, without which the load loop handles
            // no line.
            SpravControl(OpFile.FileName);
            // A rejected file keeps its path in _PathLoad, but the Load button stays disabled
            // until another file passes.
            if (GSprav._ERROR == -1)
            {
                MessageBox.Show("Не верно выбран файл!", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                btnLoad.Enabled = false;
            }
        }

        /// <summary>
        /// Reads the opened file line by line on the UI thread. Lines are split on '|', and field 0
        /// names the record type: FROM, APRC, APBASTR or APLBOSTR. In AP mode rows go to the
        /// database while reading; in INF mode they are buffered and addINF writes them after the
        /// file closes. The buttons are disabled for the whole run and enabled again on each exit
        /// path.
        /// </summary>
        private void btnLoad_Click(object sender, EventArgs e)
        {
            // Clears buffered rows left from an earlier load so addINF sees only this file; the
            // columns from InitTable stay.
            _tbap.Rows.Clear();
            _tbapba.Rows.Clear();
            _tbaplbo.Rows.Clear();
            // Restarting the counter makes header numbers begin at 1 for this file, which keeps
            // ind0, ind1 and ind2 in step within one run.
            _ind = 0;
            _skipAP = false;

            // Disabling all three buttons keeps a second load, a new file choice or closing from
            // starting while the loop runs.
            btnLoad.Enabled = false;
            btnOpen.Enabled = false;
            btnClose.Enabled = false;

            FileInfo LFile = new FileInfo(_PathLoad);
            GSprav._PUTH = _PathLoad;

            Pb.Minimum = 0;
            // A fixed ceiling of 10000 steps with one step per line; the guard on the increment
            // keeps Value from passing Maximum, so on longer files the bar simply stays full.
            Pb.Maximum = 10000;


            // Messages from this run overwrite the log from index 1 onward, after the path line
            // kept at index 0.
            GSprav._Ierr = 0;
            //*************************************************************
            //читаем файл по рассписаниям
            //*************************************************************
            string PStr;
            // Encoding.Default reads the file in the system's default code page, so Cyrillic text
            // must be in that encoding to read correctly.
            StreamReader SRead = new StreamReader(GSprav._PUTH, Encoding.Default);
            try
            {
            while (!SRead.EndOfStream)
            {
                if (Pb.Value < Pb.Maximum) Pb.Value += 1;
                Pb.Refresh();
                PStr = SRead.ReadLine();
                // Each handler below splits the same line again itself; this copy is used only for
                // the record-type tests here.
                String[] _str = PStr.Split('|');

                // The FROM line carries the Glava code in field 4, compared with "00" followed by
                // the current Glava code; for a code "123" the field must be "00123".
                if (_str[0] == "FROM")
                {
                    if (_str[4] != "00"+FStart.GGlava._Code_Glava)
                    {
                        MessageBox.Show("Код Главы в текстовом файле не совпадает с кодом текущей Главы!", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        btnLoad.Enabled = true;
                        btnOpen.Enabled = true;
                        btnClose.Enabled = true;

                        // Returning inside the try still runs the finally block, so the reader is
                        // closed on this early exit too.
                        return;
                    }
                }


                // INF lines of every type go to RaspredINF, which sorts them itself; AP lines are
                // dispatched here by record type.
                switch (_Rash)
                {
                    case "INF":
                        RaspredINF(PStr);
                        break;

                    case "AP":
                        // Header lines are handled even while _skipAP is set, because LoadARC is
                        // what sets or clears it for the detail lines that follow.
                        if (_str[0] == "APRC")
                            LoadARC(PStr);
                        if (_str[0] == "APBASTR" && !_skipAP)
                            LoadAPBASTR(PStr);
                        if (_str[0] == "APLBOSTR" && !_skipAP)
                            LoadAPLBOSTR(PStr);
                        break;
                }

            }
            }
            catch
            {
                // Any exception from reading, parsing or the database re-enables the buttons and
                // is then rethrown to the caller.
                btnLoad.Enabled = true;
                btnOpen.Enabled = true;
                btnClose.Enabled = true;
                throw;
            }
            finally
            {
                // Runs on normal end, on the early return and on exceptions, so the file handle is
                // always released.
                SRead.Close();
            }
            // Reset before addINF, which sets a much smaller Maximum and steps Value once per
            // header from zero.
            Pb.Value = 0;

            // Only INF mode has a second phase; in AP mode everything was written while reading.
            switch (_Rash)
            {
                case "INF":
                    addINF();
                    break;
            }

            Pb.Value = 0;
            // Appended after any per-header messages written by RaspredINF during this run.
            GSprav._Ierr += 1;
            GSprav._MacError[GSprav._Ierr] = "Текстовый файл расходных расписаний загружен!";
            TbError.Lines = GSprav._MacError;
            TbError.Refresh();

            btnLoad.Enabled = true;
            btnOpen.Enabled = true;
            btnClose.Enabled = true;
        }



        /// <summary>
        /// Handles an AP header line. Fields: 2 number, 3 and 4 dates, 5 secrecy code, 8 account
        /// number, 11 and 12 directive name and code, 14 to 19 BA and LBO totals for three years.
        /// The header is saved with RR_Info_Add only when the account is found; the detail handlers
        /// then use GRRINFO._ID_RR as the parent key.
        /// </summary>
        private void LoadARC(String PStrLine)
        {
            //Шапка РР
            String[] _strar = PStrLine.Split('|');


            R01LookRu.GRRINFO._NUM_RR = _strar[2];
            if (_strar[3].Trim().Length != 0)
            {
                // Dates are read by position as dd.mm.yyyy: "15.03.2017" gives year from chars 6-9
                // = 2017, month from chars 3-4 = 3, day from chars 0-1 = 15. A blank field stores
                // null instead.
                InfoDD = new DateTime(Convert.ToInt16(_strar[3].Substring(6, 4)), Convert.ToInt16(_strar[3].Substring(3, 2)), Convert.ToInt16(_strar[3].Substring(0, 2)));
                // Stored as text in the current culture's default date and time format, not as a
                // DateTime.
                R01LookRu.GRRINFO._DATE_RR = InfoDD.ToString();
            }
            else R01LookRu.GRRINFO._DATE_RR = null;

            if (_strar[4].Trim().Length != 0)
            {
                InfoDD = new DateTime(Convert.ToInt16(_strar[4].Substring(6, 4)), Convert.ToInt16(_strar[4].Substring(3, 2)), Convert.ToInt16(_strar[4].Substring(0, 2)));
                R01LookRu.GRRINFO._DATE_ACTIVE_RR = InfoDD.ToString();
            }
            else R01LookRu.GRRINFO._DATE_ACTIVE_RR = null;



            // Convert.ToInt16 throws on a blank or non-numeric field, which ends the load through
            // the catch in btnLoad_Click.
            R01LookRu.GRRINFO._ID_SECRET = Convert.ToInt16(_strar[5]); /*код для секретности*/

            R01LookRu.GRRINFO._NUM_ACCOUNT_BP = _strar[8];

            // LoadLicChtet fills _ID_BP, _ID_TOFK and _ID_ACCOUNT of GRRINFO and sets _Code_return
            // to 0 or -1.
            LoadLicChtet(_strar[8]);
            if (R01LookRu.GRRINFO._Code_return == -1)
            {
                MessageBox.Show("В базе данных отсутствуют необходимые лицевые счета! Загрузка невозможна!", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                // The header is not saved, and _skipAP makes btnLoad_Click ignore its BA and LBO
                // lines until the next APRC line.
                _skipAP = true;
            }
            else
            {
                _skipAP = false;

                R01LookRu.GRRINFO._NAME_SPEC_DIRECTIVE = _strar[11];
                R01LookRu.GRRINFO._CODE_SPEC_DIRECTIVE = _strar[12];


                // Type defaults to "03" and later tests override earlier ones: code "0105" first
                // gives "01", then "05"; a code containing "03" gives "04".
                R01LookRu.GRRINFO._CODE_TYPE_RR = "03"; /*Код типа РР код "" -Прочие документы */
                if (_strar[12].IndexOf("01") != -1) R01LookRu.GRRINFO._CODE_TYPE_RR = "01"; /*ассигнования*/
                if (_strar[12].IndexOf("03") != -1) R01LookRu.GRRINFO._CODE_TYPE_RR = "04"; /*Код типа РР код "04" -вносные*/
                if (_strar[12].IndexOf("05") != -1) R01LookRu.GRRINFO._CODE_TYPE_RR = "05"; /*Код типа РР код "05" -ЛБО*/



                if (_strar[14].Trim().Length != 0)
                {
                    // Both '.' and ',' become the culture's decimal separator, so "1234.50" and
                    // "1234,50" both parse as 1234.50; a blank field stores 0.
                    _strar[14] = _strar[14].Replace(".", FStart.GCultureInfo.NumberFormat.NumberDecimalSeparator);
                    _strar[14] = _strar[14].Replace(",", FStart.GCultureInfo.NumberFormat.NumberDecimalSeparator);
                    R01LookRu.GRRINFO._BA_ITOGO_YEAR1 = Convert.ToDecimal(_strar[14]);
                }
                else R01LookRu.GRRINFO._BA_ITOGO_YEAR1 = 0;

                if (_strar[15].Trim().Length != 0)
                {
                    _strar[15] = _strar[15].Replace(".", FStart.GCultureInfo.NumberFormat.NumberDecimalSeparator);
                    _strar[15] = _strar[15].Replace(",", FStart.GCultureInfo.NumberFormat.NumberDecimalSeparator);
                    R01LookRu.GRRINFO._BA_ITOGO_YEAR2 = Convert.ToDecimal(_strar[15]);
                }
                else R01LookRu.GRRINFO._BA_ITOGO_YEAR2 = 0;

                if (_strar[16].Trim().Length != 0)
                {
                    _strar[16] = _strar[16].Replace(".", FStart.GCultureInfo.NumberFormat.NumberDecimalSeparator);
                    _strar[16] = _strar[16].Replace(",", FStart.GCultureInfo.NumberFormat.NumberDecimalSeparator);
                    R01LookRu.GRRINFO._BA_ITOGO_YEAR3 = Convert.ToDecimal(_strar[16]);
                }
                else R01LookRu.GRRINFO._BA_ITOGO_YEAR3 = 0;



                if (_strar[17].Trim().Length != 0)
                {
                    _strar[17] = _strar[17].Replace(".", FStart.GCultureInfo.NumberFormat.NumberDecimalSeparator);
                    _strar[17] = _strar[17].Replace(",", FStart.GCultureInfo.NumberFormat.NumberDecimalSeparator);
                    R01LookRu.GRRINFO._LBO_ITOGO_YEAR1 = Convert.ToDecimal(_strar[17]);
                }
                else R01LookRu.GRRINFO._LBO_ITOGO_YEAR1 = 0;

                if (_strar[18].Trim().Length != 0)
                {
                    _strar[18] = _strar[18].Replace(".", FStart.GCultureInfo.NumberFormat.NumberDecimalSeparator);
                    _strar[18] = _strar[18].Replace(",", FStart.GCultureInfo.NumberFormat.NumberDecimalSeparator);
                    R01LookRu.GRRINFO._LBO_ITOGO_YEAR2 = Convert.ToDecimal(_strar[18]);
                }
                else R01LookRu.GRRINFO._LBO_ITOGO_YEAR2 = 0;

                if (_strar[19].Trim().Length != 0)
                {
                    _strar[19] = _strar[19].Replace(".", FStart.GCultureInfo.NumberFormat.NumberDecimalSeparator);
                    _strar[19] = _strar[19].Replace(",", FStart.GCultureInfo.NumberFormat.NumberDecimalSeparator);
                    R01LookRu.GRRINFO._LBO_ITOGO_YEAR3 = Convert.ToDecimal(_strar[19]);
                }
                else R01LookRu.GRRINFO._LBO_ITOGO_YEAR3 = 0;

                // Every imported header starts with status 1, and the executor fields come from
                // the logged-in user in FStart.GUser.
                R01LookRu.GRRINFO._ID_STATUS = 1;
                //Ispol
                R01LookRu.GRRINFO._FIO_EXECUTOR = FStart.GUser._Fio;
                R01LookRu.GRRINFO._POST_EXECUTOR = FStart.GUser._Dolg;
                R01LookRu.GRRINFO._PHONE_EXECUTOR = FStart.GUser._Num_Phone;


                // Saves the filled header; the rows inserted next for this header use the _ID_RR
                // that GRRINFO then holds.
                R01LookRu.GRRINFO._NUM_RR_INT = 0;
                R01LookRu.GRRINFO.RR_Info_Add();

            }
        }

        /// <summary>
        /// Inserts one AP BA line into RR_ROW_BA under the current header. Field 1 is cut by fixed
        /// positions into 3+4+7+3+3 characters, so it needs at least 20; field 2 goes to
        /// CODE_PUPOSE, field 6 to COMMENT and fields 3 to 5 are the three yearly amounts.
        /// </summary>
        private void LoadAPBASTR(String PStrLine)
        {
            //Шапка РР
            String[] _strar = PStrLine.Split('|');

            //U50102083001244226000
            String PGlava = _strar[1].Substring(0, 3);
            //U50101083001244242000
            String PRzdPr = _strar[1].Substring(3, 4);
            //U50101133201244211000
            String PKST = _strar[1].Substring(7, 7);
            //U50101133201244211000
            String PKVR = _strar[1].Substring(14, 3);
            //U50101133201244211000
            String PKOSGU = _strar[1].Substring(17, 3);

            // A blank code or comment is later sent as one space rather than an empty string.
            String KBK = _strar[2];
            String PComment = _strar[6];

            // Each amount is normalised to the culture's decimal separator before parsing, and a
            // blank field counts as 0.
            decimal PZ;
            if (_strar[3].Trim().Length != 0)
            {
                _strar[3] = _strar[3].Replace(".", FStart.GCultureInfo.NumberFormat.NumberDecimalSeparator);
                _strar[3] = _strar[3].Replace(",", FStart.GCultureInfo.NumberFormat.NumberDecimalSeparator);
                PZ = Convert.ToDecimal(_strar[3]);
            }
            else PZ = 0;

            decimal PY1;
            if (_strar[4].Trim().Length != 0)
            {
                _strar[4] = _strar[4].Replace(".", FStart.GCultureInfo.NumberFormat.NumberDecimalSeparator);
                _strar[4] = _strar[4].Replace(",", FStart.GCultureInfo.NumberFormat.NumberDecimalSeparator);
                PY1 = Convert.ToDecimal(_strar[4]);
            }
            else PY1 = 0;

            decimal PY2;
            if (_strar[5].Trim().Length != 0)
            {
                _strar[5] = _strar[5].Replace(".", FStart.GCultureInfo.NumberFormat.NumberDecimalSeparator);
                _strar[5] = _strar[5].Replace(",", FStart.GCultureInfo.NumberFormat.NumberDecimalSeparator);
                PY2 = Convert.ToDecimal(_strar[5]);
            }
            else PY2 = 0;

            String _cmd3 = " INSERT INTO  RR_ROW_BA(Id_RR,CODE_GLAVA,CODE_RAZDEL,CODE_STATIA, ";
            _cmd3 += "CODE_VID,CODE_KOSGU,BA_YEAR1,BA_YEAR2,BA_YEAR3,CODE_PUPOSE,COMMENT)";
            _cmd3 += " VALUES(?,?,?,?,?,?,?,?,?,?,?)";
            OleDbCommand _myOleDbCommand3 = new OleDbCommand(_cmd3, FStart.Gds._OleCon2007);
            using (OleDbCommand OleCom = _myOleDbCommand3)
            {
                // OleDb binds parameters by position, so these Add calls must stay in the column
                // order of the INSERT; the names are only used to set values below.
                OleCom.Parameters.Add(new OleDbParameter("?o", OleDbType.BigInt));
                OleCom.Parameters.Add(new OleDbParameter("?a", OleDbType.VarChar));
                OleCom.Parameters.Add(new OleDbParameter("?b", OleDbType.VarChar));
                OleCom.Parameters.Add(new OleDbParameter("?c", OleDbType.VarChar));
                OleCom.Parameters.Add(new OleDbParameter("?d", OleDbType.VarChar));
                OleCom.Parameters.Add(new OleDbParameter("?e", OleDbType.VarChar));
                OleCom.Parameters.Add(new OleDbParameter("?u", OleDbType.VarChar));
                OleCom.Parameters.Add(new OleDbParameter("?t", OleDbType.VarChar));
                OleCom.Parameters.Add(new OleDbParameter("?r", OleDbType.VarChar));
                OleCom.Parameters.Add(new OleDbParameter("?l", OleDbType.VarChar));
                OleCom.Parameters.Add(new OleDbParameter("?m", OleDbType.VarChar));

                // Parent key of the header saved by LoadARC; if that header was skipped this
                // method is not called.
                OleCom.Parameters["?o"].Value = R01LookRu.GRRINFO._ID_RR;
                OleCom.Parameters["?a"].Value = PGlava;
                OleCom.Parameters["?b"].Value = PRzdPr;
                OleCom.Parameters["?c"].Value = PKST;
                OleCom.Parameters["?d"].Value = PKVR;
                OleCom.Parameters["?e"].Value = PKOSGU;
                // The decimal goes back to text in the current culture, then any '.' becomes the
                // culture's separator, because the amount parameters are declared as VarChar.
                OleCom.Parameters["?u"].Value = PZ.ToString().Replace(".",FStart.GCultureInfo.NumberFormat.NumberDecimalSeparator);
                OleCom.Parameters["?t"].Value = PY1.ToString().Replace(".", FStart.GCultureInfo.NumberFormat.NumberDecimalSeparator);
                OleCom.Parameters["?r"].Value = PY2.ToString().Replace(".", FStart.GCultureInfo.NumberFormat.NumberDecimalSeparator);
                if (KBK.Trim().Length == 0) OleCom.Parameters["?l"].Value = " ";
                else OleCom.Parameters["?l"].Value = KBK;
                if (PComment.Trim().Length == 0) OleCom.Parameters["?m"].Value = " ";
                else OleCom.Parameters["?m"].Value = PComment;

                // One row is inserted per call, and the command is disposed by the using block.
                OleCom.ExecuteNonQuery();
            }
        }
        /// <summary>
        /// Same steps as LoadAPBASTR with identical field positions, but the rows go to RR_ROW_LBO
        /// and the amounts fill LBO_YEAR1 to LBO_YEAR3.
        /// </summary>
        private void LoadAPLBOSTR(String PStrLine)
        {
            //Шапка РР
            String[] _strar = PStrLine.Split('|');

            //U50102083001244226000
            String PGlava = _strar[1].Substring(0, 3);
            //U50101083001244242000
            String PRzdPr = _strar[1].Substring(3, 4);
            //U50101133201244211000
            String PKST = _strar[1].Substring(7, 7);
            //U50101133201244211000
            String PKVR = _strar[1].Substring(14, 3);
            //U50101133201244211000
            String PKOSGU = _strar[1].Substring(17, 3);

            String KBK = _strar[2];
            String PComment = _strar[6];

            decimal PZ;
            if (_strar[3].Trim().Length != 0)
            {
                _strar[3] = _strar[3].Replace(".", FStart.GCultureInfo.NumberFormat.NumberDecimalSeparator);
                _strar[3] = _strar[3].Replace(",", FStart.GCultureInfo.NumberFormat.NumberDecimalSeparator);
                PZ = Convert.ToDecimal(_strar[3]);
            }
            else PZ = 0;

            decimal PY1;
            if (_strar[4].Trim().Length != 0)
            {
                _strar[4] = _strar[4].Replace(".", FStart.GCultureInfo.NumberFormat.NumberDecimalSeparator);
                _strar[4] = _strar[4].Replace(",", FStart.GCultureInfo.NumberFormat.NumberDecimalSeparator);
                PY1 = Convert.ToDecimal(_strar[4]);
            }
            else PY1 = 0;

            decimal PY2;
            if (_strar[5].Trim().Length != 0)
            {
                _strar[5] = _strar[5].Replace(".", FStart.GCultureInfo.NumberFormat.NumberDecimalSeparator);
                _strar[5] = _strar[5].Replace(",", FStart.GCultureInfo.NumberFormat.NumberDecimalSeparator);
                PY2 = Convert.ToDecimal(_strar[5]);
            }
            else PY2 = 0;

            // Only the table and the three amount column names differ from the BA insert; the
            // parameter order is the same.
            String _cmd3 = " INSERT INTO  RR_ROW_LBO(Id_RR,CODE_GLAVA,CODE_RAZDEL,CODE_STATIA, ";
            _cmd3 += "CODE_VID,CODE_KOSGU,LBO_YEAR1,LBO_YEAR2,LBO_YEAR3,CODE_PUPOSE,COMMENT)";
            _cmd3 += " VALUES(?,?,?,?,?,?,?,?,?,?,?)";
            OleDbCommand _myOleDbCommand3 = new OleDbCommand(_cmd3, FStart.Gds._OleCon2007);
            using (OleDbCommand OleCom = _myOleDbCommand3)
            {
                OleCom.Parameters.Add(new OleDbParameter("?o", OleDbType.BigInt));
                OleCom.Parameters.Add(new OleDbParameter("?a", OleDbType.VarChar));
                OleCom.Parameters.Add(new OleDbParameter("?b", OleDbType.VarChar));
                OleCom.Parameters.Add(new OleDbParameter("?c", OleDbType.VarChar));
                OleCom.Parameters.Add(new OleDbParameter("?d", OleDbType.VarChar));
                OleCom.Parameters.Add(new OleDbParameter("?e", OleDbType.VarChar));
                OleCom.Parameters.Add(new OleDbParameter("?u", OleDbType.VarChar));
                OleCom.Parameters.Add(new OleDbParameter("?t", OleDbType.VarChar));
                OleCom.Parameters.Add(new OleDbParameter("?r", OleDbType.VarChar));
                OleCom.Parameters.Add(new OleDbParameter("?l", OleDbType.VarChar));
                OleCom.Parameters.Add(new OleDbParameter("?m", OleDbType.VarChar));

                OleCom.Parameters["?o"].Value = R01LookRu.GRRINFO._ID_RR;
                OleCom.Parameters["?a"].Value = PGlava;
                OleCom.Parameters["?b"].Value = PRzdPr;
                OleCom.Parameters["?c"].Value = PKST;
                OleCom.Parameters["?d"].Value = PKVR;
                OleCom.Parameters["?e"].Value = PKOSGU;
                OleCom.Parameters["?u"].Value = PZ.ToString().Replace(".",FStart.GCultureInfo.NumberFormat.NumberDecimalSeparator);
                OleCom.Parameters["?t"].Value = PY1.ToString().Replace(".", FStart.GCultureInfo.NumberFormat.NumberDecimalSeparator);
                OleCom.Parameters["?r"].Value = PY2.ToString().Replace(".", FStart.GCultureInfo.NumberFormat.NumberDecimalSeparator);
                if (KBK.Trim().Length == 0) OleCom.Parameters["?l"].Value = " ";
                else OleCom.Parameters["?l"].Value = KBK;
                if (PComment.Trim().Length == 0) OleCom.Parameters["?m"].Value = " ";
                else OleCom.Parameters["?m"].Value = PComment;

                OleCom.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Checks a chosen file and sets the load mode. The two characters after the dot in the
        /// extension decide the mode, and the first five characters of the file name must be "00"
        /// plus the trimmed Glava code; either check failing sets GSprav._ERROR to -1.
        /// </summary>
        private void SpravControl(String Lname)
        {
            // Cleared first so a rejection left by a previous check does not carry over.
            GSprav._ERROR = 0; /*_ERROR = -1; при ошибке*/

            string FName = ""; /*01010AP17003.txt */
            // DirectoryInfo on a file path still gives the last path segment as Name, here the
            // file name with its extension.
            DirectoryInfo dirSpr = new DirectoryInfo(Lname);
            FileInfo LFile = new FileInfo(Lname);
            // ".ap1" gives "AP" and ".INF" gives "IN"; an extension shorter than three characters
            // including the dot gives "" and falls to the default.
            String rr = LFile.Extension.Length >= 3 ? LFile.Extension.ToString().Substring(1, 2).ToUpper() : "";

            switch (rr)
            {
                case "AP":
                    _Rash = "AP";
                    break;
                case "IN":
                    _Rash = "INF";
                    break;
                // Returns at once, leaving _Rash with its earlier value; btnOpen_Click then
                // disables loading.
                default:
                    GSprav._ERROR = -1;
                    return;
            }

            FName = dirSpr.Name;
            // With Glava code "123" the name must begin with "00123".
            if (FName.Substring(0, 5) != "00" + FStart.GGlava._Code_Glava.Trim())
                GSprav._ERROR = -1;


        }

        /// <summary>
        /// Finds the account row by its exact number and copies its Id_bp, Id_tofk and ID_ACCOUNT
        /// into GRRINFO; _Code_return becomes 0 when a row exists and -1 when none does.
        /// </summary>
        private void LoadLicChtet(String LLicChet)
        {
            string _cmd = " Select Id_bp,Id_tofk,ID_ACCOUNT  from spr_ACCOUNT";
            _cmd = _cmd + " Where Num_Account =  ?";
            using (OleDbCommand _myOleDbCommand = new OleDbCommand(_cmd, FStart.Gds._OleCon2007))
            {
                _myOleDbCommand.Parameters.Add(new OleDbParameter("?n", OleDbType.VarChar)).Value = LLicChet;
                OleDbDataReader _myOleDbDataReader = _myOleDbCommand.ExecuteReader();
                if (_myOleDbDataReader.HasRows)
                {
                    // Each row overwrites the previous values, so with duplicate account numbers
                    // the last row read wins.
                    while (_myOleDbDataReader.Read())
                    {
                        R01LookRu.GRRINFO._ID_BP = Convert.ToInt32(_myOleDbDataReader["Id_bp"]);
                        R01LookRu.GRRINFO._Code_return = 0;
                        R01LookRu.GRRINFO._ID_TOFK = Convert.ToInt32(_myOleDbDataReader["ID_Tofk"]);
                        R01LookRu.GRRINFO._ID_ACCOUNT = Convert.ToInt32(_myOleDbDataReader["ID_ACCOUNT"]);
                    }
                }
                else R01LookRu.GRRINFO._Code_return = -1;
                // Closed explicitly because the reader is not in a using block; only the command
                // is.
                _myOleDbDataReader.Close();
            }
        }

        /// <summary>
        /// Looks up a non-deleted budget recipient by code and stores its Id_bp in _id_bp.
        /// _Code_return is -1 until a row is read; with several matches the last one wins.
        /// </summary>
        private void lid_bp(String pCodebp)
        {
            R01LookRu.GRRINFO._Code_return = -1;

            string _cmd = " Select Id_bp from spr_bp";
            _cmd = _cmd + " Where ";
            // Only rows marked 'W' are considered.
            _cmd = _cmd + " SIGN_DELETE = 'W' ";
            _cmd = _cmd + " and Code_bp = ?";

            using (OleDbCommand _myOleDbCommand = new OleDbCommand(_cmd, FStart.Gds._OleCon2007))
            {
                _myOleDbCommand.Parameters.Add(new OleDbParameter("?p", OleDbType.VarChar)).Value = pCodebp;
                OleDbDataReader _myOleDbDataReader = _myOleDbCommand.ExecuteReader();
                if (_myOleDbDataReader.HasRows)
                {
                    while (_myOleDbDataReader.Read())
                    {
                        _id_bp = Convert.ToInt32(_myOleDbDataReader["Id_bp"]);
                        R01LookRu.GRRINFO._Code_return = 0;
                    }
                }
                _myOleDbDataReader.Close();
            }
        }

        /// <summary>
        /// Picks the recipient's account for an INF header from the rows of _id_bp. The first
        /// account whose number starts with "01" or "03" is taken, and the sort order decides which
        /// comes first. _Code_return becomes 0 only when such an account is found.
        /// </summary>
        private void lid_LicChet(String pCodeTypeRR)
        {
            R01LookRu.GRRINFO._Code_return = -1;

            string _cmd = " Select Num_Account,Id_tofk,ID_ACCOUNT  from spr_ACCOUNT";
            // _id_bp is an int, so the text added here is only digits; it is 0 when lid_bp found
            // nothing.
            _cmd = _cmd + " Where SIGN_DELETE = 'W' and Id_bp = " + _id_bp;
            // A code containing "05" sorts descending: with accounts "01..." and "03..." that
            // picks "03...", while the ascending order picks "01...".
            if (pCodeTypeRR.IndexOf("05") != -1)
            {
                _cmd = _cmd + " Order by num_account DESC";
            }
            else
            {
                _cmd = _cmd + " Order by num_account ";
            }

            using (OleDbCommand _myOleDbCommand = new OleDbCommand(_cmd, FStart.Gds._OleCon2007))
            {
                OleDbDataReader _myOleDbDataReader = _myOleDbCommand.ExecuteReader();
                if (_myOleDbDataReader.HasRows)
                {
                    while (_myOleDbDataReader.Read())
                    {
                        // The loop stops at the first match, so later accounts of either prefix
                        // are not read.
                        if (_myOleDbDataReader["Num_Account"].ToString().Substring(0, 2) == "01") /*лицевой для текущих операций*/
                        {
                            _num_account_bp = _myOleDbDataReader["Num_Account"].ToString();
                            _id_tofk = Convert.ToInt32(_myOleDbDataReader["Id_tofk"]);
                            _id_account = Convert.ToInt32(_myOleDbDataReader["ID_ACCOUNT"]);
                            R01LookRu.GRRINFO._Code_return = 0;
                            break;
                        }

                        if (_myOleDbDataReader["Num_Account"].ToString().Substring(0, 2) == "03") /*лицевой для публичных обязательств*/
                        {
                            _num_account_bp = _myOleDbDataReader["Num_Account"].ToString();
                            _id_tofk = Convert.ToInt32(_myOleDbDataReader["Id_tofk"]);
                            _id_account = Convert.ToInt32(_myOleDbDataReader["ID_ACCOUNT"]);
                            R01LookRu.GRRINFO._Code_return = 0;
                            break;
                        }
                    }
                }
                _myOleDbDataReader.Close();
            }
        }

        /// <summary>
        /// Builds the three buffer tables with the same columns as their database tables plus an
        /// index column. The queries ask for Id -1 so that Fill normally creates only the columns;
        /// btnLoad_Click clears rows before each use.
        /// </summary>
        private void InitTable()
        {
            // ind0 has no column in RR_info; it is added here only to link buffered headers to
            // their detail rows.
            string _cmd = " Select  0 as ind0, ";
            _cmd = _cmd + " A.ID_BP, ";
            _cmd = _cmd + " A.ID_RRR, ";
            _cmd = _cmd + " A.NUM_RR,  ";
            _cmd = _cmd + " A.NUM_RR_INT, ";
            _cmd = _cmd + " A.ID_STATUS, ";
            _cmd = _cmd + " A.CODE_TYPE_RR, ";
            _cmd = _cmd + " A.ID_SECRET, ";
            _cmd = _cmd + " A.ID_TOFK, ";
            _cmd = _cmd + " A.ID_ACCOUNT, ";
            _cmd = _cmd + " A.NUM_ACCOUNT_BP, ";
            _cmd = _cmd + " A.DATE_RR, ";
            _cmd = _cmd + " A.DATE_ACTIV_RR,  ";
            _cmd = _cmd + " A.DATE_ACTIV_BA,  ";
            _cmd = _cmd + " A.DATE_ACTIV_LBO,  ";
            _cmd = _cmd + " A.CODE_SPEC_DIRECTIVE,  ";
            _cmd = _cmd + " A.NAME_SPEC_DIRECTIVE,  ";
            _cmd = _cmd + " A.NAME_SPEC_DIRECTIVE_FOR_PRINT,  ";
            _cmd = _cmd + " A.NUM_PAYMENT,  ";
            _cmd = _cmd + " A.DATE_PAYMENT,  ";
            _cmd = _cmd + " A.FIO_EXECUTOR,  ";
            _cmd = _cmd + " A.POST_EXECUTOR,  ";
            _cmd = _cmd + " A.PHONE_EXECUTOR,  ";
            _cmd = _cmd + " A.FIO_CHIEF,   ";
            _cmd = _cmd + " A.POST_CHIEF,  ";
            _cmd = _cmd + " A.BA_ITOGO_YEAR1, ";
            _cmd = _cmd + " A.BA_ITOGO_YEAR2, ";
            _cmd = _cmd + " A.BA_ITOGO_YEAR3, ";
            _cmd = _cmd + " A.LBO_ITOGO_YEAR1, ";
            _cmd = _cmd + " A.LBO_ITOGO_YEAR2, ";
            _cmd = _cmd + " A.LBO_ITOGO_YEAR3, ";
            _cmd = _cmd + " A.REORG_CODE_RBS,  ";
            _cmd = _cmd + " A.REORG_NAME_RBS,  ";
            _cmd = _cmd + " A.REORG_CODE_BP,  ";
            _cmd = _cmd + " A.REORG_NAME_BP,  ";
            _cmd = _cmd + " A.REORG_CODE_TOFK,  ";
            _cmd = _cmd + " A.REORG_NUM_OTR_RR  ";

            _cmd = _cmd + " From RR_info A ";
            _cmd = _cmd + " Where A.Id_rr =  -1 ";

            using (OleDbDataAdapter _myCommand = new OleDbDataAdapter(_cmd, FStart.Gds._OleCon2007))
            {
                
                _myCommand.Fill(_tbap);
            }

            // ind1 and ind2 take the header's ind0 value; the Glava column is not buffered because
            // addINF takes it from FStart.GGlava.
            _cmd = " Select 0 as ind1,CODE_RAZDEL,CODE_STATIA, ";
            _cmd = _cmd + "CODE_VID,CODE_KOSGU,Code_Pupose,BA_YEAR1,BA_YEAR2,BA_YEAR3, Comment";
            _cmd = _cmd + " From  RR_ROW_BA ";
            _cmd = _cmd + " Where Id_RR= -1 ";

            using (OleDbDataAdapter _myCo = new OleDbDataAdapter(_cmd, FStart.Gds._OleCon2007))
            {
                _myCo.Fill(_tbapba);
            }

            _cmd = " Select 0 as ind2,CODE_RAZDEL,CODE_STATIA, ";
            _cmd = _cmd + "CODE_VID,CODE_KOSGU,Code_Pupose,LBO_YEAR1,LBO_YEAR2,LBO_YEAR3, Comment";
            _cmd = _cmd + " From  RR_ROW_LBO ";
            _cmd = _cmd + " Where Id_RR=-1 ";

            using (OleDbDataAdapter _myCo = new OleDbDataAdapter(_cmd, FStart.Gds._OleCon2007))
            {
                _myCo.Fill(_tbaplbo);
            }


        }

        /// <summary>
        /// Buffers one INF line. An APRC line becomes a header row once an account is found for it;
        /// APLBOSTR and APBASTR lines become detail rows stamped with the current _ind. The field
        /// layout differs from AP mode: amounts are fields 2 to 4 and the comment is field 5.
        /// </summary>
        private void RaspredINF(String _str)
        {
            String[] _strar = _str.Split('|');
            // Reset on every line so a header whose lookups fail cannot reuse ids from the
            // previous header.
            _id_bp = 0; 
            _num_account_bp = ""; 
            _id_tofk = 0; 
            _id_account = 0;
            DataRow ddor;
            if (_strar[0] == "APRC")
            {
                // Increments before the lookups, so a rejected header still uses up a number; its
                // detail lines get that number but no header row has it, so addINF never writes
                // them.
                _ind += 1;
                // Field 1 is the recipient code and field 5 the directive code, which also decides
                // the account sort order in lid_LicChet.
                lid_bp(_strar[1]);
                lid_LicChet(_strar[5]);
                
                // lid_LicChet sets _Code_return itself, so this test reflects the account lookup;
                // each failure adds one log line naming the recipient code.
                if (R01LookRu.GRRINFO._Code_return == -1)
                {
                    GSprav._Ierr += 1;
                    GSprav._MacError[GSprav._Ierr] = "В базе данных  лицевой счет отсутствует  или определен неоднозначно для БП "+_strar[1];
                    TbError.Lines = GSprav._MacError;
                    TbError.Refresh();
                    return;
                }

                // Only the columns needed by addINF carry real data; the rest get a space, zero or
                // DBNull.
                ddor = _tbap.NewRow();

                ddor["IND0"] = _ind;
                ddor["ID_RRR"] = 0;
                ddor["NUM_RR"] = "0";
                ddor["NUM_RR_INT"] = 0;
                //из ДПГ документ "в работе"
                ddor["ID_STATUS"] = 1;

                ddor["ID_SECRET"] = 0;
                // Stored as text in the short date pattern; addINF does not read it back and
                // stamps its own date.
                ddor["DATE_RR"] = DateTime.Now.ToString(GCultureInfo.DateTimeFormat.ShortDatePattern.ToString());


                ddor["CODE_SPEC_DIRECTIVE"] = _strar[5];
                ddor["NAME_SPEC_DIRECTIVE"] = _strar[4];

                //03 прочие документы (по умолчанию "03");
                //01 ассигнования
                //04 плановые назначения
                //05 ЛБО

                ddor["CODE_TYPE_RR"] = "03";
                // Same override order as in LoadARC: default "03", and "01", then "03"→"04", then
                // "05", with the last match winning.
                if (_strar[5].IndexOf("01") != -1) ddor["CODE_TYPE_RR"] = "01";
                if (_strar[5].IndexOf("03") != -1) ddor["CODE_TYPE_RR"] = "04";
                if (_strar[5].IndexOf("05") != -1) ddor["CODE_TYPE_RR"] = "05";

                ddor["BA_ITOGO_YEAR1"] = 0;
                ddor["BA_ITOGO_YEAR2"] = 0;
                ddor["BA_ITOGO_YEAR3"] = 0;
                ddor["LBO_ITOGO_YEAR1"] = 0;
                ddor["LBO_ITOGO_YEAR2"] = 0;
                ddor["LBO_ITOGO_YEAR3"] = 0;

                ddor["FIO_EXECUTOR"] = FStart.GUser._Fio;
                ddor["POST_EXECUTOR"] = FStart.GUser._Dolg;
                ddor["PHONE_EXECUTOR"] = FStart.GUser._Num_Phone;

                //параметры для сохранения
                ddor["num_account_bp"] = _num_account_bp;
                // These lookup results are the only per-header ids addINF copies into GRRINFO
                // before saving.
                ddor["id_tofk"] = _id_tofk;
                ddor["id_account"] = _id_account;
                ddor["id_bp"] = _id_bp;

                ddor["NAME_SPEC_DIRECTIVE_FOR_PRINT"] = " ";
                ddor["NUM_PAYMENT"] = " "; /*номер платежки*/
                ddor["DATE_PAYMENT"] = DBNull.Value; /*дата платежки*/

                ddor["FIO_CHIEF"] = " ";
                ddor["POST_CHIEF"] = " ";
                

                ddor["REORG_CODE_RBS"] = " ";
                ddor["REORG_NAME_RBS"] = " ";

                ddor["REORG_CODE_BP"] = " ";
                ddor["REORG_NAME_BP"] = " ";

                ddor["REORG_CODE_TOFK"] = " "; /*код казначейства*/
                ddor["REORG_NUM_OTR_RR"] = " "; /*Номер отметки в разнарядке */

                _tbap.Rows.Add(ddor);
                _tbap.AcceptChanges();
            }

            // Detail lines placed before any header get _ind 0, which matches no header, so they
            // are never written.
            if (_strar[0] == "APLBOSTR")
            {
                ddor = _tbaplbo.NewRow();

                ddor["IND2"] = _ind;
                // Same fixed positions as the AP handlers; the first three characters (Glava) are
                // not stored here.
                ddor["CODE_RAZDEL"] = _strar[1].ToString().Substring(3, 4);
                ddor["CODE_STATIA"] = _strar[1].ToString().Substring(7, 7);
                ddor["CODE_VID"] = _strar[1].ToString().Substring(14, 3);
                ddor["CODE_KOSGU"] = _strar[1].ToString().Substring(17, 3);
                ddor["CODE_PUPOSE"] = " ";
                ddor["COMMENT"] = _strar[5].ToString();

                if (_strar[2].ToString().Trim().Length != 0)
                {
                    // The amount is kept as text with '.' replaced by the culture's separator; ','
                    // is left as is. A blank field stores 0.
                    ddor["LBO_YEAR1"] = _strar[2].ToString().Replace(".", FStart.GCultureInfo.NumberFormat.NumberDecimalSeparator);
                }
                else ddor["LBO_YEAR1"] = 0;

                if (_strar[3].ToString().Trim().Length != 0)
                {
                    ddor["LBO_YEAR2"] = _strar[3].ToString().Replace(".", FStart.GCultureInfo.NumberFormat.NumberDecimalSeparator);
                }
                else ddor["LBO_YEAR2"] = 0;

                if (_strar[4].ToString().Trim().Length != 0)
                {
                    ddor["LBO_YEAR3"] = _strar[4].ToString().Replace(".", FStart.GCultureInfo.NumberFormat.NumberDecimalSeparator);
                }
                else ddor["LBO_YEAR3"] = 0;

                _tbaplbo.Rows.Add(ddor);
                _tbaplbo.AcceptChanges();
            }


            // Same layout as the LBO branch, filling the BA_YEAR columns of _tbapba instead.
            if (_strar[0] == "APBASTR")
            {
                ddor = _tbapba.NewRow();

                ddor["IND1"] = _ind;
                ddor["CODE_RAZDEL"] = _strar[1].ToString().Substring(3, 4);
                ddor["CODE_STATIA"] = _strar[1].ToString().Substring(7, 7);
                ddor["CODE_VID"] = _strar[1].ToString().Substring(14, 3);
                ddor["CODE_KOSGU"] = _strar[1].ToString().Substring(17, 3);
                ddor["CODE_PUPOSE"] = " ";
                ddor["COMMENT"] = _strar[5].ToString();
                if (_strar[2].ToString().Trim().Length != 0)
                {
                    ddor["BA_YEAR1"] = _strar[2].ToString().Replace(".",
                            FStart.GCultureInfo.NumberFormat.NumberDecimalSeparator);
                }
                else ddor["BA_YEAR1"] = 0;

                if (_strar[3].ToString().Trim().Length != 0)
                {
                    ddor["BA_YEAR2"] = _strar[3].ToString().Replace(".",
                            FStart.GCultureInfo.NumberFormat.NumberDecimalSeparator);
                }
                else ddor["BA_YEAR2"] = 0;

                if (_strar[4].ToString().Trim().Length != 0)
                {
                    ddor["BA_YEAR3"] = _strar[4].ToString().Replace(".",
                            FStart.GCultureInfo.NumberFormat.NumberDecimalSeparator);
                }
                else ddor["BA_YEAR3"] = 0;

                _tbapba.Rows.Add(ddor);
                _tbapba.AcceptChanges();
            }


        }

        /// <summary>
        /// Writes the INF buffers. For each header in _tbap it saves the header through RR_Info_Add
        /// with zero totals, inserts its BA and LBO rows found by index, sums their yearly amounts,
        /// then updates the header's six total columns with those sums.
        /// </summary>
        private void addINF()
        {
            Pb.Minimum = 0;
            // Three steps of headroom above one step per header, with Value reset to 0 by the
            // caller.
            Pb.Maximum = _tbap.Rows.Count+3;
            decimal Db, Da, Dc, Dd, De, Df;

            foreach (DataRow dr in _tbap.Rows)
            {
                Pb.Value += 1;
                // Totals are per header and start from zero on each pass.
                Db = 0; Da = 0; Dc = 0; Dd = 0; De = 0; Df = 0;
                R01LookRu.GRRINFO._ID_RRR = 0;
                R01LookRu.GRRINFO._NUM_RR = "0";
                R01LookRu.GRRINFO._NUM_RR_INT = 0;
                R01LookRu.GRRINFO._ID_STATUS = 1;
                R01LookRu.GRRINFO._ID_SECRET = 0;
                // Both the schedule date and its active date are set to the day of the load.
                R01LookRu.GRRINFO._DATE_RR = DateTime.Now.ToString(GCultureInfo.DateTimeFormat.ShortDatePattern.ToString());
                R01LookRu.GRRINFO._DATE_ACTIVE_RR = DateTime.Now.ToString(GCultureInfo.DateTimeFormat.ShortDatePattern.ToString());
                R01LookRu.GRRINFO._DATE_ACTIVE_BA = null;
                R01LookRu.GRRINFO._DATE_ACTIVE_LBO = null;
                R01LookRu.GRRINFO._DATE_ACTIVE_OF = null;

                R01LookRu.GRRINFO._CODE_SPEC_DIRECTIVE = dr["CODE_SPEC_DIRECTIVE"].ToString();
                R01LookRu.GRRINFO._NAME_SPEC_DIRECTIVE = dr["NAME_SPEC_DIRECTIVE"].ToString();
                R01LookRu.GRRINFO._NAME_SPEC_DIRECTIVE_FOR_PRINT = " ";
                /*Код типа РР код ""03" -Прочие документы (по умолчанию) "code_type_RR"*/
                /*Код типа РР код "01" -ассигнования*/
                /*Код типа РР код "04" -вносные*/
                /*Код типа РР код "05" -лбо*/
                R01LookRu.GRRINFO._CODE_TYPE_RR = dr["CODE_TYPE_RR"].ToString();

                R01LookRu.GRRINFO._BA_ITOGO_YEAR1 = 0;
                R01LookRu.GRRINFO._BA_ITOGO_YEAR2 = 0;
                R01LookRu.GRRINFO._BA_ITOGO_YEAR3 = 0;

                R01LookRu.GRRINFO._LBO_ITOGO_YEAR1 = 0;
                R01LookRu.GRRINFO._LBO_ITOGO_YEAR2 = 0;
                R01LookRu.GRRINFO._LBO_ITOGO_YEAR3 = 0;

                R01LookRu.GRRINFO._FIO_EXECUTOR = FStart.GUser._Fio;
                R01LookRu.GRRINFO._POST_EXECUTOR = FStart.GUser._Dolg;
                R01LookRu.GRRINFO._PHONE_EXECUTOR = FStart.GUser._Num_Phone;
                R01LookRu.GRRINFO._NUM_RR_INT = 0;

                // The account ids come from the buffered row found during reading, not from a new
                // lookup.
                R01LookRu.GRRINFO._NUM_ACCOUNT_BP = dr["NUM_ACCOUNT_BP"].ToString();
                R01LookRu.GRRINFO._ID_TOFK = Convert.ToInt32(dr["ID_TOFK"]);
                R01LookRu.GRRINFO._ID_ACCOUNT = Convert.ToInt32(dr["ID_ACCOUNT"]);
                R01LookRu.GRRINFO._ID_BP = Convert.ToInt32(dr["ID_BP"]);

                // Must run before the inserts below, which use GRRINFO._ID_RR as the parent key.
                R01LookRu.GRRINFO.RR_Info_Add();

                string _cmd = " INSERT INTO  RR_ROW_BA(Id_RR,CODE_GLAVA,CODE_RAZDEL,CODE_STATIA, ";
                _cmd += "CODE_VID,CODE_KOSGU,BA_YEAR1,BA_YEAR2,BA_YEAR3,CODE_PUPOSE,COMMENT)";
                _cmd += " VALUES(?,?,?,?,?,?,?,?,?,?,?)";
                OleDbCommand _myOleDbCommand = new OleDbCommand(_cmd, FStart.Gds._OleCon2007);
                // One command is built per header and reused for all its rows; only the values
                // change on each pass.
                using (OleDbCommand OleCom = _myOleDbCommand)
                {
                    OleCom.Parameters.Add(new OleDbParameter("?o", OleDbType.BigInt));
                    OleCom.Parameters.Add(new OleDbParameter("?a", OleDbType.VarChar));
                    OleCom.Parameters.Add(new OleDbParameter("?b", OleDbType.VarChar));
                    OleCom.Parameters.Add(new OleDbParameter("?c", OleDbType.VarChar));
                    OleCom.Parameters.Add(new OleDbParameter("?d", OleDbType.VarChar));
                    OleCom.Parameters.Add(new OleDbParameter("?e", OleDbType.VarChar));
                    OleCom.Parameters.Add(new OleDbParameter("?u", OleDbType.VarChar));
                    OleCom.Parameters.Add(new OleDbParameter("?t", OleDbType.VarChar));
                    OleCom.Parameters.Add(new OleDbParameter("?r", OleDbType.VarChar));
                    OleCom.Parameters.Add(new OleDbParameter("?l", OleDbType.VarChar));
                    OleCom.Parameters.Add(new OleDbParameter("?m", OleDbType.VarChar));


                    // The filter text is built from the header's number, e.g. "ind1 = 2", matching
                    // rows stamped during reading.
                    DataRow[] drbt = _tbapba.Select(" ind1 = " + dr["ind0"]);
                    foreach (DataRow ddobt in drbt)
                    {

                        OleCom.Parameters["?o"].Value = R01LookRu.GRRINFO._ID_RR;
                        // The Glava code comes from the current Glava, not from the file.
                        OleCom.Parameters["?a"].Value = FStart.GGlava._Code_Glava;
                        OleCom.Parameters["?b"].Value = ddobt["CODE_RAZDEL"].ToString();
                        OleCom.Parameters["?c"].Value = ddobt["CODE_STATIA"].ToString();
                        OleCom.Parameters["?d"].Value = ddobt["CODE_VID"].ToString();
                        OleCom.Parameters["?e"].Value = ddobt["CODE_KOSGU"].ToString();
                        OleCom.Parameters["?u"].Value = ddobt["BA_YEAR1"].ToString().ToString().Replace(".", FStart.GCultureInfo.NumberFormat.NumberDecimalSeparator); ;
                        OleCom.Parameters["?t"].Value = ddobt["BA_YEAR2"].ToString().ToString().Replace(".", FStart.GCultureInfo.NumberFormat.NumberDecimalSeparator); ;
                        OleCom.Parameters["?r"].Value = ddobt["BA_YEAR3"].ToString().ToString().Replace(".", FStart.GCultureInfo.NumberFormat.NumberDecimalSeparator); ;
                        
                        if (ddobt["CODE_PUPOSE"].ToString().Trim().Length == 0) OleCom.Parameters["?l"].Value = " ";
                        else OleCom.Parameters["?l"].Value = ddobt["CODE_PUPOSE"].ToString();
                        if (ddobt["COMMENT"].ToString().Trim().Length == 0) OleCom.Parameters["?m"].Value = " ";
                        else OleCom.Parameters["?m"].Value = ddobt["COMMENT"].ToString();

                        OleCom.ExecuteNonQuery();
                        
                        // Running totals use the same converted text sent to the insert: BA_YEAR1
                        // values "100.5" and "200" with separator "," add up to 300.5.
                        Db += Convert.ToDecimal(ddobt["BA_YEAR1"].ToString().Replace(".", FStart.GCultureInfo.NumberFormat.NumberDecimalSeparator));
                        Da += Convert.ToDecimal(ddobt["BA_YEAR2"].ToString().Replace(".", FStart.GCultureInfo.NumberFormat.NumberDecimalSeparator));
                        Dc += Convert.ToDecimal(ddobt["BA_YEAR3"].ToString().Replace(".", FStart.GCultureInfo.NumberFormat.NumberDecimalSeparator));
                    }
                                        
                }

                _cmd = " INSERT INTO  RR_ROW_LBO(Id_RR,CODE_GLAVA,CODE_RAZDEL,CODE_STATIA, ";
                _cmd += "CODE_VID,CODE_KOSGU,LBO_YEAR1,LBO_YEAR2,LBO_YEAR3,CODE_PUPOSE,COMMENT)";
                _cmd += " VALUES(?,?,?,?,?,?,?,?,?,?,?)";
                OleDbCommand _myOleDbCommand2 = new OleDbCommand(_cmd, FStart.Gds._OleCon2007);
                using (OleDbCommand OleCom =_myOleDbCommand2)
                {
                    OleCom.Parameters.Add(new OleDbParameter("?o", OleDbType.BigInt));
                    OleCom.Parameters.Add(new OleDbParameter("?a", OleDbType.VarChar));
                    OleCom.Parameters.Add(new OleDbParameter("?b", OleDbType.VarChar));
                    OleCom.Parameters.Add(new OleDbParameter("?c", OleDbType.VarChar));
                    OleCom.Parameters.Add(new OleDbParameter("?d", OleDbType.VarChar));
                    OleCom.Parameters.Add(new OleDbParameter("?e", OleDbType.VarChar));
                    OleCom.Parameters.Add(new OleDbParameter("?u", OleDbType.VarChar));
                    OleCom.Parameters.Add(new OleDbParameter("?t", OleDbType.VarChar));
                    OleCom.Parameters.Add(new OleDbParameter("?r", OleDbType.VarChar));
                    OleCom.Parameters.Add(new OleDbParameter("?l", OleDbType.VarChar));
                    OleCom.Parameters.Add(new OleDbParameter("?m", OleDbType.VarChar));

                    // Same selection by index for the LBO rows, feeding the Dd, De and Df totals.
                    DataRow[] drblbo = _tbaplbo.Select(" ind2 = " + dr["ind0"]);
                    foreach (DataRow ddobt in drblbo)
                    {

                        OleCom.Parameters["?o"].Value = R01LookRu.GRRINFO._ID_RR;
                        OleCom.Parameters["?a"].Value = FStart.GGlava._Code_Glava;
                        OleCom.Parameters["?b"].Value = ddobt["CODE_RAZDEL"].ToString();
                        OleCom.Parameters["?c"].Value = ddobt["CODE_STATIA"].ToString();
                        OleCom.Parameters["?d"].Value = ddobt["CODE_VID"].ToString();
                        OleCom.Parameters["?e"].Value = ddobt["CODE_KOSGU"].ToString();
                        OleCom.Parameters["?u"].Value = ddobt["LBO_YEAR1"].ToString().Replace(".",FStart.GCultureInfo.NumberFormat.NumberDecimalSeparator);
                        OleCom.Parameters["?t"].Value = ddobt["LBO_YEAR2"].ToString().Replace(".",FStart.GCultureInfo.NumberFormat.NumberDecimalSeparator);
                        OleCom.Parameters["?r"].Value = ddobt["LBO_YEAR3"].ToString().Replace(".",FStart.GCultureInfo.NumberFormat.NumberDecimalSeparator);
                        
                        if (ddobt["CODE_PUPOSE"].ToString().Trim().Length == 0) OleCom.Parameters["?l"].Value = " ";
                        else OleCom.Parameters["?l"].Value = ddobt["CODE_PUPOSE"].ToString();
                        if (ddobt["COMMENT"].ToString().Trim().Length == 0) OleCom.Parameters["?m"].Value = " ";
                        else OleCom.Parameters["?m"].Value = ddobt["COMMENT"].ToString();

                        OleCom.ExecuteNonQuery();

                        Dd += Convert.ToDecimal(ddobt["LBO_YEAR1"].ToString().Replace(".", FStart.GCultureInfo.NumberFormat.NumberDecimalSeparator));
                        De += Convert.ToDecimal(ddobt["LBO_YEAR2"].ToString().Replace(".", FStart.GCultureInfo.NumberFormat.NumberDecimalSeparator));
                        Df += Convert.ToDecimal(ddobt["LBO_YEAR3"].ToString().Replace(".", FStart.GCultureInfo.NumberFormat.NumberDecimalSeparator));
                    }
                    
                }


                
                // The sums are written as SQL literals, so the culture's separator is turned back
                // into '.': 300,5 becomes 300.5.
                _cmd = " Update  RR_info Set ";
                _cmd = _cmd + " BA_ITOGO_YEAR1 = " + Db.ToString().Replace(FStart.GCultureInfo.NumberFormat.NumberDecimalSeparator, ".");
                _cmd = _cmd + " ,BA_ITOGO_YEAR2 =  " + Da.ToString().Replace(FStart.GCultureInfo.NumberFormat.NumberDecimalSeparator, ".");
                _cmd = _cmd + " ,BA_ITOGO_YEAR3 =  " + Dc.ToString().Replace(FStart.GCultureInfo.NumberFormat.NumberDecimalSeparator, ".");

                _cmd = _cmd + " ,LBO_ITOGO_YEAR1 =  " + Dd.ToString().Replace(FStart.GCultureInfo.NumberFormat.NumberDecimalSeparator, ".");
                _cmd = _cmd + " ,LBO_ITOGO_YEAR2 =  " + De.ToString().Replace(FStart.GCultureInfo.NumberFormat.NumberDecimalSeparator, ".");
                _cmd = _cmd + " ,LBO_ITOGO_YEAR3 =  " + Df.ToString().Replace(FStart.GCultureInfo.NumberFormat.NumberDecimalSeparator, ".");

                // Updates only the header just added by RR_Info_Add in this pass.
                _cmd = _cmd + " Where  ID_RR =  " + R01LookRu.GRRINFO._ID_RR;
                OleDbCommand _myOleDbCommand1 = new OleDbCommand(_cmd, FStart.Gds._OleCon2007);
                using (OleDbCommand OleCom1 =_myOleDbCommand1)
                {
                    OleCom1.ExecuteNonQuery();
                }

            }            
        }       
    }

}
