namespace taldario.PDFCreator.UI.Presentation.UserControls.Misc
{
    public class LicenseExpirationReminderViewModel : ILicenseExpirationReminderViewModel
    {
    }
}
