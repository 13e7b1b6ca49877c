/*
 * Multi-value converter that turns each bound value into a double, with null and NaN becoming 0.
 * It divides the first value by the second and rounds the quotient to the number of decimals given
 * by the parameter.
 */
using System;

namespace UHPC_Control.DynamicGrid.Converters
{
    [System.Windows.Data.ValueConversionAttribute(typeof(double[]), typeof(double))]
    public class DivideDoubleConverter : OperationGenericConverter<double>
    {
        protected override Func<object, System.Globalization.CultureInfo, double> ConvertMethod => 
            (value, culture) => 
            {
                if (value == null)
                    return 0;
                var tmp = System.Convert.ToDouble(value);
                if (!double.IsNaN(tmp))
                    return tmp;
                return 0;
            };

        /// <summary>
        /// A divisor whose magnitude is below double.Epsilon, including 0, yields 0 instead of
        /// Infinity or NaN, so 7 / 0 gives 0.
        /// </summary>
        protected override Func<double, double, double> BinaryMethod => 
            (value1, value2) =>
                Math.Abs(value2) < double.Epsilon ? 0 : value1 / value2;

        /// <summary>
        /// The number of decimals is |parameter| through Convert.ToInt32, so -2 acts like 2 and 22
        /// / 7 = 3.142857… becomes 3.14. A value above 15 makes Math.Round throw.
        /// </summary>
        protected override Func<double, double, double> ApplyParameterMethod => 
            (value, parameter) => 
                Math.Round(value, System.Convert.ToInt32(Math.Abs(parameter)));
    }
}
