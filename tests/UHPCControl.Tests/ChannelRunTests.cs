/*
 * Drives one channel of a MasterController against a StandIn controller process on a loopback
 * address, then checks two step routines that need no connection. The long test changes the shared
 * LoadedConfiguration after saving a copy, so Dispose can put back the eight flags it touched. It
 * also registers the controller with MasterControllerService, so Dispose must remove it before
 * disconnecting. Its three phases share one data file: the first Run writes the header, the
 * hand-built charge step adds rows, and the appended Run must keep both. Commands reaching the
 * process are checked by counting its output lines, and rows are read past the fixed header.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using UHPC_Control;
using UHPC_Control.Communication;
using UHPC_Control.Controls;
using UHPC_Control.Models;
using UHPC_Control.Models.PlotModels;
using UHPC_Control.Services;
using Xunit;
using static UHPCControl.Tests.StandIn;

namespace UHPCControl.Tests
{
    /// <summary>
    /// A channel on the controller stand-in: Run writing the data file's header, a step's current
    /// on the stand-in with suspend, resume and stop, the rows read back by AppendHelper, and
    /// Append Data continuing the file.
    ///
    /// Where WPF is missing (Mono here) UHPCStep.LoadStep cannot be compiled (it reads
    /// MainWindow.GlobalLimitsMap), so the run writes the header and stops at its first step.
    /// Stop, suspend and resume are then driven on a step object made here as the engine makes it
    /// after LoadStep.
    /// </summary>
    public class ChannelRunTests : IDisposable
    {
        /// <summary>
        /// Loopback address passed to the StandIn process with the controller port and given to the
        /// MasterController, so both use the same endpoint.
        /// </summary>
        private const string Ip = "127.0.0.71";
        // the stand-in runs 360 controller hours per real hour and its cells hold 0.02 Ah
        private const string CellCapacityAh = "0.02";

        /// <summary>
        /// A new Guid per test class instance keeps each test's files apart; Dispose deletes the
        /// whole folder.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), "ChannelRunTests_" + Guid.NewGuid().ToString("N"));
        private StandIn device;
        /// <summary>
        /// Set only by the long test; Dispose checks these fields for null because the other two
        /// tests leave them unset.
        /// </summary>
        private MasterController masterController;
        private ConfigurationModel savedConfiguration;

        private bool Received(string command) => Count(command) > 0;

        /// <summary>
        /// Counts exact matches of the line the StandIn process prints for each command it gets, so
        /// a command sent twice counts twice; Received is this count above zero.
        /// </summary>
        private int Count(string command) => device.Output.Count(l => l == "received " + command);

        /// <summary>
        /// Builds a control step with fixed step limits: 5 V and 2 A upper, and -40 to 100 for
        /// temperature. The limit test checks against these, for example a -3.0 A discharge reading
        /// is past the 2 A upper current.
        /// </summary>
        private static ProtocolStep Step(string label, int lineNumber, string current, string voltage)
        {
            LimitType limits = new LimitType(LimitLevel.STEP);
            limits.VoltageOperation.UpperValue = 5;
            limits.CurrentOperation.UpperValue = 2;
            limits.TempOperation.LowerValue = -40;
            limits.TempOperation.UpperValue = 100;
            ProtocolStep step = new ProtocolStep
            {
                ControlLabel = label,
                LineNumber = lineNumber,
                StepNumber = lineNumber,
                Current = current,
                Voltage = voltage,
                CurrentUnitSelected = GlobalData.CUA,
                HasCurrentAndVoltage = true,
                SLimits = limits,
                Conditions = new ObservableCollection<Condition>(),
                ChildControlList = new ObservableCollection<ProtocolStep>()
            };
            step.SetIsControlStep();
            return step;
        }

        private static string[] Rows(string path)
        {
            // Data rows only: the first 21 lines are the header, the same count the test takes as
            // the header. Blank lines are dropped so a trailing newline does not count as a row.
            return File.ReadAllLines(path).Skip(21).Where(l => l.Length > 0).ToArray();
        }

        [Fact]
        public void ChannelRunsSuspendsResumesStopsAndAppends()
        {
            Directory.CreateDirectory(folder);
            // LoadedConfiguration is shared by the whole program; a Copy is kept before any change
            // so Dispose can restore the flags even when an assertion fails.
            ConfigurationModel configuration = ConfigurationModel.LoadedConfiguration;
            savedConfiguration = configuration.Copy();
            // Switched off before any channel runs, so the data file below is written with these
            // settings; the column indices read later (2, 5, 14) assume no optional columns.
            configuration.DCOffsetChecked = false;
            configuration.DataDumpingChecked = false;
            configuration.SaveAllData = false;
            configuration.AppendChannelToEveryDataFile = false;
            configuration.AppendSystemNameToEveryDataFile = false;
            configuration.IncludeChamberTemperatureColumnInDataFile = false;
            configuration.IncludeResistorColumnInDataFile = false;
            configuration.SevenDayBackup = false;

            // The last argument is the cell capacity, the same 0.02 Ah later set as channel.Cap.
            device = new StandIn("ControllerDevice.exe", Ip + " " + SocketConnectionToEthernetController.Port + " 2 360 " + CellCapacityAh);
            masterController = new MasterController(new MasterControllerAddress(Ip, "Run Test System", Charger.TwoAmp, 2, new Dictionary<int, ChannelConfigurationModel>()));
            // the service's list holds the controller, as in the program (so nothing starts the configured ones)
            MasterControllerService.INSTANCE.ConnectedMasterControllers.Add(masterController);
            // Run must not start until the socket is up and channel 0 has a real reading, that is,
            // its voltage has left GlobalData.IdleValue.
            Assert.True(WaitFor(() => masterController.SocketConnectionToEthernetController.IsConnected() && masterController.channels[0].VoltageValue != GlobalData.IdleValue, 10), "no readings");

            Channel channel = masterController.channels[0];
            string dataFile = Path.Combine(folder, "cell1.csv");
            string protocolFile = Path.Combine(folder, "short.pro2");
            channel.Protocol = new ObservableCollection<ProtocolStep> { Step(GlobalData.CCCVCharge, 1, "0.05", "3.9") };
            // ProtocolNoLoops is built from this same one-step list so the two stay consistent.
            channel.ProtocolNoLoops = new ProtocolBuilder().buildProtocolNoLoops(channel.Protocol);
            channel.ProtocolFileNamePath = protocolFile;
            channel.ProtocolFileName = Path.GetFileName(protocolFile);
            channel.DataFileName = dataFile;
            channel.DataFileNameNoPath = Path.GetFileName(dataFile);
            // Mass and Cap go into the header; the checks below read Mass back as 2.5 and Cap as
            // the StartCapVariable value.
            channel.Mass = "2.500";
            channel.Cap = CellCapacityAh;
            channel.ActiveStep = 1;

            // 1. Run: the data file starts with its header, then the run stops at the first
            //    step, which cannot run here (see above), and turns the current off
            channel.Run(false);
            Assert.True(WaitFor(() => !channel.IsRunningOrSuspended, 30), "run did not stop");
            Assert.True(WaitFor(() => Received("$0,off") && Received("$0,led,Yellow"), 5), "current not turned off");

            // Index 0 holds the section tag and index 14 the format version; AppendHelper then
            // parses mass, protocol path and the stored protocol, whose single step must come back
            // as cccvCharge.
            string[] header = File.ReadAllLines(dataFile).Take(21).ToArray();
            Assert.Equal("[Summary]", header[0]);
            Assert.Equal(GlobalData.SaveFileHeaderVersion, header[14]);
            AppendHelper headerReader = new AppendHelper(dataFile);
            Assert.Equal(2.5, headerReader.GetMass());
            Assert.Equal(protocolFile, headerReader.GetProtocolPath());
            Assert.Equal(StepType.cccvCharge, headerReader.GetProtocolModel().ProtocolStepList.Single().StepType);

            // 2. A charge step (made as the engine makes it after LoadStep) on the stand-in:
            //    current on, suspend, resume, stop; rows written through the data file queue
            int rowsBefore = Rows(dataFile).Length;
            ProtocolStep chargeStep = Step(GlobalData.ConstantCurrentCharge, 2, "0.01", "4.1");
            // LoadStep does not run here, so the current, voltage and protocol it would set are
            // given directly; 0.01 A is half the cell's 0.02 Ah per hour.
            ConstantCurrentCharge charge = new ConstantCurrentCharge(channel, chargeStep) { ActualStepCurrent = 0.01, ActualStepVoltage = 4.1, protocol = chargeStep };
            channel.CurrentProtocolStep = chargeStep;
            channel.ActiveStep = 2;
            channel.step = charge;
            // All three start times take the controller's present time, so step, cycle and run
            // time count from the same instant.
            channel.RunStartTime = channel.StepStartTime = channel.CycleStartTime = masterController.currentControllerTime;
            channel.CalculatedStepCapacity = 0;
            channel.InError = false;
            // Run left the channel stopped in phase 1, so the running state is set by hand before
            // StartStep.
            channel.MyStatus = ChannelStatus.Running;
            charge.StartStep();

            // StartStep must send the voltage, output on, current and LED colour; only their
            // arrival is checked, not their order.
            Assert.True(WaitFor(() => Received("$0,voltage,4.1") && Received("$0,on") && Received("$0,current,0.01") && Received("$0,led,Red"), 5), "charge not started");
            Assert.True(WaitFor(() => Math.Abs(channel.CurrentValue - 0.01) < 0.0005, 5), "current not on: " + channel.CurrentValue);
            Assert.Equal("20mA", channel.Resistor);
            // At 360 controller hours per real hour, 0.0002 Ah at 0.01 A needs 0.02 controller
            // hours, about 0.2 s of real time.
            Assert.True(WaitFor(() => channel.CalculatedStepCapacity > 0.0002, 5), "no charge counted");
            channel.SaveData(channel.LastMeasurement);
            // the data file queue's timer writes a saved row 50 ms later; a flush at the same
            // moment (suspend, stop) can collide with it (FileQueue does not coordinate the two)
            Thread.Sleep(300);

            double stepStartBeforeSuspend = channel.StepStartTime;
            // Earlier off commands are counted first (phase 1 sent one), so the wait below needs a
            // new one from the suspend.
            int offs = Count("$0,off");
            channel.SuspendChannel(false);
            Assert.Equal(ChannelStatus.Suspended, channel.MyStatus);
            Assert.True(WaitFor(() => Count("$0,off") > offs && channel.CurrentValue == 0, 5), "suspend did not stop the current");
            Thread.Sleep(1000);

            channel.ResumeChannel();
            Assert.Equal(ChannelStatus.Running, channel.MyStatus);
            Assert.True(WaitFor(() => Math.Abs(channel.CurrentValue - 0.01) < 0.0005, 5), "resume did not start the current");
            // Resume moves StepStartTime forward by the suspended span; if times are in hours, 1 s
            // real at 360 times is 0.1, above the 0.05 threshold.
            Assert.True(channel.StepStartTime > stepStartBeforeSuspend + 0.05, "suspended time counted in the step time");
            Thread.Sleep(600);
            // A second hand-written row, after the resume.
            channel.SaveData(channel.LastMeasurement);
            Thread.Sleep(300);

            offs = Count("$0,off");
            // A stop from the application side returns the channel to Idle and drops its step
            // object.
            channel.StopChannel(false, ParentCaller.APP, false);
            Assert.Equal(ChannelStatus.Idle, channel.MyStatus);
            Assert.Null(channel.step);
            Assert.True(WaitFor(() => Count("$0,off") > offs && channel.CurrentValue == 0, 5), "stop did not stop the current");

            string[] rows = Rows(dataFile);
            // At least four new rows: the two SaveData rows plus the Suspended and Stopped rows
            // checked next; the message prints all rows to show what was written.
            Assert.True(rows.Length >= rowsBefore + 4, "rows missing: " + (rows.Length - rowsBefore) + "\n" + string.Join("\n", rows));
            // Column 14 holds the step position as its enum number, column 2 the step type and
            // column 5 the current in invariant culture.
            Assert.Contains(rows, r => r.Split(',')[14] == ((int)StepPosition.Suspended).ToString());
            string[] lastRow = rows.Last().Split(',');
            Assert.Equal(((int)StepPosition.Stopped).ToString(), lastRow[14]);
            Assert.Equal(((int)StepType.Charge).ToString(), lastRow[2]);
            Assert.Contains(rows, r => Math.Abs(double.Parse(r.Split(',')[5], CultureInfo.InvariantCulture) - 0.01) < 0.0005);

            AppendHelper rowReader = new AppendHelper(dataFile);
            // AppendHelper reads the last row: step 2 is the hand-built charge step, and its
            // cumulative capacity must match the channel's last measurement within 1e-6.
            Assert.Equal(2, rowReader.GetStepNum());
            Assert.Equal(channel.LastMeasurement.CumulativeCapacity, rowReader.GetCapacity(), 1e-6);
            // The start capacity is stored as a custom variable and must equal CellCapacityAh,
            // 0.02, to six decimals.
            Assert.Equal(double.Parse(CellCapacityAh, CultureInfo.InvariantCulture), rowReader.GetCustomVariables()[GlobalData.StartCapVariable].RealValue, 6);

            // 3. Append Data: the header and rows stay and the run continues from the file's last row
            string[] fileBefore = File.ReadAllLines(dataFile);
            channel.AppendDataFile = true;
            // With AppendDataFile set, Run takes its state from the file's last row instead of
            // writing a new header, and again stops at its first step.
            channel.Run(false);
            Assert.True(WaitFor(() => !channel.IsRunningOrSuspended, 30), "appended run did not stop");
            // Cycle count and cumulative capacity continue from the file, and the run start is set
            // back so elapsed controller time is at least the file's run time, with 1e-9 for
            // rounding.
            Assert.Equal(rowReader.GetCycleNum(), channel.MyCycleCount);
            Assert.Equal(rowReader.GetCapacity(), channel.CalculatedCumulativeCapacity, 6);
            Assert.True(masterController.currentControllerTime - channel.RunStartTime >= rowReader.GetRunTime() - 1e-9);
            // Everything written before the append must be unchanged and come first.
            Assert.Equal(fileBefore, File.ReadAllLines(dataFile).Take(fileBefore.Length).ToArray());
        }

        [Fact]
        public void StepLimitsCatchDischargeOverCurrentAndApplyTheOffsetOnlyWhenSwitchedOn()
        {
            Channel channel = new Channel { ChannelNumber = "1", DCOffset = 0.8 };
            channel.CurrentProtocolStep = Step(GlobalData.ConstantCurrentDischarge, 1, "1", "3");
            UHPCStep step = new ConstantCurrentDischarge(channel, channel.CurrentProtocolStep);

            // 3 A of discharge is over the step's 2 A
            Assert.True(step.CheckStepOperationLimits(3.5, 25, -3.0, false, true, false));
            // 4.5 V is under the step's 5 V while the stored offset is switched off, over it with the offset
            Assert.False(step.CheckStepOperationLimits(4.5, 25, -1.0, true, false, false));
            // Only switching UseDCOffset on applies the stored 0.8: 4.5 + 0.8 = 5.3 V, over the 5
            // V limit.
            channel.UseDCOffset = true;
            Assert.True(step.CheckStepOperationLimits(4.5, 25, -1.0, true, false, false));
        }

        [Fact]
        public void AVoltageTripOnFlatReadingsFallsBackToTheReadingsTime()
        {
            // Twelve points at a constant 3.0 V spaced 1/64 apart; none reaches the 2.9 V trip
            // level, so no crossing can be found among them.
            XYData xy = new XYData(10);
            for (int i = 0; i < 12; i++)
            {
                xy.AddData(i / 64.0, 3.0);
            }
            Measurement reading = new Measurement { TheTime = 100.125, RunTime = 0.125, StepTime = 0.125, Voltage = 3.0, Current = -1, StepCapacity = -0.125 };
            reading.VoltageLinkingList.Add(new VoltageLinkedMap { linked = true, voltageVal = 1.5 });

            xy.FillTripMeasurement(reading, out Measurement trip, 2.9, 100, 100);

            // The trip row keeps the reading's time and capacity but takes the trip voltage 2.9
            // instead of the measured 3.0.
            Assert.Equal(new[] { 100.125, 2.9, -0.125 }, new[] { trip.TheTime, trip.Voltage, trip.StepCapacity });
            Assert.Equal(1.5, trip.VoltageLinkingList.Single().voltageVal);
        }

        /// <summary>
        /// Runs after every test in this class, including the two that never set the fields, hence
        /// the null checks.
        /// </summary>
        public void Dispose()
        {
            // Only the eight flags the run test changed are copied back, not the whole
            // configuration.
            if (savedConfiguration != null)
            {
                ConfigurationModel configuration = ConfigurationModel.LoadedConfiguration;
                configuration.DCOffsetChecked = savedConfiguration.DCOffsetChecked;
                configuration.DataDumpingChecked = savedConfiguration.DataDumpingChecked;
                configuration.SaveAllData = savedConfiguration.SaveAllData;
                configuration.AppendChannelToEveryDataFile = savedConfiguration.AppendChannelToEveryDataFile;
                configuration.AppendSystemNameToEveryDataFile = savedConfiguration.AppendSystemNameToEveryDataFile;
                configuration.IncludeChamberTemperatureColumnInDataFile = savedConfiguration.IncludeChamberTemperatureColumnInDataFile;
                configuration.IncludeResistorColumnInDataFile = savedConfiguration.IncludeResistorColumnInDataFile;
                configuration.SevenDayBackup = savedConfiguration.SevenDayBackup;
            }
            if (masterController != null)
            {
                // Taken out of the shared service list first, so the next test starts without it.
                MasterControllerService.INSTANCE.ConnectedMasterControllers.Remove(masterController);
                masterController.Disconnect();
            }
            device?.Dispose();
            // Deletion errors are ignored so cleanup problems do not fail a test.
            try
            {
                Directory.Delete(folder, true);
            }
            catch (Exception)
            {
            }
        }
    }
}
