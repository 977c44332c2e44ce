using System;
using System.Globalization;
using System.Linq;
using Microsoft.Win32;
using NLog;

namespace taldario.PDFCreator.Core.SettingsManagement.GPO
{
    /// <summary>
    ///     Reads group policies from Software\Policies\[policy key path] of the user and of the machine into the settings' properties
    ///     of the same name. A machine policy wins over the user's.
    /// </summary>
    public class GpoReader<T>
    {
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();
        private readonly string _policyKeyPath;

        public GpoReader(string policyKeyPath)
        {
            _policyKeyPath = @"Software\Policies\" + policyKeyPath;
        }

        public T ReadGpoSettings(T settings)
        {
            foreach (var hive in new[] { Registry.CurrentUser, Registry.LocalMachine })
            {
                using (var key = hive.OpenSubKey(_policyKeyPath))
                {
                    if (key == null)
                        continue;

                    foreach (var property in typeof(T).GetProperties().Where(p => p.CanWrite))
                    {
                        var value = key.GetValue(property.Name);
                        if (value == null)
                            continue;

                        try
                        {
                            property.SetValue(settings, Convert.ChangeType(value, property.PropertyType, CultureInfo.InvariantCulture));
                        }
                        catch (Exception ex) when (ex is FormatException || ex is InvalidCastException || ex is OverflowException)
                        {
                            Logger.Warn($"The group policy {key.Name}\\{property.Name} has the unusable value '{value}'.");
                        }
                    }
                }
            }

            return settings;
        }
    }
}
