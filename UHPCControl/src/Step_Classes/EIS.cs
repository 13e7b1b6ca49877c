/*
 * Runs an EIS step on one channel. On start or resume it marks the channel as an EIS step, records
 * a first data point, turns the channel LED yellow and asks the shared EISCommunicationService to
 * start a measurement on the channel's EIS device. On suspend, pause or end it asks the service to
 * stop before the base step logic runs. Whether a stop request is sent depends on the inherited
 * IsEisStopped flag.
 */
using UHPC_Control.Services;
using UHPC_Control.Services.EISServices;
using UHPC_Control.Utilites;
using Newtonsoft.Json;
using System.IO.Compression;
using UHPC_Control.Models;

namespace UHPC_Control.Step_Classes
{
    public class EIS : UHPCStep
    {
        /// <summary>
        /// Set from the same constructor argument as the inherited MyChannel; the methods below use
        /// the two interchangeably.
        /// </summary>
        private Channel channel;
        /// <summary>
        /// May be null; StartStep checks it before reading StepRemoved.
        /// </summary>
        private ProtocolStep protocolStep;

        public EIS(Channel myChannel, ProtocolStep p) : base(myChannel)
        {
            this.channel = myChannel;
            this.protocolStep = p;
        }

        public override void SuspendStep()
        {
            // EIS is stopped before the base suspend logic runs; pause and end below follow the
            // same order.
            StopEIS();
            base.SuspendStep();
        }

        protected override void BeginPauseStep(Measurement M)
        {
            StopEIS();
            base.BeginPauseStep(M);
        }

        public override void BeginEndStep(Measurement M)
        {
            StopEIS();
            base.BeginEndStep(M);
        }



        private void StopEIS()
        {
            // Stop_EIS is sent only while IsEisStopped is false, so repeated suspend, pause or end
            // calls send no second stop. Its argument order is UUID, line number, device name,
            // unlike Start_EIS.
            if (!IsEISDeviceDisconnected())
            {
                EISCommunicationService.INSTANCE.Stop_EIS(this.MyChannel.UUID, this.MyChannel.CurrentProtocolStep.LineNumber, this.MyChannel.EisDevice.DeviceName);
            }
        }

        /// <summary>
        /// Returns IsEisStopped unchanged: false while EIS has not been marked stopped, true once
        /// it has.
        /// </summary>
        private bool IsEISDeviceDisconnected()
        {
            if (!this.IsEisStopped) // Don't attempt to stop EIS again
            {
                return false;
            }
            return true;
        }

        public override void StartStep()
        {
            // A step flagged as removed completes at once without sending anything to the
            // hardware.
            if (this.protocolStep != null && this.protocolStep.StepRemoved)
            {
                this.RaiseStepComplete();
                return;
            }
            // Make sure the channel relay is open
            channel.masterController.SocketConnectionToEthernetController.PrioritySendBlock.Add("$" + (int.Parse(channel.ChannelNumber) - 1).ToString() + ",isolate,V,0");

            // Channel numbers are 1-based strings, while the isolate command above uses a
            // zero-based index: ChannelNumber "3" sends "$2,isolate,V,0".
            channel.StepTypeNum = StepType.EIS;
            channel.SaveFirstDataPoint(channel.masterController.currentControllerTime);
            // A suspended channel gets its step type and first data point set but no EIS start.
            if (!channel.IsSuspended)
            {
                channel.masterController.SocketConnectionToEthernetController.ChangeLED(int.Parse(channel.ChannelNumber), "Yellow");

                // Status is reset to NEW before every start request, here and in ResumeStep.
                this.EisStepStatus = EIS_STEP_STATUS.NEW;
                // Start EIS IV
                EISCommunicationService.INSTANCE.Start_EIS(this.MyChannel.EisDevice.DeviceName, this.MyChannel.UUID, this.MyChannel.CurrentProtocolStep.LineNumber);
            }
        }

        public override void ResumeStep()
        {
            channel.StepTypeNum = StepType.EIS;
            // Unlike StartStep, resume does not resend the isolate command and starts EIS without
            // checking IsSuspended.
            channel.ResumeChannelResetTimes(channel.masterController.currentControllerTime);
            channel.SaveFirstDataPoint(channel.masterController.currentControllerTime);
            channel.SaveNext = true;
            channel.masterController.SocketConnectionToEthernetController.ChangeLED(int.Parse(channel.ChannelNumber), "Yellow");

            this.EisStepStatus = EIS_STEP_STATUS.NEW;
            // Resume EIS IV
            EISCommunicationService.INSTANCE.Start_EIS(this.MyChannel.EisDevice.DeviceName, this.MyChannel.UUID, this.MyChannel.CurrentProtocolStep.LineNumber);
        }
    }
}
