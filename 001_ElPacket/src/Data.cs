/*
 * Data holds one budget line: its classification codes and sums for three years, with COMMENT
 * empty instead of null.
 */
namespace ElPacket
{  
    public class Data
    {
        public string COMMENT = "";
        public string GRBSCode;
        public string RAZDELCode;
        public string STATIACode;
        public string VIDCode;
        public string KOSGUCode;
        public decimal SUM_YEAR1;
        public decimal SUM_YEAR2;
        public decimal SUM_YEAR3;
    }
}
