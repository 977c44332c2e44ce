// Stand-in for taldario.LicenseValidator (the licence library): the licence server always refuses, so no licence is ever valid here.

using Optional;
using taldario.LicenseValidator.Interface.Data;

namespace taldario.LicenseValidator.Interface
{
    /// <summary>
    /// Activation without a connection: the user takes the offline activation string to the vendor's website and
    /// brings back the licence server's answer.
    /// </summary>
    public interface IOfflineActivator
    {
        string BuildOfflineActivationString(string licenseKey);

        Option<Activation, LicenseError> ValidateOfflineActivationString(string licenseServerAnswer);

        void SaveActivation(Activation activation);
    }
}
