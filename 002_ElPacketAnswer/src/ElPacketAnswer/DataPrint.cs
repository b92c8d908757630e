/*
 * Plain record of a tree string, a name, five code strings and three decimal sums, all as public
 * fields, with every string starting null.
 */
namespace ElPacketAnswer
{
    public class DataPrint
    {
        public DataPrint()
        {
        }

        public string TREE;
        public string NAME;

        public string CODE_RAZDEL;
        public string CODE_PODRAZDEL;
        public string CODE_STATIA;
        public string CODE_VID;
        public string CODE_KOSGU;

        public decimal SUM_YEAR1;
        public decimal SUM_YEAR2;
        public decimal SUM_YEAR3;
    }
}
