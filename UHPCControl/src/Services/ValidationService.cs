/*
 * Gates user actions on channels: data file selection, protocol loading, channel state changes and
 * pre-start warnings. Most methods return an empty string on success and an error text otherwise;
 * the protocol methods instead return ProtocolValidator lists that later checks mark with errors.
 * The ParentCaller value steers behavior: APP and BATCH get modal dialogs that let the user
 * override, API follows the API fail flags in the configuration without prompting, and SNAPSHOT
 * skips most warnings. Shared state is ConfigurationModel.LoadedConfiguration, the GlobalData
 * snooze flags, and the channel lists that the start warnings edit in place.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows;
using FirstFloor.ModernUI.Windows.Controls;
using UHPC_Control.Models;
using UHPC_Control.UserControls;

namespace UHPC_Control.Services
{
    class ValidationService
    {
        public static ValidationService INSTANCE { get; } = new ValidationService();

        private ValidationService()
        {

        }

        /// <summary>
        /// Returns an empty string when the path is usable by this channel, otherwise the first
        /// failing reason. The duplicate scan covers every channel of every connected master
        /// controller and matches paths by exact, case-sensitive string equality.
        /// </summary>
        public string ValidateDataFile(string absolutePath, Channel channel, ParentCaller parentCaller)
        {
            try
            {
                // This runs before the channel state check, so a bad path is reported even for a
                // running channel.
                if (!IsValidPath(absolutePath))
                {
                    return "Please provide valid data file path.";
                }

                if (channel.IsRunningOrSuspended)
                {
                    return "Cannot edit Data file for Running/Suspended channel.";
                }

                if (absolutePath == null)
                {
                    return "Invalid data file selected.";
                }

                foreach (MasterController masterController in MasterControllerService.INSTANCE.ConnectedMasterControllers)
                {
                    foreach (Channel activeChannel in masterController.channels)
                    {
                        // The edited channel itself is skipped by UUID, so re-selecting its own
                        // file passes.
                        if (!activeChannel.UUID.Equals(channel.UUID) && !string.IsNullOrEmpty(activeChannel.DataFileName) && activeChannel.DataFileName.Equals(absolutePath))
                        {
                            bool triggerDataFileReset = false;
                            // Only APP and SNAPSHOT callers may offer reassignment, and only when
                            // the other channel is idle; API and BATCH callers always get the
                            // error below.
                            if (parentCaller == ParentCaller.APP || parentCaller == ParentCaller.SNAPSHOT)
                            {
                                triggerDataFileReset = !activeChannel.IsRunningOrSuspended && DialogUtils.ShowModernDialogWithYesAndNo(activeChannel.DataFileNameNoPath + " is already assigned to channel: " + activeChannel.ChannelNumber + ". That channel is not running, would you like to re-assign the datafile to channel " + channel.ChannelNumber + " instead?",this);
                            }
         
                            
                            if (triggerDataFileReset)
                            {
                                // Clears the other channel's file and shows the placeholder text.
                                // The scan then continues, so any further duplicates are handled
                                // the same way.
                                activeChannel.DataFileName = String.Empty;
                                activeChannel.DataFileNameNoPath = "Click to select data file...";
                            }
                            else
                            {
                                return "Data file is already assigned to a different channel.";
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LogService.WriteToErrorLog(this.GetType().ToString(), "ValidateDataFile", e.Message, e.StackTrace);
                // Exceptions are logged and returned as a message, so callers receive text rather
                // than an exception.
                return "Exception occurred while trying to validate Data file. Check logs or contact VALTELIN for further assistance.";
            }
            return string.Empty;
        }

        /// <summary>
        /// True only for a rooted path with no invalid characters, a non-empty file name and an
        /// existing parent directory; the file itself need not exist. For example, "C:\data\" fails
        /// on the empty file name and "data\run.csv" fails as not rooted. Any exception, such as
        /// from a null path, yields false.
        /// </summary>
        public static bool IsValidPath(string path)
        {
            try
            {
                if (path.IndexOfAny(Path.GetInvalidPathChars()) != -1 || !Path.IsPathRooted(path))
                {
                    return false;
                }

                string fileName = Path.GetFileName(path);
                string directoryName = Path.GetDirectoryName(path);
                var exists = Directory.Exists(directoryName);
                if (!exists || String.IsNullOrEmpty(fileName) || String.IsNullOrEmpty(directoryName))
                {
                    return false;
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Runs the first channel's validator on the file, then builds the validators for the
        /// remaining channels from that validator's ReadInProtocols and ReadInCharger. The
        /// post-checks then run in order: sampling, charger mismatch, 20A rest. An empty channel
        /// list returns an empty list with no checks.
        /// </summary>
        public List<ProtocolValidator> ValidateProtocolFile(string absolutePath, List<Channel> channelList, ParentCaller pc)
        {
            if (channelList.Count == 0)
            {
                return new List<ProtocolValidator>();
            }

            List<ProtocolValidator> protocolValidatorList = new List<ProtocolValidator>()
            {
                new ProtocolValidator(channelList[0], absolutePath)
            };
            ProtocolValidator pv = protocolValidatorList[0];
            pv.run();

            // try to piggy back previous run knowing the first channel was ran
            for (int i = 1; i < channelList.Count; i++)
            {
                protocolValidatorList.Add(new ProtocolValidator(channelList[i], absolutePath, pv.ReadInProtocols, pv.ReadInCharger));
                protocolValidatorList[i].run();
            }
            // The post-checks come after every validator has run, since they read each validator's
            // results.
            CheckAndSample(protocolValidatorList, pc);
            WarnChargerMismatch(protocolValidatorList, pc);
            CheckTwentyAmpForProperChargeDischargeDelay(protocolValidatorList, pc);
            return protocolValidatorList;
        }

        /// <summary>
        /// Paths and channels are paired by index, so absolutePaths must have at least as many
        /// entries as channelList; each validator is built from its own path.
        /// </summary>
        public List<ProtocolValidator> ValidateProtocolFiles(List<string> absolutePaths, List<Channel> channelList, ParentCaller pc)
        {
            List<ProtocolValidator> protocolValidatorList = new List<ProtocolValidator>();
            for(int i = 0; i < channelList.Count; i++)
            {
                protocolValidatorList.Add(new ProtocolValidator(channelList[i], absolutePaths[i]));
                protocolValidatorList[i].run();
            }
            CheckAndSample(protocolValidatorList, pc);
            WarnChargerMismatch(protocolValidatorList, pc);
            CheckTwentyAmpForProperChargeDischargeDelay(protocolValidatorList, pc);
            return protocolValidatorList;
        }

        /// <summary>
        /// Compares each validator's charger as read from the file with its channel's configured
        /// charger; NOT_SET readings and null validators are ignored.
        /// </summary>
        private void WarnChargerMismatch(List<ProtocolValidator> protocolValidatorList, ParentCaller pc)
        {
            if (pc == ParentCaller.SNAPSHOT)
            {
                return;
            }

            bool triggerError = false;
            // APP and BATCH get at most one prompt per call, because this flag is cleared after
            // the first mismatch.
            bool triggerWarningBox = pc == ParentCaller.BATCH || pc == ParentCaller.APP;
            string minimumSupportedChargerReading = string.Empty;
            foreach (ProtocolValidator validator in protocolValidatorList)
            {
                if(!triggerError && validator != null && validator.ReadInCharger != Charger.NOT_SET && validator.ReadInCharger != validator.Channel.charger)
                {
                    if (triggerWarningBox)
                    {
                        bool confirmationApproved = DialogUtils.ShowModernDialogWithYesAndNo("Charger Mismatch: For the protocol '" + 
                            Path.GetFileName(validator.ProtocolFileAbsolutePath) + "' the " + 
                            validator.ReadInCharger.ToString() + " charger type doesn't match the hardware configuration (" + 
                            validator.Channel.charger.ToString() + "). Try to load protocol anyway?", this);
                        triggerWarningBox = false;
                        // Declining sets triggerError, so this validator and every later one get a
                        // mismatch error naming this charger. Approving leaves triggerError false,
                        // and with the prompt used up, no later mismatch is flagged for APP or
                        // BATCH.
                        triggerError = !confirmationApproved;
                        minimumSupportedChargerReading = validator.ReadInCharger.ToString();
                    }
                    else if (pc == ParentCaller.API && ConfigurationModel.LoadedConfiguration.APIFailMismatchedChargers)
                    {
                        // For API callers with APIFailMismatchedChargers on, the first mismatch
                        // sets the error for itself and for all later validators.
                        triggerError = true;
                        minimumSupportedChargerReading = validator.ReadInCharger.ToString();
                    }
                }
                    

                // Example: validators A (matching), B (mismatch, declined) and C (matching) leave
                // A clean, while B and C both get an error naming B's charger.
                if(validator != null && triggerError)
                {
                    validator.AddChargerMismatchError(minimumSupportedChargerReading);
                }
            }
        }

        /// <summary>
        /// Returns early for API callers unless APIFailTwentyAmpChargeDischargeMissingRest is on,
        /// for APP and BATCH unless WarnTwentyAmpChargeDischargeMissingRest is on, and for SNAPSHOT
        /// always. API callers have each offending validator marked invalid; APP and BATCH stop at
        /// the first offender and see one warning.
        /// </summary>
        private void CheckTwentyAmpForProperChargeDischargeDelay(List<ProtocolValidator> protocolValidatorList, ParentCaller pc)
        {
            if (pc == ParentCaller.API && !ConfigurationModel.LoadedConfiguration.APIFailTwentyAmpChargeDischargeMissingRest)
            {
                return;
            }
            else if ((pc == ParentCaller.APP || pc == ParentCaller.BATCH) && !ConfigurationModel.LoadedConfiguration.WarnTwentyAmpChargeDischargeMissingRest)
            {
                return;
            }

            if (pc == ParentCaller.SNAPSHOT)
            {
                return;
            }

            bool anyErrorsTriggered = false;
            foreach (ProtocolValidator validator in protocolValidatorList)
            {
                if(validator.CheckTwentyAmpForProperChargeDischargeDelay())
                {
                    if (pc == ParentCaller.API)
                    {
                        validator.MarkInvalid("A rest step between charge and discharge on the 20A system is recommended for hardware longevity and test accuracy. 2 seconds for Charge to Discharge, 10 seconds for Discharge to Charge." +
                            "UHPC Control will automatically add delays without a rest step added, but data will not be recorded during these delays." +
                            "UHPC Control is currently configured to mark this protocol as invalid in this situation for API commands to ensure preferred data collection and test control. This can be changed in Settings -> System Configuration -> Features -> Configure API Communications -> Force 20A rest between Charge/Discharge.");
                    } 
                    else if (pc == ParentCaller.APP || pc == ParentCaller.BATCH)
                    {
                        anyErrorsTriggered = true;
                        break;
                    }
                }
            }

            if (anyErrorsTriggered && (pc == ParentCaller.APP || pc == ParentCaller.BATCH))
            {
                var remindMeAgain = DialogUtils.getModernErrorDialogWithRemindMeAgain("A rest step between charge and discharge on the 20A system is recommended for hardware longevity and test accuracy. "
                    + "Recommended durations are: 2 seconds from Charge to Discharge, and 10 seconds from Discharge to Charge.\r\n"
                    + "UHPC Control will automatically add delays if a rest step is not included, however, data will not be recorded during these automatic delays.\r\n\r\n"
                    + "It is recommended to update your 20A protocols to ensure preferred data collection and test control.", "Do not warn me again");

                // When the dialog returns false, the warning setting is turned off, so later APP
                // and BATCH calls return early above. In this path no validator is marked invalid.
                if (!remindMeAgain)
                {
                    ConfigurationModel.LoadedConfiguration.setWarnTwentyAmpChargeDischargeMissingRest(false);
                }
            }
        }

        /// <summary>
        /// Runs only when SampleUpOrDownStepLimits is on. If any validator reports
        /// IsSamplingRequired, SampleUpOrDownLimits is applied to every validator in the list, not
        /// just to those requiring it.
        /// </summary>
        private void CheckAndSample(List<ProtocolValidator> protocolValidatorList, ParentCaller pc)
        {
            if(!ConfigurationModel.LoadedConfiguration.SampleUpOrDownStepLimits || protocolValidatorList == null || protocolValidatorList.Count == 0)
            {
                return;
            }

            HashSet<Charger> affectedChargerSet = new HashSet<Charger>();
            StringBuilder changesRequiredBuilder = new StringBuilder();
            foreach (ProtocolValidator protocolValidator in protocolValidatorList)
            {
                // HashSet.Add returns false for a charger already seen, so each charger type's
                // description is appended at most once.
                if(protocolValidator.IsSamplingRequired() && affectedChargerSet.Add(protocolValidator.Channel.charger))
                {
                    changesRequiredBuilder.Append(GetChangeDescription(protocolValidator.Channel.charger));
                }
            }

            if(affectedChargerSet.Count == 0)
            {
                return;
            }
            protocolValidatorList.ForEach((pv) => pv.SampleUpOrDownLimits());
        }

        /// <summary>
        /// Builds text of the form "&lt;legacy upper&gt;A upper limit to X" per charger type;
        /// TwentyAmp also names its legacy lower limit. Any other value, including NOT_SET, gives
        /// an empty string.
        /// </summary>
        private string GetChangeDescription(Charger selectedCharger)
        {
            switch (selectedCharger)
            {
                case Charger.OneAmp:
                    return ProtocolValidator.GetLegacyCurrentUpperValue(selectedCharger) + "A upper limit to 1.05A";
                case Charger.TwoAmp:
                    return ProtocolValidator.GetLegacyCurrentUpperValue(selectedCharger) +"A upper limit to 2.05A";
                case Charger.TenAmp:
                    return ProtocolValidator.GetLegacyCurrentUpperValue(selectedCharger) + "A upper limit to 10.05A";
                case Charger.TwentyAmp:
                    return ProtocolValidator.GetLegacyCurrentUpperValue(selectedCharger) + "A upper limit to 20.05A and " + 
                        ProtocolValidator.GetLegacyCurrentLowerValue(selectedCharger) + "A lower limit to 0.00A";
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Checks presence only: any non-null, non-empty text passes, even whitespace.
        /// </summary>
        public string ValidateMass(string mass)
        {
            if (!string.IsNullOrEmpty(mass))
            {
                return string.Empty;
            }
            return "Mass cannot be empty.";
        }

        public string ValidateCapacity(string cap)
        {
            if (!string.IsNullOrEmpty(cap))
            {
                return string.Empty;
            }
            return "Capacity cannot be empty.";
        }

        public bool ValidateChannel(Channel channel)
        {
            return false;
        }

        /// <summary>
        /// Dispatches to the per-action check. An action not listed in the switch returns an empty
        /// string, meaning allowed, and exceptions are logged and turned into a message.
        /// </summary>
        internal string CheckChannelToAction(Channel channel, ChannelActions action, ParentCaller parentCaller)
        {
            try
            {
                switch (action)
                {
                    case ChannelActions.START:
                        return CheckChannelForStart(channel);
                    case ChannelActions.STOP:
                        return CheckChannelForStop(channel);
                    case ChannelActions.SUSPEND:
                        return CheckChannelForSuspend(channel);
                    case ChannelActions.RESUME:
                        return CheckChannelForResume(channel);
                    case ChannelActions.END_STEP:
                        return CheckChannelForEndStep(channel);
                }
            }
            catch (Exception e)
            {
                LogService.WriteToErrorLog(this.GetType().ToString(), "CheckChannelToAction", e.Message, e.StackTrace);
                return "Exception occurred while trying to perform action on channel. Check logs or contact VALTELIN for further assistance.";
            }
            return string.Empty;
        }

        /// <summary>
        /// Checks run in order and the first failure is returned: a null channel, a START already
        /// queued for this UUID, a running or suspended state, a missing data or protocol file
        /// name, then an unparsed protocol (Protocol or ProtocolNoLoops null).
        /// </summary>
        private string CheckChannelForStart(Channel channel)
        {
            if (channel == null)
            {
                return "Channel cannot be null.";
            }

            if (ChannelControlService.INSTANCE.ContainsChannelActionInQueue(channel.UUID, ChannelActions.START))
            {
                return "Channel is already in queue to start.";
            }

            if (channel.IsRunning)
            {
                return "Cannot start a running channel.";
            }

            if (channel.IsSuspended)
            {
                return "Cannot start a suspended channel.";
            }

            if (string.IsNullOrEmpty(channel.DataFileName))
            {
                return "Data file not found. Please select a data file";
            }

            if (string.IsNullOrEmpty(channel.ProtocolFileName))
            {
                return "Protocol file not found. Please select a protocol file";
            }

            if (channel.Protocol == null || channel.ProtocolNoLoops == null)
            {
                return "Please reload protocol file.";
            }

            return string.Empty;
        }

        /// <summary>
        /// Stop is refused only for a null channel, a STOP already queued, or an idle channel;
        /// running and suspended channels both pass.
        /// </summary>
        private string CheckChannelForStop(Channel channel)
        {
            if (channel == null)
            {
                return "Channel cannot be null.";
            }

            if (ChannelControlService.INSTANCE.ContainsChannelActionInQueue(channel.UUID, ChannelActions.STOP))
            {
                return "Channel is already in queue to stop.";
            }

            if (channel.IsIdle)
            {
                return "Cannot stop an idle channel.";
            }

            return string.Empty;
        }

        /// <summary>
        /// Suspend needs a non-null channel with no SUSPEND queued that is neither already
        /// suspended nor idle.
        /// </summary>
        private string CheckChannelForSuspend(Channel channel)
        {
            if (channel == null)
            {
                return "Channel cannot be null.";
            }

            if (ChannelControlService.INSTANCE.ContainsChannelActionInQueue(channel.UUID, ChannelActions.SUSPEND))
            {
                return "Channel is already in queue to suspend.";
            }

            if (channel.IsSuspended)
            {
                return "Channel is already suspended.";
            }

            if (channel.IsIdle)
            {
                return "Cannot suspend an idle channel.";
            }

            return string.Empty;
        }

        /// <summary>
        /// Resume passes only for a channel that is neither running nor idle and has no RESUME
        /// already queued.
        /// </summary>
        private string CheckChannelForResume(Channel channel)
        {
            if (channel == null)
            {
                return "Channel cannot be null.";
            }

            if (ChannelControlService.INSTANCE.ContainsChannelActionInQueue(channel.UUID, ChannelActions.RESUME))
            {
                return "Channel is already in queue to resume.";
            }

            if (channel.IsRunning)
            {
                return "Cannot resume a running channel.";
            }

            if (channel.IsIdle)
            {
                return "Cannot resume a idle channel.";
            }

            return string.Empty;
        }

        /// <summary>
        /// Needs a current step, and the step null check comes before the queue lookup. Suspended
        /// and idle channels are refused.
        /// </summary>
        private string CheckChannelForEndStep(Channel channel)
        {
            if (channel == null)
            {
                return "Channel cannot be null.";
            }

            if(channel.step == null)
            {
                return "Channel step cannot be null.";
            }

            if (ChannelControlService.INSTANCE.ContainsChannelActionInQueue(channel.UUID, ChannelActions.END_STEP))
            {
                return "Channel is already in queue to end step.";
            }

            if (channel.IsSuspended)
            {
                return "Cannot end step a running channel.";
            }

            if (channel.IsIdle)
            {
                return "Cannot end step a idle channel.";
            }

            return string.Empty;
        }

        /// <summary>
        /// Runs the data-file check before the mass/capacity check. Both take the list by reference
        /// and remove blocked channels, so channels dropped by the first are not examined by the
        /// second. Returns the messages joined by line breaks, or an empty string when nothing was
        /// blocked.
        /// </summary>
        public string ChannelStartWarningsPassed(ref List<Channel> channelsList, ParentCaller pc)
        {
            try
            {
                StringBuilder stringBuilder = new StringBuilder();

                string message = WarnDataFileOverrides(ref channelsList, pc);
                if (!string.IsNullOrEmpty(message))
                {
                    stringBuilder.AppendLine(message);
                }

                message = WarnMassCapDefaults(ref channelsList, pc);
                if (!string.IsNullOrEmpty(message))
                {
                    stringBuilder.AppendLine(message);
                }
                return stringBuilder.ToString();
            }
            catch (Exception e)
            {
                LogService.WriteToErrorLog(GetType().ToString(), "confirmWithUser", e.Message, e.StackTrace);
                return "Unknown exception occurred. Please chack logs for more details.";
            }
        }

        /// <summary>
        /// Flags enabled, idle channels whose Cap or Mass text equals "1.000", which the messages
        /// treat as not updated. APP and BATCH see an OK/Snooze/Cancel dialog where OK or Snooze
        /// returns empty. Any other outcome, and every API caller, falls through to removing the
        /// flagged channels from channelsList.
        /// </summary>
        private string WarnMassCapDefaults(ref List<Channel> channelsList, ParentCaller pc)
        {
            if (pc == ParentCaller.SNAPSHOT || channelsList == null || channelsList.Count == 0)
            {
                return string.Empty;
            }

            // API callers return early when both API fail flags are off, and APP and BATCH when
            // both show flags are off. With one flag on, scanning proceeds and the other kind is
            // masked below.
            if (pc == ParentCaller.API && !ConfigurationModel.LoadedConfiguration.APIFailChannelStartMassWarn && !ConfigurationModel.LoadedConfiguration.APIFailChannelStartCapacityWarn)
            {
                return string.Empty;
            }

            if ((pc == ParentCaller.APP || pc == ParentCaller.BATCH) && !ConfigurationModel.LoadedConfiguration.ShowMassWarning && !ConfigurationModel.LoadedConfiguration.ShowCapacityWarning)
            {
                return string.Empty;
            }

            bool massWarningTriggered = false;
            bool capacityWarningTriggered = false;

            HashSet<Channel> channelsToBlock = new HashSet<Channel>();
            foreach(Channel visibleChannel in channelsList)
            {
                if (visibleChannel.IsEnabled && !visibleChannel.IsRunningOrSuspended)
                {
                    // This is an exact string comparison, so "1.0" or "1" does not match.
                    if ("1.000".Equals(visibleChannel.Cap))
                    {
                        capacityWarningTriggered = true;
                        channelsToBlock.Add(visibleChannel);
                    }

                    if ("1.000".Equals(visibleChannel.Mass))
                    {
                        massWarningTriggered = true;
                        channelsToBlock.Add(visibleChannel);
                    }
                }
            }

            // pc = Parent Caller
            if (pc == ParentCaller.APP || pc == ParentCaller.BATCH)
            {
                // A snoozed or disabled warning is cleared here even though its channels stay in
                // channelsToBlock; the removal loop rechecks each channel against the warnings
                // still active.
                if (GlobalData.SnoozeUserCapacityWarning || !ConfigurationModel.LoadedConfiguration.ShowCapacityWarning)
                {
                    capacityWarningTriggered = false;
                }

                if (GlobalData.SnoozeUserMassWarning || !ConfigurationModel.LoadedConfiguration.ShowMassWarning)
                {
                    massWarningTriggered = false;
                }
            }
            else if (pc == ParentCaller.API)
            {
                if (!ConfigurationModel.LoadedConfiguration.APIFailChannelStartCapacityWarn)
                {
                    capacityWarningTriggered = false;
                }

                if (!ConfigurationModel.LoadedConfiguration.APIFailChannelStartMassWarn)
                {
                    massWarningTriggered = false;
                }
            }

            if (!(capacityWarningTriggered || massWarningTriggered))
            {
                return string.Empty;
            }


            string messageToDisplay;
            if (massWarningTriggered && capacityWarningTriggered)
            {
                messageToDisplay = "Warning: The mass and capacity of the channel are not updated. If the capacity and mass are set correctly click Ok. Select Cancel to change the capacity and mass before starting the channel.";
            }
            else if (massWarningTriggered)
            {
                messageToDisplay = "Warning: The mass of the channel is not updated. If the mass is set correctly click Ok. " +
                "Select Cancel to change the mass before starting the channel.";
            }
            else
            {
                messageToDisplay = "Warning: The capacity of the channel is not updated. If the capacity is set correctly click Ok. " +
                "Select Cancel to change the capacity before starting the channel.";

            }

            if (pc == ParentCaller.APP || pc == ParentCaller.BATCH)
            {
                bool isSnoozed = false;

                DontShowAgainDialog dontShowAgainDialog = new DontShowAgainDialog(messageToDisplay, DontShowAgainDialog.ButtonType.OkayOrCancel);
                dontShowAgainDialog.Owner = this;
                System.Windows.Controls.Button snoozeButton = DialogUtils.CreateDialogButton(dontShowAgainDialog.dialog, "snooze (1 hr)", true);
                snoozeButton.Click += delegate (object ss, RoutedEventArgs e)
                {
                    isSnoozed = true;
                };

                dontShowAgainDialog.Buttons = new System.Windows.Controls.Button[] { dontShowAgainDialog.dialog.OkButton, snoozeButton, dontShowAgainDialog.dialog.CancelButton };
                dontShowAgainDialog.ShowDialog();

                // Snooze suppresses only the warnings shown now. A one-shot timer of 3,600,000 ms
                // (one hour) clears each set flag through OnSnoozeCapEvent or OnSnoozeMassEvent,
                // then disposes itself; Elapsed runs on a thread-pool thread.
                if (isSnoozed)
                {
                    System.Timers.Timer timer = new System.Timers.Timer(3600000);
                    timer.AutoReset = false;
                    if (capacityWarningTriggered)
                    {
                        GlobalData.SnoozeUserCapacityWarning = true;
                        timer.Elapsed += OnSnoozeCapEvent;
                    }
                    if (massWarningTriggered)
                    {
                        GlobalData.SnoozeUserMassWarning = true;
                        timer.Elapsed += OnSnoozeMassEvent;
                    }
                    timer.Elapsed += (s, args) => timer.Dispose();
                    timer.Start();
                    return string.Empty;
                }
                else if(dontShowAgainDialog.isOkay())
                {

                    // With the checkbox ticked, a copy of the configuration has the shown warnings
                    // turned off and is applied through UpdateConfiguration, so future calls skip
                    // them.
                    if (dontShowAgainDialog.IsCheckBoxSelected)
                    {
                        ConfigurationModel editModel = ConfigurationModel.LoadedConfiguration.Copy();
                        if (capacityWarningTriggered)
                            editModel.ShowCapacityWarning = false;
                        if (massWarningTriggered)
                            editModel.ShowMassWarning = false;

                        ConfigurationModel.LoadedConfiguration.UpdateConfiguration(editModel);
                    }
                    return string.Empty;
                }
            }
         
            // Cancel Was Selected
            StringBuilder channelNumBuilder = new StringBuilder();
            foreach (Channel cToRemove in channelsToBlock)
            {
                // Example: channel 3 has Cap "1.000" and Mass "2.500", but the capacity warning
                // was snoozed, leaving only the mass warning. Channel 3 then fails both tests and
                // stays in the list.
                if (!((capacityWarningTriggered && "1.000".Equals(cToRemove.Cap)) || (massWarningTriggered && "1.000".Equals(cToRemove.Mass))))
                {
                    continue;
                }
                cToRemove.ActiveStep = 1;//Every query to mass and cap should start at step 1
                channelNumBuilder.Append(cToRemove.MyChannelNumber).Append(", ");
                // Removing from the caller's list is the block: the channel is not started and its
                // number goes into the message. Removing while looping works because the loop
                // walks channelsToBlock, not channelsList.
                channelsList.Remove(cToRemove);
            }

            if (capacityWarningTriggered && massWarningTriggered)
            {
                // Substring drops the trailing ", ", so channels 2 and 5 give "2, 5". The builder
                // is never empty here, since an active warning implies at least one matching
                // channel was collected.
                messageToDisplay = "Mass and capacity are not set for following channels: " + channelNumBuilder.ToString().Substring(0, channelNumBuilder.Length - 2);
            }
            else if (capacityWarningTriggered)
            {
                messageToDisplay = "Capacity is not set for following channels: " + channelNumBuilder.ToString().Substring(0, channelNumBuilder.Length - 2);
            }
            else
            {
                messageToDisplay = "Mass is not set for following channels: " + channelNumBuilder.ToString().Substring(0, channelNumBuilder.Length - 2);
            }

            return messageToDisplay;
        }

        /// <summary>
        /// Flags enabled, idle channels whose data file exists, is non-empty and is not set to
        /// append, since starting them would overwrite data. API callers are checked only when
        /// APIFailExistingDataFiles is on, and SNAPSHOT never. APP and BATCH may confirm once for
        /// all flagged channels; otherwise every flagged channel is removed from channelsList and
        /// named in the message.
        /// </summary>
        private string WarnDataFileOverrides(ref List<Channel> channelsList, ParentCaller pc)
        {
            if (pc == ParentCaller.SNAPSHOT || channelsList == null || channelsList.Count == 0 || (pc == ParentCaller.API && !ConfigurationModel.LoadedConfiguration.APIFailExistingDataFiles))
            {
                return string.Empty;
            }

            bool warningTriggered = false;

            List<Channel> channelsAffected = new List<Channel>();
            foreach (Channel enabledChannel in channelsList)
            {
                // The conditions short-circuit in order, so FileInfo is only created after
                // FileUtils.Exists reports the file present.
                if (enabledChannel.IsEnabled && !enabledChannel.IsRunningOrSuspended && FileUtils.Exists(enabledChannel.DataFileName).Item1 && new FileInfo(enabledChannel.DataFileName).Length != 0 && !enabledChannel.AppendDataFile)
                {
                    warningTriggered = true;
                    channelsAffected.Add(enabledChannel);
                }
            }

            if (!warningTriggered)
            {
                return string.Empty;
            }

            if (pc == ParentCaller.APP || pc == ParentCaller.BATCH)
            {
                if (warningTriggered && didUserConfirm("Warning: Files containing data will be overwriten.  Would you like to continue?"))
                {
                    return string.Empty;
                }

            }

            // Break out of loop and show all warnings
            StringBuilder builder = new StringBuilder();
            foreach (Channel toRemove in channelsAffected)
            {
                builder.Append(toRemove.MyChannelNumber).Append(", ");
                channelsList.Remove(toRemove);
            }

            // Substring drops the trailing ", ", so channels 1 and 4 give "...channels: 1, 4".
            return "Cannot override existing data file. Please select a different data file for channels: " + builder.ToString().Substring(0, builder.Length - 2);
        }

        /// <summary>
        /// True only when the dialog closes with DialogResult true; false or no result (null)
        /// counts as declined.
        /// </summary>
        private bool didUserConfirm(string text)
        {
            ModernDialog mdialog = DialogUtils.getModernDialogWithCancel(text);
            mdialog.ShowDialog();
            if (mdialog.DialogResult.HasValue)
            {
                if (mdialog.DialogResult.Value)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Timer callback that lifts the mass snooze; it fires once because the timer does not
        /// auto-reset.
        /// </summary>
        private void OnSnoozeMassEvent(object sender, System.Timers.ElapsedEventArgs e)
        {
            try
            {
                GlobalData.SnoozeUserMassWarning = false;
            }
            catch (Exception ex)
            {
                LogService.WriteToErrorLog(GetType().ToString(), "OnSnoozeMassCapEvent", "Exception occurred snoozing Mass / Capacity warning event, Exception message: " + ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// Same as above for the capacity snooze.
        /// </summary>
        private void OnSnoozeCapEvent(object sender, System.Timers.ElapsedEventArgs e)
        {
            try
            {
                GlobalData.SnoozeUserCapacityWarning = false;
            }
            catch (Exception ex)
            {
                LogService.WriteToErrorLog(GetType().ToString(), "OnSnoozeMassCapEvent", "Exception occurred snoozing Mass / Capacity warning event, Exception message: " + ex.Message, ex.StackTrace);
            }
        }

    }
}
