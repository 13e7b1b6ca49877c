/*
 * Twelve public boolean enable flags, all true by default, named for two six-step decade series of
 * resistors: one from twenty amps down to two hundred microamps, and one from ten amps down to one
 * hundred microamps.
 */
namespace UHPC_Control.Models
{
    public class ResistorsModel
    {
        public bool EnableTwentyAmpResistor = true;
        public bool EnableTwoAmpResistor = true;
        public bool EnableTwoHundredMilliAmpResistor = true;
        public bool EnableTwentyMilliAmpResistor = true;
        public bool EnableTwoMilliAmpResistor = true;
        public bool EnableTwoHundredMicroAmpResistor = true;

        public bool EnableTenAmpResistor = true;
        public bool EnableOneAmpResistor = true;
        public bool EnableOneHundredMilliAmpResistor = true;
        public bool EnableTenMilliAmpResistor = true;
        public bool EnableOneMilliAmpResistor = true;
        public bool EnableOneHundredMicroAmpResistor = true;
    }
}
