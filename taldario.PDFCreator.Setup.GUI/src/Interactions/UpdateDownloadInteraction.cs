using System.Collections.Generic;
using taldario.Obsidian.Interaction;
using taldario.PDFCreator.Setup.GUI.Helper;

namespace taldario.PDFCreator.Setup.GUI.Interactions
{
    /// <summary>
    /// Offers the download of a newer setup; on success TempSetupPath holds the downloaded setup.
    /// </summary>
    public class UpdateDownloadInteraction : IInteraction
    {
        public string Url { get; set; }

        public string Md5Hash { get; set; }

        public string OnlineVersion { get; set; }

        public List<ReleaseInfo> ReleaseInfos { get; set; } = new List<ReleaseInfo>();

        public bool ShowExtendedUpdateHint { get; set; }

        public bool Success { get; set; }

        public string TempSetupPath { get; set; }
    }
}
