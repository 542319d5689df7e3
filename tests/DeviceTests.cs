using System;
using System.IO;
using System.Linq;
using System.Threading;
using TAWorkbook.Properties;
using Xunit;

namespace TAWorkbook.Tests
{
    public class DeviceTests
    {
        [Fact]
        public void PrintingTestSheetsSendsTheJobAndWritesTheBarcodesBack()
        {
            Book.Roster(30, 4, null, new object[] { "Ann Lee", "Period 2", 1001 }, new object[] { null, null, null }, new object[] { "Bob Ray", null, null });
            Globals.Sheet1.Range["Test"].Value = "Final Examination In Advanced Placement Biology Chapter Twelve";
            // Set one second back, so a job file written in the same second as the click still
            // passes the last-write-time filter below.
            DateTime sent = DateTime.Now.AddSeconds(-1);
            Book.Click("btnGenerateTestSheets");

            string job = null;
            for (int i = 0; i < 50 && job == null; i++, Thread.Sleep(100))
                job = Directory.GetFiles(Book.MfpData, "*.prn").Where(f => File.GetLastWriteTime(f) >= sent).OrderBy(File.GetLastWriteTime).LastOrDefault();
            Thread.Sleep(300);
            string text = File.ReadAllText(job);
            Assert.Contains("TEXT '" + Resources.ANSWER_KEY + "'", text);
            Assert.Contains("BARC 19,N,'Q300'", text);
            Assert.Contains("TEXT \"Ann Lee\"", text);
            // A test name too wide for the sheet is cut at the smallest size, 14 points.
            Assert.Contains("FSET 1p14v1s0b4116T;MZP 1.8, 2.75;TEXT \"Final Examination In Advanced Placement Bio", text);
            // The full title must not follow that position, so the check covers the cut as well as
            // the font size.
            Assert.DoesNotContain("2.75;TEXT \"Final Examination In Advanced Placement Biology Chapter Twelve\"", text);
            Assert.Contains("BARC 19,Y,'10010'", text);
            Assert.Contains("TEXT \"Bob Ray\"", text);
            Assert.Contains("BARC 19,Y,'10020'", text);
            // Bob's roster row had no ID; after printing, his cell holds 1002 as a double, the ID
            // that his barcode '10020' carries.
            Assert.Equal(1002.0, Globals.Sheet1.Cells[Globals.Sheet1.Range["StudentTable"].Row + 2, 3].Value);
        }

        [Fact]
        public void PrintingTestSheetsWithoutQuestionsGivesErrBlankQs()
        {
            Book.Roster(null, 4, null, new object[] { "Ann Lee", null, 1001 });
            Assert.Equal(Resources.ERR_BLANK_QS, Assert.Throws<Exception>(() => Book.Click("btnGenerateTestSheets")).Message);
        }

        [Fact]
        public void PrintingTestSheetsToADeviceThatDoesNotAnswerGivesUnableConnect()
        {
            Book.Roster(3, 4, null, new object[] { "Ann Lee", null, 1001 });
            // Offline is a printer entry whose device does not answer, so the click must throw.
            Book.Select("Offline");
            Assert.Equal(Resources.UNABLECONNECT, Assert.Throws<Exception>(() => Book.Click("btnGenerateTestSheets")).Message);
        }

        [Fact]
        public void ImportingFromTheDeviceLoadsTheGradedAnswers()
        {
            Book.Roster(3, 4, null, new object[] { "Ann Lee", null, 1001 }, new object[] { "Bob Ray", null, 1002 });
            File.WriteAllText(Path.Combine(Book.MfpData, "1001_1002_2_3_4.csv"), "Key,A,B,C\n1001,A,B,C\n1002,D,B,\n");
            Book.Click("btnImportResultsMFP");
            // Sheet2 row 7 is Bob's row: the ID as text and his name, then an answer and its score
            // for each question, with D wrong (0) and B right (1).
            Assert.Equal(new object[] { "1002", "Bob Ray", "D", 0.0, "B", 1.0 },
                Enumerable.Range(1, 6).Select(c => (object)Globals.Sheet2.Cells[7, c].Value).ToArray());
            // Sheet8 keeps the raw lines of the imported data, starting with the header line.
            Assert.Equal("Key,A,B,C", Globals.Sheet8.Cells[1, 1].Value);
        }

        [Fact]
        public void ImportingFromTheDeviceWithoutDataGivesDataNotFound()
        {
            Book.Roster(3, 4, null, new object[] { "Ann Lee", null, 4001 });
            Assert.Equal(Resources.DATANOTFOUND, Assert.Throws<Exception>(() => Book.Click("btnImportResultsMFP")).Message);
        }
    }
}
