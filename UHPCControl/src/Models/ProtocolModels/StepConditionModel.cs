using System.Collections.Generic;

namespace UHPC_Control.Models.ProtocolModels
{
    /// <summary>
    /// A condition of a protocol step (e.g. "End step" "Any time") and the statements it joins
    /// with ConditionAndOr.
    /// </summary>
    public class StepConditionModel
    {
        public string ConditionType { get; set; }
        public string ConditionModifier { get; set; }
        public AndOr ConditionAndOr { get; set; }
        public List<ConditionDetailsModel> ConditionDetails { get; set; }
    }
}
