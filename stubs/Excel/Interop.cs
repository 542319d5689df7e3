// Stand-in for the Excel object model (Microsoft.Office.Interop.Excel and Microsoft.Office.Core):
// only the types and members that TAWorkbook calls. Cells live in memory; charts, validation and
// page setup keep what is set on them; protecting and selecting do nothing; printing writes text to
// standard output.
using System;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace Microsoft.Office.Core
{
    public enum MsoAppLanguageID { msoLanguageIDUI = 2 }
}

namespace Microsoft.Office.Interop.Excel
{
    public enum XlSheetVisibility { xlSheetHidden = 0, xlSheetVeryHidden = 2, xlSheetVisible = -1 }
    public enum XlRangeValueDataType { xlRangeValueDefault = 10 }
    public enum XlRowCol { xlColumns = 2 }
    public enum XlChartType { xlColumnClustered = 51, xl3DColumnClustered = 54, xl3DPie = -4102 }
    public enum XlAxisType { xlValue = 2 }
    public enum XlAxisGroup { xlPrimary = 1 }
    public enum XlDataLabelsType { xlDataLabelsShowLabel = 4 }
    public enum XlDisplayBlanksAs { xlNotPlotted = 1 }

    /// <summary>The application: its language and the printer that printing goes to.</summary>
    public class Application
    {
        private static string activePrinter;

        public LanguageSettings LanguageSettings { get { return new LanguageSettings(); } }

        /// <summary>"name on port", as the Devices registry value gives the port; the default
        /// printer until set. Only a name starting with an installed printer is taken.</summary>
        public string ActivePrinter
        {
            get
            {
                if (activePrinter == null)
                {
                    string name = new PrinterSettings().PrinterName;
                    string port = null;
                    using (var key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(@"Software\Microsoft\Windows NT\CurrentVersion\Devices"))
                        port = key == null ? null : key.GetValue(name) as string;
                    activePrinter = name + " on " + (port == null ? name : port.Substring(port.IndexOf(',') + 1));
                }
                return activePrinter;
            }
            set
            {
                if (value == null || !PrinterSettings.InstalledPrinters.Cast<string>().Any(p => value.StartsWith(p + " ") || value.Contains(" " + p + " ")))
                    throw new ArgumentException("Printer not found: " + value);
                activePrinter = value;
            }
        }

        public Range Union(Range arg1, Range arg2)
        {
            return new Range(arg1.Sheet, arg1.Areas.Concat(arg2.Areas));
        }
    }

    public class LanguageSettings
    {
        public int get_LanguageID(Microsoft.Office.Core.MsoAppLanguageID id)
        {
            // Ignores id and returns the LCID of the thread's current UI culture, where Excel
            // gives the language of the Office user interface.
            return System.Threading.Thread.CurrentThread.CurrentUICulture.LCID;
        }

        public LanguageIDs LanguageID { get { return new LanguageIDs(this); } }

        public class LanguageIDs
        {
            private readonly LanguageSettings settings;
            internal LanguageIDs(LanguageSettings settings) { this.settings = settings; }
            public int this[Microsoft.Office.Core.MsoAppLanguageID id] { get { return settings.get_LanguageID(id); } }
        }
    }

    public class Validation
    {
        public bool ShowError { get; set; }
        public bool ShowInput { get; set; }
        public string ErrorTitle { get; set; }
        public string ErrorMessage { get; set; }
        public string InputTitle { get; set; }
        public string InputMessage { get; set; }
    }

    public class PageSetup
    {
        public string PrintArea { get; set; }
    }

    public class Axis
    {
        public double MinimumScale { get; set; }
        public double MaximumScale { get; set; }
        public double MajorUnit { get; set; }
        public bool HasDisplayUnitLabel { get; set; }
        public bool HasTitle { get; set; }
    }

    public class ChartTitle
    {
        public string Text { get; set; }
    }

    /// <summary>A chart embedded in a sheet, as the sheet's ChartObjects give it.</summary>
    public class ChartObject
    {
        internal readonly Worksheet Sheet;
        internal readonly Microsoft.Office.Tools.Excel.Chart Chart;
        internal ChartObject(Worksheet sheet, Microsoft.Office.Tools.Excel.Chart chart) { Sheet = sheet; Chart = chart; }
        public bool Locked { get; set; }
        public void Delete() { Sheet.Charts.Remove(Chart); }
    }

    public class ChartObjects
    {
        private readonly List<ChartObject> items;
        internal ChartObjects(Worksheet sheet) { items = sheet.Charts.Select(c => new ChartObject(sheet, c)).ToList(); }
        public int Count { get { return items.Count; } }
        /// <summary>
        /// Takes only a 1-based number; a chart name, which Excel's Item also accepts, fails in
        /// Convert.ToInt32.
        /// </summary>
        public object Item(object index) { return items[Convert.ToInt32(index) - 1]; }
    }

    public class RangeCount
    {
        public int Count { get; internal set; }
    }

    /// <summary>Ranges and names given by A1 text, as Worksheet.Range and Range.Range take them.</summary>
    public class RangeAccessor
    {
        private readonly Worksheet sheet;
        private readonly int row, col;
        internal RangeAccessor(Worksheet sheet, int row, int col) { this.sheet = sheet; this.row = row; this.col = col; }

        public Range this[object Cell1, object Cell2 = null]
        {
            get
            {
                Range a = sheet.Resolve(Convert.ToString(Cell1), row, col);
                if (Cell2 == null || Cell2 == Type.Missing) return a;
                Range b = sheet.Resolve(Convert.ToString(Cell2), row, col);
                return new Range(a.Sheet, new[] { new Area(Math.Min(a.Row, b.Row), Math.Min(a.Column, b.Column),
                    Math.Max(a.LastRow, b.LastRow), Math.Max(a.LastColumn, b.LastColumn)) });
            }
        }
    }

    public class Area
    {
        public readonly int R1, C1, R2, C2;
        public Area(int r1, int c1, int r2, int c2) { R1 = r1; C1 = c1; R2 = r2; C2 = c2; }
    }

    /// <summary>One block of cells (or several, after Union) on one sheet.</summary>
    public class Range
    {
        internal readonly Worksheet Sheet;
        internal readonly List<Area> Areas;

        internal Range(Worksheet sheet, IEnumerable<Area> areas) { Sheet = sheet; Areas = areas.ToList(); }
        internal Range(Worksheet sheet, int r1, int c1, int r2, int c2) : this(sheet, new[] { new Area(r1, c1, r2, c2) }) { }

        public int Row { get { return Areas[0].R1; } }
        public int Column { get { return Areas[0].C1; } }
        internal int LastRow { get { return Areas[0].R2; } }
        internal int LastColumn { get { return Areas[0].C2; } }
        public RangeCount Rows { get { return new RangeCount { Count = LastRow - Row + 1 }; } }
        public RangeCount Columns { get { return new RangeCount { Count = LastColumn - Column + 1 }; } }
        public Range Cells { get { return this; } }
        public Range EntireRow { get { return new Range(Sheet, Row, 1, LastRow, Worksheet.MaxColumns); } }

        public string Address { get { return Worksheet.A1(Row, Column) + (Rows.Count * Columns.Count > 1 ? ":" + Worksheet.A1(LastRow, LastColumn) : ""); } }

        /// <summary>The cell at (row, column) counted from this range's top left; setting it sets the
        /// cell's value.</summary>
        public dynamic this[object RowIndex, object ColumnIndex]
        {
            get { return Sheet.Cell(Row + Convert.ToInt32(RowIndex) - 1, Column + Convert.ToInt32(ColumnIndex) - 1); }
            set { Sheet.Cell(Row + Convert.ToInt32(RowIndex) - 1, Column + Convert.ToInt32(ColumnIndex) - 1).Value = value; }
        }

        /// <summary>One cell gives its value; a block gives a 1-based object[,].</summary>
        public dynamic Value
        {
            get
            {
                if (Row == LastRow && Column == LastColumn) return Sheet.Get(Row, Column);
                var block = (object[,])Array.CreateInstance(typeof(object), new[] { Rows.Count, Columns.Count }, new[] { 1, 1 });
                for (int r = Row; r <= LastRow; r++)
                    for (int c = Column; c <= LastColumn; c++)
                        block[r - Row + 1, c - Column + 1] = Sheet.Get(r, c);
                return block;
            }
            set
            {
                var block = value as Array;
                if (block != null && block.Rank == 2)
                {
                    int r0 = block.GetLowerBound(0), c0 = block.GetLowerBound(1);
                    // A smaller array fills only its own cells and leaves the rest of the range as
                    // it was, where Excel writes #N/A into the cells beyond the array.
                    for (int r = 0; r < block.GetLength(0) && Row + r <= LastRow; r++)
                        for (int c = 0; c < block.GetLength(1) && Column + c <= LastColumn; c++)
                            Sheet.Set(Row + r, Column + c, block.GetValue(r0 + r, c0 + c));
                    return;
                }
                for (int r = Row; r <= LastRow; r++)
                    for (int c = Column; c <= LastColumn; c++)
                        Sheet.Set(r, c, value);
            }
        }

        /// <summary>
        /// The data type argument is ignored and the value is stored just as Value stores it.
        /// </summary>
        public void set_Value(object RangeValueDataType, object value) { Value = value; }

        public bool Hidden
        {
            // Gives the first row's state even when the rows differ, where Excel gives null for a
            // mix.
            get { return Sheet.HiddenRows.Contains(Row); }
            set
            {
                for (int r = Row; r <= LastRow; r++)
                    if (value) Sheet.HiddenRows.Add(r); else Sheet.HiddenRows.Remove(r);
            }
        }

        public Validation Validation
        {
            get
            {
                Validation v;
                // One Validation object is kept per address text, so a range inside or overlapping
                // a validated block gets a new, blank one, unlike Excel, where validation belongs
                // to each cell.
                if (!Sheet.Validations.TryGetValue(Address, out v)) Sheet.Validations[Address] = v = new Validation();
                return v;
            }
        }

        /// <summary>
        /// Does nothing and returns true; Excel moves the selection.
        /// </summary>
        public object Select() { return true; }
    }

    /// <summary>A sheet's cells, whose Range takes A1 text and names.</summary>
    public class CellsRange : Range
    {
        internal CellsRange(Worksheet sheet) : base(sheet, 1, 1, 1048576, Worksheet.MaxColumns) { }
        public RangeAccessor Range { get { return new RangeAccessor(Sheet, 1, 1); } }
    }

    /// <summary>A sheet of the workbook: its cells, names, charts and settings.</summary>
    public class Worksheet
    {
        internal const int MaxColumns = 16384;
        internal readonly Workbook Book;
        internal readonly string CodeName;
        internal readonly Dictionary<long, object> Values = new Dictionary<long, object>();
        internal readonly HashSet<int> HiddenRows = new HashSet<int>();
        internal readonly Dictionary<string, Validation> Validations = new Dictionary<string, Validation>();
        internal readonly List<Microsoft.Office.Tools.Excel.Chart> Charts = new List<Microsoft.Office.Tools.Excel.Chart>();

        internal Worksheet(Workbook book, string codeName) { Book = book; CodeName = codeName; Name = codeName; Visible = XlSheetVisibility.xlSheetVisible; }

        public string Name { get; set; }
        public XlSheetVisibility Visible { get; set; }
        public bool DisplayPageBreaks { get; set; }
        public readonly PageSetup PageSetup = new PageSetup { PrintArea = "" };

        internal Range Cell(int r, int c) { return new Range(this, r, c, r, c); }
        internal object Get(int r, int c)
        {
            object v = Raw(r, c);
            var text = v as string;
            // Text starting with = is worked out again on every read by Formula, which knows only
            // references, SUM and arithmetic; any other function gives #VALUE!, where Excel would
            // compute it.
            return text != null && text.StartsWith("=") ? Formula.Evaluate(this, text.Substring(1)) : v;
        }
        internal static long Key(int r, int c) { return ((long)r << 16) | (uint)c; }
        internal object Raw(int r, int c)
        {
            object v;
            Values.TryGetValue(Key(r, c), out v);
            return v;
        }
        internal void Set(int r, int c, object v)
        {
            long key = Key(r, c);
            if (v is int || v is float || v is decimal || v is long || v is short) v = Convert.ToDouble(v);
            if (v == null || (v as string) == "") Values.Remove(key); else Values[key] = v;
        }

        internal static string A1(int r, int c)
        {
            string col = "";
            for (; c > 0; c = (c - 1) / 26) col = (char)('A' + (c - 1) % 26) + col;
            return col + r;
        }

        /// <summary>A1 text ("B3", "$A$7:$D$26", "Sheet1!A1:B2") or a name; relative to (row, col)
        /// when asked through Range.Range.</summary>
        internal Range Resolve(string text, int row, int col)
        {
            string target;
            if (Book.Names.TryGetValue(text, out target)) return Book.Resolve(target);
            Worksheet sheet = this;
            int bang = text.IndexOf('!');
            if (bang >= 0) { sheet = Book.SheetByName(text.Substring(0, bang).Trim('\'')); text = text.Substring(bang + 1); }
            var parts = text.Replace("$", "").Split(':').Select(p => Regex.Match(p, "^([A-Za-z]+)([0-9]+)$")).ToArray();
            if (!parts.All(m => m.Success)) throw new ArgumentException("Not a range: " + text);
            var cells = parts.Select(m => new[] { int.Parse(m.Groups[2].Value) + row - 1,
                m.Groups[1].Value.ToUpperInvariant().Aggregate(0, (n, ch) => n * 26 + ch - 'A' + 1) + col - 1 }).ToArray();
            var last = cells[cells.Length - 1];
            return new Range(sheet, cells[0][0], cells[0][1], last[0], last[1]);
        }

        /// <summary>The used block: from A1 to the last row and column holding a value.</summary>
        internal Range UsedRange()
        {
            // The block always starts at A1, while Excel's used range starts at the first cell in
            // use; an empty sheet gives A1 alone.
            int rows = Values.Keys.Select(k => (int)(k >> 16)).DefaultIfEmpty(1).Max();
            int cols = Values.Keys.Select(k => (int)(k & 0xFFFF)).DefaultIfEmpty(1).Max();
            return new Range(this, 1, 1, rows, cols);
        }

        /// <summary>Writes the print area (or the used block) as text lines under a header naming
        /// the active printer.</summary>
        internal void Print(bool ignorePrintAreas)
        {
            // Nothing goes to a printer: the rows, with hidden ones left out, and one line per
            // chart are written to standard output.
            Range area = string.IsNullOrEmpty(PageSetup.PrintArea) || ignorePrintAreas ? UsedRange() : Resolve(PageSetup.PrintArea, 1, 1);
            Console.WriteLine("=== " + new Application().ActivePrinter + " | " + Name + " | " + area.Address);
            for (int r = area.Row; r <= area.LastRow; r++)
            {
                if (HiddenRows.Contains(r)) continue;
                var line = new StringBuilder();
                for (int c = area.Column; c <= area.LastColumn; c++)
                {
                    object value = Get(r, c);
                    line.Append(c > area.Column ? "\t" : "").Append(value is DateTime ? ((DateTime)value).ToShortDateString() : Convert.ToString(value, CultureInfo.CurrentCulture));
                }
                Console.WriteLine(line.ToString().TrimEnd('\t'));
            }
            foreach (var chart in Charts)
                Console.WriteLine("[chart " + chart.ChartType + " \"" + chart.ChartTitle.Text + "\" of " + string.Join(",", chart.Source.Areas.Select(a => new Range(this, a.R1, a.C1, a.R2, a.C2).Address)) + "]");
        }
    }

    /// <summary>Values of the formulas the workbook writes: cell references, SUM over a block,
    /// numbers, and + - * / with parentheses.</summary>
    internal static class Formula
    {
        internal static object Evaluate(Worksheet sheet, string text)
        {
            try
            {
                int pos = 0;
                double v = Sum(sheet, text.Replace(" ", ""), ref pos);
                return double.IsNaN(v) || double.IsInfinity(v) ? (object)"#DIV/0!" : v;
            }
            catch (Exception) { return "#VALUE!"; }
        }

        private static double Sum(Worksheet sheet, string s, ref int pos)
        {
            double v = Product(sheet, s, ref pos);
            while (pos < s.Length && (s[pos] == '+' || s[pos] == '-'))
                v = s[pos++] == '+' ? v + Product(sheet, s, ref pos) : v - Product(sheet, s, ref pos);
            return v;
        }

        private static double Product(Worksheet sheet, string s, ref int pos)
        {
            double v = Term(sheet, s, ref pos);
            while (pos < s.Length && (s[pos] == '*' || s[pos] == '/'))
                v = s[pos++] == '*' ? v * Term(sheet, s, ref pos) : v / Term(sheet, s, ref pos);
            return v;
        }

        private static double Term(Worksheet sheet, string s, ref int pos)
        {
            if (s[pos] == '(') { pos++; double v = Sum(sheet, s, ref pos); pos++; return v; }
            var m = Regex.Match(s.Substring(pos), @"^(SUM\(([^)]*)\)|[0-9.]+|\$?[A-Za-z]+\$?[0-9]+)", RegexOptions.IgnoreCase);
            pos += m.Length;
            if (m.Groups[2].Success)
            {
                Range r = sheet.Resolve(m.Groups[2].Value, 1, 1);
                object value = r.Value;
                var block = value as object[,];
                if (block == null) return value is double ? (double)value : 0;
                double total = 0;
                foreach (var v in block)
                    if (v is double) total += (double)v;
                return total;
            }
            if (char.IsDigit(m.Value[0])) return double.Parse(m.Value, CultureInfo.InvariantCulture);
            object cell = sheet.Resolve(m.Value, 1, 1).Value;
            // Text in a referenced cell gives 0 here, where Excel returns the text for a bare
            // reference and #VALUE! when it is used in arithmetic.
            return cell is double ? (double)cell : 0;
        }
    }
}
