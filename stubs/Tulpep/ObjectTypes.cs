// Stand-in for Tulpep.ActiveDirectoryObjectPicker (the system dialog that picks users and groups from the machine or
// the directory): a plain dialog in which the user types the account name.
using System;

namespace Tulpep.ActiveDirectoryObjectPicker
{
    [Flags]
    public enum ObjectTypes
    {
        Users = 1
    }
}
