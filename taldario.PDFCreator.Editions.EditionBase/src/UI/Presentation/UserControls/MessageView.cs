using System.Windows.Controls;

namespace taldario.PDFCreator.UI.Presentation.UserControls
{
    public class MessageView : UserControl
    {
    }
}
