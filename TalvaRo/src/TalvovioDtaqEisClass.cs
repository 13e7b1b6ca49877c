/*
 * Declares a single-channel counterpart to the class in TalvovioDtaqEisAeClass. It follows the
 * same creatable-COM pattern, with extern members whose calls go to the COM object built from this
 * Guid. Every member carries the same DispId as its namesake there, but no reading takes a Channel
 * parameter. Only the argument lists differ between the two declarations. It also implements the
 * _ITalvovioDtaqEvents source interface.
 */
namespace TalvaRo
{
    using System;
    using System.Runtime.InteropServices;

    [ComImport]
    [Guid("197835F7-7337-4715-A445-FC513168DEBD")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ComSourceInterfaces("TalvaRo._ITalvovioDtaqEvents\0\0")]
    [ClassInterface(ClassInterfaceType.None)]
    public partial class TalvovioDtaqEisClass : TalvovioDtaqEis, ITalvovioDtaqEis, _ITalvovioDtaqEvents_Event
    {
        /// <summary>
        /// Takes no Channel, unlike its namesake with the same DispId, and returns one Array
        /// marshalled from a SAFEARRAY whose element type and length the COM object decides.
        /// </summary>
        [DispId(1610809378)]
        public virtual extern Array IHr();
        [DispId(1610809379)]
        public virtual extern Array IHi();
        [DispId(1610809380)]
        public virtual extern Array VHr();
        [DispId(1610809381)]
        public virtual extern Array VHi();
        [DispId(1610809382)]
        public virtual extern int HarmonicsCount();
        [DispId(1610809383)]
        public virtual extern float Ithd();
        [DispId(1610809384)]
        public virtual extern float Vthd();
        [DispId(1610809368)]
        public virtual extern bool OverIac();
        [DispId(1610809369)]
        public virtual extern bool OverIdc();
        [DispId(1610809370)]
        public virtual extern bool OverVac();
        /// <summary>
        /// Works as in the per-channel class: NumPoints goes in and comes back, and Data is filled
        /// by the callee. Callers must pass a variable, since ref requires one.
        /// </summary>
        [DispId(1610743810)]
        public virtual extern void Cook([In] [Out] ref int NumPoints, out Array Data);
        [DispId(1610809372)]
        public virtual extern void EnableDriftCor([In] bool Enable);
        [DispId(1610809360)]
        public virtual extern void SetCycleLim([In] int Min, [In] int Max);
        [DispId(1610809373)]
        public virtual extern bool DriftCor();
        [DispId(1610743809)]
        public virtual extern void Run([In] bool AutoRun = true);
        [DispId(1610809361)]
        public virtual extern float Imod();
        [DispId(1610809363)]
        public virtual extern float Vmod();
        [DispId(1610809365)]
        public virtual extern float Zmod();
        [DispId(1610809376)]
        public virtual extern float ZmodDrift();
        [DispId(1610809362)]
        public virtual extern float Iphz();
        [DispId(1610809364)]
        public virtual extern float Vphz();
        [DispId(1610809366)]
        public virtual extern float Zphz();
        [DispId(1610809377)]
        public virtual extern float ZphzDrift();
        [DispId(1610809352)]
        public virtual extern float Ireal();
        [DispId(1610809353)]
        public virtual extern float Iimag();
        [DispId(1610809354)]
        public virtual extern float Isig();
        [DispId(1610809355)]
        public virtual extern float Idc();
        [DispId(1610809348)]
        public virtual extern float Vreal();
        [DispId(1610809349)]
        public virtual extern float Vimag();
        [DispId(1610809350)]
        public virtual extern float Vsig();
        [DispId(1610809371)]
        public virtual extern bool OverVdc();
        [DispId(1610809356)]
        public virtual extern float Zreal();
        [DispId(1610809357)]
        public virtual extern float Zimag();
        [DispId(1610809358)]
        public virtual extern float Zsig();
        [DispId(1610809359)]
        public virtual extern float Zfreq();
        /// <summary>
        /// Returns a short rather than a bool or float. The meaning of its values is set by the COM
        /// object.
        /// </summary>
        [DispId(1610809367)]
        public virtual extern short Result();
        [DispId(1610809374)]
        public virtual extern float ZrealDrift();
        [DispId(1610809375)]
        public virtual extern float ZimagDrift();
        /// <summary>
        /// Stop, Run, Cook, ManualPoint, Pause and Continue use DispIds 1610743808 to 1610743813, a
        /// block shared with both other classes here. The remaining members use ids from 1610809344
        /// upward.
        /// </summary>
        [DispId(1610743808)]
        public virtual extern void Stop();
        [DispId(1610743813)]
        public virtual extern void Continue();
        [DispId(1610809345)]
        public virtual extern void SetCycleMin([In] int CycleMin);
        [DispId(1610809346)]
        public virtual extern void SetCycleMax([In] int CycleMax);
        [DispId(1610809347)]
        public virtual extern void SetFilterOverride([In] bool FilterOverride);
        [DispId(1610743811)]
        public virtual extern void ManualPoint();
        /// <summary>
        /// The fifth argument here is CyclesDelay, where the per-channel class passes OnChannels
        /// under the same DispId 1610809344.
        /// </summary>
        [DispId(1610809344)]
        public virtual extern void Init([In] [MarshalAs(UnmanagedType.Interface)] TalvovioPstat PSTAT, [In] float Frequency, [In] float Amplitude, [In] float Precision, [In] int CyclesDelay);
        [DispId(1610743812)]
        public virtual extern void Pause();
        [DispId(1610809351)]
        public virtual extern float Vdc();
    }
}
