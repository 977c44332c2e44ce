using System.Windows.Controls;

namespace taldario.PDFCreator.UI.Presentation.UserControls.Misc
{
    public class LicenseExpirationReminderControl : UserControl
    {
    }
}
