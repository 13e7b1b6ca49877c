/*
 * Gives .NET code a typed handle on a potentiostat object implemented in COM, so every call here
 * crosses into unmanaged code instead of running C# logic. Most members pair a reader with a
 * Set-prefixed writer for one setting. The Vch, Ich and Ach channels each repeat the same group of
 * range, test, mode, offset, filter, find and measure calls. Strings travel as BSTRs, settings
 * that accept more than one kind of value travel as VARIANTs, and lists come back as SAFEARRAYs,
 * all converted by the interop marshaler on each call.
 */
namespace TalvaRo
{
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// ComImport makes the runtime build every call from these declarations. The Guid names the
    /// interface when the COM object is queried for it, so it must match the interface the
    /// unmanaged object exposes. Each DispId lets late-bound callers reach a member by number.
    /// Declaration order fixes the slot order for early-bound calls, so reordering, removing or
    /// inserting members between existing ones sends calls to the wrong COM method.
    /// </summary>
    [TypeLibType(4160)]
    [Guid("0B70E778-3610-46AC-9804-14E730A6BBBD")]
    [ComImport()]
    public interface ITalvovioPC5Pstat : ITalvovioPstat
    {
        /// <summary>
        /// Section is passed by value as a BSTR. The COM side gets its own copy, so later changes
        /// to the caller's string have no effect on it.
        /// </summary>
        [DispId(0x60020000)]
        void Init([In(), MarshalAs(UnmanagedType.BStr)] string Section);
        [DispId(0x60020001)]
        int _lpPstat();
        [DispId(0x60020002)]
        int _lpPstatLicense();
        [DispId(0x60020003)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string Label();
        [DispId(0x60020004)]
        gcMODELNO ModelNo();
        [DispId(0x60020005)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string SerialNo();
        /// <summary>
        /// Because the interface uses the default HRESULT mapping, any failure the COM side reports
        /// on a call such as this one is raised as an exception, usually COMException, not returned
        /// as a code.
        /// </summary>
        [DispId(0x60020006)]
        void Open();
        /// <summary>
        /// Safe is a C# optional parameter, so Close() with no argument sends true. The default is
        /// compiled into each calling assembly, so changing it here reaches only callers rebuilt
        /// afterwards.
        /// </summary>
        [DispId(0x60020007)]
        void Close([In()] bool Safe = true);
        [DispId(0x60020008)]
        void SetSignal([In(), MarshalAs(UnmanagedType.Interface)] ITalvovioSignal Signal);
        [DispId(0x60020009)]
        void InitSignal();
        [DispId(0x6002000A)]
        void SetVoltage([In()] float Voltage);
        [DispId(0x6002000B)]
        float SetBias([In()] float Voltage);
        [DispId(0x6002000C)]
        float SetScan([In()] float Voltage);
        /// <summary>
        /// MarshalAs Struct on an object parameter sends it as a VARIANT. The caller may pass an
        /// int, a float or another value the marshaler can wrap, and the COM side decides how to
        /// read it. The same holds for the other object-typed setters below.
        /// </summary>
        [DispId(0x6002000D)]
        int SetScanRange([In(), MarshalAs(UnmanagedType.Struct)] object ScanRange);
        [DispId(0x6002000E)]
        int TestScanRange([In()] float Voltage1, [In()] float Voltage2);
        [DispId(0x6002000F)]
        float GstatRatio([In()] int IERange);
        /// <summary>
        /// Only FbMode is required. A call that passes only a mode is the same as passing that mode
        /// with gcEUCALCMODE.EuNone, 0f, 0f and 1f for EuMode, Timer, Eoc and Gain.
        /// </summary>
        [DispId(0x60020010)]
        void SetIruptMode([In()] gcIRUPTMODE FbMode, [In()] gcEUCALCMODE EuMode = gcEUCALCMODE.EuNone, [In()] float Timer = 0f, [In()] float Eoc = 0f, [In()] float Gain = 1f);
        [DispId(0x60020011)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string CalDate([In()] int CalType);
        /// <summary>
        /// CalDate is a ref parameter, so C# requires an assignable variable here; a literal or
        /// property cannot be passed.
        /// </summary>
        [DispId(0x60020012)]
        void SetCalDate([In()] int CalType, [In(), MarshalAs(UnmanagedType.BStr)] ref string CalDate);
        [DispId(0x60020013)]
        gcCELLSTATE Cell();
        /// <summary>
        /// The enum result crosses as its underlying integer. A value the COM side returns that has
        /// no named member still arrives as that number cast to gcCELLSTATE.
        /// </summary>
        [DispId(0x60020014)]
        gcCELLSTATE SetCell([In()] gcCELLSTATE CellState);
        [DispId(0x60020015)]
        gcCTRLMODE CtrlMode();
        [DispId(0x60020016)]
        gcCTRLMODE SetCtrlMode([In()] gcCTRLMODE CtrlMode);
        [DispId(0x60020017)]
        int CASpeed();
        [DispId(0x60020018)]
        int SetCASpeed([In(), MarshalAs(UnmanagedType.Struct)] object CASpeed);
        [DispId(0x60020019)]
        int TestCASpeed([In()] float Frequency);
        [DispId(0x6002001A)]
        gcIESTABILITY IEStability();
        [DispId(0x6002001B)]
        gcIESTABILITY SetIEStability([In()] gcIESTABILITY Stability);
        [DispId(0x6002001C)]
        gcICONVENTION IConvention();
        [DispId(0x6002001D)]
        gcICONVENTION SetIConvention([In()] gcICONVENTION Convention);
        [DispId(0x6002001E)]
        gcGROUND Ground();
        [DispId(0x6002001F)]
        gcGROUND SetGround([In()] gcGROUND Ground);
        [DispId(0x60020020)]
        gcSENSESPEED SenseSpeed();
        [DispId(0x60020021)]
        gcSENSESPEED SetSenseSpeed([In()] gcSENSESPEED SenseSpeed);
        [DispId(0x60020022)]
        bool SenseSpeedMode();
        [DispId(0x60020023)]
        bool SetSenseSpeedMode([In()] bool SenseSpeedMode);
        [DispId(0x60020024)]
        bool PosFeedEnable();
        [DispId(0x60020025)]
        bool SetPosFeedEnable([In()] bool PosFeedEnable);
        [DispId(0x60020026)]
        float PosFeedResistance();
        [DispId(0x60020027)]
        float SetPosFeedResistance([In()] float PosFeedResistance);
        [DispId(0x60020028)]
        float AnalogOut();
        [DispId(0x60020029)]
        float SetAnalogOut([In()] float Out);
        [DispId(0x6002002A)]
        short DigitalOut();
        /// <summary>
        /// Both Out and Mask are 16-bit signed. Setting bit 15 makes the value negative, so 0x8000
        /// must be written as unchecked((short)0x8000). Bits above 15 cannot be expressed at all.
        /// </summary>
        [DispId(0x6002002B)]
        short SetDigitalOut([In()] short Out, [In()] short Mask);
        [DispId(0x6002002C)]
        short DigitalIn();
        [DispId(0x6002002D)]
        bool DDSEnable();
        [DispId(0x6002002E)]
        bool SetDDSEnable([In()] bool DDSEnable);
        [DispId(0x6002002F)]
        float DDSAmpl();
        [DispId(0x60020030)]
        float SetDDSAmpl([In()] float DDSAmpl);
        [DispId(0x60020031)]
        int DDSAmplBits();
        [DispId(0x60020032)]
        int SetDDSAmplBits([In()] int DDSAmplBits);
        [DispId(0x60020033)]
        double DDSFreq();
        /// <summary>
        /// This frequency crosses as a double, while most other numeric settings in this interface
        /// cross as float.
        /// </summary>
        [DispId(0x60020034)]
        double SetDDSFreq([In()] double DDSFreq);
        [DispId(0x60020035)]
        float FreqLimitUpper();
        [DispId(0x60020036)]
        float FreqLimitLower();
        [DispId(0x60020037)]
        int IERange();
        /// <summary>
        /// Range has the same VARIANT marshaling as SetScanRange. The int result comes back
        /// separately from the value that was passed in.
        /// </summary>
        [DispId(0x60020038)]
        int SetIERange([In(), MarshalAs(UnmanagedType.Struct)] object Range);
        [DispId(0x60020039)]
        int TestIERange([In()] float Current);
        [DispId(0x6002003A)]
        int TestIERangeAC([In()] float CurrentAC, [In()] float VoltageAC, [In()] float CurrentDC, [In()] float VoltageDC, [In()] float Frequency);
        [DispId(0x6002003B)]
        bool IERangeMode();
        [DispId(0x6002003C)]
        bool SetIERangeMode([In()] bool RangeMode);
        [DispId(0x6002003D)]
        int IERangeLowerLimit();
        [DispId(0x6002003E)]
        int SetIERangeLowerLimit([In()] int RangeLowerLimit);
        [DispId(0x6002003F)]
        float IEResistor([In()] int Range);
        [DispId(0x60020040)]
        int FindIERange();
        [DispId(0x60020041)]
        int VchRange();
        [DispId(0x60020042)]
        int SetVchRange([In(), MarshalAs(UnmanagedType.Struct)] object Range);
        [DispId(0x60020043)]
        int TestVchRange([In()] float Voltage);
        [DispId(0x60020044)]
        int TestVchRangeAC([In()] float Voltage, [In()] float Frequency);
        [DispId(0x60020045)]
        bool VchRangeMode();
        [DispId(0x60020046)]
        bool SetVchRangeMode([In()] bool RangeMode);
        [DispId(0x60020047)]
        float VchOffset();
        [DispId(0x60020048)]
        float SetVchOffset([In()] float Offset);
        [DispId(0x60020049)]
        bool VchOffsetEnable();
        [DispId(0x6002004A)]
        bool SetVchOffsetEnable([In()] bool OffsetEnable);
        [DispId(0x6002004B)]
        int VchFilter();
        [DispId(0x6002004C)]
        int SetVchFilter([In(), MarshalAs(UnmanagedType.Struct)] object Filter);
        [DispId(0x6002004D)]
        int TestVchFilter([In()] float Frequency);
        [DispId(0x6002004E)]
        int FindVchRange();
        [DispId(0x6002004F)]
        float MeasureV();
        [DispId(0x60020050)]
        int IchRange();
        [DispId(0x60020051)]
        int SetIchRange([In(), MarshalAs(UnmanagedType.Struct)] object Range);
        [DispId(0x60020052)]
        int TestIchRange([In()] float Voltage);
        [DispId(0x60020053)]
        int TestIchRangeAC([In()] float Voltage, [In()] float Frequency);
        [DispId(0x60020054)]
        bool IchRangeMode();
        [DispId(0x60020055)]
        bool SetIchRangeMode([In()] bool RangeMode);
        [DispId(0x60020056)]
        float IchOffset();
        [DispId(0x60020057)]
        float SetIchOffset([In()] float Offset);
        [DispId(0x60020058)]
        bool IchOffsetEnable();
        [DispId(0x60020059)]
        bool SetIchOffsetEnable([In()] bool OffsetEnable);
        [DispId(0x6002005A)]
        int IchFilter();
        [DispId(0x6002005B)]
        int SetIchFilter([In(), MarshalAs(UnmanagedType.Struct)] object Filter);
        [DispId(0x6002005C)]
        int TestIchFilter([In()] float Frequency);
        [DispId(0x6002005D)]
        int FindIchRange();
        [DispId(0x6002005E)]
        float MeasureI();
        [DispId(0x6002005F)]
        int AchRange();
        [DispId(0x60020060)]
        int SetAchRange([In(), MarshalAs(UnmanagedType.Struct)] object Range);
        [DispId(0x60020061)]
        int TestAchRange([In()] float Voltage);
        [DispId(0x60020062)]
        int TestAchRangeAC([In()] float Voltage, [In()] float Frequency);
        [DispId(0x60020063)]
        bool AchRangeMode();
        [DispId(0x60020064)]
        bool SetAchRangeMode([In()] bool RangeMode);
        [DispId(0x60020065)]
        float AchOffset();
        [DispId(0x60020066)]
        float SetAchOffset([In()] float Offset);
        [DispId(0x60020067)]
        bool AchOffsetEnable();
        [DispId(0x60020068)]
        bool SetAchOffsetEnable([In()] bool OffsetEnable);
        [DispId(0x60020069)]
        int AchFilter();
        [DispId(0x6002006A)]
        int SetAchFilter([In(), MarshalAs(UnmanagedType.Struct)] object Filter);
        [DispId(0x6002006B)]
        int TestAchFilter([In()] float Frequency);
        [DispId(0x6002006C)]
        int FindAchRange();
        [DispId(0x6002006D)]
        float MeasureA();
        [DispId(0x6002006E)]
        float ScanLimitAC();
        [DispId(0x6002006F)]
        int FC350VRange();
        [DispId(0x60020070)]
        int SetFC350VRange([In(), MarshalAs(UnmanagedType.Struct)] object Range);
        [DispId(0x60020071)]
        int TestFC350VRange([In()] float Voltage);
        [DispId(0x60020072)]
        float FC350VRangeMultiplier();
        [DispId(0x60020073)]
        gcFC350IDIVISOR FC350IDivisor();
        [DispId(0x60020074)]
        gcFC350IDIVISOR SetFC350IDivisor([In()] gcFC350IDIVISOR Divisor);
        [DispId(0x60020075)]
        bool ExtSrceEnable();
        [DispId(0x60020076)]
        bool SetExtSrceEnable([In()] bool ExtSrceEnable);
        [DispId(0x60020077)]
        bool TestIsOpen();
        [DispId(0x60020078)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string State();
        /// <summary>
        /// Key and Count are by reference, so both must be variables. CalibConst is an out
        /// parameter, so it needs no value before the call. It is filled from a SAFEARRAY whose
        /// element type and rank the COM side chooses, so callers must inspect or cast it before
        /// indexing.
        /// </summary>
        [DispId(0x60020079)]
        void CalibKey([In(), MarshalAs(UnmanagedType.BStr)] ref string Key, [In()] ref int Count, out System.Array CalibConst);
        /// <summary>
        /// The calibration array is passed by reference as a SAFEARRAY. The caller must hold it in
        /// a variable of type System.Array, not a typed array variable.
        /// </summary>
        [DispId(0x6002007A)]
        void SetCalibKey([In(), MarshalAs(UnmanagedType.BStr)] ref string Key, [In()] ref System.Array CalibConst);
        [DispId(0x6002007B)]
        void WriteCalib();
        [DispId(0x6002007C)]
        int TestIERangeST([In()] float SampleTime);
        [DispId(0x6002007D)]
        int SetIERangeST([In()] float SampleTime);
        [DispId(0x6002007E)]
        gcACHSELECT SetAchSelect([In()] gcACHSELECT Input);
        [DispId(0x6002007F)]
        gcACHSELECT AchSelect();
        /// <summary>
        /// Capability is passed by reference, so a string variable is needed even for a fixed
        /// capability name.
        /// </summary>
        [DispId(0x60020080)]
        bool Has([In(), MarshalAs(UnmanagedType.BStr)] ref string Capability);
        [DispId(0x60020081)]
        int CableId([In()] gcCABLEIDSELECT CableIdSelect);
        [DispId(0x60020082)]
        gcCOMPLIANCEVOLTAGE SetComplianceVoltage([In()] gcCOMPLIANCEVOLTAGE ComplianceSelect);
        [DispId(0x60020083)]
        gcCOMPLIANCEVOLTAGE ComplianceVoltage();
        [DispId(0x60020084)]
        gcELECTROMETER SetElectrometer([In()] gcELECTROMETER ElectrometerSelect);
        [DispId(0x60020085)]
        gcELECTROMETER Electrometer();
        [DispId(0x60020086)]
        void SetMasterSerfEnable([In()] bool Enable);
        [DispId(0x60020087)]
        gcTHERMOSELECT SetThermoSelect([In()] gcTHERMOSELECT Setting);
        [DispId(0x60020088)]
        gcTHERMOSELECT ThermoSelect();
        [DispId(0x60020089)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string Tier();
        [DispId(0x6002008A)]
        int CASpeedLowerLim();
        [DispId(0x6002008B)]
        int CASpeedUpperLim();
        /// <summary>
        /// ProductName crosses by value as a BSTR. With a void return, any failure is raised as an
        /// exception, not returned.
        /// </summary>
        [DispId(0x6002008C)]
        void CheckAuth([In(), MarshalAs(UnmanagedType.BStr)] string ProductName);
        [DispId(0x6002008D)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string Section();
        [DispId(0x6002008E)]
        float LPIVchRangeMultiplier();
        [DispId(0x6002008F)]
        int MUXChannel();
        [DispId(0x60020090)]
        int SetMUXChannel([In()] int Channel);
        [DispId(0x60020091)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string ControlLabel([In()] gcPSTAT_CONTROL_TYPE ControlType, [In()] int Index);
        /// <summary>
        /// A System.Array built from a SAFEARRAY keeps that SAFEARRAY's bounds, and its lower bound
        /// need not be 0. Use GetLowerBound and GetUpperBound rather than assuming indexes 0 to
        /// Length-1. This also applies to ControlPromptList and ControlValueList.
        /// </summary>
        [DispId(0x60020092)]
        System.Array ControlTagList([In()] gcPSTAT_CONTROL_TYPE ControlType);
        [DispId(0x60020093)]
        System.Array ControlPromptList([In()] gcPSTAT_CONTROL_TYPE ControlType);
        [DispId(0x60020094)]
        System.Array ControlValueList([In()] gcPSTAT_CONTROL_TYPE ControlType);
        [DispId(0x60020095)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string ControlTag([In()] gcPSTAT_CONTROL_TYPE ControlType, [In()] int Index);
        [DispId(0x60020096)]
        float MeasureT();
        /// <summary>
        /// This member ends the declared slot order. New members belong after it, with the next
        /// DispId 0x60020098, so that every existing slot keeps its place.
        /// </summary>
        [DispId(0x60020097)]
        float IEResistorNom([In()] int Range);
    }
}
