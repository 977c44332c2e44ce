/*
 * Supplies the texts for a screen that asks the user to move to another edition of the product
 * instead of going on: an upgrade explanation with a clickable quote request, a trial request by
 * email, buy, download and install actions, and download progress and error messages. It adds
 * these to the texts inherited from RequestHelperTranslation. Four Format methods insert the name
 * of the needed edition into templates with a {0} placeholder, and the other properties are shown
 * as they are.
 */
using taldario.PDFCreator.Setup.Shared.Translations;
using Translatable;

namespace taldario.PDFCreator.Setup.GUI.Translations
{
    public class BlockedInEnvironmentTranslation : RequestHelperTranslation, ITranslatable
    {
        /// <summary>
        /// Puts the edition name into {0} of ExplanationText, so "X" gives "Switch to PDFCreator X
        /// for access to ...". Only one argument is passed, so a translated template that uses {1}
        /// or higher makes string.Format throw FormatException.
        /// </summary>
        public string FormatExplanationText(string neededProduct)
        {
            return string.Format(ExplanationText, neededProduct);
        }

        /// <summary>
        /// The default DownloadButtonText has no placeholder, so the name is ignored and "Download"
        /// comes back unchanged. A translation may still add {0}.
        /// </summary>
        public string FormatDownloadButtonText(string neededProduct)
        {
            return string.Format(DownloadButtonText, neededProduct);
        }

        /// <summary>
        /// "X" gives "Already purchased PDFCreator X?" from the protected template below.
        /// </summary>
        public string FormatAlreadyPurchasedText(string neededProduct)
        {
            return string.Format(AlreadyPurchasedLabelText, neededProduct);
        }

        public string FormatDownloadExplanationText(string neededProduct)
        {
            return string.Format(DownloadExplanationText, neededProduct);
        }

        public string PaidEditionRequiredText { get; private set; } =
            "Upgrade your plan to start using PDFCreator for your business!";

        /// <summary>
        /// The sentence ends in "or" with no period because the clickable RequestAQuoteText follows
        /// it directly. The Context attribute names the phrase that continues it.
        /// </summary>
        [Context(" ...request a quote.")]
        [TranslatorComment("Text before clickable 'request a quote.'")]
        public string ExplanationText { get; protected set; } =
            "Switch to PDFCreator {0} for access to more features, broader security capabilities and priority support - required for businesses and teams! Upgrade effortlessly and keep your workflow running smoothly or";

        [Context("Keep your workflow running smoothly or...")]
        [TranslatorComment("Clickable action after 'Keep your workflow running smoothly or'")]
        public string RequestAQuoteText { get; private set; } = "request a quote.";

        public string AdditionalQuestionsText { get; private set; } =
            "Wondering what this means for your current workflows and business?";

        public string LandingPageReadMoreText { get; private set; } = "Read more.";

        public string TrialEmailLabel { get; private set; } = "Start your free 30-day trial!";

        public string EmailPlaceholder { get; private set; } = "Email address";

        public string BuyLicenseButtonText { get; private set; } = "Buy a License";

        public string AlreadyPurchasedLabelText { get; protected set; } = "Already purchased PDFCreator {0}?";

        public string RequestTrialButtonText { get; private set; } = "Request Trial";

        public string InvalidEmailErrorMessage { get; private set; } = "*Please provide a valid email address.";

        /// <summary>
        /// DownloadButtonText, InstallButtonText, DownloadingButtonText and
        /// CancelDownloadButtonText have protected setters, so a derived class may replace them.
        /// The private ones cannot be replaced that way.
        /// </summary>
        public string DownloadButtonText { get; protected set; } = "Download";

        public string InstallButtonText { get; protected set; } = "Install";

        public string DownloadingButtonText { get; protected set; } = "Downloading...";
        public string CancelDownloadButtonText { get; protected set; } = "Cancel";

        public string FailedSetupLaunchMessage { get; private set; } = "The new setup failed to launch, please try again.";

        public string SetupDownloadErrorMessage { get; private set; } =
            "Setup download failed (most likely due to a network issue), please try again.";

        public string SetupDownloadCancelled { get; private set; } = "Setup download was cancelled.";

        public string DownloadExplanationText { get; protected set; } =
            "Once you have a license or trial key, download and install PDFCreator {0} here.";

        public string LicenseAgreement { get; protected set; } = "License Agreement";

        public string PrivacyPolicy { get; protected set; } = "Privacy Policy";
    }
}
