/*
 * Base for single-value converters. The bound value is converted into a T that starts as new T(),
 * the binding parameter is applied, and the result is changed to the target type.
 */
using System;
using System.Windows;
using System.Windows.Data;

namespace UHPC_Control.DynamicGrid.Converters
{
    public abstract class ValueGenericConverter<T>
        : BaseGenericConverter<T>, IValueConverter where T : new()
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            var returnValue = new T();

            // A failed conversion returns DependencyProperty.UnsetValue, so WPF shows the
            // binding's fallback value instead.
            if (!Convert(value, culture, ref returnValue))
                return DependencyProperty.UnsetValue;

            ApplyParameter(parameter, culture, ref returnValue);
            return System.Convert.ChangeType(returnValue, targetType);
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }
    }
}
