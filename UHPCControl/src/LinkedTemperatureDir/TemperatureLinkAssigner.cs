using FirstFloor.ModernUI.Windows.Controls;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Media;
using UHPC_Control.Controls;
using UHPC_Control.Models;
using UHPC_Control.Services;

namespace UHPC_Control.LinkedTemperatureDir
{
    public class TemperatureLinkAssigner
    {

        private Brush linkedTempColor;
        private int ChannelNumberAnchor;
        private ObservableCollection<int> linkedChannelList;
        public TemperatureLinkAssigner(LinkedTemperature linkedTemperature)
        {
            linkedTempColor = linkedTemperature.GetColor();
            ChannelNumberAnchor = linkedTemperature.GetAnchor();
            linkedChannelList = linkedTemperature.GetChannelList();

        }


        public void Run()
        {

            Channel ChannelAnchor = GetChannel(ChannelNumberAnchor);
            MasterController mc = MasterControllerService.INSTANCE.GetSelectedMasterController();
            
            RemoveAllConnectionFromSelectedChannels();
            AnchorChannels(linkedChannelList, ChannelAnchor, linkedTempColor);
            AssignListToAnchor(linkedChannelList, ChannelNumberAnchor);
            LinkedColorStack.UseColor(linkedTempColor);

            // Save to configuration
            ConfigurationModel.LoadedConfiguration.SetTemperatureLinks(ChannelAnchor, mc.masterControllerAddress, 
                true, linkedTempColor.ToString(), 
                new ObservableCollection<int>(linkedChannelList.Where(ch => ch != ChannelNumberAnchor)));
            foreach (int linkedChannelNumber in linkedChannelList)
            {
                if (linkedChannelNumber != ChannelNumberAnchor)
                {
                    Channel linkedChannel = GetChannel(linkedChannelNumber);
                    ConfigurationModel.LoadedConfiguration.SetTemperatureLinks(linkedChannel, mc.masterControllerAddress,
                        false, linkedTempColor.ToString(),
                        new ObservableCollection<int>());
                }
            }
            
        }


        private void RemoveAnchorFromLinkedTempList()
        {
            linkedChannelList.Remove(ChannelNumberAnchor);
        }

        private void RemoveAllConnectionFromSelectedChannels()
        {
            foreach (int chanNum in linkedChannelList)
            {
                Channel ch = GetChannel(chanNum);
                if (ch.IsTempAnchor)
                {
                    ch.linkedTemperatureCommands.ClearAnchor(true);
                }
                else
                {
                    ch.linkedTemperatureCommands.ClearLinkedChannel(true);
                }
            }
        }


        // Based all other available channels inside linkedChannelList 
        // to Channel Anchor.
        /// <summary>
        /// Loop inside linkedChannelList and assign Channel Anchor from LinkedTemperature.
        /// Assign TempColor to anchor and linked channel.
        /// </summary>
        /// <param name="linkedChannelList"></param>
        /// <param name="Anchor">Channel object of Channel Anchor</param>
        /// <param name="linkedTempColor">Selected color stored in LinkedTemperature, if any.</param>
        public void AnchorChannels(ObservableCollection<int> linkedChannelList, Channel Anchor, Brush linkedTempColor)
        {
            foreach (int chanNum in linkedChannelList)
            {
                if (chanNum != Anchor.MyChannelNumber)
                {
                    GetChannel(chanNum).AnchoredTempChannel = Anchor;
                }

                GetChannel(chanNum).TempColor = linkedTempColor;

            }
        }
        /// <summary>
        /// Assign linkedChannelList to anchor then remove Anchor from linkedChannelList.
        /// because linkedChannelList may contain anchor.
        /// </summary>
        /// <param name="linkedChannelList"></param>
        /// <param name="ChannelNumberAnchor"></param>
        private void AssignListToAnchor(ObservableCollection<int> linkedChannelList, int ChannelNumberAnchor)
        {
            GetChannel(ChannelNumberAnchor).LinkedTempChannelList = linkedChannelList;
            RemoveAnchorFromLinkedTempList();

        }



        /// <summary>
        /// Get Channel of the selected master controller by its one-based number.
        /// </summary>
        /// <param name="ChanneNumber"> Channel number obtained from User input in LinkedTemperature</param>
        /// <returns></returns>
        private Channel GetChannel(int ChanneNumber)
        {
            return MasterControllerService.INSTANCE.GetSelectedMasterController().channels[ChanneNumber - 1];
        }
    }
}
