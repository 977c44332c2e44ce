/*
 * Gives MessageViewModel a parameterless constructor by supplying a translation updater that
 * assigns a new default translation.
 */
using taldario.PDFCreator.Setup.GUI.Interactions;

namespace taldario.PDFCreator.Setup.GUI.DesignTime
{
    public class DesignTimeMessageViewModel : MessageViewModel
    {
        public DesignTimeMessageViewModel() : base(new DesignTimeTranslationUpdater())
        {
        }
    }
}
