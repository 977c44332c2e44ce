using Translatable;

namespace taldario.PDFCreator.Setup.Shared.Translations
{
    /// <summary>
    /// The answers to a trial request.
    /// </summary>
    public class RequestHelperTranslation : ITranslatable
    {
        public string TrialRequestSent { get; private set; } = "Thank you! We have sent your trial license key to your email address.";

        public string TrialRequestFailed { get; private set; } = "The trial request could not be sent. Please check your internet connection and try again.";
    }
}
