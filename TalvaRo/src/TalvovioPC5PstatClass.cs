/*
 * Declares a COM-imported class in which each method is an extern stub: the runtime supplies the
 * bodies and forwards every call to a COM object created under the class GUID, which the
 * FCanCreate flag lets .NET code create with new. The class holds no fields, so all instrument
 * state lives in that COM object and is reached only through these calls. It implements
 * ITalvovioPC5Pstat, TalvovioPC5Pstat and _ITalvovioPstatEvents_Event, and ComSourceInterfaces
 * names the source interface whose COM events the runtime connects to .NET handlers. Many members
 * come as a read and a Set pair, range setters take a VARIANT, and Test members take physical
 * values and return an int.
 */
namespace TalvaRo
{
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.ComSourceInterfaces("TalvaRo._ITalvovioPstatEvents\0\0")]
    [System.Runtime.InteropServices.Guid("F063A468-9F93-44AE-83F3-B50F92772B7A")]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public partial class TalvovioPC5PstatClass : ITalvovioPC5Pstat, TalvovioPC5Pstat, _ITalvovioPstatEvents_Event
    {
        
        /// <summary>
        /// Section is marshalled as a BSTR that is allocated for the call and freed afterwards.
        /// DispIds start here at 1610743808 and rise by one per member in declaration order, ending
        /// at 1610743959 on IEResistorNom. Callers that bind by dispatch ID reach a member only
        /// through its number, so changing a number changes which COM member such a call runs.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743808)]
        public virtual extern void Init([System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Section);
        
        /// <summary>
        /// The result crosses as a 32-bit signed int and is returned unchanged; nothing in the
        /// declaration converts it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743809)]
        public virtual extern int _lpPstat();
        
        /// <summary>
        /// Same shape as the member above: no arguments and a plain 32-bit int result.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743810)]
        public virtual extern int _lpPstatLicense();
        
        /// <summary>
        /// The BSTR returned by the COM object is copied into a .NET string and then freed by the
        /// marshaller, so the caller is left holding no unmanaged memory.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743811)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string Label();
        
        /// <summary>
        /// The enum crosses as its underlying integer, so a number the COM side returns that
        /// matches no gcMODELNO member still arrives, as an unnamed enum value rather than an
        /// error.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743812)]
        public virtual extern TalvaRo.gcMODELNO ModelNo();
        
        /// <summary>
        /// Returned the same way as Label: a BSTR copied into a managed string.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743813)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string SerialNo();
        
        /// <summary>
        /// Takes and returns nothing; a failure that the COM object reports as an error HRESULT is
        /// raised in .NET as an exception, usually COMException, rather than being returned.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743814)]
        public virtual extern void Open();
        
        /// <summary>
        /// Safe defaults to true, so Close() compiles to Close(true); the compiler writes the
        /// default into each caller, so a changed default reaches a caller only when it is rebuilt.
        /// The bool crosses as a VARIANT_BOOL, true as -1 and false as 0.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743815)]
        public virtual extern void Close([System.Runtime.InteropServices.In()] bool Safe= true);
        
        /// <summary>
        /// Signal is passed as a COM interface pointer; if the caller hands over a managed
        /// implementation of ITalvovioSignal, the runtime builds a COM-callable wrapper so the COM
        /// side can call back into it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743816)]
        public virtual extern void SetSignal([System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] TalvaRo.ITalvovioSignal Signal);
        
        /// <summary>
        /// Takes no arguments, so whatever it works on has to be reachable from the COM object
        /// already.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743817)]
        public virtual extern void InitSignal();
        
        /// <summary>
        /// Voltage crosses as a 4-byte float; a double argument must be cast and keeps about seven
        /// significant digits.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743818)]
        public virtual extern void SetVoltage([System.Runtime.InteropServices.In()] float Voltage);
        
        /// <summary>
        /// Returns a float from the COM object; nothing in the declaration ties that value to the
        /// argument.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743819)]
        public virtual extern float SetBias([System.Runtime.InteropServices.In()] float Voltage);
        
        /// <summary>
        /// Same float-in, float-out shape as SetBias.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743820)]
        public virtual extern float SetScan([System.Runtime.InteropServices.In()] float Voltage);
        
        /// <summary>
        /// ScanRange is an object marshalled as a VARIANT (UnmanagedType.Struct), so its runtime
        /// type picks the VARIANT type: a boxed int goes as VT_I4, a float as VT_R4, a double as
        /// VT_R8.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743821)]
        public virtual extern int SetScanRange([System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object ScanRange);
        
        /// <summary>
        /// Both arguments are floats, so passing Voltage2 before Voltage1 still compiles; named
        /// arguments keep the order visible at the call site.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743822)]
        public virtual extern int TestScanRange([System.Runtime.InteropServices.In()] float Voltage1, [System.Runtime.InteropServices.In()] float Voltage2);
        
        /// <summary>
        /// The range is an int here, the same type IERange returns, and the result is a float.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743823)]
        public virtual extern float GstatRatio([System.Runtime.InteropServices.In()] int IERange);
        
        /// <summary>
        /// Only FbMode is required: SetIruptMode(mode) compiles to SetIruptMode(mode,
        /// gcEUCALCMODE.EuNone, 0, 0, 1), because the compiler copies each default into the call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743824)]
        public virtual extern void SetIruptMode([System.Runtime.InteropServices.In()] TalvaRo.gcIRUPTMODE FbMode, [System.Runtime.InteropServices.In()] TalvaRo.gcEUCALCMODE EuMode= TalvaRo.gcEUCALCMODE.EuNone, [System.Runtime.InteropServices.In()] float Timer= 0, [System.Runtime.InteropServices.In()] float Eoc= 0, [System.Runtime.InteropServices.In()] float Gain= 1);
        
        /// <summary>
        /// CalType is a plain int, not an enum, so no compile-time check limits it to values the
        /// COM side accepts; the date comes back as a BSTR.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743825)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string CalDate([System.Runtime.InteropServices.In()] int CalType);
        
        /// <summary>
        /// CalDate goes by reference but is marked In, so the string is copied to the COM side only
        /// and a change made there is not copied back; the argument must still be a variable
        /// because of ref.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743826)]
        public virtual extern void SetCalDate([System.Runtime.InteropServices.In()] int CalType, [System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string CalDate);
        
        /// <summary>
        /// Reads the cell state as a gcCELLSTATE, which crosses as its underlying integer.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743827)]
        public virtual extern TalvaRo.gcCELLSTATE Cell();
        
        /// <summary>
        /// Like the other Set members taking an enum, it returns a value of the same enum type,
        /// which the caller can compare with the one it passed.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743828)]
        public virtual extern TalvaRo.gcCELLSTATE SetCell([System.Runtime.InteropServices.In()] TalvaRo.gcCELLSTATE CellState);
        
        /// <summary>
        /// Reads the control mode as a gcCTRLMODE enum value.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743829)]
        public virtual extern TalvaRo.gcCTRLMODE CtrlMode();
        
        /// <summary>
        /// The parameter shares its name with the CtrlMode method, which C# allows; the enum value
        /// still crosses as its integer.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743830)]
        public virtual extern TalvaRo.gcCTRLMODE SetCtrlMode([System.Runtime.InteropServices.In()] TalvaRo.gcCTRLMODE CtrlMode);
        
        /// <summary>
        /// The read gives an int while SetCASpeed takes an object, so a value read here goes back
        /// through the setter as a boxed int, that is a VT_I4 VARIANT.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743831)]
        public virtual extern int CASpeed();
        
        /// <summary>
        /// CASpeed is marshalled as a VARIANT: passing 3 sends VT_I4 3 and passing 3.0 sends VT_R8
        /// 3.0, and the COM object decides how it treats each.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743832)]
        public virtual extern int SetCASpeed([System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object CASpeed);
        
        /// <summary>
        /// Frequency is a float with 24 significant bits, so whole numbers above 16777216 can no
        /// longer all be held exactly.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743833)]
        public virtual extern int TestCASpeed([System.Runtime.InteropServices.In()] float Frequency);
        
        /// <summary>
        /// Reads the stability setting as a gcIESTABILITY value.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743834)]
        public virtual extern TalvaRo.gcIESTABILITY IEStability();
        
        /// <summary>
        /// Enum in, same enum type out, matching the other enum setters.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743835)]
        public virtual extern TalvaRo.gcIESTABILITY SetIEStability([System.Runtime.InteropServices.In()] TalvaRo.gcIESTABILITY Stability);
        
        /// <summary>
        /// Reads the current sign convention setting as a gcICONVENTION value.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743836)]
        public virtual extern TalvaRo.gcICONVENTION IConvention();
        
        /// <summary>
        /// Enum in, same enum type out.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743837)]
        public virtual extern TalvaRo.gcICONVENTION SetIConvention([System.Runtime.InteropServices.In()] TalvaRo.gcICONVENTION Convention);
        
        /// <summary>
        /// Reads the grounding setting as a gcGROUND value.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743838)]
        public virtual extern TalvaRo.gcGROUND Ground();
        
        /// <summary>
        /// Enum in, same enum type out.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743839)]
        public virtual extern TalvaRo.gcGROUND SetGround([System.Runtime.InteropServices.In()] TalvaRo.gcGROUND Ground);
        
        /// <summary>
        /// Reads the sense speed as a gcSENSESPEED value.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743840)]
        public virtual extern TalvaRo.gcSENSESPEED SenseSpeed();
        
        /// <summary>
        /// As with SetCtrlMode, the parameter name matches a method name; the value crosses as its
        /// integer.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743841)]
        public virtual extern TalvaRo.gcSENSESPEED SetSenseSpeed([System.Runtime.InteropServices.In()] TalvaRo.gcSENSESPEED SenseSpeed);
        
        /// <summary>
        /// The bool result crosses as a VARIANT_BOOL, and the marshaller turns any nonzero value
        /// into true.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743842)]
        public virtual extern bool SenseSpeedMode();
        
        /// <summary>
        /// Bool in, bool out, both as VARIANT_BOOL.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743843)]
        public virtual extern bool SetSenseSpeedMode([System.Runtime.InteropServices.In()] bool SenseSpeedMode);
        
        /// <summary>
        /// Reads an on or off flag as a bool.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743844)]
        public virtual extern bool PosFeedEnable();
        
        /// <summary>
        /// Bool in, bool out.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743845)]
        public virtual extern bool SetPosFeedEnable([System.Runtime.InteropServices.In()] bool PosFeedEnable);
        
        /// <summary>
        /// Resistance is read as a 4-byte float.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743846)]
        public virtual extern float PosFeedResistance();
        
        /// <summary>
        /// Float in, float out; a double must be cast before the call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743847)]
        public virtual extern float SetPosFeedResistance([System.Runtime.InteropServices.In()] float PosFeedResistance);
        
        /// <summary>
        /// Reads the analog output level as a float.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743848)]
        public virtual extern float AnalogOut();
        
        /// <summary>
        /// Out is a float parameter, not an out parameter; only the name is shared with the C#
        /// keyword's meaning.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743849)]
        public virtual extern float SetAnalogOut([System.Runtime.InteropServices.In()] float Out);
        
        /// <summary>
        /// The 16-bit result is signed, so a pattern with bit 15 set reads negative; masking with
        /// 0xFFFF into an int shows it unsigned, for example -32768 becomes 0x8000.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743850)]
        public virtual extern short DigitalOut();
        
        /// <summary>
        /// Out and Mask are signed 16-bit, so a pattern such as 0xFFFF has to be written
        /// unchecked((short)0xFFFF), which is -1, because the literal alone does not fit in a
        /// short.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743851)]
        public virtual extern short SetDigitalOut([System.Runtime.InteropServices.In()] short Out, [System.Runtime.InteropServices.In()] short Mask);
        
        /// <summary>
        /// Same signed 16-bit form as DigitalOut, so bit 15 set reads as a negative number.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743852)]
        public virtual extern short DigitalIn();
        
        /// <summary>
        /// Reads a bool flag, crossing as VARIANT_BOOL.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743853)]
        public virtual extern bool DDSEnable();
        
        /// <summary>
        /// Bool in, bool out.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743854)]
        public virtual extern bool SetDDSEnable([System.Runtime.InteropServices.In()] bool DDSEnable);
        
        /// <summary>
        /// Amplitude read as a float.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743855)]
        public virtual extern float DDSAmpl();
        
        /// <summary>
        /// Float in, float out.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743856)]
        public virtual extern float SetDDSAmpl([System.Runtime.InteropServices.In()] float DDSAmpl);
        
        /// <summary>
        /// An int counterpart of DDSAmpl; the two are separate COM members and nothing on the .NET
        /// side converts one into the other.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743857)]
        public virtual extern int DDSAmplBits();
        
        /// <summary>
        /// Int in, int out.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743858)]
        public virtual extern int SetDDSAmplBits([System.Runtime.InteropServices.In()] int DDSAmplBits);
        
        /// <summary>
        /// Unlike the other frequency values, this one crosses as an 8-byte double: 1234567.89
        /// keeps its decimals as a double but would become 1234567.875 as a float.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743859)]
        public virtual extern double DDSFreq();
        
        /// <summary>
        /// Double in, double out, so no precision is lost on the .NET side of the call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743860)]
        public virtual extern double SetDDSFreq([System.Runtime.InteropServices.In()] double DDSFreq);
        
        /// <summary>
        /// Upper frequency limit read as a float, the same width TestCASpeed and the TestAC members
        /// take.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743861)]
        public virtual extern float FreqLimitUpper();
        
        /// <summary>
        /// Lower frequency limit, also a float.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743862)]
        public virtual extern float FreqLimitLower();
        
        /// <summary>
        /// The current range is an int here, the same int form that FindIERange returns.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743863)]
        public virtual extern int IERange();
        
        /// <summary>
        /// Range is a VARIANT, so SetIERange(3) sends VT_I4 3; the int result can be compared with
        /// IERange afterwards.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743864)]
        public virtual extern int SetIERange([System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object Range);
        
        /// <summary>
        /// Current crosses as a float, and the int result is in the same form as IERange.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743865)]
        public virtual extern int TestIERange([System.Runtime.InteropServices.In()] float Current);
        
        /// <summary>
        /// Five floats in the order CurrentAC, VoltageAC, CurrentDC, VoltageDC, Frequency; any swap
        /// still compiles, so named arguments are the only guard on the order.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743866)]
        public virtual extern int TestIERangeAC([System.Runtime.InteropServices.In()] float CurrentAC, [System.Runtime.InteropServices.In()] float VoltageAC, [System.Runtime.InteropServices.In()] float CurrentDC, [System.Runtime.InteropServices.In()] float VoltageDC, [System.Runtime.InteropServices.In()] float Frequency);
        
        /// <summary>
        /// Reads the range mode flag as a bool.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743867)]
        public virtual extern bool IERangeMode();
        
        /// <summary>
        /// Bool in, bool out.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743868)]
        public virtual extern bool SetIERangeMode([System.Runtime.InteropServices.In()] bool RangeMode);
        
        /// <summary>
        /// Lower limit read as an int, the same type as the range values.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743869)]
        public virtual extern int IERangeLowerLimit();
        
        /// <summary>
        /// Takes an int directly, not a VARIANT as SetIERange does.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743870)]
        public virtual extern int SetIERangeLowerLimit([System.Runtime.InteropServices.In()] int RangeLowerLimit);
        
        /// <summary>
        /// Range is an int index and the result a float; IEResistorNom has the same signature.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743871)]
        public virtual extern float IEResistor([System.Runtime.InteropServices.In()] int Range);
        
        /// <summary>
        /// Takes no input and returns an int in the same form IERange returns.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743872)]
        public virtual extern int FindIERange();
        
        /// <summary>
        /// The Vch, Ich and Ach groups that follow repeat one set of shapes: an int range read, a
        /// VARIANT range set, a float Test, a Test taking a value and a frequency, a bool mode
        /// pair, a float offset pair, a bool offset-enable pair, an int filter read, a VARIANT
        /// filter set, a float filter Test, a Find and a float Measure.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743873)]
        public virtual extern int VchRange();
        
        /// <summary>
        /// Range is a VARIANT; a boxed int goes as VT_I4.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743874)]
        public virtual extern int SetVchRange([System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object Range);
        
        /// <summary>
        /// Voltage crosses as a float; the int result is in the same form as VchRange.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743875)]
        public virtual extern int TestVchRange([System.Runtime.InteropServices.In()] float Voltage);
        
        /// <summary>
        /// Two floats, value then frequency; swapping them still compiles.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743876)]
        public virtual extern int TestVchRangeAC([System.Runtime.InteropServices.In()] float Voltage, [System.Runtime.InteropServices.In()] float Frequency);
        
        /// <summary>
        /// Reads the range mode flag as a bool.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743877)]
        public virtual extern bool VchRangeMode();
        
        /// <summary>
        /// Bool in, bool out.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743878)]
        public virtual extern bool SetVchRangeMode([System.Runtime.InteropServices.In()] bool RangeMode);
        
        /// <summary>
        /// Offset read as a float.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743879)]
        public virtual extern float VchOffset();
        
        /// <summary>
        /// Float in, float out.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743880)]
        public virtual extern float SetVchOffset([System.Runtime.InteropServices.In()] float Offset);
        
        /// <summary>
        /// Reads the offset enable flag.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743881)]
        public virtual extern bool VchOffsetEnable();
        
        /// <summary>
        /// Bool in, bool out.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743882)]
        public virtual extern bool SetVchOffsetEnable([System.Runtime.InteropServices.In()] bool OffsetEnable);
        
        /// <summary>
        /// Filter setting read as an int.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743883)]
        public virtual extern int VchFilter();
        
        /// <summary>
        /// Filter is a VARIANT, like the range setters, so its boxed type decides the VARIANT type.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743884)]
        public virtual extern int SetVchFilter([System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object Filter);
        
        /// <summary>
        /// Frequency is a float; the int result matches the VchFilter form.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743885)]
        public virtual extern int TestVchFilter([System.Runtime.InteropServices.In()] float Frequency);
        
        /// <summary>
        /// No input; returns an int in the VchRange form.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743886)]
        public virtual extern int FindVchRange();
        
        /// <summary>
        /// Returns one float reading from the COM object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743887)]
        public virtual extern float MeasureV();
        
        /// <summary>
        /// Start of the Ich group, with the same shapes as the Vch group above.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743888)]
        public virtual extern int IchRange();
        
        /// <summary>
        /// Range is a VARIANT; SetIchRange(2) sends VT_I4 2.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743889)]
        public virtual extern int SetIchRange([System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object Range);
        
        /// <summary>
        /// The parameter is named Voltage and crosses as a float.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743890)]
        public virtual extern int TestIchRange([System.Runtime.InteropServices.In()] float Voltage);
        
        /// <summary>
        /// Two floats, value then frequency.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743891)]
        public virtual extern int TestIchRangeAC([System.Runtime.InteropServices.In()] float Voltage, [System.Runtime.InteropServices.In()] float Frequency);
        
        /// <summary>
        /// Reads the range mode flag.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743892)]
        public virtual extern bool IchRangeMode();
        
        /// <summary>
        /// Bool in, bool out.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743893)]
        public virtual extern bool SetIchRangeMode([System.Runtime.InteropServices.In()] bool RangeMode);
        
        /// <summary>
        /// Offset read as a float.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743894)]
        public virtual extern float IchOffset();
        
        /// <summary>
        /// Float in, float out.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743895)]
        public virtual extern float SetIchOffset([System.Runtime.InteropServices.In()] float Offset);
        
        /// <summary>
        /// Reads the offset enable flag.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743896)]
        public virtual extern bool IchOffsetEnable();
        
        /// <summary>
        /// Bool in, bool out.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743897)]
        public virtual extern bool SetIchOffsetEnable([System.Runtime.InteropServices.In()] bool OffsetEnable);
        
        /// <summary>
        /// Filter setting read as an int.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743898)]
        public virtual extern int IchFilter();
        
        /// <summary>
        /// Filter is a VARIANT.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743899)]
        public virtual extern int SetIchFilter([System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object Filter);
        
        /// <summary>
        /// Frequency is a float.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743900)]
        public virtual extern int TestIchFilter([System.Runtime.InteropServices.In()] float Frequency);
        
        /// <summary>
        /// No input; int result.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743901)]
        public virtual extern int FindIchRange();
        
        /// <summary>
        /// Returns one float reading.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743902)]
        public virtual extern float MeasureI();
        
        /// <summary>
        /// Start of the Ach group, again with the Vch shapes.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743903)]
        public virtual extern int AchRange();
        
        /// <summary>
        /// Range is a VARIANT.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743904)]
        public virtual extern int SetAchRange([System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object Range);
        
        /// <summary>
        /// Voltage crosses as a float.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743905)]
        public virtual extern int TestAchRange([System.Runtime.InteropServices.In()] float Voltage);
        
        /// <summary>
        /// Two floats, value then frequency.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743906)]
        public virtual extern int TestAchRangeAC([System.Runtime.InteropServices.In()] float Voltage, [System.Runtime.InteropServices.In()] float Frequency);
        
        /// <summary>
        /// Reads the range mode flag.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743907)]
        public virtual extern bool AchRangeMode();
        
        /// <summary>
        /// Bool in, bool out.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743908)]
        public virtual extern bool SetAchRangeMode([System.Runtime.InteropServices.In()] bool RangeMode);
        
        /// <summary>
        /// Offset read as a float.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743909)]
        public virtual extern float AchOffset();
        
        /// <summary>
        /// Float in, float out.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743910)]
        public virtual extern float SetAchOffset([System.Runtime.InteropServices.In()] float Offset);
        
        /// <summary>
        /// Reads the offset enable flag.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743911)]
        public virtual extern bool AchOffsetEnable();
        
        /// <summary>
        /// Bool in, bool out.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743912)]
        public virtual extern bool SetAchOffsetEnable([System.Runtime.InteropServices.In()] bool OffsetEnable);
        
        /// <summary>
        /// Filter setting read as an int.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743913)]
        public virtual extern int AchFilter();
        
        /// <summary>
        /// Filter is a VARIANT.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743914)]
        public virtual extern int SetAchFilter([System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object Filter);
        
        /// <summary>
        /// Frequency is a float.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743915)]
        public virtual extern int TestAchFilter([System.Runtime.InteropServices.In()] float Frequency);
        
        /// <summary>
        /// No input; int result.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743916)]
        public virtual extern int FindAchRange();
        
        /// <summary>
        /// Returns one float reading.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743917)]
        public virtual extern float MeasureA();
        
        /// <summary>
        /// A single float read with no paired setter in this class.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743918)]
        public virtual extern float ScanLimitAC();
        
        /// <summary>
        /// Range read as an int.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743919)]
        public virtual extern int FC350VRange();
        
        /// <summary>
        /// Range is a VARIANT, like the other range setters.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743920)]
        public virtual extern int SetFC350VRange([System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object Range);
        
        /// <summary>
        /// Voltage crosses as a float.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743921)]
        public virtual extern int TestFC350VRange([System.Runtime.InteropServices.In()] float Voltage);
        
        /// <summary>
        /// Multiplier read as a float.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743922)]
        public virtual extern float FC350VRangeMultiplier();
        
        /// <summary>
        /// Reads a gcFC350IDIVISOR value.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743923)]
        public virtual extern TalvaRo.gcFC350IDIVISOR FC350IDivisor();
        
        /// <summary>
        /// Enum in, same enum type out.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743924)]
        public virtual extern TalvaRo.gcFC350IDIVISOR SetFC350IDivisor([System.Runtime.InteropServices.In()] TalvaRo.gcFC350IDIVISOR Divisor);
        
        /// <summary>
        /// Reads the enable flag as a bool.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743925)]
        public virtual extern bool ExtSrceEnable();
        
        /// <summary>
        /// Bool in, bool out.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743926)]
        public virtual extern bool SetExtSrceEnable([System.Runtime.InteropServices.In()] bool ExtSrceEnable);
        
        /// <summary>
        /// Unlike the other Test members it takes no value, and it returns a bool rather than an
        /// int.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743927)]
        public virtual extern bool TestIsOpen();
        
        /// <summary>
        /// The result is a BSTR copied into a managed string.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743928)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string State();
        
        /// <summary>
        /// Key and Count go by reference but are marked In, so only their values on entry reach the
        /// COM side; CalibConst is Out and arrives as a System.Array built from the returned
        /// SAFEARRAY, whose element type and bounds come from the COM side, so read it with
        /// GetLowerBound and GetUpperBound.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743929)]
        public virtual extern void CalibKey([System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string Key, [System.Runtime.InteropServices.In()] ref int Count, [System.Runtime.InteropServices.Out()] out System.Array CalibConst);
        
        /// <summary>
        /// CalibConst is a ref System.Array marked In, so it is marshalled to a SAFEARRAY for the
        /// call and not copied back.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743930)]
        public virtual extern void SetCalibKey([System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string Key, [System.Runtime.InteropServices.In()] ref System.Array CalibConst);
        
        /// <summary>
        /// No arguments and no result; errors arrive only as exceptions.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743931)]
        public virtual extern void WriteCalib();
        
        /// <summary>
        /// SampleTime crosses as a float; the int result is in the range form.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743932)]
        public virtual extern int TestIERangeST([System.Runtime.InteropServices.In()] float SampleTime);
        
        /// <summary>
        /// Takes a float directly, unlike SetIERange, which takes a VARIANT.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743933)]
        public virtual extern int SetIERangeST([System.Runtime.InteropServices.In()] float SampleTime);
        
        /// <summary>
        /// The Set member comes before its read here, the reverse of the earlier pairs, and its
        /// DispId follows that order.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743934)]
        public virtual extern TalvaRo.gcACHSELECT SetAchSelect([System.Runtime.InteropServices.In()] TalvaRo.gcACHSELECT Input);
        
        /// <summary>
        /// Reads the input selection as a gcACHSELECT value.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743935)]
        public virtual extern TalvaRo.gcACHSELECT AchSelect();
        
        /// <summary>
        /// Capability goes by reference, so a literal cannot be passed directly and has to be
        /// copied into a local first; the bool result crosses as VARIANT_BOOL.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743936)]
        public virtual extern bool Has([System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string Capability);
        
        /// <summary>
        /// Enum in, int out.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743937)]
        public virtual extern int CableId([System.Runtime.InteropServices.In()] TalvaRo.gcCABLEIDSELECT CableIdSelect);
        
        /// <summary>
        /// Enum in, same enum type out.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743938)]
        public virtual extern TalvaRo.gcCOMPLIANCEVOLTAGE SetComplianceVoltage([System.Runtime.InteropServices.In()] TalvaRo.gcCOMPLIANCEVOLTAGE ComplianceSelect);
        
        /// <summary>
        /// Reads a gcCOMPLIANCEVOLTAGE value.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743939)]
        public virtual extern TalvaRo.gcCOMPLIANCEVOLTAGE ComplianceVoltage();
        
        /// <summary>
        /// Enum in, same enum type out.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743940)]
        public virtual extern TalvaRo.gcELECTROMETER SetElectrometer([System.Runtime.InteropServices.In()] TalvaRo.gcELECTROMETER ElectrometerSelect);
        
        /// <summary>
        /// Reads a gcELECTROMETER value.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743941)]
        public virtual extern TalvaRo.gcELECTROMETER Electrometer();
        
        /// <summary>
        /// Returns nothing, unlike the Set members that return a value.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743942)]
        public virtual extern void SetMasterSerfEnable([System.Runtime.InteropServices.In()] bool Enable);
        
        /// <summary>
        /// Enum in, same enum type out.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743943)]
        public virtual extern TalvaRo.gcTHERMOSELECT SetThermoSelect([System.Runtime.InteropServices.In()] TalvaRo.gcTHERMOSELECT Setting);
        
        /// <summary>
        /// Reads a gcTHERMOSELECT value.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743944)]
        public virtual extern TalvaRo.gcTHERMOSELECT ThermoSelect();
        
        /// <summary>
        /// The result is a BSTR copied into a managed string.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743945)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string Tier();
        
        /// <summary>
        /// Lower limit read as an int, the same type CASpeed returns.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743946)]
        public virtual extern int CASpeedLowerLim();
        
        /// <summary>
        /// Upper limit read as an int.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743947)]
        public virtual extern int CASpeedUpperLim();
        
        /// <summary>
        /// ProductName goes by value as a BSTR, unlike the ref strings in Has and SetCalDate, so a
        /// literal can be passed.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743948)]
        public virtual extern void CheckAuth([System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string ProductName);
        
        /// <summary>
        /// Shares its name with Init's parameter; the result is a BSTR copied into a managed
        /// string.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743949)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string Section();
        
        /// <summary>
        /// Multiplier read as a float.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743950)]
        public virtual extern float LPIVchRangeMultiplier();
        
        /// <summary>
        /// Channel read as an int.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743951)]
        public virtual extern int MUXChannel();
        
        /// <summary>
        /// Takes an int directly, not a VARIANT as the range setters do.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743952)]
        public virtual extern int SetMUXChannel([System.Runtime.InteropServices.In()] int Channel);
        
        /// <summary>
        /// Control type and int index in, BSTR out.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743953)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string ControlLabel([System.Runtime.InteropServices.In()] TalvaRo.gcPSTAT_CONTROL_TYPE ControlType, [System.Runtime.InteropServices.In()] int Index);
        
        /// <summary>
        /// Returns a SAFEARRAY as System.Array; its element type and lower bound come from the COM
        /// side, so index from GetLowerBound rather than from 0.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743954)]
        public virtual extern System.Array ControlTagList([System.Runtime.InteropServices.In()] TalvaRo.gcPSTAT_CONTROL_TYPE ControlType);
        
        /// <summary>
        /// Same array form as ControlTagList.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743955)]
        public virtual extern System.Array ControlPromptList([System.Runtime.InteropServices.In()] TalvaRo.gcPSTAT_CONTROL_TYPE ControlType);
        
        /// <summary>
        /// Same array form as ControlTagList.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743956)]
        public virtual extern System.Array ControlValueList([System.Runtime.InteropServices.In()] TalvaRo.gcPSTAT_CONTROL_TYPE ControlType);
        
        /// <summary>
        /// Same arguments as ControlLabel, returning a single BSTR.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743957)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string ControlTag([System.Runtime.InteropServices.In()] TalvaRo.gcPSTAT_CONTROL_TYPE ControlType, [System.Runtime.InteropServices.In()] int Index);
        
        /// <summary>
        /// Returns one float reading.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743958)]
        public virtual extern float MeasureT();
        
        /// <summary>
        /// Same int-in, float-out shape as IEResistor, under its own DispId, 1610743959, the last
        /// in the class.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743959)]
        public virtual extern float IEResistorNom([System.Runtime.InteropServices.In()] int Range);
    }
}
