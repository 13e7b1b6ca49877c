/*
 * Shows a list of snapshot names with a fixed entry placed first, and closes its host window as
 * soon as an entry is picked. The markup binds the list's items and its two-way selection to the
 * two properties, with the control as its own data context. A pick goes through the selection
 * setter, which stores the choice before closing, so it stays readable afterwards.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Controls;
using System.Windows;

namespace UHPC_Control.DataSnapShot
{
    /// <summary>
    /// Interaction logic for SnapshotListView.xaml
    /// </summary>
    public partial class SnapshotListView : UserControl, INotifyPropertyChanged
    {

        ObservableCollection<string> allChannelSnapShots;

        public ObservableCollection<string> AllChannelSnapShots
        {
            get => this.allChannelSnapShots;
            set
            {
                // Reference comparison: assigning the same collection raises no change notice.
                if(value != this.allChannelSnapShots)
                {
                    this.allChannelSnapShots = value;
                    this.NotifyPropertyChanged();
                }
            }
        }

        string selectedAllChannelSnapShot;
        public string SelectedAllChannelSnapShot
        {
            get => this.selectedAllChannelSnapShot;
            set
            {
                if (value != this.selectedAllChannelSnapShot)
                {
                    this.selectedAllChannelSnapShot = value;
                    this.SelectedAllChannelSnapShotChanged();
                }
            }
        }

        public SnapshotListView(ObservableCollection<string> allChannelSnapShots)
        {
            this.InitializeComponent();
            this.AllChannelSnapShots = allChannelSnapShots;
            // This changes the collection passed in, so the caller's list also gains this entry at
            // index 0.
            this.AllChannelSnapShots.Insert(0, "Latest running snapshot for each channel");
            this.DataContext = this;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        private void NotifyPropertyChanged([CallerMemberName] string propertyName = "")
        {
            this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        private void SelectedAllChannelSnapShotChanged()
        {
            // Closing relies on the control being the direct content of a Window.
            var win = this.Parent as Window;
            win.Close();
        }
    }
}
