/*
 * Nested helper classes of Certificate that hold predicates for picking DataPrint rows by their
 * budget codes. DataFilter compares a row's code parts with the codes of the Data record in _lbo.
 * KosguFilter reaches the same codes through its dataFilter reference and adds a KOSGU check
 * against _CODE. ReaderFilter compares with the current record of an OleDbDataReader, so its
 * result depends on where the reader stands when called. Each field must be set before a predicate
 * runs, or it throws NullReferenceException.
 */
using System.Data.OleDb;
using FastReport;
using System.Windows.Forms;

namespace ElPacket
{
    public static partial class Certificate
    {
        private sealed class DataFilter
        {
            public Data _lbo;

            /// <summary>
            /// Only the first two characters of RAZDELCode are compared, so "0102" matches
            /// CODE_RAZDEL "01"; a RAZDELCode shorter than two characters throws.
            /// </summary>
            public bool MatchesRazdel(DataPrint c) =>
                c.CODE_RAZDEL == _lbo.RAZDELCode.Substring(0, 2);

            /// <summary>
            /// Joins razdel and podrazdel before comparing, so "01" and "02" match a RAZDELCode of
            /// "0102".
            /// </summary>
            public bool MatchesStatiaCode(DataPrint c) =>
                c.CODE_RAZDEL + c.CODE_PODRAZDEL == _lbo.RAZDELCode;

            public bool MatchesRazdelStatia(DataPrint c) =>
                c.CODE_RAZDEL + c.CODE_PODRAZDEL == _lbo.RAZDELCode &&
                c.CODE_STATIA == _lbo.STATIACode;
            
            public bool MatchesRazdelStatiaVid(DataPrint c) =>
                c.CODE_RAZDEL + c.CODE_PODRAZDEL == _lbo.RAZDELCode &&
                c.CODE_STATIA == _lbo.STATIACode &&
                c.CODE_VID == _lbo.VIDCode;
        }
        
        private sealed class KosguFilter
        {
            public Certificate.DataFilter dataFilter;
            public Certificate.r outerScope;
            public string _CODE;
            public KosguFilter() { }

            /// <summary>
            /// Same three checks as MatchesRazdelStatiaVid, plus KOSGU equality with _CODE.
            /// </summary>
            public bool MatchesKosgu(DataPrint c) =>
                c.CODE_RAZDEL + c.CODE_PODRAZDEL == dataFilter._lbo.RAZDELCode &&
                c.CODE_STATIA == dataFilter._lbo.STATIACode &&
                c.CODE_VID == dataFilter._lbo.VIDCode &&
                c.CODE_KOSGU == _CODE;
        }

        private sealed class ReaderFilter
        {
            public OleDbDataReader reader;
            public ReaderFilter() { }

            /// <summary>
            /// The indexer reads the column from whichever record the reader is on at call time.
            /// </summary>
            public bool MatchesIstH(DataPrint c) =>
                c.CODE_RAZDEL == reader["CODE_IST_H"].ToString();
        }

        private sealed class ReaderKosguFilter
        {
            public Certificate.ReaderFilter readerFilter;
            public string _CODE;
            public ReaderKosguFilter() { }

            /// <summary>
            /// Only KOSGU is compared here; readerFilter is not consulted.
            /// </summary>
            public bool MatchesKosgu(DataPrint c) =>
                c.CODE_KOSGU == _CODE;
        }
    }
}
