using SystemInterface.Microsoft.Win32;

namespace taldario.PDFCreator.Setup.Shared.Helper
{
    /// <summary>
    /// Reads and writes the edition's values under HKEY_LOCAL_MACHINE\SOFTWARE\taldario\&lt;edition key&gt;.
    /// </summary>
    public class PDFCreatorRegistryHelper : IPDFCreatorRegistryHelper
    {
        private readonly IRegistry _registry;
        private readonly IEditionProperties _editionProperties;

        public PDFCreatorRegistryHelper(IRegistry registry, IEditionProperties editionProperties)
        {
            _registry = registry;
            _editionProperties = editionProperties;
        }

        private string EditionKey => @"HKEY_LOCAL_MACHINE\SOFTWARE\taldario\" + _editionProperties.RegistryEditionKey;

        public string GetCampaign()
        {
            return _registry.GetValue(EditionKey, "Campaign", "") as string ?? "";
        }

        public void WriteCampaignIfNotEmpty(string campaign)
        {
            if (!string.IsNullOrEmpty(campaign))
                _registry.SetValue(EditionKey, "Campaign", campaign);
        }
    }
}
