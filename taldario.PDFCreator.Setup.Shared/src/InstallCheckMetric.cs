using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using taldario.PDFCreator.Setup.Shared.Helper;
using System;
using System.Collections.Generic;

namespace taldario.PDFCreator.Setup.Shared
{
    /// <summary>
    /// What the setup reports to the metric service about one run: how it ended, what was chosen, and the machine it ran on.
    /// </summary>
    public class InstallCheckMetric
    {
        public List<string> AdditionalComponents { get; set; } = new List<string>();
        public bool AdvancedSettingsOpened { get; set; }
        public string Campaign { get; set; }
        public bool DeferredLicenseCheck { get; set; }
        public int Duration { get; set; }
        public ExitReason ExitReason { get; set; }
        public ExitStatus ExitStatus { get; set; }
        public WorkflowStep ExitWorkflowStep { get; set; }
        public bool IsUpdate { get; set; }
        public string LanguageIso2LetterCode { get; set; }
        public Version PdfArchitectInstalledVersion { get; set; }
        public bool PdfArchitectLatestAlreadyInstalled { get; set; }
        public PdfArchitectSecondChance PdfArchitectSecondChance { get; set; }
        public bool PdfArchitectUnselected { get; set; }
        public string Product { get; set; }
        public SetupMode SetupMode { get; set; }
        public SetupType SetupType { get; set; }
        public Version Version { get; set; }
        public bool RequestedQuote { get; set; }
        public bool RequestedMoreInfo { get; set; }
        public bool RequestedPurchase { get; set; }
        public bool RequestedTrial { get; set; }
        public bool DownloadRequiredEdition { get; set; }
        public bool InstallRequiredEdition { get; set; }

        public string InstallId { get; set; }
        public string OperatingSystem { get; set; }
        public string Architecture { get; set; }
        public bool IsDomainMember { get; set; }
        public bool IsTerminalServer { get; set; }
        public BlockedReason BlockedReason { get; set; }

        /// <summary>
        /// The metric as the metric service takes it (and as the log shows it): JSON with enums and versions as text.
        /// </summary>
        public string ToJson()
        {
            return JsonConvert.SerializeObject(this, new StringEnumConverter(), new VersionConverter());
        }
    }
}
