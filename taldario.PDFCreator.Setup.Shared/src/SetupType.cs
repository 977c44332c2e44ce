namespace taldario.PDFCreator.Setup.Shared
{
    public enum SetupType
    {
        GUI,
        MsiPackage
    }
}
