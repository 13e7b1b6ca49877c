/*
 * Turns a bound boolean into a blue brush for true and a red brush for false, and IsReversed swaps
 * the two; converting back throws NotSupportedException.
 */
using System;
using System.Windows.Data;
using System.Windows.Media;
using System.Windows;

namespace UHPC_Control.Controls
{
    [ValueConversion(typeof(Boolean), typeof(Boolean))]
    public class BooleanToColorConverter : System.Windows.Data.IValueConverter
    {
        public bool IsReversed { get; set; }
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // System.Convert.ToBoolean accepts bools, "True"/"False" strings and numbers (nonzero
            // is true); null gives false, so null shows red unless IsReversed is set.
            bool boolValue = System.Convert.ToBoolean(value);
            if (IsReversed)
            {
                boolValue = !boolValue;
            }
            // Each call creates a new brush instead of sharing one instance.
            if (boolValue)
                return new SolidColorBrush(Color.FromRgb(0, 0, 255));
            else
                return new SolidColorBrush(Color.FromRgb(255, 0, 0));
        }


        /// <summary>
        /// This overload takes a type name and a language string instead of Type and CultureInfo,
        /// and applies the same mapping.
        /// </summary>
        public object Convert(object value, string typeName, object parameter, string language)
        {
            bool boolValue = System.Convert.ToBoolean(value);
            if (IsReversed)
            {
                boolValue = !boolValue;
            }

            if (boolValue)
                return new SolidColorBrush(Color.FromRgb(0, 0, 255));
            else
                return new SolidColorBrush(Color.FromRgb(255, 0, 0));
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
