/*
 * Holds one shared OLE DB connection for the whole program. IsConnectToAccess(string) replaces
 * that connection with a new one, opens it and then probes the database with CheckedDB. The
 * parameterless overload only reports whether the shared connection is currently open. Callers
 * must connect first, because CheckedDB reads the static field.
 */
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;

namespace ElPacketAnswer
{
    public static class Cls_Access
    {

        /// <summary>
        /// Shared by every caller, and each call to IsConnectToAccess(string) overwrites it with a
        /// new connection.
        /// </summary>
        public static OleDbConnection OleDbConnect;

        public static bool IsConnectToAccess(string ConnectionString)
        {
            OleDbConnect = new OleDbConnection(ConnectionString);
            if (OleDbConnect != null)
            {
                // An Open failure is caught here, and the state check below then sees a closed
                // connection and returns false.
                try // трай кэтч обязателен
                {
                    OleDbConnect.Open();
                    if (!IsConnectToAccess())
                        return false;
                }
                catch
                {
                    if (!IsConnectToAccess())
                        return false;
                }
                return CheckedDB();
            }
            else
                return true;
        }
        public static bool IsConnectToAccess()
        {
            if (OleDbConnect != null)
            {
                if (OleDbConnect.State == ConnectionState.Open)
                    return true;
                else
                    return false;
            }
            else
                return false;
        }
        public static bool CheckedDB()
        {
            try
            {
                // Проверяем ConnectAccess БД, есть ли таблица в БД
                string strSQL = " select Count(*) from nva_rr_grs";
                // The count is discarded; what matters is whether the query throws, so a missing
                // nva_rr_grs table marks the database as invalid.
                using (OleDbCommand dbDataAdapter = new OleDbCommand(strSQL, OleDbConnect))
                {
                    dbDataAdapter.ExecuteNonQuery();
                }
            }
            catch
            {
                MessageBox.Show("Неккоректная  база данных!", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                OleDbConnect.Close();
                return false;
            }
            return true;
        }

    }
}
