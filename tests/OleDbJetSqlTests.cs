extern alias rr;
using System;
using System.Data;
using System.Globalization;
using Xunit;
using rr::System.Data.OleDb;

namespace Tests
{
    /// <summary>
    /// The Jet SQL that the programs write (GAPS.md 4.3), run through RR's copy of the OleDb stand-in,
    /// and the values it gives back as Jet does.
    /// </summary>
    public class OleDbJetSqlTests
    {
        static OleDbConnection NewDb()
        {
            var con = new OleDbConnection(Db.ConnectStr(Db.NewFile()));
            con.Open();
            new OleDbCommand("INSERT INTO KU_INFO (NUM_KU, ID_USER_LOCK) VALUES ('1', NULL)", con).ExecuteNonQuery();
            new OleDbCommand("INSERT INTO KU_ROW_BA VALUES (1, '434', '0409', '1234567', '244', '226', 1.5, 1.5, 0, '')", con).ExecuteNonQuery();
            return con;
        }

        static string Show(object v)
        {
            return v is DateTime ? "DateTime " + ((DateTime)v).ToString("yyyy-MM-dd") : v.GetType().Name + " " + Convert.ToString(v, CultureInfo.InvariantCulture);
        }

        /// <summary>setup runs first through ExecuteReader; with no query the result is its RecordsAffected.</summary>
        [Theory]
        [InlineData(null, "SELECT #06/16/2014#", "DateTime 2014-06-16")]                      // #MM/dd/yyyy#
        [InlineData(null, "SELECT #16/06/2014#", "DateTime 2014-06-16")]                      // #dd/MM/yyyy#, day > 12
        [InlineData(null, "SELECT #05/06/2014#", "DateTime 2014-05-06")]                      // #dd/MM/yyyy#, day <= 12: month first
        [InlineData("UPDATE KU_INFO SET DATE_LOCK = '16/06/2014'", "SELECT DATE_LOCK FROM KU_INFO", "DateTime 2014-06-16")] // date as quoted text
        [InlineData("UPDATE KU_INFO SET ID_USER_LOCK = '7'", "SELECT ID_USER_LOCK FROM KU_INFO", "Int32 7")] // number quoted as text
        [InlineData(null, "SELECT BA_YEAR1 + 1234.5 FROM KU_ROW_BA", "Double 1236")]            // decimal literal
        [InlineData(null, "SELECT CODE_RAZDEL+' '+ CODE_STATIA FROM KU_ROW_BA", "String 0409 1234567")] // + beside a literal
        [InlineData(null, "SELECT CODE_RAZDEL + CODE_STATIA FROM KU_ROW_BA", "String 04091234567")] // + of text columns
        [InlineData(null, "SELECT BA_YEAR1 + BA_YEAR2 FROM KU_ROW_BA", "Double 3")]             // + of numbers adds
        [InlineData(null, "SELECT IIF(ID_USER_LOCK = null, 0, ID_USER_LOCK) FROM KU_INFO", "DBNull ")] // = null is never true
        [InlineData(null, "SELECT IIF(ID_KU = 1, 'a', 'b') FROM KU_INFO", "String a")]
        [InlineData(null, "SELECT MID(CODE_RAZDEL, 3, 2) FROM KU_ROW_BA", "String 09")]
        [InlineData(null, "SELECT COUNT(*) FROM KU_ROW_BA WHERE RIGHT(CODE_RAZDEL,2) <> '00'", "Int32 1")]
        [InlineData(null, "SELECT COUNT(*) FROM (SELECT ID_STATUS FROM SPR_STATUS_SPRAVKA UNION ALL SELECT ID_STATUS FROM SPR_STATUS_RR) AS X", "Int32 10")]
        [InlineData(null, "SELECT COUNT(*) FROM [ SELECT ID_STATUS FROM SPR_STATUS_SPRAVKA WHERE ID_STATUS > 2 ]. AS X", "Int32 3")]
        [InlineData(null, "SELECT X.ID_STATUS FROM (SELECT ID_STATUS FROM SPR_STATUS_SPRAVKA ORDER BY ID_STATUS DESC) AS X", "Int32 5")]
        [InlineData(null, "SELECT COUNT(*) FROM (KU_INFO LEFT JOIN SPR_SECRECY ON KU_INFO.ID_SECRET = SPR_SECRECY.ID_SECRET) LEFT JOIN SPR_USER ON KU_INFO.ID_USER_LOCK = SPR_USER.ID_USER", "Int32 1")]
        [InlineData(null, "SELECT COUNT(*) FROM SPR_STATUS_SPRAVKA A, SPR_STATUS_RR B WHERE A.ID_STATUS = B.ID_STATUS", "Int32 5")]
        [InlineData("UPDATE KU_INFO SET ID_USER_LOCK = 7", "SELECT COUNT(*) FROM KU_INFO WHERE ID_USER_LOCK <> NULL", "Int32 0")]
        [InlineData("UPDATE KU_INFO SET ID_USER_LOCK = 0, DATE_LOCK = Null", "SELECT COUNT(DATE_LOCK) FROM KU_INFO", "Int32 0")]
        [InlineData(null, "SELECT COUNT(*) FROM [spr_Status_Spravka]", "Int32 5")]             // bracketed, mixed case
        [InlineData(null, "SELECT * FROM SPR_STATUS_SPRAVKA WHERE ID_STATUS = ? AND NAME_STATUS LIKE ?", "Int32 1", 1, "Черн%")] // positional ?, LIKE
        [InlineData(null, "SELECT SUM(ROW.BA_YEAR1) FROM KU_INFO AS INF, KU_ROW_BA AS ROW WHERE INF.ID_KU = ROW.ID_KU GROUP BY ROW.CODE_RAZDEL", "Double 1.5")]
        [InlineData(null, "SELECT MAX(ID_STATUS)+1 FROM SPR_STATUS_SPRAVKA", "Int32 6")]
        [InlineData("INSERT INTO KU_INFO (NUM_KU) VALUES ('2')", "SELECT MAX(ID_KU) FROM KU_INFO", "Int32 2")]
        [InlineData("UPDATE SPR_STATUS_SPRAVKA SET NAME_STATUS = NAME_STATUS WHERE ID_STATUS > 1", null, "Int32 4")] // RecordsAffected
        [InlineData("Delete from spr_status_rr", null, "Int32 5")]
        public void JetQuery(string setup, string query, string expected, params object[] values)
        {
            using (OleDbConnection con = NewDb())
            {
                object v = null;
                if (setup != null) v = new OleDbCommand(setup, con).ExecuteReader().RecordsAffected;
                if (query != null)
                {
                    var cmd = new OleDbCommand(query, con);
                    foreach (object p in values) cmd.Parameters.AddWithValue("@NAME", p);
                    v = cmd.ExecuteScalar();
                }
                Assert.Equal(expected, Show(v));
            }
        }

        [Fact]
        public void JetDdlAndParameters()
        {
            using (OleDbConnection con = NewDb())
            {
                new OleDbCommand("CREATE TABLE T (ID int IDENTITY (1,1) PRIMARY KEY CLUSTERED, M MEMO NOT NULL, L LONG, D DOUBLE, DT datetime, DA DATE, C CHAR(2), TX TEXT(5), V varchar(5))", con).ExecuteNonQuery();
                new OleDbCommand("ALTER TABLE T ADD COLUMN X LONG", con).ExecuteNonQuery();
                Assert.ThrowsAny<Exception>(() => new OleDbCommand("CREATE TABLE T (A TEXT(1))", con).ExecuteNonQuery());
                // Parameters made by name, set by name, bound by position.
                var cmd = new OleDbCommand("INSERT INTO T (M, L, D, DT, DA, X) VALUES (?, ?, ?, ?, ?, ?)", con);
                foreach (string n in new[] { "?m", "?l", "?d", "?dt", "?da", "?x" }) cmd.Parameters.Add(new OleDbParameter(n, OleDbType.VarChar));
                cmd.Parameters["?m"].Value = "memo";
                cmd.Parameters["?l"].Value = 7;
                cmd.Parameters["?d"].Value = 2.5m;
                cmd.Parameters["?dt"].Value = new DateTime(2014, 6, 16, 10, 30, 0);
                cmd.Parameters["?da"].Value = "16.06.2014";
                cmd.Parameters["?x"].Value = 3;
                Assert.Equal(1, cmd.ExecuteNonQuery());
                OleDbDataReader rd = new OleDbCommand("SELECT * FROM T", con).ExecuteReader();
                Assert.True(rd.Read());
                Assert.Equal(new object[] { 1, "memo", 7, 2.5, new DateTime(2014, 6, 16, 10, 30, 0), new DateTime(2014, 6, 16), DBNull.Value, DBNull.Value, DBNull.Value, 3 },
                    new[] { rd["ID"], rd["M"], rd["L"], rd["D"], rd["DT"], rd["DA"], rd["C"], rd["TX"], rd["V"], rd["X"] });
                // The column test of FStart_Load: an empty table filled into a DataSet still has its columns.
                DataSet ds = new DataSet();
                new OleDbDataAdapter("SELECT * FROM SPR_GLAVA_MAIN", con).Fill(ds, "SPR_GLAVA_MAIN");
                Assert.True(ds.Tables["SPR_GLAVA_MAIN"].Columns.Contains("NUM_ACCOUNT_R"));
                new OleDbCommand("DROP TABLE T", con).ExecuteNonQuery();
                Assert.ThrowsAny<Exception>(() => new OleDbCommand("Select Count(*) From T", con).ExecuteScalar());
            }
        }
    }
}
