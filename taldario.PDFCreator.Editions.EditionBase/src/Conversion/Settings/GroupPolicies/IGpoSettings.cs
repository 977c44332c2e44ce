namespace taldario.PDFCreator.Conversion.Settings.GroupPolicies
{
    public interface IGpoSettings
    {
    }
}
