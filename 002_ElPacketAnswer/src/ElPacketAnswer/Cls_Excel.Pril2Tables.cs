using System;
using Excel = Microsoft.Office.Interop.Excel;
using System.Windows.Forms;
using System.Drawing;

namespace ElPacketAnswer
{
    public partial class Cls_Excel
    {  

        public partial class Collection_Pril2
        {
            /// <summary>
            /// Разделы лимитов бюд расходов
            /// </summary>
            /// <param name="_cells"></param>
            /// <param name="_worksheet"></param>
            /// <returns></returns>
            private int Print_Table_RZD_01(Excel.Range _cells, Excel.Worksheet _worksheet)
            {
                //  Заголовок таблицы ЗАГ1
                int ZAG1 = 30;
                // ZAG1 is both the title row and the base offset for every header row. With 30 the
                // title is on row 30, row 31 stays blank, captions fill rows 32 to 37 and the
                // column numbers sit on row 38.
                _cells = _worksheet.get_Range("A" + ZAG1, "J" + ZAG1);
                _cells.HorizontalAlignment = Excel.XlHAlign.xlHAlignCenter; //выравнивание по центру 
                // The row is merged before the text is written, so the title fills the whole A:J
                // width and is centred across it.
                _cells.Merge(Type.Missing);
                _cells.Value2 = "Раздел I. БЮДЖЕТНЫЕ АССИГНОВАНИЯ ПО РАСХОДАМ  ФЕДЕРАЛЬНОГО БЮДЖЕТА";
                _cells.Font.Name = "Times New Roman";
                _cells.Font.Size = 11;
                _cells.Font.Bold = true;


                // Column A has a single caption on the top header row and its number on the last
                // one. Rows ZAG1 + 3 to ZAG1 + 7 stay empty and are later boxed together, so the
                // column reads as one tall cell.
                _cells = _worksheet.get_Range("A" + (ZAG1 + 2), "A" + (ZAG1 + 2));
                _cells.Value2 = "Наименование показателя";

                _cells = _worksheet.get_Range("A" + (ZAG1 + 8), "A" + (ZAG1 + 8));
                _cells.Value2 = "1";

                // The code group heading spans B:G on the top header row; the individual code
                // columns below it start one row lower.
                _cells = _worksheet.get_Range("B" + (ZAG1 + 2), "G" + (ZAG1 + 2));
                _cells.Merge(Type.Missing);
                _cells.Value2 = "Код по бюджетной классификации";

                // The column B caption is split one word per row over rows ZAG1 + 3 to ZAG1 + 7
                // instead of relying on text wrap. No horizontal borders are drawn inside that
                // block, so the words read as one caption.
                _cells = _worksheet.get_Range("B" + (ZAG1 + 3), "B" + (ZAG1 + 3));
                _cells.Value2 = "главного";

                _cells = _worksheet.get_Range("B" + (ZAG1 + 4), "B" + (ZAG1 + 4));
                _cells.Value2 = "распорядителя";

                _cells = _worksheet.get_Range("B" + (ZAG1 + 5), "B" + (ZAG1 + 5));
                _cells.Value2 = "средств";

                _cells = _worksheet.get_Range("B" + (ZAG1 + 6), "B" + (ZAG1 + 6));
                _cells.Value2 = "федерального";

                _cells = _worksheet.get_Range("B" + (ZAG1 + 7), "B" + (ZAG1 + 7));
                _cells.Value2 = "бюджета";

                _cells = _worksheet.get_Range("B" + (ZAG1 + 8), "B" + (ZAG1 + 8));
                _cells.Value2 = "2";


                _cells = _worksheet.get_Range("C" + (ZAG1 + 3), "C" + (ZAG1 + 3));
                _cells.Value2 = "раздела";

                _cells = _worksheet.get_Range("C" + (ZAG1 + 8), "C" + (ZAG1 + 8));
                _cells.Value2 = "3";

                _cells = _worksheet.get_Range("D" + (ZAG1 + 3), "D" + (ZAG1 + 3));
                _cells.Value2 = "подраздела";

                _cells = _worksheet.get_Range("D" + (ZAG1 + 8), "D" + (ZAG1 + 8));
                _cells.Value2 = "4";

                _cells = _worksheet.get_Range("E" + (ZAG1 + 3), "E" + (ZAG1 + 3));
                _cells.Value2 = "целевой";

                _cells = _worksheet.get_Range("E" + (ZAG1 + 4), "E" + (ZAG1 + 4));
                _cells.Value2 = "статьи";

                _cells = _worksheet.get_Range("E" + (ZAG1 + 8), "E" + (ZAG1 + 8));
                _cells.Value2 = "5";

                // In Section I, columns F and G are merged on every header row from ZAG1 + 3 to
                // ZAG1 + 8, so the kind-of-expense code takes the width of two grid columns.
                // Print_Values_RZD_01 merges F:G on each data row to match, and G never gets a
                // caption of its own here.
                _cells = _worksheet.get_Range("F" + (ZAG1 + 3), "G" + (ZAG1 + 3));
                _cells.Merge(Type.Missing);
                _cells.Value2 = "вида";

                _cells = _worksheet.get_Range("F" + (ZAG1 + 4), "G" + (ZAG1 + 4));
                _cells.Merge(Type.Missing);
                _cells.Value2 = "расходов";

                // Rows ZAG1 + 5 to ZAG1 + 7 hold no text but are merged too, so F:G stays one cell
                // on every row of the header block.
                for (int i = 5; i <= 7; i++)
                {
                    _cells = _worksheet.get_Range("F" + (ZAG1 + i), "G" + (ZAG1 + i));
                    _cells.Merge(Type.Missing);
                }
                _cells = _worksheet.get_Range("F" + (ZAG1 + 8), "G" + (ZAG1 + 8));
                _cells.Merge(Type.Missing);
                _cells.Value2 = "6";



                // Columns H to J hold one year each under a shared heading. The captions
                // concatenate YEAR, NEXT_YEAR and AFTER_NEXT_YEAR into the text, so whatever those
                // members hold appears as written.
                _cells = _worksheet.get_Range("H" + (ZAG1 + 2), "J" + (ZAG1 + 2));
                _cells.Merge(Type.Missing);
                _cells.Value2 = "Сумма на год";

                _cells = _worksheet.get_Range("H" + (ZAG1 + 3), "H" + (ZAG1 + 3));
                _cells.Value2 = "на " + YEAR + " год";

                _cells = _worksheet.get_Range("H" + (ZAG1 + 4), "H" + (ZAG1 + 4));
                _cells.Value2 = "(+/-)";

                _cells = _worksheet.get_Range("H" + (ZAG1 + 8), "H" + (ZAG1 + 8));
                // Column numbers run 1 to 9 because F:G counts as one column (6), leaving 7, 8 and
                // 9 for the three sums.
                _cells.Value2 = "7";

                _cells = _worksheet.get_Range("I" + (ZAG1 + 3), "I" + (ZAG1 + 3));
                _cells.Value2 = "на " + NEXT_YEAR + " год";

                _cells = _worksheet.get_Range("I" + (ZAG1 + 4), "I" + (ZAG1 + 4));
                _cells.Value2 = "(+/-)";

                _cells = _worksheet.get_Range("I" + (ZAG1 + 8), "I" + (ZAG1 + 8));
                _cells.Value2 = "8";

                _cells = _worksheet.get_Range("J" + (ZAG1 + 3), "J" + (ZAG1 + 3));
                _cells.Value2 = "на " + AFTER_NEXT_YEAR + " год";

                _cells = _worksheet.get_Range("J" + (ZAG1 + 4), "J" + (ZAG1 + 4));
                _cells.Value2 = "(+/-)";

                _cells = _worksheet.get_Range("J" + (ZAG1 + 8), "J" + (ZAG1 + 8));
                _cells.Value2 = "9";


                // Font and centring are applied once to the whole caption block, ZAG1 + 2 to ZAG1
                // + 8, after all text is in place. The title row is outside this range and keeps
                // its 11-point bold.
                _cells = _worksheet.get_Range("A" + (ZAG1 + 2), "J" + (ZAG1 + 8));
                _cells.Font.Name = "Times New Roman";
                _cells.Font.Size = 10;
                _cells.HorizontalAlignment = Excel.XlHAlign.xlHAlignCenter; //выравнивание по центру 

                //-- левая
                _cells = _worksheet.get_Range("A" + (ZAG1 + 2), "A" + (ZAG1 + 7));                 //(начальная ячейка)
                // Only the outer edges of column A over rows ZAG1 + 2 to ZAG1 + 7 get lines, which
                // boxes the column A caption area as one unit.
                _cells.Borders[Excel.XlBordersIndex.xlEdgeLeft].Weight = Excel.XlBorderWeight.xlThin;   //линии
                _cells.Borders[Excel.XlBordersIndex.xlEdgeTop].Weight = Excel.XlBorderWeight.xlThin;    //верх
                _cells.Borders[Excel.XlBordersIndex.xlEdgeBottom].Weight = Excel.XlBorderWeight.xlThin; //низ
                _cells.Borders[Excel.XlBordersIndex.xlEdgeRight].Weight = Excel.XlBorderWeight.xlThin;   //право



                // The code heading row gets top, bottom and right edges only; its left edge is
                // already drawn as the right edge of the column A box.
                _cells = _worksheet.get_Range("B" + (ZAG1 + 2), "G" + (ZAG1 + 2));

                //- верхняя
                _cells.Borders[Excel.XlBordersIndex.xlEdgeTop].Weight = Excel.XlBorderWeight.xlThin;    //верх

                //-- другая сторона
                _cells.Borders[Excel.XlBordersIndex.xlEdgeBottom].Weight = Excel.XlBorderWeight.xlThin; //низ
                _cells.Borders[Excel.XlBordersIndex.xlEdgeRight].Weight = Excel.XlBorderWeight.xlThin;   //право

                _cells = _worksheet.get_Range("H" + (ZAG1 + 2), "J" + (ZAG1 + 2));

                //- верхняя
                _cells.Borders[Excel.XlBordersIndex.xlEdgeTop].Weight = Excel.XlBorderWeight.xlThin;    //верх

                _cells.Borders[Excel.XlBordersIndex.xlEdgeBottom].Weight = Excel.XlBorderWeight.xlThin; //низ
                _cells.Borders[Excel.XlBordersIndex.xlEdgeRight].Weight = Excel.XlBorderWeight.xlThin;   //право

                //---- общая
                _cells = _worksheet.get_Range("B" + (ZAG1 + 3), "J" + (ZAG1 + 7));

                // Inside vertical lines separate the code and year columns on the stacked-caption
                // rows. No inside horizontal lines are set, so the one-word-per-row captions are
                // not cut apart.
                _cells.Borders[Excel.XlBordersIndex.xlInsideVertical].Weight = Excel.XlBorderWeight.xlThin;//вертикальные
                _cells.Borders[Excel.XlBordersIndex.xlEdgeRight].Weight = Excel.XlBorderWeight.xlThin;   //право
                _cells.Borders[Excel.XlBordersIndex.xlEdgeBottom].Weight = Excel.XlBorderWeight.xlThin; //низ

                // The column-number row is the only header row with a full grid: outer edges plus
                // every vertical divider.
                _cells = _worksheet.get_Range("A" + (ZAG1 + 8), "J" + (ZAG1 + 8));

                _cells.Borders[Excel.XlBordersIndex.xlEdgeLeft].Weight = Excel.XlBorderWeight.xlThin;   //лево

                _cells.Borders[Excel.XlBordersIndex.xlInsideVertical].Weight = Excel.XlBorderWeight.xlThin;//вертикальные
                _cells.Borders[Excel.XlBordersIndex.xlEdgeRight].Weight = Excel.XlBorderWeight.xlThin;   //право
                _cells.Borders[Excel.XlBordersIndex.xlEdgeBottom].Weight = Excel.XlBorderWeight.xlThin; //низ


                // Always 30. The caller passes this as LnZag to Print_Values_RZD_01, whose first
                // data row is then 39.
                return ZAG1;
            }


            /// <summary>
            /// Разделы лимитов бюдж обязательств
            /// </summary>
            /// <param name="LnZag"></param>
            /// <param name="LnValue"></param>
            /// <param name="_cells"></param>
            /// <param name="_worksheet"></param>
            /// <returns></returns>
            private int Print_Table_RZD_02(int LnZag, int LnValue, Excel.Range _cells, Excel.Worksheet _worksheet)
            {
                // Подзаголов таблицы ПЗ
                if (LnZag == 0) LnZag = 30; else LnZag = LnValue + 2;

                //  Следующая строка
                LnValue = LnZag + 9;

                //  Заголовок таблицы ЗАГ2
                _cells = _worksheet.get_Range("A" + LnZag, "J" + LnZag);
                // LnZag 0 means this section comes first and takes row 30. Otherwise the title
                // goes two rows below LnValue, the last row of the previous section. For example,
                // the Итого row 43 returned by Print_Values_RZD_01 gives title 45, captions 47 to
                // 52, column numbers on 53 and data from 54.
                _cells.HorizontalAlignment = Excel.XlHAlign.xlHAlignCenter; //выравнивание по центру 
                _cells.Merge(Type.Missing);
                _cells.Value2 = "Раздел II.   ЛИМИТЫ БЮДЖЕТНЫХ ОБЯЗАТЕЛЬСТВ";
                _cells.Font.Name = "Times New Roman";
                _cells.Font.Size = 11;
                _cells.Font.Bold = true;



                _cells = _worksheet.get_Range("A" + (LnZag + 2), "A" + (LnZag + 2));
                _cells.Value2 = "Наименование показателя";

                _cells = _worksheet.get_Range("A" + (LnZag + 8), "A" + (LnZag + 8));
                _cells.Value2 = "1";

                _cells = _worksheet.get_Range("B" + (LnZag + 2), "G" + (LnZag + 2));
                _cells.Merge(Type.Missing);
                _cells.Value2 = "Код по бюджетной классификации";

                _cells = _worksheet.get_Range("B" + (LnZag + 3), "B" + (LnZag + 3));
                _cells.Value2 = "главного";

                _cells = _worksheet.get_Range("B" + (LnZag + 4), "B" + (LnZag + 4));
                _cells.Value2 = "распорядителя";

                _cells = _worksheet.get_Range("B" + (LnZag + 5), "B" + (LnZag + 5));
                _cells.Value2 = "средств";

                _cells = _worksheet.get_Range("B" + (LnZag + 6), "B" + (LnZag + 6));
                _cells.Value2 = "федерального";

                _cells = _worksheet.get_Range("B" + (LnZag + 7), "B" + (LnZag + 7));
                _cells.Value2 = "бюджета";

                _cells = _worksheet.get_Range("B" + (LnZag + 8), "B" + (LnZag + 8));
                _cells.Value2 = "2";


                _cells = _worksheet.get_Range("C" + (LnZag + 3), "C" + (LnZag + 3));
                _cells.Value2 = "раздела";

                _cells = _worksheet.get_Range("C" + (LnZag + 8), "C" + (LnZag + 8));
                _cells.Value2 = "3";

                _cells = _worksheet.get_Range("D" + (LnZag + 3), "D" + (LnZag + 3));
                _cells.Value2 = "подраздела";

                _cells = _worksheet.get_Range("D" + (LnZag + 8), "D" + (LnZag + 8));
                _cells.Value2 = "4";

                _cells = _worksheet.get_Range("E" + (LnZag + 3), "E" + (LnZag + 3));
                _cells.Value2 = "целевой";

                _cells = _worksheet.get_Range("E" + (LnZag + 4), "E" + (LnZag + 4));
                _cells.Value2 = "статьи";

                _cells = _worksheet.get_Range("E" + (LnZag + 8), "E" + (LnZag + 8));
                _cells.Value2 = "5";

                // Unlike Section I, F is not merged with G here, so the kind-of-expense caption
                // stays in column F alone.
                _cells = _worksheet.get_Range("F" + (LnZag + 3), "F" + (LnZag + 3));
                _cells.Merge(Type.Missing);
                _cells.Value2 = "вида";

                _cells = _worksheet.get_Range("F" + (LnZag + 4), "F" + (LnZag + 4));
                _cells.Merge(Type.Missing);
                _cells.Value2 = "расходов";

                _cells = _worksheet.get_Range("F" + (LnZag + 8), "F" + (LnZag + 8));
                _cells.Value2 = "6";



                // Column G carries its own code caption in Section II, split one word or word part
                // per row down to LnZag + 7. This shifts the sum columns' numbers to 8, 9 and 10.
                _cells = _worksheet.get_Range("G" + (LnZag + 3), "G" + (LnZag + 3));
                _cells.Value2 = "операции";

                _cells = _worksheet.get_Range("G" + (LnZag + 4), "G" + (LnZag + 4));
                _cells.Value2 = "сектора";

                _cells = _worksheet.get_Range("G" + (LnZag + 5), "G" + (LnZag + 5));
                _cells.Value2 = "государст-";

                _cells = _worksheet.get_Range("G" + (LnZag + 6), "G" + (LnZag + 6));
                _cells.Value2 = "венного";

                _cells = _worksheet.get_Range("G" + (LnZag + 7), "G" + (LnZag + 7));
                _cells.Value2 = "управления";

                _cells = _worksheet.get_Range("G" + (LnZag + 8), "G" + (LnZag + 8));
                _cells.Value2 = "7";



                _cells = _worksheet.get_Range("H" + (LnZag + 2), "J" + (LnZag + 2));
                _cells.Merge(Type.Missing);
                _cells.Value2 = "Сумма на год";

                _cells = _worksheet.get_Range("H" + (LnZag + 3), "H" + (LnZag + 3));
                _cells.Value2 = "на " + YEAR + " год";

                _cells = _worksheet.get_Range("H" + (LnZag + 4), "H" + (LnZag + 4));
                _cells.Value2 = "(+/-)";

                _cells = _worksheet.get_Range("H" + (LnZag + 8), "H" + (LnZag + 8));
                _cells.Value2 = "8";

                _cells = _worksheet.get_Range("I" + (LnZag + 3), "I" + (LnZag + 3));
                _cells.Value2 = "на " + NEXT_YEAR + " год";

                _cells = _worksheet.get_Range("I" + (LnZag + 4), "I" + (LnZag + 4));
                _cells.Value2 = "(+/-)";

                _cells = _worksheet.get_Range("I" + (LnZag + 8), "I" + (LnZag + 8));
                _cells.Value2 = "9";

                _cells = _worksheet.get_Range("J" + (LnZag + 3), "J" + (LnZag + 3));
                _cells.Value2 = "на " + AFTER_NEXT_YEAR + " год";

                _cells = _worksheet.get_Range("J" + (LnZag + 4), "J" + (LnZag + 4));
                _cells.Value2 = "(+/-)";

                _cells = _worksheet.get_Range("J" + (LnZag + 8), "J" + (LnZag + 8));
                _cells.Value2 = "10";


                // Font and centring cover the caption block only; the title row keeps its own
                // 11-point bold.
                _cells = _worksheet.get_Range("A" + (LnZag + 2), "J" + (LnZag + 8));
                _cells.Font.Name = "Times New Roman";
                _cells.Font.Size = 10;
                _cells.HorizontalAlignment = Excel.XlHAlign.xlHAlignCenter; //выравнивание по центру 

                //-- левая
                _cells = _worksheet.get_Range("A" + (LnZag + 2), "A" + (LnZag + 7));                 //(начальная ячейка)
                _cells.Borders[Excel.XlBordersIndex.xlEdgeLeft].Weight = Excel.XlBorderWeight.xlThin;   //линии
                _cells.Borders[Excel.XlBordersIndex.xlEdgeTop].Weight = Excel.XlBorderWeight.xlThin;    //верх
                _cells.Borders[Excel.XlBordersIndex.xlEdgeBottom].Weight = Excel.XlBorderWeight.xlThin; //низ
                _cells.Borders[Excel.XlBordersIndex.xlEdgeRight].Weight = Excel.XlBorderWeight.xlThin;   //право



                _cells = _worksheet.get_Range("B" + (LnZag + 2), "G" + (LnZag + 2));

                //- верхняя
                _cells.Borders[Excel.XlBordersIndex.xlEdgeTop].Weight = Excel.XlBorderWeight.xlThin;    //верх

                //-- другая сторона
                _cells.Borders[Excel.XlBordersIndex.xlEdgeBottom].Weight = Excel.XlBorderWeight.xlThin; //низ
                _cells.Borders[Excel.XlBordersIndex.xlEdgeRight].Weight = Excel.XlBorderWeight.xlThin;   //право

                _cells = _worksheet.get_Range("H" + (LnZag + 2), "J" + (LnZag + 2));

                //- верхняя
                _cells.Borders[Excel.XlBordersIndex.xlEdgeTop].Weight = Excel.XlBorderWeight.xlThin;    //верх

                _cells.Borders[Excel.XlBordersIndex.xlEdgeBottom].Weight = Excel.XlBorderWeight.xlThin; //низ
                _cells.Borders[Excel.XlBordersIndex.xlEdgeRight].Weight = Excel.XlBorderWeight.xlThin;   //право

                //---- общая
                _cells = _worksheet.get_Range("B" + (LnZag + 3), "J" + (LnZag + 7));

                // Here the inside verticals also split F from G, because the two columns are not
                // merged in this section.
                _cells.Borders[Excel.XlBordersIndex.xlInsideVertical].Weight = Excel.XlBorderWeight.xlThin;//вертикальные
                _cells.Borders[Excel.XlBordersIndex.xlEdgeRight].Weight = Excel.XlBorderWeight.xlThin;   //право
                _cells.Borders[Excel.XlBordersIndex.xlEdgeBottom].Weight = Excel.XlBorderWeight.xlThin; //низ

                _cells = _worksheet.get_Range("A" + (LnZag + 8), "J" + (LnZag + 8));

                _cells.Borders[Excel.XlBordersIndex.xlEdgeLeft].Weight = Excel.XlBorderWeight.xlThin;   //лево
                _cells.Borders[Excel.XlBordersIndex.xlInsideVertical].Weight = Excel.XlBorderWeight.xlThin;//вертикальные
                _cells.Borders[Excel.XlBordersIndex.xlEdgeRight].Weight = Excel.XlBorderWeight.xlThin;   //право
                _cells.Borders[Excel.XlBordersIndex.xlEdgeBottom].Weight = Excel.XlBorderWeight.xlThin; //низ


                // Returns the title row; Print_Values_RZD_02 starts its data at LnZag + 9, right
                // below the number row.
                return LnZag;
            }

        }
    }
}
