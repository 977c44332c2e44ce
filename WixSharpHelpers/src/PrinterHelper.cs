using Microsoft.Deployment.WindowsInstaller;
using NLog;
using taldario.PDFCreator.Setup.Shared.Helper;
using SystemInterface.IO;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using WixSharp;
using WixSharpHelpers.WindowsInstallerSession;

namespace WixSharpHelpers
{
    public class PrinterHelper : IPrinterHelper
    {
        private readonly Logger _logger = LogManager.GetCurrentClassLogger();
        private readonly IPath _path;
        private readonly IFile _file;

        public PrinterHelper(IPath path, IFile file)
        {
            _path = path;
            _file = file;
        }

        #region ImportStatement 

        [DllImport("winspool.drv", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern bool EnumPorts(string pName, uint level, IntPtr lpbPorts, uint cbBuf,
            ref uint pcbNeeded, ref uint pcReturned);

        [DllImport("winspool.drv", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern bool EnumPrinters(PrinterEnumFlags flags, string name, uint level, IntPtr pPrinterEnum,
            uint cbBuf, ref uint pcbNeeded, ref uint pcReturned);

        [Flags]
        private enum PrinterEnumFlags
        {
            PRINTER_ENUM_DEFAULT = 0x00000001,
            PRINTER_ENUM_LOCAL = 0x00000002,
            PRINTER_ENUM_CONNECTIONS = 0x00000004,
            PRINTER_ENUM_FAVORITE = 0x00000004,
            PRINTER_ENUM_NAME = 0x00000008,
            PRINTER_ENUM_REMOTE = 0x00000010,
            PRINTER_ENUM_SHARED = 0x00000020,
            PRINTER_ENUM_NETWORK = 0x00000040,
            PRINTER_ENUM_EXPAND = 0x00004000,
            PRINTER_ENUM_CONTAINER = 0x00008000,
            PRINTER_ENUM_ICONMASK = 0x00ff0000,
            PRINTER_ENUM_ICON1 = 0x00010000,
            PRINTER_ENUM_ICON2 = 0x00020000,
            PRINTER_ENUM_ICON3 = 0x00040000,
            PRINTER_ENUM_ICON4 = 0x00080000,
            PRINTER_ENUM_ICON5 = 0x00100000,
            PRINTER_ENUM_ICON6 = 0x00200000,
            PRINTER_ENUM_ICON7 = 0x00400000,
            PRINTER_ENUM_ICON8 = 0x00800000,
            PRINTER_ENUM_HIDE = 0x01000000,
        }

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        private struct PRINTER_INFO_5
        {
            [MarshalAs(UnmanagedType.LPTStr)] public string pPrinterName;
            [MarshalAs(UnmanagedType.LPTStr)] public string pPortName;
            public uint Attributes;
            public uint DeviceNotSelectedTimeout;
            public uint TransmissionRetryTimeout;
        }

        public enum PortType
        {
            Write = 0x0001,
            Read = 0x0002,
            Redirected = 0x0004,
            NetAttached = 0x0008,
        }

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        public struct PORT_INFO_2
        {
            [MarshalAs(UnmanagedType.LPTStr)] public string pPortName;
            [MarshalAs(UnmanagedType.LPTStr)] public string pMonitorName;
            [MarshalAs(UnmanagedType.LPTStr)] public string pDescription;
            public PortType fPortType;
            public uint Reserved;
        }
        #endregion

        private void AddPrinterHelperLogfileToSessionLog(string printerHelperLogFile)
        {
            var printerHelperLogContent = _file.ReadAllText(printerHelperLogFile);
            _logger.Log("----------------- PrinterHelper log start -----------------");
            _logger.Log(printerHelperLogContent);
            _logger.Log("----------------- PrinterHelper log end -----------------");
        }

        public ActionResult InstallPrinter(Session session)
        {
            const int printerHelperTimeout = 60000;
            const int timeoutExitCode = 255;

            try
            {
                _logger.Log("Starting install printer action", "InstallPrinter");

                var installDir = session.Property("INSTALLDIR");
                var edition = session.Property("EDITION");

                var printerHelperPath = Path.Combine(installDir, "PrinterHelper.exe");
                _logger.Log("EDITION: " + edition, "InstallPrinter");
                _logger.Log("INSTALLDIR: " + installDir, "InstallPrinter");

                var isServerEdition = edition == "PDFCreatorServer";
                var applicationExecutableName = isServerEdition ? "PrintJobSource.exe" : "PDFCreator-cli.exe";

                var printerNames = session.Property("PRINTERNAMELIST").Split('\\');
                if (printerNames[0].IsNullOrEmpty())
                    printerNames[0] = isServerEdition ? "PDFCreator Server" : "PDFCreator";

                var exitCode = timeoutExitCode;

                var printerHelperProcess = new Process();

                var printers = new StringBuilder();
                foreach (var printer in printerNames)
                {
                    printers.Append("\"" + printer.Replace("\"", "") + "\",");
                }

                var pdfCreatorPrinters = GetPdfCreatorPrinters();
                _logger.Log("Found " + pdfCreatorPrinters.Count + " printers.", "InstallPrinter");
                foreach (var printerName in pdfCreatorPrinters)
                {
                    _logger.Log(printerName, "InstallPrinter");
                }

                string printerHelperArguments;
                var applicationExecutablePath = Path.Combine(installDir, applicationExecutableName);

                if (pdfCreatorPrinters.Count == 0)
                {
                    _logger.Log("No PDFCreator printer found. Attempting to install printers", "InstallPrinter");
                    printerHelperArguments = "installPrinter -name=" + printers + " -PortApplication=\"" + applicationExecutablePath + "\"";

                    if (isServerEdition)
                        printerHelperArguments += " -server -packageaware -installCertificateSilently";
                }
                else
                {
                    _logger.Log("Updating PDFCreator printer", "InstallPrinter");
                    printerHelperArguments = "updatePrinter -PortApplication=\"" + applicationExecutablePath + "\"";

                    if (isServerEdition)
                        printerHelperArguments += " -server -installCertificateSilently";
                }

                var logFilePath = _path.GetTempFileName();
                printerHelperArguments = printerHelperArguments + " -log=" + logFilePath;

                _logger.Log("PrinterHelper arguments: " + printerHelperArguments, "InstallPrinter");

                printerHelperProcess.StartInfo = new ProcessStartInfo(printerHelperPath, printerHelperArguments);
                printerHelperProcess.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                printerHelperProcess.Start();

                if (printerHelperProcess.WaitForExit(printerHelperTimeout))
                    exitCode = printerHelperProcess.ExitCode;

                if (exitCode == 0)
                {
                    _logger.Log("Printer installed or updated successfully", "InstallPrinter");
                    _logger.Log("InstallPrinter Action ended", "InstallPrinter");
                }
                else
                {
                    var exitMessage = exitCode == timeoutExitCode ? "The printer installation timed out" : "There was an error installing one or more printers";

                    _logger.Log(exitMessage , "InstallPrinter");
                }

                if (System.IO.File.Exists(logFilePath))
                {
                    AddPrinterHelperLogfileToSessionLog(logFilePath);

                    _file.Delete(logFilePath);
                }

            }
            catch (Exception ex)
            {
                _logger.Log(ex, "", "InstallPrinter");
            }

            return ActionResult.Success;
        }

        public ActionResult UninstallPrinter(ISessionWrapper sessionWrapper)
        {
            var session = new SessionPropertiesWrapper(sessionWrapper);
            var printerHelperPath = Path.Combine(session.InstallDir, "PrinterHelper.exe");

            ProcessExecutor processExecutor = new ProcessExecutor();
            return processExecutor.ExecuteProcess(printerHelperPath, "UninstallPrinter","UninstallPrinter");
        }

        public List<string> GetPdfCreatorPrinters()
        {
            try
            {
                var printerInfos = EnumPrinters(PrinterEnumFlags.PRINTER_ENUM_LOCAL).ToList();
                var pdfCreatorPorts = GetPorts("pdfcmon");

                var pdfCreatorPrinters = new List<string>();
                foreach (var port in pdfCreatorPorts)
                {
                    var pdfCreatorPortPrinters = printerInfos.Where(pi => pi.pPortName.Equals(port)).Select(pi =>pi.pPrinterName).ToList();
                    pdfCreatorPrinters.AddRange(pdfCreatorPortPrinters);
                }

                return pdfCreatorPrinters;
            }
            catch(System.ComponentModel.Win32Exception)
            {
                return new List<string>();
            }
        }

        private IEnumerable<PRINTER_INFO_5> EnumPrinters(PrinterEnumFlags flags)
        {
            var level = (uint)5; // Level needs to be 5 for PRINTER_INFO_5 structure.
            var bufferSize = 0U;
            var numPrintersReturned = 0U;
            if (EnumPrinters(flags, null, level, IntPtr.Zero, 0, ref bufferSize, ref numPrintersReturned))
                return new PRINTER_INFO_5[0];

            var lastWin32Error = Marshal.GetLastWin32Error();
            if (lastWin32Error != 122) // 122 => insufficient buffer size
                throw new System.ComponentModel.Win32Exception(lastWin32Error);

            var printerEnumPtr = Marshal.AllocHGlobal((int) bufferSize);
            if (EnumPrinters(flags, null, level, printerEnumPtr, bufferSize, ref bufferSize, ref numPrintersReturned))
            {
                var printerInfo5 = new PRINTER_INFO_5[numPrintersReturned];
                var printerInfoPtr = printerEnumPtr;
                var type = typeof(PRINTER_INFO_5);
                var offset = Marshal.SizeOf(type);
                for (var i = 0; i < numPrintersReturned; i++)
                {
                    printerInfo5[i] = (PRINTER_INFO_5) Marshal.PtrToStructure(printerInfoPtr, type);
                    printerInfoPtr += offset;
                }

                Marshal.FreeHGlobal(printerEnumPtr);

                return printerInfo5;
            }

            lastWin32Error = Marshal.GetLastWin32Error();
            throw new System.ComponentModel.Win32Exception(lastWin32Error);
        }

        private IList<string> GetPorts(string monitorName)
        {
            var portInfos = GetInstalledPorts();

            return portInfos.Where(p => p.pMonitorName.Equals(monitorName, StringComparison.OrdinalIgnoreCase)).Select(p=>p.pPortName).ToList();
        }

        public PORT_INFO_2[] GetInstalledPorts()
        {
            var bufferSize = 0U;
            var numPortsReturned = 0U;

            if (EnumPorts(null, 2, IntPtr.Zero, 0, ref bufferSize, ref numPortsReturned))
                throw new Exception("EnumPorts should fail!");

            int lastWin32Error = Marshal.GetLastWin32Error();
            if (lastWin32Error != 122) // 122 => insufficient buffer size
                throw new System.ComponentModel.Win32Exception(lastWin32Error);

            var enumPortsPtr = Marshal.AllocHGlobal((int)bufferSize);
            if (!EnumPorts(null, 2, enumPortsPtr, bufferSize, ref bufferSize, ref numPortsReturned))
                throw new System.ComponentModel.Win32Exception(Marshal.GetLastWin32Error());

            var portInfos = new List<PORT_INFO_2>();

            var enumPort = enumPortsPtr;
            for (int i = 0; i < numPortsReturned; i++)
            {
                PORT_INFO_2 portInfo = (PORT_INFO_2)Marshal.PtrToStructure(enumPort, typeof(PORT_INFO_2));

                if (!String.IsNullOrEmpty(portInfo.pMonitorName) && !String.IsNullOrEmpty(portInfo.pPortName))
                    portInfos.Add(portInfo);

                enumPort += Marshal.SizeOf(typeof(PORT_INFO_2));
            }

            Marshal.FreeHGlobal(enumPortsPtr);

            return portInfos.ToArray();
        }
    }
}
