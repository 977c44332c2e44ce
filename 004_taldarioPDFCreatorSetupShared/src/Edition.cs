namespace taldario.PDFCreator.Setup.Shared
{
    public enum Edition
    {
        PDFCreator,
        PDFCreatorAsService,
        Professional,
        TerminalServer,
        Server,
        Custom
    }
}
