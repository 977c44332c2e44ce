// Stand-in for taldario.LicenseValidator (the licence library): the licence server always refuses, so no licence is ever valid here.

using Optional;
using taldario.LicenseValidator.Data;
using taldario.LicenseValidator.Interface;
using taldario.LicenseValidator.Interface.Data;
using taldario.LicenseValidator.Interface.Tools;

namespace taldario.LicenseValidator
{
    /// <summary>
    ///     Reads the licence key saved in the registry (see LicenseStore) and activates keys at the licence server.
    ///     Saved activations are not signed here, so none is trusted: the saved key is checked again at every start.
    /// </summary>
    internal class LicenseChecker : ILicenseChecker
    {
        private readonly LicenseCheckerConfiguration _configuration;
        private readonly LicenseServer _licenseServer;

        public LicenseChecker(LicenseCheckerConfiguration configuration, LicenseServer licenseServer)
        {
            _configuration = configuration;
            _licenseServer = licenseServer;
        }

        public Option<Activation, LicenseError> GetSavedActivation()
        {
            var licenseKey = LicenseStore.ReadLicenseKey(_configuration);
            if (string.IsNullOrEmpty(licenseKey))
                return Option.None<Activation, LicenseError>(LicenseError.NoActivation);

            return _licenseServer.Activate(licenseKey, _configuration.Product);
        }

        public Option<string> GetSavedLicenseKey()
        {
            return LicenseStore.ReadLicenseKey(_configuration).SomeWhen(key => !string.IsNullOrEmpty(key));
        }

        public Option<Activation, LicenseError> ActivateWithKey(string licenseKey)
        {
            var activation = ActivateWithoutSaving(licenseKey);
            activation.MatchSome(SaveActivation);
            return activation;
        }

        /// <summary>No key gives NoActivation and a key of the wrong form InvalidLicenseKey, without asking the server.</summary>
        public Option<Activation, LicenseError> ActivateWithoutSaving(string licenseKey)
        {
            if (string.IsNullOrEmpty(licenseKey))
                return Option.None<Activation, LicenseError>(LicenseError.NoActivation);

            if (LicenseKeySyntax.Validate(licenseKey) != ValidationResult.Valid)
                return Option.None<Activation, LicenseError>(LicenseError.InvalidLicenseKey);

            return _licenseServer.Activate(licenseKey, _configuration.Product);
        }

        public void SaveActivation(Activation activation)
        {
            LicenseStore.WriteLicenseKey(_configuration, Activation.RemoveDashes(activation.Key));
        }
    }
}
