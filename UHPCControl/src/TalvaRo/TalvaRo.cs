/*
 * Declares the COM-facing types of the TalvaRo namespace: the ITalvovioPstat interface, whose
 * calls reach a COM object through the listed DispId values, the enums its methods take and
 * return, and a parameterless handler delegate for OnDataAvailable. Each type carries
 * TypeIdentifier, so the runtime treats it as equivalent to a type with the same scope and
 * identifier in another assembly. gcREADZSTATUS is also the parameter type of the OnDataDone
 * handler declared in GTalvovio.cs.
 */
namespace TalvaRo
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Two pairs of names share values: ElectrometerNormal and ElectrometerRE are both 0, and
    /// ElectrometerHighV and ElectrometerCS are both 1. A value returned by Electrometer() cannot
    /// tell the names in a pair apart, and ToString may print either one, which also affects name
    /// matching in EnumMatchToBooleanConverter.
    /// </summary>
    [Guid("F9AEA373-B60E-479D-82EC-2EA4E94645CC"), TypeIdentifier("bd962f0d-a990-4823-9cf5-284d1cdd9c6d", "TalvaRo.gcELECTROMETER")]
    public enum gcELECTROMETER
    {
        ElectrometerNormal = 0,
        ElectrometerHighV = 1,
        ElectrometerRE = 0,
        ElectrometerCS = 1
    }

    /// <summary>
    /// CSEL and PSTAT both equal 1, so a 1 from AchSelect() compares equal to either name. A switch
    /// statement cannot have separate case labels for both.
    /// </summary>
    [Guid("6347DB76-5BE7-45C9-A96C-2FB9435D1306"), TypeIdentifier("bd962f0d-a990-4823-9cf5-284d1cdd9c6d", "TalvaRo.gcACHSELECT")]
    public enum gcACHSELECT
    {
        BNC = 0,
        PSTAT = 1,
        CAPSTAT = 2,
        THERMO = 3,
        GND = 4,
        CSEL = 1
    }

    [Guid("5FAE8FA0-CC5A-4FB8-B972-CAA447DFD946"), TypeIdentifier("bd962f0d-a990-4823-9cf5-284d1cdd9c6d", "TalvaRo.gcICONVENTION")]
    public enum gcICONVENTION
    {
        Cathodic = 0,
        Anodic = 1
    }

    /// <summary>
    /// The declared member order and each DispId must match the COM object, so inserting,
    /// reordering or renumbering members sends calls to a different native method. The DispId
    /// values are not consecutive, and renumbering them to close the gaps breaks calls.
    /// TypeIdentifier without arguments takes its identity from the Guid above.
    /// </summary>
    [ComImport, Guid("D609CF91-3461-41E4-ABE8-E0CB864A26B5"), TypeIdentifier]
    public interface ITalvovioPstat
    {
        /// <summary>
        /// Section is marshaled as a COM BSTR string.
        /// </summary>
        [DispId(0x60020000)]
        void Init([In, MarshalAs(UnmanagedType.BStr)] string Section);
        [DispId(0x60020003)]
        string Label();
        [DispId(0x60020004)]
        gcMODELNO ModelNo();
        [DispId(0x60020005)]
        string SerialNo();
        [DispId(0x60020006)]
        void Open();
        /// <summary>
        /// Safe is optional with a default of true, so Close() called from C# with no argument
        /// passes true.
        /// </summary>
        [DispId(0x60020007)]
        void Close([In, Optional, DefaultParameterValue(true)] bool Safe);
        [DispId(0x6002000a)]
        void SetVoltage([In] float Voltage);
        /// <summary>
        /// Only FbMode is required. Omitted arguments become EuNone, 0, 0 and a Gain of 1.
        /// </summary>
        [DispId(0x60020010)]
        void SetIruptMode([In] gcIRUPTMODE FbMode, [In, Optional, DefaultParameterValue(gcEUCALCMODE.EuNone)] gcEUCALCMODE EuMode, [In, Optional, DefaultParameterValue(0f)] float Timer, [In, Optional, DefaultParameterValue(0f)] float Eoc, [In, Optional, DefaultParameterValue(1f)] float Gain);
        [DispId(0x60020011)]
        string CalDate([In] int CalType);
        [DispId(0x60020014)]
        gcCELLSTATE SetCell([In] gcCELLSTATE CellState);
        [DispId(0x60020015)]
        gcCTRLMODE CtrlMode();
        [DispId(0x60020016)]
        gcCTRLMODE SetCtrlMode([In] gcCTRLMODE CtrlMode);
        [DispId(0x60020017)]
        int CASpeed();
        /// <summary>
        /// Object parameters marked UnmanagedType.Struct are marshaled as COM VARIANTs, so the
        /// native side sees the boxed value's type; for example, a boxed int arrives as a 32-bit
        /// integer VARIANT. The same applies to SetIERange, SetVchRange, SetVchFilter, SetIchRange,
        /// SetIchFilter and SetAchRange.
        /// </summary>
        [DispId(0x60020018)]
        int SetCASpeed([In, MarshalAs(UnmanagedType.Struct)] object CASpeed);
        [DispId(0x6002001a)]
        gcIESTABILITY IEStability();
        [DispId(0x6002001b)]
        gcIESTABILITY SetIEStability([In] gcIESTABILITY Stability);
        [DispId(0x6002001c)]
        gcICONVENTION IConvention();
        [DispId(0x6002001d)]
        gcICONVENTION SetIConvention([In] gcICONVENTION Convention);
        [DispId(0x6002001f)]
        gcGROUND SetGround([In] gcGROUND Ground);
        [DispId(0x60020021)]
        gcSENSESPEED SetSenseSpeed([In] gcSENSESPEED SenseSpeed);
        [DispId(0x60020023)]
        bool SetSenseSpeedMode([In] bool SenseSpeedMode);
        [DispId(0x60020025)]
        bool SetPosFeedEnable([In] bool PosFeedEnable);
        [DispId(0x60020029)]
        float SetAnalogOut([In] float Out);
        [DispId(0x6002002e)]
        bool SetDDSEnable([In] bool DDSEnable);
        [DispId(0x60020037)]
        int IERange();
        [DispId(0x60020038)]
        int SetIERange([In, MarshalAs(UnmanagedType.Struct)] object Range);
        [DispId(0x6002003a)]
        int TestIERangeAC([In] float CurrentAC, [In] float VoltageAC, [In] float CurrentDC, [In] float VoltageDC, [In] float Frequency);
        [DispId(0x6002003b)]
        bool IERangeMode();
        [DispId(0x6002003c)]
        bool SetIERangeMode([In] bool RangeMode);
        [DispId(0x6002003d)]
        int IERangeLowerLimit();
        [DispId(0x6002003e)]
        int SetIERangeLowerLimit([In] int RangeLowerLimit);
        /// <summary>
        /// Range is an int, the same type IERange() returns, so that value can be passed straight
        /// in.
        /// </summary>
        [DispId(0x6002003f)]
        float IEResistor([In] int Range);
        [DispId(0x60020041)]
        int VchRange();
        [DispId(0x60020042)]
        int SetVchRange([In, MarshalAs(UnmanagedType.Struct)] object Range);
        [DispId(0x60020045)]
        bool VchRangeMode();
        [DispId(0x60020046)]
        bool SetVchRangeMode([In] bool RangeMode);
        [DispId(0x60020047)]
        float VchOffset();
        [DispId(0x60020049)]
        bool VchOffsetEnable();
        [DispId(0x6002004a)]
        bool SetVchOffsetEnable([In] bool OffsetEnable);
        [DispId(0x6002004b)]
        int VchFilter();
        [DispId(0x6002004c)]
        int SetVchFilter([In, MarshalAs(UnmanagedType.Struct)] object Filter);
        [DispId(0x6002004f)]
        float MeasureV();
        [DispId(0x60020050)]
        int IchRange();
        [DispId(0x60020051)]
        int SetIchRange([In, MarshalAs(UnmanagedType.Struct)] object Range);
        [DispId(0x60020054)]
        bool IchRangeMode();
        [DispId(0x60020055)]
        bool SetIchRangeMode([In] bool RangeMode);
        [DispId(0x60020056)]
        float IchOffset();
        [DispId(0x60020058)]
        bool IchOffsetEnable();
        [DispId(0x60020059)]
        bool SetIchOffsetEnable([In] bool OffsetEnable);
        [DispId(0x6002005a)]
        int IchFilter();
        [DispId(0x6002005b)]
        int SetIchFilter([In, MarshalAs(UnmanagedType.Struct)] object Filter);
        [DispId(0x6002005e)]
        float MeasureI();
        [DispId(0x6002005f)]
        int AchRange();
        [DispId(0x60020060)]
        int SetAchRange([In, MarshalAs(UnmanagedType.Struct)] object Range);
        [DispId(0x60020065)]
        float AchOffset();
        [DispId(0x60020067)]
        bool AchOffsetEnable();
        [DispId(0x60020069)]
        int AchFilter();
        [DispId(0x60020077)]
        bool TestIsOpen();
        [DispId(0x6002007f)]
        gcACHSELECT AchSelect();
        [DispId(0x60020081)]
        int CableId([In] gcCABLEIDSELECT CableIdSelect);
        [DispId(0x60020085)]
        gcELECTROMETER Electrometer();
        [DispId(0x6002008d)]
        string Section();
        [DispId(0x60020090)]
        int SetMUXChannel([In] int Channel);
        [DispId(0x60020096)]
        float MeasureT();
    }

    /// <summary>
    /// Handler for the parameterless OnDataAvailable event. The matching OnDataDone handler, which
    /// carries a gcREADZSTATUS, is declared in GTalvovio.cs.
    /// </summary>
    [TypeIdentifier("bd962f0d-a990-4823-9cf5-284d1cdd9c6d", "TalvaRo._ITalvovioReadZEvents_OnDataAvailableEventHandler")]
    public delegate void _ITalvovioReadZEvents_OnDataAvailableEventHandler();

    [TypeIdentifier("bd962f0d-a990-4823-9cf5-284d1cdd9c6d", "TalvaRo.gcCTRLMODE")]
    public enum gcCTRLMODE
    {
        GstatMode = 0,
        PstatMode = 1,
        ZRAMode = 2,
        FRAMode = 3
    }

    [TypeIdentifier("bd962f0d-a990-4823-9cf5-284d1cdd9c6d", "TalvaRo.gcREADZSPEED")]
    public enum gcREADZSPEED
    {
        ReadZSpeedFast = 0,
        ReadZSpeedNorm = 1,
        ReadZSpeedLow = 2
    }

    [TypeIdentifier("bd962f0d-a990-4823-9cf5-284d1cdd9c6d", "TalvaRo.gcEUCALCMODE")]
    public enum gcEUCALCMODE
    {
        EuNone = 0,
        EuExtrap = 1,
        EuAverage = 2
    }

    /// <summary>
    /// The status passed to OnDataDone handlers. Code that reacts to it has three cases: Ok, Retry
    /// and Error.
    /// </summary>
    [TypeIdentifier("bd962f0d-a990-4823-9cf5-284d1cdd9c6d", "TalvaRo.gcREADZSTATUS")]
    public enum gcREADZSTATUS
    {
        ReadZStatusOk = 0,
        ReadZStatusRetry = 1,
        ReadZStatusError = 2
    }

    [TypeIdentifier("bd962f0d-a990-4823-9cf5-284d1cdd9c6d", "TalvaRo.gcSENSESPEED")]
    public enum gcSENSESPEED
    {
        SenseFast = 0,
        SenseSlow = 1
    }

    [TypeIdentifier("bd962f0d-a990-4823-9cf5-284d1cdd9c6d", "TalvaRo.gcCABLEIDSELECT")]
    public enum gcCABLEIDSELECT
    {
        CableIdSelectMain = 0,
        CableIdSelectPwr = 1,
        CableIdSelectAe = 2
    }

    [TypeIdentifier("bd962f0d-a990-4823-9cf5-284d1cdd9c6d", "TalvaRo.gcCELLSTATE")]
    public enum gcCELLSTATE
    {
        CellOff = 0,
        CellOn = 1,
        CellMon = 2,
        CellRelay = 3
    }

    [TypeIdentifier("bd962f0d-a990-4823-9cf5-284d1cdd9c6d", "TalvaRo.gcGROUND")]
    public enum gcGROUND
    {
        Float = 0,
        Earth = 1
    }

    [TypeIdentifier("bd962f0d-a990-4823-9cf5-284d1cdd9c6d", "TalvaRo.gcIESTABILITY")]
    public enum gcIESTABILITY
    {
        StabilityFast = 0,
        StabilityMedFast = 1,
        StabilityNorm = 2,
        StabilitySlow = 3
    }

    [TypeIdentifier("bd962f0d-a990-4823-9cf5-284d1cdd9c6d", "TalvaRo.gcIRUPTMODE")]
    public enum gcIRUPTMODE
    {
        IruptOff = 0,
        IruptNorm = 1,
        IruptClfg = 2
    }

    /// <summary>
    /// The values are neither consecutive nor ordered by name, so range checks such as value &gt;
    /// PC4300 say nothing about a model; compare against named members instead. ModelNo() can still
    /// hold a number missing from this list, since an enum variable holds any int, and ToString
    /// then prints digits instead of a name.
    /// </summary>
    [TypeIdentifier("bd962f0d-a990-4823-9cf5-284d1cdd9c6d", "TalvaRo.gcMODELNO")]
    public enum gcMODELNO
    {
        PC4300 = 0x20,
        PC4750 = 0x21,
        PCI4300 = 0x22,
        PCI4750 = 0x23,
        FAS1 = 0x10,
        FC350 = 0x11,
        FAS2 = 0x12,
        FCI350 = 0x13,
        PC5600 = 4,
        PCI4G300 = 0x24,
        PCI4G750 = 0x25,
        FCIG350 = 0x15,
        REF3000 = 5,
        REF30K = 6,
        PC61000 = 0x30,
        PC61010 = 0x40,
        REF600P = 7,
        PC65000 = 0x35,
        EISBOX5000 = 0x36,
        EISBOX1010 = 0x42,
        LPI1010 = 0x41,
        LPI1000 = 0x31,
        REF620 = 0x57
    }
}
