namespace taldario.PDFCreator.UI.Notifications
{
    public class NotificationService : INotificationService
    {
    }
}
