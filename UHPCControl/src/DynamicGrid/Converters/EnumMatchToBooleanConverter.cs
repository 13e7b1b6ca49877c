/*
 * Binds an enum to a bool by comparing names. Convert reports whether the value's text equals the
 * parameter's text, ignoring case, and ConvertBack turns true back into the member named by the
 * parameter.
 */
using System;
using System.Windows.Data;

namespace UHPC_Control.DynamicGrid.Converters
{
    public class EnumMatchToBooleanConverter : IValueConverter
    {
        /// <summary>
        /// A null value or parameter gives false. ChannelStatus.Running with parameter "running"
        /// gives true.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value == null || parameter == null)
                return false;
            var checkValue = value.ToString();
            var targetValue = parameter.ToString();
            return string.Equals(checkValue, targetValue, StringComparison.InvariantCultureIgnoreCase);
        }

        /// <summary>
        /// True parses the parameter as a member of targetType and throws if no member has that
        /// name. False gives null.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value == null || parameter == null)
                return null;

            bool useValue = (bool)value;
            string targetValue = parameter.ToString();
            if (useValue)
                return Enum.Parse(targetType, targetValue);

            return null;
        }
    }
}
