using taldario.PDFCreator.Setup.Shared.Interfaces;
using System;

namespace taldario.PDFCreator.Setup.Shared.Helper
{
    /// <summary>
    /// Gives each install run its own id, under which the metric service counts it.
    /// </summary>
    public class InstallIdGenerator : IInstallIdGenerator
    {
        public string GenerateInstallId()
        {
            return Guid.NewGuid().ToString("D");
        }
    }
}
