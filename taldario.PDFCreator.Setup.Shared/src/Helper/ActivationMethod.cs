namespace taldario.PDFCreator.Setup.Shared.Helper
{
    public enum ActivationMethod
    {
        Online,
        Offline
    }
}
