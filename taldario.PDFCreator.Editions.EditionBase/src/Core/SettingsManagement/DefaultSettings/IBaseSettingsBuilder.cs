namespace taldario.PDFCreator.Core.SettingsManagement.DefaultSettings
{
    public interface IBaseSettingsBuilder
    {
    }
}
