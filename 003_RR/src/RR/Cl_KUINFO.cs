/*
 * Moves one Ku_info record and its child rows between public fields and an OLE DB database reached
 * through FStart.Gds._OleCon2007, and adds a few input checks that report through a message box.
 * Setting ID_KU loads the header fields at once. Ku_Info_Add inserts a header and reads @@IDENTITY
 * back into _ID_KU. Every later child insert into Ku_file, Ku_ROW_OF, Ku_ROW_LBO or KU_ROW_BA, and
 * every delete, uses that key, so the header must exist before any children are written.
 * RR_ROW_BA_LBO_Select and KU_ROW_BA_LBO_Add move BA and LBO rows between the database and two
 * ListView controls, using the same subitem positions in both directions. All statements use
 * positional "?" placeholders, so the order in which parameters are added decides which value
 * fills which placeholder; their names do not.
 */
using System;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Data.OleDb;

namespace RR
{
    /// <summary>
    /// The public fields are the whole state of an instance: the database methods read and write
    /// them directly, so one instance can load or insert a header and then write its child rows
    /// under the same _ID_KU.
    /// </summary>
    public class Cl_KUINFO
    {
        public Int32 _ID_KU;
        public String _NOM_KU;
        /// <summary>
        /// Dates are kept as text. Select_KU_ID_KU fills them with the reader value's ToString(),
        /// which can carry a time part. Ku_Info_Add keeps only the text before the first space,
        /// while Ku_Info_Edit parses them again with DateTime.Parse.
        /// </summary>
        public String _DATE_KU;
        public String _DATE_ACTIV_KU;
        public String _DATE_SIGNATURE_KU;
        public String _CODE_GLAVA;
        public String _NUM_ACCOUNT;
        public Int32 _ID_SECRET;
        public Int32 _ID_VID_KU;
        public String _CODE_SPEC_DIRECTIVE;
        public String _NAME_SPEC_DIRECTIVE;
        public String _FIO_EXECUTOR;
        public String _POST_EXECUTOR;
        public String _PHONE_EXECUTOR;
        public String _FIO_CHIEF;
        public String _POST_CHIEF;
        public String _FIO_MAIN_CHIEF;
        public String _POST_MAIN_CHIEF;
        public String _FIO_EXECUTOR_LOAD;
        /// <summary>
        /// Read only by Ku_Info_Add, which parses it as a date and stores it in another format;
        /// Select_KU_ID_KU does not set it.
        /// </summary>
        public String _DATE_LOAD;
        public String _SIGN_LOAD;
        /// <summary>
        /// Per-year totals. Select_KU_ID_KU overwrites one only when its column is not DBNull, so a
        /// null column keeps whatever value the field already had, which is zero on a fresh
        /// instance.
        /// </summary>
        public Decimal _BA_ITOGO_YEAR1;
        public Decimal _BA_ITOGO_YEAR2;
        public Decimal _BA_ITOGO_YEAR3;
        public Decimal _LBO_ITOGO_YEAR1;
        public Decimal _LBO_ITOGO_YEAR2;
        public Decimal _LBO_ITOGO_YEAR3;
        public Decimal _OF_ITOGO_YEAR1;
        public Decimal _OF_ITOGO_YEAR2;
        public Decimal _OF_ITOGO_YEAR3;
        /// <summary>
        /// Row-level codes and amounts used by the single-row inserts Ku_ROW_PF_Add, Ku_ROW_LBO_Add
        /// and Ku_ROW_BA_Add; KU_ROW_BA_LBO_Add takes its values from ListView items instead.
        /// </summary>
        public String _CODE_RAZDEL;
        public String _CODE_STATJA;
        public String _CODE_VID;
        public String _CODE_KOSGU;
        public Decimal _BA_YEAR1;
        public Decimal _BA_YEAR2;
        public Decimal _BA_YEAR3;
        public Decimal _LBO_YEAR1;
        public Decimal _LBO_YEAR2;
        public Decimal _LBO_YEAR3;
        public String _COMMENT;
        /// <summary>
        /// The amount that Ku_ROW_PF_Add writes into the OF_YEAR1 column.
        /// </summary>
        public Decimal _FO_YEAR1;
        /// <summary>
        /// Values for Ku_FILE_Add; _File_content is bound as a LongVarChar text parameter.
        /// </summary>
        public String _File_content;
        public String _File_name_full;
        public String _File_name_short;
        public String _Date_load;
        public String _Fio_load;
        public Int32 _Grid_Index;

        /// <summary>
        /// Set to 0 or -1 by ConvInt to report whether its last parse succeeded. ProvText and
        /// ProvInt have an out parameter with the same name that shadows this field, so they report
        /// only through that argument and leave the field alone.
        /// </summary>
        public Int16 _Code_return;
        public Decimal _Return_Double;

        /// <summary>
        /// Only _ID_KU gets a value. The string fields stay null until a caller or Select_KU_ID_KU
        /// fills them, and Ku_Info_Add reads the Length of the three date strings, so those must be
        /// set before it runs.
        /// </summary>
        public Cl_KUINFO()
        {
            this._ID_KU = 0;
        }

        /// <summary>
        /// Setting the key is not a plain assignment: it runs Select_KU_ID_KU at once, so the
        /// connection must already be open and the other fields change as a side effect. An ID with
        /// no matching row leaves the other fields as they were.
        /// </summary>
        public Int32 ID_KU
        {
            get { return _ID_KU; }
            set
            {
                _ID_KU = value;
                Select_KU_ID_KU();
            }
        }
        #region Select_KU_ID_KU

        /// <summary>
        /// Reads the Ku_info row whose id_ku equals _ID_KU and copies its columns into the fields.
        /// If several rows matched, the loop would leave the values of the last one; if none match,
        /// nothing changes.
        /// </summary>
        public void Select_KU_ID_KU()
        {

            String _selectstr = " Select ";
            _selectstr = _selectstr + " num_ku,";
            _selectstr = _selectstr + "date_ku,";
            _selectstr = _selectstr + "date_activ_ku,";
            _selectstr = _selectstr + "date_signature_ku,";
            _selectstr = _selectstr + "code_glava,";
            _selectstr = _selectstr + "num_account,";
            _selectstr = _selectstr + "id_secret,";
            _selectstr = _selectstr + "id_vid_ku,";
            _selectstr = _selectstr + "code_spec_directive,";
            _selectstr = _selectstr + "name_spec_directive,";
            _selectstr = _selectstr + "fio_executor,";
            _selectstr = _selectstr + "post_executor,";
            _selectstr = _selectstr + "phone_executor,";
            _selectstr = _selectstr + "fio_chief,";
            _selectstr = _selectstr + "post_chief,";
            _selectstr = _selectstr + "fio_main_chief,";
            _selectstr = _selectstr + "post_main_chief,";
            _selectstr = _selectstr + "date_load,";
            _selectstr = _selectstr + "ba_itogo_Year1,";
            _selectstr = _selectstr + "ba_itogo_Year2,";
            _selectstr = _selectstr + "ba_itogo_Year3,";
            _selectstr = _selectstr + "lbo_itogo_Year1,";
            _selectstr = _selectstr + "lbo_itogo_Year2,";
            _selectstr = _selectstr + "lbo_itogo_Year3,";
            _selectstr = _selectstr + "of_itogo_Year1,";
            _selectstr = _selectstr + "of_itogo_Year2,";
            _selectstr = _selectstr + "of_itogo_Year3 ";
            _selectstr = _selectstr + " From Ku_info ";
            _selectstr = _selectstr + " Where id_ku = ? ";
            // The connection is shared through FStart.Gds. The using block disposes only the
            // command, so the connection stays available for later calls.
            using (OleDbCommand _Command = new OleDbCommand(_selectstr, FStart.Gds._OleCon2007))
            {
                // "?ku" is only a label for the lookup on the next line; OLE DB binds the value to
                // the single "?" in the WHERE clause by position.
                _Command.Parameters.Add(new OleDbParameter("?ku", OleDbType.BigInt));
                _Command.Parameters["?ku"].Value = this._ID_KU;
                OleDbDataReader _DR = _Command.ExecuteReader();
                while (_DR.Read())
                {
                    // The column is requested as "NuM_KU". The reader's name lookup falls back to
                    // a case-insensitive match, so it resolves to num_ku.
                    _NOM_KU = _DR["NuM_KU"].ToString();
                    _DATE_KU = _DR["date_ku"].ToString();
                    _DATE_ACTIV_KU = _DR["date_activ_ku"].ToString();
                    _DATE_SIGNATURE_KU = _DR["date_signature_ku"].ToString();
                    _CODE_GLAVA = _DR["code_glava"].ToString();
                    _NUM_ACCOUNT = _DR["num_account"].ToString();
                    // Convert.ToInt16 throws InvalidCastException on DBNull and OverflowException
                    // for values outside -32768 to 32767. These two columns must therefore hold
                    // non-null small integers, even though the fields are Int32.
                    _ID_SECRET = Convert.ToInt16(_DR["id_secret"]);
                    _ID_VID_KU = Convert.ToInt16(_DR["id_vid_ku"]);
                    _CODE_SPEC_DIRECTIVE = _DR["code_spec_directive"].ToString();
                    _NAME_SPEC_DIRECTIVE = _DR["name_spec_directive"].ToString();
                    _FIO_EXECUTOR = _DR["fio_executor"].ToString();
                    _POST_EXECUTOR = _DR["post_executor"].ToString();
                    _PHONE_EXECUTOR = _DR["phone_executor"].ToString();
                    _FIO_CHIEF = _DR["fio_chief"].ToString();
                    _POST_CHIEF = _DR["post_chief"].ToString();
                    _FIO_MAIN_CHIEF = _DR["fio_main_chief"].ToString();
                    _POST_MAIN_CHIEF = _DR["post_main_chief"].ToString();
                    // Each total is guarded because Convert.ToDecimal throws on DBNull. As a
                    // result, a null column keeps the previous field value rather than resetting
                    // it to zero.
                    if (_DR["ba_itogo_Year1"] != System.DBNull.Value) _BA_ITOGO_YEAR1 = Convert.ToDecimal(_DR["ba_itogo_Year1"]);
                    if (_DR["ba_itogo_Year2"] != System.DBNull.Value) _BA_ITOGO_YEAR2 = Convert.ToDecimal(_DR["ba_itogo_Year2"]);
                    if (_DR["ba_itogo_Year3"] != System.DBNull.Value) _BA_ITOGO_YEAR3 = Convert.ToDecimal(_DR["ba_itogo_Year3"]);
                    if (_DR["lbo_itogo_Year1"] != System.DBNull.Value) _LBO_ITOGO_YEAR1 = Convert.ToDecimal(_DR["lbo_itogo_Year1"]);
                    if (_DR["lbo_itogo_Year2"] != System.DBNull.Value) _LBO_ITOGO_YEAR2 = Convert.ToDecimal(_DR["lbo_itogo_Year2"]);
                    if (_DR["lbo_itogo_Year3"] != System.DBNull.Value) _LBO_ITOGO_YEAR3 = Convert.ToDecimal(_DR["lbo_itogo_Year3"]);
                    if (_DR["of_itogo_Year1"] != System.DBNull.Value) _OF_ITOGO_YEAR1 = Convert.ToDecimal(_DR["of_itogo_Year1"]);
                    if (_DR["of_itogo_Year2"] != System.DBNull.Value) _OF_ITOGO_YEAR2 = Convert.ToDecimal(_DR["of_itogo_Year2"]);
                    if (_DR["of_itogo_Year3"] != System.DBNull.Value) _OF_ITOGO_YEAR3 = Convert.ToDecimal(_DR["of_itogo_Year3"]);
                }
                // The reader is closed explicitly after the loop, which ends its use of the shared
                // connection before any later command runs.
                _DR.Close();
            }
        }



        #endregion
        #region Ku_Info_Add

        /// <summary>
        /// Inserts a new Ku_info header from the fields, then fetches its generated key into
        /// _ID_KU, which child inserts called afterwards rely on. The column list and the VALUES
        /// list both have 26 entries and must stay the same length. Of the OF totals, only
        /// of_itogo_Year1 is in the list.
        /// </summary>
        public void Ku_Info_Add()
        {
            String _insertstr;

            _insertstr = " INSERT INTO  Ku_info";

            _insertstr = _insertstr + "(num_ku,";
            _insertstr = _insertstr + "date_ku,";
            _insertstr = _insertstr + "date_activ_ku,";
            _insertstr = _insertstr + "date_signature_ku,";
            _insertstr = _insertstr + "code_glava,";
            _insertstr = _insertstr + "num_account,";
            _insertstr = _insertstr + "id_secret,";
            _insertstr = _insertstr + "id_vid_ku,";
            _insertstr = _insertstr + "code_spec_directive,";
            _insertstr = _insertstr + "name_spec_directive,";
            _insertstr = _insertstr + "fio_executor,";
            _insertstr = _insertstr + "post_executor,";
            _insertstr = _insertstr + "phone_executor,";
            _insertstr = _insertstr + "fio_chief,";
            _insertstr = _insertstr + "post_chief,";
            _insertstr = _insertstr + "fio_main_chief,";
            _insertstr = _insertstr + "post_main_chief,";
            _insertstr = _insertstr + "date_load,";
            _insertstr = _insertstr + "ba_itogo_Year1,";
            _insertstr = _insertstr + "ba_itogo_Year2,";
            _insertstr = _insertstr + "ba_itogo_Year3,";
            _insertstr = _insertstr + "lbo_itogo_Year1,";
            _insertstr = _insertstr + "lbo_itogo_Year2,";
            _insertstr = _insertstr + "lbo_itogo_Year3,";
            _insertstr = _insertstr + "of_itogo_Year1,";
            _insertstr = _insertstr + "SIGN_LOAD) ";
            _insertstr = _insertstr + " VALUES(?,";
            _insertstr = _insertstr + "?,";
            _insertstr = _insertstr + "?,";
            _insertstr = _insertstr + "?,";
            _insertstr = _insertstr + "?,";
            _insertstr = _insertstr + "?,";
            _insertstr = _insertstr + "?,";
            _insertstr = _insertstr + "?,";
            _insertstr = _insertstr + "?,";
            _insertstr = _insertstr + "?,";
            _insertstr = _insertstr + "?,";
            _insertstr = _insertstr + "?,";
            _insertstr = _insertstr + "?,";
            _insertstr = _insertstr + "?,";
            _insertstr = _insertstr + "?,";
            _insertstr = _insertstr + "?,";
            _insertstr = _insertstr + "?,";
            _insertstr = _insertstr + "?,";
            _insertstr = _insertstr + "?,";
            _insertstr = _insertstr + "?,";
            _insertstr = _insertstr + "?,";
            _insertstr = _insertstr + "?,";
            _insertstr = _insertstr + "?,";
            _insertstr = _insertstr + "?,";
            _insertstr = _insertstr + "?,";
            _insertstr = _insertstr + "?)";

            using (OleDbCommand _Command = new OleDbCommand(_insertstr, FStart.Gds._OleCon2007))
            {
                // Parameters are added in the same order as the INSERT columns, because the "?"
                // names play no part in binding. Reordering these lines without reordering the
                // column list would put values into the wrong columns. The numbers give each text
                // parameter its declared length.
                _Command.Parameters.Add(new OleDbParameter("?num_ku", OleDbType.VarChar, 20));
                _Command.Parameters.Add(new OleDbParameter("?date_ku", OleDbType.VarChar, 10));
                _Command.Parameters.Add(new OleDbParameter("?date_activ_ku", OleDbType.VarChar, 10));
                _Command.Parameters.Add(new OleDbParameter("?date_signature_ku", OleDbType.VarChar, 10));
                _Command.Parameters.Add(new OleDbParameter("?code_glava", OleDbType.VarChar, 10));
                _Command.Parameters.Add(new OleDbParameter("?num_account", OleDbType.VarChar, 20));
                _Command.Parameters.Add(new OleDbParameter("?id_secret", OleDbType.Integer));
                _Command.Parameters.Add(new OleDbParameter("?id_vid_ku", OleDbType.Integer));
                _Command.Parameters.Add(new OleDbParameter("?code_spec_directive", OleDbType.VarChar, 50));
                _Command.Parameters.Add(new OleDbParameter("?name_spec_directive", OleDbType.VarChar));
                _Command.Parameters.Add(new OleDbParameter("?fio_executor", OleDbType.VarChar, 250));
                _Command.Parameters.Add(new OleDbParameter("?post_executor", OleDbType.VarChar, 250));
                _Command.Parameters.Add(new OleDbParameter("?phone_executor", OleDbType.VarChar, 250));
                _Command.Parameters.Add(new OleDbParameter("?fio_chief", OleDbType.VarChar, 250));
                _Command.Parameters.Add(new OleDbParameter("?post_chief", OleDbType.VarChar, 250));
                _Command.Parameters.Add(new OleDbParameter("?fio_main_chief", OleDbType.VarChar, 250));
                _Command.Parameters.Add(new OleDbParameter("?post_main_chief", OleDbType.VarChar, 250));
                _Command.Parameters.Add(new OleDbParameter("?date_load", OleDbType.VarChar, 10));
                _Command.Parameters.Add(new OleDbParameter("?ba_itogo_Year1", OleDbType.Decimal));
                _Command.Parameters.Add(new OleDbParameter("?ba_itogo_Year2", OleDbType.Decimal));
                _Command.Parameters.Add(new OleDbParameter("?ba_itogo_Year3", OleDbType.Decimal));
                _Command.Parameters.Add(new OleDbParameter("?lbo_itogo_Year1", OleDbType.Decimal));
                _Command.Parameters.Add(new OleDbParameter("?lbo_itogo_Year2", OleDbType.Decimal));
                _Command.Parameters.Add(new OleDbParameter("?lbo_itogo_Year3", OleDbType.Decimal));
                _Command.Parameters.Add(new OleDbParameter("?of_itogo_Year1", OleDbType.Decimal));
                _Command.Parameters.Add(new OleDbParameter("?SIGN_LOAD", OleDbType.Char, 1));

                _Command.Parameters["?num_ku"].Value = this._NOM_KU;
                // A non-empty date keeps only the text before its first space, so a reader value
                // made of a date and a time of day is reduced to the date part. An empty string is
                // written as NULL. A null field throws NullReferenceException on Length.
                if (this._DATE_KU.Length != 0)
                {
                    String[] _del = this._DATE_KU.ToString().Split(' ');
                    _Command.Parameters["?date_ku"].Value = _del[0];
                }
                else _Command.Parameters["?date_ku"].Value = System.DBNull.Value;
                if (this._DATE_ACTIV_KU.Length != 0)
                {
                    String[] _del = this._DATE_ACTIV_KU.ToString().Split(' ');
                    _Command.Parameters["?date_activ_ku"].Value = _del[0];
                }
                else _Command.Parameters["?date_activ_ku"].Value = System.DBNull.Value;
                if (this._DATE_SIGNATURE_KU.Length != 0)
                {
                    String[] _del = this._DATE_SIGNATURE_KU.ToString().Split(' ');
                    _Command.Parameters["?date_signature_ku"].Value = _del[0];
                }
                else _Command.Parameters["?date_signature_ku"].Value = System.DBNull.Value;
                _Command.Parameters["?code_glava"].Value = this._CODE_GLAVA;
                _Command.Parameters["?num_account"].Value = this._NUM_ACCOUNT;
                _Command.Parameters["?id_secret"].Value = this._ID_SECRET;
                _Command.Parameters["?id_vid_ku"].Value = this._ID_VID_KU;
                _Command.Parameters["?code_spec_directive"].Value = this._CODE_SPEC_DIRECTIVE;
                _Command.Parameters["?name_spec_directive"].Value = this._NAME_SPEC_DIRECTIVE;
                _Command.Parameters["?fio_executor"].Value = this._FIO_EXECUTOR;
                _Command.Parameters["?post_executor"].Value = this._POST_EXECUTOR;
                _Command.Parameters["?phone_executor"].Value = this._PHONE_EXECUTOR;
                // The key is spelled "?Fio_chief" here but "?fio_chief" where it is added; the
                // collection's name lookup falls back to a case-insensitive match.
                _Command.Parameters["?Fio_chief"].Value = this._FIO_CHIEF;
                _Command.Parameters["?post_chief"].Value = this._POST_CHIEF;
                _Command.Parameters["?fio_main_chief"].Value = this._FIO_MAIN_CHIEF;
                _Command.Parameters["?post_main_chief"].Value = this._POST_MAIN_CHIEF;
                // date_load is parsed with the current culture and written as a short date in the
                // fr-FR pattern: two-digit day, two-digit month, then the four-digit year,
                // separated by slashes. The fifth of March, for example, comes out as 05/03/
                // followed by the year. Text that DateTime.Parse cannot read throws
                // FormatException and stops the method before the insert runs.
                _Command.Parameters["?date_load"].Value = DateTime.Parse(_DATE_LOAD.ToString()).ToString("d", System.Globalization.CultureInfo.CreateSpecificCulture("fr-FR"));
                _Command.Parameters["?ba_itogo_Year1"].Value = this._BA_ITOGO_YEAR1;
                _Command.Parameters["?ba_itogo_Year2"].Value = this._BA_ITOGO_YEAR2;
                _Command.Parameters["?ba_itogo_Year3"].Value = this._BA_ITOGO_YEAR3;
                _Command.Parameters["?lbo_itogo_Year1"].Value = this._LBO_ITOGO_YEAR1;
                _Command.Parameters["?lbo_itogo_Year2"].Value = this._LBO_ITOGO_YEAR2;
                _Command.Parameters["?lbo_itogo_Year3"].Value = this._LBO_ITOGO_YEAR3;
                _Command.Parameters["?of_itogo_Year1"].Value = this._OF_ITOGO_YEAR1;
                _Command.Parameters["?SIGN_LOAD"].Value = this._SIGN_LOAD;
                _Command.ExecuteNonQuery();
            }
            // @@IDENTITY is queried on the same connection right after the insert, so it returns
            // the key generated by that insert unless something else inserts on this connection in
            // between. Convert.ToInt32 turns the scalar into the new _ID_KU.
            _insertstr = " Select @@IDENTITY";
            using (OleDbCommand _Command = new OleDbCommand(_insertstr, FStart.Gds._OleCon2007))
            {
                _ID_KU = Convert.ToInt32(_Command.ExecuteScalar());

            }



        }

        #endregion
        #region ProvText

        /// <summary>
        /// Checks that a control's Text is not empty. On empty, it sets the out code to -1 and
        /// shows Pstr in an error message box; otherwise the code is 0.
        /// </summary>
        public void ProvText(String Pstr, Control P_objNew, out Int16 _Code_return)
        {
            _Code_return = 0;
            // Only an exactly empty Text fails; text made only of spaces passes.
            if (P_objNew.Text == "")
            {
                _Code_return = -1;
                MessageBox.Show(Pstr, "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            else _Code_return = 0;
        }

        #endregion
        #region ProvInt

        /// <summary>
        /// Checks whether text parses as a decimal after normalising it. The text is trimmed, both
        /// "." and "," become the decimal separator of FStart.GCultureInfo, and any inner space
        /// becomes "K" so the parse fails. With a "," separator, " 12.50 " becomes "12,50", which
        /// passes when Convert.ToDecimal's culture also uses ","; "1 000" becomes "1K000" and gives
        /// -1 plus the message. Null or empty text also ends in the catch.
        /// </summary>
        public void ProvInt(String Pstr, String P_objNew, out Int16 _Code_return)
        {

            _Code_return = 0;
            try
            {
                P_objNew = P_objNew.Trim().Replace(".", FStart.GCultureInfo.NumberFormat.NumberDecimalSeparator);
                P_objNew = P_objNew.Trim().Replace(",", FStart.GCultureInfo.NumberFormat.NumberDecimalSeparator);
                P_objNew = P_objNew.Trim().Replace(" ", "K");
                // The converted value is thrown away; all that matters here is whether
                // Convert.ToDecimal throws.
                Convert.ToDecimal(P_objNew);
                _Code_return = 0;
            }
            catch
            {
                _Code_return = -1;
                MessageBox.Show(Pstr, "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }


        #endregion
        #region Ku_FILE_Add

        /// <summary>
        /// Adds one Ku_file row under the current _ID_KU. The row is stamped with the current local
        /// time and with the user name held in FStart.GUser._Fio. Call it only once _ID_KU holds
        /// the header's key, for example after Ku_Info_Add.
        /// </summary>
        public void Ku_FILE_Add()
        {
            String _insertstr;

            _insertstr = " INSERT INTO  Ku_file(Id_ku,file_content,File_name_full,File_name_short, ";
            _insertstr = _insertstr + "date_load,fio_load)";
            _insertstr = _insertstr + " VALUES(?,?,?,?,?,?)";

            using (OleDbCommand _Command = new OleDbCommand(_insertstr, FStart.Gds._OleCon2007))
            {
                _Command.Parameters.Add(new OleDbParameter("?o", OleDbType.BigInt));
                _Command.Parameters.Add(new OleDbParameter("?a", OleDbType.LongVarChar));
                _Command.Parameters.Add(new OleDbParameter("?b", OleDbType.VarChar));
                _Command.Parameters.Add(new OleDbParameter("?c", OleDbType.VarChar));
                // This parameter is typed Date and receives a DateTime, whereas Ku_Info_Add sends
                // the header's date columns as text.
                _Command.Parameters.Add(new OleDbParameter("?d", OleDbType.Date));
                _Command.Parameters.Add(new OleDbParameter("?e", OleDbType.VarChar));

                _Command.Parameters["?o"].Value = _ID_KU;
                _Command.Parameters["?a"].Value = _File_content;
                _Command.Parameters["?b"].Value = _File_name_full;
                _Command.Parameters["?c"].Value = _File_name_short;
                _Command.Parameters["?d"].Value = System.DateTime.Now;
                _Command.Parameters["?e"].Value = FStart.GUser._Fio;

                _Command.ExecuteNonQuery();
            }
        }

        #endregion
        #region Ku_ROW_OF_Add

        /// <summary>
        /// Inserts one Ku_ROW_OF row under _ID_KU from this instance's row fields.
        /// </summary>
        public void Ku_ROW_PF_Add()
        {
            String _insertstr;

            _insertstr = " INSERT INTO  Ku_ROW_OF(Id_ku,CODE_GLAVA,CODE_RAZDEL,CODE_STATIA, ";
            _insertstr = _insertstr + "CODE_VID,CODE_KOSGU,OF_YEAR1)";
            _insertstr = _insertstr + " VALUES(?,?,?,?,?,?,?)";

            using (OleDbCommand _Command = new OleDbCommand(_insertstr, FStart.Gds._OleCon2007))
            {
                _Command.Parameters.Add(new OleDbParameter("?o", OleDbType.BigInt));
                _Command.Parameters.Add(new OleDbParameter("?a", OleDbType.VarChar));
                _Command.Parameters.Add(new OleDbParameter("?b", OleDbType.VarChar));
                _Command.Parameters.Add(new OleDbParameter("?c", OleDbType.VarChar));
                _Command.Parameters.Add(new OleDbParameter("?d", OleDbType.VarChar));
                _Command.Parameters.Add(new OleDbParameter("?e", OleDbType.VarChar));
                _Command.Parameters.Add(new OleDbParameter("?u", OleDbType.Decimal));

                // Values are assigned in placeholder order: the key, then the five codes, then the
                // amount.
                _Command.Parameters["?o"].Value = this._ID_KU;
                _Command.Parameters["?a"].Value = this._CODE_GLAVA;
                _Command.Parameters["?b"].Value = this._CODE_RAZDEL;
                _Command.Parameters["?c"].Value = this._CODE_STATJA;
                _Command.Parameters["?d"].Value = this._CODE_VID;
                _Command.Parameters["?e"].Value = this._CODE_KOSGU;
                _Command.Parameters["?u"].Value = this._FO_YEAR1;
                _Command.ExecuteNonQuery();
            }
        }

        #endregion
        #region Ku_ROW_LBO_Add

        /// <summary>
        /// Inserts one Ku_ROW_LBO row under _ID_KU from the row fields, with the five codes, the
        /// three LBO amounts and the comment.
        /// </summary>
        public void Ku_ROW_LBO_Add()
        {
            String _insertstr;

            _insertstr = " INSERT INTO  Ku_ROW_LBO(Id_ku,CODE_GLAVA,CODE_RAZDEL,CODE_STATIA, ";
            _insertstr = _insertstr + "CODE_VID,CODE_KOSGU,LBO_YEAR1,LBO_YEAR2,LBO_YEAR3,COMMENT)";
            _insertstr = _insertstr + " VALUES(?,?,?,?,?,?,?,?,?,?)";

            using (OleDbCommand _Command = new OleDbCommand(_insertstr, FStart.Gds._OleCon2007))
            {
                _Command.Parameters.Add(new OleDbParameter("?o", OleDbType.BigInt));
                _Command.Parameters.Add(new OleDbParameter("?a", OleDbType.VarChar));
                _Command.Parameters.Add(new OleDbParameter("?b", OleDbType.VarChar));
                _Command.Parameters.Add(new OleDbParameter("?c", OleDbType.VarChar));
                _Command.Parameters.Add(new OleDbParameter("?d", OleDbType.VarChar));
                _Command.Parameters.Add(new OleDbParameter("?e", OleDbType.VarChar));
                _Command.Parameters.Add(new OleDbParameter("?u", OleDbType.VarChar));
                _Command.Parameters.Add(new OleDbParameter("?t", OleDbType.VarChar));
                _Command.Parameters.Add(new OleDbParameter("?r", OleDbType.VarChar));
                _Command.Parameters.Add(new OleDbParameter("?z", OleDbType.VarChar));
                _Command.Parameters["?o"].Value = _ID_KU;
                _Command.Parameters["?a"].Value = this._CODE_GLAVA;
                _Command.Parameters["?b"].Value = this._CODE_RAZDEL;
                _Command.Parameters["?c"].Value = this._CODE_STATJA;
                _Command.Parameters["?d"].Value = this._CODE_VID;
                _Command.Parameters["?e"].Value = this._CODE_KOSGU;
                _Command.Parameters["?u"].Value = this._LBO_YEAR1;
                _Command.Parameters["?t"].Value = this._LBO_YEAR2;
                _Command.Parameters["?r"].Value = this._LBO_YEAR3;
                _Command.Parameters["?z"].Value = this._COMMENT;
                _Command.ExecuteNonQuery();
            }
        }

        #endregion
        #region Ku_ROW_BA_Add

        /// <summary>
        /// Inserts one Ku_ROW_BA row under _ID_KU. Unlike the LBO insert, its column list has no
        /// CODE_KOSGU, so it has nine placeholders and nine parameters.
        /// </summary>
        public void Ku_ROW_BA_Add()
        {
            String _insertstr;

            _insertstr = " INSERT INTO  Ku_ROW_BA(Id_ku,CODE_GLAVA,CODE_RAZDEL,CODE_STATIA, ";
            _insertstr = _insertstr + "CODE_VID,BA_YEAR1,BA_YEAR2,BA_YEAR3,COMMENT)";
            _insertstr = _insertstr + " VALUES(?,?,?,?,?,?,?,?,?)";

            using (OleDbCommand _Command = new OleDbCommand(_insertstr, FStart.Gds._OleCon2007))
            {
                _Command.Parameters.Add(new OleDbParameter("?o", OleDbType.BigInt));
                _Command.Parameters.Add(new OleDbParameter("?a", OleDbType.VarChar));
                _Command.Parameters.Add(new OleDbParameter("?b", OleDbType.VarChar));
                _Command.Parameters.Add(new OleDbParameter("?c", OleDbType.VarChar));
                _Command.Parameters.Add(new OleDbParameter("?d", OleDbType.VarChar));
                _Command.Parameters.Add(new OleDbParameter("?u", OleDbType.VarChar));
                _Command.Parameters.Add(new OleDbParameter("?t", OleDbType.VarChar));
                _Command.Parameters.Add(new OleDbParameter("?r", OleDbType.VarChar));
                _Command.Parameters.Add(new OleDbParameter("?z", OleDbType.VarChar));
                _Command.Parameters["?o"].Value = _ID_KU;
                _Command.Parameters["?a"].Value = this._CODE_GLAVA;
                _Command.Parameters["?b"].Value = this._CODE_RAZDEL;
                _Command.Parameters["?c"].Value = this._CODE_STATJA;
                _Command.Parameters["?d"].Value = this._CODE_VID;
                _Command.Parameters["?u"].Value = this._BA_YEAR1;
                _Command.Parameters["?t"].Value = this._BA_YEAR2;
                _Command.Parameters["?r"].Value = this._BA_YEAR3;
                _Command.Parameters["?z"].Value = this._COMMENT;
                _Command.ExecuteNonQuery();
            }
        }

        #endregion

        #region ConvInt

        /// <summary>
        /// Parses text to a decimal with the same "." and "," handling as ProvInt, but without
        /// Trim, so leading or trailing spaces also turn into "K" and fail. On success the out
        /// value is the number and the field _Code_return is 0. On any exception the out value
        /// stays 0, _Code_return becomes -1 and no message is shown, so a caller must check
        /// _Code_return to tell a failed parse from a real zero.
        /// </summary>
        public void ConvInt(String P_objNew, out Decimal _Return_Decimal)
        {
            _Return_Decimal = 0;
            try
            {
                P_objNew = P_objNew.Replace(".", FStart.GCultureInfo.NumberFormat.NumberDecimalSeparator);
                P_objNew = P_objNew.Replace(",", FStart.GCultureInfo.NumberFormat.NumberDecimalSeparator);
                P_objNew = P_objNew.Replace(" ", "K");
                _Return_Decimal = Convert.ToDecimal(P_objNew);
                _Code_return = 0;
            }
            catch
            {
                _Code_return = -1;
            }
        }

        #endregion

        #region KU_ROW_BA_LBO_Add

        /// <summary>
        /// Writes every item of two ListViews as child rows of _ID_KU: PLvBA into KU_ROW_BA and
        /// PLvLBO into Ku_ROW_LBO. Each table uses one command whose parameters are created once
        /// and refilled for each item, so every ExecuteNonQuery inserts one row. An item with fewer
        /// subitems than are read here throws ArgumentOutOfRangeException, and rows inserted before
        /// it remain.
        /// </summary>
        public void KU_ROW_BA_LBO_Add(ListView PLvBA, ListView PLvLBO)
        {
            String _insertstr;

            _insertstr = " INSERT INTO  KU_ROW_BA(Id_KU,CODE_GLAVA,CODE_RAZDEL,CODE_STATIA, ";
            _insertstr = _insertstr + "CODE_VID,CODE_KOSGU,BA_YEAR1,BA_YEAR2,BA_YEAR3,Comment)";
            _insertstr = _insertstr + " VALUES(?,?,?,?,?,?,?,?,?,?)";
            using (OleDbCommand _Command = new OleDbCommand(_insertstr, FStart.Gds._OleCon2007))
            {
                _Command.Parameters.Add(new OleDbParameter("?o", OleDbType.BigInt));
                _Command.Parameters.Add(new OleDbParameter("?a", OleDbType.VarChar));
                _Command.Parameters.Add(new OleDbParameter("?b", OleDbType.VarChar));
                _Command.Parameters.Add(new OleDbParameter("?c", OleDbType.VarChar));
                _Command.Parameters.Add(new OleDbParameter("?d", OleDbType.VarChar));
                _Command.Parameters.Add(new OleDbParameter("?e", OleDbType.VarChar));
                _Command.Parameters.Add(new OleDbParameter("?u", OleDbType.Decimal));
                _Command.Parameters.Add(new OleDbParameter("?t", OleDbType.Decimal));
                _Command.Parameters.Add(new OleDbParameter("?r", OleDbType.Decimal));
                _Command.Parameters.Add(new OleDbParameter("?m", OleDbType.VarChar));
                // An empty PLvBA inserts nothing into KU_ROW_BA, but the LBO list is still
                // processed.
                foreach (ListViewItem item in PLvBA.Items)
                {
                    _Command.Parameters["?o"].Value = _ID_KU;
                    // CODE_GLAVA comes from FStart.GGlava._Code_Glava for every row, not from
                    // this._CODE_GLAVA.
                    _Command.Parameters["?a"].Value = FStart.GGlava._Code_Glava;
                    // BA items hold three codes at positions 0 to 2, amounts at 3 to 5 and the
                    // comment at 6. They carry no KOSGU code, so CODE_KOSGU is written as the text
                    // "0".
                    _Command.Parameters["?b"].Value = item.SubItems[0].Text;
                    _Command.Parameters["?c"].Value = item.SubItems[1].Text;
                    _Command.Parameters["?d"].Value = item.SubItems[2].Text;
                    _Command.Parameters["?e"].Value = "0";
                    // Each "." in the amount text is replaced by the separator of
                    // FStart.GCultureInfo before binding to a Decimal parameter, so "1500.25"
                    // becomes "1500,25" when that separator is ",". Nothing else in the text is
                    // changed.
                    _Command.Parameters["?u"].Value = item.SubItems[3].Text.Replace(".", FStart.GCultureInfo.NumberFormat.NumberDecimalSeparator);
                    _Command.Parameters["?t"].Value = item.SubItems[4].Text.Replace(".", FStart.GCultureInfo.NumberFormat.NumberDecimalSeparator);
                    _Command.Parameters["?r"].Value = item.SubItems[5].Text.Replace(".", FStart.GCultureInfo.NumberFormat.NumberDecimalSeparator);
                    // An empty comment is stored as a single space rather than as an empty string.
                    if (item.SubItems[6].Text == "") _Command.Parameters["?m"].Value = " "; else _Command.Parameters["?m"].Value = item.SubItems[6].Text;
                    _Command.ExecuteNonQuery();
                }
            }

            _insertstr = " INSERT INTO  Ku_ROW_LBO(Id_ku,CODE_GLAVA,CODE_RAZDEL,CODE_STATIA, ";
            _insertstr = _insertstr + "CODE_VID,CODE_KOSGU,LBO_YEAR1,LBO_YEAR2,LBO_YEAR3,Comment)";
            _insertstr = _insertstr + " VALUES(?,?,?,?,?,?,?,?,?,?)";
            using (OleDbCommand _Command = new OleDbCommand(_insertstr, FStart.Gds._OleCon2007))
            {
                _Command.Parameters.Add(new OleDbParameter("?o", OleDbType.BigInt));
                _Command.Parameters.Add(new OleDbParameter("?a", OleDbType.VarChar));
                _Command.Parameters.Add(new OleDbParameter("?b", OleDbType.VarChar));
                _Command.Parameters.Add(new OleDbParameter("?c", OleDbType.VarChar));
                _Command.Parameters.Add(new OleDbParameter("?d", OleDbType.VarChar));
                _Command.Parameters.Add(new OleDbParameter("?e", OleDbType.VarChar));
                _Command.Parameters.Add(new OleDbParameter("?u", OleDbType.Decimal));
                _Command.Parameters.Add(new OleDbParameter("?t", OleDbType.Decimal));
                _Command.Parameters.Add(new OleDbParameter("?r", OleDbType.Decimal));
                _Command.Parameters.Add(new OleDbParameter("?m", OleDbType.VarChar));
                foreach (ListViewItem item in PLvLBO.Items)
                {
                    _Command.Parameters["?o"].Value = _ID_KU;
                    _Command.Parameters["?a"].Value = FStart.GGlava._Code_Glava;
                    // LBO items carry four codes at positions 0 to 3, including CODE_KOSGU at 3,
                    // then amounts at 4 to 6 and the comment at 7.
                    _Command.Parameters["?b"].Value = item.SubItems[0].Text;
                    _Command.Parameters["?c"].Value = item.SubItems[1].Text;
                    _Command.Parameters["?d"].Value = item.SubItems[2].Text;
                    _Command.Parameters["?e"].Value = item.SubItems[3].Text;
                    _Command.Parameters["?u"].Value = item.SubItems[4].Text.Replace(".", FStart.GCultureInfo.NumberFormat.NumberDecimalSeparator);
                    _Command.Parameters["?t"].Value = item.SubItems[5].Text.Replace(".", FStart.GCultureInfo.NumberFormat.NumberDecimalSeparator);
                    _Command.Parameters["?r"].Value = item.SubItems[6].Text.Replace(".", FStart.GCultureInfo.NumberFormat.NumberDecimalSeparator);
                    if (item.SubItems[7].Text == "") _Command.Parameters["?m"].Value = " "; else _Command.Parameters["?m"].Value = item.SubItems[7].Text;
                    _Command.ExecuteNonQuery();
                }
            }
        }

        #endregion

        #region Ku_Info_Edit

        /// <summary>
        /// Updates the Ku_info row of _ID_KU from the fields. The three dates, the two integer ids
        /// and the WHERE key are written into the SQL text itself, while the text fields and totals
        /// are bound as parameters.
        /// </summary>
        public void Ku_Info_Edit()
        {
            String _str;
            _str = " Update   Ku_info Set ";
            _str = _str + "num_ku = ?,";
            // Each date is parsed with DateTime.Parse under the current culture and written as a
            // #MM/dd/yyyy# literal, month first whatever the culture; a value read as the fifth of
            // March becomes #03/05/ followed by the year. An empty or null date makes
            // DateTime.Parse throw, so all three dates must be set before calling.
            _str = _str + "date_ku = #" + System.DateTime.Parse(this._DATE_KU).ToString("MM") + "/" + System.DateTime.Parse(this._DATE_KU).ToString("dd") + "/" + System.DateTime.Parse(this._DATE_KU).ToString("yyyy") + "#,";
            _str = _str + "date_activ_ku = #" + System.DateTime.Parse(this._DATE_ACTIV_KU).ToString("MM") + "/" + System.DateTime.Parse(this._DATE_ACTIV_KU).ToString("dd") + "/" + System.DateTime.Parse(this._DATE_ACTIV_KU).ToString("yyyy") + "#,";
            _str = _str + "date_signature_ku = #" + System.DateTime.Parse(this._DATE_SIGNATURE_KU).ToString("MM") + "/" + System.DateTime.Parse(this._DATE_SIGNATURE_KU).ToString("dd") + "/" + System.DateTime.Parse(this._DATE_SIGNATURE_KU).ToString("yyyy") + "#,";
            _str = _str + "code_glava =  ?,";
            _str = _str + "num_account=  ?,";
            _str = _str + "id_secret=  " + this._ID_SECRET + ",";
            _str = _str + "id_vid_ku=  " + this._ID_VID_KU + ",";
            _str = _str + "code_spec_directive=  ?,";
            _str = _str + "name_spec_directive=  ?,";
            _str = _str + "fio_executor=   ?,";
            _str = _str + "post_executor=   ?,";
            _str = _str + "phone_executor=  ?,";
            _str = _str + "fio_chief=    ?,";
            _str = _str + "post_chief=   ?,";
            _str = _str + "fio_main_chief=   ?,";
            _str = _str + "post_main_chief=   ?,";
            _str = _str + "ba_itogo_Year1= ? , ";
            _str = _str + "ba_itogo_Year2= ? ,";
            _str = _str + "ba_itogo_Year3= ?, ";
            _str = _str + "lbo_itogo_Year1= ?,  ";
            _str = _str + "lbo_itogo_Year2= ?, ";
            _str = _str + "lbo_itogo_Year3= ?, ";
            _str = _str + "of_itogo_Year1= ? ";
            _str = _str + " Where id_ku =   " + _ID_KU;

            using (OleDbCommand _Command = new OleDbCommand(_str, FStart.Gds._OleCon2007))
            {
                // The twelve text parameters are added first because their placeholders come first
                // in the SET list. The seven Decimal parameters are added afterwards for the seven
                // trailing placeholders, 19 in all. Reordering either the SET list or these Add
                // calls breaks the positional match.
                _Command.Parameters.Add(new OleDbParameter("?num_ku", OleDbType.VarChar));
                _Command.Parameters.Add(new OleDbParameter("?code_glava", OleDbType.VarChar));
                _Command.Parameters.Add(new OleDbParameter("?num_account", OleDbType.VarChar));
                _Command.Parameters.Add(new OleDbParameter("?code_spec_directive", OleDbType.VarChar));
                _Command.Parameters.Add(new OleDbParameter("?name_spec_directive", OleDbType.VarChar));
                _Command.Parameters.Add(new OleDbParameter("?fio_executor", OleDbType.VarChar));
                _Command.Parameters.Add(new OleDbParameter("?post_executor", OleDbType.VarChar));
                _Command.Parameters.Add(new OleDbParameter("?phone_executor", OleDbType.VarChar));
                _Command.Parameters.Add(new OleDbParameter("?fio_chief", OleDbType.VarChar));
                _Command.Parameters.Add(new OleDbParameter("?post_chief", OleDbType.VarChar));
                _Command.Parameters.Add(new OleDbParameter("?fio_main_chief", OleDbType.VarChar));
                _Command.Parameters.Add(new OleDbParameter("?post_main_chief", OleDbType.VarChar));
                // Null strings are sent as empty strings, so a field that was never filled sets
                // its column to "" instead of failing.
                _Command.Parameters["?num_ku"].Value = this._NOM_KU ?? "";
                _Command.Parameters["?code_glava"].Value = this._CODE_GLAVA ?? "";
                _Command.Parameters["?num_account"].Value = this._NUM_ACCOUNT ?? "";
                _Command.Parameters["?code_spec_directive"].Value = this._CODE_SPEC_DIRECTIVE ?? "";
                _Command.Parameters["?name_spec_directive"].Value = this._NAME_SPEC_DIRECTIVE ?? "";
                _Command.Parameters["?fio_executor"].Value = this._FIO_EXECUTOR ?? "";
                _Command.Parameters["?post_executor"].Value = this._POST_EXECUTOR ?? "";
                _Command.Parameters["?phone_executor"].Value = this._PHONE_EXECUTOR ?? "";
                _Command.Parameters["?fio_chief"].Value = this._FIO_CHIEF ?? "";
                _Command.Parameters["?post_chief"].Value = this._POST_CHIEF ?? "";
                _Command.Parameters["?fio_main_chief"].Value = this._FIO_MAIN_CHIEF ?? "";
                _Command.Parameters["?post_main_chief"].Value = this._POST_MAIN_CHIEF ?? "";

                _Command.Parameters.Add(new OleDbParameter("?ba_itogo_Year1", OleDbType.Decimal));
                _Command.Parameters.Add(new OleDbParameter("?ba_itogo_Year2", OleDbType.Decimal));
                _Command.Parameters.Add(new OleDbParameter("?ba_itogo_Year3", OleDbType.Decimal));
                _Command.Parameters.Add(new OleDbParameter("?lbo_itogo_Year1", OleDbType.Decimal));
                _Command.Parameters.Add(new OleDbParameter("?lbo_itogo_Year2", OleDbType.Decimal));
                _Command.Parameters.Add(new OleDbParameter("?lbo_itogo_Year3", OleDbType.Decimal));
                _Command.Parameters.Add(new OleDbParameter("?of_itogo_Year1", OleDbType.Decimal));
                _Command.Parameters["?ba_itogo_Year1"].Value = this._BA_ITOGO_YEAR1;
                _Command.Parameters["?ba_itogo_Year2"].Value = this._BA_ITOGO_YEAR2;
                _Command.Parameters["?ba_itogo_Year3"].Value = this._BA_ITOGO_YEAR3;
                _Command.Parameters["?lbo_itogo_Year1"].Value = this._LBO_ITOGO_YEAR1;
                _Command.Parameters["?lbo_itogo_Year2"].Value = this._LBO_ITOGO_YEAR2;
                _Command.Parameters["?lbo_itogo_Year3"].Value = this._LBO_ITOGO_YEAR3;
                _Command.Parameters["?of_itogo_Year1"].Value = this._OF_ITOGO_YEAR1;
                _Command.ExecuteNonQuery();

            }
        }

        #endregion

        #region Ku_INFO_delete

        /// <summary>
        /// Deletes only the Ku_info header row of _ID_KU; Ku_ROW_LBO_BA_delete removes the BA and
        /// LBO rows separately.
        /// </summary>
        public void Ku_INFO_delete()
        {
            String _str = " Delete  from Ku_info";
            _str = _str + " Where Id_ku = ? ";
            using (OleDbCommand _Command = new OleDbCommand(_str, FStart.Gds._OleCon2007))
            {
                _Command.Parameters.Add(new OleDbParameter("?o", OleDbType.BigInt));
                _Command.Parameters["?o"].Value = this._ID_KU;
                _Command.ExecuteNonQuery();
            }
        }

        #endregion

        #region Ku_ROW_LBO_BA_delete

        /// <summary>
        /// Deletes all KU_ROW_BA rows and then all Ku_ROW_LBO rows of _ID_KU, each with its own
        /// command; Ku_ROW_OF and Ku_file rows are not touched. Calling this and then
        /// KU_ROW_BA_LBO_Add replaces a record's BA and LBO rows with the current list contents.
        /// </summary>
        public void Ku_ROW_LBO_BA_delete()
        {
            String _str = " Delete  from Ku_ROW_BA";
            _str = _str + " Where Id_ku = ? ";
            using (OleDbCommand _Command = new OleDbCommand(_str, FStart.Gds._OleCon2007))
            {
                _Command.Parameters.Add(new OleDbParameter("?o", OleDbType.BigInt));
                _Command.Parameters["?o"].Value = this._ID_KU;
                _Command.ExecuteNonQuery();
            }
            _str = " Delete  from  Ku_ROW_LBO";
            _str = _str + " Where Id_ku = ? ";
            using (OleDbCommand _Command = new OleDbCommand(_str, FStart.Gds._OleCon2007))
            {
                _Command.Parameters.Add(new OleDbParameter("?o", OleDbType.BigInt));
                _Command.Parameters["?o"].Value = this._ID_KU;
                _Command.ExecuteNonQuery();
            }
        }

        #endregion

        #region GlavaACCount_Edit

        /// <summary>
        /// Writes _NUM_ACCOUNT into NUM_ACCOUNT_R of Spr_Glava_main only when no row there already
        /// holds a non-blank value. The first loop returns as soon as it finds a value that is not
        /// empty after Trim; DBNull reads as "" through ToString and counts as blank.
        /// </summary>
        public void GlavaACCount_Edit()
        {
            String _str;
            _str = " Select NUM_ACCOUNT_R From Spr_Glava_main ";
            using (OleDbCommand _Command = new OleDbCommand(_str, FStart.Gds._OleCon2007))
            {
                OleDbDataReader _DR = _Command.ExecuteReader();
                while (_DR.Read())
                {
                    // The reader is closed before the early return so it does not stay open on the
                    // shared connection.
                    if (_DR["NUM_ACCOUNT_R"].ToString().Trim() != "") { _DR.Close(); return; }
                }
                _DR.Close();
            }
            // The UPDATE has no WHERE clause, so it sets NUM_ACCOUNT_R on every row of
            // Spr_Glava_main; on an empty table it changes nothing.
            _str = " Update   Spr_Glava_main Set ";
            _str = _str + "NUM_ACCOUNT_R = ?";
            using (OleDbCommand _Command = new OleDbCommand(_str, FStart.Gds._OleCon2007))
            {
                _Command.Parameters.Add(new OleDbParameter("?num_account", OleDbType.VarChar));
                // A null _NUM_ACCOUNT is stored as an empty string, which a later call treats as
                // blank and overwrites.
                _Command.Parameters["?num_account"].Value = this._NUM_ACCOUNT ?? "";
                _Command.ExecuteNonQuery();
            }
        }

        #endregion

        #region RR_ROW_BA_LBO_Select

        /// <summary>
        /// Loads the BA and LBO rows of _ID_KU into the two ListViews, with the subitem layouts
        /// that KU_ROW_BA_LBO_Add reads back.
        /// </summary>
        public void RR_ROW_BA_LBO_Select(ListView PLvBA, ListView PLvLBO)
        {
            String _selectstr = " Select CODE_RAZDEL,CODE_STATIA, ";
            _selectstr = _selectstr + "CODE_VID,CODE_KOSGU,BA_YEAR1,BA_YEAR2,BA_YEAR3, Comment";
            _selectstr = _selectstr + " From  KU_ROW_BA ";
            _selectstr = _selectstr + " Where Id_KU=? ";
            using (OleDbCommand _Command = new OleDbCommand(_selectstr, FStart.Gds._OleCon2007))
            {
                _Command.Parameters.Add(new OleDbParameter("?o", OleDbType.BigInt));
                _Command.Parameters["?o"].Value = this._ID_KU;
                OleDbDataReader _DR = _Command.ExecuteReader();
                // HasRows skips building the array when the key has no BA rows; the list is then
                // left as it was.
                if (_DR.HasRows)
                {
                    string[] strarr = new string[7];
                    while (_DR.Read())
                    {
                        strarr[0] = _DR["CODE_RAZDEL"].ToString();
                        strarr[1] = _DR["CODE_STATIA"].ToString();
                        strarr[2] = _DR["CODE_VID"].ToString();
                        // BA amounts are formatted with "N2": two decimals plus the group
                        // separators of the current culture, so 1234.5 shows as "1,234.50" under
                        // en-US, and DBNull comes out as "". CODE_KOSGU is selected but not placed
                        // in the array, which keeps the seven-position BA layout.
                        strarr[3] = String.Format("{0:N2}", _DR["BA_YEAR1"]);
                        strarr[4] = String.Format("{0:N2}", _DR["BA_YEAR2"]);
                        strarr[5] = String.Format("{0:N2}", _DR["BA_YEAR3"]);
                        strarr[6] = _DR["Comment"].ToString();
                        ListViewItem listitem = new ListViewItem(strarr);
                        // Items are only added, never cleared, so loading the same key twice shows
                        // each row twice.
                        PLvBA.Items.Add(listitem);

                    }
                }
                _DR.Close();
            }

            _selectstr = " Select CODE_RAZDEL,CODE_STATIA, ";
            _selectstr = _selectstr + "CODE_VID,CODE_KOSGU,LBO_YEAR1,LBO_YEAR2,LBO_YEAR3, Comment";
            _selectstr = _selectstr + " From  KU_ROW_LBO ";
            _selectstr = _selectstr + " Where Id_KU=? ";
            using (OleDbCommand _Command = new OleDbCommand(_selectstr, FStart.Gds._OleCon2007))
            {
                _Command.Parameters.Add(new OleDbParameter("?o", OleDbType.BigInt));
                _Command.Parameters["?o"].Value = this._ID_KU;
                OleDbDataReader _DR = _Command.ExecuteReader();
                if (_DR.HasRows)
                {
                    string[] strarr = new string[8];
                    while (_DR.Read())
                    {
                        strarr[0] = _DR["CODE_RAZDEL"].ToString();
                        strarr[1] = _DR["CODE_STATIA"].ToString();
                        strarr[2] = _DR["CODE_VID"].ToString();
                        strarr[3] = _DR["CODE_KOSGU"].ToString();
                        // LBO amounts are the column values' plain ToString, without the N2
                        // formatting used for BA, and CODE_KOSGU fills position 3.
                        strarr[4] = _DR["LBO_YEAR1"].ToString();
                        strarr[5] = _DR["LBO_YEAR2"].ToString();
                        strarr[6] = _DR["LBO_YEAR3"].ToString();
                        strarr[7] = _DR["Comment"].ToString();
                        ListViewItem listitem = new ListViewItem(strarr);
                        PLvLBO.Items.Add(listitem);

                    }
                }
                _DR.Close();
            }
        }

        #endregion
    }
}
