// Stand-in for System.Data.OleDb (Access/Jet) over SQLite: turns the Jet SQL that the programs
// write into SQLite SQL, and values between .NET and SQLite storage the way Jet gives them back.
using System.Collections.Generic;
using System.Globalization;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    internal static class JetSql
    {
        // Dates are stored as text in this form; it sorts and compares as the date does.
        internal const string DateFormat = "yyyy-MM-dd HH:mm:ss";
        const RegexOptions I = RegexOptions.IgnoreCase;
        static readonly Regex Literal = new Regex("'(?:[^']|'')*'");
        static readonly Regex DateText = new Regex(@"^\s*(\d{1,4})[./-](\d{1,2})[./-](\d{1,4})(?:[ T]+(\d{1,2}):(\d{2})(?::(\d{2}))?(?:\.\d+)?\s*([AP]M)?)?\s*$", I);
        static readonly Regex Stored = new Regex(@"^\d{4}-\d{2}-\d{2} \d{2}:\d{2}:\d{2}$");

        /// <summary>Jet SQL to SQLite; the n-th '?' becomes @p{n}, and targets[n] is the column that it
        /// is stored into or compared with (null when none). columns("TEXT") is asked only when a '+'
        /// has no string literal beside it (then it joins strings if a neighbour is a text column),
        /// columns("DATE") only when a string literal reads as a date.</summary>
        internal static string Translate(string sql, out string[] targets, Func<string, HashSet<string>> columns)
        {
            // String literals are set aside so that no rule looks inside them: \x01n\x01 stands for literal n.
            var lits = new List<string>();
            string s = Literal.Replace(sql, m => Mark(lits, m.Value.Substring(1, m.Length - 2)));
            // [SELECT ...]. AS X  ->  (SELECT ...) AS X
            s = Regex.Replace(s, @"\[(\s*SELECT\b[^\]]*)\]\s*\.", "($1)", I);
            // #date# (month/day first when valid, as Jet reads it)
            s = Regex.Replace(s, "#([^#\x01]*)#", m =>
            {
                DateTime d;
                return ParseDate(m.Groups[1].Value, true, out d) ? Mark(lits, d.ToString(DateFormat, CultureInfo.InvariantCulture)) : m.Value;
            });
            int n = 0;
            s = Regex.Replace(s, @"\?", m => "@p" + n++);
            s = Regex.Replace(s, @"\bMID\s*\(", "substr(", I);
            s = Regex.Replace(s, @"@@IDENTITY\b", "last_insert_rowid()", I);
            // IIF, RIGHT, LEFT: the last call first, so its arguments hold no further call.
            for (Match m; (m = Regex.Match(s, @"\b(IIF|RIGHT|LEFT)\s*\(", I | RegexOptions.RightToLeft)).Success;)
            {
                int i;
                List<string> args = Args(s, m.Index + m.Length, out i);
                string f = m.Groups[1].Value.ToUpperInvariant(), r;
                if (f == "IIF") r = "(CASE WHEN " + args[0] + " THEN " + args[1] + " ELSE " + args[2] + " END)";
                else if (f == "LEFT") r = "substr(" + args[0] + ", 1, " + args[1] + ")";
                else r = "substr(" + args[0] + ", max(length(" + args[0] + ") - (" + args[1] + ") + 1, 1))";
                s = s.Substring(0, m.Index) + r + s.Substring(i + 1);
            }
            // '+' joins strings when a neighbour is a string literal or a text column, else it adds.
            HashSet<string> text = null;
            s = Regex.Replace(s, @"(?<=([\w.\]\x01]+)\s*)\+(?=\s*([\w.\[\x01]+))", m =>
            {
                string a = m.Groups[1].Value, b = m.Groups[2].Value;
                if (a.IndexOf('\x01') >= 0 || b.IndexOf('\x01') >= 0) return "||";
                if (text == null) text = columns("TEXT");
                return text.Contains(Bare(a)) || text.Contains(Bare(b)) ? "||" : "+";
            });
            if (Regex.IsMatch(s, @"^\s*(CREATE|ALTER)\b", I))
            {
                s = Regex.Replace(s, @"(?<!KEY\s+)\b(COUNTER|AUTOINCREMENT)(\s*\(\s*\d+\s*,\s*\d+\s*\))?(\s+PRIMARY\s+KEY)?", "INTEGER PRIMARY KEY AUTOINCREMENT", I);
                s = Regex.Replace(s, @"\b(?:INT\w*\s+|LONG\s+)?IDENTITY\s*\(\s*\d+\s*,\s*\d+\s*\)(\s*PRIMARY\s+KEY)?", "INTEGER PRIMARY KEY AUTOINCREMENT", I);
                s = Regex.Replace(s, @"\s+CLUSTERED\b", "", I);
                s = Regex.Replace(s, @"\bMEMO\b", "TEXT", I);
                s = Regex.Replace(s, @"\bLONG\b", "INTEGER", I);
            }
            // The column that each marker or literal is stored into (INSERT) or compared with.
            var target = new Dictionary<string, string>();
            const string Token = "(@p\\d+|\x01\\d+\x01)";
            Match ins = Regex.Match(s, @"^\s*INSERT\s+INTO\s+[^(]+\(([^)]*)\)\s*VALUES\s*\(", I);
            if (ins.Success)
            {
                int end;
                string[] cols = ins.Groups[1].Value.Split(',');
                List<string> vals = Args(s, ins.Index + ins.Length, out end);
                for (int i = 0; i < cols.Length && i < vals.Count; i++) target[vals[i].Trim()] = Bare(cols[i]);
            }
            foreach (Match m in Regex.Matches(s, @"([\w.\[\]]+)\s*(?:<>|[<>]?=|<|>|\s+BETWEEN\s+" + Token + @"\s+AND)\s*" + Token, I))
            {
                if (m.Groups[2].Success) target[m.Groups[2].Value] = Bare(m.Groups[1].Value);
                target[m.Groups[3].Value] = Bare(m.Groups[1].Value);
            }
            targets = new string[n];
            for (int i = 0; i < n; i++) target.TryGetValue("@p" + i, out targets[i]);
            // Literals back; text that reads as a date is stored as Jet would store it when it goes into a date column.
            return Regex.Replace(s, "\x01(\\d+)\x01", m =>
            {
                string v = lits[int.Parse(m.Groups[1].Value)], col;
                DateTime d;
                if (ParseDate(v.Replace("''", "'"), false, out d) && target.TryGetValue(m.Value, out col) && columns("DATE").Contains(col))
                    v = d.ToString(DateFormat, CultureInfo.InvariantCulture);
                return "'" + v + "'";
            });
        }

        /// <summary>The arguments of a call or list whose '(' ends before start; end is its ')'.</summary>
        static List<string> Args(string s, int start, out int end)
        {
            var args = new List<string>();
            int depth = 0, i = start;
            for (; ; i++)
            {
                char c = s[i];
                if (c == '(') depth++;
                else if ((c == ',' || c == ')') && depth == 0) { args.Add(s.Substring(start, i - start)); start = i + 1; if (c == ')') break; }
                else if (c == ')') depth--;
            }
            end = i;
            return args;
        }

        static string Mark(List<string> lits, string v) { lits.Add(v); return "\x01" + (lits.Count - 1) + "\x01"; }

        static string Bare(string name) { return name.Substring(name.LastIndexOf('.') + 1).Trim('[', ']').ToUpperInvariant(); }

        /// <summary>Names of the columns of a kind: "TEXT" or "DATE".</summary>
        internal static HashSet<string> Columns(SqliteConnection c, string kind)
        {
            var set = new HashSet<string>();
            using (var cmd = new SqliteCommand("SELECT p.name FROM sqlite_master m JOIN pragma_table_info(m.name) p WHERE m.type = 'table' AND " +
                (kind == "TEXT" ? "(p.type LIKE '%CHAR%' OR p.type LIKE '%TEXT%' OR p.type LIKE '%MEMO%' OR p.type LIKE '%CLOB%')" : "(p.type LIKE '%DATE%' OR p.type LIKE '%TIME%')"), c))
            using (var r = cmd.ExecuteReader())
                while (r.Read()) set.Add(r.GetString(0).ToUpperInvariant());
            return set;
        }

        /// <summary>A date written as text: y-M-d; a/b/y read month/day first (#literal#, as Jet
        /// does); quoted text: d.M.y, or a/b/y in the current culture, else day/month.</summary>
        internal static bool ParseDate(string text, bool literal, out DateTime d)
        {
            d = DateTime.MinValue;
            Match m = DateText.Match(text);
            if (!m.Success) return false;
            if (!literal && m.Groups[1].Length < 4 && text.IndexOf('.') < 0 && DateTime.TryParse(text, CultureInfo.CurrentCulture, DateTimeStyles.None, out d)) return true;
            int a = int.Parse(m.Groups[1].Value), b = int.Parse(m.Groups[2].Value), c = int.Parse(m.Groups[3].Value);
            int y = c, mo = a, da = b;
            if (m.Groups[1].Length == 4) { y = a; mo = b; da = c; }
            else if (a > 12 || literal == false && b <= 12) { mo = b; da = a; }
            if (y < 100) y += y < 30 ? 2000 : 1900;
            if (mo > 12 || da > DateTime.DaysInMonth(y, mo) || da < 1 || mo < 1) return false;
            int h = m.Groups[4].Success ? int.Parse(m.Groups[4].Value) : 0;
            if (m.Groups[7].Success) h = h % 12 + (char.ToUpper(m.Groups[7].Value[0]) == 'P' ? 12 : 0);
            d = new DateTime(y, mo, da, h, m.Groups[5].Success ? int.Parse(m.Groups[5].Value) : 0,
                m.Groups[6].Success ? int.Parse(m.Groups[6].Value) : 0);
            return true;
        }

        /// <summary>A parameter value as stored: dates as text (also text that reads as a date when it
        /// goes into a date column), decimal as double, bool as int.</summary>
        internal static object ToStorage(object v, bool dateColumn)
        {
            DateTime d;
            if (v == null || v is DBNull) return DBNull.Value;
            if (v is DateTime) return ((DateTime)v).ToString(DateFormat, CultureInfo.InvariantCulture);
            if (v is decimal) return (double)(decimal)v;
            if (v is bool) return (bool)v ? 1 : 0;
            if (dateColumn && v is string && ParseDate((string)v, false, out d)) return d.ToString(DateFormat, CultureInfo.InvariantCulture);
            return v;
        }

        /// <summary>A value read back as Jet gives it: Int32 for integers, DateTime for dates
        /// (a DATE/TIME column, or stored date text from an expression), DBNull for NULL.</summary>
        internal static object FromStorage(SqliteDataReader r, int i)
        {
            if (r.IsDBNull(i)) return DBNull.Value;
            string decl = (r.GetDataTypeName(i) ?? "").ToUpperInvariant();
            object v;
            try { v = r.GetValue(i); }
            catch (FormatException) { v = r.GetString(i); }
            if (v is long) { long l = (long)v; return l >= int.MinValue && l <= int.MaxValue ? (object)(int)l : l; }
            var s = v as string;
            DateTime d;
            if (s != null && (decl.Contains("DATE") || decl.Contains("TIME")) && ParseDate(s, false, out d)) return d;
            if (s != null && decl == "" && Stored.IsMatch(s)) return DateTime.ParseExact(s, DateFormat, CultureInfo.InvariantCulture);
            return v;
        }
    }
}
