namespace taldario.PDFCreator.Setup.Shared.Helper
{
    /// <summary>
    /// The outcome of a licence check as the setup shows it: valid or not, the text for the user, an optional link
    /// (e.g. to buy a licence), and for an activated key the key and the campaign it was sold under.
    /// </summary>
    public class LicenseStatus
    {
        public LicenseStatus(bool licenseIsValid, string statusString, ActivationMethod activationMethod = ActivationMethod.Online,
            HyperLink hyperLink = null, string licenseKey = null, string campaign = "")
        {
            LicenseIsValid = licenseIsValid;
            StatusString = statusString;
            ActivationMethod = activationMethod;
            HyperLink = hyperLink;
            LicenseKey = licenseKey;
            Campaign = campaign;
        }

        public bool LicenseIsValid { get; }

        public string StatusString { get; }

        public ActivationMethod ActivationMethod { get; }

        public HyperLink HyperLink { get; }

        /// <summary>The key this status was found for, or null when the check did not get as far as a key.</summary>
        public string LicenseKey { get; }

        public string Campaign { get; }
    }
}
