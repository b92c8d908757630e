/*
 * Turns a code into its full name. Each method looks up one KLK_ reference table by its code
 * column, keeps only rows whose SIGN_DELETE is 'W', and returns the first column of the first row
 * it reads. When nothing matches, the name is an empty string. Every result passes through
 * Spravka_5.ReplaceToXML before it is returned, and every query uses the shared open connection
 * FStart.Gds._OleCon2007. infIst differs from the rest by trying a second table when the first one
 * yields an empty name.
 */
using System.Windows.Forms;
using System.Data.OleDb;

namespace RR
{
    public static class InfCode
    {
        #region Расширение информации о коде

        /// <summary>
        /// Функция возвращает наименоване для TP
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public static string infDep(string item)
        {
            // Stays empty unless a row is read, so an unknown code, or one whose row has another
            // SIGN_DELETE mark, gives an empty name.
            string qwery = "";
            // SIGN_DELETE = 'W' is the filter: a code whose row carries any other mark is treated
            // as unknown.
            string code = 
                "SELECT F_NAME_DEP FROM KLK_DEP WHERE CODE_DEP = ? and KLK_DEP.SIGN_DELETE = 'W'";
            OleDbCommand myCommand = new OleDbCommand(code, FStart.Gds._OleCon2007);
            // A null code becomes an empty string, so the query still runs and can match only a
            // row whose code is empty.
            myCommand.Parameters.AddWithValue("@item", item ?? "");
            OleDbDataReader myReader = myCommand.ExecuteReader();
            // If several active rows share the code, only the first one returned is used. The
            // query has no ORDER BY, so the database decides which row that is.
            if (myReader.HasRows)
                if (myReader.Read())
                    qwery = myReader[0].ToString();
            myReader.Close();

            // ReplaceToXML is applied to the empty result as well, not only to a found name.
            return Spravka_5.ReplaceToXML(qwery);
        }

        /// <summary>
        /// Функция возвращает наименоване для TV
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public static string infVIzm(string item)
        {
            // Same lookup as infDep, against KLK_VIDIZM by CODE_VIDIZM, returning F_NAME_VIDIZM.
            string qwery = "";

            string code =
                "SELECT F_NAME_VIDIZM FROM KLK_VIDIZM WHERE CODE_VIDIZM = ? and KLK_VIDIZM.SIGN_DELETE = 'W'";
            OleDbCommand myCommand = new OleDbCommand(code, FStart.Gds._OleCon2007);
            myCommand.Parameters.AddWithValue("@item", item ?? "");
            OleDbDataReader myReader = myCommand.ExecuteReader();
            if (myReader.HasRows)
                if (myReader.Read())
                    qwery = myReader[0].ToString();
            myReader.Close();

            return Spravka_5.ReplaceToXML(qwery);
        }

        /// <summary>
        /// Функция возвращает наименоване для TJDOP
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public static string infDopInf(string item)
        {
            // Same lookup as infDep, against KLK_DOP_INFO by CODE_DOP_INFO.
            string qwery = "";

            string code =
                "SELECT F_NAME_DOP_INFO FROM KLK_DOP_INFO WHERE CODE_DOP_INFO = ? and KLK_DOP_INFO.SIGN_DELETE = 'W'";
            OleDbCommand myCommand = new OleDbCommand(code, FStart.Gds._OleCon2007);
            myCommand.Parameters.AddWithValue("@item", item ?? "");
            OleDbDataReader myReader = myCommand.ExecuteReader();
            if (myReader.HasRows)
                if (myReader.Read())
                    qwery = myReader[0].ToString();
            myReader.Close();

            return Spravka_5.ReplaceToXML(qwery);
        }

        /// <summary>
        /// Функция возвращает наименоване для THVOPR
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public static string infQuestion(string item)
        {
            // Same lookup as infDep, against KLK_QUESTION by CODE_QUESTION.
            string qwery = "";

            string code =
                "SELECT F_NAME_QUESTION FROM KLK_QUESTION WHERE CODE_QUESTION = ? and KLK_QUESTION.SIGN_DELETE = 'W'";
            OleDbCommand myCommand = new OleDbCommand(code, FStart.Gds._OleCon2007);
            myCommand.Parameters.AddWithValue("@item", item ?? "");
            OleDbDataReader myReader = myCommand.ExecuteReader();
            if (myReader.HasRows)
                if (myReader.Read())
                    qwery = myReader[0].ToString();
            myReader.Close();
            return Spravka_5.ReplaceToXML(qwery);
        }

        /// <summary>
        /// Функция возвращает наименоване для нового ГРБС
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public static string infGRBS(string item)
        {
            // Same lookup as infDep, against KLK_GLAVA by CODE_GLAVA, returning F_NAME_GLAVA.
            string qwery = "";

            string code =
                "SELECT F_NAME_GLAVA FROM KLK_GLAVA WHERE CODE_GLAVA = ? and KLK_GLAVA.SIGN_DELETE = 'W'";
            OleDbCommand myCommand = new OleDbCommand(code, FStart.Gds._OleCon2007);
            myCommand.Parameters.AddWithValue("@item", item ?? "");
            OleDbDataReader myReader = myCommand.ExecuteReader();
            if (myReader.HasRows)
                if (myReader.Read())
                    qwery = myReader[0].ToString();
            myReader.Close();

            return Spravka_5.ReplaceToXML(qwery);
        }

        /// <summary>
        /// Функция возвращает наименоване для раздела
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public static string infRD(string item)
        {
            // Same lookup as infDep, against KLK_RAZDEL by CODE_RAZDEL.
            string qwery = "";

            string code =
                "SELECT F_NAME_RAZDEL FROM KLK_RAZDEL WHERE CODE_RAZDEL = ? and KLK_RAZDEL.SIGN_DELETE = 'W'";
            OleDbCommand myCommand = new OleDbCommand(code, FStart.Gds._OleCon2007);
            myCommand.Parameters.AddWithValue("@item", item ?? "");
            OleDbDataReader myReader = myCommand.ExecuteReader();
            if (myReader.HasRows)
                if (myReader.Read())
                    qwery = myReader[0].ToString();
            myReader.Close();
            return Spravka_5.ReplaceToXML(qwery);
        }





        /// <summary>
        /// Функция возвращает наименоване для статьи
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public static string infStatia(string item)
        {
            // Same lookup as infDep, against KLK_STATIA by CODE_STATIA.
            string qwery = "";

            string code =
                "SELECT F_NAME_STATIA FROM KLK_STATIA WHERE CODE_STATIA = ? and KLK_STATIA.SIGN_DELETE = 'W'";
            OleDbCommand myCommand = new OleDbCommand(code, FStart.Gds._OleCon2007);
            myCommand.Parameters.AddWithValue("@item", item ?? "");
            OleDbDataReader myReader = myCommand.ExecuteReader();
            if (myReader.HasRows)
                if (myReader.Read())
                    qwery = myReader[0].ToString();
            myReader.Close();

            return Spravka_5.ReplaceToXML(qwery);
        }

        /// <summary>
        /// Функция возвращает наименоване для вида расходов
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public static string infVR(string item)
        {
            // Same lookup as infDep, against KLK_VID by CODE_VID.
            string qwery = "";

            string code =
                "SELECT F_NAME_VID FROM KLK_VID WHERE CODE_VID = ? and KLK_VID.SIGN_DELETE = 'W'";
            OleDbCommand myCommand = new OleDbCommand(code, FStart.Gds._OleCon2007);
            myCommand.Parameters.AddWithValue("@item", item ?? "");
            OleDbDataReader myReader = myCommand.ExecuteReader();
            if (myReader.HasRows)
                if (myReader.Read())
                    qwery = myReader[0].ToString();
            myReader.Close();

            return Spravka_5.ReplaceToXML(qwery);
        }

        /// <summary>
        /// Функция возвращает наименоване для КОСГУ
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public static string infKOSGU(string item)
        {
            // Same lookup as infDep, against KLK_KOSGU by CODE_KOSGU.
            string qwery = "";

            string code =
                "SELECT F_NAME_KOSGU FROM KLK_KOSGU WHERE CODE_KOSGU = ? and KLK_KOSGU.SIGN_DELETE = 'W'";
            OleDbCommand myCommand = new OleDbCommand(code, FStart.Gds._OleCon2007);
            myCommand.Parameters.AddWithValue("@item", item ?? "");
            OleDbDataReader myReader = myCommand.ExecuteReader();
            if (myReader.HasRows)
                if (myReader.Read())
                    qwery = myReader[0].ToString();
            myReader.Close();

            return Spravka_5.ReplaceToXML(qwery);
        }

        /// <summary>
        /// Функция возвращает наименоване для Источников
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public static string infIst(string item)
        {
            // The first attempt looks in KLK_ISTVNU by CODE_ISTVNU, with the same 'W' filter and
            // first-row rule as infDep.
            string qwery = "";

            string code =
                "SELECT F_NAME_ISTVNU FROM KLK_ISTVNU WHERE CODE_ISTVNU = ? and KLK_ISTVNU.SIGN_DELETE = 'W'";
            OleDbCommand myCommand = new OleDbCommand(code, FStart.Gds._OleCon2007);
            myCommand.Parameters.AddWithValue("@item", item ?? "");
            OleDbDataReader myReader = myCommand.ExecuteReader();
            if (myReader.HasRows)
                if (myReader.Read())
                    qwery = myReader[0].ToString();
            myReader.Close();

            // KLK_ISTVNE is tried only when the first lookup gave an empty string. That also
            // happens when a matching KLK_ISTVNU row has an empty name. If both tables hold the
            // code, the KLK_ISTVNU name wins.
            if (qwery == "")
            {
                code =
                "SELECT F_NAME_ISTVNE FROM KLK_ISTVNE WHERE CODE_ISTVNE = ? and KLK_ISTVNE.SIGN_DELETE = 'W'";
                // The command and reader variables are reused here; the first reader was already
                // closed above, which frees the connection for this query.
                myCommand = new OleDbCommand(code, FStart.Gds._OleCon2007);
                myCommand.Parameters.AddWithValue("@item", item ?? "");
                myReader = myCommand.ExecuteReader();
                if (myReader.HasRows)
                    if (myReader.Read())
                        qwery = myReader[0].ToString();
                myReader.Close();
            }

            // Whichever table supplied the name, or neither, the value passes through ReplaceToXML
            // once.
            return Spravka_5.ReplaceToXML(qwery);
        }

        /// <summary>
        /// Функция возвращает наименование СБП
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public static string infSBP(string item)
        {
            // Same lookup as infDep, against KLK_SBP by CODE_SBP.
            string qwery = "";

            string code =
                "SELECT F_NAME_SBP FROM KLK_SBP WHERE CODE_SBP = ? and KLK_SBP.SIGN_DELETE = 'W'";
            OleDbCommand myCommand = new OleDbCommand(code, FStart.Gds._OleCon2007);
            myCommand.Parameters.AddWithValue("@item", item ?? "");
            OleDbDataReader myReader = myCommand.ExecuteReader();
            if (myReader.HasRows)
                if (myReader.Read())
                    qwery = myReader[0].ToString();
            myReader.Close();
            return Spravka_5.ReplaceToXML(qwery);
        }

        /// <summary>
        /// Функция возвращает наименование Гос.программы
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public static string infGPRG(string item)
        {
            // Same lookup as infDep, against KLK_GPRG by CODE_GPRG.
            string qwery = "";

            string code =
                "SELECT F_NAME_GPRG FROM KLK_GPRG WHERE CODE_GPRG = ? and KLK_GPRG.SIGN_DELETE = 'W'";
            OleDbCommand myCommand = new OleDbCommand(code, FStart.Gds._OleCon2007);
            myCommand.Parameters.AddWithValue("@item", item ?? "");
            OleDbDataReader myReader = myCommand.ExecuteReader();
            if (myReader.HasRows)
                if (myReader.Read())
                    qwery = myReader[0].ToString();
            myReader.Close();
            return Spravka_5.ReplaceToXML(qwery);
        }



        #endregion
    }
}
