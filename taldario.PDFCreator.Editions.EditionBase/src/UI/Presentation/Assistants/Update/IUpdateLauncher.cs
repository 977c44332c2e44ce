namespace taldario.PDFCreator.UI.Presentation.Assistants.Update
{
    public interface IUpdateLauncher
    {
    }
}
