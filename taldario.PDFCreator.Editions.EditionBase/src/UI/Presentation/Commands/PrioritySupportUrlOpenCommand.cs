namespace taldario.PDFCreator.UI.Presentation.Commands
{
    public class PrioritySupportUrlOpenCommand : IPrioritySupportUrlOpenCommand
    {
    }
}
