namespace taldario.PDFCreator.Setup.Shared
{
    public enum ExitStatus
    {
        UnknownError,
        Success,
        PartialSuccess,
        Failure,
        Failed = Failure,
        Cancel,
        AbortedByUser = Cancel,
        BlockedAndOfferPrerequisite
    }
}
