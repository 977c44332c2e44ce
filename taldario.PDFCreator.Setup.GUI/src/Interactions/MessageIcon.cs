namespace taldario.PDFCreator.Setup.GUI.Interactions
{
    public enum MessageIcon
    {
        Info,
        Warning,
        Error,
        Question,
        Success
    }
}
