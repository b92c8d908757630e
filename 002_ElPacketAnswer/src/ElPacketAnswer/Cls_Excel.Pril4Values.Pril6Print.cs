/*
 * Writes two appendix reports into Excel sheets and parses the XML that feeds one of them. In
 * Collection_Pril4, each value printer writes one list as rows starting nine rows below the header
 * row it is given, formats the block and returns the next free row. Print_Podval then puts a
 * signature block below that row. Collection_Pril6.RazborXML fills its string fields and
 * List_RZD_01 from an XML file, and Print then opens a template workbook, writes the title, the
 * table (only when the list has rows) and the footer. RazborXML must run before Print, because the
 * title uses YEAR, NEXT_YEAR and AFTER_NEXT_YEAR. Both public methods report failure as a returned
 * message string and return "" on success.
 */
using System;
using System.Collections.Generic;
using System.Xml;

using System.Windows.Forms;
using System.Drawing;
using Excel = Microsoft.Office.Interop.Excel;

namespace ElPacketAnswer
{
    public partial class Cls_Excel
    {
        public partial class Collection_Pril4
        {
            /// <summary>
            /// Writes List_RZD_01 as one sheet row per item in columns A to I, then styles the
            /// block and returns the row just past the last one written. For example, LnZag = 10
            /// with 3 items fills rows 19 to 21 and returns 22. The _cells argument is only a
            /// scratch variable: its incoming value is never read, and each step points it at a new
            /// range.
            /// </summary>
            private int Print_Values_RZD_01(int LnZag, Excel.Range _cells, Excel.Worksheet _worksheet)
            {
                // The first data row sits nine rows below the header row passed in.
                int Ln = LnZag + 9;
                // Columns A to F are set to text format before any value is written, so that Excel
                // keeps code values such as "01" as text and does not turn them into numbers.
                _cells = _worksheet.get_Range("A" + Ln.ToString(), "F" + (Ln + List_RZD_01.Count - 1).ToString());
                _cells.NumberFormat = "@";
                _cells = _worksheet.get_Range("G" + Ln.ToString(), "I" + (Ln + List_RZD_01.Count - 1).ToString());
                _cells.NumberFormat = "#,##0.0";
                
                // This one array is reused for every row, one slot per column A to I. Slot 5
                // (column F) is never set here, so it stays null and column F is written empty,
                // ready for the merge with E below.
                object[] Value = new object[9];
                foreach (Cls_Pril4_RZD_01 OneItem in List_RZD_01)
                {
                    Value[0] = OneItem.Glava;
                    Value[1] = OneItem.Razdel;
                    Value[2] = OneItem.Podrazdel;
                    Value[3] = OneItem.Statia;
                    Value[4] = OneItem.VidRash;                    
                    // Convert.ToDecimal parses the string with the current culture. An empty or
                    // malformed string throws here, outside the try below, so the exception leaves
                    // this method.
                    Value[6] = Convert.ToDecimal(OneItem.Summa_Year);
                    Value[7] = Convert.ToDecimal(OneItem.Summa_Next_Year);
                    Value[8] = Convert.ToDecimal(OneItem.Summa_AfterNext_Year);

                    // Writing the whole row in a single Value2 assignment takes one COM call
                    // instead of one call per cell.
                    _cells = _worksheet.get_Range("A" + Ln.ToString(), "I" + Ln.ToString());
                    try
                    {
                        _cells.Value2 = Value;
                    }
                    catch
                    {
                        // If the array write fails, the same row is written cell by cell as a
                        // fallback. Column F is skipped, matching the null slot in the array.
                        _cells = _worksheet.get_Range("A" + Ln.ToString(), "A" + Ln.ToString());
                        _cells.Value2 = OneItem.Glava;

                        _cells = _worksheet.get_Range("B" + Ln.ToString(), "B" + Ln.ToString());
                        _cells.Value2 = OneItem.Razdel;

                        _cells = _worksheet.get_Range("C" + Ln.ToString(), "C" + Ln.ToString());
                        _cells.Value2 = OneItem.Podrazdel;

                        _cells = _worksheet.get_Range("D" + Ln.ToString(), "D" + Ln.ToString());
                        _cells.Value2 = OneItem.Statia;

                        _cells = _worksheet.get_Range("E" + Ln.ToString(), "E" + Ln.ToString());
                        _cells.Value2 = OneItem.VidRash;

                        _cells = _worksheet.get_Range("G" + Ln.ToString(), "G" + Ln.ToString());
                        _cells.Value2 = Convert.ToDecimal(OneItem.Summa_Year);

                        _cells = _worksheet.get_Range("H" + Ln.ToString(), "H" + Ln.ToString());
                        _cells.Value2 = Convert.ToDecimal(OneItem.Summa_Next_Year);

                        _cells = _worksheet.get_Range("I" + Ln.ToString(), "I" + Ln.ToString());
                        _cells.Value2 = Convert.ToDecimal(OneItem.Summa_AfterNext_Year);
                    }

                    // Each row's E and F cells are merged so that VidRash spans both columns.
                    _cells = _worksheet.get_Range("E" + Ln.ToString(), "F" + Ln.ToString());
                    _cells.Merge(Type.Missing);

                    Ln++;
                }

                // Font and vertical centering cover the whole block, from the first data row
                // (LnZag + 9) to the last written row (Ln - 1).
                _cells = _worksheet.get_Range("A" + (LnZag + 9).ToString(), "I" + (Ln - 1).ToString());
                _cells.Font.Name = "Times New Roman";
                _cells.Font.Size = 9;
                _cells.VerticalAlignment = Excel.XlVAlign.xlVAlignCenter;

                _cells = _worksheet.get_Range("A" + (LnZag + 9).ToString(), "I" + (Ln - 1).ToString());
                // Thin borders go on first, both inside and on the outer edges. The medium outer
                // edges set further down must come after this, or the thin weight would replace
                // them.
                _cells.Borders[Excel.XlBordersIndex.xlInsideHorizontal].Weight = Excel.XlBorderWeight.xlThin;
                _cells.Borders[Excel.XlBordersIndex.xlInsideVertical].Weight = Excel.XlBorderWeight.xlThin;
                _cells.Borders[Excel.XlBordersIndex.xlEdgeBottom].Weight = Excel.XlBorderWeight.xlThin;
                _cells.Borders[Excel.XlBordersIndex.xlEdgeLeft].Weight = Excel.XlBorderWeight.xlThin;
                _cells.Borders[Excel.XlBordersIndex.xlEdgeRight].Weight = Excel.XlBorderWeight.xlThin;
                _cells.Borders[Excel.XlBordersIndex.xlEdgeTop].Weight = Excel.XlBorderWeight.xlThin;

                // Only the code columns A to F are centered horizontally; the sum columns keep
                // their existing alignment.
                _cells = _worksheet.get_Range("A" + (LnZag + 9).ToString(), "F" + (Ln - 1).ToString());
                _cells.HorizontalAlignment = Excel.XlHAlign.xlHAlignCenter;

                _cells = _worksheet.get_Range("A" + (LnZag + 9).ToString(), "I" + (Ln - 1).ToString());
                // This reapplies the outer frame of the same block with a medium weight over the
                // thin edges set above.
                _cells.Borders[Excel.XlBordersIndex.xlEdgeBottom].Weight = Excel.XlBorderWeight.xlMedium;
                _cells.Borders[Excel.XlBordersIndex.xlEdgeLeft].Weight = Excel.XlBorderWeight.xlMedium;
                _cells.Borders[Excel.XlBordersIndex.xlEdgeRight].Weight = Excel.XlBorderWeight.xlMedium;
                _cells.Borders[Excel.XlBordersIndex.xlEdgeTop].Weight = Excel.XlBorderWeight.xlMedium;

                // Ln has been advanced once per item, so it is the first free row below the table.
                return Ln;
            }

            /// <summary>
            /// Does the same as the RZD_01 printer for List_RZD_02, with one difference: column F
            /// carries Kosgu, so E and F are not merged. Returns the row just past the last item.
            /// </summary>
            private int Print_Values_RZD_02(int LnZag, Excel.Range _cells, Excel.Worksheet _worksheet)
            {
                int Ln = LnZag + 9;
                _cells = _worksheet.get_Range("A" + Ln.ToString(), "F" + (Ln + List_RZD_02.Count - 1).ToString());
                _cells.NumberFormat = "@";
                _cells = _worksheet.get_Range("G" + Ln.ToString(), "I" + (Ln + List_RZD_02.Count - 1).ToString());
                _cells.NumberFormat = "#,##0.0";

                object[] Value = new object[9];
                foreach (Cls_Pril4_RZD_02 OneItem in List_RZD_02)
                {
                    Value[0] = OneItem.Glava;
                    Value[1] = OneItem.Razdel;
                    Value[2] = OneItem.Podrazdel;
                    Value[3] = OneItem.Statia;
                    Value[4] = OneItem.VidRash;
                    Value[5] = OneItem.Kosgu;
                    // As in the RZD_01 printer, an empty or unparsable sum string throws here,
                    // before the try block is reached.
                    Value[6] = Convert.ToDecimal(OneItem.Summa_Year);
                    Value[7] = Convert.ToDecimal(OneItem.Summa_Next_Year);
                    Value[8] = Convert.ToDecimal(OneItem.Summa_AfterNext_Year);

                    _cells = _worksheet.get_Range("A" + Ln.ToString(), "I" + Ln.ToString());
                    try
                    {
                        // If the single array write fails, each cell is written on its own, F
                        // included.
                        _cells.Value2 = Value;
                    }
                    catch
                    {
                        _cells = _worksheet.get_Range("A" + Ln.ToString(), "A" + Ln.ToString());
                        _cells.Value2 = OneItem.Glava;

                        _cells = _worksheet.get_Range("B" + Ln.ToString(), "B" + Ln.ToString());
                        _cells.Value2 = OneItem.Razdel;

                        _cells = _worksheet.get_Range("C" + Ln.ToString(), "C" + Ln.ToString());
                        _cells.Value2 = OneItem.Podrazdel;

                        _cells = _worksheet.get_Range("D" + Ln.ToString(), "D" + Ln.ToString());
                        _cells.Value2 = OneItem.Statia;

                        _cells = _worksheet.get_Range("E" + Ln.ToString(), "E" + Ln.ToString());
                        _cells.Value2 = OneItem.VidRash;

                        _cells = _worksheet.get_Range("F" + Ln.ToString(), "F" + Ln.ToString());
                        _cells.Value2 = OneItem.Kosgu;

                        _cells = _worksheet.get_Range("G" + Ln.ToString(), "G" + Ln.ToString());
                        _cells.Value2 = Convert.ToDecimal(OneItem.Summa_Year);

                        _cells = _worksheet.get_Range("H" + Ln.ToString(), "H" + Ln.ToString());
                        _cells.Value2 = Convert.ToDecimal(OneItem.Summa_Next_Year);

                        _cells = _worksheet.get_Range("I" + Ln.ToString(), "I" + Ln.ToString());
                        _cells.Value2 = Convert.ToDecimal(OneItem.Summa_AfterNext_Year);
                    }

                    // Ln is the next free row once the loop ends, and that is the value returned.
                    Ln++;
                }
                
                _cells = _worksheet.get_Range("A" + (LnZag + 9).ToString(), "I" + (Ln - 1).ToString());
                _cells.Font.Name = "Times New Roman";
                _cells.Font.Size = 9;
                _cells.VerticalAlignment = Excel.XlVAlign.xlVAlignCenter;

                // The thin borders must come before the medium outer frame below, which overrides
                // only the four outer edges.
                _cells = _worksheet.get_Range("A" + (LnZag + 9).ToString(), "I" + (Ln - 1).ToString());
                _cells.Borders[Excel.XlBordersIndex.xlInsideHorizontal].Weight = Excel.XlBorderWeight.xlThin;
                _cells.Borders[Excel.XlBordersIndex.xlInsideVertical].Weight = Excel.XlBorderWeight.xlThin;
                _cells.Borders[Excel.XlBordersIndex.xlEdgeBottom].Weight = Excel.XlBorderWeight.xlThin;
                _cells.Borders[Excel.XlBordersIndex.xlEdgeLeft].Weight = Excel.XlBorderWeight.xlThin;
                _cells.Borders[Excel.XlBordersIndex.xlEdgeRight].Weight = Excel.XlBorderWeight.xlThin;
                _cells.Borders[Excel.XlBordersIndex.xlEdgeTop].Weight = Excel.XlBorderWeight.xlThin;

                _cells = _worksheet.get_Range("A" + (LnZag + 9).ToString(), "F" + (Ln - 1).ToString());
                _cells.HorizontalAlignment = Excel.XlHAlign.xlHAlignCenter;

                _cells = _worksheet.get_Range("A" + (LnZag + 9).ToString(), "I" + (Ln - 1).ToString());
                _cells.Borders[Excel.XlBordersIndex.xlEdgeBottom].Weight = Excel.XlBorderWeight.xlMedium;
                _cells.Borders[Excel.XlBordersIndex.xlEdgeLeft].Weight = Excel.XlBorderWeight.xlMedium;
                _cells.Borders[Excel.XlBordersIndex.xlEdgeRight].Weight = Excel.XlBorderWeight.xlMedium;
                _cells.Borders[Excel.XlBordersIndex.xlEdgeTop].Weight = Excel.XlBorderWeight.xlMedium;
                
                return Ln;
            }

            /// <summary>
            /// Writes the signature block, with the caption lines, underline placeholders and a
            /// date line. LnValue is the value a table printer returned. Zero means no table was
            /// printed, and then the block starts at the fixed row 25. Otherwise it starts two rows
            /// lower: a return of 22 puts the first caption at row 24 and leaves row 23 blank. Rows
            /// used are LnValue to LnValue + 2 and LnValue + 4; row LnValue + 3 stays empty.
            /// </summary>
            private void Print_Podval(int LnValue, Excel.Range _cells, Excel.Worksheet _worksheet)
            {
                if (LnValue == 0)
                    LnValue = 25;
                else
                    LnValue = LnValue + 2;

                _cells = _worksheet.get_Range("A" + LnValue.ToString(), "B" + LnValue.ToString());
                _cells.Merge(Type.Missing);
                _cells.Value2 = "Министр финансов";
                _cells.Font.Name = "Times New Roman";
                _cells.Font.Size = 9;

                // The second caption line shares its row (LnValue + 1) with the two underline
                // placeholders in C:D and E:G.
                _cells = _worksheet.get_Range("A" + (LnValue + 1).ToString(), "B" + (LnValue + 1).ToString());
                _cells.Merge(Type.Missing);
                _cells.Value2 = "Российской Федерации";
                _cells.Font.Name = "Times New Roman";
                _cells.Font.Size = 9;

                // The underline cells get no font settings, so they keep whatever font the sheet
                // already has there.
                _cells = _worksheet.get_Range("C" + (LnValue + 1).ToString(), "D" + (LnValue + 1).ToString());
                _cells.Merge(Type.Missing);
                _cells.Value2 = "__________________";
                
                _cells = _worksheet.get_Range("E" + (LnValue + 1).ToString(), "G" + (LnValue + 1).ToString());
                _cells.Merge(Type.Missing);
                _cells.Value2 = "_____________________________";

                // The smaller size-7 labels sit directly under the underlines in the same merged
                // column spans, C:D and E:G.
                _cells = _worksheet.get_Range("C" + (LnValue + 2).ToString(), "D" + (LnValue + 2).ToString());
                _cells.Merge(Type.Missing);
                _cells.Value2 = "(подпись)";
                _cells.Font.Name = "Times New Roman";
                _cells.Font.Size = 7;
                _cells.HorizontalAlignment = Excel.XlHAlign.xlHAlignCenter;
                _cells.VerticalAlignment = Excel.XlVAlign.xlVAlignCenter;

                _cells = _worksheet.get_Range("E" + (LnValue + 2).ToString(), "G" + (LnValue + 2).ToString());
                _cells.Merge(Type.Missing);
                _cells.Value2 = "(расшифровка подписи)";
                _cells.Font.Name = "Times New Roman";
                _cells.Font.Size = 7;
                _cells.HorizontalAlignment = Excel.XlHAlign.xlHAlignCenter;
                _cells.VerticalAlignment = Excel.XlVAlign.xlVAlignCenter;

                // The date line spans A to C, two rows below the labels.
                _cells = _worksheet.get_Range("A" + (LnValue + 4).ToString(), "C" + (LnValue + 4).ToString());
                _cells.Merge(Type.Missing);
                _cells.Value2 = "«___» _______________ 20 ___ г.";
                _cells.Font.Name = "Times New Roman";
                _cells.Font.Size = 9;
            }

        }

        /// <summary>
        /// Holds one row of the RZD_01 table. Every value is kept as a string, and the sums are
        /// converted to decimal only at print time. The constructor sets every field to "" so that
        /// none is null. An unset sum therefore stays "", which Convert.ToDecimal cannot parse.
        /// </summary>
        public class Cls_Pril4_RZD_01
        {
            public string Glava;
            public string Razdel;
            public string Podrazdel;
            public string Statia;
            public string VidRash;
            public string Summa_Year;
            public string Summa_Next_Year;
            public string Summa_AfterNext_Year;

            public Cls_Pril4_RZD_01()
            {
                Glava = "";
                Razdel = "";
                Podrazdel = "";
                Statia = "";
                VidRash = "";
                Summa_Year = "";
                Summa_Next_Year = "";
                Summa_AfterNext_Year = "";
            }
        }

        /// <summary>
        /// Has the same layout as the RZD_01 row plus Kosgu, which is printed in column F. Every
        /// field starts as "".
        /// </summary>
        public class Cls_Pril4_RZD_02
        {
            public string Glava;
            public string Razdel;
            public string Podrazdel;
            public string Statia;
            public string VidRash;
            public string Kosgu;
            public string Summa_Year;
            public string Summa_Next_Year;
            public string Summa_AfterNext_Year;

            public Cls_Pril4_RZD_02()
            {
                Glava = "";
                Razdel = "";
                Podrazdel = "";
                Statia = "";
                VidRash = "";
                Kosgu = "";
                Summa_Year = "";
                Summa_Next_Year = "";
                Summa_AfterNext_Year = "";
            }
        }

        public partial class Collection_Pril6
        {
            /// <summary>
            /// These fields are filled by RazborXML from the matching XML elements and keep their
            /// "" default when an element is absent.
            /// </summary>
            public string NAIM_KOD;
            public string NAIM_TEXT;

            public string IST_KOD;
            public string IST_TEXT;

            /// <summary>
            /// DT holds the date text as read. The three year fields are derived from it, and
            /// Print_Wapka uses them for the title.
            /// </summary>
            public string DT;
            public string YEAR;
            public string NEXT_YEAR;
            public string AFTER_NEXT_YEAR;

            public string GRIF_KOD;
            public string GRIF_TEXT;

            public string PRIL_TEXT;

            /// <summary>
            /// This list is created in the constructor and cleared at the start of each RazborXML
            /// call, so rows from earlier parses do not pile up.
            /// </summary>
            public List<Cls_Pril6_RZD_01> List_RZD_01 = null;

            public Collection_Pril6()
            {
                NAIM_KOD = "";
                NAIM_TEXT = "";

                IST_KOD = "";
                IST_TEXT = "";

                DT = "";
                YEAR = "";
                NEXT_YEAR = "";
                AFTER_NEXT_YEAR = "";

                GRIF_KOD = "";
                GRIF_TEXT = "";

                PRIL_TEXT = "";

                List_RZD_01 = new List<Cls_Pril6_RZD_01>();
            }

            /// <summary>
            /// Loads the XML file and walks the direct children of the root, dispatching on each
            /// child's local name, so namespace prefixes do not matter and unknown names are
            /// skipped. Returns "" on success or the exception message on failure. Only the list is
            /// cleared at the start: scalar fields keep values from an earlier call unless this
            /// file sets them again. Fields assigned before an error stay assigned.
            /// </summary>
            public string RazborXML(string FilePath)
            {
                try
                {
                    // RZD_KOD is declared once per call, not once per RZD element. An RZD without
                    // its own KOD therefore uses the code of the previous RZD. Inside one RZD, KOD
                    // must come before INF, or the INF is matched against the old or empty code.
                    string RZD_KOD = "";
                    Cls_Pril6_RZD_01 item_01;
                    List_RZD_01.Clear();

                    XmlDocument doc = new XmlDocument();
                    // With no resolver, the document loads without fetching external resources
                    // such as referenced DTDs or entities.
                    doc.XmlResolver = null;
                    doc.Load(FilePath);

                    XmlElement root = doc.DocumentElement;
                    foreach (XmlNode ln in root.ChildNodes)
                    {
                        switch (ln.LocalName)
                        {
                            case "NAIM":
                                for (int i = 0; i < ln.ChildNodes.Count; i++)
                                {
                                    // Comments and other non-element children are skipped, so only
                                    // the KOD and TEXT elements are read. If either appears more
                                    // than once, the last one wins.
                                    if (ln.ChildNodes[i].NodeType != XmlNodeType.Element) continue;
                                    if (ln.ChildNodes[i].LocalName == "KOD") NAIM_KOD = ln.ChildNodes[i].InnerText.ToString();
                                    if (ln.ChildNodes[i].LocalName == "TEXT") NAIM_TEXT = ln.ChildNodes[i].InnerText.ToString();
                                }
                                break;
                            case "SLG":
                                foreach (XmlNode lnx in ln.ChildNodes)
                                {
                                    switch (lnx.LocalName)
                                    {
                                        case "IST":
                                            for (int i = 0; i < lnx.ChildNodes.Count; i++)
                                            {
                                                if (lnx.ChildNodes[i].NodeType != XmlNodeType.Element) continue;
                                                if (lnx.ChildNodes[i].LocalName == "KOD") IST_KOD = lnx.ChildNodes[i].InnerText.ToString();
                                                if (lnx.ChildNodes[i].LocalName == "TEXT") IST_TEXT = lnx.ChildNodes[i].InnerText.ToString();
                                            }
                                            break;
                                        // DateTime.Parse uses the current culture, and a value it
                                        // cannot read throws, which the outer catch returns as the
                                        // message. For example, a KOD of "2012-05-01" gives YEAR
                                        // "2012", NEXT_YEAR "2013" and AFTER_NEXT_YEAR "2014".
                                        case "DT":
                                            for (int i = 0; i < lnx.ChildNodes.Count; i++)
                                                if (lnx.ChildNodes[i].NodeType == XmlNodeType.Element && lnx.ChildNodes[i].LocalName == "KOD")
                                                {
                                                    DT = lnx.ChildNodes[i].InnerText.ToString();
                                                    YEAR = DateTime.Parse(DT).Year.ToString();
                                                    NEXT_YEAR = (int.Parse(YEAR) + 1).ToString();
                                                    AFTER_NEXT_YEAR = (int.Parse(YEAR) + 2).ToString();
                                                }
                                            break;
                                        case "GRIF":
                                            for (int i = 0; i < lnx.ChildNodes.Count; i++)
                                            {
                                                if (lnx.ChildNodes[i].NodeType != XmlNodeType.Element) continue;
                                                if (lnx.ChildNodes[i].LocalName == "KOD") GRIF_KOD = lnx.ChildNodes[i].InnerText.ToString();
                                                if (lnx.ChildNodes[i].LocalName == "TEXT") GRIF_TEXT = lnx.ChildNodes[i].InnerText.ToString();
                                            }
                                            break;
                                    }
                                }
                                break;
                            case "PRIL":
                                for (int i = 0; i < ln.ChildNodes.Count; i++)
                                {
                                    if (ln.ChildNodes[i].NodeType != XmlNodeType.Element) continue;
                                    // Only TEXT is read from PRIL; any other child element is
                                    // ignored.
                                    if (ln.ChildNodes[i].LocalName == "TEXT") PRIL_TEXT = ln.ChildNodes[i].InnerText.ToString();
                                }
                                break;
                            case "RZD":
                                for (int i = 0; i < ln.ChildNodes.Count; i++)
                                {
                                    if (ln.ChildNodes[i].NodeType != XmlNodeType.Element) continue;
                                    if (ln.ChildNodes[i].LocalName == "KOD") RZD_KOD = ln.ChildNodes[i].InnerText.ToString();
                                    if (ln.ChildNodes[i].LocalName == "INF")
                                    {
                                        // Only section code "01" has a handler, so INF blocks
                                        // under any other code are read past and add nothing.
                                        switch (RZD_KOD)
                                        {
                                            case "01":
                                                // Each child of INF becomes one row. Its fields are
                                                // read by position 0 to 6, not by name, so they must
                                                // appear in exactly that order. A comment node would
                                                // shift the positions. A row with fewer than seven
                                                // children gets null from the indexer, the InnerText
                                                // call throws, and the parse ends with that message.
                                                for (int j = 0; j < ln.ChildNodes[i].ChildNodes.Count; j++)
                                                {
                                                    item_01 = new Cls_Pril6_RZD_01();

                                                    item_01.Naim = ln.ChildNodes[i].ChildNodes[j].ChildNodes[0].InnerText.ToString();
                                                    item_01.Razdel = ln.ChildNodes[i].ChildNodes[j].ChildNodes[1].InnerText.ToString();
                                                    item_01.Podrazdel = ln.ChildNodes[i].ChildNodes[j].ChildNodes[2].InnerText.ToString();
                                                    item_01.Statia = ln.ChildNodes[i].ChildNodes[j].ChildNodes[3].InnerText.ToString();
                                                    item_01.VidRash = ln.ChildNodes[i].ChildNodes[j].ChildNodes[4].InnerText.ToString();
                                                    item_01.DT_Begin = ln.ChildNodes[i].ChildNodes[j].ChildNodes[5].InnerText.ToString();
                                                    item_01.DT_End = ln.ChildNodes[i].ChildNodes[j].ChildNodes[6].InnerText.ToString();

                                                    List_RZD_01.Add(item_01);
                                                }
                                                break;
                                        }
                                    }

                                }
                                break;
                        }
                    }
                }
                catch (Exception ex)
                {
                    // The exception is turned into a returned message, so the caller has to check
                    // for a non-empty string instead of catching.
                    return ex.Message;
                }

                return "";
            }

            /// <summary>
            /// Starts a new Excel instance, creates a workbook from the Pril6_2012.xls template in
            /// the RepPacket folder next to the executable, and fills its first sheet. Errors while
            /// starting Excel or opening the template happen before the try, so they reach the
            /// caller as exceptions. On success Excel is made visible and left open for the user.
            /// On a later error the workbook is closed without saving, Excel quits, and the message
            /// is returned.
            /// </summary>
            public string Print()
            {
                Excel._Application _application = new Excel.Application();
                Excel._Workbook _workbook = _application.Workbooks.Add(Application.StartupPath + "\\RepPacket\\" + "Pril6_2012.xls");
                Excel.Sheets _sheets = _workbook.Worksheets;
                Excel.Worksheet _worksheet = (Excel.Worksheet)_sheets.get_Item(1);
                // This range is only an initial value to pass along: each helper gets its own copy
                // of the reference and points it at its own ranges.
                Excel.Range _cells = _worksheet.get_Range("A1", "A1");

                try
                {
                    Print_Wapka(_cells, _worksheet);

                    // EndValue stays 0 when List_RZD_01 is empty, and that 0 goes unchanged to the
                    // footer method.
                    int LnValue = 0;
                    int EndValue = 0;

                    if (List_RZD_01.Count != 0)
                    {
                        // The header printer's return value is the row the value printer starts
                        // from.
                        LnValue = Print_Table_RZD_01(_cells, _worksheet);
                        EndValue = Print_Values_RZD_01(LnValue, _cells, _worksheet);
                    }

                    Print_Podval(EndValue, _cells, _worksheet);

                    // Excel is shown only after all writing is done, so a failed run never shows a
                    // half-filled sheet.
                    _application.Visible = true;
                }
                catch (Exception e)
                {
                    _workbook.Close(false, Type.Missing, Type.Missing);
                    _application.Quit();
                    return e.Message;
                }

                return "";
            }

            /// <summary>
            /// Writes the title into the merged range A12:G12, built from YEAR, NEXT_YEAR and
            /// AFTER_NEXT_YEAR. If RazborXML has not set them, the title has blanks where the years
            /// should be.
            /// </summary>
            private void Print_Wapka(Excel.Range _cells, Excel.Worksheet _worksheet)
            {
                _cells = _worksheet.get_Range("A12", "G12");
                _cells.Merge(Type.Missing);
                _cells.Value2 = "НА " + YEAR + " ФИНАНСОВЫЙ ГОД И НА ПЛАНОВЫЙ ПЕРИОД " + NEXT_YEAR + " И " + AFTER_NEXT_YEAR + " ГОДОВ";
            }
        }
    }
}
