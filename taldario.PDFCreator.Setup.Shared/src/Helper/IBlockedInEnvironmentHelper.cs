namespace taldario.PDFCreator.Setup.Shared.Helper
{
    public interface IBlockedInEnvironmentHelper
    {
        BlockedReason GetBlockedStatus(Edition edition);
    }
}
