/*
 * Declares managed wrappers for native objects, whose methods have no managed body: each extern
 * call goes to the native object, and each member's DispId identifies it to late-bound callers.
 * Four acquisition classes share a run-control set (Stop, Run, Cook, ManualPoint, Pause, Continue)
 * with identical DispIds, and each takes a TalvovioPstat through Init. They raise events through
 * the shared _ITalvovioDtaqEvents source interface, and three of them add enable-plus-value
 * threshold and stop setters. The load class has only Init and no event source. All run and
 * configuration state lives in the native objects: the wrappers hold no fields and enforce no
 * order of calls.
 */
namespace TalvaRo
{
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.ComSourceInterfaces("TalvaRo._ITalvovioDtaqEvents\0\0")]
    [System.Runtime.InteropServices.Guid("21ABF8B2-5181-466D-8167-DCB4461E5CD9")]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    public partial class TalvovioDtaqRcvAeClass : TalvaRo.ITalvovioDtaqRcvAe, TalvaRo.TalvovioDtaqRcvAe, TalvaRo._ITalvovioDtaqEvents_Event
    {
        /// <summary>
        /// No member here has a managed body, so the runtime forwards the call to the native object
        /// behind the wrapper. A failing result from that object reaches the caller as an
        /// exception, typically COMException, never as a return value, since no member uses
        /// PreserveSig. The class implements _ITalvovioDtaqEvents_Event, so handlers attached to
        /// its events are called when the native object raises them; the doubled null in
        /// ComSourceInterfaces ends the list of source interface names.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743808)]
        public virtual extern void Stop();
        
        /// <summary>
        /// AutoRun is optional and defaults to true, so Run() sends true. The default is written
        /// into each calling site at build time, so changing it here reaches only callers rebuilt
        /// afterwards. What false does is decided by the native object alone.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743809)]
        public virtual extern void Run([System.Runtime.InteropServices.InAttribute()] bool AutoRun = true);
        
        /// <summary>
        /// NumPoints is marshaled both in and out: the caller's value is sent, then overwritten
        /// with what the native side writes back, so read it after the call rather than trusting
        /// the value passed in. Data is out only, so any array the caller held is replaced. Its
        /// rank and element type are not fixed by System.Array, so check Rank and GetLength before
        /// indexing or casting.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743810)]
        public virtual extern void Cook([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref int NumPoints, out System.Array Data);
        
        /// <summary>
        /// Returns nothing, so the caller gets no data from this call itself; any result can only
        /// be seen later, through Cook or the event interface.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743811)]
        public virtual extern void ManualPoint();
        
        /// <summary>
        /// Pause and Continue return nothing, so the wrapper cannot report whether a run was
        /// active. Any such check is left to the native object, and a rejection would arrive as an
        /// exception, not as a status.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743812)]
        public virtual extern void Pause();
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743813)]
        public virtual extern void Continue();
        
        /// <summary>
        /// PSTAT is marshaled as a COM interface pointer (UnmanagedType.Interface), so the argument
        /// must be exposable through the TalvovioPstat interface; null crosses as a null pointer,
        /// and how it is handled is up to the native side. Init's DispId opens a second numbering
        /// block, separate from the run-control block, and the setters below continue it in
        /// sequence.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610809344)]
        public virtual extern void Init([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] TalvaRo.TalvovioPstat PSTAT);
        
        /// <summary>
        /// Each single-channel threshold setter pairs an Enable flag with a float Value that
        /// defaults to 0. For example, SetThreshIMin(false) sends false and 0f. SetThreshIMin(true)
        /// without a Value sends a threshold of exactly 0, not an unset one.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610809345)]
        public virtual extern void SetThreshIMin([System.Runtime.InteropServices.InAttribute()] bool Enable, [System.Runtime.InteropServices.InAttribute()] float Value = 0);
        
        /// <summary>
        /// The I, V and T threshold setters differ only in name and DispId, running 1610809345 to
        /// 1610809350 in I, V, T order with Min before Max. A late-bound caller must use the exact
        /// number of the member it means.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610809346)]
        public virtual extern void SetThreshIMax([System.Runtime.InteropServices.InAttribute()] bool Enable, [System.Runtime.InteropServices.InAttribute()] float Value = 0);
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610809347)]
        public virtual extern void SetThreshVMin([System.Runtime.InteropServices.InAttribute()] bool Enable, [System.Runtime.InteropServices.InAttribute()] float Value = 0);
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610809348)]
        public virtual extern void SetThreshVMax([System.Runtime.InteropServices.InAttribute()] bool Enable, [System.Runtime.InteropServices.InAttribute()] float Value = 0);
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610809349)]
        public virtual extern void SetThreshTMin([System.Runtime.InteropServices.InAttribute()] bool Enable, [System.Runtime.InteropServices.InAttribute()] float Value = 0);
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610809350)]
        public virtual extern void SetThreshTMax([System.Runtime.InteropServices.InAttribute()] bool Enable, [System.Runtime.InteropServices.InAttribute()] float Value = 0);
        
        /// <summary>
        /// In this class only current stop limits have single-channel setters; voltage stop limits
        /// exist only in the per-channel Ae form further down. Value again defaults to 0 when
        /// omitted.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610809351)]
        public virtual extern void SetStopIMin([System.Runtime.InteropServices.InAttribute()] bool Enable, [System.Runtime.InteropServices.InAttribute()] float Value = 0);
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610809352)]
        public virtual extern void SetStopIMax([System.Runtime.InteropServices.InAttribute()] bool Enable, [System.Runtime.InteropServices.InAttribute()] float Value = 0);
        
        /// <summary>
        /// SetStopAtDelayIMin and SetStopAtDelayIMax take a bare int with no Enable flag and no
        /// default, so every call must supply a value. Each sits two DispIds after the SetStopIMin
        /// or SetStopIMax member of the same suffix.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610809353)]
        public virtual extern void SetStopAtDelayIMin([System.Runtime.InteropServices.InAttribute()] int Value);
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610809354)]
        public virtual extern void SetStopAtDelayIMax([System.Runtime.InteropServices.InAttribute()] int Value);
        
        /// <summary>
        /// The Ae setters put Channel first and keep the Enable-plus-Value shape, so
        /// AeSetThreshIMin(2, true) sends channel 2, true and 0f. Channel is a plain int with no
        /// range check in managed code, so an out-of-range channel is accepted or rejected, with an
        /// exception, by the native object alone.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610809355)]
        public virtual extern void AeSetThreshIMin([System.Runtime.InteropServices.InAttribute()] int Channel, [System.Runtime.InteropServices.InAttribute()] bool Enable, [System.Runtime.InteropServices.InAttribute()] float Value = 0);
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610809356)]
        public virtual extern void AeSetThreshIMax([System.Runtime.InteropServices.InAttribute()] int Channel, [System.Runtime.InteropServices.InAttribute()] bool Enable, [System.Runtime.InteropServices.InAttribute()] float Value = 0);
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610809357)]
        public virtual extern void AeSetThreshVMin([System.Runtime.InteropServices.InAttribute()] int Channel, [System.Runtime.InteropServices.InAttribute()] bool Enable, [System.Runtime.InteropServices.InAttribute()] float Value = 0);
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610809358)]
        public virtual extern void AeSetThreshVMax([System.Runtime.InteropServices.InAttribute()] int Channel, [System.Runtime.InteropServices.InAttribute()] bool Enable, [System.Runtime.InteropServices.InAttribute()] float Value = 0);
        
        /// <summary>
        /// The per-channel threshold block runs from 1610809355 to 1610809360, directly after the
        /// single-channel stop-delay setters, in the same I, V, T order as the single-channel
        /// block.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610809359)]
        public virtual extern void AeSetThreshTMin([System.Runtime.InteropServices.InAttribute()] int Channel, [System.Runtime.InteropServices.InAttribute()] bool Enable, [System.Runtime.InteropServices.InAttribute()] float Value = 0);
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610809360)]
        public virtual extern void AeSetThreshTMax([System.Runtime.InteropServices.InAttribute()] int Channel, [System.Runtime.InteropServices.InAttribute()] bool Enable, [System.Runtime.InteropServices.InAttribute()] float Value = 0);
        
        /// <summary>
        /// Per-channel stop limits come in three families, V, DV and ADV, each with a Min and a Max
        /// taking Channel, Enable and an optional Value. Each family has a matching
        /// AeSetStopAtDelay pair further down.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610809361)]
        public virtual extern void AeSetStopVMin([System.Runtime.InteropServices.InAttribute()] int Channel, [System.Runtime.InteropServices.InAttribute()] bool Enable, [System.Runtime.InteropServices.InAttribute()] float Value = 0);
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610809362)]
        public virtual extern void AeSetStopVMax([System.Runtime.InteropServices.InAttribute()] int Channel, [System.Runtime.InteropServices.InAttribute()] bool Enable, [System.Runtime.InteropServices.InAttribute()] float Value = 0);
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610809363)]
        public virtual extern void AeSetStopDVMin([System.Runtime.InteropServices.InAttribute()] int Channel, [System.Runtime.InteropServices.InAttribute()] bool Enable, [System.Runtime.InteropServices.InAttribute()] float Value = 0);
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610809364)]
        public virtual extern void AeSetStopDVMax([System.Runtime.InteropServices.InAttribute()] int Channel, [System.Runtime.InteropServices.InAttribute()] bool Enable, [System.Runtime.InteropServices.InAttribute()] float Value = 0);
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610809365)]
        public virtual extern void AeSetStopADVMin([System.Runtime.InteropServices.InAttribute()] int Channel, [System.Runtime.InteropServices.InAttribute()] bool Enable, [System.Runtime.InteropServices.InAttribute()] float Value = 0);
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610809366)]
        public virtual extern void AeSetStopADVMax([System.Runtime.InteropServices.InAttribute()] int Channel, [System.Runtime.InteropServices.InAttribute()] bool Enable, [System.Runtime.InteropServices.InAttribute()] float Value = 0);
        
        /// <summary>
        /// The per-channel delay setters take Channel and a required int, with no Enable flag and
        /// no default. Unlike the single-channel delay pair, they cover V, DV and ADV but not I.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610809367)]
        public virtual extern void AeSetStopAtDelayVMin([System.Runtime.InteropServices.InAttribute()] int Channel, [System.Runtime.InteropServices.InAttribute()] int Value);
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610809368)]
        public virtual extern void AeSetStopAtDelayVMax([System.Runtime.InteropServices.InAttribute()] int Channel, [System.Runtime.InteropServices.InAttribute()] int Value);
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610809369)]
        public virtual extern void AeSetStopAtDelayDVMin([System.Runtime.InteropServices.InAttribute()] int Channel, [System.Runtime.InteropServices.InAttribute()] int Value);
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610809370)]
        public virtual extern void AeSetStopAtDelayDVMax([System.Runtime.InteropServices.InAttribute()] int Channel, [System.Runtime.InteropServices.InAttribute()] int Value);
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610809371)]
        public virtual extern void AeSetStopAtDelayADVMin([System.Runtime.InteropServices.InAttribute()] int Channel, [System.Runtime.InteropServices.InAttribute()] int Value);
        
        /// <summary>
        /// This is the last per-channel setter, at DispId 1610809372. TalvovioDtaqRcvClass uses
        /// 1610809355 for RunControl, where this class has AeSetThreshIMin, so DispIds must never
        /// be copied from one class to the other.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610809372)]
        public virtual extern void AeSetStopAtDelayADVMax([System.Runtime.InteropServices.InAttribute()] int Channel, [System.Runtime.InteropServices.InAttribute()] int Value);
    }
    
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.ComSourceInterfaces("TalvaRo._ITalvovioDtaqEvents\0\0")]
    [System.Runtime.InteropServices.Guid("86EC9960-BE79-4458-B1D1-08E2B3D47D23")]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    public partial class TalvovioDtaqRcvClass : TalvaRo.ITalvovioDtaqRcv, TalvaRo.TalvovioDtaqRcv, TalvaRo._ITalvovioDtaqEvents_Event
    {
        /// <summary>
        /// TalvovioDtaqRcvClass repeats the run-control, Init and single-channel setter members of
        /// the class above, with identical DispIds, but has no per-channel setters. The two classes
        /// implement different interface types, so code typed against one interface cannot call the
        /// other class through it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743808)]
        public virtual extern void Stop();
        
        /// <summary>
        /// As in every acquisition class here, calling Run() with no argument sends AutoRun as
        /// true.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743809)]
        public virtual extern void Run([System.Runtime.InteropServices.InAttribute()] bool AutoRun = true);
        
        /// <summary>
        /// Cook has the same signature and DispId in all four acquisition classes, so one helper
        /// can serve them all; it still must re-read NumPoints and Data after every call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743810)]
        public virtual extern void Cook([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref int NumPoints, out System.Array Data);
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743811)]
        public virtual extern void ManualPoint();
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743812)]
        public virtual extern void Pause();
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743813)]
        public virtual extern void Continue();
        
        /// <summary>
        /// Init has DispId 1610809344 here and in the RcvAe and Sqwv classes, but 1 in the Univ and
        /// FC350Load classes. A late-bound Init call must use the number of the class it targets.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610809344)]
        public virtual extern void Init([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] TalvaRo.TalvovioPstat PSTAT);
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610809345)]
        public virtual extern void SetThreshIMin([System.Runtime.InteropServices.InAttribute()] bool Enable, [System.Runtime.InteropServices.InAttribute()] float Value = 0);
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610809346)]
        public virtual extern void SetThreshIMax([System.Runtime.InteropServices.InAttribute()] bool Enable, [System.Runtime.InteropServices.InAttribute()] float Value = 0);
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610809347)]
        public virtual extern void SetThreshVMin([System.Runtime.InteropServices.InAttribute()] bool Enable, [System.Runtime.InteropServices.InAttribute()] float Value = 0);
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610809348)]
        public virtual extern void SetThreshVMax([System.Runtime.InteropServices.InAttribute()] bool Enable, [System.Runtime.InteropServices.InAttribute()] float Value = 0);
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610809349)]
        public virtual extern void SetThreshTMin([System.Runtime.InteropServices.InAttribute()] bool Enable, [System.Runtime.InteropServices.InAttribute()] float Value = 0);
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610809350)]
        public virtual extern void SetThreshTMax([System.Runtime.InteropServices.InAttribute()] bool Enable, [System.Runtime.InteropServices.InAttribute()] float Value = 0);
        
        /// <summary>
        /// SetStopIMin and SetStopIMax are the only stop-limit setters in this class: there are no
        /// voltage stop setters and no per-channel forms.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610809351)]
        public virtual extern void SetStopIMin([System.Runtime.InteropServices.InAttribute()] bool Enable, [System.Runtime.InteropServices.InAttribute()] float Value = 0);
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610809352)]
        public virtual extern void SetStopIMax([System.Runtime.InteropServices.InAttribute()] bool Enable, [System.Runtime.InteropServices.InAttribute()] float Value = 0);
        
        /// <summary>
        /// Both stop-delay setters take a required int and sit at 1610809353 and 1610809354, the
        /// same numbers as in the RcvAe class.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610809353)]
        public virtual extern void SetStopAtDelayIMin([System.Runtime.InteropServices.InAttribute()] int Value);
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610809354)]
        public virtual extern void SetStopAtDelayIMax([System.Runtime.InteropServices.InAttribute()] int Value);
        
        /// <summary>
        /// RunControl takes a location, a command and a data value, each one of the
        /// gcDTAQ_RUNCONTROL enum types and none optional. Enum arguments cross as their integer
        /// values, so a value cast from an int that the enum does not define is still sent
        /// unchanged, and any check is left to the native object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610809355)]
        public virtual extern void RunControl([System.Runtime.InteropServices.InAttribute()] TalvaRo.gcDTAQ_RUNCONTROL_LOCATION RunLocation, [System.Runtime.InteropServices.InAttribute()] TalvaRo.gcDTAQ_RUNCONTROL_COMMAND Command, [System.Runtime.InteropServices.InAttribute()] TalvaRo.gcDTAQ_RUNCONTROL_DATA Data);
    }
    
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.ComSourceInterfaces("TalvaRo._ITalvovioDtaqEvents\0\0")]
    [System.Runtime.InteropServices.Guid("0FC3573D-7F95-4A2B-A99B-BED99B255F82")]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    public partial class TalvovioDtaqSqwvClass : TalvaRo.ITalvovioDtaqSqwv, TalvaRo.TalvovioDtaqSqwv, TalvaRo._ITalvovioDtaqEvents_Event
    {
        /// <summary>
        /// The square-wave class keeps the shared run-control block and Init, but its later DispIds
        /// shift: voltage stop setters follow the current ones, pushing each stop-delay setter two
        /// numbers higher than in the receive classes.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743808)]
        public virtual extern void Stop();
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743809)]
        public virtual extern void Run([System.Runtime.InteropServices.InAttribute()] bool AutoRun = true);
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743810)]
        public virtual extern void Cook([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref int NumPoints, out System.Array Data);
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743811)]
        public virtual extern void ManualPoint();
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743812)]
        public virtual extern void Pause();
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743813)]
        public virtual extern void Continue();
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610809344)]
        public virtual extern void Init([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] TalvaRo.TalvovioPstat PSTAT);
        
        /// <summary>
        /// The threshold setters here have the same shapes, defaults and DispIds (1610809345 to
        /// 1610809350) as in both receive classes.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610809345)]
        public virtual extern void SetThreshIMin([System.Runtime.InteropServices.InAttribute()] bool Enable, [System.Runtime.InteropServices.InAttribute()] float Value = 0);
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610809346)]
        public virtual extern void SetThreshIMax([System.Runtime.InteropServices.InAttribute()] bool Enable, [System.Runtime.InteropServices.InAttribute()] float Value = 0);
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610809347)]
        public virtual extern void SetThreshVMin([System.Runtime.InteropServices.InAttribute()] bool Enable, [System.Runtime.InteropServices.InAttribute()] float Value = 0);
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610809348)]
        public virtual extern void SetThreshVMax([System.Runtime.InteropServices.InAttribute()] bool Enable, [System.Runtime.InteropServices.InAttribute()] float Value = 0);
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610809349)]
        public virtual extern void SetThreshTMin([System.Runtime.InteropServices.InAttribute()] bool Enable, [System.Runtime.InteropServices.InAttribute()] float Value = 0);
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610809350)]
        public virtual extern void SetThreshTMax([System.Runtime.InteropServices.InAttribute()] bool Enable, [System.Runtime.InteropServices.InAttribute()] float Value = 0);
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610809351)]
        public virtual extern void SetStopIMin([System.Runtime.InteropServices.InAttribute()] bool Enable, [System.Runtime.InteropServices.InAttribute()] float Value = 0);
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610809352)]
        public virtual extern void SetStopIMax([System.Runtime.InteropServices.InAttribute()] bool Enable, [System.Runtime.InteropServices.InAttribute()] float Value = 0);
        
        /// <summary>
        /// SetStopVMin and SetStopVMax follow the current stop setters with the same Enable plus
        /// optional Value shape. This is the only class here with single-channel voltage stop
        /// limits.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610809353)]
        public virtual extern void SetStopVMin([System.Runtime.InteropServices.InAttribute()] bool Enable, [System.Runtime.InteropServices.InAttribute()] float Value = 0);
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610809354)]
        public virtual extern void SetStopVMax([System.Runtime.InteropServices.InAttribute()] bool Enable, [System.Runtime.InteropServices.InAttribute()] float Value = 0);
        
        /// <summary>
        /// SetStopAtDelayIMin has DispId 1610809355 here, not 1610809353 as in the receive classes,
        /// because the voltage stop setters come first. A late-bound call using 1610809353 on this
        /// class would reach SetStopVMin instead.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610809355)]
        public virtual extern void SetStopAtDelayIMin([System.Runtime.InteropServices.InAttribute()] int Value);
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610809356)]
        public virtual extern void SetStopAtDelayIMax([System.Runtime.InteropServices.InAttribute()] int Value);
        
        /// <summary>
        /// The voltage delay setters mirror the current ones: a required int, no Enable flag, at
        /// 1610809357 and 1610809358.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610809357)]
        public virtual extern void SetStopAtDelayVMin([System.Runtime.InteropServices.InAttribute()] int Value);
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610809358)]
        public virtual extern void SetStopAtDelayVMax([System.Runtime.InteropServices.InAttribute()] int Value);
        
        /// <summary>
        /// SetReverseDifference takes one required bool and holds the last DispId of the class. It
        /// returns nothing, and the class has no matching getter, so callers that need the current
        /// setting must track it themselves.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610809359)]
        public virtual extern void SetReverseDifference([System.Runtime.InteropServices.InAttribute()] bool Reverse);
    }
    
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.ComSourceInterfaces("TalvaRo._ITalvovioDtaqEvents\0\0")]
    [System.Runtime.InteropServices.Guid("766F0A9B-25E0-4A27-B457-80A75DB488E8")]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    public partial class TalvovioDtaqUnivClass : TalvaRo.ITalvovioDtaqUniv, TalvaRo.TalvovioDtaqUniv, TalvaRo._ITalvovioDtaqEvents_Event
    {
        /// <summary>
        /// The universal class exposes only the shared run-control block and Init, so no threshold
        /// or stop limit can be set through this wrapper.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743808)]
        public virtual extern void Stop();
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743809)]
        public virtual extern void Run([System.Runtime.InteropServices.InAttribute()] bool AutoRun = true);
        
        /// <summary>
        /// Cook here keeps the same in-out NumPoints and out Data contract, and the same DispId, as
        /// in the other acquisition classes.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743810)]
        public virtual extern void Cook([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref int NumPoints, out System.Array Data);
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743811)]
        public virtual extern void ManualPoint();
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743812)]
        public virtual extern void Pause();
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743813)]
        public virtual extern void Continue();
        
        /// <summary>
        /// Init uses DispId 1 here rather than 1610809344 as in the other acquisition classes.
        /// Calls made through the interface are unaffected, but late-bound callers must use this
        /// class's number.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1)]
        public virtual extern void Init([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] TalvaRo.TalvovioPstat PSTAT);
    }
    
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.Guid("8E54E15D-1F54-4C2D-B44A-27D6315B3976")]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    public partial class TalvovioFC350LoadClass : TalvaRo.ITalvovioFC350Load, TalvaRo.TalvovioFC350Load
    {
        /// <summary>
        /// TalvovioFC350LoadClass exposes only Init, with DispId 1. It declares no source
        /// interface, so unlike the acquisition classes it raises no events a caller could
        /// subscribe to, and it has no run-control members of its own.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1)]
        public virtual extern void Init([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] TalvaRo.TalvovioPstat PSTAT);
    }
}
