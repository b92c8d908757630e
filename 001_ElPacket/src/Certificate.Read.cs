/*
 * Reads one certificate from an XML root element into the static header fields and the DataPart1–3
 * lists of Certificate, starting from the empty state that Clear sets. Header values come from the
 * root's direct child elements, matched by local name. Several codes are turned into display names
 * through Cls_Fun.GetNameItem. Up to three RAZDEL sections, chosen by their IDRAZDEL attribute,
 * then turn each STR row into a Data object. Any exception ends the read in a single catch that
 * shows a message box and returns false, leaving whatever was assigned before the failure in
 * place.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using System.Windows.Forms;

namespace ElPacket
{
    public static partial class Certificate
    {
        /// <summary>
        /// Чтение документа
        /// </summary>
        /// <param name="_XElementRoot">XML элемент</param>
        /// <returns>Результат чтения</returns>
        public static bool Read(XElement _XElementRoot)
        {
            // Must run first, because the lists are only ever appended to with Add, so without it
            // the rows of a previously read document would mix with the new ones.
            Clear();

            try
            {
                // Cast<XElement>() throws if the root has any non-element child node, such as a
                // comment. First() throws when the element is absent. Both cases end in the catch,
                // and a duplicated element is read only once, from its first occurrence.
                GRBSCode = _XElementRoot.Nodes().Cast<XElement>()
                    .Where(t => t.Name.LocalName == "CODE_GRBS").First().Value;
                // GRBSCode must already be set here, and each Data row below also copies it.
                GRBSName = Cls_Fun.GetNameItem(Cls_Fun.Codes.GRBS, GRBSCode);

                string Buf = _XElementRoot.Nodes().Cast<XElement>()
                .Where(t => t.Name.LocalName == "DATE_FORM").First().Value;

                // Characters 0–3 give the year, 5–6 the month and 8–9 the day, and the separators
                // at 4 and 7 are never checked. Text that is too short, non-numeric, or holds an
                // impossible month or day throws and fails the whole read.
                DateForm = new DateTime(Int32.Parse(Buf.Substring(0, 4)), Int32.Parse(Buf.Substring(5, 2)),
                    Int32.Parse(Buf.Substring(8, 2)));

                FinYear = _XElementRoot.Nodes().Cast<XElement>()
                    .Where(t => t.Name.LocalName == "FIN_YEAR").First().Value;

                Number = _XElementRoot.Nodes().Cast<XElement>()
                .Where(t => t.Name.LocalName == "NUM_SPR").First().Value;

                DepCode = _XElementRoot.Nodes().Cast<XElement>()
                .Where(t => t.Name.LocalName == "CODE_DEP").First().Value;
                DepName = Cls_Fun.GetNameItem(Cls_Fun.Codes.DEP, DepCode);

                ChangeCode = _XElementRoot.Nodes().Cast<XElement>()
                    .Where(t => t.Name.LocalName == "CODE_IZM").First().Value;
                ChangeName = Cls_Fun.GetNameItem(Cls_Fun.Codes.IZM, ChangeCode);

                // The basis text is stored exactly as read, with no name lookup.
                ReasonText = _XElementRoot.Nodes().Cast<XElement>()
                    .Where(t => t.Name.LocalName == "OSNOV_IZM").First().Value;

                QuestionCode = _XElementRoot.Nodes().Cast<XElement>()
                    .Where(t => t.Name.LocalName == "CODE_QUESTION").First().Value;
                QuestionName = Cls_Fun.GetNameItem(Cls_Fun.Codes.QUEST, QuestionCode);

                InfCode = _XElementRoot.Nodes().Cast<XElement>()
                    .Where(t => t.Name.LocalName == "CODE_DOP_INF").First().Value;
                InfName = Cls_Fun.GetNameItem(Cls_Fun.Codes.INF, InfCode);

                //Контрольная сумма
                CtrlSum = _XElementRoot.Nodes().Cast<XElement>()
                    .Where(t => t.Name.LocalName == "KONTR_SUM").First().Value;

                //Разделы
                IEnumerable<XElement> XEnRazdel = _XElementRoot.Elements()
                    .Where(t => t.Name.LocalName == "RAZDEL");

                //Заполнение данных 1-го раздела
                IEnumerable<XElement> XEnData1 = XEnRazdel.Where(t => t.Attribute("IDRAZDEL").Value == "1");
                // Where is lazy, so the IDRAZDEL filter runs here. A RAZDEL element with no
                // IDRAZDEL attribute throws on .Value, even if it is not section 1. An absent
                // section simply leaves DataPart1 empty.
                if (XEnData1.Count() > 0)
                {
                    // Only the first RAZDEL with IDRAZDEL "1" is read, and later ones with the
                    // same id are ignored.
                    XElement XE1 = XEnData1.First();
                    var XElementData1 = XE1.Elements().Where(t => t.Name.LocalName == "STR");

                    foreach (XElement zm in XElementData1)
                    {
                        Data Dt = new Data();

                        Dt.GRBSCode = GRBSCode;
                        // RAZDELCode joins the CODE_RD text and then the CODE_PRD text, so "01"
                        // and "04" become "0104".
                        Dt.RAZDELCode = zm.Nodes().Cast<XElement>()
                        .Where(t => t.Name.LocalName == "CODE_RD").First().Value +
                        zm.Nodes().Cast<XElement>()
                        .Where(t => t.Name.LocalName == "CODE_PRD").First().Value;

                        Dt.STATIACode = zm.Nodes().Cast<XElement>()
                            .Where(t => t.Name.LocalName == "CODE_CS").First().Value;
                        Dt.VIDCode = zm.Nodes().Cast<XElement>()
                            .Where(t => t.Name.LocalName == "CODE_VR").First().Value;
                        // Each amount passes through Cls_Fun.RpSep and then decimal.Parse, and the
                        // result is divided by 10, so a parsed 1234.5 is stored as 123.45. A row
                        // missing any of the three sums throws and rejects the whole document.
                        Dt.SUM_YEAR1 = decimal.Parse(Cls_Fun.RpSep(zm.Nodes().Cast<XElement>()
                            .Where(t => t.Name.LocalName == "SUM_GOD").First().Value)) / 10;
                        Dt.SUM_YEAR2 = decimal.Parse(Cls_Fun.RpSep(zm.Nodes().Cast<XElement>()
                            .Where(t => t.Name.LocalName == "SUM_GOD1").First().Value)) / 10;
                        Dt.SUM_YEAR3 = decimal.Parse(Cls_Fun.RpSep(zm.Nodes().Cast<XElement>()
                            .Where(t => t.Name.LocalName == "SUM_GOD2").First().Value)) / 10;

                        // Rows are appended in the order the STR elements appear.
                        DataPart1.Add(Dt);
                    }
                }

                //Заполнение данных 2-го раздела
                IEnumerable<XElement> XEnData2 = XEnRazdel.Where(t => t.Attribute("IDRAZDEL").Value == "2");
                if (XEnData2.Count() > 0)
                {
                    XElement XE1 = XEnData2.First();
                    var XElementData2 = XE1.Elements().Where(t => t.Name.LocalName == "STR");

                    foreach (XElement zm in XElementData2)
                    {
                        Data Dt = new Data();

                        Dt.GRBSCode = GRBSCode;
                        Dt.RAZDELCode = zm.Nodes().Cast<XElement>()
                        .Where(t => t.Name.LocalName == "CODE_RD").First().Value +
                        zm.Nodes().Cast<XElement>()
                        .Where(t => t.Name.LocalName == "CODE_PRD").First().Value;

                        Dt.STATIACode = zm.Nodes().Cast<XElement>()
                            .Where(t => t.Name.LocalName == "CODE_CS").First().Value;
                        Dt.VIDCode = zm.Nodes().Cast<XElement>()
                            .Where(t => t.Name.LocalName == "CODE_VR").First().Value;
                        // Section 2 rows read the same fields as section 1, plus CODE_KOSGU.
                        Dt.KOSGUCode = zm.Nodes().Cast<XElement>()
                            .Where(t => t.Name.LocalName == "CODE_KOSGU").First().Value;
                        Dt.SUM_YEAR1 = decimal.Parse(Cls_Fun.RpSep(zm.Nodes().Cast<XElement>()
                            .Where(t => t.Name.LocalName == "SUM_GOD").First().Value)) / 10;
                        Dt.SUM_YEAR2 = decimal.Parse(Cls_Fun.RpSep(zm.Nodes().Cast<XElement>()
                            .Where(t => t.Name.LocalName == "SUM_GOD1").First().Value)) / 10;
                        Dt.SUM_YEAR3 = decimal.Parse(Cls_Fun.RpSep(zm.Nodes().Cast<XElement>()
                            .Where(t => t.Name.LocalName == "SUM_GOD2").First().Value)) / 10;
                        DataPart2.Add(Dt);
                    }
                }

                //Заполнение данных 3-го раздела
                IEnumerable<XElement> XEnData3 = XEnRazdel.Where(t => t.Attribute("IDRAZDEL").Value == "3");
                if (XEnData3.Count() > 0)
                {
                    XElement XE1 = XEnData3.First();
                    var XElementData3 = XE1.Elements().Where(t => t.Name.LocalName == "STR");

                    foreach (XElement zm in XElementData3)
                    {
                        Data Dt = new Data();

                        Dt.GRBSCode = GRBSCode;
                        // Section 3 rows store CODE_IST in RAZDELCode and read no CS, VR or KOSGU
                        // codes, so those fields keep whatever a new Data holds.
                        Dt.RAZDELCode = zm.Nodes().Cast<XElement>()
                        .Where(t => t.Name.LocalName == "CODE_IST").First().Value;
                        Dt.SUM_YEAR1 = decimal.Parse(Cls_Fun.RpSep(zm.Nodes().Cast<XElement>()
                            .Where(t => t.Name.LocalName == "SUM_GOD").First().Value)) / 10;
                        Dt.SUM_YEAR2 = decimal.Parse(Cls_Fun.RpSep(zm.Nodes().Cast<XElement>()
                            .Where(t => t.Name.LocalName == "SUM_GOD1").First().Value)) / 10;
                        Dt.SUM_YEAR3 = decimal.Parse(Cls_Fun.RpSep(zm.Nodes().Cast<XElement>()
                            .Where(t => t.Name.LocalName == "SUM_GOD2").First().Value)) / 10;
                        DataPart3.Add(Dt);
                    }
                }

            }
            catch
            {
                // Every kind of failure shows this same message, and the exception itself is
                // discarded.
                MessageBox.Show("Невозможно отобразить документ.", "Внимание!",
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }
            // Reached only when every header element and every row in the sections present was
            // parsed.
            return true;
        }
    }
}
