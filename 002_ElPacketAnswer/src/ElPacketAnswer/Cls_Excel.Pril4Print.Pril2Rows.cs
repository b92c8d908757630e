/*
 * Reads an XML answer file into the fields and row lists of the appendix No. 4 collection, then
 * fills an Excel workbook created from a template with that data. RazborXML must run before Print,
 * because Print only reads the fields and lists that RazborXML fills. Print writes the header,
 * each section table and the footer in order, passing row numbers from one step to the next so
 * each block starts below the previous one. The file also holds the row classes for appendix No. 2
 * sections and two Excel output steps of the appendix No. 2 collection: the section 03 rows with
 * their total, and the signature footer.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Windows;
using Microsoft.Office;
using Microsoft.Office.Interop.Excel;
using System.Windows.Forms;

namespace ElPacketAnswer
{
    /// <summary>
    /// Класс для работы с Excel
    /// </summary>
    public partial class Cls_Excel
    {
        /// <summary>
        /// Класс приложения №4
        /// </summary>
        public partial class Collection_Pril4
        {
            /// <summary>
            /// Текст приложения
            /// </summary>
            public string PRIL_TEXT;
            /// <summary>
            /// Наименование кода
            /// </summary>
            public string NAIM_KOD;
            /// <summary>
            /// Текст кода
            /// </summary>
            public string NAIM_TEXT;
            /// <summary>
            /// Источник финансирования
            /// </summary>
            public string IST_KOD;
            /// <summary>
            /// Name of the financing source; read from the TEXT child of SLG/IST, next to IST_KOD
            /// from its KOD child.
            /// </summary>
            public string IST_TEXT;
            /// <summary>
            /// Отчетная дата
            /// </summary>
            public string DT;
            /// <summary>
            /// Value of the KOD child of SLG/DT1; RazborXML parses it as a date to derive YEAR and
            /// the two following years.
            /// </summary>
            public string DT1;
            /// <summary>
            /// Value of the KOD child of SLG/DT2, stored as text without parsing.
            /// </summary>
            public string DT2;
            /// <summary>
            /// Calendar year of DT1 as text; Print_Wapka writes it into the form heading.
            /// </summary>
            public string YEAR;
            /// <summary>
            /// YEAR plus one, as text; set at the same time as YEAR.
            /// </summary>
            public string NEXT_YEAR;
            /// <summary>
            /// YEAR plus two, as text; for a DT1 in year N the three fields hold N, N+1 and N+2.
            /// </summary>
            public string AFTER_NEXT_YEAR;
            /// <summary>
            /// Единица измерения
            /// </summary>
            public string ED_IZM_KOD;
            /// <summary>
            /// Name of the unit of measure, read from the TEXT child of SLG/EI.
            /// </summary>
            public string ED_IZM_TEXT;
            /// <summary>
            /// Гриф секретности
            /// </summary>
            public string GRIF_KOD;
            /// <summary>
            /// Name of the secrecy stamp, read from the TEXT child of SLG/GRIF.
            /// </summary>
            public string GRIF_TEXT;

            /// <summary>
            /// Список разделов
            /// </summary>
            public List<Cls_Pril4_RZD_01> List_RZD_01;
            /// <summary>
            /// Rows of section 02; unlike section 01 rows, each one also carries a Kosgu value.
            /// </summary>
            public List<Cls_Pril4_RZD_02> List_RZD_02;

            /// <summary>
            /// Конструктор
            /// </summary>
            public Collection_Pril4()
            {
                // Every text field starts as "", so an element missing from the XML leaves ""
                // rather than null.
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

                // The lists are created once here; RazborXML clears them instead of replacing
                // them, so the same list objects last for the whole life of the collection.
                List_RZD_01 = new List<Cls_Pril4_RZD_01>();
                List_RZD_02 = new List<Cls_Pril4_RZD_02>();
            }

            /// <summary>
            /// Разбор XML документа
            /// </summary>
            /// <param name="FilePath">Полный путь к файлу</param>
            /// <returns>Текст ошибки</returns>
            public string RazborXML(string FilePath)
            {
                // Any exception below is caught and its message returned. Parsing stops at the
                // failure point, so the lists and fields may be only partly filled.
                try
                {
                    // Holds the last KOD read inside an RZD element. It is declared outside the
                    // node loop, so its value carries over from one RZD element to the next.
                    string tmpstr = "";

                    // Only the two lists are reset. The scalar fields keep values from a previous
                    // call if the new file lacks the matching element.
                    List_RZD_01.Clear();
                    List_RZD_02.Clear();

                    XmlDocument doc = new XmlDocument();
                    // With no resolver, external DTDs and entities referenced by the file are not
                    // fetched.
                    doc.XmlResolver = null;
                    doc.Load(FilePath);
                    XmlElement root = doc.DocumentElement;

                    // Only direct children of the root are examined. Names not listed in the
                    // switch are skipped.
                    foreach (XmlNode node in root.ChildNodes)
                    {
                        switch (node.LocalName)
                        {
                            case "NAIM":
                                // For each recognised element the last KOD or TEXT child wins if
                                // either appears more than once. Non-element children such as
                                // comments are filtered out by the NodeType check.
                                for (int i = 0; i < node.ChildNodes.Count; i++)
                                {
                                    if (node.ChildNodes[i].NodeType == XmlNodeType.Element)
                                    {
                                        if (node.ChildNodes[i].LocalName == "KOD")
                                            NAIM_KOD = node.ChildNodes[i].InnerText.ToString();
                                        if (node.ChildNodes[i].LocalName == "TEXT")
                                            NAIM_TEXT = node.ChildNodes[i].InnerText.ToString();
                                    }
                                }
                                break;
                            case "PRIL":
                                for (int i = 0; i < node.ChildNodes.Count; i++)
                                {
                                    if (node.ChildNodes[i].NodeType == XmlNodeType.Element)
                                    {
                                        if (node.ChildNodes[i].LocalName == "TEXT")
                                            PRIL_TEXT = node.ChildNodes[i].InnerText.ToString();
                                    }
                                }
                                break;
                            // SLG groups the header attributes; each of its children is matched by
                            // name in the nested switch.
                            case "SLG":
                                foreach (XmlNode node2 in node.ChildNodes)
                                {
                                    switch (node2.LocalName)
                                    {
                                        case "IST":
                                            for (int i = 0; i < node2.ChildNodes.Count; i++)
                                            {
                                                if (node2.ChildNodes[i].NodeType == XmlNodeType.Element)
                                                {
                                                    if (node2.ChildNodes[i].LocalName == "KOD")
                                                        IST_KOD = node2.ChildNodes[i].InnerText.ToString();
                                                    if (node2.ChildNodes[i].LocalName == "TEXT")
                                                        IST_TEXT = node2.ChildNodes[i].InnerText.ToString();
                                                }
                                            }
                                            break;
                                        // Only the KOD child of DT is read; any TEXT child is
                                        // ignored here.
                                        case "DT":
                                            for (int i = 0; i < node2.ChildNodes.Count; i++)
                                                if (node2.ChildNodes[i].NodeType == XmlNodeType.Element)
                                                    if (node2.ChildNodes[i].LocalName == "KOD")
                                                        DT = node2.ChildNodes[i].InnerText.ToString();
                                            ;
                                            break;
                                        case "DT1":
                                            for (int i = 0; i < node2.ChildNodes.Count; i++)
                                                if (node2.ChildNodes[i].NodeType == XmlNodeType.Element)
                                                    if (node2.ChildNodes[i].LocalName == "KOD")
                                                    {
                                                        // The three year fields are set together from DT1.
                                                        // DateTime.Parse uses the current culture, and text
                                                        // it cannot read throws FormatException, which ends
                                                        // parsing through the outer catch.
                                                        DT1 = node2.ChildNodes[i].InnerText.ToString();
                                                        YEAR = DateTime.Parse(DT1).Year.ToString();
                                                        // YEAR is re-parsed from its own string, so a DT1 in
                                                        // year N gives NEXT_YEAR N+1 and AFTER_NEXT_YEAR
                                                        // N+2.
                                                        NEXT_YEAR = (int.Parse(YEAR) + 1).ToString();
                                                        AFTER_NEXT_YEAR = (int.Parse(YEAR) + 2).ToString();
                                                    }
                                        break;
                                        case "DT2":
                                        for (int i = 0; i < node2.ChildNodes.Count; i++)
                                            if (node2.ChildNodes[i].NodeType == XmlNodeType.Element)
                                                if (node2.ChildNodes[i].LocalName == "KOD")
                                                    DT2 = node2.ChildNodes[i].InnerText.ToString();
                                        break;
                                        case "EI":
                                            for (int i = 0; i < node2.ChildNodes.Count; i++)
                                            {
                                                if (node2.ChildNodes[i].NodeType == XmlNodeType.Element)
                                                {
                                                    if (node2.ChildNodes[i].LocalName == "KOD")
                                                        ED_IZM_KOD = node2.ChildNodes[i].InnerText.ToString();
                                                    if (node2.ChildNodes[i].LocalName == "TEXT")
                                                        ED_IZM_TEXT = node2.ChildNodes[i].InnerText.ToString();
                                                }
                                            }
                                            break;
                                        case "GRIF":
                                            for (int i = 0; i < node2.ChildNodes.Count; i++)
                                            {
                                                if (node2.ChildNodes[i].NodeType == XmlNodeType.Element)
                                                {
                                                    if (node2.ChildNodes[i].LocalName == "KOD")
                                                        GRIF_KOD = node2.ChildNodes[i].InnerText.ToString();
                                                    if (node2.ChildNodes[i].LocalName == "TEXT")
                                                        GRIF_TEXT = node2.ChildNodes[i].InnerText.ToString();
                                                }
                                            }
                                            break;
                                    }
                                }
                                    break;
                            // An RZD element is expected to hold a KOD child before its INF child.
                            // The code read from KOD decides which list the INF rows go to. An INF
                            // that comes first uses whatever tmpstr held before, which is "" or
                            // the code of an earlier RZD.
                            case "RZD":
                                for (int i = 0; i < node.ChildNodes.Count; i++)
                                {
                                    if (node.ChildNodes[i].NodeType == XmlNodeType.Element)
                                    {
                                        if (node.ChildNodes[i].LocalName == "KOD")
                                            tmpstr = node.ChildNodes[i].InnerText.ToString();
                                        if (node.ChildNodes[i].LocalName == "INF")
                                        {
                                            // Only codes "01" and "02" produce rows; an INF under
                                            // any other code is skipped.
                                            switch (tmpstr)
                                            {
                                                case "01":
                                                    // Each child of INF is one table row, and its own
                                                    // children are read by position, not by name. A row
                                                    // with fewer children than the highest index used
                                                    // makes the lookup fail, and the exception message
                                                    // becomes the return value.
                                                    for (int j = 0; j < node.ChildNodes[i].ChildNodes.Count; j++)
                                                    {
                                                        Cls_Pril4_RZD_01 Pril4 = new Cls_Pril4_RZD_01();

                                                        Pril4.Glava = node.ChildNodes[i].ChildNodes[j].ChildNodes[0].InnerText.ToString();
                                                        Pril4.Razdel = node.ChildNodes[i].ChildNodes[j].ChildNodes[1].InnerText.ToString();
                                                        Pril4.Podrazdel = node.ChildNodes[i].ChildNodes[j].ChildNodes[2].InnerText.ToString();
                                                        Pril4.Statia = node.ChildNodes[i].ChildNodes[j].ChildNodes[3].InnerText.ToString();
                                                        Pril4.VidRash = node.ChildNodes[i].ChildNodes[j].ChildNodes[4].InnerText.ToString();
                                                        // The sums stay strings. Both comma and dot are
                                                        // replaced with Cls_Settings.sist_razd, so "1234.50"
                                                        // and "1234,50" end up identical, each with that
                                                        // single separator between 1234 and 50.
                                                        Pril4.Summa_Year = node.ChildNodes[i].ChildNodes[j].ChildNodes[5].InnerText.ToString().Replace(',', Cls_Settings.sist_razd).Replace('.', Cls_Settings.sist_razd);
                                                        Pril4.Summa_Next_Year = node.ChildNodes[i].ChildNodes[j].ChildNodes[6].InnerText.ToString().Replace(',', Cls_Settings.sist_razd).Replace('.', Cls_Settings.sist_razd);
                                                        Pril4.Summa_AfterNext_Year = node.ChildNodes[i].ChildNodes[j].ChildNodes[7].InnerText.ToString().Replace(',', Cls_Settings.sist_razd).Replace('.', Cls_Settings.sist_razd);

                                                        List_RZD_01.Add(Pril4);
                                                    }
                                                    break;
                                                case "02":
                                                    // Section 02 rows have one more positional child
                                                    // than section 01 rows.
                                                    for (int j = 0; j < node.ChildNodes[i].ChildNodes.Count; j++)
                                                    {
                                                        Cls_Pril4_RZD_02 Pril4 = new Cls_Pril4_RZD_02();

                                                        Pril4.Glava = node.ChildNodes[i].ChildNodes[j].ChildNodes[0].InnerText.ToString();
                                                        Pril4.Razdel = node.ChildNodes[i].ChildNodes[j].ChildNodes[1].InnerText.ToString();
                                                        Pril4.Podrazdel = node.ChildNodes[i].ChildNodes[j].ChildNodes[2].InnerText.ToString();
                                                        Pril4.Statia = node.ChildNodes[i].ChildNodes[j].ChildNodes[3].InnerText.ToString();
                                                        Pril4.VidRash = node.ChildNodes[i].ChildNodes[j].ChildNodes[4].InnerText.ToString();
                                                        // Kosgu takes position 5, so the three sums shift to
                                                        // positions 6, 7 and 8, one later than in section
                                                        // 01.
                                                        Pril4.Kosgu = node.ChildNodes[i].ChildNodes[j].ChildNodes[5].InnerText.ToString();
                                                        Pril4.Summa_Year = node.ChildNodes[i].ChildNodes[j].ChildNodes[6].InnerText.ToString().Replace(',', Cls_Settings.sist_razd).Replace('.', Cls_Settings.sist_razd);
                                                        Pril4.Summa_Next_Year = node.ChildNodes[i].ChildNodes[j].ChildNodes[7].InnerText.ToString().Replace(',', Cls_Settings.sist_razd).Replace('.', Cls_Settings.sist_razd);
                                                        Pril4.Summa_AfterNext_Year = node.ChildNodes[i].ChildNodes[j].ChildNodes[8].InnerText.ToString().Replace(',', Cls_Settings.sist_razd).Replace('.', Cls_Settings.sist_razd);

                                                        List_RZD_02.Add(Pril4);
                                                    }
                                                    break;
                                            }
                                        }
                                    }
                                }
                                break;
                        }
                    }
                }
                catch (Exception ex)
                {
                    // The caller tells failure from success by a non-empty string; nothing is
                    // rethrown.
                    return ex.Message;
                }

                // An empty string means the whole file was read without an exception.
                return "";
            }

            /// <summary>
            /// Вывод бланка
            /// </summary>
            /// <returns>Текст ошибки</returns>
            public string Print()
            {
                // Excel is started and the template opened before the try block. An exception at
                // these steps reaches the caller instead of being returned as text, and no cleanup
                // runs for it.
                _Application App_Excel = new Microsoft.Office.Interop.Excel.Application();
                // The workbook is created from the template in the RepPacket folder beside the
                // executable, so the template itself is not modified.
                Workbook workbook = (Microsoft.Office.Interop.Excel.Workbook)(App_Excel.Workbooks.Add(System.Windows.Forms.Application.StartupPath + "\\RepPacket\\Pril4_2012.xls"));
                Sheets worksheets = workbook.Worksheets;
                Worksheet worksheet = (Microsoft.Office.Interop.Excel.Worksheet)worksheets.get_Item(1);
                // The A1 range passed on here is only a starting value; each helper reassigns its
                // own copy of the parameter to the ranges it writes.
                Range _cells = (Microsoft.Office.Interop.Excel.Range)worksheet.get_Range("A1", "A1");

                try
                {
                    // The header goes first; it writes only fixed rows 15 and 16, built from the
                    // year fields set while parsing.
                    this.Print_Wapka(_cells, worksheet);

                    // Both row markers stay 0 when a section is empty, and the later steps receive
                    // those zeros.
                    int LnStart_RZD = 0;
                    int LnFinish_RZD = 0;

                    if (List_RZD_01.Count != 0)
                    {
                        // The section 01 table header step returns the row its values start from;
                        // the value step returns the last row it wrote.
                        LnStart_RZD = Print_Table_RZD_01(_cells, worksheet);
                        LnFinish_RZD = Print_Values_RZD_01(LnStart_RZD, _cells, worksheet);
                    }

                    if (List_RZD_02.Count != 0)
                    {
                        // The section 02 header receives both markers from section 01, so it can
                        // place itself below that table, or use zeros when section 01 was empty.
                        LnStart_RZD = this.Print_Table_RZD_02(LnStart_RZD, LnFinish_RZD, _cells, worksheet);
                        LnFinish_RZD = this.Print_Values_RZD_02(LnStart_RZD, _cells, worksheet);
                    }

                    // The footer gets the last row written by whichever table ran last, or 0 when
                    // both lists were empty.
                    Print_Podval(LnFinish_RZD, _cells, worksheet);

                    // On success Excel is left running and visible with the unsaved workbook, and
                    // ownership passes to the user; nothing here closes it.
                    App_Excel.Visible = true;
                }
                catch (Exception e)
                {
                    // Alerts are turned off first so closing the workbook does not stop on a save
                    // prompt.
                    App_Excel.DisplayAlerts = false;
                    // The partly filled workbook is discarded without saving, and Excel is shut
                    // down before the message is returned.
                    workbook.Close(false, Type.Missing, Type.Missing);
                    App_Excel.Quit();
                    return e.Message;
                }

                return "";
            }

            /// <summary>
            /// Обший блок полей
            /// </summary>
            /// <param name="_cells">Диапазон ячеек</param>
            /// <param name="_worksheet">Лист Excel</param>
            private void Print_Wapka(Range _cells, Worksheet _worksheet)
            {
                // Assigning one string to a multi-cell range sets that value for the whole range.
                // Rows 15 and 16 are fixed positions in the template.
                _cells = _worksheet.get_Range("A15", "I15");
                _cells.Value2 = "НА " + YEAR + " ФИНАНСОВЫЙ ГОД И НА ПЛАНОВЫЙ ПЕРИОД";

                _cells = _worksheet.get_Range("A16", "I16");
                // For YEAR N the two heading lines read as the financial year N and the planning
                // period of N+1 and N+2.
                _cells.Value2 = NEXT_YEAR + " И " + AFTER_NEXT_YEAR + " ГОДОВ";
            }
        }

        /// <summary>
        /// Классы приложений
        /// </summary>
        public class Cls_Pril2_RZD_01
        {
            /// <summary>
            /// Row of appendix No. 2, section 01. All fields are text, and the three sums are
            /// converted to numbers only when written out.
            /// </summary>
            public string Naim;
            public string Glava;
            public string Razdel;
            public string Podrazdel;
            public string Statia;
            public string VidRash;
            public string Summa_Year;
            public string Summa_Next_Year;
            public string Summa_AfterNext_Year;

            public Cls_Pril2_RZD_01()
            {
                Naim = "";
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
        /// Row of appendix No. 2, section 02; it matches the section 01 row but adds Kosgu.
        /// </summary>
        public class Cls_Pril2_RZD_02
        {
            public string Naim;
            public string Glava;
            public string Razdel;
            public string Podrazdel;
            public string Statia;
            public string VidRash;
            public string Kosgu;
            public string Summa_Year;
            public string Summa_Next_Year;
            public string Summa_AfterNext_Year;

            public Cls_Pril2_RZD_02()
            {
                Naim = "";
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
        /// <summary>
        /// Row of appendix No. 2, section 03. A row with Glava set and Kod empty is treated by
        /// Print_Values_RZD_03 as the chapter total, not as a data line.
        /// </summary>
        public class Cls_Pril2_RZD_03
        {
            public string Naim;
            public string Glava;
            public string Kod;
            public string Summa_Year;
            public string Summa_Next_Year;
            public string Summa_AfterNext_Year;

            public Cls_Pril2_RZD_03()
            {
                Naim = "";
                Glava = "";
                Kod = "";
                Summa_Year = "";
                Summa_Next_Year = "";
                Summa_AfterNext_Year = "";
            }
        }

        /// <summary>
        /// Класс приложения №2
        /// </summary>
        public partial class Collection_Pril2
        {
            /// <summary>
            /// Вывод списка расходов
            /// </summary>
            /// <param name="LnZag">Колличество заполненных строк в Excel</param>
            /// <param name="_cells">Диапазон ячеек</param>
            /// <param name="_worksheet">Лист Excel</param>
            private int Print_Values_RZD_03(int LnZag, Range _cells, Worksheet _worksheet)
            {
                // The first data row is six rows below LnZag; with LnZag 20 the rows start at 26.
                // The format ranges fit the case of one total entry: with 5 entries, A26:B29 wrap
                // and C26:G29 are text (Count-2 offset, four data rows), while H26:J30 take the
                // number format (Count-1 offset), which includes total row 30.
                int LnRow = LnZag + 6;

                _cells = _worksheet.get_Range("A" + LnRow.ToString(), "B" + (LnRow + List_RZD_03.Count - 2).ToString());
                _cells.WrapText = true;

                _cells = _worksheet.get_Range("C" + LnRow.ToString(), "G" + (LnRow + List_RZD_03.Count - 2).ToString());
                _cells.NumberFormat = "@";

                _cells = _worksheet.get_Range("H" + LnRow.ToString(), "J" + (LnRow + List_RZD_03.Count - 1).ToString());
                _cells.NumberFormat = "#,##0.0";

                //Вывод
                string[] SummaGlave = new string[3];
                SummaGlave[0] = "";
                SummaGlave[1] = "";
                SummaGlave[2] = "";

                // The ten slots map to columns A to J: index 0 is A, 2 is C, 7 to 9 are H to J.
                // The other slots stay null, so their cells stay empty. Each row overwrites the
                // same five slots, so no values carry over from the previous row.
                object[] value = new object[10];

                foreach (Cls_Pril2_RZD_03 objRZD in List_RZD_03)
                {
                    // A total entry does not take a sheet row. It only records its sums, and if
                    // several exist the last one wins.
                    if (objRZD.Glava != "" && objRZD.Kod == "")
                    {
                        SummaGlave[0] = objRZD.Summa_Year;
                        SummaGlave[1] = objRZD.Summa_Next_Year;
                        SummaGlave[2] = objRZD.Summa_AfterNext_Year;
                        continue;
                    }

                    value[0] = objRZD.Naim;
                    value[2] = objRZD.Kod;
                    // The sums are converted with the current culture's number rules. Text that
                    // does not parse throws, and nothing in this method catches that.
                    value[7] = Convert.ToDecimal(objRZD.Summa_Year);
                    value[8] = Convert.ToDecimal(objRZD.Summa_Next_Year);
                    value[9] = Convert.ToDecimal(objRZD.Summa_AfterNext_Year);
                    _cells = _worksheet.get_Range("A" + LnRow.ToString(), "J" + LnRow.ToString());

                    try
                    {
                        // The whole A:J row is written in one call. If that assignment fails, the
                        // catch writes the same values one cell at a time.
                        _cells.Value2 = value;
                    }
                    catch
                    {
                        _cells = _worksheet.get_Range("A" + LnRow.ToString(), "A" + LnRow.ToString());
                        _cells.Value2 = objRZD.Naim;
                        _cells = _worksheet.get_Range("C" + LnRow.ToString(), "C" + LnRow.ToString());
                        _cells.Value2 = objRZD.Kod;
                        _cells = _worksheet.get_Range("H" + LnRow.ToString(), "H" + LnRow.ToString());
                        _cells.Value2 = Convert.ToDecimal(objRZD.Summa_Year); ;
                        _cells = _worksheet.get_Range("I" + LnRow.ToString(), "I" + LnRow.ToString());
                        _cells.Value2 = Convert.ToDecimal(objRZD.Summa_Next_Year); ;
                        _cells = _worksheet.get_Range("J" + LnRow.ToString(), "J" + LnRow.ToString());
                        _cells.Value2 = Convert.ToDecimal(objRZD.Summa_AfterNext_Year);
                    }

                    // After writing, A:B and C:G of the row are merged, so the name and code each
                    // span several columns.
                    _cells = _worksheet.get_Range("A" + LnRow.ToString(), "B" + LnRow.ToString());
                    _cells.Merge(Type.Missing);
                    _cells = _worksheet.get_Range("C" + LnRow.ToString(), "G" + LnRow.ToString());
                    _cells.Merge(Type.Missing);
                    LnRow++;
                }

                //Итого
                _cells = _worksheet.get_Range("A" + LnRow.ToString(), "B" + LnRow.ToString());
                _cells.Merge(Type.Missing);
                _cells.Value2 = "Итого";
                _cells.HorizontalAlignment = XlHAlign.xlHAlignRight;
                _cells = _worksheet.get_Range("C" + LnRow.ToString(), "G" + LnRow.ToString());
                _cells.Merge(Type.Missing);
                _cells = _worksheet.get_Range("H" + LnRow.ToString(), "H" + LnRow.ToString());
                _cells.Merge(Type.Missing);
                // The total row shows the sums taken from the chapter total entry; it does not add
                // up the data rows.
                _cells.Value2 = Convert.ToDecimal(SummaGlave[0]);
                _cells = _worksheet.get_Range("I" + LnRow.ToString(), "I" + LnRow.ToString());
                _cells.Merge(Type.Missing);
                _cells.Value2 = Convert.ToDecimal(SummaGlave[1]);
                _cells = _worksheet.get_Range("J" + LnRow.ToString(), "J" + LnRow.ToString());
                _cells.Merge(Type.Missing);
                _cells.Value2 = Convert.ToDecimal(SummaGlave[2]);

                // Thin borders on the total row cover only the C to J block; the "Итого" label
                // cells stay unframed.
                _cells = _worksheet.get_Range("C" + LnRow.ToString(), "J" + LnRow.ToString());
                _cells.Borders[XlBordersIndex.xlEdgeLeft].Weight = XlBorderWeight.xlThin;
                _cells.Borders[XlBordersIndex.xlEdgeRight].Weight = XlBorderWeight.xlThin;
                _cells.Borders[XlBordersIndex.xlEdgeBottom].Weight = XlBorderWeight.xlThin;
                _cells.Borders[XlBordersIndex.xlInsideVertical].Weight = XlBorderWeight.xlThin;

                //Разлиновка
                _cells = _worksheet.get_Range("A" + (LnZag + 6).ToString(), "J" + LnRow.ToString());
                _cells.Font.Name = "Times New Roman";
                _cells.Font.Size = 10;
                _cells.VerticalAlignment = XlVAlign.xlVAlignCenter;

                // The thin grid stops at LnRow-1, so it frames only the data rows.
                _cells = _worksheet.get_Range("A" + (LnZag + 6).ToString(), "J" + (LnRow - 1).ToString());
                _cells.Borders[XlBordersIndex.xlEdgeTop].Weight = XlBorderWeight.xlThin;
                _cells.Borders[XlBordersIndex.xlEdgeBottom].Weight = XlBorderWeight.xlThin;
                _cells.Borders[XlBordersIndex.xlEdgeLeft].Weight = XlBorderWeight.xlThin;
                _cells.Borders[XlBordersIndex.xlEdgeRight].Weight = XlBorderWeight.xlThin;
                _cells.Borders[XlBordersIndex.xlInsideHorizontal].Weight = XlBorderWeight.xlThin;
                _cells.Borders[XlBordersIndex.xlInsideVertical].Weight = XlBorderWeight.xlThin;

                _cells = _worksheet.get_Range("C" + (LnZag + 6).ToString(), "G" + (LnRow - 1).ToString());
                _cells.HorizontalAlignment = XlHAlign.xlHAlignCenter;
                // A medium outer frame goes around columns C to J from the first data row through
                // the total row. It is set after the thin borders, so it replaces them on those
                // outer edges.
                _cells = _worksheet.get_Range("C" + (LnZag + 6).ToString(), "J" + LnRow.ToString());
                _cells.Borders[XlBordersIndex.xlEdgeRight].Weight = XlBorderWeight.xlMedium;
                _cells.Borders[XlBordersIndex.xlEdgeLeft].Weight = XlBorderWeight.xlMedium;
                _cells.Borders[XlBordersIndex.xlEdgeTop].Weight = XlBorderWeight.xlMedium;
                _cells.Borders[XlBordersIndex.xlEdgeBottom].Weight = XlBorderWeight.xlMedium;

                // Returns the row number of the total line; with LnZag 20 and 5 entries, one of
                // them the total, that is 30.
                return LnRow;
            }

            /// <summary>
            /// Печать подвала
            /// </summary>
            /// <param name="LnValue">Колличество заполненных строк в Excel</param>
            /// <param name="_cells">Диапазон ячеек</param>
            /// <param name="_worksheet">Лист Excel</param>
            private void Print_Podval(int LnValue, Range _cells, Worksheet _worksheet)
            {
                // With no table rows written (0), the footer goes to fixed row 30. Otherwise it
                // starts four rows below the last row: for 30 the signature line is row 34, the
                // captions row 35 and the date line row 37.
                if (LnValue == 0)
                    LnValue = 30;
                else
                    LnValue = LnValue + 4;

                // The signature line uses columns A to F: position in A, signature in B, and
                // merged C:D and E:F for the name and phone fields.
                _cells = _worksheet.get_Range("A" + LnValue.ToString(), "A" + LnValue.ToString());
                _cells.Value2 = "Исполнитель   _________________";
                _cells.Font.Name = "Times New Roman";
                _cells.Font.Size = 10;
                _cells.Font.Bold = false;
                _cells.HorizontalAlignment = XlHAlign.xlHAlignLeft;

                _cells = _worksheet.get_Range("B" + LnValue.ToString(), "B" + LnValue.ToString());
                _cells.Value2 = "_______________";
                _cells.HorizontalAlignment = XlHAlign.xlHAlignCenter;
                _cells.Font.Bold = false;

                _cells = _worksheet.get_Range("C" + LnValue.ToString(), "D" + LnValue.ToString());
                _cells.Merge(Type.Missing);
                _cells.Value2 = "____________________";
                _cells.HorizontalAlignment = XlHAlign.xlHAlignCenter;
                _cells.Font.Bold = false;

                _cells = _worksheet.get_Range("E" + LnValue.ToString(), "F" + LnValue.ToString());
                _cells.Merge(Type.Missing);
                _cells.Value2 = " ____________________";
                _cells.HorizontalAlignment = XlHAlign.xlHAlignLeft;
                _cells.Font.Bold = false;

                // The captions row directly under the signature line labels each blank in a
                // 7-point font, aligned to match the cell above.
                _cells = _worksheet.get_Range("A" + (LnValue + 1).ToString(), "A" + (LnValue + 1).ToString());
                _cells.Merge(Type.Missing);
                _cells.HorizontalAlignment = XlHAlign.xlHAlignRight;
                _cells.VerticalAlignment = XlVAlign.xlVAlignCenter;

                _cells.Value2 = "(должность)                    ";
                _cells.Font.Name = "Times New Roman";
                _cells.Font.Size = 7;

                _cells = _worksheet.get_Range("B" + (LnValue + 1).ToString(), "B" + (LnValue + 1).ToString());
                _cells.Value2 = "(подпись)";
                _cells.Font.Name = "Times New Roman";
                _cells.Font.Size = 7;
                _cells.HorizontalAlignment = XlHAlign.xlHAlignCenter;
                _cells.VerticalAlignment = XlVAlign.xlVAlignCenter;

                _cells = _worksheet.get_Range("C" + (LnValue + 1).ToString(), "D" + (LnValue + 1).ToString());
                _cells.Merge(Type.Missing);
                _cells.Value2 = "(расшифровка подписи)";
                _cells.Font.Name = "Times New Roman";
                _cells.Font.Size = 7;
                _cells.HorizontalAlignment = XlHAlign.xlHAlignCenter;
                _cells.VerticalAlignment = XlVAlign.xlVAlignCenter;

                _cells = _worksheet.get_Range("E" + (LnValue + 1).ToString(), "F" + (LnValue + 1).ToString());
                _cells.Merge(Type.Missing);
                _cells.Value2 = "                          (телефон)";
                _cells.Font.Name = "Times New Roman";
                _cells.Font.Size = 7;
                _cells.HorizontalAlignment = XlHAlign.xlHAlignLeft;
                _cells.VerticalAlignment = XlVAlign.xlVAlignCenter;

                // The date line is two rows below the captions, leaving one empty row between
                // them.
                _cells = _worksheet.get_Range("A" + (LnValue + 3).ToString(), "A" + (LnValue + 3).ToString());
                _cells.Value2 = "«___» _______________ 20 ___ г.";
                _cells.Font.Name = "Times New Roman";
                _cells.Font.Size = 10;
            }
        }
    }
}
