/*
 * Builds and shows a printed certificate of budget changes from three in-memory collections,
 * DataPart1, DataPart2 and DataPart3, plus header values held elsewhere in the partial class. The
 * first two collections are rolled up into classification levels: a grand total, a section, a
 * subsection, an article and a kind. Each level row gets its name from the KLK_* lookup tables
 * over the shared OleDb connection. The second collection also gets KOSGU rows and their parent
 * KOSGU rows, walked through SPR_KOSGU. The third collection is expanded upward through the
 * SPR_IST hierarchy. The three resulting DataTables are registered with a FastReport template
 * chosen by the last non-empty part, and the report is shown with its header parameters and then
 * disposed.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;
using System.Data.OleDb;
using FastReport;
using FastReport.Data;

using ElPacketAnswer;
namespace ElPacket
{
    public static partial class Certificate
    {
        /// <summary>
        /// Runs everything in one pass: it fills BA, LBO and IST, loads one template, binds the
        /// bands, sets the parameters, shows the report and disposes it. It never opens
        /// Cls_Access.OleDbConnect, and OleDbCommand.ExecuteReader needs an open connection, so the
        /// caller must have opened it. Every query runs synchronously on that single connection,
        /// one reader at a time.
        /// </summary>
        public static void Print()
        {
            string StrSql;
            OleDbDataReader reader;
            // Holds the number of the highest part that had data, because each non-empty block
            // below overwrites it. It picks the template, so data in DataPart3 selects the IST
            // report even when parts 1 and 2 are also filled.
            int Part = 0;
            // All BA columns are created without a type, so they hold strings, and the sums go in
            // as text that is already formatted. The report receives display text, not numbers it
            // could add up again.
            DataTable BA = new DataTable("BA");
            BA.Columns.Add(new DataColumn("NAME"));
            BA.Columns.Add(new DataColumn("CODE_RAZDEL"));
            BA.Columns.Add(new DataColumn("CODE_PODRAZDEL"));
            BA.Columns.Add(new DataColumn("CODE_STATIA"));
            BA.Columns.Add(new DataColumn("CODE_VID"));
            BA.Columns.Add(new DataColumn("SUM_YEAR1"));
            BA.Columns.Add(new DataColumn("SUM_YEAR2"));
            BA.Columns.Add(new DataColumn("SUM_YEAR3"));
            // Collects one DataPrint per distinct code at each level. FindIndex scans the list
            // linearly, so the work grows with the number of rows times the number of records.
            List<DataPrint> mData = new List<DataPrint>();
            DataPrint mDataItem;
            if (DataPart1.Count > 0)
            {
                Part = 1;
                foreach (var DataBA in DataPart1)
                {
                    // The row with CODE_RAZDEL "00" and empty lower codes is the grand total.
                    // Every record adds its three year sums to it, and it is created on the first
                    // record.
                    int tmp = mData.FindIndex(c => c.CODE_RAZDEL == "00");

                    if (tmp != -1)
                    {
                        mData[tmp].SUM_YEAR1 += DataBA.SUM_YEAR1;
                        mData[tmp].SUM_YEAR2 += DataBA.SUM_YEAR2;
                        mData[tmp].SUM_YEAR3 += DataBA.SUM_YEAR3;
                    }
                    else
                    {
                        mDataItem = new DataPrint();
                        mDataItem.CODE_RAZDEL = "00";
                        mDataItem.CODE_PODRAZDEL = "";
                        mDataItem.CODE_STATIA = "";
                        mDataItem.CODE_VID = "";
                        mDataItem.NAME = "";
                        mDataItem.SUM_YEAR1 = DataBA.SUM_YEAR1;
                        mDataItem.SUM_YEAR2 = DataBA.SUM_YEAR2;
                        mDataItem.SUM_YEAR3 = DataBA.SUM_YEAR3;
                        mData.Add(mDataItem);
                    }

                    // Section level uses the first two characters of RAZDELCode. RAZDELCode must
                    // be at least four characters long, or the Substring calls here and below
                    // throw ArgumentOutOfRangeException. For example, "0409" gives section "04"
                    // and subsection "09".
                    tmp = mData.FindIndex(c => c.CODE_RAZDEL == DataBA.RAZDELCode.Substring(0, 2));

                    if (tmp != -1)
                    {
                        mData[tmp].SUM_YEAR1 += DataBA.SUM_YEAR1;
                        mData[tmp].SUM_YEAR2 += DataBA.SUM_YEAR2;
                        mData[tmp].SUM_YEAR3 += DataBA.SUM_YEAR3;
                    }
                    else
                    {
                        mDataItem = new DataPrint();
                        mDataItem.CODE_RAZDEL = DataBA.RAZDELCode.Substring(0, 2);
                        mDataItem.CODE_PODRAZDEL = "";
                        mDataItem.CODE_STATIA = "";
                        mDataItem.CODE_VID = "";
                        //--
                        StrSql = "SELECT F_NAME_RAZDEL FROM KLK_RAZDEL WHERE CODE_RAZDEL = ? and KLK_RAZDEL.SIGN_DELETE = 'W'";
                        OleDbCommand cmd = new OleDbCommand(StrSql, Cls_Access.OleDbConnect);
                        // The section name is looked up by the two section digits followed by
                        // "00", so "0409" queries CODE_RAZDEL "0400". Only rows whose SIGN_DELETE
                        // is 'W' count.
                        cmd.Parameters.AddWithValue("@CODE", DataBA.RAZDELCode.Substring(0, 2) + "00");
                        reader = cmd.ExecuteReader();
                        // If several rows match, each Read overwrites NAME, so the last row read
                        // wins. If no row matches, the name is left empty.
                        if (reader.HasRows)
                        {
                            while (reader.Read())
                            {
                                mDataItem.NAME = reader["F_NAME_RAZDEL"].ToString();
                            }
                        }
                        else
                            mDataItem.NAME = "";
                        // The reader is closed before the next command is created. Without this,
                        // the next ExecuteReader on the same connection would fail while this
                        // reader is still open.
                        reader.Close();
                        //--
                        mDataItem.SUM_YEAR1 = DataBA.SUM_YEAR1;
                        mDataItem.SUM_YEAR2 = DataBA.SUM_YEAR2;
                        mDataItem.SUM_YEAR3 = DataBA.SUM_YEAR3;
                        mData.Add(mDataItem);
                    }

                    // The subsection row is found by section and subsection, and existing rows are
                    // added to. Example: records "0409" with 100 and "0412" with 50 give "00" =
                    // 150, "04" = 150, "0409" = 100 and "0412" = 50.
                    tmp = mData.FindIndex(c => c.CODE_RAZDEL == DataBA.RAZDELCode.Substring(0, 2) && c.CODE_PODRAZDEL == DataBA.RAZDELCode.Substring(2, 2) && c.CODE_STATIA == "" && c.CODE_VID == "");

                    if (tmp != -1)
                    {
                        mData[tmp].SUM_YEAR1 += DataBA.SUM_YEAR1;
                        mData[tmp].SUM_YEAR2 += DataBA.SUM_YEAR2;
                        mData[tmp].SUM_YEAR3 += DataBA.SUM_YEAR3;
                    }
                    else
                    {
                        mDataItem = new DataPrint();
                        mDataItem.CODE_RAZDEL = DataBA.RAZDELCode.Substring(0, 2);
                        mDataItem.CODE_PODRAZDEL = DataBA.RAZDELCode.Substring(2, 2);
                        mDataItem.CODE_STATIA = "";
                        mDataItem.CODE_VID = "";
                        //--
                        StrSql = "SELECT F_NAME_RAZDEL FROM KLK_RAZDEL WHERE CODE_RAZDEL = ? and KLK_RAZDEL.SIGN_DELETE = 'W'";
                        OleDbCommand cmd = new OleDbCommand(StrSql, Cls_Access.OleDbConnect);
                        // The subsection name uses the full RAZDELCode, unlike the section lookup,
                        // which pads with "00".
                        cmd.Parameters.AddWithValue("@CODE", DataBA.RAZDELCode);
                        reader = cmd.ExecuteReader();
                        if (reader.HasRows)
                        {
                            while (reader.Read())
                            {
                                mDataItem.NAME = reader["F_NAME_RAZDEL"].ToString();
                            }
                        }
                        else
                            mDataItem.NAME = "";
                        reader.Close();
                        //--
                        mDataItem.SUM_YEAR1 = DataBA.SUM_YEAR1;
                        mDataItem.SUM_YEAR2 = DataBA.SUM_YEAR2;
                        mDataItem.SUM_YEAR3 = DataBA.SUM_YEAR3;
                        mData.Add(mDataItem);
                    }

                    // Article level is keyed by section, subsection and STATIACode.
                    tmp = mData.FindIndex(c => c.CODE_RAZDEL == DataBA.RAZDELCode.Substring(0, 2) && c.CODE_PODRAZDEL == DataBA.RAZDELCode.Substring(2, 2) && c.CODE_STATIA == DataBA.STATIACode && c.CODE_VID == "");

                    if (tmp != -1)
                    {
                        mData[tmp].SUM_YEAR1 += DataBA.SUM_YEAR1;
                        mData[tmp].SUM_YEAR2 += DataBA.SUM_YEAR2;
                        mData[tmp].SUM_YEAR3 += DataBA.SUM_YEAR3;
                    }
                    else
                    {
                        mDataItem = new DataPrint();
                        mDataItem.CODE_RAZDEL = DataBA.RAZDELCode.Substring(0, 2);
                        mDataItem.CODE_PODRAZDEL = DataBA.RAZDELCode.Substring(2, 2);
                        mDataItem.CODE_STATIA = DataBA.STATIACode;
                        mDataItem.CODE_VID = "";
                        //--
                        StrSql = "SELECT F_NAME_STATIA FROM KLK_STATIA WHERE CODE_STATIA = ? and KLK_STATIA.SIGN_DELETE = 'W'";
                        OleDbCommand cmd = new OleDbCommand(StrSql, Cls_Access.OleDbConnect);
                        cmd.Parameters.AddWithValue("@CODE", DataBA.STATIACode);
                        reader = cmd.ExecuteReader();
                        if (reader.HasRows)
                        {
                            while (reader.Read())
                            {
                                mDataItem.NAME = reader["F_NAME_STATIA"].ToString();
                            }
                        }
                        else
                            mDataItem.NAME = "";
                        reader.Close();
                        //--
                        mDataItem.SUM_YEAR1 = DataBA.SUM_YEAR1;
                        mDataItem.SUM_YEAR2 = DataBA.SUM_YEAR2;
                        mDataItem.SUM_YEAR3 = DataBA.SUM_YEAR3;
                        mData.Add(mDataItem);
                    }

                    // Kind level is keyed by all four codes and works the same way as the article
                    // level. Its name comes from KLK_VID.
                    tmp = mData.FindIndex(c => c.CODE_RAZDEL == DataBA.RAZDELCode.Substring(0, 2) && c.CODE_PODRAZDEL == DataBA.RAZDELCode.Substring(2, 2) && c.CODE_STATIA == DataBA.STATIACode && c.CODE_VID == DataBA.VIDCode);

                    if (tmp != -1)
                    {
                        mData[tmp].SUM_YEAR1 += DataBA.SUM_YEAR1;
                        mData[tmp].SUM_YEAR2 += DataBA.SUM_YEAR2;
                        mData[tmp].SUM_YEAR3 += DataBA.SUM_YEAR3;
                    }
                    else
                    {
                        mDataItem = new DataPrint();
                        mDataItem.CODE_RAZDEL = DataBA.RAZDELCode.Substring(0, 2);
                        mDataItem.CODE_PODRAZDEL = DataBA.RAZDELCode.Substring(2, 2);
                        mDataItem.CODE_STATIA = DataBA.STATIACode;
                        mDataItem.CODE_VID = DataBA.VIDCode;
                        //--
                        StrSql = "SELECT F_NAME_VID FROM KLK_VID WHERE CODE_VID = ? and KLK_VID.SIGN_DELETE = 'W'";
                        OleDbCommand cmd = new OleDbCommand(StrSql, Cls_Access.OleDbConnect);
                        cmd.Parameters.AddWithValue("@CODE", DataBA.VIDCode);
                        reader = cmd.ExecuteReader();
                        if (reader.HasRows)
                        {
                            while (reader.Read())
                            {
                                mDataItem.NAME = reader["F_NAME_VID"].ToString();
                            }
                        }
                        else
                            mDataItem.NAME = "";
                        reader.Close();
                        //--
                        mDataItem.SUM_YEAR1 = DataBA.SUM_YEAR1;
                        mDataItem.SUM_YEAR2 = DataBA.SUM_YEAR2;
                        mDataItem.SUM_YEAR3 = DataBA.SUM_YEAR3;
                        mData.Add(mDataItem);
                    }

                }
                // OrderBy rather than ThenBy means each call re-sorts the whole list, so the last
                // key decides the order. Because LINQ OrderBy is stable, the earlier sorts only
                // break ties. The full concatenated code puts each parent before its children:
                // "00" before "04", "04" before "0409", and "0409" before "0409" plus an article
                // code.
                mData = mData.OrderBy(c => c.CODE_RAZDEL).OrderBy(c => c.CODE_RAZDEL + c.CODE_PODRAZDEL).OrderBy(c => c.CODE_RAZDEL + c.CODE_PODRAZDEL + c.CODE_STATIA).OrderBy(c => c.CODE_RAZDEL + c.CODE_PODRAZDEL + c.CODE_STATIA + c.CODE_VID).ToList();
                BA.Rows.Clear();
                foreach (DataPrint DataPrint1 in mData)
                {
                    mDataItem = DataPrint1;
                    DataRow dRow = BA.NewRow();
                    // The ItemArray values must follow the column order of BA exactly. The sums
                    // use "#,##0.0", so 1234.56 prints as 1,234.6, with the group and decimal
                    // marks taken from the current culture.
                    dRow.ItemArray = new object[] { mDataItem.NAME, mDataItem.CODE_RAZDEL, mDataItem.CODE_PODRAZDEL, mDataItem.CODE_STATIA, mDataItem.CODE_VID,
                        mDataItem.SUM_YEAR1.ToString("#,##0.0"),mDataItem.SUM_YEAR2.ToString("#,##0.0"), mDataItem.SUM_YEAR3.ToString("#,##0.0"), };
                    BA.Rows.Add(dRow);
                }
            }

            DataTable LBO = new DataTable("LBO");
            LBO.Columns.Add(new DataColumn("NAME"));
            LBO.Columns.Add(new DataColumn("CODE_RAZDEL"));
            LBO.Columns.Add(new DataColumn("CODE_PODRAZDEL"));
            LBO.Columns.Add(new DataColumn("CODE_STATIA"));
            LBO.Columns.Add(new DataColumn("CODE_VID"));
            LBO.Columns.Add(new DataColumn("CODE_KOSGU"));
            LBO.Columns.Add(new DataColumn("SUM_YEAR1"));
            LBO.Columns.Add(new DataColumn("SUM_YEAR2"));
            LBO.Columns.Add(new DataColumn("SUM_YEAR3"));
            // mData2 is filled like mData but with one more level, CODE_KOSGU. The LBO table has a
            // matching extra column, so LBO rows have nine values against eight in BA.
            List<DataPrint> mData2 = new List<DataPrint>();
            if (DataPart2.Count > 0)
            {
                Part = 2;
                foreach (var DataLBO in DataPart2)
                {
                    // The grand-total, section, subsection, article and kind levels repeat the BA
                    // logic exactly, using DataPart2 records.
                    int tmp = mData2.FindIndex(c => c.CODE_RAZDEL == "00");

                    if (tmp != -1)
                    {
                        mData2[tmp].SUM_YEAR1 += DataLBO.SUM_YEAR1;
                        mData2[tmp].SUM_YEAR2 += DataLBO.SUM_YEAR2;
                        mData2[tmp].SUM_YEAR3 += DataLBO.SUM_YEAR3;
                    }
                    else
                    {
                        mDataItem = new DataPrint();
                        mDataItem.CODE_RAZDEL = "00";
                        mDataItem.CODE_PODRAZDEL = "";
                        mDataItem.CODE_STATIA = "";
                        mDataItem.CODE_VID = "";
                        mDataItem.NAME = "";
                        mDataItem.SUM_YEAR1 = DataLBO.SUM_YEAR1;
                        mDataItem.SUM_YEAR2 = DataLBO.SUM_YEAR2;
                        mDataItem.SUM_YEAR3 = DataLBO.SUM_YEAR3;
                        mData2.Add(mDataItem);
                    }

                    tmp = mData2.FindIndex(c => c.CODE_RAZDEL == DataLBO.RAZDELCode.Substring(0, 2));

                    if (tmp != -1)
                    {
                        mData2[tmp].SUM_YEAR1 += DataLBO.SUM_YEAR1;
                        mData2[tmp].SUM_YEAR2 += DataLBO.SUM_YEAR2;
                        mData2[tmp].SUM_YEAR3 += DataLBO.SUM_YEAR3;
                    }
                    else
                    {
                        mDataItem = new DataPrint();
                        mDataItem.CODE_RAZDEL = DataLBO.RAZDELCode.Substring(0, 2);
                        mDataItem.CODE_PODRAZDEL = "";
                        mDataItem.CODE_STATIA = "";
                        mDataItem.CODE_VID = "";
                        // The summary rows get an empty CODE_KOSGU. The KOSGU parent walk below
                        // therefore never matches them when it searches by KOSGU code.
                        mDataItem.CODE_KOSGU = "";
                        //--
                        StrSql = "SELECT F_NAME_RAZDEL FROM KLK_RAZDEL WHERE CODE_RAZDEL = ? and KLK_RAZDEL.SIGN_DELETE = 'W'";
                        OleDbCommand cmd = new OleDbCommand(StrSql, Cls_Access.OleDbConnect);
                        cmd.Parameters.AddWithValue("@CODE", DataLBO.RAZDELCode.Substring(0, 2) + "00");
                        reader = cmd.ExecuteReader();
                        if (reader.HasRows)
                        {
                            while (reader.Read())
                            {
                                mDataItem.NAME = reader["F_NAME_RAZDEL"].ToString();
                            }
                        }
                        else
                            mDataItem.NAME = "";
                        reader.Close();
                        //--
                        mDataItem.SUM_YEAR1 = DataLBO.SUM_YEAR1;
                        mDataItem.SUM_YEAR2 = DataLBO.SUM_YEAR2;
                        mDataItem.SUM_YEAR3 = DataLBO.SUM_YEAR3;
                        mData2.Add(mDataItem);
                    }

                    tmp = mData2.FindIndex(c => c.CODE_RAZDEL == DataLBO.RAZDELCode.Substring(0, 2) && c.CODE_PODRAZDEL == DataLBO.RAZDELCode.Substring(2, 2) && c.CODE_STATIA == "" && c.CODE_VID == "");

                    if (tmp != -1)
                    {
                        mData2[tmp].SUM_YEAR1 += DataLBO.SUM_YEAR1;
                        mData2[tmp].SUM_YEAR2 += DataLBO.SUM_YEAR2;
                        mData2[tmp].SUM_YEAR3 += DataLBO.SUM_YEAR3;
                    }
                    else
                    {
                        mDataItem = new DataPrint();
                        mDataItem.CODE_RAZDEL = DataLBO.RAZDELCode.Substring(0, 2);
                        mDataItem.CODE_PODRAZDEL = DataLBO.RAZDELCode.Substring(2, 2);
                        mDataItem.CODE_STATIA = "";
                        mDataItem.CODE_VID = "";
                        mDataItem.CODE_KOSGU = "";
                        //--
                        StrSql = "SELECT F_NAME_RAZDEL FROM KLK_RAZDEL WHERE CODE_RAZDEL = ? and KLK_RAZDEL.SIGN_DELETE = 'W'";
                        OleDbCommand cmd = new OleDbCommand(StrSql, Cls_Access.OleDbConnect);
                        cmd.Parameters.AddWithValue("@CODE", DataLBO.RAZDELCode);
                        reader = cmd.ExecuteReader();
                        if (reader.HasRows)
                        {
                            while (reader.Read())
                            {
                                mDataItem.NAME = reader["F_NAME_RAZDEL"].ToString();
                            }
                        }
                        else
                            mDataItem.NAME = "";
                        reader.Close();
                        //--
                        mDataItem.SUM_YEAR1 = DataLBO.SUM_YEAR1;
                        mDataItem.SUM_YEAR2 = DataLBO.SUM_YEAR2;
                        mDataItem.SUM_YEAR3 = DataLBO.SUM_YEAR3;
                        mData2.Add(mDataItem);
                    }

                    tmp = mData2.FindIndex(c => c.CODE_RAZDEL == DataLBO.RAZDELCode.Substring(0, 2) && c.CODE_PODRAZDEL == DataLBO.RAZDELCode.Substring(2, 2) && c.CODE_STATIA == DataLBO.STATIACode && c.CODE_VID == "");

                    if (tmp != -1)
                    {
                        mData2[tmp].SUM_YEAR1 += DataLBO.SUM_YEAR1;
                        mData2[tmp].SUM_YEAR2 += DataLBO.SUM_YEAR2;
                        mData2[tmp].SUM_YEAR3 += DataLBO.SUM_YEAR3;
                    }
                    else
                    {
                        mDataItem = new DataPrint();
                        mDataItem.CODE_RAZDEL = DataLBO.RAZDELCode.Substring(0, 2);
                        mDataItem.CODE_PODRAZDEL = DataLBO.RAZDELCode.Substring(2, 2);
                        mDataItem.CODE_STATIA = DataLBO.STATIACode;
                        mDataItem.CODE_VID = "";
                        mDataItem.CODE_KOSGU = "";
                        //--
                        StrSql = "SELECT F_NAME_STATIA FROM KLK_STATIA WHERE CODE_STATIA = ? and KLK_STATIA.SIGN_DELETE = 'W'";
                        OleDbCommand cmd = new OleDbCommand(StrSql, Cls_Access.OleDbConnect);
                        cmd.Parameters.AddWithValue("@CODE", DataLBO.STATIACode);
                        reader = cmd.ExecuteReader();
                        if (reader.HasRows)
                        {
                            while (reader.Read())
                            {
                                mDataItem.NAME = reader["F_NAME_STATIA"].ToString();
                            }
                        }
                        else
                            mDataItem.NAME = "";
                        reader.Close();
                        //--
                        mDataItem.SUM_YEAR1 = DataLBO.SUM_YEAR1;
                        mDataItem.SUM_YEAR2 = DataLBO.SUM_YEAR2;
                        mDataItem.SUM_YEAR3 = DataLBO.SUM_YEAR3;
                        mData2.Add(mDataItem);
                    }

                    tmp = mData2.FindIndex(c => c.CODE_RAZDEL == DataLBO.RAZDELCode.Substring(0, 2) && c.CODE_PODRAZDEL == DataLBO.RAZDELCode.Substring(2, 2) && c.CODE_STATIA == DataLBO.STATIACode && c.CODE_VID == DataLBO.VIDCode);

                    if (tmp != -1)
                    {
                        mData2[tmp].SUM_YEAR1 += DataLBO.SUM_YEAR1;
                        mData2[tmp].SUM_YEAR2 += DataLBO.SUM_YEAR2;
                        mData2[tmp].SUM_YEAR3 += DataLBO.SUM_YEAR3;
                    }
                    else
                    {
                        mDataItem = new DataPrint();
                        mDataItem.CODE_RAZDEL = DataLBO.RAZDELCode.Substring(0, 2);
                        mDataItem.CODE_PODRAZDEL = DataLBO.RAZDELCode.Substring(2, 2);
                        mDataItem.CODE_STATIA = DataLBO.STATIACode;
                        mDataItem.CODE_VID = DataLBO.VIDCode;
                        mDataItem.CODE_KOSGU = "";
                        //--
                        StrSql = "SELECT F_NAME_VID FROM KLK_VID WHERE CODE_VID = ? and KLK_VID.SIGN_DELETE = 'W'";
                        OleDbCommand cmd = new OleDbCommand(StrSql, Cls_Access.OleDbConnect);
                        cmd.Parameters.AddWithValue("@CODE", DataLBO.VIDCode);
                        reader = cmd.ExecuteReader();
                        if (reader.HasRows)
                        {
                            while (reader.Read())
                            {
                                mDataItem.NAME = reader["F_NAME_VID"].ToString();
                            }
                        }
                        else
                            mDataItem.NAME = "";
                        reader.Close();
                        //--
                        mDataItem.SUM_YEAR1 = DataLBO.SUM_YEAR1;
                        mDataItem.SUM_YEAR2 = DataLBO.SUM_YEAR2;
                        mDataItem.SUM_YEAR3 = DataLBO.SUM_YEAR3;
                        mData2.Add(mDataItem);
                    }

                        // A KOSGU row is built for every record without checking for an existing
                        // one. Two records with the same codes therefore produce two separate
                        // KOSGU rows rather than one summed row.
                        mDataItem = new DataPrint();
                        mDataItem.CODE_RAZDEL = DataLBO.RAZDELCode.Substring(0, 2);
                        mDataItem.CODE_PODRAZDEL = DataLBO.RAZDELCode.Substring(2, 2);
                        mDataItem.CODE_STATIA = DataLBO.STATIACode;
                        mDataItem.CODE_VID = DataLBO.VIDCode;
                        mDataItem.CODE_KOSGU = DataLBO.KOSGUCode;
                        //--
                        StrSql = "SELECT F_NAME_KOSGU FROM KLK_KOSGU WHERE CODE_KOSGU = ? and KLK_KOSGU.SIGN_DELETE = 'W'";
                        OleDbCommand cmd2 = new OleDbCommand(StrSql, Cls_Access.OleDbConnect);
                        cmd2.Parameters.AddWithValue("@CODE", DataLBO.KOSGUCode);
                        reader = cmd2.ExecuteReader();
                        if (reader.HasRows)
                        {
                            while (reader.Read())
                            {
                                mDataItem.NAME = reader["F_NAME_KOSGU"].ToString();
                            }
                        }
                        else
                            mDataItem.NAME = "";
                        reader.Close();
                        //--
                        mDataItem.SUM_YEAR1 = DataLBO.SUM_YEAR1;
                        mDataItem.SUM_YEAR2 = DataLBO.SUM_YEAR2;
                        mDataItem.SUM_YEAR3 = DataLBO.SUM_YEAR3;
                        // The record's own KOSGU row is added only when GRBSCode, after trimming,
                        // is neither "187" nor "189" and the KOSGU code is not "900". The name
                        // query above still runs in every case.
                        if (GRBSCode.Trim() != "187"&&GRBSCode.Trim() != "189"&&mDataItem.CODE_KOSGU!="900") mData2.Add(mDataItem);

                    // Climbs the SPR_KOSGU parent chain starting from the record's KOSGU code and
                    // adds the record's sums to each ancestor. Example: if code A has parent B,
                    // and B has parent "900", only B gets a row or an addition, and the climb
                    // stops at "900".
                    bool Cntr = true;
                    string KosguCode = DataLBO.KOSGUCode;
                    while (Cntr)
                    {
                        StrSql = "SELECT SPR_KOSGU.CODE_KOSGU_H, KLK_KOSGU.F_NAME_KOSGU FROM SPR_KOSGU LEFT JOIN KLK_KOSGU ON KLK_KOSGU.CODE_KOSGU = SPR_KOSGU.CODE_KOSGU_H WHERE SPR_KOSGU.CODE_KOSGU = ?";

                        cmd2 = new OleDbCommand(StrSql, Cls_Access.OleDbConnect);
                        cmd2.Parameters.AddWithValue("@CODE", KosguCode);
                        reader = cmd2.ExecuteReader();
                        if (reader.HasRows)
                        {
                            while (reader.Read())
                            {
                                // KosguCode now holds the parent, so the next pass of the outer
                                // loop queries that parent's own parent. The break leaves only the
                                // reader loop, and Cntr = false is what ends the climb.
                                KosguCode = reader["CODE_KOSGU_H"].ToString();
                                if (KosguCode == "900")
                                {
                                    Cntr = false;
                                    break;
                                }
 
                                // An ancestor is matched by the record's four codes and the KOSGU
                                // code.
                                int tmp2 = mData2.FindIndex(c => c.CODE_RAZDEL == DataLBO.RAZDELCode.Substring(0, 2) && c.CODE_PODRAZDEL == DataLBO.RAZDELCode.Substring(2, 2) && c.CODE_STATIA == DataLBO.STATIACode && c.CODE_VID == DataLBO.VIDCode && c.CODE_KOSGU == KosguCode);
                                if (tmp2 != -1)
                                {
                                    mData2[tmp2].SUM_YEAR1 += DataLBO.SUM_YEAR1;
                                    mData2[tmp2].SUM_YEAR2 += DataLBO.SUM_YEAR2;
                                    mData2[tmp2].SUM_YEAR3 += DataLBO.SUM_YEAR3;
                                }
                                else
                                {
                                    mDataItem = new DataPrint();  
                                    mDataItem.CODE_RAZDEL = DataLBO.RAZDELCode.Substring(0, 2);
                                    mDataItem.CODE_PODRAZDEL = DataLBO.RAZDELCode.Substring(2, 2);
                                    mDataItem.CODE_STATIA = DataLBO.STATIACode;
                                    mDataItem.CODE_VID = DataLBO.VIDCode;
                                    mDataItem.CODE_KOSGU = KosguCode;
                                    //--
                                    mDataItem.NAME = reader["F_NAME_KOSGU"].ToString();
                                    mDataItem.SUM_YEAR1 = DataLBO.SUM_YEAR1;
                                    mDataItem.SUM_YEAR2 = DataLBO.SUM_YEAR2;
                                    mDataItem.SUM_YEAR3 = DataLBO.SUM_YEAR3;
                                    mData2.Add(mDataItem);
                                }
                                
                            }
                        }
                        else
                        {
                            // A KOSGU code with no SPR_KOSGU entry has no parent, which ends the
                            // climb for this record.
                            Cntr = false;
                        }
                        reader.Close();
                        
                    }
                    
                }
                // FinYear must parse as an integer, or Int32.Parse throws before LBO is filled.
                // The year decides whether rows are filtered and labelled or copied as they are.
                if (Int32.Parse(FinYear) >= 2013)
                {
                    mData2 = mData2.OrderBy(c => c.CODE_RAZDEL).OrderBy(c => c.CODE_RAZDEL + c.CODE_PODRAZDEL).OrderBy(c => c.CODE_RAZDEL + c.CODE_PODRAZDEL + c.CODE_STATIA).OrderBy(c => c.CODE_RAZDEL + c.CODE_PODRAZDEL + c.CODE_STATIA + c.CODE_VID).OrderBy(c => c.CODE_RAZDEL + c.CODE_PODRAZDEL + c.CODE_STATIA + c.CODE_VID + c.CODE_KOSGU).ToList();
                    LBO.Rows.Clear();
                    for (int i = 0; i < mData2.Count; i++)
                    {
                        // Rows whose KOSGU code is "200" or "999" are still summed but are left
                        // out of the printed table.
                        if (mData2[i].CODE_KOSGU == "200") continue;
                        if (mData2[i].CODE_KOSGU == "999") continue;
                        DataRow dRow;
                        // A label row reading "из них:" is placed before every "210" row. Its nine
                        // items match LBO's nine columns, and every column except NAME is null.
                        if (mData2[i].CODE_KOSGU == "210")
                        {
                            dRow = LBO.NewRow();
                            dRow.ItemArray = new object[] { "из них:", null, null, null, null, null, null, null, null };
                            LBO.Rows.Add(dRow);
                        }
                        dRow = LBO.NewRow();
                        dRow.ItemArray = new object[] { mData2[i].NAME, mData2[i].CODE_RAZDEL, mData2[i].CODE_PODRAZDEL, mData2[i].CODE_STATIA, mData2[i].CODE_VID, mData2[i].CODE_KOSGU, 
                        mData2[i].SUM_YEAR1.ToString("#,##0.0"),mData2[i].SUM_YEAR2.ToString("#,##0.0"), mData2[i].SUM_YEAR3.ToString("#,##0.0"), };
                        LBO.Rows.Add(dRow);
                    }
                }
                else
                {
                    // For years before 2013, every row is copied in the same order as above, with
                    // no rows skipped and no label rows added.
                    mData2 = mData2.OrderBy(c => c.CODE_RAZDEL)
                        .OrderBy(c => c.CODE_RAZDEL + c.CODE_PODRAZDEL)
                        .OrderBy(c => c.CODE_RAZDEL + c.CODE_PODRAZDEL + c.CODE_STATIA)
                        .OrderBy(c => c.CODE_RAZDEL + c.CODE_PODRAZDEL + c.CODE_STATIA + c.CODE_VID)
                        .OrderBy(c => c.CODE_RAZDEL + c.CODE_PODRAZDEL + c.CODE_STATIA + c.CODE_VID + c.CODE_KOSGU)
                        .ToList();
                    LBO.Rows.Clear();
                    foreach (DataPrint DataPrint2 in mData2)
                    {
                        mDataItem = DataPrint2;
                        DataRow dRow = LBO.NewRow();
                        dRow.ItemArray = new object[] { mDataItem.NAME, mDataItem.CODE_RAZDEL, mDataItem.CODE_PODRAZDEL, mDataItem.CODE_STATIA, mDataItem.CODE_VID, mDataItem.CODE_KOSGU,
                        mDataItem.SUM_YEAR1.ToString("#,##0.0"),mDataItem.SUM_YEAR2.ToString("#,##0.0"), mDataItem.SUM_YEAR3.ToString("#,##0.0"), };
                        LBO.Rows.Add(dRow);
                    }
                }
            }

            DataTable IST = new DataTable("IST");
            IST.Columns.Add(new DataColumn("NAME_IST"));
            IST.Columns.Add(new DataColumn("CODE_IST"));
            IST.Columns.Add(new DataColumn("SUM_YEAR1"));
            IST.Columns.Add(new DataColumn("SUM_YEAR2"));
            IST.Columns.Add(new DataColumn("SUM_YEAR3"));
            if (DataPart3.Count > 0)
            {
                Part = 3;
                // mData1 keeps the source rows and their ancestors in display order. cntAdd marks
                // where each newly found ancestor is inserted.
                List<DataPrint> mData1 = new List<DataPrint>();
                int cntAdd = 0;
                foreach (var DataIst in DataPart3)
                {
                    // Each DataPart3 record gets its own row, which is not merged with earlier
                    // records of the same code. In this part, RAZDELCode carries the source code
                    // that is looked up in KLK_IST.
                    mDataItem = new DataPrint();
                    mDataItem.CODE_RAZDEL = DataIst.RAZDELCode;
                    //--
                    StrSql = "SELECT F_NAME_IST FROM KLK_IST WHERE CODE_IST = ?";
                    OleDbCommand cmd = new OleDbCommand(StrSql, Cls_Access.OleDbConnect);
                    cmd.Parameters.AddWithValue("@CODE", DataIst.RAZDELCode);
                    reader = cmd.ExecuteReader();
                    if (reader.HasRows)
                    {
                        while (reader.Read())
                        {
                            mDataItem.NAME = reader["F_NAME_IST"].ToString();
                        }
                    }
                    else
                        mDataItem.NAME = "";
                    reader.Close();
                    //--
                    mDataItem.SUM_YEAR1 = DataIst.SUM_YEAR1;
                    mDataItem.SUM_YEAR2 = DataIst.SUM_YEAR2;
                    mDataItem.SUM_YEAR3 = DataIst.SUM_YEAR3;
                    mDataItem.TREE = DataIst.RAZDELCode;
                    mData1.Add(mDataItem);
                    // cntAdd is the index of the leaf row just appended. Ancestors inserted at
                    // this index land above the leaf.
                    cntAdd = mData1.Count - 1;
                    bool Cntr = true;
                    string R1 = DataIst.RAZDELCode;
                    string Tree = R1;
                    while (Cntr)
                    {
                        // The SIGN_DELETE filter sits in the WHERE clause on the LEFT JOINed
                        // table. A parent without a KLK_IST row marked 'W' therefore returns no
                        // rows, which ends the climb.
                        StrSql = "SELECT SPR_IST.CODE_IST_H, KLK_IST.F_NAME_IST FROM SPR_IST LEFT JOIN KLK_IST ON KLK_IST.CODE_IST = SPR_IST.CODE_IST_H WHERE SPR_IST.CODE_IST = ? and KLK_IST.SIGN_DELETE = 'W'";
                        cmd = new OleDbCommand(StrSql, Cls_Access.OleDbConnect);
                        cmd.Parameters.AddWithValue("@CODE", R1);
                        reader = cmd.ExecuteReader();
                        if (reader.HasRows)
                        {
                            mDataItem = new DataPrint();
                            while (reader.Read())
                            {
                                R1 = reader["CODE_IST_H"].ToString();
                                // An empty parent code marks the top of the hierarchy. Cntr is set
                                // to false here, and the outer loop stops once the reader is
                                // closed.
                                if (R1 == "")
                                {
                                    Cntr = false;
                                    break;
                                }
                                // An ancestor already in mData1, added by an earlier record, is
                                // found anywhere in the list and only has its sums increased. Its
                                // position does not change.
                                int tmp = mData1.FindIndex(c => c.CODE_RAZDEL == R1);
                                if (tmp != -1)
                                {
                                    mData1[tmp].SUM_YEAR1 += DataIst.SUM_YEAR1;
                                    mData1[tmp].SUM_YEAR2 += DataIst.SUM_YEAR2;
                                    mData1[tmp].SUM_YEAR3 += DataIst.SUM_YEAR3;
                                }
                                else
                                {
                                    mDataItem = new DataPrint();
                                    mDataItem.NAME = reader["F_NAME_IST"].ToString();
                                    mDataItem.CODE_RAZDEL = reader["CODE_IST_H"].ToString();
                                    mDataItem.SUM_YEAR1 = DataIst.SUM_YEAR1;
                                    mDataItem.SUM_YEAR2 = DataIst.SUM_YEAR2;
                                    mDataItem.SUM_YEAR3 = DataIst.SUM_YEAR3;
                                    // Tree grows leftward as the chain climbs. Leaf L with parent
                                    // P and grandparent G yields "P-L" and then "G-P-L".
                                    Tree = mDataItem.CODE_RAZDEL + "-" + Tree;
                                    mDataItem.TREE = Tree;
                                    // Each new ancestor is inserted at the same index, pushing
                                    // earlier inserts down. Leaf L at index k with parent P and
                                    // grandparent G ends up as G, P, L from index k onward.
                                    if (cntAdd >= 0)
                                    {
                                        mData1.Insert(cntAdd, mDataItem);
                                    }
                                    else
                                        mData1.Insert(0, mDataItem);
                                }
                            }
                        }
                        else
                        {
                            Cntr = false;
                        }
                        reader.Close();
                    }
                }
                IST.Rows.Clear();
                foreach (DataPrint DataPrint3 in mData1)
                {
                    mDataItem = DataPrint3;
                    DataRow dRow = IST.NewRow();
                    dRow.ItemArray = new object[] { mDataItem.NAME, mDataItem.CODE_RAZDEL, 
                        mDataItem.SUM_YEAR1.ToString("#,##0.0"),mDataItem.SUM_YEAR2.ToString("#,##0.0"), mDataItem.SUM_YEAR3.ToString("#,##0.0"), };
                    IST.Rows.Add(dRow);
                }
            }

            // Only one template is loaded, chosen by Part. The file paths are relative to the
            // executable's folder, under RepPacket.
            Report report_Change = new Report();
            if (Part == 1) report_Change.Load(Application.StartupPath + @"\RepPacket\REP_SPR_5_BA.frx");
            if (Part == 2) report_Change.Load(Application.StartupPath + @"\RepPacket\REP_SPR_5_BA_LBO.frx");
            if (Part == 3) report_Change.Load(Application.StartupPath + @"\RepPacket\REP_SPR_5_IST.frx");
            // All three tables are registered even when they are empty. The template chosen for
            // the last part can therefore still reference the bands of the earlier parts.
            report_Change.RegisterData(BA, "BA");
            report_Change.RegisterData(LBO, "LBO");
            report_Change.RegisterData(IST, "IST");
            ReportPage report = report_Change.Pages[0] as ReportPage;
            // Bands are bound by index into Dictionary.DataSources. This relies on the dictionary
            // listing BA, LBO and IST at positions 0, 1 and 2, in the order they were registered.
            for (int i = 0; i <= report.Bands.Count - 1; i++)
            {
                if (report.Bands[i].Name == "DataBA")
                {
                    ((DataBand)report.Bands[i]).DataSource = report_Change.Dictionary.DataSources[0];
                }
                if (report.Bands[i].Name == "DataLBO")
                {
                    ((DataBand)report.Bands[i]).DataSource = report_Change.Dictionary.DataSources[1];
                }
                if (report.Bands[i].Name == "DataIst")
                {
                    ((DataBand)report.Bands[i]).DataSource = report_Change.Dictionary.DataSources[2];
                }
            }

            //--
            report_Change.SetParameterValue("KONTR_CHISLO", MakeControlNumber().ToString());
            report_Change.SetParameterValue("GRBS_NAME", GRBSName);
            report_Change.SetParameterValue("GRBS_CODE", GRBSCode);
            report_Change.SetParameterValue("DEP_NAME", DepName);
            report_Change.SetParameterValue("DEP_CODE", DepCode);
            report_Change.SetParameterValue("CH_IZM_NAME", ChangeName);
            report_Change.SetParameterValue("CH_IZM_CODE", ChangeCode);
            report_Change.SetParameterValue("QUESTION_NAME", QuestionName);
            report_Change.SetParameterValue("INF_NAME", InfName);
            // tYEAR is passed as an integer and parsed again from FinYear. It throws on the same
            // non-numeric input that the 2013 check would.
            report_Change.SetParameterValue("tYEAR", Int32.Parse(FinYear));
            report_Change.SetParameterValue("DATEFORPRINT", DateForm.ToString("dd.MM.yyyy"));
            // OSN is the reason text, then " от " and ReasonDate as dd.MM.yyyy when it is set,
            // then " № " and the trimmed number when it is not blank. If the reason text is blank,
            // the string starts with " от " or " № ".
            string Ts = "";
            if (ReasonText.Trim() != "") Ts = ReasonText;
            if (ReasonDate != null) Ts = Ts + " от " + ((DateTime)ReasonDate).ToString("dd.MM.yyyy");
            if (ReasonNumber.Trim() != "") Ts = Ts + " № " + ReasonNumber.Trim();
            report_Change.SetParameterValue("OSN", Ts);
            //--
            report_Change.Show();
            //--
            report_Change.Dispose();
        }
    }
}
