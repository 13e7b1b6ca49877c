/*
 * Exposes a COM class to managed code as an import-only wrapper. Creating an instance goes through
 * COM using the class Guid, and every member call is forwarded to the COM object instead of
 * running managed code. Stop through Continue take DispIds from one consecutive series, and Init
 * and the SetStopADV pair take them from a second series. Events declared on _ITalvovioDtaqEvents
 * surface as .NET events through _ITalvovioDtaqEvents_Event, so handlers attach with ordinary +=
 * syntax.
 */
namespace TalvaRo {
    
    
    /// <summary>
    ///TalvovioDtaqOcvClass — обертка для COM-объекта.
    ///</summary>
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    [global::System.Runtime.InteropServices.GuidAttribute("4658608E-D5A2-435D-9F4F-55435D891A72")]
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute(((global::System.Int16)(2)))]
    [global::System.Runtime.InteropServices.ComSourceInterfacesAttribute("TalvaRo._ITalvovioDtaqEvents\0\0")]
    [global::System.Runtime.InteropServices.ClassInterfaceAttribute(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    public partial class TalvovioDtaqOcvClass : ITalvovioDtaqOcv, TalvovioDtaqOcv, _ITalvovioDtaqEvents_Event {
        
        /// <summary>
        /// Each member is extern with InternalCall, so it has no managed body and is bound to the
        /// COM object's implementation; its signature, parameter attributes and DispId must match
        /// the COM definition or calls fail or marshal the wrong data.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1610743808)]
        public virtual extern void Stop();
        
        /// <summary>
        /// AutoRun is a C# optional parameter, so Run() sends true; the compiler fills in the
        /// default at the call site.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1610743809)]
        public virtual extern void Run([global::System.Runtime.InteropServices.InAttribute()] bool AutoRun = true);
        
        /// <summary>
        /// NumPoints is In and Out, so the caller's value is sent and whatever the COM object
        /// writes back replaces it; Data returns as an untyped System.Array that must be cast
        /// before use.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1610743810)]
        public virtual extern void Cook([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.OutAttribute()] ref int NumPoints, out global::System.Array Data);
        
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
        /// Init opens the second DispId series at 1610809344; PSTAT is marshalled as a COM
        /// interface pointer rather than copied.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1610809344)]
        public virtual extern void Init([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] TalvovioPstat PSTAT);
        
        /// <summary>
        /// Leaving out Value sends 0f, so SetStopADVMin(true) and SetStopADVMin(true, 0f) are the
        /// same call.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1610809345)]
        public virtual extern void SetStopADVMin([global::System.Runtime.InteropServices.InAttribute()] bool Enable, [global::System.Runtime.InteropServices.InAttribute()] float Value = 0f);
        
        /// <summary>
        /// Min and Max are set by separate calls, so nothing here checks that the Min value stays
        /// below the Max value.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1610809346)]
        public virtual extern void SetStopADVMax([global::System.Runtime.InteropServices.InAttribute()] bool Enable, [global::System.Runtime.InteropServices.InAttribute()] float Value = 0f);
    }
}
