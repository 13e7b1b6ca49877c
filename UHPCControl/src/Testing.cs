/*
 * Holds one channel's data record and several simple protocol steps, plus a line fit used to
 * pinpoint trip crossings. Measurement carries a single sample and renders it as one
 * comma-separated data-file row. StepIncrement and Storage drive the Channel when a step starts or
 * resumes, and they raise completion through UHPCStep. XYData keeps a sliding window of (time,
 * value) pairs and fits a least-squares line. Its Fill methods invert that line to estimate when a
 * threshold was crossed, then build a Measurement copy adjusted back to that moment.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using System.Globalization;
using UHPC_Control.Utilites;
using UHPC_Control.Models;

namespace UHPC_Control
{
    /// <summary>
    /// Holds two independent flags. Each setter returns early when the value is unchanged, and no
    /// change notification is raised on any assignment.
    /// </summary>
    public class TestSaveOrEndStep
    {
        private bool endStep;
        private bool saveStep;

        public bool EndStep
        {
            get { return endStep; }
            set
            {
                if (value == endStep) return;
                endStep = value;
            }
        }

        public bool SaveStep
        {
            get { return saveStep; }
            set
            {
                if (value == saveStep) return;
                saveStep = value;
            }
        }
    }

    /// <summary>
    /// One sample from a channel. Its ToString output is the row written to the data file. XYData's
    /// Fill methods copy an instance and shift it to an interpolated trip time.
    /// </summary>
    public class Measurement
    {
        public int StepNumber { get; set; }
        public double Voltage { get; set; }
        public double Current { get; set; }
        public double Power { get; set; }
        public double Resistance { get; set; }
        public double RunTime { get; set; }
        public double StepTime { get; set; }
        public double CumulativeCapacity { get; set; }
        public double StepCapacity { get; set; }
        public StepType StepType { get; set; }
        public double Temperature { get; set; }
        public double LocalRTD { get; set; }
        /// <summary>
        /// Absolute time of the sample. The Fill methods treat it as run-relative time plus
        /// RunStartTime and compare it with their interpolated time.
        /// </summary>
        public double TheTime { get; set; }
        public double DeltaV { get; set; }
        public double DeltaI { get; set; }
        public double DeltaCap { get; set; }
        public double DeltaT { get; set; }
        public double Energy { get; set; }
        public double dVdt { get; set; }
        public double dIdt { get; set; }
        public StepPosition stepPosition { get; set; }
        public int CycleNumber { get; set; } = 1;
        public string CurrentResistor { get; set; } = string.Empty;
        public string ChamberTemperature { get; set; } = string.Empty;
        public string CustomVariablesString { get; set; } = string.Empty;
        public List<VoltageLinkedMap> VoltageLinkingList { get; set; } = new List<VoltageLinkedMap>();

        public Measurement()
        {
        }

        /// <summary>
        /// The list is assigned, not cloned, so the copy and the original share one
        /// VoltageLinkingList. stepPosition is not set here and keeps its default; the Fill methods
        /// set it afterward.
        /// </summary>
        public Measurement Copy()
        {
            return new Measurement
            {
                CycleNumber = this.CycleNumber,
                StepNumber = this.StepNumber,
                StepCapacity = this.StepCapacity,
                CumulativeCapacity = this.CumulativeCapacity,
                StepType = this.StepType,
                Voltage = this.Voltage,
                Current = this.Current,
                RunTime = this.RunTime,
                StepTime = this.StepTime,
                Temperature = this.Temperature,
                LocalRTD = this.LocalRTD,
                TheTime = this.TheTime,
                DeltaV = this.DeltaV,
                DeltaI = this.DeltaI,
                DeltaCap = this.DeltaCap,
                DeltaT = this.DeltaT,
                Energy = this.Energy,
                dVdt = this.dVdt,
                dIdt = this.dIdt,
                Power = this.Power,
                Resistance = this.Resistance,
                CurrentResistor = this.CurrentResistor,
                ChamberTemperature = this.ChamberTemperature,
                CustomVariablesString = this.CustomVariablesString,
                VoltageLinkingList = this.VoltageLinkingList
            };
        }

        public override string ToString()
        {
            string voltStr = "";
            string localRtdStr = "";
            string linkedVoltageStr = "";
            // Both voltage and Temperature are formatted up front. localRtdStr holds Temperature,
            // and LocalRTD is formatted separately in the column after it.
            voltStr = this.Voltage.ToString("0.00000000");
            localRtdStr = this.Temperature.ToString("0.000");
            if(VoltageLinkingList != null)
            {
                // Each map adds exactly one column whether or not it is linked, so the column
                // count stays fixed. For example, a linked 3.2 followed by an unlinked map appends
                // ",3.20000000,".
                foreach (var map in VoltageLinkingList)
                {
                    if (map.linked)
                    {
                        linkedVoltageStr = linkedVoltageStr + "," + map.voltageVal.ToString("0.00000000");
                    }
                    else
                    {
                        linkedVoltageStr = linkedVoltageStr + ",";
                    }
                }
            }

            // These optional columns depend on the loaded configuration, so rows written under
            // different settings can have different column counts.
            string CurrentResistorString = ConfigurationModel.LoadedConfiguration.IncludeResistorColumnInDataFile ? ("," + this.CurrentResistor) : "";
            string ChamberTemperatureString = ConfigurationModel.LoadedConfiguration.IncludeChamberTemperatureColumnInDataFile ? ("," + this.ChamberTemperature) : "";
            // The format for Current comes from the active current resistor, so its precision can
            // vary from row to row.
            string currentAccuracyString = DynamicCurrentUtils.INSTANCE.GetCurrentAccuracyFromResistor(this.CurrentResistor);

            // The timestamp is the wall clock at the moment of formatting, not TheTime. StepNumber
            // is written plus one, so step 0 appears as 1. CustomVariablesString is appended with
            // no separator, so any leading comma must already be in that string.
            return DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "," + this.CycleNumber.ToString() + "," + ((int)this.StepType).ToString() + "," + this.RunTime.ToString("0.0000000")
                    + "," + this.StepTime.ToString("0.0000000") + "," + this.Current.ToString(currentAccuracyString) + "," + voltStr + "," + this.CumulativeCapacity.ToString("0.00000000") + "," + localRtdStr + "," + this.LocalRTD.ToString("0.000") + ","
                    + this.Energy.ToString("0.00000000") + "," + this.dVdt.ToString("0.00000000") + "," + this.dIdt.ToString("0.00000000") + "," +
                    (this.StepNumber + 1).ToString() + "," + ((int)this.stepPosition).ToString() + "," + this.Power.ToString("0.00000000") + this.CustomVariablesString
                    + ChamberTemperatureString + CurrentResistorString + linkedVoltageStr;
        }
    }

    public class StepIncrement : UHPCStep
    {
        private Channel channel;
        private ProtocolStep protocolStep;

        public StepIncrement(Channel myChannel, ProtocolStep p) : base(myChannel)
        {
            channel = myChannel;
            protocolStep = p;
        }

        /// <summary>
        /// A removed step completes at once. Otherwise the cycle count is advanced, and the step
        /// completes immediately unless the channel is suspended. In that case, next-step checking
        /// is disabled and completion waits for ResumeStep.
        /// </summary>
        public override void StartStep()
        {
            if (protocolStep != null && protocolStep.StepRemoved)
            {
                this.RaiseStepComplete();
                return;
            }
            channel.StepTypeNum = StepType.Increment;
            if (channel != null) channel.IncrementCycle();
            if (!channel.IsSuspended)
            {
                this.RaiseStepComplete();
                return;
            }
            else
            {
                channel.CanCheckForNextStepStart = false;
            }
        }

        public override void ResumeStep()
        {
            this.RaiseStepComplete();
        }
    }

    public class StepRepeat : UHPCStep
    {
        internal int RepeatCount;

        public StepRepeat(Channel myChannel) : base(myChannel)
        {
        }

        public override void ResumeStep()
        {
        }

        public override void StartStep()
        {
        }
    }

    public class Storage : UHPCStep
    {
        private Channel channel;
        private ProtocolStep protocolStep;

        public Storage(Channel myChannel, ProtocolStep p) : base(myChannel)
        {
            channel = myChannel;
            protocolStep = p;
        }

        /// <summary>
        /// Like StepIncrement, a removed step completes at once. Otherwise the step is only set up
        /// here and does not raise completion itself.
        /// </summary>
        public override void StartStep()
        {
            if (protocolStep != null && protocolStep.StepRemoved)
            {
                this.RaiseStepComplete();
                return;
            }
            // The controller command uses a zero-based channel index, so ChannelNumber "1" becomes
            // "$0,isolate,V,0". int.Parse throws if ChannelNumber is not an integer string. The
            // command is sent through the priority queue ahead of the rest of the setup.
            channel.masterController.SocketConnectionToEthernetController.PrioritySendBlock.Add("$" + (int.Parse(channel.ChannelNumber) - 1).ToString() + ",isolate,V,0");
            channel.StepTypeNum = StepType.Storage;
            channel.SaveFirstDataPoint(channel.masterController.currentControllerTime);
            channel.masterController.SocketConnectionToEthernetController.ChangeLED(int.Parse(channel.ChannelNumber), "Yellow");
        }

        /// <summary>
        /// Resuming does not resend the isolate command. It resets the channel's timing to the
        /// current controller time, records a fresh first point, and sets SaveNext.
        /// </summary>
        public override void ResumeStep()
        {
            channel.StepTypeNum = StepType.Storage;
            channel.ResumeChannelResetTimes(channel.masterController.currentControllerTime);
            channel.SaveFirstDataPoint(channel.masterController.currentControllerTime);
            channel.SaveNext = true;
            channel.masterController.SocketConnectionToEthernetController.ChangeLED(int.Parse(channel.ChannelNumber), "Yellow");
        }
    }

    public class TextInputToVisibilityConverter : IMultiValueConverter
    {
        /// <summary>
        /// values[0] is true when there is no text. The result is Collapsed when text is present or
        /// the filename is accepted, and Visible otherwise. If either value is not a bool, for
        /// example an unset binding value, the result is also Visible.
        /// </summary>
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            if ((values[0] is bool) && (values[1] is bool))
            {
                bool hasText = !(bool)values[0];
                bool hasAcceptedFilename = (bool)values[1];
                if (hasAcceptedFilename || hasText)
                    return Visibility.Collapsed;
            }
            return Visibility.Visible;
        }
        /// <summary>
        /// The conversion is one-way only.
        /// </summary>
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }

    public class XYData
    {
        private double Slope;
        private double Intercept;
        /// <summary>
        /// Window size. The queues grow to MaxSize + 1 entries, because trimming happens only when
        /// Count already exceeds MaxSize, before the new pair is added.
        /// </summary>
        public int MaxSize;
        /// <summary>
        /// Counts the leading samples discarded after construction or Reset. The first four AddData
        /// calls are neither stored nor fitted.
        /// </summary>
        private int IgnorePts;

        private Queue<double> MyTimes = new Queue<double>();
        private Queue<double> MyVolts = new Queue<double>();
        /// <summary>
        /// Index of the last stored pair, which is always Count - 1. It starts at -1 so the first
        /// stored pair gets index 0.
        /// </summary>
        private int Pts = -1;

        internal XYData(int MovingAverageSize)
        {
            MaxSize = MovingAverageSize;
        }

        /// <summary>
        /// Returns the object to its constructed state, so the next four samples are skipped again.
        /// </summary>
        internal void Reset()
        {
            MyTimes.Clear();
            MyVolts.Clear();
            Slope = 0;
            Intercept = 0;
            Pts = -1;
            IgnorePts = 0;
        }

        /// <summary>
        /// Returns the fitted value at NewTime once enough data exists, and the raw value
        /// otherwise. With one stored pair the denominator is zero, so the slope is 0 and the raw
        /// value comes back.
        /// </summary>
        internal double AddData(double NewTime, double NewVolt)
        {
            double X, Y, TheSumX = 0, TheSumY = 0, TheSumXY = 0, TheSumXSq = 0, SqSumX, NxSum, Denom;

            if (IgnorePts > 3)
            {
                // For example, with MaxSize 10 and 11 pairs stored, one pair is dropped before the
                // new one is added, which keeps the count at 11.
                if (MyTimes.Count > this.MaxSize)
                {
                    MyTimes.Dequeue();
                    MyVolts.Dequeue();
                    Pts -= 1;
                }

                MyTimes.Enqueue(NewTime);
                MyVolts.Enqueue(NewVolt);
                Pts += 1;
                // The fourth stored pair is returned raw without running the fit.
                if (Pts == 3)
                {
                    return NewVolt;
                }

                try
                {
                    // Perform Linear Regression Here
                    for (int i = 0; i <= Pts; i++)
                    {
                        X = MyTimes.ElementAt(i);
                        Y = MyVolts.ElementAt(i);
                        TheSumX += X;
                        TheSumY += Y;
                        TheSumXY = TheSumXY + X * Y;
                        TheSumXSq = TheSumXSq + X * X;
                    }

                    // This is the standard least-squares fit: slope = (nΣxy − ΣxΣy) / (nΣx² −
                    // (Σx)²), and intercept = (Σy − slope·Σx) / n, where n is the number of stored
                    // pairs.
                    SqSumX = TheSumX * TheSumX;
                    double TheSumXsumY = TheSumX * TheSumY;
                    NxSum = MyTimes.Count * TheSumXY;
                    double NxSumSq = MyTimes.Count * TheSumXSq;
                    double XySum = NxSum - TheSumXsumY;
                    double XSqSumSq = NxSumSq - SqSumX;
                    Denom = (NxSumSq - SqSumX);

                    // Calculate the Slope & Y-Intercept
                    if (Denom != 0)
                    {
                        Slope = XySum / XSqSumSq;
                    }
                    else
                    {
                        Slope = 0.0;
                    }

                    Intercept = (TheSumY - Slope * TheSumX) / MyTimes.Count;

                    // Calculate the Y(Volts) for X(Time) on the Line
                    return Slope * NewTime + Intercept;
                }
                catch (Exception ex)
                {
                    // -9999 signals a failed fit to the caller instead of a real value.
                    return -9999;
                }
            }

            else
            {
                IgnorePts += 1;
                return NewVolt;
            }
        }

        /// <summary>
        /// Inverts the fitted line to find the time at which the value equals ForY. The stored Y
        /// values must be the same quantity as ForY, whether voltage, step time or capacity. This
        /// call also overwrites the stored Slope and Intercept.
        /// </summary>
        internal double CalculateXValue(double ForY)
        {
            double X, Y, TheSumX = 0, TheSumY = 0, TheSumXY = 0, TheSumXSq = 0;

            try
            {
                // Perform Linear Regression Here
                try
                {
                    for (int i = 0; i <= Pts; i++)
                    {
                        X = MyTimes.ElementAt(i);
                        Y = MyVolts.ElementAt(i);
                        TheSumX += X;
                        TheSumY += Y;
                        TheSumXY = TheSumXY + X * Y;
                        TheSumXSq = TheSumXSq + X * X;
                    }

                    // Double division does not throw, so a zero denominator yields NaN or infinity
                    // here instead of reaching the catch. An empty window gives 0/0, which is NaN.
                    Slope = (MyTimes.Count * TheSumXY - TheSumX * TheSumY) / (MyTimes.Count * TheSumXSq - TheSumX * TheSumX);

                    Intercept = (TheSumY - Slope * TheSumX) / MyTimes.Count;

                    // Flat readings give a zero slope and an infinite time; the callers fall back to the reading's time on NaN.
                    double Xval = (ForY - Intercept) / Slope;
                    return double.IsInfinity(Xval) ? double.NaN : Xval;
                }
                catch (Exception ex)
                {
                    // If the fit throws, the last stored time is used. If that also throws because
                    // the queue is empty, the outer catch returns 0.0.
                    return MyTimes.ElementAt(MyTimes.Count - 1);
                }
            }
            catch (Exception ex)
            {
                return 0.0;
            }
        }

        /// <summary>
        /// Times in the window are run-relative, so the interpolated time is shifted by
        /// RunStartTime to match TheTime. If there is no usable crossing, the sample's own RunTime
        /// is used instead.
        /// </summary>
        internal void FillTripMeasurement(Measurement M1,out Measurement M2, double VTrip, double RunStartTime, double StepStartTime)
        {
            double Xval = this.CalculateXValue(VTrip);
            if(double.IsNaN(Xval))
            {
                Xval = M1.RunTime;
            }
            Xval = Xval + RunStartTime;
            M2 = M1.Copy();
            M2.TheTime = Xval;
            M2.StepTime = Xval - StepStartTime;
            M2.Voltage = VTrip;
            double originalSCap = M1.StepCapacity;
            // Capacity is backed off by current times the time gap. For example, with TheTime
            // 100.0, an interpolated time of 99.5 and Current 2, both capacities drop by 1.0.
            M2.StepCapacity = M1.StepCapacity - (M1.TheTime - Xval) * M1.Current;
            M2.CumulativeCapacity = M1.CumulativeCapacity - (M1.TheTime - Xval) * M1.Current;
            // Energy changes by the capacity change times M1's voltage, not VTrip.
            // CheckInterpolatedResults may then alter M2 through the ref parameter before the
            // point is marked as the trip.
            M2.Energy = M1.Energy + (M2.StepCapacity - originalSCap) * M1.Voltage;
            HelperMethods.CheckInterpolatedResults(M1, ref M2);
            M2.stepPosition = StepPosition.Trip;
        }

        /// <summary>
        /// Step time is set exactly to the threshold rather than derived from the interpolated
        /// time. No StepStartTime is needed for that reason.
        /// </summary>
        internal void FillStepTimeTripMeasurement(Measurement M1, out Measurement M2, double StepTrip, double RunStartTime)
        {
            double Xval = this.CalculateXValue(StepTrip);
            if (double.IsNaN(Xval))
            {
                Xval = M1.RunTime;
            }
            Xval = Xval + RunStartTime;
            M2 = M1.Copy();
            M2.TheTime = Xval;
            M2.StepTime = StepTrip;
            double originalSCap = M1.StepCapacity;
            M2.StepCapacity = M1.StepCapacity - (M1.TheTime - Xval) * M1.Current;
            M2.CumulativeCapacity = M1.CumulativeCapacity - (M1.TheTime - Xval) * M1.Current;
            M2.Energy = M1.Energy + (M2.StepCapacity - originalSCap) * M1.Voltage;
            HelperMethods.CheckInterpolatedResults(M1, ref M2);
            M2.stepPosition = StepPosition.Trip;
        }

        internal void FillStepCapTripMeasurement(Measurement M1, out Measurement M2, double CapTrip, double RunStartTime, double StepStartTime, double stepStartCapacity, bool isDischarging)
        {
            double Xval = this.CalculateXValue(CapTrip);
            if (double.IsNaN(Xval))
            {
                Xval = M1.RunTime;
            }
            Xval = Xval + RunStartTime;
            M2 = M1.Copy();
            M2.TheTime = Xval;
            M2.StepTime = Xval - StepStartTime;
            double originalSCap = M1.StepCapacity;
            // Capacity is set directly from the threshold, with the sign following the current
            // direction. For example, CapTrip 0.5, stepStartCapacity 2.0 and discharging gives
            // StepCapacity -0.5 and CumulativeCapacity 1.5.
            M2.StepCapacity = isDischarging ? (-1.0 * CapTrip) : CapTrip;
            M2.CumulativeCapacity = isDischarging ? (-1.0 * CapTrip + stepStartCapacity) : (CapTrip + stepStartCapacity);
            M2.Energy = M1.Energy + (M2.StepCapacity - originalSCap) * M1.Voltage;
            HelperMethods.CheckInterpolatedResults(M1, ref M2);
            M2.stepPosition = StepPosition.Trip;
        }

        internal void FillCumulativeCapTripMeasurement(Measurement M1, out Measurement M2, double CapTrip, double RunStartTime, double StepStartTime, double stepStartCapacity, bool isDischarging)
        {
            double Xval = this.CalculateXValue(CapTrip);
            if (double.IsNaN(Xval))
            {
                Xval = M1.RunTime;
            }
            Xval = Xval + RunStartTime;
            M2 = M1.Copy();
            M2.TheTime = Xval;
            M2.StepTime = Xval - StepStartTime;
            double originalSCap = M1.StepCapacity;
            // The cumulative value is the threshold itself, and step capacity is what was added
            // since the step began. For example, CapTrip 3.0 with stepStartCapacity 2.0 or -2.0
            // gives StepCapacity 1.0.
            M2.StepCapacity = CapTrip - Math.Abs(stepStartCapacity);
            M2.CumulativeCapacity = CapTrip;
            M2.Energy = M1.Energy + (M2.StepCapacity - originalSCap) * M1.Voltage;
            HelperMethods.CheckInterpolatedResults(M1, ref M2);
            M2.stepPosition = StepPosition.Trip;
        }
    }
}
