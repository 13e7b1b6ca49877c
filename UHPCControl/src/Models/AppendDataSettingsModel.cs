/*
 * Holds the user's choices for what extra data gets appended: one FeatureState that defaults to
 * Prompt and eight boolean flags that all default to true. Each property is a plain backing field,
 * and its setter returns early when the new value equals the stored one. Nothing else happens on a
 * change, so there are no events, no validation and no rules between properties, and callers can
 * set the flags in any order.
 */
namespace UHPC_Control.Models
{
    public class AppendDataSettingsModel
    {
        #region Class Properties
        /// <summary>
        /// Starts as FeatureState.Prompt; RememberAppendData is the only member here that is not a
        /// boolean.
        /// </summary>
        private FeatureState rememberAppendData = FeatureState.Prompt;
        public FeatureState RememberAppendData
        {
            get
            {
                return rememberAppendData;
            }
            set
            {
                // An equal value returns before the write, and no change notification follows
                // either way, so the check only avoids a redundant assignment.
                if (value == rememberAppendData) { return; }
                rememberAppendData = value;
            }
        }
        /// <summary>
        /// Every append flag starts true, so a fresh instance has every item switched on until a
        /// caller clears it.
        /// </summary>
        private bool appendRunTime = true;
        public bool AppendRunTime
        {
            get
            {
                return appendRunTime;
            }
            set
            {
                if (value == appendRunTime) { return; }
                appendRunTime = value;
            }
        }
        private bool appendCapacity = true;
        public bool AppendCapacity
        {
            get
            {
                return appendCapacity;
            }
            set
            {
                if (value == appendCapacity) { return; }
                appendCapacity = value;
            }
        }
        private bool appendCycleNumber = true;
        public bool AppendCycleNumber
        {
            get
            {
                return appendCycleNumber;
            }
            set
            {
                if (value == appendCycleNumber) { return; }
                appendCycleNumber = value;
            }
        }
        private bool appendStepNumber = true;
        public bool AppendStepNumber
        {
            get
            {
                return appendStepNumber;
            }
            set
            {
                if (value == appendStepNumber) { return; }
                appendStepNumber = value;
            }
        }
        private bool appendCellMass = true;
        public bool AppendCellMass
        {
            get
            {
                return appendCellMass;
            }
            set
            {
                if (value == appendCellMass) { return; }
                appendCellMass = value;
            }
        }
        private bool appendCellCapacity = true;
        public bool AppendCellCapacity
        {
            get
            {
                return appendCellCapacity;
            }
            set
            {
                if (value == appendCellCapacity) { return; }
                appendCellCapacity = value;
            }
        }
        private bool appendProtocolFile = true;
        public bool AppendProtocolFile
        {
            get
            {
                return appendProtocolFile;
            }
            set
            {
                if (value == appendProtocolFile) { return; }
                appendProtocolFile = value;
            }
        }
        /// <summary>
        /// This follows the same pattern as the other flags: it defaults to true and returns early
        /// on an unchanged value.
        /// </summary>
        private bool appendCustomVariables = true;
        public bool AppendCustomVariables
        {
            get
            {
                return appendCustomVariables;
            }
            set
            {
                if(value == appendCustomVariables) { return; }
                appendCustomVariables = value; 
            }
        }

        #endregion
    }
}
