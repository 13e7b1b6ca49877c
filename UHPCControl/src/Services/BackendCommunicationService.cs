/*
 * Validates and applies per-channel settings (protocol file, data file, mass, capacity,
 * description, cell ID) and turns start, stop, suspend, resume and end-step requests into queued
 * channel actions, all through one shared instance. Each public method takes a channel or a list
 * of channels plus a ParentCaller. It runs checks in ValidationService, hands accepted values to
 * ChannelControlService, and collects every rejection into one text block with a channel prefix
 * per line. An empty return string means success; otherwise the text is returned and, for some
 * callers, also shown in an error dialog. Any exception is logged and replaced by one fixed
 * generic message.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UHPC_Control.DataSnapShot;

namespace UHPC_Control.Services
{
    public class BackendCommunicationService
    {
        /// <summary>
        /// Guards the singleton getter. The instance itself is built once by the static field
        /// initializer, so the lock only serializes reads of a reference that is already set.
        /// </summary>
        private static readonly object instanceLock = new object();
        /// <summary>
        /// Created eagerly when the class is first used; the private constructor keeps any other
        /// instance from being made.
        /// </summary>
        private static readonly BackendCommunicationService instance = new BackendCommunicationService();
        public static BackendCommunicationService INSTANCE
        {
            get
            {
                lock (instanceLock)
                {
                    return instance;
                }
            }
        }

        /// <summary>
        /// Returned by every catch block in this class, so callers get this same text for any
        /// exception and must read the error log to find the cause.
        /// </summary>
        private static readonly string Exception_Return_MSG = "Unknown exception occurred. Please check logs for more details.";

        private BackendCommunicationService() { }

        #region Set Channel Input Files

        /// <summary>
        /// Single-channel convenience overload: wraps both arguments in one-item lists so the list
        /// overload does the validation, assignment and reporting.
        /// </summary>
        public string SetProtocolFile(Channel channel, String absolutePath, ParentCaller parentCaller)
        {
            return SetProtocolFile(new List<Channel>() { channel }, new List<string>() { absolutePath }, parentCaller);
        }

        /// <summary>
        /// Applies one protocol path to every channel in the list. With more than one channel, the
        /// one-item path list takes the shared-file branch of the list overload.
        /// </summary>
        public string SetProtocolFile(List<Channel> channels, String absolutePath, ParentCaller parentCaller)
        {
            return SetProtocolFile(channels, new List<string>() { absolutePath }, parentCaller);
        }

        /// <summary>
        /// Sets protocol to one or more channels
        /// List<string> absolutePaths must be the same size as List<Channel>channelList or have only one file item.
        /// - if size 1, then the same protocol file will be used for every item in list
        /// - Else, all protocols must be valid to set to any channels
        /// </summary>
        /// <param name="channelList"></param>
        /// <param name="absolutePaths"></param>
        /// <returns>string indicating error if invalid. Empty if valid</returns>
        public string SetProtocolFile(List<Channel> channelList, List<string> absolutePaths, ParentCaller parentCaller)
        {
            try
            {
                StringBuilder errors = new StringBuilder();
                List<ProtocolValidator> protocolValidators = new List<ProtocolValidator>();

                // Three cases: equal counts validate each path against its own channel; a single
                // path with several channels is validated once against all of them; any other
                // mismatch records one error against the first channel and leaves the validator
                // list empty, so nothing is assigned. In that last case an empty channel list
                // makes First() throw, and the catch returns the generic message.
                if (channelList.Count != absolutePaths.Count)
                {
                    if (absolutePaths.Count == 1)
                    {
                        protocolValidators = ValidationService.INSTANCE.ValidateProtocolFile(absolutePaths[0], channelList, parentCaller);
                    }
                    else
                    {
                        AppendInfo(ref errors, channelList.First(), "Unknown exception on channel. Please contact VALTELIN");
                    }
                }
                else
                {
                    protocolValidators = ValidationService.INSTANCE.ValidateProtocolFiles(absolutePaths, channelList, parentCaller);
                }

                // Validator i is paired with channelList[i], so validators are expected in channel
                // order. Invalid protocols are both recorded and sent to the log service. Valid
                // ones are assigned, and AssignProtocol returns false for a running, suspended or
                // disabled channel.
                for (int i = 0; i < protocolValidators.Count; i++)
                {
                    if (!protocolValidators[i].IsValidProtocol)
                    {
                        AppendInfo(ref errors, channelList[i], protocolValidators[i].Errors);
                        Services.LogService.SendErrorMessage(channelList[i].masterController.GetSystemName(), "Channel " + channelList[i]?.ChannelNumber + ", Error: " + protocolValidators[i].Errors); 
                    }
                    else
                    {
                        if (!ChannelControlService.INSTANCE.AssignProtocol(channelList[i], protocolValidators[i]))
                        {
                            AppendInfo(ref errors, channelList[i], "Failed to assign Protocol File");
                        }
                    }
                }

                if(errors.Length == 0)
                {
                    return string.Empty;
                }

                // Unlike the other setters, which show a dialog for APP, SNAPSHOT and BATCH, this
                // one shows a dialog only when parentCaller is the enum's default (zero) value.
                // That dialog gives a generic pointer rather than the full error text.
                if (parentCaller == default(ParentCaller))
                {
                    DisplayErrorPopUp("Protocol validation errors occurred. Please check error log on screen for more details.");
                }
                
                // The full text is returned whether or not a dialog was shown, with one line per
                // failing channel.
                return errors.ToString();
            }
            catch (Exception ex)
            {
                LogService.WriteToErrorLog(GetType().ToString(), "SetProtocolFile", ex.Message, ex.StackTrace);
                return Exception_Return_MSG;
            }
        }

        /// <summary>
        /// Single-channel overload; data files have no shared-path list overload, so this is the
        /// only shortcut.
        /// </summary>
        public string SetDataFile(Channel channel, String absolutePath, ParentCaller parentCaller)
        {
            return SetDataFile(new List<Channel>() { channel }, new List<string>() { absolutePath }, parentCaller);
        }

        /// <summary>
        /// Sets Data file to one or more channels
        /// </summary>
        /// <param name="channelList"></param>
        /// <param name="absolutePaths"></param>
        /// <returns>string indicating error if invalid. Empty if valid</returns>
        public string SetDataFile(List<Channel> channelList, List<string> absolutePaths, ParentCaller parentCaller)
        {
            try
            {
                StringBuilder errors = new StringBuilder();

                // Data paths must pair one-to-one with channels; there is no shared-file case as
                // there is for mass or capacity. A mismatch skips the loop entirely, so no channel
                // is changed.
                if (absolutePaths.Count != channelList.Count)
                {
                    errors.AppendLine("Channels and datafiles out of sync. Please contact VALTELIN.");
                }

                if (errors.Length == 0)
                {
                    for (int i = 0; i < absolutePaths.Count; i++)
                    {
                        // For every caller except BATCH, the path is resolved through
                        // HelperMethods.GetDataFilePath and written back into the caller's list,
                        // so absolutePaths holds the resolved paths afterwards. BATCH paths are
                        // used exactly as given.
                        if (parentCaller != ParentCaller.BATCH)
                        {
                            absolutePaths[i] = HelperMethods.GetDataFilePath(channelList[i], absolutePaths[i]);
                        }

                            // Validation runs before assignment, so a rejected file is never
                            // assigned. A message from either stage is recorded under that
                            // channel, and the loop continues with the next channel.
                            string filesErrors = ValidationService.INSTANCE.ValidateDataFile(absolutePaths[i], channelList[i], parentCaller);
                        if (!string.IsNullOrEmpty(filesErrors))
                        {
                            AppendInfo(ref errors, channelList[i], filesErrors);
                        }
                        else
                        {
                            filesErrors = ChannelControlService.INSTANCE.AssignDataFile(channelList[i], absolutePaths[i]);
                            if (!string.IsNullOrEmpty(filesErrors))
                            {
                                AppendInfo(ref errors, channelList[i], filesErrors);
                            }
                        }
                    }
                }
                if (errors.Length == 0)
                {
                    return string.Empty;
                }
                
                // A dialog appears only for APP, SNAPSHOT and BATCH; any other caller just
                // receives the text.
                switch (parentCaller)
                {
                    case ParentCaller.APP:
                    case ParentCaller.SNAPSHOT:
                    case ParentCaller.BATCH:
                        DisplayErrorPopUp(errors.ToString());
                        break;
                }
                
                return errors.ToString();

            }
            catch (Exception ex)
            {
                LogService.WriteToErrorLog(GetType().ToString(), "SetDataFile", ex.Message, ex.StackTrace);
                return Exception_Return_MSG;
            }
        }

        public string SetMass(Channel channel, String mass, ParentCaller parentCaller)
        {
            return SetMass(new List<Channel>() { channel }, new List<string>() { mass }, parentCaller);
        }

        /// <summary>
        /// Sets mass to one or more channels
        /// The massList should be one item or the same size as the channelList. 
        /// If size is 1, the same value will be used for all channels
        /// </summary>
        /// <param name="channelList"></param>
        /// <param name="massList"></param>
        /// <returns>string indicating error if invalid. Empty if valid</returns>
        public string SetMass(List<Channel> channelList, List<string> massList, ParentCaller parentCaller)
        {
            try
            {
                StringBuilder errors = new StringBuilder();

                // Allowed shapes are one mass for all channels or exactly one per channel.
                // Example: 3 channels with ["2.5"] passes; 3 channels with ["2.5","3"] is out of
                // sync, and nothing is assigned.
                if (massList.Count != channelList.Count && massList.Count != 1)
                {
                    errors.AppendLine("Channels and mass out of sync. Please contact VALTELIN.");
                }

                if (errors.Length == 0)
                {
                    string massError = string.Empty;
                    // A shared value is validated once here and the same result is reused in the
                    // loop, so one bad shared value produces one error line per channel.
                    if(massList.Count == 1)
                    {
                        massError = ValidationService.INSTANCE.ValidateMass(massList[0]);
                    }

                    for (int i = 0; i < channelList.Count; i++)
                    {
                        // Picks the shared or the per-index value. In the per-index case,
                        // massError is overwritten each iteration, so one channel's result never
                        // carries over to the next.
                        string mass = massList.Count == 1 ? massList[0] : massList[i];
                        if(massList.Count != 1)
                        {
                            massError = ValidationService.INSTANCE.ValidateMass(massList[i]);
                        }

                        if (!string.IsNullOrEmpty(massError))
                        {
                            AppendInfo(ref errors, channelList[i], massError);
                        }
                        else
                        {
                            // AssignMass repeats the state and number checks, so a value that
                            // passed validation can still be refused, for example for a running or
                            // disabled channel.
                            string assignError = ChannelControlService.INSTANCE.AssignMass(channelList[i], mass);
                            if(!string.IsNullOrEmpty(assignError))
                            {
                                AppendInfo(ref errors, channelList[i], assignError);
                            }
                        }
                    }
                }
                if (errors.Length == 0)
                {
                    return string.Empty;
                }

               
                switch (parentCaller)
                {
                    case ParentCaller.APP:
                    case ParentCaller.SNAPSHOT:
                    case ParentCaller.BATCH:
                        DisplayErrorPopUp(errors.ToString());
                        break;
                }
                
                return errors.ToString();

            }
            catch (Exception ex)
            {
                LogService.WriteToErrorLog(GetType().ToString(), "SetMass", ex.Message, ex.StackTrace);
                return Exception_Return_MSG;
            }
        }

        public string SetCapacity(Channel channel, String capacity, ParentCaller parentCaller)
        {
            return SetCapacity(new List<Channel>() { channel }, new List<string>() { capacity }, parentCaller);
        }

        /// <summary>
        /// Sets capacity to one or more channels
        /// The capList should be one item or the same size as the channelList. 
        /// If size is 1, the same value will be used for all channels
        /// </summary>
        /// <param name="channelList"></param>
        /// <param name="capList"></param>
        /// <returns>string indicating error if invalid. Empty if valid</returns>
        public string SetCapacity(List<Channel> channelList, List<string> capList, ParentCaller parentCaller)
        {
            try
            {
                StringBuilder errors = new StringBuilder();

                // Same shape rule as SetMass: one shared capacity, or exactly one per channel.
                if (capList.Count != channelList.Count && capList.Count != 1)
                {
                    errors.AppendLine("Channels and capacity out of sync. Please contact VALTELIN.");
                }

                if (errors.Length == 0)
                {
                    string capError = string.Empty;
                    // A shared capacity is validated once and its result reused for every channel
                    // in the loop.
                    if (capList.Count == 1)
                    {
                        capError = ValidationService.INSTANCE.ValidateCapacity(capList[0]);
                    }

                    for (int i = 0; i < channelList.Count; i++)
                    {
                        string capacity = capList.Count == 1 ? capList[0] : capList[i];
                        if (capList.Count != 1)
                        {
                            capError = ValidationService.INSTANCE.ValidateCapacity(capList[i]);
                        }

                        if (!string.IsNullOrEmpty(capError))
                        {
                            AppendInfo(ref errors, channelList[i], capError);
                        }
                        else
                        {
                            // AssignCapacity still refuses running, suspended or disabled channels
                            // and non-positive numbers after validation has passed.
                            string assignError = ChannelControlService.INSTANCE.AssignCapacity(channelList[i], capacity);
                            if (!string.IsNullOrEmpty(assignError))
                            {
                                AppendInfo(ref errors, channelList[i], assignError);
                            }
                        }
                    }
                }
                if (errors.Length == 0)
                {
                    return string.Empty;
                }

                switch (parentCaller)
                {
                    case ParentCaller.APP:
                    case ParentCaller.SNAPSHOT:
                    case ParentCaller.BATCH:
                        DisplayErrorPopUp(errors.ToString());
                        break;
                }
                
                return errors.ToString();

            }
            catch (Exception ex)
            {
                LogService.WriteToErrorLog(GetType().ToString(), "SetCapacity", ex.Message, ex.StackTrace);
                return Exception_Return_MSG;
            }
        }

        /// <summary>
        /// Sets description to a channel
        /// </summary>
        /// <param name="channel"></param>
        /// <param name="description"></param>
        /// <returns>string indicating error if invalid. Empty if valid</returns>
        public string SetDescription(Channel channel, String description, ParentCaller parentCaller)
        {
            try
            {
                string errors = string.Empty;
                // There is no separate validation step. AssignDescription alone decides, refusing
                // only running or suspended channels and storing null as an empty description.
                errors = ChannelControlService.INSTANCE.AssignDescription(channel, description);
                
                // A non-empty result is an error message; an empty one means the description was
                // stored.
                if (errors.Length == 0)
                {
                    return string.Empty;
                }

                switch (parentCaller)
                {
                    case ParentCaller.APP:
                    case ParentCaller.SNAPSHOT:
                    case ParentCaller.BATCH:
                        DisplayErrorPopUp(errors.ToString());
                        break;
                }
                
                return errors.ToString();

            }
            catch (Exception ex)
            {
                LogService.WriteToErrorLog(GetType().ToString(), "SetDescription", ex.Message, ex.StackTrace);
                return Exception_Return_MSG;
            }
        }

        /// <summary>
        /// Sets cell ID to a channel
        /// </summary>
        /// <param name="channel"></param>
        /// <param name="cellID"></param>
        /// <returns>string indicating error if invalid. Empty if valid</returns>
        public string SetCellID(Channel channel, String cellID, ParentCaller parentCaller)
        {
            try
            {
                string errors = string.Empty;
                // Same pattern as SetDescription; AssignCellID refuses running or suspended
                // channels and stores null as an empty ID.
                errors = ChannelControlService.INSTANCE.AssignCellID(channel, cellID);

                if (errors.Length == 0)
                {
                    return string.Empty;
                }

                switch (parentCaller)
                {
                    case ParentCaller.APP:
                    case ParentCaller.SNAPSHOT:
                    case ParentCaller.BATCH:
                        DisplayErrorPopUp(errors.ToString());
                        break;
                }

                return errors.ToString();

            }
            catch (Exception ex)
            {
                LogService.WriteToErrorLog(GetType().ToString(), "SetCellID", ex.Message, ex.StackTrace);
                return Exception_Return_MSG;
            }
        }

        #endregion

        /// <summary>
        /// Formats one error line per channel. The system-name prefix is added only in multi-system
        /// mode. Example: channel 3 with multi-system off gives "Channel: 3, Error: msg".
        /// </summary>
        private void AppendInfo(ref StringBuilder sb, Channel ch, string msg)
        {
            string sys = ConfigurationModel.LoadedConfiguration.EnableMultiSystem ? "System: " + ch.masterController.GetSystemName() + ", " : string.Empty;
            sb.AppendLine(sys + "Channel: " + ch.MyChannelNumber.ToString() + ", Error: " + msg);
        }

        #region Masterboard Commands

        /// <summary>
        /// Applies several properties to one channel by routing each through its single-channel
        /// setter. It stops at the first property that returns an error, so properties later in the
        /// dictionary's enumeration order are left unapplied. Each setter may already have shown
        /// its own dialog; the result is that first error, or empty.
        /// </summary>
        public string SetChannelData(Channel ch, Dictionary<ChannelProperty, string> channelDataMap, ParentCaller parentCaller)
        {
            try
            {
                string result = string.Empty;
                foreach (ChannelProperty prop in channelDataMap.Keys)
                {
                    result = SetProperty(ch, prop, channelDataMap[prop], parentCaller);

                    if (!string.IsNullOrEmpty(result))
                    {
                        break;
                    }
                }

                return result;
            }
            catch (Exception ex)
            {
                LogService.WriteToErrorLog(GetType().ToString(), "SetChannelData", ex.Message, ex.StackTrace);
                return Exception_Return_MSG;
            }
        }

        /// <summary>
        /// Maps a property to its setter. Each setter handles its own dialog, so only the
        /// unknown-property branch shows one here.
        /// </summary>
        private string SetProperty(Channel ch, ChannelProperty prop, string value, ParentCaller parentCaller)
        {
            switch (prop)
            {
                case ChannelProperty.MASS:
                    return SetMass(ch, value, parentCaller);
                case ChannelProperty.CAPACITY:
                    return SetCapacity(ch, value, parentCaller);
                case ChannelProperty.DESCRIPTION:
                    return SetDescription(ch, value, parentCaller);

                case ChannelProperty.PROTOCOL_FILE:
                    return SetProtocolFile(ch, value, parentCaller);

                case ChannelProperty.DATA_FILE:
                    return SetDataFile(ch, value, parentCaller);
                case ChannelProperty.CELL_ID:
                    return SetCellID(ch, value, parentCaller);
                default:
                    // An unknown property is logged, shown to APP, SNAPSHOT and BATCH callers, and
                    // returned as an error, which also ends the SetChannelData loop.
                    LogService.WriteToErrorLog(GetType().ToString(), "SetProperty", "Unknown property detected: " + prop, string.Empty);
                    switch (parentCaller)
                    {
                        case ParentCaller.APP:
                        case ParentCaller.SNAPSHOT:
                        case ParentCaller.BATCH:
                            DisplayErrorPopUp("Unknown property detected. Please contact VALTELIN");
                            break;
                    }
                    
                    return "Unknown property detected. Please contact VALTELIN";
            }
        }

        #region SingleChannelCMD

        /// <summary>
        /// Single-channel commands wrap the channel in a one-item list and share the list path.
        /// </summary>
        public string StartChannel(Channel ch, ParentCaller pc)
        {
            return PerformChannelAction(new List<Channel>() { ch }, ChannelActions.START, pc);
        }

        public string StopChannel(Channel ch, ParentCaller pc)
        {
            return PerformChannelAction(new List<Channel>() { ch }, ChannelActions.STOP, pc);
        }
        public string SuspendChannel(Channel ch, ParentCaller pc)
        {
            return PerformChannelAction(new List<Channel>() { ch }, ChannelActions.SUSPEND, pc);
        }
        public string ResumeChannel(Channel ch, ParentCaller pc)
        {
            return PerformChannelAction(new List<Channel>() { ch }, ChannelActions.RESUME, pc);
        }
        public string EndStep(Channel ch, ParentCaller pc)
        {
            return PerformChannelAction(new List<Channel>() { ch }, ChannelActions.END_STEP, pc);
        }

        #endregion

        #region MultiCMD

        /// <summary>
        /// List versions pass the caller's list straight through. For START, that list is handed by
        /// ref to the warning check, which may replace it.
        /// </summary>
        public string StartChannel(List<Channel> channels, ParentCaller pc)
        {
            return PerformChannelAction(channels, ChannelActions.START, pc);
        }

        public string StopChannel(List<Channel> channels, ParentCaller pc)
        {
            return PerformChannelAction(channels, ChannelActions.STOP, pc);
        }

        public string SuspendChannel(List<Channel> channels, ParentCaller pc)
        {
            return PerformChannelAction(channels, ChannelActions.SUSPEND, pc);
        }

        public string ResumeChannel(List<Channel> channels, ParentCaller pc)
        {
            return PerformChannelAction(channels, ChannelActions.RESUME, pc);
        }

        public string EndStep(List<Channel> channels, ParentCaller pc)
        {
            return PerformChannelAction(channels, ChannelActions.END_STEP, pc);
        }

        #endregion

        #endregion

        /// <summary>
        /// Resets an enabled channel that is neither running nor suspended to a fresh default
        /// channel's values and marks it Idle. Null, disabled, running or suspended channels are
        /// refused with a message, and no dialog is shown for any caller.
        /// </summary>
        public string ClearChannelData(Channel channel, ParentCaller parentCaller)
        {
            try
            {
                StringBuilder errors = new StringBuilder();

                if (channel == null)
                {
                    errors.AppendLine("Cannot clear null channel");
                }
                else if (channel.IsEnabled && !channel.IsRunningOrSuspended)
                {
                    // The default channel is built from the parsed ChannelNumber. A non-numeric
                    // number makes int.Parse throw, and the catch returns the generic message.
                    channel.CopyValues(HelperMethods.GetNewDefaultChannel(int.Parse(channel.ChannelNumber)));
                    channel.MyStatus = ChannelStatus.Idle;
                }
                else
                {
                    // The system name is always included here, unlike AppendInfo, which adds it
                    // only in multi-system mode.
                    errors.AppendLine("System: " + channel.masterController.GetSystemName() + ", Channel: " + channel.MyChannelNumber.ToString() + ", " + "Cannot clear disabled or running channel.");
                }

                return errors.ToString();
            }
            catch (Exception ex)
            {
                LogService.WriteToErrorLog(GetType().ToString(), "ClearChannelData", ex.Message, ex.StackTrace);
                return Exception_Return_MSG;
            }
        }

        #region Helper Methods

        /// <summary>
        /// Performs actions on a list channels based on user input
        /// </summary>
        /// <param name="channels"></param>
        /// <param name="action"></param>
        /// <returns>string indicating error if invalid. Empty if valid</returns>
        private string PerformChannelAction(List<Channel> channels, ChannelActions action, ParentCaller parentCaller)
        {
            // An empty result means each channel's action was queued, not that it has run. The
            // actual work happens later on ChannelControlService's background worker.
            try
            {
                StringBuilder errors = new StringBuilder();

                #region Start warnings are ignored for App and Batch
                // For START, ChannelStartWarningsPassed runs for every caller and may replace the
                // list through ref. Its text is reported for SNAPSHOT and any other caller, but
                // dropped for APP and BATCH.
                if (action == ChannelActions.START)
                {
                    string startErrors = ValidationService.INSTANCE.ChannelStartWarningsPassed(ref channels, parentCaller);
                    switch (parentCaller)
                    {
                        case ParentCaller.APP:
                        case ParentCaller.BATCH:
                            break;
                        default:
                            if (!string.IsNullOrEmpty(startErrors))
                            {
                                errors.AppendLine(startErrors);
                            }
                            break;
                    }
                }
                #endregion

                foreach (Channel ch in channels)
                {
                    // The per-channel check comes first, and a rejected channel is not queued. For
                    // SNAPSHOT, a rejection also turns off AppendDataFile on that channel.
                    string invalidAction = ValidationService.INSTANCE.CheckChannelToAction(ch, action, parentCaller);
                    if (!string.IsNullOrEmpty(invalidAction))
                    {
                        if (parentCaller == ParentCaller.SNAPSHOT)
                        {
                            ch.AppendDataFile = false;
                        }
                        // Every error line here carries the system name, whatever the multi-system
                        // setting.
                        errors.AppendLine("System: " + ch.masterController.GetSystemName() + ", Channel: " + ch.MyChannelNumber.ToString() + ", " + invalidAction);
                    }
                    else
                    {
                        // Queuing fails when the same channel already has this action pending or
                        // running, or when the queue is full. Those messages are reported like
                        // validation errors.
                        invalidAction = ChannelControlService.INSTANCE.PerformChannelAction(ch, action, parentCaller);
                        if (!string.IsNullOrEmpty(invalidAction))
                        {
                            errors.AppendLine("System: " + ch.masterController.GetSystemName() + ", Channel: " + ch.MyChannelNumber.ToString() + ", " + invalidAction);
                        }
                    }
                }

                if(errors.Length == 0)
                {
                    return string.Empty;
                }

                switch (parentCaller)
                {
                    case ParentCaller.APP:
                    case ParentCaller.SNAPSHOT:
                    case ParentCaller.BATCH:
                        DisplayErrorPopUp(errors.ToString());
                        break;
                }
                
                return errors.ToString();
            }
            catch (Exception ex)
            {
                LogService.WriteToErrorLog(GetType().ToString(), "PerformChannelAction", ex.Message, ex.StackTrace);
                return Exception_Return_MSG;
            }
        }

        /// <summary>
        /// The only route by which this class shows errors to the user.
        /// </summary>
        private void DisplayErrorPopUp(string errors)
        {
            DialogUtils.showModernErrorDialog(errors);
        }
        #endregion
    }
}
