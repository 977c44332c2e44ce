namespace taldario.PDFCreator.Setup.GUI.Interactions
{
    /// <summary>
    /// The answers a message offers.
    /// </summary>
    public enum MessageOptions
    {
        OK,
        YesNo
    }
}
