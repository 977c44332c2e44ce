/*
 * Texts for conditions that stop the setup before it installs: a higher version already present,
 * conflicting programs, an unsupported processor architecture, and limits on terminal server and
 * multi-session systems. The two templates with placeholders are private and can only be reached
 * through the two formatting methods.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Translatable;

namespace taldario.PDFCreator.Setup.GUI.Translations
{
    public class LaunchConditionTranslation : ITranslatable
    {
        public string HigherVersionInstalled { get; private set; } = "A higher version of PDFCreator is already installed.\nIf you would like to downgrade or reinstall, please uninstall PDFCreator first.";
        private string IncompatibleProgramInstalledFormatted { get; set; } = "The following programs are not compatible with PDFCreator {0}:\n\n{1}\n\nPlease uninstall them first.";
        private string ArchitectureNotSupported { get; set; } = "Your computer is running Windows on '{0}', which is not supported by PDFCreator.";
        public string CustomNotAllowedOnTerminalServer { get; private set; } = "Your PDFCreator Custom cannot be installed in a terminal server environment. Please contact us for assistance.";
        public string CustomNotAllowedOnEms { get; private set; } = "Your PDFCreator Custom cannot be installed on a Windows Enterprise Multi-Session environment. Please contact us for assistance.";
        public string LikeToLearnMoreAboutTerminalServer { get; private set; } = "Would you like to learn more about PDFCreator Terminal Server?";

        /// <summary>
        /// The product name fills {0}, and the program names, joined by newlines, fill {1}. For
        /// ["A", "B"] the message lists A and B on separate lines between blank lines. An empty
        /// sequence leaves that slot empty.
        /// </summary>
        public string IncompatibleProgramInstalled(string program, IEnumerable<string> incompatiblePrograms)
        {
            return string.Format(IncompatibleProgramInstalledFormatted, program, string.Join("\n", incompatiblePrograms));
        }

        /// <summary>
        /// The enum value is written by its name, so Architecture.Arm64 gives "running Windows on
        /// 'Arm64'".
        /// </summary>
        public string FormatArchitectureNotSupported(Architecture architecture)
        {
            return string.Format(ArchitectureNotSupported, architecture);
        }
    }
}
