namespace taldario.PDFCreator.Setup.Shared.Helper
{
    public interface IEmailHelper
    {
        /// <summary>Opens a new message in the user's mail program.</summary>
        void SendMail(string recipient, string subject, string body);
    }
}
