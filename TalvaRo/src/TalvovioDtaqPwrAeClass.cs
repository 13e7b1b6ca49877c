/*
 * Declares a managed proxy for a COM coclass. Because the class is marked ComImport with a fixed
 * Guid, constructing it asks COM to create that coclass, and every method is an extern
 * InternalCall with no managed body, so the runtime forwards each call to the native object.
 * ClassInterfaceType.None means no class interface is generated, so COM-side access goes through
 * the implemented interfaces. The ComSourceInterfaces string is the null-separated,
 * double-null-terminated list of outgoing interfaces, here only _ITalvovioDtaqEvents, whose events
 * reach managed code through _ITalvovioDtaqEvents_Event. The members are run controls, an Init
 * that takes a TalvovioPstat, long families of stop, stop-delay and threshold setters, per-channel
 * setters that take a Channel argument, and RunControl.
 */
namespace TalvaRo
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(ClassInterfaceType.None)]
    [TypeLibTypeAttribute(TypeLibTypeFlags.FCanCreate)]
    [Guid("6B5207EC-21CD-442D-9375-B2A198FAC2D6")]
    [System.Runtime.InteropServices.ComSourceInterfaces("TalvaRo._ITalvovioDtaqEvents\0\0")]
    public partial class TalvovioDtaqPwrAeClass : ITalvovioDtaqPwrAe, TalvovioDtaqPwrAe, _ITalvovioDtaqEvents_Event
    {
        /// <summary>
        /// Stop and the five members after it use identifiers 0x60030000 to 0x60030005, a block
        /// separate from the 0x6005xxxx setters that follow. Each member is extern with
        /// InternalCall, so there is no managed body to step into. A failing HRESULT from the
        /// native call is raised as a managed exception by the interop layer instead of being
        /// returned.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60030000)]
        public virtual extern void Stop();
        /// <summary>
        /// AutoRun defaults to true, so Run() with no argument sends true. C# compiles optional
        /// defaults into each call site, so changing this default only affects callers after they
        /// are rebuilt.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60030001)]
        public virtual extern void Run([In] bool AutoRun = true);
        /// <summary>
        /// NumPoints is marked [In][Out] and passed by ref: the caller's value goes to the native
        /// side, and whatever the callee writes back replaces the caller's variable. Data is out
        /// only and is produced by the callee as a System.Array. Its element type and rank come
        /// from the COM side, so callers have to inspect or cast it rather than assume a shape.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60030002)]
        public virtual extern void Cook([In][Out] ref int NumPoints, out System.Array Data);
        /// <summary>
        /// ManualPoint, Pause and Continue take no arguments, so at the COM boundary they differ
        /// only by their identifiers, 0x60030003 to 0x60030005, which follow Cook's directly.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60030003)]
        public virtual extern void ManualPoint();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60030004)]
        public virtual extern void Pause();
        /// <summary>
        /// Continue closes the 0x6003 block. The next member, Init, starts a new block at
        /// 0x60050000, so identifiers do not form one contiguous range across the class.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60030005)]
        public virtual extern void Continue();
        /// <summary>
        /// Init is the only member that takes another COM object.
        /// MarshalAs(UnmanagedType.Interface) passes the TalvovioPstat reference as a pointer to
        /// that interface itself, not as a generic IUnknown or IDispatch.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60050000)]
        public virtual extern void Init([In][MarshalAs(UnmanagedType.Interface)] TalvovioPstat PSTAT);
        /// <summary>
        /// Each SetStop member takes an Enable flag and a float Value that defaults to 0f, so
        /// SetStopVMin(false) sends Enable=false with Value 0f. The 43 members from here through
        /// SetStopADTempMax use consecutive identifiers 0x60050001 to 0x6005002b.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60050001)]
        public virtual extern void SetStopVMin([In] bool Enable, [In] float Value = 0f);
        /// <summary>
        /// Within a quantity, the four Min variants come in the order plain, A, D, AD, and the four
        /// Max variants follow in the same order. This pattern repeats for the V, I, A and P
        /// groups, so a member's identifier follows from its place in the pattern.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60050002)]
        public virtual extern void SetStopAVMin([In] bool Enable, [In] float Value = 0f);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60050003)]
        public virtual extern void SetStopDVMin([In] bool Enable, [In] float Value = 0f);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60050004)]
        public virtual extern void SetStopADVMin([In] bool Enable, [In] float Value = 0f);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60050005)]
        public virtual extern void SetStopVMax([In] bool Enable, [In] float Value = 0f);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60050006)]
        public virtual extern void SetStopAVMax([In] bool Enable, [In] float Value = 0f);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60050007)]
        public virtual extern void SetStopDVMax([In] bool Enable, [In] float Value = 0f);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60050008)]
        public virtual extern void SetStopADVMax([In] bool Enable, [In] float Value = 0f);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60050009)]
        public virtual extern void SetStopIMin([In] bool Enable, [In] float Value = 0f);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x6005000a)]
        public virtual extern void SetStopAIMin([In] bool Enable, [In] float Value = 0f);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x6005000b)]
        public virtual extern void SetStopDIMin([In] bool Enable, [In] float Value = 0f);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x6005000c)]
        public virtual extern void SetStopADIMin([In] bool Enable, [In] float Value = 0f);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x6005000d)]
        public virtual extern void SetStopIMax([In] bool Enable, [In] float Value = 0f);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x6005000e)]
        public virtual extern void SetStopAIMax([In] bool Enable, [In] float Value = 0f);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x6005000f)]
        public virtual extern void SetStopDIMax([In] bool Enable, [In] float Value = 0f);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60050010)]
        public virtual extern void SetStopADIMax([In] bool Enable, [In] float Value = 0f);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60050011)]
        public virtual extern void SetStopAMin([In] bool Enable, [In] float Value = 0f);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60050012)]
        public virtual extern void SetStopAAMin([In] bool Enable, [In] float Value = 0f);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60050013)]
        public virtual extern void SetStopDAMin([In] bool Enable, [In] float Value = 0f);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60050014)]
        public virtual extern void SetStopADAMin([In] bool Enable, [In] float Value = 0f);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60050015)]
        public virtual extern void SetStopAMax([In] bool Enable, [In] float Value = 0f);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60050016)]
        public virtual extern void SetStopAAMax([In] bool Enable, [In] float Value = 0f);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60050017)]
        public virtual extern void SetStopDAMax([In] bool Enable, [In] float Value = 0f);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60050018)]
        public virtual extern void SetStopADAMax([In] bool Enable, [In] float Value = 0f);
        /// <summary>
        /// The P group starts at 0x60050019 and is the last group with all eight variants. The
        /// groups after it are shorter.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60050019)]
        public virtual extern void SetStopPMin([In] bool Enable, [In] float Value = 0f);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x6005001a)]
        public virtual extern void SetStopAPMin([In] bool Enable, [In] float Value = 0f);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x6005001b)]
        public virtual extern void SetStopDPMin([In] bool Enable, [In] float Value = 0f);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x6005001c)]
        public virtual extern void SetStopADPMin([In] bool Enable, [In] float Value = 0f);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x6005001d)]
        public virtual extern void SetStopPMax([In] bool Enable, [In] float Value = 0f);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x6005001e)]
        public virtual extern void SetStopAPMax([In] bool Enable, [In] float Value = 0f);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x6005001f)]
        public virtual extern void SetStopDPMax([In] bool Enable, [In] float Value = 0f);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60050020)]
        public virtual extern void SetStopADPMax([In] bool Enable, [In] float Value = 0f);
        /// <summary>
        /// The Q and E groups have only plain and A forms (QMin, AQMin, QMax, AQMax), four members
        /// instead of eight. Their starts therefore advance by four: Q at 0x60050021 and E at
        /// 0x60050025.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60050021)]
        public virtual extern void SetStopQMin([In] bool Enable, [In] float Value = 0f);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60050022)]
        public virtual extern void SetStopAQMin([In] bool Enable, [In] float Value = 0f);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60050023)]
        public virtual extern void SetStopQMax([In] bool Enable, [In] float Value = 0f);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60050024)]
        public virtual extern void SetStopAQMax([In] bool Enable, [In] float Value = 0f);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60050025)]
        public virtual extern void SetStopEMin([In] bool Enable, [In] float Value = 0f);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60050026)]
        public virtual extern void SetStopAEMin([In] bool Enable, [In] float Value = 0f);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60050027)]
        public virtual extern void SetStopEMax([In] bool Enable, [In] float Value = 0f);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60050028)]
        public virtual extern void SetStopAEMax([In] bool Enable, [In] float Value = 0f);
        /// <summary>
        /// Temperature has stop setters only on the Max side, in plain, D and AD forms, with no Min
        /// or A variant. The threshold family further down does include SetThreshTempMin.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60050029)]
        public virtual extern void SetStopTempMax([In] bool Enable, [In] float Value = 0f);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x6005002a)]
        public virtual extern void SetStopDTempMax([In] bool Enable, [In] float Value = 0f);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x6005002b)]
        public virtual extern void SetStopADTempMax([In] bool Enable, [In] float Value = 0f);
        /// <summary>
        /// SetStopAtDelay members take a single int with no default and no Enable flag, so every
        /// call must pass a value. They mirror the 43 SetStop members in the same order, so each
        /// identifier is its SetStop counterpart's plus 0x2b. For example, SetStopVMin at
        /// 0x60050001 + 0x2b gives 0x6005002c here.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x6005002c)]
        public virtual extern void SetStopAtDelayVMin([In] int Value);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x6005002d)]
        public virtual extern void SetStopAtDelayAVMin([In] int Value);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x6005002e)]
        public virtual extern void SetStopAtDelayDVMin([In] int Value);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x6005002f)]
        public virtual extern void SetStopAtDelayADVMin([In] int Value);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60050030)]
        public virtual extern void SetStopAtDelayVMax([In] int Value);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60050031)]
        public virtual extern void SetStopAtDelayAVMax([In] int Value);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60050032)]
        public virtual extern void SetStopAtDelayDVMax([In] int Value);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60050033)]
        public virtual extern void SetStopAtDelayADVMax([In] int Value);
        /// <summary>
        /// SetStopAtDelayIMin at 0x60050034 pairs with SetStopIMin at 0x60050009, since 0x09 + 0x2b
        /// = 0x34.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60050034)]
        public virtual extern void SetStopAtDelayIMin([In] int Value);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60050035)]
        public virtual extern void SetStopAtDelayAIMin([In] int Value);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60050036)]
        public virtual extern void SetStopAtDelayDIMin([In] int Value);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60050037)]
        public virtual extern void SetStopAtDelayADIMin([In] int Value);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60050038)]
        public virtual extern void SetStopAtDelayIMax([In] int Value);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60050039)]
        public virtual extern void SetStopAtDelayAIMax([In] int Value);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x6005003a)]
        public virtual extern void SetStopAtDelayDIMax([In] int Value);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x6005003b)]
        public virtual extern void SetStopAtDelayADIMax([In] int Value);
        /// <summary>
        /// SetStopAtDelayAMin at 0x6005003c pairs with SetStopAMin at 0x60050011, since 0x11 + 0x2b
        /// = 0x3c. Keep this offset intact if members are reordered.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x6005003c)]
        public virtual extern void SetStopAtDelayAMin([In] int Value);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x6005003d)]
        public virtual extern void SetStopAtDelayAAMin([In] int Value);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x6005003e)]
        public virtual extern void SetStopAtDelayDAMin([In] int Value);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x6005003f)]
        public virtual extern void SetStopAtDelayADAMin([In] int Value);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60050040)]
        public virtual extern void SetStopAtDelayAMax([In] int Value);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60050041)]
        public virtual extern void SetStopAtDelayAAMax([In] int Value);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60050042)]
        public virtual extern void SetStopAtDelayDAMax([In] int Value);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60050043)]
        public virtual extern void SetStopAtDelayADAMax([In] int Value);
        /// <summary>
        /// SetStopAtDelayPMin at 0x60050044 pairs with SetStopPMin at 0x60050019, since 0x19 + 0x2b
        /// = 0x44.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60050044)]
        public virtual extern void SetStopAtDelayPMin([In] int Value);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60050045)]
        public virtual extern void SetStopAtDelayAPMin([In] int Value);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60050046)]
        public virtual extern void SetStopAtDelayDPMin([In] int Value);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60050047)]
        public virtual extern void SetStopAtDelayADPMin([In] int Value);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60050048)]
        public virtual extern void SetStopAtDelayPMax([In] int Value);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60050049)]
        public virtual extern void SetStopAtDelayAPMax([In] int Value);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x6005004a)]
        public virtual extern void SetStopAtDelayDPMax([In] int Value);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x6005004b)]
        public virtual extern void SetStopAtDelayADPMax([In] int Value);
        /// <summary>
        /// The delay setters for Q and E keep the shorter four-member layout of their SetStop
        /// counterparts. SetStopAtDelayQMin at 0x6005004c matches SetStopQMin at 0x60050021 plus
        /// 0x2b.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x6005004c)]
        public virtual extern void SetStopAtDelayQMin([In] int Value);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x6005004d)]
        public virtual extern void SetStopAtDelayAQMin([In] int Value);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x6005004e)]
        public virtual extern void SetStopAtDelayQMax([In] int Value);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x6005004f)]
        public virtual extern void SetStopAtDelayAQMax([In] int Value);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60050050)]
        public virtual extern void SetStopAtDelayEMin([In] int Value);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60050051)]
        public virtual extern void SetStopAtDelayAEMin([In] int Value);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60050052)]
        public virtual extern void SetStopAtDelayEMax([In] int Value);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60050053)]
        public virtual extern void SetStopAtDelayAEMax([In] int Value);
        /// <summary>
        /// The last three delay setters cover only the temperature Max forms, like the stop setters
        /// they pair with. SetStopAtDelayTempMax at 0x60050054 equals SetStopTempMax's 0x60050029
        /// plus 0x2b.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60050054)]
        public virtual extern void SetStopAtDelayTempMax([In] int Value);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60050055)]
        public virtual extern void SetStopAtDelayDTempMax([In] int Value);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60050056)]
        public virtual extern void SetStopAtDelayADTempMax([In] int Value);
        /// <summary>
        /// The 14 SetThresh members, 0x60050057 to 0x60050064, share the Enable-plus-Value shape,
        /// with Value defaulting to 0f. They have no delay counterparts and no A or D variants:
        /// each of V, I, T, A, P, E and Temp has one Min and one Max.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60050057)]
        public virtual extern void SetThreshVMin([In] bool Enable, [In] float Value = 0f);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60050058)]
        public virtual extern void SetThreshVMax([In] bool Enable, [In] float Value = 0f);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60050059)]
        public virtual extern void SetThreshIMin([In] bool Enable, [In] float Value = 0f);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x6005005a)]
        public virtual extern void SetThreshIMax([In] bool Enable, [In] float Value = 0f);
        /// <summary>
        /// T and Temp are distinct thresholds with their own identifiers, 0x6005005b/0x6005005c and
        /// 0x60050063/0x60050064, so the two must not be swapped.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x6005005b)]
        public virtual extern void SetThreshTMin([In] bool Enable, [In] float Value = 0f);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x6005005c)]
        public virtual extern void SetThreshTMax([In] bool Enable, [In] float Value = 0f);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x6005005d)]
        public virtual extern void SetThreshAMin([In] bool Enable, [In] float Value = 0f);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x6005005e)]
        public virtual extern void SetThreshAMax([In] bool Enable, [In] float Value = 0f);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x6005005f)]
        public virtual extern void SetThreshPMin([In] bool Enable, [In] float Value = 0f);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60050060)]
        public virtual extern void SetThreshPMax([In] bool Enable, [In] float Value = 0f);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60050061)]
        public virtual extern void SetThreshEMin([In] bool Enable, [In] float Value = 0f);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60050062)]
        public virtual extern void SetThreshEMax([In] bool Enable, [In] float Value = 0f);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60050063)]
        public virtual extern void SetThreshTempMin([In] bool Enable, [In] float Value = 0f);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60050064)]
        public virtual extern void SetThreshTempMax([In] bool Enable, [In] float Value = 0f);
        /// <summary>
        /// Ae members add a leading int Channel before the usual arguments, so one call targets a
        /// single channel. The six AeSetThresh members come in the order I, V, T, unlike the V, I,
        /// T order of SetThresh above, so match them by name rather than by position.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60050065)]
        public virtual extern void AeSetThreshIMin([In] int Channel, [In] bool Enable, [In] float Value = 0f);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60050066)]
        public virtual extern void AeSetThreshIMax([In] int Channel, [In] bool Enable, [In] float Value = 0f);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60050067)]
        public virtual extern void AeSetThreshVMin([In] int Channel, [In] bool Enable, [In] float Value = 0f);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60050068)]
        public virtual extern void AeSetThreshVMax([In] int Channel, [In] bool Enable, [In] float Value = 0f);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60050069)]
        public virtual extern void AeSetThreshTMin([In] int Channel, [In] bool Enable, [In] float Value = 0f);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x6005006a)]
        public virtual extern void AeSetThreshTMax([In] int Channel, [In] bool Enable, [In] float Value = 0f);
        /// <summary>
        /// Per-channel stop setters exist only for the V quantity, in plain, D and AD forms. Min
        /// and Max are interleaved here (VMin, VMax, DVMin, …), unlike the class-wide SetStop
        /// order.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x6005006b)]
        public virtual extern void AeSetStopVMin([In] int Channel, [In] bool Enable, [In] float Value = 0f);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x6005006c)]
        public virtual extern void AeSetStopVMax([In] int Channel, [In] bool Enable, [In] float Value = 0f);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x6005006d)]
        public virtual extern void AeSetStopDVMin([In] int Channel, [In] bool Enable, [In] float Value = 0f);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x6005006e)]
        public virtual extern void AeSetStopDVMax([In] int Channel, [In] bool Enable, [In] float Value = 0f);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x6005006f)]
        public virtual extern void AeSetStopADVMin([In] int Channel, [In] bool Enable, [In] float Value = 0f);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60050070)]
        public virtual extern void AeSetStopADVMax([In] int Channel, [In] bool Enable, [In] float Value = 0f);
        /// <summary>
        /// The six AeSetStopAtDelay members follow the AeSetStop order exactly, so each identifier
        /// is its counterpart's plus 6; for example, 0x6005006b + 6 = 0x60050071. Channel comes
        /// before the int Value, and Value has no default.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60050071)]
        public virtual extern void AeSetStopAtDelayVMin([In] int Channel, [In] int Value);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60050072)]
        public virtual extern void AeSetStopAtDelayVMax([In] int Channel, [In] int Value);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60050073)]
        public virtual extern void AeSetStopAtDelayDVMin([In] int Channel, [In] int Value);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60050074)]
        public virtual extern void AeSetStopAtDelayDVMax([In] int Channel, [In] int Value);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60050075)]
        public virtual extern void AeSetStopAtDelayADVMin([In] int Channel, [In] int Value);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60050076)]
        public virtual extern void AeSetStopAtDelayADVMax([In] int Channel, [In] int Value);
        /// <summary>
        /// RunControl takes three gcDTAQ_RUNCONTROL arguments, all passed in only. Its identifier
        /// 0x60050077 sits after the 18 per-channel members, which is why it differs from the
        /// identifier TalvovioDtaqPwrClass uses for the same method.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60050077)]
        public virtual extern void RunControl([In] gcDTAQ_RUNCONTROL_LOCATION RunLocation, [In] gcDTAQ_RUNCONTROL_COMMAND Command, [In] gcDTAQ_RUNCONTROL_DATA Data);
    }
}
