// Stand-in for taldario.LicenseValidator (the licence library): the licence server always refuses, so no licence is ever valid here.

using taldario.LicenseValidator.Data;

namespace taldario.LicenseValidator.Bootstrapping
{
    public static class InstallationPathProviders
    {
        public static InstallationPathProvider PDFCreatorProvider { get; } = new InstallationPathProvider(@"SOFTWARE\taldario\PDFCreator");
    }
}
