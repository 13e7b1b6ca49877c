/*
 * Hands a list of data file names to a separate plot application, falling back to launching it.
 * OpenFilesInPlot starts a background thread that checks the installed plot version, sends the
 * list over a named pipe, and, if no acknowledgement arrives, starts the application with the list
 * as arguments from the configured or default paths. If that launch fails, it asks on the UI
 * thread for the executable and saves a path that works. The pipe exchange uses two connections:
 * one writes the message and, after a one-second pause, a second reads a reply line with a
 * timeout.
 */
using System;
using System.IO;
using System.IO.Pipes;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;

namespace UHPC_Control.Services
{
    class UHPCPlotCommunicator
    {
        public static readonly string PLOT_ACKNOWLEDGEMENT_MESSAGE = "ACK";
        public static readonly string UHPC_PLOT_COMMUNICATION_PIPE = "UHPC_PLOT_COMMUNICATION_PIPE";
        public static UHPCPlotCommunicator INSTANCE { get; } = new UHPCPlotCommunicator();

        /// <summary>
        /// Holds only the most recent thread; each OpenFilesInPlot call replaces it.
        /// </summary>
        private Thread openInPlotThread;
        private UHPCPlotCommunicator()
        {

        }

        public void OpenFilesInPlot(String dataFileNames)
        {
            openInPlotThread = new Thread(() => { openFilesInPlot(dataFileNames); });
            openInPlotThread.Start();
        }

        private void openFilesInPlot(String dataFileNames)
        {
            try
            {
                // An unsupported version shows an error and skips both the pipe and the launch.
                if (!PlotVersionSupported())
                {
                    return;
                }

                // False covers a missing pipe, a failed exchange and a reply other than the
                // acknowledgement.
                if (!SendMessageToPlot(dataFileNames))
                {
                    if (!HelperMethods.StartProcessWithArguments(dataFileNames, ConfigurationModel.LoadedConfiguration.DefaultPlotFilePath, GlobalData.DefaultPlotShortcutFilePath, GlobalData.DefaultPlotOldFilePath))
                    {
                        Application.Current.Dispatcher.Invoke(() => {
                            if (DialogUtils.ShowModernDialogWithYesAndNo("Failed to locate the UHPC Plot application. Would you like to browse to the installed the application?"))
                            {
                                var dlg = DialogUtils.getOpenFileDialog(null, null, null);
                                if (dlg.ShowDialog() == true)
                                {
                                    if (!HelperMethods.StartProcessWithArguments(dataFileNames, dlg.FileName, "", ""))
                                    {
                                        DialogUtils.showModernErrorDialog("Failed to start process. Please contact VALTELIN for more details");
                                    }
                                    else
                                    {
                                        // Only a path that launched successfully is saved as the
                                        // default.
                                        ConfigurationModel.LoadedConfiguration.setDefaultPlotFilePath(dlg.FileName);
                                    }
                                }
                            }
                        });
                    }
                }
            }catch(Exception ex)
            {
                LogService.WriteToErrorLog(GetType().ToString(), "openFilesInPlot", ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// Returns false only for a parseable version below the threshold; a missing version or an
        /// exception allows the feature. Dots are removed before the comparison: "2.8.5" gives 285
        /// &lt; 290 and is rejected, while "2.10.0" gives 2100 and is allowed.
        /// </summary>
        private bool PlotVersionSupported()
        {
            try
            {
                String version = HelperMethods.GetSoftwareVersion("Valtelin UHPC Plot");
                if(string.IsNullOrEmpty(version))
                {
                    return true;
                }
                int versionInt = 0;
                if(int.TryParse(version.Replace(".",""), out versionInt) && versionInt < 290)
                {
                    DialogUtils.showModernErrorDialog("Please install Valtelin UHPC Plot 2.9.0 or above for this feature to work. Current Version: "+version);
                    return false;
                }
                return true;
            }catch(Exception ex)
            {
                LogService.WriteToErrorLog(GetType().ToString(), "PlotVersionSupported", ex.Message, ex.StackTrace);
                return true;
            }
        }

        private bool SendMessageToPlot(String message)
        {
            try
            {

                // Listing the pipe namespace shows whether the server pipe exists, so a missing
                // server returns false without waiting in Connect.
                if (!Directory.GetFiles(@"\\.\pipe\").ToHashSet().Contains(@"\\.\pipe\" + UHPC_PLOT_COMMUNICATION_PIPE))
                {
                    return false;
                }
                String line = String.Empty;
                using (var pipeClient = new NamedPipeClientStream(UHPC_PLOT_COMMUNICATION_PIPE))
                {
                    // Connect throws TimeoutException after 2 seconds, and the catch turns that
                    // into false.
                    pipeClient.Connect(2000);
                    // Disposing the writer closes this first connection before the reply is read
                    // on a new one.
                    using (var sw = new StreamWriter(pipeClient))
                    {
                        sw.WriteLine(message);
                        sw.Flush();
                    }
                }
                Thread.Sleep(1000);
                using (var pipeClient = new NamedPipeClientStream(UHPC_PLOT_COMMUNICATION_PIPE))
                {
                    pipeClient.Connect(1000); //wait 1 secs
                    using (var sr = new StreamReader(pipeClient))
                    {
                        // The token cancels after 2 seconds, and ReadLineWithTimeout then throws,
                        // which the catch turns into false.
                        line = ReadLineWithTimeout(sr, new CancellationTokenSource(2000).Token); //wait 2 seconds
                        sr.DiscardBufferedData();
                    }
                }
                // Exact, case-sensitive match; a null line from a pipe closed without data also
                // gives false.
                return PLOT_ACKNOWLEDGEMENT_MESSAGE.Equals(line);
            }
            catch (Exception ex)
            {
                LogService.WriteToErrorLog(GetType().ToString(), "SendMessageToPlot", "Exception occurred while sending messages to plot. Error Message: " + ex.Message, ex.StackTrace);
                return false;
            }
        }
        /// <summary>
        /// Races ReadLineAsync against an endless Delay bound to the linked token; when the
        /// caller's token fires, the delay finishes as cancelled and wins. Reading Result blocks
        /// this thread until one of them completes.
        /// </summary>
        private string ReadLineWithTimeout(StreamReader reader, CancellationToken cancellationToken)
        {
            using (var c = CancellationTokenSource.CreateLinkedTokenSource(cancellationToken))
            {
                var readLineTask = reader.ReadLineAsync();

                // WhenAny returns whichever task finishes first, and a cancelled task counts as
                // finished.
                if (Task.WhenAny(readLineTask, Task.Delay(Timeout.Infinite, c.Token)).Result == readLineTask)
                {
                    //cancels the delay task
                    c.Cancel();
                    return readLineTask.Result;
                }
                else
                {
                    throw new OperationCanceledException("ReadLine operation timed out.");
                }
            }
        }

        public void Join()
        {
            // Blocks the caller until the latest open-in-plot thread ends; earlier threads are not
            // waited on.
            if (openInPlotThread != null && openInPlotThread.IsAlive)
            {
                openInPlotThread.Join();
            }
        }
    }
}
