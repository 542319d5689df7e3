/*
 * Builds the localized statistics sheet and fills it from the workbook's test data. On Startup,
 * wired up in InternalStartup, it writes resource labels into fixed cells, renames the tab, and
 * protects the sheet again only if it is visible. SetStatistics computes the minimum, maximum,
 * mean and median of the students' points. It then lists the ten MC questions with the fewest
 * correct answers and the ten with the most, and ranks essay questions by the fraction of points
 * earned, before showing and protecting the sheet. The print-area helpers and clearCells work on
 * fixed cell ranges.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.Office.Core;
using Microsoft.Office.Tools.Excel;
using Excel = Microsoft.Office.Interop.Excel;

using TAWorkbook.Properties;


namespace TAWorkbook
{
    public sealed partial class Sheet6
    {
        // The essay table ends at row 31.
        const int PRINT_AREA_END_ROW = 31;

        /// <summary>
        /// Runs on the Startup event, so the labels are rewritten on every load and follow the
        /// Office UI language that is set just below.
        /// </summary>
        private void Sheet6_Startup(object sender, EventArgs e)
        {
            // Protection must be lifted with the empty password before any cell writes below can
            // succeed.
            Unprotect("");

            // Change UI cultrue
            System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(Application.LanguageSettings.get_LanguageID(Microsoft.Office.Core.MsoAppLanguageID.msoLanguageIDUI));

            // Summary Table
            this.Cells[1, 4].Value = Resources.TITLE;
            // These label positions match the layout SetStatistics fills: values in column C, rows
            // 6–9; MC tables in F–G and J–K from row 8; essay tables from row 22.
            this.Cells[3, 6].Value = Resources.S6_STATS;
            this.Cells[5, 1].Value = Resources.S6_TESTSTATS;
            this.Cells[5, 5].Value = Resources.S6_TENMC;
            this.Cells[6, 1].Value = Resources.S6_LOW;
            this.Cells[6, 5].Value = Resources.S6_HARD;
            this.Cells[6, 9].Value = Resources.S6_EASY;
            this.Cells[7, 1].Value = Resources.S6_HIGH;
            this.Cells[7, 5].Value = Resources.S6_QNUM;
            this.Cells[7, 7].Value = Resources.S6_CORRECT;
            this.Cells[7, 9].Value = Resources.S6_QNUM;
            this.Cells[7, 11].Value = Resources.S6_CORRECT;
            this.Cells[8, 1].Value = Resources.S6_AVG;
            this.Cells[9, 1].Value = Resources.S6_MED;
            this.Cells[19, 1].Value = Resources.S6_TENESSAY;
            this.Cells[20, 2].Value = Resources.S6_HARD;
            this.Cells[20, 9].Value = Resources.S6_EASY;
            this.Cells[21, 1].Value = Resources.S6_QNUM;
            this.Cells[21, 3].Value = Resources.S6_WEIGHT;
            this.Cells[21, 4].Value = Resources.S6_AVGGRADE;
            this.Cells[21, 5].Value = Resources.S6_AVGPERCENT;
            this.Cells[21, 8].Value = Resources.S6_QNUM;
            this.Cells[21, 10].Value = Resources.S6_WEIGHT;
            this.Cells[21, 11].Value = Resources.S6_AVGGRADE;
            this.Cells[21, 12].Value = Resources.S6_AVGPERCENT;
            // SetEssayStats writes its first row at row 22 from column 2, which overwrites this
            // "no essay" text whenever essays exist.
            this.Cells[22, 2].Value = Resources.S6_NOESSAY;
            // Set the sheet name
            TAWorkbook.Globals.Sheet6.Name = Resources.TAB_S6;

            Globals.Sheet1.Cells[3, 2].Select();
            // A hidden sheet is left unprotected here; SetStatistics protects it when it makes it
            // visible.
            if (Globals.Sheet6.Visible == Excel.XlSheetVisibility.xlSheetVisible)
                Protect("", missing, missing, missing, missing, true, true, true,
                        missing, missing, missing, missing, missing, missing, missing, missing);
        }

        private void InternalStartup()
        {
            Startup += new System.EventHandler(Sheet6_Startup);
        }

        public void setPrintArea()
        {
            // Columns A–L cover both essay tables (the easy table runs from column 9 to 12, which
            // is L), and starting at row 4 leaves out the rows above it.
            Globals.Sheet6.PageSetup.PrintArea = "A4:L" + PRINT_AREA_END_ROW;
        }

        public void clearPrintArea()
        {
            // An empty string removes the print area altogether.
            Globals.Sheet6.PageSetup.PrintArea = "";
            Globals.Sheet6.DisplayPageBreaks = false;
        }

        public void clearCells()
        {
            // Ten passes clear rows 13 through 22 in columns A, B, D and E.
            for (int i = 0; i < 10; i ++)
            {
                this.Cells[13 + i, 1].Value = null;
                this.Cells[13 + i, 2].Value = null;
                this.Cells[13 + i, 4].Value = null;
                this.Cells[13 + i, 5].Value = null;
            }
        }

        //set stats
        internal void SetStatistics()
        {
            // Unprotected for the writes below; Protect at the end restores it.
            Unprotect("");
            TestData test_data = TAWorkbook.Globals.ThisWorkbook.test_data;
            // The extreme starting values make the first student's points replace both min and
            // max.
            float    min       =   float.MaxValue;
            float    max       =   float.MinValue;
            float    avg       =   0.0f;
            List<float> scores =   new List<float>();
            // A single pass gathers the min, max, running sum and the list used for the median.
            for (int i = 0; i < test_data.NumStudents; i++) //every student
            {
                Student student = test_data.GetStudent(i);
                if (student.points < min)                   
                    min = student.points;
                if (student.points > max)
                    max = student.points;
                avg += student.points;
                scores.Add(student.points);
            }
            // Sorting ascending lets the median be read from the middle index or indices.
            scores.Sort();
            float median = 0.0f;
            if (test_data.NumStudents == 0)
            {
                // With no students there are no scores, and every statistic shows 0.
                min = max = 0.0f;
            }
            else if (test_data.NumStudents % 2 == 0)// even number
            {
                // With an even count the median is the mean of the two middle scores, e.g. 4
                // scores average indices 1 and 2.
                median =   (scores[(test_data.NumStudents / 2) - 1]
                         + scores[(test_data.NumStudents / 2)]) / 2.0f;
            }
            else
            {
                // With an odd count the middle index is NumStudents / 2, e.g. 5 scores give index
                // 2.
                median = scores[(test_data.NumStudents / 2)];
            }
            // Averaging divides by the student count, or by 1 when there are no students.
            avg = avg / Math.Max(test_data.NumStudents, 1);

            // The values go in column C, beside the labels in column A rows 6–9.
            Globals.Sheet6.Cells[6, 3].Value = min;
            Globals.Sheet6.Cells[7, 3].Value = max;
            Globals.Sheet6.Cells[8, 3].Value = avg;
            Globals.Sheet6.Cells[9, 3].Value = median;

            //update top 10 Q table
            // List of questions and their stats
            List<KeyValuePair<int, int>> question_list = new List<KeyValuePair<int, int>>();
            // Key is the correct count from MCHistogram[i]; Value is the 1-based question number.
            for (int i = 0; i < test_data.NumMCQuestions; i++)
                question_list.Add
                (new KeyValuePair<int, int>(test_data.MCHistogram[i],
                                            i + 1));                   
            // note that the questions are pairs, first the number correct then the question number.

            question_list.Sort((KeyValuePair<int, int> kvp1, KeyValuePair<int, int> kvp2)
                                =>{ return kvp1.Key.CompareTo(kvp2.Key); });

            // This counter is shared by both MC tables and is reset between them.
            int num = 0;
            // Only the first ten entries are written; with fewer questions the remaining rows are
            // left empty.
            this.Range["F8:G17"].Value = null;
            // Both ten-row tables are blanked first so that entries from an earlier, longer test
            // do not remain.
            this.Range["J8:K17"].Value = null;
            // After the ascending sort the fewest-correct questions come first: question number to
            // F, count to G. List.Sort is unstable, so tied counts may appear in any order.
            foreach (KeyValuePair<int, int> kvp in question_list)
            {
                this.Cells[8 + num, 6] = kvp.Value;
                this.Cells[8 + num, 7] = kvp.Key;
                num++;
                if (num == 10)
                    break;
            }
            num = 0;
            // Swapping the comparison operands sorts descending, so the most-correct questions
            // fill J and K.
            question_list.Sort((KeyValuePair<int, int> kvp1, KeyValuePair<int, int> kvp2)
                                => { return kvp2.Key.CompareTo(kvp1.Key); });
            foreach (KeyValuePair<int, int> kvp in question_list)
            {
                this.Cells[8 + num, 10] = kvp.Value;
                this.Cells[8 + num, 11] = kvp.Key;
                num++;
                if (num == 10)
                    break;
            }

            // Update Essay Stats
            if (test_data.NumEssayQuestions == 0)
            {
                // The rows of the essaystats named range are hidden when the test has no essay
                // questions.
                Globals.Sheet6.Range["essaystats"].Cells.EntireRow.Hidden = true;
            }
            else
            {
                Globals.Sheet6.Range["essaystats"].Cells.EntireRow.Hidden = false;
                //preparation
                List<KeyValuePair<float, int>> essay_percentages = new List<KeyValuePair<float, int>>();
                // Key is the average divided by the maximum points, e.g. an average of 6 out of 8
                // gives 0.75; Value is the zero-based essay index.
                for (int i = 0; i < test_data.NumEssayQuestions; i++)
                    essay_percentages.Add
                        (new KeyValuePair<float, int>(test_data.EssayAverages[i] / test_data.EssayPoints[i],   //average grade
                                                    i));//the number of the question
                //KeyValuePairs can use different ordering
                //Worst
                essay_percentages.Sort((KeyValuePair<float, int> kvp1, KeyValuePair<float, int> kvp2)
                                    => { return kvp1.Key.CompareTo(kvp2.Key); });
                // Column 2 starts the lowest-fraction table (B–E), under the Hard label at row 20.
                SetEssayStats(test_data, essay_percentages, 2);
                //Best
                essay_percentages.Sort((KeyValuePair<float, int> kvp1, KeyValuePair<float, int> kvp2)
                                    => { return kvp2.Key.CompareTo(kvp1.Key); });
                // Column 9 starts the highest-fraction table (I–L), under the Easy label.
                SetEssayStats(test_data, essay_percentages, 9);
            }
            // The sheet is made visible before it is protected, which matches the visibility check
            // in Startup.
            Globals.Sheet6.Visible = Excel.XlSheetVisibility.xlSheetVisible;
            // Unlike the call in Startup, all the Allow* formatting options are left missing here,
            // so formatting of cells, columns and rows is not explicitly allowed.
            Protect("", missing, missing, missing, missing, missing, missing, missing,
                    missing, missing, missing, missing, missing, missing, missing, missing);
        }
        /// <summary>
        /// Writes up to ten essay rows from row 22, using four adjacent columns starting at col for
        /// number, points, average grade and fraction.
        /// </summary>
        private void SetEssayStats(TestData test_data, List<KeyValuePair<float, int>> essay_set, int col)
        {
            // Row offset, capped at ten rows per table.
            int i = 0;
            foreach (KeyValuePair<float, int> kvp in essay_set)
            {
                // Essay questions are numbered after the MC questions, e.g. with 20 MC questions
                // the essay at index 0 is question 21.
                int number = kvp.Value + test_data.NumMCQuestions + 1;//the number the question is known by
                float percent_correct = kvp.Key;//the key in this case, represents the percentage of points gained
                float averageGrade = test_data.EssayAverages[kvp.Value];//the actual average grade
                float points = test_data.EssayPoints[kvp.Value];//the number of points for this question

                // Writes four adjacent cells: number, points, average grade, then the fraction as
                // a raw value between 0 and 1 (not multiplied by 100).
                this.Cells[22 + i, col] = number;
                this.Cells[22 + i, col + 1] = points;
                this.Cells[22 + i, col + 2] = averageGrade;
                this.Cells[22 + i, col + 3] = percent_correct;

                i++;
                if (i == 10)
                    break;
            }
        }
    }
}
