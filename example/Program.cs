// The start: the host's part for one workbook document folder. Opens it, shows the actions pane
// and the sheets' hosted controls in one window, and saves the document when the window closes.
using System;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Office.Tools.Excel;
using Microsoft.VisualStudio.Tools.Applications.Runtime;

static class Program
{
    [STAThread]
    static void Main(string[] args)
    {
        Application.ThreadException += (sender, e) => MessageBox.Show(e.Exception.Message, "TAWorkbook");
        DocumentHost host = DocumentHost.Open(args[0], typeof(TAWorkbook.ThisWorkbook).Assembly);

        var window = new FlowLayoutPanel { Dock = DockStyle.Fill, AutoScroll = true };
        window.Controls.Add(host.HostItems.OfType<WorkbookBase>().First().ActionsPane);
        foreach (WorksheetBase sheet in host.HostItems.OfType<WorksheetBase>())
        {
            var controls = sheet.Controls.OfType<Control>().ToArray();
            if (controls.Length == 0)
                continue;
            var group = new FlowLayoutPanel { FlowDirection = FlowDirection.TopDown, AutoSize = true };
            group.Controls.Add(new Label { Text = sheet.Name, AutoSize = true });
            group.Controls.AddRange(controls);
            window.Controls.Add(group);
        }

        var form = new Form { Text = "TAWorkbook - " + args[0], Width = 480, Height = 480 };
        form.Controls.Add(window);
        form.FormClosed += (sender, e) => host.Save();
        Application.Run(form);
    }
}
