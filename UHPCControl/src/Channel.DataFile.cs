/*
 * The channel's data file and snapshots. A new data file starts with a 21-line header that the
 * readers (AppendHelper, UHPCFileDataModel) take apart by line: [Summary], the file type, the
 * protocol path (line 7), mass (8), capacity (9), area, start time, version (14), the protocol as
 * one line of JSON (17) and the column header (20). Rows are Measurement.ToString() lines queued on
 * fileQueue[1]. With Append Data the header is kept and the run continues from the file's last row.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using MathNet.Symbolics;
using Newtonsoft.Json;
using UHPC_Control.Controls;
using UHPC_Control.Models;
using UHPC_Control.Models.ProtocolModels;
using UHPC_Control.Services;

namespace UHPC_Control
{
    public partial class Channel
    {
        /// <summary>
        /// [0] the channel's log file (WriteToLogFiles), [1] the data file.
        /// </summary>
        public FileQueue[] fileQueue;

        /// <summary>
        /// The snapshot this channel is restored from (SnapShot sets it before the start).
        /// </summary>
        public SnapShotModel snapShotModel;

        /// <summary>
        /// Restoring a snapshot: take the run time from the data file's last row.
        /// </summary>
        public bool UseDataFileForSnap;

        /// <summary>
        /// Set by SaveData only after the row was queued without an exception, so it holds the last
        /// reading handed to the data file queue.
        /// </summary>
        private Measurement lastSavedMeasurement;

        #region Data file

        /// <summary>
        /// Points the data file queue at DataFileName (flushing what was queued for the old file).
        /// </summary>
        public void AssignDataFileName()
        {
            // Needs fileQueue to have been created with at least two entries, since index 1 is the
            // data file queue.
            fileQueue[1].AssignFileName(DataFileName);
        }

        /// <summary>
        /// Each entry below becomes one line of the file at a fixed position, so inserting,
        /// removing or reordering an entry before "[Data]" moves every later line away from where
        /// the readers look for it.
        /// </summary>
        private void WriteDataFileHeader()
        {
            List<string> header = new List<string>
            {
                "[Summary]",
                "Valtelin UHPC data file",
                "System: " + masterController.GetSystemName(),
                "Channel: " + ChannelNumber,
                "Description: " + OneLine(Description),
                "Cell ID: " + OneLine(CellID),
                "Barcode: " + OneLine(Barcode),
                "Protocol: " + ProtocolFileNamePath,
                "Mass (g): " + Mass,
                "Capacity (Ah): " + Cap,
                "Area (cm2): " + Area,
                "Started: " + DateTime.Now.ToString(GlobalData.DefaultDateTimeFormat),
                "Charger: " + HelperMethods.ChargerToString(charger),
                "DC Offset (V): " + (UseDCOffset ? DCOffset : 0).ToString("0.000"),
                GlobalData.SaveFileHeaderVersion,
                "Data File: " + DataFileName,
                "Protocol File Contents:",
                ProtocolJson(),
                "Chamber: " + ChamberName,
                "[Data]",
                ColumnHeader()
            };
            // The tuple's Item1 reports whether the write succeeded. A failed write becomes an
            // IOException for the caller, so the failure is not passed over in silence.
            if (!FileUtils.WriteAllLines(DataFileName, header.ToArray()).Item1)
            {
                throw new IOException("Unable to write the data file " + DataFileName);
            }
        }

        /// <summary>
        /// Free text from the user goes through here because a line break inside it would split one
        /// header entry into two and shift every later entry. A null or empty string gives an empty
        /// string, and each CR and each LF becomes one space, so "a\r\nb" becomes "a  b" with two
        /// spaces.
        /// </summary>
        private static string OneLine(string text)
        {
            return string.IsNullOrEmpty(text) ? string.Empty : text.Replace("\r", " ").Replace("\n", " ");
        }

        /// <summary>
        /// The running protocol in the .pro2 form, on one line.
        /// </summary>
        private string ProtocolJson()
        {
            // Every path out of this method returns a string, so the header always keeps its entry
            // for the protocol even when no protocol is loaded or building it fails.
            try
            {
                if (Protocol == null)
                {
                    return string.Empty;
                }
                // ProtocolBuilder rebuilds the file model from the loaded protocol and the
                // charger, so the header holds the protocol as it was loaded rather than the text
                // of the chosen file.
                ProtocolModel protocolModel = new ProtocolBuilder().BuildProtocolModel(Protocol, charger);
                // Formatting.None writes no indentation or line breaks, and JSON escapes line
                // breaks inside strings, so the whole protocol fits on one header line.
                return JsonConvert.SerializeObject(protocolModel, Formatting.None, GlobalData.ProtocolFileJsonSerializerSettings);
            }
            catch (Exception ex)
            {
                // The failure is logged and an empty line is written in place of the protocol, so
                // the run can still start.
                LogService.WriteToErrorLog(GetType().ToString(), "ProtocolJson", "Channel " + ChannelNumber + ": protocol not written to the data file header. " + ex.Message, ex.StackTrace);
                return string.Empty;
            }
        }

        /// <summary>
        /// The column names, in the order Measurement.ToString writes the values.
        /// </summary>
        private string ColumnHeader()
        {
            // The fixed columns come first. Optional columns follow in a set order: chamber
            // temperature, current range, then one column per linked voltage channel.
            string columns = "Date Time,Cycle,Step Type,Run Time (h),Step Time (h),Current (A),Potential (V),Capacity (Ah),Temperature (C),Circuit Temperature (C)," +
                             "Energy (Wh),dV/dt (V/h),dI/dt (A/h),Step Number,Step Position,Power (W),CustomVariables";
            // These configuration flags are read when the header is written, so changing them
            // during a run does not change the header of a file already started.
            if (ConfigurationModel.LoadedConfiguration.IncludeChamberTemperatureColumnInDataFile)
            {
                columns += ",Chamber Temperature (C)";
            }
            if (ConfigurationModel.LoadedConfiguration.IncludeResistorColumnInDataFile)
            {
                columns += ",Current Range";
            }
            if (IsVoltBase)
            {
                // Sorting the keys makes the header order independent of the dictionary's order.
                // Linked channels 5 and 2 give "Linked Voltage CH2 (V),Linked Voltage CH5 (V)".
                foreach (int linkedChannel in LinkedVoltChannelList.Keys.OrderBy(k => k))
                {
                    columns += ",Linked Voltage CH" + linkedChannel + " (V)";
                }
            }
            return columns;
        }

        /// <summary>
        /// Continues an existing data file (Append Data): run time, capacity, cycle, step and
        /// variables from its last row, as the Append Data settings choose.
        /// </summary>
        private void ContinueFromDataFile(double now)
        {
            AppendHelper appendHelper = new AppendHelper(DataFileName);
            AppendDataSettingsModel settings = ConfigurationModel.LoadedConfiguration.AppendDataSettings;
            if (settings.AppendRunTime)
            {
                // The start time is moved back by the run time already in the file, so the run
                // time keeps counting on. With now at 1000 and a stored run time of 2.5,
                // RunStartTime becomes 997.5.
                RunStartTime = now - appendHelper.GetRunTime();
            }
            if (settings.AppendCapacity)
            {
                CalculatedCumulativeCapacity = appendHelper.GetCapacity();
            }
            // A stored cycle of 0 or less leaves MyCycleCount unchanged.
            if (settings.AppendCycleNumber && appendHelper.GetCycleNum() > 0)
            {
                MyCycleCount = appendHelper.GetCycleNum();
            }
            // The stored step is taken only if it lies between 1 and ProtocolNoLoops.Count. With a
            // 4-step protocol, a stored 0 or 6 leaves ActiveStep unchanged.
            if (settings.AppendStepNumber && appendHelper.GetStepNum() > 0 && appendHelper.GetStepNum() <= ProtocolNoLoops.Count)
            {
                ActiveStep = appendHelper.GetStepNum();
            }
            if (settings.AppendCustomVariables)
            {
                // Stored variables are merged over the current ones: keys missing from the file
                // keep their present values.
                foreach (KeyValuePair<string, FloatingPoint> variable in appendHelper.GetCustomVariables())
                {
                    CustomVariables[variable.Key] = variable.Value;
                }
                // UpdateDefaultCustomVariables writes these four variables from the fields on
                // every save. The fields must be read back from the restored variables here, or
                // the next save would overwrite the restored values with the old fields.
                LastStepChargeCapacity = VariableOrZero(GlobalData.LastStepChargeCapVariable);
                LastStepDischargeCapacity = VariableOrZero(GlobalData.LastStepDischargeCapVariable);
                LastCycleChargeCapacity = VariableOrZero(GlobalData.LastCycleChargeCapVariable);
                LastCycleDischargeCapacity = VariableOrZero(GlobalData.LastCycleDischargeCapVariable);
            }
        }

        /// <summary>
        /// Gives 0 when the name is missing or its value is null.
        /// </summary>
        private double VariableOrZero(string name)
        {
            FloatingPoint value;
            return CustomVariables.TryGetValue(name, out value) && value != null ? value.RealValue : 0;
        }

        /// <summary>
        /// Writes a row to the data file (the custom variables are brought up to date first).
        /// </summary>
        public void SaveData(Measurement M)
        {
            // A null reading is ignored and nothing is queued.
            if (M == null)
            {
                return;
            }
            // engineLock is also taken by CheckAndSaveCustomVariableData and
            // GetLatestSnapShotModel. Taking it again on the same thread is allowed, so the nested
            // call below does not block.
            lock (engineLock)
            {
                try
                {
                    // This fills M.CustomVariablesString before the row text is taken. It catches
                    // its own exceptions, so the row is still queued if the update fails.
                    CheckAndSaveCustomVariableData(M);
                    fileQueue[1].AddData(M.ToString(), true);
                    // These two lines run only when queuing succeeded. After an exception,
                    // SaveNext keeps its previous value.
                    lastSavedMeasurement = M;
                    SaveNext = false;
                }
                catch (Exception ex)
                {
                    LogService.WriteToErrorLog(GetType().ToString(), "SaveData", "Channel " + ChannelNumber + ": " + ex.Message, ex.StackTrace);
                }
            }
        }

        /// <summary>
        /// Writes everything queued for the data and log files now.
        /// </summary>
        public void SaveAndEmptyFileQueue()
        {
            // Flushes both queues, the channel log and the data file.
            foreach (FileQueue queue in fileQueue)
            {
                queue.SaveAndEmptyFileBuffer();
            }
        }

        /// <summary>
        /// Writes the running step's recent readings to a log file of this channel, for a look at
        /// what led to a safety stop.
        /// </summary>
        public void WriteToLogFiles()
        {
            try
            {
                // Nothing is written unless a step is running and the channel has a controller.
                if (step == null || masterController == null)
                {
                    return;
                }
                // CreateDirectory does nothing if the folder already exists.
                Directory.CreateDirectory(masterController.UHPCLogFileDirectory);
                // The folder and file name are joined without a separator, so UHPCLogFileDirectory
                // must end with one. The name carries the time to the second, for example
                // Channel3_yyyy-MM-dd_HHmmss.txt, so two calls within the same second target the
                // same name.
                fileQueue[0].AssignFileName(masterController.UHPCLogFileDirectory + "Channel" + ChannelNumber + "_" + DateTime.Now.ToString("yyyy-MM-dd_HHmmss") + ".txt");
                // ToList takes a copy of the recent readings, so later changes to the step's list
                // do not affect what is written. The buffer is then flushed at once instead of
                // waiting for the queue.
                fileQueue[0].AddData(step.RecentChannelData.ToList(), true);
                fileQueue[0].SaveAndEmptyFileBuffer();
            }
            catch (Exception ex)
            {
                LogService.WriteToErrorLog(GetType().ToString(), "WriteToLogFiles", "Channel " + ChannelNumber + ": " + ex.Message, ex.StackTrace);
            }
        }

        #endregion Data file

        #region Custom variables

        /// <summary>
        /// Brings the variables up to date (the built-in ones and those the running step's "Update
        /// Variable" conditions set from M) and gives M its custom-variables text, with the comma
        /// that starts it.
        /// </summary>
        public void CheckAndSaveCustomVariableData(Measurement M)
        {
            lock (engineLock)
            {
                try
                {
                    // The built-in variables are refreshed on every call, even when M is null.
                    UpdateDefaultCustomVariables();
                    // Only "Update Variable" conditions of the running step set variables. For
                    // each statement, the left side chooses the value and the right side names the
                    // variable.
                    if (M != null && CurrentProtocolStep?.Conditions != null)
                    {
                        foreach (Condition condition in CurrentProtocolStep.Conditions)
                        {
                            if (condition.ConditionLabel != GlobalData.UpdateVariable || condition.ConditionStatement == null)
                            {
                                continue;
                            }
                            foreach (ConditionStatementControl statement in condition.ConditionStatement)
                            {
                                double value;
                                // A statement is skipped if its right side is empty or its left
                                // side does not name a known value.
                                if (!string.IsNullOrEmpty(statement.RightSideCondition) && TryGetConditionValue(statement.LeftSideCondition, M, out value))
                                {
                                    // Names are stored in lower case, so a right side of "MaxV"
                                    // sets the key "maxv".
                                    CustomVariables[statement.RightSideCondition.ToLower()] = FloatingPoint.NewReal(value);
                                }
                            }
                        }
                    }
                    if (M != null)
                    {
                        // The text starts with a comma because it follows the column before it on
                        // the row.
                        M.CustomVariablesString = "," + HelperMethods.GetCustomVariablesString(CustomVariables);
                    }
                }
                catch (Exception ex)
                {
                    LogService.WriteToErrorLog(GetType().ToString(), "CheckAndSaveCustomVariableData", "Channel " + ChannelNumber + ": " + ex.Message, ex.StackTrace);
                }
            }
        }

        private void UpdateDefaultCustomVariables()
        {
            double startCapacity;
            // Cap is text, and TryParse leaves startCapacity at 0 when the text does not parse.
            double.TryParse(Cap, out startCapacity);
            CustomVariables[GlobalData.StartCapVariable] = FloatingPoint.NewReal(startCapacity);
            CustomVariables[GlobalData.LastStepChargeCapVariable] = FloatingPoint.NewReal(LastStepChargeCapacity);
            CustomVariables[GlobalData.LastStepDischargeCapVariable] = FloatingPoint.NewReal(LastStepDischargeCapacity);
            CustomVariables[GlobalData.LastCycleChargeCapVariable] = FloatingPoint.NewReal(LastCycleChargeCapacity);
            CustomVariables[GlobalData.LastCycleDischargeCapVariable] = FloatingPoint.NewReal(LastCycleDischargeCapacity);
        }

        /// <summary>
        /// The value a condition's left side names, in the units the step conditions use (A, V,
        /// Ah, hours, °C).
        /// </summary>
        private bool TryGetConditionValue(string leftSideCondition, Measurement M, out double value)
        {
            value = 0;
            LeftSideConditions leftSide;
            try
            {
                // An unknown description throws here. It is logged, and false leaves the variable
                // unchanged.
                leftSide = HelperMethods.GetEnumValueFromDescription<LeftSideConditions>(leftSideCondition);
            }
            catch
            {
                LogService.WriteToErrorLog(GetType().ToString(), "CheckAndSaveCustomVariableData", "Invalid Left side condition found : " + leftSideCondition, string.Empty);
                return false;
            }
            double cellCapacity;
            // A Cap of 0 or one that fails to parse gives 0 for both percentage cases instead of
            // dividing by zero.
            double.TryParse(Cap, out cellCapacity);
            switch (leftSide)
            {
                case LeftSideConditions.StepCapacity:
                case LeftSideConditions.LegacyStepCapacity: value = Math.Abs(M.StepCapacity); break;
                case LeftSideConditions.CumulativeCapacity: value = M.CumulativeCapacity; break;
                case LeftSideConditions.DeltaCapacity: value = M.DeltaCap; break;
                // A step capacity of -0.5 Ah with Cap "2" gives 0.5 / 2 × 100 = 25.
                case LeftSideConditions.PercentStepCapacity: value = cellCapacity != 0 ? Math.Abs(M.StepCapacity) / cellCapacity * 100 : 0; break;
                case LeftSideConditions.PercentCumulativeCapacity:
                case LeftSideConditions.LegacyPercentCapacity: value = cellCapacity != 0 ? M.CumulativeCapacity / cellCapacity * 100 : 0; break;
                case LeftSideConditions.ReferenceVoltage: value = ReferencedVoltChannel != null ? ReferencedVoltChannel.VoltageValue : 0; break;
                case LeftSideConditions.Time: value = M.RunTime; break;
                // Gives 0 while HoldStartTime is 0, that is, when no hold has started.
                case LeftSideConditions.HoldTime: value = HoldStartTime != 0 ? M.TheTime - HoldStartTime : 0; break;
                case LeftSideConditions.StepTime: value = M.StepTime; break;
                case LeftSideConditions.DeltaT: value = M.DeltaT; break;
                case LeftSideConditions.DeltaI: value = M.DeltaI; break;
                case LeftSideConditions.DeltaV: value = Math.Abs(M.DeltaV); break;
                case LeftSideConditions.AbsI: value = Math.Abs(M.Current); break;
                case LeftSideConditions.AbsV: value = M.Voltage; break;
                case LeftSideConditions.Temperature:
                case LeftSideConditions.CellTemperature: value = M.Temperature; break;
                case LeftSideConditions.dIdt: value = Math.Abs(M.dIdt); break;
                case LeftSideConditions.dvdt: value = Math.Abs(M.dVdt); break;
                case LeftSideConditions.ZeroEndCondition: value = 0; break;
                case LeftSideConditions.LastStepChargeCap: value = LastStepChargeCapacity; break;
                case LeftSideConditions.LastStepDischargeCap: value = LastStepDischargeCapacity; break;
                case LeftSideConditions.LastCycleChargeCap: value = LastCycleChargeCapacity; break;
                case LeftSideConditions.LastCycleDischargeCap: value = LastCycleDischargeCapacity; break;
                // A left side with no case here returns false, and the variable keeps its old
                // value.
                default: return false;
            }
            return true;
        }

        #endregion Custom variables

        #region Snapshots

        /// <summary>
        /// True once the running step has a reading to take a snapshot of.
        /// </summary>
        public bool CanGetLatestSnapShotModel()
        {
            // GetLatestSnapShotModel does not check these itself, so callers test this first.
            return step != null && LastMeasurement != null && CurrentProtocolStep != null;
        }

        /// <summary>
        /// The state SnapShot.CopySnapValuesToChannel needs to take this run up again.
        /// </summary>
        public SnapShotModel GetLatestSnapShotModel()
        {
            // Holding engineLock keeps the values consistent with a row being saved at the same
            // moment.
            lock (engineLock)
            {
                // The double fields use the "R" round-trip format, so parsing them back during a
                // restore gives the same values. CustomVariables is copied into a new dictionary,
                // so keys set after this call are not seen in the snapshot.
                return new SnapShotModel
                {
                    ChannelNumber = ChannelNumber,
                    CycleNumber = MyCycleCount.ToString(),
                    Status = MyStatus,
                    ActiveStep = ActiveStep,
                    Date = DateTime.Now.ToString(GlobalData.DefaultDateTimeFormat),
                    RunStartTime = RunStartTime.ToString("R"),
                    StepStartTime = StepStartTime.ToString("R"),
                    HoldStartTime = HoldStartTime.ToString("R"),
                    CycleStartTime = CycleStartTime.ToString("R"),
                    SuspendTime = suspendTime.ToString("R"),
                    DCOffset = DCOffset,
                    RunTime = RunTime,
                    StepTime = StepTime,
                    CycleTime = CycleTimeDisplayValue,
                    Current = Current,
                    CVCurrent = CVCurrent,
                    Mass = Mass,
                    EnabledResistors = EnabledResistors,
                    CalculatedCapacity = CalculatedCumulativeCapacity.ToString("R"),
                    CalculatedStepCapacity = CalculatedStepCapacity.ToString("R"),
                    CalculatedEnergy = CalculatedEnergy.ToString("R"),
                    Cap = Cap,
                    Area = Area,
                    Description = Description,
                    DataFileName = DataFileName,
                    ProtocolFileName = ProtocolFileNamePath,
                    DataFileNameNoPath = DataFileNameNoPath,
                    IsVoltBase = IsVoltBase,
                    IsVoltReference = IsVoltReference,
                    VoltColor = VoltColor,
                    CellID = CellID,
                    LastStepDischargeCapacity = LastStepDischargeCapacity,
                    LastStepChargeCapacity = LastStepChargeCapacity,
                    LastCycleDischargeCapacity = LastCycleDischargeCapacity,
                    ThisCycleDischargeCapacity = ThisCycleDischargeCapacity,
                    LastCycleChargeCapacity = LastCycleChargeCapacity,
                    ThisCycleChargeCapacity = ThisCycleChargeCapacity,
                    CustomVariables = new Dictionary<string, FloatingPoint>(CustomVariables),
                    SelectedEmailAddress = SelectedEmailAddress
                };
            }
        }

        #endregion Snapshots
    }
}
