// Stand-in for the FastReport report engine (not served here), with only the members the programs
// call. Load reads a .frx template: its connections with their table data sources, its parameters,
// and its pages with bands and text objects. Show lists the filled-in report in a plain modal
// preview window; Print writes the same text to <temp>/FastReport/<template>.txt (no printer here).
// In a text: [Param], [Source.Column] (the current row of that source, or its first row outside
// its data band), [SUM(Source.Column)]; "+N" after a reference adds N to a whole number. A text's
// Format (e.g. "#,##0.0") formats fractional numbers; dates print as dd.MM.yyyy. A band's texts
// with the same Top share one line, ordered by Left, each padded to Width characters (HorzAlign
// "Right" pads on the left). A band with Condition="Param=value" prints only when that parameter
// has that value.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml;
using FastReport.Data;

namespace FastReport
{
    public class Report : Component, ISupportInitialize
    {
        static readonly object Missing = new object();
        string name = "";
        string resource;
        Dictionary<DataSourceBase, DataTable> data;
        Dictionary<DataSourceBase, DataRow> current;

        public ReportDictionary Dictionary { get; private set; } = new ReportDictionary();
        public List<ReportPage> Pages { get; } = new List<ReportPage>();
        public PrintSettings PrintSettings { get; } = new PrintSettings();

        // The designer's copy of a template, as XML text.
        public string ReportResourceString
        {
            get { return resource; }
            set
            {
                resource = value;
                XmlDocument doc = new XmlDocument();
                doc.LoadXml(value.TrimStart('\uFEFF'));
                Read(doc);
            }
        }

        public void BeginInit() { }
        public void EndInit() { }

        public void Load(string fileName)
        {
            fileName = fileName.Replace('\\', Path.DirectorySeparatorChar);
            XmlDocument doc = new XmlDocument();
            using (FileStream s = File.OpenRead(fileName)) doc.Load(s);
            name = Path.GetFileNameWithoutExtension(fileName);
            Read(doc);
        }

        void Read(XmlDocument doc)
        {
            Dictionary = new ReportDictionary();
            Pages.Clear();
            foreach (XmlElement e in doc.DocumentElement.SelectNodes("Dictionary/*"))
            {
                if (e.Name == "Parameter")
                    Dictionary.Parameters[e.GetAttribute("Name")] = e.GetAttribute("Value");
                else if (e.Name.EndsWith("DataConnection"))
                {
                    DataConnectionBase c = new DataConnectionBase { Name = e.GetAttribute("Name"), ConnectionString = e.GetAttribute("ConnectionString") };
                    foreach (XmlElement t in e.SelectNodes("TableDataSource"))
                    {
                        TableDataSource ds = new TableDataSource { Name = t.GetAttribute("Name"), Alias = t.GetAttribute("Alias"), SelectCommand = t.GetAttribute("SelectCommand"), Connection = c };
                        foreach (XmlElement p in t.SelectNodes("CommandParameter"))
                            ds.Parameters.Add(new KeyValuePair<string, string>(p.GetAttribute("Name"), p.GetAttribute("Expression")));
                        c.Tables.Add(ds);
                    }
                    Dictionary.Connections.Add(c);
                }
            }
            foreach (XmlElement p in doc.DocumentElement.SelectNodes("ReportPage"))
            {
                ReportPage page = new ReportPage();
                // Only bands placed straight on the page are read, and from each band only its own
                // TextObject elements. FastReport also prints bands nested inside a band, such as
                // master-detail data bands, and objects other than text, which this stub drops.
                foreach (XmlElement b in p.SelectNodes("*"))
                {
                    if (!b.Name.EndsWith("Band")) continue;
                    BandBase band = b.Name == "DataBand" ? new DataBand { SourceName = b.GetAttribute("DataSource") } : new BandBase();
                    band.Name = b.GetAttribute("Name");
                    band.Condition = b.GetAttribute("Condition");
                    band.Texts = b.SelectNodes("TextObject").Cast<XmlElement>().ToList();
                    page.Bands.Add(band);
                }
                Pages.Add(page);
            }
        }

        public void RegisterData(DataTable table, string name)
        {
            Dictionary.DataSources.Add(new DataSourceBase { Name = name, Table = table });
        }

        public void SetParameterValue(string name, object value)
        {
            Dictionary.Parameters[name] = value;
        }

        public void Show()
        {
            using (Form form = new Form())
            {
                form.Text = name;
                form.Size = new Size(1000, 700);
                form.StartPosition = FormStartPosition.CenterScreen;
                TextBox txt = new TextBox();
                txt.Name = "txtReport";
                txt.Multiline = true;
                txt.ReadOnly = true;
                txt.WordWrap = false;
                txt.ScrollBars = ScrollBars.Both;
                txt.Dock = DockStyle.Fill;
                txt.Font = new Font(FontFamily.GenericMonospace, 9f);
                txt.Text = Regex.Replace(Render(), "\r?\n", "\r\n");
                form.Controls.Add(txt);
                form.Shown += delegate { txt.Select(0, 0); };
                form.ShowDialog();
            }
        }

        // No printer: the printout goes to a text file, with or without PrintSettings.ShowDialog.
        public void Print()
        {
            string dir = Path.Combine(Path.GetTempPath(), "FastReport");
            Directory.CreateDirectory(dir);
            File.WriteAllText(Path.Combine(dir, name + ".txt"), Render());
        }

        string Render()
        {
            data = new Dictionary<DataSourceBase, DataTable>();
            current = new Dictionary<DataSourceBase, DataRow>();
            StringBuilder sb = new StringBuilder();
            sb.AppendLine(name);
            foreach (KeyValuePair<string, object> p in Dictionary.Parameters)
                sb.AppendLine("  " + p.Key + " = " + Text(p.Value, ""));
            sb.AppendLine(new string('-', 100));
            foreach (ReportPage page in Pages)
                foreach (BandBase band in page.Bands)
                {
                    if (band.Condition != "")
                    {
                        string[] c = band.Condition.Split('=');
                        if (Text(Calc(c[0]), "") != c[1]) continue;
                    }
                    DataBand db = band as DataBand;
                    if (db == null) { Write(sb, band); continue; }
                    DataSourceBase ds = db.DataSource ?? Dictionary.Find(db.SourceName);
                    if (ds == null) continue;
                    foreach (DataRow r in Data(ds).Rows)
                    {
                        current[ds] = r;
                        Write(sb, band);
                    }
                    current.Remove(ds);
                }
            return sb.ToString();
        }

        void Write(StringBuilder sb, BandBase band)
        {
            foreach (var line in band.Texts.GroupBy(t => Num(t, "Top")).OrderBy(g => g.Key))
            {
                IEnumerable<string> cells = line.OrderBy(t => Num(t, "Left")).Select(t =>
                {
                    string s = Regex.Replace(t.GetAttribute("Text"), @"\[([^\[\]]+)\]", m =>
                    {
                        object v = Calc(m.Groups[1].Value);
                        return v == Missing ? m.Value : Text(v, t.GetAttribute("Format"));
                    });
                    return t.GetAttribute("HorzAlign") == "Right" ? s.PadLeft(Num(t, "Width")) : s.PadRight(Num(t, "Width"));
                });
                sb.AppendLine(string.Join(" ", cells).TrimEnd());
            }
        }

        static int Num(XmlElement e, string attribute)
        {
            int n;
            int.TryParse(e.GetAttribute(attribute), out n);
            return n;
        }

        DataTable Data(DataSourceBase ds)
        {
            DataTable t;
            if (!data.TryGetValue(ds, out t)) data[ds] = t = ds.GetData(this) ?? new DataTable();
            return t;
        }

        // The value of a reference such as "Param", "Source.Column", "SUM(Source.Column)", "tYEAR+1"
        // (brackets optional); Missing when there is no such parameter or source.
        internal object Calc(string expr)
        {
            expr = expr.Trim().TrimStart('[').TrimEnd(']').Trim();
            int add = 0;
            Match m = Regex.Match(expr, @"^(.+?)\s*\+\s*(\d+)$");
            if (m.Success) { expr = m.Groups[1].Value; add = int.Parse(m.Groups[2].Value); }
            object v;
            m = Regex.Match(expr, @"^SUM\((\w+)\.(\w+)\)$", RegexOptions.IgnoreCase);
            if (m.Success)
            {
                DataSourceBase ds = Dictionary.Find(m.Groups[1].Value);
                if (ds == null) return Missing;
                decimal sum = 0;
                foreach (DataRow r in Data(ds).Rows)
                    if (r[m.Groups[2].Value] != DBNull.Value) sum += Convert.ToDecimal(r[m.Groups[2].Value]);
                v = sum;
            }
            else if (expr.Contains("."))
            {
                int dot = expr.IndexOf('.');
                DataSourceBase ds = Dictionary.Find(expr.Substring(0, dot));
                if (ds == null) return Missing;
                DataRow row;
                DataTable t = Data(ds);
                if (!current.TryGetValue(ds, out row)) row = t.Rows.Count > 0 ? t.Rows[0] : null;
                string col = expr.Substring(dot + 1);
                v = row != null && t.Columns.Contains(col) ? row[col] : null;
            }
            else if (!Dictionary.Parameters.TryGetValue(expr, out v)) return Missing;
            if (add != 0 && v != null && v != DBNull.Value && v.ToString() != "") v = Convert.ToInt64(v) + add;
            return v;
        }

        // A command parameter's value: DBNull where the expression gives nothing.
        internal object Value(string expr)
        {
            object v = Calc(expr);
            return v == Missing || v == null ? DBNull.Value : v;
        }

        static string Text(object v, string format)
        {
            if (v == null || v == DBNull.Value) return "";
            if (v is DateTime) return ((DateTime)v).ToString("dd.MM.yyyy");
            if (format != "" && (v is double || v is float || v is decimal)) return ((IFormattable)v).ToString(format, null);
            return v.ToString();
        }
    }

    public class ReportPage
    {
        public List<BandBase> Bands { get; } = new List<BandBase>();
    }

    public class BandBase
    {
        internal string Condition = "";
        internal List<XmlElement> Texts;

        public string Name { get; internal set; }
    }

    public class DataBand : BandBase
    {
        internal string SourceName = "";

        public DataSourceBase DataSource { get; set; }
    }

    public class PrintSettings
    {
        public bool ShowDialog { get; set; }
    }
}
