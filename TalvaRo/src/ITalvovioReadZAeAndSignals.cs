/*
 * Declares .NET views of COM interfaces so managed code can call a native component through
 * runtime COM interop. ITalvovioReadZAe has setup calls, per-channel float getters, setters, a
 * Cook call that returns an array, and status, drift and THD members. The remaining interfaces
 * each configure one kind of signal. All of them except ITalvovioSignal do that through a single
 * Init call, and two also offer Tweak. The one piece of state every Init shares is the
 * TalvovioPstat object passed as its first argument. None of these types has a body. The runtime
 * marshals each call: int and float pass as 32-bit values, System.Array as a SAFEARRAY, object
 * marked Struct as a VARIANT, and the StatusMessage result comes back from a BSTR.
 */
namespace TalvaRo {

    /// <summary>
    /// The runtime binds this interface to a native object by its Guid, so casting a COM object to
    /// it succeeds only if that object answers QueryInterface for this IID. No InterfaceType
    /// attribute is given, so the interface is treated as dual and calls go through vtable slots in
    /// declaration order. Inserting, removing or reordering members would send calls to the wrong
    /// native method even though DispIds are listed.
    /// </summary>
    [System.Runtime.InteropServices.ComImport(), 
     System.Runtime.InteropServices.TypeLibType((short)4160), 
     System.Runtime.InteropServices.Guid("001B39CA-5B0A-42C2-9BFF-EAE53283BA08")]
    public interface ITalvovioReadZAe {
        
        /// <summary>
        /// Init is the only member of this interface that receives the TalvovioPstat object, and
        /// MarshalAs Interface passes it as a COM interface pointer. The DispIds here start at
        /// 1610743808 and rise by one per member in declaration order. Measure is therefore
        /// 1610743809, and the 51st member, Vthd, is 1610743858, so a new member needs an unused
        /// DispId.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1610743808)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Init([System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] TalvovioPstat PSTAT);
        
        /// <summary>
        /// Frequency and Amplitude cross as 4-byte floats and OnChannels as a 32-bit int. The call
        /// has no return value and no out parameters, so anything it produces can reach managed
        /// code only through the other members of this interface.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1610743809)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Measure([System.Runtime.InteropServices.In()] float Frequency, [System.Runtime.InteropServices.In()] float Amplitude, [System.Runtime.InteropServices.In()] int OnChannels);
        
        /// <summary>
        /// NumPoints is passed by ref and marked both In and Out. The caller's value goes to the
        /// native side, and whatever the native side writes replaces it on return. Data is an out
        /// SAFEARRAY: the caller supplies no array and receives a managed System.Array converted
        /// from the one the native side filled. That array's rank and element type are set there,
        /// so check them before casting.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1610743810)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Cook([System.Runtime.InteropServices.In(), System.Runtime.InteropServices.Out()] ref int NumPoints, out System.Array Data);
        
        /// <summary>
        /// The gcREADZSPEED argument crosses as its integer value, so the enum's members must keep
        /// the numbers the native side expects.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1610743811)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetSpeed([System.Runtime.InteropServices.In()] gcREADZSPEED Speed);
        
        /// <summary>
        /// Min and Max are two independent ints, and nothing on this side checks their relative
        /// order. Any such rule belongs to the native implementation.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1610743812)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetCycleLim([System.Runtime.InteropServices.In()] int Min, [System.Runtime.InteropServices.In()] int Max);
        
        /// <summary>
        /// SetZmod is one of only two setters keyed by channel, the other being SetIdc. The Zmod
        /// getter further down reads a per-channel value with the same int channel index.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1610743813)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetZmod([System.Runtime.InteropServices.In()] int Channel, [System.Runtime.InteropServices.In()] float Zmod);
        
        [System.Runtime.InteropServices.DispId(1610743814)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        float Vreal([System.Runtime.InteropServices.In()] int Channel);
        
        [System.Runtime.InteropServices.DispId(1610743815)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        float Vimag([System.Runtime.InteropServices.In()] int Channel);
        
        [System.Runtime.InteropServices.DispId(1610743816)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        float Vsig([System.Runtime.InteropServices.In()] int Channel);
        
        [System.Runtime.InteropServices.DispId(1610743817)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        float Vdc([System.Runtime.InteropServices.In()] int Channel);
        
        [System.Runtime.InteropServices.DispId(1610743818)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        float Ireal([System.Runtime.InteropServices.In()] int Channel);
        
        [System.Runtime.InteropServices.DispId(1610743819)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        float Iimag([System.Runtime.InteropServices.In()] int Channel);
        
        [System.Runtime.InteropServices.DispId(1610743820)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        float Isig([System.Runtime.InteropServices.In()] int Channel);
        
        [System.Runtime.InteropServices.DispId(1610743821)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        float Idc([System.Runtime.InteropServices.In()] int Channel);
        
        [System.Runtime.InteropServices.DispId(1610743822)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        float Zreal([System.Runtime.InteropServices.In()] int Channel);
        
        [System.Runtime.InteropServices.DispId(1610743823)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        float Zimag([System.Runtime.InteropServices.In()] int Channel);
        
        [System.Runtime.InteropServices.DispId(1610743824)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        float Zsig([System.Runtime.InteropServices.In()] int Channel);
        
        /// <summary>
        /// Zfreq is the only getter in this run with no Channel argument, so it yields a single
        /// value for the whole object.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1610743825)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        float Zfreq();
        
        /// <summary>
        /// Imod, Iphz, Vmod, Vphz, Zmod and Zphz form a second per-channel group of mod and phz
        /// pairs, each returning one float per call.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1610743826)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        float Imod([System.Runtime.InteropServices.In()] int Channel);
        
        [System.Runtime.InteropServices.DispId(1610743827)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        float Iphz([System.Runtime.InteropServices.In()] int Channel);
        
        [System.Runtime.InteropServices.DispId(1610743828)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        float Vmod([System.Runtime.InteropServices.In()] int Channel);
        
        [System.Runtime.InteropServices.DispId(1610743829)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        float Vphz([System.Runtime.InteropServices.In()] int Channel);
        
        [System.Runtime.InteropServices.DispId(1610743830)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        float Zmod([System.Runtime.InteropServices.In()] int Channel);
        
        [System.Runtime.InteropServices.DispId(1610743831)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        float Zphz([System.Runtime.InteropServices.In()] int Channel);
        
        /// <summary>
        /// Gain, VNoise, INoise and IENoise each have a matching Set method below that takes one
        /// float, so a value read here can be written back unchanged.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1610743832)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        float Gain();
        
        [System.Runtime.InteropServices.DispId(1610743833)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        float VNoise();
        
        [System.Runtime.InteropServices.DispId(1610743834)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        float INoise();
        
        [System.Runtime.InteropServices.DispId(1610743835)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        float IENoise();
        
        /// <summary>
        /// Unlike the four float getters above it, IERange returns an int, and no setter for it
        /// exists in this interface.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1610743836)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int IERange();
        
        [System.Runtime.InteropServices.DispId(1610743837)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetGain([System.Runtime.InteropServices.In()] float Gain);
        
        [System.Runtime.InteropServices.DispId(1610743838)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetVNoise([System.Runtime.InteropServices.In()] float VNoise);
        
        [System.Runtime.InteropServices.DispId(1610743839)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetINoise([System.Runtime.InteropServices.In()] float INoise);
        
        [System.Runtime.InteropServices.DispId(1610743840)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetIENoise([System.Runtime.InteropServices.In()] float IENoise);
        
        /// <summary>
        /// SetIdc and SetZmod are the only setters keyed by channel. SetSpeed, SetCycleLim, SetGain
        /// and the noise setters act on the whole object.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1610743841)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetIdc([System.Runtime.InteropServices.In()] int Channel, [System.Runtime.InteropServices.In()] float Idc);

        /// <summary>
        /// The runtime turns the returned BSTR into a managed string and releases the native BSTR,
        /// so callers get an ordinary string.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1610743842)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string StatusMessage();
        
        /// <summary>
        /// Stop takes no arguments and returns nothing, so its only way to report failure is an
        /// HRESULT, which reaches the caller as an exception.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1610743843)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Stop();
        
        /// <summary>
        /// EnableDriftCor pairs by name with the DriftCor getter below, as EnableTHD pairs with
        /// THD. With no MarshalAs on these bools, they use the COM default VARIANT_BOOL
        /// representation.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1610743844)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void EnableDriftCor([System.Runtime.InteropServices.In()] bool Enable);
        
        [System.Runtime.InteropServices.DispId(1610743845)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool DriftCor();
        
        /// <summary>
        /// ZrealDrift, ZimagDrift, ZmodDrift and ZphzDrift repeat the Zreal, Zimag, Zmod and Zphz
        /// getters with a Drift suffix. There is no Zsig counterpart, and each takes a channel and
        /// returns one float.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1610743846)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        float ZrealDrift([System.Runtime.InteropServices.In()] int Channel);
        
        [System.Runtime.InteropServices.DispId(1610743847)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        float ZimagDrift([System.Runtime.InteropServices.In()] int Channel);
        
        [System.Runtime.InteropServices.DispId(1610743848)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        float ZmodDrift([System.Runtime.InteropServices.In()] int Channel);
        
        [System.Runtime.InteropServices.DispId(1610743849)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        float ZphzDrift([System.Runtime.InteropServices.In()] int Channel);
        
        /// <summary>
        /// IHr, IHi, VHr and VHi each return a per-channel SAFEARRAY as a System.Array whose
        /// element type and length come from the native side. No signature here ties those lengths
        /// to HarmonicsCount, so read each array's own Length before indexing.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1610743850)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        System.Array IHr([System.Runtime.InteropServices.In()] int Channel);
        
        [System.Runtime.InteropServices.DispId(1610743851)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        System.Array IHi([System.Runtime.InteropServices.In()] int Channel);
        
        [System.Runtime.InteropServices.DispId(1610743852)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        System.Array VHr([System.Runtime.InteropServices.In()] int Channel);
        
        [System.Runtime.InteropServices.DispId(1610743853)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        System.Array VHi([System.Runtime.InteropServices.In()] int Channel);
        
        [System.Runtime.InteropServices.DispId(1610743854)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int HarmonicsCount();
        
        /// <summary>
        /// EnableTHD and THD form a write/read pair by name, like EnableDriftCor and DriftCor, and
        /// both use VARIANT_BOOL marshaling.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1610743855)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void EnableTHD([System.Runtime.InteropServices.In()] bool Enable);
        
        [System.Runtime.InteropServices.DispId(1610743856)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool THD();
        
        /// <summary>
        /// Ithd and Vthd close the interface as per-channel float getters that use the same Channel
        /// index as the earlier getters.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1610743857)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        float Ithd([System.Runtime.InteropServices.In()] int Channel);
        
        [System.Runtime.InteropServices.DispId(1610743858)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        float Vthd([System.Runtime.InteropServices.In()] int Channel);
    }

    /// <summary>
    /// ITalvovioSignal is the only interface in this namespace whose DispIds are 1 and 2 instead of
    /// the 1610743808 series. It is also the only signal interface without an Init. Its Guid
    /// binding and vtable-order rules are the same as the others.
    /// </summary>
    [System.Runtime.InteropServices.ComImport(), 
     System.Runtime.InteropServices.TypeLibType((short)4160), 
     System.Runtime.InteropServices.Guid("2E5819DA-9BD1-4C92-8795-EF972E10ADF8")]
    public interface ITalvovioSignal
    {
        /// <summary>
        /// _lpSignal takes no arguments and returns a 32-bit int. Early-bound calls reach it by
        /// vtable position and late-bound calls by DispId 1, so its name on this side can stay as
        /// declared.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int _lpSignal();

        /// <summary>
        /// The three object parameters are marked MarshalAs Struct, which sends each one as a
        /// VARIANT. A caller can pass any boxed value the runtime can convert, such as a float or
        /// an int, and null becomes an empty VARIANT. AcqMode, by contrast, is a typed enum passed
        /// as its integer value.
        /// </summary>
        [System.Runtime.InteropServices.DispId(2)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetAcquisitionControl([System.Runtime.InteropServices.In()] gcACQUISITIONMODE AcqMode, [System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object AcqBasePeriod, [System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object SampleRate, [System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object DutyCycle);
    }

    /// <summary>
    /// This interface pairs Init with a Tweak whose parameters repeat Init's, except that PSTAT is
    /// dropped and CtrlMode is replaced by a gcSIGTWEAKSTYLE Style.
    /// </summary>
    [System.Runtime.InteropServices.ComImport(), 
     System.Runtime.InteropServices.TypeLibType((short)4160), 
     System.Runtime.InteropServices.Guid("B720E20A-7E1E-4563-B9D0-39136BE748F2")]
    public interface ITalvovioSignalArray
    {
        /// <summary>
        /// SignalArray is passed by ref as a SAFEARRAY with only In declared, so the signature
        /// makes no promise to hand native changes back to the caller's variable. Cycles,
        /// SampleRate and SamplesPerCycle are separate scalars, and nothing here ties
        /// SamplesPerCycle to the array's length.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1610743808)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Init([System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] TalvovioPstat PSTAT, [System.Runtime.InteropServices.In()] int Cycles, [System.Runtime.InteropServices.In()] float SampleRate, [System.Runtime.InteropServices.In()] int SamplesPerCycle, [System.Runtime.InteropServices.In()] ref System.Array SignalArray, [System.Runtime.InteropServices.In()] gcCTRLMODE CtrlMode);

        /// <summary>
        /// Tweak uses the same ref SAFEARRAY marshaling for SignalArray as Init. Because all three
        /// numeric arguments come before the array in the same order as in Init, a call can be
        /// built from Init's arguments by dropping PSTAT and CtrlMode.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1610743809)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Tweak([System.Runtime.InteropServices.In()] int Cycles, [System.Runtime.InteropServices.In()] float SampleRate, [System.Runtime.InteropServices.In()] int SamplesPerCycle, [System.Runtime.InteropServices.In()] ref System.Array SignalArray, [System.Runtime.InteropServices.In()] gcSIGTWEAKSTYLE Style);
    }

    /// <summary>
    /// This interface extends the array-driven signal with a float Bias, a gcBIASMODE and a second
    /// ref array, RepeatArray. Like ITalvovioSignalArray, it pairs Init with a Tweak.
    /// </summary>
    [System.Runtime.InteropServices.ComImport(), 
     System.Runtime.InteropServices.TypeLibType((short)4160), 
     System.Runtime.InteropServices.Guid("30DF174B-5B20-4433-A98B-9A195D4A98C6")]
    public interface ITalvovioSignalArray2
    {
        /// <summary>
        /// SignalArray and RepeatArray both go by ref as SAFEARRAYs with In marshaling. This Init
        /// takes two enums, BiasMode and then CtrlMode, where ITalvovioSignalArray.Init takes only
        /// CtrlMode, and it uses LevelsPerCycle in the slot where that interface has
        /// SamplesPerCycle.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1610743808)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Init([System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] TalvovioPstat PSTAT, [System.Runtime.InteropServices.In()] float Bias, [System.Runtime.InteropServices.In()] int Cycles, [System.Runtime.InteropServices.In()] float SampleRate, [System.Runtime.InteropServices.In()] int LevelsPerCycle, [System.Runtime.InteropServices.In()] ref System.Array SignalArray, [System.Runtime.InteropServices.In()] ref System.Array RepeatArray, [System.Runtime.InteropServices.In()] gcBIASMODE BiasMode, [System.Runtime.InteropServices.In()] gcCTRLMODE CtrlMode);

        /// <summary>
        /// Tweak keeps Bias, BiasMode and both arrays but, as in ITalvovioSignalArray, replaces
        /// CtrlMode with a gcSIGTWEAKSTYLE, so the control mode given to Init is not sent again.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1610743809)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Tweak([System.Runtime.InteropServices.In()] float Bias, [System.Runtime.InteropServices.In()] int Cycles, [System.Runtime.InteropServices.In()] float SampleRate, [System.Runtime.InteropServices.In()] int LevelsPerCycle, [System.Runtime.InteropServices.In()] ref System.Array SignalArray, [System.Runtime.InteropServices.In()] ref System.Array RepeatArray, [System.Runtime.InteropServices.In()] gcBIASMODE BiasMode, [System.Runtime.InteropServices.In()] gcSIGTWEAKSTYLE Style);
    }

    /// <summary>
    /// This interface configures a signal from a single level held for a set time.
    /// </summary>
    [System.Runtime.InteropServices.ComImport(), 
     System.Runtime.InteropServices.TypeLibType((short)4160), 
     System.Runtime.InteropServices.Guid("DAB47C04-DF55-4391-9574-9D181985DFD2")]
    public interface ITalvovioSignalConst 
    {
        /// <summary>
        /// Voltage, TotalTime and SampleRate are all floats in that order, between PSTAT first and
        /// CtrlMode last. Swapping any two would still compile, so argument order is the only
        /// guard.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1610743808)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Init([System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] TalvovioPstat PSTAT, [System.Runtime.InteropServices.In()] float Voltage, [System.Runtime.InteropServices.In()] float TotalTime, [System.Runtime.InteropServices.In()] float SampleRate, [System.Runtime.InteropServices.In()] gcCTRLMODE CtrlMode);
    }

    /// <summary>
    /// This interface configures a signal from three level and time pairs.
    /// </summary>
    [System.Runtime.InteropServices.ComImport(), 
     System.Runtime.InteropServices.TypeLibType((short)4160), 
     System.Runtime.InteropServices.Guid("16B5330D-0BAD-4C34-ADA4-D942A64D6583")]
    public interface ITalvovioSignalDstep 
    {
        /// <summary>
        /// Each level is followed by its own time: Vinit, Tinit, Vstep1, Tstep1, Vstep2, Tstep2,
        /// then SampleRate. All are float, so passing a time in a level's slot compiles without
        /// complaint.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1610743808)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Init([System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] TalvovioPstat PSTAT, [System.Runtime.InteropServices.In()] float Vinit, [System.Runtime.InteropServices.In()] float Tinit, [System.Runtime.InteropServices.In()] float Vstep1, [System.Runtime.InteropServices.In()] float Tstep1, [System.Runtime.InteropServices.In()] float Vstep2, [System.Runtime.InteropServices.In()] float Tstep2, [System.Runtime.InteropServices.In()] float SampleRate, [System.Runtime.InteropServices.In()] gcCTRLMODE CtrlMode);
    }

    /// <summary>
    /// This interface configures a repeated-step signal with a step count.
    /// </summary>
    [System.Runtime.InteropServices.ComImport(), 
     System.Runtime.InteropServices.TypeLibType((short)4160), 
     System.Runtime.InteropServices.Guid("70CF56EB-7BC3-465F-80BB-0DC402C740EE")]
    public interface ITalvovioSignalMstep 
    {
        /// <summary>
        /// Unlike Dstep and Step, this Init groups both levels first (Vinit, Vstep), then both
        /// times (Tinit, Tstep), then the int Nstep. Passing arguments in Dstep's alternating
        /// pattern would compile and silently swap Vstep with Tinit.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1610743808)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Init([System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] TalvovioPstat PSTAT, [System.Runtime.InteropServices.In()] float Vinit, [System.Runtime.InteropServices.In()] float Vstep, [System.Runtime.InteropServices.In()] float Tinit, [System.Runtime.InteropServices.In()] float Tstep, [System.Runtime.InteropServices.In()] int Nstep, [System.Runtime.InteropServices.In()] float SampleRate, [System.Runtime.InteropServices.In()] gcCTRLMODE CtrlMode);
    }

    /// <summary>
    /// This interface has the longest Init in the namespace, with 17 parameters.
    /// </summary>
    [System.Runtime.InteropServices.ComImport(), 
     System.Runtime.InteropServices.TypeLibType((short)4160), 
     System.Runtime.InteropServices.Guid("22C2CD75-5CB2-4736-A9E2-DF3E12DC4388")]
    public interface ITalvovioSignalPv 
    {
        /// <summary>
        /// The four bools are EnableOverrideA and EnableOverrideB, each placed just before its
        /// float VOverride value, and DropKnockSignalEnable and DropKnockSignalPolarity, which
        /// surround DropKnockSignalDuration. MaxCycles is the only int. There is no SampleRate, and
        /// TimerRes, PulseTime, CycleTime and IntPeriod give the timing. The bools use VARIANT_BOOL
        /// marshaling.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1610743808)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Init([System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] TalvovioPstat PSTAT, [System.Runtime.InteropServices.In()] float Vinit, [System.Runtime.InteropServices.In()] float Vpv, [System.Runtime.InteropServices.In()] float Vpulse, [System.Runtime.InteropServices.In()] bool EnableOverrideA, [System.Runtime.InteropServices.In()] float VOverrideA, [System.Runtime.InteropServices.In()] bool EnableOverrideB, [System.Runtime.InteropServices.In()] float VOverrideB, [System.Runtime.InteropServices.In()] int MaxCycles, [System.Runtime.InteropServices.In()] float TimerRes, [System.Runtime.InteropServices.In()] float PulseTime, [System.Runtime.InteropServices.In()] float CycleTime, [System.Runtime.InteropServices.In()] float IntPeriod, [System.Runtime.InteropServices.In()] bool DropKnockSignalEnable, [System.Runtime.InteropServices.In()] float DropKnockSignalDuration, [System.Runtime.InteropServices.In()] bool DropKnockSignalPolarity, [System.Runtime.InteropServices.In()] gcCTRLMODE CtrlMode);
    }

    /// <summary>
    /// This is the first of three Pwr interfaces. They share Gain, MinDif and MaxStep, and later
    /// SamplePeriod, PerturbationRate, PerturbationPulseWidth and TimerRes, and they end with a
    /// bool WorkingPositive instead of a gcCTRLMODE. They take SamplePeriod where several other
    /// signal interfaces take SampleRate.
    /// </summary>
    [System.Runtime.InteropServices.ComImport(), 
     System.Runtime.InteropServices.TypeLibType((short)4160), 
     System.Runtime.InteropServices.Guid("0E7AE82C-0436-4167-9EDE-EFFB8F0A2950")]
    public interface ITalvovioSignalPwrConst
    {
        /// <summary>
        /// Value and LimitValue are single floats here, and Mode is a single gcPWRSIGNALMODE.
        /// TotalTime sits between MaxStep and SamplePeriod, the slot where PwrStep has TimeArray
        /// and PwrRamp has no argument.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1610743808)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Init([System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] TalvovioPstat PSTAT, [System.Runtime.InteropServices.In()] float Value, [System.Runtime.InteropServices.In()] float LimitValue, [System.Runtime.InteropServices.In()] float Gain, [System.Runtime.InteropServices.In()] float MinDif, [System.Runtime.InteropServices.In()] float MaxStep, [System.Runtime.InteropServices.In()] float TotalTime, [System.Runtime.InteropServices.In()] float SamplePeriod, [System.Runtime.InteropServices.In()] float PerturbationRate, [System.Runtime.InteropServices.In()] float PerturbationPulseWidth, [System.Runtime.InteropServices.In()] float TimerRes, [System.Runtime.InteropServices.In()] gcPWRSIGNALMODE Mode, [System.Runtime.InteropServices.In()] bool WorkingPositive);
    }

    /// <summary>
    /// This Pwr interface configures a ramp rather than a constant value.
    /// </summary>
    [System.Runtime.InteropServices.ComImport(), 
     System.Runtime.InteropServices.TypeLibType((short)4160), 
     System.Runtime.InteropServices.Guid("5C0FDD79-713A-49D1-BE41-0BD90B98482F")]
    public interface ITalvovioSignalPwrRamp
    {
        /// <summary>
        /// ValueInit, ValueFinal and ScanRate come first, before LimitValue, in the same order as
        /// Vinit, Vfinal and ScanRate in ITalvovioSignalRamp. There is no total-time argument, and
        /// Mode is a single gcPWRSIGNALMODE as in PwrConst.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1610743808)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Init([System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] TalvovioPstat PSTAT, [System.Runtime.InteropServices.In()] float ValueInit, [System.Runtime.InteropServices.In()] float ValueFinal, [System.Runtime.InteropServices.In()] float ScanRate, [System.Runtime.InteropServices.In()] float LimitValue, [System.Runtime.InteropServices.In()] float Gain, [System.Runtime.InteropServices.In()] float MinDif, [System.Runtime.InteropServices.In()] float MaxStep, [System.Runtime.InteropServices.In()] float SamplePeriod, [System.Runtime.InteropServices.In()] float PerturbationRate, [System.Runtime.InteropServices.In()] float PerturbationPulseWidth, [System.Runtime.InteropServices.In()] float TimerRes, [System.Runtime.InteropServices.In()] gcPWRSIGNALMODE Mode, [System.Runtime.InteropServices.In()] bool WorkingPositive);
    }

    /// <summary>
    /// This Pwr interface takes its values, limits, times and modes as arrays instead of scalars.
    /// </summary>
    [System.Runtime.InteropServices.ComImport(), 
     System.Runtime.InteropServices.TypeLibType((short)4160), 
     System.Runtime.InteropServices.Guid("1791F4D6-A0DF-4246-AFF1-AFB428074FA9")]
    public interface ITalvovioSignalPwrStep
    {
        /// <summary>
        /// ValueArray, LimitValueArray, TimeArray and ModeArray all go by ref as SAFEARRAYs with In
        /// marshaling, and nothing in the signature makes their lengths match. ModeArray takes the
        /// place of the single gcPWRSIGNALMODE used by the other two Pwr interfaces.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1610743808)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Init([System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] TalvovioPstat PSTAT, [System.Runtime.InteropServices.In()] ref System.Array ValueArray, [System.Runtime.InteropServices.In()] ref System.Array LimitValueArray, [System.Runtime.InteropServices.In()] float Gain, [System.Runtime.InteropServices.In()] float MinDif, [System.Runtime.InteropServices.In()] float MaxStep, [System.Runtime.InteropServices.In()] ref System.Array TimeArray, [System.Runtime.InteropServices.In()] float SamplePeriod, [System.Runtime.InteropServices.In()] float PerturbationRate, [System.Runtime.InteropServices.In()] float PerturbationPulseWidth, [System.Runtime.InteropServices.In()] float TimerRes, [System.Runtime.InteropServices.In()] ref System.Array ModeArray, [System.Runtime.InteropServices.In()] bool WorkingPositive);
    }

    /// <summary>
    /// This interface configures a ramp from one level to another at a scan rate.
    /// </summary>
    [System.Runtime.InteropServices.ComImport(), 
     System.Runtime.InteropServices.TypeLibType((short)4160), 
     System.Runtime.InteropServices.Guid("4A47F9C5-39CD-4BB6-ADC9-0D8961A15E54")]
    public interface ITalvovioSignalRamp 
    {
        /// <summary>
        /// Vinit, Vfinal, ScanRate and SampleRate are four floats in that order. Swapping ScanRate
        /// and SampleRate would compile and run with the two values misassigned.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1610743808)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Init([System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] TalvovioPstat PSTAT, [System.Runtime.InteropServices.In()] float Vinit, [System.Runtime.InteropServices.In()] float Vfinal, [System.Runtime.InteropServices.In()] float ScanRate, [System.Runtime.InteropServices.In()] float SampleRate, [System.Runtime.InteropServices.In()] gcCTRLMODE CtrlMode);
    }

    /// <summary>
    /// This interface configures a ramp through two apex levels, with holds between segments and a
    /// repeat count.
    /// </summary>
    [System.Runtime.InteropServices.ComImport(), 
     System.Runtime.InteropServices.TypeLibType((short)4160), 
     System.Runtime.InteropServices.Guid("68DFB1F2-43CB-41C8-B5E6-AE73554BFA7D")]
    public interface ITalvovioSignalRupdn 
    {
        /// <summary>
        /// The parameters come in groups: four levels (Vinit, Vapex1, Vapex2, Vfinal), three scan
        /// rates, three hold times, then SampleRate and the int Cycles. Every argument but Cycles
        /// and CtrlMode is float, so order is the only check.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1610743808)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Init([System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] TalvovioPstat PSTAT, [System.Runtime.InteropServices.In()] float Vinit, [System.Runtime.InteropServices.In()] float Vapex1, [System.Runtime.InteropServices.In()] float Vapex2, [System.Runtime.InteropServices.In()] float Vfinal, [System.Runtime.InteropServices.In()] float ScanInit, [System.Runtime.InteropServices.In()] float ScanApex, [System.Runtime.InteropServices.In()] float ScanFinal, [System.Runtime.InteropServices.In()] float HoldTime0, [System.Runtime.InteropServices.In()] float HoldTime1, [System.Runtime.InteropServices.In()] float HoldTime2, [System.Runtime.InteropServices.In()] float SampleRate, [System.Runtime.InteropServices.In()] int Cycles, [System.Runtime.InteropServices.In()] gcCTRLMODE CtrlMode);
    }

    /// <summary>
    /// This interface configures a signal from start and end levels, a step, a pulse level and one
    /// time value.
    /// </summary>
    [System.Runtime.InteropServices.ComImport(), 
     System.Runtime.InteropServices.TypeLibType((short)4160), 
     System.Runtime.InteropServices.Guid("C6D6C5E1-1871-491D-A019-1A61EC7BB363")]
    public interface ITalvovioSignalSqwv 
    {
        /// <summary>
        /// Unlike most other signal Inits, this one takes no SampleRate. Its only timing argument
        /// is Tstep, which comes after the four levels Vinit, Vfinal, Vstep and Vpulse.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1610743808)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Init([System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] TalvovioPstat PSTAT, [System.Runtime.InteropServices.In()] float Vinit, [System.Runtime.InteropServices.In()] float Vfinal, [System.Runtime.InteropServices.In()] float Vstep, [System.Runtime.InteropServices.In()] float Vpulse, [System.Runtime.InteropServices.In()] float Tstep, [System.Runtime.InteropServices.In()] gcCTRLMODE CtrlMode);
    }

    /// <summary>
    /// This interface configures a signal that holds an initial level and then a final level.
    /// </summary>
    [System.Runtime.InteropServices.ComImport(), 
     System.Runtime.InteropServices.TypeLibType((short)4160), 
     System.Runtime.InteropServices.Guid("24E0D554-A2A8-4741-BC27-E58BB3AF1E20")]
    public interface ITalvovioSignalStep 
    {
        /// <summary>
        /// Levels and times alternate here (Vinit, Tinit, Vfinal, Tfinal), the same value-then-time
        /// pattern as Dstep and the opposite of Mstep's grouping, followed by SampleRate and
        /// CtrlMode.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1610743808)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Init([System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] TalvovioPstat PSTAT, [System.Runtime.InteropServices.In()] float Vinit, [System.Runtime.InteropServices.In()] float Tinit, [System.Runtime.InteropServices.In()] float Vfinal, [System.Runtime.InteropServices.In()] float Tfinal, [System.Runtime.InteropServices.In()] float SampleRate, [System.Runtime.InteropServices.In()] gcCTRLMODE CtrlMode);
    }
}
