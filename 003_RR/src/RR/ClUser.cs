/*
 * Checks a login and password pair against SPR_LOGIN. On a match it keeps the user's id, access
 * code and login, then reads name, post and phone from Spr_user and Spr_post through FindLog.
 * Login calls FindLog only after its own reader is closed, and a failed login leaves the earlier
 * field values unchanged.
 */
using System;
using System.Data.OleDb;
using System.Windows.Forms;

namespace RR
{
    /// <summary>
    /// Пользователь, вошедший в программу. _Id_user = 0 - администратор базы данных (только НСИ).
    /// </summary>
    public class ClUser
    {
        public int _Id_user;
        public int _Code_acces;
        public string _Login = "";
        public string _Fio = "";
        public string _Dolg = "";
        public string _Num_Phone = "";
        public ErrorProvider _ER;

        /// <summary>
        /// Проверка имени и пароля по SPR_LOGIN; при успехе заполняет пользователя.
        /// </summary>
        public bool Login(string PLogin, string PPassword)
        {
            using (OleDbCommand cmd = new OleDbCommand("SELECT ID_USER, CODE_ACCES FROM SPR_LOGIN WHERE LOGIN = ? AND PASSWORD = ?", FStart.Gds._OleCon2007))
            {
                cmd.Parameters.AddWithValue("?", PLogin);
                cmd.Parameters.AddWithValue("?", PPassword);
                OleDbDataReader rd = cmd.ExecuteReader();
                // Only the first matching row is used.
                bool found = rd.Read();
                if (found)
                {
                    _Id_user = Convert.ToInt32(rd["ID_USER"]);
                    _Code_acces = Convert.ToInt32(rd["CODE_ACCES"]);
                    _Login = PLogin;
                }
                rd.Close();
                if (found) FindLog();
                return found;
            }
        }

        /// <summary>
        /// Перечитывает ФИО, должность и телефон пользователя из справочника сотрудников.
        /// </summary>
        public void FindLog()
        {
            // The fields are cleared first, so a user with no Spr_user row ends with empty strings
            // instead of the previous user's data.
            _Fio = "";
            _Dolg = "";
            _Num_Phone = "";
            // The LEFT JOIN keeps users who have no post; a null Name_Post becomes an empty string
            // through ToString.
            string c = " SELECT A.Fio, A.Num_Phone, B.Name_Post FROM Spr_user A LEFT JOIN Spr_post B ON A.Id_post = B.Id_post WHERE A.Id_user = ?";
            using (OleDbCommand cmd = new OleDbCommand(c, FStart.Gds._OleCon2007))
            {
                cmd.Parameters.AddWithValue("?", _Id_user);
                OleDbDataReader rd = cmd.ExecuteReader();
                if (rd.Read())
                {
                    _Fio = rd["Fio"].ToString();
                    _Num_Phone = rd["Num_Phone"].ToString();
                    _Dolg = rd["Name_Post"].ToString();
                }
                rd.Close();
            }
        }
    }
}
