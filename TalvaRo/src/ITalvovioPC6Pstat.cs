#pragma warning disable 1591

namespace TalvaRo
{

    /// <summary>
    /// Casting a COM object to this interface makes the runtime call QueryInterface with the GUID
    /// below, and a mismatch surfaces as InvalidCastException, so the GUID has to match the
    /// object's interface exactly. TypeLibType 4160 is 4096 (FDispatchable) plus 64 (FDual). With
    /// no ComInterfaceType given, the interface is treated as dual. Early-bound calls go through
    /// vtable slots in declaration order, while the DispIds serve late-bound IDispatch calls, so
    /// inserting, removing or reordering members shifts every later slot.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    [global::System.Runtime.InteropServices.GuidAttribute("670B7CCE-3B46-4048-BE0A-572437777C91")]
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(4160)))]
    public interface ITalvovioPC6Pstat : ITalvovioPstat
    {
        /// <summary>
        /// DispIds here run in sequence from 0x60020000. The high word 0x6002 stays fixed and the
        /// low word counts members, so SetVoltage's 0x6002000a has low word 10 and is the eleventh
        /// member. The Section argument is converted to a BSTR for the call, and a null string is
        /// passed as a null BSTR.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(0x60020000)]
        void Init([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string Section);

        /// <summary>
        /// This and _lpPstatLicense return a plain 32-bit int that the runtime does not convert, so
        /// whatever the value encodes is left to the implementing object.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(0x60020001)]
        int _lpPstat();

        [global::System.Runtime.InteropServices.DispIdAttribute(0x60020002)]
        int _lpPstatLicense();

        /// <summary>
        /// The marshaler copies the returned BSTR into a managed string and then frees it, so the
        /// caller owns only the managed copy. SerialNo, CalDate, State, Tier, Section, ControlLabel
        /// and ControlTag return their strings the same way.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(0x60020003)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        string Label();

        /// <summary>
        /// The enum comes back as its integer value, and the runtime does not check it against
        /// gcMODELNO's declared members. A value the enum does not name still arrives, so a switch
        /// over it needs a default branch.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(0x60020004)]
        TalvaRo.gcMODELNO ModelNo();

        [global::System.Runtime.InteropServices.DispIdAttribute(0x60020005)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        string SerialNo();

        /// <summary>
        /// These methods use the default HRESULT handling, so a failing HRESULT from the object is
        /// thrown as an exception, commonly COMException, rather than returned. Void methods such
        /// as Open and Close can report failure only that way.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(0x60020006)]
        void Open();

        /// <summary>
        /// The default Safe = true is compiled into each call site, so Close() sends true. Changing
        /// the default here reaches only callers that are recompiled.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(0x60020007)]
        void Close([global::System.Runtime.InteropServices.InAttribute()] bool Safe = true);

        /// <summary>
        /// The argument is passed as a COM interface pointer. A managed object handed in is exposed
        /// to the unmanaged side through a COM callable wrapper, and a null reference arrives as a
        /// null pointer.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(0x60020008)]
        void SetSignal([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] ITalvovioSignal Signal);

        [global::System.Runtime.InteropServices.DispIdAttribute(0x60020009)]
        void InitSignal();

        /// <summary>
        /// SetVoltage returns nothing, while SetBias and SetScan take the same single-precision
        /// argument and return a float, so only those two give the caller a value back.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(0x6002000a)]
        void SetVoltage([global::System.Runtime.InteropServices.InAttribute()] float Voltage);

        [global::System.Runtime.InteropServices.DispIdAttribute(0x6002000b)]
        float SetBias([global::System.Runtime.InteropServices.InAttribute()] float Voltage);

        [global::System.Runtime.InteropServices.DispIdAttribute(0x6002000c)]
        float SetScan([global::System.Runtime.InteropServices.InAttribute()] float Voltage);

        /// <summary>
        /// The parameter is an object marshaled as VARIANT, so the variant type the object sees
        /// follows the boxed value. SetScanRange(2) sends VT_I4, SetScanRange(2.0f) sends VT_R4,
        /// SetScanRange(2.0) sends VT_R8, and null sends VT_EMPTY. The same holds for each
        /// Set...Range and Set...Filter method that takes object, and for SetCASpeed.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(0x6002000d)]
        int SetScanRange([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object ScanRange);

        /// <summary>
        /// Takes two floats and returns int, the same return type as SetScanRange, although the two
        /// methods marshal their arguments differently: floats here, a VARIANT there.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(0x6002000e)]
        int TestScanRange([global::System.Runtime.InteropServices.InAttribute()] float Voltage1, [global::System.Runtime.InteropServices.InAttribute()] float Voltage2);

        /// <summary>
        /// Maps an int argument to a float result. IERange returns int as well, so its value can be
        /// passed here without conversion.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(0x6002000f)]
        float GstatRatio([global::System.Runtime.InteropServices.InAttribute()] int IERange);

        /// <summary>
        /// Only FbMode is required; the other arguments are C# defaults baked into the call site.
        /// SetIruptMode(m) therefore sends (m, gcEUCALCMODE.EuNone, 0, 0, 1), with Gain defaulting
        /// to 1 while Timer and Eoc default to 0.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(0x60020010)]
        void SetIruptMode([global::System.Runtime.InteropServices.InAttribute()] TalvaRo.gcIRUPTMODE FbMode, [global::System.Runtime.InteropServices.InAttribute()] TalvaRo.gcEUCALCMODE EuMode = TalvaRo.gcEUCALCMODE.EuNone, [global::System.Runtime.InteropServices.InAttribute()] float Timer = 0, [global::System.Runtime.InteropServices.InAttribute()] float Eoc = 0, [global::System.Runtime.InteropServices.InAttribute()] float Gain = 1);

        [global::System.Runtime.InteropServices.DispIdAttribute(0x60020011)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        string CalDate([global::System.Runtime.InteropServices.InAttribute()] int CalType);

        /// <summary>
        /// CalDate is a ref string, so the caller must pass a variable with ref, not a literal or a
        /// property, and the BSTR is built from that variable's current value. CalType is an int,
        /// matching the argument of CalDate above.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(0x60020012)]
        void SetCalDate([global::System.Runtime.InteropServices.InAttribute()] int CalType, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] ref string CalDate);

        /// <summary>
        /// Cell and SetCell show the shape used by most settings below: a getter with no arguments,
        /// and a Set method that takes and returns the same enum, bool, int or float type by value.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(0x60020013)]
        TalvaRo.gcCELLSTATE Cell();

        [global::System.Runtime.InteropServices.DispIdAttribute(0x60020014)]
        TalvaRo.gcCELLSTATE SetCell([global::System.Runtime.InteropServices.InAttribute()] TalvaRo.gcCELLSTATE CellState);

        [global::System.Runtime.InteropServices.DispIdAttribute(0x60020015)]
        TalvaRo.gcCTRLMODE CtrlMode();

        [global::System.Runtime.InteropServices.DispIdAttribute(0x60020016)]
        TalvaRo.gcCTRLMODE SetCtrlMode([global::System.Runtime.InteropServices.InAttribute()] TalvaRo.gcCTRLMODE CtrlMode);

        /// <summary>
        /// CASpeed returns int but SetCASpeed takes a VARIANT, so values read and written use
        /// different marshaled types. TestCASpeed instead takes a float Frequency and returns int,
        /// and CASpeedLowerLim and CASpeedUpperLim, further down, also return int.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(0x60020017)]
        int CASpeed();

        [global::System.Runtime.InteropServices.DispIdAttribute(0x60020018)]
        int SetCASpeed([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object CASpeed);

        [global::System.Runtime.InteropServices.DispIdAttribute(0x60020019)]
        int TestCASpeed([global::System.Runtime.InteropServices.InAttribute()] float Frequency);

        [global::System.Runtime.InteropServices.DispIdAttribute(0x6002001a)]
        TalvaRo.gcIESTABILITY IEStability();

        [global::System.Runtime.InteropServices.DispIdAttribute(0x6002001b)]
        TalvaRo.gcIESTABILITY SetIEStability([global::System.Runtime.InteropServices.InAttribute()] TalvaRo.gcIESTABILITY Stability);

        [global::System.Runtime.InteropServices.DispIdAttribute(0x6002001c)]
        TalvaRo.gcICONVENTION IConvention();

        [global::System.Runtime.InteropServices.DispIdAttribute(0x6002001d)]
        TalvaRo.gcICONVENTION SetIConvention([global::System.Runtime.InteropServices.InAttribute()] TalvaRo.gcICONVENTION Convention);

        [global::System.Runtime.InteropServices.DispIdAttribute(0x6002001e)]
        TalvaRo.gcGROUND Ground();

        [global::System.Runtime.InteropServices.DispIdAttribute(0x6002001f)]
        TalvaRo.gcGROUND SetGround([global::System.Runtime.InteropServices.InAttribute()] TalvaRo.gcGROUND Ground);

        [global::System.Runtime.InteropServices.DispIdAttribute(0x60020020)]
        TalvaRo.gcSENSESPEED SenseSpeed();

        [global::System.Runtime.InteropServices.DispIdAttribute(0x60020021)]
        TalvaRo.gcSENSESPEED SetSenseSpeed([global::System.Runtime.InteropServices.InAttribute()] TalvaRo.gcSENSESPEED SenseSpeed);

        /// <summary>
        /// bool crosses as VARIANT_BOOL by default in COM interop, with true as -1 (VARIANT_TRUE)
        /// and false as 0. This applies to SenseSpeedMode and every other bool argument or result
        /// in the interface.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(0x60020022)]
        bool SenseSpeedMode();

        [global::System.Runtime.InteropServices.DispIdAttribute(0x60020023)]
        bool SetSenseSpeedMode([global::System.Runtime.InteropServices.InAttribute()] bool SenseSpeedMode);

        [global::System.Runtime.InteropServices.DispIdAttribute(0x60020024)]
        bool PosFeedEnable();

        [global::System.Runtime.InteropServices.DispIdAttribute(0x60020025)]
        bool SetPosFeedEnable([global::System.Runtime.InteropServices.InAttribute()] bool PosFeedEnable);

        [global::System.Runtime.InteropServices.DispIdAttribute(0x60020026)]
        float PosFeedResistance();

        [global::System.Runtime.InteropServices.DispIdAttribute(0x60020027)]
        float SetPosFeedResistance([global::System.Runtime.InteropServices.InAttribute()] float PosFeedResistance);

        [global::System.Runtime.InteropServices.DispIdAttribute(0x60020028)]
        float AnalogOut();

        [global::System.Runtime.InteropServices.DispIdAttribute(0x60020029)]
        float SetAnalogOut([global::System.Runtime.InteropServices.InAttribute()] float Out);

        /// <summary>
        /// DigitalOut, SetDigitalOut and DigitalIn use a 16-bit short, range -32768 to 32767. A bit
        /// pattern with the top bit set, such as 0x8000, has to be written as
        /// unchecked((short)0x8000), which is -32768.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(0x6002002a)]
        short DigitalOut();

        /// <summary>
        /// Out and Mask are both short and positional, so swapping them compiles without warning;
        /// named arguments make the call explicit.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(0x6002002b)]
        short SetDigitalOut([global::System.Runtime.InteropServices.InAttribute()] short Out, [global::System.Runtime.InteropServices.InAttribute()] short Mask);

        [global::System.Runtime.InteropServices.DispIdAttribute(0x6002002c)]
        short DigitalIn();

        [global::System.Runtime.InteropServices.DispIdAttribute(0x6002002d)]
        bool DDSEnable();

        [global::System.Runtime.InteropServices.DispIdAttribute(0x6002002e)]
        bool SetDDSEnable([global::System.Runtime.InteropServices.InAttribute()] bool DDSEnable);

        [global::System.Runtime.InteropServices.DispIdAttribute(0x6002002f)]
        float DDSAmpl();

        [global::System.Runtime.InteropServices.DispIdAttribute(0x60020030)]
        float SetDDSAmpl([global::System.Runtime.InteropServices.InAttribute()] float DDSAmpl);

        [global::System.Runtime.InteropServices.DispIdAttribute(0x60020031)]
        int DDSAmplBits();

        [global::System.Runtime.InteropServices.DispIdAttribute(0x60020032)]
        int SetDDSAmplBits([global::System.Runtime.InteropServices.InAttribute()] int DDSAmplBits);

        /// <summary>
        /// DDSFreq and SetDDSFreq use double, unlike the float members around them. A float keeps
        /// only about seven significant digits, so 1234567.89 becomes 1234567.875, while a double
        /// keeps about fifteen.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(0x60020033)]
        double DDSFreq();

        [global::System.Runtime.InteropServices.DispIdAttribute(0x60020034)]
        double SetDDSFreq([global::System.Runtime.InteropServices.InAttribute()] double DDSFreq);

        /// <summary>
        /// These limits return float while SetDDSFreq takes double, so comparing them widens the
        /// float. For example, 0.1f becomes 0.100000001490116... as a double, not 0.1, which
        /// matters for an exact boundary test.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(0x60020035)]
        float FreqLimitUpper();

        [global::System.Runtime.InteropServices.DispIdAttribute(0x60020036)]
        float FreqLimitLower();

        [global::System.Runtime.InteropServices.DispIdAttribute(0x60020037)]
        int IERange();

        /// <summary>
        /// As with SetScanRange, the range goes as a VARIANT while IERange returns int; passing an
        /// int read from IERange back here sends VT_I4.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(0x60020038)]
        int SetIERange([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object Range);

        [global::System.Runtime.InteropServices.DispIdAttribute(0x60020039)]
        int TestIERange([global::System.Runtime.InteropServices.InAttribute()] float Current);

        /// <summary>
        /// All five arguments are float and positional, in the order CurrentAC, VoltageAC,
        /// CurrentDC, VoltageDC, Frequency. A swapped pair still compiles, so named arguments guard
        /// the order.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(0x6002003a)]
        int TestIERangeAC([global::System.Runtime.InteropServices.InAttribute()] float CurrentAC, [global::System.Runtime.InteropServices.InAttribute()] float VoltageAC, [global::System.Runtime.InteropServices.InAttribute()] float CurrentDC, [global::System.Runtime.InteropServices.InAttribute()] float VoltageDC, [global::System.Runtime.InteropServices.InAttribute()] float Frequency);

        [global::System.Runtime.InteropServices.DispIdAttribute(0x6002003b)]
        bool IERangeMode();

        [global::System.Runtime.InteropServices.DispIdAttribute(0x6002003c)]
        bool SetIERangeMode([global::System.Runtime.InteropServices.InAttribute()] bool RangeMode);

        [global::System.Runtime.InteropServices.DispIdAttribute(0x6002003d)]
        int IERangeLowerLimit();

        [global::System.Runtime.InteropServices.DispIdAttribute(0x6002003e)]
        int SetIERangeLowerLimit([global::System.Runtime.InteropServices.InAttribute()] int RangeLowerLimit);

        /// <summary>
        /// Takes a range as int and returns a float. IEResistorNom, the last member, has the same
        /// signature but its own DispId: 0x60020097 against 0x6002003f here.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(0x6002003f)]
        float IEResistor([global::System.Runtime.InteropServices.InAttribute()] int Range);

        /// <summary>
        /// FindIERange, FindVchRange, FindIchRange and FindAchRange take no arguments and return
        /// int, the type their range getters return.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(0x60020040)]
        int FindIERange();

        /// <summary>
        /// The Vch, Ich and Ach groups each hold fifteen members with matching signatures in the
        /// same order, so their DispIds step by 0x0f. For example, VchOffset is 0x60020047,
        /// IchOffset 0x60020056 and AchOffset 0x60020065.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(0x60020041)]
        int VchRange();

        [global::System.Runtime.InteropServices.DispIdAttribute(0x60020042)]
        int SetVchRange([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object Range);

        [global::System.Runtime.InteropServices.DispIdAttribute(0x60020043)]
        int TestVchRange([global::System.Runtime.InteropServices.InAttribute()] float Voltage);

        [global::System.Runtime.InteropServices.DispIdAttribute(0x60020044)]
        int TestVchRangeAC([global::System.Runtime.InteropServices.InAttribute()] float Voltage, [global::System.Runtime.InteropServices.InAttribute()] float Frequency);

        [global::System.Runtime.InteropServices.DispIdAttribute(0x60020045)]
        bool VchRangeMode();

        [global::System.Runtime.InteropServices.DispIdAttribute(0x60020046)]
        bool SetVchRangeMode([global::System.Runtime.InteropServices.InAttribute()] bool RangeMode);

        /// <summary>
        /// The float offset pair and the bool enable pair are separate calls, and the same split
        /// recurs in the Ich and Ach groups.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(0x60020047)]
        float VchOffset();

        [global::System.Runtime.InteropServices.DispIdAttribute(0x60020048)]
        float SetVchOffset([global::System.Runtime.InteropServices.InAttribute()] float Offset);

        [global::System.Runtime.InteropServices.DispIdAttribute(0x60020049)]
        bool VchOffsetEnable();

        [global::System.Runtime.InteropServices.DispIdAttribute(0x6002004a)]
        bool SetVchOffsetEnable([global::System.Runtime.InteropServices.InAttribute()] bool OffsetEnable);

        [global::System.Runtime.InteropServices.DispIdAttribute(0x6002004b)]
        int VchFilter();

        [global::System.Runtime.InteropServices.DispIdAttribute(0x6002004c)]
        int SetVchFilter([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object Filter);

        [global::System.Runtime.InteropServices.DispIdAttribute(0x6002004d)]
        int TestVchFilter([global::System.Runtime.InteropServices.InAttribute()] float Frequency);

        [global::System.Runtime.InteropServices.DispIdAttribute(0x6002004e)]
        int FindVchRange();

        /// <summary>
        /// MeasureV, MeasureI, MeasureA and MeasureT all take no arguments and return float.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(0x6002004f)]
        float MeasureV();

        [global::System.Runtime.InteropServices.DispIdAttribute(0x60020050)]
        int IchRange();

        [global::System.Runtime.InteropServices.DispIdAttribute(0x60020051)]
        int SetIchRange([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object Range);

        [global::System.Runtime.InteropServices.DispIdAttribute(0x60020052)]
        int TestIchRange([global::System.Runtime.InteropServices.InAttribute()] float Voltage);

        [global::System.Runtime.InteropServices.DispIdAttribute(0x60020053)]
        int TestIchRangeAC([global::System.Runtime.InteropServices.InAttribute()] float Voltage, [global::System.Runtime.InteropServices.InAttribute()] float Frequency);

        [global::System.Runtime.InteropServices.DispIdAttribute(0x60020054)]
        bool IchRangeMode();

        [global::System.Runtime.InteropServices.DispIdAttribute(0x60020055)]
        bool SetIchRangeMode([global::System.Runtime.InteropServices.InAttribute()] bool RangeMode);

        [global::System.Runtime.InteropServices.DispIdAttribute(0x60020056)]
        float IchOffset();

        [global::System.Runtime.InteropServices.DispIdAttribute(0x60020057)]
        float SetIchOffset([global::System.Runtime.InteropServices.InAttribute()] float Offset);

        [global::System.Runtime.InteropServices.DispIdAttribute(0x60020058)]
        bool IchOffsetEnable();

        [global::System.Runtime.InteropServices.DispIdAttribute(0x60020059)]
        bool SetIchOffsetEnable([global::System.Runtime.InteropServices.InAttribute()] bool OffsetEnable);

        [global::System.Runtime.InteropServices.DispIdAttribute(0x6002005a)]
        int IchFilter();

        [global::System.Runtime.InteropServices.DispIdAttribute(0x6002005b)]
        int SetIchFilter([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object Filter);

        [global::System.Runtime.InteropServices.DispIdAttribute(0x6002005c)]
        int TestIchFilter([global::System.Runtime.InteropServices.InAttribute()] float Frequency);

        [global::System.Runtime.InteropServices.DispIdAttribute(0x6002005d)]
        int FindIchRange();

        [global::System.Runtime.InteropServices.DispIdAttribute(0x6002005e)]
        float MeasureI();

        [global::System.Runtime.InteropServices.DispIdAttribute(0x6002005f)]
        int AchRange();

        [global::System.Runtime.InteropServices.DispIdAttribute(0x60020060)]
        int SetAchRange([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object Range);

        [global::System.Runtime.InteropServices.DispIdAttribute(0x60020061)]
        int TestAchRange([global::System.Runtime.InteropServices.InAttribute()] float Voltage);

        [global::System.Runtime.InteropServices.DispIdAttribute(0x60020062)]
        int TestAchRangeAC([global::System.Runtime.InteropServices.InAttribute()] float Voltage, [global::System.Runtime.InteropServices.InAttribute()] float Frequency);

        [global::System.Runtime.InteropServices.DispIdAttribute(0x60020063)]
        bool AchRangeMode();

        [global::System.Runtime.InteropServices.DispIdAttribute(0x60020064)]
        bool SetAchRangeMode([global::System.Runtime.InteropServices.InAttribute()] bool RangeMode);

        [global::System.Runtime.InteropServices.DispIdAttribute(0x60020065)]
        float AchOffset();

        [global::System.Runtime.InteropServices.DispIdAttribute(0x60020066)]
        float SetAchOffset([global::System.Runtime.InteropServices.InAttribute()] float Offset);

        [global::System.Runtime.InteropServices.DispIdAttribute(0x60020067)]
        bool AchOffsetEnable();

        [global::System.Runtime.InteropServices.DispIdAttribute(0x60020068)]
        bool SetAchOffsetEnable([global::System.Runtime.InteropServices.InAttribute()] bool OffsetEnable);

        [global::System.Runtime.InteropServices.DispIdAttribute(0x60020069)]
        int AchFilter();

        [global::System.Runtime.InteropServices.DispIdAttribute(0x6002006a)]
        int SetAchFilter([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object Filter);

        [global::System.Runtime.InteropServices.DispIdAttribute(0x6002006b)]
        int TestAchFilter([global::System.Runtime.InteropServices.InAttribute()] float Frequency);

        [global::System.Runtime.InteropServices.DispIdAttribute(0x6002006c)]
        int FindAchRange();

        [global::System.Runtime.InteropServices.DispIdAttribute(0x6002006d)]
        float MeasureA();

        /// <summary>
        /// Returns a float, and no Set method for it exists in this interface.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(0x6002006e)]
        float ScanLimitAC();

        /// <summary>
        /// The FC350 range has the same shape as the channel ranges: an int getter, a VARIANT
        /// setter, and a Test method that takes a float and returns int.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(0x6002006f)]
        int FC350VRange();

        [global::System.Runtime.InteropServices.DispIdAttribute(0x60020070)]
        int SetFC350VRange([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object Range);

        [global::System.Runtime.InteropServices.DispIdAttribute(0x60020071)]
        int TestFC350VRange([global::System.Runtime.InteropServices.InAttribute()] float Voltage);

        /// <summary>
        /// Returns a float with no arguments, as LPIVchRangeMultiplier does further down.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(0x60020072)]
        float FC350VRangeMultiplier();

        [global::System.Runtime.InteropServices.DispIdAttribute(0x60020073)]
        TalvaRo.gcFC350IDIVISOR FC350IDivisor();

        [global::System.Runtime.InteropServices.DispIdAttribute(0x60020074)]
        TalvaRo.gcFC350IDIVISOR SetFC350IDivisor([global::System.Runtime.InteropServices.InAttribute()] TalvaRo.gcFC350IDIVISOR Divisor);

        [global::System.Runtime.InteropServices.DispIdAttribute(0x60020075)]
        bool ExtSrceEnable();

        [global::System.Runtime.InteropServices.DispIdAttribute(0x60020076)]
        bool SetExtSrceEnable([global::System.Runtime.InteropServices.InAttribute()] bool ExtSrceEnable);

        /// <summary>
        /// Unlike the other Test members, which return int, this one takes no argument and returns
        /// bool.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(0x60020077)]
        bool TestIsOpen();

        [global::System.Runtime.InteropServices.DispIdAttribute(0x60020078)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        string State();

        /// <summary>
        /// Key and Count pass by reference, so both need assignable variables. CalibConst is out,
        /// so the object supplies a SAFEARRAY that replaces whatever the variable held. The
        /// signature fixes neither element type nor rank, so check Rank and the element type before
        /// casting.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(0x60020079)]
        void CalibKey([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] ref string Key, [global::System.Runtime.InteropServices.InAttribute()] ref int Count, out System.Array CalibConst);

        /// <summary>
        /// Here CalibConst is ref, so the caller passes an existing array, marshaled as a
        /// SAFEARRAY, and Key again must be a variable passed with ref.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(0x6002007a)]
        void SetCalibKey([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] ref string Key, [global::System.Runtime.InteropServices.InAttribute()] ref System.Array CalibConst);

        [global::System.Runtime.InteropServices.DispIdAttribute(0x6002007b)]
        void WriteCalib();

        /// <summary>
        /// This and SetIERangeST take a float SampleTime and return int, whereas SetIERange takes a
        /// VARIANT, so the two IE range setters use different argument types.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(0x6002007c)]
        int TestIERangeST([global::System.Runtime.InteropServices.InAttribute()] float SampleTime);

        [global::System.Runtime.InteropServices.DispIdAttribute(0x6002007d)]
        int SetIERangeST([global::System.Runtime.InteropServices.InAttribute()] float SampleTime);

        /// <summary>
        /// This pair, like the compliance, electrometer and thermo pairs below, declares the Set
        /// method before the getter. Vtable slots follow declaration order, so swapping them for
        /// symmetry would break the binding.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(0x6002007e)]
        TalvaRo.gcACHSELECT SetAchSelect([global::System.Runtime.InteropServices.InAttribute()] TalvaRo.gcACHSELECT Input);

        [global::System.Runtime.InteropServices.DispIdAttribute(0x6002007f)]
        TalvaRo.gcACHSELECT AchSelect();

        /// <summary>
        /// Capability is a ref string, so Has needs a variable passed with ref, not a literal; the
        /// result comes back as VARIANT_BOOL.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(0x60020080)]
        bool Has([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] ref string Capability);

        /// <summary>
        /// Takes an enum selector and returns a plain int.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(0x60020081)]
        int CableId([global::System.Runtime.InteropServices.InAttribute()] TalvaRo.gcCABLEIDSELECT CableIdSelect);

        [global::System.Runtime.InteropServices.DispIdAttribute(0x60020082)]
        TalvaRo.gcCOMPLIANCEVOLTAGE SetComplianceVoltage([global::System.Runtime.InteropServices.InAttribute()] TalvaRo.gcCOMPLIANCEVOLTAGE ComplianceSelect);

        [global::System.Runtime.InteropServices.DispIdAttribute(0x60020083)]
        TalvaRo.gcCOMPLIANCEVOLTAGE ComplianceVoltage();

        [global::System.Runtime.InteropServices.DispIdAttribute(0x60020084)]
        TalvaRo.gcELECTROMETER SetElectrometer([global::System.Runtime.InteropServices.InAttribute()] TalvaRo.gcELECTROMETER ElectrometerSelect);

        [global::System.Runtime.InteropServices.DispIdAttribute(0x60020085)]
        TalvaRo.gcELECTROMETER Electrometer();

        /// <summary>
        /// A void setter with a bool argument and no matching getter here, so its current value
        /// cannot be read back through this interface.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(0x60020086)]
        void SetMasterSerfEnable([global::System.Runtime.InteropServices.InAttribute()] bool Enable);

        [global::System.Runtime.InteropServices.DispIdAttribute(0x60020087)]
        TalvaRo.gcTHERMOSELECT SetThermoSelect([global::System.Runtime.InteropServices.InAttribute()] TalvaRo.gcTHERMOSELECT Setting);

        [global::System.Runtime.InteropServices.DispIdAttribute(0x60020088)]
        TalvaRo.gcTHERMOSELECT ThermoSelect();

        [global::System.Runtime.InteropServices.DispIdAttribute(0x60020089)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        string Tier();

        [global::System.Runtime.InteropServices.DispIdAttribute(0x6002008a)]
        int CASpeedLowerLim();

        [global::System.Runtime.InteropServices.DispIdAttribute(0x6002008b)]
        int CASpeedUpperLim();

        /// <summary>
        /// Returns nothing, so a failure reaches the caller only as a failing HRESULT thrown as an
        /// exception.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(0x6002008c)]
        void CheckAuth([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string ProductName);

        [global::System.Runtime.InteropServices.DispIdAttribute(0x6002008d)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        string Section();

        [global::System.Runtime.InteropServices.DispIdAttribute(0x6002008e)]
        float LPIVchRangeMultiplier();

        /// <summary>
        /// MUXChannel and SetMUXChannel both use a plain int, not a VARIANT like the range setters.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(0x6002008f)]
        int MUXChannel();

        [global::System.Runtime.InteropServices.DispIdAttribute(0x60020090)]
        int SetMUXChannel([global::System.Runtime.InteropServices.InAttribute()] int Channel);

        /// <summary>
        /// ControlLabel and ControlTag pick one entry by ControlType and an int Index, while the
        /// three List methods below return whole arrays for a ControlType.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(0x60020091)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        string ControlLabel([global::System.Runtime.InteropServices.InAttribute()] TalvaRo.gcPSTAT_CONTROL_TYPE ControlType, [global::System.Runtime.InteropServices.InAttribute()] int Index);

        /// <summary>
        /// Each list comes back from a SAFEARRAY as System.Array, whose lower bound need not be 0.
        /// Loop from GetLowerBound(0) to GetUpperBound(0) rather than from 0 to Length - 1, and
        /// check the element type before casting.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(0x60020092)]
        System.Array ControlTagList([global::System.Runtime.InteropServices.InAttribute()] TalvaRo.gcPSTAT_CONTROL_TYPE ControlType);

        [global::System.Runtime.InteropServices.DispIdAttribute(0x60020093)]
        System.Array ControlPromptList([global::System.Runtime.InteropServices.InAttribute()] TalvaRo.gcPSTAT_CONTROL_TYPE ControlType);

        [global::System.Runtime.InteropServices.DispIdAttribute(0x60020094)]
        System.Array ControlValueList([global::System.Runtime.InteropServices.InAttribute()] TalvaRo.gcPSTAT_CONTROL_TYPE ControlType);

        [global::System.Runtime.InteropServices.DispIdAttribute(0x60020095)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        string ControlTag([global::System.Runtime.InteropServices.InAttribute()] TalvaRo.gcPSTAT_CONTROL_TYPE ControlType, [global::System.Runtime.InteropServices.InAttribute()] int Index);

        [global::System.Runtime.InteropServices.DispIdAttribute(0x60020096)]
        float MeasureT();

        /// <summary>
        /// Last member, DispId 0x60020097, whose low word 0x97 is 151, making it the 152nd declared
        /// member.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(0x60020097)]
        float IEResistorNom([global::System.Runtime.InteropServices.InAttribute()] int Range);
    }
}
