// Stand-in for FastReport's data classes: the report dictionary with its connections, their table
// data sources and the DataTables registered by the programs. A table's SelectCommand runs through
// OleDb on its connection; each `?` in it takes the value of the table's next CommandParameter,
// whose Expression names a report parameter, e.g. [ID_SPRAVKA].
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;

namespace FastReport.Data
{
    public class DataSourceBase
    {
        internal string Name = "";
        internal DataTable Table;

        internal virtual DataTable GetData(Report report)
        {
            return Table;
        }
    }

    public class TableDataSource : DataSourceBase
    {
        internal string Alias = "";
        internal DataConnectionBase Connection;
        internal List<KeyValuePair<string, string>> Parameters = new List<KeyValuePair<string, string>>();

        public string SelectCommand { get; set; }

        internal override DataTable GetData(Report report)
        {
            DataTable table = new DataTable(Name);
            using (OleDbConnection conn = new OleDbConnection(Connection.ConnectionString))
            {
                conn.Open();
                OleDbDataAdapter adapter = new OleDbDataAdapter(SelectCommand, conn);
                foreach (KeyValuePair<string, string> p in Parameters)
                    adapter.SelectCommand.Parameters.AddWithValue(p.Key, report.Value(p.Value));
                adapter.Fill(table);
                conn.Close();
            }
            return table;
        }
    }

    public class DataConnectionBase
    {
        internal string Name = "";

        public string ConnectionString { get; set; }

        public List<TableDataSource> Tables { get; } = new List<TableDataSource>();
    }

    public class ReportDictionary
    {
        internal Dictionary<string, object> Parameters = new Dictionary<string, object>();

        public List<DataConnectionBase> Connections { get; } = new List<DataConnectionBase>();

        // The registered DataTables, in the order of registration.
        public List<DataSourceBase> DataSources { get; } = new List<DataSourceBase>();

        // A registered table by name, or a connection's table by alias or name.
        internal DataSourceBase Find(string name)
        {
            foreach (DataSourceBase ds in DataSources)
                if (ds.Name == name) return ds;
            foreach (DataConnectionBase c in Connections)
                foreach (TableDataSource t in c.Tables)
                    if (t.Alias == name || t.Name == name) return t;
            return null;
        }
    }
}
