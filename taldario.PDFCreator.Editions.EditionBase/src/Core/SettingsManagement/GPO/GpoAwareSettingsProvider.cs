using taldario.PDFCreator.Conversion.Settings.GroupPolicies;

namespace taldario.PDFCreator.Core.SettingsManagement.GPO
{
    public class GpoAwareSettingsProvider : SettingsProvider
    {
        public GpoAwareSettingsProvider(IGpoSettings gpoSettings)
        {
            GpoSettings = gpoSettings;
        }

        public IGpoSettings GpoSettings { get; }
    }
}
