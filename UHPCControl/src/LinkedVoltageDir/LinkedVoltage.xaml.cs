/*
 * Binds the view to a LinkedVoltageModel, preselects a base channel, a reference channel and the
 * first color, and hands those choices and the channel dictionary to VoltageLinkAssigner.
 */
using System.Windows;
using System.Windows.Media;
using UHPC_Control.Models;
using System.Windows.Controls;
using System.Windows.Input;
using System.Linq;

using System.Collections.Generic;

namespace UHPC_Control.LinkedVoltageDir
{
    /// <summary>
    /// Interaktionslogik für LinkedVoltage.xaml
    /// </summary>
    public partial class LinkedVoltage : UserControl
    {
        private LinkedVoltageModel linkedVoltageModel;

        public LinkedVoltage(LinkedVoltageModel linkedVoltageModel)
        {
            this.linkedVoltageModel = linkedVoltageModel;

            InitializeComponent();
            this.DataContext = linkedVoltageModel;

            // First() throws on an empty dictionary, and the base is the first entry in
            // enumeration order.
            linkedVoltageModel.SelectedBase = linkedVoltageModel.ChannelList.First();
            // Index 1 picks the second reference entry. When there are fewer than two entries it
            // falls back to the element type's default.
            linkedVoltageModel.SelectedReference = linkedVoltageModel.ChannelListReference.ElementAtOrDefault(1);
            linkedVoltageModel.SelectedColor = linkedVoltageModel.ColorList[0];
        }


        public int GetReference()
        {
            return linkedVoltageModel.SelectedReference.Key;
        }

        public int GetBase()
        {
            return linkedVoltageModel.SelectedBase.Key;
        }

        public Brush GetColor()
        {
            return linkedVoltageModel.SelectedColor;
        }

        public Dictionary<int, bool> GetChannelList()
        {
            return linkedVoltageModel.ChannelList;
        }
    }

}
