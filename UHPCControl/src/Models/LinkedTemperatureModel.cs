/*
 * Holds the Link Temperatures dialog's choices for WPF binding. ChannelList and ColorList offer
 * the options, and SelectedAnchor and SelectedColor hold the picks. Each setter raises
 * PropertyChanged only when the value differs, so bound controls refresh once per real change.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Media;
using UHPC_Control.Controls;

namespace UHPC_Control.Models
{
    /// <summary>
    /// The choices of the Link Temperatures dialog: the anchor channel and the link colour, from
    /// the selected channels and the free temperature link colours.
    /// </summary>
    public class LinkedTemperatureModel : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// CallerMemberName fills in the calling setter's name, so each setter raises the event for
        /// its own property without naming it.
        /// </summary>
        private void NotifyPropertyChanged([CallerMemberName] string propertyName = "")
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        private ObservableCollection<int> channelList;
        public ObservableCollection<int> ChannelList
        {
            get { return channelList; }
            set
            {
                if (value == channelList) return;
                channelList = value;
                NotifyPropertyChanged();
            }
        }

        /// <summary>
        /// Starts at 0, so setting 0 before any other value raises no notification.
        /// </summary>
        private int selectedAnchor;
        public int SelectedAnchor
        {
            get { return selectedAnchor; }
            set
            {
                if (value == selectedAnchor) return;
                selectedAnchor = value;
                NotifyPropertyChanged();
            }
        }

        /// <summary>
        /// Read once, when the model is constructed, and the property has no setter, so bindings
        /// see the same collection object for the model's lifetime.
        /// </summary>
        public ObservableCollection<Brush> ColorList { get; } = LinkedColorStack.GetAvailableColors();

        private Brush selectedColor;
        public Brush SelectedColor
        {
            get { return selectedColor; }
            set
            {
                if (value == selectedColor) return;
                selectedColor = value;
                NotifyPropertyChanged();
            }
        }
    }
}
