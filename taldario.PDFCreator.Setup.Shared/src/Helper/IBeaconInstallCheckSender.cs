namespace taldario.PDFCreator.Setup.Shared.Helper
{
    public interface IBeaconInstallCheckSender
    {
        bool Send(InstallCheckMetric installCheckMetric, ProxySettings proxySettings);
    }
}
