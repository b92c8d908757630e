/*
 * Lays out one section of an Excel worksheet through Office Interop: a fixed five-row table header
 * starting at row 20, one row per entry of List_RZD_01 beneath it, and a signature-and-date
 * footer. The methods are linked only by row numbers. Print_Table_RZD_01 returns the header's
 * first row. Print_Values_RZD_01 takes that as LnZag, writes data from LnZag + 5 and returns the
 * row after the last entry. Print_Podval places the footer two rows below that value, or at row 20
 * when given 0. Cls_Pril6_RZD_01 carries one data row as seven strings in column order A to G.
 */
namespace ElPacketAnswer
{
    public partial class Cls_Excel
    {
        #region  Реквизиты сообщения:

        public partial class Collection_Pril6
        {
            //--------------------------------------------------------------------------------------
            private int Print_Table_RZD_01(Microsoft.Office.Interop.Excel.Range _cells, Microsoft.Office.Interop.Excel.Worksheet _worksheet)
            {
                // The header is anchored at the fixed row 20 and occupies rows 20 to 24. Rows
                // 20–23 hold the column captions and row 24 holds the column numbers 1 to 7. The
                // _cells argument serves only as a scratch variable that is reassigned for every
                // range.
                int i_Ln = 20;
                // Each caption word goes into its own cell, one row per word, rather than into one
                // wrapped cell. Column A's caption therefore spans rows 20–23.
                _cells = _worksheet.get_Range("A" + (i_Ln + 0).ToString(), "A" + (i_Ln + 0).ToString());
                _cells.Value2 = "Наименование";

                _cells = _worksheet.get_Range("A" + (i_Ln + 1).ToString(), "A" + (i_Ln + 1).ToString());
                _cells.Value2 = "публичного";

                _cells = _worksheet.get_Range("A" + (i_Ln + 2).ToString(), "A" + (i_Ln + 2).ToString());
                _cells.Value2 = "нормативного";

                _cells = _worksheet.get_Range("A" + (i_Ln + 3).ToString(), "A" + (i_Ln + 3).ToString());
                _cells.Value2 = "обязательства";

                _cells = _worksheet.get_Range("A" + (i_Ln + 4).ToString(), "A" + (i_Ln + 4).ToString());
                _cells.Value2 = "1";

                // B20:E20 is merged into one cell heading the four code columns. Each of those
                // columns gets its own sub-caption in rows 21–22 and its number in row 24.
                _cells = _worksheet.get_Range("B" + (i_Ln + 0).ToString(), "E" + (i_Ln + 0).ToString());
                _cells.Merge(System.Type.Missing);
                _cells.Value2 = "Код по бюджетной классификации";

                _cells = _worksheet.get_Range("B" + (i_Ln + 1).ToString(), "B" + (i_Ln + 1).ToString());
                _cells.Value2 = "раздела";
                _cells = _worksheet.get_Range("B" + (i_Ln + 4).ToString(), "B" + (i_Ln + 4).ToString());
                _cells.Value2 = "2";
                _cells = _worksheet.get_Range("C" + (i_Ln + 1).ToString(), "C" + (i_Ln + 1).ToString());
                _cells.Value2 = "подраздела";
                _cells = _worksheet.get_Range("C" + (i_Ln + 4).ToString(), "C" + (i_Ln + 4).ToString());
                _cells.Value2 = "3";
                _cells = _worksheet.get_Range("D" + (i_Ln + 1).ToString(), "D" + (i_Ln + 1).ToString());
                _cells.Value2 = "целевой";
                _cells = _worksheet.get_Range("D" + (i_Ln + 2).ToString(), "D" + (i_Ln + 2).ToString());
                _cells.Value2 = "статьи";
                _cells = _worksheet.get_Range("D" + (i_Ln + 4).ToString(), "D" + (i_Ln + 4).ToString());
                _cells.Value2 = "4";
                _cells = _worksheet.get_Range("E" + (i_Ln + 1).ToString(), "E" + (i_Ln + 1).ToString());
                _cells.Value2 = "вида";
                _cells = _worksheet.get_Range("E" + (i_Ln + 2).ToString(), "E" + (i_Ln + 2).ToString());
                _cells.Value2 = "расходов";
                _cells = _worksheet.get_Range("E" + (i_Ln + 4).ToString(), "E" + (i_Ln + 4).ToString());
                _cells.Value2 = "5";
                _cells = _worksheet.get_Range("F" + (i_Ln + 0).ToString(), "F" + (i_Ln + 0).ToString());
                _cells.Value2 = "Дата";
                _cells = _worksheet.get_Range("F" + (i_Ln + 1).ToString(), "F" + (i_Ln + 1).ToString());
                _cells.Value2 = "начала";
                _cells = _worksheet.get_Range("F" + (i_Ln + 2).ToString(), "F" + (i_Ln + 2).ToString());
                _cells.Value2 = "действия";
                _cells = _worksheet.get_Range("F" + (i_Ln + 4).ToString(), "F" + (i_Ln + 4).ToString());
                _cells.Value2 = "6";
                _cells = _worksheet.get_Range("G" + (i_Ln + 0).ToString(), "G" + (i_Ln + 0).ToString());
                _cells.Value2 = "Дата";
                _cells = _worksheet.get_Range("G" + (i_Ln + 1).ToString(), "G" + (i_Ln + 1).ToString());
                _cells.Value2 = "окончания";
                _cells = _worksheet.get_Range("G" + (i_Ln + 2).ToString(), "G" + (i_Ln + 2).ToString());
                _cells.Value2 = "действия";
                _cells = _worksheet.get_Range("G" + (i_Ln + 4).ToString(), "G" + (i_Ln + 4).ToString());
                _cells.Value2 = "7";
                // Font and horizontal centring are applied once to the whole header block A20:G24,
                // including the column-number row.
                _cells = _worksheet.get_Range("A" + (i_Ln + 0).ToString(), "G" + (i_Ln + 4).ToString());
                _cells.Font.Name = "Times New Roman";
                _cells.Font.Size = 10;
                _cells.HorizontalAlignment = Microsoft.Office.Interop.Excel.XlHAlign.xlHAlignCenter;
                // Borders are set per column group. The words stacked in A20:A23 get only an outer
                // box, with no lines between them, so they read as one caption cell.
                _cells = _worksheet.get_Range("A" + (i_Ln + 0).ToString(), "A" + (i_Ln + 3).ToString());
                _cells.Borders[Microsoft.Office.Interop.Excel.XlBordersIndex.xlEdgeLeft].Weight = Microsoft.Office.Interop.Excel.XlBorderWeight.xlThin;
                _cells.Borders[Microsoft.Office.Interop.Excel.XlBordersIndex.xlEdgeTop].Weight = Microsoft.Office.Interop.Excel.XlBorderWeight.xlThin;
                _cells.Borders[Microsoft.Office.Interop.Excel.XlBordersIndex.xlEdgeBottom].Weight = Microsoft.Office.Interop.Excel.XlBorderWeight.xlThin;
                _cells.Borders[Microsoft.Office.Interop.Excel.XlBordersIndex.xlEdgeRight].Weight = Microsoft.Office.Interop.Excel.XlBorderWeight.xlThin;
                _cells = _worksheet.get_Range("B" + (i_Ln + 0).ToString(), "E" + (i_Ln + 0).ToString());
                _cells.Borders[Microsoft.Office.Interop.Excel.XlBordersIndex.xlEdgeTop].Weight = Microsoft.Office.Interop.Excel.XlBorderWeight.xlThin;
                _cells.Borders[Microsoft.Office.Interop.Excel.XlBordersIndex.xlEdgeBottom].Weight = Microsoft.Office.Interop.Excel.XlBorderWeight.xlThin;
                _cells.Borders[Microsoft.Office.Interop.Excel.XlBordersIndex.xlEdgeRight].Weight = Microsoft.Office.Interop.Excel.XlBorderWeight.xlThin;
                _cells = _worksheet.get_Range("F" + (i_Ln + 0).ToString(), "F" + (i_Ln + 3).ToString());
                _cells.Borders[Microsoft.Office.Interop.Excel.XlBordersIndex.xlEdgeTop].Weight = Microsoft.Office.Interop.Excel.XlBorderWeight.xlThin;
                _cells.Borders[Microsoft.Office.Interop.Excel.XlBordersIndex.xlEdgeRight].Weight = Microsoft.Office.Interop.Excel.XlBorderWeight.xlThin;
                _cells = _worksheet.get_Range("G" + (i_Ln + 0).ToString(), "G" + (i_Ln + 4).ToString());
                _cells.Borders[Microsoft.Office.Interop.Excel.XlBordersIndex.xlEdgeTop].Weight = Microsoft.Office.Interop.Excel.XlBorderWeight.xlThin;
                _cells.Borders[Microsoft.Office.Interop.Excel.XlBordersIndex.xlEdgeRight].Weight = Microsoft.Office.Interop.Excel.XlBorderWeight.xlThin;
                // Sets the bottom and right edges of B20:G23 and thin lines between every pair of
                // rows from 20 to 23 in columns B to G.
                _cells = _worksheet.get_Range("B" + (i_Ln + 0).ToString(), "G" + (i_Ln + 3).ToString());
                _cells.Borders[Microsoft.Office.Interop.Excel.XlBordersIndex.xlEdgeBottom].Weight = Microsoft.Office.Interop.Excel.XlBorderWeight.xlThin;
                _cells.Borders[Microsoft.Office.Interop.Excel.XlBordersIndex.xlEdgeRight].Weight = Microsoft.Office.Interop.Excel.XlBorderWeight.xlThin;
                _cells.Borders[Microsoft.Office.Interop.Excel.XlBordersIndex.xlInsideHorizontal].Weight = Microsoft.Office.Interop.Excel.XlBorderWeight.xlThin;
                // Row 24, the column-number row, gets an outer box plus vertical dividers between
                // all seven cells.
                _cells = _worksheet.get_Range("A" + (i_Ln + 4).ToString(), "G" + (i_Ln + 4).ToString());
                _cells.Borders[Microsoft.Office.Interop.Excel.XlBordersIndex.xlEdgeLeft].Weight = Microsoft.Office.Interop.Excel.XlBorderWeight.xlThin;
                _cells.Borders[Microsoft.Office.Interop.Excel.XlBordersIndex.xlEdgeBottom].Weight = Microsoft.Office.Interop.Excel.XlBorderWeight.xlThin;
                _cells.Borders[Microsoft.Office.Interop.Excel.XlBordersIndex.xlEdgeRight].Weight = Microsoft.Office.Interop.Excel.XlBorderWeight.xlThin;
                _cells.Borders[Microsoft.Office.Interop.Excel.XlBordersIndex.xlInsideVertical].Weight = Microsoft.Office.Interop.Excel.XlBorderWeight.xlThin;
                // Returns the header's first row (20), not the row after it. Print_Values_RZD_01
                // adds 5 to this value to reach the first data row.
                return i_Ln;
            }
            //--------------------------------------------------------------------------------------
            private int Print_Values_RZD_01(int LnZag, Microsoft.Office.Interop.Excel.Range _cells, Microsoft.Office.Interop.Excel.Worksheet _worksheet)
            {
                // Data starts right below the column-number row. With LnZag = 20 the first entry
                // goes to row 25, the second to row 26, and so on.
                int i_Ln = LnZag + 5;
                // Column A, which holds the name, wraps text over the rows the list will fill.
                // When List_RZD_01 is empty the end row is LnZag + 4, so the range becomes A24:A25
                // and also touches the column-number row.
                _cells = _worksheet.get_Range("A" + i_Ln.ToString(), "A" + (i_Ln + List_RZD_01.Count - 1).ToString());
                _cells.WrapText = true;
                _cells = _worksheet.get_Range("B" + i_Ln.ToString(), "G" + (i_Ln + List_RZD_01.Count - 1).ToString());
                // The text format "@" is set on B:G before any writing. This keeps the code and
                // date strings as typed text, so Excel does not convert them to numbers or dates
                // and, for example, drop leading zeros.
                _cells.NumberFormat = "@";

                // The initial seven-element array is replaced on every iteration. Its size matches
                // the seven columns A to G.
                object[] _values = new object[7];
                foreach (Cls_Pril6_RZD_01 _pril in List_RZD_01)
                {
                    // The array order must match the column order A to G; reordering these fields
                    // shifts values into the wrong columns.
                    _values = new[] { _pril.Naim, _pril.Razdel, _pril.Podrazdel, _pril.Statia, _pril.VidRash, _pril.DT_Begin, _pril.DT_End };
                    _cells = _worksheet.get_Range("A" + i_Ln.ToString(), "G" + i_Ln.ToString());
                    // The whole row is first written in one COM call. If that assignment throws,
                    // the catch writes the same seven values cell by cell, and any exception
                    // raised there is not caught in this method.
                    try
                    {
                        _cells.Value2 = _values;
                    }
                    catch
                    {
                        _cells = _worksheet.get_Range("A" + i_Ln.ToString(), "A" + i_Ln.ToString());
                        _cells.Value2 = _pril.Naim;
                        _cells = _worksheet.get_Range("B" + i_Ln.ToString(), "B" + i_Ln.ToString());
                        _cells.Value2 = _pril.Razdel;
                        _cells = _worksheet.get_Range("C" + i_Ln.ToString(), "C" + i_Ln.ToString());
                        _cells.Value2 = _pril.Podrazdel;
                        _cells = _worksheet.get_Range("D" + i_Ln.ToString(), "D" + i_Ln.ToString());
                        _cells.Value2 = _pril.Statia;
                        _cells = _worksheet.get_Range("E" + i_Ln.ToString(), "E" + i_Ln.ToString());
                        _cells.Value2 = _pril.VidRash;
                        _cells = _worksheet.get_Range("F" + i_Ln.ToString(), "F" + i_Ln.ToString());
                        _cells.Value2 = _pril.DT_Begin;
                        _cells = _worksheet.get_Range("G" + i_Ln.ToString(), "G" + i_Ln.ToString());
                        _cells.Value2 = _pril.DT_End;
                    }

                    // After the loop i_Ln is one past the last written row. Three entries starting
                    // at row 25 fill rows 25–27 and leave i_Ln = 28, which is also the return
                    // value.
                    i_Ln = i_Ln + 1;
                }

                // The range LnZag + 5 to i_Ln - 1 covers exactly the data rows. With an empty list
                // it is rows 25 to 24, which Excel treats as the block spanning both corners,
                // A24:G25.
                _cells = _worksheet.get_Range("A" + (LnZag + 5).ToString(), "G" + (i_Ln - 1).ToString());
                _cells.Font.Name = "Times New Roman";
                _cells.Font.Size = 10;
                _cells.VerticalAlignment = Microsoft.Office.Interop.Excel.XlVAlign.xlVAlignCenter;
                _cells = _worksheet.get_Range("A" + (LnZag + 5).ToString(), "G" + (i_Ln - 1).ToString());
                _cells.Borders[Microsoft.Office.Interop.Excel.XlBordersIndex.xlEdgeLeft].Weight = Microsoft.Office.Interop.Excel.XlBorderWeight.xlThin;
                _cells.Borders[Microsoft.Office.Interop.Excel.XlBordersIndex.xlEdgeTop].Weight = Microsoft.Office.Interop.Excel.XlBorderWeight.xlThin;
                _cells.Borders[Microsoft.Office.Interop.Excel.XlBordersIndex.xlEdgeBottom].Weight = Microsoft.Office.Interop.Excel.XlBorderWeight.xlThin;
                _cells.Borders[Microsoft.Office.Interop.Excel.XlBordersIndex.xlEdgeRight].Weight = Microsoft.Office.Interop.Excel.XlBorderWeight.xlThin;
                _cells.Borders[Microsoft.Office.Interop.Excel.XlBordersIndex.xlInsideVertical].Weight = Microsoft.Office.Interop.Excel.XlBorderWeight.xlThin;
                _cells.Borders[Microsoft.Office.Interop.Excel.XlBordersIndex.xlInsideHorizontal].Weight = Microsoft.Office.Interop.Excel.XlBorderWeight.xlThin;
                // Centring starts at LnZag + 2, inside the header, and runs to the last data row.
                // It covers columns B to G of both the header and the data, while data in column A
                // keeps its default alignment.
                _cells = _worksheet.get_Range("B" + (LnZag + 2).ToString(), "G" + (i_Ln - 1).ToString());
                _cells.HorizontalAlignment = Microsoft.Office.Interop.Excel.XlHAlign.xlHAlignCenter;
                // Runs after the thin pass above and replaces the weight on the outer edges of the
                // B–G data block with hairlines. Moving it earlier would let the thin borders
                // override it.
                _cells = _worksheet.get_Range("B" + (LnZag + 5).ToString(), "G" + (i_Ln - 1).ToString());
                _cells.Borders[Microsoft.Office.Interop.Excel.XlBordersIndex.xlEdgeLeft].Weight = Microsoft.Office.Interop.Excel.XlBorderWeight.xlHairline;
                _cells.Borders[Microsoft.Office.Interop.Excel.XlBordersIndex.xlEdgeTop].Weight = Microsoft.Office.Interop.Excel.XlBorderWeight.xlHairline;
                _cells.Borders[Microsoft.Office.Interop.Excel.XlBordersIndex.xlEdgeBottom].Weight = Microsoft.Office.Interop.Excel.XlBorderWeight.xlHairline;
                _cells.Borders[Microsoft.Office.Interop.Excel.XlBordersIndex.xlEdgeRight].Weight = Microsoft.Office.Interop.Excel.XlBorderWeight.xlHairline;
                // The returned row is the first free row after the data and is the value
                // Print_Podval expects as LnValue.
                return i_Ln;
            }
            //--------------------------------------------------------------------------------------
            private void Print_Podval(int LnValue, Microsoft.Office.Interop.Excel.Range _cells,
                                      Microsoft.Office.Interop.Excel.Worksheet _worksheet)
            {
                // A value of 0 places the footer at row 20, where the header would otherwise
                // begin. Any other value is treated as the first free row and gets +2, so with
                // LnValue = 28 the footer starts at row 30 and rows 28–29 stay empty.
                if (LnValue == 0)
                    LnValue = 20;
                else
                    LnValue += 2;

                // Row LnValue holds the fill-in blanks: the caption with a blank in A, a blank in
                // B, and longer blanks in the merged C:D and E:F cells.
                _cells = _worksheet.get_Range("A" + LnValue.ToString(), "A" + LnValue.ToString());
                _cells.Value2 = "Исполнитель   _____________";
                _cells.Font.Name = "Times New Roman";
                _cells.Font.Size = 10;
                _cells.Font.Bold = false;
                _cells.HorizontalAlignment = Microsoft.Office.Interop.Excel.XlHAlign.xlHAlignLeft;
                _cells = _worksheet.get_Range("B" + LnValue.ToString(), "B" + LnValue.ToString());
                _cells.Value2 = "_____________";
                _cells.HorizontalAlignment = Microsoft.Office.Interop.Excel.XlHAlign.xlHAlignCenter;
                _cells.Font.Bold = false;
                _cells = _worksheet.get_Range("C" + LnValue.ToString(), "D" + LnValue.ToString());
                _cells.Merge(System.Type.Missing);
                _cells.Value2 = "_____________________";
                _cells.HorizontalAlignment = Microsoft.Office.Interop.Excel.XlHAlign.xlHAlignCenter;
                _cells.Font.Bold = false;
                _cells = _worksheet.get_Range("E" + LnValue.ToString(), "F" + LnValue.ToString());
                _cells.Merge(System.Type.Missing);
                _cells.Value2 = " ____________________";
                _cells.HorizontalAlignment = Microsoft.Office.Interop.Excel.XlHAlign.xlHAlignLeft;
                _cells.Font.Bold = false;

                // Row LnValue + 1 holds the small 7-point captions under each blank, each aligned
                // to match the blank above it.
                _cells = _worksheet.get_Range("A" + (LnValue + 1).ToString(), "A" + (LnValue + 1).ToString());
                _cells.Merge(System.Type.Missing);
                _cells.HorizontalAlignment = Microsoft.Office.Interop.Excel.XlHAlign.xlHAlignRight;
                _cells.VerticalAlignment = Microsoft.Office.Interop.Excel.XlVAlign.xlVAlignCenter;
                _cells.Value2 = "(должность)           ";
                _cells.Font.Name = "Times New Roman";
                _cells.Font.Size = 7;
                _cells = _worksheet.get_Range("B" + (LnValue + 1).ToString(), "B" + (LnValue + 1).ToString());
                _cells.Value2 = "(подпись)";
                _cells.Font.Name = "Times New Roman";
                _cells.Font.Size = 7;
                _cells.HorizontalAlignment = Microsoft.Office.Interop.Excel.XlHAlign.xlHAlignCenter;
                _cells.VerticalAlignment = Microsoft.Office.Interop.Excel.XlVAlign.xlVAlignCenter;
                _cells = _worksheet.get_Range("C" + (LnValue + 1).ToString(), "D" + (LnValue + 1).ToString());
                _cells.Merge(System.Type.Missing);
                _cells.Value2 = "(расшифровка подписи)";
                _cells.Font.Name = "Times New Roman";
                _cells.Font.Size = 7;
                _cells.HorizontalAlignment = Microsoft.Office.Interop.Excel.XlHAlign.xlHAlignCenter;
                _cells.VerticalAlignment = Microsoft.Office.Interop.Excel.XlVAlign.xlVAlignCenter;
                _cells = _worksheet.get_Range("E" + (LnValue + 1).ToString(), "F" + (LnValue + 1).ToString());
                _cells.Merge(System.Type.Missing);
                _cells.Value2 = "                          (телефон)";
                _cells.Font.Name = "Times New Roman";
                _cells.Font.Size = 7;
                _cells.HorizontalAlignment = Microsoft.Office.Interop.Excel.XlHAlign.xlHAlignLeft;
                _cells.VerticalAlignment = Microsoft.Office.Interop.Excel.XlVAlign.xlVAlignCenter;


                // The date line goes to LnValue + 3, leaving row LnValue + 2 empty, and is merged
                // across A:B.
                _cells = _worksheet.get_Range("A" + (LnValue + 3).ToString(), "B" + (LnValue + 3).ToString());
                _cells.Merge(System.Type.Missing);
                _cells.Value2 = "«___» _______________ 20 ___ г.";
                _cells.Font.Name = "Times New Roman";
                _cells.Font.Size = 10;
            }
        }

        /// <summary>
        /// Holds one data row. The constructor sets every field to an empty string, so a new row
        /// writes empty cells rather than nulls. All seven fields, dates included, are strings and
        /// land in the text-formatted cells as text.
        /// </summary>
        public class Cls_Pril6_RZD_01
        {
            public string Naim;
            public string Razdel;
            public string Podrazdel;
            public string Statia;
            public string VidRash;
            public string DT_Begin;
            public string DT_End;

            public Cls_Pril6_RZD_01()
            {
                Naim = "";
                Razdel = "";
                Podrazdel = "";
                Statia = "";
                VidRash = "";
                DT_Begin = "";
                DT_End = "";
            }
        }


        #endregion
    }
}
