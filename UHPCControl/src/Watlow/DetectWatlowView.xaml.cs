/*
 * Reads a temperature controller's setpoint, current temperature, serial number and units, or
 * resets it to delivery defaults, without blocking the UI. All work runs on one BackgroundWorker:
 * DoWork reuses the chamber's open connection from WatlowConnectionManager when its IP matches,
 * otherwise it opens a temporary WatlowSocketConnection and disconnects afterwards. Progress text
 * and results go back to the UI thread through the dispatcher into bound properties. The completed
 * handler either hides the loading overlay, shows the reset outcome, offers Retry after a
 * connection failure, or logs the error and closes the hosting dialog.
 */
using FirstFloor.ModernUI.Windows.Controls;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using UHPC_Control.Services;

namespace UHPC_Control.Watlow
{
    /// <summary>
    /// Interaction logic for DetectWatlowView.xaml
    /// </summary>
    public partial class DetectWatlowView : UserControl, INotifyPropertyChanged
    {
        /// <summary>
        /// Set once in the constructor from the trimmed address and read-only afterwards; it is
        /// compared with the manager's address to decide whether an existing connection may be
        /// reused.
        /// </summary>
        private string watlowIpAddess;
        private string currentTemperature;
        private string currentSetpoint;
        private string serialNumber;
        private string temperatureUnits;
        private string chamberName;
        /// <summary>
        /// Hosting dialog; closed by the Close button, by cancellation and by any error other than
        /// a connection failure.
        /// </summary>
        private ModernDialog refDialog;
        /// <summary>
        /// Temporary connection used only when no matching managed connection exists; kept in a
        /// field so the completed handler can still disconnect it after an exception.
        /// </summary>
        private WatlowSocketConnection watlowSocketConnection;

        /// <summary>
        /// Optional button supplied from outside; the overlay disables it while work runs and
        /// enables it again when the overlay hides.
        /// </summary>
        public Button resetBtn;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Bound one-way to the IP box, so it has no setter and raises no change notification.
        /// </summary>
        public string WatlowIpAddess
        {
            get
            {
                return watlowIpAddess;
            }
        }

        public string CurrentTemperature
        {
            get
            {
                return currentTemperature;
            }
            set
            {
                currentTemperature = value;
                NotifyPropertyChanged("CurrentTemperature");
            }
        }

        public string CurrentSetpoint
        {
            get
            {
                return currentSetpoint;
            }
            set
            {
                currentSetpoint = value;
                NotifyPropertyChanged("CurrentSetpoint");
            }
        }

        public string SerialNumber
        {
            get
            {
                return serialNumber;
            }
            set
            {
                serialNumber = value;
                NotifyPropertyChanged("SerialNumber");
            }
        }

        public string TemperatureUnits
        {
            get
            {
                return temperatureUnits;
            }
            set
            {
                temperatureUnits = value;
                NotifyPropertyChanged("TemperatureUnits");
            }
        }

        public string ProgressLabel
        {
            get
            {
                return progressLabel;
            }
            set
            {
                progressLabel = value;
                NotifyPropertyChanged("ProgressLabel");
            }
        }

        private void NotifyPropertyChanged([CallerMemberName] string propertyName = "")
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Message that marks an expected connection or fetch failure; the completed handler
        /// matches on it to offer Retry instead of closing the dialog.
        /// </summary>
        private readonly string FailureMessage = "Connection Failed";

        private string progressLabel = "Fetching details...";

        /// <summary>
        /// One worker serves detection, Update info, Retry and reset; RunWorkerAsync throws while
        /// it is busy, so each start first shows the overlay, which disables the grid holding the
        /// Update button.
        /// </summary>
        private BackgroundWorker worker = new BackgroundWorker() { WorkerSupportsCancellation = true };

        /// <summary>
        /// Returns early on an empty or invalid IP or a null dialog, leaving the control without
        /// components and without starting detection.
        /// </summary>
        public DetectWatlowView(string ipAddress, string chamberName, ModernDialog dlg)
        {
            if (string.IsNullOrEmpty(ipAddress) || !HelperMethods.IsValidIp(ipAddress) || dlg == null)
            {
                return;
            }

            this.watlowIpAddess = ipAddress.Trim();
            this.chamberName = chamberName;
            this.refDialog = dlg;

            // The Close button both requests cancellation and closes the dialog through
            // CancelBackgroundWorker.
            DialogUtils.CreateDialogButton(dlg, "Close", false).Click += (s, e) =>
            {
                this.CancelBackgroundWorker();
            };

            // Set before InitializeComponent so the XAML bindings resolve against this instance's
            // properties.
            this.DataContext = this;
            InitializeComponent();
            InitializeDetection();
            ShowLoadingOverlay();
        }

        /// <summary>
        /// CancelAsync only asks for cancellation; the dialog is closed immediately in either case.
        /// </summary>
        private void CancelBackgroundWorker()
        {
            if (worker != null)
            {
                if (worker.IsBusy)
                {
                    worker.CancelAsync();
                }
            }

            this.refDialog.Close();
        }

        private void InitializeDetection()
        {
            try
            {
                // Handlers are attached once here, so every later RunWorkerAsync call goes through
                // the same DoWork and completed pair.
                worker.DoWork += backgroundWorker_DoWork;

                worker.RunWorkerCompleted += Worker_RunWorkerCompleted;

                ShowLoadingOverlay();
                worker.RunWorkerAsync();
            }
            catch (Exception exc)
            {
                LogService.WriteToErrorLog(this.GetType().ToString(), "InitializeDetection",
                    "Exception occurred while initializing Watlow detection. Error message: " +
                    exc.Message,
                    exc.StackTrace);
            }
        }

        /// <summary>
        /// A non-null argument marks a reset run and must be a bool, true for a standard chamber; a
        /// null argument means a detection run.
        /// </summary>
        private void backgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            if (e != null && e.Argument != null)
            {
                if (ResetDefaults_DoWork((bool) e.Argument))
                {
                    // These two strings are what the completed handler checks to show the reset
                    // outcome.
                    e.Result = "Success";
                }
                else
                {
                    e.Result = "Failed";
                }

                return;
            }

            // An empty result lets a successful detection fall past the reset checks in the
            // completed handler and simply hide the overlay.
            e.Result = string.Empty;

            string setPoint;
            string currentTemp;
            string serialNumber;
            string tempUnits;

            // Reuses the managed connection only when the chamber is connected and its stored IP
            // equals the dialog's address; otherwise a separate socket is opened.
            if (WatlowConnectionManager.INSTANCE.GetIpAddressOfChamber(chamberName).Equals(watlowIpAddess)
                && WatlowConnectionManager.INSTANCE.IsChamberConnected(chamberName))
            {
                //Do values fetch
                UpdateProgress("Connection exists. Fetching details.");
                setPoint = WatlowConnectionManager.INSTANCE.GetTemperatureSetPointWatlow(chamberName);
                currentTemp = WatlowConnectionManager.INSTANCE.GetCurentTemperatureOnWatlow(chamberName);
                serialNumber = WatlowConnectionManager.INSTANCE.GetWatlowSerialNumber(chamberName);
                tempUnits = WatlowConnectionManager.INSTANCE.GetWatlowCommunicationUnits(chamberName);
            }
            else
            {
                UpdateProgress("Connecting to Temperature Controller");
                watlowSocketConnection = new WatlowSocketConnection(watlowIpAddess);
                watlowSocketConnection.TryConnect();

                if (watlowSocketConnection.IsConnected())
                {
                    UpdateProgress("Connection successful. Fetching details.");
                }
                else
                {
                    UpdateProgress("Connection unsuccessful. Please check logs for more details");
                    // Throwing with FailureMessage ends the work with e.Error set, which the
                    // completed handler turns into the Retry state.
                    throw new Exception(FailureMessage);
                }

                //Do values fetch
                setPoint = watlowSocketConnection.GetSetPointTemperature().ToString();
                currentTemp = watlowSocketConnection.GetCurrentTemperature().ToString();
                serialNumber = watlowSocketConnection.GetWatlowSerialNumber().ToString();
                tempUnits = watlowSocketConnection.GetWatlowCommunicationUnits();

                // The temporary socket is closed right after reading, so no connection outlives a
                // successful run.
                watlowSocketConnection.Disconnect();
            }

            // Any missing value counts as a failed fetch, e.g. units returned empty still give the
            // Retry state even though the other three arrived.
            if (string.IsNullOrEmpty(setPoint)
                || string.IsNullOrEmpty(currentTemp)
                || string.IsNullOrEmpty(serialNumber)
                || string.IsNullOrEmpty(tempUnits))
            {
                UpdateProgress("Problems occurred while fetching info. Please check logs for more details");
                throw new Exception(FailureMessage);
            }

            UpdateValues(setPoint, currentTemp, serialNumber, tempUnits);
        }

        /// <summary>
        /// Same connection choice as detection; the bool is passed unchanged to the controller,
        /// true for the standard chamber defaults and false for the wide-range ones.
        /// </summary>
        private bool ResetDefaults_DoWork(bool argument)
        {
            bool result = false;

            if (WatlowConnectionManager.INSTANCE.GetIpAddressOfChamber(chamberName).Equals(watlowIpAddess)
                                            && WatlowConnectionManager.INSTANCE.IsChamberConnected(chamberName))
            {
                result = WatlowConnectionManager.INSTANCE.ResetDefaultsToWatlow(chamberName, argument);
            }
            else
            {
                UpdateProgress("Connecting to Temperature Controller");
                watlowSocketConnection = new WatlowSocketConnection(watlowIpAddess);
                watlowSocketConnection.TryConnect();

                if (watlowSocketConnection.IsConnected())
                {
                    UpdateProgress("Connection successful. Fetching details.");
                }
                else
                {
                    UpdateProgress("Connection unsuccessful. Please check logs for more details");
                    throw new Exception(FailureMessage);
                }

                result = watlowSocketConnection.SetDefaultValues(argument);

                watlowSocketConnection.Disconnect();
            }

            return result;
        }

        /// <summary>
        /// Runs on the worker thread, so the bound properties are set on the UI thread; Invoke
        /// waits until all four are applied.
        /// </summary>
        private void UpdateValues(string setPoint, string currentTemp, string serialNumber, string tempUnits)
        {
            Application.Current.Dispatcher.Invoke(() =>
            {
                CurrentSetpoint = setPoint;
                CurrentTemperature = currentTemp;
                SerialNumber = serialNumber;
                TemperatureUnits = tempUnits;
            });
        }

        /// <summary>
        /// Runs on the UI thread after every worker run, whether detection or reset, and decides
        /// the final UI state.
        /// </summary>
        private void Worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // e.Error is tested before e.Result because reading Result throws when the work raised
            // an exception.
            if (e != null && e.Error == null && !e.Cancelled && e.Result != null)
            {
                if (e.Result.Equals("Failed"))
                {
                    DialogUtils.showModernErrorDialog("Failed to set Default values. Please check logs for more details.");
                    HideLoadingOverlay();
                    return;
                }
                else if (e.Result.Equals("Success"))
                {
                    DialogUtils.showModernErrorDialog("Successfully set Default values.");
                    HideLoadingOverlay();
                    return;
                }
            }

            // Covers an exception thrown after the temporary socket connected but before its
            // Disconnect call.
            if (watlowSocketConnection != null && watlowSocketConnection.IsConnected())
            {
                watlowSocketConnection.Disconnect();
            }

            if (e.Cancelled)
            {
                this.refDialog.Close();
            }
            else if (e.Error != null)
            {
                // Known failures keep the dialog open: the progress bar is hidden and Retry shown
                // on the overlay, which stays visible over the disabled grid.
                if (e.Error.Message.Equals(FailureMessage))
                {
                    this.UpdateProgress("Connection failed. Please check logs for more details");
                    ProgressBarView.Visibility = Visibility.Hidden;
                    RetryConnectionBtn.Visibility = Visibility.Visible;
                    return;
                }

                // Any other exception is reported, logged with its stack trace, and ends the
                // dialog.
                DialogUtils.showModernErrorDialog("Exception occurred while connecting to watlow. Check logs for more details.");
                LogService.WriteToErrorLog(this.GetType().ToString(), "Worker_RunWorkerCompleted",
                    "Exception occurred while connecting to temperature controller. Error message: " +
                    e.Error.Message,
                    e.Error.StackTrace);
                this.refDialog.Close();
            }
            else
            {
                // Successful detection: the values are already set, so only the overlay needs
                // removing.
                HideLoadingOverlay();
            }
        }

        /// <summary>
        /// Synchronous dispatch, so the label is shown before the worker starts its next, possibly
        /// slow, call.
        /// </summary>
        private void UpdateProgress(string newProgressLabel)
        {
            Application.Current.Dispatcher.Invoke(() =>
            {
                ProgressLabel = newProgressLabel;
            });
        }

        /// <summary>
        /// Dims and disables the info grid so neither Update info nor the reset button can start
        /// the worker again while it runs.
        /// </summary>
        private void ShowLoadingOverlay()
        {
            loadingOverlay.Visibility = Visibility.Visible;

            if (this.resetBtn != null)
            {
                this.resetBtn.IsEnabled = false;
            }
            
            DetectWatlowInfoGrid.IsEnabled = false;
            DetectWatlowInfoGrid.Opacity = 0.2;
        }

        private void HideLoadingOverlay()
        {
            loadingOverlay.Visibility = Visibility.Collapsed;

            if (this.resetBtn != null)
            {
                this.resetBtn.IsEnabled = true;
            }

            DetectWatlowInfoGrid.Opacity = 1;
            DetectWatlowInfoGrid.IsEnabled = true;
        }

        /// <summary>
        /// Starts a detection run with no argument, refreshing the shown values.
        /// </summary>
        private void UpdateInfoBtn_Click(object sender, RoutedEventArgs e)
        {
            this.ShowLoadingOverlay();
            this.worker.RunWorkerAsync();
        }

        /// <summary>
        /// Retry only appears once a run has completed with a failure, so the worker is idle here;
        /// the progress bar hidden by that failure is shown again.
        /// </summary>
        private void RetryConnectionBtn_Click(object sender, RoutedEventArgs e)
        {
            ShowLoadingOverlay();
            ProgressBarView.Visibility = Visibility.Visible;
            RetryConnectionBtn.Visibility = Visibility.Hidden;
            worker.RunWorkerAsync();
        }

        /// <summary>
        /// Public so a host can attach it to its own button; asks for the chamber type before any
        /// reset is started.
        /// </summary>
        public void ResetDefaults_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                ModernDialog dlg = new ModernDialog();

                dlg.Content = HelperMethods.GetTextBlockWithWrapping("Information: This will reset the values in the Watlow device to values VALTELIN sets when the Chamber is delivered.\r\n" +
                    "Please select the Chamber type");

                Button standardBtn = DialogUtils.CreateDialogButton(dlg, "Standard Chamber", true);
                Button wideBtn = DialogUtils.CreateDialogButton(dlg, "Wide Range Chamber", true);

                // Wide range maps to false and standard to true, matching the bool that
                // ResetDefaults_DoWork forwards to the controller.
                wideBtn.Click += (ss, ee) =>
                {
                    this.ResetDefaults(false);
                };

                standardBtn.Click += (ss, ee) =>
                {
                    this.ResetDefaults(true);
                };

                // Replaces the dialog's buttons so only the two chamber choices and Close are
                // offered.
                dlg.Buttons = new Button[] { standardBtn, wideBtn, dlg.CloseButton };

                dlg.ShowDialog();
            }
            catch (Exception exc)
            {
                DialogUtils.showModernErrorDialog("Error occurred. Please check logs for more details.", this);
                LogService.WriteToErrorLog(this.GetType().ToString(), "ResetDefaults_Click", exc.Message, exc.StackTrace);
            }
        }

        private void ResetDefaults(bool isStandardChamber)
        {
            this.ShowLoadingOverlay();
            ProgressBarView.Visibility = Visibility.Visible;
            RetryConnectionBtn.Visibility = Visibility.Hidden;
            // Passing the bool as the worker argument is what routes DoWork to the reset path
            // instead of detection.
            this.worker.RunWorkerAsync(isStandardChamber);
        }
    }
}
