/*
 * Declares two COM-imported proxy classes for a data-acquisition object, one with per-channel Ae
 * setters and one without, so managed code can create them with new and have each extern call
 * carried out by the native object. Both classes share run-control members in the 0x60020000
 * DispId block, written here in decimal from 1610743808, and start their own block with Init at
 * 1610809344 (0x60030000). Neither class declares a field, so every setting is held by the COM
 * object. Neither class checks call order, so any order of Init, setters and Run reaches the COM
 * object unchanged.
 */
namespace TalvaRo
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport()]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces("TalvaRo._ITalvovioDtaqEvents\0\0")]
    [Guid("A50B02D7-6397-49A7-9429-788EAD7779B8")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public partial class TalvovioDtaqCiivAeClass : ITalvovioDtaqCiivAe, TalvovioDtaqCiivAe, _ITalvovioDtaqEvents_Event
    {
        /// <summary>
        /// The decimal DispIds equal the hex values in the sibling file: 1610743808 is 0x60020000,
        /// and each run-control member after it adds one, ending with Continue at 1610743813.
        /// Late-bound callers find members by these numbers, so they must keep matching the type
        /// library.
        /// </summary>
        [DispId(1610743808)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Stop();

        /// <summary>
        /// AutoRun uses C# default syntax, so the true value is compiled into each call site and
        /// Run() sends true. A changed default reaches callers only when they are recompiled.
        /// </summary>
        [DispId(1610743809)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Run([In()] bool AutoRun = true);

        /// <summary>
        /// NumPoints is marshalled both ways, so the caller's variable can hold a different count
        /// after the call. Data comes back as a System.Array with no fixed element type or rank, so
        /// callers must check and cast it.
        /// </summary>
        [DispId(1610743810)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Cook([In()] [Out()] ref int NumPoints, out System.Array Data);

        [DispId(1610743811)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ManualPoint();

        /// <summary>
        /// Pause and Continue are separate calls, and no managed flag records a paused state. A
        /// Continue with no Pause before it goes to the COM object unchanged.
        /// </summary>
        [DispId(1610743812)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Pause();

        [DispId(1610743813)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Continue();

        /// <summary>
        /// Init opens the class-specific block at 1610809344. PSTAT is marshalled as a COM
        /// interface pointer.
        /// </summary>
        [DispId(1610809344)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Init([In()] [MarshalAs(UnmanagedType.Interface)] TalvovioPstat PSTAT);

        /// <summary>
        /// Each main-cell threshold setter pairs an Enable flag with a level that defaults to 0F,
        /// so SetThreshIMin(true) sends Enable=true with a zero level. These thresholds cover I, V
        /// and T, not the I, V and A set of the Ivt classes.
        /// </summary>
        [DispId(1610809345)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetThreshIMin([In()] bool Enable, [In()] float Value = 0F);

        [DispId(1610809346)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetThreshIMax([In()] bool Enable, [In()] float Value = 0F);

        [DispId(1610809347)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetThreshVMin([In()] bool Enable, [In()] float Value = 0F);

        [DispId(1610809348)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetThreshVMax([In()] bool Enable, [In()] float Value = 0F);

        /// <summary>
        /// The T pair uses 1610809349 and 1610809350. In the Ivt classes those numbers belong to
        /// SetThreshAMin and SetThreshAMax, so a DispId cannot be carried over by member name.
        /// </summary>
        [DispId(1610809349)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetThreshTMin([In()] bool Enable, [In()] float Value = 0F);

        [DispId(1610809350)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetThreshTMax([In()] bool Enable, [In()] float Value = 0F);

        /// <summary>
        /// Main-cell stop setters here cover V, DV and ADV, the same limits as this class's Ae stop
        /// family. They use the Enable plus optional zero-level shape of the thresholds.
        /// </summary>
        [DispId(1610809351)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetStopVMin([In()] bool Enable, [In()] float Value = 0F);

        [DispId(1610809352)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetStopVMax([In()] bool Enable, [In()] float Value = 0F);

        [DispId(1610809353)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetStopDVMin([In()] bool Enable, [In()] float Value = 0F);

        [DispId(1610809354)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetStopDVMax([In()] bool Enable, [In()] float Value = 0F);

        [DispId(1610809355)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetStopADVMin([In()] bool Enable, [In()] float Value = 0F);

        [DispId(1610809356)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetStopADVMax([In()] bool Enable, [In()] float Value = 0F);

        /// <summary>
        /// Delay setters take one required int with no default and no managed range check. They
        /// follow the stop setters in the same V, DV, ADV order, so each delay sits six DispIds
        /// after its stop setter, e.g. SetStopVMin 1610809351 and SetStopAtDelayVMin 1610809357.
        /// </summary>
        [DispId(1610809357)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetStopAtDelayVMin([In()] int Value);

        [DispId(1610809358)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetStopAtDelayVMax([In()] int Value);

        [DispId(1610809359)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetStopAtDelayDVMin([In()] int Value);

        [DispId(1610809360)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetStopAtDelayDVMax([In()] int Value);

        [DispId(1610809361)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetStopAtDelayADVMin([In()] int Value);

        [DispId(1610809362)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetStopAtDelayADVMax([In()] int Value);

        /// <summary>
        /// Each Ae setter puts Channel first and otherwise repeats the main-cell setter of the same
        /// name, 18 DispIds later: SetThreshIMin is 1610809345 and AeSetThreshIMin is 1610809363.
        /// Channel is passed through without a range check.
        /// </summary>
        [DispId(1610809363)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void AeSetThreshIMin([In()] int Channel, [In()] bool Enable, [In()] float Value = 0F);

        [DispId(1610809364)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void AeSetThreshIMax([In()] int Channel, [In()] bool Enable, [In()] float Value = 0F);

        [DispId(1610809365)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void AeSetThreshVMin([In()] int Channel, [In()] bool Enable, [In()] float Value = 0F);

        [DispId(1610809366)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void AeSetThreshVMax([In()] int Channel, [In()] bool Enable, [In()] float Value = 0F);

        [DispId(1610809367)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void AeSetThreshTMin([In()] int Channel, [In()] bool Enable, [In()] float Value = 0F);

        [DispId(1610809368)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void AeSetThreshTMax([In()] int Channel, [In()] bool Enable, [In()] float Value = 0F);

        [DispId(1610809369)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void AeSetStopVMin([In()] int Channel, [In()] bool Enable, [In()] float Value = 0F);

        [DispId(1610809370)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void AeSetStopVMax([In()] int Channel, [In()] bool Enable, [In()] float Value = 0F);

        [DispId(1610809371)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void AeSetStopDVMin([In()] int Channel, [In()] bool Enable, [In()] float Value = 0F);

        [DispId(1610809372)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void AeSetStopDVMax([In()] int Channel, [In()] bool Enable, [In()] float Value = 0F);

        [DispId(1610809373)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void AeSetStopADVMin([In()] int Channel, [In()] bool Enable, [In()] float Value = 0F);

        [DispId(1610809374)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void AeSetStopADVMax([In()] int Channel, [In()] bool Enable, [In()] float Value = 0F);

        /// <summary>
        /// Per-channel delay setters need both Channel and Value, neither optional, and keep the
        /// order of the main-cell delay setters.
        /// </summary>
        [DispId(1610809375)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void AeSetStopAtDelayVMin([In()] int Channel, [In()] int Value);

        [DispId(1610809376)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void AeSetStopAtDelayVMax([In()] int Channel, [In()] int Value);

        [DispId(1610809377)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void AeSetStopAtDelayDVMin([In()] int Channel, [In()] int Value);

        [DispId(1610809378)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void AeSetStopAtDelayDVMax([In()] int Channel, [In()] int Value);

        [DispId(1610809379)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void AeSetStopAtDelayADVMin([In()] int Channel, [In()] int Value);

        [DispId(1610809380)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void AeSetStopAtDelayADVMax([In()] int Channel, [In()] int Value);

        /// <summary>
        /// RunControl follows all 36 setters at 1610809381 (0x60030025). Its three enum arguments
        /// are passed by value.
        /// </summary>
        [DispId(1610809381)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void RunControl([In()] gcDTAQ_RUNCONTROL_LOCATION RunLocation, [In()] gcDTAQ_RUNCONTROL_COMMAND Command, [In()] gcDTAQ_RUNCONTROL_DATA Data);
    }

    [ComImport()]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ComSourceInterfaces("TalvaRo._ITalvovioDtaqEvents\0\0")]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("B83AB565-E9FB-4E11-9A10-41670717A6D2")]
    public partial class TalvovioDtaqCiivClass : ITalvovioDtaqCiiv, TalvovioDtaqCiiv, _ITalvovioDtaqEvents_Event
    {
        /// <summary>
        /// This class matches the Ae class minus every per-channel member. Its run-control members
        /// and its setters up to 1610809362 carry the same DispIds as the Ae class.
        /// </summary>
        [DispId(1610743808)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Stop();

        [DispId(1610743809)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Run([In()] bool AutoRun = true);

        [DispId(1610743810)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Cook([In()] [Out()] ref int NumPoints, out System.Array Data);

        [DispId(1610743811)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ManualPoint();

        [DispId(1610743812)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Pause();

        [DispId(1610743813)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Continue();

        [DispId(1610809344)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Init([In()] [MarshalAs(UnmanagedType.Interface)] TalvovioPstat PSTAT);

        /// <summary>
        /// The same I, V and T threshold set appears here, and enabling a limit without passing
        /// Value sends a level of 0F.
        /// </summary>
        [DispId(1610809345)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetThreshIMin([In()] bool Enable, [In()] float Value = 0F);

        [DispId(1610809346)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetThreshIMax([In()] bool Enable, [In()] float Value = 0F);

        [DispId(1610809347)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetThreshVMin([In()] bool Enable, [In()] float Value = 0F);

        [DispId(1610809348)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetThreshVMax([In()] bool Enable, [In()] float Value = 0F);

        [DispId(1610809349)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetThreshTMin([In()] bool Enable, [In()] float Value = 0F);

        [DispId(1610809350)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetThreshTMax([In()] bool Enable, [In()] float Value = 0F);

        [DispId(1610809351)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetStopVMin([In()] bool Enable, [In()] float Value = 0F);

        [DispId(1610809352)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetStopVMax([In()] bool Enable, [In()] float Value = 0F);

        [DispId(1610809353)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetStopDVMin([In()] bool Enable, [In()] float Value = 0F);

        [DispId(1610809354)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetStopDVMax([In()] bool Enable, [In()] float Value = 0F);

        [DispId(1610809355)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetStopADVMin([In()] bool Enable, [In()] float Value = 0F);

        [DispId(1610809356)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetStopADVMax([In()] bool Enable, [In()] float Value = 0F);

        /// <summary>
        /// Delay values are required ints with no default, passed on without any managed check.
        /// </summary>
        [DispId(1610809357)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetStopAtDelayVMin([In()] int Value);

        [DispId(1610809358)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetStopAtDelayVMax([In()] int Value);

        [DispId(1610809359)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetStopAtDelayDVMin([In()] int Value);

        [DispId(1610809360)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetStopAtDelayDVMax([In()] int Value);

        [DispId(1610809361)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetStopAtDelayADVMin([In()] int Value);

        [DispId(1610809362)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetStopAtDelayADVMax([In()] int Value);

        /// <summary>
        /// With no Ae members, RunControl directly follows SetStopAtDelayADVMax and takes
        /// 1610809363. The Ae class gives that number to AeSetThreshIMin, so this DispId must not
        /// be copied between the two classes.
        /// </summary>
        [DispId(1610809363)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void RunControl([In()] gcDTAQ_RUNCONTROL_LOCATION RunLocation, [In()] gcDTAQ_RUNCONTROL_COMMAND Command, [In()] gcDTAQ_RUNCONTROL_DATA Data);
    }
}
