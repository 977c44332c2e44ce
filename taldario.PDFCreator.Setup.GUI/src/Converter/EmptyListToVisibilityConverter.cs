/*
 * Maps a bound collection to one of two settable Visibility values: FilledValue for an IList
 * holding at least one item, otherwise EmptyValue. Null, non-list values and empty lists all yield
 * EmptyValue. Both properties default to Visible unless they are set.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace taldario.PDFCreator.Setup.GUI.Converter
{
    public class EmptyListToVisibilityConverter: DependencyObject, IValueConverter
    {
        public Visibility EmptyValue { get; set; }
        public Visibility FilledValue { get; set; }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is IList list && list.Count > 0)
                return FilledValue;

            return EmptyValue;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
