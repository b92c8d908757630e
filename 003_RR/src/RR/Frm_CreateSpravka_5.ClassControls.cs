/*
 * Holds static flags shared by every instance of Frm_CreateSpravka_5 and read and set by its
 * handlers; for example, btnQuestion_Click passes EnVopr501 to the picker and sets EnVidIzm111.
 * Also declares two plain print-row containers, each holding codes and three yearly sums.
 */
using System.Windows.Forms;


namespace RR
{
    public partial class Frm_CreateSpravka_5 : Form
    {
        static class ClassControls
        {
            public static bool
                EnBA = false,
                EnLBO = false,
                EnIST = false,
                MakeR = false,
                MakeIST = false,
                EnStrings = false,
                BaWithLbo = false,
                EnVopr501 = true,
                EnVidIzm111 = true;

            public static int
                BA = 0;
            /// <summary>
            /// Resets the flags to their initial values, except BaWithLbo and BA, which keep
            /// whatever was last assigned.
            /// </summary>
            public static void SetDefault()
            {
                EnBA = false;
                EnLBO = false;
                EnIST = false;
                MakeR = false;
                MakeIST = false;
                EnStrings = false;
                EnVopr501 = true;
                EnVidIzm111 = true;
            }


        }

    }

    public class dataR_Print
    {
        public string NAME,
        CODE_RAZDEL,
        CODE_PODRAZDEL,
        CODE_STATIA,
        CODE_VID,
        CODE_KOSGU;
        public decimal
        SUM_YEAR1,
        SUM_YEAR2,
        SUM_YEAR3;
    }

    public class dataIst_Print
    {
        public string NAME_IST,
        CODE_IST;
        public decimal
        SUM_YEAR1,
        SUM_YEAR2,
        SUM_YEAR3;
        public string TREE;
    }

}
