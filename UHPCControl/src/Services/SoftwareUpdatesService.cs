/*
 * Reads the newest released version from a web page, compares it with a version literal in the
 * code, and offers to download the release zip. Init can start a background thread that checks
 * once and then shows a startup prompt, and it always starts a 24-hour timer that repeats the
 * check. ShowSoftwareUpdates and DownloadLatestSoftwareUpdate run the same check on demand. Each
 * check stores its result in LatestVersionInWebsite and IsNewVersionAvailable, and the prompt,
 * validation and download steps read those fields, so every path calls UpdateIsNewVersionAvailable
 * first. Dialogs are sent to the UI thread through the application dispatcher.
 */
using FirstFloor.ModernUI.Windows.Controls;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Threading;
using System.Timers;
using System.Windows;
using System.Windows.Controls;
using UHPC_Control.UserControls;
using Timer = System.Timers.Timer;

namespace UHPC_Control.Services
{
    class SoftwareUpdatesService
    {
        /// <summary>
        /// Singleton service
        /// </summary>
        public static SoftwareUpdatesService INSTANCE { get; } = new SoftwareUpdatesService();

        /// <summary>
        /// Created in Init with a 24-hour interval; OnTimedEvent stops it once a tick finds that a
        /// newer version was already detected.
        /// </summary>
        private Timer softwareUpdatesTimer;
        /// <summary>
        /// Background thread started by Init for the startup check; Join waits on it.
        /// </summary>
        private Thread checkUpdates;

        /// <summary>
        /// Version text as read from the page; empty when fetching or comparing failed, which
        /// ValidateAvailableUpdate reports as a failed website contact rather than as "no updates".
        /// </summary>
        private string LatestVersionInWebsite = string.Empty;
        /// <summary>
        /// Set by UpdateIsNewVersionAvailable and cleared by the fetch and compare error handlers;
        /// it gates the startup prompt, the download and the timer stop.
        /// </summary>
        private bool IsNewVersionAvailable;

        /// <summary>
        /// True only while the startup update dialog is open; the finally block resets it even when
        /// the dialog throws.
        /// </summary>
        public bool popupWindowOpen;

        /// <summary>
        /// Singleton class that manages software updates
        /// </summary>
        private SoftwareUpdatesService()
        {

        }

        /// <summary>
        /// Initialize software updates service.
        /// </summary>
        public void Init()
        {
            // Start Check for updates in background on application start up
            if (ConfigurationModel.LoadedConfiguration.DailyCheckForUpdates)
            {
                // The check runs before the prompt on the same thread, so the prompt reads fields
                // that were just refreshed.
                checkUpdates = new Thread(() => { UpdateIsNewVersionAvailable(); ShowVersionUpdateDialog(); });
                checkUpdates.Start();
            }

            // Check for updates on a daily basis
            softwareUpdatesTimer = new Timer(new TimeSpan(24, 0, 0).TotalMilliseconds);   // Timer in Milliseconds
            // The timer starts whether or not DailyCheckForUpdates is set, because OnTimedEvent
            // reads that setting on each tick; Elapsed is raised on a thread-pool thread, not the
            // UI thread.
            softwareUpdatesTimer.Elapsed += new ElapsedEventHandler(OnTimedEvent);
            softwareUpdatesTimer.Start();
        }

        /// <summary>
        /// Show software update dialog
        /// </summary>
        void ShowVersionUpdateDialog()
        {
            // No prompt when the user turned off startup notices, or when the check found nothing
            // newer, which includes a failed fetch.
            if (!ConfigurationModel.LoadedConfiguration.ShowSoftwareUpdatesOnStartup ||!IsNewVersionAvailable)
            {
                return;
            }
            // Invoke blocks this background thread until the dialog closes, because WPF windows
            // must be created on the dispatcher thread.
            Application.Current.Dispatcher.Invoke(() => {
                DontShowAgainDialog dontShowAgainDialog = new DontShowAgainDialog("A new version of software is available. Would you like to download it?", DontShowAgainDialog.ButtonType.OkayOrCancel);
                Button viewReleaseNotesBtn = DialogUtils.CreateDialogButton(dontShowAgainDialog.dialog, "View Release Notes", false);
                viewReleaseNotesBtn.Click += ViewReleaseNotesBtn_Click;
                // Replacing the button set puts the release-notes button first, then No, then Yes.
                dontShowAgainDialog.Buttons = new[] { viewReleaseNotesBtn, dontShowAgainDialog.dialog.NoButton, dontShowAgainDialog.dialog.YesButton };

                popupWindowOpen = true;
                try
                {
                    dontShowAgainDialog.ShowDialog();

                    // The "don't show again" choice is saved even when the user also chooses to
                    // download.
                    if (dontShowAgainDialog.IsCheckBoxSelected)
                    {
                        ConfigurationModel.LoadedConfiguration.SetShowSoftwareUpdatesOnStartup(false);
                    }

                    if (dontShowAgainDialog.isOkay())
                    {
                        // This re-runs the version check before downloading, so the file name uses
                        // freshly fetched version text.
                        DownloadLatestSoftwareUpdate();
                    }
                }
                catch (Exception ex)
                {
                    LogService.WriteToErrorLog(GetType().ToString(), "ShowVersionUpdateDialog", ex.Message, ex.StackTrace);
                }
                finally
                {
                    popupWindowOpen = false;
                }
            });
        }

        private void ViewReleaseNotesBtn_Click(object sender, RoutedEventArgs e)
        {

            try
            {
                // Opens the release notes address with the shell's default handler for that
                // address.
                Process.Start(GlobalData.UHPCControlReleaseNotesURL);
            }
            catch (Exception ex)
            {
                LogService.WriteToErrorLog(GetType().ToString(), "ViewReleaseNotesBtn_Click", ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// Called every 24 hours after program startup.
        /// Checks for updates every day
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnTimedEvent(object sender, ElapsedEventArgs e)
        {
            try
            {
                // Once an earlier check has found a newer version, the timer is stopped so no
                // later ticks happen; this tick still goes on to the checks below.
                if(sender is Timer diableSoftwareUpater && IsNewVersionAvailable)
                {
                    diableSoftwareUpater.Stop();
                }
                if (!ConfigurationModel.LoadedConfiguration.DailyCheckForUpdates)
                {
                    return;
                }
                // Only refreshes state and the main window flag; no dialog is shown from the timer
                // path.
                UpdateIsNewVersionAvailable();

            }
            catch (Exception ex)
            {
                LogService.WriteToErrorLog(GetType().ToString(), "OnTimedEvent", "Exception occurred in daily updates check event, Exception message: " + ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// If GetLatestVersion fails, LatestVersionInWebsite is empty, IsCurrentLatestVersion then
        /// returns true, and the flag ends up false.
        /// </summary>
        private void UpdateIsNewVersionAvailable()
        {

            GetLatestVersion();
            
            if (!IsCurrentLatestVersion(LatestVersionInWebsite))
            {
                IsNewVersionAvailable = true;
                RefreshSoftwareUpdates();
            }
            else
            {
                IsNewVersionAvailable = false;
            }

        }

        private void RefreshSoftwareUpdates()
        {
            MainWindow.INSTANCE.SoftwareUpdateAvailable = IsNewVersionAvailable;
        }

        /// <summary>
        /// Show software updates to user.
        /// </summary>
        public void ShowSoftwareUpdates()
        {
            // The check runs on a new thread so the web request does not block the caller;
            // CheckForUpdateEvent moves its dialog to the UI thread itself.
            Thread thr = new Thread(() => { CheckForUpdateEvent(); });
            thr.Start();
        }

        /// <summary>
        /// Checks for updates and shows alert to user if update is available.
        /// </summary>
        public void CheckForUpdateEvent()
        {
            // The web request runs on the calling thread before switching to the dispatcher.
            UpdateIsNewVersionAvailable();

            Application.Current.Dispatcher.Invoke(() => {

                // Validation shows its own failure or "No updates available" dialog, so this path
                // returns without another message.
                if (!ValidateAvailableUpdate())
                {
                    return;
                }

                
                ModernDialog dlg =  DialogUtils.getModernDialogWithCancel("A new version of UHPC Control is available. Would you like to download it?");
                dlg.ShowDialog();
                // DialogResult is nullable; only an explicit true starts the download.
                if(dlg.DialogResult.HasValue && dlg.DialogResult.Value)
                {
                    DownloadUpdates();
                }
            });
        }

        /// <summary>
        /// Returns true only when a version string was fetched and it is newer. The empty check
        /// comes first so that a failed fetch shows the website-error dialog instead of "No updates
        /// available".
        /// </summary>
        private bool ValidateAvailableUpdate()
        {
            if (string.IsNullOrEmpty(LatestVersionInWebsite))
            {
                LogService.WriteToErrorLog(GetType().ToString(), "ValidateAvailableUpdate", "Latest version is null or empty", string.Empty);
                ShowUpdateFailedDialog();
                return false;
            }

            if (!IsNewVersionAvailable)
            {
                DialogUtils.showModernErrorDialog("No updates available");
                return false ;
            }
            return true;
        }

        /// <summary>
        /// Download and install latest software version update.
        /// </summary>
        public void DownloadLatestSoftwareUpdate()
        {
            // Refreshes both fields so the validation below sees the current page version, not a
            // value left by an earlier check.
            UpdateIsNewVersionAvailable();

            if (!ValidateAvailableUpdate())
            {
                return;
            }

            DownloadUpdates();
                        
        }

        /// <summary>
        /// Asks for client info, then a folder under the default download directory, confirms an
        /// overwrite, and starts an asynchronous download behind a waiting dialog. Any exception is
        /// logged and the failure dialog is shown. It creates WPF windows, so the callers shown
        /// invoke it on the dispatcher thread.
        /// </summary>
        private void DownloadUpdates()
        {
            try
            {
                // Repeated guard, because CheckForUpdateEvent calls this method directly after its
                // own validation.
                if (!IsNewVersionAvailable)
                {
                    return;
                }

                ClientInfoView clientInfoView = new ClientInfoView();
                clientInfoView.ShowDialog();
                if (clientInfoView.IsCancelled)
                {
                    return;
                }

                // The default directory is created first so the folder browser can start in it.
                if (!Directory.Exists(GlobalData.DefaultSoftwareUpdatesDownloadDirectory))
                {
                    Directory.CreateDirectory(GlobalData.DefaultSoftwareUpdatesDownloadDirectory);
                }

                String folderName = DialogUtils.getFolderBrowserDialogSelectedPath(GlobalData.DefaultSoftwareUpdatesDownloadDirectory, "Please select a folder to download the new version.");
                // The version text is appended exactly as read from the page, with any "v" or "v."
                // prefix kept, because IsCurrentLatestVersion strips only its own local copy.
                String fileName = "VALTELIN_UHPC_Control_" + LatestVersionInWebsite + ".zip";

                // An empty folder path ends the download without a message.
                if (string.IsNullOrEmpty(folderName))
                {
                    return;
                }

                // The target path is the folder string followed directly by the file name; only
                // Item1 of the returned tuple is tested.
                if (FileUtils.Exists(folderName + fileName).Item1)
                {
                    List<string> buttons = new List<string>();
                    buttons.Add("Yes");
                    buttons.Add("No");
                    int res = DialogUtils.ShowInFolderPopup("The file " + fileName + " already exists. Would you like to replace it?",folderName, GlobalData.DefaultSoftwareUpdatesDownloadDirectory, buttons );
                    // 0 is the index of the first button, "Yes"; any other result leaves the
                    // existing file and stops.
                    if(res != 0)
                    {
                        return;
                    }
                }

                // ShowDialog below blocks inside this using block, so the client is disposed only
                // after the waiting dialog closes, whether the completion handler or the user
                // closes it.
                using (WebClient wc = new WebClient())
                {
                    var dlg = new ModernDialog();
                    dlg.Content = HelperMethods.GetTextBlockWithWrapping("The user will be notified when the download completes.");
                    dlg.Buttons = new Button[] { dlg.OkButton };
                    // Handlers run in subscription order: this one closes the waiting dialog, then
                    // DownloadCompletedEvent reports the result.
                    wc.DownloadFileCompleted += new AsyncCompletedEventHandler((ss,ee)=> { dlg.Close(); });

                    wc.DownloadFileCompleted += new AsyncCompletedEventHandler(DownloadCompletedEvent);
                    // DownloadFileAsync returns at once; the full path is also passed as user
                    // state so the completion handler can point the user to the folder.
                    wc.DownloadFileAsync(new Uri(GlobalData.UHPCControlDowloadLink), folderName + fileName, folderName + fileName);
                    dlg.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                LogService.WriteToErrorLog(GetType().ToString(), "DownloadUpdates", "Exception occurred while fetching updates. " + ex.Message, ex.StackTrace);
                ShowUpdateFailedDialog();
            }
        }

        private void DownloadCompletedEvent(object sender, AsyncCompletedEventArgs e)
        {
            // Error may be null when the download was cancelled, hence the null-conditional
            // accesses in the log call.
            if (e.Cancelled || e.Error != null)
            {
                LogService.WriteToErrorLog(GetType().ToString(), "DownloadCompletedEvent", "Exception occurred while downloading updates. " + e.Error?.Message, e.Error?.StackTrace);
                ShowUpdateFailedDialog();
                return;
            }
            List<string> buttons = new List<string>();
            buttons.Add("Close");
            // UserState holds the full file path passed to DownloadFileAsync.
            DialogUtils.ShowInFolderPopup("Successfully downloaded the update. Please open the folder and install the new version (Stop running channels and Close UHPC Control first).", e.UserState == null ? string.Empty : e.UserState.ToString(), GlobalData.DefaultSoftwareUpdatesDownloadDirectory, buttons);
        }

        private void GetLatestVersion()
        {
            try
            {

                // This sets the allowed protocols for the whole process, so later requests made
                // through ServicePointManager use them too.
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12 | SecurityProtocolType.Tls13;
                string html;
                using (WebResponse response = WebRequest.Create(GlobalData.VALTELINCustomerAreaURL).GetResponse())
                using (StreamReader reader = new StreamReader(response.GetResponseStream()))
                {
                    html = reader.ReadToEnd();
                }
                // Keeps the text from the first "UHPC Control" onward, then takes what lies
                // between the first "(" and the first ")" after it: "UHPC Control (v.2.17.0)"
                // gives "v.2.17.0". If the marker is missing, IndexOf returns -1, Substring
                // throws, and the catch runs.
                html = html.Substring(html.IndexOf("UHPC Control"));
                int startIndex = html.IndexOf("(");
                int endIndex = html.IndexOf(")");
                LatestVersionInWebsite = html.Substring(startIndex + 1, (endIndex - startIndex) - 1).Trim();

            }
            catch (Exception ex)
            {
                LogService.WriteToErrorLog(GetType().ToString(), "GetLatestVersion", "Exception occurred while fetching version from VALTELIN customer website. " + ex.Message, ex.StackTrace);
                // Clearing both fields makes the comparison report "up to date" and makes
                // validation report a failed website contact.
                LatestVersionInWebsite = string.Empty;
                IsNewVersionAvailable = false;
            }
        }

        /// <summary>
        /// Returns false only when the page version is strictly greater than the built-in one;
        /// equal, older, empty or unparseable versions return true.
        /// </summary>
        private bool IsCurrentLatestVersion(string latestVersion)
        {
            try
            {
                if(string.IsNullOrEmpty(latestVersion))
                {
                    return true;
                }
                // Lowercasing first lets "V.2.17.0" and "v2.17.0" both reduce to "2.17.0".
                latestVersion = latestVersion.ToLower();
                if (latestVersion.StartsWith("v."))
                {
                    latestVersion = latestVersion.Remove(0, 2);
                }
                else if (latestVersion.StartsWith("v"))
                {
                    latestVersion = latestVersion.Remove(0, 1);
                }
                
                string[] latestVersionArr = latestVersion.Split('.');
                string[] currentVersionArr = "2.16.3".Split('.');

                // Both versions must have the same number of parts: "2.17" against three parts
                // throws, and the catch treats it as up to date.
                if(latestVersionArr.Length != currentVersionArr.Length)
                {
                    throw new Exception("Version length mismatch");
                }
                // Parts are compared left to right and the first difference decides: "2.17.0"
                // gives 2 = 2, then 17 > 16, so false (newer available); "2.16.1" gives 2 = 2, 16
                // = 16, 1 < 3, so true; all parts equal falls through to true.
                for(int i=0;i<currentVersionArr.Length; ++i)
                {
                    // int.Parse throws on a non-numeric part, which goes to the catch below.
                    int current = int.Parse(currentVersionArr[i]);
                    int latest = int.Parse(latestVersionArr[i]);

                    if(latest == current)
                    {
                        continue;
                    }else if(latest > current)
                    {
                        return false;
                    }
                    else
                    {
                        return true;
                    }
                }

                return true;
            }
            catch (Exception ex)
            {
                LogService.WriteToErrorLog(GetType().ToString(), "IsCurrentLatestVersion", "Exception occurred while comparing update version to current version. " + ex.Message, ex.StackTrace);
                // Even though the page was read, the fields are cleared, so validation reports
                // this as a failed website contact.
                LatestVersionInWebsite = string.Empty;
                IsNewVersionAvailable = false;
                return true;
            }
        }


        /// <summary>
        /// Returns true when the version is below 2.9 or cannot be read; an optional "Version: "
        /// prefix is stripped. "Version: 2.8.5" becomes [2,8,5], and since 2 = 2 and 8 &lt; 9 it
        /// returns true; "2.9.0" returns false. The build part must parse but is never compared.
        /// </summary>
        public static bool IsLessThan2_9_0(String version)
        {
            if (string.IsNullOrEmpty(version))
            {
                LogService.WriteToErrorLog("SoftwareUpdatesService", "IsLessThan2_9_0", "Version is null or empty", string.Empty);
                return true;
            }
            if (version.StartsWith("Version: "))
            {
                version = version.Substring("Version: ".Length);
            }
            string[] currentVersionArr = version.Split('.');
            if (currentVersionArr.Length != 3)
            {
                return true;
            }
            int maj, min, build;

            if (!int.TryParse(currentVersionArr[0], out maj) || !int.TryParse(currentVersionArr[1], out min) || !int.TryParse(currentVersionArr[2], out build))
            {
                return true;
            }

            if (maj < 2)
            {
                return true;
            }

            if (maj == 2 && min < 9)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Compares part by part against majorVersion.minorVersion.buildNumber, and an empty or
        /// malformed string counts as older. Against (2,9,4), "2.9.3" gives 2 = 2, 9 = 9, 3 &lt; 4,
        /// so true; "3.0.0" gives false.
        /// </summary>
        public static bool IsLessThanVersion(String previousVersion, int majorVersion, int minorVersion, int buildNumber)
        {
            try
            {
                if (string.IsNullOrEmpty(previousVersion))
                {
                    LogService.WriteToErrorLog("SoftwareUpdatesService", "IsLessThanVersion", "Version is null or empty", string.Empty);
                    return true;
                }
                if (previousVersion.StartsWith("Version: "))
                {
                    previousVersion = previousVersion.Substring("Version: ".Length);
                }
                string[] currentVersionArr = previousVersion.Split('.');
                if (currentVersionArr.Length != 3)
                {
                    return true;
                }
                int previousMaj, previousMin, previousBuild;

                if (!int.TryParse(currentVersionArr[0], out previousMaj) || !int.TryParse(currentVersionArr[1], out previousMin) || !int.TryParse(currentVersionArr[2], out previousBuild))
                {
                    return true;
                }

                if (previousMaj < majorVersion)
                {
                    return true;
                }

                if (previousMaj == majorVersion && previousMin < minorVersion)
                {
                    return true;
                }

                if (previousMaj == majorVersion && previousMin == minorVersion && previousBuild < buildNumber)
                {
                    return true;
                }

                return false;
            }catch(Exception)
            {
                LogService.WriteToErrorLog("SoftwareUpdatesService", "IsLessThanVersion", "Exception occurred while testing version number", "Previous Version:" + previousVersion + " Version to test against:" + majorVersion + "." + minorVersion + "." + buildNumber);
            }
            // Reached only after the catch has logged an exception; that case returns false.
            return false;
        }

        /// <summary>
        /// Offers to copy the version page address so the user can compare versions by hand; the
        /// second button is the one created with true.
        /// </summary>
        private void ShowUpdateFailedDialog()
        {
            ModernDialog dlg = new ModernDialog();
            List<Button> btns = new List<Button>();
            btns.Add(DialogUtils.CreateDialogButton(dlg, "Copy URL", false));
            btns.Add(DialogUtils.CreateDialogButton(dlg, "Close", true));
            btns[0].Click += new RoutedEventHandler((ss,ee) => {
                Clipboard.SetText(GlobalData.VALTELINCustomerAreaURL);
            });
            dlg.Content = HelperMethods.GetTextBlockWithWrapping("Error contacting website, compare current version number 2.16.3 against version in website " + GlobalData.VALTELINCustomerAreaURL);
            DialogUtils.ShowCustomModernDialog(dlg, btns);

        }

        public void Join()
        {
            // Blocks the caller until the startup check thread ends, including any prompt it
            // shows; does nothing if Init did not start one.
            if (checkUpdates != null && checkUpdates.IsAlive)
            {
                checkUpdates.Join();
            }
        }
    }
}
