/*
 * Loads one budget-change certificate from an XML root element into static fields and lists that
 * other code reads after the call. ReadPril14 first resets state through Clear, then finds header
 * elements by local name and looks up display names for codes with Cls_Fun.GetNameItem. It then
 * parses dates and fills DataPart1 and DataPart2 from the RAZDEL sections. Any exception during
 * reading ends in one catch that shows a message box and returns false. Because the state is
 * static, only one certificate is held at a time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace ElPacket
{
    /// <summary>
    /// Holds the most recently read certificate in static members, so callers must call ReadPril14
    /// before reading any field and must treat a false result as meaning the fields may be only
    /// partly filled.
    /// </summary>
    public static partial class Certificate
    {

        /// <summary>
        /// Returns true only if every header element and every row field was found and parsed.
        /// Header lookups use First(), so a missing element throws. Cast&lt;XElement&gt;() also
        /// throws if the root holds any non-element node. Both cases land in the catch. Fields set
        /// before the failure keep their new values.
        /// </summary>
        public static bool ReadPril14(XElement _XElementRoot)
        {
            // Must run first so the lists start empty and the header strings and ReasonDate do not
            // carry values from an earlier certificate.
            Clear();

            Data pr;
            XElement xRazdel;
            IEnumerable<XElement> xList;
            string s;
            XElement xStr;

            try
            {
                SBPCode = (from t in _XElementRoot.Nodes().Cast<XElement>() where t.Name.LocalName == "CODE_SBP" select t).First().Value;
                SBPSName = Cls_Fun.GetNameItem(Cls_Fun.Codes.SBP, SBPCode);

                GRBSCode = (from t in _XElementRoot.Nodes().Cast<XElement>() where t.Name.LocalName == "CODE_GRBS" select t).First().Value;
                GRBSName = Cls_Fun.GetNameItem(Cls_Fun.Codes.GRBS, GRBSCode);

                s = (from t in _XElementRoot.Nodes().Cast<XElement>() where t.Name.LocalName == "DATE_FORM" select t).First().Value;
                // Takes the year from characters 0–3, the month from 5–6 and the day from 8–9,
                // ignoring the separators at 4 and 7. A shorter or non-numeric string throws and
                // the whole read fails.
                DateForm = new DateTime(Int32.Parse(s.Substring(0, 4)), Int32.Parse(s.Substring(5, 2)), Int32.Parse(s.Substring(8, 2)));

                FinYear = (from t in _XElementRoot.Nodes().Cast<XElement>() where t.Name.LocalName == "FIN_YEAR" select t).First().Value;

                DepCode = (from t in _XElementRoot.Nodes().Cast<XElement>() where t.Name.LocalName == "CODE_DEP" select t).First().Value;
                DepName = Cls_Fun.GetNameItem(Cls_Fun.Codes.DEP, DepCode);

                ChangeCode = (from t in _XElementRoot.Nodes().Cast<XElement>() where t.Name.LocalName == "CODE_IZM" select t).First().Value;
                ChangeName = Cls_Fun.GetNameItem(Cls_Fun.Codes.IZM, ChangeCode);

                ReasonText = (from t in _XElementRoot.Nodes().Cast<XElement>() where t.Name.LocalName == "OSNOV_IZM" select t).First().Value;

                s = (from t in _XElementRoot.Nodes().Cast<XElement>() where t.Name.LocalName == "DATE_OSNOV_IZM" select t).First().Value;
                // A blank or whitespace-only value leaves ReasonDate null instead of failing. Any
                // other value must follow the same layout as DATE_FORM.
                if (s.Trim() != "") ReasonDate = new DateTime(Int32.Parse(s.Substring(0, 4)), Int32.Parse(s.Substring(5, 2)), Int32.Parse(s.Substring(8, 2)));

                ReasonNumber = (from t in _XElementRoot.Nodes().Cast<XElement>() where t.Name.LocalName == "NUM_OSNOV_IZM" select t).First().Value;

                GPRGCode = (from t in _XElementRoot.Nodes().Cast<XElement>() where t.Name.LocalName == "CODE_GP" select t).First().Value;
                // Empty codes skip the name lookup, so the optional codes from here on may be
                // present but blank without failing the read.
                if (!String.IsNullOrEmpty(GPRGCode)) GPRGSName = Cls_Fun.GetNameItem(Cls_Fun.Codes.GPRG, GPRGCode);

                QuestionCode = (from t in _XElementRoot.Nodes().Cast<XElement>() where t.Name.LocalName == "CODE_NP" select t).First().Value;
                // The lookup key is the code prefixed with "20", so code "31" is looked up as
                // "2031".
                if (!String.IsNullOrEmpty(QuestionCode)) QuestionName = Cls_Fun.GetNameItem(Cls_Fun.Codes.QUEST, "20" + QuestionCode);

                RDCode = (from t in _XElementRoot.Nodes().Cast<XElement>() where t.Name.LocalName == "CODE_RD" select t).First().Value;
                // The key is the code with "00" appended, so "01" is looked up as "0101" would not
                // be; "01" becomes "0100".
                if (!String.IsNullOrEmpty(RDCode)) RDName = Cls_Fun.GetNameItem(Cls_Fun.Codes.RD, RDCode + "00");

                PRCode = (from t in _XElementRoot.Nodes().Cast<XElement>() where t.Name.LocalName == "CODE_PRD" select t).First().Value;
                // The key joins RDCode and PRCode, so RD "01" with PR "04" is looked up as "0104".
                // RDCode must therefore be read before this line.
                if (!String.IsNullOrEmpty(PRCode)) PRName = Cls_Fun.GetNameItem(Cls_Fun.Codes.PR, RDCode + PRCode);

                CSCode = (from t in _XElementRoot.Nodes().Cast<XElement>() where t.Name.LocalName == "CODE_CS" select t).First().Value;
                if (!String.IsNullOrEmpty(CSCode)) CSName = Cls_Fun.GetNameItem(Cls_Fun.Codes.CS, CSCode);

                VRCode = (from t in _XElementRoot.Nodes().Cast<XElement>() where t.Name.LocalName == "CODE_VR" select t).First().Value;
                if (!String.IsNullOrEmpty(VRCode)) VRName = Cls_Fun.GetNameItem(Cls_Fun.Codes.VR, VRCode);


                CtrlSum = (from t in _XElementRoot.Nodes().Cast<XElement>() where t.Name.LocalName == "KONTR_SUM" select t).First().Value;

                // РАЗДЕЛ 1 (РАСХОДЫ)
                xList = from t in _XElementRoot.Elements() where t.Name.LocalName == "RAZDEL" && t.Attribute("IDRAZDEL").Value == "1" select t;
                // Only the first RAZDEL element with IDRAZDEL "1" is used. A RAZDEL element
                // without that attribute throws on .Value. The section itself is optional, and an
                // absent section leaves DataPart1 empty.
                if (xList.Count() > 0)
                {
                    xRazdel = xList.First();
                    xList = from t in xRazdel.Elements() where t.Name.LocalName == "STR" select t;
                    foreach (XElement xElementStr in xList)
                    {
                        xStr = xElementStr;

                        pr = new Data();
                        pr.KOSGUCode = (from t in xStr.Nodes().Cast<XElement>() where t.Name.LocalName == "CODE_KOSGU" select t).First().Value;
                        
                        // The text goes through Cls_Fun.RpSep before Decimal.Parse, and the result
                        // is divided by 10. For example, a parsed 250 is stored as 25. A row
                        // lacking any of the three sums throws.
                        pr.SUM_YEAR1 = Decimal.Parse(Cls_Fun.RpSep((from t in xStr.Nodes().Cast<XElement>() where t.Name.LocalName == "SUM_GOD" select t).First().Value)) / 10;
                        pr.SUM_YEAR2 = Decimal.Parse(Cls_Fun.RpSep((from t in xStr.Nodes().Cast<XElement>() where t.Name.LocalName == "SUM_GOD1" select t).First().Value)) / 10;
                        pr.SUM_YEAR3 = Decimal.Parse(Cls_Fun.RpSep((from t in xStr.Nodes().Cast<XElement>() where t.Name.LocalName == "SUM_GOD2" select t).First().Value)) / 10;

                        DataPart1.Add(pr);
                    }
                }

                // РАЗДЕЛ 2 (ИСТОЧНИКИ)
                xList = from t in _XElementRoot.Elements() where t.Name.LocalName == "RAZDEL" && t.Attribute("IDRAZDEL").Value == "2" select t;
                if (xList.Count() > 0)
                {
                    xRazdel = xList.First();
                    xList = from t in xRazdel.Elements() where t.Name.LocalName == "STR" select t;
                    foreach (XElement xElementStr in xList)
                    {
                        xStr = xElementStr;

                        pr = new Data();
                        // Funding rows copy the header GRBSCode, which is why section 2 must be
                        // read after the header.
                        pr.GRBSCode = GRBSCode;
                        pr.RAZDELCode = (from t in xStr.Nodes().Cast<XElement>() where t.Name.LocalName == "CODE_IST" select t).First().Value;

                        pr.SUM_YEAR1 = Decimal.Parse(Cls_Fun.RpSep((from t in xStr.Nodes().Cast<XElement>() where t.Name.LocalName == "SUM_GOD" select t).First().Value)) / 10;
                        pr.SUM_YEAR2 = Decimal.Parse(Cls_Fun.RpSep((from t in xStr.Nodes().Cast<XElement>() where t.Name.LocalName == "SUM_GOD1" select t).First().Value)) / 10;
                        pr.SUM_YEAR3 = Decimal.Parse(Cls_Fun.RpSep((from t in xStr.Nodes().Cast<XElement>() where t.Name.LocalName == "SUM_GOD2" select t).First().Value)) / 10;

                        DataPart2.Add(pr);
                    }
                }
            }
            catch
            {
                // Every failure, whether a missing element, a bad date or an unparsable amount,
                // produces this same message. The caller only sees false.
                System.Windows.Forms.MessageBox.Show("Невозможно отобразить документ.", "Внимание!", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Resets the header strings to empty, sets DateForm to the current time and ReasonDate to
        /// null, and replaces all three lists with new empty ones.
        /// </summary>
        private static void Clear()
        {
            SBPCode = SBPSName = GPRGCode = GPRGSName = RDCode = RDName = PRCode = PRName = CSCode = CSName = VRCode = VRName = "";
            GRBSCode = "";
            GRBSName = "";
            DateForm = DateTime.Now;
            FinYear = "";
            Number = "";
            DepCode = "";
            DepName = "";
            ChangeCode = "";
            ChangeName = "";
            ReasonText = "";
            ReasonDate = null;
            ReasonNumber = "";
            QuestionCode = "";
            QuestionName = "";
            GPRGSName = "";
            RDName = "";
            PRName = "";
            CSName = "";
            VRName = "";
            InfCode = "";
            InfName = "";
            CtrlNumber = "";
            CtrlSum = "";
            ExecutorPost = "";
            ExecutorName = "";
            ExecutorPhone = "";

            DataPart1 = new List<Data>();
            DataPart2 = new List<Data>();
            DataPart3 = new List<Data>();
        }
    }
}
