using taldario.PDFCreator.Conversion.Settings.GroupPolicies;
using taldario.PDFCreator.Core.SettingsManagement.GPO.Settings;

namespace taldario.PDFCreator.Core.SettingsManagement.GPO
{
    public class GpoReaderSettings : IGpoSettings
    {
        public GpoReaderSettings(GpoSettings gpoSettings)
        {
            GpoSettings = gpoSettings;
        }

        public GpoSettings GpoSettings { get; }
    }
}
