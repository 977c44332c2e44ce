using System;
using System.Collections.Generic;
using taldario.PDFCreator.Setup.Shared.Helper;

namespace WixSharpHelpers
{
    public class InstalledProgramsHelper : IInstalledProgramsHelper
    {
        public List<string> GetInstalledMsiPrograms(IEnumerable<Guid> programs, bool nameWithVersion)
        {
            var msiHelper = new MsiHelper(new AppSearchWrapper());
            var installedPrograms = new List<string>();

            foreach (var upgradeGuid in programs)
            {
                var productCode = msiHelper.GetProductCodeFromUpgradeCode(upgradeGuid);

                if (!string.IsNullOrEmpty(productCode))
                {
                    var productName = msiHelper.GetInstalledProductName(productCode, nameWithVersion);
                    installedPrograms.Add(productName);
                }
            }

            return installedPrograms;
        }

        public List<string> GetInstalledInnoSetupPrograms(IEnumerable<string> programUninstallKeys)
        {
            var innoSetupHelper = new InnoSetupHelper();
            var installedPrograms = new List<string>();

            foreach (var innoSetupAppId in programUninstallKeys)
            {
                if(innoSetupHelper.IsProductInstalled(innoSetupAppId))
                    installedPrograms.Add(innoSetupHelper.GetInstalledProductName(innoSetupAppId));
            }

            return installedPrograms;
        }
    }
}
