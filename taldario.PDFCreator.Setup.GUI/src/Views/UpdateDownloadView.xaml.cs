/*
 * Hosts the update download screen and moves keyboard focus to its button once that button has
 * loaded.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using taldario.PDFCreator.Setup.GUI.Views.UserControls;

namespace taldario.PDFCreator.Setup.GUI.Views
{
    public partial class UpdateDownloadView : UserControl
    {
        public UpdateDownloadView(ViewModels.UpdateDownloadViewModel viewModel)
        {
            // Set before InitializeComponent so the XAML bindings resolve against the view model
            // as they are created.
            DataContext = viewModel;
            InitializeComponent();
        }

        private void DownloadButton_OnLoaded(object sender, RoutedEventArgs e)
        {
            FocusManager.SetFocusedElement(this, ButtonControl);
            Keyboard.Focus(ButtonControl);
        }
    }
}
