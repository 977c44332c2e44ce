namespace taldario.PDFCreator.Core.SettingsManagement.SettingsLoading
{
    public class SharedSettingsLoader : ISharedSettingsLoader
    {
    }
}
