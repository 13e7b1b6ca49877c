/*
 * Declares three COM-imported classes whose members the runtime forwards to an external COM
 * object. Each class uses its GuidAttribute as its class ID and is marked creatable. It generates
 * no class interface, so callers reach its members through the interfaces it implements. All three
 * share the same six members (Stop, Run, Cook, ManualPoint, Pause, Continue) under the same
 * DispIds, plus an Init that receives a TalvovioPstat interface. The two Cpiv classes add
 * threshold, stop-limit and RunControl members, and the Ae variant also adds per-channel versions.
 * The Efm class instead widens Init with signal parameters, and each class raises events through
 * _ITalvovioDtaqEvents via COM connection points.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace TalvaRo
{
    [GuidAttribute("E80FF588-F863-4F80-BAFE-D744EFBB6E47")]
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces("TalvaRo._ITalvovioDtaqEvents\0\0")]
    public partial class TalvovioDtaqCpivAeClass : ITalvovioDtaqCpivAe, TalvovioDtaqCpivAe, _ITalvovioDtaqEvents_Event
    {
        /// <summary>
        /// None of these members has a managed body. extern with InternalCall on a ComImport class
        /// makes the runtime route each call to the COM object, so this class holds no state of its
        /// own. The DispId is what late-bound callers use to reach the method, and the same value
        /// marks Stop in the other two classes.
        /// </summary>
        [DispId(1610743808)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Stop();

        /// <summary>
        /// AutoRun defaults to true, so Run() with no argument passes true; a caller that wants
        /// false must pass it explicitly.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610743809)]
        public virtual extern void Run([In] bool AutoRun = true);

        /// <summary>
        /// NumPoints is passed by reference in both directions: the caller's value goes in, and
        /// whatever the COM object writes back replaces it on return. Data is out only, so any
        /// array the caller held beforehand is not passed in. Read the count from NumPoints after
        /// the call rather than assuming it is unchanged.
        /// </summary>
        [DispId(1610743810)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Cook([In] [Out] ref int NumPoints, out Array Data);

        /// <summary>
        /// Takes no arguments and returns nothing; a failure HRESULT from the COM object surfaces
        /// as an exception rather than as a return value.
        /// </summary>
        [DispId(1610743811)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ManualPoint();

        [DispId(1610743812)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Pause();

        /// <summary>
        /// Pause and Continue, like Stop, carry no arguments, and whatever run state they act on is
        /// held by the COM object, since this class declares no fields.
        /// </summary>
        [DispId(1610743813)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Continue();

        /// <summary>
        /// PSTAT is marshaled as a COM interface pointer, so the object handed in must be a
        /// COM-visible TalvovioPstat. The Cpiv class declares the same Init signature under the
        /// same DispId, while the Efm class's Init adds six further arguments under that DispId.
        /// </summary>
        [DispId(1610809344)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Init([In] [MarshalAs(UnmanagedType.Interface)] TalvovioPstat PSTAT);

        /// <summary>
        /// Each SetThresh member pairs an Enable flag with a float Value defaulting to 0.0f, so a
        /// call that passes only Enable sends 0.0f. For example, SetThreshIMin(false) marshals
        /// Enable=false, Value=0.0f. The six SetThresh members cover Min and Max for I, V and T.
        /// </summary>
        [DispId(1610809345)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetThreshIMin([In] bool Enable, [In] float Value = 0.0f);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809346)]
        public virtual extern void SetThreshIMax([In] bool Enable, [In] float Value = 0.0f);

        [DispId(1610809347)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetThreshVMin([In] bool Enable, [In] float Value = 0.0f);

        [DispId(1610809348)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetThreshVMax([In] bool Enable, [In] float Value = 0.0f);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809349)]
        public virtual extern void SetThreshTMin([In] bool Enable, [In] float Value = 0.0f);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809350)]
        public virtual extern void SetThreshTMax([In] bool Enable, [In] float Value = 0.0f);

        /// <summary>
        /// The SetStop members follow the same Enable/Value shape, with Value again defaulting to
        /// 0.0f, but cover I, DI and ADI rather than the I, V and T of the threshold setters.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809351)]
        public virtual extern void SetStopIMin([In] bool Enable, [In] float Value = 0.0f);

        [DispId(1610809352)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetStopIMax([In] bool Enable, [In] float Value = 0.0f);

        [DispId(1610809353)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetStopDIMin([In] bool Enable, [In] float Value = 0.0f);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809354)]
        public virtual extern void SetStopDIMax([In] bool Enable, [In] float Value = 0.0f);

        [DispId(1610809355)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetStopADIMin([In] bool Enable, [In] float Value = 0.0f);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809356)]
        public virtual extern void SetStopADIMax([In] bool Enable, [In] float Value = 0.0f);

        /// <summary>
        /// The SetStopAtDelay members take a single int with no Enable flag and no default, so
        /// every call must supply Value. There is one for each SetStop limit, in the same Min/Max
        /// order for I, DI and ADI.
        /// </summary>
        [DispId(1610809357)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetStopAtDelayIMin([In] int Value);

        [DispId(1610809358)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetStopAtDelayIMax([In] int Value);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809359)]
        public virtual extern void SetStopAtDelayDIMin([In] int Value);

        [DispId(1610809360)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetStopAtDelayDIMax([In] int Value);

        [DispId(1610809361)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetStopAtDelayADIMin([In] int Value);

        [DispId(1610809362)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetStopAtDelayADIMax([In] int Value);

        /// <summary>
        /// The Ae members mirror the threshold, stop and delay setters above but take a leading int
        /// Channel, and only this class declares them. Channel is passed by value, and no range
        /// check happens on the managed side because the method has no managed body.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809363)]
        public virtual extern void AeSetThreshIMin([In] int Channel, [In] bool Enable, [In] float Value = 0.0f);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809364)]
        public virtual extern void AeSetThreshIMax([In] int Channel, [In] bool Enable, [In] float Value = 0.0f);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809365)]
        public virtual extern void AeSetThreshVMin([In] int Channel, [In] bool Enable, [In] float Value = 0.0f);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809366)]
        public virtual extern void AeSetThreshVMax([In] int Channel, [In] bool Enable, [In] float Value = 0.0f);

        [DispId(1610809367)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void AeSetThreshTMin([In] int Channel, [In] bool Enable, [In] float Value = 0.0f);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809368)]
        public virtual extern void AeSetThreshTMax([In] int Channel, [In] bool Enable, [In] float Value = 0.0f);

        /// <summary>
        /// The non-channel SetStop members limit I, DI and ADI, while the per-channel stop setters
        /// limit V, DV and ADV.
        /// </summary>
        [DispId(1610809369)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void AeSetStopVMin([In] int Channel, [In] bool Enable, [In] float Value = 0.0f);

        [DispId(1610809370)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void AeSetStopVMax([In] int Channel, [In] bool Enable, [In] float Value = 0.0f);

        [DispId(1610809371)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void AeSetStopDVMin([In] int Channel, [In] bool Enable, [In] float Value = 0.0f);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809372)]
        public virtual extern void AeSetStopDVMax([In] int Channel, [In] bool Enable, [In] float Value = 0.0f);

        [DispId(1610809373)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void AeSetStopADVMin([In] int Channel, [In] bool Enable, [In] float Value = 0.0f);

        [DispId(1610809374)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void AeSetStopADVMax([In] int Channel, [In] bool Enable, [In] float Value = 0.0f);

        /// <summary>
        /// Per-channel delay setters take Channel and an int Value, with no Enable flag or default,
        /// one for each of the V, DV and ADV stop setters above.
        /// </summary>
        [DispId(1610809375)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void AeSetStopAtDelayVMin([In] int Channel, [In] int Value);

        [DispId(1610809376)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void AeSetStopAtDelayVMax([In] int Channel, [In] int Value);

        [DispId(1610809377)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void AeSetStopAtDelayDVMin([In] int Channel, [In] int Value);

        [DispId(1610809378)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void AeSetStopAtDelayDVMax([In] int Channel, [In] int Value);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809379)]
        public virtual extern void AeSetStopAtDelayADVMin([In] int Channel, [In] int Value);

        [DispId(1610809380)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void AeSetStopAtDelayADVMax([In] int Channel, [In] int Value);

        /// <summary>
        /// RunControl takes one value each of the three gcDTAQ_RUNCONTROL types. Its DispId here
        /// follows the per-channel members, so it differs from the DispId the same method has in
        /// TalvovioDtaqCpivClass.
        /// </summary>
        [DispId(1610809381)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void RunControl(
            [In] gcDTAQ_RUNCONTROL_LOCATION RunLocation,
            [In] gcDTAQ_RUNCONTROL_COMMAND Command,
            [In] gcDTAQ_RUNCONTROL_DATA Data);
    }

    [GuidAttribute("DECDCECF-9474-4A49-B2A5-C5FB3732B8F4")]
    [ComSourceInterfaces("TalvaRo._ITalvovioDtaqEvents\0\0")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ComImport]
    [ClassInterface(ClassInterfaceType.None)]
    public partial class TalvovioDtaqCpivClass : ITalvovioDtaqCpiv, TalvovioDtaqCpiv, _ITalvovioDtaqEvents_Event
    {
        /// <summary>
        /// The same six shared members appear here with the same DispIds as in the Ae class, so a
        /// caller dispatching by DispId reaches the matching method on either class.
        /// </summary>
        [DispId(1610743808)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Stop();

        [DispId(1610743809)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Run([In] bool AutoRun = true);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610743810)]
        public virtual extern void Cook([In] [Out] ref int NumPoints, out Array Data);

        [DispId(1610743811)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ManualPoint();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610743812)]
        public virtual extern void Pause();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610743813)]
        public virtual extern void Continue();

        [DispId(1610809344)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Init([In] [MarshalAs(UnmanagedType.Interface)] TalvovioPstat PSTAT);

        /// <summary>
        /// The SetThresh, SetStop and SetStopAtDelay members reuse the Ae class's DispIds one for
        /// one, since both classes list them in the same order starting at the same value.
        /// </summary>
        [DispId(1610809345)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetThreshIMin([In] bool Enable, [In] float Value = 0.0f);

        [DispId(1610809346)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetThreshIMax([In] bool Enable, [In] float Value = 0.0f);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809347)]
        public virtual extern void SetThreshVMin([In] bool Enable, [In] float Value = 0.0f);

        [DispId(1610809348)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetThreshVMax([In] bool Enable, [In] float Value = 0.0f);

        [DispId(1610809349)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetThreshTMin([In] bool Enable, [In] float Value = 0.0f);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809350)]
        public virtual extern void SetThreshTMax([In] bool Enable, [In] float Value = 0.0f);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809351)]
        public virtual extern void SetStopIMin([In] bool Enable, [In] float Value = 0.0f);

        [DispId(1610809352)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetStopIMax([In] bool Enable, [In] float Value = 0.0f);

        [DispId(1610809353)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetStopDIMin([In] bool Enable, [In] float Value = 0.0f);

        [DispId(1610809354)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetStopDIMax([In] bool Enable, [In] float Value = 0.0f);

        [DispId(1610809355)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetStopADIMin([In] bool Enable, [In] float Value = 0.0f);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809356)]
        public virtual extern void SetStopADIMax([In] bool Enable, [In] float Value = 0.0f);

        [DispId(1610809357)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetStopAtDelayIMin([In] int Value);

        [DispId(1610809358)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetStopAtDelayIMax([In] int Value);

        [DispId(1610809359)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetStopAtDelayDIMin([In] int Value);

        [DispId(1610809360)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetStopAtDelayDIMax([In] int Value);

        [DispId(1610809361)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetStopAtDelayADIMin([In] int Value);

        [DispId(1610809362)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetStopAtDelayADIMax([In] int Value);

        /// <summary>
        /// Here RunControl takes 1610809363, the value the Ae class gives to AeSetThreshIMin, so a
        /// DispId identifies a method only within the class that declares it.
        /// </summary>
        [DispId(1610809363)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void RunControl(
            [In] gcDTAQ_RUNCONTROL_LOCATION RunLocation,
            [In] gcDTAQ_RUNCONTROL_COMMAND Command,
            [In] gcDTAQ_RUNCONTROL_DATA Data);
    }

    [GuidAttribute("FA4815DC-158E-4E04-8AC8-84F12FAF5756")]
    [ComSourceInterfaces("TalvaRo._ITalvovioDtaqEvents\0\0")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    [ComImport]
    public partial class TalvovioDtaqEfmClass : ITalvovioDtaqEfm, TalvovioDtaqEfm, _ITalvovioDtaqEvents_Event
    {
        /// <summary>
        /// The Efm class offers only the six shared members and Init. It has none of the threshold,
        /// stop or RunControl members of the other two classes.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610743808)]
        public virtual extern void Stop();

        [DispId(1610743809)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Run([In] bool AutoRun = true);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610743810)]
        public virtual extern void Cook([In] [Out] ref int NumPoints, out Array Data);

        [DispId(1610743811)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ManualPoint();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610743812)]
        public virtual extern void Pause();

        [DispId(1610743813)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Continue();

        /// <summary>
        /// This Init shares its DispId with the other classes' Init. After PSTAT it takes a float
        /// BaseFrequency, two int harmonics, a float Amplitude and two int counts, all passed in by
        /// value. None of these has a default, so every argument must be given.
        /// </summary>
        [DispId(1610809344)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Init(
            [In] [MarshalAs(UnmanagedType.Interface)] TalvovioPstat PSTAT,
            [In] float BaseFrequency,
            [In] int Harmonic1,
            [In] int Harmonic2,
            [In] float Amplitude,
            [In] int SampPerCycle,
            [In] int NumCycles);
    }
}
