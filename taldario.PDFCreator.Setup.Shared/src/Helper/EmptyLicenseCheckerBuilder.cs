using System;
using taldario.LicenseValidator.Interface;

namespace taldario.PDFCreator.Setup.Shared.Helper
{
    /// <summary>
    /// Stands for an edition without a licence (the free edition): the setup skips its licence steps when it gets this builder.
    /// </summary>
    public class EmptyLicenseCheckerBuilder : ILicenseCheckerBuilder
    {
        public ILicenseChecker GetLicenseChecker(ProxySettings proxySettings, string internalLicenseServerUrl)
        {
            throw new InvalidOperationException("This edition has no licence to check.");
        }

        public IOfflineActivator GetOfflineActivator()
        {
            throw new InvalidOperationException("This edition has no licence to activate.");
        }
    }
}
