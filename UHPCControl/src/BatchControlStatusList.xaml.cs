/*
 * Shows a batch's channel start statuses in a ListBox. The constructor keeps the caller's
 * collection itself rather than a copy, and the control is its own DataContext, so the ListBox
 * follows items the caller later adds or removes.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;

namespace UHPC_Control
{
    /// <summary>
    /// Interaction logic for BatchControlStatusList.xaml
    /// </summary>
    public partial class BatchControlStatusList : UserControl
    {
        public event PropertyChangedEventHandler PropertyChanged;
        private void NotifyPropertyChanged([CallerMemberName] string propertyName = "") { PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName)); }

        /// <summary>
        /// The setter compares references, so assigning the instance it already holds returns early
        /// and raises no notification.
        /// </summary>
        public System.Collections.ObjectModel.ObservableCollection<BatchChannelStatusModel> ChannelStartStatus { get => _channelStartStatus; set { if (value == _channelStartStatus) return; _channelStartStatus = value; NotifyPropertyChanged(); } }
        System.Collections.ObjectModel.ObservableCollection<BatchChannelStatusModel> _channelStartStatus = new System.Collections.ObjectModel.ObservableCollection<BatchChannelStatusModel>();

        public BatchControlStatusList(System.Collections.ObjectModel.ObservableCollection<BatchChannelStatusModel> channelStartStatus)
        {
            ChannelStartStatus = channelStartStatus;

            InitializeComponent();
            DataContext = this;
        }
    }
}
