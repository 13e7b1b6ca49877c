/*
 * Declares managed views of COM interfaces, so .NET code can call an unmanaged component through
 * call stubs the runtime generates. One interface gives low-level instrument access: memory peeks
 * and pokes at integer addresses, identity records, firmware and cable EEPROM operations, and
 * test-mode sampling and control. A base acquisition interface exposes run, stop, pause, continue,
 * manual point and data retrieval. Two derived interfaces repeat those six members, then add Init,
 * threshold, stop-condition and run-control setters. A Guid binds each interface to its COM
 * counterpart, and declaration order fixes which vtable slot each call uses, so members must keep
 * their order.
 */
namespace TalvaRo
{
    using System.Runtime.InteropServices;
    using System;
    
    
    /// <summary>
    /// ComImport together with the Guid makes the runtime treat this as an existing COM interface
    /// with that IID, and a cast to it performs a QueryInterface on the object. The TypeLibType
    /// value combines the dispatchable and dual flags of TypeLibTypeFlags, so the interface is
    /// reachable through its vtable and also through IDispatch using the DispIds below.
    /// </summary>
    [ComImportAttribute()]
    [GuidAttribute("E157287C-93F5-4B5F-A4CC-8D5F51E9B79C")]
    [TypeLibTypeAttribute(((short)(4160)))]
    public interface ITalvovioDiagnostic
    {
        
        /// <summary>
        /// InternalCall with no body lets the runtime supply the COM call stub. No member of this
        /// document applies PreserveSig, so a failing HRESULT from the component surfaces as a
        /// managed exception rather than a return code. PSTAT crosses as a COM interface pointer.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispIdAttribute(1)]
        void Init([InAttribute()] [MarshalAsAttribute(UnmanagedType.Interface)] TalvovioPstat PSTAT);
        
        /// <summary>
        /// Address and Value are signed 32-bit ints whose bits pass unchanged, so a value with the
        /// top bit set, such as 0x80000000, must be written as unchecked((int)0x80000000).
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispIdAttribute(2)]
        void PokeDword([InAttribute()] int Address, [InAttribute()] int Value);
        
        /// <summary>
        /// Without PreserveSig, the native method's final out parameter becomes this managed return
        /// value and the HRESULT stays hidden.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispIdAttribute(3)]
        int PeekDword([InAttribute()] int Address);
        
        /// <summary>
        /// Value is a signed 16-bit short, so writing the bit pattern 0xFFFF means passing
        /// unchecked((short)0xFFFF), which equals -1.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispIdAttribute(4)]
        void PokeWord([InAttribute()] int Address, [InAttribute()] short Value);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispIdAttribute(5)]
        short PeekWord([InAttribute()] int Address);
        
        /// <summary>
        /// The byte variants are unsigned (0 to 255), unlike the signed word and dword variants
        /// above.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispIdAttribute(6)]
        void PokeByte([InAttribute()] int Address, [InAttribute()] byte Value);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispIdAttribute(7)]
        byte PeekByte([InAttribute()] int Address);
        
        /// <summary>
        /// Eight values go in and five SAFEARRAYs come back. The component sets the length and
        /// element type of each System.Array, so callers should check Length and the runtime
        /// element type before casting.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispIdAttribute(8)]
        void TestModeSampling([InAttribute()] int NumberOfSamples, [InAttribute()] int SampleInterval, [InAttribute()] int SignalInterval, [InAttribute()] int Control, [InAttribute()] float Start, [InAttribute()] float Stop, [InAttribute()] int NumberOfCycles, [InAttribute()] int StartStop, out System.Array lplpI_ADCSafeArray, out System.Array lplpE_ADCSafeArray, out System.Array lplpA_ADCSafeArray, out System.Array lplpSignalSafeArray, out System.Array lplpTimeCountSafeArray);
        
        /// <summary>
        /// The three strings arrive as BSTRs allocated by the component. The marshaler copies each
        /// into a managed string and frees the BSTR, so nothing needs releasing afterwards. A null
        /// BSTR comes back as a null string, not an empty one.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispIdAttribute(9)]
        void ReadSystemIdentity([InAttribute()] int Subsystem, out ushort ModelNo, out int Family, out byte RevisionNumber, out byte AssemblyNumber, out ushort SecurityCode, [MarshalAsAttribute(UnmanagedType.BStr)] out string SerialNo, [MarshalAsAttribute(UnmanagedType.BStr)] out string Version, [MarshalAsAttribute(UnmanagedType.BStr)] out string ModelName);
        
        /// <summary>
        /// The strings are passed by ref but marked In only. They are marshaled to the component,
        /// but nothing it changes is copied back, so the caller's variables keep their values after
        /// the call. Being ref, they need assignable variables rather than literals.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispIdAttribute(10)]
        void WriteSystemIdentity([InAttribute()] int Subsystem, [InAttribute()] ushort ModelNo, [InAttribute()] int Family, [InAttribute()] byte RevisionNumber, [InAttribute()] byte AssemblyNumber, [InAttribute()] ushort SecurityCode, [InAttribute()] [MarshalAsAttribute(UnmanagedType.BStr)] ref string SerialNo, [InAttribute()] [MarshalAsAttribute(UnmanagedType.BStr)] ref string Version, [InAttribute()] [MarshalAsAttribute(UnmanagedType.BStr)] ref string ModelName);
        
        /// <summary>
        /// File is marshaled as LPStr, a null-terminated ANSI string in the system code page,
        /// unlike the BSTR strings elsewhere. Characters the code page cannot represent may be
        /// replaced during conversion. IsTestFramework is a plain int, not a marshaled bool.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispIdAttribute(11)]
        void FirmwareUpdate([InAttribute()] [MarshalAsAttribute(UnmanagedType.LPStr)] string File, [InAttribute()] int UpdateType, [InAttribute()] int IsTestFramework);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispIdAttribute(12)]
        void InitializeNvmCalib();
        
        /// <summary>
        /// Version follows the same BSTR handling as ReadSystemIdentity, and Subsystem selects the
        /// target in the same way.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispIdAttribute(13)]
        void ReadFirmwareVersion([InAttribute()] int Subsystem, [MarshalAsAttribute(UnmanagedType.BStr)] out string Version);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispIdAttribute(14)]
        void ReadInstrumentLabel([MarshalAsAttribute(UnmanagedType.BStr)] out string InstrumentLabel);
        
        /// <summary>
        /// Here the ref string is both In and Out, unlike the identity writers. The caller's
        /// variable may therefore hold a different string after the call if the component modifies
        /// it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispIdAttribute(15)]
        void WriteInstrumentLabel([InAttribute()] [OutAttribute()] [MarshalAsAttribute(UnmanagedType.BStr)] ref string InstrumentLabel);
        
        /// <summary>
        /// This DispId breaks from the small consecutive ids around it. The vtable slot, however,
        /// comes from position, so this member must stay between WriteInstrumentLabel and
        /// NvmEraseDevice. Moving it would shift every later slot and send calls to the wrong
        /// native method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispIdAttribute(1610743823)]
        void InitByHandle([InAttribute()] int Handle);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispIdAttribute(16)]
        void NvmEraseDevice([InAttribute()] int DeviceID);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispIdAttribute(17)]
        void ClearObjects();
        
        /// <summary>
        /// StructureVersionNo is the only input. The other five values come back as outs, with
        /// PartNo and SerialNo as BSTRs that the marshaler converts and frees.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispIdAttribute(18)]
        void ReadDynamicCableIdentity([InAttribute()] float StructureVersionNo, out ushort CableId, [MarshalAsAttribute(UnmanagedType.BStr)] out string PartNo, out byte RevisionNumber, out byte AssemblyNumber, [MarshalAsAttribute(UnmanagedType.BStr)] out string SerialNo);
        
        /// <summary>
        /// Uses the same In-only ref string marshaling as WriteSystemIdentity, so PartNo and
        /// SerialNo are sent but the caller's variables are never updated.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispIdAttribute(19)]
        void WriteDynamicCableIdentity([InAttribute()] float StructureVersionNo, [InAttribute()] ushort CableId, [InAttribute()] [MarshalAsAttribute(UnmanagedType.BStr)] ref string PartNo, [InAttribute()] byte RevisionNumber, [InAttribute()] byte AssemblyNumber, [InAttribute()] [MarshalAsAttribute(UnmanagedType.BStr)] ref string SerialNo);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispIdAttribute(20)]
        void InitializeDynamicCableEEPROM([InAttribute()] float StructureVersionNo, [InAttribute()] int Control);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispIdAttribute(21)]
        void SetLPIVchRangeMultiplier([InAttribute()] float Multiplier);
        
        /// <summary>
        /// This is the last slot of the interface. Append new members after it, never between
        /// existing ones, so that earlier slots stay where the component expects them.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispIdAttribute(22)]
        int TestModeControl([InAttribute()] int CtrlCommand, [InAttribute()] int CtrlIndex);
    }
    
    /// <summary>
    /// This TypeLibType value carries only the dispatchable flag, without dual, and no DispIds are
    /// given. These six shared acquisition calls define the order and signatures the two derived
    /// interfaces repeat at the start of their declarations.
    /// </summary>
    [ComImportAttribute()]
    [GuidAttribute("F7095F44-69CB-4079-A58E-FA0805EF1E4F")]
    [TypeLibTypeAttribute(((short)(4096)))]
    public interface ITalvovioDtaq
    {
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Stop();
        
        /// <summary>
        /// AutoRun defaults to true. C# compiles the default into each calling assembly, so
        /// changing it here affects callers only after they are rebuilt.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Run([InAttribute()] bool AutoRun = true);
        
        /// <summary>
        /// NumPoints is In and Out: the caller's value is sent, and whatever the component writes
        /// back replaces it. Data returns as a SAFEARRAY converted to System.Array. Read NumPoints
        /// after the call instead of assuming it kept its input value.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Cook([InAttribute()] [OutAttribute()] ref int NumPoints, out System.Array Data);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ManualPoint();
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Pause();
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Continue();
    }
    
    /// <summary>
    /// Redeclares every ITalvovioDtaq member with new, in the same order, before its own members.
    /// COM interop does not place a managed base interface's members into a derived ComImport
    /// interface's vtable. Without these copies, the derived members would occupy the base slots
    /// and each call would reach the wrong native method.
    /// </summary>
    [ComImportAttribute()]
    [GuidAttribute("96FC1359-E472-4B70-B519-0B46FAD3C0F0")]
    [TypeLibTypeAttribute(((short)(4160)))]
    public interface ITalvovioDtaqChrono : TalvaRo.ITalvovioDtaq
    {
        
        /// <summary>
        /// The six redeclared members take consecutive DispIds, and this interface's own members
        /// form a second consecutive run starting at Init. When adding or moving members, both runs
        /// must still match the component.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispIdAttribute(1610743808)]
        new void Stop();
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispIdAttribute(1610743809)]
        new void Run([InAttribute()] bool AutoRun = true);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispIdAttribute(1610743810)]
        new void Cook([InAttribute()] [OutAttribute()] ref int NumPoints, out System.Array Data);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispIdAttribute(1610743811)]
        new void ManualPoint();
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispIdAttribute(1610743812)]
        new void Pause();
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispIdAttribute(1610743813)]
        new void Continue();
        
        /// <summary>
        /// Unlike the Ciiv Init, this one also takes a gcDTAQCHRONO_TYPE. Enums cross as their
        /// underlying integer value, so the member values of that enum must agree with the
        /// component's.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispIdAttribute(1610809344)]
        void Init([InAttribute()] [MarshalAsAttribute(UnmanagedType.Interface)] TalvaRo.TalvovioPstat PSTAT, [InAttribute()] TalvaRo.gcDTAQCHRONO_TYPE Type);
        
        /// <summary>
        /// Each threshold and stop setter pairs an Enable flag with an optional Value that defaults
        /// to 0f, so SetThreshIMin(false) also sends 0f. By default, COM interop marshals these
        /// bools as VARIANT_BOOL, not as the plain int used for IsTestFramework.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispIdAttribute(1610809345)]
        void SetThreshIMin([InAttribute()] bool Enable, [InAttribute()] float Value = 0f);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispIdAttribute(1610809346)]
        void SetThreshIMax([InAttribute()] bool Enable, [InAttribute()] float Value = 0f);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispIdAttribute(1610809347)]
        void SetThreshVMin([InAttribute()] bool Enable, [InAttribute()] float Value = 0f);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispIdAttribute(1610809348)]
        void SetThreshVMax([InAttribute()] bool Enable, [InAttribute()] float Value = 0f);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispIdAttribute(1610809349)]
        void SetThreshTMin([InAttribute()] bool Enable, [InAttribute()] float Value = 0f);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispIdAttribute(1610809350)]
        void SetThreshTMax([InAttribute()] bool Enable, [InAttribute()] float Value = 0f);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispIdAttribute(1610809351)]
        void SetStopXMin([InAttribute()] bool Enable, [InAttribute()] float Value = 0f);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispIdAttribute(1610809352)]
        void SetStopXMax([InAttribute()] bool Enable, [InAttribute()] float Value = 0f);
        
        /// <summary>
        /// The two delay setters take a single int, with no Enable flag and no default, unlike the
        /// setters above them.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispIdAttribute(1610809353)]
        void SetStopAtDelayXMin([InAttribute()] int Value);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispIdAttribute(1610809354)]
        void SetStopAtDelayXMax([InAttribute()] int Value);
        
        /// <summary>
        /// PreStepPts and UndecStepPts both default to 50, so SetDecimation(true) sends true, 50,
        /// 50. Like every optional value here, these defaults are fixed into callers at compile
        /// time.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispIdAttribute(1610809355)]
        void SetDecimation([InAttribute()] bool Enable, [InAttribute()] int PreStepPts = 50, [InAttribute()] int UndecStepPts = 50);
        
        /// <summary>
        /// Takes three enum arguments, each marshaled as its integer value. The same signature
        /// appears on ITalvovioDtaqCiiv at a different position and DispId, so each interface keeps
        /// its own.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispIdAttribute(1610809356)]
        void RunControl([InAttribute()] TalvaRo.gcDTAQ_RUNCONTROL_LOCATION RunLocation, [InAttribute()] TalvaRo.gcDTAQ_RUNCONTROL_COMMAND Command, [InAttribute()] TalvaRo.gcDTAQ_RUNCONTROL_DATA Data);
    }
    
    /// <summary>
    /// Follows the same layout rule as ITalvovioDtaqChrono: the six base members come first with
    /// the same DispIds, then its own members. Its Init has no type argument, and it adds V, DV and
    /// ADV stop conditions in place of the X ones. RunControl and the stop setters therefore sit at
    /// different vtable slots in the two interfaces, and calls must go through the interface
    /// actually obtained from the object.
    /// </summary>
    [ComImportAttribute()]
    [GuidAttribute("41F18FB2-95F8-4638-B357-3103D56E1D3F")]
    [TypeLibTypeAttribute(((short)(4160)))]
    public interface ITalvovioDtaqCiiv : TalvaRo.ITalvovioDtaq
    {
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispIdAttribute(1610743808)]
        new void Stop();
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispIdAttribute(1610743809)]
        new void Run([InAttribute()] bool AutoRun = true);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispIdAttribute(1610743810)]
        new void Cook([InAttribute()] [OutAttribute()] ref int NumPoints, out System.Array Data);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispIdAttribute(1610743811)]
        new void ManualPoint();
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispIdAttribute(1610743812)]
        new void Pause();
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispIdAttribute(1610743813)]
        new void Continue();
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispIdAttribute(1610809344)]
        void Init([InAttribute()] [MarshalAsAttribute(UnmanagedType.Interface)] TalvaRo.TalvovioPstat PSTAT);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispIdAttribute(1610809345)]
        void SetThreshIMin([InAttribute()] bool Enable, [InAttribute()] float Value = 0f);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispIdAttribute(1610809346)]
        void SetThreshIMax([InAttribute()] bool Enable, [InAttribute()] float Value = 0f);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispIdAttribute(1610809347)]
        void SetThreshVMin([InAttribute()] bool Enable, [InAttribute()] float Value = 0f);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispIdAttribute(1610809348)]
        void SetThreshVMax([InAttribute()] bool Enable, [InAttribute()] float Value = 0f);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispIdAttribute(1610809349)]
        void SetThreshTMin([InAttribute()] bool Enable, [InAttribute()] float Value = 0f);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispIdAttribute(1610809350)]
        void SetThreshTMax([InAttribute()] bool Enable, [InAttribute()] float Value = 0f);
        
        /// <summary>
        /// The stop-condition setters come in Min then Max pairs for V, DV and ADV, in that order.
        /// Each takes Enable and an optional Value defaulting to 0f, and the alternating order must
        /// be kept.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispIdAttribute(1610809351)]
        void SetStopVMin([InAttribute()] bool Enable, [InAttribute()] float Value = 0f);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispIdAttribute(1610809352)]
        void SetStopVMax([InAttribute()] bool Enable, [InAttribute()] float Value = 0f);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispIdAttribute(1610809353)]
        void SetStopDVMin([InAttribute()] bool Enable, [InAttribute()] float Value = 0f);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispIdAttribute(1610809354)]
        void SetStopDVMax([InAttribute()] bool Enable, [InAttribute()] float Value = 0f);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispIdAttribute(1610809355)]
        void SetStopADVMin([InAttribute()] bool Enable, [InAttribute()] float Value = 0f);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispIdAttribute(1610809356)]
        void SetStopADVMax([InAttribute()] bool Enable, [InAttribute()] float Value = 0f);
        
        /// <summary>
        /// Six delay setters follow, in the same V, DV, ADV and Min-then-Max order as the stop
        /// setters above. Each takes only an int, with no Enable flag.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispIdAttribute(1610809357)]
        void SetStopAtDelayVMin([InAttribute()] int Value);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispIdAttribute(1610809358)]
        void SetStopAtDelayVMax([InAttribute()] int Value);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispIdAttribute(1610809359)]
        void SetStopAtDelayDVMin([InAttribute()] int Value);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispIdAttribute(1610809360)]
        void SetStopAtDelayDVMax([InAttribute()] int Value);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispIdAttribute(1610809361)]
        void SetStopAtDelayADVMin([InAttribute()] int Value);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispIdAttribute(1610809362)]
        void SetStopAtDelayADVMax([InAttribute()] int Value);
        
        /// <summary>
        /// RunControl is the last member, and its DispId ends the second consecutive run. Any new
        /// member must be appended after it so that existing slots and ids stay unchanged.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispIdAttribute(1610809363)]
        void RunControl([InAttribute()] TalvaRo.gcDTAQ_RUNCONTROL_LOCATION RunLocation, [InAttribute()] TalvaRo.gcDTAQ_RUNCONTROL_COMMAND Command, [InAttribute()] TalvaRo.gcDTAQ_RUNCONTROL_DATA Data);
    }
}
