namespace UHPC_Control
{
    /// <summary>
    /// Whether a channel of a batch start can start, or what keeps it from starting.
    /// </summary>
    public class BatchChannelStatusModel
    {
        public string ChannelNumber { get; set; }
        public RunIssue Status { get; set; }

        // BatchControlStatusList shows the items as text
        public override string ToString()
        {
            return "Channel " + ChannelNumber + ": " + Status;
        }
    }
}
