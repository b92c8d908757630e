/*
 * Holds one RR record (header fields, BA and LBO totals, BP and TOFK names) in public fields and
 * moves it between those fields, WinForms controls and an OleDb database reached through
 * FStart.Gds._OleCon2007. Select_ID_RR_Info and RR_ROW_BA_LBO_Select load the header and its
 * BA/LBO rows for _ID_RR. RR_Info_Add or RR_Info_Edit write the header, and RR_ROW_LBO_BA_delete
 * followed by RR_ROW_BA_LBO_Add replace the rows from two ListViews. Most Test methods run
 * aggregate queries that compare this record's rows with other RR records on the same account and
 * with KU rows, and report through the shared _Code_return field. A failing check leaves the
 * offending codes in _CODE_RAZDEL, _CODE_STATIA, _CODE_VID and _CODE_KOSGU, so _ID_RR,
 * _NUM_ACCOUNT_BP and _CODE_TYPE_RR must be filled before a check runs.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Data.OleDb;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace RR
{
    /// <summary>
    /// Most methods take their inputs from public fields such as _ID_RR and write their results
    /// back into fields instead of returning values. _Code_return is the shared status. 0 means
    /// success or a passed check. -1 means a failed check or conversion. -2 means an empty
    /// SPR_KOSGU table. -3 means RR groups exist but none matches a KU group. Callers must read it
    /// straight after the call, because the next method overwrites it.
    /// </summary>
    public class Cl_RRINFO
    {
        public int _ID_RR = 0;

        /// <summary>
        /// These reference keys are written as bare numbers into the SQL text of RR_Info_Add and
        /// RR_Info_Edit. TestId_Bp_2 refills _ID_BP, _ID_TOFK and _ID_ACCOUNT from Spr_Account.
        /// </summary>
        public int _ID_BP;
        public int _ID_RRR;
        public int _ID_ACCOUNT;
        /// <summary>
        /// Starts as a single space, as does _CODE_TYPE_RR, rather than empty. RR_Info_Add replaces
        /// the stored NUM_RR with the new Id_RR right after the insert, so the value sent from here
        /// lasts only until that update.
        /// </summary>
        public string _NUM_RR = " ";
        public int _ID_STATUS;
        /// <summary>
        /// Chooses the filters in the KU checks: "01" and "03" are treated as one group, and "04"
        /// and "05" each stand alone. TestKUBa, TestKULbo, their "1" variants and the Full variants
        /// only build balanced parentheses for one of these four values.
        /// </summary>
        public string _CODE_TYPE_RR = " ";
        public int _ID_TOFK;
        public Int16 _ID_SECRET;

        /// <summary>
        /// Account number that links RR records to each other. TestRRBa, TestRRLbo and both
        /// CheckBKinLastRR methods look up other records with the same NUM_ACCOUNT_BP, and
        /// TestId_Bp_2 resolves it to account, BP and TOFK keys. TestId_Bp_1 fills it from
        /// Spr_Account.
        /// </summary>
        public string _NUM_ACCOUNT_BP = "";
        /// <summary>
        /// Dates are kept as text. RR_Info_Add runs DateTime.Parse on _DATE_RR under the current
        /// culture and stores the result in both DATE_RR and DATE_ACTIV_RR. RR_Info_Edit skips any
        /// date that is empty and keeps only the part before the first space.
        /// </summary>
        public string _DATE_RR = "";
        public string _DATE_ACTIVE_RR = "";
        public string _DATE_ACTIVE_BA = "";
        public string _DATE_ACTIVE_LBO = "";
        public string _DATE_ACTIVE_OF = "";
        public string _CODE_SPEC_DIRECTIVE = "";
        public string _NAME_SPEC_DIRECTIVE = "";
        /// <summary>
        /// A blank value is replaced by a single space before RR_Info_Add or RR_Info_Edit sends it,
        /// so the stored column receives a space rather than an empty string.
        /// </summary>
        public string _NAME_SPEC_DIRECTIVE_FOR_PRINT = "";
        public string _FIO_EXECUTOR = "";
        public string _POST_EXECUTOR = "";
        public string _PHONE_EXECUTOR = "";
        /// <summary>
        /// Only RR_Info_Edit writes the chief fields. An empty value is stored as a literal single
        /// space and is not passed as a parameter.
        /// </summary>
        public string _FIO_CHIEF = "";
        public string _POST_CHIEF = "";

        /// <summary>
        /// Sequence number computed by NUMRR_MaxNom and saved by RR_Info_Edit. Reset does not clear
        /// it, so it survives from one loaded record to the next.
        /// </summary>
        public int _NUM_RR_INT = 0;
        /// <summary>
        /// Three yearly totals per set. The BA and LBO totals are written by RR_Info_Add and
        /// RR_Info_Edit and loaded back by Select_ID_RR_Info.
        /// </summary>
        public decimal _BA_ITOGO_YEAR1 = 0;
        public decimal _BA_ITOGO_YEAR2 = 0;
        public decimal _BA_ITOGO_YEAR3 = 0;
        public decimal _LBO_ITOGO_YEAR1 = 0;
        public decimal _LBO_ITOGO_YEAR2 = 0;
        public decimal _LBO_ITOGO_YEAR3 = 0;
        public decimal _OF_ITOGO_YEAR1 = 0;
        public decimal _OF_ITOGO_YEAR2 = 0;
        public decimal _OF_ITOGO_YEAR3 = 0;

        /// <summary>
        /// _REORG_DATE_OTR_RR decides the shape of both save statements. When it is empty,
        /// RR_Info_Add leaves the column out of the insert and RR_Info_Edit sets it to NULL.
        /// </summary>
        public string _REORG_CODE_RBS = "";
        public string _REORG_CODE_BP = "";
        public string _REORG_NAME_RBS = "";
        public string _REORG_NAME_BP = "";
        public string _REORG_CODE_TOFK = "";
        public string _REORG_NUM_OTR_RR = "";
        public string _REORG_DATE_OTR_RR = "";

        /// <summary>
        /// Output of the checks. When a Test or KOSGU check fails, it copies the codes of the
        /// offending group here so a caller can name that group. TestKUBa, TestKUBa1, TestKULbo and
        /// TestKULbo1 group by three codes only and leave _CODE_KOSGU as it was.
        /// </summary>
        public string _CODE_RAZDEL = "";
        public string _CODE_STATIA = "";
        public string _CODE_VID = "";
        public string _CODE_KOSGU = "";
        public string _CODE_COMMENT;
        public string _CODE_CELI;

        /// <summary>
        /// Filled from spr_Bp by Select_ID_RR_Info through the join on Id_Bp. LoadLongF_NAME_BP may
        /// replace _F_NAME_BP with an untrimmed reread.
        /// </summary>
        public string _CODE_BP = "";
        public string _S_NAME_BP = "";
        public string _F_NAME_BP = "";
        public string _SIGN_ACCOUNT = "";
        public string _SIGN_DELETE = "";

        /// <summary>
        /// Filled from spr_tofk by Select_ID_RR_Info. loadLongTofk may replace _S_NAME_TOFK.
        /// </summary>
        public string _CODE_TOFK = "";
        public string _S_NAME_TOFK = "";
        public string _F_NAME_TOFK = "";

        /// <summary>
        /// Loaded by Select_ID_RR_Info only. Reset does not clear them.
        /// </summary>
        public string _NUM_PAYMENT;
        public string _DATE_PAYMENT;

        // --------------поля для общих процедур------------
        public Int16 _Code_return = 0;
        public Decimal _Return_Double = 0;
        public Int32 _Grid_Index;

        /// <summary>
        /// Field initializers run before this body, so Reset applies many of the same defaults
        /// again. Fields that Reset does not list keep their initializer values.
        /// </summary>
        public Cl_RRINFO()
        {
            Reset();
        }
        /// <summary>
        /// Clears the record fields so the instance can hold another record. It leaves _ID_RR,
        /// _ID_ACCOUNT, _NUM_RR_INT, the payment fields, _CODE_COMMENT, _CODE_CELI and the status
        /// fields untouched, so values from a previously loaded record remain in them.
        /// </summary>
        public void Reset()
        {
            _ID_BP = 0;
            _ID_RRR = 0;
            _NUM_RR = " ";
            _ID_STATUS = 0;
            _CODE_TYPE_RR = " ";
            _ID_SECRET = 0;

            _NUM_ACCOUNT_BP = "";
            _DATE_RR = "";
            _DATE_ACTIVE_RR = "";

            _DATE_ACTIVE_BA = "";
            _DATE_ACTIVE_LBO = "";
            _DATE_ACTIVE_OF = "";
            _CODE_SPEC_DIRECTIVE = "";
            _NAME_SPEC_DIRECTIVE = "";
            _NAME_SPEC_DIRECTIVE_FOR_PRINT = "";
            _FIO_EXECUTOR = "";
            _POST_EXECUTOR = "";
            _PHONE_EXECUTOR = "";
            _FIO_CHIEF = "";
            _POST_CHIEF = "";

            _BA_ITOGO_YEAR1 = 0;
            _BA_ITOGO_YEAR2 = 0;
            _BA_ITOGO_YEAR3 = 0;

            _LBO_ITOGO_YEAR1 = 0;
            _LBO_ITOGO_YEAR2 = 0;
            _LBO_ITOGO_YEAR3 = 0;

            _OF_ITOGO_YEAR1 = 0;
            _OF_ITOGO_YEAR2 = 0;
            _OF_ITOGO_YEAR3 = 0;

            _REORG_CODE_RBS = "";
            _REORG_CODE_BP = "";
            _REORG_NAME_RBS = "";
            _REORG_NAME_BP = "";
            _REORG_CODE_TOFK = "";
            _REORG_NUM_OTR_RR = "";
            _REORG_DATE_OTR_RR = "";

            _CODE_RAZDEL = "";
            _CODE_STATIA = "";
            _CODE_VID = "";
            _CODE_KOSGU = "";

            _CODE_BP = "";
            _S_NAME_BP = "";
            _F_NAME_BP = "";
            _SIGN_ACCOUNT = "";
            _SIGN_DELETE = "";

            _ID_TOFK = 0;
            _CODE_TOFK = "";
            _S_NAME_TOFK = "";
            _F_NAME_TOFK = "";
        }
        /// <summary>
        /// Check for required input. An empty Text shows Pstr in an error box and yields -1;
        /// anything else yields 0. Only the empty string counts, so a single space passes. The out
        /// parameter shadows the field of the same name, so this method does not change the field
        /// _Code_return.
        /// </summary>
        public void ProvText(string Pstr, System.Windows.Forms.Control P_objNew, out Int16 _Code_return)
        {
            // Подпрограмма выдает сообщение в случае если текст P_objNew пустой

            _Code_return = 0;

            if (P_objNew.Text == "")
            {
                _Code_return = -1;

                MessageBox.Show(Pstr, "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            else
                _Code_return = 0;

        }
        /// <summary>
        /// Parses a user-typed amount into a decimal. Both '.' and ',' become the decimal separator
        /// of FStart.GCultureInfo, so "1.5" and "1,5" both give 1.5. The value goes to the out
        /// parameter, while success or failure goes to the field _Code_return as 0 or -1. On
        /// failure the out value stays 0.
        /// </summary>
        public void ConvInt(string P_objNew, out decimal _Return_Decimal)
        {
            _Return_Decimal = 0;
            _Code_return = 0;

            try
            {
                // Convert.ToDecimal(string) parses with the current thread culture, so this
                // replacement only helps while that culture uses the same separator as
                // FStart.GCultureInfo. A string holding both marks, such as "1,000.50", ends up
                // with two separators and fails.
                if (P_objNew.IndexOf(".") >= 0)
                    P_objNew = P_objNew.Replace(".", FStart.GCultureInfo.NumberFormat.NumberDecimalSeparator);
                if (P_objNew.IndexOf(",") >= 0)
                    P_objNew = P_objNew.Replace(",", FStart.GCultureInfo.NumberFormat.NumberDecimalSeparator);
                // Any space becomes the letter K, even a leading or trailing one that the parse
                // would otherwise accept. As a result, "1 000" or " 5" ends in the catch with -1
                // instead of being converted.
                if (P_objNew.IndexOf(" ") >= 0)
                    P_objNew = P_objNew.Replace(" ", "K");

                _Return_Decimal = Convert.ToDecimal(P_objNew);
                _Code_return = 0;
            }

            catch
            {
                // Null input also lands here, because IndexOf on a null string throws before any
                // conversion is tried.
                _Code_return = -1;

            }
        }

        /// <summary>
        /// Removes every BA and LBO row of _ID_RR, BA first. Together with RR_ROW_BA_LBO_Add it
        /// replaces both row sets. The header in RR_info stays in place; RR_Info_delete removes
        /// only that header.
        /// </summary>
        public void RR_ROW_LBO_BA_delete()
        {
            string Sql;

            Sql = " Delete  from RR_ROW_BA";
            Sql = Sql + " Where Id_RR = " + _ID_RR;

            OleDbCommand Command1 = new OleDbCommand(Sql, FStart.Gds._OleCon2007);
            using (Command1)
            {
                Command1.ExecuteNonQuery();
            }

            Sql = " Delete  from  RR_ROW_LBO";
            Sql = Sql + " Where Id_RR =  " + _ID_RR;

            Command1 = new OleDbCommand(Sql, FStart.Gds._OleCon2007);
            using (Command1)
            {
                Command1.ExecuteNonQuery();
            }
        }
        /// <summary>
        /// Inserts one RR_ROW_BA row per item of PLvBA and one RR_ROW_LBO row per item of PLvLBO,
        /// all under _ID_RR and FStart.GGlava._Code_Glava. It only appends, so calling
        /// RR_ROW_LBO_BA_delete first turns it into a replacement. Each item must carry nine
        /// subitems in the layout RR_ROW_BA_LBO_Select builds; a shorter item makes the SubItems
        /// indexer throw ArgumentOutOfRangeException.
        /// </summary>
        public void RR_ROW_BA_LBO_Add(System.Windows.Forms.ListView PLvBA, System.Windows.Forms.ListView PLvLBO)
        {
            string Sql;

            Sql = " INSERT INTO  RR_ROW_BA(Id_RR,CODE_GLAVA,CODE_RAZDEL,CODE_STATIA, ";
            Sql += "CODE_VID,CODE_KOSGU,BA_YEAR1,BA_YEAR2,BA_YEAR3,CODE_PUPOSE,COMMENT)";
            // OleDb binds ? placeholders by position, so the eleven parameters must be added in
            // column order. Their names are only used to look them up inside the loop.
            Sql += " VALUES(?,?,?,?,?,?,?,?,?,?,?)";

            OleDbCommand Command2 = new OleDbCommand(Sql, FStart.Gds._OleCon2007);
            using (Command2)
            {
                // One command and one parameter set serve every item. Only the values change per
                // item, and ExecuteNonQuery runs once per item.
                Command2.Parameters.Add(new OleDbParameter("?o", OleDbType.BigInt));
                Command2.Parameters.Add(new OleDbParameter("?a", OleDbType.VarChar));
                Command2.Parameters.Add(new OleDbParameter("?b", OleDbType.VarChar));
                Command2.Parameters.Add(new OleDbParameter("?c", OleDbType.VarChar));
                Command2.Parameters.Add(new OleDbParameter("?d", OleDbType.VarChar));
                Command2.Parameters.Add(new OleDbParameter("?e", OleDbType.VarChar));
                Command2.Parameters.Add(new OleDbParameter("?u", OleDbType.VarChar));
                Command2.Parameters.Add(new OleDbParameter("?t", OleDbType.VarChar));
                Command2.Parameters.Add(new OleDbParameter("?r", OleDbType.VarChar));
                Command2.Parameters.Add(new OleDbParameter("?l", OleDbType.VarChar));
                Command2.Parameters.Add(new OleDbParameter("?m", OleDbType.VarChar));

                foreach (ListViewItem item in PLvBA.Items)
                {
                    Command2.Parameters["?o"].Value = _ID_RR;
                    Command2.Parameters["?a"].Value = FStart.GGlava._Code_Glava;
                    Command2.Parameters["?b"].Value = item.SubItems[0].Text;
                    Command2.Parameters["?c"].Value = item.SubItems[1].Text;
                    Command2.Parameters["?d"].Value = item.SubItems[2].Text;
                    Command2.Parameters["?e"].Value = item.SubItems[3].Text;
                    // Amounts are sent as the ListView text, so the column receives whatever
                    // formatting that text carries, for example the group separators that the N2
                    // format in RR_ROW_BA_LBO_Select adds.
                    Command2.Parameters["?u"].Value = item.SubItems[4].Text;
                    Command2.Parameters["?t"].Value = item.SubItems[5].Text;
                    Command2.Parameters["?r"].Value = item.SubItems[6].Text;
                    // A blank purpose code or comment is stored as a single space rather than an
                    // empty string. The LBO loop below applies the same rule.
                    if (item.SubItems[7].Text.Trim().Length == 0)
                        Command2.Parameters["?l"].Value = " ";
                    else
                        Command2.Parameters["?l"].Value = item.SubItems[7].Text;
                    if (item.SubItems[8].Text.Trim().Length == 0)
                        Command2.Parameters["?m"].Value = " ";
                    else
                        Command2.Parameters["?m"].Value = item.SubItems[8].Text;

                    Command2.ExecuteNonQuery();
                }
            }


            Sql = " INSERT INTO  RR_ROW_LBO(Id_RR,CODE_GLAVA,CODE_RAZDEL,CODE_STATIA, ";
            Sql += "CODE_VID,CODE_KOSGU,LBO_YEAR1,LBO_YEAR2,LBO_YEAR3,CODE_PUPOSE,COMMENT)";
            Sql += " VALUES(?,?,?,?,?,?,?,?,?,?,?)";

            Command2 = new OleDbCommand(Sql, FStart.Gds._OleCon2007);
            using (Command2)
            {
                Command2.Parameters.Add(new OleDbParameter("?o", OleDbType.BigInt));
                Command2.Parameters.Add(new OleDbParameter("?a", OleDbType.VarChar));
                Command2.Parameters.Add(new OleDbParameter("?b", OleDbType.VarChar));
                Command2.Parameters.Add(new OleDbParameter("?c", OleDbType.VarChar));
                Command2.Parameters.Add(new OleDbParameter("?d", OleDbType.VarChar));
                Command2.Parameters.Add(new OleDbParameter("?e", OleDbType.VarChar));
                Command2.Parameters.Add(new OleDbParameter("?u", OleDbType.VarChar));
                Command2.Parameters.Add(new OleDbParameter("?t", OleDbType.VarChar));
                Command2.Parameters.Add(new OleDbParameter("?r", OleDbType.VarChar));
                Command2.Parameters.Add(new OleDbParameter("?l", OleDbType.VarChar));
                Command2.Parameters.Add(new OleDbParameter("?m", OleDbType.VarChar));

                foreach (ListViewItem item in PLvLBO.Items)
                {
                    Command2.Parameters["?o"].Value = _ID_RR;
                    Command2.Parameters["?a"].Value = FStart.GGlava._Code_Glava;
                    Command2.Parameters["?b"].Value = item.SubItems[0].Text;
                    Command2.Parameters["?c"].Value = item.SubItems[1].Text;
                    Command2.Parameters["?d"].Value = item.SubItems[2].Text;
                    Command2.Parameters["?e"].Value = item.SubItems[3].Text;
                    // Unlike the BA loop, the LBO amounts are trimmed before they are sent.
                    Command2.Parameters["?u"].Value = item.SubItems[4].Text.Trim();
                    Command2.Parameters["?t"].Value = item.SubItems[5].Text.Trim();
                    Command2.Parameters["?r"].Value = item.SubItems[6].Text.Trim();
                    if (item.SubItems[7].Text.Trim().Length == 0)
                        Command2.Parameters["?l"].Value = " ";
                    else
                        Command2.Parameters["?l"].Value = item.SubItems[7].Text;
                    if (item.SubItems[8].Text.Trim().Length == 0)
                        Command2.Parameters["?m"].Value = " ";
                    else
                        Command2.Parameters["?m"].Value = item.SubItems[8].Text;

                    Command2.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Inserts a new RR_info header from the fields, reads the generated key into _ID_RR, then
        /// sets NUM_RR to that key. Strings travel as positional parameters collected in Prm, while
        /// numbers and dates are written into the SQL text. Every ? in the text must therefore
        /// appear in the same order as its value in Prm.
        /// </summary>
        public void RR_Info_Add()
        {
            string Sql;
            List<object> Prm = new List<object>();

            Sql = " INSERT INTO  RR_info ";
            Sql += " (ID_BP,  ";
            Sql += " NUM_RR, ";
            Sql += " DATE_RR, ";
            Sql += " DATE_ACTIV_RR, ";
            Sql += " ID_STATUS, ";
            Sql += " CODE_TYPE_RR, ";
            Sql += " ID_TOFK, ";
            Sql += " ID_SECRET, ";
            Sql += " ID_ACCOUNT, ";
            Sql += " NUM_ACCOUNT_BP, ";
            Sql += " CODE_SPEC_DIRECTIVE, ";
            Sql += " NAME_SPEC_DIRECTIVE, ";
            Sql += " NAME_SPEC_DIRECTIVE_FOR_PRINT,";
            Sql += " Fio_EXECUTOR, ";
            Sql += " POST_EXECUTOR, ";
            Sql += " PHONE_EXECUTOR, ";

            Sql += " BA_ITOGO_YEAR1, ";
            Sql += " BA_ITOGO_YEAR2, ";
            Sql += " BA_ITOGO_YEAR3, ";

            Sql += " LBO_ITOGO_YEAR1, ";
            Sql += " LBO_ITOGO_YEAR2, ";
            Sql += " LBO_ITOGO_YEAR3, ";

            Sql += " REORG_CODE_RBS, ";
            Sql += " REORG_CODE_BP, ";
            Sql += " REORG_NAME_RBS, ";
            Sql += " REORG_NAME_BP, ";
            Sql += " REORG_CODE_TOFK, ";

            // The column list and VALUES must stay in step. REORG_DATE_OTR_RR is listed only when
            // a date is present, and the matching literal is added further down under the same
            // condition.
            if (_REORG_DATE_OTR_RR != "")
                Sql += " REORG_DATE_OTR_RR,";
            Sql += " REORG_NUM_OTR_RR)";
            Sql += " VALUES( ";
            // _ID_BP goes in as a bare number, and NUM_RR takes the first parameter.
            Sql = Sql + _ID_BP + ",";
            Sql = Sql + "?,#";
            Prm.Add(_NUM_RR);
            // Dates become #MM/dd/yyyy# literals built by DateTime.Parse under the current
            // culture, and _DATE_RR fills both DATE_RR and DATE_ACTIV_RR. An empty or unparseable
            // string throws FormatException here, before anything is written.
            Sql = Sql + DateTime.Parse(_DATE_RR).ToString("MM") + "/";
            Sql = Sql + DateTime.Parse(_DATE_RR).ToString("dd") + "/";
            Sql = Sql + DateTime.Parse(_DATE_RR).ToString("yyyy") + "#,#";
            Sql = Sql + DateTime.Parse(_DATE_RR).ToString("MM") + "/";
            Sql = Sql + DateTime.Parse(_DATE_RR).ToString("dd") + "/";
            Sql = Sql + DateTime.Parse(_DATE_RR).ToString("yyyy") + "#,";
            Sql = Sql + _ID_STATUS + ",";
            Sql = Sql + "?,";
            Prm.Add(_CODE_TYPE_RR);
            Sql = Sql + _ID_TOFK + ",";
            Sql = Sql + _ID_SECRET + ",";
            Sql = Sql + _ID_ACCOUNT + ",";

            Sql = Sql + "?,";
            Prm.Add(_NUM_ACCOUNT_BP);
            Sql = Sql + "?,";
            Prm.Add(_CODE_SPEC_DIRECTIVE);
            Sql = Sql + "?,";
            Prm.Add(_NAME_SPEC_DIRECTIVE);
            if (_NAME_SPEC_DIRECTIVE_FOR_PRINT.Trim().Length == 0)
                _NAME_SPEC_DIRECTIVE_FOR_PRINT = " ";
            Sql = Sql + "?,";
            Prm.Add(_NAME_SPEC_DIRECTIVE_FOR_PRINT);

            Sql = Sql + "?,";
            Prm.Add(_FIO_EXECUTOR);
            Sql = Sql + "?,";
            Prm.Add(_POST_EXECUTOR);
            // The quote after this placeholder opens the first of six quoted amount literals. Each
            // total is written with decimal.ToString() and sits between single quotes in the text.
            Sql = Sql + "?,'";
            Prm.Add(_PHONE_EXECUTOR);

            Sql = Sql + _BA_ITOGO_YEAR1.ToString() + "','";
            Sql = Sql + _BA_ITOGO_YEAR2.ToString() + "','";
            Sql = Sql + _BA_ITOGO_YEAR3.ToString() + "','";

            Sql = Sql + _LBO_ITOGO_YEAR1.ToString() + "','";
            Sql = Sql + _LBO_ITOGO_YEAR2.ToString() + "','";
            Sql = Sql + _LBO_ITOGO_YEAR3.ToString() + "',";

            Sql = Sql + "?,";
            Prm.Add(_REORG_CODE_RBS);
            Sql = Sql + "?,";
            Prm.Add(_REORG_CODE_BP);
            Sql = Sql + "?,";
            Prm.Add(_REORG_NAME_RBS);
            Sql = Sql + "?,";
            Prm.Add(_REORG_NAME_BP);

            // When _REORG_DATE_OTR_RR is set, REORG_CODE_TOFK is followed by the date literal;
            // otherwise only the parameter is added. This matches the column list chosen above.
            if (_REORG_DATE_OTR_RR != "")
            {
                Sql = Sql + "?,#";
                Prm.Add(_REORG_CODE_TOFK);
                Sql = Sql + DateTime.Parse(_REORG_DATE_OTR_RR).ToString("MM") + "/";
                Sql = Sql + DateTime.Parse(_REORG_DATE_OTR_RR).ToString("dd") + "/";
                Sql = Sql + DateTime.Parse(_REORG_DATE_OTR_RR).ToString("yyyy") + "#,";
            }
            else
            {
                Sql = Sql + "?,";
                Prm.Add(_REORG_CODE_TOFK);
            }
            Sql = Sql + "?)";
            Prm.Add(_REORG_NUM_OTR_RR);

            OleDbCommand Command1 = new OleDbCommand(Sql, FStart.Gds._OleCon2007);
            using (Command1)
            {
                // Each value becomes an unnamed parameter in list order. A null field, such as a
                // string with no initializer, is sent as an empty string so that every placeholder
                // still gets a value.
                foreach (object P in Prm)
                    Command1.Parameters.AddWithValue("?", P ?? "");
                Command1.ExecuteNonQuery();
            }

            // @@IDENTITY returns the last autonumber generated on this connection, so it must run
            // on the same connection right after the insert. For example, if it returns 57, _ID_RR
            // becomes 57.
            Sql = " Select @@IDENTITY";
            Command1 = new OleDbCommand(Sql, FStart.Gds._OleCon2007);
            using (Command1)
            {
                _ID_RR = Convert.ToInt32(Command1.ExecuteScalar());
            }

            // NUM_RR is replaced by the key itself, so a new record's number equals its Id_RR, and
            // _NUM_RR is set to the same text, e.g. "57".
            Sql = " Update  RR_info Set  Num_RR  = Id_RR  Where Id_RR = " + _ID_RR;
            Command1 = new OleDbCommand(Sql, FStart.Gds._OleCon2007);
            using (Command1)
            {
                Command1.ExecuteNonQuery();
                _NUM_RR = _ID_RR.ToString();
            }
        }
        /// <summary>
        /// Rewrites the RR_info row of _ID_RR from the fields. As in RR_Info_Add, strings go
        /// through positional parameters in Prm and numbers are concatenated. Here each optional
        /// part adds its placeholder and its Prm entry together, which keeps the two in step.
        /// Unlike the insert, it also writes ID_RRR, NUM_RR_INT, the BA and LBO activation dates
        /// and the chief fields.
        /// </summary>
        public void RR_Info_Edit()
        {
            string Sql;
            List<object> Prm = new List<object>();

            Sql = " Update  RR_info Set ";
            Sql += " ID_BP =  " + _ID_BP + ",";
            Sql += " ID_RRR =  " + _ID_RRR + ",";
            Sql += " NUM_RR =  ?,";
            Prm.Add(_NUM_RR);
            Sql += " NUM_RR_INT=  " + _NUM_RR_INT + ",";
            // Empty dates are left out of the SET list, so the stored value is kept. If the text
            // carries a time after a space, Split(' ')[0] keeps only the date part; for example
            // "<date> 0:00:00" becomes "<date>".
            if (_DATE_RR.Length != 0)
            {
                Sql += " DATE_RR=  ?,";
                Prm.Add(_DATE_RR.Split(' ')[0]);
            }
            if (_DATE_ACTIVE_RR.Length != 0)
            {
                Sql += " DATE_ACTIV_RR= ?,";
                Prm.Add(_DATE_ACTIVE_RR.Split(' ')[0]);
            }
            if (_DATE_ACTIVE_BA.Length != 0)
            {
                Sql += " DATE_ACTIV_BA= ?, ";
                Prm.Add(_DATE_ACTIVE_BA.Split(' ')[0]);
            }
            if (_DATE_ACTIVE_LBO.Length != 0)
            {
                Sql += " DATE_ACTIV_LBO=  ?,";
                Prm.Add(_DATE_ACTIVE_LBO.Split(' ')[0]);
            }

            Sql += " ID_STATUS=  " + _ID_STATUS + ",";
            Sql += " CODE_TYPE_RR=  ?,";
            Prm.Add(_CODE_TYPE_RR);
            Sql += " ID_TOFK=  " + _ID_TOFK + ",";
            Sql += " ID_SECRET=  " + _ID_SECRET + ",";
            Sql += " ID_ACCOUNT=  " + _ID_ACCOUNT + ",";

            Sql += " NUM_ACCOUNT_BP=  ?,";
            Prm.Add(_NUM_ACCOUNT_BP);

            Sql += " CODE_SPEC_DIRECTIVE=  ?,";
            Prm.Add(_CODE_SPEC_DIRECTIVE);

            Sql += " NAME_SPEC_DIRECTIVE=  ?,";
            Prm.Add(_NAME_SPEC_DIRECTIVE);
            if (_NAME_SPEC_DIRECTIVE_FOR_PRINT.Trim().Length == 0)
                _NAME_SPEC_DIRECTIVE_FOR_PRINT = " ";
            Sql += " NAME_SPEC_DIRECTIVE_FOR_PRINT=  ?,";
            Prm.Add(_NAME_SPEC_DIRECTIVE_FOR_PRINT);

            Sql += " Fio_EXECUTOR=  ?,";
            Prm.Add(_FIO_EXECUTOR);
            Sql += " POST_EXECUTOR=  ?,";
            Prm.Add(_POST_EXECUTOR);
            // An empty chief name or post is written as the literal ' ' instead of through a
            // parameter, so no Prm entry is added for it. The phone number below follows the same
            // rule.
            if (_FIO_CHIEF != "")
            {
                Sql += " Fio_CHIEF = ?,";
                Prm.Add(_FIO_CHIEF);
            }
            else
                Sql += " Fio_CHIEF= ' ',";
            if (_POST_CHIEF != "")
            {
                Sql += " POST_CHIEF = ?,";
                Prm.Add(_POST_CHIEF);
            }
            else
                Sql += " POST_CHIEF= ' ',";
            if (_PHONE_EXECUTOR != "")
            {
                Sql += " PHONE_EXECUTOR= ?,";
                Prm.Add(_PHONE_EXECUTOR);
            }
            else
                Sql += " PHONE_EXECUTOR= ' ',";

            // Amounts go into the SQL text. Any comma that decimal.ToString() produces under the
            // current culture is turned into a point for the SQL parser, e.g. 1234,50 becomes
            // 1234.50.
            Sql += " BA_ITOGO_YEAR1=  " + _BA_ITOGO_YEAR1.ToString().Replace(",", ".") + ",";
            Sql += " BA_ITOGO_YEAR2=  " + _BA_ITOGO_YEAR2.ToString().Replace(",", ".") + ",";
            Sql += " BA_ITOGO_YEAR3=  " + _BA_ITOGO_YEAR3.ToString().Replace(",", ".") + ",";

            Sql += " LBO_ITOGO_YEAR1=  " + _LBO_ITOGO_YEAR1.ToString().Replace(",", ".") + ",";
            Sql += " LBO_ITOGO_YEAR2=  " + _LBO_ITOGO_YEAR2.ToString().Replace(",", ".") + ",";
            Sql += " LBO_ITOGO_YEAR3=  " + _LBO_ITOGO_YEAR3.ToString().Replace(",", ".") + ",";

            Sql += " REORG_CODE_RBS=  ?,";
            Prm.Add(_REORG_CODE_RBS);
            Sql += " REORG_CODE_BP=  ?,";
            Prm.Add(_REORG_CODE_BP);
            Sql += " REORG_NAME_RBS=  ?,";
            Prm.Add(_REORG_NAME_RBS);
            Sql += " REORG_NAME_BP=  ?,";
            Prm.Add(_REORG_NAME_BP);
            Sql += " REORG_CODE_TOFK= ?,";
            Prm.Add(_REORG_CODE_TOFK);

            // Both branches end without a trailing comma because the WHERE clause follows
            // directly. An empty date clears the stored one by setting NULL.
            if (_REORG_DATE_OTR_RR != "")
            {
                Sql += " REORG_NUM_OTR_RR=  ?,";
                Prm.Add(_REORG_NUM_OTR_RR);
                Sql += " REORG_DATE_OTR_RR=  ?";
                Prm.Add(_REORG_DATE_OTR_RR);
            }
            else
            {
                Sql += " REORG_NUM_OTR_RR=  ?,";
                Prm.Add(_REORG_NUM_OTR_RR);
                Sql += " REORG_DATE_OTR_RR= NULL ";
            }
            Sql = Sql + " Where Id_RR=  " + _ID_RR;

            OleDbCommand Command = new OleDbCommand(Sql, FStart.Gds._OleCon2007);
            using (Command)
            {
                foreach (object P in Prm)
                    Command.Parameters.AddWithValue("?", P ?? "");
                int Qty = Command.ExecuteNonQuery();
            }
        }
        /// <summary>
        /// Loads the header of _ID_RR together with its BP and TOFK names. The three tables are
        /// joined in the WHERE clause, so a record whose Id_Bp or Id_Tofk finds no match returns no
        /// row, and every field keeps its previous value. Text values are trimmed. If several rows
        /// came back, the last one would win.
        /// </summary>
        public void Select_ID_RR_Info()
        {
            string Sql;

            Sql = " Select   ";
            // Each column is wrapped in IIF and given an alias, and the reader below looks values
            // up by these aliases, including the underscored _Fio_EXECUTOR and _Fio_CHIEF.
            // Renaming an alias on one side without the other makes the lookup fail.
            Sql += " IIF (A.ID_RRR =null,0,A.ID_RRR) as ID_RRR, ";
            Sql += " IIF (A.ID_BP =null,0,A.ID_BP) as ID_BP, ";
            Sql += " IIF (A.NUM_RR =null,'',A.NUM_RR) as NUM_RR, ";
            Sql += " IIF (A.NUM_RR_INT =null,0,A.NUM_RR_INT) as NUM_RR_INT, ";
            Sql += " IIF (A.DATE_PAYMENT =null,'',A.DATE_PAYMENT) as DATE_PAYMENT, ";
            Sql += " IIF (A.NUM_PAYMENT =null,'',A.NUM_PAYMENT) as NUM_PAYMENT, ";
            Sql += " IIF (A.DATE_RR =null,'',A.DATE_RR) as DATE_RR, ";
            Sql += " IIF (A.DATE_ACTIV_RR =null,'',A.DATE_ACTIV_RR) as DATE_ACTIV_RR, ";
            Sql += " IIF (A.DATE_ACTIV_BA =null,'',A.DATE_ACTIV_BA) as DATE_ACTIV_BA, ";
            Sql += " IIF (A.DATE_ACTIV_LBO =null,'',A.DATE_ACTIV_LBO) as DATE_ACTIV_LBO, ";
            Sql += " IIF (A.ID_STATUS =null,0,A.ID_STATUS) as ID_STATUS, ";
            Sql += " IIF (A.CODE_TYPE_RR =null,'',A.CODE_TYPE_RR) as CODE_TYPE_RR, ";
            Sql += " IIF (A.ID_TOFK =null,0,A.ID_TOFK) as ID_TOFK, ";
            Sql += " IIF (A.ID_SECRET =null,0,A.ID_SECRET) as ID_SECRET, ";
            Sql += " IIF (A.ID_ACCOUNT =null,0,A.ID_ACCOUNT) as ID_ACCOUNT, ";
            Sql += " IIF (A.NUM_ACCOUNT_BP =null,'',A.NUM_ACCOUNT_BP) as NUM_ACCOUNT_BP, ";

            Sql += " IIF (A.CODE_SPEC_DIRECTIVE =null,'',A.CODE_SPEC_DIRECTIVE) as CODE_SPEC_DIRECTIVE, ";
            Sql += " IIF (A.NAME_SPEC_DIRECTIVE =null,'',A.NAME_SPEC_DIRECTIVE) as NAME_SPEC_DIRECTIVE, ";
            Sql += " IIF (A.NAME_SPEC_DIRECTIVE_FOR_PRINT =null,'',A.NAME_SPEC_DIRECTIVE_FOR_PRINT) as NAME_SPEC_DIRECTIVE_FOR_PRINT, ";
            Sql += " IIF (A.Fio_EXECUTOR =null,'',A.Fio_EXECUTOR) as _Fio_EXECUTOR, ";
            Sql += " IIF (A.POST_EXECUTOR =null,'',A.POST_EXECUTOR) as POST_EXECUTOR, ";
            Sql += " IIF (A.PHONE_EXECUTOR =null,'',A.PHONE_EXECUTOR) as PHONE_EXECUTOR, ";
            Sql += " IIF (A.Fio_CHIEF =null,'',A.Fio_CHIEF) as _Fio_CHIEF, ";
            Sql += " IIF (A.POST_CHIEF =null,'',A.POST_CHIEF) as POST_CHIEF, ";

            Sql += " IIF (A.BA_ITOGO_YEAR1 =null,0,A.BA_ITOGO_YEAR1) as BA_ITOGO_YEAR1, ";
            Sql += " IIF (A.BA_ITOGO_YEAR2 =null,0,A.BA_ITOGO_YEAR2) as BA_ITOGO_YEAR2, ";
            Sql += " IIF (A.BA_ITOGO_YEAR3 =null,0,A.BA_ITOGO_YEAR3) as BA_ITOGO_YEAR3, ";

            Sql += " IIF (A.LBO_ITOGO_YEAR1 =null,0,A.LBO_ITOGO_YEAR1) as LBO_ITOGO_YEAR1, ";
            Sql += " IIF (A.LBO_ITOGO_YEAR2 =null,0,A.LBO_ITOGO_YEAR2) as LBO_ITOGO_YEAR2, ";
            Sql += " IIF (A.LBO_ITOGO_YEAR3 =null,0,A.LBO_ITOGO_YEAR3) as LBO_ITOGO_YEAR3, ";

            Sql += " IIF (A.REORG_CODE_RBS =null,'',A.REORG_CODE_RBS) as REORG_CODE_RBS, ";
            Sql += " IIF (A.REORG_CODE_BP =null,'',A.REORG_CODE_BP) as REORG_CODE_BP, ";

            Sql += " IIF (A.REORG_NAME_BP =null,'',A.REORG_NAME_BP) as REORG_NAME_BP, ";
            Sql += " IIF (A.REORG_NAME_RBS =null,'',A.REORG_NAME_RBS) as REORG_NAME_RBS, ";

            Sql += " IIF (A.REORG_CODE_TOFK =null,'',A.REORG_CODE_TOFK) as REORG_CODE_TOFK, ";
            Sql += " IIF (A.REORG_NUM_OTR_RR =null,'',A.REORG_NUM_OTR_RR) as REORG_NUM_OTR_RR, ";
            Sql += " IIF (A.REORG_DATE_OTR_RR =null,'',A.REORG_DATE_OTR_RR) as REORG_DATE_OTR_RR, ";

            Sql += " IIF (B.CODE_BP =null,'',B.CODE_BP) as CODE_BP, ";
            Sql += " IIF (B.S_NAME_BP =null,'',B.S_NAME_BP) as S_NAME_BP, ";
            Sql += " IIF (B.F_NAME_BP =null,'',B.F_NAME_BP) as F_NAME_BP, ";
            Sql += " IIF (B.SIGN_DELETE =null,'',B.SIGN_DELETE) as SIGN_DELETE, ";

            Sql += " IIF (T.CODE_TOFK =null,'',T.CODE_TOFK) as CODE_TOFK, ";
            Sql += " IIF (T.S_NAME_TOFK =null,'',T.S_NAME_TOFK) as S_NAME_TOFK, ";
            Sql += " IIF (T.F_NAME_TOFK =null,'',T.F_NAME_TOFK) as F_NAME_TOFK, ";
            Sql += " B.Id_bp ";
            Sql += " From RR_info A, spr_Bp B,spr_tofk T ";
            Sql = Sql + " Where A.Id_rr =  " + _ID_RR;
            Sql += " and   A.Id_Bp = B.Id_bp ";
            Sql += " and   A.Id_Tofk = T.Id_Tofk ";

            OleDbCommand Command = new OleDbCommand(Sql, FStart.Gds._OleCon2007);
            using (Command)
            {
                OleDbDataReader MyDataReader;
                MyDataReader = Command.ExecuteReader();
                if (MyDataReader.HasRows)
                {
                    while (MyDataReader.Read())
                    {
                        _ID_BP = Convert.ToInt32(MyDataReader["ID_BP"]);
                        // ID_RRR is also tested for DBNull here and mapped to 0 before conversion.
                        if (MyDataReader["ID_RRR"] == System.DBNull.Value)
                            _ID_RRR = 0;
                        else
                            _ID_RRR = Convert.ToInt32(MyDataReader["ID_RRR"]);
                        _NUM_PAYMENT = MyDataReader["NUM_PAYMENT"].ToString().Trim();
                        _DATE_PAYMENT = MyDataReader["DATE_PAYMENT"].ToString().Trim();
                        _NUM_RR_INT = Convert.ToInt32(MyDataReader["NUM_RR_INT"]);
                        _NUM_RR = MyDataReader["NUM_RR"].ToString().Trim();
                        _ID_STATUS = Convert.ToInt16(MyDataReader["ID_STATUS"]);
                        _ID_SECRET = Convert.ToInt16(MyDataReader["ID_SECRET"]);
                        _ID_TOFK = Convert.ToInt32(MyDataReader["ID_TOFK"]);
                        _CODE_TYPE_RR = MyDataReader["CODE_TYPE_RR"].ToString().Trim();
                        _ID_ACCOUNT = Convert.ToInt32(MyDataReader["ID_ACCOUNT"]);

                        _NUM_ACCOUNT_BP = MyDataReader["NUM_ACCOUNT_BP"].ToString().Trim();
                        _DATE_RR = MyDataReader["DATE_RR"].ToString().Trim();
                        _DATE_ACTIVE_RR = MyDataReader["DATE_ACTIV_RR"].ToString().Trim();
                        _DATE_ACTIVE_BA = MyDataReader["DATE_ACTIV_BA"].ToString().Trim();
                        _DATE_ACTIVE_LBO = MyDataReader["DATE_ACTIV_LBO"].ToString().Trim();

                        _CODE_SPEC_DIRECTIVE = MyDataReader["CODE_SPEC_DIRECTIVE"].ToString().Trim();
                        _NAME_SPEC_DIRECTIVE_FOR_PRINT = MyDataReader["NAME_SPEC_DIRECTIVE_FOR_PRINT"].ToString().Trim();
                        _FIO_EXECUTOR = MyDataReader["_Fio_EXECUTOR"].ToString().Trim();
                        _POST_EXECUTOR = MyDataReader["POST_EXECUTOR"].ToString().Trim();
                        _PHONE_EXECUTOR = MyDataReader["PHONE_EXECUTOR"].ToString().Trim();
                        _FIO_CHIEF = MyDataReader["_Fio_CHIEF"].ToString().Trim();
                        _POST_CHIEF = MyDataReader["POST_CHIEF"].ToString().Trim();

                        _BA_ITOGO_YEAR1 = Convert.ToDecimal(MyDataReader["BA_ITOGO_YEAR1"]);
                        _BA_ITOGO_YEAR2 = Convert.ToDecimal(MyDataReader["BA_ITOGO_YEAR2"]);
                        _BA_ITOGO_YEAR3 = Convert.ToDecimal(MyDataReader["BA_ITOGO_YEAR3"]);

                        _LBO_ITOGO_YEAR1 = Convert.ToDecimal(MyDataReader["LBO_ITOGO_YEAR1"]);
                        _LBO_ITOGO_YEAR2 = Convert.ToDecimal(MyDataReader["LBO_ITOGO_YEAR2"]);
                        _LBO_ITOGO_YEAR3 = Convert.ToDecimal(MyDataReader["LBO_ITOGO_YEAR3"]);

                        _PHONE_EXECUTOR = MyDataReader["PHONE_EXECUTOR"].ToString().Trim();

                        _REORG_CODE_RBS = MyDataReader["REORG_CODE_RBS"].ToString().Trim();
                        _REORG_CODE_BP = MyDataReader["REORG_CODE_BP"].ToString().Trim();
                        _REORG_NAME_RBS = MyDataReader["REORG_NAME_RBS"].ToString().Trim();
                        _REORG_NAME_BP = MyDataReader["REORG_NAME_BP"].ToString().Trim();
                        _REORG_CODE_TOFK = MyDataReader["REORG_CODE_TOFK"].ToString().Trim();
                        _REORG_NUM_OTR_RR = MyDataReader["REORG_NUM_OTR_RR"].ToString().Trim();
                        _REORG_DATE_OTR_RR = MyDataReader["REORG_DATE_OTR_RR"].ToString().Trim();

                        _CODE_BP = MyDataReader["CODE_BP"].ToString().Trim();
                        _S_NAME_BP = MyDataReader["S_NAME_BP"].ToString().Trim();
                        _F_NAME_BP = MyDataReader["F_NAME_BP"].ToString().Trim();

                        // A name longer than 250 characters after trimming is read again by a
                        // separate query on Spr_Bp using the id_BP column. The reread value
                        // replaces the one just set and is not trimmed.
                        if (_F_NAME_BP.Trim().Length > 250)
                        {
                            LoadLongF_NAME_BP(Convert.ToInt32(MyDataReader["id_BP"]));
                        }
                        _S_NAME_TOFK = MyDataReader["S_NAME_TOFK"].ToString().Trim();
                        _F_NAME_TOFK = MyDataReader["F_NAME_TOFK"].ToString().Trim();

                        // The length test is on the short TOFK name. loadLongTofk then rereads
                        // S_NAME_TOFK from Spr_TOFK by ID_TOFK.
                        if (_S_NAME_TOFK.Trim().Length > 250)
                        {
                            loadLongTofk(Convert.ToInt32(MyDataReader["ID_TOFK"]));
                        }
                        // NAME_SPEC_DIRECTIVE gets the same treatment and is reread from RR_Info
                        // by _ID_RR through loadLongSPEC.
                        _NAME_SPEC_DIRECTIVE = MyDataReader["NAME_SPEC_DIRECTIVE"].ToString().Trim();
                        if (_NAME_SPEC_DIRECTIVE.Trim().Length > 250)
                        {
                            loadLongSPEC(Convert.ToInt32(_ID_RR));
                        }
                        _SIGN_DELETE = MyDataReader["SIGN_DELETE"].ToString().Trim();

                        _CODE_TOFK = MyDataReader["CODE_TOFK"].ToString().Trim();
                    }
                }
                MyDataReader.Close();
            }
        }
        /// <summary>
        /// Reads NAME_SPEC_DIRECTIVE of one RR_Info row into a DataTable and copies the first row's
        /// value untrimmed. The row must exist, because an empty result makes Rows[0] throw
        /// IndexOutOfRangeException. LoadLongF_NAME_BP and loadLongTofk below use the same pattern
        /// for their tables.
        /// </summary>
        public void loadLongSPEC(int Pid)
        {
            DataTable ltable = new DataTable();
            OleDbDataAdapter lda;

            string lSQLString = " ";

            lSQLString = " SELECT NAME_SPEC_DIRECTIVE";
            lSQLString = lSQLString + " FROM  RR_Info ";
            lSQLString = lSQLString + " Where Id_rr =  " + Pid;

            lda = new OleDbDataAdapter(lSQLString, FStart.Gds._OleCon2007);
            using (lda)
            {
                lda.Fill(ltable);
                DataRow ldrow = ltable.Rows[0];
                _NAME_SPEC_DIRECTIVE = ldrow["NAME_SPEC_DIRECTIVE"].ToString();
            }
        }
        /// <summary>
        /// Same pattern for F_NAME_BP of Spr_Bp, keyed by Id_bp, and the same requirement that the
        /// row exists.
        /// </summary>
        public void LoadLongF_NAME_BP(int Pid)
        {
            DataTable ltable = new DataTable();
            OleDbDataAdapter lda;
            string lSQLString = " ";

            lSQLString = " SELECT F_NAME_BP";
            lSQLString = lSQLString + " FROM  Spr_Bp  ";
            lSQLString = lSQLString + " Where Id_bp =  " + Pid;

            lda = new OleDbDataAdapter(lSQLString, FStart.Gds._OleCon2007);
            using (lda)
            {
                lda.Fill(ltable);
                DataRow ldrow = ltable.Rows[0];
                _F_NAME_BP = ldrow["F_NAME_BP"].ToString();
            }
        }
        /// <summary>
        /// Rereads only S_NAME_TOFK of Spr_TOFK by Id_TOFK; F_NAME_TOFK keeps the value already
        /// loaded.
        /// </summary>
        public void loadLongTofk(int Pid)
        {
            DataTable ltable = new DataTable();
            OleDbDataAdapter lda;
            string lSQLString = " ";

            lSQLString = " SELECT S_NAME_TOFK";
            lSQLString = lSQLString + " FROM  Spr_TOFK  ";
            lSQLString = lSQLString + " Where Id_TOFK =  " + Pid;

            lda = new OleDbDataAdapter(lSQLString, FStart.Gds._OleCon2007);
            using (lda)
            {
                lda.Fill(ltable);
                DataRow ldrow = ltable.Rows[0];
                _S_NAME_TOFK = ldrow["S_NAME_TOFK"].ToString();
            }
        }
        /// <summary>
        /// Fills PLvBA and PLvLBO with the BA and LBO rows of _ID_RR, appending to whatever items
        /// they already hold. Each item gets nine texts in the order RR_ROW_BA_LBO_Add reads back:
        /// CODE_RAZDEL, CODE_STATIA, CODE_VID, CODE_KOSGU, the three amounts, the purpose code and
        /// the comment.
        /// </summary>
        public void RR_ROW_BA_LBO_Select(System.Windows.Forms.ListView PLvBA, System.Windows.Forms.ListView PLvLBO)
        {
            string Sql;
            OleDbDataReader MyDataReader;
            string[] SumZ = new string[9];
            System.Windows.Forms.ListViewItem LVItem;

            Sql = " Select CODE_RAZDEL,CODE_STATIA, ";
            Sql += "CODE_VID,CODE_KOSGU,Code_Pupose,BA_YEAR1,BA_YEAR2,BA_YEAR3, Comment";
            Sql += " From  RR_ROW_BA ";
            // Here _ID_RR is bound as a BigInt parameter rather than concatenated into the text.
            Sql += " Where Id_RR=? ";

            OleDbCommand Command1 = new OleDbCommand(Sql, FStart.Gds._OleCon2007);
            using (Command1)
            {
                Command1.Parameters.Add(new OleDbParameter("?o", OleDbType.BigInt));
                Command1.Parameters["?o"].Value = _ID_RR;
                MyDataReader = Command1.ExecuteReader();

                if (MyDataReader.HasRows)
                {
                    SumZ = new string[9];
                    while (MyDataReader.Read())
                    {
                        SumZ[0] = MyDataReader["CODE_RAZDEL"].ToString();
                        SumZ[1] = MyDataReader["CODE_STATIA"].ToString();
                        SumZ[2] = MyDataReader["CODE_VID"].ToString();
                        SumZ[3] = MyDataReader["CODE_KOSGU"].ToString();
                        // N2 formats the amount with two decimals and the group separators of the
                        // current culture; for example, 1234.5 shows as 1,234.50 under an English
                        // culture.
                        SumZ[4] = string.Format("{0:N2}", MyDataReader["BA_YEAR1"]);
                        SumZ[5] = string.Format("{0:N2}", MyDataReader["BA_YEAR2"]);
                        SumZ[6] = string.Format("{0:N2}", MyDataReader["BA_YEAR3"]);
                        // Code_Pupose is selected fifth but placed at index 7, after the amounts,
                        // so the item layout matches the insert order.
                        SumZ[7] = MyDataReader["Code_Pupose"].ToString();
                        SumZ[8] = MyDataReader["Comment"].ToString();

                        LVItem = new System.Windows.Forms.ListViewItem(SumZ);
                        PLvBA.Items.Add(LVItem);
                    }
                }
                MyDataReader.Close();
            }

            Sql = " Select CODE_RAZDEL,CODE_STATIA, ";
            Sql += "CODE_VID,CODE_KOSGU,Code_Pupose,LBO_YEAR1,LBO_YEAR2,LBO_YEAR3, Comment";
            Sql += " From  RR_ROW_LBO ";
            Sql += " Where Id_RR=? ";

            OleDbCommand Command2 = new OleDbCommand(Sql, FStart.Gds._OleCon2007);
            using (Command2)
            {
                Command2.Parameters.Add(new OleDbParameter("?o", OleDbType.BigInt));
                Command2.Parameters["?o"].Value = _ID_RR;

                MyDataReader = Command2.ExecuteReader();

                if (MyDataReader.HasRows)
                {
                    SumZ = new string[9];
                    while (MyDataReader.Read())
                    {
                        SumZ[0] = MyDataReader["CODE_RAZDEL"].ToString();
                        SumZ[1] = MyDataReader["CODE_STATIA"].ToString();
                        SumZ[2] = MyDataReader["CODE_VID"].ToString();
                        SumZ[3] = MyDataReader["CODE_KOSGU"].ToString();
                        SumZ[4] = string.Format("{0:N2}", MyDataReader["LBO_YEAR1"]);
                        SumZ[5] = string.Format("{0:N2}", MyDataReader["LBO_YEAR2"]);
                        SumZ[6] = string.Format("{0:N2}", MyDataReader["LBO_YEAR3"]);
                        SumZ[7] = MyDataReader["Code_Pupose"].ToString();
                        SumZ[8] = MyDataReader["Comment"].ToString();

                        LVItem = new System.Windows.Forms.ListViewItem(SumZ);
                        PLvLBO.Items.Add(LVItem);
                    }
                }
                MyDataReader.Close();
            }
        }
        /// <summary>
        /// Deletes only the RR_info header of _ID_RR. Its BA and LBO rows are removed separately by
        /// RR_ROW_LBO_BA_delete.
        /// </summary>
        public void RR_Info_delete()
        {
            string Sql;

            Sql = " Delete  from RR_info";
            Sql = Sql + " Where Id_RR =  " + _ID_RR;

            OleDbCommand Command1 = new OleDbCommand(Sql, FStart.Gds._OleCon2007);
            using (Command1)
            {
                Command1.ExecuteNonQuery();
            }
        }
        /// <summary>
        /// Checks the account of _ID_ACCOUNT in Spr_Account. A sign_delete equal to "W" gives 0 and
        /// any other value gives -1; either way Num_account is copied into _NUM_ACCOUNT_BP. When no
        /// account row exists the result is 0 and _NUM_ACCOUNT_BP is left unchanged.
        /// </summary>
        public void TestId_Bp_1()
        {
            string Sql = " ";

            Sql = " SELECT sign_delete,Num_account";
            Sql = Sql + " FROM  Spr_Account  ";
            Sql = Sql + " Where Id_Account =  " + _ID_ACCOUNT;

            OleDbCommand Command1 = new OleDbCommand(Sql, FStart.Gds._OleCon2007);
            using (Command1)
            {
                OleDbDataReader MyDataReader1;

                MyDataReader1 = Command1.ExecuteReader();

                if (MyDataReader1.HasRows)
                {
                    while (MyDataReader1.Read())
                    {
                        if (MyDataReader1["sign_delete"].ToString() == "W")
                            _Code_return = 0;
                        else
                            _Code_return = -1;
                        _NUM_ACCOUNT_BP = MyDataReader1["Num_account"].ToString();
                    }
                }
                else
                    _Code_return = 0;
                MyDataReader1.Close();
            }
        }
        /// <summary>
        /// Finds the account rows with number _NUM_ACCOUNT_BP and sign_delete 'W', copies their BP,
        /// TOFK and account keys into the fields, and writes those keys into the RR_info row of
        /// _ID_RR. With several matches, the last row read wins. With none, it shows an error, sets
        /// -1 and returns before the update, so the stored record keeps its old keys.
        /// </summary>
        public void TestId_Bp_2()
        {
            string Sql = " ";

            Sql = " SELECT Id_bp,id_TOFK,ID_account";
            Sql += " FROM  Spr_Account   ";
            Sql += " Where num_account = ?";
            Sql += " and sign_delete = 'W' ";

            OleDbCommand Command1 = new OleDbCommand(Sql, FStart.Gds._OleCon2007);
            using (Command1)
            {
                OleDbDataReader MyDataReader0;

                Command1.Parameters.AddWithValue("?", _NUM_ACCOUNT_BP ?? "");
                MyDataReader0 = Command1.ExecuteReader();

                if (MyDataReader0.HasRows)
                {
                    while (MyDataReader0.Read())
                    {
                        _ID_BP = Convert.ToInt32(MyDataReader0["ID_BP"]);
                        _ID_TOFK = Convert.ToInt32(MyDataReader0["ID_TOFK"]);
                        _ID_ACCOUNT = Convert.ToInt32(MyDataReader0["ID_ACCOUNT"]);
                        _Code_return = 0;
                    }
                    MyDataReader0.Close();
                }
                else
                {
                    MyDataReader0.Close();
                    _Code_return = -1;
                    MessageBox.Show(" Лицевой счет недействителен. Формирование невозможно", "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }

            // The update runs only after a match was found, so the three keys here always come
            // from an account row.
            Sql = " Update RR_info Set Id_bp = " + Convert.ToInt32(_ID_BP) + ",";
            Sql = Sql + " Id_TOFK = " + Convert.ToInt32(_ID_TOFK) + ",";
            Sql = Sql + " Id_ACCOUNT = " + Convert.ToInt32(_ID_ACCOUNT);
            Sql = Sql + " Where Id_RR = " + _ID_RR;

            OleDbCommand Command2 = new OleDbCommand(Sql, FStart.Gds._OleCon2007);
            using (Command2)
            {
                Command2.ExecuteNonQuery();
            }
        }
        /// <summary>
        /// Checks that no BA code group goes negative once this record is added to the records
        /// already counted on the account. The inner UNION ALL combines the BA rows of every
        /// RR_INFO with the same NUM_ACCOUNT_BP and status 2, 3 or 4 with the rows of _ID_RR
        /// itself. The outer query sums them per CODE_RAZDEL, CODE_STATIA, CODE_VID and CODE_KOSGU.
        /// </summary>
        public void TestRRBa()
        {
            string Sql;
            OleDbDataReader MyDataReader4;

            Sql = " SELECT Z.RD, Z.ST, Z.VR,  Z.K,";
            Sql += " SUM(Z.BA_YEAR1) AS  SUMBA1, ";
            Sql += " SUM(Z.BA_YEAR2) AS  SUMBA2, ";
            Sql += " SUM(Z.BA_YEAR3) AS  SUMBA3 ";

            Sql += " FROM ( ";
            Sql += " SELECT ROW.Code_RAZDEL AS RD,";
            Sql += "        ROW.Code_STATIA AS ST, ";
            Sql += "        ROW.Code_VID    AS VR, ";
            Sql += "        ROW.Code_KOSGU  AS K , ";
            Sql += "        ROW.BA_YEAR1, ";
            Sql += "        ROW.BA_YEAR2,";
            Sql += "        ROW.BA_YEAR3 ";
            Sql += " FROM RR_INFO     AS INF, ";
            Sql += "      RR_ROW_BA   AS ROW ";
            Sql += " Where ";
            // The account number is the only bound parameter; _ID_RR is concatenated into the
            // second branch.
            Sql = Sql + "    INF.ID_RR=ROW.ID_RR  and INF.NUM_ACCOUNT_BP = ?";
            Sql += "    AND INF.ID_STATUS IN(2,3,4)";
            Sql += " UNION ALL ";
            Sql += " SELECT ROW.Code_RAZDEL AS RD,";
            Sql += "        ROW.Code_STATIA AS ST,";
            Sql += "        ROW.Code_VID AS VR, ";
            Sql += "        ROW.Code_KOSGU AS K , ";
            Sql += "        ROW.BA_YEAR1, ";
            Sql += "        ROW.BA_YEAR2,";
            Sql += "        ROW.BA_YEAR3 ";
            Sql += " FROM   RR_ROW_BA  ROW ";
            Sql = Sql + " WHERE ROW.ID_RR = " + _ID_RR;
            Sql += " ) AS  Z  ";
            Sql += " GROUP BY Z.RD,Z.ST,Z.VR,Z.K ";

            _Code_return = 0;
            OleDbCommand Command1 = new OleDbCommand(Sql, FStart.Gds._OleCon2007);
            using (Command1)
            {
                Command1.Parameters.AddWithValue("?", _NUM_ACCOUNT_BP ?? "");
                MyDataReader4 = Command1.ExecuteReader();

                // Every group is read and a failure does not stop the loop, so the code fields end
                // up holding the last negative group. Each year is rounded to two decimals first.
                // For example, existing rows summing 100.00 plus a row of this record of -150.00
                // give -50.00 and set -1, while -0.004 rounds to 0 and passes.
                while (MyDataReader4.Read())
                {
                    if (Math.Round(Convert.ToDecimal(MyDataReader4["SUMBA1"]), 2) < 0 || Math.Round(Convert.ToDecimal(MyDataReader4["SUMBA2"]), 2) < 0 || Math.Round(Convert.ToDecimal(MyDataReader4["SUMBA3"]), 2) < 0)
                    {
                        _CODE_RAZDEL = MyDataReader4["RD"].ToString();
                        _CODE_STATIA = MyDataReader4["st"].ToString();
                        _CODE_VID = MyDataReader4["vr"].ToString();
                        _CODE_KOSGU = MyDataReader4["k"].ToString();
                        _Code_return = -1;
                    }
                }
                MyDataReader4.Close();
            }
        }
        /// <summary>
        /// Same check as TestRRBa, run on RR_ROW_LBO. The sums keep the SUMBA aliases, so the
        /// reading code is identical.
        /// </summary>
        public void TestRRLbo()
        {
            string Sql;
            OleDbDataReader MyDataReader4;

            Sql = " SELECT Z.RD, Z.ST, Z.VR, Z.K,";
            Sql += " SUM(Z.LBO_YEAR1) AS  SUMBA1, ";
            Sql += " SUM(Z.LBO_YEAR2) AS  SUMBA2, ";
            Sql += " SUM(Z.LBO_YEAR3) AS  SUMBA3 ";

            Sql += " FROM ( ";
            Sql += " SELECT ROW.Code_RAZDEL AS RD,";
            Sql += "        ROW.Code_STATIA AS ST, ";
            Sql += "        ROW.Code_VID    AS VR, ";
            Sql += "        ROW.Code_KOSGU  AS K , ";
            Sql += "        ROW.LBO_YEAR1, ";
            Sql += "        ROW.LBO_YEAR2,";
            Sql += "        ROW.LBO_YEAR3 ";
            Sql += " FROM RR_INFO     AS INF, ";
            Sql += "      RR_ROW_LBO   AS ROW ";
            Sql += " Where ";
            Sql = Sql + "    INF.ID_RR=ROW.ID_RR  and INF.NUM_ACCOUNT_BP = ?";
            Sql += "    AND INF.ID_STATUS IN(2,3,4)";
            Sql += " UNION ALL ";
            Sql += " SELECT ROW.Code_RAZDEL AS RD,";
            Sql += "        ROW.Code_STATIA AS ST,";
            Sql += "        ROW.Code_VID AS VR, ";
            Sql += "        ROW.Code_KOSGU AS K , ";
            Sql += "        ROW.LBO_YEAR1, ";
            Sql += "        ROW.LBO_YEAR2,";
            Sql += "        ROW.LBO_YEAR3 ";
            Sql += " FROM   RR_ROW_LBO  ROW ";
            Sql = Sql + " WHERE ROW.ID_RR = " + _ID_RR;
            Sql += " ) AS  Z  ";
            Sql += " GROUP BY Z.RD,Z.ST,Z.VR,Z.K ";

            _Code_return = 0;
            OleDbCommand Command1 = new OleDbCommand(Sql, FStart.Gds._OleCon2007);
            using (Command1)
            {
                Command1.Parameters.AddWithValue("?", _NUM_ACCOUNT_BP ?? "");
                MyDataReader4 = Command1.ExecuteReader();

                while (MyDataReader4.Read())
                {
                    if (Math.Round(Convert.ToDecimal(MyDataReader4["SUMBA1"]), 2) < 0 || Math.Round(Convert.ToDecimal(MyDataReader4["SUMBA2"]), 2) < 0 || Math.Round(Convert.ToDecimal(MyDataReader4["SUMBA3"]), 2) < 0)
                    {
                        _CODE_RAZDEL = MyDataReader4["RD"].ToString();
                        _CODE_STATIA = MyDataReader4["st"].ToString();
                        _CODE_VID = MyDataReader4["vr"].ToString();
                        _CODE_KOSGU = MyDataReader4["k"].ToString();
                        _Code_return = -1;
                    }
                }
                MyDataReader4.Close();
            }
        }
        /// <summary>
        /// Checks per CODE_RAZDEL, CODE_STATIA and CODE_VID that the BA amounts of the KU rows
        /// still cover what RR records take. KU rows enter positive and RR rows enter negated, and
        /// a group whose sum for any year rounds below zero fails with -1. The RR side counts
        /// records of status 2, 3 or 4 in the type group of _CODE_TYPE_RR, plus every row of _ID_RR
        /// whatever its status.
        /// </summary>
        public void TestKUBa()
        {
            string Sql;
            OleDbDataReader MyDataReader4;

            Sql = " SELECT R.RD, R.ST, R.VR, ";
            Sql += " SUM(R.BA_S1) AS  BA_SUMM1, ";
            Sql += " SUM(R.BA_S2) AS  BA_SUMM2, ";
            Sql += " SUM(R.BA_S3) AS  BA_SUMM3  ";
            Sql += " FROM ( ";
            Sql += " SELECT KR.Code_RAZDEL AS RD,";
            Sql += "        KR.Code_STATIA AS ST, ";
            Sql += "        KR.Code_VID    AS VR, ";
            Sql += "        KR.BA_YEAR1 as BA_S1, ";
            Sql += "        KR.BA_YEAR2 as BA_S2,";
            Sql += "        KR.BA_YEAR3 as BA_S3 ";
            Sql += " FROM KU_INFO     AS KI, ";
            Sql += "      KU_ROW_BA   AS KR ";
            Sql += " Where  KR.ID_KU = KI.ID_KU ";
            // KU rows are narrowed by ID_VID_KU. Types "01" and "03" take kinds 0, 1 and 2, and
            // type "04" takes kind 3. Any other type, "05" included, adds no condition, so all KU
            // rows count.
            if (_CODE_TYPE_RR == "01")
                Sql = Sql + "    AND KI.ID_VID_KU  IN (0,1,2) ";
            if (_CODE_TYPE_RR == "03")
                Sql = Sql + "    AND KI.ID_VID_KU  IN (0,1,2) ";
            if (_CODE_TYPE_RR == "04")
                Sql = Sql + "    AND KI.ID_VID_KU = 3 ";
            Sql += " UNION ALL ";
            Sql += " SELECT RR.Code_RAZDEL AS RD,";
            Sql += "        RR.Code_STATIA AS ST,";
            Sql += "        RR.Code_VID    AS VR, ";
            // Negating the RR amounts turns the grouped sum into KU minus RR. For example, KU
            // 500.00 against RR rows of 300.00 and 250.00 gives -50.00 and fails.
            Sql += "       (-1 * RR.BA_YEAR1 ) as BA_S1 , ";
            Sql += "       (-1 * RR.BA_YEAR2 ) as BA_S2 , ";
            Sql += "       (-1 * RR.BA_YEAR3 ) as BA_S3   ";
            Sql += " FROM   RR_ROW_BA  RR, RR_INFO RI ";
            Sql += " WHERE RR.ID_RR =RI.ID_RR  ";
            Sql += "   AND ((RI.ID_STATUS in (2,3,4) ";
            // This clause closes the parenthesis opened with the status test. For a type other
            // than "01", "03", "04" or "05" nothing closes it and the query cannot be parsed, so
            // _CODE_TYPE_RR must hold one of these values.
            if (_CODE_TYPE_RR == "01")
                Sql += "   AND  RI.CODE_TYPE_RR IN ('01','03')) ";
            if (_CODE_TYPE_RR == "03")
                Sql += "   AND  RI.CODE_TYPE_RR IN ('01','03')) ";
            if (_CODE_TYPE_RR == "04")
                Sql += "   AND  RI.CODE_TYPE_RR = '04') ";
            if (_CODE_TYPE_RR == "05")
                Sql += "   AND  RI.CODE_TYPE_RR = '05') ";
            // The current record is added through OR, so its rows count even when its status or
            // type falls outside the filter.
            Sql += "   OR  (  RI.ID_RR = " + _ID_RR + ")";
            Sql += " )) AS  R  ";
            Sql += " GROUP BY R.RD,R.ST,R.VR ";

            _Code_return = 0;
            OleDbCommand Command1 = new OleDbCommand(Sql, FStart.Gds._OleCon2007);
            using (Command1)
            {
                MyDataReader4 = Command1.ExecuteReader();

                while (MyDataReader4.Read())
                {
                    if (Math.Round(Convert.ToDecimal(MyDataReader4["BA_SUMM1"]), 2) < 0 || Math.Round(Convert.ToDecimal(MyDataReader4["BA_SUMM2"]), 2) < 0 || Math.Round(Convert.ToDecimal(MyDataReader4["BA_SUMM3"]), 2) < 0)
                    {
                        _CODE_RAZDEL = MyDataReader4["RD"].ToString();
                        _CODE_STATIA = MyDataReader4["st"].ToString();
                        _CODE_VID = MyDataReader4["vr"].ToString();
                        _Code_return = -1;
                    }
                }
                MyDataReader4.Close();
            }
        }
        /// <summary>
        /// Same comparison as TestKUBa with a narrower RR side. Records of status 4 count in full,
        /// records of status 2 or 3 count only their rows with a positive BA_YEAR1, and the rows of
        /// _ID_RR always count.
        /// </summary>
        public void TestKUBa1()
        {
            string Sql;
            OleDbDataReader MyDataReader4;

            Sql = " SELECT R.RD, R.ST, R.VR, ";
            Sql += " SUM(R.BA_S1) AS  BA_SUMM1, ";
            Sql += " SUM(R.BA_S2) AS  BA_SUMM2, ";
            Sql += " SUM(R.BA_S3) AS  BA_SUMM3  ";
            Sql += " FROM ( ";
            Sql += " SELECT KR.Code_RAZDEL AS RD,";
            Sql += "        KR.Code_STATIA AS ST, ";
            Sql += "        KR.Code_VID    AS VR, ";
            Sql += "        KR.BA_YEAR1 as BA_S1, ";
            Sql += "        KR.BA_YEAR2 as BA_S2,";
            Sql += "        KR.BA_YEAR3 as BA_S3 ";
            Sql += " FROM KU_INFO     AS KI, ";
            Sql += "      KU_ROW_BA   AS KR ";
            Sql += " Where  KR.ID_KU = KI.ID_KU ";
            if (_CODE_TYPE_RR == "01")
                Sql = Sql + "    AND KI.ID_VID_KU  IN (0,1,2) ";
            if (_CODE_TYPE_RR == "03")
                Sql = Sql + "    AND KI.ID_VID_KU  IN (0,1,2) ";
            if (_CODE_TYPE_RR == "04")
                Sql = Sql + "    AND KI.ID_VID_KU = 3 ";
            Sql += " UNION ALL ";
            Sql += " SELECT RR.Code_RAZDEL AS RD,";
            Sql += "        RR.Code_STATIA AS ST,";
            Sql += "        RR.Code_VID    AS VR, ";
            Sql += "       (-1 * RR.BA_YEAR1 ) as BA_S1 , ";
            Sql += "       (-1 * RR.BA_YEAR2 ) as BA_S2 , ";
            Sql += "       (-1 * RR.BA_YEAR3 ) as BA_S3   ";
            Sql += " FROM   RR_ROW_BA  RR, RR_INFO RI ";
            Sql += " WHERE RR.ID_RR =RI.ID_RR AND ( ";
            if (_CODE_TYPE_RR == "01" || _CODE_TYPE_RR == "03")
                Sql += "   (RI.CODE_TYPE_RR IN ('01','03') AND ";
            if (_CODE_TYPE_RR == "04")
                Sql += "   (RI.CODE_TYPE_RR = '04' AND ";
            if (_CODE_TYPE_RR == "05")
                Sql += "   (RI.CODE_TYPE_RR = '05' AND ";
            // Only BA_YEAR1 is tested, so in status 2 or 3 a row whose first year is 0 or below is
            // skipped for all three years. For example, a status-3 row of -40.00 does not add
            // 40.00 back to its group, while the same row in status 4 would.
            Sql += " ((RI.ID_STATUS = 4) OR (RI.ID_STATUS IN (2,3) AND RR.BA_YEAR1 > 0))) ";
            Sql += "   OR  (  RI.ID_RR = " + _ID_RR + ")";
            Sql += " )) AS  R  ";
            Sql += " GROUP BY R.RD,R.ST,R.VR ";

            _Code_return = 0;
            OleDbCommand Command1 = new OleDbCommand(Sql, FStart.Gds._OleCon2007);
            using (Command1)
            {
                MyDataReader4 = Command1.ExecuteReader();

                while (MyDataReader4.Read())
                {
                    if (Math.Round(Convert.ToDecimal(MyDataReader4["BA_SUMM1"]), 2) < 0 || Math.Round(Convert.ToDecimal(MyDataReader4["BA_SUMM2"]), 2) < 0 || Math.Round(Convert.ToDecimal(MyDataReader4["BA_SUMM3"]), 2) < 0)
                    {
                        _CODE_RAZDEL = MyDataReader4["RD"].ToString();
                        _CODE_STATIA = MyDataReader4["st"].ToString();
                        _CODE_VID = MyDataReader4["vr"].ToString();
                        _Code_return = -1;
                    }
                }
                MyDataReader4.Close();
            }
        }
        /// <summary>
        /// LBO counterpart of TestKUBa. It compares KU_ROW_LBO with RR_ROW_LBO under the same type
        /// and status rules and the same three-code grouping.
        /// </summary>
        public void TestKULbo()
        {
            string Sql;
            OleDbDataReader MyDataReader4;

            Sql = " SELECT R.RD, R.ST, R.VR,";
            Sql += " SUM(R.LBO_S1) AS  LBO_SUMM1, ";
            Sql += " SUM(R.LBO_S2) AS  LBO_SUMM2, ";
            Sql += " SUM(R.LBO_S3) AS  LBO_SUMM3  ";
            Sql += " FROM ( ";
            Sql += " SELECT KR.Code_RAZDEL AS RD,";
            Sql += "        KR.Code_STATIA AS ST, ";
            Sql += "        KR.Code_VID    AS VR, ";
            Sql += "        KR.LBO_YEAR1 as LBO_S1, ";
            Sql += "        KR.LBO_YEAR2 as LBO_S2,";
            Sql += "        KR.LBO_YEAR3 as LBO_S3 ";
            Sql += " FROM KU_INFO     AS KI, ";
            Sql += "      KU_ROW_LBO   AS KR ";
            Sql += " Where  KR.ID_KU = KI.ID_KU ";
            if (_CODE_TYPE_RR == "01")
                Sql = Sql + "    AND KI.ID_VID_KU  IN (0,1,2) ";
            if (_CODE_TYPE_RR == "03")
                Sql = Sql + "    AND KI.ID_VID_KU  IN (0,1,2) ";
            if (_CODE_TYPE_RR == "04")
                Sql = Sql + "    AND KI.ID_VID_KU = 3 ";
            Sql += " UNION ALL ";
            Sql += " SELECT RR.Code_RAZDEL AS RD,";
            Sql += "        RR.Code_STATIA AS ST,";
            Sql += "        RR.Code_VID    AS VR, ";
            Sql += "       (-1 * RR.LBO_YEAR1 ) as LBO_S1 , ";
            Sql += "       (-1 * RR.LBO_YEAR2 ) as LBO_S2 , ";
            Sql += "       (-1 * RR.LBO_YEAR3 ) as LBO_S3   ";
            Sql += " FROM   RR_ROW_LBO  RR, RR_INFO RI ";
            Sql += " WHERE RR.ID_RR =RI.ID_RR  ";
            Sql += "   AND ((RI.ID_STATUS in (2,3,4) ";
            if (_CODE_TYPE_RR == "01")
                Sql += "   AND  RI.CODE_TYPE_RR IN ('01','03')) ";
            if (_CODE_TYPE_RR == "03")
                Sql += "   AND  RI.CODE_TYPE_RR IN ('01','03')) ";
            if (_CODE_TYPE_RR == "04")
                Sql += "   AND  RI.CODE_TYPE_RR = '04') ";
            if (_CODE_TYPE_RR == "05")
                Sql += "   AND  RI.CODE_TYPE_RR = '05') ";
            // Here the extra closing parenthesis sits on the OR line instead of the AS R line,
            // which gives the same nesting as in TestKUBa.
            Sql += "   OR  (  RI.ID_RR = " + _ID_RR + "))";
            Sql += " ) AS  R  ";
            Sql += " GROUP BY R.RD,R.ST,R.VR ";

            _Code_return = 0;
            OleDbCommand Command1 = new OleDbCommand(Sql, FStart.Gds._OleCon2007);
            using (Command1)
            {
                MyDataReader4 = Command1.ExecuteReader();

                while (MyDataReader4.Read())
                {
                    if (Math.Round(Convert.ToDecimal(MyDataReader4["LBO_SUMM1"]), 2) < 0 || Math.Round(Convert.ToDecimal(MyDataReader4["LBO_SUMM2"]), 2) < 0 || Math.Round(Convert.ToDecimal(MyDataReader4["LBO_SUMM3"]), 2) < 0)
                    {
                        _CODE_RAZDEL = MyDataReader4["RD"].ToString();
                        _CODE_STATIA = MyDataReader4["st"].ToString();
                        _CODE_VID = MyDataReader4["vr"].ToString();
                        _Code_return = -1;
                    }
                }
                MyDataReader4.Close();
            }
        }
        /// <summary>
        /// LBO counterpart of TestKUBa1. Status 4 rows always count, status 2 and 3 rows count only
        /// when LBO_YEAR1 is positive, and the rows of _ID_RR always count.
        /// </summary>
        public void TestKULbo1()
        {
            string Sql;
            OleDbDataReader MyDataReader4;

            Sql = " SELECT R.RD, R.ST, R.VR,";
            Sql += " SUM(R.LBO_S1) AS  LBO_SUMM1, ";
            Sql += " SUM(R.LBO_S2) AS  LBO_SUMM2, ";
            Sql += " SUM(R.LBO_S3) AS  LBO_SUMM3  ";
            Sql += " FROM ( ";
            Sql += " SELECT KR.Code_RAZDEL AS RD,";
            Sql += "        KR.Code_STATIA AS ST, ";
            Sql += "        KR.Code_VID    AS VR, ";
            Sql += "        KR.LBO_YEAR1 as LBO_S1, ";
            Sql += "        KR.LBO_YEAR2 as LBO_S2,";
            Sql += "        KR.LBO_YEAR3 as LBO_S3 ";
            Sql += " FROM KU_INFO     AS KI, ";
            Sql += "      KU_ROW_LBO   AS KR ";
            Sql += " Where  KR.ID_KU = KI.ID_KU ";
            if (_CODE_TYPE_RR == "01")
                Sql = Sql + "    AND KI.ID_VID_KU  IN (0,1,2) ";
            if (_CODE_TYPE_RR == "03")
                Sql = Sql + "    AND KI.ID_VID_KU  IN (0,1,2) ";
            if (_CODE_TYPE_RR == "04")
                Sql = Sql + "    AND KI.ID_VID_KU = 3 ";
            Sql += " UNION ALL ";
            Sql += " SELECT RR.Code_RAZDEL AS RD,";
            Sql += "        RR.Code_STATIA AS ST,";
            Sql += "        RR.Code_VID    AS VR, ";
            Sql += "       (-1 * RR.LBO_YEAR1 ) as LBO_S1 , ";
            Sql += "       (-1 * RR.LBO_YEAR2 ) as LBO_S2 , ";
            Sql += "       (-1 * RR.LBO_YEAR3 ) as LBO_S3   ";
            Sql += " FROM   RR_ROW_LBO  RR, RR_INFO RI ";
            Sql += " WHERE RR.ID_RR =RI.ID_RR AND ( ";
            if (_CODE_TYPE_RR == "01" || _CODE_TYPE_RR == "03")
                Sql += "   (RI.CODE_TYPE_RR IN ('01','03') AND ";
            if (_CODE_TYPE_RR == "04")
                Sql += "   (RI.CODE_TYPE_RR = '04' AND ";
            if (_CODE_TYPE_RR == "05")
                Sql += "   (RI.CODE_TYPE_RR = '05' AND ";
            Sql += " ((RI.ID_STATUS = 4) OR (RI.ID_STATUS IN (2,3) AND RR.LBO_YEAR1 > 0))) ";
            Sql += "   OR  (  RI.ID_RR = " + _ID_RR + ")";
            Sql += " )) AS  R  ";
            Sql += " GROUP BY R.RD,R.ST,R.VR ";

            _Code_return = 0;
            OleDbCommand Command1 = new OleDbCommand(Sql, FStart.Gds._OleCon2007);
            using (Command1)
            {
                MyDataReader4 = Command1.ExecuteReader();

                while (MyDataReader4.Read())
                {
                    if (Math.Round(Convert.ToDecimal(MyDataReader4["LBO_SUMM1"]), 2) < 0 || Math.Round(Convert.ToDecimal(MyDataReader4["LBO_SUMM2"]), 2) < 0 || Math.Round(Convert.ToDecimal(MyDataReader4["LBO_SUMM3"]), 2) < 0)
                    {
                        _CODE_RAZDEL = MyDataReader4["RD"].ToString();
                        _CODE_STATIA = MyDataReader4["st"].ToString();
                        _CODE_VID = MyDataReader4["vr"].ToString();
                        _Code_return = -1;
                    }
                }
                MyDataReader4.Close();
            }
        }
        /// <summary>
        /// Расчет с учетом KOSGU
        /// </summary>
        public void TestKULboFull()
        {            
            //выбираем все коды КОСГУ с указанием головного кода  
            Hashtable HT = new Hashtable();
            // The whole SPR_KOSGU table is loaded into HT, keyed by CODE_KOSGU, so a code can be
            // walked to its head through CODE_KOSGU_H. An extra entry "900" with an empty head is
            // added after the table rows. A duplicate code, including a table row with code "900",
            // makes Hashtable.Add throw ArgumentException. An empty table sets -2 and ends the
            // check.
            List<TKOSGU> ltCodeKosgu = new List<TKOSGU>();
            string Sql = "SELECT * FROM SPR_KOSGU";
            _Code_return = 0;

            OleDbDataReader MyDataReader1;
            using (OleDbCommand CommandKosgu = new OleDbCommand(Sql, FStart.Gds._OleCon2007))
            {
                MyDataReader1 = CommandKosgu.ExecuteReader();
                if (MyDataReader1.HasRows)
                {
                    while (MyDataReader1.Read())
                    {
                        TKOSGU ltmp = new TKOSGU();
                        ltmp.CODE_KOSGU = MyDataReader1["CODE_KOSGU"].ToString();
                        ltmp.CODE_KOSGU_H = MyDataReader1["CODE_KOSGU_H"].ToString();
                        ltmp.SIGN_TERM = MyDataReader1["SIGN_TERM"].ToString();
                        HT.Add(ltmp.CODE_KOSGU, ltmp);
                        ltCodeKosgu.Add(ltmp);
                    }
                    TKOSGU ltmp1 = new TKOSGU();
                    ltmp1.CODE_KOSGU = "900";
                    ltmp1.CODE_KOSGU_H = "";
                    ltmp1.SIGN_TERM = "";
                    HT.Add(ltmp1.CODE_KOSGU, ltmp1);
                    ltCodeKosgu.Add(ltmp1);
                    MyDataReader1.Close();
                }
                else
                {
                    _Code_return = -2;
                    return; //обработка ошибки
                }
            }

            // RR side of the comparison. LBO amounts are summed per CODE_RAZDEL, CODE_STATIA,
            // CODE_VID and CODE_KOSGU over records of status 2, 3 or 4 in the type group of
            // _CODE_TYPE_RR, plus the rows of _ID_RR.
            Sql = " SELECT RR.Code_RAZDEL AS RD,";
            Sql += "        RR.Code_STATIA AS ST,";
            Sql += "        RR.Code_VID    AS VR, ";
            Sql += "        RR.Code_KOSGU  AS KOSGU, ";
            Sql += "       SUM(RR.LBO_YEAR1) as LBO_YEAR1 , ";
            Sql += "       SUM(RR.LBO_YEAR2) as LBO_YEAR2 , ";
            Sql += "       SUM(RR.LBO_YEAR3) as LBO_YEAR3   ";
            Sql += " FROM   RR_ROW_LBO  RR, RR_INFO RI ";
            Sql += " WHERE RR.ID_RR =RI.ID_RR  ";
            Sql += "   AND ((RI.ID_STATUS in (2,3,4) ";
            if (_CODE_TYPE_RR == "01" || _CODE_TYPE_RR == "03")
                Sql += "   AND  RI.CODE_TYPE_RR IN ('01', '03')) ";
            if (_CODE_TYPE_RR == "04")
                Sql += "   AND  RI.CODE_TYPE_RR = '04') ";
            if (_CODE_TYPE_RR == "05")
                Sql += "   AND  RI.CODE_TYPE_RR = '05') ";
            Sql += "   OR  (  RI.ID_RR = " + _ID_RR + "))";
            Sql += " GROUP BY RR.Code_RAZDEL, RR.Code_STATIA, RR.Code_VID, RR.Code_KOSGU ";
            //идем по строкам ПРРАС, помечаем КОСГУ, которым нужен перерасчет        
            OleDbCommand Command1 = new OleDbCommand(Sql, FStart.Gds._OleCon2007);
            OleDbDataReader MyDataReader4 = Command1.ExecuteReader();
            if (MyDataReader4.HasRows)
            { //есть расчитываемые строки по КОСГУ
                List<TRRRows> ltRRRows; //массив для расчитываемых строк
                ltRRRows = new List<TRRRows>();
                // Each RR group adds its own row to ltRRRows when no row with the same four codes
                // exists yet, then rolls its amounts up the head chain. Every head gets its own
                // row, created on first use and increased afterwards. For example, with code C
                // under head P and P having no head, group C of 100.00 yields C = 100.00 and P =
                // 100.00; a later group D of 40.00, also under P, raises P to 140.00.
                while (MyDataReader4.Read())
                {                    
                    if (IsBKinUtochRsp(MyDataReader4["RD"].ToString(), MyDataReader4["ST"].ToString(), MyDataReader4["VR"].ToString(), MyDataReader4["KOSGU"].ToString(), ltRRRows) == -1)
                    { //по строке нет расчитываемых строк 
                        TRRRows tmp = new TRRRows();
                        tmp.CODE_KOSGU = MyDataReader4["KOSGU"].ToString();
                        tmp.CODE_RAZDEL = MyDataReader4["RD"].ToString();
                        tmp.CODE_STATIA = MyDataReader4["ST"].ToString();
                        tmp.CODE_VID = MyDataReader4["VR"].ToString();
                        tmp.SUM_YEAR1 = Convert.ToDecimal(MyDataReader4["LBO_YEAR1"]);
                        tmp.SUM_YEAR2 = Convert.ToDecimal(MyDataReader4["LBO_YEAR2"]);
                        tmp.SUM_YEAR3 = Convert.ToDecimal(MyDataReader4["LBO_YEAR3"]);
                        ltRRRows.Add(tmp);
                    }
                    // Every code read here, and every head reached from it, must be a key of HT. A
                    // missing key makes the Hashtable indexer return null, and reading
                    // CODE_KOSGU_H then throws NullReferenceException. The walk ends only at an
                    // entry whose head code is empty.
                    TKOSGU t = (TKOSGU)HT[MyDataReader4["KOSGU"].ToString()];
                    string KosguH = t.CODE_KOSGU_H;
                    while (KosguH != "")
                    { //расчитываем все директивы по головам
                        int idIsKosguH;
                        idIsKosguH = IsBKinUtochRsp(MyDataReader4["RD"].ToString(), MyDataReader4["ST"].ToString(), MyDataReader4["VR"].ToString(), KosguH, ltRRRows);
                        if (idIsKosguH != -1)
                        { //по главной строке уже есть расчитываемая
                            ltRRRows[idIsKosguH].SUM_YEAR1 += Convert.ToDecimal(MyDataReader4["LBO_YEAR1"]);
                            ltRRRows[idIsKosguH].SUM_YEAR2 += Convert.ToDecimal(MyDataReader4["LBO_YEAR2"]);
                            ltRRRows[idIsKosguH].SUM_YEAR3 += Convert.ToDecimal(MyDataReader4["LBO_YEAR3"]);
                        }
                        else
                        { //по главной строке нет расчитываемой
                            TRRRows tmp = new TRRRows();
                            tmp.CODE_KOSGU = KosguH;
                            tmp.CODE_RAZDEL = MyDataReader4["RD"].ToString();
                            tmp.CODE_STATIA = MyDataReader4["ST"].ToString();
                            tmp.CODE_VID = MyDataReader4["VR"].ToString();
                            tmp.SUM_YEAR1 = Convert.ToDecimal(MyDataReader4["LBO_YEAR1"]);
                            tmp.SUM_YEAR2 = Convert.ToDecimal(MyDataReader4["LBO_YEAR2"]);
                            tmp.SUM_YEAR3 = Convert.ToDecimal(MyDataReader4["LBO_YEAR3"]);
                            ltRRRows.Add(tmp);
                        }
                        t = (TKOSGU)HT[KosguH];
                        KosguH = t.CODE_KOSGU_H;
                    }
                }
                MyDataReader4.Close();

                //идем по строкам по утсановленным кодам в углубленном расчете
                //вычитаем из расчитываемых строк данные по строкам по кодам ПРРАС
                string Sql1 = " SELECT KR.Code_RAZDEL AS RD,";
                // KU side of the comparison: LBO amounts of KU rows summed per the same four
                // codes, narrowed by ID_VID_KU as in TestKULbo.
                Sql1 += "        KR.Code_STATIA AS ST, ";
                Sql1 += "        KR.Code_VID    AS VR, ";
                Sql1 += "        KR.Code_KOSGU    AS KOSGU, ";
                Sql1 += "        SUM(KR.LBO_YEAR1) as LBO_YEAR1, ";
                Sql1 += "        SUM(KR.LBO_YEAR2) as LBO_YEAR2,";
                Sql1 += "        SUM(KR.LBO_YEAR3) as LBO_YEAR3 ";
                Sql1 += " FROM KU_INFO     AS KI, ";
                Sql1 += "      KU_ROW_LBO   AS KR ";
                Sql1 += " Where  KR.ID_KU = KI.ID_KU ";
                if (_CODE_TYPE_RR == "01")
                    Sql1 += "    AND KI.ID_VID_KU  IN (0,1,2) ";
                if (_CODE_TYPE_RR == "03")
                    Sql1 += "    AND KI.ID_VID_KU  IN (0,1,2) ";
                if (_CODE_TYPE_RR == "04")
                    Sql1 += "    AND KI.ID_VID_KU = 3 ";
                Sql1 += "GROUP BY KR.Code_RAZDEL, KR.Code_STATIA, KR.Code_VID, KR.Code_KOSGU";
                OleDbCommand Command2 = new OleDbCommand(Sql1, FStart.Gds._OleCon2007);
                OleDbDataReader MyDataReader5 = Command2.ExecuteReader();
                List<TRRRows> ltRRRows1; //массив излишков расчитываемых строк
                ltRRRows1 = new List<TRRRows>();
                if (MyDataReader5.HasRows)
                {  //по строкам есть утчочняемые строки строки
                    while (MyDataReader5.Read())
                    {
                        int k = 0;
                        // Each KU group is subtracted from every ltRRRows row with the same four
                        // codes, and a marker with those codes is added to ltRRRows1. After this
                        // loop, a matched row holds RR total minus KU total; for example, P =
                        // 140.00 - 120.00 = 20.00.
                        while (k <= ltRRRows.Count - 1)
                        {
                            TRRRows tmp = new TRRRows();
                            if (ltRRRows[k].CODE_RAZDEL == MyDataReader5["RD"].ToString() &&
                                ltRRRows[k].CODE_STATIA == MyDataReader5["ST"].ToString() &&
                                ltRRRows[k].CODE_VID == MyDataReader5["VR"].ToString() &&
                                ltRRRows[k].CODE_KOSGU == MyDataReader5["KOSGU"].ToString())
                            {
                                ltRRRows[k].SUM_YEAR1 -= Convert.ToDecimal(MyDataReader5["LBO_YEAR1"]);
                                ltRRRows[k].SUM_YEAR2 -= Convert.ToDecimal(MyDataReader5["LBO_YEAR2"]);
                                ltRRRows[k].SUM_YEAR3 -= Convert.ToDecimal(MyDataReader5["LBO_YEAR3"]);
                                tmp.CODE_RAZDEL = MyDataReader5["RD"].ToString();
                                tmp.CODE_STATIA = MyDataReader5["ST"].ToString();
                                tmp.CODE_VID = MyDataReader5["VR"].ToString();
                                tmp.CODE_KOSGU = MyDataReader5["KOSGU"].ToString();
                                ltRRRows1.Add(tmp);
                            }
                            k++;
                        }
                    }
                }
                MyDataReader5.Close();
                int n;
                // When RR rows exist but no KU group matched any of them, the check ends with -3
                // and names no group.
                if (ltRRRows.Count > 0 && ltRRRows1.Count == 0)
                {
                    _Code_return = -3; //обработка ошибки
                    return;
                }
                n = 0;
                // Rows without a marker in ltRRRows1 are dropped, so only codes that have KU
                // amounts are judged. n advances only when a row is kept, because RemoveAt shifts
                // the next row into position n.
                while (n < ltRRRows.Count)
                { //удаляем из расчитываемых строк, которых не осталось или нет в углубленном расчете
                    var qu = ltRRRows1.Where(_bk => _bk.CODE_RAZDEL == ltRRRows[n].CODE_RAZDEL &&
                                                    _bk.CODE_STATIA == ltRRRows[n].CODE_STATIA &&
                                                    _bk.CODE_VID == ltRRRows[n].CODE_VID &&
                                                    _bk.CODE_KOSGU == ltRRRows[n].CODE_KOSGU);
                    if (qu.Count() > 0)
                    { //наденм еще в расчитываемых
                        n++;
                    }
                    else
                    {
                        ltRRRows.RemoveAt(n);
                    }
                }

                // A remaining row whose rounded amount for any year is above zero means RR takes
                // more than KU provides, so its codes are copied out and -1 is set. The loop
                // continues, leaving the last such row in the fields; with P at 20.00 from the
                // example, P is reported.
                foreach (TRRRows r1 in ltRRRows)
                {
                    if ((Math.Round(r1.SUM_YEAR1, 2) > 0) || (Math.Round(r1.SUM_YEAR2, 2) > 0) || (Math.Round(r1.SUM_YEAR3, 2) > 0))
                    {
                        _CODE_RAZDEL = r1.CODE_RAZDEL;
                        _CODE_STATIA = r1.CODE_STATIA;
                        _CODE_VID = r1.CODE_VID;
                        _CODE_KOSGU = r1.CODE_KOSGU;
                        _Code_return = -1;
                    }
                }
            }
            else 
            {
                // When there are no RR groups at all, nothing is compared and _Code_return stays
                // 0.
                MyDataReader4.Close();
            }
        }
        /// <summary>
        /// Same procedure as TestKULboFull except for the RR query, which follows the status rule
        /// of TestKULbo1. Status 4 rows always count, status 2 and 3 rows count only with a
        /// positive LBO_YEAR1, and the rows of _ID_RR always count. The results -1, -2 and -3 mean
        /// the same as there.
        /// </summary>
        public void TestKULboFull1()
        {
            //выбираем все коды КОСГУ с указанием головного кода            
            Hashtable HT = new Hashtable();
            List<TKOSGU> ltCodeKosgu = new List<TKOSGU>();
            string Sql = "SELECT * FROM SPR_KOSGU";
            _Code_return = 0;

            OleDbDataReader MyDataReader1;
            using (OleDbCommand CommandKosgu = new OleDbCommand(Sql, FStart.Gds._OleCon2007))
            {
                MyDataReader1 = CommandKosgu.ExecuteReader();
                if (MyDataReader1.HasRows)
                {
                    while (MyDataReader1.Read())
                    {
                        TKOSGU ltmp = new TKOSGU();
                        ltmp.CODE_KOSGU = MyDataReader1["CODE_KOSGU"].ToString();
                        ltmp.CODE_KOSGU_H = MyDataReader1["CODE_KOSGU_H"].ToString();
                        ltmp.SIGN_TERM = MyDataReader1["SIGN_TERM"].ToString();
                        HT.Add(ltmp.CODE_KOSGU, ltmp);
                        ltCodeKosgu.Add(ltmp);
                    }
                    TKOSGU ltmp1 = new TKOSGU();
                    ltmp1.CODE_KOSGU = "900";
                    ltmp1.CODE_KOSGU_H = "";
                    ltmp1.SIGN_TERM = "";
                    HT.Add(ltmp1.CODE_KOSGU, ltmp1);
                    ltCodeKosgu.Add(ltmp1);
                    MyDataReader1.Close();
                }
                else
                {
                    _Code_return = -2;
                    return; //обработка ошибки
                }
            }

            Sql = " SELECT RR.Code_RAZDEL AS RD,";
            Sql += "        RR.Code_STATIA AS ST,";
            Sql += "        RR.Code_VID    AS VR, ";
            Sql += "        RR.Code_KOSGU  AS KOSGU, ";
            Sql += "       SUM(RR.LBO_YEAR1) as LBO_YEAR1 , ";
            Sql += "       SUM(RR.LBO_YEAR2) as LBO_YEAR2 , ";
            Sql += "       SUM(RR.LBO_YEAR3) as LBO_YEAR3   ";
            Sql += " FROM   RR_ROW_LBO  RR, RR_INFO RI ";
            Sql += " WHERE RR.ID_RR =RI.ID_RR AND ( ";
            if (_CODE_TYPE_RR == "01" || _CODE_TYPE_RR == "03")
                Sql += "   (RI.CODE_TYPE_RR IN ('01','03') AND ";
            if (_CODE_TYPE_RR == "04")
                Sql += "   (RI.CODE_TYPE_RR = '04' AND ";
            if (_CODE_TYPE_RR == "05")
                Sql += "   (RI.CODE_TYPE_RR = '05' AND ";
            // Only LBO_YEAR1 is tested, so a status 2 or 3 row with a zero or negative first year
            // is left out even if its later years are positive. Such rows never enter the head
            // roll-up below.
            Sql += " ((RI.ID_STATUS = 4) OR (RI.ID_STATUS IN (2,3) AND RR.LBO_YEAR1 > 0))) ";

            Sql += "   OR  (  RI.ID_RR = " + _ID_RR + "))";
            Sql += " GROUP BY RR.Code_RAZDEL, RR.Code_STATIA, RR.Code_VID, RR.Code_KOSGU ";
            //идем по строкам ПРРАС, помечаем КОСГУ, которым нужен перерасчет        
            OleDbCommand Command1 = new OleDbCommand(Sql, FStart.Gds._OleCon2007);
            OleDbDataReader MyDataReader4 = Command1.ExecuteReader();
            if (MyDataReader4.HasRows)
            { //есть расчитываемые строки по КОСГУ
                List<TRRRows> ltRRRows; //массив для расчитываемых строк
                ltRRRows = new List<TRRRows>();
                while (MyDataReader4.Read())
                {
                    if (IsBKinUtochRsp(MyDataReader4["RD"].ToString(), MyDataReader4["ST"].ToString(), MyDataReader4["VR"].ToString(), MyDataReader4["KOSGU"].ToString(), ltRRRows) == -1)
                    { //по строке нет расчитываемых строк 
                        TRRRows tmp = new TRRRows();
                        tmp.CODE_KOSGU = MyDataReader4["KOSGU"].ToString();
                        tmp.CODE_RAZDEL = MyDataReader4["RD"].ToString();
                        tmp.CODE_STATIA = MyDataReader4["ST"].ToString();
                        tmp.CODE_VID = MyDataReader4["VR"].ToString();
                        tmp.SUM_YEAR1 = Convert.ToDecimal(MyDataReader4["LBO_YEAR1"]);
                        tmp.SUM_YEAR2 = Convert.ToDecimal(MyDataReader4["LBO_YEAR2"]);
                        tmp.SUM_YEAR3 = Convert.ToDecimal(MyDataReader4["LBO_YEAR3"]);
                        ltRRRows.Add(tmp);
                    }
                    TKOSGU t = (TKOSGU)HT[MyDataReader4["KOSGU"].ToString()];
                    string KosguH = t.CODE_KOSGU_H;
                    while (KosguH != "")
                    { //расчитываем все директивы по головам
                        int idIsKosguH;
                        idIsKosguH = IsBKinUtochRsp(MyDataReader4["RD"].ToString(), MyDataReader4["ST"].ToString(), MyDataReader4["VR"].ToString(), KosguH, ltRRRows);
                        if (idIsKosguH != -1)
                        { //по главной строке уже есть расчитываемая
                            ltRRRows[idIsKosguH].SUM_YEAR1 += Convert.ToDecimal(MyDataReader4["LBO_YEAR1"]);
                            ltRRRows[idIsKosguH].SUM_YEAR2 += Convert.ToDecimal(MyDataReader4["LBO_YEAR2"]);
                            ltRRRows[idIsKosguH].SUM_YEAR3 += Convert.ToDecimal(MyDataReader4["LBO_YEAR3"]);
                        }
                        else
                        { //по главной строке нет расчитываемой
                            TRRRows tmp = new TRRRows();
                            tmp.CODE_KOSGU = KosguH;
                            tmp.CODE_RAZDEL = MyDataReader4["RD"].ToString();
                            tmp.CODE_STATIA = MyDataReader4["ST"].ToString();
                            tmp.CODE_VID = MyDataReader4["VR"].ToString();
                            tmp.SUM_YEAR1 = Convert.ToDecimal(MyDataReader4["LBO_YEAR1"]);
                            tmp.SUM_YEAR2 = Convert.ToDecimal(MyDataReader4["LBO_YEAR2"]);
                            tmp.SUM_YEAR3 = Convert.ToDecimal(MyDataReader4["LBO_YEAR3"]);
                            ltRRRows.Add(tmp);
                        }
                        t = (TKOSGU)HT[KosguH];
                        KosguH = t.CODE_KOSGU_H;
                    }
                }
                MyDataReader4.Close();

                //идем по строкам по утановленным кодам в углубленном расчете
                //вычитаем из расчитываемых строк данные по строкам по кодам ПРРАС
                string Sql1 = " SELECT KR.Code_RAZDEL AS RD,";
                Sql1 += "        KR.Code_STATIA AS ST, ";
                Sql1 += "        KR.Code_VID    AS VR, ";
                Sql1 += "        KR.Code_KOSGU    AS KOSGU, ";
                Sql1 += "        SUM(KR.LBO_YEAR1) as LBO_YEAR1, ";
                Sql1 += "        SUM(KR.LBO_YEAR2) as LBO_YEAR2,";
                Sql1 += "        SUM(KR.LBO_YEAR3) as LBO_YEAR3 ";
                Sql1 += " FROM KU_INFO     AS KI, ";
                Sql1 += "      KU_ROW_LBO   AS KR ";
                Sql1 += " Where  KR.ID_KU = KI.ID_KU ";
                if (_CODE_TYPE_RR == "01")
                    Sql1 += "    AND KI.ID_VID_KU  IN (0,1,2) ";
                if (_CODE_TYPE_RR == "03")
                    Sql1 += "    AND KI.ID_VID_KU  IN (0,1,2) ";
                if (_CODE_TYPE_RR == "04")
                    Sql1 += "    AND KI.ID_VID_KU = 3 ";
                Sql1 += "GROUP BY KR.Code_RAZDEL, KR.Code_STATIA, KR.Code_VID, KR.Code_KOSGU";
                OleDbCommand Command2 = new OleDbCommand(Sql1, FStart.Gds._OleCon2007);
                OleDbDataReader MyDataReader5 = Command2.ExecuteReader();
                List<TRRRows> ltRRRows1; //массив излишков расчитываемых строк
                ltRRRows1 = new List<TRRRows>();
                if (MyDataReader5.HasRows)
                {  //по строкам есть утчочняемые строки строки
                    while (MyDataReader5.Read())
                    {
                        int k = 0;
                        while (k <= ltRRRows.Count - 1)
                        {
                            TRRRows tmp = new TRRRows();
                            if (ltRRRows[k].CODE_RAZDEL == MyDataReader5["RD"].ToString() &&
                                ltRRRows[k].CODE_STATIA == MyDataReader5["ST"].ToString() &&
                                ltRRRows[k].CODE_VID == MyDataReader5["VR"].ToString() &&
                                ltRRRows[k].CODE_KOSGU == MyDataReader5["KOSGU"].ToString())
                            {
                                ltRRRows[k].SUM_YEAR1 -= Convert.ToDecimal(MyDataReader5["LBO_YEAR1"]);
                                ltRRRows[k].SUM_YEAR2 -= Convert.ToDecimal(MyDataReader5["LBO_YEAR2"]);
                                ltRRRows[k].SUM_YEAR3 -= Convert.ToDecimal(MyDataReader5["LBO_YEAR3"]);
                                tmp.CODE_RAZDEL = MyDataReader5["RD"].ToString();
                                tmp.CODE_STATIA = MyDataReader5["ST"].ToString();
                                tmp.CODE_VID = MyDataReader5["VR"].ToString();
                                tmp.CODE_KOSGU = MyDataReader5["KOSGU"].ToString();
                                ltRRRows1.Add(tmp);
                            }
                            k++;
                        }
                    }
                }
                MyDataReader5.Close();
                int n;
                if (ltRRRows.Count > 0 && ltRRRows1.Count == 0)
                {
                    _Code_return = -3; //обработка ошибки
                    return;
                }
                n = 0;
                while (n < ltRRRows.Count)
                { //удаляем из расчитываемых строк, которых не осталось или нет в углубленном расчете
                    var qu = ltRRRows1.Where(_bk => _bk.CODE_RAZDEL == ltRRRows[n].CODE_RAZDEL &&
                                                    _bk.CODE_STATIA == ltRRRows[n].CODE_STATIA &&
                                                    _bk.CODE_VID == ltRRRows[n].CODE_VID &&
                                                    _bk.CODE_KOSGU == ltRRRows[n].CODE_KOSGU);
                    if (qu.Count() > 0)
                    { //наденм еще в расчитываемых
                        n++;
                    }
                    else
                    {
                        ltRRRows.RemoveAt(n);
                    }
                }

                foreach (TRRRows r1 in ltRRRows)
                {
                    if ((Math.Round(r1.SUM_YEAR1, 2) > 0) || (Math.Round(r1.SUM_YEAR2, 2) > 0) || (Math.Round(r1.SUM_YEAR3, 2) > 0))
                    {
                        _CODE_RAZDEL = r1.CODE_RAZDEL;
                        _CODE_STATIA = r1.CODE_STATIA;
                        _CODE_VID = r1.CODE_VID;
                        _CODE_KOSGU = r1.CODE_KOSGU;
                        _Code_return = -1;
                    }
                }
            }
            else 
            {
                MyDataReader4.Close();
            }
        }

        /// <summary>
        /// проверка - находилась ли КОСГУ в уточ расчете
        /// возвращает -1 если не находилась, >=0 - если находилась
        /// </summary>
        private int IsBKinUtochRsp(string _codeRazdel, string _codeStatia, string _codeVid, string _codeKOSGU, List<TRRRows> ltRR) {
            // Linear scan that compares all four codes with ordinal string equality and returns
            // the first matching index, or -1. Because callers add a row only after a -1, ltRRRows
            // never holds two rows with the same four codes.
            int tmpi;
            tmpi = 0;
            while (tmpi <= ltRR.Count() - 1)
            {
                if (ltRR[tmpi].CODE_RAZDEL == _codeRazdel && ltRR[tmpi].CODE_STATIA == _codeStatia && ltRR[tmpi].CODE_VID == _codeVid && ltRR[tmpi].CODE_KOSGU == _codeKOSGU)
                {
                    return tmpi;
                }
                tmpi++;
            }
            return -1;
        }

        /// <summary>
        /// Checks each distinct four-code group of the LBO rows of _ID_RR against the KOSGU levels
        /// already used on the account, through CheckBKinLastRR_LBO. The first group that gets -1
        /// is copied into the code fields and stops the loop. Other results, such as -2, do not
        /// stop it, and _Code_return ends with whatever the last call left.
        /// </summary>
        public void TestRRLboKOSGU()
        {
            String Sql;
            OleDbDataReader MyDataReader;
            //выбираем все РБ из вышестоящих документов
            //(с учетом ранее расчитанных БК доводов)
            Sql = " SELECT ROW.Code_RAZDEL AS RD,";
            Sql = Sql + "        ROW.Code_STATIA AS ST,";
            Sql = Sql + "        ROW.Code_VID AS VR, ";
            Sql = Sql + "        ROW.Code_KOSGU AS K ";
            Sql = Sql + " FROM   RR_ROW_LBO  ROW ";
            Sql = Sql + " WHERE ROW.ID_RR = " + _ID_RR;
            Sql = Sql + " GROUP BY ROW.Code_RAZDEL,ROW.Code_STATIA,ROW.Code_VID,ROW.Code_KOSGU ";
            
            _Code_return = 0;
            OleDbCommand Command1 = new OleDbCommand(Sql, FStart.Gds._OleCon2007);
            using (Command1)
            {
                MyDataReader = Command1.ExecuteReader();
                while (MyDataReader.Read())
                {
                    //проверяем наличие лимитов для БК РБ по цепочке вышестоящих документов
                    CheckBKinLastRR_LBO(_NUM_ACCOUNT_BP, MyDataReader["RD"].ToString(), MyDataReader["st"].ToString(), MyDataReader["vr"].ToString(), MyDataReader["k"].ToString());
                    if (_Code_return == -1)
                    {
                        _CODE_RAZDEL = MyDataReader["RD"].ToString();
                        _CODE_STATIA = MyDataReader["st"].ToString();
                        _CODE_VID = MyDataReader["vr"].ToString();
                        _CODE_KOSGU = MyDataReader["k"].ToString();
                        break;
                    }
                }
                MyDataReader.Close();
            }
        }

        /// <summary>
        /// проверяет наличие лимитов для головных БК трех видов расходов
        /// </summary>   
        private void CheckBKinLastRR_LBO(string _numAccount, string _codeRazdel, string _codeStatia, string _codeVid, string _codeKOSGU)
        {
            // Decides whether _codeKOSGU sits at a different level of the KOSGU tree than codes
            // already used for the same CODE_RAZDEL, CODE_STATIA and CODE_VID. Those codes come
            // from LBO rows of records with account _numAccount and status 2, 3 or 4. It sets -1
            // when a used code is a descendant of _codeKOSGU (found by CheckEachKOSGU) or one of
            // its heads. Using the very same code is not a conflict.
            String Sql;
            OleDbDataReader MyDataReader;
            //список кодов решений с основными параметрами РБ
            List<TRRRows> ltUTochRR;
            TRRRows trrRows;            
            IEnumerable<TRRRows> enUTochRR;
            string _KosguH; //переменная для указания головного КОСГУ            

            // Only the distinct code groups are collected, not amounts, because the check is about
            // which codes are in use.
            Sql = " SELECT ROW.CODE_RAZDEL, ROW.CODE_STATIA, ROW.CODE_VID, ROW.CODE_KOSGU ";
            Sql += " FROM RR_INFO AS INF, ";
            Sql += "      RR_ROW_LBO   AS ROW ";
            Sql += " Where ";
            Sql = Sql + "    INF.ID_RR=ROW.ID_RR  and INF.NUM_ACCOUNT_BP = ?";
            Sql += "    AND INF.ID_STATUS IN(2,3,4)";
            Sql += " GROUP BY ROW.CODE_RAZDEL, ROW.CODE_STATIA, ROW.CODE_VID, ROW.CODE_KOSGU ";
 
            OleDbCommand Command1 = new OleDbCommand(Sql, FStart.Gds._OleCon2007);
            Command1.Parameters.AddWithValue("?", _numAccount ?? "");
            MyDataReader = Command1.ExecuteReader();
            if (MyDataReader.HasRows)
            {
                //загрузка строк РБ во вспомогательный список             
                ltUTochRR = new List<TRRRows>();
                while (MyDataReader.Read())
                {
                    trrRows = new TRRRows();
                    trrRows.CODE_KOSGU = MyDataReader["CODE_KOSGU"].ToString();
                    trrRows.CODE_RAZDEL = MyDataReader["CODE_RAZDEL"].ToString();
                    trrRows.CODE_STATIA = MyDataReader["CODE_STATIA"].ToString();
                    trrRows.CODE_VID = MyDataReader["CODE_VID"].ToString();
                    ltUTochRR.Add(trrRows);
                }
                MyDataReader.Close();

                //проверяем наличие лимитов для БК РБ по цепочке вышестоящих документов   
                enUTochRR = ltUTochRR.Where(_bk => _bk.CODE_RAZDEL == _codeRazdel &&
                                            _bk.CODE_STATIA == _codeStatia &&
                                            _bk.CODE_VID == _codeVid);
                // Without any used row on the same three codes there is nothing to clash with, and
                // the result is 0. SPR_KOSGU is read only past this point.
                if (enUTochRR.Count() > 0)
                { //при наличии лимитов на указанную БК по режиму расходов - проверяем все коды его головы
                    //загрузка всех кодов КОСГУ из справочника, кодов головного КОСГУ и признаков детали/итога 
                    Sql = "SELECT * FROM SPR_KOSGU";
                    OleDbCommand Command2 = new OleDbCommand(Sql, FStart.Gds._OleCon2007);
                    MyDataReader = Command2.ExecuteReader();
                    if (MyDataReader.HasRows)
                    { //подготовка :массива из справочника для поиска глав КОСГУ и список для поиска "уточ" доводов для распределения лимитов
                        // The tree is rebuilt on every call, once per group of the caller, with
                        // the same extra entry "900" as in TestKULboFull.
                        Hashtable HT = new Hashtable();
                        List<TKOSGU> ltCodeKosgu = new List<TKOSGU>();
                        while (MyDataReader.Read())
                        {
                            TKOSGU ltmp = new TKOSGU();
                            ltmp.CODE_KOSGU = MyDataReader["CODE_KOSGU"].ToString();
                            ltmp.CODE_KOSGU_H = MyDataReader["CODE_KOSGU_H"].ToString();
                            ltmp.SIGN_TERM = MyDataReader["SIGN_TERM"].ToString();
                            HT.Add(ltmp.CODE_KOSGU, ltmp);
                            ltCodeKosgu.Add(ltmp);
                        }
                        TKOSGU ltmp1 = new TKOSGU();
                        ltmp1.CODE_KOSGU = "900";
                        ltmp1.CODE_KOSGU_H = "";
                        ltmp1.SIGN_TERM = "";
                        HT.Add(ltmp1.CODE_KOSGU, ltmp1);
                        ltCodeKosgu.Add(ltmp1);
                        MyDataReader.Close();

                        // Descendants are searched first, and the head chain is walked only when
                        // none was found. _Code_return is not reset on this path, so a value other
                        // than -1 from before the call survives when neither search finds a clash.
                        // TestRRLboKOSGU sets 0 before its loop.
                        CheckEachKOSGU(_codeRazdel, _codeStatia, _codeVid, _codeKOSGU, _codeKOSGU, ltCodeKosgu, ltUTochRR);
                        if (_Code_return != -1)
                        { //проверяем КОСГУ своей головы
                            // _codeKOSGU must be a key of HT; otherwise t is null and reading its
                            // head throws NullReferenceException.
                            TKOSGU t = (TKOSGU)HT[_codeKOSGU];
                            _KosguH = t.CODE_KOSGU_H;
                            // Example: the used rows hold code P and this record uses C, whose
                            // head is P. The walk from C reaches P, finds it in ltUTochRR and sets
                            // -1. If instead the used rows hold C and this record uses P,
                            // CheckEachKOSGU finds the child C. If both use C, neither search
                            // matches and the check passes.
                            while (_KosguH != "")
                            { //расчитываем все директивы по головам                
                                enUTochRR = ltUTochRR.Where(_bk => _bk.CODE_RAZDEL == _codeRazdel &&
                                                            _bk.CODE_STATIA == _codeStatia &&
                                                            _bk.CODE_VID == _codeVid &&
                                                            _bk.CODE_KOSGU == _KosguH);
                                if (enUTochRR.Count() > 0)
                                {
                                    foreach (TRRRows t1 in enUTochRR)
                                    {
                                        trrRows = t1;
                                        _Code_return = -1;
                                    }
                                }

                                t = (TKOSGU)HT[_KosguH];
                                _KosguH = t.CODE_KOSGU_H;
                            }
                        }
                    }
                    else //ошибка в таблице справочника КОСГУ
                        _Code_return = -2;
                }
                else
                    _Code_return = 0;
            }
            else 
            {
                MyDataReader.Close();
                _Code_return = 0;
            }
        }

        /// <summary>
        /// проверяет наличие лимитов для головных БК трех видов расходов для отдельного кода КОСГУ
        /// </summary>   
        private void CheckBKinLastRR_BA(string _numAccount, string _codeRazdel, string _codeStatia, string _codeVid, string _codeKOSGU)
        {
            // Twin of CheckBKinLastRR_LBO that reads RR_ROW_BA instead of RR_ROW_LBO. Results, the
            // "900" entry and the key requirement on HT are the same.
            string Sql;
            OleDbDataReader MyDataReader;
            //список кодов решений с основными параметрами РБ
            List<TRRRows> ltUTochRR;
            TRRRows trrRows;            
            IEnumerable<TRRRows> enUTochRR;
            string _KosguH; //переменная для указания головного КОСГУ            

            Sql = " SELECT ROW.CODE_RAZDEL, ROW.CODE_STATIA, ROW.CODE_VID, ROW.CODE_KOSGU ";
            Sql += " FROM RR_INFO AS INF, ";
            Sql += "      RR_ROW_BA   AS ROW ";
            Sql += " Where ";
            Sql = Sql + "    INF.ID_RR=ROW.ID_RR  and INF.NUM_ACCOUNT_BP = ?";
            Sql += "    AND INF.ID_STATUS IN(2,3,4)";
            Sql += " GROUP BY ROW.CODE_RAZDEL, ROW.CODE_STATIA, ROW.CODE_VID, ROW.CODE_KOSGU ";
           
            OleDbCommand Command1 = new OleDbCommand(Sql, FStart.Gds._OleCon2007);
            Command1.Parameters.AddWithValue("?", _numAccount ?? "");
            MyDataReader = Command1.ExecuteReader();
            if (MyDataReader.HasRows)
            {
                //загрузка строк РБ во вспомогательный список
                ltUTochRR = new List<TRRRows>();
                while (MyDataReader.Read())
                {
                    trrRows = new TRRRows();
                    trrRows.CODE_KOSGU = MyDataReader["CODE_KOSGU"].ToString();
                    trrRows.CODE_RAZDEL = MyDataReader["CODE_RAZDEL"].ToString();
                    trrRows.CODE_STATIA = MyDataReader["CODE_STATIA"].ToString();
                    trrRows.CODE_VID = MyDataReader["CODE_VID"].ToString();
                    ltUTochRR.Add(trrRows);
                }
                MyDataReader.Close();

                //проверяем наличие лимитов для БК РБ по цепочке вышестоящих документов   
                enUTochRR = ltUTochRR.Where(_bk => _bk.CODE_RAZDEL == _codeRazdel &&
                                            _bk.CODE_STATIA == _codeStatia &&
                                            _bk.CODE_VID == _codeVid);
                if (enUTochRR.Count() > 0)
                { //при наличии лимитов на указанную БК по режиму расходов - проверяем все коды его головы
                    //загрузка всех кодов КОСГУ из справочника, кодов головного КОСГУ и признаков детали/итога 
                    Sql = "SELECT * FROM SPR_KOSGU";
                    OleDbCommand Command2 = new OleDbCommand(Sql, FStart.Gds._OleCon2007);
                    MyDataReader = Command2.ExecuteReader();
                    if (MyDataReader.HasRows)
                    { //подготовка :массива из справочника для поиска глав КОСГУ и список для поиска "уточ" доводов для распределения лимитов
                        Hashtable HT = new Hashtable();
                        List<TKOSGU> ltCodeKosgu = new List<TKOSGU>();
                        while (MyDataReader.Read())
                        {
                            TKOSGU ltmp = new TKOSGU();
                            ltmp.CODE_KOSGU = MyDataReader["CODE_KOSGU"].ToString();
                            ltmp.CODE_KOSGU_H = MyDataReader["CODE_KOSGU_H"].ToString();
                            ltmp.SIGN_TERM = MyDataReader["SIGN_TERM"].ToString();
                            HT.Add(ltmp.CODE_KOSGU, ltmp);
                            ltCodeKosgu.Add(ltmp);
                        }
                        TKOSGU ltmp1 = new TKOSGU();
                        ltmp1.CODE_KOSGU = "900";
                        ltmp1.CODE_KOSGU_H = "";
                        ltmp1.SIGN_TERM = "";
                        HT.Add(ltmp1.CODE_KOSGU, ltmp1);
                        ltCodeKosgu.Add(ltmp1);
                        MyDataReader.Close();

                        CheckEachKOSGU(_codeRazdel, _codeStatia, _codeVid, _codeKOSGU, _codeKOSGU, ltCodeKosgu, ltUTochRR);
                        if (_Code_return != -1)
                        { //проверяем КОСГУ своей головы
                            TKOSGU t = (TKOSGU)HT[_codeKOSGU];
                            _KosguH = t.CODE_KOSGU_H;
                            while (_KosguH != "")
                            { //расчитываем все директивы по головам                
                                enUTochRR = ltUTochRR.Where(_bk => _bk.CODE_RAZDEL == _codeRazdel &&
                                                            _bk.CODE_STATIA == _codeStatia &&
                                                            _bk.CODE_VID == _codeVid &&
                                                            _bk.CODE_KOSGU == _KosguH);
                                if (enUTochRR.Count() > 0)
                                {
                                    foreach (TRRRows t1 in enUTochRR)
                                    {
                                        trrRows = t1;
                                        _Code_return = -1;
                                    }
                                }

                                t = (TKOSGU)HT[_KosguH];
                                _KosguH = t.CODE_KOSGU_H;
                            }
                        }
                    }
                    else //ошибка в таблице справочника КОСГУ
                        _Code_return = -2;
                }
                else
                    _Code_return = 0;
            }
            else 
            {
                MyDataReader.Close();
                _Code_return = 0;
            }
        }
        /// <summary>
        /// BA counterpart of TestRRLboKOSGU. Each distinct four-code group of the BA rows of _ID_RR
        /// goes through CheckBKinLastRR_BA, and the first -1 stops the loop with that group's codes
        /// copied out.
        /// </summary>
        public void TestRRBAKOSGU()
        {
            String Sql;
            OleDbDataReader MyDataReader;
            //выбираем все РБ из вышестоящих документов
            //(с учетом ранее расчитанных БК доводов)
            Sql = " SELECT ROW.Code_RAZDEL AS RD,";
            Sql = Sql + "        ROW.Code_STATIA AS ST,";
            Sql = Sql + "        ROW.Code_VID AS VR, ";
            Sql = Sql + "        ROW.Code_KOSGU AS K ";
            Sql = Sql + " FROM   RR_ROW_BA  ROW ";
            Sql = Sql + " WHERE ROW.ID_RR = " + _ID_RR;
            Sql = Sql + " GROUP BY ROW.Code_RAZDEL,ROW.Code_STATIA,ROW.Code_VID,ROW.Code_KOSGU ";
            
            _Code_return = 0;
            OleDbCommand Command1 = new OleDbCommand(Sql, FStart.Gds._OleCon2007);
            using (Command1)
            {
                MyDataReader = Command1.ExecuteReader();
                while (MyDataReader.Read())
                {
                    //проверяем наличие лимитов для БК РБ по цепочке вышестоящих документов
                    CheckBKinLastRR_BA(_NUM_ACCOUNT_BP, MyDataReader["RD"].ToString(), MyDataReader["st"].ToString(), MyDataReader["vr"].ToString(), MyDataReader["k"].ToString());
                    if (_Code_return == -1)
                    {
                        _CODE_RAZDEL = MyDataReader["RD"].ToString();
                        _CODE_STATIA = MyDataReader["st"].ToString();
                        _CODE_VID = MyDataReader["vr"].ToString();
                        _CODE_KOSGU = MyDataReader["k"].ToString();
                        break;
                    }
                }
                MyDataReader.Close();
            }
        }

        /// <summary>
        ///  рекурсивный метод проверки ресурса для "нижестоящей" директивы
        /// </summary>
        private void CheckEachKOSGU(string _codeRazdel, string _codeStatia, string _codeVid, string _codeKOSGU, string _codeKOSGUTMP, List<TKOSGU> ltKOSGU, List<TRRRows> ltTmp) {
            // Depth-first search below _codeKOSGUTMP. It takes every SPR_KOSGU entry whose head is
            // that code, descends into it unless its SIGN_TERM is "N", then looks for a row in
            // ltTmp with the same three codes and that entry's code. The first hit sets -1 and
            // returns through every level. _codeKOSGU is passed down unchanged while _codeKOSGUTMP
            // moves to each child, and a cycle in CODE_KOSGU_H would recurse without end.
            IEnumerable<TKOSGU> enKOSGU;
            IEnumerable<TRRRows> enUtochRR;

            enKOSGU = ltKOSGU.Where(_k => _k.CODE_KOSGU_H == _codeKOSGUTMP);
            if (enKOSGU.Count() > 0)
            { 
                foreach (TKOSGU el in enKOSGU)
                {
                    // Entries marked "N" are still matched against ltTmp below; only their own
                    // children are not visited. For example, with C under P and X under C, a
                    // search starting at P first looks under C for X, then matches C itself.
                    if (el.SIGN_TERM != "N")
                    {//проверяем ресурс для "дочерних" КОСГУ рекурсивно
                        CheckEachKOSGU(_codeRazdel, _codeStatia, _codeVid, _codeKOSGU, el.CODE_KOSGU, ltKOSGU, ltTmp);
                        // A -1 from a deeper level ends this level at once, so later siblings are
                        // not checked.
                        if (_Code_return == -1) 
                        {
                            return;
                        }
                    }                    

                    //проверяем ресурс для своих КОСГУ
                    enUtochRR = ltTmp.Where(_bk => _bk.CODE_RAZDEL == _codeRazdel &&
                                                   _bk.CODE_STATIA == _codeStatia &&
                                                   _bk.CODE_VID == _codeVid &&
                                                   _bk.CODE_KOSGU == el.CODE_KOSGU);
                    if (enUtochRR.Count() > 0)
                    {
                        foreach (TRRRows v in enUtochRR)
                        {
                            _Code_return = -1;
                            return;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Computes the next number for the record. It reads the code_bp of the BP of _ID_RR, takes
        /// the highest num_rr_int among records of any BP with that code in status 2, 3, 4 or 5,
        /// and stores that maximum plus one in _NUM_RR_INT. Nothing is written to the database
        /// here; RR_Info_Edit saves the number.
        /// </summary>
        public void NUMRR_MaxNom()
        {
            string Sql;
            OleDbDataReader MyDataReader;
            string SBP = "";

            Sql = " Select B.code_bp   ";
            Sql = Sql + " from  RR_info A , Spr_BP B  ";
            Sql = Sql + " Where A.Id_rr = " + _ID_RR;
            Sql = Sql + " and  A.id_bp = B.id_bp";
            OleDbCommand Command = new OleDbCommand(Sql, FStart.Gds._OleCon2007);
            using (Command)
            {
                MyDataReader = Command.ExecuteReader();
                if (MyDataReader.HasRows)
                {
                    while (MyDataReader.Read())
                    {
                        SBP = MyDataReader["Code_bp"].ToString();
                    }
                }
                MyDataReader.Close();
            }

            // Matching on code_bp rather than id_bp makes the numbering shared by all Spr_BP rows
            // that carry the same code.
            Sql = " Select max(A.num_rr_int) as MaxNum  ";
            Sql = Sql + " from  RR_info A , Spr_BP B  ";
            Sql = Sql + " Where B.code_bp = ?";
            Sql = Sql + " and  A.id_bp = B.id_bp  ";
            Sql = Sql + " and  A.id_status in (2,3,4,5)  ";
            OleDbCommand Command1 = new OleDbCommand(Sql, FStart.Gds._OleCon2007);
            using (Command1)
            {
                Command1.Parameters.AddWithValue("?", SBP);
                MyDataReader = Command1.ExecuteReader();
                if (MyDataReader.HasRows)
                {
                    while (MyDataReader.Read())
                    {
                        // MAX over no rows still returns one row holding NULL, which starts the
                        // numbering at 1. Otherwise, for example, a maximum of 41 gives 42.
                        if (MyDataReader["MaxNum"] == System.DBNull.Value)
                            _NUM_RR_INT = 1;
                        else
                        {
                            int max = Convert.ToInt32(MyDataReader["MaxNum"]);
                            _NUM_RR_INT = max + 1;
                        }
                    }
                }
                MyDataReader.Close();
            }
        }
    }
}
