namespace taldario.PDFCreator.Core.SettingsManagement.SettingsLoading
{
    public class PDFCreatorSettingsLoader : ISettingsLoader
    {
    }
}
