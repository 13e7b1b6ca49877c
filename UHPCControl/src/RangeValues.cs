/*
 * Defines a mutable lower/upper pair of doubles and a variant that carries a fixed text label.
 * Nothing keeps LowerValue at or below UpperValue, and a new instance starts with both at 0.
 */
namespace UHPC_Control
{
    public class RangeValues
    {
        private double lowerValue;
        private double upperValue;


        /// <summary>
        /// Lowest Allowable Value
        /// </summary>
        public double LowerValue
        {
            get
            {
                return lowerValue;
            }
            set
            {
                if (value == lowerValue)
                    return;
                lowerValue = value;
            }
        }

        /// <summary>
        /// Highest Allowable Value
        /// </summary>
        public double UpperValue
        {
            get
            {
                return upperValue;
            }
            set
            {
                if (value == upperValue)
                    return;
                upperValue = value;
            }
        }
    }

    public class GeneralRangeValues : RangeValues
    {
        private string rangeValueType;
        /// <summary>
        /// The label can only be given here; RangeValueType has no setter, so it stays fixed for
        /// the object's life.
        /// </summary>
        public GeneralRangeValues(string rangeValueType)
        {
            this.rangeValueType = rangeValueType;
        }

        public string RangeValueType
        {
            get
            {
                return rangeValueType;
            }
        }
    }
}
