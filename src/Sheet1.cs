using System;
using TAWorkbook.Properties;
using Office = Microsoft.Office.Core;
using Excel = Microsoft.Office.Interop.Excel;

namespace TAWorkbook
{
    /// <summary>
    /// Roster and test settings. StudentTable columns: student name, an optional second line, and
    /// the print ID that BubbleSheet writes back as each student's barcode.
    /// </summary>
    public sealed partial class Sheet1
    {
        private void Sheet1_Startup(object sender, System.EventArgs e)
        {
            Unprotect("");
            System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(Application.LanguageSettings.get_LanguageID(Office.MsoAppLanguageID.msoLanguageIDUI));

            this.Cells[1, 1].Value = Resources.TITLE;
            this.Cells[3, 1].Value = Resources.S1CLASS;
            this.Cells[4, 1].Value = Resources.S1TEST;
            this.Cells[5, 1].Value = Resources.S1DATE;
            this.Cells[6, 1].Value = Resources.S1_NUM_MC;
            this.Cells[7, 1].Value = Resources.S1_NUM_CHOICES;
            this.Cells[8, 1].Value = Resources.S1ESSAY;
            Excel.Range table = Range["StudentTable"];
            this.Cells[table.Row - 1, 1].Value = Resources.SNAME;
            this.Cells[table.Row - 1, 2].Value = Resources.OPTIONAL;
            this.Cells[table.Row - 1, 3].Value = Resources.PRINT_ID;

            Globals.Sheet1.Name = Resources.TAB_S1;

            setValidation(Range["Class"], null, null, Resources.DV_APOS_TITLE, Resources.DV_APOS_MSG);
            setValidation(Range["Test"], null, null, Resources.DV_APOS_TITLE, Resources.DV_APOS_MSG);
            setValidation(Range["Questions"], Resources.DVI_QS, Resources.DVI_QMSG, Resources.DV_INVALID_ARG, Resources.DV_NUMQS);
            setValidation(Range["NumChoices"], Resources.DVI_CHOICES, Resources.DVI_CHOICE_MSG, Resources.DV_INVALID_ARG, Resources.DV_NUMCHOICES);
            setValidation(Range["Essay_Questions"], Resources.DVI_ESSAY, Resources.DVI_ESSAY_MSG, Resources.DV_INVALID_ARG, Resources.DV_MCQUESTIONS);
            setValidation(Range["C" + table.Row, "C" + lastRow()], Resources.BARCODE, Resources.DV_BCODES, Resources.DV_INVALID_ARG, Resources.DV_BCODES);
        }

        private void setValidation(Excel.Range cells, string inputTitle, string inputMessage, string errorTitle, string errorMessage)
        {
            cells.Validation.InputTitle = inputTitle;
            cells.Validation.InputMessage = inputMessage;
            cells.Validation.ShowInput = inputMessage != null;
            cells.Validation.ErrorTitle = errorTitle;
            cells.Validation.ErrorMessage = errorMessage;
            cells.Validation.ShowError = true;
        }

        private int lastRow()
        {
            Excel.Range table = Range["StudentTable"];
            return table.Row + table.Rows.Count - 1;
        }

        private bool isBlankRow(int row)
        {
            return this.Cells[row, 1].Value == null && this.Cells[row, 2].Value == null && this.Cells[row, 3].Value == null;
        }

        private void resizeTable(int last)
        {
            Sheet1_StudentTable.RefersTo = "='" + Name + "'!$A$" + Range["StudentTable"].Row + ":$C$" + last;
        }

        // Rows typed just under the table become part of it.
        internal void expandTable()
        {
            int last = lastRow();
            while (!isBlankRow(last + 1))
                last++;
            resizeTable(last);
        }

        // Blank rows at the end of the table are trimmed; its first row stays.
        internal void shrinkTable()
        {
            int first = Range["StudentTable"].Row;
            int last = lastRow();
            while (last > first && isBlankRow(last))
                last--;
            resizeTable(last);
        }

        // One student for each roster row with a name or second line and an ID; the ID is the
        // barcode that the imported results are looked up by. A row gets its ID when the test
        // sheets are printed.
        internal void LoadStudents()
        {
            TestData test_data = Globals.ThisWorkbook.test_data;
            test_data.ResetStudentData();
            object[,] sr = Range["StudentTable"].Value;
            for (int i = 1; i <= sr.GetLength(0); i++)
            {
                string name = Convert.ToString(sr[i, 1]);
                string line2 = Convert.ToString(sr[i, 2]);
                string id = Convert.ToString(sr[i, 3]);
                if ((!string.IsNullOrEmpty(name) || !string.IsNullOrEmpty(line2)) && !string.IsNullOrEmpty(id))
                {
                    test_data.AddStudent(new Student(name, id, id));
                }
            }
        }

        public void setPrintArea()
        {
            Globals.Sheet1.PageSetup.PrintArea = "A1:C" + lastRow();
        }

        public void clearPrintArea()
        {
            Globals.Sheet1.PageSetup.PrintArea = "";
            Globals.Sheet1.DisplayPageBreaks = false;
        }

        #region VSTO Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InternalStartup()
        {
            this.Startup += new System.EventHandler(Sheet1_Startup);
        }

        #endregion
    }
}
