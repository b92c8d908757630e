using System;
using Microsoft.Office.Interop.Excel;

namespace ElPacketAnswer
{
    public partial class Cls_Excel
    {
        /// <summary>
        /// Класс для хранения коллекции полей для заполнения ексель файла "Приложение 2" к письм.
        /// </summary>
        public partial class Collection_Pril2
        {
            /// <summary>
            /// Печать шапки таблицы в "Приложении 2" (Раздел III. БЮДЖЕТНЫЕ АССИГНОВАНИЯ   ПО ИСТОЧНИКАМ ФИНАНСИРОВАНИЯ   ДЕФИЦИТА ФЕДЕРАЛЬНОГО БЮДЖЕТА)
            /// </summary>
            private int Print_Table_RZD_03(int LnZag, int LnValue, Range _cells, Worksheet _worksheet)
            {
                #region Печать 3 раздел
                // Same placement rule as the other sections: row 30 when this table comes first,
                // otherwise two rows below the last row of the previous section.
                if (LnZag == 0)
                    LnZag = 30 - 0;
                else
                    LnZag = LnValue + 2;

                LnValue = LnZag + 6;
                _cells = _worksheet.get_Range("A" + LnZag.ToString(), "J" + LnZag.ToString());
                _cells.HorizontalAlignment = XlHAlign.xlHAlignCenter;
                _cells.Merge(Type.Missing);
                _cells.Value2 = "Раздел III. БЮДЖЕТНЫЕ АССИГНОВАНИЯ   ПО ИСТОЧНИКАМ ФИНАНСИРОВАНИЯ   ДЕФИЦИТА ФЕДЕРАЛЬНОГО БЮДЖЕТА";
                _cells.Font.Name = "Times New Roman";
                _cells.Font.Size = 11;
                _cells.Font.Bold = true;

                // Column A is merged with B on every header row, so the indicator name spans two
                // grid columns; only the top row and the number row carry text.
                _cells = _worksheet.get_Range("A" + (LnZag + 2).ToString(), "B" + (LnZag + 2).ToString());
                _cells.Merge(Type.Missing);
                _cells.Value2 = "Наименование показателя";

                _cells = _worksheet.get_Range("A" + (LnZag + 3).ToString(), "B" + (LnZag + 3).ToString());
                _cells.Merge(Type.Missing);
                _cells = _worksheet.get_Range("A" + (LnZag + 4).ToString(), "B" + (LnZag + 4).ToString());
                _cells.Merge(Type.Missing);
                _cells = _worksheet.get_Range("A" + (LnZag + 5).ToString(), "B" + (LnZag + 5).ToString());
                _cells.Merge(Type.Missing);
                _cells.Value2 = "1";

                // The source code caption spans C:G and is split over two merged rows below its
                // heading, one phrase per row.
                _cells = _worksheet.get_Range("C" + (LnZag + 2).ToString(), "G" + (LnZag + 2).ToString());
                _cells.Merge(Type.Missing);
                _cells.Value2 = "Код источника финансирования дефицита";

                _cells = _worksheet.get_Range("C" + (LnZag + 3).ToString(), "G" + (LnZag + 3).ToString());
                _cells.Merge(Type.Missing);
                _cells.Value2 = "федерального бюджета по";
                _cells = _worksheet.get_Range("C" + (LnZag + 4).ToString(), "G" + (LnZag + 4).ToString());
                _cells.Merge(Type.Missing);
                _cells.Value2 = "бюджетной классификации";
                _cells = _worksheet.get_Range("C" + (LnZag + 5).ToString(), "G" + (LnZag + 5).ToString());
                _cells.Merge(Type.Missing);
                _cells.Value2 = "2";

                _cells = _worksheet.get_Range("H" + (LnZag + 2).ToString(), "J" + (LnZag + 2).ToString());
                _cells.Merge(Type.Missing);
                _cells.Value2 = "Сумма на год";

                // Each year column gets its caption, the (+/-) marker and its column number on
                // rows LnZag + 3 to LnZag + 5. Numbering reaches only 3 here because A:B and C:G
                // each count as one column.
                _cells = _worksheet.get_Range("H" + (LnZag + 3).ToString(), "H" + (LnZag + 3).ToString());
                _cells.Value2 = "на " + YEAR + " год";
                _cells = _worksheet.get_Range("H" + (LnZag + 4).ToString(), "H" + (LnZag + 4).ToString());
                _cells.Value2 = "(+/-)";
                _cells = _worksheet.get_Range("H" + (LnZag + 5).ToString(), "H" + (LnZag + 5).ToString());
                _cells.Value2 = "3";

                _cells = _worksheet.get_Range("I" + (LnZag + 3).ToString(), "I" + (LnZag + 3).ToString());
                _cells.Value2 = "на " + NEXT_YEAR + " год";
                _cells = _worksheet.get_Range("I" + (LnZag + 4).ToString(), "I" + (LnZag + 4).ToString());
                _cells.Value2 = "(+/-)";
                _cells = _worksheet.get_Range("I" + (LnZag + 5).ToString(), "I" + (LnZag + 5).ToString());
                _cells.Value2 = "4";

                _cells = _worksheet.get_Range("J" + (LnZag + 3).ToString(), "J" + (LnZag + 3).ToString());
                _cells.Value2 = "на " + AFTER_NEXT_YEAR + " год";
                _cells = _worksheet.get_Range("J" + (LnZag + 4).ToString(), "J" + (LnZag + 4).ToString());
                _cells.Value2 = "(+/-)";
                _cells = _worksheet.get_Range("J" + (LnZag + 5).ToString(), "J" + (LnZag + 5).ToString());
                _cells.Value2 = "5";

                // Font and centring are applied to the whole caption block at once, LnZag + 2 to
                // LnZag + 5; the title keeps its 11-point bold.
                _cells = _worksheet.get_Range("A" + (LnZag + 2).ToString(), "J" + (LnZag + 5).ToString());
                _cells.Font.Name = "Times New Roman";
                _cells.Font.Size = 10;
                _cells.HorizontalAlignment = XlHAlign.xlHAlignCenter;

                // The A:B and C:G blocks over rows LnZag + 2 to LnZag + 4 get only outer edges, so
                // their stacked captions are not divided by horizontal lines.
                _cells = _worksheet.get_Range("A" + (LnZag + 2).ToString(), "B" + (LnZag + 4).ToString());
                _cells.Borders[XlBordersIndex.xlEdgeLeft].Weight = XlBorderWeight.xlThin;
                _cells.Borders[XlBordersIndex.xlEdgeTop].Weight = XlBorderWeight.xlThin;
                _cells.Borders[XlBordersIndex.xlEdgeBottom].Weight = XlBorderWeight.xlThin;
                _cells.Borders[XlBordersIndex.xlEdgeRight].Weight = XlBorderWeight.xlThin;

                _cells = _worksheet.get_Range("C" + (LnZag + 2).ToString(), "G" + (LnZag + 4).ToString());
                _cells.Borders[XlBordersIndex.xlEdgeTop].Weight = XlBorderWeight.xlThin;
                _cells.Borders[XlBordersIndex.xlEdgeBottom].Weight = XlBorderWeight.xlThin;
                _cells.Borders[XlBordersIndex.xlEdgeRight].Weight = XlBorderWeight.xlThin;

                _cells = _worksheet.get_Range("H" + (LnZag + 2).ToString(), "J" + (LnZag + 2).ToString());
                _cells.Borders[XlBordersIndex.xlEdgeTop].Weight = XlBorderWeight.xlThin;
                _cells.Borders[XlBordersIndex.xlEdgeBottom].Weight = XlBorderWeight.xlThin;
                _cells.Borders[XlBordersIndex.xlEdgeRight].Weight = XlBorderWeight.xlThin;

                // Only the year columns get inside verticals on the caption rows, separating the
                // three years under the shared heading.
                _cells = _worksheet.get_Range("H" + (LnZag + 3).ToString(), "J" + (LnZag + 4).ToString());
                _cells.Borders[XlBordersIndex.xlInsideVertical].Weight = XlBorderWeight.xlThin;
                _cells.Borders[XlBordersIndex.xlEdgeBottom].Weight = XlBorderWeight.xlThin;
                _cells.Borders[XlBordersIndex.xlEdgeRight].Weight = XlBorderWeight.xlThin;

                // The number row gets a full grid with a vertical line between every merged group.
                _cells = _worksheet.get_Range("A" + (LnZag + 5).ToString(), "J" + (LnZag + 5).ToString());
                _cells.Borders[XlBordersIndex.xlEdgeBottom].Weight = XlBorderWeight.xlThin;
                _cells.Borders[XlBordersIndex.xlEdgeRight].Weight = XlBorderWeight.xlThin;
                _cells.Borders[XlBordersIndex.xlEdgeLeft].Weight = XlBorderWeight.xlThin;
                _cells.Borders[XlBordersIndex.xlInsideVertical].Weight = XlBorderWeight.xlThin;

                #endregion

                // Returns the title row; the column-number row is LnZag + 5, so this header ends
                // five rows below the returned value.
                return LnZag;
            }

            /// <summary>
            /// Печать значений в таблицу в "Приложении 2"
            /// </summary>
            private int Print_Values_RZD_01(int LnZag, Range _cells, Worksheet _worksheet)
            {
                // First data row, right below the column-number row LnZag + 8 drawn by
                // Print_Table_RZD_01. LnValue advances once per printed entry and ends on the
                // Итого row, which is what the method returns.
                int LnValue = LnZag + 9;

                // These spans assume the list holds exactly one total entry that is not printed as
                // a row. With LnZag 30 and Count 5, the data rows are 39 to 42, so A39:A42 wraps
                // and B39:G42 becomes text. The number format covers H39:J43 to include the Итого
                // row. Extra total-shaped entries would print as rows past these ranges.
                _cells = _worksheet.get_Range("A" + LnValue.ToString(), "A" + (LnValue + List_RZD_01.Count - 2).ToString());
                _cells.WrapText = true;

                _cells = _worksheet.get_Range("B" + LnValue.ToString(), "G" + (LnValue + List_RZD_01.Count - 2).ToString());
                // Text format keeps the code strings as written instead of letting Excel turn them
                // into numbers and drop leading zeros.
                _cells.NumberFormat = "@";
                _cells = _worksheet.get_Range("H" + LnValue.ToString(), "J" + (LnValue + List_RZD_01.Count - 1).ToString());
                // Thousands separator and one decimal place, for the data sums and the Итого sums
                // alike.
                _cells.NumberFormat = "#,##0.0";

                // IT holds the three sums of the total entry as strings; an empty IT[0] means no
                // total has been found yet.
                string[] IT = new string[3]; IT[0] = ""; IT[1] = ""; IT[2] = "";
                // The row buffer is reused for every entry. Index 6 (column G) is never assigned
                // in Section I, so it stays null and G is written empty before F:G is merged.
                object[] row = new object[10];

                foreach (Cls_Pril2_RZD_01 PRZD_01 in List_RZD_01)
                {
                    // An entry with Glava set and every other code empty is taken as the total,
                    // but only the first one, because of the IT[0] check. Later matches fall
                    // through and print as ordinary rows. The total entry's sums go to IT and it
                    // gets no row of its own.
                    if (PRZD_01.Glava != "" && PRZD_01.Razdel == "" && PRZD_01.Podrazdel == "" && PRZD_01.Statia == "" && PRZD_01.VidRash == "" && IT[0] == "")
                    {
                        IT[0] = PRZD_01.Summa_Year;
                        IT[1] = PRZD_01.Summa_Next_Year;
                        IT[2] = PRZD_01.Summa_AfterNext_Year;
                    }
                    else
                    {
                        row[0] = PRZD_01.Naim;
                        row[1] = PRZD_01.Glava;
                        row[2] = PRZD_01.Razdel;
                        row[3] = PRZD_01.Podrazdel;
                        row[4] = PRZD_01.Statia;
                        row[5] = PRZD_01.VidRash;
                        // The sums are converted before the try block, so a sum string that
                        // Convert.ToDecimal cannot parse with the current culture throws out of
                        // the method rather than reaching the fallback.
                        row[7] = Convert.ToDecimal(PRZD_01.Summa_Year);
                        row[8] = Convert.ToDecimal(PRZD_01.Summa_Next_Year);
                        row[9] = Convert.ToDecimal(PRZD_01.Summa_AfterNext_Year);

                        // A one-row range A:J takes the ten-element array in one call, element i
                        // going to the i-th column.
                        _cells = _worksheet.get_Range("A" + (LnValue).ToString(), "J" + (LnValue).ToString());
                        try
                        {
                            _cells.Value2 = row;
                        }
                        catch
                        {
                            // If the array write fails, the same values are written one cell at a
                            // time. Column G is skipped, matching the null left in row[6].
                            _cells = _worksheet.get_Range("A" + (LnValue).ToString(), "A" + (LnValue).ToString());
                            _cells.Value2 = PRZD_01.Naim;
                            _cells = _worksheet.get_Range("B" + (LnValue).ToString(), "B" + (LnValue).ToString());
                            _cells.Value2 = PRZD_01.Glava;
                            _cells = _worksheet.get_Range("C" + (LnValue).ToString(), "C" + (LnValue).ToString());
                            _cells.Value2 = PRZD_01.Razdel;
                            _cells = _worksheet.get_Range("D" + (LnValue).ToString(), "D" + (LnValue).ToString());
                            _cells.Value2 = PRZD_01.Podrazdel;
                            _cells = _worksheet.get_Range("E" + (LnValue).ToString(), "E" + (LnValue).ToString());
                            _cells.Value2 = PRZD_01.Statia;
                            _cells = _worksheet.get_Range("F" + (LnValue).ToString(), "F" + (LnValue).ToString());
                            _cells.Value2 = PRZD_01.VidRash;
                            _cells = _worksheet.get_Range("H" + (LnValue).ToString(), "H" + (LnValue).ToString());
                            _cells.Value2 = Convert.ToDecimal(PRZD_01.Summa_Year);
                            _cells = _worksheet.get_Range("I" + (LnValue).ToString(), "I" + (LnValue).ToString());
                            _cells.Value2 = Convert.ToDecimal(PRZD_01.Summa_Next_Year);
                            _cells = _worksheet.get_Range("J" + (LnValue).ToString(), "J" + (LnValue).ToString());
                            _cells.Value2 = Convert.ToDecimal(PRZD_01.Summa_AfterNext_Year);
                        }

                        _cells = _worksheet.get_Range("F" + (LnValue).ToString(), "G" + (LnValue).ToString());
                        _cells.Merge(Type.Missing);

                        // Only printed rows advance LnValue, so skipping the total entry leaves no
                        // gap and the Итого row follows the last data row directly.
                        LnValue++;
                    }
                }

                // The Итого line carries the sums saved from the total entry. Convert.ToDecimal on
                // an IT value that is still empty throws FormatException, so this step needs a
                // total entry to have been found in the list.
                _cells = _worksheet.get_Range("A" + (LnValue).ToString(), "A" + (LnValue).ToString());
                _cells.Value2 = "Итого";
                _cells.HorizontalAlignment = XlHAlign.xlHAlignRight;
                _cells = _worksheet.get_Range("B" + (LnValue).ToString(), "G" + (LnValue).ToString());
                _cells.Merge(Type.Missing);
                _cells = _worksheet.get_Range("H" + (LnValue).ToString(), "H" + (LnValue).ToString());
                _cells.Merge(Type.Missing);
                _cells.Value2 = Convert.ToDecimal(IT[0]);
                _cells = _worksheet.get_Range("I" + (LnValue).ToString(), "I" + (LnValue).ToString());
                _cells.Merge(Type.Missing);
                _cells.Value2 = Convert.ToDecimal(IT[1]);
                _cells = _worksheet.get_Range("J" + (LnValue).ToString(), "J" + (LnValue).ToString());
                _cells.Merge(Type.Missing);
                _cells.Value2 = Convert.ToDecimal(IT[2]);

                // Thin borders for the Итого cells B:J only; column A of this row gets no border
                // here.
                _cells = _worksheet.get_Range("B" + (LnValue).ToString(), "J" + (LnValue).ToString());
                _cells.Borders[XlBordersIndex.xlEdgeLeft].Weight = XlBorderWeight.xlThin;
                _cells.Borders[XlBordersIndex.xlEdgeRight].Weight = XlBorderWeight.xlThin;
                _cells.Borders[XlBordersIndex.xlEdgeBottom].Weight = XlBorderWeight.xlThin;
                _cells.Borders[XlBordersIndex.xlInsideVertical].Weight = XlBorderWeight.xlThin;

                // Font and vertical centring cover every data row plus the Итого row.
                _cells = _worksheet.get_Range("A" + (LnZag + 9).ToString(), "J" + (LnValue).ToString());
                _cells.Font.Name = "Times New Roman";
                _cells.Font.Size = 10;
                _cells.VerticalAlignment = XlVAlign.xlVAlignCenter;

                // Thin full grid, including horizontal lines, over the data rows only; LnValue - 1
                // is the last data row.
                _cells = _worksheet.get_Range("A" + (LnZag + 9).ToString(), "J" + (LnValue - 1).ToString());
                _cells.Borders[XlBordersIndex.xlEdgeLeft].Weight = XlBorderWeight.xlThin;
                _cells.Borders[XlBordersIndex.xlEdgeTop].Weight = XlBorderWeight.xlThin;
                _cells.Borders[XlBordersIndex.xlEdgeBottom].Weight = XlBorderWeight.xlThin;
                _cells.Borders[XlBordersIndex.xlEdgeRight].Weight = XlBorderWeight.xlThin;
                _cells.Borders[XlBordersIndex.xlInsideVertical].Weight = XlBorderWeight.xlThin;
                _cells.Borders[XlBordersIndex.xlInsideHorizontal].Weight = XlBorderWeight.xlThin;

                // Code columns are centred on the data rows; names in A and sums in H:J keep their
                // own alignment.
                _cells = _worksheet.get_Range("B" + (LnZag + 9).ToString(), "G" + (LnValue - 1).ToString());
                _cells.HorizontalAlignment = XlHAlign.xlHAlignCenter;

                // Medium frame around B:J from the first data row through the Итого row. It is
                // drawn after the thin grid, so its edges replace the thin ones along that
                // outline.
                _cells = _worksheet.get_Range("B" + (LnZag + 9).ToString(), "J" + (LnValue).ToString());
                _cells.Borders[XlBordersIndex.xlEdgeLeft].Weight = XlBorderWeight.xlMedium;
                _cells.Borders[XlBordersIndex.xlEdgeTop].Weight = XlBorderWeight.xlMedium;
                _cells.Borders[XlBordersIndex.xlEdgeBottom].Weight = XlBorderWeight.xlMedium;
                _cells.Borders[XlBordersIndex.xlEdgeRight].Weight = XlBorderWeight.xlMedium;
                
                // Returns the Итого row; the next header method puts its title at this value + 2.
                return LnValue;
            }
            /// <summary>
            /// Fills the Section II table the same way Print_Values_RZD_01 fills Section I, with
            /// two differences. Kosgu goes into its own column G, and no F:G merge is made because
            /// the Section II header keeps those columns apart. The total entry must also have an
            /// empty Kosgu.
            /// </summary>
            private int Print_Values_RZD_02(int LnZag, Range _cells, Worksheet _worksheet)
            {
                int LnValue = LnZag + 9;
                // Same spans as Section I: Count - 1 data rows for name wrap and text codes, and
                // Count rows for the number format including Итого, assuming one total entry.
                _cells = _worksheet.get_Range("A" + LnValue.ToString(), "A" + (LnValue + List_RZD_02.Count - 2).ToString());
                _cells.WrapText = true;
                _cells = _worksheet.get_Range("B" + LnValue.ToString(), "G" + (LnValue + List_RZD_02.Count - 2).ToString());
                _cells.NumberFormat = "@";
                _cells = _worksheet.get_Range("H" + LnValue.ToString(), "J" + (LnValue + List_RZD_02.Count - 1).ToString());
                _cells.NumberFormat = "#,##0.0";

                string[] IT = new string[3]; IT[0] = ""; IT[1] = ""; IT[2] = "";
                object[] row = new object[10];
                foreach (Cls_Pril2_RZD_02 PRZD_02 in List_RZD_02)
                {
                    // The total test adds Kosgu to the empty-code conditions; as before, only the
                    // first match is kept.
                    if (PRZD_02.Glava != "" && PRZD_02.Razdel == "" && PRZD_02.Podrazdel == "" && PRZD_02.Statia == "" && PRZD_02.VidRash == "" && PRZD_02.Kosgu == "" && IT[0] == "")
                    {
                        IT[0] = PRZD_02.Summa_Year;
                        IT[1] = PRZD_02.Summa_Next_Year;
                        IT[2] = PRZD_02.Summa_AfterNext_Year;
                    }
                    else
                    {
                        row[0] = PRZD_02.Naim;
                        row[1] = PRZD_02.Glava;
                        row[2] = PRZD_02.Razdel;
                        row[3] = PRZD_02.Podrazdel;
                        row[4] = PRZD_02.Statia;
                        row[5] = PRZD_02.VidRash;
                        // row[6] is filled here, so every element of the buffer is overwritten on
                        // each printed entry.
                        row[6] = PRZD_02.Kosgu;
                        row[7] = Convert.ToDecimal(PRZD_02.Summa_Year);
                        row[8] = Convert.ToDecimal(PRZD_02.Summa_Next_Year);
                        row[9] = Convert.ToDecimal(PRZD_02.Summa_AfterNext_Year);

                        _cells = _worksheet.get_Range("A" + (LnValue).ToString(), "J" + (LnValue).ToString());
                        try
                        {
                            _cells.Value2 = row;
                        }
                        catch
                        {
                            // The per-cell fallback also writes Kosgu into G.
                            _cells = _worksheet.get_Range("A" + (LnValue).ToString(), "A" + (LnValue).ToString());
                            _cells.Value2 = PRZD_02.Naim;
                            _cells = _worksheet.get_Range("B" + (LnValue).ToString(), "B" + (LnValue).ToString());
                            _cells.Value2 = PRZD_02.Glava;
                            _cells = _worksheet.get_Range("C" + (LnValue).ToString(), "C" + (LnValue).ToString());
                            _cells.Value2 = PRZD_02.Razdel;
                            _cells = _worksheet.get_Range("D" + (LnValue).ToString(), "D" + (LnValue).ToString());
                            _cells.Value2 = PRZD_02.Podrazdel;
                            _cells = _worksheet.get_Range("E" + (LnValue).ToString(), "E" + (LnValue).ToString());
                            _cells.Value2 = PRZD_02.Statia;
                            _cells = _worksheet.get_Range("F" + (LnValue).ToString(), "F" + (LnValue).ToString());
                            _cells.Value2 = PRZD_02.VidRash;
                            _cells = _worksheet.get_Range("G" + (LnValue).ToString(), "G" + (LnValue).ToString());
                            _cells.Value2 = PRZD_02.Kosgu;

                            _cells = _worksheet.get_Range("H" + (LnValue).ToString(), "H" + (LnValue).ToString());
                            _cells.Value2 = Convert.ToDecimal(PRZD_02.Summa_Year);
                            _cells = _worksheet.get_Range("I" + (LnValue).ToString(), "I" + (LnValue).ToString());
                            _cells.Value2 = Convert.ToDecimal(PRZD_02.Summa_Next_Year);
                            _cells = _worksheet.get_Range("J" + (LnValue).ToString(), "J" + (LnValue).ToString());
                            _cells.Value2 = Convert.ToDecimal(PRZD_02.Summa_AfterNext_Year);
                        }

                        // No merge before advancing: F and G hold separate codes in this section.
                        LnValue++;
                    }
                }

                // Итого row as in Section I, built from the saved total; it likewise needs a total
                // entry to have been found.
                _cells = _worksheet.get_Range("A" + (LnValue).ToString(), "A" + (LnValue).ToString());
                _cells.Value2 = "Итого";
                _cells.HorizontalAlignment = XlHAlign.xlHAlignRight;
                _cells = _worksheet.get_Range("B" + (LnValue).ToString(), "G" + (LnValue).ToString());
                _cells.Merge(Type.Missing);
                _cells = _worksheet.get_Range("H" + (LnValue).ToString(), "H" + (LnValue).ToString());
                _cells.Merge(Type.Missing);
                _cells.Value2 = Convert.ToDecimal(IT[0]);
                _cells = _worksheet.get_Range("I" + (LnValue).ToString(), "I" + (LnValue).ToString());
                _cells.Merge(Type.Missing);
                _cells.Value2 = Convert.ToDecimal(IT[1]);
                _cells = _worksheet.get_Range("J" + (LnValue).ToString(), "J" + (LnValue).ToString());
                _cells.Merge(Type.Missing);
                _cells.Value2 = Convert.ToDecimal(IT[2]);

                _cells = _worksheet.get_Range("B" + (LnValue).ToString(), "J" + (LnValue).ToString());
                _cells.Borders[XlBordersIndex.xlEdgeLeft].Weight = XlBorderWeight.xlThin;
                _cells.Borders[XlBordersIndex.xlEdgeRight].Weight = XlBorderWeight.xlThin;
                _cells.Borders[XlBordersIndex.xlEdgeBottom].Weight = XlBorderWeight.xlThin;
                _cells.Borders[XlBordersIndex.xlInsideVertical].Weight = XlBorderWeight.xlThin;

                _cells = _worksheet.get_Range("A" + (LnZag + 9).ToString(), "J" + (LnValue).ToString());
                _cells.Font.Name = "Times New Roman";
                _cells.Font.Size = 10;
                _cells.VerticalAlignment = XlVAlign.xlVAlignCenter;

                _cells = _worksheet.get_Range("A" + (LnZag + 9).ToString(), "J" + (LnValue - 1).ToString());
                _cells.Borders[XlBordersIndex.xlEdgeLeft].Weight = XlBorderWeight.xlThin;
                _cells.Borders[XlBordersIndex.xlEdgeTop].Weight = XlBorderWeight.xlThin;
                _cells.Borders[XlBordersIndex.xlEdgeBottom].Weight = XlBorderWeight.xlThin;
                _cells.Borders[XlBordersIndex.xlEdgeRight].Weight = XlBorderWeight.xlThin;
                _cells.Borders[XlBordersIndex.xlInsideVertical].Weight = XlBorderWeight.xlThin;
                _cells.Borders[XlBordersIndex.xlInsideHorizontal].Weight = XlBorderWeight.xlThin;

                _cells = _worksheet.get_Range("B" + (LnZag + 9).ToString(), "G" + (LnValue - 1).ToString());
                _cells.HorizontalAlignment = XlHAlign.xlHAlignCenter;

                _cells = _worksheet.get_Range("B" + (LnZag + 9).ToString(), "J" + (LnValue).ToString());
                _cells.Borders[XlBordersIndex.xlEdgeLeft].Weight = XlBorderWeight.xlMedium;
                _cells.Borders[XlBordersIndex.xlEdgeTop].Weight = XlBorderWeight.xlMedium;
                _cells.Borders[XlBordersIndex.xlEdgeBottom].Weight = XlBorderWeight.xlMedium;
                _cells.Borders[XlBordersIndex.xlEdgeRight].Weight = XlBorderWeight.xlMedium;
                
                
                // Returns the Итого row for the next section's placement.
                return LnValue;
            }
        }
    }
}
