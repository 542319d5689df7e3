/*
 * Drives the workbook through the Book helper and the Globals sheets, then checks the labels and
 * controls it shows. It also checks the grade scheme settings on Sheet4 and how they are stored in
 * Sheet8's named ranges. Finally it checks that saving and reopening in a separate process brings
 * back settings and results.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using TAWorkbook.Properties;
using Xunit;

namespace TAWorkbook.Tests
{
    public class WorkbookTests
    {
        [Fact]
        public void OpeningTheWorkbookLabelsTheSheetsAndListsThePrinters()
        {
            Assert.Equal(Resources.STEP1, Book.Pane.Controls["label3"].Text);
            Assert.Equal(Resources.TAB_S1, Globals.Sheet1.Name);
            Assert.Equal(Resources.S1_NUM_MC, Globals.Sheet1.Cells[6, 1].Value);
            Assert.Equal(Resources.PRINTSHEETS, Book.Pane.Controls["btnGenerateTestSheets"].Text);
            // A pane as the workbook's Startup makes it, before any test picks another printer.
            ComboBox printers = (ComboBox)new ActionsPaneControl().Controls["ddPrinter"];
            // The pane's selected item is a Prn, and its Host is compared after trimming trailing
            // '\0' characters, so a padded host value still matches.
            Prn printer = (Prn)printers.Items[printers.SelectedIndex];
            Assert.Equal("MFP", printer.Name);
            Assert.Equal("127.0.0.1", printer.Host.TrimEnd('\0'));
            // Choosing scheme index 0 fills row 7 with the top grade and its threshold, here A+ at
            // 98.
            Globals.Sheet4.GradeType.SelectedIndex = 0;
            Assert.Equal("A+", Globals.Sheet4.Cells[7, 1].Value);
            Assert.Equal(98.0, Globals.Sheet4.Cells[7, 2].Value);
        }

        [Fact]
        public void GradeSettingsKeepTheSchemeAndGoRecountsTheGrades()
        {
            Book.SmallClass();
            Book.Click("btnGenerateReports");
            Sheet4 sheet = Globals.Sheet4;
            sheet.GradeType.SelectedIndex = 2;
            Assert.True(sheet.customNum.Enabled);
            // A custom threshold edited while the count is still the first 1 survives a switch.
            sheet.Cells[7, 2].Value = 50;
            sheet.GradeType.SelectedIndex = 1;
            sheet.GradeType.SelectedIndex = 2;
            Assert.Equal(50.0, sheet.Cells[7, 2].Value);
            sheet.customNum.Value = 3;
            // With a custom count of 3 the labels count down from 2 to 0, each with a trailing
            // space.
            Assert.Equal(new object[] { "2 ", "1 ", "0 " }, new object[] { sheet.Cells[7, 1].Value, sheet.Cells[8, 1].Value, sheet.Cells[9, 1].Value });
            sheet.Cells[7, 2].Value = 90;
            sheet.Cells[8, 2].Value = 50;
            sheet.Cells[9, 2].Value = 0;
            sheet.ChartType.SelectedIndex = 1;
            Book.Click(sheet.button1);
            // The thresholds are 90, 50 and 0 for SmallClass's three students, and Go gives counts
            // of 1, 0 and 2, so one student reaches 90 and two fall below 50.
            Assert.Equal(new object[] { 1.0, 0.0, 2.0 }, new object[] { sheet.Cells[7, 3].Value, sheet.Cells[8, 3].Value, sheet.Cells[9, 3].Value });
            // The last band's share is 2 of 3 students, checked to six decimal places.
            Assert.Equal(2.0 / 3, (double)sheet.Cells[9, 4].Value, 6);
            // After Go, Sheet8 holds scheme 2, count 3 and chart 1.
            Assert.Equal(new object[] { 2.0, 3.0, 1.0 }, new object[] { Globals.Sheet8.Range["GradeType"].Value, Globals.Sheet8.Range["CustomNum"].Value, Globals.Sheet8.Range["ChartType"].Value });
            sheet.GradeType.SelectedIndex = 1;
            Assert.Equal("A", sheet.Cells[7, 1].Value);
            Assert.False(sheet.customNum.Enabled);
        }

        [Fact]
        public void ReopeningASavedWorkbookBringsBackSettingsAndResults()
        {
            Book.SmallClass();
            Globals.Sheet4.GradeType.SelectedIndex = 1;
            Globals.Sheet4.ChartType.SelectedIndex = 1;
            Book.Click(Globals.Sheet4.button1);
            Book.Click("btnGenerateReports");
            Assert.Contains("GradeType=1 ChartType=1 Students=3 Points=3 Grade=A Answer=B", Reopen());
            // The custom scheme with a count that was never changed from 1, so none is stored.
            Globals.Sheet4.GradeType.SelectedIndex = 2;
            // Clearing CustomNum leaves no stored count, yet the reopened book must still report
            // scheme 2.
            Globals.Sheet8.Range["CustomNum"].Value = null;
            Assert.Contains("GradeType=2", Reopen());
        }

        /// <summary>
        /// Saves the book, runs the program under mono on its folder and returns the child's
        /// standard output; it reads to the end before WaitForExit so that a full output pipe
        /// cannot stall the child.
        /// </summary>
        private static string Reopen()
        {
            Book.Host.Save();
            var reopen = new ProcessStartInfo("mono", "\"" + typeof(Program).Assembly.Location + "\" \"" + Book.Folder + "\"")
            { UseShellExecute = false, RedirectStandardOutput = true };
            using (Process child = Process.Start(reopen))
            {
                string output = child.StandardOutput.ReadToEnd();
                child.WaitForExit();
                return output;
            }
        }
    }
}
