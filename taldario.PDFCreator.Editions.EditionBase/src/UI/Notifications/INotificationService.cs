namespace taldario.PDFCreator.UI.Notifications
{
    public interface INotificationService
    {
    }
}
