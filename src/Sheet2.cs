/*
 * Lays out the results sheet and moves its numbers to and from the workbook's shared test_data.
 * Startup writes the fixed labels and renames the tab. ImportStudentResponses builds the grid:
 * each multiple choice question takes two columns, the answer and then the mark. addEssay appends
 * essay columns after those pairs. LoadPoints reads the points, marks and essay scores back into
 * test_data. Each essay column position comes from essayCol, so NumMCQuestions must not change
 * between import and the later calls.
 */
using System;
using TAWorkbook.Properties;
using Office = Microsoft.Office.Core;
using Excel = Microsoft.Office.Interop.Excel;

namespace TAWorkbook
{
    /// <summary>
    /// Details: rows 2-4 hold the question numbers, the answer key and the points per question;
    /// from row 6 one row a student with ID, name, and for each multiple choice question its
    /// answer and a mark (1 right, 0 wrong), followed by the essay scores.
    /// </summary>
    public sealed partial class Sheet2
    {
        /// <summary>
        /// Column C, the answer column of question 1; its mark column is one to the right.
        /// </summary>
        const int FIRST_COL = 3;
        const int KEY_ROW = 3;
        const int POINTS_ROW = 4;
        const int FIRST_ROW = 6;
        // Points an essay question is worth until the teacher changes it.
        const int ESSAY_POINTS = 10;

        private void Sheet2_Startup(object sender, System.EventArgs e)
        {
            // Unlocks the sheet so the label cells below can be written.
            Unprotect("");
            // Sets the UI culture from Excel's interface language, so the Resources strings below
            // load in that language.
            System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(Application.LanguageSettings.get_LanguageID(Office.MsoAppLanguageID.msoLanguageIDUI));

            this.Cells[1, 1].Value = Resources.TITLE;
            this.Cells[2, 2].Value = Resources.S2QNUM;
            this.Cells[KEY_ROW, 2].Value = Resources.ANSWER_KEY;
            this.Cells[POINTS_ROW, 2].Value = Resources.S2PPQ;
            this.Cells[FIRST_ROW - 1, 1].Value = Resources.S_ID;
            this.Cells[FIRST_ROW - 1, 2].Value = Resources.SNAME;

            Globals.Sheet2.Name = Resources.TAB_S2;
        }

        private int essayCol()
        {
            // The first column after all answer/mark pairs: with 5 questions, 3 + 2·5 = 13, column
            // M.
            return FIRST_COL + 2 * Globals.ThisWorkbook.test_data.NumMCQuestions;
        }

        private int countEssays()
        {
            int n = 0;
            // Counts filled header cells in row 2 from essayCol onward; the first empty cell ends
            // the count.
            while (this.Cells[2, essayCol() + n].Value != null)
                n++;
            return n;
        }

        internal void ImportStudentResponses()
        {
            TestData test_data = Globals.ThisWorkbook.test_data;
            int numMC = test_data.NumMCQuestions;

            // The results of an earlier import are cleared first.
            this.Cells.Range["C1", "ZZ" + POINTS_ROW].Value = null;
            // Clears student rows from row 6 until a row whose ID and name cells are both empty.
            for (int row = FIRST_ROW; this.Cells[row, 1].Value != null || this.Cells[row, 2].Value != null; row++)
                this.Cells.Range["A" + row, "ZZ" + row].Value = null;

            // Only the answer columns (even indexes) get a number, key and default point value of
            // 1; the mark columns stay empty.
            object[,] header = new object[3, 2 * numMC];
            for (int q = 0; q < numMC; q++)
            {
                header[0, 2 * q] = q + 1;
                // A key shorter than the question count leaves the remaining key cells blank.
                header[1, 2 * q] = q < test_data.AnswerKey.Length ? test_data.AnswerKey[q] : null;
                header[2, 2 * q] = 1;
            }
            Util.copyRange(header, this, FIRST_COL, 2);

            object[,] rows = new object[test_data.NumStudents, 2 + 2 * numMC];
            for (int i = 0; i < test_data.NumStudents; i++)
            {
                Student student = test_data.GetStudent(i);
                rows[i, 0] = student.studentId;
                rows[i, 1] = student.studentName;
                // A student whose answer array is null gets only an ID and name, with no answers
                // or marks.
                for (int q = 0; student.answer != null && q < numMC; q++)
                {
                    rows[i, 2 + 2 * q] = student.answer[q];
                    rows[i, 3 + 2 * q] = student.marks[q] ? 1 : 0;
                }
            }
            Util.copyRange(rows, this, 1, FIRST_ROW);

            Globals.Sheet2.Visible = Excel.XlSheetVisibility.xlSheetVisible;
        }

        // n essay columns after the multiple choice ones, each with its points and a score cell
        // for every student.
        internal void addEssay(int n)
        {
            int col = essayCol();
            int students = Globals.ThisWorkbook.test_data.NumStudents;
            // The label goes over the first essay column only when at least one column is added.
            if (n > 0)
                this.Cells[1, col].Value = Resources.S2ADDEQ;
            for (int k = 0; k < n; k++)
            {
                // Every call starts at essayCol, so a second call writes over the first essay
                // columns.
                this.Cells[2, col + k].Value = Resources.S2ESSAY + " " + (k + 1);
                this.Cells[POINTS_ROW, col + k].Value = ESSAY_POINTS;
                // The input hint covers the score cells from row 6 down to the last student's row.
                Excel.Range scores = this.Range[Util.Idx2Col(col + k) + FIRST_ROW, Util.Idx2Col(col + k) + (FIRST_ROW + students - 1)];
                scores.Validation.InputMessage = Resources.DV_S2_ADD_ESSAY;
                scores.Validation.ShowInput = true;
            }
        }

        // Points of the marked answers plus the essay scores, and the percentage of the most
        // points achievable as a fraction.
        internal void LoadPoints()
        {
            TestData test_data = Globals.ThisWorkbook.test_data;
            int numMC = test_data.NumMCQuestions;
            int col = essayCol();
            // Recounts the essays from the sheet, so columns the teacher typed in are included
            // too.
            test_data.NumEssayQuestions = countEssays();
            test_data.NumQuestions = numMC + test_data.NumEssayQuestions;

            float most = 0;
            float[] points_per_question = new float[numMC];
            for (int q = 0; q < numMC; q++)
            {
                // An empty points cell converts to 0.
                points_per_question[q] = Convert.ToSingle(this.Cells[POINTS_ROW, FIRST_COL + 2 * q].Value);
                most += points_per_question[q];
            }
            for (int k = 0; k < test_data.NumEssayQuestions; k++)
            {
                test_data.EssayPoints[k] = Convert.ToSingle(this.Cells[POINTS_ROW, col + k].Value);
                most += test_data.EssayPoints[k];
            }

            for (int i = 0; i < test_data.NumStudents; i++)
            {
                Student student = test_data.GetStudent(i);
                float points = 0;
                for (int q = 0; q < numMC; q++)
                {
                    // Only a mark cell equal to exactly 1 counts; an empty cell converts to 0.
                    if (Convert.ToInt32(this.Cells[FIRST_ROW + i, FIRST_COL + 2 * q + 1].Value) == 1)
                    {
                        points += points_per_question[q];
                        test_data.AddMCCorrectResponse(q);
                    }
                }
                for (int k = 0; k < test_data.NumEssayQuestions; k++)
                {
                    float score = Convert.ToSingle(this.Cells[FIRST_ROW + i, col + k].Value);
                    points += score;
                    // Adds this student's score to the essay's running total; the loop after the
                    // students turns the totals into means.
                    test_data.EssayAverages[k] += score;
                }
                student.points = points;
                // If no question is worth any points, the percentage is 0, which avoids dividing
                // by zero.
                student.percentage = most > 0 ? points / most : 0;
            }
            // Skipped when there are no students, which avoids dividing by zero.
            for (int k = 0; k < test_data.NumEssayQuestions && test_data.NumStudents > 0; k++)
                test_data.EssayAverages[k] /= test_data.NumStudents;
        }

        public void setPrintArea()
        {
            // Example: 5 questions and 2 essays give 13 + 2 − 1 = 14. The Max keeps at least
            // column B, for the ID and name.
            int lastCol = Math.Max(2, essayCol() + countEssays() - 1);
            // Example: 30 students fill rows 6 through 35.
            int lastRow = FIRST_ROW + Globals.ThisWorkbook.test_data.NumStudents - 1;
            Globals.Sheet2.PageSetup.PrintArea = "A1:" + Util.Idx2Col(lastCol) + lastRow;
        }

        public void clearPrintArea()
        {
            // An empty string removes the print area.
            Globals.Sheet2.PageSetup.PrintArea = "";
            Globals.Sheet2.DisplayPageBreaks = false;
        }

        #region VSTO Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InternalStartup()
        {
            // FinishInitialization calls this before OnStartup, so the handler is attached before
            // Startup is raised.
            this.Startup += new System.EventHandler(Sheet2_Startup);
        }

        #endregion
    }
}
