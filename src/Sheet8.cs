using System;
using System.Collections.Generic;

namespace TAWorkbook
{
    /// <summary>
    /// Very hidden store: the imported lines in column 1 from row 1, the reports flag in cell (1,2),
    /// and the grade settings under the names GradeType, CustomNum and ChartType.
    /// </summary>
    public sealed partial class Sheet8
    {
        private void InternalStartup()
        {
        }

        internal void saveResults(List<string> lines)
        {
            int row = 1;
            foreach (string line in lines)
            {
                this.Cells[row, 1].Value = line;
                row++;
            }
            // Lines left below from an earlier, longer import are cleared.
            while (this.Cells[row, 1].Value != null)
            {
                this.Cells[row, 1].Value = null;
                row++;
            }
        }
    }
}
