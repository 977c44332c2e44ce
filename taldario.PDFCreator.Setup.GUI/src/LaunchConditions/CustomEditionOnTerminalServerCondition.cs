using taldario.PDFCreator.Setup.GUI.Commands;
using taldario.PDFCreator.Setup.Shared;
using taldario.PDFCreator.Setup.Shared.Interfaces;
using Translatable;

namespace taldario.PDFCreator.Setup.GUI.LaunchConditions
{
    /// <summary>
    /// The custom edition may not be installed on a terminal server or a multi-session system. An interactive setup
    /// offers to read about the Terminal Server edition.
    /// </summary>
    public class CustomEditionOnTerminalServerCondition : LaunchConditionBase
    {
        private const string TerminalServerInfoUrl = "https://go.vendor.example/PDFCreator/Setup/Info/CustomOnTerminalServer";
        private readonly IEditionProperties _editionProperties;
        private readonly ITerminalServerDetection _terminalServerDetection;
        private readonly IUrlOpenCommand _urlOpenCommand;

        public CustomEditionOnTerminalServerCondition(IEditionProperties editionProperties, ITerminalServerDetection terminalServerDetection,
            IUrlOpenCommand urlOpenCommand, ITranslationFactory translationFactory, ISetupStatusProvider setupStatusProvider)
            : base(translationFactory, setupStatusProvider)
        {
            _editionProperties = editionProperties;
            _terminalServerDetection = terminalServerDetection;
            _urlOpenCommand = urlOpenCommand;
        }

        public override ExitReason CheckCondition(bool isInteractive)
        {
            if (_editionProperties.PDFCreatorEdition != Edition.Custom)
                return ExitReason.None;

            var translation = Translation;
            if (_terminalServerDetection.IsTerminalServer())
                return Fail(ExitReason.CustomNotAllowedOnTerminalServer, translation.CustomNotAllowedOnTerminalServer, translation, isInteractive);

            if (_terminalServerDetection.IsMultiSessionWindows())
                return Fail(ExitReason.CustomNotAllowedOnEms, translation.CustomNotAllowedOnEms, translation, isInteractive);

            return ExitReason.None;
        }

        private ExitReason Fail(ExitReason exitReason, string message, Translations.LaunchConditionTranslation translation, bool isInteractive)
        {
            if (!isInteractive)
                return Fail(exitReason, message, false);

            if (FailAndAsk(exitReason, message, translation.LikeToLearnMoreAboutTerminalServer))
                _urlOpenCommand.Execute(TerminalServerInfoUrl);
            return exitReason;
        }
    }
}
