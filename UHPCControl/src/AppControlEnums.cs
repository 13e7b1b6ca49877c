using System.ComponentModel;

namespace UHPC_Control
{
public enum Safety {
    None,             //Safety system has not been told anything about the cell
    Standby,          //Safety when there is no cell present
    Measuring,        //Safety when cell is being tested
    InternalEmergency,
    ExternalEmergency,
    IntExtEmergency,
    NotConnected,
    Last
}

public enum RunIssue {
    DataFile,
    ProtocolFile,
    Connection,
    CurrentlyRunning,
    NoIssue
}

public enum OperationPerformed {
    DELETE,
    UPDATE
}

// Used for columns in Ack file, also used when trip conditions targeted
public enum Trip {
    Voltage, Time, Current, Power,
    Last = Power
}

// Used for columns in Data file, also used when data recording targeted
public enum Save {
    DeltaV, DeltaT,
    Last = DeltaT
}

// Used for columns in Snapshot file
public enum GridCol {
    Check, Desc1, Desc2, Desc3, Mass, Capacity, Area, DFile, PFile, Start, Suspend, Temp, RTime, STime, Curr, Volt, Cycle, PStep, Last, ChNum, DateNow, Status = DateNow, LastForSave = DateNow
}

public enum SnapshotType {
    LATEST,
    ARCHIVE
}

public enum VUnits {
    Volts,
    mVolts,
    Last = mVolts
}

public enum IUnits {
    [Description("A")]
    A,
    [Description("mA")]
    mA,
    [Description("uA")]
    uA,
    [Description("A/g")]
    Ag,
    [Description("mA/g")]
    mAg,
    [Description("uA/g")]
    uAg,
    [Description("C/xx")]
    Cxx,
    [Description("xx-C")]
    xxC,
}

public enum RUnits {
    Ω,
    mΩ,
    uΩ,
    Ωg,
    mΩg,
    uΩg
}

public enum PUnits
{
    W,
    mW,
    uW,
    Wg,
    mWg,
    uWg
}

public enum TUnits {
    Hours,
    Mins,
    Secs
}

public enum ParentCaller {
    APP,
    SNAPSHOT,
    API,
    BATCH
}

public enum MessageSource {
    System,
    User
}

public enum UserRole {
    None,
    AdvancedDiagnostics,
    GlobalSafetyLimits,
    SystemSafetyLimits,
    AdvancedConfiguration,
    DebugConfiguration,
    DiagnosticCalibration,
    NegativeVoltages,
    Evvivo,
    Super,
}

public enum Permission {
    AdvancedDiagnostics,
    GlobalSafetyLimits,
    SystemSafetyLimits,
    AdvancedConfiguration,
    DebugConfiguration,
    DiagnosticCalibration,
    NegativeVoltages
}

public enum Mnu {
    InsertOneBelow,
    InsertOneAbove,
    InsertManyBelow,
    InsertManyAbove,
    AppendOne,
    AppendMany,
    Delete,
    Demote,
    Promote
}

public enum ProtocolValdationState
{
    New,
    Invalid,
    Valid,
}

public enum StepType
{
    Storage,
    Charge,
    Discharge,
    cccvCharge,
    cccvDischarge,
    Repeat,
    Increment,
    cccvChargeCurrent,
    cccvChargeHold,
    cccvDischargeCurrent,
    cccvDischargeHold,
    VoltageRamp,
    Suspended = 14,
    ConstantPowerCH,
    ConstantResistanceCH,
    ConstantPowerDCH,
    ConstantResistanceDCH,
    SetTemperature,
    EIS,
    DelayStepStart = 98,
    NONE = 99
}

public enum LeftSideConditions {
    [Description("Temperature Variance")]
    TemperatureVariance,
    [Description("Temperature Hold")]
    TemperatureHold,
    [Description("Step Capacity")]
    StepCapacity,
    [Description("Cumulative Capacity")]
    CumulativeCapacity,
    [Description("capacity")]
    LegacyStepCapacity,
    [Description("(%)capacity")]
    LegacyPercentCapacity,
    [Description("ΔQ")]
    DeltaCapacity,
    [Description("(%) Step Capacity")]
    PercentStepCapacity,
    [Description("(%) Cumulative Capacity")]
    PercentCumulativeCapacity,
    [Description("ref voltage")]
    ReferenceVoltage,
    [Description("time")]
    Time,
    [Description("hold time")]
    HoldTime,
    [Description("step time")]
    StepTime,
    [Description("Δt")]
    DeltaT,
    [Description("ΔI")]
    DeltaI,
    [Description("ΔV")]
    DeltaV,
    [Description("abs(I)")]
    AbsI,
    [Description("voltage")]
    AbsV,
    [Description("temperature")]
    Temperature,
    [Description("Cell Temperature")]
    CellTemperature,
    [Description("abs(dI/dt)")]
    dIdt,
    [Description("abs(dV/dt)")]
    dvdt,
    [Description("Zero (0)")]
    ZeroEndCondition,
    [Description("Last Charge Step Cap.")]
    LastStepChargeCap,
    [Description("Last Discharge Step Cap.")]
    LastStepDischargeCap,
    [Description("Last Cycle Charge Cap.")]
    LastCycleChargeCap,
    [Description("Last Cycle Discharge Cap.")]
    LastCycleDischargeCap,
}

public enum StepPosition {
    Middle,           //A step in the middle of execution
    Start,            //First step of execution
    End,              //Last step of execution
    Trip,             //Immediate abort of steps and test mid-step       
    Stopped,          //Test stopped after step; device is in Standby mode
    Suspended,
    Resume,           //Last step before a suspend
}

// Used to describe limits as being at the Global, System, or Step level
public enum LimitLevel
{
    SYSTEM,
    GLOBAL,
    STEP,
}

public enum WhichSnapShotDataFile {
    NEW,
    EXISTING,
    NEWOVERWRITE
}

public enum FeatureState {
    [Description("Enable")]
    Enable,
    [Description("Prompt")]
    Prompt,
    [Description("Disable")]
    Disable,
}

    public enum EIS_TYPE
    {
        [Description("Galvanostatic EIS")]
        Galvanostatic_EIS,
        [Description("Potentiostatic EIS")]
        Potentiostatic_EIS,
        [Description("Hybrid EIS")]
        Hybrid_EIS,
    }
    public enum EIS_STEP_STATUS
    {
        NEW,              //never loaded
        CONNECTED,        //read
        COMPLETED,        //ran to completion
        STOPPED_USER,     //stopped by user
        FAILED,           //error occurred
        SUSPENDED_ON_ERROR //suspended by error fallback
    }
}

namespace UHPC_Control.UserControls
{
public enum ExportDataReferenceType
{
    CYCLE,
    TIME,
    BOTH
}
}
