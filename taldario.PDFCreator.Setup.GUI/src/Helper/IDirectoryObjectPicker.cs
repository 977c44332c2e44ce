namespace taldario.PDFCreator.Setup.GUI.Helper
{
    public interface IDirectoryObjectPicker
    {
        PickerResult InvokePickUser();
    }
}
