/*
 * Reads a cycler data file into per-column lists, groups its points into numbered cycles, derives
 * per-cycle summary values and writes several CSV exports. ReadUHPCFile reads the first lines to
 * pick a format. ReadValtelinFile then fills RawColumns row by row, while AddToCycleLists records
 * each row's charge/discharge class in UnAssistedCycleColumnIndices. SplitIntoCycles,
 * CalculateAverageVoltages, ExtractSummaryData and FindVDrops then run in that order, each reading
 * what the previous step stored. RawColumns and SumColumns are indexed by casting the
 * RawUHPCColumns and SumUHPCColumns enums to int, and CycleList stores row indices into the raw
 * columns that the Write methods use to slice data per cycle. TrimData thins the raw rows and
 * rebuilds the cycle maps with thinned indices, but leaves CycleList and the summary columns to
 * SplitIntoCycles and ExtractSummaryData.
 */
using FirstFloor.ModernUI.Windows.Controls;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using UHPC_Control.Services;
using UHPC_Control.UserControls;

namespace UHPC_Control.Models.PlotModels
{
    public class UHPCFileDataModel
    {
        #region Variables

        /// <summary>
        /// Sample mass that CapacityScaleFactor divides by for the per-gram units; the header
        /// parser in ReadValtelinFile writes the backing field MyMass directly rather than going
        /// through this setter.
        /// </summary>
        public double Mass
        {
            get { return MyMass; }
            set
            {
                if (value == MyMass) return;
                MyMass = value;
            }
        }

        /// <summary>
        /// Result of ReadUHPCFile; within this class only OK and Incorrect are ever returned.
        /// </summary>
        public enum FileLoadStatus
        {
            OK = 0,
            Incorrect = 1,
            CycleCounterIssue = 2
        }

        /// <summary>
        /// Format picked from the first one or two lines in ReadUHPCFile; Valtelin10 and NoHeader
        /// are passed on to ReadValtelinFile, while DalUHPC10 and Elravex are recognised but read
        /// nothing, so loading them returns Incorrect.
        /// </summary>
        internal enum UHPCFileType
        {
            NotUHPC  = 0,
            DalUHPC10  = 1,
            DalStorage = 2,
            Valtelin10 = 3,
            Elravex = 4,
            MaccorOld = 5,
            NoHeader = 6
        }

        /// <summary>
        /// Becomes true the first time getCalculatedCycleState classes a row as
        /// HALF_CYCLE_DISCHARGE.
        /// </summary>
        private bool containedHalfChargeDischarge = false;
        private DateTime startTime;

        /// <summary>
        /// Test start time parsed from the "Started:" header line; if that parse fails it keeps its
        /// default value and the error is logged.
        /// </summary>
        public DateTime StartTime
        {
            get { return startTime; }
            set
            {
                if (value == startTime) return;
                startTime = value;
            }
        }
        /// <summary>
        /// Backing field of Mass; the default of 1000 stays in force for files with no "Mass (g)"
        /// header line, such as NoHeader files.
        /// </summary>
        private double MyMass = 1000;
        private string capacityUnits = "Ah";

        /// <summary>
        /// Unit label for capacity output; CapacityScaleFactor matches it against labels written
        /// with parentheses, and the VQ writers append it directly to the "Capacity" column header.
        /// </summary>
        public string CapacityUnits
        {
            get { return capacityUnits; }
            set
            {
                if (value == capacityUnits) return;
                capacityUnits = value;
            }
        }

        /// <summary>
        /// Multiplier applied to stored capacities so that "(Ah)" leaves them as they are and the
        /// other labels rescale them. For example "(mAh/g)" with Mass 2 gives 1000 / 2 = 500, so
        /// 0.004 becomes 2. It is recomputed on every read, and the writers read it once per row,
        /// so an unknown label or a zero mass or area writes an error log entry on every call.
        /// </summary>
        public double CapacityScaleFactor
        {
            get 
            {
                switch (CapacityUnits)
                {
                    case "(Ah)":
                        return 1.0;
                    case "(mAh)":
                        return 1000.0;
                    case "(Ah/g)":
                        // A zero mass would divide by zero, so after logging the factor falls back
                        // to the plain "(Ah)" value of 1.
                        if (Mass == 0)
                        {
                            LogService.WriteToErrorLog(GetType().ToString(), "CapacityScaleFactor", "Mass cannot be 0", "Mass is 0, defaulting to 1 for file: " + getFileName());
                            return 1.0;
                        }
                        else
                        {
                            return 1.0 / Mass;
                        }
                    // Same fallback as "(Ah/g)", but to 1000 so the result still matches the
                    // milli-unit scale.
                    case "(mAh/g)":
                        if (Mass == 0)
                        {
                            LogService.WriteToErrorLog(GetType().ToString(), "CapacityScaleFactor", "Mass cannot be 0", "Mass is 0, defaulting to 1 for file: " + getFileName());
                            return 1000.0;
                        }
                        else 
                        {
                            return 1000.0 / Mass;
                        }
                    case "(Ah/cm2)":
                        // MyArea stays 0 unless an "Area (cm2)" header line was read, so the
                        // per-area labels fall back here for files without that line.
                        if (MyArea == 0)
                        {
                            LogService.WriteToErrorLog(GetType().ToString(), "CapacityScaleFactor", "Area cannot be 0", "Area is 0, defaulting to 1 for file: " + getFileName());
                            return 1.0;
                        }
                        else 
                        {
                            return 1.0 / MyArea;
                        }
                    case "(mAh/cm2)":
                        if (MyArea == 0)
                        {
                            LogService.WriteToErrorLog(GetType().ToString(), "CapacityScaleFactor", "Area cannot be 0", "Area is 0, defaulting to 1 for file: " + getFileName());
                            return 1000.0;
                        }
                        else 
                        {
                            return 1000.0/MyArea; 
                        }
                    // Any label outside the six listed, including the initial "Ah" which has no
                    // parentheses, lands here and leaves capacities unscaled.
                    default:
                        LogService.WriteToErrorLog(GetType().ToString(), "CapacityScaleFactor", "Mismatched Units for Capacity scale factor, defaulting to 1 scale factor", CapacityUnits + " type not found, please contact VALTELIN for support.");
                        return 1.0;
                }
            }
        }

        private string cycleFilter = string.Empty;

        public string CycleFilter
        {
            get { return cycleFilter; }
            set
            {
                if (cycleFilter == value) return;
                cycleFilter = value;
            }
        }
        
        /// <summary>
        /// Slot i holds the column for RawUHPCColumns value i (see CreateRawColumns), so code
        /// addresses columns as RawColumns[(int)RawUHPCColumns.x]; the length of 18 fixes how many
        /// enum values get a column.
        /// </summary>
        public UHPCColumn[] RawColumns = new UHPCColumn[18];
        /// <summary>
        /// Summary columns, one value per cycle after ExtractSummaryData, indexed by casting
        /// SumUHPCColumns to int.
        /// </summary>
        public UHPCColumn[] SumColumns = new UHPCColumn[31];

        /// <summary>
        /// One sorted map per cycle, each mapping a row index in that cycle to its charge/discharge
        /// class; while ReadValtelinFile reads rising cycle numbers, map k holds cycle k + 1, and
        /// SplitIntoCycles takes each map's lowest and highest key as the cycle's bounds.
        /// </summary>
        public List<SortedDictionary<int, ChargeDischargeCycleState>> UnAssistedCycleColumnIndices = new List<SortedDictionary<int, ChargeDischargeCycleState>>();

        internal bool Visible = true;

        /// <summary>
        /// Area from the "Area (cm2)" header line; it remains 0 when no such line was read, which
        /// CapacityScaleFactor treats as missing.
        /// </summary>
        internal double MyArea = 0.0;
        internal string FileLabel;

        private bool NoLastPointVersion;
        /// <summary>
        /// Stays NotUHPC until ReadUHPCFile classifies the file's first lines.
        /// </summary>
        private UHPCFileType MyFileType = UHPCFileType.NotUHPC;

        /// <summary>
        /// Runs of rest rows found by FindVDrops and written by WriteVDrop, each holding the times
        /// and voltages of one run.
        /// </summary>
        List<VDrop> VDrops = new List<VDrop>();

        #endregion Variables

        #region Constructor

        /// <summary>
        /// Fills every slot of both column arrays so later code can index them without null checks.
        /// </summary>
        internal UHPCFileDataModel()
        {
            CreateRawColumns();
            CreateSumColumns();
        }

        #endregion Constructor

        #region Properties
        private string fullFileName = null;
        private string fileName = null;

        /// <summary>
        /// Method forms of the two name properties; FileName is also what CapacityScaleFactor puts
        /// into its log messages.
        /// </summary>
        public string getFileName() 
        { 
            return FileName; 
        }

        public string getFullFileName() 
        { 
            return FullFileName; 
        }

        /// <summary>
        /// Path handed to ReadUHPCFile; FileName holds the same path without folder and extension.
        /// </summary>
        public string FullFileName
        {
            get { return fullFileName; }
            set
            {
                if (value == fullFileName) return;
                fullFileName = value;
            }
        }

        public string FileName
        {
            get { return fileName; }
            set
            {
                if (value == fileName) return;
                fileName = value;
            }
        }

        /// <summary>
        /// Cycles built by SplitIntoCycles; their point fields are row indices into the current
        /// RawColumns data, which the Write methods and ExtractSummaryData walk.
        /// </summary>
        internal List<UHPCCycleSummary> CycleList = new List<UHPCCycleSummary>();
        #endregion Properties
        #region Methods

        #region Create Columns
        /// <summary>
        /// Creates one column per RawUHPCColumns value by casting the slot index to the enum, so
        /// slot i and enum value i always match.
        /// </summary>
        private void CreateRawColumns()
        {
            for (int i = 0; i < RawColumns.Length; i++)
            {
                RawColumns[i] = new UHPCColumn((RawUHPCColumns)i);
            }
        }

        /// <summary>
        /// Same pairing for SumUHPCColumns; ExtractSummaryData repeats this loop to clear all
        /// summary data.
        /// </summary>
        private void CreateSumColumns()
        {
            for (int i = 0; i < SumColumns.Length; i++)
            {
                SumColumns[i] = new UHPCColumn((SumUHPCColumns)i);
            }
        }
        #endregion

        #region Trim Data
        /// <summary>
        /// Trims the data 
        /// </summary>  
        public void TrimData()
        {
            // Indices of the rows to keep, in ascending order; both the filtered columns and the
            // rebuilt cycle maps come from this list.
            List<int> GoodPoints = new List<int>();
            List<double> GoodData = new List<double> {  };
            List<int> GoodIntData = new List<int> { };
            List<DateTime> GoodDateData = new List<DateTime> { };

            // The cycle maps are rebuilt below with positions in the thinned data, so the old
            // maps, keyed by pre-trim indices, are emptied first.
            UnAssistedCycleColumnIndices.Clear();

            int NoPoints = RawColumns[(int)RawUHPCColumns.time_hrs].MyDataDouble.Count;
            int skipCount = 0;
            // Example: 250000 rows with MaxDataPoints 100000 give fraction 2.5 and skipCount 2, so
            // two rows are passed over between kept rows and about one row in three survives. With
            // MaxDataPoints rows or fewer skipCount stays 0 and every row is kept.
            double fraction = NoPoints / (double)MaxDataPoints;
            if(fraction > 1.0)
            {
                skipCount = (int)Math.Floor(fraction);
            }

            int currentSkipCount = 0;

            // Rows whose calc_state is CALC_END, CALC_TRIP or CALC_START are always kept and
            // restart the skip count, so step boundaries survive thinning; any other row is kept
            // once skipCount rows have been passed over since the last kept row.
            for (int i = 0; i < RawColumns[(int)RawUHPCColumns.time_hrs].MyDataDouble.Count; i++)
            {
                if (RawColumns.Length > (int)RawUHPCColumns.calc_state && RawColumns[(int)RawUHPCColumns.calc_state].IntegerData()[i] == (int)UHPCStepState.CALC_END ||
                    RawColumns[(int)RawUHPCColumns.calc_state].IntegerData()[i] == (int)UHPCStepState.CALC_TRIP ||
                    RawColumns[(int)RawUHPCColumns.calc_state].IntegerData()[i] == (int)UHPCStepState.CALC_START)
                {
                    currentSkipCount = 0;
                    GoodPoints.Add(i);
                }
                else if(currentSkipCount >= skipCount)
                {
                    GoodPoints.Add(i);
                    currentSkipCount = 0;
                }
                else
                {
                    currentSkipCount++;
                }
            }

            // Position of the current kept row in the thinned data, used as the map key so the
            // rebuilt cycle maps index the trimmed columns.
            int AddPortionIncrement = 0;
            ChargeDischargeCycleState previousCycleState = ChargeDischargeCycleState.NONE;
            foreach (int p in GoodPoints)
            {
                // The state and cycle columns are still read at the original index p here, because
                // the columns are filtered only afterwards.
                ChargeDischargeCycleState currentCycleState = getCalculatedCycleState(RawColumns[(int)RawUHPCColumns.state].IntegerData()[p], previousCycleState);

                AddToCycleLists(currentCycleState, RawColumns[(int)RawUHPCColumns.cycle].IntegerData()[p], AddPortionIncrement);

                // Only non-NONE states are carried forward, so rest rows after a charge do not
                // make the next discharge look like the start of a half cycle again.
                if(currentCycleState != ChargeDischargeCycleState.NONE)
                {
                    previousCycleState = currentCycleState;
                }

                AddPortionIncrement++;
            }
            // Now delete out any points that are not in that list
            for (int j = 0; j < RawColumns.Length; j++)
            {
                // Each column's double, integer and date lists are rebuilt separately; the Count
                // checks let a column that stores only one kind of value keep the other lists
                // empty instead of throwing.
                GoodData = new List<double>();
                GoodIntData = new List<int> { };
                GoodDateData = new List<DateTime> { };
                foreach (int i in GoodPoints)
                {
                    if(RawColumns[j].MyDataDouble.Count > i)
                        GoodData.Add(RawColumns[j].MyDataDouble[i]);
                    if (RawColumns[j].IntegerData().Count > i)
                        GoodIntData.Add(RawColumns[j].IntegerData()[i]);
                    if (RawColumns[j].MyDataDate.Count > i)
                        GoodDateData.Add(RawColumns[j].MyDataDate[i]);
                }     

                // The filtered lists replace the old ones, so every kept row gets one new index
                // shared by all columns.
                RawColumns[j].MyDataDouble = GoodData;
                RawColumns[j].MyDataDate = GoodDateData;
                RawColumns[j].MyDataInteger = GoodIntData;                
            }
        }

        /// <summary>
        /// Classifies a step code using the last non-NONE state. A discharge seen before any
        /// charge, or right after another half-cycle discharge, is HALF_CYCLE_DISCHARGE; once
        /// CHARGE has been returned, later discharges are plain DISCHARGE. Example: discharge,
        /// discharge, charge, discharge give HALF, HALF, CHARGE, DISCHARGE. Callers pass the state
        /// column's value, which is compared against UHPCStepType members.
        /// </summary>
        private ChargeDischargeCycleState getCalculatedCycleState(int stepTypeNum, ChargeDischargeCycleState previousCycleState)
        {
            if(previousCycleState == ChargeDischargeCycleState.NONE || previousCycleState == ChargeDischargeCycleState.HALF_CYCLE_DISCHARGE)
            {
                if(IsStepTypeNumDischarge(stepTypeNum))
                {
                    containedHalfChargeDischarge = true;
                    return ChargeDischargeCycleState.HALF_CYCLE_DISCHARGE;
                }
            }
            if (IsStepTypeNumCharge(stepTypeNum))
            {
                return ChargeDischargeCycleState.CHARGE;
            }
            else if (IsStepTypeNumDischarge(stepTypeNum))
            {
                return ChargeDischargeCycleState.DISCHARGE;
            }
            return ChargeDischargeCycleState.NONE;
        }

        #endregion Trim Data

        #region Write Files

        /// <summary>
        /// Writes one Capacity/Voltage column pair per cycle, with one row per discharge point up
        /// to the largest DischargeCount in CycleList. Row k's capacity is the drop in Q from the
        /// cycle's DischargeStartPoint to row start + k, times CapacityScaleFactor. Cells past the
        /// cycle's DischargeEndPoint or past the end of the data are left empty. Nothing is written
        /// when CycleList is empty.
        /// </summary>
        internal void WriteDischargeCapacities(string filepath)
        {
            double[] sumCh, Q;
            double[] MyTime;
            int[] StateNum;

            // Q is the cumulative capacity column and sumCh is the v column; both are copied to
            // arrays so the loops below index them directly.
            Q = RawColumns[(int)RawUHPCColumns.Q].DoubleData().ToArray();
            sumCh = RawColumns[(int)RawUHPCColumns.v].DoubleData().ToArray();
            MyTime = RawColumns[(int)RawUHPCColumns.time_hrs].DoubleData().ToArray();
            StateNum = RawColumns[(int)RawUHPCColumns.state].IntegerData().ToArray();

            if (CycleList.Count > 0)
            {
                List<string> MyStrings = new List<string>();

                int LargestDischargeCount = -1;
                int startpoint, endpoint;

                // Check for the number of discharge Points to write to file
                for (int j = 0; j <= CycleList.Count - 1; j++)
                {
                    // LargestDischargeCount starts at -1, so when every DischargeCount is 0 only
                    // the header line is written.
                    if (CycleList[j].DischargeCount > LargestDischargeCount)
                    {
                        LargestDischargeCount = CycleList[j].DischargeCount;
                    }
                    MyStrings.Add("Capacity");
                    MyStrings.Add("Voltage");
                }
                // The file is overwritten, and there is no exception handling here, so an I/O
                // failure propagates to the caller.
                using (StreamWriter MySW1 = new StreamWriter(filepath, false))
                {
                    //Write the header to the Discharge Capacity file
                    MySW1.WriteLine(string.Join(",", MyStrings.ToArray()));

                    // for each row
                    for(int MyDischargePoint = 0; MyDischargePoint <= LargestDischargeCount-1; MyDischargePoint++) 
                    {
                        MyStrings.Clear();
                        //for each cycle
                        for(int M = 0; M <= CycleList.Count-1; M++)
                        {
                            startpoint = CycleList[M].DischargeStartPoint;
                            endpoint = CycleList[M].DischargeEndPoint;

                            // The data-length check comes first so that start + k never indexes
                            // past the arrays, even when a cycle's end point lies further on.
                            if (startpoint + MyDischargePoint < MyTime.Count())
                            {
                                if (startpoint + MyDischargePoint > endpoint)
                                {
                                    MyStrings.Add("");
                                    MyStrings.Add("");
                                }
                                else
                                {
                                    // Example: start 100 with Q[100] = 5.0 and Q[103] = 4.2 gives
                                    // row 3 a capacity of 0.8, or about 800 with the "(mAh)"
                                    // factor.
                                    MyStrings.Add(	((Q[startpoint]-Q[startpoint + MyDischargePoint])*CapacityScaleFactor).ToString());
                                    MyStrings.Add(	sumCh[startpoint + MyDischargePoint].ToString());
                                }
                            }
                            else
                            {
                                MyStrings.Add("");
                                MyStrings.Add("");
                            }
                        }
                        MySW1.WriteLine(string.Join(",", MyStrings.ToArray()));
                    }
                }
            }
        }

        /// <summary>
        /// Writes two values per row for every row whose state is not 0. The first value comes from
        /// MyVARR, which is scaled Q when Q is set, or else V when V is set. The second comes from
        /// MyOutput1, which is V when Q and V are both set and otherwise the derivative series. The
        /// header names every selected series, but each row prints only MyVARR[i] and MyOutput1[i].
        /// </summary>
        internal void WriteVQFile(string filePath, bool Q, bool V, bool dVdQ, bool dQdV)
        {
            List<string> MyStrings = new List<string>();

            double DeltaQ = 0;
            double DeltaV = 0;

            List<double> MyVARR = new List<double>();
            List<double> MyOutput1 = new List<double>();

            double[] Qd;
            double[] Vd;
            double[] TimeArr;

            int[] StateNum;

            // All four columns are copied to arrays; the derivative loops run over TimeArr's
            // length and index Qd and Vd with the same positions.
            Qd = RawColumns[(int)RawUHPCColumns.Q].DoubleData().ToArray();
            Vd = RawColumns[(int)RawUHPCColumns.v].DoubleData().ToArray();
            TimeArr = RawColumns[(int)RawUHPCColumns.time_hrs].DoubleData().ToArray();
            StateNum = RawColumns[(int)RawUHPCColumns.state].IntegerData().ToArray();

            if (Q)
            {
                for (int i = 0; i <= Qd.Count() - 1; i++)
                {
                    MyVARR.Add(Qd[i] * CapacityScaleFactor);
                }
            }
            if (Q & V)
            {
                MyOutput1 = Vd.ToList();
            }
            if (!Q & V)
            {
                MyVARR = Vd.ToList();
            }
            if (dVdQ)
            {
                // Derivative values are appended after whatever MyOutput1 already holds; the
                // leading 0 is the value for row 0, which has no predecessor, so index i matches
                // row i only when MyOutput1 started empty.
                MyOutput1.Add(0);

                for (int i = 1; i <= TimeArr.Count() - 1; i++)
                {
                    DeltaQ = (Qd[i] - Qd[i - 1]) * CapacityScaleFactor;
                    DeltaV = Math.Abs(Vd[i] - Vd[i - 1]);

                    // A row with no capacity change gets 0 instead of an infinite ratio. Example:
                    // a Q step of 0.002 scaled by 1000 is 2, and a voltage step of 0.01 gives 0.01
                    // / 2 = 0.005. The voltage change is absolute while the capacity change keeps
                    // its sign, so the ratio's sign follows the capacity direction.
                    if (Math.Abs(DeltaQ) > 0)
                    {
                        try
                        {
                            MyOutput1.Add(DeltaV / DeltaQ);
                        }
                        catch (Exception)
                        {
                            MyOutput1.Add(0);
                        }
                    }
                    else
                    {
                        MyOutput1.Add(0);
                    }
                }
            }
            // Mirror of dV/dQ: the scaled capacity change over the absolute voltage change, with 0
            // when the voltage did not move.
            if (dQdV)
            {
                MyOutput1.Add(0);

                for (int i = 1; i <= TimeArr.Count() - 1; i++)
                {
                    DeltaQ = (Qd[i] - Qd[i - 1]) * CapacityScaleFactor;
                    DeltaV = Math.Abs(Vd[i] - Vd[i - 1]);

                    if (DeltaV > 0)
                    {
                        try
                        {
                            MyOutput1.Add(DeltaQ / DeltaV);
                        }
                        catch (Exception)
                        {
                            MyOutput1.Add(0);
                        }
                    }
                    else
                    {
                        MyOutput1.Add(0);
                    }
                }
            }
            // Any exception in this block, including one from indexing MyVARR or MyOutput1, stops
            // the write and shows the "Unable to save" dialog.
            try
            {
                using (StreamWriter MySW = new StreamWriter(filePath, false))
                {
                    if (Q)
                    {
                        MyStrings.Add("Capacity" + CapacityUnits);
                    }
                    if (V)
                    {
                        MyStrings.Add("Potential(V)");
                    }
                    if (dVdQ)
                    {
                        MyStrings.Add("dV/dQ");
                    }
                    if (dQdV)
                    {
                        MyStrings.Add("dQ/dV");
                    }

                    // write column header
                    MySW.WriteLine(string.Join(",", MyStrings.ToArray()));

                    //output file
                    for (int i = 0; i <= TimeArr.Count() - 1; i++)
                    {
                        if (StateNum[i] != 0) // dont print run rest stuff
                        {
                            MySW.WriteLine(MyVARR[i].ToString() + "," + MyOutput1[i].ToString());                            
                        }
                    }
                }
            }
            catch (Exception)
            {
                // The WPF dialog is created and shown on the calling thread, so this path needs to
                // run on the UI thread.
                Window MyWindow = new ModernDialog()
                {
                    Content = "Unable to save " + filePath + ".  Perhaps this file is open somewhere?",
                };
                MyWindow.ShowDialog();
            }
        }

        /// <summary>
        /// Writes the same series as WriteVQFile, laid out per cycle: one column group per cycle
        /// and one row per row offset from the cycle's start. A cycle spans from the earlier of its
        /// charge and discharge start points to the later of its end points. ZeroQc subtracts the
        /// scaled capacity at that start from each first-column value, and ZeroQd subtracts the
        /// capacity at that end; ZeroQc wins when both are set. There is no exception handling
        /// here.
        /// </summary>
        internal void WriteVQCycleFile(string filepath, bool Q, bool V, bool dVdQ, bool dQdV, bool ZeroQc, bool ZeroQd)
        {
            List<string> MyStrings = new List<string>();
            double DeltaQ = 0;
            double DeltaV = 0;
            List<double> MyVARR = new List<double>();   // capacity or voltages
            List<double> MyOutput1 = new List<double>();

            double[] Qd;
            double[] Vd;
            double[] TimeArr;

            int[] StateNum;

            Qd = RawColumns[(int)RawUHPCColumns.Q].DoubleData().ToArray();
            Vd = RawColumns[(int)RawUHPCColumns.v].DoubleData().ToArray();
            TimeArr = RawColumns[(int)RawUHPCColumns.time_hrs].DoubleData().ToArray();
            StateNum = RawColumns[(int)RawUHPCColumns.state].IntegerData().ToArray();

            if (Q)
            {
                for (int i = 0; i <= Qd.Count() - 1; i++)
                {
                    MyVARR.Add(Qd[i] * CapacityScaleFactor);
                }
            }
            if (Q & V)
            {
                MyOutput1 = Vd.ToList();
            }
            if (!Q & V)
            {
                MyVARR = Vd.ToList();
            }

            // Same derivative rules as in WriteVQFile, with a leading 0 for row 0 and 0 wherever
            // the denominator change is zero.
            if (dVdQ)
            {
                MyOutput1.Add(0);
                for (int i = 1; i <= TimeArr.Count() - 1; i++)
                {
                    DeltaQ = (Qd[i] - Qd[i - 1]) * CapacityScaleFactor;
                    DeltaV = Math.Abs(Vd[i] - Vd[i - 1]);

                    if (Math.Abs(DeltaQ) > 0)
                    {
                        try
                        { MyOutput1.Add(DeltaV / DeltaQ); }
                        catch (Exception)
                        { MyOutput1.Add(0); }
                    }
                    else
                    {
                        MyOutput1.Add(0);
                    }
                }
            }
            if (dQdV)
            {
                MyOutput1.Add(0);
                for (int i = 1; i <= TimeArr.Count() - 1; i++)
                {
                    DeltaQ = (Qd[i] - Qd[i - 1]) * CapacityScaleFactor;
                    DeltaV = Math.Abs(Vd[i] - Vd[i - 1]);

                    if (DeltaV > 0)
                    {
                        try
                        {
                            MyOutput1.Add(DeltaQ / DeltaV);
                        }
                        catch (Exception)
                        {
                            MyOutput1.Add(0);
                        }
                    }
                    else
                    {
                        MyOutput1.Add(0);
                    }
                }
            }

            // LargestCycleCount becomes the largest ChargeCount + DischargeCount in CycleList, and
            // rows then run from 0 up to it inclusive.
            int LargestCycleCount = -1;
            int MyStartpoint = 0, MyEndpoint = 0;
            int D;

            double MyZeroQ;
            // Check for the number of max data Points to write to file
            for (int j = 0; j <= CycleList.Count - 1; j++)
            {
                // The header gets one group per cycle naming every selected series, while each
                // data row below adds exactly two cells per cycle.
                if (Q)
                {
                    MyStrings.Add(((ZeroQc == true) ? "Zeroed Capacity" : "Capacity") + CapacityUnits);
                }
                if (V)
                {
                    MyStrings.Add("Potential(V)");
                }
                if (dVdQ)
                {
                    MyStrings.Add("dV/dQ");
                }
                if (dQdV)
                {
                    MyStrings.Add("dQ/dV");
                }
                if ((CycleList[j].ChargeCount + CycleList[j].DischargeCount) > LargestCycleCount)
                {
                    LargestCycleCount = CycleList[j].ChargeCount + CycleList[j].DischargeCount;
                }
            }

            // The existing file is overwritten, and I/O errors propagate to the caller.
            using (StreamWriter MySW = new StreamWriter(filepath, false))
            {
                //Write the header to the cycle file
                MySW.WriteLine(string.Join(",", MyStrings.ToArray()));

                for (int pt = 0; pt <= LargestCycleCount; pt++)
                {
                    MyStrings.Clear();

                    for (int j = 0; j <= CycleList.Count - 1; j++)
                    {
                        // Both branches below replace these first values; what matters is which
                        // start is earlier and which end is later.
                        double ChargeQ = CycleList[j].ChargeStartCapacity * CapacityScaleFactor;
                        double DischargeQ = CycleList[j].ChargeEndCapacity * CapacityScaleFactor;
                        if (CycleList[j].DischargeStartPoint < CycleList[j].ChargeStartPoint)
                        {
                            MyStartpoint = CycleList[j].DischargeStartPoint;
                            ChargeQ = CycleList[j].DischargeStartCapacity * CapacityScaleFactor;
                        }
                        else
                        {
                            MyStartpoint = CycleList[j].ChargeStartPoint;
                            ChargeQ = CycleList[j].ChargeStartCapacity * CapacityScaleFactor;
                        }
                        if (CycleList[j].DischargeEndPoint > CycleList[j].ChargeEndPoint)
                        {
                            MyEndpoint = CycleList[j].DischargeEndPoint;
                            DischargeQ = CycleList[j].DischargeEndCapacity * CapacityScaleFactor;
                        }
                        else
                        {
                            MyEndpoint = CycleList[j].ChargeEndPoint;
                            DischargeQ = CycleList[j].ChargeEndCapacity * CapacityScaleFactor;
                        }
                        // D is the absolute row index for offset pt in this cycle. Example: start
                        // 500, end 620 and pt 40 give D = 540; with ZeroQc, a scaled start
                        // capacity of 2000 and MyVARR[540] = 2300 give a cell of 300.
                        D = MyStartpoint + pt;

                        if (D <= MyEndpoint)
                        {
                            // Rows past the cycle's end get two empty cells, so cycles shorter
                            // than the longest still keep their column positions.
                            if (ZeroQc == true)
                            {
                                MyZeroQ = MyVARR[D] - ChargeQ;
                                MyStrings.Add(MyZeroQ.ToString());
                            }
                            else if (ZeroQd == true)
                            {
                                MyZeroQ = MyVARR[D] - DischargeQ;
                                MyStrings.Add(MyZeroQ.ToString());
                            }
                            else
                            {
                                MyStrings.Add(MyVARR[D].ToString());
                            }
                            MyStrings.Add(MyOutput1[D].ToString());
                        }
                        else
                        {
                            MyStrings.Add("");
                            MyStrings.Add("");
                        }
                    }
                    MySW.WriteLine(string.Join(",", MyStrings.ToArray()));
                }
            }
        }

        #endregion

        #region Find Cycles

        /// <summary>
        /// Collects each run of consecutive rest rows (state 0) into a VDrop of times and voltages
        /// taken from the time_hrs and v columns. Each run starts with the last non-rest row before
        /// it, so the step from the end of a step into rest is captured. A file that starts in rest
        /// begins its first run at row 0 with no such row. VDrops is not cleared here, so each call
        /// appends further runs.
        /// </summary>
        internal void FindVDrops()
        {
            if (RawColumns[(int)RawUHPCColumns.cycle].IntegerData().Count == 0)
            {
                return;
            }
            double[] MyCap, MyTime;
            int[] StateNum;

            MyCap = RawColumns[(int)RawUHPCColumns.v].DoubleData().ToArray();
            MyTime = RawColumns[(int)RawUHPCColumns.time_hrs].DoubleData().ToArray();
            StateNum = RawColumns[(int)RawUHPCColumns.state].IntegerData().ToArray();

            // Example: states 1, 1, 0, 0, 2, 0 give two runs, rows 1, 2, 3 and rows 4, 5.
            int LastState = StateNum[0];

            if (LastState == 0)
            {
                VDrops.Add(new VDrop());
                VDrops[VDrops.Count - 1].Times.Add(MyTime[0]);
                VDrops[VDrops.Count - 1].Voltages.Add(MyCap[0]);
            }

            for (int i = 1; i <= MyTime.Count() - 1; i++)
            {
                int NextState = StateNum[i];

                if (NextState == 0)
                {
                    // A new run opens only on the change from non-rest to rest, and the row before
                    // is added first; later rest rows extend the newest run.
                    if (LastState != 0)
                    {
                        VDrops.Add(new VDrop());
                        VDrops[VDrops.Count - 1].Times.Add(MyTime[i - 1]);
                        VDrops[VDrops.Count - 1].Voltages.Add(MyCap[i - 1]);
                    }
                    VDrops[VDrops.Count - 1].Times.Add(MyTime[i]);
                    VDrops[VDrops.Count - 1].Voltages.Add(MyCap[i]);
                }
                LastState = NextState;
            }
        }

        #endregion Find Cycles

        #region Write Files
        /// <summary>
        /// Writes Pt, V-drop_Set and V-drop_Actual columns followed by one Time/Voltage pair per
        /// run. Row j puts run j's summary (absolute values of VDropSet and VDropActual) in the
        /// first three columns and row j of every run in the pairs. Nothing is written when no runs
        /// were found.
        /// </summary>
        internal void WriteVDrop(string filepath)
        {
            if (VDrops.Count > 0)
            {
                List<string> MyStrings = new List<string>();
                int MaxPointCount = -1;
                double MyTime = 0;
                MyStrings.Add("Pt");
                MyStrings.Add("V-drop_Set");
                MyStrings.Add("V-drop_Actual");

                for (int i = 0; i <= VDrops.Count - 1; i++)
                {
                    if (VDrops[i].Voltages.Count() > MaxPointCount)
                    {
                        MaxPointCount = VDrops[i].Voltages.Count;
                    }
                    MyStrings.Add("Time");
                    MyStrings.Add("Voltage");
                }
                // The row count also covers the number of runs, so every run gets its summary row
                // even when all runs are short; 5 runs of at most 3 points give 5 rows.
                MaxPointCount = Math.Max(MaxPointCount, VDrops.Count);
                using (StreamWriter MySW = new StreamWriter(filepath, false))
                {
                    //Write the header
                    MySW.WriteLine(string.Join(",", MyStrings.ToArray()));

                    for (int j = 0; j <= MaxPointCount - 1; j++)
                    {
                        MyStrings.Clear();
                        // write the first 3 points
                        if (j <= VDrops.Count - 1)
                        {
                            MyStrings.Add((j + 1).ToString());
                            MyStrings.Add(Math.Abs(VDrops[j].VDropSet()).ToString());
                            MyStrings.Add(Math.Abs(VDrops[j].VDropActual()).ToString());
                        }
                        else
                        {
                            MyStrings.Add((""));
                            MyStrings.Add((""));
                            MyStrings.Add((""));
                        }
                        //write time and voltage

                        for (int i = 0; i <= VDrops.Count - 1; i++)
                        {
                            // A time of -1 or less is taken to mean run i has no point j, and two
                            // empty cells are written.
                            MyTime = VDrops[i].TheTime(j);
                            if (MyTime > -1)
                            {
                                MyStrings.Add((MyTime).ToString());
                                MyStrings.Add(VDrops[i].TheVolt(j).ToString());
                            }
                            else
                            {
                                MyStrings.Add((""));
                                MyStrings.Add((""));
                            }
                        }
                        MySW.WriteLine(string.Join(",", MyStrings.ToArray()));
                    }
                }
            }
        }
        #endregion

        #region File Format Var
        /// <summary>
        /// Row budget for TrimData, shared by every instance because it is static.
        /// </summary>
        public static int MaxDataPoints = 100000;
        private string Version = string.Empty;
        #endregion
        #region Read File
        /// <summary>
        /// Loads a file in two passes over separate streams: the first reads one or two lines to
        /// pick the format, and the second parses the data from the start of the file. Both open
        /// with FileShare.ReadWrite, so a file another process still has open for writing can be
        /// read. After a successful parse the processing steps run in a fixed order: cycles are
        /// split before average voltages read their trip points, and both come before
        /// ExtractSummaryData copies those values. Cancellation through bgw and any unreadable or
        /// unsupported format end in Incorrect.
        /// </summary>
        internal FileLoadStatus ReadUHPCFile(string FName, BackgroundWorker bgw)
        {
            bool WorkWell = false;

            FullFileName = FName;
            FileName = Path.GetFileNameWithoutExtension(FName);

            // Only the first item of the tuple returned by FileUtils.Exists is checked.
            if (!FileUtils.Exists(FName).Item1)
                return FileLoadStatus.Incorrect;

            //determine the file type (title row)
            using (FileStream FS = new FileStream(FName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                using (StreamReader SR = new StreamReader(FS))
                {
                    try
                    {
                        // On an empty file ReadLine returns null, so Contains throws and the catch
                        // below reports Incorrect.
                        string ST = SR.ReadLine();
                        // A "[Summary]" first line needs a second line naming the data file or
                        // carrying a "Cell:" label, and anything else there is rejected; a first
                        // line without "[Summary]" is taken as an Elravex header, or else as a
                        // file with no header.
                        if (ST.Contains("[Summary]"))
                        {
                            ST = SR.ReadLine();
                            if (ST.Contains("Valtelin UHPC data file") || ST.Contains("Valtelin HPC data file"))
                            {
                                MyFileType = UHPCFileType.Valtelin10;
                            }
                            else if (ST.Contains("Cell:"))
                            {
                                MyFileType = UHPCFileType.DalUHPC10;
                            }
                            else
                            {
                                return FileLoadStatus.Incorrect;
                            }
                        }
                        else if (ST.Contains("Location") || ST.Contains("File : "))
                        {
                            MyFileType = UHPCFileType.Elravex;
                        }
                        else
                        {
                            MyFileType = UHPCFileType.NoHeader;
                        }
                    }
                    catch (Exception)
                    {
                       return FileLoadStatus.Incorrect;
                    }
                }
            }

            using (FileStream FS = new FileStream(FName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                using (StreamReader SR = new StreamReader(FS))
                {
                    // DalUHPC10 and Elravex have empty branches, so WorkWell stays false for them
                    // and the load returns Incorrect.
                    if (MyFileType == UHPCFileType.Valtelin10)
                    {
                        WorkWell = ReadValtelinFile(FName, SR, bgw, true);
                    }
                    else if (MyFileType == UHPCFileType.DalUHPC10)
                    {
                    }
                    else if(MyFileType == UHPCFileType.Elravex)
                    {
                    }
                    else if (MyFileType == UHPCFileType.NoHeader) 
                    {
                        WorkWell = ReadValtelinFile(FName, SR, bgw, false);
                    }
                }
            }

            if (WorkWell == true)
            {
                // A parse that accepted no data rows leaves the date column empty, which is
                // reported as Incorrect rather than producing an empty cycle list.
                if (RawColumns[(int)RawUHPCColumns.rawDateTime].DataCount == 0)
                {
                    return FileLoadStatus.Incorrect;
                }
                SplitIntoCycles();
                CalculateAverageVoltages();
                ExtractSummaryData();
                FindVDrops();
                return FileLoadStatus.OK;
            }
            return FileLoadStatus.Incorrect;
        }
        #endregion Read File
        #region SplitCycles
        /// <summary>
        /// Split the data into Charge and Discharge Segments
        /// </summary>  
        public void SplitIntoCycles()
        {
            //// First work out which cycle a particular point belongs to
            CycleList.Clear();

            // Cycle numbers are the map position plus one, and empty maps still advance the count,
            // so a gap in the file's cycle numbers leaves the same gap in CycleNumber instead of
            // renumbering.
            int MyCycleNum = 1;
            foreach (SortedDictionary<int, ChargeDischargeCycleState> myCycleGroup in UnAssistedCycleColumnIndices)
            {
                UHPCCycleSummary MyCycle = new UHPCCycleSummary();

                if (myCycleGroup.Count > 0)
                {
                    // The maps are sorted by row index, so First and Last give the lowest and
                    // highest row in the cycle.
                    MyCycle.MyFirstPoint = myCycleGroup.First().Key;
                    MyCycle.MyLastPoint = myCycleGroup.Last().Key;
                    MyCycle.CycleNumber = MyCycleNum;

                    CycleList.Add(MyCycle);
                }
                MyCycleNum++;
            }

            // InterpretCycles runs first because TidyCrossCapacities reads the charge and
            // discharge points it sets.
            InterpretCycles();
            TidyCrossCapacities();
        }

        /// <summary>
        /// Step codes that getCalculatedCycleState treats as charge.
        /// </summary>
        private bool IsStepTypeNumCharge(int stepTypeNum)
        {
            switch (stepTypeNum)
            {
                case (int)UHPCStepType.CALC_CH:
                case (int)UHPCStepType.CALC_RECHARGE:
                case (int)UHPCStepType.CALC_RECHARGE_HV_STOP:
                case (int)UHPCStepType.CALC_HALF_CH:

                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Step codes that getCalculatedCycleState treats as discharge.
        /// </summary>
        private bool IsStepTypeNumDischarge(int stepTypeNum)
        {
            switch (stepTypeNum)
            {
                case (int)UHPCStepType.CALC_DCH:
                case (int)UHPCStepType.CALC_MODEL_DCH:
                case (int)UHPCStepType.CALC_DCH_CUTOFF:
                case (int)UHPCStepType.CALC_HALF_DCH:
                    return true;
                default:                   
                    return false;
            }
        }

        /// <summary>
        /// Rewrites the caprawCH column inside each cycle so it counts capacity from zero. During
        /// charge it becomes Q minus Q at the charge start, and during discharge it becomes the
        /// absolute drop from Q at the discharge start. Example: Q of 3.0 at discharge start and
        /// 2.4 later gives 0.6. The writes go into the list that DoubleData() returns for caprawCH.
        /// </summary>
        private void TidyCrossCapacities()
        {
            int i, j;
            double MyZeroPoint;

            List<double> MySumQ = RawColumns[(int)RawUHPCColumns.Q].DoubleData();

            foreach (UHPCCycleSummary SelectedCycle in CycleList)
            {
                ////For the Charge Set accordingly 
                i = SelectedCycle.ChargeStartPoint;
                j = SelectedCycle.ChargeEndPoint;

                // The charge part is applied only when the charge start lies within the cycle's
                // row range and the charge end does not pass its last row, so a cycle with no
                // charge rows found leaves caprawCH untouched there.
                if (i >= SelectedCycle.MyFirstPoint && i <= SelectedCycle.MyLastPoint && j <= SelectedCycle.MyLastPoint)
                {
                    MyZeroPoint = MySumQ[i];
                    for (int k = i; k <= j; k++)
                    {
                        RawColumns[(int)RawUHPCColumns.caprawCH].DoubleData()[k] = MySumQ[k] - MyZeroPoint;
                    }
                }
                ////For the Discharge
                i = SelectedCycle.DischargeStartPoint;
                j = SelectedCycle.DischargeEndPoint;

                // For discharge, InterpretCycles always sets DischargeStartPoint, defaulting to
                // the cycle's last row when no discharge row was found.
                MyZeroPoint = MySumQ[i];
                for (int k = i; k <= j; k++)
                {
                    RawColumns[(int)RawUHPCColumns.caprawCH].DoubleData()[k] = Math.Abs(MySumQ[k] - MyZeroPoint);
                }
            }
        }

        /// <summary>
        /// Finds each cycle's charge and discharge start, end and trip rows by scanning the state
        /// codes inside the cycle's row range, and records time, Q-column capacity and energy at
        /// each. State codes 1, 7 and 8 are matched as charge, and 2, 9 and 10 as discharge. A
        /// second pass then lets each cycle compute its capacities and energies from its own points
        /// and the previous cycle.
        /// </summary>
        private void InterpretCycles()
        {
            int i, j;

            int[] StateNum = RawColumns[(int)RawUHPCColumns.state].IntegerData().ToArray();
            double[] TimeArr = RawColumns[(int)RawUHPCColumns.time_hrs].DoubleData().ToArray();
            double[] sumCh = RawColumns[(int)RawUHPCColumns.Q].DoubleData().ToArray();
            double[] U2 = RawColumns[(int)RawUHPCColumns.energy].DoubleData().ToArray();

            UHPCCycleSummary priorCycle = null;

            foreach (UHPCCycleSummary SelectedCycle in CycleList)
            {
                // For Each Cycle Points
                i = SelectedCycle.MyFirstPoint;
                j = SelectedCycle.MyLastPoint;

                // Cycle start and end times come from the first and last row of the cycle's range.
                SelectedCycle.CycleStartTime = TimeArr[i];
                SelectedCycle.CycleEndTime = TimeArr[j];

                //Charge start points
                bool LoopFinished = false;

                int I;

                // Forward scan: the first charge-coded row in the cycle becomes the charge start.
                for (int p = i; p <= j; p++)
                {
                    I = StateNum[p];
                    if (I == 1 || I == 7 || I == 8)
                    {
                        SelectedCycle.ChargeStartPoint = p;
                        SelectedCycle.ChargeStartTime = TimeArr[p];
                        SelectedCycle.ChargeStartCapacity = sumCh[p];
                        SelectedCycle.ChargeStartEnergy = U2[p];

                        // For NoLastPointVersion files the start point stays at p, but time,
                        // capacity and energy are taken from row p - 1; the p > 1 check keeps p -
                        // 1 inside the data.
                        if (MyFileType == UHPCFileType.Valtelin10 && NoLastPointVersion && p > 1)
                        {
                            SelectedCycle.ChargeStartPoint = p;
                            SelectedCycle.ChargeStartTime = TimeArr[p - 1];
                            SelectedCycle.ChargeStartCapacity = sumCh[p - 1];
                            SelectedCycle.ChargeStartEnergy = U2[p - 1];
                        }

                        LoopFinished = true;
                    }
                    if (LoopFinished)
                    {
                        break;
                    }
                }
                //charge end point
                LoopFinished = false;
                // Backward scan: the last charge-coded row is the charge end, and the row before
                // it is the trip point, or that same row when p is 0; a last charge row of 240
                // gives end 240 and trip 239.
                for (int p = j; p >= i; p--)
                {
                    I = StateNum[p];
                    if (I == 1 || I == 7 || I == 8)
                    {
                        SelectedCycle.ChargeEndPoint = p;
                        SelectedCycle.ChargeEndTime = TimeArr[p];
                        SelectedCycle.ChargeEndCapacity = sumCh[p];
                        SelectedCycle.ChargeEndEnergy = U2[p];
                        int MyChargeTripPoint = p > 0 ? p - 1 : p;

                        SelectedCycle.ChargeTripPoint = MyChargeTripPoint;
                        SelectedCycle.ChargeTripTime = TimeArr[MyChargeTripPoint];
                        SelectedCycle.ChargeTripCapacity = sumCh[MyChargeTripPoint];
                        SelectedCycle.ChargeTripEnergy = U2[MyChargeTripPoint];

                        LoopFinished = true;
                    }
                    if (LoopFinished)
                    {
                        break;
                    }
                }
                //discharge start point
                LoopFinished = false;
                // With no discharge rows in the cycle, the discharge start defaults to the cycle's
                // last row, and the discharge end keeps whatever value the summary already held.
                SelectedCycle.DischargeStartPoint = j;
                for (int p = i; p <= j; p++)
                {
                    I = StateNum[p];
                    if (I == 2 || I == 9 || I == 10)
                    {
                        SelectedCycle.DischargeStartPoint = p;
                        SelectedCycle.DischargeStartTime = TimeArr[p];
                        SelectedCycle.DischargeStartCapacity = sumCh[p];
                        SelectedCycle.DischargeStartEnergy = U2[p];

                        if (MyFileType == UHPCFileType.Valtelin10 && NoLastPointVersion && p > 1)
                        {
                            SelectedCycle.DischargeStartPoint = p;
                            SelectedCycle.DischargeStartTime = TimeArr[p - 1];
                            SelectedCycle.DischargeStartCapacity = sumCh[p - 1];
                            SelectedCycle.DischargeStartEnergy = U2[p - 1];
                        }

                        LoopFinished = true;
                    }
                    if (LoopFinished)
                    {
                        break;
                    }
                }
                //discharge end point
                LoopFinished = false;
                // Backward scan for the discharge end and its trip row, using the same
                // one-row-back rule as for charge.
                for (int p = j; p >= i; p--)
                {
                    I = StateNum[p];
                    if (I == 2 || I == 9 || I == 10)
                    {
                        SelectedCycle.DischargeEndPoint = p;
                        SelectedCycle.DischargeEndTime = TimeArr[p];
                        SelectedCycle.DischargeEndCapacity = sumCh[p];
                        SelectedCycle.DischargeEndEnergy = U2[p];

                        int MyDischargeTripPoint = p > 0 ? p - 1 : p;

                        SelectedCycle.DischargeTripPoint = MyDischargeTripPoint;
                        SelectedCycle.DischargeTripTime = TimeArr[MyDischargeTripPoint];
                        SelectedCycle.DischargeTripCapacity = sumCh[MyDischargeTripPoint];
                        SelectedCycle.DischargeTripEnergy = U2[MyDischargeTripPoint];

                        LoopFinished = true;
                    }
                    if (LoopFinished)
                    {
                        break;
                    }
                }

                // True when the first discharge row comes before the first charge row.
                SelectedCycle.StartsOnDischarge = (SelectedCycle.ChargeStartPoint > SelectedCycle.DischargeStartPoint);
            }

            //now go round and calculate the capacity
            priorCycle = null; // Start from the first cycle
            // Runs only after every cycle has its points, because CalculateCapacities and
            // CalculateEnergies receive the previous cycle, or null for the first.
            foreach (UHPCCycleSummary SelectedCycle in CycleList)
            {
                SelectedCycle.CalculateCapacities(priorCycle);
                SelectedCycle.CalculateEnergies(priorCycle);
                priorCycle = SelectedCycle;
            }
        }

        /// <summary>
        /// Rebuilds all summary columns from CycleList, one value per cycle in each column, then
        /// fills the percentage columns from CycleSummaryData. Every column is recreated first, so
        /// repeated calls replace earlier results instead of appending to them.
        /// </summary>
        public void ExtractSummaryData()
        {
            //clear the arrays
            for(int i = 0; i < SumColumns.Length; i++)
            {
                SumColumns[i] = new UHPCColumn((SumUHPCColumns)i);
            }

            // create a temp summary list from the cycle files
            foreach (UHPCCycleSummary MyCycle in CycleList)
            {
                SumColumns[(int)SumUHPCColumns.cycle_counter].AddData((double)MyCycle.CycleNumber);
                // The cycle's time is the later of its charge and discharge end times.
                SumColumns[(int)SumUHPCColumns.time_hrs].AddData(Math.Max(MyCycle.DischargeEndTime, MyCycle.ChargeEndTime));
                SumColumns[(int)SumUHPCColumns.ChargeCapacity].AddData(MyCycle.ChargeCapacity);
                SumColumns[(int)SumUHPCColumns.DischargeCapacity].AddData(MyCycle.DischargeCapacity);
                SumColumns[(int)SumUHPCColumns.ChargeEnergy].AddData(MyCycle.ChargeEnergy);
                SumColumns[(int)SumUHPCColumns.DischargeEnergy].AddData(MyCycle.DischargeEnergy);
                SumColumns[(int)SumUHPCColumns.VolatageEfficiency].AddData(MyCycle.EE);
                SumColumns[(int)SumUHPCColumns.CE].AddData(MyCycle.CE);
                // Example: CE 0.998 gives 0.002 here, and with a CycleTime of 0.5 the daily fade
                // below is 0.002 / 0.5 = 0.004; a CycleTime of 0 or less writes 0 instead of
                // dividing.
                SumColumns[(int)SumUHPCColumns.CEPercent].AddData(1.0 - MyCycle.CE);

                if(MyCycle.CycleTime > 0.0){
                    SumColumns[(int)SumUHPCColumns.dailyfade].AddData((1.0 - MyCycle.CE) / MyCycle.CycleTime);
                }
                else
                {
                    SumColumns[(int)SumUHPCColumns.dailyfade].AddData(0.0);
                }
                SumColumns[(int)SumUHPCColumns.ChargeEndCapacity].AddData(MyCycle.ChargeEndPointCapacity);

                // End-point fades are measured against the second entry of CycleList when there
                // are at least two cycles, otherwise against the only cycle, which gives 0;
                // second-entry 1.50 and a later 1.47 give -0.03.
                if (CycleList.Count > 1)
                {
                    SumColumns[(int)SumUHPCColumns.ChargeCapacityFade].AddData((double)((MyCycle.ChargeEndPointCapacity - CycleList[1].ChargeEndPointCapacity)));
                }
                else
                {
                    SumColumns[(int)SumUHPCColumns.ChargeCapacityFade].AddData((double)((MyCycle.ChargeEndPointCapacity - CycleList[0].ChargeEndPointCapacity)));
                }
                SumColumns[(int)SumUHPCColumns.ChargeCapacitySlippage].AddData(MyCycle.ChargeSlippage);
                SumColumns[(int)SumUHPCColumns.DischargeEndCapacity].AddData(MyCycle.DischargeEndPointCapacity);

                if (CycleList.Count > 1)
                {
                    SumColumns[(int)SumUHPCColumns.DischargeCapacityFade].AddData((double)((MyCycle.DischargeEndPointCapacity - CycleList[1].DischargeEndPointCapacity)));
                }
                else
                {
                    SumColumns[(int)SumUHPCColumns.DischargeCapacityFade].AddData((double)((MyCycle.DischargeEndPointCapacity - CycleList[0].DischargeEndPointCapacity)));
                }
                SumColumns[(int)SumUHPCColumns.DischargeCapacitySlippage].AddData(MyCycle.DischargeSlippage);
                SumColumns[(int)SumUHPCColumns.CapacityFade].AddData(MyCycle.InterCycleFade);
                
                SumColumns[(int)SumUHPCColumns.ChargeFade].AddData(MyCycle.ChargeFade);
                SumColumns[(int)SumUHPCColumns.DischargeFade].AddData(MyCycle.DischargeFade);
                
                SumColumns[(int)SumUHPCColumns.ChargeVoltage].AddData(MyCycle.AverageChargeVoltage);
                SumColumns[(int)SumUHPCColumns.DischargeVoltage].AddData(MyCycle.AverageDischargeVoltage);
                // Difference between the cycle's average charge and average discharge voltages.
                SumColumns[(int)SumUHPCColumns.AverageVoltage].AddData(MyCycle.AverageChargeVoltage - MyCycle.AverageDischargeVoltage);
            }

            //Percentage Columns
            CycleSummaryData MySumArrays1 = new CycleSummaryData(this, CycleList.Count, 1);
            // These assignments swap in whole lists built by CycleSummaryData rather than adding
            // values one at a time.
            SumColumns[(int)SumUHPCColumns.ChargeEnergyPercent].MyDataDouble =                 MySumArrays1.PercentChargeEnergies;
            SumColumns[(int)SumUHPCColumns.DischargeEnergyPercent].MyDataDouble =              MySumArrays1.PercentDischargeEnergies;
            SumColumns[(int)SumUHPCColumns.ChargeCapacityPercent].MyDataDouble =               MySumArrays1.PercentChargeCapacities;
            SumColumns[(int)SumUHPCColumns.DischargeCapacityPercent].MyDataDouble =            MySumArrays1.PercentDischargeCapacities;
            SumColumns[(int)SumUHPCColumns.ChargeEndcapacityPercent].MyDataDouble =            MySumArrays1.PercentChargeEndPoints;
            SumColumns[(int)SumUHPCColumns.DischargeEndcapacityPercent].MyDataDouble =         MySumArrays1.PercentDischargeEndPoints;
            SumColumns[(int)SumUHPCColumns.ChargeCapacitySlippagePercent].MyDataDouble =       MySumArrays1.PercentChargeSlippages;
            SumColumns[(int)SumUHPCColumns.DischargeCapacitySlippagePercent].MyDataDouble =    MySumArrays1.PercentDischargeSlippages;

            SumColumns[(int)SumUHPCColumns.CapacityFadePercent].MyDataDouble =                 MySumArrays1.PercentCapacityFades;
        }

        /// <summary>
        /// Computes each cycle's capacity-weighted average voltage for charge and for discharge. It
        /// takes the trapezoid-rule integral of voltage over Q from the start row to the trip row
        /// and divides it by the total Q change across that range. Here v1 and v2 hold capacities,
        /// and i1 and i2 hold voltages. Example: Q of 0, 0.1, 0.2 with voltages 3.0, 3.2, 3.4 gives
        /// 3.1 times 0.1 plus 3.3 times 0.1 = 0.64, and 0.64 / 0.2 = 3.2.
        /// </summary>
        internal void CalculateAverageVoltages()
        {
            //This figures out the average voltages for charge and discharge and populates these voltages
            //for the cycle summary
            double v1 = 0;
            double v2 = 0;
            double i1 = 0;
            double i2 = 0;
            double MyIV = 0;

            double[] MySumQ = RawColumns[(int)RawUHPCColumns.Q].DoubleData().ToArray();
            double[] MyVoltages = RawColumns[(int)RawUHPCColumns.v].DoubleData().ToArray();

            for (int i = 0; i <= CycleList.Count - 1; i++)
            {
                UHPCCycleSummary MyCycle = CycleList[i];
                ////Charge
                v1 = 0;
                v2 = 0;
                i1 = 0;
                i2 = 0;
                MyIV = 0;

                for (int j = MyCycle.ChargeStartPoint + 1; j <= MyCycle.ChargeTripPoint; j++)
                {
                    v1 = MySumQ[j - 1];
                    v2 = MySumQ[j];

                    // Steps with no capacity change add nothing to the integral and are skipped.
                    if (v2 != v1)
                    {
                        i1 = MyVoltages[j - 1];
                        i2 = MyVoltages[j];

                        MyIV = MyIV + (i1 + i2) / 2 * (v2 - v1);
                    }
                }
                // When the cycle has no valid charge points, v1 and v2 are both 0, so the average
                // below is not assigned and AverageChargeVoltage keeps its earlier value.
                if (MyCycle.ChargeStartPoint > -1 && MyCycle.ChargeEndPoint > -1)
                {
                    v1 = MySumQ[MyCycle.ChargeStartPoint];
                    v2 = MySumQ[MyCycle.ChargeTripPoint];
                }
                else
                {
                    v1 = 0;
                    v2 = 0;
                }

                // Math.Abs keeps the average positive whether Q rose or fell across the range.
                if (v1 != v2)
                {
                    MyCycle.AverageChargeVoltage = Math.Abs(MyIV / (v2 - v1));
                }

                ////Discharge
                v1 = 0;
                v2 = 0;
                i1 = 0;
                i2 = 0;
                MyIV = 0;

                for (int j = MyCycle.DischargeStartPoint + 1; j <= MyCycle.DischargeTripPoint; j++)
                {
                    v1 = MySumQ[j - 1];
                    v2 = MySumQ[j];

                    if (v2 != v1)
                    {
                        i1 = MyVoltages[j - 1];
                        i2 = MyVoltages[j];

                        MyIV = MyIV + (i1 + i2) / 2 * (v2 - v1);
                    }
                }
                // Same guard for discharge, here checking the start and trip rows.
                if (MyCycle.DischargeStartPoint > -1 && MyCycle.DischargeTripPoint > -1)
                {
                    v1 = MySumQ[MyCycle.DischargeStartPoint];
                    v2 = MySumQ[MyCycle.DischargeTripPoint];
                }
                else
                {
                    v1 = 0;
                    v2 = 0;
                }

                if (v1 != v2)
                {
                    MyCycle.AverageDischargeVoltage = Math.Abs(MyIV / (v2 - v1));
                }
            }
        }

        /// <summary>
        /// Returns false as soon as any character has a code of 128 or more; ReadValtelinFile uses
        /// it to choose the message for a date that failed to parse.
        /// </summary>
        bool IsASCII(string strParam)
        {
            foreach (char c in strParam.ToCharArray())
            {
                if (c >= 128)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Parses a CSV-style file. With hasHeader set it first reads metadata lines up to the
        /// column title row containing "Circuit Temperature". Each accepted data row then adds one
        /// entry to every raw column filled here and is recorded in the cycle maps. After the last
        /// row, the Q column is rebased to start at zero and elapsed_time_ms is filled.
        /// Cancellation returns false at once; any exception shows a dialog, is logged and returns
        /// false, and rows already added stay in RawColumns.
        /// </summary>
        internal bool ReadValtelinFile(string F, StreamReader SR, BackgroundWorker bgw, bool hasHeader)
        {
            //Can be read as csv reader (Does work without header).
            string ST = "";
            int LastCycle = 0;
            string[] SArr = null;
            double MySumCh = 0;
            double MySumQ = 0;
            double U2 = 0;
            double MyV1 = 0;
            double MyQ1 = 0;
            double Lastq = 0;
            double Lastv = 0;
            int MySwitch = 0;
            bool chamberTemperatureRead = false;
            // Column index of the chamber temperature, 16 unless the title row names it elsewhere.
            int chamberTemperatureColumn = 16;
            bool isDischarging = false;
            int numRead = 0;
            double sumChLast = 0;
            bool PowerTraceFile = false;

            // Holds the (v value, Q value) pair of the last row used for the pV/pI differences; it
            // never holds more than one pair.
            Queue<(double q, double v)> dvdqQueue = new Queue<(double, double)>();

            // Keeps only the first date-parse failure message, which is logged once after all rows
            // are read.
            string timeParseStringStatus = string.Empty;

            // Last non-NONE classification, carried across rows for getCalculatedCycleState.
            ChargeDischargeCycleState previousCycleState = ChargeDischargeCycleState.NONE;

            try
            {
                if (hasHeader)
                {
                    // If the stream ends before such a line, ReadLine returns null and the next
                    // Contains throws, which the outer catch turns into a failed load.
                    while (ST.Contains("Circuit Temperature") == false) //should break when reading first voltage point
                    {
                        if (bgw.CancellationPending == true)
                        {
                            return false; //Quit
                        }

                        ST = SR.ReadLine();

                        // The value after the first colon is parsed with commas removed, using the
                        // current culture; a value that does not parse throws and fails the whole
                        // load.
                        if (ST.Contains("Mass (g)"))
                        {
                            //Get the mass out
                            SArr = ST.Split(new char[]{':'});
                            MyMass = Convert.ToDouble(SArr[1].Replace(",",""));
                        }
                        if(ST.Contains("Area (cm2)"))
                        {
                            //Get the area out
                            SArr = ST.Split(new char[]{':'});
                            MyArea = Convert.ToDouble(SArr[1].Replace(",",""));
                        }
                        // The text after "Started:" goes to DateTime.Parse; on failure the error
                        // is logged and reading continues with StartTime unchanged.
                        if (ST.Contains("Started:"))
                        {
                            try
                            {
                                int indexStart = "Started:".Length;
                                StartTime = DateTime.Parse(ST.Substring(indexStart));
                            }
                            catch(Exception ex)
                            {
                                LogService.WriteToErrorLog(GetType().ToString(), "ReadValtelinFile", "Start time error " + ex.Message, ex.StackTrace);
                            }
                        }
                        // Matching is by substring, so any Version line containing one of the
                        // listed strings sets the flag. NoLastPointVersion changes how
                        // InterpretCycles picks start values, and PowerTraceFile makes the energy
                        // column be built from capacity and voltage below instead of read from the
                        // file.
                        if (string.Equals(Version, string.Empty) && ST.Contains("Version: ") && ST.Contains("Version"))
                        {

                            if (ST.Contains("1.9.1.0"))
                            {
                                NoLastPointVersion = true;
                            }
                            if (ST.Contains("1.9.1.1"))
                            {
                                NoLastPointVersion = true;
                            }
                            if (ST.Contains("1.9.1.2"))
                            {
                                NoLastPointVersion = true;
                            }
                            if (ST.Contains("1.9.1.3"))
                            {
                                NoLastPointVersion = true;
                            }
                            if (ST.Contains("1.9.1.4"))
                            {
                                NoLastPointVersion = true;
                            }
                            if (ST.Contains("1.9.1.5"))
                            {
                                NoLastPointVersion = true;
                            }
                            if (ST.Contains("1.9.1.6"))
                            {
                                NoLastPointVersion = true;
                            }
                            if (ST.Contains("1.9.1.7"))
                            {
                                NoLastPointVersion = true;
                            }
                            if (ST.Contains("1.9.1.8"))
                            {
                                NoLastPointVersion = true;
                            }
                            if (ST.Contains("1.9.1.9"))
                            {
                                NoLastPointVersion = true;
                            }
                            if (ST.Contains("1.9.2.0"))
                            {
                                NoLastPointVersion = true;
                            }
                            if (ST.Contains("2.0.1.6"))
                            {
                                //Added Powertrace - need to overwrite time integration
                                PowerTraceFile = true;
                            }
                            if (ST.Contains("2.0.1.7"))
                            {
                                PowerTraceFile = true;
                            }
                            if (ST.Contains("2.0.1.8"))
                            {
                                PowerTraceFile = true;
                            }
                            if (ST.Contains("2.0.1.9"))
                            {
                                PowerTraceFile = true;
                            }
                        }
                    }
                }

                // After the header loop ST holds the title row, so its column names are searched
                // once here; with hasHeader false ST is still empty and the default column is
                // kept.
                if(!chamberTemperatureRead && ST.Contains("Chamber Temperature"))
                {
                    chamberTemperatureRead = true;
                    // Files from 2.16 on hold the custom variables before it (column 17, not 16).
                    chamberTemperatureColumn = Array.FindIndex(ST.Split(','), column => column.Contains("Chamber Temperature"));
                }

                int streamLength = int.Parse(SR.BaseStream.Length.ToString());
                // #Process Voltage Data
                while (SR.EndOfStream == false) // Until End
                {
                    if (bgw.CancellationPending == true)
                    {
                        return false; //Quit
                    }
                    ST = SR.ReadLine();
                    
                    // Any row containing "NaN" anywhere is dropped whole, and so are empty rows.
                    if (!ST.Contains("NaN"))
                    {
                        if (!string.Equals(ST, ""))
                        {
                            SArr = ST.Split(new char[] { ',' });
                            SArr[0] = SArr[0].Replace(",", "");
                            // Rows need at least 10 fields, and a first field that is empty or
                            // contains "Date" marks a repeated title row and is skipped. Fields
                            // are stored as: 0 rawDateTime, 1 cycle, 2 state, 3 time_hrs, 4
                            // time_s, 5 i, 6 v, 7 Q and caprawCH, 8 cycler_counter_Ah, 9 s2, 10
                            // energy, 13 step_target_value, 14 calc_state.
                            if (SArr.Count() > 9)
                            {
                                if (!string.IsNullOrEmpty(SArr[0]) && !SArr[0].Contains("Date"))
                                {
                                    numRead++;
                                    int MyCycle = Convert.ToInt32(SArr[1]);
                                    MySwitch = Convert.ToInt32(SArr[2].Replace(",", ""));
                                    MySumQ = Convert.ToDouble(SArr[6].Replace(",", ""));
                                    MySumCh = Convert.ToDouble(SArr[7].Replace(",", ""));

                                    int calcState = 0;
                                    // Missing trailing fields leave the step type and calc state
                                    // at 0; when field 10 is missing, U2 keeps the previous row's
                                    // energy value.
                                    int stepTypeNum = SArr.Count() > 13 ? Convert.ToInt32(SArr[13].Replace(",", "")) : 0;
                                    if (SArr.Count() > 14)
                                    {
                                        calcState = Convert.ToInt32(SArr[14].Replace(",", ""));
                                    }
                                    if (SArr.Count() > 10)
                                    {
                                        U2 = Convert.ToDouble(SArr[10].Replace(",", ""));
                                    }
                                    // A row coded 1 with negative current in field 5 is stored as
                                    // 2. On the first such row since the last positive current, or
                                    // since the start, the previous row's stored state is also set
                                    // to 2, so that row becomes the first discharge row. Only the
                                    // state column is changed; the class already recorded for that
                                    // row in the cycle maps stays as it was. A current of exactly
                                    // 0 leaves isDischarging unchanged.
                                    if (MySwitch == 1)
                                    {
                                        if (Convert.ToDouble(SArr[5]) < 0)
                                        {
                                            MySwitch = 2;

                                            if (!isDischarging)
                                            {
                                                // Change last entry to 2-> last point of charge is end of CH and start of charge
                                                List<int> rawSteps = RawColumns[(int)RawUHPCColumns.state].IntegerData();
                                                if (rawSteps.Count > 0)
                                                {
                                                    rawSteps[rawSteps.Count - 1] = 2;
                                                }
                                                isDischarging = true;
                                            }
                                        }
                                        else if (Convert.ToDouble(SArr[5]) > 0)
                                        {
                                            isDischarging = false;
                                        }
                                    }

                                    DateTime MyDate;
                                    ChargeDischargeCycleState calculatedCycleState;
                                    // DateTime.Parse uses the current culture; when it fails,
                                    // seven fixed invariant-culture formats are tried. A date that
                                    // still does not parse, or that contains non-ASCII characters,
                                    // is stored as default(DateTime) rather than failing the load.
                                    try
                                    {
                                        MyDate = DateTime.Parse(SArr[0]);
                                    }
                                    catch (Exception ex)
                                    {
                                        if (!IsASCII(SArr[0]))
                                        {
                                            if (string.IsNullOrEmpty(timeParseStringStatus))
                                            {
                                                timeParseStringStatus = "Failed to parse dateTime format for file, non-ASCII date provided:" + SArr[0] + ", Error msg: " + ex.Message + "/r/nStackTrace: " + ex.StackTrace;
                                            }
                                            MyDate = new DateTime();
                                        }
                                        else if (!DateTime.TryParseExact(SArr[0], "yyyy-MM-dd HH:mm:ss tt", CultureInfo.InvariantCulture, DateTimeStyles.None, out MyDate) &&
                                            !DateTime.TryParseExact(SArr[0], "dd/MM/yyyy HH:mm:ss", CultureInfo.InvariantCulture, DateTimeStyles.None, out MyDate) &&
                                            !DateTime.TryParseExact(SArr[0], "MM/dd/yyyy HH:mm:ss", CultureInfo.InvariantCulture, DateTimeStyles.None, out MyDate) &&
                                            !DateTime.TryParseExact(SArr[0], "MM-dd-yyyy HH:mm:ss", CultureInfo.InvariantCulture, DateTimeStyles.None, out MyDate) &&
                                            !DateTime.TryParseExact(SArr[0], "dd-MM-yyyy HH:mm:ss", CultureInfo.InvariantCulture, DateTimeStyles.None, out MyDate) &&
                                            !DateTime.TryParseExact(SArr[0], "MM.dd.yyyy HH:mm:ss", CultureInfo.InvariantCulture, DateTimeStyles.None, out MyDate) &&
                                            !DateTime.TryParseExact(SArr[0], "dd.MM.yyyy HH:mm:ss", CultureInfo.InvariantCulture, DateTimeStyles.None, out MyDate))
                                        {
                                            if (string.IsNullOrEmpty(timeParseStringStatus))
                                            {
                                                timeParseStringStatus = "Failed to parse dateTime format for file: " + SArr[0] + ", Error msg: " + ex.Message + "/r/nStackTrace: " + ex.StackTrace;
                                            }
                                            MyDate = new DateTime();
                                        }
                                    }
                                    RawColumns[(int)RawUHPCColumns.rawDateTime].AddData(MyDate);
                                    RawColumns[(int)RawUHPCColumns.cycle].AddData(MyCycle);

                                    // When the cycle number rises, one empty map is added per new
                                    // number, so a jump from cycle 3 to 5 adds two maps; a falling
                                    // cycle number adds none.
                                    if (LastCycle != MyCycle)
                                    {
                                        for (int j = LastCycle + 1; j <= MyCycle; j++)
                                        {
                                            this.UnAssistedCycleColumnIndices.Add(new SortedDictionary<int, ChargeDischargeCycleState>());
                                        }
                                    }
                                    calculatedCycleState = getCalculatedCycleState(MySwitch, previousCycleState);
                                    // The index passed is the row just added to the cycle column,
                                    // which is the row index shared by the raw columns filled
                                    // here.
                                    AddToCycleLists(calculatedCycleState, MyCycle, RawColumns[(int)RawUHPCColumns.cycle].DataCount - 1);

                                    if(calculatedCycleState != ChargeDischargeCycleState.NONE)
                                    {
                                        previousCycleState = calculatedCycleState;
                                    }
                                    LastCycle = MyCycle;
                                    // The state stored is MySwitch after the negative-current
                                    // check, so it can differ from field 2.
                                    RawColumns[(int)RawUHPCColumns.state].AddData(MySwitch);
                                    RawColumns[(int)RawUHPCColumns.time_hrs].AddData(Convert.ToDouble(SArr[3]));
                                    RawColumns[(int)RawUHPCColumns.time_s].AddData(Convert.ToDouble(SArr[4]));
                                    RawColumns[(int)RawUHPCColumns.i].AddData(Convert.ToDouble(SArr[5]));
                                    RawColumns[(int)RawUHPCColumns.v].AddData(MySumQ);

                                    RawColumns[(int)RawUHPCColumns.cycler_counter_Ah].AddData(Convert.ToDouble(SArr[8]));
                                    RawColumns[(int)RawUHPCColumns.s2].AddData(Convert.ToDouble(SArr[9]));

                                    // Rows without a chamber temperature value store -255.0,
                                    // keeping this column the same length as the others.
                                    if (chamberTemperatureRead == true && SArr.Length > chamberTemperatureColumn && !string.IsNullOrEmpty(SArr[chamberTemperatureColumn]))
                                    {
                                        RawColumns[(int)RawUHPCColumns.temp_c].AddData(Convert.ToDouble(SArr[chamberTemperatureColumn]));
                                    }
                                    else
                                    {
                                        RawColumns[(int)RawUHPCColumns.temp_c].AddData(-255.0);
                                    }

                                    // During rest (state 0) the Q column repeats the capacity of
                                    // the last non-rest row (Lastv) instead of this row's field 7,
                                    // while caprawCH keeps field 7; a charge ending at 1.20
                                    // followed by rest rows reading 1.21 stores 1.20 in Q for each
                                    // rest row.
                                    if (MySwitch == 0) //Rest
                                    {
                                        RawColumns[(int)RawUHPCColumns.Q].AddData(Lastv);
                                        RawColumns[(int)RawUHPCColumns.caprawCH].AddData(MySumCh);
                                    }
                                    else
                                    {
                                        RawColumns[(int)RawUHPCColumns.Q].AddData(MySumCh);
                                        RawColumns[(int)RawUHPCColumns.caprawCH].AddData(MySumCh);
                                    }
                                    // For PowerTraceFile versions the energy is the previous row's
                                    // field-10 value, plus this row's capacity change since the
                                    // last non-rest row times this row's field-6 value.
                                    if (PowerTraceFile)
                                    {
                                        RawColumns[(int)RawUHPCColumns.energy].AddData(sumChLast + (MySumCh - Lastv) * MySumQ);
                                    }
                                    else
                                    {
                                        RawColumns[(int)RawUHPCColumns.energy].AddData(U2);
                                    }
                                    sumChLast = U2;
                                    // Calc state 1 restarts the difference chain from this row.
                                    // Rows with calc state 3 neither use nor update the stored
                                    // pair. Both cases write NaN to pV and pI; any other row is
                                    // differenced against the stored pair, which then becomes this
                                    // row.
                                    if (calcState == 1)
                                    {
                                        dvdqQueue.Clear();
                                        dvdqQueue.Enqueue((MySumQ, MySumCh));
                                        RawColumns[(int)RawUHPCColumns.pV].AddData(double.NaN);
                                        RawColumns[(int)RawUHPCColumns.pI].AddData(double.NaN);
                                    }
                                    else if (calcState == 3 || dvdqQueue.Count() == 0)
                                    {
                                        RawColumns[(int)RawUHPCColumns.pV].AddData(double.NaN);
                                        RawColumns[(int)RawUHPCColumns.pI].AddData(double.NaN);
                                    }
                                    else
                                    {
                                        double q1, v1;
                                        (q1, v1) = dvdqQueue.Dequeue();
                                        dvdqQueue.Enqueue((MySumQ, MySumCh));

                                        // Example: a stored pair (3.50, 0.100) and this row (3.52,
                                        // 0.102) give MyQ1 = 0.02 and MyV1 = 0.002, so pV = 0.02 /
                                        // 0.002 = 10 and pI = 0.002 / 0.02 = 0.1; a zero
                                        // denominator writes 0 instead.
                                        MyQ1 = MySumQ - q1;
                                        MyV1 = MySumCh - v1;

                                        ////Differential Voltage
                                        if (MyV1 != 0)
                                        {
                                            RawColumns[(int)RawUHPCColumns.pV].AddData(Convert.ToDouble(MyQ1 / Math.Abs(MyV1)));
                                        }
                                        else
                                        {
                                            RawColumns[(int)RawUHPCColumns.pV].AddData(Convert.ToDouble(0));
                                        }
                                        //Differential Current
                                        if (MyQ1 != 0)
                                        {
                                            RawColumns[(int)RawUHPCColumns.pI].AddData(Convert.ToDouble(MyV1 / Math.Abs(MyQ1)));
                                        }
                                        else
                                        {
                                            RawColumns[(int)RawUHPCColumns.pI].AddData(Convert.ToDouble(0));
                                        }
                                    }
                                    RawColumns[(int)RawUHPCColumns.calc_state].AddData(calcState);
                                    RawColumns[(int)RawUHPCColumns.step_target_value].AddData(stepTypeNum);

                                    // Lastv tracks the Q-column value of the last non-rest row,
                                    // used for later rest rows and for the power-trace energy.
                                    if (MySwitch > 0)
                                    {
                                        Lastv = MySumCh;
                                    }
                                }
                            }
                        }
                    }
                }

                if(!string.IsNullOrEmpty(timeParseStringStatus))
                {
                    LogService.WriteToErrorLog(GetType().ToString(), "ReadValtelinFile", timeParseStringStatus, string.Empty);
                }

                // SumQ holds the time_hrs list and Ah the current list; globalQ is the list
                // DoubleData() returns for Q, whose entries are overwritten below.
                List<double> SumQ = RawColumns[(int)RawUHPCColumns.time_hrs].DoubleData();
                List<double> Ah = RawColumns[(int)RawUHPCColumns.i].DoubleData();
                Ah.ToArray();
                List<double> globalQ = RawColumns[(int)RawUHPCColumns.Q].DoubleData(); //GlobalQ
                List<double> globalQ_New = new List<double>();
                List<int> cycleStates = RawColumns[(int)RawUHPCColumns.state].IntegerData();

                // globalQ_New accumulates the row-to-row change of Q starting from 0, so Q ends up
                // shifted to start at zero; Q of 5.0, 5.1, 5.3 becomes 0, 0.1, 0.3.
                globalQ_New.Add(0.0);
                //Zero the capacity columns and calculate them
                double s2_inverse = 1.0;
                for (int i = 1; i <= Ah.Count - 1; i++)
                {
                    Lastq = globalQ[i] - globalQ[i - 1];
                    // With s2_inverse at 1.0 this scaling leaves both the current and the step
                    // unchanged.
                    if (Ah[i] > 0.0 && cycleStates[i] == cycleStates[i - 1])
                    {
                        Ah[i] = s2_inverse * Ah[i];
                        Lastq = s2_inverse * Lastq;
                    }
                    globalQ_New.Add(globalQ_New[i - 1] + Lastq);
                }
                for (int i = 0; i <= SumQ.Count - 1; i++)
                {
                    globalQ[i] = globalQ_New[i];
                    // elapsed_time_ms gets the time_hrs value divided by 24 for each row, filling
                    // it to the same length as the other columns.
                    RawColumns[(int)RawUHPCColumns.elapsed_time_ms].AddData(SumQ[i] / 24.0);
                }

                return true;

            }
            catch (Exception MyError)
            {
                // This method can run on a worker thread through bgw, so the dialog is created on
                // the UI thread through the application dispatcher; a failure while showing it is
                // logged instead of escaping.
                Application.Current.Dispatcher.Invoke(new Action(() =>
                {
                    try
                    {
                        TextBlock textBlock = new TextBlock();
                        textBlock.Text = "Unable to load " + F + ".  Please check the raw data file.";
                        textBlock.TextWrapping = TextWrapping.Wrap;
                        Window MyWindow = new ModernDialog()
                        {
                            Content = textBlock,
                        };
                        MyWindow.ShowDialog();
                    }   
                    catch(Exception ex)
                    {
                        LogService.WriteToErrorLog(GetType().ToString(), "ReadValtelinFile2", ex.Message, ex.StackTrace);
                    }
                }));
                LogService.WriteToErrorLog(GetType().ToString(), "ReadValtelinFile", MyError.Message, MyError.StackTrace);
                return false;
            }
        }

        /// <summary>
        /// Records a row's class in the cycle maps, first adding empty maps until there are at
        /// least CycleNumber of them. The row always goes into the last map, which is the map for
        /// CycleNumber as long as cycle numbers never fall. SortedDictionary.Add throws on a
        /// repeated row index, so each index may be added only once per rebuild.
        /// </summary>
        private void AddToCycleLists(ChargeDischargeCycleState cycleState, int CycleNumber, int RawColumnIndex)
        {
            while (this.UnAssistedCycleColumnIndices.Count() < CycleNumber)
            {//create another cycle group if there is a gap
                this.UnAssistedCycleColumnIndices.Add(new SortedDictionary<int, ChargeDischargeCycleState>());
            }
            this.UnAssistedCycleColumnIndices.Last().Add(RawColumnIndex, cycleState);
        }

        #endregion Read Files

        #endregion Methods
    }
}
