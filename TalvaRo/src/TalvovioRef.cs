/*
 * Declares managed wrappers for COM classes so .NET code can create and call native objects. Each
 * class is marked ComImport with a fixed GUID and TypeLibType FCanCreate, so `new` on it asks COM
 * to activate the registered class. Every method is an extern InternalCall: the runtime forwards
 * each call to the COM object through the interfaces the class lists, and the object supplies the
 * method body. Arguments cross the boundary according to the marshaling attributes on each
 * parameter. These cover interface pointers, VARIANTs, BSTR and ANSI strings, and SAFEARRAYs
 * returned as System.Array. Three classes take a TalvovioPstat in an Init method, and two name
 * event source interfaces through ComSourceInterfaces.
 */
namespace TalvaRo {
    using System;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    ///The TalvovioAeClass coclass exposes the following interfaces:
    ///    - TalvovioAe
    ///    - ITalvovioAe
    ///</summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [GuidAttribute("ECF19EEA-BFA6-4D74-B0FA-A70FF34300A1")]
    public class TalvovioAeClass : ITalvovioAe, TalvovioAe {
        
        /// <summary>
        /// The TalvovioPstat argument is declared as UnmanagedType.Interface, so the native side
        /// receives the object's COM interface pointer, not a copy of its data. The DispId has to
        /// keep matching the type library, because late-bound callers reach members by that number.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743808)]
        public virtual extern void Init(
                        [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] TalvovioPstat PSTAT);
        
        /// <summary>
        /// Channel is passed by value with no range check on the managed side, so any int reaches
        /// the COM object unchanged. The native result comes back marshaled to bool.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743809)]
        public virtual extern bool RangeMode(
                        [System.Runtime.InteropServices.InAttribute()] int Channel);
        
        /// <summary>
        /// The bool return is produced by the COM object and is a separate value from the RangeMode
        /// argument being sent.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743810)]
        public virtual extern bool SetRangeMode(
                        [System.Runtime.InteropServices.InAttribute()] int Channel, 
                        [System.Runtime.InteropServices.InAttribute()] bool RangeMode);
        
        /// <summary>
        /// There is no Channel parameter, unlike the range and offset members around it, so callers
        /// get a single int for the whole object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743811)]
        public virtual extern int Filter();
        
        /// <summary>
        /// Filter is declared as UnmanagedType.Struct, so it is boxed into a VARIANT whose type
        /// follows the runtime type of the object. For example, an int becomes VT_I4, a double
        /// VT_R8 and a string VT_BSTR.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743812)]
        public virtual extern int SetFilter(
                        [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object Filter);
        
        /// <summary>
        /// Range is converted to a VARIANT the same way as SetFilter's argument, so passing 3 and
        /// 3.0 gives the object VT_I4 and VT_R8 respectively. Pass one numeric type consistently.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743813)]
        public virtual extern int SetRange(
                        [System.Runtime.InteropServices.InAttribute()] int Channel, 
                        [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object Range);
        
        /// <summary>
        /// This member returns an int while SetRange takes an object, so a value read here and
        /// handed back to SetRange goes in as a boxed int and arrives as VT_I4.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743814)]
        public virtual extern int Range(
                        [System.Runtime.InteropServices.InAttribute()] int Channel);
        
        /// <summary>
        /// Offset is a 4-byte single, so a double must be narrowed by the caller. For example, 0.1
        /// is sent as about 0.100000001.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743815)]
        public virtual extern float SetOffset(
                        [System.Runtime.InteropServices.InAttribute()] int Channel, 
                        [System.Runtime.InteropServices.InAttribute()] float Offset);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743816)]
        public virtual extern float Offset(
                        [System.Runtime.InteropServices.InAttribute()] int Channel);
        
        /// <summary>
        /// FreqLimitUpper and FreqLimitLower take no arguments and return singles straight from the
        /// COM object. Nothing on the managed side checks that the lower value is below the upper.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743817)]
        public virtual extern float FreqLimitUpper();
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743818)]
        public virtual extern float FreqLimitLower();
    }
    
    /// <summary>
    ///The TalvovioDeviceListClass coclass exposes the following interfaces:
    ///    - TalvovioDeviceList
    ///    - ITalvovioDeviceList
    ///</summary>
    [System.Runtime.InteropServices.ComSourceInterfacesAttribute("TalvaRo._ITalvovioDeviceListEvents\0\0")]
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [GuidAttribute("F49D6530-1CE0-4EFB-8640-93E7AF0E8F23")]
    public partial class TalvovioDeviceListClass : ITalvovioDeviceList, TalvovioDeviceList, _ITalvovioDeviceListEvents_Event {
        
        /// <summary>
        /// Members here carry DispIds 1 to 5, unlike the large IDs in TalvovioAeClass, and each
        /// must stay as declared. The class also implements _ITalvovioDeviceListEvents_Event, so
        /// managed handlers can attach to the source interface named in ComSourceInterfaces. That
        /// attribute's string separates interface names with NUL characters and ends with a double
        /// NUL.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        public virtual extern int Count();
        
        /// <summary>
        /// The returned SAFEARRAY becomes an untyped System.Array whose element type, rank and
        /// bounds are set by the COM object. Check GetType().GetElementType() and Rank before
        /// casting, and index from GetLowerBound(0), since it need not be 0.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        public virtual extern System.Array EnumSections();
        
        /// <summary>
        /// Labels come back as their own untyped System.Array, the same way as EnumSections.
        /// Nothing on the managed side ties element i of one array to element i of the other.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        public virtual extern System.Array EnumLabels();
        
        /// <summary>
        /// Mask is a uint, so a value with bit 31 set can be written as 0x80000000u. An int with
        /// that bit set needs an unchecked conversion first.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        public virtual extern void SetIterationMask(
                        [System.Runtime.InteropServices.InAttribute()] uint Mask);
        
        /// <summary>
        /// The result is an untyped System.Array. TalvovioDiagnosticClass.InitByHandle takes an
        /// int, so any element passed there must first be converted to int by the caller.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        public virtual extern System.Array EnumHandles();
    }
    
    /// <summary>
    ///The TalvovioDiagnosticClass coclass exposes the following interfaces:
    ///    - TalvovioDiagnostic
    ///    - ITalvovioDiagnostic
    ///</summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [GuidAttribute("57A98DFD-C863-42BC-9FE0-4B44C9526A12")]
    public class TalvovioDiagnosticClass : ITalvovioDiagnostic, TalvovioDiagnostic {
        
        /// <summary>
        /// The signature matches TalvovioAeClass.Init, but the DispId is 1, so late-bound callers
        /// use a different ID on each class.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        public virtual extern void Init(
                        [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] TalvovioPstat PSTAT);
        
        /// <summary>
        /// Address and Value are both 32-bit ints. PokeWord and PokeByte keep the same int Address
        /// but take narrower value types, so the three differ only in value width.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        public virtual extern void PokeDword(
                        [System.Runtime.InteropServices.InAttribute()] int Address, 
                        [System.Runtime.InteropServices.InAttribute()] int Value);
        
        /// <summary>
        /// The int is signed, so a value with the top bit set comes back negative: 0xFFFFFFFF reads
        /// as -1. Cast to uint to treat it as unsigned.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        public virtual extern int PeekDword(
                        [System.Runtime.InteropServices.InAttribute()] int Address);
        
        /// <summary>
        /// Value is a signed short, so sending 0xFFFF needs an unchecked cast. (short)0xFFFF gives
        /// -1, which has the same 16-bit pattern.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        public virtual extern void PokeWord(
                        [System.Runtime.InteropServices.InAttribute()] int Address, 
                        [System.Runtime.InteropServices.InAttribute()] short Value);
        
        /// <summary>
        /// The short result is signed, so 0x8000 reads as -32768. Cast it to ushort to get 32768.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        public virtual extern short PeekWord(
                        [System.Runtime.InteropServices.InAttribute()] int Address);
        
        /// <summary>
        /// Value is a byte, so an int must be cast. In unchecked code (byte)300 sends 44, which is
        /// 300 minus 256, the low eight bits.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        public virtual extern void PokeByte(
                        [System.Runtime.InteropServices.InAttribute()] int Address, 
                        [System.Runtime.InteropServices.InAttribute()] byte Value);
        
        /// <summary>
        /// The result is an unsigned byte, already in 0 to 255, so no sign handling is needed at
        /// this width.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        public virtual extern byte PeekByte(
                        [System.Runtime.InteropServices.InAttribute()] int Address);
        
        /// <summary>
        /// Start and Stop are singles and the other six inputs are ints, all passed by value. The
        /// five results come back as separate SAFEARRAYs converted to System.Array. Their lengths
        /// are set by the COM object, so read each array's Length instead of assuming it equals
        /// NumberOfSamples.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(8)]
        public virtual extern void TestModeSampling(
                        [System.Runtime.InteropServices.InAttribute()] int NumberOfSamples, 
                        [System.Runtime.InteropServices.InAttribute()] int SampleInterval, 
                        [System.Runtime.InteropServices.InAttribute()] int SignalInterval, 
                        [System.Runtime.InteropServices.InAttribute()] int Control, 
                        [System.Runtime.InteropServices.InAttribute()] float Start, 
                        [System.Runtime.InteropServices.InAttribute()] float Stop, 
                        [System.Runtime.InteropServices.InAttribute()] int NumberOfCycles, 
                        [System.Runtime.InteropServices.InAttribute()] int StartStop, 
                        out System.Array lplpI_ADCSafeArray, 
                        out System.Array lplpE_ADCSafeArray, 
                        out System.Array lplpA_ADCSafeArray, 
                        out System.Array lplpSignalSafeArray, 
                        out System.Array lplpTimeCountSafeArray);
        
        /// <summary>
        /// Only Subsystem is an input. Every other parameter is out and is written from the COM
        /// object's values on return. The three strings arrive as BSTRs that the marshaler turns
        /// into managed strings. ModelNo and SecurityCode are unsigned 16-bit; RevisionNumber and
        /// AssemblyNumber are single bytes.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(9)]
        public virtual extern void ReadSystemIdentity(
                        [System.Runtime.InteropServices.InAttribute()] int Subsystem, 
                        out ushort ModelNo, 
                        out int Family, 
                        out byte RevisionNumber, 
                        out byte AssemblyNumber, 
                        out ushort SecurityCode, 
                        [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] out string SerialNo, 
                        [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] out string Version, 
                        [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] out string ModelName);
        
        /// <summary>
        /// The field types mirror ReadSystemIdentity, so values read there can be passed straight
        /// back. The three strings are ref BSTRs declared with only InAttribute, so callers should
        /// not count on reading a changed string back, unlike WriteInstrumentLabel, which is marked
        /// In and Out.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(10)]
        public virtual extern void WriteSystemIdentity(
                        [System.Runtime.InteropServices.InAttribute()] int Subsystem, 
                        [System.Runtime.InteropServices.InAttribute()] ushort ModelNo, 
                        [System.Runtime.InteropServices.InAttribute()] int Family, 
                        [System.Runtime.InteropServices.InAttribute()] byte RevisionNumber, 
                        [System.Runtime.InteropServices.InAttribute()] byte AssemblyNumber, 
                        [System.Runtime.InteropServices.InAttribute()] ushort SecurityCode, 
                        [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string SerialNo, 
                        [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string Version, 
                        [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string ModelName);
        
        /// <summary>
        /// File is declared LPStr, so it crosses as a null-terminated ANSI string in the system
        /// code page, and characters outside that code page can be altered in the path the object
        /// sees. IsTestFramework is an int, not a bool, so any value can be sent, not only 0 and 1.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(11)]
        public virtual extern void FirmwareUpdate(
                        [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.LPStr)] string File, 
                        [System.Runtime.InteropServices.InAttribute()] int UpdateType, 
                        [System.Runtime.InteropServices.InAttribute()] int IsTestFramework);
        
        /// <summary>
        /// There are no arguments and no result, so a failure HRESULT from the COM object reaches
        /// the caller only as an exception raised by the runtime's interop layer.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(12)]
        public virtual extern void InitializeNvmCalib();
        
        /// <summary>
        /// Version comes back through an out BSTR. Subsystem is the same kind of int that
        /// ReadSystemIdentity takes, and that member also returns a Version string.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(13)]
        public virtual extern void ReadFirmwareVersion(
                        [System.Runtime.InteropServices.InAttribute()] int Subsystem, 
                        [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] out string Version);
        
        /// <summary>
        /// The label is returned through an out BSTR parameter rather than as the method's return
        /// value.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(14)]
        public virtual extern void ReadInstrumentLabel(
                        [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] out string InstrumentLabel);
        
        /// <summary>
        /// InstrumentLabel is marked both In and Out, so the string is sent and the caller's
        /// variable is replaced by whatever the object leaves in it. Keep the original in a
        /// separate variable if it is still needed.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(15)]
        public virtual extern void WriteInstrumentLabel(
                        [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string InstrumentLabel);
        
        /// <summary>
        /// The DispId lies outside the 1 to 22 run the other members of this class use. Keep it as
        /// declared, since late-bound callers find the member by that number.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743823)]
        public virtual extern void InitByHandle(
                        [System.Runtime.InteropServices.InAttribute()] int Handle);
        
        /// <summary>
        /// DeviceID is an int passed by value, and nothing in managed code restricts which values
        /// are sent.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(16)]
        public virtual extern void NvmEraseDevice(
                        [System.Runtime.InteropServices.InAttribute()] int DeviceID);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(17)]
        public virtual extern void ClearObjects();
        
        /// <summary>
        /// StructureVersionNo is a single, so a literal such as 1.1 arrives as about 1.10000002,
        /// not exactly 1.1. The outputs are written on return: CableId as unsigned 16-bit, two byte
        /// fields and two BSTR strings.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(18)]
        public virtual extern void ReadDynamicCableIdentity(
                        [System.Runtime.InteropServices.InAttribute()] float StructureVersionNo, 
                        out ushort CableId, 
                        [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] out string PartNo, 
                        out byte RevisionNumber, 
                        out byte AssemblyNumber, 
                        [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] out string SerialNo);
        
        /// <summary>
        /// The field types match ReadDynamicCableIdentity. PartNo and SerialNo are ref BSTRs with
        /// only InAttribute, as in WriteSystemIdentity, so they are sent in and should not be read
        /// back as results.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(19)]
        public virtual extern void WriteDynamicCableIdentity(
                        [System.Runtime.InteropServices.InAttribute()] float StructureVersionNo, 
                        [System.Runtime.InteropServices.InAttribute()] ushort CableId, 
                        [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string PartNo, 
                        [System.Runtime.InteropServices.InAttribute()] byte RevisionNumber, 
                        [System.Runtime.InteropServices.InAttribute()] byte AssemblyNumber, 
                        [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string SerialNo);
        
        /// <summary>
        /// This takes the same single-precision StructureVersionNo as the two cable-identity
        /// members, plus an int Control passed by value.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(20)]
        public virtual extern void InitializeDynamicCableEEPROM(
                        [System.Runtime.InteropServices.InAttribute()] float StructureVersionNo, 
                        [System.Runtime.InteropServices.InAttribute()] int Control);
        
        /// <summary>
        /// Multiplier is a single passed by value. No result is returned, so the caller cannot read
        /// the applied value through this member.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(21)]
        public virtual extern void SetLPIVchRangeMultiplier(
                        [System.Runtime.InteropServices.InAttribute()] float Multiplier);
        
        /// <summary>
        /// Unlike most members of this class it returns a value: the int the COM object produces
        /// for the given CtrlCommand and CtrlIndex pair.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(22)]
        public virtual extern int TestModeControl(
                        [System.Runtime.InteropServices.InAttribute()] int CtrlCommand, 
                        [System.Runtime.InteropServices.InAttribute()] int CtrlIndex);
    }
    
    /// <summary>
    ///The TalvovioDtaqChronoClass coclass exposes the following interfaces:
    ///    - TalvovioDtaqChrono
    ///    - ITalvovioDtaqChrono
    /// This class implements 1 sources:
    ///    - _ITalvovioDtaqEvents
    ///</summary>
    [System.Runtime.InteropServices.ComSourceInterfacesAttribute("TalvaRo._ITalvovioDtaqEvents\0\0")]
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [GuidAttribute("002BD5CB-D69A-4844-8F03-9A0F4683C9D8")]
    public partial class TalvovioDtaqChronoClass : ITalvovioDtaqChrono, TalvovioDtaqChrono, _ITalvovioDtaqEvents_Event {

        /// <summary>
        /// Members here use two DispId runs: one from 1610743808 for Stop through Continue, and one
        /// from 1610809344 starting at Init. Each ID must match the type library. The class also
        /// implements _ITalvovioDtaqEvents_Event, so managed handlers can attach to the event
        /// interface named in ComSourceInterfaces.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743808)]
        public virtual extern void Stop();

        /// <summary>
        /// The C# compiler inserts the default AutoRun = true at each call site, so Run() sends
        /// true. Changing the default affects only callers that are recompiled, and COM clients
        /// never see it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743809)]
        public virtual extern void Run(
            [System.Runtime.InteropServices.InAttribute()] bool AutoRun = true
        );

        /// <summary>
        /// NumPoints is In and Out: the caller's value is sent, and the variable holds the object's
        /// value afterwards, so read it again after the call. Data is a SAFEARRAY converted to
        /// System.Array; size loops by its Length and lower bound, not by the NumPoints passed in.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743810)]
        public virtual extern void Cook(
                        [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref int NumPoints, 
                        out System.Array Data);

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743811)]
        public virtual extern void ManualPoint();

        /// <summary>
        /// Pause and Continue return nothing, so a failure shows up only as an exception translated
        /// from the COM object's HRESULT.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743812)]
        public virtual extern void Pause();

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743813)]
        public virtual extern void Continue();

        /// <summary>
        /// Unlike the other Init members, this one also takes a gcDTAQCHRONO_TYPE, sent by value as
        /// its enum's underlying integer, next to the TalvovioPstat interface pointer.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610809344)]
        public virtual extern void Init(
                        [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] TalvovioPstat PSTAT, 
                        [System.Runtime.InteropServices.InAttribute()] gcDTAQCHRONO_TYPE Type);

        /// <summary>
        /// Value defaults to 0 at the call site, so SetThreshIMin(true) sends Enable = true and
        /// Value = 0. Pass Value explicitly whenever Enable is true and 0 is not meant.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610809345)]
        public virtual extern void SetThreshIMin(
            [System.Runtime.InteropServices.InAttribute()] bool Enable,
            [System.Runtime.InteropServices.InAttribute()] float Value = 0
        );

        /// <summary>
        /// Enable and Value are independent arguments, so SetThreshIMax(false, 5f) still transmits
        /// 5 together with false.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610809346)]
        public virtual extern void SetThreshIMax(
            [System.Runtime.InteropServices.InAttribute()] bool Enable,
            [System.Runtime.InteropServices.InAttribute()] float Value = 0
        );

        /// <summary>
        /// Value is a single, so a threshold of 0.3 arrives as about 0.300000012.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610809347)]
        public virtual extern void SetThreshVMin(
            [System.Runtime.InteropServices.InAttribute()] bool Enable,
            [System.Runtime.InteropServices.InAttribute()] float Value = 0
        );

        /// <summary>
        /// Nothing in the managed declaration checks that a max threshold exceeds the matching min;
        /// SetThreshVMin and SetThreshVMax are separate calls.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610809348)]
        public virtual extern void SetThreshVMax(
            [System.Runtime.InteropServices.InAttribute()] bool Enable,
            [System.Runtime.InteropServices.InAttribute()] float Value = 0
        );

        /// <summary>
        /// A whole number such as 60 is exactly representable as a single, so it is sent without
        /// rounding, unlike fractions such as 0.3.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610809349)]
        public virtual extern void SetThreshTMin(
            [System.Runtime.InteropServices.InAttribute()] bool Enable,
            [System.Runtime.InteropServices.InAttribute()] float Value = 0
        );

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610809350)]
        public virtual extern void SetThreshTMax(
                        [System.Runtime.InteropServices.InAttribute()] bool Enable,
                        [System.Runtime.InteropServices.InAttribute()] float Value = 0
        );

        /// <summary>
        /// SetStopXMin and SetStopXMax share the Enable-plus-optional-float shape. The
        /// SetStopAtDelay members below instead take one int with no Enable flag.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610809351)]
        public virtual extern void SetStopXMin(
                        [System.Runtime.InteropServices.InAttribute()] bool Enable,
                        [System.Runtime.InteropServices.InAttribute()] float Value = 0
        );

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610809352)]
        public virtual extern void SetStopXMax(
                        [System.Runtime.InteropServices.InAttribute()] bool Enable,
                        [System.Runtime.InteropServices.InAttribute()] float Value = 0
        );

        /// <summary>
        /// There is no Enable flag and no default, so every call must supply an explicit int Value.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610809353)]
        public virtual extern void SetStopAtDelayXMin(
                        [System.Runtime.InteropServices.InAttribute()] int Value);

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610809354)]
        public virtual extern void SetStopAtDelayXMax(
                        [System.Runtime.InteropServices.InAttribute()] int Value);

        /// <summary>
        /// Both point counts default to 50 at the call site, so SetDecimation(true) sends (true,
        /// 50, 50) and SetDecimation(true, 100) sends (true, 100, 50). The counts are sent even
        /// when Enable is false.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610809355)]
        public virtual extern void SetDecimation(
            [System.Runtime.InteropServices.InAttribute()] bool Enable,
            [System.Runtime.InteropServices.InAttribute()] int PreStepPts = 50,
            [System.Runtime.InteropServices.InAttribute()] int UndecStepPts = 50
        );

        /// <summary>
        /// All three arguments are enums passed by value as their underlying integers, so an
        /// integer cast to one of these types is sent unchanged even if the enum does not define
        /// it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610809356)]
        public virtual extern void RunControl(
                        [System.Runtime.InteropServices.InAttribute()] gcDTAQ_RUNCONTROL_LOCATION RunLocation, 
                        [System.Runtime.InteropServices.InAttribute()] gcDTAQ_RUNCONTROL_COMMAND Command, 
                        [System.Runtime.InteropServices.InAttribute()] gcDTAQ_RUNCONTROL_DATA Data);
    }
}
