using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Threading;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.Excel;
using TAWorkbook.Properties;

/// <summary>
/// Class containing methods that can be used to generate a
/// PRESCRIBE bubblesheet containing end-of-term assessment or
/// quiz questions from TA Workbook
/// </summary>
/// 
public class BubbleSheet
{
    public BubbleSheet(int numChoices, int numQuestions, bool bPrintAnswerKey,
        string accnt, string title, string date, string info, object[,] studentData, int startingBcode)
    {

        //This will set the right culture for Answer Key and student page
        locale = Thread.CurrentThread.CurrentCulture.TwoLetterISOLanguageName;

        // Set the thread UI culture from Excel's UI language
        Application excel = TAWorkbook.Globals.ThisWorkbook.Application;
        // Resources are looked up through CurrentUICulture, so the printed wording follows Excel's
        // UI language, while locale, which picks the character set, follows the thread's culture.
        Thread.CurrentThread.CurrentUICulture = new CultureInfo(excel.LanguageSettings.LanguageID[MsoAppLanguageID.msoLanguageIDUI]);
        this.numChoices = numChoices;
        this.numQuestions = numQuestions;
        this.bPrintAnswerKey = bPrintAnswerKey;
        this.accnt = accnt;
        // A null title or info becomes empty, so getTextWidth and setText can measure them without
        // failing.
        this.title = (title == null) ? string.Empty : title;
        this.info = (info == null) ? string.Empty : info;
        if (locale.Equals("ja"))
        {
            // date is already a string, so passing a culture to ToString leaves it as it is.
            this.date = date.ToString(new CultureInfo(locale));
        }
        else
        {
            this.date = date;
        }

        this.studentData = studentData;
        this.BCODE_INIT = startingBcode;
    }

    /// <summary>
    /// Returns the command selecting font family Helvetica at the given point size
    /// </summary>
    /// <param name="size">Font size in points</param>
    /// <returns> font family string </returns>

    private string SFNT_Helvetica(int size)
    {
        return "SFNT 'Helvetica'," + size + ";";
    }

    /// <summary>
    /// returns encoding based on current locale,
    /// by default ISO-8859-1
    /// </summary>
    public string getEncoding()
    {
        string encoding;
        switch (locale)
        {
            case "tr":
                encoding = "ISO-8859-9";
                break;
            case "cs": //Czech
            case "pl": encoding = "ISO-8859-2";
                break;
                
            case "fr":
            case "es":
            case "pt":
            case "en":
            default: encoding = "ISO-8859-1";
                break;
        }

        return encoding;
    }

    /// <summary>
    /// returns character set command based on current locale,
    /// by default CSET 0U
    /// </summary>
    private string getCSETEncoding()
    {
        string encoding;
        switch (locale)
        {
            case "tr":
                encoding = "CSET 5N;";
                break;
            case "cs": //Czech
            case "pl": encoding = "CSET 2N;";
                break;

            case "fr":
            case "es":
            case "pt": encoding = "CSET 0N;";
                break;

            case "en":
            default:
                encoding = "CSET 0U;";
                break;
        }

        return encoding;
    }
    private int GetBarcodeCounter()
    {
        SetBarcodeCounter();
        return this.BCODE_INIT;
    }
    private void SetBarcodeCounter()
    {
        // A zero starting barcode means none was supplied, and a random start in 1001..8000 is
        // chosen instead. The choice is stored, so later calls return the same value.
        if (this.BCODE_INIT == 0)
        {
            this.BCODE_INIT = rand.Next(1001, 8001);
        }
    }

    /// <summary>
    /// Estimates the printed width of the text for the given font size and type
    /// </summary>
    /// <param name="text">Text to measure</param>
    /// <param name="fontSize">Font size in points</param>
    /// <param name="fontType">1 for Arial, 2 for the news font</param>
    private double getTextWidth(string text, int fontSize, int fontType)
    {
        //calculate size based on fontType and fontSize


        double width = 0.0;
        double lowerChWidth = 0.0;
        double upperChWidth = 0.0;
        double numChWidth = 0.0;
        double othChWidth = 0.0;
        // Widths are only set for the sizes listed here; any other size or type leaves every width
        // at 0, so the text always counts as fitting.
        if (fontType == 1)
        {
            if (fontSize == 18)
            {
                upperChWidth = 0.5; lowerChWidth = 0.35; numChWidth = 0.4; othChWidth = 0.1;
            }
            else if (fontSize == 12)
            {
                upperChWidth = 0.32; lowerChWidth = 0.25; numChWidth = 0.3; othChWidth = 0.1;
            }
            else if (fontSize == 8)
            {
                upperChWidth = 0.25; lowerChWidth = 0.15; numChWidth = 0.13; othChWidth = 0.1;
            }
        }
        else if (fontType == 2)
        {
            if (fontSize == 24)
            {
                lowerChWidth = 0.3; numChWidth = 0.4; upperChWidth = 0.8; othChWidth = 0.1;
            }
            else if (fontSize == 18)
            {
                lowerChWidth = 0.2; numChWidth = 0.3; upperChWidth = 0.53; othChWidth = 0.1;
            }
            else if (fontSize == 14)
            {
                lowerChWidth = 0.16; numChWidth = 0.23; upperChWidth = 0.41; othChWidth = 0.1;
            }
        }
        for (int i = 0; i < text.Length; i++)
        {
            if (char.IsLower(text[i]))
            {
                // a lowercase character
                width += lowerChWidth;
            }
            else if (char.IsUpper(text[i]))
            {
                // an uppercase character
                width += upperChWidth;
            }
            else if (char.IsDigit(text[i]))
            {
                // a number
                width += numChWidth;
            }
            else
            {
                // another character type offset
                width += othChWidth;
            }
        }
        return width;
    }

    /// <summary>
    /// Sets the text output of sheet acoording to font size and width it can fit on the sheet
    /// </summary>
    /// <param name="fontStart"></param>
    /// <param name="fontStop"></param>
    /// <param name="fontType"></param>
    /// <param name="limit"></param>
    /// <param name="text"></param>
    /// <param name="font"></param>
    private void setText(int fontStart, int fontStop, int fontType, double limit, ref string text, out int font)
    {
       font = fontStart;
            // Steps down 6 points at a time, never below fontStop, until the estimated width fits
            // within limit; 24 down to 18 takes one step.
            while (getTextWidth(text, font, fontType) > limit && font > fontStop) 
            {
			    if ((font - 6) < fontStop) {
				    font = fontStop;
			    }
                else
                {
			      font -= 6;
                }
            }
		    // If the smallest font is still too wide, characters are cut from the end. An empty
		    // text has width 0 and always fits, so the loop stops there.
		    while (getTextWidth(text, font, fontType) > limit) 
            {
                text = text.Remove(text.Length - 1);
            }
    }

    /// <summary>
    /// Writes the PJL/PRESCRIBE print job for the answer key and the student sheets
    /// </summary>
    /// <param name="pw">Builder receiving the print job</param>
    /// <returns>true when the job has been written</returns>
    public bool writePrescribe(System.Text.StringBuilder pw) {
        const float ROW_SPACING = 0.75f;
        const int QUESTIONS_PER_COLUMN = 25;
        const float FIRST_ROW_Y = 7.00f;
        const float FIRST_COLUMN_X = 1.00f;
        const float COLUMN_SPACING = 10.50f;
        // Bubbles are packed more closely when there are more than five choices, so the row stays
        // within the column.
        float bubbleSpacing = (this.numChoices > 5) ? 0.75f : 1.00f;
		// Starting at 1 skips row 0 of studentData, which is reserved for the answer key; starting
		// at 0 prints the key first.
		int show_key = (bPrintAnswerKey) ? 0 : 1;
        int columns_per_page = (numQuestions > QUESTIONS_PER_COLUMN) ? 2 : 1;
        // Rounds up to whole pages of columns_per_page columns of 25: 60 questions gives 2 columns
        // per page, so (60 + 49) / 50 = 2 pages; 20 questions gives (20 + 24) / 25 = 1 page.
        int npages = (numQuestions + ((QUESTIONS_PER_COLUMN * columns_per_page) -1)) / (columns_per_page * QUESTIONS_PER_COLUMN);
		int barcode = this.GetBarcodeCounter();
        string cset_commands = getCSETEncoding();
       
        //****************************************************
        //Let us use only these commands for font settings 
        //unless the font is reset by some macros(which we will pass)
        //****************************************************
        string FSET18 = "FSET 1p18v1s0b4148T;";
        string FSET12 = "FSET 1p12v1s0b4148T;";
        string FSET8 = "FSET 1p8v1s0b4148T;";

        //***********************PJL COMMANDS********************************
        //Now write the job preferences

        pw.Append("\x1B%-12345X@PJL\r\n@PJL JOB\r\n");
        if (!string.IsNullOrEmpty(accnt))
        {
            // Line breaks are removed so the account code stays on a single PJL line and cannot
            // end the command early.
            pw.Append("@PJL SET KJOBMANAGERCODE=" + accnt.Replace("\r", string.Empty).Replace("\n", string.Empty)
                + "\r\n");
        }
        pw.Append("@PJL SET COPIES=1\r\n@PJL ENTER LANGUAGE=AUTO\r\n");
        //*******************************************************************
        
        //This will join the barcode with the letter
            pw.AppendLine("!R!DELM BUBR;MCRO BUBR %, qno;");
            pw.AppendLine("FONT 2001;TEXT %1,B;MRP 0.25,-0.04;");

        //Create the bubbles with letter representation, the readers accept these qualifiers
            for (int i = 0; i < numChoices; i++)
            {
                // Numbers are formatted with en-us so the decimal point stays a period in
                // PRESCRIBE, whatever the thread culture is.
                pw.AppendLine("MRP " + Convert.ToString(bubbleSpacing - 0.25, CultureInfo.GetCultureInfo("en-us").NumberFormat) + ",-0.28;NEWP;PELP 0.5,0.35;STRK;");
                pw.AppendLine("FONT 2000;MRP 0.25,0.28;CTXT '" + ((char)('A' + i)) + "',B;");
                
            }
            pw.AppendLine("ENDM;");

            // handle the title
            int i0 = 0, fontTitle = 0;
            // The title is fitted once, at 18 or 12 points, and the chosen size is reused by every
            // page macro and by the answer key.
            setText(18, 12, 1, 11.5, ref this.title, out fontTitle);
		
            // Each page becomes a macro PGn that is called once for every sheet, so the bubble
            // grid is written only once.
            for (int page = 0; page < npages && i0 < numQuestions; page++) 
            {
				pw.Append("DELM PG").Append(page).Append(";MCRO PG").Append(page).Append(";");
				pw.Append("MZP 0.5, 0.7;");
                if (fontTitle == 18)
                {
					pw.Append(FSET18);//FSET 1p18v1s0b4148T;
                }
                else
                {
                    pw.Append(FSET12);//FSET 1p12v1s0b4148T;
                }
				pw.Append("CPTH \"");
				pw.Append(this.title);
				pw.Append("\";STRK;");
                double columnX = FIRST_COLUMN_X;
                for (int col = 0; col < columns_per_page && i0 < numQuestions; col++)
                {
                    double rowY = FIRST_ROW_Y;
                    for (int n = 0; n < QUESTIONS_PER_COLUMN && i0 < numQuestions; n++)
                    {
                         // MZP takes x then y: the column's horizontal position, then the row's.
                         pw.AppendLine("MZP " + Convert.ToString(columnX, CultureInfo.GetCultureInfo("en-us").NumberFormat) + "," + Convert.ToString(rowY - 0.05, CultureInfo.GetCultureInfo("en-us").NumberFormat) + ";");
                         pw.AppendLine("CALL BUBR, '" + (i0+1) + "';");
                        i0++;
                        //This calculates the vertical position of preset bubbles
                        rowY += ROW_SPACING;
                    }
                    columnX += COLUMN_SPACING;
                }
                pw.Append(cset_commands);
				pw.Append(SFNT_Helvetica(10));
				pw.Append("MZP 10.795,25.9;CTXT '");
				pw.Append(Resources.PAGE); //export this language
				pw.Append(' ');
				pw.Append(page + 1);
				pw.Append(' ');
				pw.Append(Resources.PAGE_OF);
				pw.Append(' ');
				pw.Append(npages);
                pw.Append("';");
                pw.AppendLine("ENDM;");
            }
		 
         //The student information is printed before the bubbles on the sheet, variable elements may or may not be 
		//printed depending on existing student data
         pw.AppendLine("DELM INST;MCRO INST;");
		pw.Append(SFNT_Helvetica(10));
		pw.Append("MZP 0.5,2;TEXT '").Append(Resources.NAME);
        pw.Append("';MZP 0.5,2.75;TEXT '").Append(Resources.CLASS);
        pw.Append("';MZP 0.5,3.5;TEXT '").Append(Resources.DATE + "';");
		pw.Append("SCG;SPD 0.01;DPAT 3;"); 
        // move to position, use dotted lines, and set font for student name
        pw.Append("NEWP;PMZP 0.5,2.25;PDRP 10.5,0;PMZP 0.5,3;PDRP 10.5,0;PMZP 0.5,3.75;PDRP 10.5,0;STRK;RPG;");
		pw.Append(SFNT_Helvetica(7));
        // move to position and print the instructions for student 
        pw.Append("MZP 0.5,4.25;").Append(Resources.INSTRUCTION_LINE_1);
        pw.Append("MZP 0.5,4.55;").Append(Resources.INSTRUCTION_LINE_2);
        pw.Append("MZP 0.5,4.85;").Append(Resources.INSTRUCTION_LINE_3);
		pw.Append("SCG;SPD 0.04;NEWP;PMZP 11.5,1;PDRP 0,4.25;STRK;RPG;"); // move to position and draw lines
        pw.AppendLine("ENDM;");
           
	//See if fonts are good enough for the info, the lowest point size is fontStop here i.e 14
		string keyInfo = info ;
        int infoFont = 24;
		if (locale.Equals("es")) 
        {
            // Spanish gets a narrower limit because its info text starts further right, at 2.5
            // instead of 1.8.
            setText(18, 14, 2, 9.0, ref info, out infoFont);
		}
        else
        {
            setText(18, 14, 2, 9.7, ref info, out infoFont);
		}
		//Print the answer key 
		while (show_key < (studentData.GetLength(0) + 1)) // + 1 for the special case of the answer key 
        {
			pw.Append("RES;");
			pw.Append("UNIT C;");
			pw.Append(cset_commands);
            //sans serif fonts
			//SFNT 'Arial', 8, 2000;SFNT 'Arial', 10, 2001;
			pw.Append("SFNT 'Arial', 8, 2000;").Append("SFNT 'Arial', 10, 2001;");
            // The key sheet always carries ID 1000, while student sheets take the running barcode,
            // which starts no lower than 1001 when it is picked at random.
            int sheetId = (show_key == 0) ?  1000 : barcode;//if show key is required ID is 1000
            string txtstd = string.Empty;
            string txtclass = string.Empty;
			if (show_key != 0) 
            { // don't compute if printing teacher's copy
				txtclass = Convert.ToString(studentData[show_key,2]);
				txtstd = Convert.ToString(studentData[show_key,1]);
				//http://support.microsoft.com/kb/214413 we can't use doulble or single quotes in PCL echo statements
				if (txtstd.Contains('"')) 
                {
					// Double quotes would end the TEXT string, so they are replaced with spaces.
					txtstd = txtstd.Replace('"',' ');
				}
				// Rows with neither a class nor a name print no sheet and take no barcode.
				if (string.IsNullOrEmpty(txtclass) && string.IsNullOrEmpty(txtstd)) 
                {
                    show_key++;
                    continue;//skip rows without student data
				}
				// Column 3 of the row is overwritten with the barcode, so the caller's array comes
				// back holding the number printed for each student.
				studentData[show_key, 3] = barcode;// record the barcode assigned to this student
				//The barcode wraps back to 1001 after BCODE_MAX
                if (barcode >= BCODE_MAX)
                {
				    barcode = 1001;
                }
				else
                {
                    barcode++;
                }
			}
            // i0 is reused here as a page counter; the bubble loop above used it as a question
            // counter and left it at numQuestions.
            for (i0 = 0; i0 < npages && i0 < numQuestions; i0++)
            {
				//print date and instructions for student
				pw.Append(cset_commands);
				if (show_key == 0) 
                { // print ANSWER KEY
					int keyInfoFont = 0;
					// keyInfo is a copy of info taken before it was trimmed for student sheets,
					// so the key can fit it against its own wider limit.
					setText(12, 8, 1, 11.5, ref keyInfo, out keyInfoFont);
					pw.Append("MZP 0.5, 1.0;");
                    // The info line is set at 8 points when the title had to shrink to 12 or when
                    // info itself only fits at 8.
                    if (fontTitle == 12 || keyInfoFont == 8) 
                    {
                        pw.Append(FSET8);//if title if of bigger font size reduce the font size of information for answer key
					} 
                    else 
                    {
                        pw.Append(FSET12);//FSET 1p12v1s0b4148T;
                    }
					pw.Append(cset_commands);
					pw.Append("TEXT \"");
					pw.Append(keyInfo);
					pw.Append("\";");
					pw.Append(SFNT_Helvetica(16));
					pw.Append("MZP 0.5,2;TEXT '");
					pw.Append(Resources.ANSWER_KEY);
					pw.Append("';");
					pw.Append(SFNT_Helvetica(10));
					pw.Append("MZP 0.5,3.75;TEXT '");
					pw.Append(Resources.TEACHERS_ONLY);
					pw.Append("';MZP 13.5,2.25;TEXT '");
					pw.Append(Resources.FILL_ANSWER_KEY);
					pw.Append("';");
				} 
                else 
                { // print student info
					pw.Append("CALL INST;");
					pw.Append(cset_commands);
					pw.Append(SFNT_Helvetica(10));
                    
                    //make sure the name is going to fit on the page
                    int namefont = 24;
					// Polish names start further right, at 2.9, so their width limit is smaller.
					if (locale.Equals("pl")) 
                    {
						setText(24, 18, 2, 8.4, ref txtstd, out namefont);
						pw.Append("FSET 1p" + namefont + "v1s0b4116T;");
						pw.Append("MZP 2.9,2;TEXT \"" + txtstd + "\";");
					}
                    else 
                    {
						setText(24, 18, 2, 9.7, ref txtstd, out namefont);
						pw.Append("FSET 1p" + namefont + "v1s0b4116T;");
						pw.Append("MZP 1.8,2;TEXT \"" + txtstd + "\";");
					}
					if (locale.Equals("es")) 
                    {
						pw.AppendLine("FSET 1p" + infoFont + "v1s0b4116T;MZP 2.5, 2.75;TEXT \"" + info + "\";");
					} 
                    else 
                    {
						pw.AppendLine("FSET 1p" + infoFont + "v1s0b4116T;MZP 1.8, 2.75;TEXT \"" + info + "\";");
					}
					pw.AppendLine("FSET 1p" + 16 + "v1s0b4116T; MZP 1.8, 3.5;TEXT \"" + date + "\";");
					if (!string.IsNullOrEmpty(txtclass)) 
                    {
						pw.Append(SFNT_Helvetica(9)).Append("MZP 12.5,3.5;TEXT \"" + txtclass.Replace('"', ' ') + "\";");
                    }
				}
				// print page
                pw.Append("CALL PG"+i0+";");
				pw.AppendLine("MZP 14.75, 0;");
				if (show_key == 0) 
                { //print barcode for teacher's copy
					// The key barcode is "Q" followed by the question count and then the page
					// index, so 30 questions on page 0 prints Q300.
					pw.AppendLine("BARC 19,N,'Q" + numQuestions + i0 + "',0.75,0.90;");
				} 
                else 
                {
					// The page index is appended as digits to the student ID, so student 1001 on
					// page 1 prints 10011.
					pw.AppendLine("BARC 19,Y,'" + sheetId + i0 + "',0.75,0.90;");
				}
				pw.Append("PAGE;");
			}
            show_key++;
        }
        //for eg PG0 to PGn
        for (i0 = 0; i0 < npages; i0++)
        {
            pw.Append("DELM PG" + i0 + ";");
        }
        
         pw.AppendLine("DELM BUBR;DELM BUID;DELM INST;EXIT,E;");
        //**********************************
         pw.AppendLine("\x1B%-12345X@PJL EOJ\r\n\x1B%-12345X");
         return true;
    }

    private int numChoices;
    private int numQuestions;
    private int BCODE_INIT;
    private static Random rand = new Random();
    private bool bPrintAnswerKey;
    private string accnt;
    private string title;
    private string info;
    private string date;
    private object[,] studentData;
    private string locale;
        private const int BCODE_MAX = 9999;
};
