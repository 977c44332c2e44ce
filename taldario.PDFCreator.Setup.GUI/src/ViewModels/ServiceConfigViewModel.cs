/*
 * Collects the account that the service runs under during a fresh install. The two concrete
 * classes differ only in their translation type, and the server variant also turns on the
 * user-requirements hint. ExecuteWorkflowStep adopts the shared UserInput and returns a task that
 * completes when Apply either selects the system account or finds that the entered credentials can
 * log on. A failed check shows an error and keeps the step open. Username and Password read and
 * write straight through to UserInput, so the chosen credentials travel on with it.
 */
using taldario.Obsidian;
using taldario.Obsidian.Trigger;
using taldario.PDFCreator.Setup.GUI.Helper;
using taldario.PDFCreator.Setup.GUI.Interactions;
using taldario.PDFCreator.Setup.GUI.Translations;
using taldario.PDFCreator.Setup.GUI.Workflow;
using taldario.PDFCreator.Setup.Shared;
using taldario.PDFCreator.Setup.Shared.Translations;
using System;
using System.Threading.Tasks;
using System.Windows.Input;

namespace taldario.PDFCreator.Setup.GUI.ViewModels
{
    public class ServiceConfigViewModelTerminalServer : ServiceConfigViewModelBase<ServiceConfigViewTranslationTerminalServer>
    {
        public ServiceConfigViewModelTerminalServer(ITranslationUpdater translationUpdater, IDirectoryObjectPicker directoryObjectPicker,
            IInteractionRequest interactionRequest, IServiceLogonCheckHelper serviceLogonCheckHelper,
            ISetupStatusProvider setupStatusProvider) :
            base(translationUpdater, directoryObjectPicker, interactionRequest, serviceLogonCheckHelper, setupStatusProvider) { }
    }

    public class ServiceConfigViewModelServer : ServiceConfigViewModelBase<ServiceConfigViewTranslationServer>
    {
        public ServiceConfigViewModelServer(ITranslationUpdater translationUpdater, IDirectoryObjectPicker directoryObjectPicker,
            IInteractionRequest interactionRequest, IServiceLogonCheckHelper serviceLogonCheckHelper,
            ISetupStatusProvider setupStatusProvider) :
            base(translationUpdater, directoryObjectPicker, interactionRequest, serviceLogonCheckHelper, setupStatusProvider)
        {
            // Only this variant shows the extra server user requirements.
            ShowPDFCreatorServerUserRequirements = true;
        }
    }

    public abstract class ServiceConfigViewModelBase<T> : TranslatableViewModelBase<T>, IWorkflowViewModel where T : ServiceConfigViewTranslation, new()
    {
        private readonly IDirectoryObjectPicker _directoryObjectPicker;
        private readonly IInteractionRequest _interactionRequest;
        private readonly IServiceLogonCheckHelper _serviceLogonCheckHelper;
        private readonly ISetupStatusProvider _setupStatusProvider;
        public ICommand SetUserCommand { get; }

        #region Binding Properties

        public ExclusiveAsyncCommand ApplyCommand { get; }

        private bool _useSystemAccount;

        /// <summary>
        /// Defaults to false, so Apply checks the entered credentials unless the user opts for the
        /// system account.
        /// </summary>
        public bool UseSystemAccount
        {
            get { return _useSystemAccount; }
            set
            {
                _useSystemAccount = value;
                RaisePropertyChanged(nameof(UseSystemAccount));
            }
        }

        public bool ShowPDFCreatorServerUserRequirements { get; protected set; }

        /// <summary>
        /// Backed by _userInput rather than a field, so before ExecuteWorkflowStep it writes into
        /// the placeholder input.
        /// </summary>
        public string Username
        {
            get { return _userInput.ServiceUsername; }
            set
            {
                _userInput.ServiceUsername = value;
                RaisePropertyChanged(nameof(Username));
            }
        }

        public string Password
        {
            get { return _userInput.ServicePassword; }
            set
            {
                _userInput.ServicePassword = value;
                RaisePropertyChanged(nameof(Password));
            }
        }

        #endregion

        private UserInput _userInput = new UserInput();
        /// <summary>
        /// Created once per instance, so after Apply has completed it, a later ExecuteWorkflowStep
        /// returns an already finished task.
        /// </summary>
        private readonly TaskCompletionSource<object> _taskCompletionSource = new TaskCompletionSource<object>();

        private readonly Lock _commandLock = new Lock();

        public ServiceConfigViewModelBase(ITranslationUpdater translationUpdater,
            IDirectoryObjectPicker directoryObjectPicker, IInteractionRequest interactionRequest,
            IServiceLogonCheckHelper serviceLogonCheckHelper, ISetupStatusProvider setupStatusProvider)
            : base(translationUpdater)
        {
            _directoryObjectPicker = directoryObjectPicker;
            _interactionRequest = interactionRequest;
            SetUserCommand = new DelegateCommand(SelectUser);
            ApplyCommand = new ExclusiveAsyncCommand(StartInstallOrUpdate, _commandLock);

            _serviceLogonCheckHelper = serviceLogonCheckHelper;
            _setupStatusProvider = setupStatusProvider;
        }

        private async Task StartInstallOrUpdate(object obj)
        {
            // Choosing the system account clears any entered credentials to empty strings and
            // skips the logon check.
            if (UseSystemAccount)
            {
                _userInput.ServiceUsername = "";
                _userInput.ServicePassword = "";
            }
            else if (!await UserCanRunServices())
            {
                // Returning without completing the task keeps the page open for corrected input.
                return;
            }

            _taskCompletionSource.SetResult(null);
        }

        private async Task<bool> UserCanRunServices()
        {
            // The logon check runs even for a blank user name; the blank case only decides which
            // message is shown.
            if (_serviceLogonCheckHelper.CanLogon(Username, Password))
                return true;

            string message;
            if (string.IsNullOrWhiteSpace(Username))
            {
                message = Translation.PleaseSelectUser;
            }
            else
            {
                var error = _serviceLogonCheckHelper.GetLastWin32Error();
                // The error is read right after the failed CanLogon call. Two codes get their own
                // messages, and any other code is passed into the generic unknown-error text.
                switch (error)
                {
                    case 1326:
                        message = Translation.LogonFailedMessage;
                        break;

                    case 1385:
                        message = Translation.NoServiceUserErrorMessage;
                        break;

                    default:
                        message = Translation.UnknownError(error);
                        break;
                }
            }

            var interaction = new MessageInteraction(message, MessageOptions.OK, MessageIcon.Error);
            await _interactionRequest.RaiseAsync(interaction);
            return false;
        }

        private void SelectUser(object obj)
        {
            var pickerResult = _directoryObjectPicker.InvokePickUser();
            // A cancelled or failed pick leaves the user name as it was, and the password is never
            // changed here.
            if (!pickerResult.Success)
                return;

            Username = pickerResult.Name;
        }

        public event EventHandler ClosingRequest;

        public bool IsStepRequired(UserInput userInput)
        {
            // Skipped for updates, so only fresh installs ask for the service account.
            return !_setupStatusProvider.Status.IsUpdate;
        }

        public Task ExecuteWorkflowStep(UserInput userInput)
        {
            // Replaces the placeholder input, so values entered afterwards land in the shared
            // input.
            _userInput = userInput;

            return _taskCompletionSource.Task;
        }

        public CloseButtonBehavior GetCloseButtonBehavior()
        {
            // CloseWithWarning makes the main window's close command ask for confirmation.
            return CloseButtonBehavior.CloseWithWarning;
        }

        internal static readonly NLog.Logger Logger = NLog.LogManager.GetCurrentClassLogger();
    }
}
