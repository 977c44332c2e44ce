/*
 * Holds a single SetupStatus, created with the provider and never replaced.
 */
namespace taldario.PDFCreator.Setup.GUI
{
    public class SetupStatusProvider : ISetupStatusProvider
    {
        public SetupStatus Status { get; } = new SetupStatus();
    }
}
