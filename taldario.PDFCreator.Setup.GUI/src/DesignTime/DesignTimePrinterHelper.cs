/*
 * Returns a new empty list on every call, so no printers are ever reported.
 */
using System.Collections.Generic;
using WixSharpHelpers;

namespace taldario.PDFCreator.Setup.GUI.DesignTime
{
    internal class DesignTimePrinterHelper : IPrinterHelper
    {
        public List<string> GetPdfCreatorPrinters()
        {
            return new List<string>();
        }
    }
}
