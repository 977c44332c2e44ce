/*
 * Texts for the progress screen: a request to wait, an installing note that starts with an
 * ellipsis, and the completion message.
 */
using Translatable;

namespace taldario.PDFCreator.Setup.GUI.Translations
{
    public class ProgressViewTranslation : ITranslatable
    {
        public string PleaseWait { get; private set; } = "Please wait a moment";
        public string SetupSuccessful { get; private set; } = "Setup completed successfully";
        public string Installing { get; private set; } = "... the software is being installed.";
    }
}
