/*
 * Declares a COM interface that managed code uses to drive a native object: run-control calls, an
 * Init that hands over a TalvovioPstat, and long families of stop, stop-delay and threshold
 * setters. It only describes the layout. The runtime builds a wrapper that sends each call either
 * through the native vtable slot fixed by declaration order or, for late-bound callers, through
 * IDispatch by the DispId on each member. No state is held on the managed side, so any order of
 * calls the object needs lives in the native code. Every method returns void, and a failing call
 * reaches managed code as a thrown exception, not as a return value.
 */
namespace TalvaRo {
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// ComImport means the runtime provides no implementation of its own. A wrapper casts to this
    /// interface only when the native object answers a QueryInterface for this exact Guid, so the
    /// Guid must match the native type library character for character. InterfaceIsDual allows both
    /// early-bound vtable calls and late-bound IDispatch calls.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    [System.Runtime.InteropServices.GuidAttribute("9C06BE51-0B68-4E51-9518-49F8A2A35755")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(4160)))]
    public interface ITalvovioDtaqPwr : TalvaRo.ITalvovioDtaq {
        
        /// <summary>
        /// With a dual ComImport interface, each member's position here picks the native vtable
        /// slot an early-bound call jumps to. Moving, inserting or deleting a member shifts every
        /// slot after it, and calls silently land on a different native method. Late-bound callers
        /// resolve by DispId instead, so those numbers must also stay as they are. Stop has no
        /// parameters and marshals nothing but the call itself.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743808)]
        void Stop();
        
        /// <summary>
        /// The optional default of true is compiled into each caller's call site, not looked up at
        /// run time. Changing it here has no effect on already-built callers until they are
        /// recompiled. InAttribute marks AutoRun as copied to the native side only.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743809)]
        void Run([System.Runtime.InteropServices.InAttribute()] bool AutoRun = true);
        
        /// <summary>
        /// NumPoints is in/out by reference, so C# requires the caller to assign it before the
        /// call, and whatever the native side leaves in it is copied back afterwards. Data is out,
        /// so the caller does not allocate it. The signature fixes neither element type nor rank,
        /// so check Data.Rank and the element type before indexing. For example, with int n = 50;
        /// Cook(ref n, out var d); read n again after the call instead of assuming it is still 50.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743810)]
        void Cook(
                    [System.Runtime.InteropServices.InAttribute()]
                    [System.Runtime.InteropServices.OutAttribute()]
                    ref int NumPoints, out System.Array Data);
        
        /// <summary>
        /// Takes no arguments. Like Stop, a failure HRESULT from the native method is rethrown by
        /// the wrapper as an exception.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743811)]
        void ManualPoint();
        
        /// <summary>
        /// Pause and Continue are declared next to each other, and their relative order matters
        /// only because it must follow the native slot layout.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743812)]
        void Pause();
        
        /// <summary>
        /// Continue carries the last DispId of the first numbering block; at Init the numbers jump
        /// to a separate block. A member added after this point needs the DispId the native type
        /// library gives it, not just the next integer.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743813)]
        void Continue();
        
        /// <summary>
        /// MarshalAs Interface passes PSTAT as a pointer to its own COM interface, not as IUnknown
        /// or IDispatch, so the object must be a wrapper for, or an implementation of, that
        /// interface. A null argument crosses as a null pointer.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610809344)]
        void Init([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] TalvovioPstat PSTAT);
        
        /// <summary>
        /// First of the 43 SetStop setters, which run through SetStopADTempMax. Each pairs an
        /// Enable flag with a 32-bit float Value that defaults to 0F, so SetStopVMin(false)
        /// compiles without a value. A double literal such as 0.1 must be written 0.1F and is
        /// stored as the nearest float, about 0.100000001.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610809345)]
        void SetStopVMin([System.Runtime.InteropServices.InAttribute()] bool Enable, [System.Runtime.InteropServices.InAttribute()] float Value = 0F);
        
        /// <summary>
        /// Here the A prefix comes first. Each base name in this family appears plain, then with A,
        /// D and AD, in that fixed order.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610809346)]
        void SetStopAVMin([System.Runtime.InteropServices.InAttribute()] bool Enable, [System.Runtime.InteropServices.InAttribute()] float Value = 0F);
        
        /// <summary>
        /// The D-prefixed variant sits between the A and AD variants. The parallel SetStopAtDelay
        /// family repeats this same order.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610809347)]
        void SetStopDVMin([System.Runtime.InteropServices.InAttribute()] bool Enable, [System.Runtime.InteropServices.InAttribute()] float Value = 0F);
        
        [System.Runtime.InteropServices.DispIdAttribute(1610809348)]
        void SetStopADVMin([System.Runtime.InteropServices.InAttribute()] bool Enable, [System.Runtime.InteropServices.InAttribute()] float Value = 0F);
        
        /// <summary>
        /// The VMax variants begin here. Each base name lists all of its Min variants before its
        /// Max variants, so V uses eight consecutive slots in total.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610809349)]
        void SetStopVMax([System.Runtime.InteropServices.InAttribute()] bool Enable, [System.Runtime.InteropServices.InAttribute()] float Value = 0F);
        
        [System.Runtime.InteropServices.DispIdAttribute(1610809350)]
        void SetStopAVMax([System.Runtime.InteropServices.InAttribute()] bool Enable, [System.Runtime.InteropServices.InAttribute()] float Value = 0F);
        
        [System.Runtime.InteropServices.DispIdAttribute(1610809351)]
        void SetStopDVMax([System.Runtime.InteropServices.InAttribute()] bool Enable, [System.Runtime.InteropServices.InAttribute()] float Value = 0F);
        
        [System.Runtime.InteropServices.DispIdAttribute(1610809352)]
        void SetStopADVMax([System.Runtime.InteropServices.InAttribute()] bool Enable, [System.Runtime.InteropServices.InAttribute()] float Value = 0F);
        
        [System.Runtime.InteropServices.DispIdAttribute(1610809353)]
        void SetStopIMin([System.Runtime.InteropServices.InAttribute()] bool Enable, [System.Runtime.InteropServices.InAttribute()] float Value = 0F);
        
        [System.Runtime.InteropServices.DispIdAttribute(1610809354)]
        void SetStopAIMin([System.Runtime.InteropServices.InAttribute()] bool Enable, [System.Runtime.InteropServices.InAttribute()] float Value = 0F);
        
        [System.Runtime.InteropServices.DispIdAttribute(1610809355)]
        void SetStopDIMin([System.Runtime.InteropServices.InAttribute()] bool Enable, [System.Runtime.InteropServices.InAttribute()] float Value = 0F);
        
        [System.Runtime.InteropServices.DispIdAttribute(1610809356)]
        void SetStopADIMin([System.Runtime.InteropServices.InAttribute()] bool Enable, [System.Runtime.InteropServices.InAttribute()] float Value = 0F);
        
        [System.Runtime.InteropServices.DispIdAttribute(1610809357)]
        void SetStopIMax([System.Runtime.InteropServices.InAttribute()] bool Enable, [System.Runtime.InteropServices.InAttribute()] float Value = 0F);
        
        [System.Runtime.InteropServices.DispIdAttribute(1610809358)]
        void SetStopAIMax([System.Runtime.InteropServices.InAttribute()] bool Enable, [System.Runtime.InteropServices.InAttribute()] float Value = 0F);
        
        [System.Runtime.InteropServices.DispIdAttribute(1610809359)]
        void SetStopDIMax([System.Runtime.InteropServices.InAttribute()] bool Enable, [System.Runtime.InteropServices.InAttribute()] float Value = 0F);
        
        [System.Runtime.InteropServices.DispIdAttribute(1610809360)]
        void SetStopADIMax([System.Runtime.InteropServices.InAttribute()] bool Enable, [System.Runtime.InteropServices.InAttribute()] float Value = 0F);
        
        /// <summary>
        /// The A group follows the same four-by-two shape. Its A-prefixed member is therefore named
        /// with a doubled A, SetStopAAMin, and the name stands as declared.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610809361)]
        void SetStopAMin([System.Runtime.InteropServices.InAttribute()] bool Enable, [System.Runtime.InteropServices.InAttribute()] float Value = 0F);
        
        [System.Runtime.InteropServices.DispIdAttribute(1610809362)]
        void SetStopAAMin([System.Runtime.InteropServices.InAttribute()] bool Enable, [System.Runtime.InteropServices.InAttribute()] float Value = 0F);
        
        [System.Runtime.InteropServices.DispIdAttribute(1610809363)]
        void SetStopDAMin([System.Runtime.InteropServices.InAttribute()] bool Enable, [System.Runtime.InteropServices.InAttribute()] float Value = 0F);
        
        [System.Runtime.InteropServices.DispIdAttribute(1610809364)]
        void SetStopADAMin([System.Runtime.InteropServices.InAttribute()] bool Enable, [System.Runtime.InteropServices.InAttribute()] float Value = 0F);
        
        [System.Runtime.InteropServices.DispIdAttribute(1610809365)]
        void SetStopAMax([System.Runtime.InteropServices.InAttribute()] bool Enable, [System.Runtime.InteropServices.InAttribute()] float Value = 0F);
        
        [System.Runtime.InteropServices.DispIdAttribute(1610809366)]
        void SetStopAAMax([System.Runtime.InteropServices.InAttribute()] bool Enable, [System.Runtime.InteropServices.InAttribute()] float Value = 0F);
        
        [System.Runtime.InteropServices.DispIdAttribute(1610809367)]
        void SetStopDAMax([System.Runtime.InteropServices.InAttribute()] bool Enable, [System.Runtime.InteropServices.InAttribute()] float Value = 0F);
        
        [System.Runtime.InteropServices.DispIdAttribute(1610809368)]
        void SetStopADAMax([System.Runtime.InteropServices.InAttribute()] bool Enable, [System.Runtime.InteropServices.InAttribute()] float Value = 0F);
        
        /// <summary>
        /// The P group is the last to follow the full pattern of plain, A, D and AD for both Min
        /// and Max.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610809369)]
        void SetStopPMin([System.Runtime.InteropServices.InAttribute()] bool Enable, [System.Runtime.InteropServices.InAttribute()] float Value = 0F);
        
        [System.Runtime.InteropServices.DispIdAttribute(1610809370)]
        void SetStopAPMin([System.Runtime.InteropServices.InAttribute()] bool Enable, [System.Runtime.InteropServices.InAttribute()] float Value = 0F);
        
        [System.Runtime.InteropServices.DispIdAttribute(1610809371)]
        void SetStopDPMin([System.Runtime.InteropServices.InAttribute()] bool Enable, [System.Runtime.InteropServices.InAttribute()] float Value = 0F);
        
        [System.Runtime.InteropServices.DispIdAttribute(1610809372)]
        void SetStopADPMin([System.Runtime.InteropServices.InAttribute()] bool Enable, [System.Runtime.InteropServices.InAttribute()] float Value = 0F);
        
        [System.Runtime.InteropServices.DispIdAttribute(1610809373)]
        void SetStopPMax([System.Runtime.InteropServices.InAttribute()] bool Enable, [System.Runtime.InteropServices.InAttribute()] float Value = 0F);
        
        [System.Runtime.InteropServices.DispIdAttribute(1610809374)]
        void SetStopAPMax([System.Runtime.InteropServices.InAttribute()] bool Enable, [System.Runtime.InteropServices.InAttribute()] float Value = 0F);
        
        [System.Runtime.InteropServices.DispIdAttribute(1610809375)]
        void SetStopDPMax([System.Runtime.InteropServices.InAttribute()] bool Enable, [System.Runtime.InteropServices.InAttribute()] float Value = 0F);
        
        [System.Runtime.InteropServices.DispIdAttribute(1610809376)]
        void SetStopADPMax([System.Runtime.InteropServices.InAttribute()] bool Enable, [System.Runtime.InteropServices.InAttribute()] float Value = 0F);
        
        /// <summary>
        /// The Q group breaks the pattern: it has only the plain and A variants, with no D or AD
        /// variants.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610809377)]
        void SetStopQMin([System.Runtime.InteropServices.InAttribute()] bool Enable, [System.Runtime.InteropServices.InAttribute()] float Value = 0F);
        
        [System.Runtime.InteropServices.DispIdAttribute(1610809378)]
        void SetStopAQMin([System.Runtime.InteropServices.InAttribute()] bool Enable, [System.Runtime.InteropServices.InAttribute()] float Value = 0F);
        
        [System.Runtime.InteropServices.DispIdAttribute(1610809379)]
        void SetStopQMax([System.Runtime.InteropServices.InAttribute()] bool Enable, [System.Runtime.InteropServices.InAttribute()] float Value = 0F);
        
        [System.Runtime.InteropServices.DispIdAttribute(1610809380)]
        void SetStopAQMax([System.Runtime.InteropServices.InAttribute()] bool Enable, [System.Runtime.InteropServices.InAttribute()] float Value = 0F);
        
        /// <summary>
        /// The E group follows the same reduced shape as Q, with plain and A variants only for both
        /// Min and Max.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610809381)]
        void SetStopEMin([System.Runtime.InteropServices.InAttribute()] bool Enable, [System.Runtime.InteropServices.InAttribute()] float Value = 0F);
        
        [System.Runtime.InteropServices.DispIdAttribute(1610809382)]
        void SetStopAEMin([System.Runtime.InteropServices.InAttribute()] bool Enable, [System.Runtime.InteropServices.InAttribute()] float Value = 0F);
        
        [System.Runtime.InteropServices.DispIdAttribute(1610809383)]
        void SetStopEMax([System.Runtime.InteropServices.InAttribute()] bool Enable, [System.Runtime.InteropServices.InAttribute()] float Value = 0F);
        
        [System.Runtime.InteropServices.DispIdAttribute(1610809384)]
        void SetStopAEMax([System.Runtime.InteropServices.InAttribute()] bool Enable, [System.Runtime.InteropServices.InAttribute()] float Value = 0F);
        
        /// <summary>
        /// Temp appears only as Max, in plain, D and AD forms, so no TempMin, ATempMax or other
        /// A-only Temp setter exists in this family.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610809385)]
        void SetStopTempMax([System.Runtime.InteropServices.InAttribute()] bool Enable, [System.Runtime.InteropServices.InAttribute()] float Value = 0F);
        
        [System.Runtime.InteropServices.DispIdAttribute(1610809386)]
        void SetStopDTempMax([System.Runtime.InteropServices.InAttribute()] bool Enable, [System.Runtime.InteropServices.InAttribute()] float Value = 0F);
        
        /// <summary>
        /// This is the last SetStop member. The next member begins the delay family, whose DispIds
        /// continue without a gap.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610809387)]
        void SetStopADTempMax([System.Runtime.InteropServices.InAttribute()] bool Enable, [System.Runtime.InteropServices.InAttribute()] float Value = 0F);
        
        /// <summary>
        /// First of the 43 SetStopAtDelay setters. There is exactly one per SetStop setter, with
        /// the same names in the same order. Each takes only an int Value, with no Enable flag and
        /// no default, so every call must supply a value. The signature puts no limit on its sign
        /// or range.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610809388)]
        void SetStopAtDelayVMin([System.Runtime.InteropServices.InAttribute()] int Value);
        
        [System.Runtime.InteropServices.DispIdAttribute(1610809389)]
        void SetStopAtDelayAVMin([System.Runtime.InteropServices.InAttribute()] int Value);
        
        [System.Runtime.InteropServices.DispIdAttribute(1610809390)]
        void SetStopAtDelayDVMin([System.Runtime.InteropServices.InAttribute()] int Value);
        
        [System.Runtime.InteropServices.DispIdAttribute(1610809391)]
        void SetStopAtDelayADVMin([System.Runtime.InteropServices.InAttribute()] int Value);
        
        /// <summary>
        /// The Max half of the V delay setters starts here, matching the slot order of SetStopVMax
        /// through SetStopADVMax.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610809392)]
        void SetStopAtDelayVMax([System.Runtime.InteropServices.InAttribute()] int Value);
        
        [System.Runtime.InteropServices.DispIdAttribute(1610809393)]
        void SetStopAtDelayAVMax([System.Runtime.InteropServices.InAttribute()] int Value);
        
        [System.Runtime.InteropServices.DispIdAttribute(1610809394)]
        void SetStopAtDelayDVMax([System.Runtime.InteropServices.InAttribute()] int Value);
        
        [System.Runtime.InteropServices.DispIdAttribute(1610809395)]
        void SetStopAtDelayADVMax([System.Runtime.InteropServices.InAttribute()] int Value);
        
        [System.Runtime.InteropServices.DispIdAttribute(1610809396)]
        void SetStopAtDelayIMin([System.Runtime.InteropServices.InAttribute()] int Value);
        
        [System.Runtime.InteropServices.DispIdAttribute(1610809397)]
        void SetStopAtDelayAIMin([System.Runtime.InteropServices.InAttribute()] int Value);
        
        [System.Runtime.InteropServices.DispIdAttribute(1610809398)]
        void SetStopAtDelayDIMin([System.Runtime.InteropServices.InAttribute()] int Value);
        
        [System.Runtime.InteropServices.DispIdAttribute(1610809399)]
        void SetStopAtDelayADIMin([System.Runtime.InteropServices.InAttribute()] int Value);
        
        [System.Runtime.InteropServices.DispIdAttribute(1610809400)]
        void SetStopAtDelayIMax([System.Runtime.InteropServices.InAttribute()] int Value);
        
        [System.Runtime.InteropServices.DispIdAttribute(1610809401)]
        void SetStopAtDelayAIMax([System.Runtime.InteropServices.InAttribute()] int Value);
        
        [System.Runtime.InteropServices.DispIdAttribute(1610809402)]
        void SetStopAtDelayDIMax([System.Runtime.InteropServices.InAttribute()] int Value);
        
        [System.Runtime.InteropServices.DispIdAttribute(1610809403)]
        void SetStopAtDelayADIMax([System.Runtime.InteropServices.InAttribute()] int Value);
        
        /// <summary>
        /// The A delay setters keep the doubled-A name in SetStopAtDelayAAMin, matching the SetStop
        /// family.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610809404)]
        void SetStopAtDelayAMin([System.Runtime.InteropServices.InAttribute()] int Value);
        
        [System.Runtime.InteropServices.DispIdAttribute(1610809405)]
        void SetStopAtDelayAAMin([System.Runtime.InteropServices.InAttribute()] int Value);
        
        [System.Runtime.InteropServices.DispIdAttribute(1610809406)]
        void SetStopAtDelayDAMin([System.Runtime.InteropServices.InAttribute()] int Value);
        
        [System.Runtime.InteropServices.DispIdAttribute(1610809407)]
        void SetStopAtDelayADAMin([System.Runtime.InteropServices.InAttribute()] int Value);
        
        [System.Runtime.InteropServices.DispIdAttribute(1610809408)]
        void SetStopAtDelayAMax([System.Runtime.InteropServices.InAttribute()] int Value);
        
        [System.Runtime.InteropServices.DispIdAttribute(1610809409)]
        void SetStopAtDelayAAMax([System.Runtime.InteropServices.InAttribute()] int Value);
        
        [System.Runtime.InteropServices.DispIdAttribute(1610809410)]
        void SetStopAtDelayDAMax([System.Runtime.InteropServices.InAttribute()] int Value);
        
        [System.Runtime.InteropServices.DispIdAttribute(1610809411)]
        void SetStopAtDelayADAMax([System.Runtime.InteropServices.InAttribute()] int Value);
        
        /// <summary>
        /// The P delay setters are the last group with all eight variants.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610809412)]
        void SetStopAtDelayPMin([System.Runtime.InteropServices.InAttribute()] int Value);
        
        [System.Runtime.InteropServices.DispIdAttribute(1610809413)]
        void SetStopAtDelayAPMin([System.Runtime.InteropServices.InAttribute()] int Value);
        
        [System.Runtime.InteropServices.DispIdAttribute(1610809414)]
        void SetStopAtDelayDPMin([System.Runtime.InteropServices.InAttribute()] int Value);
        
        [System.Runtime.InteropServices.DispIdAttribute(1610809415)]
        void SetStopAtDelayADPMin([System.Runtime.InteropServices.InAttribute()] int Value);
        
        [System.Runtime.InteropServices.DispIdAttribute(1610809416)]
        void SetStopAtDelayPMax([System.Runtime.InteropServices.InAttribute()] int Value);
        
        [System.Runtime.InteropServices.DispIdAttribute(1610809417)]
        void SetStopAtDelayAPMax([System.Runtime.InteropServices.InAttribute()] int Value);
        
        [System.Runtime.InteropServices.DispIdAttribute(1610809418)]
        void SetStopAtDelayDPMax([System.Runtime.InteropServices.InAttribute()] int Value);
        
        [System.Runtime.InteropServices.DispIdAttribute(1610809419)]
        void SetStopAtDelayADPMax([System.Runtime.InteropServices.InAttribute()] int Value);
        
        /// <summary>
        /// The Q delay setters, like their SetStop counterparts, have only the plain and A forms.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610809420)]
        void SetStopAtDelayQMin([System.Runtime.InteropServices.InAttribute()] int Value);
        
        [System.Runtime.InteropServices.DispIdAttribute(1610809421)]
        void SetStopAtDelayAQMin([System.Runtime.InteropServices.InAttribute()] int Value);
        
        [System.Runtime.InteropServices.DispIdAttribute(1610809422)]
        void SetStopAtDelayQMax([System.Runtime.InteropServices.InAttribute()] int Value);
        
        [System.Runtime.InteropServices.DispIdAttribute(1610809423)]
        void SetStopAtDelayAQMax([System.Runtime.InteropServices.InAttribute()] int Value);
        
        /// <summary>
        /// The E delay setters have the same reduced shape as Q.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610809424)]
        void SetStopAtDelayEMin([System.Runtime.InteropServices.InAttribute()] int Value);
        
        [System.Runtime.InteropServices.DispIdAttribute(1610809425)]
        void SetStopAtDelayAEMin([System.Runtime.InteropServices.InAttribute()] int Value);
        
        [System.Runtime.InteropServices.DispIdAttribute(1610809426)]
        void SetStopAtDelayEMax([System.Runtime.InteropServices.InAttribute()] int Value);
        
        [System.Runtime.InteropServices.DispIdAttribute(1610809427)]
        void SetStopAtDelayAEMax([System.Runtime.InteropServices.InAttribute()] int Value);
        
        /// <summary>
        /// The Temp delay setters cover only the three Max forms, matching SetStopTempMax,
        /// SetStopDTempMax and SetStopADTempMax.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610809428)]
        void SetStopAtDelayTempMax([System.Runtime.InteropServices.InAttribute()] int Value);
        
        [System.Runtime.InteropServices.DispIdAttribute(1610809429)]
        void SetStopAtDelayDTempMax([System.Runtime.InteropServices.InAttribute()] int Value);
        
        [System.Runtime.InteropServices.DispIdAttribute(1610809430)]
        void SetStopAtDelayADTempMax([System.Runtime.InteropServices.InAttribute()] int Value);
        
        /// <summary>
        /// First of the 14 SetThresh setters. They share the Enable-plus-float shape and the 0F
        /// default of SetStop, but have no A, D or AD variants and alternate Min and Max for each
        /// base name.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610809431)]
        void SetThreshVMin([System.Runtime.InteropServices.InAttribute()] bool Enable, [System.Runtime.InteropServices.InAttribute()] float Value = 0F);
        
        [System.Runtime.InteropServices.DispIdAttribute(1610809432)]
        void SetThreshVMax([System.Runtime.InteropServices.InAttribute()] bool Enable, [System.Runtime.InteropServices.InAttribute()] float Value = 0F);
        
        [System.Runtime.InteropServices.DispIdAttribute(1610809433)]
        void SetThreshIMin([System.Runtime.InteropServices.InAttribute()] bool Enable, [System.Runtime.InteropServices.InAttribute()] float Value = 0F);
        
        [System.Runtime.InteropServices.DispIdAttribute(1610809434)]
        void SetThreshIMax([System.Runtime.InteropServices.InAttribute()] bool Enable, [System.Runtime.InteropServices.InAttribute()] float Value = 0F);
        
        /// <summary>
        /// The T pair exists only in this family; neither the SetStop nor the SetStopAtDelay family
        /// has a member built on T alone.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610809435)]
        void SetThreshTMin([System.Runtime.InteropServices.InAttribute()] bool Enable, [System.Runtime.InteropServices.InAttribute()] float Value = 0F);
        
        [System.Runtime.InteropServices.DispIdAttribute(1610809436)]
        void SetThreshTMax([System.Runtime.InteropServices.InAttribute()] bool Enable, [System.Runtime.InteropServices.InAttribute()] float Value = 0F);
        
        [System.Runtime.InteropServices.DispIdAttribute(1610809437)]
        void SetThreshAMin([System.Runtime.InteropServices.InAttribute()] bool Enable, [System.Runtime.InteropServices.InAttribute()] float Value = 0F);
        
        [System.Runtime.InteropServices.DispIdAttribute(1610809438)]
        void SetThreshAMax([System.Runtime.InteropServices.InAttribute()] bool Enable, [System.Runtime.InteropServices.InAttribute()] float Value = 0F);
        
        /// <summary>
        /// The P pair appears here once, in plain form only.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610809439)]
        void SetThreshPMin([System.Runtime.InteropServices.InAttribute()] bool Enable, [System.Runtime.InteropServices.InAttribute()] float Value = 0F);
        
        [System.Runtime.InteropServices.DispIdAttribute(1610809440)]
        void SetThreshPMax([System.Runtime.InteropServices.InAttribute()] bool Enable, [System.Runtime.InteropServices.InAttribute()] float Value = 0F);
        
        [System.Runtime.InteropServices.DispIdAttribute(1610809441)]
        void SetThreshEMin([System.Runtime.InteropServices.InAttribute()] bool Enable, [System.Runtime.InteropServices.InAttribute()] float Value = 0F);
        
        [System.Runtime.InteropServices.DispIdAttribute(1610809442)]
        void SetThreshEMax([System.Runtime.InteropServices.InAttribute()] bool Enable, [System.Runtime.InteropServices.InAttribute()] float Value = 0F);
        
        /// <summary>
        /// SetThreshTempMin is the only Temp Min setter in the interface. Both stop families cover
        /// Temp for Max only.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610809443)]
        void SetThreshTempMin([System.Runtime.InteropServices.InAttribute()] bool Enable, [System.Runtime.InteropServices.InAttribute()] float Value = 0F);
        
        [System.Runtime.InteropServices.DispIdAttribute(1610809444)]
        void SetThreshTempMax([System.Runtime.InteropServices.InAttribute()] bool Enable, [System.Runtime.InteropServices.InAttribute()] float Value = 0F);
        
        /// <summary>
        /// This is the last member and carries the last DispId of the second block. The three enum
        /// arguments marshal as their underlying integer values. Because C# lets any integer be
        /// cast to an enum, a value such as (gcDTAQ_RUNCONTROL_COMMAND)99 compiles and reaches the
        /// native side unchecked by the managed code.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610809445)]
        void RunControl(
                    [System.Runtime.InteropServices.InAttribute()] TalvaRo.gcDTAQ_RUNCONTROL_LOCATION RunLocation, 
                    [System.Runtime.InteropServices.InAttribute()] TalvaRo.gcDTAQ_RUNCONTROL_COMMAND Command, 
                    [System.Runtime.InteropServices.InAttribute()] TalvaRo.gcDTAQ_RUNCONTROL_DATA Data);
    }
}
