using Translatable;

namespace taldario.PDFCreator.Setup.GUI.Translations
{
    public class ProxySettingsViewTranslation : ITranslatable
    {
        public string ProxySettings { get; private set; } = "Proxy settings";
        public string Address { get; private set; } = "Proxy server (e.g. http://proxy:8080):";
        public string Username { get; private set; } = "User name:";
        public string Password { get; private set; } = "Password:";
        public string Ok { get; private set; } = "_OK";
        public string Cancel { get; private set; } = "_Cancel";
    }
}
