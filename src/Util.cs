/*
 * Helpers for writing into Excel sheets. Idx2Col turns a 1-based column number into A1 letters,
 * and both copyRange overloads use it to address a destination block the same size as the source
 * and write every value in one call. addChart rebuilds a named chart control with a title and no
 * legend.
 */
using System;
using System.Runtime;
using Microsoft.Office.Tools;
using Microsoft.Office.Tools.Excel;
using Microsoft.Office.Core;
using Excel = Microsoft.Office.Interop.Excel;

namespace TAWorkbook
{
    class Util
    {
        // Using the A1 style indexes
        // Use 1-based indices
        internal static string Idx2Col(int idx) {
            string col = string.Empty;
            // Works as bijective base 26: subtracting 1 before the modulo maps 1..26 to A..Z with
            // no zero digit. For 28, mod 1 gives "B" and idx becomes 1, then mod 0 gives "A", so
            // the result is "AB". An index of 0 or less gives an empty string.
            while (idx > 0) {
                int mod = (idx - 1) % 26;
                col = Convert.ToChar(65 + mod) + col;
                idx = (idx - mod) / 26;
            }

            return col;
        }
        

        // Copy 2D object array to a WorkSheet
        internal static void copyRange( object[,] src, WorksheetBase dest, 
                                        int topLeftColIdx, int topLeftRowIdx)
        {
            // Dimension 0 is rows and dimension 1 is columns; a 3x2 array placed at column 2, row
            // 5 fills B5:C7, exactly the array's shape, so set_Value maps it cell for cell.
            int nrows = src.GetLength(0);
            int ncols = src.GetLength(1);
            int bottomRight_row = topLeftRowIdx + nrows - 1;
            int bottomRight_col = topLeftColIdx + ncols - 1;

            string topLeft = Util.Idx2Col(topLeftColIdx) + topLeftRowIdx;
            string bottomRight = Util.Idx2Col(bottomRight_col) + bottomRight_row;
            Excel.Range range = dest.Range[topLeft, bottomRight];
            range.set_Value(Excel.XlRangeValueDataType.xlRangeValueDefault, src);
        }

        // Copy worksheet range
        internal static void copyRange( Excel.Range src, WorksheetBase dest,
                                        int topLeftColIdx, int topLeftRowIdx)
        {
            int nrows = src.Rows.Count;
            int ncols = src.Columns.Count;
            int bottomRight_row = topLeftRowIdx + nrows - 1;
            int bottomRight_col = topLeftColIdx + ncols - 1;

            string topLeft = Util.Idx2Col(topLeftColIdx) + topLeftRowIdx;
            string bottomRight = Util.Idx2Col(bottomRight_col) + bottomRight_row;
            Excel.Range range = dest.Range[topLeft, bottomRight];
            range.set_Value(Excel.XlRangeValueDataType.xlRangeValueDefault, src.Value);
        }

        // Adds a titled chart without legend to a sheet, in place of an earlier one of that name.
        internal static void addChart(WorksheetBase sheet, string name, Excel.Range location, Excel.Range source,
                                      Excel.XlChartType type, string title)
        {
            // Removing the old control first lets the chart be rebuilt under the same name on each
            // call; SetSourceData then takes each column of the source as a series.
            if (sheet.Controls.Contains(name))
            {
                sheet.Controls.Remove(name);
            }
            Chart chart = sheet.Controls.AddChart(location, name);
            chart.SetSourceData(source, Excel.XlRowCol.xlColumns);
            chart.ChartType = type;
            chart.HasLegend = false;
            chart.HasTitle = true;
            chart.ChartTitle.Text = title;
        }
    }
}
