using System.Threading.Tasks;
using taldario.PDFCreator.Setup.GUI.Workflow;
using taldario.PDFCreator.Setup.Shared;

namespace taldario.PDFCreator.Setup.GUI
{
    public interface IVerySilentInstaller
    {
        /// <summary>
        /// Installs without showing anything and returns why the setup ended.
        /// </summary>
        Task<ExitReason> Run(UserInput userInput);
    }
}
