namespace taldario.PDFCreator.Setup.GUI.Helper
{
    /// <summary>
    /// Kinds of change in a release's change log (ChangeLogItem.Type holds the name).
    /// </summary>
    public enum UpdateChangeType
    {
        Incompatible,
        Feature,
        Bugfix,
        Other
    }
}
