using System;
using System.Linq;
using TAWorkbook.Properties;
using Xunit;

namespace TAWorkbook.Tests
{
    public class ResultsTests
    {
        [Fact]
        public void ImportingAFileLoadsTheAnswersAndKeepsTheLines()
        {
            Book.SmallClass();
            // Row 2 heads question 1 in column 3, and row 3 holds the key from the header line, A,
            // B and C, in the answer columns 3, 5 and 7.
            Assert.Equal(new object[] { 1.0, "A", "B", "C" }, new object[] { Globals.Sheet2.Cells[2, 3].Value, Globals.Sheet2.Cells[3, 3].Value,
                Globals.Sheet2.Cells[3, 5].Value, Globals.Sheet2.Cells[3, 7].Value });
            // Against the key A, B, C, Cy's answers B, B, A score 0, 1, 0.
            Assert.Equal(new object[] { "1003", "Cy Orr", "B", 0.0, "B", 1.0, "A", 0.0 },
                Enumerable.Range(1, 8).Select(c => (object)Globals.Sheet2.Cells[8, c].Value).ToArray());
            Assert.Equal("1003,B,B,A", Globals.Sheet8.Cells[4, 1].Value);
            // The file has a header and three student lines, so Sheet8 has nothing in row 5.
            Assert.Null(Globals.Sheet8.Cells[5, 1].Value);
        }

        [Fact]
        public void ImportingAFileThatDoesNotFitTheRosterGivesIncorrectFile()
        {
            Book.Roster(3, 4, null, new object[] { "Ann Lee", null, 1001 }, new object[] { "Bob Ray", null, 1002 });
            // The file holds ID 1003, which is not on a roster of 1001 and 1002, so the import
            // throws.
            Assert.Equal(Resources.INCORRECT_FILE, Assert.Throws<Exception>(() => Book.ImportFile("Key,A,B,C\n1001,A,B,C\n1003,A,B,C\n")).Message);
        }

        [Fact]
        public void PointsAddThePointsOfRightAnswersAndTheEssayScoresWhichCountInTheEssayStatistics()
        {
            Book.Roster(3, 4, 1, new object[] { "Ann Lee", null, 1001 }, new object[] { "Bob Ray", null, 1002 });
            Book.ImportFile("Key,A,B,C\n1001,A,B,D\n1002,A,C,C\n");
            Assert.Equal(Resources.S2ESSAY + " 1", Globals.Sheet2.Cells[2, 9].Value);
            // Sets question 2 to 3 points and gives the essay scores 5 to Ann and 3 to Bob.
            // Against the key A, B, C, Ann earns 1 + 3 + 5 = 9 and Bob earns 1 + 1 + 3 = 5.
            Globals.Sheet2.Cells[4, 5].Value = 3;
            Globals.Sheet2.Cells[6, 9].Value = 5;
            Globals.Sheet2.Cells[7, 9].Value = 3;
            Book.Click("btnGenerateReports");
            Student ann = Globals.ThisWorkbook.test_data.GetStudent(0);
            Student bob = Globals.ThisWorkbook.test_data.GetStudent(1);
            // Ann's 9 is 0.6 of 15, so the percentages below divide by 15.
            Assert.Equal(new[] { 9f, 5f }, new[] { ann.points, bob.points });
            Assert.Equal(new[] { 0.6f, 5f / 15 }, new[] { ann.percentage, bob.percentage });
            // The count of right answers for each question: both got question 1, only Ann got
            // question 2, and only Bob got question 3.
            Assert.Equal(new[] { 2, 1, 1 }, Globals.ThisWorkbook.test_data.MCHistogram);
            Assert.False(Globals.Sheet6.Range["essaystats"].Hidden);
            // The essay mean is (5 + 3) / 2 = 4, and 4 / 10 = 0.4.
            Assert.Equal(new object[] { 4.0, 10.0, 4.0, 0.4 },
                Enumerable.Range(2, 4).Select(c => (object)Math.Round((double)Globals.Sheet6.Cells[22, c].Value, 6)).ToArray());
        }

        [Fact]
        public void GeneratingReportsFillsEveryReportSheet()
        {
            Book.SmallClass();
            // Picks the first grade scheme, the one whose rows the Sheet4 and Sheet9 checks below
            // assume.
            Globals.Sheet4.GradeType.SelectedIndex = 0;
            Book.Click("btnGenerateReports");
            // Sheet3: how many got each question right.
            Assert.Equal(new object[] { 2.0, 2.0, 1.0 }, new object[] { Globals.Sheet3.Cells[3, 2].Value, Globals.Sheet3.Cells[4, 2].Value, Globals.Sheet3.Cells[5, 2].Value });
            // Sheet4: Ann has all right (A+), Bob and Cy one of three (F).
            Assert.Equal(new object[] { 1.0, 2.0 }, new object[] { Globals.Sheet4.Cells[7, 3].Value, Globals.Sheet4.Cells[19, 3].Value });
            // Sheet5: the best score first.
            Assert.Equal(new object[] { "1001", "Ann Lee", 3.0, 1.0 }, Enumerable.Range(3, 4).Select(c => (object)Globals.Sheet5.Cells[6, c].Value).ToArray());
            // Sheet6: lowest, highest and median points.
            Assert.Equal(new object[] { 1.0, 3.0, 1.0 }, new object[] { Globals.Sheet6.Cells[6, 3].Value, Globals.Sheet6.Cells[7, 3].Value, Globals.Sheet6.Cells[9, 3].Value });
            // Sheet7: question 2 was answered B, C, B; question 3 left blank once; its key is C.
            Assert.Equal(new object[] { 0.0, 2.0, 1.0, 0.0, 0.0 }, Enumerable.Range(2, 5).Select(c => (object)Globals.Sheet7.Cells[7, c].Value).ToArray());
            // Bob left question 3 blank, which gives the single blank.
            Assert.Equal(new object[] { 1.0, "C" }, new object[] { Globals.Sheet7.Cells[8, 6].Value, Globals.Sheet7.Cells[8, 7].Value });
            // Sheet9: the printable copy of both tables.
            Assert.Equal("A+", Globals.Sheet9.Cells[4, 1].Value);
            Assert.Equal(1.0, Globals.Sheet9.Cells[28, 2].Value);
            Assert.Equal(1.0, Globals.Sheet8.Cells[1, 2].Value);
            // Reports for a class with no students yet.
            Book.Roster(3, 4, null);
            // A header line alone gives a key but no students.
            Book.ImportFile("Key,A,B,C\n");
            Book.Click("btnGenerateReports");
            // With no students, the point statistics come out as zeros rather than failing.
            Assert.Equal(new object[] { 0.0, 0.0, 0.0 }, new object[] { Globals.Sheet6.Cells[6, 3].Value, Globals.Sheet6.Cells[8, 3].Value, Globals.Sheet6.Cells[9, 3].Value });
        }

        [Fact]
        public void PrintingReportsUsesTheSelectedPrinterAndPutsTheOldOneBack()
        {
            Book.SmallClass();
            Book.Click("btnGenerateReports");
            Globals.Sheet4.GradeType.SelectedIndex = 1;
            Book.Click(Globals.Sheet4.button1);
            Book.Select("Offline");
            // Records the active printer so the test can show that choosing Offline lasts only for
            // this print.
            string before = Globals.ThisWorkbook.Application.ActivePrinter;
            string printed = Book.Printed(() => Book.Click("Print"));
            Assert.Contains("=== Offline on Ne01: | " + Resources.TAB_S4 + " | A6:M27", printed);
            Assert.Contains("=== Offline on Ne01: | " + Resources.TAB_S5 + " | C4:G9", printed);
            Assert.Contains("1001\tAnn Lee\t3\t1\t", printed);
            // The printed grade chart covers the five grades of the scheme chosen after the reports.
            Assert.Contains("\" of A4:A8,D4:D8]", printed);
            // Printing reports leaves out the answers sheet.
            Assert.DoesNotContain("| " + Resources.TAB_S2 + " |", printed);
            Assert.Equal(before, Globals.ThisWorkbook.Application.ActivePrinter);
            // Sheet9 is very hidden again after it has been printed.
            Assert.Equal(Microsoft.Office.Interop.Excel.XlSheetVisibility.xlSheetVeryHidden, Globals.Sheet9.Visible);
        }

        [Fact]
        public void PrintingDetailsPrintsTheAnswersSheet()
        {
            Book.SmallClass();
            Book.Select("Offline");
            string printed = Book.Printed(() => Book.Click("print_details"));
            Assert.Contains("=== Offline on Ne01: | " + Resources.TAB_S2 + " | A1:H8", printed);
            // Bob's line: A is right (1), C is wrong (0), and the blank scores 0.
            Assert.Contains("1002\tBob Ray\tA\t1\tC\t0\t\t0", printed);
        }
    }
}
