/*
 * Sets up the channels selected in the main window's channel grid at once: one protocol file for
 * all, one data file name from which each channel gets its own file (the channel number, and the
 * system name if configured, are appended), one e-mail recipient; then starts them through
 * HelperMethods.BatchStart, which first shows whether each channel can start. The main window
 * keeps SelectedChannels in step with the grid's selection while this window is open.
 */
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using UHPC_Control.Services;

namespace UHPC_Control
{
    /// <summary>
    /// Interaction logic for BatchControl.xaml
    /// </summary>
    public partial class BatchControl : Window, INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;
        public void NotifyPropertyChanged([CallerMemberName] string propertyName = "") { PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName)); }

        public ObservableCollection<Channel> SelectedChannels { get; } = new ObservableCollection<Channel>();

        /// <summary>
        /// The choices of the channel grid's Email Notifications column: the configured addresses,
        /// "All" and "None". Read again when the main window notifies a change.
        /// </summary>
        public List<string> EmailList
        {
            get
            {
                List<string> emailList = ConfigurationModel.LoadedConfiguration.EmailAddressList.ToList();
                emailList.Add("All");
                emailList.Add("None");
                return emailList;
            }
        }

        public BatchControl()
        {
            foreach (Channel channel in MainWindow.selectedItems)
            {
                SelectedChannels.Add(channel);
            }
            InitializeComponent();
            DataContext = this;
        }

        private bool AnyChannelSelected()
        {
            if (SelectedChannels.Count == 0)
            {
                DialogUtils.showModernErrorDialog("Select the channels in the channel grid first.", this);
                return false;
            }
            return true;
        }

        private void ProtocolFileBtn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (!AnyChannelSelected())
                {
                    return;
                }
                OpenFileDialog openFileDialog = DialogUtils.getOpenFileDialog("Protocol Files (*.pro2;*.pro1;*.pro)|*.pro2;*.pro1;*.pro", HelperMethods.FetchValidLastProtocolFileLocation());
                if (openFileDialog.ShowDialog() != true || !HelperMethods.isProtocolFileExtensionValid(openFileDialog.FileName))
                {
                    return;
                }
                ConfigurationModel.LoadedConfiguration.setLastProtocolFileLocation(Path.GetDirectoryName(openFileDialog.FileName));
                string errors = BackendCommunicationService.INSTANCE.SetProtocolFile(SelectedChannels.ToList(), openFileDialog.FileName, ParentCaller.BATCH);
                if (!string.IsNullOrEmpty(errors))
                {
                    DialogUtils.showModernErrorDialog(errors, this);
                }
            }
            catch (Exception ex)
            {
                LogService.WriteToErrorLog(GetType().ToString(), "ProtocolFileBtn_Click", ex.Message, ex.StackTrace);
            }
        }

        private void DataFileBtn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (!AnyChannelSelected())
                {
                    return;
                }
                SaveFileDialog saveFileDialog = DialogUtils.getSaveFileDialog(GlobalData.CSVFilesFilter, "csv", HelperMethods.FetchValidLastDatafileLocation());
                if (saveFileDialog.ShowDialog() != true)
                {
                    return;
                }
                ConfigurationModel.LoadedConfiguration.setLastDatafileLocation(Path.GetDirectoryName(saveFileDialog.FileName));

                List<Channel> channels = SelectedChannels.ToList();
                List<string> dataFileNames = new List<string>();
                foreach (Channel channel in channels)
                {
                    // the channel number is always appended, so each channel of the batch has its own file
                    string systemName = channel.masterController.GetSystemName();
                    string extension = HelperMethods.BuildDataFileExtension(ConfigurationModel.LoadedConfiguration.AppendSystemNameToEveryDataFile, systemName,
                        true, channel.MyChannelNumber.ToString(), ConfigurationModel.LoadedConfiguration.ChannelIncrementSigFig);
                    dataFileNames.Add(HelperMethods.buildDataFileName(saveFileDialog.FileName, extension, systemName));
                }
                // SetDataFile shows its errors itself
                BackendCommunicationService.INSTANCE.SetDataFile(channels, dataFileNames, ParentCaller.BATCH);
            }
            catch (Exception ex)
            {
                LogService.WriteToErrorLog(GetType().ToString(), "DataFileBtn_Click", ex.Message, ex.StackTrace);
            }
        }

        private void EmailBtn_Click(object sender, RoutedEventArgs e)
        {
            if (!AnyChannelSelected() || EmailCB.SelectedItem == null)
            {
                return;
            }
            foreach (Channel channel in SelectedChannels)
            {
                channel.SelectedEmailAddress = EmailCB.SelectedItem as string;
            }
        }

        private void StartBtn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (AnyChannelSelected())
                {
                    HelperMethods.BatchStart(SelectedChannels.ToList(), 1);
                }
            }
            catch (Exception ex)
            {
                LogService.WriteToErrorLog(GetType().ToString(), "StartBtn_Click", ex.Message, ex.StackTrace);
            }
        }

        private void CloseBtn_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
