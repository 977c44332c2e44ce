// Stand-in for Tulpep.ActiveDirectoryObjectPicker (the system dialog that picks users and groups from the machine or
// the directory): a plain dialog in which the user types the account name.

namespace Tulpep.ActiveDirectoryObjectPicker
{
    /// <summary>A picked account: its name and, for a directory account, its user principal name (else empty).</summary>
    public class DirectoryObject
    {
        public DirectoryObject(string name, string upn)
        {
            Name = name;
            Upn = upn;
        }

        public string Name { get; }

        public string Upn { get; }
    }
}
