/*
 * Turns a set of six voltage, current and temperature bounds into a dictionary of range entries
 * keyed by limit type. One of four preset factories fills a GloabalDefaultValues object.
 * getDefaultValues then turns each lower/upper pair into a GeneralRangeValues through
 * setRangeValues. Each entry is stored under the same type string it is built with.
 */
using System.Collections.Generic;

namespace UHPC_Control
{
    class GlobalLimitConstants
    {
        /// <summary>
        /// These string constants serve both as dictionary keys and as the type given to each
        /// GeneralRangeValues, so both must stay the same string.
        /// </summary>
        public class GlobalLimitTypeList
        {
            public GlobalLimitTypeList() { }
            public static readonly string VoltageOperation = "VoltageOperation";
            public static readonly string CurrentOperation = "CurrentOperation";
            public static readonly string TempOperation = "TempOperation";
        }

        /// <summary>
        /// Any field not set in an initializer stays at 0.0, so a bare instance yields ranges of 0
        /// to 0.
        /// </summary>
        public class GloabalDefaultValues : LimitsDefaults.DefaultValues
        {
            public double VoltageOperation_UpperValue;
            public double VoltageOperation_LowerValue;
            public double CurrentOperation_UpperValue;
            public double CurrentOperation_LowerValue;
            public double TempOperation_UpperValue;
            public double TempOperation_LowerValue;
        }

        /// <summary>
        /// Reads all six fields of the argument, so a null argument throws NullReferenceException.
        /// The result always holds exactly three entries.
        /// </summary>
        public static Dictionary<string, GeneralRangeValues> getDefaultValues(GloabalDefaultValues defaultValues)
        {
            return new Dictionary<string, GeneralRangeValues>()
            {
                { GlobalLimitTypeList.VoltageOperation, setRangeValues(GlobalLimitTypeList.VoltageOperation, defaultValues.VoltageOperation_LowerValue, defaultValues.VoltageOperation_UpperValue)},
                { GlobalLimitTypeList.TempOperation, setRangeValues(GlobalLimitTypeList.TempOperation, defaultValues.TempOperation_LowerValue, defaultValues.TempOperation_UpperValue)},
                { GlobalLimitTypeList.CurrentOperation, setRangeValues(GlobalLimitTypeList.CurrentOperation, defaultValues.CurrentOperation_LowerValue, defaultValues.CurrentOperation_UpperValue)},
            };
        }

        /// <summary>
        /// The lower value comes before the upper value in the parameter order, and nothing checks
        /// that lower is not above upper.
        /// </summary>
        private static GeneralRangeValues setRangeValues(string type, double lowerValue, double upperValue)
        {
            return new GeneralRangeValues(type)
            {
                LowerValue = lowerValue,
                UpperValue = upperValue,
            };
        }

        /// <summary>
        /// The four presets differ only in the current upper bound. Voltage is always 0 to 5.0 and
        /// temperature is always -50 to 80.0.
        /// </summary>
        public static GloabalDefaultValues getOneAmpDefaults()
        {
            return new GloabalDefaultValues()
            {
                VoltageOperation_UpperValue = 5.0,
                VoltageOperation_LowerValue = 0.0,

                CurrentOperation_UpperValue = 1.05,
                CurrentOperation_LowerValue = 0.0,

                TempOperation_UpperValue = 80.0,
                TempOperation_LowerValue = -50,

            };
        }

        public static GloabalDefaultValues getTwoAmpDefaults()
        {
            return new GloabalDefaultValues()
            {
                VoltageOperation_UpperValue = 5.0,
                VoltageOperation_LowerValue = 0.0,

                CurrentOperation_UpperValue = 2.05,
                CurrentOperation_LowerValue = 0.0,

                TempOperation_UpperValue = 80.0,
                TempOperation_LowerValue = -50,

            };
        }

        public static GloabalDefaultValues getTenAmpDefaults()
        {
            return new GloabalDefaultValues()
            {
                VoltageOperation_UpperValue = 5.0,
                VoltageOperation_LowerValue = 0.0,

                CurrentOperation_UpperValue = 10.05,
                CurrentOperation_LowerValue = 0.0,

                TempOperation_UpperValue = 80.0,
                TempOperation_LowerValue = -50,

            };
        }

        /// <summary>
        /// The current upper bound follows the same pattern as the other presets: 20 plus 0.05
        /// gives 20.05.
        /// </summary>
        public static GloabalDefaultValues getTwentyAmpDefaults()
        {
            return new GloabalDefaultValues()
            {
                VoltageOperation_UpperValue = 5.0,
                VoltageOperation_LowerValue = 0.0,

                CurrentOperation_UpperValue = 20.05,
                CurrentOperation_LowerValue = 0.0,

                TempOperation_UpperValue = 80.0,
                TempOperation_LowerValue = -50,

            };
        }
    }
}
