// Stand-in for taldario.LicenseValidator (the licence library): the licence server always refuses, so no licence is ever valid here.
// No activation is ever granted here, so nothing reads one yet.

namespace taldario.LicenseValidator.Interface.Data
{
    public class Activation
    {
    }
}
