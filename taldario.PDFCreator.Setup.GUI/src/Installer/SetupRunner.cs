/*
 * Drives one installation from start to finish. RunInstall builds the msiexec arguments, runs the
 * pre-install tasks, starts the MSI through the wrapped WixSharp setup, waits for its completion
 * event, then runs the post-install tasks. Pre-install records the current printers and settings,
 * starts an optional editor download in the background, and removes an installed MSI product
 * unless it is the same edition awaiting an upgrade, keeping licence values from the registry
 * around that removal. Post-install reinstalls printers that vanished, finishes the editor step,
 * restores settings and writes the setup language. InitSetup must run first, because the wrapped
 * setup throws until it is initialised.
 */
using NLog;
using taldario.PDFCreator.Setup.GUI.Helper;
using taldario.PDFCreator.Setup.GUI.Workflow;
using taldario.PDFCreator.Setup.Shared;
using taldario.PDFCreator.Setup.Shared.Helper;
using ProjectConstants;
using SystemInterface.Diagnostics;
using SystemInterface.Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using Translatable;
using WixSharpHelpers;

namespace taldario.PDFCreator.Setup.GUI.Installer
{
    public class SetupRunner : ISetupRunner
    {
        /// <summary>
        /// Value names under the product's HKLM key that hold the licence data carried across an
        /// uninstall.
        /// </summary>
        private const string LicenseRegKey = "License";
        private const string LsaRegKey = "LSA";

        private readonly Logger _logger = LogManager.GetCurrentClassLogger();
        private readonly ISetupParamsHelper _setupParamsHelper;
        private readonly IInnoSetupHelper _innoSetupHelper;
        private readonly IPrinterHelper _printerHelper;
        private readonly IPrinterInstaller _printerInstaller;
        private readonly ISettingsBackup _settingsBackup;
        private readonly IPdfArchitectInstallerHelper _pdfArchitectInstallerHelper;
        private readonly IEditionProperties _editionProperties;
        private readonly IUserInputHelper _userInputHelper;
        private readonly IMsiHelper _msiHelper;
        private readonly IWixSharpSetup _wixSharpSetup;
        private readonly IProcessStarter _processStarter;
        private readonly ISetupStatusProvider _setupStatusProvider;
        private SetupRunnerTranslation _translation;
        private IRegistry _registry;
        /// <summary>
        /// Printer names captured before the MSI runs and compared afterwards to find printers the
        /// install removed. It starts empty, so GetMissingPrinters finds nothing if
        /// CollectCurrentPrinters never ran.
        /// </summary>
        private List<string> _previouslyInstalledPrinters = new List<string>();
        /// <summary>
        /// Filled by SaveLicenseData. An empty key tells RestoreLicenseData to write nothing.
        /// </summary>
        private string _licenseKey = "";
        private string _lsa = "";
        private readonly InstallProperties _installProperties;
        /// <summary>
        /// Set only when the edition offers the editor. It stays null otherwise, which makes the
        /// post-install step skip the editor entirely.
        /// </summary>
        private Task<string> _pdfArchitectDownloadTask;

        public SetupRunner(ISetupParamsHelper setupParamsHelper, IInnoSetupHelper innoSetupHelper, IPrinterHelper printerHelper, IPrinterInstaller printerInstaller,
            ISettingsBackup settingsBackup, IPdfArchitectInstallerHelper pdfArchitectInstallerHelper, IEditionProperties editionProperties, IUserInputHelper userInputHelper,
            ITranslationFactory translationFactory, IMsiHelper msiHelper, IWixSharpSetup wixSharpSetup, IProcessStarter processStarter, IRegistry registry, InstallProperties installProperties,
            ISetupStatusProvider setupStatusProvider)
        {
            _installProperties = installProperties;
            _setupParamsHelper = setupParamsHelper;
            _innoSetupHelper = innoSetupHelper;
            _printerHelper = printerHelper;
            _printerInstaller = printerInstaller;
            _settingsBackup = settingsBackup;
            _pdfArchitectInstallerHelper = pdfArchitectInstallerHelper;
            _editionProperties = editionProperties;
            _userInputHelper = userInputHelper;
            _msiHelper = msiHelper;
            _wixSharpSetup = wixSharpSetup;
            _processStarter = processStarter;
            _registry = registry;
            _setupStatusProvider = setupStatusProvider;

            _translation = translationFactory.CreateTranslation<SetupRunnerTranslation>();
            // Replaces the translation when the language changes, so action texts raised later
            // follow the new language.
            translationFactory.TranslationChanged += (sender, args) =>
            {
                _translation = translationFactory.UpdateOrCreateTranslation(_translation);
            };
        }

        /// <summary>
        /// Must be called before VersionString, LogFile, MsiErrorCode or RunInstall are used, since
        /// the wrapper throws until its setup exists.
        /// It also tells the run whether it updates an installed version of the edition (by its installer package or its
        /// Inno Setup install), before the wizard or the silent install asks.
        /// </summary>
        public void InitSetup()
        {
            _wixSharpSetup.InitSetup();
            _setupStatusProvider.Status.IsUpdate = _msiHelper.IsProductInstalled(_editionProperties.MsiUpgradeCodeGuid) ||
                                                   _innoSetupHelper.IsProductInstalled(_editionProperties.InnoSetupInstallGuid);
        }

        public event EventHandler<ProgressEventArgs> ProgressPercentageChanged;

        public event EventHandler<string> CurrentActionChanged;

        public string VersionString => _wixSharpSetup.ProductVersion;
        public string LogFile => _wixSharpSetup.LogFile;
        public int MsiErrorCode => _wixSharpSetup.MsiErrorCode;

        private void UpdateInstallAction(string msiAction)
        {
            _logger.Info("MSI Action: " + msiAction);
        }

        private void UpdateCurrentAction(string action)
        {
            CurrentActionChanged?.Invoke(this, action);
        }

        /// <summary>
        /// Forwards the raw position and total; listeners compute the percentage themselves.
        /// </summary>
        private void HandleMsiProgressChanged(IWixSharpSetup msiSetup)
        {
            ProgressPercentageChanged?.Invoke(this,
                new ProgressEventArgs(msiSetup.ProgressCurrentPosition, msiSetup.ProgressTotal));
        }

        /// <summary>
        /// Runs msiexec silently (/qn) with /x on the product code found for the edition's upgrade
        /// code. It returns the exit code without judging it, because callers check the installed
        /// state instead. With dontRevokeLicense, the DONTREVOKELICENSE=1 property is placed in
        /// front of the switches. The wait runs on a pool thread so the caller's thread stays free.
        /// </summary>
        private async Task<int> UninstallMsi(bool dontRevokeLicense)
        {
            _logger.Info("Starting uninstallation process");

            UpdateCurrentAction(_translation.UninstallingApplication);

            var productCode = _msiHelper.GetProductCodeFromUpgradeCode(_editionProperties.MsiUpgradeCodeGuid);

            var parameters = $"/qn /x{productCode}";

            if (dontRevokeLicense)
                parameters = "DONTREVOKELICENSE=1 " + parameters;

            var startInfo = new ProcessStartInfo
            {
                FileName = "msiexec.exe",
                RedirectStandardInput = true,
                RedirectStandardOutput = false,
                Arguments = parameters,
                UseShellExecute = false,
                CreateNoWindow = true,
                WindowStyle = ProcessWindowStyle.Hidden
            };

            var process = _processStarter.StartWithSameElevation(startInfo);
            await Task.Run(() => process.WaitForExit());

            // Clears the installed flag on the shared setup once msiexec has exited, whatever its
            // exit code.
            _wixSharpSetup.IsCurrentlyInstalled = false;
            _logger.Info("MSI completed uninstallation process with exit code {0}", process.ExitCode);
            return process.ExitCode;
        }

        public async Task<InstallResult> RunInstall(UserInput userInput)
        {
            _logger.Info("Starting installation");

            // Standard Windows Installer codes for success, for success with a restart started,
            // and for success with a restart required.
            var acceptedResultCodes = new[] { 0, 1641, 3010 };

            var args = _setupParamsHelper.GetSetupArgs(userInput);
            // An Inno Setup installation of this edition adds UPDATEPRINTER=TRUE to the MSI
            // arguments.
            if (_innoSetupHelper.IsProductInstalled(_editionProperties.InnoSetupInstallGuid))
            {
                _logger.Info("Found an Inno Setup installation");
                UpdateCurrentAction(_translation.GetUpdatingExistingInstallation(_editionProperties.EditionName));
                args += " UPDATEPRINTER=TRUE";
            }

            _logger.Info("MSI arguments: " + args);

            // A failed pre-install step, such as an uninstall that left the old product in place,
            // ends the run before the MSI starts.
            var preInstallResult = await RunPreInstallTasks(userInput);
            if (preInstallResult.ExitStatus != ExitStatus.Success)
                return preInstallResult;

            UpdateCurrentAction(_translation.InstallingApplication);

            _logger.Info("Execute MSI");

            // The MSI runs asynchronously, and its completion event resolves this source so the
            // method can await the end of the install. The handlers are attached before
            // StartInstall so that no early event is missed.
            var tcs = new TaskCompletionSource<bool>();
            var msiSetup = _wixSharpSetup;
            msiSetup.ActionStarted += (sender, a) => { UpdateInstallAction(msiSetup.CurrentActionName); };
            msiSetup.ProgressChanged += (sender, a) => { HandleMsiProgressChanged(msiSetup); };
            msiSetup.SetupComplete += (sender, a) => { tcs.SetResult(true); };

            msiSetup.StartInstall(args);

            await tcs.Task;

            // Example: exit code 3010 counts as success and goes on to the post-install tasks. Any
            // other code, e.g. 1603, returns a Failure with ExitReason.ExecuteMsi and that code.
            if (!acceptedResultCodes.Contains(MsiErrorCode))
            {
                _logger.Error("MSI failed with exit code {0}", MsiErrorCode);
                return new InstallResult(MsiErrorCode, ExitReason.ExecuteMsi, ExitStatus.Failure);
            }

            _logger.Info("MSI completed successfully with exit code {0}", MsiErrorCode);

            return await RunPostInstallTasks(userInput);
        }

        /// <summary>
        /// True when any product related to this edition's upgrade code reports a name equal to the
        /// full name of the given edition, ignoring case. A null name counts as no match, and a
        /// null or empty product list gives false.
        /// </summary>
        private bool IsEditionInstalledMsi(Edition edition)
        {
            var relatedProducts = _msiHelper.GetRelatedProducts(_editionProperties.MsiUpgradeCodeGuid);
            // If the edition cannot be found return false (i.e. nothing installed)
            if (relatedProducts == null || relatedProducts.Length == 0)
                return false;

            return relatedProducts.Any(r =>
                _msiHelper.GetProductName(r)
                ?.Equals(PDFCreatorEdition.GetFullEditionName(edition), StringComparison.InvariantCultureIgnoreCase) ?? false
                );
        }

        /// <summary>
        /// Reads both licence values into the fields. An exception is only logged, and any value
        /// already read stays in place.
        /// </summary>
        private void SaveLicenseData()
        {
            try
            {
                _licenseKey = _registry.GetValue(WindowsInformation.RegkeyHklmPDFCreator, LicenseRegKey, "").ToString();
                _lsa = _registry.GetValue(WindowsInformation.RegkeyHklmPDFCreator, LsaRegKey, "").ToString();
            }
            catch (Exception e)
            {
                _logger.Error(e, "An error occured in SaveLicenseData");
            }
        }

        /// <summary>
        /// Writes both values back only when a licence key was saved. The LSA value is written
        /// alongside it even when empty.
        /// </summary>
        private void RestoreLicenseData()
        {
            try
            {
                if (!string.IsNullOrEmpty(_licenseKey))
                {
                    _registry.SetValue(WindowsInformation.RegkeyHklmPDFCreator, LicenseRegKey, _licenseKey);
                    _registry.SetValue(WindowsInformation.RegkeyHklmPDFCreator, LsaRegKey, _lsa);
                }
            }
            catch (Exception e)
            {
                _logger.Error(e, "An error occured in RestoreLicenseData");
            }
        }

        /// <summary>
        /// Uninstalls the product found under the edition's upgrade code, whatever its edition and
        /// version, once the caller has decided so. dontRevokeLicense is true only for a licensed
        /// edition that is installed as the same edition in this version; in that case msiexec is
        /// told not to revoke, and the saved values are not rewritten. In every other licensed
        /// case, the values are saved first and written back after removal.
        /// </summary>
        private async Task<InstallResult> UninstallMsiProduct()
        {
            var isLicensedEdition = _editionProperties.LicenseProduct != null;
            var thisVersion = new Version(VersionString);
            var dontRevokeLicense = isLicensedEdition &&
                                    IsEditionInstalledMsi(_editionProperties.PDFCreatorEdition) &&
                                    _msiHelper.IsVersionInstalled(_editionProperties.MsiUpgradeCodeGuid, thisVersion);

            if (_msiHelper.IsProductInstalled(_editionProperties.MsiUpgradeCodeGuid))
            {
                if (isLicensedEdition)
                {
                    SaveLicenseData();
                }

                var uninstallExitCode = await UninstallMsi(dontRevokeLicense);
                // The exit code alone is not relied on. The installed state is checked again, and
                // if the product is still reported, a Failure with ExitReason.UninstallProduct
                // carries the msiexec code.
                if (_msiHelper.IsProductInstalled(_editionProperties.MsiUpgradeCodeGuid))
                {
                    _logger.Error("Failed to uninstall the current PDFCreator (msi).");
                    return new InstallResult(uninstallExitCode, ExitReason.UninstallProduct, ExitStatus.Failure);
                }

                if (isLicensedEdition && !dontRevokeLicense)
                {
                    RestoreLicenseData();
                }
            }

            return new InstallResult(0, ExitReason.None, ExitStatus.Success);
        }

        /// <summary>
        /// Returns Success without uninstalling when nothing is installed, or when the same edition
        /// is installed and IsVersionInstalled is false for this version, so the MSI can upgrade it
        /// in place. Example: same edition installed, check false: skipped; a different edition
        /// installed: UninstallMsiProduct runs. Only an UninstallProduct failure is passed on.
        /// </summary>
        private async Task<InstallResult> MsiUninstallIfRequired(Guid msiUpgradeCodeGuid, string setupProgramName)
        {
            if (!_msiHelper.IsProductInstalled(_editionProperties.MsiUpgradeCodeGuid))
            {
                _logger.Info("Didn't find any " + setupProgramName + " PDFCreator installation.");
                return new InstallResult(0, ExitReason.None, ExitStatus.Success);
            }

            var productCode = _msiHelper.GetProductCodeFromUpgradeCode(msiUpgradeCodeGuid);
            _logger.Info("Found an PDFCreator " + setupProgramName + " installation: " + _msiHelper.GetInstalledProductName(productCode, true));

            var thisVersion = new Version(VersionString);
            var installedSameEdition = IsEditionInstalledMsi(_editionProperties.PDFCreatorEdition);
            var installedSameOrNewerVersion = _msiHelper.IsVersionInstalled(msiUpgradeCodeGuid, thisVersion);

            //Skip if same edition would be updated (no downgrades!)
            if (installedSameEdition && !installedSameOrNewerVersion)
            {
                _logger.Info("Uninstallation not necessary. The edition can be updated.");
                return new InstallResult(0, ExitReason.None, ExitStatus.Success);
            }

            _logger.Info("Starting " + setupProgramName + " uninstallation");
            var uninstallResult = await UninstallMsiProduct();
            _logger.Info($"Finished {setupProgramName} uninstallation with result: {uninstallResult}");

            if (uninstallResult.ExitReason == ExitReason.UninstallProduct)
            {
                return uninstallResult;
            }

            return new InstallResult(0, ExitReason.None, ExitStatus.Success);
        }

        /// <summary>
        /// Order matters here. Printers and settings are captured before anything is uninstalled,
        /// so the post-install steps compare and restore against the state before setup. The
        /// download is started without awaiting, so it overlaps the uninstall and the MSI run.
        /// </summary>
        private async Task<InstallResult> RunPreInstallTasks(UserInput userInput)
        {
            _logger.Info("Run RunPreInstallTasks");

            UpdateCurrentAction(_translation.BackupSettingsAndPrinters);

            _userInputHelper.ApplyRestrictions(userInput);

            CollectCurrentPrinters();
            _settingsBackup.StoreSettings();

            if (_editionProperties.OfferPdfArchitect == PdfArchitectOfferOptions.Offer ||
                _editionProperties.OfferPdfArchitect == PdfArchitectOfferOptions.OfferWithEula)
            {
                _pdfArchitectDownloadTask = _pdfArchitectInstallerHelper.Download(new Dictionary<string, string>());
            }
            return await UninstallPreviousVersion();
        }

        /// <summary>
        /// Reduces the MSI check to either its UninstallProduct failure or a plain Success.
        /// </summary>
        private async Task<InstallResult> UninstallPreviousVersion()
        {
            var msiResult = await MsiUninstallIfRequired(_editionProperties.MsiUpgradeCodeGuid, "Msi");
            if (msiResult.ExitReason == ExitReason.UninstallProduct)
            {
                return msiResult;
            }

            return new InstallResult(0, ExitReason.None, ExitStatus.Success);
        }

        /// <summary>
        /// A printer failure gives PartialSuccess with code -1, but the remaining steps still run,
        /// and editor errors are only logged. The success result carries the MSI exit code, so a
        /// restart code such as 3010 reaches the caller.
        /// </summary>
        private async Task<InstallResult> RunPostInstallTasks(UserInput userInput)
        {
            _logger.Info("Run RunPostInstallTasks");
            InstallResult result = null;

            if (!await InstallPrinter(userInput))
            {
                result = new InstallResult(-1, ExitReason.InstallPrinterError, ExitStatus.PartialSuccess);
            }

            if (_pdfArchitectDownloadTask != null)
                try
                {
                    // Awaiting rethrows a failed download, which the catch below turns into a
                    // warning.
                    var tempInstallerFilePath = await _pdfArchitectDownloadTask;
                    CopyOrInstallPdfArchitect(userInput, tempInstallerFilePath);
                }

                catch (Exception ex)
                {
                    _logger.Warn(ex, "Error while downloading the PDF Editor!");
                }

            _settingsBackup.RestoreSettings();

            if (result == null)
                result = new InstallResult(MsiErrorCode, ExitReason.None, ExitStatus.Success);

            // Runs for every result, including a printer failure.
            WriteSetupLanguageToRegistry(userInput);

            return result;
        }

        /// <summary>
        /// Failures only log a warning and never change the install result.
        /// </summary>
        private void WriteSetupLanguageToRegistry(UserInput userInput)
        {
            //write used language to HKLM
            try
            {
                var pdfCreatorRegistryHelper = new PDFCreatorRegistryHelper(_registry, _editionProperties);
                pdfCreatorRegistryHelper.WriteSetupLanguage(userInput.LanguageIso2LetterCode);
            }
            catch (Exception e)
            {
                _logger.Warn(e, "Could not write setup language to registry!");
            }
        }

        /// <summary>
        /// An invalid download is dropped with just a warning. Otherwise the installer is either
        /// run in the background or only copied into the install directory, depending on the user's
        /// choice.
        /// </summary>
        private void CopyOrInstallPdfArchitect(UserInput userInput, string tempInstallerFilePath)
        {
            if (!_pdfArchitectInstallerHelper.DownloadedFileIsValid(tempInstallerFilePath))
            {
                _logger.Warn("The PDF Architect installer is too small to be a valid file!");
                return;
            }

            if (userInput.PdfArchitectIsSelected)
            {
                _logger.Info("Installing PDF Architect (in background)");

                _pdfArchitectInstallerHelper.CopyAndInstallInBackground(userInput.InstallDirectory, tempInstallerFilePath);
            }
            else
            {
                _logger.Info("Copying PDF Architect installer");

                _pdfArchitectInstallerHelper.CopyInstallerToInstallDir(userInput.InstallDirectory, tempInstallerFilePath);
            }
        }

        /// <summary>
        /// Calls the printer installer when the edition always installs printers or when a printer
        /// captured before setup is gone. Otherwise it reports success without doing anything.
        /// Progress is set to 90 of 100 before the call.
        /// </summary>
        private async Task<bool> InstallPrinter(UserInput userInput)
        {
            var missingPrinters = GetMissingPrinters();

            if (_editionProperties.InstallPrinter || missingPrinters.Any())
            {
                _logger.Info("Installing or updating printers");
                UpdateCurrentAction(_translation.InstallingPrinter);
                ProgressPercentageChanged?.Invoke(this, new ProgressEventArgs(90, 100));
                return await _printerInstaller.InstallOrUpdatePrinterIfRequired(userInput.InstallDirectory, missingPrinters);
            }

            return true;
        }

        private void CollectCurrentPrinters()
        {
            _previouslyInstalledPrinters = _printerHelper.GetPdfCreatorPrinters();
            _logger.Info("Current PDFCreator printers: " + string.Join(",", _previouslyInstalledPrinters));
        }

        /// <summary>
        /// Takes the names captured before setup minus those present now. Example: before {A, B},
        /// now {A}, gives [B]; printers added in the meantime are ignored.
        /// </summary>
        private List<string> GetMissingPrinters()
        {
            var printerInstalledList = _printerHelper.GetPdfCreatorPrinters();
            var missingPrinters = _previouslyInstalledPrinters.Except(printerInstalledList).ToList();

            if (missingPrinters.Any())
                _logger.Warn("Missing printers: " + string.Join(",", missingPrinters));

            return missingPrinters;
        }
    }
}
