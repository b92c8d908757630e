namespace RR
{
    /// <summary>
    /// Расчетная строка расходного расписания (суммы накапливаются на месте).
    /// </summary>
    public class TRRRows
    {
        public string CODE_RAZDEL, CODE_STATIA, CODE_VID, CODE_KOSGU;
        public decimal SUM_YEAR1, SUM_YEAR2, SUM_YEAR3;
    }

    /// <summary>
    /// Код КОСГУ с кодом вышестоящего и признаком конечности.
    /// </summary>
    public class TKOSGU
    {
        public string CODE_KOSGU, CODE_KOSGU_H, SIGN_TERM;
    }
}
