/*
 * Builds a table of answer frequencies. For each multiple choice question it shows how many
 * students chose each letter, how many left the question blank, and the key answer. The number of
 * letters comes from the NumChoices named cell on Sheet1, and the answers come from the workbook's
 * shared test_data. SetAnswerStats rebuilds the whole table on every call, and setPrintArea covers
 * it using that same choice count.
 */
using System;
using TAWorkbook.Properties;
using Office = Microsoft.Office.Core;
using Excel = Microsoft.Office.Interop.Excel;

namespace TAWorkbook
{
    /// <summary>
    /// Answer statistics: for each multiple choice question, how many students chose each choice,
    /// how many left it blank, and the correct answer.
    /// </summary>
    public sealed partial class Sheet7
    {
        const int HEADER_ROW = 5;

        private void Sheet7_Startup(object sender, System.EventArgs e)
        {
            Unprotect("");
            System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(Application.LanguageSettings.get_LanguageID(Office.MsoAppLanguageID.msoLanguageIDUI));

            this.Cells[1, 1].Value = Resources.TITLE;
            this.Cells[3, 1].Value = Resources.S7_ANS_FREQ;

            Globals.Sheet7.Name = Resources.TAB_S7;
        }

        private int numChoices()
        {
            // Reads the NumChoices named range on Sheet1; an empty cell converts to 0 choices.
            return Convert.ToInt32(Globals.Sheet1.Range["NumChoices"].Value);
        }

        internal void SetAnswerStats()
        {
            Unprotect("");
            TestData test_data = Globals.ThisWorkbook.test_data;
            int n = test_data.NumMCQuestions;
            int choices = numChoices();

            // Clears earlier rows from the header down until column A is empty.
            for (int row = HEADER_ROW; this.Cells[row, 1].Value != null; row++)
                this.Range["A" + row, "ZZ" + row].Value = null;

            // One header row plus one row per question. The columns are the question number, one
            // per letter, blank and correct: with 4 choices, 7 columns.
            object[,] stats = new object[n + 1, choices + 3];
            stats[0, 0] = Resources.S6_QNUM;
            for (int c = 0; c < choices; c++)
                stats[0, c + 1] = ((char)('A' + c)).ToString();
            stats[0, choices + 1] = Resources.S7_EMPTY;
            stats[0, choices + 2] = Resources.S7_CORRECT;
            for (int q = 0; q < n; q++)
            {
                // The last slot, at index choices, counts blank answers.
                int[] counts = new int[choices + 1];
                for (int i = 0; i < test_data.NumStudents; i++)
                {
                    string[] answers = test_data.GetStudent(i).answer;
                    if (answers == null)
                        continue;
                    // After trimming, an answer counts only if it is empty or a single letter
                    // within range. With 4 choices, "E", "a" or "AB" land in no column.
                    string answer = answers[q].Trim();
                    if (answer.Length == 0)
                        counts[choices]++;
                    else if (answer.Length == 1 && answer[0] >= 'A' && answer[0] < 'A' + choices)
                        counts[answer[0] - 'A']++;
                }
                stats[q + 1, 0] = q + 1;
                for (int c = 0; c <= choices; c++)
                    stats[q + 1, c + 1] = counts[c];
                // The key is read directly by question index.
                stats[q + 1, choices + 2] = test_data.AnswerKey[q];
            }
            Util.copyRange(stats, this, 1, HEADER_ROW);

            Globals.Sheet7.Visible = Excel.XlSheetVisibility.xlSheetVisible;
        }

        public void setPrintArea()
        {
            // Example: 4 choices and 20 questions give column 7 and row 25, from the A3 label
            // through the last question's row.
            Globals.Sheet7.PageSetup.PrintArea = "A3:" + Util.Idx2Col(numChoices() + 3) + (HEADER_ROW + Globals.ThisWorkbook.test_data.NumMCQuestions);
        }

        public void clearPrintArea()
        {
            Globals.Sheet7.PageSetup.PrintArea = "";
            Globals.Sheet7.DisplayPageBreaks = false;
        }

        #region VSTO Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InternalStartup()
        {
            this.Startup += new System.EventHandler(Sheet7_Startup);
        }

        #endregion
    }
}
