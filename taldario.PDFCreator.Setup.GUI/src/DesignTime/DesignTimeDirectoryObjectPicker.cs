using taldario.PDFCreator.Setup.GUI.Helper;

namespace taldario.PDFCreator.Setup.GUI.DesignTime
{
    /// <summary>
    /// Dummy implementation of the <see cref="IDirectoryObjectPicker"/> interface for design time.
    /// </summary>
    public class DesignTimeDirectoryObjectPicker : IDirectoryObjectPicker
    {
        public PickerResult InvokePickUser()
        {
            return new PickerResult(false, "");
        }
    }
}
