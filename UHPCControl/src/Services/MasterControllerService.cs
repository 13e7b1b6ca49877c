/*
 * Keeps one process-wide list of master controller connections built from the loaded
 * configuration, along with the operations that read or change their per-channel settings. Start
 * creates one controller per configured address and starts two timers: every 5 seconds one retries
 * dropped sockets and refreshes channel module status, and the other pings every controller at the
 * configured interval. OnConnect queues a controller's address once, and a third 5-second timer
 * started by StartAskToUseSnapshotsTimer drains that queue into snapshot prompts. Timer handlers
 * loop over a copy of the list taken under _lock. Chamber-name, EIS and notes edits are made on
 * each controller's address channel configurations and written back through the loaded
 * configuration; the bulk chamber and EIS updates then copy the stored values onto the live
 * Channel objects.
 */
using System;
using System.CodeDom;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xaml;
using UHPC_Control.Models;
using UHPC_Control.Services;
using System.Timers;
using FirstFloor.ModernUI.Windows.Controls;
using System.Windows;
using FirstFloor.ModernUI.Presentation;
using UHPC_Control.Models.EISModels;
using System.Data;
using UHPC_Control;
using System.Diagnostics;

namespace UHPC_Control.Services
{
    public class MasterControllerService
    {
        /// <summary>
        /// The single shared instance, since the constructor is private; code below that goes
        /// through INSTANCE reaches this same object.
        /// </summary>
        public static MasterControllerService INSTANCE { get; } = new MasterControllerService();

        private readonly object _lock = new object();
        /// <summary>
        /// The getter hands back the live list, not a copy, so the lock covers only reading the
        /// field; code that loops over or changes the list from a timer thread uses
        /// CopyOfConnectedMasterControllers or takes _lock itself.
        /// </summary>
        public List<MasterController> ConnectedMasterControllers { 
            get 
            { 
                lock(_lock)
                {
                    return connectedMasterControllers;
                }
            }
            set
            {
                connectedMasterControllers = value;
            }
        } 
        private List<MasterController> connectedMasterControllers = new List<MasterController> ();

        /// <summary>
        /// Addresses of controllers that still need the snapshot prompt; OnConnect adds to it and
        /// AskToUseSnapshotsTimerEvent drains it, and newlyConnectedIPsLock is held when adding to
        /// it or replacing it.
        /// </summary>
        private ConcurrentBag<string> newlyConnectedIPs = new ConcurrentBag<string>();
        private readonly object newlyConnectedIPsLock = new object();
        /// <summary>
        /// Set by Start; GetSelectedMasterController also reads it to decide whether it can still
        /// build the list lazily before falling back to a default controller.
        /// </summary>
        private bool started = false;
        private Timer AskToLoadFromSnapshotTimer;

        private MasterControllerService()
        {
        }

        public void Start()
        {
            // A second call returns here without creating the controllers or timers again.
            if (started)
            {
                return;
            }
            started = true;
            StartAllConnections();
        }

        /// <summary>
        /// Resolution order: the controller whose IP equals MainWindow's _IPAddress; otherwise the
        /// first in the list, which also becomes the selection; otherwise, if Start has not run,
        /// start and retry; otherwise a new default controller. For example, with an empty list, no
        /// Start yet and two configured addresses, Start adds both and the retry returns the one
        /// matching _IPAddress, or the first.
        /// </summary>
        public MasterController GetSelectedMasterController()
        {
            foreach (var m in ConnectedMasterControllers)
            {
                if(m.GetIPAddress() == MainWindow.INSTANCE._IPAddress)
                {
                    return m;
                }
            }
            if (ConnectedMasterControllers.Count > 0)
            {
                //there's at least 1 master controller to select, just select the first one in the list
                LogService.WriteToErrorLog(nameof(MasterControllerService), nameof(GetSelectedMasterController), "Selected Master Controller not found, defaulting to first controller in list", "");
                // Writing the chosen IP back means later calls match in the first loop and skip
                // this log entry.
                MainWindow.INSTANCE._IPAddress = ConnectedMasterControllers[0].GetIPAddress();
                return ConnectedMasterControllers[0];
            }
            if (!started)
            {
                Start();
                // This cannot recurse again, because Start sets started before building the list;
                // if the configuration lists no addresses, the retry reaches the default branch.
                return GetSelectedMasterController();
            }
            LogService.WriteToErrorLog(nameof(MasterControllerService), nameof(GetSelectedMasterController), "Selected Master Controller not found, creating default", "");
            // The default is built from MasterControllerAddress.BuildDefault, added under the
            // lock, made the selection through _IPAddress and has its loaded snapshots reset.
            MasterController m2 = new MasterController(MasterControllerAddress.BuildDefault());
            lock (_lock)
            {
                INSTANCE.ConnectedMasterControllers.Add(m2);
            }
            MainWindow.INSTANCE._IPAddress = m2.GetIPAddress();
            m2.SnapShotService.resetLoadedSnapShots();
            return m2;
        }

        /// <summary>
        /// A copy of the connected controllers taken under the lock, for timer threads to loop over
        /// while the list may change.
        /// </summary>
        private List<MasterController> CopyOfConnectedMasterControllers()
        {
            lock (_lock)
            {
                // ToList makes a new list, so adds and removals by other threads do not disturb a
                // loop over the copy; the controller objects themselves are still shared.
                return connectedMasterControllers.ToList();
            }
        }

        /// <summary>
        /// Returns the first controller whose IP matches exactly, or null; unlike
        /// GetSelectedMasterController it never creates a default.
        /// </summary>
        public MasterController GetMasterControllerByIP(string IPAddress)
        {
            foreach (MasterController m in ConnectedMasterControllers)
            {
                if (m.GetIPAddress() == IPAddress)
                {
                    return m;
                }
            }
            return null;
        }

        private Timer ResetTimer;
        private Timer pingTimer;

        private void StartAllConnections()
        {
            // Controllers are added in configured order, so the first configured address is the
            // one GetSelectedMasterController falls back to.
            foreach (MasterControllerAddress IP in ConfigurationModel.LoadedConfiguration.IPAddressList)
            {
                ConnectedMasterControllers.Add(new MasterController(IP));
            }
            // System.Timers.Timer raises Elapsed on thread-pool threads and repeats by default, so
            // these handlers run alongside UI-thread changes to the list.
            ResetTimer = new Timer(5000);
            ResetTimer.Elapsed += CheckReconnect;
            ResetTimer.Start();

            // PingInterval is in seconds: a value of 10 gives 10000 ms.
            pingTimer = new Timer(ConfigurationModel.LoadedConfiguration.PingInterval * 1000);
            pingTimer.Elapsed += PingAllControllers;
            pingTimer.Start();
        }

        private void PingAllControllers(object sender, ElapsedEventArgs e)
        {
            // The interval is read again on each tick, so a changed PingInterval takes effect
            // without recreating the timer.
            pingTimer.Interval = ConfigurationModel.LoadedConfiguration.PingInterval * 1000;
            List<MasterController> controllers = CopyOfConnectedMasterControllers();
            foreach (MasterController m in controllers)
            {
                m.SocketConnectionToEthernetController.Ping();
            }

        }

        /// <summary>
        /// On each tick, any controller whose socket reports it is not connected gets a reconnect
        /// attempt. Every controller that has a socket, connected or not, then has its channel
        /// module status refreshed. Controllers with no socket are skipped.
        /// </summary>
        private void CheckReconnect(object sender, ElapsedEventArgs e)
        {
            List<MasterController> controllers = CopyOfConnectedMasterControllers();
            foreach (MasterController c in controllers)
            {
                if (c.SocketConnectionToEthernetController != null)
                {
                    if(!c.SocketConnectionToEthernetController.IsConnected())
                    {
                        c.SocketConnectionToEthernetController.TryConnect();
                    }
                    c.SocketConnectionToEthernetController.UpdateChannelModuleStatus();
                } 
            }
        }

        /// <summary>
        /// Resets every controller's loaded snapshots and then polls the queue filled by OnConnect
        /// every 5 seconds.
        /// </summary>
        public void StartAskToUseSnapshotsTimer()
        {
            //if a new controller does connect, we need it to refresh its snapshots
            foreach (MasterController m in ConnectedMasterControllers)
            {
                m.SnapShotService.resetLoadedSnapShots();
            }
            AskToLoadFromSnapshotTimer = new Timer(5000);
            AskToLoadFromSnapshotTimer.Elapsed += AskToUseSnapshotsTimerEvent;
            // Setting Enabled and calling Start both start the timer.
            AskToLoadFromSnapshotTimer.Enabled = true;
            AskToLoadFromSnapshotTimer.Start();
        }

        /// <summary>
        /// An empty queue or an open software-update popup ends the tick with nothing taken, so the
        /// same addresses are tried again 5 seconds later.
        /// </summary>
        private void AskToUseSnapshotsTimerEvent(object sender, ElapsedEventArgs e)
        {
            if (newlyConnectedIPs.Count == 0)
            {
                return;
            }
            if (SoftwareUpdatesService.INSTANCE.popupWindowOpen)
            {
                return;
            }
            //need to stop the timer here so that we can process everything in the queue
            AskToLoadFromSnapshotTimer.Stop();

            // Only the first controller found with an open snapshot view is handled, because both
            // paths break. If its address is queued, every copy of that address is removed. In
            // either case nothing is prompted on this tick.
            bool isAnySnapshotViewOpen = false;
            List<MasterController> controllers = CopyOfConnectedMasterControllers();
            foreach (MasterController masterController in controllers)
            {
                if (masterController.SnapShotService.snapShotViewOpen)
                {
                    isAnySnapshotViewOpen = true;
                    //if any view is open, it'll just refresh when the user saves which'll also refresh everything, and the timer will be started after that
                    if (!newlyConnectedIPs.Contains(masterController.GetIPAddress()))
                    {
                        break;
                    }
                    //update the collection of newly connect addresses and clear all which are already being viewed
                    lock (newlyConnectedIPsLock)
                    {
                        // ConcurrentBag cannot remove an item by value, so a new bag is built
                        // without that address.
                        newlyConnectedIPs = new ConcurrentBag<string>(newlyConnectedIPs.Where(ip => ip != masterController.GetIPAddress()));
                    }
                    break;
                }
            }
            // When a view is open the remaining queue is kept for a later tick. TryTake removes
            // items in no set order, so prompts need not follow connection order, and an address
            // that matches no current controller is dropped without a prompt.
            while (!isAnySnapshotViewOpen && newlyConnectedIPs.TryTake(out var ip))
            {
                foreach (MasterController masterController in controllers)
                {
                    if (masterController.GetIPAddress() == ip)
                    {
                        masterController.SnapShotService.AskToUseSnapshot();
                        break;
                    }
                }
            }
            // The timer restarts whether or not anything was prompted.
            AskToLoadFromSnapshotTimer.Start();
        }

        /// <summary>
        /// Returns true as soon as any controller reports running channels, and false for an empty
        /// list.
        /// </summary>
        public bool AreChannelsRunning()
        {
            foreach (MasterController m in ConnectedMasterControllers)
            {
                if (m.AreChannelsRunning())
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// The buffer-size check runs only when the controller has not already checked it and has
        /// no running channels. The snapshot prompt is queued at most once per controller because
        /// AlreadyAskedForSnapShots is set before the address is added, so reconnecting the same
        /// controller does not queue it again.
        /// </summary>
        public void OnConnect(MasterController masterController)
        {
            if (!masterController.AlreadyCheckedBufferSize && !masterController.AreChannelsRunning())
            {
                masterController.SocketConnectionToEthernetController?.CheckAndUpdateBufferSize(masterController.GetIPAddress(), masterController.masterControllerAddress.numberOfChannels);
            }
            if (masterController.AlreadyAskedForSnapShots)
            {
                return;
            }
            masterController.AlreadyAskedForSnapShots = true;
            lock (INSTANCE.newlyConnectedIPsLock)
            {
                INSTANCE.newlyConnectedIPs.Add(masterController.GetIPAddress());
            }
        }

        /// <summary>
        /// Matches controllers to configured addresses by UUID. A match with a changed IP, name,
        /// charger or channel count is updated in place, a controller with no match is removed, and
        /// an address with no controller gets a new one. For example, with connected A(UUID1) and
        /// B(UUID2) and configured A'(UUID1, new IP) and C(UUID3), A is updated, B is removed and C
        /// is added. The method returns false only when nothing at all changed.
        /// </summary>
        public bool ReconfigureIPAddresses()
        {
            bool reconfigured = false;
            lock(_lock) 
            {
                // Starts as every configured address; each matched one is removed below, so what
                // remains are addresses that need a new controller.
                List<MasterControllerAddress> newList = ConfigurationModel.LoadedConfiguration.IPAddressList.ToList();
                List<MasterController> controllersToRemove = new List<MasterController>();
                foreach (MasterController controller in INSTANCE.ConnectedMasterControllers)
                {
                    bool found = false;
                    foreach (MasterControllerAddress newAddress in ConfigurationModel.LoadedConfiguration.IPAddressList)
                    {
                        if (controller.masterControllerAddress.UUID == newAddress.UUID)
                        {
                            if (controller.masterControllerAddress.IP != newAddress.IP
                                || controller.masterControllerAddress.SystemName != newAddress.SystemName
                                || controller.masterControllerAddress.charger != newAddress.charger
                                || controller.masterControllerAddress.numberOfChannels != newAddress.numberOfChannels)
                            {
                                controller.IPAddressChange(newAddress);
                                reconfigured = true;
                            }
                            newList.Remove(newAddress);
                            found = true;
                            break;
                        }
                    }
                    if (!found)
                    {
                        controllersToRemove.Add(controller);
                    }
                }
                // Removals are done after the loop because the list cannot be changed while it is
                // being enumerated.
                foreach (MasterController removableController in controllersToRemove)
                {
                    // This is set even if the user then declines the removal.
                    reconfigured = true;
                    if (removableController.AreChannelsRunning())
                    {
                        //calling Disconnect() here is unsafe because other channels need to use it, but if there's a confirmed disconnect, the reconfigure button would be diabled
                        ModernDialog AreYouSure = new ModernDialog() { Content = HelperMethods.GetTextBlockWithWrapping("Are you sure you would like to remove system: " + removableController.GetSystemName() + "? It could cause interruptions with cells running.") };
                        AreYouSure.Buttons = new System.Windows.Controls.Button[] { AreYouSure.YesButton, AreYouSure.NoButton };
                        AreYouSure.ShowDialog();
                        // A dialog closed without a choice, or answered No, keeps the controller
                        // connected and in the list.
                        if(!AreYouSure.DialogResult.HasValue)
                        {
                            continue;
                        } else
                        {
                            if (!AreYouSure.DialogResult.Value)
                            {
                                continue;
                            }
                        }    
                    }
                    removableController.Disconnect();
                    ConnectedMasterControllers.Remove(removableController);
                    // Clearing the selection makes GetSelectedMasterController fall back to the
                    // first remaining controller.
                    if (removableController.GetIPAddress() == MainWindow.INSTANCE._IPAddress)
                    {
                        MainWindow.INSTANCE._IPAddress = string.Empty;
                    }
                }
                foreach (MasterControllerAddress newAddress in newList)
                {
                    reconfigured = true;
                    MasterController controller = new MasterController(newAddress);
                    ConnectedMasterControllers.Add(controller);
                    controller.SnapShotService.resetLoadedSnapShots();
                }
            }
            return reconfigured;
        }

        /// <summary>
        /// Compares with string.Equals, which is case-sensitive and ordinal. Every non-null
        /// controller's address is queued for writing, changed or not, so the configuration is
        /// updated in one call; the live channels are then refreshed from the stored values.
        /// </summary>
        public void RemoveChamberNameForAllControllers(string ChamberName)
        {
            //get all of the master controllers that need to be written, but only write once at the end
            List<MasterControllerAddress> MasterControllerAddressesToWrite = new List<MasterControllerAddress>();
            foreach (MasterController m in ConnectedMasterControllers)
            {
                if (m == null || m.masterControllerAddress == null)
                {
                    continue;
                }
                foreach (int i in m.masterControllerAddress.ChannelConfigurations.Keys)
                {
                    if (m.masterControllerAddress.ChannelConfigurations[i].ChamberName.Equals(ChamberName))
                    {
                        m.masterControllerAddress.ChannelConfigurations[i].ChamberName = string.Empty;
                    }
                }
                MasterControllerAddressesToWrite.Add(m.masterControllerAddress);
            }
            ConfigurationModel.LoadedConfiguration.UpdateMasterControllerAddressList(MasterControllerAddressesToWrite);
            UpdateChambersInChannels();
        }

        /// <summary>
        /// Copies each channel's chamber name from its stored configuration, found by channel
        /// number, onto the live Channel object.
        /// </summary>
        private void UpdateChambersInChannels()
        {
            foreach (MasterController m in ConnectedMasterControllers)
            {
                if (m == null || m.masterControllerAddress == null)
                {
                    continue;
                }
                foreach (Channel channel in m.channels)
                {
                    channel.ChamberName = m.GetChannelConfiguration(channel.MyChannelNumber).ChamberName;
                }
            }
        }

        /// <summary>
        /// Each configuration is looked up once, so chained entries are not followed: with
        /// {"Oven1":"Oven2","Oven2":"Oven3"}, a channel on Oven1 becomes Oven2 and one on Oven2
        /// becomes Oven3. Names not in the map are kept.
        /// </summary>
        public void ReplaceChamberNamesForAllControllers(Dictionary<String,String> OldToNewChamberNameMap)
        {
            //get all of the master controllers that need to be written, but only write once at the end
            List<MasterControllerAddress> MasterControllerAddressesToWrite = new List<MasterControllerAddress>();
            foreach (MasterController m in ConnectedMasterControllers)
            {
                if (m == null || m.masterControllerAddress == null)
                {
                    continue;
                }
                foreach (int i in m.masterControllerAddress.ChannelConfigurations.Keys)
                {
                    String FromChamberName = m.masterControllerAddress.ChannelConfigurations[i].ChamberName;
                    if (OldToNewChamberNameMap.ContainsKey(FromChamberName)) 
                    {
                        m.masterControllerAddress.ChannelConfigurations[i].ChamberName = OldToNewChamberNameMap[FromChamberName];
                    }
                }
                MasterControllerAddressesToWrite.Add(m.masterControllerAddress);
            }
            ConfigurationModel.LoadedConfiguration.UpdateMasterControllerAddressList(MasterControllerAddressesToWrite);
            UpdateChambersInChannels();
        }

        /// <summary>
        /// Every channel is written into the selected controller's configuration by channel number,
        /// whichever controller the Channel came from, and only that controller's address is saved.
        /// If an exception is thrown partway, the earlier in-memory edits stay but are not saved.
        /// </summary>
        public void UpdateChamberName(List<Channel> selectedItems)
        {
            if (selectedItems == null || selectedItems.Count <= 0)
            {
                return;
            }
            try
            {
                foreach (Channel channel in selectedItems)
                {
                    GetSelectedMasterController().GetChannelConfiguration(channel.MyChannelNumber).ChamberName = channel.ChamberName;
                }
                ConfigurationModel.LoadedConfiguration.UpdateMasterControllerAddress(GetSelectedMasterController().masterControllerAddress);
            } catch (Exception e)
            {
                LogService.WriteToErrorLog(this.GetType().ToString(), nameof(UpdateChamberName), "Error updating chamber name", e.StackTrace);
            }

        }

        /// <summary>
        /// Keys are channel UUIDs and values are the device to assign, where null unassigns. A
        /// first pass finds conflicts and lists them in sb, and a dialog can cancel the update. A
        /// second pass writes every entry into the channel configurations, saves all controllers
        /// and copies the devices onto the live channels. Only entries in the map are compared with
        /// each other; configurations outside it are not searched.
        /// </summary>
        public void UpdateEISDevice(Dictionary<String, EISDeviceInfoModel> channelToInfoMap)
        {
            if (channelToInfoMap == null || channelToInfoMap.Count == 0)
            {
                return;
            }
            HashSet<EISDeviceInfoModel> devices = new HashSet<EISDeviceInfoModel>(channelToInfoMap.Values);
            try
            {
                StringBuilder sb = new StringBuilder(); 
                bool isAnyChannelIsRunning = false;
                // The outer loop runs over a copy of the keys because the inner loop writes null
                // into the map.
                foreach(String channelUUID in channelToInfoMap.Keys.ToList())
                {
                    ChannelConfigurationModel config = GetChannelConfigurationByUUID(channelUUID);
                    if (config == null)
                    {
                        LogService.WriteToErrorLog(this.GetType().ToString(), nameof(UpdateEISDevice), "Channel not found", "Channel UUID: " + channelUUID);
                        continue;
                    }
                    // True only when the new value differs from the stored one in either
                    // direction: stored null and new D is true, stored D and new null is true, and
                    // D on both sides is false, so unchanged entries skip the conflict checks.
                    if ((config.EisDevice != null && !config.EisDevice.Equals(channelToInfoMap[channelUUID])) || (channelToInfoMap[channelUUID] != null && !channelToInfoMap[channelUUID].Equals(config.EisDevice)))
                    {
                        //check to see if this is a channel already has a config - if so, we'll remove the EIS device from the other channel
                        Channel updatedChannel = GetChannelByUUID(channelUUID);
                        if (updatedChannel == null)
                        {
                            LogService.WriteToErrorLog(this.GetType().ToString(), nameof(UpdateEISDevice), "Channel not found", "Channel number: " + config.ChannelNumber);
                            continue;
                        }
                        // A running or suspended target is listed as a running conflict, which
                        // later blocks the save.
                        if (updatedChannel.IsRunningOrSuspended)
                        {
                            sb.AppendLine("System Name: " + updatedChannel.masterController.masterControllerAddress.SystemName + ", Running Channel Number: " + updatedChannel.ChannelNumber);
                            isAnyChannelIsRunning = true;
                            continue;
                        } else
                        {
                            //find where it was, remove it from the previous config, and save it later
                            foreach (String otherChannelUUID in channelToInfoMap.Keys)
                            {
                                // Finds another entry in the map that gives the same device. If
                                // that channel is idle, its entry is set to null so the device
                                // ends up on this channel only; if it is running, the save is
                                // blocked. The break right after the write also ends this loop
                                // over the keys.
                                if (otherChannelUUID != channelUUID && (channelToInfoMap[channelUUID] != null && channelToInfoMap[channelUUID].Equals(channelToInfoMap[otherChannelUUID])))
                                {
                                    Channel otherUpdatedChannel = GetChannelByUUID(otherChannelUUID);
                                    if (otherUpdatedChannel == null)
                                    {
                                        LogService.WriteToErrorLog(this.GetType().ToString(), nameof(UpdateEISDevice), "(second) Channel not found", "Channel UUID: " + otherChannelUUID);
                                        continue;
                                    }
                                    if (!otherUpdatedChannel.IsRunningOrSuspended)
                                    {
                                        sb.AppendLine("System Name: " + otherUpdatedChannel.masterController.masterControllerAddress.SystemName + ", Channel Number: " + otherUpdatedChannel.ChannelNumber);
                                        channelToInfoMap[otherChannelUUID] = null;
                                        break;
                                    } else
                                    {
                                        sb.AppendLine("System Name: " + otherUpdatedChannel.masterController.masterControllerAddress.SystemName + ", Running Channel Number: " + otherUpdatedChannel.ChannelNumber);
                                        isAnyChannelIsRunning = true;
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
                // If any conflicting channel is running, an error is shown and nothing is saved;
                // otherwise the user must confirm the override. The map is changed in place, so
                // cleared entries remain in the caller's dictionary even when the save is
                // cancelled.
                if (sb.Length > 0)
                {
                    if (isAnyChannelIsRunning)
                    {
                        DialogUtils.showModernErrorDialog("Channels with duplicate configurations have been found. Some of these conflicting channels are running. \r\n\r\n" + sb.ToString() + "\r\n\r\nCannot save the EIS configuration. Please stop the running channels and try again configuration");
                        return;
                    } else if (!DialogUtils.ShowModernDialogWithYesAndNo("Channels with duplicate configurations have been found. \r\n\r\n" + sb.ToString() + "\r\n\r\nWould you like to override these channels?"))
                    {
                        //if they don't override, return
                        return;
                    }
                }
                // Applies every entry, including nulls, which clear a channel's device.
                foreach (String channelUUID in channelToInfoMap.Keys)
                {
                    ChannelConfigurationModel config = GetChannelConfigurationByUUID(channelUUID);
                    if (config == null)
                    {
                        LogService.WriteToErrorLog(this.GetType().ToString(), nameof(UpdateEISDevice), "Channel not found", "Channel UUID: " + channelUUID);
                        continue;
                    }
                    config.EisDevice = channelToInfoMap[channelUUID];
                }
                // The changed channels may be on any controller, so all addresses are saved in one
                // call.
                List<MasterControllerAddress> controllerAddresses = new List<MasterControllerAddress>();
                foreach (MasterController m in ConnectedMasterControllers)
                {
                    controllerAddresses.Add(m.masterControllerAddress);
                }
                ConfigurationModel.LoadedConfiguration.UpdateMasterControllerAddressList(controllerAddresses);
                UpdateEISInfoInChannels();
            }
            catch (Exception e)
            {
                LogService.WriteToErrorLog(this.GetType().ToString(), nameof(UpdateEISDevice), "Error updating Eis device name", e.StackTrace);
            }

        }

        /// <summary>
        /// Only channels that have a stored configuration are updated; the others keep their
        /// current EisDevice.
        /// </summary>
        private void UpdateEISInfoInChannels()
        {
            foreach (MasterController m in ConnectedMasterControllers)
            {
                if (m == null || m.masterControllerAddress == null)
                {
                    continue;
                }
                foreach (Channel channel in m.channels)
                {
                    if (m.masterControllerAddress.ChannelConfigurations.ContainsKey(channel.MyChannelNumber))
                    {
                        channel.EisDevice = m.masterControllerAddress.ChannelConfigurations[channel.MyChannelNumber].EisDevice;
                    }
                }
            }
        }

        /// <summary>
        /// Searches each controller's channels in turn and returns the first UUID match, or logs
        /// and returns null.
        /// </summary>
        public Channel GetChannelByUUID(string channelUUID)
        {
            foreach (MasterController m in ConnectedMasterControllers)
            {
                foreach (Channel channel in m.channels)
                {
                    if (channel.UUID == channelUUID)
                    {
                        return channel;
                    }
                }
            }
            LogService.WriteToErrorLog(this.GetType().ToString(), nameof(GetChannelByUUID), "Channel not found", "Channel UUID: " + channelUUID);
            return null;
        }

        public ChannelConfigurationModel GetChannelConfigurationByUUID(string channelUUID)
        {
            foreach (MasterController m in ConnectedMasterControllers)
            {
                foreach (Channel channel in m.channels)
                {
                    if (channel.UUID == channelUUID)
                    {
                        // Returns the owning controller's configuration for that channel's number
                        // rather than the Channel itself.
                        return m.GetChannelConfiguration(channel.MyChannelNumber);
                    }
                }
            }
            LogService.WriteToErrorLog(this.GetType().ToString(), nameof(GetChannelByUUID), "Channel not found", "Channel UUID: " + channelUUID);
            return null;
        }

        /// <summary>
        /// Finds the controller that owns the channel by UUID, creates a configuration entry for
        /// its number if there is none, stores the notes and saves only that controller before
        /// returning. If no channel matches, nothing is saved.
        /// </summary>
        public void SetChannelNotes(Channel updatedChannel)
        {
            if (updatedChannel == null)
            {
                return;
            }
            try
            {
                foreach (MasterController m in ConnectedMasterControllers)
                {
                    foreach (var c in m.channels)
                    {
                        if (c.UUID == updatedChannel.UUID)
                        {
                            if(!m.masterControllerAddress.ChannelConfigurations.ContainsKey(updatedChannel.MyChannelNumber))
                            {
                                m.masterControllerAddress.ChannelConfigurations.Add(updatedChannel.MyChannelNumber, new ChannelConfigurationModel());
                            }
                            m.masterControllerAddress.ChannelConfigurations[updatedChannel.MyChannelNumber].ChannelNotes = updatedChannel.ChannelNotes;
                            ConfigurationModel.LoadedConfiguration.UpdateMasterControllerAddress(m.masterControllerAddress);
                            return;
                        }
                    }
                }
            } catch (Exception e)
            {
                LogService.WriteToErrorLog(this.GetType().ToString(), nameof(SetChannelNotes), e.Message, e.StackTrace);
            }
        }

        /// <summary>
        /// Clears the device in both the stored configuration and the live channel of the selected
        /// controller, then saves that controller once after the loop.
        /// </summary>
        internal void RemoveAssignedEIS(HashSet<int> channelsSet)
        {
            try
            {
                foreach (int c in channelsSet)
                {
                    GetSelectedMasterController().GetChannelConfiguration(c).EisDevice = null;
                    // Channel numbers start at 1 and the list at 0, so the set {1, 3} clears
                    // channels[0] and channels[2].
                    GetSelectedMasterController().channels[c - 1].EisDevice = null;
                }
                ConfigurationModel.LoadedConfiguration.UpdateMasterControllerAddress(GetSelectedMasterController().masterControllerAddress);
            }
            catch (Exception e)
            {
                LogService.WriteToErrorLog(this.GetType().ToString(), nameof(RemoveAssignedEIS), e.Message, e.StackTrace);
            }

        }
    }
}
