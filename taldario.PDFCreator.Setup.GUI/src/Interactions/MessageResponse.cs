namespace taldario.PDFCreator.Setup.GUI.Interactions
{
    /// <summary>
    /// The user's answer to a message; a message closed without an answer is cancelled.
    /// </summary>
    public enum MessageResponse
    {
        Cancel,
        OK,
        Yes,
        No
    }
}
