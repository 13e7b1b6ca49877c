/*
 * Holds one thermal chamber's name and controller IP address as a bindable object, and its setters
 * notify only on a real change. Copy makes a separate object that keeps the UUID, so an edited
 * copy can be matched back to its source.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace UHPC_Control.Models
{
    /// <summary>
    /// A thermal chamber of the configuration (ChamberToWatlowInfoMap): its name and the IP address
    /// of its controller. UUID tells the entries apart while a copy is edited.
    /// </summary>
    public class WatlowInfo : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;
        private void NotifyPropertyChanged([CallerMemberName] string propertyName = "")
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Assigns the fields rather than the properties, so construction raises no
        /// PropertyChanged.
        /// </summary>
        public WatlowInfo(string chamberName, string ipAddress)
        {
            this.chamberName = chamberName;
            this.ipAddress = ipAddress;
        }

        private string chamberName;
        public string ChamberName
        {
            get { return chamberName; }
            set
            {
                if (value == chamberName) return;
                chamberName = value;
                NotifyPropertyChanged();
            }
        }

        private string ipAddress;
        public string IpAddress
        {
            get { return ipAddress; }
            set
            {
                if (value == ipAddress) return;
                ipAddress = value;
                NotifyPropertyChanged();
            }
        }

        /// <summary>
        /// Each new instance gets a fresh GUID string unless one is assigned afterwards, as Copy
        /// does.
        /// </summary>
        public string UUID { get; set; } = Guid.NewGuid().ToString();

        /// <summary>
        /// The copy carries none of the original's PropertyChanged subscribers.
        /// </summary>
        public WatlowInfo Copy()
        {
            return new WatlowInfo(chamberName, ipAddress) { UUID = this.UUID };
        }
    }
}
