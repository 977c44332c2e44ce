/*
 * Mutable set of all choices the wizard and silent install read and write. Defaults are English,
 * every optional component selected, a desktop shortcut, and empty strings rather than null for
 * text fields.
 */
using taldario.PDFCreator.Setup.Shared;
using taldario.PDFCreator.Setup.Shared.Helper;

namespace taldario.PDFCreator.Setup.GUI.Workflow
{
    public class UserInput
    {
        public string LanguageIso2LetterCode { get; set; } = "en";
        /// <summary>
        /// An empty key combined with DeferLicenseCheck passes the silent license step without any
        /// registry writes.
        /// </summary>
        public string LicenseKey { get; set; } = "";

        public bool DeferLicenseCheck { get; set; }

        public bool DeferLicensingServiceStart { get; set; }

        public bool OfflineActivationIsEnabled { get; set; }

        public bool UsesOfflineActivation { get; set; }

        public bool DesktopShortcutIsSelected { get; set; } = true;

        public PdfArchitectSecondChance PdfArchitectSecondChanceSelection { get; set; }

        /// <summary>
        /// Starts true; ApplyRestrictions clears it when the edition does not offer the component.
        /// </summary>
        public bool PdfArchitectIsSelected { get; set; } = true;

        public bool HotFolderIsSelected { get; set; } = true;

        public bool Images2PdfIsSelected { get; set; } = true;

        public bool UserOpenedAdvancedSettings { get; set; }

        /// <summary>
        /// Empty by default; GenerateDefaultUserInput fills it from the default path provider.
        /// </summary>
        public string InstallDirectory { get; set; } = "";

        public bool DisableContextMenu { get; set; }

        public bool DisableStartMenu { get; set; }

        public ProxySettings ProxySettings { get; set; } = new ProxySettings();

        /// <summary>
        /// Left empty or whitespace, the silent install skips the service logon check.
        /// </summary>
        public string ServiceUsername { get; set; } = "";

        public string ServicePassword { get; set; } = "";

        public string InternalLicenseServerUrl { get; set; } = "";

        public SetupMode SetupMode { get; set; }

        public bool BackToStart { get; set; }

        public bool RequestedQuote { get; set; }

        public bool RequestedMoreInfo { get; set; }

        public bool RequestedPurchase { get; set; }

        public bool RequestedTrial { get; set; }

        public bool DownloadRequiredEdition { get; set; }

        public bool InstallRequiredEdition { get; set; }
    }
}
