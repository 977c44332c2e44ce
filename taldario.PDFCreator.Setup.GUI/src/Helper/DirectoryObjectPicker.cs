using System.DirectoryServices.ActiveDirectory;
using Tulpep.ActiveDirectoryObjectPicker;
using System.Windows.Forms;

namespace taldario.PDFCreator.Setup.GUI.Helper
{
    public class DirectoryObjectPicker : IDirectoryObjectPicker
    {
        /// <summary>
        /// Invokes the PickUser Dialog
        /// </summary>
        /// <returns><see cref="PickerResult"/> with the selected user name in the format ".\[user]" or UPN</returns>
        public PickerResult InvokePickUser()
        {
            Locations initial;

            // All available locations
            Locations all = Locations.LocalComputer | Locations.JoinedDomain | Locations.EnterpriseDomain | Locations.GlobalCatalog | Locations.ExternalDomain | Locations.Workgroup | Locations.UserEntered;

            // Check if the machine is part of a domain
            try
            {
                string currentDomain = Domain.GetComputerDomain().Name;

                // If that call doesn't fail we are part of a domain. Thus default to searching for an AD user
                initial = Locations.JoinedDomain;
            }
            catch (ActiveDirectoryObjectNotFoundException)
            {
                // If the machine is not part of a domain we should search users locally
                initial = Locations.LocalComputer;
            }
                
            try
            {
                var dlg = new DirectoryObjectPickerDialog
                {
                    AllowedObjectTypes = Tulpep.ActiveDirectoryObjectPicker.ObjectTypes.Users,
                    DefaultObjectTypes = Tulpep.ActiveDirectoryObjectPicker.ObjectTypes.Users,

                    AllowedLocations = all,
                    DefaultLocations = initial,

                    MultiSelect = false,

                    ShowAdvancedView = false
                };

                var dialogResult = dlg.ShowDialog();
                if (dialogResult != DialogResult.OK && dialogResult != DialogResult.Yes)
                    return new PickerResult(false, "");

                var selectedUser = dlg.SelectedObject;
                
                if (selectedUser == null) 
                    return new PickerResult(false, "");
                return selectedUser.Upn != "" ? new PickerResult(true, selectedUser.Upn) : new PickerResult(true, $".\\{selectedUser.Name}");
            }
            catch
            {
                //ignored
            }

            return new PickerResult(false, "");

        }
    }

    public class PickerResult 
    {
        public bool Success { get; }

        public string Name { get; }

        public PickerResult(bool success, string name)
        {
            Success = success;
            Name = name;
        }
    }
}
