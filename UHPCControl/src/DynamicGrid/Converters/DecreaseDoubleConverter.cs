/*
 * Converts a bound value to double, treating null and NaN as 0, then subtracts the binding
 * parameter, rounds to two decimals and clamps the result at 0.
 */
using System;

namespace UHPC_Control.DynamicGrid.Converters
{
    [System.Windows.Data.ValueConversionAttribute(typeof(double), typeof(double))]
    public class DecreaseDoubleConverter : ValueGenericConverter<double>
    {
        protected override Func<object, System.Globalization.CultureInfo, double> ConvertMethod => 
            (value, culture) => 
            {
                if (value == null)
                    return 0;
                // Strings are parsed with the current culture rather than the culture argument,
                // and a non-numeric string throws FormatException.
                var tmp = System.Convert.ToDouble(value);
                if (!double.IsNaN(tmp))
                    return tmp;
                return 0;
            };

        /// <summary>
        /// Example: 5.257 with parameter 1 gives 4.26, while 1 with parameter 3 gives -2, which is
        /// clamped to 0.
        /// </summary>
        protected override Func<double, double, double> ApplyParameterMethod => 
            (value, parameter) => 
                Math.Max(Math.Round(value - parameter, 2), 0);
    }
}
