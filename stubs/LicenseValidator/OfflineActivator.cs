// Stand-in for taldario.LicenseValidator (the licence library): the licence server always refuses, so no licence is ever valid here.

using taldario.LicenseValidator.Interface;

namespace taldario.LicenseValidator
{
    internal class OfflineActivator : IOfflineActivator
    {
    }
}
