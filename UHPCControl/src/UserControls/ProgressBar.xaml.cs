/*
 * Runs file generation on a BackgroundWorker that starts as soon as the control is constructed,
 * and shows its progress inside the ModernDialog that hosts it. DoWork hands the work to the
 * AnalyzeDatafiles window's GenerateFiles, passing the worker so that GenerateFiles can report
 * progress, plus two fields by reference: the error string and the name of the current file.
 * ProgressChanged reads that name to label the bar. When the run finishes, whether it completed,
 * failed or was cancelled, the completion handler closes the dialog.
 */
using FirstFloor.ModernUI.Presentation;
using FirstFloor.ModernUI.Windows.Controls;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using static UHPC_Control.HelperMethods;

namespace UHPC_Control.UserControls
{
    /// <summary>
    /// Interaction logic for ProgressBar.xaml
    /// </summary>
    public partial class ProgressBar : UserControl, INotifyPropertyChanged
    {
        private int currentProgress = 0;
        /// <summary>
        /// Raises PropertyChanged on every set, even when the value didn't change.
        /// </summary>
        public int CurrentProgress { 
            get 
            {
                return currentProgress;
            } 
            private set 
            {
                if (currentProgress != value)
                {
                    currentProgress = value;
                }
                OnPropertyChanged("CurrentProgress");
            }
        }

        private string progressLabel;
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

        /// <summary>
        /// Its GenerateFiles does the actual work on the worker thread.
        /// </summary>
        public AnalyzeDatafiles ReferencedAnalyzeDataFilesWindow;
        public List<string> FilePathsToProcess;
        private ModernDialog referenceDlg;
        private string generateFilesTargetDirectory;
        private string generateFilesChosenFilePrefix;
        /// <summary>
        /// Written by GenerateFiles through ref on the worker thread and read by ProgressChanged on
        /// the UI thread to name the file being processed.
        /// </summary>
        private string currentFile;
        public BackgroundWorker backgroundWorker1 = new BackgroundWorker();  // Backgroundworker...

        public event PropertyChangedEventHandler PropertyChanged;
        protected virtual void OnPropertyChanged(string propertyName)
        {
            var handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        public ProgressBar(AnalyzeDatafiles 
            referencedAnalyzeDataFilesWindow, 
            List<string> filePathsToProcess,            
            ModernDialog dlg,
            string fileDirectory, 
            string chosenFilePrefix)
        {
            InitializeComponent();

            referenceDlg = dlg;
            ReferencedAnalyzeDataFilesWindow = referencedAnalyzeDataFilesWindow;
            FilePathsToProcess = filePathsToProcess;

            generateFilesTargetDirectory = fileDirectory;
            generateFilesChosenFilePrefix = chosenFilePrefix;

            // All handlers are attached before RunWorkerAsync, so no report or completion can be
            // missed; the worker starts while the control is still being built.
            backgroundWorker1.WorkerReportsProgress = true;
            backgroundWorker1.WorkerSupportsCancellation = true;
            backgroundWorker1.DoWork += backgroundWorker1_DoWork;
            backgroundWorker1.ProgressChanged += backgroundWorker1_ProgressChanged;
            backgroundWorker1.RunWorkerCompleted +=
                backgroundWorker1_RunWorkerCompleted;
            backgroundWorker1.RunWorkerAsync();
        }

        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            DateTime timeBefore = DateTime.Now;

            // Returning false from GenerateFiles is reported as a cancellation, so the completion
            // handler shows the cancelled message both for a user cancel and for a run that
            // GenerateFiles abandoned.
            e.Result = "";
            if(!ReferencedAnalyzeDataFilesWindow.GenerateFiles(generateFilesTargetDirectory, generateFilesChosenFilePrefix, ref fileGenerationErrorString, backgroundWorker1, ref currentFile))
            {
                e.Cancel = true;
                return;
            }

            var timeElapsed = DateTime.Now - timeBefore;
            e.Result = "Duration: " + timeElapsed.TotalMilliseconds.ToString() + " ms.";
        }

        private void backgroundWorker1_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // A report of 0 percent leaves the bar where it is and only refreshes the file name,
            // so a zero report never moves the bar backwards.
            if(e.ProgressPercentage != 0)
                progressBar.Value = e.ProgressPercentage;
            progressText.Text = "Loading file: " + currentFile;
        }

        /// <summary>
        /// Passed by reference into GenerateFiles, so any error text that GenerateFiles writes ends
        /// up in this public field for the caller to read.
        /// </summary>
        public string fileGenerationErrorString = string.Empty;
        void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // The bar is filled before the outcome is checked, so it shows 100 even on cancel or
            // error.
            progressBar.Value = 100;

            if (e.Cancelled)
            {
                System.Windows.MessageBox.Show("The task has been cancelled");
                referenceDlg.Close();
                return;
            }

            if (e.Error != null)
            {
                // An exception thrown in GenerateFiles arrives here as e.Error rather than
                // crashing the worker thread.
                System.Windows.MessageBox.Show("Error. Details: " + (e.Error as Exception).ToString());
                referenceDlg.Close();
                return;
            }

            referenceDlg.Close();
            return;
        }

        //userControl Cancel Button
        private void btoCancel_Click(object sender, EventArgs e)
        {
            // CancelAsync only sets CancellationPending on the worker that GenerateFiles receives.
            // The run ends as cancelled only when GenerateFiles returns false and DoWork sets
            // e.Cancel.
            backgroundWorker1.CancelAsync();        // runworkerAsync completed with e.cancelled = true
        }
    }
}
