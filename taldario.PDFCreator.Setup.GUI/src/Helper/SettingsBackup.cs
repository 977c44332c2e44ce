/*
 * Saves and later restores the registry settings under two keys, the current user's and the
 * default user profile's, keeping them in memory between calls. StoreSettings must run first on
 * the same instance, because RestoreSettings writes back whatever the in-memory data objects hold
 * at that point.
 */
using Microsoft.Win32;
using taldario.DataStorage;
using taldario.DataStorage.Storage;
using System;
using System.Collections.Generic;

namespace taldario.PDFCreator.Setup.GUI.Helper
{
    public class SettingsBackup : ISettingsBackup
    {
        private List<Tuple<Data, RegistryHive, string>> _settings = new List<Tuple<Data, RegistryHive, string>>
        {
            Tuple.Create(Data.CreateDataStorage(), RegistryHive.CurrentUser, @"SOFTWARE\taldario"),
            Tuple.Create(Data.CreateDataStorage(), RegistryHive.Users, @".DEFAULT\Software\taldario")
        };

        public void StoreSettings()
        {
            // Each tuple pairs an in-memory data store with the hive and key it mirrors; the same
            // stores are filled here and written back in RestoreSettings.
            foreach (var (data, registryHive, key) in _settings)
                StoreData(data, registryHive, key);
        }

        public void RestoreSettings()
        {
            foreach (var (data, registryHive, key) in _settings)
                RestoreData(data, registryHive, key);
        }

        private void StoreData(Data data, RegistryHive registryHive, string key)
        {
            try
            {
                // ReadData fills the in-memory store from the registry. A failure for one key is
                // swallowed, so the other key is still handled.
                new RegistryStorage(registryHive, key, false).ReadData(data);
            }
            catch
            {
                // Ignore any access issues
            }
        }

        private void RestoreData(Data data, RegistryHive registryHive, string key)
        {
            try
            {
                // WriteData puts the stored values back under the same key; errors are swallowed
                // per key, as when storing.
                new RegistryStorage(registryHive, key, false).WriteData(data);
            }
            catch
            {
                // Ignore any access issues
            }
        }
    }
}
