/*
 * Texts for the setup's error screen: a general apology, an uninstall failure, buttons for the
 * knowledge base, the log and closing, and a line that reports a Windows Installer error code.
 */
using Translatable;

namespace taldario.PDFCreator.Setup.GUI.Translations
{
    public class ErrorViewTranslation : ITranslatable
    {
        public string SomeThingWentWrong { get; private set; } = "We are sorry, something went wrong during the setup.";
        private string ErrorDuringSetup { get; set; } = "The setup ran into an unexpected error. Please check the log for details. (MSI error {0})";
        public string FailedToUninstallCurrentVersion { get; set; } = "Failed to uninstall the installed PDFCreator. Please try a manual uninstallation.";

        [Context("ButtonText")]
        [TranslatorComment("Text for the button that opens the knowledge base. Please use _k as accelerator key.")]
        public string OpenKnowledgeBase { get; private set; } = "Open _Knowledge Base";

        [Context("ButtonText")]
        [TranslatorComment("Text for the button that opens the log file. Please use _l as accelerator key.")]
        public string ShowLog { get; private set; } = "Show Setup _Log";

        public string Close { get; private set; } = "Close";

        /// <summary>
        /// Formats the number into the private template, so 42 gives "... (MSI error 42)".
        /// </summary>
        public string FormatErrorDuringSetup(int msiErrorCode)
        {
            return string.Format(ErrorDuringSetup, msiErrorCode);
        }
    }
}
