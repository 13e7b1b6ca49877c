/*
 * Declares a dual COM interface through which .NET code drives a native COM object, either through
 * its vtable or late-bound through IDispatch using the DispIds. The runtime supplies the body of
 * every InternalCall member, so the member order, parameter types and marshaling attributes here
 * form a binary contract with the native interface. Members fall into three groups: run control
 * carried over from ITalvovioDtaq, single-value threshold and stop setters, and Ae-prefixed copies
 * of those setters that take a channel number first.
 */
namespace TalvaRo
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The Guid must equal the interface ID the native object answers to in QueryInterface. If it
    /// differs, casting the runtime-callable wrapper to this interface throws InvalidCastException.
    /// </summary>
    [ComImport, TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
    [Guid("0E842696-2AD1-4F7B-8981-7FC06C2FDBE6")]
    public interface ITalvovioDtaqCiivAe : ITalvovioDtaq
    {
        /// <summary>
        /// The six inherited members are declared again with new because COM interop does not merge
        /// base-interface members into a derived interface's vtable. Removing or reordering them
        /// would shift every later slot, so calls would reach the wrong native method.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1610743808)]
        new void Stop();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1610743809)]
        new void Run([In] bool AutoRun = true);
        /// <summary>
        /// NumPoints is marshaled both ways, so the caller reads back whatever count the native
        /// side writes. Data is produced by the callee, and this signature fixes neither its
        /// element type nor its rank.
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
        /// PSTAT is passed as a COM interface pointer to the existing object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1610809344)]
        void Init([MarshalAs(UnmanagedType.Interface), In] TalvovioPstat PSTAT);
        /// <summary>
        /// Each setter in this group pairs an Enable flag with a Value that defaults to 0f. For
        /// example, SetThreshIMin(false) sends Enable = false and Value = 0.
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
        /// The stop-condition setters keep the same Enable/Value shape and default, and their
        /// DispIds continue directly after the threshold setters.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1610809351)]
        void SetStopVMin([In] bool Enable, [In] float Value = 0f);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1610809352)]
        void SetStopVMax([In] bool Enable, [In] float Value = 0f);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1610809353)]
        void SetStopDVMin([In] bool Enable, [In] float Value = 0f);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1610809354)]
        void SetStopDVMax([In] bool Enable, [In] float Value = 0f);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1610809355)]
        void SetStopADVMin([In] bool Enable, [In] float Value = 0f);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1610809356)]
        void SetStopADVMax([In] bool Enable, [In] float Value = 0f);
        /// <summary>
        /// The delay setters take only an int, with no enable flag and no default, so every call
        /// must pass a value explicitly.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1610809357)]
        void SetStopAtDelayVMin([In] int Value);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1610809358)]
        void SetStopAtDelayVMax([In] int Value);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1610809359)]
        void SetStopAtDelayDVMin([In] int Value);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1610809360)]
        void SetStopAtDelayDVMax([In] int Value);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1610809361)]
        void SetStopAtDelayADVMin([In] int Value);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1610809362)]
        void SetStopAtDelayADVMax([In] int Value);
        /// <summary>
        /// Each Ae setter repeats the parameters of the matching setter above with Channel in
        /// front. For example, AeSetThreshVMax(2, true, 1.5f) sends channel 2, enabled, with value
        /// 1.5.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1610809363)]
        void AeSetThreshIMin([In] int Channel, [In] bool Enable, [In] float Value = 0f);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1610809364)]
        void AeSetThreshIMax([In] int Channel, [In] bool Enable, [In] float Value = 0f);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1610809365)]
        void AeSetThreshVMin([In] int Channel, [In] bool Enable, [In] float Value = 0f);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1610809366)]
        void AeSetThreshVMax([In] int Channel, [In] bool Enable, [In] float Value = 0f);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1610809367)]
        void AeSetThreshTMin([In] int Channel, [In] bool Enable, [In] float Value = 0f);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1610809368)]
        void AeSetThreshTMax([In] int Channel, [In] bool Enable, [In] float Value = 0f);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1610809369)]
        void AeSetStopVMin([In] int Channel, [In] bool Enable, [In] float Value = 0f);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1610809370)]
        void AeSetStopVMax([In] int Channel, [In] bool Enable, [In] float Value = 0f);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1610809371)]
        void AeSetStopDVMin([In] int Channel, [In] bool Enable, [In] float Value = 0f);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1610809372)]
        void AeSetStopDVMax([In] int Channel, [In] bool Enable, [In] float Value = 0f);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1610809373)]
        void AeSetStopADVMin([In] int Channel, [In] bool Enable, [In] float Value = 0f);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1610809374)]
        void AeSetStopADVMax([In] int Channel, [In] bool Enable, [In] float Value = 0f);
        /// <summary>
        /// The per-channel delay setters likewise take Channel before the int Value, with no
        /// default for either argument.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1610809375)]
        void AeSetStopAtDelayVMin([In] int Channel, [In] int Value);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1610809376)]
        void AeSetStopAtDelayVMax([In] int Channel, [In] int Value);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1610809377)]
        void AeSetStopAtDelayDVMin([In] int Channel, [In] int Value);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1610809378)]
        void AeSetStopAtDelayDVMax([In] int Channel, [In] int Value);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1610809379)]
        void AeSetStopAtDelayADVMin([In] int Channel, [In] int Value);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1610809380)]
        void AeSetStopAtDelayADVMax([In] int Channel, [In] int Value);
        /// <summary>
        /// The three enum arguments are passed by value. Their underlying numeric values must line
        /// up with the native definitions for the command to be understood.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1610809381)]
        void RunControl([In] gcDTAQ_RUNCONTROL_LOCATION RunLocation, [In] gcDTAQ_RUNCONTROL_COMMAND Command, [In] gcDTAQ_RUNCONTROL_DATA Data);
    }
}
