/*
 * Installs, updates or repairs the PDFCreator printer by launching an external PrinterHelper
 * executable with command-line verbs. InstallOrUpdatePrinterIfRequired is the entry point. It
 * copies the helper into the install directory and updates existing PDFCreator printers or else
 * installs a new one. On failure it falls back to repair, then adds any requested extra printers.
 * Every helper call goes through RunPrinterHelper, which runs the process on a worker thread and
 * feeds the helper's temporary log into NLog.
 */
using NLog;
using taldario.PDFCreator.Setup.Shared;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;
using SystemInterface.IO;
using WixSharpHelpers;
using ProcessStartInfo = System.Diagnostics.ProcessStartInfo;

namespace taldario.PDFCreator.Setup.GUI.Installer
{
    public class PrinterInstaller : IPrinterInstaller
    {
        private readonly IRuntimeFileLocationProvider _runtimeFileLocationProvider;
        private readonly IEditionProperties _editionProperties;
        private readonly IProcessStarter _processStarter;
        private readonly IPrinterHelper _printerHelper;
        private readonly SystemInterface.IO.IFile _file;
        private readonly SystemInterface.IO.IPath _path;
        private readonly Logger _logger = LogManager.GetCurrentClassLogger();

        public PrinterInstaller(IRuntimeFileLocationProvider runtimeFileLocationProvider, IEditionProperties editionProperties, IProcessStarter processStarter, IPrinterHelper printerHelper, SystemInterface.IO.IFile file, SystemInterface.IO.IPath path)
        {
            _runtimeFileLocationProvider = runtimeFileLocationProvider;
            _editionProperties = editionProperties;
            _processStarter = processStarter;
            _printerHelper = printerHelper;
            _file = file;
            _path = path;
        }

        /// <summary>
        /// Wraps an argument in double quotes when it contains a space or a quote, escaping inner
        /// quotes with a backslash. For example, My Printer becomes "My Printer" and a"b becomes
        /// "a\"b", while -name=PDF passes unchanged.
        /// </summary>
        private string EscapeArgument(string arg)
        {
            if (arg.Contains(" ") || arg.Contains("\""))
            {
                return $"\"{arg.Replace("\"", "\\\"")}\"";
            }
            return arg;
        }

        /// <summary>
        /// Returns a new array with arg appended and leaves the passed array unchanged.
        /// </summary>
        private string[] AddNewArg(string[] args, string arg)
        {
            var result = args.ToList();
            result.Add(arg);
            return result.ToArray();
        }

        /// <summary>
        /// Copies the helper's own log into this class's log between start and end markers, so
        /// helper output appears in the installer log.
        /// </summary>
        private void WritePrinterHelperLogfileToLogger(string logFile)
        {
            var log = _file.ReadAllText(logFile);
            _logger.Info("----------------- PrinterHelper log start -----------------");
            _logger.Info(log);
            _logger.Info("----------------- PrinterHelper log end -----------------");
        }

        /// <summary>
        /// The process runs inside Task.Run and blocks only that worker thread on WaitForExit. The
        /// result is true only for exit code 0.
        /// </summary>
        private async Task<bool> RunPrinterHelper(string printerHelperExe, string[] args)
        {
            return await Task.Run(() =>
            {
                var psi = new ProcessStartInfo(printerHelperExe);
                var tempLogFilePath = _path.GetTempFileName();
                // Appends -log=<temp file> so the helper writes its log there. The reassignment
                // replaces only the local reference, not the caller's array.
                args = AddNewArg(args, $"-log={tempLogFilePath}");
                psi.Arguments = string.Join(" ", args.Select(EscapeArgument));
                psi.WindowStyle = ProcessWindowStyle.Hidden;

                _logger.Info("Running PrinterHelper with arguments: {0}", psi.Arguments);
                
                var helperProcess = _processStarter.StartWithSameElevation(psi);
                helperProcess.WaitForExit();

                _logger.Info("PrinterHelper returned with exit code {0}", helperProcess.ExitCode);
                // The log is read before it is deleted, and both steps happen only if the file
                // exists.
                if (_file.Exists(tempLogFilePath)) {
                    WritePrinterHelperLogfileToLogger(tempLogFilePath);
                    _file.Delete(tempLogFilePath);
                 }
                return helperProcess.ExitCode == 0;
            });
        }

        public async Task<bool> AddPrinter(string printerHelperExe, string printerName)
        {
            _logger.Info("Adding printer {0}", printerName);
            var args = new[] { "addprinter", $"-name={printerName}"};
            return await RunPrinterHelper(printerHelperExe, args);
        }

        /// <summary>
        /// For server editions the two new slots are filled from the end. This gives updateprinter,
        /// -portapplication=&lt;exe&gt;, -server, -installCertificateSilently.
        /// </summary>
        private async Task<bool> RunUpdatePrinter(string printerHelperExe, string pdfCreatorExe, bool server)
        {
            _logger.Info("Updating printer");
            var parameters = new[]
            {
                "updateprinter",
                $"-portapplication={pdfCreatorExe}"
            };
            if (server)
            {
                Array.Resize(ref parameters, parameters.Length + 2);
                parameters[parameters.Length - 1] = "-installCertificateSilently";
                parameters[parameters.Length - 2] = "-server";
            }
            return await RunPrinterHelper(printerHelperExe, parameters);
        }

        private async Task<bool> RunInstallPrinter(string printerHelperExe, string pdfCreatorExe, 
            string printerName, bool server)
        {
            _logger.Info("Installing printer {0}", printerName);
            var parameters = new[]
            {
                "installprinter",
                $"-name={printerName}",
                $"-portapplication={pdfCreatorExe}"
            };
            // Three flags are appended, giving installprinter, -name=<name>,
            // -portapplication=<exe>, -installCertificateSilently, -server, -packageaware.
            if (server)
            {
                Array.Resize(ref parameters, parameters.Length + 3);
                parameters[parameters.Length - 1] = "-packageaware";
                parameters[parameters.Length - 2] = "-server";
                parameters[parameters.Length - 3] = "-installCertificateSilently";
            }
            return await RunPrinterHelper(printerHelperExe, parameters);
        }

        private async Task<bool> RunRepairPrinter(string printerHelperExe, string pdfCreatorExe, string printerName)
        {
            _logger.Info("Repairing printer {0}", printerName);
            var parameters = new[]
            {
                "repairprinter",
                $"-name={printerName}",
                $"-portapplication={pdfCreatorExe}"
            };
            return await RunPrinterHelper(printerHelperExe, parameters);
        }

        public async Task<bool> InstallOrUpdatePrinterIfRequired(string installDir, IEnumerable<string> missingPrinters) 
        {
            // The sequence is materialised once, so the emptiness checks and the later loop see
            // the same printers.
            var missingPrinterList = missingPrinters.ToList();
            // When the edition installs no printer and no extra printers are requested, the method
            // does nothing and reports success.
            if (!_editionProperties.InstallPrinter && !missingPrinterList.Any())
                return true;

           var isServerEdition = _editionProperties.IsServerEdition;

            try
            {
                var printerHelperSource = _runtimeFileLocationProvider.PrinterHelperPath;
                var printerHelperTarget = PathSafe.Combine(installDir, "PrinterHelper.exe");

                try
                {
                    _logger.Info("Copying PrinterHelper.exe to: {0}", printerHelperTarget);
                    // The helper is copied only when the edition installs a printer; otherwise the
                    // later calls expect PrinterHelper.exe to be in installDir already. A failed
                    // copy ends the method with false.
                    if (_editionProperties.InstallPrinter)
                    {
                        _file.Copy(printerHelperSource, printerHelperTarget, overwrite: true);
                    }
                }
                catch (Exception ex)
                {
                    _logger.Error(ex, "Error while copying PrinterHelper.exe");
                    return false;
                }

                var portApplicationExe = PathSafe.Combine(installDir, "PDFCreator-cli.exe");
                var printerName = "PDFCreator";

                bool mainSucceeded;
                // Installing or updating printer
                if (_printerHelper.GetPdfCreatorPrinters().Any())
                {
                    _logger.Warn("Updating printers");
                    mainSucceeded = await RunUpdatePrinter(printerHelperTarget, portApplicationExe, isServerEdition);
                }
                else
                {
                    _logger.Warn("Installing printers");
                    mainSucceeded = await RunInstallPrinter(printerHelperTarget, portApplicationExe, printerName, isServerEdition);
                }

                // Installing or updating printer failed, trying to repair
                if (!mainSucceeded)
                {
                    _logger.Warn("Installing printers failed, trying to repair the printers");
                    await RunRepairPrinter(printerHelperTarget, portApplicationExe, printerName);
                }

                // Check if additional printers are supposed to get installed
                if (missingPrinterList.Any())
                {
                    _logger.Warn("Add missing printers");
                    foreach (var printer in missingPrinterList)
                    {
                        await RunPrinterHelper(printerHelperTarget, new[] { "addprinter", $"-name={printer}" });
                    }
                }

                return true;
            }
            catch
            {
                return false;
            }
        }
    }
}
