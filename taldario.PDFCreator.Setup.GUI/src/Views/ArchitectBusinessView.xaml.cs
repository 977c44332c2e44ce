/*
 * Code-behind whose only logic, once the install button has loaded, puts both logical and keyboard
 * focus on it so it is ready for keyboard input.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace taldario.PDFCreator.Setup.GUI.Views
{
    /// <summary>
    /// Interaction logic for ArchitectBusinessView.xaml
    /// </summary>
    public partial class ArchitectBusinessView : UserControl
    {
        public ArchitectBusinessView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Loaded is used because a button that is not yet in the visual tree cannot take keyboard
        /// focus.
        /// </summary>
        private void InstallButton_OnLoaded(object sender, RoutedEventArgs e)
        {
            FocusManager.SetFocusedElement(this, InstallButton);
            Keyboard.Focus(InstallButton);
        }
    }
}
