/*
 * Runs the setup step that asks a business user whether to install PDF Architect, and shows it
 * only when Architect is already selected. The workflow calls IsStepRequired first.
 * ExecuteWorkflowStep then stores the shared UserInput and returns a task that stays pending until
 * one of the two continue commands records the choice in that UserInput and completes the task.
 * Both commands write to the stored UserInput, so ExecuteWorkflowStep must run before either of
 * them.
 */
using System.Threading.Tasks;
using System.Windows.Input;
using NLog;
using taldario.Obsidian;
using taldario.PDFCreator.Setup.GUI.Commands;
using taldario.PDFCreator.Setup.GUI.Translations;
using taldario.PDFCreator.Setup.GUI.Workflow;
using taldario.PDFCreator.Setup.Shared;
using taldario.PDFCreator.Setup.Shared.Interfaces;
using taldario.PDFCreator.Setup.Shared.Translations;

namespace taldario.PDFCreator.Setup.GUI.ViewModels
{
    public class ArchitectBusinessViewModel : TranslatableViewModelBase<ArchitectBusinessTranslation>, IWorkflowViewModel
    {
        private readonly IPdfArchitectHelper _pdfArchitectHelper;
        /// <summary>
        /// Holds the single result of this step: the first continue command completes it with null,
        /// and the workflow's await on ExecuteWorkflowStep then resumes.
        /// </summary>
        private readonly TaskCompletionSource<object> _taskCompletionSource = new TaskCompletionSource<object>();
        private readonly IEditionProperties _editionProperties;
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();
        private UserInput _userInput;
        /// <summary>
        /// Passed to ToExclusive for the license command, so that command is tied to this
        /// instance's lock.
        /// </summary>
        private readonly Lock _commandLock = new Lock();

        public ICommand ContinueWithArchitectCommand => new DelegateCommand(ContinueWithArchitect);
        public ICommand ContinueWithoutArchitectCommand => new DelegateCommand(ContinueWithoutArchitect);
        public ICommand ShowLicenseCommand { get; set; }

        public ArchitectBusinessViewModel(ITranslationUpdater translationUpdater,
            IPdfArchitectHelper pdfArchitectHelper,
            IEditionProperties editionProperties,
            ShowLicenseCommand showLicenseCommand)
            : base(translationUpdater)
        {
            _pdfArchitectHelper = pdfArchitectHelper;
            _editionProperties = editionProperties;
            ShowLicenseCommand = showLicenseCommand.ToExclusive(_commandLock);
        }


        private void ContinueWithoutArchitect(object obj)
        {
            Logger.Info("User declined PDF Architect install on business screen");
            // Clearing the flag here is what the second-chance step tests when it decides whether
            // to offer Architect again.
            _userInput.PdfArchitectIsSelected = false;
            _taskCompletionSource.SetResult(null);
        }

        private void ContinueWithArchitect(object obj)
        {
            Logger.Info("User accepted PDF Architect install on business screen");
            _userInput.PdfArchitectIsSelected = true;
            _taskCompletionSource.SetResult(null);
        }

        public event System.EventHandler ClosingRequest;

        /// <summary>
        /// The checks run in order and the first match decides. For example, an edition that offers
        /// Architect during setup, with no latest version installed, advanced settings untouched
        /// and PdfArchitectIsSelected true, shows the screen. Change any one of these and the step
        /// is skipped. Never and AfterInstallation both return before the installed version is
        /// queried.
        /// </summary>
        public bool IsStepRequired(UserInput userInput)
        {
            if (_editionProperties.OfferPdfArchitect == PdfArchitectOfferOptions.Never ||
                _editionProperties.OfferPdfArchitect == PdfArchitectOfferOptions.AfterInstallation)
                return false;
            if (_pdfArchitectHelper.IsLatestVersionInstalled())
                return false;
            if (userInput.UserOpenedAdvancedSettings)
                return false;

            return userInput.PdfArchitectIsSelected;
        }

        public Task ExecuteWorkflowStep(UserInput userInput)
        {
            _userInput = userInput;
            return _taskCompletionSource.Task;
        }

        public CloseButtonBehavior GetCloseButtonBehavior()
        {
            return CloseButtonBehavior.CloseWithWarning;
        }
    }
}
