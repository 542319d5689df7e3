// Stand-in for the Excel workbook and its file: a folder with one tab-separated file a sheet
// (row r, field c = cell (r, c)) and Workbook.tsv for the sheets' tab names and visibility and for
// the names. Numbers load as double, yyyy-MM-dd as DateTime, and a leading ' keeps text as text.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace Microsoft.Office.Interop.Excel
{
    public class Workbook
    {
        internal readonly string Folder;
        internal readonly List<Worksheet> Sheets = new List<Worksheet>();
        internal readonly Dictionary<string, string> Names = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        internal Workbook(string folder)
        {
            Folder = folder;
            foreach (var line in File.ReadAllLines(Path.Combine(folder, "Workbook.tsv")))
            {
                var f = line.Split('\t');
                if (f[0] == "sheet")
                {
                    var sheet = new Worksheet(this, f[1]) { Name = f[2], Visible = (XlSheetVisibility)int.Parse(f[3]) };
                    Sheets.Add(sheet);
                    var rows = File.ReadAllLines(Path.Combine(folder, f[1] + ".tsv"));
                    for (int r = 0; r < rows.Length; r++)
                    {
                        var cells = rows[r].Split('\t');
                        for (int c = 0; c < cells.Length; c++) sheet.Set(r + 1, c + 1, Parse(cells[c]));
                    }
                }
                else if (f[0] == "name") Names[f[1]] = f[2];
            }
        }

        internal Worksheet Sheet(string codeName) { return Sheets.First(s => s.CodeName == codeName); }
        internal Worksheet SheetByName(string name) { return Sheets.First(s => s.CodeName == name || s.Name == name); }
        internal Range Resolve(string target) { return Sheets[0].Resolve(target.TrimStart('='), 1, 1); }

        private static object Parse(string text)
        {
            double d;
            DateTime t;
            if (text.StartsWith("'")) return text.Substring(1);
            if (double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out d)) return d;
            if (DateTime.TryParseExact(text, "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out t)) return t;
            return text;
        }

        private static string Format(object value)
        {
            if (value is double) return ((double)value).ToString("R", CultureInfo.InvariantCulture);
            if (value is DateTime) return ((DateTime)value).ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
            // When this stub saves, it replaces tabs and line breaks in text with spaces, whereas
            // an Excel cell keeps them.
            string text = Convert.ToString(value, CultureInfo.InvariantCulture).Replace('\t', ' ').Replace('\r', ' ').Replace('\n', ' ');
            return text.StartsWith("'") || !(Parse(text) is string) ? "'" + text : text;
        }

        /// <summary>Writes the sheets, their settings and the names back into the folder.</summary>
        public void Save()
        {
            var book = new[] { "# Workbook document: sheets (code name, tab name, visibility) and names" }.Concat(Sheets.Select(s => "sheet\t" + s.CodeName + "\t" + s.Name + "\t" + (int)s.Visible)
                .Concat(Names.Select(n => "name\t" + n.Key + "\t" + n.Value)));
            File.WriteAllLines(Path.Combine(Folder, "Workbook.tsv"), book);
            foreach (var sheet in Sheets)
            {
                var used = sheet.UsedRange();
                var lines = new List<string>();
                for (int r = 1; r <= (sheet.Values.Count == 0 ? 0 : used.LastRow); r++)
                    lines.Add(string.Join("\t", Enumerable.Range(1, used.LastColumn).Select(c =>
                    {
                        object v = sheet.Raw(r, c);
                        return v == null ? "" : Format(v);
                    })).TrimEnd('\t'));
                File.WriteAllLines(Path.Combine(Folder, sheet.CodeName + ".tsv"), lines);
            }
        }

        /// <summary>Prints every visible sheet, as Workbook.PrintOut does.</summary>
        public void PrintOut(object From = null, object To = null, object Copies = null, object Preview = null)
        {
            // From, To, Copies and Preview are ignored in this stub and each visible sheet prints
            // once, whereas Excel's PrintOut uses them for the page range, the number of copies
            // and a print preview.
            foreach (var sheet in Sheets.Where(s => s.Visible == XlSheetVisibility.xlSheetVisible))
                sheet.Print(false);
        }
    }
}
