/*
 * Declares the .NET side of a COM component's interfaces: five dispatch-only event interfaces the
 * component calls back through, a delegate type matching each event method, two dual interfaces
 * whose calls go straight to the component, and the enumerations passed as arguments. No method
 * here has a managed body, so the runtime forwards each call across COM using the GUIDs and
 * DispIds given. Event sinks are matched by interface GUID and invoked by DispId, so changing a
 * GUID, DispId or parameter list breaks the binding with the component even though the code still
 * compiles.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace TalvaRo
{
    /// <summary>
    /// InterfaceType(2) makes this an IDispatch-only interface, so the event arrives through Invoke
    /// with DispId 1 rather than through a vtable slot; TypeLibType(4096) marks it dispatchable.
    /// </summary>
    [ComImport, Guid("378405E9-1105-4980-9FEB-12F5E96C6B84"), TypeLibType(4096), InterfaceType(2)]
    public interface _ITalvovioDeviceListEvents
    {
        /// <summary>
        /// PreserveSig keeps any HRESULT as is instead of turning a failure into an exception, and
        /// InternalCall with Runtime means the body comes from COM interop, not from managed code.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(1)]
        void OnDeviceListChanged();
    }

    /// <summary>
    /// Both events take no arguments, so a handler learns only that data is ready (DispId 1) or
    /// finished (DispId 2) and must query the object for anything more.
    /// </summary>
    [ComImport, Guid("B06696D9-67F3-4BBC-A2FA-41080E742568"), TypeLibType(4096), InterfaceType(2)]
    public interface _ITalvovioDtaqEvents
    {
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(1)]
        void OnDataAvailable();

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(2)]
        void OnDataDone();
    }

    [ComImport, Guid("5F7DBE67-B3D8-424A-907D-6A81CD6AB66F"), TypeLibType(4096), InterfaceType(2)]
    public interface _ITalvovioPstatEvents
    {
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(1)]
        void OnPstatUnavailable();

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(2)]
        void OnPstatClosed();
    }

    [ComImport, Guid("5261D0E5-8497-44ED-BF36-FDE075F295D0"), InterfaceType(2), TypeLibType(4096)]
    public interface _ITalvovioQcmEvents
    {
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(1)]
        void OnDataAvailable();

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(2)]
        void OnDataDone();
    }

    /// <summary>
    /// Uses the same DispIds as the other data event interfaces, but the second event carries a
    /// status, so a sink for this interface can't reuse the argument-free handler shape.
    /// </summary>
    [ComImport, InterfaceType(2), TypeLibType(4096), Guid("0A9F9158-61B8-40B4-854B-DD328089F7E3")]
    public interface _ITalvovioReadZEvents
    {
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(1)]
        void OnDataAvailable();

        /// <summary>
        /// Status arrives as an int-backed enum: 0 is ReadZStatusOk, 1 ReadZStatusRetry and 2
        /// ReadZStatusError, and any other number still comes through as an unnamed enum value.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(2)]
        void OnDataDone(gcREADZSTATUS Status);
    }

    /// <summary>
    /// Each delegate mirrors the signature of one event interface method so .NET code can subscribe
    /// with ordinary event syntax; ComVisible(false) keeps these types out of what COM sees.
    /// </summary>
    [ComVisible(false)]
    public delegate void _ITalvovioDeviceListEvents_OnDeviceListChangedEventHandler();
    [ComVisible(false)]
    public delegate void _ITalvovioDtaqEvents_OnDataAvailableEventHandler();
    [ComVisible(false)]
    public delegate void _ITalvovioDtaqEvents_OnDataDoneEventHandler();
    [ComVisible(false)]
    public delegate void _ITalvovioPstatEvents_OnPstatClosedEventHandler();
    [ComVisible(false)]
    public delegate void _ITalvovioPstatEvents_OnPstatUnavailableEventHandler();
    [ComVisible(false)]
    public delegate void _ITalvovioQcmEvents_OnDataAvailableEventHandler();
    [ComVisible(false)]
    public delegate void _ITalvovioQcmEvents_OnDataDoneEventHandler();
    [ComVisible(false)]
    public delegate void _ITalvovioReadZEvents_OnDataAvailableEventHandler();
    /// <summary>
    /// This is the only delegate with a parameter, and its signature must stay in step with
    /// OnDataDone on the ReadZ event interface.
    /// </summary>
    [ComVisible(false)]
    public delegate void _ITalvovioReadZEvents_OnDataDoneEventHandler(gcREADZSTATUS Status);

    /// <summary>
    /// TypeLibType(4160) is the dispatchable flag plus the dual flag, and with no InterfaceType
    /// given the default dual layout applies, so calls go through vtable slots whose order follows
    /// the declaration; reordering members breaks them.
    /// </summary>
    [ComImport, Guid("FAB4F573-60AA-40E2-8143-E447FDCA97BC"), TypeLibType(4160)]
    public interface ITalvovioSignalUniv
    {
        /// <summary>
        /// The four arrays cross as SAFEARRAYs passed by reference, and [In] means changes made on
        /// the component side aren't copied back; PSTAT is passed as a COM interface pointer.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(1610743808)]
        void Init([In, MarshalAs(UnmanagedType.Interface)] TalvovioPstat PSTAT, [In] float Vo, [In] int Cycles, [In] float SampleRate, [In] int SamplesPerCycle, [In] int Sections, [In] ref Array SignalArray, [In] ref Array SectionsArray, [In] ref Array StepsArray, [In] ref Array RLEArray, [In] gcCTRLMODE CtrlMode);

        /// <summary>
        /// Takes the Init parameters minus PSTAT and CtrlMode.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(1610743809)]
        void Tweak([In] float Vo, [In] int Cycles, [In] float SampleRate, [In] int SamplesPerCycle, [In] int Sections, [In] ref Array SignalArray, [In] ref Array SectionsArray, [In] ref Array StepsArray, [In] ref Array RLEArray);

        /// <summary>
        /// Differs from Init only by the extra SectionCyclesArray before CtrlMode; DispIds run on
        /// consecutively in declaration order, so new members belong at the end.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(1610743810)]
        void InitEx([In, MarshalAs(UnmanagedType.Interface)] TalvovioPstat PSTAT, [In] float Vo, [In] int Cycles, [In] float SampleRate, [In] int SamplesPerCycle, [In] int Sections, [In] ref Array SignalArray, [In] ref Array SectionsArray, [In] ref Array StepsArray, [In] ref Array RLEArray, [In] ref Array SectionCyclesArray, [In] gcCTRLMODE CtrlMode);

        /// <summary>
        /// Pairs with InitEx the same way Tweak pairs with Init, adding SectionCyclesArray after
        /// RLEArray.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(1610743811)]
        void TweakEx([In] float Vo, [In] int Cycles, [In] float SampleRate, [In] int SamplesPerCycle, [In] int Sections, [In] ref Array SignalArray, [In] ref Array SectionsArray, [In] ref Array StepsArray, [In] ref Array RLEArray, [In] ref Array SectionCyclesArray);
    }

    [ComImport, Guid("11051D1F-02BF-4B64-9D01-B5332CE2246F"), TypeLibType(4160)]
    public interface ITalvovioSignalUpdn
    {
        /// <summary>
        /// Everything but PSTAT is passed by value, and forward and reverse scan rates are separate
        /// arguments, so the two can differ.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(1610743808)]
        void Init([In, MarshalAs(UnmanagedType.Interface)] TalvovioPstat PSTAT, [In] float Vinit, [In] float Vapex, [In] float Vfinal, [In] float ScanRateFwd, [In] float ScanRateRev, [In] float SampleRate, [In] gcCTRLMODE CtrlMode);
    }

    // Enums
    public enum gcACQUISITIONMODE { AcqModeFast, AcqModeDSP }
    /// <summary>
    /// The Guid gives this enum a fixed identity when it is described in a type library; its
    /// members still take the default values 0 and 1.
    /// </summary>
    [Guid("1BDCA794-65C6-4CAA-9FF3-6E9FF897E6B4")]
    public enum gcBIASMODE { BiasNone, BiasInput }
    public enum gcCABLEIDSELECT { CableIdSelectMain, CableIdSelectPwr, CableIdSelectAe }
    public enum gcCELLSTATE { CellOff, CellOn, CellMon, CellRelay }
    public enum gcCOMPLIANCEVOLTAGE { ComplianceLow, ComplianceHigh }
    public enum gcCTRLMODE { GstatMode, PstatMode, ZRAMode, FRAMode }
    /// <summary>
    /// Numbering starts at 1, so default(gcDTAQCHRONO_TYPE), which is 0, matches no member.
    /// </summary>
    public enum gcDTAQCHRONO_TYPE { ChronoAmp = 1, ChronoCoul = 2, ChronoPot = 3 }
    /// <summary>
    /// Members number from 0 in order: DtaqEISStatusInvalid is 0, DtaqEISStatusMeasOk is 3 and
    /// DtaqEISStatusRetry is 11, so inserting a member shifts every later value the component
    /// sends.
    /// </summary>
    public enum gcDTAQEISSTATUS
    {
        DtaqEISStatusInvalid, DtaqEISStatusDelay, DtaqEISStatusMeasuring, DtaqEISStatusMeasOk, DtaqEISStatusCommErr, DtaqEISStatusTimeout, DtaqEISStatusCycleLim, DtaqEISStatusControl, DtaqEISStatusOverrun, DtaqEISStatusOverrange, DtaqEISStatusOverrunQ, DtaqEISStatusRetry
    }
    [Guid("28578343-5DD9-4C1D-BCC6-D377951F34C1")]
    public enum gcDTAQ_RUNCONTROL_COMMAND { DtaqRunControlCommandSSCell, DtaqRunControlCommandDigitalOut0, DtaqRunControlCommandDigitalOut1, DtaqRunControlCommandDigitalOut2, DtaqRunControlCommandDigitalOut3 }
    /// <summary>
    /// Values overlap: DtaqRunControlDataCellOff and DtaqRunControlDataDigitalOutLow are both 1,
    /// and CellOn and DigitalOutHigh are both 2, so a number alone doesn't say which name was meant
    /// and ToString on 1 may give either.
    /// </summary>
    [Guid("DB6F8946-BA2B-4358-AB77-01B0C5ADAF02")]
    public enum gcDTAQ_RUNCONTROL_DATA { DtaqRunControlDataNoChange, DtaqRunControlDataCellOff, DtaqRunControlDataCellOn, DtaqRunControlDataDigitalOutLow = 1, DtaqRunControlDataDigitalOutHigh = 2 }
    [Guid("DE92D938-8FFD-43F7-B6F3-AF144E8A36FC")]
    public enum gcDTAQ_RUNCONTROL_LOCATION { DtaqRunControlLocationPreRun, DtaqRunControlLocationPostRun }
    /// <summary>
    /// ElectrometerNormal and ElectrometerRE are both 0, and ElectrometerHighV and ElectrometerCS
    /// are both 1, so each pair compares equal.
    /// </summary>
    [Guid("F9AEA373-B60E-479D-82EC-2EA4E94645CC")]
    public enum gcELECTROMETER { ElectrometerNormal, ElectrometerHighV, ElectrometerRE = 0, ElectrometerCS = 1 }
    public enum gcEUCALCMODE { EuNone, EuExtrap, EuAverage }
    public enum gcFC350IDIVISOR { FC350IDivisor1, FC350IDivisor10, FC350IDivisor100 }
    public enum gcGROUND { Float, Earth }
    [Guid("5FAE8FA0-CC5A-4FB8-B972-CAA447DFD946")]
    public enum gcICONVENTION { Cathodic, Anodic }
    public enum gcIESTABILITY { StabilityFast, StabilityMedFast, StabilityNorm, StabilitySlow }
    public enum gcIRUPTMODE { IruptOff, IruptNorm, IruptClfg }
    /// <summary>
    /// Values are explicit, out of declaration order and not contiguous; all 23 are distinct, so
    /// each number maps to one name, and casting any other integer yields an unnamed value.
    /// </summary>
    public enum gcMODELNO
    {
        PC4300 = 32, PC4750 = 33, PCI4300 = 34, PCI4750 = 35, FAS1 = 16, FC350 = 17, FAS2 = 18, FCI350 = 19, PC5600 = 4, PCI4G300 = 36, PCI4G750 = 37, FCIG350 = 21, REF3000 = 5, REF30K = 6, PC61000 = 48, PC61010 = 64, REF600P = 7, PC65000 = 53, EISBOX5000 = 54, EISBOX1010 = 66, LPI1010 = 65, LPI1000 = 49, REF620 = 87
    }
    [Guid("9F186684-CD3A-406D-8720-DD904C5CB54A")]
    public enum gcPSTAT_CONTROL_TYPE
    {
        VchRangeControl, IchRangeControl, AchRangeControl, VchFilterControl, IchFilterControl, AchFilterControl, ScanRangeControl, DDSRangeControl, DDSEnableControl, CtrlModeControl, VchOffsetEnableControl, IchOffsetEnableControl, AchOffsetEnableControl, AchSelectControl, IERangeControl, IEStabilityControl, CASpeedControl, SigGenFilterControl
    }
    public enum gcPWRSIGNALMODE { CurrentDischarge, Resistance, Power, Voltage, CurrentCharge, VoltagePstat }
    [Guid("3D7B3B82-D720-49E2-833C-DBFD8FF578F8")]
    public enum gcQCM_FITMODE { QcmFitModeSolution, QcmFitModeAir }
    /// <summary>
    /// QcmModeIdle takes the default 0, then values jump to 11 and 12, so a cast from 1 through 10
    /// gives no named member.
    /// </summary>
    [Guid("FAA2EECD-6514-49A6-A646-0B47471A219A")]
    public enum gcQCM_SCANMODE { QcmModeIdle, QcmModeFastScan = 11, QcmModeSingleScan = 12 }
    public enum gcREADZSPEED { ReadZSpeedFast, ReadZSpeedNorm, ReadZSpeedLow }
    public enum gcREADZSTATUS { ReadZStatusOk, ReadZStatusRetry, ReadZStatusError }
    public enum gcSAMPLINGMODE { SamplingModeFast, SamplingModeNoiseReject, SamplingModeSurface }
    public enum gcSENSESPEED { SenseFast, SenseSlow }
    [Guid("E3E703BC-D7A1-4E2F-8798-ABF755EDAE3F")]
    public enum gcSIGTWEAKSTYLE { SigTweakStyleReset, SigTweakStyleContinue, SigTweakStyleScale }
    [Guid("19AA83D3-085F-43B0-8064-F92867A89648")]
    public enum gcTHERMOSELECT { ThermoVoltage, ThermoDegreesC }
    /// <summary>
    /// Esa2_FILTNONE is pinned to -1, so counting carries on from there: Esa2_FIR20 is 0,
    /// Esa2_FIR40 is 1, and so on up to Esa2_KAISER10 at 5.
    /// </summary>
    public enum gcESA2FILTERTYPE { Esa2_FILTNONE = -1, Esa2_FIR20, Esa2_FIR40, Esa2_FIR60, Esa2_KAISER2, Esa2_KAISER5, Esa2_KAISER10 }
    /// <summary>
    /// CSEL is set to 1 and so equals PSTAT, while BNC through GND run from 0 to 4.
    /// </summary>
    [Guid("6347DB76-5BE7-45C9-A96C-2FB9435D1306")]
    public enum gcACHSELECT { BNC, PSTAT, CAPSTAT, THERMO, GND, CSEL = 1 }
    /// <summary>
    /// MuxCellOpen is 0, so it is the value of any field of this type that was never set.
    /// </summary>
    [Guid("FDC890D8-B73A-4BCF-B851-0048F878810E")]
    public enum gcMUXCELLSTATE { MuxCellOpen, MuxCellLocal, MuxCellShort }
}
