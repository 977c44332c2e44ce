/*
 * Runs an unattended install by checking the license, write access to the install folder and the
 * service account logon, in that order. It stops at the first failed check and calls the setup
 * runner only after all three pass. Every outcome is written to the shared status object and also
 * returned, so the caller and later readers of the status see the same reason. The license check
 * either activates online and saves the activation, or, when deferred, only checks the key's
 * syntax and stores the key and a UTC timestamp in the registry.
 */
using System;
using System.Globalization;
using System.Threading.Tasks;
using taldario.PDFCreator.Setup.GUI.Helper;
using taldario.PDFCreator.Setup.GUI.Installer;
using taldario.PDFCreator.Setup.GUI.Workflow;
using taldario.PDFCreator.Setup.Shared;
using taldario.PDFCreator.Setup.Shared.Helper;
using taldario.PDFCreator.Setup.Shared.Translations;

namespace taldario.PDFCreator.Setup.GUI
{
    public class VerySilentInstaller : IVerySilentInstaller
    {
        private static readonly NLog.Logger Logger = NLog.LogManager.GetCurrentClassLogger();

        private readonly ILicenseCheckerBuilder _licenseCheckerBuilder;
        private readonly ILicenseStatusHelper _licenseStatusHelper;
        private readonly ISetupRunner _setupRunner;
        private readonly IInstallDirectoryHelper _installDirectoryHelper;
        private readonly IServiceLogonCheckHelper _serviceLogonCheckHelper;
        private readonly IPDFCreatorRegistryHelper _pdfCreatorRegistryHelper;
        private readonly ILicenseKeySyntaxChecker _licenseKeySyntaxChecker;
        private readonly ISetupStatusProvider _setupStatusProvider;

        public VerySilentInstaller(ILicenseCheckerBuilder licenseCheckerBuilder,
            ILicenseStatusHelper licenseStatusHelper,
            ISetupRunner setupRunner,
            IInstallDirectoryHelper installDirectoryHelper,
            IServiceLogonCheckHelper serviceLogonCheckHelper,
            IPDFCreatorRegistryHelper pdfCreatorRegistryHelper,
            ILicenseKeySyntaxChecker licenseKeySyntaxChecker,
            ISetupStatusProvider setupStatusProvider)
        {
            _licenseCheckerBuilder = licenseCheckerBuilder;
            _licenseStatusHelper = licenseStatusHelper;
            _setupRunner = setupRunner;
            _installDirectoryHelper = installDirectoryHelper;
            _serviceLogonCheckHelper = serviceLogonCheckHelper;
            _pdfCreatorRegistryHelper = pdfCreatorRegistryHelper;
            _licenseKeySyntaxChecker = licenseKeySyntaxChecker;
            _setupStatusProvider = setupStatusProvider;
        }

        public async Task<ExitReason> Run(UserInput userInput)
        {
            // The status object comes from the provider and is shared, so each exit path below
            // sets its ExitReason before returning.
            var setupStatus = _setupStatusProvider.Status;

            if (!DoLicenseCheck(userInput))
            {
                setupStatus.ExitReason = ExitReason.FailedLicenseCheck;
                return ExitReason.FailedLicenseCheck;
            }

            if (!_installDirectoryHelper.CheckAccess(userInput.InstallDirectory))
            {
                setupStatus.ExitReason = ExitReason.BlockedInstallationDirectoryAccess;
                return ExitReason.BlockedInstallationDirectoryAccess;
            }

            if (!CheckServiceLogon(userInput))
            {
                setupStatus.ExitReason = ExitReason.FailedServiceLogonCheck;
                return ExitReason.FailedServiceLogonCheck;
            }

            // Set before awaiting the runner so that if RunInstall throws, the shared status
            // reports UnexpectedError rather than whatever reason it held before; a normal return
            // overwrites it with the runner's own reason.
            setupStatus.ExitReason = ExitReason.UnexpectedError;
            var installResult = await _setupRunner.RunInstall(userInput);
            setupStatus.MsiExitCode = installResult.ExitCode;
            setupStatus.ExitReason = installResult.ExitReason;
            setupStatus.ExitStatus = installResult.ExitStatus;
            // IsCompleted is set only on this path; the three early returns above leave it
            // unchanged.
            setupStatus.IsCompleted = true;

            return installResult.ExitReason;
        }

        private bool DoLicenseCheck(UserInput userInput)
        {
            // With the empty builder injected, neither check mode runs and nothing is written to
            // the registry, so the license step always passes.
            if (_licenseCheckerBuilder is EmptyLicenseCheckerBuilder)
                return true;

            if (userInput.DeferLicenseCheck)
            {
                var licenseKey = userInput.LicenseKey;
                // A deferred check with no key passes without any registry writes, so no key or
                // timestamp is stored for a later check.
                if (string.IsNullOrEmpty(licenseKey))
                    return true;

                // Only the key's syntax is validated here; no server is contacted in deferred
                // mode.
                if (_licenseKeySyntaxChecker.ValidateLicenseKey(licenseKey) !=
                    LicenseValidator.Interface.Tools.ValidationResult.Valid)
                {
                    Logger.Log("The provided license key does not contain correct syntax");
                    Logger.Log("The setup is exiting");
                    Logger.Log("Finish");
                    return false;
                }

                // Reached only after the syntax check passes, so a malformed key is never written
                // to the registry.
                SaveDeferredLicenseCheckData(licenseKey);

                Logger.Log("Finish");
                return true;
            }
            else
            {
                var licenseChecker =
                    _licenseCheckerBuilder.GetLicenseChecker(userInput.ProxySettings,
                        userInput.InternalLicenseServerUrl);

                // Activation is not persisted yet; it is saved at the end of this branch, only
                // after the status is found valid and the campaign is written.
                var activationResult = licenseChecker.ActivateWithoutSaving(userInput.LicenseKey);

                var licenseStatus = _licenseStatusHelper.DetermineLicenseStatus(activationResult,
                    new ActivationTranslation());

                if (!licenseStatus.LicenseIsValid)
                {
                    Logger.Error($"License check failed: {licenseStatus.StatusString}");
                    return false;
                }

                _pdfCreatorRegistryHelper.WriteCampaignIfNotEmpty(licenseStatus.Campaign);

                // The activation is saved only when the result holds a value; an empty result
                // still lets the method return true.
                activationResult.MatchSome(a => licenseChecker.SaveActivation(a));

                return true;
            }
        }

        private bool CheckServiceLogon(UserInput userInput)
        {
            // A null, empty or whitespace user name means no service account was given, so the
            // logon check is skipped and passes.
            if (string.IsNullOrWhiteSpace(userInput.ServiceUsername))
                return true;

            return _serviceLogonCheckHelper.CanLogon(userInput.ServiceUsername, userInput.ServicePassword);
        }

        private void SaveDeferredLicenseCheckData(string licenseKey)
        {
            Logger.Log("Start");

            Logger.Log("Deleting LSA from registry");
            // Writes happen in a fixed order: the LSA entry is deleted, then the key is written,
            // then the timestamp.
            _pdfCreatorRegistryHelper.DeleteLsa();

            Logger.Log("Writing provided license key to registry");
            // The key is stored in the form returned by RemoveDashes, not as the user typed it.
            licenseKey = LicenseValidator.Interface.Data.Activation.RemoveDashes(licenseKey);
            _pdfCreatorRegistryHelper.WriteLicenseKey(licenseKey);

            Logger.Log("Writing timestamp to LicenseCheckDeferredAt key in registry");
            // The round-trip format with the invariant culture gives an ISO 8601 UTC string ending
            // in Z, whatever the machine's regional settings are.
            var licenseCheckDeferredAt = DateTime.UtcNow.ToString("o", CultureInfo.InvariantCulture);
            _pdfCreatorRegistryHelper.WriteLicenseCheckDeferredAt(licenseCheckDeferredAt);
        }
    }
}
