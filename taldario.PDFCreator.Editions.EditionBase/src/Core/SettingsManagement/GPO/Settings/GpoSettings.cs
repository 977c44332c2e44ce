namespace taldario.PDFCreator.Core.SettingsManagement.GPO.Settings
{
    public class GpoSettings
    {
    }
}
