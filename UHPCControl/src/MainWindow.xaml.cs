/*
 * Hosts the main window that lists test channels for the selected master controller in a grid and
 * keeps that grid's column order, widths and visibility in a saved configuration. The constructor
 * builds the grid columns from the saved layout, attaches the log lists and reorder handlers,
 * starts the controller services, and then starts a background backup loop. A cancellation source
 * created by StartBackupLoop is shared by the periodic loop, the one-off channel backups and the
 * snapshot backups, and StopBackupLoopAsync waits on all of them. A timer clears month-old log
 * files every half hour. Legacy safety limits can be detected and reset to defaults only while no
 * channels are running.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing.Printing;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Net.Mail;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using System.Security.Policy;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Documents;
using System.Timers;
using System.Windows.Media;
using System.Management;
using System.Threading;
using System.Threading.Tasks;
using UHPC_Control;
using UHPC_Control.DataSnapShot;
using UHPC_Control.ExternalSocketIO;
using UHPC_Control.Models;
using UHPC_Control.Services;
using UHPC_Control.Services.EISServices;
using UHPC_Control.UserControls;
using UHPC_Control.Watlow;
using FirstFloor.ModernUI.Presentation;
using FirstFloor.ModernUI.Windows.Controls;
using Newtonsoft.Json;
using Control = System.Windows.Controls.Control;
using DataTable = System.Data.DataTable;
using DataGridTextColumn = FirstFloor.ModernUI.Windows.Controls.DataGridTextColumn;
using DataGridCheckBoxColumn = FirstFloor.ModernUI.Windows.Controls.DataGridCheckBoxColumn;
using DataGridComboBoxColumn = FirstFloor.ModernUI.Windows.Controls.DataGridComboBoxColumn;
using static UHPC_Control.HelperMethods;
namespace UHPC_Control
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : ModernWindow, INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Column layout read in the constructor; the reorder, resize and hide handlers change its
        /// entries in place and save the whole model each time.
        /// </summary>
        private ColumnsConfigurationModel columnsConfigurationModel;
        public DataGridCell RightClickDataCell;
        public Channel RightClickChannel;
        public BatchControl batchControl;
        private bool showChannel = false;
        private bool softwareUpdateAvailable = false;
        private string ipAddress;
        /// <summary>
        /// Evaluated on every access, so after the selected master controller changes, bindings
        /// that re-read this property get the new controller's channels.
        /// </summary>
        public Channels channels => MasterControllerService.INSTANCE.GetSelectedMasterController().channels;

        private ProtocolStep startFromThisProtocol = null;
        /// <summary>
        /// Static and shared by every window instance; the selected-channel and protocol properties
        /// below read it and fall back to empty values when it is null.
        /// </summary>
        public static Channel firstChannelSelected;
        public static String[] compareFileLines;
        public static MainWindow INSTANCE;
        private List<List<byte>> byteListList;
        private readonly ConcurrentBag<Task> _immediateTasks = new ConcurrentBag<Task>(); // tracks immediate backups
        public bool ShowChannel
        {
            get { return showChannel; }
            set
            {
                if (value == showChannel)
                    return;
                showChannel = value;
            }
        }
        /// <summary>
        /// Raises PropertyChanged only when the value actually changes, so bindings are not
        /// refreshed for repeated identical sets.
        /// </summary>
        public bool SoftwareUpdateAvailable
        {
            get { return softwareUpdateAvailable; }
            set
            {
                if (value == softwareUpdateAvailable)
                    return;
                softwareUpdateAvailable = value;
                NotifyPropertyChanged("SoftwareUpdateAvailable");
            }
        }

        /// <summary>
        /// Resolved lazily: while the stored address is null or empty, each read tries again to
        /// take the first connected controller's address.
        /// </summary>
        public string _IPAddress
        {
            get
            {
                if (string.IsNullOrEmpty(ipAddress))
                {
                    if (MasterControllerService.INSTANCE.ConnectedMasterControllers.Count > 0)
                    {
                        // Goes through the setter rather than the field, so the first successful
                        // lookup also raises the change notifications and rebuilds column zero and
                        // the channel filter.
                        _IPAddress = MasterControllerService.INSTANCE.ConnectedMasterControllers[0].GetIPAddress();
                    }
                    else 
                    {
                        // With no connected controllers the address stays empty, so the next read
                        // repeats the lookup.
                        ipAddress = "";
                    }
                }
                return ipAddress;
            }
            set
            {
                // Every set triggers grid refreshes even when the value is the same, because the
                // dependent properties (channels, column list) follow the selected controller.
                ipAddress = value;
                NotifyPropertyChanged("_IPAddress");
                NotifyPropertyChanged("channels");
                NotifyPropertyChanged("ChannelGridColList");
                UpdateDataGridColumnZero();
                RefreshChannelFilterItemsSourceAndRestoreSelection();
            }
        }

        /// <summary>
        /// Builds a new list on each read, ordered by system name, so a selector bound to it shows
        /// the controllers alphabetically; with no connections it is empty.
        /// </summary>
        public List<MasterControllerAddress> IPAddressList
        {
            get
            {
                var ipAddressList = new List<MasterControllerAddress>();
                if (MasterControllerService.INSTANCE.ConnectedMasterControllers.Count > 0)
                {
                    ipAddressList = MasterControllerService.INSTANCE.ConnectedMasterControllers
                                                           .Select(x => x.masterControllerAddress)
                                                           .OrderBy(x => x.SystemName)
                                                           .ToList();
                }

                return ipAddressList;
            }
        }


        /// <summary>
        /// Empty string when no channel is selected, so bound text shows blank instead of failing.
        /// </summary>
        public string SelectedChannelNumber
        {
            get
            {
                if (firstChannelSelected == null)
                {
                    return "";
                }

                return firstChannelSelected.ChannelNumber;
            }
        }

        public ProtocolStep StartFromThisProtocol
        {
            get { return startFromThisProtocol; }
            set
            {
                if (value == startFromThisProtocol)
                    return;
                startFromThisProtocol = value;
                NotifyPropertyChanged("StartFromThisProtocol");
            }
        }

        /// <summary>
        /// Returns a fresh empty collection when nothing is selected or the channel has no
        /// flattened protocol, so a bound list never gets null.
        /// </summary>
        public ObservableCollection<ProtocolStep> ProtocolList
        {
            get
            {
                if (firstChannelSelected == null || firstChannelSelected.ProtocolNoLoops == null)
                {
                    return new ObservableCollection<ProtocolStep>();
                }

                return firstChannelSelected.ProtocolNoLoops;
            }
        }

        /// <summary>
        /// Same fallback as ProtocolList, but for the nested protocol tree rather than the
        /// loop-free list.
        /// </summary>
        public ObservableCollection<ProtocolStep> ProtocolTreeList
        {
            get
            {
                if (firstChannelSelected == null || firstChannelSelected.Protocol == null)
                {
                    return new ObservableCollection<ProtocolStep>();
                }

                return firstChannelSelected.Protocol;
            }
        }

        /// <summary>
        /// With CallerMemberName, a call from inside a property setter without an argument reports
        /// that property's name.
        /// </summary>
        public void NotifyPropertyChanged([CallerMemberName] string propertyName = "")
        {
            if (this.PropertyChanged != null) this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Setup order matters: controls must exist before the grid is touched, and the controller
        /// service must be started before column zero and the channel status list read the selected
        /// controller. Any exception is logged, and the window is left as far as setup got.
        /// </summary>
        public MainWindow()
        {
            try
            {
                InitializeComponent();
                
                // Set early so code reached during the remaining setup can already use
                // MainWindow.INSTANCE.
                INSTANCE = this;
                // Interval is in milliseconds, 1800000 ms being 30 minutes; System.Timers.Timer
                // raises Elapsed on a thread-pool thread, not the UI thread.
                System.Timers.Timer ClearLogTimer = new System.Timers.Timer(1800000);
                ClearLogTimer.Elapsed += ClearLogTimerEvent;
                ClearLogTimer.Enabled = true;
                ClearLogTimer.Start();
                AppearanceManager.Current.AccentColor = (Color)System.Windows.Media.ColorConverter.ConvertFromString("#8BC34A");
                Application.Current.MainWindow.WindowState = WindowState.Maximized;
                MasterControllerService.INSTANCE.Start();
                // Columns are added in the order of the saved configuration; the append-data and
                // email columns are built specially and every other entry becomes a text column.
                columnsConfigurationModel = ReadColumnConfiguration();
                UpdateDataGridColumnZero();
                foreach (ColumnModel columnModel in columnsConfigurationModel.Columns)
                {
                    if (columnModel.ColumnName.Equals(GlobalData.AppendDataColumnName))
                    {
                        CreateAppendDataCol(columnModel.DefaultPos, columnModel.ShowCol);
                    }
                    else if (columnModel.ColumnName.Equals(GlobalData.EmailNotificationsColumnName))
                    {
                        CreateEmailNotificationsDataCol(columnModel.DefaultPos, columnModel.ShowCol);
                    }
                    else
                    {
                        DataGridTextColumn dataGridTextColumn = AddDataGridTextColumn(columnModel);
                        ChannelGrid.Columns.Add(dataGridTextColumn);

                        // Hidden rather than Collapsed, matching how the other column builders
                        // hide columns.
                        if (!columnModel.ShowCol)
                        {
                            dataGridTextColumn.Visibility = Visibility.Hidden;
                        }
                    }
                }
                // Reorder events save the new display positions; header styling is applied once
                // the grid has loaded its columns.
                ChannelGrid.ColumnReordered += new EventHandler<DataGridColumnEventArgs>(MyDataGrid_ColumnReordered);
                ChannelGrid.Loaded += new RoutedEventHandler(ChannelGrid_Loaded);
                CommunicationLogLV.ItemsSource = LogService.logger.CommunicationLogList;
                ErrorLogLV.ItemsSource = LogService.logger.ErrorLogList;
                ((INotifyCollectionChanged)CommunicationLogLV.ItemsSource).CollectionChanged += CommunicationLogLVCollectionChanged;
                ((INotifyCollectionChanged)ErrorLogLV.ItemsSource).CollectionChanged += ErrorLogLVCollectionChanged;
                ChannelTypeLV.ItemsSource = MasterControllerService.INSTANCE.GetSelectedMasterController().ChannelStatusList;
                ShowChannel = false;
                LogService.SendCommunicationMessage("SYSTEM", "System Started");
                SelectedListLV.Items.SortDescriptions.Add(new SortDescription("ChannelNumber", ListSortDirection.Ascending));
                ChangeButtonText();
                // Set after all columns and item sources exist, so bindings on this window resolve
                // against fully prepared properties.
                DataContext = this;
                MainWindowInitialized = true;
                MonthlyDirectories.INSTANCE.Initialize();
                WatlowConnectionManager.INSTANCE.Init();
                EISCommunicationService.INSTANCE.Init();
                ExternalSocketIOServer.INSTANCE.Init();
                ChannelGrid.Focus();
                // Started last; until it runs the backup cancellation source is null, and
                // RunImmediateBackupAsync returns without doing anything.
                StartBackupLoop();
            }
            catch (Exception ex)
            {
                LogService.WriteToErrorLog(this.GetType().ToString(), "MainWindow", "Main window failure-" + ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// Only columns of the WPF text column type (or types derived from it) get this header
        /// style; the check-box and combo columns keep the style set when they were created.
        /// </summary>
        private void ChannelGrid_Loaded(object sender, RoutedEventArgs e)
        {
            foreach (DataGridColumn column in (sender as DataGrid).Columns)
            {
                if (column is System.Windows.Controls.DataGridTextColumn)
                {
                    Style style = new Style(typeof(DataGridColumnHeader));
                    style.Setters.Add(new Setter(HorizontalContentAlignmentProperty, HorizontalAlignment.Center));
                    style.Setters.Add(new Setter(PaddingProperty, new Thickness(0)));
                    style.Setters.Add(new Setter(MarginProperty, new Thickness(0)));
                    // NaN width lets each header size to its content.
                    style.Setters.Add(new Setter(WidthProperty, Double.NaN));
                    column.HeaderStyle = style;
                }
            }
        }

        // Check and reset limits if out of date
        public void CheckLegacyLimits()
        {
            // Runs only while the prompt is enabled in the configuration and at least one charger
            // still has limits that match the legacy values.
            try
            {
                if (!ConfigurationModel.LoadedConfiguration.ShowLegacyLimitsPrompt)
                {
                    return;
                }

                List<Charger> legacyLimitsChargerList = GetChargersWithLegacyLimits();
                // No outdated limits
                if (legacyLimitsChargerList.Count == 0)
                {
                    return;
                }

                // Try to restore defaults
                DontShowAgainDialog restoreDialog = new DontShowAgainDialog("Outdated limits have been detected. Would you like to reset safety limits to default values?", DontShowAgainDialog.ButtonType.OkayOrCancel);
                // The dialog is built with one button type and then switched to Yes/No before it
                // is shown, so the Yes/No buttons are what the user sees.
                restoreDialog.ButtonTypeValue = DontShowAgainDialog.ButtonType.YesOrNo;
                restoreDialog.ShowDialog();
                // The don't-show-again choice is saved whatever answer is given, so declining with
                // the box ticked also stops future prompts.
                if (restoreDialog.IsCheckBoxSelected)
                {
                    ConfigurationModel.LoadedConfiguration.setShowLegacyLimitsPrompt(false);
                }

                // Each charger is restored on its own; if channels are running,
                // RestoreDefaultsLimits shows its error once per charger in the list.
                if (restoreDialog.isOkay())
                {
                    foreach (Charger charger in legacyLimitsChargerList)
                    {
                        RestoreDefaultsLimits(charger);
                    }
                }
            }
            catch (Exception ex)
            {
                LogService.WriteToErrorLog(this.GetType().ToString(), "CheckLegacyLimits", $"Exception occurred while trying to check for legacy limits. Message: {ex.Message}", ex.StackTrace);
            }
        }

        /// <summary>
        /// Uses exact double comparisons against fixed limit values, so a limit that differs even
        /// slightly from those values is not treated as legacy.
        /// </summary>
        private List<Charger> GetChargersWithLegacyLimits()
        {
            List<Charger> legacyChargerLimits = new List<Charger>();
            // Every charger value in the enum is checked; a match on the shared voltage limit adds
            // the charger and skips the charger-specific checks, so no charger is added twice.
            foreach (Charger charger in Enum.GetValues(typeof(Charger)))
            {
                if (charger == Charger.NOT_SET) continue;
                // Shared values between chargers
                if (GlobalLimitsMap[charger].VoltageOperation.UpperValue == 4.6 || GlobalLimitsMap[charger].VoltageOperation.UpperValue == 4.8)
                {
                    legacyChargerLimits.Add(charger);
                    continue;
                }
                // Check charger specific limits
                switch (charger)
                {
                    // OneAmp has no charger-specific legacy check and is reported only through the
                    // shared voltage limit.
                    case Charger.OneAmp:
                        break;
                    // Example: a TwentyAmp charger with upper voltage 4.2 and upper current 20
                    // passes the voltage test but is added here; with upper current 25 it is still
                    // added if its lower current is exactly 0.01.
                    case Charger.TwentyAmp:
                        if (GlobalLimitsMap[Charger.TwentyAmp].CurrentOperation.UpperValue == 20)
                        {
                            legacyChargerLimits.Add(charger);
                        }
                        else if (GlobalLimitsMap[Charger.TwentyAmp].CurrentOperation.LowerValue == 0.01)
                        {
                            legacyChargerLimits.Add(charger);
                        }
                        break;
                    case Charger.TenAmp:
                        if (GlobalLimitsMap[Charger.TenAmp].CurrentOperation.UpperValue == 10)
                        {
                            legacyChargerLimits.Add(charger);
                        }
                        break;
                    case Charger.TwoAmp:
                        if (GlobalLimitsMap[Charger.TwoAmp].CurrentOperation.UpperValue == 2)
                        {
                            legacyChargerLimits.Add(charger);
                        }
                        break;
                }
            }

            return legacyChargerLimits;
        }

        /// <summary>
        /// Refuses to run while any channel is running; otherwise it writes the defaults for this
        /// charger and replaces both in-memory limit maps.
        /// </summary>
        private void RestoreDefaultsLimits(Charger charger)
        {
            if (MasterControllerService.INSTANCE.AreChannelsRunning())
            {
                DialogUtils.showModernErrorDialog("Cannot restore to defaults while channels are running");
                return;
            }

            // Set system limits to defaults
            HelperMethods.WriteSystemLimits(charger, true);
            // The in-memory map is replaced after the write, so code reading SystemLimitsMap
            // afterwards sees the default values.
            SystemLimitsMap[charger] = HelperMethods.getSystemLimitsFromDefaults(charger);

            // Set global limits to defaults
            HelperMethods.WriteGlobalLimits(charger, true);
            GlobalLimitsMap[charger] = HelperMethods.getGlobalLimitsFromDefaults(charger);
        }

        /// <summary>
        /// Builds the Append Data check-box column at its saved position with the given visibility,
        /// and adds it to the grid last.
        /// </summary>
        private void CreateAppendDataCol(int defaultPos, bool showCol)
        {
			Binding myBinding = new Binding("AppendDataFile");
            myBinding.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
            // One-way binding: the check box shows the channel's AppendDataFile value but does not
            // write changes back through this binding.
            myBinding.Mode = BindingMode.OneWay;

            DataGridCheckBoxColumn dataGridCheckBoxColumn =
                new DataGridCheckBoxColumn
                {
                    Header = "Append Data",
                    Binding = myBinding,
                };

            Style style = new Style(typeof(DataGridColumnHeader));
            style.Setters.Add(new Setter(HorizontalContentAlignmentProperty, HorizontalAlignment.Center));
            style.Setters.Add(new Setter(PaddingProperty, new Thickness(0)));
            style.Setters.Add(new Setter(MarginProperty, new Thickness(0)));

            dataGridCheckBoxColumn.HeaderStyle = style;
            dataGridCheckBoxColumn.CellStyle = AppendDataStyle();

            dataGridCheckBoxColumn.DisplayIndex = defaultPos;

            if (!showCol)
            {
                dataGridCheckBoxColumn.Visibility = Visibility.Hidden;
            }
            else
            {
                dataGridCheckBoxColumn.Visibility = Visibility.Visible;
            }

            ChannelGrid.Columns.Add(dataGridCheckBoxColumn);
        }

        /// <summary>
        /// Builds the Email Notifications combo column at its saved position; its choices are the
        /// configured addresses followed by "All" and "None".
        /// </summary>
        private void CreateEmailNotificationsDataCol(int defaultPos, bool showCol)
        {
            Binding myBinding = new Binding("SelectedEmailAddress");
            myBinding.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
            // Two-way, so picking an entry writes it back to the row's SelectedEmailAddress.
            myBinding.Mode = BindingMode.TwoWay;

            // ToList copies the configured addresses, so the combo keeps the list as it was when
            // the column was built.
            List<string> emailStringList = ConfigurationModel.LoadedConfiguration.EmailAddressList.ToList();
            emailStringList.Add("All");
            emailStringList.Add("None");

            DataGridComboBoxColumn dataGridCheckBoxColumn =
                new DataGridComboBoxColumn
                {
                    Header = "Email Notifications",
                    SelectedItemBinding = myBinding,
                    ItemsSource = emailStringList
                };

            Style style = new Style(typeof(DataGridColumnHeader));
            style.Setters.Add(new Setter(HorizontalContentAlignmentProperty, HorizontalAlignment.Center));
            style.Setters.Add(new Setter(PaddingProperty, new Thickness(0)));
            style.Setters.Add(new Setter(MarginProperty, new Thickness(0)));

            dataGridCheckBoxColumn.HeaderStyle = style;

            dataGridCheckBoxColumn.DisplayIndex = defaultPos;

            dataGridCheckBoxColumn.IsReadOnly = false;
            if (!showCol)
            {
                dataGridCheckBoxColumn.Visibility = Visibility.Hidden;
            }
            else
            {
                dataGridCheckBoxColumn.Visibility = Visibility.Visible;
            }

            ChannelGrid.Columns.Add(dataGridCheckBoxColumn);
        }

        /// <summary>
        /// Runs on a timer thread; every connected controller's log directory is cleared of
        /// month-old files, and the first failure stops the pass and is logged.
        /// </summary>
        private void ClearLogTimerEvent(object sender, ElapsedEventArgs e)
        {
            try
            {
                foreach (MasterController masterController in MasterControllerService.INSTANCE.ConnectedMasterControllers)
                {
                    LogService.ClearMonthOldLogFiles(masterController.UHPCLogFileDirectory);
                }
            }
            catch (Exception ex)
            {
                LogService.WriteToErrorLog(this.GetType().ToString(), "ClearLogTimerEvent", "Error when deleting log files.-" + ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// Created by StartBackupLoop and shared by the periodic loop and every immediate or
        /// snapshot backup, so one Cancel stops them all.
        /// </summary>
        private CancellationTokenSource _backupCts;
        private Task _backupTask;

        public void StartBackupLoop()
        {
            _backupCts = new CancellationTokenSource();
            _backupTask = RunBackupLoopAsync(_backupCts.Token);
        }

        /// <summary>
        /// Cancels first so the loop and pending backups see the token, then waits for the loop and
        /// for every immediate and snapshot backup recorded so far.
        /// </summary>
        public async Task StopBackupLoopAsync()
        {
            _backupCts.Cancel();
            try
            {
                await _backupTask; // wait for loop to exit
            }
            catch (OperationCanceledException)
            {
                // expected on shutdown
            }

            try
            {
                await Task.WhenAll(_immediateTasks);
            }
            catch (OperationCanceledException)
            {
                // expected on shutdown
            }
        }

        /// <summary>
        /// Backs up at once when started, then waits BackupFrequencyHours; the frequency is read
        /// again each cycle, so a changed setting applies from the next wait.
        /// </summary>
        private async Task RunBackupLoopAsync(CancellationToken token)
        {
            while (!token.IsCancellationRequested)
            {
                try
                {
                    await BackupOnceAsync(token);
                }
                catch (OperationCanceledException)
                {
                    // expected on shutdown
                }
                catch (Exception ex)
                {
                    // A failed pass is logged and the loop carries on with the next wait rather
                    // than stopping.
                    LogService.WriteToErrorLog(this.GetType().ToString(), "RunBackupLoopAsync", ex.Message, ex.StackTrace);
                }

                // Cancellation during this wait is thrown outside the try block, which ends the
                // loop.
                await Task.Delay(TimeSpan.FromHours(ConfigurationModel.LoadedConfiguration.BackupFrequencyHours), token);
            }
        }

        /// <summary>
        /// Does nothing while data dumping is off; otherwise it copies channels one at a time
        /// across all connected controllers and checks the token before each channel.
        /// </summary>
        private async Task BackupOnceAsync(CancellationToken token)
        {
            if (!ConfigurationModel.LoadedConfiguration.DataDumpingChecked)
            {
                return;
            }

            foreach (MasterController masterController in MasterControllerService.INSTANCE.ConnectedMasterControllers)
            {
                foreach (Channel c in masterController.channels)
                {
                    token.ThrowIfCancellationRequested();

                    // Only running or suspended channels are copied; idle channels are skipped.
                    if (!c.IsRunningOrSuspended) continue;

                    // Uses fileQueue[1] so that the copy holds that queue's backup scope while it
                    // reads the data file.
                    await BackupChannelWithRetryAsync(masterController.cellBackupDirectory, c.DataFileName, c.ChannelNumber, c.fileQueue[1], token);
                }
            }
        }

        /// <summary>
        /// Fire-and-forget backup of one channel, started five seconds after the call; it does
        /// nothing before StartBackupLoop runs or after the loop has been cancelled.
        /// </summary>
        public void RunImmediateBackupAsync(MasterController master, Channel channel)
        {
            if (_backupCts == null || _backupCts.IsCancellationRequested)
                return;

            // Values are captured now, so the backup uses the file name and queue the channel had
            // when the call was made, even if the channel changes during the delay.
            string dataFileName = channel.DataFileName;
            string channelNumber = channel.ChannelNumber;
            string cellBackupDir = master.cellBackupDirectory;
            FileQueue fileQueue = channel.fileQueue[1];

            var task = Task.Run(async () =>
            {
                try
                {
                    // The delay and the copy both use the shared token, so shutdown cancels a
                    // pending backup before it copies.
                    await Task.Delay(5000, _backupCts.Token);
                    await BackupChannelWithRetryAsync(cellBackupDir, dataFileName, channelNumber, fileQueue, _backupCts.Token);
                }
                catch (OperationCanceledException)
                {
                    // app stopping, ignore
                }
                catch (Exception ex)
                {
                    LogService.WriteToErrorLog("BackupService", "RunImmediateBackupAsync",
                        $"Failed to backup {dataFileName}: {ex.Message}", ex.StackTrace);
                }
            }, _backupCts.Token);

            // Recorded so StopBackupLoopAsync can wait for it to finish.
            _immediateTasks.Add(task);
        }

        /// <summary>
        /// Starts a copy for every snapshot whose status is Running or Suspended; the copies run
        /// concurrently and are not awaited here, only recorded for shutdown.
        /// </summary>
        public void BackupLastRunningSnapshots(string cellBackupDirectory, Dictionary<int, SnapShotModel> LatestRunningSnapshots)
        {
            try
            {
                foreach (SnapShotModel lastRunningSnapshot in LatestRunningSnapshots.Values)
                {
                    if (lastRunningSnapshot.Status != ChannelStatus.Running && lastRunningSnapshot.Status != ChannelStatus.Suspended)
                        continue;

                    // No file queue is passed, so these copies run without a backup scope on the
                    // channel's queue.
                    var backupTask = BackupChannelWithRetryAsync(
                        cellBackupDirectory,
                        lastRunningSnapshot.DataFileName,
                        lastRunningSnapshot.ChannelNumber,
                        null,
                        _backupCts.Token
                    );

                    // If StartBackupLoop has not run, reading the token above throws, and the
                    // catch logs the error for the whole batch.
                    _immediateTasks.Add(backupTask);
                }
            }
            catch (Exception ex)
            {
                LogService.WriteToErrorLog(
                    this.GetType().ToString(),
                    "BackupLastRunningSnapshots",
                    ex.Message,
                    ex.StackTrace
                );
            }
        }

        /// <summary>
        /// Copies the data file from the cell backup directory to the configured backup location,
        /// overwriting any existing copy, with up to four attempts; returns whether one succeeded.
        /// </summary>
        private async Task<bool> BackupChannelWithRetryAsync(string cellBackupDirectory, string datafilePath, string channelNumber, FileQueue fileQueue, CancellationToken token)
        {
            TimeSpan retryDelay = TimeSpan.FromSeconds(3);
            bool copySucceded = false;
            int attempt = 0;
            // Example: with maxRetries 3 attempts 0 to 3 run, waiting 3 seconds after each of the
            // first three failures, so a file that never copies costs four attempts and 9 seconds
            // of waiting before the error is logged.
            int maxRetries = 3;

            // Stops after the first successful copy or once attempt passes maxRetries.
            while (attempt <= maxRetries && !copySucceded)
            {
                token.ThrowIfCancellationRequested();
                try
                {
                    // Hold a lock while performing the write/read
                    using (var backupScope = fileQueue?.BeginBackupScope())
                    {
                        // Copy, overwrite
                        copySucceded = await Task.Run(() =>
                        {
                            try
                            {
                                // Paths are joined by plain string concatenation, so both
                                // directory settings must end in a path separator; for example
                                // "C:\cells\" plus "ch1.csv" gives "C:\cells\ch1.csv".
                                return FileUtils.Copy(
                                    cellBackupDirectory + Path.GetFileName(datafilePath),
                                    ConfigurationModel.LoadedConfiguration.BackupDataFileLocation + Path.GetFileName(datafilePath),
                                    true
                                ).Item1;
                            }
                            catch (Exception)
                            {
                                return false;
                            }
                        }, token);
                    }

                    // No delay after the last attempt, so a final failure is logged without
                    // waiting.
                    if (!copySucceded && attempt < maxRetries)
                    {
                        await Task.Delay(retryDelay, token);
                    }
                }
                catch (OperationCanceledException)
                {
                    // Cancellation is passed on to the caller rather than counted as a failed
                    // attempt.
                    throw;
                }
                catch (Exception ex)
                {
                    if (attempt < maxRetries)
                    {
                        await Task.Delay(retryDelay, token);
                    }
                }

                attempt++;
            }

            // The error log records the channel and the destination path; any error while logging
            // it is swallowed, so this method always returns a result.
            if (!copySucceded)
            {
                try
                {
                    LogService.WriteToErrorLog(
                        this.GetType().ToString(),
                        "BackupOnceAsync",
                        "Failed to backup data for channel " + channelNumber,
                        "Target placement: " + ConfigurationModel.LoadedConfiguration.BackupDataFileLocation + Path.GetFileName(datafilePath)
                    );
                }
                catch (Exception){}
            }
            return copySucceded;
        }

        /// <summary>
        /// Shows at most one file-write error dialog at a time and none once the user has chosen
        /// not to be warned again; callers on other threads are marshalled to the UI thread.
        /// </summary>
        public static void ShowFileWriteError(string errorString)
        {
            if (fileWriteErrorDialogOpen)
            {
                return;
            } else if (!ConfigurationModel.LoadedConfiguration.ShowFileWriteError)
            {
                return;
            }

            // Set before the dispatcher call so further errors reported while the dialog is open
            // return at once instead of stacking dialogs.
            fileWriteErrorDialogOpen = true;
            // Invoke is synchronous, so the calling thread waits until the user closes the dialog.
            Application.Current.Dispatcher.Invoke(() =>
            {
                bool showDialogAgain = DialogUtils.getModernErrorDialogWithRemindMeAgain(errorString, "Do not warn me again");    

                if (!showDialogAgain)
                {
                    ConfigurationModel.LoadedConfiguration.StopShowingFileWriteError();
                }

                fileWriteErrorDialogOpen = false;
            });
        }

        /// <summary>
        /// After any reorder every saved column's position is re-read from the grid, because one
        /// move can shift the display index of several columns.
        /// </summary>
        void MyDataGrid_ColumnReordered(object sender, DataGridColumnEventArgs e)
        {
            foreach (ColumnModel savedColumn in columnsConfigurationModel.Columns)
            {
                // Matches by substring of the header text, so the first grid column whose header
                // contains the saved name supplies the position.
                DataGridColumn gridColumn = ChannelGrid.Columns.First(x => x.Header != null && x.Header.ToString().Contains(savedColumn.ColumnName));
                savedColumn.DefaultPos = gridColumn.DisplayIndex;
            }

            HelperMethods.SaveColumnConfiguration(columnsConfigurationModel);
        }
        /// <summary>
        /// Saves a cell's new width for its column, cut down to an int (120.7 becomes 120).
        /// </summary>
        void MyDataGrid_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            DataGridCell cell = sender as DataGridCell;
            if (cell == null) return;

            foreach (ColumnModel savedColumn in columnsConfigurationModel.Columns)
            {
                // Compares the saved name with the header object itself, so only string headers
                // that are exactly equal match.
                if (savedColumn.ColumnName.Equals(cell.Column.Header))
                {
                    // An unchanged width ends the method, so nothing is saved.
                    if (savedColumn.ColWidth == (int)cell.ActualWidth) return;
                    savedColumn.ColWidth = (int)cell.ActualWidth;
                }
            }

            HelperMethods.SaveColumnConfiguration(columnsConfigurationModel);
        }

        /// <summary>
        /// Asks only when the temperature column is currently shown; on Yes it hides the column in
        /// the grid, marks it hidden in the layout and saves the layout.
        /// </summary>
        void MyDataGrid_AskAndHideTemperatureColumn()
        {
            try
            {
                bool columnLocked = false;

                foreach (ColumnModel savedColumn in columnsConfigurationModel.Columns)
                {
                    if (columnLocked)
                    {
                        break;
                    }

                    if (savedColumn.ColumnName.Equals(GlobalData.TempColumnName) && !savedColumn.ShowCol)
                    {
                        columnLocked = true;
                        break;
                    }
                }

                if (columnLocked)
                {
                    return;
                }

                // A No answer leaves the column and the saved layout unchanged.
                if (DialogUtils.ShowModernDialogWithYesAndNo("Would you like to hide the temperature column after disabling temperature limits?") == true)
                {
                    foreach (ColumnModel columnModel in columnsConfigurationModel.Columns)
                    {
                        if (columnModel.ColumnName.Equals(GlobalData.TempColumnName))
                        {
                            // The grid column is found by header substring, the same way the
                            // reorder handler finds columns.
                            ChannelGrid.Columns.First(x => x.Header != null && x.Header.ToString().Contains(columnModel.ColumnName)).Visibility = Visibility.Hidden;
                            columnModel.ShowCol = false;
                        }
                    }

                    HelperMethods.SaveColumnConfiguration(columnsConfigurationModel);
                }
            }
            catch (Exception ex)
            {
                LogService.WriteToErrorLog(this.GetType().ToString(), "MyDataGrid_AskAndShowEISColumn", ex.Message, ex.StackTrace);
            }
        }
    }
}
