/*
 * Texts for waiting on a busy Windows Installer service and for asking the user to close an
 * application that blocks the setup. The blocking text is private and is reached only through
 * FormatAppIsRunning, which inserts the application name.
 */
using Translatable;

namespace taldario.PDFCreator.Setup.GUI.Translations
{
    public class CheckForRunningAppsTranslations : ITranslatable
    {
        public string MsiIsRunning { get; private set; } = "The MSI service is currently busy installing a different application. The PDFCreator setup is waiting for the other installation to complete...";
        private string BlockingAppIsRunning { get; set; } = "The application {0} is running. Please close the application first.";

        public string FormatAppIsRunning(string appName)
        {
            return string.Format(BlockingAppIsRunning, appName);
        }
    }
}
