using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using System.Threading;
using MathNet.Symbolics;
using Newtonsoft.Json.Linq;
using UHPC_Control;
using UHPC_Control.DataSnapShot;
using UHPC_Control.Models;
using UHPC_Control.Models.PlotModels;
using UHPC_Control.UserControls;
using Xunit;

namespace UHPCControl.Tests
{
    /// <summary>
    /// Export of a data file (Tools -> Analyze Datafiles) and the running snapshots.
    ///
    /// The data file is written by the channel's own writer (its header, then Measurement rows
    /// through SaveData and the data file queue), with the chamber temperature column on, so the
    /// custom variables sit at column 16 and the chamber temperature at 17.
    ///
    /// Where WPF is missing (Mono here) only part of the export runs: the reader
    /// (UHPCFileDataModel.ReadValtelinFile names Application) cannot be compiled, so the rows go
    /// into the raw columns as that reader puts them; the window's writers (AnalyzeDatafiles is a
    /// Window) cannot be loaded, so the cycle summary and detailed VQ data (CycleSummaryData,
    /// VQCellData) and the model's preset writers are checked, and AnalyzeDatafiles.GenerateFiles
    /// (CycleSummary and DetailedVQ files, a file it cannot read skipped) only where WPF is present.
    /// SnapShotModel holds a Brush, so the snapshot round trip runs only where WPF is present.
    /// </summary>
    public class DataFileExportTests : IDisposable
    {
        private readonly string folder = Path.Combine(Path.GetTempPath(), "DataFileExportTests_" + Guid.NewGuid().ToString("N"));
        private readonly bool savedChamberColumn = ConfigurationModel.LoadedConfiguration.IncludeChamberTemperatureColumnInDataFile;
        private readonly bool savedResistorColumn = ConfigurationModel.LoadedConfiguration.IncludeResistorColumnInDataFile;

        private static bool WpfAvailable => Type.GetType("System.Windows.Window, PresentationFramework, Version=4.0.0.0, Culture=neutral, PublicKeyToken=31bf3856ad364e35") != null;

        public DataFileExportTests()
        {
            Directory.CreateDirectory(folder);
        }

        private static object Call(object target, string method, params object[] args)
        {
            return target.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                .Single(m => m.Name == method && m.GetParameters().Select(p => p.ParameterType.IsByRef ? p.ParameterType.GetElementType() : p.ParameterType).SequenceEqual(args.Select(a => a.GetType())))
                .Invoke(target, args);
        }

        private static T Field<T>(object target, string name)
        {
            return (T)target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).GetValue(target);
        }

        private static int Column(string member)
        {
            return (int)Enum.Parse(typeof(UHPCFileDataModel).Assembly.GetType("UHPC_Control.UserControls.RawUHPCColumns"), member);
        }

        private static bool WaitFor(Func<bool> condition, double seconds)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (watch.Elapsed.TotalSeconds < seconds)
            {
                try
                {
                    if (condition()) return true;
                }
                catch (IOException)
                {
                    // the data file queue is writing
                }
                Thread.Sleep(50);
            }
            return condition();
        }

        private static MasterController Controller()
        {
            MasterController controller = (MasterController)FormatterServices.GetUninitializedObject(typeof(MasterController));
            controller.masterControllerAddress = new MasterControllerAddress("127.0.0.74", "Export Test System", Charger.TwoAmp, 1, new Dictionary<int, ChannelConfigurationModel>());
            return controller;
        }

        /// <summary>
        /// Two cycles of charge 1 Ah (3.0 to 4.2 V), rest, discharge 0.8 Ah (4.0 to 3.0 V); the
        /// chamber temperature is 30 °C in the first cycle and missing in the second.
        /// </summary>
        private static IEnumerable<Measurement> Measurements()
        {
            var cycle = new (StepType type, double time, double capacity, double voltage, double current, StepPosition position)[]
            {
                (StepType.Charge, 0.0, 0.0, 3.0, 1, StepPosition.Start), (StepType.Charge, 0.5, 0.5, 3.6, 1, StepPosition.Middle),
                (StepType.Charge, 1.0, 1.0, 4.2, 1, StepPosition.Middle), (StepType.Charge, 1.0, 1.0, 4.2, 1, StepPosition.End),
                (StepType.Storage, 1.1, 1.0, 4.1, 0, StepPosition.Start), (StepType.Storage, 1.2, 1.0, 4.05, 0, StepPosition.End),
                (StepType.Discharge, 1.2, 1.0, 4.0, -1, StepPosition.Start), (StepType.Discharge, 1.6, 0.6, 3.5, -1, StepPosition.Middle),
                (StepType.Discharge, 2.0, 0.2, 3.0, -1, StepPosition.Middle), (StepType.Discharge, 2.0, 0.2, 3.0, -1, StepPosition.End),
            };
            for (int n = 1; n <= 2; n++)
            {
                foreach (var p in cycle)
                {
                    yield return new Measurement
                    {
                        CycleNumber = n, StepType = p.type, StepNumber = (int)p.type, stepPosition = p.position,
                        RunTime = p.time + 2 * (n - 1), Current = p.current, Voltage = p.voltage, CumulativeCapacity = p.capacity + 0.2 * (n - 1),
                        Temperature = 25, LocalRTD = 25, ChamberTemperature = n == 1 ? "30.00" : string.Empty
                    };
                }
            }
        }

        private string WriteDataFileWithTheChannel(string name)
        {
            ConfigurationModel.LoadedConfiguration.IncludeChamberTemperatureColumnInDataFile = true;
            ConfigurationModel.LoadedConfiguration.IncludeResistorColumnInDataFile = false;
            string path = Path.Combine(folder, name);
            Channel channel = new Channel { masterController = Controller(), ChannelNumber = "1", Mass = "2.000", Cap = "1.000", DataFileName = path };
            Call(channel, "WriteDataFileHeader");
            channel.AssignDataFileName();
            foreach (Measurement m in Measurements())
            {
                channel.SaveData(m);
            }
            if (!WaitFor(() => File.ReadAllLines(path).Length == 21 + 20, WpfAvailable ? 5 : 0))
            {
                // without WPF the queue's timer handler cannot be compiled (it names MainWindow):
                // the queued rows are written as a stop writes them
                channel.SaveAndEmptyFileQueue();
            }
            Assert.Equal(21 + 20, File.ReadAllLines(path).Length);
            return path;
        }

        /// <summary>
        /// The model ReadUHPCFile makes of the file; without WPF the rows are put into the raw
        /// columns as ReadValtelinFile puts them and the steps ReadUHPCFile runs after the read
        /// are run on them.
        /// </summary>
        private static UHPCFileDataModel Read(string dataFile)
        {
            UHPCFileDataModel model = (UHPCFileDataModel)Activator.CreateInstance(typeof(UHPCFileDataModel), true);
            if (WpfAvailable)
            {
                Assert.Equal(UHPCFileDataModel.FileLoadStatus.OK, Call(model, "ReadUHPCFile", dataFile, new BackgroundWorker()));
                // the chamber temperature comes from column 17 (16 holds the custom variables); none is -255
                Assert.Equal(Enumerable.Repeat(30.0, 10).Concat(Enumerable.Repeat(-255.0, 10)), model.RawColumns[Column("temp_c")].MyDataDouble);
                return model;
            }
            model.FullFileName = dataFile;
            model.FileName = Path.GetFileNameWithoutExtension(dataFile);
            var fields = new (string column, int field, Type type)[]
            {
                ("rawDateTime", 0, typeof(DateTime)), ("cycle", 1, typeof(int)), ("state", 2, typeof(int)), ("time_hrs", 3, typeof(double)),
                ("time_s", 4, typeof(double)), ("i", 5, typeof(double)), ("v", 6, typeof(double)), ("Q", 7, typeof(double)),
                ("caprawCH", 7, typeof(double)), ("cycler_counter_Ah", 8, typeof(double)), ("s2", 9, typeof(double)),
                ("energy", 10, typeof(double)), ("step_target_value", 13, typeof(int)), ("calc_state", 14, typeof(int)),
            };
            foreach (string[] row in File.ReadAllLines(dataFile).Skip(21).Select(l => l.Split(',')))
            {
                foreach (var f in fields)
                {
                    object value = f.type == typeof(DateTime) ? (object)DateTime.Parse(row[f.field], CultureInfo.InvariantCulture) : Convert.ChangeType(row[f.field], f.type);
                    Call(model.RawColumns[Column(f.column)], "AddData", value);
                }
            }
            model.TrimData();
            model.SplitIntoCycles();
            Call(model, "CalculateAverageVoltages");
            model.ExtractSummaryData();
            Call(model, "FindVDrops");
            return model;
        }

        private static double[] Values(string line) => line.Split(',').Select(v => Math.Round(double.Parse(v), 9)).ToArray();

        [Fact]
        public void ExportWritesCycleSummaryAndVQFromAChannelDataFile()
        {
            string dataFile = WriteDataFileWithTheChannel("cell7.csv");
            string[] columns = File.ReadAllLines(dataFile)[20].Split(',');
            Assert.Equal(16, Array.IndexOf(columns, "CustomVariables"));
            Assert.Equal(17, Array.IndexOf(columns, "Chamber Temperature (C)"));

            UHPCFileDataModel model = Read(dataFile);
            int cycles = Field<System.Collections.IList>(model, "CycleList").Count;
            Assert.Equal(2, cycles);

            // what GenerateFiles writes from: the cycle summary (reference cycle 2) and the VQ data, in mAh
            model.CapacityUnits = "(mAh)";
            object summary = Activator.CreateInstance(typeof(CycleSummaryData), BindingFlags.Instance | BindingFlags.NonPublic, null, new object[] { model, cycles, 1 }, null);
            Func<string, double[]> summaryValues = name => Field<List<double>>(summary, name).Select(v => Math.Round(v, 9)).ToArray();
            Assert.Equal(new[] { 1.0, 1.0 }, summaryValues("ChargeCapacities"));
            Assert.Equal(new[] { 0.8, 0.8 }, summaryValues("DischargeCapacities"));
            Assert.Equal(new[] { 0.8, 0.8 }, summaryValues("CEs"));
            Assert.Equal(new[] { 0.1, 0.1 }, summaryValues("DeltaVs"));
            Assert.Equal(new[] { 100.0, 100.0 }, summaryValues("PercentDischargeCapacities"));
            Assert.Equal(new[] { 2.0, 4.0 }, summaryValues("DischargeEndTimes"));

            VQCellData vq = new VQCellData(model);
            Assert.Equal(19, vq.maxIndex);
            Assert.Equal(Enumerable.Repeat(1.0, 10).Concat(Enumerable.Repeat(2.0, 10)), vq.CycleNumber);
            Assert.Equal(new[] { 0.0, 500.0, 1000.0, 1000.0 }, vq.Q.Take(4).Select(q => Math.Round(q, 6)));
            Assert.Equal(new[] { 3.0, 3.6, 4.2, 4.2 }, vq.V.Take(4));

            // the presets "nnnn-dVdQ_Q-Cycle.csv" and "nnnn-Qd-V0.csv" (AnalyzeDatafiles.WritePresetVQFiles
            // 4 and 0; the "nnnn-VQ.csv" writer shows a WPF dialog on failure, so it cannot run here)
            string vqFile = Path.Combine(folder, "cell7-PlotData-dVdQ_Q-Cycle.csv");
            Call(model, "WriteVQCycleFile", vqFile, true, false, true, false, false, false);
            string[] lines = File.ReadAllLines(vqFile);
            Assert.Equal("Capacity(mAh),dV/dQ,Capacity(mAh),dV/dQ", lines[0]);
            Assert.Equal(new[] { 500.0, 0.0012, 700.0, 0.0012 }, Values(lines[2]));
            string qdFile = Path.Combine(folder, "cell7-PlotData-Qd-V0.csv");
            Call(model, "WriteDischargeCapacities", qdFile);
            lines = File.ReadAllLines(qdFile);
            Assert.Equal("Capacity,Voltage,Capacity,Voltage", lines[0]);
            Assert.Equal(new[] { 400.0, 3.5, 400.0, 3.5 }, Values(lines[2]));

            if (WpfAvailable)
            {
                GenerateFilesThroughTheWindow(dataFile);
            }
        }

        /// <summary>
        /// AnalyzeDatafiles.GenerateFiles as the progress bar runs it, on the window object without
        /// its XAML (its fields set as the constructor sets them, no saved defaults): a data file
        /// and a file it cannot read.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void GenerateFilesThroughTheWindow(string dataFile)
        {
            string notADataFile = Path.Combine(folder, "notes.csv");
            File.WriteAllLines(notADataFile, new[] { "just some notes", "no data here" });
            string output = Path.Combine(folder, "out") + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(output);

            Type windowType = typeof(CycleSummaryData).Assembly.GetType("UHPC_Control.UserControls.AnalyzeDatafiles");
            object window = FormatterServices.GetUninitializedObject(windowType);
            BindingFlags fields = BindingFlags.Instance | BindingFlags.NonPublic;
            windowType.GetField("FilePathsToProcess", fields).SetValue(window, new List<string> { notADataFile, dataFile });
            windowType.GetField("QcQdSuffixes", fields).SetValue(window, new List<QcQdModel>());
            windowType.GetField("VQSuffixes", fields).SetValue(window, new List<VQModel>());
            windowType.GetField("SelectedCapacityUnits", fields).SetValue(window, "(Ah)");
            windowType.GetField("cycleForPercent", fields).SetValue(window, 2);
            windowType.GetField("exportType", fields).SetValue(window, ExportDataReferenceType.BOTH);
            Call(window, "CreateCycleSummaryList");
            Call(window, "CreateDetailedVQList");
            Call(window, "CreateOnePresetFilePerCellList");

            object[] args = { output, "PlotData", string.Empty, new BackgroundWorker { WorkerReportsProgress = true }, string.Empty };
            Assert.True((bool)window.GetType().GetMethod("GenerateFiles").Invoke(window, args));
            Assert.Equal("Unable to read notes.csv", args[2]);
            Assert.Empty(Directory.GetFiles(output, "notes-*"));

            string[] summary = File.ReadAllLines(output + "cell7-PlotData-CycleSummary.csv");
            Assert.Equal(4, summary.Length);
            Assert.StartsWith(",cell7,", summary[0]);
            string[] header = summary[1].Split(',');
            Assert.Equal(new[] { "Cycle", "Time (hr)", "QcPercent" }, header.Take(3));
            Func<string, double> valueOf = label => double.Parse(summary[2].Split(',')[Array.IndexOf(header, label)]);
            Assert.Equal(1.0, valueOf("Cycle"));
            Assert.Equal(2.0, valueOf("Time (hr)"));
            Assert.Equal(1.0, valueOf("Qc"), 9);
            Assert.Equal(0.8, valueOf("Qd"), 9);
            Assert.Equal(0.8, valueOf("CE"), 9);

            string[] detailedVQ = File.ReadAllLines(output + "cell7-PlotData-DetailedVQ.csv");
            Assert.Equal("Q(Ah),V,dQdV,dVdQ", detailedVQ[1]);
            Assert.Equal(2 + 20, detailedVQ.Length);
            Assert.Equal(new[] { 0.5, 3.6 }, Values(detailedVQ[3]).Take(2));
            Assert.True(File.Exists(output + "cell7-PlotData-T_Vdrop.csv"));
        }

        [Fact]
        public void RunningSnapshotsAreWrittenAndReadBack()
        {
            if (WpfAvailable)
            {
                WriteAndReadSnapshots();
            }
        }

        /// <summary>
        /// Two channels' snapshot models (Channel.GetLatestSnapShotModel) written as the snapshot
        /// timers write them and read back by fetchSnapShotsFromFile, then restored to a channel.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void WriteAndReadSnapshots()
        {
            Channel linked = new Channel { ChannelNumber = "3", Mass = "2.000", Cap = "1.500", Description = "cell three", DataFileName = Path.Combine(folder, "cell3.csv") };
            linked.CustomVariables["x"] = FloatingPoint.NewReal(1.25);
            // a link colour as the link dialogs give it (WPF types by name: the tests reference no WPF assembly)
            TypeConverter brushConverter = (TypeConverter)Activator.CreateInstance(Type.GetType("System.Windows.Media.BrushConverter, PresentationCore, Version=4.0.0.0, Culture=neutral, PublicKeyToken=31bf3856ad364e35"));
            object red = brushConverter.ConvertFromInvariantString("#FFFF0000");
            red.GetType().GetProperty("Opacity").SetValue(red, .2);
            typeof(Channel).GetProperty("VoltColor").SetValue(linked, red);
            linked.MyStatus = ChannelStatus.Running;
            Channel plain = new Channel { ChannelNumber = "4", DataFileName = Path.Combine(folder, "cell4.csv") };
            plain.MyStatus = ChannelStatus.Suspended;

            SnapShot snapShot = new SnapShot(null);
            snapShot.LatestRunningSnapshots[3] = linked.GetLatestSnapShotModel();
            snapShot.LatestRunningSnapshots[4] = plain.GetLatestSnapShotModel();
            string json = (string)Call(snapShot, "getLatestRunningSnapshotJson");
            string models = (string)JObject.Parse(json)["snapShotModelJson"];
            Assert.Contains("\"x\":{\"Case\":\"Real\",\"Fields\":[1.25]}", models);
            Assert.Contains("\"VoltColor\":\"#FFFF0000\"", models);
            Assert.Contains("\"VoltColor\":\"#00FFFFFF\"", models);

            string path = Path.Combine(folder, "LatestRunningSnapshots.txt");
            Assert.True((bool)Call(snapShot, "SaveRunningSnapshotsToFile", path, Path.Combine(folder, "LatestRunningSnapshotsBackup.txt"), json));
            Dictionary<int, SnapShotModel> read = snapShot.fetchSnapShotsFromFile(path);

            Assert.Equal(new[] { 3, 4 }, read.Keys.OrderBy(k => k));
            Assert.Equal(ChannelStatus.Running, read[3].Status);
            Assert.Equal(ChannelStatus.Suspended, read[4].Status);
            Assert.Equal("cell three", read[3].Description);
            Assert.Equal(Path.Combine(folder, "cell3.csv"), read[3].DataFileName);
            Assert.Equal(1.25, read[3].CustomVariables["x"].RealValue);
            PropertyInfo voltColor = typeof(SnapShotModel).GetProperty("VoltColor");
            Assert.Equal("#FFFF0000", voltColor.GetValue(read[3]).ToString());
            Assert.Equal("#00FFFFFF", voltColor.GetValue(read[4]).ToString());

            Channel restored = new Channel { masterController = Controller(), ChannelNumber = "3", DataFileName = read[3].DataFileName };
            SnapShot.CopySnapValuesToChannel(read[3], restored);
            Assert.Equal(ChannelStatus.Running, restored.MyStatus);
            Assert.Equal("2.000", restored.Mass);
            Assert.Equal(1.25, restored.CustomVariables["x"].RealValue);
        }

        public void Dispose()
        {
            ConfigurationModel.LoadedConfiguration.IncludeChamberTemperatureColumnInDataFile = savedChamberColumn;
            ConfigurationModel.LoadedConfiguration.IncludeResistorColumnInDataFile = savedResistorColumn;
            try
            {
                Directory.Delete(folder, true);
            }
            catch (IOException)
            {
                // a data file queue may still hold the folder
            }
        }
    }
}
