/*
 * Lets designers create a DefaultInstallPathProvider without arguments, using free-edition
 * properties built from null customizations.
 */
using taldario.PDFCreator.Setup.Shared;

namespace taldario.PDFCreator.Setup.GUI.DesignTime
{
    public class DesignTimeDefaultInstallPathProvider : DefaultInstallPathProvider
    {
        public DesignTimeDefaultInstallPathProvider() : base(new FreeEditionProperties(null))
        {
        }
    }
}
