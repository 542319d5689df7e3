/*
 * Lists the installed Windows printers that report a network host address and marks which of them
 * is the user's default. The PrinterList constructor walks PrinterSettings.InstalledPrinters. For
 * each name, GetPrinterHostAddress first reads PRINTER_INFO_2 through GetPrinterInfo to learn the
 * server and port, then asks that port's Xcv interface for its HostAddress, and printers with no
 * host are dropped. The default is matched by comparing display names built by GetDeviceName from
 * the per-user Devices registry key, so DefaultIndex stays -1 when the default printer has no host
 * address.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Drawing.Printing;
using System.Text;
using Microsoft.Win32;

namespace TAWorkbook
{
    /// <summary>
    /// Pairs a printer's queue name with the host address its port reported; ToString returns only
    /// the name, so wherever a Prn is shown as text the host stays out of view.
    /// </summary>
    class Prn
    {
        private string _host;
        private string _name;
        public string Name { get { return _name; } set { _name = value; } }
        public string Host { get { return _host; } set { _host = value; } }

        public Prn(string host, string name)
        {
            this._host = host;
            this._name = name;
        }

        public override string ToString()
        {
            return this._name;
        }
    }

    /// <summary>
    /// Each element is a printer with a non-empty host address, kept in the order InstalledPrinters
    /// enumerated them.
    /// </summary>
    class PrinterList : List<Prn>
    {
        [DllImport("winspool.drv", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern bool OpenPrinter([MarshalAs(UnmanagedType.LPTStr)]string printerName,
          out IntPtr printerHandle, [MarshalAs(UnmanagedType.Struct)] ref PrinterDefaults printerDefaults);
        [DllImport("winspool.drv", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern bool GetPrinter(IntPtr printerHandle, int level, IntPtr printerData,
          int bufferSize, ref int printerDataSize);
        [DllImport("winspool.drv", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern bool ClosePrinter(IntPtr printerHandle);
        [DllImport("winspool.drv", CharSet = CharSet.Unicode, SetLastError = true)]
        private static extern bool GetDefaultPrinter(byte[] buf, ref int pcchBuffer);
        /// <summary>
        /// Sends a named query to a port monitor through a handle opened on an ",XcvPort" name;
        /// pwdStatus carries the Win32 status of the query itself, separate from the return value.
        /// </summary>
        [DllImport("winspool.drv", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern bool XcvData(IntPtr hXcv,
            [MarshalAs(UnmanagedType.LPWStr)] string pszDataName, byte[] pInputData, uint cbInputData,
            byte[] pOutputData, uint cbOutputData, out uint pcbOutputNeeded, out uint pwdStatus);

        /// <summary>
        /// Position in this list of the default printer, or -1 when the default was not among the
        /// printers kept.
        /// </summary>
        public int DefaultIndex { get { return this.dIndex; } set { dIndex = value; } }
        private int dIndex = -1;

        public PrinterList()
        {
            // find default printer
            string defaultDevice = GetDeviceName( getDefault(), "on" );

            foreach (String pname in PrinterSettings.InstalledPrinters)
            {
                string host = GetPrinterHostAddress(pname);
                // Printers whose port yields no host address are skipped, and the default check
                // runs only after an Add, so Count-1 is the position of the printer just added.
                if (!String.IsNullOrEmpty(host))
                {
                    this.Add(new Prn(host, pname));
                    // default printer?
                    if ( defaultDevice != null && defaultDevice == GetDeviceName(pname , "on") )
                        DefaultIndex = this.Count-1;
                }
            }
        }

        public static string GetDeviceName(string printerName , string on)
        {
            return GetDeviceName(printerName, on, null);
        }

        /// <summary>
        /// Builds a display name from the printer's value under the HKCU Devices key, using the
        /// text after its first comma. The default order is "name on rest"; with lang "tr" it is
        /// "rest on name " with a trailing space. Returns null when the value is missing or has no
        /// comma.
        /// </summary>
        public static string GetDeviceName(string printerName, string on, string lang)
        {
            string devName = null;
            //HKEY_CURRENT_USER\Software\Microsoft\Windows NT\CurrentVersion\Devices
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(@"Software\Microsoft\Windows NT\CurrentVersion\Devices", false))
            {
                string value = (string)key.GetValue(printerName);

                if (value != null)
                {
                    int endpos = value.IndexOf(',');
                    if (endpos != -1)
                    {
                        if ("tr".Equals(lang)) {
                            devName = value.Substring(endpos + 1) + " " + on + " " + printerName + " ";
                        } else {
                            devName = printerName + " " + on + " " + value.Substring(endpos + 1);
                        }
                    }
                }
                key.Close();
            }
            return devName;
        }

        /// <summary>
        /// Returns PRINTER_INFO_2 by the two-call pattern: a first GetPrinter with no buffer fails
        /// with 122 and reports the size, then a buffer of that size is filled and marshaled into
        /// PrinterInfo. Any failure returns a default struct whose strings are null, and the handle
        /// is closed in finally.
        /// </summary>
        private PrinterInfo GetPrinterInfo(string printerName)
        {
            PrinterInfo printerInfo = new PrinterInfo();
            IntPtr printer = IntPtr.Zero;

            PrinterDefaults printerValues = new PrinterDefaults();
            try
            {
                if (!OpenPrinter(printerName, out printer, ref printerValues))
                    return printerInfo;

                int cbNeeded = 0;
                bool success = GetPrinter(printer, 2, (IntPtr)0, 0, ref cbNeeded);
                if (Marshal.GetLastWin32Error() == 122 && cbNeeded > 0) // 122 insufficient buffer size
                {
                    IntPtr ptrPrinterInfo = IntPtr.Zero;
                    try
                    {
                        ptrPrinterInfo = Marshal.AllocHGlobal(cbNeeded);
                        success = GetPrinter(printer, 2, ptrPrinterInfo, cbNeeded, ref cbNeeded);
                        // PtrToStructure copies the native strings into managed strings, so
                        // freeing the unmanaged buffer afterwards leaves printerInfo intact.
                        printerInfo = (PrinterInfo)Marshal.PtrToStructure(ptrPrinterInfo, typeof(PrinterInfo));
                    }
                    catch
                    {
                    }
                    finally
                    {
                        Marshal.FreeHGlobal(ptrPrinterInfo);
                    }
                }
                return printerInfo;
            }
            catch
            {
                return printerInfo;
            }
            finally
            {
                if (printer != IntPtr.Zero)
                    ClosePrinter(printer);
            }
        }

        /// <summary>
        /// Reads the default printer's name. pcchBuffer counts UTF-16 characters including the
        /// terminating null, so the retry buffer gets two bytes per character and the decode takes
        /// (pcchBuffer - 1) * 2 bytes to drop the null; for a 9-character name, pcchBuffer is 10,
        /// the buffer 20 bytes and 18 bytes are decoded. Returns an empty string if the size query
        /// does not fail with 122 or the second call fails.
        /// </summary>
        private string getDefault()
        {
            System.Console.WriteLine("PrinterList::getDefault()");
            int pcchBuffer = 0;

            byte[] buffer = new byte[pcchBuffer];


            bool success = GetDefaultPrinter(buffer, ref pcchBuffer);

            if (!success && Marshal.GetLastWin32Error() == 122)
            {
                //buffer is not large enough
                buffer = new byte[pcchBuffer * 2];
                success = GetDefaultPrinter(buffer, ref pcchBuffer);
                if (!success)
                    return String.Empty;
            }
            else
            {
                return String.Empty;
            }

            return Encoding.Unicode.GetString(buffer, 0, (pcchBuffer - 1) * 2);
        }

        /// <summary>
        /// Field order matches PRINTER_INFO_2 and must not change, because the struct is marshaled
        /// sequentially straight from the native buffer.
        /// </summary>
        private struct PrinterInfo
        {
            [MarshalAs(UnmanagedType.LPTStr)]
            public string ServerName;
            [MarshalAs(UnmanagedType.LPTStr)]
            public string PrinterName;
            [MarshalAs(UnmanagedType.LPTStr)]
            public string ShareName;
            [MarshalAs(UnmanagedType.LPTStr)]
            public string PortName;
            [MarshalAs(UnmanagedType.LPTStr)]
            public string DriverName;
            [MarshalAs(UnmanagedType.LPTStr)]
            public string Comment;
            [MarshalAs(UnmanagedType.LPTStr)]
            public string Location;
            public IntPtr DevMode;
            [MarshalAs(UnmanagedType.LPTStr)]
            public string SepFile;
            [MarshalAs(UnmanagedType.LPTStr)]
            public string PrintProcessor;
            [MarshalAs(UnmanagedType.LPTStr)]
            public string Datatype;
            [MarshalAs(UnmanagedType.LPTStr)]
            public string Parameters;
            public IntPtr SecurityDescriptor;
            public uint Attributes;
            public uint Priority;
            public uint DefaultPriority;
            public uint StartTime;
            public uint UntilTime;
            public uint Status;
            public uint Jobs;
            public uint AveragePpm;
        }

        /// <summary>
        /// Matches PRINTER_DEFAULTS; GetPrinterInfo passes a fresh instance, while
        /// GetPrinterHostAddress asks for read and enumerate rights.
        /// </summary>
        private struct PrinterDefaults
        {
            [MarshalAs(UnmanagedType.LPTStr)]
            public string pDatatype;
            public IntPtr pDevMode;
            [MarshalAs(UnmanagedType.U4)]
            public uint DesiredAccess;
        }

        private string GetPrinterHostAddress(String printerName)
        {
            IntPtr printer = IntPtr.Zero;

            try
            {
                PrinterInfo printerInfo = GetPrinterInfo(printerName);

                PrinterDefaults printerValues = new PrinterDefaults();
                printerValues.pDatatype = null;
                printerValues.pDevMode = IntPtr.Zero;
                printerValues.DesiredAccess = 0x00020000 /*STANDARD_RIGHTS_READ*/ | 0x00000002  /*SERVER_ACCESS_ENUMERATE*/;

                string actualPrinterName = printerInfo.ServerName;
                if (!String.IsNullOrEmpty(actualPrinterName))
                    actualPrinterName += @"\";

                // The Xcv name is "server\,XcvPort port" for a printer on a server and ",XcvPort
                // port" for a local one, which opens the port monitor instead of the print queue.
                if (!OpenPrinter(String.Format("{0},XcvPort {1}", actualPrinterName, printerInfo.PortName), out printer, ref printerValues))
                    return String.Empty;

                UInt32 cbNeeded = 0;
                UInt32 cbStatus = 0;
                UInt32 cbInputData = 0;

                // This first call passes no output buffer only to learn the size; status 122 with
                // a positive cbNeeded means there is a host address to fetch, otherwise the method
                // falls through to an empty string.
                XcvData(printer, "HostAddress", null, cbInputData, null, 0, out cbNeeded, out cbStatus);
                if (cbStatus == 122 && cbNeeded > 0) // 122 insufficient buffer size
                {
                    byte[] hostAddress = new byte[cbNeeded];

                    XcvData(printer, // handle to printer object
                         "HostAddress", // device data
                         null,  // device data
                         cbInputData,  // size, in bytes, of the buffer
                          hostAddress,  // information to send the specified port
                        cbNeeded,  // size, in bytes, of the buffer
                          out cbNeeded,  // number of bytes received by the port
                          out cbStatus); // status from printer port

                    // The whole buffer is decoded, and the terminating nulls are trimmed off.
                    return Encoding.Unicode.GetString(hostAddress, 0, hostAddress.Length).TrimEnd('\0');
                }
            }
            catch
            {
            }
            finally
            {
                if (printer != IntPtr.Zero)
                    ClosePrinter(printer);
            }
            // Reached when the size query does not report 122 or when any step threw.
            return String.Empty;
        }


    }
}
