/*
 * Declares a second COM coclass proxy under its own Guid, raising events through the same
 * _ITalvovioDtaqEvents source interface. It has the same run-control, Init, stop, stop-delay,
 * threshold and RunControl members as TalvovioDtaqPwrAeClass, but no per-channel Ae methods. Every
 * member is an extern InternalCall stub, so constructing the class creates the native coclass and
 * each call is forwarded to it. The DispId values are written in decimal and do not match the
 * other class: Stop here is 1610743808 (0x60020000) against 0x60030000 there, and Init is
 * 1610809344 (0x60030000) against 0x60050000. Code that calls by dispatch identifier therefore
 * cannot reuse identifiers across the two classes.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace TalvaRo;

[ComImport]
[ClassInterface(ClassInterfaceType.None)]
[Guid("27F74F2B-ECCA-4BC9-89C3-68852B83CEC6")]
[ComSourceInterfaces("TalvaRo._ITalvovioDtaqEvents\0\0")]
[TypeLibType(TypeLibTypeFlags.FCanCreate)]
public partial class TalvovioDtaqPwrClass : ITalvovioDtaqPwr, TalvovioDtaqPwr, _ITalvovioDtaqEvents_Event
{
    /// <summary>
    /// Stop through Continue occupy 1610743808 to 1610743813 (0x60020000 to 0x60020005). As with
    /// every member here, a failing HRESULT from the native call is raised as a managed exception
    /// rather than returned.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1610743808)]
    public virtual extern void Stop();

    /// <summary>
    /// Callers that omit AutoRun pass true. Because C# bakes optional defaults into the call site,
    /// editing this default only reaches callers after they are recompiled.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1610743809)]
    public virtual extern void Run([In] bool AutoRun = true);

    /// <summary>
    /// NumPoints travels both ways: its incoming value reaches the native object, and the value
    /// written back overwrites the caller's variable. Data is produced only by the callee. Array
    /// here is System.Array via the using directive, the same type the other class spells out in
    /// full.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1610743810)]
    public virtual extern void Cook([In][Out] ref int NumPoints, out Array Data);

    /// <summary>
    /// ManualPoint, Pause and Continue take no arguments, and their identifiers, 1610743811 to
    /// 1610743813, follow Cook's directly.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1610743811)]
    public virtual extern void ManualPoint();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1610743812)]
    public virtual extern void Pause();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1610743813)]
    public virtual extern void Continue();

    /// <summary>
    /// Init's identifier 1610809344 is 0x60030000, the start of the second block. The TalvovioPstat
    /// argument is marshaled as a pointer to that COM interface itself.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1610809344)]
    public virtual extern void Init([In][MarshalAs(UnmanagedType.Interface)] TalvovioPstat PSTAT);

    /// <summary>
    /// The 43 SetStop members run from 1610809345 to 1610809387. Value defaults to 0f, so a call
    /// such as SetStopVMax(false) sends 0f along with the disabled flag.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1610809345)]
    public virtual extern void SetStopVMin([In] bool Enable, [In] float Value = 0f);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1610809346)]
    public virtual extern void SetStopAVMin([In] bool Enable, [In] float Value = 0f);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1610809347)]
    public virtual extern void SetStopDVMin([In] bool Enable, [In] float Value = 0f);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1610809348)]
    public virtual extern void SetStopADVMin([In] bool Enable, [In] float Value = 0f);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1610809349)]
    public virtual extern void SetStopVMax([In] bool Enable, [In] float Value = 0f);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1610809350)]
    public virtual extern void SetStopAVMax([In] bool Enable, [In] float Value = 0f);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1610809351)]
    public virtual extern void SetStopDVMax([In] bool Enable, [In] float Value = 0f);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1610809352)]
    public virtual extern void SetStopADVMax([In] bool Enable, [In] float Value = 0f);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1610809353)]
    public virtual extern void SetStopIMin([In] bool Enable, [In] float Value = 0f);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1610809354)]
    public virtual extern void SetStopAIMin([In] bool Enable, [In] float Value = 0f);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1610809355)]
    public virtual extern void SetStopDIMin([In] bool Enable, [In] float Value = 0f);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1610809356)]
    public virtual extern void SetStopADIMin([In] bool Enable, [In] float Value = 0f);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1610809357)]
    public virtual extern void SetStopIMax([In] bool Enable, [In] float Value = 0f);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1610809358)]
    public virtual extern void SetStopAIMax([In] bool Enable, [In] float Value = 0f);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1610809359)]
    public virtual extern void SetStopDIMax([In] bool Enable, [In] float Value = 0f);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1610809360)]
    public virtual extern void SetStopADIMax([In] bool Enable, [In] float Value = 0f);

    /// <summary>
    /// The A group begins at 1610809361 and uses the same plain, A, D, AD order for Min and then
    /// Max.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1610809361)]
    public virtual extern void SetStopAMin([In] bool Enable, [In] float Value = 0f);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1610809362)]
    public virtual extern void SetStopAAMin([In] bool Enable, [In] float Value = 0f);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1610809363)]
    public virtual extern void SetStopDAMin([In] bool Enable, [In] float Value = 0f);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1610809364)]
    public virtual extern void SetStopADAMin([In] bool Enable, [In] float Value = 0f);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1610809365)]
    public virtual extern void SetStopAMax([In] bool Enable, [In] float Value = 0f);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1610809366)]
    public virtual extern void SetStopAAMax([In] bool Enable, [In] float Value = 0f);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1610809367)]
    public virtual extern void SetStopDAMax([In] bool Enable, [In] float Value = 0f);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1610809368)]
    public virtual extern void SetStopADAMax([In] bool Enable, [In] float Value = 0f);

    /// <summary>
    /// The P group begins at 1610809369 and is the last group with all eight variants.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1610809369)]
    public virtual extern void SetStopPMin([In] bool Enable, [In] float Value = 0f);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1610809370)]
    public virtual extern void SetStopAPMin([In] bool Enable, [In] float Value = 0f);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1610809371)]
    public virtual extern void SetStopDPMin([In] bool Enable, [In] float Value = 0f);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1610809372)]
    public virtual extern void SetStopADPMin([In] bool Enable, [In] float Value = 0f);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1610809373)]
    public virtual extern void SetStopPMax([In] bool Enable, [In] float Value = 0f);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1610809374)]
    public virtual extern void SetStopAPMax([In] bool Enable, [In] float Value = 0f);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1610809375)]
    public virtual extern void SetStopDPMax([In] bool Enable, [In] float Value = 0f);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1610809376)]
    public virtual extern void SetStopADPMax([In] bool Enable, [In] float Value = 0f);

    /// <summary>
    /// Q and E have only plain and A forms, so each group spans four identifiers: Q starts at
    /// 1610809377 and E at 1610809381.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1610809377)]
    public virtual extern void SetStopQMin([In] bool Enable, [In] float Value = 0f);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1610809378)]
    public virtual extern void SetStopAQMin([In] bool Enable, [In] float Value = 0f);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1610809379)]
    public virtual extern void SetStopQMax([In] bool Enable, [In] float Value = 0f);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1610809380)]
    public virtual extern void SetStopAQMax([In] bool Enable, [In] float Value = 0f);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1610809381)]
    public virtual extern void SetStopEMin([In] bool Enable, [In] float Value = 0f);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1610809382)]
    public virtual extern void SetStopAEMin([In] bool Enable, [In] float Value = 0f);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1610809383)]
    public virtual extern void SetStopEMax([In] bool Enable, [In] float Value = 0f);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1610809384)]
    public virtual extern void SetStopAEMax([In] bool Enable, [In] float Value = 0f);

    /// <summary>
    /// The three temperature stops cover only the Max side, in plain, D and AD forms, and close the
    /// SetStop block at 1610809387.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1610809385)]
    public virtual extern void SetStopTempMax([In] bool Enable, [In] float Value = 0f);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1610809386)]
    public virtual extern void SetStopDTempMax([In] bool Enable, [In] float Value = 0f);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1610809387)]
    public virtual extern void SetStopADTempMax([In] bool Enable, [In] float Value = 0f);

    /// <summary>
    /// Delay setters take one int Value with no default and no Enable flag, and repeat the SetStop
    /// order exactly. Each identifier is therefore the matching SetStop identifier plus 43; for
    /// VMin, 1610809345 + 43 = 1610809388.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1610809388)]
    public virtual extern void SetStopAtDelayVMin([In] int Value);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1610809389)]
    public virtual extern void SetStopAtDelayAVMin([In] int Value);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1610809390)]
    public virtual extern void SetStopAtDelayDVMin([In] int Value);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1610809391)]
    public virtual extern void SetStopAtDelayADVMin([In] int Value);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1610809392)]
    public virtual extern void SetStopAtDelayVMax([In] int Value);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1610809393)]
    public virtual extern void SetStopAtDelayAVMax([In] int Value);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1610809394)]
    public virtual extern void SetStopAtDelayDVMax([In] int Value);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1610809395)]
    public virtual extern void SetStopAtDelayADVMax([In] int Value);

    /// <summary>
    /// SetStopAtDelayIMin at 1610809396 is SetStopIMin's 1610809353 plus 43.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1610809396)]
    public virtual extern void SetStopAtDelayIMin([In] int Value);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1610809397)]
    public virtual extern void SetStopAtDelayAIMin([In] int Value);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1610809398)]
    public virtual extern void SetStopAtDelayDIMin([In] int Value);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1610809399)]
    public virtual extern void SetStopAtDelayADIMin([In] int Value);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1610809400)]
    public virtual extern void SetStopAtDelayIMax([In] int Value);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1610809401)]
    public virtual extern void SetStopAtDelayAIMax([In] int Value);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1610809402)]
    public virtual extern void SetStopAtDelayDIMax([In] int Value);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1610809403)]
    public virtual extern void SetStopAtDelayADIMax([In] int Value);

    /// <summary>
    /// SetStopAtDelayAMin at 1610809404 is SetStopAMin's 1610809361 plus 43.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1610809404)]
    public virtual extern void SetStopAtDelayAMin([In] int Value);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1610809405)]
    public virtual extern void SetStopAtDelayAAMin([In] int Value);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1610809406)]
    public virtual extern void SetStopAtDelayDAMin([In] int Value);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1610809407)]
    public virtual extern void SetStopAtDelayADAMin([In] int Value);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1610809408)]
    public virtual extern void SetStopAtDelayAMax([In] int Value);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1610809409)]
    public virtual extern void SetStopAtDelayAAMax([In] int Value);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1610809410)]
    public virtual extern void SetStopAtDelayDAMax([In] int Value);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1610809411)]
    public virtual extern void SetStopAtDelayADAMax([In] int Value);

    /// <summary>
    /// SetStopAtDelayPMin at 1610809412 is SetStopPMin's 1610809369 plus 43.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1610809412)]
    public virtual extern void SetStopAtDelayPMin([In] int Value);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1610809413)]
    public virtual extern void SetStopAtDelayAPMin([In] int Value);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1610809414)]
    public virtual extern void SetStopAtDelayDPMin([In] int Value);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1610809415)]
    public virtual extern void SetStopAtDelayADPMin([In] int Value);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1610809416)]
    public virtual extern void SetStopAtDelayPMax([In] int Value);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1610809417)]
    public virtual extern void SetStopAtDelayAPMax([In] int Value);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1610809418)]
    public virtual extern void SetStopAtDelayDPMax([In] int Value);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1610809419)]
    public virtual extern void SetStopAtDelayADPMax([In] int Value);

    /// <summary>
    /// SetStopAtDelayQMin at 1610809420 is SetStopQMin's 1610809377 plus 43. Q and E keep their
    /// four-member layout in the delay family too.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1610809420)]
    public virtual extern void SetStopAtDelayQMin([In] int Value);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1610809421)]
    public virtual extern void SetStopAtDelayAQMin([In] int Value);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1610809422)]
    public virtual extern void SetStopAtDelayQMax([In] int Value);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1610809423)]
    public virtual extern void SetStopAtDelayAQMax([In] int Value);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1610809424)]
    public virtual extern void SetStopAtDelayEMin([In] int Value);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1610809425)]
    public virtual extern void SetStopAtDelayAEMin([In] int Value);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1610809426)]
    public virtual extern void SetStopAtDelayEMax([In] int Value);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1610809427)]
    public virtual extern void SetStopAtDelayAEMax([In] int Value);

    /// <summary>
    /// SetStopAtDelayTempMax at 1610809428 is SetStopTempMax's 1610809385 plus 43. Like the stops,
    /// the temperature delays cover only the Max forms.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1610809428)]
    public virtual extern void SetStopAtDelayTempMax([In] int Value);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1610809429)]
    public virtual extern void SetStopAtDelayDTempMax([In] int Value);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1610809430)]
    public virtual extern void SetStopAtDelayADTempMax([In] int Value);

    /// <summary>
    /// The 14 threshold setters, 1610809431 to 1610809444, give each of V, I, T, A, P, E and Temp
    /// one Min and one Max. Each takes an Enable flag and a Value defaulting to 0f.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1610809431)]
    public virtual extern void SetThreshVMin([In] bool Enable, [In] float Value = 0f);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1610809432)]
    public virtual extern void SetThreshVMax([In] bool Enable, [In] float Value = 0f);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1610809433)]
    public virtual extern void SetThreshIMin([In] bool Enable, [In] float Value = 0f);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1610809434)]
    public virtual extern void SetThreshIMax([In] bool Enable, [In] float Value = 0f);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1610809435)]
    public virtual extern void SetThreshTMin([In] bool Enable, [In] float Value = 0f);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1610809436)]
    public virtual extern void SetThreshTMax([In] bool Enable, [In] float Value = 0f);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1610809437)]
    public virtual extern void SetThreshAMin([In] bool Enable, [In] float Value = 0f);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1610809438)]
    public virtual extern void SetThreshAMax([In] bool Enable, [In] float Value = 0f);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1610809439)]
    public virtual extern void SetThreshPMin([In] bool Enable, [In] float Value = 0f);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1610809440)]
    public virtual extern void SetThreshPMax([In] bool Enable, [In] float Value = 0f);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1610809441)]
    public virtual extern void SetThreshEMin([In] bool Enable, [In] float Value = 0f);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1610809442)]
    public virtual extern void SetThreshEMax([In] bool Enable, [In] float Value = 0f);

    /// <summary>
    /// SetThreshTempMin has no stop-side counterpart, because the stop family offers temperature
    /// limits only on the Max side.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1610809443)]
    public virtual extern void SetThreshTempMin([In] bool Enable, [In] float Value = 0f);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1610809444)]
    public virtual extern void SetThreshTempMax([In] bool Enable, [In] float Value = 0f);

    /// <summary>
    /// RunControl at 1610809445 (0x60030065) comes right after SetThreshTempMax because this class
    /// has no per-channel members. Its three gcDTAQ_RUNCONTROL arguments are all passed in only.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1610809445)]
    public virtual extern void RunControl([In] gcDTAQ_RUNCONTROL_LOCATION RunLocation, [In] gcDTAQ_RUNCONTROL_COMMAND Command, [In] gcDTAQ_RUNCONTROL_DATA Data);
}
