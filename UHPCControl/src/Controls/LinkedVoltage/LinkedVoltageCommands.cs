using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;
using UHPC_Control.Services;

namespace UHPC_Control.Controls.LinkedVoltage
{
    public class LinkedVoltageCommands
    {
        private Channel channel;

        public LinkedVoltageCommands(Channel channel)
        {
            this.channel = channel;
        }

        #region Voltage Linking
        public void RemoveAllChannelsLinkedToBase()
        {
            Channel channelBase = channel;
            List<int> channelNums = channel.LinkedVoltChannelList.Keys.ToList();

            foreach (int channelNum in channelNums)
            {
                channel.masterController.channels[channelNum - 1].linkedVoltageCommands.ClearLinkedChannel();
            }
            ClearBase(channelBase);
        }

        /// <summary>
        /// Unsets the base and removes all members linked to the base
        /// </summary>
        /// <param name="channelBase"></param>
        private void ClearBase(Channel channelBase)
        {
            channelBase.IsVoltBase = false;
            channelBase.ReferencedVoltChannel = null;
            ClearColor(channelBase);
        }

        /// <summary>
        /// Unsets a channel from the base and removes it from base if no longer using
        /// </summary>
        public void ClearLinkedChannel()
        {
            DisconnectFromBase();
            ClearColor(channel);
        }

        /// <summary>
        /// Removes the channels base and probable reference
        /// </summary>
        private void DisconnectFromBase()
        {
            if (channel.BasedVoltChannel != null)
            {
                RemoveFromBaseList(channel);
                // attached is the last in the list, so turn off base
                if (channel.BasedVoltChannel.LinkedVoltChannelList.Count == 0)
                {
                    ClearBase(channel.BasedVoltChannel);
                }
            }
            channel.BasedVoltChannel = null;

        }

        /// <summary>
        /// Remove a channel from the list of the base, and settings
        /// </summary>
        /// <param name="channelToRemove"></param>
        public void RemoveFromBaseList(Channel channelToRemove)
        {
            Channel Base = channel.BasedVoltChannel;
            if (channel.IsVoltReference)
            {
                DisconnectVoltReference(Base);
            }
            if (Base != null)
            {
                Base.LinkedVoltChannelList[channelToRemove.MyChannelNumber] = false;
                Base.LinkedVoltChannelList.Remove(channelToRemove.MyChannelNumber);
            }
        }

        /// <summary>
        /// Unsets reference of Base and channel
        /// </summary>
        /// <param name="Base"></param>
        private void DisconnectVoltReference(Channel Base)
        {
            if (Base != null)
            {
                Base.ReferencedVoltChannel = null;
            }
            channel.IsVoltReference = false;
            ClearColor(channel);
        }

        /// <summary>
        /// Populate the root channel with other channels in linked channel list checking by color
        /// </summary>
        public void PopulateLinkedVoltagesByColor()
        {
            var masterController = MasterControllerService.INSTANCE.GetSelectedMasterController();

            foreach (Channel channelToCheck in masterController.channels)
            {
                if ((channel.VoltColor).ToString() == channelToCheck.VoltColor.ToString() && channel.MyChannelNumber != channelToCheck.MyChannelNumber)
                {
                    channel.LinkedVoltChannelList.Add(channelToCheck.MyChannelNumber, true);
                    channelToCheck.BasedVoltChannel = channel;

                    // set reference for channel to display reference status
                    if (channelToCheck.IsVoltReference)
                    {
                        channel.ReferencedVoltChannel = channelToCheck;
                    }
                }
            }
        }

        private void ClearColor(Channel channelToChange)
        {
            LinkedVoltageColorStack.ReturnToList(channel.VoltColor);
            channelToChange.VoltColor = new SolidColorBrush()
            {
                Color = Color.FromArgb(0, 255, 255, 255)
            };
        }
        #endregion Voltage Linking
    }
}
