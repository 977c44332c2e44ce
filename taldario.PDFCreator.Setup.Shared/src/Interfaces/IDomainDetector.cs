namespace taldario.PDFCreator.Setup.Shared.Interfaces
{
    public interface IDomainDetector
    {
        bool IsDomainMember();
    }
}
