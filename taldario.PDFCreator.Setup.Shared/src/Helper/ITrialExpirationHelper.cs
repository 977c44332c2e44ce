namespace taldario.PDFCreator.Setup.Shared.Helper
{
    public interface ITrialExpirationHelper
    {
        bool HasTrialExpired(string trialExpireDate);
    }
}
