/*
 * Holds an editable copy of the remote API settings for one settings page: the listen address, the
 * port and five rejection switches. The constructor copies these from a ConfigurationModel, and
 * two-way bindings keep the properties in step with the text boxes and checkboxes. Nothing reaches
 * the model until CopyToConfigurationModel is called. IsAPIConfigValid checks the raw text of the
 * address and port boxes and colours their borders, so it belongs before the copy back. Each
 * question-mark button fills the help panel under the form through HelpDialog.
 */
using FirstFloor.ModernUI.Windows;
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

using System.Runtime.CompilerServices;
using System.Windows.Media;

namespace UHPC_Control.UserControls
{
    /// <summary>
    /// Interaction logic for APIConguration.xaml
    /// </summary>
    public partial class APIConguration : System.Windows.Controls.UserControl, INotifyPropertyChanged
    {
        /// <summary>
        /// Raised by every property setter so that the two-way bindings in the XAML refresh their
        /// controls.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// CallerMemberName supplies the calling property's name, so the setters call this with no
        /// argument.
        /// </summary>
        private void NotifyPropertyChanged([CallerMemberName] String propertyName = "")
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
        private bool apiFailExistingDataFiles = false;
        public bool APIFailExistingDataFiles
        {
            get 
            { 
                return apiFailExistingDataFiles; 
            }
            set
            {
                // Returning early on an equal value means that assigning the same flag again
                // raises no change event; every setter in this class follows the same pattern.
                if (value == this.apiFailExistingDataFiles)
                    return;

                this.apiFailExistingDataFiles = value;
                this.NotifyPropertyChanged();
            }
        }
        private bool apiFailMismatchedChargers = false;
        public bool APIFailMismatchedChargers
        {
            get
            {
                return this.apiFailMismatchedChargers; 
            }
            set
            {
                if (value == this.apiFailMismatchedChargers)
                    return;

                this.apiFailMismatchedChargers = value;
                this.NotifyPropertyChanged();
            }
        }
        private bool apiFailChannelStartMassWarn = false;
        public bool APIFailChannelStartMassWarn
        {
            get
            {
                return this.apiFailChannelStartMassWarn; 
            }
            set
            {
                if (value == this.apiFailChannelStartMassWarn)
                    return;

                this.apiFailChannelStartMassWarn = value;
                this.NotifyPropertyChanged();
            }
        }

        private bool apiFailChannelStartCapacityWarn = false;
        public bool APIFailChannelStartCapacityWarn
        {
            get
            {
                return this.apiFailChannelStartCapacityWarn; 
            }
            set
            {
                if (value == this.apiFailChannelStartCapacityWarn)
                    return;

                this.apiFailChannelStartCapacityWarn = value;
                this.NotifyPropertyChanged();
            }
        }

        /// <summary>
        /// This field has no initializer, but a bool field starts false anyway, so all five flags
        /// begin off until the constructor copies in the saved values.
        /// </summary>
        private bool apiFailTwentyAmpChargeDischargeMissingRest;
        public bool APIFailTwentyAmpChargeDischargeMissingRest
        {
            get
            {
                return apiFailTwentyAmpChargeDischargeMissingRest;
            }
            set
            {
                if (value == this.apiFailTwentyAmpChargeDischargeMissingRest)
                    return;

                this.apiFailTwentyAmpChargeDischargeMissingRest = value;
                this.NotifyPropertyChanged();
            }
        }
        
        /// <summary>
        /// Starts null and is filled by the constructor. The address box writes here on every
        /// keystroke because its binding uses UpdateSourceTrigger=PropertyChanged.
        /// </summary>
        private string apiIPAddress;
        public string APIIPAddress
        {
            get 
            { 
                return apiIPAddress; 
            }
            set
            {
                if (value == this.apiIPAddress)
                    return;

                this.apiIPAddress = value;
                this.NotifyPropertyChanged();
            }
        }

        /// <summary>
        /// This is bound to a text box, so text that does not convert to an int never reaches this
        /// field, which keeps the last value that did convert. For example, typing "80a" after "80"
        /// leaves it at 80.
        /// </summary>
        private int apiPort;
        public int APIPort
        {
            get
            {
                return apiPort;
            }
            set
            {
                if (value == this.apiPort)
                    return;

                this.apiPort = value;
                this.NotifyPropertyChanged();
            }
        }

        /// <summary>
        /// Values are assigned before DataContext and InitializeComponent, so the bindings already
        /// see the saved settings when they first evaluate.
        /// </summary>
        public APIConguration(ConfigurationModel cm)
        {
            // Update only on Save button click
            this.APIIPAddress = cm.APIIPAddress;
            this.APIFailMismatchedChargers = cm.APIFailMismatchedChargers;
            this.APIFailChannelStartCapacityWarn = cm.APIFailChannelStartCapacityWarn;
            this.APIFailChannelStartMassWarn = cm.APIFailChannelStartMassWarn;
            this.APIPort = cm.APIPort;
            this.APIFailExistingDataFiles = cm.APIFailExistingDataFiles;
            this.APIFailTwentyAmpChargeDischargeMissingRest = cm.APIFailTwentyAmpChargeDischargeMissingRest;

            // The control binds to itself rather than to the model, which keeps edits local until
            // CopyToConfigurationModel copies them back.
            this.DataContext = this;
            this.InitializeComponent();
        }

        #region UI Logic & Events

        
        /// <summary>
        /// Each help handler only swaps the title and body shown in the help panel at the bottom of
        /// the control; no separate window opens.
        /// </summary>
        private void APIFailChannelStartMassWarnHelp_Click(object sender, RoutedEventArgs e)
        {
            HelpDialog("Error when mass is default value from API",
                       "Prevent the channel from starting and return an error when starting a test while the mass is still default value via the API. " +
                       "This can be a helpful reminder when the desired test results require cell mass calculations, or for certain end step and save step conditions." +
                       "\r\n\r\nLeaving mass at default will not impact the test otherwise if the desired test data for your use case does not require it.");
        }

        private void APIFailChannelStartCapacityWarnHelp_Click(object sender, RoutedEventArgs e)
        {
            HelpDialog("Error when capacity is default value from API",
                       "Prevent the channel from starting and return an error when starting a test while the capacity is still default value via the API. " +
                       "This can be a helpful reminder when the desired test results require cell capacity calculations, or for certain end step and save step conditions." +
                       "\r\n\r\nLeaving capacity at default will not impact the test otherwise if the desired test data for your use case does not require it.");
        }

        private void APIFailTwentyAmpChargeDischargeMissingRestHelp_Click(object sender, RoutedEventArgs e)
        {
            HelpDialog("Fail 20A validation when no OCV between Charge/Discharge", 
                        "A rest step between charge and discharge on the 20A system is recommended for hardware longevity and test accuracy. " +
                        "2 seconds for Charge to Discharge, 10 seconds for Discharge to Charge." +
                        "\r\n\r\nUHPC Control will automatically add delays without a rest step added, but data will not be recorded during these delays." +
                        "\r\n\r\nAdding your own rest step ensures preferred data collection and test control." +
                        "\r\nWith this checkbox enabled UHPC Control will NOT allow API loading of protocols without adding rest states between charge and discharge.");
        }

        private void APIIPAddressHelp_Click(object sender, RoutedEventArgs e)
        {
            HelpDialog("API IP Address", 
                        "The IP address API is lstening to, typically one of the PC's IP's. We recommend using 0.0.0.0 for the best user experience." 
                        + "\r\n\r\nUsers may also set a static IP for the system system and paste it here. For more details see the UHPC Software Manual: Appendix C – API Remote UHPC Control Access. (Found in the Help dropdown in the toolbar)");
        }

        private void APIPortHelp_Click(object sender, RoutedEventArgs e)
        {
            HelpDialog("API Port", 
                        "Enter any valid port number that is not in use by other process (Max value is 65535)." +
                        "\r\n\r\nFor more details about how to create connection, send requests, receive responses see the UHPC Software Manual: Appendix C – API Remote UHPC Control Access. (Found in the Help dropdown in the toolbar)");
        }

        private void APIConvertMismatchedChargersHelp_Click(object sender, RoutedEventArgs e)
        {
            HelpDialog("Error protocol file with mismatched chargers via API", 
                       "When enabled, SetChannelInfo will return an error when the protocol file was created for a different charger type via API. (ex. 2A vs 10A)");
        }

        private void APIOverrideExistingDataFilesHelp_Click(object sender, RoutedEventArgs e)
        {
            HelpDialog("Error on existing data files via API", 
                        "When enabled, if the data file already exists when starting a channel, an error will prevent it from starting via the API.");
        }

        /// <summary>
        /// Reads the text boxes directly instead of APIIPAddress and APIPort, because port text
        /// that failed int conversion shows only in the box, never in the property. Both fields are
        /// always checked, so both borders are recoloured on every call.
        /// </summary>
        public bool IsAPIConfigValid()
        {
            bool invalid = false;
            // HelperMethods.IsValidIp decides what counts as a valid address. A failing address
            // turns the border red and a passing one turns it green.
            if (!HelperMethods.IsValidIp(this.APIIPAddressTB.Text))
            {
                invalid = true;
                this.APIIPAddressTB.BorderBrush = Brushes.Red;
            }
            else
            {
                this.APIIPAddressTB.BorderBrush = Brushes.Green;
            }
            // TryParse runs first, then the range test. "8080" passes and goes green. "70000" is
            // above 65535 and "-1" is below 0, so both go red, and "abc" goes red because it fails
            // to parse.
            int checkNum = -1;
            // Port validity is not tested by pinging the port when entered/set, that would be
            // wasteful and unnecessary for when a user does normal configuration.
            if (!int.TryParse(this.APIPortTB.Text, out checkNum) || checkNum < 0 || checkNum > 65535)
            {
                invalid = true;
                this.APIPortTB.BorderBrush = Brushes.Red;
            }
            else
            {
                this.APIPortTB.BorderBrush = Brushes.Green;
            }

            // The flag collects failures from both checks, so true is returned only when the
            // address and the port both pass.
            return !invalid;
        }

        /// <summary>
        /// Writes into the two text blocks under the form, replacing whatever help text was shown
        /// before.
        /// </summary>
        private void HelpDialog(string title, string Message)
        {
            this.HelpMessageTitleTB.Text = title;
            this.HelpMessageTB.Text = Message;
        }

        /// <summary>
        /// Copies all seven values into the given model without validating them. The port written
        /// is APIPort, which is the last text that converted to an int.
        /// </summary>
        public void CopyToConfigurationModel(ConfigurationModel cm)
        {
            cm.APIIPAddress = this.APIIPAddress;
            cm.APIFailMismatchedChargers = this.APIFailMismatchedChargers;
            cm.APIFailChannelStartCapacityWarn = this.APIFailChannelStartCapacityWarn;
            cm.APIFailChannelStartMassWarn = this.APIFailChannelStartMassWarn;
            cm.APIPort = this.APIPort;
            cm.APIFailExistingDataFiles = this.APIFailExistingDataFiles;
            cm.APIFailTwentyAmpChargeDischargeMissingRest = this.APIFailTwentyAmpChargeDischargeMissingRest;
        }
        #endregion UI Logic & Events
    }
}
