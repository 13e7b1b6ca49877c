/*
 * Declares a second dual COM interface with the same layout pattern: the redeclared ITalvovioDtaq
 * members, then Init, threshold setters, stop setters, delay setters and RunControl. Its stop and
 * delay setters are named over I, DI and ADI where ITalvovioDtaqCiivAe uses V, DV and ADV. It has
 * no channel-taking Ae variants, so RunControl follows the last delay setter directly and carries
 * DispId 1610809363.
 */
namespace TalvaRo
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// This Guid is distinct from ITalvovioDtaqCiivAe's. An object is reachable through this type
    /// only if its QueryInterface accepts this ID.
    /// </summary>
    [ComImport, Guid("32A87391-8E52-4528-AA4B-A501B63054E5"), TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
    public interface ITalvovioDtaqCpiv : ITalvovioDtaq
    {
        /// <summary>
        /// These base members are redeclared with new so they occupy the leading vtable slots. They
        /// keep the same DispIds as in ITalvovioDtaqCiivAe.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1610743808)]
        new void Stop();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1610743809)]
        new void Run([In] bool AutoRun = true);
        /// <summary>
        /// NumPoints is sent in and read back after the call, and Data comes back as an Array
        /// allocated by the callee.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1610743810)]
        new void Cook([In, Out] ref int NumPoints, out Array Data);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1610743811)]
        new void ManualPoint();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1610743812)]
        new void Pause();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1610743813)]
        new void Continue();
        /// <summary>
        /// Init receives the TalvovioPstat object as an interface pointer, as it does in the
        /// sibling interface.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1610809344)]
        void Init([MarshalAs(UnmanagedType.Interface), In] TalvovioPstat PSTAT);
        /// <summary>
        /// Value defaults to 0f, so SetThreshVMax(false) sends a zero value alongside the disabled
        /// flag.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1610809345)]
        void SetThreshIMin([In] bool Enable, [In] float Value = 0f);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1610809346)]
        void SetThreshIMax([In] bool Enable, [In] float Value = 0f);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1610809347)]
        void SetThreshVMin([In] bool Enable, [In] float Value = 0f);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1610809348)]
        void SetThreshVMax([In] bool Enable, [In] float Value = 0f);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1610809349)]
        void SetThreshTMin([In] bool Enable, [In] float Value = 0f);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1610809350)]
        void SetThreshTMax([In] bool Enable, [In] float Value = 0f);
        /// <summary>
        /// The stop setters reuse the Enable/Value shape and occupy the same DispId numbers as the
        /// V-named stop setters of the sibling interface.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1610809351)]
        void SetStopIMin([In] bool Enable, [In] float Value = 0f);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1610809352)]
        void SetStopIMax([In] bool Enable, [In] float Value = 0f);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1610809353)]
        void SetStopDIMin([In] bool Enable, [In] float Value = 0f);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1610809354)]
        void SetStopDIMax([In] bool Enable, [In] float Value = 0f);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1610809355)]
        void SetStopADIMin([In] bool Enable, [In] float Value = 0f);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1610809356)]
        void SetStopADIMax([In] bool Enable, [In] float Value = 0f);
        /// <summary>
        /// The delay setters take a single int with no enable flag and no default.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1610809357)]
        void SetStopAtDelayIMin([In] int Value);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1610809358)]
        void SetStopAtDelayIMax([In] int Value);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1610809359)]
        void SetStopAtDelayDIMin([In] int Value);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1610809360)]
        void SetStopAtDelayDIMax([In] int Value);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1610809361)]
        void SetStopAtDelayADIMin([In] int Value);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1610809362)]
        void SetStopAtDelayADIMax([In] int Value);
        /// <summary>
        /// RunControl takes the same three enums, passed by value, as the sibling interface's
        /// RunControl.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1610809363)]
        void RunControl([In] gcDTAQ_RUNCONTROL_LOCATION RunLocation, [In] gcDTAQ_RUNCONTROL_COMMAND Command, [In] gcDTAQ_RUNCONTROL_DATA Data);
    }
}
