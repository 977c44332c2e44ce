namespace taldario.PDFCreator.Setup.GUI.Workflow
{
    /// <summary>
    /// How the wizard window's close button acts while a step is shown.
    /// </summary>
    public enum CloseButtonBehavior
    {
        CloseWithWarning,
        CloseWithoutWarning,
        Hidden
    }
}
