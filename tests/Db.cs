using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Mono.Data.Sqlite;

namespace Tests
{
    /// <summary>
    /// A new database made from the shipped schema, as the start script makes it.
    /// </summary>
    public static class Db
    {
        public static readonly string Root = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ".."));

        public static string NewFile(string name = "dbSPR2014.mdb")
        {
            string dir = Path.Combine(Path.GetTempPath(), "rrtests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string file = Path.Combine(dir, name);
            using (var con = new SqliteConnection("Data Source=" + file))
            {
                con.Open();
                using (var cmd = con.CreateCommand())
                {
                    cmd.CommandText = File.ReadAllText(Path.Combine(Root, "003_RR", "dbSPR.sql"));
                    cmd.ExecuteNonQuery();
                }
            }
            return file;
        }

        public static string ConnectStr(string file)
        {
            return "Provider=Microsoft.Jet.OLEDB.4.0;Data Source = " + file;
        }

        /// <summary>
        /// The command line of a program that the code under test started with the given argument
        /// (waited for up to 10 s, then stopped), or null.
        /// </summary>
        public static string[] Started(string exe, string arg)
        {
            for (int i = 0; i < 100; i++, System.Threading.Thread.Sleep(100))
                foreach (string p in Directory.GetDirectories("/proc").Where(d => Path.GetFileName(d).All(char.IsDigit)))
                {
                    string[] a;
                    try { a = File.ReadAllText(p + "/cmdline").Split('\0'); }
                    catch (IOException) { continue; }
                    if (a.Length > 2 && a[1].EndsWith(exe) && a[2] == arg)
                    {
                        Process.GetProcessById(int.Parse(Path.GetFileName(p))).Kill();
                        return a;
                    }
                }
            return null;
        }

        /// <summary>Runs SQL straight on the SQLite file and returns the first value.</summary>
        public static object Scalar(string file, string sql)
        {
            using (var con = new SqliteConnection("Data Source=" + file))
            {
                con.Open();
                using (var cmd = con.CreateCommand())
                {
                    cmd.CommandText = sql;
                    return cmd.ExecuteScalar();
                }
            }
        }
    }
}
