/*
 * Buffers text lines in memory and appends them to a data file from a timer, so callers only queue
 * lines and never wait on the disk. AddData queues lines and restarts the timer with a short first
 * delay. Each Elapsed call snapshots the queue under a lock, appends the snapshot with
 * DoQueueDump, drops the written lines, and rearms the timer at the retry interval while lines
 * remain. A failed write leaves the lines queued for the next tick and raises one error once ten
 * or more are waiting. AssignFileName flushes to the old file before switching, and a backup scope
 * pauses timer writes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Timers;
using System.Windows;
using FirstFloor.ModernUI.Windows.Controls;
using System.Windows.Media.Effects;
using System.Security.Policy;
using UHPC_Control.Services;

namespace UHPC_Control
{
    public class FileQueue
    {
        /// <summary>
        /// Holds pending lines in arrival order, and is also the lock object shared by AddData and
        /// the timer handler.
        /// </summary>
        private List<string> DumpQueue = new List<string>();
        /// <summary>
        /// Null until AssignFileName is called, and DoQueueDump throws on a null or empty name, so
        /// every write fails until a name is assigned.
        /// </summary>
        private string MyFile;
        private Timer MyTimer = new Timer();
        /// <summary>
        /// The retry delay in milliseconds, restored on each tick, while AddData briefly shortens
        /// the timer to 10 or 50 ms.
        /// </summary>
        private int Interval;
        private Channel channel;
        /// <summary>
        /// Passed to StreamWriter, where true appends to an existing file and false overwrites it;
        /// the value from the last AddData call applies to every queued line.
        /// </summary>
        private bool Append;
        /// <summary>
        /// Set after a reported write failure so the error is shown once, then cleared and logged
        /// as resolved on the next successful write.
        /// </summary>
        private bool inError;

        // Timer state control
        private int _isProcessingTimer = 0;
        /// <summary>
        /// Set by BackupScope, and while true the timer handler returns without writing, leaving
        /// the lines queued.
        /// </summary>
        private volatile bool _isBackupInProgress = false;

        /// <summary>
        /// The timer starts disabled, so nothing is written until AddData starts it.
        /// </summary>
        public FileQueue(int RetryInterval, Channel channelRef)
        {
            channel = channelRef;
            Interval = RetryInterval;
            MyTimer.Interval = Interval;
            MyTimer.Enabled = false;
            MyTimer.Elapsed += new ElapsedEventHandler(MyTimer_Elapsed);
        }

        /// <summary>
        /// Flushes all queued lines to the current file, and on a write failure SaveBuffer retries
        /// and then writes the queue to a LostData copy. It does nothing when the queue is empty.
        /// </summary>
        public void SaveAndEmptyFileBuffer()
        {
            if (DumpQueue.Count > 0)
            {
                try
                {
                    // Specify proper data file to finish persisting DumpQueue data to
                    DoQueueDump(MyFile); 
                }
                catch (Exception) // File write error
                {
                    try { SaveBuffer(); } catch (Exception) { } // This will create a clone data file which contains the lost data
                    // The queue is emptied even when both writes failed, so any lines still
                    // unwritten are dropped here.
                    lock (DumpQueue)
                    {
                        DumpQueue.Clear();
                    }
                } finally
                {
                    // Current error state is no longer relevant since we just saved a new datafile.
                    inError = false;
                }
            }
        }

        /// <summary>
        /// Stops the timer and runs one tick synchronously to retry the main file, then writes the
        /// queue to a LostData file beside the original.
        /// </summary>
        private void SaveBuffer()
        {
            string origDF = MyFile; 

            if (DumpQueue.Count > 0 && !string.IsNullOrEmpty(origDF))
            {
                MyTimer.Stop(); // Write queued data immediately in case file is no longer locked
                // The handler ignores its arguments, and it returns at once if another tick is
                // running or a backup is active.
                MyTimer_Elapsed(null, null); // Call now      
                
                if (DumpQueue.Count == 0) return;
                // Add corrupted file suffix
                string cloneDF = Path.ChangeExtension(origDF, null) + "-LostData.csv";
                // For example, data.csv gives data-LostData.csv, and if that already exists a
                // yyyy-MM-dd_HHmm timestamp is inserted before the suffix.
                if (FileUtils.Exists(cloneDF).Item1)
                {
                    cloneDF = Path.ChangeExtension(origDF, null) + DateTime.Now.ToString("yyyy-MM-dd_HHmm") + "-LostData.csv";
                }
                // Dump the currently in memory Dump Queue to file
                DoQueueDump(cloneDF);
            }
        }

        // Used when new process started with new file name requested
        public void AssignFileName(string NewName)
        {
            // New Process just started because new name given (probably)
            SaveAndEmptyFileBuffer();
            // The name is set only after the flush, so the buffered lines land in the old file.
            MyFile = NewName;
        }

        // Used as a read-only property to get the value of the currently assigned file name
        public string FileName
        {
            get { return MyFile; }
        }

        /// <summary>
        /// Disabling the timer keeps a pending tick from firing mid-add, and the 10 ms restart gets
        /// the new lines written almost at once, after which the handler restores Interval.
        /// </summary>
        public void AddData(List<string> Strs, bool DoAppend) // Adds new rows to queue
        {
            MyTimer.Enabled = false;
            Append = DoAppend;
            lock (DumpQueue)
            {
                foreach (string S in Strs)
                {
                    DumpQueue.Add(S);
                }
            }
            MyTimer.Interval = 10;
            MyTimer.Start(); // Restarts write attempts to file - goes to Timer Elapsed function
        }

        /// <summary>
        /// Works like the list overload but with a 50 ms first delay.
        /// </summary>
        public void AddData(string S, bool DoAppend)
        {
            Append = DoAppend;
            MyTimer.Stop();
            lock (DumpQueue)
            {
                DumpQueue.Add(S);
            }
            MyTimer.Interval = 50;
            MyTimer.Start(); // Restarts write attempts - goes to Timer Elapsed function
        }

        /// <summary>
        /// It is public, so SaveBuffer can run a tick directly as well as the timer.
        /// </summary>
        public void MyTimer_Elapsed(object sender, ElapsedEventArgs e)// Elapse Action
        {
            // Prevent recursive/concurrent execution
            if (MyTimer == null) 
                    return;
                    
            // The 0/1 flag lets only the caller that switches it from 0 to 1 proceed, so
            // overlapping timer callbacks return without touching the queue.
            if (System.Threading.Interlocked.CompareExchange(ref _isProcessingTimer, 1, 0) != 0)
                return; // Already processing
                        
            // Skip if backup in progress
            if (_isBackupInProgress)
            {
                // The flag is released here because the finally block is not reached from this
                // return, and the still-running timer tries again on its next tick.
                System.Threading.Interlocked.Exchange(ref _isProcessingTimer, 0);
                return;
            }
            
            try
            {
                // Stopping first keeps a slow write from overlapping the next tick, and the
                // finally block restarts the timer only while lines remain.
                MyTimer.Stop(); // Stop timer until write is finished, see finally loop (important!)
                MyTimer.Interval = Interval;
                
                List<string> dataToWrite = null;
                // Create atomic snapshot ONLY if queue has data
                lock (DumpQueue)
                {
                    // Copying lets AddData keep adding lines while the file is written outside the
                    // lock.
                    if (DumpQueue.Count > 0)
                    {
                        // Take a copy
                        dataToWrite = new List<string>(DumpQueue);
                    }
                }
                
                // Only write if we actually have data
                if (dataToWrite != null && dataToWrite.Count > 0)
                {
                    DoQueueDump(MyFile, dataToWrite);
                    
                    lock (DumpQueue)
                    {
                        // Lines added during the write sit after the snapshot, so removing the
                        // first dataToWrite.Count entries keeps them: with 5 written and 7 queued
                        // now, the 2 new lines remain. A shorter queue was cleared meanwhile, so
                        // it is simply emptied.
                        if (dataToWrite.Count <= DumpQueue.Count)
                        {
                            // Only remove what was written
                            DumpQueue.RemoveRange(0, dataToWrite.Count);
                        }
                        else
                        {
                            DumpQueue.Clear();
                        }
                    }
                    
                    if (inError == true)
                    {
                        this.inError = false;
                        if (channel != null)
                            LogService.SendErrorMessage(channel.masterController.GetSystemName(), "Write error resolved, datafile updated for channel: " 
                                + channel.ChannelNumber);
                    }
                }
                
                return;
            }
            catch (Exception Ex)
            {
                // The failed lines stay queued for the next tick, and the message is raised only
                // once per error episode and only when at least 10 lines are waiting, so brief
                // locks stay silent.
                if (!inError && DumpQueue.Count >= 10)
                {
                    this.inError = true;
                    string exStr = " | Error writing to datafile, please ensure file is closed in all editors: " + this.FileName + " (" + Ex.Message + ")";
                    if (channel != null)
                    {
                        exStr = "Channel: " + channel.ChannelNumber + exStr;
                        LogService.SendErrorMessage(channel.masterController.GetSystemName(), exStr);
                    }
                    UHPC_Control.MainWindow.ShowFileWriteError(exStr);
                }
                return;
            }
            finally
            {
                // Resetting the flag in finally lets the next tick run even after a thrown write.
                _isProcessingTimer = 0; // Reset flag
                
                // Only resume timer if queue has data
                if (DumpQueue.Count > 0) 
                {
                    MyTimer.Start(); 
                }
                // Otherwise leave it stopped - will restart when AddData is called
            }
        }

        /// <summary>
        /// Writes the whole shared queue and clears it inside the using block, so a failed open or
        /// write leaves the lines queued. It also clears inError on success.
        /// </summary>
        public void DoQueueDump(string fileName) // This function writes all lines in the Dump Queue to the passed fileName
        {          
            if (String.IsNullOrEmpty(fileName)) {
                throw new Exception("FileName cannot be null or empty when running 'DoQueueDump'");
            }            
            
            // If file exists - remove read-only flag
            if (FileUtils.Exists(fileName).Item1)
            {
                var fi = new System.IO.FileInfo(fileName);
                // Opening a read-only file for writing would fail, so the flag is removed first.
                fi.IsReadOnly = false;
            }

            lock (DumpQueue)
            using (StreamWriter OutFile = new StreamWriter(fileName, Append))
            {
                foreach (string str in DumpQueue) 
                {
                    OutFile.WriteLine(str);
                }
                DumpQueue.Clear();
            }

            if (inError == true)
            {
                this.inError = false;
                if (channel != null) LogService.SendErrorMessage(channel.masterController.GetSystemName(), "Write error resolved, datafile updated for channel: " 
                    + channel.ChannelNumber);
            }
        }

        /// <summary>
        /// Writes only the given snapshot and leaves the queue and the error state to the timer
        /// handler.
        /// </summary>
        private void DoQueueDump(string fileName, List<string> dataToWrite) // This function writes all lines in the passed queue to the passed fileName
        {
            if (String.IsNullOrEmpty(fileName))
            {
                throw new Exception("FileName cannot be null or empty when running 'DoQueueDump'");
            }

            // If file exists - remove read-only flag
            if (FileUtils.Exists(fileName).Item1)
            {
                var fi = new System.IO.FileInfo(fileName);
                fi.IsReadOnly = false;
            }

            using (StreamWriter OutFile = new StreamWriter(fileName, Append))
            {
                foreach (string str in dataToWrite)
                {
                    OutFile.WriteLine(str);
                }
            }
        }

        /// <summary>
        /// Pauses timer writes until the returned object is disposed, and a using block resumes
        /// them even if the backup throws. Queued lines are kept for a later tick.
        /// </summary>
        public IDisposable BeginBackupScope()
        {
            return new BackupScope(this);
        }

        private class BackupScope : IDisposable
        {
            private FileQueue _fileQueue;
            private bool _disposed = false;
            
            public BackupScope(FileQueue fileQueue)
            {
                _fileQueue = fileQueue;
                _fileQueue._isBackupInProgress = true;
            }
            
            public void Dispose()
            {
                // Calling Dispose more than once does nothing.
                if (!_disposed)
                {
                    _fileQueue._isBackupInProgress = false;
                    _disposed = true;
                }
            }
        }
    }
}
