using System.Windows;
using NLog;
using taldario.PDFCreator.Setup.GUI.Translations;
using taldario.PDFCreator.Setup.Shared;
using Translatable;

namespace taldario.PDFCreator.Setup.GUI.LaunchConditions
{
    /// <summary>
    /// Logs why the setup must stop, records it in the run's status for the install check and, when it runs
    /// interactively, tells the user (there is no wizard window yet).
    /// </summary>
    public abstract class LaunchConditionBase : ILaunchCondition
    {
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();
        private const string Caption = "PDFCreator Setup";
        private readonly ITranslationFactory _translationFactory;
        private readonly ISetupStatusProvider _setupStatusProvider;

        protected LaunchConditionBase(ITranslationFactory translationFactory, ISetupStatusProvider setupStatusProvider)
        {
            _translationFactory = translationFactory;
            _setupStatusProvider = setupStatusProvider;
        }

        protected LaunchConditionTranslation Translation => _translationFactory.CreateTranslation<LaunchConditionTranslation>();

        public abstract ExitReason CheckCondition(bool isInteractive);

        protected ExitReason Fail(ExitReason exitReason, string message, bool isInteractive)
        {
            Logger.Error("Launch condition failed: " + message);
            _setupStatusProvider.Status.ExitReason = exitReason;
            if (isInteractive)
                ShowError(message);
            return exitReason;
        }

        private static void ShowError(string message)
        {
            MessageBox.Show(message, Caption, MessageBoxButton.OK, MessageBoxImage.Error);
        }

        /// <summary>
        /// Shows the message and asks the question below it; true when the user answers yes.
        /// </summary>
        protected bool FailAndAsk(ExitReason exitReason, string message, string question)
        {
            Fail(exitReason, message, false);
            return MessageBox.Show(message + "\n\n" + question, Caption, MessageBoxButton.YesNo, MessageBoxImage.Error) == MessageBoxResult.Yes;
        }
    }
}
