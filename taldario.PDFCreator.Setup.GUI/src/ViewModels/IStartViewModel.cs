using System.Threading.Tasks;

namespace taldario.PDFCreator.Setup.GUI.ViewModels
{
    public interface IStartViewModel
    {
        /// <summary>
        /// Called once the start page is shown.
        /// </summary>
        Task StartView_OnLoaded();
    }
}
