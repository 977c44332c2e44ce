/*
 * Collects the outcome of a GUI setup run into an InstallCheckMetric. The base class supplies the
 * machine-level fields. Build then adds user choices, status, timing, versions and product, passes
 * the metric to the blocked-environment step and logs it. Build never throws: errors are logged
 * and the metric is returned as far as it was filled.
 */
using taldario.PDFCreator.Setup.GUI.Workflow;
using taldario.PDFCreator.Setup.Shared;
using taldario.PDFCreator.Setup.Shared.Helper;
using taldario.PDFCreator.Setup.Shared.Interfaces;
using System;
using System.Collections.Generic;
using ProjectConstants;

namespace taldario.PDFCreator.Setup.GUI
{
    public interface IGuiInstallCheckMetricBuilder
    {
        InstallCheckMetric Build(UserInput userInput, SetupStatus setupStatus, DateTime startTime, Version alreadyInstalledPdfArchitectVersion, IEditionProperties editionProperties, string campaign);
    }

    public class GuiInstallCheckMetricBuilder : InstallCheckMetricBuilderBase, IGuiInstallCheckMetricBuilder
    {
        private readonly ICurrentVersionHelper _currentVersionHelper;

        public GuiInstallCheckMetricBuilder(IMachineInfoHelper machineInfoHelper, IDomainDetector domainDetector, ITerminalServerDetection terminalServerDetection,
            IArchitectureHelper architectureHelper, IInstallIdGenerator installIdGenerator, ICurrentVersionHelper currentVersionHelper, IBlockedInEnvironmentHelper blockedInEnvironmentHelper)
            : base(machineInfoHelper, domainDetector, terminalServerDetection, architectureHelper, installIdGenerator, blockedInEnvironmentHelper)
        {
            _currentVersionHelper = currentVersionHelper;
        }

        public InstallCheckMetric Build(UserInput userInput, SetupStatus setupStatus, DateTime startTime, Version alreadyInstalledPdfArchitectVersion, IEditionProperties editionProperties, string campaign)
        {
            // Starts as an empty metric, so the catch still has something to return if
            // BuildInstallCheckMetricBase throws.
            var installCheckMetric = new InstallCheckMetric();

            try
            {
                Logger.Debug("Build InstallCheckMetric from GUI Data");

                // Every assignment below goes onto this base metric. If one throws, the fields
                // before it stay set and the rest keep their defaults.
                installCheckMetric = BuildInstallCheckMetricBase();

                installCheckMetric.AdditionalComponents = GetSetupComponents(userInput);
                installCheckMetric.AdvancedSettingsOpened = userInput.UserOpenedAdvancedSettings;
                installCheckMetric.Campaign = campaign;
                installCheckMetric.DeferredLicenseCheck = userInput.DeferLicenseCheck;
                // Measured from startTime up to this call, so it covers everything that ran before
                // the install check is built.
                installCheckMetric.Duration = CalculateDuration(startTime);
                installCheckMetric.ExitReason = setupStatus.ExitReason;
                installCheckMetric.ExitStatus = setupStatus.ExitStatus;
                installCheckMetric.ExitWorkflowStep = setupStatus.CurrentStep;
                installCheckMetric.IsUpdate = setupStatus.IsUpdate;
                installCheckMetric.LanguageIso2LetterCode = userInput.LanguageIso2LetterCode;
                installCheckMetric.PdfArchitectInstalledVersion = alreadyInstalledPdfArchitectVersion;
                // Compares only the major version: an installed 8.2 counts as latest when
                // LatestMajorVersion is 8. A null version throws here, and the catch ends the
                // filling.
                installCheckMetric.PdfArchitectLatestAlreadyInstalled = alreadyInstalledPdfArchitectVersion.Major >= PdfArchitectHelper.LatestMajorVersion;
                installCheckMetric.PdfArchitectSecondChance = userInput.PdfArchitectSecondChanceSelection;
                // Stored inverted: true means PDF Architect was not selected.
                installCheckMetric.PdfArchitectUnselected = !userInput.PdfArchitectIsSelected;
                installCheckMetric.Product = BaseGetProductString(editionProperties.InstallCheckProductID);
                installCheckMetric.SetupMode = userInput.SetupMode;
                installCheckMetric.SetupType = SetupType.GUI;
                installCheckMetric.Version = _currentVersionHelper.GetApplicationVersion();
                installCheckMetric.RequestedQuote = userInput.RequestedQuote;
                installCheckMetric.RequestedMoreInfo = userInput.RequestedMoreInfo;
                installCheckMetric.RequestedPurchase = userInput.RequestedPurchase;
                installCheckMetric.RequestedTrial = userInput.RequestedTrial;
                installCheckMetric.DownloadRequiredEdition = userInput.DownloadRequiredEdition;
                installCheckMetric.InstallRequiredEdition = userInput.InstallRequiredEdition;
                ConsiderBlockedEnvironmentConditions(editionProperties.PDFCreatorEdition, installCheckMetric);

                // Logging happens only when every field was set; on the catch path the error is
                // logged instead.
                LogInstallCheckMetric(installCheckMetric);
            }
            catch (Exception e)
            {
                Logger.Error("Exception while creating install check metric", e);
            }

            return installCheckMetric;
        }

        private int CalculateDuration(DateTime startTime)
        {
            try
            {
                var duration = DateTime.Now - startTime;
                // Rounds up to whole seconds, so 12.3 s elapsed gives 13. A span too large for an
                // int makes Convert throw, and the catch returns 0.
                return Convert.ToInt32(Math.Ceiling(duration.TotalSeconds));
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// Lists the selected components by feature name in a fixed order: PdfArchitect, HotFolder,
        /// Images2PDF. If none is selected, the list is empty.
        /// </summary>
        private List<string> GetSetupComponents(UserInput userInput)
        {
            var setupComponents = new List<string>();

            if (userInput.PdfArchitectIsSelected)
                setupComponents.Add(FeatureConstants.PdfArchitect.Name);

            if (userInput.HotFolderIsSelected)
                setupComponents.Add(FeatureConstants.HotFolder.Name);

            if (userInput.Images2PdfIsSelected)
                setupComponents.Add(FeatureConstants.Images2PDF.Name);

            return setupComponents;
        }
    }
}
