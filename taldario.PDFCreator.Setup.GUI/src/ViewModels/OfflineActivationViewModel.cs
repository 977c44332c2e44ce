/*
 * Lets the user activate a license without a direct connection. The view shows an activation
 * string built from the entered key, and the user pastes the server's answer back.
 * ExecuteWorkflowStep builds the offline activator, adopts the shared UserInput and returns a task
 * that stays pending until Continue saves a valid activation or the user goes back to the start.
 * Each pasted answer is validated at once into LicenseStatus and kept in _activation, which
 * Continue later saves.
 */
using Optional;
using taldario.LicenseValidator.Interface;
using taldario.LicenseValidator.Interface.Data;
using taldario.LicenseValidator.Interface.Tools;
using taldario.Obsidian;
using taldario.Obsidian.Trigger;
using taldario.PDFCreator.Setup.GUI.Commands;
using taldario.PDFCreator.Setup.GUI.Interactions;
using taldario.PDFCreator.Setup.GUI.Translations;
using taldario.PDFCreator.Setup.GUI.Workflow;
using taldario.PDFCreator.Setup.Shared;
using taldario.PDFCreator.Setup.Shared.Helper;
using taldario.PDFCreator.Setup.Shared.Translations;
using System;
using System.Threading.Tasks;

namespace taldario.PDFCreator.Setup.GUI.ViewModels
{
    public class OfflineActivationViewModel : TranslatableViewModelBase<OfflineActivationViewTranslation>,
        IWorkflowViewModel
    {
        private readonly IInteractionRequest _interactionRequest;
        private readonly IPDFCreatorRegistryHelper _pdfCreatorRegistryHelper;
        private readonly ILicenseCheckerBuilder _licenseCheckerBuilder;
        private readonly ILicenseStatusHelper _licenseStatusHelper;
        private readonly ISetupStatusProvider _setupStatusProvider;

        private IOfflineActivator _offlineActivator;
        private UserInput _userInput;
        /// <summary>
        /// Result of the last validated server answer. It holds either an Activation or a
        /// LicenseError, and only an Activation is saved.
        /// </summary>
        private Option<Activation, LicenseError> _activation;
        private LicenseStatus _licenseStatus;
        /// <summary>
        /// Replaced on each ExecuteWorkflowStep; completing it ends this step in the workflow.
        /// </summary>
        private TaskCompletionSource<object> _taskCompletionSource;

        public IUrlOpenCommand UrlOpenCommand { get; }
        public DelegateCommand BackToStartCommand { get; }
        public ILicenseKeySyntaxChecker LicenseKeySyntaxChecker { get; }

        private readonly Lock _commandLock = new Lock();

        public OfflineActivationViewModel(ITranslationUpdater translationUpdater,
            ILicenseCheckerBuilder licenseCheckerBuilder, ILicenseStatusHelper licenseStatusHelper,
            IInteractionRequest interactionRequest,
            IUrlOpenCommand urlOpenCommand, ILicenseKeySyntaxChecker licenseKeySyntaxChecker,
            IPDFCreatorRegistryHelper pdfCreatorRegistryHelper, ISetupStatusProvider setupStatusProvider) : base(
            translationUpdater)
        {
            UrlOpenCommand = urlOpenCommand;
            _licenseCheckerBuilder = licenseCheckerBuilder;
            _licenseStatusHelper = licenseStatusHelper;
            _interactionRequest = interactionRequest;
            _pdfCreatorRegistryHelper = pdfCreatorRegistryHelper;
            _setupStatusProvider = setupStatusProvider;
            LicenseKeySyntaxChecker = licenseKeySyntaxChecker;
            // Placeholder until ExecuteWorkflowStep hands over the shared input.
            _userInput = new UserInput();
            // Starts invalid with an empty status string, so Continue refuses until an answer has
            // been validated.
            _licenseStatus = new LicenseStatus(false, "", ActivationMethod.Offline, null);
            ContinueButtonCommand = new ExclusiveAsyncCommand(ContinueExecute, _commandLock);
            BackToStartCommand = new DelegateCommand(BackToStartCommandExecute);
        }

        public ExclusiveAsyncCommand ContinueButtonCommand { get; }

        public string LicenseKey
        {
            get => _userInput.LicenseKey;
            set
            {
                // Stored in normalized form. OfflineActivationString is derived from the key, so
                // it is notified as well.
                _userInput.LicenseKey = LicenseKeySyntaxChecker.NormalizeLicenseKey(value);
                RaisePropertyChanged(nameof(LicenseKey));
                RaisePropertyChanged(nameof(OfflineActivationString));
            }
        }

        public string OfflineActivationString
        {
            get
            {
                // A syntactically valid key yields the activator's string for the trimmed key;
                // otherwise the translated invalid-syntax text is shown in its place. This getter
                // needs _offlineActivator, which is assigned only in ExecuteWorkflowStep.
                return LicenseKeySyntaxChecker.ValidateLicenseKey(LicenseKey) == ValidationResult.Valid
                    ? _offlineActivator.BuildOfflineActivationString(LicenseKey.Trim())
                    : Translation.InvalidLicenseKeySyntax;
            }
        }

        public LicenseStatus LicenseStatus
        {
            get => _licenseStatus;
            private set
            {
                _licenseStatus = value;
                RaisePropertyChanged(nameof(LicenseStatus));
            }
        }

        public string LicenseServerAnswer
        {
            set
            {
                // A blank answer resets the status to invalid, uses the activation code label as
                // its text, and leaves _activation unchanged.
                if (string.IsNullOrWhiteSpace(value))
                {
                    LicenseStatus = new LicenseStatus(false, Translation.ActivationCodeLabel,
                        ActivationMethod.Offline, null);
                    return;
                }

                _activation = _offlineActivator.ValidateOfflineActivationString(value);
                LicenseStatus = _licenseStatusHelper.DetermineLicenseStatus(_activation, Translation);
                
                // The campaign is written only for a valid license.
                if(LicenseStatus.LicenseIsValid)
                    _pdfCreatorRegistryHelper.WriteCampaignIfNotEmpty(LicenseStatus.Campaign);
            }
        }

        public event EventHandler ClosingRequest;

        public bool IsStepRequired(UserInput userInput)
        {
            return userInput.OfflineActivationIsEnabled;
        }

        public Task ExecuteWorkflowStep(UserInput userInput)
        {
            _taskCompletionSource = new TaskCompletionSource<object>();

            // Must come before the LicenseKey assignment below, because its change notification
            // makes the view read OfflineActivationString through the activator.
            _offlineActivator = _licenseCheckerBuilder.GetOfflineActivator();
            _userInput = userInput;
            LicenseKey = _userInput.LicenseKey;

            return _taskCompletionSource.Task;
        }

        public CloseButtonBehavior GetCloseButtonBehavior()
        {
            // CloseWithWarning makes the main window's close command ask for confirmation before
            // cancelling.
            return CloseButtonBehavior.CloseWithWarning;
        }

        private async Task ContinueExecute(object o)
        {
            // Set before the validity check, so it is recorded even when Continue is refused.
            _userInput.UsesOfflineActivation = true;
            // An invalid status shows its own text as a warning and keeps the step open for
            // another answer.
            if (!LicenseStatus.LicenseIsValid)
            {
                var messageInteraction = new MessageInteraction(LicenseStatus.StatusString, MessageOptions.OK,
                    MessageIcon.Warning);
                await _interactionRequest.RaiseAsync(messageInteraction);
                return;
            }

            // A failed save keeps the step open so that Continue can be pressed again.
            if (!await SaveActivationElseNotifyUser())
                return;

            _taskCompletionSource.SetResult(null);
        }

        private async Task<bool> SaveActivationElseNotifyUser()
        {
            try
            {
                // MatchSome runs the save only when _activation holds an Activation. With a
                // LicenseError nothing happens, and the method reports success.
                _activation.MatchSome(a => { _offlineActivator.SaveActivation(a); });
            }
            catch (Exception ex)
            {
                // The message joins the retry hint, a blank line and the exception text.
                var messageInteraction =
                    new MessageInteraction(Translation.RetrySavingActivation + Environment.NewLine
                                           + Environment.NewLine + ex.Message, MessageOptions.OK,
                        MessageIcon.Error);

                await _interactionRequest.RaiseAsync(messageInteraction);
                return false;
            }

            return true;
        }

        private void BackToStartCommandExecute(object o)
        {
            // After the step completes, the main window's Run loop sees this flag, clears it and
            // restarts from the first step.
            _userInput.BackToStart = true;
            _taskCompletionSource.SetResult(null);
        }
    }
}
