/*
 * Sends the install check for a GUI setup. InitializeInstallCheckData records the start time and
 * the PDF Architect version already present, and writes the edition's campaign to the registry.
 * Run later hands the base class a callback that builds the metric from that stored data, the
 * current setup status and the campaign string the base class passes in.
 * InitializeInstallCheckData must run first; otherwise the start time is DateTime.MinValue and the
 * version is null.
 */
using NLog;
using taldario.PDFCreator.Setup.GUI.Workflow;
using taldario.PDFCreator.Setup.Shared;
using taldario.PDFCreator.Setup.Shared.Helper;
using taldario.PDFCreator.Setup.Shared.Interfaces;
using System;

namespace taldario.PDFCreator.Setup.GUI
{
    public interface IGuiInstallCheckRunner
    {
        void InitializeInstallCheckData();

        bool Run(UserInput userInput);
    }

    public class GuiInstallCheckRunner : InstallCheckRunnerBase, IGuiInstallCheckRunner
    {
        private readonly ISetupStatusProvider _setupStatusProvider;
        private readonly IEditionProperties _editionProperties;
        private readonly NLog.Logger _logger = LogManager.GetCurrentClassLogger();

        private DateTime _startTime;
        private Version _alreadyInstalledPdfArchitectVersion;
        private readonly IPDFCreatorRegistryHelper _pdfCreatorRegistryHelper;
        private readonly IPdfArchitectHelper _pdfArchitectHelper;
        private readonly IGuiInstallCheckMetricBuilder _guiInstallCheckMetricBuilder;

        public GuiInstallCheckRunner(ISetupStatusProvider setupStatusProvider, IEditionProperties editionProperties,
            IPDFCreatorRegistryHelper pdfCreatorRegistryHelper, IPdfArchitectHelper pdfArchitectHelper, 
            IGuiInstallCheckMetricBuilder guiInstallCheckMetricBuilder, IInstallCheckSender installCheckSender, IBeaconInstallCheckSender beaconInstallCheckSender) 
            : base(installCheckSender, beaconInstallCheckSender)
        {
            _setupStatusProvider = setupStatusProvider;
            _editionProperties = editionProperties;
            _pdfCreatorRegistryHelper = pdfCreatorRegistryHelper;
            _pdfArchitectHelper = pdfArchitectHelper;
            _guiInstallCheckMetricBuilder = guiInstallCheckMetricBuilder;
        }

        public void InitializeInstallCheckData()
        {
            _startTime = DateTime.Now;
            // Read here, at the start of the run, so the metric reports the version that was
            // installed before this setup.
            _alreadyInstalledPdfArchitectVersion = _pdfArchitectHelper.GetInstalledPdfArchitectVersion();

            _pdfCreatorRegistryHelper.WriteCampaignIfNotEmpty(_editionProperties.Campaign);
        }

        public bool Run(UserInput userInput)
        {
            // The status object is taken now, but the lambda reads its fields only when the base
            // class invokes it.
            var status = _setupStatusProvider.Status;
            return DoRunInstallCheck(_pdfCreatorRegistryHelper,
                (campaign) => _guiInstallCheckMetricBuilder.Build(userInput, status, _startTime,
                    _alreadyInstalledPdfArchitectVersion, _editionProperties, campaign),
                userInput.ProxySettings, _editionProperties, _logger);
        }
    }
}
