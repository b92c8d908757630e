/*
 * Loads one SPR_GLAVA_MAIN record into the public fields, together with its KLK_GLAVA names and
 * SPR_TOFK names. ZagrGlava blanks every field, reads the joined rows and stops at the first row
 * whose CODE_GLAVA appears in FStart.GDostup._USERMIN. If a name from the join is longer than 250
 * characters after trimming, loadLongTofk or loadLongGlava replaces it with the value read
 * straight from its own table. All queries run on the shared FStart.Gds._OleCon2007 connection.
 */
using System;
using System.Data.OleDb;
using System.Data;

namespace RR
{
    public class ClGlava
    {
        public string _Code_TOFK;
        public string _Code_Glava;
        public string _Name_Glava;
        public string _FName_Glava;

        public string _SName_TOFK;
        public string _FName_TOFK;
        public int _Id_Tofk_GrBS;
        public int _Id_TOFK_BP_Val;
        public string _NUM_ACCount_R;
        public string _Date_Load;
        /// <summary>
        /// Set to 0 when a row matched, when the query returned no rows, or when _USERMIN is empty;
        /// set to -1 when rows were read and none of them matched.
        /// </summary>
        public short _Error;
        public string _Code_SBP;



        public void ZagrGlava()
        {
            // Blanks are single spaces, so a trimmed length of zero means nothing was loaded;
            // ClSprav.WriteBk checks _Code_Glava this way.
            _SName_TOFK = " ";
            _FName_TOFK = " ";
            _Code_TOFK = " ";
            _Code_Glava = " ";
            _Name_Glava = " ";
            _FName_Glava = " ";

            _Id_Tofk_GrBS = 0;
            _Id_TOFK_BP_Val = 0;
            _NUM_ACCount_R = " ";
            _Code_SBP = " ";
            _Date_Load = null;
            _Error = 0;

            // Only rows whose KLK_GLAVA entry has SIGN_DELETE = 'W' are returned, so the WHERE on
            // the joined table drops main rows that have no KLK_GLAVA match.
            string sql = "SELECT SPR_GLAVA_MAIN.DATE_LOAD, SPR_GLAVA_MAIN.CODE_GLAVA, SPR_GLAVA_MAIN.ID_TOFK_GRBS, SPR_GLAVA_MAIN.ID_TOFK_BP_VAL," +
                         " SPR_GLAVA_MAIN.NUM_ACCOUNT_R, KLK_GLAVA.F_NAME_GLAVA, KLK_GLAVA.S_NAME_GLAVA, SPR_TOFK.CODE_TOFK, SPR_TOFK.F_NAME_TOFK," +
                         " SPR_TOFK.S_NAME_TOFK, SPR_GLAVA_MAIN.CODE_SBP " +
                         " FROM (SPR_GLAVA_MAIN LEFT JOIN KLK_GLAVA ON SPR_GLAVA_MAIN.CODE_GLAVA = KLK_GLAVA.CODE_GLAVA) " +
                         " LEFT JOIN SPR_TOFK ON SPR_GLAVA_MAIN.ID_TOFK_GRBS = SPR_TOFK.ID_TOFK " +
                         " WHERE KLK_GLAVA.SIGN_DELETE = 'W' ";

            using (OleDbCommand comm = new OleDbCommand(sql, FStart.Gds._OleCon2007))
            {
                OleDbDataReader myReader = comm.ExecuteReader();

                if (myReader.HasRows)
                {
                    while (myReader.Read())
                    {
						// Each row overwrites the fields, so when no row matches, the fields keep
						// the values of the last row read.
						_Code_Glava = myReader["Code_Glava"].ToString();
						_Id_Tofk_GrBS = Convert.ToInt32(myReader["Id_Tofk_GrBS"]);
						_Id_TOFK_BP_Val = Convert.ToInt32(myReader["Id_TOFK_BP_Val"]);
						_NUM_ACCount_R = myReader["NUM_ACCount_R"].ToString();
						_Date_Load = myReader["Date_Load"].ToString();
						_Name_Glava = myReader["S_name_Glava"].ToString();
						_SName_TOFK = myReader["S_Name_TOFK"].ToString();
						_FName_TOFK = myReader["F_Name_TOFK"].ToString();
                        // The TOFK row is looked up by ID_TOFK_GRBS, the same key the join uses,
                        // so the replacement name belongs to this row.
                        if (_SName_TOFK.Trim().Length>250 ) loadLongTofk(Convert.ToInt32(myReader["ID_TOFK_GRBS"]));
                        
						_Code_TOFK = myReader["Code_TOFK"].ToString();
                        _Code_SBP = myReader["Code_SBP"].ToString();             
						_FName_Glava = myReader["F_name_Glava"].ToString();
                        if (_FName_Glava.Trim().Length > 250) loadLongGlava(myReader["Code_glava"].ToString());

                        // The row's code is compared with each allowed code; on the first match
                        // the reader is closed and the method returns with this row's values left
                        // in the fields.
                        for (int i = 0; i < FStart.GDostup._USERMIN.Length; i++)
                        {
                            if (_Code_Glava != FStart.GDostup._USERMIN[i])
                            {
                                _Error = -1;
                            }
                            else
                            {
                                _Error = 0;
                                myReader.Close();
                                return;
                            }
                        }                       
                    }
                }
                myReader.Close();
            }
        }
        public  void loadLongTofk(int Pid)
        {
            DataTable _DMTU = new DataTable();
            string sql = " ";
            sql = " SELECT S_NAME_TOFK";
            sql = sql + " FROM  Spr_TOFK  ";
            sql = sql + " Where Id_TOFK =  " + Pid; 
            using (OleDbDataAdapter sda = new OleDbDataAdapter(sql, FStart.Gds._OleCon2007))
            {
                sda.Fill(_DMTU);
                // Rows[0] throws IndexOutOfRangeException when no SPR_TOFK row has this id.
                DataRow rowu = _DMTU.Rows[0];
                _SName_TOFK = rowu["S_NAME_TOFK"].ToString();
            }
        }

        public  void loadLongGlava(string Pcode)
        {
            DataTable _DMTU = new DataTable();
            string sql = " ";
            sql = " SELECT F_NAME_GLAVA";
            sql = sql + " FROM  KlK_Glava  ";
            sql = sql + " Where  SIGN_DELETE = 'W'  and Code_glava = ?";
            using (OleDbDataAdapter sda = new OleDbDataAdapter(sql, FStart.Gds._OleCon2007))
            {
                // OleDb binds ? placeholders by position, so the parameter name has no effect.
                sda.SelectCommand.Parameters.AddWithValue("?", Pcode);
                sda.Fill(_DMTU);
                DataRow rowu = _DMTU.Rows[0];
                _FName_Glava = rowu["F_NAME_GLAVA"].ToString();
            }
        }
    }
}
