/*
 * Keeps one socket connection per configured thermal chamber and links chamber readings to the
 * channels of connected master controllers. Init loads chamber names and addresses from the loaded
 * configuration and connects each chamber. It then starts a 5-second timer whose handler
 * reconnects dropped chambers, copies the current temperature onto matching channels and decides
 * which waiting channels get a new set point. Set points are never written directly:
 * SetTemperature queues them, and a single background worker drains the queue, resolving each
 * channel UUID to its chamber before talking to the controller. ConfigurationChanged rebuilds the
 * address map and reconciles existing connections, renaming or removing chambers on the
 * controllers.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Timers;
using UHPC_Control.Models;
using UHPC_Control.Services;

namespace UHPC_Control.Watlow
{
    /// <summary>
    /// Used by the timer thread, the background worker and callers of the public methods at once,
    /// which is why both chamber maps are concurrent dictionaries keyed by chamber name.
    /// </summary>
    public class WatlowConnectionManager
    {
        /// <summary>
        /// One queued set-point request. The UUID only identifies which chamber receives the value
        /// and which channel is failed if sending goes wrong.
        /// </summary>
        class SetTempModel
        {
            public string ChannelUUID { get; private set; }
            public float SetTempValue { get; private set; }
            public SetTempModel(string channelUUID, float setTempValue)
            {
                ChannelUUID = channelUUID;
                SetTempValue = setTempValue;
            }
        }
        /// <summary>
        /// Single process-wide instance. The constructor is private, so every caller shares the
        /// same maps, queue and worker.
        /// </summary>
        public static WatlowConnectionManager INSTANCE { get; } = new WatlowConnectionManager();

        /// <summary>
        /// Set only after Init finishes without an exception, so a failed Init can be called again;
        /// the TryAdd calls then leave names already added unchanged.
        /// </summary>
        private bool IsInitialized = false;
        /// <summary>
        /// Created in Init. It raises UpdateChamberTemperature every 5000 ms on a thread-pool
        /// thread.
        /// </summary>
        private System.Timers.Timer thermalChamberTemperatureUpdateTimer;

        /// <summary>
        /// Configured address of each chamber, trimmed of whitespace. A chamber must be in this map
        /// before ConnectToChamber will open a connection for it.
        /// </summary>
        private ConcurrentDictionary<string /* chamberName */, string /* ipAddress */> chamberToIPAddressMap = new ConcurrentDictionary<string, string>();
        /// <summary>
        /// Connection object per chamber. An entry can exist while its socket is down, so callers
        /// check IsConnected separately.
        /// </summary>
        private ConcurrentDictionary<string /* chamberName */, WatlowSocketConnection> chamberToSocketConnectionMap = new ConcurrentDictionary<string, WatlowSocketConnection>();

        /// <summary>
        /// FIFO queue of pending set points, filled by SetTemperature and drained by the worker.
        /// </summary>
        private BlockingCollection<SetTempModel> SetTemperatureCollection = new BlockingCollection<SetTempModel>();
        /// <summary>
        /// Single consumer of the queue, so set points reach the controllers one at a time, in the
        /// order they were queued.
        /// </summary>
        private BackgroundWorker SetTemperatureWorker = new BackgroundWorker();

        private WatlowConnectionManager()
        {
            // DoWork loops until the queue is empty, and then the worker completes.
            SetTemperatureWorker.DoWork += SetTemperatureWorker_DoWork;
            // A set point queued after the worker saw the queue empty, while it still counted as busy, starts it again here.
            SetTemperatureWorker.RunWorkerCompleted += (sender, e) =>
            {
                // Uses the same lock as SetTemperature, so the IsBusy check and RunWorkerAsync
                // cannot interleave with a start from another thread. RunWorkerAsync throws if the
                // worker is already busy.
                lock (SetTemperatureWorker)
                {
                    if (SetTemperatureCollection.Count > 0 && !SetTemperatureWorker.IsBusy)
                    {
                        SetTemperatureWorker.RunWorkerAsync();
                    }
                }
            };
        }

        /// <summary>
        /// Returns at once after a successful run. Otherwise it records addresses, connects, tells
        /// the main window the chamber list changed and starts the timer; any exception is logged
        /// and leaves the manager uninitialized.
        /// </summary>
        public void Init()
        {
            if (IsInitialized)
            {
                return;
            }
            try
            {
                // Works on a copy of the configured map, so later changes to the loaded
                // configuration do not affect this loop.
                Dictionary<string, WatlowInfo> chamberToWatlowInfoMap = new Dictionary<string, WatlowInfo>(ConfigurationModel.LoadedConfiguration.ChamberToWatlowInfoMap);
                foreach (string chamberName in chamberToWatlowInfoMap.Keys)
                {
                    chamberToIPAddressMap.TryAdd(chamberName, chamberToWatlowInfoMap[chamberName].IpAddress.Trim());
                }
                // Connections are opened only after every address is recorded, because
                // ConnectToChamber refuses names missing from the address map.
                foreach (string chamberName in chamberToIPAddressMap.Keys)
                {
                    ConnectToChamber(chamberName);
                }
                MainWindow.INSTANCE.WatlowAvailableChambersUpdated();
                // The timer repeats, and its first tick comes five seconds after Init.
                thermalChamberTemperatureUpdateTimer = new System.Timers.Timer(5000);
                thermalChamberTemperatureUpdateTimer.Elapsed += UpdateChamberTemperature;
                thermalChamberTemperatureUpdateTimer.Start();
                IsInitialized = true;
            }
            catch (Exception e)
            {
                LogService.WriteToErrorLog(GetType().ToString() , "Init", "Unable to update chamber information for channels in initialization. Error Message: " + e.Message, e.StackTrace);
            }
        }

        /// <summary>
        /// Timer handler, also called directly with null arguments from UpdateConnections. For each
        /// chamber with a connection object, it either handles a dropped connection, or it reads
        /// the temperature, pushes it to the matching channels and sorts the running channels. It
        /// then decides whether the held-back channels get a set point. Exceptions are caught per
        /// chamber, so a failing chamber disconnects itself and the loop goes on with the next
        /// chamber.
        /// </summary>
        private void UpdateChamberTemperature(object sender, ElapsedEventArgs e)
        {
            foreach (String chamberName in chamberToSocketConnectionMap.Keys)
            {
                // Rebuilt for each chamber. blockedChannels holds running channels waiting for a
                // set point that synchronization holds back; otherChannels holds the remaining
                // running channels on this chamber.
                List<Channel> blockedChannels = new List<Channel>();
                List<Channel> otherChannels = new List<Channel>();
                try
                {
                    // reconnect if disconnected
                    if (!chamberToSocketConnectionMap[chamberName].IsConnected())
                    {
                        // Dropped chamber: every channel on it shows the idle value. A channel
                        // still waiting for its set point is failed only once the connection has
                        // counted at least 5 errors, so brief drops just retry.
                        foreach (MasterController mc in MasterControllerService.INSTANCE.ConnectedMasterControllers)
                        {
                            foreach (Channel channel in mc.channels)
                            {
                                if (channel.ChamberName.Equals(chamberName))
                                {
                                    channel.ChamberTempValue = GlobalData.IdleValue;
                                    if (channel.step != null && channel.step.WaitingForSetTemperature && chamberToSocketConnectionMap[chamberName].numberOfConnectionErrors >= 5)
                                    {
                                        LogService.WriteToErrorLog(GetType().ToString(), "UpdateChamberTemperature", "Set Chamber Temperature Error", "Chamber (" + chamberName + ") not connected");
                                        channel.FailedToSetTemperature(channel.step.ActualTemperatureTarget.ToString());
                                    }
                                }
                            }
                        }
                        // The reconnect is attempted after the channels are updated. Either way,
                        // the chamber is skipped for the rest of this pass and read again on the
                        // next tick.
                        ConnectToChamber(chamberName);
                        continue;
                    }

                    /*
                     * Only update if the chamber is connected
                     */
                    if (chamberToSocketConnectionMap[chamberName].IsConnected())
                    {

                        // One read per chamber per pass, shared by every channel bound to that
                        // chamber.
                        double temp = chamberToSocketConnectionMap[chamberName].GetCurrentTemperature();
                        foreach (MasterController mc in MasterControllerService.INSTANCE.ConnectedMasterControllers)
                        {
                            foreach (Channel channel in mc.channels)
                            {
                                if (channel.ChamberName.Equals(chamberName))
                                {
                                    channel.ChamberTempValue = temp;
                                    if (channel.IsRunning)
                                    {
                                        // Without synchronization, each waiting channel queues its
                                        // own target right away. Clearing the flag stops the next
                                        // 5-second pass from queueing it again. The channel then
                                        // counts as other, so it takes part in the mismatch check
                                        // below.
                                        if (!ConfigurationModel.LoadedConfiguration.EnableThermalChamberChannelSynchronization
                                            && channel.step != null && channel.step.WaitingForSetTemperature)
                                        {
                                            this.SetTemperature(channel.UUID, (float)channel.step.ActualTemperatureTarget);
                                            channel.step.WaitingForSetTemperature = false;
                                            otherChannels.Add(channel);
                                        }
                                        else if (ConfigurationModel.LoadedConfiguration.EnableThermalChamberChannelSynchronization
                                            && channel.step != null && channel.step.WaitingForSetTemperature)
                                        {
                                            // With synchronization, the target is held back until
                                            // the majority decision below.
                                            blockedChannels.Add(channel);
                                        }
                                        else
                                        {
                                            otherChannels.Add(channel);
                                        }
                                    }

                                }
                            }
                        }
                    }

                    // The check is not per chamber, so while actions are pending every chamber
                    // skips the set-point decision. Temperatures have already been copied by then,
                    // and unsynchronized targets are already queued.
                    if (ChannelControlService.INSTANCE.AreActionsPending())
                    {
                        continue; // skip this chamber and check back next pass
                    }

                    // Check if any channels mismatch their target temperature 
                    if (blockedChannels.Count > 0 && otherChannels.Count > 0)
                    {
                        // -999 marks that no target has been seen yet; the first SetTemperature
                        // channel supplies it.
                        double runningTemp = -999;
                        Boolean isMismatched = false;
                        foreach (Channel runningChannel in otherChannels)
                        {
                            if (runningChannel.StepTypeNum != StepType.SetTemperature)
                            {
                                isMismatched = true;
                                break;
                            }
                            if (runningTemp == -999)
                            {
                                runningTemp = runningChannel.step.ActualTemperatureTarget;
                            }
                            else if (runningChannel.step.ActualTemperatureTarget != runningTemp)
                            {
                                isMismatched = true;
                                break;
                            }
                        }

                        // Check if set values do not match other channel's temperature
                        if (chamberToSocketConnectionMap[chamberName].GetSetPointTemperature() == (float)runningTemp)
                        {
                            foreach (Channel blockedChannel in blockedChannels)
                            {
                                if (blockedChannel.step.ActualTemperatureTarget != runningTemp)
                                {
                                    isMismatched = true;
                                    break;
                                }
                            }
                        }

                        if (isMismatched)
                        {
                            continue;// skip this pass
                        }
                    }

                    if (blockedChannels.Count > 0)
                    {
                        /*
                         * MAJORITY RULES: THE TEMPERATURE IS SET TO THE TARGET THAT MOST WAITING CHANNELS ASK FOR.
                         * WAITING CHANNELS THAT ASK FOR A DIFFERENT TARGET ARE STOPPED IN ERROR.
                         */
                        var majorityGroup = blockedChannels
                            .GroupBy(channel => channel.step.ActualTemperatureTarget)
                            .OrderByDescending(group => group.Count())
                            .First();

                        if (majorityGroup.Count() < 1)
                        {
                            LogService.WriteToErrorLog(GetType().ToString(), "UpdateChamberTemperature", "Set Chamber Temperature Error", "Majority group for setting temperature is 0, edge case error. Please contact VALTELIN.");
                            this.SetTemperature(blockedChannels.First().UUID, (float)blockedChannels.First().step.ActualTemperatureTarget);
                            foreach (var blockedChannel in blockedChannels)
                            {
                                blockedChannel.step.WaitingForSetTemperature = false;
                            }
                        }
                        else
                        {
                            // Example: blocked targets 40, 40 and 60 form groups 40 (two channels)
                            // and 60 (one). The 40 group wins, its two channels stop waiting and
                            // the 60 channel is stopped. On a tie, the group seen first in
                            // blockedChannels wins, because OrderByDescending keeps the original
                            // order of equal keys.
                            var highest = majorityGroup.Key;
                            // One request serves the whole group. Its UUID only picks the chamber,
                            // so if sending fails only this first channel is reported through
                            // FailedToSetTemperature. The flags below are cleared once the request
                            // is queued, before the worker has sent it.
                            this.SetTemperature(majorityGroup.First().UUID, (float)highest);
                            foreach (var channel in majorityGroup)
                            {
                                channel.step.WaitingForSetTemperature = false;
                            }

                            // Everything else stops in error channel, since there was a majority
                            var errorChannels = blockedChannels.Except(majorityGroup).ToList();
                            foreach (var errorChannel in errorChannels)
                            {
                                errorChannel.StopChannel(true, ParentCaller.APP, false);
                                LogService.SendErrorMessage(errorChannel.masterController.GetSystemName(), "Stopping channel " + errorChannel.ChannelNumber + " in error. Set temperature target different than others on thermal controller: " + chamberName);
                            }
                        }
                    }
                }
                catch (Exception we)
                {
                    // Any failure during this chamber's pass drops the connection, so the next
                    // tick takes the reconnect branch.
                    chamberToSocketConnectionMap[chamberName].Disconnect();
                    LogService.WriteToErrorLog(GetType().ToString(), "UpdateChamberTemperature", "Unable to update chamber temperature for chamber: " + chamberName +  ". Attempting Reconnect. Error Message: " + we.Message, we.StackTrace);
                }
            }
        }

        /// <summary>
        /// Replaces the whole address map with the new configuration, then reconciles connections
        /// before notifying the main window. The map is empty between Clear and the refill.
        /// </summary>
        public void ConfigurationChanged(Dictionary<string, WatlowInfo> chambersToWatlowInfoMap)
        {
            chamberToIPAddressMap.Clear();
            foreach (string chamberName in chambersToWatlowInfoMap.Keys)
            {
                chamberToIPAddressMap.TryAdd(chamberName, chambersToWatlowInfoMap[chamberName].IpAddress.Trim());
            }
            UpdateConnections();
            MainWindow.INSTANCE.WatlowAvailableChambersUpdated();
        }

        private void UpdateConnections()
        {
            // Renames and removals are collected here and applied to the controllers only after
            // the connection loops.
            List<String> chambersToRemove = new List<String>();
            Dictionary<string, string> chambersToRename = new Dictionary<string, string>();
            foreach (string chamberName in chamberToSocketConnectionMap.Keys)
            {
                // This name is no longer configured.
                if (!chamberToIPAddressMap.ContainsKey(chamberName))
                {
                    chamberToSocketConnectionMap[chamberName].Disconnect();
                    // Full timer pass after the disconnect. Channels on this chamber get the idle
                    // value, and the reconnect it tries is refused because the name is gone from
                    // the address map.
                    UpdateChamberTemperature(null, null);
                    // find chamber name with same ip address
                    var newChamberName = chamberToIPAddressMap
                       .FirstOrDefault(x => x.Value == chamberToSocketConnectionMap[chamberName].IpAddress).Key;
                    if (newChamberName != null)
                    {
                        chambersToRename.Add(chamberName, newChamberName);
                    }
                    else
                    {
                        chambersToRemove.Add(chamberName);
                    }
                    // Removing while enumerating is allowed, because a ConcurrentDictionary
                    // enumerator does not throw on changes.
                    chamberToSocketConnectionMap.TryRemove(chamberName, out _);
                }
                else if (!chamberToSocketConnectionMap[chamberName].IpAddress
                    .Equals(chamberToIPAddressMap[chamberName]))
                {
                    // Same name but a new address: the old connection is closed and replaced by
                    // one to the new address.
                    chamberToSocketConnectionMap[chamberName].Disconnect();
                    chamberToSocketConnectionMap[chamberName] = new WatlowSocketConnection(chamberToIPAddressMap[chamberName]);
                    chamberToSocketConnectionMap[chamberName].Connect();
                }
            }
            // New names, including rename targets, get their connections here.
            foreach (string chamberName in chamberToIPAddressMap.Keys)
            {
                if (!chamberToSocketConnectionMap.ContainsKey(chamberName))
                {
                    ConnectToChamber(chamberName);
                }
            }

            foreach (string oldChamberName in chambersToRemove)
            {
                MasterControllerService.INSTANCE.RemoveChamberNameForAllControllers(oldChamberName);
                chamberToIPAddressMap.TryRemove(oldChamberName, out _);
            }
            // Controllers switch channels to the new names only after the connections under those
            // names exist.
            if (chambersToRename.Count > 0)
            {
                MasterControllerService.INSTANCE.ReplaceChamberNamesForAllControllers(chambersToRename);
            }
        }

        /// <summary>
        /// Creates the connection object once and calls Connect on every call, which lets the timer
        /// reuse this method to reconnect. Empty or unconfigured names return without connecting,
        /// and connection exceptions are logged instead of thrown.
        /// </summary>
        private void ConnectToChamber(string chamberName)
        {
            if (string.IsNullOrEmpty(chamberName))
            {
                return;
            }
            try
            {
                if (!chamberToIPAddressMap.ContainsKey(chamberName))
                {
                    LogService.WriteToErrorLog(GetType().ToString(), "ConnectToChamber", "Unable to connect to chamber. Chamber name not found in configuration file.", null);
                    return;
                }
                if (!chamberToSocketConnectionMap.ContainsKey(chamberName))
                {
                    chamberToSocketConnectionMap.TryAdd(chamberName, new WatlowSocketConnection(chamberToIPAddressMap[chamberName]));
                }
                chamberToSocketConnectionMap[chamberName].Connect();
            }
            catch(Exception e)
            {
                LogService.WriteToErrorLog(GetType().ToString(), "ConnectToChamber", "Unable to connect to chamber. Error Message: " + e.Message, e.StackTrace);
            }
        }

        /// <summary>
        /// Runs on the worker thread until the queue is empty. Each request resolves its channel
        /// and then its chamber, makes sure a connection exists and is up, tries to switch units to
        /// C and writes the set point. Each failure after the channel is found logs and reports
        /// FailedToSetTemperature on the requesting channel, then moves on to the next request.
        /// </summary>
        private void SetTemperatureWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            while (SetTemperatureCollection.Count > 0)
            {

                // Take blocks on an empty queue; here it is reached only after Count showed an
                // item.
                SetTempModel meta = SetTemperatureCollection.Take();
                try
                {
                    // A channel no longer found on any connected controller is dropped with a log
                    // only, since there is no channel to report the failure to.
                    if (meta == null || string.IsNullOrEmpty(meta.ChannelUUID) || GetChannel(meta.ChannelUUID) == null)
                    {
                        LogService.WriteToErrorLog(GetType().ToString(), "SetTemperatureWorker_DoWork", "Unable to parse channel UUID to set temperature.", null);
                        continue;
                    }

                    string chamberName = GetChannel(meta.ChannelUUID)?.ChamberName;
                    // Creates a connection for a chamber that has none yet. The address lookup
                    // throws if the chamber is not configured, and the catch below then fails the
                    // channel.
                    if (!chamberToSocketConnectionMap.ContainsKey(chamberName) &&
                        !chamberToSocketConnectionMap.TryAdd(chamberName, new WatlowSocketConnection(chamberToIPAddressMap[chamberName])))
                    {
                        LogService.WriteToErrorLog(GetType().ToString(), "SetTemperatureWorker_DoWork", "Unable to create connection.", null);
                        GetChannel(meta.ChannelUUID)?.FailedToSetTemperature(meta.SetTempValue.ToString());
                        continue;
                    }

                    if (!chamberToSocketConnectionMap[chamberName].IsConnected()) // may have been disconnected ... try once to reconnect
                    {
                        // TryConnect is tried once. If the chamber is still down, the request
                        // fails now instead of waiting for the timer's reconnect.
                        chamberToSocketConnectionMap[chamberName].TryConnect();

                        if (!chamberToSocketConnectionMap[chamberName].IsConnected())
                        {
                            LogService.WriteToErrorLog(GetType().ToString(), "SetTemperatureWorker_DoWork", "Unable to connect to chamber. Chamber is not connected.", null);
                            GetChannel(meta.ChannelUUID)?.FailedToSetTemperature(meta.SetTempValue.ToString());
                            continue;
                        }
                    }

                    // While the controller reports F, it is asked to switch to C, up to three
                    // times with 3-second pauses. A request can therefore be held for up to 9
                    // seconds, and the set point is written afterwards even if F is still
                    // reported.
                    int numTries = 3;
                    while (numTries > 0 && chamberToSocketConnectionMap[chamberName].GetWatlowCommunicationUnits().Equals("F"))
                    {
                        chamberToSocketConnectionMap[chamberName].SetTemperatureUnitsToC();
                        numTries--;
                        Thread.Sleep(3000);
                    }

                    // A false return from the connection is handled like a failure, with a log and
                    // FailedToSetTemperature.
                    if (!chamberToSocketConnectionMap[chamberName].SetTemperature(meta.SetTempValue))
                    {
                        LogService.WriteToErrorLog(GetType().ToString(), "SetTemperatureWorker_DoWork", "Failed to set temperature to the chamber.", null);
                        GetChannel(meta.ChannelUUID)?.FailedToSetTemperature(meta.SetTempValue.ToString());
                    }
                }
                catch (Exception we)
                {
                    LogService.WriteToErrorLog(GetType().ToString(), "SetTemperatureWorker_DoWork", we.Message, we.StackTrace);
                    if (meta != null && meta.ChannelUUID != null) {
                        GetChannel(meta.ChannelUUID)?.FailedToSetTemperature(meta.SetTempValue.ToString());
                    }
                }
            }
        }

        /// <summary>
        /// Linear search over every channel of every connected controller, where the first match
        /// wins. Returns null and logs when no controller has the UUID, so the worker's repeated
        /// calls for one request each log again.
        /// </summary>
        public Channel GetChannel(string UUID)
        {
            foreach(MasterController mc in MasterControllerService.INSTANCE.ConnectedMasterControllers)
            {
                Channel channel = mc.channels.FirstOrDefault(c => c.UUID == UUID);
                if(channel != null)
                {
                    return channel;
                }
            }
            LogService.WriteToErrorLog(GetType().ToString(), "getChannel", "Unable to find channel with UUID: " + UUID, null);
            return null;
        }

        /// <summary>
        /// Producer side of the queue; it returns right away. The request is added before the lock,
        /// so a worker already running picks it up in its loop.
        /// </summary>
        public void SetTemperature(string channeUUID, float newTempValue)
        {
            SetTemperatureCollection.Add( new SetTempModel(channeUUID, newTempValue) );
            lock (SetTemperatureWorker)
            {
                if (!SetTemperatureWorker.IsBusy)
                {
                    SetTemperatureWorker.RunWorkerAsync();
                }
            }
        }

        /// <summary>
        /// Reads through a connected chamber only. An unknown or disconnected chamber and an
        /// exception from the connection both give an empty string, so callers cannot tell a
        /// missing chamber from a failed read.
        /// </summary>
        public string GetCurentTemperatureOnWatlow(string chamberName)
        {
            try
            {
                if (!IsValid(chamberName))
                {
                    return string.Empty;
                }
                return chamberToSocketConnectionMap[chamberName].GetCurrentTemperature().ToString();
            }
            catch(Exception e)
            {
                LogService.WriteToErrorLog(GetType().ToString(), "GetCurentTemperatureOnWatlow", "Unable to connect to chamber. Error Message: " + e.Message, e.StackTrace);
                return string.Empty;
            }
        }

        /// <summary>
        /// Same guard and empty-string results as the current-temperature read.
        /// </summary>
        public string GetTemperatureSetPointWatlow(string chamberName)
        {
            try
            {
                if (!IsValid(chamberName))
                {
                    return string.Empty;
                }
                return chamberToSocketConnectionMap[chamberName].GetSetPointTemperature().ToString();
            }
            catch (Exception e)
            {
                LogService.WriteToErrorLog(GetType().ToString(), "GetTemperatureSetPointWatlow", "Unable to connect to chamber. Error Message: " + e.Message, e.StackTrace);
                return string.Empty;
            }
        }

        /// <summary>
        /// Returns the connection's result. False also means the chamber is unknown or
        /// disconnected, or that the call threw.
        /// </summary>
        public bool ResetDefaultsToWatlow(string chamberName, bool isStandardChamber)
        {
            try
            {
                if (!IsValid(chamberName))
                {
                    return false;
                }
                return chamberToSocketConnectionMap[chamberName].SetDefaultValues(isStandardChamber);
            }
            catch (Exception e)
            {
                LogService.WriteToErrorLog(GetType().ToString(), "ResetDefaultsToWatlow", e.Message, e.StackTrace);
                return false;
            }
        }

        /// <summary>
        /// Same guard and empty-string results as the other reads.
        /// </summary>
        public string GetWatlowSerialNumber(string chamberName)
        {
            try
            {
                if (!IsValid(chamberName))
                {
                    return string.Empty;
                }
                return chamberToSocketConnectionMap[chamberName].GetWatlowSerialNumber().ToString();
            }
            catch (Exception e)
            {
                LogService.WriteToErrorLog(GetType().ToString(), "GetWatlowSerialNumber", "Unable to connect to chamber. Error Message: " + e.Message, e.StackTrace);
                return string.Empty;
            }
        }

        /// <summary>
        /// Returns the raw units text the connection reports; the worker compares this text with
        /// "F".
        /// </summary>
        public string GetWatlowCommunicationUnits(string chamberName)
        {
            try
            {
                if (!IsValid(chamberName))
                {
                    return string.Empty;
                }
                return chamberToSocketConnectionMap[chamberName].GetWatlowCommunicationUnits();
            }
            catch (Exception e)
            {
                LogService.WriteToErrorLog(GetType().ToString(), "GetWatlowCommunicationUnits", "Unable to connect to chamber. Error Message: " + e.Message, e.StackTrace);
                return string.Empty;
            }
        }

        /// <summary>
        /// Logs on each failed check. A null name makes ContainsKey throw, and the callers' catch
        /// blocks turn that into their empty or false result.
        /// </summary>
        private bool IsValid(string chamberName)
        {
            if (!chamberToSocketConnectionMap.ContainsKey(chamberName) || !chamberToSocketConnectionMap[chamberName].IsConnected())
            {
                LogService.WriteToErrorLog(GetType().ToString(), "IsValid", "Unable to connect to chamber. Chamber is not connected.", null);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Reads only the configured map, so no connection is needed. Returns an empty string when
        /// the chamber is not configured.
        /// </summary>
        public string GetIpAddressOfChamber(string chamberName)
        {
            if(chamberToIPAddressMap.ContainsKey(chamberName))
            {
                return chamberToIPAddressMap[chamberName];
            }
            return string.Empty;
        }

        /// <summary>
        /// False for chambers with no connection object as well as for dropped ones.
        /// </summary>
        public bool IsChamberConnected(string chamberName)
        {
            if (!chamberToSocketConnectionMap.ContainsKey(chamberName))
            {
                return false;
            }
            return chamberToSocketConnectionMap[chamberName].IsConnected();
        }

        /// <summary>
        /// True when the name is configured and has a connection object, whether or not that
        /// connection is currently up.
        /// </summary>
        public bool CheckChannelExists(string chamberName)
        {
            if (string.IsNullOrEmpty(chamberName))
            {
                return false;
            }
            if (!chamberToIPAddressMap.ContainsKey(chamberName))
            {
                return false;
            }
            if (!chamberToSocketConnectionMap.ContainsKey(chamberName))
            {
                return false;
            }
            return true;
        }
    }
}
