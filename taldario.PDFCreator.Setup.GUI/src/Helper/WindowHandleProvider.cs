using System.Windows;
using taldario.Banners.Helper;

namespace taldario.PDFCreator.Setup.GUI.Helper
{
    /// <summary>
    /// Keeps the wizard window, so that it can be shown again after an overlay banner has hidden it.
    /// </summary>
    public class WindowHandleProvider : IWindowHandleProvider
    {
        public Window MainWindow { get; set; }

        public void UnHideMainWindow()
        {
            MainWindow?.Dispatcher.Invoke(() =>
            {
                MainWindow.Show();
                if (MainWindow.WindowState == WindowState.Minimized)
                    MainWindow.WindowState = WindowState.Normal;
                MainWindow.Activate();
            });
        }
    }
}
