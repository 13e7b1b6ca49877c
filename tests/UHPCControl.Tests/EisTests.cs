using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using UHPC_Control;
using UHPC_Control.Models;
using UHPC_Control.Models.EISModels;
using UHPC_Control.Services;
using UHPC_Control.Services.EISServices;
using UHPC_Control.Step_Classes;
using Xunit;
using static UHPCControl.Tests.StandIn;

namespace UHPCControl.Tests
{
    /// <summary>
    /// EIS steps on the instrument stand-in (stubs/TalvaRoDevice, built into TalvaRo with
    /// -p:TalvaRoStandIn=true): instruments assigned to channels as the grid's Assign EIS Device
    /// does (MasterControllerService.UpdateEISDevice, EISCommunicationService.DisconnectRemovedDevices),
    /// connected by EISCommunicationService.Init, and the channels' EIS steps (Step_Classes.EIS,
    /// made as the engine makes it after LoadStep, with the output file LoadStep would give it)
    /// queued through Start_EIS and swept by EISDeviceComModel into the .dta files read back here.
    /// The stand-in answers the first measurement of every sweep with ReadZStatusRetry, so each
    /// sweep goes through the retry path once.
    ///
    /// No controller readings reach the channel here, so the step does not end by itself after the
    /// sweep (UHPCStep does that on the next readings, and LoadStep/CheckLimits cannot run under
    /// Mono: they name MainWindow); the test asks Stop_EIS as EIS.BeginEndStep does.
    /// </summary>
    public class EisTests : IDisposable
    {
        private const string Ip = "127.0.0.84";

        private readonly string folder = Path.Combine(Path.GetTempPath(), "EisTests_" + Guid.NewGuid().ToString("N"));
        private readonly string savedConfigurationDirectory = GlobalData.ConfigurationDirectory;
        private readonly MasterController masterController;

        public EisTests()
        {
            Directory.CreateDirectory(folder);
            GlobalData.ConfigurationDirectory = Path.Combine(folder, "Configuration");
            masterController = new MasterController(new MasterControllerAddress(Ip, "EIS Test System", Charger.TwoAmp, 4, new Dictionary<int, ChannelConfigurationModel>()));
            MasterControllerService.INSTANCE.ConnectedMasterControllers.Add(masterController);
        }

        /// <summary>
        /// Assigns the instrument to channels as the Assign EIS Device handler does, and connects it.
        /// </summary>
        private static void Connect(string device, Dictionary<string, EISDeviceInfoModel> assignments)
        {
            MasterControllerService.INSTANCE.UpdateEISDevice(assignments);
            EISCommunicationService.INSTANCE.DisconnectRemovedDevices();
            EISCommunicationService.INSTANCE.Init();
            Assert.True(WaitFor(() => EISCommunicationService.INSTANCE.IsEisDeviceConnected(device), 10), "instrument not connected");
        }

        /// <summary>
        /// Loads an EIS step on the channel as Channel.LoadNextStep and UHPCStep.LoadStep do, and starts it.
        /// </summary>
        private EIS StartEisStep(Channel channel, ITalvovioEISModel model, int lineNumber)
        {
            ProtocolStep protocolStep = new ProtocolStep { ControlLabel = GlobalData.EIS, LineNumber = lineNumber, StepNumber = lineNumber, EISModel = model };
            model.OutputFile = Path.Combine(folder, "cell" + channel.ChannelNumber + "_Step-" + lineNumber + "_Cycle-1.dta");
            EIS step = new EIS(channel, protocolStep) { protocol = protocolStep };
            channel.CurrentProtocolStep = protocolStep;
            channel.step = step;
            channel.MyStatus = ChannelStatus.Running;
            step.StartStep();
            return step;
        }

        /// <summary>
        /// The ZCURVE rows of a .dta file, each split into its columns (Pt, Time, Freq, Zreal,
        /// Zimag, Zsig, Zmod, Zphz, Idc, Vdc, IERange, Imod, Vmod, Temp).
        /// </summary>
        private static double[][] ZCurve(string[] lines)
        {
            int table = Array.IndexOf(lines, "ZCURVE\tTABLE");
            Assert.True(table > 0, "no ZCURVE table");
            Assert.Equal("\tPt\tTime\tFreq\tZreal\tZimag\tZsig\tZmod\tZphz\tIdc\tVdc\tIERange\tImod\tVmod\tTemp", lines[table + 1]);
            return lines.Skip(table + 3).Where(l => l.Length > 0)
                .Select(l => l.Substring(1).Split('\t').Select(v => double.Parse(v, CultureInfo.CurrentCulture)).ToArray()).ToArray();
        }

        private static string Header(string[] lines, string tag)
        {
            return lines.First(l => l.StartsWith(tag + "\t"));
        }

        [Fact]
        public void GalvanostaticSweepsRunInTurnOnOneInstrument()
        {
            const string device = "EIS-Q";
            Channel first = masterController.channels[0];
            Channel second = masterController.channels[1];
            Connect(device, new Dictionary<string, EISDeviceInfoModel>
            {
                { first.UUID, new EISDeviceInfoModel(device, 0, string.Empty) },
                { second.UUID, new EISDeviceInfoModel(device, 1, string.Empty) }
            });

            // 1000 Hz down to 10 Hz, 5 points a decade: 11 points
            Func<ITalvovioEISModel> newModel = () => new GalvanostaticEISModel { InitialFrequency = 1000, FinalFrequency = 10, PointsToDecade = 5, ACCurrent = 10, ACCurrentUnits = "mA", EstimatedZ = 0.1 };
            EIS firstStep = StartEisStep(first, newModel(), 3);
            Assert.True(WaitFor(() => firstStep.EisStepStatus == EIS_STEP_STATUS.COMPLETED, 20), "first sweep not completed: " + firstStep.EisStepStatus + ", " + first.ActiveStepDisplay);

            string firstFile = first.CurrentProtocolStep.EISModel.OutputFile;
            string[] lines = File.ReadAllLines(firstFile);
            Assert.Equal("TAG\tGALVEIS", lines[1]);
            Assert.Equal("IACREQ\tQUANT\t0.01\tAC Current A", Header(lines, "IACREQ"));
            Assert.Equal("CTRLMODE\tIQUANT\t0\tControl Mode", Header(lines, "CTRLMODE")); // gcCTRLMODE.GstatMode
            double[][] rows = ZCurve(lines);
            Assert.Equal(11, rows.Length);
            for (int i = 0; i < rows.Length; i++)
            {
                Assert.Equal(1000 * Math.Pow(10, -i / 5.0), rows[i][2], 2);
                Assert.Equal(0.01, rows[i][11], 6);                 // Imod: the AC current asked for, in A
            }

            // the second channel's step waits behind the first, whose queue entry stays until its
            // step ends: its finished sweep is not run again
            EIS secondStep = StartEisStep(second, newModel(), 3);
            Thread.Sleep(2500);
            Assert.Equal(EIS_STEP_STATUS.NEW, secondStep.EisStepStatus);
            Assert.StartsWith("EIS step in Queue(1)", second.ActiveStepDisplay);

            // the first step ends (EIS.BeginEndStep): the second one's sweep runs
            EISCommunicationService.INSTANCE.Stop_EIS(first.UUID, 3, device);
            Assert.True(WaitFor(() => firstStep.IsEisStopped, 10), "first step not released");
            Assert.True(WaitFor(() => secondStep.EisStepStatus == EIS_STEP_STATUS.COMPLETED, 20), "second sweep not completed: " + secondStep.EisStepStatus + ", " + second.ActiveStepDisplay);
            Assert.Equal(11, ZCurve(File.ReadAllLines(second.CurrentProtocolStep.EISModel.OutputFile)).Length);
            Assert.Equal(lines, File.ReadAllLines(firstFile));

            EISCommunicationService.INSTANCE.Stop_EIS(second.UUID, 3, device);
            Assert.True(WaitFor(() => secondStep.IsEisStopped, 10), "second step not released");
        }

        [Fact]
        public void SweepsQueuedTogetherOnTwoInstrumentsBothRun()
        {
            Channel first = masterController.channels[0];
            Channel second = masterController.channels[1];
            Connect("EIS-A", new Dictionary<string, EISDeviceInfoModel>
            {
                { first.UUID, new EISDeviceInfoModel("EIS-A", 0, string.Empty) },
                { second.UUID, new EISDeviceInfoModel("EIS-B", 0, string.Empty) }
            });
            Assert.True(WaitFor(() => EISCommunicationService.INSTANCE.IsEisDeviceConnected("EIS-B"), 10), "instrument not connected");

            // the second sweep is queued while the start worker takes up the first
            Func<ITalvovioEISModel> newModel = () => new GalvanostaticEISModel { InitialFrequency = 1000, FinalFrequency = 100, PointsToDecade = 2, ACCurrent = 10, ACCurrentUnits = "mA", EstimatedZ = 0.1 };
            EIS firstStep = StartEisStep(first, newModel(), 3);
            Thread.Sleep(500);
            EIS secondStep = StartEisStep(second, newModel(), 3);
            Assert.True(WaitFor(() => firstStep.EisStepStatus == EIS_STEP_STATUS.COMPLETED && secondStep.EisStepStatus == EIS_STEP_STATUS.COMPLETED, 20),
                "sweeps not completed: " + firstStep.EisStepStatus + ", " + secondStep.EisStepStatus);
        }

        [Fact]
        public void PotentiostaticSweepRunsThroughAPairedMultiplexer()
        {
            const string device = "EIS-P";
            Channel channel = masterController.channels[2];
            Connect(device, new Dictionary<string, EISDeviceInfoModel> { { channel.UUID, new EISDeviceInfoModel(device, 3, "IMX-P") } });

            // 10 Hz up to 1000 Hz, 4 points a decade: 9 points; 10 mV rms about the open circuit
            ITalvovioEISModel model = new PotentiostaticEISModel { InitialFrequency = 10, FinalFrequency = 1000, PointsToDecade = 4, ACVoltage = 10, DCVoltage = 0, DCVoltageVs = "vs Eoc", EstimatedZ = 0.1 };
            EIS step = StartEisStep(channel, model, 5);
            Assert.True(WaitFor(() => step.EisStepStatus == EIS_STEP_STATUS.COMPLETED, 20), "sweep not completed: " + step.EisStepStatus + ", " + channel.ActiveStepDisplay);

            string[] lines = File.ReadAllLines(model.OutputFile);
            Assert.Equal("TAG\tEISPOT", lines[1]);
            Assert.Equal("VAC\tQUANT\t0.01\tAC Voltage (V rms)", Header(lines, "VAC"));
            Assert.Equal("CTRLMODE\tIQUANT\t1\tControl Mode", Header(lines, "CTRLMODE")); // gcCTRLMODE.PstatMode
            double[][] rows = ZCurve(lines);
            Assert.Equal(9, rows.Length);
            for (int i = 0; i < rows.Length; i++)
            {
                Assert.Equal(10 * Math.Pow(10, i / 4.0), rows[i][2], 2);
                Assert.Equal(0.01, rows[i][12], 6);                 // Vmod: the AC voltage asked for, in V
            }

            EISCommunicationService.INSTANCE.Stop_EIS(channel.UUID, 5, device);
            Assert.True(WaitFor(() => step.IsEisStopped, 10), "step not released");
        }

        public void Dispose()
        {
            // a step left in the queue by a failed test would hold up the next one's
            foreach (Channel channel in masterController.channels.Where(c => c.step is EIS && !c.step.IsEisStopped))
            {
                EISCommunicationService.INSTANCE.Stop_EIS(channel.UUID, channel.CurrentProtocolStep.LineNumber, channel.EisDevice.DeviceName);
                WaitFor(() => channel.step.IsEisStopped, 10);
            }
            MasterControllerService.INSTANCE.ConnectedMasterControllers.Remove(masterController);
            EISCommunicationService.INSTANCE.DisconnectRemovedDevices();
            masterController.Disconnect();
            GlobalData.ConfigurationDirectory = savedConfigurationDirectory;
            try
            {
                Directory.Delete(folder, true);
            }
            catch (IOException)
            {
            }
        }
    }
}
