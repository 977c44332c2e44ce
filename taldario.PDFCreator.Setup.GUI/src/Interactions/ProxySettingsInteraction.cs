using taldario.Obsidian.Interaction;

namespace taldario.PDFCreator.Setup.GUI.Interactions
{
    /// <summary>
    /// Asks for the proxy server and its credentials; Success tells that the user confirmed them.
    /// </summary>
    public class ProxySettingsInteraction : IInteraction
    {
        public ProxySettingsInteraction(string address, string username, string password)
        {
            Address = address;
            Username = username;
            Password = password;
        }

        public string Address { get; set; }

        public string Username { get; set; }

        public string Password { get; set; }

        public bool Success { get; set; }
    }
}
