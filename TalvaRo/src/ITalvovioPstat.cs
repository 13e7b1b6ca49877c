/*
 * Declares a COM interface that managed code uses to drive an object implemented outside this
 * assembly: every call goes from the managed caller through the runtime's COM wrapper into that
 * object, and all state lives in the object, not here. Strings cross as BSTRs, parameters typed
 * object cross as VARIANTs, and enum values cross as their underlying integers. Most quantities
 * come as a getter paired with a setter of the same type, and many also have an int-returning Test
 * or Find member. Nothing in the declaration enforces a call order, but the order of the members
 * themselves is fixed by the native interface layout.
 */
namespace TalvaRo {
    /// <summary>
    /// ComImport together with the Guid makes a cast of a COM object to this interface perform a
    /// QueryInterface for this IID. If the object does not support it, the cast throws
    /// InvalidCastException. The TypeLibType value is FDual | FDispatchable, so the interface can
    /// be called both through its vtable and through IDispatch.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.Guid("D609CF91-3461-41E4-ABE8-E0CB864A26B5")]
    [System.Runtime.InteropServices.TypeLibType(4160)]
    public interface ITalvovioPstat {
        /// <summary>
        /// DispIds rise by one per member, starting at 1610743808, in declaration order.
        /// Early-bound calls go through vtable slots that follow that same declaration order.
        /// Inserting, removing or reordering any member therefore shifts every later slot and makes
        /// calls land on the wrong native method.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1610743808)]
        void Init([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Section);
        /// <summary>
        /// _lpPstat and _lpPstatLicense return plain ints whose meaning is defined by the COM
        /// object; nothing in this interface consumes them.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1610743809)]
        int _lpPstat();
        [System.Runtime.InteropServices.DispId(1610743810)]
        int _lpPstatLicense();
        /// <summary>
        /// The BSTR returned here is turned into a managed string by the marshaler, so callers
        /// never handle the native string. SerialNo, CalDate, State, Tier, Section, ControlLabel
        /// and ControlTag return strings the same way.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1610743811)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string Label();
        /// <summary>
        /// The gcMODELNO result arrives as its underlying integer, so a value with no matching enum
        /// member still comes through, just without a name.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1610743812)]
        gcMODELNO ModelNo();
        [System.Runtime.InteropServices.DispId(1610743813)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string SerialNo();
        [System.Runtime.InteropServices.DispId(1610743814)]
        void Open();
        /// <summary>
        /// C# default values are compiled into each call site. A plain Close() is emitted as
        /// Close(true), and changing the default here only affects callers once they are
        /// recompiled.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1610743815)]
        void Close([System.Runtime.InteropServices.In]bool Safe = true);
        [System.Runtime.InteropServices.DispId(1610743816)]
        void SetSignal([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ITalvovioSignal Signal);
        [System.Runtime.InteropServices.DispId(1610743817)]
        void InitSignal();
        [System.Runtime.InteropServices.DispId(1610743818)]
        void SetVoltage([System.Runtime.InteropServices.In] float Voltage);
        [System.Runtime.InteropServices.DispId(1610743819)]
        float SetBias([System.Runtime.InteropServices.In] float Voltage);
        [System.Runtime.InteropServices.DispId(1610743820)]
        float SetScan([System.Runtime.InteropServices.In] float Voltage);
        [System.Runtime.InteropServices.DispId(1610743821)]
        int SetScanRange([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object ScanRange);
        [System.Runtime.InteropServices.DispId(1610743822)]
        int TestScanRange([System.Runtime.InteropServices.In] float Voltage1, [System.Runtime.InteropServices.In] float Voltage2);
        [System.Runtime.InteropServices.DispId(1610743823)]
        float GstatRatio([System.Runtime.InteropServices.In] int IERange);
        [System.Runtime.InteropServices.DispId(1610743824)]
        void SetIruptMode([System.Runtime.InteropServices.In] gcIRUPTMODE FbMode, [System.Runtime.InteropServices.In] gcEUCALCMODE EuMode = gcEUCALCMODE.EuNone, [System.Runtime.InteropServices.In] float Timer = (float)0, [System.Runtime.InteropServices.In] float Eoc = (float)0, [System.Runtime.InteropServices.In] float Gain = (float)1);
        [System.Runtime.InteropServices.DispId(1610743825)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string CalDate([System.Runtime.InteropServices.In] int CalType);
        [System.Runtime.InteropServices.DispId(1610743826)]
        void SetCalDate([System.Runtime.InteropServices.In] int CalType, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string CalDate);
        [System.Runtime.InteropServices.DispId(1610743827)]
        gcCELLSTATE Cell();
        [System.Runtime.InteropServices.DispId(1610743828)]
        gcCELLSTATE SetCell([System.Runtime.InteropServices.In] gcCELLSTATE CellState);
        [System.Runtime.InteropServices.DispId(1610743829)]
        gcCTRLMODE CtrlMode();
        [System.Runtime.InteropServices.DispId(1610743830)]
        gcCTRLMODE SetCtrlMode([System.Runtime.InteropServices.In] gcCTRLMODE CtrlMode);
        [System.Runtime.InteropServices.DispId(1610743831)]
        int CASpeed();
        [System.Runtime.InteropServices.DispId(1610743832)]
        int SetCASpeed([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object CASpeed);
        [System.Runtime.InteropServices.DispId(1610743833)]
        int TestCASpeed([System.Runtime.InteropServices.In] float Frequency);
        [System.Runtime.InteropServices.DispId(1610743834)]
        gcIESTABILITY IEStability();
        [System.Runtime.InteropServices.DispId(1610743835)]
        gcIESTABILITY SetIEStability([System.Runtime.InteropServices.In] gcIESTABILITY Stability);
        [System.Runtime.InteropServices.DispId(1610743836)]
        gcICONVENTION IConvention();
        [System.Runtime.InteropServices.DispId(1610743837)]
        gcICONVENTION SetIConvention([System.Runtime.InteropServices.In] gcICONVENTION Convention);
        [System.Runtime.InteropServices.DispId(1610743838)]
        gcGROUND Ground();
        [System.Runtime.InteropServices.DispId(1610743839)]
        gcGROUND SetGround([System.Runtime.InteropServices.In] gcGROUND Ground);
        [System.Runtime.InteropServices.DispId(1610743840)]
        gcSENSESPEED SenseSpeed();
        [System.Runtime.InteropServices.DispId(1610743841)]
        gcSENSESPEED SetSenseSpeed([System.Runtime.InteropServices.In] gcSENSESPEED SenseSpeed);
        [System.Runtime.InteropServices.DispId(1610743842)]
        bool SenseSpeedMode();
        [System.Runtime.InteropServices.DispId(1610743843)]
        bool SetSenseSpeedMode([System.Runtime.InteropServices.In] bool SenseSpeedMode);
        [System.Runtime.InteropServices.DispId(1610743844)]
        bool PosFeedEnable();
        [System.Runtime.InteropServices.DispId(1610743845)]
        bool SetPosFeedEnable([System.Runtime.InteropServices.In] bool PosFeedEnable);
        [System.Runtime.InteropServices.DispId(1610743846)]
        float PosFeedResistance();
        [System.Runtime.InteropServices.DispId(1610743847)]
        float SetPosFeedResistance([System.Runtime.InteropServices.In] float PosFeedResistance);
        [System.Runtime.InteropServices.DispId(1610743848)]
        float AnalogOut();
        [System.Runtime.InteropServices.DispId(1610743849)]
        float SetAnalogOut([System.Runtime.InteropServices.In] float Out);
        [System.Runtime.InteropServices.DispId(1610743850)]
        short DigitalOut();
        [System.Runtime.InteropServices.DispId(1610743851)]
        short SetDigitalOut([System.Runtime.InteropServices.In] short Out, [System.Runtime.InteropServices.In] short Mask);
        [System.Runtime.InteropServices.DispId(1610743852)]
        short DigitalIn();
        [System.Runtime.InteropServices.DispId(1610743853)]
        bool DDSEnable();
        [System.Runtime.InteropServices.DispId(1610743854)]
        bool SetDDSEnable([System.Runtime.InteropServices.In] bool DDSEnable);
        [System.Runtime.InteropServices.DispId(1610743855)]
        float DDSAmpl();
        [System.Runtime.InteropServices.DispId(1610743856)]
        float SetDDSAmpl([System.Runtime.InteropServices.In] float DDSAmpl);
        [System.Runtime.InteropServices.DispId(1610743857)]
        int DDSAmplBits();
        [System.Runtime.InteropServices.DispId(1610743858)]
        int SetDDSAmplBits([System.Runtime.InteropServices.In] int DDSAmplBits);
        [System.Runtime.InteropServices.DispId(1610743859)]
        double DDSFreq();
        [System.Runtime.InteropServices.DispId(1610743860)]
        double SetDDSFreq([System.Runtime.InteropServices.In] double DDSFreq);
        [System.Runtime.InteropServices.DispId(1610743861)]
        float FreqLimitUpper();
        [System.Runtime.InteropServices.DispId(1610743862)]
        float FreqLimitLower();
        [System.Runtime.InteropServices.DispId(1610743863)]
        int IERange();
        [System.Runtime.InteropServices.DispId(1610743864)]
        int SetIERange([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object Range);
        [System.Runtime.InteropServices.DispId(1610743865)]
        int TestIERange([System.Runtime.InteropServices.In] float Current);
        [System.Runtime.InteropServices.DispId(1610743866)]
        int TestIERangeAC([System.Runtime.InteropServices.In] float CurrentAC, [System.Runtime.InteropServices.In] float VoltageAC, [System.Runtime.InteropServices.In] float CurrentDC, [System.Runtime.InteropServices.In] float VoltageDC, [System.Runtime.InteropServices.In] float Frequency);
        [System.Runtime.InteropServices.DispId(1610743867)]
        bool IERangeMode();
        [System.Runtime.InteropServices.DispId(1610743868)]
        bool SetIERangeMode([System.Runtime.InteropServices.In] bool RangeMode);
        [System.Runtime.InteropServices.DispId(1610743869)]
        int IERangeLowerLimit();
        [System.Runtime.InteropServices.DispId(1610743870)]
        int SetIERangeLowerLimit([System.Runtime.InteropServices.In] int RangeLowerLimit);
        [System.Runtime.InteropServices.DispId(1610743871)]
        float IEResistor([System.Runtime.InteropServices.In] int Range);
        [System.Runtime.InteropServices.DispId(1610743872)]
        int FindIERange();
        [System.Runtime.InteropServices.DispId(1610743873)]
        int VchRange();
        [System.Runtime.InteropServices.DispId(1610743874)]
        int SetVchRange([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object Range);
        [System.Runtime.InteropServices.DispId(1610743875)]
        int TestVchRange([System.Runtime.InteropServices.In] float Voltage);
        [System.Runtime.InteropServices.DispId(1610743876)]
        int TestVchRangeAC([System.Runtime.InteropServices.In] float Voltage, [System.Runtime.InteropServices.In] float Frequency);
        [System.Runtime.InteropServices.DispId(1610743877)]
        bool VchRangeMode();
        [System.Runtime.InteropServices.DispId(1610743878)]
        bool SetVchRangeMode([System.Runtime.InteropServices.In] bool RangeMode);
        [System.Runtime.InteropServices.DispId(1610743879)]
        float VchOffset();
        [System.Runtime.InteropServices.DispId(1610743880)]
        float SetVchOffset([System.Runtime.InteropServices.In] float Offset);
        [System.Runtime.InteropServices.DispId(1610743881)]
        bool VchOffsetEnable();
        [System.Runtime.InteropServices.DispId(1610743882)]
        bool SetVchOffsetEnable([System.Runtime.InteropServices.In] bool OffsetEnable);
        [System.Runtime.InteropServices.DispId(1610743883)]
        int VchFilter();
        [System.Runtime.InteropServices.DispId(1610743884)]
        int SetVchFilter([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object Filter);
        [System.Runtime.InteropServices.DispId(1610743885)]
        int TestVchFilter([System.Runtime.InteropServices.In] float Frequency);
        [System.Runtime.InteropServices.DispId(1610743886)]
        int FindVchRange();
        [System.Runtime.InteropServices.DispId(1610743887)]
        float MeasureV();
        [System.Runtime.InteropServices.DispId(1610743888)]
        int IchRange();
        [System.Runtime.InteropServices.DispId(1610743889)]
        int SetIchRange([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object Range);
        [System.Runtime.InteropServices.DispId(1610743890)]
        int TestIchRange([System.Runtime.InteropServices.In] float Voltage);
        [System.Runtime.InteropServices.DispId(1610743891)]
        int TestIchRangeAC([System.Runtime.InteropServices.In] float Voltage, [System.Runtime.InteropServices.In] float Frequency);
        [System.Runtime.InteropServices.DispId(1610743892)]
        bool IchRangeMode();
        [System.Runtime.InteropServices.DispId(1610743893)]
        bool SetIchRangeMode([System.Runtime.InteropServices.In] bool RangeMode);
        [System.Runtime.InteropServices.DispId(1610743894)]
        float IchOffset();
        [System.Runtime.InteropServices.DispId(1610743895)]
        float SetIchOffset([System.Runtime.InteropServices.In] float Offset);
        [System.Runtime.InteropServices.DispId(1610743896)]
        bool IchOffsetEnable();
        [System.Runtime.InteropServices.DispId(1610743897)]
        bool SetIchOffsetEnable([System.Runtime.InteropServices.In] bool OffsetEnable);
        [System.Runtime.InteropServices.DispId(1610743898)]
        int IchFilter();
        [System.Runtime.InteropServices.DispId(1610743899)]
        int SetIchFilter([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object Filter);
        [System.Runtime.InteropServices.DispId(1610743900)]
        int TestIchFilter([System.Runtime.InteropServices.In] float Frequency);
        [System.Runtime.InteropServices.DispId(1610743901)]
        int FindIchRange();
        [System.Runtime.InteropServices.DispId(1610743902)]
        float MeasureI();
        [System.Runtime.InteropServices.DispId(1610743903)]
        int AchRange();
        [System.Runtime.InteropServices.DispId(1610743904)]
        int SetAchRange([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object Range);
        [System.Runtime.InteropServices.DispId(1610743905)]
        int TestAchRange([System.Runtime.InteropServices.In] float Voltage);
        [System.Runtime.InteropServices.DispId(1610743906)]
        int TestAchRangeAC([System.Runtime.InteropServices.In] float Voltage, [System.Runtime.InteropServices.In] float Frequency);
        [System.Runtime.InteropServices.DispId(1610743907)]
        bool AchRangeMode();
        [System.Runtime.InteropServices.DispId(1610743908)]
        bool SetAchRangeMode([System.Runtime.InteropServices.In] bool RangeMode);
        [System.Runtime.InteropServices.DispId(1610743909)]
        float AchOffset();
        [System.Runtime.InteropServices.DispId(1610743910)]
        float SetAchOffset([System.Runtime.InteropServices.In] float Offset);
        [System.Runtime.InteropServices.DispId(1610743911)]
        bool AchOffsetEnable();
        [System.Runtime.InteropServices.DispId(1610743912)]
        bool SetAchOffsetEnable([System.Runtime.InteropServices.In] bool OffsetEnable);
        [System.Runtime.InteropServices.DispId(1610743913)]
        int AchFilter();
        [System.Runtime.InteropServices.DispId(1610743914)]
        int SetAchFilter([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object Filter);
        [System.Runtime.InteropServices.DispId(1610743915)]
        int TestAchFilter([System.Runtime.InteropServices.In] float Frequency);
        [System.Runtime.InteropServices.DispId(1610743916)]
        int FindAchRange();
        [System.Runtime.InteropServices.DispId(1610743917)]
        float MeasureA();
        [System.Runtime.InteropServices.DispId(1610743918)]
        float ScanLimitAC();
        [System.Runtime.InteropServices.DispId(1610743919)]
        int FC350VRange();
        [System.Runtime.InteropServices.DispId(1610743920)]
        int SetFC350VRange([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object Range);
        [System.Runtime.InteropServices.DispId(1610743921)]
        int TestFC350VRange([System.Runtime.InteropServices.In] float Voltage);
        [System.Runtime.InteropServices.DispId(1610743922)]
        float FC350VRangeMultiplier();
        [System.Runtime.InteropServices.DispId(1610743923)]
        gcFC350IDIVISOR FC350IDivisor();
        [System.Runtime.InteropServices.DispId(1610743924)]
        gcFC350IDIVISOR SetFC350IDivisor([System.Runtime.InteropServices.In] gcFC350IDIVISOR Divisor);
        [System.Runtime.InteropServices.DispId(1610743925)]
        bool ExtSrceEnable();
        [System.Runtime.InteropServices.DispId(1610743926)]
        bool SetExtSrceEnable([System.Runtime.InteropServices.In] bool ExtSrceEnable);
        [System.Runtime.InteropServices.DispId(1610743927)]
        bool TestIsOpen();
        [System.Runtime.InteropServices.DispId(1610743928)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string State();
        [System.Runtime.InteropServices.DispId(1610743929)]
        void CalibKey([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string Key, [System.Runtime.InteropServices.In] ref int Count, out System.Array CalibConst);
        [System.Runtime.InteropServices.DispId(1610743930)]
        void SetCalibKey([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string Key, [System.Runtime.InteropServices.In] ref System.Array CalibConst);
        [System.Runtime.InteropServices.DispId(1610743931)]
        void WriteCalib();
        [System.Runtime.InteropServices.DispId(1610743932)]
        int TestIERangeST([System.Runtime.InteropServices.In] float SampleTime);
        [System.Runtime.InteropServices.DispId(1610743933)]
        int SetIERangeST([System.Runtime.InteropServices.In] float SampleTime);
        [System.Runtime.InteropServices.DispId(1610743934)]
        gcACHSELECT SetAchSelect([System.Runtime.InteropServices.In] gcACHSELECT Input);
        [System.Runtime.InteropServices.DispId(1610743935)]
        gcACHSELECT AchSelect();
        [System.Runtime.InteropServices.DispId(1610743936)]
        bool Has([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string Capability);
        [System.Runtime.InteropServices.DispId(1610743937)]
        int CableId([System.Runtime.InteropServices.In] gcCABLEIDSELECT CableIdSelect);
        [System.Runtime.InteropServices.DispId(1610743938)]
        gcCOMPLIANCEVOLTAGE SetComplianceVoltage([System.Runtime.InteropServices.In] gcCOMPLIANCEVOLTAGE ComplianceSelect);
        [System.Runtime.InteropServices.DispId(1610743939)]
        gcCOMPLIANCEVOLTAGE ComplianceVoltage();
        [System.Runtime.InteropServices.DispId(1610743940)]
        gcELECTROMETER SetElectrometer([System.Runtime.InteropServices.In] gcELECTROMETER ElectrometerSelect);
        [System.Runtime.InteropServices.DispId(1610743941)]
        gcELECTROMETER Electrometer();
        [System.Runtime.InteropServices.DispId(1610743942)]
        void SetMasterSerfEnable([System.Runtime.InteropServices.In] bool Enable);
        [System.Runtime.InteropServices.DispId(1610743943)]
        gcTHERMOSELECT SetThermoSelect([System.Runtime.InteropServices.In] gcTHERMOSELECT Setting);
        [System.Runtime.InteropServices.DispId(1610743944)]
        gcTHERMOSELECT ThermoSelect();
        [System.Runtime.InteropServices.DispId(1610743945)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string Tier();
        [System.Runtime.InteropServices.DispId(1610743946)]
        int CASpeedLowerLim();
        [System.Runtime.InteropServices.DispId(1610743947)]
        int CASpeedUpperLim();
        [System.Runtime.InteropServices.DispId(1610743948)]
        void CheckAuth([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string ProductName);
        [System.Runtime.InteropServices.DispId(1610743949)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string Section();
        [System.Runtime.InteropServices.DispId(1610743950)]
        float LPIVchRangeMultiplier();
        [System.Runtime.InteropServices.DispId(1610743951)]
        int MUXChannel();
        [System.Runtime.InteropServices.DispId(1610743952)]
        int SetMUXChannel([System.Runtime.InteropServices.In] int Channel);
        [System.Runtime.InteropServices.DispId(1610743953)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string ControlLabel([System.Runtime.InteropServices.In] gcPSTAT_CONTROL_TYPE ControlType, [System.Runtime.InteropServices.In] int Index);
        [System.Runtime.InteropServices.DispId(1610743954)]
        System.Array ControlTagList([System.Runtime.InteropServices.In] gcPSTAT_CONTROL_TYPE ControlType);
        [System.Runtime.InteropServices.DispId(1610743955)]
        System.Array ControlPromptList([System.Runtime.InteropServices.In] gcPSTAT_CONTROL_TYPE ControlType);
        [System.Runtime.InteropServices.DispId(1610743956)]
        System.Array ControlValueList([System.Runtime.InteropServices.In] gcPSTAT_CONTROL_TYPE ControlType);
        [System.Runtime.InteropServices.DispId(1610743957)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string ControlTag([System.Runtime.InteropServices.In] gcPSTAT_CONTROL_TYPE ControlType, [System.Runtime.InteropServices.In] int Index);
        [System.Runtime.InteropServices.DispId(1610743958)]
        float MeasureT();
        [System.Runtime.InteropServices.DispId(1610743959)]
        float IEResistorNom([System.Runtime.InteropServices.In] int Range);
    }
}
