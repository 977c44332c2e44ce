using System.IO;
using System.Net;

namespace taldario.PDFCreator.Setup.Shared.Helper
{
    /// <summary>
    /// Posts the whole metric as JSON to the metric service.
    /// </summary>
    public class AvqInstallCheckSender : IInstallCheckSender
    {
        public const string DefaultServiceUrl = "https://installcheck.vendor.example/avq";

        private readonly string _serviceUrl;

        public AvqInstallCheckSender(string serviceUrl = DefaultServiceUrl)
        {
            _serviceUrl = serviceUrl;
        }

        public bool Send(InstallCheckMetric installCheckMetric, ProxySettings proxySettings)
        {
            var request = WebRequest.CreateHttp(_serviceUrl);
            request.Method = "POST";
            request.ContentType = "application/json";
            request.Proxy = proxySettings.ToWebProxy() ?? request.Proxy;

            using (var writer = new StreamWriter(request.GetRequestStream()))
            {
                writer.Write(installCheckMetric.ToJson());
            }

            using (var response = (HttpWebResponse)request.GetResponse())
            {
                return (int)response.StatusCode / 100 == 2;
            }
        }
    }
}
