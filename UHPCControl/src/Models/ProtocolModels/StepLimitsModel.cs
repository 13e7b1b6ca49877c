/*
 * Holds the upper and lower thresholds of one protocol step for voltage, current, capacity, time
 * and temperature, each a double property over a private field. Nothing here checks that a lower
 * value stays at or below its upper one, and every value is 0 until set.
 */
namespace UHPC_Control.Models.ProtocolModels
{
    /// <summary>
    /// Upper and lower limit values of a protocol step.
    /// </summary>
    public class StepLimitsModel
    {
        /// <summary>
        /// Each field backs exactly one property, so writing one bound never changes another.
        /// </summary>
        private double voltageUpperValue;
        private double voltageLowerValue;
        private double currentUpperValue;
        private double currentLowerValue;
        private double capacityUpperValue;
        private double capacityLowerValue;
        private double timeUpperValue;
        private double timeLowerValue;
        private double tempUpperValue;
        private double tempLowerValue;
        // ─── user-facing trigger thresholds ───────────────────────────
        public double VoltageUpperValue { get => voltageUpperValue; set { if (value == voltageUpperValue) return; voltageUpperValue = value; } }
        /// <summary>
        /// The setter returns early when the new value equals the stored one; nothing else runs, so
        /// the result matches a plain assignment, and NaN compares unequal and is always written.
        /// </summary>
        public double VoltageLowerValue { get => voltageLowerValue; set { if (value == voltageLowerValue) return; voltageLowerValue = value; } }
        public double CurrentUpperValue { get => currentUpperValue; set { if (value == currentUpperValue) return; currentUpperValue = value; } }
        public double CurrentLowerValue { get => currentLowerValue; set { if (value == currentLowerValue) return; currentLowerValue = value; } }
        public double CapacityUpperValue { get => capacityUpperValue; set { if (value == capacityUpperValue) return; capacityUpperValue = value; } }
        public double CapacityLowerValue { get => capacityLowerValue; set { if (value == capacityLowerValue) return; capacityLowerValue = value; } }
        public double TimeUpperValue { get => timeUpperValue; set { if (value == timeUpperValue) return; timeUpperValue = value; } }
        public double TimeLowerValue { get => timeLowerValue; set { if (value == timeLowerValue) return; timeLowerValue = value; } }
        public double TempUpperValue { get => tempUpperValue; set { if (value == tempUpperValue) return; tempUpperValue = value; } }
        /// <summary>
        /// The temperature bounds follow the same pattern, and the class gives no units for any
        /// value.
        /// </summary>
        public double TempLowerValue { get => tempLowerValue; set { if (value == tempLowerValue) return; tempLowerValue = value; } }
    }
}
