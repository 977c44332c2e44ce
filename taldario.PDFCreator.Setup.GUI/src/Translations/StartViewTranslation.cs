/*
 * Texts for the first setup screen. It has welcome, install and update summaries, advanced
 * settings such as the install directory, optional parts, proxy and COM registration, language
 * choice with hints for languages only in the app, a trial request by email, and links to the
 * license agreement and privacy policy. Templates that need a product name, a second product name
 * or a license server address are kept in properties. The matching Format or Get methods fill
 * them, each with a single string.Format call. The class builds on ActivationTranslation.
 */
using Translatable;
using taldario.PDFCreator.Setup.Shared.Translations;

namespace taldario.PDFCreator.Setup.GUI.Translations
{
    public class StartViewTranslation : ActivationTranslation
    {
        public string AdvancedSettings { get; protected set; } = "Advanced Settings";
        public string InstallDirectory { get; protected set; } = "Install Directory:";
        public string InstallHotFolder { get; protected set; } = "Install HotFolder";
        public string InstallImages2PDF { get; protected set; } = "Install Images2PDF";
        public string WindowsExplorerIntegration { get; protected set; } = "Windows Explorer integration";
        public string CreateDesktopIcon { get; protected set; } = "Create a desktop shortcut";
        public string ConfigureProxy { get; protected set; } = "Configure Proxy";
        public string RegisterComInterface { get; protected set; } = "Register COM Interface";
        /// <summary>
        /// Has a {0} placeholder, but no method in this class fills it, so a caller that wants the
        /// name inserted must format it itself. LanguageNotInSetup below is the same.
        /// </summary>
        public string IsRequired { get; protected set; } = "This requires '{0}' to be installed.";
        public string Language { get; protected set; } = "Language";
        public string InstallPdfCreatorInfo { get; protected set; } = "This will install PDFCreator on your computer. Do you want to continue?";
        public string OfflineLicenseCheck { get; protected set; } = "Offline license check";
        public string OfflineActivation { get; protected set; } = "Offline Activation";
        public string Shop { get; protected set; } = "Shop";
        public string PDFCreatorDescription2 { get; protected set; } = "Use it like a printer in Word, Excel, or any other Windows application.";
        public string PDFCreatorByTaldario { get; protected set; } = "PDFCreator is a product of the Telranix taldario GmbH.";

        public string NoAccessToPath { get; protected set; } =
            "The setup cannot write into the selected install directory. Please select another install directory.";

        public string LicenseActivationFailed { get; protected set; } =
            "The license check failed. Please check your license key.";

        public string LanguageNotInSetup { get; protected set; } =
            "{0} is only available in the application, not in the setup.";

        public string LicenseAgreement { get; protected set; } = "License Agreement";
        public string PrivacyPolicy { get; protected set; } = "Privacy Policy";

        [Context("ButtonText")]
        [TranslatorComment("Text for the button that starts the installation. Please use _i as accelerator key.")]
        public string Install { get; protected set; } = "_Install";

        public string Update { get; protected set; } = "Update";
        public string PDFCreatorDescription1 { get; protected set; } = "PDFCreator easily creates PDFs from any Windows program.";

        /// <summary>
        /// Server edition counterpart of PDFCreatorDescription1. This class holds both and does not
        /// choose between them.
        /// </summary>
        public string PDFCreatorDescription1Server { get; protected set; } = "PDFCreator Server runs as Windows Service and is a centralized high performance solution for creating PDFs from any Windows program.";
    
        public string NotSupportedOperatingSystem { get; protected set; } = "Unfortunately PDFCreator no longer supports this operating system. You may experience problems installing or using it.";

        /// <summary>
        /// "Xyz" gives "This will install Xyz on your computer.".
        /// </summary>
        public string FormatInstallInfo(string productName)
        {
            return string.Format(InstallInfo, productName);
        }

        /// <summary>
        /// Fills two slots, so "A" and "B" give "This will install A and B on your computer.".
        /// </summary>
        public string FormatInstallInfoWithPdfArchitect(string productName, string pdfArchitectName)
        {
            return string.Format(InstallInfoWithPdfArchitect, productName, pdfArchitectName);
        }

        /// <summary>
        /// A translated template may use only as many placeholders as its Format method passes
        /// arguments: {0} here, and {0} and {1} in the next one. A higher index makes string.Format
        /// throw FormatException.
        /// </summary>
        public string InstallInfo { get; protected set; } = "This will install {0} on your computer.";
        public string InstallInfoWithPdfArchitect { get; protected set; } = "This will install {0} and {1} on your computer.";

        /// <summary>
        /// Only {0} is replaced. The web address in the template stays plain text.
        /// </summary>
        public string FormatLanguageNotInSetupToolTip(string productName)
        {
            return string.Format(LanguageNotInSetupToolTip, productName);
        }

        public string LanguageNotInSetupToolTip { get; protected set; } = "{0} is translated by volunteers of our translator community. If you would like to help translating to your mother tongue, please visit https://translate.vendor.example";

        /// <summary>
        /// "Xyz" gives "Welcome to the Xyz setup".
        /// </summary>
        public string FormatWelcomeTo(string productName)
        {
            return string.Format(WelcomeTo, productName);
        }

        public string WelcomeTo { get; protected set; } = "Welcome to the {0} setup";

        /// <summary>
        /// "Xyz" gives "This will update Xyz. The currently installed version will be removed.".
        /// </summary>
        public string FormatUpdateInfo(string productName)
        {
            return string.Format(UpdateInfo, productName);
        }

        public string UpdateInfo { get; protected set; } = "This will update {0}. The currently installed version will be removed.";
        /// <summary>
        /// From here on the setters are private rather than protected, so derived classes cannot
        /// replace these trial request and cancel texts.
        /// </summary>
        public string OrText { get; private set; } = "or";
        public string TrialEmailLabel { get; private set; } = "Start your free 30-day trial!";
        public string EmailPlaceholder { get; private set; } = "Email address";
        public string RequestTrialButtonText { get; private set; } = "Request Trial";
        public string InvalidEmailErrorMessage { get; private set; } = "*Please provide a valid email address.";
        public string Cancel { get; private set; } = "Cancel";

        /// <summary>
        /// Works like the Format methods: the address replaces {0}, so "srv:8080" gives "Internal
        /// License Server: srv:8080".
        /// </summary>
        public string GetInternalLicenseServerUrlInfo(string url)
        {
            return string.Format(InternalLicenseServerUrlInfo, url);
        }

        public string InternalLicenseServerUrlInfo { get; protected set; } = "Internal License Server: {0}";
    }
}
