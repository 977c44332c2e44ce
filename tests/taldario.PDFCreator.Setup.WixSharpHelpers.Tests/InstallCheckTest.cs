using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using Microsoft.Deployment.WindowsInstaller;
using Moq;
using Newtonsoft.Json.Linq;
using NUnit.Framework;
using SystemInterface.Microsoft.Win32;
using taldario.PDFCreator.Setup.Shared;
using taldario.PDFCreator.Setup.Shared.Helper;
using taldario.PDFCreator.Setup.Shared.Interfaces;
using WixSharpHelpers.WindowsInstallerSession;

namespace WixSharpHelpers.Tests
{
    [TestFixture]
    public class InstallCheckTest
    {
        private static SessionWrapper MakeSession(string runtimeData, params FeatureInfo[] features)
        {
            return new SessionWrapper(new Session(new Dictionary<string, string>
            {
                ["ProductName"] = "PDFCreator Professional", ["PDFCREATORPRODUCTVERSION"] = "5.2.0.1234", ["PDFCREATORPRODUCTID"] = "2",
                ["WIXSHARP_RUNTIME_DATA"] = runtimeData, ["PDFARCHITECT_ALREADY_INSTALLED_VERSION"] = "9.1"
            }, features, TextWriter.Null));
        }

        // Serves the given number of requests on 127.0.0.1 with the given status; returns (url, body) of each.
        private static Task<List<(string Url, string Body)>> Serve(int count, HttpStatusCode status, out string baseUrl)
        {
            var freePortListener = new TcpListener(IPAddress.Loopback, 0);
            freePortListener.Start();
            baseUrl = $"http://127.0.0.1:{((IPEndPoint)freePortListener.LocalEndpoint).Port}/";
            freePortListener.Stop();
            var listener = new HttpListener();
            listener.Prefixes.Add(baseUrl);
            listener.Start();
            return Task.Run(() =>
            {
                var requests = new List<(string, string)>();
                using (listener)
                    for (var i = 0; i < count; i++)
                    {
                        var context = listener.GetContext();
                        using (var reader = new StreamReader(context.Request.InputStream))
                            requests.Add((context.Request.Url.PathAndQuery, reader.ReadToEnd()));
                        context.Response.StatusCode = (int)status;
                        context.Response.Close();
                    }
                return requests;
            });
        }

        [TestCase(HttpStatusCode.OK, true)]
        [TestCase(HttpStatusCode.InternalServerError, false)]
        public void Run_SendsMetricWithTheRunsExitStatusAndReason(HttpStatusCode answer, bool expected)
        {
            var service = Serve(2, answer, out var url);
            var registry = new Mock<IRegistry>();
            registry.Setup(r => r.GetValue(It.IsAny<string>(), "Campaign", It.IsAny<object>())).Returns("spring");
            var runner = new WixInstallCheckRunner(registry.Object, new WixInstallCheckMetricBuilder(), new AvqInstallCheckSender(url + "avq"),
                new BeaconInstallCheckSender(new BeaconWebRequestSender(new SecurityProtocolHelper()), url + "beacon"));

            var result = runner.Run(MakeSession("UiLoaded=true", new FeatureInfo("HOTFOLDER", InstallState.Local)), ExitStatus.PartialSuccess, ExitReason.InstallPrinterError);

            Assert.IsTrue(service.Wait(10000));
            Assert.AreEqual(expected, result);
            var metric = JObject.Parse(service.Result[0].Body);
            Assert.AreEqual("PartialSuccess", (string)metric["ExitStatus"]);
            Assert.AreEqual("InstallPrinterError", (string)metric["ExitReason"]);
            Assert.AreEqual("spring", (string)metric["Campaign"]);
            Assert.AreEqual("PDFCreator Professional", (string)metric["Product"]);
            Assert.AreEqual("5.2.0.1234", (string)metric["Version"]);
            StringAssert.StartsWith("/beacon?", service.Result[1].Url);
            StringAssert.Contains("exitStatus=PartialSuccess&exitReason=InstallPrinterError", service.Result[1].Url);
        }

        [Test]
        public void Build_SilentRun_TracksOnlyInstalledKnownComponents()
        {
            var blocked = new Mock<IBlockedInEnvironmentHelper>();
            blocked.Setup(b => b.GetBlockedStatus(Edition.Professional)).Returns(BlockedReason.NoBlock);
            var builder = new WixInstallCheckMetricBuilder(Mock.Of<IMachineInfoHelper>(), Mock.Of<IDomainDetector>(), Mock.Of<ITerminalServerDetection>(),
                Mock.Of<IArchitectureHelper>(), Mock.Of<IInstallIdGenerator>(), blocked.Object);
            var session = MakeSession("UiLoaded=false", new FeatureInfo("PDFARCHITECT", InstallState.Local),
                new FeatureInfo("OTHER", InstallState.Local), new FeatureInfo("IMAGES2PDF", InstallState.Absent));

            var metric = builder.Build(session, new ProfessionalEditionProperties(), "");

            Assert.AreEqual(SetupMode.Silent, metric.SetupMode);
            CollectionAssert.AreEqual(new[] { "PDFARCHITECT" }, metric.AdditionalComponents);
            Assert.IsTrue(metric.PdfArchitectLatestAlreadyInstalled);
            Assert.AreEqual(ExitStatus.UnknownError, metric.ExitStatus);
        }
    }
}
