namespace taldario.PDFCreator.Utilities
{
    public enum Edition
    {
        TerminalServer
    }
}
