/*
 * Reads an XML packet into the nested Collection_Pril1 object and then writes it into a new
 * workbook based on an Excel template, using COM interop. RazborXML must run before Print. It
 * fills the string fields and the two row lists, and Print and its helpers read those as shared
 * state. Print writes the title row and builds a table for each non-empty row list, passing the
 * row numbers one step returns into the next. It then calls Print_Podval with the last row. Both
 * public methods return an empty string on success and the exception message on failure.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Windows.Forms;
using System.Drawing;
using Microsoft.Office.Interop.Excel;

namespace ElPacketAnswer
{
    public partial class Cls_Excel
    {
        public Cls_Excel()
        {
            
        }
        /// <summary>
        /// Класс ПЗ
        /// </summary>
        public partial class Collection_Pril1
        {
            // закон
            public string NAIM_KOD;
            public string NAIM_TEXT;
            // конец закона
            public string IST_KOD;
            public string IST_TEXT;
            // календарь
            public string DT;
            public string DT1;
            public string DT2;
            // конец календаря
            public string YEAR;
            public string NEXT_YEAR;
            public string AFTER_NEXT_YEAR;
            // ед. измерения
            public string ED_IZM_KOD;
            public string ED_IZM_TEXT;
            // гриф
            public string GRIF_KOD;
            public string GRIF_TEXT;
            // конец грифа
            public string PRIL_TEXT;
            // РЗД_01
            public List<Cls_Pril1_RZD_01> List_RZD_01;
            // РЗД_02
            public List<Cls_Pril1_RZD_02> List_RZD_02;

            /// <summary>
            /// Every string starts as "" and both lists start empty, so the print code can
            /// concatenate headings and test Count even when no packet has been parsed.
            /// </summary>
            public Collection_Pril1()
            {
                NAIM_KOD = "";
                NAIM_TEXT = "";
                IST_KOD = "";
                IST_TEXT = "";
                DT = "";
                DT1 = "";
                DT2 = "";
                YEAR = "";
                NEXT_YEAR = "";
                AFTER_NEXT_YEAR = "";
                ED_IZM_KOD = "";
                ED_IZM_TEXT = "";
                GRIF_KOD = "";
                GRIF_TEXT = "";
                PRIL_TEXT = "";
                List_RZD_01 = new List<Cls_Pril1_RZD_01>();
                List_RZD_02 = new List<Cls_Pril1_RZD_02>();
            }
            /// <summary>
            /// Разбор XML пакета
            /// </summary>
            public string RazborXML(String FilePath)
            {
                // Any exception during load or parse is caught below and its message returned,
                // such as a malformed file, a date Convert.ToDateTime cannot read, or a row with
                // too few children. Fields assigned before the failure keep their new values.
                try
                {
                    string Pokaz = "";
                    // The lists are cleared so repeated calls do not append rows. The string
                    // fields are not reset, so a packet that lacks, say, the GRIF group keeps the
                    // values from the previous packet.
                    List_RZD_01.Clear();
                    List_RZD_02.Clear();
                    Cls_Pril1_RZD_01 RZD_01;
                    Cls_Pril1_RZD_02 RZD_02;
                    XmlDocument document = new XmlDocument();
                    // With no resolver, loading does not fetch external resources such as DTDs
                    // referenced by the file.
                    document.XmlResolver = null;
                    document.Load(FilePath);
                    XmlElement RootNode = document.DocumentElement;
                    // Only direct children of the root are examined. They are matched by
                    // LocalName, so namespace prefixes do not matter, and names not listed in the
                    // switch are skipped.
                    foreach (XmlNode RootChild in RootNode.ChildNodes)
                    {
                        switch (RootChild.LocalName)
                        {
                            case "NAIM":
                                // 01 закон
                                for (int I_RootChild = 0; I_RootChild < RootChild.ChildNodes.Count; I_RootChild++)
                                {
                                    // The NodeType check skips text and comment children. If KOD
                                    // or TEXT appears twice, the later one overwrites the earlier.
                                    if (RootChild.ChildNodes[I_RootChild].NodeType == XmlNodeType.Element)
                                    {
                                        if (RootChild.ChildNodes[I_RootChild].LocalName == "KOD") NAIM_KOD = RootChild.ChildNodes[I_RootChild].InnerText.ToString();
                                        if (RootChild.ChildNodes[I_RootChild].LocalName == "TEXT") NAIM_TEXT = RootChild.ChildNodes[I_RootChild].InnerText.ToString();
                                    }
                                }
                                break;
                            // SLG is a container: each nested group (IST, DT, DT1, DT2, EI, GRIF)
                            // carries its own KOD and sometimes TEXT child, and these are copied
                            // into the matching fields.
                            case "SLG":
                                // 02 сведения о докуменет, представляющем расчеты
                                foreach (XmlNode Ch_SLG in RootChild.ChildNodes)
                                {
                                    switch (Ch_SLG.LocalName)
                                    {
                                        // 02.01 основание
                                        case "IST":
                                            for (int I_RootChild = 0; I_RootChild < Ch_SLG.ChildNodes.Count; I_RootChild++)
                                            {
                                                if (Ch_SLG.ChildNodes[I_RootChild].NodeType == XmlNodeType.Element)
                                                {
                                                    if (Ch_SLG.ChildNodes[I_RootChild].LocalName == "KOD") IST_KOD = Ch_SLG.ChildNodes[I_RootChild].InnerText.ToString();
                                                    if (Ch_SLG.ChildNodes[I_RootChild].LocalName == "TEXT") IST_TEXT = Ch_SLG.ChildNodes[I_RootChild].InnerText.ToString();
                                                }
                                            }
                                            break;
                                        // 02.02 дата составления
                                        case "DT":
                                            for (int I_RootChild = 0; I_RootChild < Ch_SLG.ChildNodes.Count; I_RootChild++)
                                            {
                                                if (Ch_SLG.ChildNodes[I_RootChild].NodeType == XmlNodeType.Element)
                                                    if (Ch_SLG.ChildNodes[I_RootChild].LocalName == "KOD") DT = Ch_SLG.ChildNodes[I_RootChild].InnerText.ToString();
                                            }
                                            break;
                                        // 02.03 дата, определяющая финансовый год
                                        case "DT1":
                                            for (int I_RootChild = 0; I_RootChild < Ch_SLG.ChildNodes.Count; I_RootChild++)
                                            {
                                                if (Ch_SLG.ChildNodes[I_RootChild].NodeType == XmlNodeType.Element)
                                                    if (Ch_SLG.ChildNodes[I_RootChild].LocalName == "KOD")
                                                    {
                                                        DT1 = Ch_SLG.ChildNodes[I_RootChild].InnerText.ToString();
                                                        // The three year strings come from DT1 alone. For
                                                        // example, a DT1 of "2012-01-01" gives YEAR "2012",
                                                        // NEXT_YEAR "2013" and AFTER_NEXT_YEAR "2014".
                                                        // Parsing follows the current culture's date rules,
                                                        // and text it cannot read throws and ends the whole
                                                        // parse.
                                                        YEAR = Convert.ToDateTime(DT1).Year.ToString();
                                                        NEXT_YEAR = (Int32.Parse(YEAR) + 1).ToString();
                                                        AFTER_NEXT_YEAR = (Int32.Parse(YEAR) + 2).ToString();
                                                    }
                                            }
                                            break;
                                        // 02.04 дата последняя
                                        case "DT2":
                                            for (int I_RootChild = 0; I_RootChild < Ch_SLG.ChildNodes.Count; I_RootChild++)
                                            {
                                                if (Ch_SLG.ChildNodes[I_RootChild].NodeType == XmlNodeType.Element)
                                                    if (Ch_SLG.ChildNodes[I_RootChild].LocalName == "KOD") DT2 = Ch_SLG.ChildNodes[I_RootChild].InnerText.ToString();
                                            }
                                            break;
                                        // 02.05 единица измерения
                                        case "EI":
                                            for (int I_RootChild = 0; I_RootChild < Ch_SLG.ChildNodes.Count; I_RootChild++)
                                            {
                                                if (Ch_SLG.ChildNodes[I_RootChild].NodeType == XmlNodeType.Element)
                                                {
                                                    if (Ch_SLG.ChildNodes[I_RootChild].LocalName == "KOD") ED_IZM_KOD = Ch_SLG.ChildNodes[I_RootChild].InnerText.ToString();
                                                    if (Ch_SLG.ChildNodes[I_RootChild].LocalName == "TEXT") ED_IZM_TEXT = Ch_SLG.ChildNodes[I_RootChild].InnerText.ToString();
                                                }
                                            }
                                            break;
                                        // 02.06 гриф безопасности
                                        case "GRIF":
                                            for (int I_RootChild = 0; I_RootChild < Ch_SLG.ChildNodes.Count; I_RootChild++)
                                            {
                                                if (Ch_SLG.ChildNodes[I_RootChild].NodeType == XmlNodeType.Element)
                                                {
                                                    if (Ch_SLG.ChildNodes[I_RootChild].LocalName == "KOD") GRIF_KOD = Ch_SLG.ChildNodes[I_RootChild].InnerText.ToString();
                                                    if (Ch_SLG.ChildNodes[I_RootChild].LocalName == "TEXT") GRIF_TEXT = Ch_SLG.ChildNodes[I_RootChild].InnerText.ToString();
                                                }
                                            }
                                            break;
                                        default:
                                            break;
                                    }
                                }
                                break;
                            // Only the TEXT child of PRIL is kept; PRIL_TEXT is filled here but is
                            // not read anywhere in this file.
                            case "PRIL":
                                for (int I_RootChild = 0; I_RootChild < RootChild.ChildNodes.Count; I_RootChild++)
                                {
                                    if (RootChild.ChildNodes[I_RootChild].NodeType == XmlNodeType.Element)
                                        if (RootChild.ChildNodes[I_RootChild].LocalName == "TEXT") PRIL_TEXT = RootChild.ChildNodes[I_RootChild].InnerText.ToString();
                                }
                                break;
                            // Inside RZD, a KOD element sets Pokaz and a following INF element is
                            // read as that section's rows, so KOD must come before INF. Pokaz
                            // lives outside the loop. An RZD without its own KOD reuses the code
                            // of the previous one, and an INF seen before any KOD finds "" and is
                            // ignored.
                            case "RZD":
                                for (int I_RootChild = 0; I_RootChild < RootChild.ChildNodes.Count; I_RootChild++)
                                {
                                    if (RootChild.ChildNodes[I_RootChild].NodeType == XmlNodeType.Element)
                                    {
                                        if (RootChild.ChildNodes[I_RootChild].LocalName == "KOD") Pokaz = RootChild.ChildNodes[I_RootChild].InnerText.ToString();
                                        if (RootChild.ChildNodes[I_RootChild].LocalName == "INF")
                                            switch (Pokaz)
                                            {
                                                // 01 Раздел 1
                                                case "01":
                                                    // Each child of INF becomes one row, and its values
                                                    // are taken by position 0 to 8 rather than by
                                                    // element name. The child order in the file
                                                    // therefore decides the columns, and a row with
                                                    // fewer than nine children makes the read fail.
                                                    for (int I_Child = 0; I_Child < RootChild.ChildNodes[I_RootChild].ChildNodes.Count; I_Child++)
                                                    {
                                                        RZD_01 = new Cls_Pril1_RZD_01();
                                                        RZD_01.Naim = RootChild.ChildNodes[I_RootChild].ChildNodes[I_Child].ChildNodes[0].InnerText.ToString();
                                                        RZD_01.Glava = RootChild.ChildNodes[I_RootChild].ChildNodes[I_Child].ChildNodes[1].InnerText.ToString();
                                                        RZD_01.Razdel = RootChild.ChildNodes[I_RootChild].ChildNodes[I_Child].ChildNodes[2].InnerText.ToString();
                                                        RZD_01.Podrazdel = RootChild.ChildNodes[I_RootChild].ChildNodes[I_Child].ChildNodes[3].InnerText.ToString();
                                                        RZD_01.Statia = RootChild.ChildNodes[I_RootChild].ChildNodes[I_Child].ChildNodes[4].InnerText.ToString();
                                                        RZD_01.VidRash = RootChild.ChildNodes[I_RootChild].ChildNodes[I_Child].ChildNodes[5].InnerText.ToString();
                                                        // Both ',' and '.' are replaced with
                                                        // Cls_Settings.sist_razd, so "1500.25" and "1500,25"
                                                        // end up as the same string. The amounts stay
                                                        // strings; no number is parsed here.
                                                        RZD_01.Summa_Year = RootChild.ChildNodes[I_RootChild].ChildNodes[I_Child].ChildNodes[6].InnerText.ToString().Replace(',', Cls_Settings.sist_razd).Replace('.', Cls_Settings.sist_razd);
                                                        RZD_01.Summa_Next_Year = RootChild.ChildNodes[I_RootChild].ChildNodes[I_Child].ChildNodes[7].InnerText.ToString().Replace(',', Cls_Settings.sist_razd).Replace('.', Cls_Settings.sist_razd);
                                                        RZD_01.Summa_AfterNext_Year = RootChild.ChildNodes[I_RootChild].ChildNodes[I_Child].ChildNodes[8].InnerText.ToString().Replace(',', Cls_Settings.sist_razd).Replace('.', Cls_Settings.sist_razd);
                                                        List_RZD_01.Add(RZD_01);
                                                    }
                                                    break;
                                                // 02 Раздел 2
                                                case "02":
                                                    // Section 02 rows have six positional children:
                                                    // name, Glava, Kod and the three yearly sums, which
                                                    // are normalised the same way as in section 01.
                                                    for (int I_Child = 0; I_Child < RootChild.ChildNodes[I_RootChild].ChildNodes.Count; I_Child++)
                                                    {
                                                        RZD_02 = new Cls_Pril1_RZD_02();
                                                        RZD_02.Naim = RootChild.ChildNodes[I_RootChild].ChildNodes[I_Child].ChildNodes[0].InnerText.ToString();
                                                        RZD_02.Glava = RootChild.ChildNodes[I_RootChild].ChildNodes[I_Child].ChildNodes[1].InnerText.ToString();
                                                        RZD_02.Kod = RootChild.ChildNodes[I_RootChild].ChildNodes[I_Child].ChildNodes[2].InnerText.ToString();
                                                        RZD_02.Summa_Year = RootChild.ChildNodes[I_RootChild].ChildNodes[I_Child].ChildNodes[3].InnerText.ToString().Replace(',', Cls_Settings.sist_razd).Replace('.', Cls_Settings.sist_razd);
                                                        RZD_02.Summa_Next_Year = RootChild.ChildNodes[I_RootChild].ChildNodes[I_Child].ChildNodes[4].InnerText.ToString().Replace(',', Cls_Settings.sist_razd).Replace('.', Cls_Settings.sist_razd);
                                                        RZD_02.Summa_AfterNext_Year = RootChild.ChildNodes[I_RootChild].ChildNodes[I_Child].ChildNodes[5].InnerText.ToString().Replace(',', Cls_Settings.sist_razd).Replace('.', Cls_Settings.sist_razd);
                                                        List_RZD_02.Add(RZD_02);
                                                    }
                                                    break;
                                                default:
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
                    return ex.Message;
                }
                return "";
            }
            /// <summary>
            /// Печать
            /// </summary>
            public string Print()
            {
                // Starts a new Excel process through COM. If Excel is not installed, this throws
                // before the try below and the exception reaches the caller rather than being
                // returned as a message.
                Microsoft.Office.Interop.Excel._Application objApp = new Microsoft.Office.Interop.Excel.ApplicationClass();
                // Workbooks.Add with a file path creates a new unsaved workbook based on the
                // template under the program's startup folder. The template file itself is not
                // modified. A missing template also throws outside the try.
                Microsoft.Office.Interop.Excel._Workbook objBook = objApp.Workbooks.Add(System.Windows.Forms.Application.StartupPath + "\\RepPacket\\Pril1_2012.xls");
                Microsoft.Office.Interop.Excel.Sheets objSheets = objBook.Worksheets;
                Microsoft.Office.Interop.Excel.Worksheet objSheet = (Microsoft.Office.Interop.Excel.Worksheet)objSheets.get_Item(1);
                // oRng is only a starting range. Each helper reassigns its own parameter copy, so
                // oRng here stays at A1 for every call.
                Microsoft.Office.Interop.Excel.Range oRng = objSheet.get_Range("A1", "A1");
                try
                {
                    // шапка
                    Print_Wapka(oRng, objSheet);
                    // табличка 01
                    int Exit_Row = 0;
                    int End_Row = 0;
                    // When list 01 is empty, Exit_Row and End_Row stay 0. Those zeros are then
                    // what Print_Table_RZD_02 receives, and, if list 02 is also empty, what
                    // Print_Podval receives.
                    if (List_RZD_01.Count != 0)
                    {
                        Exit_Row = Print_Table_RZD_01(oRng, objSheet);
                        End_Row = Print_Values_RZD_01(Exit_Row, oRng, objSheet);
                    }
                    // табличка 02
                    if (List_RZD_02.Count != 0)
                    {
                        // Table 02 is given both the header start row returned for table 01 and
                        // the last row written for table 01's values, and its own return values
                        // replace them for the next step.
                        Exit_Row = Print_Table_RZD_02(Exit_Row, End_Row, oRng, objSheet);
                        End_Row = Print_Values_RZD_02(Exit_Row, oRng, objSheet);
                    }
                    // подвал
                    Print_Podval(End_Row, oRng, objSheet);
                    // On success Excel is left running and visible with the new workbook, and
                    // nothing is quit or released, so the user decides whether to save.
                    objApp.Visible = true;

                }
                catch (Exception ex)
                {
                    // Alerts are turned off so Quit closes the half-filled unsaved workbook
                    // without a save prompt, and Excel exits before the message is returned.
                    objApp.DisplayAlerts = false;
                    objApp.Quit();
                    return ex.Message;
                }
                return "";
            }
            /// <summary>
            /// Шапка
            /// </summary>
            private void Print_Wapka(Microsoft.Office.Interop.Excel.Range _cells, Microsoft.Office.Interop.Excel._Worksheet _worksheet)
            {
                // The title goes into A17:I17. For example, YEAR 2012 gives "НА 2012 ФИНАНСОВЫЙ
                // ГОД И НА ПЛАНОВЫЙ ПЕРИОД 2013 И 2014 ГОДОВ". If DT1 was never parsed, the year
                // slots are empty.
                _cells = _worksheet.get_Range("A17", "I17");
                _cells.Value2 = "НА " + YEAR + " ФИНАНСОВЫЙ ГОД И НА ПЛАНОВЫЙ ПЕРИОД " + NEXT_YEAR + " И " + AFTER_NEXT_YEAR + " ГОДОВ";
            }
            /// <summary>
            /// Табличка
            /// </summary>
            private int Print_Table_RZD_01(Microsoft.Office.Interop.Excel.Range _cells, Microsoft.Office.Interop.Excel._Worksheet _worksheet)
            {
                // шапка
                int I_Row = 24;
                // The section header starts at fixed row 24: the title sits in row 24, row 25
                // stays blank, column headings fill rows 26 to 31 (I_Row+2 to +7), and column
                // numbers 1 to 9 fill row 32 (I_Row+8).
                _cells = _worksheet.get_Range("A" + I_Row, "I" + I_Row);
                _cells.HorizontalAlignment = Microsoft.Office.Interop.Excel.Constants.xlCenter;
                // The range is merged before Value2 is set, so the title is written once into the
                // merged A24:I24 cell instead of into nine separate cells.
                _cells.Merge(Type.Missing);
                _cells.Value2 = "Раздел I.  Бюджетные ассигнования по расходам федерального бюджета";
                _cells.Font.Name = "Times New Roman";
                _cells.Font.Size = 11;
                _cells.Font.Bold = true;
                // Column A holds the indicator name heading, with its column number in the
                // numbering row.
                _cells = _worksheet.get_Range("A" + (I_Row + 2), "A" + (I_Row + 2));
                _cells.Value2 = "Наименование показателя";
                _cells = _worksheet.get_Range("A" + (I_Row + 8), "A" + (I_Row + 8));
                _cells.Value2 = "1";
                // B to F share one merged group heading for the budget classification codes. The
                // sub-headings under it are written one word per row, rows 27 to 31, so the
                // multi-word labels stack vertically inside narrow columns.
                _cells = _worksheet.get_Range("B" + (I_Row + 2), "F" + (I_Row + 2));
                _cells.Merge(Type.Missing);
                _cells.Value2 = "Код по бюджетной классификации";
                _cells = _worksheet.get_Range("B" + (I_Row + 3), "B" + (I_Row + 3));
                _cells.Value2 = "главного";
                _cells = _worksheet.get_Range("B" + (I_Row + 4), "B" + (I_Row + 4));
                _cells.Value2 = "распорядителя";
                _cells = _worksheet.get_Range("B" + (I_Row + 5), "B" + (I_Row + 5));
                _cells.Value2 = "средств";
                _cells = _worksheet.get_Range("B" + (I_Row + 6), "B" + (I_Row + 6));
                _cells.Value2 = "федерального";
                _cells = _worksheet.get_Range("B" + (I_Row + 7), "B" + (I_Row + 7));
                _cells.Value2 = "бюджета";
                _cells = _worksheet.get_Range("B" + (I_Row + 8), "B" + (I_Row + 8));
                _cells.Value2 = "2";
                _cells = _worksheet.get_Range("C" + (I_Row + 3), "C" + (I_Row + 3));
                _cells.Value2 = "раздела";
                _cells = _worksheet.get_Range("C" + (I_Row + 8), "C" + (I_Row + 8));
                _cells.Value2 = "3";
                _cells = _worksheet.get_Range("D" + (I_Row + 3), "D" + (I_Row + 3));
                _cells.Value2 = "подраздела";
                _cells = _worksheet.get_Range("D" + (I_Row + 8), "D" + (I_Row + 8));
                _cells.Value2 = "4";
                _cells = _worksheet.get_Range("E" + (I_Row + 3), "E" + (I_Row + 3));
                _cells.Value2 = "целевой";
                _cells = _worksheet.get_Range("E" + (I_Row + 4), "E" + (I_Row + 4));
                _cells.Value2 = "статьи";
                _cells = _worksheet.get_Range("E" + (I_Row + 8), "E" + (I_Row + 8));
                _cells.Value2 = "5";
                _cells = _worksheet.get_Range("F" + (I_Row + 3), "F" + (I_Row + 3));
                _cells.Value2 = "вида";
                _cells = _worksheet.get_Range("F" + (I_Row + 4), "F" + (I_Row + 4));
                _cells.Value2 = "расходов";
                _cells = _worksheet.get_Range("F" + (I_Row + 8), "F" + (I_Row + 8));
                _cells.Value2 = "6";
                _cells = _worksheet.get_Range("G" + (I_Row + 2), "I" + (I_Row + 2));
                _cells.Merge(Type.Missing);
                _cells.Value2 = "Сумма на год";
                _cells = _worksheet.get_Range("G" + (I_Row + 3), "G" + (I_Row + 3));
                _cells.Value2 = "на " + YEAR + " год";
                _cells = _worksheet.get_Range("G" + (I_Row + 8), "G" + (I_Row + 8));
                _cells.Value2 = "7";
                _cells = _worksheet.get_Range("H" + (I_Row + 3), "H" + (I_Row + 3));
                _cells.Value2 = "на " + NEXT_YEAR + " год";
                _cells = _worksheet.get_Range("H" + (I_Row + 8), "H" + (I_Row + 8));
                _cells.Value2 = "8";
                _cells = _worksheet.get_Range("I" + (I_Row + 3), "I" + (I_Row + 3));
                _cells.Value2 = "на " + AFTER_NEXT_YEAR + " год";
                _cells = _worksheet.get_Range("I" + (I_Row + 8), "I" + (I_Row + 8));
                _cells.Value2 = "9";
                // Font and centering are applied to the whole heading block, A26:I32, after all
                // text is written, overriding whatever formatting the template has there.
                _cells = _worksheet.get_Range("A" + (I_Row + 2), "I" + (I_Row + 8));
                _cells.Font.Name = "Times New Roman";
                _cells.Font.Size = 10;
                _cells.HorizontalAlignment = Microsoft.Office.Interop.Excel.Constants.xlCenter;
                // Column A's heading spans rows 26 to 31 with no merge, so a full box is drawn
                // around that block to make it read as one cell.
                _cells = _worksheet.get_Range("A" + (I_Row + 2), "A" + (I_Row + 7));
                _cells.Borders[(XlBordersIndex.xlEdgeLeft)].Weight = (int)XlBorderWeight.xlThin;
                _cells.Borders[(XlBordersIndex.xlEdgeTop)].Weight = (int)XlBorderWeight.xlThin;
                _cells.Borders[(XlBordersIndex.xlEdgeBottom)].Weight = (int)XlBorderWeight.xlThin;
                _cells.Borders[(XlBordersIndex.xlEdgeRight)].Weight = (int)XlBorderWeight.xlThin;
                // The two group headings in row 26 get top, bottom and right edges only; their
                // left side is the right edge of the block before them.
                _cells = _worksheet.get_Range("B" + (I_Row + 2), "F" + (I_Row + 2));
                _cells.Borders[(XlBordersIndex.xlEdgeTop)].Weight = (int)XlBorderWeight.xlThin;
                _cells.Borders[(XlBordersIndex.xlEdgeBottom)].Weight = (int)XlBorderWeight.xlThin;
                _cells.Borders[(XlBordersIndex.xlEdgeRight)].Weight = (int)XlBorderWeight.xlThin;
                _cells = _worksheet.get_Range("G" + (I_Row + 2), "I" + (I_Row + 2));
                _cells.Borders[(XlBordersIndex.xlEdgeTop)].Weight = (int)XlBorderWeight.xlThin;
                _cells.Borders[(XlBordersIndex.xlEdgeBottom)].Weight = (int)XlBorderWeight.xlThin;
                _cells.Borders[(XlBordersIndex.xlEdgeRight)].Weight = (int)XlBorderWeight.xlThin;
                // In rows 27 to 31 only inside vertical lines are drawn, not inside horizontal
                // ones, so each stacked word column looks like a single tall cell.
                _cells = _worksheet.get_Range("B" + (I_Row + 3), "I" + (I_Row + 7));
                _cells.Borders[(XlBordersIndex.xlEdgeBottom)].Weight = (int)XlBorderWeight.xlThin;
                _cells.Borders[(XlBordersIndex.xlEdgeRight)].Weight = (int)XlBorderWeight.xlThin;
                _cells.Borders[(XlBordersIndex.xlInsideVertical)].Weight = (int)XlBorderWeight.xlThin;
                // The numbering row gets left, bottom, right and inner vertical lines. Its top
                // line is the bottom edge already drawn on the blocks above.
                _cells = _worksheet.get_Range("A" + (I_Row + 8), "I" + (I_Row + 8));
                _cells.Borders[(XlBordersIndex.xlEdgeLeft)].Weight = (int)XlBorderWeight.xlThin;
                _cells.Borders[(XlBordersIndex.xlEdgeBottom)].Weight = (int)XlBorderWeight.xlThin;
                _cells.Borders[(XlBordersIndex.xlEdgeRight)].Weight = (int)XlBorderWeight.xlThin;
                _cells.Borders[(XlBordersIndex.xlInsideVertical)].Weight = (int)XlBorderWeight.xlThin;

                // Returns the row where this header block begins (24), not its last row (32).
                // Print passes it on to Print_Values_RZD_01 and, later, to Print_Table_RZD_02.
                return I_Row;
            }
        }
    }
}
