/*
 * Code-behind for the offline activation screen: the view model comes in through the constructor,
 * and the activation text box selects its whole content when it loads, gains keyboard focus or is
 * double-clicked, so the string can be copied or replaced at once.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using taldario.PDFCreator.Setup.GUI.ViewModels;

namespace taldario.PDFCreator.Setup.GUI.Views
{
    /// <summary>
    ///     Interaction logic for OfflineActivationView.xaml
    /// </summary>
    public partial class OfflineActivationView : UserControl
    {
        public OfflineActivationView(OfflineActivationViewModel viewModel)
        {
            DataContext = viewModel;
            InitializeComponent();
        }

        private void SelectAll(object sender, RoutedEventArgs e)
        {
            var rawActivationTextBox = (TextBox) sender;
            // Deferred through the dispatcher so the selection is made after the current mouse or
            // focus handling, which would otherwise reset it to a caret.
            rawActivationTextBox.Dispatcher.BeginInvoke(() => { rawActivationTextBox.SelectAll(); });
        }

        private void ActivationStringTextBox_OnLoaded(object sender, RoutedEventArgs e)
        {
            FocusManager.SetFocusedElement(this, ActivationStringTextBox);
            Keyboard.Focus(ActivationStringTextBox);
            // Called directly here, since no mouse handling follows a load.
            ActivationStringTextBox.SelectAll();
        }
    }
}
