/*
 * Code-behind that does nothing besides loading its XAML and, when the install button loads,
 * giving that button logical focus within this view plus keyboard focus.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace taldario.PDFCreator.Setup.GUI.Views
{
    /// <summary>
    ///     Interaction logic for ArchitectSecondChanceView.xaml
    /// </summary>
    public partial class ArchitectSecondChanceView : UserControl
    {
        public ArchitectSecondChanceView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// SetFocusedElement records the focused element for this view, while Keyboard.Focus moves
        /// the real input focus; both are set.
        /// </summary>
        private void InstallButton_OnLoaded(object sender, RoutedEventArgs e)
        {
            FocusManager.SetFocusedElement(this, InstallButton);
            Keyboard.Focus(InstallButton);
        }
    }
}
