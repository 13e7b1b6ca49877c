/*
 * One configured master controller: its IP address, system name, charger type, channel count and
 * the saved per-channel settings keyed by 1-based channel number. Entries are kept in
 * ConfigurationModel.IPAddressList and matched by UUID, which stays the same when the address or
 * name is edited. IPConfigurationView edits a copy through bindings, so the edited properties
 * raise PropertyChanged.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Newtonsoft.Json;
using UHPC_Control.Models;

namespace UHPC_Control
{
    public class MasterControllerAddress : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;
        private void NotifyPropertyChanged([CallerMemberName] string propertyName = "")
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        private string ip;
        public string IP
        {
            get { return ip; }
            set
            {
                if (value == ip)
                    return;

                ip = value;
                NotifyPropertyChanged();
            }
        }

        private string systemName;
        public string SystemName
        {
            get { return systemName; }
            set
            {
                if (value == systemName)
                    return;

                systemName = value;
                NotifyPropertyChanged();
            }
        }

        public string UUID { get; set; }

        private Charger _charger;
        public Charger charger
        {
            get { return _charger; }
            set
            {
                if (value == _charger)
                    return;

                _charger = value;
                NotifyPropertyChanged();
            }
        }

        private int numberOfChannelsValue;
        /// <summary>
        /// Bound by IPConfigurationView; numberOfChannels is the same value under the name the
        /// services use, and only this one is written to the configuration file.
        /// </summary>
        public int NumberOfChannels
        {
            get { return numberOfChannelsValue; }
            set
            {
                if (value == numberOfChannelsValue)
                    return;

                numberOfChannelsValue = value;
                NotifyPropertyChanged();
            }
        }

        [JsonIgnore]
        public int numberOfChannels
        {
            get { return NumberOfChannels; }
            set { NumberOfChannels = value; }
        }

        /// <summary>
        /// Saved channel settings keyed by 1-based channel number.
        /// </summary>
        public Dictionary<int, ChannelConfigurationModel> ChannelConfigurations { get; set; } = new Dictionary<int, ChannelConfigurationModel>();

        /// <summary>
        /// Set in the edit dialog when the controller itself should be given the new IP; it asks
        /// for a one-off action, so it is not saved.
        /// </summary>
        [JsonIgnore]
        public bool ChangeConnectedHardwareIP { get; set; }

        [JsonConstructor]
        private MasterControllerAddress()
        {
        }

        public MasterControllerAddress(string ip, string systemName, Charger charger, int numberOfChannels, Dictionary<int, ChannelConfigurationModel> configurations, string uuid = null)
        {
            this.ip = ip;
            this.systemName = systemName;
            this._charger = charger;
            this.numberOfChannelsValue = numberOfChannels;
            this.ChannelConfigurations = configurations ?? new Dictionary<int, ChannelConfigurationModel>();
            this.UUID = string.IsNullOrEmpty(uuid) ? Guid.NewGuid().ToString() : uuid;
        }

        /// <summary>
        /// A deep copy with the same UUID, so edits to it stay off this entry.
        /// </summary>
        public MasterControllerAddress Copy()
        {
            MasterControllerAddress copy = JsonConvert.DeserializeObject<MasterControllerAddress>(JsonConvert.SerializeObject(this));
            copy.ChangeConnectedHardwareIP = ChangeConnectedHardwareIP;
            return copy;
        }

        public static MasterControllerAddress BuildDefault()
        {
            return new MasterControllerAddress(GlobalData.DefaultIPAddress, GlobalData.DefaultIPAddress, Charger.TwoAmp, GlobalData.DefaultNumberOfChannels, new Dictionary<int, ChannelConfigurationModel>());
        }
    }
}
