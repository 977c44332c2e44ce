namespace taldario.PDFCreator.UI.Presentation.Assistants.Update
{
    public class AutoUpdateLauncher : IUpdateLauncher
    {
    }
}
