/*
 * Reads protocol and data files the way the application does and checks what comes out. A .pro2
 * JSON string, built from the Step and EndStepWhen helpers, is deserialized, built into a tree of
 * steps, flattened, and written back again. WriteDataFile writes a CSV with seven header lines
 * into this instance's temporary folder. Read parses that file into raw columns by field index and
 * then runs the five post-read steps in a fixed order. The data tests assert on the summary
 * columns, the CycleList and the export files built from that result. One test changes a global
 * configuration flag and restores it.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.IO;
using System.Linq;
using MathNet.Symbolics;
using Newtonsoft.Json;
using UHPC_Control;
using UHPC_Control.Models;
using UHPC_Control.Models.PlotModels;
using UHPC_Control.Models.ProtocolModels;
using UHPC_Control.UserControls;
using Xunit;

namespace UHPCControl.Tests
{
    /// <summary>
    /// A .pro2 protocol file read through ProtocolBuilder into steps, a data file read through
    /// UHPCFileDataModel into its raw and summary columns, and the export writers on it
    /// (Tools -> Analyze Datafiles).
    ///
    /// UHPCFileDataModel.ReadValtelinFile cannot be compiled where WPF is missing (Mono here; its
    /// catch block shows a WPF dialog): the data file's rows go into the raw columns here, as
    /// that reader puts them, and the steps ReadUHPCFile runs after the read run on them (TrimData
    /// builds the cycle groups the reader builds while reading). AnalyzeDatafiles is a Window, so
    /// its writers are checked through what they write from: CycleSummaryData, VQCellData and the
    /// model's file writers.
    /// </summary>
    public class ProtocolAndDataFileTests : IDisposable
    {
        /// <summary>
        /// xUnit creates a new class instance for each test, and the Guid in "N" form adds 32 hex
        /// digits, so each test gets its own folder and parallel runs do not share cell.csv or
        /// out.csv.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), "ProtocolAndDataFileTests_" + Guid.NewGuid().ToString("N"));

        public ProtocolAndDataFileTests()
        {
            Directory.CreateDirectory(folder);
        }

        /// <summary>
        /// The key "startcap" is lower-case, so a lookup of the lower-cased "startcap*2" finds it:
        /// 1.5 * 2 = 3, compared to 9 decimal places.
        /// </summary>
        [Fact]
        public void StepValueExpressionsUseCustomVariables()
        {
            var variables = new Dictionary<string, FloatingPoint> { { "startcap", 1.5 } };
            double result = 0;
            // the expression is lower-cased before the variables are looked up
            Assert.True(HelperMethods.TryParseStringExpression("StartCap*2", ref result, variables));
            Assert.Equal(3, result, 9);
            // An unbalanced expression must make the parse report failure rather than throw.
            Assert.False(HelperMethods.TryParseStringExpression("ln(", ref result, variables));
        }

        /// <summary>
        /// Step type, current and voltage are pasted into the JSON unquoted, so callers pass "null"
        /// or an already quoted string such as "\"4.2\"". The limits are fixed at 2.5 to 4.5 V, -2
        /// to 2 A and -20 to 60 degrees. The conditions argument is joined condition objects, or an
        /// empty string for none.
        /// </summary>
        private static string Step(string stepType, string current, string voltage, string conditions)
        {
            return "{ \"StepType\": " + stepType + ", \"Current\": " + current + ", \"Voltage\": " + voltage + ", \"CurrentUnitSelected\": \"A\","
                + "\"SLimits\": { \"VoltageUpperValue\": 4.5, \"VoltageLowerValue\": 2.5, \"CurrentUpperValue\": 2, \"CurrentLowerValue\": -2, \"TempUpperValue\": 60, \"TempLowerValue\": -20 },"
                + " \"StepConditions\": [" + conditions + "] }";
        }

        /// <summary>
        /// Gives one "End step" condition with the "Any time" modifier and exactly one detail row.
        /// For example, ("abs(I)", "&lt;", "0.05", "A") ends the step when the absolute current
        /// falls below 0.05 A.
        /// </summary>
        private static string EndStepWhen(string left, string op, string right, string units)
        {
            return "{ \"ConditionType\": \"End step\", \"ConditionModifier\": \"Any time\", \"ConditionAndOr\": 0, \"ConditionDetails\": [ { \"LeftSideCondition\": \""
                + left + "\", \"ConditionOperator\": \"" + op + "\", \"RightSideCondition\": \"" + right + "\", \"RightSideUnits\": \"" + units + "\" } ] }";
        }

        /// <summary>
        /// BuildProtocol advances the line and step counters by ref, so a fresh protocol starts
        /// both at 1. The out-of-range messages it collects are discarded here.
        /// </summary>
        private static ObservableCollection<ProtocolStep> Build(ProtocolBuilder builder, List<ProtocolStepModel> steps)
        {
            HashSet<string> limitsOutOfRange = new HashSet<string>();
            int lineNumber = 1, stepNumber = 1;
            return builder.BuildProtocol(steps, ref limitsOutOfRange, ref lineNumber, ref stepNumber);
        }

        [Fact]
        public void Pro2ProtocolIsReadIntoStepsWithLoopsFlattened()
        {
            // rest; loop of 2 { CC-CV charge to 4.2 V until |I| < 0.05 A, discharge to 3 V, increment }
            string json = "{ \"Charger\": 2, \"LastUpdated\": \"2024-05-01 12:00:00\", \"Version\": \"UHPC Control: 2.16.3\", \"ProtocolStepList\": [ "
                + Step("0", "null", "null", EndStepWhen("step time", ">", "1", "hours")) + ", "
                + "{ \"StepType\": 5, \"TimesToLoop\": 2, \"StepConditions\": [], \"ChildProtocolStepList\": [ "
                + Step("3", "\"1\"", "\"4.2\"", EndStepWhen("abs(I)", "<", "0.05", "A")) + ", "
                + Step("2", "\"1\"", "\"3.0\"", "") + ", "
                + "{ \"StepType\": 6, \"StepConditions\": [] } ] } ] }";

            ProtocolModel model = JsonConvert.DeserializeObject<ProtocolModel>(json, GlobalData.ProtocolFileJsonSerializerSettings);
            Assert.Equal(Charger.TwoAmp, model.Charger);
            // Without a "Charger" field, and without the project's serializer settings, the
            // charger stays NOT_SET.
            Assert.Equal(Charger.NOT_SET, JsonConvert.DeserializeObject<ProtocolModel>("{ \"ProtocolStepList\": [] }").Charger);

            ProtocolBuilder builder = new ProtocolBuilder();
            ObservableCollection<ProtocolStep> steps = Build(builder, model.ProtocolStepList);
            ObservableCollection<ProtocolStep> flat = builder.buildProtocolNoLoops(steps);

            // The tree keeps the loop's children under the Loop step, so only two top-level
            // entries remain.
            Assert.Equal(new[] { "Open Circuit Storage", "Loop" }, steps.Select(s => s.ControlLabel));
            // Flattening repeats the loop body twice: 3 children × 2 passes plus the rest gives 7
            // steps, numbered 1 to 7. Each Increment step already shows the next cycle number. The
            // voltage text "3.0" is kept as written in the label.
            Assert.Equal(new[]
            {
                "Step: 1 Cycle: 1 Open Circuit Storage",
                "Step: 2 Cycle: 1 CC-CV Charge at 1A to 4.2V",
                "Step: 3 Cycle: 1 Constant Current Discharge at 1A to 3.0V",
                "Step: 4 Cycle: 2 Increment Cycle Counter",
                "Step: 5 Cycle: 2 CC-CV Charge at 1A to 4.2V",
                "Step: 6 Cycle: 2 Constant Current Discharge at 1A to 3.0V",
                "Step: 7 Cycle: 3 Increment Cycle Counter",
            }, flat.Select(s => s.ToString()));
            // Index 4 is the second pass's charge, which shows that the end condition is carried
            // into every pass and not only the first.
            ConditionStatementControl endOnCurrent = flat[4].Conditions.Single().ConditionStatement.Single();
            Assert.Equal(new[] { "abs(I)", "<", "0.05", "A" }, new[] { endOnCurrent.LeftSideCondition, endOnCurrent.ConditionOperator, endOnCurrent.RightSideCondition, endOnCurrent.RightSideUnits });
            // The step's upper voltage limit of 4.5 from the JSON survives building and
            // flattening.
            Assert.Equal(4.5, flat[1].SLimits.VoltageOperation.UpperValue);

            // on a 20 A charger, loop of 2 { charge, rest, discharge }: the second pass charges straight after the first pass's discharge
            ProtocolStep loop = new ProtocolStep { ControlLabel = "Loop", Loop = 2, ChildControlList = new ObservableCollection<ProtocolStep>
                { new ProtocolStep { ControlLabel = "Constant Current Charge" }, new ProtocolStep { ControlLabel = "Open Circuit Storage" }, new ProtocolStep { ControlLabel = "Constant Current Discharge" } } };
            // A second controller on its own loopback address with one channel supplies the
            // Channel the validator needs. The finally block disconnects it even when the
            // assertion throws.
            MasterController twentyAmp = new MasterController(new MasterControllerAddress("127.0.0.66", "Twenty Amp Test", Charger.TwentyAmp, 1, new Dictionary<int, ChannelConfigurationModel>()));
            try
            {
                // The validator receives the unflattened collection with the Loop step.
                Assert.True(new ProtocolValidator(twentyAmp.channels[0], "loop.pro2", new ObservableCollection<ProtocolStep> { loop }, Charger.TwentyAmp).CheckTwentyAmpForProperChargeDischargeDelay());
            }
            finally
            {
                twentyAmp.Disconnect();
            }

            // written back as a .pro2 file writes it, and read again, it gives the same steps
            ProtocolModel written = builder.BuildProtocolModel(steps, Charger.TwoAmp);
            // The round trip uses the same serializer settings in both directions, with indented
            // output.
            ProtocolModel reread = JsonConvert.DeserializeObject<ProtocolModel>(JsonConvert.SerializeObject(written, Formatting.Indented, GlobalData.ProtocolFileJsonSerializerSettings), GlobalData.ProtocolFileJsonSerializerSettings);
            // Only the flattened steps' labels and their step and cycle numbers are compared here,
            // not their conditions or limits.
            Assert.Equal(flat.Select(s => s.ToString()), builder.buildProtocolNoLoops(Build(builder, reread.ProtocolStepList)).Select(s => s.ToString()));
        }

        [Fact]
        public void PowerStepVoltageIsCheckedAgainstTheGlobalLimit()
        {
            LimitType limits = new LimitType(LimitLevel.GLOBAL);
            limits.VoltageOperation.UpperValue = 5;
            HashSet<string> outOfRange = new HashSet<string>();
            // CheckVoltageLimitInRange reads this global flag. It is fixed to false for the check
            // and restored in finally so other tests see the loaded value.
            bool dcOffsetChecked = ConfigurationModel.LoadedConfiguration.DCOffsetChecked;
            ConfigurationModel.LoadedConfiguration.DCOffsetChecked = false;
            try
            {
                ProtocolStep step = new ProtocolStep { ControlLabel = "Constant Power Charge", Voltage = "9", StepNumber = 1 };
                HelperMethods.CheckVoltageLimitInRange(step, limits, ref outOfRange, new Channel(), false);
            }
            finally
            {
                ConfigurationModel.LoadedConfiguration.DCOffsetChecked = dcOffsetChecked;
            }
            // 9 V exceeds the global upper value of 5 V, giving exactly one message naming the
            // limit level, the step label, its step number and the voltage.
            Assert.Equal(new[] { "[Global Limit] Constant Power Charge Step 1 voltage of 9V" }, outOfRange);
        }

        /// <summary>
        /// The cycles given, or two cycles of: charge 1 Ah (3.0 to 4.2 V), rest, discharge 0.8 Ah (4.0 to 3.0 V), in a data
        /// file whose rows are as the channel writes them: date, cycle, step type, run time (h),
        /// step time (h), current, voltage, capacity (Ah), temperature, circuit temperature, energy,
        /// dV/dt, dI/dt, step number, step position, power.
        /// </summary>
        private string WriteDataFile(params (int type, double time, double capacity, double voltage, double current, StepPosition position)[][] cycles)
        {
            // Each tuple is one row: step type (0 rest, 1 charge, 2 discharge), run time in hours,
            // cumulative capacity in Ah, voltage, current and step position. The cycle runs from 0
            // to 1.0 Ah and back down to 0.2 Ah.
            var cycle = new (int type, double time, double capacity, double voltage, double current, StepPosition position)[]
            {
                (1, 0.0, 0.0, 3.0, 1, StepPosition.Start), (1, 0.5, 0.5, 3.6, 1, StepPosition.Middle),
                (1, 1.0, 1.0, 4.2, 1, StepPosition.Middle), (1, 1.0, 1.0, 4.2, 1, StepPosition.End),
                (0, 1.1, 1.0, 4.1, 0, StepPosition.Start), (0, 1.2, 1.0, 4.05, 0, StepPosition.End),
                (2, 1.2, 1.0, 4.0, -1, StepPosition.Start), (2, 1.6, 0.6, 3.5, -1, StepPosition.Middle),
                (2, 2.0, 0.2, 3.0, -1, StepPosition.Middle), (2, 2.0, 0.2, 3.0, -1, StepPosition.End),
            };
            // Read skips exactly these seven lines, so adding or removing a header line here
            // shifts every parsed field.
            var lines = new List<string> { "[Summary]", "Valtelin UHPC data file", "Mass (g): 1", "Area (cm2): 1", "Started: 2024-05-01 12:00:00", "Version: 2.16.3",
                "Date,Cycle,Step Type,Run Time (h),Step Time (h),Current (A),Potential (V),Capacity (Ah),Temperature,Circuit Temperature,Energy (Wh),dV/dt,dI/dt,Step,Step Position,Power (W)" };
            // A call with no arguments writes two copies of the default cycle.
            if (cycles.Length == 0)
            {
                cycles = new[] { cycle, cycle };
            }
            for (int n = 1; n <= cycles.Length; n++)
            {
                foreach (var p in cycles[n - 1])
                {
                    // Cycle n is shifted by 2 h of run time and 0.2 Ah of capacity per earlier
                    // cycle, which is what one default cycle spans. For example, cycle 2's first
                    // row gets time 2.0 and capacity 0.2. Step time is always 0, the step number
                    // is the type plus 1, and the position is written as its integer value.
                    lines.Add(string.Join(",", "2024-05-01 12:00:00", n, p.type, (p.time + 2 * (n - 1)).ToString(CultureInfo.InvariantCulture), "0",
                        p.current.ToString(CultureInfo.InvariantCulture), p.voltage.ToString(CultureInfo.InvariantCulture),
                        (p.capacity + 0.2 * (n - 1)).ToString(CultureInfo.InvariantCulture), "25", "25", "0", "0", "0", p.type + 1, (int)p.position, "0"));
                }
            }
            // Every call writes the same file name, so a second call in one test overwrites the
            // first. Read must therefore be done before that.
            string dataFile = Path.Combine(folder, "cell.csv");
            File.WriteAllLines(dataFile, lines);
            return dataFile;
        }

        private static UHPCFileDataModel Read(string dataFile)
        {
            UHPCFileDataModel model = new UHPCFileDataModel();
            model.FullFileName = dataFile;
            model.FileName = Path.GetFileNameWithoutExtension(dataFile);
            // Skip(7) matches the seven header lines that WriteDataFile writes.
            foreach (string[] row in File.ReadAllLines(dataFile).Skip(7).Select(l => l.Split(',')))
            {
                model.RawColumns[(int)RawUHPCColumns.rawDateTime].AddData(DateTime.Parse(row[0], CultureInfo.InvariantCulture));
                // Field 13 (step number) goes to step_target_value and field 14 (step position)
                // goes to calc_state.
                foreach ((RawUHPCColumns column, int field) in new[] { (RawUHPCColumns.cycle, 1), (RawUHPCColumns.state, 2), (RawUHPCColumns.step_target_value, 13), (RawUHPCColumns.calc_state, 14) })
                {
                    model.RawColumns[(int)column].AddData(int.Parse(row[field], CultureInfo.InvariantCulture));
                }
                // Field 7 (capacity) fills both Q and caprawCH. Fields 8 and 9, the two
                // temperatures, go to cycler_counter_Ah and s2.
                foreach ((RawUHPCColumns column, int field) in new[] { (RawUHPCColumns.time_hrs, 3), (RawUHPCColumns.time_s, 4), (RawUHPCColumns.i, 5), (RawUHPCColumns.v, 6),
                    (RawUHPCColumns.Q, 7), (RawUHPCColumns.caprawCH, 7), (RawUHPCColumns.cycler_counter_Ah, 8), (RawUHPCColumns.s2, 9), (RawUHPCColumns.energy, 10) })
                {
                    model.RawColumns[(int)column].AddData(double.Parse(row[field], CultureInfo.InvariantCulture));
                }
            }
            // The tests read SumColumns, CycleList and the export data only after all five of
            // these calls have run.
            model.TrimData();
            model.SplitIntoCycles();
            model.CalculateAverageVoltages();
            model.ExtractSummaryData();
            model.FindVDrops();
            return model;
        }

        /// <summary>
        /// Rounding to 9 decimals removes last-bit differences in values such as 1.2 - 0.2 before
        /// exact array comparison.
        /// </summary>
        private static double[] Rounded(IEnumerable<double> values) => values.Select(v => Math.Round(v, 9)).ToArray();

        /// <summary>
        /// An empty cell becomes NaN. Because double.Equals treats NaN as equal to NaN, blank
        /// export cells can be compared in the arrays.
        /// </summary>
        private static double[] Values(string line) => Rounded(line.Split(',').Select(v => v == "" ? double.NaN : double.Parse(v, CultureInfo.CurrentCulture)));

        [Fact]
        public void DataFileIsReadIntoRawAndSummaryColumns()
        {
            UHPCFileDataModel model = Read(WriteDataFile());

            // the raw columns (filled by the reader itself where WPF is present)
            Assert.Equal(Enumerable.Repeat(1, 10).Concat(Enumerable.Repeat(2, 10)), model.RawColumns[(int)RawUHPCColumns.Cycles].MyDataInteger);
            Assert.Equal(new[] { 3.0, 3.6, 4.2, 4.2, 4.1, 4.05, 4.0, 3.5, 3.0, 3.0 }, model.RawColumns[(int)RawUHPCColumns.Voltages].MyDataDouble.Take(10));

            // charge 1 Ah and discharge 0.8 Ah in each cycle
            Func<SumUHPCColumns, double[]> sum = column => Rounded(model.SumColumns[(int)column].MyDataDouble);
            Assert.Equal(new[] { 1.0, 2.0 }, sum(SumUHPCColumns.Cycles));
            // The second cycle's capacities are offset by 0.2 Ah but still give 1.0 Ah. This shows
            // that capacities are taken within each cycle, not from the absolute column.
            Assert.Equal(new[] { 1.0, 1.0 }, sum(SumUHPCColumns.ChargeCapacity));
            Assert.Equal(new[] { 0.8, 0.8 }, sum(SumUHPCColumns.Qds));
            // 0.8 Ah discharged / 1.0 Ah charged = 0.8.
            Assert.Equal(new[] { 0.8, 0.8 }, sum(SumUHPCColumns.CE));
            // 3.6 equals the trapezoidal average over the charge: (3.0+3.6)/2 = 3.3 over the first
            // half and (3.6+4.2)/2 = 3.9 over the second, and (3.3+3.9)/2 = 3.6.
            Assert.Equal(new[] { 3.6, 3.6 }, sum(SumUHPCColumns.ChargeVoltage));
            // This matches 3.6 minus the discharge's trapezoidal average: (3.75 + 3.25)/2 = 3.5.
            Assert.Equal(new[] { 0.1, 0.1 }, sum(SumUHPCColumns.DeltaV));
        }

        [Fact]
        public void CyclesStartingOnDischargeOrWithoutChargeKeepTheirOwnCapacities()
        {
            // 0.8 Ah out, then 0.9 Ah in: the charge ends 0.1 Ah above the start
            var dischargeFirst = new (int type, double time, double capacity, double voltage, double current, StepPosition position)[]
            {
                (2, 0.0, 1.0, 4.0, -1, StepPosition.Start), (2, 0.8, 0.2, 3.0, -1, StepPosition.Middle), (2, 0.8, 0.2, 3.0, -1, StepPosition.End),
                (0, 0.9, 0.2, 3.1, 0, StepPosition.Start), (0, 1.0, 0.2, 3.1, 0, StepPosition.End),
                (1, 1.0, 0.2, 3.2, 1, StepPosition.Start), (1, 1.9, 1.1, 4.2, 1, StepPosition.Middle), (1, 1.9, 1.1, 4.2, 1, StepPosition.End),
            };
            UHPCFileDataModel model = Read(WriteDataFile(dischargeFirst));
            // The discharge goes from 1.0 to 0.2 Ah, giving -0.8. The charge goes from 0.2 to 1.1
            // Ah, ending 1.1 - 1.0 = 0.1 Ah above the cycle's starting capacity.
            Assert.Equal(-0.8, model.CycleList[0].DischargeEndPointCapacity, 9);
            Assert.Equal(0.1, model.CycleList[0].ChargeEndPointCapacity, 9);

            // a second cycle that only discharges has no charge capacity of the first cycle's
            var dischargeOnly = dischargeFirst.Take(3).ToArray();
            // The second cycle's rows are shifted by 2 h and 0.2 Ah, so its discharge runs from
            // 1.2 to 0.4 Ah.
            model = Read(WriteDataFile(dischargeFirst, dischargeOnly));
            // 1.1 - 0.2 = 0.9 Ah, unaffected by the second cycle.
            Assert.Equal(0.9, model.CycleList[0].ChargeCapacity, 9);
            Assert.Equal(0.0, model.CycleList[1].ChargeCapacity, 9);
        }

        [Fact]
        public void ExportWritesCycleSummaryVQAndVDropData()
        {
            UHPCFileDataModel model = Read(WriteDataFile());

            // what GenerateFiles writes the cycle summary (reference cycle 2) and the detailed VQ data from, in mAh
            model.CapacityUnits = "(mAh)";
            CycleSummaryData summary = new CycleSummaryData(model, model.CycleList.Count, 1);
            // Both cycles discharge 0.8 Ah, so each is 100% of the reference.
            Assert.Equal(new[] { 100.0, 100.0 }, Rounded(summary.PercentDischargeCapacities));
            // The first discharge ends at run time 2.0 h, and the second is shifted by 2 h to 4.0
            // h.
            Assert.Equal(new[] { 2.0, 4.0 }, Rounded(summary.DischargeEndTimes));
            VQCellData vq = new VQCellData(model);
            // 20 rows in total, so the last index is 19.
            Assert.Equal(19, vq.maxIndex);
            // The first four capacities, 0, 0.5, 1.0 and 1.0 Ah, in mAh.
            Assert.Equal(new[] { 0.0, 500.0, 1000.0, 1000.0 }, Rounded(vq.Q.Take(4)));

            // the presets "nnnn-dVdQ_Q-Cycle.csv" and "nnnn-Qd-V0.csv" (AnalyzeDatafiles.WritePresetVQFiles 4 and 0)
            // and "nnnn-T_Vdrop.csv"
            string file = Path.Combine(folder, "out.csv");
            model.WriteVQCycleFile(file, true, false, true, false, false, false);
            string[] lines = File.ReadAllLines(file);
            Assert.Equal("Capacity(mAh),dV/dQ,Capacity(mAh),dV/dQ", lines[0]);
            // (3.6 - 3.0) V / (500 - 0) mAh = 0.0012 V/mAh. The second cycle's column is shifted
            // by 0.2 Ah = 200 mAh, so its row shows 700.
            Assert.Equal(new[] { 500.0, 0.0012, 700.0, 0.0012 }, Values(lines[2]));
            model.WriteDischargeCapacities(file);
            lines = File.ReadAllLines(file);
            Assert.Equal("Capacity,Voltage,Capacity,Voltage", lines[0]);
            // At the discharge's middle row, 1.0 - 0.6 = 0.4 Ah = 400 mAh has been discharged at
            // 3.5 V, the same in both cycles.
            Assert.Equal(new[] { 400.0, 3.5, 400.0, 3.5 }, Values(lines[2]));

            // the rests' voltage drops: from 4.2 V to 4.1 V at once, to 4.05 V at the end
            model.WriteVDrop(file);
            lines = File.ReadAllLines(file);
            Assert.Equal("Pt,V-drop_Set,V-drop_Actual,Time,Voltage,Time,Voltage", lines[0]);
            // A header plus three rows.
            Assert.Equal(4, lines.Length);
            // Only one rest is found, so there is one Pt row. 4.2 - 4.1 = 0.1 and 4.2 - 4.05 =
            // 0.15. The second time column is the second cycle's rest, shifted by 2 h.
            Assert.Equal(new[] { 1, 0.1, 0.15, 1.0, 4.2, 3.0, 4.2 }, Values(lines[1]));
            // The third row has no Pt or drop values, only the rest's end point for each cycle.
            Assert.Equal(new[] { double.NaN, double.NaN, double.NaN, 1.2, 4.05, 3.2, 4.05 }, Values(lines[3]));
        }

        public void Dispose()
        {
            // The recursive delete removes cell.csv and out.csv along with the folder.
            Directory.Delete(folder, true);
        }
    }
}
