/*
 * Runs a constant-power charge step on one channel. Starting isolates the channel, records a first
 * data point and, unless the channel is suspended, programs voltage, power and current; resuming
 * only turns the current back on.
 */
using UHPC_Control.Models;

namespace UHPC_Control.Step_Classes
{

	public class ConstantPowerCharge : UHPCStep
	{

		Channel channel;
		ProtocolStep protocolStep;
		public ConstantPowerCharge(Channel myChannel, ProtocolStep p) : base(myChannel)
		{
			channel = myChannel;
			protocolStep = p;
		}


		public override void StartStep()
		{
			if (protocolStep != null && protocolStep.StepRemoved)
			{
				this.RaiseStepComplete();
				return;
			}
			// The command uses a zero-based index, so channel "3" sends "$2,isolate,V,0".
			channel.masterController.SocketConnectionToEthernetController.PrioritySendBlock.Add("$" + (int.Parse(channel.ChannelNumber) - 1) + ",isolate,V,0");
			channel.StepTypeNum = StepType.ConstantPowerCH;
			channel.SaveFirstDataPoint(channel.masterController.currentControllerTime);
			if (!channel.IsSuspended)
			{
				// Charging starts only while the target voltage is above the measured one;
				// otherwise the target is already met and the step completes. A suspended channel
				// gets neither.
				if (ActualStepVoltage > MyChannel.VoltageValue)
				{
					SetVoltage(ActualStepVoltage);
					SetPower(ActualStepPower, ActualStepCurrent);
					SetAndTurnOnCurrent(ActualStepCurrent);
					channel.masterController.SocketConnectionToEthernetController.ChangeLED(int.Parse(channel.ChannelNumber), "Yellow");
				}
				else
				{
					this.RaiseStepComplete();
				}
			}

		}
		public override void ResumeStep()
		{
			channel.StepTypeNum = StepType.ConstantPowerCH;
			channel.ResumeChannelResetTimes(channel.masterController.currentControllerTime);
			var time = SetAndTurnOnCurrent(ActualStepCurrent);
			channel.ResumeChannelResetTimes(time);
			channel.SaveFirstDataPoint(time);
			channel.SaveNext = true;
			channel.masterController.SocketConnectionToEthernetController.ChangeLED(int.Parse(channel.ChannelNumber), "Red");
		}
	}
}
