// Stand-in for SystemInterface.Microsoft.Win32.IRegistry (interface over the static Microsoft.Win32.Registry
// methods): the members the files call. keyName is a full key name, e.g. HKEY_LOCAL_MACHINE\SOFTWARE\x.
namespace SystemInterface.Microsoft.Win32
{
    public interface IRegistry
    {
        object GetValue(string keyName, string valueName, object defaultValue);

        void SetValue(string keyName, string valueName, object value);

        /// <summary>Removes the value if the key holds it.</summary>
        void DeleteValue(string keyName, string valueName);
    }
}
