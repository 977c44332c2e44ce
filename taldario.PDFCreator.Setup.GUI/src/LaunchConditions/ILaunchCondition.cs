using taldario.PDFCreator.Setup.Shared;

namespace taldario.PDFCreator.Setup.GUI.LaunchConditions
{
    /// <summary>
    /// A condition the machine must meet before the setup starts.
    /// </summary>
    public interface ILaunchCondition
    {
        /// <summary>
        /// ExitReason.None when the setup may go on, else why it must stop; an interactive setup tells the user why.
        /// </summary>
        ExitReason CheckCondition(bool isInteractive);
    }
}
