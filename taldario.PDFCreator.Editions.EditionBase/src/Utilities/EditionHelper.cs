namespace taldario.PDFCreator.Utilities
{
    public class EditionHelper
    {
        public EditionHelper(Edition edition, bool isLicensedEdition)
        {
            Edition = edition;
            IsLicensedEdition = isLicensedEdition;
        }

        public Edition Edition { get; }
        public bool IsLicensedEdition { get; }
    }
}
