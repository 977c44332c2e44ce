namespace taldario.PDFCreator.UI.Presentation.UserControls.Misc
{
    public interface ILicenseExpirationReminderViewModel
    {
    }
}
