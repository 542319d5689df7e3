using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;
using Microsoft.VisualStudio.Tools.Applications.Runtime;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace TAWorkbook.Tests
{
    /// <summary>
    /// A copy of the shipped document, opened once for the process (Globals takes each host item
    /// once), and what a user does with it: fill in Sheet1, click the pane's buttons.
    /// </summary>
    static class Book
    {
        private static DocumentHost host;
        internal static string Folder;

        internal static DocumentHost Host
        {
            get
            {
                if (host == null)
                {
                    Folder = Path.Combine(Path.GetTempPath(), "taworkbook-tests-" + Guid.NewGuid().ToString("N"));
                    Directory.CreateDirectory(Folder);
                    foreach (string file in Directory.GetFiles(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Workbook")))
                        File.Copy(file, Path.Combine(Folder, Path.GetFileName(file)));
                    host = DocumentHost.Open(Folder, typeof(ThisWorkbook).Assembly);
                }
                return host;
            }
        }

        internal static ActionsPaneControl Pane
        {
            get { return Host.HostItems.OfType<ThisWorkbook>().Single().ActionsPane.Controls.OfType<ActionsPaneControl>().Single(); }
        }

        internal static string MfpData
        {
            get { return Environment.GetEnvironmentVariable("TAWORKBOOK_MFP_DATA") ?? "run/mfp"; }
        }

        /// <summary>Fills in the test settings and the roster, one row a student: name, second
        /// line, ID.</summary>
        internal static void Roster(object questions, object choices, object essays, params object[][] students)
        {
            Sheet1 sheet = Host.HostItems.OfType<Sheet1>().Single();
            sheet.Range["StudentTable"].Value = null;
            sheet.Range["Class"].Value = "Biology 1";
            sheet.Range["Test"].Value = "Quiz \"3\"";
            sheet.Range["Date"].Value = new DateTime(2026, 12, 1);
            sheet.Range["Questions"].Value = questions;
            sheet.Range["NumChoices"].Value = choices;
            sheet.Range["Essay_Questions"].Value = essays;
            int first = sheet.Range["StudentTable"].Row;
            for (int i = 0; i < students.Length; i++)
                for (int c = 0; c < 3; c++)
                    sheet.Cells[first + i, c + 1].Value = students[i][c];
            Select("MFP");
        }

        /// <summary>A small class: three students, three questions of four choices, one wrong
        /// answer and a blank among them; imported from a file.</summary>
        internal static void SmallClass()
        {
            Roster(3, 4, null, new object[] { "Ann Lee", "Period 2", 1001 }, new object[] { "Bob Ray", null, 1002 }, new object[] { "Cy Orr", null, 1003 });
            ImportFile("Key,A,B,C\n1001,A,B,C\n1002,A,C,\n1003,B,B,A\n");
        }

        /// <summary>What the stand-in prints while the action runs.</summary>
        internal static string Printed(Action action)
        {
            TextWriter console = Console.Out;
            var output = new StringWriter();
            Console.SetOut(output);
            try
            {
                action();
            }
            finally
            {
                Console.SetOut(console);
            }
            return output.ToString();
        }

        internal static void Select(string printer)
        {
            ComboBox list = (ComboBox)Pane.Controls["ddPrinter"];
            list.SelectedIndex = list.Items.Cast<Prn>().ToList().FindIndex(p => p.Name == printer);
        }

        internal static void Click(Control control)
        {
            try
            {
                typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { EventArgs.Empty });
            }
            catch (TargetInvocationException e)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            }
        }

        internal static void Click(string button)
        {
            Click(Pane.Controls[button]);
        }

        private static IEnumerable<Control> All(Control parent)
        {
            return parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c)));
        }

        /// <summary>Import file: the open-file dialog is a form of this process under Mono, so a
        /// timer types the file's path into it and presses Open.</summary>
        internal static void ImportFile(string csv)
        {
            string path = Path.Combine(Folder, "results.csv");
            File.WriteAllText(path, csv);
            var timer = new Timer { Interval = 300 };
            timer.Tick += (sender, e) =>
            {
                Form dialog = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal);
                if (dialog == null)
                    return;
                timer.Stop();
                All(dialog).First(c => c.GetType() == typeof(ComboBox) && c.Text == "").Text = path;
                All(dialog).OfType<Button>().First(b => b.Text == "Open").PerformClick();
            };
            timer.Start();
            try
            {
                Click("btnImportResult");
            }
            finally
            {
                timer.Dispose();
            }
        }
    }
}
