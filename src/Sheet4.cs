/*
 * Runs a grade-settings worksheet. The user picks a grading scheme (plus/minus letters, plain
 * letters, or a numbered custom scale of 1–20 grades), edits grade labels in column A and
 * percentage thresholds in column B from row 7, and presses Go to grade every student and chart
 * the results. Each scheme keeps its own in-memory list of label/threshold pairs. Switching
 * schemes saves the visible rows into the outgoing list and writes the incoming list, so edits
 * survive a switch. The chosen scheme, custom count and chart type are stored in named ranges on
 * Sheet8 and restored at startup. Go runs AssignGrades, SetGradeCount and ChangeChartType in that
 * order, each reading cells the previous one wrote.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using System.Collections.Generic;
using TAWorkbook.Properties;
using Office = Microsoft.Office.Core;
using Excel = Microsoft.Office.Interop.Excel;
using Tools = Microsoft.Office.Tools.Excel;

namespace TAWorkbook
{
    public partial class Sheet4
    {
        /// <summary>
        /// First grade row; row 6 holds the column headers. The fixed row bounds used below (19,
        /// 11, C7) assume this stays 7.
        /// </summary>
        int GRADE_START_ROW = 7;

        // The chart in E6:L27 ends the printed content.
        const int PRINT_AREA_END_ROW = 27;

        /// <summary>
        /// Starts at -1 so the first SelectedIndexChanged calls saveGradeSettings(-1), which
        /// matches no branch and saves nothing over the lists loaded at startup.
        /// </summary>
        int curIndex = -1; //indicates the current grade type displayed

        /// <summary>
        /// This sheet's own instance, reset on scheme changes; AssignGrades and SetGradeCount use
        /// Globals.ThisWorkbook.test_data instead.
        /// </summary>
        TestData test_data = new TestData();

        /// <summary>
        /// Default thresholds per scheme, replaced by the sheet's cell values whenever a scheme is
        /// saved.
        /// </summary>
        List<KeyValuePair<string, int>> plus_minus_grades = new List<KeyValuePair<string, int>>();
        List<KeyValuePair<string, int>> no_pm_grades = new List<KeyValuePair<string, int>>();
        List<KeyValuePair<string, int>> custom_grades = new List<KeyValuePair<string, int>>();

        /// <summary>
        /// Passed for optional COM parameters the Excel interop calls leave at their defaults.
        /// </summary>
        object missing = System.Type.Missing;

        private void Sheet4_Startup(object sender, System.EventArgs e)
        {
            // The sheet must be unprotected while cells are written; ChangeChartType at the end of
            // startup protects it again.
            Unprotect("");
            // Resource strings are looked up by CurrentUICulture, so this makes every Resources
            // label below follow Excel's UI language.
            Thread.CurrentThread.CurrentUICulture
                = new System.Globalization.CultureInfo(Application.LanguageSettings.get_LanguageID(Office.MsoAppLanguageID.msoLanguageIDUI));

            GradeType.Items.Add(Resources.S4A_PM);
            GradeType.Items.Add(Resources.S4A);
            GradeType.Items.Add(Resources.S4_CUSTOM);

            ChartType.Items.Add(Resources.S4BAR);
            ChartType.Items.Add(Resources.S4PIE);

            button1.Text = Resources.S4GO;
            button1.AutoSize = false;

            // The defaults must be in place before the restore below, which may overwrite one list
            // from the sheet's saved cells.
            setPMGrades();
            setGrades();
            setCustom();

            if (Globals.Sheet8.Range["GradeType"].Value != null)
            {
                if (Convert.ToInt32(Globals.Sheet8.Range["GradeType"].Value) == 0)
                {
                    // Reads the persisted rows into the list before the SelectedIndex assignment
                    // below clears the cells and refills them from that list; without this the
                    // saved edits would be replaced by the defaults.
                    saveGradeSettings(0);
                }
                else if (Convert.ToInt32(Globals.Sheet8.Range["GradeType"].Value) == 1)
                {
                    saveGradeSettings(1);
                }
                else if (Convert.ToInt32(Globals.Sheet8.Range["GradeType"].Value) == 2)
                {
                    saveGradeSettings(2);
                    // Setting the value fires customNum_ValueChanged, which clears the cells and
                    // writes new labels. The custom list was already read above, and the
                    // SelectedIndex change below writes it back.
                    // A count never changed from 1 was never stored, and the control keeps its 1.
                    if (Globals.Sheet8.Range["CustomNum"].Value != null)
                    {
                        // For example, a stored count of 4 fires the handler, which clears the
                        // rows and writes labels "3 ", "2 ", "1 ", "0 " into rows 7–10.
                        customNum.Value = Convert.ToInt32(Globals.Sheet8.Range["CustomNum"].Value);
                    }
                }

                // curIndex is still -1 here, so the handler saves nothing and writes the list just
                // read back into the cells.
                GradeType.SelectedIndex = Convert.ToInt32(Globals.Sheet8.Range["GradeType"].Value);
            }
            else
            {
                GradeType.SelectedIndex = 0;
            }
            if (Globals.Sheet8.Range["ChartType"].Value != null)
            {
                ChartType.SelectedIndex = Convert.ToInt32(Globals.Sheet8.Range["ChartType"].Value);
            }
            else
            {
                ChartType.SelectedIndex = 0;
            }

            base.Cells[1, 3].Value = Resources.TITLE;
            base.Cells[3, 4].Value = Resources.S4_GRADESETTINGS;
            base.Cells[4, 1].Value = Resources.S4_GSTYLE;
            base.Cells[4, 3].Value = Resources.S4_NUM_GRADES;
            base.Cells[4, 5].Value = Resources.S4_CHARTTYPE;
            base.Cells[6, 1].Value = Resources.S4_GRADE;
            base.Cells[6, 2].Value = Resources.S4_RANGE;
            base.Cells[6, 3].Value = Resources.S4_NUMGRADES;
            base.Cells[6, 4].Value = Resources.S4_PERCENT;

            Globals.Sheet4.Name = Resources.TAB_S4;

            // Threshold cells in column B, rows 8–26, get a localized error title and message for
            // their data validation.
            for (int i = 8; i <= 26; i++)
            {
                base.Cells[i, 2].Validation.ShowError = true;
                base.Cells[i, 2].Validation.ErrorTitle = Resources.DV_THRESH_TITLE;
                base.Cells[i, 2].Validation.ErrorMessage = Resources.DV_THRESH_MSG;
            }

            // Builds the chart once at startup; this also protects the sheet again.
            ChangeChartType(ChartType.SelectedIndex);
        }

        public void setPrintArea()
        {
            // With PRINT_AREA_END_ROW at 27 this sets "A6:M27": the headers, up to 20 grade rows
            // and the chart.
            Globals.Sheet4.PageSetup.PrintArea = "A6:M" + PRINT_AREA_END_ROW;
        }

        public void clearPrintArea()
        {
            Globals.Sheet4.PageSetup.PrintArea = "";
            Globals.Sheet4.DisplayPageBreaks = false;
        }

        private void setPMGrades()
        {
            // Ordered from highest threshold to lowest; AssignGrades relies on this order. "F" at
            // 0 catches every remaining percentage.
            plus_minus_grades.Add(new KeyValuePair<string, int>("A+",  98));
            plus_minus_grades.Add(new KeyValuePair<string, int>("A",   95));
            plus_minus_grades.Add(new KeyValuePair<string, int>("A-",  90));
            plus_minus_grades.Add(new KeyValuePair<string, int>("B+",  88));
            plus_minus_grades.Add(new KeyValuePair<string, int>("B",   85));
            plus_minus_grades.Add(new KeyValuePair<string, int>("B-",  80));
            plus_minus_grades.Add(new KeyValuePair<string, int>("C+",  78));
            plus_minus_grades.Add(new KeyValuePair<string, int>("C",   75));
            plus_minus_grades.Add(new KeyValuePair<string, int>("C-",  70));
            plus_minus_grades.Add(new KeyValuePair<string, int>("D+",  68));
            plus_minus_grades.Add(new KeyValuePair<string, int>("D",   65));
            plus_minus_grades.Add(new KeyValuePair<string, int>("D-",  60));
            plus_minus_grades.Add(new KeyValuePair<string, int>("F",    0));
        }

        private void setGrades()
        {
            no_pm_grades.Add(new KeyValuePair<string, int>("A", 90));
            no_pm_grades.Add(new KeyValuePair<string, int>("B", 80));
            no_pm_grades.Add(new KeyValuePair<string, int>("C", 70));
            no_pm_grades.Add(new KeyValuePair<string, int>("D", 60));
            no_pm_grades.Add(new KeyValuePair<string, int>("F", 0));
        }

        private void setCustom()
        {
            // A single grade labelled "1" with threshold 0, matching customNum's starting value of
            // 1.
            custom_grades.Add(new KeyValuePair<string, int>("1", 0));
        }

        /// <summary>
        /// Copies the visible rows for the given scheme back into that scheme's list; any other
        /// index, such as -1, changes nothing. Blank cells read back as an empty label and a
        /// threshold of 0.
        /// </summary>
        private void saveGradeSettings(int index)
        {
            if (index == 0)
            {
                plus_minus_grades.Clear();

                // 13 rows, 7–19, one per plus/minus grade.
                for (int i = GRADE_START_ROW; i <= 19; i++)
                {
                    plus_minus_grades.Add(
                        new KeyValuePair<string, int>(
                            Convert.ToString(base.Cells[i, 1].Value),
                            Convert.ToInt32(base.Cells[i, 2].Value)
                            )
                        );
                }
            }
            else if(index == 1)
            {
                no_pm_grades.Clear();

                // 5 rows, 7–11.
                for (int i = GRADE_START_ROW; i <= 11; i++)
                {
                    no_pm_grades.Add(
                        new KeyValuePair<string, int>(
                            Convert.ToString(base.Cells[i, 1].Value),
                            Convert.ToInt32(base.Cells[i, 2].Value)
                            )
                        );
                }
            }
            else if(index == 2)
            {
                custom_grades.Clear();

                int end_row;

                // At startup customNum still holds 1 while the saved count is only on Sheet8, so
                // the stored count decides how many rows are read. For example, a stored count of
                // 4 gives end_row 11 and rows 7–10.
                if (customNum.Value == 1 && Globals.Sheet8.Range["CustomNum"].Value != null)
                {
                    end_row = Convert.ToInt32(Globals.Sheet8.Range["CustomNum"].Value) + GRADE_START_ROW;
                }
                else
                {
                    end_row = Convert.ToInt32(customNum.Value) + GRADE_START_ROW;
                }

                for (int i = GRADE_START_ROW; i < end_row; i++)
                {
                    custom_grades.Add(
                        new KeyValuePair<string, int>(
                            Convert.ToString(base.Cells[i, 1].Value),
                            Convert.ToInt32(base.Cells[i, 2].Value)
                            )
                        );
                }
            }
        }

        private void createCustom(int num)
        {
            clearCells();

            // Labels count down to zero. For example, num = 3 writes "2 ", "1 ", "0 " into rows 7,
            // 8, 9. Column B is left empty, so every threshold starts at 0.
            for (int i = GRADE_START_ROW, r = num; r > 0; i++, r--)
            {
                base.Cells[i, 1].Value = (r - 1).ToString() + " ";
            }
        }

        private void clearCells()
        {
            // Clears A7:D26, twenty rows across label, threshold, count and percent, which covers
            // the largest custom scale of 20 grades.
            base.Cells.Range["A" + GRADE_START_ROW, "D" + (GRADE_START_ROW + 19)].Value = null;
        }

        //sets the grades for the left and middle columns
        private void fillCells(List<KeyValuePair<string, int>> list)
        {
            // Writes row by row from row 7 in list order; columns C and D stay as clearCells left
            // them.
            int i = 0;

            foreach(KeyValuePair<string, int> kvp in list)
            {
                base.Cells[GRADE_START_ROW + i, 1].Value = kvp.Key;
                base.Cells[GRADE_START_ROW + i, 2].Value = kvp.Value;

                i++;
            }
        }

        internal void AssignGrades()
        {
            // Shadows the field: grading works on the workbook-wide data, not this sheet's own
            // TestData.
            TestData test_data = Globals.ThisWorkbook.test_data;

            //initializes a container for the grades and grade thresholds
            List<string> tgrades = new List<string>();
            // Thresholds and labels are read from the cells, not the lists, so unsaved edits on
            // the sheet are used.
            List<float> thresholds = new List<float>();

            //for each scheme, loads the threshold / grade values from the sheet
            if (GradeType.SelectedIndex == 0)
            {
                for (int i = GRADE_START_ROW; i <= 19; i++)
                {
                    thresholds.Add(Convert.ToSingle(base.Cells[i, 2].Value));
                    tgrades.Add(Convert.ToString(base.Cells[i, 1].Value));
                }
            }
            else if (GradeType.SelectedIndex == 1)
            {
                for (int i = GRADE_START_ROW; i <= 11; i++)
                {
                    thresholds.Add(Convert.ToSingle(base.Cells[i, 2].Value));
                    tgrades.Add(Convert.ToString(base.Cells[i, 1].Value));
                }
            }
            else
            {
                // customNum.Value rows. For example, a value of 4 reads rows 7–10.
                for (int i = GRADE_START_ROW; i < customNum.Value + GRADE_START_ROW; i++)
                {
                    thresholds.Add(Convert.ToSingle(base.Cells[i, 2].Value));
                    tgrades.Add(Convert.ToString(base.Cells[i, 1].Value));
                }
            }

            //for each student
            for (int x = 0; x < test_data.NumStudents; x++)
            {
                Student student = test_data.GetStudent(x);
                // Cleared so the previous run's grade never carries over.
                student.grade = null;

                // Converts the stored fraction to the 0–100 scale of the thresholds. For example,
                // 0.87 becomes 87.
                float per = student.percentage * 100;

                //find the grade they earned
                for (int i = 0; i < tgrades.Count; i++)
                {
                    // Assigned before the test, so a percentage below every threshold ends with
                    // the last row's grade.
                    student.grade = tgrades[i];

                    // The first row, top down, whose threshold the percentage meets wins. With
                    // plus/minus defaults, 87 fails A+ 98, A 95, A- 90 and B+ 88, then meets B 85
                    // and gets "B".
                    if (i == thresholds.Count || per >= thresholds[i])
                    {
                        break;
                    }
                }

                test_data.AddGrade(student.grade);
            }
        }

        // The last grade row of the selected scheme, where the grade chart's data ends.
        internal int LastGradeRow()
        {
            // Plus/minus gives 19, plain letters 11, and a custom count of 4 gives 7 + 4 − 1 = 10.
            int end_row = 0;

            if (GradeType.SelectedIndex == 0)
            {
                end_row = GRADE_START_ROW + 12;
            }
            else if(GradeType.SelectedIndex == 1)
            {
                end_row = GRADE_START_ROW + 4;
            }
            else
            {
                end_row = GRADE_START_ROW + (int) customNum.Value - 1;
            }

            return end_row;
        }

        private void ChangeChartType(int type)
        {
            Unprotect("");

            int end_row = LastGradeRow();

            // Re-read after the chart is added, because the collection then holds the new chart.
            Excel.ChartObjects co = (Excel.ChartObjects)Globals.Sheet4.ChartObjects(missing);

            // Removes the chart this code added earlier; a chart object that is not a registered
            // control, for example one kept in a saved workbook, is deleted instead, so only one
            // chart sits in E6:L27.
            if (base.Controls.Contains("chart4"))
            {
                base.Controls.Remove("chart4");
            }
            else if (co.Count >= 1)
            {
                ((Excel.ChartObject)co.Item(1)).Delete();
            }

            // Column A supplies the grade labels and column D the percentage formulas that
            // SetGradeCount writes.
            Excel.Range r = Globals.Sheet4.Range["A7:A" + end_row];
            Excel.Range r2 = Globals.Sheet4.Range["D7:D" + end_row];

            // The chart covers E6:L27, the area PRINT_AREA_END_ROW is chosen to include.
            Tools.Chart chart = base.Controls.AddChart(base.Range["E6:L27"], "chart4");

            chart.SetSourceData(base.Application.Union(r, r2), Excel.XlRowCol.xlColumns);

            co = (Excel.ChartObjects)Globals.Sheet4.ChartObjects(missing);

            ((Excel.ChartObject)co.Item(1)).Locked = false;

            if (type == 0)
            {
                chart.ChartType = Excel.XlChartType.xl3DColumnClustered;

                Excel.Axis axis = (Excel.Axis)chart.Axes(Excel.XlAxisType.xlValue, Excel.XlAxisGroup.xlPrimary);
                // Column D holds fractions of the class total, so the value axis runs from 0 to 1
                // in steps of 0.1.
                axis.MinimumScale = 0;
                axis.MaximumScale = 1;
                axis.MajorUnit = .1;
                axis.HasDisplayUnitLabel = false;
                axis.HasTitle = false;

                chart.ChartStyle = 11;

                axis.HasDisplayUnitLabel = false;
                axis.HasTitle = false;
            }
            else
            {
                chart.ChartType = Excel.XlChartType.xl3DPie;

                chart.ApplyDataLabels(
                                Excel.XlDataLabelsType.xlDataLabelsShowLabel,
                                missing, missing, missing, missing, true, true, missing, missing, missing
                                );

                chart.ChartStyle = 10;

                chart.Elevation = 50;
            }

            // Blank percent cells, such as rows cleared after a scheme change, are left out of the
            // chart.
            chart.DisplayBlanksAs = Excel.XlDisplayBlanksAs.xlNotPlotted;
            chart.HasLegend = false;
            chart.HasTitle = true;

            chart.ProtectFormatting = false;
            chart.ProtectData = false;
            chart.ProtectFormatting = false;
            chart.ProtectSelection = false;

            chart.ChartTitle.Text = Resources.HISTOGRAM;

            // Persists the choice so startup can restore it.
            Globals.Sheet8.Range["ChartType"].Value = type;

            // Password "" matches the Unprotect("") calls. The last three arguments allow
            // formatting cells, columns and rows on the protected sheet.
            base.Protect("", missing, missing, missing, missing, true, true, true); //always protect sheet after first unprotect
        }

        internal void SetGradeCount()
        {
            Globals.Sheet4.Unprotect();

            TestData test_data = Globals.ThisWorkbook.test_data;

            if (GradeType.SelectedIndex == 0)
            {
                for (int i = GRADE_START_ROW; i <= 19; i++)
                {
                    try
                    {
                        // A label with no students in the histogram throws KeyNotFoundException,
                        // and the catch writes 0 to both count and percent.
                        base.Cells[i, 3].Value = test_data.GradeHistogram[Convert.ToString(base.Cells[i, 1].Value)];
                        // Percent is a live formula over rows 7–19, so it updates if a count is
                        // edited by hand.
                        base.Cells[i, 4].Value = "=C" + i + "/SUM(C7:C19)";
                    }
                    catch (KeyNotFoundException)
                    {
                        base.Cells[i, 3].Value = 0;
                        base.Cells[i, 4].Value = 0;
                    }
                }
            }
            else if (GradeType.SelectedIndex == 1)
            {
                for (int i = GRADE_START_ROW; i <= 11; i++)
                {
                    try
                    {
                        base.Cells[i, 3].Value = test_data.GradeHistogram[Convert.ToString(base.Cells[i, 1].Value)];
                        base.Cells[i, 4].Value = "=C" + i + "/SUM(C7:C11)";
                    }
                    catch (KeyNotFoundException)
                    {
                        base.Cells[i, 3].Value = 0;
                        base.Cells[i, 4].Value = 0;
                    }
                }
            }
            else
            {
                for (int i = GRADE_START_ROW; i < customNum.Value + GRADE_START_ROW; i++)
                {
                    try
                    {
                        base.Cells[i, 3].Value = test_data.GradeHistogram[Convert.ToString(base.Cells[i, 1].Value)];
                        // For example, a count of 3 fills rows 7–9, and each formula reads
                        // "=C7/SUM(C7:C10)".
                        base.Cells[i, 4].Value = "=C" + i + "/SUM(C7:C" + (customNum.Value + GRADE_START_ROW) + ")";
                    }
                    catch (KeyNotFoundException)
                    {
                        base.Cells[i, 3].Value = 0;
                        base.Cells[i, 4].Value = 0;
                    }
                }
            }

            // The sheet is made visible once grade counts are in place.
            Globals.Sheet4.Visible = Excel.XlSheetVisibility.xlSheetVisible;

            base.Protect("", missing, missing, missing, missing, true, true, true);
        }

        private void GradeType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (GradeType.SelectedIndex == 0)
            {
                // The count control is only editable while the custom scheme is shown.
                if (curIndex == 2)
                {
                    customNum.Enabled = false;
                }

                // Saves the outgoing scheme's visible rows before clearCells wipes them.
                saveGradeSettings(curIndex);

                curIndex = 0;

                clearCells();

                test_data.ResetGradeHistogram();

                fillCells(plus_minus_grades);

                Globals.Sheet8.Range["GradeType"].Value = 0;
            }
            else if (GradeType.SelectedIndex == 1)
            {
                if (curIndex == 2)
                {
                    customNum.Enabled = false;
                }

                saveGradeSettings(curIndex);

                curIndex = 1;

                clearCells();

                test_data.ResetGradeHistogram();

                fillCells(no_pm_grades);

                Globals.Sheet8.Range["GradeType"].Value = 1;
            }
            else
            {
                saveGradeSettings(curIndex);

                curIndex = 2;

                clearCells();

                test_data.ResetGradeHistogram();

                // Enabled before fillCells; changing the count later triggers createCustom, which
                // replaces the labels.
                customNum.Enabled = true;

                fillCells(custom_grades);

                Globals.Sheet8.Range["GradeType"].Value = 2;
            }
        }

        private void customNum_ValueChanged(object sender, EventArgs e)
        {
            createCustom((int)customNum.Value);
            // Stored so the count and its row range can be restored at startup.
            Globals.Sheet8.Range["CustomNum"].Value = customNum.Value;
        }

        private void button1_Click(object sender, EventArgs e)
        {
            // Reset first so SetGradeCount sees only the grades this run's AssignGrades adds.
            Globals.ThisWorkbook.test_data.ResetGradeHistogram();

            AssignGrades();
            SetGradeCount(); //Retrieves histogram from test_data
            // The chart is rebuilt here and at startup, so a new ChartType choice takes effect on
            // Go.
            ChangeChartType(ChartType.SelectedIndex);
        }

        #region VSTO Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InternalStartup()
        {
            this.GradeType.SelectedIndexChanged += new System.EventHandler(this.GradeType_SelectedIndexChanged);
            this.customNum.ValueChanged += new System.EventHandler(this.customNum_ValueChanged);
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // FinishInitialization calls this before OnStartup, so Sheet4_Startup runs with these
            // handlers already attached and its SelectedIndex and Value changes reach them.
            this.Startup += new System.EventHandler(this.Sheet4_Startup);
        }

        #endregion
    }
}
