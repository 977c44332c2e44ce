using System.Windows;
using System.Windows.Controls;
using taldario.PDFCreator.UI.Interactions;

namespace taldario.PDFCreator.UI.Presentation.Windows.LicenseInvalid
{
    /// <summary>Shows a <see cref="LicenseInvalidInteraction" /> (its data context).</summary>
    public class LicenseInvalidView : UserControl
    {
        public LicenseInvalidView()
        {
            var message = new TextBlock { Margin = new Thickness(24), MaxWidth = 480, TextWrapping = TextWrapping.Wrap };
            message.SetBinding(TextBlock.TextProperty, nameof(LicenseInvalidInteraction.Message));
            Content = message;
        }
    }
}
