/*
 * Runs channel start, stop, suspend, resume and end-step requests one at a time on a single
 * background worker, and applies settings to channels directly. PerformChannelAction records a
 * "UUID-ACTION" key in a synchronized set and adds the request to a bounded queue of 1000. The
 * worker takes each request, runs it, then drops its key, so the same channel and action cannot be
 * queued twice while one is pending or running. A timer and a shared flag space out starts,
 * resumes and end-steps by the configured interval; stops and suspends do not wait. The Assign
 * methods run on the caller's thread.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using UHPC_Control.DataSnapShot;

namespace UHPC_Control.Services
{
    internal class ChannelControlService
    {
        #region Properties

        /// <summary>
        /// Built when the class is first used. The constructor reads ChannelSwitchInterval then,
        /// falling back to 500 ms if that read throws.
        /// </summary>
        internal static ChannelControlService INSTANCE { get; } = new ChannelControlService();

        /// <summary>
        /// Measures the gap after each start, resume or end-step. Its Elapsed handler stops it, so
        /// it fires once per Start call.
        /// </summary>
        private System.Timers.Timer ChannelSwitchTimer;
        /// <summary>
        /// Bounded to 1000 entries. PerformChannelAction checks Count against this bound first, so
        /// its Add does not block the caller.
        /// </summary>
        BlockingCollection<ChannelAction> ActionsCollection = new BlockingCollection<ChannelAction>(1000);
        private System.ComponentModel.BackgroundWorker channelWorker = new System.ComponentModel.BackgroundWorker();
        /// <summary>
        /// Holds a "UUID-ACTION" key for each queued or executing action. Only the worker removes
        /// keys, after the action finishes.
        /// </summary>
        private SynchronizedCollection<string> ActionsCollectionChannels = new SynchronizedCollection<string>();

        /// <summary>
        /// Written by TryTake and read only inside the worker loop.
        /// </summary>
        private ChannelAction ExecutingAction;

        /// <summary>
        /// True when no spacing wait is needed. It starts true, so the first start runs at once;
        /// start, resume and end-step set it false, and the timer sets it back to true.
        /// </summary>
        private bool IsChannelSwitchIntervalReached = true;

        /// <summary>
        /// One queue entry: the channel, the requested action and the caller, which changes how a
        /// start behaves.
        /// </summary>
        private class ChannelAction
        {
            public Channel channel;
            public ChannelActions action;
            public ParentCaller parentCaller;
            public ChannelAction(Channel ch, ChannelActions action, ParentCaller pc)
            {
                this.channel = ch;
                this.action = action;
                this.parentCaller = pc;
            }
        }

        #endregion
        private ChannelControlService()
        {
            try
            {
                int interval = ConfigurationModel.LoadedConfiguration.ChannelSwitchInterval;
                // System.Timers.Timer takes its interval in milliseconds.
                ChannelSwitchTimer = new System.Timers.Timer(interval);
            }
            catch (Exception ex)
            {
                Services.LogService.WriteToErrorLog(GetType().ToString(), "ChannelControlService Constructor", "Failed to load ChannelSwitchInterval from configuration. Using default value of 500ms. Exception: " + ex.Message, ex.StackTrace);
                ChannelSwitchTimer = new System.Timers.Timer(500);
            }
            channelWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(ChannelWorker_DoWork);
            channelWorker.WorkerSupportsCancellation = true;

            ChannelSwitchTimer.Elapsed += new System.Timers.ElapsedEventHandler(ChannelSwitchTimer_Elapsed);
            // Started here, so its first Elapsed only sets the already-true flag and stops the
            // timer.
            ChannelSwitchTimer.Start();
        }

        /// <summary>
        /// Checks if channelWorker has channel and channelAction pending action
        /// </summary>
        /// <param name="channelUUID"></param>
        /// <param name="ca"></param>
        /// <returns></returns>
        public bool ContainsChannelActionInQueue(string channelUUID, ChannelActions ca)
        {
            try
            {
                // The key format must match PerformChannelAction and the worker's removal.
                // Example: UUID "u1" with START gives "u1-START", present from enqueue until the
                // start finishes.
                string key = channelUUID + "-" + ca.ToString();
                if (ActionsCollectionChannels.Contains(key))
                {
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                Services.LogService.WriteToErrorLog(GetType().ToString(), "ContainsChannelActionInQueue", ex.Message, ex.StackTrace);
                return false;
            }
        }

        #region Timer

        /// <summary>
        /// Checks if interval has been reached since the last start channel.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ChannelSwitchTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            try
            {
                // The timer is stopped here because AutoReset would otherwise keep it firing every
                // interval.
                IsChannelSwitchIntervalReached = true;
                ChannelSwitchTimer.Stop();
            }
            catch (Exception ex)
            {
                Services.LogService.WriteToErrorLog(GetType().ToString(), "ChannelSwitchTimer_Elapsed",
                    "Exception occurred in daily updates check event, Exception message: " + ex.Message, ex.StackTrace);
            }
        }

        #endregion

        #region Background_Worker

        private void ChannelWorker_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            // Runs until cancelled. With a single worker thread, actions execute strictly in queue
            // order.
            while (true)
            {
                if (channelWorker.CancellationPending)
                {
                    return;
                }

                // The 100 ms timeout limits how long a cancellation waits while the queue is
                // empty.
                if (!ActionsCollection.TryTake(out ExecutingAction, 100))
                {
                    continue;
                }

                switch (ExecutingAction.action)
                {
                    case ChannelActions.START:
                        // Polls every 100 ms until the timer sets the flag. Example: with a 500 ms
                        // interval and two starts queued, the second waits about 500 ms after the
                        // first.
                        while (!IsChannelSwitchIntervalReached)
                        {
                         System.Threading.Thread.Sleep(100);
                        }

                        StartChannel(ExecutingAction);

                        break;

                    // Stop and suspend neither wait for nor restart the interval.
                    case ChannelActions.STOP:
                        StopChannel(ExecutingAction);
                        break;

                    case ChannelActions.SUSPEND:
                        SuspendChannel(ExecutingAction);
                        break;

                    case ChannelActions.RESUME:
                        while (!IsChannelSwitchIntervalReached)
                        {
                         System.Threading.Thread.Sleep(100);
                        }

                        ResumeChannel(ExecutingAction);

                        break;

                    case ChannelActions.END_STEP:
                        while (!IsChannelSwitchIntervalReached)
                        {
                            System.Threading.Thread.Sleep(100);
                        }

                        EndStep(ExecutingAction);

                        break;
                }

               // The key is removed only after the action finishes, so duplicate requests stay
               // blocked while it runs. The action methods' return values are discarded.
               ActionsCollectionChannels.Remove(ExecutingAction.channel.UUID + "-" + ExecutingAction.action.ToString());
            }
        }

        /// <summary>
        /// Starts the given channel
        /// </summary>
        /// <param name="channelAction">action holding the channel to start</param>
        private void StartChannel(ChannelAction channelAction)
        {
            // Read before the try so the catch can mark this channel as in error.
            Channel ch = channelAction.channel;
            try
            {
                if (ch == null)
                {
                    Services.LogService.WriteToErrorLog(GetType().ToString(), "StartChannel",
                        "Unable to load channel", string.Empty);

                    return;
                }

                // An already running or suspended channel, or a disabled one, is skipped silently:
                // nothing is logged and the interval is not restarted.
                if (ch.IsRunningOrSuspended)
                {
                    return;
                }

                if (ch.IsDisabled)
                {
                    return;
                }

                // Clears any earlier error before revalidating, so a channel that passes no longer
                // shows it.
                ch.InError = false;

                //Checks datafile availability, append, and protocol
                if (!ValidChannel(ch))
                {
                    Services.LogService.SendErrorMessage(ch.masterController.GetSystemName(), "Failed to start channel: " + ch.MyChannelNumber.ToString() + ". " + ch.ErrorText);

                    // A failed SNAPSHOT start resets the channel to a default channel built from
                    // its number.
                    if (channelAction.parentCaller == ParentCaller.SNAPSHOT)
                    {
                        ch.CopyValues(HelperMethods.GetNewDefaultChannel(int.Parse(ch.ChannelNumber)));
                    }
                    return;
                }

                if (channelAction.parentCaller == ParentCaller.SNAPSHOT)
                {
                    // Snapshot values are copied onto the channel only after validation has
                    // passed, just before Run.
                    SnapShot.CopySnapValuesToChannel(ch.snapShotModel, ch);
                }

                ch.Run(channelAction.parentCaller == ParentCaller.SNAPSHOT);
                // For APP and BATCH, if the run left the channel running or suspended with append
                // on, AppendDataFile is replaced by CheckIfAndRememberAppendData's result.
                if (ch.AppendDataFile && ch.IsRunningOrSuspended && (channelAction.parentCaller == ParentCaller.APP || channelAction.parentCaller == ParentCaller.BATCH))
                {
                    ch.AppendDataFile = HelperMethods.CheckIfAndRememberAppendData(ch.ChannelNumber);
                }
                Services.LogService.WriteLogMessage(ch.masterController.GetSystemName(), "Starting Channel", ch.ChannelNumber, channelAction.parentCaller);

                // The interval restarts only on this successful path. An exception before this
                // line leaves the flag unchanged, so the next queued start does not wait.
                IsChannelSwitchIntervalReached = false;
                ChannelSwitchTimer.Start();
            }
            catch (Exception ex)
            {
                Services.LogService.WriteToErrorLog(GetType().ToString(), "startChannel_Thread", ex.Message, ex.StackTrace);
                // On an exception the channel is left in error and Idle, so the UI sees it as not
                // started.
                ch.ErrorText = "Exception occcured while trying to start channel.";
                ch.InError = true;
                ch.MyStatus = ChannelStatus.Idle;
            }
        }

        /// <summary>
        /// Ensures the channel is valid and can begin an task
        /// </summary>
        /// <param name="channel"></param>
        /// <returns></returns>
        private bool ValidChannel(Channel channel)
        {
            // Checks run in order and stop at the first failure: an existing data file must be
            // readable and writable (a missing file skips this check), append mode needs a file
            // with headers, then the protocol and limits must pass. Each failure leaves the
            // channel in error and Idle.
            if (File.Exists(channel.DataFileName) && !FileUtils.IsFileReadWriteAccessible(channel.DataFileName))
            {
                channel.ErrorText = "Datafile cannot be accessed. Ensure not open in excel.";
                channel.InError = true;
                channel.MyStatus = ChannelStatus.Idle;
                return false;
            }

            //If headers dont exist, then file is invalid OR overwrite file was checked off
            if (channel.AppendDataFile && !HelperMethods.DoesFileContainHeader(channel.DataFileName))
            {
                channel.ErrorText = "Please select a valid UHPC data file when using Append Data.";
                channel.InError = true;
                channel.MyStatus = ChannelStatus.Idle;
                return false;
            }

            // isChannelValidToRun sets only ErrorText; this caller adds the error flag and Idle
            // status.
            if (!isChannelValidToRun(channel))
            {
                channel.InError = true;
                channel.MyStatus = ChannelStatus.Idle;
                return false;
            }

            return true;
        }

        private bool isChannelValidToRun(Channel channel)
        {
            // A null Protocol means no protocol has been assigned to the channel.
            if (channel.Protocol == null)
            {
                channel.ErrorText = "Channel: " + channel.ChannelNumber + ", Unexpected error: Please reload protocol file";
                return false;
            }

           // The HashSet removes repeated messages from CheckAllCurrentInRange. The full list goes
           // to the error log, while the channel only gets a short summary.
           HashSet<string> hashErrorList = new HashSet<string>();
           HelperMethods.CheckAllCurrentInRange(channel.Protocol, ref hashErrorList, channel); 

            if (hashErrorList.Count > 0)
            {
                string allErrors = "";
                foreach (string errorMessage in hashErrorList)
                {
                    allErrors += errorMessage + "\n";
                }

                Services.LogService.WriteToErrorLog(GetType().ToString(), "isChannelValidToRun", "Channel: " + channel.ChannelNumber + " Limits are out of range.", allErrors);
                channel.ErrorText = "Channel: " + channel.ChannelNumber + " Limits are out of range. See error logs for details";
                return false;
            }
            
            return true;
        }

        /// <summary>
        /// Stops the given channel
        /// </summary>
        /// <param name="channelAction">action holding the channel to stop</param>
        /// <returns>bool: true means channel stopped successfully, false means channel did not stop successfully</returns>
        private bool StopChannel(ChannelAction channelAction)
        {
            Channel ch = channelAction.channel;

            StringBuilder errors = new StringBuilder();
            errors.Append("Unable to stop channels: ");
            // errorStart marks the prefix length. The builder grows only in the catch, so false
            // means the stop threw.
            int errorStart = errors.Length;

            try
            {
                // Only a running or suspended channel is stopped; any other channel counts as a
                // success.
                if (ch.IsRunningOrSuspended)
                {
                    ch.StopChannel(false, channelAction.parentCaller, false);
                }
            }
            catch (Exception ex)
            {
                Services.LogService.WriteToErrorLog(GetType().ToString(), "stopChannel", ex.Message, ex.StackTrace);
                errors.Append(ch.ChannelNumber);
            }

            if (errors.Length > errorStart)
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Suspends given channel
        /// </summary>
        /// <param name="channelAction"></param>
        /// <returns></returns>
        private bool SuspendChannel(ChannelAction channelAction)
        {
            try
            {
                Channel ch = channelAction.channel;
                // Only a running channel is suspended. The method returns true even when nothing
                // was done.
                if (ch.IsRunning)
                {
                    ch.SuspendChannel(false);
                }

                return true;
            }
            catch (Exception ex)
            {
                Services.LogService.WriteToErrorLog(GetType().ToString(), "suspendChannel", ex.Message, ex.StackTrace);
                return false;
            }
        }

        /// <summary>
        /// Resumes given channel
        /// </summary>
        /// <param name="channelAction"></param>
        /// <returns></returns>
        private bool ResumeChannel(ChannelAction channelAction)
        {
            try
            {
                Channel ch = channelAction.channel;

                if (ch.IsSuspended)
                {
                    ch.ResumeChannel();
                }

                // The interval restarts even when the channel was not suspended.
                IsChannelSwitchIntervalReached = false;
                ChannelSwitchTimer.Start();

                return true;
            }
            catch (Exception ex)
            {
                Services.LogService.WriteToErrorLog(GetType().ToString(),"ResumeChannel", ex.Message, ex.StackTrace);
                return false;
            }
        }
        /// <summary>
        /// Ends the current step with no state check on the channel, then restarts the interval
        /// like a start.
        /// </summary>
        private bool EndStep(ChannelAction channelAction)
        {
            try
            {
                Channel ch = channelAction.channel;

                ch.EndCurrentStep();

                IsChannelSwitchIntervalReached = false;
                ChannelSwitchTimer.Start();

                return true;
            }
            catch (Exception ex)
            {
                Services.LogService.WriteToErrorLog(GetType().ToString(), "EndStep", ex.Message, ex.StackTrace);
                return false;
            }
        }

        #endregion

        #region Perform Channel Action Methods

        /// <summary>
        /// Sets protocol to desired channel.
        /// Ensures channel is not running or suspended and protocol is valid (object check)
        /// </summary>
        internal bool AssignProtocol(Channel channel, ProtocolValidator protocolValidator)
        {
            // Any failed condition returns false with no reason given; SetProtocolFile reports a
            // generic assignment failure.
            if (protocolValidator == null || 
                channel.IsRunningOrSuspended || 
                channel.IsDisabled ||
                !protocolValidator.IsValidProtocol)
            {
                return false;
            }
            channel.ProtocolFileName    = Path.GetFileName(protocolValidator.ProtocolFileAbsolutePath);
            channel.ProtocolFileNamePath= protocolValidator.ProtocolFileAbsolutePath;
            channel.Protocol            = protocolValidator.ReadInProtocols;
            // First() needs at least one step: an empty list throws, and SetProtocolFile's catch
            // turns that into its generic message. ActiveStep is counted from 1.
            channel.CurrentProtocolStep = protocolValidator.ReadInProtocols.First();
            channel.ProtocolNoLoops     = protocolValidator.ProtocolNoLoops;
            channel.ActiveStep          = 1;
            return true;
        }

        /// <summary>
        /// Sets mass to desired channel.
        /// Ensures channel is not running or suspended and mass is valid
        /// </summary>
        internal string AssignMass(Channel channel, String Mass)
        {
            try
            {
                if (channel.IsRunningOrSuspended)
                {
                    return "Cannot assign Mass to Running/Suspended Channels";
                }
                if (channel.IsDisabled)
                {
                    return "Cannot assign Mass to disabled Channels";
                }
                // Checks run in order (running or suspended, disabled, empty, not a number, not
                // positive), and the first failure's message is returned.
                if (string.IsNullOrEmpty(Mass))
                {
                    return "Cannot assign Mass to be empty";
                }

                double newMass = -1.0;
                // Parsing uses the current culture. Example: "2.5" passes, "0" and "-1" fail the
                // positive check, and "abc" fails parsing.
                if (!double.TryParse(Mass, out newMass))
                {
                    return "Mass has to be a valid decimal number.";
                }
                else if (newMass <= 0.0)
                {
                    return "Mass cannot be less than or equal to 0";
                }

                // The original string is stored, not the parsed double.
                channel.Mass = Mass;

                return string.Empty;
            }
            catch (Exception ex)
            {
                LogService.WriteToErrorLog(GetType().ToString(), "AssignMass", ex.Message, ex.StackTrace);
                return "Unknown exception occurred. Please check logs for more details.";
            }
        }

        /// <summary>
        /// Sets description to desired channel.
        /// Ensures channel is not running or suspended
        /// </summary>
        /// <param name="channel"></param>
        /// <param name="description"></param>
        /// <returns></returns>
        internal string AssignDescription(Channel channel, string description)
        {
            try
            {
                // There is no disabled check here, unlike mass, capacity and data file.
                if (channel.IsRunningOrSuspended)
                {
                    return "Cannot assign description to Running/Suspended Channels";
                }
                // Null is stored as an empty description, so Description is never set to null
                // here.
                if(description == null)
                {
                    description = string.Empty;
                }

                channel.Description = description;

                return string.Empty;
            }
            catch (Exception ex)
            {
               LogService.WriteToErrorLog(GetType().ToString(), "AssignDescription", ex.Message, ex.StackTrace);
                return "Unknown exception occurred. Please check logs for more details.";
            }
        }

        /// <summary>
        /// Sets celID to desired channel.
        /// Ensures channel is not running or suspended
        /// </summary>
        /// <param name="channel"></param>
        /// <param name="cellID"></param>
        /// <returns></returns>
        internal string AssignCellID(Channel channel, string cellID)
        {
            try
            {
                if (channel.IsRunningOrSuspended)
                {
                    return "Cannot assign Cell ID to Running/Suspended Channels";
                }
                // Null is stored as an empty ID, the same as for descriptions.
                if (cellID == null)
                {
                    cellID = string.Empty;
                }

                channel.CellID = cellID;

                return string.Empty;
            }
            catch (Exception ex)
            {
                LogService.WriteToErrorLog(GetType().ToString(), "AssignCellID", ex.Message, ex.StackTrace);
                return "Unknown exception occurred. Please check logs for more details.";
            }
        }

        /// <summary>
        /// Sets capacity to desired channel.
        /// Ensures channel is not running or suspended and capacity is valid
        /// </summary>
        internal string AssignCapacity(Channel channel, string capacity)
        {
            try
            {
                if (channel.IsRunningOrSuspended)
                {
                    return "Cannot assign capacity to Running/Suspended Channels";
                }
                if (channel.IsDisabled)
                {
                    return "Cannot assign Capacity to disabled Channels";
                }
                if (string.IsNullOrEmpty(capacity))
                {
                    return "Cannot assign capacity to be empty";
                }

                double newCapacity = -1.0;
                // The same rules as mass: "10" passes; "0", "-5" and "x" are refused.
                if (!double.TryParse(capacity, out newCapacity))
                {
                    return "Capacity has to be a valid decimal number.";
                }
                else if (newCapacity <= 0.0)
                {
                    return "Capacity cannot be less than or equal to 0";
                }

                // The original text is stored rather than the parsed number.
                channel.Cap = capacity;

                return string.Empty;
            }
            catch (Exception ex)
            {
                Services.LogService.WriteToErrorLog(GetType().ToString(), "AssignCapacity", ex.Message, ex.StackTrace);
                return "Unknown exception occurred. Please check logs for more details.";
            }
        }

        /// <summary>
        /// Sets data file to desired channel.
        /// Ensures channel is not running or suspended and data file is valid (string path)
        /// </summary>
        internal string AssignDataFile(Channel channel, string absoluteFilePath)
        {
            try
            {
                if (channel.IsRunningOrSuspended)
                {
                    return "Cannot assign Data file to Running/Suspended Channels";
                }
                if (channel.IsDisabled)
                {
                    return "Cannot assign Data file to disabled Channels";
                }
                // Null is refused, but an empty string continues on to the file-name check below.
                if (absoluteFilePath == null)
                {
                    return "Cannot assign Data file to be null";
                }

                channel.DataFileName = absoluteFilePath;

                // This is true only when the assigned value reads back empty while the input was
                // not empty.
                if (string.IsNullOrEmpty(channel.DataFileName) && !string.IsNullOrEmpty(absoluteFilePath))
                {
                    return "Data file cannot be empty";
                }
                // Path.GetFileName returns "" for an empty path or one ending in a separator.
                // Example: "C:\data\" gives "", so DataFileName is reset to the placeholder and an
                // error is returned; the placeholder text itself is also refused as a name.
                channel.DataFileNameNoPath = Path.GetFileName(absoluteFilePath);
                if (string.IsNullOrEmpty(channel.DataFileNameNoPath) || channel.DataFileNameNoPath.Equals("Click to select data file..."))
                {
                    channel.DataFileName = "Click to select data file...";
                    return "Invalid data file location/Name.";
                }

                return string.Empty;
            }
            catch (Exception ex)
            {
                Services.LogService.WriteToErrorLog(GetType().ToString(), "AssignDataFile", ex.Message, ex.StackTrace);
                return "Unknown exception occurred. Please check logs for more details.";
            }
        }

        /// <summary>
        /// Adds an action to the queue to perform channel actions
        /// </summary>
        internal string PerformChannelAction(Channel channel, ChannelActions action, ParentCaller pc)
        {
            // Refuses a second request while the same channel and action is queued or running.
            string key = channel.UUID + "-" + action.ToString();
            if (ActionsCollectionChannels.Contains(key))
            {
                return "Channel is already in queue for " + action.ToString();
            }
            // Checking the bound first keeps the Add below from blocking when the queue holds 1000
            // entries.
            if(ActionsCollection.Count >= ActionsCollection.BoundedCapacity)
            {
                return "Maximum queue limit reached. Please try again in a minute. If the issue continues, contact VALTELIN";
            }

            // The key is added before the item, so the worker's later Remove finds it.
            ActionsCollectionChannels.Add(key);
            ActionsCollection.Add(new ChannelAction(channel, action, pc));

            // Starts the worker if it is idle. Once running, it keeps polling until Join cancels
            // it, so later calls only enqueue.
            if (!channelWorker.IsBusy)
            {
                channelWorker.RunWorkerAsync();
            }

            return string.Empty;
        }

        /// <summary>
        /// Requests cancellation and returns without waiting. The worker exits at its next loop
        /// check, after any current action, and queued items and their keys stay in place.
        /// </summary>
        internal void Join()
        {
            if (channelWorker != null && channelWorker.IsBusy)
            {
                channelWorker.CancelAsync();
            }
        }

        /// <summary>
        /// True while any key exists, including the key of the action now executing.
        /// </summary>
        public bool AreActionsPending()
        {
           return (ActionsCollectionChannels != null && ActionsCollectionChannels.Count > 0); 
        }
        #endregion
    }
}
