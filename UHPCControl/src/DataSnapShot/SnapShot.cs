/*
 * Saves, reloads and resumes each channel's running state as snapshots so a controller can pick up
 * channels after a restart. Two DispatcherTimers call UpdateAndSaveRunningSnapShots. The "latest"
 * timer rewrites a rolling file and its backup, and the archive timer writes a new time-stamped
 * file into a year-month folder; both first refresh the shared in-memory dictionary from the live
 * channels. fetchSnapShotsFromFile reads snapshots back from JSON, legacy CSV archives or legacy
 * per-channel DSS text files, falling back first to the backup and then to the legacy files.
 * RunSnapShotChannels sends the chosen snapshots through protocol, directory, data file,
 * running-channel and voltage-link checks, any of which may drop entries from the shared list, and
 * then configures and starts the channels that remain. CopySnapValuesToChannel and FixStepTimes
 * restore counters and rebase elapsed times against the controller clock.
 */
using FirstFloor.ModernUI.Windows.Controls;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using UHPC_Control.Services;
using Newtonsoft.Json;
using System.Collections.ObjectModel;
using UHPC_Control.Models;
using System.Windows.Media;
using UHPC_Control.Controls;
using System.Text;

namespace UHPC_Control.DataSnapShot
{
    /// <summary>
    /// One instance serves one MasterController. Every path is built by plain string concatenation
    /// onto masterController.snapShotDirectory, so that directory string must already end with a
    /// path separator.
    /// </summary>
    public class SnapShot
    {
        /// <summary>
        /// Created by startOrUpdateLatestSnapShotTimer. A DispatcherTimer ticks on its dispatcher's
        /// thread, so its ticks never overlap each other or other work queued on that thread.
        /// </summary>
        private System.Windows.Threading.DispatcherTimer latestRunningSnapshotTimer;
        /// <summary>
        /// Created by startOrUpdateSnapShotArchiveFrequency and stopped by pauseSnapShotTimers, in
        /// the same way as the latest timer.
        /// </summary>
        private System.Windows.Threading.DispatcherTimer archiveRunningSnapshotTimer;
        public MasterController masterController;
        /// <summary>
        /// Keyed by the parsed channel number. Holds one entry per recently running channel; this
        /// is what every save serialises and what AnyRunningOrSuspendedSnapShots inspects at
        /// startup.
        /// </summary>
        private Dictionary <int,SnapShotModel> latestRunningSnapshots;

        /// <summary>
        /// True only while OpenSnapShotView's modal dialog is open.
        /// </summary>
        public bool snapShotViewOpen = false;
        /// <summary>
        /// Set by the "no to all" button that DisplayProtocolMissingDialog builds, and reset at the
        /// start of every ProtocolFileValidation call.
        /// </summary>
        private bool NoToAllChangeProtocolPath;
        /// <summary>
        /// Counts consecutive failed LATEST saves. The next successful LATEST save resets it to
        /// zero; archive saves never change it.
        /// </summary>
        private int NumberOfFailuresToSaveSnapshot;
        /// <summary>
        /// Ensures the persistent-failure message goes out once per failure streak, and that the
        /// "resolved" message follows only if that warning was actually sent.
        /// </summary>
        private bool SnapshotWriteErrorDisplayed;

        /// <summary>
        /// The rolling file rewritten by every LATEST save. fetchSnapShotsFromFile compares paths
        /// against this exact string to decide which fallbacks apply.
        /// </summary>
        public string latestRunningSnapShotFilePath { get
            {
                return masterController.snapShotDirectory + "LatestRunningSnapshots.txt";
            }
        }

        /// <summary>
        /// Receives the same JSON right after the main file is written. It is read when the main
        /// file is missing or cannot be parsed.
        /// </summary>
        public string latestRunningSnapShotBackupFilePath { get
            {
                return masterController.snapShotDirectory + "LatestRunningSnapshotsBackup.txt";
            }
        }

        /// <summary>
        /// Builds a new helper on each access for the current month's folder, named as four-digit
        /// year, hyphen, two-digit month. Archives therefore move to a new folder automatically
        /// when the month changes.
        /// </summary>
        public DirectoryHelper archivedSnapShotDirectoryHelper { get
            {
                return new DirectoryHelper(masterController.snapShotDirectory + DateTime.Now.ToString("yyyy-MM"));  
            } 
        }

        /// <summary>
        /// Rebuilds an archived file's path from its date. The month is padded with "00", so March
        /// gives "03", which matches the "yyyy-MM" folder names that archiving creates;
        /// FILE_PATH_SEPERATOR joins the folder and the file name.
        /// </summary>
        public string GetSnapshotFullFilePath(DateTime snapshotFileDate, string snapshotFileName)
        {
            return masterController.snapShotDirectory + snapshotFileDate.Year.ToString() + "-" + snapshotFileDate.Month.ToString("00")
                + GlobalData.FILE_PATH_SEPERATOR + snapshotFileName;
        }

        /// <summary>
        /// The getter creates an empty dictionary on demand, so callers never see null. The setter
        /// ignores assignment of the same instance. UpdateAndSaveRunningSnapShots locks on whatever
        /// instance this returns, so replacing it through the setter changes the object being
        /// locked.
        /// </summary>
        public Dictionary<int, SnapShotModel> LatestRunningSnapshots
        {
            get
            {
               if(latestRunningSnapshots == null)
                {
                    latestRunningSnapshots = new Dictionary<int, SnapShotModel>();
                }
                return latestRunningSnapshots;
            }
            set
            {
                if (value == latestRunningSnapshots) return;
                latestRunningSnapshots = value;
            }
        }

        public SnapShot(MasterController masterController)
        {
            this.masterController = masterController;
        }

        /// <summary>
        /// ShowDialog blocks until the view closes, so snapShotViewOpen is true exactly for the
        /// lifetime of the dialog.
        /// </summary>
        public void OpenSnapShotView() {
            snapShotViewOpen = true;
            SnapShotView dlg = new SnapShotView(this);
            dlg.Height = 750;
            dlg.Width = 1200;
            dlg.Owner = MainWindow.INSTANCE;
            dlg.ShowDialog();
            snapShotViewOpen = false;
        }

        /// <summary>
        /// If a timer exists and is running, only its interval changes, so the Tick handler is
        /// never attached twice. If no timer exists, or pauseSnapShotTimers stopped it, a fresh
        /// timer is built and started instead of restarting the old one.
        /// </summary>
        public void startOrUpdateSnapShotArchiveFrequency(TimeSpan frequency)
        {
            if (archiveRunningSnapshotTimer != null && archiveRunningSnapshotTimer.IsEnabled) {
                if (archiveRunningSnapshotTimer.Interval != frequency)
                    archiveRunningSnapshotTimer.Interval = frequency;
            }
            else {
                archiveRunningSnapshotTimer = new System.Windows.Threading.DispatcherTimer();
                archiveRunningSnapshotTimer.Tick += OnArchiveRunningSnapShotTimer;
                archiveRunningSnapshotTimer.Interval = frequency;
                archiveRunningSnapshotTimer.Start();
            }
        }

        /// <summary>
        /// Same pattern as the archive timer: adjust the interval of a running timer, otherwise
        /// build and start a new one.
        /// </summary>
        public void startOrUpdateLatestSnapShotTimer(TimeSpan frequency)
        {
            if (latestRunningSnapshotTimer != null && latestRunningSnapshotTimer.IsEnabled) {
                if(latestRunningSnapshotTimer.Interval != frequency) 
                    latestRunningSnapshotTimer.Interval = frequency;
            }
            else {

                latestRunningSnapshotTimer = new System.Windows.Threading.DispatcherTimer();
                latestRunningSnapshotTimer.Tick += OnLatestRunningSnapShotTimer;
                latestRunningSnapshotTimer.Interval = frequency;
                latestRunningSnapshotTimer.Start();
            }
        }

        private void OnLatestRunningSnapShotTimer(object sender, EventArgs e)
        {
            UpdateAndSaveRunningSnapShots(SnapshotType.LATEST);
        }

        private void OnArchiveRunningSnapShotTimer(object sender, EventArgs e)
        {
            UpdateAndSaveRunningSnapShots(SnapshotType.ARCHIVE);
        }

        /// <summary>
        /// Shared body of both timer ticks, and also callable directly. It chooses the target
        /// file(s), refreshes and serialises the dictionary under its lock, writes the result, and
        /// tracks LATEST failures so a persistent problem raises a single message.
        /// </summary>
        public void UpdateAndSaveRunningSnapShots(SnapshotType snapshotType)
        {
            try
            {
                // Saves happen while any channel is running or any has completed. Completed
                // channels still need this pass so updateLatestRunningSnapshotModels can drop them
                // from the file. When neither holds, nothing is written and the failure counter is
                // left alone.
                if (!masterController.AreChannelsRunning() && !masterController.AreChannelsCompleted()) 
                    return;

                string snapShotFilePath;
                string backupFilePath;
                if (snapshotType == SnapshotType.LATEST)
                {
                    snapShotFilePath = latestRunningSnapShotFilePath;
                    backupFilePath = latestRunningSnapShotBackupFilePath;
                }else if (snapshotType == SnapshotType.ARCHIVE)
                {
                    // Archive saves never get a backup. Each tick produces a file named by the
                    // current minute and the number of channels running.
                    snapShotFilePath = buildNewArchivedSnapShotFilePath(masterController.NumberOfChannelsRunning());
                    backupFilePath = null;
                }
                else
                {
                    LogService.WriteToErrorLog(this.GetType().ToString(),
                        "UpdateAndSaveRunningSnapShots",
                        "Unhandled SnapshotType detected during saving snapshot", snapshotType.ToString());
                    return;
                }
                string snapshotJson;
                // The update and the serialisation happen under the same lock, so the JSON
                // reflects exactly the state just computed and not a mix with a concurrent change
                // made by another locker.
                lock (LatestRunningSnapshots)
                {
                    updateLatestRunningSnapshotModels();
                    snapshotJson = getLatestRunningSnapshotJson();                    
                }

                // Empty JSON is skipped without counting as a failure.
                // getLatestRunningSnapshotJson throws rather than returning empty when
                // serialisation fails, so that case reaches the catch block.
                if (!string.IsNullOrEmpty(snapshotJson))
                {
                    // A false return is turned into an exception so write failures go through the
                    // same logging, counting and messaging as any other error.
                    if(!SaveRunningSnapshotsToFile(snapShotFilePath, backupFilePath, snapshotJson))
                        throw new Exception("Snapshot File error exception, file: " + snapShotFilePath);

                    // Only a LATEST success ends a failure streak. It sends the "resolved" notice
                    // only if the warning had been sent, then clears both the flag and the
                    // counter.
                    if (snapshotType == SnapshotType.LATEST)
                    {
                        if (SnapshotWriteErrorDisplayed)
                            LogService.SendErrorMessage(masterController.GetSystemName(), "Snapshot write issues resolved.");

                        SnapshotWriteErrorDisplayed = false;
                        NumberOfFailuresToSaveSnapshot = 0;
                    }
                }
            }
            catch (Exception ex)
            {
                string errMsg;
                // Only LATEST failures increment the counter; archive failures are logged with
                // their own text but never raise the message below.
                if (snapshotType == SnapshotType.LATEST)
                {
                    errMsg = "Warning: There is an issue writing to channel snap shot logs. Make sure that you do not have any 'LatestRunningSnapShots.txt' files open in your C:/Valtelin/DataSnapShot directory.";
                    NumberOfFailuresToSaveSnapshot++;
                }else
                {
                    errMsg = "Warning: There is an issue writing to historical snap shot logs which could impact resuming from older snapshots.  Contact VALTELIN for assistance.";
                }

                LogService.WriteToErrorLog(this.GetType().ToString(), "UpdateAndSaveRunningSnapShots", 
                    errMsg,
                    ex.StackTrace);

                // The message goes out on the 11th consecutive LATEST failure (counter greater
                // than 10). It is not repeated until a success clears SnapshotWriteErrorDisplayed,
                // though every failure is still logged.
                if (snapshotType == SnapshotType.LATEST && !SnapshotWriteErrorDisplayed && NumberOfFailuresToSaveSnapshot > 10)
                {
                    SnapshotWriteErrorDisplayed = true;
                    LogService.SendErrorMessage(masterController.GetSystemName(), errMsg);
                }
            }
        }

        /// <summary>
        /// Writes the JSON to "&lt;path&gt;.tmp" and then replaces the target with it, so the
        /// target is swapped in one Replace call rather than rewritten in place. The backup repeats
        /// the same steps only after the main file succeeded. Any exception is logged and reported
        /// as false; if the main file fails, the backup is not touched.
        /// </summary>
        internal bool SaveRunningSnapshotsToFile(string snapShotFilePath, string backupFilePath, string snapshotJson)
        {
            try
            {
                string tempFilePath = snapShotFilePath + ".tmp";
                FileUtils.WriteAllText(tempFilePath, snapshotJson);
                // Creates the target first and closes the handle it returns, so Replace has an
                // existing destination to swap into. The null-conditional covers a null first
                // tuple item.
                FileUtils.Create(snapShotFilePath).Item1?.Close();
                // The null backup argument means no copy of the replaced file is kept.
                FileUtils.Replace(tempFilePath, snapShotFilePath, null);


                if (backupFilePath != null)
                {
                    string backTempFilePath = backupFilePath + ".tmp";
                    FileUtils.WriteAllText(backTempFilePath, snapshotJson);
                    FileUtils.Create(backupFilePath).Item1?.Close();
                    FileUtils.Replace(backTempFilePath, backupFilePath, null);
                }
            }catch(Exception ex)
            {
                LogService.WriteToErrorLog(this.GetType().ToString(), "SaveRunningSnapshotsToFile",
                     "Exception occurred while writing snapshot: " + snapShotFilePath,
                     ex.StackTrace);
                return false;
            }
            return true;
        }

        //This method generates json from the latest running snapshot
        //throws Exception if the method fails
        internal string getLatestRunningSnapshotJson()
        {
            try
            {
                var snapshotModelJsonContainer = new SnapShotModelJsonContainer();
                // The container converts the dictionary into its serialisable form. Callers in
                // this class invoke this while holding the dictionary's lock.
                snapshotModelJsonContainer.SerializeSnapShotModels(LatestRunningSnapshots);
                return JsonConvert.SerializeObject(snapshotModelJsonContainer);

            }
            catch (Exception e)
            {
                LogService.WriteToErrorLog(this.GetType().ToString(), "getLatestRunningSnapshotJson", "Error converting snapshots to JSON", e.StackTrace);
                throw e;
            }
        }
                
        //First perform all of the logic checking for removing snapshot from latest running snapshot file
        //Then update the in memory model
        private void updateLatestRunningSnapshotModels()
        {
            try
            {
                // Each live channel falls into one of three branches: refresh its entry, drop it
                // because the channel completed, or age an entry still marked Running. An
                // exception stops the loop and is only logged, and the caller still serialises
                // whatever was updated before it.
                foreach (Channel c in this.masterController.channels)
                {
                    // ChannelNumber is a string on Channel; int.Parse makes it the dictionary key,
                    // and a non-numeric value throws into the catch below.
                    int channelNumber = int.Parse(c.ChannelNumber);
                    if (c.IsRunningOrSuspended && c.CanGetLatestSnapShotModel())
                    {
                        // Custom variable data is checked against the last measurement before the
                        // model is read, so whatever that call stores is already in place when
                        // GetLatestSnapShotModel runs.
                        c.CheckAndSaveCustomVariableData(c.LastMeasurement);
                        LatestRunningSnapshots[channelNumber] = c.GetLatestSnapShotModel();
                    }
                    else if (c.MyStatus == ChannelStatus.Completed && LatestRunningSnapshots.ContainsKey(channelNumber) == true)
                    {
                        // Completed channels leave the file here, so they are not offered for
                        // restart later.
                        LatestRunningSnapshots.Remove(channelNumber);
                    }
                    else if (LatestRunningSnapshots.ContainsKey(channelNumber) &&
                        LatestRunningSnapshots[channelNumber].Status == ChannelStatus.Running)
                    {
                        // Reached when a channel has neither a fresh model nor a completed status,
                        // yet its stored entry still says Running. The first such pass stamps the
                        // time in UTC, which keeps the 24-hour test free of daylight-saving
                        // shifts.
                        if (!LatestRunningSnapshots[channelNumber].TimeIdleThisSession.HasValue)
                            LatestRunningSnapshots[channelNumber].TimeIdleThisSession = DateTime.UtcNow;

                        if (LatestRunningSnapshots[channelNumber].TimeIdleThisSession.HasValue)
                        {
                            // After more than 24 hours the entry is downgraded. For example,
                            // stamped at 09:00 and checked at 09:01 the next day, the entry
                            // becomes Idle and the stamp is cleared. An Idle entry no longer
                            // matches this branch, so it stays in the file as Idle without being
                            // stamped again.
                            if (DateTime.UtcNow.Subtract(LatestRunningSnapshots[channelNumber].TimeIdleThisSession.Value).TotalHours > 24)
                            {
                                LatestRunningSnapshots[channelNumber].Status = ChannelStatus.Idle;
                                LatestRunningSnapshots[channelNumber].TimeIdleThisSession = null;
                            }
                        }
                    }

                }
            }catch(Exception ex)
            {
                LogService.WriteToErrorLog(this.GetType().ToString(), "updateLatestRunningSnapshotModels",
                   "Error updating in memory snapshot models. " + ex.Message,
                   ex.StackTrace);
            }
        }

        /// <summary>
        /// Stops both timers without discarding them. Because IsEnabled is then false, a later
        /// startOrUpdate call builds new timers instead of resuming these.
        /// </summary>
        public void pauseSnapShotTimers()
        {
            if (latestRunningSnapshotTimer != null && latestRunningSnapshotTimer.IsEnabled) {
                latestRunningSnapshotTimer.Stop();
            }

            if (archiveRunningSnapshotTimer != null && archiveRunningSnapshotTimer.IsEnabled) {
                archiveRunningSnapshotTimer.Stop();
            }
        }

        /// <summary>
        /// Replaces the dictionary with the file's contents before the timers start, then starts or
        /// retunes both timers at the configured frequencies. The load may show dialogs and may
        /// fall back to the backup or legacy files.
        /// </summary>
        public void resetLoadedSnapShots()
        {
            LatestRunningSnapshots = fetchSnapShotsFromFile(latestRunningSnapShotFilePath);
            startOrUpdateSnapShotArchiveFrequency(GlobalData.ArchiveSnapShotFreq);
            startOrUpdateLatestSnapShotTimer(GlobalData.LatestRunningSnapshotFreq);
        }

        /// <summary>
        /// Dispatches on what exists. An existing file is read as legacy CSV or as JSON. A missing
        /// main file falls back to the backup, then to legacy DSS files with a prompt. Any other
        /// missing path throws, and the catch turns that into a dialog. Failures on the main path
        /// retry the backup once.
        /// </summary>
        public Dictionary<int, SnapShotModel> fetchSnapShotsFromFile(string path)
        {
            try
            {
                if (FileUtils.Exists(path).Item1)
                {
                    // The extension test is case-sensitive, so only a lowercase ".csv" goes to the
                    // legacy parser.
                    if (Path.GetExtension(path) == ".csv")
                    {
                        Dictionary<int, SnapShotModel> Snapshots = new Dictionary<int, SnapShotModel>();
                        foreach (var snapShot in GetSnapShotInfoFromLegacyArchivedFile(path))
                        {
                            // Add throws on a duplicate channel number, which sends the whole load
                            // to the outer catch.
                            Snapshots.Add(int.Parse(snapShot.ChannelNumber), snapShot);
                        }
                        return Snapshots;
                    }
                    else
                    {
                        string json = FileUtils.ReadAllText(path).Item1;
                        // An empty file skips deserialisation and falls through to the empty
                        // dictionary at the end.
                        if (json != "")
                        {
                            SnapShotModelJsonContainer container = JsonConvert.DeserializeObject<SnapShotModelJsonContainer>(json);
                            return container.FetchSnapshotsFromJson();

                        }
                    }
                }
                else if (latestRunningSnapShotFilePath == path && FileUtils.Exists(latestRunningSnapShotBackupFilePath).Item1)
                {
                    // The main file is missing but a backup exists. The recursion stops there,
                    // because the backup path is not the main path: a missing backup throws "not
                    // found" and its own failures show the error dialog instead of recursing
                    // again.
                    LogService.WriteToErrorLog(this.GetType().ToString(), "fetchSnapShotsFromFile", "Error locating latest running snapshot. ",
                        "Trying to load backup snapshotfile instead");
                    return fetchSnapShotsFromFile(latestRunningSnapShotBackupFilePath);    

                }else if (latestRunningSnapShotFilePath == path)
                {
                    try
                    {
                        //look for legacy DSS- files for recently ran channels
                        Dictionary<int,SnapShotModel> Snapshots = GetSnapShotInfoFromLegacyLatestRunningChannelFile(masterController.snapShotDirectory);
                        // Legacy DSS files are searched first in the configured snapshot
                        // directory. The fixed legacy directory is tried only when the first
                        // search finds nothing.
                        if (Snapshots.Count == 0)
                        {
                            String legacySnapshotDirectory = "C:\\Valtelin\\DataSnapShot\\";
                            Snapshots = GetSnapShotInfoFromLegacyLatestRunningChannelFile(legacySnapshotDirectory);
                        }

                        if (Snapshots.Count > 0)
                        {

                            // The system name is added to the prompt only in multi-system
                            // configurations, where several controllers could ask at once.
                            string sysName = ConfigurationModel.LoadedConfiguration.EnableMultiSystem ? "(System: " + masterController.GetSystemName() + ")" : string.Empty;
                            ModernDialog dlg;
                            dlg = new ModernDialog
                            {
                                Content = HelperMethods.GetTextBlockWithWrapping("We didn't find any snapshots for recently running channels " + sysName +
                                    ", but " + Snapshots.Count + " legacy snapshots were found.\n\n" +
                                    "Warning: Some legacy channel snapshots initially displayed may be from old or completed protocols. Use the 'Last Saved' column to help choose the correct channels.\n" +
                                    "Contact VALTELIN for assistance if required.\n\n" +
                                    "Would you like to import legacy snapshots?")
                            };
                            dlg.Buttons = new Button[] { dlg.YesButton, dlg.NoButton };
                            dlg.ShowDialog();
                            // Only an explicit Yes imports the legacy entries. No, or closing the
                            // dialog, yields an empty dictionary, and the next save writes a
                            // new-format file from the live channels. If no legacy files exist, no
                            // dialog appears and the method falls through to the empty result.
                            if (dlg.DialogResult != null && (bool)dlg.DialogResult)
                            {
                                return Snapshots;
                            }
                            else return new Dictionary<int, SnapShotModel>();

                        }
                    }
                    catch (Exception)
                    {
                        // Any exception in the legacy search shows a single notice and yields an
                        // empty dictionary rather than retrying.
                        ModernDialog dlg;
                        dlg = new ModernDialog
                        {
                            Content = HelperMethods.GetTextBlockWithWrapping("No latest running snapshots found. Error loading legacy snapshot files. Contact VALTELIN for assistance.")
                        };
                        dlg.Buttons = new Button[] { dlg.OkButton };                        
                        dlg.ShowDialog();
                        return new Dictionary<int, SnapShotModel>();
                    }

                }
                else throw new Exception("Archived Snapshot File: " + path + " not found.");

            }catch(Exception e)
            {
                // A failure on the main path retries with the backup exactly once. A failure on
                // any other path, including archives and the backup itself, shows the dialog and
                // then returns empty.
                if (path == latestRunningSnapShotFilePath)
                {
                    LogService.WriteToErrorLog(this.GetType().ToString(), "fetchSnapShotsFromFile", 
                        "Error loading latest running snapshot, trying to load backup snapshotfile instead. Error Message: " + e.Message, e.StackTrace);
                    return fetchSnapShotsFromFile(latestRunningSnapShotBackupFilePath);
                }
                else
                {
                    ModernDialog dlg;
                    dlg = new ModernDialog
                    {
                        Content = HelperMethods.GetTextBlockWithWrapping("Error reading saved snapshot file, try a file in the archive, or contact VALTELIN for support.\n Note: Sometimes a .TMP copy can be found at " + Path.GetDirectoryName(latestRunningSnapShotFilePath))
                    };
                    dlg.Buttons = new Button[] { dlg.OkButton };
                    dlg.ShowDialog();
                }
            }
            // Every route that has not returned earlier ends here: empty JSON, no legacy files, or
            // a handled error on a non-main path.
            return new Dictionary<int, SnapShotModel>();
        }

        public ObservableCollection<string> GetListOfAllChannelSnapShots()
        {
            //Assume directories with names such as 2020-05 exist with all snapshot information for a given year-month,
            //all files in the same folder should all be for a channel state snapshot
           
            string[] fileList = archivedSnapShotDirectoryHelper.GetAllChannelStateSnapShotFullPathFileNames(masterController.snapShotDirectory);
            // The helper's list of full paths is reduced to bare file names for display, in
            // reverse order of the helper's listing.
            return FileNamesFromFullPath(fileList);

        }

        /// <summary>
        /// Inserting at index 0 reverses the order: [a, b, c] becomes [c, b, a]. Duplicate names
        /// are kept.
        /// </summary>
        public ObservableCollection<string> FileNamesFromFullPath(string[] fullPathFileNames)
        {
            ObservableCollection<string> shortFileNames = new ObservableCollection<string>();
            foreach (string filename in fullPathFileNames)
            {
                shortFileNames.Insert(0, Path.GetFileName(filename));
            }

            return shortFileNames;
        }

        //Use this method to read in archived SnapShots that were stored in a CSV file
        public ObservableCollection<SnapShotModel> GetSnapShotInfoFromLegacyArchivedFile(string FileName)
        {
            // The collection is returned even after an error. Because the catch sits outside the
            // loop, it holds whatever records were parsed before the failure.
            ObservableCollection<SnapShotModel> snapShots = new ObservableCollection<SnapShotModel>();
            try
            {
                // FileShare.ReadWrite lets the file be read while another process still has it
                // open for writing.
                using (StreamReader sr = new StreamReader(new FileStream(FileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                {
                bool first = false;
                while (!sr.EndOfStream)
                {
                    string line = sr.ReadLine();
                    // The first line is a header and is skipped.
                    if (!first) { first = true; continue; }
                    if (line != null)
                    {
                        // Splitting on commas with no quoting means a field that contains a comma
                        // shifts every later column.
                        SnapShotModel snap = ReadSingleSnapshotRecord(line.Split(','));                       
                        snapShots.Add(snap);
                    }
                }
                }
            }
            catch (Exception e)
            {
                LogService.WriteToErrorLog(this.GetType().ToString(), "GetSnapShotInfoFromLegacyArchivedFile", "Reading all channel snapshots error. " + e.Message, e.StackTrace);
                
            }
            return snapShots;
        }

        //helper method to read in a channel snapshot record from a legacy csv archive snapshot file
        private SnapShotModel ReadSingleSnapshotRecord(string[] csvline)
        {
            // Uses a fixed column order, 0 to 22. A line with fewer than 23 fields throws
            // IndexOutOfRangeException, and a non-integer in column 14, 19 or 20 throws
            // FormatException; both end the read in the caller. Column 19 holds the numeric
            // ChannelStatus value.
            return new SnapShotModel
            {
                ChannelNumber = csvline[0],
                Date = csvline[1],
                RunTime = csvline[2],
                StepTime = csvline[3],
                RunStartTime = csvline[4],
                StepStartTime = csvline[5],
                HoldStartTime = csvline[6],
                SuspendTime = csvline[7],
                Current = csvline[8],
                Mass = csvline[9],
                Cap = csvline[10],
                Area = csvline[11],
                StartCapacity = csvline[12],
                CalculatedStepCapacity = csvline[13],
                ActiveStep = int.Parse(csvline[14]),
                Description = csvline[15],
                ProtocolFileName = csvline[16],
                DataFileName = csvline[17],
                DataFileNameNoPath = csvline[18],
                Status = (ChannelStatus)int.Parse(csvline[19]),
                DCOffset = int.Parse(csvline[20]),
                CalculatedEnergy = csvline[21],
                CycleNumber = csvline[22]
            };
                      
        }

        /// <summary>
        /// For each channel, picks the newest of up to three legacy files named
        /// DSS-&lt;channel&gt;-&lt;n&gt;.txt, swaps in a backup when the file looks truncated, and
        /// parses its "key value" lines into a model. A channel with no file is simply absent from
        /// the result.
        /// </summary>
        public Dictionary<int, SnapShotModel> GetSnapShotInfoFromLegacyLatestRunningChannelFile(string SnapShotDirectory)
        {
            Dictionary<int, SnapShotModel> snapShots = new Dictionary<int, SnapShotModel>();
            foreach (Channel c in masterController.channels)
            {                                
                List<FileInfo> myList = new List<FileInfo>();
                int fileIndex = 1;
                // Indexes 1, 2 and 3 are checked in order and the loop stops at the first gap. If
                // -1 exists and -2 does not, -3 is ignored even when present; fileIndex < 4 caps
                // the search at three.
                while (FileUtils.Exists(SnapShotDirectory + "DSS-" + c.ChannelNumber + "-" + fileIndex + ".txt").Item1 && fileIndex < 4)
                {
                    myList.Add(new FileInfo(SnapShotDirectory + "DSS-" + c.ChannelNumber + "-" + fileIndex + ".txt"));
                    fileIndex++;
                }

                FileInfo fi = null;
                if (myList != null && myList.Count > 0)
                {
                    // Picks the most recently written candidate.
                    fi = myList.OrderByDescending(f => f.LastWriteTime).First();                    
                }

                if (fi != null)
                {
                    //ensure it isn't corrupted
                    int numLines = File.ReadLines(fi.FullName).Count();
                    string snapShotFilePath = fi.FullName;
                    // A file with fewer than 10 lines is treated as corrupt. The
                    // "<name>-Backup.txt" file in the fixed legacy directory replaces it only if
                    // that backup exists; otherwise the short file is read anyway.
                    if (numLines < 10)
                    {
                        string fileNameBackup = "C:\\Valtelin\\DataSnapShot\\" + Path.GetFileNameWithoutExtension(fi.FullName) + "-Backup.txt";
                        if (FileUtils.Exists(fileNameBackup).Item1)
                        { snapShotFilePath = fileNameBackup; }
                    }

                    FileStream fs = new FileStream(snapShotFilePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                    StreamReader sr = new StreamReader(fs);
                    SnapShotModel snap = new SnapShotModel();

                    try
                    {
                        // Each line is split on single spaces and matched by substring, and the
                        // first matching branch wins, so order matters. "DataFileNoPath" is tested
                        // before "DataFile", and "StartCapacity" and "CalculatedStepCapacity"
                        // before "Cap", because those keys contain the shorter names.
                        while (!sr.EndOfStream)
                        {
                            string line = sr.ReadLine();
                            string[] final = line.Split(' ');

                            if (line.Contains("Date")) snap.Date = final[1];
                            else if (final.Length > 0 && final[0].Contains("ProtocolFile"))
                            {
                                // Multi-word values are rebuilt by appending every token after the
                                // key with a preceding space, so paths and descriptions containing
                                // spaces survive the split.
                                for (int i = 1; i < final.Length; i++)
                                {
                                    snap.ProtocolFileName = snap.ProtocolFileName + " " + final[i];
                                }
                            }
                            else if (final.Length > 0 && final[0].Contains("DataFileNoPath"))
                            {
                                for (int i = 1; i < final.Length; i++)
                                {
                                    snap.DataFileNameNoPath = snap.DataFileNameNoPath + " " + final[i];
                                }

                                // Adds the system/channel suffix, built from the current
                                // configuration, to the base file name when it is not already
                                // there. For example, with suffix S, "run.csv" becomes "runS.csv".
                                // An empty suffix leaves the name unchanged.
                                string fileNameWithoutExtention = Path.GetFileNameWithoutExtension(snap.DataFileNameNoPath);
                                string dataFileExtension = HelperMethods.BuildDataFileExtension(ConfigurationModel.LoadedConfiguration.AppendSystemNameToEveryDataFile, masterController.GetSystemName(),
                                    ConfigurationModel.LoadedConfiguration.AppendChannelToEveryDataFile, c.MyChannelNumber.ToString(), ConfigurationModel.LoadedConfiguration.ChannelIncrementSigFig
                                    );

                                if (dataFileExtension != "" && !fileNameWithoutExtention.Contains(dataFileExtension))
                                {
                                    snap.DataFileNameNoPath = snap.DataFileNameNoPath.Replace(fileNameWithoutExtention, fileNameWithoutExtention + dataFileExtension);
                                }
                            }
                            else if (final.Length > 0 && final[0].Contains("DataFile"))
                            {
                                for (int i = 1; i < final.Length; i++)
                                {
                                    snap.DataFileName = snap.DataFileName + " " + final[i];
                                }

                                string fileNameWithoutExtention = Path.GetFileNameWithoutExtension(snap.DataFileName);
                                string dataFileExtension = HelperMethods.BuildDataFileExtension(ConfigurationModel.LoadedConfiguration.AppendSystemNameToEveryDataFile, masterController.GetSystemName(),
                                    ConfigurationModel.LoadedConfiguration.AppendChannelToEveryDataFile, c.MyChannelNumber.ToString(), ConfigurationModel.LoadedConfiguration.ChannelIncrementSigFig
                                    );

                                if (dataFileExtension != "" && !fileNameWithoutExtention.Contains(dataFileExtension))
                                {
                                    snap.DataFileName = snap.DataFileName.Replace(fileNameWithoutExtention, fileNameWithoutExtention + dataFileExtension);
                                }                                    
                            }
                            else if (final.Length > 0 && final[0].Contains("Description"))
                            {
                                for (int i = 1; i < final.Length; i++)
                                {
                                    snap.Description = snap.Description + " " + final[i];
                                }
                            }
                            else if (line.Contains("RunTime"))
                            {
                                // Expects a number and a unit as two tokens. A shorter value is
                                // stored as "---", which FixStepTimes later cannot split into two
                                // parts, so it leaves the run shift at zero.
                                if (final.Length > 2) snap.RunTime = final[1] + " " + final[2];
                                else snap.RunTime = "---";
                            }
                            else if (line.Contains("StepTime"))
                            {
                                if (final.Length > 2) snap.StepTime = final[1] + " " + final[2];
                                else snap.StepTime = "---";

                                // A five-token step time keeps the two extra tokens as well.
                                if (final.Length == 5)
                                {
                                    snap.StepTime += " " + final[3] + " " + final[4];
                                }
                            }
                            else if (line.Contains("Current"))
                            {
                                // Three tokens keep the value and its unit, e.g. "Current 2.5 mA"
                                // gives "2.5 mA". Any other length keeps only the second token.
                                if (final.Length == 3) { snap.Current = final[1] + " " + final[2]; }
                                else { snap.Current = final[1]; }
                            }
                            else if (line.Contains("Mass")) snap.Mass = final[1];
                            else if (final.Length > 0 && final[0].Contains("StartCapacity")) snap.StartCapacity = final[1];
                            else if (line.Contains("CalculatedStepCapacity")) snap.CalculatedStepCapacity = final[1];

                            else if (line.Contains("CalculatedEnergy")) snap.CalculatedEnergy = final[1];                            
                            else if (line.Contains("Cap")) snap.Cap = final[1];
                            else if (line.Contains("Area")) snap.Area = final[1];
                            else if (line.Contains("ActiveStep")) snap.ActiveStep = int.Parse(final[1]);

                            else if (line.Contains("Status")) snap.Status = (ChannelStatus)int.Parse(final[1]);

                            else if (line.Contains("RunStartTime")) snap.RunStartTime = final[1];
                            else if (line.Contains("StepStartTime")) snap.StepStartTime = final[1];
                            else if (line.Contains("HoldStartTime")) snap.HoldStartTime = final[1];
                            else if (line.Contains("SuspendTime")) snap.SuspendTime = final[1];

                            else if (line.Contains("DCOffset")) snap.DCOffset = double.Parse(final[1]);
                            else if (line.Contains("CalculatedEnergy")) snap.CalculatedEnergy = final[1];
                            else if (line.Contains("CycleNumber")) snap.CycleNumber = final[1];
                            else if (line.Contains("IsVoltBase")) snap.IsVoltBase = bool.Parse(final[1]);
                            else if (line.Contains("IsVoltReference")) snap.IsVoltReference = bool.Parse(final[1]);
                            else if (line.Contains("VoltColor") && final[1] != "")
                            {
                                // The colour string is converted with WPF's BrushConverter, and
                                // opacity is lowered to 0.2 for the restored brush.
                                snap.VoltColor = (SolidColorBrush)new BrushConverter().ConvertFromString(final[1]);
                                snap.VoltColor.Opacity = .2;
                            }

                        }
                    }
                    catch (Exception ex)
                    {
                        // Any parse error shows a per-channel notice, closes the streams and moves
                        // the file aside by copying it to "-error.txt" and deleting it, so it is
                        // not read again. continue skips only this channel; the others are still
                        // read.
                        ModernDialog dlg = new ModernDialog
                        {
                            Content = HelperMethods.GetTextBlockWithWrapping("Error reading channel " + c.ChannelNumber + " snapshot.")
                        };
                        LogService.WriteToErrorLog(this.GetType().ToString(), "GetSnapShotInfoFromLegacyLatestRunningChannelFile", "code:2 SnapShot error-" + ex.Message, ex.StackTrace);
                        dlg.Buttons = new Button[] { dlg.OkButton };
                        dlg.ShowDialog();
                        fs.Close();
                        sr.Close();
                        this.SaveFileAsErrorAndDeleteOriginal(snapShotFilePath);
                        continue;
                    }
                    fs.Close();
                    sr.Close();
                    // The channel number comes from the channel being scanned, not from the file's
                    // contents.
                    snap.ChannelNumber = c.ChannelNumber;
                    if (snap != null)
                    {
                        snapShots.Add(int.Parse(c.ChannelNumber),snap);
                    }
                }
            }
            return snapShots;
        }

        /// <summary>
        /// If the copy throws, Delete is never reached and the original stays in place. Both kinds
        /// of failure are only logged.
        /// </summary>
        private void SaveFileAsErrorAndDeleteOriginal(string FileName)
        {
            try
            {                
                FileUtils.Copy(FileName, FileName + "-error.txt",false);
                FileUtils.Delete(FileName);
            }
            catch(Exception e)
            {
                LogService.WriteToErrorLog(this.GetType().ToString(), "SaveFileAsErrorAndDeleteOriginal", "Copy and delete snapshot error: " + e.Message, e.StackTrace);
            }
        }

        /// <summary>
        /// True as soon as any stored entry is Running or Suspended; Idle and Completed entries are
        /// ignored.
        /// </summary>
        public Boolean AnyRunningOrSuspendedSnapShots()
        {
            foreach (SnapShotModel snap in LatestRunningSnapshots.Values)
            {
                if (snap.Status == ChannelStatus.Running || snap.Status == ChannelStatus.Suspended)
                {
                    return true;
                }
            }
            return false;
        }

        public void AskToUseSnapshot()
        {
            // Nothing to offer unless some stored entry was Running or Suspended.
            if (!AnyRunningOrSuspendedSnapShots()) return;

            if (ConfigurationModel.LoadedConfiguration.DataDumpingChecked )
            {
                // When data dumping is enabled, the stored snapshots are backed up to the cell
                // backup directory before the user decides anything.
                MainWindow.INSTANCE.BackupLastRunningSnapshots(masterController.cellBackupDirectory, LatestRunningSnapshots);
            }

            // If any live channel is already running or suspended, the controller is still active
            // and no restart prompt is shown.
            foreach (Channel c in masterController.channels)
            {
                if (c.IsRunningOrSuspended) return;
            }
            //offer to start up with running channels
            Application.Current.Dispatcher.Invoke(() =>
            {
                // Runs on the UI thread through Dispatcher.Invoke, so this method can be called
                // from other threads. The calling thread waits until the dialog and any snapshot
                // view it opens are closed.
                ModernDialog dlg = new ModernDialog
                {
                    Content = HelperMethods.GetTextBlockWithWrapping("System " + masterController.GetSystemName() + ": Would you like to restart channel(s) that were previously running?")
                };
                dlg.Buttons = new Button[] { dlg.OkButton, dlg.NoButton };
                dlg.ShowDialog();
                if (dlg.DialogResult != null && (bool)(bool)dlg.DialogResult)
                {
                    // The main window's IP is aligned with this controller before the view opens.
                    if (MainWindow.INSTANCE._IPAddress != masterController.GetIPAddress())
                    {
                        MainWindow.INSTANCE._IPAddress = masterController.GetIPAddress();
                    }
                    OpenSnapShotView();
                }

            });
        }

        

        public void RunSnapShotChannels(List<SnapShotModel> snapshots, bool createNewDatafile)
        {
            if (snapshots.Count == 0)
            {
                return;
            }
            List<Channel> chosenChannelsForSnaps = new List<Channel>();

            foreach (SnapShotModel snap in snapshots)
            {
                // The channel list is treated as indexed by channel number minus one, so the
                // snapshot for channel "3" maps to channels[2]. This list is built before
                // validation, so it may include channels whose snapshots are dropped later.
                Channel channel = masterController.channels[int.Parse(snap.ChannelNumber) - 1];
                chosenChannelsForSnaps.Add(channel);
            }

            // CheckSnapShotModels removes rejected entries from this same list object, so
            // everything after it sees only the surviving snapshots.
            if (!CheckSnapShotModels(snapshots, createNewDatafile)) {
                DialogUtils.showModernErrorDialog("Snapshot load aborted due to errors");
                return;
            }

            // Both checks can remove further entries from snapshots. CheckMainWindowChannels only
            // removes snapshots whose channel number matches, so extra channels in
            // chosenChannelsForSnaps have no effect.
            CheckMainWindowChannels(chosenChannelsForSnaps, snapshots);
            CheckSnapshotVoltLinks(chosenChannelsForSnaps, snapshots);
            List<Channel> channelsToRun = GetChannelsToRunListFromSnapshots(snapshots, createNewDatafile);
            BackendCommunicationService.INSTANCE.StartChannel(channelsToRun, ParentCaller.SNAPSHOT);

            //Error check to ensure all selected snapshot channels were successfully loaded
            if(snapshots.Count != channelsToRun.Count)
            {
                // The comparison uses the already filtered list, so snapshots dropped by earlier
                // checks, which showed their own dialogs, are not listed here. Only those that
                // failed in GetChannelsToRunListFromSnapshots appear.
                StringBuilder errorChannelList = new StringBuilder();
                errorChannelList.Append("Unable to start channels: \r\n");

                HashSet<string> channelToRunNumbers = new HashSet<string>();
                foreach (Channel channel in channelsToRun)
                {
                    channelToRunNumbers.Add(channel.ChannelNumber);
                }

                foreach (SnapShotModel snap in snapshots)
                {
                    if (!channelToRunNumbers.Contains(snap.ChannelNumber))
                    {
                        errorChannelList.AppendLine("channel: " + snap.ChannelNumber);
                    }
                }


                DialogUtils.showModernErrorDialog(errorChannelList);

            }
        }

        /// <summary>
        /// Protocol files are checked first and data files second. If either step empties the list,
        /// the method shows a message and returns false, and RunSnapShotChannels then shows its own
        /// abort dialog as well.
        /// </summary>
        private bool CheckSnapShotModels(List<SnapShotModel> snapshots, bool createNewDatafile)
        {
            ProtocolFileValidation(ref snapshots);
            if (snapshots.Count == 0) {
                DialogUtils.showModernErrorDialog("\n\nNo valid channels selected, Cancelling load from snapshot");
                return false;
            }
            DataFileValidation(ref snapshots, createNewDatafile);
            if (snapshots.Count == 0) {
                DialogUtils.showModernErrorDialog("\n\nNo valid channels selected, Cancelling load from snapshot");
                return false;
            }
            return true;
        }

        private void DataFileValidation(ref List<SnapShotModel> snapshots, bool createNewDatafile)
        {
            // Keyed by channel number, so a selection containing the same channel twice throws
            // ArgumentException here.
            Dictionary<string, SnapShotModel> snapshotDictionary = new Dictionary<string, SnapShotModel>();
            foreach (SnapShotModel snapshot in snapshots)
            {
                snapshotDictionary.Add(snapshot.ChannelNumber, snapshot);
            }
            
            List<SnapShotModel> errorSnapshotList = new List<SnapShotModel>();
            string errorChannels = string.Empty;
            // Directory stage. Cancel clears the whole selection. Retry leaves only the
            // still-missing entries in the error list, and those are dropped. Select New Directory
            // empties the error list, so every entry is kept with its rewritten path.
            CheckForDirectories(snapshotDictionary.Values.ToList(), ref errorSnapshotList, ref errorChannels);

            if (errorSnapshotList.Count > 0 && !ShowDirectoryMissingPopUp(errorSnapshotList,errorChannels))
            {
                snapshots.Clear();
                return;
            }
            foreach(SnapShotModel error in errorSnapshotList)
            {
                if (snapshotDictionary.ContainsKey(error.ChannelNumber))
                {
                    snapshotDictionary.Remove(error.ChannelNumber);
                }
            }
            //do not check for missing files if we are opening snapshot with new datafile
            if (createNewDatafile)
            {
                // When a new data file will be created, missing files do not matter, so only
                // directory failures are removed.
                snapshots.RemoveAll(s => !snapshotDictionary.ContainsKey(s.ChannelNumber));
            }
            else
            {
                errorSnapshotList.Clear();
                errorChannels = string.Empty;

                // File stage, same pattern. Cancel clears everything. Copy from backup leaves only
                // the failed copies in the error list, and those are dropped. Create new files
                // empties the error list, so all entries are kept.
                CheckForMissingFiles(snapshotDictionary.Values.ToList(), ref errorSnapshotList, ref errorChannels);
                if (errorSnapshotList.Count > 0 && !ShowMissingFilePopUp(errorSnapshotList, errorChannels)) 
                {
                    snapshots.Clear();
                    return;
                }
                foreach (SnapShotModel error in errorSnapshotList)
                {
                    if (snapshotDictionary.ContainsKey(error.ChannelNumber))
                    {
                        snapshotDictionary.Remove(error.ChannelNumber);
                    }
                }
                snapshots.RemoveAll(s => !snapshotDictionary.ContainsKey(s.ChannelNumber));
            }
        }

        private bool ShowMissingFilePopUp(List<SnapShotModel> errorSnapshotList, string errorChannels)
        {
            string MissingFilesMessage = "Cannot locate the datafile for the following channels: " + errorChannels +
            "\nBefore loading snapshot, it may be possible to recover these missing datafiles from " + masterController.cellBackupDirectory
            + "\n\nWould you like to import these channels from snapshot anyway?";
            ModernDialog dlg = new ModernDialog();
            dlg.Content = HelperMethods.GetTextBlockWithWrapping(MissingFilesMessage);
            List<Button> buttons = new List<Button>();
            buttons.Add(DialogUtils.CreateDialogButton(dlg, "Copy from backup"));
            buttons.Add(DialogUtils.CreateDialogButton(dlg, "create new files"));
            buttons.Add(DialogUtils.CreateDialogButton(dlg, "Cancel", isCancelButton: true));
            buttons[0].Click += (ss, ee) =>
            {
                CopyFilesFromBackup(errorSnapshotList, dlg);
            };
            buttons[1].Click += (ss, ee) =>
            {
                CreateNewFiles(errorSnapshotList, dlg);
            };

            // The result is the clicked button's index: 2 (Cancel) aborts the whole load, 1
            // (create new files) keeps every entry, and 0 (copy) keeps the list as
            // CopyFilesFromBackup trimmed it.
            int value = DialogUtils.ShowCustomModernDialog(dlg, buttons);
            if (value == 2) return false;
            else if (value == 1) errorSnapshotList.Clear();
            return true;
        }

        private void CopyFilesFromBackup(List<SnapShotModel> errorSnapshotList, ModernDialog dlg)
        {
            // Walks backwards so RemoveAt does not shift entries not yet visited. Each successful
            // copy is removed from the error list, and failed copies stay in it so the caller
            // drops those snapshots.
            for (int index = errorSnapshotList.Count - 1; index >= 0; index--)
            {
                try
                {
                    // The source is the cell backup directory plus the bare file name; the
                    // destination is the snapshot's full data file path.
                    FileUtils.Copy(masterController.cellBackupDirectory + GlobalData.FILE_PATH_SEPERATOR + errorSnapshotList[index].DataFileNameNoPath,
                    errorSnapshotList[index].DataFileName,false);
                    errorSnapshotList.RemoveAt(index);
                }
                catch(Exception e)
                {
                    LogService.WriteToErrorLog(this.GetType().ToString(),"CopyFilesFromBackup", 
                        "Exception occurred while trying to copy file: " + errorSnapshotList[index].DataFileNameNoPath + " from backup directory. Message: " + e.Message, e.StackTrace);
                }
            }
            dlg.Close();
        }

        private void CheckForMissingFiles(List<SnapShotModel> snapshots, ref List<SnapShotModel> errorSnapshotList, ref string errorChannels)
        {
            foreach (SnapShotModel snapshot in snapshots)
            {
                // Entries marked IsDataFileNew by CreateNewFiles are exempt. errorChannels grows
                // into a comma-separated list such as "2, 5".
                if (!FileUtils.Exists(snapshot.DataFileName).Item1 && !snapshot.IsDataFileNew)
                {
                    if (!string.IsNullOrEmpty(errorChannels))
                        errorChannels += ", ";
                    errorChannels += snapshot.ChannelNumber;
                    errorSnapshotList.Add(snapshot);
                }
            }
        }

        private bool ShowDirectoryMissingPopUp(List<SnapShotModel> misssingDirectoriesSnapshotList, string directoryMissingChannels)
        {
            string missingDirectoryMessage = "Cannot locate the directory of datafile for the following channels:: " + directoryMissingChannels +
            "\nIf the datafiles are in a network drive please check the connection and click Retry or Please select a new directory.";
            // The buttons map to indexes 0 Retry, 1 Select New Directory and 2 Cancel. The
            // starting value of 2 means that, unless the dialog reports otherwise, the result
            // counts as Cancel.
            int result = 2;
            ModernDialog dlg = new ModernDialog();
            dlg.Content = HelperMethods.GetTextBlockWithWrapping(missingDirectoryMessage);
            List<Button> buttons = new List<Button>();
            buttons.Add(DialogUtils.CreateDialogButton(dlg,"Retry"));
            buttons.Add(DialogUtils.CreateDialogButton(dlg, "Select New Directory"));
            buttons.Add(DialogUtils.CreateDialogButton(dlg, "Cancel", isCancelButton: true));
            buttons[0].Click += (ss, ee) =>
            {
                ReValidate(misssingDirectoriesSnapshotList, dlg);
            };
            buttons[1].Click += (ss, ee) =>
            {
                SelectDirectoryAndCloseDialog(misssingDirectoriesSnapshotList, dlg);
            };
            result= DialogUtils.ShowCustomModernDialog(dlg, buttons);
            if (result == 2) return false;
            else if (result == 1) misssingDirectoriesSnapshotList.Clear();
            return true;
        }

        private void CheckForDirectories(List<SnapShotModel> snapshots, ref List<SnapShotModel> errorSnapshotList, ref string errorChannels)
        {            
            // A null or empty list adds no errors.
            if (snapshots == null || snapshots.Count == 0) return;

            foreach (SnapShotModel snapshot in snapshots)
            {
                try
                {
                    if (!Directory.Exists(Path.GetDirectoryName(snapshot.DataFileName)))
                    {
                        if (!string.IsNullOrEmpty(errorChannels))
                            errorChannels += ", ";
                        errorChannels += snapshot.ChannelNumber;
                        errorSnapshotList.Add(snapshot);
                    }
                }
                catch (Exception ex)
                {
                    // If Path.GetDirectoryName or Directory.Exists throws, for example on invalid
                    // path characters, the entry is counted as a missing directory. The channel is
                    // listed only when it has a number.
                    LogService.WriteToErrorLog(this.GetType().ToString(), "CheckForDirectories", ex.Message ,ex.StackTrace);
                    if (snapshot != null && !string.IsNullOrEmpty(snapshot.ChannelNumber))
                    {
                        if (!string.IsNullOrEmpty(errorChannels))
                            errorChannels += ", ";
                        errorChannels += snapshot.ChannelNumber;
                        errorSnapshotList.Add(snapshot);
                    }
                    
                }
            }
        }

        /// <summary>
        /// Marks snapshots whose data file is absent as new. CheckForMissingFiles then skips them,
        /// and AppendDataFile later ends up false because no file exists.
        /// </summary>
        private void CreateNewFiles(List<SnapShotModel> snapshots, ModernDialog dlg)
        {
            foreach (SnapShotModel snapshot in snapshots)
            {
                if (!FileUtils.Exists(snapshot.DataFileName).Item1) 
                {
                    snapshot.IsDataFileNew = true;
                }
            }
            dlg.Close();
        }

        private void ReValidate(List<SnapShotModel> snapshots, ModernDialog dlg)
        {
            // Walks backwards so entries can be removed while iterating. Close is called only once
            // every directory has been found; otherwise the list keeps the entries still missing.
            for (int index = snapshots.Count - 1; index >= 0; index--)
            {
                if (Directory.Exists(Path.GetDirectoryName(snapshots[index].DataFileName)))
                {
                    snapshots.RemoveAt(index);
                }
            }
            if (snapshots.Count == 0)
            {
                dlg.Close();
            }
        }

        private void SelectDirectoryAndCloseDialog(List<SnapShotModel> misssingDirectoriesSnapshotList, ModernDialog dlg)
        {
            // Cancelling the folder browser, or choosing nothing, returns without closing the
            // dialog. Otherwise each path becomes the selected folder followed directly by the
            // original file name.
            string selectedPath = DialogUtils.getFolderBrowserDialogSelectedPath(GlobalData.DefaultSoftwareUpdatesDownloadDirectory,"Please select a folder to create data files");
            if (string.IsNullOrEmpty(selectedPath))
            {
                return;
            }
            foreach (SnapShotModel snapshot in misssingDirectoriesSnapshotList)
            {
                snapshot.DataFileName = selectedPath + Path.GetFileName(snapshot.DataFileName);                
            }
            dlg.Close();
        }

        private void ProtocolFileValidation(ref List<SnapShotModel> snapshots)
        {
            string errorChannels = "";
            NoToAllChangeProtocolPath = false;
            // Enumerable.Reverse (the explicit type argument selects it instead of List.Reverse,
            // which works in place) buffers a copy, so Remove on snapshots does not break the
            // enumeration. A missing protocol offers a file picker; a valid pick replaces the path
            // and remembers its folder, and anything else drops the snapshot.
            foreach (SnapShotModel snapshot in snapshots.Reverse<SnapShotModel>())
            {
                if (!FileUtils.Exists(snapshot.ProtocolFileName).Item1)
                {
                    ModernDialog dlg = DisplayProtocolMissingDialog(snapshot.ProtocolFileName, snapshot.ChannelNumber);

                    // After "no to all", the dialog is built but never shown, so DialogResult
                    // stays null and every later snapshot with a missing protocol is dropped
                    // without a prompt.
                    if (!NoToAllChangeProtocolPath) 
                        dlg.ShowDialog();

                    if (dlg.DialogResult != null && (bool)dlg.DialogResult)
                    {
                        Microsoft.Win32.OpenFileDialog dialog = DialogUtils.getOpenFileDialog("Protocol Files (*.pro2;*.pro1;*.pro)|*.pro2;*.pro1;*.pro", HelperMethods.FetchValidLastProtocolFileLocation(), null);
                        // Both a confirmed pick and a valid protocol extension are required;
                        // cancelling or picking another extension drops the snapshot.
                        if (dialog.ShowDialog() == true && HelperMethods.isProtocolFileExtensionValid(dialog.FileName))
                        {
                            snapshot.ProtocolFileName = dialog.FileName;
                            if (dialog.FileName != "")
                            {
                                ConfigurationModel.LoadedConfiguration.setLastProtocolFileLocation(Path.GetDirectoryName(dialog.FileName));
                            }

                        }
                        else
                        {
                            if (!string.IsNullOrEmpty(errorChannels))
                                errorChannels += ", ";
                            errorChannels += snapshot.ChannelNumber;
                            snapshots.Remove(snapshot);
                        }
                    }
                    else
                    {
                        if (!string.IsNullOrEmpty(errorChannels))
                            errorChannels += ", ";
                        errorChannels += snapshot.ChannelNumber;
                        snapshots.Remove(snapshot);
                    }
                }
            }
        }

        /// <summary>
        /// Builds the dialog without showing it. "no to all" is the cancel button, and its click
        /// also sets NoToAllChangeProtocolPath, which ProtocolFileValidation reads after ShowDialog
        /// returns.
        /// </summary>
        private ModernDialog DisplayProtocolMissingDialog(string fileName, string channelNumber)
        {
            TextBlock errorMessage = new TextBlock();
            errorMessage.TextWrapping = TextWrapping.Wrap;
            errorMessage.Text = "Protocol file: '" + fileName + "' not found for Channel: " + channelNumber + "\r\n\r\n" +
                "This can often be caused by a disconnected network drive, if so, press 'no' and try again after reconnecting network.\r\n\r\n" +
                "Warning: Choosing a protocol file that doesn't match could result in strange behavior. Restart using 'AppendData' and batch control to select the correct starting step number in this case.\r\n";
                                            
            Run queryText = new Run("Would you like to choose a new protocol file ?");
            queryText.FontWeight = FontWeights.Bold;
            errorMessage.Inlines.Add(queryText);

            ModernDialog dlg;
            dlg = new ModernDialog
            {
                Content = errorMessage
            };
            Button noAllButton = DialogUtils.CreateDialogButton(dlg, "no to all", isCancelButton: true);

            noAllButton.Click += (ss, e) =>
            {
                NoToAllChangeProtocolPath = true;
            };

            dlg.Buttons = new Button[] { dlg.OkButton, dlg.NoButton, noAllButton };
            return dlg;
        }

        private void CheckMainWindowChannels(List<Channel> channelsToCheck, List<SnapShotModel> snapshots)
        {
            List<Channel> channelWithPreSetValuesToReset = new List<Channel>();
            bool channelsRunning = false;
            bool voltLinkStatus = false;
            // A channel that is running or suspended cannot take a snapshot; nor can one with
            // existing voltage links or a colour that is neither transparent white "#00FFFFFF" nor
            // empty. The running test is checked first, so a running, linked channel only sets
            // channelsRunning.
            foreach (Channel channel in channelsToCheck)
            {
                if (channel.IsRunningOrSuspended)
                {
                    channelsRunning = true;
                    channelWithPreSetValuesToReset.Add(channel);
                }
                else if (channel.LinkedVoltChannelList.Count != 0 || (channel.VoltColorString != "#00FFFFFF" && channel.VoltColorString != ""))
                {
                    voltLinkStatus = true;
                    channelWithPreSetValuesToReset.Add(channel);
                }

            }

            if (channelWithPreSetValuesToReset.Count != 0)
            {
                List<string> invalidChannels = new List<string>();

                foreach (Channel chl in channelWithPreSetValuesToReset)
                {
                    foreach(SnapShotModel snap in snapshots)
                    {
                        if (snap.ChannelNumber == chl.ChannelNumber)
                        {
                            invalidChannels.Add(chl.ChannelNumber);
                        }
                    }
                }
                string errorChannels = "";
                foreach (string channelNumber in invalidChannels)
                {
                    // The values are joined with commas; no comma follows the value equal to the
                    // list's last element.
                    errorChannels += channelNumber + (invalidChannels.ElementAt(invalidChannels.Count() - 1) == channelNumber ? "" : ", ");
                    for (int i = 0; i < snapshots.Count(); ++i)
                    {
                        if (snapshots[i].ChannelNumber == channelNumber)
                        {
                            snapshots.Remove(snapshots[i]);
                        }
                    }
                }
               
                string contentMessage = string.Empty;

                // One message is chosen by which of the two conditions occurred among the rejected
                // channels.
                if (channelsRunning && voltLinkStatus)
                {
                    contentMessage = "Cannot import the snapshot for the following channels: " + errorChannels + "\n\n" +
                        "The channel is already running, or has been assigned a voltage link. Please load snapshots onto stopped channels without existing links.";
                }
                else if (channelsRunning)
                {
                    contentMessage = "Cannot import the snapshot for the following channels: " + errorChannels + "\n\n" +
                        "The channel is already running.";
                }
                else if (voltLinkStatus)
                {
                    contentMessage = "Cannot import the snapshot for the following channels: " + errorChannels + "\n\n" +
                        "The channel has been assigned a voltage link. Please load snapshots onto stopped channels without existing links. Right click the channel from the main menu to remove links.";
                }

                if (string.IsNullOrEmpty(contentMessage))
                {
                    return;
                }

                // Shown through the dispatcher so the dialog is created on the UI thread.
                Application.Current.Dispatcher.Invoke(() =>
                {
                    //Warning message that selected channels are already running or linked
                    ModernDialog dlg2;
                    dlg2 = new ModernDialog
                    {
                        Content = HelperMethods.GetTextBlockWithWrapping(contentMessage)
                    };
                    dlg2.Buttons = new Button[] { dlg2.OkButton };
                    dlg2.ShowDialog();
                });

            }
        }

        /// <summary>
        /// Link groups are identified by the string form of VoltColor. A base needs a reference of
        /// the same colour in the selection, a reference needs a base, and a coloured member needs
        /// both; snapshots with no colour are not checked. For example, with channel 1 as a red
        /// base, channel 2 as a red member and no red reference, both are reported.
        /// </summary>
        private void CheckSnapshotVoltLinks(List<Channel> channelsToCheck, List<SnapShotModel> snapshots)
        {
            bool checkSnapshotOnly = true;
            bool baseFound = false;
            bool referenceFound = false;
            List<SnapShotModel> unlinkedSnapshots = new List<SnapShotModel>();

            foreach(SnapShotModel snapshot in snapshots)
            {
                if (snapshot.IsVoltBase) 
                { 
                    baseFound = true;
                    foreach(SnapShotModel other in snapshots)
                    {
                        if(other.IsVoltReference && other.VoltColor.ToString() == snapshot.VoltColor.ToString())
                        {
                            referenceFound = true;
                        }
                    }
                }
                else if (snapshot.IsVoltReference) 
                { 
                    referenceFound = true;
                    foreach (SnapShotModel other in snapshots)
                    {
                        if (other.IsVoltBase && other.VoltColor.ToString() == snapshot.VoltColor.ToString())
                        {
                            baseFound = true;
                        }
                    }
                }
                else if (snapshot.VoltColor.ToString() != "#00FFFFFF")
                {
                    foreach (SnapShotModel other in snapshots)
                    {
						if (other.IsVoltBase && other.VoltColor.ToString() == snapshot.VoltColor.ToString())
						{
                            baseFound = true;
						}
						else if (other.IsVoltReference && other.VoltColor.ToString() == snapshot.VoltColor.ToString())
						{
							referenceFound = true;
						}
                    }
                }
                else
                {
                    // A snapshot with no colour is excluded from the check below.
                    checkSnapshotOnly = false;
                }

				if (checkSnapshotOnly)
                {
					if (!baseFound || !referenceFound)
					{
						unlinkedSnapshots.Add(snapshot);
					}
				}
				// The flags are reset so each snapshot is judged only against its own colour
				// group.
				baseFound = false;
				referenceFound = false;
				checkSnapshotOnly = true;

			}
			string errorChannels = "";
            for (int i = 0; i < unlinkedSnapshots.Count(); ++i)
            {
                errorChannels += unlinkedSnapshots[i].ChannelNumber + (i == unlinkedSnapshots.Count() - 1 ? "" : ", ");
            }

            if (unlinkedSnapshots.Count() != 0)
            {
                ModernDialog dlg;
                dlg = new ModernDialog();
                dlg.Content = HelperMethods.GetTextBlockWithWrapping("Cannot import the snapshot for the following channels: " + errorChannels + "\n\n" +
                    "When importing snapshots with voltage links, you must import them along with their assigned voltage base and reference.\n\n" +
                    "Do you want to import these snapshots without voltage links?");
                
                dlg.Buttons = new Button[] { dlg.YesButton, dlg.NoButton };
                dlg.ShowDialog();
                // Yes strips the link flags and sets a transparent white brush with opacity 0, so
                // the "#00FFFFFF" tests elsewhere treat these snapshots as unlinked. No removes
                // them from the load.
                if (dlg.DialogResult != null && (bool)dlg.DialogResult)
                {
                    foreach (SnapShotModel snapshot in snapshots)
                    {
                        if (unlinkedSnapshots.Contains(snapshot))
                        {
                            if (snapshot.IsVoltBase) { snapshot.IsVoltBase = false; }
                            if (snapshot.IsVoltReference) { snapshot.IsVoltReference = false; }
                            snapshot.VoltColor = new SolidColorBrush() { Color = Color.FromArgb(0, 255, 255, 255), Opacity = 0 };
                        }
                    }
                }
                else
                {
                    for (int i = 0; i < unlinkedSnapshots.Count(); ++i)
                    {
						snapshots.Remove(unlinkedSnapshots[i]);
					}
                }
            }
        }

        /// <summary>
        /// For each snapshot, finds the matching channel that is enabled and not running. The
        /// channel's values are copied into oldChannel first, so every failure path can restore it
        /// with CopyValues. Errors are collected and shown in one dialog after the loop.
        /// </summary>
        private List<Channel> GetChannelsToRunListFromSnapshots(List<SnapShotModel> snapshots, bool createNewDatafile)
        {
            List<Channel> channelToRunList = new List<Channel>();
            bool errorLoadingChannel = false;
            StringBuilder stringBuilder = new StringBuilder();
            foreach (SnapShotModel snap in snapshots)
            {
                foreach (Channel c in this.masterController.channels)
                {
                    Channel oldChannel = new Channel();
                    oldChannel.CopyValues(c);
                    try
                    {
                        if (snap.ChannelNumber == c.ChannelNumber && !c.IsRunningOrSuspended && c.IsEnabled)
                        {
                            c.DataFileName = snap.DataFileName;                            

                            // The DataFileName setter can refuse a value; reading it back detects
                            // that, and the channel is restored.
                            if (c.DataFileName != snap.DataFileName)
                            {
                                stringBuilder.AppendLine("Channel number: " + c.MyChannelNumber.ToString()).
                                    AppendLine("Datafile '" + snap.DataFileName + "' could not be loaded.").
                                    AppendLine();
                                c.CopyValues(oldChannel);
                                errorLoadingChannel = true;
                                continue;
                            }                           
                            
                            // AssignDataFileName runs only when a data file name is set.
                            if (c.DataFileName != "")
                                c.AssignDataFileName();

                            c.DataFileNameNoPath = snap.DataFileNameNoPath;
                            c.VoltColor = snap.VoltColor;
                            c.IsVoltBase = snap.IsVoltBase;
                            c.IsVoltReference = snap.IsVoltReference;
                            c.snapShotModel = snap;
                            c.Cap = snap.Cap;
                            c.Mass = snap.Mass;
                            c.SelectedEmailAddress = snap.SelectedEmailAddress;
                            // Appends only when a new file was not requested and the file already
                            // exists on disk; otherwise a new file is started.
                            c.AppendDataFile = !createNewDatafile && FileUtils.Exists(snap.DataFileName).Item1;
                            // SetProtocolFile returns an empty string on success and an error
                            // message otherwise; a message restores the channel.
                            string errMsg = BackendCommunicationService.INSTANCE.SetProtocolFile(c, snap.ProtocolFileName, ParentCaller.SNAPSHOT);
                            if (!String.IsNullOrEmpty(errMsg))
                            {
                                stringBuilder.AppendLine(errMsg).AppendLine();
                                c.CopyValues(oldChannel);
                                errorLoadingChannel = true;
                                continue;
                            }

							// A channel joins the run list only after every step above has
							// succeeded.
							c.UseDataFileForSnap = snap.UseRunTimeFromDataFile;
                            channelToRunList.Add(c);
                        }
                    }
                    catch (Exception ex2)
                    {
                        LogService.WriteToErrorLog(this.GetType().ToString(), "GetChannelsToRunListFromSnapshots", "code 3: SnapShot error-" + ex2.Message, ex2.StackTrace);
                        errorLoadingChannel = true;
                        c.CopyValues(oldChannel);
                    }
                }
            }
            if (errorLoadingChannel || !string.IsNullOrEmpty(stringBuilder.ToString()))
            {
                masterController.ChannelControlUtils.ShowProtocolLoadErrorDialog(stringBuilder.ToString());
            }
            // Colours are settled first because SetLinkedVoltages links base channels to their
            // members by colour.
            CheckVoltLinkColours(channelToRunList);
			SetLinkedVoltages(channelToRunList);

			return channelToRunList;
        }

        public bool RemoveLatestRunningSnapShot(int channelNumber)
        {
            try
            {
                // Returns Dictionary.Remove's result: false when the channel had no entry.
                return LatestRunningSnapshots.Remove(channelNumber);
            }
            catch (Exception e)
            {
                LogService.WriteToErrorLog(this.GetType().ToString(), "RemoveLatestRunningSnapShot", "Exception occurred while removing latest snap shot. Message: " + e.Message, e.StackTrace);
                return false;
            }
        }

        /// <summary>
        /// Takes the first available colour and assigns it to every channel in the list that has a
        /// non-transparent colour, then returns it. Returns null, changing nothing, when no colour
        /// is available.
        /// </summary>
        private Brush changeVoltColors(List<Channel> channelToRunList)
        {
            if (LinkedVoltageColorStack.GetAvailableColors().Count > 0)
            {
                Brush color = LinkedVoltageColorStack.GetAvailableColors().First();

                foreach (Channel channel in channelToRunList) 
                {
                    if (channel.VoltColor != null && channel.VoltColor.ToString() != "#00FFFFFF")
                    {
                        channel.VoltColor = color;
                    }
                }
                return (color);
            }
            return null;
        }

        private void CheckVoltLinkColours(List<Channel> channelToRunList)
        {
            List<Brush> newColorsToUse = new List<Brush>();
            List<Channel> badVoltChannels = new List<Channel>();
            bool colorMatchFound = false;

            // A colour that LinkedVoltageColorStack does not report as contained marks its channel
            // as bad. Other colours are collected once each, to be marked as used at the end.
            foreach (Channel channel in channelToRunList)
            {
                if (channel.VoltColor != null && channel.VoltColor.ToString() != "#00FFFFFF")
                {
                    if (!LinkedVoltageColorStack.DoesListAlreadyContainBrush((SolidColorBrush)channel.VoltColor))
                    {
                        colorMatchFound = true;
                        badVoltChannels.Add(channel);
                    }
                    else if (!newColorsToUse.Contains(channel.VoltColor))
                    {
                        newColorsToUse.Add(channel.VoltColor);
                    }
                }

            }
            if(colorMatchFound)
            {
                // If any colour was bad, the channels are recoloured with a free colour. If none
                // is free, the links are removed instead: a base loses every link, references are
                // removed from their base's list, and members are cleared, followed by a notice.
                Brush tempColor = changeVoltColors(channelToRunList);
                if (tempColor != null)
                {
                    newColorsToUse.Add(tempColor);
                }
                else
                {
                    Channel baseChannel = null;
                    foreach (Channel badVoltChannel in badVoltChannels)
                    {
                        if (badVoltChannel.IsVoltBase)
                        {
                            baseChannel = badVoltChannel;
                        }
                        else if (badVoltChannel.IsVoltReference)
                        {
                            badVoltChannel.linkedVoltageCommands.RemoveFromBaseList(badVoltChannel);
                        }
                        else
                        {
                            badVoltChannel.linkedVoltageCommands.ClearLinkedChannel();
                        }
                    }
                    if (baseChannel != null)
                    {
                        baseChannel.linkedVoltageCommands.RemoveAllChannelsLinkedToBase();
                    }

                    //Warning message that selected channels are voltage links are invalid
                    Application.Current.Dispatcher.Invoke(() =>
                    {
                        string channelNumberList = "\n";
                        foreach (Channel channel in badVoltChannels)
                        {
                            channelNumberList += "Channel: " + channel.ChannelNumber + "\n";
                        }
                        ModernDialog dlg2;
                        dlg2 = new ModernDialog
                        {
                            Content = HelperMethods.GetTextBlockWithWrapping("Invalid voltage links were removed from these channels:\n" + channelNumberList + "\n Voltage colors are all in use.")
                        };
                        dlg2.Buttons = new Button[] { dlg2.OkButton };
                        dlg2.ShowDialog();

                    });
                }
            }
            // Each collected colour, including any replacement, is marked as used in the shared
            // colour stack.
            foreach (var color in newColorsToUse)
            {
                LinkedVoltageColorStack.UseColor(color);
            }

        }

        private void SetLinkedVoltages(List<Channel> channelToRunList)
        {
            // Only base channels populate their links, and only after CheckVoltLinkColours has
            // settled the final colours.
            foreach (Channel channel in channelToRunList)
            {
                if (channel.IsVoltBase)
                {
                    channel.linkedVoltageCommands.PopulateLinkedVoltagesByColor();
                }
            }
        }

        /// <summary>
        /// Static; copies snapshot fields onto the channel one by one. Any parse failure stops the
        /// copy, sets the channel to Idle and logs the error; fields assigned before the failure
        /// keep their new values.
        /// </summary>
        public static void CopySnapValuesToChannel(SnapShotModel snap, Channel c)
        {
            try
            {
                c.MyCycleCount = int.Parse(snap.CycleNumber);
                c.CalculatedEnergy = double.Parse(snap.CalculatedEnergy);
                c.Mass = snap.Mass;
                c.Cap = snap.Cap;
                c.Area = snap.Area;

                // Any non-zero offset switches DC offset use on; a zero offset leaves UseDCOffset
                // as it was.
                if (snap.DCOffset != 0) { c.UseDCOffset = true; }
                c.DCOffset = snap.DCOffset;

                c.Description = snap.Description;
                c.CellID = snap.CellID;
                c.ActiveStep = snap.ActiveStep;
                c.EnabledResistors = snap.EnabledResistors;
                c.SelectedEmailAddress = snap.SelectedEmailAddress;                

                // With StartCapacity present, step capacity is measured from it:
                // CalculatedStepCapacity "1.5" and StartCapacity "0.5" give 1.0.
                if (snap.StartCapacity != null) { c.CalculatedStepCapacity = double.Parse(snap.CalculatedStepCapacity) - double.Parse(snap.StartCapacity); }
                else { c.CalculatedStepCapacity = double.Parse(snap.CalculatedStepCapacity); }

                // Cumulative capacity falls back to the step capacity string when
                // CalculatedCapacity is null.
                if (snap.CalculatedCapacity == null) { c.CalculatedCumulativeCapacity = double.Parse(snap.CalculatedStepCapacity); }
                else { c.CalculatedCumulativeCapacity = double.Parse(snap.CalculatedCapacity); }

                c.CalculatedEnergy = double.Parse(snap.CalculatedEnergy);
                c.LastStepCapacity = c.CalculatedStepCapacity;
                
                c.LastCycleChargeCapacity = snap.LastCycleChargeCapacity;
                c.ThisCycleChargeCapacity = snap.ThisCycleChargeCapacity;
                c.LastCycleDischargeCapacity = snap.LastCycleDischargeCapacity;
                c.ThisCycleDischargeCapacity = snap.ThisCycleDischargeCapacity;
                c.LastStepChargeCapacity = snap.LastStepChargeCapacity;
                c.LastStepDischargeCapacity = snap.LastStepDischargeCapacity;

                c.StepStartTime = double.Parse(snap.StepStartTime);
                c.RunStartTime = double.Parse(snap.RunStartTime);
                c.HoldStartTime = double.Parse(snap.HoldStartTime);
                // CycleStartTime is optional; 0 when the snapshot has none.
                if (!string.IsNullOrEmpty(snap.CycleStartTime))
                    c.CycleStartTime = double.Parse(snap.CycleStartTime);
                else 
                    c.CycleStartTime = 0;

                // Copied into a new dictionary, so later changes on the channel do not alter the
                // snapshot's variables.
                c.CustomVariables = new Dictionary<string, MathNet.Symbolics.FloatingPoint>(snap.CustomVariables);
                c.CVCurrent = snap.CVCurrent;
                // While a hold is active and no CV current was saved, the current is parsed from
                // the display string; GetParsedCurrent returns 0 if that fails.
                if (c.HoldStartTime != 0 && snap.CVCurrent == 0)
                {
                    c.CVCurrent = GetParsedCurrent(snap.Current, c);
                }                

                // Status is restored only when the channel has a data file name; otherwise it
                // keeps its current status.
                if (c.DataFileName != "")
                {
                    c.MyStatus = snap.Status;                   
                }
                // Runs last because it needs HoldStartTime and StepStartTime as assigned above to
                // compute the hold offset.
                FixStepTimes(snap, c);
            }
            catch (Exception ex) { c.MyStatus = ChannelStatus.Idle; LogService.WriteToErrorLog(typeof(SnapShot).ToString(), "CopySnapValuesToChannel", c.ChannelNumber + ": snapshot error-" + ex.Message, ex.StackTrace); }

        }

        /// <summary>
        /// Elapsed times are stored as "value unit". ActualTime converts each into a shift, and
        /// start = currentControllerTime minus shift, so elapsed time continues from its saved
        /// value. An unsplittable value such as "---" is logged and gives a shift of 0, meaning
        /// start = now. A non-numeric first token throws into the caller's catch.
        /// </summary>
        public static void FixStepTimes(SnapShotModel snap, Channel c)
        {
            string[] stepStrings = snap.StepTime.Split(' ');
            string[] runStrings = snap.RunTime.Split(' ');                               

            double stepTimeShift = 0, runTimeShift = 0;

            if (stepStrings.Length >= 2) stepTimeShift = HelperMethods.ActualTime(double.Parse(stepStrings[0]), HelperMethods.ConvertStringToTUnits(stepStrings[1]));
            else LogService.WriteToErrorLog(typeof(SnapShot).ToString(), "FixStepTimes", "Snapshot Step Time Error", "Error converting step time from string to hour format: " + snap.StepTime);

            if (runStrings.Length >= 2) runTimeShift = HelperMethods.ActualTime(double.Parse(runStrings[0]), HelperMethods.ConvertStringToTUnits(runStrings[1]));
            else LogService.WriteToErrorLog(typeof(SnapShot).ToString(), "FixStepTimes", "Snapshot Run Time Error", "Error converting run time from string to hour format: " + snap.RunTime);

            c.RunStartTime = c.masterController.currentControllerTime - runTimeShift;

            // The hold offset from step start is preserved. For example, step start 100 and hold
            // 130 give an offset of 30; with now 1000 and a step shift of 50, the step starts at
            // 950 and the hold at 980.
            double holdStartTimeOffset = 0;
            if(c.HoldStartTime != 0)
            {
                holdStartTimeOffset = c.HoldStartTime - c.StepStartTime;
            }
            c.StepStartTime = c.masterController.currentControllerTime - stepTimeShift;
            if (c.HoldStartTime != 0)
            {
                c.HoldStartTime = c.StepStartTime + holdStartTimeOffset;
            }


            // The cycle is rebased only when both CycleTime and CycleStartTime exist; otherwise
            // CycleStartTime keeps the value the caller set.
            if (String.IsNullOrEmpty(snap.CycleTime) || String.IsNullOrEmpty(snap.CycleStartTime))
                return;

            string[] cycleTimeStrings = snap.CycleTime.Split(' ');                           
            double cycleTimeShift = 0;
            if (cycleTimeStrings.Length >= 2) cycleTimeShift = HelperMethods.ActualTime(double.Parse(cycleTimeStrings[0]), HelperMethods.ConvertStringToTUnits(cycleTimeStrings[1]));
            else LogService.WriteToErrorLog(typeof(SnapShot).ToString(), "FixStepTimes", "Snapshot Cycle Time Error", "Error converting step time from string to hour format: " + snap.CycleTime);
            c.CycleStartTime = c.masterController.currentControllerTime - cycleTimeShift;
        }

        private static double GetParsedCurrent(string current, Channel channel)
        {
            try
            {
                // Expects "value unit" as two space-separated tokens. A missing unit token or a
                // non-numeric value lands in the catch, which logs the error and returns 0.
                var cur = current.Split(' ');
                return HelperMethods.ActualCurrent(double.Parse(cur[0]), HelperMethods.ConvertStringToIUnits(cur[1]), channel);
            }
            catch (Exception e)
            {
                LogService.WriteToErrorLog(typeof(SnapShot).ToString(), "GetParsedCurrent", "Parsing current error: " + current + " " + e.Message, e.StackTrace);
            }
            return 0;
        }

        private string buildNewArchivedSnapShotFilePath(int numChannelsRunning)
        {
            // Produces "<yyyy-MM-dd-HH-mm>-Channels(<n>).txt" in the current month's folder. Two
            // saves in the same minute with the same channel count get the same name, and the
            // later one replaces the earlier file.
            return archivedSnapShotDirectoryHelper.directoryPath + GlobalData.FILE_PATH_SEPERATOR +
                DateTime.Now.ToString("yyyy-MM-dd-HH-mm") + "-Channels(" + numChannelsRunning.ToString() + ").txt";

        }
    }
}
