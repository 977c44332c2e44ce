namespace taldario.PDFCreator.Setup.Shared.Helper
{
    /// <summary>
    /// The properties of one install run that the setup hands to the parts that take part in it.
    /// </summary>
    public class InstallProperties
    {
    }
}
