/*
 * Lists the channels about to be stopped in a ListBox. The control is its own DataContext, so the
 * XAML binding on ChannelStopStatus resolves against this instance.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace UHPC_Control
{
    /// <summary>
    /// Interaction logic for BatchControlStopChannelList.xaml
    /// </summary>
    public partial class BatchControlStopChannelList : UserControl
    {
        public event PropertyChangedEventHandler PropertyChanged;
        private void NotifyPropertyChanged([CallerMemberName] string propertyName = "") { PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName)); }

        public System.Collections.ObjectModel.ObservableCollection<Channel> ChannelStopStatus { get => _channelStopStatus; set { if (value == _channelStopStatus) return; _channelStopStatus = value; NotifyPropertyChanged(); } }
        System.Collections.ObjectModel.ObservableCollection<Channel> _channelStopStatus = new System.Collections.ObjectModel.ObservableCollection<Channel>();

        public BatchControlStopChannelList(List<Channel> channelStopStatus)
        {
            // The list is copied into a new collection, so later changes to the caller's list
            // don't reach the ListBox, though the Channel objects themselves are shared; a null
            // list makes this constructor throw.
            ChannelStopStatus = new System.Collections.ObjectModel.ObservableCollection<Channel>(channelStopStatus);

            InitializeComponent();
            DataContext = this;
        }
    }
}
