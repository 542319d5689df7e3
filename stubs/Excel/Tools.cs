// Stand-in for the VSTO runtime (Microsoft.Office.Tools, .Excel, .Excel.Controls, .Ribbon and
// Microsoft.VisualStudio.Tools.Applications.Runtime): host items bound to the sheets of the open
// workbook, the sheet-hosted controls as Windows Forms controls, the actions pane, and the host's
// part: open a document, create the host items in StartupObject order, initialize them all, raise
// Startup for the sheets and then for the workbook, save the document.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using XL = Microsoft.Office.Interop.Excel;

namespace Microsoft.VisualStudio.Tools.Applications.Runtime
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class StartupObjectAttribute : Attribute
    {
        public StartupObjectAttribute(int index) { Index = index; }
        public int Index { get; private set; }
    }

    public interface ICachedDataProvider
    {
        bool IsCacheInitialized { get; }
        void FillCachedData(object hostItem);
        void StartCaching(object hostItem, string member);
        void StopCaching(object hostItem, string member);
        bool IsCached(object hostItem, string member);
        bool NeedsFill(object hostItem, string member);
    }

    /// <summary>The host's part of the runtime for one workbook document.</summary>
    public sealed class DocumentHost
    {
        internal static XL.Workbook Current;
        public IList<object> HostItems { get; private set; }

        public static DocumentHost Open(string folder, Assembly customization)
        {
            Current = new XL.Workbook(folder);
            var host = new DocumentHost();
            var factory = new Microsoft.Office.Tools.Excel.Factory();
            host.HostItems = customization.GetTypes()
                .Where(t => t.GetCustomAttributes(typeof(StartupObjectAttribute), false).Length > 0)
                .OrderBy(t => ((StartupObjectAttribute)t.GetCustomAttributes(typeof(StartupObjectAttribute), false)[0]).Index)
                .Select(t => Activator.CreateInstance(t, factory, (IServiceProvider)null)).ToList();
            var items = host.HostItems.Cast<Microsoft.Office.Tools.Excel.HostItem>().ToList();
            items.ForEach(i => i.RunInitialize());
            items.Where(i => i is Microsoft.Office.Tools.Excel.WorksheetBase).Concat(items.Where(i => i is Microsoft.Office.Tools.Excel.WorkbookBase))
                .ToList().ForEach(i => i.RunStartup());
            return host;
        }

        public void Save() { Current.Save(); }
    }
}

namespace Microsoft.Office.Tools
{
    /// <summary>The task pane beside the workbook that holds the customization's controls.</summary>
    public class ActionsPane : System.Windows.Forms.FlowLayoutPanel
    {
        public ActionsPane() { AutoSize = true; FlowDirection = System.Windows.Forms.FlowDirection.TopDown; }
    }
}

namespace Microsoft.Office.Tools.Ribbon
{
    public class RibbonFactory { }

    public class RibbonCollectionBase
    {
        protected RibbonCollectionBase(RibbonFactory factory) { }
    }
}

namespace Microsoft.Office.Tools.Excel
{
    public class Factory
    {
        public NamedRange CreateNamedRange(object range, object name, string primaryCookie, string identifier, object container)
        {
            // Ignores range, name and container and stores nothing; the name is the cookie text
            // after '!', and RefersTo reads the workbook's names under it, where VSTO creates the
            // name on the given range.
            return new NamedRange(primaryCookie);
        }
        public ListObject CreateListObject(object range, object name, string primaryCookie, string identifier, object container)
        {
            // Returns an empty object; no table is made on the range, unlike VSTO.
            return new ListObject();
        }
        public Microsoft.Office.Tools.Ribbon.RibbonFactory GetRibbonFactory() { return new Microsoft.Office.Tools.Ribbon.RibbonFactory(); }
    }

    public class ListObject : ISupportInitialize, IDisposable
    {
        public System.Windows.Forms.DataSourceUpdateMode DefaultDataSourceUpdateMode { get; set; }
        public void BeginInit() { }
        public void EndInit() { }
        public void Dispose() { }
    }

    /// <summary>A workbook name; RefersTo reads and moves what it stands for.</summary>
    public class NamedRange : ListObject
    {
        private readonly string name;
        internal NamedRange(string cookie) { name = cookie.Substring(cookie.IndexOf('!') + 1); }
        public string RefersTo
        {
            get { return "=" + Microsoft.VisualStudio.Tools.Applications.Runtime.DocumentHost.Current.Names[name]; }
            set { Microsoft.VisualStudio.Tools.Applications.Runtime.DocumentHost.Current.Names[name] = value.TrimStart('='); }
        }
    }

    /// <summary>A chart that keeps what is set on it.</summary>
    public class Chart
    {
        private readonly XL.Axis valueAxis = new XL.Axis();
        public XL.Range Source { get; private set; }
        public XL.XlChartType ChartType { get; set; }
        public object ChartStyle { get; set; }
        public object Elevation { get; set; }
        public XL.XlDisplayBlanksAs DisplayBlanksAs { get; set; }
        public bool HasLegend { get; set; }
        public bool HasTitle { get; set; }
        public bool ProtectFormatting { get; set; }
        public bool ProtectData { get; set; }
        public bool ProtectSelection { get; set; }
        public bool ShowDataLabels { get; private set; }
        public readonly XL.ChartTitle ChartTitle = new XL.ChartTitle();
        public XL.Range Location { get; internal set; }
        public void SetSourceData(XL.Range Source, object PlotBy = null) { this.Source = Source; }
        /// <summary>
        /// Gives one shared axis whatever Type is asked for, where Excel gives a separate axis for
        /// each type.
        /// </summary>
        public object Axes(object Type, XL.XlAxisGroup AxisGroup = XL.XlAxisGroup.xlPrimary) { return valueAxis; }
        public void ApplyDataLabels(XL.XlDataLabelsType Type, object LegendKey, object AutoText, object HasLeaderLines,
            object ShowSeriesName, object ShowCategoryName, object ShowValue, object ShowPercentage, object ShowBubbleSize, object Separator)
        {
            ShowDataLabels = true;
        }
    }

    /// <summary>The controls and charts that a sheet hosts, by name.</summary>
    public class ControlCollection : IEnumerable
    {
        private readonly XL.Worksheet sheet;
        private readonly List<KeyValuePair<string, object>> items = new List<KeyValuePair<string, object>>();
        internal ControlCollection(XL.Worksheet sheet) { this.sheet = sheet; }

        internal void Add(string name, object control) { items.Add(new KeyValuePair<string, object>(name, control)); }
        public bool Contains(string name) { return items.Any(i => i.Key == name); }
        public void Remove(string name)
        {
            var item = items.First(i => i.Key == name);
            items.Remove(item);
            sheet.Charts.Remove(item.Value as Chart);
        }
        public Chart AddChart(XL.Range range, string name)
        {
            var chart = new Chart { Location = range };
            sheet.Charts.Add(chart);
            Add(name, chart);
            return chart;
        }
        public IEnumerator GetEnumerator() { return items.Select(i => i.Value).GetEnumerator(); }
    }

    /// <summary>What the workbook and the sheets share as host items.</summary>
    public abstract class HostItem : Component
    {
        protected HostItem(Factory factory, IServiceProvider serviceProvider, string primaryCookie, string identifier) { }
        public event EventHandler Startup;
        public XL.Application Application { get { return new XL.Application(); } }
        /// <summary>
        /// Always null here, so the generated InitializeCachedData returns at once and no cached
        /// data is ever filled.
        /// </summary>
        public Microsoft.VisualStudio.Tools.Applications.Runtime.ICachedDataProvider DataHost { get { return null; } }
        public object ItemProvider { get { return null; } }
        public IServiceProvider HostContext { get { return null; } }
        public System.Windows.Forms.BindingContext BindingContext { get; } = new System.Windows.Forms.BindingContext();
        protected virtual void Initialize() { }
        protected virtual void FinishInitialization() { }
        protected virtual void InitializeDataBindings() { }
        protected virtual void OnStartup() { if (Startup != null) Startup(this, EventArgs.Empty); }
        protected virtual void OnShutdown() { }
        protected void BeginInit() { }
        protected void EndInit() { }
        internal void RunInitialize() { Initialize(); InitializeDataBindings(); }
        internal void RunStartup() { FinishInitialization(); }
    }

    public abstract class WorkbookBase : HostItem
    {
        private readonly XL.Workbook book = Microsoft.VisualStudio.Tools.Applications.Runtime.DocumentHost.Current;
        protected WorkbookBase(Factory factory, IServiceProvider serviceProvider, string primaryCookie, string identifier)
            : base(factory, serviceProvider, primaryCookie, identifier) { }
        public Microsoft.Office.Tools.ActionsPane ActionsPane { get; } = new Microsoft.Office.Tools.ActionsPane();
        public void PrintOut(object From = null, object To = null, object Copies = null, object Preview = null) { book.PrintOut(From, To, Copies, Preview); }
    }

    /// <summary>A sheet's host item: the members of its worksheet, and the controls it hosts.</summary>
    public abstract class WorksheetBase : HostItem
    {
        private readonly XL.Worksheet sheet;
        protected WorksheetBase(Factory factory, IServiceProvider serviceProvider, string primaryCookie, string identifier)
            : base(factory, serviceProvider, primaryCookie, identifier)
        {
            sheet = Microsoft.VisualStudio.Tools.Applications.Runtime.DocumentHost.Current.Sheet(identifier);
            Controls = new ControlCollection(sheet);
        }
        public ControlCollection Controls { get; private set; }
        public string Name { get { return sheet.Name; } set { sheet.Name = value; } }
        public XL.XlSheetVisibility Visible { get { return sheet.Visible; } set { sheet.Visible = value; } }
        public bool DisplayPageBreaks { get { return sheet.DisplayPageBreaks; } set { sheet.DisplayPageBreaks = value; } }
        public XL.PageSetup PageSetup { get { return sheet.PageSetup; } }
        public XL.CellsRange Cells { get { return new XL.CellsRange(sheet); } }
        public XL.RangeAccessor Range { get { return new XL.RangeAccessor(sheet, 1, 1); } }
        /// <summary>
        /// Index is ignored and the whole collection comes back, where Excel gives one ChartObject
        /// when an index is passed.
        /// </summary>
        public object ChartObjects(object Index = null) { return new XL.ChartObjects(sheet); }
        public void Activate() { }
        /// <summary>
        /// Unprotect and Protect do nothing, so cells stay writable whatever protection is asked
        /// for, unlike Excel.
        /// </summary>
        public void Unprotect(object Password = null) { }
        public void Protect(object Password = null, object DrawingObjects = null, object Contents = null, object Scenarios = null,
            object UserInterfaceOnly = null, object AllowFormattingCells = null, object AllowFormattingColumns = null,
            object AllowFormattingRows = null, object AllowInsertingColumns = null, object AllowInsertingRows = null,
            object AllowInsertingHyperlinks = null, object AllowDeletingColumns = null, object AllowDeletingRows = null,
            object AllowSorting = null, object AllowFiltering = null, object AllowUsingPivotTables = null)
        {
        }
        /// <summary>
        /// Only IgnorePrintAreas is used; printer, copies, preview and file arguments are ignored
        /// and the sheet is written as text by Worksheet.Print.
        /// </summary>
        public void PrintOutEx(object From = null, object To = null, object Copies = null, object Preview = null, object ActivePrinter = null,
            object PrintToFile = null, object Collate = null, object PrToFileName = null, object IgnorePrintAreas = null)
        {
            sheet.Print(IgnorePrintAreas is bool && (bool)IgnorePrintAreas);
        }
    }
}

namespace Microsoft.Office.Tools.Excel.Controls
{
    internal static class Host
    {
        internal static void Register(object container, string name, System.Windows.Forms.Control control)
        {
            control.Name = name;
            ((WorksheetBase)container).Controls.Add(name, control);
        }
    }

    public class ComboBox : System.Windows.Forms.ComboBox
    {
        public ComboBox(Factory factory, object itemProvider, IServiceProvider hostContext, string primaryCookie, string identifier, object container, string name)
        {
            Host.Register(container, name, this);
        }
    }

    public class NumericUpDown : System.Windows.Forms.NumericUpDown
    {
        public NumericUpDown(Factory factory, object itemProvider, IServiceProvider hostContext, string primaryCookie, string identifier, object container, string name)
        {
            Host.Register(container, name, this);
        }
    }

    public class Button : System.Windows.Forms.Button
    {
        public Button(Factory factory, object itemProvider, IServiceProvider hostContext, string primaryCookie, string identifier, object container, string name)
        {
            Host.Register(container, name, this);
        }
    }
}
