/*
 * Runs a constant-current charge on one channel. StartStep skips a removed protocol step, queues
 * an isolate command, marks the step as Charge and logs its first point. It then sets voltage and
 * current only if the target voltage is strictly above the measured one, and otherwise completes.
 * ResumeStep reapplies the outputs unconditionally.
 */
using System;
using UHPC_Control.Services;
using UHPC_Control.Utilites;

namespace UHPC_Control
{
    public class ConstantCurrentCharge : UHPCStep
    {

        private Channel channel;
        public ProtocolStep protocolStep;


        public ConstantCurrentCharge(Channel myChannel, ProtocolStep p) : base(myChannel)
        {
            this.channel = myChannel;
            this.protocolStep = p;
        }

        public override void StartStep()
        {
            if (this.protocolStep != null && this.protocolStep.StepRemoved)
            {
                RaiseStepComplete();
            }
            else
            {
                channel.masterController.SocketConnectionToEthernetController.PrioritySendBlock.Add("$" + ((int.Parse(channel.ChannelNumber) - 1).ToString()) + ",isolate," + "V" + ",0");
                channel.StepTypeNum = StepType.Charge;
                channel.SaveFirstDataPoint(channel.masterController.currentControllerTime);
                // A suspended channel still gets its step type and first data point, but this
                // method neither sets outputs nor completes it.
                if (channel.IsSuspended == false)
                {
                    // No tolerance is applied here, so a target equal to the measured voltage
                    // completes the step at once.
                    if (this.ActualStepVoltage > MyChannel.VoltageValue)
                    {
                        SetVoltage(this.ActualStepVoltage);
                        SetAndTurnOnCurrent(this.ActualStepCurrent);
                        channel.masterController.SocketConnectionToEthernetController.ChangeLED(Int32.Parse(channel.ChannelNumber), "Red");
                    }
                    else
                    {
                        RaiseStepComplete();
                    }
                }
            }
        }

        public override void ResumeStep()
        {
            channel.StepTypeNum = StepType.Charge;
            SetVoltage(ActualStepVoltage);
            // The value SetAndTurnOnCurrent returns is reused for the timer reset and the first
            // saved data point.
            double withSafetyFactor = SetAndTurnOnCurrent(ActualStepCurrent);
            channel.ResumeChannelResetTimes(withSafetyFactor);
            channel.SaveFirstDataPoint(withSafetyFactor);
            channel.SaveNext = true;
            channel.masterController.SocketConnectionToEthernetController.ChangeLED(Int32.Parse(channel.ChannelNumber), "Red");
        }

    }
}
