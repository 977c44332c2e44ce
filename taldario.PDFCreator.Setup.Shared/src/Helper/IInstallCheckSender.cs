namespace taldario.PDFCreator.Setup.Shared.Helper
{
    public interface IInstallCheckSender
    {
        bool Send(InstallCheckMetric installCheckMetric, ProxySettings proxySettings);
    }
}
