// Stand-in for Tulpep.ActiveDirectoryObjectPicker (the system dialog that picks users and groups from the machine or
// the directory): a plain dialog in which the user types the account name.
using System;

namespace Tulpep.ActiveDirectoryObjectPicker
{
    /// <summary>Where the dialog looks for accounts.</summary>
    [Flags]
    public enum Locations
    {
        LocalComputer = 1,
        JoinedDomain = 2,
        EnterpriseDomain = 4,
        GlobalCatalog = 8,
        ExternalDomain = 16,
        Workgroup = 32,
        UserEntered = 64
    }
}
