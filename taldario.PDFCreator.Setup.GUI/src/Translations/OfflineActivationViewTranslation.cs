/*
 * Texts for activating a license without an internet connection. They cover labels for the license
 * key, for the offline activation string the user copies out and for the activation code entered
 * back, instructions for both steps, a message when the code is empty, and back and continue
 * buttons. These come on top of the texts inherited from ActivationTranslation.
 */
using Translatable;
using taldario.PDFCreator.Setup.Shared.Translations;

namespace taldario.PDFCreator.Setup.GUI.Translations
{
    public class OfflineActivationViewTranslation : ActivationTranslation, ITranslatable
    {
        public string OfflineActivation { get; private set; } = "Offline Activation";
        public string LicenseKeyLabel { get; private set; } = "License Key:";
        public string OfflineActivationStringLabel { get; private set; } = "Offline Activation String:";
        public string ActivationCodeLabel { get; private set; } = "Activation Code:";
        public string LicenseServerAnswerIsEmpty { get; private set; } = "Please enter the activation code.";

        public string OfflineActivationStringInstructions { get; private set; } = 
            "Please copy the offline activation string and generate your activation code on our website:";

        public string LicenseServerAnswerInstructions { get; private set; } = "After you have received the activation code, you can enter it here and continue with the installation.";
        public string BackText { get; private set; } = "Back";

        /// <summary>
        /// The underscore makes C the access key of the continue button.
        /// </summary>
        [Context("ButtonText")]
        [TranslatorComment("Text for the button that continues the installation. Please use _c as accelerator key.")]
        public string Continue { get; private set; } = "_Continue";
    }
}
