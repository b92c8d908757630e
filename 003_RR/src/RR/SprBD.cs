/*
 * Makes sure a set of reference and report tables exist on the shared connection
 * FStart.Gds._OleCon2007. Each public Add_Table_ method calls its private Existence_Table_ probe
 * and runs CREATE TABLE only when the probe fails, so calling them at every start leaves existing
 * tables and their rows alone. SPRAVKA_14_INFO is the exception: its Add method first drops the
 * table when it lacks the DATE_FORPRINT column, then recreates it with the layout shown here.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using System.Data.OleDb;

namespace RR
{
    public static class SprBD
    {
        #region Existence_Table_ & Add_Table_

        /// <summary>
        /// Проверка существования таблицы
        /// </summary>
        /// <returns></returns>
        private static bool Existence_Table_KLK_FORM_DOC()
        {
            // The count only shows whether the query runs. Any exception, including one for a
            // missing table, returns false.
            string order = "Select Count(*)   From " + "KLK_FORM_DOC";
            using (OleDbCommand myCommand = new OleDbCommand(order, FStart.Gds._OleCon2007))
            {
                try
                {
                    Int16 count_ = Convert.ToInt16(myCommand.ExecuteScalar());
                    return true;
                }
                catch
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Создание таблицы
        /// </summary>
        public static void Add_Table_KLK_FORM_DOC()
        {
            // CREATE TABLE runs only when the probe fails, so an existing KLK_FORM_DOC keeps its
            // rows.
            if (!(Existence_Table_KLK_FORM_DOC()))
            {
                // CODE_DOC holds at most two characters, and the name columns are MEMO, so their
                // length is not bound by a varchar size. SIGN_DELETE is a single character and
                // DATE_LOAD is required.
                string order = "CREATE TABLE " + "KLK_FORM_DOC" + " (" +
                                "ID_ROW int IDENTITY (1,1) PRIMARY KEY CLUSTERED, " +
                                "CODE_DOC varchar(2) NOT NULL, " +
                                "F_NAME_DOC MEMO NOT NULL, " +
                                "S_NAME_DOC MEMO NOT NULL, " +
                                "SIGN_DELETE varchar(1) NOT NULL, " +
                                "DATE_LOAD datetime NOT NULL)";
                using (OleDbCommand myCommand = new OleDbCommand(order, FStart.Gds._OleCon2007))
                {
                    myCommand.ExecuteNonQuery();
                }
            }
        }



        /// <summary>
        /// Проверка существования таблицы
        /// </summary>
        /// <returns></returns>
        private static bool Existence_Table_KLK_FORM_PACK()
        {
            // Same probe as for KLK_FORM_DOC; every failure counts as a missing table.
            string order = "Select Count(*)   From " + "KLK_FORM_PACK";
            using (OleDbCommand myCommand = new OleDbCommand(order, FStart.Gds._OleCon2007))
            {
                try
                {
                    Int16 count_ = Convert.ToInt16(myCommand.ExecuteScalar());
                    return true;
                }
                catch
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Создание таблицы
        /// </summary>
        public static void Add_Table_KLK_FORM_PACK()
        {
            if (!(Existence_Table_KLK_FORM_PACK()))
            {
                // Same layout as KLK_FORM_DOC, with CODE_PACK and the F_NAME_PACK and S_NAME_PACK
                // columns.
                string order = "CREATE TABLE " + "KLK_FORM_PACK" + " (" +
                                "ID_ROW int IDENTITY (1,1) PRIMARY KEY CLUSTERED, " +
                                "CODE_PACK varchar(2) NOT NULL, " +
                                "F_NAME_PACK MEMO NOT NULL, " +
                                "S_NAME_PACK MEMO NOT NULL, " +
                                "SIGN_DELETE varchar(1) NOT NULL, " +
                                "DATE_LOAD datetime NOT NULL)";
                using (OleDbCommand myCommand = new OleDbCommand(order, FStart.Gds._OleCon2007))
                {
                    myCommand.ExecuteNonQuery();
                }
            }
        }



        /// <summary>
        /// Проверка существования таблицы
        /// </summary>
        /// <returns></returns>
        private static bool Existence_Table_RELATION_DEP()
        {
            // Same probe pattern: false on any exception from the count.
            string order = "Select Count(*) From " + "RELATION_DEP";
            using (OleDbCommand myCommand = new OleDbCommand(order, FStart.Gds._OleCon2007))
            {
                try
                {
                    Int16 count_ = Convert.ToInt16(myCommand.ExecuteScalar());
                    return true;
                }
                catch
                {
                    return false;
                }
            }
        }

        public static void Add_Table_RELATION_DEP()
        {
            if (!(Existence_Table_RELATION_DEP()))
            {
                // CODE_GUID and CODE_DEP are text of up to 50 characters and both required.
                // TYPE_SERVER is the only nullable column, one character wide, like the value
                // TypeServer keeps in its own table.
                string order = "CREATE TABLE " + "RELATION_DEP" + " (" +
                                "ID_ROW int IDENTITY (1,1) PRIMARY KEY CLUSTERED, " +
                                "CODE_GUID varchar(50) NOT NULL, " +
                                "CODE_DEP varchar(50) NOT NULL," +
                                "TYPE_SERVER varchar(1))";
                using (OleDbCommand myCommand = new OleDbCommand(order, FStart.Gds._OleCon2007))
                {
                    myCommand.ExecuteNonQuery();
                }
            }
        }




        /// <summary>
        /// Проверка существования таблицы
        /// </summary>
        /// <returns></returns>
        private static bool Existence_Table_SPRAVKA_9_ROW_IST()
        {
            // Same probe pattern; only whether the count runs matters.
            string order = "Select Count(*) From " + "SPRAVKA_9_ROW_IST";
            using (OleDbCommand myCommand = new OleDbCommand(order, FStart.Gds._OleCon2007))
            {
                try
                {
                    Int32 count_ = Convert.ToInt32(myCommand.ExecuteScalar());
                    return true;
                }
                catch
                {
                    return false;
                }
            }
        }

        public static void Add_Table_SPRAVKA_9_ROW_IST()
        {
            if (!(Existence_Table_SPRAVKA_9_ROW_IST()))
            {
                // ID_SPRAVKA is a plain required LONG with no key or constraint on it, and
                // CODE_IST allows 20 characters. The three DOUBLE sums are NOT NULL, so every
                // insert must supply all three, while COMMENT may be left out.
                string order = "CREATE TABLE " + "SPRAVKA_9_ROW_IST" + " (" +
                             "ID_ROW               int IDENTITY(1,1) PRIMARY KEY CLUSTERED, " +
                             "ID_SPRAVKA         LONG  NOT NULL, " +
                             "CODE_GLAVA         varchar(10) NOT NULL,     " +
                             "CODE_IST           varchar(20) NOT NULL,     " +
                             "SUM_YEAR1          DOUBLE      NOT NULL,     " +
                             "SUM_YEAR2          DOUBLE      NOT NULL,     " +
                             "SUM_YEAR3          DOUBLE      NOT NULL,     " +
                             "COMMENT            varchar(255))      ";

                using (OleDbCommand myCommand = new OleDbCommand(order, FStart.Gds._OleCon2007))
                {
                    myCommand.ExecuteNonQuery();
                }
            }
        }




        /// <summary>
        /// Проверка существования таблицы
        /// </summary>
        /// <returns></returns>
        private static bool Existence_Table_KLK_GPRG()
        {
            // Same probe pattern for KLK_GPRG.
            string order = "Select Count(*) From " + "KLK_GPRG";
            using (OleDbCommand myCommand = new OleDbCommand(order, FStart.Gds._OleCon2007))
            {
                try
                {
                    Int16 count_ = Convert.ToInt16(myCommand.ExecuteScalar());
                    return true;
                }
                catch
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Создание таблицы
        /// </summary>
        public static void Add_Table_KLK_GPRG()
        {
            if (!(Existence_Table_KLK_GPRG()))
            {
                // CODE_GPRG is up to three characters. InfCode.infGPRG resolves only rows whose
                // SIGN_DELETE is 'W'.
                string order = "CREATE TABLE " + "KLK_GPRG" + " (" +
                                "ID_ROW int IDENTITY (1,1) PRIMARY KEY CLUSTERED, " +
                                "CODE_GPRG varchar(3) NOT NULL, " +
                                "F_NAME_GPRG MEMO NOT NULL, " +
                                "S_NAME_GPRG MEMO NOT NULL, " +
                                "SIGN_DELETE varchar(1) NOT NULL, " +
                                "DATE_LOAD datetime NOT NULL)";
                using (OleDbCommand myCommand = new OleDbCommand(order, FStart.Gds._OleCon2007))
                {
                    myCommand.ExecuteNonQuery();
                }
            }
        }




        /// <summary>
        /// Проверка существования таблицы
        /// </summary>
        /// <returns></returns>
        private static bool Existence_Table_KLK_SBP()
        {
            // Same probe pattern for KLK_SBP.
            string order = "Select Count(*) From " + "KLK_SBP";
            using (OleDbCommand myCommand = new OleDbCommand(order, FStart.Gds._OleCon2007))
            {
                try
                {
                    Int16 count_ = Convert.ToInt16(myCommand.ExecuteScalar());
                    return true;
                }
                catch
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Создание таблицы
        /// </summary>
        public static void Add_Table_KLK_SBP()
        {
            if (!(Existence_Table_KLK_SBP()))
            {
                // CODE_SBP is up to two characters. InfCode.infSBP reads F_NAME_SBP only from rows
                // whose SIGN_DELETE is 'W'.
                string order = "CREATE TABLE " + "KLK_SBP" + " (" +
                                "ID_ROW int IDENTITY (1,1) PRIMARY KEY CLUSTERED, " +
                                "CODE_SBP varchar(2) NOT NULL, " +
                                "F_NAME_SBP MEMO NOT NULL, " +
                                "S_NAME_SBP MEMO NOT NULL, " +
                                "SIGN_DELETE varchar(1) NOT NULL, " +
                                "DATE_LOAD datetime NOT NULL)";
                using (OleDbCommand myCommand = new OleDbCommand(order, FStart.Gds._OleCon2007))
                {
                    myCommand.ExecuteNonQuery();
                }
            }
        }


        /// <summary>
        /// Проверка существования таблицы
        /// </summary>
        /// <returns></returns>
        private static bool Existence_Table_SPRAVKA_14_INFO()
        {
            // Same probe pattern for SPRAVKA_14_INFO; it is called both before the possible drop
            // and again after it.
            string order = "Select Count(*) From " + "SPRAVKA_14_INFO";
            using (OleDbCommand myCommand = new OleDbCommand(order, FStart.Gds._OleCon2007))
            {
                try
                {
                    Int32 count_ = Convert.ToInt32(myCommand.ExecuteScalar());
                    return true;
                }
                catch
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Проверка существования поля
        /// </summary>
        /// <returns></returns>
        private static bool Existence_Field_SPRAVKA_14_INFO()
        {
            // The column list comes from filling a DataSet with the whole table, and only the
            // schema is looked at afterwards. The table must exist, because Fill throws otherwise,
            // and Delete_Table_SPRAVKA_14_INFO calls this only after the existence probe has
            // succeeded.
            string order = "SELECT * FROM SPRAVKA_14_INFO";
            OleDbCommand myCommand = new OleDbCommand(order, FStart.Gds._OleCon2007);
            OleDbDataAdapter myDataApdapter = new OleDbDataAdapter(myCommand);
            DataSet myDataSet = new DataSet();
            myDataApdapter.Fill(myDataSet, "SPRAVKA_14_INFO");
            DataTable dt = myDataSet.Tables["SPRAVKA_14_INFO"];
            // The presence of DATE_FORPRINT decides everything. Without it,
            // Delete_Table_SPRAVKA_14_INFO drops the table.
            if (!dt.Columns.Contains("DATE_FORPRINT")) 
                return false;
            else return true;
        }

        /// <summary>
        /// Создание таблицы
        /// </summary>
        public static void Add_Table_SPRAVKA_14_INFO()
        {
            // The drop has to come before the existence probe. When the table was just dropped,
            // the probe fails and the table is rebuilt in the same call. A drop discards all rows
            // of the table.
            Delete_Table_SPRAVKA_14_INFO();

            if (!(Existence_Table_SPRAVKA_14_INFO()))
            {
                // ID_SPRAVKA is the identity key here, and NUM_SPRAVKA is a separate required
                // number that inserts must supply. DATE_FORPRINT is required and is the column the
                // field check looks for. ID_USER_LOCK, DATE_LOCK, SERVER, GUID_PED and DATE_PED
                // are nullable, so inserts may leave them out.
                string order = "CREATE TABLE " + "SPRAVKA_14_INFO" + " (" +
                             "ID_SPRAVKA              int IDENTITY(1,1) PRIMARY KEY CLUSTERED, " +
                             "NUM_SPRAVKA              int      NOT NULL,     " +
                             "ID_STATUS                    int      NOT NULL,     " +
                             "CURRENT_YEAR                int      NOT NULL,    " +
                             "CODE_GLAVA              VARCHAR (10)      NOT NULL,     " +
                             "CODE_DEP                VARCHAR (10)      NOT NULL,     " +
                             "CODE_SBP                VARCHAR (10),                   " +
                             "CODE_GPRG               VARCHAR (10),                   " +
                             "DATE_FORPRINT            datetime      NOT NULL,          " +
                             "DATE_CHANGE_STATUS  datetime,                           " +
                             "CODE_VIDIZM             VARCHAR (10)      NOT NULL,     " +
                             "OSNOVANIE               MEMO      NOT NULL,     " +
                             "DATE_OSNOVANIE          datetime,                       " +
                             "NUM_OSNOVANIE           VARCHAR (255),                    " +
                             "CODE_QUESTION           VARCHAR (10),                   " +
                             "CODE_DOP_INFO           VARCHAR (10),                   " +

                             "BA_ITOGO_YEAR1         DOUBLE      NOT NULL,     " +
                             "BA_ITOGO_YEAR2         DOUBLE      NOT NULL,     " +
                             "BA_ITOGO_YEAR3         DOUBLE      NOT NULL,     " +
                             "IST_ITOGO_YEAR1       DOUBLE      NOT NULL,     " +
                             "IST_ITOGO_YEAR2       DOUBLE      NOT NULL,     " +
                             "IST_ITOGO_YEAR3       DOUBLE      NOT NULL,     " +

                             "FIO_EXECUTOR_CREATE     VARCHAR (255)      NOT NULL,     " +
                             "POST_EXECUTOR_CREATE    VARCHAR (255)      NOT NULL,     " +
                             "FIO_CHIEF               VARCHAR (255)      NOT NULL,     " +
                             "POST_CHIEF              VARCHAR (255)      NOT NULL,     " +
                             "FIO_MAIN_CHIEF          VARCHAR (255)      NOT NULL,     " +
                             "POST_MAIN_CHIEF         VARCHAR (255)      NOT NULL,     " +
                             "FIO_EXECUTOR_CHANGE     VARCHAR (255)      NOT NULL,     " +
                             "POST_EXECUTOR_CHANGE    VARCHAR (255)      NOT NULL, " +
                             "ID_USER_LOCK          LONG,     " +
                             "DATE_LOCK           datetime,     " +
                             "SERVER         VARCHAR (1),     " +
                             "GUID_PED       VARCHAR (50),     " +
                             "DATE_PED       datetime)     ";

                using (OleDbCommand myCommand = new OleDbCommand(order, FStart.Gds._OleCon2007))
                {
                    myCommand.ExecuteNonQuery();
                }
            }
        }

        private static void Delete_Table_SPRAVKA_14_INFO()
        {
            // Nothing happens when the table is absent or already has DATE_FORPRINT; only a table
            // without that column is dropped.
            if (Existence_Table_SPRAVKA_14_INFO())
            {
                if (!Existence_Field_SPRAVKA_14_INFO())
                {
                    string order = "DROP TABLE SPRAVKA_14_INFO";
                    using (OleDbCommand myCommand = new OleDbCommand(order, FStart.Gds._OleCon2007))
                    {
                        myCommand.ExecuteNonQuery();
                    }
                }
            }
        }

        #endregion

    }
}
