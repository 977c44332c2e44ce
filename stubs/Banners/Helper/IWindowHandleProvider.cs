// Stand-in for taldario.Banners (the ad banner library): the ad service is not rebuilt; a banner manager answers
// only from the banners it is given (the setup gives the banners it ships itself).
using System.Windows;

namespace taldario.Banners.Helper
{
    /// <summary>Knows the program's main window, which an overlay banner hides while it is shown.</summary>
    public interface IWindowHandleProvider
    {
        Window MainWindow { get; set; }

        void UnHideMainWindow();
    }
}
