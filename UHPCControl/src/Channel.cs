/*
 * One channel of a master controller: the cell the user sets up in the grid (description, mass,
 * capacity, data and protocol files, links), its state while it runs a protocol, and the values
 * the grid shows. The step engine (Channel.Engine.cs) runs the protocol's steps on the readings the
 * controller connection hands to NewReading; the data file and snapshots are in Channel.DataFile.cs.
 * Link colours are kept as their string form and converted in the Brush properties, so no field
 * holds a WPF type.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Media;
using MathNet.Symbolics;
using UHPC_Control.Controls.LinkedTemperature;
using UHPC_Control.Controls.LinkedVoltage;
using UHPC_Control.Models;
using UHPC_Control.Models.EISModels;

namespace UHPC_Control
{
    public partial class Channel : INotifyPropertyChanged
    {
        /// <summary>
        /// Holds one channel's set-up, run state and grid values as bindable properties. Most
        /// setters return early on an unchanged value, store it, and raise PropertyChanged for
        /// themselves and for any property derived from them; MyStatus, for example, re-raises
        /// every Is* flag and, through NotifyLiveValues, the live display strings. A status change
        /// also moves one count from the old status entry to the new one in the controller's
        /// ChannelStatusList, and on suspend it records the controller time. The display strings
        /// read fields that change elsewhere, so they refresh only when a notification is raised.
        /// The constructor gives the link command helpers and both file queues a reference back to
        /// this channel.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// CallerMemberName fills in the calling property's name, so a setter can call this with no
        /// argument; derived properties are raised by passing nameof explicitly.
        /// </summary>
        private void NotifyPropertyChanged([CallerMemberName] string propertyName = "") { PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName)); }

        /// <summary>
        /// Fully transparent white in ARGB hex, stored whenever a brush or colour string is null or
        /// empty; TempColorString pairs it with opacity 0.
        /// </summary>
        private const string TransparentColor = "#00FFFFFF";

        /// <summary>
        /// Each link helper and each of the two FileQueue objects gets this channel as its owner;
        /// both queues are built with the same first argument, 1000.
        /// </summary>
        public Channel()
        {
            linkedVoltageCommands = new LinkedVoltageCommands(this);
            linkedTemperatureCommands = new LinkedTemperatureCommands(this);
            fileQueue = new FileQueue[] { new FileQueue(1000, this), new FileQueue(1000, this) };
        }

        #region Identity

        /// <summary>
        /// A public field, so assigning it raises no notification; charger, MyStatus and
        /// IsTemperatureDisabled each check it for null before using it.
        /// </summary>
        public MasterController masterController;

        /// <summary>
        /// A fresh GUID string per instance; CopyValues does not touch it, so a channel that takes
        /// over another's set-up keeps its own UUID.
        /// </summary>
        public string UUID { get; set; } = Guid.NewGuid().ToString();

        /// <summary>
        /// 1-based channel number as text; kept equal to MyChannelNumber.
        /// </summary>
        public string ChannelNumber
        {
            get { return channelNumber; }
            set
            {
                // The early return also skips the parse, so the two number fields stay as they
                // were when the same text is set again.
                if (value == channelNumber) return;
                channelNumber = value;
                // int.TryParse writes 0 on failure, so text such as "A" leaves ChannelNumber "A"
                // and MyChannelNumber 0; only ChannelNumber is raised.
                int.TryParse(value, out myChannelNumber);
                NotifyPropertyChanged();
            }
        }

        public int MyChannelNumber
        {
            get { return myChannelNumber; }
            set
            {
                if (value == myChannelNumber) return;
                myChannelNumber = value;
                // Writes the backing field directly rather than going through the ChannelNumber
                // setter, so the text is not parsed again; MyChannelNumber = 3 stores "3" and
                // raises ChannelNumber.
                channelNumber = value.ToString();
                NotifyPropertyChanged(nameof(ChannelNumber));
            }
        }

        /// <summary>
        /// The channel number the controller connection takes (1-based).
        /// </summary>
        public int ControlChannelNumber => MyChannelNumber;

        /// <summary>
        /// Read through the controller each time; with no controller it yields default(Charger).
        /// </summary>
        public Charger charger => masterController != null ? masterController.charger : default(Charger);

        #endregion Identity

        #region User fields

        public string Description { get => description; set { if (value == description) return; description = value; NotifyPropertyChanged(); } }
        public string Mass { get => mass; set { if (value == mass) return; mass = value; NotifyPropertyChanged(); } }
        public string Cap { get => cap; set { if (value == cap) return; cap = value; NotifyPropertyChanged(); } }
        public string Area { get => area; set { if (value == area) return; area = value; NotifyPropertyChanged(); } }
        public string CellID { get => cellID; set { if (value == cellID) return; cellID = value; NotifyPropertyChanged(); } }
        public string Barcode { get => barcode; set { if (value == barcode) return; barcode = value; NotifyPropertyChanged(); } }
        /// <summary>
        /// ChannelNotesDisplayValue is raised too, since it shows only the first non-empty line of
        /// the notes.
        /// </summary>
        public string ChannelNotes { get => channelNotes; set { if (value == channelNotes) return; channelNotes = value; NotifyPropertyChanged(); NotifyPropertyChanged(nameof(ChannelNotesDisplayValue)); } }
        /// <summary>
        /// The comparison runs before null is turned into empty, so assigning null while the name
        /// is already empty stores empty again and raises a notification.
        /// </summary>
        public string ChamberName { get => chamberName; set { if (value == chamberName) return; chamberName = value ?? string.Empty; NotifyPropertyChanged(); } }
        public string SelectedEmailAddress { get => selectedEmailAddress; set { if (value == selectedEmailAddress) return; selectedEmailAddress = value; NotifyPropertyChanged(); NotifyPropertyChanged(nameof(EmailNotificationsDisplayValue)); } }
        /// <summary>
        /// No equality check here, so every assignment raises both EisDevice and
        /// EISColumnDisplayValue, even for the same device.
        /// </summary>
        public EISDeviceInfoModel EisDevice { get => eisDevice; set { eisDevice = value; NotifyPropertyChanged(); NotifyPropertyChanged(nameof(EISColumnDisplayValue)); } }
        public bool AppendDataFile { get => appendDataFile; set { if (value == appendDataFile) return; appendDataFile = value; NotifyPropertyChanged(); } }

        /// <summary>
        /// The data file's full path, as the callers build it (BackendCommunicationService adds the
        /// configured suffixes). Not changed while the channel runs; the "Click to select" text
        /// (ChannelControlService sets it for an invalid name) leaves no data file.
        /// </summary>
        public string DataFileName
        {
            get { return dataFileName; }
            set
            {
                // While the channel runs or is suspended, assignments are dropped without any
                // notice, so the file being written cannot change under a running protocol.
                if (IsRunningOrSuspended) return;
                // Null and the default placeholder text both become an empty path, which
                // IsDataFileLoaded treats as no file; e.g. assigning
                // GlobalData.DataFileDefaultValue leaves IsLoaded false.
                string path = value == null || value == GlobalData.DataFileDefaultValue ? string.Empty : value;
                if (path == dataFileName) return;
                dataFileName = path;
                NotifyPropertyChanged();
                // IsDataFileLoaded and IsLoaded are computed from the path, so they are raised
                // alongside it.
                NotifyPropertyChanged(nameof(IsDataFileLoaded));
                NotifyPropertyChanged(nameof(IsLoaded));
            }
        }

        public string DataFileNameNoPath { get => dataFileNameNoPath; set { if (value == dataFileNameNoPath) return; dataFileNameNoPath = value; NotifyPropertyChanged(); } }
        public string ProtocolFileName { get => protocolFileName; set { if (value == protocolFileName) return; protocolFileName = value; NotifyPropertyChanged(); } }
        public string ProtocolFileNamePath { get => protocolFileNamePath; set { if (value == protocolFileNamePath) return; protocolFileNamePath = value; NotifyPropertyChanged(); } }

        /// <summary>
        /// The current ranges this channel may use; never null.
        /// </summary>
        public ResistorsModel EnabledResistors { get => enabledResistors; set { enabledResistors = value ?? new ResistorsModel(); } }

        public double DCOffset { get => dcOffset; set { if (value == dcOffset) return; dcOffset = value; NotifyPropertyChanged(); } }
        public bool UseDCOffset { get => useDCOffset; set { if (value == useDCOffset) return; useDCOffset = value; NotifyPropertyChanged(); } }
        /// <summary>
        /// IsDisabled is derived from IsEnabled as well as from the status, so it is raised too.
        /// </summary>
        public bool IsEnabled { get => isEnabled; set { if (value == isEnabled) return; isEnabled = value; NotifyPropertyChanged(); NotifyPropertyChanged(nameof(IsDisabled)); } }

        /// <summary>
        /// False hides the channel's row (channel status filter).
        /// </summary>
        public bool Show { get => show; set { if (value == show) return; show = value; NotifyPropertyChanged(); } }

        #endregion User fields

        #region Status

        /// <summary>
        /// Keeps the controller's ChannelStatusList counts in step with the channel's status.
        /// </summary>
        public ChannelStatus MyStatus
        {
            get { return myStatus; }
            set
            {
                // Checking for an unchanged status first keeps the counts from drifting: setting
                // Running twice must not move a second count.
                if (value == myStatus) return;
                ChannelStatus oldStatus = myStatus;
                myStatus = value;
                if (value == ChannelStatus.Suspended && masterController != null)
                {
                    // Only the move into Suspended records the time; the equality check above
                    // blocks a repeat while already suspended, so the first suspend time stays.
                    suspendTime = masterController.currentControllerTime;
                }
                if (masterController != null && masterController.ChannelStatusList != null)
                {
                    // A status with no entry in the list is skipped on that side; e.g. Idle to
                    // Running with entries for both takes Idle from 5 to 4 and Running from 0 to
                    // 1. With no controller or no list, the counts are not touched at all.
                    ChannelStatusInfo oldInfo = masterController.ChannelStatusList.FirstOrDefault(s => s.Status == oldStatus);
                    ChannelStatusInfo newInfo = masterController.ChannelStatusList.FirstOrDefault(s => s.Status == value);
                    if (oldInfo != null) oldInfo.NumChannels--;
                    if (newInfo != null) newInfo.NumChannels++;
                }
                // Each Is* flag and the live strings depend on the status (RunTime, for instance,
                // shows idle text unless running or suspended), so all are raised so the grid
                // switches between idle placeholders and running values.
                NotifyPropertyChanged();
                NotifyPropertyChanged(nameof(IsRunning));
                NotifyPropertyChanged(nameof(IsSuspended));
                NotifyPropertyChanged(nameof(IsRunningOrSuspended));
                NotifyPropertyChanged(nameof(IsIdle));
                NotifyPropertyChanged(nameof(IsDisabled));
                NotifyLiveValues();
            }
        }

        public bool IsRunning => MyStatus == ChannelStatus.Running;
        public bool IsSuspended => MyStatus == ChannelStatus.Suspended;
        public bool IsRunningOrSuspended => IsRunning || IsSuspended;
        public bool IsIdle => !IsRunningOrSuspended;
        /// <summary>
        /// True either when the user has unticked the channel or when its status is Disabled.
        /// </summary>
        public bool IsDisabled => !IsEnabled || MyStatus == ChannelStatus.Disabled;
        /// <summary>
        /// Needs both the tree and the flattened protocol; a channel with only one of them counts
        /// as having no protocol loaded.
        /// </summary>
        public bool IsProtocolFileLoaded => Protocol != null && ProtocolNoLoops != null;
        public bool IsDataFileLoaded => !string.IsNullOrEmpty(DataFileName);
        public bool IsLoaded => IsProtocolFileLoaded && IsDataFileLoaded;

        public bool InError { get => inError; set { if (value == inError) return; inError = value; NotifyPropertyChanged(); } }
        public string ErrorText { get => errorText; set { if (value == errorText) return; errorText = value; NotifyPropertyChanged(); } }

        #endregion Status

        #region Protocol state

        /// <summary>
        /// Replacing the protocol tree also re-raises the loaded flags, since they test this
        /// collection.
        /// </summary>
        public ObservableCollection<ProtocolStep> Protocol { get => protocol; set { if (value == protocol) return; protocol = value; NotifyPropertyChanged(); NotifyPropertyChanged(nameof(IsProtocolFileLoaded)); NotifyPropertyChanged(nameof(IsLoaded)); } }

        /// <summary>
        /// The protocol with its loops flattened; ActiveStep indexes it from 1.
        /// </summary>
        public ObservableCollection<ProtocolStep> ProtocolNoLoops { get => protocolNoLoops; set { if (value == protocolNoLoops) return; protocolNoLoops = value; NotifyPropertyChanged(); NotifyPropertyChanged(nameof(IsProtocolFileLoaded)); NotifyPropertyChanged(nameof(IsLoaded)); } }

        public ProtocolStep CurrentProtocolStep { get => currentProtocolStep; set { if (value == currentProtocolStep) return; currentProtocolStep = value; NotifyPropertyChanged(); } }

        /// <summary>
        /// 1-based position of the running step in ProtocolNoLoops.
        /// </summary>
        public int ActiveStep { get => activeStep; set { if (value == activeStep) return; activeStep = value; NotifyPropertyChanged(); } }

        /// <summary>
        /// 1-based position of the step to run when the running step ends (a jump, the end of a
        /// loop, or past the end to finish the protocol); 0 = the following step.
        /// </summary>
        public int NextActiveStep { get => nextActiveStep; set { if (value == nextActiveStep) return; nextActiveStep = value; NotifyPropertyChanged(); } }

        /// <summary>
        /// 1-based position of the step after which the channel suspends; 0 = none.
        /// </summary>
        public int SuspendAfterActiveStep { get => suspendAfterActiveStep; set { if (value == suspendAfterActiveStep) return; suspendAfterActiveStep = value; NotifyPropertyChanged(); } }

        public ProtocolStep SuspendedAfterFinishingStep { get => suspendedAfterFinishingStep; set { if (value == suspendedAfterFinishingStep) return; suspendedAfterFinishingStep = value; NotifyPropertyChanged(); } }

        public string ActiveStepDisplay { get => activeStepDisplay; set { if (value == activeStepDisplay) return; activeStepDisplay = value; NotifyPropertyChanged(); } }

        /// <summary>
        /// The step object running CurrentProtocolStep; null while the channel does not run.
        /// </summary>
        public UHPCStep step;

        public StepType StepTypeNum { get => stepTypeNum; set { if (value == stepTypeNum) return; stepTypeNum = value; NotifyPropertyChanged(); } }

        /// <summary>
        /// The plain cccvCharge and cccvDischarge types are in neither IsCV nor IsCC; they count
        /// only towards IsCharging or IsDischarging.
        /// </summary>
        public bool IsCV => StepTypeNum == StepType.cccvChargeHold || StepTypeNum == StepType.cccvDischargeHold;
        /// <summary>
        /// Plain Charge and Discharge count as constant-current steps alongside the current phase
        /// of the CCCV steps.
        /// </summary>
        public bool IsCC => StepTypeNum == StepType.cccvChargeCurrent || StepTypeNum == StepType.cccvDischargeCurrent || StepTypeNum == StepType.Charge || StepTypeNum == StepType.Discharge;

        /// <summary>
        /// Constant-power and constant-resistance charge steps count as charging, though they are
        /// neither CC nor CV.
        /// </summary>
        public bool IsCharging => StepTypeNum == StepType.Charge || StepTypeNum == StepType.cccvCharge || StepTypeNum == StepType.cccvChargeCurrent
                                  || StepTypeNum == StepType.cccvChargeHold || StepTypeNum == StepType.ConstantPowerCH || StepTypeNum == StepType.ConstantResistanceCH;

        /// <summary>
        /// Mirrors IsCharging for the discharge side of every step family.
        /// </summary>
        public bool IsDischarging => StepTypeNum == StepType.Discharge || StepTypeNum == StepType.cccvDischarge || StepTypeNum == StepType.cccvDischargeCurrent
                                     || StepTypeNum == StepType.cccvDischargeHold || StepTypeNum == StepType.ConstantPowerDCH || StepTypeNum == StepType.ConstantResistanceDCH;

        /// <summary>
        /// True: the next reading is written to the data file.
        /// </summary>
        public bool SaveNext;

        /// <summary>
        /// Set when the running step has ended: the next reading starts the step that follows.
        /// </summary>
        public bool CanCheckForNextStepStart;

        /// <summary>
        /// CycleNum formats the count for the grid, so it is raised with it; the count starts at 1.
        /// </summary>
        public int MyCycleCount { get => myCycleCount; set { if (value == myCycleCount) return; myCycleCount = value; NotifyPropertyChanged(); NotifyPropertyChanged(nameof(CycleNum)); } }

        /// <summary>
        /// Values of the protocol's variables (startcap, lstepccap, ... and those of "Update
        /// Variable" conditions), by lower-case name.
        /// </summary>
        public Dictionary<string, FloatingPoint> CustomVariables = new Dictionary<string, FloatingPoint>();

        /// <summary>
        /// Stand-in values with which protocol validation parses expressions before the run.
        /// </summary>
        public Dictionary<string, FloatingPoint> FakeCustomValidationVariables = new Dictionary<string, FloatingPoint>();

        /// <summary>
        /// A plain field with no notification; CopyValues carries it over to the receiving channel.
        /// </summary>
        public bool UsesCustomVariables;

        #endregion Protocol state

        #region Live values and times (controller hours)

        /// <summary>
        /// Neither setter raises a notification; Potential and Current are refreshed only when
        /// NotifyLiveValues runs.
        /// </summary>
        public double VoltageValue { get => voltageValue; set => voltageValue = value; }
        public double CurrentValue { get => currentValue; set => currentValue = value; }
        /// <summary>
        /// Raises ChamberTemp, the formatted string the grid binds to, rather than ChamberTempValue
        /// itself.
        /// </summary>
        public double ChamberTempValue { get => chamberTempValue; set { if (value == chamberTempValue) return; chamberTempValue = value; NotifyPropertyChanged(nameof(ChamberTemp)); } }

        /// <summary>
        /// Plain fields with no notifications; the grid strings that read them update only through
        /// NotifyLiveValues.
        /// </summary>
        public double lastSetCurrentValue;
        public double CVCurrent;
        public bool HasNewVoltage;
        public Measurement LastMeasurement;

        /// <summary>
        /// Start times in controller hours; RunTime, StepTime and CycleTimeDisplayValue subtract
        /// them from lastReadingTime.
        /// </summary>
        public double HoldStartTime;
        public double StepStartTime;
        public double RunStartTime;
        public double CycleStartTime;
        public double LastBadPointTime;

        /// <summary>
        /// Capacity and energy totals kept as plain fields; StepCapacityDisplay and
        /// CumulativeCapacityDisplay format the first two with six decimals.
        /// </summary>
        public double CalculatedStepCapacity;
        public double CalculatedCumulativeCapacity;
        public double CalculatedEnergy;
        public double LastStepCapacity;
        public double LastStepChargeCapacity;
        public double LastStepDischargeCapacity;
        public double LastCycleChargeCapacity;
        public double LastCycleDischargeCapacity;
        public double ThisCycleChargeCapacity;
        public double ThisCycleDischargeCapacity;

        #endregion Live values and times (controller hours)

        #region Grid display values

        /// <summary>
        /// A temperature above GlobalData.LowerTempFilter shows with one decimal and the degree
        /// unit; any value at or below it shows the idle text.
        /// </summary>
        public string Temp => cellTemperatureValue > GlobalData.LowerTempFilter ? cellTemperatureValue.ToString("0.0") + " " + GlobalData.DegreesC : GlobalData.IdleTemp;
        /// <summary>
        /// Elapsed time is the latest reading time minus the run start; e.g. 5.5 minus 2.0 passes
        /// 3.5 to FormatTime.
        /// </summary>
        public string RunTime => IsRunningOrSuspended ? HelperMethods.FormatTime(lastReadingTime - RunStartTime) : GlobalData.IdleTime;
        public string StepTime => IsRunningOrSuspended ? HelperMethods.FormatTime(lastReadingTime - StepStartTime) : GlobalData.IdleTime;
        /// <summary>
        /// Only an exact match with GlobalData.IdleValue shows the idle placeholder; any other
        /// value goes through FormatCurrent.
        /// </summary>
        public string Current => CurrentValue == GlobalData.IdleValue ? GlobalData.IdleCurr : FormatCurrent(CurrentValue);
        public string Resistor => string.IsNullOrEmpty(currentRangeLabel) ? GlobalData.IdleCurr : currentRangeLabel;
        public string Potential => VoltageValue == GlobalData.IdleValue ? GlobalData.IdleVolt : VoltageValue.ToString("0.0000") + " " + GlobalData.VoltageUnit;
        /// <summary>
        /// Both capacity strings show only while running or suspended, with six decimals and the
        /// capacity unit.
        /// </summary>
        public string StepCapacityDisplay => IsRunningOrSuspended ? CalculatedStepCapacity.ToString("0.000000") + " " + GlobalData.CapacityUnits : GlobalData.IdleCurr;
        public string CumulativeCapacityDisplay => IsRunningOrSuspended ? CalculatedCumulativeCapacity.ToString("0.000000") + " " + GlobalData.CapacityUnits : GlobalData.IdleCurr;
        public string CycleNum => IsRunningOrSuspended ? MyCycleCount.ToString() : GlobalData.IdleCycle;
        public string ChamberTemp => ChamberTempValue == GlobalData.IdleValue ? GlobalData.IdleTemp : ChamberTempValue.ToString("0.0") + " " + GlobalData.DegreesC;
        public string CycleTimeDisplayValue => IsRunningOrSuspended ? HelperMethods.FormatTime(lastReadingTime - CycleStartTime) : GlobalData.IdleTime;
        /// <summary>
        /// Shows the first non-empty line; e.g. "\r\nFirst\r\nSecond" gives "First", and notes made
        /// only of line breaks give an empty string.
        /// </summary>
        public string ChannelNotesDisplayValue => string.IsNullOrEmpty(ChannelNotes) ? string.Empty : ChannelNotes.Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries).FirstOrDefault() ?? string.Empty;
        /// <summary>
        /// An empty address shows "None", the same text the field starts with.
        /// </summary>
        public string EmailNotificationsDisplayValue => string.IsNullOrEmpty(SelectedEmailAddress) ? "None" : SelectedEmailAddress;
        public string EISColumnDisplayValue => EisDevice?.DeviceName ?? string.Empty;

        /// <summary>
        /// A current as the grid shows it and snapshots store it: "value unit" in A, mA or uA.
        /// </summary>
        private static string FormatCurrent(double current)
        {
            // Zero and magnitudes of 1 or more stay in the base unit with four decimals; e.g. 2.5
            // gives "2.5000" and 0 gives "0.0000".
            if (Math.Abs(current) >= 1 || current == 0)
            {
                return current.ToString("0.0000") + " " + GlobalData.CUA;
            }
            // Math.Abs sends negative currents to the same range as positive ones; e.g. -0.002
            // gives "-2.000" in the milli unit.
            if (Math.Abs(current) >= 0.001)
            {
                return (current * 1000.0).ToString("0.000") + " " + GlobalData.CUMA;
            }
            // Anything below 0.001 in magnitude is shown in the micro unit with two decimals; e.g.
            // 0.0000025 gives "2.50".
            return (current * 1000000.0).ToString("0.00") + " " + GlobalData.CUUA;
        }

        /// <summary>
        /// Raises every grid string that reads live fields without a notifying setter; ChamberTemp
        /// is left out because ChamberTempValue raises it.
        /// </summary>
        private void NotifyLiveValues()
        {
            NotifyPropertyChanged(nameof(VoltageValue));
            NotifyPropertyChanged(nameof(CurrentValue));
            NotifyPropertyChanged(nameof(Temp));
            NotifyPropertyChanged(nameof(RunTime));
            NotifyPropertyChanged(nameof(StepTime));
            NotifyPropertyChanged(nameof(Current));
            NotifyPropertyChanged(nameof(Resistor));
            NotifyPropertyChanged(nameof(Potential));
            NotifyPropertyChanged(nameof(StepCapacityDisplay));
            NotifyPropertyChanged(nameof(CumulativeCapacityDisplay));
            NotifyPropertyChanged(nameof(CycleNum));
            NotifyPropertyChanged(nameof(CycleTimeDisplayValue));
        }

        #endregion Grid display values

        #region Links

        public LinkedVoltageCommands linkedVoltageCommands;
        public LinkedTemperatureCommands linkedTemperatureCommands;

        /// <summary>
        /// Background of the voltage-link cell; stored as VoltColorString.
        /// </summary>
        public Brush VoltColor
        {
            get { return BrushFromString(voltColorString, voltColorOpacity); }
            set
            {
                // A null brush is stored as the transparent colour with opacity 0, the same as the
                // defaults the fields start with.
                string colour = value?.ToString() ?? TransparentColor;
                // The stored string carries only the colour, so the brush's opacity is kept beside
                // it and applied again when the brush is rebuilt.
                double opacity = value?.Opacity ?? 0;
                if (colour == voltColorString && opacity == voltColorOpacity) return;
                voltColorString = colour;
                voltColorOpacity = opacity;
                NotifyPropertyChanged();
                // VoltColorString has only a getter, so VoltColor is the one way to change the
                // voltage colour.
                NotifyPropertyChanged(nameof(VoltColorString));
            }
        }

        public string VoltColorString => voltColorString;

        /// <summary>
        /// Background of the temperature-link cell; stored as TempColorString.
        /// </summary>
        public Brush TempColor
        {
            get { return BrushFromString(tempColorString, tempColorOpacity); }
            set
            {
                // Same storage as VoltColor: the colour as a string, the opacity beside it, and
                // null treated as transparent.
                string colour = value?.ToString() ?? TransparentColor;
                double opacity = value?.Opacity ?? 0;
                if (colour == tempColorString && opacity == tempColorOpacity) return;
                tempColorString = colour;
                tempColorOpacity = opacity;
                NotifyPropertyChanged();
                NotifyPropertyChanged(nameof(TempColorString));
            }
        }

        public string TempColorString
        {
            get { return tempColorString; }
            set
            {
                if (value == tempColorString) return;
                // Empty or null text becomes the transparent colour.
                tempColorString = string.IsNullOrEmpty(value) ? TransparentColor : value;
                // Any other colour gets opacity 0.2; e.g. "#FF00FF00" yields a green brush at 20
                // percent, while the transparent colour gets 0.
                tempColorOpacity = tempColorString == TransparentColor ? 0 : .2;
                NotifyPropertyChanged();
                // TempColor is rebuilt from this string, so it is raised too.
                NotifyPropertyChanged(nameof(TempColor));
            }
        }

        /// <summary>
        /// A frozen brush, so the grid may use it whichever thread asked for it.
        /// </summary>
        private static Brush BrushFromString(string colour, double opacity)
        {
            // Each call builds a new brush, so the brush getters never hand out the same object
            // twice; an empty string falls back to the transparent colour.
            SolidColorBrush brush = new SolidColorBrush((Color)ColorConverter.ConvertFromString(string.IsNullOrEmpty(colour) ? TransparentColor : colour)) { Opacity = opacity };
            brush.Freeze();
            return brush;
        }

        /// <summary>
        /// The channels linked to this base channel (1-based number, linked); assigning a list makes
        /// this channel a voltage base.
        /// </summary>
        public Dictionary<int, bool> LinkedVoltChannelList
        {
            get { return linkedVoltChannelList; }
            set
            {
                // Null is replaced by an empty dictionary without setting IsVoltBase; a non-null
                // list sets IsVoltBase, but this setter never clears it.
                linkedVoltChannelList = value ?? new Dictionary<int, bool>();
                if (value != null) IsVoltBase = true;
                NotifyPropertyChanged();
            }
        }

        /// <summary>
        /// The channels anchored to this channel (1-based numbers); assigning a list makes this
        /// channel a temperature anchor.
        /// </summary>
        public ObservableCollection<int> LinkedTempChannelList
        {
            get { return linkedTempChannelList; }
            set
            {
                // Null is replaced by an empty collection without setting IsTempAnchor; a non-null
                // list sets IsTempAnchor, but this setter never clears it.
                linkedTempChannelList = value ?? new ObservableCollection<int>();
                if (value != null) IsTempAnchor = true;
                NotifyPropertyChanged();
            }
        }

        public bool IsVoltReference { get => isVoltReference; set { if (value == isVoltReference) return; isVoltReference = value; NotifyPropertyChanged(); } }
        public bool IsVoltBase { get => isVoltBase; set { if (value == isVoltBase) return; isVoltBase = value; NotifyPropertyChanged(); } }
        public bool IsTempAnchor { get => isTempAnchor; set { if (value == isTempAnchor) return; isTempAnchor = value; NotifyPropertyChanged(); } }
        /// <summary>
        /// Link partners are held as Channel references; these setters compare references, not
        /// channel numbers.
        /// </summary>
        public Channel BasedVoltChannel { get => basedVoltChannel; set { if (value == basedVoltChannel) return; basedVoltChannel = value; NotifyPropertyChanged(); } }
        public Channel ReferencedVoltChannel { get => referencedVoltChannel; set { if (value == referencedVoltChannel) return; referencedVoltChannel = value; NotifyPropertyChanged(); } }
        public Channel AnchoredTempChannel { get => anchoredTempChannel; set { if (value == anchoredTempChannel) return; anchoredTempChannel = value; NotifyPropertyChanged(); } }

        #endregion Links

        #region Display and selection helpers

        /// <summary>
        /// Sets the shown text as given, with no check; UpdateActiveDisplay builds the text from a
        /// step instead.
        /// </summary>
        public void SetStepDisplay(string display)
        {
            ActiveStepDisplay = display;
        }

        public void UpdateActiveDisplay(ProtocolStep protocolStep)
        {
            // A null step shows "---", the same text a new channel starts with.
            ActiveStepDisplay = protocolStep == null ? "---" : protocolStep.ToString();
        }

        /// <summary>
        /// Marks the running step in the flattened protocol view.
        /// </summary>
        public void AssignCurrentlySelectedNoLoops(ProtocolStep currentStep, ObservableCollection<ProtocolStep> protocolNoLoopsList)
        {
            if (currentStep == null || protocolNoLoopsList == null)
            {
                return;
            }
            foreach (ProtocolStep protocolStep in protocolNoLoopsList)
            {
                // Every step's flag is written, so the previous selection is cleared in the same
                // pass that marks the new one; steps are matched by reference.
                protocolStep.IsCurrentlySelected = protocolStep == currentStep;
            }
        }

        /// <summary>
        /// Marks the running step in the protocol tree; position counts the steps passed (from 1).
        /// Returns through position the tree position of the running step.
        /// </summary>
        public bool AssignCurrentlySelectedLoops(ProtocolStep currentStep, ObservableCollection<ProtocolStep> protocolList, ref int position)
        {
            // Returns false for a null step or list without changing position.
            if (currentStep == null || protocolList == null)
            {
                return false;
            }
            foreach (ProtocolStep protocolStep in protocolList)
            {
                // Loop nodes are searched into but never counted, so position reflects only leaf
                // steps passed.
                if (protocolStep.IsLoop)
                {
                    if (AssignCurrentlySelectedLoops(currentStep, protocolStep.ChildControlList, ref position))
                    {
                        return true;
                    }
                    continue;
                }
                // Matches by StepNumber, not by reference. E.g. for the tree [A(1), Loop[B(2),
                // C(3)], D(4)] with C running and position starting at 1: A makes it 2, B makes it
                // 3, then C matches and 3 is returned.
                if (protocolStep.StepNumber == currentStep.StepNumber)
                {
                    // Only the match is marked; flags set earlier elsewhere in the tree are not
                    // cleared here.
                    protocolStep.IsCurrentlySelected = true;
                    return true;
                }
                position++;
            }
            return false;
        }

        /// <summary>
        /// True when temperature limits are off for this channel (channelSettingOnly) or, with
        /// channelSettingOnly false, also when they are off for the whole system.
        /// </summary>
        public bool IsTemperatureDisabled(bool channelSettingOnly)
        {
            // With no controller, no address, or no configuration entry for this channel number,
            // the channel's own setting counts as enabled.
            bool channelDisabled = false;
            ChannelConfigurationModel config;
            if (masterController != null && masterController.masterControllerAddress != null &&
                masterController.masterControllerAddress.ChannelConfigurations.TryGetValue(MyChannelNumber, out config) && config != null)
            {
                channelDisabled = config.DisableTemperatureLimits;
            }
            // E.g. channel limits on and system limits off: true when channelSettingOnly is false,
            // false when it is true.
            return channelSettingOnly ? channelDisabled : channelDisabled || ConfigurationModel.LoadedConfiguration.DisableTempLimit;
        }

        /// <summary>
        /// Forgets a jump set to happen when the running step ends.
        /// </summary>
        public void ClearJumpToAfterStep()
        {
            // The jump flag is kept in both protocol views, so each is cleared, along with the
            // pending target step.
            NextActiveStep = 0;
            ClearStepFlags(ProtocolNoLoops, true);
            ClearStepFlags(Protocol, true);
        }

        /// <summary>
        /// Forgets a suspend set to happen after a step.
        /// </summary>
        public void ClearSuspendAfterStep()
        {
            // The suspend target is reset, and the flags are cleared in both protocol views.
            SuspendAfterActiveStep = 0;
            SuspendedAfterFinishingStep = null;
            ClearStepFlags(ProtocolNoLoops, false);
            ClearStepFlags(Protocol, false);
        }

        /// <summary>
        /// Recurses through loop nodes and clears the chosen flag only on leaf steps; the loop
        /// nodes' own flags are left alone.
        /// </summary>
        private static void ClearStepFlags(ObservableCollection<ProtocolStep> protocolSteps, bool jumpFlag)
        {
            if (protocolSteps == null)
            {
                return;
            }
            foreach (ProtocolStep protocolStep in protocolSteps)
            {
                if (protocolStep.IsLoop)
                {
                    ClearStepFlags(protocolStep.ChildControlList, jumpFlag);
                }
                else if (jumpFlag)
                {
                    protocolStep.IsJumpedToAfterLastStepFinished = false;
                }
                else
                {
                    protocolStep.IsSuspendedAfterFinishing = false;
                }
            }
        }

        /// <summary>
        /// Takes over the user's set-up of another channel (files, protocol, cell values), not its
        /// identity, controller, links or run state. The source may have no controller.
        /// </summary>
        public void CopyValues(Channel source)
        {
            if (source == null)
            {
                return;
            }
            Description = source.Description;
            Mass = source.Mass;
            Cap = source.Cap;
            Area = source.Area;
            CellID = source.CellID;
            Barcode = source.Barcode;
            SelectedEmailAddress = source.SelectedEmailAddress;
            AppendDataFile = source.AppendDataFile;
            // Writes the backing field, skipping the DataFileName setter's running-state check and
            // its placeholder-to-empty mapping, then raises the notifications itself.
            dataFileName = source.dataFileName;
            NotifyPropertyChanged(nameof(DataFileName));
            NotifyPropertyChanged(nameof(IsDataFileLoaded));
            DataFileNameNoPath = source.DataFileNameNoPath;
            ProtocolFileName = source.ProtocolFileName;
            ProtocolFileNamePath = source.ProtocolFileNamePath;
            // The protocol collections and the current step are shared by reference with the
            // source, not copied, so changes to their steps show in both channels.
            Protocol = source.Protocol;
            ProtocolNoLoops = source.ProtocolNoLoops;
            CurrentProtocolStep = source.CurrentProtocolStep;
            ActiveStep = source.ActiveStep;
            ActiveStepDisplay = source.ActiveStepDisplay;
            UsesCustomVariables = source.UsesCustomVariables;
            // Notes, chamber name, EIS device, DC offset and resistor ranges are not part of this
            // copy.
            snapShotModel = source.snapShotModel;
            UseDataFileForSnap = source.UseDataFileForSnap;
            // IsLoaded depends on the protocol lists and the data file set above, so it is raised
            // once at the end.
            NotifyPropertyChanged(nameof(IsLoaded));
        }

        #endregion Display and selection helpers

        #region Fields

        private string channelNumber;
        private int myChannelNumber;
        private string description = GlobalData.DefaultChannelDescription;
        private string mass = GlobalData.MassDefaultValue;
        private string cap = GlobalData.CapacityDefaultValue;
        private string area = GlobalData.AreaDefaultValue;
        private string cellID = string.Empty;
        private string barcode = string.Empty;
        private string channelNotes = GlobalData.ChannelNotesDefaultValue;
        private string chamberName = string.Empty;
        private string selectedEmailAddress = "None";
        private EISDeviceInfoModel eisDevice;
        private bool appendDataFile;
        private string dataFileName = string.Empty;
        private string dataFileNameNoPath = GlobalData.DataFileDefaultValue;
        private string protocolFileName = GlobalData.ProtocolFileDefaultValue;
        private string protocolFileNamePath = string.Empty;
        private ResistorsModel enabledResistors = new ResistorsModel();
        private double dcOffset;
        private bool useDCOffset;
        private bool isEnabled = true;
        private bool show = true;
        private ChannelStatus myStatus = ChannelStatus.Idle;
        private bool inError;
        private string errorText = string.Empty;
        private ObservableCollection<ProtocolStep> protocol;
        private ObservableCollection<ProtocolStep> protocolNoLoops;
        private ProtocolStep currentProtocolStep;
        /// <summary>
        /// Starts at 1 because ActiveStep positions in ProtocolNoLoops count from 1.
        /// </summary>
        private int activeStep = 1;
        private int nextActiveStep;
        private int suspendAfterActiveStep;
        private ProtocolStep suspendedAfterFinishingStep;
        private string activeStepDisplay = "---";
        private StepType stepTypeNum = StepType.NONE;
        private int myCycleCount = 1;
        /// <summary>
        /// Live values start at GlobalData.IdleValue, so the grid shows its idle placeholders until
        /// a real value arrives.
        /// </summary>
        private double voltageValue = GlobalData.IdleValue;
        private double currentValue = GlobalData.IdleValue;
        private double chamberTempValue = GlobalData.IdleValue;
        private double cellTemperatureValue = GlobalData.IdleValue;
        private string currentRangeLabel = string.Empty;
        /// <summary>
        /// The latest reading time in controller hours, from which the elapsed-time strings are
        /// computed.
        /// </summary>
        private double lastReadingTime;
        private string voltColorString = TransparentColor;
        /// <summary>
        /// Opacity 0 matches the transparent colour the string fields start with.
        /// </summary>
        private double voltColorOpacity;
        private string tempColorString = TransparentColor;
        private double tempColorOpacity;
        /// <summary>
        /// Both link lists start empty rather than null, and their setters keep them non-null.
        /// </summary>
        private Dictionary<int, bool> linkedVoltChannelList = new Dictionary<int, bool>();
        private ObservableCollection<int> linkedTempChannelList = new ObservableCollection<int>();
        private bool isVoltReference;
        private bool isVoltBase;
        private bool isTempAnchor;
        private Channel basedVoltChannel;
        private Channel referencedVoltChannel;
        private Channel anchoredTempChannel;

        #endregion Fields
    }
}
