// Stand-in for Tulpep.ActiveDirectoryObjectPicker (the system dialog that picks users and groups from the machine or
// the directory): a plain dialog in which the user types the account name.
using System;
using System.Windows.Forms;

namespace Tulpep.ActiveDirectoryObjectPicker
{
    public class DirectoryObjectPickerDialog : CommonDialog
    {
        public ObjectTypes AllowedObjectTypes { get; set; }

        public ObjectTypes DefaultObjectTypes { get; set; }

        public Locations AllowedLocations { get; set; }

        public Locations DefaultLocations { get; set; }

        public bool MultiSelect { get; set; }

        public bool ShowAdvancedView { get; set; }

        /// <summary>The account picked, or null. A name with '@' is taken as a user principal name.</summary>
        public DirectoryObject SelectedObject { get; private set; }

        public override void Reset()
        {
            SelectedObject = null;
        }

        protected override bool RunDialog(IntPtr hwndOwner)
        {
            var nameBox = new TextBox { Dock = DockStyle.Top };
            var okButton = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
            using (var form = new Form { Text = "Select User", Width = 320, Height = 110, AcceptButton = okButton, StartPosition = FormStartPosition.CenterParent })
            {
                form.Controls.Add(nameBox);
                form.Controls.Add(okButton);
                if (form.ShowDialog() != DialogResult.OK || nameBox.Text.Trim() == "")
                    return false;
            }

            var name = nameBox.Text.Trim();
            SelectedObject = new DirectoryObject(name, name.Contains("@") ? name : "");
            return true;
        }
    }
}
