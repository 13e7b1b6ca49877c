using UHPC_Control.Services;
using UHPC_Control.Utilites;

namespace UHPC_Control
{
    /// <summary>
    /// CCCV means the Power Supply is waiting until it gets to the desired CV Voltage. During that time, it discharges at the CV Current and measures the current until it gets to the CC Current. It the changes to descharging at CC current. 
    /// Example of this is in our ARC discharge. We put the Power supply in CCCV mode where we define a 2.8V cv voltage and a 5.7A cc current. Then, we start dischargin at CCCV mode
    /// Then the power supply configures to 2.8V battery, but CV according to CV Current and CC thereafter because the desired voltage cannot be reached while duscharging according to the CV Current configuration
    /// </summary>
    public class CCCVDischarge : UHPCStep
    {

        private Channel channel;
        public ProtocolStep protocolStep;

        public CCCVDischarge(Channel myChannel, ProtocolStep p) : base(myChannel)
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
                if (InHold)
                {
                    channel.StepTypeNum = StepType.cccvDischargeHold;
                }
                else
                {
                    channel.StepTypeNum = StepType.cccvDischargeCurrent;
                }
                channel.SaveFirstDataPoint(channel.masterController.currentControllerTime);
                if (channel.IsSuspended == false)
                {
                    if (this.ActualStepVoltage < MyChannel.VoltageValue || System.Math.Abs(ActualStepVoltage - MyChannel.VoltageValue) <= 0.005)
                    {
                        SetVoltage(this.ActualStepVoltage);
                        if (InHold == true && channel.CVCurrent != 0)
                        {
                            var maxHoldCurrent = DynamicCurrentUtils.INSTANCE.FetchMaxCurrentFromCurrent(channel.CVCurrent,this);
                            SetAndTurnOnCurrent(maxHoldCurrent);
                        }

                        else
                        {
                            SetAndTurnOnCurrent(ActualStepCurrent);
                        }

                        channel.masterController.SocketConnectionToEthernetController.ChangeLED(int.Parse(channel.ChannelNumber), "Green");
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
                channel.StepTypeNum = StepType.cccvDischargeHold;
                var maxHoldCurrent = DynamicCurrentUtils.INSTANCE.FetchMaxCurrentFromCurrent(channel.CVCurrent,this);
                withSafetyFactor = SetAndTurnOnCurrent(maxHoldCurrent);
            }
            else
            {
                channel.StepTypeNum = StepType.cccvDischargeCurrent;
                withSafetyFactor = SetAndTurnOnCurrent(ActualStepCurrent);
            }
            channel.ResumeChannelResetTimes(withSafetyFactor);
            channel.SaveFirstDataPoint(withSafetyFactor);
            channel.SaveNext = true;
            channel.masterController.SocketConnectionToEthernetController.ChangeLED(int.Parse(channel.ChannelNumber), "Green");
        }

    }
}
