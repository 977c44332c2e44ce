/*
 * Runs the first setup page. It gathers install choices into a shared UserInput, checks and
 * activates a license key, and offers proxy, trial request, buy-license and offline activation
 * actions. The workflow calls ExecuteWorkflowStep, which takes over the workflow's UserInput and
 * runs Init to push the stored values through the property setters and check a saved key. It then
 * waits on a TaskCompletionSource that only StartInstall (after its license, path and confirmation
 * checks) or GoToOfflineActivationExecute complete. License results land in LicenseStatus, which
 * drives the call-to-action and license-server display flags.
 */
using NLog;
using Optional;
using taldario.LicenseValidator.Data;
using taldario.LicenseValidator.Interface;
using taldario.LicenseValidator.Interface.Data;
using taldario.LicenseValidator.Interface.Tools;
using taldario.Obsidian;
using taldario.Obsidian.Interaction.DialogInteractions;
using taldario.Obsidian.Trigger;
using taldario.PDFCreator.Setup.GUI.Banners;
using taldario.PDFCreator.Setup.GUI.Commands;
using taldario.PDFCreator.Setup.GUI.Helper;
using taldario.PDFCreator.Setup.GUI.Interactions;
using taldario.PDFCreator.Setup.GUI.Interfaces;
using taldario.PDFCreator.Setup.GUI.Translations;
using taldario.PDFCreator.Setup.GUI.Workflow;
using taldario.PDFCreator.Setup.Shared;
using taldario.PDFCreator.Setup.Shared.Helper;
using taldario.PDFCreator.Setup.Shared.Interfaces;
using taldario.PDFCreator.Setup.Shared.Translations;
using taldario.PDFCreator.Setup.Shared.Utilities.WindowsApi;
using SystemInterface;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;

namespace taldario.PDFCreator.Setup.GUI.ViewModels
{
    public class StartViewModel : TranslatableViewModelBase<StartViewTranslation>, IWorkflowViewModel, IStartViewModel
    {
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Normalizes and validates keys locally, so obviously malformed keys are rejected without
        /// an activation call.
        /// </summary>
        private readonly LicenseKeySyntaxChecker _licenseKeySyntaxChecker = new LicenseKeySyntaxChecker();
        private readonly IEditionProperties _editionProperties;
        private readonly IPdfArchitectHelper _architectHelper;
        private readonly Shared.Translations.ITranslationUpdater _translationUpdater;
        private readonly ILicenseCheckerBuilder _licenseCheckerBuilder;
        private readonly IInteractionRequest _interactionRequest;
        private readonly IInteractionInvoker _interactionInvoker;
        private readonly ILicenseStatusHelper _licenseStatusHelper;
        private readonly ISetupStatusProvider _setupStatusProvider;
        private readonly IInstallDirectoryHelper _installDirectoryHelper;
        private readonly IUpdateManager _updateManager;
        private readonly IEnvironment _environment;
        private readonly IBannerManagerFactory _bannerManagerFactory;
        private readonly IKernel32Wrapper _kernel32Wrapper;
        private readonly IPDFCreatorRegistryHelper _pdfCreatorRegistryHelper;
        private readonly IRequestHelper _requestHelper;
        /// <summary>
        /// One lock object shared by the install, proxy settings and show-license commands, passed
        /// to their exclusive command wrappers.
        /// </summary>
        private readonly Lock _commandLock = new Lock();
        /// <summary>
        /// Completing this ends the step, because ExecuteWorkflowStep awaits its task; a new one is
        /// created on each ExecuteWorkflowStep call.
        /// </summary>
        private TaskCompletionSource<object> _taskCompletionSource;
        /// <summary>
        /// Starts as a private instance from the constructor and is replaced by the workflow's
        /// object in ExecuteWorkflowStep; every selection property reads and writes through it.
        /// </summary>
        private UserInput _userInput;
        /// <summary>
        /// Set only after a check has finished, so later OnLoaded calls skip the update check.
        /// </summary>
        private bool _updateWasChecked;
        private bool _isRequestingTrial;
        private bool _isEmailInvalid;
        private bool _isSendingTrialRequest;
        private Shared.Translations.Language _currentLanguage;

        public IAsyncCommand StartInstallCommand { get; }

        public IAsyncCommand ProxySettingsCommand { get; }

        public ICommand SelectInstallDirectoryCommand { get; }

        public ICommand ToggleAdvancedOptionsCommand { get; }

        public AsyncCommand CheckLicenseKeyCommand { get; }

        public ICommand BuyLicenseCommand { get; }

        public ICommand UrlOpenCommand { get; }

        public ICommand ShowLicenseCommand { get; }

        public ICommand StartTrialRequestCommand { get; }

        public DelegateCommand RequestTrialCommand { get; }

        public ICommand CancelTrialRequestCommand { get; }

        public DelegateCommand GoToOfflineActivationCommand { get; }

        public bool ExpandAdvancedOptions { get; set; }

        public bool InstallPDFCreator { get; set; } = true;

        /// <summary>
        /// The option is offered only when the edition lets the user decide and the latest version
        /// is not already installed.
        /// </summary>
        public bool ShowPdfArchitect => _editionProperties.OfferPdfArchitect == PdfArchitectOfferOptions.UserDecides
                                        && !_architectHelper.IsLatestVersionInstalled();

        public bool ShowHotFolder => _editionProperties.OfferHotFolder;

        public bool ShowImages2Pdf => _editionProperties.OfferImages2Pdf;

        public bool WindowsExplorerIntegration => _editionProperties.WindowsExplorerIntegration;

        public bool ShowProxyConfig => _editionProperties.ShowProxyConfig;

        public bool LicenseCheckIsEnabled { get; }

        public bool IsUpdate => _setupStatusProvider.Status.IsUpdate;

        public string EditionDownloadRequestProp
        {
            get
            {
                // Exact string comparison: any other edition name maps to the terminal server
                // value, which is sent as a request parameter with trial requests.
                if (_editionProperties.EditionName == "Professional")
                {
                    return "pdfcreator_professional";
                }

                return "pdfcreator_terminal_server";
            }
        }

        public bool HideCTABackground { get; set; }

        /// <summary>
        /// Replaced in ExecuteWorkflowStep and completed after Init, so InitCompleted lets the view
        /// wait until the initial values and license check are in place.
        /// </summary>
        private TaskCompletionSource<bool> InitCompletedSource { get; set; }

        public Task InitCompleted => InitCompletedSource.Task;

        public string InstallPdfArchitectText => "PDF Architect";

        public string LanguageOnlyInApplicationText { get; set; } = "";

        public bool IsNotSupportedOperatingSystem => IsLowerOrEqualsWindows7OrWindows2008R2();

        public string InstallInfoText
        {
            get
            {
                // Falls back to the plain install text when the add-on is disabled, already at the
                // latest version, or not selected.
                if (_editionProperties.OfferPdfArchitect == PdfArchitectOfferOptions.Disabled ||
                    _architectHelper.IsLatestVersionInstalled() ||
                    !PdfArchitectIsSelected)
                {
                    return Translation.FormatInstallInfo(_editionProperties.ProductName);
                }

                return Translation.FormatInstallInfoWithPdfArchitect(_editionProperties.ProductName,
                    InstallPdfArchitectText);
            }
        }

        public string UpdateInfoText => Translation.FormatUpdateInfo(_editionProperties.ProductName);

        public string PDFCreatorDescription1Text => _editionProperties.PDFCreatorEdition == Edition.Server
            ? Translation.PDFCreatorDescription1Server
            : Translation.PDFCreatorDescription1;

        public string LanguageNotInSetupToolTipText => Translation.FormatLanguageNotInSetupToolTip(_editionProperties.ProductName);
        public string WelcomeToText => Translation.FormatWelcomeTo(_editionProperties.ProductName);

        public Shared.Translations.Language CurrentLanguage
        {
            get => _currentLanguage;
            // Stores the ISO code in the user input, rebuilds and applies the translation source
            // for the new language, and starts loading banners for that language in the
            // background.
            set
            {
                _currentLanguage = value;
                _userInput.LanguageIso2LetterCode = _currentLanguage.Iso2;

                var translationSource = _translationHelper.BuildTranslationSource(value);
                _translationUpdater.UpdateTranslationSource(translationSource);
                RaisePropertyChanged(nameof(CurrentLanguage));

                PreLoadBanners(_userInput.LanguageIso2LetterCode);
            }
        }

        public IEnumerable<Shared.Translations.Language> Languages { get; private set; }

        public bool DesktopShortcutIsSelected
        {
            get => _userInput.DesktopShortcutIsSelected;
            set
            {
                _userInput.DesktopShortcutIsSelected = value;
                RaisePropertyChanged(nameof(DesktopShortcutIsSelected));
            }
        }

        public string InstallDirectory
        {
            get => _userInput.InstallDirectory;
            set
            {
                // The chosen path goes through EnsurePDFCreatorFolder, so the stored directory can
                // differ from what the user entered.
                _userInput.InstallDirectory = _installDirectoryHelper.EnsurePDFCreatorFolder(value);
                RaisePropertyChanged(nameof(InstallDirectory));
            }
        }

        public string IlsUrlInfoText => Translation.GetInternalLicenseServerUrlInfo(_userInput.InternalLicenseServerUrl);

        private bool _hideOfflineLicenseButton;

        public bool HideOfflineLicenseButton
        {
            get => _hideOfflineLicenseButton;
            set
            {
                // The equality guard avoids redundant notifications; the two dependent display
                // properties are re-raised because both read this flag.
                if (value == _hideOfflineLicenseButton) return;
                _hideOfflineLicenseButton = value;
                RaisePropertyChanged(nameof(HideOfflineLicenseButton));
                RaisePropertyChanged(nameof(IlsUrlInfoText));
                RaisePropertyChanged(nameof(ShowInternalLicenseServerUrl));
            }
        }

        public bool ShowInternalLicenseServerUrl
        {
            // Shows the server URL only when the offline button is hidden and a URL is configured.
            get { return HideOfflineLicenseButton && !String.IsNullOrEmpty(_userInput.InternalLicenseServerUrl); }
        }

        /// <summary>
        /// A configured internal license server URL always hides the offline button; otherwise the
        /// activation's ILS flag decides, and calling without an argument shows it. Example: empty
        /// URL and an activation with IsILS true hides the button.
        /// </summary>
        private void UpdateIlsInfo(bool isIls = false)
        {
            if (!String.IsNullOrEmpty(_userInput.InternalLicenseServerUrl))
            {
                HideOfflineLicenseButton = true;
                return;
            }

            HideOfflineLicenseButton = isIls;
        }

        public string InstallButtonText => IsUpdate ? Translation.Update : Translation.Install;

        public string LicenseKey
        {
            get => _userInput.LicenseKey;
            set
            {
                // The returned task is not awaited here; skipCache false means an unchanged
                // normalized key does not trigger a new check.
                SetAndActivateLicenseKey(value, skipCache: false);
                RaisePropertyChanged(nameof(HideOfflineLicenseButton));
            }
        }

        public bool IsRequestingTrial
        {
            get => _isRequestingTrial;
            private set
            {
                _isRequestingTrial = value;
                RaisePropertyChanged(nameof(IsRequestingTrial));
            }
        }

        public bool IsSendingTrialRequest
        {
            get => _isSendingTrialRequest;
            private set
            {
                _isSendingTrialRequest = value;
                RaisePropertyChanged(nameof(IsSendingTrialRequest));
                UpdateHideCTABackground();
            }
        }

        public bool IsEmailInvalid
        {
            get => _isEmailInvalid;
            set
            {
                _isEmailInvalid = value;
                RaisePropertyChanged(nameof(IsEmailInvalid));
            }
        }

        private string _email = "";

        public string EmailAddress
        {
            get => _email;
            set
            {
                if (value == _email)
                    return;
                _email = value;
                IsEmailInvalid = false;
                RaisePropertyChanged(nameof(EmailAddress));
                RequestTrialCommand.RaiseCanExecuteChanged();
            }
        }

        /// <summary>
        /// Normalizes the key and compares it with the key in the current LicenseStatus. If it is
        /// unchanged and not forced, nothing is stored and a completed task is returned. Otherwise
        /// the key is stored, the change is raised and the check command runs, and its task is
        /// returned so Init can await the result.
        /// </summary>
        private Task SetAndActivateLicenseKey(string licenseKey, bool skipCache)
        {
            licenseKey = _licenseKeySyntaxChecker.NormalizeLicenseKey(licenseKey);

            if (LicenseStatus.LicenseKey == licenseKey && !skipCache)
                return Task.CompletedTask;
            _userInput.LicenseKey = licenseKey;
            RaisePropertyChanged(nameof(LicenseKey));

            return CheckLicenseKeyCommand.ExecuteAsync(null);
        }

        public bool PdfArchitectIsSelected
        {
            // The getter hides the stored choice when the add-on is disabled, so a stored true
            // still reads as false.
            get =>
                _userInput.PdfArchitectIsSelected &&
                _editionProperties.OfferPdfArchitect != PdfArchitectOfferOptions.Disabled;
            set
            {
                _userInput.PdfArchitectIsSelected = value;
                RaisePropertyChanged(nameof(PdfArchitectIsSelected));
                RaisePropertyChanged(nameof(InstallInfoText));
            }
        }

        public bool Images2PdfIsSelected
        {
            get => _userInput.Images2PdfIsSelected;
            set
            {
                _userInput.Images2PdfIsSelected = value;
                RaisePropertyChanged(nameof(Images2PdfIsSelected));
            }
        }

        public bool HotFolderIsSelected
        {
            get => _userInput.HotFolderIsSelected;
            set
            {
                _userInput.HotFolderIsSelected = value;
                RaisePropertyChanged(nameof(HotFolderIsSelected));
            }
        }

        public bool WindowsExplorerIntegrationIsSelected
        {
            // Inverted mapping: a selected integration is stored as DisableContextMenu false, and
            // vice versa.
            get => !_userInput.DisableContextMenu;
            set
            {
                _userInput.DisableContextMenu = !value;
                RaisePropertyChanged(nameof(WindowsExplorerIntegrationIsSelected));
            }
        }

        private ILicenseChecker _licenseChecker;
        /// <summary>
        /// Holds the result of the last ActivateWithKey call; FinalLicenseCheck saves it only when
        /// it holds an activation.
        /// </summary>
        private Option<Activation, LicenseError> _activation;

        private void UpdateLicenseChecker(UserInput userInput)
        {
            // With license checking disabled, _licenseChecker stays null and CheckLicenseKey
            // returns at once.
            if (!LicenseCheckIsEnabled)
                return;

            // Rebuilt with the current proxy settings and license server URL, both in Init and
            // after the user changes the proxy.
            _licenseChecker =
                _licenseCheckerBuilder.GetLicenseChecker(userInput.ProxySettings, userInput.InternalLicenseServerUrl);
        }

        private void SelectInstallDirectoryCommandExecute(object obj)
        {
            var folderBrowserInteraction = new FolderBrowserInteraction()
            {
                Description = Translation.InstallDirectory,
                SelectedPath = InstallDirectory
            };
            _interactionInvoker.Invoke(folderBrowserInteraction);
            // Only a confirmed dialog changes the directory, and the value goes through the
            // InstallDirectory setter so the folder rule applies.
            if (folderBrowserInteraction.Success)
            {
                InstallDirectory = folderBrowserInteraction.SelectedPath;
            }
        }

        /// <summary>
        /// Starts from the registry proxy config for this edition and then lets each non-empty user
        /// value override its field. Example: the registry holds an address and credentials and the
        /// user entered only a username, so the result keeps the registry address and password with
        /// the user's username.
        /// </summary>
        private (string proxyAddress, ProxyCredentials proxyCredentials) TryGetProxySettingsFromRegistry()
        {
            var userAddress = _userInput.ProxySettings.ProxyAddress;
            var userUsername = _userInput.ProxySettings.ProxyUsername;
            var userPassword = _userInput.ProxySettings.ProxyPassword;

            var proxyAddress = string.Empty;
            var proxyUsername = string.Empty;
            var proxyPassword = string.Empty;

            ProxyConfigHelper.GetProxyConfig(_pdfCreatorRegistryHelper.GetRelativeEditionKey()).MatchSome(
                config =>
                {
                    proxyAddress = config.Url;
                    config.Credentials.MatchSome(credentials =>
                    {
                        proxyUsername = credentials.Username;
                        proxyPassword = credentials.Password;

                    });
                }
            );

            if (!String.IsNullOrEmpty(userAddress))
                proxyAddress = userAddress;
            if (!String.IsNullOrEmpty(userUsername))
                proxyUsername = userUsername;
            if (!String.IsNullOrEmpty(userPassword))
                proxyPassword = userPassword;
            return (proxyAddress, new ProxyCredentials(proxyUsername, proxyPassword));
        }

        private async Task ProxySettingsExecute(object obj)
        {
            var (proxyAddress, proxyCredentials) = TryGetProxySettingsFromRegistry();

            var proxySettings = new ProxySettingsInteraction(proxyAddress, proxyCredentials.Username, proxyCredentials.Password);

            await _interactionRequest.RaiseAsync(proxySettings);
            // A cancelled dialog leaves everything unchanged. On confirm, the checker is rebuilt
            // and the key checked again so that activation uses the new proxy.
            if (proxySettings.Success)
            {
                _userInput.ProxySettings.ProxyAddress = proxySettings.Address;
                Logger.Debug("User entered proxy address: " + _userInput.ProxySettings.ProxyAddress);
                _userInput.ProxySettings.ProxyUsername = proxySettings.Username;
                _userInput.ProxySettings.ProxyPassword = proxySettings.Password;

                UpdateLicenseChecker(_userInput);
                await CheckLicenseKeyCommand.ExecuteAsync(null);
            }
        }

        /// <summary>
        /// The three gates run in order, and any failure returns without completing the step, so
        /// the user stays on this page.
        /// </summary>
        private async Task StartInstall(object o)
        {
            if (!await FinalLicenseCheck())
            {
                return;
            }

            if (!await CheckInstallPathAccess())
            {
                return;
            }

            // The confirmation is asked only when the main product is deselected; answering No
            // keeps the step open.
            if (!InstallPDFCreator && !await QueryInstallPdfCreator())
            {
                return;
            }

            _taskCompletionSource.SetResult(null);
        }

        private async Task<bool> QueryInstallPdfCreator()
        {
            var msg = new MessageInteraction(
                Translation.InstallPdfCreatorInfo,
                MessageOptions.YesNo,
                MessageIcon.Info);

            await _interactionRequest.RaiseAsync(msg);

            return msg.Response == MessageResponse.Yes;
        }

        private async Task<bool> FinalLicenseCheck()
        {
            // Offline activation or disabled license checking skip online validation entirely.
            if (OfflineActivationIsEnabled || !LicenseCheckIsEnabled)
            {
                return true;
            }

            if (!LicenseStatus.LicenseIsValid)
            {
                Logger.Error("License is invalid: " + LicenseStatus.StatusString);
                var msg = new MessageInteraction(
                    Translation.LicenseActivationFailed,
                    MessageOptions.OK,
                    MessageIcon.Warning);
                await _interactionRequest.RaiseAsync(msg);

                return false;
            }

            try
            {
                // Saves only when an activation is present; an exception is shown with its message
                // and blocks the install.
                _activation.MatchSome(a => { _licenseChecker.SaveActivation(a); });
            }
            catch (Exception ex)
            {
                Logger.Error("Error saving activation: " + ex.Message);

                var msg = new MessageInteraction(
                    Translation.RetrySavingActivation + Environment.NewLine + Environment.NewLine + ex.Message,
                    MessageOptions.OK,
                    MessageIcon.Error);
                _interactionRequest.Raise(msg);

                return false;
            }

            return true;
        }

        private async Task<bool> CheckInstallPathAccess()
        {
            // On failure the advanced options are expanded so the directory field is visible for
            // correction.
            if (_installDirectoryHelper.CheckAccess(InstallDirectory))
            {
                return true;
            }

            var msg = new MessageInteraction(
                Translation.NoAccessToPath,
                MessageOptions.OK,
                MessageIcon.Error);

            await _interactionRequest.RaiseAsync(msg);

            ExpandAdvancedOptions = true;
            RaisePropertyChanged(nameof(ExpandAdvancedOptions));

            return false;
        }

        public bool OfflineActivationIsEnabled
        {
            get => _userInput.OfflineActivationIsEnabled;
            set
            {
                _userInput.OfflineActivationIsEnabled = value;
                RaisePropertyChanged(nameof(OfflineActivationIsEnabled));
            }
        }

        private readonly ITranslationHelper _translationHelper;

        private async Task CheckLicenseKey(object o)
        {
            // Null when license checking is disabled.
            if (_licenseChecker == null)
                return;

            // An empty key yields an invalid status with a link to the edition's license page and
            // shows the offline button.
            if (String.IsNullOrEmpty(LicenseKey))
            {
                LicenseStatus = new LicenseStatus(false, Translation.PleaseEnterLicenseKey, default(ActivationMethod),
                    new HyperLink(_editionProperties.GetLicenseUrl, Translation.GeneralLicenseKeyHyperLinkText));
                HideOfflineLicenseButton = false;
                return;
            }

            // On bad syntax the offline button is shown only when no internal license server URL
            // is configured.
            if (_licenseKeySyntaxChecker.ValidateLicenseKey(LicenseKey) != ValidationResult.Valid)
            {
                LicenseStatus = new LicenseStatus(false, Translation.InvalidLicenseKeySyntax);
                if (string.IsNullOrEmpty(_userInput.InternalLicenseServerUrl))
                {
                    HideOfflineLicenseButton = false;
                }
                return;
            }

            // An interim status is shown while activation runs on a pool thread through Task.Run,
            // which keeps the UI thread free.
            LicenseStatus = new LicenseStatus(false, Translation.CheckingLicenseKey);

            _activation = await Task.Run(() => _licenseChecker.ActivateWithKey(LicenseKey));

            // Both branches update the license server display: a successful activation passes its
            // ILS flag, a failure uses the default.
            _activation.Match(a => UpdateIlsInfo(a.IsILS), _ => UpdateIlsInfo());

            LicenseStatus = _licenseStatusHelper.DetermineLicenseStatus(_activation, Translation);

            // The campaign is written only for a valid license.
            if (LicenseStatus.LicenseIsValid)
            {
                _pdfCreatorRegistryHelper.WriteCampaignIfNotEmpty(LicenseStatus.Campaign);
            }
        }

        private LicenseStatus _licenseStatus;

        public LicenseStatus LicenseStatus
        {
            get => _licenseStatus;
            // Every status change also recomputes HideCTABackground.
            private set
            {
                _licenseStatus = value;
                RaisePropertyChanged(nameof(LicenseStatus));
                UpdateHideCTABackground();
            }
        }

        private void ToggleAdvancedOptionsExecute(object obj)
        {
            ExpandAdvancedOptions = !ExpandAdvancedOptions;
            RaisePropertyChanged(nameof(ExpandAdvancedOptions));

            // The flag is only ever set to true; collapsing the options again does not clear it.
            if (ExpandAdvancedOptions)
                _userInput.UserOpenedAdvancedSettings = true;
        }

        public StartViewModel(IEditionProperties editionProperties, Shared.Translations.ITranslationUpdater translationUpdater,
            ITranslationHelper translationHelper,
            ILicenseCheckerBuilder licenseCheckerBuilder, IInteractionRequest interactionRequest,
            IInteractionInvoker interactionInvoker, IPdfArchitectHelper architectHelper,
            ILicenseStatusHelper licenseStatusHelper, IUrlOpenCommand urlOpenCommand,
            IUpdateManager updateManager, IEnvironment environment, ISetupStatusProvider setupStatusProvider,
            IInstallDirectoryHelper installDirectoryHelper, IBannerManagerFactory bannerManagerFactory,
            ShowLicenseCommand showLicenseCommand, IKernel32Wrapper kernel32Wrapper,
            IPDFCreatorRegistryHelper pdfCreatorRegistryHelper, IRequestHelper requestHelper) : base(translationUpdater)
        {
            _architectHelper = architectHelper;
            _userInput = new UserInput();
            _editionProperties = editionProperties;
            _translationUpdater = translationUpdater;
            _translationHelper = translationHelper;
            _licenseCheckerBuilder = licenseCheckerBuilder;
            _interactionRequest = interactionRequest;
            _interactionInvoker = interactionInvoker;
            _licenseStatusHelper = licenseStatusHelper;
            _setupStatusProvider = setupStatusProvider;
            _installDirectoryHelper = installDirectoryHelper;
            _bannerManagerFactory = bannerManagerFactory;
            _updateManager = updateManager;
            _environment = environment;
            _kernel32Wrapper = kernel32Wrapper;
            _pdfCreatorRegistryHelper = pdfCreatorRegistryHelper;

            UrlOpenCommand = urlOpenCommand;
            // Wrapped with the shared lock, like the install and proxy commands.
            ShowLicenseCommand = showLicenseCommand.ToExclusive(_commandLock);

            //Commands
            ToggleAdvancedOptionsCommand = new DelegateCommand(ToggleAdvancedOptionsExecute);

            SelectInstallDirectoryCommand = new DelegateCommand(SelectInstallDirectoryCommandExecute);

            ProxySettingsCommand = new ExclusiveAsyncCommand(ProxySettingsExecute, _commandLock);

            CheckLicenseKeyCommand = new AsyncCommand(CheckLicenseKey);

            BuyLicenseCommand = new DelegateCommand(BuyLicenseExecute);
            StartInstallCommand = new ExclusiveAsyncCommand(StartInstall, _commandLock);

            StartTrialRequestCommand = new DelegateCommand(StartTrialRequestCommandExecute);
            RequestTrialCommand = new DelegateCommand(RequestTrialCommandExecute, RequestTrialCommandCanExecute);
            CancelTrialRequestCommand = new DelegateCommand(CancelTrialRequestCommandExecute);
            GoToOfflineActivationCommand = new DelegateCommand(GoToOfflineActivationExecute);

            Languages = _translationHelper.GetAvailableLanguages();

            // License checking is disabled exactly when the builder is EmptyLicenseCheckerBuilder,
            // and this is fixed for the object's lifetime.
            LicenseCheckIsEnabled = licenseCheckerBuilder is not EmptyLicenseCheckerBuilder;

            // Initial status shown before any key has been checked.
            LicenseStatus = new LicenseStatus(false, Translation.PleaseEnterLicenseKey);

            UpdateHideCTABackground();
            _requestHelper = requestHelper;
        }

        /// <summary>
        /// Uses the raw version numbers: major below 6, or 6 with minor 0 or 1, counts as
        /// unsupported. Example: 6.1 gives true, 6.2 gives false.
        /// </summary>
        private bool IsLowerOrEqualsWindows7OrWindows2008R2()
        {
            var osInfo = _kernel32Wrapper.GetVersionEx();
            return osInfo.dwMajorVersion < 6u || (osInfo.dwMajorVersion == 6u && osInfo.dwMinorVersion <= 1u);
        }

        public event EventHandler ClosingRequest;

        public bool IsStepRequired(UserInput userInput)
        {
            return true; // always show this step, can't be skipped
        }

        public async Task ExecuteWorkflowStep(UserInput userInput)
        {
            // The user input is replaced before Init so every setter writes into the workflow's
            // object; InitCompleted completes before the wait for a user action begins.
            _userInput = userInput;
            InitCompletedSource = new TaskCompletionSource<bool>();
            _taskCompletionSource = new TaskCompletionSource<object>();
            await Init();
            InitCompletedSource.SetResult(true);

            await _taskCompletionSource.Task;
        }

        private async Task Init()
        {
            // Language is set first so that translated texts and the banner language are in place
            // before the other values are raised.
            CurrentLanguage = _translationHelper.FindBestLanguage(_userInput.LanguageIso2LetterCode);

            // Reassigning through the setters raises change notifications and applies the setters'
            // rules, such as the install folder adjustment.
            InstallDirectory = _userInput.InstallDirectory;
            DesktopShortcutIsSelected = _userInput.DesktopShortcutIsSelected;
            PdfArchitectIsSelected = _userInput.PdfArchitectIsSelected;
            HotFolderIsSelected = _userInput.HotFolderIsSelected;
            Images2PdfIsSelected = _userInput.Images2PdfIsSelected;

            // Reset on each entry, so offline activation has to be chosen again when this step is
            // shown again.
            OfflineActivationIsEnabled = false;

            if (LicenseCheckIsEnabled)
            {
                // Applies the configured server URL to the offline button before the checker is
                // built and the key is activated.
                UpdateIlsInfo();

                UpdateLicenseChecker(_userInput);

                //load license-key if we don not already have one
                var licenseKeyToCheck = _userInput.LicenseKey;
                if (String.IsNullOrWhiteSpace(licenseKeyToCheck))
                {
                    licenseKeyToCheck = _licenseChecker.GetSavedLicenseKey().ValueOr("");
                }

                // skipCache true forces a check even if the key equals the one in the current
                // status.
                await SetAndActivateLicenseKey(licenseKeyToCheck, skipCache: true);
            }
        }

        /// <summary>
        /// Runs in the background without being awaited, so language changes are not delayed by
        /// banner loading.
        /// </summary>
        private void PreLoadBanners(string language)
        {
            Task.Run(() =>
            {
                var bannerManager = _bannerManagerFactory.BuildBannerManager(language);

                bannerManager.LoadBanners();
            });
        }

        public CloseButtonBehavior GetCloseButtonBehavior()
        {
            return CloseButtonBehavior.CloseWithWarning;
        }

        public async Task StartView_OnLoaded()
        {
            // The token is cancelled once the step's completion source completes, which cancels a
            // pending update check when the user leaves this step.
            var ctSource = new CancellationTokenSource();
            _ = Task.Run(async () =>
            {
                await _taskCompletionSource.Task;
                ctSource.Cancel();
            }
            );

            if (_updateWasChecked)
                return;
            // When an update was launched, the process exits with code 0 right after.
            var isUpdateLaunched = await _updateManager.CheckAndMaybeInstallUpdate(ctSource.Token);

            _updateWasChecked = true;
            if (isUpdateLaunched)
            {
                Logger.Debug("Update was launched");
                _environment.Exit(0);
            }
        }

        protected override void OnTranslationChanged()
        {
            // Runs the check again so that status texts appear in the new language; the command is
            // started, not awaited.
            if (LicenseCheckIsEnabled)
                CheckLicenseKeyCommand.Execute(null);

            RaisePropertyChanged(nameof(WelcomeToText));
            RaisePropertyChanged(nameof(UpdateInfoText));
            RaisePropertyChanged(nameof(PDFCreatorDescription1Text));
            RaisePropertyChanged(nameof(InstallInfoText));

            // Skipped before the first language has been set.
            if (_currentLanguage != null)
            {
                LanguageOnlyInApplicationText = String.Format(Translation.LanguageNotInSetup, _currentLanguage.CommonName);
                RaisePropertyChanged(nameof(LanguageOnlyInApplicationText));
            }

            RaisePropertyChanged(nameof(LanguageNotInSetupToolTipText));
            RaisePropertyChanged(nameof(InstallButtonText));
            RaisePropertyChanged(nameof(InstallPdfArchitectText));
        }

        /// <summary>
        /// Marks a trial request before the email is validated. A valid address is sent, the result
        /// is shown as info or error, and the form is reset; an invalid one only sets
        /// IsEmailInvalid.
        /// </summary>
        private async void RequestTrialCommandExecute(object obj)
        {
            _userInput.RequestedTrial = true;
            IsSendingTrialRequest = true;
            if (GUI.Helper.EmailValidator.IsValidEmail(_email))
            {
                var (isSuccess, messageString) = await _requestHelper.RequestTrial(Translation,
                    _email,
                    EditionDownloadRequestProp,
                    _setupStatusProvider.Status.IsUpdate,
                    "https://go.example/PDFCreator/Setup/StartView/TrialRequest",
                    false,
                    true);

                var msgIcon = isSuccess ? MessageIcon.Info : MessageIcon.Error;

                var msg = new MessageInteraction(messageString, MessageOptions.OK, msgIcon);

                _interactionRequest.Raise(msg);

                // The field is cleared directly, bypassing the setter, so the change is raised
                // explicitly below.
                _email = string.Empty;
                IsRequestingTrial = false;
                IsSendingTrialRequest = false;

                RaisePropertyChanged(nameof(EmailAddress));
                UpdateHideCTABackground();
            }
            else
            {
                IsSendingTrialRequest = false;
                IsEmailInvalid = true;
            }
        }

        /// <summary>
        /// Enabled only for a non-blank address; the EmailAddress setter raises CanExecuteChanged
        /// so this is re-evaluated as the user types.
        /// </summary>
        private bool RequestTrialCommandCanExecute(object obj)
        {
            return !String.IsNullOrWhiteSpace(EmailAddress);
        }

        private void BuyLicenseExecute(object o)
        {
            _userInput.RequestedPurchase = true;

            // Defaults to the edition's license URL and prefers the link carried by the current
            // license status when there is one.
            var selectedUrl = _editionProperties.GetLicenseUrl;

            if (LicenseStatus?.HyperLink?.Url != null)
            {
                selectedUrl = LicenseStatus?.HyperLink?.Url;
            }

            UrlOpenCommand.Execute(selectedUrl);
        }

        private void StartTrialRequestCommandExecute(object obj)
        {
            IsRequestingTrial = true;
            UpdateHideCTABackground();

            RaisePropertyChanged(nameof(IsRequestingTrial));
        }

        private void CancelTrialRequestCommandExecute(object obj)
        {
            IsRequestingTrial = false;
            IsEmailInvalid = false;
            _email = string.Empty;

            RaisePropertyChanged(nameof(IsRequestingTrial));
            RaisePropertyChanged(nameof(EmailAddress));
            RaisePropertyChanged(nameof(IsEmailInvalid));
            UpdateHideCTABackground();
        }

        /// <summary>
        /// Ends the step with offline activation set, so FinalLicenseCheck-style online validation
        /// is not needed for this path.
        /// </summary>
        private void GoToOfflineActivationExecute(object obj)
        {
            OfflineActivationIsEnabled = true;
            _taskCompletionSource.SetResult(null);
        }

        private void UpdateHideCTABackground()
        {
            // The background is hidden when license checking is disabled or the trial request form
            // is open.
            HideCTABackground = !LicenseCheckIsEnabled || IsRequestingTrial;
            RaisePropertyChanged(nameof(HideCTABackground));
        }
    }
}
