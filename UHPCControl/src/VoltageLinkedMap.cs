namespace UHPC_Control
{
    /// <summary>
    /// The voltage of one linked channel as a measurement row carries it; a channel that is not
    /// linked writes an empty column.
    /// </summary>
    public class VoltageLinkedMap
    {
        public bool linked;
        public double voltageVal;
    }
}
