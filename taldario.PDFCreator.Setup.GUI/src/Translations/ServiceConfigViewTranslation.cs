/*
 * Texts for the page where the user picks the account that runs a Windows service set up by the
 * installer. The abstract base holds the shared labels, the account requirements and the logon
 * error messages. Two derived classes supply the page title, the user label and the intro through
 * abstract properties: one for a licensing service on terminal servers and one for a server
 * edition service. Code typed against the base therefore shows the wording of whichever derived
 * class was created.
 */
using Translatable;

namespace taldario.PDFCreator.Setup.GUI.Translations
{
    public abstract class ServiceConfigViewTranslation : ITranslatable
    {
        [Context("ButtonText")]
        [TranslatorComment("Text for the button that completes the service configuration. Please use _n as accelerator key.")]
        public string Next { get; protected set; } = "_Next";

        public string MakeSureRightToService { get; protected set; } = "Please make sure that this account has the right to log on as a service.";
        public string SetPasswordLabel { get; protected set; } = "Enter the password for the user configured above";
        public string UseLocalSystemCheckboxText { get; protected set; } = "Run the service as local system";
        public string LogonFailedMessage { get; protected set; } = "Incorrect username or password";
        public string NoServiceUserErrorMessage { get; protected set; } = "The user doesn't have the permission to run services";
        /// <summary>
        /// Private, so its only use is through UnknownError.
        /// </summary>
        private string UnknownErrorUnformatted { get; set; } = "The setup was unable to logon this user as a service with error code {0}";

        /// <summary>
        /// Prints the logon error number as it is, with no lookup of a message, so 42 gives "...
        /// with error code 42". A translated template that uses {1} or higher throws
        /// FormatException.
        /// </summary>
        public string UnknownError(int error)
        {
            return string.Format(UnknownErrorUnformatted, error);
        }

        /// <summary>
        /// Unlike its neighbours this setter is public, so any holder of the object can replace the
        /// text.
        /// </summary>
        public string PleaseSelectUser { get; set; } = "Please select a user to run the service";
        public string UserRequirementsLabel { get; protected set; } = "The user running the service must meet to the following requirements:";
        public string ContactLicenseServer { get; protected set; } = "Permission to contact 'license.vendor.example'";
        public string WriteToHKLM { get; protected set; } = "Write permission to 'HKLM\\SOFTWARE\\taldario'";
        public string WriteAccessToTemp { get; protected set; } = "Write permission to '%windir%\\Temp'";
        public string WriteAccessToOutput { get; protected set; } = "Write permission to any output folder or possible share";
        /// <summary>
        /// Each derived class must override these three and give its own defaults, which is why the
        /// base class is abstract.
        /// </summary>
        public abstract string ServiceConfigPage { get; protected set; }
        public abstract string SelectUserLabel { get; protected set; }
        public abstract string ServiceConfigIntro { get; protected set; }
    }

    /// <summary>
    /// Wording for the licensing service, which renews the activation for all users of a terminal
    /// server.
    /// </summary>
    public class ServiceConfigViewTranslationTerminalServer : ServiceConfigViewTranslation
    {
        public override string ServiceConfigPage { get; protected set; } = "License service configuration";
        public override string SelectUserLabel { get; protected set; } = "Select the user for running the PDFCreator licensing service";
        public override string ServiceConfigIntro { get; protected set; } = "The PDFCreator licensing service is required to regularly update and renew the activation for all users.";
    }

    /// <summary>
    /// Wording for the service that runs the server edition and renews its activation.
    /// </summary>
    public class ServiceConfigViewTranslationServer : ServiceConfigViewTranslation
    {
        public override string ServiceConfigPage { get; protected set; } = "PDFCreator Server service configuration";
        public override string SelectUserLabel { get; protected set; } = "Select the user for running the PDFCreator Server service";
        public override string ServiceConfigIntro { get; protected set; } = "The service is required to run PDFCreator Server and renew the activation.";
    }
}
