/*
 * Gives designers a MarkdownViewModel that takes no arguments, backed by a design-time translation
 * updater.
 */
using taldario.PDFCreator.Setup.GUI.ViewModels;

namespace taldario.PDFCreator.Setup.GUI.DesignTime
{
    internal class DesignMarkdownViewModel : MarkdownViewModel
    {
        public DesignMarkdownViewModel() : base(new DesignTimeTranslationUpdater())
        {
        }
    }
}
