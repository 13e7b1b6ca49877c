using System.ComponentModel;

namespace UHPC_Control
{
    public enum Charger
    {
        NOT_SET = 0, // no charger: left by legacy protocol files and the legacy configuration
        OneAmp = 1,
        TwoAmp = 2,
        TwentyAmp = 3,
        TenAmp = 4
    }

    public enum CMMenu
    {
        Append = 0,
        InsertAbove = 1,
        InsertBelow = 2,
        Delete = 3,
        AddtoLoop = 4
    }

    public enum ChannelProperty
    {
        MASS = 0,
        CAPACITY = 1,
        DESCRIPTION = 2,
        PROTOCOL_FILE = 3,
        DATA_FILE = 4,
        CELL_ID = 5
    }

    public enum ChannelActions
    {
        START = 0,
        STOP = 1,
        SUSPEND = 2,
        RESUME = 3,
        END_STEP = 4
    }

    public enum ChannelStatus
    {
        InError = 0,
        Idle = 1,
        Loaded = 2,
        Completed = 3,
        Running = 4,
        Suspended = 5,
        Disabled = 6
    }

    public enum CurrentRangeResistor
    {
        OneHundredMicroAmp = 0,
        TwoHundredMicroAmp = 1,
        OneMilliAmp = 2,
        TwoMilliAmp = 3,
        TenMilliAmp = 4,
        TwentyMilliAmp = 5,
        OneHundredMilliAmp = 6,
        TwoHundredMilliAmp = 7,
        OneAmp = 8,
        TwoAmp = 9,
        TenAmp = 10,
        TwentyAmp = 11,
        None = 12,

    }
    public enum CUnits
    {
        /// <summary>
        /// Ah
        /// </summary>
        Ah = 0,

        /// <summary>
        /// mAh
        /// </summary>
        mAh = 1,

        /// <summary>
        /// uAh
        /// </summary>
        uAh = 2,

        /// <summary>
        /// Ah/g
        /// </summary>
        Ahg = 3,

        /// <summary>
        /// mAh/g
        /// </summary>
        mAhg = 4,

        /// <summary>
        /// uAh/g
        /// </summary>
        uAhg = 5
    }

    public enum AndOr
    {
        /// <summary>
        /// Or
        /// </summary>
        OR = 0,

        /// <summary>
        /// And
        /// </summary>
        AND = 1


    }


    public enum EIS_ERROR_FALLBACK
    {
        /// <summary>
        /// Skip Frequency point
        /// </summary>
        [Description("Skip Frequency point on failure")]
        Skip = 0,

        /// <summary>
        /// Stop Protocol
        /// </summary>
        [Description("Stop protocol on failure")]
        Stop = 1,

        /// <summary>
        /// Suspend Protocol
        /// </summary>
        [Description("Suspend protocol on failure")]
        Suspend = 2

    }

}
