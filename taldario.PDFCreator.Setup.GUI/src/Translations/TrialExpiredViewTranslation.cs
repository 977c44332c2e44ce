/*
 * Texts for the screen shown once a trial setup has expired: the notice and expiry date label, the
 * termination and contact lines, and the subject, greeting, product ID and expiration date labels
 * that TrialExpiredViewModel puts into a prefilled email.
 */
using Translatable;

namespace taldario.PDFCreator.Setup.GUI.Translations
{
    public class TrialExpiredViewTranslation : ITranslatable
    {
        public string TrialExpired { get; private set; } = "Trial expired";

        public string YourTrialExpiredOn { get; private set; } = "Your trial expired on:";

        public string SetupWillBeTerminated { get; private set; } = "The setup will be terminated.";

        public string Close { get; private set; } = "Close";

        public string ContactUs { get; private set; } = "Contact us";

        public string PleaseContactUs { get; private set; } =
            "Please contact our license team if you need further information.";

        public string CustomerSetupTrialExpired { get; private set; } = "Custom setup trial expired";

        public string HelloTaldario { get; private set; } = "Hello taldario,";

        public string ProductIdLabel { get; private set; } = "Product ID:";

        public string ExpirationDateLabel { get; private set; } = "Expiration date:";
    }
}
