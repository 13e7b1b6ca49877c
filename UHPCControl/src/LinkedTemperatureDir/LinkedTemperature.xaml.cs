/*
 * Binds the view to a LinkedTemperatureModel, preselects the first channel as anchor and the first
 * color, and hands the chosen anchor, color and channel list to TemperatureLinkAssigner.
 */
using System.Windows;
using System.Windows.Media;
using UHPC_Control.Models;
using System.Windows.Controls;

using System.Collections.ObjectModel;

namespace UHPC_Control.LinkedTemperatureDir
{
    /// <summary>
    /// Interaktionslogik für LinkedTemperature.xaml
    /// </summary>
    public partial class LinkedTemperature : UserControl
    {
        private LinkedTemperatureModel linkedTemperatureModel;

        public LinkedTemperature(LinkedTemperatureModel linkedTemperatureModel)
        {
            this.linkedTemperatureModel = linkedTemperatureModel;

            InitializeComponent();
            this.DataContext = linkedTemperatureModel;
            // Indexing with [0] throws if either list is empty.
            linkedTemperatureModel.SelectedAnchor = linkedTemperatureModel.ChannelList[0];
            linkedTemperatureModel.SelectedColor = linkedTemperatureModel.ColorList[0];
        }

        public int GetAnchor()
        {
            return linkedTemperatureModel.SelectedAnchor;
        }

        public Brush GetColor()
        {
            return linkedTemperatureModel.SelectedColor;
        }

        /// <summary>
        /// Returns the model's own collection, so the assigner's removal of the anchor changes the
        /// model too.
        /// </summary>
        public ObservableCollection<int> GetChannelList()
        {
            return linkedTemperatureModel.ChannelList;
        }
    }

}
