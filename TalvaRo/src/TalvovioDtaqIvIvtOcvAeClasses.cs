/*
 * Declares managed proxies for four COM data-acquisition classes, so .NET code can create them
 * with new and call into the native library through them. Each class is identified by its GUID,
 * implements its interface pair plus an event interface, and sends every extern call to the
 * underlying COM object. All four share the same run-control members: Stop, Run, Cook,
 * ManualPoint, Pause and Continue, plus Init taking a TalvovioPstat. Three classes add threshold,
 * stop-condition and delay setters, and their Ae variants also take a channel number. No fields
 * exist, so every setting lives in the COM object and not in managed memory.
 */
namespace TalvaRo
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// ClassInterface value 0 is ClassInterfaceType.None, so no class interface is exposed and
    /// callers reach members only through the implemented interfaces. The ComSourceInterfaces
    /// string is a null-separated list, ended by the double terminator, naming the single event
    /// source that _ITalvovioDtaqEvents_Event wires managed handlers to.
    /// </summary>
    [ComImport, TypeLibType((short) 2), Guid("DE6FB991-9840-41D1-926E-269D8B2139E1"), ClassInterface((short) 0), ComSourceInterfaces("TalvaRo._ITalvovioDtaqEvents\0\0")]
    public partial class TalvovioDtaqIvClass : ITalvovioDtaqIv, TalvovioDtaqIv, _ITalvovioDtaqEvents_Event
    {
        /// <summary>
        /// InternalCall on an extern member means the runtime sends the call to the COM object. The
        /// DispId identifies the member for late-bound callers, so it must keep matching the
        /// library's value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020000)]
        public virtual extern void Stop();
        /// <summary>
        /// AutoRun defaults to true, so Run() with no argument is the same call as Run(true).
        /// </summary>
        [DispId(0x60020001), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Run([In, Optional, DefaultParameterValue(true)] bool AutoRun);
        /// <summary>
        /// NumPoints is both sent and returned, so the caller's variable can change after the call.
        /// Data comes back as an untyped System.Array, so its element type and rank are not fixed
        /// here and the caller must inspect or cast it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020002)]
        public virtual extern void Cook([In, Out] ref int NumPoints, out Array Data);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020003)]
        public virtual extern void ManualPoint();
        /// <summary>
        /// Pause and Continue are separate methods with consecutive DispIds in the same block as
        /// Stop and Run, and nothing in this wrapper tracks whether a run is paused.
        /// </summary>
        [DispId(0x60020004), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Pause();
        [DispId(0x60020005), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Continue();
        /// <summary>
        /// In this class Init alone uses DispId 1, while the other three classes put Init at
        /// 0x60030000, so DispIds cannot be copied between classes. The instrument is marshalled as
        /// a COM interface pointer, not as a copy.
        /// </summary>
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Init([In, MarshalAs(UnmanagedType.Interface)] TalvovioPstat PSTAT);
    }

    /// <summary>
    /// This class has the same run-control members as the previous class, plus threshold and stop
    /// setters for the main cell and, under the Ae prefix, per-channel setters.
    /// </summary>
    [ComImport, Guid("456CBA96-D100-495B-A49C-626C98B4373F"), ClassInterface((short) 0), ComSourceInterfaces("TalvaRo._ITalvovioDtaqEvents\0\0"), TypeLibType((short) 2)]
    public partial class TalvovioDtaqIvtAeClass : ITalvovioDtaqIvtAe, TalvovioDtaqIvtAe, _ITalvovioDtaqEvents_Event
    {
        /// <summary>
        /// The run-control members keep the 0x6002 DispId block used by every class here. The
        /// class-specific members use the 0x6003 block, so late-bound callers rely on both blocks
        /// staying stable.
        /// </summary>
        [DispId(0x60020000), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Stop();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020001)]
        public virtual extern void Run([In, Optional, DefaultParameterValue(true)] bool AutoRun);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020002)]
        public virtual extern void Cook([In, Out] ref int NumPoints, out Array Data);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020003)]
        public virtual extern void ManualPoint();
        [DispId(0x60020004), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Pause();
        [DispId(0x60020005), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Continue();
        [DispId(0x60030000), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Init([In, MarshalAs(UnmanagedType.Interface)] TalvovioPstat PSTAT);
        /// <summary>
        /// Each threshold setter pairs an Enable flag with a level. Value defaults to 0, so
        /// SetThreshIMin(false) sends Enable=false and Value=0f, and a caller that enables a limit
        /// must pass its level explicitly.
        /// </summary>
        [DispId(0x60030001), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetThreshIMin([In] bool Enable, [In, Optional, DefaultParameterValue(0f)] float Value);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030002)]
        public virtual extern void SetThreshIMax([In] bool Enable, [In, Optional, DefaultParameterValue(0f)] float Value);
        [DispId(0x60030003), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetThreshVMin([In] bool Enable, [In, Optional, DefaultParameterValue(0f)] float Value);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030004)]
        public virtual extern void SetThreshVMax([In] bool Enable, [In, Optional, DefaultParameterValue(0f)] float Value);
        /// <summary>
        /// The I, V and A suffixes recur across the Thresh, Stop and StopAtDelay families, each
        /// with a Min and a Max member. Keeping a new limit consistent means adding it to all three
        /// families.
        /// </summary>
        [DispId(0x60030005), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetThreshAMin([In] bool Enable, [In, Optional, DefaultParameterValue(0f)] float Value);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030006)]
        public virtual extern void SetThreshAMax([In] bool Enable, [In, Optional, DefaultParameterValue(0f)] float Value);
        /// <summary>
        /// Stop setters have the same Enable plus optional Value shape as the threshold setters,
        /// with the same 0f default when Value is left out.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030007)]
        public virtual extern void SetStopIMin([In] bool Enable, [In, Optional, DefaultParameterValue(0f)] float Value);
        [DispId(0x60030008), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetStopIMax([In] bool Enable, [In, Optional, DefaultParameterValue(0f)] float Value);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030009)]
        public virtual extern void SetStopVMin([In] bool Enable, [In, Optional, DefaultParameterValue(0f)] float Value);
        [DispId(0x6003000a), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetStopVMax([In] bool Enable, [In, Optional, DefaultParameterValue(0f)] float Value);
        [DispId(0x6003000b), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetStopAMin([In] bool Enable, [In, Optional, DefaultParameterValue(0f)] float Value);
        [DispId(0x6003000c), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetStopAMax([In] bool Enable, [In, Optional, DefaultParameterValue(0f)] float Value);
        /// <summary>
        /// Delay setters take a plain int with no default, so a value must always be passed.
        /// Nothing in this wrapper checks its sign or range before it reaches the COM object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6003000d)]
        public virtual extern void SetStopAtDelayIMin([In] int Value);
        [DispId(0x6003000e), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetStopAtDelayIMax([In] int Value);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6003000f)]
        public virtual extern void SetStopAtDelayVMin([In] int Value);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030010)]
        public virtual extern void SetStopAtDelayVMax([In] int Value);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030011)]
        public virtual extern void SetStopAtDelayAMin([In] int Value);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030012)]
        public virtual extern void SetStopAtDelayAMax([In] int Value);
        /// <summary>
        /// Ae members take Channel as their first argument and otherwise mirror the main setters.
        /// No range check on Channel exists on the managed side, so any int is passed straight
        /// through.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030013)]
        public virtual extern void AeSetThreshIMin([In] int Channel, [In] bool Enable, [In, Optional, DefaultParameterValue(0f)] float Value);
        [DispId(0x60030014), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void AeSetThreshIMax([In] int Channel, [In] bool Enable, [In, Optional, DefaultParameterValue(0f)] float Value);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030015)]
        public virtual extern void AeSetThreshVMin([In] int Channel, [In] bool Enable, [In, Optional, DefaultParameterValue(0f)] float Value);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030016)]
        public virtual extern void AeSetThreshVMax([In] int Channel, [In] bool Enable, [In, Optional, DefaultParameterValue(0f)] float Value);
        /// <summary>
        /// The Ae threshold family adds a T pair that the main-cell threshold setters lack.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030017)]
        public virtual extern void AeSetThreshTMin([In] int Channel, [In] bool Enable, [In, Optional, DefaultParameterValue(0f)] float Value);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030018)]
        public virtual extern void AeSetThreshTMax([In] int Channel, [In] bool Enable, [In, Optional, DefaultParameterValue(0f)] float Value);
        /// <summary>
        /// The Ae stop family covers V, DV and ADV limits rather than the I, V and A set used by
        /// the main-cell stop setters.
        /// </summary>
        [DispId(0x60030019), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void AeSetStopVMin([In] int Channel, [In] bool Enable, [In, Optional, DefaultParameterValue(0f)] float Value);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6003001a)]
        public virtual extern void AeSetStopVMax([In] int Channel, [In] bool Enable, [In, Optional, DefaultParameterValue(0f)] float Value);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6003001b)]
        public virtual extern void AeSetStopDVMin([In] int Channel, [In] bool Enable, [In, Optional, DefaultParameterValue(0f)] float Value);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6003001c)]
        public virtual extern void AeSetStopDVMax([In] int Channel, [In] bool Enable, [In, Optional, DefaultParameterValue(0f)] float Value);
        [DispId(0x6003001d), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void AeSetStopADVMin([In] int Channel, [In] bool Enable, [In, Optional, DefaultParameterValue(0f)] float Value);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6003001e)]
        public virtual extern void AeSetStopADVMax([In] int Channel, [In] bool Enable, [In, Optional, DefaultParameterValue(0f)] float Value);
        /// <summary>
        /// Per-channel delay setters take Channel then Value, both required ints, with one setter
        /// for each Ae stop limit above.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6003001f)]
        public virtual extern void AeSetStopAtDelayVMin([In] int Channel, [In] int Value);
        [DispId(0x60030020), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void AeSetStopAtDelayVMax([In] int Channel, [In] int Value);
        [DispId(0x60030021), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void AeSetStopAtDelayDVMin([In] int Channel, [In] int Value);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030022)]
        public virtual extern void AeSetStopAtDelayDVMax([In] int Channel, [In] int Value);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030023)]
        public virtual extern void AeSetStopAtDelayADVMin([In] int Channel, [In] int Value);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030024)]
        public virtual extern void AeSetStopAtDelayADVMax([In] int Channel, [In] int Value);
        /// <summary>
        /// RunControl takes three enum arguments that are passed by value. In this class it sits at
        /// 0x60030025, after all the Ae members, while in TalvovioDtaqIvtClass it is 0x60030013, so
        /// the same member name has a different DispId in each class.
        /// </summary>
        [DispId(0x60030025), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void RunControl([In] gcDTAQ_RUNCONTROL_LOCATION RunLocation, [In] gcDTAQ_RUNCONTROL_COMMAND Command, [In] gcDTAQ_RUNCONTROL_DATA Data);
    }

    /// <summary>
    /// This class is the first class with threshold features minus every Ae member. Its DispIds for
    /// the shared setters match the first class that has them, through 0x60030012.
    /// </summary>
    [ComImport, TypeLibType((short) 2), Guid("B87BDFA8-D9DF-4934-81AB-F18C330F092A"), ComSourceInterfaces("TalvaRo._ITalvovioDtaqEvents\0\0"), ClassInterface((short) 0)]
    public partial class TalvovioDtaqIvtClass : ITalvovioDtaqIvt, TalvovioDtaqIvt, _ITalvovioDtaqEvents_Event
    {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020000)]
        public virtual extern void Stop();
        [DispId(0x60020001), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Run([In, Optional, DefaultParameterValue(true)] bool AutoRun);
        /// <summary>
        /// As in the other classes, NumPoints is in and out, and Data is an untyped Array the
        /// caller must interpret.
        /// </summary>
        [DispId(0x60020002), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Cook([In, Out] ref int NumPoints, out Array Data);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020003)]
        public virtual extern void ManualPoint();
        [DispId(0x60020004), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Pause();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020005)]
        public virtual extern void Continue();
        /// <summary>
        /// Init here uses 0x60030000, the first entry of the class-specific block, and takes the
        /// same TalvovioPstat interface as every other class.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030000)]
        public virtual extern void Init([In, MarshalAs(UnmanagedType.Interface)] TalvovioPstat PSTAT);
        /// <summary>
        /// Value defaults to 0f, so omitting it while Enable is true sends a zero level.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030001)]
        public virtual extern void SetThreshIMin([In] bool Enable, [In, Optional, DefaultParameterValue(0f)] float Value);
        [DispId(0x60030002), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetThreshIMax([In] bool Enable, [In, Optional, DefaultParameterValue(0f)] float Value);
        [DispId(0x60030003), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetThreshVMin([In] bool Enable, [In, Optional, DefaultParameterValue(0f)] float Value);
        [DispId(0x60030004), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetThreshVMax([In] bool Enable, [In, Optional, DefaultParameterValue(0f)] float Value);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030005)]
        public virtual extern void SetThreshAMin([In] bool Enable, [In, Optional, DefaultParameterValue(0f)] float Value);
        [DispId(0x60030006), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetThreshAMax([In] bool Enable, [In, Optional, DefaultParameterValue(0f)] float Value);
        [DispId(0x60030007), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetStopIMin([In] bool Enable, [In, Optional, DefaultParameterValue(0f)] float Value);
        [DispId(0x60030008), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetStopIMax([In] bool Enable, [In, Optional, DefaultParameterValue(0f)] float Value);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030009)]
        public virtual extern void SetStopVMin([In] bool Enable, [In, Optional, DefaultParameterValue(0f)] float Value);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6003000a)]
        public virtual extern void SetStopVMax([In] bool Enable, [In, Optional, DefaultParameterValue(0f)] float Value);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6003000b)]
        public virtual extern void SetStopAMin([In] bool Enable, [In, Optional, DefaultParameterValue(0f)] float Value);
        [DispId(0x6003000c), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetStopAMax([In] bool Enable, [In, Optional, DefaultParameterValue(0f)] float Value);
        /// <summary>
        /// The delay argument is a required int with no default, as in the other classes.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6003000d)]
        public virtual extern void SetStopAtDelayIMin([In] int Value);
        [DispId(0x6003000e), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetStopAtDelayIMax([In] int Value);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6003000f)]
        public virtual extern void SetStopAtDelayVMin([In] int Value);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030010)]
        public virtual extern void SetStopAtDelayVMax([In] int Value);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030011)]
        public virtual extern void SetStopAtDelayAMin([In] int Value);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030012)]
        public virtual extern void SetStopAtDelayAMax([In] int Value);
        /// <summary>
        /// RunControl directly follows the last delay setter here because this class declares no Ae
        /// members. Inserting members before it would change the numbering only if the DispId
        /// attribute were changed as well.
        /// </summary>
        [DispId(0x60030013), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void RunControl([In] gcDTAQ_RUNCONTROL_LOCATION RunLocation, [In] gcDTAQ_RUNCONTROL_COMMAND Command, [In] gcDTAQ_RUNCONTROL_DATA Data);
    }

    /// <summary>
    /// This class adds only ADV stop conditions, in main-cell and per-channel form, on top of the
    /// shared run-control members. It has no threshold, current or voltage setters.
    /// </summary>
    [ComImport, TypeLibType((short) 2), ClassInterface((short) 0), Guid("2035F033-D07C-489E-A9F2-F31D7C23FBB6"), ComSourceInterfaces("TalvaRo._ITalvovioDtaqEvents\0\0")]
    public partial class TalvovioDtaqOcvAeClass : ITalvovioDtaqOcvAe, TalvovioDtaqOcvAe, _ITalvovioDtaqEvents_Event
    {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020000)]
        public virtual extern void Stop();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020001)]
        public virtual extern void Run([In, Optional, DefaultParameterValue(true)] bool AutoRun);
        /// <summary>
        /// Cook has the same in/out count and untyped Array result as in the other classes.
        /// </summary>
        [DispId(0x60020002), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Cook([In, Out] ref int NumPoints, out Array Data);
        [DispId(0x60020003), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ManualPoint();
        [DispId(0x60020004), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Pause();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020005)]
        public virtual extern void Continue();
        /// <summary>
        /// Init uses 0x60030000 here as well, so the class-specific block again starts with Init
        /// and the setters follow from 0x60030001.
        /// </summary>
        [DispId(0x60030000), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Init([In, MarshalAs(UnmanagedType.Interface)] TalvovioPstat PSTAT);
        /// <summary>
        /// SetStopADVMin and SetStopADVMax here carry no channel and reuse DispIds that mean
        /// threshold setters in the other classes, which is another reason DispIds cannot be copied
        /// between classes.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030001)]
        public virtual extern void SetStopADVMin([In] bool Enable, [In, Optional, DefaultParameterValue(0f)] float Value);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030002)]
        public virtual extern void SetStopADVMax([In] bool Enable, [In, Optional, DefaultParameterValue(0f)] float Value);
        /// <summary>
        /// These per-channel ADV stop setters add Channel in front of the Enable plus optional
        /// Value pattern, and Value defaults to 0f when left out.
        /// </summary>
        [DispId(0x60030003), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void AeSetStopADVMin([In] int Channel, [In] bool Enable, [In, Optional, DefaultParameterValue(0f)] float Value);
        [DispId(0x60030004), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void AeSetStopADVMax([In] int Channel, [In] bool Enable, [In, Optional, DefaultParameterValue(0f)] float Value);
        /// <summary>
        /// The per-channel delay setters take two required ints, Channel then Value, and are the
        /// last members of this class.
        /// </summary>
        [DispId(0x60030005), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void AeSetStopAtDelayADVMin([In] int Channel, [In] int Value);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030006)]
        public virtual extern void AeSetStopAtDelayADVMax([In] int Channel, [In] int Value);
    }
}
