using System;
using System.Collections.Generic;
using System.Globalization;

namespace UHPC_Control.DynamicGrid.Converters
{
    /// <summary>
    /// Converts bound values to T with ConvertMethod and applies the converter parameter with
    /// ApplyParameterMethod. A value that does not convert is left out (multi-binding) or makes
    /// the conversion fail (single binding).
    /// </summary>
    public abstract class BaseGenericConverter<T>
    {
        protected abstract Func<object, CultureInfo, T> ConvertMethod { get; }

        protected abstract Func<T, T, T> ApplyParameterMethod { get; }

        protected bool Convert(object value, CultureInfo culture, ref T result)
        {
            try
            {
                result = ConvertMethod(value, culture);
                return true;
            }
            catch (Exception)
            {
                // a value WPF has not resolved yet (e.g. DependencyProperty.UnsetValue) does not convert
                return false;
            }
        }

        protected List<T> Convert(object[] values, CultureInfo culture)
        {
            List<T> result = new List<T>();
            foreach (object value in values)
            {
                T converted = default(T);
                if (Convert(value, culture, ref converted))
                {
                    result.Add(converted);
                }
            }
            return result;
        }

        protected void ApplyParameter(object parameter, CultureInfo culture, ref T value)
        {
            T convertedParameter = default(T);
            if (parameter != null && Convert(parameter, culture, ref convertedParameter))
            {
                value = ApplyParameterMethod(value, convertedParameter);
            }
        }
    }
}
