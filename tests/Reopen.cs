using System;
using Microsoft.VisualStudio.Tools.Applications.Runtime;

namespace TAWorkbook.Tests
{
    /// <summary>Reopens a saved document in a process of its own, as the host does, and tells
    /// what came back.</summary>
    static class Program
    {
        static void Main(string[] args)
        {
            DocumentHost.Open(args[0], typeof(ThisWorkbook).Assembly);
            TestData data = Globals.ThisWorkbook.test_data;
            Console.WriteLine("GradeType=" + Globals.Sheet4.GradeType.SelectedIndex + " ChartType=" + Globals.Sheet4.ChartType.SelectedIndex
                + " Students=" + data.NumStudents + " Points=" + data.GetStudent(0).points + " Grade=" + data.GetStudent(0).grade
                + " Answer=" + Globals.Sheet2.Cells[8, 3].Value);
        }
    }
}
