/*
 * Declares a managed class that stands in for a COM object identified by the Guid attribute.
 * Because the class is ComImport, constructing it asks COM to create that object. Every extern
 * method has no managed body: the runtime marshals its arguments, calls the COM object and
 * marshals the result back. Most members come as a getter plus a Set method, and device settings
 * that take a range or filter are also given as a Test method. All state lives in the COM object,
 * so any required call order, such as Init before Open, is enforced there, and failures reach
 * callers as exceptions built from failed HRESULTs. ComSourceInterfaces exposes the object's event
 * interface, so managed handlers can subscribe to its events.
 */
namespace TalvaRo {
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [Guid("63F9E320-CF27-4A72-83F2-DE7F92C5D63B")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces(typeof(_ITalvovioPstatEvents))]
    [ComImport()]
    public partial class TalvovioPC6PstatClass : ITalvovioPC6Pstat, TalvovioPC6Pstat, _ITalvovioPstatEvents_Event {
        
        /// <summary>
        /// Each DispId is one more than the one before it, running from 1610743808 for Init to
        /// 1610743959 for IEResistorNom across 152 members. Late-bound IDispatch callers use these
        /// numbers, so renumbering or reordering them sends calls to the wrong member. Section
        /// crosses as a BSTR that the marshaler allocates for the call and frees afterwards.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1610743808)]
        public virtual extern void Init(
            [In(), MarshalAs(UnmanagedType.BStr)] 
            string Section);
        
        /// <summary>
        /// Takes nothing and returns a 32-bit int, which maps directly to a COM long with no
        /// conversion.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1610743809)]
        public virtual extern int _lpPstat();
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1610743810)]
        public virtual extern int _lpPstatLicense();
        
        /// <summary>
        /// The marshaler turns the returned BSTR into a managed string and frees the native copy,
        /// so the caller has nothing to release.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1610743811)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string Label();
        
        /// <summary>
        /// An enum return arrives as its underlying integer. A value that matches none of
        /// gcMODELNO's named members still comes back without error, so a switch over it needs a
        /// default case.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1610743812)]
        public virtual extern gcMODELNO ModelNo();
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1610743813)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string SerialNo();
        /// <summary>
        /// Takes and returns nothing, so any failure can reach the caller only as an exception from
        /// the COM call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1610743814)]
        public virtual extern void Open();
        
        /// <summary>
        /// Callers that omit Safe pass true. A C# default is written into each calling site at
        /// compile time, so changing it here does not affect callers that are already compiled.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1610743815)]
        public virtual extern void Close([In()] bool Safe = true);
        
        /// <summary>
        /// Signal crosses as a COM interface pointer. A managed object passed here is exposed to
        /// COM through a callable wrapper for the duration of its use.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1610743816)]
        public virtual extern void SetSignal(
            [In(), MarshalAs(UnmanagedType.Interface)] 
            ITalvovioSignal Signal);
        
        /// <summary>
        /// Takes no arguments, so whatever it works on must already be held by the COM object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1610743817)]
        public virtual extern void InitSignal();
        
        /// <summary>
        /// Unlike SetBias and SetScan, this returns nothing, so the call cannot report back what
        /// value was applied.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1610743818)]
        public virtual extern void SetVoltage([In()] float Voltage);
        
        /// <summary>
        /// Returns a float, not void. Callers that need the applied value should read the return
        /// rather than assume it equals Voltage.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1610743819)]
        public virtual extern float SetBias([In()] float Voltage);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1610743820)]
        public virtual extern float SetScan([In()] float Voltage);
        
        /// <summary>
        /// UnmanagedType.Struct on an object parameter marshals it as a VARIANT, so any boxable
        /// value can be sent, and the COM object decides which types it accepts. For example,
        /// passing an int 3 sends a VARIANT of type VT_I4 holding 3, while passing 3f sends VT_R4.
        /// The same rule applies to every Set method here that takes an object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1610743821)]
        public virtual extern int SetScanRange(
            [In(), MarshalAs(UnmanagedType.Struct)] 
            object ScanRange);
        
        /// <summary>
        /// Returns an int, the same type SetScanRange can accept through its VARIANT. For example,
        /// a result of 2 passed on boxes to VT_I4 2. Voltage1 and Voltage2 are both floats, so
        /// swapping them still compiles; named arguments guard their order.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1610743822)]
        public virtual extern int TestScanRange(
            [In()] float Voltage1, 
            [In()] float Voltage2);
        
        /// <summary>
        /// IERange is an int of the same type that the IERange method returns, so that result can
        /// be passed straight in.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1610743823)]
        public virtual extern float GstatRatio([In()] int IERange);
        
        /// <summary>
        /// Only FbMode is required. Omitted arguments are sent as EuNone, 0, 0 and 1, values
        /// compiled into the caller, so SetIruptMode(m) sends Gain 1, not 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1610743824)]
        public virtual extern void SetIruptMode(
            [In()] gcIRUPTMODE FbMode, 
            [In()] gcEUCALCMODE EuMode = gcEUCALCMODE.EuNone, 
            [In()] float Timer = 0, 
            [In()] float Eoc = 0, 
            [In()] float Gain = 1);
        
        /// <summary>
        /// CalType is a plain int, and the result comes back as a managed string converted from a
        /// BSTR.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1610743825)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string CalDate([In()] int CalType);
        
        /// <summary>
        /// CalDate is passed by reference, but the [In] attribute limits marshaling to the inbound
        /// direction, so any change the COM object makes to the string is not copied back to the
        /// caller's variable.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1610743826)]
        public virtual extern void SetCalDate(
            [In()] int CalType, 
            [In(), MarshalAs(UnmanagedType.BStr)] 
            ref string CalDate);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1610743827)]
        public virtual extern gcCELLSTATE Cell();
        
        /// <summary>
        /// Each Set method in this class that takes an enum, bool or float returns a value of that
        /// same type. Which value that is, the new one or the previous one, is decided by the COM
        /// object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1610743828)]
        public virtual extern gcCELLSTATE SetCell([In()] gcCELLSTATE CellState);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1610743829)]
        public virtual extern gcCTRLMODE CtrlMode();
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1610743830)]
        public virtual extern gcCTRLMODE SetCtrlMode([In()] gcCTRLMODE CtrlMode);
        
        /// <summary>
        /// Returns an int, while SetCASpeed takes an object sent as a VARIANT. An int read here can
        /// be boxed and passed back as VT_I4.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1610743831)]
        public virtual extern int CASpeed();
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1610743832)]
        public virtual extern int SetCASpeed(
            [In(), MarshalAs(UnmanagedType.Struct)] 
            object CASpeed);
        
        /// <summary>
        /// Frequency is a float, so it keeps about seven significant digits. For example, 1234567.8
        /// Hz rounds to 1234568.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1610743833)]
        public virtual extern int TestCASpeed([In()] float Frequency);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1610743834)]
        public virtual extern gcIESTABILITY IEStability();
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1610743835)]
        public virtual extern gcIESTABILITY SetIEStability([In()] gcIESTABILITY Stability);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1610743836)]
        public virtual extern gcICONVENTION IConvention();
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1610743837)]
        public virtual extern gcICONVENTION SetIConvention([In()] gcICONVENTION Convention);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1610743838)]
        public virtual extern gcGROUND Ground();
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1610743839)]
        public virtual extern gcGROUND SetGround([In()] gcGROUND Ground);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1610743840)]
        public virtual extern gcSENSESPEED SenseSpeed();
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1610743841)]
        public virtual extern gcSENSESPEED SetSenseSpeed([In()] gcSENSESPEED SenseSpeed);
        
        /// <summary>
        /// bool crosses as VARIANT_BOOL, the COM interop default, where true is -1 and false is 0.
        /// The marshaler converts in both directions, so callers see an ordinary bool.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1610743842)]
        public virtual extern bool SenseSpeedMode();
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1610743843)]
        public virtual extern bool SetSenseSpeedMode([In()] bool SenseSpeedMode);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1610743844)]
        public virtual extern bool PosFeedEnable();
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1610743845)]
        public virtual extern bool SetPosFeedEnable([In()] bool PosFeedEnable);
        
        /// <summary>
        /// Both the getter and SetPosFeedResistance use float. The on/off state is held separately
        /// by PosFeedEnable, so setting a value does not by itself change that flag here.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1610743846)]
        public virtual extern float PosFeedResistance();
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1610743847)]
        public virtual extern float SetPosFeedResistance([In()] float PosFeedResistance);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1610743848)]
        public virtual extern float AnalogOut();
        
        /// <summary>
        /// The argument is named Out, which is a C# keyword only as a modifier, not as an
        /// identifier, so the parameter name is legal as written.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1610743849)]
        public virtual extern float SetAnalogOut([In()] float Out);
        
        /// <summary>
        /// Returns a 16-bit signed short, so a pattern with its top bit set reads as a negative
        /// number. For example, bits 0x8001 arrive as -32767.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1610743850)]
        public virtual extern short DigitalOut();
        
        /// <summary>
        /// Out and Mask are both signed 16-bit values, so a pattern with bit 15 set must be written
        /// with an unchecked cast, for example unchecked((short)0x8000), which is -32768.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1610743851)]
        public virtual extern short SetDigitalOut([In()] short Out, [In()] 
        short Mask);
        
        /// <summary>
        /// Only a getter exists for DigitalIn, with no matching Set method. Like DigitalOut, it
        /// comes back as a signed short.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1610743852)]
        public virtual extern short DigitalIn();
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1610743853)]
        public virtual extern bool DDSEnable();
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1610743854)]
        public virtual extern bool SetDDSEnable([In()] bool DDSEnable);
        
        /// <summary>
        /// DDSAmpl is a float, while DDSAmplBits is an int. The two are separate getter and setter
        /// pairs, and nothing here keeps them in step.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1610743855)]
        public virtual extern float DDSAmpl();
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1610743856)]
        public virtual extern float SetDDSAmpl([In()] float DDSAmpl);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1610743857)]
        public virtual extern int DDSAmplBits();
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1610743858)]
        public virtual extern int SetDDSAmplBits([In()] int DDSAmplBits);
        
        /// <summary>
        /// DDSFreq and SetDDSFreq are the only members that use double. Frequencies passed to the
        /// Test methods as float lose precision beyond about seven significant digits.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1610743859)]
        public virtual extern double DDSFreq();
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1610743860)]
        public virtual extern double SetDDSFreq([In()] double DDSFreq);
        
        /// <summary>
        /// FreqLimitUpper and FreqLimitLower are read-only floats with no Set methods.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1610743861)]
        public virtual extern float FreqLimitUpper();

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1610743862)]
        public virtual extern float FreqLimitLower();
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1610743863)]
        public virtual extern int IERange();
        
        /// <summary>
        /// Range is sent as a VARIANT, as for SetScanRange. A boxed int from IERange or TestIERange
        /// arrives as VT_I4.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1610743864)]
        public virtual extern int SetIERange(
            [In(), MarshalAs(UnmanagedType.Struct)] 
            object Range);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1610743865)]
        public virtual extern int TestIERange([In()] float Current);
        
        /// <summary>
        /// Five positional floats of the same type, so swapping, for example, CurrentAC and
        /// VoltageAC compiles without error. Named arguments guard the order.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1610743866)]
        public virtual extern int TestIERangeAC(
            [In()] float CurrentAC, 
            [In()] float VoltageAC, 
            [In()] float CurrentDC, 
            [In()] float VoltageDC, 
            [In()] float Frequency);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1610743867)]
        public virtual extern bool IERangeMode();
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1610743868)]
        public virtual extern bool SetIERangeMode([In()] bool RangeMode);
        
        /// <summary>
        /// SetIERangeLowerLimit takes and returns a plain int rather than a VARIANT, unlike
        /// SetIERange.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1610743869)]
        public virtual extern int IERangeLowerLimit();
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1610743870)]
        public virtual extern int SetIERangeLowerLimit([In()] int RangeLowerLimit);
        
        /// <summary>
        /// IEResistor and IEResistorNom share the same signature, an int Range in and a float out.
        /// They are separate calls with separate DispIds.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1610743871)]
        public virtual extern float IEResistor([In()] int Range);
        
        /// <summary>
        /// Takes no arguments and returns an int of the same type as IERange.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1610743872)]
        public virtual extern int FindIERange();
        
        /// <summary>
        /// The Vch, Ich and Ach members form three parallel sets with the same shape. Each set has
        /// a range getter with Set, Test and TestAC methods, a range mode flag, an offset with its
        /// own enable flag, a filter with Set and Test methods, a Find method for the range and a
        /// Measure method.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1610743873)]
        public virtual extern int VchRange();
        
        /// <summary>
        /// Takes a VARIANT like the other range setters, and returns an int.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1610743874)]
        public virtual extern int SetVchRange(
            [In(), MarshalAs(UnmanagedType.Struct)] 
            object Range);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1610743875)]
        public virtual extern int TestVchRange([In()] float Voltage);
        
        /// <summary>
        /// Voltage and Frequency are both floats, so passing them in the wrong order still
        /// compiles.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1610743876)]
        public virtual extern int TestVchRangeAC(
            [In()] float Voltage, 
            [In()] float Frequency);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1610743877)]
        public virtual extern bool VchRangeMode();
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1610743878)]
        public virtual extern bool SetVchRangeMode([In()] bool RangeMode);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1610743879)]
        public virtual extern float VchOffset();
        
        /// <summary>
        /// The offset value and its enable flag are set by separate calls, SetVchOffset and
        /// SetVchOffsetEnable.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1610743880)]
        public virtual extern float SetVchOffset([In()] float Offset);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1610743881)]
        public virtual extern bool VchOffsetEnable();
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1610743882)]
        public virtual extern bool SetVchOffsetEnable([In()] bool OffsetEnable);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1610743883)]
        public virtual extern int VchFilter();
        
        /// <summary>
        /// Filter is sent as a VARIANT. An int from VchFilter or TestVchFilter boxes to VT_I4.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1610743884)]
        public virtual extern int SetVchFilter(
            [In(), MarshalAs(UnmanagedType.Struct)] 
            object Filter);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1610743885)]
        public virtual extern int TestVchFilter([In()] float Frequency);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1610743886)]
        public virtual extern int FindVchRange();
        
        /// <summary>
        /// Returns a float reading with no arguments. Which range, offset and filter settings it
        /// reflects is held by the COM object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1610743887)]
        public virtual extern float MeasureV();
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1610743888)]
        public virtual extern int IchRange();
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1610743889)]
        public virtual extern int SetIchRange(
            [In(), MarshalAs(UnmanagedType.Struct)] 
            object Range);
        
        /// <summary>
        /// The parameter is named Voltage, as in the Vch and Ach versions.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1610743890)]
        public virtual extern int TestIchRange([In()] float Voltage);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1610743891)]
        public virtual extern int TestIchRangeAC(
            [In()] float Voltage, 
            [In()] float Frequency);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1610743892)]
        public virtual extern bool IchRangeMode();
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1610743893)]
        public virtual extern bool SetIchRangeMode([In()] bool RangeMode);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1610743894)]
        public virtual extern float IchOffset();
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1610743895)]
        public virtual extern float SetIchOffset([In()] float Offset);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1610743896)]
        public virtual extern bool IchOffsetEnable();
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1610743897)]
        public virtual extern bool SetIchOffsetEnable([In()] bool OffsetEnable);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1610743898)]
        public virtual extern int IchFilter();
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1610743899)]
        public virtual extern int SetIchFilter(
            [In(), MarshalAs(UnmanagedType.Struct)] 
            object Filter);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1610743900)]
        public virtual extern int TestIchFilter([In()] float Frequency);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1610743901)]
        public virtual extern int FindIchRange();
        
        /// <summary>
        /// Returns a float with no arguments, in the same shape as MeasureV and MeasureA.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1610743902)]
        public virtual extern float MeasureI();
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1610743903)]
        public virtual extern int AchRange();
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1610743904)]
        public virtual extern int SetAchRange(
            [In(), MarshalAs(UnmanagedType.Struct)] 
            object Range);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1610743905)]
        public virtual extern int TestAchRange([In()] float Voltage);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1610743906)]
        public virtual extern int TestAchRangeAC(
            [In()] float Voltage, 
            [In()] float Frequency);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1610743907)]
        public virtual extern bool AchRangeMode();
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1610743908)]
        public virtual extern bool SetAchRangeMode([In()] bool RangeMode);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1610743909)]
        public virtual extern float AchOffset();
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1610743910)]
        public virtual extern float SetAchOffset([In()] float Offset);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1610743911)]
        public virtual extern bool AchOffsetEnable();
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1610743912)]
        public virtual extern bool SetAchOffsetEnable([In()] bool OffsetEnable);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1610743913)]
        public virtual extern int AchFilter();
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1610743914)]
        public virtual extern int SetAchFilter(
            [In(), MarshalAs(UnmanagedType.Struct)] 
            object Filter);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1610743915)]
        public virtual extern int TestAchFilter([In()] float Frequency);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1610743916)]
        public virtual extern int FindAchRange();
        
        /// <summary>
        /// Returns a float with no arguments, like MeasureV and MeasureI.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1610743917)]
        public virtual extern float MeasureA();
        
        /// <summary>
        /// ScanLimitAC is a read-only float with no Set method.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1610743918)]
        public virtual extern float ScanLimitAC();
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1610743919)]
        public virtual extern int FC350VRange();
        
        /// <summary>
        /// Takes a VARIANT and returns an int, in the same shape as the other range setters.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1610743920)]
        public virtual extern int SetFC350VRange(
            [In(), MarshalAs(UnmanagedType.Struct)] 
            object Range);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1610743921)]
        public virtual extern int TestFC350VRange([In()] float Voltage);
        
        /// <summary>
        /// FC350VRangeMultiplier is a read-only float. LPIVchRangeMultiplier has the same shape.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1610743922)]
        public virtual extern float FC350VRangeMultiplier();
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1610743923)]
        public virtual extern gcFC350IDIVISOR FC350IDivisor();
        
        /// <summary>
        /// The enum argument arrives as its underlying integer, so a value outside
        /// gcFC350IDIVISOR's named members still compiles and is sent.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1610743924)]
        public virtual extern gcFC350IDIVISOR SetFC350IDivisor([In()] gcFC350IDIVISOR Divisor);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1610743925)]
        public virtual extern bool ExtSrceEnable();
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1610743926)]
        public virtual extern bool SetExtSrceEnable([In()] bool ExtSrceEnable);
        
        /// <summary>
        /// A bool query with no arguments, marshaled as VARIANT_BOOL.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1610743927)]
        public virtual extern bool TestIsOpen();
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1610743928)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string State();

        /// <summary>
        /// Key is in-only, like SetCalDate's string. CalibConst is an out parameter, so C# needs no
        /// initial value for it, and it is assigned only when the call succeeds. Take its length,
        /// rank and element type from the returned Array rather than from Count.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1610743929)]
        public virtual extern void CalibKey(
            [In(), MarshalAs(UnmanagedType.BStr)] 
            ref string Key, 
            [In()] 
            ref int Count, 
            out System.Array CalibConst);
        
        /// <summary>
        /// The array is passed by reference but marked [In], so the caller's variable is not
        /// replaced by the call. It has the same System.Array type that CalibKey returns, so an
        /// array read there can be sent here.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1610743930)]
        public virtual extern void SetCalibKey(
            [In(), MarshalAs(UnmanagedType.BStr)] 
            ref string Key, 
            [In()] 
            ref System.Array CalibConst);
        
        /// <summary>
        /// Takes and returns nothing; any failure surfaces only as an exception.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1610743931)]
        public virtual extern void WriteCalib();
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1610743932)]
        public virtual extern int TestIERangeST([In()] float SampleTime);
        
        /// <summary>
        /// Takes a float SampleTime directly, unlike SetIERange, which takes a VARIANT.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1610743933)]
        public virtual extern int SetIERangeST([In()] float SampleTime);
        
        /// <summary>
        /// SetAchSelect is declared, and numbered, before its getter AchSelect, the reverse of most
        /// pairs here.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1610743934)]
        public virtual extern gcACHSELECT SetAchSelect([In()] gcACHSELECT Input);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1610743935)]
        public virtual extern gcACHSELECT AchSelect();
        
        /// <summary>
        /// Capability is passed by reference but is in-only, so the caller's string is unchanged.
        /// The result comes back as VARIANT_BOOL converted to bool.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1610743936)]
        public virtual extern bool Has(
            [In(), MarshalAs(UnmanagedType.BStr)] 
            ref string Capability);
        
        /// <summary>
        /// Takes an enum selector and returns a plain int.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1610743937)]
        public virtual extern int CableId(
            [In()] gcCABLEIDSELECT CableIdSelect);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1610743938)]
        public virtual extern gcCOMPLIANCEVOLTAGE SetComplianceVoltage([In()]gcCOMPLIANCEVOLTAGE ComplianceSelect);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1610743939)]
        public virtual extern gcCOMPLIANCEVOLTAGE ComplianceVoltage();
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1610743940)]
        public virtual extern gcELECTROMETER SetElectrometer([In()]gcELECTROMETER ElectrometerSelect);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1610743941)]
        public virtual extern gcELECTROMETER Electrometer();
        
        /// <summary>
        /// Unlike the other enable flags, SetMasterSerfEnable has no matching getter and returns
        /// nothing, so its current state cannot be read through this class.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1610743942)]
        public virtual extern void SetMasterSerfEnable([In()] bool Enable);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1610743943)]
        public virtual extern gcTHERMOSELECT SetThermoSelect([In()]gcTHERMOSELECT Setting);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1610743944)]
        public virtual extern gcTHERMOSELECT ThermoSelect();
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1610743945)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string Tier();
        
        /// <summary>
        /// CASpeedLowerLim and CASpeedUpperLim return ints of the same type that CASpeed returns.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1610743946)]
        public virtual extern int CASpeedLowerLim();
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1610743947)]
        public virtual extern int CASpeedUpperLim();
        
        /// <summary>
        /// Returns nothing, so any result other than success can only reach the caller as an
        /// exception from a failed HRESULT.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1610743948)]
        public virtual extern void CheckAuth(
            [In(), MarshalAs(UnmanagedType.BStr)] 
            string ProductName);
        
        /// <summary>
        /// Returns a BSTR converted to a managed string. Init also takes a string parameter named
        /// Section.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1610743949)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string Section();
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1610743950)]
        public virtual extern float LPIVchRangeMultiplier();
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1610743951)]
        public virtual extern int MUXChannel();
        
        /// <summary>
        /// Takes and returns a plain int rather than a VARIANT.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1610743952)]
        public virtual extern int SetMUXChannel([In()] int Channel);
        
        /// <summary>
        /// Takes a control type and an Index and returns a string. ControlTag has the same
        /// parameters.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1610743953)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string ControlLabel([In()]gcPSTAT_CONTROL_TYPE ControlType, [In()] int Index);
        
        /// <summary>
        /// ControlTagList, ControlPromptList and ControlValueList each take the same control type
        /// and return a System.Array. Read each array's length and element type from the result
        /// itself.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1610743954)]
        public virtual extern System.Array ControlTagList([In()]gcPSTAT_CONTROL_TYPE ControlType);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1610743955)]
        public virtual extern System.Array ControlPromptList([In()]gcPSTAT_CONTROL_TYPE ControlType);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1610743956)]
        public virtual extern System.Array ControlValueList([In()]gcPSTAT_CONTROL_TYPE ControlType);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1610743957)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string ControlTag([In()]gcPSTAT_CONTROL_TYPE ControlType, [In()] int Index);
        
        /// <summary>
        /// Returns a float with no arguments, in the same shape as MeasureV, MeasureI and MeasureA.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1610743958)]
        public virtual extern float MeasureT();

        /// <summary>
        /// The last member, with DispId 1610743959. It has the same signature as IEResistor but is
        /// a separate COM call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1610743959)]
        public virtual extern float IEResistorNom([In()] int Range);
    }
}
