using System.Collections.Generic;

namespace UHPC_Control.Models.ProtocolModels
{
    /// <summary>
    /// A protocol as a .pro2 file stores it (JSON): the charger it was written for and its steps.
    /// </summary>
    public class ProtocolModel
    {
        public Charger Charger { get; set; }
        public string LastUpdated { get; set; }
        public string Version { get; set; }
        public List<ProtocolStepModel> ProtocolStepList { get; set; }
    }
}
