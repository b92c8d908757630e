/*
 * Declares two plain row types with public fields only and no methods or validation; each pairs
 * integer IDs with code strings and three decimal sums.
 */
using System;

namespace RR
{
    public class Class_Spravka_Data_R
    {
        public int ID_ROW;
        public int ID_SPRAVKA;
        public String CODE_GLAVA;
        public String CODE_RAZDEL;
        public String CODE_STATIA;
        public String CODE_VID;
        public String CODE_KOSGU;
        public decimal SUM_YEAR1;
        public decimal SUM_YEAR2;
        public decimal SUM_YEAR3;
        public String COMMENT = "";
    }
    /// <summary>
    /// Same ID, sum and comment fields as the class above, but CODE_IST replaces its four code
    /// fields after CODE_GLAVA.
    /// </summary>
    public class Class_Spravka_Data_IST
    {
        public int ID_ROW;
        public int ID_SPRAVKA;
        public String CODE_GLAVA;
        public String CODE_IST;
        public decimal SUM_YEAR1;
        public decimal SUM_YEAR2;
        public decimal SUM_YEAR3;
        public String COMMENT = "";
    }

}
