namespace taldario.PDFCreator.Utilities.Update
{
    public class UpdateInformationProvider
    {
        public UpdateInformationProvider(string updateInfoUrl, string sectionName, string updatesBaseUrl)
        {
            UpdateInfoUrl = updateInfoUrl;
            SectionName = sectionName;
            UpdatesBaseUrl = updatesBaseUrl;
        }

        public string UpdateInfoUrl { get; }
        public string SectionName { get; }
        public string UpdatesBaseUrl { get; }
    }
}
