/*
 * Exposes a COM class, found through the GUID on the class, as a managed type that .NET code can
 * create with new and call like an ordinary object. Each method is an extern InternalCall
 * declaration with no managed body, so the runtime forwards every call through the COM interface
 * to the native server. Device settings and scan and fit results are read back from that server on
 * each call rather than kept here. The ComSourceInterfaces attribute links the named event
 * interface, so handlers added through _ITalvovioQcmEvents_Event are connected through COM
 * connection points.
 */
namespace TalvaRo
{
    using System.Runtime.InteropServices;
    
    
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(2)))]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.ComSourceInterfacesAttribute("TalvaRo._ITalvovioQcmEvents\0\0")]
    [System.Runtime.InteropServices.GuidAttribute("420D7188-D7E3-4DEC-A1FE-6A3C582E2AA9")]
    [System.Runtime.InteropServices.ComImportAttribute()]
    public partial class TalvovioQcmClass : ITalvovioQcm, TalvovioQcm, _ITalvovioQcmEvents_Event {
        
        /// <summary>
        /// The runtime, not managed code, carries out this call on the COM object. The DispId
        /// values rise by one per method in declaration order and must match the server's type
        /// information, because late-bound IDispatch callers find members by these numbers, not by
        /// name; renumbering or reordering them breaks those callers.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743808)]
        public virtual extern void Init();
        
        /// <summary>
        /// The fit-mode enum crosses as its underlying integer, so changing an enum member's value
        /// changes what the server receives.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743809)]
        public virtual extern void Open([System.Runtime.InteropServices.InAttribute()] gcQCM_FITMODE Fitmode);
        
        /// <summary>
        /// A failing HRESULT from the server arrives as a .NET exception thrown from this call, not
        /// as a return code.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743810)]
        public virtual extern void Close();
        
        /// <summary>
        /// BStr marshaling copies the server's BSTR into a managed string and frees the native one,
        /// so callers release nothing; a null BSTR comes back as null.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743811)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string SerialNo();
        
        /// <summary>
        /// The wrapper keeps no scan state, so any handling of repeated StartScan calls, or of
        /// StopScan when no scan is running, is left to the server.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743812)]
        public virtual extern void StartScan([System.Runtime.InteropServices.InAttribute()] gcQCM_SCANMODE Scanmode);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743813)]
        public virtual extern void StopScan();
        
        /// <summary>
        /// Each of these setters sends one double and passes the server's double straight back; the
        /// wrapper does no range check or rounding, so any limit on Area or Hz is applied, if at
        /// all, on the COM side.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743814)]
        public virtual extern double SetAreaOfOverlap([System.Runtime.InteropServices.InAttribute()] double Area);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743815)]
        public virtual extern double SetCenterFrequency([System.Runtime.InteropServices.InAttribute()] double Hz);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743816)]
        public virtual extern double SetFrequencyWidth([System.Runtime.InteropServices.InAttribute()] double Hz);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743817)]
        public virtual extern double SetFrequencyStep([System.Runtime.InteropServices.InAttribute()] double Hz);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743818)]
        public virtual extern double SetCalibration([System.Runtime.InteropServices.InAttribute()] double CalibrationFactor);
        
        /// <summary>
        /// These two setters use short in both directions, so callers holding an int must narrow it
        /// explicitly, and only -32768 to 32767 can be sent.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743819)]
        public virtual extern short SetAmplitude([System.Runtime.InteropServices.InAttribute()] short Percentage);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743820)]
        public virtual extern short SetDamping([System.Runtime.InteropServices.InAttribute()] short DampingLevel);
        
        /// <summary>
        /// The getters take no argument and return the server's value at the moment of the call,
        /// because nothing is cached on the managed side.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743821)]
        public virtual extern double SeriesResonanceFrequency();
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743822)]
        public virtual extern double ParallelResonanceFrequency();
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743823)]
        public virtual extern double AcquisitionTime();
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743824)]
        public virtual extern double FitTime();
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743825)]
        public virtual extern double FitChiSquared();
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743826)]
        public virtual extern bool FitAcceptable();
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743827)]
        public virtual extern bool ScanError();
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743828)]
        public virtual extern double CenterFrequency();
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743829)]
        public virtual extern double FrequencyWidth();
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743830)]
        public virtual extern double FrequencyStart();
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743831)]
        public virtual extern double FrequencyEnd();
        
        /// <summary>
        /// All four arrays are out-only, so whatever the caller's variables held is not sent and is
        /// replaced by arrays built from the server's safe arrays; the element type and the lengths
        /// are set on the COM side, so check them before casting or indexing.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743832)]
        public virtual extern void Spectrum(out System.Array Frequency, out System.Array Magnitude, out System.Array FrequencyFit, out System.Array MagnitudeFit);
    }
}
