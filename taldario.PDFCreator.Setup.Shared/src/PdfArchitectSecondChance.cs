namespace taldario.PDFCreator.Setup.Shared
{
    public enum PdfArchitectSecondChance
    {
        NotApplicable,
        Yes,
        No
    }
}
