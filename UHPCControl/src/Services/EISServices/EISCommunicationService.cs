/*
 * Runs one shared coordinator for EIS devices. It keeps one communication model per device name, a
 * FIFO of pending start requests per device, and one collection of pending stop requests.
 * Start_EIS queues a request and wakes the start worker, which goes device by device and connects
 * the channel at the head of the queue when the device is free and that channel is running with a
 * NEW step. Stop_EIS records a request, and the stop worker later removes it from the start queue
 * and cleans up a connected step. A timer reopens connections, re-wakes both workers and fails
 * connected steps whose device link is down; the workers, the timer, Join and
 * DisconnectRemovedDevices serialize on startStoplock, while queueLock keeps queue additions and
 * queue rebuilds apart.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows;
using UHPC_Control.Models.EISModels;
using System.ComponentModel;
using System.Timers;

namespace UHPC_Control.Services.EISServices
{
    public class EISCommunicationService
    {
        private static readonly Object instanceLock = new Object();
        private static readonly EISCommunicationService instance = new EISCommunicationService();
        /// <summary>
        /// Set only by Join; once it is true, Start_EIS ignores new requests, while stop requests
        /// are still accepted.
        /// </summary>
        private bool STOP_CALLED = false;
        private BackgroundWorker StartEISWorker;
        private BackgroundWorker StopEISWorker;
        /// <summary>
        /// Keyed by device name; the head of each queue is the request that device serves next. The
        /// start worker only peeks at the head, so entries leave a queue only when StopEisDevice
        /// rebuilds it, and a device's entry is removed once its queue empties.
        /// </summary>
        private ConcurrentDictionary<String, ConcurrentQueue<StartStopModelInfo>> EISModelsQueueMap;
        /// <summary>
        /// Holds one communication model per device name; InitializeEISConnections creates them and
        /// DisconnectRemovedDevices removes them.
        /// </summary>
        private ConcurrentDictionary<String, EISDeviceComModel> EISDeviceToCommMap;
        /// <summary>
        /// Both Start_EIS and the start worker consult this collection, so a step that is waiting
        /// to be stopped is not started again.
        /// </summary>
        private BlockingCollection<StartStopModelInfo> EISModelsToStop;
        /// <summary>
        /// Wherever both locks are held, this one is taken before queueLock, as when the stop
        /// worker or Join calls StopEisDevice.
        /// </summary>
        private static Object startStoplock = new Object();
        /// <summary>
        /// Keeps AddToQueue's check-then-enqueue from interleaving with StopEisDevice swapping in a
        /// rebuilt queue; otherwise a request enqueued into the discarded queue would be lost.
        /// </summary>
        private static Object queueLock = new Object();
        private System.Timers.Timer fallBackTimer;

        public static EISCommunicationService INSTANCE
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
        /// Runs once, when the static instance is created; the timer starts here, so fallback
        /// checks begin even before Init is called.
        /// </summary>
        private EISCommunicationService()
        {
            EISModelsQueueMap = new ConcurrentDictionary<String, ConcurrentQueue<StartStopModelInfo>>();
            EISDeviceToCommMap = new ConcurrentDictionary<string, EISDeviceComModel>();
            EISModelsToStop = new BlockingCollection<StartStopModelInfo>();

            StartEISWorker = new BackgroundWorker();
            StopEISWorker = new BackgroundWorker();
            // PingInterval is in seconds and the timer takes milliseconds; for example, a
            // PingInterval of 30 gives 30 * 1000 = 30000 ms between ticks.
            fallBackTimer = new System.Timers.Timer(ConfigurationModel.LoadedConfiguration.PingInterval * 1000);

            StartEISWorker.WorkerSupportsCancellation = true;
            StartEISWorker.DoWork += CheckAndRunEISDevice_DoWork;
            StopEISWorker.WorkerSupportsCancellation = true;
            StopEISWorker.DoWork += CheckAndStopEISDevice_DoWork;
            fallBackTimer.Elapsed += FallBackTimer_Elapsed;
            fallBackTimer.Start();
        }

        /// <summary>
        /// Opens or reopens the connection for every device currently mapped to a channel.
        /// </summary>
        public void Init()
        {
            InitializeEISConnections();
        }

        /// <summary>
        /// Several channels can share one device name, so the map check keeps a single
        /// communication model per name. A known device is reconnected if it is down, and its
        /// multiplexer link is retried when its failure flag is set. The first exception is logged
        /// and ends the whole pass, leaving the remaining channels for the next timer tick.
        /// </summary>
        private void InitializeEISConnections()
        {
            try
            {
                // check for EIS in the system then add them to Map and open connections.
                foreach (var masterController in MasterControllerService.INSTANCE.ConnectedMasterControllers)
                {
                    foreach (var channel in masterController.channels)
                    {
                        if (channel.EisDevice != null)
                        {
                            if (!EISDeviceToCommMap.ContainsKey(channel.EisDevice.DeviceName))
                            {
                                // If another thread added the same name after the ContainsKey
                                // check, TryAdd returns false and the existing model is kept.
                                EISDeviceToCommMap.TryAdd(channel.EisDevice.DeviceName, new EISDeviceComModel(channel.EisDevice.DeviceName, channel.EisDevice.PairedIMX8DeviceName));
                            }
                            else
                            {
                                if (!EISDeviceToCommMap[channel.EisDevice.DeviceName].IsConnected)
                                {
                                    EISDeviceToCommMap[channel.EisDevice.DeviceName].OpenConnection();
                                }

                                //re-initalize the imx8 connection if it failed.
                                if (EISDeviceToCommMap[channel.EisDevice.DeviceName].FailedToOpenMultiplexerConnectionDisplayed)
                                {
                                    EISDeviceToCommMap[channel.EisDevice.DeviceName].OpenMultiplexerConnection();
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LogService.WriteToErrorLog(GetType().ToString(), "InitializeEISConnections", e.Message, e.StackTrace);
            }
        }

        /// <summary>
        /// Returns true only for a known, non-null, connected device; an unknown name or an
        /// exception, which is logged, gives false.
        /// </summary>
        public Boolean IsEisDeviceConnected(String DeviceName)
        {
            try
            {
                if (EISDeviceToCommMap.ContainsKey(DeviceName) && EISDeviceToCommMap[DeviceName] != null && EISDeviceToCommMap[DeviceName].IsConnected)
                {
                    return true;
                }
            }
            catch (Exception e)
            {
                LogService.WriteToErrorLog(GetType().ToString(), "IsEisDeviceConnected", e.Message, e.StackTrace);
            }

            return false;
        }

        /// <summary>
        /// Applies the same checks as IsEisDeviceConnected, and also requires the device's reported
        /// model number to equal PC65000.
        /// </summary>
        public Boolean IsEisDeviceModelNoInterface5000(String DeviceName)
        {
            try
            {
                if (EISDeviceToCommMap.ContainsKey(DeviceName) && EISDeviceToCommMap[DeviceName] != null && EISDeviceToCommMap[DeviceName].IsConnected && EISDeviceToCommMap[DeviceName].GetTalvovioModelNumber() == TalvaRo.gcMODELNO.PC65000)
                {
                    return true;
                }
            }
            catch (Exception e)
            {
                LogService.WriteToErrorLog(GetType().ToString(), "IsEisDeviceModelNoInterface5000", e.Message, e.StackTrace);
            }

            return false;
        }

        /// <summary>
        /// A request is identified by channel UUID, step line number and device name, so the stop
        /// check matches exactly one step of one channel. No check is made for the same request
        /// already being queued. If the start worker is busy, the new entry is served by its
        /// current pass if that pass reaches it, or otherwise by a later pass that RefreshQueue
        /// starts.
        /// </summary>
        public void Start_EIS(String DeviceName, String channelUUID, int LineNumber)
        {
            try
            {
                if (STOP_CALLED)
                {
                    return;
                }

                // check if the model is being commanded to stop
                var model = new StartStopModelInfo(channelUUID, LineNumber, DeviceName);
                if (EISModelsToStop.Contains(model))
                {
                    LogService.WriteToErrorLog(GetType().ToString(), "Start_EIS", "Cannot start channel that's being commanded to stop", "device: " + DeviceName);
                    return;
                }

                AddToQueue(DeviceName, model);
                if (!StartEISWorker.IsBusy)
                {
                    StartEISWorker.RunWorkerAsync();
                }
            }
            catch (Exception e)
            {
                LogService.WriteToErrorLog(GetType().ToString(), "RunEisDevice", e.Message, e.StackTrace);
            }
        }

        /// <summary>
        /// Only records the request; removal from the start queue and cleanup happen in the stop
        /// worker. A request equal to one already pending is dropped, and this path does not check
        /// STOP_CALLED.
        /// </summary>
        public void Stop_EIS(String ChannelUUID, int LineNumber, String DeviceName)
        {
            var stopModel = new StartStopModelInfo(ChannelUUID, LineNumber, DeviceName);
            if (EISModelsToStop.Contains(stopModel))
            {
                return;
            }
            EISModelsToStop.Add(stopModel);

            if (!StopEISWorker.IsBusy)
            {
                StopEISWorker.RunWorkerAsync();
            }
        }

        /// <summary>
        /// On each tick, under startStoplock, this reconnects devices and re-wakes the start
        /// worker. When any start queue exists, it also cleans up as FAILED the step of every
        /// device whose link, or configured IMX8 link, is down while its channel's step is still
        /// CONNECTED. The early return when no queues exist also skips the stop-worker check, which
        /// otherwise runs after the lock is released.
        /// </summary>
        private void FallBackTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            try
            {
                lock (startStoplock)
                {
                    // attempt to connect if not connected and get pending EIS from disconected eis
                    InitializeEISConnections();
                    RefreshQueue();

                    if (EISModelsQueueMap.Count == 0)
                    {
                        return;
                    }

                    foreach (var eisDevice in EISDeviceToCommMap.Values)
                    {
                        if (!eisDevice.IsConnected || !eisDevice.IsIMX8ConnectedIfConfigured)
                        {
                            if(eisDevice.uhpcChannel != null)
                            {
                                if(eisDevice.uhpcChannel?.step?.EisStepStatus == EIS_STEP_STATUS.CONNECTED)
                                {
                                    eisDevice.Cleanup(EIS_STEP_STATUS.FAILED);
                                }
                            }
                        }
                    }
                }
                if (EISModelsToStop.Any() && !StopEISWorker.IsBusy)
                {
                    StopEISWorker.RunWorkerAsync();
                }
            }
            catch (Exception ex)
            {
                LogService.WriteToErrorLog(GetType().ToString(), "FallBackTimer_Elapsed", ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// Makes one pass over all device queues and reads each head with First, which does not
        /// remove it. A head with a pending stop is skipped, and a device already holding a
        /// CONNECTED channel only gets its queue positions refreshed. Otherwise the head's channel
        /// must exist, be running and have a NEW step before Connect is called. The one-second
        /// sleep runs inside the lock for each device, so with three queued devices a pass takes at
        /// least three seconds while the timer and the stop worker wait.
        /// </summary>
        private void CheckAndRunEISDevice_DoWork(object sender, DoWorkEventArgs e)
        {
            foreach (var map in EISModelsQueueMap)
            {
                lock (startStoplock)
                {
                    // we must sleep before checking the queue to make sure that stop worker is registered if it was called.
                    Thread.Sleep(1000);

                    var model = map.Value?.First();
                    if (EISModelsToStop.Contains(model))
                    {
                        continue;
                    }

                    if (EISDeviceToCommMap[map.Key].uhpcChannel != null && EISDeviceToCommMap[map.Key].uhpcChannel.step.EisStepStatus == EIS_STEP_STATUS.CONNECTED)
                    {
                        SetQueuePositions(map.Key);
                        continue;
                    }

                    var uhpcChannel = GetChannel(model.ChannelUUID);

                    // check whether this channel exists and is running
                    if (uhpcChannel == null || !uhpcChannel.IsRunning || uhpcChannel.step?.EisStepStatus != EIS_STEP_STATUS.NEW)
                    {
                        continue;
                    }

                    // The display is set before Connect so the channel shows that initialization
                    // is under way during the connect attempt.
                    uhpcChannel.SetStepDisplay("EIS Initializing");
                    EISDeviceToCommMap[map.Key].Connect(uhpcChannel.CurrentProtocolStep.EISModel, uhpcChannel, model.EisStepLineNumber);
                    // Positions are refreshed only when Connect left this device with a CONNECTED
                    // channel; otherwise the initializing text set above stays.
                    if (EISDeviceToCommMap[map.Key].uhpcChannel != null && EISDeviceToCommMap[map.Key].uhpcChannel.step.EisStepStatus == EIS_STEP_STATUS.CONNECTED)
                    {
                        SetQueuePositions(map.Key);
                    }
                }
            }
        }

        /// <summary>
        /// Searches linearly through every channel of every connected master controller; the first
        /// UUID match wins, and null means no connected channel has that UUID.
        /// </summary>
        private Channel GetChannel(String channelUUID)
        {
            foreach (var masterController in MasterControllerService.INSTANCE.ConnectedMasterControllers)
            {
                foreach (var channel in masterController.channels)
                {
                    if (channel.UUID == channelUUID)
                    {
                        return channel;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Drains all pending stops under startStoplock, then lets RefreshQueue restart the start
        /// worker for what remains. The outer loop repeats if new stops arrived during
        /// RefreshQueue. Take runs only after Any reports an item, and no other code here takes
        /// from the collection, so Take does not wait.
        /// </summary>
        private void CheckAndStopEISDevice_DoWork(object sender, DoWorkEventArgs e)
        {
            do
            {
                lock (startStoplock)
                {
                    while (EISModelsToStop.Any())
                    {
                        var model = EISModelsToStop.Take();
                        StopEisDevice(model);
                        Thread.Sleep(10); //allow other channle to be added to the queue.
                    }
                }

                RefreshQueue();
            } while (EISModelsToStop.Any());
        }

        private void StopEisDevice(StartStopModelInfo modelToStop)
        {
            try
            {
                if (!EISModelsQueueMap.ContainsKey(modelToStop.DeviceName))
                {
                    return;
                }
                
                var uhpcChannel = GetChannel(modelToStop.ChannelUUID);

                if(uhpcChannel == null)
                {
                    LogService.WriteToErrorLog(GetType().ToString(), "StopEisDevice", "Failed to fetch channel with UUID:" + modelToStop.ChannelUUID + ", for EIS: " + modelToStop.DeviceName, String.Empty);
                    return;
                }

                // The lock has no braces, so it covers the whole if block that follows, including
                // the queue swap.
                lock (queueLock)
                if (EISModelsQueueMap.ContainsKey(modelToStop.DeviceName))
                {
                    var newModelsQueue = new ConcurrentQueue<StartStopModelInfo>();
                    
                    foreach (var model in EISModelsQueueMap[modelToStop.DeviceName])
                    {
                        // if requested to stop a step that is connected
                        if (modelToStop.ChannelUUID == model.ChannelUUID && modelToStop.EisStepLineNumber == model.EisStepLineNumber)
                        {
                            // if it's connected, stop it immediately
                            if (uhpcChannel.step.EisStepStatus == EIS_STEP_STATUS.CONNECTED)
                            {
                                EISDeviceToCommMap[modelToStop.DeviceName].Cleanup(EIS_STEP_STATUS.STOPPED_USER);
                            }

                            // if still pending queue, clear it
                            if (uhpcChannel.step.EisStepStatus != EIS_STEP_STATUS.CONNECTED)
                            {
                                uhpcChannel.step.IsEisStopped = true;
                                if (!uhpcChannel.IsRunningOrSuspended)
                                {
                                    uhpcChannel.ActiveStepDisplay = "---";
                                }
                                
                                if (EISDeviceToCommMap[modelToStop.DeviceName].uhpcChannel != null && EISDeviceToCommMap[modelToStop.DeviceName].uhpcChannel.UUID.Equals(uhpcChannel.UUID))
                                {
                                    EISDeviceToCommMap[modelToStop.DeviceName].uhpcChannel = null;
                                }
                            }

                        }
                        // we still need the remaining ones...
                        else
                        {
                            newModelsQueue.Enqueue(model);
                        }
                    }

                    // Queue (Map) is empty after processing dev comm, remove from Eis Models Map
                    if (newModelsQueue.Count == 0)
                    {
                        ConcurrentQueue<StartStopModelInfo> OutModelsQueue;
                        // if for some reason fails to remove, not a big deal since we need a queue element anyways when adding a new eis device
                        EISModelsQueueMap.TryRemove(modelToStop.DeviceName, out OutModelsQueue);
                    }
                    // Queue (Map) greater than 0, set back
                    else
                    {
                        EISModelsQueueMap[modelToStop.DeviceName] = newModelsQueue;
                        SetQueuePositions(modelToStop.DeviceName);
                    }
                }
            }
            catch (Exception e)
            {
                LogService.WriteToErrorLog(GetType().ToString(), "StopEisDevice", e.Message, e.StackTrace);
            }
        }

        /// <summary>
        /// Restart the start worker if jobs are queued and any Eis Device is connected
        /// </summary>
        private void RefreshQueue()
        {
            try
            {
                if (EISModelsQueueMap.Count == 0)
                {
                    return;
                }

                // One connected device is enough to wake the worker, hence the break; the worker
                // itself still visits every queued device.
                foreach (var deviceName in EISDeviceToCommMap.Keys)
                {
                    if (EISDeviceToCommMap[deviceName].IsConnected)
                    {
                        if (!StartEISWorker.IsBusy)
                        {
                            StartEISWorker.RunWorkerAsync();
                        }
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                LogService.WriteToErrorLog(GetType().ToString(), "RefreshQueue", ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// Creates the device's queue on its first request, then recomputes positions so channels
        /// show their place straight away.
        /// </summary>
        private void AddToQueue(String DeviceName, StartStopModelInfo model)
        {
            try
            {
                lock (queueLock)
                {
                    if (EISModelsQueueMap.ContainsKey(DeviceName))
                    {
                        EISModelsQueueMap[DeviceName].Enqueue(model);
                    }
                    else
                    {
                        var infoQueue = new ConcurrentQueue<StartStopModelInfo>();
                        infoQueue.Enqueue(model);

                        EISModelsQueueMap.TryAdd(DeviceName, infoQueue);
                    }

                    SetQueuePositions(DeviceName);
                }
            }
            catch (Exception e)
            {
                LogService.WriteToErrorLog(GetType().ToString(), "AddToQueue", e.Message, e.StackTrace);
            }
        }

        /// <summary>
        /// A channel's position is the index of its first entry in the device queue, counting every
        /// entry before it; for example, the queue [X, Y, X, Z] gives X 0, Y 1 and Z 3. Only
        /// enabled, running channels with an EIS device are considered. One at position 0 whose
        /// display starts with the queue text switches to initializing, one at a nonzero position
        /// shows its number, and any other channel's display is left alone.
        /// </summary>
        public void SetQueuePositions(String DeviceName)
        {
            try
            {
                if (!EISModelsQueueMap.ContainsKey(DeviceName))
                {
                    return;
                }

                Dictionary<String, int> queuedChannelPosition = new Dictionary<string, int>();

                int i = 0;
                foreach (var modelInfo in EISModelsQueueMap[DeviceName])
                {
                    if (!queuedChannelPosition.ContainsKey(modelInfo.ChannelUUID))
                    {
                        queuedChannelPosition.Add(modelInfo.ChannelUUID, i);
                    }
                    i++;
                }

                foreach (var masterController in MasterControllerService.INSTANCE.ConnectedMasterControllers)
                {
                    foreach (var channel in masterController.channels)
                    {
                        if (channel.IsEnabled && channel.EisDevice != null && channel.IsRunning)
                        {
                            if (queuedChannelPosition.ContainsKey(channel.UUID) && queuedChannelPosition[channel.UUID] == 0 && channel.ActiveStepDisplay.StartsWith("EIS step in Queue"))
                            {
                                channel.SetStepDisplay("EIS step Initializing");
                            }
                            else if (queuedChannelPosition.ContainsKey(channel.UUID) && queuedChannelPosition[channel.UUID] !=0 )
                            {
                                channel.SetStepDisplay("EIS step in Queue(" + queuedChannelPosition[channel.UUID] + ") ");
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LogService.WriteToErrorLog(GetType().ToString(), "SetQueuePositions", e.Message, e.StackTrace);
            }
        }

        /// <summary>
        /// Blocks new starts, stops the timer and disposes both workers. Then, under startStoplock,
        /// it stops every queued request directly rather than through the stop worker, and
        /// disconnects every known device.
        /// </summary>
        internal void Join()
        {
            STOP_CALLED = true;
            fallBackTimer?.Stop();
            if (StartEISWorker != null)
            {
                StartEISWorker.Dispose();
            }

            if (StopEISWorker != null)
            {
                StopEISWorker.Dispose();
            }

            lock (startStoplock)
            {
                // The Keys property of a ConcurrentDictionary returns a snapshot, so StopEisDevice
                // replacing or removing entries during this loop does not disturb the enumeration.
                foreach (var deviceQueueName in EISModelsQueueMap.Keys)
                {
                    foreach (var model in EISModelsQueueMap[deviceQueueName])
                    {
                        StopEisDevice(model);
                    }
                }

                foreach (var deviceName in EISDeviceToCommMap.Keys)
                {
                    EISDeviceToCommMap[deviceName].Disconnect();
                }
            }
        }

        /// <summary>
        /// this is called when chamber mapping are removed on start or from when the settings window. It makes sure that we don't open extra
        /// connections to check for connected state.
        /// </summary>
        internal void DisconnectRemovedDevices()
        {
            try
            {
            // Builds the set of device names still referenced by any channel; every other
            // communication model is disconnected and removed.
            HashSet<String> activeEisDevices = new HashSet<string>();
            // collect the EIS devices still mapped to channels in the system.
            foreach (var masterController in MasterControllerService.INSTANCE.ConnectedMasterControllers)
            {
                foreach (var channel in masterController.channels)
                {
                    if (channel.EisDevice != null && !activeEisDevices.Contains(channel.EisDevice.DeviceName))
                    {
                        activeEisDevices.Add(channel.EisDevice.DeviceName);
                    }
                }
            }

            lock(startStoplock)
            {
                // Iterates over a copy of the keys because entries are removed inside the loop.
                foreach(var deviceName in new HashSet<String>(EISDeviceToCommMap.Keys))
                {
                    if(!activeEisDevices.Contains(deviceName))
                    {
                        EISDeviceToCommMap[deviceName].Disconnect();
                        EISDeviceComModel eisDeviceComModel;
                        EISDeviceToCommMap.TryRemove(deviceName, out eisDeviceComModel);
                    }
                }
            }
            }
            catch(Exception e)
            {
                LogService.WriteToErrorLog(GetType().ToString(), "DisconnectRemovedDevices", e.Message, e.StackTrace);
            }
        }

        /// <summary>
        /// Identifies one start or stop request. Equals and GetHashCode use the same three fields,
        /// so Contains on the stop collection and the duplicate check in Stop_EIS match by value
        /// rather than by reference.
        /// </summary>
        class StartStopModelInfo
        {
            public string DeviceName { get; set; }
            public string ChannelUUID { get; set; }
            public int EisStepLineNumber { get; set; }

            public StartStopModelInfo(string channelUUID, int eisStepLineNumber, string deviceName)
            {
                ChannelUUID = channelUUID;
                EisStepLineNumber = eisStepLineNumber;
                DeviceName = deviceName;
            }

            public override bool Equals(object obj)
            {
                var model = obj as StartStopModelInfo;
                return model != null &&
                       ChannelUUID == model.ChannelUUID &&
                       DeviceName == model.DeviceName &&
                       EisStepLineNumber == model.EisStepLineNumber;
            }

            public override int GetHashCode()
            {
                var hashCode = -129092416;
                hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(ChannelUUID);
                hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(DeviceName);
                hashCode = hashCode * -1521134295 + EisStepLineNumber.GetHashCode();
                return hashCode;
            }
        }
    }
}
