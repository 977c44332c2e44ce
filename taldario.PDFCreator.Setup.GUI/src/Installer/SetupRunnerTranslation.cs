/*
 * English default texts for setup status messages, exposed through the Translatable interface. The
 * update message is a format template filled by GetUpdatingExistingInstallation.
 */
namespace taldario.PDFCreator.Setup.GUI.Installer
{
    public class SetupRunnerTranslation : Translatable.ITranslatable
    {
        /// <summary>
        /// Inserts editionName at {0}, e.g. "Server" gives "Updating existing installation of
        /// PDFCreator Server".
        /// </summary>
        public string GetUpdatingExistingInstallation(string editionName)
        {
            return string.Format(UpdatingExistingInstallation, editionName);
        }

        public string InstallingPrinter { get; private set; } = "Installing printer";
        private string UpdatingExistingInstallation { get;  set; } = "Updating existing installation of PDFCreator {0}";
        public string InstallingApplication { get; private set; } = "Installing application";
        public string BackupSettingsAndPrinters { get; private set; } = "Creating a backup of all settings and printers";
        public string UninstallingApplication { get; private set; } = "Uninstalling application";
    }
}
