/*
 * Runs a set-temperature step on one channel. Start and resume both record the step type and the
 * first data point at the controller's current time. Unless StartStep finds the channel suspended,
 * they light its LED yellow and either set the target now or, with chamber synchronization on,
 * mark the step as waiting.
 */
using UHPC_Control.Models;
using UHPC_Control.Services;

namespace UHPC_Control
{
    public class SetTemperature : UHPCStep
    {
        private Channel channel;
        private ProtocolStep protocolStep;

        public SetTemperature(Channel myChannel, ProtocolStep p) : base(myChannel)
        {
            channel = myChannel;
            protocolStep = p;
        }
        public override void StartStep()
        {
            // A step marked removed finishes at once, without sending anything to the controller.
            if (protocolStep != null && protocolStep.StepRemoved)
            {
                this.RaiseStepComplete();
                return;
            }
            SetTemperatureStepEndBegan = false;
            // Channel numbers are 1-based strings, while the command takes a 0-based index:
            // channel "3" sends "$2,isolate,V,0". int.Parse throws on a non-numeric number.
            channel.masterController.SocketConnectionToEthernetController.PrioritySendBlock.Add("$" + (int.Parse(channel.ChannelNumber) - 1) + ",isolate,V,0");
            channel.StepTypeNum = StepType.SetTemperature;
            channel.SaveFirstDataPoint(channel.masterController.currentControllerTime);
            // A suspended channel keeps the recorded step type but gets no temperature target and
            // no LED change.
            if (!channel.IsSuspended)
            {
                if(ConfigurationModel.LoadedConfiguration.EnableThermalChamberChannelSynchronization)
                {
                    this.WaitingForSetTemperature = true;
                }
                else
                {
                    SetTemp(ActualTemperatureTarget);
                }
                channel.masterController.SocketConnectionToEthernetController.ChangeLED(int.Parse(channel.ChannelNumber), "Yellow");
            }
        }
        /// <summary>
        /// Resuming sends no isolate command and checks neither StepRemoved nor IsSuspended. It
        /// resets the channel's times before saving the first data point and sets SaveNext.
        /// </summary>
        public override void ResumeStep()
        {
            channel.StepTypeNum = StepType.SetTemperature;
            channel.ResumeChannelResetTimes(channel.masterController.currentControllerTime);
            channel.SaveFirstDataPoint(channel.masterController.currentControllerTime);
            channel.SaveNext = true;
            if (ConfigurationModel.LoadedConfiguration.EnableThermalChamberChannelSynchronization)
            {
                this.WaitingForSetTemperature = true;
            }
            else
            {
                SetTemp(ActualTemperatureTarget);
            }
            channel.masterController.SocketConnectionToEthernetController.ChangeLED(int.Parse(channel.ChannelNumber), "Yellow");
        }
    }
}
