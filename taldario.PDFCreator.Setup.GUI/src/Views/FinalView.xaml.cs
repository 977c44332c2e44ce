/*
 * Code-behind whose only logic focuses the start button, the last of the final page's buttons, as
 * soon as it loads.
 */
using taldario.PDFCreator.Setup.GUI.ViewModels;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace taldario.PDFCreator.Setup.GUI.Views
{
    /// <summary>
    /// Interaction logic for FinalView.xaml
    /// </summary>
    public partial class FinalView : UserControl
    {
        public FinalView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Leaves the other buttons untouched; only the start button receives focus here.
        /// </summary>
        private void StartButton_OnLoaded(object sender, RoutedEventArgs e)
        {
            FocusManager.SetFocusedElement(this, StartButton);
            Keyboard.Focus(StartButton);
        }
    }
}
