namespace taldario.PDFCreator.Setup.Shared
{
    public enum Edition
    {
        PDFCreator,
        PDFCreatorAsService,
        Professional = PDFCreatorAsService,
        TerminalServer,
        Server,
        Custom
    }
}
