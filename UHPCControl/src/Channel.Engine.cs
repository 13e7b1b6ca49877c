/*
 * The channel's step engine. Run starts the protocol (or takes it up again from a snapshot) at
 * ActiveStep; each reading from the controller connection (NewReading, on the connection's receive
 * thread) is turned into a Measurement and handed to the running step's checks and conditions.
 * When a step ends (its OnStepComplete event) the step to run next is worked out from
 * NextActiveStep (jumps, loop ends, end of protocol) and SuspendAfterActiveStep, and the next
 * reading starts it; past the last step the protocol is completed. Stop, suspend, resume and end
 * step come from ChannelControlService's worker and from the steps themselves. All of it runs
 * under engineLock, so readings and user actions take turns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using MathNet.Symbolics;
using UHPC_Control.Communication;
using UHPC_Control.Controls;
using UHPC_Control.Models;
using UHPC_Control.Services;
using UHPC_Control.Services.EISServices;
using UHPC_Control.Utilites;
using UHPC_Control.Watlow;

namespace UHPC_Control
{
    public partial class Channel
    {
        private readonly object engineLock = new object();

        // the step that follows when the running step has ended (1-based), and whether the channel
        // suspends before it
        private int nextStepToRun;
        private bool suspendBeforeNextStep;

        // a step asked for its first data point: the first reading at or after this controller time
        private bool firstDataPointPending;
        private double firstDataPointTime;

        // controller time at which the channel was suspended (0 = not suspended)
        private double suspendTime;

        // recent readings of the running step for dV/dt and dI/dt
        private readonly Queue<(double time, double voltage, double current)> recentReadings = new Queue<(double, double, double)>();
        private double lastCapacityTime = double.NaN;
        private double lastCapacityCurrent;

        #region Run control

        /// <summary>
        /// Starts the protocol at ActiveStep, or with fromSnapshot takes up the step of the restored
        /// snapshot (its values were copied to the channel before). Asks for the DC offset first
        /// when the configuration wants it, and with data backup on starts an immediate backup of
        /// the data file.
        /// </summary>
        public void Run(bool fromSnapshot)
        {
            if (!fromSnapshot && ConfigurationModel.LoadedConfiguration.DCOffsetChecked && !AskDCOffset())
            {
                MyStatus = ChannelStatus.Idle;
                return;
            }

            lock (engineLock)
            {
                try
                {
                    if (masterController == null || ProtocolNoLoops == null || ProtocolNoLoops.Count == 0)
                    {
                        ErrorText = "Channel: " + ChannelNumber + ", no protocol steps to run. Please reload protocol file";
                        InError = true;
                        MyStatus = ChannelStatus.Idle;
                        return;
                    }

                    bool startSuspended = fromSnapshot && MyStatus == ChannelStatus.Suspended;
                    double now = masterController.currentControllerTime;

                    InError = false;
                    ErrorText = string.Empty;
                    if (ActiveStep < 1 || ActiveStep > ProtocolNoLoops.Count)
                    {
                        ActiveStep = 1;
                    }
                    CanCheckForNextStepStart = false;
                    firstDataPointPending = false;
                    suspendTime = 0;
                    LastMeasurement = null;
                    lastSavedMeasurement = null;
                    lastReadingTime = now;

                    if (!fromSnapshot)
                    {
                        ProtocolStep firstStep = ProtocolNoLoops[ActiveStep - 1];
                        MyCycleCount = Math.Max(1, firstStep.ControlLabel == GlobalData.IncCycleCounter ? firstStep.CycleNumber - 1 : firstStep.CycleNumber);
                        RunStartTime = now;
                        CycleStartTime = now;
                        StepStartTime = now;
                        HoldStartTime = 0;
                        CVCurrent = 0;
                        CalculatedStepCapacity = 0;
                        CalculatedCumulativeCapacity = 0;
                        CalculatedEnergy = 0;
                        LastStepCapacity = 0;
                        LastStepChargeCapacity = 0;
                        LastStepDischargeCapacity = 0;
                        LastCycleChargeCapacity = 0;
                        LastCycleDischargeCapacity = 0;
                        ThisCycleChargeCapacity = 0;
                        ThisCycleDischargeCapacity = 0;
                        EnabledResistors = new ResistorsModel();
                        CustomVariables = new Dictionary<string, FloatingPoint>();
                        if (AppendDataFile)
                        {
                            ContinueFromDataFile(now);
                        }
                    }
                    else if (UseDataFileForSnap && AppendDataFile)
                    {
                        RunStartTime = now - new AppendHelper(DataFileName).GetRunTime();
                    }

                    AssignDataFileName();
                    if (!AppendDataFile)
                    {
                        WriteDataFileHeader();
                    }

                    MyStatus = startSuspended ? ChannelStatus.Suspended : ChannelStatus.Running;
                    if (startSuspended)
                    {
                        suspendTime = now;
                    }

                    if (ConfigurationModel.LoadedConfiguration.DataDumpingChecked)
                    {
                        StartImmediateBackup();
                    }

                    StartActiveStep(fromSnapshot);
                }
                catch (Exception ex)
                {
                    LogService.WriteToErrorLog(GetType().ToString(), "Run", "Channel " + ChannelNumber + ": " + ex.Message, ex.StackTrace);
                    Step_OnStopChannelForError("Channel " + ChannelNumber + ": unable to start the protocol. " + ex.Message);
                }
            }
        }

        /// <summary>
        /// Creates the step object for CurrentProtocolStep (ProtocolNoLoops[ActiveStep - 1]), loads
        /// it and starts it; restoring (snapshot) keeps the step's times and capacity and resumes it.
        /// </summary>
        private void StartActiveStep(bool restoring)
        {
            CurrentProtocolStep = ProtocolNoLoops[ActiveStep - 1];
            UpdateActiveDisplay(CurrentProtocolStep);
            CanCheckForNextStepStart = false;
            firstDataPointPending = false;
            recentReadings.Clear();
            lastCapacityTime = double.NaN;
            lastCapacityCurrent = 0;
            lastSavedMeasurement = null;

            if (!restoring)
            {
                StepStartTime = masterController.currentControllerTime;
                HoldStartTime = 0;
                CVCurrent = 0;
                CalculatedStepCapacity = 0;
                lastCapacityTime = StepStartTime;
            }
            UpdateDefaultCustomVariables();

            if (step != null)
            {
                step.OnStepComplete -= Step_OnStepComplete;
                step.OnStopChannelForError -= Step_OnStopChannelForError;
            }
            string failure = "Channel " + ChannelNumber + ": unable to run protocol step " + ActiveStep + " (" + CurrentProtocolStep.ControlLabel + ")";
            try
            {
                step = CreateStep(CurrentProtocolStep);
                if (step == null)
                {
                    Step_OnStopChannelForError(failure + ": unknown step");
                    return;
                }
                step.OnStepComplete += Step_OnStepComplete;
                step.OnStopChannelForError += Step_OnStopChannelForError;

                if (!step.LoadStep(CurrentProtocolStep))
                {
                    Step_OnStopChannelForError(failure + ": the step could not be loaded");
                    return;
                }
                step.LastMeasuredCurrentTime = DateTime.Now;
                step.LastMeasuredVoltageTime = DateTime.Now;

                if (restoring && IsRunning)
                {
                    step.ResumeStep();
                }
                else
                {
                    step.StartStep();
                }
            }
            catch (Exception ex)
            {
                LogService.WriteToErrorLog(GetType().ToString(), "StartActiveStep", failure + ". " + ex.Message, ex.StackTrace);
                Step_OnStopChannelForError(failure + ". " + ex.Message);
            }
        }

        private UHPCStep CreateStep(ProtocolStep protocolStep)
        {
            switch (protocolStep.ControlLabel)
            {
                case GlobalData.OpenCurcuitStorage:
                    return new Storage(this, protocolStep);
                case GlobalData.ConstantCurrentCharge:
                    return new ConstantCurrentCharge(this, protocolStep);
                case GlobalData.ConstantCurrentDischarge:
                    return new ConstantCurrentDischarge(this, protocolStep);
                case GlobalData.CCCVCharge:
                    return new CCCVChargeStep(this, protocolStep);
                case GlobalData.CCCVDischarge:
                    return new CCCVDischarge(this, protocolStep);
                case GlobalData.IncCycleCounter:
                    return new StepIncrement(this, protocolStep);
                case GlobalData.SetTemperature:
                    return new UHPC_Control.SetTemperature(this, protocolStep);
                case GlobalData.EIS:
                    return new Step_Classes.EIS(this, protocolStep);
                case GlobalData.ConstantPowerCharge:
                    return new Step_Classes.ConstantPowerCharge(this, protocolStep);
                case GlobalData.ConstantPowerDischarge:
                    return new Step_Classes.ConstantPowerDischarge(this, protocolStep);
                case GlobalData.ConstantResistanceCharge:
                    return new Step_Classes.ConstantResistanceCharge(this, protocolStep);
                case GlobalData.ConstantResistanceDischarge:
                    return new Step_Classes.ConstantResistanceDischarge(this, protocolStep);
                default:
                    return null;
            }
        }

        /// <summary>
        /// The running step has ended: books its capacity, works out the step that follows and
        /// lets the next reading start it.
        /// </summary>
        private void Step_OnStepComplete()
        {
            lock (engineLock)
            {
                LastStepCapacity = CalculatedStepCapacity;
                if (IsCharging)
                {
                    LastStepChargeCapacity = Math.Abs(CalculatedStepCapacity);
                    ThisCycleChargeCapacity += Math.Abs(CalculatedStepCapacity);
                }
                else if (IsDischarging)
                {
                    LastStepDischargeCapacity = Math.Abs(CalculatedStepCapacity);
                    ThisCycleDischargeCapacity += Math.Abs(CalculatedStepCapacity);
                }
                CheckAndSaveCustomVariableData(LastMeasurement);

                nextStepToRun = NextActiveStep > 0 ? NextActiveStep : ActiveStep + 1;
                suspendBeforeNextStep = SuspendAfterActiveStep > 0 && SuspendAfterActiveStep == ActiveStep;
                ClearJumpToAfterStep();
                if (suspendBeforeNextStep)
                {
                    ClearSuspendAfterStep();
                }
                if (step != null)
                {
                    step.DelayStart = true;
                }
                CanCheckForNextStepStart = true;
            }
        }

        /// <summary>
        /// Starts the step worked out when the last one ended, or completes the protocol.
        /// </summary>
        private void StartNextStep()
        {
            if (nextStepToRun < 1 || nextStepToRun > ProtocolNoLoops.Count)
            {
                CompleteProtocol();
                return;
            }
            ActiveStep = nextStepToRun;
            if (suspendBeforeNextStep)
            {
                suspendBeforeNextStep = false;
                MyStatus = ChannelStatus.Suspended;
                LogService.SendCommunicationMessage(masterController.GetSystemName(), "Channel " + ChannelNumber + " suspended before step " + ActiveStep);
                MailService.INSTANCE.NotifySuspendChannel(this);
            }
            StartActiveStep(false);
        }

        private void CompleteProtocol()
        {
            LogService.SendCommunicationMessage(masterController.GetSystemName(), "Channel " + ChannelNumber + " completed protocol " + ProtocolFileName);
            StopChannel(false, ParentCaller.APP, true);
        }

        /// <summary>
        /// A step reports an error it cannot run through: the channel stops in error.
        /// </summary>
        private void Step_OnStopChannelForError(string message)
        {
            lock (engineLock)
            {
                LogService.SendErrorMessage(masterController?.GetSystemName(), message);
                ErrorText = message;
                StopChannel(true, ParentCaller.APP, false);
            }
        }

        /// <summary>
        /// Ends the run: current off, last point saved, data file flushed. byErrorOrSystem leaves
        /// the channel in error; completed marks the protocol as finished.
        /// </summary>
        public void StopChannel(bool byErrorOrSystem, ParentCaller parentCaller, bool completed)
        {
            lock (engineLock)
            {
                try
                {
                    if (step != null)
                    {
                        step.SetIdleAndTurnOffCurrent();
                        if (step is Step_Classes.EIS)
                        {
                            StopEIS();
                        }
                        step.OnStepComplete -= Step_OnStepComplete;
                        step.OnStopChannelForError -= Step_OnStopChannelForError;
                    }
                    else if (masterController != null)
                    {
                        masterController.SocketConnectionToEthernetController.TurnOffCurrent(ControlChannelNumber, false);
                    }
                    if (masterController != null)
                    {
                        masterController.SocketConnectionToEthernetController.ChangeLED(ControlChannelNumber, "Yellow");
                    }

                    if (!completed && LastMeasurement != null && IsRunningOrSuspended)
                    {
                        Measurement stopMeasurement = LastMeasurement.Copy();
                        stopMeasurement.stepPosition = StepPosition.Stopped;
                        SaveData(stopMeasurement);
                    }
                    SaveAndEmptyFileQueue();
                }
                catch (Exception ex)
                {
                    LogService.WriteToErrorLog(GetType().ToString(), "StopChannel", "Channel " + ChannelNumber + ": " + ex.Message, ex.StackTrace);
                }
                finally
                {
                    step = null;
                    CanCheckForNextStepStart = false;
                    firstDataPointPending = false;
                    suspendTime = 0;
                    ClearJumpToAfterStep();
                    ClearSuspendAfterStep();
                    StepTypeNum = StepType.NONE;
                    ActiveStep = 1;
                    if (completed)
                    {
                        ActiveStepDisplay = "Completed";
                        MyStatus = ChannelStatus.Completed;
                    }
                    else if (byErrorOrSystem)
                    {
                        InError = true;
                        ActiveStepDisplay = "---";
                        MyStatus = ChannelStatus.InError;
                    }
                    else
                    {
                        ActiveStepDisplay = "---";
                        MyStatus = ChannelStatus.Idle;
                    }
                    if (masterController != null)
                    {
                        LogService.WriteLogMessage(masterController.GetSystemName(), completed ? "Channel completed" : "Stopping Channel", ChannelNumber, parentCaller);
                    }
                }
            }
        }

        /// <summary>
        /// Suspends the running step (current off, data saved); byError when a safety check or a
        /// failed step asked for it.
        /// </summary>
        public void SuspendChannel(bool byError)
        {
            lock (engineLock)
            {
                if (!IsRunning)
                {
                    return;
                }
                try
                {
                    MyStatus = ChannelStatus.Suspended;
                    if (byError)
                    {
                        InError = true;
                        ErrorText = "Channel " + ChannelNumber + " suspended on error";
                    }
                    if (LastMeasurement != null)
                    {
                        LastMeasurement = LastMeasurement.Copy();
                        LastMeasurement.stepPosition = StepPosition.Suspended;
                    }
                    if (step != null)
                    {
                        step.SuspendStep();
                    }
                    SaveAndEmptyFileQueue();
                }
                catch (Exception ex)
                {
                    LogService.WriteToErrorLog(GetType().ToString(), "SuspendChannel", "Channel " + ChannelNumber + ": " + ex.Message, ex.StackTrace);
                }
            }
        }

        /// <summary>
        /// Takes up the suspended step again.
        /// </summary>
        public void ResumeChannel()
        {
            lock (engineLock)
            {
                if (!IsSuspended)
                {
                    return;
                }
                try
                {
                    InError = false;
                    ErrorText = string.Empty;
                    MyStatus = ChannelStatus.Running;
                    if (step == null)
                    {
                        StartActiveStep(false);
                    }
                    else if (!CanCheckForNextStepStart) // an ended step is followed by the next reading
                    {
                        step.LastMeasuredCurrentTime = DateTime.Now;
                        step.LastMeasuredVoltageTime = DateTime.Now;
                        step.ResumeStep();
                    }
                }
                catch (Exception ex)
                {
                    LogService.WriteToErrorLog(GetType().ToString(), "ResumeChannel", "Channel " + ChannelNumber + ": " + ex.Message, ex.StackTrace);
                }
            }
        }

        /// <summary>
        /// Ends the running step at once (user's end step or jump); a set-temperature step whose
        /// end has begun is ended here after its queued end-step action.
        /// </summary>
        public void EndCurrentStep()
        {
            lock (engineLock)
            {
                if (step == null || !IsRunning || CanCheckForNextStepStart)
                {
                    return;
                }
                if (StepTypeNum == StepType.SetTemperature && step.SetTemperatureStepEndBegan)
                {
                    step.StopNext = true;
                }
                else
                {
                    step.BeginEndStep(null);
                }
            }
        }

        /// <summary>
        /// Counts the next cycle: this cycle's charge and discharge capacities become the last
        /// cycle's.
        /// </summary>
        public void IncrementCycle()
        {
            MyCycleCount++;
            LastCycleChargeCapacity = ThisCycleChargeCapacity;
            LastCycleDischargeCapacity = ThisCycleDischargeCapacity;
            ThisCycleChargeCapacity = 0;
            ThisCycleDischargeCapacity = 0;
            CycleStartTime = masterController != null ? masterController.currentControllerTime : lastReadingTime;
            UpdateDefaultCustomVariables();
        }

        /// <summary>
        /// Pushes the edited targets of CurrentProtocolStep into the running step.
        /// </summary>
        public void updateRunningProtocolStep()
        {
            lock (engineLock)
            {
                if (step == null || CurrentProtocolStep == null)
                {
                    return;
                }
                step.protocol = CurrentProtocolStep;
                switch (CurrentProtocolStep.ControlLabel)
                {
                    case GlobalData.ConstantCurrentCharge:
                    case GlobalData.ConstantCurrentDischarge:
                    case GlobalData.CCCVCharge:
                    case GlobalData.CCCVDischarge:
                        double voltage = 0;
                        if (HelperMethods.TryParseStringExpression(CurrentProtocolStep.Voltage, ref voltage, CustomVariables))
                        {
                            step.updateVoltage(Math.Abs(voltage));
                        }
                        double current = 0;
                        if (HelperMethods.TryParseStringExpression(CurrentProtocolStep.Current, ref current, CustomVariables))
                        {
                            step.updateCurrent(current);
                        }
                        break;
                    case GlobalData.SetTemperature:
                        double temperature = 0;
                        if (HelperMethods.TryParseStringExpression(CurrentProtocolStep.TemperatureTarget, ref temperature, CustomVariables))
                        {
                            step.updateTemperature(temperature);
                        }
                        break;
                }
            }
        }

        #endregion Run control

        #region Readings

        /// <summary>
        /// A reading of this channel from the controller (time in controller hours): updates the
        /// live values and, while running, builds the Measurement and runs the step's checks and
        /// conditions on it, or starts the step that follows an ended one.
        /// </summary>
        public void NewReading(double timeHours, double voltage, double current, double cellTemperature, double localTemperature, string currentRange)
        {
            try
            {
                lock (engineLock)
                {
                    double cellVoltage = voltage - (UseDCOffset ? DCOffset : 0);
                    lastReadingTime = timeHours;
                    VoltageValue = cellVoltage;
                    CurrentValue = current;
                    cellTemperatureValue = cellTemperature;
                    currentRangeLabel = currentRange;
                    HasNewVoltage = true;

                    if (!IsRunningOrSuspended || step == null)
                    {
                        NotifyLiveValues();
                        return;
                    }

                    Measurement M = BuildMeasurement(timeHours, cellVoltage, current, cellTemperature, localTemperature, currentRange);
                    LastMeasurement = M;
                    NotifyLiveValues();

                    if (!IsRunning)
                    {
                        return;
                    }
                    if (CanCheckForNextStepStart)
                    {
                        CanCheckForNextStepStart = false;
                        StartNextStep();
                        return;
                    }

                    UHPCStep runningStep = step;
                    runningStep.CheckLimits(current, cellVoltage, M.CumulativeCapacity, M.StepTime, cellTemperature, true, true, cellTemperature > GlobalData.LowerTempFilter);
                    if (!StillRunning(runningStep)) return;
                    runningStep.CheckForBadCurrentValues(current, timeHours, true);
                    if (!StillRunning(runningStep)) return;
                    runningStep.CheckForVoltageProblem(cellVoltage, timeHours, true);
                    if (!StillRunning(runningStep)) return;
                    runningStep.parseGenericConditions(M);

                    if (ConfigurationModel.LoadedConfiguration.SaveAllData && lastSavedMeasurement != M && IsRunningOrSuspended)
                    {
                        SaveData(M);
                    }
                }
            }
            catch (Exception ex)
            {
                LogService.WriteToErrorLog(GetType().ToString(), "NewReading", "Channel " + ChannelNumber + ": " + ex.Message, ex.StackTrace);
            }
        }

        private bool StillRunning(UHPCStep runningStep)
        {
            return IsRunning && step == runningStep && !CanCheckForNextStepStart;
        }

        /// <summary>
        /// Integrates capacity and energy over the time since the last reading and fills the
        /// Measurement of this reading.
        /// </summary>
        private Measurement BuildMeasurement(double timeHours, double voltage, double current, double cellTemperature, double localTemperature, string currentRange)
        {
            if (IsRunning && !double.IsNaN(lastCapacityTime) && timeHours > lastCapacityTime)
            {
                double dt = timeHours - lastCapacityTime;
                double capacity = (current + lastCapacityCurrent) / 2.0 * dt;
                CalculatedStepCapacity += capacity;
                CalculatedCumulativeCapacity += capacity;
                CalculatedEnergy += capacity * voltage;
            }
            lastCapacityTime = timeHours;
            lastCapacityCurrent = current;

            recentReadings.Enqueue((timeHours, voltage, current));
            while (recentReadings.Count > GlobalData.dxdtLimitRecentDataLimit)
            {
                recentReadings.Dequeue();
            }
            (double time, double voltage, double current) oldest = recentReadings.Peek();

            Measurement M = new Measurement
            {
                StepNumber = ActiveStep - 1,
                CycleNumber = MyCycleCount,
                StepType = StepTypeNum,
                Voltage = voltage,
                Current = current,
                Power = voltage * current,
                Temperature = cellTemperature,
                LocalRTD = localTemperature,
                TheTime = timeHours,
                RunTime = timeHours - RunStartTime,
                StepTime = timeHours - StepStartTime,
                StepCapacity = CalculatedStepCapacity,
                CumulativeCapacity = CalculatedCumulativeCapacity,
                Energy = CalculatedEnergy,
                dVdt = timeHours > oldest.time ? (voltage - oldest.voltage) / (timeHours - oldest.time) : 0,
                dIdt = timeHours > oldest.time ? (current - oldest.current) / (timeHours - oldest.time) : 0,
                CurrentResistor = !string.IsNullOrEmpty(currentRange) ? currentRange
                    : (step?.currentResistor != null ? DynamicCurrentUtils.INSTANCE.FetchRangeString(step.currentResistor.currentRangeResistor) : string.Empty),
                ChamberTemperature = ChamberTempValue == GlobalData.IdleValue ? string.Empty : ChamberTempValue.ToString("0.00"),
                stepPosition = StepPosition.Middle
            };

            if (lastSavedMeasurement != null)
            {
                M.DeltaV = voltage - lastSavedMeasurement.Voltage;
                M.DeltaI = Math.Abs(current - lastSavedMeasurement.Current);
                M.DeltaCap = Math.Abs(M.StepCapacity - lastSavedMeasurement.StepCapacity);
                M.DeltaT = timeHours - lastSavedMeasurement.TheTime;
            }

            if (IsVoltBase && masterController != null)
            {
                foreach (KeyValuePair<int, bool> linked in LinkedVoltChannelList.OrderBy(l => l.Key))
                {
                    M.VoltageLinkingList.Add(new VoltageLinkedMap
                    {
                        linked = linked.Value,
                        voltageVal = linked.Key >= 1 && linked.Key <= masterController.channels.Count ? masterController.channels[linked.Key - 1].VoltageValue : 0
                    });
                }
            }

            if (firstDataPointPending && timeHours >= firstDataPointTime)
            {
                firstDataPointPending = false;
                M.stepPosition = StepPosition.Start;
            }
            return M;
        }

        #endregion Readings

        #region Hardware

        /// <summary>
        /// Sets the channel's current (signed: + charge, - discharge) and the current range the
        /// running step works in.
        /// </summary>
        public void SetCurrent(double current)
        {
            masterController.SocketConnectionToEthernetController.SetCurrent(ControlChannelNumber, current);
            lastSetCurrentValue = current;
            if (step != null)
            {
                DynamicResistor resistor = DynamicCurrentUtils.INSTANCE.DetermineCurrentRange(step, current);
                if (resistor != null && (step.currentResistor == null || step.currentResistor.currentRangeResistor != resistor.currentRangeResistor))
                {
                    step.currentResistor = resistor;
                    DynamicCurrentUtils.INSTANCE.OnRangeChange(step);
                }
            }
        }

        /// <summary>
        /// Sets the small idle current, with the sign of current, that the channel holds while its
        /// output is switched.
        /// </summary>
        public void SetCurrentIdle(double current)
        {
            SocketConnectionToEthernetController connection = masterController.SocketConnectionToEthernetController;
            connection.SetCurrent(ControlChannelNumber, connection.IdleCurrentToUse(current));
        }

        /// <summary>
        /// Sets the voltage target (cell voltage; the DC offset module's shift is added).
        /// </summary>
        public void SetVoltage(double voltage)
        {
            masterController.SocketConnectionToEthernetController.SetVoltage(ControlChannelNumber, voltage + (UseDCOffset ? DCOffset : 0));
        }

        public void SetTemperature(float temperature)
        {
            WatlowConnectionManager.INSTANCE.SetTemperature(UUID, temperature);
        }

        /// <summary>
        /// The chamber could not be set to the step's temperature: the channel suspends or stops.
        /// </summary>
        public void FailedToSetTemperature(string temperature)
        {
            string message = "Channel " + ChannelNumber + ": failed to set chamber '" + ChamberName + "' to " + temperature + GlobalData.DegreesC;
            if (ConfigurationModel.LoadedConfiguration.SuspendOnEmergency)
            {
                LogService.SendErrorMessage(masterController.GetSystemName(), message);
                SuspendChannel(true);
            }
            else if (IsRunningOrSuspended)
            {
                Step_OnStopChannelForError(message);
            }
        }

        /// <summary>
        /// The step started (or resumed) at this controller time: the first reading from then on is
        /// saved as the step's first point.
        /// </summary>
        public void SaveFirstDataPoint(double time)
        {
            firstDataPointTime = time;
            firstDataPointPending = true;
        }

        /// <summary>
        /// The step resumes at this controller time: its step and hold times leave out the time it
        /// was suspended.
        /// </summary>
        public void ResumeChannelResetTimes(double time)
        {
            if (suspendTime > 0 && time > suspendTime)
            {
                double suspended = time - suspendTime;
                StepStartTime += suspended;
                if (HoldStartTime != 0)
                {
                    HoldStartTime += suspended;
                }
            }
            suspendTime = 0;
        }

        private void StopEIS()
        {
            if (EisDevice != null && CurrentProtocolStep != null && !step.IsEisStopped)
            {
                EISCommunicationService.INSTANCE.Stop_EIS(UUID, CurrentProtocolStep.LineNumber, EisDevice.DeviceName);
            }
        }

        #endregion Hardware

        #region Start-up prompts (main window)

        /// <summary>
        /// The DC offset dialog, on the UI thread; true when the channel may run.
        /// </summary>
        private bool AskDCOffset()
        {
            bool canRun = false;
            Application.Current?.Dispatcher.Invoke(() => { canRun = HelperMethods.DCOffsetPrompt(this); });
            return canRun;
        }

        private void StartImmediateBackup()
        {
            MainWindow.INSTANCE?.RunImmediateBackupAsync(masterController, this);
        }

        #endregion Start-up prompts (main window)
    }
}
