// Stand-in for taldario.LicenseValidator (the licence library): the licence server always refuses, so no licence is ever valid here.

namespace taldario.LicenseValidator.Interface.Tools
{
    public enum ValidationResult
    {
        Valid,
        WrongLength,
        InvalidCharacters
    }
}
