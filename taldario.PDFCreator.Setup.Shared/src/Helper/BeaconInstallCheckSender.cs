using System;

namespace taldario.PDFCreator.Setup.Shared.Helper
{
    /// <summary>
    /// Sends the heart of the metric (product, version, how the run ended) as a beacon request to the metric service.
    /// </summary>
    public class BeaconInstallCheckSender : IBeaconInstallCheckSender
    {
        public const string DefaultBeaconUrl = "https://installcheck.vendor.example/beacon";

        private readonly BeaconWebRequestSender _beaconWebRequestSender;
        private readonly string _beaconUrl;

        public BeaconInstallCheckSender(BeaconWebRequestSender beaconWebRequestSender, string beaconUrl = DefaultBeaconUrl)
        {
            _beaconWebRequestSender = beaconWebRequestSender;
            _beaconUrl = beaconUrl;
        }

        public bool Send(InstallCheckMetric installCheckMetric, ProxySettings proxySettings)
        {
            var url = _beaconUrl
                      + "?installId=" + Uri.EscapeDataString(installCheckMetric.InstallId ?? "")
                      + "&product=" + Uri.EscapeDataString(installCheckMetric.Product ?? "")
                      + "&version=" + installCheckMetric.Version
                      + "&setupType=" + installCheckMetric.SetupType
                      + "&exitStatus=" + installCheckMetric.ExitStatus
                      + "&exitReason=" + installCheckMetric.ExitReason;

            return _beaconWebRequestSender.Send(url, proxySettings);
        }
    }
}
