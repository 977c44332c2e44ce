/*
 * Storing and restoring do nothing, and the registry check always reports that no saved settings
 * exist.
 */
using taldario.PDFCreator.Setup.GUI.Helper;

namespace taldario.PDFCreator.Setup.GUI.DesignTime
{
    internal class DesignTimeSettingsBackup : ISettingsBackup
    {
        public void StoreSettings()
        {
        }

        public bool SettingsExistInRegistry()
        {
            return false;
        }

        public void RestoreSettings()
        {
        }
    }
}
