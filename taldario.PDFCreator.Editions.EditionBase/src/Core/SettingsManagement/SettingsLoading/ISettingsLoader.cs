namespace taldario.PDFCreator.Core.SettingsManagement.SettingsLoading
{
    public interface ISettingsLoader
    {
    }
}
