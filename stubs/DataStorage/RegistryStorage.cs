// Stand-in for taldario.DataStorage (the program's data storage library): a set of text values under keys like
// "Section\Name", read from and written to INI text and the registry.

using System.Linq;
using Microsoft.Win32;

namespace taldario.DataStorage.Storage
{
    /// <summary>
    /// The values of a registry key and all its subkeys: value Name of subkey A\B goes under "A\B\Name" (a value of
    /// the base key itself under "Name"). Values are kept and written back as text.
    /// </summary>
    public class RegistryStorage
    {
        private readonly RegistryHive _registryHive;
        private readonly string _baseKey;
        private readonly bool _clearOnWrite;

        /// <param name="clearOnWrite">WriteData first removes the base key, so that it then holds the data alone.</param>
        public RegistryStorage(RegistryHive registryHive, string baseKey, bool clearOnWrite)
        {
            _registryHive = registryHive;
            _baseKey = baseKey;
            _clearOnWrite = clearOnWrite;
        }

        public void ReadData(Data data)
        {
            using (var hive = RegistryKey.OpenBaseKey(_registryHive, RegistryView.Default))
            using (var key = hive.OpenSubKey(_baseKey))
            {
                if (key != null)
                    Read(key, "", data);
            }
        }

        public void WriteData(Data data)
        {
            using (var hive = RegistryKey.OpenBaseKey(_registryHive, RegistryView.Default))
            {
                if (_clearOnWrite)
                    hive.DeleteSubKeyTree(_baseKey, false);

                foreach (var value in data.Values)
                {
                    var separator = value.Key.LastIndexOf('\\');
                    using (var key = hive.CreateSubKey(separator < 0 ? _baseKey : _baseKey + "\\" + value.Key.Substring(0, separator)))
                    {
                        key.SetValue(value.Key.Substring(separator + 1), value.Value);
                    }
                }
            }
        }

        private static void Read(RegistryKey key, string prefix, Data data)
        {
            foreach (var name in key.GetValueNames().Where(n => n != ""))
                data.SetValue(prefix + name, key.GetValue(name)?.ToString() ?? "");

            foreach (var subKeyName in key.GetSubKeyNames())
            {
                using (var subKey = key.OpenSubKey(subKeyName))
                {
                    if (subKey != null)
                        Read(subKey, prefix + subKeyName + "\\", data);
                }
            }
        }
    }
}
