/*
 * Edits a MasterControllerAddress used as the DataContext, so the XAML binds IP, SystemName and
 * NumberOfChannels straight to the model. An existing address is copied first, so edits stay off
 * the caller's object until it reads Configuration. The hardware-IP checkbox is only allowed to
 * stay checked when the saved controller entry with the same UUID is currently connected.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Controls;
using System.Windows.Media;
using UHPC_Control.Models;
using UHPC_Control.Services;

namespace UHPC_Control.UserControls
{
    /// <summary>
    /// Interaction logic for IPConfigurationView.xaml
    /// </summary>
    public partial class IPConfigurationView : UserControl, INotifyPropertyChanged
    {
        private MasterControllerAddress _Configuration;
        public MasterControllerAddress Configuration { 
            get { return _Configuration; } 
            set {
                if (value == _Configuration)
                    return;

                _Configuration = value;
                NotifyPropertyChanged();
            }
        }

        public IPConfigurationView()
        {
            // A blank entry for a new system: empty IP, name "NewSystem", a two-amp charger, the
            // default channel count and no channel configurations.
            Initialize(new MasterControllerAddress("", "NewSystem", Charger.TwoAmp, GlobalData.DefaultNumberOfChannels, new System.Collections.Generic.Dictionary<int, ChannelConfigurationModel>(), null));
        }

        public IPConfigurationView(MasterControllerAddress masterControllerAddress)
        {
            // Copy keeps the caller's address unchanged if the dialog is dismissed.
            Initialize(masterControllerAddress.Copy());
        }

        private void Initialize(MasterControllerAddress masterControllerAddress)
        {
            Configuration = masterControllerAddress;
            InitializeComponent();
            // The model, not the view, is the DataContext, so bindings resolve against
            // MasterControllerAddress properties and Configuration changes after this point don't
            // rebind.
            this.DataContext = Configuration;
        }

        public event PropertyChangedEventHandler PropertyChanged;
        private void NotifyPropertyChanged([CallerMemberName] string propertyName = "")
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// If we are changing the internal IP of the hardware
        /// select the controller that we wish to change and send the alteration command.
        /// </summary>
        private void ChangeConnectedHardwareIP_Checked(object sender, System.Windows.RoutedEventArgs e)
        {
            // Only permit internal IP change if the selected IP  address
            // for THE ORIGINAL ADDRESS (NOT COPY).
            statusText.Text = $"WARNING: Advanced feature, for multi-system setup!\nKeep track of which IP you change the hardware to, outside the standard (172.29.9.1 and legacy 192.168.1.1). Failure to do so can make troubleshooting in the future very difficult.";
            statusText.Foreground = Brushes.Red;

            // The saved entry is found by UUID, and its stored IP is used, because the copy's IP
            // may already have been edited in the text box and would then point to a different
            // controller or none.
            foreach (var addy in ConfigurationModel.LoadedConfiguration.IPAddressList)
            {
                if(addy.UUID == _Configuration.UUID)
                {
                    var controller = MasterControllerService.INSTANCE.GetMasterControllerByIP(addy.IP);
                    if(controller != null && controller.SocketConnectionToEthernetController.IsConnected())
                    {
                        _Configuration.ChangeConnectedHardwareIP = true;
                        return;
                    }
                }
            }

            statusText.Text = $"Cannot edit internal hardware IP address if master controller is not already connected.\r\nPlease get a stable connection and then change the internal IP.";
            statusText.Foreground = Brushes.Red;
            _Configuration.ChangeConnectedHardwareIP = false;
            // Unchecking raises the Unchecked handler, which also clears the flag.
            ChangeConnectedHardwareIPCB.IsChecked = false;
        }

        private void ChangeConnectedHardwareIP_Unchecked(object sender, System.Windows.RoutedEventArgs e)
        {
            _Configuration.ChangeConnectedHardwareIP = false;
        }

        /// <summary>
        /// Only allows input of digits.
        /// </summary>
        private void OnlyInteger_PreviewTextInput(object sender, System.Windows.Input.TextCompositionEventArgs e)
        {
            // Any non-digit in the incoming text cancels the whole input, so typing "1a" as one
            // composition inserts nothing.
            foreach (char c in e.Text.ToString().ToCharArray())
            {
                if (!char.IsDigit(c))
                {
                    e.Handled = true;
                    break;
                }
            }
        }
    }
}
