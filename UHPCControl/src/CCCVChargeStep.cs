/*
 * Drives one channel through a charge step with both a voltage and a current setpoint, choosing
 * the hold or current variant from InHold. StartStep completes at once for a removed protocol
 * step. Otherwise it queues an isolate command and records the step type and first data point.
 * Then, unless the channel is suspended, it sets the outputs or completes. ResumeStep reapplies
 * the outputs without those checks and reseeds timing and logging from SetAndTurnOnCurrent's
 * result.
 */
using UHPC_Control.Services;
using UHPC_Control.Utilites;

namespace UHPC_Control
{
    class CCCVChargeStep : UHPCStep
    {

        private Channel channel;
        public ProtocolStep protocolStep;

        public CCCVChargeStep(Channel myChannel, ProtocolStep p) : base(myChannel)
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
                // Channel numbers are one-based text but the command takes a zero-based index, so
                // ChannelNumber "3" queues "$2,isolate,V,0".
                channel.masterController.SocketConnectionToEthernetController.PrioritySendBlock.Add("$" + ((int.Parse(channel.ChannelNumber) - 1).ToString()) + ",isolate," + "V" + ",0");
                if (InHold)
                {
                    channel.StepTypeNum = StepType.cccvChargeHold;
                }
                else
                {
                    channel.StepTypeNum = StepType.cccvChargeCurrent;
                }
                channel.SaveFirstDataPoint(channel.masterController.currentControllerTime);
                if (channel.IsSuspended == false)
                {
                    // The step runs only while the target is above the measured voltage or within
                    // 0.005 of it. For example, a target of 4.200 against 4.197 starts, while a
                    // target of 4.100 against 4.197 completes the step.
                    if (this.ActualStepVoltage > MyChannel.VoltageValue || System.Math.Abs(ActualStepVoltage - MyChannel.VoltageValue) <= 0.005)
                    {
                        SetVoltage(this.ActualStepVoltage);
                        if (InHold == true && channel.CVCurrent != 0)
                        {
                            // In hold, a nonzero CVCurrent is turned into the current limit by
                            // DynamicCurrentUtils, while a zero CVCurrent falls back to the step
                            // current.
                            var maxHoldCurrent = DynamicCurrentUtils.INSTANCE.FetchMaxCurrentFromCurrent(channel.CVCurrent,this);
                            SetAndTurnOnCurrent(maxHoldCurrent);
                        }

                        else
                        {
                            SetAndTurnOnCurrent(ActualStepCurrent);
                        }
                        channel.masterController.SocketConnectionToEthernetController.ChangeLED(channel.ControlChannelNumber, "Red");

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
            SetVoltage(ActualStepVoltage);
            double withSafetyFactor;
            if (InHold)
            {
                channel.StepTypeNum = StepType.cccvChargeHold;
                var maxHoldCurrent = DynamicCurrentUtils.INSTANCE.FetchMaxCurrentFromCurrent(channel.CVCurrent,this);
                withSafetyFactor = SetAndTurnOnCurrent(maxHoldCurrent);
            }
            else
            {
                channel.StepTypeNum = StepType.cccvChargeCurrent;
                withSafetyFactor = SetAndTurnOnCurrent(ActualStepCurrent);
            }
            // The value returned by SetAndTurnOnCurrent, not the controller time used in
            // StartStep, seeds both the reset times and the first data point.
            channel.ResumeChannelResetTimes(withSafetyFactor);
            channel.SaveFirstDataPoint(withSafetyFactor);
            channel.SaveNext = true;
            channel.masterController.SocketConnectionToEthernetController.ChangeLED(int.Parse(channel.ChannelNumber), "Red");
        }

    }
}
