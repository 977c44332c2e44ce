namespace taldario.PDFCreator.Core.SettingsManagement.DefaultSettings
{
    public class BaseSettingsBuilderWithSharedSettings : IBaseSettingsBuilder
    {
    }
}
