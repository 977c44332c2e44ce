namespace taldario.PDFCreator.Setup.Shared.Helper
{
    public enum BlockedReason
    {
        NoBlock,
        FreeOnTerminalServer,
        FreeOnEms,
        FreeInBusinessOnly
    }
}
