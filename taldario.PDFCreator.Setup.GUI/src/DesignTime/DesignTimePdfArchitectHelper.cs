/*
 * Reports that the latest version is not installed and that the installed version is 0.0, without
 * inspecting the machine.
 */
using taldario.PDFCreator.Setup.Shared.Interfaces;
using System;

namespace taldario.PDFCreator.Setup.GUI.DesignTime
{
    internal class DesignTimePdfArchitectHelper : IPdfArchitectHelper
    {
        public bool IsLatestVersionInstalled()
        {
            return false;
        }

        public Version GetInstalledPdfArchitectVersion()
        {
            return new Version(0, 0);
        }
    }
}
