using System.Collections.Generic;
using System.Threading.Tasks;

namespace taldario.PDFCreator.Setup.GUI.Installer
{
    public interface IPrinterInstaller
    {
        Task<bool> InstallOrUpdatePrinterIfRequired(string installDir, IEnumerable<string> missingPrinters);
    }
}
