/*
 * Derives from SetupStatusProvider without adding or changing any member.
 */
namespace taldario.PDFCreator.Setup.GUI.DesignTime
{
    internal class DesignTimeSetupStatusProvider : SetupStatusProvider
    {
    }
}
