using taldario.PDFCreator.Setup.Shared.Interfaces;
using System;

namespace taldario.PDFCreator.Setup.Shared.Helper
{
    public class MachineInfoHelper : IMachineInfoHelper
    {
        public string GetOperatingSystem()
        {
            return Environment.OSVersion.VersionString;
        }
    }
}
