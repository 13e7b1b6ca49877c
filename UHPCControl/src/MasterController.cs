/*
 * One master controller at a configured address: its channels (built from the address's channel
 * count and saved channel configurations), its connection, the controller time of the data stream,
 * the per-channel-status counts shown by the main window's filter list, and the services that work
 * per system (snapshots, protocol utilities, diagnostics). Files of this system go to folders
 * named after the system under the GlobalData default folders.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using UHPC_Control.Communication;
using UHPC_Control.Controls;
using UHPC_Control.DataSnapShot;
using UHPC_Control.Models;
using UHPC_Control.Services;

namespace UHPC_Control
{
    public class MasterController
    {
        public MasterControllerAddress masterControllerAddress;
        public Channels channels = new Channels();
        /// <summary>
        /// The controller's time in hours, from the latest reading.
        /// </summary>
        public double currentControllerTime;
        public SocketConnectionToEthernetController SocketConnectionToEthernetController;
        public SnapShot SnapShotService;
        public ChannelControlUtils ChannelControlUtils;
        public DiagnosticsControlService DiagnosticsControlService;
        /// <summary>
        /// One entry per ChannelStatus, in the enum's order, with the number of channels in it.
        /// </summary>
        public ObservableCollection<ChannelStatusInfo> ChannelStatusList = new ObservableCollection<ChannelStatusInfo>();
        public bool AlreadyAskedForSnapShots;
        public bool AlreadyCheckedBufferSize;

        public Charger charger => masterControllerAddress.charger;
        public string snapShotDirectory => GlobalData.DefaultSnapShotDirectory + GetSystemName() + GlobalData.FILE_PATH_SEPERATOR;
        public string cellBackupDirectory => GlobalData.DefaultCellBackupDirectory + GetSystemName() + GlobalData.FILE_PATH_SEPERATOR;
        public string UHPCLogFileDirectory => GlobalData.DefaultUHPCLogFileDirectory + GetSystemName() + GlobalData.FILE_PATH_SEPERATOR;

        public MasterController(MasterControllerAddress masterControllerAddress)
        {
            this.masterControllerAddress = masterControllerAddress;
            foreach (ChannelStatus status in Enum.GetValues(typeof(ChannelStatus)))
            {
                ChannelStatusList.Add(new ChannelStatusInfo { Status = status });
            }
            SnapShotService = new SnapShot(this);
            ChannelControlUtils = new ChannelControlUtils(this);
            DiagnosticsControlService = new DiagnosticsControlService(this);
            CreateChannels();
            SocketConnectionToEthernetController = new SocketConnectionToEthernetController(this);
            SocketConnectionToEthernetController.TryConnect();
        }

        public string GetSystemName()
        {
            return masterControllerAddress.SystemName;
        }

        public string GetIPAddress()
        {
            return masterControllerAddress.IP;
        }

        public ChannelConfigurationModel GetChannelConfiguration(int channelNumber)
        {
            if (!masterControllerAddress.ChannelConfigurations.ContainsKey(channelNumber))
            {
                masterControllerAddress.ChannelConfigurations.Add(channelNumber, new ChannelConfigurationModel(channelNumber));
            }
            return masterControllerAddress.ChannelConfigurations[channelNumber];
        }

        private void CreateChannels()
        {
            channels.Clear();
            bool hasTemperatureLinks = false;
            for (int i = 1; i <= masterControllerAddress.numberOfChannels; i++)
            {
                Channel channel = HelperMethods.GetNewDefaultChannel(i);
                channel.masterController = this;
                ChannelConfigurationModel config = GetChannelConfiguration(i);
                channel.ChamberName = config.ChamberName;
                channel.EisDevice = config.EisDevice;
                channel.ChannelNotes = config.ChannelNotes;
                channel.IsEnabled = config.IsEnabled;
                if (!config.IsEnabled)
                {
                    channel.MyStatus = ChannelStatus.Disabled;
                }
                hasTemperatureLinks |= config.IsTempAnchor;
                channels.Add(channel);
            }
            if (hasTemperatureLinks)
            {
                RestoreTemperatureLinks();
            }
            foreach (ChannelStatusInfo info in ChannelStatusList)
            {
                info.NumChannels = channels.Count(c => c.MyStatus == info.Status);
            }
        }

        /// <summary>
        /// Gives linked channels their saved colour, then lets each anchor collect the channels of
        /// its colour.
        /// </summary>
        private void RestoreTemperatureLinks()
        {
            try
            {
                foreach (Channel channel in channels)
                {
                    ChannelConfigurationModel config = GetChannelConfiguration(channel.MyChannelNumber);
                    channel.TempColorString = config.TempColorString;
                    if (config.IsTempAnchor)
                    {
                        channel.IsTempAnchor = true;
                        LinkedColorStack.UseColor(channel.TempColor);
                    }
                }
                foreach (Channel channel in channels.Where(c => c.IsTempAnchor))
                {
                    channel.linkedTemperatureCommands.PopulateLinkedTemperaturesByColor(channels);
                }
            }
            catch (Exception e)
            {
                LogService.WriteToErrorLog(GetType().ToString(), nameof(RestoreTemperatureLinks), e.Message, e.StackTrace);
            }
        }

        public bool AreChannelsRunning()
        {
            return channels.Any(c => c.IsRunningOrSuspended);
        }

        public bool AreChannelsCompleted()
        {
            return channels.Any(c => c.MyStatus == ChannelStatus.Completed);
        }

        public int NumberOfChannelsRunning()
        {
            return channels.Count(c => c.IsRunningOrSuspended);
        }

        /// <summary>
        /// True while the connection is down or younger than the module timeout: until readings
        /// flow again, the "no new current/voltage" checks would blame the modules for the link.
        /// </summary>
        public bool DisableBadCurrentAndVoltageSafetyStop()
        {
            return !SocketConnectionToEthernetController.IsConnected()
                || (DateTime.Now - SocketConnectionToEthernetController.ConnectedTime).TotalSeconds < ConfigurationModel.LoadedConfiguration.ModuleTimeout;
        }

        /// <summary>
        /// Takes the edited address: tells the hardware its new IP when asked to, reconnects, and
        /// rebuilds the channels when their count or the charger changed.
        /// </summary>
        public void IPAddressChange(MasterControllerAddress newAddress)
        {
            bool rebuildChannels = newAddress.numberOfChannels != masterControllerAddress.numberOfChannels || newAddress.charger != masterControllerAddress.charger;
            if (newAddress.ChangeConnectedHardwareIP && SocketConnectionToEthernetController.IsConnected())
            {
                SocketConnectionToEthernetController.ChangeHardwareIPAddress(newAddress.IP);
            }
            masterControllerAddress = newAddress;
            SocketConnectionToEthernetController.Disconnect();
            if (rebuildChannels)
            {
                CreateChannels();
            }
            SocketConnectionToEthernetController.TryConnect();
        }

        public void Disconnect()
        {
            SocketConnectionToEthernetController.Close();
        }
    }
}
