/*
 * Declares three COM interop interfaces through which .NET code calls into an external COM
 * component. Each interface extends ITalvovioDtaq and first repeats the same six run-control
 * members (Stop, Run, Cook, ManualPoint, Pause, Continue) before adding its own Init and setters
 * or getters. A [ComImport] interface maps its members to vtable slots in declaration order and
 * takes no slots from its base interface, so that shared block must stay first and in this order.
 * None of the members has a body: the runtime routes each call to the COM object, and a failing
 * HRESULT surfaces as a COMException.
 */
namespace TalvaRo
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The GUID must match the IID that the COM object accepts in QueryInterface, or casting the
    /// object to this interface throws InvalidCastException. TypeLibType 4160 is 0x1040, the
    /// FDispatchable and FDual flags, so the interface is reachable both through its vtable and
    /// through IDispatch using the DispIds below.
    /// </summary>
    [Guid("9623C29C-2E90-40B8-8223-4CB7F351C09D"), ComImport, TypeLibType((short) 4160)]
    public interface ITalvovioDtaqCpivAe : ITalvovioDtaq
    {
        /// <summary>
        /// The 0x6002xxxx DispIds mark the shared block and the 0x6003xxxx ones mark this
        /// interface's own members. Changing a DispId alters late-bound IDispatch calls but not
        /// vtable calls, which go by position.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020000)]
        void Stop();
        /// <summary>
        /// AutoRun is a C# optional parameter, so an omitted argument has true compiled into the
        /// caller, and a changed default reaches callers only once they are recompiled. For
        /// ComImport interfaces the bool marshals as a COM VARIANT_BOOL by default.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020001)]
        void Run([In] bool AutoRun = true);
        /// <summary>
        /// NumPoints is passed in and written back, so the callee may change the caller's variable.
        /// Data is an out SAFEARRAY marshaled to a System.Array whose element type and rank are set
        /// by the COM side, so callers must cast or inspect it rather than assume a shape.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020002)]
        void Cook([In, Out] ref int NumPoints, out Array Data);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020003)]
        void ManualPoint();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020004)]
        void Pause();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020005)]
        void Continue();
        /// <summary>
        /// The TalvovioPstat argument is passed as a COM interface pointer. This is the first slot
        /// after the shared block, and this interface's own DispIds start at 0x60030000 here.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030000)]
        void Init([In, MarshalAs(UnmanagedType.Interface)] TalvovioPstat PSTAT);
        /// <summary>
        /// Value defaults to 0, so a call such as SetThreshIMin(false) disables the limit without
        /// naming a value. Every Enable/Value pair in this interface has the same default.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030001)]
        void SetThreshIMin([In] bool Enable, [In] float Value = 0);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030002)]
        void SetThreshIMax([In] bool Enable, [In] float Value = 0);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030003)]
        void SetThreshVMin([In] bool Enable, [In] float Value = 0);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030004)]
        void SetThreshVMax([In] bool Enable, [In] float Value = 0);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030005)]
        void SetThreshTMin([In] bool Enable, [In] float Value = 0);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030006)]
        void SetThreshTMax([In] bool Enable, [In] float Value = 0);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030007)]
        void SetStopIMin([In] bool Enable, [In] float Value = 0);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030008)]
        void SetStopIMax([In] bool Enable, [In] float Value = 0);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030009)]
        void SetStopDIMin([In] bool Enable, [In] float Value = 0);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6003000a)]
        void SetStopDIMax([In] bool Enable, [In] float Value = 0);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6003000b)]
        void SetStopADIMin([In] bool Enable, [In] float Value = 0);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6003000c)]
        void SetStopADIMax([In] bool Enable, [In] float Value = 0);
        /// <summary>
        /// The StopAtDelay setters take a single int with no Enable flag and no default, so each
        /// call must supply the value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6003000d)]
        void SetStopAtDelayIMin([In] int Value);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6003000e)]
        void SetStopAtDelayIMax([In] int Value);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6003000f)]
        void SetStopAtDelayDIMin([In] int Value);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030010)]
        void SetStopAtDelayDIMax([In] int Value);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030011)]
        void SetStopAtDelayADIMin([In] int Value);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030012)]
        void SetStopAtDelayADIMax([In] int Value);
        /// <summary>
        /// The Ae-prefixed members repeat the threshold and stop setters with a leading Channel
        /// argument. Channel is passed as a plain int, and nothing on the .NET side checks its
        /// range.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030013)]
        void AeSetThreshIMin([In] int Channel, [In] bool Enable, [In] float Value = 0);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030014)]
        void AeSetThreshIMax([In] int Channel, [In] bool Enable, [In] float Value = 0);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030015)]
        void AeSetThreshVMin([In] int Channel, [In] bool Enable, [In] float Value = 0);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030016)]
        void AeSetThreshVMax([In] int Channel, [In] bool Enable, [In] float Value = 0);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030017)]
        void AeSetThreshTMin([In] int Channel, [In] bool Enable, [In] float Value = 0);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030018)]
        void AeSetThreshTMax([In] int Channel, [In] bool Enable, [In] float Value = 0);
        /// <summary>
        /// The channel-less stop setters above name I, DI and ADI, while these per-channel ones
        /// name V, DV and ADV, so they are not one-to-one counterparts of each other.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030019)]
        void AeSetStopVMin([In] int Channel, [In] bool Enable, [In] float Value = 0);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6003001a)]
        void AeSetStopVMax([In] int Channel, [In] bool Enable, [In] float Value = 0);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6003001b)]
        void AeSetStopDVMin([In] int Channel, [In] bool Enable, [In] float Value = 0);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6003001c)]
        void AeSetStopDVMax([In] int Channel, [In] bool Enable, [In] float Value = 0);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6003001d)]
        void AeSetStopADVMin([In] int Channel, [In] bool Enable, [In] float Value = 0);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6003001e)]
        void AeSetStopADVMax([In] int Channel, [In] bool Enable, [In] float Value = 0);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6003001f)]
        void AeSetStopAtDelayVMin([In] int Channel, [In] int Value);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030020)]
        void AeSetStopAtDelayVMax([In] int Channel, [In] int Value);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030021)]
        void AeSetStopAtDelayDVMin([In] int Channel, [In] int Value);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030022)]
        void AeSetStopAtDelayDVMax([In] int Channel, [In] int Value);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030023)]
        void AeSetStopAtDelayADVMin([In] int Channel, [In] int Value);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030024)]
        void AeSetStopAtDelayADVMax([In] int Channel, [In] int Value);
        /// <summary>
        /// The three enum arguments are passed by value and marshal as their underlying integer
        /// type.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030025)]
        void RunControl([In] gcDTAQ_RUNCONTROL_LOCATION RunLocation, [In] gcDTAQ_RUNCONTROL_COMMAND Command, [In] gcDTAQ_RUNCONTROL_DATA Data);
    }

    [Guid("1F7E3FB3-742C-4459-A2B1-8C934D638353"), ComImport, TypeLibType((short) 4160)]
    public interface ITalvovioDtaqEfm : ITalvovioDtaq
    {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020000)]
        void Stop();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020001)]
        void Run([In] bool AutoRun = true);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020002)]
        void Cook([In, Out] ref int NumPoints, out Array Data);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020003)]
        void ManualPoint();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020004)]
        void Pause();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020005)]
        void Continue();
        /// <summary>
        /// All arguments after the TalvovioPstat pointer go in by value, in one call. Their order
        /// must match the COM signature exactly: swapping two same-typed arguments, such as
        /// Harmonic1 and Harmonic2, would still compile and marshal without error.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030000)]
        void Init([In, MarshalAs(UnmanagedType.Interface)] TalvovioPstat PSTAT, [In] float BaseFrequency, [In] int Harmonic1, [In] int Harmonic2, [In] float Amplitude, [In] int SampPerCycle, [In] int NumCycles);
    }

    /// <summary>
    /// Most members after Init are parameterless getters. Because PreserveSig is not set, each COM
    /// method's [out, retval] value becomes the C# return value, and the runtime checks the
    /// HRESULT.
    /// </summary>
    [Guid("C6162665-5603-424B-B876-0F820E6F2B81"), ComImport, TypeLibType((short) 4160)]
    public interface ITalvovioDtaqEis : ITalvovioDtaq
    {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020000)]
        void Stop();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020001)]
        void Run([In] bool AutoRun = true);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020002)]
        void Cook([In, Out] ref int NumPoints, out Array Data);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020003)]
        void ManualPoint();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020004)]
        void Pause();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020005)]
        void Continue();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030000)]
        void Init([In, MarshalAs(UnmanagedType.Interface)] TalvovioPstat PSTAT, [In] float Frequency, [In] float Amplitude, [In] float Precision, [In] int CyclesDelay);
        /// <summary>
        /// The cycle limits can be set one at a time here or as a pair through SetCycleLim further
        /// down. Each of these is its own COM method with its own slot.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030001)]
        void SetCycleMin([In] int CycleMin);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030002)]
        void SetCycleMax([In] int CycleMax);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030003)]
        void SetFilterOverride([In] bool FilterOverride);
        /// <summary>
        /// Each getter is a separate round trip to the COM object. Reading Vreal and then Vimag is
        /// two independent calls, and nothing on the .NET side ties the two results to the same
        /// measurement.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030004)]
        float Vreal();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030005)]
        float Vimag();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030006)]
        float Vsig();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030007)]
        float Vdc();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030008)]
        float Ireal();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030009)]
        float Iimag();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6003000a)]
        float Isig();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6003000b)]
        float Idc();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6003000c)]
        float Zreal();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6003000d)]
        float Zimag();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6003000e)]
        float Zsig();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6003000f)]
        float Zfreq();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030010)]
        void SetCycleLim([In] int Min, [In] int Max);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030011)]
        float Imod();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030012)]
        float Iphz();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030013)]
        float Vmod();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030014)]
        float Vphz();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030015)]
        float Zmod();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030016)]
        float Zphz();
        /// <summary>
        /// The return is a 16-bit COM SHORT, passed back as-is with no mapping to an enum.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030017)]
        short Result();
        /// <summary>
        /// These four getters return a COM VARIANT_BOOL that the marshaler converts to a .NET bool.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030018)]
        bool OverIac();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030019)]
        bool OverIdc();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6003001a)]
        bool OverVac();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6003001b)]
        bool OverVdc();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6003001c)]
        void EnableDriftCor([In] bool Enable);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6003001d)]
        bool DriftCor();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6003001e)]
        float ZrealDrift();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6003001f)]
        float ZimagDrift();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030020)]
        float ZmodDrift();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030021)]
        float ZphzDrift();
        /// <summary>
        /// IHr, IHi, VHr and VHi each return a System.Array marshaled from a SAFEARRAY, and
        /// HarmonicsCount is a separate call. Callers should size loops with GetLowerBound and
        /// GetUpperBound, because a marshaled SAFEARRAY need not start at index 0 or match the
        /// count from another call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030022)]
        Array IHr();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030023)]
        Array IHi();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030024)]
        Array VHr();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030025)]
        Array VHi();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030026)]
        int HarmonicsCount();
        /// <summary>
        /// Ithd and Vthd close the interface at DispId 0x60030028. A new member must go after them,
        /// because inserting it earlier shifts the vtable slots of every member that follows.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030027)]
        float Ithd();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030028)]
        float Vthd();
    }
}
