namespace taldario.PDFCreator.Core.Services.LicenseStatusHelper
{
    public class LicenseStatusHelper : ILicenseStatusHelper
    {
    }
}
