/*
 * Builds an InstallCheckMetric describing an MSI setup run from the installer session. Build takes
 * a snapshot of session properties, starts from the base class metric, fills setup-specific fields
 * from the snapshot and the caller's campaign and exit codes, applies the base class
 * blocked-environment step for the edition and logs the result. Parsing helpers substitute
 * defaults for unreadable values, and any exception is logged rather than thrown, so Build returns
 * instead of failing.
 */
using taldario.PDFCreator.Setup.Shared;
using taldario.PDFCreator.Setup.Shared.Helper;
using taldario.PDFCreator.Setup.Shared.Interfaces;
using taldario.PDFCreator.Setup.Shared.Utilities.WindowsApi;
using ProjectConstants;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace WixSharpHelpers.WindowsInstallerSession
{
    public class WixInstallCheckMetricBuilder : InstallCheckMetricBuilderBase, IWixInstallCheckMetricBuilder
    {
        /// <summary>
        /// Wires concrete helpers; it creates separate TerminalServerDetection and DomainDetector
        /// instances for the base class and for the BlockedInEnvironmentHelper rather than sharing
        /// one of each.
        /// </summary>
        public WixInstallCheckMetricBuilder()
            : this(new MachineInfoHelper(), new DomainDetector(),
                new TerminalServerDetection(new Kernel32Wrapper()),
                new ArchitectureHelper(), new InstallIdGenerator(), new BlockedInEnvironmentHelper(new TerminalServerDetection(new Kernel32Wrapper()), new DomainDetector()))
        { }

        /// <summary>
        /// Every helper is passed unchanged to InstallCheckMetricBuilderBase, so callers can supply
        /// their own implementations.
        /// </summary>
        public WixInstallCheckMetricBuilder(IMachineInfoHelper machineInfoHelper, IDomainDetector domainDetector,
            ITerminalServerDetection terminalServerDetection,
            IArchitectureHelper architectureHelper,
            IInstallIdGenerator installIdGenerator,
            IBlockedInEnvironmentHelper blockedInEnvironmentHelper
          
            )
            : base(machineInfoHelper, domainDetector,
                  terminalServerDetection,
                  architectureHelper, installIdGenerator,blockedInEnvironmentHelper)
        { }

        public InstallCheckMetric Build(ISessionWrapper sessionWrapper, IEditionProperties editionProperties, string campaign, ExitStatus exitStatus = ExitStatus.UnknownError, ExitReason exitReason = ExitReason.UnknownError)
        {
            Logger.Debug("Build InstallCheckMetric from WixSharp Session");

            // Starts with an empty metric so one is returned if the snapshot throws; once
            // BuildInstallCheckMetricBase replaces it, a later exception returns that partly
            // filled metric instead.
            var installCheckMetric = new InstallCheckMetric();
            try
            {
                // Taken first because every field below reads from it; its constructor queries the
                // session, so a session error here skips all filling.
                var sessionPropertiesWrapper = new SessionPropertiesWrapper(sessionWrapper);

                installCheckMetric = BuildInstallCheckMetricBase();

                installCheckMetric.AdditionalComponents = GetTrackedComponents(sessionPropertiesWrapper);
                // Fields this MSI path does not observe get fixed values: AdvancedSettingsOpened
                // and PdfArchitectUnselected false, ExitWorkflowStep Unknown,
                // PdfArchitectSecondChance NotApplicable.
                installCheckMetric.AdvancedSettingsOpened = false;
                installCheckMetric.Campaign = campaign;
                installCheckMetric.DeferredLicenseCheck = sessionPropertiesWrapper.DeferLicenseCheck;
                installCheckMetric.Duration = CalculateDuration(sessionPropertiesWrapper);
                installCheckMetric.ExitReason = exitReason;
                installCheckMetric.ExitStatus = exitStatus;
                installCheckMetric.ExitWorkflowStep = WorkflowStep.Unknown;
                installCheckMetric.IsUpdate = sessionPropertiesWrapper.Update;
                installCheckMetric.LanguageIso2LetterCode = sessionPropertiesWrapper.LanguageIso2LetterCode;
                installCheckMetric.PdfArchitectInstalledVersion = GetPdfArchitectInstalledVersion(sessionPropertiesWrapper);
                installCheckMetric.PdfArchitectLatestAlreadyInstalled = installCheckMetric.PdfArchitectInstalledVersion.Major >= PdfArchitectHelper.LatestMajorVersion;
                installCheckMetric.PdfArchitectSecondChance = PdfArchitectSecondChance.NotApplicable;
                installCheckMetric.PdfArchitectUnselected = false;
                installCheckMetric.Product = GetProductString(sessionPropertiesWrapper);
                installCheckMetric.SetupMode = GetSetupMode(sessionPropertiesWrapper);
                installCheckMetric.SetupType = SetupType.MsiPackage;
                installCheckMetric.Version = new CurrentVersionHelperMsi(sessionWrapper).GetApplicationVersion();

                // Runs after the other fields are filled and before logging, so the log shows the
                // metric as the blocked-environment step leaves it.
                ConsiderBlockedEnvironmentConditions(editionProperties.PDFCreatorEdition, installCheckMetric);
                LogInstallCheckMetric(installCheckMetric);

            }
            catch (Exception ex)
            {
                // Failures are logged and swallowed; the caller gets the metric in whatever state
                // it had reached.
                Logger.Error("Exception while creating metric", ex);
            }

            return installCheckMetric;
        }

        /// <summary>
        /// Reports only three features, in fixed order PdfArchitect, HotFolder, Images2PDF, each
        /// added when its Name is an exact entry in Components; other features are left out, so
        /// Components of HotFolder and X gives just HotFolder.
        /// </summary>
        private List<string> GetTrackedComponents(SessionPropertiesWrapper sessionPropertiesWrapper)
        {
            var additionalComponents = new List<string>();

            if (sessionPropertiesWrapper.Components.Contains(FeatureConstants.PdfArchitect.Name))
                additionalComponents.Add(FeatureConstants.PdfArchitect.Name);
        

        if (sessionPropertiesWrapper.Components.Contains(FeatureConstants.HotFolder.Name))
                additionalComponents.Add(FeatureConstants.HotFolder.Name);

        if (sessionPropertiesWrapper.Components.Contains(FeatureConstants.Images2PDF.Name))
                additionalComponents.Add(FeatureConstants.Images2PDF.Name);

            return additionalComponents;
        }

        /// <summary>
        /// Seconds since SetupStartTime, which must match yyyy-MM-dd HH:mm:ss in invariant culture;
        /// when parsing fails the start stays at now, so the result is 0 or 1.
        /// </summary>
        private int CalculateDuration(SessionPropertiesWrapper sessionPropertiesWrapper)
        {
            var startTime = DateTime.Now;
            try
            {
                startTime = DateTime.ParseExact(sessionPropertiesWrapper.SetupStartTime, "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
            }
            catch
            {
                //ignore
            }

            // Ceiling rounds any fraction up, so a start 90.2 seconds ago gives 91; a start time
            // later than now gives zero or a negative count.
            return Convert.ToInt32(Math.Ceiling((DateTime.Now - startTime).TotalSeconds));
        }

        private Version GetPdfArchitectInstalledVersion(SessionPropertiesWrapper sessionPropertiesWrapper)
        {
            if (!Version.TryParse(sessionPropertiesWrapper.InstalledArchitectVersion, out var pdfArchitectInstalledVersion))
            {
                pdfArchitectInstalledVersion = new Version(0, 0, 0, 0);
            }
            return pdfArchitectInstalledVersion;
        }

        /// <summary>
        /// An id that does not parse as int, null and empty included, reaches BaseGetProductString
        /// as 0.
        /// </summary>
        private string GetProductString(SessionPropertiesWrapper sessionPropertiesWrapper)
        {
            if (!int.TryParse(sessionPropertiesWrapper.PdfcreatorProductId, out var pdfCreatorProductId))
            {
                pdfCreatorProductId = 0;
            }
            return BaseGetProductString(pdfCreatorProductId);
        }

        /// <summary>
        /// Same newline split, trim and case-insensitive UiLoaded=true test as
        /// SessionPropertiesWrapper.IsUiLoaded: a match gives Normal, otherwise Silent; a null
        /// WixsharpRuntimeData throws here and Build's catch absorbs it.
        /// </summary>
        private SetupMode GetSetupMode(SessionPropertiesWrapper sessionPropertiesWrapper)
        {
            var uiLoaded = sessionPropertiesWrapper.WixsharpRuntimeData.Split('\n').Select(s => s.Trim()).Any(data => string.Equals(data, "UiLoaded=true", StringComparison.InvariantCultureIgnoreCase));

            return uiLoaded ? SetupMode.Normal : SetupMode.Silent;
        }
    }
}
