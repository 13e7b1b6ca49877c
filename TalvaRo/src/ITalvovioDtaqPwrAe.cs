/*
 * Declares a COM interface whose methods have no managed bodies: the runtime builds a stub for
 * each one and forwards the call to the unmanaged object behind a runtime-callable wrapper. It
 * extends ITalvovioDtaq and redeclares every member with new, because a ComImport interface's
 * vtable holds only the slots it declares itself, so the declaration order here is the slot order
 * and must match the unmanaged layout exactly. The members form a few groups: run control (Stop
 * through Continue, and RunControl last), Init, and long families of setters. Those setters take
 * an enable flag with a value, a plain integer, or a channel number first. Without PreserveSig, a
 * failing HRESULT from any of these calls is turned into an exception rather than returned.
 */
namespace TalvaRo
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// ComImport tells the runtime that the implementation lives in COM. Casting a COM object to
    /// this interface queries it for this Guid, so changing the Guid makes such casts throw
    /// InvalidCastException. The TypeLibType value combines the FDual and FDispatchable flags, so
    /// the object can be reached both through the vtable and through IDispatch.
    /// </summary>
    [ComImport, Guid("DB71D3D1-6DE6-432C-946D-8C46594618B3"), TypeLibType((short) 0x1040)]
    public interface ITalvovioDtaqPwrAe : ITalvovioDtaq
    {
        /// <summary>
        /// DispId matters only for late-bound calls through IDispatch, such as C# dynamic or
        /// scripting hosts; early-bound calls use the vtable slot instead. Stop through Continue
        /// use consecutive ids from 0x60020000, and Init onward use consecutive ids from
        /// 0x60050000. InternalCall with MethodCodeType.Runtime means no IL body exists and the
        /// runtime supplies the marshaling stub.
        /// </summary>
        [DispId(0x60020000), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        new void Stop();
        /// <summary>
        /// Optional with DefaultParameterValue lets C# callers write Run() and have the compiler
        /// pass true. Like every bool in this interface, AutoRun is marshaled by default as a
        /// VARIANT_BOOL, with -1 for true and 0 for false.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60020001)]
        new void Run([In, Optional, DefaultParameterValue(true)] bool AutoRun);
        /// <summary>
        /// NumPoints is marshaled both ways, so the callee can overwrite the caller's variable. For
        /// example, int n = 100; Cook(ref n, out var a) leaves n holding whatever the callee wrote,
        /// which need not be 100. Data arrives as a System.Array marshaled from a SAFEARRAY, so its
        /// element type and rank come from the unmanaged side and should be checked before casting
        /// or indexing.
        /// </summary>
        [DispId(0x60020002), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        new void Cook([In, Out] ref int NumPoints, out Array Data);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60020003)]
        new void ManualPoint();
        [DispId(0x60020004), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        new void Pause();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60020005)]
        new void Continue();
        /// <summary>
        /// MarshalAs Interface passes a raw interface pointer for the TalvovioPstat object instead
        /// of a VARIANT or IDispatch. A runtime-callable wrapper passes its underlying pointer,
        /// while a plain managed object would be exposed through a COM-callable wrapper. Passing
        /// null sends a null pointer.
        /// </summary>
        [DispId(0x60050000), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        new void Init([MarshalAs(UnmanagedType.Interface), In] TalvovioPstat PSTAT);
        /// <summary>
        /// Every SetStop setter shares this shape: a required Enable flag and an optional
        /// single-precision Value that defaults to 0f. For example, SetStopVMin(false) sends Enable
        /// = false, Value = 0. SetStopVMin(true) with no value also sends 0 as the limit while
        /// enabling it, so pass Value explicitly whenever Enable is true.
        /// </summary>
        [DispId(0x60050001), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        new void SetStopVMin([In] bool Enable, [In, Optional, DefaultParameterValue(0f)] float Value);
        [DispId(0x60050002), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        new void SetStopAVMin([In] bool Enable, [In, Optional, DefaultParameterValue(0f)] float Value);
        [DispId(0x60050003), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        new void SetStopDVMin([In] bool Enable, [In, Optional, DefaultParameterValue(0f)] float Value);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60050004)]
        new void SetStopADVMin([In] bool Enable, [In, Optional, DefaultParameterValue(0f)] float Value);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60050005)]
        new void SetStopVMax([In] bool Enable, [In, Optional, DefaultParameterValue(0f)] float Value);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60050006)]
        new void SetStopAVMax([In] bool Enable, [In, Optional, DefaultParameterValue(0f)] float Value);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60050007)]
        new void SetStopDVMax([In] bool Enable, [In, Optional, DefaultParameterValue(0f)] float Value);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60050008)]
        new void SetStopADVMax([In] bool Enable, [In, Optional, DefaultParameterValue(0f)] float Value);
        [DispId(0x60050009), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        new void SetStopIMin([In] bool Enable, [In, Optional, DefaultParameterValue(0f)] float Value);
        [DispId(0x6005000a), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        new void SetStopAIMin([In] bool Enable, [In, Optional, DefaultParameterValue(0f)] float Value);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x6005000b)]
        new void SetStopDIMin([In] bool Enable, [In, Optional, DefaultParameterValue(0f)] float Value);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x6005000c)]
        new void SetStopADIMin([In] bool Enable, [In, Optional, DefaultParameterValue(0f)] float Value);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x6005000d)]
        new void SetStopIMax([In] bool Enable, [In, Optional, DefaultParameterValue(0f)] float Value);
        [DispId(0x6005000e), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        new void SetStopAIMax([In] bool Enable, [In, Optional, DefaultParameterValue(0f)] float Value);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x6005000f)]
        new void SetStopDIMax([In] bool Enable, [In, Optional, DefaultParameterValue(0f)] float Value);
        [DispId(0x60050010), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        new void SetStopADIMax([In] bool Enable, [In, Optional, DefaultParameterValue(0f)] float Value);
        /// <summary>
        /// The A and P families that follow keep the same eight-setter layout, with DispIds rising
        /// by one for each declaration and no gaps from 0x60050001 onward.
        /// </summary>
        [DispId(0x60050011), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        new void SetStopAMin([In] bool Enable, [In, Optional, DefaultParameterValue(0f)] float Value);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60050012)]
        new void SetStopAAMin([In] bool Enable, [In, Optional, DefaultParameterValue(0f)] float Value);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60050013)]
        new void SetStopDAMin([In] bool Enable, [In, Optional, DefaultParameterValue(0f)] float Value);
        /// <summary>
        /// The order of attributes inside the brackets, whether Optional before In or after it, has
        /// no effect on marshaling or on default values.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60050014)]
        new void SetStopADAMin([In] bool Enable, [Optional, In, DefaultParameterValue(0f)] float Value);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60050015)]
        new void SetStopAMax([In] bool Enable, [In, Optional, DefaultParameterValue(0f)] float Value);
        [DispId(0x60050016), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        new void SetStopAAMax([In] bool Enable, [In, Optional, DefaultParameterValue(0f)] float Value);
        [DispId(0x60050017), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        new void SetStopDAMax([In] bool Enable, [In, Optional, DefaultParameterValue(0f)] float Value);
        [DispId(0x60050018), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        new void SetStopADAMax([In] bool Enable, [Optional, In, DefaultParameterValue(0f)] float Value);
        [DispId(0x60050019), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        new void SetStopPMin([In] bool Enable, [Optional, In, DefaultParameterValue(0f)] float Value);
        [DispId(0x6005001a), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        new void SetStopAPMin([In] bool Enable, [Optional, In, DefaultParameterValue(0f)] float Value);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x6005001b)]
        new void SetStopDPMin([In] bool Enable, [In, Optional, DefaultParameterValue(0f)] float Value);
        [DispId(0x6005001c), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        new void SetStopADPMin([In] bool Enable, [In, Optional, DefaultParameterValue(0f)] float Value);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x6005001d)]
        new void SetStopPMax([In] bool Enable, [Optional, In, DefaultParameterValue(0f)] float Value);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x6005001e)]
        new void SetStopAPMax([In] bool Enable, [Optional, In, DefaultParameterValue(0f)] float Value);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x6005001f)]
        new void SetStopDPMax([In] bool Enable, [In, Optional, DefaultParameterValue(0f)] float Value);
        [DispId(0x60050020), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        new void SetStopADPMax([In] bool Enable, [In, Optional, DefaultParameterValue(0f)] float Value);
        /// <summary>
        /// Unlike the V, I, A and P families, Q and E have only plain and A forms, with no D or AD
        /// setters. Their DispIds continue without gaps.
        /// </summary>
        [DispId(0x60050021), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        new void SetStopQMin([In] bool Enable, [In, Optional, DefaultParameterValue(0f)] float Value);
        [DispId(0x60050022), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        new void SetStopAQMin([In] bool Enable, [In, Optional, DefaultParameterValue(0f)] float Value);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60050023)]
        new void SetStopQMax([In] bool Enable, [In, Optional, DefaultParameterValue(0f)] float Value);
        [DispId(0x60050024), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        new void SetStopAQMax([In] bool Enable, [In, Optional, DefaultParameterValue(0f)] float Value);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60050025)]
        new void SetStopEMin([In] bool Enable, [In, Optional, DefaultParameterValue(0f)] float Value);
        [DispId(0x60050026), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        new void SetStopAEMin([In] bool Enable, [In, Optional, DefaultParameterValue(0f)] float Value);
        [DispId(0x60050027), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        new void SetStopEMax([In] bool Enable, [In, Optional, DefaultParameterValue(0f)] float Value);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60050028)]
        new void SetStopAEMax([In] bool Enable, [Optional, In, DefaultParameterValue(0f)] float Value);
        /// <summary>
        /// Temp has only Max setters, in plain, D and AD forms, and no A form. This setter closes
        /// the SetStop range at 0x6005002b, giving 43 SetStop setters in all.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60050029)]
        new void SetStopTempMax([In] bool Enable, [Optional, In, DefaultParameterValue(0f)] float Value);
        [DispId(0x6005002a), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        new void SetStopDTempMax([In] bool Enable, [Optional, In, DefaultParameterValue(0f)] float Value);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x6005002b)]
        new void SetStopADTempMax([In] bool Enable, [In, Optional, DefaultParameterValue(0f)] float Value);
        /// <summary>
        /// The SetStopAtDelay family has one setter for each of the 43 SetStop setters, in exactly
        /// the same order, running from 0x6005002c to 0x60050056. It takes only a required int,
        /// with no enable flag and no default, so every call must supply a value.
        /// </summary>
        [DispId(0x6005002c), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        new void SetStopAtDelayVMin([In] int Value);
        [DispId(0x6005002d), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        new void SetStopAtDelayAVMin([In] int Value);
        [DispId(0x6005002e), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        new void SetStopAtDelayDVMin([In] int Value);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x6005002f)]
        new void SetStopAtDelayADVMin([In] int Value);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60050030)]
        new void SetStopAtDelayVMax([In] int Value);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60050031)]
        new void SetStopAtDelayAVMax([In] int Value);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60050032)]
        new void SetStopAtDelayDVMax([In] int Value);
        [DispId(0x60050033), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        new void SetStopAtDelayADVMax([In] int Value);
        [DispId(0x60050034), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        new void SetStopAtDelayIMin([In] int Value);
        [DispId(0x60050035), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        new void SetStopAtDelayAIMin([In] int Value);
        [DispId(0x60050036), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        new void SetStopAtDelayDIMin([In] int Value);
        [DispId(0x60050037), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        new void SetStopAtDelayADIMin([In] int Value);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60050038)]
        new void SetStopAtDelayIMax([In] int Value);
        [DispId(0x60050039), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        new void SetStopAtDelayAIMax([In] int Value);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x6005003a)]
        new void SetStopAtDelayDIMax([In] int Value);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x6005003b)]
        new void SetStopAtDelayADIMax([In] int Value);
        /// <summary>
        /// Reordering any of these delay setters would leave early-bound callers invoking a
        /// neighbouring slot, and so setting a different condition's value without any error.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x6005003c)]
        new void SetStopAtDelayAMin([In] int Value);
        [DispId(0x6005003d), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        new void SetStopAtDelayAAMin([In] int Value);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x6005003e)]
        new void SetStopAtDelayDAMin([In] int Value);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x6005003f)]
        new void SetStopAtDelayADAMin([In] int Value);
        [DispId(0x60050040), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        new void SetStopAtDelayAMax([In] int Value);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60050041)]
        new void SetStopAtDelayAAMax([In] int Value);
        [DispId(0x60050042), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        new void SetStopAtDelayDAMax([In] int Value);
        [DispId(0x60050043), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        new void SetStopAtDelayADAMax([In] int Value);
        /// <summary>
        /// Each delay setter still lines up by position with its SetStop counterpart. For example,
        /// SetStopAtDelayPMin sits 43 ids above SetStopPMin: 0x60050019 + 0x2b = 0x60050044.
        /// </summary>
        [DispId(0x60050044), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        new void SetStopAtDelayPMin([In] int Value);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60050045)]
        new void SetStopAtDelayAPMin([In] int Value);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60050046)]
        new void SetStopAtDelayDPMin([In] int Value);
        [DispId(0x60050047), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        new void SetStopAtDelayADPMin([In] int Value);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60050048)]
        new void SetStopAtDelayPMax([In] int Value);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60050049)]
        new void SetStopAtDelayAPMax([In] int Value);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x6005004a)]
        new void SetStopAtDelayDPMax([In] int Value);
        [DispId(0x6005004b), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        new void SetStopAtDelayADPMax([In] int Value);
        [DispId(0x6005004c), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        new void SetStopAtDelayQMin([In] int Value);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x6005004d)]
        new void SetStopAtDelayAQMin([In] int Value);
        [DispId(0x6005004e), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        new void SetStopAtDelayQMax([In] int Value);
        [DispId(0x6005004f), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        new void SetStopAtDelayAQMax([In] int Value);
        /// <summary>
        /// The E and Temp delay setters mirror the same gaps as the SetStop families: no D or AD
        /// forms for E, and only Max forms for Temp.
        /// </summary>
        [DispId(0x60050050), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        new void SetStopAtDelayEMin([In] int Value);
        [DispId(0x60050051), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        new void SetStopAtDelayAEMin([In] int Value);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60050052)]
        new void SetStopAtDelayEMax([In] int Value);
        [DispId(0x60050053), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        new void SetStopAtDelayAEMax([In] int Value);
        [DispId(0x60050054), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        new void SetStopAtDelayTempMax([In] int Value);
        [DispId(0x60050055), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        new void SetStopAtDelayDTempMax([In] int Value);
        [DispId(0x60050056), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        new void SetStopAtDelayADTempMax([In] int Value);
        /// <summary>
        /// SetThresh setters use the same Enable and optional Value shape as SetStop, but have no
        /// A, D or AD prefixes. They cover V, I, T, A, P, E and Temp, each with Min and Max, and
        /// include no Q setters. Temp here has a Min as well, and T and Temp are separate setters
        /// with their own ids.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60050057)]
        new void SetThreshVMin([In] bool Enable, [Optional, In, DefaultParameterValue(0f)] float Value);
        [DispId(0x60050058), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        new void SetThreshVMax([In] bool Enable, [In, Optional, DefaultParameterValue(0f)] float Value);
        [DispId(0x60050059), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        new void SetThreshIMin([In] bool Enable, [In, Optional, DefaultParameterValue(0f)] float Value);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x6005005a)]
        new void SetThreshIMax([In] bool Enable, [In, Optional, DefaultParameterValue(0f)] float Value);
        [DispId(0x6005005b), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        new void SetThreshTMin([In] bool Enable, [Optional, In, DefaultParameterValue(0f)] float Value);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x6005005c)]
        new void SetThreshTMax([In] bool Enable, [Optional, In, DefaultParameterValue(0f)] float Value);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x6005005d)]
        new void SetThreshAMin([In] bool Enable, [In, Optional, DefaultParameterValue(0f)] float Value);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x6005005e)]
        new void SetThreshAMax([In] bool Enable, [In, Optional, DefaultParameterValue(0f)] float Value);
        [DispId(0x6005005f), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        new void SetThreshPMin([In] bool Enable, [Optional, In, DefaultParameterValue(0f)] float Value);
        [DispId(0x60050060), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        new void SetThreshPMax([In] bool Enable, [Optional, In, DefaultParameterValue(0f)] float Value);
        [DispId(0x60050061), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        new void SetThreshEMin([In] bool Enable, [Optional, In, DefaultParameterValue(0f)] float Value);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60050062)]
        new void SetThreshEMax([In] bool Enable, [In, Optional, DefaultParameterValue(0f)] float Value);
        /// <summary>
        /// As with SetStop, enabling a threshold without passing Value sends 0f as the threshold.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60050063)]
        new void SetThreshTempMin([In] bool Enable, [In, Optional, DefaultParameterValue(0f)] float Value);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60050064)]
        new void SetThreshTempMax([In] bool Enable, [Optional, In, DefaultParameterValue(0f)] float Value);
        /// <summary>
        /// The Ae setters put an int Channel in front of the usual parameters. The managed side has
        /// no body and does no range check, so any channel number reaches the unmanaged method
        /// unchanged, and a failure it reports surfaces as an exception. The threshold forms cover
        /// only I, V and T, each with Min and Max.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60050065)]
        new void AeSetThreshIMin([In] int Channel, [In] bool Enable, [Optional, In, DefaultParameterValue(0f)] float Value);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60050066)]
        new void AeSetThreshIMax([In] int Channel, [In] bool Enable, [In, Optional, DefaultParameterValue(0f)] float Value);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60050067)]
        new void AeSetThreshVMin([In] int Channel, [In] bool Enable, [Optional, In, DefaultParameterValue(0f)] float Value);
        [DispId(0x60050068), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        new void AeSetThreshVMax([In] int Channel, [In] bool Enable, [In, Optional, DefaultParameterValue(0f)] float Value);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60050069)]
        new void AeSetThreshTMin([In] int Channel, [In] bool Enable, [Optional, In, DefaultParameterValue(0f)] float Value);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x6005006a)]
        new void AeSetThreshTMax([In] int Channel, [In] bool Enable, [In, Optional, DefaultParameterValue(0f)] float Value);
        /// <summary>
        /// AeSetStop covers only the V, DV and ADV conditions. Min and Max alternate within each
        /// prefix here, unlike the SetStop order where all Min setters of a family come before the
        /// Max ones.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x6005006b)]
        new void AeSetStopVMin([In] int Channel, [In] bool Enable, [In, Optional, DefaultParameterValue(0f)] float Value);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x6005006c)]
        new void AeSetStopVMax([In] int Channel, [In] bool Enable, [Optional, In, DefaultParameterValue(0f)] float Value);
        [DispId(0x6005006d), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        new void AeSetStopDVMin([In] int Channel, [In] bool Enable, [Optional, In, DefaultParameterValue(0f)] float Value);
        [DispId(0x6005006e), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        new void AeSetStopDVMax([In] int Channel, [In] bool Enable, [Optional, In, DefaultParameterValue(0f)] float Value);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x6005006f)]
        new void AeSetStopADVMin([In] int Channel, [In] bool Enable, [In, Optional, DefaultParameterValue(0f)] float Value);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60050070)]
        new void AeSetStopADVMax([In] int Channel, [In] bool Enable, [Optional, In, DefaultParameterValue(0f)] float Value);
        /// <summary>
        /// AeSetStopAtDelay has one setter for each AeSetStop setter, in the same Min/Max
        /// alternation, and each takes a channel and a required int with no enable flag.
        /// </summary>
        [DispId(0x60050071), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        new void AeSetStopAtDelayVMin([In] int Channel, [In] int Value);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60050072)]
        new void AeSetStopAtDelayVMax([In] int Channel, [In] int Value);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60050073)]
        new void AeSetStopAtDelayDVMin([In] int Channel, [In] int Value);
        [DispId(0x60050074), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        new void AeSetStopAtDelayDVMax([In] int Channel, [In] int Value);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60050075)]
        new void AeSetStopAtDelayADVMin([In] int Channel, [In] int Value);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60050076)]
        new void AeSetStopAtDelayADVMax([In] int Channel, [In] int Value);
        /// <summary>
        /// The three arguments are enum-typed and are marshaled as their underlying integer values.
        /// This is the last vtable slot, so inserting a member anywhere above it shifts every later
        /// slot and breaks early-bound calls to them.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60050077)]
        new void RunControl([In] gcDTAQ_RUNCONTROL_LOCATION RunLocation, [In] gcDTAQ_RUNCONTROL_COMMAND Command, [In] gcDTAQ_RUNCONTROL_DATA Data);
    }
}
