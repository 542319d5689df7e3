namespace TAWorkbook
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Net;
    using System.Net.Sockets;
    using System.Text;
    using System.Windows.Forms;
    using TAWorkbook.Properties;
    using System.Globalization;

    [System.ComponentModel.ToolboxItem(false)]
    internal class ActionsPaneControl : UserControl
    {
        /// <summary>
        /// The port on the grading data server that this class connects to to download
        /// grading data.
        /// </summary>
        private const int GRADING_DATA_PORT = 8080;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private Button btnGenerateTestSheets;
        private ComboBox ddPrinter;
        private Label label1;
        private Button btnImportResult;
        private Label label2;
        private TextBox tbAccntCode;
        private Button btnGenerateReports;
        private Button btnImportResultsMFP;
        private Button Print;
        private Button print_details;
        private int destcol;
        private int destrow;
        private int headerRow;
        private int bcodeStart;
        private PrinterList prnList;
        private Label label3;
        private Label label4;
        private Label label5;
        private Label label6;

        public ActionsPaneControl()
        {
            destcol = 1;
            destrow = 5;
            headerRow = 4;
            var myExcelInstance = new Microsoft.Office.Interop.Excel.Application();
            var culture = new CultureInfo(myExcelInstance.LanguageSettings.get_LanguageID(Microsoft.Office.Core.MsoAppLanguageID.msoLanguageIDUI));
            System.Threading.Thread.CurrentThread.CurrentUICulture = culture;
            string language = System.Threading.Thread.CurrentThread.CurrentUICulture.Name;
            this.InitializeComponent();
            this.label3.Text = TAWorkbook.Properties.Resources.STEP1;
            this.label1.Text = TAWorkbook.Properties.Resources.TAMFP;
            this.label2.Text = TAWorkbook.Properties.Resources.ACCOUNTCODE;
            this.btnGenerateTestSheets.Text = TAWorkbook.Properties.Resources.PRINTSHEETS;
            this.label4.Text = TAWorkbook.Properties.Resources.STEP2;
            this.btnImportResultsMFP.Text = TAWorkbook.Properties.Resources.IMPORTMFP;
            this.btnImportResult.Text = TAWorkbook.Properties.Resources.IMPORTFILE;
            this.label5.Text = TAWorkbook.Properties.Resources.STEP3;
            this.btnGenerateReports.Text = TAWorkbook.Properties.Resources.GENERATE;
            this.label6.Text = TAWorkbook.Properties.Resources.STEP4;
            this.Print.Text = TAWorkbook.Properties.Resources.PRINT;
            this.print_details.Text = TAWorkbook.Properties.Resources.PRINTDETAILS;

            this.ddPrinter.DataSource = this.prnList = new PrinterList();

            // If a default printer exists, show it as selected
            if (this.prnList.DefaultIndex >= 0)
            {
                this.ddPrinter.SelectedIndex = this.prnList.DefaultIndex;
            }
        }

        private void btnGenerateTestSheets_Click(object sender, EventArgs e)
        {
            if (Globals.Sheet1.Range["Questions"].Value != null && Globals.Sheet1.Range["NumChoices"].Value != null)
            {
                Globals.Sheet1.expandTable();
                string barcode = Convert.ToString(Globals.Sheet1.Range["Class"].Value);
                if (barcode != null && barcode.Contains('"'))
                {
                    barcode = barcode.Replace('"', ' ');
                }

                string barcode2 = Convert.ToString(Globals.Sheet1.Range["Test"].Value);
                if (barcode2 != null && barcode2.Contains('"'))
                {
                    barcode2 = barcode2.Replace('"', ' ');
                }

                int numQ = Convert.ToInt32(Globals.Sheet1.Range["Questions"].Value);
                int numM = Convert.ToInt32(Globals.Sheet1.Range["NumChoices"].Value);
                DateTime date = Globals.Sheet1.Range["Date"].Value;
                string datestr = date.ToString("D");
                object[,] sr = Globals.Sheet1.Range["StudentTable"].Value;
                if (sr[1, 3] != null)
                {
                    this.bcodeStart = Convert.ToInt32(sr[1, 3]);
                }

                StringBuilder sb = new StringBuilder();
                BubbleSheet b = new BubbleSheet(numM, numQ, true, this.tbAccntCode.Text, barcode, datestr, barcode2, sr, this.bcodeStart);
                b.writePrescribe(sb);
                string encoding = b.getEncoding();
                Globals.Sheet1.Range["StudentTable"].Value = sr;
                this.SendToDevice(this.prnList[this.ddPrinter.SelectedIndex].Host, 9100, sb.ToString(), encoding);
            }
            else
            {
                throw new Exception(TAWorkbook.Properties.Resources.ERR_BLANK_QS);
            }
        }

        private void SendToDevice(string host, int port, string printData, string encoding)
        {
            byte[] byteStream = System.Text.Encoding.GetEncoding(encoding).GetBytes(printData);

            TcpClient printer = null;
            try
            {
                printer = new System.Net.Sockets.TcpClient(host, port);
            }
            catch (SocketException)
            {
                throw new Exception(TAWorkbook.Properties.Resources.UNABLECONNECT);
            }

            if (printer.Connected)
            {
                NetworkStream ns = null;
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

        private void btnImportResult_Click(object sender, EventArgs e)
        {
            Globals.Sheet1.expandTable();
            if (Globals.Sheet1.Range["Questions"].Value != null && Globals.Sheet1.Range["NumChoices"].Value != null)
            {
                OpenFileDialog fileDialog = new OpenFileDialog();
                string password = string.Empty;
                Globals.Sheet2.Unprotect(password);

                fileDialog.Filter = "CSV files (*.csv)|*.csv|All files (*.*)|*.*";
                fileDialog.FilterIndex = 1;

                if (fileDialog.ShowDialog() == DialogResult.OK)
                {
                    // Read the contents of the file into a list of lines
                    var fileLines = new System.Collections.Generic.List<string>(System.IO.File.ReadLines(fileDialog.FileName));

                    // Count students and check for matching student info (IDs)
                    object[,] sr = Globals.Sheet1.Range["StudentTable"].Value;
                    int idMin = int.MaxValue;
                    int idMax = int.MinValue;
                    int countRosterIDs = 0;
                    int firstRespColumn = 0;
                    for (int i = 1; i <= sr.GetLength(0); i++)
                    {
                        string studFirstName = Convert.ToString(sr[i, 2]);
                        string studLastName = Convert.ToString(sr[i, 1]);
                        if (!string.IsNullOrEmpty(studFirstName) || !string.IsNullOrEmpty(studLastName))
                        {
                            int idNumber = Convert.ToInt32(sr[i, 3]);
                            if (idNumber < idMin)
                            {
                                idMin = idNumber;
                            }

                            if (idNumber > idMax)
                            {
                                idMax = idNumber;
                            }

                            countRosterIDs++;
                        }
                    }

                    // Read in ids
                    int[] idArray = new int[fileLines.Count() - 1];
                    int j = 0;
                    foreach (var line in fileLines)
                    {
                        var content = line.Split(',');
                        if (line == fileLines.First())
                        {
                            for (int i = 1; i < content.Length; i++)
                            {
                                firstRespColumn++;
                            } // Count columns in header
                        }
                        else if (content[0] != null)
                        {
                            idArray[j] = Convert.ToInt32(content[0]);
                            j++;
                        }
                    }

                    int csvIDMin = int.MaxValue;
                    int csvIDMax = int.MinValue;

                    for (int i = 0; i < idArray.Length; i++)
                    {
                        if (idArray[i] < csvIDMin)
                        {
                            csvIDMin = idArray[i];
                        }

                        if (idArray[i] > csvIDMax)
                        {
                            csvIDMax = idArray[i];
                        }
                    }

                    if (csvIDMin != idMin || csvIDMax != idMax || countRosterIDs != idArray.Length || firstRespColumn != Convert.ToInt32(Globals.Sheet1.Range["Questions"].Value))
                    {
                        throw new Exception(TAWorkbook.Properties.Resources.INCORRECT_FILE);
                    }

                    // write the contents of the file to the results sheet
                    Globals.Sheet8.saveResults(fileLines);

                    Dictionary<string, String[]> studentResponses;
                    int rows;
                    int cols;

                    // Read in the answers from items in the list
                    this.readResponses(fileLines, out studentResponses, out rows, out cols);

                    // Manage the roster
                    Globals.Sheet1.LoadStudents();
                    Globals.ThisWorkbook.test_data.SetMCResults(cols, studentResponses);

                    // Load student responses.
                    Globals.Sheet2.ImportStudentResponses();

                    Globals.Sheet2.Activate();

                    // determine if there are essay questions to be graded
                    Globals.ThisWorkbook.test_data.NumQuestions = Convert.ToInt32(Globals.Sheet1.Range["Questions"].Value);
                    if (Globals.Sheet1.Range["Essay_Questions"].Value != null)
                    {
                        Globals.Sheet2.addEssay(Convert.ToInt32(Globals.Sheet1.Range["Essay_Questions"].Value));
                    }
                }
            }
            else
            {
                throw new Exception(TAWorkbook.Properties.Resources.ERR_BLANK_QS);
            }
        }

        private void readResponses(System.Collections.Generic.IEnumerable<string> collectionOfLines, out Dictionary<string, String[]> studentResponses, out int rows, out int cols)
        {
            TestData td = Globals.ThisWorkbook.test_data;
            studentResponses = new Dictionary<string, String[]>();
            cols = 0;
            foreach (var line in collectionOfLines)
            {
                var content = line.Split(',');
                if (content.Length > 1)
                {
                    List<string> answerset = new System.Collections.Generic.List<string>();
                    for (int i = 1; i < content.Length; i++)
                    {
                        answerset.Add(content[i]);
                    }

                    if (line == collectionOfLines.First())
                    {
                        td.AnswerKey = answerset.ToArray();
                    }
                    else
                    {
                        studentResponses.Add(content[0], answerset.ToArray());

                        if (answerset.Count > cols)
                        {
                            cols = answerset.Count;
                        }
                    }
                }
            }

            rows = studentResponses.Count;
        }

        private void btnImportResultsMFP_Click(object sender, EventArgs e)
        {
            string host = this.prnList[this.ddPrinter.SelectedIndex].Host;
            IPAddress ip = null;
            IPAddress.TryParse(host.TrimEnd(new char[] { '\0' }), out ip);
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
                    {
                        idMin = idNumber;
                    }

                    if (idNumber > idMax)
                    {
                        idMax = idNumber;
                    }

                    countRosterIDs++;
                }
            }

            int numQ = Convert.ToInt32(Globals.Sheet1.Range["Questions"].Value);
            int numM = Convert.ToInt32(Globals.Sheet1.Range["NumChoices"].Value);

            StringBuilder key = new StringBuilder();
            key.Append(idMin).Append('_').Append(idMax).Append('_').Append(countRosterIDs).Append('_').Append(numQ).Append('_').Append(numM);
            string URLKey = key.ToString();
            var fileLines = new List<string>();
            WebRequest req =
                WebRequest.Create("http://" + ip + ":" +
                    GRADING_DATA_PORT + "/TeachingAssistant/servlet/grading_cmd.do?" +
                    "cmd=getGradingData&key=" + URLKey);
            try
            {
                using (WebResponse response = req.GetResponse())
                {
                    using (System.IO.Stream stream = response.GetResponseStream())
                    {
                        try
                        {
                            System.IO.StreamReader sr2 = new System.IO.StreamReader(stream);
                            string line;
                            while ((line = sr2.ReadLine()) != null)
                            {
                                fileLines.Add(line);
                            }

                            sr2.Close();
                        }
                        catch (System.IO.IOException)
                        {
                            return;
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
                throw new Exception(TAWorkbook.Properties.Resources.DATANOTFOUND);
            }

            // write the contents of the file to the results sheet
            Globals.Sheet8.saveResults(fileLines);

            Dictionary<string, String[]> studentResponses;
            int rows;
            int cols;

            // Read in the answers from items in the list
            this.readResponses(fileLines, out studentResponses, out rows, out cols);

            // Manage the roster
            Globals.Sheet1.LoadStudents();
            Globals.ThisWorkbook.test_data.SetMCResults(cols, studentResponses);

            // Load student responses.
            Globals.Sheet2.ImportStudentResponses();

            Globals.Sheet2.Activate();

            // determine if there are essay questions to be graded
            if (Globals.Sheet1.Range["Essay_Questions"].Value != null)
            {
                Globals.Sheet2.addEssay((int)Globals.Sheet1.Range["Essay_Questions"].Value);
            }

            Globals.ThisWorkbook.test_data.NumQuestions = Convert.ToInt32(Globals.Sheet1.Range["Questions"].Value);
        }

        public void LoadStudentList()
        {
            Dictionary<string, String[]> studentResponses;
            int studentResponseRowIndex = 1; // index begins after header row
            int rows;
            int cols;
            var fileLines = new List<string>();
            while (Globals.Sheet8.Cells[studentResponseRowIndex, 1].Value != null)
            {
                fileLines.Add(Globals.Sheet8.Cells[studentResponseRowIndex, 1].Value);
                studentResponseRowIndex++;
            }

            // Read in the answers from items in the list
            this.readResponses(fileLines, out studentResponses, out rows, out cols);

            // Manage the roster
            Globals.Sheet1.LoadStudents();
            Globals.ThisWorkbook.test_data.SetMCResults(cols, studentResponses);

            // Load student responses.
            Globals.Sheet2.LoadPoints();

            // TAD-527 First time in, student responses will not exist. reset points and set
            // maximum achievable points to 0.
            if (Globals.Sheet8.Cells[1, 2].Value == 1)
            {
                Globals.ThisWorkbook.test_data.ResetMCHistogram();
                Globals.ThisWorkbook.test_data.ResetGradeHistogram();
                Globals.Sheet4.AssignGrades();
                Globals.Sheet4.SetGradeCount();
            }
        }

        private void btnGenerateReports_Click(object sender, EventArgs e)
        {
            Globals.Sheet1.expandTable();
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
            Globals.Sheet8.Cells[1, 2].Value = 1;
            Globals.Sheet3.clearPrintArea();
        }

        private void Print_Click(object sender, EventArgs e)
        {
            Globals.Sheet1.expandTable();
            Globals.Sheet1.shrinkTable();
            string origprinter = null;
            origprinter = Globals.ThisWorkbook.Application.ActivePrinter;
            try
            {
                if (!System.Threading.Thread.CurrentThread.CurrentUICulture.Name.Contains("tr-TR"))
                {
                    Globals.ThisWorkbook.Application.ActivePrinter = PrinterList.GetDeviceName(((Prn)this.ddPrinter.SelectedValue).Name, TAWorkbook.Properties.Resources.ON);
                }
                else
                {
                    Globals.ThisWorkbook.Application.ActivePrinter = PrinterList.GetDeviceName(((Prn)this.ddPrinter.SelectedValue).Name, TAWorkbook.Properties.Resources.ON, "tr");
                }
            }
            catch (Exception)
            {
                throw new Exception(TAWorkbook.Properties.Resources.UNABLEPRINT);
            }

            if (Globals.Sheet2.Visible == Microsoft.Office.Interop.Excel.XlSheetVisibility.xlSheetVisible)
            {
                Globals.Sheet2.Visible = Microsoft.Office.Interop.Excel.XlSheetVisibility.xlSheetVeryHidden;
            }

            if (Globals.Sheet3.Visible == Microsoft.Office.Interop.Excel.XlSheetVisibility.xlSheetVisible)
            {
                Globals.Sheet3.Visible = Microsoft.Office.Interop.Excel.XlSheetVisibility.xlSheetVeryHidden;
            }

            Globals.Sheet9.Visible = Microsoft.Office.Interop.Excel.XlSheetVisibility.xlSheetVisible;
            Globals.Sheet1.setPrintArea();
            Globals.Sheet4.setPrintArea();
            Globals.Sheet6.setPrintArea();
            Globals.Sheet7.setPrintArea();
            Globals.Sheet5.setPrintArea();
            Globals.ThisWorkbook.PrintOut(Type.Missing, Type.Missing, 1, true);
            Globals.ThisWorkbook.Application.ActivePrinter = origprinter;
            Globals.Sheet1.clearPrintArea();

            if (Globals.Sheet2.Visible == Microsoft.Office.Interop.Excel.XlSheetVisibility.xlSheetVeryHidden)
            {
                Globals.Sheet2.Visible = Microsoft.Office.Interop.Excel.XlSheetVisibility.xlSheetVisible;
            }

            if (Globals.Sheet3.Visible == Microsoft.Office.Interop.Excel.XlSheetVisibility.xlSheetVeryHidden)
            {
                Globals.Sheet3.Visible = Microsoft.Office.Interop.Excel.XlSheetVisibility.xlSheetVisible;
            }

            Globals.Sheet9.Visible = Microsoft.Office.Interop.Excel.XlSheetVisibility.xlSheetVeryHidden;
            Globals.Sheet2.clearPrintArea();
            Globals.Sheet3.clearPrintArea();
            Globals.Sheet4.clearPrintArea();
            Globals.Sheet6.clearPrintArea();
            Globals.Sheet7.clearPrintArea();
            Globals.Sheet5.clearPrintArea();
        }

        private void print_details_Click(object sender, EventArgs e)
        {
            string origprinter = null;
            origprinter = Globals.ThisWorkbook.Application.ActivePrinter;
            try
            {
                if (!System.Threading.Thread.CurrentThread.CurrentUICulture.Name.Contains("tr-TR"))
                {
                    Globals.ThisWorkbook.Application.ActivePrinter = PrinterList.GetDeviceName(((Prn)this.ddPrinter.SelectedValue).Name, TAWorkbook.Properties.Resources.ON);
                }
                else
                {
                    Globals.ThisWorkbook.Application.ActivePrinter = PrinterList.GetDeviceName(((Prn)this.ddPrinter.SelectedValue).Name, TAWorkbook.Properties.Resources.ON, "tr");
                }
            }
            catch
            {
                throw new Exception(TAWorkbook.Properties.Resources.UNABLEPRINT);
            }

            Globals.Sheet2.setPrintArea();
            Globals.Sheet2.PrintOutEx(Type.Missing, Type.Missing, 1, true, Type.Missing, Type.Missing, Type.Missing, Type.Missing, false);
            Globals.ThisWorkbook.Application.ActivePrinter = origprinter;
            Globals.Sheet2.clearPrintArea();
            Globals.Sheet3.clearPrintArea();
            Globals.Sheet4.clearPrintArea();
            Globals.Sheet6.clearPrintArea();
            Globals.Sheet7.clearPrintArea();
            Globals.Sheet5.clearPrintArea();
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ActionsPaneControl));
            this.btnGenerateTestSheets = new System.Windows.Forms.Button();
            this.ddPrinter = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.btnImportResult = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.tbAccntCode = new System.Windows.Forms.TextBox();
            this.btnGenerateReports = new System.Windows.Forms.Button();
            this.btnImportResultsMFP = new System.Windows.Forms.Button();
            this.Print = new System.Windows.Forms.Button();
            this.print_details = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // btnGenerateTestSheets
            // 
            resources.ApplyResources(this.btnGenerateTestSheets, "btnGenerateTestSheets");
            this.btnGenerateTestSheets.Name = "btnGenerateTestSheets";
            this.btnGenerateTestSheets.UseVisualStyleBackColor = true;
            this.btnGenerateTestSheets.Click += new System.EventHandler(this.btnGenerateTestSheets_Click);
            // 
            // ddPrinter
            // 
            resources.ApplyResources(this.ddPrinter, "ddPrinter");
            this.ddPrinter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ddPrinter.FormattingEnabled = true;
            this.ddPrinter.Name = "ddPrinter";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // btnImportResult
            // 
            resources.ApplyResources(this.btnImportResult, "btnImportResult");
            this.btnImportResult.Name = "btnImportResult";
            this.btnImportResult.UseVisualStyleBackColor = true;
            this.btnImportResult.Click += new System.EventHandler(this.btnImportResult_Click);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // tbAccntCode
            // 
            resources.ApplyResources(this.tbAccntCode, "tbAccntCode");
            this.tbAccntCode.Name = "tbAccntCode";
            // 
            // btnGenerateReports
            // 
            this.btnGenerateReports.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.btnGenerateReports, "btnGenerateReports");
            this.btnGenerateReports.Name = "btnGenerateReports";
            this.btnGenerateReports.UseVisualStyleBackColor = false;
            this.btnGenerateReports.Click += new System.EventHandler(this.btnGenerateReports_Click);
            // 
            // btnImportResultsMFP
            // 
            resources.ApplyResources(this.btnImportResultsMFP, "btnImportResultsMFP");
            this.btnImportResultsMFP.Name = "btnImportResultsMFP";
            this.btnImportResultsMFP.UseVisualStyleBackColor = true;
            this.btnImportResultsMFP.Click += new System.EventHandler(this.btnImportResultsMFP_Click);
            // 
            // Print
            // 
            this.Print.BackColor = System.Drawing.SystemColors.Control;
            this.Print.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.Print, "Print");
            this.Print.Name = "Print";
            this.Print.UseVisualStyleBackColor = false;
            this.Print.Click += new System.EventHandler(this.Print_Click);
            // 
            // print_details
            // 
            this.print_details.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.print_details, "print_details");
            this.print_details.Name = "print_details";
            this.print_details.UseVisualStyleBackColor = false;
            this.print_details.Click += new System.EventHandler(this.print_details_Click);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // ActionsPaneControl
            // 
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.print_details);
            this.Controls.Add(this.Print);
            this.Controls.Add(this.btnImportResultsMFP);
            this.Controls.Add(this.btnGenerateReports);
            this.Controls.Add(this.tbAccntCode);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.btnImportResult);
            this.Controls.Add(this.btnGenerateTestSheets);
            this.Controls.Add(this.ddPrinter);
            this.Controls.Add(this.label1);
            this.Cursor = System.Windows.Forms.Cursors.Default;
            this.Name = "ActionsPaneControl";
            resources.ApplyResources(this, "$this");
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }
    }
}
