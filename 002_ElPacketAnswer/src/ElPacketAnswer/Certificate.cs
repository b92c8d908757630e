/*
 * Loads a budget-change document from XML into static fields and three row lists, then builds
 * subtotalled, hierarchical tables from those lists and shows them through FastReport templates.
 * Each reader (Read, ReadUVDM, ReadPril14) calls Clear first, fills header fields from the root's
 * child elements, takes code names from a CodeName attribute or from OleDb lookup tables, and
 * parses the RAZDEL sections into DataPart1 to DataPart3. The print methods only read that shared
 * static state, so a reader must run before any of them; they query the same connection for names
 * and parent codes, fill the BA, LBO and IST tables, choose a template by the last non-empty part,
 * and pass header values and a control number from MakeControlNumber as report parameters. Control
 * and Numbers only inspect a file on disk and do not touch the static state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using System.IO;
using System.Data.OleDb;
using System.Windows.Forms;
using System.Data;
using Excel = Microsoft.Office.Interop.Excel;


using ElPacket;
namespace ElPacketAnswer
{
    /// <summary>
    /// All members are static, so only one document is held at a time: each reader overwrites what
    /// the previous one loaded, and every caller in the process sees the same fields and lists.
    /// Nothing here locks these fields, so calls from several threads would share and overwrite the
    /// same state.
    /// </summary>
    public static class Certificate
    {
        /// <summary>
        /// Only ReadPril14 fills this code; Clear leaves it empty for Read and ReadUVDM.
        /// MakeControlNumber tests it for emptiness to choose which field layout goes into the
        /// control string, and PrintPril14 passes it and its name to the report.
        /// </summary>
        public static string SBPCode;
        public static string SBPSName;
        /// <summary>
        /// Read and ReadUVDM copy this code into each Data row they create. Print compares its
        /// trimmed value with two literal codes to decide whether KOSGU leaf rows enter the LBO
        /// table.
        /// </summary>
        public static string GRBSCode;
        public static string GRBSName;
        /// <summary>
        /// Filled from DATE_FORM by cutting the text at fixed positions. Clear resets it to
        /// DateTime.Now, so after a read that fails before DATE_FORM it holds the current moment
        /// rather than a date from the file.
        /// </summary>
        public static DateTime DateForm;
        /// <summary>
        /// Kept as text, but every print method passes it through int.Parse, so a missing or
        /// non-numeric FIN_YEAR makes printing throw after all the tables have already been built.
        /// </summary>
        public static string FinYear;
        /// <summary>
        /// Read takes it from NUM_SPR and ReadUVDM from NUM_UVDM; ReadPril14 leaves it empty. Only
        /// the first branch of MakeControlNumber includes it, and no print method shows it.
        /// </summary>
        public static string Number;
        public static string DepCode;
        public static string DepName;
        public static string ChangeCode;
        public static string ChangeName;
        public static string ReasonText;
        /// <summary>
        /// Nullable because only ReadPril14 sets it, and only when DATE_OSNOV_IZM is not blank;
        /// Read and ReadUVDM leave the null from Clear. The print methods and MakeControlNumber
        /// append it only when it has a value.
        /// </summary>
        public static DateTime? ReasonDate;
        public static string ReasonNumber;
        public static string GPRGCode;
        public static string GPRGSName;
        /// <summary>
        /// Read takes this from CODE_QUESTION, ReadPril14 from CODE_NP. For the latter the name
        /// lookup adds a "20" prefix while MakeControlNumber strips "20" substrings, so both places
        /// have to change together.
        /// </summary>
        public static string QuestionCode;
        public static string QuestionName;
        /// <summary>
        /// Only Read fills this pair; after ReadUVDM or ReadPril14 both keep the empty strings from
        /// Clear, so they add nothing to the control string.
        /// </summary>
        public static string InfCode;
        public static string InfName;
        public static string CtrlNumber;
        public static string CtrlSum;
        /// <summary>
        /// The RD, PR, CS and VR codes are header values read only by ReadPril14. PRName is looked
        /// up with RDCode and PRCode joined, and RDName with RDCode padded by "00".
        /// </summary>
        public static string RDCode;
        public static string RDName;
        public static string PRCode;
        public static string PRName;
        public static string CSCode;
        public static string CSName;
        public static string VRCode;
        public static string VRName;
        public static string ExecutorPost;
        public static string ExecutorName;
        public static string ExecutorPhone;


        /// <summary>
        /// What each list holds depends on the reader. Read and ReadUVDM put budget-classification
        /// rows in part 1, the same rows plus a KOSGU code in part 2 and CODE_IST rows in part 3;
        /// ReadPril14 puts KOSGU rows in part 1 and CODE_IST rows in part 2 and leaves part 3
        /// empty. The lists stay null until Clear first runs.
        /// </summary>
        public static List<Data> DataPart1;
        public static List<Data> DataPart2;
        public static List<Data> DataPart3;

        
        /// <summary>
        /// Поиск XML-реквизитов в файле свидетельста и заполнение глобальный переменных.
        /// </summary>
        public static Boolean Read(XElement _XElementRoot)
        {
            // Clear has to come first. It empties every field and creates fresh lists, and the
            // name fallbacks below depend on each name starting as an empty string, so that a file
            // without a CodeName attribute leads to a database lookup.
            Clear();

            // A single command and reader variable pair is reused for each dictionary lookup in
            // this method; each new query replaces the previous objects.
            string sSQL1;
            OleDbCommand command;
            OleDbDataReader reader;

            // Each element access uses Where(...).First(), which throws when a required element is
            // absent, and Nodes().Cast<XElement>() throws if the root holds a non-element node
            // such as text or a comment. Any of these, a malformed number or a failed query ends
            // in the catch below, which reports the error and returns false with the fields only
            // partly filled.
            try
            {
                //Реквизиты блока Header
                GRBSCode = _XElementRoot.Nodes().Cast<XElement>().Where(t => t.Name.LocalName == "CODE_GRBS").First().Value;
                // The element search is repeated to reach its attributes. Attributes("CodeName")
                // yields zero or one item, so the Count check tells whether the file supplied a
                // name for this code.
                IEnumerable<XAttribute> attlist = _XElementRoot.Nodes().Cast<XElement>().Where(t => t.Name.LocalName == "CODE_GRBS").First().Attributes("CodeName");
                if (attlist.Count() > 0)
                    GRBSName = attlist.First().Value;
                if (string.IsNullOrEmpty(GRBSName))
                {
                    // Runs only when the file gave no name. The code is bound to the single ?
                    // placeholder (OleDb binds parameters by position, so the "@p1" name is not
                    // matched), and only rows marked SIGN_DELETE = 'W' qualify. With no matching
                    // row GRBSName stays an empty string.
                    sSQL1 = "Select * From KLK_GLAVA Where CODE_GLAVA = ? and SIGN_DELETE = 'W'";
                    // ExecuteReader does not open the connection itself, so
                    // Cls_Access.OleDbConnect must already be open when any reader in this class
                    // runs.
                    command = new OleDbCommand(sSQL1, Cls_Access.OleDbConnect);
                    command.Parameters.AddWithValue("@p1", GRBSCode);
                    reader = command.ExecuteReader();

                    if (reader.HasRows)
                    {
                        // HasRows guarantees at least one row, so a single Read takes the first
                        // match and ignores any further matching rows.
                        reader.Read();
                        GRBSName = reader["F_NAME_GLAVA"].ToString();
                    }
                    // The reader is closed before the next query on the same connection, because
                    // an OleDb connection serves only one open data reader at a time.
                    reader.Close();
                }


                // The date is cut by position: characters 0-3 give the year, 5-6 the month and 8-9
                // the day, so the separators at positions 4 and 7 can be any character. A value
                // shorter than ten characters or an impossible day or month makes this throw.
                string sDateTmp = _XElementRoot.Nodes().Cast<XElement>().Where(t => t.Name.LocalName == "DATE_FORM").First().Value;
                DateForm = new DateTime(int.Parse(sDateTmp.Substring(0,4)),int.Parse(sDateTmp.Substring(5,2)),int.Parse(sDateTmp.Substring(8,2)));
                // FIN_YEAR and NUM_SPR are stored as raw text; no check is made here that the year
                // is numeric.
                FinYear = _XElementRoot.Nodes().Cast<XElement>().Where(t => t.Name.LocalName == "FIN_YEAR").First().Value;
                Number = _XElementRoot.Nodes().Cast<XElement>().Where(t => t.Name.LocalName == "NUM_SPR").First().Value;
                DepCode = _XElementRoot.Nodes().Cast<XElement>().Where(t => t.Name.LocalName == "CODE_DEP").First().Value;
                IEnumerable<XAttribute> attlist2 = _XElementRoot.Nodes().Cast<XElement>().Where(t => t.Name.LocalName == "CODE_DEP").First().Attributes("CodeName");
                if (attlist2.Count() > 0)
                    DepName = attlist2.First().Value;
                // Same fallback as for the GRBS name, this time against KLK_DEP with the
                // department code; the name stays empty when no active row matches.
                if (string.IsNullOrEmpty(DepName))
                {
                    sSQL1 = "Select * From KLK_DEP Where CODE_DEP = ? and SIGN_DELETE = 'W'";
                    command = new OleDbCommand(sSQL1, Cls_Access.OleDbConnect);
                    command.Parameters.AddWithValue("@p1", DepCode);
                    reader = command.ExecuteReader();

                    if (reader.HasRows)
                    {
                        reader.Read();
                        DepName = reader["F_NAME_DEP"].ToString();
                    }
                    reader.Close();
                }

                // The change-type name falls back to KLK_VIDIZM in the same way when CODE_IZM has
                // no CodeName attribute.
                ChangeCode = _XElementRoot.Nodes().Cast<XElement>().Where(t => t.Name.LocalName == "CODE_IZM").First().Value;
                IEnumerable<XAttribute> attlist3 = _XElementRoot.Nodes().Cast<XElement>().Where(t => t.Name.LocalName == "CODE_IZM").First().Attributes("CodeName");
                if (attlist3.Count() > 0)
                    ChangeName = attlist3.First().Value;
                if (string.IsNullOrEmpty(ChangeName))
                {
                    sSQL1 = "Select * From KLK_VIDIZM Where CODE_VIDIZM = ? and SIGN_DELETE = 'W'";
                    command = new OleDbCommand(sSQL1, Cls_Access.OleDbConnect);
                    command.Parameters.AddWithValue("@p1", ChangeCode);
                    reader = command.ExecuteReader();

                    if (reader.HasRows)
                    {
                        reader.Read();
                        ChangeName = reader["F_NAME_VIDIZM"].ToString();
                    }
                    reader.Close();
                }

                // OSNOV_IZM must be present even if empty. Read never sets ReasonDate or
                // ReasonNumber, so they keep the null and empty string from Clear and add nothing
                // to the printed reason.
                ReasonText = _XElementRoot.Nodes().Cast<XElement>().Where(t => t.Name.LocalName == "OSNOV_IZM").First().Value;

                // Among the three readers only this one requires CODE_QUESTION and CODE_DOP_INF;
                // their names fall back to KLK_QUESTION and KLK_DOP_INFO.
                QuestionCode = _XElementRoot.Nodes().Cast<XElement>().Where(t => t.Name.LocalName == "CODE_QUESTION").First().Value;
                IEnumerable<XAttribute> attlist6 = _XElementRoot.Nodes().Cast<XElement>().Where(t => t.Name.LocalName == "CODE_QUESTION").First().Attributes("CodeName");
                if (attlist6.Count() > 0)
                    QuestionName = attlist6.First().Value;
                if (string.IsNullOrEmpty(QuestionName))
                {
                    sSQL1 = "Select * From KLK_QUESTION Where CODE_QUESTION = ? and SIGN_DELETE = 'W'";
                    command = new OleDbCommand(sSQL1, Cls_Access.OleDbConnect);
                    command.Parameters.AddWithValue("@p1", QuestionCode);
                    reader = command.ExecuteReader();

                    if (reader.HasRows)
                    {
                        reader.Read();
                        QuestionName = reader["F_NAME_QUESTION"].ToString();
                    }
                    reader.Close();
                }

                InfCode = _XElementRoot.Nodes().Cast<XElement>().Where(t => t.Name.LocalName == "CODE_DOP_INF").First().Value;
                IEnumerable<XAttribute> attlist7 = _XElementRoot.Nodes().Cast<XElement>().Where(t => t.Name.LocalName == "CODE_DOP_INF").First().Attributes("CodeName");
                if (attlist7.Count() > 0)
                    InfName = attlist7.First().Value;
                if (string.IsNullOrEmpty(InfName))
                {
                    sSQL1 = "Select * From KLK_DOP_INFO Where CODE_DOP_INFO = ? and SIGN_DELETE = 'W'";
                    command = new OleDbCommand(sSQL1, Cls_Access.OleDbConnect);
                    command.Parameters.AddWithValue("@p1", InfCode);
                    reader = command.ExecuteReader();

                    if (reader.HasRows)
                    {
                        reader.Read();
                        InfName = reader["F_NAME_DOP_INFO"].ToString();
                    }
                    reader.Close();
                }

                // KONTR_SUM is stored as read. The number printed on reports is recomputed by
                // MakeControlNumber from the parsed fields, not taken from this value.
                CtrlSum = _XElementRoot.Nodes().Cast<XElement>().Where(t => t.Name.LocalName == "KONTR_SUM").First().Value;

                // Sections are direct children named RAZDEL whose IDRAZDEL is "1"; only the first
                // such element is used. A RAZDEL without an IDRAZDEL attribute makes Attribute
                // return null and the .Value access throw, which fails the whole read.
                IEnumerable<XElement> XELevel1 = _XElementRoot.Elements().Where(t => t.Name.LocalName == "RAZDEL").Where(t => t.Attribute("IDRAZDEL").Value == "1");

                if (XELevel1.Count() > 0)
                {
                    // Each STR child becomes one Data row. Rows are not merged here; rows sharing
                    // the same codes are summed later by the print methods.
                    IEnumerable<XElement> Elem = XELevel1.First().Elements().Where(t => t.Name.LocalName == "STR");

                    // STR elements are taken in document order, which is the order rows enter
                    // DataPart1 and later the order MakeControlNumber strings them together.
                    foreach (XElement f in Elem)
                    {
                        Data Item = new Data(); 

                        Item.GRBSCode = GRBSCode;
                        // RAZDELCode joins CODE_RD and CODE_PRD, e.g. "01" and "02" give "0102".
                        // Print later splits it with Substring(0, 2) and Substring(2, 2), so both
                        // parts need to be two characters long for the split to line up and not
                        // throw.
                        Item.RAZDELCode = f.Nodes().Cast<XElement>().Where(t => t.Name.LocalName == "CODE_RD").First().Value +
                            f.Nodes().Cast<XElement>().Where(t => t.Name.LocalName == "CODE_PRD").First().Value;
                        Item.STATIACode = f.Nodes().Cast<XElement>().Where(t => t.Name.LocalName == "CODE_CS").First().Value;
                        Item.VIDCode = f.Nodes().Cast<XElement>().Where(t => t.Name.LocalName == "CODE_VR").First().Value;

                        // Only the VR name is kept from the file for part 1 rows; the print
                        // methods look every name up again in the dictionary tables.
                        IEnumerable<XAttribute> attlist4 = f.Nodes().Cast<XElement>().Where(t => t.Name.LocalName == "CODE_VR").First().Attributes("CodeName");
                        if (attlist4.Count() > 0)
                            Item.VIDName = attlist4.First().Value;

                        // Each sum goes through Cls_Fun.RpSep, then decimal.Parse with the current
                        // culture, and is divided by 10: "12345" becomes 1234.5. MakeControlNumber
                        // multiplies by 10 again to get back the integer form found in the file.
                        Item.SUM_YEAR1 = decimal.Parse(Cls_Fun.RpSep(f.Nodes().Cast<XElement>().Where(t => t.Name.LocalName == "SUM_GOD").First().Value)) / 10;
                        Item.SUM_YEAR2 = decimal.Parse(Cls_Fun.RpSep(f.Nodes().Cast<XElement>().Where(t => t.Name.LocalName == "SUM_GOD1").First().Value)) / 10;
                        Item.SUM_YEAR3 = decimal.Parse(Cls_Fun.RpSep(f.Nodes().Cast<XElement>().Where(t => t.Name.LocalName == "SUM_GOD2").First().Value)) / 10;

                        DataPart1.Add(Item);

                    }
                }


                // Part 2 rows carry the same four codes as part 1 plus CODE_KOSGU; the CodeName
                // attribute kept here is the KOSGU one, not the VR one.
                IEnumerable<XElement> XELevel2 = _XElementRoot.Elements().Where(t => t.Name.LocalName == "RAZDEL").Where(t => t.Attribute("IDRAZDEL").Value == "2");

                if (XELevel2.Count() > 0)
                {
                    // Only the direct STR children of the first IDRAZDEL "2" section are read; a
                    // second section with the same number is ignored.
                    IEnumerable<XElement> Elem = XELevel2.First().Elements().Where(t => t.Name.LocalName == "STR");

                    foreach (XElement f in Elem)
                    {

                        Data Item = new Data();
                        Item.GRBSCode = GRBSCode;
                        Item.RAZDELCode = f.Nodes().Cast<XElement>().Where(t => t.Name.LocalName == "CODE_RD").First().Value +
                            f.Nodes().Cast<XElement>().Where(t => t.Name.LocalName == "CODE_PRD").First().Value;
                        Item.STATIACode = f.Nodes().Cast<XElement>().Where(t => t.Name.LocalName == "CODE_CS").First().Value;
                        Item.VIDCode = f.Nodes().Cast<XElement>().Where(t => t.Name.LocalName == "CODE_VR").First().Value;
                        // CODE_KOSGU is required on every part 2 row; Print and PrintUVDM use it
                        // as the start of the walk up the SPR_KOSGU hierarchy.
                        Item.KOSGUCode = f.Nodes().Cast<XElement>().Where(t => t.Name.LocalName == "CODE_KOSGU").First().Value;

                        IEnumerable<XAttribute> attlist4 = f.Nodes().Cast<XElement>().Where(t => t.Name.LocalName == "CODE_KOSGU").First().Attributes("CodeName");
                        if (attlist4.Count() > 0)
                            Item.KOSGUName = attlist4.First().Value;

                        Item.SUM_YEAR1 = decimal.Parse(Cls_Fun.RpSep(f.Nodes().Cast<XElement>().Where(t => t.Name.LocalName == "SUM_GOD").First().Value)) / 10;
                        Item.SUM_YEAR2 = decimal.Parse(Cls_Fun.RpSep(f.Nodes().Cast<XElement>().Where(t => t.Name.LocalName == "SUM_GOD1").First().Value)) / 10;
                        Item.SUM_YEAR3 = decimal.Parse(Cls_Fun.RpSep(f.Nodes().Cast<XElement>().Where(t => t.Name.LocalName == "SUM_GOD2").First().Value)) / 10;

                        DataPart2.Add(Item);

                    }
                }



                // Part 3 rows use CODE_IST as their only code, stored in RAZDELCode, with its
                // optional CodeName in RAZDELName. GRBSCode is copied but the section, article,
                // type and KOSGU codes stay unset.
                IEnumerable<XElement> XELevel3 = _XElementRoot.Elements().Where(t => t.Name.LocalName == "RAZDEL").Where(t => t.Attribute("IDRAZDEL").Value == "3");
                
                if (XELevel3.Count() > 0)
                {
                    IEnumerable<XElement> Elem = XELevel3.First().Elements().Where(t => t.Name.LocalName == "STR");

                    foreach (XElement f in Elem)
                    {

                        Data Item = new Data();

                        Item.GRBSCode = GRBSCode;
                        Item.RAZDELCode = f.Nodes().Cast<XElement>().Where(t => t.Name.LocalName == "CODE_IST").First().Value;
                        IEnumerable<XAttribute> attlist4 = f.Nodes().Cast<XElement>().Where(t => t.Name.LocalName == "CODE_IST").First().Attributes("CodeName");
                        if (attlist4.Count() > 0)
                            Item.RAZDELName = attlist4.First().Value;

                        Item.SUM_YEAR1 = decimal.Parse(Cls_Fun.RpSep(f.Nodes().Cast<XElement>().Where(t => t.Name.LocalName == "SUM_GOD").First().Value)) / 10;
                        Item.SUM_YEAR2 = decimal.Parse(Cls_Fun.RpSep(f.Nodes().Cast<XElement>().Where(t => t.Name.LocalName == "SUM_GOD1").First().Value)) / 10;
                        Item.SUM_YEAR3 = decimal.Parse(Cls_Fun.RpSep(f.Nodes().Cast<XElement>().Where(t => t.Name.LocalName == "SUM_GOD2").First().Value)) / 10;

                        DataPart3.Add(Item);

                    }
                }

                // Reaching here means every required element parsed. A file with no RAZDEL
                // sections still returns true, with all three lists empty.
                return true;
            }
            catch (Exception ec)
            {
                // The exception text is shown to the user; the caller learns of the failure only
                // through the false return, and fields read before the failure keep their values.
                MessageBox.Show("Невозможно отобразить документ.\n" + ec.Message, "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }
        }

        /// <summary>
        /// Parses a document whose number is in NUM_UVDM. The header and all three RAZDEL sections
        /// are read exactly as in Read, but CODE_QUESTION and CODE_DOP_INF are not read, so
        /// QuestionCode, QuestionName, InfCode and InfName keep the empty strings from Clear.
        /// </summary>
        public static Boolean ReadUVDM(XElement _XElementRoot)
        {
            Clear();

            string sSQL1;
            OleDbCommand command;
            OleDbDataReader reader;

            // As in Read, a missing required element, a non-element child node, a bad date or
            // number or a failed query throws and is turned into a message and a false return.
            try
            {
                //Реквизиты блока Header
                GRBSCode = _XElementRoot.Nodes().Cast<XElement>().Where(t => t.Name.LocalName == "CODE_GRBS").First().Value;
                IEnumerable<XAttribute> attlist = _XElementRoot.Nodes().Cast<XElement>().Where(t => t.Name.LocalName == "CODE_GRBS").First().Attributes("CodeName");
                if (attlist.Count() > 0)
                    GRBSName = attlist.First().Value;
                if (string.IsNullOrEmpty(GRBSName))
                {
                    sSQL1 = "Select * From KLK_GLAVA Where CODE_GLAVA = ? and SIGN_DELETE = 'W'";
                    command = new OleDbCommand(sSQL1, Cls_Access.OleDbConnect);
                    command.Parameters.AddWithValue("@p1", GRBSCode);
                    reader = command.ExecuteReader();

                    if (reader.HasRows)
                    {
                        reader.Read();
                        GRBSName = reader["F_NAME_GLAVA"].ToString();
                    }
                    reader.Close();
                }


                string sDateTmp = _XElementRoot.Nodes().Cast<XElement>().Where(t => t.Name.LocalName == "DATE_FORM").First().Value;
                DateForm = new DateTime(int.Parse(sDateTmp.Substring(0, 4)), int.Parse(sDateTmp.Substring(5, 2)), int.Parse(sDateTmp.Substring(8, 2)));
                FinYear = _XElementRoot.Nodes().Cast<XElement>().Where(t => t.Name.LocalName == "FIN_YEAR").First().Value;
                // The only header difference from Read: the document number comes from NUM_UVDM
                // instead of NUM_SPR.
                Number = _XElementRoot.Nodes().Cast<XElement>().Where(t => t.Name.LocalName == "NUM_UVDM").First().Value;
                DepCode = _XElementRoot.Nodes().Cast<XElement>().Where(t => t.Name.LocalName == "CODE_DEP").First().Value;
                IEnumerable<XAttribute> attlist2 = _XElementRoot.Nodes().Cast<XElement>().Where(t => t.Name.LocalName == "CODE_DEP").First().Attributes("CodeName");
                if (attlist2.Count() > 0)
                    DepName = attlist2.First().Value;
                if (string.IsNullOrEmpty(DepName))
                {
                    sSQL1 = "Select * From KLK_DEP Where CODE_DEP = ? and SIGN_DELETE = 'W'";
                    command = new OleDbCommand(sSQL1, Cls_Access.OleDbConnect);
                    command.Parameters.AddWithValue("@p1", DepCode);
                    reader = command.ExecuteReader();

                    if (reader.HasRows)
                    {
                        reader.Read();
                        DepName = reader["F_NAME_DEP"].ToString();
                    }
                    reader.Close();
                }

                ChangeCode = _XElementRoot.Nodes().Cast<XElement>().Where(t => t.Name.LocalName == "CODE_IZM").First().Value;
                IEnumerable<XAttribute> attlist3 = _XElementRoot.Nodes().Cast<XElement>().Where(t => t.Name.LocalName == "CODE_IZM").First().Attributes("CodeName");
                if (attlist3.Count() > 0)
                    ChangeName = attlist3.First().Value;
                if (string.IsNullOrEmpty(ChangeName))
                {
                    sSQL1 = "Select * From KLK_VIDIZM Where CODE_VIDIZM = ? and SIGN_DELETE = 'W'";
                    command = new OleDbCommand(sSQL1, Cls_Access.OleDbConnect);
                    command.Parameters.AddWithValue("@p1", ChangeCode);
                    reader = command.ExecuteReader();

                    if (reader.HasRows)
                    {
                        reader.Read();
                        ChangeName = reader["F_NAME_VIDIZM"].ToString();
                    }
                    reader.Close();
                }

                // No CODE_QUESTION or CODE_DOP_INF element is required here, so documents without
                // them still load.
                ReasonText = _XElementRoot.Nodes().Cast<XElement>().Where(t => t.Name.LocalName == "OSNOV_IZM").First().Value;

                CtrlSum = _XElementRoot.Nodes().Cast<XElement>().Where(t => t.Name.LocalName == "KONTR_SUM").First().Value;

                // Section parsing matches Read: IDRAZDEL "1", "2" and "3" fill DataPart1,
                // DataPart2 and DataPart3, each sum divided by 10, and only the first section with
                // each number is used.
                IEnumerable<XElement> XELevel1 = _XElementRoot.Elements().Where(t => t.Name.LocalName == "RAZDEL").Where(t => t.Attribute("IDRAZDEL").Value == "1");

                if (XELevel1.Count() > 0)
                {
                    IEnumerable<XElement> Elem = XELevel1.First().Elements().Where(t => t.Name.LocalName == "STR");

                    foreach (XElement f in Elem)
                    {
                        Data Item = new Data();

                        Item.GRBSCode = GRBSCode;
                        Item.RAZDELCode = f.Nodes().Cast<XElement>().Where(t => t.Name.LocalName == "CODE_RD").First().Value +
                            f.Nodes().Cast<XElement>().Where(t => t.Name.LocalName == "CODE_PRD").First().Value;
                        Item.STATIACode = f.Nodes().Cast<XElement>().Where(t => t.Name.LocalName == "CODE_CS").First().Value;
                        Item.VIDCode = f.Nodes().Cast<XElement>().Where(t => t.Name.LocalName == "CODE_VR").First().Value;

                        IEnumerable<XAttribute> attlist4 = f.Nodes().Cast<XElement>().Where(t => t.Name.LocalName == "CODE_VR").First().Attributes("CodeName");
                        if (attlist4.Count() > 0)
                            Item.VIDName = attlist4.First().Value;

                        Item.SUM_YEAR1 = decimal.Parse(Cls_Fun.RpSep(f.Nodes().Cast<XElement>().Where(t => t.Name.LocalName == "SUM_GOD").First().Value)) / 10;
                        Item.SUM_YEAR2 = decimal.Parse(Cls_Fun.RpSep(f.Nodes().Cast<XElement>().Where(t => t.Name.LocalName == "SUM_GOD1").First().Value)) / 10;
                        Item.SUM_YEAR3 = decimal.Parse(Cls_Fun.RpSep(f.Nodes().Cast<XElement>().Where(t => t.Name.LocalName == "SUM_GOD2").First().Value)) / 10;

                        DataPart1.Add(Item);

                    }
                }


                IEnumerable<XElement> XELevel2 = _XElementRoot.Elements().Where(t => t.Name.LocalName == "RAZDEL").Where(t => t.Attribute("IDRAZDEL").Value == "2");

                if (XELevel2.Count() > 0)
                {
                    IEnumerable<XElement> Elem = XELevel2.First().Elements().Where(t => t.Name.LocalName == "STR");

                    foreach (XElement f in Elem)
                    {
                        Data Item = new Data();

                        Item.GRBSCode = GRBSCode;
                        Item.RAZDELCode = f.Nodes().Cast<XElement>().Where(t => t.Name.LocalName == "CODE_RD").First().Value +
                            f.Nodes().Cast<XElement>().Where(t => t.Name.LocalName == "CODE_PRD").First().Value;
                        Item.STATIACode = f.Nodes().Cast<XElement>().Where(t => t.Name.LocalName == "CODE_CS").First().Value;
                        Item.VIDCode = f.Nodes().Cast<XElement>().Where(t => t.Name.LocalName == "CODE_VR").First().Value;
                        Item.KOSGUCode = f.Nodes().Cast<XElement>().Where(t => t.Name.LocalName == "CODE_KOSGU").First().Value;

                        IEnumerable<XAttribute> attlist4 = f.Nodes().Cast<XElement>().Where(t => t.Name.LocalName == "CODE_KOSGU").First().Attributes("CodeName");
                        if (attlist4.Count() > 0)
                            Item.KOSGUName = attlist4.First().Value;

                        Item.SUM_YEAR1 = decimal.Parse(Cls_Fun.RpSep(f.Nodes().Cast<XElement>().Where(t => t.Name.LocalName == "SUM_GOD").First().Value)) / 10;
                        Item.SUM_YEAR2 = decimal.Parse(Cls_Fun.RpSep(f.Nodes().Cast<XElement>().Where(t => t.Name.LocalName == "SUM_GOD1").First().Value)) / 10;
                        Item.SUM_YEAR3 = decimal.Parse(Cls_Fun.RpSep(f.Nodes().Cast<XElement>().Where(t => t.Name.LocalName == "SUM_GOD2").First().Value)) / 10;

                        DataPart2.Add(Item);

                    }
                }



                IEnumerable<XElement> XELevel3 = _XElementRoot.Elements().Where(t => t.Name.LocalName == "RAZDEL").Where(t => t.Attribute("IDRAZDEL").Value == "3");

                if (XELevel3.Count() > 0)
                {
                    IEnumerable<XElement> Elem = XELevel3.First().Elements().Where(t => t.Name.LocalName == "STR");

                    foreach (XElement f in Elem)
                    {
                        Data Item = new Data();

                        Item.GRBSCode = GRBSCode;
                        Item.RAZDELCode = f.Nodes().Cast<XElement>().Where(t => t.Name.LocalName == "CODE_IST").First().Value;
                        IEnumerable<XAttribute> attlist4 = f.Nodes().Cast<XElement>().Where(t => t.Name.LocalName == "CODE_IST").First().Attributes("CodeName");
                        if (attlist4.Count() > 0)
                            Item.RAZDELName = attlist4.First().Value;

                        Item.SUM_YEAR1 = decimal.Parse(Cls_Fun.RpSep(f.Nodes().Cast<XElement>().Where(t => t.Name.LocalName == "SUM_GOD").First().Value)) / 10;
                        Item.SUM_YEAR2 = decimal.Parse(Cls_Fun.RpSep(f.Nodes().Cast<XElement>().Where(t => t.Name.LocalName == "SUM_GOD1").First().Value)) / 10;
                        Item.SUM_YEAR3 = decimal.Parse(Cls_Fun.RpSep(f.Nodes().Cast<XElement>().Where(t => t.Name.LocalName == "SUM_GOD2").First().Value)) / 10;

                        DataPart3.Add(Item);

                    }
                }

                return true;
            }
            catch (Exception ec)
            {
                MessageBox.Show("Невозможно отобразить документ.\n" + ec.Message, "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }
        }

        /// <summary>
        /// Reads a document whose header holds SBP, programme and classification codes. Names come
        /// only from Cls_Fun.GetNameItem, never from CodeName attributes. IDRAZDEL "1" fills
        /// DataPart1 with KOSGU rows and IDRAZDEL "2" fills DataPart2 with CODE_IST rows; DataPart3
        /// stays empty and there is no third section.
        /// </summary>
        public static Boolean ReadPril14(XElement _XElementRoot)
        {
            Clear();

            try
            {
                //Реквизиты блока Header
                SBPCode = _XElementRoot.Nodes().Cast<XElement>().Where(t => t.Name.LocalName == "CODE_SBP").First().Value;
                // GetNameItem runs unconditionally for the SBP, GRBS, DEP and IZM codes, but only
                // for non-empty codes further down. Every element here must exist even when empty,
                // because First throws on a missing one.
                SBPSName = Cls_Fun.GetNameItem(Cls_Fun.Codes.SBP, SBPCode);

                GRBSCode = _XElementRoot.Nodes().Cast<XElement>().Where(t => t.Name.LocalName == "CODE_GRBS").First().Value;
                GRBSName = Cls_Fun.GetNameItem(Cls_Fun.Codes.GRBS, GRBSCode);

                string sDateTmp = _XElementRoot.Nodes().Cast<XElement>().Where(t => t.Name.LocalName == "DATE_FORM").First().Value;
                DateForm = new DateTime(int.Parse(sDateTmp.Substring(0, 4)), int.Parse(sDateTmp.Substring(5, 2)), int.Parse(sDateTmp.Substring(8, 2)));

                FinYear = _XElementRoot.Nodes().Cast<XElement>().Where(t => t.Name.LocalName == "FIN_YEAR").First().Value;

                DepCode = _XElementRoot.Nodes().Cast<XElement>().Where(t => t.Name.LocalName == "CODE_DEP").First().Value;
                DepName = Cls_Fun.GetNameItem(Cls_Fun.Codes.DEP, DepCode);

                ChangeCode = _XElementRoot.Nodes().Cast<XElement>().Where(t => t.Name.LocalName == "CODE_IZM").First().Value;
                ChangeName = Cls_Fun.GetNameItem(Cls_Fun.Codes.IZM, ChangeCode);

                ReasonText = _XElementRoot.Nodes().Cast<XElement>().Where(t => t.Name.LocalName == "OSNOV_IZM").First().Value;
                // DATE_OSNOV_IZM may be blank, in which case ReasonDate keeps the null from Clear.
                // A non-blank value is cut at fixed positions like DATE_FORM and must therefore be
                // at least ten characters.
                string sTemp = _XElementRoot.Nodes().Cast<XElement>().Where(t => t.Name.LocalName == "DATE_OSNOV_IZM").First().Value;
                if (sTemp.Trim() != "") 
                    ReasonDate = new DateTime(int.Parse(sTemp.Substring(0,4)),int.Parse(sTemp.Substring(5,2)),int.Parse(sTemp.Substring(8,2)));
                // NUM_OSNOV_IZM must be present but may be empty; the print methods append it only
                // when its trimmed value is not empty.
                ReasonNumber = _XElementRoot.Nodes().Cast<XElement>().Where(t => t.Name.LocalName == "NUM_OSNOV_IZM").First().Value;

                // CODE_GP, CODE_NP and the classification codes must be present but may be empty;
                // an empty code skips the lookup and leaves its name as the empty string set by
                // Clear.
                GPRGCode = _XElementRoot.Nodes().Cast<XElement>().Where(t => t.Name.LocalName == "CODE_GP").First().Value;
                if (!string.IsNullOrEmpty(GPRGCode))
                    GPRGSName = Cls_Fun.GetNameItem(Cls_Fun.Codes.GPRG, GPRGCode);

                // The lookup prefixes the code with "20", so a CODE_NP of "05" is looked up as
                // "2005"; QuestionCode itself keeps the raw value from the file.
                QuestionCode = _XElementRoot.Nodes().Cast<XElement>().Where(t => t.Name.LocalName == "CODE_NP").First().Value;
                if (!string.IsNullOrEmpty(QuestionCode))
                    QuestionName = Cls_Fun.GetNameItem(Cls_Fun.Codes.QUEST, "20" + QuestionCode);

                // The section name is looked up with the two-digit code padded by "00" and the
                // subsection name with section and subsection joined, e.g. RD "01" and PRD "02"
                // give the keys "0100" and "0102". An empty RDCode with a non-empty PRCode looks
                // up PRCode alone.
                RDCode = _XElementRoot.Nodes().Cast<XElement>().Where(t => t.Name.LocalName == "CODE_RD").First().Value;
                if (!string.IsNullOrEmpty(RDCode))
                    RDName = Cls_Fun.GetNameItem(Cls_Fun.Codes.RD, RDCode + "00");

                PRCode = _XElementRoot.Nodes().Cast<XElement>().Where(t => t.Name.LocalName == "CODE_PRD").First().Value;
                if (!string.IsNullOrEmpty(PRCode))
                    PRName = Cls_Fun.GetNameItem(Cls_Fun.Codes.PR, RDCode + PRCode);

                CSCode = _XElementRoot.Nodes().Cast<XElement>().Where(t => t.Name.LocalName == "CODE_CS").First().Value;
                if (!string.IsNullOrEmpty(CSCode))
                    CSName = Cls_Fun.GetNameItem(Cls_Fun.Codes.CS, CSCode);

                VRCode = _XElementRoot.Nodes().Cast<XElement>().Where(t => t.Name.LocalName == "CODE_VR").First().Value;
                if (!string.IsNullOrEmpty(VRCode))
                    VRName = Cls_Fun.GetNameItem(Cls_Fun.Codes.VR, VRCode);

                CtrlSum = _XElementRoot.Nodes().Cast<XElement>().Where(t => t.Name.LocalName == "KONTR_SUM").First().Value;

                // Part 1 rows carry only a KOSGU code and three sums; unlike part 2 they do not
                // copy GRBSCode.
                IEnumerable<XElement> XELevel1 = _XElementRoot.Elements().Where(t => t.Name.LocalName == "RAZDEL").Where(t => t.Attribute("IDRAZDEL").Value == "1");
                if (XELevel1.Count() > 0)
                {
                    // Sums follow the same RpSep, parse and divide-by-10 path as in Read.
                    IEnumerable<XElement> Elem = XELevel1.First().Elements().Where(t => t.Name.LocalName == "STR");

                    foreach (XElement f in Elem)
                    {
                        Data Item = new Data();
                        Item.KOSGUCode = f.Nodes().Cast<XElement>().Where(t => t.Name.LocalName == "CODE_KOSGU").First().Value;
                        Item.SUM_YEAR1 = decimal.Parse(Cls_Fun.RpSep(f.Nodes().Cast<XElement>().Where(t => t.Name.LocalName == "SUM_GOD").First().Value)) / 10;
                        Item.SUM_YEAR2 = decimal.Parse(Cls_Fun.RpSep(f.Nodes().Cast<XElement>().Where(t => t.Name.LocalName == "SUM_GOD1").First().Value)) / 10;
                        Item.SUM_YEAR3 = decimal.Parse(Cls_Fun.RpSep(f.Nodes().Cast<XElement>().Where(t => t.Name.LocalName == "SUM_GOD2").First().Value)) / 10;
                        DataPart1.Add(Item);
                    }
                }

                // Part 2 rows put CODE_IST into RAZDELCode, the same slot Read uses for part 3,
                // which lets PrintPril14 reuse the same SPR_IST parent walk.
                IEnumerable<XElement> XELevel2 = _XElementRoot.Elements().Where(t => t.Name.LocalName == "RAZDEL").Where(t => t.Attribute("IDRAZDEL").Value == "2");

                if (XELevel2.Count() > 0)
                {
                    IEnumerable<XElement> Elem = XELevel2.First().Elements().Where(t => t.Name.LocalName == "STR");

                    foreach (XElement f in Elem)
                    {
                        Data Item = new Data();
                        Item.GRBSCode = GRBSCode;
                        Item.RAZDELCode = f.Nodes().Cast<XElement>().Where(t => t.Name.LocalName == "CODE_IST").First().Value;
                        Item.SUM_YEAR1 = decimal.Parse(Cls_Fun.RpSep(f.Nodes().Cast<XElement>().Where(t => t.Name.LocalName == "SUM_GOD").First().Value)) / 10;
                        Item.SUM_YEAR2 = decimal.Parse(Cls_Fun.RpSep(f.Nodes().Cast<XElement>().Where(t => t.Name.LocalName == "SUM_GOD1").First().Value)) / 10;
                        Item.SUM_YEAR3 = decimal.Parse(Cls_Fun.RpSep(f.Nodes().Cast<XElement>().Where(t => t.Name.LocalName == "SUM_GOD2").First().Value)) / 10;
                        DataPart2.Add(Item);
                    }
                }
            }
            catch
            {
                // The bare catch drops the exception details; the user sees a fixed message, the
                // method returns false, and fields read before the failure remain set.
                System.Windows.Forms.MessageBox.Show("Невозможно отобразить документ.", "Внимание!", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Стирание старых реквизитов свидетельства и создание новых переменных.
        /// </summary>
        private static void Clear()
        {
            // Every field is reset, including those a given reader does not touch, so values from
            // a previously loaded document cannot carry into the next one.
            SBPCode = "";
            SBPSName = "";
            GPRGCode = "";
            GPRGSName = "";
            RDCode = "";
            RDName = "";
            PRCode = "";
            PRName = "";
            CSCode = "";
            CSName = "";
            VRCode = "";
            VRName = "";
            GRBSCode = "";
            GRBSName = "";
            // DateForm has no empty value, so it is reset to the current time; every reader
            // overwrites it from DATE_FORM.
            DateForm = DateTime.Now;
            FinYear = "";
            Number = "";
            DepCode = "";
            DepName = "";
            ChangeCode = "";
            ChangeName = "";
            ReasonText = "";
            // Null is the "no reason date" marker that the print methods and MakeControlNumber
            // test for.
            ReasonDate = null;
            ReasonNumber = "";

            QuestionCode = "";
            QuestionName = "";
            InfCode = "";
            InfName = "";

            CtrlNumber = "";
            CtrlSum = "";

            ExecutorPost = "";
            ExecutorName = "";
            ExecutorPhone = "";

            // The lists are replaced rather than cleared, so a caller still holding an old list
            // keeps its rows. Print and PrintUVDM read Count on all three lists without a null
            // check, so Clear must have run before any print.
            DataPart1 = new List<Data>();
            DataPart2 = new List<Data>();
            DataPart3 = new List<Data>();
        }

        /// <summary>
        /// Печать свидетельства
        /// </summary>
        /// <param name="_Packet"></param>
        public static void Print(objPacket _Packet)
        {
            #region Data to print
            
            //Тип подраздела
            int iTypeSP = 0;

            //Раздел 1
            System.Data.DataTable dtPart1 = new System.Data.DataTable("BA");
            // BA table for part 1: one row per distinct level of the code path, namely a grand
            // total, then section, subsection, article and type rows, each with summed values and
            // a dictionary name.
            dtPart1.Columns.Add(new System.Data.DataColumn("NAME"));
            dtPart1.Columns.Add(new System.Data.DataColumn("CODE_RAZDEL"));
            dtPart1.Columns.Add(new System.Data.DataColumn("CODE_PODRAZDEL"));
            dtPart1.Columns.Add(new System.Data.DataColumn("CODE_STATIA"));
            dtPart1.Columns.Add(new System.Data.DataColumn("CODE_VID"));
            dtPart1.Columns.Add(new System.Data.DataColumn("SUM_YEAR1"));
            dtPart1.Columns.Add(new System.Data.DataColumn("SUM_YEAR2"));
            dtPart1.Columns.Add(new System.Data.DataColumn("SUM_YEAR3"));

            // dsPrint gathers one DataPrint per distinct level key. Each Data row adds its sums to
            // every level it belongs to, so every parent row ends up equal to the sum of the Data
            // rows beneath it.
            List<DataPrint> dsPrint = new List<DataPrint>();

            DataPrint CurrentItem;

            #region DataPart1

            // iTypeSP records the last non-empty part: parts 2 and 3 below overwrite it, so when
            // several parts have rows the template for the highest one is chosen.
            if (DataPart1.Count > 0)
            {
                iTypeSP = 1;

                foreach (Data c in DataPart1)
                {
                    //Раздел
                    int iFind = dsPrint.FindIndex(delegate(DataPrint c1) { return c1.CODE_RAZDEL == "00"; });
                    // The grand-total row is keyed by CODE_RAZDEL "00" alone; the first Data row
                    // creates it with an empty name and every later row adds to it.
                    if (iFind != -1)
                    {
                        dsPrint[iFind].SUM_YEAR1 += c.SUM_YEAR1;
                        dsPrint[iFind].SUM_YEAR2 += c.SUM_YEAR2;
                        dsPrint[iFind].SUM_YEAR3 += c.SUM_YEAR3;
                    }
                    else
                    {
                        CurrentItem = new DataPrint();
                        CurrentItem.CODE_RAZDEL = "00";
                        CurrentItem.CODE_PODRAZDEL="";
                        CurrentItem.CODE_STATIA="";
                        CurrentItem.CODE_VID="";
                        CurrentItem.NAME="";
                        CurrentItem.SUM_YEAR1 = c.SUM_YEAR1;
                        CurrentItem.SUM_YEAR2 = c.SUM_YEAR2;
                        CurrentItem.SUM_YEAR3 = c.SUM_YEAR3;
                        dsPrint.Add(CurrentItem);
                    }

                    //Раздел
                    iFind = dsPrint.FindIndex(delegate(DataPrint c1) { return c1.CODE_RAZDEL == c.RAZDELCode.Substring(0, 2); });
                    // This lookup compares only CODE_RAZDEL, which the subsection, article and
                    // type rows of the same section share. It still hits the section row because
                    // FindIndex returns the first match and the section row is always added before
                    // any deeper row with that prefix; the same ordering makes the subsection and
                    // article lookups below find the coarser row first.
                    if (iFind != -1)
                    {
                        dsPrint[iFind].SUM_YEAR1 += c.SUM_YEAR1;
                        dsPrint[iFind].SUM_YEAR2 += c.SUM_YEAR2;
                        dsPrint[iFind].SUM_YEAR3 += c.SUM_YEAR3;
                    }
                    else
                    {
                        CurrentItem = new DataPrint();
                        CurrentItem.CODE_RAZDEL = c.RAZDELCode.Substring(0, 2);
                        CurrentItem.CODE_PODRAZDEL = "";
                        CurrentItem.CODE_STATIA = "";
                        CurrentItem.CODE_VID = "";
                        
                        #region NAME

                        // Section names are stored under a four-character code, so the two-digit
                        // section is padded with "00": "0102" is looked up as "0100". The while
                        // loop keeps the last name if several rows match.
                        string sSQL1 = "SELECT F_NAME_RAZDEL FROM KLK_RAZDEL WHERE CODE_RAZDEL = ? and KLK_RAZDEL.SIGN_DELETE = 'W'";
                        OleDbCommand command = new OleDbCommand(sSQL1, Cls_Access.OleDbConnect);
                        command.Parameters.AddWithValue("@p1", c.RAZDELCode.Substring(0, 2) + "00");
                        OleDbDataReader reader = command.ExecuteReader();

                        // With no active KLK_RAZDEL entry the row keeps an empty name but still
                        // carries its sums, so it is printed without a label.
                        if (reader.HasRows)
                            while (reader.Read())
                            {
                                CurrentItem.NAME = reader["F_NAME_RAZDEL"].ToString();
                            }
                        else { CurrentItem.NAME = ""; }
                        reader.Close();

                        #endregion

                        CurrentItem.SUM_YEAR1 = c.SUM_YEAR1;
                        CurrentItem.SUM_YEAR2 = c.SUM_YEAR2;
                        CurrentItem.SUM_YEAR3 = c.SUM_YEAR3;
                        dsPrint.Add(CurrentItem);
                    }

                    //Подраздел
                    iFind = dsPrint.FindIndex(delegate(DataPrint c1) { return c1.CODE_RAZDEL + c1.CODE_PODRAZDEL == c.RAZDELCode; });
                    // Subsection rows are keyed by section plus subsection matching the whole
                    // RAZDELCode, e.g. "01" + "02" equals "0102".
                    if (iFind != -1)
                    {
                        dsPrint[iFind].SUM_YEAR1 += c.SUM_YEAR1;
                        dsPrint[iFind].SUM_YEAR2 += c.SUM_YEAR2;
                        dsPrint[iFind].SUM_YEAR3 += c.SUM_YEAR3;
                    }
                    else
                    {
                        CurrentItem = new DataPrint();
                        CurrentItem.CODE_RAZDEL = c.RAZDELCode.Substring(0, 2);
                        CurrentItem.CODE_PODRAZDEL = c.RAZDELCode.Substring(2, 2);
                        CurrentItem.CODE_STATIA = "";
                        CurrentItem.CODE_VID = "";

                        #region NAME

                        // The subsection name is looked up in the same KLK_RAZDEL table, using the
                        // full four-character RAZDELCode.
                        string sSQL1 = "SELECT F_NAME_RAZDEL FROM KLK_RAZDEL WHERE CODE_RAZDEL = ? and KLK_RAZDEL.SIGN_DELETE = 'W'";
                        OleDbCommand command = new OleDbCommand(sSQL1, Cls_Access.OleDbConnect);
                        command.Parameters.AddWithValue("@p1", c.RAZDELCode);
                        OleDbDataReader reader = command.ExecuteReader();

                        if (reader.HasRows)
                            while (reader.Read())
                            {
                                CurrentItem.NAME = reader["F_NAME_RAZDEL"].ToString();
                            }
                        else { CurrentItem.NAME = ""; }
                        reader.Close();

                        #endregion

                        CurrentItem.SUM_YEAR1 = c.SUM_YEAR1;
                        CurrentItem.SUM_YEAR2 = c.SUM_YEAR2;
                        CurrentItem.SUM_YEAR3 = c.SUM_YEAR3;
                        dsPrint.Add(CurrentItem);
                    }

                    //Статья
                    iFind = dsPrint.FindIndex(delegate(DataPrint c1) { return c1.CODE_RAZDEL + c1.CODE_PODRAZDEL == c.RAZDELCode && c1.CODE_STATIA == c.STATIACode; });
                    // Article rows add CODE_STATIA to the key and the type rows below add CODE_VID
                    // as well; each level reads its name from its own dictionary table.
                    if (iFind != -1)
                    {
                        dsPrint[iFind].SUM_YEAR1 += c.SUM_YEAR1;
                        dsPrint[iFind].SUM_YEAR2 += c.SUM_YEAR2;
                        dsPrint[iFind].SUM_YEAR3 += c.SUM_YEAR3;
                    }
                    else
                    {
                        CurrentItem = new DataPrint();
                        CurrentItem.CODE_RAZDEL = c.RAZDELCode.Substring(0, 2);
                        CurrentItem.CODE_PODRAZDEL = c.RAZDELCode.Substring(2, 2);
                        CurrentItem.CODE_STATIA = c.STATIACode;
                        CurrentItem.CODE_VID = "";

                        #region NAME

                        string sSQL1 = "SELECT F_NAME_STATIA FROM KLK_STATIA WHERE CODE_STATIA = ? and KLK_STATIA.SIGN_DELETE = 'W'";
                        OleDbCommand command = new OleDbCommand(sSQL1, Cls_Access.OleDbConnect);
                        command.Parameters.AddWithValue("@p1", c.STATIACode);
                        OleDbDataReader reader = command.ExecuteReader();

                        if (reader.HasRows)
                            while (reader.Read())
                            {
                                CurrentItem.NAME = reader["F_NAME_STATIA"].ToString();
                            }
                        else { CurrentItem.NAME = ""; }
                        reader.Close();

                        #endregion

                        CurrentItem.SUM_YEAR1 = c.SUM_YEAR1;
                        CurrentItem.SUM_YEAR2 = c.SUM_YEAR2;
                        CurrentItem.SUM_YEAR3 = c.SUM_YEAR3;
                        dsPrint.Add(CurrentItem);
                    }

                    //Вид
                    iFind = dsPrint.FindIndex(delegate(DataPrint c1) { return c1.CODE_RAZDEL + c1.CODE_PODRAZDEL == c.RAZDELCode && c1.CODE_STATIA == c.STATIACode && c1.CODE_VID == c.VIDCode; });
                    // Worked example: rows 0102/A/X with 10.0 and 0102/A/Y with 5.0 give total
                    // 15.0, section "01" 15.0, subsection "0102" 15.0, article A 15.0, and type
                    // rows X 10.0 and Y 5.0.
                    if (iFind != -1)
                    {
                        dsPrint[iFind].SUM_YEAR1 += c.SUM_YEAR1;
                        dsPrint[iFind].SUM_YEAR2 += c.SUM_YEAR2;
                        dsPrint[iFind].SUM_YEAR3 += c.SUM_YEAR3;
                    }
                    else
                    {
                        CurrentItem = new DataPrint();
                        CurrentItem.CODE_RAZDEL = c.RAZDELCode.Substring(0, 2);
                        CurrentItem.CODE_PODRAZDEL = c.RAZDELCode.Substring(2, 2);
                        CurrentItem.CODE_STATIA = c.STATIACode;
                        CurrentItem.CODE_VID = c.VIDCode;
                        
                        #region NAME

                        string sSQL1 = "SELECT F_NAME_VID FROM KLK_VID WHERE CODE_VID = ? and KLK_VID.SIGN_DELETE = 'W'";
                        OleDbCommand command = new OleDbCommand(sSQL1, Cls_Access.OleDbConnect);
                        command.Parameters.AddWithValue("@p1", c.VIDCode);
                        OleDbDataReader reader = command.ExecuteReader();

                        if (reader.HasRows)
                            while (reader.Read())
                            {
                                CurrentItem.NAME = reader["F_NAME_VID"].ToString();
                            }
                        else { CurrentItem.NAME = ""; }
                        reader.Close();

                        #endregion

                        CurrentItem.SUM_YEAR1 = c.SUM_YEAR1;
                        CurrentItem.SUM_YEAR2 = c.SUM_YEAR2;
                        CurrentItem.SUM_YEAR3 = c.SUM_YEAR3;
                        dsPrint.Add(CurrentItem);
                    }

                }

                // Sorting on the successive concatenated keys puts every parent before its
                // children: "00" first, then "01" (its empty subsection sorts before any code),
                // then "0102", its articles and their types. The keys are compared as strings, so
                // codes of equal length sort in numeric order.
                dsPrint = dsPrint.OrderBy(c => c.CODE_RAZDEL).ThenBy(c1 => c1.CODE_RAZDEL + c1.CODE_PODRAZDEL).ThenBy(c2 => c2.CODE_RAZDEL + c2.CODE_PODRAZDEL + c2.CODE_STATIA).ThenBy(c3 => c3.CODE_RAZDEL + c3.CODE_PODRAZDEL + c3.CODE_STATIA + c3.CODE_VID).ToList();


                // Sums are turned into text with "#,##0.0" under the current culture, one decimal
                // and group separators, e.g. 1234.5 shows as 1,234.5 under an English culture; the
                // table holds strings, not numbers.
                dtPart1.Rows.Clear();
                foreach (DataPrint _print in dsPrint)
                {
                    CurrentItem = _print;

                    System.Data.DataRow r3 = dtPart1.NewRow();
                    // The ItemArray order has to match the column order added above: NAME, the
                    // four codes, then the three formatted sums.
                    r3.ItemArray = new object[] { CurrentItem.NAME, CurrentItem.CODE_RAZDEL, CurrentItem.CODE_PODRAZDEL, CurrentItem.CODE_STATIA, CurrentItem.CODE_VID,
                            CurrentItem.SUM_YEAR1.ToString("#,##0.0"), CurrentItem.SUM_YEAR2.ToString("#,##0.0"), CurrentItem.SUM_YEAR3.ToString("#,##0.0") };
                    dtPart1.Rows.Add(r3);
                }
            }

            #endregion

            #region DataPart2

            //Раздел 2
            System.Data.DataTable dtPart2 = new System.Data.DataTable("LBO");
            // The LBO table adds a CODE_KOSGU column. Rows are built as in BA down to the type
            // level, then one row per KOSGU leaf and one per KOSGU group above it.
            dtPart2.Columns.Add(new System.Data.DataColumn("NAME"));
            dtPart2.Columns.Add(new System.Data.DataColumn("CODE_RAZDEL"));
            dtPart2.Columns.Add(new System.Data.DataColumn("CODE_PODRAZDEL"));
            dtPart2.Columns.Add(new System.Data.DataColumn("CODE_STATIA"));
            dtPart2.Columns.Add(new System.Data.DataColumn("CODE_VID"));
            dtPart2.Columns.Add(new System.Data.DataColumn("CODE_KOSGU"));
            dtPart2.Columns.Add(new System.Data.DataColumn("SUM_YEAR1"));
            dtPart2.Columns.Add(new System.Data.DataColumn("SUM_YEAR2"));
            dtPart2.Columns.Add(new System.Data.DataColumn("SUM_YEAR3"));

            List<DataPrint> dsLogicBud = new List<DataPrint>();

            if (DataPart2.Count > 0)
            {
                // Part 2 overwrites iTypeSP and uses its own list, so the BA and LBO trees are
                // built independently from different Data rows.
                iTypeSP = 2;

                foreach (Data c in DataPart2)
                {
                    //Раздел
                    int iFind = dsLogicBud.FindIndex(delegate(DataPrint c1) { return c1.CODE_RAZDEL == "00"; });
                    if (iFind != -1)
                    {
                        dsLogicBud[iFind].SUM_YEAR1 += c.SUM_YEAR1;
                        dsLogicBud[iFind].SUM_YEAR2 += c.SUM_YEAR2;
                        dsLogicBud[iFind].SUM_YEAR3 += c.SUM_YEAR3;
                    }
                    else
                    {
                        CurrentItem = new DataPrint();
                        CurrentItem.CODE_RAZDEL = "00";
                        CurrentItem.CODE_PODRAZDEL="";
                        CurrentItem.CODE_STATIA="";
                        CurrentItem.CODE_VID="";
                        CurrentItem.NAME="";
                        CurrentItem.SUM_YEAR1 = c.SUM_YEAR1;
                        CurrentItem.SUM_YEAR2 = c.SUM_YEAR2;
                        CurrentItem.SUM_YEAR3 = c.SUM_YEAR3;
                        dsLogicBud.Add(CurrentItem);
                    }

                    //Раздел
                    iFind = dsLogicBud.FindIndex(delegate(DataPrint c1) { return c1.CODE_RAZDEL == c.RAZDELCode.Substring(0, 2); });
                    if (iFind != -1)
                    {
                        dsLogicBud[iFind].SUM_YEAR1 += c.SUM_YEAR1;
                        dsLogicBud[iFind].SUM_YEAR2 += c.SUM_YEAR2;
                        dsLogicBud[iFind].SUM_YEAR3 += c.SUM_YEAR3;
                    }
                    else
                    {
                        CurrentItem = new DataPrint();
                        CurrentItem.CODE_RAZDEL = c.RAZDELCode.Substring(0, 2);
                        CurrentItem.CODE_PODRAZDEL="";
                        CurrentItem.CODE_STATIA="";
                        CurrentItem.CODE_VID="";
                        // Level rows in part 2 get an empty CODE_KOSGU, so the KOSGU group lookups
                        // below, which require a matching CODE_KOSGU, do not land on a level row.
                        CurrentItem.CODE_KOSGU="";

                        #region NAME

                        string sSQL1 = "SELECT F_NAME_RAZDEL FROM KLK_RAZDEL WHERE CODE_RAZDEL = ? and KLK_RAZDEL.SIGN_DELETE = 'W'";
                        OleDbCommand command = new OleDbCommand(sSQL1, Cls_Access.OleDbConnect);
                        command.Parameters.AddWithValue("@p1", c.RAZDELCode.Substring(0, 2) + "00");
                        OleDbDataReader reader = command.ExecuteReader();

                        if (reader.HasRows)
                            while (reader.Read())
                            {
                                CurrentItem.NAME = reader["F_NAME_RAZDEL"].ToString();
                            }
                        else { CurrentItem.NAME = ""; }
                        reader.Close();

                        #endregion

                        CurrentItem.SUM_YEAR1 = c.SUM_YEAR1;
                        CurrentItem.SUM_YEAR2 = c.SUM_YEAR2;
                        CurrentItem.SUM_YEAR3 = c.SUM_YEAR3;
                        dsLogicBud.Add(CurrentItem);
                    }

                    //Подраздел
                    iFind = dsLogicBud.FindIndex(delegate(DataPrint c1) { return c1.CODE_RAZDEL + c1.CODE_PODRAZDEL == c.RAZDELCode; });
                    if (iFind != -1)
                    {
                        dsLogicBud[iFind].SUM_YEAR1 += c.SUM_YEAR1;
                        dsLogicBud[iFind].SUM_YEAR2 += c.SUM_YEAR2;
                        dsLogicBud[iFind].SUM_YEAR3 += c.SUM_YEAR3;
                    }
                    else
                    {
                        CurrentItem = new DataPrint();
                        CurrentItem.CODE_RAZDEL = c.RAZDELCode.Substring(0, 2);
                        CurrentItem.CODE_PODRAZDEL = c.RAZDELCode.Substring(2, 2);
                        CurrentItem.CODE_STATIA="";
                        CurrentItem.CODE_VID="";
                        CurrentItem.CODE_KOSGU="";

                        #region NAME

                        string sSQL1 = "SELECT F_NAME_RAZDEL FROM KLK_RAZDEL WHERE CODE_RAZDEL = ? and KLK_RAZDEL.SIGN_DELETE = 'W'";
                        OleDbCommand command = new OleDbCommand(sSQL1, Cls_Access.OleDbConnect);
                        command.Parameters.AddWithValue("@p1", c.RAZDELCode);
                        OleDbDataReader reader = command.ExecuteReader();

                        if (reader.HasRows)
                            while (reader.Read())
                            {
                                CurrentItem.NAME = reader["F_NAME_RAZDEL"].ToString();
                            }
                        else { CurrentItem.NAME = ""; }
                        reader.Close();

                        #endregion

                        CurrentItem.SUM_YEAR1 = c.SUM_YEAR1;
                        CurrentItem.SUM_YEAR2 = c.SUM_YEAR2;
                        CurrentItem.SUM_YEAR3 = c.SUM_YEAR3;
                        dsLogicBud.Add(CurrentItem);
                    }

                    //Статья
                    iFind = dsLogicBud.FindIndex(delegate(DataPrint c1) { return c1.CODE_RAZDEL + c1.CODE_PODRAZDEL == c.RAZDELCode && c1.CODE_STATIA == c.STATIACode; });
                    if (iFind != -1)
                    {
                        dsLogicBud[iFind].SUM_YEAR1 += c.SUM_YEAR1;
                        dsLogicBud[iFind].SUM_YEAR2 += c.SUM_YEAR2;
                        dsLogicBud[iFind].SUM_YEAR3 += c.SUM_YEAR3;
                    }
                    else
                    {
                        CurrentItem = new DataPrint();
                        CurrentItem.CODE_RAZDEL = c.RAZDELCode.Substring(0, 2);
                        CurrentItem.CODE_PODRAZDEL = c.RAZDELCode.Substring(2, 2);
                        CurrentItem.CODE_STATIA = c.STATIACode;
                        CurrentItem.CODE_VID="";
                        CurrentItem.CODE_KOSGU="";

                        #region NAME

                        string sSQL1 = "SELECT F_NAME_STATIA FROM KLK_STATIA WHERE CODE_STATIA = ? and KLK_STATIA.SIGN_DELETE = 'W'";
                        OleDbCommand command = new OleDbCommand(sSQL1, Cls_Access.OleDbConnect);
                        command.Parameters.AddWithValue("@p1", c.STATIACode);
                        OleDbDataReader reader = command.ExecuteReader();

                        if (reader.HasRows)
                            while (reader.Read())
                            {
                                CurrentItem.NAME = reader["F_NAME_STATIA"].ToString();
                            }
                        else { CurrentItem.NAME = ""; }
                        reader.Close();

                        #endregion

                        CurrentItem.SUM_YEAR1 = c.SUM_YEAR1;
                        CurrentItem.SUM_YEAR2 = c.SUM_YEAR2;
                        CurrentItem.SUM_YEAR3 = c.SUM_YEAR3;
                        dsLogicBud.Add(CurrentItem);
                    }

                    //Вид
                    iFind = dsLogicBud.FindIndex(delegate(DataPrint c1) { return c1.CODE_RAZDEL + c1.CODE_PODRAZDEL == c.RAZDELCode && c1.CODE_STATIA == c.STATIACode && c1.CODE_VID == c.VIDCode; });
                    if (iFind != -1)
                    {
                        dsLogicBud[iFind].SUM_YEAR1 += c.SUM_YEAR1;
                        dsLogicBud[iFind].SUM_YEAR2 += c.SUM_YEAR2;
                        dsLogicBud[iFind].SUM_YEAR3 += c.SUM_YEAR3;
                    }
                    else
                    {
                        CurrentItem = new DataPrint();
                        CurrentItem.CODE_RAZDEL = c.RAZDELCode.Substring(0, 2);
                        CurrentItem.CODE_PODRAZDEL = c.RAZDELCode.Substring(2, 2);
                        CurrentItem.CODE_STATIA = c.STATIACode;
                        CurrentItem.CODE_VID = c.VIDCode;
                        CurrentItem.CODE_KOSGU="";

                        #region NAME

                        string sSQL1 = "SELECT F_NAME_VID FROM KLK_VID WHERE CODE_VID = ? and KLK_VID.SIGN_DELETE = 'W'";
                        OleDbCommand command = new OleDbCommand(sSQL1, Cls_Access.OleDbConnect);
                        command.Parameters.AddWithValue("@p1", c.VIDCode);
                        OleDbDataReader reader = command.ExecuteReader();

                        if (reader.HasRows)
                            while (reader.Read())
                            {
                                CurrentItem.NAME = reader["F_NAME_VID"].ToString();
                            }
                        else { CurrentItem.NAME = ""; }
                        reader.Close();

                        #endregion

                        CurrentItem.SUM_YEAR1 = c.SUM_YEAR1;
                        CurrentItem.SUM_YEAR2 = c.SUM_YEAR2;
                        CurrentItem.SUM_YEAR3 = c.SUM_YEAR3;
                        dsLogicBud.Add(CurrentItem);
                    }

                    //Добавляем КОСГУ 900 в КОСГУ 200 c 1 января 2014 года
                    CurrentItem = new DataPrint();
                    // Every Data row produces its own KOSGU leaf row; unlike the levels above it
                    // is never merged, so two rows with the same full code appear as two lines.
                    CurrentItem.CODE_RAZDEL = c.RAZDELCode.Substring(0, 2);
                    CurrentItem.CODE_PODRAZDEL = c.RAZDELCode.Substring(2, 2);
                    CurrentItem.CODE_STATIA = c.STATIACode;
                    CurrentItem.CODE_VID = c.VIDCode;
                    CurrentItem.CODE_KOSGU = c.KOSGUCode;

                    #region NAME

                    // The leaf name comes from KLK_KOSGU among active entries; with no match the
                    // leaf is shown without a name.
                    string _sSQL1 = "SELECT F_NAME_KOSGU FROM KLK_KOSGU WHERE CODE_KOSGU = ? and KLK_KOSGU.SIGN_DELETE = 'W'";
                    OleDbCommand _command = new OleDbCommand(_sSQL1, Cls_Access.OleDbConnect);
                    _command.Parameters.AddWithValue("@p1", c.KOSGUCode);
                    OleDbDataReader _reader = _command.ExecuteReader();

                    if (_reader.HasRows)
                        while (_reader.Read())
                        {
                            CurrentItem.NAME = _reader["F_NAME_KOSGU"].ToString();
                        }
                    else { CurrentItem.NAME = ""; }
                    _reader.Close();

                    #endregion

                    CurrentItem.SUM_YEAR1 = c.SUM_YEAR1;
                    CurrentItem.SUM_YEAR2 = c.SUM_YEAR2;
                    CurrentItem.SUM_YEAR3 = c.SUM_YEAR3;
                    // The leaf is left out when the trimmed GRBSCode equals either of the two
                    // literal codes or when its own KOSGU is "900". Its sums still reach the group
                    // rows added below, because the parent walk runs either way.
                    if (GRBSCode.Trim() != "187" && GRBSCode.Trim() != "189" && CurrentItem.CODE_KOSGU != "900")
                        dsLogicBud.Add(CurrentItem);

                    Boolean bTest;
                    //Добавляем группы, если КОСГУ подгруппа или статья
                    bTest = true;
                    // The walk climbs SPR_KOSGU one level per query: _sCode starts as the leaf
                    // code and becomes CODE_KOSGU_H after each row, so the next query asks for the
                    // parent's parent. It ends when a code has no SPR_KOSGU row or when a parent
                    // is "900"; that parent and anything above it get no row.
                    string _sCode = c.KOSGUCode;
                    while (bTest)
                    {
                        // The LEFT JOIN keeps a parent code even without a KLK_KOSGU entry, in
                        // which case its name is empty. If a code has several parent rows, each of
                        // them receives the sums and the last one read continues the walk.
                        _sSQL1 = "SELECT SPR_KOSGU.CODE_KOSGU_H, KLK_KOSGU.F_NAME_KOSGU FROM SPR_KOSGU LEFT JOIN KLK_KOSGU ON KLK_KOSGU.CODE_KOSGU = SPR_KOSGU.CODE_KOSGU_H WHERE SPR_KOSGU.CODE_KOSGU = ?";
                        _command = new OleDbCommand(_sSQL1, Cls_Access.OleDbConnect);
                        _command.Parameters.AddWithValue("@p1", _sCode);
                        _reader = _command.ExecuteReader();
                        if (_reader.HasRows)
                        {
                            while (_reader.Read())
                            {
                                // Overwriting _sCode inside the read loop is what moves the walk
                                // upward: after this loop the next query asks for the parent of
                                // the last code read.
                                _sCode = _reader["CODE_KOSGU_H"].ToString();
                                if (_sCode == "900")
                                {
                                    bTest = false;
                                    break;
                                }

                                //КОСГУ ГРУППА
                                iFind = dsLogicBud.FindIndex(delegate(DataPrint c1) { return c1.CODE_RAZDEL + c1.CODE_PODRAZDEL == c.RAZDELCode && c1.CODE_STATIA == c.STATIACode && c1.CODE_VID == c.VIDCode && c1.CODE_KOSGU == _sCode; });
                                // Group rows are keyed by the full classification path plus the
                                // group code, so the same KOSGU group under two different types
                                // stays separate, while a group reached from several leaves under
                                // one type collects all their sums.
                                if (iFind != -1)
                                {
                                    dsLogicBud[iFind].SUM_YEAR1 += c.SUM_YEAR1;
                                    dsLogicBud[iFind].SUM_YEAR2 += c.SUM_YEAR2;
                                    dsLogicBud[iFind].SUM_YEAR3 += c.SUM_YEAR3;
                                }
                                else
                                {
                                    CurrentItem = new DataPrint();
                                    CurrentItem.CODE_RAZDEL = c.RAZDELCode.Substring(0, 2);
                                    CurrentItem.CODE_PODRAZDEL = c.RAZDELCode.Substring(2, 2);
                                    CurrentItem.CODE_STATIA = c.STATIACode;
                                    CurrentItem.CODE_VID = c.VIDCode;
                                    CurrentItem.CODE_KOSGU = _sCode;
                                    // The group name comes straight from the joined KLK_KOSGU
                                    // column of the current reader row, so no separate name query
                                    // is needed.
                                    CurrentItem.NAME = _reader["F_NAME_KOSGU"].ToString();
                                    CurrentItem.SUM_YEAR1 = c.SUM_YEAR1;
                                    CurrentItem.SUM_YEAR2 = c.SUM_YEAR2;
                                    CurrentItem.SUM_YEAR3 = c.SUM_YEAR3;
                                    dsLogicBud.Add(CurrentItem);
                                }

                            }
                        }
                        else
                        {
                            // A code with no SPR_KOSGU row has no recorded parent, which ends the
                            // walk for this leaf.
                            bTest = false;
                        }
                        _reader.Close();
                    }
                }

                // Корректировка за 2013 год. Подраздел 999 в КОСГУ не включается.
                if (int.Parse(FinYear) == 2013)
                {
                    // This branch sorts exactly as the other one but filters while copying: rows
                    // with KOSGU "200" or "999" are dropped, and a row holding only "из них:" in
                    // NAME is written just before each "210" row.
                    dsLogicBud = dsLogicBud.OrderBy(c => c.CODE_RAZDEL).ThenBy(c1 => c1.CODE_RAZDEL + c1.CODE_PODRAZDEL).ThenBy(c2 => c2.CODE_RAZDEL + c2.CODE_PODRAZDEL + c2.CODE_STATIA).ThenBy(c3 => c3.CODE_RAZDEL + c3.CODE_PODRAZDEL + c3.CODE_STATIA + c3.CODE_VID).ThenBy(c4 => c4.CODE_RAZDEL + c4.CODE_PODRAZDEL + c4.CODE_STATIA + c4.CODE_VID + c4.CODE_KOSGU).ToList();

                    dtPart2.Rows.Clear();
                    for (int i = 0; i < dsLogicBud.Count; i++)
                    {
                        // Level rows have an empty or unset CODE_KOSGU and pass both filters; only
                        // KOSGU rows are affected.
                        if (dsLogicBud[i].CODE_KOSGU != "200")
                        {
                            if (dsLogicBud[i].CODE_KOSGU == "999")
                            {
                                continue;
                            }
                            System.Data.DataRow r3 = dtPart2.NewRow();
                            // The spacer row is a new nine-element array with only the first cell
                            // set, so its other eight columns are left without values.
                            object[] obtmp = new object[9];
                            if (dsLogicBud[i].CODE_KOSGU == "210")
                            {
                                obtmp[0] = "из них:";
                                r3.ItemArray = obtmp;
                                dtPart2.Rows.Add(r3);
                            }

                            r3 = dtPart2.NewRow();
                            obtmp = new object[9];
                            obtmp[0] = dsLogicBud[i].NAME;
                            obtmp[1] = dsLogicBud[i].CODE_RAZDEL;
                            obtmp[2] = dsLogicBud[i].CODE_PODRAZDEL;
                            obtmp[3] = dsLogicBud[i].CODE_STATIA;
                            obtmp[4] = dsLogicBud[i].CODE_VID;
                            obtmp[5] = dsLogicBud[i].CODE_KOSGU;
                            obtmp[6] = dsLogicBud[i].SUM_YEAR1.ToString("#,##0.0");
                            obtmp[7] = dsLogicBud[i].SUM_YEAR2.ToString("#,##0.0");
                            obtmp[8] = dsLogicBud[i].SUM_YEAR3.ToString("#,##0.0");
                            r3.ItemArray = obtmp;
                            dtPart2.Rows.Add(r3);
                        }
                    }


                }
                else
                {
                    // Every other year copies all aggregated rows in sorted order. The fifth key
                    // places each KOSGU row after the type row it belongs to, since the type row's
                    // empty KOSGU sorts first.
                    dsLogicBud = dsLogicBud.OrderBy(c => c.CODE_RAZDEL).ThenBy(c1 => c1.CODE_RAZDEL + c1.CODE_PODRAZDEL).ThenBy(c2 => c2.CODE_RAZDEL + c2.CODE_PODRAZDEL + c2.CODE_STATIA).ThenBy(c3 => c3.CODE_RAZDEL + c3.CODE_PODRAZDEL + c3.CODE_STATIA + c3.CODE_VID).ThenBy(c4 => c4.CODE_RAZDEL + c4.CODE_PODRAZDEL + c4.CODE_STATIA + c4.CODE_VID + c4.CODE_KOSGU).ToList();

                    dtPart2.Rows.Clear();
                    foreach (DataPrint _print in dsLogicBud)
                    {
                        CurrentItem = _print;

                        System.Data.DataRow r3 = dtPart2.NewRow();
                        // Nine cells in column order: name, the five codes ending with KOSGU, then
                        // the three formatted sums.
                        object[] obtmp = new object[9];
                        obtmp[0] = CurrentItem.NAME;
                        obtmp[1] = CurrentItem.CODE_RAZDEL;
                        obtmp[2] = CurrentItem.CODE_PODRAZDEL;
                        obtmp[3] = CurrentItem.CODE_STATIA;
                        obtmp[4] = CurrentItem.CODE_VID;
                        obtmp[5] = CurrentItem.CODE_KOSGU;
                        obtmp[6] = CurrentItem.SUM_YEAR1.ToString("#,##0.0");
                        obtmp[7] = CurrentItem.SUM_YEAR2.ToString("#,##0.0");
                        obtmp[8] = CurrentItem.SUM_YEAR3.ToString("#,##0.0");
                        r3.ItemArray = obtmp;
                        dtPart2.Rows.Add(r3);
                    }
                }

            }

            #endregion

            #region DataPart3

            //Раздел 3
            System.Data.DataTable dtPart3 = new System.Data.DataTable("IST");
            // The IST table lists source codes together with their parent groups. Unlike parts 1
            // and 2 it is never sorted, so row order comes only from the insertion logic below.
            dtPart3.Columns.Add(new System.Data.DataColumn("NAME_IST"));
            dtPart3.Columns.Add(new System.Data.DataColumn("CODE_IST"));
            dtPart3.Columns.Add(new System.Data.DataColumn("SUM_YEAR1"));
            dtPart3.Columns.Add(new System.Data.DataColumn("SUM_YEAR2"));
            dtPart3.Columns.Add(new System.Data.DataColumn("SUM_YEAR3"));

            if (DataPart3.Count > 0)
            {
                iTypeSP = 3;

                string s1;
                int iStartPack;
                string s3;

                // hierarchy holds both leaf and ancestor rows; iStartPack is the index of the leaf
                // just appended and is where newly found ancestors are inserted, which places them
                // above that leaf.
                List<DataPrint> hierarchy = new List<DataPrint>();
                iStartPack = 0;

                foreach (Data c in DataPart3)
                {
                    CurrentItem = new DataPrint();
                    CurrentItem.CODE_RAZDEL = c.RAZDELCode;
                    // This first name query takes the leaf name from KLK_IST without the
                    // SIGN_DELETE condition used in the parent query below.
                    string sSQL1 = "SELECT F_NAME_IST FROM KLK_IST WHERE CODE_IST = ?";
                    OleDbCommand command = new OleDbCommand(sSQL1, Cls_Access.OleDbConnect);
                    command.Parameters.AddWithValue("@p1", c.RAZDELCode);
                    OleDbDataReader reader = command.ExecuteReader();

                    if (reader.HasRows)
                        while (reader.Read())
                        {
                            CurrentItem.NAME = reader["F_NAME_IST"].ToString();
                        }
                    else { CurrentItem.NAME = ""; }
                    reader.Close();

                    CurrentItem.SUM_YEAR1 = c.SUM_YEAR1;
                    CurrentItem.SUM_YEAR2 = c.SUM_YEAR2;
                    CurrentItem.SUM_YEAR3 = c.SUM_YEAR3;
                    // TREE starts as the leaf code and gains a "parent-" prefix for each new
                    // ancestor; it is not used for ordering here, and is not placed in the IST
                    // table.
                    CurrentItem.TREE = c.RAZDELCode;
                    hierarchy.Add(CurrentItem);
                    iStartPack = hierarchy.Count - 1;

                    //Родители
                    Boolean bFind = true;
                    s1 = c.RAZDELCode;
                    s3 = s1;

                    // Climbs SPR_IST one level per query, starting from the leaf code in s1. It
                    // stops when a code returns no row, which also happens when the parent has no
                    // KLK_IST entry marked SIGN_DELETE = 'W', or when the parent code read is
                    // empty.
                    while (bFind)
                    {
                        sSQL1 = "SELECT SPR_IST.CODE_IST_H, KLK_IST.F_NAME_IST FROM SPR_IST LEFT JOIN KLK_IST ON KLK_IST.CODE_IST = SPR_IST.CODE_IST_H WHERE SPR_IST.CODE_IST = ? and KLK_IST.SIGN_DELETE = 'W'";
                        command = new OleDbCommand(sSQL1, Cls_Access.OleDbConnect);
                        command.Parameters.AddWithValue("@p1", s1);
                        reader = command.ExecuteReader();
                        if (reader.HasRows)
                        {
                            CurrentItem = new DataPrint();
                            while (reader.Read())
                            {
                                s1 = reader["CODE_IST_H"].ToString();
                                if (s1 == "")
                                {
                                    bFind = false;
                                    break;
                                }

                                // The delegate reads CODE_IST_H from the live reader row. Any
                                // existing row with that code, leaf or ancestor, receives the sums
                                // instead of a new row being inserted.
                                int iFind = hierarchy.FindIndex(delegate(DataPrint c1) { return c1.CODE_RAZDEL == reader["CODE_IST_H"].ToString(); });
                                if (iFind != -1)
                                {
                                    hierarchy[iFind].SUM_YEAR1 += c.SUM_YEAR1;
                                    hierarchy[iFind].SUM_YEAR2 += c.SUM_YEAR2;
                                    hierarchy[iFind].SUM_YEAR3 += c.SUM_YEAR3;
                                }
                                else
                                {
                                    CurrentItem = new DataPrint();
                                    CurrentItem.NAME = reader["F_NAME_IST"].ToString();
                                    CurrentItem.CODE_RAZDEL = reader["CODE_IST_H"].ToString();
                                    CurrentItem.SUM_YEAR1 = c.SUM_YEAR1;
                                    CurrentItem.SUM_YEAR2 = c.SUM_YEAR2;
                                    CurrentItem.SUM_YEAR3 = c.SUM_YEAR3;
                                    // Example: leaf L is appended at index k; its parent P is
                                    // inserted at k (L moves to k+1) with TREE "P-L"; the
                                    // grandparent G is then inserted at k as well, giving G, P, L,
                                    // with G's TREE "G-P-L".
                                    s3 = CurrentItem.CODE_RAZDEL + "-" + s3;
                                    CurrentItem.TREE = s3;

                                    if (iStartPack >= 0)
                                        hierarchy.Insert(iStartPack, CurrentItem);
                                    else
                                        hierarchy.Insert(0, CurrentItem);
                                }
                            }
                        }
                        else
                        {
                            // No SPR_IST row for the current code means it has no active parent,
                            // which ends the walk for this leaf.
                            bFind = false;
                        }
                        reader.Close();
                    }

                }

                // Rows are written in list order. An ancestor first created for an earlier leaf
                // stays where it was inserted, so a later leaf under the same ancestor is appended
                // at the end instead of beside its siblings.
                dtPart3.Rows.Clear();
                foreach (DataPrint _print in hierarchy)
                {
                    CurrentItem = _print;

                    System.Data.DataRow r3 = dtPart3.NewRow();
                    // NAME_IST receives NAME and CODE_IST receives CODE_RAZDEL, which holds the
                    // source code for these rows.
                    r3.ItemArray = new object[] { CurrentItem.NAME, CurrentItem.CODE_RAZDEL, CurrentItem.SUM_YEAR1.ToString("#,##0.0"), CurrentItem.SUM_YEAR2.ToString("#,##0.0"), CurrentItem.SUM_YEAR3.ToString("#,##0.0") };
                    dtPart3.Rows.Add(r3);
                }
            }

            #endregion

            #endregion

            //Определяем стандарт формы
            FastReport.Report rep = new FastReport.Report();

            switch (iTypeSP)
            {
                case 1:
                    // Template paths are relative to the application's startup folder; with all
                    // three parts empty no case matches and no template is loaded.
                    rep.Load(Application.StartupPath + "\\RepPacket\\REP_SPR_5_BA.frx");
                    break;
                case 2:
                    rep.Load(Application.StartupPath + "\\RepPacket\\REP_SPR_5_BA_LBO.frx");
                    break;
                case 3:
                    rep.Load(Application.StartupPath + "\\RepPacket\\REP_SPR_5_IST.frx");
                    break;
            }

            // All three tables are registered even when empty, so whichever template is loaded can
            // bind its band.
            rep.RegisterData(dtPart1, "BA");
            rep.RegisterData(dtPart2, "LBO");
            rep.RegisterData(dtPart3, "IST");

            // Only the first page is scanned. Bands are found by name and bound to data sources by
            // position, so the indices 0, 1 and 2 must stay in step with the order of the
            // RegisterData calls above.
            FastReport.ReportPage page = (FastReport.ReportPage)rep.Pages[0];

            for (int i = 0; i <= page.Bands.Count - 1; i++)
            {
                if (page.Bands[i].Name == "DataBA")
                {
                    ((FastReport.DataBand)page.Bands[i]).DataSource = rep.Dictionary.DataSources[0];
                }

                if (page.Bands[i].Name == "DataLBO")
                {
                    ((FastReport.DataBand)page.Bands[i]).DataSource = rep.Dictionary.DataSources[1];
                }
                if (page.Bands[i].Name == "DataIst")
                {
                    ((FastReport.DataBand)page.Bands[i]).DataSource = rep.Dictionary.DataSources[2];
                }
            }


            // The control number is recomputed from the static fields at print time, so the reader
            // for this document must have run last and nothing may have changed the fields since.
            rep.SetParameterValue("KONTR_CHISLO", MakeControlNumber().ToString());

            rep.SetParameterValue("GRBS_NAME", GRBSName);
            rep.SetParameterValue("GRBS_CODE", GRBSCode);
            rep.SetParameterValue("DEP_NAME", DepName);
            rep.SetParameterValue("DEP_CODE", DepCode);
            rep.SetParameterValue("CH_IZM_NAME", ChangeName);
            rep.SetParameterValue("CH_IZM_CODE", ChangeCode);
            rep.SetParameterValue("QUESTION_NAME", QuestionName);
            rep.SetParameterValue("INF_NAME", InfName);

            // FinYear has to parse as an integer here; otherwise printing throws after the tables
            // are built.
            rep.SetParameterValue("tYEAR", int.Parse(FinYear));

            // The form date is shown as dd.MM.yyyy, while MakeControlNumber puts it into the
            // control string as yyyy-MM-dd.
            rep.SetParameterValue("DATEFORPRINT", DateForm.ToString("dd.MM.yyyy"));

            // The status text has several lines: the packet's result message, then a decision
            // number and an approval date, each added on its own line only when not empty.
            string s = "Состояние: " + _Packet.ResultMessage;
            if (!string.IsNullOrEmpty(_Packet.NumberRS))
                s = s + "\r\nРешение: " + _Packet.NumberRS;
            if (!string.IsNullOrEmpty(_Packet.DateRS))
                s = s + "\r\nДата утверждения: " + _Packet.DateRS;
            rep.SetParameterValue("MessageMFRF", s);

            // OSN joins the reason parts: text "X", no date and number " 5 " give "X № 5". When
            // the text is blank but a date exists, the result starts with " от ".
            string sReason = "";
            if (ReasonText.Trim() != "")
                sReason = ReasonText;

            if (ReasonDate != null)
                sReason = sReason + " от " + ReasonDate.Value.ToString("dd.MM.yyyy");

            if (ReasonNumber.Trim() != "")
                sReason = sReason + " № " + ReasonNumber.Trim();

            rep.SetParameterValue("OSN", sReason);

            // The report is disposed as soon as Show returns.
            rep.Show();
            rep.Dispose();
        }

        /// <summary>
        /// Builds the same three tables as Print from the same static lists, with two differences
        /// in part 2: every KOSGU leaf is added with no GRBS or "900" check, and there is no
        /// per-year filtering, so every aggregated row is printed. It loads the REP_SPR_9
        /// templates, labels the packet details differently and does not pass the question or
        /// additional-information names.
        /// </summary>
        public static void PrintUVDM(objPacket _Packet)
        {
            #region Data to print

            //Тип подраздела
            int iTypeSP = 0;

            //Раздел 1
            System.Data.DataTable dtPart1 = new System.Data.DataTable("BA");
            dtPart1.Columns.Add(new System.Data.DataColumn("NAME"));
            dtPart1.Columns.Add(new System.Data.DataColumn("CODE_RAZDEL"));
            dtPart1.Columns.Add(new System.Data.DataColumn("CODE_PODRAZDEL"));
            dtPart1.Columns.Add(new System.Data.DataColumn("CODE_STATIA"));
            dtPart1.Columns.Add(new System.Data.DataColumn("CODE_VID"));
            dtPart1.Columns.Add(new System.Data.DataColumn("SUM_YEAR1"));
            dtPart1.Columns.Add(new System.Data.DataColumn("SUM_YEAR2"));
            dtPart1.Columns.Add(new System.Data.DataColumn("SUM_YEAR3"));

            List<DataPrint> dsPrint = new List<DataPrint>();

            DataPrint CurrentItem;

            #region DataPart1

            // The aggregation mirrors Print: each Data row adds its sums to the "00" total and to
            // every level row of its code path, and a level row is created, with its dictionary
            // name, the first time its key appears.
            if (DataPart1.Count > 0)
            {
                iTypeSP = 1;

                foreach (Data c in DataPart1)
                {
                    //Раздел
                    int iFind = dsPrint.FindIndex(delegate(DataPrint c1) { return c1.CODE_RAZDEL == "00"; });
                    if (iFind != -1)
                    {
                        dsPrint[iFind].SUM_YEAR1 += c.SUM_YEAR1;
                        dsPrint[iFind].SUM_YEAR2 += c.SUM_YEAR2;
                        dsPrint[iFind].SUM_YEAR3 += c.SUM_YEAR3;
                    }
                    else
                    {
                        CurrentItem = new DataPrint();
                        CurrentItem.CODE_RAZDEL = "00";
                        CurrentItem.CODE_PODRAZDEL = "";
                        CurrentItem.CODE_STATIA = "";
                        CurrentItem.CODE_VID = "";
                        CurrentItem.NAME = "";
                        CurrentItem.SUM_YEAR1 = c.SUM_YEAR1;
                        CurrentItem.SUM_YEAR2 = c.SUM_YEAR2;
                        CurrentItem.SUM_YEAR3 = c.SUM_YEAR3;
                        dsPrint.Add(CurrentItem);
                    }

                    //Раздел
                    iFind = dsPrint.FindIndex(delegate(DataPrint c1) { return c1.CODE_RAZDEL == c.RAZDELCode.Substring(0, 2); });
                    if (iFind != -1)
                    {
                        dsPrint[iFind].SUM_YEAR1 += c.SUM_YEAR1;
                        dsPrint[iFind].SUM_YEAR2 += c.SUM_YEAR2;
                        dsPrint[iFind].SUM_YEAR3 += c.SUM_YEAR3;
                    }
                    else
                    {
                        CurrentItem = new DataPrint();
                        CurrentItem.CODE_RAZDEL = c.RAZDELCode.Substring(0, 2);
                        CurrentItem.CODE_PODRAZDEL = "";
                        CurrentItem.CODE_STATIA = "";
                        CurrentItem.CODE_VID = "";

                        #region NAME

                        // Section names are looked up with the same "00" padding as in Print:
                        // "0305" is looked up as "0300".
                        string sSQL1 = "SELECT F_NAME_RAZDEL FROM KLK_RAZDEL WHERE CODE_RAZDEL = ? and KLK_RAZDEL.SIGN_DELETE = 'W'";
                        OleDbCommand command = new OleDbCommand(sSQL1, Cls_Access.OleDbConnect);
                        command.Parameters.AddWithValue("@p1", c.RAZDELCode.Substring(0, 2) + "00");
                        OleDbDataReader reader = command.ExecuteReader();

                        if (reader.HasRows)
                            while (reader.Read())
                            {
                                CurrentItem.NAME = reader["F_NAME_RAZDEL"].ToString();
                            }
                        else { CurrentItem.NAME = ""; }
                        reader.Close();

                        #endregion

                        CurrentItem.SUM_YEAR1 = c.SUM_YEAR1;
                        CurrentItem.SUM_YEAR2 = c.SUM_YEAR2;
                        CurrentItem.SUM_YEAR3 = c.SUM_YEAR3;
                        dsPrint.Add(CurrentItem);
                    }

                    //Подраздел
                    iFind = dsPrint.FindIndex(delegate(DataPrint c1) { return c1.CODE_RAZDEL + c1.CODE_PODRAZDEL == c.RAZDELCode; });
                    if (iFind != -1)
                    {
                        dsPrint[iFind].SUM_YEAR1 += c.SUM_YEAR1;
                        dsPrint[iFind].SUM_YEAR2 += c.SUM_YEAR2;
                        dsPrint[iFind].SUM_YEAR3 += c.SUM_YEAR3;
                    }
                    else
                    {
                        CurrentItem = new DataPrint();
                        CurrentItem.CODE_RAZDEL = c.RAZDELCode.Substring(0, 2);
                        CurrentItem.CODE_PODRAZDEL = c.RAZDELCode.Substring(2, 2);
                        CurrentItem.CODE_STATIA = "";
                        CurrentItem.CODE_VID = "";

                        #region NAME

                        string sSQL1 = "SELECT F_NAME_RAZDEL FROM KLK_RAZDEL WHERE CODE_RAZDEL = ? and KLK_RAZDEL.SIGN_DELETE = 'W'";
                        OleDbCommand command = new OleDbCommand(sSQL1, Cls_Access.OleDbConnect);
                        command.Parameters.AddWithValue("@p1", c.RAZDELCode);
                        OleDbDataReader reader = command.ExecuteReader();

                        if (reader.HasRows)
                            while (reader.Read())
                            {
                                CurrentItem.NAME = reader["F_NAME_RAZDEL"].ToString();
                            }
                        else { CurrentItem.NAME = ""; }
                        reader.Close();

                        #endregion

                        CurrentItem.SUM_YEAR1 = c.SUM_YEAR1;
                        CurrentItem.SUM_YEAR2 = c.SUM_YEAR2;
                        CurrentItem.SUM_YEAR3 = c.SUM_YEAR3;
                        dsPrint.Add(CurrentItem);
                    }

                    //Статья
                    iFind = dsPrint.FindIndex(delegate(DataPrint c1) { return c1.CODE_RAZDEL + c1.CODE_PODRAZDEL == c.RAZDELCode && c1.CODE_STATIA == c.STATIACode; });
                    if (iFind != -1)
                    {
                        dsPrint[iFind].SUM_YEAR1 += c.SUM_YEAR1;
                        dsPrint[iFind].SUM_YEAR2 += c.SUM_YEAR2;
                        dsPrint[iFind].SUM_YEAR3 += c.SUM_YEAR3;
                    }
                    else
                    {
                        CurrentItem = new DataPrint();
                        CurrentItem.CODE_RAZDEL = c.RAZDELCode.Substring(0, 2);
                        CurrentItem.CODE_PODRAZDEL = c.RAZDELCode.Substring(2, 2);
                        CurrentItem.CODE_STATIA = c.STATIACode;
                        CurrentItem.CODE_VID = "";

                        #region NAME

                        string sSQL1 = "SELECT F_NAME_STATIA FROM KLK_STATIA WHERE CODE_STATIA = ? and KLK_STATIA.SIGN_DELETE = 'W'";
                        OleDbCommand command = new OleDbCommand(sSQL1, Cls_Access.OleDbConnect);
                        command.Parameters.AddWithValue("@p1", c.STATIACode);
                        OleDbDataReader reader = command.ExecuteReader();

                        if (reader.HasRows)
                            while (reader.Read())
                            {
                                CurrentItem.NAME = reader["F_NAME_STATIA"].ToString();
                            }
                        else { CurrentItem.NAME = ""; }
                        reader.Close();

                        #endregion

                        CurrentItem.SUM_YEAR1 = c.SUM_YEAR1;
                        CurrentItem.SUM_YEAR2 = c.SUM_YEAR2;
                        CurrentItem.SUM_YEAR3 = c.SUM_YEAR3;
                        dsPrint.Add(CurrentItem);
                    }

                    //Вид
                    iFind = dsPrint.FindIndex(delegate(DataPrint c1) { return c1.CODE_RAZDEL + c1.CODE_PODRAZDEL == c.RAZDELCode && c1.CODE_STATIA == c.STATIACode && c1.CODE_VID == c.VIDCode; });
                    if (iFind != -1)
                    {
                        dsPrint[iFind].SUM_YEAR1 += c.SUM_YEAR1;
                        dsPrint[iFind].SUM_YEAR2 += c.SUM_YEAR2;
                        dsPrint[iFind].SUM_YEAR3 += c.SUM_YEAR3;
                    }
                    else
                    {
                        CurrentItem = new DataPrint();
                        CurrentItem.CODE_RAZDEL = c.RAZDELCode.Substring(0, 2);
                        CurrentItem.CODE_PODRAZDEL = c.RAZDELCode.Substring(2, 2);
                        CurrentItem.CODE_STATIA = c.STATIACode;
                        CurrentItem.CODE_VID = c.VIDCode;

                        #region NAME

                        string sSQL1 = "SELECT F_NAME_VID FROM KLK_VID WHERE CODE_VID = ? and KLK_VID.SIGN_DELETE = 'W'";
                        OleDbCommand command = new OleDbCommand(sSQL1, Cls_Access.OleDbConnect);
                        command.Parameters.AddWithValue("@p1", c.VIDCode);
                        OleDbDataReader reader = command.ExecuteReader();

                        if (reader.HasRows)
                            while (reader.Read())
                            {
                                CurrentItem.NAME = reader["F_NAME_VID"].ToString();
                            }
                        else { CurrentItem.NAME = ""; }
                        reader.Close();

                        #endregion

                        CurrentItem.SUM_YEAR1 = c.SUM_YEAR1;
                        CurrentItem.SUM_YEAR2 = c.SUM_YEAR2;
                        CurrentItem.SUM_YEAR3 = c.SUM_YEAR3;
                        dsPrint.Add(CurrentItem);
                    }

                }

                // Same parent-before-child ordering as in Print, using the four concatenated keys.
                dsPrint = dsPrint.OrderBy(c => c.CODE_RAZDEL).ThenBy(c1 => c1.CODE_RAZDEL + c1.CODE_PODRAZDEL).ThenBy(c2 => c2.CODE_RAZDEL + c2.CODE_PODRAZDEL + c2.CODE_STATIA).ThenBy(c3 => c3.CODE_RAZDEL + c3.CODE_PODRAZDEL + c3.CODE_STATIA + c3.CODE_VID).ToList();


                dtPart1.Rows.Clear();
                foreach (DataPrint _print in dsPrint)
                {
                    CurrentItem = _print;

                    System.Data.DataRow r3 = dtPart1.NewRow();
                    r3.ItemArray = new object[] { CurrentItem.NAME, CurrentItem.CODE_RAZDEL, CurrentItem.CODE_PODRAZDEL, CurrentItem.CODE_STATIA, CurrentItem.CODE_VID,
                        CurrentItem.SUM_YEAR1.ToString("#,##0.0"), CurrentItem.SUM_YEAR2.ToString("#,##0.0"), CurrentItem.SUM_YEAR3.ToString("#,##0.0") };
                    dtPart1.Rows.Add(r3);
                }
            }

            #endregion

            #region DataPart2

            //Раздел 2
            System.Data.DataTable dtPart2 = new System.Data.DataTable("LBO");
            dtPart2.Columns.Add(new System.Data.DataColumn("NAME"));
            dtPart2.Columns.Add(new System.Data.DataColumn("CODE_RAZDEL"));
            dtPart2.Columns.Add(new System.Data.DataColumn("CODE_PODRAZDEL"));
            dtPart2.Columns.Add(new System.Data.DataColumn("CODE_STATIA"));
            dtPart2.Columns.Add(new System.Data.DataColumn("CODE_VID"));
            dtPart2.Columns.Add(new System.Data.DataColumn("CODE_KOSGU"));
            dtPart2.Columns.Add(new System.Data.DataColumn("SUM_YEAR1"));
            dtPart2.Columns.Add(new System.Data.DataColumn("SUM_YEAR2"));
            dtPart2.Columns.Add(new System.Data.DataColumn("SUM_YEAR3"));

            List<DataPrint> dsLogicBud = new List<DataPrint>();

            // As in Print, part 2 overwrites iTypeSP and builds its own list independent of part
            // 1.
            if (DataPart2.Count > 0)
            {
                iTypeSP = 2;

                foreach (Data c in DataPart2)
                {
                    //Раздел
                    int iFind = dsLogicBud.FindIndex(delegate(DataPrint c1) { return c1.CODE_RAZDEL == "00"; });
                    if (iFind != -1)
                    {
                        dsLogicBud[iFind].SUM_YEAR1 += c.SUM_YEAR1;
                        dsLogicBud[iFind].SUM_YEAR2 += c.SUM_YEAR2;
                        dsLogicBud[iFind].SUM_YEAR3 += c.SUM_YEAR3;
                    }
                    else
                    {
                        CurrentItem = new DataPrint();
                        CurrentItem.CODE_RAZDEL = "00";
                        CurrentItem.CODE_PODRAZDEL = "";
                        CurrentItem.CODE_STATIA = "";
                        CurrentItem.CODE_VID = "";
                        CurrentItem.NAME = "";
                        CurrentItem.SUM_YEAR1 = c.SUM_YEAR1;
                        CurrentItem.SUM_YEAR2 = c.SUM_YEAR2;
                        CurrentItem.SUM_YEAR3 = c.SUM_YEAR3;
                        dsLogicBud.Add(CurrentItem);
                    }

                    //Раздел
                    iFind = dsLogicBud.FindIndex(delegate(DataPrint c1) { return c1.CODE_RAZDEL == c.RAZDELCode.Substring(0, 2); });
                    if (iFind != -1)
                    {
                        dsLogicBud[iFind].SUM_YEAR1 += c.SUM_YEAR1;
                        dsLogicBud[iFind].SUM_YEAR2 += c.SUM_YEAR2;
                        dsLogicBud[iFind].SUM_YEAR3 += c.SUM_YEAR3;
                    }
                    else
                    {
                        CurrentItem = new DataPrint();
                        CurrentItem.CODE_RAZDEL = c.RAZDELCode.Substring(0, 2);
                        CurrentItem.CODE_PODRAZDEL = "";
                        CurrentItem.CODE_STATIA = "";
                        CurrentItem.CODE_VID = "";
                        CurrentItem.CODE_KOSGU = "";

                        #region NAME

                        string sSQL1 = "SELECT F_NAME_RAZDEL FROM KLK_RAZDEL WHERE CODE_RAZDEL = ? and KLK_RAZDEL.SIGN_DELETE = 'W'";
                        OleDbCommand command = new OleDbCommand(sSQL1, Cls_Access.OleDbConnect);
                        command.Parameters.AddWithValue("@p1", c.RAZDELCode.Substring(0, 2) + "00");
                        OleDbDataReader reader = command.ExecuteReader();

                        if (reader.HasRows)
                            while (reader.Read())
                            {
                                CurrentItem.NAME = reader["F_NAME_RAZDEL"].ToString();
                            }
                        else { CurrentItem.NAME = ""; }
                        reader.Close();

                        #endregion

                        CurrentItem.SUM_YEAR1 = c.SUM_YEAR1;
                        CurrentItem.SUM_YEAR2 = c.SUM_YEAR2;
                        CurrentItem.SUM_YEAR3 = c.SUM_YEAR3;
                        dsLogicBud.Add(CurrentItem);
                    }

                    //Подраздел
                    iFind = dsLogicBud.FindIndex(delegate(DataPrint c1) { return c1.CODE_RAZDEL + c1.CODE_PODRAZDEL == c.RAZDELCode; });
                    if (iFind != -1)
                    {
                        dsLogicBud[iFind].SUM_YEAR1 += c.SUM_YEAR1;
                        dsLogicBud[iFind].SUM_YEAR2 += c.SUM_YEAR2;
                        dsLogicBud[iFind].SUM_YEAR3 += c.SUM_YEAR3;
                    }
                    else
                    {
                        CurrentItem = new DataPrint();
                        CurrentItem.CODE_RAZDEL = c.RAZDELCode.Substring(0, 2);
                        CurrentItem.CODE_PODRAZDEL = c.RAZDELCode.Substring(2, 2);
                        CurrentItem.CODE_STATIA = "";
                        CurrentItem.CODE_VID = "";
                        CurrentItem.CODE_KOSGU = "";

                        #region NAME

                        string sSQL1 = "SELECT F_NAME_RAZDEL FROM KLK_RAZDEL WHERE CODE_RAZDEL = ? and KLK_RAZDEL.SIGN_DELETE = 'W'";
                        OleDbCommand command = new OleDbCommand(sSQL1, Cls_Access.OleDbConnect);
                        command.Parameters.AddWithValue("@p1", c.RAZDELCode);
                        OleDbDataReader reader = command.ExecuteReader();

                        if (reader.HasRows)
                            while (reader.Read())
                            {
                                CurrentItem.NAME = reader["F_NAME_RAZDEL"].ToString();
                            }
                        else { CurrentItem.NAME = ""; }
                        reader.Close();

                        #endregion

                        CurrentItem.SUM_YEAR1 = c.SUM_YEAR1;
                        CurrentItem.SUM_YEAR2 = c.SUM_YEAR2;
                        CurrentItem.SUM_YEAR3 = c.SUM_YEAR3;
                        dsLogicBud.Add(CurrentItem);
                    }

                    //Статья
                    iFind = dsLogicBud.FindIndex(delegate(DataPrint c1) { return c1.CODE_RAZDEL + c1.CODE_PODRAZDEL == c.RAZDELCode && c1.CODE_STATIA == c.STATIACode; });
                    if (iFind != -1)
                    {
                        dsLogicBud[iFind].SUM_YEAR1 += c.SUM_YEAR1;
                        dsLogicBud[iFind].SUM_YEAR2 += c.SUM_YEAR2;
                        dsLogicBud[iFind].SUM_YEAR3 += c.SUM_YEAR3;
                    }
                    else
                    {
                        CurrentItem = new DataPrint();
                        CurrentItem.CODE_RAZDEL = c.RAZDELCode.Substring(0, 2);
                        CurrentItem.CODE_PODRAZDEL = c.RAZDELCode.Substring(2, 2);
                        CurrentItem.CODE_STATIA = c.STATIACode;
                        CurrentItem.CODE_VID = "";
                        CurrentItem.CODE_KOSGU = "";

                        #region NAME

                        string sSQL1 = "SELECT F_NAME_STATIA FROM KLK_STATIA WHERE CODE_STATIA = ? and KLK_STATIA.SIGN_DELETE = 'W'";
                        OleDbCommand command = new OleDbCommand(sSQL1, Cls_Access.OleDbConnect);
                        command.Parameters.AddWithValue("@p1", c.STATIACode);
                        OleDbDataReader reader = command.ExecuteReader();

                        if (reader.HasRows)
                            while (reader.Read())
                            {
                                CurrentItem.NAME = reader["F_NAME_STATIA"].ToString();
                            }
                        else { CurrentItem.NAME = ""; }
                        reader.Close();

                        #endregion

                        CurrentItem.SUM_YEAR1 = c.SUM_YEAR1;
                        CurrentItem.SUM_YEAR2 = c.SUM_YEAR2;
                        CurrentItem.SUM_YEAR3 = c.SUM_YEAR3;
                        dsLogicBud.Add(CurrentItem);
                    }

                    //Вид
                    iFind = dsLogicBud.FindIndex(delegate(DataPrint c1) { return c1.CODE_RAZDEL + c1.CODE_PODRAZDEL == c.RAZDELCode && c1.CODE_STATIA == c.STATIACode && c1.CODE_VID == c.VIDCode; });
                    if (iFind != -1)
                    {
                        dsLogicBud[iFind].SUM_YEAR1 += c.SUM_YEAR1;
                        dsLogicBud[iFind].SUM_YEAR2 += c.SUM_YEAR2;
                        dsLogicBud[iFind].SUM_YEAR3 += c.SUM_YEAR3;
                    }
                    else
                    {
                        CurrentItem = new DataPrint();
                        CurrentItem.CODE_RAZDEL = c.RAZDELCode.Substring(0, 2);
                        CurrentItem.CODE_PODRAZDEL = c.RAZDELCode.Substring(2, 2);
                        CurrentItem.CODE_STATIA = c.STATIACode;
                        CurrentItem.CODE_VID = c.VIDCode;
                        CurrentItem.CODE_KOSGU = "";

                        #region NAME

                        string sSQL1 = "SELECT F_NAME_VID FROM KLK_VID WHERE CODE_VID = ? and KLK_VID.SIGN_DELETE = 'W'";
                        OleDbCommand command = new OleDbCommand(sSQL1, Cls_Access.OleDbConnect);
                        command.Parameters.AddWithValue("@p1", c.VIDCode);
                        OleDbDataReader reader = command.ExecuteReader();

                        if (reader.HasRows)
                            while (reader.Read())
                            {
                                CurrentItem.NAME = reader["F_NAME_VID"].ToString();
                            }
                        else { CurrentItem.NAME = ""; }
                        reader.Close();

                        #endregion

                        CurrentItem.SUM_YEAR1 = c.SUM_YEAR1;
                        CurrentItem.SUM_YEAR2 = c.SUM_YEAR2;
                        CurrentItem.SUM_YEAR3 = c.SUM_YEAR3;
                        dsLogicBud.Add(CurrentItem);
                    }

                    //Добавляем КОСГУ 900 в КОСГУ 200 c 1 января 2014 года
                    CurrentItem = new DataPrint();
                    // Each Data row again gets its own unmerged KOSGU leaf row.
                    CurrentItem.CODE_RAZDEL = c.RAZDELCode.Substring(0, 2);
                    CurrentItem.CODE_PODRAZDEL = c.RAZDELCode.Substring(2, 2);
                    CurrentItem.CODE_STATIA = c.STATIACode;
                    CurrentItem.CODE_VID = c.VIDCode;
                    CurrentItem.CODE_KOSGU = c.KOSGUCode;

                    #region NAME

                    string _sSQL1 = "SELECT F_NAME_KOSGU FROM KLK_KOSGU WHERE CODE_KOSGU = ? and KLK_KOSGU.SIGN_DELETE = 'W'";
                    OleDbCommand _command = new OleDbCommand(_sSQL1, Cls_Access.OleDbConnect);
                    _command.Parameters.AddWithValue("@p1", c.KOSGUCode);
                    OleDbDataReader _reader = _command.ExecuteReader();

                    if (_reader.HasRows)
                        while (_reader.Read())
                        {
                            CurrentItem.NAME = _reader["F_NAME_KOSGU"].ToString();
                        }
                    else { CurrentItem.NAME = ""; }
                    _reader.Close();

                    #endregion

                    CurrentItem.SUM_YEAR1 = c.SUM_YEAR1;
                    CurrentItem.SUM_YEAR2 = c.SUM_YEAR2;
                    CurrentItem.SUM_YEAR3 = c.SUM_YEAR3;
                    // Added unconditionally: unlike Print there is no GRBSCode or "900" check
                    // here, so a "900" leaf is printed while the walk below still stops at a "900"
                    // parent.
                    dsLogicBud.Add(CurrentItem);

                    Boolean bTest;
                    //Добавляем группы, если КОСГУ подгруппа или статья
                    bTest = true;
                    // The parent walk is the same as in Print: it climbs SPR_KOSGU until a code
                    // has no row or a parent is "900", adding sums to or creating a group row for
                    // each parent on the way.
                    string _sCode = c.KOSGUCode;
                    while (bTest)
                    {
                        _sSQL1 = "SELECT SPR_KOSGU.CODE_KOSGU_H, KLK_KOSGU.F_NAME_KOSGU FROM SPR_KOSGU LEFT JOIN KLK_KOSGU ON KLK_KOSGU.CODE_KOSGU = SPR_KOSGU.CODE_KOSGU_H WHERE SPR_KOSGU.CODE_KOSGU = ?";
                        _command = new OleDbCommand(_sSQL1, Cls_Access.OleDbConnect);
                        _command.Parameters.AddWithValue("@p1", _sCode);
                        _reader = _command.ExecuteReader();
                        if (_reader.HasRows)
                        {
                            while (_reader.Read())
                            {
                                _sCode = _reader["CODE_KOSGU_H"].ToString();
                                if (_sCode == "900")
                                {
                                    bTest = false;
                                    break;
                                }

                                //КОСГУ ГРУППА
                                iFind = dsLogicBud.FindIndex(delegate(DataPrint c1) { return c1.CODE_RAZDEL + c1.CODE_PODRAZDEL == c.RAZDELCode && c1.CODE_STATIA == c.STATIACode && c1.CODE_VID == c.VIDCode && c1.CODE_KOSGU == _sCode; });
                                if (iFind != -1)
                                {
                                    dsLogicBud[iFind].SUM_YEAR1 += c.SUM_YEAR1;
                                    dsLogicBud[iFind].SUM_YEAR2 += c.SUM_YEAR2;
                                    dsLogicBud[iFind].SUM_YEAR3 += c.SUM_YEAR3;
                                }
                                else
                                {
                                    CurrentItem = new DataPrint();
                                    CurrentItem.CODE_RAZDEL = c.RAZDELCode.Substring(0, 2);
                                    CurrentItem.CODE_PODRAZDEL = c.RAZDELCode.Substring(2, 2);
                                    CurrentItem.CODE_STATIA = c.STATIACode;
                                    CurrentItem.CODE_VID = c.VIDCode;
                                    CurrentItem.CODE_KOSGU = _sCode;
                                    CurrentItem.NAME = _reader["F_NAME_KOSGU"].ToString();
                                    CurrentItem.SUM_YEAR1 = c.SUM_YEAR1;
                                    CurrentItem.SUM_YEAR2 = c.SUM_YEAR2;
                                    CurrentItem.SUM_YEAR3 = c.SUM_YEAR3;
                                    dsLogicBud.Add(CurrentItem);
                                }

                            }
                        }
                        else
                        {
                            bTest = false;
                        }
                        _reader.Close();
                    }
                }

                // No per-year branch: the sorted list is copied as it is, so "200", "999" and
                // "210" rows all appear and no spacer row is written.
                dsLogicBud = dsLogicBud.OrderBy(c => c.CODE_RAZDEL).ThenBy(c1 => c1.CODE_RAZDEL + c1.CODE_PODRAZDEL).ThenBy(c2 => c2.CODE_RAZDEL + c2.CODE_PODRAZDEL + c2.CODE_STATIA).ThenBy(c3 => c3.CODE_RAZDEL + c3.CODE_PODRAZDEL + c3.CODE_STATIA + c3.CODE_VID).ThenBy(c4 => c4.CODE_RAZDEL + c4.CODE_PODRAZDEL + c4.CODE_STATIA + c4.CODE_VID + c4.CODE_KOSGU).ToList();

                dtPart2.Rows.Clear();
                foreach (DataPrint _print in dsLogicBud)
                {
                    CurrentItem = _print;

                    System.Data.DataRow r3 = dtPart2.NewRow();
                    object[] obtmp = new object[9];
                    obtmp[0] = CurrentItem.NAME;
                    obtmp[1] = CurrentItem.CODE_RAZDEL;
                    obtmp[2] = CurrentItem.CODE_PODRAZDEL;
                    obtmp[3] = CurrentItem.CODE_STATIA;
                    obtmp[4] = CurrentItem.CODE_VID;
                    obtmp[5] = CurrentItem.CODE_KOSGU;
                    obtmp[6] = CurrentItem.SUM_YEAR1.ToString("#,##0.0");
                    obtmp[7] = CurrentItem.SUM_YEAR2.ToString("#,##0.0");
                    obtmp[8] = CurrentItem.SUM_YEAR3.ToString("#,##0.0");
                    r3.ItemArray = obtmp;
                    dtPart2.Rows.Add(r3);
                }

            }

            #endregion

            #region DataPart3

            //Раздел 3
            System.Data.DataTable dtPart3 = new System.Data.DataTable("IST");
            dtPart3.Columns.Add(new System.Data.DataColumn("NAME_IST"));
            dtPart3.Columns.Add(new System.Data.DataColumn("CODE_IST"));
            dtPart3.Columns.Add(new System.Data.DataColumn("SUM_YEAR1"));
            dtPart3.Columns.Add(new System.Data.DataColumn("SUM_YEAR2"));
            dtPart3.Columns.Add(new System.Data.DataColumn("SUM_YEAR3"));

            
            if (DataPart3.Count > 0)
            {
                iTypeSP = 3;

                string s1;
                int iStartPack;
                string s3;

                List<DataPrint> hierarchy = new List<DataPrint>();
                iStartPack = 0;

                // The source tree is built exactly as in Print: one leaf appended per Data row,
                // new ancestors inserted above it, existing ones receiving its sums.
                foreach (Data c in DataPart3)
                {
                    CurrentItem = new DataPrint();
                    CurrentItem.CODE_RAZDEL = c.RAZDELCode;
                    string sSQL1 = "SELECT F_NAME_IST FROM KLK_IST WHERE CODE_IST = ?";
                    OleDbCommand command = new OleDbCommand(sSQL1, Cls_Access.OleDbConnect);
                    command.Parameters.AddWithValue("@p1", c.RAZDELCode);
                    OleDbDataReader reader = command.ExecuteReader();

                    if (reader.HasRows)
                        while (reader.Read())
                        {
                            CurrentItem.NAME = reader["F_NAME_IST"].ToString();
                        }
                    else { CurrentItem.NAME = ""; }
                    reader.Close();

                    CurrentItem.SUM_YEAR1 = c.SUM_YEAR1;
                    CurrentItem.SUM_YEAR2 = c.SUM_YEAR2;
                    CurrentItem.SUM_YEAR3 = c.SUM_YEAR3;
                    CurrentItem.TREE = c.RAZDELCode;
                    hierarchy.Add(CurrentItem);
                    iStartPack = hierarchy.Count - 1;

                    //Родители
                    Boolean bFind = true;
                    s1 = c.RAZDELCode;
                    s3 = s1;

                    while (bFind)
                    {
                        sSQL1 = "SELECT SPR_IST.CODE_IST_H, KLK_IST.F_NAME_IST FROM SPR_IST LEFT JOIN KLK_IST ON KLK_IST.CODE_IST = SPR_IST.CODE_IST_H WHERE SPR_IST.CODE_IST = ? and KLK_IST.SIGN_DELETE = 'W'";
                        command = new OleDbCommand(sSQL1, Cls_Access.OleDbConnect);
                        command.Parameters.AddWithValue("@p1", s1);
                        reader = command.ExecuteReader();
                        if (reader.HasRows)
                        {
                            CurrentItem = new DataPrint();
                            while (reader.Read())
                            {
                                s1 = reader["CODE_IST_H"].ToString();
                                if (s1 == "")
                                {
                                    bFind = false;
                                    break;
                                }

                                int iFind = hierarchy.FindIndex(delegate(DataPrint c1) { return c1.CODE_RAZDEL == reader["CODE_IST_H"].ToString(); });
                                if (iFind != -1)
                                {
                                    hierarchy[iFind].SUM_YEAR1 += c.SUM_YEAR1;
                                    hierarchy[iFind].SUM_YEAR2 += c.SUM_YEAR2;
                                    hierarchy[iFind].SUM_YEAR3 += c.SUM_YEAR3;
                                }
                                else
                                {
                                    CurrentItem = new DataPrint();
                                    CurrentItem.NAME = reader["F_NAME_IST"].ToString();
                                    CurrentItem.CODE_RAZDEL = reader["CODE_IST_H"].ToString();
                                    CurrentItem.SUM_YEAR1 = c.SUM_YEAR1;
                                    CurrentItem.SUM_YEAR2 = c.SUM_YEAR2;
                                    CurrentItem.SUM_YEAR3 = c.SUM_YEAR3;
                                    s3 = CurrentItem.CODE_RAZDEL + "-" + s3;
                                    CurrentItem.TREE = s3;

                                    if (iStartPack >= 0)
                                        hierarchy.Insert(iStartPack, CurrentItem);
                                    else
                                        hierarchy.Insert(0, CurrentItem);
                                }
                            }
                        }
                        else
                        {
                            bFind = false;
                        }
                        reader.Close();
                    }

                }

                dtPart3.Rows.Clear();
                foreach (DataPrint _print in hierarchy)
                {
                    CurrentItem = _print;

                    System.Data.DataRow r3 = dtPart3.NewRow();
                    r3.ItemArray = new object[] { CurrentItem.NAME, CurrentItem.CODE_RAZDEL, CurrentItem.SUM_YEAR1.ToString("#,##0.0"), CurrentItem.SUM_YEAR2.ToString("#,##0.0"), CurrentItem.SUM_YEAR3.ToString("#,##0.0") };
                    dtPart3.Rows.Add(r3);
                }
            }

            #endregion

            #endregion

            //Определяем стандарт формы
            FastReport.Report rep = new FastReport.Report();

            // The templates differ from Print only in their file names.
            switch (iTypeSP)
            {
                case 1:
                    rep.Load(Application.StartupPath + "\\RepPacket\\REP_SPR_9_BA.frx");
                    break;
                case 2:
                    rep.Load(Application.StartupPath + "\\RepPacket\\REP_SPR_9_BA_LBO.frx");
                    break;
                case 3:
                    rep.Load(Application.StartupPath + "\\RepPacket\\REP_SPR_9_IST.frx");
                    break;
            }

            rep.RegisterData(dtPart1, "BA");
            rep.RegisterData(dtPart2, "LBO");
            rep.RegisterData(dtPart3, "IST");

            FastReport.ReportPage page = (FastReport.ReportPage)rep.Pages[0];


            for (int i = 0; i <= page.Bands.Count - 1; i++)
            {
                if (page.Bands[i].Name == "DataBA")
                {
                    ((FastReport.DataBand)page.Bands[i]).DataSource = rep.Dictionary.DataSources[0];
                }

                if (page.Bands[i].Name == "DataLBO")
                {
                    ((FastReport.DataBand)page.Bands[i]).DataSource = rep.Dictionary.DataSources[1];
                }
                if (page.Bands[i].Name == "DataIst")
                {
                    ((FastReport.DataBand)page.Bands[i]).DataSource = rep.Dictionary.DataSources[2];
                }
            }


            // As in Print, the control number reflects the static fields left by the last reader.
            rep.SetParameterValue("KONTR_CHISLO", MakeControlNumber().ToString());

            rep.SetParameterValue("GRBS_NAME", GRBSName);
            rep.SetParameterValue("GRBS_CODE", GRBSCode);
            rep.SetParameterValue("DEP_NAME", DepName);
            rep.SetParameterValue("DEP_CODE", DepCode);
            rep.SetParameterValue("CH_IZM_NAME", ChangeName);
            rep.SetParameterValue("CH_IZM_CODE", ChangeCode);

            rep.SetParameterValue("tYEAR", int.Parse(FinYear));

            rep.SetParameterValue("DATEFORPRINT", DateForm.ToString("dd.MM.yyyy"));

            // Same status text as Print, but the optional lines are labelled "Номер ФК" and "Дата
            // ФК" instead of the decision labels.
            string s = "Состояние: " + _Packet.ResultMessage;
            if (!string.IsNullOrEmpty(_Packet.NumberRS))
                s = s + "\r\nНомер ФК: " + _Packet.NumberRS;
            if (!string.IsNullOrEmpty(_Packet.DateRS))
                s = s + "\r\nДата ФК: " + _Packet.DateRS;
            rep.SetParameterValue("MessageMFRF", s);

            string sReason = "";
            if (ReasonText.Trim() != "")
                sReason = ReasonText;

            if (ReasonDate != null)
                sReason = sReason + " от " + ReasonDate.Value.ToString("dd.MM.yyyy");

            if (ReasonNumber.Trim() != "")
                sReason = sReason + " № " + ReasonNumber.Trim();

            rep.SetParameterValue("OSN", sReason);

            // The report is disposed as soon as Show returns.
            rep.Show();
            rep.Dispose();

        }

        /// <summary>
        /// Builds two tables for a document read by ReadPril14: BA from DataPart1's KOSGU rows and
        /// their parent groups, and IST from DataPart2's source codes with a totals row. It passes
        /// the full header, SBP and classification codes and names included, to the REP_SPR_14
        /// templates.
        /// </summary>
        public static void PrintPril14(objPacket _Packet)
        {
            #region Data to print

            int iTypeSP = 0;

            //Раздел 1
            System.Data.DataTable dtPart1 = new System.Data.DataTable("BA");
            // This BA table holds only a name, the KOSGU code and the three sums, matching the
            // KOSGU-only rows that ReadPril14 puts in part 1.
            dtPart1.Columns.Add(new System.Data.DataColumn("NAME"));
            dtPart1.Columns.Add(new System.Data.DataColumn("CODE_KOSGU"));
            dtPart1.Columns.Add(new System.Data.DataColumn("SUM_YEAR1"));
            dtPart1.Columns.Add(new System.Data.DataColumn("SUM_YEAR2"));
            dtPart1.Columns.Add(new System.Data.DataColumn("SUM_YEAR3"));

            List<DataPrint> dsPrint = new List<DataPrint>();

            DataPrint CurrentItem;

            // Clear must still have run before this method, since DataPart2 further down is used
            // without a null check.
            if (DataPart1 != null && DataPart1.Count > 0)
            {
                iTypeSP = 1;

                foreach (Data c in DataPart1)
                {
                    // Rows are keyed by KOSGU code alone, with no section or type path, so a group
                    // reached from several leaves collects all their sums in one row.
                    int iFind = 0;
                    CurrentItem = new DataPrint();
                    CurrentItem.CODE_KOSGU = c.KOSGUCode;

                    #region NAME

                    string sSQL1 = "SELECT F_NAME_KOSGU FROM KLK_KOSGU WHERE CODE_KOSGU = ? and KLK_KOSGU.SIGN_DELETE = 'W'";
                    OleDbCommand command = new OleDbCommand(sSQL1, Cls_Access.OleDbConnect);
                    command.Parameters.AddWithValue("@p1", c.KOSGUCode);
                    OleDbDataReader reader = command.ExecuteReader();

                    if (reader.HasRows)
                        while (reader.Read())
                        {
                            CurrentItem.NAME = reader["F_NAME_KOSGU"].ToString();
                        }
                    else { CurrentItem.NAME = ""; }
                    reader.Close();

                    #endregion

                    CurrentItem.SUM_YEAR1 = c.SUM_YEAR1;
                    CurrentItem.SUM_YEAR2 = c.SUM_YEAR2;
                    CurrentItem.SUM_YEAR3 = c.SUM_YEAR3;
                    // Each leaf is appended without merging; two Data rows with the same KOSGU
                    // give two rows with that code.
                    dsPrint.Add(CurrentItem);


                    //Добавляем группы, если КОСГУ подгруппа или статья
                    Boolean bTest = true;
                    string _sCode = c.KOSGUCode;
                    // Unlike Print there is no "900" stop: the walk ends only when a code has no
                    // SPR_KOSGU row, so every ancestor, "900" included, gets a row.
                    while (bTest)
                    {
                        sSQL1 = "SELECT SPR_KOSGU.CODE_KOSGU_H, KLK_KOSGU.F_NAME_KOSGU FROM SPR_KOSGU LEFT JOIN KLK_KOSGU ON KLK_KOSGU.CODE_KOSGU = SPR_KOSGU.CODE_KOSGU_H WHERE SPR_KOSGU.CODE_KOSGU = ?";
                        command = new OleDbCommand(sSQL1, Cls_Access.OleDbConnect);
                        command.Parameters.AddWithValue("@p1", _sCode);
                        reader = command.ExecuteReader();
                        if (reader.HasRows)
                        {
                            while (reader.Read())
                            {
                                _sCode = reader["CODE_KOSGU_H"].ToString();

                                // The lookup also matches leaf rows, so a parent code that also
                                // appears as a leaf adds its sums into the first row with that
                                // code instead of creating a group row.
                                iFind = dsPrint.FindIndex(delegate(DataPrint c1) { return c1.CODE_KOSGU == _sCode; });
                                if (iFind != -1)
                                {
                                    dsPrint[iFind].SUM_YEAR1 += c.SUM_YEAR1;
                                    dsPrint[iFind].SUM_YEAR2 += c.SUM_YEAR2;
                                    dsPrint[iFind].SUM_YEAR3 += c.SUM_YEAR3;
                                }
                                else
                                {
                                    // A new group row takes its name from the joined KLK_KOSGU
                                    // column, which this query reads without a SIGN_DELETE
                                    // condition.
                                    CurrentItem = new DataPrint();
                                    CurrentItem.CODE_KOSGU = _sCode;
                                    CurrentItem.NAME = reader["F_NAME_KOSGU"].ToString();
                                    CurrentItem.SUM_YEAR1 = c.SUM_YEAR1;
                                    CurrentItem.SUM_YEAR2 = c.SUM_YEAR2;
                                    CurrentItem.SUM_YEAR3 = c.SUM_YEAR3;
                                    dsPrint.Add(CurrentItem);
                                }
                            }
                        }
                        else
                        {
                            // No SPR_KOSGU row for the current code ends this leaf's walk.
                            bTest = false;
                        }
                        reader.Close();

                    }
                }

                // С 2014 переносим 900 в 100
                for (int i = 0; i < dsPrint.Count; i++)
                {
                    // Renaming "900" to "100" before sorting moves that row ahead of the "2xx"
                    // codes, and the copy loop renames it back, so it is printed with its own code
                    // first. Example: 900, 211, 210 sort as 100, 210, 211 and print as 900, the
                    // spacer, 210, 211. A row already holding "100" is printed as "900" too.
                    if (dsPrint[i].CODE_KOSGU == "900")
                        dsPrint[i].CODE_KOSGU = "100";
                }

                // Ordering is by the KOSGU string only; codes of equal length sort in numeric
                // order.
                dsPrint = dsPrint.OrderBy(c => c.CODE_KOSGU).ToList();
                

                dtPart1.Rows.Clear();
                for (int i = 0; i < dsPrint.Count; i++)
                {
                    // Rows coded "200" and "999" are left out of the table here only; the sums
                    // they received remain in any ancestor rows already built.
                    if (dsPrint[i].CODE_KOSGU == "200")
                        continue;
                    if (dsPrint[i].CODE_KOSGU == "999")
                    {
                        continue;
                    }
                    // Renaming happens after the sort, so the order is unaffected; it changes the
                    // DataPrint object itself, not a copy.
                    if (dsPrint[i].CODE_KOSGU == "100")
                        dsPrint[i].CODE_KOSGU = "900";

                    System.Data.DataRow r3 = dtPart1.NewRow();
                    object[] obtmp = new object[5];
                    // A spacer row holding only "из них:" precedes the "210" row; it is a
                    // five-element array with the other cells left unset.
                    if (dsPrint[i].CODE_KOSGU == "210")
                    {
                        obtmp[0] = "из них:";
                        r3.ItemArray = obtmp;
                        dtPart1.Rows.Add(r3);
                    }

                    r3 = dtPart1.NewRow();
                    obtmp = new object[5];
                    obtmp[0] = dsPrint[i].NAME;
                    obtmp[1] = dsPrint[i].CODE_KOSGU;
                    obtmp[2] = dsPrint[i].SUM_YEAR1.ToString("#,##0.0");
                    obtmp[3] = dsPrint[i].SUM_YEAR2.ToString("#,##0.0");
                    obtmp[4] = dsPrint[i].SUM_YEAR3.ToString("#,##0.0");
                    r3.ItemArray = obtmp;
                    dtPart1.Rows.Add(r3);
                }

            }

            //Раздел 3
            System.Data.DataTable dtPart2 = new System.Data.DataTable("IST");
            // This IST table gets, in addition to the source tree, a totals row keyed by the
            // all-zero code.
            dtPart2.Columns.Add(new System.Data.DataColumn("NAME_IST"));
            dtPart2.Columns.Add(new System.Data.DataColumn("CODE_IST"));
            dtPart2.Columns.Add(new System.Data.DataColumn("SUM_YEAR1"));
            dtPart2.Columns.Add(new System.Data.DataColumn("SUM_YEAR2"));
            dtPart2.Columns.Add(new System.Data.DataColumn("SUM_YEAR3"));

            // iTypeSP becomes 2 for the source part; this method has no third part.
            if (DataPart2.Count > 0)
            {
                iTypeSP = 2;

                string s1;
                int iStartPack;
                string s3;

                List<DataPrint> hierarchy = new List<DataPrint>();
                iStartPack = 0;

                // Leaves and ancestors are built exactly as in Print's part 3, from DataPart2,
                // where ReadPril14 puts the CODE_IST rows.
                foreach (Data c in DataPart2)
                {
                    CurrentItem = new DataPrint();
                    CurrentItem.CODE_RAZDEL = c.RAZDELCode;
                    string sSQL1 = "SELECT F_NAME_IST FROM KLK_IST WHERE CODE_IST = ?";
                    OleDbCommand command = new OleDbCommand(sSQL1, Cls_Access.OleDbConnect);
                    command.Parameters.AddWithValue("@p1", c.RAZDELCode);
                    OleDbDataReader reader = command.ExecuteReader();

                    if (reader.HasRows)
                        while (reader.Read())
                        {
                            CurrentItem.NAME = reader["F_NAME_IST"].ToString();
                        }
                    else { CurrentItem.NAME = ""; }
                    reader.Close();

                    CurrentItem.SUM_YEAR1 = c.SUM_YEAR1;
                    CurrentItem.SUM_YEAR2 = c.SUM_YEAR2;
                    CurrentItem.SUM_YEAR3 = c.SUM_YEAR3;
                    CurrentItem.TREE = c.RAZDELCode;
                    hierarchy.Add(CurrentItem);
                    iStartPack = hierarchy.Count - 1;

                    //Родители
                    Boolean bFind = true;
                    s1 = c.RAZDELCode;
                    s3 = s1;

                    while (bFind)
                    {
                        sSQL1 = "SELECT SPR_IST.CODE_IST_H, KLK_IST.F_NAME_IST FROM SPR_IST LEFT JOIN KLK_IST ON KLK_IST.CODE_IST = SPR_IST.CODE_IST_H WHERE SPR_IST.CODE_IST = ? and KLK_IST.SIGN_DELETE = 'W'";
                        command = new OleDbCommand(sSQL1, Cls_Access.OleDbConnect);
                        command.Parameters.AddWithValue("@p1", s1);
                        reader = command.ExecuteReader();
                        if (reader.HasRows)
                        {
                            CurrentItem = new DataPrint();
                            while (reader.Read())
                            {
                                s1 = reader["CODE_IST_H"].ToString();
                                if (s1 == "")
                                {
                                    bFind = false;
                                    break;
                                }

                                int iFind = hierarchy.FindIndex(delegate(DataPrint c1) { return c1.CODE_RAZDEL == reader["CODE_IST_H"].ToString(); });
                                if (iFind != -1)
                                {
                                    hierarchy[iFind].SUM_YEAR1 += c.SUM_YEAR1;
                                    hierarchy[iFind].SUM_YEAR2 += c.SUM_YEAR2;
                                    hierarchy[iFind].SUM_YEAR3 += c.SUM_YEAR3;
                                }
                                else
                                {
                                    CurrentItem = new DataPrint();
                                    CurrentItem.NAME = reader["F_NAME_IST"].ToString();
                                    CurrentItem.CODE_RAZDEL = reader["CODE_IST_H"].ToString();
                                    CurrentItem.SUM_YEAR1 = c.SUM_YEAR1;
                                    CurrentItem.SUM_YEAR2 = c.SUM_YEAR2;
                                    CurrentItem.SUM_YEAR3 = c.SUM_YEAR3;
                                    s3 = CurrentItem.CODE_RAZDEL + "-" + s3;
                                    CurrentItem.TREE = s3;

                                    if (iStartPack >= 0)
                                        hierarchy.Insert(iStartPack, CurrentItem);
                                    else
                                        hierarchy.Insert(0, CurrentItem);
                                }
                            }
                        }
                        else
                        {
                            bFind = false;
                        }
                        reader.Close();
                    }

                }




                Boolean bFind2 = true;
                // The totals row is inserted at index 0 only if no row already has the all-zero
                // code; it starts at zero and is filled by the loop below.
                if (hierarchy.Where(c => c.CODE_RAZDEL == "00000000000000000").Count() == 0)
                {
                    CurrentItem = new DataPrint();
                    CurrentItem.NAME = "Итого";
                    CurrentItem.CODE_RAZDEL = "00000000000000000";
                    CurrentItem.SUM_YEAR1 = 0;
                    CurrentItem.SUM_YEAR2 = 0;
                    CurrentItem.SUM_YEAR3 = 0;
                    CurrentItem.TREE = CurrentItem.CODE_RAZDEL;
                    hierarchy.Insert(0, CurrentItem);
                }


                dtPart2.Rows.Clear();
                foreach(DataPrint _print in hierarchy)
                {
                    CurrentItem = _print;

                    // A row whose code has no SPR_IST entry has no recorded parent, so only the
                    // top of each chain is added into hierarchy[0], counting a leaf's sums once
                    // instead of once per level. Example: leaf L of 10.0 under root R, where only
                    // L has an SPR_IST row: R adds 10.0 to the total, L adds nothing. A freshly
                    // inserted totals row is visited first while still zero, so adding it to
                    // itself changes nothing.
                    string sSQL1 = "SELECT SPR_IST.CODE_IST FROM SPR_IST WHERE SPR_IST.CODE_IST = ?";
                    OleDbCommand command = new OleDbCommand(sSQL1, Cls_Access.OleDbConnect);
                    command.Parameters.AddWithValue("@p1", CurrentItem.CODE_RAZDEL);
                    OleDbDataReader reader = command.ExecuteReader();
                    bFind2 = reader.HasRows;
                    reader.Close();
                    if (!bFind2)
                    {
                        hierarchy[0].SUM_YEAR1 += CurrentItem.SUM_YEAR1;
                        hierarchy[0].SUM_YEAR2 += CurrentItem.SUM_YEAR2;
                        hierarchy[0].SUM_YEAR3 += CurrentItem.SUM_YEAR3;
                    }

                }


                // The second pass writes the rows in hierarchy order, after the totals have been
                // accumulated, so the totals row printed first shows its final sums.
                foreach (DataPrint _print in hierarchy)
                {
                    CurrentItem = _print;

                    System.Data.DataRow r3 = dtPart2.NewRow();
                    r3.ItemArray = new object[] { CurrentItem.NAME, CurrentItem.CODE_RAZDEL, CurrentItem.SUM_YEAR1.ToString("#,##0.0"), CurrentItem.SUM_YEAR2.ToString("#,##0.0"), CurrentItem.SUM_YEAR3.ToString("#,##0.0") };
                    dtPart2.Rows.Add(r3);
                }
            }

            #endregion

            //Определяем стандарт формы
            FastReport.Report rep = new FastReport.Report();

            // iTypeSP is 2 whenever DataPart2 has rows, even if part 1 has rows too, so the
            // Part_II template is chosen in that case.
            switch (iTypeSP)
            {
                case 1:
                    rep.Load(Application.StartupPath + "\\RepPacket\\REP_SPR_14_Part_I.frx");
                    break;
                case 2:
                    rep.Load(Application.StartupPath + "\\RepPacket\\REP_SPR_14_Part_II.frx");
                    break;
            }

            // Only two tables are registered, so DataIst is bound to data source 1 here rather
            // than 2.
            rep.RegisterData(dtPart1, "BA");
            rep.RegisterData(dtPart2, "IST");

            FastReport.ReportPage page = (FastReport.ReportPage)rep.Pages[0];


            for (int i = 0; i <= page.Bands.Count - 1; i++)
            {
                if (page.Bands[i].Name == "DataBA")
                {
                    ((FastReport.DataBand)page.Bands[i]).DataSource = rep.Dictionary.DataSources[0];
                }

                if (page.Bands[i].Name == "DataIst")
                {
                    ((FastReport.DataBand)page.Bands[i]).DataSource = rep.Dictionary.DataSources[1];
                }
            }


            // MakeControlNumber takes its second branch here, as long as the file's CODE_SBP was
            // not empty.
            rep.SetParameterValue("KONTR_CHISLO", MakeControlNumber().ToString());

            // The whole ReadPril14 header goes to the report; InfName and Number are not passed.
            rep.SetParameterValue("SBP_NAME", SBPSName);
            rep.SetParameterValue("SBP_CODE", SBPCode);
            rep.SetParameterValue("GRBS_NAME", GRBSName);
            rep.SetParameterValue("GRBS_CODE", GRBSCode);
            rep.SetParameterValue("GPRG_NAME", GPRGSName);
            rep.SetParameterValue("GPRG_CODE", GPRGCode);
            rep.SetParameterValue("QUESTION_NAME", QuestionName);
            rep.SetParameterValue("RAZDEL_NAME", RDName);
            rep.SetParameterValue("RAZDEL_CODE", RDCode);
            rep.SetParameterValue("PRAZDEL_NAME", PRName);
            rep.SetParameterValue("PRAZDEL_CODE", PRCode);
            rep.SetParameterValue("STATIA_NAME", CSName);
            rep.SetParameterValue("STATIA_CODE", CSCode);
            rep.SetParameterValue("VID_NAME", VRName);
            rep.SetParameterValue("VID_CODE", VRCode);
            rep.SetParameterValue("DEP_NAME", DepName);
            rep.SetParameterValue("DEP_CODE", DepCode);
            rep.SetParameterValue("CH_IZM_NAME", ChangeName);
            rep.SetParameterValue("CH_IZM_CODE", ChangeCode);
            rep.SetParameterValue("tYEAR", int.Parse(FinYear));

            rep.SetParameterValue("DATEFORPRINT", DateForm.ToString("dd.MM.yyyy"));

            // Status text with the same "Номер ФК" and "Дата ФК" labels as PrintUVDM.
            string s = "Состояние: " + _Packet.ResultMessage;
            if (!string.IsNullOrEmpty(_Packet.NumberRS))
                s = s + "\r\nНомер ФК: " + _Packet.NumberRS;
            if (!string.IsNullOrEmpty(_Packet.DateRS))
                s = s + "\r\nДата ФК: " + _Packet.DateRS;
            rep.SetParameterValue("MessageMFRF", s);

            // The reason is built as in Print; ReadPril14 may fill all three parts, so date and
            // number usually appear here.
            string sReason = "";
            if (ReasonText.Trim() != "")
                sReason = ReasonText;

            if (ReasonDate != null)
                sReason = sReason + " от " + ReasonDate.Value.ToString("dd.MM.yyyy");

            if (ReasonNumber.Trim() != "")
                sReason = sReason + " № " + ReasonNumber.Trim();

            rep.SetParameterValue("OSN", sReason);

            // The report is disposed as soon as Show returns.
            rep.Show();
            rep.Dispose();

        }

        /// <summary>
        /// Concatenates header fields and every row's codes and sums, in a fixed order and with no
        /// separators, into one string and returns the result of Cls_CRC16.CalcCRC16 on it as text.
        /// Any change to the order, to the date format or to the sum format changes the printed
        /// number.
        /// </summary>
        private static string MakeControlNumber()
        {
            string sNumber = "";
            Data CurrentItem;

            // An empty SBPCode means the document came through Read or ReadUVDM, because Clear
            // leaves it empty; ReadPril14 sets it and so selects the second layout.
            if (string.IsNullOrEmpty(SBPCode))
            {
                //Собираем блок Source (Раздел 5)
                sNumber = GRBSCode;
                // Dates go in as yyyy-MM-dd here, not the dd.MM.yyyy shown on the report.
                sNumber += DateForm.ToString("yyyy-MM-dd");
                sNumber += FinYear;
                // Number and InfCode are empty after ReadUVDM or ReadPril14 respectively and then
                // add nothing to the string.
                sNumber += Number;
                sNumber += DepCode;
                sNumber += ChangeCode;
                // Free text enters as it is, with no separators between fields, so the result
                // depends on the exact whitespace in OSNOV_IZM.
                sNumber += ReasonText;
                if (ReasonDate.HasValue)
                    sNumber += ReasonDate.Value.ToString("yyyy-MM-dd");
                sNumber += ReasonNumber;
                sNumber += QuestionCode;
                sNumber += InfCode;

                //Реквизиты блока Part1
                foreach (Data f in DataPart1)
                {
                    CurrentItem = f;
                    sNumber += CurrentItem.RAZDELCode;
                    sNumber += CurrentItem.STATIACode;
                    sNumber += CurrentItem.VIDCode;

                    // Multiplying by 10 undoes the division done while reading, and "##0" drops
                    // the fraction: 1234.5 gives "12345", 0 gives "0", a negative value keeps its
                    // minus sign, and a value with more decimals is rounded, e.g. 1234.56 gives
                    // "12346".
                    sNumber += (CurrentItem.SUM_YEAR1 * 10).ToString("##0");
                    sNumber += (CurrentItem.SUM_YEAR2 * 10).ToString("##0");
                    sNumber += (CurrentItem.SUM_YEAR3 * 10).ToString("##0");
                }

                //Реквизиты блока Part2
                foreach (Data f in DataPart2)
                {
                    CurrentItem = f;

                    sNumber += CurrentItem.RAZDELCode;
                    sNumber += CurrentItem.STATIACode;
                    sNumber += CurrentItem.VIDCode;
                    sNumber += CurrentItem.KOSGUCode;

                    sNumber += (CurrentItem.SUM_YEAR1 * 10).ToString("##0");
                    sNumber += (CurrentItem.SUM_YEAR2 * 10).ToString("##0");
                    sNumber += (CurrentItem.SUM_YEAR3 * 10).ToString("##0");
                }

                // Part 3 contributes only its CODE_IST code and its sums; the name attribute is
                // not part of the string.
                foreach (Data f in DataPart3)
                {
                    CurrentItem = f;

                    sNumber += CurrentItem.RAZDELCode;

                    sNumber += (CurrentItem.SUM_YEAR1 * 10).ToString("##0");
                    sNumber += (CurrentItem.SUM_YEAR2 * 10).ToString("##0");
                    sNumber += (CurrentItem.SUM_YEAR3 * 10).ToString("##0");
                }
            }
            else
            {
                //Собираем блок Source (Раздел 5)
                sNumber = SBPCode;
                // In this layout SBPCode comes first and the programme and classification codes
                // follow the change code; Number and InfCode are not used.
                sNumber += GRBSCode;
                sNumber += DateForm.ToString("yyyy-MM-dd");
                sNumber += FinYear;
                sNumber += DepCode;
                sNumber += ChangeCode;
                sNumber += GPRGCode;
                sNumber += RDCode;
                sNumber += PRCode;
                sNumber += CSCode;
                sNumber += VRCode;
                // Replace removes every "20" substring, not only a prefix: "05" stays "05", "2005"
                // becomes "05", and "0520" also becomes "05".
                sNumber += QuestionCode.Replace("20", "");
                sNumber += ReasonText;
                if (ReasonDate.HasValue)
                    sNumber += ReasonDate.Value.ToString("yyyy-MM-dd");
                sNumber += ReasonNumber;

                //Реквизиты блока Part1
                foreach (Data f in DataPart1)
                {
                    // For this layout part 1 contributes the KOSGU code and sums, and part 2 below
                    // the CODE_IST code and sums.
                    CurrentItem = f;
                    sNumber += CurrentItem.KOSGUCode;
                    sNumber += (CurrentItem.SUM_YEAR1 * 10).ToString("##0");
                    sNumber += (CurrentItem.SUM_YEAR2 * 10).ToString("##0");
                    sNumber += (CurrentItem.SUM_YEAR3 * 10).ToString("##0");
                }

                foreach (Data f in DataPart2)
                {
                    CurrentItem = f;
                    sNumber += CurrentItem.RAZDELCode;
                    sNumber += (CurrentItem.SUM_YEAR1 * 10).ToString("##0");
                    sNumber += (CurrentItem.SUM_YEAR2 * 10).ToString("##0");
                    sNumber += (CurrentItem.SUM_YEAR3 * 10).ToString("##0");
                }
            }

            // The checksum result is returned in its string form for the KONTR_CHISLO report
            // parameter.
            return Cls_CRC16.CalcCRC16(sNumber).ToString();

        }
        
        /// <summary>
        /// Контроль на СБР
        /// </summary>
        public static cInfo Control(string FilePath)
        {
            // Checks a file before it is loaded: first the name format, then the first SPR element
            // of the XML. bResult is set to true only on the success path, and sMessage carries
            // the reason on either failure path.
            cInfo _res = new cInfo();

            XDocument doc;

            //File
            string sFileName = Path.GetFileName(FilePath);

            //Проверка Имени файла
            if (Path.GetFileNameWithoutExtension(sFileName).Length != 16 || Path.GetExtension(sFileName) != ".xml")
            {
                // Reached when the name without extension is not exactly 16 characters or the
                // extension is not exactly ".xml"; the comparison is case-sensitive, so ".XML"
                // fails.
                _res.sMessage = "Имя файла не соответствует требованиям к форматам и способам передачи в электронном виде данных.";
                return _res;
            }
            // sServer takes the single character at index 13 of the file name; the length check
            // above guarantees that index exists.
            _res.sServer = sFileName.Substring(13, 1);

            try
            {
                //Считываем XML-файл
                doc = XDocument.Load(FilePath);

                //Header
                XElement el = doc.Root.Elements().Where(t => t.Name.LocalName == "SPR").First();
                // Only the first SPR child of the root is inspected. The flags compare exact
                // strings, so only a CODE_DOP_INF of "1" and a CODE_QUESTION of "401" set them;
                // any other value, surrounding whitespace included, leaves them false.
                _res.bDopInf = el.Nodes().Cast<XElement>().Where(t => t.Name.LocalName == "CODE_DOP_INF").First().Value == "1";
                _res.bQuestion = el.Nodes().Cast<XElement>().Where(t => t.Name.LocalName == "CODE_QUESTION").First().Value == "401";
                _res.sDepartment = el.Nodes().Cast<XElement>().Where(t => t.Name.LocalName == "CODE_DEP").First().Value;
                _res.bResult = true;

                return _res;
            }
            catch
            {
                // Any failure, whether unreadable XML, no SPR element, a missing field or a
                // non-element child node, lands here with one generic message.
                _res.sMessage = "Данный файл не является справкой об изменении ФБ, либо поврежден.";
                return _res;
            }

        }
        
        /// <summary>
        /// Returns the NUM_SPR values of all SPR children of the root joined with commas, e.g.
        /// "12,13", or an empty string when there are none or when loading or parsing fails.
        /// </summary>
        public static string Numbers(string FilePath)
        {
            string sRes = "";
            XDocument doc;
            IEnumerable<XElement> XELevel;
            try
            {
                //Считываем XML-файл
                doc = XDocument.Load(FilePath);
                XELevel = doc.Root.Elements().Where(t => t.Name.LocalName == "SPR");
                if (XELevel.Count() > 0)
                {
                    foreach (XElement e in XELevel)
                    {
                        // Whether sRes is empty decides if a comma is needed, so an empty first
                        // number makes the second one start the list without a leading comma.
                        if (sRes == "")
                            sRes = e.Nodes().Cast<XElement>().Where(t => t.Name.LocalName == "NUM_SPR").First().Value.ToString();
                        else
                            sRes = sRes + "," + e.Nodes().Cast<XElement>().Where(t => t.Name.LocalName == "NUM_SPR").First().Value.ToString();

                    }
                }
            }
            catch { return ""; }
            return sRes;
        }

    }
}
