namespace taldario.PDFCreator.Setup.Shared
{
    /// <summary>
    /// How the setup offers the PDF editor. Some options carry two names that stand for one value:
    /// Never = Disabled (no offer), Trial = Offer (offered, downloaded before the install) and
    /// Activated = OfferWithEula = Business (the same, offered to the licensed editions on the business page).
    /// </summary>
    public enum PdfArchitectOfferOptions
    {
        Disabled,
        Never = Disabled,
        AfterInstallation,
        UserDecides,
        Offer,
        Trial = Offer,
        OfferWithEula,
        Activated = OfferWithEula,
        Business = OfferWithEula
    }
}
