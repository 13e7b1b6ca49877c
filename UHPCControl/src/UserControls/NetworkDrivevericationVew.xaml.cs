/*
 * Checks on a BackgroundWorker whether the drive holding a file path is ready, while the hosting
 * ModernDialog shows an indeterminate progress bar. The worker starts in the constructor, sets
 * isConnected on success, and the completion handler closes the dialog. The caller reads
 * IsConnected after the dialog closes; it stays false unless the check succeeds.
 */
using FirstFloor.ModernUI.Windows.Controls;
using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Controls;
using UHPC_Control.Services;

namespace UHPC_Control.UserControls
{
    /// <summary>
    /// Interaction logic for NetworkDriveVericationView.xaml
    /// </summary>
    public partial class NetworkDriveVericationView : UserControl, INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;
        protected virtual void OnPropertyChanged(string propertyName)
        {
            var handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Bound to the status text; the private setter raises PropertyChanged even when the value
        /// is unchanged.
        /// </summary>
        private string progressLabel = "Checking drive connection...";
        public string ProgressLabel
        {
            get
            {
                return progressLabel;
            }
            private set
            {
                if (progressLabel != value)
                {
                    progressLabel = value;
                }
                OnPropertyChanged("ProgressLabel");
            }
        }

        private ModernDialog refDialog;
        private string filePath;
        private bool isConnected = false;
        /// <summary>
        /// Read-only from outside; only the worker and the cancel button change it.
        /// </summary>
        public bool IsConnected { 
            get 
            { 
                return isConnected; 
            } 
        }

        public BackgroundWorker backgroundWorker = new System.ComponentModel.BackgroundWorker();

        public NetworkDriveVericationView(string filePath, ModernDialog dlg)
        {
            InitializeComponent();
            this.DataContext = this;
            this.filePath = filePath;
            refDialog = dlg;

            backgroundWorker.WorkerSupportsCancellation = true;
            backgroundWorker.DoWork += new DoWorkEventHandler(CheckDriveConnection_DoWork);
            backgroundWorker.RunWorkerCompleted +=
                new RunWorkerCompletedEventHandler(CheckDriveConnection_RunWorkerCompleted);

            backgroundWorker.RunWorkerAsync();
        }

        private void CheckDriveConnection_RunWorkerCompleted(
            object sender,
            RunWorkerCompletedEventArgs e)
        {
            // First, handle the case where the operation was cancelled.
            if (e.Cancelled)
            {
                // Forces the result false after a cancel, even if the check had already set it.
                isConnected = false;
            }

            // Next, handle the case where an exception was thrown.
            if (e.Error != null)
            {
                // An exception from DriveInfo or GetPathRoot arrives here, is logged, and leaves
                // isConnected as the worker left it.
                Exception p = e.Error;
                if(p != null)
                {
                    LogService.WriteToErrorLog(this.GetType().ToString(), "CheckDriveConnection_RunWorkerCompleted", "Exception occurred while validating drive. Message: " + p.Message, p.StackTrace);
                }

                refDialog.Close();
                return;
            }

            refDialog.Close();
        }

        private void CheckDriveConnection_DoWork(object sender, DoWorkEventArgs e)
        {
            // An empty path has no drive to check, so it counts as connected.
            if (string.IsNullOrEmpty(filePath))
            {
                isConnected = true;
                return;
            }

            // For example, "D:\data\run1.csv" gives root "D:\", and IsReady reports whether that
            // drive can be read. A share path such as "\\server\data\run1.csv" has no drive letter
            // for DriveInfo, so the share "\\server\data" itself is looked for.
            string root = Path.GetPathRoot(filePath);
            if (root.StartsWith(@"\\"))
            {
                isConnected = Directory.Exists(root);
                return;
            }
            DriveInfo Drive = new System.IO.DriveInfo(root);
            // A drive that isn't ready leaves isConnected false, its starting value.
            if (Drive.IsReady == true)
            {
                isConnected = true;
            }
        }

        // This event handler cancels the backgroundworker
        //userControl Cancel Button
        private void btoCancel_Click(object sender, EventArgs e)
        {
            backgroundWorker.CancelAsync();     // Run supports cancellation set to true 
            // Reports not connected and closes the dialog at once, without waiting for the worker
            // to finish.
            isConnected = false;
            refDialog.Close();
        }
    }
}
