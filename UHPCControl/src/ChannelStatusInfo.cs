/*
 * Holds one channel status with a channel count, and raises PropertyChanged when either of them
 * changes.
 */
using System.Runtime.CompilerServices;

namespace UHPC_Control
{
    public class ChannelStatusInfo : System.ComponentModel.INotifyPropertyChanged
    {
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        private void NotifyPropertyChanged([CallerMemberName] string propertyName = "") { PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName)); }

        public ChannelStatus Status { get => status; set { if (value == status) return; status = value; NotifyPropertyChanged(); } }
        /// <summary>
        /// Negative counts are clamped, so setting -3 stores 0 and still raises a notification; a
        /// value equal to the current count returns early with none.
        /// </summary>
        public int NumChannels { get => numChannels; set { if (value == numChannels) return; if (value < 0) numChannels = 0; else numChannels = value; NotifyPropertyChanged(); } }

        ChannelStatus status;
        int numChannels;
    }
}
