using System.Windows.Controls;

namespace taldario.PDFCreator.UI.Presentation.UserControls.Settings.License
{
    public class LicenseUpdateControl : UserControl
    {
    }
}
