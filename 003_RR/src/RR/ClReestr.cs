/*
 * Holds the fields of one RRR_INFO record and moves them to and from the database over
 * FStart.Gds._OleCon2007, which must be open. RRR_Info_Add inserts a row, reads back its generated
 * id into _ID_RRR and copies that id into Num_RRR. Select_RRR_Info loads the row for _ID_RRR into
 * the fields, Update_RRR_Info writes the fields back, and RRR_Rec_DELETE removes the row. Reset
 * sets every field to 0 or "", which Update_RRR_Info relies on because it reads the Length of the
 * date strings.
 */
using System;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Data.OleDb;

namespace RR
{
    /// <summary>
    /// Функции общего назначения, вызываемые из форм
    /// </summary>
    public class ClReestr
    {
        /// <summary>
        /// This key is used by the select, update and delete methods and is set by RRR_Info_Add.
        /// </summary>
        public Int32 _ID_RRR;
        public String _NUM_RRR;
        public Int16 _ID_STATUS;
        public Int16 _ID_SECRET;
        /// <summary>
        /// Dates are kept as text. Update_RRR_Info sends only the part before the first space.
        /// </summary>
        public String _DATE_RRR;
        public String _DATE_ACTIVE_RRR;
        public String _FIO_EXECUTOR;
        public String _POST_EXECUTOR;
        public String _PHONE_EXECUTOR;
        public String _FIO_CHIEF;
        public String _POST_CHIEF;
        /// <summary>
        /// Сброс
        /// </summary>
        public void Reset()
        {
            // Empty strings rather than nulls keep the Length checks in Update_RRR_Info from
            // throwing.
            _ID_RRR = 0;
            _NUM_RRR = "";
            _ID_STATUS = 0;
            _ID_SECRET = 0;
            _DATE_RRR = "";
            _DATE_ACTIVE_RRR = "";
            _FIO_EXECUTOR = "";
            _POST_EXECUTOR = "";
            _PHONE_EXECUTOR = "";
            _FIO_CHIEF = "";
            _POST_CHIEF = "";
        }
        /// <summary>
        /// Информация о реестре - добавление
        /// </summary>
        public void RRR_Info_Add()
        {
            String Lstr;
            Lstr = " INSERT INTO  RRR_info ";
            Lstr += " (";
            Lstr += " Num_rrr, ";
            Lstr += " ID_STATUS, ";
            Lstr += " ID_SECRET, ";
            Lstr += " Date_RRR, ";
            Lstr += " Fio_EXECUTOR, ";
            Lstr += " POST_EXECUTOR, ";
            Lstr += " PHONE_EXECUTOR) ";
            Lstr += " VALUES( ";
            // Num_rrr starts as a single space and ID_STATUS is fixed at 1. ID_SECRET is
            // concatenated into the SQL as a number.
            Lstr += " ' ',1, ";
            Lstr += _ID_SECRET;
            // OleDb binds ? placeholders by position and ignores parameter names. The four Add
            // calls below must therefore stay in the column order above.
            Lstr += ",?";
            Lstr += ",?";
            Lstr += ",?";
            Lstr += ",?)";
            using (OleDbCommand cmd = new OleDbCommand(Lstr, FStart.Gds._OleCon2007))
            {
                // ?? turns a null field into "", so a missing value is written as an empty string.
                cmd.Parameters.Add(new OleDbParameter("?a", OleDbType.VarChar)).Value = (object)_DATE_RRR ?? "";
                cmd.Parameters.Add(new OleDbParameter("?b", OleDbType.VarChar)).Value = (object)_FIO_EXECUTOR ?? "";
                cmd.Parameters.Add(new OleDbParameter("?c", OleDbType.VarChar)).Value = (object)_POST_EXECUTOR ?? "";
                cmd.Parameters.Add(new OleDbParameter("?d", OleDbType.VarChar)).Value = (object)_PHONE_EXECUTOR ?? "";
                cmd.ExecuteNonQuery();
            }
            // On Jet, @@IDENTITY returns the last autonumber generated on this connection. It must
            // run on the same connection straight after the insert.
            Lstr = " Select @@IDENTITY";
            using (OleDbCommand cmdk = new OleDbCommand(Lstr, FStart.Gds._OleCon2007))
            {
                _ID_RRR = Convert.ToInt32(cmdk.ExecuteScalar());
            }
            // The number is set equal to the new key; for example, id 57 gives Num_RRR 57.
            Lstr = " Update  RRR_info Set  Num_RRR  = Id_RRR  Where Id_RRR = " + _ID_RRR;
            using (OleDbCommand cmd = new OleDbCommand(Lstr, FStart.Gds._OleCon2007))
            {
                cmd.ExecuteNonQuery();
            }
        }
        /// <summary>
        /// Удаление информации о реестре 
        /// </summary>
        public void RRR_Rec_DELETE()
        {
            String Lstr;
            Lstr = " Delete From  RRR_Info    ";
            Lstr += "  Where Id_rrr =  " + _ID_RRR;
            using (OleDbCommand cmd = new OleDbCommand(Lstr, FStart.Gds._OleCon2007))
            {
                cmd.ExecuteNonQuery();
            }
        }
        /// <summary>
        /// Выборка информации о реестре
        /// </summary>
        public void Select_RRR_Info()
        {
            String Lstr;
            Lstr = " Select  ";
            // The IS null tests on ID_STATUS and ID_SECRET turn nulls into 0, so the
            // Convert.ToInt16 calls below get a number. The text columns are trimmed after
            // ToString, which gives "" for DBNull.
            Lstr += " IIF (Num_rrr =null,'',Num_rrr) as Num_rrr, ";
            Lstr += " IIF (ID_STATUS IS null,0,ID_STATUS) as ID_STATUS, ";
            Lstr += " IIF (ID_SECRET IS null,0,ID_SECRET) as ID_SECRET, ";
            Lstr += " IIF (Date_RRR =null,'',Date_RRR) as Date_RRR, ";
            Lstr += " IIF (Date_activ_RRR =null,'',Date_activ_RRR) as Date_activ_RRR, ";
            Lstr += " IIF (Fio_EXECUTOR =null,'',Fio_EXECUTOR) as Fio_EXECUTOR, ";
            Lstr += " IIF (POST_EXECUTOR =null,'',POST_EXECUTOR) as POST_EXECUTOR, ";
            Lstr += " IIF (PHONE_EXECUTOR =null,'',PHONE_EXECUTOR) as PHONE_EXECUTOR, ";
            Lstr += " IIF (Fio_CHIEF =null,'',Fio_CHIEF) as Fio_CHIEF, ";
            Lstr += " IIF (POST_CHIEF =null,'',POST_CHIEF) as POST_CHIEF ";
            Lstr += " FROM    RRR_info ";
            Lstr += " Where id_RRR  = " + _ID_RRR;
            using (OleDbCommand cmd = new OleDbCommand(Lstr, FStart.Gds._OleCon2007))
            {
                OleDbDataReader myData = cmd.ExecuteReader();
                // If no row matches _ID_RRR, every field keeps its previous value.
                if (myData.HasRows)
                {
                    while (myData.Read())
                    {
                        _NUM_RRR = myData["NUM_RRR"].ToString().Trim();
                        _ID_STATUS = Convert.ToInt16(myData["ID_STATUS"]);
                        _ID_SECRET = Convert.ToInt16(myData["ID_SECRET"]);
                        _DATE_RRR = myData["DATE_RRR"].ToString().Trim();
                        _DATE_ACTIVE_RRR = myData["DATE_ACTIV_RRR"].ToString().Trim();
                        _FIO_EXECUTOR = myData["Fio_EXECUTOR"].ToString().Trim();
                        _POST_EXECUTOR = myData["POST_EXECUTOR"].ToString().Trim();
                        _PHONE_EXECUTOR = myData["PHONE_EXECUTOR"].ToString().Trim();
                        _FIO_CHIEF = myData["Fio_CHIEF"].ToString().Trim();
                        _POST_CHIEF = myData["POST_CHIEF"].ToString().Trim();
                    }
                }
                myData.Close();
            }
        }
        /// <summary>
        /// Обновление информации о реестре
        /// </summary>
        public void Update_RRR_Info()
        {
            String Lstr, strdate;
            String[] result;
            Lstr = " Update  RRR_info Set ";
            Lstr += " Num_rrr =  ?,";
            Lstr += " ID_STATUS =  " + _ID_STATUS + ",";
            Lstr += " ID_SECRET =  " + _ID_SECRET + ",";
            // A date assignment is added only when its field is non-empty, so a blank date leaves
            // that column unchanged. Its parameter is added under the same condition, which keeps
            // the positional order in step.
            if (_DATE_RRR.Length != 0)
                Lstr += " DATE_RRR=  ?,";
            if (_DATE_ACTIVE_RRR.Length != 0)
                Lstr += " DATE_ACTIV_RRR =  ?,";
            Lstr += " Fio_EXECUTOR =  ?,";
            Lstr += " POST_EXECUTOR =  ?,";
            Lstr += " PHONE_EXECUTOR =  ?,";
            Lstr += " Fio_CHIEF =  ?,";
            Lstr += " POST_CHIEF =  ?";
            // ID_STATUS, ID_SECRET and the id are concatenated as numbers, while all text values
            // go through parameters.
            Lstr += " Where id_RRR  = " + _ID_RRR;
            using (OleDbCommand cmd = new OleDbCommand(Lstr, FStart.Gds._OleCon2007))
            {
                cmd.Parameters.Add(new OleDbParameter("?n", OleDbType.VarChar)).Value = (object)_NUM_RRR ?? "";
                if (_DATE_RRR.Length != 0)
                {
                    cmd.Parameters.Add(new OleDbParameter("?a", OleDbType.VarChar));
                    strdate = _DATE_RRR.ToString();
                    // Split(' ') keeps the text before the first space. A value read back as
                    // "<date> 0:00:00" therefore sends only "<date>".
                    result = strdate.Split(' ');
                    cmd.Parameters["?a"].Value = result[0];
                }
                if (_DATE_ACTIVE_RRR.Length != 0)
                {
                    cmd.Parameters.Add(new OleDbParameter("?b", OleDbType.VarChar));
                    strdate = _DATE_ACTIVE_RRR.ToString();
                    result = strdate.Split(' ');
                    cmd.Parameters["?b"].Value = result[0];
                }
                // These five parameters must stay in the same order as the five text columns
                // listed in the SET clause.
                cmd.Parameters.Add(new OleDbParameter("?c", OleDbType.VarChar)).Value = (object)_FIO_EXECUTOR ?? "";
                cmd.Parameters.Add(new OleDbParameter("?d", OleDbType.VarChar)).Value = (object)_POST_EXECUTOR ?? "";
                cmd.Parameters.Add(new OleDbParameter("?e", OleDbType.VarChar)).Value = (object)_PHONE_EXECUTOR ?? "";
                cmd.Parameters.Add(new OleDbParameter("?f", OleDbType.VarChar)).Value = (object)_FIO_CHIEF ?? "";
                cmd.Parameters.Add(new OleDbParameter("?g", OleDbType.VarChar)).Value = (object)_POST_CHIEF ?? "";
                cmd.ExecuteNonQuery();
            }
        }

    }
}
