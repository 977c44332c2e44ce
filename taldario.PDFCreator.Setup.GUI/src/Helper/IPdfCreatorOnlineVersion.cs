using System.Collections.Generic;

namespace taldario.PDFCreator.Setup.GUI.Helper
{
    public interface IPdfCreatorOnlineVersion
    {
        System.Version Version { get; }

        string DownloadUrl { get; }

        string FileHash { get; }

        List<ReleaseInfo> ReleaseInfos { get; }
    }
}
