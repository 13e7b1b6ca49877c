/*
 * Builds the default limit tables once, when the type is first used: one table for the system
 * level and one for the global level. Each table maps every Charger value except NOT_SET to a
 * dictionary of named ranges taken from SystemLimitConstants or GlobalLimitConstants.
 * getDfaultLimits then returns the stored dictionary for a given charger and level. Both tables
 * are filled by static field initializers, so any exception thrown by the constants classes
 * surfaces as a TypeInitializationException on first use.
 */
using System;
using System.Collections.Generic;

namespace UHPC_Control
{
    class LimitsDefaults
    {
        public class DefaultValues { }

        /// <summary>
        /// These initializers run in text order before any method of the class. setDefaultLimits
        /// must not read either field, because both are still null while it runs.
        /// </summary>
        private static readonly Dictionary<Charger, Dictionary<String, GeneralRangeValues>> defaultSystemLimitsMap = setDefaultLimits(LimitLevel.SYSTEM);
        private static readonly Dictionary<Charger, Dictionary<String, GeneralRangeValues>> defaultGlobalLimitsMap = setDefaultLimits(LimitLevel.GLOBAL);

        /// <summary>
        /// Returns the dictionary held in the table, not a copy, so any change a caller makes to it
        /// alters the defaults that every later caller sees. NOT_SET has no entry, so asking for it
        /// throws KeyNotFoundException. A level other than SYSTEM or GLOBAL returns null.
        /// </summary>
        public static Dictionary<String, GeneralRangeValues> getDfaultLimits(Charger charger, LimitLevel limitLevel)
        {
            switch (limitLevel)
            {
                case LimitLevel.SYSTEM:
                    return defaultSystemLimitsMap[charger];

                case LimitLevel.GLOBAL:
                    return defaultGlobalLimitsMap[charger];

                default:
                    return null;
            }
        }

        private static Dictionary<Charger, Dictionary<String, GeneralRangeValues>> setDefaultLimits(LimitLevel limitLevel)
        {
            Dictionary<Charger, Dictionary<String, GeneralRangeValues>> defaultLimitsMap = new Dictionary<Charger, Dictionary<string, GeneralRangeValues>>();
            // Enum.GetValues walks every Charger member. A member with no case in the switches
            // below is stored with a null value rather than skipped; NOT_SET is the one member
            // left out.
            foreach (Charger charger in Enum.GetValues(typeof(Charger)))
            {
                if (charger == Charger.NOT_SET) continue;
                defaultLimitsMap[charger] = getDefaultValuesForCharger(charger, limitLevel);
            }

            return defaultLimitsMap;
        }

        private static Dictionary<string, GeneralRangeValues> getDefaultValuesForCharger(Charger charger, LimitLevel limitLevel)
        {
            switch (limitLevel)
            {
                case LimitLevel.SYSTEM:
                    return getDefaultSystemValues(charger);

                case LimitLevel.GLOBAL:
                    return getDefaultGlobalValues(charger);

                default:
                    return null;
            }
        }

        /// <summary>
        /// Each charger pairs its own defaults with the shared getDefaultValues conversion, and the
        /// global variant below mirrors this with GlobalLimitConstants.
        /// </summary>
        private static Dictionary<String, GeneralRangeValues> getDefaultSystemValues(Charger charger)
        {
            switch (charger)
            {
                case Charger.OneAmp:
                    return SystemLimitConstants.getDefaultValues(SystemLimitConstants.getOneAmpDefaults());

                case Charger.TenAmp:
                    return SystemLimitConstants.getDefaultValues(SystemLimitConstants.getTenAmpDefaults());

                case Charger.TwentyAmp:
                    return SystemLimitConstants.getDefaultValues(SystemLimitConstants.getTwentyAmpDefaults());

                case Charger.TwoAmp:
                    return SystemLimitConstants.getDefaultValues(SystemLimitConstants.getTwoAmpDefaults());

                default:
                    return null;
            }
        }

        private static Dictionary<String, GeneralRangeValues> getDefaultGlobalValues(Charger charger)
        {
            switch (charger)
            {
                case Charger.OneAmp:
                    return GlobalLimitConstants.getDefaultValues(GlobalLimitConstants.getOneAmpDefaults());

                case Charger.TenAmp:
                    return GlobalLimitConstants.getDefaultValues(GlobalLimitConstants.getTenAmpDefaults());

                case Charger.TwentyAmp:
                    return GlobalLimitConstants.getDefaultValues(GlobalLimitConstants.getTwentyAmpDefaults());

                case Charger.TwoAmp:
                    return GlobalLimitConstants.getDefaultValues(GlobalLimitConstants.getTwoAmpDefaults());

                default:
                    return null;
            }
        }
    }
}
