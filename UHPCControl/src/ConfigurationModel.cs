/*
 * The system configuration (Settings -> System Configuration and the choices remembered from
 * dialogs), kept as one indented JSON file. LoadedConfiguration is read once, the first time the
 * class is touched (StateObject reads BufferSize at its own type load); a missing or unreadable
 * file gives the defaults below. The file is GlobalData.DefaultSystemConfigurationFilePath, or
 * the same file name in GlobalData.ConfigurationDirectory when that folder has been redirected;
 * saving creates the folder. The set.../Set... methods and the address and channel updates save
 * at once (the resets and migrations are saved by their caller); UpdateConfiguration replaces the
 * whole configuration with an edited copy and saves it. Members missing from an older file keep
 * their defaults.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Linq;
using Newtonsoft.Json;
using UHPC_Control.Models;
using UHPC_Control.Services;

namespace UHPC_Control
{
    public class ConfigurationModel : INotifyPropertyChanged
    {
        private const string SystemConfigurationFileName = "StartupConfig.json";
        private static readonly object fileLock = new object();

        /// <summary>
        /// Replace makes every object and collection in the file a new instance, so reading never
        /// adds to the defaults or changes the GlobalData resistor objects.
        /// </summary>
        private static readonly JsonSerializerSettings ReadSettings = new JsonSerializerSettings
        {
            ObjectCreationHandling = ObjectCreationHandling.Replace
        };

        public static ConfigurationModel LoadedConfiguration { get; private set; } = ReadConfiguration();

        public event PropertyChangedEventHandler PropertyChanged;

        #region Versions and updates
        /// <summary>
        /// The version that last ran with this file, as "Version: x.y.z". A new file starts below
        /// every migration step, so MigrationService runs them all once (and creates the default
        /// controller entry).
        /// </summary>
        public string VersionNum { get; set; } = "Version: 0.0.0";
        public bool ShowReleaseNotesOnUpdate { get; set; } = true;
        public bool ShowSoftwareUpdatesOnStartup { get; set; } = true;
        public bool DailyCheckForUpdates { get; set; } = true;
        #endregion

        #region Systems
        public ObservableCollection<MasterControllerAddress> IPAddressList { get; set; } = new ObservableCollection<MasterControllerAddress>();
        public bool EnableMultiSystem { get; set; } = false;
        /// <summary>
        /// Charger and channel count of the single system of files before 2.9.0; MigrationService
        /// moves them onto the controller entries.
        /// </summary>
        public Charger charger { get; set; } = Charger.NOT_SET;
        public int NumChannels { get; set; } = GlobalData.DefaultNumberOfChannels;
        /// <summary>
        /// Which address the System Configuration window opens for editing; not saved.
        /// </summary>
        [JsonIgnore]
        public string IPAddress { get; set; }
        /// <summary>
        /// Seconds between controller pings.
        /// </summary>
        public int PingInterval { get; set; } = 5;
        /// <summary>
        /// Milliseconds between queued channel actions.
        /// </summary>
        public int ChannelSwitchInterval { get; set; } = 500;
        /// <summary>
        /// Receive buffer size in bytes (StateObject).
        /// </summary>
        public int BufferSize { get; set; } = 8192;
        /// <summary>
        /// Seconds without a new current or voltage reading before a running channel is stopped.
        /// </summary>
        public int ModuleTimeout { get; set; } = 60;
        #endregion

        #region API
        public string APIIPAddress { get; set; } = "0.0.0.0";
        public int APIPort { get; set; } = 11000;
        public bool APIFailMismatchedChargers { get; set; } = false;
        public bool APIFailTwentyAmpChargeDischargeMissingRest { get; set; } = false;
        public bool APIFailChannelStartMassWarn { get; set; } = false;
        public bool APIFailChannelStartCapacityWarn { get; set; } = false;
        public bool APIFailExistingDataFiles { get; set; } = false;
        #endregion

        #region Warnings
        public bool WarnTwentyAmpChargeDischargeMissingRest { get; set; } = true;
        public bool ShowMassWarning { get; set; } = true;
        public bool ShowCapacityWarning { get; set; } = true;
        public bool ShowLegacyLimitsPrompt { get; set; } = true;
        public bool ShowFileWriteError { get; set; } = true;
        public bool SampleUpOrDownStepLimits { get; set; } = true;
        #endregion

        #region Data files and backup
        public bool AppendChannelToEveryDataFile { get; set; } = false;
        public bool AppendSystemNameToEveryDataFile { get; set; } = false;
        public int ChannelIncrementSigFig { get; set; } = GlobalData.ChannelSigFig;
        public AppendDataSettingsModel AppendDataSettings { get; set; } = new AppendDataSettingsModel();
        public bool IncludeChamberTemperatureColumnInDataFile { get; set; } = false;
        public bool IncludeResistorColumnInDataFile { get; set; } = false;
        public bool SaveAllData { get; set; } = false;
        public bool DataDumpingChecked { get; set; } = false;
        public bool SevenDayBackup { get; set; } = false;
        public string BackupDataFileLocation { get; set; } = GlobalData.DefaultCellDataDumpDirectory;
        public double BackupFrequencyHours { get; set; } = 1.0;
        public string GenerateFilesDefaultPath { get; set; } = GlobalData.DefaultDatafileLocation;
        public string LastDatafileLocation { get; set; } = string.Empty;
        public string LastProtocolFileLocation { get; set; } = string.Empty;
        /// <summary>
        /// Empty means the installed shortcut (GlobalData) is used.
        /// </summary>
        public string DefaultPlotFilePath { get; set; } = string.Empty;
        public string DefaultProtocolFilePath { get; set; } = string.Empty;
        /// <summary>
        /// Empty means EIS data is written beside the channel's data file.
        /// </summary>
        public string EISDataFileLocation { get; set; } = string.Empty;
        public bool CreateNewEISSubFolderForTests { get; set; } = false;
        #endregion

        #region E-mail
        public ObservableCollection<string> EmailAddressList { get; set; } = new ObservableCollection<string>();
        public bool EmailNotificationsSelected { get; set; } = false;
        public bool UseCustomSMTPServer { get; set; } = false;
        public MailServerModel MailServerModel { get; set; } = new MailServerModel();
        #endregion

        #region Safety
        public bool SuspendOnEmergency { get; set; } = false;
        public bool ShutDownOnEmergency { get; set; } = false;
        public bool DisableTempLimit { get; set; } = false;
        public bool IgnoreStepLimits { get; set; } = false;
        public bool DisableInterpolation { get; set; } = false;
        public bool DCOffsetChecked { get; set; } = false;
        public bool EnableNegativeVoltages { get; set; } = false;
        public string NegativeVoltagePassword { get; set; } = string.Empty;
        /// <summary>
        /// Volts from the CV target within which a CC-CV step starts its hold.
        /// </summary>
        public double CVTolerance { get; set; } = 0.005;
        #endregion

        #region Dynamic current
        public bool DisableDynamicCurrent { get; set; } = false;
        public bool EnableAdvancedDynamicCurrent { get; set; } = false;
        public int DynamicCurrentConsecutivePointsThreshhold { get; set; } = 3;
        public int IgnoreRangeChangeAfterRangeChange { get; set; } = 3;
        public int IgnoreEndStepAfterRangeChange { get; set; } = 2;
        public int IgnoreSaveAfterRangeChange { get; set; } = 1;

        public bool DisableTwoHundredMilliAmpResistor { get; set; } = false;
        public bool DisableTwentyMilliAmpResistor { get; set; } = false;
        public bool DisableTwoMilliAmpResistor { get; set; } = false;
        public bool DisableTwoHundredMicroAmpResistor { get; set; } = false;
        public bool DisableOneAmpResistor { get; set; } = false;
        public bool DisableOneHundredMilliAmpResistor { get; set; } = false;
        public bool DisableTenMilliAmpResistor { get; set; } = false;
        public bool DisableOneMilliAmpResistor { get; set; } = false;
        public bool DisableOneHundredMicroAmpResistor { get; set; } = false;

        /// <summary>
        /// Used by steps when EnableAdvancedDynamicCurrent is on; copies of the GlobalData values
        /// until edited.
        /// </summary>
        public DynamicResistor TwentyAmpResistor { get; set; } = GlobalData.TwentyAmpResistor.Copy();
        public DynamicResistor TwoAmpResistor { get; set; } = GlobalData.TwoAmpResistor.Copy();
        public DynamicResistor TwoHundredMilliAmpResistor { get; set; } = GlobalData.TwoHundredMilliAmpResistor.Copy();
        public DynamicResistor TwentyMilliAmpResistor { get; set; } = GlobalData.TwentyMilliAmpResistor.Copy();
        public DynamicResistor TwoMilliAmpResistor { get; set; } = GlobalData.TwoMilliAmpResistor.Copy();
        public DynamicResistor TwoHundredMicroAmpResistor { get; set; } = GlobalData.TwoHundredMicroAmpResistor.Copy();
        public DynamicResistor TenAmpResistor { get; set; } = GlobalData.TenAmpResistor.Copy();
        public DynamicResistor OneAmpResistor { get; set; } = GlobalData.OneAmpResistor.Copy();
        public DynamicResistor OneHundredMilliAmpResistor { get; set; } = GlobalData.OneHundredMilliAmpResistor.Copy();
        public DynamicResistor TenMilliAmpResistor { get; set; } = GlobalData.TenMilliAmpResistor.Copy();
        public DynamicResistor OneMilliAmpResistor { get; set; } = GlobalData.OneMilliAmpResistor.Copy();
        public DynamicResistor OneHundredMicroAmpResistor { get; set; } = GlobalData.OneHundredMicroAmpResistor.Copy();
        #endregion

        #region Thermal chambers
        /// <summary>
        /// Configured chambers by name.
        /// </summary>
        public Dictionary<string, WatlowInfo> ChamberToWatlowInfoMap { get; set; } = new Dictionary<string, WatlowInfo>();
        /// <summary>
        /// The configured chamber names, read from ChamberToWatlowInfoMap.
        /// </summary>
        [JsonIgnore]
        public List<string> ChambersList => ChamberToWatlowInfoMap.Keys.ToList();
        public bool EnableThermalChamberChannelSynchronization { get; set; } = false;
        #endregion

        #region Reading and saving
        /// <summary>
        /// The configuration in the file, or the defaults when there is no readable file.
        /// </summary>
        public static ConfigurationModel ReadConfiguration()
        {
            try
            {
                (string text, FileActionState fileActionState) = FileUtils.ReadAllText(ConfigurationFilePath);
                if (fileActionState == FileActionState.SUCCESS && !string.IsNullOrWhiteSpace(text))
                {
                    ConfigurationModel configuration = JsonConvert.DeserializeObject<ConfigurationModel>(text, ReadSettings);
                    if (configuration != null)
                    {
                        return configuration;
                    }
                }
            }
            catch (Exception ex)
            {
                LogService.WriteToErrorLog(typeof(ConfigurationModel).ToString(), "ReadConfiguration", "Error reading the system configuration, using defaults: " + ex.Message, ex.StackTrace);
            }
            return new ConfigurationModel();
        }

        private static string ConfigurationFilePath
        {
            get
            {
                if (GlobalData.ConfigurationDirectory == GlobalData.DefaultConfigurationDirectory)
                {
                    return GlobalData.DefaultSystemConfigurationFilePath;
                }
                return Path.Combine(GlobalData.ConfigurationDirectory, SystemConfigurationFileName);
            }
        }

        private void Save()
        {
            try
            {
                lock (fileLock)
                {
                    string path = ConfigurationFilePath;
                    string directory = Path.GetDirectoryName(path);
                    if (!string.IsNullOrEmpty(directory) && !Directory.Exists(directory))
                    {
                        Directory.CreateDirectory(directory);
                    }
                    FileUtils.WriteAllText(path, JsonConvert.SerializeObject(this, Formatting.Indented));
                }
            }
            catch (Exception ex)
            {
                LogService.WriteToErrorLog(GetType().ToString(), "Save", "Error saving the system configuration: " + ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// A deep copy to edit; nothing is saved until it is passed to UpdateConfiguration.
        /// </summary>
        public ConfigurationModel Copy()
        {
            return JsonConvert.DeserializeObject<ConfigurationModel>(JsonConvert.SerializeObject(this), ReadSettings);
        }

        public void UpdateConfiguration(ConfigurationModel configurationModel)
        {
            LoadedConfiguration = configurationModel;
            LoadedConfiguration.Save();
        }
        #endregion

        #region Setters that save
        public void SetVersion(string versionNum)
        {
            VersionNum = versionNum;
            Save();
        }

        public void SetShowSoftwareUpdatesOnStartup(bool show)
        {
            ShowSoftwareUpdatesOnStartup = show;
            Save();
        }

        public void setWarnTwentyAmpChargeDischargeMissingRest(bool warn)
        {
            WarnTwentyAmpChargeDischargeMissingRest = warn;
            Save();
        }

        public void setShowLegacyLimitsPrompt(bool show)
        {
            ShowLegacyLimitsPrompt = show;
            Save();
        }

        public void StopShowingFileWriteError()
        {
            ShowFileWriteError = false;
            Save();
        }

        public void SetRememberAppendData(FeatureState rememberAppendData)
        {
            AppendDataSettings.RememberAppendData = rememberAppendData;
            Save();
        }

        public void WriteGenerateFilesDefaultPath(string path)
        {
            GenerateFilesDefaultPath = path;
            Save();
        }

        public void setLastDatafileLocation(string location)
        {
            LastDatafileLocation = location;
            Save();
        }

        public void setLastProtocolFileLocation(string location)
        {
            LastProtocolFileLocation = location;
            Save();
        }

        public void setDefaultPlotFilePath(string path)
        {
            DefaultPlotFilePath = path;
            Save();
        }

        public void setDefaultProtocolFilePath(string path)
        {
            DefaultProtocolFilePath = path;
            Save();
        }

        /// <summary>
        /// Replaces the saved entry with the same UUID by this address and saves.
        /// </summary>
        public void UpdateMasterControllerAddress(MasterControllerAddress address)
        {
            ReplaceMasterControllerAddress(address);
            Save();
        }

        /// <summary>
        /// Replaces each saved entry with the same UUID as one of these addresses, then saves once.
        /// </summary>
        public void UpdateMasterControllerAddressList(IEnumerable<MasterControllerAddress> addresses)
        {
            foreach (MasterControllerAddress address in addresses)
            {
                ReplaceMasterControllerAddress(address);
            }
            Save();
        }

        private void ReplaceMasterControllerAddress(MasterControllerAddress address)
        {
            if (address == null)
            {
                return;
            }
            for (int i = 0; i < IPAddressList.Count; i++)
            {
                if (IPAddressList[i].UUID == address.UUID)
                {
                    IPAddressList[i] = address;
                    return;
                }
            }
        }

        public void SetChannelEnabled(Channel channel, MasterControllerAddress address, bool isEnabled)
        {
            GetOrAddChannelConfiguration(channel, address).IsEnabled = isEnabled;
            UpdateMasterControllerAddress(address);
        }

        public void SetChannelTemperatureDisabled(Channel channel, MasterControllerAddress address, bool isDisabled)
        {
            GetOrAddChannelConfiguration(channel, address).DisableTemperatureLimits = isDisabled;
            UpdateMasterControllerAddress(address);
        }

        public void SetTemperatureLinks(Channel channel, MasterControllerAddress address, bool isAnchor, string colour, ObservableCollection<int> linkedChannels)
        {
            ChannelConfigurationModel channelConfiguration = GetOrAddChannelConfiguration(channel, address);
            channelConfiguration.IsTempAnchor = isAnchor;
            channelConfiguration.TempColorString = colour;
            channelConfiguration.LinkedTempChannelList = linkedChannels;
            UpdateMasterControllerAddress(address);
        }

        private ChannelConfigurationModel GetOrAddChannelConfiguration(Channel channel, MasterControllerAddress address)
        {
            if (!address.ChannelConfigurations.ContainsKey(channel.MyChannelNumber))
            {
                address.ChannelConfigurations.Add(channel.MyChannelNumber, new ChannelConfigurationModel(channel.MyChannelNumber));
            }
            return address.ChannelConfigurations[channel.MyChannelNumber];
        }
        #endregion

        #region Resets and migrations (saved by the caller)
        /// <summary>
        /// Puts the twelve dynamic resistor values back to the GlobalData defaults; bindings to
        /// this model are told that everything changed.
        /// </summary>
        public void ResetDefaultResistorValues()
        {
            TwentyAmpResistor = GlobalData.TwentyAmpResistor.Copy();
            TwoAmpResistor = GlobalData.TwoAmpResistor.Copy();
            TwoHundredMilliAmpResistor = GlobalData.TwoHundredMilliAmpResistor.Copy();
            TwentyMilliAmpResistor = GlobalData.TwentyMilliAmpResistor.Copy();
            TwoMilliAmpResistor = GlobalData.TwoMilliAmpResistor.Copy();
            TwoHundredMicroAmpResistor = GlobalData.TwoHundredMicroAmpResistor.Copy();
            TenAmpResistor = GlobalData.TenAmpResistor.Copy();
            OneAmpResistor = GlobalData.OneAmpResistor.Copy();
            OneHundredMilliAmpResistor = GlobalData.OneHundredMilliAmpResistor.Copy();
            TenMilliAmpResistor = GlobalData.TenMilliAmpResistor.Copy();
            OneMilliAmpResistor = GlobalData.OneMilliAmpResistor.Copy();
            OneHundredMicroAmpResistor = GlobalData.OneHundredMicroAmpResistor.Copy();
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(string.Empty));
        }

        /// <summary>
        /// After an update from a version before 2.13.1 every resistor starts in use: the nine
        /// switches are cleared.
        /// </summary>
        public void MigrateDisabledResistors()
        {
            DisableTwoHundredMilliAmpResistor = false;
            DisableTwentyMilliAmpResistor = false;
            DisableTwoMilliAmpResistor = false;
            DisableTwoHundredMicroAmpResistor = false;
            DisableOneAmpResistor = false;
            DisableOneHundredMilliAmpResistor = false;
            DisableTenMilliAmpResistor = false;
            DisableOneMilliAmpResistor = false;
            DisableOneHundredMicroAmpResistor = false;
        }

        /// <summary>
        /// Drops a plot program path saved by a version before 2.14.0, so the installed shortcut
        /// (GlobalData.DefaultPlotShortcutFilePath) is tried first again.
        /// </summary>
        public void ResetPlotInstallLocation()
        {
            DefaultPlotFilePath = string.Empty;
        }
        #endregion
    }
}
