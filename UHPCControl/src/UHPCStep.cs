/*
 * Runs one protocol step on a test channel. LoadStep checks a protocol step and turns its set
 * points into working values. parseGenericConditions then handles each measurement: it feeds the
 * trip buffers, detects voltage trips, the switch into CC-CV hold and EIS status changes, and
 * evaluates user conditions. Ending and pausing happen in two phases: a Begin method turns current
 * off and sets StopNext or PauseNext, and the next measurement finishes the job. CheckLimits and
 * the bad-current and voltage timeout checks run alongside and escalate through EmergencyShutDown
 * or StopStepOnError.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using UHPC_Control.Models;
using UHPC_Control.Services;
using UHPC_Control.Utilites;

namespace UHPC_Control
{
    /// <summary>
    /// Abstract step bound to one channel. Subclasses supply StartStep and ResumeStep. This base
    /// keeps the set points, safety counters and interpolation buffers that condition parsing and
    /// the limit checks read and update from one measurement to the next.
    /// </summary>
    public abstract class UHPCStep 
    {
        /// <summary>
        /// Owning channel, assigned only in the constructor. Every hardware command, data save,
        /// status change and log message goes through it, so nearly every method assumes it is not
        /// null.
        /// </summary>
        public Channel MyChannel;
        /// <summary>
        /// Target voltage. For constant current, power and resistance steps it is the trip
        /// threshold in HasVoltageTriped; for CC-CV it is the CV set point. LoadStep stores its
        /// absolute value.
        /// </summary>
        public double ActualStepVoltage;
        /// <summary>
        /// Target current in amps after unit conversion. LoadStep and updateCurrent make it
        /// negative for discharge labels, which the sign test in CheckForBadCurrentValues depends
        /// on.
        /// </summary>
        public double ActualStepCurrent;
        public double ActualStepPower;
        public double ActualStepResistance;
        /// <summary>
        /// Chamber temperature target in °C. It is used for the display text, SetTemp and the
        /// TemperatureVariance condition.
        /// </summary>
        public double ActualTemperatureTarget;
        /// <summary>
        /// Read only by the EIS branch of parseGenericConditions. That branch uses it to choose
        /// between continuing, stopping the channel, suspending, or ending the step.
        /// </summary>
        public EIS_STEP_STATUS EisStepStatus;

        /// <summary>
        /// LoadStep clears this for EIS steps. While it is false on an EIS step, a pending StopNext
        /// or PauseNext is held back and each measurement returns early.
        /// </summary>
        public bool IsEisStopped;
        public bool DelayStart;

        /// <summary>
        /// Wall-clock times of the last new voltage and current readings. The timeout checks
        /// compare DateTime.UtcNow against them in seconds against ModuleTimeout.
        /// </summary>
        public DateTime LastMeasuredVoltageTime;
        public DateTime LastMeasuredCurrentTime;
        /// <summary>
        /// Counts limit violations. Each Check*Limits method adds at most one per quantity per
        /// call. EmergencyShutDown acts once the count exceeds MaximumEmergencyErrCount, and
        /// CheckLimits clears it after a run of clean calls.
        /// </summary>
        public int EmergencyErrCount;
        /// <summary>
        /// Step time at which the chamber first came within the variance target. A value of 0 means
        /// it is not currently within the target, and that also stops TemperatureHold from passing.
        /// </summary>
        public double stepTimeTemperatureTargetAchieved;

        public readonly int SameVoltageCountMax = 15;

        private int badCurrentCount;

        /// <summary>
        /// The bad-current stop fires only once BadCurrentCount is strictly greater than this, that
        /// is, on the 21st counted point.
        /// </summary>
        private readonly int MaxBadCurrentCount = 20;

        /// <summary>
        /// Consecutive bad current samples, as counted by CheckForBadCurrentValues.
        /// </summary>
        public int BadCurrentCount
        {
            get => badCurrentCount;
            set
            {
                // Setting the same value again does nothing, so LastBadPointTime is not touched.
                if (value == badCurrentCount)
                    return;
                // Only increments stamp the controller time as the last bad point. Resets and
                // decrements leave that time alone, so the recency window in
                // CheckForBadCurrentValues is measured from the most recent bad sample.
                if (value > badCurrentCount)
                    MyChannel.LastBadPointTime = MyChannel.masterController.currentControllerTime;
                badCurrentCount = value;
            }
        }

        public double StartCapacity;
        public double StopTime;

        /// <summary>
        /// Buffers built with a size argument of 10, fed once per measurement with run time
        /// (measurement time minus RunStartTime) as x. XY takes voltage and returns the VCalc used
        /// for trip detection. TimeXY takes step time and CapacityXY takes step capacity. All three
        /// interpolate the exact point where a trip happened.
        /// </summary>
        public XYData XY = new XYData(10);
        public XYData TimeXY = new XYData(10);
        public XYData CapacityXY = new XYData(10);

        /// <summary>
        /// Counted down by one on each parsed measurement; it is set elsewhere.
        /// </summary>
        public int IgnoreRangeChangeCounter;
        /// <summary>
        /// While this is positive, CheckLimits returns at once, and end, loop, protocol and pause
        /// conditions are skipped in parseGenericConditions. It is decremented once per
        /// measurement.
        /// </summary>
        public int IgnoreEndStepCounter;
        /// <summary>
        /// While this is positive, "Save data" conditions are skipped and CheckForBadCurrentValues
        /// stops before counting. It is decremented once per measurement.
        /// </summary>
        public int IgnoreSaveAfterRangeChangeCounter;
        private int IgnoreCount;
        /// <summary>
        /// Set by CheckIgnorePoints when it sees a voltage spike. While it is set, the DeltaV
        /// condition on charge cannot pass until IgnoreCount reaches 3.
        /// </summary>
        public bool IgnorePoints;

        /// <summary>
        /// With the strict greater-than test in EmergencyShutDown, the sixth counted violation
        /// triggers the action.
        /// </summary>
        public int MaximumEmergencyErrCount = 5;

        /// <summary>
        /// Step time at which the EIS step was first seen in a terminal or error state. A value of
        /// 0 means no wait is running. The action fires once more than 5 has passed after
        /// multiplying the difference by 60*60.
        /// </summary>
        private double timeEISStopped;

        /// <summary>
        /// Protocol step whose conditions and labels this step evaluates. It is set by LoadStep and
        /// replaced by updateTemperature.
        /// </summary>
        public ProtocolStep protocol;

        /// <summary>
        /// Hold (the CV phase of CC-CV) is marked only by a nonzero HoldStartTime on the channel.
        /// It is set when the CV switch happens and cleared in EndStep.
        /// </summary>
        public bool InHold => MyChannel.HoldStartTime != 0;
        public bool waitingForSetTemperature = false;

        /// <summary>
        /// Changing this property updates the channel's step display text. It returns early when
        /// the value is unchanged, so assigning the same value again does not redraw anything.
        /// </summary>
        public bool WaitingForSetTemperature
        {
            get => waitingForSetTemperature;
            set
            {
                if (value == waitingForSetTemperature)
                    return;

                waitingForSetTemperature = value;

                // Reads the property after the field was just written, so the branch follows the
                // new value.
                if (WaitingForSetTemperature)
                    MyChannel.SetStepDisplay("Waiting to Set Temperature to " + ActualTemperatureTarget.ToString() + "°C");
                else
                    MyChannel.SetStepDisplay("Set Temperature to " + ActualTemperatureTarget.ToString() + "°C");
            }
        }
        public Queue<(double, double, double)> VoltageCurrentTimeQueue = new Queue<(double, double, double)>();
        public bool StepCompleted;
        public bool StopNext;
        public bool PauseNext;
        /// <summary>
        /// Text log of recent measurements for this channel, capped at 200 entries by the
        /// constructor.
        /// </summary>
        public FixedSizedQueue<string> RecentChannelData = new FixedSizedQueue<string>();
        /// <summary>
        /// Makes a right-side parse failure send only one error message for the life of this step
        /// instance. Later failures still make the condition fail, but without a message.
        /// </summary>
        private bool HasDisplayedParsingExpressionError;
        /// <summary>
        /// Guard so that BeginSetTemperatureEndStep sends its backend EndStep request only once per
        /// step.
        /// </summary>
        public bool SetTemperatureStepEndBegan;

        public int DynamicRangeDownConsecutivePoints;
        public int DynamicRangeUpConsecutivePoints;
        public int DynamicRangeUpOscillatingPoints;
        public DynamicResistor currentResistor;
        /// <summary>
        /// Number of consecutive CheckLimits calls that added no violation. Once it exceeds 3,
        /// EmergencyErrCount is cleared.
        /// </summary>
        private int resetEmergencyCount;
        /// <summary>
        /// The most recent violation text. Each limit check overwrites it, so EmergencyShutDown
        /// reports only the last violation found.
        /// </summary>
        private string LastEmergencyErrorMessage = "";
        /// <summary>
        /// Pause conditions that have already fired in this step. Each one pauses the channel at
        /// most once.
        /// </summary>
        private List<Condition> hasPaused = new List<Condition>();

        /// <summary>
        /// Each step instance takes its own Copy() of every range resistor. The copy comes from the
        /// loaded configuration when EnableAdvancedDynamicCurrent is set, and from the GlobalData
        /// defaults otherwise.
        /// </summary>
        public DynamicResistor OneHundredMicroAmpResistor = ConfigurationModel.LoadedConfiguration.EnableAdvancedDynamicCurrent ? ConfigurationModel.LoadedConfiguration.OneHundredMicroAmpResistor.Copy() : GlobalData.OneHundredMicroAmpResistor.Copy();
        public DynamicResistor OneMilliAmpResistor = ConfigurationModel.LoadedConfiguration.EnableAdvancedDynamicCurrent ? ConfigurationModel.LoadedConfiguration.OneMilliAmpResistor.Copy() : GlobalData.OneMilliAmpResistor.Copy();
        public DynamicResistor TenMilliAmpResistor = ConfigurationModel.LoadedConfiguration.EnableAdvancedDynamicCurrent ? ConfigurationModel.LoadedConfiguration.TenMilliAmpResistor.Copy() : GlobalData.TenMilliAmpResistor.Copy();
        public DynamicResistor OneHundredMilliAmpResistor = ConfigurationModel.LoadedConfiguration.EnableAdvancedDynamicCurrent ? ConfigurationModel.LoadedConfiguration.OneHundredMilliAmpResistor.Copy() : GlobalData.OneHundredMilliAmpResistor.Copy();
        public DynamicResistor OneAmpResistor = ConfigurationModel.LoadedConfiguration.EnableAdvancedDynamicCurrent ? ConfigurationModel.LoadedConfiguration.OneAmpResistor.Copy() : GlobalData.OneAmpResistor.Copy();
        public DynamicResistor TenAmpResistor = ConfigurationModel.LoadedConfiguration.EnableAdvancedDynamicCurrent ? ConfigurationModel.LoadedConfiguration.TenAmpResistor.Copy() : GlobalData.TenAmpResistor.Copy();
        public DynamicResistor TwoHundredMicroAmpResistor = ConfigurationModel.LoadedConfiguration.EnableAdvancedDynamicCurrent ? ConfigurationModel.LoadedConfiguration.TwoHundredMicroAmpResistor.Copy() : GlobalData.TwoHundredMicroAmpResistor.Copy();
        public DynamicResistor TwoMilliAmpResistor = ConfigurationModel.LoadedConfiguration.EnableAdvancedDynamicCurrent ? ConfigurationModel.LoadedConfiguration.TwoMilliAmpResistor.Copy() : GlobalData.TwoMilliAmpResistor.Copy();
        public DynamicResistor TwentyMilliAmpResistor = ConfigurationModel.LoadedConfiguration.EnableAdvancedDynamicCurrent ? ConfigurationModel.LoadedConfiguration.TwentyMilliAmpResistor.Copy() : GlobalData.TwentyMilliAmpResistor.Copy();
        public DynamicResistor TwoHundredMilliAmpResistor = ConfigurationModel.LoadedConfiguration.EnableAdvancedDynamicCurrent ? ConfigurationModel.LoadedConfiguration.TwoHundredMilliAmpResistor.Copy() : GlobalData.TwoHundredMilliAmpResistor.Copy();
        public DynamicResistor TwoAmpResistor = ConfigurationModel.LoadedConfiguration.EnableAdvancedDynamicCurrent ? ConfigurationModel.LoadedConfiguration.TwoAmpResistor.Copy() : GlobalData.TwoAmpResistor.Copy();
        public DynamicResistor TwentyAmpResistor = ConfigurationModel.LoadedConfiguration.EnableAdvancedDynamicCurrent ? ConfigurationModel.LoadedConfiguration.TwentyAmpResistor.Copy() : GlobalData.TwentyAmpResistor.Copy();

        /// <summary>
        /// The only constructor. It binds the channel and caps RecentChannelData; everything else
        /// keeps its field initializer until LoadStep runs.
        /// </summary>
        public UHPCStep(Channel myChannel)
        {
            MyChannel = myChannel;
            RecentChannelData.Limit = 200;
        }

        /// <summary>
        /// Subclasses resume hardware output after a suspension.
        /// </summary>
        public abstract void ResumeStep();
        /// <summary>
        /// Subclasses begin hardware output for the loaded step.
        /// </summary>
        public abstract void StartStep();

        /// <summary>
        /// Invokes OnStepComplete before setting StepCompleted. A handler must be attached, because
        /// invoking a null event throws.
        /// </summary>
        protected void RaiseStepComplete()
        {
            OnStepComplete();
            StepCompleted = true;
        }
        /// <summary>
        /// Forwards the message to OnStopChannelForError. The subscriber performs the actual stop,
        /// so a handler must be attached.
        /// </summary>
        public void RaiseStopChannel(string M)
        {
            OnStopChannelForError(M);
        }
        /// <summary>
        /// Sends the set point unchanged to the channel. Sign and units must already be resolved,
        /// as ActualStepCurrent is.
        /// </summary>
        public void SetCurrent(double NewI)
        {
            MyChannel.SetCurrent(NewI);
        }

        public void SetPower(double NewP, double current)
        {
        }

        public void SetResistance(double NewR, double current)
        {
        }

        public void SetVoltage(double NewV)
        {
            MyChannel.SetVoltage(NewV);
        }

        public void SetTemp(double temperature)
        {
            // The channel API takes a float, so the target is narrowed to single precision.
            MyChannel.SetTemperature((float)temperature);
        }

        /// <summary>
        /// Asks the Ethernet controller connection to enable output on this channel's control
        /// number and returns whatever value that call gives back.
        /// </summary>
        private double TurnOnCurrent()
        {
            return MyChannel.masterController.SocketConnectionToEthernetController.TurnOnCurrent(MyChannel.ControlChannelNumber);
        }

        /// <summary>
        /// Before turning output off, this first drops the set point to idle. That happens only
        /// when the present value is not already idle, is above .0002, and its magnitude is at
        /// least the idle current for the smaller of the step current and the last set current. The
        /// result of TurnOffCurrent is returned.
        /// </summary>
        public double SetIdleAndTurnOffCurrent()
        {
            if (MyChannel.CurrentValue != GlobalData.IdleValue && MyChannel.CurrentValue > .0002 && Math.Abs(MyChannel.CurrentValue) >=
                             Math.Abs(MyChannel.masterController.SocketConnectionToEthernetController.IdleCurrentToUse(Math.Min(ActualStepCurrent, MyChannel.lastSetCurrentValue))))
                MyChannel.SetCurrentIdle(Math.Min(ActualStepCurrent, MyChannel.lastSetCurrentValue));
            return MyChannel.masterController.SocketConnectionToEthernetController.TurnOffCurrent(MyChannel.ControlChannelNumber, false);
        }

        /// <summary>
        /// When the target magnitude is above the controller's idle current, output is turned on at
        /// idle and then raised to NewI. Smaller targets are set first and then turned on. Either
        /// way the value from TurnOnCurrent is returned.
        /// </summary>
        public double SetAndTurnOnCurrent(double NewI)
        {
            double current;
            if (Math.Abs(NewI) > Math.Abs(MyChannel.masterController.SocketConnectionToEthernetController.IdleCurrentToUse(NewI)))
            {
                MyChannel.SetCurrentIdle(NewI);
                current = TurnOnCurrent();
                SetCurrent(NewI);
            }
            else
            {
                SetCurrent(NewI);
                current = TurnOnCurrent();
            }

            return current;
        }

        /// <summary>
        /// Drops to idle and turns output off, notifies by mail, saves the channel's last
        /// measurement and sets the LED to yellow. It does not change MyStatus, so callers or
        /// overrides must do that.
        /// </summary>
        public virtual void SuspendStep()
        {
            SetIdleAndTurnOffCurrent();
            MailService.INSTANCE.NotifySuspendChannel(MyChannel);
            MyChannel.SaveData(MyChannel.LastMeasurement);
            MyChannel.masterController.SocketConnectionToEthernetController.ChangeLED(int.Parse(MyChannel.ChannelNumber), "Yellow");
        }

        /// <summary>
        /// Stall and tolerance check for current. Step types outside the listed CC and CC-CV
        /// variants return at once. For the rest, a timeout on new readings comes first, then a
        /// count of out-of-tolerance samples that suspends or stops the step once it passes
        /// MaxBadCurrentCount.
        /// </summary>
        public void CheckForBadCurrentValues(double current, double time, bool newCurrent)
        {
            switch (MyChannel.StepTypeNum)
            {
                case StepType.cccvCharge:
                case StepType.cccvDischarge:
                    break;
                case StepType.Charge:
                case StepType.Discharge:
                    break;
                case StepType.cccvChargeCurrent:
                    break;
                case StepType.cccvDischargeCurrent:
                    break;
                case StepType.cccvChargeHold:
                    break;
                case StepType.cccvDischargeHold:
                    break;
                default: return;
            }

            // Only new readings move the timestamp, so a stream of repeated values ages toward the
            // timeout.
            if (newCurrent)
                LastMeasuredCurrentTime = DateTime.Now;

            if (!MyChannel.masterController.DisableBadCurrentAndVoltageSafetyStop())
            {
                // Wall-clock seconds since the last new current. Both sides are in UTC so a
                // local-time shift does not skew the gap. With a ModuleTimeout of 30, a reading
                // last received 31 s ago stops or suspends the channel.
                if (DateTime.UtcNow.Subtract(LastMeasuredCurrentTime.ToUniversalTime()).TotalSeconds > ConfigurationModel.LoadedConfiguration.ModuleTimeout)
                {
                    LogService.WriteToErrorLog(GetType().ToString(), "CheckForBadCurrentValues", "Current Problem Detected", "Same Current count exceeded on channel: '" + MyChannel.ChannelNumber + "'. Stopping Channel.");
                    // Pending data is written out before the channel is suspended or stopped, so
                    // the last points are kept.
                    MyChannel.SaveAndEmptyFileQueue();
                    if (ConfigurationModel.LoadedConfiguration.SuspendOnEmergency)
                    {
                        MyChannel.SuspendChannel(true);
                        return;
                    }

                    StopStepOnError(0);
                    return;
                }
            }



            // Counting below applies only to fresh readings and never within the range-change save
            // window.
            if (!newCurrent)
                return;

            if (IgnoreSaveAfterRangeChangeCounter != 0)
                return;

            // Multiplying by 60*60 turns the hour-based gap into seconds. Counting goes on only
            // when this sample is within 0.2 of LastBadPointTime, which the BadCurrentCount setter
            // refreshes on each increment.
            if ((time - MyChannel.LastBadPointTime) * 60 * 60 > .2)
                return;

            switch (MyChannel.StepTypeNum)
            {
                case StepType.cccvCharge:
                case StepType.cccvDischarge:
                    // Plain CC-CV phases count every new sample.
                    BadCurrentCount++;
                    break;
                case StepType.Charge:
                case StepType.Discharge:
                case StepType.cccvChargeCurrent:
                case StepType.cccvDischargeCurrent:
                    // With ActualStepCurrent = -2 A, a reading of +0.1 counts (wrong sign), -1.7
                    // counts (below 1.8), -2.3 counts (above 2.2), and -2.05 does not.
                    if (Math.Sign(current) != Math.Sign(ActualStepCurrent))
                    {
                        BadCurrentCount++;
                    }
                    else if (Math.Abs(current) < 0.9 * Math.Abs(ActualStepCurrent))
                    {
                        BadCurrentCount++;
                    }
                    else if (Math.Abs(current) > 1.1 * Math.Abs(ActualStepCurrent))
                    {
                        BadCurrentCount++;
                    }

                    break;
                case StepType.cccvChargeHold:
                case StepType.cccvDischargeHold:
                    // In hold the current is expected to taper, so only a magnitude above 110% of
                    // the set point, or exactly zero, counts.
                    if (Math.Abs(current) > 1.1 * Math.Abs(ActualStepCurrent) || Math.Abs(current) == 0)
                    {
                        BadCurrentCount++;
                    }

                    break;
            }

            // Escalates only when the safety stop is not disabled on the controller. It suspends
            // when SuspendOnEmergency is set and otherwise stops with error type 0.
            if (BadCurrentCount > MaxBadCurrentCount && !MyChannel.masterController.DisableBadCurrentAndVoltageSafetyStop())
            {
                LogService.SendErrorMessage(MyChannel.masterController.GetSystemName(), "Too many consecutive bad current values on Channel: '" + MyChannel.ChannelNumber + "'. The latest reported bad current is " + current);
                MyChannel.SaveAndEmptyFileQueue();
                if (ConfigurationModel.LoadedConfiguration.SuspendOnEmergency)
                {
                    MyChannel.SuspendChannel(true);
                    return;
                }

                StopStepOnError(0);
                return;
            }

            if (BadCurrentCount > 0 && time - MyChannel.LastBadPointTime > .002)
            {
                BadCurrentCount = 0;
            }
        }

        /// <summary>
        /// Checks a protocol step and turns it into working set points, dispatching on
        /// ControlLabel. On any failure it logs and sends an error and returns false, leaving the
        /// earlier step values in place apart from protocol. XY is reset only on success.
        /// </summary>
        public bool LoadStep(ProtocolStep protocolStep)
        {
            if (protocolStep == null)
            {
                LogService.WriteToErrorLog(GetType().ToString(), "LoadStep", "Load step error", "Null protocol step loaded for on Channel: " + MyChannel.ChannelNumber);

                return false;
            }
            // protocol is assigned before validation, so a step that fails to load still replaces
            // the previous one here.
            protocol = protocolStep;
            switch (protocolStep.ControlLabel)
            {
                case "Constant Current Discharge":
                case "Constant Current Charge":
                case "CC-CV Discharge":
                case "CC-CV Charge":
                    var currentUnits = HelperMethods.ConvertStringToIUnits(protocolStep.CurrentUnitSelected);
                    var settingCurrent = 0.0;

                    // Current and voltage may be expressions over the channel's CustomVariables,
                    // evaluated once here into fixed numbers.
                    if (!HelperMethods.TryParseStringExpression(protocolStep.Current, ref settingCurrent, MyChannel.CustomVariables))
                    {
                        var error = "Parsing current error for protocol step " + protocolStep.StepNumber + " of type control label: " + protocolStep.ControlLabel + ". On Channel: " + MyChannel.ChannelNumber;
                        LogService.SendErrorMessage(MyChannel.masterController.GetSystemName(), error);
                        LogService.WriteToErrorLog(GetType().ToString(), "LoadStep", "Load Step Error", error);
                        return false;
                    }
                    var settingVoltage = 0.0;

                    if (!HelperMethods.TryParseStringExpression(protocolStep.Voltage, ref settingVoltage, MyChannel.CustomVariables))
                    {
                        var error = "Parsing voltage error for protocol step " + protocolStep.StepNumber + " of type control label: " + protocolStep.ControlLabel + ". On Channel: " + MyChannel.ChannelNumber;
                        LogService.SendErrorMessage(MyChannel.masterController.GetSystemName(), error);
                        LogService.WriteToErrorLog(GetType().ToString(), "LoadStep", "Load Step Error", error);
                        return false;
                    }
                    try
                    {
                        var errorsReported = new HashSet<string>();
                        // Both limit checks add messages to one set, so each duplicate message
                        // appears only once in the joined report.
                        HelperMethods.CheckCurrentLimitInRange(protocolStep, MainWindow.GlobalLimitsMap[MyChannel.charger], ref errorsReported, MyChannel, true);
                        HelperMethods.CheckVoltageLimitInRange(protocolStep, MainWindow.GlobalLimitsMap[MyChannel.charger], ref errorsReported, MyChannel, true);

                        if (errorsReported.Count > 0)
                        {
                            string errors = "";
                            foreach (var error in errorsReported)
                            {
                                errors = errors + error + "\n";
                            }

                            LogService.SendErrorMessage(MyChannel.masterController.GetSystemName(), "Load step error \n" + errors);
                            LogService.WriteToErrorLog(GetType().ToString(), "LoadStep", "Load Step Error", errors);
                            return false;
                        }

                        // Voltage is kept as a magnitude because the trip and CV tests compare
                        // against it directly.
                        ActualStepVoltage = Math.Abs(settingVoltage);
                        ActualStepCurrent = HelperMethods.ActualCurrent(settingCurrent, currentUnits, MyChannel);

                        // Discharge labels force a negative current whatever sign the expression
                        // had. Charge labels keep the converted value's own sign.
                        if (protocol.ControlLabel == "Constant Current Discharge" || protocol.ControlLabel == "CC-CV Discharge")
                            ActualStepCurrent = -Math.Abs(ActualStepCurrent);
                    }
                    catch (Exception e)
                    {
                        var error = "Load Step Error: Current error for protocol step " + protocolStep.StepNumber + " of type control label: " + protocolStep.ControlLabel + ". On Channel: " + MyChannel.ChannelNumber;
                        LogService.SendErrorMessage(MyChannel.masterController.GetSystemName(), error);
                        LogService.WriteToErrorLog(GetType().ToString(), "LoadStep", error, e.StackTrace);
                        return false;
                    }
                    break;
                case "Constant Power Charge":
                case "Constant Power Discharge":
                    var pUnits = HelperMethods.ConvertStringToPUnits(protocolStep.PowerUnitSelected);
                    var setPower = protocolStep.Power;
                    // Power and resistance values are used as given, with no expression parsing,
                    // no limit checks and no forced sign.
                    ActualStepPower = HelperMethods.ActualPower(setPower, pUnits, MyChannel);
                    break;
                case "Constant Resistance Charge":
                case "Constant Resistance Discharge":
                    var rUnits = HelperMethods.ConvertStringToRUnits(protocolStep.ResistanceUnitSelected);
                    var setRes = protocolStep.Resistance;
                    ActualStepResistance = HelperMethods.ActualResistance(setRes, rUnits, MyChannel);
                    break;

                case "Increment Cycle Counter":
                case "Loop":
                case "Open Circuit Storage":
                    break;
                case "EIS": // electrochemical impedance spectroscopy
                    IsEisStopped = false;
                    string outputFileDir = GetEISDataFileDir();
                    if (Directory.Exists(outputFileDir) == false)
                        Directory.CreateDirectory(outputFileDir);

                    // get the index of protocol step
                    var maxCycleLength = MyChannel.ProtocolNoLoops.Last().CycleNumber.ToString().Length;
                    var cycleString = MyChannel.CurrentProtocolStep.CycleNumber.ToString();
                    while (cycleString.Length < maxCycleLength)
                        cycleString = "0" + cycleString;

                    var maxLineLength = MyChannel.ProtocolNoLoops.Last().LineNumber.ToString().Length;
                    var lineNumString = MyChannel.CurrentProtocolStep.LineNumber.ToString();
                    while (lineNumString.Length < maxLineLength)
                        lineNumString = "0" + lineNumString;

                    protocolStep.EISModel.OutputFile = Path.Combine(outputFileDir, Path.GetFileNameWithoutExtension(MyChannel.DataFileName) + "_Step-" + lineNumString + "_Cycle-" + cycleString + ".dta");
                    break;
                case "Set Temperature":
                    var temperatureErrors = new HashSet<string>();
                    // Temperature limits are checked against the protocol step before its target
                    // expression is parsed.
                    HelperMethods.CheckTemperatureLimitsInRange(protocolStep, MainWindow.GlobalLimitsMap[MyChannel.charger], ref temperatureErrors, MyChannel, true);
                    if (temperatureErrors.Count > 0)
                    {
                        var fullError = "";
                        foreach (var error in temperatureErrors)
                        {
                            fullError = fullError + error + "\n";
                        }

                        LogService.SendErrorMessage(MyChannel.masterController.GetSystemName(), "Load step error \n" + fullError);
                        LogService.WriteToErrorLog(GetType().ToString(), "LoadStep", "Load Step Error", fullError);
                        return false;
                    }
                    var settemp = 0.0;
                    if (!HelperMethods.TryParseStringExpression(protocolStep.TemperatureTarget, ref settemp, MyChannel.CustomVariables))
                    {
                        var error = "Parsing set temperature target error for protocol step " + protocolStep.StepNumber + " of type control label: " + protocolStep.ControlLabel + ". On Channel: " + MyChannel.ChannelNumber;
                        LogService.SendErrorMessage(MyChannel.masterController.GetSystemName(), error);
                        LogService.WriteToErrorLog(GetType().ToString(), "LoadStep", "Load Step Error", error);
                        return false;
                    }
                    ActualTemperatureTarget = settemp;
                    break;
                // Any other label is rejected and the step does not load.
                default:
                    var loadError = "Load Step Error: Unable to load protocol step " + protocolStep.StepNumber + " of type control label: " + protocolStep.ControlLabel + ". On Channel: " + MyChannel.ChannelNumber;
                    LogService.SendErrorMessage(MyChannel.masterController.GetSystemName(), loadError);
                    LogService.WriteToErrorLog(GetType().ToString(), "LoadStep", loadError, "");
                    
                    return false;
            }

            this.XY.Reset();

            return true;
        }

        /// <summary>
        /// Uses the configured EISDataFileLocation if one is set, and otherwise the directory of
        /// the channel's data file. With CreateNewEISSubFolderForTests, the subfolder "&lt;data
        /// file name&gt;_EIS\" is appended. For C:\data\run1.csv this gives C:\data\run1_EIS\.
        /// </summary>
        private string GetEISDataFileDir()
        {
            string outputDataFile;

            if (!string.IsNullOrEmpty(ConfigurationModel.LoadedConfiguration.EISDataFileLocation))
            {
                outputDataFile = ConfigurationModel.LoadedConfiguration.EISDataFileLocation;
            }
            else
            {
                outputDataFile = Path.GetDirectoryName(MyChannel.DataFileName); // base file
            }

            if(ConfigurationModel.LoadedConfiguration.CreateNewEISSubFolderForTests)
                outputDataFile = outputDataFile + "\\" + Path.GetFileNameWithoutExtension(MyChannel.DataFileName) + "_EIS\\";

            return outputDataFile;
        }

        /// <summary>
        /// Applies a new voltage target while the step runs. It does nothing while the channel is
        /// in CV, and it sends a command only when the value actually changes. Exceptions are
        /// logged, not thrown.
        /// </summary>
        public void updateVoltage(double newVoltage)
        {
            try
            {
                if (MyChannel.IsCV)
                    return;
                if (this.ActualStepVoltage != newVoltage)
                {
                    ActualStepVoltage = newVoltage;
                    SetVoltage(this.ActualStepVoltage);
                }
            }
            catch (Exception ref0)
            {
                LogService.WriteToErrorLog(GetType().ToString(), "updateVoltage", "Error occurred while updating voltage for running step.", ref0.StackTrace);
            }
        }

        /// <summary>
        /// Applies a new temperature target only when it differs. With chamber synchronization
        /// enabled, it sets WaitingForSetTemperature, which updates the display, instead of
        /// commanding the chamber.
        /// </summary>
        public void updateTemperature(double newTemp)
        {
            try
            {
                if (newTemp != this.ActualTemperatureTarget)
                {
                    // Rebinds protocol to the channel's current step before the target changes.
                    this.protocol = MyChannel.CurrentProtocolStep;
                    ActualTemperatureTarget = newTemp;
                    if (ConfigurationModel.LoadedConfiguration.EnableThermalChamberChannelSynchronization)
                    {
                        WaitingForSetTemperature = true;
                    }
                    else
                    {
                        SetTemp(this.ActualTemperatureTarget);
                    }
                }
            }
            catch (Exception ref0)
            {
                LogService.WriteToErrorLog(GetType().ToString(), "updateVoltage", "Error occurred while updating voltage for running step.", ref0.StackTrace);
            }
        }


        /// <summary>
        /// Converts the new current using the units of the channel's current protocol step and
        /// gives it the discharge sign based on protocol's label. It is ignored during CV, and the
        /// command is sent only when the value differs.
        /// </summary>
        public void updateCurrent(double newCurrent)
        {
            try
            {
                if (MyChannel.IsCV)
                    return;
                var actualCurrent = Math.Abs(HelperMethods.ActualCurrent(newCurrent, HelperMethods.ConvertStringToIUnits(MyChannel.CurrentProtocolStep.CurrentUnitSelected), MyChannel));
                if (protocol.ControlLabel == "Constant Current Discharge" || protocol.ControlLabel == "CC-CV Discharge")
                    actualCurrent = -1 * actualCurrent;
                if (this.ActualStepCurrent != actualCurrent)
                {
                    ActualStepCurrent = actualCurrent;
                    SetCurrent(this.ActualStepCurrent);
                }
            }
            catch (Exception ref0)
            {
                LogService.WriteToErrorLog(GetType().ToString(), "updateCurrent", "Error occurred while updating current for running step.", ref0.StackTrace);
            }
        }

        /// <summary>
        /// The condition labels that leave the step. They are suppressed while IgnoreEndStepCounter
        /// runs and are the only ones that may use interpolated trip measurements.
        /// </summary>
        private bool IsEndCondition(string conditionLabel)
        {
            return conditionLabel == "End step" || conditionLabel == "End protocol" || conditionLabel == "End loop";
        }

        /// <summary>
        /// Main per-measurement handler, run under a lock on this instance. In order it: records
        /// and buffers the sample, counts down the ignore windows, saves start or flagged points,
        /// finishes a pending stop or pause, handles EIS status, checks for a voltage trip, checks
        /// the CC-to-CV switch, and evaluates each Condition. It may end up saving data or running
        /// a range check. Any exception is logged and the rest of the measurement is skipped.
        /// </summary>
        public void parseGenericConditions(Measurement M)
        {
            try
            {
                lock (this)
                {

                    // Increment and Repeat steps have no measurement handling at all, not even
                    // recording.
                    if (MyChannel.StepTypeNum == StepType.Increment || MyChannel.StepTypeNum == StepType.Repeat)
                        return;

                    RecentChannelData.Enqueue("Channel: " + MyChannel.ChannelNumber + " " + M.ToString());

                    var V = M.Voltage;
                    // StepTime here is time since the run started, used as the x value in the
                    // buffers. ActualStepTime is the measurement's own step time, which the time
                    // conditions compare against.
                    var StepTime = M.TheTime - MyChannel.RunStartTime;
                    var ActualStepTime = M.StepTime;
                    var I = M.Current;
                    var StepCapacity = Math.Abs(M.StepCapacity);
                    // Cumulative capacity at the start of this step. The capacity interpolators
                    // take it as their base.
                    var CumulativeCapacity = M.CumulativeCapacity - M.StepCapacity;
                    var T = M.Temperature;

                    // XY's return value is the voltage the trip test uses. Very low values are
                    // excluded from tripping by HasVoltageTriped.
                    var VCalc = XY.AddData(StepTime, V);

                    TimeXY.AddData(StepTime, ActualStepTime);
                    var StepCalc = CapacityXY.AddData(StepTime, StepCapacity);
                    M.StepType = MyChannel.StepTypeNum;

                    if (ConfigurationModel.LoadedConfiguration.SevenDayBackup)
                    {
                        App.AddToBackup(new BackupDataModel()
                        {
                            channel = MyChannel,
                            measurement = M
                        });
                    }

                    //Countdown how many datapoints we have since we started to ignore currents because of range change
                    if (this.IgnoreRangeChangeCounter > 0)
                        this.IgnoreRangeChangeCounter--;

                    if (this.IgnoreEndStepCounter > 0)
                        this.IgnoreEndStepCounter--;

                    if (this.IgnoreSaveAfterRangeChangeCounter > 0)
                        this.IgnoreSaveAfterRangeChangeCounter--;

                    //save first measurement
                    if (M.stepPosition == StepPosition.Start || MyChannel.SaveNext == true)
                    {
                        MyChannel.SaveData(M);
                        return;
                    }

                    // An EIS step that has not reported itself stopped keeps deferring the pending
                    // stop or pause on every measurement.
                    if (StopNext || PauseNext)
                    {
                        if (MyChannel.StepTypeNum == StepType.EIS && IsEisStopped == false)
                        {
                            return;
                        }
                    }

                    // Second phase of ending. BeginEndStep set StopNext on an earlier measurement,
                    // so this sample becomes the step's End point.
                    if (StopNext)
                    {
                        EndStep(M);
                        return;
                    }

                    // Second phase of pausing, started by BeginPauseStep on an earlier
                    // measurement.
                    if (PauseNext)
                    {
                        PauseStep(M);
                        return;
                    }

                    // don't parse if no conditions
                    if (string.IsNullOrEmpty(this.protocol.ControlLabel))
                        return;




                    // Terminal EIS states wait until more than 5 has passed after multiplying the
                    // step-time difference by 60*60 before acting. They then reset timeEISStopped.
                    // A step time of exactly 0 cannot start the wait because 0 means unset.
                    if (MyChannel.StepTypeNum == StepType.EIS)
                    {

                        switch (EisStepStatus)
                        {
                            case EIS_STEP_STATUS.NEW:
                                break;
                            case EIS_STEP_STATUS.CONNECTED:
                                break;
                            case EIS_STEP_STATUS.FAILED:
                                if (timeEISStopped == 0)
                                {
                                    timeEISStopped = StepTime;
                                }
                                else if (((StepTime - timeEISStopped) * 60 * 60) > 5.0)
                                {
                                    RaiseStopChannel(GetEisErrorString());
                                    timeEISStopped = 0.0;
                                }
                                return;
                            // Unlike the other terminal states, this case falls through. The wait
                            // runs, and the normal trip and condition checks still apply.
                            case EIS_STEP_STATUS.SUSPENDED_ON_ERROR:
                                if (timeEISStopped == 0)
                                    timeEISStopped = StepTime;
                                else if (((StepTime - timeEISStopped) * 60 * 60) > 5.0)
                                {
                                    MyChannel.SuspendChannel(true);
                                    timeEISStopped = 0.0;
                                }
                                break; // let it continue to cal conditions
                            case EIS_STEP_STATUS.COMPLETED:
                            case EIS_STEP_STATUS.STOPPED_USER:
                                if (timeEISStopped == 0)
                                {
                                    timeEISStopped = StepTime;
                                }
                                else if (((StepTime - timeEISStopped) * 60 * 60) > 5.0)
                                {
                                    BeginEndStep(M.Copy());
                                    timeEISStopped = 0.0;
                                }
                                return;
                        }
                    }



                    bool check;
                    // A voltage trip on a CC, CP or CR step ends the step. When interpolation is
                    // enabled, the saved trip point is estimated at ActualStepVoltage from the XY
                    // buffer instead of using the raw sample.
                    if (HasVoltageTriped(VCalc))
                    {
                        var newMeasurement = new Measurement();

                        if (ConfigurationModel.LoadedConfiguration.DisableInterpolation)
                        {
                            newMeasurement = M.Copy();
                        }
                        else
                        {
                            XY.FillTripMeasurement(M, out newMeasurement, ActualStepVoltage, MyChannel.RunStartTime, MyChannel.StepStartTime);
                        }

                        BeginEndStep(newMeasurement);
                        return;
                    }

                    // Switch from CC to CV. Outside hold, a CC-CV step enters hold when voltage is
                    // within CVTolerance of the target and current has fallen below 99.9% of the
                    // set point. With a target of 4.2 V, a tolerance of 0.005, 2 A set and a
                    // reading of 4.197 V at 1.99 A, hold starts because 1.99 < 1.998.
                    if (!InHold && IsCCCV())
                    {
                        if (Math.Abs(ActualStepVoltage - V) < ConfigurationModel.LoadedConfiguration.CVTolerance && Math.Abs(I) < Math.Abs(ActualStepCurrent * .999))
                        {
                            // A nonzero HoldStartTime is what makes InHold true. It is also the
                            // base for the HoldTime condition.
                            MyChannel.HoldStartTime = MyChannel.masterController.currentControllerTime;
                            MyChannel.SaveData(M);
                            // SaveNext makes the next measurement be saved and skip all checks.
                            // The step type changes to the hold variant, which
                            // CheckForBadCurrentValues then judges with its hold tolerance.
                            MyChannel.SaveNext = true;
                            if (protocol.ControlLabel == "CC-CV Charge")
                                MyChannel.StepTypeNum = StepType.cccvChargeHold;
                            else
                                MyChannel.StepTypeNum = StepType.cccvDischargeHold;
                            return;
                        }
                    }
                    else
                    {
                        // During hold, each nonzero current is published as the channel's CV
                        // current.
                        if (InHold && IsCCCV() && I != 0)
                        {
                            MyChannel.CVCurrent = I;
                        }
                    }

                    // check records that a "Save data" condition already fired on this
                    // measurement, so later save conditions are skipped and the point is saved
                    // only once, after the loop.
                    check = false;
                    foreach (var statement in this.protocol.Conditions)
                    {
                        // Skips are decided by label before any evaluation. "Update Variable"
                        // entries are never evaluated here.
                        if (IgnoreEndStepCounter > 0 && (IsEndCondition(statement.ConditionLabel) || statement.ConditionLabel == "Pause protocol")) continue;

                        if (IgnoreSaveAfterRangeChangeCounter > 0 && statement.ConditionLabel == "Save data")
                            continue; // We do not want to save the point after a range change as it may not be accurate

                        if (check && statement.ConditionLabel == "Save data")
                            continue;

                        if (statement.ConditionLabel == "Update Variable")
                            continue;

                        // cond starts true and any failing or unparseable statement clears it,
                        // which gives AND. condMet turns true on any passing statement, which
                        // gives OR. A Condition with no statements and AND therefore fires, while
                        // one with OR never does.
                        bool cond = true;
                        var condMet = false;
                        // Copy of the sample for the action. It is replaced with an interpolated
                        // point for OR end conditions on time or capacity.
                        var conditionNewM = M.Copy();


                        foreach (var conditionStatement in statement.ConditionStatement)
                        {
                            // On CC-CV steps a statement counts only in its matching phase
                            // ("During CC" or "During CV") or when the modifier is "Any time". On
                            // other steps every modifier applies.
                            if (!((statement.ConditionModifier == "During CC" && MyChannel.IsCC) || (statement.ConditionModifier == "During CV" && MyChannel.IsCV) || statement.ConditionModifier == "Any time" || !IsCCCV()))
                            {
                                cond = false;
                                continue;
                            }
                            var targetValue = 0.0;

                            // The right side may be an expression over CustomVariables and is
                            // parsed again on every measurement.
                            if (!HelperMethods.TryParseStringExpression(conditionStatement.RightSideCondition, ref targetValue, MyChannel.CustomVariables))
                            {
                                if (!HasDisplayedParsingExpressionError)
                                {
                                    HasDisplayedParsingExpressionError = true;
                                    LogService.SendErrorMessage(MyChannel.masterController.GetSystemName(), "Channel " + MyChannel.ChannelNumber + ": Error parsing right side condition: " + conditionStatement.RightSideCondition + ". Check for '" + conditionStatement.LeftSideCondition + "' condition failed");
                                }
                                cond = false;
                                continue;
                            }

                            LeftSideConditions leftSideCondition;

                            try
                            {
                                // The left side is stored as a description text and mapped back to
                                // the enum. An unknown text fails only this statement.
                                leftSideCondition = HelperMethods.GetEnumValueFromDescription<LeftSideConditions>(conditionStatement.LeftSideCondition);
                            }
                            catch
                            {
                                LogService.WriteToErrorLog(GetType().ToString(), "CheckAndSaveCustomVariableData",
                                    "Invalid Left side condition found : " + conditionStatement.LeftSideCondition, string.Empty);
                                cond = false;
                                continue;
                            }

                            switch (leftSideCondition)
                            {
                                case LeftSideConditions.HoldTime:
                                    var targetHoldTime = HelperMethods.FetchEndStepTimeHours(targetValue, conditionStatement.RightSideUnits);
                                    // HoldTime compares controller time since HoldStartTime with
                                    // the target in hours. It uses a strict greater-than and
                                    // ignores the chosen operator, so it can pass only during
                                    // hold.
                                    if (InHold && CheckHoldTimeConditionMet(MyChannel.masterController.currentControllerTime, targetHoldTime))
                                    {
                                        condMet = true;
                                        if (!ConfigurationModel.LoadedConfiguration.DisableInterpolation && IsEndCondition(statement.ConditionLabel) && statement.ConditionAndOr == AndOr.OR)
                                        {
                                            // The interpolation target is in step time, so the
                                            // delay between step start and hold start is added to
                                            // the hold target.
                                            var holdtimeDelta = (MyChannel.HoldStartTime - MyChannel.StepStartTime);
                                            TimeXY.FillStepTimeTripMeasurement(M, out conditionNewM, targetHoldTime + holdtimeDelta, MyChannel.RunStartTime);
                                        }
                                    }
                                    else
                                        cond = false;
                                    break;

                                case LeftSideConditions.StepTime:
                                    var targetStepTime = HelperMethods.FetchEndStepTimeHours(targetValue, conditionStatement.RightSideUnits);
                                    if (CheckConditionsMet(conditionStatement, ActualStepTime, targetStepTime))
                                    {
                                        condMet = true;
                                        if (!ConfigurationModel.LoadedConfiguration.DisableInterpolation && IsEndCondition(statement.ConditionLabel) && statement.ConditionAndOr == AndOr.OR)
                                        {
                                            TimeXY.FillStepTimeTripMeasurement(M, out conditionNewM, targetStepTime, MyChannel.RunStartTime);
                                        }
                                    }
                                    else
                                        cond = false;
                                    break;

                                case LeftSideConditions.StepCapacity:
                                    var targetStepCap = HelperMethods.FetchEndStepCapacityAh(targetValue, conditionStatement.RightSideUnits, MyChannel.Mass);
                                    // StepCalc is the step capacity returned by the CapacityXY
                                    // buffer. Its magnitude is used, so charge and discharge
                                    // compare alike.
                                    if (CheckConditionsMet(conditionStatement, StepCalc, targetStepCap))
                                    {
                                        condMet = true;
                                        if (!ConfigurationModel.LoadedConfiguration.DisableInterpolation && IsEndCondition(statement.ConditionLabel) && statement.ConditionAndOr == AndOr.OR)
                                        {
                                            CapacityXY.FillStepCapTripMeasurement(M, out conditionNewM, targetStepCap, MyChannel.RunStartTime, MyChannel.StepStartTime, CumulativeCapacity, MyChannel.IsDischarging);
                                        }
                                    }
                                    else
                                        cond = false;
                                    break;

                                case LeftSideConditions.CumulativeCapacity:
                                    var targetCumulativeCap = HelperMethods.FetchEndStepCapacityAh(targetValue, conditionStatement.RightSideUnits, MyChannel.Mass); //parse the target Capacity
                                    if (CheckConditionsMet(conditionStatement, M.CumulativeCapacity, targetCumulativeCap))
                                    {
                                        condMet = true;
                                        if (!ConfigurationModel.LoadedConfiguration.DisableInterpolation && IsEndCondition(statement.ConditionLabel) && statement.ConditionAndOr == AndOr.OR)
                                        {
                                            CapacityXY.FillCumulativeCapTripMeasurement(M, out conditionNewM, targetCumulativeCap, MyChannel.RunStartTime, MyChannel.StepStartTime,
                                                CumulativeCapacity, MyChannel.IsDischarging);
                                        }
                                    }
                                    else
                                        cond = false;
                                    break;

                                case LeftSideConditions.Temperature:
                                    var targetTemp = targetValue; // no need to convert first
                                    if (CheckConditionsMet(conditionStatement, T, targetTemp))
                                        condMet = true;
                                    else
                                        cond = false;
                                    break;
                                case LeftSideConditions.TemperatureHold:
                                    // Passes once the step time since the chamber entered the
                                    // variance band meets the target. It relies on
                                    // TemperatureVariance setting
                                    // stepTimeTemperatureTargetAchieved, and a zero there always
                                    // fails.
                                    var tempHoldTime = (M.StepTime - stepTimeTemperatureTargetAchieved);
                                    var targetTempHoldTime = HelperMethods.FetchEndStepTimeHours(targetValue, conditionStatement.RightSideUnits);
                                    if (stepTimeTemperatureTargetAchieved != 0 && CheckConditionsMet(conditionStatement, tempHoldTime, targetTempHoldTime))
                                        condMet = true;
                                    else
                                    {
                                        cond = false;
                                    }
                                    break;
                                case LeftSideConditions.TemperatureVariance:
                                    var tempVarTarget = targetValue; // no need to convert first

                                    // While in the band, the first entry time is kept. Leaving the
                                    // band resets it to 0, so a later TemperatureHold times from
                                    // the next entry.
                                    if (HelperMethods.CheckTemperatureVarianceConditionsMet(ActualTemperatureTarget,MyChannel.ChamberTempValue, tempVarTarget))
                                    {
                                        if (stepTimeTemperatureTargetAchieved == 0)
                                        {
                                            stepTimeTemperatureTargetAchieved = M.StepTime;
                                        }
                                        condMet = true;
                                    }
                                    else
                                    {
                                        stepTimeTemperatureTargetAchieved = 0;
                                        cond = false;
                                    }
                                    break;
                                case LeftSideConditions.DeltaV:
                                    // Charging currents (I > 0) go through the spike filter in
                                    // CheckIgnorePoints. Otherwise the magnitude of the measured
                                    // DeltaV is compared with the target.
                                    if (CheckDeltaVCondition(conditionStatement, V, M.DeltaV, I, StepTime, M, IsCCCV(), targetValue))
                                        condMet = true;
                                    else
                                        cond = false;
                                    break;
                                case LeftSideConditions.AbsV:
                                    if (CheckAbsVCondition(conditionStatement, V, targetValue))
                                        condMet = true;
                                    else
                                        cond = false;
                                    break;
                                case LeftSideConditions.DeltaT:
                                    var targetDeltaT = HelperMethods.FetchEndStepTimeHours(targetValue, conditionStatement.RightSideUnits);
                                    // The DeltaT target is converted to hours before it is
                                    // compared with the measurement's DeltaT.
                                    if (ComparedWithOperator(conditionStatement, M.DeltaT, targetDeltaT))
                                        condMet = true;
                                    else
                                        cond = false;
                                    break;
                                case LeftSideConditions.DeltaI:
                                    var targetCurr = targetValue;
                                    var targetCurrUnits = HelperMethods.ConvertStringToIUnits(conditionStatement.RightSideUnits);
                                    var targetDeltaI = HelperMethods.ActualCurrent(targetCurr, targetCurrUnits, MyChannel);
                                    if (ComparedWithOperator(conditionStatement, M.DeltaI, targetDeltaI))
                                        condMet = true;
                                    else
                                        cond = false;
                                    break;
                                case LeftSideConditions.AbsI:
                                    if (CheckAbsICondition(conditionStatement, I, targetValue))
                                        condMet = true;
                                    else
                                        cond = false;
                                    break;
                                case LeftSideConditions.dIdt:
                                    // Whatever the operator, dIdt and dVdt pass only when nonzero
                                    // and smaller in magnitude than the target, taken without unit
                                    // conversion.
                                    if (M.dIdt != 0 && Math.Abs(M.dIdt) < targetValue)
                                        condMet = true;
                                    else
                                        cond = false;
                                    break;
                                case LeftSideConditions.dvdt:
                                    if (M.dVdt != 0 && Math.Abs(M.dVdt) < targetValue)
                                        condMet = true;
                                    else
                                        cond = false;
                                    break;
                                case LeftSideConditions.DeltaCapacity:
                                    var targetDeltaCap = targetValue;
                                    if (ComparedWithOperator(conditionStatement, M.DeltaCap, targetDeltaCap))
                                        condMet = true;
                                    else
                                        cond = false;
                                    break;
                                case LeftSideConditions.PercentStepCapacity:
                                    // Step capacity as a percent of the channel's Cap text. With
                                    // 0.5 Ah of 2 Ah this is 25. If Cap is not numeric,
                                    // double.Parse throws and the outer catch ends handling of
                                    // this measurement.
                                    var StepCap = Percentage(StepCapacity, double.Parse(MyChannel.Cap)) * 100;
                                    if (CheckConditionsMet(conditionStatement, StepCap, targetValue))
                                        condMet = true;
                                    else
                                        cond = false;
                                    break;
                                case LeftSideConditions.PercentCumulativeCapacity:
                                    var CumulCap = (M.CumulativeCapacity / double.Parse(MyChannel.Cap)) * 100;
                                    if (CheckConditionsMet(conditionStatement, CumulCap, targetValue))
                                        condMet = true;
                                    else
                                        cond = false;
                                    break;
                                case LeftSideConditions.ReferenceVoltage:
                                    // Without a referenced channel this statement neither passes
                                    // nor fails. It cannot satisfy an OR and does not block an
                                    // AND.
                                    if (MyChannel.ReferencedVoltChannel != null)
                                    {
                                        var targetRefVoltage = MyChannel.ReferencedVoltChannel.VoltageValue;
                                        if (CheckConditionsMet(conditionStatement, targetRefVoltage, targetValue))
                                            condMet = true;
                                        else
                                            cond = false;
                                    }
                                    break;

                                case LeftSideConditions.ZeroEndCondition:
                                    // Compares a fixed 0 with the target, so the result depends
                                    // only on the operator and the right side.
                                    if (CheckConditionsMet(conditionStatement, 0, targetValue))
                                        condMet = true;
                                    else
                                        cond = false;
                                    break;

                                case LeftSideConditions.LastStepChargeCap:
                                    var LastStepChargeCaptargetCap = HelperMethods.FetchEndStepCapacityAh(targetValue, conditionStatement.RightSideUnits, MyChannel.Mass);
                                    if (CheckConditionsMet(conditionStatement, MyChannel.LastStepChargeCapacity, LastStepChargeCaptargetCap))
                                        condMet = true;
                                    else
                                        cond = false;
                                    break;

                                case LeftSideConditions.LastStepDischargeCap:
                                    var LastStepDischargeCaptargetCap = HelperMethods.FetchEndStepCapacityAh(targetValue, conditionStatement.RightSideUnits, MyChannel.Mass); //parse the target Capacity
                                    if (CheckConditionsMet(conditionStatement, MyChannel.LastStepDischargeCapacity, LastStepDischargeCaptargetCap))
                                        condMet = true;
                                    else
                                        cond = false;
                                    break;
                                case LeftSideConditions.LastCycleChargeCap:
                                    var LastCycleChargeCaptargetCap = HelperMethods.FetchEndStepCapacityAh(targetValue, conditionStatement.RightSideUnits, MyChannel.Mass);
                                    if (CheckConditionsMet(conditionStatement, MyChannel.LastCycleChargeCapacity, LastCycleChargeCaptargetCap))
                                        condMet = true;
                                    else
                                        cond = false;
                                    break;

                                case LeftSideConditions.LastCycleDischargeCap:
                                    var LastCycleDischargeCaptargetCap = HelperMethods.FetchEndStepCapacityAh(targetValue, conditionStatement.RightSideUnits, MyChannel.Mass);
                                    if (CheckConditionsMet(conditionStatement, MyChannel.LastCycleDischargeCapacity, LastCycleDischargeCaptargetCap))
                                        condMet = true;
                                    else
                                        cond = false;
                                    break;

                                default:
                                    cond = false;
                                    LogService.WriteToErrorLog(GetType().ToString(), "parseGenericConditions",
                                       "Invalid Left Side Condition detected", "Left Side Condition detected: '" + conditionStatement.LeftSideCondition + "'. Contact VALTELIN for assistance");
                                    break;

                            }

                            // With OR, the first passing statement ends evaluation of the
                            // remaining statements.
                            if (condMet && statement.ConditionAndOr == AndOr.OR)
                                break;
                        }

                        // Acts only if the OR found a passing statement or the AND had none fail.
                        if (!(condMet && statement.ConditionAndOr == AndOr.OR ||
                              cond && statement.ConditionAndOr == AndOr.AND)) continue;

                        switch (statement.ConditionLabel)
                        {
                            case "Save data":
                                check = true;
                                break;
                            case "End step":
                                // The first end, pause, loop or protocol action to fire returns at
                                // once, so later conditions are not evaluated on this measurement.
                                BeginEndStep(conditionNewM);
                                return;
                            case "Pause protocol":
                                // A pause condition that already paused this step is skipped and
                                // evaluation continues with the next condition.
                                if (!(hasPaused.Count == 0) && hasPaused.Contains(statement))
                                    continue;

                                hasPaused.Add(statement);

                                BeginPauseStep(M);
                                return;
                            case "End protocol":
                                EndProtocol(conditionNewM);
                                return;

                            case "End loop":
                                EndLoop(conditionNewM);
                                return;
                            default:
                                LogService.WriteToErrorLog(GetType().ToString(), "parseGenericConditions",
                                    "Invalid ConditionLabel detected", "Condition Label detected: '" + statement.ConditionLabel + "'. Contact VALTELIN for assistance");
                                break;
                        }
                    }

                    // The point is saved at most once per measurement, whether "Save data" fired
                    // or SaveNext was set.
                    if (check || MyChannel.SaveNext)
                        MyChannel.SaveData(M);

                    // While in hold, the dynamic range check sees the last set current, the
                    // measured current and the voltages. Skipping it when DisableDynamicCurrent is
                    // set leaves the range fixed.
                    if (InHold && IsCCCV() && ConfigurationModel.LoadedConfiguration.DisableDynamicCurrent == false)
                        DynamicCurrentUtils.INSTANCE.RangeCheck(this, MyChannel.lastSetCurrentValue, I, ActualStepVoltage, V, MyChannel.IsCharging, MyChannel.IsDischarging);
                }
            }
            catch (Exception error)
            {
                LogService.WriteToErrorLog(GetType().ToString(), "parseGenericConditions", "Parsing conditions error-" + error.Message, error.StackTrace);
            }
        }

        private string GetEisErrorString()
        {
            return "Exception occurred executing EIS step on UHPC channel: " + MyChannel.MyChannelNumber.ToString();
        }

        /// <summary>
        /// Acts once EmergencyErrCount exceeds MaximumEmergencyErrCount, then clears the count.
        /// ShutDownOnEmergency with stepTime at least .0008 stops every channel. Otherwise, without
        /// SuspendOnEmergency, only this channel stops, and with it the channel is suspended and
        /// the message is sent.
        /// </summary>
        private void EmergencyShutDown(double stepTime)
        {
            if (EmergencyErrCount > MaximumEmergencyErrCount)
            {
                if (ConfigurationModel.LoadedConfiguration.ShutDownOnEmergency && stepTime >= .0008)
                {
                    StopAllChannels(LastEmergencyErrorMessage);
                }
                else if (!ConfigurationModel.LoadedConfiguration.SuspendOnEmergency)
                {
                    RaiseStopChannel(LastEmergencyErrorMessage);
                }
                else
                {
                    MyChannel.SuspendChannel(true);
                    MyChannel.WriteToLogFiles();
                    LogService.SendErrorMessage(MyChannel.masterController.GetSystemName(), LastEmergencyErrorMessage);
                }

                LogService.WriteToErrorLog(GetType().ToString(), "EmergencyShutDown", "Safety limits exceeded",
                    "Channel: '" + MyChannel.ChannelNumber + "' Has been stopped due to multiple values out of limits range.");
                EmergencyErrCount = 0;
            }
        }

        /// <summary>
        /// First phase of a pause: output goes to idle and off, and the triggering point is saved.
        /// The next measurement calls PauseStep.
        /// </summary>
        protected virtual void BeginPauseStep(Measurement M)
        {
            SetIdleAndTurnOffCurrent();
            PauseNext = true;
            MyChannel.SaveData(M);
        }

        /// <summary>
        /// Second phase: clears PauseNext, notifies by mail, marks the channel Suspended and saves
        /// the point.
        /// </summary>
        public void PauseStep(Measurement M)
        {
            PauseNext = false;
            MailService.INSTANCE.NotifySuspendChannel(MyChannel);
            MyChannel.MyStatus = ChannelStatus.Suspended;
            MyChannel.SaveData(M);
        }

        /// <summary>
        /// Finds the step after the enclosing loop. Starting from ActiveStep + 1, it advances once
        /// for each following entry still inside the loop, meaning deeper, or at the same depth
        /// with the same LoopReferenceId. It stops at the first entry at a shallower depth or at a
        /// different loop of the same depth.
        /// </summary>
        private void EndLoop(Measurement InterpolatedM)
        {
            MyChannel.NextActiveStep = MyChannel.ActiveStep + 1;
            // Example: this step at depth 1 in loop A, followed by entries at (depth 1, A), (depth
            // 2) and (depth 0). It advances twice and stops at depth 0, giving ActiveStep + 3.
            for (var i = MyChannel.ProtocolNoLoops.IndexOf(protocol) + 1; i < MyChannel.ProtocolNoLoops.Count; i++)
            {
                if ((protocol.ParentLoopDepth == MyChannel.ProtocolNoLoops[i].ParentLoopDepth && protocol.LoopReferenceId != MyChannel.ProtocolNoLoops[i].LoopReferenceId) ||
                    protocol.ParentLoopDepth > MyChannel.ProtocolNoLoops[i].ParentLoopDepth)
                {
                    break;
                }

                MyChannel.NextActiveStep++;
            }

            BeginEndStep(InterpolatedM);
        }

        private void EndProtocol(Measurement InterpolatedM)
        {
            MyChannel.NextActiveStep = MyChannel.ProtocolNoLoops.Count + 1;//the +1 is needed since the overall protocol is 1 step.
            BeginEndStep(InterpolatedM);
        }

        /// <summary>
        /// First phase of ending: output goes to idle and off, the given point is saved as the Trip
        /// point, and StopNext makes the next measurement call EndStep. A null measurement skips
        /// the save. Set Temperature steps go to BeginSetTemperatureEndStep instead.
        /// </summary>
        public virtual void BeginEndStep(Measurement InterpolatedM)
        {
            //for the UHPC special step, the step end will wait on enc chamber end.
            if (MyChannel?.StepTypeNum == StepType.SetTemperature)
            {
                BeginSetTemperatureEndStep(InterpolatedM);
                return;
            }
            SetIdleAndTurnOffCurrent();

            if (InterpolatedM != null)
            {
                InterpolatedM.stepPosition = StepPosition.Trip;
                MyChannel.SaveData(InterpolatedM);
            }
            StopNext = true;
        }

        /// <summary>
        /// Runs only once per step thanks to SetTemperatureStepEndBegan. It saves the trip point
        /// and asks the backend service to end the step. It does not set StopNext, so finishing
        /// depends on that service.
        /// </summary>
        public virtual void BeginSetTemperatureEndStep(Measurement InterpolatedM)
        {
            if (SetTemperatureStepEndBegan)
            {
                return;
            }
            SetIdleAndTurnOffCurrent();

            if (InterpolatedM != null)
            {
                InterpolatedM.stepPosition = StepPosition.Trip;
                MyChannel.SaveData(InterpolatedM);
            }

            BackendCommunicationService.INSTANCE.EndStep(MyChannel, ParentCaller.API);

            SetTemperatureStepEndBegan = true;
        }

        /// <summary>
        /// Final phase of ending: leaves hold, clears StopNext, saves the point as the End
        /// position, turns the LED yellow, and raises OnStepComplete.
        /// </summary>
        public void EndStep(Measurement EndMeasurement)
        {
            MyChannel.HoldStartTime = 0;
            StopNext = false;
            if (EndMeasurement != null)
            {
                EndMeasurement.stepPosition = StepPosition.End;
                MyChannel.SaveData(EndMeasurement);
            }
            MyChannel.masterController.SocketConnectionToEthernetController.ChangeLED(int.Parse(MyChannel.ChannelNumber), "Yellow");
            RaiseStepComplete();
        }

        /// <summary>
        /// Runs the system, global and step limit checks for one reading. Because of ||, checking
        /// stops at the first group that reports a violation, so one call adds at most three to
        /// EmergencyErrCount. After more than three consecutive calls with no new violation,
        /// EmergencyErrCount is cleared.
        /// </summary>
        public void CheckLimits(double current, double voltage, double cumulativeCapacity, double stepTime,
            double temperature, bool NewVoltage, bool NewCurrent, bool NewTemp)
        {
            // While end conditions are being ignored, limits are not checked at all.
            if (IgnoreEndStepCounter > 0) return;
            var curEmergencyErrCount = EmergencyErrCount;

            if (CheckSystemEmergencyLimits(voltage, temperature, current, NewVoltage, NewCurrent, NewTemp) ||
                CheckGlobalOperationLimits(voltage, temperature, current, NewVoltage, NewCurrent, NewTemp) ||
                CheckStepOperationLimits(voltage, temperature, current, NewVoltage, NewCurrent, NewTemp))
            {
                EmergencyShutDown(stepTime);
            }

            // Compares with the count before the checks, because EmergencyShutDown may already
            // have reset it to 0.
            if (EmergencyErrCount == curEmergencyErrCount)
            {
                resetEmergencyCount++;
            }
            else
            {
                resetEmergencyCount = 0;
            }

            if (resetEmergencyCount > 3)
            {
                EmergencyErrCount = 0;
            }
        }

        /// <summary>
        /// Reports the message, stops this channel through its event, and then calls StopChannel on
        /// every running or suspended channel of every connected master controller, which may
        /// include this one.
        /// </summary>
        public void StopAllChannels(string LastEmergencyErrorMessage)
        {
            LogService.WriteToErrorLog(GetType().ToString(), "StopAllChannels", "Stop all channels on emergency", LastEmergencyErrorMessage);
            LogService.SendErrorMessage("SYSTEM", "Stop all channels on emergency: " + LastEmergencyErrorMessage);
            RaiseStopChannel(LastEmergencyErrorMessage);
            foreach (var master in MasterControllerService.INSTANCE.ConnectedMasterControllers)
            {
                foreach (var channel in master.channels)
                {
                    if (channel.IsRunningOrSuspended)
                        channel.StopChannel(true, ParentCaller.APP, false);
                }
            }
        }



        /// <summary>
        /// Supports only "&gt;" and "&lt;"; any other operator, including "=", returns false.
        /// </summary>
        private bool CheckAbsVCondition(ConditionStatementControl csc, double V, double targetV)
        {
            if (csc.ConditionOperator == ">")
            {
                if (V > targetV)
                    return true;
            }
            else if (csc.ConditionOperator == "<")
            {
                if (V < targetV)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Ratio of magnitudes, so signs do not matter. A zero right side yields infinity or NaN
        /// rather than an exception.
        /// </summary>
        private double Percentage(double currentLeft, double currentRight)
        {
            return Math.Abs(currentLeft) / Math.Abs(currentRight);
        }

        /// <summary>
        /// Converts the target from the statement's units to amps and compares it with the
        /// current's magnitude. Only "&gt;" and "&lt;" can pass.
        /// </summary>
        private bool CheckAbsICondition(ConditionStatementControl csc, double I, double targetAbsI)
        {
            var currUnits = HelperMethods.ConvertStringToIUnits(csc.RightSideUnits);
            var targetAbsulteI = HelperMethods.ActualCurrent(targetAbsI, currUnits, MyChannel);

            if (csc.ConditionOperator == ">")
            {
                if (Math.Abs(I) > targetAbsulteI)
                    return true;
            }
            else if (csc.ConditionOperator == "<")
            {
                if (Math.Abs(I) < targetAbsulteI)
                    return true;
            }
            return false;
        }

        private bool CheckDeltaVCondition(ConditionStatementControl csc, double V, double measuredDeltaV, double I, double T, Measurement M, bool isCCCV, double deltaVTarget)
        {
            if (CheckDeltaVConditionMet(V, measuredDeltaV, I, T, csc, deltaVTarget, M, isCCCV))
                return true;
            return false;
        }

        /// <summary>
        /// True for every CC-CV phase, both the constant-current and hold types.
        /// </summary>
        private bool IsCCCV()
        {
            return MyChannel.StepTypeNum == StepType.cccvChargeCurrent
                   || MyChannel.StepTypeNum == StepType.cccvDischargeCurrent
                   || MyChannel.StepTypeNum == StepType.cccvChargeHold
                   || MyChannel.StepTypeNum == StepType.cccvDischargeHold
                   || MyChannel.StepTypeNum == StepType.cccvCharge
                   || MyChannel.StepTypeNum == StepType.cccvDischarge;
        }

        private bool CheckConditionsMet(ConditionStatementControl csc, double leftSideCondition, double rightSideCondition)
        {
            if (ComparedWithOperator(csc, leftSideCondition, rightSideCondition))
                return true;
            return false;
        }

        //checks if a v trip has occured
        public bool HasVoltageTriped(double VCalc)
        {
            return (ConstantCurrentChargeTrip(VCalc) || ConstantCurrentDischargeTrip(VCalc)) && VCalc > -9999;
        }

        private bool ConstantCurrentChargeTrip(double VCalc)
        {
            return (MyChannel.CurrentProtocolStep.ControlLabel == "Constant Current Charge"
                    || MyChannel.CurrentProtocolStep.ControlLabel == "Constant Resistance Charge"
                    || MyChannel.CurrentProtocolStep.ControlLabel == "Constant Power Charge")
                   && VCalc > ActualStepVoltage;
        }

        private bool ConstantCurrentDischargeTrip(double VCalc)
        {
            return (MyChannel.CurrentProtocolStep.ControlLabel == "Constant Current Discharge"
                    || MyChannel.CurrentProtocolStep.ControlLabel == "Constant Resistance Discharge"
                    || MyChannel.CurrentProtocolStep.ControlLabel == "Constant Power Discharge")
                   && VCalc < ActualStepVoltage;
        }

        /// <summary>
        /// Checks the reading against the charger's system set-point limits, if any. Voltage bounds
        /// are shifted down by the DC offset when it is in use, so an upper limit of 5.0 with an
        /// offset of 1.0 trips above 4.0. EnableNegativeVoltages fixes the lower bound at -0.5.
        /// Each quantity adds at most one violation.
        /// </summary>
        public bool CheckSystemEmergencyLimits(double V, double Temp, double I, bool NewVoltage, bool NewCurrent, bool NewTemp)
        {
            var reportError = false;

            var V2 = GetFormattedStringWithUnits(V, "V ");
            var temp = GetFormattedStringWithUnits(Temp, "°C ");
            var I2 = GetFormattedStringWithUnits(Math.Abs(I), "A ");

            var sysLimits = HelperMethods.GetSysLimitType(MyChannel.charger);
            if (sysLimits != null)
            {
                var lowerVoltage = ConfigurationModel.LoadedConfiguration.EnableNegativeVoltages ? -.5 : sysLimits.VoltageSetPoint.LowerValue - (MyChannel.UseDCOffset ? MyChannel.DCOffset : 0);
                var upperVoltage = sysLimits.VoltageSetPoint.UpperValue - (MyChannel.UseDCOffset ? MyChannel.DCOffset : 0);
                if (NewVoltage && V > upperVoltage)
                {
                    LogService.WriteToErrorLog(GetType().ToString(), "CheckSystemEmergencyLimits",
                        "Voltage: " + V2 + "exceeded system safety upper limit", 
                        HelperMethods.ChannelPlusOne(MyChannel.ChannelNumber));
                    LastEmergencyErrorMessage = "Voltage: " + V2 + "exceeded system safety upper limit " +
                                            " of " + upperVoltage.ToString("0.00") + "V on Channel " + HelperMethods.ChannelPlusOne(MyChannel.ChannelNumber);
                    reportError = true;
                    EmergencyErrCount++;
                }
                else if (NewVoltage && V < lowerVoltage)
                {
                    LogService.WriteToErrorLog(GetType().ToString(), "CheckSystemEmergencyLimits",
                        "Voltage: " + V2 + "exceeded system safety lower limit", HelperMethods.ChannelPlusOne(MyChannel.ChannelNumber));
                    LastEmergencyErrorMessage = "Voltage: " + V2 + "exceeded system safety lower limit" +
                                            " of " + lowerVoltage.ToString("0.00") + "V on Channel " + HelperMethods.ChannelPlusOne(MyChannel.ChannelNumber);
                    reportError = true;
                    EmergencyErrCount++;
                }

                // Current is compared as a magnitude, and a zero reading is never counted, so idle
                // output cannot trip the lower limit.
                if (NewCurrent && Math.Abs(I) > sysLimits.CurrentSetPoint.UpperValue && I != 0)
                {
                    LogService.WriteToErrorLog(GetType().ToString(), "CheckSystemEmergencyLimits",
                        "Current: " + I2 + "exceeded system safety upper limit", HelperMethods.ChannelPlusOne(MyChannel.ChannelNumber));
                    LastEmergencyErrorMessage = "Current: " + I2 + "exceeded system safety upper limit" +
                                            " of " + sysLimits.CurrentSetPoint.UpperValue.ToString("0.00") + "A on Channel " + HelperMethods.ChannelPlusOne(MyChannel.ChannelNumber);
                    reportError = true;
                    EmergencyErrCount++;
                }
                else if (NewCurrent && Math.Abs(I) < sysLimits.CurrentSetPoint.LowerValue && I != 0)
                {
                    LogService.WriteToErrorLog(GetType().ToString(), "CheckSystemEmergencyLimits",
                       "Current: " + I2 + "exceeded system safety lower limit", HelperMethods.ChannelPlusOne(MyChannel.ChannelNumber));
                    LastEmergencyErrorMessage = "Current: " + I2 + "exceeded system safety lower limit" +
                                            " of " + sysLimits.CurrentSetPoint.LowerValue.ToString("0.00") + "A on Channel " + HelperMethods.ChannelPlusOne(MyChannel.ChannelNumber);
                    reportError = true;
                    EmergencyErrCount++;
                }

                // Temperatures at or below LowerTempFilter and channels with temperature disabled
                // are not checked.
                if (NewTemp && Temp > GlobalData.LowerTempFilter && Temp > sysLimits.TempSetPoint.UpperValue && !MyChannel.IsTemperatureDisabled(false))
                {
                    LogService.WriteToErrorLog(GetType().ToString(), "CheckSystemEmergencyLimits",
                        "Temperature: " + temp + "exceeded system safety upper limit", HelperMethods.ChannelPlusOne(MyChannel.ChannelNumber));
                    LastEmergencyErrorMessage = "Temperature: " + temp + "exceeded system safety upper limit" +
                                            " of " + sysLimits.TempSetPoint.UpperValue.ToString("0.00") + "°C on Channel " + HelperMethods.ChannelPlusOne(MyChannel.ChannelNumber);
                    reportError = true;
                    EmergencyErrCount++;
                }
                else if (NewTemp && Temp > GlobalData.LowerTempFilter && Temp < sysLimits.TempSetPoint.LowerValue && !MyChannel.IsTemperatureDisabled(false))
                {
                    LogService.WriteToErrorLog(GetType().ToString(), "CheckSystemEmergencyLimits",
                        "Temperature: " + temp + "exceeded system safety lower limit", HelperMethods.ChannelPlusOne(MyChannel.ChannelNumber));
                    LastEmergencyErrorMessage = "Temperature: " + temp + "exceeded system safety lower limit" +
                                            " of " + sysLimits.TempSetPoint.LowerValue.ToString("0.00") + "°C on Channel " + HelperMethods.ChannelPlusOne(MyChannel.ChannelNumber);
                    reportError = true;
                    EmergencyErrCount++;
                }
            }
            return reportError;
        }

        /// <summary>
        /// Formats to two decimals with the unit appended, so 3.14159 with "V " gives "3.14V ".
        /// Magnitudes of a million or more print "Out of range".
        /// </summary>
        private string GetFormattedStringWithUnits(double value, string unit)
        {
            return Math.Abs(value) < 1000000 ? value.ToString("0.00") + unit : "Out of range";
        }

        /// <summary>
        /// Same rules as the system check, applied to the charger's global operation limits.
        /// </summary>
        public bool CheckGlobalOperationLimits(double V, double Temp, double I, bool NewVoltage, bool NewCurrent, bool NewTemp)
        {
            var reportError = false;
            var V2 = GetFormattedStringWithUnits(V, "V ");
            var I2 = GetFormattedStringWithUnits(Math.Abs(I), "A ");
            var temp = GetFormattedStringWithUnits(Temp, "°C ");
            var globalLimits = HelperMethods.GetGlobalLimitType(MyChannel.charger);
            if (globalLimits != null)
            {
                var lowerVoltage = ConfigurationModel.LoadedConfiguration.EnableNegativeVoltages ? -.5 : globalLimits.VoltageOperation.LowerValue - (MyChannel.UseDCOffset ? MyChannel.DCOffset : 0);
                var upperVoltage = globalLimits.VoltageOperation.UpperValue - (MyChannel.UseDCOffset ? MyChannel.DCOffset : 0);
                if (NewVoltage && V > upperVoltage)
                {
                    LogService.WriteToErrorLog(GetType().ToString(), "CheckGlobalOperationLimits",
                        "Voltage: " + V2 + "exceeded global operation upper limit", HelperMethods.ChannelPlusOne(MyChannel.ChannelNumber));
                    LastEmergencyErrorMessage = "Voltage: " + V2 + "exceeded global operation upper limit" +
                                            " of " + upperVoltage.ToString("0.00") + "V on Channel " + HelperMethods.ChannelPlusOne(MyChannel.ChannelNumber);
                    reportError = true;
                    EmergencyErrCount++;
                }
                else if (NewVoltage && V < lowerVoltage)
                {
                    LogService.WriteToErrorLog(GetType().ToString(),"CheckGlobalOperationLimits",
                        "Voltage: " + V2 + "exceeded global operation lower limit", 
                        HelperMethods.ChannelPlusOne(MyChannel.ChannelNumber));
                    LastEmergencyErrorMessage = "Voltage: " + V2 + "exceeded global operation lower limit" +
                                            " of " + lowerVoltage.ToString("0.00") + "V on Channel " + HelperMethods.ChannelPlusOne(MyChannel.ChannelNumber);
                    reportError = true;
                    EmergencyErrCount++;
                }

                if (NewCurrent && Math.Abs(I) > globalLimits.CurrentOperation.UpperValue && I != 0)
                {
                    LogService.WriteToErrorLog(GetType().ToString(), "CheckGlobalOperationLimits",
                        "Current: " + I2 + "exceeded global operation upper limit", HelperMethods.ChannelPlusOne(MyChannel.ChannelNumber));
                    LastEmergencyErrorMessage = "Current: " + I2 + "exceeded global operation upper limit" +
                                            " of " + globalLimits.CurrentOperation.UpperValue.ToString("0.00") + "A on Channel " + HelperMethods.ChannelPlusOne(MyChannel.ChannelNumber);
                    reportError = true;
                    EmergencyErrCount++;
                }
                else if (NewCurrent && Math.Abs(I) < globalLimits.CurrentOperation.LowerValue && I != 0)
                {
                    LogService.WriteToErrorLog(GetType().ToString(), "CheckGlobalOperationLimits",
                        "Current: " + I2 + "exceeded global operation lower limit", HelperMethods.ChannelPlusOne(MyChannel.ChannelNumber));
                    LastEmergencyErrorMessage = "Current: " + I2 + "exceeded global operation lower limit" +
                                            " of " + globalLimits.CurrentOperation.LowerValue.ToString("0.00") + "A on Channel " + HelperMethods.ChannelPlusOne(MyChannel.ChannelNumber);
                    reportError = true;
                    EmergencyErrCount++;
                }

                if (NewTemp && Temp > GlobalData.LowerTempFilter && Temp > globalLimits.TempOperation.UpperValue && !MyChannel.IsTemperatureDisabled(false))
                {
                    LogService.WriteToErrorLog(GetType().ToString(), "CheckGlobalOperationLimits",
                        "Temperature: " + temp + "exceeded global operation upper limit", HelperMethods.ChannelPlusOne(MyChannel.ChannelNumber));
                    LastEmergencyErrorMessage = "Temperature: " + temp + "exceeded global operation upper limit" +
                                            " of " + globalLimits.TempOperation.UpperValue.ToString("0.00") + "°C on Channel " + HelperMethods.ChannelPlusOne(MyChannel.ChannelNumber);
                    reportError = true;
                    EmergencyErrCount++;
                }
                else if (NewTemp && Temp > GlobalData.LowerTempFilter && Temp < globalLimits.TempOperation.LowerValue && !MyChannel.IsTemperatureDisabled(false))
                {
                    LogService.WriteToErrorLog(GetType().ToString(), "CheckGlobalOperationLimits",
                        "Temperature: " + temp + "exceeded global operation lower limit", HelperMethods.ChannelPlusOne(MyChannel.ChannelNumber));
                    LastEmergencyErrorMessage = "Temperature: " + temp + "exceeded global operation lower limit" +
                                            " of " + globalLimits.TempOperation.LowerValue.ToString("0.00") + "°C on Channel " + HelperMethods.ChannelPlusOne(MyChannel.ChannelNumber);
                    reportError = true;
                    EmergencyErrCount++;
                }
            }
            return reportError;
        }

        /// <summary>
        /// Same rules, applied to the current protocol step's own limits. The check does nothing
        /// when IgnoreStepLimits is set or the step has no SLimits.
        /// </summary>
        public bool CheckStepOperationLimits(double V, double Temp, double I, bool NewVoltage, bool NewCurrent, bool NewTemp)
        {
            var reportError = false;

            if (ConfigurationModel.LoadedConfiguration.IgnoreStepLimits)
                return reportError;

            var V2 = GetFormattedStringWithUnits(V, "V ");
            var temp = GetFormattedStringWithUnits(Temp, "°C ");
            var I2 = GetFormattedStringWithUnits(Math.Abs(I), "A ");

            if (MyChannel.CurrentProtocolStep?.SLimits != null)
            {
                var lowerVoltage = ConfigurationModel.LoadedConfiguration.EnableNegativeVoltages ? -.5 : MyChannel.CurrentProtocolStep.SLimits.VoltageOperation.LowerValue - (MyChannel.UseDCOffset ? MyChannel.DCOffset : 0);
                var upperVoltage = MyChannel.CurrentProtocolStep.SLimits.VoltageOperation.UpperValue - (MyChannel.UseDCOffset ? MyChannel.DCOffset : 0);
                if (NewVoltage && V > upperVoltage)
                {
                    LogService.WriteToErrorLog(GetType().ToString(), "CheckStepOperationLimits",
                        "Voltage: " + V2 + "exceeded step operation upper limit", HelperMethods.ChannelPlusOne(MyChannel.ChannelNumber));
                    LastEmergencyErrorMessage = "Voltage: " + V2 + "exceeded step operation upper limit" +
                                            " of " + upperVoltage.ToString("0.00") + "V on Channel " + HelperMethods.ChannelPlusOne(MyChannel.ChannelNumber);
                    reportError = true;
                    EmergencyErrCount++;
                }
                else if (NewVoltage && V < lowerVoltage)
                {
                    LogService.WriteToErrorLog(GetType().ToString(), "CheckStepOperationLimits",
                        "Voltage: " + V2 + "exceeded step operation lower limit", HelperMethods.ChannelPlusOne(MyChannel.ChannelNumber));
                    LastEmergencyErrorMessage = "Voltage: " + V2 + "exceeded step operation lower limit" +
                                            " of " + lowerVoltage.ToString("0.00") + "V on Channel " + HelperMethods.ChannelPlusOne(MyChannel.ChannelNumber);
                    reportError = true;
                    EmergencyErrCount++;
                }

                if (NewCurrent && Math.Abs(I) > MyChannel.CurrentProtocolStep.SLimits.CurrentOperation.UpperValue && I != 0)
                {
                    LogService.WriteToErrorLog(GetType().ToString(), "CheckStepOperationLimits",
                        "Current: " + I2 + "exceeded step operation upper limit", HelperMethods.ChannelPlusOne(MyChannel.ChannelNumber));
                    LastEmergencyErrorMessage = "Current: " + I2 + "exceeded step operation upper limit" +
                                            " of " + MyChannel.CurrentProtocolStep.SLimits.CurrentOperation.UpperValue.ToString("0.00") + "A on Channel " + HelperMethods.ChannelPlusOne(MyChannel.ChannelNumber);
                    reportError = true;
                    EmergencyErrCount++;
                }
                else if (NewCurrent && Math.Abs(I) < MyChannel.CurrentProtocolStep.SLimits.CurrentOperation.LowerValue && I != 0)
                {
                    LogService.WriteToErrorLog(GetType().ToString(), "CheckStepOperationLimits",
                        "Current: " + I2 + "exceeded step operation lower limit", HelperMethods.ChannelPlusOne(MyChannel.ChannelNumber));
                    LastEmergencyErrorMessage = "Current: " + I2 + "exceeded step operation lower limit" +
                                            " of " + MyChannel.CurrentProtocolStep.SLimits.CurrentOperation.LowerValue.ToString("0.00") + "A on Channel " + HelperMethods.ChannelPlusOne(MyChannel.ChannelNumber);
                    reportError = true;
                    EmergencyErrCount++;
                }

                if (NewTemp && Temp > GlobalData.LowerTempFilter && Temp > MyChannel.CurrentProtocolStep.SLimits.TempOperation.UpperValue && !MyChannel.IsTemperatureDisabled(false))
                {
                    LogService.WriteToErrorLog(GetType().ToString(), "CheckStepOperationLimits",
                        "Temperature: " + temp + "exceeded step operation upper limit", HelperMethods.ChannelPlusOne(MyChannel.ChannelNumber));
                    LastEmergencyErrorMessage = "Temperature: " + temp + "exceeded step operation upper limit" +
                                            " of " + MyChannel.CurrentProtocolStep.SLimits.TempOperation.UpperValue.ToString("0.00") + "°C on Channel " + HelperMethods.ChannelPlusOne(MyChannel.ChannelNumber);
                    reportError = true;
                    EmergencyErrCount++;
                }
                else if (NewTemp && Temp > GlobalData.LowerTempFilter && Temp < MyChannel.CurrentProtocolStep.SLimits.TempOperation.LowerValue && !MyChannel.IsTemperatureDisabled(false))
                {
                    LogService.WriteToErrorLog(GetType().ToString(), "CheckStepOperationLimits",
                        "Temperature: " + temp + "exceeded step operation lower limit", HelperMethods.ChannelPlusOne(MyChannel.ChannelNumber));
                    LastEmergencyErrorMessage = "Temperature: " + temp + "exceeded step operation lower limit" +
                                            " of " + MyChannel.CurrentProtocolStep.SLimits.TempOperation.LowerValue.ToString("0.00") + "°C on Channel " + HelperMethods.ChannelPlusOne(MyChannel.ChannelNumber);
                    reportError = true;
                    EmergencyErrCount++;
                }
            }
            return reportError;
        }

        /// <summary>
        /// Voltage counterpart of the current timeout. New readings refresh the timestamp, and if
        /// none arrives within ModuleTimeout seconds the channel is suspended or stopped with error
        /// type 2, unless the controller disables the safety stop.
        /// </summary>
        public
            void CheckForVoltageProblem(double voltage, double time, bool newVoltage)
        {
            if (newVoltage)
                LastMeasuredVoltageTime = DateTime.Now;

            if (!MyChannel.masterController.DisableBadCurrentAndVoltageSafetyStop())
            {
                if ((DateTime.UtcNow.Subtract(LastMeasuredVoltageTime.ToUniversalTime()).TotalSeconds) >
                    ConfigurationModel.LoadedConfiguration.ModuleTimeout)
                {
                    LogService.WriteToErrorLog(GetType().ToString(), "CheckForVoltageProblem", "Voltage Problem Detected",
                        "Same Voltage count exceeded on channel: '" + MyChannel.ChannelNumber + "'. Stopping Channel.");
                    MyChannel.SaveAndEmptyFileQueue();
                    if (ConfigurationModel.LoadedConfiguration.SuspendOnEmergency)
                    {
                        MyChannel.SuspendChannel(true);
                        return;
                    }

                    StopStepOnError(2);
                    return;
                }
            }
        }

        /// <summary>
        /// Filters voltage spikes for the charge DeltaV condition. A reading between VSpikeOffset1
        /// and VSpikeOffset2 with a DeltaV magnitude above .0150 starts the filter. That call and
        /// the next two return false, and IgnorePoints clears when IgnoreCount reaches 3. Otherwise
        /// |deltaV| is compared with the target.
        /// </summary>
        public bool CheckIgnorePoints(double V, double deltaV, double T, double I, double actualDV, ConditionStatementControl csc)
        {
            if (IgnorePoints)
            {
                IgnoreCount++;
                if (IgnoreCount == 3)
                    IgnorePoints = false;
            }
            else
            {
                // catch voltage drop due to emergency link cables being unplugged during a step
                if (V > GlobalData.VSpikeOffset1 && V < GlobalData.VSpikeOffset2 && Math.Abs(deltaV) > .0150)
                {
                    IgnoreCount = 1;
                    IgnorePoints = true;
                }

                if (!IgnorePoints && ComparedWithOperator(csc, Math.Abs(deltaV), actualDV))
                {
                    return true;
                }
            }

            return false;
        }


        /// <summary>
        /// Shared comparator for the condition operators. "=" is exact floating-point equality, so
        /// it rarely matches measured values. An unrecognized operator always returns false.
        /// </summary>
        private bool ComparedWithOperator(ConditionStatementControl csc, double leftSideCompare, double rightSideCompare)
        {
            if (csc.ConditionOperator == "=")
            {
                if (leftSideCompare == rightSideCompare)
                    return true;
                return false;
            }

            if (csc.ConditionOperator == ">")
            {
                if (leftSideCompare > rightSideCompare)
                    return true;
                return false;

            }

            if (csc.ConditionOperator == "<")
            {
                if (leftSideCompare < rightSideCompare)
                    return true;
                return false;
            }

            return false;
        }

        /// <summary>
        /// Strictly greater than, and only while a hold start time is recorded.
        /// </summary>
        private bool CheckHoldTimeConditionMet(double T, double HoldTime)
        {
            if (MyChannel.HoldStartTime != 0 && (T - MyChannel.HoldStartTime) > HoldTime)
                return true;
            return false;
        }

        public delegate void StepComplete();

        public delegate void StopChannelForError(string M);

        /// <summary>
        /// Subscribers must perform the actual stop; RaiseStopChannel only invokes this.
        /// </summary>
        public event StopChannelForError OnStopChannelForError;

        /// <summary>
        /// Invoked by RaiseStepComplete when a step finishes.
        /// </summary>
        public event StepComplete OnStepComplete;



        private bool CheckDeltaVConditionMet(double V, double deltaV, double I, double T, ConditionStatementControl csc, double actualDV, Measurement M, bool isCCCV)
        {
            if (I > 0)
            {
                return CheckIgnorePoints(V, deltaV, T, I, actualDV, csc);
            }

            // we assume the DeltaV value is always positive so we take the abs detlaV
            var deltaVAbsolute = Math.Abs(deltaV);
            if (ComparedWithOperator(csc, deltaVAbsolute, actualDV))
                return true;

            return false;
        }

        /// <summary>
        /// Turns the LED yellow and sends a stop message chosen by code: 0 for current, 2 for
        /// voltage, 3 for negative run time. Any other code only changes the LED.
        /// </summary>
        public void StopStepOnError(int ErrorType)
        {
            MyChannel.masterController.SocketConnectionToEthernetController.ChangeLED(int.Parse(MyChannel.ChannelNumber), "Yellow");
            switch (ErrorType)
            {
                case 0:
                    RaiseStopChannel("Channel " + HelperMethods.ChannelPlusOne(MyChannel.ChannelNumber) + " was unable to maintain " + ActualStepCurrent + " A current. Please check the cell connections");
                    break;

                case 2:
                    RaiseStopChannel("Channel " + HelperMethods.ChannelPlusOne(MyChannel.ChannelNumber) + " voltage issue was found. Please check the cellpolarity and connections");
                    break;

                case 3:
                    RaiseStopChannel("Channel " + HelperMethods.ChannelPlusOne(MyChannel.ChannelNumber) + " negative run time issue was found. Likely due to a power reset of hardware, please restart from snapshot.");
                    break;
            }
        }
    }
}
