namespace taldario.PDFCreator.Setup.Shared.Helper
{
    public interface IPDFCreatorRegistryHelper
    {
        string GetCampaign();

        void WriteCampaignIfNotEmpty(string campaign);
    }
}
