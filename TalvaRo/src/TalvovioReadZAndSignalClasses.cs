/*
 * Declares .NET wrappers for COM classes so that managed code can create these objects and call
 * them directly. Each class is marked ComImport with a Guid and has no body of its own: every
 * method is extern, and the runtime forwards each call to the COM object created from that class
 * identifier. TalvovioReadZClass is a large set of setters and parameterless getters, and it also
 * names an event source interface. The seven signal classes each take a TalvovioPstat in Init, and
 * each one also implements ITalvovioSignal with the same _lpSignal and SetAcquisitionControl
 * signatures. That shared interface lets any of them be passed wherever that interface is
 * expected.
 */
namespace TalvaRo
{
    using System;
    using System.Runtime.InteropServices;

    [ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FCanCreate), Guid("9A80906D-F3F5-4628-B89E-7739978022B9")]
    [ComSourceInterfaces("TalvaRo._ITalvovioReadZEvents\0\0")]
    [ComImport]
    public partial class TalvovioReadZClass : ITalvovioReadZ, TalvovioReadZ, _ITalvovioReadZEvents_Event
    {
        /// <summary>
        /// The DispId values on this class go up by one for each method, in declaration order. Init
        /// passes PSTAT as a COM interface pointer because of the MarshalAs(Interface) attribute,
        /// not as a copied value.
        /// </summary>
        [DispId(0x60020000)]
        public virtual extern void Init([In, MarshalAs(UnmanagedType.Interface)] TalvovioPstat PSTAT);
        [DispId(0x60020001)]
        public virtual extern void Measure([In] float Frequency, [In] float Amplitude);
        /// <summary>
        /// NumPoints is marshalled both into and out of the call, so after Cook returns the
        /// caller's variable holds whatever the COM side wrote back. Data is out-only and comes
        /// back as a SAFEARRAY mapped to System.Array, so its element type is not fixed by this
        /// declaration and the caller must cast the elements.
        /// </summary>
        [DispId(0x60020002)]
        public virtual extern void Cook([In, Out] ref int NumPoints, out Array Data);
        [DispId(0x60020003)]
        public virtual extern void SetSpeed([In] gcREADZSPEED Speed);
        /// <summary>
        /// Nothing in this wrapper compares Min with Max or checks their range. Whatever happens
        /// with reversed or negative limits is decided by the COM object.
        /// </summary>
        [DispId(0x60020004)]
        public virtual extern void SetCycleLim([In] int Min, [In] int Max);
        [DispId(0x60020005)]
        public virtual extern void SetZmod([In] float Zmod);
        /// <summary>
        /// This getter and the parameterless float and int getters below each return one value that
        /// the COM object supplies. The wrapper has no fields, so every call goes back across to
        /// the object instead of reading a cached copy.
        /// </summary>
        [DispId(0x60020006)]
        public virtual extern float Vreal();
        [DispId(0x60020007)]
        public virtual extern float Vimag();
        [DispId(0x60020008)]
        public virtual extern float Vsig();
        [DispId(0x60020009)]
        public virtual extern float Vdc();
        [DispId(0x6002000a)]
        public virtual extern float Ireal();
        [DispId(0x6002000b)]
        public virtual extern float Iimag();
        [DispId(0x6002000c)]
        public virtual extern float Isig();
        [DispId(0x6002000d)]
        public virtual extern float Idc();
        [DispId(0x6002000e)]
        public virtual extern float Zreal();
        [DispId(0x6002000f)]
        public virtual extern float Zimag();
        [DispId(0x60020010)]
        public virtual extern float Zsig();
        [DispId(0x60020011)]
        public virtual extern float Zfreq();
        [DispId(0x60020012)]
        public virtual extern float Imod();
        [DispId(0x60020013)]
        public virtual extern float Iphz();
        [DispId(0x60020014)]
        public virtual extern float Vmod();
        [DispId(0x60020015)]
        public virtual extern float Vphz();
        /// <summary>
        /// Zmod here is a parameterless getter, and SetZmod above is the setter of the same name.
        /// They are separate dispatch members, and the code alone does not prove that one returns
        /// what the other set.
        /// </summary>
        [DispId(0x60020016)]
        public virtual extern float Zmod();
        [DispId(0x60020017)]
        public virtual extern float Zphz();
        [DispId(0x60020018)]
        public virtual extern float Gain();
        [DispId(0x60020019)]
        public virtual extern float VNoise();
        [DispId(0x6002001a)]
        public virtual extern float INoise();
        [DispId(0x6002001b)]
        public virtual extern float IENoise();
        [DispId(0x6002001c)]
        public virtual extern int IERange();
        /// <summary>
        /// SetGain, SetVNoise, SetINoise, SetIENoise and SetIdc each pass one float in by value.
        /// Each of them matches a parameterless getter of the same name declared above.
        /// </summary>
        [DispId(0x6002001d)]
        public virtual extern void SetGain([In] float Gain);
        [DispId(0x6002001e)]
        public virtual extern void SetVNoise([In] float VNoise);
        [DispId(0x6002001f)]
        public virtual extern void SetINoise([In] float INoise);
        [DispId(0x60020020)]
        public virtual extern void SetIENoise([In] float IENoise);
        [DispId(0x60020021)]
        public virtual extern void SetIdc([In] float Idc);
        /// <summary>
        /// The BSTR that comes back is marshalled into a managed string by the interop layer.
        /// </summary>
        [DispId(0x60020022)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string StatusMessage();
        [DispId(0x60020023)]
        public virtual extern void Stop();
        /// <summary>
        /// In COM interop, bool parameters and bool returns are marshalled as VARIANT_BOOL by
        /// default. EnableDriftCor sets the flag and DriftCor reads it back.
        /// </summary>
        [DispId(0x60020024)]
        public virtual extern void EnableDriftCor([In] bool Enable);
        [DispId(0x60020025)]
        public virtual extern bool DriftCor();
        [DispId(0x60020026)]
        public virtual extern float ZrealDrift();
        [DispId(0x60020027)]
        public virtual extern float ZimagDrift();
        [DispId(0x60020028)]
        public virtual extern float ZmodDrift();
        [DispId(0x60020029)]
        public virtual extern float ZphzDrift();
        /// <summary>
        /// The four harmonic getters return SAFEARRAYs without a declared element type.
        /// HarmonicsCount is a separate call, so a caller has to check each array's own Length
        /// before indexing and not rely on that count alone.
        /// </summary>
        [DispId(0x6002002a)]
        public virtual extern Array HarmonicCurrentReal();
        [DispId(0x6002002b)]
        public virtual extern Array HarmonicCurrentImag();
        [DispId(0x6002002c)]
        public virtual extern Array HarmonicVoltageReal();
        [DispId(0x6002002d)]
        public virtual extern Array HarmonicVoltageImag();
        [DispId(0x6002002e)]
        public virtual extern int HarmonicsCount();
        /// <summary>
        /// EnableTHD and THD are a set-and-read pair that uses the same bool marshalling as
        /// EnableDriftCor and DriftCor.
        /// </summary>
        [DispId(0x6002002f)]
        public virtual extern void EnableTHD([In] bool Enable);
        [DispId(0x60020030)]
        public virtual extern bool THD();
        [DispId(0x60020031)]
        public virtual extern float Ithd();
        [DispId(0x60020032)]
        public virtual extern float Vthd();
    }

    /// <summary>
    /// This coclass exposes ITalvovioSignalArray2 and also the shared ITalvovioSignal, so one
    /// instance can be configured through Init and Tweak and then handed on as a generic signal.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FCanCreate), Guid("83883F2B-EA73-4BBB-9C6B-83EAE96F8675")]
    [ComImport]
    public class TalvovioSignalArray2Class : ITalvovioSignalArray2, TalvovioSignalArray2, ITalvovioSignal
    {
        /// <summary>
        /// SignalArray and RepeatArray are passed by ref but marked In only. Any change the COM
        /// side makes to them is therefore not copied back into the caller's variables.
        /// </summary>
        [DispId(0x60020000)]
        public virtual extern void Init([In, MarshalAs(UnmanagedType.Interface)] TalvovioPstat PSTAT, [In] float Bias, [In] int Cycles, [In] float SampleRate, [In] int LevelsPerCycle, [In] ref Array SignalArray, [In] ref Array RepeatArray, [In] gcBIASMODE BiasMode, [In] gcCTRLMODE CtrlMode);
        /// <summary>
        /// Tweak takes the same values as Init except PSTAT and CtrlMode, and adds a
        /// gcSIGTWEAKSTYLE Style argument.
        /// </summary>
        [DispId(0x60020001)]
        public virtual extern void Tweak([In] float Bias, [In] int Cycles, [In] float SampleRate, [In] int LevelsPerCycle, [In] ref Array SignalArray, [In] ref Array RepeatArray, [In] gcBIASMODE BiasMode, [In] gcSIGTWEAKSTYLE Style);
        /// <summary>
        /// Unlike Init and Tweak, this member and SetAcquisitionControl carry no DispId attribute
        /// in this class.
        /// </summary>
        public virtual extern int _lpSignal();
        /// <summary>
        /// Each object argument is marshalled as a VARIANT because of UnmanagedType.Struct. Any
        /// boxed value can be passed, and a null reference goes across as VT_EMPTY.
        /// </summary>
        public virtual extern void SetAcquisitionControl([In] gcACQUISITIONMODE AcqMode, [MarshalAs(UnmanagedType.Struct), In] object AcqBasePeriod, [MarshalAs(UnmanagedType.Struct), In] object SampleRate, [MarshalAs(UnmanagedType.Struct), In] object DutyCycle);
    }

    /// <summary>
    /// Compared with the Array2 class, Init and Tweak here have no Bias, RepeatArray or BiasMode
    /// arguments, and they take SamplesPerCycle where Array2 takes LevelsPerCycle.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None), ComImport, Guid("52422657-4FFF-47E9-8511-48B3550C2EFE"), TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class TalvovioSignalArrayClass : ITalvovioSignalArray, TalvovioSignalArray, ITalvovioSignal
    {
        [DispId(0x60020000)]
        public virtual extern void Init([In, MarshalAs(UnmanagedType.Interface)] TalvovioPstat PSTAT, [In] int Cycles, [In] float SampleRate, [In] int SamplesPerCycle, [In] ref Array SignalArray, [In] gcCTRLMODE CtrlMode);
        [DispId(0x60020001)]
        public virtual extern void Tweak([In] int Cycles, [In] float SampleRate, [In] int SamplesPerCycle, [In] ref Array SignalArray, [In] gcSIGTWEAKSTYLE Style);
        public virtual extern int _lpSignal();
        public virtual extern void SetAcquisitionControl([In] gcACQUISITIONMODE AcqMode, [MarshalAs(UnmanagedType.Struct), In] object AcqBasePeriod, [MarshalAs(UnmanagedType.Struct), In] object SampleRate, [In, MarshalAs(UnmanagedType.Struct)] object DutyCycle);
    }

    /// <summary>
    /// This class has only Init and no Tweak, and it is configured by Voltage, TotalTime and
    /// SampleRate together with a control mode.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FCanCreate), Guid("526DE1F7-BCF3-4B66-B8C3-1167E2AAAD46"), ComImport]
    public class TalvovioSignalConstClass : ITalvovioSignalConst, TalvovioSignalConst, ITalvovioSignal
    {
        [DispId(0x60020000)]
        public virtual extern void Init([In, MarshalAs(UnmanagedType.Interface)] TalvovioPstat PSTAT, [In] float Voltage, [In] float TotalTime, [In] float SampleRate, [In] gcCTRLMODE CtrlMode);
        public virtual extern int _lpSignal();
        public virtual extern void SetAcquisitionControl([In] gcACQUISITIONMODE AcqMode, [MarshalAs(UnmanagedType.Struct), In] object AcqBasePeriod, [MarshalAs(UnmanagedType.Struct), In] object SampleRate, [In, MarshalAs(UnmanagedType.Struct)] object DutyCycle);
    }

    /// <summary>
    /// Init takes an initial level and time followed by two step levels with their times, all as
    /// floats, plus SampleRate and CtrlMode.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FCanCreate), Guid("EC19BC37-07A5-4D0A-8537-4F7296DD24EA"), ComImport]
    public class TalvovioSignalDstepClass : ITalvovioSignalDstep, TalvovioSignalDstep, ITalvovioSignal
    {
        [DispId(0x60020000)]
        public virtual extern void Init([In, MarshalAs(UnmanagedType.Interface)] TalvovioPstat PSTAT, [In] float Vinit, [In] float Tinit, [In] float Vstep1, [In] float Tstep1, [In] float Vstep2, [In] float Tstep2, [In] float SampleRate, [In] gcCTRLMODE CtrlMode);
        public virtual extern int _lpSignal();
        public virtual extern void SetAcquisitionControl([In] gcACQUISITIONMODE AcqMode, [MarshalAs(UnmanagedType.Struct), In] object AcqBasePeriod, [In, MarshalAs(UnmanagedType.Struct)] object SampleRate, [MarshalAs(UnmanagedType.Struct), In] object DutyCycle);
    }

    /// <summary>
    /// Nstep is the only integer argument in this Init. The other level, time and rate values are
    /// floats.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FCanCreate), Guid("35170010-7434-4F8E-850F-FD164B9DAC19"), ClassInterface(ClassInterfaceType.None), ComImport]
    public class TalvovioSignalMstepClass : ITalvovioSignalMstep, TalvovioSignalMstep, ITalvovioSignal
    {
        [DispId(0x60020000)]
        public virtual extern void Init([In, MarshalAs(UnmanagedType.Interface)] TalvovioPstat PSTAT, [In] float Vinit, [In] float Vstep, [In] float Tinit, [In] float Tstep, [In] int Nstep, [In] float SampleRate, [In] gcCTRLMODE CtrlMode);
        public virtual extern int _lpSignal();
        public virtual extern void SetAcquisitionControl([In] gcACQUISITIONMODE AcqMode, [In, MarshalAs(UnmanagedType.Struct)] object AcqBasePeriod, [MarshalAs(UnmanagedType.Struct), In] object SampleRate, [MarshalAs(UnmanagedType.Struct), In] object DutyCycle);
    }

    /// <summary>
    /// This Init has the longest argument list in the file. It has three bool flags, each followed
    /// by the float it goes with, along with MaxCycles, timing values and CtrlMode.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FCanCreate), ComImport, Guid("F1DB4F89-57AB-4127-8EBF-A068E21A7C28")]
    public class TalvovioSignalPvClass : ITalvovioSignalPv, TalvovioSignalPv, ITalvovioSignal
    {
        [DispId(0x60020000)]
        public virtual extern void Init([In, MarshalAs(UnmanagedType.Interface)] TalvovioPstat PSTAT, [In] float Vinit, [In] float Vpv, [In] float Vpulse, [In] bool EnableOverrideA, [In] float VOverrideA, [In] bool EnableOverrideB, [In] float VOverrideB, [In] int MaxCycles, [In] float TimerRes, [In] float PulseTime, [In] float CycleTime, [In] float IntPeriod, [In] bool DropKnockSignalEnable, [In] float DropKnockSignalDuration, [In] bool DropKnockSignalPolarity, [In] gcCTRLMODE CtrlMode);
        public virtual extern int _lpSignal();
        public virtual extern void SetAcquisitionControl([In] gcACQUISITIONMODE AcqMode, [In, MarshalAs(UnmanagedType.Struct)] object AcqBasePeriod, [MarshalAs(UnmanagedType.Struct), In] object SampleRate, [In, MarshalAs(UnmanagedType.Struct)] object DutyCycle);
    }

    /// <summary>
    /// Unlike the other signal classes, Init here takes no gcCTRLMODE. It takes a gcPWRSIGNALMODE
    /// Mode and a WorkingPositive flag instead.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None), Guid("42007503-4432-4012-A9C6-7B4A84CB80B0"), ComImport, TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class TalvovioSignalPwrConstClass : ITalvovioSignalPwrConst, TalvovioSignalPwrConst, ITalvovioSignal
    {
        [DispId(0x60020000)]
        public virtual extern void Init([In, MarshalAs(UnmanagedType.Interface)] TalvovioPstat PSTAT, [In] float Value, [In] float LimitValue, [In] float Gain, [In] float MinDif, [In] float MaxStep, [In] float TotalTime, [In] float SamplePeriod, [In] float PerturbationRate, [In] float PerturbationPulseWidth, [In] float TimerRes, [In] gcPWRSIGNALMODE Mode, [In] bool WorkingPositive);
        public virtual extern int _lpSignal();
        public virtual extern void SetAcquisitionControl([In] gcACQUISITIONMODE AcqMode, [In, MarshalAs(UnmanagedType.Struct)] object AcqBasePeriod, [MarshalAs(UnmanagedType.Struct), In] object SampleRate, [MarshalAs(UnmanagedType.Struct), In] object DutyCycle);
    }
}
