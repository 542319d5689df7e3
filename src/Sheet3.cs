using System;
using TAWorkbook.Properties;
using Office = Microsoft.Office.Core;
using Excel = Microsoft.Office.Interop.Excel;

namespace TAWorkbook
{
    /// <summary>
    /// Chart of the results: for each multiple choice question, how many students got it right.
    /// </summary>
    public sealed partial class Sheet3
    {
        const int FIRST_ROW = 3;

        private void Sheet3_Startup(object sender, System.EventArgs e)
        {
            Unprotect("");
            System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(Application.LanguageSettings.get_LanguageID(Office.MsoAppLanguageID.msoLanguageIDUI));

            this.Cells[1, 1].Value = Resources.TITLE;
            this.Cells[FIRST_ROW - 1, 1].Value = Resources.S6_QNUM;
            this.Cells[FIRST_ROW - 1, 2].Value = Resources.S6_CORRECT;

            Globals.Sheet3.Name = Resources.TAB_S3;
        }

        // The question numbers and their counts, from the header row 2 to the last question.
        internal Excel.Range DataRange()
        {
            return this.Range["A" + (FIRST_ROW - 1), "B" + (FIRST_ROW + Globals.ThisWorkbook.test_data.NumMCQuestions - 1)];
        }

        internal void SetChart()
        {
            Unprotect("");
            TestData test_data = Globals.ThisWorkbook.test_data;
            int n = test_data.NumMCQuestions;

            for (int row = FIRST_ROW; this.Cells[row, 1].Value != null; row++)
                this.Range["A" + row, "B" + row].Value = null;
            object[,] data = new object[n, 2];
            for (int q = 0; q < n; q++)
            {
                data[q, 0] = q + 1;
                data[q, 1] = test_data.MCHistogram[q];
            }
            Util.copyRange(data, this, 1, FIRST_ROW);

            // A second build replaces the chart.
            Util.addChart(this, "chart3", this.Range["D2:L20"], this.Range["B" + FIRST_ROW + ":B" + (FIRST_ROW + n - 1)],
                Excel.XlChartType.xlColumnClustered, Resources.S6_CORRECT);

            Globals.Sheet3.Visible = Excel.XlSheetVisibility.xlSheetVisible;
        }

        public void clearPrintArea()
        {
            Globals.Sheet3.PageSetup.PrintArea = "";
            Globals.Sheet3.DisplayPageBreaks = false;
        }

        #region VSTO Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InternalStartup()
        {
            this.Startup += new System.EventHandler(Sheet3_Startup);
        }

        #endregion
    }
}
