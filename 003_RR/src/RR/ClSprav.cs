/*
 * Imports pipe-delimited text files, read from _PUTH with the system default encoding, into
 * database tables through the shared FStart.Gds._OleCon2007 connection. ReadKlk keeps versions:
 * Select_Spr loads the active ('W') rows of _PREFIKS, new codes are added with InsSpr, and a
 * changed code that is not older than the stored row has its old row marked 'D' by Update_Spr
 * before a new row is inserted. WriteBk, ReadSpr and ReadSpr_0 empty their target table and then
 * insert every usable line. _KOL_RECORD counts every line read, skipped lines included.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Data.OleDb;
using System.Data;
using System.IO;

namespace RR
{
	public class ClSprav
	{
		public string _INSERT;
		public string _INSPOLE;
		public string _UPDATE;
		public string _PREFIKS;
		public string _PREFIKS0;

		/// <summary>
		/// _DT exists only while ReadKlk runs, and its columns are used by position: 0 is the row
		/// id, 1 the code, 2 the full name, 3 the short name, 4 the delete sign and 5 the load
		/// date.
		/// </summary>
		public DataTable _DT;
		public string _PUTH;

		public string _COD;
		public string _FNAME;
		public string _SNAME;
		public string _DATE;

		public int _ID_ROW;
		public string _CODE_GLAVA;
		public string _F_NAME_GLAVA;
		public string _S_NAME_GLAVA;
		public string _SIGN_DELETE;
		public string _DATE_LOAD;

		public string _CODE_GLAVA_MAIN;
		public string _NUM_ACCOUNT_R;


        public int _KOL_RECORD;
        private DateTime InfoDD;
        public short _Error = 0;

   

		public  void ReadKlk(ProgressBar _ProgressBar)
		{
            _DT = new DataTable();
			Select_Spr();
			string sRec;
			using (StreamReader SRead = new StreamReader(_PUTH, Encoding.Default))
			{
			_KOL_RECORD = 0;
			_ProgressBar.Minimum = 0;
			// The bar moves one step per line and stops at 3000, so a file of more than 3000 lines
			// shows a full bar before it ends.
			_ProgressBar.Maximum = 3000;
			while (!SRead.EndOfStream)
			{
				_KOL_RECORD++;
				if (_ProgressBar.Value < _ProgressBar.Maximum) _ProgressBar.Value += 1;
				sRec = SRead.ReadLine();
				string[] items = sRec.Split(new char[] { '|' });
				// Only lines with exactly six fields are used, and a line whose fourth field is D
				// is skipped.
				if (items.Length != 6) continue;
				if (items[3] == "D") continue;


				_COD = items[0];
				_FNAME = items[1];
				_SNAME = items[2];
                // The fifth field is read as day, month and year from character positions 0, 3 and
                // 6, so it must look like dd.mm.yyyy with any single separator. A shorter field
                // throws in Substring.
                InfoDD = new DateTime(Convert.ToInt16(items[4].Substring(6, 4)), Convert.ToInt16(items[4].Substring(3, 2)), Convert.ToInt16(items[4].Substring(0, 2)));
                _DATE = InfoDD.ToString();


				// Single quotes are doubled so the filter stays a valid string literal. _DT is not
				// refilled after inserts, so a code that appears twice in the file is compared
				// with the row as it was before the import.
				DataRow[] MyRow = _DT.Select(_DT.Columns[1].ColumnName + "  =  '" + _COD.Replace("'", "''") + "'");

				if (MyRow.Length == 0) InsSpr();
				else
				{
					DataRow row;
					row = MyRow[0];
					_ID_ROW = Convert.ToInt32(row[_DT.Columns[0].ColumnName]);
					_CODE_GLAVA = row[_DT.Columns[1].ColumnName].ToString();
					_F_NAME_GLAVA = row[_DT.Columns[2].ColumnName].ToString();
					_S_NAME_GLAVA = row[_DT.Columns[3].ColumnName].ToString();
					_SIGN_DELETE = row[_DT.Columns[4].ColumnName].ToString();
					_DATE_LOAD = row[_DT.Columns[5].ColumnName].ToString();

					// A line older than the stored DATE_LOAD is ignored. A newer or equal line
					// whose trimmed names match is skipped. Any other line replaces the row.
					if (Convert.ToDateTime(_DATE) >= Convert.ToDateTime(row["DATE_LOAD"]))
					{
						if (_F_NAME_GLAVA.Trim() == _FNAME.Trim() && _S_NAME_GLAVA.Trim() == _SNAME.Trim())
							continue;
						Update_Spr();
						InsSpr();
					}
				}
			}
			SRead.Close();
			}
			_DT = null;
			_ProgressBar.Value = 0;
		}



		public  void WriteBk(ProgressBar _ProgressBar)
		{
			// KLK_PUB_BA is emptied first, so an import that stops early leaves only the lines
			// inserted up to that point.
			string sql = "DELETE FROM KLK_PUB_BA";
			OleDbCommand comm = new OleDbCommand(sql, FStart.Gds._OleCon2007);
			comm.ExecuteNonQuery();

			string sRec;
			using (StreamReader SRead = new StreamReader(_PUTH, Encoding.Default))
			{
            _KOL_RECORD = 0;
			_ProgressBar.Minimum = 0;
			_ProgressBar.Maximum = 3000;
			while (!SRead.EndOfStream)
			{
                _KOL_RECORD++;
				if (_ProgressBar.Value < _ProgressBar.Maximum) _ProgressBar.Value += 1;
				sRec = SRead.ReadLine();
				string[] items = sRec.Split(new char[] { '|' });
				if (items.Length != 6) continue;
				if (items[3] == "D") continue;

				// A 14-character code gets FStart.GGlava._Code_Glava put in front of it. If that
				// code is blank, the whole import stops at this line.
				if (items[0].Trim().Length == 14)
				{
					if (FStart.GGlava._Code_Glava.Trim().Length !=0) _COD = FStart.GGlava._Code_Glava + items[0];
					else
					{
                        SRead.Close();
						_DT = null;
						_ProgressBar.Value = 0;
						return;
					}
				}

				else _COD = items[0];

				_FNAME = items[1];
				_SNAME = items[2];
	            DateTime D_DATEZ = new DateTime(Convert.ToInt16(items[4].Substring(6, 4)), Convert.ToInt16(items[4].Substring(3, 2)), Convert.ToInt16(items[4].Substring(0, 2)));
				DateTime D_DATEZ1 = new DateTime(Convert.ToInt16(items[5].Substring(6, 4)), Convert.ToInt16(items[5].Substring(3, 2)), Convert.ToInt16(items[5].Substring(0, 2)));
							
				sql = "INSERT INTO KLK_PUB_BA (CODE_GLAVA, CODE_RAZDEL,CODE_STATIA, CODE_VID, SIGN_DELETE, " + "DATE_BEGIN, DATE_END) VALUES (?, ?, ?, ?, 'W', ?, ?)";
				comm = new OleDbCommand(sql, FStart.Gds._OleCon2007);
				// The 17-character code is cut into 3, 4, 7 and 3 characters for CODE_GLAVA,
				// CODE_RAZDEL, CODE_STATIA and CODE_VID. A shorter code throws here.
				comm.Parameters.AddWithValue("?", _COD.Substring(0, 3));
				comm.Parameters.AddWithValue("?", _COD.Substring(3, 4));
				comm.Parameters.AddWithValue("?", _COD.Substring(7, 7));
				comm.Parameters.AddWithValue("?", _COD.Substring(14, 3));
				comm.Parameters.Add("?", OleDbType.Date).Value = D_DATEZ;
				comm.Parameters.Add("?", OleDbType.Date).Value = D_DATEZ1;
				comm.ExecuteNonQuery();
			}

			SRead.Close();
			}
			_DT = null;
			_ProgressBar.Value = 0;
		}



		public void ReadSpr()
		{
            string sRec;
            using (StreamReader SRead = new StreamReader(_PUTH, Encoding.Default))
            {
            string sql = " Delete from " + _PREFIKS;
            using (OleDbCommand comm1 = new OleDbCommand(sql, FStart.Gds._OleCon2007))
            {
                comm1.ExecuteNonQuery();
            }

			_INSERT = "INSERT INTO ";
			_INSERT = _INSERT + _PREFIKS + "( ";
			_INSERT += "CODE_KOSGU, ";
			_INSERT += "SIGN_TERM, ";
			_INSERT += "CODE_KOSGU_H, ";
			_INSERT += "SIGN_SVOD )";
			_INSERT += " VALUES (?,?,?,? )";
			using (OleDbCommand comm = new OleDbCommand(_INSERT, FStart.Gds._OleCon2007))
			{
				// One command is reused for every line. OleDb binds parameters by position, so the
				// names only let the loop set values, and their order must match the column list.
				comm.Parameters.Add(new OleDbParameter("?o", OleDbType.VarChar));
				comm.Parameters.Add(new OleDbParameter("?a", OleDbType.VarChar));
				comm.Parameters.Add(new OleDbParameter("?b", OleDbType.VarChar));
				comm.Parameters.Add(new OleDbParameter("?d", OleDbType.VarChar));

				_KOL_RECORD = 0;
				while (!SRead.EndOfStream)
				{
					_KOL_RECORD++;
					sRec = SRead.ReadLine();
	                // Lines with no separator or with fewer than four fields are skipped but still
	                // counted.
	                if (sRec.IndexOf('|') == -1)
	                {
	                    continue;
	                }
					string[] items = sRec.Split(new char[] { '|' });
					if (items.Length < 4) continue;
					comm.Parameters["?o"].Value = items[0];
					// An empty SIGN_TERM and a blank SIGN_SVOD are each stored as a single space.
					if (items[1] == "") comm.Parameters["?a"].Value = " ";
					else comm.Parameters["?a"].Value = items[1];
					comm.Parameters["?b"].Value = items[2];
					if (items[3].Trim() == "") comm.Parameters["?d"].Value = " ";
					else comm.Parameters["?d"].Value = items[3].Trim();

					comm.ExecuteNonQuery();
				}
			}
			SRead.Close();
            }
		}



		public void ReadSpr_0()
		{
            string sRec;
            StreamReader SRead = new StreamReader(_PUTH, Encoding.Default);
            string sql = " Delete from " + _PREFIKS;
            using (OleDbCommand comm1 = new OleDbCommand(sql, FStart.Gds._OleCon2007))
            {
                comm1.ExecuteNonQuery();
            }

            _INSERT = "INSERT INTO ";
			_INSERT = _INSERT + _PREFIKS + "( ";
			_INSERT += "SIGN_TERM, ";
			// Column names are built from _PREFIKS0, so a value X gives the columns CODEX and
			// CODEX_H.
			_INSERT = _INSERT + "CODE" + _PREFIKS0 + ",";
			_INSERT = _INSERT + "CODE" + _PREFIKS0 + "_H )";
			_INSERT += " VALUES (?,?,? )";
			using (OleDbCommand comm = new OleDbCommand(_INSERT, FStart.Gds._OleCon2007))
			{
				comm.Parameters.Add(new OleDbParameter("?a", OleDbType.VarChar));
				comm.Parameters.Add(new OleDbParameter("?b", OleDbType.VarChar));
				comm.Parameters.Add(new OleDbParameter("?d", OleDbType.VarChar));
				_KOL_RECORD = 0;
				while (!SRead.EndOfStream)
				{
					_KOL_RECORD++;
					sRec = SRead.ReadLine();
					string[] items = sRec.Split(new char[] { '|' });
					if (items.Length < 3) continue;
	                if (sRec.IndexOf('|') == -1)
	                {
	                    continue;
	                }
					
					// ?a takes SIGN_TERM from the second field, ?b the code from the first field
					// and ?d the _H column from the third field. Empty values become a single
					// space.
					if (items[1] == "") comm.Parameters["?a"].Value = " ";
					else comm.Parameters["?a"].Value = items[1];
					comm.Parameters["?b"].Value = items[0];
					if (items[2] == "") comm.Parameters["?d"].Value = " ";
					else comm.Parameters["?d"].Value = items[2];

					comm.ExecuteNonQuery();
				}
			}
			SRead.Close();
		}




		void InsSpr()
		{
			_INSERT = "INSERT INTO ";
			_INSERT = _INSERT + _PREFIKS + "( ";
			// Column names come from _DT positions 1 to 5, so the insert writes the same columns
			// that ReadKlk reads, with the delete sign fixed to 'W'.
			_INSERT = _INSERT + _DT.Columns[1].ColumnName + ", ";
			_INSERT = _INSERT + _DT.Columns[2].ColumnName + ", ";
			_INSERT = _INSERT + _DT.Columns[3].ColumnName + ", ";
			_INSERT = _INSERT + _DT.Columns[4].ColumnName + ", ";
			_INSERT = _INSERT + _DT.Columns[5].ColumnName + " )";

			_INSERT = _INSERT + " VALUES ( ? , ? , ?, 'W' , ? )";

			using (OleDbCommand comm = new OleDbCommand(_INSERT, FStart.Gds._OleCon2007))
			{
				comm.Parameters.AddWithValue("?", _COD);
				comm.Parameters.AddWithValue("?", _FNAME);
				comm.Parameters.AddWithValue("?", _SNAME);
				comm.Parameters.Add("?", OleDbType.Date).Value = Convert.ToDateTime(_DATE);
				comm.ExecuteNonQuery();
			}
		}




		public void Update_Spr()
		{
			// Replaced rows are only marked 'D' and never removed, and the key column must be
			// named ID_ROW.
			string sql = " Update " + _PREFIKS + " Set SIGN_DELETE = 'D' ";
			sql = sql + "  Where  ID_ROW = " + _ID_ROW;

			using (OleDbCommand comm = new OleDbCommand(sql, FStart.Gds._OleCon2007))
			{
				comm.ExecuteNonQuery();
			}
		}



		public void Select_Spr()
		{
			string sql = " Select A.* from ";
			sql = sql + _PREFIKS + " A  Where  SIGN_DELETE = 'W'";

			using (OleDbDataAdapter Adapt = new OleDbDataAdapter(sql, FStart.Gds._OleCon2007))
			{
				// _DT must already exist here, which is why ReadKlk creates it before calling this
				// method.
				_DT.Rows.Clear();
				Adapt.Fill(_DT);
			}
		}



		public void DeleteKlk()
		{
			string sql = " Delete from " + _PREFIKS;

			using (OleDbCommand comm = new OleDbCommand(sql, FStart.Gds._OleCon2007))
			{
				comm.ExecuteNonQuery();
			}
		}

	}
}
