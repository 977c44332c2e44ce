namespace taldario.PDFCreator.Setup.Shared.Helper
{
    public class ProxyCredentials
    {
        public ProxyCredentials(string username, string password)
        {
            Username = username;
            Password = password;
        }

        public string Username { get; }

        public string Password { get; }
    }
}
