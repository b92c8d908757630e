/*
 * Draws the section II table header and fills the data and total rows of two budget tables on an
 * Excel worksheet through Office Interop. Print_Table_RZD_02 lays out the header block and returns
 * the row it starts on. Print_Values_RZD_01 and Print_Values_RZD_02 take such a start row and
 * write their list's rows a fixed number of rows below it. They take out the list's summary item,
 * print it as the closing "Итого" row, and return that row. That returned row can be passed as
 * LnValue to Print_Table_RZD_02 to place the next header. The _cells argument is only a scratch
 * variable: each method overwrites it before reading it.
 */
using System;
using System.Linq;
using Microsoft.Office.Interop.Excel;

namespace ElPacketAnswer
{
	public partial class Cls_Excel
	{
		public partial class Collection_Pril1
		{
            #region Методы
            #region Измененный
            /// <summary>
            /// Печать любой из таблиц
            /// </summary>
            /// <param name="LnZag">Начальный ряд</param>
            /// <param name="LnValue">Ряд с общим итогом доходов</param>
            /// <param name="_cells">Объект ячеек</param>
            /// <param name="_worksheet">Объект страницы excel</param>
            private Int32 Print_Table_RZD_02
            (
                Int32 LnZag,
                Int32 LnValue,
                Microsoft.Office.Interop.Excel.Range _cells,
                Microsoft.Office.Interop.Excel.Worksheet _worksheet
            )
            {
                // A zero LnZag means this is the first table, so it starts at fixed row 24.
                // Otherwise it starts two rows below the previous table's total row, leaving one
                // blank row between them. For example, LnValue 50 gives LnZag 52.
                if (LnZag == 0)
                    LnZag = 24;
                else
                    LnZag = LnValue + 2;
                LnValue = LnZag + 6;

                //Печать заголовка таблицы
                _cells = _worksheet.get_Range(string.Concat("A", LnZag.ToString()), string.Concat("I", LnZag.ToString()));
                // The title occupies row LnZag, merged across A to I. It keeps its own 11-point
                // bold font, because the later font block starts at LnZag + 2.
                _cells.HorizontalAlignment = XlHAlign.xlHAlignCenter;
                _cells.Merge();
                _cells.Value2 = "Раздел II.  Бюджетные ассигнования по источникам финансирования дефицита федерального бюджета";
                _cells.Font.Name = "Times New Roman";
                _cells.Font.Size = 11;
                _cells.Font.Bold = true;

                // Колонка

                _cells = _worksheet.get_Range(string.Concat("A", (LnZag + 2).ToString()), string.Concat("B", (LnZag + 2).ToString()));
                _cells.Merge();
                _cells.Value2 = "Наименование показателя";

                //Колонка
                {
                    _cells = _worksheet.get_Range(string.Concat("A", (LnZag + 3).ToString()), string.Concat("B", (LnZag + 3).ToString()));
                    _cells.Merge();

                    _cells = _worksheet.get_Range(string.Concat("A", (LnZag + 4).ToString()), string.Concat("B", (LnZag + 4).ToString()));
                    _cells.Merge();

                    _cells = _worksheet.get_Range(string.Concat("A", (LnZag + 5).ToString()), string.Concat("B", (LnZag + 5).ToString()));
                    _cells.Merge();
                    _cells.Value2 = "1";
                }

                //Колонка
                _cells = _worksheet.get_Range(string.Concat("C", (LnZag + 2).ToString()), string.Concat("F", (LnZag + 2).ToString()));
                _cells.Merge();
                _cells.Value2 = "Код источника финансирования дефицита";

                //Колонка
                _cells = _worksheet.get_Range(string.Concat("C", (LnZag + 3).ToString()), string.Concat("F", (LnZag + 3).ToString()));
                _cells.Merge();
                _cells.Value2 = "федерального бюджета по";


                _cells = _worksheet.get_Range(string.Concat("C", (LnZag + 4).ToString()), string.Concat("F", (LnZag + 4).ToString()));
                _cells.Merge();
                _cells.Value2 = "бюджетной классификации";


                _cells = _worksheet.get_Range(string.Concat("C", (LnZag + 5).ToString()), string.Concat("F", (LnZag + 5).ToString()));
                _cells.Merge();
                _cells.Value2 = "2";

                //Колонка
                _cells = _worksheet.get_Range(string.Concat("G", (LnZag + 2).ToString()), string.Concat("I", (LnZag + 2).ToString()));
                _cells.Merge();
                _cells.Value2 = "Сумма на год";


                _cells = _worksheet.get_Range(string.Concat("G", (LnZag + 3).ToString()), string.Concat("G", (LnZag + 3).ToString()));
                _cells.Merge();
                _cells.Value2 = string.Concat("на ", YEAR, " год");

                _cells = _worksheet.get_Range(string.Concat("G", (LnZag + 5).ToString()), string.Concat("G", (LnZag + 5).ToString()));
                _cells.Value2 = "3";

                //Колонка
                _cells = _worksheet.get_Range(string.Concat("H", (LnZag + 3).ToString()), string.Concat("H", (LnZag + 3).ToString()));
                _cells.Merge();
                _cells.Value2 = string.Concat("на ", NEXT_YEAR, " год");

                _cells = _worksheet.get_Range(string.Concat("H", (LnZag + 5).ToString()), string.Concat("H", (LnZag + 5).ToString()));
                _cells.Value2 = "4";

                //Колонка
                _cells = _worksheet.get_Range(string.Concat("I", (LnZag + 3).ToString()), string.Concat("I", (LnZag + 3).ToString()));
                _cells.Merge();
                _cells.Value2 = string.Concat("на ", AFTER_NEXT_YEAR, " год");

                _cells = _worksheet.get_Range(string.Concat("I", (LnZag + 5).ToString()), string.Concat("I", (LnZag + 5).ToString()));
                _cells.Value2 = "5";

                //Данные
                _cells = _worksheet.get_Range(string.Concat("A", (LnZag + 2).ToString()), string.Concat("I", (LnZag + 5).ToString()));
                _cells.Font.Name = "Times New Roman";
                _cells.Font.Size = 10;
                _cells.HorizontalAlignment = XlHAlign.xlHAlignCenter;

                //Колонка
                _cells = _worksheet.get_Range(string.Concat("A", (LnZag + 2).ToString()), string.Concat("B", (LnZag + 4).ToString()));
                // A weight of 2 is the thin border weight. This frame boxes the name column over
                // caption rows +2 to +4.
                _cells.Borders[XlBordersIndex.xlEdgeBottom].Weight = 2;
                _cells.Borders[XlBordersIndex.xlEdgeLeft].Weight = 2;
                _cells.Borders[XlBordersIndex.xlEdgeRight].Weight = 2;
                _cells.Borders[XlBordersIndex.xlEdgeTop].Weight = 2;

                //Колонка
                _cells = _worksheet.get_Range(string.Concat("C", (LnZag + 2).ToString()), string.Concat("F", (LnZag + 4).ToString()));
                // The left edge is omitted here because the right edge of the A:B frame already
                // draws that line.
                _cells.Borders[XlBordersIndex.xlEdgeBottom].Weight = 2;
                _cells.Borders[XlBordersIndex.xlEdgeRight].Weight = 2;
                _cells.Borders[XlBordersIndex.xlEdgeTop].Weight = 2;

                // Колонка
                _cells = _worksheet.get_Range(string.Concat("G", (LnZag + 2).ToString()), string.Concat("I", (LnZag + 2).ToString()));
                _cells.Borders[XlBordersIndex.xlEdgeBottom].Weight = 2;
                _cells.Borders[XlBordersIndex.xlEdgeRight].Weight = 2;
                _cells.Borders[XlBordersIndex.xlEdgeTop].Weight = 2;

                // Колонка
                _cells = _worksheet.get_Range(string.Concat("G", (LnZag + 3).ToString()), string.Concat("I", (LnZag + 4).ToString()));
                _cells.Borders[XlBordersIndex.xlEdgeRight].Weight = 2;
                // The inside vertical splits rows +3 and +4 into three separate year columns under
                // the shared caption above them.
                _cells.Borders[XlBordersIndex.xlInsideVertical].Weight = 2;
                _cells.Borders[XlBordersIndex.xlEdgeBottom].Weight = 2;

                // Колонка
                _cells = _worksheet.get_Range(string.Concat("A", (LnZag + 5).ToString()), string.Concat("I", (LnZag + 5).ToString()));
                // The column-number row gets outer edges and every inner vertical, so each of the
                // nine cells in it is boxed.
                _cells.Borders[XlBordersIndex.xlEdgeBottom].Weight = 2;
                _cells.Borders[XlBordersIndex.xlEdgeRight].Weight = 2;
                _cells.Borders[XlBordersIndex.xlInsideVertical].Weight = 2;
                _cells.Borders[XlBordersIndex.xlEdgeLeft].Weight = 2;

                // It returns the header's first row, not its last row. Print_Values_RZD_02 adds 6
                // to this value to reach the first data row.
                return LnZag;
            }

            private Int32 Print_Values_RZD_01(Int32 LnZag,
                                           Microsoft.Office.Interop.Excel.Range _cells,
                                           Microsoft.Office.Interop.Excel.Worksheet _worksheet)
            {
                // Data starts nine rows below LnZag. The column layout is one cell per field: name
                // in A, the five codes in B to F, and the three sums in G to I.
                Int32 Row = LnZag + 9;
                // The ranges assume exactly one list item is the summary. Text ranges cover Count
                // - 1 rows, and the number format reaches one row further to include the total
                // row. For example, with Row 33 and Count 5, text covers rows 33–36 and numbers
                // cover G33:I37.
                _cells = _worksheet.get_Range(string.Concat("A", Row.ToString()), string.Concat("A", (Row + List_RZD_01.Count - 2).ToString()));
                _cells.WrapText = true;

                //Формат
                _cells = _worksheet.get_Range(string.Concat("B", Row.ToString()), string.Concat("F", (Row + List_RZD_01.Count - 2).ToString()));
                // The "@" text format keeps the code columns as typed text, so Excel does not
                // reinterpret them as numbers.
                _cells.NumberFormat = "@";

                _cells = _worksheet.get_Range(string.Concat("G", Row.ToString()), string.Concat("I", (Row + List_RZD_01.Count - 1).ToString()));
                _cells.NumberFormat = "#,##0.0";

                // These hold the three sums of the summary item until the total row is written.
                // The list must contain a summary item, because otherwise these strings stay empty
                // and Convert.ToDecimal on them throws FormatException.
                String[] Itogo_Vlistee=new String[3];
                Itogo_Vlistee[0] = "";
                Itogo_Vlistee[1] = "";
                Itogo_Vlistee[2] = "";
                //Печать значений в таблицу
                object[] obj = new object[9];
                foreach (Cls_Pril1_RZD_01 item in List_RZD_01)
                {
                    // The summary item is recognised by having a Glava but no other code. Only the
                    // first such item is captured, because the empty-string check fails
                    // afterwards. Any later match is printed as an ordinary row.
                    if (item.Glava != "" && item.Razdel == "" && item.Podrazdel == "" && item.Statia == "" && item.VidRash == "" &&
                        Itogo_Vlistee[0] == "")
                    {
                        Itogo_Vlistee[0] = item.Summa_Year;
                        Itogo_Vlistee[1] = item.Summa_Next_Year;
                        Itogo_Vlistee[2] = item.Summa_AfterNext_Year;
                        continue;
                    }

                    obj[0] = item.Naim;
                    obj[1] = item.Glava;
                    obj[2] = item.Razdel;
                    obj[3] = item.Podrazdel;
                    obj[4] = item.Statia;
                    obj[5] = item.VidRash;
                    // These conversions run outside the try block, so a sum that cannot be parsed
                    // stops the whole method rather than triggering the fallback. The parse
                    // follows the current culture's decimal separator.
                    obj[6] = Convert.ToDecimal(item.Summa_Year);
                    obj[7] = Convert.ToDecimal(item.Summa_Next_Year);
                    obj[8] = Convert.ToDecimal(item.Summa_AfterNext_Year);
                    _cells = _worksheet.get_Range(string.Concat("A", Row.ToString()), string.Concat("I", Row.ToString()));
                    try
                    {
                        _cells.Value2 = obj;
                    }
                    catch
                    {
                        // If the bulk write throws, the same values are written one cell at a
                        // time. Any exception raised inside this fallback propagates to the
                        // caller.
                        _cells = _worksheet.get_Range(string.Concat("A", Row.ToString()), string.Concat("A", Row.ToString()));
                        _cells.Value2 = item.Naim;

                        _cells = _worksheet.get_Range(string.Concat("B", Row.ToString()), string.Concat("B", Row.ToString()));
                        _cells.Value2 = item.Glava;

                        _cells = _worksheet.get_Range(string.Concat("C", Row.ToString()), string.Concat("C", Row.ToString()));
                        _cells.Value2 = item.Razdel;

                        _cells = _worksheet.get_Range(string.Concat("D", Row.ToString()), string.Concat("D", Row.ToString()));
                        _cells.Value2 = item.Podrazdel;

                        _cells = _worksheet.get_Range(string.Concat("E", Row.ToString()), string.Concat("E", Row.ToString()));
                        _cells.Value2 = item.Statia;

                        _cells = _worksheet.get_Range(string.Concat("F", Row.ToString()), string.Concat("F", Row.ToString()));
                        _cells.Value2 = item.VidRash;

                        _cells = _worksheet.get_Range(string.Concat("G", Row.ToString()), string.Concat("G", Row.ToString()));
                        _cells.Value2 = Convert.ToDecimal(item.Summa_Year);

                        _cells = _worksheet.get_Range(string.Concat("H", Row.ToString()), string.Concat("H", Row.ToString()));
                        _cells.Value2 = Convert.ToDecimal(item.Summa_Next_Year);

                        _cells = _worksheet.get_Range(string.Concat("I", Row.ToString()), string.Concat("I", Row.ToString()));
                        _cells.Value2 = Convert.ToDecimal(item.Summa_AfterNext_Year);
                    }
                    // Row advances only for printed items. The skipped summary item takes no row,
                    // so the total lands directly below the last data row.
                    Row++;
                }
                //Итого общее
                _cells = _worksheet.get_Range(string.Concat("A", Row.ToString()), string.Concat("A", Row.ToString()));
                _cells.Merge();
                _cells.Value2 = "Итого";
                _cells.HorizontalAlignment = XlHAlign.xlHAlignRight;

                _cells = _worksheet.get_Range(string.Concat("B", Row.ToString()), string.Concat("F", Row.ToString()));
                _cells.Merge();

                _cells = _worksheet.get_Range(string.Concat("G", Row.ToString()), string.Concat("G", Row.ToString()));
                _cells.Merge();
                _cells.Value2 = Convert.ToDecimal(Itogo_Vlistee[0]);

                _cells = _worksheet.get_Range(string.Concat("H", Row.ToString()), string.Concat("H", Row.ToString()));
                _cells.Merge();
                _cells.Value2 = Convert.ToDecimal(Itogo_Vlistee[1]);

                _cells = _worksheet.get_Range(string.Concat("I", Row.ToString()), string.Concat("I", Row.ToString()));
                _cells.Merge();
                _cells.Value2 = Convert.ToDecimal(Itogo_Vlistee[2]);

                //Данные
                _cells = _worksheet.get_Range(string.Concat("B", Row.ToString()), string.Concat("I", Row.ToString()));
                _cells.Borders[XlBordersIndex.xlEdgeLeft].Weight = 2;
                _cells.Borders[XlBordersIndex.xlEdgeRight].Weight = 2;
                _cells.Borders[XlBordersIndex.xlEdgeBottom].Weight = 2;
                _cells.Borders[XlBordersIndex.xlInsideVertical].Weight = 2;

                // The font and vertical centring cover all data rows plus the total row.
                _cells = _worksheet.get_Range(string.Concat("A", (LnZag + 9).ToString()), string.Concat("I", Row.ToString()));
                _cells.Font.Name = "Times New Roman";
                _cells.Font.Size = 10;
                _cells.VerticalAlignment = XlVAlign.xlVAlignCenter;

                _cells = _worksheet.get_Range(string.Concat("A", (LnZag + 9).ToString()), string.Concat("I", (Row - 1).ToString()));
                // The full thin grid is drawn only up to Row - 1, which means on the data rows but
                // not the total row.
                _cells.Borders[XlBordersIndex.xlEdgeBottom].Weight = 2;
                _cells.Borders[XlBordersIndex.xlEdgeLeft].Weight = 2;
                _cells.Borders[XlBordersIndex.xlEdgeRight].Weight = 2;
                _cells.Borders[XlBordersIndex.xlEdgeTop].Weight = 2;
                _cells.Borders[XlBordersIndex.xlInsideHorizontal].Weight = 2;
                _cells.Borders[XlBordersIndex.xlInsideVertical].Weight = 2;

                _cells = _worksheet.get_Range(string.Concat("B", (LnZag + 9).ToString()), string.Concat("F", (Row - 1).ToString()));
                // Only the code columns are centred. Names and sums keep their default alignment.
                _cells.HorizontalAlignment = XlHAlign.xlHAlignCenter;

                _cells = _worksheet.get_Range(string.Concat("B", (LnZag + 9).ToString()), string.Concat("I", Row.ToString()));
                _cells.Borders[XlBordersIndex.xlEdgeTop].Weight = XlBorderWeight.xlMedium;
                _cells.Borders[XlBordersIndex.xlEdgeRight].Weight = XlBorderWeight.xlMedium;
                _cells.Borders[XlBordersIndex.xlEdgeBottom].Weight = XlBorderWeight.xlMedium;
                _cells.Borders[XlBordersIndex.xlEdgeLeft].Weight = XlBorderWeight.xlMedium;

                // It returns the total row, which is the value Print_Table_RZD_02 expects as
                // LnValue to position the next table two rows below.
                return Row;
            }

            private Int32 Print_Values_RZD_02(Int32 LnZag,
                                           Microsoft.Office.Interop.Excel.Range _cells,
                                           Microsoft.Office.Interop.Excel.Worksheet _worksheet)
            {
                // Data starts six rows below LnZag, which is right after the column-number row
                // drawn by Print_Table_RZD_02 for the same LnZag. The name is merged over A:B, the
                // code over C:F, and the sums go in G to I.
                Int32 Row = LnZag + 6;
                // As in section I, text ranges span Count - 1 rows and the number format spans
                // Count rows, on the assumption that one item is the summary.
                _cells = _worksheet.get_Range(string.Concat("A", Row.ToString()), string.Concat("B", (Row + List_RZD_02.Count - 2).ToString()));
                _cells.WrapText = true;

                //Формат
                _cells = _worksheet.get_Range(string.Concat("C", Row.ToString()), string.Concat("F", (Row + List_RZD_02.Count - 2).ToString()));
                _cells.NumberFormat = "@";

                _cells = _worksheet.get_Range(string.Concat("G", Row.ToString()), string.Concat("I", (Row + List_RZD_02.Count - 1).ToString()));
                _cells.NumberFormat = "#,##0.0";

                String[] Itogo_Vlistee=new String[3];
                Itogo_Vlistee[0] = "";
                Itogo_Vlistee[1] = "";
                Itogo_Vlistee[2] = "";
                //Печать значений в таблицу
                object[] obj = new object[9];
                foreach (Cls_Pril1_RZD_02 item in List_RZD_02)
                {
                    // The summary item is recognised by having a Glava and an empty Kod. Unlike
                    // section I, there is no first-only check here, so if several items match, the
                    // last one's sums become the total.
                    if (item.Glava != "" && item.Kod == "")
                    {
                        Itogo_Vlistee[0] = item.Summa_Year;
                        Itogo_Vlistee[1] = item.Summa_Next_Year;
                        Itogo_Vlistee[2] = item.Summa_AfterNext_Year;
                        continue;
                    }

                    obj[0] = item.Naim;
                    obj[2] = item.Kod;
                    obj[6] = Convert.ToDecimal(item.Summa_Year);
                    obj[7] = Convert.ToDecimal(item.Summa_Next_Year);
                    obj[8] = Convert.ToDecimal(item.Summa_AfterNext_Year);
                    _cells = _worksheet.get_Range(string.Concat("A", Row.ToString()), string.Concat("I", Row.ToString()));
                    try
                    {
                        _cells.Value2 = obj;
                    }
                    catch
                    {
                        _cells = _worksheet.get_Range(string.Concat("A", Row.ToString()), string.Concat("A", Row.ToString()));
                        _cells.Value2 = item.Naim;

                        _cells = _worksheet.get_Range(string.Concat("C", Row.ToString()), string.Concat("C", Row.ToString()));
                        _cells.Value2 = item.Kod;

                        _cells = _worksheet.get_Range(string.Concat("G", Row.ToString()), string.Concat("G", Row.ToString()));
                        _cells.Value2 = Convert.ToDecimal(item.Summa_Year);

                        _cells = _worksheet.get_Range(string.Concat("H", Row.ToString()), string.Concat("H", Row.ToString()));
                        _cells.Value2 = Convert.ToDecimal(item.Summa_Next_Year);

                        _cells = _worksheet.get_Range(string.Concat("I", Row.ToString()), string.Concat("I", Row.ToString()));
                        _cells.Value2 = Convert.ToDecimal(item.Summa_AfterNext_Year);
                    }

                    //Объединение ячеек
                    _cells = _worksheet.get_Range(string.Concat("A", Row.ToString()), string.Concat("B", Row.ToString()));
                    _cells.Merge();

                    _cells = _worksheet.get_Range(string.Concat("C", Row.ToString()), string.Concat("F", Row.ToString()));
                    _cells.Merge();
                    
                    Row++;
                }
                //Итого общее
                _cells = _worksheet.get_Range(string.Concat("A", Row.ToString()), string.Concat("B", Row.ToString()));
                _cells.Merge();
                _cells.Value2 = "Итого";
                _cells.HorizontalAlignment = XlHAlign.xlHAlignRight;

                _cells = _worksheet.get_Range(string.Concat("C", Row.ToString()), string.Concat("F", Row.ToString()));
                _cells.Merge();

                _cells = _worksheet.get_Range(string.Concat("G", Row.ToString()), string.Concat("G", Row.ToString()));
                _cells.Merge();
                _cells.Value2 = Convert.ToDecimal(Itogo_Vlistee[0]);

                _cells = _worksheet.get_Range(string.Concat("H", Row.ToString()), string.Concat("H", Row.ToString()));
                _cells.Merge();
                _cells.Value2 = Convert.ToDecimal(Itogo_Vlistee[1]);

                _cells = _worksheet.get_Range(string.Concat("I", Row.ToString()), string.Concat("I", Row.ToString()));
                _cells.Merge();
                _cells.Value2 = Convert.ToDecimal(Itogo_Vlistee[2]);

                //Данные
                _cells = _worksheet.get_Range(string.Concat("C", Row.ToString()), string.Concat("I", Row.ToString()));
                // The thin borders on the total row start at column C, so the label area A:B stays
                // unframed.
                _cells.Borders[XlBordersIndex.xlEdgeLeft].Weight = 2;
                _cells.Borders[XlBordersIndex.xlEdgeRight].Weight = 2;
                _cells.Borders[XlBordersIndex.xlEdgeBottom].Weight = 2;
                _cells.Borders[XlBordersIndex.xlInsideVertical].Weight = 2;

                _cells = _worksheet.get_Range(string.Concat("A", (LnZag + 6).ToString()), string.Concat("I", Row.ToString()));
                _cells.Font.Name = "Times New Roman";
                _cells.Font.Size = 10;
                _cells.VerticalAlignment = XlVAlign.xlVAlignCenter;

                // The inner grid lines run only down to the last data row. The total row gets its
                // outline from the surrounding ranges instead.
                _cells = _worksheet.get_Range(string.Concat("A", (LnZag + 6).ToString()), string.Concat("I", (Row - 1).ToString()));
                _cells.Borders[XlBordersIndex.xlEdgeBottom].Weight = 2;
                _cells.Borders[XlBordersIndex.xlEdgeLeft].Weight = 2;
                _cells.Borders[XlBordersIndex.xlEdgeRight].Weight = 2;
                _cells.Borders[XlBordersIndex.xlEdgeTop].Weight = 2;
                _cells.Borders[XlBordersIndex.xlInsideHorizontal].Weight = 2;
                _cells.Borders[XlBordersIndex.xlInsideVertical].Weight = 2;

                _cells = _worksheet.get_Range(string.Concat("C", (LnZag + 6).ToString()), string.Concat("F", (Row - 1).ToString()));
                _cells.HorizontalAlignment = XlHAlign.xlHAlignCenter;

                _cells = _worksheet.get_Range(string.Concat("C", (LnZag + 6).ToString()), string.Concat("I", Row.ToString()));
                _cells.Borders[XlBordersIndex.xlEdgeTop].Weight = XlBorderWeight.xlMedium;
                _cells.Borders[XlBordersIndex.xlEdgeRight].Weight = XlBorderWeight.xlMedium;
                _cells.Borders[XlBordersIndex.xlEdgeBottom].Weight = XlBorderWeight.xlMedium;
                _cells.Borders[XlBordersIndex.xlEdgeLeft].Weight = XlBorderWeight.xlMedium;

                // It returns the total row, so the caller can place whatever follows two rows
                // below it.
                return Row;
            }
            #endregion
            #endregion
        }
	}
}
