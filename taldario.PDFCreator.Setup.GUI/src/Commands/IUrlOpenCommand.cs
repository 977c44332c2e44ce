using System.Windows.Input;

namespace taldario.PDFCreator.Setup.GUI.Commands
{
    /// <summary>
    /// Opens the address given as the command's parameter.
    /// </summary>
    public interface IUrlOpenCommand : ICommand
    {
    }
}
