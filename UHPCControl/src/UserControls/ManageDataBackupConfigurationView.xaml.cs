/*
 * A window for choosing the data backup folder and how often backups run. Both values start from
 * ConfigurationModel.LoadedConfiguration when the window is created and are edited through two-way
 * bindings; the window never writes them back itself. OK checks the frequency, sets IsSaved and
 * closes, while Cancel closes with IsSaved still false. IsSaved therefore tells an OK close apart
 * from any other close.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Runtime.Remoting.Services;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using FirstFloor.ModernUI.Windows.Controls;
using UHPC_Control.Services;

namespace UHPC_Control.UserControls
{
    /// <summary>
    /// For editing the data backup folder and backup frequency
    /// </summary>
    public partial class ManageDataBackupConfigurationView : ModernWindow, INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;
        private void NotifyPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] String propertyName = "")
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        // data backup directory
        private string backupDataFileLocation = ConfigurationModel.LoadedConfiguration.BackupDataFileLocation;
        /// <summary>
        /// The backing field is read from the loaded configuration when the window is constructed,
        /// before the constructor body runs.
        /// </summary>
        public string BackupDataFileLocation
        {
            get 
            { 
                return backupDataFileLocation; 
            }
            set
            {
                if (value == this.backupDataFileLocation)
                    return;

                this.backupDataFileLocation = value;
                this.NotifyPropertyChanged();
            }
        }

        /// <summary>
        /// Becomes true only in Okay_Click after the frequency check passes. Closing by Cancel or
        /// by the title bar leaves it false.
        /// </summary>
        private bool isSaved = false;
        public bool IsSaved
        {
            get 
            { 
                return this.isSaved; 
            }
            set
            {
                if (this.isSaved == value)
                    return;

                this.isSaved = value;
            }
        }

        /// <summary>
        /// Also seeded from the loaded configuration. The text box updates it on each keystroke
        /// once its text converts to a double.
        /// </summary>
        private double backupFrequencyHours = ConfigurationModel.LoadedConfiguration.BackupFrequencyHours;
        public double BackupFrequencyHours
        {
            get 
            { 
                return this.backupFrequencyHours;
            }
            set
            {
                if (value == this.backupFrequencyHours)
                    return;

                this.backupFrequencyHours = value;
                this.NotifyPropertyChanged();
            }
        }

        public ManageDataBackupConfigurationView()
        {
            this.DataContext = this;
            this.InitializeComponent();
        }

        private void BackupFileLocation_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // The picker opens at the last valid data file location. A cancelled dialog or a path
            // that does not exist leaves the current folder unchanged.
            string selectedPath = DialogUtils.getFolderBrowserDialogSelectedPath(HelperMethods.FetchValidLastDatafileLocation(),
                "Select a folder to backup data files");
            if (!string.IsNullOrEmpty(selectedPath) && Directory.Exists(selectedPath)) 
            {
                BackupDataFileLocation = selectedPath;
            }
        }

        /// <summary>
        /// Saves and closes the window.
        /// </summary>
        private void Okay_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // 0.1 hours is the smallest accepted value: 0.05 shows the message and keeps the
                // window open, while 0.1 saves.
                if (this.BackupFrequencyHours < 0.1)
                {
                    ModernDialog.ShowMessage($"Backup frequency must be at least 0.1 hours (6 minutes).", "Invalid Input", MessageBoxButton.OK);
                    return;
                }
            }
            catch (Exception exc)
            {
                // If the check throws, the error is logged and the save and close below still run.
                LogService.WriteToErrorLog(this.GetType().ToString(), "Okay_Click", exc.Message, exc.StackTrace);
            }

            this.IsSaved = true;
            this.Close();
        }

        /// <summary>
        /// Closes the window.
        /// </summary>
        private void Close_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void OnlyDoubleVal_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // Passes the length cap GlobalData.MaxStartUpConfigInputLength to the shared helper
            // that filters text typed into the frequency box.
            HelperMethods.OnlyDoubleVal_PreviewTextInput(sender, e, GlobalData.MaxStartUpConfigInputLength);
        }

        // Prevents letter input
        private void NoAlpha_Pasting(object sender, DataObjectPastingEventArgs e)
        {
            HelperMethods.NoAlpha_Pasting(sender, e);
        }

        /// <summary>
        /// Reset changes only the displayed values, which count as saved only if OK is pressed
        /// afterwards.
        /// </summary>
        private void Reset_Click(object sender, RoutedEventArgs e)
        {
            this.BackupDataFileLocation = GlobalData.DefaultCellDataDumpDirectory;
            this.BackupFrequencyHours = 1.0;
        }
    }
}
