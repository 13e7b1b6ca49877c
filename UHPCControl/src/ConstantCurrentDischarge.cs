/*
 * Runs a constant-current step on a channel, alongside a small bounded queue meant for averages.
 * FixedSizedQueue adds each item, then drops the oldest ones under a lock until Count is back
 * within Limit. StartStep isolates the channel and marks it as a discharge step. Unless the
 * channel is suspended, it applies the step's voltage and current only when the target voltage is
 * below the channel's present voltage. ResumeStep re-applies the same settings and passes the
 * returned resistance into the channel's resume bookkeeping.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;

namespace UHPC_Control
{
    public class FixedSizedQueue<T> //handy class to have for calculating averages (e.g. resistance during a step)
    {
        ConcurrentQueue<T> q = new ConcurrentQueue<T>();
        private object lockObject = new object();
        public int Limit { get; set; }
        public void Enqueue(T obj)
        {
            q.Enqueue(obj);
            // Trimming runs under the lock so concurrent adds cut the queue down to Limit one
            // oldest item at a time; with Limit left at 0, every add empties the queue again.
            lock (lockObject)
            {
                T overflow;
                while (q.Count > Limit && q.TryDequeue(out overflow)) ;
            }
        }
        public T GetFirstAdded()
        {
            // Index 0 is the oldest item still kept; this throws on an empty queue.
            return (q.ElementAt(0));
        }
        public double CalculateSum()
        {
            double total = 0.0;
            foreach (double d in (q.ToList() as List<double>))
                total += d;
            return total;
        }
        public List<T> ToList()
        {
            return q.ToList();
        }
        public int Count()
        {
            return q.Count;
        }
    }
    public class ConstantCurrentDischarge : UHPCStep // this type has functionality for constant current charging and discharging
    {
        Channel channel;
        public ProtocolStep protocolStep;
        public ConstantCurrentDischarge(Channel myChannel, ProtocolStep p)
            : base(myChannel)
        {
            channel = myChannel;
            protocolStep = p;
        }

        public override void StartStep() // this step is used for both charging and discharging
        {
            // A removed step completes at once without sending anything to the hardware.
            if (protocolStep != null && protocolStep.StepRemoved) { RaiseStepComplete(); return; }
            // The command uses a zero-based index, so channel "3" sends "$2,isolate,V,0".
            channel.masterController.SocketConnectionToEthernetController.PrioritySendBlock.Add("$" + (int.Parse(channel.ChannelNumber) - 1).ToString() + ",isolate,V," + 0);
            channel.StepTypeNum = StepType.Discharge;
            channel.SaveFirstDataPoint(channel.masterController.currentControllerTime);
            if (!channel.IsSuspended)
            {
                // If the target voltage is at or above the present voltage there is nothing to
                // discharge, so the step completes immediately.
                if (ActualStepVoltage < MyChannel.VoltageValue)
                {
                    SetVoltage(ActualStepVoltage);
                    SetAndTurnOnCurrent(ActualStepCurrent); // (-) value for discharge 
                    channel.masterController.SocketConnectionToEthernetController.ChangeLED(int.Parse(channel.ChannelNumber), "Green");
                }
                else
                {
                    RaiseStepComplete();
                }
            }
        }
        public override void ResumeStep()
        {
            channel.StepTypeNum = StepType.Discharge;
            SetVoltage(ActualStepVoltage);
            // The resistance returned here seeds the resumed timing and the first saved data
            // point.
            double resistance = SetAndTurnOnCurrent(ActualStepCurrent); // (-) value for discharge    
            channel.ResumeChannelResetTimes(resistance);
            channel.SaveFirstDataPoint(resistance);
            channel.SaveNext = true;
            channel.masterController.SocketConnectionToEthernetController.ChangeLED(int.Parse(channel.ChannelNumber), "Green");
        }
    }
}
