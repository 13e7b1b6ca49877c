/*
 * The program's start. Only one instance runs: the first takes a named mutex and listens on a
 * named pipe; a later launch writes its arguments to that pipe, one per line, and exits, and the
 * first instance then brings its main window to the front on the UI thread. The first instance
 * loads the configuration, runs the version migrations, creates the default folders and the
 * on-screen log lists, shows the main window, starts the software-update checks and the snapshot
 * prompt timer, and checks for legacy limits once the window is on screen. The app ends only on
 * an explicit Shutdown (the main window's Closing and Exit do it), so a dialog closed before the
 * main window opens does not end it. An exception left unhandled on the UI thread is logged and
 * the program carries on, since channels may be running.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.IO.Pipes;
using System.Threading;
using System.Windows;
using System.Windows.Threading;
using UHPC_Control.Services;

namespace UHPC_Control
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : Application, ISingleInstanceApp
    {
        /// <summary>
        /// Name of the mutex the first instance holds and of the pipe it listens on.
        /// </summary>
        private const string SingleInstanceName = "UHPC_Control_SingleInstance";
        /// <summary>
        /// One queue per channel for its copy of the data file in the controller's cell backup
        /// folder, the copy that MainWindow's backups take to BackupDataFileLocation.
        /// </summary>
        private static readonly ConcurrentDictionary<Channel, FileQueue> cellBackupFiles = new ConcurrentDictionary<Channel, FileQueue>();
        /// <summary>
        /// Held for the life of the process; the system releases it when the process ends.
        /// </summary>
        private Mutex singleInstanceMutex;

        private void Application_Startup(object sender, StartupEventArgs e)
        {
            if (!IsFirstInstance(e.Args))
            {
                Shutdown();
                return;
            }

            try
            {
                // Reading it loads the configuration file (or the defaults).
                _ = ConfigurationModel.LoadedConfiguration;
                // The log folders; LogService creates GlobalData.ErrorFile and ControlFile in them
                // on the first line it writes. Made before the migration, whose notices go to the
                // on-screen Error Log.
                HelperMethods.createDefaultDirectories();
                LogService.logger = new Loggers();
                MigrationService.INSTANCE.CheckSoftwareUpdateEvent();

                UHPC_Control.MainWindow mainWindow = new UHPC_Control.MainWindow();
                MainWindow = mainWindow;
                mainWindow.Show();

                SoftwareUpdatesService.INSTANCE.Init();
                MasterControllerService.INSTANCE.StartAskToUseSnapshotsTimer();
                // Runs once the window has been laid out and rendered.
                Dispatcher.BeginInvoke(new Action(() => mainWindow.CheckLegacyLimits()), DispatcherPriority.ApplicationIdle);
            }
            catch (Exception ex)
            {
                LogService.WriteToErrorLog(GetType().ToString(), "Application_Startup", "Start-up failure-" + ex.Message, ex.StackTrace);
                // Without a main window on screen nothing could ever end the process.
                if (MainWindow == null || !MainWindow.IsVisible)
                {
                    Shutdown();
                }
            }
        }

        private void App_DispatcherUnhandledException(object sender, DispatcherUnhandledExceptionEventArgs e)
        {
            UHPC_Control.MainWindow.ExceptionHasOccurred = true;
            LogService.WriteToErrorLog(GetType().ToString(), "App_DispatcherUnhandledException", e.Exception.Message, e.Exception.StackTrace);
            e.Handled = true;
        }

        /// <summary>
        /// True for the first instance, which then listens for later launches. A later launch hands
        /// its arguments to the first instance and gets false.
        /// </summary>
        private bool IsFirstInstance(string[] args)
        {
            bool createdNew;
            singleInstanceMutex = new Mutex(true, SingleInstanceName, out createdNew);
            if (createdNew)
            {
                Thread listenerThread = new Thread(ListenForOtherInstances) { IsBackground = true };
                listenerThread.Start();
                return true;
            }

            try
            {
                using (NamedPipeClientStream pipeClient = new NamedPipeClientStream(".", SingleInstanceName, PipeDirection.Out))
                {
                    pipeClient.Connect(3000);
                    using (StreamWriter writer = new StreamWriter(pipeClient))
                    {
                        foreach (string arg in args)
                        {
                            writer.WriteLine(arg);
                        }
                    }
                }
            }
            catch (Exception)
            {
                // The first instance is still starting or already closing; this launch ends
                // either way, and it has no log files of its own.
            }
            return false;
        }

        /// <summary>
        /// Runs on a background thread of the first instance: each connection carries the
        /// arguments of one later launch.
        /// </summary>
        private void ListenForOtherInstances()
        {
            while (true)
            {
                try
                {
                    using (NamedPipeServerStream pipeServer = new NamedPipeServerStream(SingleInstanceName, PipeDirection.In))
                    {
                        pipeServer.WaitForConnection();
                        List<string> args = new List<string>();
                        using (StreamReader reader = new StreamReader(pipeServer))
                        {
                            string line;
                            while ((line = reader.ReadLine()) != null)
                            {
                                args.Add(line);
                            }
                        }
                        Dispatcher.BeginInvoke(new Action(() => SignalExternalCommandLineArgs(args)));
                    }
                }
                catch (Exception ex)
                {
                    LogService.WriteToErrorLog(GetType().ToString(), "ListenForOtherInstances", ex.Message, ex.StackTrace);
                    Thread.Sleep(1000);
                }
            }
        }

        /// <summary>
        /// A later launch was made: bring the running main window to the front. The program takes
        /// no arguments, so they are not used.
        /// </summary>
        public bool SignalExternalCommandLineArgs(IList<string> args)
        {
            UHPC_Control.MainWindow mainWindow = UHPC_Control.MainWindow.INSTANCE;
            if (mainWindow == null)
            {
                return false;
            }
            if (mainWindow.WindowState == WindowState.Minimized)
            {
                mainWindow.WindowState = WindowState.Maximized;
            }
            mainWindow.Activate();
            // Topmost on and off again lifts the window above the others even when Windows
            // would only flash its taskbar button.
            mainWindow.Topmost = true;
            mainWindow.Topmost = false;
            return true;
        }

        /// <summary>
        /// Called with each reading while ConfigurationModel.SevenDayBackup is on: appends the
        /// reading to the channel's copy of its data file in the controller's cell backup folder.
        /// A new data file's copy starts as a copy of the data file, so it holds the header.
        /// </summary>
        public static void AddToBackup(BackupDataModel backupData)
        {
            try
            {
                Channel channel = backupData.channel;
                string backupFile = Path.Combine(channel.masterController.cellBackupDirectory, Path.GetFileName(channel.DataFileName));
                FileQueue queue = cellBackupFiles.GetOrAdd(channel, c => new FileQueue(1000, c));
                if (queue.FileName != backupFile)
                {
                    Directory.CreateDirectory(channel.masterController.cellBackupDirectory);
                    if (File.Exists(channel.DataFileName))
                    {
                        File.Copy(channel.DataFileName, backupFile, true);
                    }
                    queue.AssignFileName(backupFile);
                }
                queue.AddData(backupData.measurement.ToString(), true);
            }
            catch (Exception ex)
            {
                LogService.WriteToErrorLog(typeof(App).ToString(), "AddToBackup", ex.Message, ex.StackTrace);
            }
        }
    }

    /// <summary>
    /// One reading handed to App.AddToBackup: the channel it belongs to and the reading.
    /// </summary>
    public class BackupDataModel
    {
        public Channel channel;
        public Measurement measurement;
    }
}
