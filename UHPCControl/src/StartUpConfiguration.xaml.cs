/*
 * Settings -> System Configuration. The window edits configurationModel, a copy of
 * ConfigurationModel.LoadedConfiguration, and is bound to it, so its switches change the copy
 * directly. The settings views it hosts are built here: APIConguration,
 * AppendDataSettingsConfigurationView, PrivateMailServerConfigurationView and ManageResistorsView
 * (bound to the copy) sit in the tabs; IPConfigurationView and EmailAddressView open in a dialog
 * from Add/Edit; ManageDataBackupConfigurationView and Watlow/WatlowConfiguration are windows of
 * their own (WatlowConfiguration edits the copy's chamber map). Save checks the views, copies
 * their values into the copy and hands it to UpdateConfiguration, which saves it; when chambers
 * were added, edited or removed, WatlowConnectionManager.ConfigurationChanged then reconnects
 * them and clears or renames removed and renamed chambers on the controllers' channels. Cancel,
 * or closing the window, saves nothing. The caller (MainWindow.OpenStartupConfiguration) then
 * applies the saved system list through MasterControllerService.ReconfigureIPAddresses.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using FirstFloor.ModernUI.Windows.Controls;
using UHPC_Control.Models;
using UHPC_Control.Services;
using UHPC_Control.UserControls;
using UHPC_Control.Watlow;

namespace UHPC_Control
{
    /// <summary>
    /// Interaction logic for StartUpConfiguration.xaml
    /// </summary>
    public partial class StartUpConfiguration : ModernWindow
    {
        /// <summary>
        /// The edited copy; LoadedConfiguration is replaced by it only on Save.
        /// </summary>
        public ConfigurationModel configurationModel;

        private APIConguration apiConfiguration;
        private AppendDataSettingsConfigurationView appendDataSettingsConfigurationView;
        private PrivateMailServerConfigurationView privateMailServerConfigurationView;

        /// <summary>
        /// Set once a chamber has been added, edited or removed.
        /// </summary>
        private bool chambersEdited = false;

        public StartUpConfiguration()
        {
            configurationModel = ConfigurationModel.LoadedConfiguration.Copy();
            InitializeComponent();
            DataContext = configurationModel;

            apiConfiguration = new APIConguration(configurationModel);
            APITab.Content = apiConfiguration;
            appendDataSettingsConfigurationView = new AppendDataSettingsConfigurationView(configurationModel.AppendDataSettings);
            AppendDataSettingsCC.Content = appendDataSettingsConfigurationView;
            privateMailServerConfigurationView = new PrivateMailServerConfigurationView(configurationModel.MailServerModel);
            PrivateMailServerCC.Content = privateMailServerConfigurationView;
            ManageResistorsCC.Content = new ManageResistorsView(configurationModel);
            ChambersLB.ItemsSource = configurationModel.ChambersList;
        }

        #region Systems
        private void AddIPBtn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                ShowIPConfigurationDialog(new IPConfigurationView());
            }
            catch (Exception ex) { LogService.WriteToErrorLog(GetType().ToString(), "AddIPBtn_Click", ex.Message, ex.StackTrace); }
        }

        /// <summary>
        /// Edits the system whose IP is configurationModel.IPAddress: the one selected in the list,
        /// or the one the caller names before showing the window.
        /// </summary>
        public void EditIPBtn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                MasterControllerAddress address = configurationModel.IPAddressList.FirstOrDefault(a => a.IP == configurationModel.IPAddress);
                if (address != null)
                {
                    ShowIPConfigurationDialog(new IPConfigurationView(address));
                }
            }
            catch (Exception ex) { LogService.WriteToErrorLog(GetType().ToString(), "EditIPBtn_Click", ex.Message, ex.StackTrace); }
        }

        private void RemoveIPBtn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                MasterControllerAddress address = configurationModel.IPAddressList.FirstOrDefault(a => a.IP == configurationModel.IPAddress);
                if (address == null)
                {
                    return;
                }
                if (configurationModel.IPAddressList.Count == 1)
                {
                    DialogUtils.showModernErrorDialog("At least one system must be configured.", this);
                    return;
                }
                configurationModel.IPAddressList.Remove(address);
            }
            catch (Exception ex) { LogService.WriteToErrorLog(GetType().ToString(), "RemoveIPBtn_Click", ex.Message, ex.StackTrace); }
        }

        private void ShowIPConfigurationDialog(IPConfigurationView view)
        {
            ShowEditDialog("System", view, () =>
            {
                string error = StartUpConfigurationRules.CheckAddress(view.Configuration, configurationModel.IPAddressList);
                if (!string.IsNullOrEmpty(error))
                {
                    view.statusText.Text = error;
                    view.statusText.Foreground = Brushes.Red;
                    return false;
                }
                StartUpConfigurationRules.PutAddress(configurationModel.IPAddressList, view.Configuration);
                return true;
            });
        }
        #endregion

        #region E-mail
        private void AddEmailBtn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                EmailAddressView view = new EmailAddressView();
                ShowEditDialog("E-mail Address", view, () =>
                {
                    if (!view.IsValidEmail())
                    {
                        view.statusText.Text = "Please enter a valid e-mail address";
                        view.statusText.Foreground = Brushes.Red;
                        return false;
                    }
                    if (!configurationModel.EmailAddressList.Contains(view.EmailAddress))
                    {
                        configurationModel.EmailAddressList.Add(view.EmailAddress);
                    }
                    return true;
                });
            }
            catch (Exception ex) { LogService.WriteToErrorLog(GetType().ToString(), "AddEmailBtn_Click", ex.Message, ex.StackTrace); }
        }

        private void RemoveEmailBtn_Click(object sender, RoutedEventArgs e)
        {
            if (EmailAddressLB.SelectedItem is string address)
            {
                configurationModel.EmailAddressList.Remove(address);
            }
        }

        /// <summary>
        /// Shows the e-mail tab with the help on the custom mail server. Also called by the caller
        /// after it has switched e-mail notices on in configurationModel, so the switch is read
        /// again.
        /// </summary>
        public void UseCustomSMTPServerHelp_Click(object sender, RoutedEventArgs e)
        {
            ConfigurationTabs.SelectedItem = EmailTab;
            EmailNotificationsCB.GetBindingExpression(CheckBox.IsCheckedProperty)?.UpdateTarget();
            HelpMessageTitleTB.Text = "Custom SMTP server";
            HelpMessageTB.Text = "E-mail notices are sent through the mail server (SMTP) entered here: its address and port, " +
                "the username and password of the account that sends them (the username is also the sender address), and whether it uses SSL." +
                "\r\n\r\nUHPC Control has no mail server of its own, so no notice is sent until one is entered. Your IT department can provide these settings.";
        }
        #endregion

        #region Data backup, resistors, thermal chambers
        private void ManageDataBackupBtn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                ManageDataBackupConfigurationView view = new ManageDataBackupConfigurationView() { Owner = this };
                view.BackupDataFileLocation = configurationModel.BackupDataFileLocation;
                view.BackupFrequencyHours = configurationModel.BackupFrequencyHours;
                view.ShowDialog();
                if (view.IsSaved)
                {
                    configurationModel.BackupDataFileLocation = view.BackupDataFileLocation;
                    configurationModel.BackupFrequencyHours = view.BackupFrequencyHours;
                }
            }
            catch (Exception ex) { LogService.WriteToErrorLog(GetType().ToString(), "ManageDataBackupBtn_Click", ex.Message, ex.StackTrace); }
        }

        private void ResetResistorsBtn_Click(object sender, RoutedEventArgs e)
        {
            configurationModel.ResetDefaultResistorValues();
        }

        private void AddChamberBtn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                ShowChamberDialog(new WatlowConfiguration(configurationModel.ChamberToWatlowInfoMap) { Owner = this });
            }
            catch (Exception ex) { LogService.WriteToErrorLog(GetType().ToString(), "AddChamberBtn_Click", ex.Message, ex.StackTrace); }
        }

        private void EditChamberBtn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (ChambersLB.SelectedItem is string chamberName)
                {
                    ShowChamberDialog(new WatlowConfiguration(chamberName, configurationModel.ChamberToWatlowInfoMap) { Owner = this });
                }
            }
            catch (Exception ex) { LogService.WriteToErrorLog(GetType().ToString(), "EditChamberBtn_Click", ex.Message, ex.StackTrace); }
        }

        private void RemoveChamberBtn_Click(object sender, RoutedEventArgs e)
        {
            if (ChambersLB.SelectedItem is string chamberName)
            {
                configurationModel.ChamberToWatlowInfoMap.Remove(chamberName);
                chambersEdited = true;
                ChambersLB.ItemsSource = configurationModel.ChambersList;
            }
        }

        /// <summary>
        /// The window changes the map only when it is not cancelled.
        /// </summary>
        private void ShowChamberDialog(WatlowConfiguration watlowConfiguration)
        {
            watlowConfiguration.ShowDialog();
            if (!watlowConfiguration.IsCancelled)
            {
                chambersEdited = true;
                ChambersLB.ItemsSource = configurationModel.ChambersList;
            }
        }
        #endregion

        /// <summary>
        /// Shows view in a dialog whose OK button closes it only when accept returns true.
        /// </summary>
        private void ShowEditDialog(string title, object view, Func<bool> accept)
        {
            ModernDialog dlg = new ModernDialog { Title = title, Content = view };
            Button okBtn = new Button() { Content = "OK", IsDefault = true, IsCancel = false };
            okBtn.Click += (object ss, RoutedEventArgs ee) =>
            {
                if (accept())
                {
                    dlg.DialogResult = true;
                    dlg.Close();
                }
            };
            dlg.Buttons = new Button[] { okBtn, dlg.CancelButton };
            dlg.ShowDialog();
        }

        private void SaveBtn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (!apiConfiguration.IsAPIConfigValid())
                {
                    ConfigurationTabs.SelectedItem = APITab;
                    return;
                }
                if (configurationModel.UseCustomSMTPServer && !privateMailServerConfigurationView.Validate())
                {
                    ConfigurationTabs.SelectedItem = EmailTab;
                    return;
                }
                if (!string.IsNullOrEmpty(NegativeVoltagePasswordTB.Password))
                {
                    configurationModel.NegativeVoltagePassword = NegativeVoltagePasswordTB.Password;
                }
                if (!StartUpConfigurationRules.IsNegativeVoltagePasswordValid(configurationModel))
                {
                    ConfigurationTabs.SelectedItem = FeaturesTab;
                    DialogUtils.showModernErrorDialog("Negative voltages need their password. Enter it, or clear 'Enable negative voltages'.", this);
                    return;
                }

                apiConfiguration.CopyToConfigurationModel(configurationModel);
                configurationModel.AppendDataSettings = appendDataSettingsConfigurationView.GetAppendDataSettings();
                if (configurationModel.UseCustomSMTPServer)
                {
                    configurationModel.MailServerModel = privateMailServerConfigurationView.GetMailServerModel();
                }

                List<MasterControllerAddress> editedAddresses = configurationModel.IPAddressList.ToList();
                ConfigurationModel.LoadedConfiguration.UpdateConfiguration(configurationModel);
                if (chambersEdited)
                {
                    // Removed and renamed chambers are cleared or renamed on the channels by
                    // MasterControllerService.RemoveChamberNameForAllControllers and
                    // ReplaceChamberNamesForAllControllers, which ConfigurationChanged calls. They
                    // save the controllers' own addresses, not yet reconfigured, over the entries
                    // with the same UUID, so the systems edited here are put back with the chamber
                    // names the controllers now hold.
                    WatlowConnectionManager.INSTANCE.ConfigurationChanged(configurationModel.ChamberToWatlowInfoMap);
                    StartUpConfigurationRules.KeepChamberNames(editedAddresses, ConfigurationModel.LoadedConfiguration.IPAddressList);
                    ConfigurationModel.LoadedConfiguration.UpdateMasterControllerAddressList(editedAddresses);
                }
                Close();
            }
            catch (Exception ex)
            {
                LogService.WriteToErrorLog(GetType().ToString(), "SaveBtn_Click", "Error saving the system configuration: " + ex.Message, ex.StackTrace);
            }
        }

        private void CancelBtn_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }

    /// <summary>
    /// The rules of the System Configuration window that need no WPF.
    /// </summary>
    public static class StartUpConfigurationRules
    {
        /// <summary>
        /// Why the system cannot go into the list as it is, or an empty string. The entry with the
        /// same UUID is the one being edited and is not compared.
        /// </summary>
        public static string CheckAddress(MasterControllerAddress address, IEnumerable<MasterControllerAddress> addresses)
        {
            if (string.IsNullOrEmpty(address.IP) || !HelperMethods.IsValidIp(address.IP))
            {
                return "Please enter a valid IP address (xxx.xxx.xxx.xxx)";
            }
            if (string.IsNullOrWhiteSpace(address.SystemName))
            {
                return "Please enter a system name";
            }
            if (address.NumberOfChannels <= 0)
            {
                return "Please enter the number of channels";
            }
            foreach (MasterControllerAddress other in addresses)
            {
                if (other.UUID == address.UUID)
                {
                    continue;
                }
                if (other.IP == address.IP)
                {
                    return $"System ({other.SystemName}) already uses this IP address";
                }
                if (other.SystemName == address.SystemName)
                {
                    return "Another system already has this name";
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Puts the address in place of the entry with its UUID, or adds it as a new system.
        /// </summary>
        public static void PutAddress(IList<MasterControllerAddress> addresses, MasterControllerAddress address)
        {
            for (int i = 0; i < addresses.Count; i++)
            {
                if (addresses[i].UUID == address.UUID)
                {
                    addresses[i] = address;
                    return;
                }
            }
            addresses.Add(address);
        }

        /// <summary>
        /// Negative voltages stay on only with the password the program holds (MigrationService
        /// turns them off at start otherwise).
        /// </summary>
        public static bool IsNegativeVoltagePasswordValid(ConfigurationModel configuration)
        {
            return !configuration.EnableNegativeVoltages || configuration.NegativeVoltagePassword == GlobalData.negativeVoltagesPassword;
        }

        /// <summary>
        /// Gives each edited system's channels the chamber names that the saved entry with the same
        /// UUID holds now.
        /// </summary>
        public static void KeepChamberNames(IEnumerable<MasterControllerAddress> editedAddresses, IEnumerable<MasterControllerAddress> savedAddresses)
        {
            foreach (MasterControllerAddress edited in editedAddresses)
            {
                MasterControllerAddress saved = savedAddresses.FirstOrDefault(a => a.UUID == edited.UUID);
                if (saved == null || saved == edited)
                {
                    continue;
                }
                foreach (KeyValuePair<int, ChannelConfigurationModel> channel in edited.ChannelConfigurations)
                {
                    if (saved.ChannelConfigurations.TryGetValue(channel.Key, out ChannelConfigurationModel savedChannel))
                    {
                        channel.Value.ChamberName = savedChannel.ChamberName;
                    }
                }
            }
        }
    }
}
