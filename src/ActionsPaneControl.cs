/*
 * Runs a grading workflow from an Excel actions pane: it prints answer sheets to a networked
 * device, imports multiple-choice results from a CSV file or over HTTP from that device, rebuilds
 * the report sheets and prints them. Both import paths end the same way: saveResults stores the
 * raw lines on Sheet8, readResponses splits them into an answer key and per-student answers, then
 * the roster, test_data and Sheet2 are refreshed in that order. LoadStudentList replays that
 * ending from the lines already stored on Sheet8. Each print handler switches Excel's active
 * printer to the ddPrinter choice, prints, then restores the printer and print areas in a finally
 * block.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using System.Runtime.InteropServices;
using Excel = Microsoft.Office.Interop.Excel;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using Microsoft.Office.Tools.Excel;
using System.Globalization;

namespace TAWorkbook
{
    [ToolboxItem(false)]
    internal partial class ActionsPaneControl : UserControl
    {

        /// <summary>
        /// The UI culture is set before InitializeComponent and before the Properties.Resources
        /// lookups below, so both ApplyResources and the label texts resolve against Excel's UI
        /// language rather than the thread's starting culture.
        /// </summary>
        public ActionsPaneControl()
        {
            this.destcol = 1;
            this.destrow = 5;
            this.headerRow = 4;
            Excel.Application myExcelInstance = Globals.ThisWorkbook.Application;
            // get_LanguageID returns a numeric locale ID for Excel's user interface, and
            // CultureInfo is built directly from that number.
            CultureInfo culture = new CultureInfo(myExcelInstance.LanguageSettings.get_LanguageID(Microsoft.Office.Core.MsoAppLanguageID.msoLanguageIDUI));
            Thread.CurrentThread.CurrentUICulture = culture;
            InitializeComponent();
            //Localize the UI
            label3.Text = Properties.Resources.STEP1;
            label1.Text = Properties.Resources.TAMFP;
            label2.Text = Properties.Resources.ACCOUNTCODE;
            btnGenerateTestSheets.Text = Properties.Resources.PRINTSHEETS;
            label4.Text = Properties.Resources.STEP2;
            btnImportResultsMFP.Text = Properties.Resources.IMPORTMFP;
            btnImportResult.Text = Properties.Resources.IMPORTFILE;
            label5.Text = Properties.Resources.STEP3;
            btnGenerateReports.Text = Properties.Resources.GENERATE;
            label6.Text = Properties.Resources.STEP4;
            Print.Text = Properties.Resources.PRINT;
            print_details.Text = Properties.Resources.PRINTDETAILS;
            //Load list of printers/MFPs
            this.ddPrinter.DataSource = this.prnList = new PrinterList();
            // If a default printer exists, show it as selected
            if (prnList.DefaultIndex >= 0)
            {
                // The index is applied only when PrinterList reports a non-negative default;
                // otherwise the combo box keeps whatever selection data binding gave it.
                this.ddPrinter.SelectedIndex = prnList.DefaultIndex;
            }
        }


        /// <summary>
        /// The port on the grading data server that this class connects to to download
        /// grading data.
        /// </summary>
        private const int GRADING_DATA_PORT = 8080;

        /// <summary>
        /// Needs both the Questions and NumChoices named ranges to be filled, else it throws
        /// ERR_BLANK_QS. It builds the sheet text in a StringBuilder through BubbleSheet, writes
        /// the student table back, and sends the text to the selected device on port 9100.
        /// </summary>
        private void btnGenerateTestSheets_Click(object sender, EventArgs e)
        {
            if (Globals.Sheet1.Range["Questions"].Value != null && Globals.Sheet1.Range["NumChoices"].Value != null)
            {
                Globals.Sheet1.expandTable();
                string className = Convert.ToString(Globals.Sheet1.Range["Class"].Value);
                // Double quotes in the class and test names are replaced by spaces, so no double
                // quote reaches the text BubbleSheet writes.
                if(className != null && className.Contains('"'))
                    {
                        className = className.Replace('"',' ');
                    }
                string testName = Convert.ToString(Globals.Sheet1.Range["Test"].Value);
                if (testName != null && testName.Contains('"'))
                {
                    testName = testName.Replace('"', ' ');
                }
                int numQ = Convert.ToInt32(Globals.Sheet1.Range["Questions"].Value);//number of questions
                int numChoices = Convert.ToInt32(Globals.Sheet1.Range["NumChoices"].Value);//number of answer choices
                //Date of exam
                DateTime date = Globals.Sheet1.Range["Date"].Value;
                // The "D" long-date pattern uses the thread's CurrentCulture, which the
                // constructor does not change; only the UI culture is set there.
                string datestr = date.ToString("D");
                // Range values come back as a 1-based two-dimensional array, so sr[1, 3] is the
                // third column of the first student row.
                object[,] sr = Globals.Sheet1.Range["StudentTable"].Value;
                if (sr[1, 3] != null)
                    this.bcodeStart = Convert.ToInt32(sr[1, 3]);
                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                BubbleSheet b = new BubbleSheet(numChoices, numQ, true, this.tbAccntCode.Text, className, datestr, testName,sr,this.bcodeStart);
                b.writePrescribe(sb);
                string encoding = b.getEncoding();
                // Writing sr back to StudentTable means any change made to the array during sheet
                // generation reaches the worksheet.
                Globals.Sheet1.Range["StudentTable"].Value = sr;
                this.SendToDevice(prnList[ddPrinter.SelectedIndex].Host, 9100, sb.ToString(), encoding);
            }
            else
                throw new Exception(Properties.Resources.ERR_BLANK_QS);
        }

        /// <summary>
        /// The whole payload is converted to bytes up front with the encoding name BubbleSheet
        /// chose, then written in one Write call over a fresh connection that is closed afterwards.
        /// </summary>
        private void SendToDevice(string host, int port, string printData, string encoding)
        {
            byte[] byteStream = System.Text.Encoding.GetEncoding(encoding).GetBytes(printData);

            System.Net.Sockets.TcpClient printer = null;
            try
            {
                // The TcpClient constructor connects at once; a SocketException from that attempt
                // is turned into the localized UNABLECONNECT message.
                printer = new System.Net.Sockets.TcpClient(host, port);
            }
            catch (System.Net.Sockets.SocketException)
            {
                throw new Exception(TAWorkbook.Properties.Resources.UNABLECONNECT);
            }
            if (printer.Connected)
            {
                System.Net.Sockets.NetworkStream ns = null;
                try
                {
                    ns = printer.GetStream();
                    ns.Write(byteStream, 0, byteStream.Length);
                }
                finally
                {
                    ns.Close();
                    printer.Close();
                }
            }
        }

        /// <summary>
        /// Every check here runs before anything is saved, so a rejected file leaves Sheet8,
        /// test_data and Sheet2 untouched. Example: a roster of 30 named students with IDs 101 to
        /// 130 for a 20-question test needs a CSV whose header has 21 fields, followed by 30 lines
        /// with IDs spanning 101 to 130.
        /// </summary>
        private void btnImportResult_Click(object sender, EventArgs e)
        {
            Globals.Sheet1.expandTable();
            if (Globals.Sheet1.Range["Questions"].Value != null && Globals.Sheet1.Range["NumChoices"].Value != null)
            {
                //This is called when "Import File" is clicked.
                //Retrieve the result file:
                System.Windows.Forms.OpenFileDialog fileDialog = new System.Windows.Forms.OpenFileDialog();
                string password = "";
                // Sheet2 is unprotected as soon as the question settings are present, whether or
                // not a file is then chosen.
                Globals.Sheet2.Unprotect(password);
                fileDialog.Filter = "CSV files (*.csv)|*.csv|All files (*.*)|*.*";
                // FilterIndex is 1-based, so the CSV filter is the one preselected.
                fileDialog.FilterIndex = 1;

                if (fileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    //Read the contents of the file into a list of lines
                    // Blank lines are left out, as readResponses skips them.
                    var fileLines = new System.Collections.Generic.List<String>(System.IO.File.ReadLines(fileDialog.FileName).Where(l => !string.IsNullOrWhiteSpace(l)));

                    //Count students and check for matching student info (IDs)
                    object[,] sr = Globals.Sheet1.Range["StudentTable"].Value;
                    int idMin = int.MaxValue;
                    int idMax = int.MinValue;
                    int countRosterIDs = 0;
                    int keyAnswerCount = 0;
                    // Only rows with a first or a last name count toward the roster. A named row
                    // with an empty ID cell gives 0 from Convert.ToInt32, which then becomes
                    // idMin.
                    for (int i = 1; i <= sr.GetLength(0); i++)
                    {
                        string studFirstName = Convert.ToString(sr[i, 2]);
                        string studLastName = Convert.ToString(sr[i, 1]);
                        if (!string.IsNullOrEmpty(studFirstName) || !string.IsNullOrEmpty(studLastName))
                        {
                            int idNumber = Convert.ToInt32(sr[i, 3]);
                            if (idNumber < idMin)
                                idMin = idNumber;
                            if (idNumber > idMax)
                                idMax = idNumber;
                            countRosterIDs++;
                        }
                    }
                    //Read in ids
                    int[] idArray = new int[Math.Max(fileLines.Count() - 1, 0)];
                    int j = 0;
                    foreach (var line in fileLines)
                    {
                        var content = line.Split(',');
                        // The first line is the answer key. A header of 21 fields gives
                        // keyAnswerCount 20, because its first field is not counted.
                        if (line == fileLines.First())
                        {
                            for (int i = 1; i < content.Length; i++)
                            {
                                keyAnswerCount++;
                            }//Count columns in header
                        }
                        else if (content[0] != null)
                        {
                            // Every line after the header must start with an integer ID.
                            idArray[j] = Convert.ToInt32(content[0]);
                            j++;
                        }
                    }

                    // With no data lines the minimum and maximum stay at int.MaxValue and
                    // int.MinValue, which match the roster values only when the roster has no
                    // named students either.
                    int csvIDMin = int.MaxValue;
                    int csvIDMax = int.MinValue;

                    for (int i = 0; i < idArray.Length; i++)
                    {
                        if (idArray[i] < csvIDMin)
                            csvIDMin = idArray[i];
                        if (idArray[i] > csvIDMax)
                            csvIDMax = idArray[i];
                    }


                    // Only the lowest ID, the highest ID, the count and the question count are
                    // compared, not each ID. A roster of 1, 2, 4 and a file with 1, 3, 4 both give
                    // minimum 1, maximum 4 and count 3, so the file is accepted.
                    if (csvIDMin != idMin || csvIDMax != idMax || countRosterIDs != idArray.Length || keyAnswerCount != Convert.ToInt32(Globals.Sheet1.Range["Questions"].Value))
                    {
                        throw new Exception(Properties.Resources.INCORRECT_FILE);

                    }
                    //write the contents of the file to the results sheet
                    Globals.Sheet8.saveResults(fileLines);

                    Dictionary<string, String[]> studentResponses;
                    int rows;
                    int cols;

                    //Read in the answers from items in the list
                    this.readResponses(fileLines, out studentResponses, out rows, out cols);

                    //Manage the roster
                    Globals.Sheet1.LoadStudents();
                    // cols is the longest answer row found by readResponses, not the Questions
                    // value.
                    Globals.ThisWorkbook.test_data.SetMCResults(cols, studentResponses);

                    //Load student responses.
                    Globals.Sheet2.ImportStudentResponses();

                    Globals.Sheet2.Activate();

                    //determine if there are essay questions to be graded
                    Globals.ThisWorkbook.test_data.NumQuestions = Convert.ToInt32(Globals.Sheet1.Range["Questions"].Value);
                    // Essays are added only when the Essay_Questions cell is not empty, after the
                    // multiple-choice responses have been imported.
                    if (Globals.Sheet1.Range["Essay_Questions"].Value != null)
                    {
                        Globals.Sheet2.addEssay(Convert.ToInt32(Globals.Sheet1.Range["Essay_Questions"].Value));
                    }
                }
            }
            else
                throw new Exception(Properties.Resources.ERR_BLANK_QS);
        }

        //Read file
        private void readResponses(IEnumerable<string> collectionOfLines, out Dictionary<string, String[]> studentResponses, out int rows, out int cols)
        {
            // Lines with fewer than two comma-separated fields are skipped. The line equal to the
            // first line becomes td.AnswerKey; every other line is keyed by its first field, so
            // "12,A,B" stores "12" mapped to {"A","B"}. Dictionary.Add throws when the same
            // student ID appears twice.
            TestData td = Globals.ThisWorkbook.test_data;
            studentResponses = new Dictionary<string, String[]>();
            cols = 0;
            foreach (var line in collectionOfLines)
            {
                //Some lines exist as "" so ignore those
                var content = line.Split(',');
                if (content.Length > 1)
                {
                    List<string> answerset = new List<String>();
                    for (int i = 1; i < content.Length; i++)
                    {
                        answerset.Add(content[i]);

                    }

                    //Answer key
                    if (line == collectionOfLines.First())
                    {
                        td.AnswerKey = answerset.ToArray();
                    }
                    else
                    {
                        studentResponses.Add(content[0], answerset.ToArray());

                        // cols ends as the widest student answer set; the answer key's width does
                        // not count toward it.
                        if (answerset.Count > cols)
                        {
                            cols = answerset.Count;
                        }
                    }
                }
            }

            //Set number of rows
            rows = studentResponses.Count;
        }

        /// <summary>
        /// Instead of reading a file, this asks the selected device for results, using the roster
        /// summary as the lookup key. Any failure while requesting or reading becomes DATANOTFOUND
        /// before anything is saved.
        /// </summary>
        private void btnImportResultsMFP_Click(object sender, EventArgs e)
        {
            string host = prnList[ddPrinter.SelectedIndex].Host;
            System.Net.IPAddress ip = null;
            // Trailing NUL characters are trimmed from the host before parsing. If parsing fails,
            // ip stays null and the URL is built with an empty host.
            System.Net.IPAddress.TryParse(host.TrimEnd(new char[] { '\0' }), out ip);
            object[,] sr = Globals.Sheet1.Range["StudentTable"].Value;
            int idMin = int.MaxValue;
            int idMax = int.MinValue;
            int countRosterIDs = 0;
            for (int i = 1; i <= sr.GetLength(0); i++)
            {
                string studFirstName = Convert.ToString(sr[i, 2]);
                string studLastName = Convert.ToString(sr[i, 1]);
                if (!string.IsNullOrEmpty(studFirstName) || !string.IsNullOrEmpty(studLastName))
                {
                    int idNumber = Convert.ToInt32(sr[i, 3]);
                    if (idNumber < idMin)
                        idMin = idNumber;
                    if (idNumber > idMax)
                        idMax = idNumber;
                    countRosterIDs++;
                }
            }
            int numQ = Convert.ToInt32(Globals.Sheet1.Range["Questions"].Value);
            int numChoices = Convert.ToInt32(Globals.Sheet1.Range["NumChoices"].Value);
            
            //create the gradingData key
            System.Text.StringBuilder key = new StringBuilder();
            // The key joins the lowest ID, highest ID, roster count, question count and choice
            // count with underscores; for example, IDs 101 to 130 for 30 students on 20 questions
            // with 5 choices give "101_130_30_20_5".
            key.Append(idMin).Append('_').Append(idMax).Append('_').Append(countRosterIDs).Append('_').Append(numQ).Append('_').Append(numChoices);
            string URLKey = key.ToString();
            var fileLines = new System.Collections.Generic.List<String>();
            System.Net.WebRequest req =
                System.Net.WebRequest.Create("http://" + ip + ":" +
                    GRADING_DATA_PORT + "/TeachingAssistant/servlet/grading_cmd.do?" +
                    "cmd=getGradingData&key=" + URLKey);
            try
            {
                using (System.Net.WebResponse response = req.GetResponse())
                {
                    using (System.IO.Stream stream = response.GetResponseStream())
                    {
                        try
                        {
                            System.IO.StreamReader reader = new System.IO.StreamReader(stream);
                            string line;
                            // Lines are collected one by one until ReadLine returns null at the
                            // end of the response.
                            while ((line = reader.ReadLine()) != null)
                            {
                                fileLines.Add(line);
                            }
                            reader.Close();
                        }
                        catch (System.IO.IOException)
                        {
                            // A failure while reading becomes DATANOTFOUND, and nothing is saved or
                            // loaded. The outer catch re-wraps even that.
                            throw new Exception(TAWorkbook.Properties.Resources.DATANOTFOUND);
                        }
                        catch (Exception)
                        {
                            throw new Exception(TAWorkbook.Properties.Resources.DATANOTFOUND);
                        }
                        stream.Close();
                    }
                    response.Close();

                }
            }
            catch (Exception)
            {
                // Even the DATANOTFOUND exceptions from the inner catches are caught here and
                // replaced by a new one with the same message.
                throw new Exception(TAWorkbook.Properties.Resources.DATANOTFOUND);
            }

            //write the contents of the file to the results sheet
            Globals.Sheet8.saveResults(fileLines);

            Dictionary<string, String[]> studentResponses;
            int rows;
            int cols;

            //Read in the answers from items in the list
            this.readResponses(fileLines, out studentResponses, out rows, out cols);

            //Manage the roster
            Globals.Sheet1.LoadStudents();
            Globals.ThisWorkbook.test_data.SetMCResults(cols, studentResponses);

            //Load student responses.
            Globals.Sheet2.ImportStudentResponses();

            Globals.Sheet2.Activate();

            //determine if there are essay questions to be graded
            if (Globals.Sheet1.Range["Essay_Questions"].Value != null)
            {
                Globals.Sheet2.addEssay((int)Globals.Sheet1.Range["Essay_Questions"].Value);
            }

            // In this path NumQuestions is set after the essay step, while the file import sets it
            // before.
            Globals.ThisWorkbook.test_data.NumQuestions = Convert.ToInt32(Globals.Sheet1.Range["Questions"].Value);

        }

        /// <summary>
        /// Rebuilds the in-memory results from what an earlier import stored on Sheet8. It reads
        /// column A from row 1 down to the first empty cell, so the stored header line comes first
        /// and readResponses treats it as the answer key.
        /// </summary>
        public void LoadStudentList()
        {
            Dictionary<string, String[]> studentResponses;
            int studentResponseRowIndex = 1;//index begins after header row
            int rows;
            int cols;
            var fileLines = new System.Collections.Generic.List<String>();
            while (Globals.Sheet8.Cells[studentResponseRowIndex, 1].Value != null)
            {
                fileLines.Add(Globals.Sheet8.Cells[studentResponseRowIndex, 1].Value);
                studentResponseRowIndex++;
            }

            //Read in the answers from items in the list
            this.readResponses(fileLines, out studentResponses, out rows, out cols);

            //Manage the roster
            Globals.Sheet1.LoadStudents();
            // Points are then loaded with LoadPoints rather than ImportStudentResponses, so Sheet2
            // reuses what it already holds.
            Globals.ThisWorkbook.test_data.SetMCResults(cols, studentResponses);

            //Load student responses.
            Globals.Sheet2.LoadPoints();

            // TAD-527 First time in, student responses will not exist. reset points and set
            // maximum achievable points to 0.

            if(Globals.Sheet8.Cells[1,2].Value == 1)
            {
                Globals.ThisWorkbook.test_data.ResetMCHistogram();
                Globals.ThisWorkbook.test_data.ResetGradeHistogram();
                Globals.Sheet4.AssignGrades();
                Globals.Sheet4.SetGradeCount();

            }
        }
        //GenerateReports
        private void btnGenerateReports_Click(object sender, EventArgs e)
        {
            Globals.Sheet1.expandTable();
            // Histograms are reset before points are reloaded and grades assigned, so each run
            // starts its counts from zero. The report sheets are then filled in the order shown.
            Globals.ThisWorkbook.test_data.ResetMCHistogram();
            Globals.ThisWorkbook.test_data.ResetGradeHistogram();
            Globals.Sheet2.LoadPoints();
            Globals.Sheet4.AssignGrades();
            Globals.Sheet4.SetGradeCount();
            Globals.Sheet5.SetScores();
            Globals.Sheet3.SetChart();
            Globals.Sheet9.setChartPrints();
            Globals.Sheet6.SetStatistics();
            Globals.Sheet7.SetAnswerStats();
            // This flag is what LoadStudentList checks to decide whether to rebuild grades.
            Globals.Sheet8.Cells[1, 2].Value = 1;
            Globals.Sheet3.clearPrintArea();
        }

        //Print
        private void Print_Click(object sender, EventArgs e)
        {

            // expandTable and then shrinkTable run before any printer change.
            Globals.Sheet1.expandTable();
            Globals.Sheet1.shrinkTable();
            // The user's printer is saved so the finally block below can put it back.
            string origprinter = Globals.ThisWorkbook.Application.ActivePrinter;
            try
            {
                // When the UI culture name contains "tr-TR", GetDeviceName gets the extra "tr"
                // argument; otherwise only the printer name and the localized ON text are passed.
                if(!System.Threading.Thread.CurrentThread.CurrentUICulture.Name.Contains("tr-TR"))
                {
                Globals.ThisWorkbook.Application.ActivePrinter = PrinterList.GetDeviceName(((Prn)ddPrinter.SelectedValue).Name, TAWorkbook.Properties.Resources.ON);
                }
                else
                {
                    Globals.ThisWorkbook.Application.ActivePrinter = PrinterList.GetDeviceName(((Prn)ddPrinter.SelectedValue).Name, TAWorkbook.Properties.Resources.ON, "tr");
                }
            }
            catch (Exception)
            {
                // A failure here happens before any sheet is hidden or print area set, so nothing
                // needs restoring.
                throw new Exception(TAWorkbook.Properties.Resources.UNABLEPRINT);
            }
            // Sheet2 and Sheet3 are made very hidden and Sheet9 shown, so the workbook print
            // covers Sheet9 in place of the other two.
            if (Globals.Sheet2.Visible == Microsoft.Office.Interop.Excel.XlSheetVisibility.xlSheetVisible)
            {
                Globals.Sheet2.Visible = Microsoft.Office.Interop.Excel.XlSheetVisibility.xlSheetVeryHidden;
            }

            if (Globals.Sheet3.Visible == Microsoft.Office.Interop.Excel.XlSheetVisibility.xlSheetVisible)
            {
                Globals.Sheet3.Visible = Microsoft.Office.Interop.Excel.XlSheetVisibility.xlSheetVeryHidden;
            }

            Globals.Sheet9.Visible = Microsoft.Office.Interop.Excel.XlSheetVisibility.xlSheetVisible;
            // The printable charts follow grade settings changed since the reports were built.
            Globals.Sheet9.setChartPrints();
            Globals.Sheet1.setPrintArea();
            Globals.Sheet4.setPrintArea();
            Globals.Sheet6.setPrintArea();
            Globals.Sheet7.setPrintArea();
            Globals.Sheet5.setPrintArea();
            try
            {
                // The arguments are From, To, Copies and Preview: one copy, with preview turned
                // on.
                Globals.ThisWorkbook.PrintOut(Type.Missing, Type.Missing, 1, true);
            }
            finally
            {
                // The user's printer and the sheets are put back after PrintOut, even when it fails.
                Globals.ThisWorkbook.Application.ActivePrinter = origprinter;
                Globals.Sheet1.clearPrintArea();

                // Sheet2 and Sheet3 come back visible only if they are still very hidden; Sheet9
                // always ends very hidden.
                if (Globals.Sheet2.Visible == Microsoft.Office.Interop.Excel.XlSheetVisibility.xlSheetVeryHidden)
                {
                    Globals.Sheet2.Visible = Microsoft.Office.Interop.Excel.XlSheetVisibility.xlSheetVisible;
                }

                if (Globals.Sheet3.Visible == Microsoft.Office.Interop.Excel.XlSheetVisibility.xlSheetVeryHidden)
                {
                    Globals.Sheet3.Visible = Microsoft.Office.Interop.Excel.XlSheetVisibility.xlSheetVisible;
                }

                Globals.Sheet9.Visible = Microsoft.Office.Interop.Excel.XlSheetVisibility.xlSheetVeryHidden;
                Globals.Sheet2.clearPrintArea(); Globals.Sheet3.clearPrintArea(); Globals.Sheet4.clearPrintArea(); Globals.Sheet6.clearPrintArea();
                Globals.Sheet7.clearPrintArea(); Globals.Sheet5.clearPrintArea();
            }

        }

        /// <summary>
        /// Prints only Sheet2, inside its own print area, on the selected device. It uses the same
        /// printer switch and the same restore as Print_Click, but no sheet visibility changes.
        /// </summary>
        private void print_details_Click(object sender, EventArgs e)
        {
            string origprinter = Globals.ThisWorkbook.Application.ActivePrinter;
            try
            {
                if (!System.Threading.Thread.CurrentThread.CurrentUICulture.Name.Contains("tr-TR"))
                {
                    Globals.ThisWorkbook.Application.ActivePrinter = PrinterList.GetDeviceName(((Prn)ddPrinter.SelectedValue).Name, TAWorkbook.Properties.Resources.ON);
                }
                else
                {
                    Globals.ThisWorkbook.Application.ActivePrinter = PrinterList.GetDeviceName(((Prn)ddPrinter.SelectedValue).Name, TAWorkbook.Properties.Resources.ON, "tr");
                }
            }
            catch
            {
                // The bare catch turns any failure to select the printer into UNABLEPRINT before
                // the print area is touched.
                throw new Exception(TAWorkbook.Properties.Resources.UNABLEPRINT);
            }

            Globals.Sheet2.setPrintArea();
            try
            {
                // PrintOutEx is called with one copy and preview on; the final false leaves
                // IgnorePrintAreas off, so the print area set just above limits the output.
                Globals.Sheet2.PrintOutEx(Type.Missing, Type.Missing, 1, true, Type.Missing, Type.Missing, Type.Missing, Type.Missing, false);
            }
            finally
            {
                Globals.ThisWorkbook.Application.ActivePrinter = origprinter;
                // Print areas are cleared on Sheets 2 to 7, not only on Sheet2, the one sheet set
                // here.
                Globals.Sheet2.clearPrintArea(); Globals.Sheet3.clearPrintArea(); Globals.Sheet4.clearPrintArea(); Globals.Sheet6.clearPrintArea();
                Globals.Sheet7.clearPrintArea(); Globals.Sheet5.clearPrintArea();
            }
        }
    }
}
