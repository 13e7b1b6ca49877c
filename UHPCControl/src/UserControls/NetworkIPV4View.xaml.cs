/*
 * Lists the PC's IP-enabled network adapters through WMI, preselects one whose IPv4 address looks
 * like a controller subnet, and lets the user give the chosen adapter a static IPv4 address. The
 * view is its own DataContext, so the combo box and text box bind straight to ConnectionList,
 * SelectedConnection and IPAddress. Picking an adapter that already has a static address copies
 * that address into IPAddress. ValidateAndSave checks the address and the mask, refuses an address
 * that a connected master controller already uses, then runs netsh elevated to apply it. It
 * returns an empty string on success and an error message otherwise.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using UHPC_Control.Services;
using static UHPC_Control.HelperMethods;

namespace UHPC_Control.UserControls
{
    /// <summary>
    /// Interaction logic for NetworkIPV4View.xaml
    /// </summary>
    public partial class NetworkIPV4View : UserControl, INotifyPropertyChanged
    {

        #region Properties

        public NetworkIPV4View()
        {
            Initialize();
        }

        /// <summary>
        /// Shown until Initialize selects a matching adapter with a non-empty address, which
        /// overwrites it through SelectedConnection.
        /// </summary>
        private string ipAddress = "172.29.9.2"; // Default for Ethernet Communication
        public string IPAddress
        {
            get { return ipAddress;  }
            set
            {
                // Skipping equal values means the text box binding writing back the same text
                // raises no extra PropertyChanged.
                if (value == ipAddress)
                    return;

                ipAddress = value;
                NotifyPropertyChanged();
            }
        }

        /// <summary>
        /// Nothing here binds or reassigns this, so ValidateAndSave always checks it and netsh
        /// always applies it as this default.
        /// </summary>
        private string SubnetMask = "255.255.255.0"; // Default mask.

        private List<NetworkConnection> connectionList;
        public List<NetworkConnection> ConnectionList
        {
            get { return connectionList; }
            set
            {
                if (value == connectionList)
                    return;

                connectionList = value;
                NotifyPropertyChanged();
            }
        }

        private NetworkConnection selectedConnection;
        public NetworkConnection SelectedConnection
        {
            get { return selectedConnection; }
            set
            {
                if (value == selectedConnection)
                    return;

                selectedConnection = value;

                // Adapters listed with an empty address (DHCP or no IPv4) leave IPAddress as it
                // was, so the user's typed or default address survives switching to them.
                if (selectedConnection != null && !string.IsNullOrEmpty(selectedConnection.IPAddress)) {
                    IPAddress = selectedConnection.IPAddress;
                }

                NotifyPropertyChanged();
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// CallerMemberName fills in the calling property's name, so setters call this with no
        /// argument.
        /// </summary>
        private void NotifyPropertyChanged([CallerMemberName] string propertyName = "")
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion

        private void Initialize()
        {
            InitializeComponent();

            // Set before ConnectionList is filled; the later assignments reach the bindings
            // through PropertyChanged.
            this.DataContext = this;
            ConnectionList = CheckIPV4List();

            // CheckIPV4List returns an empty list rather than null when WMI fails, so the Count
            // test is the case that normally stops here.
            if(ConnectionList == null || ConnectionList.Count == 0)
                return; // There is no admin privilages or no connected network cards.

            // The loop doesn't break, so when several adapters match, the last one in WMI order
            // ends up selected.
            foreach (var connection in ConnectionList)
            {
                if (connection.IPAddress != null)
                {
                    // Contains matches the fragment anywhere in the text, so this is a substring
                    // test rather than a strict subnet prefix check.
                    if (connection.IPAddress.Contains("172.29.9") || connection.IPAddress.Contains("192.168.1"))
                    {
                        SelectedConnection = connection;
                    }
                }
            }
        }

        /// <summary>
        /// Joins two WMI queries on the adapter Index: the configuration query supplies DHCP state
        /// and addresses, and the adapter query supplies the connection name. Any exception is
        /// logged, and whatever was collected up to that point is returned.
        /// </summary>
        public static List<NetworkConnection> CheckIPV4List()
        {
            // Retrieves IP addresses for active network cards.

            var connections = new List<NetworkConnection>();
            try
            {
                using (System.Management.ManagementObjectSearcher networkAdapterSearcher =
                new System.Management.ManagementObjectSearcher("SELECT * FROM Win32_NetworkAdapterConfiguration WHERE IPEnabled = TRUE"))
                {
                    using (System.Management.ManagementObjectSearcher networksSeach = new System.Management.ManagementObjectSearcher("SELECT * FROM Win32_NetworkAdapter"))
                    {
                        //relation between the ManagementObject return by both searchers can be make with the index
                        var adapterNames = networksSeach.Get().Cast<System.Management.ManagementObject>()
                           .ToDictionary(a => (uint)a["Index"], a => a["NetConnectionID"]?.ToString()); //the key is the Index, the value the NetConnectionID in the Network Sharing Panel

                        foreach (System.Management.ManagementObject networkObj in networkAdapterSearcher.Get()) //foreach ip on the pc
                        {
                            uint index = (uint)networkObj["Index"]; // get the adapter index
                            // A configuration with no matching adapter gets a null name and is
                            // skipped by the test below.
                            var netConnectionID = adapterNames.ContainsKey(index) ? adapterNames[index] : null; // get the name in the Network Sharing Panel
                            string ip = (networkObj["IPAddress"] as string[])?.FirstOrDefault(address => address.Contains(".")); //Get all returned IP addresses, find one that contains the '.' symbol, as these are ipv4.
                            bool dhcp = (bool)networkObj["DHCPEnabled"];

                            // If we are not dhcp enabled, we have an IP address, and we are not a microsoft LBX... These are our target cards - save to the return list.
                            if (!string.IsNullOrEmpty(netConnectionID))
                            {
                                // Only statically addressed adapters keep their address, because
                                // the selection logic treats a non-empty IPAddress as a static
                                // address worth reusing.
                                if (!dhcp && !string.IsNullOrEmpty(ip))
                                {
                                    var connection = new NetworkConnection(netConnectionID, ip);
                                    connections.Add(connection);
                                    continue;
                                }
                                else
                                {
                                    // DHCP adapters, and adapters with no IPv4 address, are still
                                    // listed so they can be chosen and given a static address.
                                    connections.Add(new NetworkConnection(netConnectionID, string.Empty));
                                }

                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Logging here keeps the view usable even when WMI access fails.
                LogService.WriteToErrorLog("NetworkIPv4View", "CheckIPV4List", ex.Message, ex.StackTrace);
            }

            return connections;
        }

        #region Public Methods
        /// <summary>
        /// Validates the IP address is in the correct format, 
        /// ensures that a network connection is selected.
        /// </summary>
        /// <returns>error message</returns>
        public string ValidateAndSave()
        {
            // first validate we could have a valid ipv4 address...
            if (string.IsNullOrEmpty(IPAddress))
                return "IP Address cannot be empty.";

            // The checks run in this order (address, mask, selected adapter, clash with a
            // connected controller), and only when all of them pass are changes applied; the first
            // failure returns its message.
            if (!IPAddress.Contains("."))
                return "IP Address must be in the format xxx.xxx.xxx.xxx";

            string[] IPAddressElements = IPAddress.Split('.');
            if (IPAddressElements.Length != 4)
                return "IP Address must be in the format xxx.xxx.xxx.xxx";

            // Make sure each element is between 0 and 255...
            foreach (string element in IPAddressElements) {
                // int.TryParse also rejects empty parts, so "172..9.2" fails here.
                if(!int.TryParse(element, out int value))
                    return "IP Address must be in the format xxx.xxx.xxx.xxx";

                if (value < 0 || value > 255)
                    return "IP Address must be in the format xxx.xxx.xxx.xxx";
            }

            // then validate we could have a valid subnet mask
            if (string.IsNullOrEmpty(SubnetMask))
                return "SubnetMask cannot be empty.";

            if (!SubnetMask.Contains("."))
                return "SubnetMask must be in the format xxx.xxx.xxx.xxx";

            string[] subnetMaskElements = SubnetMask.Split('.');
            if (subnetMaskElements.Length != 4)
                return "SubnetMask must be in the format xxx.xxx.xxx.xxx";

            // Make sure each element is between 0 and 255...
            foreach (string element in subnetMaskElements) {
                if (!int.TryParse(element, out int value))
                    return "SubnetMask must be in the format xxx.xxx.xxx.xxx";

                if (value < 0 || value > 255)
                    return "SubnetMask must be in the format xxx.xxx.xxx.xxx";
            }

            // A null selection or a null connection name would produce a netsh command with no
            // usable interface name, so both are rejected before saving.
            if (SelectedConnection == null)
                return "No network connection selected.";

            if (SelectedConnection.NetConnectionID == null)
                return "No network connection selected.";

            // Make sure we are not attempting to set the IP to the IP of a connected system
            foreach (var controller in MasterControllerService.INSTANCE.ConnectedMasterControllers)
            {
                if (controller.GetIPAddress() == IPAddress)
                {
                    int startingHost = 2; // A reasonable start.
                    if (int.TryParse(IPAddressElements[3], out int host))
                    {
                        startingHost = host + 1;
                    }

                    return $"System ({controller.GetSystemName()}) has this IP address in use. IPv4 must be unique. Try '{IPAddressElements[0]}.{IPAddressElements[1]}.{IPAddressElements[2]}.{startingHost}'";
                }
            }

            // An empty string tells the caller that validation passed and netsh was launched.
            if (SaveChangesToIPV4() == true)
                return string.Empty;

            return "Validation passed, but failed to save changes.";
        }
        #endregion

        #region Private Methods
        private bool SaveChangesToIPV4()
        {
            string command = $"interface ip set address name=\"{SelectedConnection.NetConnectionID}\" static {IPAddress} {SubnetMask}";
            ProcessStartInfo IPprocessInfo = new ProcessStartInfo("netsh", command);
            // Verb is only honoured when UseShellExecute is true, which is why both are set; runas
            // requests elevation, because changing an adapter address needs administrator rights.
            IPprocessInfo.Verb = "runas";
            IPprocessInfo.CreateNoWindow = true;
            IPprocessInfo.UseShellExecute = true;
            try
            {                
                // Process.Start returns once netsh is launched, without waiting for it, so true
                // means the command started and not that the address was applied. If the launch
                // fails, for example because the elevation prompt is declined, the exception is
                // caught below and false is returned.
                Process.Start(IPprocessInfo)?.Dispose();   // Process started
            }
            catch (Exception ex)
            {
                LogService.WriteToErrorLog(this.GetType().ToString(), "SaveChanges", ex.Message, ex.StackTrace);
                return false;
            }
            return true;
        }
        #endregion

        /// <summary>
        /// Pairs an adapter's connection name with its static IPv4 address; an empty IPAddress
        /// marks an adapter using DHCP or one with no IPv4 address.
        /// </summary>
        public class NetworkConnection
        {
            public string NetConnectionID { get; set; } // The name of the network card in 'Network Sharing Center'
            public string IPAddress { get; set; }       // The IPv4 Address of the network card in `Network Configuration`

            public NetworkConnection(string netConnectionID, string iPAddress)
            {
                NetConnectionID = netConnectionID;
                IPAddress = iPAddress;
            }
        }
    }
}
