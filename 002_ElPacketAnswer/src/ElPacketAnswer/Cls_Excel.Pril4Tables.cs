using System;
using System.Data.OleDb;
using System.Drawing;
using System.Windows;
using System.Windows.Forms;
using _Excel = Microsoft.Office.Interop.Excel;

namespace ElPacketAnswer
{
    public partial class Cls_Excel
    {
        public partial class Collection_Pril4
        {
            private int Print_Table_RZD_01(_Excel.Range _cells, _Excel.Worksheet _worksheet)
            {
                // All positions below are offsets from this row: +0 is the title, +2 the top
                // header row, +3 to +7 the stacked caption rows, and +8 the column-number row.
                // With 25 that gives rows 25, 27, 28–32 and 33.
                int LnZag = 25;

                //заголовок
                _cells = _worksheet.get_Range("A" + LnZag.ToString(), "I" + LnZag.ToString());
                // The title spans A to I, the full width of the table, so centering it after the
                // merge puts the text over the middle of all nine columns.
                _cells.HorizontalAlignment = _Excel.XlHAlign.xlHAlignCenter;
                _cells.Merge(Type.Missing);
                _cells.Value2 = "Раздел I.  Бюджетные ассигнования на исполнение публичных нормативных обязательств";
                _cells.Font.Name = "Times New Roman";
                _cells.Font.Size = 12;
                _cells.Font.Bold = true;
                //заголовки таблицы
                _cells = _worksheet.get_Range("A" + (LnZag + 2).ToString(), "F" + (LnZag + 2).ToString());
                _cells.Merge(Type.Missing);
                _cells.Value2 = "Код по бюджетной классификации";
                // Column A's long caption is split into one word per row across rows 28–32 rather
                // than wrapped in one cell. The bands' borders later leave no horizontal lines
                // inside these rows, so the words read as a single cell.
                _cells = _worksheet.get_Range("A" + (LnZag + 3).ToString(), "A" + (LnZag + 3).ToString());
                _cells.Merge(Type.Missing);
                _cells.Value2 = "главного";
                _cells = _worksheet.get_Range("A" + (LnZag + 4).ToString(), "A" + (LnZag + 4).ToString());
                _cells.Merge(Type.Missing);
                _cells.Value2 = "распорядителя";
                _cells = _worksheet.get_Range("A" + (LnZag + 5).ToString(), "A" + (LnZag + 5).ToString());
                _cells.Merge(Type.Missing);
                _cells.Value2 = "средств";
                _cells = _worksheet.get_Range("A" + (LnZag + 6).ToString(), "A" + (LnZag + 6).ToString());
                _cells.Merge(Type.Missing);
                _cells.Value2 = "федерального";
                _cells = _worksheet.get_Range("A" + (LnZag + 7).ToString(), "A" + (LnZag + 7).ToString());
                _cells.Merge(Type.Missing);
                _cells.Value2 = "бюджета";
                _cells = _worksheet.get_Range("A" + (LnZag + 8).ToString(), "A" + (LnZag + 8).ToString());
                _cells.Merge(Type.Missing);
                _cells.Value2 = "1";

                // Columns B, C and D each take one or two caption words starting at row +3. Their
                // unused rows down to +7 stay empty inside the bordered block.
                _cells = _worksheet.get_Range("B" + (LnZag + 3).ToString(), "B" + (LnZag + 3).ToString());
                _cells.Value2 = "раздела";
                _cells = _worksheet.get_Range("B" + (LnZag + 8).ToString(), "B" + (LnZag + 8).ToString());
                _cells.Value2 = "2";
                _cells = _worksheet.get_Range("C" + (LnZag + 3).ToString(), "C" + (LnZag + 3).ToString());
                _cells.Value2 = "подраздела";
                _cells = _worksheet.get_Range("C" + (LnZag + 8).ToString(), "C" + (LnZag + 8).ToString());
                _cells.Value2 = "3";
                _cells = _worksheet.get_Range("D" + (LnZag + 3).ToString(), "D" + (LnZag + 3).ToString());
                _cells.Value2 = "целевой";
                _cells = _worksheet.get_Range("D" + (LnZag + 4).ToString(), "D" + (LnZag + 4).ToString());
                _cells.Value2 = "статьи";
                _cells = _worksheet.get_Range("D" + (LnZag + 8).ToString(), "D" + (LnZag + 8).ToString());
                _cells.Value2 = "4";

                // In Section I, E and F form one "вида расходов" column, so every header row from
                // +3 to +8 is merged across E:F. Section II keeps them apart.
                _cells = _worksheet.get_Range("E" + (LnZag + 3).ToString(), "F" + (LnZag + 3).ToString());
                _cells.Merge(Type.Missing);
                _cells.Value2 = "вида";
                _cells = _worksheet.get_Range("E" + (LnZag + 4).ToString(), "F" + (LnZag + 4).ToString());
                _cells.Merge(Type.Missing);
                _cells.Value2 = "расходов";
                // The loop counter is added to LnZag, so with LnZag 25 it merges E:F on rows 30,
                // 31 and 32. These are the empty caption rows below the two words written above,
                // keeping the column a single visual cell.
                for (int col = 5; col <= 7; col++)
                {
                    _cells = _worksheet.get_Range("E" + (LnZag + col).ToString(), "F" + (LnZag + col).ToString());
                    _cells.Merge(Type.Missing);
                }
                _cells = _worksheet.get_Range("E" + (LnZag + 8).ToString(), "F" + (LnZag + 8).ToString());
                _cells.Merge(Type.Missing);
                _cells.Value2 = "5";

                // The three sum columns share one merged caption row and then a per-year label in
                // row +3 and "(+/-)" in row +4.
                _cells = _worksheet.get_Range("G" + (LnZag + 2).ToString(), "I" + (LnZag + 2).ToString());
                _cells.Merge(Type.Missing);
                _cells.Value2 = "Сумма на год";
                _cells = _worksheet.get_Range("G" + (LnZag + 3).ToString(), "G" + (LnZag + 3).ToString());
                // The year label is plain string concatenation, so whatever YEAR holds is printed
                // verbatim between "на " and " год". NEXT_YEAR and AFTER_NEXT_YEAR are used the
                // same way in H and I.
                _cells.Value2 = "на " + YEAR + " год";
                _cells = _worksheet.get_Range("G" + (LnZag + 4).ToString(), "G" + (LnZag + 4).ToString());
                _cells.Value2 = "(+/-)";
                _cells = _worksheet.get_Range("G" + (LnZag + 8).ToString(), "G" + (LnZag + 8).ToString());
                _cells.Value2 = "6";
                _cells = _worksheet.get_Range("H" + (LnZag + 3).ToString(), "H" + (LnZag + 3).ToString());
                _cells.Value2 = "на " + NEXT_YEAR + " год";
                _cells = _worksheet.get_Range("H" + (LnZag + 4).ToString(), "H" + (LnZag + 4).ToString());
                _cells.Value2 = "(+/-)";
                _cells = _worksheet.get_Range("H" + (LnZag + 8).ToString(), "H" + (LnZag + 8).ToString());
                _cells.Value2 = "7";
                _cells = _worksheet.get_Range("I" + (LnZag + 3).ToString(), "I" + (LnZag + 3).ToString());
                _cells.Value2 = "на " + AFTER_NEXT_YEAR + " год";
                _cells = _worksheet.get_Range("I" + (LnZag + 4).ToString(), "I" + (LnZag + 4).ToString());
                _cells.Value2 = "(+/-)";
                _cells = _worksheet.get_Range("I" + (LnZag + 8).ToString(), "I" + (LnZag + 8).ToString());
                _cells.Value2 = "8";

                //Границы и рамка таблицы
                _cells = _worksheet.get_Range("A" + (LnZag + 2).ToString(), "I" + (LnZag + 8).ToString());
                // Font and centering are applied to the whole band A(+2):I(+8) after the text is
                // written. This overrides per-cell defaults but leaves the 12-point bold title
                // untouched because the title row is outside the range.
                _cells.Font.Name = "Times New Roman";
                _cells.Font.Size = 9;
                _cells.HorizontalAlignment = _Excel.XlHAlign.xlHAlignCenter;
                _cells = _worksheet.get_Range("A" + (LnZag + 2).ToString(), "F" + (LnZag + 2).ToString());
                _cells.Borders[_Excel.XlBordersIndex.xlEdgeLeft].Weight = _Excel.XlBorderWeight.xlThin;
                _cells.Borders[_Excel.XlBordersIndex.xlEdgeTop].Weight = _Excel.XlBorderWeight.xlThin;
                _cells.Borders[_Excel.XlBordersIndex.xlEdgeBottom].Weight = _Excel.XlBorderWeight.xlThin;
                _cells.Borders[_Excel.XlBordersIndex.xlEdgeRight].Weight = _Excel.XlBorderWeight.xlThin;
                _cells = _worksheet.get_Range("G" + (LnZag + 2).ToString(), "I" + (LnZag + 2).ToString());
                _cells.Borders[_Excel.XlBordersIndex.xlEdgeTop].Weight = _Excel.XlBorderWeight.xlThin;
                _cells.Borders[_Excel.XlBordersIndex.xlEdgeBottom].Weight = _Excel.XlBorderWeight.xlThin;
                _cells.Borders[_Excel.XlBordersIndex.xlEdgeRight].Weight = _Excel.XlBorderWeight.xlThin;
                // Rows +3 to +7 get outer left, bottom and right edges plus vertical lines between
                // columns, but no inside horizontal lines. The stacked caption words therefore
                // look like one tall cell per column. The block's top edge comes from the bottom
                // edge drawn on row +2.
                _cells = _worksheet.get_Range("A" + (LnZag + 3).ToString(), "I" + (LnZag + 7).ToString());
                _cells.Borders[_Excel.XlBordersIndex.xlEdgeLeft].Weight = _Excel.XlBorderWeight.xlThin;
                _cells.Borders[_Excel.XlBordersIndex.xlEdgeBottom].Weight = _Excel.XlBorderWeight.xlThin;
                _cells.Borders[_Excel.XlBordersIndex.xlEdgeRight].Weight = _Excel.XlBorderWeight.xlThin;
                _cells.Borders[_Excel.XlBordersIndex.xlInsideVertical].Weight = _Excel.XlBorderWeight.xlThin;
                // The column-number row is bordered the same way, with its top edge supplied by
                // the bottom edge of the caption block above.
                _cells = _worksheet.get_Range("A" + (LnZag + 8).ToString(), "I" + (LnZag + 8).ToString());
                _cells.Borders[_Excel.XlBordersIndex.xlEdgeLeft].Weight = _Excel.XlBorderWeight.xlThin;
                _cells.Borders[_Excel.XlBordersIndex.xlEdgeBottom].Weight = _Excel.XlBorderWeight.xlThin;
                _cells.Borders[_Excel.XlBordersIndex.xlEdgeRight].Weight = _Excel.XlBorderWeight.xlThin;
                _cells.Borders[_Excel.XlBordersIndex.xlInsideVertical].Weight = _Excel.XlBorderWeight.xlThin;

                // Returns the title row (25), not the last header row (33). A caller placing
                // content below must add the header height itself.
                return LnZag;
            }

            /// <summary>
            /// Writes the Section II header with the same layout as Section I. E and F are separate
            /// code columns here, so the numbering runs 1–9. It returns the title row it chose.
            /// Only the returned value reaches the caller: LnValue is a by-value int, so assigning
            /// it inside the method does not change the caller's variable.
            /// </summary>
            private int Print_Table_RZD_02(int LnZag, int LnValue, _Excel.Range _cells, _Excel.Worksheet _worksheet)
            {
                //для таблицы РЗД(p)_II
                if (LnZag == 0) LnZag = 25;
                else LnZag = LnValue + 2;

                LnValue = LnZag + 9;
                //заголовок
                _cells = _worksheet.get_Range("A" + (LnZag).ToString(), "I" + (LnZag).ToString());
                // Same title formatting as Section I: merged across A–I, centered, Times New Roman
                // 12 bold.
                _cells.HorizontalAlignment = _Excel.XlHAlign.xlHAlignCenter;
                _cells.Merge(Type.Missing);
                _cells.Value2 = "Раздел II.  Лимиты бюджетных обязательств";
                _cells.Font.Name = "Times New Roman";
                _cells.Font.Size = 12;
                _cells.Font.Bold = true;
                //заголовки таблицы
                _cells = _worksheet.get_Range("A" + (LnZag + 2).ToString(), "F" + (LnZag + 2).ToString());
                // Unlike Section I, the A:F caption here sits over six separately numbered code
                // columns rather than five.
                _cells.Merge(Type.Missing);
                _cells.Value2 = "Код по бюджетной классификации";
                _cells = _worksheet.get_Range("A" + (LnZag + 3).ToString(), "A" + (LnZag + 3).ToString());
                _cells.Merge(Type.Missing);
                _cells.Value2 = "главного";
                _cells = _worksheet.get_Range("A" + (LnZag + 4).ToString(), "A" + (LnZag + 4).ToString());
                _cells.Merge(Type.Missing);
                _cells.Value2 = "распорядителя";
                _cells = _worksheet.get_Range("A" + (LnZag + 5).ToString(), "A" + (LnZag + 5).ToString());
                _cells.Merge(Type.Missing);
                _cells.Value2 = "средств";
                _cells = _worksheet.get_Range("A" + (LnZag + 6).ToString(), "A" + (LnZag + 6).ToString());
                _cells.Merge(Type.Missing);
                _cells.Value2 = "федерального";
                _cells = _worksheet.get_Range("A" + (LnZag + 7).ToString(), "A" + (LnZag + 7).ToString());
                _cells.Merge(Type.Missing);
                _cells.Value2 = "бюджета";
                _cells = _worksheet.get_Range("A" + (LnZag + 8).ToString(), "A" + (LnZag + 8).ToString());
                _cells.Merge(Type.Missing);
                _cells.Value2 = "1";

                _cells = _worksheet.get_Range("B" + (LnZag + 3).ToString(), "B" + (LnZag + 3).ToString());
                _cells.Value2 = "раздела";
                _cells = _worksheet.get_Range("B" + (LnZag + 8).ToString(), "B" + (LnZag + 8).ToString());
                _cells.Value2 = "2";
                _cells = _worksheet.get_Range("C" + (LnZag + 3).ToString(), "C" + (LnZag + 3).ToString());
                _cells.Value2 = "подраздела";
                _cells = _worksheet.get_Range("C" + (LnZag + 8).ToString(), "C" + (LnZag + 8).ToString());
                _cells.Value2 = "3";
                _cells = _worksheet.get_Range("D" + (LnZag + 3).ToString(), "D" + (LnZag + 3).ToString());
                _cells.Value2 = "целевой";
                _cells = _worksheet.get_Range("D" + (LnZag + 4).ToString(), "D" + (LnZag + 4).ToString());
                _cells.Value2 = "статьи";
                _cells = _worksheet.get_Range("D" + (LnZag + 8).ToString(), "D" + (LnZag + 8).ToString());
                _cells.Value2 = "4";
                // Column E is a single column in this table, so "вида расходов" is written without
                // any E:F merge. That frees F for its own caption.
                _cells = _worksheet.get_Range("E" + (LnZag + 3).ToString(), "E" + (LnZag + 3).ToString());
                _cells.Value2 = "вида";
                _cells = _worksheet.get_Range("E" + (LnZag + 4).ToString(), "E" + (LnZag + 4).ToString());
                _cells.Value2 = "расходов";
                _cells = _worksheet.get_Range("E" + (LnZag + 8).ToString(), "E" + (LnZag + 8).ToString());
                _cells.Value2 = "5";

                // F holds the five-word caption for the government-sector operation code, one word
                // per row from +3 to +7. It is split with a hyphen across rows +5 and +6, and F is
                // numbered 6.
                _cells = _worksheet.get_Range("F" + (LnZag + 3).ToString(), "F" + (LnZag + 3).ToString());
                _cells.Value2 = "операции";
                _cells = _worksheet.get_Range("F" + (LnZag + 4).ToString(), "F" + (LnZag + 4).ToString());
                _cells.Value2 = "сектора";
                _cells = _worksheet.get_Range("F" + (LnZag + 5).ToString(), "F" + (LnZag + 5).ToString());
                _cells.Value2 = "государст-";
                _cells = _worksheet.get_Range("F" + (LnZag + 6).ToString(), "F" + (LnZag + 6).ToString());
                _cells.Value2 = "венного";
                _cells = _worksheet.get_Range("F" + (LnZag + 7).ToString(), "F" + (LnZag + 7).ToString());
                _cells.Value2 = "управления";
                _cells = _worksheet.get_Range("F" + (LnZag + 8).ToString(), "F" + (LnZag + 8).ToString());
                _cells.Value2 = "6";

                _cells = _worksheet.get_Range("G" + (LnZag + 2).ToString(), "I" + (LnZag + 2).ToString());
                _cells.Merge(Type.Missing);
                _cells.Value2 = "Сумма на год";
                _cells = _worksheet.get_Range("G" + (LnZag + 3).ToString(), "G" + (LnZag + 3).ToString());
                _cells.Value2 = "на " + YEAR + " год";
                _cells = _worksheet.get_Range("G" + (LnZag + 4).ToString(), "G" + (LnZag + 4).ToString());
                _cells.Value2 = "(+/-)";
                _cells = _worksheet.get_Range("G" + (LnZag + 8).ToString(), "G" + (LnZag + 8).ToString());
                _cells.Value2 = "7";
                _cells = _worksheet.get_Range("H" + (LnZag + 3).ToString(), "H" + (LnZag + 3).ToString());
                _cells.Value2 = "на " + NEXT_YEAR + " год";
                _cells = _worksheet.get_Range("H" + (LnZag + 4).ToString(), "H" + (LnZag + 4).ToString());
                _cells.Value2 = "(+/-)";
                _cells = _worksheet.get_Range("H" + (LnZag + 8).ToString(), "H" + (LnZag + 8).ToString());
                _cells.Value2 = "8";
                _cells = _worksheet.get_Range("I" + (LnZag + 3).ToString(), "I" + (LnZag + 3).ToString());
                _cells.Value2 = "на " + AFTER_NEXT_YEAR + " год";
                _cells = _worksheet.get_Range("I" + (LnZag + 4).ToString(), "I" + (LnZag + 4).ToString());
                _cells.Value2 = "(+/-)";
                _cells = _worksheet.get_Range("I" + (LnZag + 8).ToString(), "I" + (LnZag + 8).ToString());
                _cells.Value2 = "9";

                //Границы и рамка таблицы
                _cells = _worksheet.get_Range("A" + (LnZag + 2).ToString(), "I" + (LnZag + 8).ToString());
                // The band is reformatted to 9-point centered Times New Roman over A(+2):I(+8),
                // exactly as in Section I.
                _cells.Font.Name = "Times New Roman";
                _cells.Font.Size = 9;
                _cells.HorizontalAlignment = _Excel.XlHAlign.xlHAlignCenter;
                _cells = _worksheet.get_Range("A" + (LnZag + 2).ToString(), "F" + (LnZag + 2).ToString());
                _cells.Borders[_Excel.XlBordersIndex.xlEdgeLeft].Weight = _Excel.XlBorderWeight.xlThin;
                _cells.Borders[_Excel.XlBordersIndex.xlEdgeTop].Weight = _Excel.XlBorderWeight.xlThin;
                _cells.Borders[_Excel.XlBordersIndex.xlEdgeBottom].Weight = _Excel.XlBorderWeight.xlThin;
                _cells.Borders[_Excel.XlBordersIndex.xlEdgeRight].Weight = _Excel.XlBorderWeight.xlThin;
                _cells = _worksheet.get_Range("G" + (LnZag + 2).ToString(), "I" + (LnZag + 2).ToString());
                _cells.Borders[_Excel.XlBordersIndex.xlEdgeTop].Weight = _Excel.XlBorderWeight.xlThin;
                _cells.Borders[_Excel.XlBordersIndex.xlEdgeBottom].Weight = _Excel.XlBorderWeight.xlThin;
                _cells.Borders[_Excel.XlBordersIndex.xlEdgeRight].Weight = _Excel.XlBorderWeight.xlThin;
                _cells = _worksheet.get_Range("A" + (LnZag + 3).ToString(), "I" + (LnZag + 7).ToString());
                _cells.Borders[_Excel.XlBordersIndex.xlEdgeLeft].Weight = _Excel.XlBorderWeight.xlThin;
                _cells.Borders[_Excel.XlBordersIndex.xlEdgeBottom].Weight = _Excel.XlBorderWeight.xlThin;
                _cells.Borders[_Excel.XlBordersIndex.xlEdgeRight].Weight = _Excel.XlBorderWeight.xlThin;
                _cells.Borders[_Excel.XlBordersIndex.xlInsideVertical].Weight = _Excel.XlBorderWeight.xlThin;
                _cells = _worksheet.get_Range("A" + (LnZag + 8).ToString(), "I" + (LnZag + 8).ToString());
                _cells.Borders[_Excel.XlBordersIndex.xlEdgeLeft].Weight = _Excel.XlBorderWeight.xlThin;
                _cells.Borders[_Excel.XlBordersIndex.xlEdgeBottom].Weight = _Excel.XlBorderWeight.xlThin;
                _cells.Borders[_Excel.XlBordersIndex.xlEdgeRight].Weight = _Excel.XlBorderWeight.xlThin;
                _cells.Borders[_Excel.XlBordersIndex.xlInsideVertical].Weight = _Excel.XlBorderWeight.xlThin;


                // As in Section I, the returned row is the Section II title row, not its last
                // header row.
                return LnZag;
            }
        }
    }
}
