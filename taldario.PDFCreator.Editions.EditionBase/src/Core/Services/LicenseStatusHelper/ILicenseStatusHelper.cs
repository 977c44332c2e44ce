namespace taldario.PDFCreator.Core.Services.LicenseStatusHelper
{
    public interface ILicenseStatusHelper
    {
    }
}
