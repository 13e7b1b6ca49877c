/*
 * Declares .NET bindings for five COM dual interfaces so that managed code can call into an
 * external COM component. Four of them derive from ITalvovioDtaq and repeat the same run-control
 * block (Stop, Run, Cook, ManualPoint, Pause and Continue) under identical DispIds. They also each
 * expose an Init that takes a TalvovioPstat interface pointer. The fifth, ITalvovioFC350Load, has
 * only Init and does not derive from that base. The Guid on each interface and the declaration
 * order of its members must match the component's type library, because early-bound calls follow
 * declaration order.
 */
namespace TalvaRo {
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// Dual interface with current (I) thresholds, voltage (V) thresholds and T thresholds, plus
    /// I-only stop conditions. ComImport means the runtime does not implement it; it only casts COM
    /// objects to it by this Guid.
    /// </summary>
    [Guid("AA68F37F-9CB4-4EB1-B23E-EE964AC9CF8D")]
    [TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
    [ComImport()]
    public interface ITalvovioDtaqRcv : ITalvovioDtaq {
        
        /// <summary>
        /// The 0x6002xxxx DispIds on these six members repeat unchanged in every interface derived
        /// from ITalvovioDtaq in this namespace.
        /// </summary>
        [DispId(0x60020000)]
        void Stop();
        
        /// <summary>
        /// The default of true is a C# optional value inserted at each call site, so Run() sends
        /// AutoRun = true.
        /// </summary>
        [DispId(0x60020001)]
        void Run([In] bool AutoRun = true);
        
        /// <summary>
        /// NumPoints travels in both directions and may come back changed. Data is produced by the
        /// callee, so any value the caller holds is not sent.
        /// </summary>
        [DispId(0x60020002)]
        void Cook([In] [Out] ref int NumPoints, [Out] out System.Array Data);
        
        [DispId(0x60020003)]
        void ManualPoint();
        
        [DispId(0x60020004)]
        void Pause();
        
        [DispId(0x60020005)]
        void Continue();
        
        /// <summary>
        /// Init takes the TalvovioPstat object as a COM interface pointer because of the MarshalAs
        /// setting. The interface-specific block starts here at DispId 0x60030000.
        /// </summary>
        [DispId(0x60030000)]
        void Init([In] [MarshalAs(UnmanagedType.Interface)] TalvovioPstat PSTAT);
        
        /// <summary>
        /// Every Set… method with an Enable flag defaults Value to 0f. For example,
        /// SetThreshIMin(false) sends Enable = false with Value = 0f.
        /// </summary>
        [DispId(0x60030001)]
        void SetThreshIMin([In] bool Enable, [In] float Value = 0f);
        
        [DispId(0x60030002)]
        void SetThreshIMax([In] bool Enable, [In] float Value = 0f);
        
        [DispId(0x60030003)]
        void SetThreshVMin([In] bool Enable, [In] float Value = 0f);
        
        [DispId(0x60030004)]
        void SetThreshVMax([In] bool Enable, [In] float Value = 0f);
        
        [DispId(0x60030005)]
        void SetThreshTMin([In] bool Enable, [In] float Value = 0f);
        
        [DispId(0x60030006)]
        void SetThreshTMax([In] bool Enable, [In] float Value = 0f);
        
        [DispId(0x60030007)]
        void SetStopIMin([In] bool Enable, [In] float Value = 0f);
        
        [DispId(0x60030008)]
        void SetStopIMax([In] bool Enable, [In] float Value = 0f);
        
        /// <summary>
        /// The delay setters take only an int and have no Enable flag, unlike the threshold and
        /// stop setters above.
        /// </summary>
        [DispId(0x60030009)]
        void SetStopAtDelayIMin([In] int Value);
        
        [DispId(0x6003000A)]
        void SetStopAtDelayIMax([In] int Value);
        
        /// <summary>
        /// DispId 0x6003000B means RunControl here, but the same number means AeSetThreshIMin in
        /// ITalvovioDtaqRcvAe and SetStopAtDelayIMin in ITalvovioDtaqSqwv. Late-bound callers must
        /// look up IDs per interface.
        /// </summary>
        [DispId(0x6003000B)]
        void RunControl([In] gcDTAQ_RUNCONTROL_LOCATION RunLocation, [In] gcDTAQ_RUNCONTROL_COMMAND Command, [In] gcDTAQ_RUNCONTROL_DATA Data);
    }
    
    /// <summary>
    /// Repeats every member of ITalvovioDtaqRcv except RunControl, under the same DispIds. From
    /// 0x6003000B on, it adds per-channel variants that take a Channel index as their first
    /// argument.
    /// </summary>
    [Guid("F41B101A-4CEF-4D7F-B39A-85AF386D3262")]
    [TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
    [ComImport()]
    public interface ITalvovioDtaqRcvAe : ITalvovioDtaq {
        
        [DispId(0x60020000)]
        void Stop();
        
        [DispId(0x60020001)]
        void Run([In] bool AutoRun = true);
        
        [DispId(0x60020002)]
        void Cook([In] [Out] ref int NumPoints, [Out] out System.Array Data);
        
        [DispId(0x60020003)]
        void ManualPoint();
        
        [DispId(0x60020004)]
        void Pause();
        
        [DispId(0x60020005)]
        void Continue();
        
        [DispId(0x60030000)]
        void Init([In] [MarshalAs(UnmanagedType.Interface)] TalvovioPstat PSTAT);
        
        [DispId(0x60030001)]
        void SetThreshIMin([In] bool Enable, [In] float Value = 0f);
        
        [DispId(0x60030002)]
        void SetThreshIMax([In] bool Enable, [In] float Value = 0f);
        
        [DispId(0x60030003)]
        void SetThreshVMin([In] bool Enable, [In] float Value = 0f);
        
        [DispId(0x60030004)]
        void SetThreshVMax([In] bool Enable, [In] float Value = 0f);
        
        [DispId(0x60030005)]
        void SetThreshTMin([In] bool Enable, [In] float Value = 0f);
        
        [DispId(0x60030006)]
        void SetThreshTMax([In] bool Enable, [In] float Value = 0f);
        
        [DispId(0x60030007)]
        void SetStopIMin([In] bool Enable, [In] float Value = 0f);
        
        [DispId(0x60030008)]
        void SetStopIMax([In] bool Enable, [In] float Value = 0f);
        
        [DispId(0x60030009)]
        void SetStopAtDelayIMin([In] int Value);
        
        [DispId(0x6003000A)]
        void SetStopAtDelayIMax([In] int Value);
        
        /// <summary>
        /// From here on, each Ae method keeps the pattern of its non-channel counterpart (Enable
        /// plus a default 0f Value, or an int delay) and adds Channel in front.
        /// </summary>
        [DispId(0x6003000B)]
        void AeSetThreshIMin([In] int Channel, [In] bool Enable, [In] float Value = 0f);
        
        [DispId(0x6003000C)]
        void AeSetThreshIMax([In] int Channel, [In] bool Enable, [In] float Value = 0f);
        
        [DispId(0x6003000D)]
        void AeSetThreshVMin([In] int Channel, [In] bool Enable, [In] float Value = 0f);
        
        [DispId(0x6003000E)]
        void AeSetThreshVMax([In] int Channel, [In] bool Enable, [In] float Value = 0f);
        
        [DispId(0x6003000F)]
        void AeSetThreshTMin([In] int Channel, [In] bool Enable, [In] float Value = 0f);
        
        [DispId(0x60030010)]
        void AeSetThreshTMax([In] int Channel, [In] bool Enable, [In] float Value = 0f);
        
        /// <summary>
        /// The per-channel stop conditions come in V, DV and ADV pairs. Each pair has a matching
        /// AeSetStopAtDelay pair further down.
        /// </summary>
        [DispId(0x60030011)]
        void AeSetStopVMin([In] int Channel, [In] bool Enable, [In] float Value = 0f);
        
        [DispId(0x60030012)]
        void AeSetStopVMax([In] int Channel, [In] bool Enable, [In] float Value = 0f);
        
        [DispId(0x60030013)]
        void AeSetStopDVMin([In] int Channel, [In] bool Enable, [In] float Value = 0f);
        
        [DispId(0x60030014)]
        void AeSetStopDVMax([In] int Channel, [In] bool Enable, [In] float Value = 0f);
        
        [DispId(0x60030015)]
        void AeSetStopADVMin([In] int Channel, [In] bool Enable, [In] float Value = 0f);
        
        [DispId(0x60030016)]
        void AeSetStopADVMax([In] int Channel, [In] bool Enable, [In] float Value = 0f);
        
        [DispId(0x60030017)]
        void AeSetStopAtDelayVMin([In] int Channel, [In] int Value);
        
        [DispId(0x60030018)]
        void AeSetStopAtDelayVMax([In] int Channel, [In] int Value);
        
        [DispId(0x60030019)]
        void AeSetStopAtDelayDVMin([In] int Channel, [In] int Value);
        
        [DispId(0x6003001A)]
        void AeSetStopAtDelayDVMax([In] int Channel, [In] int Value);
        
        [DispId(0x6003001B)]
        void AeSetStopAtDelayADVMin([In] int Channel, [In] int Value);
        
        [DispId(0x6003001C)]
        void AeSetStopAtDelayADVMax([In] int Channel, [In] int Value);
    }
    
    /// <summary>
    /// Shares the run-control block and the threshold setters with ITalvovioDtaqRcv. It also adds
    /// voltage stop conditions and a reverse-difference switch.
    /// </summary>
    [Guid("5FC64222-DF54-4132-9F17-49B77C94CF93")]
    [TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
    [ComImport()]
    public interface ITalvovioDtaqSqwv : ITalvovioDtaq {
        
        [DispId(0x60020000)]
        void Stop();
        
        [DispId(0x60020001)]
        void Run([In] bool AutoRun = true);
        
        [DispId(0x60020002)]
        void Cook([In] [Out] ref int NumPoints, [Out] out System.Array Data);
        
        [DispId(0x60020003)]
        void ManualPoint();
        
        [DispId(0x60020004)]
        void Pause();
        
        [DispId(0x60020005)]
        void Continue();
        
        [DispId(0x60030000)]
        void Init([In] [MarshalAs(UnmanagedType.Interface)] TalvovioPstat PSTAT);
        
        [DispId(0x60030001)]
        void SetThreshIMin([In] bool Enable, [In] float Value = 0f);
        
        [DispId(0x60030002)]
        void SetThreshIMax([In] bool Enable, [In] float Value = 0f);
        
        [DispId(0x60030003)]
        void SetThreshVMin([In] bool Enable, [In] float Value = 0f);
        
        [DispId(0x60030004)]
        void SetThreshVMax([In] bool Enable, [In] float Value = 0f);
        
        [DispId(0x60030005)]
        void SetThreshTMin([In] bool Enable, [In] float Value = 0f);
        
        [DispId(0x60030006)]
        void SetThreshTMax([In] bool Enable, [In] float Value = 0f);
        
        [DispId(0x60030007)]
        void SetStopIMin([In] bool Enable, [In] float Value = 0f);
        
        [DispId(0x60030008)]
        void SetStopIMax([In] bool Enable, [In] float Value = 0f);
        
        /// <summary>
        /// Inserting SetStopVMin and SetStopVMax here shifts the later members. The two I-delay
        /// setters therefore sit at 0x6003000B and 0x6003000C instead of 0x60030009 and 0x6003000A.
        /// </summary>
        [DispId(0x60030009)]
        void SetStopVMin([In] bool Enable, [In] float Value = 0f);
        
        [DispId(0x6003000A)]
        void SetStopVMax([In] bool Enable, [In] float Value = 0f);
        
        [DispId(0x6003000B)]
        void SetStopAtDelayIMin([In] int Value);
        
        [DispId(0x6003000C)]
        void SetStopAtDelayIMax([In] int Value);
        
        [DispId(0x6003000D)]
        void SetStopAtDelayVMin([In] int Value);
        
        [DispId(0x6003000E)]
        void SetStopAtDelayVMax([In] int Value);
        
        /// <summary>
        /// Takes a single flag and has no value argument. It is the last member, at DispId
        /// 0x6003000F.
        /// </summary>
        [DispId(0x6003000F)]
        void SetReverseDifference([In] bool Reverse);
    }
    
    /// <summary>
    /// Has only the shared run-control block and Init, with no threshold, stop or delay setters.
    /// </summary>
    [Guid("689CD0F4-4D2E-4BEA-9FB1-0BBCBF6E1D41")]
    [TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
    [ComImport()]
    public interface ITalvovioDtaqUniv : ITalvovioDtaq {
        
        [DispId(0x60020000)]
        void Stop();
        
        [DispId(0x60020001)]
        void Run([In] bool AutoRun = true);
        
        [DispId(0x60020002)]
        void Cook([In] [Out] ref int NumPoints, [Out] out System.Array Data);
        
        [DispId(0x60020003)]
        void ManualPoint();
        
        [DispId(0x60020004)]
        void Pause();
        
        [DispId(0x60020005)]
        void Continue();
        
        /// <summary>
        /// Unlike the other derived interfaces, Init here uses DispId 1 rather than 0x60030000, so
        /// late-bound callers must use 1.
        /// </summary>
        [DispId(0x00000001)]
        void Init([In] [MarshalAs(UnmanagedType.Interface)] TalvovioPstat PSTAT);
    }
    
    /// <summary>
    /// Stand-alone dual interface that does not derive from ITalvovioDtaq. It has Init as its only
    /// member, at DispId 1, and it takes the same TalvovioPstat interface pointer as the other Init
    /// methods.
    /// </summary>
    [Guid("F4FB0845-1054-490A-AD28-152F858156D8")]
    [TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
    [ComImport()]
    public interface ITalvovioFC350Load {
        
        [DispId(1)]
        void Init([In] [MarshalAs(UnmanagedType.Interface)] TalvovioPstat PSTAT);
    }
}
