/*
 * Holds the allowed ranges for one limit level as six lower/upper pairs: a set-point range and an
 * operation range each for voltage, current and temperature. All six range objects exist from
 * construction, so each property returns an object whose bounds can be edited in place. CopyPaste
 * makes an independent copy for a level the caller chooses, writing each bound into the new
 * instance's own range objects.
 */
using UHPC_Control.Services;

namespace UHPC_Control
{
    public class LimitType
    {
        /// <summary>
        /// Set only by the constructor; CopyPaste takes its level as a parameter, so a copy may
        /// carry a different level than its source.
        /// </summary>
        private LimitLevel limitLevel;
        private VoltageOperationRangeValues voltageOperation;
        private CurrentOperationRangeValues currentOperation;
        private TempOperationRangeValues tempOperation;

        // Default values invalid enough to where you know not to accept them
        private RangeValues voltageSetPoint = new RangeValues();
        /// <summary>
        /// Like the voltage set point, a new RangeValues starts with both bounds at 0.
        /// </summary>
        private RangeValues currentSetPoint = new RangeValues();
        private RangeValues tempSetPoint = new RangeValues();

        public LimitType(LimitLevel limitLevel)
        {
            this.limitLevel = limitLevel;
            // CopyPaste needs these and the set-point fields to be non-null, because it writes
            // into them instead of replacing them.
            voltageOperation = new VoltageOperationRangeValues();
            currentOperation = new CurrentOperationRangeValues();
            tempOperation = new TempOperationRangeValues();
        }

        #region Properties

        /// <summary>
        /// The the voltage set point range values(for single phase).
        /// </summary>
        public RangeValues VoltageSetPoint
        {
            get
            {
                return voltageSetPoint;
            }
            set
            {
                // RangeValues shows no == overload, so this compares references: only the same
                // instance is skipped, and a different instance with equal bounds is still stored.
                if (value == voltageSetPoint)
                    return;
                voltageSetPoint = value;
            }
        }


        /// <summary>
        /// The voltage operation range values(for single phase).
        /// </summary>
        public VoltageOperationRangeValues VoltageOperation
        {
            get
            {
                return voltageOperation;
            }
            set
            {
                if (value == voltageOperation)
                    return;
                voltageOperation = value;
            }
        }


        /// <summary>
        /// The current set point range values(for single phase).
        /// </summary>
        public RangeValues CurrentSetPoint
        {
            get
            {
                return currentSetPoint;
            }
            set
            {
                if (value == currentSetPoint)
                    return;
                currentSetPoint = value;
            }
        }


        /// <summary>
        /// The current operation range values(for single phase).
        /// </summary>
        public CurrentOperationRangeValues CurrentOperation
        {
            get
            {
                return currentOperation;
            }
            set
            {
                if (value == currentOperation)
                    return;
                currentOperation = value;
            }
        }


        /// <summary>
        /// The temperature set point range values.
        /// </summary>
        public RangeValues TempSetPoint
        {
            get
            {
                return tempSetPoint;
            }
            set
            {
                if (value == tempSetPoint)
                    return;
                tempSetPoint = value;
            }
        }


        /// <summary>
        /// The temperature operation range values.
        /// </summary>
        public TempOperationRangeValues TempOperation
        {
            get
            {
                return tempOperation;
            }
            set
            {
                if (value == tempOperation)
                    return;
                tempOperation = value;
            }
        }
        #endregion


        #region Functions
        /// <summary>
        /// Deep copy values.
        /// </summary>
        /// <returns>Copy of original.</returns>
        public LimitType CopyPaste(LimitLevel limitLevel)
        {
            // A nested initializer such as VoltageSetPoint = { ... } does not call the setter; it
            // reads the new instance's existing range object and sets its bounds, so source and
            // copy never share range objects. Example: a source TempOperation of 10 to 60 gives
            // the copy its own TempOperation of 10 to 60, and later edits to one leave the other
            // unchanged.
            LimitType newLimitType = new LimitType(limitLevel)
            {
                VoltageSetPoint = { LowerValue = VoltageSetPoint.LowerValue, UpperValue = VoltageSetPoint.UpperValue },
                VoltageOperation = { LowerValue = VoltageOperation.LowerValue, UpperValue = VoltageOperation.UpperValue },
                CurrentSetPoint = { LowerValue = CurrentSetPoint.LowerValue, UpperValue = CurrentSetPoint.UpperValue },
                CurrentOperation = { LowerValue = CurrentOperation.LowerValue, UpperValue = CurrentOperation.UpperValue },
                TempSetPoint = { LowerValue = TempSetPoint.LowerValue, UpperValue = TempSetPoint.UpperValue },
                TempOperation = { LowerValue = TempOperation.LowerValue, UpperValue = TempOperation.UpperValue }
            };

            return newLimitType;
        }
        #endregion
    }
}
