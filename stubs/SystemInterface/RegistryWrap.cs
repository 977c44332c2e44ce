// Stand-in for SystemWrapper.Microsoft.Win32.RegistryWrap: IRegistry over the static Microsoft.Win32.Registry.
using SystemInterface.Microsoft.Win32;
using Registry = global::Microsoft.Win32.Registry;

namespace SystemWrapper.Microsoft.Win32
{
    public class RegistryWrap : IRegistry
    {
        public object GetValue(string keyName, string valueName, object defaultValue)
        {
            return Registry.GetValue(keyName, valueName, defaultValue);
        }

        public void SetValue(string keyName, string valueName, object value)
        {
            Registry.SetValue(keyName, valueName, value);
        }

        public void DeleteValue(string keyName, string valueName)
        {
            var separator = keyName.IndexOf('\\');
            var root = separator < 0 ? keyName : keyName.Substring(0, separator);
            var hive = root == "HKEY_LOCAL_MACHINE" ? Registry.LocalMachine : root == "HKEY_CURRENT_USER" ? Registry.CurrentUser
                : root == "HKEY_USERS" ? Registry.Users : root == "HKEY_CLASSES_ROOT" ? Registry.ClassesRoot : null;
            if (hive == null)
                throw new System.ArgumentException("Unknown registry root: " + root, nameof(keyName));

            if (separator < 0)
            {
                hive.DeleteValue(valueName, false);
                return;
            }

            using (var key = hive.OpenSubKey(keyName.Substring(separator + 1), true))
            {
                key?.DeleteValue(valueName, false);
            }
        }
    }
}
