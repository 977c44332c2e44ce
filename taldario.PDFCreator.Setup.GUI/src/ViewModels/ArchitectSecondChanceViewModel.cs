/*
 * Runs the second-chance setup step that offers PDF Architect again when it is not selected.
 * IsStepRequired decides from the edition, the current selection and the installed version.
 * ExecuteWorkflowStep stores the shared UserInput and returns a task that stays pending until a
 * continue command writes the yes/no second-chance answer and PdfArchitectIsSelected into it and
 * completes the task. ExecuteWorkflowStep must therefore run before either command.
 */
using System.Windows.Input;
using taldario.Obsidian;
using taldario.PDFCreator.Setup.GUI.Commands;
using taldario.PDFCreator.Setup.GUI.Translations;
using taldario.PDFCreator.Setup.GUI.Workflow;
using taldario.PDFCreator.Setup.Shared;
using taldario.PDFCreator.Setup.Shared.Interfaces;
using taldario.PDFCreator.Setup.Shared.Translations;
using System.Threading.Tasks;
using NLog;

namespace taldario.PDFCreator.Setup.GUI.ViewModels
{
    public class ArchitectSecondChanceViewModel : TranslatableViewModelBase<ArchitectSecondChanceViewTranslation>, IWorkflowViewModel
    {
        private readonly IPdfArchitectHelper _pdfArchitectHelper;
        private readonly TaskCompletionSource<object> _taskCompletionSource = new TaskCompletionSource<object>();
        private UserInput _userInput;
        private readonly IEditionProperties _editionProperties;
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        public ICommand ContinueWithArchitectCommand => new DelegateCommand(ContinueWithArchitect);
        public ICommand ContinueWithoutArchitectCommand => new DelegateCommand(ContinueWithoutArchitect);
        public ICommand ShowLicenseCommand { get; set; }

        private readonly Lock _commandLock = new Lock();

        public ArchitectSecondChanceViewModel(
            ITranslationUpdater translationUpdater,
            IPdfArchitectHelper pdfArchitectHelper,
            IEditionProperties editionProperties,
            ShowLicenseCommand showLicenseCommand
        ) : base(translationUpdater)
        {
            _editionProperties = editionProperties;
            _pdfArchitectHelper = pdfArchitectHelper;
            // The null-conditional leaves ShowLicenseCommand null when no license command is
            // injected, instead of throwing here.
            ShowLicenseCommand = showLicenseCommand?.ToExclusive(_commandLock);
        }

        private void ContinueWithoutArchitect(object obj)
        {
            Logger.Info("User declined PDF Architect install on second chance screen");
            // Records the explicit No together with the cleared selection flag, so the two fields
            // agree.
            _userInput.PdfArchitectSecondChanceSelection = PdfArchitectSecondChance.No;
            _userInput.PdfArchitectIsSelected = false;
            _taskCompletionSource.SetResult(null);
        }

        private void ContinueWithArchitect(object obj)
        {
            Logger.Info("User accepted PDF Architect install on second chance screen");
            _userInput.PdfArchitectIsSelected = true;
            _userInput.PdfArchitectSecondChanceSelection = PdfArchitectSecondChance.Yes;
            _taskCompletionSource.SetResult(null);
        }

        public event System.EventHandler ClosingRequest;

        /// <summary>
        /// Unlike the business screen, only Never suppresses the offer here, so AfterInstallation
        /// editions still reach this step. For example, Architect unselected and not at the latest
        /// version shows the step, while a selected Architect or an up-to-date install skips it.
        /// Evaluation short-circuits, so the installed-version check runs only when the first two
        /// conditions hold.
        /// </summary>
        public bool IsStepRequired(UserInput userInput)
        {
            return _editionProperties.OfferPdfArchitect != PdfArchitectOfferOptions.Never &&
                   !userInput.PdfArchitectIsSelected && !_pdfArchitectHelper.IsLatestVersionInstalled();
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
