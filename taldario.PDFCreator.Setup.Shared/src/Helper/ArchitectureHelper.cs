using taldario.PDFCreator.Setup.Shared.Interfaces;
using System;

namespace taldario.PDFCreator.Setup.Shared.Helper
{
    public class ArchitectureHelper : IArchitectureHelper
    {
        public string GetArchitecture()
        {
            return Environment.Is64BitOperatingSystem ? "x64" : "x86";
        }
    }
}
