/*
 * Holds the Link Voltages dialog's choices for WPF binding. ChannelList and ChannelListReference
 * offer the base and reference candidates, ColorList offers the voltage link colours, and the
 * Selected properties hold the picks. Each setter raises PropertyChanged only when the new value
 * differs from the stored one.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Media;
using UHPC_Control.Controls;

namespace UHPC_Control.Models
{
    /// <summary>
    /// The choices of the Link Voltages dialog: the base channel, the reference channel and the
    /// link colour, from the selected channels and the free voltage link colours.
    /// </summary>
    public class LinkedVoltageModel : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;
        private void NotifyPropertyChanged([CallerMemberName] string propertyName = "")
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// The setter compares references, so assigning a new dictionary with the same entries
        /// still notifies. Adding to or removing from the current dictionary raises nothing, since
        /// Dictionary reports no changes.
        /// </summary>
        private Dictionary<int, bool> channelList;
        public Dictionary<int, bool> ChannelList
        {
            get { return channelList; }
            set
            {
                if (value == channelList) return;
                channelList = value;
                NotifyPropertyChanged();
            }
        }

        private Dictionary<int, bool> channelListReference;
        public Dictionary<int, bool> ChannelListReference
        {
            get { return channelListReference; }
            set
            {
                if (value == channelListReference) return;
                channelListReference = value;
                NotifyPropertyChanged();
            }
        }

        /// <summary>
        /// KeyValuePair is a struct, so the default selection is key 0 with false. Equals compares
        /// both key and value, so picking the same key with a different bool counts as a change.
        /// </summary>
        private KeyValuePair<int, bool> selectedBase;
        public KeyValuePair<int, bool> SelectedBase
        {
            get { return selectedBase; }
            set
            {
                if (value.Equals(selectedBase)) return;
                selectedBase = value;
                NotifyPropertyChanged();
            }
        }

        private KeyValuePair<int, bool> selectedReference;
        public KeyValuePair<int, bool> SelectedReference
        {
            get { return selectedReference; }
            set
            {
                if (value.Equals(selectedReference)) return;
                selectedReference = value;
                NotifyPropertyChanged();
            }
        }

        /// <summary>
        /// Read once, when the model is constructed, from the voltage colour stack rather than the
        /// temperature one.
        /// </summary>
        public ObservableCollection<Brush> ColorList { get; } = LinkedVoltageColorStack.GetAvailableColors();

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
