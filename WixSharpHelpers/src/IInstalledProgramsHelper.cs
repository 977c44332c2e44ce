/*
 * Declares queries that return installed programs, given MSI product GUIDs or uninstall registry
 * key names.
 */
using System;
using System.Collections.Generic;

namespace WixSharpHelpers
{
    public interface IInstalledProgramsHelper
    {
        List<string> GetInstalledMsiPrograms(IEnumerable<Guid> programs, bool nameWithVersion);
        List<string> GetInstalledInnoSetupPrograms(IEnumerable<string> programUninstallKeys);
    }
}
