// Stand-in for taldario.LicenseValidator (the licence library): the licence server always refuses, so no licence is ever valid here.

using Optional;
using taldario.LicenseValidator.Interface.Data;

namespace taldario.LicenseValidator
{
    /// <summary>The licence server: it refuses every key for every product.</summary>
    internal class LicenseServer
    {
        public Option<Activation, LicenseError> Activate(string licenseKey, Product product)
        {
            return Option.None<Activation, LicenseError>(LicenseError.ActivationRefused);
        }
    }
}
