/*
 * Holds one channel's run state as plain get/set properties that Newtonsoft.Json can write and
 * read. Each setter returns early when the new value equals the stored one and otherwise stores
 * it, with no validation or change notification. Times, counts and several measured values are
 * kept as strings, while capacities, the DC offset and the CV current are doubles. Two read-only
 * properties build display text on every read and fall back instead of throwing. Two methods build
 * sibling .csv names from the data file name.
 */
using MathNet.Symbolics;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Text;
using UHPC_Control.Models;
using System.Windows.Media;
using System.IO;

namespace UHPC_Control
{
    /// <summary>
    /// There is no constructor, so fields start at their initializers or type defaults: null
    /// strings, zero numbers, false flags and the default ChannelStatus value.
    /// </summary>
    public class SnapShotModel
    {
        private string channelNumber;
        /// <summary>
        /// The cycle count is stored as text and starts at "1", while most other string fields
        /// start as null.
        /// </summary>
        private string cycleNumber = "1";
        private ChannelStatus status;
        private int activeStep;
        private string date;
        private string runStartTime;
        private string stepStartTime;
        private string holdStartTime;
        private string cycleStartTime;
        private string suspendTime;
        /// <summary>
        /// This public nullable field has no property wrapper and no equality check. JsonIgnore
        /// keeps it out of the JSON, so serialization never writes or restores it.
        /// </summary>
        [JsonIgnore] public DateTime? TimeIdleThisSession;
        private double dcOffset;
        private string runTime;
        private string stepTime;
        private string cycleTime;
        private string current;
        private double cvCurrent;
        private string mass;
        /// <summary>
        /// Starts null. The setter's == is a reference comparison unless ResistorsModel overloads
        /// the operator.
        /// </summary>
        private ResistorsModel enabledResistors = null;
        private string calculatedCapacity;
        private string calculatedStepCapacity;
        /// <summary>
        /// Energy starts as the text "0", while the capacity strings start null.
        /// </summary>
        private string calculatedEnergy = "0";
        private string startCapacity;
        private string cap;
        private string area;
        private string description;
        private string dataFileName;
        private string protocolFileName;
        /// <summary>
        /// This public field backs DataFileNameNoPath and starts empty.
        /// GetDataFileNameNoPathWithAppendedString needs at least four characters here, or its
        /// Substring call throws.
        /// </summary>
        public string dataFileNameNoPath = "";
        private bool isVoltBase;
        private bool isVoltReference;
        /// <summary>
        /// An alpha of 0 makes this default brush fully transparent, whatever its RGB channels are.
        /// </summary>
        private Brush voltColor = new SolidColorBrush(){Color = Color.FromArgb(0,255,255,255)};
        private bool isDataFileNew;
        private string cellID;
        private double lastStepDischargeCapacity;
        private double lastStepChargeCapacity;
        private double lastCycleDischargeCapacity;
        private double thisCycleDischargeCapacity;
        private double lastCycleChargeCapacity;
        private double thisCycleChargeCapacity;
        private bool useRunTimeFromDataFile;
        /// <summary>
        /// Starts as an empty dictionary of MathNet.Symbolics FloatingPoint values, so reads need
        /// no null check unless null is assigned through CustomVariables.
        /// </summary>
        private Dictionary<string, FloatingPoint> customVariables = new Dictionary<string, FloatingPoint>();
        private string selectedEmailAddress;

        public string ChannelNumber
        {
            get
            {
                return channelNumber;
            }
            set
            {
                // For strings, == compares content, so assigning equal text from a different
                // instance leaves the field untouched.
                if (value == channelNumber) return;
                channelNumber = value;
            }
        }

        public ChannelStatus Status
        {
            get
            {
                return status;
            }
            set
            {
                if (value == status) return;
                status = value;
            }
        }

        public int ActiveStep
        {
            get
            {
                return activeStep;
            }
            set
            {
                if (value == activeStep) return;
                activeStep = value;
            }
        }

        public string Date
        {
            get
            {
                return date;
            }
            set
            {
                if (value == date) return;
                date = value;
            }
        }

        /// <summary>
        /// The getter only; it derives a relative phrase from Date on every read and stores
        /// nothing. Because it is a public getter without JsonIgnore, Newtonsoft.Json writes it out
        /// as well.
        /// </summary>
        public string TimeSinceLastSaved
        {
            get
            {
                try
                {
                    StringBuilder retStr = new StringBuilder();
                    DateTime then;
                    // If parsing fails, the raw Date text comes back unchanged. A null Date fails
                    // TryParse, so this returns null.
                    if(!DateTime.TryParse(Date, out then))
                    {
                        return Date;
                    }
                    // A parsed string without an offset has Kind Unspecified, which
                    // ToUniversalTime treats as local time before the subtraction.
                    TimeSpan ts = DateTime.UtcNow.Subtract(then.ToUniversalTime());
                    // Each bucket truncates toward zero. For example, 90 seconds gives "1 minutes
                    // ago" and 5.9 hours gives "5 hours ago". A Date in the future makes the span
                    // negative, so it also lands in this first branch.
                    if (ts.TotalHours < 1)
                    {
                        retStr.AppendFormat("{0} minutes ago", (int)ts.TotalMinutes);
                    }
                    else if (ts.TotalDays < 1)
                    {
                        retStr.AppendFormat("{0} hours ago", (int)ts.TotalHours);
                    }
                    else if (ts.TotalDays < 2)
                    {
                        // This goes by elapsed time, not the calendar. Any span from 24 hours up
                        // to just under 48 hours reads "Yesterday".
                        retStr.Append("Yesterday");
                    }
                    else if (ts.TotalDays < 5)
                    {
                        // Spans from 2 up to just under 5 days show the weekday name of the parsed
                        // value, such as "Monday".
                        retStr.Append(then.DayOfWeek);
                    }
                    else
                    {
                        // ts.Days counts whole days, so 6.8 days reads "6 days ago".
                        retStr.AppendFormat("{0} days ago", ts.Days);
                    }
                    return retStr.ToString();
                }
                catch (Exception e)
                {
                    // Any exception while formatting falls back to the raw Date text, matching the
                    // parse-failure path.
                    return Date;
                }

            }
        }

        public string RunStartTime
        {
            get
            {
                return runStartTime;
            }
            set
            {
                if (value == runStartTime) return;
                runStartTime = value;
            }
        }

        public string StepStartTime
        {
            get
            {
                return stepStartTime;
            }
            set
            {
                if (value == stepStartTime) return;
                stepStartTime = value;
            }
        }

        public string HoldStartTime
        {
            get
            {
                return holdStartTime;
            }
            set
            {
                if (value == holdStartTime) return;
                holdStartTime = value;
            }
        }

        public string CycleStartTime
        {
            get
            {
                return cycleStartTime;
            }
            set
            {
                if (value == cycleStartTime) return;
                cycleStartTime = value;
            }
        }

        public string SuspendTime
        {
            get
            {
                return suspendTime;
            }
            set
            {
                if (value == suspendTime) return;
                suspendTime = value;
            }
        }

        public double DCOffset
        {
            get
            {
                return dcOffset;
            }
            set
            {
                if (value == dcOffset) return;
                dcOffset = value;
            }
        }

        public string CycleNumber
        {
            get
            {
                return cycleNumber;
            }
            set
            {
                if (value == cycleNumber) return;
                cycleNumber = value;
            }
        }

        public string RunTime
        {
            get
            {
                return runTime;
            }
            set
            {
                if (value == runTime) return;
                runTime = value;
            }
        }

        public string StepTime
        {
            get
            {
                return stepTime;
            }
            set
            {
                if (value == stepTime) return;
                stepTime = value;
            }
        }

        public string CycleTime
        {
            get
            {
                return cycleTime;
            }
            set
            {
                if (value == cycleTime) return;
                cycleTime = value;
            }
        }

        public string Current
        {
            get
            {
                return current;
            }
            set
            {
                if (value == current) return;
                current = value;
            }
        }

        public double CVCurrent
        {
            get
            {
                return cvCurrent;
            }
            set
            {
                if (value == cvCurrent) return;
                cvCurrent = value;
            }
        }

        public string Mass
        {
            get
            {
                return mass;
            }
            set
            {
                if (value == mass) return;
                mass = value;
            }
        }

        /// <summary>
        /// The setter compares references, so an equal but distinct ResistorsModel instance still
        /// replaces the stored one unless the type overloads ==.
        /// </summary>
        public ResistorsModel EnabledResistors
        {
            get
            {
                return enabledResistors;
            }
            set
            {
                if (value == enabledResistors) return;
                enabledResistors = value;
            }
        }

        public string CalculatedCapacity
        {
            get
            {
                return calculatedCapacity;
            }
            set
            {
                if (value == calculatedCapacity) return;
                calculatedCapacity = value;
            }
        }

        public string CalculatedStepCapacity
        {
            get
            {
                return calculatedStepCapacity;
            }
            set
            {
                if (value == calculatedStepCapacity) return;
                calculatedStepCapacity = value;
            }
        }

        public string CalculatedEnergy
        {
            get
            {
                return calculatedEnergy;
            }
            set
            {
                if (value == calculatedEnergy) return;
                calculatedEnergy = value;
            }
        }

        public string StartCapacity
        {
            get
            {
                return startCapacity;
            }
            set
            {
                if (value == startCapacity) return;
                startCapacity = value;
            }
        }

        public string Cap
        {
            get
            {
                return cap;
            }
            set
            {
                if (value == cap) return;
                cap = value;
            }
        }

        public string Area
        {
            get
            {
                return area;
            }
            set
            {
                if (value == area) return;
                area = value;
            }
        }

        public string Description
        {
            get
            {
                return description;
            }
            set
            {
                if (value == description) return;
                description = value;
            }
        }

        public string DataFileName
        {
            get
            {
                return dataFileName;
            }
            set
            {
                if (value == dataFileName) return;
                dataFileName = value;
            }
        }

        public string ProtocolFileName
        {
            get
            {
                return protocolFileName;
            }
            set
            {
                if (value == protocolFileName) return;
                protocolFileName = value;
            }
        }

        public string DataFileNameNoPath
        {
            get
            {
                return dataFileNameNoPath;
            }
            set
            {
                if (value == dataFileNameNoPath) return;
                dataFileNameNoPath = value;
            }
        }

        /// <summary>
        /// This is computed on every read from ProtocolFileName, has no setter and is left out of
        /// serialization. Path.GetFileName keeps the text after the last directory separator:
        /// "protocols\test.xml" gives "test.xml", and a null name gives null.
        /// </summary>
        [JsonIgnore]
        public string ProtocolFileNameNoPath
        {
            get
            {
                try
                {
                    return Path.GetFileName(ProtocolFileName);
                }
                catch (Exception e)
                {
                    // Path.GetFileName can throw on a path containing invalid characters; the read
                    // then returns this fixed text instead of throwing.
                    return "cannot read path";
                }
            }
        }

        public bool IsVoltBase
        {
            get
            {
                return isVoltBase;
            }
            set
            {
                if (value == isVoltBase) return;
                isVoltBase = value;
            }
        }

        public bool IsVoltReference
        {
            get
            {
                return isVoltReference;
            }
            set
            {
                if (value == isVoltReference) return;
                isVoltReference = value;
            }
        }

        /// <summary>
        /// Brush does not overload ==, so this check compares references. Assigning a new brush of
        /// the same color still replaces the stored one.
        /// </summary>
        public Brush VoltColor
        {
            get
            {
                return voltColor;
            }
            set
            {
                if (value == voltColor) return;
                voltColor = value;
            }
        }

        public bool IsDataFileNew
        {
            get
            {
                return isDataFileNew;
            }
            set
            {
                if (value == isDataFileNew) return;
                isDataFileNew = value;
            }
        }

        /// <summary>
        /// Drops the last four characters of DataFileName, which are assumed to be the extension,
        /// then appends insertedString and ".csv". For example, "data\cell1.csv" with "_b" gives
        /// "data\cell1_b.csv". A five-character extension breaks this: "run.xlsx" with "_a" gives
        /// "run._a.csv". A null name or one shorter than four characters makes the call throw.
        /// </summary>
        public string GetDataFileNameWithAppendedString(string insertedString)
        {
            return DataFileName.Substring(0, DataFileName.Length - 4) + insertedString + ".csv";
        }

        /// <summary>
        /// This has the same four-character trim and ".csv" suffix, applied to the bare file name.
        /// Its field starts as an empty string, so it throws until a name is set.
        /// </summary>
        public string GetDataFileNameNoPathWithAppendedString(string insertedString)
        {
            return DataFileNameNoPath.Substring(0, DataFileNameNoPath.Length - 4) + insertedString + ".csv";
        }

        public string CellID
        {
            get
            {
                return cellID;
            }
            set
            {
                if (value == cellID) return;
                cellID = value;
            }
        }

        /// <summary>
        /// The capacity values are independent doubles. Nothing in this class copies a ThisCycle
        /// value into its LastCycle counterpart; each one changes only through its own setter.
        /// </summary>
        public double LastStepDischargeCapacity
        {
            get
            {
                return lastStepDischargeCapacity;
            }
            set
            {
                if (value == lastStepDischargeCapacity) return;
                lastStepDischargeCapacity = value;
            }
        }

        public double LastStepChargeCapacity
        {
            get
            {
                return lastStepChargeCapacity;
            }
            set
            {
                if (value == lastStepChargeCapacity) return;
                lastStepChargeCapacity = value;
            }
        }

        public double LastCycleDischargeCapacity
        {
            get
            {
                return lastCycleDischargeCapacity;
            }
            set
            {
                if (value == lastCycleDischargeCapacity) return;
                lastCycleDischargeCapacity = value;
            }
        }

        public double ThisCycleDischargeCapacity
        {
            get
            {
                return thisCycleDischargeCapacity;
            }
            set
            {
                if (value == thisCycleDischargeCapacity) return;
                thisCycleDischargeCapacity = value;
            }
        }

        public double LastCycleChargeCapacity
        {
            get
            {
                return lastCycleChargeCapacity;
            }
            set
            {
                if (value == lastCycleChargeCapacity) return;
                lastCycleChargeCapacity = value;
            }
        }

        public double ThisCycleChargeCapacity
        {
            get
            {
                return thisCycleChargeCapacity;
            }
            set
            {
                if (value == thisCycleChargeCapacity) return;
                thisCycleChargeCapacity = value;
            }
        }

        public bool UseRunTimeFromDataFile
        {
            get
            {
                return useRunTimeFromDataFile;
            }
            set
            {
                if (value == useRunTimeFromDataFile) return;
                useRunTimeFromDataFile = value;
            }
        }

        /// <summary>
        /// The getter returns the live dictionary, so adding or removing entries through it changes
        /// this snapshot directly. The setter's == compares references, not contents, so assigning
        /// any other dictionary replaces this one even if its entries match.
        /// </summary>
        public Dictionary<string, FloatingPoint> CustomVariables
        {
            get
            {
                return customVariables;
            }
            set
            {
                if (value == customVariables) return;
                customVariables = value;
            }
        }

        public string SelectedEmailAddress
        {
            get 
            {
                return selectedEmailAddress;
            }
            set 
            {
                if (value == selectedEmailAddress) return;
                selectedEmailAddress = value;
            }
        }
    }
}
