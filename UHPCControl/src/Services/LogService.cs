/*
 * The program's logging. Error lines go to a dated file under
 * GlobalData.DefaultUHPCErrorLogFileDirectory through the GlobalData.ErrorFile queue; messages
 * for the user go to the on-screen lists of Loggers (when the app has created it) and to a dated
 * communication log file under GlobalData.DefaultUHPCLogMessagesDirectory through the
 * GlobalData.ControlFile queue. Each queue is created the first time it is needed, unless
 * something assigned it before, so file logging works without the UI. Logging never throws.
 */
using System;
using System.IO;

namespace UHPC_Control.Services
{
    public static class LogService
    {
        /// <summary>
        /// Created by the app once the WPF Application exists (Loggers uses its dispatcher); null
        /// until then, and then only the files are written.
        /// </summary>
        public static Loggers logger;

        private const int FileRetryInterval = 1000;
        private static readonly object fileQueueLock = new object();

        /// <summary>
        /// Appends one line to the error log file. It does not go through logger.AddErrorStr,
        /// which itself calls this method.
        /// </summary>
        public static void WriteToErrorLog(string className, string method, string message, string details)
        {
            try
            {
                if (!GlobalData.SaveLogFile)
                {
                    return;
                }
                string line = DateTime.Now.ToString(GlobalData.DefaultDateTimeFormat) + " | " + className + " | " + method + " | " + message + " | " + details;
                GetErrorFile().AddData(line, true);
            }
            catch (Exception)
            {
                // Nowhere left to report a failure to log.
            }
        }

        /// <summary>
        /// Shows the message in the on-screen error list (which also writes the error log file)
        /// and writes it to the communication log file.
        /// </summary>
        public static void SendErrorMessage(string system, string message)
        {
            if (logger != null)
            {
                logger.AddErrorStr(system, message);
            }
            else
            {
                WriteToErrorLog(typeof(LogService).ToString(), "SendErrorMessage", (string.IsNullOrEmpty(system) ? "No ID" : system) + "," + message, "");
            }
            WriteToCommunicationLogFile(system, "ERROR: " + message);
        }

        /// <summary>
        /// Shows the message in the on-screen communication list and writes it to the
        /// communication log file.
        /// </summary>
        public static void SendCommunicationMessage(string system, string message)
        {
            if (logger != null)
            {
                logger.AddCommunicationStr(system, message);
            }
            WriteToCommunicationLogFile(system, message);
        }

        /// <summary>
        /// Records a user action on channels, and where it came from, in the communication log.
        /// </summary>
        public static void WriteLogMessage(string system, string action, string channels, ParentCaller caller)
        {
            SendCommunicationMessage(system, action + " | Channels: " + channels + " | From: " + caller.ToString());
        }

        /// <summary>
        /// Deletes the files directly in the directory that were last written more than a month
        /// ago. Failures are left to the caller.
        /// </summary>
        public static void ClearMonthOldLogFiles(string directory)
        {
            if (string.IsNullOrEmpty(directory) || !Directory.Exists(directory))
            {
                return;
            }
            DateTime monthAgo = DateTime.Now.AddMonths(-1);
            foreach (string file in Directory.GetFiles(directory))
            {
                if (File.GetLastWriteTime(file) < monthAgo)
                {
                    File.Delete(file);
                }
            }
        }

        private static void WriteToCommunicationLogFile(string system, string message)
        {
            try
            {
                if (!GlobalData.SaveLogFile)
                {
                    return;
                }
                if (string.IsNullOrEmpty(system))
                {
                    system = "No ID";
                }
                string line = DateTime.Now.ToString(GlobalData.DefaultDateTimeFormat) + " | " + system + " | " + message;
                GetControlFile().AddData(line, true);
            }
            catch (Exception ex)
            {
                WriteToErrorLog(typeof(LogService).ToString(), "WriteToCommunicationLogFile", ex.Message, ex.StackTrace);
            }
        }

        private static FileQueue GetErrorFile()
        {
            lock (fileQueueLock)
            {
                if (GlobalData.ErrorFile == null)
                {
                    GlobalData.ErrorFile = CreateFileQueue(GlobalData.DefaultUHPCErrorLogFileDirectory, "ErrorLog_");
                }
                return GlobalData.ErrorFile;
            }
        }

        private static FileQueue GetControlFile()
        {
            lock (fileQueueLock)
            {
                if (GlobalData.ControlFile == null)
                {
                    GlobalData.ControlFile = CreateFileQueue(GlobalData.DefaultUHPCLogMessagesDirectory, "CommunicationLog_");
                }
                return GlobalData.ControlFile;
            }
        }

        /// <summary>
        /// A queue appending to "prefix + date of first use + .txt" in the directory.
        /// </summary>
        private static FileQueue CreateFileQueue(string directory, string prefix)
        {
            if (!Directory.Exists(directory))
            {
                Directory.CreateDirectory(directory);
            }
            FileQueue fileQueue = new FileQueue(FileRetryInterval, null);
            fileQueue.AssignFileName(Path.Combine(directory, prefix + DateTime.Now.ToString(GlobalData.DefaultDateFormat) + ".txt"));
            return fileQueue;
        }
    }
}
