namespace taldario.PDFCreator.Core.SettingsManagement
{
    public abstract class SettingsProvider
    {
    }
}
