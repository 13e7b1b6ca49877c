/*
 * Manages temperature-link groups in which one anchor channel lists its members' channel numbers
 * and each member points back through AnchoredTempChannel; the group is recognised by a shared
 * TempColor. When a member is cleared, it leaves the anchor's list, and the anchor is dissolved
 * once that list is empty. When the anchor is cleared, it clears each member in turn. Each clear
 * also rewrites the channel's temperature link entry in the loaded configuration.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Media;
using UHPC_Control.Services;

namespace UHPC_Control.Controls.LinkedTemperature
{
    /// <summary>
    /// One instance per channel; it reaches other channels through
    /// channel.masterController.channels.
    /// </summary>
    public class LinkedTemperatureCommands
    {
        private Channel channel;

        public LinkedTemperatureCommands(Channel channel)
        {
            this.channel = channel;
        }

        #region Temperature Linking
        private void RemoveAllChannelsLinkedToAnchor(bool returnColor)
        {
            // Runs backwards because each member's ClearLinkedChannel removes its number from this
            // same list. Channel numbers are one-based, so channel 3 is index 2. Removing the last
            // member triggers a nested ClearAnchor(false) on the anchor, which finds an empty
            // list.
            for(int i = channel.LinkedTempChannelList.Count-1; i >=0; i--)
            {
                channel.masterController.channels[channel.LinkedTempChannelList[i] - 1].linkedTemperatureCommands.ClearLinkedChannel(returnColor);
            }
        }

        /// <summary>
        /// Unsets a channel from the anchor and resets its color
        /// </summary>
        public void ClearLinkedChannel(bool returnColor)
        {
            // Only a channel that has an anchor is removed from that anchor's list.
            if (channel.AnchoredTempChannel != null)
            {
                RemoveFromAnchorList(channel);
                channel.AnchoredTempChannel = null;
            }
            // True puts the brush back into LinkedColorStack; false just resets it to the
            // transparent default.
            if (returnColor)
            {
                ClearColor(returnColor);
            } else
            {
                SetColorToDefault();
            }
            // Writes false, an empty string and an empty list as this channel's temperature link
            // entry in the configuration.
            ConfigurationModel.LoadedConfiguration.SetTemperatureLinks(channel, channel.masterController.masterControllerAddress, false, string.Empty, new ObservableCollection<int>());
        }

        /// <summary>
        /// Remove a channel from the list of the others
        /// </summary>
        public void RemoveFromAnchorList(Channel channelToRemove)
        {
            // The anchor is looked up from this instance's channel, not from channelToRemove, and
            // it must not be null; ClearLinkedChannel checks this before calling.
            Channel Anchor = channel.AnchoredTempChannel;
            Anchor.LinkedTempChannelList.Remove(channelToRemove.MyChannelNumber);
            if (Anchor.LinkedTempChannelList.Count == 0)
            {
                // False keeps the anchor's brush out of the pool here; the member's own
                // ClearColor, which runs next in ClearLinkedChannel, returns the same color when
                // asked to.
                Anchor.linkedTemperatureCommands.ClearAnchor(false);
            }
        }

        /// <summary>
        /// Populate the root channel with other channels in linked channel list checking by color
        /// </summary>
        public void PopulateLinkedTemperaturesByColor(Channels channelsToCheck)
        {
            foreach (Channel channelToCheck in channelsToCheck)
            {
                // Group membership is decided by equal color text, and the anchor itself is
                // excluded.
                if ((channel.TempColor).ToString() == channelToCheck.TempColor.ToString() && channel.MyChannelNumber != channelToCheck.MyChannelNumber)
                {
                    channel.LinkedTempChannelList.Add(channelToCheck.MyChannelNumber);
                    channelToCheck.AnchoredTempChannel = channel;
                }
            }
        }

        /// <summary>
        /// The color is reset first, then each member is cleared, and then the anchor flags are
        /// dropped and its configuration entry is rewritten.
        /// </summary>
        public void ClearAnchor(bool returnColor)
        {
            ClearColor(returnColor);
            RemoveAllChannelsLinkedToAnchor(returnColor);
            UnSetAnchor();
            ConfigurationModel.LoadedConfiguration.SetTemperatureLinks(channel, channel.masterController.masterControllerAddress, false, string.Empty, new ObservableCollection<int>());
        }

        /// <summary>
        /// Sets anchor properties back to default
        /// </summary>
        private void UnSetAnchor()
        {
            channel.IsTempAnchor = false;
            channel.AnchoredTempChannel = null;
        }

        /// <summary>
        /// Return color to stack and set color back to default
        /// </summary>
        private void ClearColor(bool returnColor)
        {
            if (returnColor)
            {
                LinkedColorStack.ReturnToList(channel.TempColor);
            }
            SetColorToDefault();
        }

        private void SetColorToDefault()
        {
            // Its text is "#00FFFFFF", which the color pools refuse to take back.
            channel.TempColor = new SolidColorBrush()
            {
                Opacity = 0,
                Color = Color.FromArgb(0, 255, 255, 255)
            };
        }

        #endregion Temperature Linking
    }
}
