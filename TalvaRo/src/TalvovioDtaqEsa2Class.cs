/*
 * Wraps a third creatable COM class the same way: extern members forward to the COM object, and
 * events arrive through _ITalvovioDtaqEvents. It keeps Stop, Run, Pause, Continue, ManualPoint and
 * Cook with the shared DispIds. It drops the reading accessors and adds count, length and decay
 * setters, an Init with its own parameter list and a FilterDelay query.
 */
namespace TalvaRo
{
    using System;
    using System.Runtime.InteropServices;

    [ComSourceInterfaces("TalvaRo._ITalvovioDtaqEvents\0\0")]
    [Guid("60EDA202-D403-4814-AF3D-800B8254D44B")]
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ComImport]
    public partial class TalvovioDtaqEsa2Class : TalvovioDtaqEsa2, ITalvovioDtaqEsa2, _ITalvovioDtaqEvents_Event
    {
        [DispId(1610743810)]
        public virtual extern void Cook([In] [Out] ref int NumPoints, out Array Data);
        [DispId(1610809346)]
        public virtual extern void SetVfInterpolateEnable([In] int Count);
        [DispId(1610809347)]
        public virtual extern void SetImInterpolateEnable([In] int Count);
        [DispId(1610809348)]
        public virtual extern void SetLookbackLength([In] int Length);
        [DispId(1610809349)]
        public virtual extern void SetHistoryDecay([In] float Decay);
        [DispId(1610743813)]
        public virtual extern void Continue();
        /// <summary>
        /// Shares DispId 1610809344 with the Init of both EIS classes, but takes two floats, a bool
        /// and a gcESA2FILTERTYPE value. As there, PSTAT is passed as an interface pointer.
        /// </summary>
        [DispId(1610809344)]
        public virtual extern void Init([In] [MarshalAs(UnmanagedType.Interface)] TalvovioPstat PSTAT, [In] float FreqSample, [In] float FreqOut, [In] bool AcqFilterEnable, [In] gcESA2FILTERTYPE FilterType);
        [DispId(1610809345)]
        public virtual extern float FilterDelay();
        [DispId(1610743808)]
        public virtual extern void Stop();
        [DispId(1610743811)]
        public virtual extern void ManualPoint();
        [DispId(1610743809)]
        public virtual extern void Run([In] bool AutoRun = true);
        [DispId(1610743812)]
        public virtual extern void Pause();
    }
}
