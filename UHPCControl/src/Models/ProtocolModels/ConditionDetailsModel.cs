namespace UHPC_Control.Models.ProtocolModels
{
    /// <summary>
    /// One statement of a step condition, e.g. "voltage" "&gt;" "4.2" "V".
    /// </summary>
    public class ConditionDetailsModel
    {
        public string LeftSideCondition { get; set; }
        public string ConditionOperator { get; set; }
        public string RightSideCondition { get; set; }
        public string RightSideUnits { get; set; }
    }
}
