using Microsoft.Win32;
using Optional;

namespace taldario.PDFCreator.Setup.Shared.Helper
{
    /// <summary>
    /// The proxy the installed program is set to use: values Url, Username and Password of &lt;edition key&gt;\Proxy,
    /// the user's own (HKEY_CURRENT_USER) before the one for all users (HKEY_LOCAL_MACHINE). A proxy needs an address;
    /// it has credentials when a user name is set.
    /// </summary>
    public static class ProxyConfigHelper
    {
        public static Option<ProxyConfig> GetProxyConfig(string relativeEditionKey)
        {
            return Read(Registry.CurrentUser, relativeEditionKey).Else(() => Read(Registry.LocalMachine, relativeEditionKey));
        }

        private static Option<ProxyConfig> Read(RegistryKey hive, string relativeEditionKey)
        {
            using (var key = hive.OpenSubKey(relativeEditionKey + @"\Proxy"))
            {
                var url = key?.GetValue("Url") as string;
                if (string.IsNullOrEmpty(url))
                    return Option.None<ProxyConfig>();

                var username = key.GetValue("Username") as string;
                var credentials = new ProxyCredentials(username, key.GetValue("Password") as string ?? "")
                    .SomeWhen(c => !string.IsNullOrEmpty(username));
                return Option.Some(new ProxyConfig(url, credentials));
            }
        }
    }
}
