/*
 * Backs a modal window that edits one chamber entry in a dictionary the caller owns, keyed by
 * chamber name, either as a new entry or as an existing one. Through DataContext = this, the XAML
 * text boxes bind to WatlowInfo, AssociatedChannels and the two help properties, and
 * PropertyChanged keeps the help pane in step with the focused field. On OK, InvalidInfoFound
 * checks the name and IP address against the other entries. Only if they pass is the dictionary
 * changed in place and IsCancelled cleared, so the caller reads the result from the same map it
 * passed in. Validate IP and Detect Watlow ping on a worker thread and marshal every control
 * change back through the dispatcher; Detect then opens DetectWatlowView modally.
 */
using FirstFloor.ModernUI.Presentation;
using FirstFloor.ModernUI.Windows.Controls;
using System;
using System.Collections.Generic;
using System.Net.NetworkInformation;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace UHPC_Control.Watlow
{
    /// <summary>
    /// Interaction logic for WatlowConfiguration.xaml
    /// </summary>
    public partial class WatlowConfiguration : ModernWindow, System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// True when the modal dialog was cancelled.
        /// </summary>
        public bool IsCancelled {get { return isCancelled; } }
        /// <summary>
        /// Stores the watlow information which will be edited in this dialog
        /// </summary>
        private UHPC_Control.Models.WatlowInfo watlowInfo;
        /// <summary>
        /// The setter raises PropertyChanged with the name spelled out and has no equality check,
        /// so the bindings to WatlowInfo.ChamberName and WatlowInfo.IpAddress re-read whenever a
        /// new object is assigned.
        /// </summary>
        public UHPC_Control.Models.WatlowInfo WatlowInfo
        {
            get => watlowInfo;
            set
            {
                watlowInfo = value;
                NotifyPropertyChanged("WatlowInfo");
            }
        }
        private string associatedChannels;
        /// <summary>
        /// Bound two-way to the channels text box; assigning the current value again raises no
        /// event.
        /// </summary>
        public string AssociatedChannels
        {
            get => associatedChannels;
            set
            {
                if (value == associatedChannels) return;
                associatedChannels = value;
                NotifyPropertyChanged();
            }
        }

        private string helpMessageTitle;
        /// <summary>
        /// Shown in bold above HelpMessage in the right-hand pane; both are set together by
        /// HelpDialog.
        /// </summary>
        public string HelpMessageTitle
        {
            get => helpMessageTitle;
            set
            {
                if (value == helpMessageTitle) return;
                helpMessageTitle = value;
                NotifyPropertyChanged();
            }
        }

        private string helpMessage;
        public string HelpMessage
        {
            get => helpMessage;
            set
            {
                if (value == helpMessage) return;
                helpMessage = value;
                NotifyPropertyChanged();
            }
        }
        /// <summary>
        /// CallerMemberName supplies the calling property's name, so a call from the HelpMessage
        /// setter raises "HelpMessage"; the null-conditional skips raising when no binding has
        /// subscribed yet.
        /// </summary>
        private void NotifyPropertyChanged([CallerMemberName] string propertyName = "")
        {
            PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }
        /// <summary>
        /// Stores the information of all the watlow chambers with the chamber name as the uniue key
        /// </summary>
        private Dictionary<string, UHPC_Control.Models.WatlowInfo> chamberToWatlowInfoMap;
        /// <summary>
        /// Returns the dictionary the constructor stored, so the Remove and Add calls in
        /// OkayBtn_Click change the caller's map when it passed one in.
        /// </summary>
        public Dictionary<string, UHPC_Control.Models.WatlowInfo> ChamberToWatlowInfoMap => chamberToWatlowInfoMap;

        /// <summary>
        /// Informs if the dialog was cancelled.
        /// </summary>
        bool isCancelled = true;

        /// <summary>
        /// Stores the chamber name of the selected chamber. This info is stored in case the user renames the chamber,
        /// in that we will have to remove this old key from the chamberToWatlowInfoMap
        /// </summary>
        private string initialChamberName = string.Empty;

        /// <summary>
        /// Stores if the current dialog is intended to be a new config, true when the user is creating a new config,
        /// false if the user is just editing an existing config
        /// </summary>
        private bool isNewConfig = false;

        /// <summary>
        /// Constructor for the watlow configuration window, intended to support edit/add/delete actions for one watlow chamber
        /// </summary>
        /// <param name="selectedChamber"> the selected chamber, in case of editing existing configuration</param>
        /// <param name="chamberToWatlowInfoMap"> existing configuraions of all the watlow chambers</param>
        public WatlowConfiguration(string selectedChamber, Dictionary<string, UHPC_Control.Models.WatlowInfo> chamberToWatlowInfoMap)
        {
            // Edit mode needs the key to be present with a non-null value; otherwise the
            // constructor throws before any field is set or the window is built.
            if (!chamberToWatlowInfoMap.ContainsKey(selectedChamber) || chamberToWatlowInfoMap[selectedChamber] == null)
            {
                throw new Exception("The configuration does not contain the key");
            }
            // The window edits the value returned by Copy(); the map itself is written only in
            // OkayBtn_Click.
            this.watlowInfo = chamberToWatlowInfoMap[selectedChamber].Copy();
            this.chamberToWatlowInfoMap = chamberToWatlowInfoMap == null ? new Dictionary<string, UHPC_Control.Models.WatlowInfo>() : chamberToWatlowInfoMap;
            // Kept so a rename can be detected and the old key removed on OK, and so keeping the
            // chamber's own name is not flagged as a duplicate.
            this.initialChamberName = selectedChamber;
            // Set so the XAML bindings resolve against this window's own properties.
            DataContext = this;
            InitializeComponent();
        }

        /// <summary>
        /// Constructor for the watlow configuration window, intended to support adding new chambers
        /// </summary>
        /// <param name="chamberToWatlowInfoMap">existing configuraions of all the watlow chambers</param>
        public WatlowConfiguration(Dictionary<string, UHPC_Control.Models.WatlowInfo> chamberToWatlowInfoMap)
        {
            // The first chamber gets the name "Chamber 1" and the global default address; later
            // chambers start blank, so the user must enter a name and address that do not collide.
            if (chamberToWatlowInfoMap == null || chamberToWatlowInfoMap.Count == 0)
            {
                watlowInfo = new Models.WatlowInfo("Chamber 1", GlobalData.DefaultThermalChamberIP);
            }
            else
            {
                watlowInfo = new Models.WatlowInfo(string.Empty, string.Empty);
            }
            associatedChannels = string.Empty;
            // With isNewConfig set, any existing key equal to the entered name counts as a
            // duplicate; initialChamberName stays empty, so OK never removes a key in this mode.
            this.isNewConfig= true;
            this.chamberToWatlowInfoMap = chamberToWatlowInfoMap == null ? new Dictionary<string, UHPC_Control.Models.WatlowInfo>() : chamberToWatlowInfoMap;
            this.DataContext = this;
            InitializeComponent();
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Saves the entered/edited info to the configuration object
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OkayBtn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // InvalidInfoFound shows its own messages, so returning here leaves the map
                // untouched and the window open for correction.
                if (InvalidInfoFound()) return;

                // If the user has chenged the name of the currently selected chamber, we will delete the old key from the map
                if (!string.IsNullOrEmpty(initialChamberName) && !initialChamberName.Equals(watlowInfo.ChamberName))
                {
                    this.ChamberToWatlowInfoMap.Remove(initialChamberName);
                }

                // With an unchanged name in edit mode the key still exists and its value is
                // replaced; Add runs only when the key is absent, so it cannot throw for a
                // duplicate key.
                if(this.ChamberToWatlowInfoMap.ContainsKey(watlowInfo.ChamberName))
                {
                    this.ChamberToWatlowInfoMap[watlowInfo.ChamberName] = watlowInfo;
                }
                else
                {
                    this.ChamberToWatlowInfoMap.Add(watlowInfo.ChamberName, watlowInfo);
                }
                // Cleared only after the map has been updated, so a caller that sees IsCancelled
                // false can rely on the map holding the entry.
                isCancelled= false;
                this.Close();
            }
            catch (Exception ex)
            {
                DialogUtils.showModernErrorDialog("Error occurred while saving the config. Please check logs for more details",this);
                UHPC_Control.Services.LogService.WriteToErrorLog(GetType().ToString(), nameof(OkayBtn_Click), $"Error occurred while saving walow configuration. Error Message: {ex.Message}", ex.StackTrace);
            }
        }

        /// <summary>
        /// Checks if any of the configuration has been changed to make it invalid
        /// </summary>
        /// <returns></returns>
        private bool InvalidInfoFound()
        {
            // Every check runs even after one fails, so each field shows its own message at once;
            // the method returns the inverse, meaning true signals invalid input.
            bool validInfo = true;
            // Hides a "Connection successful" left from an earlier ping so it does not appear next
            // to fresh errors.
            HideDisplayText(IpAddressSuccessTB);

            if (string.IsNullOrEmpty(watlowInfo.ChamberName))
            {
                ShowDisplayText(ChamberNameErrorTB, "Chamber name cannot be empty");
                validInfo = false;
            }
            else
            {
                // A new entry may not reuse any existing key; an edited entry may keep its own
                // initial name but not take another's. Example: editing "A" in a map holding "A"
                // and "B", "A" passes and "B" fails.
                if (this.ChamberToWatlowInfoMap.ContainsKey(watlowInfo.ChamberName) && (isNewConfig ||!initialChamberName.Equals(watlowInfo.ChamberName)))
                {
                    ShowDisplayText(ChamberNameErrorTB, "Chamber name already exists.");
                    validInfo = false;
                }
                else
                {
                    HideDisplayText(ChamberNameErrorTB);
                }
            }
            // Gathers the addresses of the other entries, skipping any whose UUID equals
            // watlowInfo.UUID, so that entry is not compared with itself; matching by UUID rather
            // than by key still holds after a rename.
            var existingIpAddresses = new HashSet<string>();
            foreach (var chamberName in this.ChamberToWatlowInfoMap.Keys)
            {
                if (!chamberToWatlowInfoMap[chamberName].UUID.Equals(watlowInfo.UUID))
                {
                    existingIpAddresses.Add(this.ChamberToWatlowInfoMap[chamberName].IpAddress);
                }
            }
            // The address checks run in order (empty, format, already used), and only the first
            // failure is shown.
            if (string.IsNullOrEmpty(watlowInfo.IpAddress))
            {
                ShowDisplayText(IpAddressErrorTB, "Watlow Device IP Address cannot be empty");
                validInfo = false;
            }
            else if (!HelperMethods.IsValidIp(watlowInfo.IpAddress))
            {
                ShowDisplayText(IpAddressErrorTB, "Watlow Device IP Address is invalid");
                validInfo = false;
            }
            else if (existingIpAddresses.Contains(watlowInfo.IpAddress))
            {
                ShowDisplayText(IpAddressErrorTB, "Watlow Device IP Address already exists.");
                validInfo = false;
            }
            else
            {
                HideDisplayText(IpAddressErrorTB);
            }

            return !validInfo;
        }

        /// <summary>
        /// Helper method to display the error text on the screen
        /// </summary>
        /// <param name="errorTextBlock"></param>
        /// <param name="errorMessage"></param>
        private void ShowDisplayText(TextBlock errorTextBlock, string errorMessage)
        {
            errorTextBlock.Text = errorMessage;
            errorTextBlock.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// Helper method to hide the error text on the screen
        /// </summary>
        /// <param name="errorTextBlock"></param>
        private void HideDisplayText(TextBlock errorTextBlock)
        {
            // Collapsed rather than Hidden, so the block takes no space and the rows below move
            // up.
            errorTextBlock.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// Cancels the dialog
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CancelBtn_Click(object sender, RoutedEventArgs e)
        {
            // isCancelled is left true and the map untouched, so the caller sees a cancelled
            // dialog.
            this.Close();
        }


        /// <summary>
        /// This button is used to test the connection to Watlow device.
        /// This button first pings the IP Address to check if the device is reachable.
        /// If ICMP is enabled and IP is valid, displays Sucessful Connection message.
        /// else displays an appropriate error message
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ValidateIPBtn_Click(object sender, RoutedEventArgs e)
        {
            // Stops a second click while a ping is running. Both buttons stay disabled until
            // UpdatePingResponse re-enables them on the UI thread, so Validate and Detect cannot
            // overlap.
            if (ValidateIPBtn == null || !ValidateIPBtn.IsEnabled) { return; }
            ValidateIPBtn.IsEnabled = false;
            DetectWatlowBtn.IsEnabled = false;
            ValidateIPBtn.Content = "Pinging...";
            // Ping.Send blocks, so it runs on a new thread to keep the window responsive;
            // watlowInfo.IpAddress is read when that thread runs.
            new Thread(() => SendPing(watlowInfo.IpAddress)).Start();
        }

        /// <summary>
        /// This button is used to detect the watlow device based on the IP address.
        /// This button first pings the IP Address to check if the device is reachable.
        /// If the device is reachable, opens the detection dialog,
        /// else displays an appropriate error message
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DetectWatlowBtn_Click(object sender, RoutedEventArgs e)
        {
            // Both buttons stay disabled until the ping completes. A failed ping resets this label
            // at once; after a successful one the label is reset only when the detection dialog
            // closes.
            ValidateIPBtn.IsEnabled = false;
            DetectWatlowBtn.IsEnabled = false;
            DetectWatlowBtn.Content = "Detecting...";
            new Thread(() => SendPingAndDetect(watlowInfo.IpAddress)).Start();
        }

        /// <summary>
        /// This method first pings the IP Address to check if the device is reachable.
        /// If the device is reachable, opens the detection dialog on the UI thread,
        /// else displays an appropriate error message
        /// </summary>
        /// <param name="ipAddress"></param>
        private void SendPingAndDetect(string ipAddress)
        {
            // Runs on the worker thread, and SendPing has already shown the outcome, so only
            // success needs more work. Invoke is synchronous, so this thread waits until the modal
            // detection dialog is closed.
            if (this.SendPing(watlowInfo.IpAddress))
            {
                Application.Current.Dispatcher.Invoke(() =>
                {
                    DetectWatlowDevice();
                });
            }
        }

        /// <summary>
        /// Sends ping request and receives reply.
        /// Responds to UI with Sucessful Connection message if the Ping request receives Success as reply otherwise returns error message.
        /// </summary>
        /// <param name="ipAddress"></param>
        /// <returns></returns>
        private bool SendPing(string ipAddress)
        {
            try
            {
                // An empty or malformed address is reported as a failure without sending any ping.
                if (string.IsNullOrEmpty(ipAddress) || !HelperMethods.IsValidIp(ipAddress))
                {
                    this.UpdatePingResponse(false);
                    return false;
                }
                using (Ping pingSender = new Ping())
                {
                    PingReply reply = pingSender.Send(ipAddress);
                    // Any status other than Success, such as TimedOut, is shown and returned as a
                    // failure.
                    UpdatePingResponse(reply.Status == IPStatus.Success);
                    return reply.Status == IPStatus.Success;

                }
            }
            catch (Exception ex)
            {
                // An exception, for example from Ping.Send, is logged, and the ping is reported to
                // the caller as a failure.
                Services.LogService.WriteToErrorLog(GetType().ToString(), "SendPing", $"An error occurred pinging Watlow IP: {ex.Message}", ex.StackTrace);
                UpdatePingResponse(false);
                return false;
            }
        }

        /// <summary>
        /// Responds to UI with <c>Sucessful Connection<c/c> message if the boolen value passes <c>true<c/c> otherwise returns error message.
        /// </summary>
        /// <param name="IsPingSuccessful">boolean value passes <c>true<c/c> if the Ping Request receives Success as response, otherwise passes <c>false<c/c></param>
        private void UpdatePingResponse(bool IsPingSuccessful)
        {
            // Called from the worker thread, so the control changes are marshalled to the UI
            // thread, where WPF requires them. Both buttons are re-enabled whatever the outcome.
            // Only on failure is the Detect label reset, because no detection dialog will follow.
            Application.Current.Dispatcher.Invoke(() =>
            {
                ValidateIPBtn.IsEnabled = true;
                ValidateIPBtn.Content = "Validate IP";
                DetectWatlowBtn.IsEnabled = true;
                if (IsPingSuccessful)
                {
                    IpAddressTB.BorderBrush = Brushes.Green;
                    ShowDisplayText(IpAddressSuccessTB, "Connection successful");
                    HideDisplayText(IpAddressErrorTB);
                }
                else
                {
                    IpAddressTB.BorderBrush = Brushes.Red;
                    DetectWatlowBtn.Content = "Detect Watlow";
                    HideDisplayText(IpAddressSuccessTB);
                    ShowDisplayText(IpAddressErrorTB, "Connection failed. Please check the IP Address and try again");
                }
            });
        }

        private void IpAddressTB_TextChanged(object sender, TextChangedEventArgs e)
        {
            // ClearValue removes the green or red border set by the last ping once the address is
            // edited. The null check is needed because the binding can raise TextChanged during
            // InitializeComponent, before IpAddressSuccessTB, declared later in the XAML, has been
            // assigned.
            IpAddressTB.ClearValue(TextBox.BorderBrushProperty);
            if(IpAddressSuccessTB == null) return;
            HideDisplayText(IpAddressSuccessTB);
        }

        /// <summary>
        /// Opens a dialog to to fetch the property values from the T1 controller.
        /// </summary>
        private void DetectWatlowDevice()
        {
            // The view gets the address, the chamber name and the dialog itself. A "Reset to
            // Defaults" button is wired to the view's handler and handed to it through resetBtn,
            // next to the dialog's own close button. ShowDialog blocks, and only after it returns
            // is the Detect button restored.
            ModernDialog dialog = new ModernDialog();

            var detectWatlowView = new DetectWatlowView(watlowInfo.IpAddress,watlowInfo.ChamberName,dialog);
            dialog.Content = detectWatlowView;
            dialog.Owner = this;
            var resetBtn = DialogUtils.CreateDialogButton(dialog, "Reset to Defaults", false);
            resetBtn.Click += detectWatlowView.ResetDefaults_Click;
            detectWatlowView.resetBtn = resetBtn;
            dialog.Buttons = new Button[] { resetBtn, dialog.CloseButton };

            dialog.ShowDialog();
            DetectWatlowBtn.Content = "Detect Watlow";
            DetectWatlowBtn.IsEnabled = true;
        }

        /// <summary>
        /// Focusing a field shows the same help as clicking its "?" button; the handlers are called
        /// with null sender and arguments, which they do not use.
        /// </summary>
        private void chamberTB_GotFocus(object sender, RoutedEventArgs e)
        {
            ChamberNameHelp_Click(null, null);
        }

        private void channelTB_GotFocus(object sender, RoutedEventArgs e)
        {
            AssociatedChannelsHelp_Click(null, null);
        }

        private void IpTB_GotFocus(object sender, RoutedEventArgs e)
        {
            IpAddressHelp_Click(null, null);
        }
        /// <summary>
        /// Shows no dialog itself; it sets the two bound properties, and the right-hand pane shows
        /// them.
        /// </summary>
        private void HelpDialog(string title, string Message)
        {
            HelpMessageTitle= title;
            HelpMessage= Message;
        }
        private void ChamberNameHelp_Click(object sender, RoutedEventArgs e)
        {
            HelpDialog("Chamber Name", "Each of the device chambers can be given a name to identify them.\r\n\r\nRequirements:\r\nThe Chamber names cannot be empty.\r\nThe names of the chambers must be unique.");
        }

        private void AssociatedChannelsHelp_Click(object sender, RoutedEventArgs e)
        {
            HelpDialog("Associated Channels", "Please add the channels which are connected to this chamber.\r\n\r\nRequirements:\r\nThe Associated channels cannot be empty.\r\nOne channel can only be associated to one chamber.");
        }

        private void IpAddressHelp_Click(object sender, RoutedEventArgs e)
        {
            // The text is shown as is in a wrapping TextBlock, where each \r\n pair gives a line
            // break and a doubled pair gives a blank line.
            HelpDialog("IP Address of temperature device", "This is generally provided to the customers when the product is delivered.\r\n\r\nThis can also be checked/identified using the following steps:\r\n\r\n1) Identify the chamber and device for which the IP address is missing.\r\n2) Touch the '>' arrow on the device.\r\n3) Use the +/- keys to navigate up/down respectively.\r\n4) Navigate to 'Setup' and touch the '>'.\r\n5) Navigate to 'Communications' and touch the '>'.\r\n6) Navigate to 'Communications 2' and touch the '>'.\r\n7) Navigate to 'IP Fixed Addr Part1' and touch the '>'. You will find the first part of the ip address here (for example number displayed is 192). Please note the number down (192 from given example)\r\n8) Touch the '>' and you will find the second part of ip address here (for example number displayed is 168). Please note the number down (168 from given example)\r\n9) Touch the '>' and you will find the third part of ip address here (for example number displayed is 1). Please note the number down (1 from given example)\r\n10) Touch the '>' and you will find the fourth part of ip address here (for example number displayed is 11). Please note the number down (11 from given example)\r\n11) Now combine all the number with '.'. In the above shown example it is 192.168.1.11 which is the ip address of the machine\r\n12) Once everything is set properly, please power off and then on the Thermal Chamber to complete the IP change.\r\n\r\nRequirements:\r\nThe Ip address of each chamber should be unique.\r\nThe ip address should be a valid IPv4 address.");
        }
    }
}
