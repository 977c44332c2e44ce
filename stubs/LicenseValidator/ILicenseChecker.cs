// Stand-in for taldario.LicenseValidator (the licence library): the licence server always refuses, so no licence is ever valid here.

using Optional;
using taldario.LicenseValidator.Interface.Data;

namespace taldario.LicenseValidator.Interface
{
    public interface ILicenseChecker
    {
        /// <summary>The activation of the saved licence key, or why there is none.</summary>
        Option<Activation, LicenseError> GetSavedActivation();
    }
}
