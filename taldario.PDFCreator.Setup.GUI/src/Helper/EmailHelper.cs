/*
 * Opens the default mail client with a prepared message by building a mailto URL and starting it
 * unelevated. Subject and body are percent-encoded so that spaces, ampersands and line breaks
 * survive in the URL, while the recipient is inserted as given.
 */
using System;
using taldario.PDFCreator.Setup.Shared;
using taldario.PDFCreator.Setup.Shared.Helper;
using System.Windows;

namespace taldario.PDFCreator.Setup.GUI.Helper
{
    public class EmailHelper : IEmailHelper
    {
        private readonly IProcessStarter _processStarter;

        public EmailHelper(IProcessStarter processStarter)
        {
            _processStarter = processStarter;
        }

        public void SendMail(string recipient, string subject, string body)
        {
            string subjectEncoded = Uri.EscapeDataString(subject);
            string bodyEncoded = Uri.EscapeDataString(body);

            var mailToUrl = $"mailto:{recipient}?subject={subjectEncoded}&body={bodyEncoded}";
            _processStarter.StartUnelevated(mailToUrl);
        }
    }
}
