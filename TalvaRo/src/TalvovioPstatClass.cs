/*
 * Declares a managed wrapper for a COM class: `new TalvovioPstatClass()` makes the runtime
 * activate the COM object registered under the Guid. Every method is an extern InternalCall stub,
 * whose call the runtime forwards to that object, marshaling arguments and results both ways. The
 * class holds no fields, so any state such as open status or selected ranges lives in the COM
 * object and is shared by every call on one instance. Many members come in pairs, a reader such as
 * Cell and a Set form that returns a value of the same type. No method uses PreserveSig, so a
 * failing HRESULT reaches the caller as an exception, and events arrive through the named source
 * interface.
 */
namespace TalvaRo
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("808D6538-22CD-4FE7-A3B1-6BDF42CFF8DB"), ClassInterface(ClassInterfaceType.None), ComSourceInterfaces("TalvaRo._ITalvovioPstatEvents\0\0"), TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public partial class TalvovioPstatClass : ITalvovioPstat, TalvovioPstat, _ITalvovioPstatEvents_Event
    {
        /// <summary>
        /// The string goes out as a BSTR. DispIds run up by one per member, from 0x60020000 here to
        /// 0x60020097 at the end. They must keep matching the dispatch IDs in the COM type library,
        /// since late-bound IDispatch callers pick members by these numbers. For example,
        /// SetVoltage at 0x6002000a is the eleventh member.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020000)]
        public virtual extern void Init([In, MarshalAs(UnmanagedType.BStr)] string Section);
        /// <summary>
        /// _lpPstat and _lpPstatLicense return a plain 32-bit int with no MarshalAs, so the value
        /// arrives exactly as the COM method returns it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020001)]
        public virtual extern int _lpPstat();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020002)]
        public virtual extern int _lpPstatLicense();
        /// <summary>
        /// The return MarshalAs BStr makes the runtime turn the returned BSTR into a managed string
        /// and release the native copy, so callers never free anything themselves.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020003)]
        public virtual extern string Label();
        /// <summary>
        /// The gcMODELNO result crosses as its underlying integer. A number the enum does not name
        /// still comes back as a cast value and does not fail, so switch statements on it need a
        /// default branch.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020004)]
        public virtual extern gcMODELNO ModelNo();
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(0x60020005), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern string SerialNo();
        /// <summary>
        /// Open takes no handle and returns nothing. Opening, closing and TestIsOpen all act on the
        /// state held by this one COM instance, so two wrappers created with new are two separate
        /// objects.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020006)]
        public virtual extern void Open();
        /// <summary>
        /// The default Safe = true is copied into each C# call site at compile time, so Close()
        /// sends true. Changing the default here affects callers only after they are recompiled.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020007)]
        public virtual extern void Close([In] bool Safe = true);
        /// <summary>
        /// The argument travels as a COM interface pointer. If it is a managed class implementing
        /// ITalvovioSignal, the runtime wraps it in a COM callable wrapper so the native side can
        /// call back into it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020008)]
        public virtual extern void SetSignal([In, MarshalAs(UnmanagedType.Interface)] ITalvovioSignal Signal);
        [DispId(0x60020009), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void InitSignal();
        /// <summary>
        /// The float is sent as a 4-byte single. A double argument must be cast explicitly, which
        /// drops precision beyond about seven significant digits.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6002000a)]
        public virtual extern void SetVoltage([In] float Voltage);
        /// <summary>
        /// SetBias and SetScan return a float, unlike SetVoltage, so callers can read back the
        /// value the COM object reports after the change.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6002000b)]
        public virtual extern float SetBias([In] float Voltage);
        [DispId(0x6002000c), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern float SetScan([In] float Voltage);
        /// <summary>
        /// UnmanagedType.Struct on an object parameter marshals it as a VARIANT whose type follows
        /// the boxed value. For example, SetScanRange(2) sends VT_I4 holding 2 and
        /// SetScanRange(2.5f) sends VT_R4. Which of these the COM side accepts is decided there.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6002000d)]
        public virtual extern int SetScanRange([In, MarshalAs(UnmanagedType.Struct)] object ScanRange);
        /// <summary>
        /// Returns the same int type that SetScanRange returns, so a result can be boxed and passed
        /// straight to SetScanRange as its VARIANT.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6002000e)]
        public virtual extern int TestScanRange([In] float Voltage1, [In] float Voltage2);
        /// <summary>
        /// The int parameter has the same type that IERange returns, so the current range can be
        /// passed in directly.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6002000f)]
        public virtual extern float GstatRatio([In] int IERange);
        /// <summary>
        /// Only FbMode is required. Omitted arguments are compiled into the call site, so
        /// SetIruptMode(m) sends m, gcEUCALCMODE.EuNone, 0f, 0f and 1f in that order.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020010)]
        public virtual extern void SetIruptMode([In] gcIRUPTMODE FbMode, [In] gcEUCALCMODE EuMode = gcEUCALCMODE.EuNone, [In] float Timer = 0f, [In] float Eoc = 0f, [In] float Gain = 1f);
        /// <summary>
        /// CalDate and SetCalDate are keyed by the same int CalType. Reading returns a managed
        /// string, while writing takes the string by reference.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(0x60020011), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern string CalDate([In] int CalType);
        /// <summary>
        /// Because CalDate is a ref parameter, callers must pass an assignable string variable, not
        /// a literal or a property.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020012)]
        public virtual extern void SetCalDate([In] int CalType, [In, MarshalAs(UnmanagedType.BStr)] ref string CalDate);
        /// <summary>
        /// Cell reads a gcCELLSTATE and SetCell writes one. SetCell returns the same enum type,
        /// which callers can compare with the value they sent.
        /// </summary>
        [DispId(0x60020013), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern gcCELLSTATE Cell();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020014)]
        public virtual extern gcCELLSTATE SetCell([In] gcCELLSTATE CellState);
        [DispId(0x60020015), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern gcCTRLMODE CtrlMode();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020016)]
        public virtual extern gcCTRLMODE SetCtrlMode([In] gcCTRLMODE CtrlMode);
        /// <summary>
        /// CASpeed returns an int, but SetCASpeed takes a VARIANT, like the range and filter
        /// setters. CASpeedLowerLim and CASpeedUpperLim further down also return ints.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020017)]
        public virtual extern int CASpeed();
        [DispId(0x60020018), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int SetCASpeed([In, MarshalAs(UnmanagedType.Struct)] object CASpeed);
        /// <summary>
        /// Takes a frequency as a float and returns the int type that CASpeed returns, which can be
        /// boxed for SetCASpeed.
        /// </summary>
        [DispId(0x60020019), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int TestCASpeed([In] float Frequency);
        [DispId(0x6002001a), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern gcIESTABILITY IEStability();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6002001b)]
        public virtual extern gcIESTABILITY SetIEStability([In] gcIESTABILITY Stability);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6002001c)]
        public virtual extern gcICONVENTION IConvention();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6002001d)]
        public virtual extern gcICONVENTION SetIConvention([In] gcICONVENTION Convention);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6002001e)]
        public virtual extern gcGROUND Ground();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6002001f)]
        public virtual extern gcGROUND SetGround([In] gcGROUND Ground);
        [DispId(0x60020020), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern gcSENSESPEED SenseSpeed();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020021)]
        public virtual extern gcSENSESPEED SetSenseSpeed([In] gcSENSESPEED SenseSpeed);
        /// <summary>
        /// Without MarshalAs, bool parameters and results on these COM members are marshaled as
        /// VARIANT_BOOL, where true is -1 and false is 0. The runtime converts in both directions.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020022)]
        public virtual extern bool SenseSpeedMode();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020023)]
        public virtual extern bool SetSenseSpeedMode([In] bool SenseSpeedMode);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020024)]
        public virtual extern bool PosFeedEnable();
        [DispId(0x60020025), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool SetPosFeedEnable([In] bool PosFeedEnable);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020026)]
        public virtual extern float PosFeedResistance();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020027)]
        public virtual extern float SetPosFeedResistance([In] float PosFeedResistance);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020028)]
        public virtual extern float AnalogOut();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020029)]
        public virtual extern float SetAnalogOut([In] float Out);
        /// <summary>
        /// DigitalOut, SetDigitalOut and DigitalIn use signed 16-bit values. A bit pattern above
        /// 0x7FFF needs an unchecked cast in C#: unchecked((short)0x8000) gives -32768.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6002002a)]
        public virtual extern short DigitalOut();
        /// <summary>
        /// Out and Mask are both short and positional, so swapping them still compiles; only the
        /// order of arguments tells them apart.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6002002b)]
        public virtual extern short SetDigitalOut([In] short Out, [In] short Mask);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6002002c)]
        public virtual extern short DigitalIn();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6002002d)]
        public virtual extern bool DDSEnable();
        [DispId(0x6002002e), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool SetDDSEnable([In] bool DDSEnable);
        [DispId(0x6002002f), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern float DDSAmpl();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020030)]
        public virtual extern float SetDDSAmpl([In] float DDSAmpl);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020031)]
        public virtual extern int DDSAmplBits();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020032)]
        public virtual extern int SetDDSAmplBits([In] int DDSAmplBits);
        /// <summary>
        /// DDSFreq and SetDDSFreq are the only members here that use double, an 8-byte value. No
        /// cast to float is needed, and none should be added.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020033)]
        public virtual extern double DDSFreq();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020034)]
        public virtual extern double SetDDSFreq([In] double DDSFreq);
        /// <summary>
        /// FreqLimitUpper and FreqLimitLower have no Set forms here; they only read floats from the
        /// COM object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020035)]
        public virtual extern float FreqLimitUpper();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020036)]
        public virtual extern float FreqLimitLower();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020037)]
        public virtual extern int IERange();
        /// <summary>
        /// The range is boxed into a VARIANT, as in SetScanRange. SetIERange(3), for example, sends
        /// VT_I4 holding 3.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020038)]
        public virtual extern int SetIERange([In, MarshalAs(UnmanagedType.Struct)] object Range);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020039)]
        public virtual extern int TestIERange([In] float Current);
        /// <summary>
        /// All five arguments are floats in the order CurrentAC, VoltageAC, CurrentDC, VoltageDC,
        /// Frequency. Swapping two still compiles, so named arguments help keep calls right.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6002003a)]
        public virtual extern int TestIERangeAC([In] float CurrentAC, [In] float VoltageAC, [In] float CurrentDC, [In] float VoltageDC, [In] float Frequency);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6002003b)]
        public virtual extern bool IERangeMode();
        [DispId(0x6002003c), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool SetIERangeMode([In] bool RangeMode);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6002003d)]
        public virtual extern int IERangeLowerLimit();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6002003e)]
        public virtual extern int SetIERangeLowerLimit([In] int RangeLowerLimit);
        /// <summary>
        /// IEResistor and IEResistorNom at the end both take the same int Range and return a float,
        /// so they can be compared range by range.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6002003f)]
        public virtual extern float IEResistor([In] int Range);
        /// <summary>
        /// FindIERange takes no argument and returns the same int type as IERange.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020040)]
        public virtual extern int FindIERange();
        /// <summary>
        /// The Vch, Ich and Ach groups repeat one member pattern in the same DispId order: range
        /// get, set, test, AC test, range mode, offset, offset enable, filter, filter test, find
        /// and a Measure method. A change to one group usually has a matching place in the other
        /// two.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020041)]
        public virtual extern int VchRange();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020042)]
        public virtual extern int SetVchRange([In, MarshalAs(UnmanagedType.Struct)] object Range);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020043)]
        public virtual extern int TestVchRange([In] float Voltage);
        /// <summary>
        /// The AC test takes a voltage and a frequency, both floats, in that order.
        /// </summary>
        [DispId(0x60020044), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int TestVchRangeAC([In] float Voltage, [In] float Frequency);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020045)]
        public virtual extern bool VchRangeMode();
        [DispId(0x60020046), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool SetVchRangeMode([In] bool RangeMode);
        [DispId(0x60020047), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern float VchOffset();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020048)]
        public virtual extern float SetVchOffset([In] float Offset);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020049)]
        public virtual extern bool VchOffsetEnable();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6002004a)]
        public virtual extern bool SetVchOffsetEnable([In] bool OffsetEnable);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6002004b)]
        public virtual extern int VchFilter();
        /// <summary>
        /// The filter setter takes a VARIANT, like the range setter above it, while TestVchFilter
        /// takes a float frequency and returns an int.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6002004c)]
        public virtual extern int SetVchFilter([In, MarshalAs(UnmanagedType.Struct)] object Filter);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6002004d)]
        public virtual extern int TestVchFilter([In] float Frequency);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6002004e)]
        public virtual extern int FindVchRange();
        /// <summary>
        /// MeasureV returns a float straight from the COM call. Nothing is cached in this wrapper,
        /// so each call asks the object again.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6002004f)]
        public virtual extern float MeasureV();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020050)]
        public virtual extern int IchRange();
        /// <summary>
        /// Same VARIANT marshaling as SetVchRange; the boxed managed type fixes the variant type
        /// sent.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020051)]
        public virtual extern int SetIchRange([In, MarshalAs(UnmanagedType.Struct)] object Range);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020052)]
        public virtual extern int TestIchRange([In] float Voltage);
        [DispId(0x60020053), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int TestIchRangeAC([In] float Voltage, [In] float Frequency);
        /// <summary>
        /// The mode getter and setter use VARIANT_BOOL like the other bool members.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020054)]
        public virtual extern bool IchRangeMode();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020055)]
        public virtual extern bool SetIchRangeMode([In] bool RangeMode);
        [DispId(0x60020056), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern float IchOffset();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020057)]
        public virtual extern float SetIchOffset([In] float Offset);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020058)]
        public virtual extern bool IchOffsetEnable();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020059)]
        public virtual extern bool SetIchOffsetEnable([In] bool OffsetEnable);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6002005a)]
        public virtual extern int IchFilter();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6002005b)]
        public virtual extern int SetIchFilter([In, MarshalAs(UnmanagedType.Struct)] object Filter);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6002005c)]
        public virtual extern int TestIchFilter([In] float Frequency);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6002005d)]
        public virtual extern int FindIchRange();
        /// <summary>
        /// MeasureI returns a single float per call, like MeasureV and MeasureA.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6002005e)]
        public virtual extern float MeasureI();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6002005f)]
        public virtual extern int AchRange();
        /// <summary>
        /// The Ach setters follow the Vch and Ich pattern, and their range and filter values are
        /// boxed into VARIANTs as well.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020060)]
        public virtual extern int SetAchRange([In, MarshalAs(UnmanagedType.Struct)] object Range);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020061)]
        public virtual extern int TestAchRange([In] float Voltage);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020062)]
        public virtual extern int TestAchRangeAC([In] float Voltage, [In] float Frequency);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020063)]
        public virtual extern bool AchRangeMode();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020064)]
        public virtual extern bool SetAchRangeMode([In] bool RangeMode);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020065)]
        public virtual extern float AchOffset();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020066)]
        public virtual extern float SetAchOffset([In] float Offset);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020067)]
        public virtual extern bool AchOffsetEnable();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020068)]
        public virtual extern bool SetAchOffsetEnable([In] bool OffsetEnable);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020069)]
        public virtual extern int AchFilter();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6002006a)]
        public virtual extern int SetAchFilter([In, MarshalAs(UnmanagedType.Struct)] object Filter);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6002006b)]
        public virtual extern int TestAchFilter([In] float Frequency);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6002006c)]
        public virtual extern int FindAchRange();
        /// <summary>
        /// MeasureA is the Measure method of the third channel group and returns a float.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6002006d)]
        public virtual extern float MeasureA();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6002006e)]
        public virtual extern float ScanLimitAC();
        /// <summary>
        /// FC350VRange follows the same int getter and VARIANT setter shape as the channel ranges,
        /// and TestFC350VRange maps a float voltage to an int.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6002006f)]
        public virtual extern int FC350VRange();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020070)]
        public virtual extern int SetFC350VRange([In, MarshalAs(UnmanagedType.Struct)] object Range);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020071)]
        public virtual extern int TestFC350VRange([In] float Voltage);
        /// <summary>
        /// FC350VRangeMultiplier and LPIVchRangeMultiplier further down are read-only floats, with
        /// no Set forms here.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020072)]
        public virtual extern float FC350VRangeMultiplier();
        /// <summary>
        /// FC350IDivisor and SetFC350IDivisor exchange a gcFC350IDIVISOR enum, which crosses as its
        /// underlying integer.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020073)]
        public virtual extern gcFC350IDIVISOR FC350IDivisor();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020074)]
        public virtual extern gcFC350IDIVISOR SetFC350IDivisor([In] gcFC350IDIVISOR Divisor);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020075)]
        public virtual extern bool ExtSrceEnable();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020076)]
        public virtual extern bool SetExtSrceEnable([In] bool ExtSrceEnable);
        /// <summary>
        /// TestIsOpen lets a caller check the open state without a failing call raising an
        /// exception.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020077)]
        public virtual extern bool TestIsOpen();
        /// <summary>
        /// State returns the object's state as text, converted from a BSTR.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020078)]
        public virtual extern string State();
        /// <summary>
        /// Key and Count are passed by reference, and CalibConst comes back as an out SAFEARRAY
        /// mapped to System.Array. Its element type is not fixed by the signature, so callers read
        /// it with GetValue or cast it after checking GetType.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020079)]
        public virtual extern void CalibKey([In, MarshalAs(UnmanagedType.BStr)] ref string Key, [In] ref int Count, out Array CalibConst);
        /// <summary>
        /// Both Key and the array are passed by reference. For a System.Array parameter, the
        /// marshaler takes the SAFEARRAY element type from the array instance passed, so a float[]
        /// and a double[] arrive differently.
        /// </summary>
        [DispId(0x6002007a), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetCalibKey([In, MarshalAs(UnmanagedType.BStr)] ref string Key, [In] ref Array CalibConst);
        /// <summary>
        /// WriteCalib takes no arguments, so it can only act on what the COM object already holds,
        /// such as values sent by SetCalibKey.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6002007b)]
        public virtual extern void WriteCalib();
        /// <summary>
        /// TestIERangeST and SetIERangeST both take a float sample time and return an int. Unlike
        /// SetIERange, the setter here takes a float, not a VARIANT.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6002007c)]
        public virtual extern int TestIERangeST([In] float SampleTime);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6002007d)]
        public virtual extern int SetIERangeST([In] float SampleTime);
        /// <summary>
        /// In this pair the setter's DispId comes before the getter's. The numbers, not the order
        /// of declaration, are what IDispatch callers rely on.
        /// </summary>
        [DispId(0x6002007e), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern gcACHSELECT SetAchSelect([In] gcACHSELECT Input);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6002007f)]
        public virtual extern gcACHSELECT AchSelect();
        /// <summary>
        /// Capability is a ref string, so a literal cannot be passed; the result is a VARIANT_BOOL
        /// converted to bool.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020080)]
        public virtual extern bool Has([In, MarshalAs(UnmanagedType.BStr)] ref string Capability);
        /// <summary>
        /// Takes a gcCABLEIDSELECT enum and returns a plain int.
        /// </summary>
        [DispId(0x60020081), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int CableId([In] gcCABLEIDSELECT CableIdSelect);
        /// <summary>
        /// SetComplianceVoltage and ComplianceVoltage, and SetElectrometer and Electrometer below,
        /// are enum pairs with the setter declared first.
        /// </summary>
        [DispId(0x60020082), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern gcCOMPLIANCEVOLTAGE SetComplianceVoltage([In] gcCOMPLIANCEVOLTAGE ComplianceSelect);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020083)]
        public virtual extern gcCOMPLIANCEVOLTAGE ComplianceVoltage();
        [DispId(0x60020084), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern gcELECTROMETER SetElectrometer([In] gcELECTROMETER ElectrometerSelect);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020085)]
        public virtual extern gcELECTROMETER Electrometer();
        /// <summary>
        /// Returns nothing, so the only sign of a failure is an exception from a failed HRESULT.
        /// </summary>
        [DispId(0x60020086), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetMasterSerfEnable([In] bool Enable);
        /// <summary>
        /// SetThermoSelect returns the same gcTHERMOSELECT type it takes, like the other enum
        /// setters.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020087)]
        public virtual extern gcTHERMOSELECT SetThermoSelect([In] gcTHERMOSELECT Setting);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020088)]
        public virtual extern gcTHERMOSELECT ThermoSelect();
        /// <summary>
        /// Tier returns text converted from a BSTR, like Label, SerialNo and Section.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020089)]
        public virtual extern string Tier();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6002008a)]
        public virtual extern int CASpeedLowerLim();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6002008b)]
        public virtual extern int CASpeedUpperLim();
        /// <summary>
        /// CheckAuth returns nothing, so a refusal from the COM side can only surface as an
        /// exception raised from a failed HRESULT.
        /// </summary>
        [DispId(0x6002008c), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void CheckAuth([In, MarshalAs(UnmanagedType.BStr)] string ProductName);
        /// <summary>
        /// Section takes no argument, unlike Init, which takes a section string.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6002008d)]
        public virtual extern string Section();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6002008e)]
        public virtual extern float LPIVchRangeMultiplier();
        /// <summary>
        /// MUXChannel and SetMUXChannel use a plain int, not a VARIANT as the range setters do.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6002008f)]
        public virtual extern int MUXChannel();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020090)]
        public virtual extern int SetMUXChannel([In] int Channel);
        /// <summary>
        /// ControlLabel and ControlTag take a gcPSTAT_CONTROL_TYPE and an int index and return one
        /// string each.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020091)]
        public virtual extern string ControlLabel([In] gcPSTAT_CONTROL_TYPE ControlType, [In] int Index);
        /// <summary>
        /// ControlTagList, ControlPromptList and ControlValueList return SAFEARRAYs as
        /// System.Array. A SAFEARRAY's lower bound need not be zero, so loops should run from
        /// GetLowerBound(0) to GetUpperBound(0).
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020092)]
        public virtual extern Array ControlTagList([In] gcPSTAT_CONTROL_TYPE ControlType);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020093)]
        public virtual extern Array ControlPromptList([In] gcPSTAT_CONTROL_TYPE ControlType);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020094)]
        public virtual extern Array ControlValueList([In] gcPSTAT_CONTROL_TYPE ControlType);
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(0x60020095), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern string ControlTag([In] gcPSTAT_CONTROL_TYPE ControlType, [In] int Index);
        /// <summary>
        /// MeasureT returns a float per call, like the other Measure methods, and is not tied to a
        /// channel group.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020096)]
        public virtual extern float MeasureT();
        /// <summary>
        /// IEResistorNom takes the same int Range as IEResistor, so both can be queried for one
        /// range.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020097)]
        public virtual extern float IEResistorNom([In] int Range);
    }
}
