/*
 * Defines the names of the system set-point limits. It builds, from a SystemDefaultValues
 * instance, a dictionary of voltage, current and temperature ranges keyed by those names. Four
 * factory methods supply per-charger values to pass to getDefaultValues. Each call creates new
 * objects, so a result can be changed without affecting later calls.
 */
using System;
using System.Collections.Generic;
using UHPC_Control.Services;

namespace UHPC_Control
{
    class SystemLimitConstants
    {
        /// <summary>
        /// Keys of the dictionary that getDefaultValues returns, also used as each range's type
        /// name.
        /// </summary>
        public class SystemLimitTypeList
        {
            public static readonly string VoltageSetPoint = "VoltageSetPoint";
            public static readonly string CurrentSetPoint = "CurrentSetPoint";
            public static readonly string TempSetPoint = "TempSetPoint";
        }


        /// <summary>
        /// Gets dictionary containing default limit settings for charger
        /// </summary>
        /// <param name="defaultValues">Desired default setting for charger</param>
        /// <returns>Dictionary contain the desired default limits for charger</returns>
        public static Dictionary<string, GeneralRangeValues> getDefaultValues(SystemDefaultValues defaultValues)
        {
            // Each entry's key is the same string passed as its range's type, so the lookup key
            // and the stored type stay aligned. The lower bound is always passed before the upper.
            Dictionary<String, GeneralRangeValues> limits = new Dictionary<String, GeneralRangeValues>
            {
                { SystemLimitTypeList.VoltageSetPoint, setRangeValues(SystemLimitTypeList.VoltageSetPoint , defaultValues.VoltageSetPoint_LowerValue , defaultValues.VoltageSetPoint_UpperValue) },
                { SystemLimitTypeList.TempSetPoint, setRangeValues(SystemLimitTypeList.TempSetPoint, defaultValues.TempSetPoint_LowerValue, defaultValues.TempSetPoint_UpperValue) },
                { SystemLimitTypeList.CurrentSetPoint, setRangeValues(SystemLimitTypeList.CurrentSetPoint, defaultValues.CurrentSetPoint_LowerValue,defaultValues.CurrentSetPoint_UpperValue) }
            };
            return limits;
        }

        /// <summary>
        /// Creates a range carrying the given type name and copies both bounds into it unchanged.
        /// </summary>
        private static GeneralRangeValues setRangeValues(string type, double lowerValue, double upperValue)
        {
            GeneralRangeValues limit =new GeneralRangeValues(type);
            limit.LowerValue = lowerValue;
            limit.UpperValue = upperValue;
            return limit;
        }

        /// <summary>
        /// Extends the shared limit defaults type with one lower and one upper field for each of
        /// the three set points.
        /// </summary>
        public class SystemDefaultValues : LimitsDefaults.DefaultValues
        {
            public double VoltageSetPoint_UpperValue;
            public double VoltageSetPoint_LowerValue;
            public double CurrentSetPoint_UpperValue;
            public double CurrentSetPoint_LowerValue;
            public double TempSetPoint_UpperValue;
            public double TempSetPoint_LowerValue;
        }

        /// <summary>
        /// The four factories differ only in the current upper bound, which is the charger rating
        /// plus 0.2: 1.2, 2.2, 10.2 and 20.2. All of them share a voltage range of 0 to 5.2 and a
        /// temperature range of -150 to 500.
        /// </summary>
        public static SystemDefaultValues getOneAmpDefaults()
        {
            return new SystemDefaultValues
            {
                VoltageSetPoint_UpperValue = 5.2,
                VoltageSetPoint_LowerValue = 0,
                CurrentSetPoint_UpperValue = 1.2,
                CurrentSetPoint_LowerValue = 0,
                TempSetPoint_UpperValue = 500,
                TempSetPoint_LowerValue = -150
            };
        }

        public static SystemDefaultValues getTwoAmpDefaults()
        {
            return new SystemDefaultValues
            {
                VoltageSetPoint_UpperValue = 5.2,
                VoltageSetPoint_LowerValue = 0, 
                CurrentSetPoint_UpperValue = 2.2,
                CurrentSetPoint_LowerValue = 0,
                TempSetPoint_UpperValue = 500,
                TempSetPoint_LowerValue = -150
            };
        }

        public static SystemDefaultValues getTenAmpDefaults()
        {
            return new SystemDefaultValues
            {
                VoltageSetPoint_UpperValue = 5.2,
                VoltageSetPoint_LowerValue = 0,
                CurrentSetPoint_UpperValue = 10.2,
                CurrentSetPoint_LowerValue = 0,
                TempSetPoint_UpperValue = 500,
                TempSetPoint_LowerValue = -150
            };
        }

        /// <summary>
        /// Example: passing this result to getDefaultValues gives a CurrentSetPoint range of 0 to
        /// 20.2 and a VoltageSetPoint range of 0 to 5.2.
        /// </summary>
        public static SystemDefaultValues getTwentyAmpDefaults()
        {
            return new SystemDefaultValues
            {
                VoltageSetPoint_UpperValue = 5.2,
                VoltageSetPoint_LowerValue = 0,
                CurrentSetPoint_UpperValue = 20.2,
                CurrentSetPoint_LowerValue = 0,
                TempSetPoint_UpperValue = 500,
                TempSetPoint_LowerValue = -150
            };
        }
    }
}
