namespace UHPC_Control.Models
{
    /// <summary>
    /// A current range of the controller and the currents at which the dynamic current ranging
    /// leaves it (exitCurrent), may enter it (maximumEntryCurrent) and ranges up out of it
    /// (rangeUpAboveCurrent), in A. Stored in the configuration when advanced dynamic current is on.
    /// </summary>
    public class DynamicResistor
    {
        public CurrentRangeResistor currentRangeResistor;
        public double exitCurrent { get; set; }
        public double maximumEntryCurrent { get; set; }
        public double rangeUpAboveCurrent { get; set; }

        public DynamicResistor(CurrentRangeResistor currentRangeResistor, double exitCurrent, double maximumEntryCurrent, double rangeUpAboveCurrent)
        {
            this.currentRangeResistor = currentRangeResistor;
            this.exitCurrent = exitCurrent;
            this.maximumEntryCurrent = maximumEntryCurrent;
            this.rangeUpAboveCurrent = rangeUpAboveCurrent;
        }

        public DynamicResistor Copy()
        {
            return new DynamicResistor(currentRangeResistor, exitCurrent, maximumEntryCurrent, rangeUpAboveCurrent);
        }
    }
}
