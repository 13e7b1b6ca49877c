/*
 * STAND-IN, not the instrument's software. A managed impedance instrument (potentiostat) for running
 * the program where the instrument's COM server does not exist. TalvaRo.csproj compiles the files of
 * this folder into the TalvaRo assembly when built with -p:TalvaRoStandIn=true, and the coclass
 * interfaces then name these classes, so "new TalvovioPstat()" creates a TalvovioPstatStandIn.
 *
 * The instrument is wired to a simulated cell: an RC model of a battery, Rs = 0.05 ohm in series with
 * Rp = 0.1 ohm parallel to Cp = 1 F, at an open-circuit voltage of 3.7 V. With the cell off nothing
 * flows and the voltage is the OCV; with the cell on, in potentiostatic mode the set voltage is held
 * across the cell, in galvanostatic mode the set voltage drives a current through the I/E resistor.
 * TalvovioReadZStandIn measures this cell's impedance.
 * Open() fails for an empty section name; a section name containing "5000" reports the model
 * PC65000 (Interface 5000), any other REF3000. Members the program never calls throw
 * NotSupportedException.
 */
namespace TalvaRo
{
    using System;

    public class TalvovioPstatStandIn : TalvovioPstat
    {
        public const double SeriesResistance = 0.05;
        public const double ParallelResistance = 0.1;
        public const double ParallelCapacitance = 1.0;
        public const double OpenCircuitVoltage = 3.7;
        private const int IERangeCount = 11;

        private string section = string.Empty;
        private bool isOpen;
        private gcCELLSTATE cell = gcCELLSTATE.CellOff;
        private gcCTRLMODE ctrlMode = gcCTRLMODE.PstatMode;
        private gcIESTABILITY ieStability = gcIESTABILITY.StabilityNorm;
        private gcICONVENTION iConvention = gcICONVENTION.Anodic;
        private int caSpeed;
        private float voltage;
        private int ieRange;
        private bool ieRangeMode;
        private int ieRangeLowerLimit;
        private int ichRange, ichFilter, vchRange, vchFilter, achRange;
        private bool ichRangeMode, ichOffsetEnable, vchRangeMode, vchOffsetEnable;

        /// <summary>The stand-in never becomes unavailable.</summary>
        public event _ITalvovioPstatEvents_OnPstatUnavailableEventHandler OnPstatUnavailable { add { } remove { } }
        public event _ITalvovioPstatEvents_OnPstatClosedEventHandler OnPstatClosed;

        /// <summary>The cell's impedance at a frequency (Hz): Rs + Rp / (1 + j w Rp Cp).</summary>
        public static void CellImpedance(double frequency, out double zReal, out double zImag)
        {
            double wrc = 2 * Math.PI * frequency * ParallelResistance * ParallelCapacitance;
            double d = 1 + wrc * wrc;
            zReal = SeriesResistance + ParallelResistance / d;
            zImag = -ParallelResistance * wrc / d;
        }

        /// <summary>DC current through the cell (A), from the cell state, control mode and set voltage.</summary>
        internal double DcCurrent()
        {
            if (!isOpen || cell != gcCELLSTATE.CellOn)
                return 0;
            if (ctrlMode == gcCTRLMODE.GstatMode)
                return voltage / IEResistor(ieRange);
            return (voltage - OpenCircuitVoltage) / (SeriesResistance + ParallelResistance);
        }

        internal double DcVoltage()
        {
            return OpenCircuitVoltage + DcCurrent() * (SeriesResistance + ParallelResistance);
        }

        internal void CheckOpen()
        {
            if (!isOpen)
                throw new InvalidOperationException("Instrument " + section + " is not open.");
        }

        private static int RangeFor(double current)
        {
            // Range r spans 3 A / 10^r: the smallest range that still holds the current.
            current = Math.Abs(current);
            if (current <= 0)
                return IERangeCount - 1;
            return Math.Max(0, Math.Min(IERangeCount - 1, (int)Math.Floor(Math.Log10(3.0 / current))));
        }

        internal static Exception NotSimulated()
        {
            return new NotSupportedException("Not simulated by the instrument stand-in.");
        }

        public void Init(string Section) { section = Section ?? string.Empty; }
        public string Label() => section;
        public gcMODELNO ModelNo() => section.Contains("5000") ? gcMODELNO.PC65000 : gcMODELNO.REF3000;
        public string SerialNo() => "SIM-" + section;
        public string Section() => section;
        public string CalDate(int CalType) => "1/1/2024";
        public int CableId(gcCABLEIDSELECT CableIdSelect) => 0;
        public bool TestIsOpen() => isOpen;

        public void Open()
        {
            if (string.IsNullOrEmpty(section))
                throw new InvalidOperationException("No instrument section given to Init.");
            isOpen = true;
        }

        public void Close(bool Safe)
        {
            bool wasOpen = isOpen;
            cell = gcCELLSTATE.CellOff;
            isOpen = false;
            if (wasOpen)
                OnPstatClosed?.Invoke();
        }

        public gcCELLSTATE Cell() => cell;
        public gcCELLSTATE SetCell(gcCELLSTATE CellState) => cell = CellState;
        public gcCTRLMODE CtrlMode() => ctrlMode;
        public gcCTRLMODE SetCtrlMode(gcCTRLMODE CtrlMode) => ctrlMode = CtrlMode;
        public void SetVoltage(float Voltage) { voltage = Voltage; }
        /// <summary>
        /// Both readings come from the cell model alone, with no noise or settling: a cell left off
        /// reads 0 A and exactly the OCV, and both throw while closed.
        /// </summary>
        public float MeasureV() { CheckOpen(); return (float)DcVoltage(); }
        public float MeasureI() { CheckOpen(); return (float)DcCurrent(); }
        public float MeasureT() { CheckOpen(); return 25.0f; }
        /// <summary>Current interrupt is not simulated; the program only switches it off.</summary>
        public void SetIruptMode(gcIRUPTMODE FbMode, gcEUCALCMODE EuMode, float Timer, float Eoc, float Gain) { }

        public gcIESTABILITY IEStability() => ieStability;
        public gcIESTABILITY SetIEStability(gcIESTABILITY Stability) => ieStability = Stability;
        public int CASpeed() => caSpeed;
        public int SetCASpeed(object CASpeed) => caSpeed = Convert.ToInt32(CASpeed);
        public gcICONVENTION IConvention() => iConvention;
        public gcICONVENTION SetIConvention(gcICONVENTION Convention) => iConvention = Convention;
        public gcGROUND SetGround(gcGROUND Ground) => Ground;
        public gcSENSESPEED SetSenseSpeed(gcSENSESPEED SenseSpeed) => SenseSpeed;
        public bool SetSenseSpeedMode(bool SenseSpeedMode) => SenseSpeedMode;
        public bool SetPosFeedEnable(bool PosFeedEnable) => PosFeedEnable;
        public float SetAnalogOut(float Out) => Out;
        public bool SetDDSEnable(bool DDSEnable) => DDSEnable;
        public gcELECTROMETER Electrometer() => gcELECTROMETER.ElectrometerNormal;
        public int SetMUXChannel(int Channel) => Channel;

        public int IERange() => ieRange;
        /// <summary>An integer is a range number; a real number is the largest current (A) the range must hold.</summary>
        public int SetIERange(object Range) => ieRange = (Range is int) ? Math.Max(0, Math.Min(IERangeCount - 1, (int)Range)) : RangeFor(Convert.ToDouble(Range));
        /// <summary>
        /// Only the peak current |I_AC|·√2 + |I_DC| picks the range here, and it is raised to at
        /// least the lower limit; VoltageAC, VoltageDC and Frequency are ignored. For example, 0.01
        /// A AC with no DC gives 0.01414 A and floor(log10 212) = 2, and a lower limit of 3 makes
        /// it 3.
        /// </summary>
        public int TestIERangeAC(float CurrentAC, float VoltageAC, float CurrentDC, float VoltageDC, float Frequency) => Math.Max(ieRangeLowerLimit, RangeFor(Math.Abs(CurrentAC) * Math.Sqrt(2) + Math.Abs(CurrentDC)));
        public float IEResistor(int Range) => (float)Math.Pow(10, Range);
        public bool IERangeMode() => ieRangeMode;
        public bool SetIERangeMode(bool RangeMode) => ieRangeMode = RangeMode;
        public int IERangeLowerLimit() => ieRangeLowerLimit;
        public int SetIERangeLowerLimit(int RangeLowerLimit) => ieRangeLowerLimit = RangeLowerLimit;

        public int IchRange() => ichRange;
        public int SetIchRange(object Range) => ichRange = Convert.ToInt32(Range);
        public bool IchRangeMode() => ichRangeMode;
        public bool SetIchRangeMode(bool RangeMode) => ichRangeMode = RangeMode;
        public float IchOffset() => 0f;
        public bool IchOffsetEnable() => ichOffsetEnable;
        public bool SetIchOffsetEnable(bool OffsetEnable) => ichOffsetEnable = OffsetEnable;
        public int IchFilter() => ichFilter;
        public int SetIchFilter(object Filter) => ichFilter = Convert.ToInt32(Filter);
        public int VchRange() => vchRange;
        public int SetVchRange(object Range) => vchRange = Convert.ToInt32(Range);
        public bool VchRangeMode() => vchRangeMode;
        public bool SetVchRangeMode(bool RangeMode) => vchRangeMode = RangeMode;
        public float VchOffset() => 0f;
        public bool VchOffsetEnable() => vchOffsetEnable;
        public bool SetVchOffsetEnable(bool OffsetEnable) => vchOffsetEnable = OffsetEnable;
        public int VchFilter() => vchFilter;
        public int SetVchFilter(object Filter) => vchFilter = Convert.ToInt32(Filter);
        public int AchRange() => achRange;
        public int SetAchRange(object Range) => achRange = Convert.ToInt32(Range);
        public float AchOffset() => 0f;
        public bool AchOffsetEnable() => false;
        public int AchFilter() => 0;
        public gcACHSELECT AchSelect() => gcACHSELECT.PSTAT;

        // Not used by the program.
        public int _lpPstat() => throw NotSimulated();
        public int _lpPstatLicense() => throw NotSimulated();
        public void SetSignal(ITalvovioSignal Signal) => throw NotSimulated();
        public void InitSignal() => throw NotSimulated();
        public float SetBias(float Voltage) => throw NotSimulated();
        public float SetScan(float Voltage) => throw NotSimulated();
        public int SetScanRange(object ScanRange) => throw NotSimulated();
        public int TestScanRange(float Voltage1, float Voltage2) => throw NotSimulated();
        public float GstatRatio(int IERange) => throw NotSimulated();
        public void SetCalDate(int CalType, ref string CalDate) => throw NotSimulated();
        public int TestCASpeed(float Frequency) => throw NotSimulated();
        public gcGROUND Ground() => throw NotSimulated();
        public gcSENSESPEED SenseSpeed() => throw NotSimulated();
        public bool SenseSpeedMode() => throw NotSimulated();
        public bool PosFeedEnable() => throw NotSimulated();
        public float PosFeedResistance() => throw NotSimulated();
        public float SetPosFeedResistance(float PosFeedResistance) => throw NotSimulated();
        public float AnalogOut() => throw NotSimulated();
        public short DigitalOut() => throw NotSimulated();
        public short SetDigitalOut(short Out, short Mask) => throw NotSimulated();
        public short DigitalIn() => throw NotSimulated();
        public bool DDSEnable() => throw NotSimulated();
        public float DDSAmpl() => throw NotSimulated();
        public float SetDDSAmpl(float DDSAmpl) => throw NotSimulated();
        public int DDSAmplBits() => throw NotSimulated();
        public int SetDDSAmplBits(int DDSAmplBits) => throw NotSimulated();
        public double DDSFreq() => throw NotSimulated();
        public double SetDDSFreq(double DDSFreq) => throw NotSimulated();
        public float FreqLimitUpper() => throw NotSimulated();
        public float FreqLimitLower() => throw NotSimulated();
        public int TestIERange(float Current) => throw NotSimulated();
        public int FindIERange() => throw NotSimulated();
        public int TestVchRange(float Voltage) => throw NotSimulated();
        public int TestVchRangeAC(float Voltage, float Frequency) => throw NotSimulated();
        public float SetVchOffset(float Offset) => throw NotSimulated();
        public int TestVchFilter(float Frequency) => throw NotSimulated();
        public int FindVchRange() => throw NotSimulated();
        public int TestIchRange(float Voltage) => throw NotSimulated();
        public int TestIchRangeAC(float Voltage, float Frequency) => throw NotSimulated();
        public float SetIchOffset(float Offset) => throw NotSimulated();
        public int TestIchFilter(float Frequency) => throw NotSimulated();
        public int FindIchRange() => throw NotSimulated();
        public int TestAchRange(float Voltage) => throw NotSimulated();
        public int TestAchRangeAC(float Voltage, float Frequency) => throw NotSimulated();
        public bool AchRangeMode() => throw NotSimulated();
        public bool SetAchRangeMode(bool RangeMode) => throw NotSimulated();
        public float SetAchOffset(float Offset) => throw NotSimulated();
        public bool SetAchOffsetEnable(bool OffsetEnable) => throw NotSimulated();
        public int SetAchFilter(object Filter) => throw NotSimulated();
        public int TestAchFilter(float Frequency) => throw NotSimulated();
        public int FindAchRange() => throw NotSimulated();
        public float MeasureA() => throw NotSimulated();
        public float ScanLimitAC() => throw NotSimulated();
        public int FC350VRange() => throw NotSimulated();
        public int SetFC350VRange(object Range) => throw NotSimulated();
        public int TestFC350VRange(float Voltage) => throw NotSimulated();
        public float FC350VRangeMultiplier() => throw NotSimulated();
        public gcFC350IDIVISOR FC350IDivisor() => throw NotSimulated();
        public gcFC350IDIVISOR SetFC350IDivisor(gcFC350IDIVISOR Divisor) => throw NotSimulated();
        public bool ExtSrceEnable() => throw NotSimulated();
        public bool SetExtSrceEnable(bool ExtSrceEnable) => throw NotSimulated();
        public string State() => throw NotSimulated();
        public void CalibKey(ref string Key, ref int Count, out System.Array CalibConst) => throw NotSimulated();
        public void SetCalibKey(ref string Key, ref System.Array CalibConst) => throw NotSimulated();
        public void WriteCalib() => throw NotSimulated();
        public int TestIERangeST(float SampleTime) => throw NotSimulated();
        public int SetIERangeST(float SampleTime) => throw NotSimulated();
        public gcACHSELECT SetAchSelect(gcACHSELECT Input) => throw NotSimulated();
        public bool Has(ref string Capability) => throw NotSimulated();
        public gcCOMPLIANCEVOLTAGE SetComplianceVoltage(gcCOMPLIANCEVOLTAGE ComplianceSelect) => throw NotSimulated();
        public gcCOMPLIANCEVOLTAGE ComplianceVoltage() => throw NotSimulated();
        public gcELECTROMETER SetElectrometer(gcELECTROMETER ElectrometerSelect) => throw NotSimulated();
        public void SetMasterSerfEnable(bool Enable) => throw NotSimulated();
        public gcTHERMOSELECT SetThermoSelect(gcTHERMOSELECT Setting) => throw NotSimulated();
        public gcTHERMOSELECT ThermoSelect() => throw NotSimulated();
        public string Tier() => throw NotSimulated();
        public int CASpeedLowerLim() => throw NotSimulated();
        public int CASpeedUpperLim() => throw NotSimulated();
        public void CheckAuth(string ProductName) => throw NotSimulated();
        public float LPIVchRangeMultiplier() => throw NotSimulated();
        public int MUXChannel() => throw NotSimulated();
        public string ControlLabel(gcPSTAT_CONTROL_TYPE ControlType, int Index) => throw NotSimulated();
        public Array ControlTagList(gcPSTAT_CONTROL_TYPE ControlType) => throw NotSimulated();
        public Array ControlPromptList(gcPSTAT_CONTROL_TYPE ControlType) => throw NotSimulated();
        public Array ControlValueList(gcPSTAT_CONTROL_TYPE ControlType) => throw NotSimulated();
        public string ControlTag(gcPSTAT_CONTROL_TYPE ControlType, int Index) => throw NotSimulated();
        public float IEResistorNom(int Range) => throw NotSimulated();
    }
}
