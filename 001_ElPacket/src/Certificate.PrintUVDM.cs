/*
 * Builds the three data tables that a FastReport certificate template prints, then shows the
 * report. DataPart1 is rolled up into a grand total plus section, subsection, article and type
 * rows. DataPart2 is rolled up the same way, with economic-code rows and their parent codes added.
 * DataPart3 becomes funding-source rows, each preceded by its chain of parent sources. Each new
 * row gets its name from a reference table through the shared Cls_Access.OleDbConnect connection.
 * The last non-empty part chooses which template is loaded; all three tables are registered, bound
 * to bands by position, and given header parameters from the class's other fields before the
 * report is shown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;


using System.Windows.Forms;


using ElPacketAnswer;
namespace ElPacket
{
    public static partial class Certificate
    {

        /// <summary>
        /// Needs Cls_Access.OleDbConnect open and DataPart1/2/3 filled. Every entry in parts 1 and
        /// 2 must have a RAZDELCode of at least four characters, or Substring throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public static void PrintUVDM()
        {
            // One query string, command and reader are reused for every lookup in the method, so
            // each lookup fully replaces the previous one before running.
            string _SQLRequest;
            List<DataPrint> _DataAllPrint;
            DataPrint _tmpDP;
            DataRow _newRow;

            // Every reader opened through these variables is closed before the next command runs,
            // so only one reader is open on the shared connection at a time.
            System.Data.OleDb.OleDbCommand _TempCommand;
            System.Data.OleDb.OleDbDataReader _TempReader;

            // Each non-empty part overwrites this value, so the highest non-empty part wins. For
            // example, with parts 1 and 2 filled and part 3 empty it ends at 2. If every part is
            // empty it stays 0 and no template file is chosen.
            int _partprint = 0;
            //Считывание с первой части
            DataTable _tBA = new DataTable("BA");

            // Columns are untyped strings because the sums are formatted as text before rows are
            // added. Their order must match the ItemArray built for each row below.
            _tBA.Columns.Add(new DataColumn("NAME"));
            _tBA.Columns.Add(new DataColumn("CODE_RAZDEL"));
            _tBA.Columns.Add(new DataColumn("CODE_PODRAZDEL"));
            _tBA.Columns.Add(new DataColumn("CODE_STATIA"));
            _tBA.Columns.Add(new DataColumn("CODE_VID"));
            _tBA.Columns.Add(new DataColumn("SUM_YEAR1"));
            _tBA.Columns.Add(new DataColumn("SUM_YEAR2"));
            _tBA.Columns.Add(new DataColumn("SUM_YEAR3"));

            // Rows are accumulated in this list and found again by linear FindIndex on their code
            // combination. Each entry therefore scans the list several times, and the list grows
            // with the number of distinct codes.
            _DataAllPrint = new List<DataPrint>();
            //Данные должны быть отсортированы от верху к низу от общей суммы к детализированной.
            if (DataPart1.Count > 0)
            {
                _partprint = 1;

                // Each entry's three yearly amounts are added to five rows: total, section,
                // subsection, article and type. For example, entries with RAZDELCode "1120",
                // STATIACode "010", VIDCode "120", year1 5 and with "1120", "010", "240", year1 3
                // give total 8, section "11" 8, subsection "11"/"20" 8, article "010" 8, and type
                // rows of 5 and 3.
                foreach (Data _ba in DataPart1)
                {
                    #region Если Код равен 00 вносим суммы в глобальное поле всех сумм
                    // The grand-total row is recognised only by CODE_RAZDEL "00", whatever its
                    // other codes.
                    int indexCodePrint = _DataAllPrint.FindIndex(c => (c.CODE_RAZDEL == "00"));
                    if (indexCodePrint != -1)
                    {
                        _DataAllPrint[indexCodePrint].SUM_YEAR1 += _ba.SUM_YEAR1;
                        _DataAllPrint[indexCodePrint].SUM_YEAR2 += _ba.SUM_YEAR2;
                        _DataAllPrint[indexCodePrint].SUM_YEAR3 += _ba.SUM_YEAR3;
                    }
                    else
                    {
                        // The total row is created from the first entry's amounts, with an empty
                        // name and empty lower codes. Later entries only add to it.
                        _tmpDP = new DataPrint();
                        _tmpDP.CODE_RAZDEL = "00";
                        _tmpDP.CODE_PODRAZDEL = "";
                        _tmpDP.CODE_STATIA = "";
                        _tmpDP.CODE_VID = "";
                        _tmpDP.NAME = "";
                        _tmpDP.SUM_YEAR1 = _ba.SUM_YEAR1;
                        _tmpDP.SUM_YEAR2 = _ba.SUM_YEAR2;
                        _tmpDP.SUM_YEAR3 = _ba.SUM_YEAR3;
                        _DataAllPrint.Add(_tmpDP);
                    }
                    #endregion

                    #region Если коды раздела согласно datac равны 11-01-01-120 - Выделяем 2 символа в отдельную строку, коды подраздела, статьи и вида оставляем пустыми
                    // Section row key: the first two characters of RAZDELCode, with subsection,
                    // article and type empty. For RAZDELCode "1120" the key is "11".
                    indexCodePrint = _DataAllPrint.FindIndex(c => (c.CODE_RAZDEL == _ba.RAZDELCode.Substring(0, 2) && c.CODE_PODRAZDEL == "" &&
                                                                  c.CODE_STATIA == "" && c.CODE_VID == ""));
                    if (indexCodePrint != -1)
                    {
                        _DataAllPrint[indexCodePrint].SUM_YEAR1 += _ba.SUM_YEAR1;
                        _DataAllPrint[indexCodePrint].SUM_YEAR2 += _ba.SUM_YEAR2;
                        _DataAllPrint[indexCodePrint].SUM_YEAR3 += _ba.SUM_YEAR3;
                    }
                    else
                    {
                        _tmpDP = new DataPrint();
                        _tmpDP.CODE_RAZDEL = _ba.RAZDELCode.Substring(0, 2);
                        _tmpDP.CODE_PODRAZDEL = "";
                        _tmpDP.CODE_STATIA = "";
                        _tmpDP.CODE_VID = "";

                        // The section name is looked up as the two-character prefix plus "00", for
                        // example "1100" for "1120". OLE DB binds "?" placeholders by position, so
                        // the parameter name is informational and only the order of Parameters
                        // matters. Only reference rows marked SIGN_DELETE 'W' are considered.
                        _SQLRequest = "SELECT F_NAME_RAZDEL FROM KLK_RAZDEL WHERE CODE_RAZDEL = ? and KLK_RAZDEL.SIGN_DELETE = 'W'";
                        _TempCommand = new System.Data.OleDb.OleDbCommand(_SQLRequest, Cls_Access.OleDbConnect);
                        _TempCommand.Parameters.AddWithValue("CODE_RAZDEL", _ba.RAZDELCode.Substring(0, 2) + "00");
                        _TempReader = _TempCommand.ExecuteReader();
                        // When several reference rows match, each Read overwrites NAME, so the
                        // last row read wins. When none match, the name is empty.
                        if (_TempReader.HasRows)
                            while (_TempReader.Read())
                                _tmpDP.NAME = _TempReader["F_NAME_RAZDEL"].ToString();
                        else
                            _tmpDP.NAME = "";
                        // Closed here so the next command can run on the shared connection.
                        _TempReader.Close();

                        _tmpDP.SUM_YEAR1 = _ba.SUM_YEAR1;
                        _tmpDP.SUM_YEAR2 = _ba.SUM_YEAR2;
                        _tmpDP.SUM_YEAR3 = _ba.SUM_YEAR3;
                        _DataAllPrint.Add(_tmpDP);
                    }
                    #endregion

                    #region Если в datac коды раздела 11-20-01-120 - собирем инфу во вторую строчку по подразделу (11-20)
                    // Subsection row key: characters 0–1 and 2–3 of RAZDELCode, with article and
                    // type empty. For "1120" it is "11"/"20".
                    indexCodePrint = _DataAllPrint.FindIndex(c => (c.CODE_RAZDEL == _ba.RAZDELCode.Substring(0, 2) && c.CODE_PODRAZDEL == _ba.RAZDELCode.Substring(2, 2) &&
                                                                   c.CODE_STATIA == "" && c.CODE_VID == ""));
                    if (indexCodePrint != -1)
                    {
                        _DataAllPrint[indexCodePrint].SUM_YEAR1 += _ba.SUM_YEAR1;
                        _DataAllPrint[indexCodePrint].SUM_YEAR2 += _ba.SUM_YEAR2;
                        _DataAllPrint[indexCodePrint].SUM_YEAR3 += _ba.SUM_YEAR3;
                    }
                    else
                    {
                        _tmpDP = new DataPrint();
                        _tmpDP.CODE_RAZDEL = _ba.RAZDELCode.Substring(0, 2);
                        _tmpDP.CODE_PODRAZDEL = _ba.RAZDELCode.Substring(2, 2);
                        _tmpDP.CODE_STATIA = "";
                        _tmpDP.CODE_VID = "";

                        _SQLRequest = "SELECT F_NAME_RAZDEL FROM KLK_RAZDEL WHERE CODE_RAZDEL = ? and KLK_RAZDEL.SIGN_DELETE = 'W'";
                        _TempCommand = new System.Data.OleDb.OleDbCommand(_SQLRequest, Cls_Access.OleDbConnect);
                        // The subsection name comes from the same table as the section name but is
                        // searched with the full RAZDELCode, such as "1120".
                        _TempCommand.Parameters.AddWithValue("CODE_RAZDEL", _ba.RAZDELCode);
                        _TempReader = _TempCommand.ExecuteReader();
                        if (_TempReader.HasRows)
                            while (_TempReader.Read())
                                _tmpDP.NAME = _TempReader["F_NAME_RAZDEL"].ToString();
                        else
                            _tmpDP.NAME = "";
                        _TempReader.Close();

                        _tmpDP.SUM_YEAR1 = _ba.SUM_YEAR1;
                        _tmpDP.SUM_YEAR2 = _ba.SUM_YEAR2;
                        _tmpDP.SUM_YEAR3 = _ba.SUM_YEAR3;
                        _DataAllPrint.Add(_tmpDP);
                    }
                    #endregion

                    #region Если 11-20-010-010 - собираем инфу для третьей строчки. Статьи
                    // Article row key adds STATIACode. The == comparison treats two null codes as
                    // equal, so entries without an article still share one row.
                    indexCodePrint = _DataAllPrint.FindIndex(c => (c.CODE_RAZDEL == _ba.RAZDELCode.Substring(0, 2) && c.CODE_PODRAZDEL == _ba.RAZDELCode.Substring(2, 2) &&
                                                                   c.CODE_STATIA == _ba.STATIACode && c.CODE_VID == ""));
                    if (indexCodePrint != -1)
                    {
                        _DataAllPrint[indexCodePrint].SUM_YEAR1 += _ba.SUM_YEAR1;
                        _DataAllPrint[indexCodePrint].SUM_YEAR2 += _ba.SUM_YEAR2;
                        _DataAllPrint[indexCodePrint].SUM_YEAR3 += _ba.SUM_YEAR3;
                    }
                    else
                    {
                        _tmpDP = new DataPrint();
                        _tmpDP.CODE_RAZDEL = _ba.RAZDELCode.Substring(0, 2);
                        _tmpDP.CODE_PODRAZDEL = _ba.RAZDELCode.Substring(2, 2);
                        _tmpDP.CODE_STATIA = _ba.STATIACode;
                        _tmpDP.CODE_VID = "";

                        _SQLRequest = "SELECT F_NAME_STATIA FROM KLK_STATIA WHERE CODE_STATIA = ? and KLK_STATIA.SIGN_DELETE = 'W'";
                        _TempCommand = new System.Data.OleDb.OleDbCommand(_SQLRequest, Cls_Access.OleDbConnect);
                        // A null code is sent as "" so the parameter always carries a string
                        // value.
                        _TempCommand.Parameters.AddWithValue("CODE_STATIA", _ba.STATIACode ?? "");
                        _TempReader = _TempCommand.ExecuteReader();
                        if (_TempReader.HasRows)
                            while (_TempReader.Read())
                                _tmpDP.NAME = _TempReader["F_NAME_STATIA"].ToString();
                        else
                            _tmpDP.NAME = "";
                        _TempReader.Close();

                        _tmpDP.SUM_YEAR1 = _ba.SUM_YEAR1;
                        _tmpDP.SUM_YEAR2 = _ba.SUM_YEAR2;
                        _tmpDP.SUM_YEAR3 = _ba.SUM_YEAR3;
                        _DataAllPrint.Add(_tmpDP);
                    }
                    #endregion

                    #region Если виды. Собираем инфу в четвертую строчку
                    // Type row key uses all four codes. This is the most detailed level for part
                    // 1.
                    indexCodePrint = _DataAllPrint.FindIndex(c => (c.CODE_RAZDEL == _ba.RAZDELCode.Substring(0, 2) && c.CODE_PODRAZDEL == _ba.RAZDELCode.Substring(2, 2) &&
                                                                   c.CODE_STATIA == _ba.STATIACode && c.CODE_VID == _ba.VIDCode));
                    if (indexCodePrint != -1)
                    {
                        _DataAllPrint[indexCodePrint].SUM_YEAR1 += _ba.SUM_YEAR1;
                        _DataAllPrint[indexCodePrint].SUM_YEAR2 += _ba.SUM_YEAR2;
                        _DataAllPrint[indexCodePrint].SUM_YEAR3 += _ba.SUM_YEAR3;
                    }
                    else
                    {
                        _tmpDP = new DataPrint();
                        _tmpDP.CODE_RAZDEL = _ba.RAZDELCode.Substring(0, 2);
                        _tmpDP.CODE_PODRAZDEL = _ba.RAZDELCode.Substring(2, 2);
                        _tmpDP.CODE_STATIA = _ba.STATIACode;
                        _tmpDP.CODE_VID = _ba.VIDCode;

                        _SQLRequest = "SELECT F_NAME_VID FROM KLK_VID WHERE CODE_VID = ? and KLK_VID.SIGN_DELETE = 'W'";
                        _TempCommand = new System.Data.OleDb.OleDbCommand(_SQLRequest, Cls_Access.OleDbConnect);
                        // As with the article lookup, a null type code is passed as "".
                        _TempCommand.Parameters.AddWithValue("CODE_VID", _ba.VIDCode ?? "");
                        _TempReader = _TempCommand.ExecuteReader();
                        if (_TempReader.HasRows)
                            while (_TempReader.Read())
                                _tmpDP.NAME = _TempReader["F_NAME_VID"].ToString();
                        else
                            _tmpDP.NAME = "";
                        _TempReader.Close();
                        _tmpDP.SUM_YEAR1 = _ba.SUM_YEAR1;
                        _tmpDP.SUM_YEAR2 = _ba.SUM_YEAR2;
                        _tmpDP.SUM_YEAR3 = _ba.SUM_YEAR3;
                        _DataAllPrint.Add(_tmpDP);
                    }
                    #endregion
                }

                // Each OrderBy re-sorts the whole sequence, and LINQ ordering is stable, so only
                // the last key sets the final order; the earlier keys only decide ties. The last
                // key concatenates every code, so a parent key is a prefix of its children's keys
                // and sorts before them ("11" < "1120" < "1120010" < "1120010120"). The total "00"
                // sorts first while section codes are above "00".
                _DataAllPrint = _DataAllPrint.OrderBy(c => (c.CODE_RAZDEL))
                                             .OrderBy(c => (c.CODE_RAZDEL + c.CODE_PODRAZDEL))
                                             .OrderBy(c => (c.CODE_RAZDEL + c.CODE_PODRAZDEL + c.CODE_STATIA))
                                             .OrderBy(c => (c.CODE_RAZDEL + c.CODE_PODRAZDEL + c.CODE_STATIA + c.CODE_VID))
                                             .ToList();
                _tBA.Rows.Clear();

                foreach (DataPrint _dp in _DataAllPrint)
                {

                    _newRow = _tBA.NewRow();

                    // Values are given in the column order of _tBA. Sums use "#,##0.0": one
                    // decimal and group separators from the current culture, so 1234567.89 prints
                    // as 1,234,567.9 with a comma separator.
                    _newRow.ItemArray = new object[] { _dp.NAME,
                                                       _dp.CODE_RAZDEL,
                                                       _dp.CODE_PODRAZDEL,
                                                       _dp.CODE_STATIA,
                                                       _dp.CODE_VID,
                                                       _dp.SUM_YEAR1.ToString("#,##0.0"),
                                                       _dp.SUM_YEAR2.ToString("#,##0.0"),
                                                       _dp.SUM_YEAR3.ToString("#,##0.0")
                    };

                    _tBA.Rows.Add(_newRow);
                }

            }

            #region Данные для второй стронички
            // The second table has the same layout as the first, with a CODE_KOSGU column inserted
            // before the sums.
            DataTable _tLBO = new DataTable("LBO");

            _tLBO.Columns.Add(new DataColumn("NAME"));
            _tLBO.Columns.Add(new DataColumn("CODE_RAZDEL"));
            _tLBO.Columns.Add(new DataColumn("CODE_PODRAZDEL"));
            _tLBO.Columns.Add(new DataColumn("CODE_STATIA"));
            _tLBO.Columns.Add(new DataColumn("CODE_VID"));
            _tLBO.Columns.Add(new DataColumn("CODE_KOSGU"));
            _tLBO.Columns.Add(new DataColumn("SUM_YEAR1"));
            _tLBO.Columns.Add(new DataColumn("SUM_YEAR2"));
            _tLBO.Columns.Add(new DataColumn("SUM_YEAR3"));

            // A new list is created so part 2 does not inherit part 1's rows.
            _DataAllPrint = new List<DataPrint>();

            if (DataPart2.Count > 0)
            {
                _partprint = 2;

                // Each entry goes through the same five levels as in part 1. Then its
                // economic-code row and every parent code up the SPR_KOSGU hierarchy receive the
                // same amounts.
                foreach (Data _lbo in DataPart2)
                {
                    #region Если Код равен 00 вносим суммы в глобальное поле всех сумм
                    int indexCodePrint = _DataAllPrint.FindIndex(c => (c.CODE_RAZDEL == "00"));
                    if (indexCodePrint != -1)
                    {
                        _DataAllPrint[indexCodePrint].SUM_YEAR1 += _lbo.SUM_YEAR1;
                        _DataAllPrint[indexCodePrint].SUM_YEAR2 += _lbo.SUM_YEAR2;
                        _DataAllPrint[indexCodePrint].SUM_YEAR3 += _lbo.SUM_YEAR3;
                    }
                    else
                    {
                        _tmpDP = new DataPrint();
                        _tmpDP.CODE_RAZDEL = "00";
                        _tmpDP.CODE_PODRAZDEL = "";
                        _tmpDP.CODE_STATIA = "";
                        _tmpDP.CODE_VID = "";
                        _tmpDP.NAME = "";
                        _tmpDP.SUM_YEAR1 = _lbo.SUM_YEAR1;
                        _tmpDP.SUM_YEAR2 = _lbo.SUM_YEAR2;
                        _tmpDP.SUM_YEAR3 = _lbo.SUM_YEAR3;
                        _DataAllPrint.Add(_tmpDP);
                    }
                    #endregion

                    #region Если коды раздела согласно datac равны 11-01-01-120 - Выделяем 2 символа в отдельную строку, коды подраздела, статьи и вида оставляем пустыми
                    indexCodePrint = _DataAllPrint.FindIndex(c => (c.CODE_RAZDEL == _lbo.RAZDELCode.Substring(0, 2) && c.CODE_PODRAZDEL == "" &&
                                                                  c.CODE_STATIA == "" && c.CODE_VID == ""));
                    if (indexCodePrint != -1)
                    {
                        _DataAllPrint[indexCodePrint].SUM_YEAR1 += _lbo.SUM_YEAR1;
                        _DataAllPrint[indexCodePrint].SUM_YEAR2 += _lbo.SUM_YEAR2;
                        _DataAllPrint[indexCodePrint].SUM_YEAR3 += _lbo.SUM_YEAR3;
                    }
                    else
                    {
                        _tmpDP = new DataPrint();
                        _tmpDP.CODE_RAZDEL = _lbo.RAZDELCode.Substring(0, 2);
                        _tmpDP.CODE_PODRAZDEL = "";
                        _tmpDP.CODE_STATIA = "";
                        _tmpDP.CODE_VID = "";
                        // Setting CODE_KOSGU to "" on the level rows keeps them from matching the
                        // economic-code search below, which also compares CODE_KOSGU.
                        _tmpDP.CODE_KOSGU = "";

                        _SQLRequest = "SELECT F_NAME_RAZDEL FROM KLK_RAZDEL WHERE CODE_RAZDEL = ? and KLK_RAZDEL.SIGN_DELETE = 'W'";
                        _TempCommand = new System.Data.OleDb.OleDbCommand(_SQLRequest, Cls_Access.OleDbConnect);
                        // As in part 1, the section name is looked up with the prefix plus "00".
                        _TempCommand.Parameters.AddWithValue("CODE_RAZDEL", _lbo.RAZDELCode.Substring(0, 2) + "00");
                        _TempReader = _TempCommand.ExecuteReader();
                        if (_TempReader.HasRows)
                            while (_TempReader.Read())
                                _tmpDP.NAME = _TempReader["F_NAME_RAZDEL"].ToString();
                        else
                            _tmpDP.NAME = "";
                        _TempReader.Close();

                        _tmpDP.SUM_YEAR1 = _lbo.SUM_YEAR1;
                        _tmpDP.SUM_YEAR2 = _lbo.SUM_YEAR2;
                        _tmpDP.SUM_YEAR3 = _lbo.SUM_YEAR3;
                        _DataAllPrint.Add(_tmpDP);
                    }
                    #endregion

                    #region Если в datac коды раздела 11-20-01-120 - собирем инфу во вторую строчку по подразделу (11-20)
                    indexCodePrint = _DataAllPrint.FindIndex(c => (c.CODE_RAZDEL == _lbo.RAZDELCode.Substring(0, 2) && c.CODE_PODRAZDEL == _lbo.RAZDELCode.Substring(2, 2) &&
                                                                   c.CODE_STATIA == "" && c.CODE_VID == ""));
                    if (indexCodePrint != -1)
                    {
                        _DataAllPrint[indexCodePrint].SUM_YEAR1 += _lbo.SUM_YEAR1;
                        _DataAllPrint[indexCodePrint].SUM_YEAR2 += _lbo.SUM_YEAR2;
                        _DataAllPrint[indexCodePrint].SUM_YEAR3 += _lbo.SUM_YEAR3;
                    }
                    else
                    {
                        _tmpDP = new DataPrint();
                        _tmpDP.CODE_RAZDEL = _lbo.RAZDELCode.Substring(0, 2);
                        _tmpDP.CODE_PODRAZDEL = _lbo.RAZDELCode.Substring(2, 2);
                        _tmpDP.CODE_STATIA = "";
                        _tmpDP.CODE_VID = "";
                        _tmpDP.CODE_KOSGU = "";

                        _SQLRequest = "SELECT F_NAME_RAZDEL FROM KLK_RAZDEL WHERE CODE_RAZDEL = ? and KLK_RAZDEL.SIGN_DELETE = 'W'";
                        _TempCommand = new System.Data.OleDb.OleDbCommand(_SQLRequest, Cls_Access.OleDbConnect);
                        // The full RAZDELCode is used for the subsection name.
                        _TempCommand.Parameters.AddWithValue("CODE_RAZDEL", _lbo.RAZDELCode);
                        _TempReader = _TempCommand.ExecuteReader();
                        if (_TempReader.HasRows)
                            while (_TempReader.Read())
                                _tmpDP.NAME = _TempReader["F_NAME_RAZDEL"].ToString();
                        else
                            _tmpDP.NAME = "";
                        _TempReader.Close();

                        _tmpDP.SUM_YEAR1 = _lbo.SUM_YEAR1;
                        _tmpDP.SUM_YEAR2 = _lbo.SUM_YEAR2;
                        _tmpDP.SUM_YEAR3 = _lbo.SUM_YEAR3;
                        _DataAllPrint.Add(_tmpDP);
                    }
                    #endregion

                    #region Если 11-20-010-010 - собираем инфу для третьей строчки. Статьи
                    // The article key requires an empty CODE_VID, so it never matches type rows or
                    // economic-code rows that carry a type code.
                    indexCodePrint = _DataAllPrint.FindIndex(c => (c.CODE_RAZDEL == _lbo.RAZDELCode.Substring(0, 2) && c.CODE_PODRAZDEL == _lbo.RAZDELCode.Substring(2, 2) &&
                                                                   c.CODE_STATIA == _lbo.STATIACode && c.CODE_VID == ""));
                    if (indexCodePrint != -1)
                    {
                        _DataAllPrint[indexCodePrint].SUM_YEAR1 += _lbo.SUM_YEAR1;
                        _DataAllPrint[indexCodePrint].SUM_YEAR2 += _lbo.SUM_YEAR2;
                        _DataAllPrint[indexCodePrint].SUM_YEAR3 += _lbo.SUM_YEAR3;
                    }
                    else
                    {
                        _tmpDP = new DataPrint();
                        _tmpDP.CODE_RAZDEL = _lbo.RAZDELCode.Substring(0, 2);
                        _tmpDP.CODE_PODRAZDEL = _lbo.RAZDELCode.Substring(2, 2);
                        _tmpDP.CODE_STATIA = _lbo.STATIACode;
                        _tmpDP.CODE_VID = "";
                        _tmpDP.CODE_KOSGU = "";

                        _SQLRequest = "SELECT F_NAME_STATIA FROM KLK_STATIA WHERE CODE_STATIA = ? and KLK_STATIA.SIGN_DELETE = 'W'";
                        _TempCommand = new System.Data.OleDb.OleDbCommand(_SQLRequest, Cls_Access.OleDbConnect);
                        _TempCommand.Parameters.AddWithValue("CODE_STATIA", _lbo.STATIACode ?? "");
                        _TempReader = _TempCommand.ExecuteReader();
                        if (_TempReader.HasRows)
                            while (_TempReader.Read())
                                _tmpDP.NAME = _TempReader["F_NAME_STATIA"].ToString();
                        else
                            _tmpDP.NAME = "";
                        _TempReader.Close();

                        _tmpDP.SUM_YEAR1 = _lbo.SUM_YEAR1;
                        _tmpDP.SUM_YEAR2 = _lbo.SUM_YEAR2;
                        _tmpDP.SUM_YEAR3 = _lbo.SUM_YEAR3;
                        _DataAllPrint.Add(_tmpDP);
                    }
                    #endregion

                    #region Если виды. Собираем инфу в четвертую строчку
                    // This key ignores CODE_KOSGU, so the economic-code rows for the same four
                    // codes also satisfy it. FindIndex returns the first match, and the type row
                    // is always added before any economic-code row for that combination, so the
                    // type row is the one found.
                    indexCodePrint = _DataAllPrint.FindIndex(c => (c.CODE_RAZDEL == _lbo.RAZDELCode.Substring(0, 2) && c.CODE_PODRAZDEL == _lbo.RAZDELCode.Substring(2, 2) &&
                                                                   c.CODE_STATIA == _lbo.STATIACode && c.CODE_VID == _lbo.VIDCode));
                    if (indexCodePrint != -1)
                    {
                        _DataAllPrint[indexCodePrint].SUM_YEAR1 += _lbo.SUM_YEAR1;
                        _DataAllPrint[indexCodePrint].SUM_YEAR2 += _lbo.SUM_YEAR2;
                        _DataAllPrint[indexCodePrint].SUM_YEAR3 += _lbo.SUM_YEAR3;
                    }
                    else
                    {
                        _tmpDP = new DataPrint();
                        _tmpDP.CODE_RAZDEL = _lbo.RAZDELCode.Substring(0, 2);
                        _tmpDP.CODE_PODRAZDEL = _lbo.RAZDELCode.Substring(2, 2);
                        _tmpDP.CODE_STATIA = _lbo.STATIACode;
                        _tmpDP.CODE_VID = _lbo.VIDCode;
                        // An empty CODE_KOSGU marks this as the type row, not an economic-code
                        // row.
                        _tmpDP.CODE_KOSGU = "";

                        _SQLRequest = "SELECT F_NAME_VID FROM KLK_VID WHERE CODE_VID = ? and KLK_VID.SIGN_DELETE = 'W'";
                        _TempCommand = new System.Data.OleDb.OleDbCommand(_SQLRequest, Cls_Access.OleDbConnect);
                        _TempCommand.Parameters.AddWithValue("CODE_VID", _lbo.VIDCode ?? "");
                        _TempReader = _TempCommand.ExecuteReader();
                        if (_TempReader.HasRows)
                            while (_TempReader.Read())
                                _tmpDP.NAME = _TempReader["F_NAME_VID"].ToString();
                        else
                            _tmpDP.NAME = "";
                        _TempReader.Close();
                        _tmpDP.SUM_YEAR1 = _lbo.SUM_YEAR1;
                        _tmpDP.SUM_YEAR2 = _lbo.SUM_YEAR2;
                        _tmpDP.SUM_YEAR3 = _lbo.SUM_YEAR3;
                        _DataAllPrint.Add(_tmpDP);
                    }
                    #endregion

                    #region Поиск кодов КОСГУ
                    // This row for the entry's own economic code is appended for every entry
                    // without searching for an existing row. Two entries with identical codes
                    // therefore produce two separate rows here.
                    _tmpDP = new DataPrint();
                    _tmpDP.CODE_RAZDEL = _lbo.RAZDELCode.Substring(0, 2);
                    _tmpDP.CODE_PODRAZDEL = _lbo.RAZDELCode.Substring(2, 2);
                    _tmpDP.CODE_STATIA = _lbo.STATIACode;
                    _tmpDP.CODE_VID = _lbo.VIDCode;
                    _tmpDP.CODE_KOSGU = _lbo.KOSGUCode;

                    _SQLRequest = "SELECT F_NAME_KOSGU FROM KLK_KOSGU WHERE CODE_KOSGU = ? and KLK_KOSGU.SIGN_DELETE = 'W'";
                    _TempCommand = new System.Data.OleDb.OleDbCommand(_SQLRequest, Cls_Access.OleDbConnect);
                    // A null KOSGUCode is sent as "" so the lookup still runs and returns an empty
                    // name.
                    _TempCommand.Parameters.AddWithValue("CODE_KOSGU", _lbo.KOSGUCode ?? "");
                    _TempReader = _TempCommand.ExecuteReader();
                    if (_TempReader.HasRows)
                        while (_TempReader.Read())
                            _tmpDP.NAME = _TempReader["F_NAME_KOSGU"].ToString();
                    else
                        _tmpDP.NAME = "";
                    _TempReader.Close();
                    _tmpDP.SUM_YEAR1 = _lbo.SUM_YEAR1;
                    _tmpDP.SUM_YEAR2 = _lbo.SUM_YEAR2;
                    _tmpDP.SUM_YEAR3 = _lbo.SUM_YEAR3;
                    _DataAllPrint.Add(_tmpDP);

                    // Walks up the economic-code hierarchy. Each pass asks SPR_KOSGU for the
                    // parent CODE_KOSGU_H of _codeKOSGU and then continues from that parent. For a
                    // chain A → B → C → "900", rows B and C are added or increased, and the walk
                    // stops at "900" without adding it.
                    bool _WHILE = true;
                    string _codeKOSGU = _lbo.KOSGUCode;

                    while (_WHILE == true)
                    {
                        // The LEFT JOIN returns a parent even when it has no KLK_KOSGU row, giving
                        // it an empty name. This query does not filter on SIGN_DELETE, unlike the
                        // name lookups above.
                        _SQLRequest = "SELECT SPR_KOSGU.CODE_KOSGU_H, KLK_KOSGU.F_NAME_KOSGU FROM SPR_KOSGU " +
                                      "LEFT JOIN KLK_KOSGU ON KLK_KOSGU.CODE_KOSGU = SPR_KOSGU.CODE_KOSGU_H " +
                                      "WHERE SPR_KOSGU.CODE_KOSGU = ?";
                        _TempCommand = new System.Data.OleDb.OleDbCommand(_SQLRequest, Cls_Access.OleDbConnect);
                        _TempCommand.Parameters.AddWithValue("CODE_KOSGU", _codeKOSGU ?? "");
                        _TempReader = _TempCommand.ExecuteReader();
                        if (_TempReader.HasRows)
                        {
                            while (_TempReader.Read())
                            {
                                // If several parent rows come back, each is processed in turn, and
                                // the walk continues from the last one read.
                                _codeKOSGU = _TempReader["CODE_KOSGU_H"].ToString();
                                // The break leaves the read loop, and clearing _WHILE ends the
                                // outer walk. The "900" code itself never becomes a row.
                                if (_codeKOSGU == "900")
                                {
                                    _WHILE = false;
                                    break;
                                }

                                // Parent rows are keyed by all four codes plus the parent code.
                                // Entries under the same four codes that share a parent add into
                                // one row.
                                indexCodePrint = _DataAllPrint.FindIndex(c => (c.CODE_RAZDEL == _lbo.RAZDELCode.Substring(0, 2) && c.CODE_PODRAZDEL == _lbo.RAZDELCode.Substring(2, 2) &&
                                                                   c.CODE_STATIA == _lbo.STATIACode && c.CODE_VID == _lbo.VIDCode && c.CODE_KOSGU == _codeKOSGU));
                                if (indexCodePrint != -1)
                                {
                                    _DataAllPrint[indexCodePrint].SUM_YEAR1 += _lbo.SUM_YEAR1;
                                    _DataAllPrint[indexCodePrint].SUM_YEAR2 += _lbo.SUM_YEAR2;
                                    _DataAllPrint[indexCodePrint].SUM_YEAR3 += _lbo.SUM_YEAR3;
                                }
                                else
                                {
                                    _tmpDP = new DataPrint();
                                    _tmpDP.CODE_RAZDEL = _lbo.RAZDELCode.Substring(0, 2);
                                    _tmpDP.CODE_PODRAZDEL = _lbo.RAZDELCode.Substring(2, 2);
                                    _tmpDP.CODE_STATIA = _lbo.STATIACode;
                                    _tmpDP.CODE_VID = _lbo.VIDCode;
                                    _tmpDP.CODE_KOSGU = _codeKOSGU;
                                    // The name is read from the joined column of the current
                                    // reader row while the reader is still open.
                                    _tmpDP.NAME = _TempReader["F_NAME_KOSGU"].ToString();
                                    _tmpDP.SUM_YEAR1 = _lbo.SUM_YEAR1;
                                    _tmpDP.SUM_YEAR2 = _lbo.SUM_YEAR2;
                                    _tmpDP.SUM_YEAR3 = _lbo.SUM_YEAR3;
                                    _DataAllPrint.Add(_tmpDP);
                                }
                            }
                        }
                        else
                        {
                            // No parent row in SPR_KOSGU ends the walk for this entry.
                            _WHILE = false;
                        }
                        _TempReader.Close();
                    }

                    #endregion

                }

                // Ordered as in part 1, with the final key extended by CODE_KOSGU. Economic-code
                // rows therefore follow their type row, which has the same prefix and a shorter
                // key.
                _DataAllPrint = _DataAllPrint.OrderBy(c => (c.CODE_RAZDEL))
                                             .OrderBy(c => (c.CODE_RAZDEL + c.CODE_PODRAZDEL))
                                             .OrderBy(c => (c.CODE_RAZDEL + c.CODE_PODRAZDEL + c.CODE_STATIA))
                                             .OrderBy(c => (c.CODE_RAZDEL + c.CODE_PODRAZDEL + c.CODE_STATIA + c.CODE_VID))
                                             .OrderBy(c => (c.CODE_RAZDEL + c.CODE_PODRAZDEL + c.CODE_STATIA + c.CODE_VID + c.CODE_KOSGU))
                                             .ToList();
                _tLBO.Rows.Clear();

                foreach (DataPrint _dp in _DataAllPrint)
                {

                    _newRow = _tLBO.NewRow();

                    // Values follow the column order of _tLBO, including CODE_KOSGU, and use the
                    // same "#,##0.0" formatting.
                    _newRow.ItemArray = new object[] { _dp.NAME,
                                                       _dp.CODE_RAZDEL,
                                                       _dp.CODE_PODRAZDEL,
                                                       _dp.CODE_STATIA,
                                                       _dp.CODE_VID,
                                                       _dp.CODE_KOSGU,
                                                       _dp.SUM_YEAR1.ToString("#,##0.0"),
                                                       _dp.SUM_YEAR2.ToString("#,##0.0"),
                                                       _dp.SUM_YEAR3.ToString("#,##0.0")
                    };

                    _tLBO.Rows.Add(_newRow);
                }

            }
            #endregion

            #region Для детализации по источникам
            // The funding-source table has only name, code and three sums. Its order is built
            // while walking the hierarchy and is never sorted afterwards.
            DataTable _tIST = new DataTable("IST");

            _tIST.Columns.Add(new DataColumn("NAME_IST"));
            _tIST.Columns.Add(new DataColumn("CODE_IST"));
            _tIST.Columns.Add(new DataColumn("SUM_YEAR1"));
            _tIST.Columns.Add(new DataColumn("SUM_YEAR2"));
            _tIST.Columns.Add(new DataColumn("SUM_YEAR3"));

            if (DataPart3.Count > 0)
            {
                _partprint = 3;

                // Source rows reuse DataPrint: CODE_RAZDEL holds the source code and TREE holds
                // the path of codes from the top ancestor down.
                List<DataPrint> _DataAllPrintIST = new List<DataPrint>();
                int _lastIndex = 0;

                //Формируем массив в заданном порядке
                foreach (Data _ist in DataPart3)
                {
                    _tmpDP = new DataPrint();
                    _tmpDP.CODE_RAZDEL = _ist.RAZDELCode;

                    // This name lookup does not filter on SIGN_DELETE.
                    _SQLRequest = "SELECT F_NAME_IST FROM KLK_IST WHERE CODE_IST = ?";
                    _TempCommand = new System.Data.OleDb.OleDbCommand(_SQLRequest, Cls_Access.OleDbConnect);
                    _TempCommand.Parameters.AddWithValue("CODE_IST", _ist.RAZDELCode ?? "");
                    _TempReader = _TempCommand.ExecuteReader();
                    if (_TempReader.HasRows)
                        while (_TempReader.Read())
                            _tmpDP.NAME = _TempReader["F_NAME_IST"].ToString();
                    else
                        _tmpDP.NAME = "";
                    _TempReader.Close();

                    _tmpDP.SUM_YEAR1 = _ist.SUM_YEAR1;
                    _tmpDP.SUM_YEAR2 = _ist.SUM_YEAR2;
                    _tmpDP.SUM_YEAR3 = _ist.SUM_YEAR3;
                    // TREE starts as the entry's own code. Ancestors added later get longer paths.
                    _tmpDP.TREE = _ist.RAZDELCode;
                    _DataAllPrintIST.Add(_tmpDP);

                    // _lastIndex points at the row just appended. Every new ancestor of this entry
                    // is inserted at that same position, so each insert pushes the entry and the
                    // nearer ancestors down. From an empty list: leaf L gives [L] and _lastIndex
                    // 0; parent P inserted at 0 gives [P, L]; grandparent G inserted at 0 gives
                    // [G, P, L].
                    _lastIndex = _DataAllPrintIST.Count - 1;

                    //Поиск источников
                    bool _WHILE = true;
                    string _codeIST = _ist.RAZDELCode;
                    // _errortree grows by prefixing each newly added ancestor code. Following the
                    // example above, it reads "P-L" and then "G-P-L". Ancestors that already
                    // existed do not extend it.
                    string _errortree = _codeIST;
                    while (_WHILE == true)
                    {
                        // The SIGN_DELETE condition applies to the joined KLK_IST table in WHERE.
                        // A parent without a KLK_IST row marked 'W' is therefore filtered out,
                        // which ends the walk just as having no parent does.
                        _SQLRequest = "SELECT SPR_IST.CODE_IST_H, KLK_IST.F_NAME_IST FROM SPR_IST " +
                                      "LEFT JOIN KLK_IST ON KLK_IST.CODE_IST = SPR_IST.CODE_IST_H " +
                                      "WHERE SPR_IST.CODE_IST = ? and KLK_IST.SIGN_DELETE = 'W'";
                        _TempCommand = new System.Data.OleDb.OleDbCommand(_SQLRequest, Cls_Access.OleDbConnect);
                        _TempCommand.Parameters.AddWithValue("CODE_IST", _codeIST ?? "");
                        _TempReader = _TempCommand.ExecuteReader();
                        if (_TempReader.HasRows)
                        {

                            _tmpDP = new DataPrint();

                            while (_TempReader.Read())
                            {
                                _codeIST = _TempReader["CODE_IST_H"].ToString();
                                // An empty parent code marks the top of the hierarchy. Clearing
                                // _WHILE and breaking ends the walk for this entry.
                                if (_codeIST == "")
                                {
                                    _WHILE = false;
                                    break;
                                }

                                //Если тут есть такой код источника - 
                                //обновляем существующий а не пихаем в самый низ
                                int indexCodePrint = _DataAllPrintIST.FindIndex(c => (c.CODE_RAZDEL == _codeIST));
                                // Only CODE_RAZDEL is compared. An ancestor that already exists,
                                // whether added as another entry's leaf or as its ancestor, keeps
                                // its position and only its sums grow.
                                if (indexCodePrint != -1)
                                {
                                    _DataAllPrintIST[indexCodePrint].SUM_YEAR1 += _ist.SUM_YEAR1;
                                    _DataAllPrintIST[indexCodePrint].SUM_YEAR2 += _ist.SUM_YEAR2;
                                    _DataAllPrintIST[indexCodePrint].SUM_YEAR3 += _ist.SUM_YEAR3;
                                }
                                else
                                {
                                    _tmpDP = new DataPrint();
                                    _tmpDP.NAME = _TempReader["F_NAME_IST"].ToString();
                                    // The code is read again from the reader, with the same value
                                    // as _codeIST, and later lookups for this source match on it.
                                    _tmpDP.CODE_RAZDEL = _TempReader["CODE_IST_H"].ToString();
                                    _tmpDP.SUM_YEAR1 = _ist.SUM_YEAR1;
                                    _tmpDP.SUM_YEAR2 = _ist.SUM_YEAR2;
                                    _tmpDP.SUM_YEAR3 = _ist.SUM_YEAR3;
                                    _errortree = _tmpDP.CODE_RAZDEL + "-" + _errortree;
                                    _tmpDP.TREE = _errortree;

                                    // Counting from the Add above, _lastIndex is at least 0, so
                                    // new ancestors go in front of this entry's row.
                                    if (_lastIndex >= 0)
                                        _DataAllPrintIST.Insert(_lastIndex, _tmpDP);
                                    else _DataAllPrintIST.Insert(0, _tmpDP);
                                }
                            }
                        }
                        else
                        {
                            _WHILE = false;
                        }
                        _TempReader.Close();
                    }

                }

                _tIST.Rows.Clear();

                foreach (DataPrint _dp in _DataAllPrintIST)
                {

                    _newRow = _tIST.NewRow();

                    // Values follow the column order of _tIST, with sums formatted as in the other
                    // tables.
                    _newRow.ItemArray = new object[] { _dp.NAME,
                                                       _dp.CODE_RAZDEL,
                                                       _dp.SUM_YEAR1.ToString("#,##0.0"),
                                                       _dp.SUM_YEAR2.ToString("#,##0.0"),
                                                       _dp.SUM_YEAR3.ToString("#,##0.0")
                    };

                    _tIST.Rows.Add(_newRow);
                }

            }
            #endregion

            // Создание отчета
            FastReport.Report _rep = new FastReport.Report();
            try
            {
            // Загрузка из файла
            switch (_partprint)
            {
                // The template comes from the RepPacket folder under the application's startup
                // path. It is chosen by the highest non-empty part.
                case 1: _rep.Load(Application.StartupPath + @"\RepPacket\REP_SPR_9_BA.frx");
                    break;
                case 2: _rep.Load(Application.StartupPath + @"\RepPacket\REP_SPR_9_BA_LBO.frx");
                    break;
                case 3: _rep.Load(Application.StartupPath + @"\RepPacket\REP_SPR_9_IST.frx");
                    break;
                default:
                    break;
            }

            // All three tables are registered whichever template was loaded, so a template can
            // print any of them, including empty ones.
            _rep.RegisterData(_tBA, "BA");
            _rep.RegisterData(_tLBO, "LBO");
            _rep.RegisterData(_tIST, "IST");

            // Only the first page's bands are bound.
            FastReport.ReportPage page = (FastReport.ReportPage)_rep.Pages[0];

            // Bands are matched by name and bound by dictionary position. This relies on the data
            // sources sitting at indexes 0, 1 and 2 in the BA, LBO, IST order used when
            // registering. Band names not listed keep their template settings.
            for (int i = 0; i <= page.Bands.Count - 1; i++)
            {
                if (page.Bands[i].Name == "DataBA")
                {
                    ((FastReport.DataBand)page.Bands[i]).DataSource = (FastReport.Data.DataSourceBase)_rep.Dictionary.DataSources[0];
                }
                if (page.Bands[i].Name == "DataLBO")
                {
                    ((FastReport.DataBand)page.Bands[i]).DataSource = (FastReport.Data.DataSourceBase)_rep.Dictionary.DataSources[1];
                }
                if (page.Bands[i].Name == "DataIst")
                {
                    ((FastReport.DataBand)page.Bands[i]).DataSource = (FastReport.Data.DataSourceBase)_rep.Dictionary.DataSources[2];
                }
            }

            // Each parameter name must exist in the loaded template.
            _rep.SetParameterValue("KONTR_CHISLO", MakeControlNumber().ToString());
            _rep.SetParameterValue("GRBS_NAME", GRBSName);
            _rep.SetParameterValue("GRBS_CODE", GRBSCode);
            _rep.SetParameterValue("DEP_NAME", DepName);
            _rep.SetParameterValue("DEP_CODE", DepCode);
            _rep.SetParameterValue("CH_IZM_NAME", ChangeName);
            _rep.SetParameterValue("CH_IZM_CODE", ChangeCode);
            // FinYear is parsed as an integer, so a non-numeric value throws FormatException
            // before the report is shown.
            _rep.SetParameterValue("tYEAR", int.Parse(FinYear));
            // The form date is printed as day.month.year with two-digit day and month.
            _rep.SetParameterValue("DATEFORPRINT", DateForm.ToString("dd.MM.yyyy"));

            // The basis text is put together in three steps. For text "Order", no date and number
            // " 15 ", it yields "Order № 15". With empty text but a date, it starts with " от ".
            // ReasonText is tested trimmed but appended untrimmed, while the number is trimmed
            // both times.
            string _osn = "";
            if (ReasonText.Trim() != "") _osn = ReasonText;
            if (ReasonDate != null) _osn += " от " + ReasonDate.Value.ToString("dd.MM.yyyy");
            if (ReasonNumber.Trim() != "") _osn += " № " + ReasonNumber.Trim();
            _rep.SetParameterValue("OSN", _osn);

            // Displays the prepared report. The report object is disposed once Show returns.
            _rep.Show();
            }
            finally
            {
                _rep.Dispose();
            }

        }

    }
}
