using System;
using System.Windows.Forms;
namespace TAWorkbook
{
    partial class ActionsPaneControl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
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

        private int destcol;
        private int destrow;
        private int headerRow;
        private int bcodeStart;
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
        private PrinterList prnList;
        private Label label3;
        private Label label4;
        private Label label5;
        private Label label6;
    }
}
