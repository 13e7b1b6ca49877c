using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using UHPC_Control;
using UHPC_Control.Communication;
using UHPC_Control.Controls;
using UHPC_Control.Models;
using UHPC_Control.Models.PlotModels;
using UHPC_Control.Models.ProtocolModels;
using UHPC_Control.Services;
using Xunit;

namespace UHPCControl.Tests
{
    /// <summary>
    /// A channel running a short protocol (in a loop of 2: rest, CC-CV charge ending on a current,
    /// discharge, cycle increment) on the controller stand-in (stubs/ControllerDevice, beside the
    /// test assembly), its data file read back by AppendHelper (and UHPCFileDataModel where it
    /// can run), stop, suspend and resume acting on the stand-in, and Append Data continuing the
    /// file.
    ///
    /// No step gets past the main window in a test process, so the protocol cannot run to its
    /// end here: where WPF is missing (Mono) UHPCStep.LoadStep cannot even be compiled (it reads
    /// MainWindow.GlobalLimitsMap; so do UHPCStep.CheckLimits and parseGenericConditions, through
    /// HelperMethods and App), and where WPF is present CCCVChargeStep.StartStep looks up the
    /// selected controller through MainWindow.INSTANCE, which a test has not got. The run writes
    /// the data file's header and stops in error at the first step that cannot run. Stop, suspend
    /// and resume are then driven on a step object made here as the engine makes it after
    /// LoadStep; UHPCFileDataModel's reader (ReadValtelinFile names Application) is checked only
    /// where WPF is present.
    /// </summary>
    public class ChannelRunTests : IDisposable
    {
        private const string Ip = "127.0.0.71";
        // the stand-in runs 360 controller hours per real hour and its cells hold 0.02 Ah, so
        // that the steps end within seconds
        private const string Speed = "360";
        private const string CellCapacityAh = "0.02";

        private readonly ConcurrentQueue<string> deviceOutput = new ConcurrentQueue<string>();
        private readonly string folder = Path.Combine(Path.GetTempPath(), "ChannelRunTests_" + Guid.NewGuid().ToString("N"));
        private Process device;
        private MasterController masterController;
        private ConfigurationModel savedConfiguration;

        private static bool WpfAvailable => Type.GetType("System.Windows.Window, PresentationFramework, Version=4.0.0.0, Culture=neutral, PublicKeyToken=31bf3856ad364e35") != null;

        private void StartDevice()
        {
            string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ControllerDevice.exe");
            string args = Ip + " " + SocketConnectionToEthernetController.Port + " 2 " + Speed + " " + CellCapacityAh;
            bool unix = Environment.OSVersion.Platform == PlatformID.Unix;
            ProcessStartInfo startInfo = new ProcessStartInfo(unix ? "mono" : exe, unix ? "\"" + exe + "\" " + args : args)
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                CreateNoWindow = true
            };
            device = Process.Start(startInfo);
            device.OutputDataReceived += (s, e) => { if (e.Data != null) deviceOutput.Enqueue(e.Data); };
            device.BeginOutputReadLine();
            Assert.True(WaitFor(() => deviceOutput.Any(l => l.Contains("listening")), 10), "stand-in did not start");
        }

        private static bool WaitFor(Func<bool> condition, double seconds)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (watch.Elapsed.TotalSeconds < seconds)
            {
                if (condition())
                {
                    return true;
                }
                Thread.Sleep(100);
            }
            return condition();
        }

        private bool Received(string command) => Count(command) > 0;

        private int Count(string command) => deviceOutput.Count(l => l == "received " + command);

        #region Protocol

        private static ConditionStatementControl Statement(string left, string op, string right, string units)
        {
            return new ConditionStatementControl { LeftSideCondition = left, ConditionOperator = op, RightSideCondition = right, RightSideUnits = units };
        }

        private static Condition When(string label, ConditionStatementControl statement)
        {
            return new Condition
            {
                ConditionLabel = label,
                ConditionModifier = GlobalData.DefaultModifier,
                ConditionAndOr = AndOr.OR,
                ConditionStatement = new ObservableCollection<ConditionStatementControl> { statement }
            };
        }

        private static ProtocolStep Step(string label, int lineNumber, int stepNumber, string current, string voltage, params Condition[] conditions)
        {
            LimitType limits = new LimitType(LimitLevel.STEP);
            limits.VoltageOperation.LowerValue = 0;
            limits.VoltageOperation.UpperValue = 5;
            limits.CurrentOperation.LowerValue = 0;
            limits.CurrentOperation.UpperValue = 2;
            limits.TempOperation.LowerValue = -40;
            limits.TempOperation.UpperValue = 100;
            ProtocolStep step = new ProtocolStep
            {
                ControlLabel = label,
                LineNumber = lineNumber,
                StepNumber = stepNumber,
                Current = current,
                Voltage = voltage,
                CurrentUnitSelected = current == null ? null : GlobalData.CUA,
                HasCurrentAndVoltage = current != null,
                SLimits = limits,
                Conditions = new ObservableCollection<Condition>(conditions),
                ChildControlList = new ObservableCollection<ProtocolStep>()
            };
            step.SetIsControlStep();
            return step;
        }

        /// <summary>
        /// Loop x2 { rest 0.1 h; CC-CV charge 0.05 A to 3.9 V until |I| &lt; 0.02 A; discharge
        /// 0.05 A to 3.6 V; increment cycle }; data saved every 0.02 h.
        /// </summary>
        private static ObservableCollection<ProtocolStep> BuildProtocol()
        {
            Condition saveData = When(GlobalData.SaveData, Statement("Δt", ">", "0.02", GlobalData.Hours));
            ProtocolStep loop = Step(GlobalData.Loop, 1, 0, null, null);
            loop.Loop = 2;
            loop.ChildControlList = new ObservableCollection<ProtocolStep>
            {
                Step(GlobalData.OpenCurcuitStorage, 2, 1, null, null, When(GlobalData.EndStep, Statement("step time", ">", "0.1", GlobalData.Hours)), saveData.copy()),
                Step(GlobalData.CCCVCharge, 3, 2, "0.05", "3.9", When(GlobalData.EndStep, Statement("abs(I)", "<", "0.02", GlobalData.CUA)), saveData.copy()),
                Step(GlobalData.ConstantCurrentDischarge, 4, 3, "0.05", "3.6", saveData.copy()),
                Step(GlobalData.IncCycleCounter, 5, 4, null, null)
            };
            return new ObservableCollection<ProtocolStep> { loop };
        }

        /// <summary>
        /// The protocol flattened as the program flattens it (ProtocolBuilder, internal).
        /// </summary>
        private static ObservableCollection<ProtocolStep> Flatten(ObservableCollection<ProtocolStep> protocol)
        {
            Type builderType = typeof(Channel).Assembly.GetType("UHPC_Control.ProtocolBuilder");
            object builder = Activator.CreateInstance(builderType, true);
            return (ObservableCollection<ProtocolStep>)builderType.GetMethod("buildProtocolNoLoops").Invoke(builder, new object[] { protocol });
        }

        #endregion Protocol

        #region Data file readers

        private static UHPCFileDataModel ReadDataFile(string path)
        {
            UHPCFileDataModel model = (UHPCFileDataModel)Activator.CreateInstance(typeof(UHPCFileDataModel), true);
            MethodInfo read = typeof(UHPCFileDataModel).GetMethod("ReadUHPCFile", BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
            UHPCFileDataModel.FileLoadStatus status = (UHPCFileDataModel.FileLoadStatus)read.Invoke(model, new object[] { path, new BackgroundWorker() });
            Assert.Equal(UHPCFileDataModel.FileLoadStatus.OK, status);
            return model;
        }

        private static int RawColumn(string name)
        {
            Type columns = typeof(Channel).Assembly.GetTypes().First(t => t.Name == "RawUHPCColumns");
            return (int)Enum.Parse(columns, name);
        }

        private static string[] Rows(string path)
        {
            return File.ReadAllLines(path).Skip(21).Where(l => l.Length > 0).ToArray();
        }

        #endregion Data file readers

        [Fact]
        public void ShortProtocolRunsOnTheControllerStandIn()
        {
            Directory.CreateDirectory(folder);
            ConfigurationModel configuration = ConfigurationModel.LoadedConfiguration;
            savedConfiguration = configuration.Copy();
            configuration.DCOffsetChecked = false;
            configuration.DataDumpingChecked = false;
            configuration.SaveAllData = false;
            configuration.AppendChannelToEveryDataFile = false;
            configuration.AppendSystemNameToEveryDataFile = false;
            configuration.IncludeChamberTemperatureColumnInDataFile = false;
            configuration.IncludeResistorColumnInDataFile = false;

            configuration.SevenDayBackup = false;

            StartDevice();
            masterController = new MasterController(new MasterControllerAddress(Ip, "Run Test System", Charger.TwoAmp, 2, new Dictionary<int, ChannelConfigurationModel>()));
            // the service's list holds the controller, as in the program (so nothing starts the configured ones)
            MasterControllerService.INSTANCE.ConnectedMasterControllers.Add(masterController);
            Assert.True(WaitFor(() => masterController.SocketConnectionToEthernetController.IsConnected() && masterController.channels[0].VoltageValue != GlobalData.IdleValue, 10), "no readings");

            Channel channel = masterController.channels[0];
            string dataFile = Path.Combine(folder, "cell1.csv");
            string protocolFile = Path.Combine(folder, "short.pro2");
            ObservableCollection<ProtocolStep> protocol = BuildProtocol();
            channel.Protocol = protocol;
            channel.ProtocolNoLoops = Flatten(protocol);
            channel.ProtocolFileNamePath = protocolFile;
            channel.ProtocolFileName = Path.GetFileName(protocolFile);
            channel.DataFileName = dataFile;
            channel.DataFileNameNoPath = Path.GetFileName(dataFile);
            channel.Mass = "2.500";
            channel.Cap = CellCapacityAh;
            channel.ActiveStep = 1;
            Assert.Equal(dataFile, channel.DataFileName);
            Assert.Equal(8, channel.ProtocolNoLoops.Count); // (rest, charge, discharge, increment) x 2
            Assert.Equal(new[] { 1, 1, 1, 2, 2, 2, 2, 3 }, channel.ProtocolNoLoops.Select(p => p.CycleNumber).ToArray());
            Assert.True(channel.IsLoaded);

            // 1. Run: the data file starts with its header, then the run stops in error at the
            //    first step that cannot run here (see above)
            channel.Run(false);
            Assert.True(WaitFor(() => !channel.IsRunningOrSuspended, 30), "run did not stop");
            Assert.Equal(ChannelStatus.InError, channel.MyStatus);
            Assert.True(channel.InError);
            Assert.Contains("unable to run protocol step", channel.ErrorText);
            Assert.Null(channel.step);
            Assert.True(WaitFor(() => Received("$0,off") && Received("$0,led,Yellow"), 5), "current not turned off");

            string[] header = File.ReadAllLines(dataFile).Take(21).ToArray();
            Assert.Equal("[Summary]", header[0]);
            Assert.Contains("Valtelin UHPC data file", header[1]);
            Assert.Equal("Protocol: " + protocolFile, header[7]);
            Assert.Equal("Mass (g): 2.500", header[8]);
            Assert.Equal("Capacity (Ah): " + CellCapacityAh, header[9]);
            Assert.Contains(header, l => l.StartsWith("Area (cm2): "));
            Assert.Contains(header, l => l.StartsWith("Started: "));
            Assert.Equal(GlobalData.SaveFileHeaderVersion, header[14]);
            Assert.Contains("Circuit Temperature", header[20]);
            Assert.Contains("CustomVariables", header[20]);

            AppendHelper headerReader = new AppendHelper(dataFile);
            Assert.Equal(2.5, headerReader.GetMass());
            Assert.Equal(double.Parse(CellCapacityAh, CultureInfo.InvariantCulture), headerReader.GetCellCapacity());
            Assert.Equal(protocolFile, headerReader.GetProtocolPath());
            ProtocolModel protocolModel = headerReader.GetProtocolModel();
            Assert.NotNull(protocolModel);
            Assert.Single(protocolModel.ProtocolStepList);
            Assert.Equal(StepType.Repeat, protocolModel.ProtocolStepList[0].StepType);
            Assert.Equal(2, protocolModel.ProtocolStepList[0].TimesToLoop);
            Assert.Equal(new[] { StepType.Storage, StepType.cccvCharge, StepType.Discharge, StepType.Increment },
                protocolModel.ProtocolStepList[0].ChildProtocolStepList.Select(p => p.StepType).ToArray());

            // 2. A charge step (made as the engine makes it after LoadStep) on the stand-in:
            //    current on, suspend, resume, stop; rows written through the data file queue
            int rowsBefore = Rows(dataFile).Length;
            ProtocolStep chargeStep = Step(GlobalData.ConstantCurrentCharge, 8, 8, "0.01", "4.1");
            ConstantCurrentCharge charge = new ConstantCurrentCharge(channel, chargeStep) { ActualStepCurrent = 0.01, ActualStepVoltage = 4.1, protocol = chargeStep };
            channel.CurrentProtocolStep = chargeStep;
            channel.ActiveStep = 2;
            channel.step = charge;
            channel.RunStartTime = channel.StepStartTime = channel.CycleStartTime = masterController.currentControllerTime;
            channel.CalculatedStepCapacity = 0;
            channel.InError = false;
            channel.MyStatus = ChannelStatus.Running;
            charge.StartStep();

            Assert.True(WaitFor(() => Received("$0,voltage,4.1") && Received("$0,on") && Received("$0,current,0.01") && Received("$0,led,Red"), 5), "charge not started");
            Assert.True(WaitFor(() => Math.Abs(channel.CurrentValue - 0.01) < 0.0005, 5), "current not on: " + channel.CurrentValue);
            Assert.Equal(StepType.Charge, channel.StepTypeNum);
            Assert.True(channel.IsCharging);
            Assert.Equal("20mA", channel.Resistor);
            Assert.True(WaitFor(() => channel.CalculatedStepCapacity > 0.0002, 5), "no charge counted");
            Assert.NotNull(channel.LastMeasurement);
            Assert.Equal(1, channel.LastMeasurement.StepNumber);
            channel.SaveData(channel.LastMeasurement);
            Thread.Sleep(600);
            channel.SaveData(channel.LastMeasurement);

            double stepStartBeforeSuspend = channel.StepStartTime;
            int offs = Count("$0,off");
            channel.SuspendChannel(false);
            Assert.Equal(ChannelStatus.Suspended, channel.MyStatus);
            Assert.True(channel.IsSuspended);
            Assert.True(WaitFor(() => Count("$0,off") > offs && channel.CurrentValue == 0, 5), "suspend did not stop the current");
            Thread.Sleep(1000);

            channel.ResumeChannel();
            Assert.Equal(ChannelStatus.Running, channel.MyStatus);
            Assert.True(WaitFor(() => Math.Abs(channel.CurrentValue - 0.01) < 0.0005, 5), "resume did not start the current");
            Assert.True(channel.StepStartTime > stepStartBeforeSuspend + 0.05, "suspended time counted in the step time");
            Thread.Sleep(600);
            channel.SaveData(channel.LastMeasurement);

            offs = Count("$0,off");
            channel.StopChannel(false, ParentCaller.APP, false);
            Assert.Equal(ChannelStatus.Idle, channel.MyStatus);
            Assert.Null(channel.step);
            Assert.True(channel.IsIdle);
            Assert.True(WaitFor(() => Count("$0,off") > offs && channel.CurrentValue == 0, 5), "stop did not stop the current");
            Assert.Equal(masterController.channels.Count, masterController.ChannelStatusList.Sum(s => s.NumChannels));

            string[] rows = Rows(dataFile);
            Assert.True(rows.Length >= rowsBefore + 5, "rows missing: " + (rows.Length - rowsBefore));
            Assert.Contains(rows, r => r.Split(',')[14] == ((int)StepPosition.Suspended).ToString());
            string[] lastRow = rows.Last().Split(',');
            Assert.Equal(((int)StepPosition.Stopped).ToString(), lastRow[14]);
            Assert.Equal("2", lastRow[13]);
            Assert.Equal(((int)StepType.Charge).ToString(), lastRow[2]);
            Assert.StartsWith(GlobalData.StartCapVariable + "=", lastRow[16]);

            AppendHelper rowReader = new AppendHelper(dataFile);
            Assert.Equal(2, rowReader.GetStepNum());
            Assert.Equal(channel.MyCycleCount, rowReader.GetCycleNum());
            Assert.True(rowReader.GetRunTime() > 0.1);
            Assert.True(rowReader.GetCapacity() > 0.0002);
            Assert.Equal(channel.LastMeasurement.CumulativeCapacity, rowReader.GetCapacity(), 6);
            Assert.Equal(double.Parse(CellCapacityAh, CultureInfo.InvariantCulture), rowReader.GetCustomVariables()[GlobalData.StartCapVariable].RealValue, 6);

            Assert.Contains(rows, r => Math.Abs(double.Parse(r.Split(',')[5]) - 0.01) < 0.0005);
            if (WpfAvailable)
            {
                UHPCFileDataModel fileData = ReadDataFile(dataFile);
                Assert.Equal(2.5, fileData.Mass);
                Assert.Contains(fileData.RawColumns[RawColumn("Currents")].MyDataDouble, i => Math.Abs(i - 0.01) < 0.0005);
            }

            // 3. Append Data: the header stays and the run continues from the file's last row
            string[] fileBefore = File.ReadAllLines(dataFile);
            channel.AppendDataFile = true;
            channel.Run(false);
            Assert.True(WaitFor(() => !channel.IsRunningOrSuspended, 30), "appended run did not stop");
            Assert.Equal(ChannelStatus.InError, channel.MyStatus);
            Assert.Equal(rowReader.GetCycleNum(), channel.MyCycleCount);
            Assert.Equal(rowReader.GetCapacity(), channel.CalculatedCumulativeCapacity, 6);
            Assert.True(masterController.currentControllerTime - channel.RunStartTime >= rowReader.GetRunTime() - 1e-9);
            string[] fileAfter = File.ReadAllLines(dataFile);
            Assert.True(fileAfter.Length >= fileBefore.Length);
            Assert.Equal(fileBefore, fileAfter.Take(fileBefore.Length).ToArray());
        }

        public void Dispose()
        {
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
                MasterControllerService.INSTANCE.ConnectedMasterControllers.Remove(masterController);
                masterController.Disconnect();
            }
            if (device != null && !device.HasExited)
            {
                device.Kill();
                device.WaitForExit(5000);
            }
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
