/*
 * Exposes a second COM class, found through its GUID, whose methods are all extern calls that the
 * runtime routes to the native server. Init receives a TalvovioPstat COM object, and Measure sends
 * a frequency, an amplitude and an OnChannels value. Most of the other members then read results
 * that the server holds for a channel index, such as Vreal, Zmod, the drift values, the
 * IHr/IHi/VHr/VHi arrays and Ithd/Vthd. Setters push speed, cycle limits, Gain, the noise levels,
 * Zmod and Idc one call at a time. The wrapper enforces no call order and checks no arguments, so
 * those rules belong to the server. Events from the named source interface reach .NET handlers
 * through _ITalvovioReadZEvents_Event.
 */
namespace TalvaRo
{
    using System.Runtime.InteropServices;
    
    
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(2)))]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.ComSourceInterfacesAttribute("TalvaRo._ITalvovioReadZEvents\0\0")]
    [System.Runtime.InteropServices.GuidAttribute("0C2C35C7-AC0F-4F4D-8B05-DECF658A4390")]
    [System.Runtime.InteropServices.ComImportAttribute()]
    public partial class TalvovioReadZAeClass : ITalvovioReadZAe, TalvovioReadZAe, _ITalvovioReadZEvents_Event {
        
        /// <summary>
        /// The Interface marshaling sends a COM interface pointer for PSTAT, so the object passed
        /// must be a COM object, or COM-visible, that exposes TalvovioPstat. The server holds that
        /// pointer, not a copy of managed state.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743808)]
        public virtual extern void Init([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] TalvovioPstat PSTAT);
        
        /// <summary>
        /// These arguments are single-precision floats, unlike the doubles in the QCM class.
        /// Narrowing a double loses digits: a Frequency of 1234567.89 reaches the server as
        /// 1234567.875, because floats near 1.2 million are spaced 0.125 apart. OnChannels is
        /// passed through as a plain int without any check.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743809)]
        public virtual extern void Measure([System.Runtime.InteropServices.InAttribute()] float Frequency, [System.Runtime.InteropServices.InAttribute()] float Amplitude, [System.Runtime.InteropServices.InAttribute()] int OnChannels);
        
        /// <summary>
        /// NumPoints is both sent and written back, so the caller's value goes to the server and
        /// the variable may hold a different number afterwards. Read it after the call rather than
        /// reusing the value passed in. Data is out-only, so the caller's array is never sent and
        /// is replaced by one built from the server's safe array.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743810)]
        public virtual extern void Cook([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref int NumPoints, out System.Array Data);
        
        /// <summary>
        /// The speed enum crosses as its underlying integer, so changing the value of an enum
        /// member changes what the server gets.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743811)]
        public virtual extern void SetSpeed([System.Runtime.InteropServices.InAttribute()] gcREADZSPEED Speed);
        
        /// <summary>
        /// The wrapper does not check that Min is less than or equal to Max, or that either one is
        /// non-negative. Both ints are forwarded as given.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743812)]
        public virtual extern void SetCycleLim([System.Runtime.InteropServices.InAttribute()] int Min, [System.Runtime.InteropServices.InAttribute()] int Max);
        
        /// <summary>
        /// The wrapper does not check the range of Channel here or in any per-channel getter. An
        /// index the server does not accept shows up only as a server error, which the runtime
        /// turns into a .NET exception when the server returns a failing HRESULT.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743813)]
        public virtual extern void SetZmod([System.Runtime.InteropServices.InAttribute()] int Channel, [System.Runtime.InteropServices.InAttribute()] float Zmod);
        
        /// <summary>
        /// Each per-channel getter crosses into COM on every call and returns a float. Reading many
        /// channels or fields in a tight loop therefore repeats the interop cost, and storing the
        /// values locally avoids it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743814)]
        public virtual extern float Vreal([System.Runtime.InteropServices.InAttribute()] int Channel);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743815)]
        public virtual extern float Vimag([System.Runtime.InteropServices.InAttribute()] int Channel);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743816)]
        public virtual extern float Vsig([System.Runtime.InteropServices.InAttribute()] int Channel);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743817)]
        public virtual extern float Vdc([System.Runtime.InteropServices.InAttribute()] int Channel);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743818)]
        public virtual extern float Ireal([System.Runtime.InteropServices.InAttribute()] int Channel);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743819)]
        public virtual extern float Iimag([System.Runtime.InteropServices.InAttribute()] int Channel);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743820)]
        public virtual extern float Isig([System.Runtime.InteropServices.InAttribute()] int Channel);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743821)]
        public virtual extern float Idc([System.Runtime.InteropServices.InAttribute()] int Channel);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743822)]
        public virtual extern float Zreal([System.Runtime.InteropServices.InAttribute()] int Channel);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743823)]
        public virtual extern float Zimag([System.Runtime.InteropServices.InAttribute()] int Channel);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743824)]
        public virtual extern float Zsig([System.Runtime.InteropServices.InAttribute()] int Channel);
        
        /// <summary>
        /// Zfreq takes no channel, unlike the getters around it, so it returns one value for the
        /// whole measurement rather than one per channel.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743825)]
        public virtual extern float Zfreq();
        
        /// <summary>
        /// Imod, Iphz, Vmod, Vphz, Zmod and Zphz are separate calls, each returning a single float
        /// from the server. The wrapper computes none of them from Zreal, Zimag or the other parts.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743826)]
        public virtual extern float Imod([System.Runtime.InteropServices.InAttribute()] int Channel);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743827)]
        public virtual extern float Iphz([System.Runtime.InteropServices.InAttribute()] int Channel);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743828)]
        public virtual extern float Vmod([System.Runtime.InteropServices.InAttribute()] int Channel);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743829)]
        public virtual extern float Vphz([System.Runtime.InteropServices.InAttribute()] int Channel);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743830)]
        public virtual extern float Zmod([System.Runtime.InteropServices.InAttribute()] int Channel);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743831)]
        public virtual extern float Zphz([System.Runtime.InteropServices.InAttribute()] int Channel);
        
        /// <summary>
        /// Gain and the noise getters below return the server's current settings, which SetGain and
        /// the noise setters further down change. Floats set through those setters may come back
        /// with float rounding, not the exact double a caller started from.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743832)]
        public virtual extern float Gain();
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743833)]
        public virtual extern float VNoise();
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743834)]
        public virtual extern float INoise();
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743835)]
        public virtual extern float IENoise();
        
        /// <summary>
        /// IERange comes back as a plain int; the wrapper gives no meaning to particular values.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743836)]
        public virtual extern int IERange();
        
        /// <summary>
        /// The setters send one float each and return nothing, so a caller that needs to confirm
        /// the applied value must read it back with the matching getter.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743837)]
        public virtual extern void SetGain([System.Runtime.InteropServices.InAttribute()] float Gain);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743838)]
        public virtual extern void SetVNoise([System.Runtime.InteropServices.InAttribute()] float VNoise);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743839)]
        public virtual extern void SetINoise([System.Runtime.InteropServices.InAttribute()] float INoise);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743840)]
        public virtual extern void SetIENoise([System.Runtime.InteropServices.InAttribute()] float IENoise);
        
        /// <summary>
        /// SetIdc takes a channel like SetZmod, and that channel is not checked here either.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743841)]
        public virtual extern void SetIdc([System.Runtime.InteropServices.InAttribute()] int Channel, [System.Runtime.InteropServices.InAttribute()] float Idc);
        
        /// <summary>
        /// The BSTR from the server is copied into a managed string and freed by the marshaler; a
        /// null BSTR becomes null, so test for null before using the text.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743842)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string StatusMessage();
        
        /// <summary>
        /// Stop returns nothing, and the wrapper keeps no state to show whether a measurement was
        /// running. Any effect on results read afterwards depends on the server.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743843)]
        public virtual extern void Stop();
        
        /// <summary>
        /// The bool is marshaled to the COM boolean type. DriftCor below reads the setting back
        /// from the server, not from a managed field.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743844)]
        public virtual extern void EnableDriftCor([System.Runtime.InteropServices.InAttribute()] bool Enable);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743845)]
        public virtual extern bool DriftCor();
        
        /// <summary>
        /// These four drift getters follow the per-channel pattern. How they relate to the values
        /// from Zreal, Zimag, Zmod and Zphz is decided by the server, since the wrapper computes
        /// neither set.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743846)]
        public virtual extern float ZrealDrift([System.Runtime.InteropServices.InAttribute()] int Channel);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743847)]
        public virtual extern float ZimagDrift([System.Runtime.InteropServices.InAttribute()] int Channel);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743848)]
        public virtual extern float ZmodDrift([System.Runtime.InteropServices.InAttribute()] int Channel);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743849)]
        public virtual extern float ZphzDrift([System.Runtime.InteropServices.InAttribute()] int Channel);
        
        /// <summary>
        /// Each call marshals a new managed array from the server's safe array, so calling it
        /// repeatedly copies the data each time. Store the result when reading several elements,
        /// and check the element type before casting.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743850)]
        public virtual extern System.Array IHr([System.Runtime.InteropServices.InAttribute()] int Channel);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743851)]
        public virtual extern System.Array IHi([System.Runtime.InteropServices.InAttribute()] int Channel);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743852)]
        public virtual extern System.Array VHr([System.Runtime.InteropServices.InAttribute()] int Channel);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743853)]
        public virtual extern System.Array VHi([System.Runtime.InteropServices.InAttribute()] int Channel);
        
        /// <summary>
        /// HarmonicsCount is a separate call from the array getters, so read it and the arrays
        /// without starting a new measurement in between if the two are to be compared.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743854)]
        public virtual extern int HarmonicsCount();
        
        /// <summary>
        /// EnableTHD sends a bool setting, and THD reads the current flag back from the server.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743855)]
        public virtual extern void EnableTHD([System.Runtime.InteropServices.InAttribute()] bool Enable);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743856)]
        public virtual extern bool THD();
        
        /// <summary>
        /// Ithd and Vthd take a channel index that is not range-checked, and each returns a single
        /// float from the server.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743857)]
        public virtual extern float Ithd([System.Runtime.InteropServices.InAttribute()] int Channel);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743858)]
        public virtual extern float Vthd([System.Runtime.InteropServices.InAttribute()] int Channel);
    }
}
