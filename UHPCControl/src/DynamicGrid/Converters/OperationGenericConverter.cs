/*
 * Base for multi-value converters. The base class converts the bound values into a list of T, the
 * subclass's BinaryMethod combines the first two, the binding parameter is applied, and the result
 * is changed to the target type. Missing input returns DependencyProperty.UnsetValue, which makes
 * WPF use the binding's fallback value.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Data;

namespace UHPC_Control.DynamicGrid.Converters
{
    public abstract class OperationGenericConverter<T> : BaseGenericConverter<T>, IMultiValueConverter
    {
        protected abstract Func<T, T, T> BinaryMethod { get; }

        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (values == null ||
                values.Length == 0)
                return DependencyProperty.UnsetValue;

            var realValues = Convert(values, culture);
            // Entries after the second are ignored. Fewer than two after conversion means no
            // result.
            if (realValues.Count < 2)
                return DependencyProperty.UnsetValue;

            var returnValue = BinaryMethod(realValues[0], realValues[1]);
            ApplyParameter(parameter, culture, ref returnValue);
            return System.Convert.ChangeType(returnValue, targetType);
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }
    }
}
