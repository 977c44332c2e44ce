/*
 * Code-behind for the start page: when the page loads it tells its view model, and when the
 * licence key box loads it receives focus. Clicking into that box selects the whole key, so a
 * pasted key replaces it.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using taldario.PDFCreator.Setup.GUI.ViewModels;

namespace taldario.PDFCreator.Setup.GUI.Views
{
    /// <summary>
    /// Interaction logic for StartView.xaml
    /// </summary>
    public partial class StartView : UserControl
    {
        public StartView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Runs on mouse presses in the box, so a click selects the whole key.
        /// </summary>
        private void LicenseKeyBox_OnGotMouseCapture(object sender, RoutedEventArgs e)
        {
            LicenseKeyBox.SelectAll();
        }

        /// <summary>
        /// DataContext must implement IStartViewModel; a null or other context makes this cast
        /// throw.
        /// </summary>
        private void StartView_OnLoaded(object sender, System.Windows.RoutedEventArgs e)
        {
            ((IStartViewModel)DataContext).StartView_OnLoaded();
        }

        private void LicenseKeyBox_OnLoaded(object sender, RoutedEventArgs e)
        {
            FocusManager.SetFocusedElement(this, LicenseKeyBox);
            Keyboard.Focus(LicenseKeyBox);
        }
    }
}
