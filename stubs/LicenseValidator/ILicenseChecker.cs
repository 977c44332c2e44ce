// Stand-in for taldario.LicenseValidator (the licence library): the licence server always refuses, so no licence is ever valid here.

using Optional;
using taldario.LicenseValidator.Interface.Data;

namespace taldario.LicenseValidator.Interface
{
    public interface ILicenseChecker
    {
        /// <summary>The activation of the saved licence key, or why there is none.</summary>
        Option<Activation, LicenseError> GetSavedActivation();

        /// <summary>The saved licence key (without dashes), if any.</summary>
        Option<string> GetSavedLicenseKey();

        /// <summary>Activates the key at the licence server and saves the activation when it is granted.</summary>
        Option<Activation, LicenseError> ActivateWithKey(string licenseKey);

        /// <summary>Activates the key at the licence server; nothing is saved.</summary>
        Option<Activation, LicenseError> ActivateWithoutSaving(string licenseKey);

        void SaveActivation(Activation activation);
    }
}
