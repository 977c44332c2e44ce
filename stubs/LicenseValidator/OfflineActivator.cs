// Stand-in for taldario.LicenseValidator (the licence library): the licence server always refuses, so no licence is ever valid here.

using System;
using System.Text;
using Optional;
using taldario.LicenseValidator.Data;
using taldario.LicenseValidator.Interface;
using taldario.LicenseValidator.Interface.Data;

namespace taldario.LicenseValidator
{
    internal class OfflineActivator : IOfflineActivator
    {
        private readonly LicenseCheckerConfiguration _configuration;

        public OfflineActivator(LicenseCheckerConfiguration configuration)
        {
            _configuration = configuration;
        }

        /// <summary>Product, key and machine, for the vendor's website to activate.</summary>
        public string BuildOfflineActivationString(string licenseKey)
        {
            var request = _configuration.Product.Name + "|" + Activation.RemoveDashes(licenseKey) + "|" + Environment.MachineName;
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(request));
        }

        /// <summary>
        /// An answer would carry the licence server's signature; the server never grants one here, so every answer is refused.
        /// </summary>
        public Option<Activation, LicenseError> ValidateOfflineActivationString(string licenseServerAnswer)
        {
            return Option.None<Activation, LicenseError>(LicenseError.ActivationRefused);
        }

        public void SaveActivation(Activation activation)
        {
            LicenseStore.WriteLicenseKey(_configuration, Activation.RemoveDashes(activation.Key));
        }
    }
}
