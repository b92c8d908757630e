/*
 * Keeps a one-character server type in the table TYPE_SERVER and mirrors it in the static fields
 * TYPE_SERVER and isFill. GetTypeServer ensures the table exists, reads the first row into the
 * fields, and opens Frm_TypeServer when the table is empty. WriteTypeServer ensures the table
 * exists, replaces its content with a single row and updates both fields.
 */
using System.Data.OleDb;

namespace RR
{
    public static class TypeServer
    {
        /// <summary>
        /// Stays empty until a value is read or written, and isFill becomes true at that same
        /// moment.
        /// </summary>
        public static string TYPE_SERVER = "";

        public static bool isFill = false;

        /// <summary>
        /// Процедура определяет, создана ли база подразделений СВОДБЮ-СПРАВКИ по умолчанию - тип сервера не определен
        /// </summary>
        public static void GetTypeServer()
        {
            try
            {
                // CREATE TABLE fails when the table already exists. The empty catch swallows that
                // error and any other, and the finally block runs in every case, so the read below
                // always happens.
                string order = "CREATE TABLE " + " TYPE_SERVER " + "( TYPE_SERVER TEXT(1) )";
                OleDbCommand myCommand = new OleDbCommand(order, FStart.Gds._OleCon2007);
                myCommand.ExecuteNonQuery();
            }
            catch { }
            finally
            {
                string order = "SELECT TYPE_SERVER FROM TYPE_SERVER";
                OleDbCommand myCommand = new OleDbCommand(order, FStart.Gds._OleCon2007);
                OleDbDataReader myReader = myCommand.ExecuteReader();
                // Only the first row is read; WriteTypeServer keeps the table at one row.
                if (myReader.Read())
                {
                    TYPE_SERVER = myReader["TYPE_SERVER"].ToString();
                    isFill = true;
                    myReader.Close();
                }
                else
                {
                    myReader.Close();
                    // The dialog is modal. After it closes, this method does not reread the table
                    // or set TYPE_SERVER and isFill.
                    Frm_TypeServer dlg = new Frm_TypeServer();
                    dlg.ShowDialog();
                }
            }
        }

        /// <summary>
        /// Запись типа сервера
        /// </summary>
        /// <param name="aType"></param>
        public static void WriteTypeServer(string aType)
        {
            try
            {
                string order = "CREATE TABLE " + " TYPE_SERVER " + "( TYPE_SERVER TEXT(1) )";
                OleDbCommand myCommand = new OleDbCommand(order, FStart.Gds._OleCon2007);
                myCommand.ExecuteNonQuery();
            }
            catch { }
            finally
            {
                // Every row is deleted before the insert, so after this call the table holds
                // exactly the one new value.
                string order = "DELETE FROM TYPE_SERVER";
                OleDbCommand myCommand = new OleDbCommand(order, FStart.Gds._OleCon2007);
                myCommand.ExecuteNonQuery();

                order = "INSERT INTO TYPE_SERVER (TYPE_SERVER) VALUES (?) ";
                myCommand = new OleDbCommand(order, FStart.Gds._OleCon2007);
                // A null type is stored in the table as an empty string.
                myCommand.Parameters.AddWithValue("@TYPE_SERVER", aType ?? "");
                myCommand.ExecuteNonQuery();
                isFill = true;
                TYPE_SERVER = aType;

            }
        }





    }
}
