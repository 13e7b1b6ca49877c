using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using Newtonsoft.Json;
using UHPC_Control;
using UHPC_Control.Models.PlotModels;
using UHPC_Control.Models.ProtocolModels;
using Xunit;

namespace UHPCControl.Tests
{
    /// <summary>
    /// A .pro2 protocol file read through ProtocolBuilder into steps, and a data file read through
    /// UHPCFileDataModel into its raw and summary columns. ProtocolBuilder, the column enums and
    /// some reader methods are internal, so they are reached by name.
    ///
    /// Where WPF is missing (Mono here) UHPCFileDataModel.ReadValtelinFile cannot be compiled (its
    /// catch block shows a WPF dialog): the data file's rows then go into the raw columns here, as
    /// that reader puts them, and the steps ReadUHPCFile runs after the read run on them (TrimData
    /// builds the cycle groups the reader builds while reading).
    /// </summary>
    public class ProtocolAndDataFileTests
    {
        private static readonly Assembly App = typeof(ProtocolStep).Assembly;

        private static bool WpfAvailable => Type.GetType("System.Windows.Window, PresentationFramework, Version=4.0.0.0, Culture=neutral, PublicKeyToken=31bf3856ad364e35") != null;

        private static object Call(object target, string method, params object[] args)
        {
            return target.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                .Single(m => m.Name == method && m.GetParameters().Select(p => p.ParameterType.IsByRef ? p.ParameterType.GetElementType() : p.ParameterType).SequenceEqual(args.Select(a => a.GetType())))
                .Invoke(target, args);
        }

        private static string Step(string stepType, string current, string voltage, string conditions)
        {
            return "{ \"StepType\": " + stepType + ", \"Current\": " + current + ", \"Voltage\": " + voltage + ", \"CurrentUnitSelected\": \"A\","
                + "\"SLimits\": { \"VoltageUpperValue\": 4.5, \"VoltageLowerValue\": 2.5, \"CurrentUpperValue\": 2, \"CurrentLowerValue\": -2, \"TempUpperValue\": 60, \"TempLowerValue\": -20 },"
                + " \"StepConditions\": [" + conditions + "] }";
        }

        private static string EndStepWhen(string left, string op, string right, string units)
        {
            return "{ \"ConditionType\": \"End step\", \"ConditionModifier\": \"Any time\", \"ConditionAndOr\": 0, \"ConditionDetails\": [ { \"LeftSideCondition\": \""
                + left + "\", \"ConditionOperator\": \"" + op + "\", \"RightSideCondition\": \"" + right + "\", \"RightSideUnits\": \"" + units + "\" } ] }";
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
            Assert.Equal(Charger.NOT_SET, JsonConvert.DeserializeObject<ProtocolModel>("{ \"ProtocolStepList\": [] }").Charger);

            object builder = Activator.CreateInstance(App.GetType("UHPC_Control.ProtocolBuilder"), true);
            object[] args = { model.ProtocolStepList, new HashSet<string>(), 1, 1 };
            var steps = (ObservableCollection<ProtocolStep>)Call(builder, "BuildProtocol", args);
            var flat = (ObservableCollection<ProtocolStep>)Call(builder, "buildProtocolNoLoops", steps);

            Assert.Equal(new[] { "Open Circuit Storage", "Loop" }, steps.Select(s => s.ControlLabel));
            Assert.Equal(3, steps[1].ChildControlList.Count);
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
            Assert.Equal(new[] { 0, 1, 1, 1, 2, 2, 2 }, flat.Select(s => s.OnLoop));
            Assert.Equal(new[] { 0, 1, 1, 1, 1, 1, 1 }, flat.Select(s => s.ParentLoopDepth));
            ConditionStatementControl endOnCurrent = flat[4].Conditions.Single().ConditionStatement.Single();
            Assert.Equal(new[] { "abs(I)", "<", "0.05", "A" }, new[] { endOnCurrent.LeftSideCondition, endOnCurrent.ConditionOperator, endOnCurrent.RightSideCondition, endOnCurrent.RightSideUnits });
            Assert.Equal(4.5, flat[1].SLimits.VoltageOperation.UpperValue);

            // written back as a .pro2 file writes it, and read again, it gives the same steps
            ProtocolModel written = (ProtocolModel)Call(builder, "BuildProtocolModel", steps, Charger.TwoAmp);
            ProtocolModel reread = JsonConvert.DeserializeObject<ProtocolModel>(JsonConvert.SerializeObject(written, Formatting.Indented, GlobalData.ProtocolFileJsonSerializerSettings), GlobalData.ProtocolFileJsonSerializerSettings);
            var rebuilt = (ObservableCollection<ProtocolStep>)Call(builder, "BuildProtocol", reread.ProtocolStepList, new HashSet<string>(), 1, 1);
            Assert.Equal(flat.Select(s => s.ToString()), ((ObservableCollection<ProtocolStep>)Call(builder, "buildProtocolNoLoops", rebuilt)).Select(s => s.ToString()));
        }

        // Two cycles of: charge 1 Ah, rest, discharge 0.8 Ah. Rows as the channel writes them:
        // date, cycle, step type, run time (h), step time (h), current, voltage, capacity (Ah),
        // temperature, circuit temperature, energy, dV/dt, dI/dt, step number, step position, power.
        private static List<string> Rows()
        {
            var cycle = new (int type, double time, double capacity, double voltage, double current, StepPosition position)[]
            {
                (1, 0.0, 0.0, 3.0, 1, StepPosition.Start), (1, 0.5, 0.5, 3.6, 1, StepPosition.Middle),
                (1, 1.0, 1.0, 4.2, 1, StepPosition.Middle), (1, 1.0, 1.0, 4.2, 1, StepPosition.End),
                (0, 1.1, 1.0, 4.1, 0, StepPosition.Start), (0, 1.2, 1.0, 4.05, 0, StepPosition.End),
                (2, 1.2, 1.0, 4.0, -1, StepPosition.Start), (2, 1.6, 0.6, 3.5, -1, StepPosition.Middle),
                (2, 2.0, 0.2, 3.0, -1, StepPosition.Middle), (2, 2.0, 0.2, 3.0, -1, StepPosition.End),
            };
            var rows = new List<string>();
            for (int n = 1; n <= 2; n++)
            {
                foreach (var p in cycle)
                {
                    rows.Add(string.Join(",", "2024-05-01 12:00:00", n, p.type, (p.time + 2 * (n - 1)).ToString(CultureInfo.InvariantCulture), "0",
                        p.current.ToString(CultureInfo.InvariantCulture), p.voltage.ToString(CultureInfo.InvariantCulture),
                        (p.capacity + 0.2 * (n - 1)).ToString(CultureInfo.InvariantCulture), "25", "25", "0", "0", "0", p.type + 1, (int)p.position, "0"));
                }
            }
            return rows;
        }

        private static int Column(string enumName, string member)
        {
            return (int)Enum.Parse(App.GetType("UHPC_Control.UserControls." + enumName), member);
        }

        private static List<double> Raw(UHPCFileDataModel model, string member) => model.RawColumns[Column("RawUHPCColumns", member)].MyDataDouble;

        private static List<double> Sum(UHPCFileDataModel model, string member) => model.SumColumns[Column("SumUHPCColumns", member)].MyDataDouble.Select(v => Math.Round(v, 9)).ToList();

        [Fact]
        public void DataFileIsReadIntoRawAndSummaryColumns()
        {
            string folder = Path.Combine(Path.GetTempPath(), "ProtocolAndDataFileTests_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            string dataFile = Path.Combine(folder, "cell.csv");
            File.WriteAllLines(dataFile, new[] { "[Summary]", "Valtelin UHPC data file", "Mass (g): 1", "Area (cm2): 1", "Started: 2024-05-01 12:00:00", "Version: 2.16.3",
                "Date,Cycle,Step Type,Run Time (h),Step Time (h),Current (A),Potential (V),Capacity (Ah),Temperature,Circuit Temperature,Energy (Wh),dV/dt,dI/dt,Step,Step Position,Power (W)" }
                .Concat(Rows()));

            UHPCFileDataModel model = (UHPCFileDataModel)Activator.CreateInstance(typeof(UHPCFileDataModel), true);
            if (WpfAvailable)
            {
                Assert.Equal(UHPCFileDataModel.FileLoadStatus.OK, Call(model, "ReadUHPCFile", dataFile, new BackgroundWorker()));
            }
            else
            {
                // the columns ReadValtelinFile fills from each row: (raw column, field of the row, type)
                var fields = new (string column, int field, Type type)[]
                {
                    ("rawDateTime", 0, typeof(DateTime)), ("cycle", 1, typeof(int)), ("state", 2, typeof(int)), ("time_hrs", 3, typeof(double)),
                    ("time_s", 4, typeof(double)), ("i", 5, typeof(double)), ("v", 6, typeof(double)), ("Q", 7, typeof(double)),
                    ("caprawCH", 7, typeof(double)), ("cycler_counter_Ah", 8, typeof(double)), ("s2", 9, typeof(double)),
                    ("energy", 10, typeof(double)), ("step_target_value", 13, typeof(int)), ("calc_state", 14, typeof(int)),
                };
                foreach (string[] row in File.ReadAllLines(dataFile).Skip(7).Select(l => l.Split(',')))
                {
                    foreach (var f in fields)
                    {
                        object value = f.type == typeof(DateTime) ? (object)DateTime.Parse(row[f.field], CultureInfo.InvariantCulture) : Convert.ChangeType(row[f.field], f.type, CultureInfo.InvariantCulture);
                        Call(model.RawColumns[Column("RawUHPCColumns", f.column)], "AddData", value);
                    }
                }
                model.TrimData();
                model.SplitIntoCycles();
                Call(model, "CalculateAverageVoltages");
                model.ExtractSummaryData();
                Call(model, "FindVDrops");
            }

            // the raw columns hold the data file's fields, under the reader's names and the plot's
            Assert.Equal(Enumerable.Repeat(1, 10).Concat(Enumerable.Repeat(2, 10)), model.RawColumns[Column("RawUHPCColumns", "Cycles")].MyDataInteger);
            Assert.Equal(Rows().Select(r => double.Parse(r.Split(',')[6], CultureInfo.InvariantCulture)), Raw(model, "Voltages"));
            Assert.Equal(new[] { 0.0, 0.5, 1.0, 1.0, 1.1, 1.2, 1.2, 1.6, 2.0, 2.0 }, Raw(model, "time_hrs").Take(10));
            Assert.Equal(new[] { 1, 0, 0, 2, 1, 2, 1, 0, 0, 2 }, model.RawColumns[Column("RawUHPCColumns", "calc_state")].MyDataInteger.Take(10));

            // the summary columns: charge 1 Ah and discharge 0.8 Ah in each cycle
            Assert.Equal(new[] { 1.0, 2.0 }, Sum(model, "Cycles"));
            Assert.Equal(new[] { 1.0, 1.0 }, Sum(model, "ChargeCapacity"));
            Assert.Equal(new[] { 0.8, 0.8 }, Sum(model, "Qds"));
            Assert.Equal(new[] { 0.8, 0.8 }, Sum(model, "CE"));
            Assert.Equal(new[] { 3.6, 3.6 }, Sum(model, "ChargeVoltage"));
            Assert.Equal(new[] { 0.1, 0.1 }, Sum(model, "DeltaV"));

            // the rests' voltage drops: from 4.2 V to 4.1 V at once, to 4.05 V at the end
            string vDropFile = Path.Combine(folder, "vdrop.csv");
            Call(model, "WriteVDrop", vDropFile);
            string[] lines = File.ReadAllLines(vDropFile);
            Assert.Equal("Pt,V-drop_Set,V-drop_Actual,Time,Voltage,Time,Voltage", lines[0]);
            Assert.Equal(4, lines.Length);
            Func<string, double[]> values = line => line.Split(',').Select(v => v == "" ? double.NaN : Math.Round(double.Parse(v, CultureInfo.CurrentCulture), 9)).ToArray();
            Assert.Equal(new[] { 1, 0.1, 0.15, 1.0, 4.2, 3.0, 4.2 }, values(lines[1]));
            Assert.Equal(new[] { double.NaN, double.NaN, double.NaN, 1.2, 4.05, 3.2, 4.05 }, values(lines[3]));

            Directory.Delete(folder, true);
        }
    }
}
