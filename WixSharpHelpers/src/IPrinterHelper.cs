/*
 * Declares a query that returns a list of printer names.
 */
using System.Collections.Generic;

namespace WixSharpHelpers
{
   public interface IPrinterHelper
    {
        List<string> GetPdfCreatorPrinters();
    }
}
