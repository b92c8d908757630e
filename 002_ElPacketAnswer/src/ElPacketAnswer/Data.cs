/*
 * Plain record: code and name strings, three decimal sums and a comment in public fields.
 */
namespace ElPacketAnswer
{
    public class Data
    {
        public Data()
        {
        }


        public string GRBSCode;
        public string RAZDELCode;
        public string RAZDELName;
        public string STATIACode;
        public string VIDCode;
        public string KOSGUCode;
        /// <summary>
        /// Unlike the code fields, which start null, these start empty.
        /// </summary>
        public string VIDName = "";
        public string KOSGUName = "";
        public decimal SUM_YEAR1;
        public decimal SUM_YEAR2;
        public decimal SUM_YEAR3;
        public string COMMENT = "";
    }
}
