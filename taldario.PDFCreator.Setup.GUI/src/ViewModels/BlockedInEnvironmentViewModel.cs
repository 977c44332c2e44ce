/*
 * Decides whether the setup must stop because the running edition is blocked in this environment,
 * and if so drives the screen that offers a paid edition instead. IsStepRequired must run first:
 * it loads the translation, asks the blocked-in-environment helper for a reason, and from that
 * reason fills the required edition, the trial request key, the exit status and the four links the
 * commands use later. The commands then open a link, send a trial request, or download the
 * required edition and turn the action button into launching it. DownloadExecute and
 * CancelDownloadExecute share one cancellation source, and the download runs through
 * ExclusiveAsyncCommand with _commandLock.
 */
using taldario.Obsidian;
using taldario.Obsidian.Trigger;
using taldario.PDFCreator.Setup.GUI.Commands;
using taldario.PDFCreator.Setup.GUI.Helper;
using taldario.PDFCreator.Setup.GUI.Interactions;
using taldario.PDFCreator.Setup.GUI.Interfaces;
using taldario.PDFCreator.Setup.GUI.Translations;
using taldario.PDFCreator.Setup.GUI.Workflow;
using taldario.PDFCreator.Setup.Shared;
using taldario.PDFCreator.Setup.Shared.Helper;
using taldario.PDFCreator.Setup.Shared.Translations;
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;

namespace taldario.PDFCreator.Setup.GUI.ViewModels
{
    public class BlockedInEnvironmentViewModel : TranslatableViewModelBase<BlockedInEnvironmentTranslation>, IWorkflowViewModel
    {
        private readonly ITranslationUpdater _translationUpdater;
        private readonly ITranslationHelper _translationHelper;
        private readonly IBlockedInEnvironmentHelper _blockedInEnvironmentHelper;
        private readonly ISetupDownloadHelper _setupDownloadHelper;
        private readonly IRequestHelper _requestHelper;
        private readonly IInteractionRequest _interactionRequest;
        private readonly IUrlOpenCommand _urlOpenCommand;
        private readonly IEditionProperties _currentEditionProperties;
        private readonly ISetupStatusProvider _setupStatusProvider;
        /// <summary>
        /// ExecuteWorkflowStep hands back this one task on every call, so all callers share the
        /// same task.
        /// </summary>
        private readonly TaskCompletionSource<object> _taskCompletionSource = new TaskCompletionSource<object>();
        private readonly NLog.Logger _logger = NLog.LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Handed to DownloadCommand only; no other member here uses it.
        /// </summary>
        private readonly Lock _commandLock = new Lock();

        /// <summary>
        /// ExecuteWorkflowStep replaces this instance, so flags that command handlers set before
        /// that call land here and not on the workflow's input.
        /// </summary>
        private UserInput _userInput = new UserInput();
        private bool _isEmailInvalid;
        private int _progress;
        /// <summary>
        /// Null until IsStepRequired finds a blocking reason. While it is null, NeededProduct
        /// yields null and DownloadExecute logs an error and returns.
        /// </summary>
        private IEditionProperties _requiredEditionProperties;
        private string _email = "";
        private bool _isRequesting;
        /// <summary>
        /// Edition key sent with a trial request. IsStepRequired sets it for each blocking reason,
        /// and it stays empty when no block is found.
        /// </summary>
        private string _editionDownloadRequestProp = "";
        private bool _isDownloading;
        private bool _newSetupReadyToLaunch;
        /// <summary>
        /// DownloadExecute replaces it at the start of each download and disposes it in its finally
        /// block, so CancelDownloadExecute acts on the source of the latest download.
        /// </summary>
        private CancellationTokenSource _downloadCancellationTokenSource = new CancellationTokenSource();

        /// <summary>
        /// RequestTrialCommand gets a can-execute check tied to EmailAddress. The download runs
        /// through ExclusiveAsyncCommand with _commandLock, and the other actions are plain
        /// delegate commands. The handlers read the service fields only when executed, after the
        /// constructor has stored them.
        /// </summary>
        public BlockedInEnvironmentViewModel(
            ITranslationUpdater translationUpdater,
            ITranslationHelper translationHelper,
            IBlockedInEnvironmentHelper blockedInEnvironmentHelper,
            ISetupDownloadHelper setupDownloadHelper,
            IRequestHelper requestHelper,
            IInteractionRequest interactionRequest,
            IUrlOpenCommand urlOpenCommand,
            ShowLicenseCommand showLicenseCommand,
            IEditionProperties currentEditionProperties,
            ISetupStatusProvider setupStatusProvider
        )
            : base(translationUpdater)
        {
            RequestQuoteCommand = new DelegateCommand(RequestQuoteExecute);
            ReadMoreCommand = new DelegateCommand(ReadMoreExecute);
            BuyLicenseCommand = new DelegateCommand(BuyLicenseExecute);
            RequestTrialCommand = new DelegateCommand(RequestTrialCommandExecute, RequestTrialCommandCanExecute);

            DownloadCommand = new ExclusiveAsyncCommand(DownloadExecute, _commandLock);
            CancelDownloadCommand = new DelegateCommand(CancelDownloadExecute);
            InstallNewSetupCommand = new DelegateCommand(InstallNewSetupCommandExecute);

            _urlOpenCommand = urlOpenCommand;
            ShowLicenseCommand = showLicenseCommand;
            _translationUpdater = translationUpdater;
            _translationHelper = translationHelper;
            _blockedInEnvironmentHelper = blockedInEnvironmentHelper;
            _setupDownloadHelper = setupDownloadHelper;
            _requestHelper = requestHelper;
            _interactionRequest = interactionRequest;
            _currentEditionProperties = currentEditionProperties;
            _setupStatusProvider = setupStatusProvider;
        }

        public ExclusiveAsyncCommand DownloadCommand { get; }

        public ICommand CancelDownloadCommand { get; }

        public ICommand InstallNewSetupCommand { get; }

        /// <summary>
        /// Lets one button switch roles: it binds to the download until a setup has been fetched,
        /// then to launching it. Example: after DownloadSetup returns true, NewSetupReadyToLaunch
        /// is true and this yields InstallNewSetupCommand.
        /// </summary>
        public ICommand CurrentAction => NewSetupReadyToLaunch ? InstallNewSetupCommand : DownloadCommand;

        public event EventHandler ClosingRequest;

        public DelegateCommand RequestTrialCommand { get; }

        public ICommand RequestQuoteCommand { get; }

        public ICommand ReadMoreCommand { get; }

        public ICommand BuyLicenseCommand { get; }

        public ICommand ShowLicenseCommand { get; }

        /// <summary>
        /// The four links are auto-properties without change notification. UpdateEditionProperties
        /// raises their changes after DetermineAndSetUrls has filled them.
        /// </summary>
        public string ShopUrl { get; set; }

        public string InfoUrl { get; set; }

        public string RequestQuoteUrl { get; set; }

        public string RequestTrialUrl { get; set; }

        /// <summary>
        /// Must run before the screen is used, because it is the only place that sets the required
        /// edition, the request key and the links. For NoBlock it returns false without touching
        /// that state or the exit status.
        /// </summary>
        public bool IsStepRequired(UserInput userInput)
        {
            // Switches the translation before anything else, so the texts raised later in
            // UpdateEditionProperties are formatted in the chosen language.
            var language = _translationHelper.FindBestLanguage(userInput.LanguageIso2LetterCode);
            var translationSource = _translationHelper.BuildTranslationSource(language);
            _translationUpdater.UpdateTranslationSource(translationSource);

            var edition = _currentEditionProperties.PDFCreatorEdition;
            var blockedStatus = _blockedInEnvironmentHelper.GetBlockedStatus(edition);

            switch (blockedStatus)
            {
                case BlockedReason.NoBlock:
                    return false;

                // Each blocking reason picks the edition to offer and the key for trial requests,
                // and records why and how the setup ends. All three cases use
                // BlockedAndOfferPrerequisite; the terminal-server case offers
                // TerminalServerEditionProperties, and the other two offer
                // ProfessionalEditionProperties.
                case BlockedReason.FreeOnTerminalServer:
                    _requiredEditionProperties = new TerminalServerEditionProperties();
                    EditionDownloadRequestProp = "pdfcreator_terminal_server";
                    _setupStatusProvider.Status.ExitReason = ExitReason.FreeOnTerminalServer;
                    _setupStatusProvider.Status.ExitStatus = ExitStatus.BlockedAndOfferPrerequisite;
                    break;

                case BlockedReason.FreeOnEms:
                    _requiredEditionProperties = new ProfessionalEditionProperties();
                    EditionDownloadRequestProp = "pdfcreator_professional";
                    _setupStatusProvider.Status.ExitReason = ExitReason.FreeOnEms;
                    _setupStatusProvider.Status.ExitStatus = ExitStatus.BlockedAndOfferPrerequisite;
                    break;

                case BlockedReason.FreeInBusinessOnly:
                    _requiredEditionProperties = new ProfessionalEditionProperties();
                    EditionDownloadRequestProp = "pdfcreator_professional";
                    _setupStatusProvider.Status.ExitReason = ExitReason.FreeInBusinessOnly;
                    _setupStatusProvider.Status.ExitStatus = ExitStatus.BlockedAndOfferPrerequisite;
                    break;

                // A reason without a case here throws, so IsStepRequired never returns for it.
                default:
                    throw new ArgumentOutOfRangeException(nameof(BlockedReason), blockedStatus, "Unhandled BlockedReason");
            }

            // The links are set before the notifications go out, so bindings read the new values.
            DetermineAndSetUrls(edition, blockedStatus);
            UpdateEditionProperties();

            return true;
        }

        /// <summary>
        /// Setting the same text does nothing. A new value clears the invalid flag and re-evaluates
        /// whether the trial command may run, which only requires a non-blank address.
        /// </summary>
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

        public bool IsEmailInvalid
        {
            get => _isEmailInvalid;
            set
            {
                _isEmailInvalid = value;
                RaisePropertyChanged(nameof(IsEmailInvalid));
            }
        }

        public int Progress
        {
            get => _progress;
            set
            {
                _progress = value;
                RaisePropertyChanged(nameof(Progress));
            }
        }

        /// <summary>
        /// True while a trial request is being handled; only RequestTrialCommandExecute sets or
        /// clears it.
        /// </summary>
        public bool IsRequesting
        {
            get => _isRequesting;
            private set
            {
                _isRequesting = value;
                RaisePropertyChanged(nameof(IsRequesting));
            }
        }

        /// <summary>
        /// Also raises CurrentAction and ActionButtonText, since both are derived from this flag.
        /// </summary>
        public bool IsDownloading
        {
            get => _isDownloading;
            private set
            {
                _isDownloading = value;
                RaisePropertyChanged(nameof(IsDownloading));
                RaisePropertyChanged(nameof(CurrentAction));
                RaisePropertyChanged(nameof(ActionButtonText));
            }
        }

        public bool NewSetupReadyToLaunch
        {
            get => _newSetupReadyToLaunch;
            private set
            {
                _newSetupReadyToLaunch = value;
                RaisePropertyChanged(nameof(NewSetupReadyToLaunch));
                RaisePropertyChanged(nameof(CurrentAction));
                RaisePropertyChanged(nameof(ActionButtonText));
            }
        }

        public string EditionDownloadRequestProp
        {
            get => _editionDownloadRequestProp;
            private set { _editionDownloadRequestProp = value; RaisePropertyChanged(nameof(EditionDownloadRequestProp)); }
        }

        /// <summary>
        /// Downloading takes precedence over ready-to-install, which takes precedence over the
        /// default text. Example: with both flags false, the result is the translation's
        /// DownloadButtonText.
        /// </summary>
        public string ActionButtonText => IsDownloading ? Translation.DownloadingButtonText : NewSetupReadyToLaunch ? Translation.InstallButtonText : Translation.DownloadButtonText;

        /// <summary>
        /// Null until IsStepRequired has found a block, and the four text properties below pass
        /// that null on to the Format methods.
        /// </summary>
        public string NeededProduct => _requiredEditionProperties?.EditionName;
        public string ExplanationText => Translation.FormatExplanationText(NeededProduct);
        public string AlreadyPurchasedText => Translation.FormatAlreadyPurchasedText(NeededProduct);
        public string DownloadButtonText => Translation.FormatDownloadButtonText(NeededProduct);
        public string DownloadExplanationText => Translation.FormatDownloadExplanationText(NeededProduct);

        /// <summary>
        /// Stores the workflow's input so the command handlers record the user's choices on it,
        /// then returns the screen's shared task.
        /// </summary>
        public Task ExecuteWorkflowStep(UserInput userInput)
        {
            _userInput = userInput;
            return _taskCompletionSource.Task;
        }

        public CloseButtonBehavior GetCloseButtonBehavior()
        {
            return CloseButtonBehavior.CloseWithoutWarning;
        }

        /// <summary>
        /// Each link command opens the link chosen for the blocking reason and records on the user
        /// input that the user picked that option.
        /// </summary>
        private void RequestQuoteExecute(object o)
        {
            _urlOpenCommand.Execute(RequestQuoteUrl);
            _userInput.RequestedQuote = true;
        }

        private void ReadMoreExecute(object o)
        {
            _urlOpenCommand.Execute(InfoUrl);
            _userInput.RequestedMoreInfo = true;
        }

        private void BuyLicenseExecute(object o)
        {
            _urlOpenCommand.Execute(ShopUrl);
            _userInput.RequestedPurchase = true;
        }

        /// <summary>
        /// A fresh cancellation source is made before the null check, so the finally block disposes
        /// it on every path, including the early return.
        /// </summary>
        private async Task DownloadExecute(object o)
        {
            _userInput.DownloadRequiredEdition = true;
            _downloadCancellationTokenSource = new CancellationTokenSource();

            try
            {
                // Reached only when IsStepRequired did not set a required edition.
                if (_requiredEditionProperties == null)
                {
                    _logger.Error("No valid edition properties determined");
                    return;
                }

                IsDownloading = true;
                Progress = 0;

                // Every progress report from the helper goes straight into Progress, which
                // notifies the view on each call.
                var hasDownloadedSetup = await _setupDownloadHelper.DownloadSetup(
                    _requiredEditionProperties,
                    _downloadCancellationTokenSource.Token,
                    i => Progress = i);

                // A false result is split in two: a user cancel shows an info message, and
                // anything else shows an error message.
                IsDownloading = false;
                if (hasDownloadedSetup)
                {
                    _logger.Debug("New setup was downloaded and is ready to be launched");
                    // Writing the field skips the setter's CurrentAction and ActionButtonText
                    // notifications. The finally block's IsDownloading = false raises them, so the
                    // button switches to installing.
                    _newSetupReadyToLaunch = true;
                    RaisePropertyChanged(nameof(NewSetupReadyToLaunch));
                }
                else if (_downloadCancellationTokenSource.Token.IsCancellationRequested)
                {
                    var cancelledMessage = new MessageInteraction(Translation.SetupDownloadCancelled, MessageOptions.OK, MessageIcon.Info);
                    _interactionRequest.Raise(cancelledMessage);
                }
                else
                {
                    var message = new MessageInteraction(Translation.SetupDownloadErrorMessage, MessageOptions.OK, MessageIcon.Error);
                    _interactionRequest.Raise(message);
                }
            }
            catch (OperationCanceledException)
            {
                // Cancellation can also arrive as an exception from the helper; it gets the same
                // info message as a false result after cancelling.
                var cancelledMessage = new MessageInteraction(Translation.SetupDownloadCancelled, MessageOptions.OK, MessageIcon.Info);
                _interactionRequest.Raise(cancelledMessage);
                _logger.Info("Setup download was cancelled");
            }
            catch (Exception ex)
            {
                var message = new MessageInteraction(Translation.SetupDownloadErrorMessage, MessageOptions.OK, MessageIcon.Error);
                _interactionRequest.Raise(message);
                IsDownloading = false;
                _logger.Error(ex, "Setup download failed");
            }
            finally
            {
                // Resets the button and progress after every outcome and releases this download's
                // cancellation source.
                IsDownloading = false;
                Progress = 0;
                _downloadCancellationTokenSource.Dispose();
            }
        }

        /// <summary>
        /// Records the trial wish, then validates the address before sending. An invalid address
        /// only sets IsEmailInvalid, which the next edit of EmailAddress clears again.
        /// </summary>
        private async void RequestTrialCommandExecute(object obj)
        {
            _userInput.RequestedTrial = true;

            IsRequesting = true;

            if (EmailValidator.IsValidEmail(_email))
            {
                // Sends the address together with the edition key, the update flag and the trial
                // link for the blocking reason. The returned text is shown as a success or an
                // error message, depending on the success flag.
                var (success, text) = await _requestHelper.RequestTrial(Translation, _email,
                    _editionDownloadRequestProp, _setupStatusProvider.Status.IsUpdate, RequestTrialUrl);
                var messageIcon = success ? MessageIcon.Success : MessageIcon.Error;
                var message = new MessageInteraction(text, MessageOptions.OK, messageIcon);
                _interactionRequest.Raise(message);
                IsRequesting = false;
            }
            else
            {
                IsRequesting = false;
                IsEmailInvalid = true;
            }
        }

        /// <summary>
        /// Only checks that the address is not blank; the full validation happens on execute.
        /// Example: "   " disables the command, while "a@b" enables it and is then judged by
        /// EmailValidator.
        /// </summary>
        private bool RequestTrialCommandCanExecute(object obj)
        {
            return !string.IsNullOrWhiteSpace(EmailAddress);
        }

        /// <summary>
        /// Cancels the source the current download was given; DownloadSetup sees the cancellation
        /// through the token it received.
        /// </summary>
        private void CancelDownloadExecute(object obj)
        {
            _logger.Info("Cancelling download");
            _downloadCancellationTokenSource.Cancel();
        }

        /// <summary>
        /// Records the install wish, then starts the downloaded setup. On success it raises
        /// ClosingRequest; otherwise it shows a warning and the screen stays open.
        /// </summary>
        private async void InstallNewSetupCommandExecute(object obj)
        {
            _userInput.InstallRequiredEdition = true;
            var setupLaunched = await _setupDownloadHelper.StartDownloadedSetup();
            if (setupLaunched)
            {
                ClosingRequest?.Invoke(this, EventArgs.Empty);
                return;
            }

            var failedMessage = new MessageInteraction(Translation.FailedSetupLaunchMessage, MessageOptions.OK, MessageIcon.Warning);
            _interactionRequest.Raise(failedMessage);
        }

        /// <summary>
        /// Called after IsStepRequired has changed the edition and links, because these properties
        /// have no notifying setters or are derived from _requiredEditionProperties.
        /// </summary>
        private void UpdateEditionProperties()
        {
            RaisePropertyChanged(nameof(NeededProduct));
            RaisePropertyChanged(nameof(ShopUrl));
            RaisePropertyChanged(nameof(InfoUrl));
            RaisePropertyChanged(nameof(RequestQuoteUrl));
            RaisePropertyChanged(nameof(RequestTrialUrl));
            RaisePropertyChanged(nameof(ExplanationText));
            RaisePropertyChanged(nameof(AlreadyPurchasedText));
            RaisePropertyChanged(nameof(DownloadButtonText));
            RaisePropertyChanged(nameof(ActionButtonText));
            RaisePropertyChanged(nameof(DownloadExplanationText));
        }

        /// <summary>
        /// Picks the four links by blocking reason. Only the terminal-server case also looks at the
        /// current edition: Edition.PDFCreator and Edition.PDFCreatorAsService get different links,
        /// and any other edition throws. A reason not listed leaves the links unchanged.
        /// </summary>
        private void DetermineAndSetUrls(Edition currentEdition, BlockedReason blockedReason)
        {
            switch (blockedReason)
            {
                case BlockedReason.FreeInBusinessOnly:
                    ShopUrl = "https://go.vendor.example/PDFCreator/Setup/Shop/FreeInBusiness";
                    InfoUrl = "https://go.vendor.example/PDFCreator/Setup/Info/FreeInBusiness";
                    RequestQuoteUrl = "https://go.vendor.example/PDFCreator/Setup/RequestQuote/FreeInBusiness";
                    RequestTrialUrl = "https://go.vendor.example/PDFCreator/Setup/TrialRequest/FreeInBusiness";
                    break;

                case BlockedReason.FreeOnTerminalServer:
                    switch (currentEdition)
                    {
                        case Edition.PDFCreator:
                            ShopUrl = "https://go.vendor.example/PDFCreator/Setup/Shop/FreeOnTerminalServer";
                            InfoUrl = "https://go.vendor.example/PDFCreator/Setup/Info/FreeOnTerminalServer";
                            RequestQuoteUrl = "https://go.vendor.example/PDFCreator/Setup/RequestQuote/FreeOnTerminalServer";
                            RequestTrialUrl = "https://go.vendor.example/PDFCreator/Setup/TrialRequest/FreeOnTerminalServer";
                            break;

                        case Edition.PDFCreatorAsService:
                            ShopUrl = "https://go.vendor.example/PDFCreator/Setup/Shop/ProfessionalOnTerminalServer";
                            InfoUrl = "https://go.vendor.example/PDFCreator/Setup/Info/ProfessionalOnTerminalServer";
                            RequestQuoteUrl = "https://go.vendor.example/PDFCreator/Setup/RequestQuote/ProfessionalOnTerminalServer";
                            RequestTrialUrl = "https://go.vendor.example/PDFCreator/Setup/TrialRequest/ProfessionalOnTerminalServer";
                            break;

                        default:
                            throw new ArgumentOutOfRangeException();
                    }
                    break;

                case BlockedReason.FreeOnEms:
                    ShopUrl = "https://go.vendor.example/PDFCreator/Setup/Shop/FreeOnEms";
                    InfoUrl = "https://go.vendor.example/PDFCreator/Setup/Info/FreeOnEms";
                    RequestQuoteUrl = "https://go.vendor.example/PDFCreator/Setup/RequestQuote/FreeOnEms";
                    RequestTrialUrl = "https://go.vendor.example/PDFCreator/Setup/TrialRequest/FreeOnEms";
                    break;
            }
        }
    }
}
