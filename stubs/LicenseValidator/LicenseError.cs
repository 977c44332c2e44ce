// Stand-in for taldario.LicenseValidator (the licence library): the licence server always refuses, so no licence is ever valid here.

namespace taldario.LicenseValidator.Interface.Data
{
    public enum LicenseError
    {
        NoActivation,
        ActivationRefused,
        InvalidLicenseKey
    }
}
