/*
 * Maps the setup's exit status to success: only AbortedByUser and Failed count as failure.
 */
using taldario.PDFCreator.Setup.Shared;

namespace taldario.PDFCreator.Setup.GUI
{
    public static class SetupStatusShowErrorViewExtension
    {
        public static bool InstalledSuccessfully(this SetupStatus setupStatus)
        {
            switch (setupStatus.ExitStatus)
            {
                case ExitStatus.AbortedByUser:
                case ExitStatus.Failed:

                    return false;

                case ExitStatus.Success:
                // Any other value, including ones not listed here, returns true.
                default:
                    return true;
            }
        }
    }
}
