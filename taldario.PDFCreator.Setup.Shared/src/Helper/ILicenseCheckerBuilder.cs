using taldario.LicenseValidator.Interface;

namespace taldario.PDFCreator.Setup.Shared.Helper
{
    public interface ILicenseCheckerBuilder
    {
        ILicenseChecker GetLicenseChecker(ProxySettings proxySettings, string internalLicenseServerUrl);

        IOfflineActivator GetOfflineActivator();
    }
}
