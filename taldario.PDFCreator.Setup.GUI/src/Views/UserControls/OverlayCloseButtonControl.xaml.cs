/*
 * Declares a user control with two dependency properties, a cancel command and a content element,
 * so both can be set or bound from XAML.
 */
using System.Windows;
using System.Windows.Controls;
using taldario.Obsidian;

namespace taldario.PDFCreator.Setup.GUI.Views.UserControls
{
    public partial class OverlayCloseButtonControl : UserControl
    {
        /// <summary>
        /// Registered under the same name as its property wrapper, which only forwards to GetValue
        /// and SetValue. The default is null until a command is supplied.
        /// </summary>
        public static readonly DependencyProperty CancelCommandProperty = DependencyProperty.Register(
            "CancelCommand",
            typeof(DelegateCommand),
            typeof(OverlayCloseButtonControl),
            new PropertyMetadata(default(DelegateCommand))
        );

        public DelegateCommand CancelCommand
        {
            get { return (DelegateCommand)GetValue(CancelCommandProperty); }
            set { SetValue(CancelCommandProperty, value); }
        }

        /// <summary>
        /// Holds any FrameworkElement to show within the control; null by default.
        /// </summary>
        public static readonly DependencyProperty ControlContentProperty = DependencyProperty.Register(
            "ControlContent",
            typeof(FrameworkElement),
            typeof(OverlayCloseButtonControl),
            new PropertyMetadata(default(FrameworkElement))
        );

        public FrameworkElement ControlContent
        {
            get { return (FrameworkElement)GetValue(ControlContentProperty); }
            set { SetValue(ControlContentProperty, value); }
        }

        public OverlayCloseButtonControl()
        {
            InitializeComponent();
        }
    }
}
