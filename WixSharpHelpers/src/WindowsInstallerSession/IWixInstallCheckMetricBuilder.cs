/*
 * Declares building an InstallCheckMetric from a session, edition properties and campaign; exit
 * status and reason default to UnknownError.
 */
using taldario.PDFCreator.Setup.Shared;

namespace WixSharpHelpers.WindowsInstallerSession
{
   public interface IWixInstallCheckMetricBuilder
    {
        InstallCheckMetric Build(ISessionWrapper sessionWrapper, IEditionProperties editionProperties, string campaign, ExitStatus exitStatus = ExitStatus.UnknownError, ExitReason exitReason = ExitReason.UnknownError);
    }
}
