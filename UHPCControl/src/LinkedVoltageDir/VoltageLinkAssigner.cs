using FirstFloor.ModernUI.Windows.Controls;
using System.Collections.Generic;
using System.Windows.Media;
using UHPC_Control.Controls;
using UHPC_Control.Services;

namespace UHPC_Control.LinkedVoltageDir
{
    public class VoltageLinkAssigner
    {

        private Brush linkedVoltColor;
        private int ChannelNumberBase, ChannelNumberReference;
        private Dictionary<int, bool> linkedChannelList;

        /// <summary>
        ///  Constructor for VoltageLinkAssigner. Attach all 
        ///  params passed inside LinkedVoltage to VoltageLinkAssigner class.
        /// </summary>
        /// <param name="linkedVoltage"></param>
        public VoltageLinkAssigner(LinkedVoltage linkedVoltage)
        {
            linkedVoltColor = linkedVoltage.GetColor();
            ChannelNumberBase = linkedVoltage.GetBase();
            ChannelNumberReference = linkedVoltage.GetReference();
            linkedChannelList = linkedVoltage.GetChannelList();
        }

        /// <summary>
        /// Link the channels selected in LinkedVoltage to the base channel so that the channel objects can access each other.
        /// </summary>
        public void Assign()
        {

            Channel ChannelBase = GetChannel(ChannelNumberBase);
            if (canLinkSelectedChannels())
            {
                clearExistingLinks();
                BaseChannels(linkedChannelList, ChannelBase, linkedVoltColor);
                assignListToBase(linkedChannelList, ChannelNumberBase);
                assignReferenceToBase();
                LinkedVoltageColorStack.UseColor(linkedVoltColor);
            }
        }

        private bool canLinkSelectedChannels()
        {


            foreach (var channels in linkedChannelList)
            {
                Channel checkingChannel = GetChannel(channels.Key);
                if (checkingChannel.IsVoltBase || checkingChannel.IsVoltReference || checkingChannel.IsRunningOrSuspended)
                {
                    new ModernDialog
                    {
                        Content = "Cannot reassign a running channel, as well as a base or reference connected to a running channel. \nUnlink or suspend the channel and retry."
                    }.ShowDialog();
                    return false;
                }
            }
            return true;
        }

        private void clearExistingLinks()
        {
            foreach (var channels in linkedChannelList)
            {
                GetChannel(channels.Key).linkedVoltageCommands.ClearLinkedChannel();
            }
        }


        // Based all other available channels inside linkedChannelList 
        // to Channel Base.
        /// <summary>
        /// Loop inside linkedChannelList and assign Channel Base from LinkedVoltage.
        /// Assign linkedVoltColor to base and linked channel.
        /// </summary>
        /// <param name="linkedChannelList">Dictionary of the linked channels, keyed by channel number.</param>
        /// <param name="Base">Base channel of the voltage link</param>
        /// <param name="linkedVoltColor">Color for Channel Base. Linked channels contained inside linkedChannelList get the same color.</param>
        public void BaseChannels(Dictionary<int, bool> linkedChannelList, Channel Base, Brush linkedVoltColor)
        {
            foreach (KeyValuePair<int, bool> channel in linkedChannelList)
            {
                if (channel.Key != Base.MyChannelNumber)
                {
                    GetChannel(channel.Key).BasedVoltChannel = Base;
                }
                GetChannel(channel.Key).VoltColor = linkedVoltColor;
            }
        }

        /// <summary>
        /// Assign whole linkedChannelList inside base channels. 
        /// Remove Base Channel in linkedChannelList. 
        /// </summary>
        /// <param name="linkedChannelList">Dictionary of the linked channels, keyed by channel number.</param>
        /// <param name="ChannelNumberBase">Channel number of the base channel</param>
        private void assignListToBase(Dictionary<int, bool> linkedChannelList, int ChannelNumberBase)
        {
            GetChannel(ChannelNumberBase).LinkedVoltChannelList = linkedChannelList;
            RemoveBaseFromLinkedVoltList();

        }

        /// <summary>
        /// Assign Channel Reference from LinkedVoltage to Channel Base. Assign Channel Reference
        /// as IsVoltReference = True.
        /// </summary>
        private void assignReferenceToBase()
        {
            GetChannel(ChannelNumberBase).ReferencedVoltChannel = GetChannel(ChannelNumberReference);
            GetChannel(ChannelNumberReference).IsVoltReference = true;
        }

        /// <summary>
        /// Remove ChannelNumberBase in linkedChannelList. Since linkedChannelList containes
        /// every other channel related to it. Do not include Base Channel in linkedChannelList.
        /// </summary>
        private void RemoveBaseFromLinkedVoltList()
        {
            linkedChannelList.Remove(ChannelNumberBase);
        }

        /// <summary>
        /// Get Channel of the selected master controller by its one-based number.
        /// </summary>
        /// <param name="ChanneNumber">Channel number obtained from User input in LinkedVoltage</param>
        /// <returns></returns>
        private Channel GetChannel(int ChanneNumber)
        {

            return MasterControllerService.INSTANCE.GetSelectedMasterController().channels[ChanneNumber - 1];
        }
    }

}
