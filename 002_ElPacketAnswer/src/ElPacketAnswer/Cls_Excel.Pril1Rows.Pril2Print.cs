/*
 * Builds Excel printouts of appendix certificates from XML files using Excel automation. For
 * appendix 2, RazborXML reads a file into the collection's fields and three row lists. Print then
 * opens a new workbook from the Pril2_2012.xls template, fills the header, the three sections and
 * the footer, and hands the visible workbook to the user. The two methods share state only through
 * those fields, so RazborXML has to succeed before Print. Both report failure by returning the
 * exception text; the appendix 1 part adds a footer writer and the row classes of its two
 * sections.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using Excel = Microsoft.Office.Interop.Excel;
using System.Windows.Forms;

namespace ElPacketAnswer
{
    public partial class Cls_Excel
    {
        #region Справка приложение №1
        
        public partial class Collection_Pril1
        {
            #region Основной модуль печати
            /// <summary>
            /// Writes the signature footer: a blank line for position, signature, name and phone, a
            /// caption row under it and a date line two rows lower. LnValue is the last row used; 0
            /// puts the footer at row 30, any other value starts it four rows lower. Example:
            /// LnValue 57 gives rows 61, 62 and 64.
            /// </summary>
            private void Print_Podval(int LnValue, Excel.Range _cells, Excel.Worksheet _worksheet)
            {
                if (LnValue == 0) LnValue = 30; else LnValue += 4;

                // _cells is a by-value parameter, so reassigning it here does not change the
                // caller's range.
                _cells = _worksheet.get_Range("A" + LnValue.ToString(), "A" + LnValue.ToString());
                _cells.set_Value(System.Reflection.Missing.Value, "Исполнитель   _________________");
                _cells.Font.Name = "Times New Roman";
                _cells.Font.Size = 10;
                _cells.Font.Bold = false;
                _cells.HorizontalAlignment = Excel.Constants.xlLeft;

                _cells = _worksheet.get_Range("B" + LnValue.ToString(), "B" + LnValue.ToString());
                _cells.set_Value(System.Reflection.Missing.Value, "_______________");
                _cells.HorizontalAlignment = Excel.Constants.xlCenter;
                _cells.Font.Bold = false;

                // C:D and E:F are merged so the name blank and the phone blank each span two
                // columns.
                _cells = _worksheet.get_Range("C" + LnValue.ToString(), "D" + LnValue.ToString());
                _cells.Merge(System.Type.Missing);
                _cells.set_Value(System.Reflection.Missing.Value, "____________________");
                _cells.HorizontalAlignment = Excel.Constants.xlCenter;
                _cells.Font.Bold = false;

                _cells = _worksheet.get_Range("E" + LnValue.ToString(), "F" + LnValue.ToString());
                _cells.Merge(System.Type.Missing);
                _cells.set_Value(System.Reflection.Missing.Value, " ____________________");
                _cells.HorizontalAlignment = Excel.Constants.xlLeft;
                _cells.Font.Bold = false;

                // Caption row LnValue + 1 repeats the column layout of the blank row above in
                // 7-point type, so each caption sits under its blank.
                _cells = _worksheet.get_Range("A" + (LnValue + 1).ToString(), "A" + (LnValue + 1).ToString());
                _cells.Merge(System.Type.Missing);
                _cells.HorizontalAlignment = Excel.Constants.xlRight;
                _cells.VerticalAlignment = Excel.Constants.xlCenter;
                _cells.set_Value(System.Reflection.Missing.Value, "(должность)                    ");
                _cells.Font.Name = "Times New Roman";
                _cells.Font.Size = 7;

                _cells = _worksheet.get_Range("B" + (LnValue + 1).ToString(), "B" + (LnValue + 1).ToString());
                _cells.set_Value(System.Reflection.Missing.Value, "(подпись)");
                _cells.Font.Name = "Times New Roman";
                _cells.Font.Size = 7;
                _cells.HorizontalAlignment = Excel.Constants.xlCenter;
                _cells.VerticalAlignment = Excel.Constants.xlCenter;

                _cells = _worksheet.get_Range("C" + (LnValue + 1).ToString(), "D" + (LnValue + 1).ToString());
                _cells.Merge(System.Type.Missing);
                _cells.set_Value(System.Reflection.Missing.Value, "(расшифровка подписи)");
                _cells.Font.Name = "Times New Roman";
                _cells.Font.Size = 7;
                _cells.HorizontalAlignment = Excel.Constants.xlCenter;
                _cells.VerticalAlignment = Excel.Constants.xlCenter;

                _cells = _worksheet.get_Range("E" + (LnValue + 1).ToString(), "F" + (LnValue + 1).ToString());
                _cells.Merge(System.Type.Missing);
                _cells.set_Value(System.Reflection.Missing.Value, "                          (телефон)");
                _cells.Font.Name = "Times New Roman";
                _cells.Font.Size = 7;
                _cells.HorizontalAlignment = Excel.Constants.xlLeft;
                _cells.VerticalAlignment = Excel.Constants.xlCenter;

                // The date line leaves one empty row after the captions; day, month and the last
                // digits of the year are left blank for handwriting.
                _cells = _worksheet.get_Range("A" + (LnValue + 3).ToString(), "A" + (LnValue + 3).ToString());
                _cells.set_Value(System.Reflection.Missing.Value, "«___» _______________ 20 ___ г.");
                _cells.Font.Name = "Times New Roman";
                _cells.Font.Size = 10;

            }
            #endregion
        }
        #region РЗД_01
        /// <summary>
        /// One row of section 01 of appendix 1: a name, the classification chain (chapter, section,
        /// subsection, article, expense type) and sums for the year and the two following years,
        /// all kept as text exactly as they will be printed.
        /// </summary>
        public class Cls_Pril1_RZD_01
        {
            public string Naim;
            public string Glava;
            public string Razdel;
            public string Podrazdel;
            public string Statia;
            public string VidRash;
            public string Summa_Year;
            public string Summa_Next_Year;
            public string Summa_AfterNext_Year;

            /// <summary>
            /// Every field starts as an empty string, so a value never filled prints as an empty
            /// cell rather than null.
            /// </summary>
            public Cls_Pril1_RZD_01()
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
        #endregion
        #region РЗД_02
        /// <summary>
        /// One row of section 02 of appendix 1: a single Kod takes the place of the five
        /// classification fields, with the same three yearly sums.
        /// </summary>
        public class Cls_Pril1_RZD_02
        {
            public string Naim;
            public string Glava;
            public string Kod;
            public string Summa_Year;
            public string Summa_Next_Year;
            public string Summa_AfterNext_Year;

            /// <summary>
            /// Same empty-string defaults as in section 01.
            /// </summary>
            public Cls_Pril1_RZD_02()
            {
                Naim = "";
                Glava = "";
                Kod = "";
                Summa_Year = "";
                Summa_Next_Year = "";
                Summa_AfterNext_Year = "";
            }
        }
        #endregion
        #endregion
        #region Справка приложение №2

        public partial class Collection_Pril2
        {
            #region Определение переменных
            /// <summary>
            /// Code and text pairs are filled from the KOD and TEXT children of the matching
            /// element: NAIM at the root, IST, EI, GRIF and VID_IZM inside SLG2.
            /// </summary>
            public string NAIM_KOD;
            public string NAIM_TEXT;

            public string IST_KOD;
            public string IST_TEXT;

            /// <summary>
            /// DT, DT1, DT2 and DT_SPR keep the KOD text unparsed; RazborXML parses DT1 only to get
            /// the years, and Print_Wapka parses DT_SPR itself.
            /// </summary>
            public string DT;
            public string DT1;
            public string DT2;
            public string DT_SPR;

            /// <summary>
            /// Not read from the file but derived from DT1: YEAR is its year, and the next two add
            /// 1 and 2, so a year Y gives Y+1 and Y+2.
            /// </summary>
            public string YEAR;
            public string NEXT_YEAR;
            public string AFTER_NEXT_YEAR;

            public string ED_IZM_KOD;
            public string ED_IZM_TEXT;

            public string GRIF_KOD;
            public string GRIF_TEXT;

            /// <summary>
            /// Taken from the TEXT child of NUM_SPR, unlike most fields, which use KOD.
            /// </summary>
            public string NUM_SPR;

            public string VID_IZM_KOD; // ОКВ
            public string VID_IZM_TEXT;

            /// <summary>
            /// OSNOV and PRIL_TEXT hold the TEXT children of SLG2/OSNOV and of the root PRIL
            /// element.
            /// </summary>
            public string OSNOV;

            public string PRIL_TEXT;

            /// <summary>
            /// Rows of RZD sections 01, 02 and 03; RazborXML clears them before parsing, so each
            /// call replaces their previous content.
            /// </summary>
            public List<Cls_Pril2_RZD_01> List_RZD_01;
            public List<Cls_Pril2_RZD_02> List_RZD_02;
            public List<Cls_Pril2_RZD_03> List_RZD_03;
            #endregion

            /// <summary>
            /// Every string starts empty and every list starts empty, so a field absent from the
            /// XML stays empty after parsing.
            /// </summary>
            public Collection_Pril2()
            {
                #region Зануление переменных
                NAIM_KOD = "";
                NAIM_TEXT = "";

                IST_KOD = "";
                IST_TEXT = "";

                DT = "";
                DT1 = "";
                DT2 = "";
                DT_SPR = "";

                YEAR = "";
                NEXT_YEAR = "";
                AFTER_NEXT_YEAR = "";

                ED_IZM_KOD = "";
                ED_IZM_TEXT = "";

                GRIF_KOD = "";
                GRIF_TEXT = "";

                NUM_SPR = "";

                VID_IZM_KOD = ""; // ОКВ
                VID_IZM_TEXT = "";

                OSNOV = "";

                PRIL_TEXT = "";

                List_RZD_01 = new List<Cls_Pril2_RZD_01>();
                List_RZD_02 = new List<Cls_Pril2_RZD_02>();
                List_RZD_03 = new List<Cls_Pril2_RZD_03>();
                #endregion
            }
            /// <summary>
            /// Разбирает XML файл формата Справка
            /// </summary>
            /// <param name="FilePath">Путь к файлу XML</param>
            /// <returns></returns>
            public string RazborXML(string FilePath)
            {
                // Разбор XML файла
                try
                {
                    // Kod is declared before the loop over root children, so its value carries
                    // over from one RZD element to the next.
                    string Kod = "";
                    // Only the lists are cleared; scalar fields are not reset, so a field missing
                    // from this file keeps the value from an earlier call on the same object.
                    List_RZD_01.Clear();
                    List_RZD_02.Clear();
                    List_RZD_03.Clear();

                    Cls_Pril2_RZD_01 RZD_01;
                    Cls_Pril2_RZD_02 RZD_02;
                    Cls_Pril2_RZD_03 RZD_03;

                    XmlDocument XML = new XmlDocument();
                    // With XmlResolver null, Load does not fetch external resources such as a DTD
                    // or external entities named in the file.
                    XML.XmlResolver = null;
                    XML.Load(FilePath);
                    XmlElement root = XML.DocumentElement;

                    // One counter i is reused by every inner loop; each loop resets it to 0, so no
                    // value carries between them.
                    int i = 0;
                    // Only direct children of the root are inspected; element names not in the
                    // switch are ignored.
                    foreach (XmlNode Node_1_1 in root.ChildNodes) // Получаем коллекцию Узлов первого в иерархии
                    {
                        switch (Node_1_1.LocalName)
                        {
                            case "NAIM":
                                #region Проверка КОДа Узла первого уровня
                                // Only element children are read, skipping comments and text; if
                                // KOD or TEXT occurs more than once, the last one wins.
                                for (i=0;i<Node_1_1.ChildNodes.Count;i++)
                                {
                                    if (Node_1_1.ChildNodes[i].NodeType == XmlNodeType.Element)
                                    {
                                        if (Node_1_1.ChildNodes[i].LocalName == "KOD")
                                            NAIM_KOD = Node_1_1.ChildNodes[i].InnerText.ToString();
                                        if (Node_1_1.ChildNodes[i].LocalName == "TEXT")
                                            NAIM_TEXT = Node_1_1.ChildNodes[i].InnerText.ToString();
                                    }
                                }
                                
                                #endregion
                                break;
                            case "SLG2":
                                #region Заполнение реквизитов Справки
                                // Each child of SLG2 is matched by name and copies its KOD and/or
                                // TEXT child into the fields; a repeated element overwrites the
                                // earlier value.
                                foreach (XmlNode SLG in Node_1_1.ChildNodes)
                                    switch (SLG.LocalName)
                                    {
                                        case "IST":
                                            for (i = 0; i < SLG.ChildNodes.Count; i++)
                                                if (SLG.ChildNodes[i].NodeType == XmlNodeType.Element)
                                                {
                                                    if (SLG.ChildNodes[i].LocalName == "KOD") IST_KOD = SLG.ChildNodes[i].InnerText.ToString();
                                                    if (SLG.ChildNodes[i].LocalName == "TEXT") IST_TEXT = SLG.ChildNodes[i].InnerText.ToString();
                                                }
                                            break;
                                        case "DT":
                                            for (i = 0; i < SLG.ChildNodes.Count; i++)
                                                if (SLG.ChildNodes[i].NodeType == XmlNodeType.Element)
                                                    if (SLG.ChildNodes[i].LocalName == "KOD") DT = SLG.ChildNodes[i].InnerText.ToString();
                                            break;
                                        case "DT1":
                                            for (i = 0; i < SLG.ChildNodes.Count; i++)
                                                if (SLG.ChildNodes[i].NodeType == XmlNodeType.Element)
                                                    if (SLG.ChildNodes[i].LocalName == "KOD")
                                                    {
                                                        // DateTime.Parse uses the current culture, so DT1
                                                        // must be in a format it accepts; a failure throws
                                                        // and the method returns the message. The parsed
                                                        // year then gives YEAR, NEXT_YEAR and
                                                        // AFTER_NEXT_YEAR.
                                                        DT1 = SLG.ChildNodes[i].InnerText.ToString();
                                                        YEAR = DateTime.Parse(DT1).Year.ToString();
                                                        NEXT_YEAR = (int.Parse(YEAR) + 1).ToString();
                                                        AFTER_NEXT_YEAR = (int.Parse(YEAR) + 2).ToString();
                                                    }
                                            break;
                                        case "DT2":
                                            for (i = 0; i < SLG.ChildNodes.Count; i++)
                                                if (SLG.ChildNodes[i].NodeType == XmlNodeType.Element)
                                                    if (SLG.ChildNodes[i].LocalName == "KOD") DT2 = SLG.ChildNodes[i].InnerText.ToString();
                                            break;
                                        case "DT_SPR":
                                            for (i = 0; i < SLG.ChildNodes.Count; i++)
                                                if (SLG.ChildNodes[i].NodeType == XmlNodeType.Element)
                                                    if (SLG.ChildNodes[i].LocalName == "KOD") DT_SPR = SLG.ChildNodes[i].InnerText.ToString();
                                            break;
                                        case "EI":
                                            for (i = 0; i < SLG.ChildNodes.Count; i++)
                                                if (SLG.ChildNodes[i].NodeType == XmlNodeType.Element)
                                                {
                                                    if (SLG.ChildNodes[i].LocalName == "KOD") ED_IZM_KOD = SLG.ChildNodes[i].InnerText.ToString();
                                                    if (SLG.ChildNodes[i].LocalName == "TEXT") ED_IZM_TEXT = SLG.ChildNodes[i].InnerText.ToString();
                                                }
                                            break;
                                        case "GRIF":
                                            for (i = 0; i < SLG.ChildNodes.Count; i++)
                                                if (SLG.ChildNodes[i].NodeType == XmlNodeType.Element)
                                                {
                                                    if (SLG.ChildNodes[i].LocalName == "KOD") GRIF_KOD = SLG.ChildNodes[i].InnerText.ToString();
                                                    if (SLG.ChildNodes[i].LocalName == "TEXT") GRIF_TEXT = SLG.ChildNodes[i].InnerText.ToString();
                                                }
                                            break;
                                        case "NUM_SPR":
                                            for (i = 0; i < SLG.ChildNodes.Count; i++)
                                                if (SLG.ChildNodes[i].NodeType == XmlNodeType.Element)
                                                {
                                                    if (SLG.ChildNodes[i].LocalName == "TEXT") NUM_SPR = SLG.ChildNodes[i].InnerText.ToString();
                                                }
                                            break;
                                        case "VID_IZM":
                                            for (i = 0; i < SLG.ChildNodes.Count; i++)
                                                if (SLG.ChildNodes[i].NodeType == XmlNodeType.Element)
                                                {
                                                    if (SLG.ChildNodes[i].LocalName == "KOD") VID_IZM_KOD = SLG.ChildNodes[i].InnerText.ToString();
                                                    if (SLG.ChildNodes[i].LocalName == "TEXT") VID_IZM_TEXT = SLG.ChildNodes[i].InnerText.ToString();
                                                }
                                            break;
                                        case "OSNOV":
                                            for (i = 0; i < SLG.ChildNodes.Count; i++)
                                                if (SLG.ChildNodes[i].NodeType == XmlNodeType.Element)
                                                    if (SLG.ChildNodes[i].LocalName == "TEXT") OSNOV = SLG.ChildNodes[i].InnerText.ToString();
                                            break;
                                    }
                                #endregion
                                break;
                            case "PRIL":
                                #region Получаем и записываем примечания
                                for (i = 0; i < Node_1_1.ChildNodes.Count; i++)
                                    if (Node_1_1.ChildNodes[i].NodeType == XmlNodeType.Element)
                                    {
                                        if (Node_1_1.ChildNodes[i].LocalName == "TEXT")
                                            PRIL_TEXT = Node_1_1.ChildNodes[i].InnerText.ToString();
                                    }

                                #endregion
                                break;
                            case "RZD":
                                #region Получаем Код узла второго уровня
                                // Within one RZD element, KOD is stored in Kod and every later INF
                                // child goes to that section, so KOD has to come before INF. An
                                // INF before any KOD uses the Kod left by an earlier RZD, or "",
                                // which matches no case and is skipped.
                                for (i = 0; i < Node_1_1.ChildNodes.Count; i++)
                                {
                                    if (Node_1_1.ChildNodes[i].NodeType == XmlNodeType.Element)
                                    {
                                        if (Node_1_1.ChildNodes[i].LocalName == "KOD") Kod = Node_1_1.ChildNodes[i].InnerText.ToString();
                                        if (Node_1_1.ChildNodes[i].LocalName == "INF")
                                        {
                                            // Example: an RZD with KOD 02 followed by an INF with
                                            // three children adds three rows to List_RZD_02; codes
                                            // other than 01, 02 and 03 add nothing.
                                            switch (Kod)
                                            {
                                                case "01":
                                                    // Each child of INF is one row, and its own children
                                                    // are read by position, not by name: 0 name, 1
                                                    // chapter, 2 section, 3 subsection, 4 article, 5
                                                    // expense type, 6 to 8 the three sums. A row with
                                                    // fewer children throws, and the whole parse returns
                                                    // the message.
                                                    for (int l = 0; l < Node_1_1.ChildNodes[i].ChildNodes.Count; l++)
                                                    {
                                                        RZD_01 = new Cls_Pril2_RZD_01();
                                                        RZD_01.Naim = Node_1_1.ChildNodes[i].ChildNodes[l].ChildNodes[0].InnerText.ToString();
                                                        RZD_01.Glava = Node_1_1.ChildNodes[i].ChildNodes[l].ChildNodes[1].InnerText.ToString();
                                                        RZD_01.Razdel = Node_1_1.ChildNodes[i].ChildNodes[l].ChildNodes[2].InnerText.ToString();
                                                        RZD_01.Podrazdel = Node_1_1.ChildNodes[i].ChildNodes[l].ChildNodes[3].InnerText.ToString();
                                                        RZD_01.Statia = Node_1_1.ChildNodes[i].ChildNodes[l].ChildNodes[4].InnerText.ToString();
                                                        RZD_01.VidRash = Node_1_1.ChildNodes[i].ChildNodes[l].ChildNodes[5].InnerText.ToString();
                                                        // Both ',' and '.' are replaced by
                                                        // Cls_Settings.sist_razd, so the sum carries that
                                                        // separator whatever the file used; with sist_razd
                                                        // ',', the text 1234.50 becomes 1234,50.
                                                        RZD_01.Summa_Year = Node_1_1.ChildNodes[i].ChildNodes[l].ChildNodes[6].InnerText.ToString().Replace(',', Cls_Settings.sist_razd).Replace('.', Cls_Settings.sist_razd);
                                                        RZD_01.Summa_Next_Year = Node_1_1.ChildNodes[i].ChildNodes[l].ChildNodes[7].InnerText.ToString().Replace(',', Cls_Settings.sist_razd).Replace('.', Cls_Settings.sist_razd);
                                                        RZD_01.Summa_AfterNext_Year = Node_1_1.ChildNodes[i].ChildNodes[l].ChildNodes[8].InnerText.ToString().Replace(',', Cls_Settings.sist_razd).Replace('.', Cls_Settings.sist_razd);
                                                        List_RZD_01.Add(RZD_01);
                                                    }
                                                    break;
                                                case "02":
                                                    // Section 02 has one more column at position 6
                                                    // before the sums, which move to positions 7 to 9.
                                                    for (int l = 0; l < Node_1_1.ChildNodes[i].ChildNodes.Count; l++)
                                                    {
                                                        RZD_02 = new Cls_Pril2_RZD_02();
                                                        RZD_02.Naim = Node_1_1.ChildNodes[i].ChildNodes[l].ChildNodes[0].InnerText.ToString();
                                                        RZD_02.Glava = Node_1_1.ChildNodes[i].ChildNodes[l].ChildNodes[1].InnerText.ToString();
                                                        RZD_02.Razdel = Node_1_1.ChildNodes[i].ChildNodes[l].ChildNodes[2].InnerText.ToString();
                                                        RZD_02.Podrazdel = Node_1_1.ChildNodes[i].ChildNodes[l].ChildNodes[3].InnerText.ToString();
                                                        RZD_02.Statia = Node_1_1.ChildNodes[i].ChildNodes[l].ChildNodes[4].InnerText.ToString();
                                                        RZD_02.VidRash = Node_1_1.ChildNodes[i].ChildNodes[l].ChildNodes[5].InnerText.ToString();
                                                        RZD_02.Kosgu = Node_1_1.ChildNodes[i].ChildNodes[l].ChildNodes[6].InnerText.ToString();
                                                        RZD_02.Summa_Year = Node_1_1.ChildNodes[i].ChildNodes[l].ChildNodes[7].InnerText.ToString().Replace(',', Cls_Settings.sist_razd).Replace('.', Cls_Settings.sist_razd);
                                                        RZD_02.Summa_Next_Year = Node_1_1.ChildNodes[i].ChildNodes[l].ChildNodes[8].InnerText.ToString().Replace(',', Cls_Settings.sist_razd).Replace('.', Cls_Settings.sist_razd);
                                                        RZD_02.Summa_AfterNext_Year = Node_1_1.ChildNodes[i].ChildNodes[l].ChildNodes[9].InnerText.ToString().Replace(',', Cls_Settings.sist_razd).Replace('.', Cls_Settings.sist_razd);
                                                        List_RZD_02.Add(RZD_02);
                                                    }
                                                    break;
                                                case "03":
                                                    // Section 03 has name, chapter and a single code at
                                                    // positions 0 to 2, and the sums at 3 to 5.
                                                    for (int l = 0; l < Node_1_1.ChildNodes[i].ChildNodes.Count; l++)
                                                    {
                                                        RZD_03 = new Cls_Pril2_RZD_03();
                                                        RZD_03.Naim = Node_1_1.ChildNodes[i].ChildNodes[l].ChildNodes[0].InnerText.ToString();
                                                        RZD_03.Glava = Node_1_1.ChildNodes[i].ChildNodes[l].ChildNodes[1].InnerText.ToString();
                                                        RZD_03.Kod = Node_1_1.ChildNodes[i].ChildNodes[l].ChildNodes[2].InnerText.ToString();
                                                        RZD_03.Summa_Year = Node_1_1.ChildNodes[i].ChildNodes[l].ChildNodes[3].InnerText.ToString().Replace(',', Cls_Settings.sist_razd).Replace('.', Cls_Settings.sist_razd);
                                                        RZD_03.Summa_Next_Year = Node_1_1.ChildNodes[i].ChildNodes[l].ChildNodes[4].InnerText.ToString().Replace(',', Cls_Settings.sist_razd).Replace('.', Cls_Settings.sist_razd);
                                                        RZD_03.Summa_AfterNext_Year = Node_1_1.ChildNodes[i].ChildNodes[l].ChildNodes[5].InnerText.ToString().Replace(',', Cls_Settings.sist_razd).Replace('.', Cls_Settings.sist_razd);
                                                        List_RZD_03.Add(RZD_03);
                                                    }
                                                    break;
                                            }
                                        }
                                    }
                                }
                                #endregion
                                break;
                        }
                    }
                }
                #region Ошибка при разборе
                catch (Exception e)
                {
                    // Any exception, from loading, date parsing or a missing row child, ends
                    // parsing and returns its message; rows added before it stay in the lists.
                    return e.Message;
                }
                #endregion
                // An empty return means the whole file was read.
                return "";
            }
            /// <summary>
            /// Печать в Excel
            /// </summary>
            /// <returns></returns>
            public string Print()
            {
                // Starts a new Excel instance; only the error path quits it, and on success it
                // stays running and visible.
                Excel._Application Application = new Excel.ApplicationClass();
                try
                {
                    // Workbooks.Add with a file path creates a new workbook based on the template
                    // in the RepPacket folder next to the program, so the template file itself is
                    // not changed.
                    Excel.Workbook Workbook = Application.Workbooks.Add(System.Windows.Forms.Application.StartupPath + "\\RepPacket\\Pril2_2012.xls");
                    Excel.Sheets WorkSheets = Workbook.Worksheets;
                    Excel.Worksheet Worksheet;
                    Excel.Range _cells;

                    // Only the first worksheet is filled.
                    Worksheet = (Excel.Worksheet)WorkSheets.get_Item(1);

                    _cells = Worksheet.get_Range("A1", "A1");
                    // The header goes into fixed cells of rows 16 to 27 before any section is
                    // printed.
                    Print_Wapka(_cells, Worksheet);

                    // Row positions are chained: each table printer's result goes to its values
                    // printer, and each values printer's result goes to the next section's table
                    // printer and finally to Print_Podval. A section with no rows is skipped and
                    // leaves both numbers unchanged, starting from 0.
                    int Attr_LnCngRcv = 0;
                    int Attr_LnCngVal = 0;
                    if (List_RZD_01.Count > 0)
                    {
                        Attr_LnCngRcv = Print_Table_RZD_01(_cells, Worksheet);
                        Attr_LnCngVal = Print_Values_RZD_01(Attr_LnCngRcv, _cells, Worksheet);
                    }
                    if (List_RZD_02.Count > 0)
                    {
                        Attr_LnCngRcv = Print_Table_RZD_02(Attr_LnCngRcv, Attr_LnCngVal, _cells, Worksheet);
                        Attr_LnCngVal = Print_Values_RZD_02(Attr_LnCngRcv, _cells, Worksheet);
                    }
                    if (List_RZD_03.Count > 0)
                    {
                        Attr_LnCngRcv = Print_Table_RZD_03(Attr_LnCngRcv, Attr_LnCngVal, _cells, Worksheet);
                        Attr_LnCngVal = Print_Values_RZD_03(Attr_LnCngRcv, _cells, Worksheet);
                    }
                    // Print_Podval receives 0 when no section had rows.
                    Print_Podval(Attr_LnCngVal, _cells, Worksheet);

                    // Showing Excel hands the unsaved workbook to the user; this method neither
                    // saves nor closes it.
                    Application.Visible = true;
                }
                #region Ошибка при печати
                catch (Exception e)
                {
                    // DisplayAlerts false lets Quit close Excel without asking to save the
                    // half-filled workbook.
                    Application.DisplayAlerts = false;
                    Application.Quit();
                    return e.Message;
                }
                #endregion
                return "";
            }
            #region Основной модуль печати
            /// <summary>
            /// Fills the fixed header cells of the first sheet from the parsed fields. A single
            /// value assigned to a multi-cell range is written into each of its cells, unless the
            /// template has merged them.
            /// </summary>
            private void Print_Wapka(Excel.Range _cells, Excel.Worksheet _worksheet)
            {
                _cells = _worksheet.get_Range("A16", "J16");
                _cells.set_Value(System.Reflection.Missing.Value, "СПРАВКА №" + NUM_SPR);

                _cells = _worksheet.get_Range("A18", "J18");
                // The heading uses YEAR, NEXT_YEAR and AFTER_NEXT_YEAR, so the years appear only
                // if DT1 was parsed.
                _cells.set_Value(System.Reflection.Missing.Value, "ОБЯЗАТЕЛЬСТВ НА " + YEAR + " ФИНАНСОВЫЙ ГОД  И НА ПЛАНОВЫЙ ПЕРИОД " + NEXT_YEAR + " И " + AFTER_NEXT_YEAR + " ГОДОВ");

                _cells = _worksheet.get_Range("D21", "F21");
                // DT_SPR is parsed with the current culture for day, month and year. The month, 1
                // to 12, indexes Cls_Settings.Month_RodPadeg directly, so that array needs entries
                // up to index 12. An empty or unparsable DT_SPR throws, and Print returns the
                // message.
                _cells.set_Value(System.Reflection.Missing.Value, "от «" + DateTime.Parse(DT_SPR).Day.ToString() + "» "
                    + Cls_Settings.Month_RodPadeg[DateTime.Parse(DT_SPR).Month] + " "
                    + DateTime.Parse(DT_SPR).Year.ToString() + " г.");

                _cells = _worksheet.get_Range("B23", "H24");
                // B23:H24 is merged here so the VID_IZM text fills one block.
                _cells.Merge(System.Type.Missing);
                _cells.set_Value(System.Reflection.Missing.Value, VID_IZM_TEXT);

                _cells = _worksheet.get_Range("J21", "J21");
                // J21 gets DT_SPR as read, next to the formatted date in D21:F21.
                _cells.set_Value(System.Reflection.Missing.Value, DT_SPR);

                _cells = _worksheet.get_Range("J23", "J27");
                _cells.set_Value(System.Reflection.Missing.Value, VID_IZM_KOD);
            }
            #endregion
        }
        #endregion
    }
}
