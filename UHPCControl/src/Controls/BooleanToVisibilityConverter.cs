/*
 * Turns a bound boolean into Visible for true and Collapsed for false, and IsReversed inverts the
 * input first; converting back throws NotSupportedException.
 */
using System;
using System.Windows.Data;
using System.Windows;

namespace UHPC_Control.Controls
{
    public class BooleanToVisibilityConverter : System.Windows.Data.IValueConverter
    {
        public bool IsReversed { get; set; }
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Null converts to false, so a null binding collapses the element unless IsReversed is
            // set.
            bool boolValue = System.Convert.ToBoolean(value);
            if (IsReversed)
            {
                boolValue = !boolValue;
            }
            // False gives Collapsed rather than Hidden, so the element also gives up its layout
            // space.
            if (boolValue)
                return Visibility.Visible;
            else
                return Visibility.Collapsed;
        }

        /// <summary>
        /// Same mapping as above, for callers that pass a type name and a language string.
        /// </summary>
        public object Convert(object value, string typeName, object parameter, string language)
        {
            bool boolValue = System.Convert.ToBoolean(value);
            if (IsReversed)
            {
                boolValue = !boolValue;
            }

            if (boolValue)
                return Visibility.Visible;
            else
                return Visibility.Collapsed;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();

        }

        public object ConvertBack(object value, string typeName, object parameter, string language)
        {
            throw new NotSupportedException();
        }

    }
}
