/*
 * Inverts a boolean for WPF bindings, choosing its branch from the binding's target type rather
 * than from the value; a null nullable value passes through unchanged, and the reverse direction
 * reuses the same inversion.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace taldario.PDFCreator.Setup.GUI.Converter
{
    /// <summary>
    /// Negates a bool or nullable bool value; a null nullable bool stays null.
    /// </summary>
    [ValueConversion(typeof(bool), typeof(bool))]
    [ValueConversion(typeof(bool?), typeof(bool))]
    public class BoolNegationConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (targetType == typeof(bool?))
            {
                var nullBool = (bool?)value;
                // Example: true becomes false, and null stays null.
                return nullBool == null ? default(bool?) : !nullBool;
            }

            if (targetType == typeof(bool))
            {
                // Unboxing fails if the value is null or not a bool.
                return !(bool)value;
            }

            throw new InvalidOperationException("The target must be a boolean");
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Negating twice restores the original value, so converting back is the same
            // operation.
            return Convert(value, targetType, parameter, culture);
        }
    }
}
