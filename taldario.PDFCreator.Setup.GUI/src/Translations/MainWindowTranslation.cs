/*
 * Main window texts: the confirmation for cancelling the install on close, and the label before a
 * trial expiry date.
 */
using Translatable;

namespace taldario.PDFCreator.Setup.GUI.Translations
{
    public class MainWindowTranslation : ITranslatable
    {
        public string CloseAndCancel { get; private set; } = "Close the setup and cancel the installation?";
        public string TrialExpiresOn { get; private set; } = "Trial expires on:";
    }
}
