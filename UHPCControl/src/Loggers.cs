/*
 * Collects communication and error log lines from any thread and moves them, on the UI thread,
 * into two capped observable lists. Adding a line only formats it and queues it in a static
 * BlockingCollection; a three-second timer started in the constructor drains both queues through
 * the application dispatcher. The queues are static while the lists and sequence counters belong
 * to each instance, so every Loggers instance drains the same shared queues.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Threading;
using UHPC_Control.Services;

namespace UHPC_Control
{
    public class Loggers
    {
        public ObservableCollection<string> CommunicationLogList;
        public ObservableCollection<string> ErrorLogList;
        public string CommunicationLogPath = "";
        private static BlockingCollection<string> ErrorLogBlock = new BlockingCollection<string>();
        public static BlockingCollection<string> CommunicationLogBlock = new BlockingCollection<string>();
        private int commCounter = 0;
        private int errorCounter = 0;

        public Loggers()
        {
            CommunicationLogList = new ObservableCollection<string>();
            ErrorLogList = new ObservableCollection<string>();

            // FOR FASTER REFRESHING LOGS, GO TO THIS TIMER AND MAKE THE ELAPSED TIME SMALLER
            System.Timers.Timer myTimer = new System.Timers.Timer(3000);
            myTimer.Elapsed += new System.Timers.ElapsedEventHandler(AddCommandsTimerEvent);
            myTimer.Enabled = true;
            myTimer.Start();
        }

        private void AddCommandsTimerEvent(object sender, System.Timers.ElapsedEventArgs e)
        {
            // Invoke runs the draining on the dispatcher thread, which the observable lists need
            // when bound to WPF controls; Application.Current must exist when the timer fires.
            Application.Current.Dispatcher.Invoke(new Action(() =>
            {
                while (ErrorLogBlock.Count > 0)
                {
                    string logStr = ErrorLogBlock.Take();
                    // The trim runs before the add, so a list holds at most 501 entries: at 501,
                    // the oldest is removed and the new line brings it back to 501.
                    if (ErrorLogList.Count > 500) ErrorLogList.RemoveAt(0);

                    ErrorLogList.Add(logStr);
                }

                while (CommunicationLogBlock.Count > 0)
                {
                    string logStr = CommunicationLogBlock.Take();
                    if (CommunicationLogList.Count > 500) CommunicationLogList.RemoveAt(0);

                    CommunicationLogList.Add(logStr);
                }
                  
            }));
        }

        /// <summary>
        /// Function to add str to ComunicationLog
        /// </summary>
        /// <param name="str"></param>
        public void AddCommunicationStr(string sourceSystem, string str)
        {
            // Interlocked gives each line a unique increasing number even with concurrent callers,
            // starting at 1.
            int seq = System.Threading.Interlocked.Increment(ref commCounter);
            string dateTimeStr = DateTime.Now.ToString("MMMM dd, yyyy - hh:mm:ss tt");
            if (string.IsNullOrEmpty(sourceSystem)) sourceSystem = "No ID";
            CommunicationLogBlock.Add(seq.ToString() + " | " + dateTimeStr + " | " + sourceSystem + " | " + str);
        }

        /// <summary>
        /// Function to add str to ErrorLog
        /// </summary>
        /// <param name="str"></param>
        public void AddErrorStr(string sourceSystem, string str)
        {
            if (string.IsNullOrEmpty(sourceSystem)) sourceSystem = "No ID";
            // Error lines are also written to LogService at once, before being queued for the
            // on-screen list.
            LogService.WriteToErrorLog(this.GetType().ToString(), "AddErrorStr", sourceSystem.ToString() + "," + str, "");
            int seq = System.Threading.Interlocked.Increment(ref errorCounter);
            string dateTimeStr = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            ErrorLogBlock.Add(seq.ToString() + " | " + dateTimeStr + " | " + sourceSystem + " | " + str);
        }
    }
}
