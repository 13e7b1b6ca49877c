using System.Collections.Generic;
using UHPC_Control.Models.EISModels;

namespace UHPC_Control.Models.ProtocolModels
{
    /// <summary>
    /// One step of a .pro2 protocol file. A loop (StepType.Repeat) holds its steps in
    /// ChildProtocolStepList and runs them TimesToLoop times.
    /// </summary>
    public class ProtocolStepModel
    {
        public StepType StepType { get; set; } = StepType.NONE;
        public StepLimitsModel SLimits { get; set; }
        public string Current { get; set; }
        public string Voltage { get; set; }
        public string CurrentUnitSelected { get; set; }
        public string TemperatureTarget { get; set; }
        public ITalvovioEISModel TalvovioEISModel { get; set; }
        public bool StepRemoved { get; set; }
        public int TimesToLoop { get; set; }
        public List<ProtocolStepModel> ChildProtocolStepList { get; set; }
        public List<StepConditionModel> StepConditions { get; set; } = new List<StepConditionModel>();
    }
}
