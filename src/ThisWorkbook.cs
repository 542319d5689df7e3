using System;
using Microsoft.Office.Tools.Excel;
using Excel = Microsoft.Office.Interop.Excel;

namespace TAWorkbook
{
    public partial class ThisWorkbook
    {
        // The test layout, the students and their results, shared by all sheets.
        internal TestData test_data = new TestData();

        private void ThisWorkbook_Startup(object sender, System.EventArgs e)
        {
            ActionsPaneControl actionsPaneControl = new ActionsPaneControl();
            this.ActionsPane.Controls.Add(actionsPaneControl);
            // A saved workbook brings back the results stored on Sheet8.
            actionsPaneControl.LoadStudentList();
        }

        #region VSTO Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InternalStartup()
        {
            this.Startup += new System.EventHandler(ThisWorkbook_Startup);
        }

        #endregion
    }
}
