/*
 * Converts bound strings to upper case, lower case or leaves them unchanged, according to Case,
 * which starts as Upper. The casing rules come from the culture captured at construction rather
 * than the binding's culture argument; non-string values and null become an empty string, and
 * converting back is unsupported.
 */
using System;
using System.Globalization;
using System.Windows.Controls;
using System.Windows.Data;

namespace taldario.PDFCreator.Setup.GUI.Converter
{
    public class CaseConverter : IValueConverter
    {
        public CharacterCasing Case { get; set; }

        private CultureInfo _culture;

        public CaseConverter()
        {
            Case = CharacterCasing.Upper;
            // Captured once, so a later change to the thread's current culture does not affect
            // this instance.
            _culture = CultureInfo.CurrentCulture;
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is string)
            {
                switch (Case)
                {
                    case CharacterCasing.Lower:
                        return (value as string).ToLower(_culture);
                    case CharacterCasing.Normal:
                        return value as string;
                    case CharacterCasing.Upper:
                        return (value as string).ToUpper(_culture);
                    default:
                        return value as string;
                }
            }
            // Example: a bound int 5 or null displays as empty text.
            return string.Empty;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotImplementedException();
    }
}
