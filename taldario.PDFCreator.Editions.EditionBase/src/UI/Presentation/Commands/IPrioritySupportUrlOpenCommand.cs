namespace taldario.PDFCreator.UI.Presentation.Commands
{
    public interface IPrioritySupportUrlOpenCommand
    {
    }
}
