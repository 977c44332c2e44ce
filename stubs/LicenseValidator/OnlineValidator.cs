// Stand-in for taldario.LicenseValidator (the licence library): the licence server always refuses, so no licence is ever valid here.

using taldario.LicenseValidator.Interface.ContinuousValidation;

namespace taldario.LicenseValidator
{
    internal class OnlineValidator : IOnlineValidator
    {
    }
}
