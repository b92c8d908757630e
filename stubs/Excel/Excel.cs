// Stand-in for Microsoft.Office.Interop.Excel (Excel is a host program, not rebuilt here): only what
// 002's Cls_Excel*.cs call. Cells are kept in memory, a template (lines "A1<TAB>text") is loaded by
// Workbooks.Add, and Visible = true shows the first sheet in a plain window. Formatting is accepted
// and ignored.
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace Microsoft.Office.Interop.Excel
{
    public interface _Application
    {
        Workbooks Workbooks { get; }
        bool Visible { get; set; }
        bool DisplayAlerts { get; set; }
        void Quit();
    }

    public class Application : _Application
    {
        private bool visible;
        public Workbooks Workbooks { get; } = new Workbooks();

        public bool Visible
        {
            get { return visible; }
            set
            {
                visible = value;
                if (value)
                    foreach (Workbook book in Workbooks.List)
                        book.Sheets.List[0].Show(book.Name);
            }
        }

        public bool DisplayAlerts { get; set; } = true;

        /// <summary>Ends the application: its workbooks are dropped unsaved.</summary>
        public void Quit()
        {
            Workbooks.List.Clear();
        }
    }

    public class ApplicationClass : Application { }

    public class Workbooks
    {
        internal readonly List<Workbook> List = new List<Workbook>();

        /// <summary>New workbook; its first sheet gets the template's cells if the file exists.</summary>
        public Workbook Add(object Template)
        {
            Workbook book = new Workbook();
            string path = Template as string;
            // A template path that does not exist gives an empty workbook here, whereas Excel
            // raises an error.
            if (path != null && File.Exists(path))
            {
                book.Name = Path.GetFileName(path);
                Worksheet sheet = book.Sheets.List[0];
                foreach (string line in File.ReadAllLines(path))
                {
                    if (line.StartsWith("#")) continue;
                    int tab = line.IndexOf('\t');
                    if (tab > 0)
                        sheet.get_Range(line.Substring(0, tab), line.Substring(0, tab)).Value2 = line.Substring(tab + 1);
                }
            }
            List.Add(book);
            return book;
        }
    }

    public interface _Workbook
    {
        Sheets Worksheets { get; }
        void Close(object SaveChanges, object Filename, object RouteWorkbook);
    }

    public class Workbook : _Workbook
    {
        internal string Name = "Книга1";
        internal readonly Sheets Sheets = new Sheets();
        public Sheets Worksheets { get { return Sheets; } }

        /// <summary>Nothing is ever saved to a file here, so closing leaves nothing to write.</summary>
        public void Close(object SaveChanges, object Filename, object RouteWorkbook) { }
    }

    public class Sheets
    {
        internal readonly List<Worksheet> List = new List<Worksheet> { new Worksheet() };

        /// <summary>Sheet by 1-based number.</summary>
        public object get_Item(object Index)
        {
            // Excel also accepts a sheet name as the index; here Convert.ToInt32 throws on a name.
            return List[Convert.ToInt32(Index) - 1];
        }
    }

    public interface _Worksheet
    {
        Range get_Range(object Cell1, object Cell2);
    }

    public class Worksheet : _Worksheet
    {
        // (row, column) -> value, both 1-based
        internal readonly Dictionary<(int, int), object> Cells = new Dictionary<(int, int), object>();

        public Range get_Range(object Cell1, object Cell2)
        {
            int r1, c1, r2, c2;
            Parse((string)Cell1, out r1, out c1);
            Parse((string)Cell2, out r2, out c2);
            return new Range(this, Math.Min(r1, r2), Math.Min(c1, c2), Math.Max(r1, r2), Math.Max(c1, c2));
        }

        private static void Parse(string address, out int row, out int col)
        {
            int i = 0;
            col = 0;
            for (; i < address.Length && char.IsLetter(address[i]); i++)
                col = col * 26 + (char.ToUpperInvariant(address[i]) - 'A' + 1);
            row = int.Parse(address.Substring(i));
        }

        internal static string ColumnName(int col)
        {
            string name = "";
            for (; col > 0; col = (col - 1) / 26)
                name = (char)('A' + (col - 1) % 26) + name;
            return name;
        }

        internal void Set(int row, int col, object value)
        {
            // Every value is stored as its text, so a number written here reads back as a string,
            // unlike Excel, which keeps it numeric.
            string text = Convert.ToString(value);
            if (text == "") Cells.Remove((row, col));
            else Cells[(row, col)] = text;
        }

        /// <summary>A non-modal window with the non-empty cells under column letters and row numbers.</summary>
        internal void Show(string title)
        {
            int rows = 0, cols = 0;
            foreach ((int, int) key in Cells.Keys)
            {
                rows = Math.Max(rows, key.Item1);
                cols = Math.Max(cols, key.Item2);
            }
            DataGridView grid = new DataGridView();
            grid.Name = "grid";
            grid.Dock = DockStyle.Fill;
            grid.ReadOnly = true;
            grid.AllowUserToAddRows = false;
            grid.RowHeadersWidth = 60;
            for (int c = 1; c <= cols; c++)
                grid.Columns.Add(ColumnName(c), ColumnName(c));
            for (int r = 1; r <= rows; r++)
                grid.Rows[grid.Rows.Add()].HeaderCell.Value = r.ToString();
            foreach (KeyValuePair<(int, int), object> cell in Cells)
                grid[cell.Key.Item2 - 1, cell.Key.Item1 - 1].Value = cell.Value;
            Form form = new Form();
            form.Text = title;
            form.Width = 1100;
            form.Height = 700;
            form.Controls.Add(grid);
            form.Show();
        }
    }

    public class Range
    {
        private readonly Worksheet sheet;
        private readonly int row1, col1, row2, col2;

        internal Range(Worksheet sheet, int row1, int col1, int row2, int col2)
        {
            this.sheet = sheet;
            this.row1 = row1;
            this.col1 = col1;
            this.row2 = row2;
            this.col2 = col2;
        }

        /// <summary>An object[] fills the row from the first cell; a single value goes to the first
        /// cell and empties the rest of the range, as in a merged block.</summary>
        public object Value2
        {
            // Excel writes a single value into every cell of a multi-cell range and repeats a
            // one-dimensional array in each row; this stub fills only the first row and empties
            // the rest.
            set
            {
                object[] values = value as object[];
                for (int r = row1; r <= row2; r++)
                    for (int c = col1; c <= col2; c++)
                        sheet.Set(r, c, values != null
                            ? (r == row1 && c - col1 < values.Length ? values[c - col1] : null)
                            : (r == row1 && c == col1 ? value : null));
            }
        }

        public void set_Value(object RangeValueDataType, object value)
        {
            Value2 = value;
        }

        public void Merge(object Across = null) { }

        public object HorizontalAlignment { set { } }
        public object VerticalAlignment { set { } }
        public object NumberFormat { set { } }
        public object WrapText { set { } }
        public Font Font { get { return new Font(); } }
        public Borders Borders { get { return new Borders(); } }
    }

    public class Font
    {
        public object Name { set { } }
        public object Size { set { } }
        public object Bold { set { } }
    }

    public class Borders
    {
        public Border this[XlBordersIndex Index] { get { return new Border(); } }
    }

    public class Border
    {
        public object Weight { set { } }
    }

    public enum Constants { xlCenter = -4108, xlLeft = -4131, xlRight = -4152 }
    public enum XlHAlign { xlHAlignCenter = -4108, xlHAlignLeft = -4131, xlHAlignRight = -4152 }
    public enum XlVAlign { xlVAlignCenter = -4108 }
    public enum XlBordersIndex { xlEdgeLeft = 7, xlEdgeTop = 8, xlEdgeBottom = 9, xlEdgeRight = 10, xlInsideVertical = 11, xlInsideHorizontal = 12 }
    public enum XlBorderWeight { xlHairline = 1, xlThin = 2, xlMedium = -4138 }
}
