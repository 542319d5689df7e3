using System;
using TAWorkbook.Properties;
using Office = Microsoft.Office.Core;
using Excel = Microsoft.Office.Interop.Excel;

namespace TAWorkbook
{
    /// <summary>
    /// Printable copy of the charts of Sheet4 and Sheet3 with their data; shown only while the
    /// reports print.
    /// </summary>
    public sealed partial class Sheet9
    {
        const int GRADES_ROW = 3;
        const int QUESTIONS_ROW = 25;

        private void Sheet9_Startup(object sender, System.EventArgs e)
        {
            Unprotect("");
            System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(Application.LanguageSettings.get_LanguageID(Office.MsoAppLanguageID.msoLanguageIDUI));

            this.Cells[1, 1].Value = Resources.TITLE;

            Globals.Sheet9.Name = Resources.TAB_S9;
        }

        internal void setChartPrints()
        {
            Unprotect("");
            for (int row = QUESTIONS_ROW; this.Cells[row, 1].Value != null; row++)
                this.Range["A" + row, "B" + row].Value = null;

            // Sheet4's grade table (up to 20 custom grades) with its chart of the selected
            // scheme's grades; Sheet4's header row 6 lands on GRADES_ROW.
            Util.copyRange(Globals.Sheet4.Range["A6:D26"], this, 1, GRADES_ROW);
            int lastGrade = GRADES_ROW + Globals.Sheet4.LastGradeRow() - 6;
            Util.addChart(this, "chart9grades", this.Range["F3:L22"],
                Application.Union(this.Range["A4:A" + lastGrade], this.Range["D4:D" + lastGrade]),
                Globals.Sheet4.ChartType.SelectedIndex == 0 ? Excel.XlChartType.xl3DColumnClustered : Excel.XlChartType.xl3DPie,
                Resources.HISTOGRAM);

            // Sheet3's questions with how many got each right, with its chart.
            Excel.Range questions = Globals.Sheet3.DataRange();
            Util.copyRange(questions, this, 1, QUESTIONS_ROW);
            Util.addChart(this, "chart9questions", this.Range["D" + QUESTIONS_ROW + ":L" + (QUESTIONS_ROW + 19)],
                this.Range["B" + (QUESTIONS_ROW + 1), "B" + (QUESTIONS_ROW + questions.Rows.Count - 1)],
                Excel.XlChartType.xlColumnClustered, Resources.S6_CORRECT);
        }

        #region VSTO Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InternalStartup()
        {
            this.Startup += new System.EventHandler(Sheet9_Startup);
        }

        #endregion
    }
}
