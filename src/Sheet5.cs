using System;
using System.Windows.Forms;
using System.Collections.Generic;
using Microsoft.Office.Tools.Excel;
using Excel = Microsoft.Office.Interop.Excel;
using Office = Microsoft.Office.Core;

namespace TAWorkbook
{
    public partial class Sheet5
    {
        private void Sheet5_Startup(object sender, System.EventArgs e)
        {
            //Sheet is protected to prevent inadvertent edits, but not password protected to enable printing
            this.Unprotect("");

            //Override auto-generated calls that set Sheet5 UI culture at startup
            System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(Application.LanguageSettings.get_LanguageID(Office.MsoAppLanguageID.msoLanguageIDUI));

            //Update all the text labels based on UI culture
            Cells[1, 2].Value = Properties.Resources.TITLE;
            Cells[3, 4].Value = Properties.Resources.S3_SCORES;
            Cells[5, 3].Value = Properties.Resources.S5_ID;
            Cells[5, 4].Value = Properties.Resources.S5_Name;
            Cells[5, 5].Value = Properties.Resources.S5_POINTS;
            Cells[5, 6].Value = Properties.Resources.S5_PERCENT;
            Cells[5, 7].Value = Properties.Resources.S5_PERCENTILE;

            Globals.Sheet5.Name = Properties.Resources.TAB_S5;

            //Protect if visible
            if (Globals.Sheet5.Visible == Excel.XlSheetVisibility.xlSheetVisible)
            {
                Protect("", AllowFormattingCells: true, AllowFormattingColumns: true, AllowFormattingRows: true, AllowSorting: true);
            }

            
        }
        #region VSTO Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InternalStartup()
        {
            this.Startup += new System.EventHandler(Sheet5_Startup);
        }
        #endregion

        public void setPrintArea()
        {
            // With 4 students, lastRow is 9 and the print area is C4:G10.
            int lastRow = Globals.ThisWorkbook.test_data.NumStudents  + 6 - 1;
            Globals.Sheet5.PageSetup.PrintArea = "C4:G" + (lastRow + 1);
        }

        public void clearPrintArea()
        {
            Globals.Sheet5.PageSetup.PrintArea = "";
            Globals.Sheet5.DisplayPageBreaks = false;
        }
        #region scores
        internal void SetScores()
        {
            //Initialize sheet by removing protection
            this.Unprotect("");
            TestData test = Globals.ThisWorkbook.test_data;
            // The five columns line up with ID, name, points, percent and percentile in C through
            // G.
            object[,] results = new object[test.NumStudents, 5];
            //Sort in descending orders of points scored
            List<KeyValuePair<float, int>> ranking = new List<KeyValuePair<float, int>>();
            for(int i = 0; i < test.NumStudents; i++)
            {
                Student student = test.GetStudent(i);
                ranking.Add(
                    new KeyValuePair<float, int>(
                    student.percentage, i));
            }
            // Comparing the second key to the first gives descending order, highest percentage
            // first.
            ranking.Sort((kvp1, kvp2) => kvp2.Key.CompareTo(kvp1.Key));
            //To enable easy comparison, all computations are done on percentages
            //Using percentages results in an perfectly fair rank even when total points possible is changed later
            //Calculate percentile of each student as well as total points
            int numNotGreater = 0;            
            int numEqual = 1;
            for (int i = 0; i < ranking.Count; ++i)
            {
                numEqual = 1;
                Student student = test.GetStudent(ranking[i].Value);
                // The last entry has no one below it, so its count is always 0.
                if (i != ranking.Count - 1)
                {
                    numNotGreater = test.NumStudents - (i + 1);
                    // Sorting is descending, so equal percentages sit next to each other; each tie
                    // found is taken off the count of students scoring strictly lower. Example:
                    // for 90, 80, 80, 70 the first 80 gets 4-2-1 = 1, and the second 80 also gets
                    // 4-3 = 1, so tied students share a percentile.
                    while (student.percentage == ranking[i + numEqual].Key)
                    {
                        numNotGreater--;
                        numEqual++;
                        // Stop once the tie run reaches the end of the list, so the index never
                        // goes past the last entry.
                        if (i + numEqual == ranking.Count) break;
                    }
                }
                else
                    numNotGreater = 0;
                // Percentile is a fraction from 0 to 1, not times 100. For the example above, the
                // 80s get 1/4 = 0.25.
                student.percentile = (float)numNotGreater / ranking.Count;
                results[i, 0] = student.studentId;
                results[i, 1] = student.studentName;
                results[i, 2] = student.points;
                results[i, 3] = student.percentage;
                results[i, 4] = student.percentile;
            }
            // The data starts at C6. The end column is index 5+2 = 7 (G) and the end row is
            // NumStudents+5, so 4 students fill C6:G9.
            Range["C6", Util.Idx2Col(results.GetLength(1) + 2) + (results.GetLength(0) + 5)].Value = results;

            //After score calculation show sheet
            Globals.Sheet5.Visible = Excel.XlSheetVisibility.xlSheetVisible;
            // Only sorting is allowed this time, unlike at startup, where formatting is allowed
            // too.
            Protect("", AllowSorting: true);
        }

        #endregion

    }
}
