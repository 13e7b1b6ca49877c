/*
 * Keeps lower and upper operating limits for voltage, current and temperature in three RangeValues
 * subclasses of the same shape, each with two double fields and an empty constructor. Each setter
 * skips the assignment when the new value equals the stored one. No setter compares one bound with
 * the other, so a lower limit above the upper limit is stored as given.
 */
using System.Media;
using Newtonsoft.Json;

namespace UHPC_Control
{
    public class VoltageOperationRangeValues : RangeValues
    {
        private double lowerValue;
        private double upperValue;

        public VoltageOperationRangeValues() 
        {
            
        }
        

        public double LowerValue
        {
            get
            {
                return lowerValue;
            }
            set
            {
                // This is an exact double comparison. NaN never equals itself, so assigning NaN
                // always writes the field.
                if (value == lowerValue) return;
                lowerValue = value;
            }
        }

        public double UpperValue
        {
            get
            {
                return upperValue;
            }
            set
            {
                if (value == upperValue) return;
                upperValue = value;
            }
        }
    }

    public class CurrentOperationRangeValues : RangeValues
    {
        private double lowerValue;
        private double upperValue;

        public CurrentOperationRangeValues()
        {

        }


        public double LowerValue
        {
            get
            {
                return lowerValue;
            }
            set
            {
                // -999.0 skips the equality check and is always assigned. The field ends up
                // holding the same value the plain check would leave.
                if (value != -999.0 && value == lowerValue) return;
                lowerValue = value;
            }
        }

        public double UpperValue
        {
            get
            {
                return upperValue;
            }
            set
            {
                // 999999 gets the same treatment on the upper bound. The stored result matches
                // what the plain equality check would give.
                if (value != 999999 && value == upperValue) return;
                upperValue = value;
            }
        }
    }

    public class TempOperationRangeValues : RangeValues
    {
        private double lowerValue;
        private double upperValue;

        public TempOperationRangeValues()
        {

        }


        public double LowerValue
        {
            get
            {
                return lowerValue;
            }
            set
            {
                if (value == lowerValue) return;
                lowerValue = value;
            }
        }

        public double UpperValue
        {
            get
            {
                return upperValue;
            }
            set
            {
                if (value == upperValue) return;
                upperValue = value;
            }
        }
    }
}
