/*
 * Shows the final setup error screen, either for a failed install reported by the setup status or
 * for an exception passed to ShowError. Both paths set LogFile from the setup runner and fill
 * ErrorMessage, then return the same task, which nothing in this class completes. The user leaves
 * through CloseCommand, which raises ClosingRequest.
 */
using System;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using taldario.Obsidian;
using taldario.PDFCreator.Setup.GUI.Commands;
using taldario.PDFCreator.Setup.GUI.Installer;
using taldario.PDFCreator.Setup.GUI.Translations;
using taldario.PDFCreator.Setup.GUI.Workflow;
using taldario.PDFCreator.Setup.Shared;
using taldario.PDFCreator.Setup.Shared.Translations;

namespace taldario.PDFCreator.Setup.GUI.ViewModels
{
    public class ErrorViewModel : TranslatableViewModelBase<ErrorViewTranslation>, IWorkflowViewModel
    {
        private readonly ISetupStatusProvider _setupStatusProvider;
        private readonly ISetupRunner _setupRunner;
        private readonly TaskCompletionSource<object> _taskCompletionSource = new TaskCompletionSource<object>();
        private string _errorMessage;
        private string _logFile;
        public string ErrorMessage
        {
            get => _errorMessage;
            set => SetProperty(ref _errorMessage, value);
        }
        public ICommand UrlOpenCommand { get; }

        /// <summary>
        /// Set without change notification and defaults to Visible, the enum's zero value, until
        /// the uninstall-failure path collapses it.
        /// </summary>
        public Visibility ShowSetupLogVisibility { get; private set; }

        public string LogFile
        {
            get => _logFile;
            set => SetProperty(ref _logFile, value);
        }

        public ErrorViewModel(ITranslationUpdater translationUpdater,
            ISetupStatusProvider setupStatusProvider,
            ISetupRunner setupRunner,
            IUrlOpenCommand urlOpenCommand)
            : base(translationUpdater)
        {
            _setupStatusProvider = setupStatusProvider;
            _setupRunner = setupRunner;
            UrlOpenCommand = urlOpenCommand;

            CloseCommand = new DelegateCommand(o => { ClosingRequest?.Invoke(this, EventArgs.Empty); });
        }

        public event System.EventHandler ClosingRequest;

        public ICommand CloseCommand { get; }

        public bool IsStepRequired(UserInput userInput)
        {
            // The explicit comparison with false means the screen appears whenever the status does
            // not report a successful install.
            return _setupStatusProvider.Status.InstalledSuccessfully() == false;
        }

        public Task ExecuteWorkflowStep(UserInput userInput)
        {
            LogFile = _setupRunner.LogFile;

            // A failed uninstall of the current version gets its own message and hides the setup
            // log. Every other failure puts the MSI exit code into the formatted message.
            if (_setupStatusProvider.Status.ExitReason == ExitReason.FailedToUninstallBeforeInstall)
            {
                ErrorMessage = Translation.FailedToUninstallCurrentVersion;
                ShowSetupLogVisibility = Visibility.Collapsed;
                // Raised by hand because the private setter above does not notify the view.
                RaisePropertyChanged(nameof(ShowSetupLogVisibility));
            }
            else
            {
                ErrorMessage = Translation.FormatErrorDuringSetup(_setupStatusProvider.Status.MsiExitCode);
            }

            return _taskCompletionSource.Task;
        }

        public Task ShowError(Exception exception)
        {
            LogFile = _setupRunner.LogFile;
            // ToString gives the exception type, message and stack trace, not just the message.
            ErrorMessage = exception.ToString();
            return _taskCompletionSource.Task;
        }

        public CloseButtonBehavior GetCloseButtonBehavior()
        {
            // Unlike the other steps, closing this screen asks for no confirmation.
            return CloseButtonBehavior.CloseWithoutWarning;
        }
    }
}
