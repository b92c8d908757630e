/*
 * Keeps the table KLK_DOP_BK of extra code combinations made of CODE_RAZDEL, CODE_STATIA, CODE_VID
 * and CODE_KOSGU, and lets forms list, add, change and remove them. Add_Table_KLK_DOP_BK creates
 * the table when the Count(*) probe fails, and the other methods assume the table exists. Add_BK,
 * Delete_BK and Update match rows on the four codes plus the current FStart.GGlava._Code_Glava.
 * Load_To_ListView and Add_BK_To_ComboBox read rows of every CODE_GLAVA. All commands run on the
 * shared connection FStart.Gds._OleCon2007, which must already be open.
 */
using System;
using System.Data.OleDb;
using System.Windows.Forms;

namespace RR
{
    /// <summary>
    /// Дополительные расходные обязательства
    /// </summary>
    public static class Dop_BK
    {
        #region Existence_Table & Add_Table
        /// <summary>
        /// Проверка существования таблицы
        /// </summary>
        /// <returns></returns>
        public static bool Existence_Table_KLK_DOP_BK()
        {
            // The count itself is never used; the query only tests whether the table can be read.
            // If the table is missing, ExecuteScalar throws and the catch turns that into false.
            string order = "Select Count(*)   From " + "KLK_DOP_BK";
            using (OleDbCommand myCommand = new OleDbCommand(order, FStart.Gds._OleCon2007))
            {
                try
                {
                    Int16 count_ = Convert.ToInt16(myCommand.ExecuteScalar());
                    return true;
                }
                catch
                {
                    // Any exception ends here, not only one for a missing table, and
                    // Add_Table_KLK_DOP_BK then goes on to issue CREATE TABLE.
                    return false;
                }
            }
        }

        /// <summary>
        /// Создание таблицы
        /// </summary>
        public static void Add_Table_KLK_DOP_BK()
        {
            // The table is created only when the probe fails, so this can run at every start
            // without an error for an existing table and without touching its rows.
            if (!(Existence_Table_KLK_DOP_BK()))
            {
                // The database fills ID_ROW, so callers never supply it. The five codes,
                // FIO_EXECUTOR and DATE_EDIT are NOT NULL, and the writers below turn null code
                // arguments into empty strings before they reach these columns.
                string order = "CREATE TABLE " + "KLK_DOP_BK" + " (" +
                                "ID_ROW  int IDENTITY(1,1) PRIMARY KEY CLUSTERED," +
                                "CODE_GLAVA   varchar(10) NOT NULL, " +
                                "CODE_RAZDEL  varchar(10) NOT NULL, " +
                                "CODE_STATIA  varchar(10) NOT NULL, " +
                                "CODE_VID     varchar(10) NOT NULL, " +
                                "CODE_KOSGU   varchar(10) NOT NULL, " +
                                "FIO_EXECUTOR varchar(255) NOT NULL, " +
                                "DATE_EDIT    datetime    NOT NULL)";

                using (OleDbCommand myCommand = new OleDbCommand(order, FStart.Gds._OleCon2007))
                {
                    myCommand.ExecuteNonQuery();
                }
            }
        }

        #endregion

        /// <summary>
        /// Загрузить доп. Бк в ListView
        /// </summary>
        /// <param name="lV"></param>
        public static void Load_To_ListView(ListView lV)
        {
            // Reads the rows of every CODE_GLAVA, not only the current one, sorted by the four
            // codes. Equal code sets under different CODE_GLAVA values therefore appear as
            // separate, adjacent lines.
            string code = 
            "SELECT CODE_RAZDEL, CODE_STATIA, CODE_VID, CODE_KOSGU FROM KLK_DOP_BK ORDER BY CODE_RAZDEL, CODE_STATIA, CODE_VID, CODE_KOSGU";
            OleDbCommand myCommand = new OleDbCommand(code, FStart.Gds._OleCon2007);
            OleDbDataReader myReader = myCommand.ExecuteReader();
            if (myReader.HasRows)
            {
                while ( myReader.Read())
                {
                    // A new ListViewItem already holds one subitem, which is its own Text. Index 0
                    // therefore takes CODE_RAZDEL, and the three Add calls fill columns two to
                    // four.
                    ListViewItem item = new ListViewItem();
                    item.SubItems[0].Text = myReader["CODE_RAZDEL"].ToString();
                    item.SubItems.Add(myReader["CODE_STATIA"].ToString());
                    item.SubItems.Add(myReader["CODE_VID"].ToString());
                    item.SubItems.Add(myReader["CODE_KOSGU"].ToString());
                    // Items are appended to whatever lV already shows, so the caller must clear lV
                    // first if it should show only these rows.
                    lV.Items.Add(item);
                }
            }
            // Closing the reader frees the shared connection for the next command; an open reader
            // on it would stand in the way of other commands.
            myReader.Close();
        }

        /// <summary>
        /// Добавить доп. БК
        /// </summary>
        /// <param name="rdPrd"></param>
        /// <param name="cS"></param>
        /// <param name="vR"></param>
        /// <param name="kOSGU"></param>
        public static bool Add_BK(string rdPrd, string cS, string vR, string kOSGU)
        {
            //проверить есть ли в таблице данные БК
            string code =
                "SELECT * FROM KLK_DOP_BK WHERE CODE_GLAVA = ?" +
                " AND CODE_RAZDEL = ? AND CODE_STATIA = ? AND CODE_VID = ?" +
                " AND CODE_KOSGU = ?";

            // OleDb binds ? markers by position and ignores the parameter names. The AddWithValue
            // calls must therefore follow the order of the ? marks in the SQL text.
            OleDbCommand myCommand = new OleDbCommand(code, FStart.Gds._OleCon2007);
            // CODE_GLAVA comes from the current FStart.GGlava, so the duplicate check covers only
            // that value. The same four codes under another CODE_GLAVA do not count as a
            // duplicate.
            myCommand.Parameters.AddWithValue("@CODE_GLAVA", FStart.GGlava._Code_Glava.ToString());
            // A null code is searched for, and later stored, as an empty string.
            myCommand.Parameters.AddWithValue("@CODE_RAZDEL", rdPrd ?? "");
            myCommand.Parameters.AddWithValue("@CODE_STATIA", cS ?? "");
            myCommand.Parameters.AddWithValue("@CODE_VID", vR ?? "");
            myCommand.Parameters.AddWithValue("@CODE_KOSGU", kOSGU ?? "");
            OleDbDataReader myReader = myCommand.ExecuteReader();
            // Reading a single row is enough to know the combination exists. The reader is closed
            // before the insert uses the same connection.
            bool exists = myReader.Read();
            myReader.Close();
            // False tells the caller the combination is already present and nothing was written.
            // True means the insert ran.
            if (exists)
                return false;
            else
            {
                DateTime date = DateTime.Now;
                code = "INSERT INTO KLK_DOP_BK (CODE_GLAVA, CODE_RAZDEL, CODE_STATIA, CODE_VID, CODE_KOSGU, FIO_EXECUTOR, DATE_EDIT) VALUES (?, ?, ?, ?, ?, ?, ?)";
                myCommand = new OleDbCommand(code, FStart.Gds._OleCon2007);
                myCommand.Parameters.AddWithValue("@CODE_GLAVA", FStart.GGlava._Code_Glava.ToString());
                myCommand.Parameters.AddWithValue("@CODE_RAZDEL", rdPrd ?? "");
                myCommand.Parameters.AddWithValue("@CODE_STATIA", cS ?? "");
                myCommand.Parameters.AddWithValue("@CODE_VID", vR ?? "");
                myCommand.Parameters.AddWithValue("@CODE_KOSGU", kOSGU ?? "");
                // FIO_EXECUTOR records the current user from FStart.GUser._Fio, with leading and
                // trailing spaces removed.
                myCommand.Parameters.AddWithValue("@FIO_EXECUTOR", FStart.GUser._Fio.Trim());
                // The date is bound with an explicit OleDbType.Date instead of a type inferred by
                // AddWithValue. Its value is the DateTime.Now taken just before this command was
                // built.
                myCommand.Parameters.Add("@DATE_EDIT", OleDbType.Date).Value = date;
                myCommand.ExecuteNonQuery();
                return true;
            }
        }

        /// <summary>
        /// Удалить доп. БК
        /// </summary>
        /// <param name="rdPrd"></param>
        /// <param name="cS"></param>
        /// <param name="vR"></param>
        /// <param name="kOSGU"></param>
        public static void Delete_BK(string rdPrd, string cS, string vR, string kOSGU)
        {
            // Removes the rows that match the four codes under the current CODE_GLAVA. If the
            // combination is absent, nothing is deleted, and the method reports no row count.
            string code =
                "DELETE FROM KLK_DOP_BK WHERE CODE_GLAVA = ?" +
                " AND CODE_RAZDEL = ? AND CODE_STATIA = ? AND CODE_VID = ?" +
                " AND CODE_KOSGU = ?";

            OleDbCommand myCommand = new OleDbCommand(code, FStart.Gds._OleCon2007);
            // The five values follow the order of the ? marks, the same order Add_BK uses.
            myCommand.Parameters.AddWithValue("@CODE_GLAVA", FStart.GGlava._Code_Glava.ToString());
            myCommand.Parameters.AddWithValue("@CODE_RAZDEL", rdPrd ?? "");
            myCommand.Parameters.AddWithValue("@CODE_STATIA", cS ?? "");
            myCommand.Parameters.AddWithValue("@CODE_VID", vR ?? "");
            myCommand.Parameters.AddWithValue("@CODE_KOSGU", kOSGU ?? "");
            myCommand.ExecuteNonQuery();
        }

        /// <summary>
        /// Обновить доп. БК
        /// </summary>
        /// <returns></returns>
        public static bool Update(string new_RdPrd, string new_CS, string new_VR, string new_KOSGU,
            string old_RdPrd, string old_CS, string old_VR, string old_KOSGU)
        {

            //проверить есть ли в таблице данные БК
            string code =
                "SELECT * FROM KLK_DOP_BK WHERE CODE_GLAVA = ?" +
                " AND CODE_RAZDEL = ? AND CODE_STATIA = ? AND CODE_VID = ?" +
                " AND CODE_KOSGU = ?";
            // The probe searches for the new codes, not the old ones. If the target combination
            // already exists under the current CODE_GLAVA, the method returns false and changes
            // nothing. Example: old = new = (01, 02, 03, 04) finds its own row, so an unchanged
            // edit also returns false.
            OleDbCommand myCommand = new OleDbCommand(code, FStart.Gds._OleCon2007);
            myCommand.Parameters.AddWithValue("@CODE_GLAVA", FStart.GGlava._Code_Glava.ToString());
            myCommand.Parameters.AddWithValue("@CODE_RAZDEL", new_RdPrd ?? "");
            myCommand.Parameters.AddWithValue("@CODE_STATIA", new_CS ?? "");
            myCommand.Parameters.AddWithValue("@CODE_VID", new_VR ?? "");
            myCommand.Parameters.AddWithValue("@CODE_KOSGU", new_KOSGU ?? "");
            OleDbDataReader myReader = myCommand.ExecuteReader();
            bool exists = myReader.Read();
            myReader.Close();
            if (exists)
                return false;
            else
            {
                // CODE_GLAVA is set to the same value it is matched on, so a row never moves to
                // another CODE_GLAVA. Only the four codes change, and FIO_EXECUTOR and DATE_EDIT
                // keep their old values.
                code = "UPDATE KLK_DOP_BK SET CODE_GLAVA = ?" +
                	", CODE_RAZDEL = ?, CODE_STATIA = ?, CODE_VID = ?" +
                    ", CODE_KOSGU = ? WHERE CODE_GLAVA = ?" +
                    " AND CODE_RAZDEL = ? AND CODE_STATIA = ? AND CODE_VID = ?" +
                    " AND CODE_KOSGU = ?";
                myCommand = new OleDbCommand(code, FStart.Gds._OleCon2007);
                // There are ten positional values: the five new ones for SET first, then the five
                // old ones for WHERE, matching the order of the ? marks.
                myCommand.Parameters.AddWithValue("@NEW_CODE_GLAVA", FStart.GGlava._Code_Glava.ToString());
                myCommand.Parameters.AddWithValue("@NEW_CODE_RAZDEL", new_RdPrd ?? "");
                myCommand.Parameters.AddWithValue("@NEW_CODE_STATIA", new_CS ?? "");
                myCommand.Parameters.AddWithValue("@NEW_CODE_VID", new_VR ?? "");
                myCommand.Parameters.AddWithValue("@NEW_CODE_KOSGU", new_KOSGU ?? "");
                myCommand.Parameters.AddWithValue("@OLD_CODE_GLAVA", FStart.GGlava._Code_Glava.ToString());
                myCommand.Parameters.AddWithValue("@OLD_CODE_RAZDEL", old_RdPrd ?? "");
                myCommand.Parameters.AddWithValue("@OLD_CODE_STATIA", old_CS ?? "");
                myCommand.Parameters.AddWithValue("@OLD_CODE_VID", old_VR ?? "");
                myCommand.Parameters.AddWithValue("@OLD_CODE_KOSGU", old_KOSGU ?? "");
                myCommand.ExecuteNonQuery();
                return true; 
            }
        }

    /// <summary>
        /// Добавление доп. БК в comboBox
    /// </summary>
    /// <param name="cB"></param>
    /// <param name="for_BA"></param>
        public static void Add_BK_To_ComboBox(ComboBox cB, bool for_BA)
        {
            string code;
            // for_BA selects a three-code list (CODE_RAZDEL, CODE_STATIA, CODE_VID) or the full
            // four-code list. GROUP BY folds rows that differ only in CODE_GLAVA, and in the
            // three-code case also in CODE_KOSGU. Example: rows (01,02,03,04) and (01,02,03,05)
            // give the single item "01 02 03".
            if (for_BA)
                code = "SELECT CODE_RAZDEL, CODE_STATIA, CODE_VID FROM KLK_DOP_BK" +
                    " GROUP BY CODE_RAZDEL, CODE_STATIA, CODE_VID" +
                    " ORDER BY CODE_RAZDEL, CODE_STATIA, CODE_VID";
            else
                code = "SELECT CODE_RAZDEL, CODE_STATIA, CODE_VID, CODE_KOSGU FROM KLK_DOP_BK" +
                    " GROUP BY CODE_RAZDEL, CODE_STATIA, CODE_VID, CODE_KOSGU" +
                    " ORDER BY CODE_RAZDEL, CODE_STATIA, CODE_VID, CODE_KOSGU";
            OleDbCommand myCommand = new OleDbCommand(code, FStart.Gds._OleCon2007);
            OleDbDataReader myReader = myCommand.ExecuteReader();
            if (myReader.HasRows)
            {
                if (for_BA)
                    while (myReader.Read())
                    {
                        // Each item is the codes joined by single spaces. The box is not cleared,
                        // so FindStringExact also skips text that was added before this call.
                        if (cB.FindStringExact(myReader["CODE_RAZDEL"].ToString() + " " + myReader["CODE_STATIA"].ToString() +
                            " " + myReader["CODE_VID"].ToString()) == -1)
                            cB.Items.Add(myReader["CODE_RAZDEL"].ToString() + " " + myReader["CODE_STATIA"].ToString() +
                            " " + myReader["CODE_VID"].ToString());
                    }
                else
                    while (myReader.Read())
                    {

                        // The four-code variant applies the same duplicate check, with CODE_KOSGU
                        // appended after a fourth space.
                        if (cB.FindStringExact(myReader["CODE_RAZDEL"].ToString() + " " + myReader["CODE_STATIA"].ToString() +
                            " " + myReader["CODE_VID"].ToString() + " " + myReader["CODE_KOSGU"].ToString()) == -1)
                            cB.Items.Add(myReader["CODE_RAZDEL"].ToString() + " " + myReader["CODE_STATIA"].ToString() +
                                " " + myReader["CODE_VID"].ToString() + " " + myReader["CODE_KOSGU"].ToString());
                    }
            }
            myReader.Close();
            // Sorted is switched on after filling, so the whole list, older items included, is put
            // into alphabetical text order instead of query order. Items added later stay sorted
            // as well.
            cB.Sorted = true;
        }
    }
}
