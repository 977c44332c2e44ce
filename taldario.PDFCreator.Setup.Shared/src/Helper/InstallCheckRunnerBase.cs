using NLog;
using System;

namespace taldario.PDFCreator.Setup.Shared.Helper
{
    /// <summary>
    /// Builds the install-check metric for the campaign the edition is counted for and sends it through both senders.
    /// </summary>
    public abstract class InstallCheckRunnerBase
    {
        private readonly IInstallCheckSender _installCheckSender;
        private readonly IBeaconInstallCheckSender _beaconInstallCheckSender;

        protected InstallCheckRunnerBase(IInstallCheckSender installCheckSender, IBeaconInstallCheckSender beaconInstallCheckSender)
        {
            _installCheckSender = installCheckSender;
            _beaconInstallCheckSender = beaconInstallCheckSender;
        }

        /// <summary>
        /// The campaign is the one stored in the registry, else the edition's own. True when both senders succeeded.
        /// </summary>
        protected bool DoRunInstallCheck(IPDFCreatorRegistryHelper pdfCreatorRegistryHelper, Func<string, InstallCheckMetric> buildInstallCheckMetric,
            ProxySettings proxySettings, IEditionProperties editionProperties, Logger logger)
        {
            InstallCheckMetric installCheckMetric;
            try
            {
                var campaign = pdfCreatorRegistryHelper.GetCampaign();
                if (string.IsNullOrEmpty(campaign))
                    campaign = editionProperties.Campaign;

                installCheckMetric = buildInstallCheckMetric(campaign);
            }
            catch (Exception ex)
            {
                logger.Error(ex, "Could not build the install check metric");
                return false;
            }

            var sent = TrySend("install check", () => _installCheckSender.Send(installCheckMetric, proxySettings), logger);
            var beaconSent = TrySend("beacon", () => _beaconInstallCheckSender.Send(installCheckMetric, proxySettings), logger);
            return sent && beaconSent;
        }

        private static bool TrySend(string what, Func<bool> send, Logger logger)
        {
            try
            {
                var success = send();
                logger.Info("Sent " + what + ": " + (success ? "success" : "failed"));
                return success;
            }
            catch (Exception ex)
            {
                logger.Warn(ex, "Could not send " + what);
                return false;
            }
        }
    }
}
