namespace TalvaRo {
    
    
    /// <summary>
    ///TalvovioDtaqPvClass — обертка для COM-объекта.
    ///</summary>
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    [global::System.Runtime.InteropServices.GuidAttribute("6361C3CF-C9CC-46C8-B358-95CAA966F44B")]
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute(((global::System.Int16)(2)))]
    [global::System.Runtime.InteropServices.ComSourceInterfacesAttribute("TalvaRo._ITalvovioDtaqEvents\0\0")]
    [global::System.Runtime.InteropServices.ClassInterfaceAttribute(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    public partial class TalvovioDtaqPvClass : ITalvovioDtaqPv, TalvovioDtaqPv, _ITalvovioDtaqEvents_Event {
        
        /// <summary>
        /// Stop through Continue use the same 1610743808 series as the matching members of
        /// TalvovioDtaqOcvClass, and each is an InternalCall extern whose body comes from COM
        /// interop.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1610743808)]
        public virtual extern void Stop();
        
        /// <summary>
        /// Run() with no argument sends AutoRun = true, filled in by the compiler at the call site.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1610743809)]
        public virtual extern void Run([global::System.Runtime.InteropServices.InAttribute()] bool AutoRun = true);
        
        /// <summary>
        /// NumPoints is marked In and Out, so its value is read back after the call; Data arrives
        /// as an untyped System.Array that needs a cast before it can be indexed as a specific
        /// element type.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1610743810)]
        public virtual extern void Cook([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.OutAttribute()] ref int NumPoints, out global::System.Array Data);
        
        /// <summary>
        /// ManualPoint, Pause and Continue take no arguments and return nothing, so a failure
        /// reported by the COM object reaches the caller only as an exception thrown by interop.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1610743811)]
        public virtual extern void ManualPoint();
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1610743812)]
        public virtual extern void Pause();
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1610743813)]
        public virtual extern void Continue();
        
        /// <summary>
        /// Init opens the second series at 1610809344. From here the numbers belong to this class
        /// alone: 1610809345 is SetStopADVMin in TalvovioDtaqOcvClass but SetThreshIMin here.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1610809344)]
        public virtual extern void Init([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] TalvovioPstat PSTAT);
        
        /// <summary>
        /// Each Set*Min and Set*Max pair takes an Enable flag and a float Value that defaults to
        /// 0f, so SetThreshIMin(false) and SetThreshIMin(false, 0f) are the same call.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1610809345)]
        public virtual extern void SetThreshIMin([global::System.Runtime.InteropServices.InAttribute()] bool Enable, [global::System.Runtime.InteropServices.InAttribute()] float Value = 0f);
        
        /// <summary>
        /// DispIds rise by one per method, from 1610809346 here up to 1610809359 for
        /// SetReverseDifference. The explicit attribute, not the position in the file, decides
        /// dispatch, so a copied declaration must get its own number.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1610809346)]
        public virtual extern void SetThreshIMax([global::System.Runtime.InteropServices.InAttribute()] bool Enable, [global::System.Runtime.InteropServices.InAttribute()] float Value = 0f);
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1610809347)]
        public virtual extern void SetThreshVMin([global::System.Runtime.InteropServices.InAttribute()] bool Enable, [global::System.Runtime.InteropServices.InAttribute()] float Value = 0f);
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1610809348)]
        public virtual extern void SetThreshVMax([global::System.Runtime.InteropServices.InAttribute()] bool Enable, [global::System.Runtime.InteropServices.InAttribute()] float Value = 0f);
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1610809349)]
        public virtual extern void SetThreshTMin([global::System.Runtime.InteropServices.InAttribute()] bool Enable, [global::System.Runtime.InteropServices.InAttribute()] float Value = 0f);
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1610809350)]
        public virtual extern void SetThreshTMax([global::System.Runtime.InteropServices.InAttribute()] bool Enable, [global::System.Runtime.InteropServices.InAttribute()] float Value = 0f);
        
        /// <summary>
        /// SetStopIMin begins the Stop group with the same Enable-plus-Value form as the Thresh
        /// group; leaving out Value sends 0f.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1610809351)]
        public virtual extern void SetStopIMin([global::System.Runtime.InteropServices.InAttribute()] bool Enable, [global::System.Runtime.InteropServices.InAttribute()] float Value = 0f);
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1610809352)]
        public virtual extern void SetStopIMax([global::System.Runtime.InteropServices.InAttribute()] bool Enable, [global::System.Runtime.InteropServices.InAttribute()] float Value = 0f);
        
        /// <summary>
        /// SetStopVMin and SetStopVMax complete the Stop group at DispIds 1610809353 and
        /// 1610809354.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1610809353)]
        public virtual extern void SetStopVMin([global::System.Runtime.InteropServices.InAttribute()] bool Enable, [global::System.Runtime.InteropServices.InAttribute()] float Value = 0f);
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1610809354)]
        public virtual extern void SetStopVMax([global::System.Runtime.InteropServices.InAttribute()] bool Enable, [global::System.Runtime.InteropServices.InAttribute()] float Value = 0f);
        
        /// <summary>
        /// The SetStopAtDelay calls take a single int with no Enable flag and no default, so every
        /// call must pass a value; the wrapper places no limit on its range, and negative numbers
        /// are passed through as given.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1610809355)]
        public virtual extern void SetStopAtDelayIMin([global::System.Runtime.InteropServices.InAttribute()] int Value);
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1610809356)]
        public virtual extern void SetStopAtDelayIMax([global::System.Runtime.InteropServices.InAttribute()] int Value);
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1610809357)]
        public virtual extern void SetStopAtDelayVMin([global::System.Runtime.InteropServices.InAttribute()] int Value);
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1610809358)]
        public virtual extern void SetStopAtDelayVMax([global::System.Runtime.InteropServices.InAttribute()] int Value);
        
        /// <summary>
        /// Reverse is a plain bool with no default, so every caller passes it explicitly; this is
        /// the last member and has the highest DispId, 1610809359.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1610809359)]
        public virtual extern void SetReverseDifference([global::System.Runtime.InteropServices.InAttribute()] bool Reverse);
    }
}
