// Stand-in for Microsoft.Deployment.WindowsInstaller.Session (Windows Installer custom-action API):
// the running installer session with its properties, its features and its log. The host (an example or
// a test) makes it with the properties and features the installer would hold; Log writes to the given
// writer (the console when none is given), as the installer writes to its log file.
using System;
using System.Collections.Generic;
using System.IO;

namespace Microsoft.Deployment.WindowsInstaller
{
    public class Session
    {
        private readonly Dictionary<string, string> _properties;
        private readonly TextWriter _log;

        public Session(IDictionary<string, string> properties = null, IEnumerable<FeatureInfo> features = null, TextWriter log = null)
        {
            _properties = new Dictionary<string, string>(properties ?? new Dictionary<string, string>());
            Features = new List<FeatureInfo>(features ?? new FeatureInfo[0]);
            _log = log ?? Console.Out;
        }

        public ICollection<FeatureInfo> Features { get; }

        // An unset property reads as "", as in the installer.
        public string this[string property]
        {
            get => _properties.TryGetValue(property, out var value) ? value : "";
            set => _properties[property] = value ?? "";
        }

        public void Log(string msg)
        {
            _log.WriteLine(msg);
        }
    }
}
