/*
 * The final screen, which offers starting the installed program, opening its manual and requesting
 * priority support. ExecuteWorkflowStep keeps the user input, which every command reads for the
 * install directory, the language or the license key, and returns a task that
 * StartPDFCreatorExecute completes. The step is required only when the setup status reports
 * InstalledSuccessfully() as true. Texts that embed the edition name are raised again whenever
 * the translation changes.
 */
using taldario.Obsidian;
using taldario.PDFCreator.Setup.GUI.Commands;
using taldario.PDFCreator.Setup.GUI.Translations;
using taldario.PDFCreator.Setup.GUI.Workflow;
using taldario.PDFCreator.Setup.Shared;
using taldario.PDFCreator.Setup.Shared.Helper;
using taldario.PDFCreator.Setup.Shared.Translations;
using System;
using System.Threading.Tasks;
using System.Windows.Input;

namespace taldario.PDFCreator.Setup.GUI.ViewModels
{
    public class FinalViewModel : TranslatableViewModelBase<FinalViewTranslation>, IWorkflowViewModel
    {
        private readonly ICurrentVersionHelper _versionHelper;
        private readonly IEditionProperties _editionProperties;
        private ISetupStatusProvider _setupStatusProvider;
        /// <summary>
        /// Null until ExecuteWorkflowStep sets it, and the commands read it, so they rely on that
        /// call having happened first.
        /// </summary>
        protected UserInput UserInput;
        private readonly IProcessStarter _processStarter;

        /// <summary>
        /// False here; it is virtual so a derived screen can return another value.
        /// </summary>
        public virtual bool ShowBanner => false;
        /// <summary>
        /// Shared task of this step. In this class only StartPDFCreatorExecute completes it, and
        /// TrySetResult ignores repeated clicks.
        /// </summary>
        private readonly TaskCompletionSource<object> _taskCompletionSource = new TaskCompletionSource<object>();
        private static readonly NLog.Logger Logger = NLog.LogManager.GetCurrentClassLogger();

        public FinalViewModel(ITranslationUpdater translationUpdater,
            IUrlOpenCommand urlOpenCommand,
            ICurrentVersionHelper versionHelper,
            IEditionProperties editionProperties,
            ISetupStatusProvider setupStatusProvider,
            IProcessStarter processStarter):base(translationUpdater)
        {
            _setupStatusProvider = setupStatusProvider;
            _processStarter = processStarter;
            _versionHelper = versionHelper;
            _editionProperties = editionProperties;
            UrlOpenCommand = urlOpenCommand;

            StartPDFCreatorCommand = new DelegateCommand(StartPDFCreatorExecute);
            OpenUserGuideCommand = new DelegateCommand(OpenUserGuideExecute);
            PrioritySupportCommand = new DelegateCommand(PrioritySupportExecute, PrioritySupportCanExecute);

            // Both texts are computed from Translation, so they need a change notice whenever the
            // language switches.
            translationUpdater.TranslationChanged += (sender, args) =>
            {
                RaisePropertyChanged(nameof(StartApplicationText));
                RaisePropertyChanged(nameof(InstalledSuccessfullyText));
            };
        }

        public ICommand StartPDFCreatorCommand { get;  private set; }

        public ICommand UrlOpenCommand { get; private set; }

        public ICommand OpenUserGuideCommand { get; private set; }

        public ICommand PrioritySupportCommand { get; private set; }

        public string StartApplicationText => Translation.GetStartApplication("PDFCreator "+ _editionProperties.EditionName);

        public string InstalledSuccessfullyText => Translation.GetInstalledSuccessfully("PDFCreator "+ _editionProperties.EditionName);

        /// <summary>
        /// Launches the program unelevated from the install directory. A launch error is only
        /// logged, and the step completes either way.
        /// </summary>
        private void StartPDFCreatorExecute(object o)
        {
            var app = SystemInterface.IO.PathSafe.Combine(UserInput.InstallDirectory, _editionProperties.ApplicationFilename);
            try
            {
                _processStarter.StartUnelevated(app);
                Logger.Info("User launched "+app);
            }
            catch
            {
                Logger.Error("There was an error while launching "+app);
            }

            _taskCompletionSource.TrySetResult(null);
        }

        /// <summary>
        /// Chooses the German manual for the language code "de" in any letter case and the English
        /// one otherwise. Every failure, including a missing input, is swallowed.
        /// </summary>
        private void OpenUserGuideExecute(object o)
        {
            try
            {
                var manual = SystemInterface.IO.PathSafe.Combine(UserInput.InstallDirectory, "PDFCreator_english.chm");

                if (UserInput.LanguageIso2LetterCode.ToLower() == "de")
                {
                    manual = SystemInterface.IO.PathSafe.Combine(UserInput.InstallDirectory, "PDFCreator_german.chm");
                }

                _processStarter.StartUnelevated(manual);
            }
            catch
            {
            }
        }

        private void PrioritySupportExecute(object obj)
        {
            var url = BuildPrioritySupportUrl(UserInput);
            UrlOpenCommand.Execute(url);
        }

        private string BuildPrioritySupportUrl(UserInput userInput)
        {
            // The link carries the edition's support key, the normalized version and the license
            // key from the user input.
            var normVersion = GetNormalizedVersionString();
            var licKey = userInput.LicenseKey;
            var product = _editionProperties.PrioritySupportKey;
            return $"https://go.vendor.example/priority-support?edition={product}&version={normVersion}&license_key={licKey}";
        }

        /// <summary>
        /// Turns spaces and brackets into underscores, collapses doubled underscores in a single
        /// pass and trims underscores from both ends. Example: "1.2 (3)" becomes "1.2_(3)", then
        /// "1.2__3_", then "1.2_3_", then "1.2_3".
        /// </summary>
        private string GetNormalizedVersionString()
        {
            return _versionHelper.FormatWithBuildNumber().Replace(" ", "_")
                      .Replace("(", "_").Replace(")", "_").Replace("__", "_").Trim('_');
        }

        /// <summary>
        /// The support button is enabled only for editions that have a priority support key.
        /// </summary>
        private bool PrioritySupportCanExecute(object obj)
        {
            return !string.IsNullOrEmpty(_editionProperties.PrioritySupportKey);
        }

        public event EventHandler ClosingRequest;

        /// <summary>
        /// True only when InstalledSuccessfully() returns true.
        /// </summary>
        public bool IsStepRequired(UserInput userInput)
        {
            return _setupStatusProvider.Status.InstalledSuccessfully();
        }

        /// <summary>
        /// Virtual so a derived screen can extend the step; this version only keeps the input and
        /// returns the shared task.
        /// </summary>
        public virtual Task ExecuteWorkflowStep(UserInput userInput)
        {
            UserInput = userInput;
            return _taskCompletionSource.Task;
        }

        public CloseButtonBehavior GetCloseButtonBehavior()
        {
            return CloseButtonBehavior.CloseWithoutWarning;
        }
    }
}
