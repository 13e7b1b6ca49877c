/*
 * Declares managed COM interop bindings with no managed logic of their own: eight creatable signal
 * coclasses and the ITalvovioAe and ITalvovioDeviceList interfaces. Each signal class implements
 * its own interface, a like-named type and ITalvovioSignal. Each has an Init that takes a
 * TalvovioPstat object followed by waveform parameters, plus _lpSignal and SetAcquisitionControl
 * with the same signature in every class. Every member is an extern InternalCall stub, so the
 * runtime forwards each call to the COM object behind the instance. Any state, argument checking
 * and call-order rules live in that COM object, not in this code.
 */
namespace TalvaRo
{
    /// <summary>
    /// TalvovioSignalPwrRamp Class
    /// </summary>
    [global::System.Runtime.InteropServices.ComImport()]
    [global::System.Runtime.InteropServices.Guid("B0E70E33-4631-4F7F-BF26-45177FDD5DF1")]
    [global::System.Runtime.InteropServices.ClassInterface(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    [global::System.Runtime.InteropServices.TypeLibType(global::System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    public class TalvovioSignalPwrRampClass : global::TalvaRo.ITalvovioSignalPwrRamp, global::TalvaRo.TalvovioSignalPwrRamp, global::TalvaRo.ITalvovioSignal
    {
        /// <summary>
        /// Instantiating this ComImport class with new makes the runtime create the COM object
        /// registered under the class Guid; if that class is not registered, construction throws a
        /// COMException before Init can be reached. Init's arguments are purely positional, and all
        /// but the first, the enum and the bool are float. Swapping two of them, such as ScanRate
        /// and LimitValue, still compiles and passes the wrong values silently. Each float is
        /// single precision, so a double such as 0.123456789 must be cast and arrives as roughly
        /// 0.1234568.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(1610743808)]
        public virtual extern void Init([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] [global::System.Runtime.InteropServices.In()] global::TalvaRo.TalvovioPstat PSTAT, [global::System.Runtime.InteropServices.In()] float ValueInit, [global::System.Runtime.InteropServices.In()] float ValueFinal, [global::System.Runtime.InteropServices.In()] float ScanRate, [global::System.Runtime.InteropServices.In()] float LimitValue, [global::System.Runtime.InteropServices.In()] float Gain, [global::System.Runtime.InteropServices.In()] float MinDif, [global::System.Runtime.InteropServices.In()] float MaxStep, [global::System.Runtime.InteropServices.In()] float SamplePeriod, [global::System.Runtime.InteropServices.In()] float PerturbationRate, [global::System.Runtime.InteropServices.In()] float PerturbationPulseWidth, [global::System.Runtime.InteropServices.In()] float TimerRes, [global::System.Runtime.InteropServices.In()] global::TalvaRo.gcPWRSIGNALMODE Mode, [global::System.Runtime.InteropServices.In()] bool WorkingPositive);
        /// <summary>
        /// Returns a 32-bit int whose meaning is not stated here. Unlike Init, it carries no DispId
        /// attribute. The declaration is repeated verbatim in all eight signal classes, so a change
        /// to it must be made in each one.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int _lpSignal();
        /// <summary>
        /// The three object parameters are marshaled as UnmanagedType.Struct, which makes each one
        /// a COM VARIANT. The managed side therefore accepts any boxed value, or null, and passes
        /// it on unchecked; what types and ranges the COM object accepts is decided there. AcqMode
        /// is an enum, and any integer cast to gcACQUISITIONMODE compiles and reaches the COM side
        /// as-is.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SetAcquisitionControl([global::System.Runtime.InteropServices.In()] global::TalvaRo.gcACQUISITIONMODE AcqMode, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] [global::System.Runtime.InteropServices.In()] object AcqBasePeriod, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] [global::System.Runtime.InteropServices.In()] object SampleRate, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] [global::System.Runtime.InteropServices.In()] object DutyCycle);
    }
    /// <summary>
    /// TalvovioSignalPwrStep Class
    /// </summary>
    [global::System.Runtime.InteropServices.ComImport()]
    [global::System.Runtime.InteropServices.Guid("4A8226AC-20F6-420E-AD75-1395BD2162F9")]
    [global::System.Runtime.InteropServices.ClassInterface(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    [global::System.Runtime.InteropServices.TypeLibType(global::System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    public class TalvovioSignalPwrStepClass : global::TalvaRo.ITalvovioSignalPwrStep, global::TalvaRo.TalvovioSignalPwrStep, global::TalvaRo.ITalvovioSignal
    {
        /// <summary>
        /// Mirrors the PwrRamp Init, but passes arrays where that one passes single values.
        /// ValueArray and LimitValueArray take the place of ValueInit/ValueFinal and LimitValue,
        /// TimeArray has no scalar counterpart, and ModeArray replaces Mode. Gain, MinDif, MaxStep,
        /// SamplePeriod, PerturbationRate, PerturbationPulseWidth, TimerRes and WorkingPositive
        /// keep the same order in both methods. The arrays are untyped System.Array, so element
        /// type and matching lengths are not enforced by the compiler.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(1610743808)]
        public virtual extern void Init([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] [global::System.Runtime.InteropServices.In()] global::TalvaRo.TalvovioPstat PSTAT, [global::System.Runtime.InteropServices.In()] ref global::System.Array ValueArray, [global::System.Runtime.InteropServices.In()] ref global::System.Array LimitValueArray, [global::System.Runtime.InteropServices.In()] float Gain, [global::System.Runtime.InteropServices.In()] float MinDif, [global::System.Runtime.InteropServices.In()] float MaxStep, [global::System.Runtime.InteropServices.In()] ref global::System.Array TimeArray, [global::System.Runtime.InteropServices.In()] float SamplePeriod, [global::System.Runtime.InteropServices.In()] float PerturbationRate, [global::System.Runtime.InteropServices.In()] float PerturbationPulseWidth, [global::System.Runtime.InteropServices.In()] float TimerRes, [global::System.Runtime.InteropServices.In()] ref global::System.Array ModeArray, [global::System.Runtime.InteropServices.In()] bool WorkingPositive);
        /// <summary>
        /// Same untyped int result and missing DispId as every other _lpSignal in this namespace.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int _lpSignal();
        /// <summary>
        /// Identical to the other SetAcquisitionControl declarations; each object argument crosses
        /// as a VARIANT, so an int, float or double is boxed and sent with its own type tag.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SetAcquisitionControl([global::System.Runtime.InteropServices.In()] global::TalvaRo.gcACQUISITIONMODE AcqMode, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] [global::System.Runtime.InteropServices.In()] object AcqBasePeriod, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] [global::System.Runtime.InteropServices.In()] object SampleRate, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] [global::System.Runtime.InteropServices.In()] object DutyCycle);
    }
    /// <summary>
    /// TalvovioSignalRamp Class
    /// </summary>
    [global::System.Runtime.InteropServices.ComImport()]
    [global::System.Runtime.InteropServices.Guid("837E2910-C553-4084-B358-1DEFB2EFAA9E")]
    [global::System.Runtime.InteropServices.ClassInterface(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    [global::System.Runtime.InteropServices.TypeLibType(global::System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    public class TalvovioSignalRampClass : global::TalvaRo.ITalvovioSignalRamp, global::TalvaRo.TalvovioSignalRamp, global::TalvaRo.ITalvovioSignal
    {
        /// <summary>
        /// Takes the fewest parameters of the ramp-style Init methods: start and end values, one
        /// scan rate, a sample rate and a control mode. It has none of the limit, gain or
        /// perturbation arguments of the PwrRamp form. CtrlMode is an enum passed by its integer
        /// value, with no range check on the managed side.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(1610743808)]
        public virtual extern void Init([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] [global::System.Runtime.InteropServices.In()] global::TalvaRo.TalvovioPstat PSTAT, [global::System.Runtime.InteropServices.In()] float Vinit, [global::System.Runtime.InteropServices.In()] float Vfinal, [global::System.Runtime.InteropServices.In()] float ScanRate, [global::System.Runtime.InteropServices.In()] float SampleRate, [global::System.Runtime.InteropServices.In()] global::TalvaRo.gcCTRLMODE CtrlMode);
        /// <summary>
        /// Untyped int result, declared without a DispId, as in every sibling class.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int _lpSignal();
        /// <summary>
        /// Same VARIANT-marshaled acquisition settings as the other classes; passing null for an
        /// object argument sends an empty VARIANT rather than failing in managed code.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SetAcquisitionControl([global::System.Runtime.InteropServices.In()] global::TalvaRo.gcACQUISITIONMODE AcqMode, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] [global::System.Runtime.InteropServices.In()] object AcqBasePeriod, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] [global::System.Runtime.InteropServices.In()] object SampleRate, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] [global::System.Runtime.InteropServices.In()] object DutyCycle);
    }
    /// <summary>
    /// TalvovioSignalRupdn Class
    /// </summary>
    [global::System.Runtime.InteropServices.ComImport()]
    [global::System.Runtime.InteropServices.Guid("FBFD0AD2-2486-4DD6-B62A-75DE1F70DA2A")]
    [global::System.Runtime.InteropServices.ClassInterface(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    [global::System.Runtime.InteropServices.TypeLibType(global::System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    public class TalvovioSignalRupdnClass : global::TalvaRo.ITalvovioSignalRupdn, global::TalvaRo.TalvovioSignalRupdn, global::TalvaRo.ITalvovioSignal
    {
        /// <summary>
        /// Carries three scan rates (ScanInit, ScanApex, ScanFinal) and three hold times (HoldTime0
        /// to HoldTime2) next to four voltages (Vinit, Vapex1, Vapex2, Vfinal). Cycles is the only
        /// integer among the numeric arguments. A fractional value such as 2.5 must be cast to int,
        /// which truncates it to 2, before it can be passed. All other numeric arguments are
        /// single-precision floats.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(1610743808)]
        public virtual extern void Init([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] [global::System.Runtime.InteropServices.In()] global::TalvaRo.TalvovioPstat PSTAT, [global::System.Runtime.InteropServices.In()] float Vinit, [global::System.Runtime.InteropServices.In()] float Vapex1, [global::System.Runtime.InteropServices.In()] float Vapex2, [global::System.Runtime.InteropServices.In()] float Vfinal, [global::System.Runtime.InteropServices.In()] float ScanInit, [global::System.Runtime.InteropServices.In()] float ScanApex, [global::System.Runtime.InteropServices.In()] float ScanFinal, [global::System.Runtime.InteropServices.In()] float HoldTime0, [global::System.Runtime.InteropServices.In()] float HoldTime1, [global::System.Runtime.InteropServices.In()] float HoldTime2, [global::System.Runtime.InteropServices.In()] float SampleRate, [global::System.Runtime.InteropServices.In()] int Cycles, [global::System.Runtime.InteropServices.In()] global::TalvaRo.gcCTRLMODE CtrlMode);
        /// <summary>
        /// Untyped int result without a DispId, unchanged from the other signal classes.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int _lpSignal();
        /// <summary>
        /// VARIANT-marshaled acquisition settings identical to the rest of the family.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SetAcquisitionControl([global::System.Runtime.InteropServices.In()] global::TalvaRo.gcACQUISITIONMODE AcqMode, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] [global::System.Runtime.InteropServices.In()] object AcqBasePeriod, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] [global::System.Runtime.InteropServices.In()] object SampleRate, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] [global::System.Runtime.InteropServices.In()] object DutyCycle);
    }
    /// <summary>
    /// TalvovioSignalSqwv Class
    /// </summary>
    [global::System.Runtime.InteropServices.ComImport()]
    [global::System.Runtime.InteropServices.Guid("C8F98C0D-F121-4BB6-9C4E-4128B9C03E25")]
    [global::System.Runtime.InteropServices.ClassInterface(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    [global::System.Runtime.InteropServices.TypeLibType(global::System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    public class TalvovioSignalSqwvClass : global::TalvaRo.ITalvovioSignalSqwv, global::TalvaRo.TalvovioSignalSqwv, global::TalvaRo.ITalvovioSignal
    {
        /// <summary>
        /// Takes Vinit, Vfinal, Vstep and Vpulse as floats and one time value, Tstep. Unlike the
        /// Ramp and Step forms, it has no SampleRate parameter. A caller porting code from another
        /// signal class must drop that argument rather than slide the values over one slot, or
        /// Tstep would get the wrong number without any compile error.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(1610743808)]
        public virtual extern void Init([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] [global::System.Runtime.InteropServices.In()] global::TalvaRo.TalvovioPstat PSTAT, [global::System.Runtime.InteropServices.In()] float Vinit, [global::System.Runtime.InteropServices.In()] float Vfinal, [global::System.Runtime.InteropServices.In()] float Vstep, [global::System.Runtime.InteropServices.In()] float Vpulse, [global::System.Runtime.InteropServices.In()] float Tstep, [global::System.Runtime.InteropServices.In()] global::TalvaRo.gcCTRLMODE CtrlMode);
        /// <summary>
        /// Untyped int result without a DispId, as in every signal class.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int _lpSignal();
        /// <summary>
        /// Same VARIANT-marshaled acquisition settings as the other classes.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SetAcquisitionControl([global::System.Runtime.InteropServices.In()] global::TalvaRo.gcACQUISITIONMODE AcqMode, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] [global::System.Runtime.InteropServices.In()] object AcqBasePeriod, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] [global::System.Runtime.InteropServices.In()] object SampleRate, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] [global::System.Runtime.InteropServices.In()] object DutyCycle);
    }
    /// <summary>
    /// TalvovioSignalStep Class
    /// </summary>
    [global::System.Runtime.InteropServices.ComImport()]
    [global::System.Runtime.InteropServices.Guid("399892CB-B5C2-4F07-81EB-8EA4AB4AB0BC")]
    [global::System.Runtime.InteropServices.ClassInterface(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    [global::System.Runtime.InteropServices.TypeLibType(global::System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    public class TalvovioSignalStepClass : global::TalvaRo.ITalvovioSignalStep, global::TalvaRo.TalvovioSignalStep, global::TalvaRo.ITalvovioSignal
    {
        /// <summary>
        /// Takes two value and time pairs (Vinit with Tinit, Vfinal with Tfinal), then a sample
        /// rate and a control mode. All four value and time arguments are floats in alternating
        /// order, so reordering them by mistake is not caught at compile time.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(1610743808)]
        public virtual extern void Init([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] [global::System.Runtime.InteropServices.In()] global::TalvaRo.TalvovioPstat PSTAT, [global::System.Runtime.InteropServices.In()] float Vinit, [global::System.Runtime.InteropServices.In()] float Tinit, [global::System.Runtime.InteropServices.In()] float Vfinal, [global::System.Runtime.InteropServices.In()] float Tfinal, [global::System.Runtime.InteropServices.In()] float SampleRate, [global::System.Runtime.InteropServices.In()] global::TalvaRo.gcCTRLMODE CtrlMode);
        /// <summary>
        /// Untyped int result without a DispId, matching the sibling declarations.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int _lpSignal();
        /// <summary>
        /// VARIANT-marshaled acquisition settings identical to the other signal classes.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SetAcquisitionControl([global::System.Runtime.InteropServices.In()] global::TalvaRo.gcACQUISITIONMODE AcqMode, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] [global::System.Runtime.InteropServices.In()] object AcqBasePeriod, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] [global::System.Runtime.InteropServices.In()] object SampleRate, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] [global::System.Runtime.InteropServices.In()] object DutyCycle);
    }
    /// <summary>
    /// TalvovioSignalUniv Class
    /// </summary>
    [global::System.Runtime.InteropServices.ComImport()]
    [global::System.Runtime.InteropServices.Guid("C1CCB68E-818F-44C6-B54B-C340BD1421CE")]
    [global::System.Runtime.InteropServices.ClassInterface(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    [global::System.Runtime.InteropServices.TypeLibType(global::System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    public class TalvovioSignalUnivClass : global::TalvaRo.ITalvovioSignalUniv, global::TalvaRo.TalvovioSignalUniv, global::TalvaRo.ITalvovioSignal
    {
        /// <summary>
        /// Defines the signal through four untyped arrays (SignalArray, SectionsArray, StepsArray,
        /// RLEArray) plus the scalar counts Cycles, SamplesPerCycle and Sections. The ref
        /// parameters are marked In only, so the caller should not rely on a replaced array
        /// reference being copied back. Any agreement between Sections or SamplesPerCycle and the
        /// array lengths is not checked here; only the COM object can enforce it.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(1610743808)]
        public virtual extern void Init([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] [global::System.Runtime.InteropServices.In()] global::TalvaRo.TalvovioPstat PSTAT, [global::System.Runtime.InteropServices.In()] float Vo, [global::System.Runtime.InteropServices.In()] int Cycles, [global::System.Runtime.InteropServices.In()] float SampleRate, [global::System.Runtime.InteropServices.In()] int SamplesPerCycle, [global::System.Runtime.InteropServices.In()] int Sections, [global::System.Runtime.InteropServices.In()] ref global::System.Array SignalArray, [global::System.Runtime.InteropServices.In()] ref global::System.Array SectionsArray, [global::System.Runtime.InteropServices.In()] ref global::System.Array StepsArray, [global::System.Runtime.InteropServices.In()] ref global::System.Array RLEArray, [global::System.Runtime.InteropServices.In()] global::TalvaRo.gcCTRLMODE CtrlMode);
        /// <summary>
        /// Takes exactly Init's arguments minus PSTAT and CtrlMode, in the same order. DispIds in
        /// this class run in steps of one: 1610743808 for Init, 1610743809 here, then 1610743810
        /// and 1610743811. A new member needs an unused ID.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(1610743809)]
        public virtual extern void Tweak([global::System.Runtime.InteropServices.In()] float Vo, [global::System.Runtime.InteropServices.In()] int Cycles, [global::System.Runtime.InteropServices.In()] float SampleRate, [global::System.Runtime.InteropServices.In()] int SamplesPerCycle, [global::System.Runtime.InteropServices.In()] int Sections, [global::System.Runtime.InteropServices.In()] ref global::System.Array SignalArray, [global::System.Runtime.InteropServices.In()] ref global::System.Array SectionsArray, [global::System.Runtime.InteropServices.In()] ref global::System.Array StepsArray, [global::System.Runtime.InteropServices.In()] ref global::System.Array RLEArray);
        /// <summary>
        /// Extends Init with one extra untyped array, SectionCyclesArray, placed after RLEArray and
        /// before CtrlMode. Every other argument keeps Init's position, so a caller switching from
        /// Init to InitEx inserts exactly one argument. Like Init, it is declared on the class
        /// only, with the same in-only ref marshaling for its arrays.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(1610743810)]
        public virtual extern void InitEx([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] [global::System.Runtime.InteropServices.In()] global::TalvaRo.TalvovioPstat PSTAT, [global::System.Runtime.InteropServices.In()] float Vo, [global::System.Runtime.InteropServices.In()] int Cycles, [global::System.Runtime.InteropServices.In()] float SampleRate, [global::System.Runtime.InteropServices.In()] int SamplesPerCycle, [global::System.Runtime.InteropServices.In()] int Sections, [global::System.Runtime.InteropServices.In()] ref global::System.Array SignalArray, [global::System.Runtime.InteropServices.In()] ref global::System.Array SectionsArray, [global::System.Runtime.InteropServices.In()] ref global::System.Array StepsArray, [global::System.Runtime.InteropServices.In()] ref global::System.Array RLEArray, [global::System.Runtime.InteropServices.In()] ref global::System.Array SectionCyclesArray, [global::System.Runtime.InteropServices.In()] global::TalvaRo.gcCTRLMODE CtrlMode);
        /// <summary>
        /// Extends Tweak with SectionCyclesArray as its last argument, mirroring how InitEx extends
        /// Init. Like Tweak, it takes no PSTAT and no control mode.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(1610743811)]
        public virtual extern void TweakEx([global::System.Runtime.InteropServices.In()] float Vo, [global::System.Runtime.InteropServices.In()] int Cycles, [global::System.Runtime.InteropServices.In()] float SampleRate, [global::System.Runtime.InteropServices.In()] int SamplesPerCycle, [global::System.Runtime.InteropServices.In()] int Sections, [global::System.Runtime.InteropServices.In()] ref global::System.Array SignalArray, [global::System.Runtime.InteropServices.In()] ref global::System.Array SectionsArray, [global::System.Runtime.InteropServices.In()] ref global::System.Array StepsArray, [global::System.Runtime.InteropServices.In()] ref global::System.Array RLEArray, [global::System.Runtime.InteropServices.In()] ref global::System.Array SectionCyclesArray);
        /// <summary>
        /// Untyped int result without a DispId, as in the seven other signal classes.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int _lpSignal();
        /// <summary>
        /// Shares the VARIANT-marshaled acquisition settings of the whole family. This is the last
        /// member of the class, after the four Init and Tweak variants.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SetAcquisitionControl([global::System.Runtime.InteropServices.In()] global::TalvaRo.gcACQUISITIONMODE AcqMode, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] [global::System.Runtime.InteropServices.In()] object AcqBasePeriod, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] [global::System.Runtime.InteropServices.In()] object SampleRate, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] [global::System.Runtime.InteropServices.In()] object DutyCycle);
    }
    /// <summary>
    /// TalvovioSignalUpdn Class
    /// </summary>
    [global::System.Runtime.InteropServices.ComImport()]
    [global::System.Runtime.InteropServices.Guid("2988FEAD-F3D1-4D8E-9473-575F231B178E")]
    [global::System.Runtime.InteropServices.ClassInterface(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    [global::System.Runtime.InteropServices.TypeLibType(global::System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    public class TalvovioSignalUpdnClass : global::TalvaRo.ITalvovioSignalUpdn, global::TalvaRo.TalvovioSignalUpdn, global::TalvaRo.ITalvovioSignal
    {
        /// <summary>
        /// Accepts separate forward and reverse scan rates (ScanRateFwd, ScanRateRev) around a
        /// single apex value. The Rupdn form, by contrast, takes two apexes and three scan rates.
        /// All five rates and values are floats, so the order Vinit, Vapex, Vfinal, ScanRateFwd,
        /// ScanRateRev, SampleRate is the only guard against mixing them up.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(1610743808)]
        public virtual extern void Init([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] [global::System.Runtime.InteropServices.In()] global::TalvaRo.TalvovioPstat PSTAT, [global::System.Runtime.InteropServices.In()] float Vinit, [global::System.Runtime.InteropServices.In()] float Vapex, [global::System.Runtime.InteropServices.In()] float Vfinal, [global::System.Runtime.InteropServices.In()] float ScanRateFwd, [global::System.Runtime.InteropServices.In()] float ScanRateRev, [global::System.Runtime.InteropServices.In()] float SampleRate, [global::System.Runtime.InteropServices.In()] global::TalvaRo.gcCTRLMODE CtrlMode);
        /// <summary>
        /// Untyped int result without a DispId, the same as every other _lpSignal here.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int _lpSignal();
        /// <summary>
        /// Same VARIANT-marshaled acquisition settings as the rest of the signal classes.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SetAcquisitionControl([global::System.Runtime.InteropServices.In()] global::TalvaRo.gcACQUISITIONMODE AcqMode, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] [global::System.Runtime.InteropServices.In()] object AcqBasePeriod, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] [global::System.Runtime.InteropServices.In()] object SampleRate, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] [global::System.Runtime.InteropServices.In()] object DutyCycle);
    }
    /// <summary>
    /// ITalvovioAe Interface
    /// </summary>
    [global::System.Runtime.InteropServices.ComImport()]
    [global::System.Runtime.InteropServices.Guid("4E013A33-5DFA-403C-9ABF-A39CE5D4FCF5")]
    [global::System.Runtime.InteropServices.TypeLibType(((global::System.Runtime.InteropServices.TypeLibTypeFlags)(4160)))]
    public interface ITalvovioAe
    {
        /// <summary>
        /// The interface's TypeLibType value 4160 is the sum of the TypeLibTypeFlags members FDual
        /// (64) and FDispatchable (4096). Init is the only member that takes the TalvovioPstat
        /// object, passed as a COM interface pointer. The other members take a channel number or
        /// nothing, and no ordering between them is enforced here.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(1610743808)]
        void Init([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] [global::System.Runtime.InteropServices.In()] global::TalvaRo.TalvovioPstat PSTAT);
        /// <summary>
        /// Takes a channel number and returns a bool. The runtime marshals it as a COM boolean and
        /// converts it back. Which channel numbers are valid is not stated here, so an out-of-range
        /// channel is handled, or rejected, by the COM object.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(1610743809)]
        bool RangeMode([global::System.Runtime.InteropServices.In()] int Channel);
        /// <summary>
        /// Takes a channel and a bool and returns a bool. The return value's meaning is not shown,
        /// so callers should not assume it echoes the value passed in.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(1610743810)]
        bool SetRangeMode([global::System.Runtime.InteropServices.In()] int Channel, [global::System.Runtime.InteropServices.In()] bool RangeMode);
        /// <summary>
        /// Returns an int with no argument, so it applies to the device as a whole rather than per
        /// channel, unlike Range and Offset.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(1610743811)]
        int Filter();
        /// <summary>
        /// Takes its argument as a VARIANT, so any boxed value compiles. It returns an int, the
        /// same type as Filter, although SetFilter's own argument is untyped.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(1610743812)]
        int SetFilter([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] [global::System.Runtime.InteropServices.In()] object Filter);
        /// <summary>
        /// Takes a channel and a VARIANT-marshaled Range and returns an int. This pairs with Range,
        /// which also returns an int, so a caller can compare the two results, but what the number
        /// encodes is decided by the COM object.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(1610743813)]
        int SetRange([global::System.Runtime.InteropServices.In()] int Channel, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] [global::System.Runtime.InteropServices.In()] object Range);
        /// <summary>
        /// Per-channel getter returning an int, the same type SetRange returns.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(1610743814)]
        int Range([global::System.Runtime.InteropServices.In()] int Channel);
        /// <summary>
        /// Takes and returns a single-precision float per channel, so an offset like 0.1 is stored
        /// as roughly 0.100000001, and exact equality against a double 0.1 fails.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(1610743815)]
        float SetOffset([global::System.Runtime.InteropServices.In()] int Channel, [global::System.Runtime.InteropServices.In()] float Offset);
        /// <summary>
        /// Per-channel float getter paired with SetOffset. Compare its result with a tolerance
        /// rather than exact equality because of single-precision rounding.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(1610743816)]
        float Offset([global::System.Runtime.InteropServices.In()] int Channel);
        /// <summary>
        /// Takes no channel and returns a float, so the limit is reported for the whole device
        /// rather than per channel.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(1610743817)]
        float FreqLimitUpper();
        /// <summary>
        /// Device-wide float counterpart of FreqLimitUpper, with DispId one above it; these two
        /// close the interface's sequential ID range.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(1610743818)]
        float FreqLimitLower();
    }
    /// <summary>
    /// ITalvovioDeviceList Interface
    /// </summary>
    [global::System.Runtime.InteropServices.ComImport()]
    [global::System.Runtime.InteropServices.Guid("0EED3BCB-8D9D-433D-972F-8EE99CD7A2BE")]
    [global::System.Runtime.InteropServices.TypeLibType(((global::System.Runtime.InteropServices.TypeLibTypeFlags)(4160)))]
    public interface ITalvovioDeviceList
    {
        /// <summary>
        /// Unlike the other declarations in this namespace, this interface numbers its DispIds from
        /// 1 to 5. The IDs are fixed by these attributes, and late-bound callers may rely on them,
        /// so they must not be renumbered. Count returns an int, and nothing shown ties it to the
        /// lengths of the arrays the Enum methods return.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(1)]
        int Count();
        /// <summary>
        /// Returns an untyped System.Array, so the element type is known only at run time. Callers
        /// must cast elements, and an unexpected element type surfaces as an InvalidCastException.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(2)]
        global::System.Array EnumSections();
        /// <summary>
        /// Returns another untyped System.Array. Whether its elements line up index by index with
        /// EnumSections or EnumHandles is not shown, so callers should check lengths before pairing
        /// them.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(3)]
        global::System.Array EnumLabels();
        /// <summary>
        /// Takes an unsigned 32-bit mask, so all 32 bits pass through as-is. A mask with only the
        /// top bit set is 2147483648 here, where a signed int would show -2147483648, so building
        /// it from a signed value needs an explicit unchecked cast.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(4)]
        void SetIterationMask([global::System.Runtime.InteropServices.In()] uint Mask);
        /// <summary>
        /// Returns a third untyped System.Array. The element type and how its entries are meant to
        /// be used are not defined by this declaration, so treat them as opaque values from the COM
        /// object.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(5)]
        global::System.Array EnumHandles();
    }
}
