/*
 * Immutable description of an available online version: its version number, download address, file
 * hash and release notes. A null release list is replaced by an empty one, so ReleaseInfos is
 * never null.
 */
using System.Collections.Generic;

namespace taldario.PDFCreator.Setup.GUI.Helper
{
    public class PdfCreatorOnlineVersion : IPdfCreatorOnlineVersion
    {
        public PdfCreatorOnlineVersion(System.Version version, string downloadUrl, string fileHash, List<ReleaseInfo> versionInfos)
        {
            Version = version;
            DownloadUrl = downloadUrl;
            FileHash = fileHash;
            ReleaseInfos = versionInfos ?? new List<ReleaseInfo>();
        }

        public System.Version Version { get; }
        public string DownloadUrl { get; }
        public string FileHash { get; }
        public List<ReleaseInfo> ReleaseInfos { get; }
    }
}
