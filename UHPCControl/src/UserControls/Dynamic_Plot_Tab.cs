/*
 * Builds plot-ready series from a loaded cell test file. VQCellData walks the raw capacity,
 * voltage and runtime columns sample by sample, producing scaled capacity, voltage,
 * finite-difference derivatives and a cycle number for each sample. CycleSummaryData copies
 * per-cycle values from the file's CycleList into parallel lists pre-sized to a caller-given
 * length. It then shifts end points and expresses several series as percentages of a chosen
 * reference cycle. UHPCColumn is a typed column store: its constructor fixes the element type from
 * a column enum, and AddData keeps only values of that type. VQModel and QcQdModel each pair a
 * display label with a value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using UHPC_Control.Models.PlotModels;
using UHPC_Control.Services;
using FirstFloor.ModernUI.Windows.Controls;
using MathNet.Numerics.LinearAlgebra.Complex;
using Microsoft.CSharp.RuntimeBinder;
using System.Windows;

namespace UHPC_Control.UserControls
{
    /// <summary>
    /// Pairs a display label with a VQ value; both properties stay settable after construction.
    /// </summary>
    public class VQModel
    {
        public VQModel(string label, VQ val)
        {
            this.label = label;
            this.val = val;
        }
        public string label { get; set; }
        public VQ val { get; set; }
    }

    /// <summary>
    /// Pairs a display label with a QcQd value, in the same shape as VQModel.
    /// </summary>
    public class QcQdModel
    {
        public QcQdModel(string label, QcQd val)
        {
            this.label = label;
            this.val = val;
        }

        public string label { get; set; }

        public QcQd val { get; set; }
    }

    /// <summary>
    /// Holds per-sample series. Q, dVdQ and dQdV share one index with V and Runtimes, so entry i of
    /// each describes the same sample.
    /// </summary>
    public class VQCellData
    {
        /// <summary>
        /// One entry per sample, filled from the sizes of UnAssistedCycleColumnIndices rather than
        /// from the raw Cycles column. Its length is the sum of those list counts and is set apart
        /// from the raw columns.
        /// </summary>
        public List<double> CycleNumber = new List<double>();
        public List<double> V = new List<double>();
        public List<double> Q = new List<double>();
        public List<double> dVdQ = new List<double>();
        public List<double> dQdV = new List<double>();
        public List<double> Runtimes = new List<double>();
        /// <summary>
        /// Last valid sample index, taken from Runtimes; it is -1 when the file has no samples.
        /// </summary>
        public int maxIndex = 0;

        public VQCellData(UHPCFileDataModel file)
        {
            double del_q = 0;
            double del_v = 0;
            List<double> capacities;

            // Cycle numbers are 1-based: the i-th index list adds its Count copies of i. For
            // example, lists of sizes 3 and 2 give 1,1,1,2,2.
            for (int i = 1; i <= file.UnAssistedCycleColumnIndices.Count; i++)
            {
                for (int j = 0;
                    j < file.UnAssistedCycleColumnIndices[i - 1].Count;
                    j++)
                {
                    CycleNumber.Add(i);
                }
            }

            // DoubleData returns the column's own list, not a copy, so V and Runtimes share
            // storage with the file's columns and changes to them show up there.
            capacities = file.RawColumns[(int)RawUHPCColumns.Capacities].DoubleData();
            V = file.RawColumns[(int)RawUHPCColumns.Voltages].DoubleData();
            Runtimes = file.RawColumns[(int)RawUHPCColumns.RunTimes].DoubleData();
            // The loop below is bounded by the runtime count, so the capacity and voltage columns
            // must have at least that many entries.
            maxIndex = Runtimes.Count - 1;

            // With no samples the method returns early, leaving Q, dVdQ and dQdV empty while
            // CycleNumber may already be filled.
            if (maxIndex < 0) { return; }

            // The first sample has no predecessor, so both derivatives start at 0. This keeps
            // every derived list the same length as Runtimes.
            Q.Add(capacities[0] * file.CapacityScaleFactor);
            dVdQ.Add(0);
            dQdV.Add(0);

            for (int i = 1; i <= maxIndex; i++)
            {
                Q.Add(capacities[i] * file.CapacityScaleFactor);
                // The capacity step keeps its sign but the voltage step is an absolute value, so
                // both derivatives take the sign of the capacity change. For example, scaled Q
                // going 1.0 to 1.2 while V goes 3.5 to 3.4 gives del_q 0.2, del_v 0.1, dVdQ 0.5
                // and dQdV 2.
                del_q = Q[i] - Q[i - 1];
                del_v = Math.Abs(V[i] - V[i - 1]);
                // Double division by zero would give infinity instead of throwing, so this
                // comparison is what stores 0 for samples where capacity did not change, such as
                // rest steps.
                if (del_q != 0)
                {
                    try
                    {
                        dVdQ.Add(del_v / del_q);
                    }
                    catch (Exception ex)
                    {
                        dVdQ.Add(0);
                    }
                }
                else
                {
                    dVdQ.Add(0);
                }

                // Same guard for the inverse derivative: a flat voltage step stores 0 rather than
                // an infinite dQ/dV.
                if (del_v != 0)
                {
                    try
                    {
                        dQdV.Add(del_q / del_v);
                    }
                    catch (Exception ex)
                    {
                        dQdV.Add(0);
                    }
                }
                else
                {
                    dQdV.Add(0);
                }
            }
        }
    }

    /// <summary>
    /// Per-cycle summary series, each list indexed by position in the file's CycleList and all of
    /// the same length, Max.
    /// </summary>
    public class CycleSummaryData
    {
        /// <summary>
        /// Kept so CalculatePercentage can bound its loop by the number of cycles actually present.
        /// </summary>
        private UHPCFileDataModel MyFile;

        internal List<double> ChargeStartTimes = new List<double>();
        internal List<double> ChargeEndTimes = new List<double>();
        internal List<double> DischargeEndTimes = new List<double>();
        internal List<double> CycleTimes = new List<double>();
        internal List<double> CEs = new List<double>();
        internal List<double> EEs = new List<double>();

        internal List<double> ChargeEnergies = new List<double>();
        internal List<double> DischargeEnergies = new List<double>();
        internal List<double> PercentChargeEnergies = new List<double>();
        internal List<double> PercentDischargeEnergies = new List<double>();
        internal List<double> CIEs = new List<double>();

        internal List<double> ChargeCapacities = new List<double>();
        internal List<double> DischargeCapacities = new List<double>();
        internal List<double> PercentChargeCapacities = new List<double>();
        internal List<double> PercentDischargeCapacities = new List<double>();

        internal List<double> ChargeSlippages = new List<double>();
        internal List<double> PercentChargeSlippages = new List<double>();
        internal List<double> ChargeEndPoints = new List<double>();
        internal List<double> PercentChargeEndPoints = new List<double>();

        internal List<double> DischargeSlippages = new List<double>();
        internal List<double> PercentDischargeSlippages = new List<double>();
        internal List<double> DischargeEndPoints = new List<double>();
        internal List<double> PercentDischargeEndPoints = new List<double>();

        internal List<double> AverageChargeVoltages = new List<double>();
        internal List<double> AverageDischargeVoltages = new List<double>();
        internal List<double> InterCycleFadePoints = new List<double>();
        internal List<double> ChargeFadePoints = new List<double>();
        internal List<double> DischargeFadePoints = new List<double>();
        internal List<double> ZeroedCendPtPoints = new List<double>();
        internal List<double> ZeroedDendPtPoints = new List<double>();
        internal List<double> PercentCapacityFades = new List<double>();
        internal List<double> DeltaVs = new List<double>();

        /// <summary>
        /// Max fixes the length of every list. PercentCycle is a zero-based index into CycleList
        /// that selects the reference cycle for the offsets and percentages.
        /// </summary>
        internal CycleSummaryData(UHPCFileDataModel H, int Max, int PercentCycle)
        {
            UHPCCycleSummary S = null;
            MyFile = H;

            // Preallocates zeros so the copy loop can assign by index. Max must be at least
            // CycleList.Count or that loop throws ArgumentOutOfRangeException. Slots past the last
            // real cycle stay 0.
            for (int I = 1; I <= Max; I++)
            {
                ChargeStartTimes.Add(0);
                ChargeEndTimes.Add(0);
                DischargeEndTimes.Add(0);
                CycleTimes.Add(0);
                EEs.Add(0);
                ChargeEnergies.Add(0);
                DischargeEnergies.Add(0);
                PercentChargeEnergies.Add(0);
                PercentDischargeEnergies.Add(0);
                CEs.Add(0);
                CIEs.Add(0);
                ChargeCapacities.Add(0);
                DischargeCapacities.Add(0);
                PercentChargeCapacities.Add(0);
                PercentDischargeCapacities.Add(0);
                ChargeSlippages.Add(0);
                PercentChargeSlippages.Add(0);
                ChargeEndPoints.Add(0);
                PercentChargeEndPoints.Add(0);
                DischargeSlippages.Add(0);
                PercentDischargeSlippages.Add(0);
                DischargeEndPoints.Add(0);
                PercentDischargeEndPoints.Add(0);
                AverageChargeVoltages.Add(0);
                AverageDischargeVoltages.Add(0);
                DeltaVs.Add(0);
                ChargeFadePoints.Add(0);
                DischargeFadePoints.Add(0);
                InterCycleFadePoints.Add(0);
                PercentCapacityFades.Add(0);
                ZeroedCendPtPoints.Add(0);
                ZeroedDendPtPoints.Add(0);
            }

            for (int I = 0; I <= H.CycleList.Count - 1; I++)
            {
                S = H.CycleList[I];
                ChargeStartTimes[I] = S.ChargeStartTime;
                ChargeEndTimes[I] = S.ChargeEndTime;
                DischargeEndTimes[I] = S.DischargeEndTime;
                // Cycle duration runs from charge start to discharge end, for example 120 - 20 =
                // 100 in the file's time units.
                CycleTimes[I] = S.DischargeEndTime - S.ChargeStartTime;
                ChargeEndPoints[I] = S.ChargeEndPointCapacity;
                CEs[I] = S.CE;
                // Stored as the complement of coulombic efficiency, for example CE 0.998 gives
                // 0.002.
                CIEs[I] = 1 - S.CE;
                ChargeCapacities[I] = S.ChargeCapacity;
                DischargeCapacities[I] = S.DischargeCapacity;
                EEs[I] = S.EE;
                InterCycleFadePoints[I] = S.InterCycleFade;
                ChargeFadePoints[I] = S.ChargeFade;
                DischargeFadePoints[I] = S.DischargeFade;
                ChargeEnergies[I] = S.ChargeEnergy;
                DischargeEnergies[I] = S.DischargeEnergy;
                ChargeSlippages[I] = S.ChargeSlippage;
                DischargeSlippages[I] = S.DischargeSlippage;
                DischargeEndPoints[I] = S.DischargeEndPointCapacity;
                AverageChargeVoltages[I] = S.AverageChargeVoltage;
                AverageDischargeVoltages[I] = S.AverageDischargeVoltage;
                // Gap between average charge and discharge voltage, for example 3.9 - 3.7 = 0.2.
                DeltaVs[I] = S.AverageChargeVoltage - S.AverageDischargeVoltage;

                // Zeroed end points are measured against CycleList[1], the second cycle, so that
                // cycle itself gets 0. With a single cycle the zeroed lists keep their 0 entries.
                if (H.CycleList.Count > 1)
                {
                    ZeroedCendPtPoints[I] = S.ChargeEndPointCapacity - H.CycleList[1].ChargeEndPointCapacity;
                    ZeroedDendPtPoints[I] = S.DischargeEndPointCapacity - H.CycleList[1].DischargeEndPointCapacity;
                }
            }

            // Rebasing and percentages run only when PercentCycle falls inside CycleList.
            // Otherwise end points keep their raw values and every percent list stays all zero.
            if (PercentCycle < H.CycleList.Count)
            {
                // Both offsets are read before the loop because the loop sets the reference
                // cycle's own entry to 0.
                double CEPOff = ChargeEndPoints[PercentCycle];
                double DEPOff = DischargeEndPoints[PercentCycle];

                for (int I = 0; I <= H.CycleList.Count - 1; I++)
                {
                    ChargeEndPoints[I] = ChargeEndPoints[I] - CEPOff;
                    DischargeEndPoints[I] = DischargeEndPoints[I] - DEPOff;
                }

                // This runs after the end points are rebased, so the end-point percentages use
                // shifted values. Slippages and end points are divided by the reference cycle's
                // capacity, not their own value. For example, a slippage of 0.02 against a
                // reference charge capacity of 2.0 gives 1%.
                CalculatePercentage(ref ChargeEnergies, ref PercentChargeEnergies, ChargeEnergies[PercentCycle]);
                CalculatePercentage(ref DischargeEnergies, ref PercentDischargeEnergies, DischargeEnergies[PercentCycle]);
                CalculatePercentage(ref ChargeCapacities, ref PercentChargeCapacities, ChargeCapacities[PercentCycle]);
                CalculatePercentage(ref ChargeSlippages, ref PercentChargeSlippages, ChargeCapacities[PercentCycle]);
                CalculatePercentage(ref ChargeEndPoints, ref PercentChargeEndPoints, ChargeCapacities[PercentCycle]);
                CalculatePercentage(ref DischargeCapacities, ref PercentDischargeCapacities, DischargeCapacities[PercentCycle]);
                CalculatePercentage(ref DischargeSlippages, ref PercentDischargeSlippages, DischargeCapacities[PercentCycle]);
                CalculatePercentage(ref DischargeEndPoints, ref PercentDischargeEndPoints, DischargeCapacities[PercentCycle]);
                // The capacity-fade percentage uses the reference cycle's own inter-cycle fade as
                // the base, so that cycle reads 100 whenever its fade is nonzero.
                CalculatePercentage(ref InterCycleFadePoints, ref PercentCapacityFades, InterCycleFadePoints[PercentCycle]);
            }
        }

        /// <summary>
        /// Writes ForArray[I] / RefValue * 100 into PercentArray for each cycle present, changing
        /// the lists in place. A zero RefValue leaves PercentArray untouched, still all zero. Any
        /// exception is swallowed, so a failure partway leaves earlier entries written and later
        /// ones at 0.
        /// </summary>
        private void CalculatePercentage(ref List<double> ForArray, ref List<double> PercentArray, double RefValue)
        {
            if (RefValue != 0)
            {
                try
                {
                    for (int I = 0; I <= MyFile.CycleList.Count - 1; I++)
                        PercentArray[I] = ForArray[I] / RefValue * 100;
                }
                catch (Exception ex)
                {
                }
            }
        }
    }

    /// <summary>
    /// Column of one element type. Only the list matching columnDataType is filled; the other two
    /// stay empty.
    /// </summary>
    public class UHPCColumn
    {
        /// <summary>
        /// Chooses which of the three lists an instance stores into and counts.
        /// </summary>
        public enum ColumnDataType
        {
            DATE = 0,
            DOUBLE = 1,
            INTEGER = 2
        }

        public List<DateTime> MyDataDate = new List<DateTime>();
        public List<double> MyDataDouble = new List<double>();
        public List<int> MyDataInteger = new List<int>();
        /// <summary>
        /// Set only by a constructor. If a constructor hits its default branch this stays at the
        /// enum's zero value, DATE, so an unrecognised column accepts only DateTime values.
        /// </summary>
        private UHPCColumn.ColumnDataType columnDataType;
        /// <summary>
        /// Set only by the raw-column constructor; columns built from SumUHPCColumns leave it null.
        /// </summary>
        internal string Header;

        /// <summary>
        /// Every listed summary column is stored as double. Any other value is logged through
        /// LogService and leaves the type at its default.
        /// </summary>
        internal UHPCColumn(SumUHPCColumns sumUHPCColumnType)
        {
            switch (sumUHPCColumnType)
            {
                case SumUHPCColumns.Cycles:
                    this.columnDataType = ColumnDataType.DOUBLE;
                    break;
                case SumUHPCColumns.Times:
                    this.columnDataType = ColumnDataType.DOUBLE;
                    break;
                case SumUHPCColumns.Qcs:
                    this.columnDataType = ColumnDataType.DOUBLE;
                    break;
                case SumUHPCColumns.Qds:
                    this.columnDataType = ColumnDataType.DOUBLE;
                    break;
                case SumUHPCColumns.CEs:
                    this.columnDataType = ColumnDataType.DOUBLE;
                    break;
                case SumUHPCColumns.CIEs:
                    this.columnDataType = ColumnDataType.DOUBLE;
                    break;
                case SumUHPCColumns.CIEhrs:
                    this.columnDataType = ColumnDataType.DOUBLE;
                    break;
                case SumUHPCColumns.CEndPts:
                    this.columnDataType = ColumnDataType.DOUBLE;
                    break;
                case SumUHPCColumns.CSlips:
                    this.columnDataType = ColumnDataType.DOUBLE;
                    break;
                case SumUHPCColumns.CEndPtsZeroed:
                    this.columnDataType = ColumnDataType.DOUBLE;
                    break;
                case SumUHPCColumns.DEndPts:
                    this.columnDataType = ColumnDataType.DOUBLE;
                    break;
                case SumUHPCColumns.DSlips:
                    this.columnDataType = ColumnDataType.DOUBLE;
                    break;
                case SumUHPCColumns.DEndPtsZeroed:
                    this.columnDataType = ColumnDataType.DOUBLE;
                    break;
                case SumUHPCColumns.InterCycleFades:
                    this.columnDataType = ColumnDataType.DOUBLE;
                    break;
                case SumUHPCColumns.ChargeFades:
                    this.columnDataType = ColumnDataType.DOUBLE;
                    break;
                case SumUHPCColumns.DischargeFades:
                    this.columnDataType = ColumnDataType.DOUBLE;
                    break;
                case SumUHPCColumns.VavgChg:
                    this.columnDataType = ColumnDataType.DOUBLE;
                    break;
                case SumUHPCColumns.VavgDis:
                    this.columnDataType = ColumnDataType.DOUBLE;
                    break;
                case SumUHPCColumns.DeltaV:
                    this.columnDataType = ColumnDataType.DOUBLE;
                    break;
                case SumUHPCColumns.EEs:
                    this.columnDataType = ColumnDataType.DOUBLE;
                    break;
                case SumUHPCColumns.Ecs:
                    this.columnDataType = ColumnDataType.DOUBLE;
                    break;
                case SumUHPCColumns.Eds:
                    this.columnDataType = ColumnDataType.DOUBLE;
                    break;
                case SumUHPCColumns.ECP:
                    this.columnDataType = ColumnDataType.DOUBLE;
                    break;
                case SumUHPCColumns.EDP:
                    this.columnDataType = ColumnDataType.DOUBLE;
                    break;
                case SumUHPCColumns.CDP:
                    this.columnDataType = ColumnDataType.DOUBLE;
                    break;
                case SumUHPCColumns.CECP:
                    this.columnDataType = ColumnDataType.DOUBLE;
                    break;
                case SumUHPCColumns.DECP:
                    this.columnDataType = ColumnDataType.DOUBLE;
                    break;
                case SumUHPCColumns.CSP:
                    this.columnDataType = ColumnDataType.DOUBLE;
                    break;
                case SumUHPCColumns.DSP:
                    this.columnDataType = ColumnDataType.DOUBLE;
                    break;
                case SumUHPCColumns.CCP:
                    this.columnDataType = ColumnDataType.DOUBLE;
                    break;
                case SumUHPCColumns.CFP:
                    this.columnDataType = ColumnDataType.DOUBLE;
                    break;
                default:
                    LogService.WriteToErrorLog(HelperMethods.GetDescriptionFromEnumValue(sumUHPCColumnType), "UHPCColumn", "Invalid SumUHPCColumns", "Invalid SumUHPCColumns");
                    break;
            }
        }
        /// <summary>
        /// Sets the header to the enum member's name. Cycles, Steps, StepNumber and StepPosition
        /// hold integers, Dates holds DateTime, and all other listed columns hold doubles.
        /// </summary>
        internal UHPCColumn(RawUHPCColumns rawUHPCColumnType)
        {
            switch (rawUHPCColumnType)
            {
                case RawUHPCColumns.Dates:
                    this.Header = "Dates";
                    this.columnDataType = ColumnDataType.DATE;
                    break;
                case RawUHPCColumns.Cycles:
                    this.Header = "Cycles";
                    this.columnDataType = ColumnDataType.INTEGER;
                    break;
                case RawUHPCColumns.Steps:
                    this.Header = "Steps";
                    this.columnDataType = ColumnDataType.INTEGER;
                    break;
                case RawUHPCColumns.DateTimes:
                    this.Header = "DateTimes";
                    this.columnDataType = ColumnDataType.DOUBLE;
                    break;
                case RawUHPCColumns.RunTimes:
                    this.Header = "RunTimes";
                    this.columnDataType = ColumnDataType.DOUBLE;
                    break;
                case RawUHPCColumns.StepTimes:
                    this.Header = "StepTimes";
                    this.columnDataType = ColumnDataType.DOUBLE;
                    break;
                case RawUHPCColumns.Currents:
                    this.Header = "Currents";
                    this.columnDataType = ColumnDataType.DOUBLE;
                    break;
                case RawUHPCColumns.Voltages:
                    this.Header = "Voltages";
                    this.columnDataType = ColumnDataType.DOUBLE;
                    break;
                case RawUHPCColumns.Capacities:
                    this.Header = "Capacities";
                    this.columnDataType = ColumnDataType.DOUBLE;
                    break;
                case RawUHPCColumns.CrossCapacities:
                    this.Header = "CrossCapacities";
                    this.columnDataType = ColumnDataType.DOUBLE;
                    break;
                case RawUHPCColumns.dVdQs:
                    this.Header = "dVdQs";
                    this.columnDataType = ColumnDataType.DOUBLE;
                    break;
                case RawUHPCColumns.dQdVs:
                    this.Header = "dQdVs";
                    this.columnDataType = ColumnDataType.DOUBLE;
                    break;
                case RawUHPCColumns.Temperatures:
                    this.Header = "Temperatures";
                    this.columnDataType = ColumnDataType.DOUBLE;
                    break;
                case RawUHPCColumns.LocalTemperatures:
                    this.Header = "LocalTemperatures";
                    this.columnDataType = ColumnDataType.DOUBLE;
                    break;
                case RawUHPCColumns.ChamberTemperatures:
                    this.Header = "ChamberTemperatures";
                    this.columnDataType = ColumnDataType.DOUBLE;
                    break;
                case RawUHPCColumns.Energies:
                    this.Header = "Energies";
                    this.columnDataType = ColumnDataType.DOUBLE;
                    break;
                case RawUHPCColumns.StepNumber:
                    this.Header = "StepNumber";
                    this.columnDataType = ColumnDataType.INTEGER;
                    break;
                case RawUHPCColumns.StepPosition:
                    this.Header = "StepPosition";
                    this.columnDataType = ColumnDataType.INTEGER;
                    break;
                default:
                    LogService.WriteToErrorLog(HelperMethods.GetDescriptionFromEnumValue(rawUHPCColumnType), "UHPCColumn", "Invalid RawUHPCColumns", "Invalid RawUHPCColumns");
                    break;
            }
        }
        /// <summary>
        /// Stores a date only in a DATE column. A mismatched call is logged and the value dropped
        /// without any exception, which keeps the active list's count in line with rows actually
        /// accepted.
        /// </summary>
        internal void AddData(DateTime NewData)
        {
            if (this.columnDataType != ColumnDataType.DATE)
            {
                LogService.WriteToErrorLog("UHPCColumn", "AddData", "Invalid data type DATE", "Invalid data type");
            }
            else
            {
                this.MyDataDate.Add(NewData);
            }
        }
        /// <summary>
        /// The overload is picked by the argument's static type, so passing an int to a DOUBLE
        /// column selects the int overload and is rejected. Such values need a cast to double
        /// first.
        /// </summary>
        internal void AddData(double NewData)
        {
            if (this.columnDataType != ColumnDataType.DOUBLE)
            {
                LogService.WriteToErrorLog("UHPCColumn", "AddData", "Invalid data type DOUBLE", "Invalid data type");
            }
            else
            {
                this.MyDataDouble.Add(NewData);
            }
        }
        /// <summary>
        /// Accepts integers only for INTEGER columns, such as Cycles or Steps; other column types
        /// log the mismatch and drop the value.
        /// </summary>
        internal void AddData(int NewData)
        {
            if (this.columnDataType != ColumnDataType.INTEGER)
            {
                LogService.WriteToErrorLog("UHPCColumn", "AddData", "Invalid data type INT", "Invalid data type");
            }
            else
            {
                this.MyDataInteger.Add(NewData);
            }
        }
        /// <summary>
        /// Count of whichever list matches the column type. The default branch returns 0, since the
        /// enum defines no other value.
        /// </summary>
        internal int DataCount
        {
            get
            {
                switch (this.columnDataType)
                {
                    case ColumnDataType.DATE:
                        return this.MyDataDate.Count;
                    case ColumnDataType.DOUBLE:
                        return this.MyDataDouble.Count;
                    case ColumnDataType.INTEGER:
                        return this.MyDataInteger.Count;
                    default:
                        return 0;
                }
            }
        }
        /// <summary>
        /// The accessors return the stored lists themselves, not copies. Callers that change them,
        /// such as VQCellData through V and Runtimes, change the column.
        /// </summary>
        internal List<DateTime> DateData()
        {
            return this.MyDataDate;
        }
        internal List<double> DoubleData()
        {
            return this.MyDataDouble;
        }
        internal List<int> IntegerData()
        {
            return this.MyDataInteger;
        }
        /// <summary>
        /// Builds a new list on each read, shifted so the smallest value becomes 0. For example, 5,
        /// 3, 7 becomes 2, 0, 4.
        /// </summary>
        internal List<double> DoubleDataZeroed
        {
            get
            {
                List<double> DataZeroed = new List<double>();
                // Enumerable.Min throws on an empty sequence, so an empty column returns an empty
                // list before Min is called.
                if (this.MyDataDouble.Count == 0) { return DataZeroed; }
                double Min = this.MyDataDouble.Min();
                for (int i = 0; i <= this.MyDataDouble.Count - 1; i++)
                {
                    DataZeroed.Add(this.MyDataDouble[i] - Min);
                }
                return DataZeroed;
            }
        }
    }
}
