// Stand-in for System.Data.OleDb (Access/Jet) over SQLite: the OleDb types and members that the
// programs call, handing on to Mono.Data.Sqlite. A database file is an SQLite file whatever its name.
// The same source is compiled into several assemblies; their copies meet through DbConnection.
using System.Collections.Generic;
using System.Data.Common;
using System.IO;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    public enum OleDbType { BigInt, Char, Date, Decimal, Integer, LongVarChar, VarChar }

    public class OleDbConnection : DbConnection
    {
        SqliteConnection inner;

        public OleDbConnection(string connectionString) { ConnectionString = connectionString; }

        public override string ConnectionString { get; set; }
        public override string Database { get { return ""; } }
        /// <summary>
        /// This is a fixed string here, whereas OleDb asks the provider for the version of the open
        /// database.
        /// </summary>
        public override string ServerVersion { get { return "04.00.0000"; } }
        public override ConnectionState State { get { return inner == null ? ConnectionState.Closed : ConnectionState.Open; } }

        /// <summary>The Data Source of "Provider=...;Data Source = file".</summary>
        public override string DataSource
        {
            get { return Regex.Match(ConnectionString ?? "", @"Data\s+Source\s*=\s*([^;]*)", RegexOptions.IgnoreCase).Groups[1].Value.Trim().Trim('"'); }
        }

        /// <summary>Opens an existing SQLite file; a missing file or one that is no database throws.</summary>
        public override void Open()
        {
            if (inner != null) throw new InvalidOperationException("The connection is already open.");
            string file = DataSource;
            if (!File.Exists(file)) file = file.Replace('\\', '/');
            var c = new SqliteConnection(new SqliteConnectionStringBuilder { DataSource = file, FailIfMissing = true }.ToString());
            try
            {
                // Failures come out as the SQLite library's exceptions, not as the OleDbException
                // that OleDb throws for a missing or unreadable database file.
                c.Open();
                using (var cmd = new SqliteCommand("SELECT COUNT(*) FROM sqlite_master", c)) cmd.ExecuteScalar();
            }
            catch { c.Dispose(); throw; }
            inner = c;
        }

        public override void Close()
        {
            if (inner != null) inner.Dispose();
            inner = null;
        }

        /// <summary>A command on the inner SqliteConnection: what OleDbCommand of any copy runs on.</summary>
        protected override DbCommand CreateDbCommand()
        {
            if (inner == null) throw new InvalidOperationException("The connection is not open.");
            return inner.CreateCommand();
        }

        /// <summary>
        /// With the connection closed, inner is null and this call fails with a
        /// NullReferenceException, where OleDb throws InvalidOperationException.
        /// </summary>
        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel) { return inner.BeginTransaction(isolationLevel); }
        public override void ChangeDatabase(string databaseName) { throw new NotSupportedException(); }
        protected override void Dispose(bool disposing) { if (disposing) Close(); base.Dispose(disposing); }
    }

    public sealed class OleDbParameter
    {
        public OleDbParameter(string name, OleDbType type) { ParameterName = name; OleDbType = type; }
        public OleDbParameter(string name, OleDbType type, int size) : this(name, type) { Size = size; }
        /// <summary>
        /// OleDbType stays BigInt, the enum's first member, instead of being inferred from the
        /// value as OleDb does.
        /// </summary>
        public OleDbParameter(string name, object value) { ParameterName = name; Value = value; }
        public string ParameterName { get; set; }
        public OleDbType OleDbType { get; set; }
        public int Size { get; set; }
        public object Value { get; set; }
    }

    /// <summary>Parameters bind by position to the '?' marks; names only find them here.</summary>
    public sealed class OleDbParameterCollection
    {
        readonly List<OleDbParameter> list = new List<OleDbParameter>();
        public int Count { get { return list.Count; } }
        public OleDbParameter this[int index] { get { return list[index]; } }
        public OleDbParameter this[string name]
        {
            get
            {
                OleDbParameter p = list.Find(x => x.ParameterName == name) ?? list.Find(x => string.Equals(x.ParameterName, name, StringComparison.OrdinalIgnoreCase));
                if (p == null) throw new IndexOutOfRangeException("An OleDbParameter with ParameterName '" + name + "' is not contained by this OleDbParameterCollection.");
                return p;
            }
        }
        public OleDbParameter Add(OleDbParameter value) { list.Add(value); return value; }
        public OleDbParameter Add(string name, OleDbType type) { return Add(new OleDbParameter(name, type)); }
        public OleDbParameter AddWithValue(string name, object value) { return Add(new OleDbParameter(name, value)); }
    }

    public sealed class OleDbCommand : IDisposable
    {
        /// <summary>The connection may be an OleDbConnection of any assembly's copy of this stand-in.</summary>
        public OleDbCommand(string cmdText, DbConnection connection = null)
        {
            CommandText = cmdText;
            Connection = connection;
            Parameters = new OleDbParameterCollection();
        }

        public string CommandText { get; set; }
        public DbConnection Connection { get; set; }
        public OleDbParameterCollection Parameters { get; private set; }

        public int ExecuteNonQuery() { return Run().RecordsAffected; }
        public OleDbDataReader ExecuteReader() { return Run(); }
        public object ExecuteScalar() { OleDbDataReader r = Run(); return r.FieldCount > 0 && r.Read() ? r[0] : null; }
        public void Dispose() { }

        /// <summary>Runs the statement at once and keeps its rows, so that readers never hold the file
        /// and stay readable after the command or other readers are gone.</summary>
        OleDbDataReader Run()
        {
            if (Connection == null) throw new InvalidOperationException("Connection property has not been initialized.");
            using (var cmd = (SqliteCommand)Connection.CreateCommand())
            {
                string[] targets;
                var kinds = new Dictionary<string, HashSet<string>>();
                Func<string, HashSet<string>> columns = k => kinds.ContainsKey(k) ? kinds[k] : kinds[k] = JetSql.Columns(cmd.Connection, k);
                cmd.CommandText = JetSql.Translate(CommandText, out targets, columns);
                if (targets.Length > Parameters.Count) throw new InvalidOperationException("No value given for one or more required parameters.");
                for (int i = 0; i < targets.Length; i++)
                {
                    object v = Parameters[i].Value;
                    cmd.Parameters.AddWithValue("@p" + i, JetSql.ToStorage(v, v is string && targets[i] != null && columns("DATE").Contains(targets[i])));
                }
                using (SqliteDataReader r = cmd.ExecuteReader())
                {
                    var names = new string[r.FieldCount];
                    for (int i = 0; i < names.Length; i++) names[i] = r.GetName(i);
                    var rows = new List<object[]>();
                    while (r.Read())
                    {
                        var row = new object[names.Length];
                        for (int i = 0; i < row.Length; i++) row[i] = JetSql.FromStorage(r, i);
                        rows.Add(row);
                    }
                    return new OleDbDataReader(names, rows, names.Length > 0 ? -1 : r.RecordsAffected);
                }
            }
        }
    }

    public sealed class OleDbDataReader : IDisposable
    {
        readonly string[] names;
        internal readonly List<object[]> Rows;
        int pos = -1;
        bool closed;

        internal OleDbDataReader(string[] names, List<object[]> rows, int recordsAffected)
        {
            this.names = names;
            Rows = rows;
            RecordsAffected = recordsAffected;
        }

        public bool HasRows { get { return Rows.Count > 0; } }
        public int RecordsAffected { get; private set; }
        public int FieldCount { get { return names.Length; } }
        public string GetName(int i) { return names[i]; }

        public bool Read()
        {
            if (closed) throw new InvalidOperationException("Invalid attempt to call Read when reader is closed.");
            if (pos < Rows.Count) pos++;
            return pos < Rows.Count;
        }

        public int GetOrdinal(string name)
        {
            int i = Array.IndexOf(names, name);
            if (i < 0) i = Array.FindIndex(names, n => string.Equals(n, name, StringComparison.OrdinalIgnoreCase));
            if (i < 0) throw new IndexOutOfRangeException(name);
            return i;
        }

        public object this[int i] { get { return Row[i]; } }
        public object this[string name] { get { return Row[GetOrdinal(name)]; } }

        object[] Row
        {
            get
            {
                if (pos < 0 || pos >= Rows.Count) throw new InvalidOperationException("No data exists for the row/column.");
                return Rows[pos];
            }
        }

        public void Close() { closed = true; }
        public void Dispose() { Close(); }
    }

    public sealed class OleDbDataAdapter : IDisposable
    {
        public OleDbDataAdapter(OleDbCommand selectCommand) { SelectCommand = selectCommand; }
        public OleDbDataAdapter(string selectCommandText, DbConnection selectConnection) : this(new OleDbCommand(selectCommandText, selectConnection)) { }

        public OleDbCommand SelectCommand { get; set; }

        public int Fill(DataSet dataSet) { return Fill(dataSet, "Table"); }
        public int Fill(DataSet dataSet, string srcTable) { return Fill(dataSet.Tables[srcTable] ?? dataSet.Tables.Add(srcTable)); }

        /// <summary>Adds the rows, and the columns the table lacks, typed from the values read
        /// (Int32, Double, DateTime, String; Object where they differ).</summary>
        public int Fill(DataTable dataTable)
        {
            // A closed connection makes this throw, since CreateDbCommand needs an open one,
            // whereas the real DbDataAdapter.Fill opens a closed connection itself and closes it
            // again afterwards.
            OleDbDataReader r = SelectCommand.ExecuteReader();
            var cols = new DataColumn[r.FieldCount];
            var used = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            for (int i = 0; i < cols.Length; i++)
            {
                string name = r.GetName(i), n = name;
                for (int k = 1; !used.Add(n); k++) n = name + k;
                Type type = null;
                foreach (object[] row in r.Rows)
                {
                    Type t = row[i] is DBNull ? type : row[i].GetType();
                    type = type == null || type == t ? t : Number(type) && Number(t) ? typeof(double) : typeof(object);
                }
                // A column whose values are all NULL, or that comes back with no rows, becomes
                // String here, where OleDb takes column types from the result's schema instead.
                cols[i] = dataTable.Columns[n] ?? dataTable.Columns.Add(n, type ?? typeof(string));
            }
            // Rows are always appended here, whereas the real Fill merges incoming rows into
            // existing rows that share the table's primary key.
            foreach (object[] row in r.Rows)
            {
                DataRow dr = dataTable.NewRow();
                for (int i = 0; i < cols.Length; i++) dr[cols[i]] = row[i];
                dataTable.Rows.Add(dr);
            }
            return r.Rows.Count;
        }

        static bool Number(Type t) { return t == typeof(int) || t == typeof(long) || t == typeof(double) || t == typeof(decimal); }

        public void Dispose() { }
    }
}
