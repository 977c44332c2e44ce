namespace taldario.PDFCreator.Setup.Shared
{
    public enum SetupMode
    {
        NotSilent,
        Normal = NotSilent,
        Silent,
        VerySilent,
        Repair
    }
}
