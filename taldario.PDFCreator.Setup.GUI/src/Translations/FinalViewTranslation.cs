/*
 * Texts for the closing screen after a successful install: a success line and a start button, both
 * filled with the application name, plus labels for the help and support links.
 */
using Translatable;

namespace taldario.PDFCreator.Setup.GUI.Translations
{
    public class FinalViewTranslation : ITranslatable
    {
        public string NeedAnyHelp { get; private set; } = "If you need any help - you can find it here:";

        /// <summary>
        /// "Xyz" gives "Xyz installed successfully!". The template has a public setter, so whatever
        /// text it holds when this runs is the one used.
        /// </summary>
        public string GetInstalledSuccessfully(string applicationName)
        {
            return string.Format(InstalledSuccessfully, applicationName);
        }

        /// <summary>
        /// "Xyz" gives "Start Xyz".
        /// </summary>
        public string GetStartApplication(string applicationName)
        {
            return string.Format(StartApplication, applicationName);
        }

        public string InstalledSuccessfully { get; set; } = "{0} installed successfully!";
        public string StartApplication { get; set; } = "Start {0}";
        public string UserGuide { get; private set; } = "User Guide";
        public string KnowledgeBase { get; private set; } = "Knowledge Base";
        public string CommunitySupport { get; private set; } = "Community Support";
        public string PrioritySupport { get; private set; } = "Priority Support";
        public string BusinessFeature { get; private set; } = "Business Feature";
        public string ClickHere { get; private set; } = "Click here for more information";
    }
}
