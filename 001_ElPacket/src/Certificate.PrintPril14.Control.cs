using FastReport;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using System.IO;
using System.Data;
using System.Windows.Forms;


using ElPacketAnswer;
namespace ElPacket
{
    public static partial class Certificate
    {
        /// <summary>
        /// Builds two tables, "BA" from DataPart1 and "IST" from DataPart2, on the shared OLE DB
        /// connection, then loads a template, binds the tables, sets header parameters and shows
        /// the report.
        /// </summary>
        public static void PrintPril14()
        {
            int Part = 0;

            // The table name "BA" is the same name used in RegisterData below.
            DataTable datatable1 = new DataTable("BA");
                        
            datatable1.Columns.Add(new DataColumn("NAME"));
            datatable1.Columns.Add(new DataColumn("CODE_KOSGU"));
            datatable1.Columns.Add(new DataColumn("SUM_YEAR1"));
            datatable1.Columns.Add(new DataColumn("SUM_YEAR2"));
            datatable1.Columns.Add(new DataColumn("SUM_YEAR3"));

            // Holds one row per input item plus one merged row per parent code found while walking
            // up the hierarchy.
            List<DataPrint> RecordsKosgu1;
            ///Записи
            RecordsKosgu1 = new List<DataPrint>();
            if (DataPart1 != null && DataPart1.Count > 0)
            {
                Part = 1;
                foreach (Data item in DataPart1)
                {
                    DataPrint dr = new DataPrint();
                    dr.CODE_KOSGU = item.KOSGUCode;

                    // Only classifier rows with SIGN_DELETE = 'W' are matched; if several match,
                    // the last name read wins, and no match leaves the name empty.
                    string sCommand = "SELECT F_NAME_KOSGU FROM KLK_KOSGU WHERE CODE_KOSGU = ? and KLK_KOSGU.SIGN_DELETE = 'W'";
                    System.Data.OleDb.OleDbCommand cmd;
                    System.Data.OleDb.OleDbDataReader reader = null;

                    cmd = new System.Data.OleDb.OleDbCommand(sCommand, Cls_Access.OleDbConnect);
                    // OLE DB binds "?" placeholders by position, so the parameter name is not
                    // used; a null code is sent as an empty string.
                    cmd.Parameters.AddWithValue("@CODE", item.KOSGUCode ?? "");
                    reader = cmd.ExecuteReader();
                    if (reader.HasRows) { while (reader.Read()) { dr.NAME = reader["F_NAME_KOSGU"].ToString(); } }
                    else dr.NAME = "";
                    reader.Close();


                    dr.SUM_YEAR1 = item.SUM_YEAR1;
                    dr.SUM_YEAR2 = item.SUM_YEAR2;
                    dr.SUM_YEAR3 = item.SUM_YEAR3;
                    // Leaf rows are appended without a lookup, so two items with the same code
                    // give two separate rows.
                    RecordsKosgu1.Add(dr);

                    bool FakeExit = true;
                    DataPrint NewItemDrop;
                     
                    string CODE = item.KOSGUCode;
                    // Each pass asks SPR_KOSGU for the parent of CODE and stops when no row comes
                    // back; e.g. leaf 211 with parent 210, whose parent is 200, adds the leaf's
                    // three sums to rows 210 and 200.
                    while (FakeExit)
                    {
                        sCommand = "SELECT SPR_KOSGU.CODE_KOSGU_H, KLK_KOSGU.F_NAME_KOSGU FROM SPR_KOSGU LEFT JOIN KLK_KOSGU ON KLK_KOSGU.CODE_KOSGU = SPR_KOSGU.CODE_KOSGU_H WHERE SPR_KOSGU.CODE_KOSGU = ?";
                        cmd = new System.Data.OleDb.OleDbCommand(sCommand, Cls_Access.OleDbConnect);
                        cmd.Parameters.AddWithValue("@CODE", CODE ?? "");
                        reader = cmd.ExecuteReader();
                        if (reader.HasRows)
                        {
                            while (reader.Read())
                            {
                                // CODE is replaced by the parent just read, so the next pass looks
                                // up that parent's own parent; with several rows, each receives
                                // the sums and the walk goes on from the last one.
                                CODE = reader["CODE_KOSGU_H"].ToString();
                                
                                // The lookup matches any row with that code, including a leaf row
                                // added earlier, so a code seen both as leaf and as parent
                                // accumulates into the first such row.
                                int index = RecordsKosgu1.FindIndex(c => c.CODE_KOSGU == CODE);
                                if (index != -1)
                                {
                                    RecordsKosgu1[index].SUM_YEAR1 += item.SUM_YEAR1;
                                    RecordsKosgu1[index].SUM_YEAR2 += item.SUM_YEAR2;
                                    RecordsKosgu1[index].SUM_YEAR3 += item.SUM_YEAR3;
                                }
                                else
                                {
                                    NewItemDrop = new DataPrint();
                                    NewItemDrop.CODE_KOSGU = CODE;
                                    // The name comes from the LEFT JOIN; when KLK_KOSGU has no
                                    // match the column is DBNull, whose ToString is empty.
                                    NewItemDrop.NAME = reader["F_NAME_KOSGU"].ToString();
                                   
                                    NewItemDrop.SUM_YEAR1 = item.SUM_YEAR1;
                                    NewItemDrop.SUM_YEAR2 = item.SUM_YEAR2;
                                    NewItemDrop.SUM_YEAR3 = item.SUM_YEAR3;
                                   
                                    RecordsKosgu1.Add(NewItemDrop);
                                }
                            }
                        }
                        else { FakeExit = false; }
                        reader.Close();
                    }
                }

                for (int i = 0; i < RecordsKosgu1.Count; i++)
                {
                    // Code 900 is renamed to 100 before sorting so that it comes first; e.g. 220,
                    // 900, 210 sort as 100, 210, 220.
                    if (RecordsKosgu1[i].CODE_KOSGU == "900") RecordsKosgu1[i].CODE_KOSGU = "100";
                }

                // Sorts by string, which orders codes of equal length numerically; OrderBy keeps
                // the insertion order of equal codes.
                RecordsKosgu1 = RecordsKosgu1.OrderBy(c => c.CODE_KOSGU).ToList();

                ///Записи
                datatable1.Rows.Clear();
                for (int i = 0; i < RecordsKosgu1.Count; i++)
                {
                    // Rows 200 and 999 still take part in the sums above but are not printed.
                    if (RecordsKosgu1[i].CODE_KOSGU == "200") continue;
                    if (RecordsKosgu1[i].CODE_KOSGU == "999") continue;
                    // Puts back the 900 code that was renamed for sorting, so that row prints
                    // first under its real code.
                    if (RecordsKosgu1[i].CODE_KOSGU == "100") RecordsKosgu1[i].CODE_KOSGU = "900";

                    DataRow row1 = datatable1.NewRow();
                    object[] arrayobj1 = new object[5];
                    // An extra row with only "из них:" in the name column and nulls elsewhere is
                    // printed just before the 210 row.
                    if (RecordsKosgu1[i].CODE_KOSGU == "210")
                    {
                        arrayobj1[0] = "из них:";
                        row1.ItemArray = arrayobj1;
                        datatable1.Rows.Add(row1);
                    }

                    row1 = datatable1.NewRow();
                    arrayobj1 = new object[5];

                    arrayobj1[0] = RecordsKosgu1[i].NAME;
                    arrayobj1[1] = RecordsKosgu1[i].CODE_KOSGU;
                    // "#,##0.0" rounds to one decimal and groups thousands with the current
                    // culture's separators, so 1234.56 prints as 1,234.6 under an invariant-style
                    // culture.
                    arrayobj1[2] = RecordsKosgu1[i].SUM_YEAR1.ToString("#,##0.0");
                    arrayobj1[3] = RecordsKosgu1[i].SUM_YEAR2.ToString("#,##0.0");
                    arrayobj1[4] = RecordsKosgu1[i].SUM_YEAR3.ToString("#,##0.0");
                    row1.ItemArray = arrayobj1;
                    datatable1.Rows.Add(row1);
                }
            }

            DataTable datatable2 = new DataTable("IST");
            
            datatable2.Columns.Add(new DataColumn("NAME_IST"));
            datatable2.Columns.Add(new DataColumn("CODE_IST"));
            datatable2.Columns.Add(new DataColumn("SUM_YEAR1"));
            datatable2.Columns.Add(new DataColumn("SUM_YEAR2"));
            datatable2.Columns.Add(new DataColumn("SUM_YEAR3"));

            // Part II rows are built the same way, except parents are inserted above their leaf
            // instead of appended, and sums of rows unknown to SPR_IST are gathered into the first
            // row.
            if (DataPart2.Count > 0)
            {
                Part = 2;
                List<DataPrint> RecordsIst1 = new List<DataPrint>();
                // ivvod keeps the index of the leaf just added; parents are inserted there,
                // pushing the leaf down.
                int ivvod = 0;
                
                foreach (Data item in DataPart2)
                {
                    string tree;

                    DataPrint dr = new DataPrint();
                    dr.CODE_RAZDEL = item.RAZDELCode;
                    // The source name is looked up by the item's RAZDELCode in KLK_IST, with no
                    // deletion filter here.
                    string sCommand = "SELECT F_NAME_IST FROM KLK_IST WHERE CODE_IST = ?";
                    System.Data.OleDb.OleDbCommand cmd;
                    System.Data.OleDb.OleDbDataReader reader = null;

                    cmd = new System.Data.OleDb.OleDbCommand(sCommand, Cls_Access.OleDbConnect);
                    cmd.Parameters.AddWithValue("@CODE", item.RAZDELCode ?? "");
                    reader = cmd.ExecuteReader();
                    if (reader.HasRows) { while (reader.Read()) { dr.NAME = reader["F_NAME_IST"].ToString(); } }
                    else dr.NAME = "";
                    reader.Close();


                    dr.SUM_YEAR1 = item.SUM_YEAR1;
                    dr.SUM_YEAR2 = item.SUM_YEAR2;
                    dr.SUM_YEAR3 = item.SUM_YEAR3;
                    // TREE starts as the leaf code and grows as "parent-…-leaf" while new parents
                    // are inserted.
                    dr.TREE = item.RAZDELCode;
                    RecordsIst1.Add(dr);
                    ivvod = RecordsIst1.Count-1;

                    bool FakeExit = true;
                    DataPrint NewItemDrop;

                    string CODE = item.RAZDELCode;
                    tree = CODE;

                    // Parent walk over SPR_IST; the walk also ends when the parent column comes
                    // back empty.
                    while (FakeExit)
                    {
                        sCommand = "SELECT SPR_IST.CODE_IST_H, KLK_IST.F_NAME_IST FROM SPR_IST LEFT JOIN KLK_IST ON KLK_IST.CODE_IST = SPR_IST.CODE_IST_H WHERE SPR_IST.CODE_IST = ? and KLK_IST.SIGN_DELETE = 'W'";
                        cmd = new System.Data.OleDb.OleDbCommand(sCommand, Cls_Access.OleDbConnect);
                        cmd.Parameters.AddWithValue("@CODE", CODE ?? "");
                        reader = cmd.ExecuteReader();
                        if (reader.HasRows)
                        {
                            NewItemDrop = new DataPrint();

                            while (reader.Read())
                            {
                                CODE = reader["CODE_IST_H"].ToString();
                                // An empty parent code marks the top of the chain, so both the
                                // read loop and the walk stop.
                                if (CODE == "")
                                {
                                    FakeExit = false;
                                    break;
                                }
                                
                                int index = RecordsIst1.FindIndex(c => c.CODE_RAZDEL == CODE);
                                if (index != -1)
                                {
                                    // An existing parent only receives the sums; TREE is not
                                    // extended and nothing is inserted.
                                    RecordsIst1[index].SUM_YEAR1 += item.SUM_YEAR1;
                                    RecordsIst1[index].SUM_YEAR2 += item.SUM_YEAR2;
                                    RecordsIst1[index].SUM_YEAR3 += item.SUM_YEAR3;
                                }
                                else
                                {
                                    NewItemDrop = new DataPrint();

                                    NewItemDrop.NAME = reader["F_NAME_IST"].ToString();
                                    NewItemDrop.CODE_RAZDEL = reader["CODE_IST_H"].ToString();
                                    NewItemDrop.SUM_YEAR1 = item.SUM_YEAR1;
                                    NewItemDrop.SUM_YEAR2 = item.SUM_YEAR2;
                                    NewItemDrop.SUM_YEAR3 = item.SUM_YEAR3;
                                    // For leaf L with parents P1 then P2, TREE becomes "P1-L" and
                                    // then "P2-P1-L".
                                    tree = NewItemDrop.CODE_RAZDEL + "-" + tree;
                                    NewItemDrop.TREE = tree;
                                    if (ivvod >= 0)
                                    {
                                        // Each new parent goes to the same index, ahead of the one
                                        // before it, so the list reads P2, P1, L: top parent
                                        // first.
                                        RecordsIst1.Insert(ivvod, NewItemDrop);
                                    }
                                    else
                                        RecordsIst1.Insert(0, NewItemDrop);
                                }
                            }
                        }
                        else { FakeExit = false; }
                        reader.Close();
                    }
                }

                bool istExist = true;

                // When no row has this code, a total row "Итого" with zero sums is put at index 0.
                if (RecordsIst1.Where(c => c.CODE_RAZDEL == "00000000000000000").Count() == 0)
                {
                    DataPrint NewItemDrop = new DataPrint();
                    NewItemDrop.NAME = "Итого";
                    NewItemDrop.CODE_RAZDEL = "00000000000000000";
                    NewItemDrop.SUM_YEAR1 = 0;
                    NewItemDrop.SUM_YEAR2 = 0;
                    NewItemDrop.SUM_YEAR3 = 0;
                    NewItemDrop.TREE = NewItemDrop.CODE_RAZDEL;
                    RecordsIst1.Insert(0, NewItemDrop);
                }

                datatable2.Rows.Clear();

                // Every row whose code has no SPR_IST row of its own has its sums added to the
                // first row of the list.
                foreach (DataPrint item in RecordsIst1)
                {
                    string sCommand = "SELECT SPR_IST.CODE_IST FROM SPR_IST WHERE SPR_IST.CODE_IST = ?";
                    System.Data.OleDb.OleDbCommand cmd = new System.Data.OleDb.OleDbCommand(sCommand, Cls_Access.OleDbConnect);
                    cmd.Parameters.AddWithValue("@CODE", item.CODE_RAZDEL ?? "");
                    System.Data.OleDb.OleDbDataReader reader = cmd.ExecuteReader();
                    // Only the presence of a matching row matters; the reader is closed before the
                    // next query on the shared connection.
                    istExist = reader.HasRows;
                    reader.Close();
                    if (!istExist)
                    {
                        // Example: two such rows with 5.0 and 3.0 in year 1 add 8.0 to row 0 for
                        // year 1.
                        RecordsIst1[0].SUM_YEAR1 += item.SUM_YEAR1;
                        RecordsIst1[0].SUM_YEAR2 += item.SUM_YEAR2;
                        RecordsIst1[0].SUM_YEAR3 += item.SUM_YEAR3;
                    }

                }

                // Rows are printed in list order, with no sorting, so each parent stays above its
                // children.
                foreach (DataPrint item in RecordsIst1)
                {
                    DataRow row11 = datatable2.NewRow();
                    object[] arrayobj11 = new object[5];
                    
                    arrayobj11[0] = item.NAME;
                    arrayobj11[1] = item.CODE_RAZDEL;
                    arrayobj11[2] = item.SUM_YEAR1.ToString("#,##0.0");
                    arrayobj11[3] = item.SUM_YEAR2.ToString("#,##0.0");
                    arrayobj11[4] = item.SUM_YEAR3.ToString("#,##0.0");
                    row11.ItemArray = arrayobj11;
                    datatable2.Rows.Add(row11);
                }
            }

            Report report1 = new Report();

            switch (Part)
            {
                case 1:
                    // Template files are read from the RepPacket folder next to the executable.
                    report1.Load(Application.StartupPath + @"\RepPacket\REP_SPR_14_Part_I.frx");
                    break;
                case 2:
                    report1.Load(Application.StartupPath + @"\RepPacket\REP_SPR_14_Part_II.frx");
                    break;
                default:
                    report1.Dispose();
                    return;
            }



            // Both tables are registered even when one of them is empty, so either template can
            // find both names.
            report1.RegisterData(datatable1, "BA");
            report1.RegisterData(datatable2, "IST");


            ReportPage page1 = (ReportPage)report1.Pages[0];
            for (int i = 0; i <= page1.Bands.Count - 1; i++)
            {
                if (page1.Bands[i].Name == "DataBA")
                {
                    DataBand b = (DataBand)page1.Bands[i];
                    // Binding by index relies on the tables being the first and second data
                    // sources in the order registered above.
                    b.DataSource = report1.Dictionary.DataSources[0];
                }
                if (page1.Bands[i].Name == "DataIst")
                {
                    DataBand b = (DataBand)page1.Bands[i];
                    b.DataSource = report1.Dictionary.DataSources[1];
                }
            }

            // The checksum is computed over the same static fields that fill the parameters below.
            report1.SetParameterValue("KONTR_CHISLO", MakeControlNumber().ToString());

            report1.SetParameterValue("SBP_NAME", SBPSName);
            report1.SetParameterValue("SBP_CODE", SBPCode);
            report1.SetParameterValue("GRBS_NAME", GRBSName);
            report1.SetParameterValue("GRBS_CODE", GRBSCode);
            report1.SetParameterValue("GPRG_NAME", GPRGSName);
            report1.SetParameterValue("GPRG_CODE", GPRGCode);
            report1.SetParameterValue("QUESTION_NAME", QuestionName);
            report1.SetParameterValue("RAZDEL_NAME", RDName);
            report1.SetParameterValue("RAZDEL_CODE", RDCode);
            report1.SetParameterValue("PRAZDEL_NAME", PRName);
            report1.SetParameterValue("PRAZDEL_CODE", PRCode);
            report1.SetParameterValue("STATIA_NAME", CSName);
            report1.SetParameterValue("STATIA_CODE", CSCode);
            report1.SetParameterValue("VID_NAME", VRName);
            report1.SetParameterValue("VID_CODE", VRCode);
            report1.SetParameterValue("DEP_NAME", DepName);
            report1.SetParameterValue("DEP_CODE", DepCode);
            report1.SetParameterValue("CH_IZM_NAME", ChangeName);
            report1.SetParameterValue("CH_IZM_CODE", ChangeCode);
            // int.Parse throws if FinYear is not a whole number, before the report is shown.
            report1.SetParameterValue("tYEAR", int.Parse(FinYear));
            report1.SetParameterValue("DATEFORPRINT", DateForm.ToString("dd.MM.yyyy"));

            string sOsn = "";
            // ReasonText is used untrimmed once it is not blank; e.g. text "Order", no date and
            // number " 7 " give "Order № 7".
            if (ReasonText.Trim() != "") sOsn = ReasonText;
            // With a blank text and a date, the result starts with " от ".
            if (ReasonDate != null) sOsn = sOsn + " от " + ReasonDate.Value.ToString("dd.MM.yyyy");
            if (ReasonNumber.Trim() != "") sOsn = sOsn + " № " + ReasonNumber.Trim();
            report1.SetParameterValue("OSN", sOsn);
            report1.Show();
            report1.Dispose();
        }

        /// <summary>
        /// Concatenates header fields and line items in a fixed order and returns the CRC16 of that
        /// string as decimal text; any change in field order or formatting changes the number.
        /// </summary>
        private static string MakeControlNumber()
        {
            string stroka = "";
            // Two layouts: without an SBP code the string starts with the GRBS code and also takes
            // Number, InfCode and all three data lists; otherwise it starts with the SBP code and
            // uses the classification codes and two lists.
            if (String.IsNullOrEmpty(SBPCode))
            {
                stroka = GRBSCode;
                // Dates enter the checksum as yyyy-MM-dd, not in the dd.MM.yyyy form printed on
                // the report.
                stroka += DateForm.ToString("yyyy-MM-dd");
                stroka += FinYear;
                stroka += Number;
                stroka += DepCode;
                stroka += ChangeCode;
                stroka += ReasonText;
                // A missing reason date adds nothing, so the next field follows directly.
                if (ReasonDate != null) stroka += ReasonDate.Value.ToString("yyyy-MM-dd");
                stroka += ReasonNumber;
                stroka += QuestionCode;
                stroka += InfCode;


                foreach (Data item in DataPart1)
                {
                    stroka += item.RAZDELCode;
                    stroka += item.STATIACode;
                    stroka += item.VIDCode;
                    // Sums enter as whole tenths: 12.34 becomes 123.4 and prints "123", and zero
                    // prints "0" because the last placeholder is a 0.
                    stroka += (item.SUM_YEAR1 * 10).ToString("##0");
                    stroka += (item.SUM_YEAR2 * 10).ToString("##0");
                    stroka += (item.SUM_YEAR3 * 10).ToString("##0");
                   
                }

                foreach (Data item in DataPart2)
                {
                    stroka += item.RAZDELCode;
                    stroka += item.STATIACode;
                    stroka += item.VIDCode;
                    stroka += item.KOSGUCode;
                    stroka += (item.SUM_YEAR1 * 10).ToString("##0");
                    stroka += (item.SUM_YEAR2 * 10).ToString("##0");
                    stroka += (item.SUM_YEAR3 * 10).ToString("##0");
                }

                // DataPart3 contributes only in this branch, with just its code and sums.
                foreach (Data item in DataPart3)
                {
                    stroka += item.RAZDELCode;
                    stroka += (item.SUM_YEAR1 * 10).ToString("##0");
                    stroka += (item.SUM_YEAR2 * 10).ToString("##0");
                    stroka += (item.SUM_YEAR3 * 10).ToString("##0");
                }
            }
            else
            {
                stroka = SBPCode;
                stroka += GRBSCode;
                stroka += DateForm.ToString("yyyy-MM-dd");
                stroka += FinYear;
                stroka += DepCode;
                stroka += ChangeCode;
                stroka += GPRGCode;
                stroka += RDCode;
                stroka += PRCode;
                stroka += CSCode;
                stroka += VRCode;
                // Every "20" in the question code is removed before use; e.g. "2041" becomes "41".
                stroka += QuestionCode.Replace("20", "");
                stroka += ReasonText;
                if (ReasonDate != null) stroka += ReasonDate.Value.ToString("yyyy-MM-dd");
                stroka += ReasonNumber;

                foreach (Data item in DataPart1)
                {
                    stroka += item.KOSGUCode;
                    stroka += (item.SUM_YEAR1 * 10).ToString("##0");
                    stroka += (item.SUM_YEAR2 * 10).ToString("##0");
                    stroka += (item.SUM_YEAR3 * 10).ToString("##0");
                }

                foreach (Data item in DataPart2)
                {
                    stroka += item.RAZDELCode;
                    stroka += (item.SUM_YEAR1 * 10).ToString("##0");
                    stroka += (item.SUM_YEAR2 * 10).ToString("##0");
                    stroka += (item.SUM_YEAR3 * 10).ToString("##0");
                }
            }
            
            // The CRC16 value is turned into its decimal text, which goes into the KONTR_CHISLO
            // parameter.
            return Cls_CRC16.CalcCRC16(stroka).ToString();
        }

        /// <summary>
        /// Проверка подходит ли данный файл для формирования запроса на изменение бюджетной росписи
        /// </summary>
        public static cInfo Control(string FilePath, string typeG)
        {
            // bResult stays false unless a check passes; sMessage explains a rejected name.
            cInfo info = new cInfo();
            string baseNameFile = Path.GetFileName(FilePath);
            // The name without extension must be exactly 16 characters and the extension exactly
            // ".xml", compared case-sensitively, so ".XML" is rejected.
            if (Path.GetFileNameWithoutExtension(baseNameFile).Length != 16 || Path.GetExtension(baseNameFile) != ".xml")
            {
                info.sMessage = "Имя файла не соответствует требованиям к форматам и способам передачи в электронном виде данных.";
                return info;
            }

            // Takes the 14th character of the name; the length check above guarantees it exists.
            info.sServer = baseNameFile.Substring(13, 1);
            try
            {
                XDocument xDoc = XDocument.Load(FilePath);
                XElement xSPR = null;
                XElement xSTATEMENT = null;

                

                // This value, or an empty typeG, reads the SPR element; the other listed value
                // reads STATEMENT; any other value reads nothing yet still succeeds.
                if (typeG == "7F575D0678F240C4B82FB8FA2009314D" || typeG == "") // изменение ассигнований
                {
                    // First() throws when the element is missing, which sends the file to the
                    // old-layout check in the catch block.
                    xSPR = xDoc.Root.Elements().Where(t => t.Name.LocalName == "SPR").First();
                    // Cast<XElement> throws if SPR has comment or text child nodes, which also
                    // leads to the fallback.
                    info.bDopInf = xSPR.Nodes().Cast<XElement>().Where(t => t.Name.LocalName == "CODE_DOP_INF").First().Value == "1";
                    info.bQuestion = xSPR.Nodes().Cast<XElement>().Where(t => t.Name.LocalName == "CODE_QUESTION").First().Value == "401";
                    
                    info.sDepartment = xSPR.Nodes().Cast<XElement>().Where(t => t.Name.LocalName == "CODE_DEP").First().Value;
                    // CODE_IZM is read three times: two flags for the values 100 and 101, plus the
                    // raw value in CodeState.
                    info.bStateChange100 = (xSPR.Nodes().Cast<XElement>().Where(t => t.Name.LocalName == "CODE_IZM").First().Value == "100");
                    info.bStateChange101 = (xSPR.Nodes().Cast<XElement>().Where(t => t.Name.LocalName == "CODE_IZM").First().Value == "101");
                    info.CodeState = xSPR.Nodes().Cast<XElement>().Where(t => t.Name.LocalName == "CODE_IZM").First().Value.ToString();
                }
                else if (typeG == "A9BFD5407A7F443F86B1715B07138AB4")
                {
                    xSTATEMENT = xDoc.Root.Elements().Where(t => t.Name.LocalName == "STATEMENT").First();
                    info.sDepartment = xSTATEMENT.Nodes().Cast<XElement>().Where(t => t.Name.LocalName == "CODE_DEP").First().Value;
                    info.CodeState = xSTATEMENT.Nodes().Cast<XElement>().Where(t => t.Name.LocalName == "CODE_IZM").First().Value.ToString();
                    
                }
                // Reached for every typeG once loading succeeds, even when no fields were read.
                info.bResult = true; 
                return info;
            }
            catch (Exception)
            {
                // Any failure, including unreadable XML, retries the file as the older layout;
                // that result is returned as is.
                return Control_OldXml(FilePath);
            }
        }

        /// <summary>
        /// Проверка подходит ли данный файл для формирования запроса на изменение бюджетной росписи Старый вариант xml
        /// </summary>
        public static cInfo Control_OldXml(string FilePath)
        {
            // Repeats the file-name check, because it is also public and can be called directly.
            cInfo info = new cInfo();
            string baseNameFile = Path.GetFileName(FilePath);
            if (Path.GetFileNameWithoutExtension(baseNameFile).Length != 16 || Path.GetExtension(baseNameFile) != ".xml")
            {
                info.sMessage = "Имя файла не соответствует требованиям к форматам и способам передачи в электронном виде данных.";
                return info;
            }
            info.sServer = baseNameFile.Substring(13, 1);
            try
            {
                System.Xml.XmlDocument xd = new System.Xml.XmlDocument();
                // With no resolver, external DTDs or entities referenced by the file are not
                // fetched.
                xd.XmlResolver = null;
                xd.Load(FilePath);
                // Reads by position: document node 1 (the root after the declaration), its first
                // child, then children 10, 9 and 4. A different layout throws or gives null, and
                // the catch turns that into a message.
                info.bDopInf = xd.ChildNodes[1].ChildNodes[0].ChildNodes[10].InnerXml == "1";
                info.bQuestion = xd.ChildNodes[1].ChildNodes[0].ChildNodes[9].InnerXml == "401";

                info.sDepartment = xd.ChildNodes[1].ChildNodes[0].ChildNodes[4].InnerXml;
                info.bResult = true;
                return info;
            }
            catch (Exception ex)
            {
                // The exception text is added on a new line after the fixed message.
                info.sMessage = "Данный файл не является справкой об изменении ФБ, либо поврежден." + "\n" + ex.Message;
                return info;
            }
        }
        
        
        
        /// <summary>
        /// ВЫтаскивает номер спр из файла
        /// </summary>
        public static string Numbers(string FilePath, string signDoc)
        {
            // Returns the document numbers of all matching elements, joined by commas, or an empty
            // string when there are none.
            string number = "";
            // This value selects SPR/NUM_SPR; any other value selects UVDM/NUM_UVDM.
            if (signDoc == "7F575D0678F240C4B82FB8FA2009314D")  // Изменения показателей БА и ЛБО
            {
                try
                {
                    XDocument xDoc = XDocument.Load(FilePath);
                    IEnumerable<XElement> xSPR = xDoc.Root.Elements().Where(t => t.Name.LocalName == "SPR");
                    if (xSPR.Count() > 0)
                    {
                        foreach (XElement item in xSPR)
                        {
                            // Example: two SPR elements numbered 12 and 15 give "12,15"; an SPR
                            // without NUM_SPR throws and goes to the fallback.
                            if (number == "") number = item.Nodes().Cast<XElement>().Where(t => t.Name.LocalName == "NUM_SPR").First().Value.ToString();
                            else number = number + "," + item.Nodes().Cast<XElement>().Where(t => t.Name.LocalName == "NUM_SPR").First().Value.ToString();
                        }
                    }
                    return number;
                }
                catch
                {
                    // Any exception, including one after some numbers were collected, restarts
                    // with the old-layout reader.
                    return Numbers_OldXml(FilePath);
                }
            }
            else // новое уведомление
            {
                try
                {
                    XDocument xDoc = XDocument.Load(FilePath);
                    // Same collection as above but over UVDM elements and their NUM_UVDM children.
                    IEnumerable<XElement> xSPR = xDoc.Root.Elements().Where(t => t.Name.LocalName == "UVDM");
                    if (xSPR.Count() > 0)
                    {
                        foreach (XElement item in xSPR)
                        {
                            if (number == "") number = item.Nodes().Cast<XElement>().Where(t => t.Name.LocalName == "NUM_UVDM").First().Value.ToString();
                            else number = number + "," + item.Nodes().Cast<XElement>().Where(t => t.Name.LocalName == "NUM_UVDM").First().Value.ToString();
                        }
                    }
                    return number;
                }
                catch
                {
                    // An old-layout file is always read for SPR entries, even on this branch.
                    return Numbers_OldXml(FilePath);
                }
            }
            
        }

        /// <summary>
        /// ВЫтаскивает номер спр из файла Старый вариант xml
        /// </summary>
        public static string Numbers_OldXml(string FilePath)
        {
            string number = "";
            try
            {
                System.Xml.XmlDocument xd = new System.Xml.XmlDocument();
                xd.XmlResolver = null;
                xd.Load(FilePath);
                // Scans the root's direct children and keeps only those named exactly "SPR".
                for (int i = 0; i <= xd.ChildNodes[1].ChildNodes.Count - 1; i++)
                {
                    if (xd.ChildNodes[1].ChildNodes[i].Name == "SPR")
                    {
                        // The number is the fourth child node of each SPR, taken as inner XML.
                        if (number == "") number = xd.ChildNodes[1].ChildNodes[i].ChildNodes[3].InnerXml;
                        else number = number + "," + xd.ChildNodes[1].ChildNodes[i].ChildNodes[3].InnerXml;
                    }
                }
                return number;
            }
            catch
            {
                // Any failure gives an empty string, the same as a file with no SPR entries.
                return "";
            }
        }
    }
}
