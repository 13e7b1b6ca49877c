/*
 * Holds the editable settings of one potentiostatic impedance run: the frequency sweep, AC and DC
 * voltage with their unit labels, the reference the DC voltage is given against, and conditioning,
 * delay and error options. Bound views are told about each change through INotifyPropertyChanged.
 * Every notifying setter skips equal values, otherwise stores the new value and raises
 * PropertyChanged under its own name through NotifyPropertyChanged. EISType is fixed to the
 * potentiostatic kind. Copy makes an independent duplicate by assigning each current value to a
 * new object through its setters.
 */
using System.Runtime.CompilerServices;
using System.Windows.Controls;

namespace UHPC_Control.Models.EISModels
{
    class PotentiostaticEISModel : ITalvovioEISModel, System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// Field initializers provide the defaults of a new potentiostatic run, and Copy overwrites
        /// those it lists.
        /// </summary>
        private string testIdentifier = "Potentiostatic EIS";
        private string outputFile = string.Empty;
        private string experimentNotes = string.Empty;
        private double initialFrequency = 100000;

        /// <summary>
        /// The default sweep goes from 100000 Hz down to 0.05 Hz, which is log10(100000 / 0.05) =
        /// log10(2000000), about 6.3 decades. The order of the two ends is not checked.
        /// </summary>
        private double finalFrequency = 0.05;
        private double pointsToDecade = 10;
        private double area = 1;
        /// <summary>
        /// The estimated impedance defaults to 0.01 in "(ohms)".
        /// </summary>
        private double estimatedZ = 0.01;
        /// <summary>
        /// default makes the bool false and the doubles 0.0, so conditioning starts off at 0 and
        /// initialDelayStab starts at 0.
        /// </summary>
        private bool isConditioningEnabled = default;
        private double conditioningTime = 15;
        private double conditioningE = default;
        private bool isInitialDelayEnabled = true;
        /// <summary>
        /// The initial delay is on by default and lasts 10 in "(s)".
        /// </summary>
        private double initialDelayTime = 10;
        private double initialDelayStab = default;
        /// <summary>
        /// Free-text options. "Normal" and "Off" are starting values only, and the setters accept
        /// any string.
        /// </summary>
        private string optimizedFor = "Normal";
        private string tHD = "Off";
        private string driftCorrection = "Off";
        /// <summary>
        /// The AC amplitude defaults to 5 in "(mV rms)", and the DC voltage defaults to 0 in "(V)".
        /// Each number is read together with its unit label, since nothing here converts between
        /// units.
        /// </summary>
        private double aCVoltage = 5;
        private double dCVoltage = default;
        /// <summary>
        /// The error fallback starts as Suspend, with 5 retries.
        /// </summary>
        private EIS_ERROR_FALLBACK errorFallback = EIS_ERROR_FALLBACK.Suspend;
        private int retriesOnError = 5;
        /// <summary>
        /// These labels are auto-properties without change events, so bound views are not told when
        /// they change. Copy still carries them over.
        /// </summary>
        public string FrequencyUnits { get; set; } = "(Hz)";

        public string AreaUnits { get; set; } = "(cm^2)";
        public string ZUnits { get; set; } = "(ohms)";
        public string ConditioningTimeUnits { get; set; } = "(s)";
        public string ConditioningEUnits { get; set; } = "(V)";
        public string InitialDelayTimeUnits { get; set; } = "(s)";
        public string InitialDelayStabUnits { get; set; } = "(mV/s)";
        /// <summary>
        /// The voltage labels and the reference text have backing fields, so their properties below
        /// notify on change.
        /// </summary>
        private string aCVoltageUnits = "(mV rms)";
        private string dCVoltageUnits = "(V)";
        /// <summary>
        /// dCVoltageVs is a free string naming the reference that DCVoltage is given against. It
        /// starts as "vs Eref", and any text is accepted.
        /// </summary>
        private string dCVoltageVs = "vs Eref";

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;


        /// <summary>
        /// CallerMemberName inserts the calling property's name, so each setter announces itself by
        /// name and a renamed property changes what bindings receive. The ?. makes this a no-op
        /// while nothing is subscribed.
        /// </summary>
        private void NotifyPropertyChanged([CallerMemberName] string propertyName = "")
        {
            PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// The getter always returns Potentiostatic_EIS and the setter drops the assigned value, so
        /// the kind stays fixed even when Copy assigns it.
        /// </summary>
        public EIS_TYPE EISType
        {
            get => EIS_TYPE.Potentiostatic_EIS;
            set
            {
                return;
            }
        }

        /// <summary>
        /// Each setter in this class leaves without notifying when the value is unchanged, so
        /// repeated identical writes raise nothing. Strings compare by value. A NaN double is never
        /// equal to itself, so it notifies on each write.
        /// </summary>
        public string TestIdentifier
        {
            get => testIdentifier;
            set
            {
                if (testIdentifier == value)
                {
                    return;
                }
                testIdentifier = value;
                NotifyPropertyChanged();
            }
        }
        public string OutputFile
        {
            get => outputFile;
            set
            {
                if (outputFile == value)
                {
                    return;
                }
                outputFile = value;
                NotifyPropertyChanged();
            }
        }

        public string ExperimentNotes
        {
            get => experimentNotes;
            set
            {
                if (experimentNotes == value)
                {
                    return;
                }
                experimentNotes = value;
                NotifyPropertyChanged();
            }
        }
        /// <summary>
        /// Frequencies, area and impedance are stored without checks, so zero, negative or reversed
        /// values are kept.
        /// </summary>
        public double InitialFrequency
        {
            get => initialFrequency;
            set
            {
                if (initialFrequency == value)
                {
                    return;
                }
                initialFrequency = value;
                NotifyPropertyChanged();
            }
        }
        public double FinalFrequency
        {
            get => finalFrequency;
            set
            {
                if (finalFrequency == value)
                {
                    return;
                }
                finalFrequency = value;
                NotifyPropertyChanged();
            }
        }
        /// <summary>
        /// A double, so a fractional points-per-decade value is stored as entered.
        /// </summary>
        public double PointsToDecade
        {
            get => pointsToDecade;
            set
            {
                if (pointsToDecade == value)
                {
                    return;
                }
                pointsToDecade = value;
                NotifyPropertyChanged();
            }
        }
        public double Area
        {
            get => area;
            set
            {
                if (area == value)
                {
                    return;
                }
                area = value;
                NotifyPropertyChanged();
            }
        }
        public double EstimatedZ
        {
            get => estimatedZ;
            set
            {
                if (estimatedZ == value)
                {
                    return;
                }
                estimatedZ = value;
                NotifyPropertyChanged();
            }
        }
        public bool IsConditioningEnabled
        {
            get => isConditioningEnabled;
            set
            {
                if (isConditioningEnabled == value)
                {
                    return;
                }
                isConditioningEnabled = value;
                NotifyPropertyChanged();
            }
        }
        public double ConditioningTime
        {
            get => conditioningTime;
            set
            {
                if (conditioningTime == value)
                {
                    return;
                }
                conditioningTime = value;
                NotifyPropertyChanged();
            }
        }
        public double ConditioningE
        {
            get => conditioningE;
            set
            {
                if (conditioningE == value)
                {
                    return;
                }
                conditioningE = value;
                NotifyPropertyChanged();
            }
        }
        public bool IsInitialDelayEnabled
        {
            get => isInitialDelayEnabled;
            set
            {
                if (isInitialDelayEnabled == value)
                {
                    return;
                }
                isInitialDelayEnabled = value;
                NotifyPropertyChanged();
            }
        }
        public double InitialDelayTime
        {
            get => initialDelayTime;
            set
            {
                if (initialDelayTime == value)
                {
                    return;
                }
                initialDelayTime = value;
                NotifyPropertyChanged();
            }
        }
        public double InitialDelayStab
        {
            get => initialDelayStab;
            set
            {
                if (initialDelayStab == value)
                {
                    return;
                }
                initialDelayStab = value;
                NotifyPropertyChanged();
            }
        }
        public string OptimizedFor
        {
            get => optimizedFor;
            set
            {
                if (optimizedFor == value)
                {
                    return;
                }
                optimizedFor = value;
                NotifyPropertyChanged();
            }
        }
        public string THD
        {
            get => tHD;
            set
            {
                if (tHD == value)
                {
                    return;
                }
                tHD = value;
                NotifyPropertyChanged();
            }
        }
        public string DriftCorrection
        {
            get => driftCorrection;
            set
            {
                if (driftCorrection == value)
                {
                    return;
                }
                driftCorrection = value;
                NotifyPropertyChanged();
            }
        }
        public double ACVoltage
        {
            get => aCVoltage;
            set
            {
                if (aCVoltage == value)
                {
                    return;
                }
                aCVoltage = value;
                NotifyPropertyChanged();
            }
        }
        public string ACVoltageUnits
        {
            get => aCVoltageUnits;
            set
            {
                if (aCVoltageUnits == value)
                {
                    return;
                }
                aCVoltageUnits = value;
                NotifyPropertyChanged();
            }
        }
        /// <summary>
        /// The DC voltage is stored unchecked and is read against DCVoltageUnits and DCVoltageVs.
        /// </summary>
        public double DCVoltage
        {
            get => dCVoltage;
            set
            {
                if (dCVoltage == value)
                {
                    return;
                }
                dCVoltage = value;
                NotifyPropertyChanged();
            }
        }
        public string DCVoltageUnits
        {
            get => dCVoltageUnits;
            set
            {
                if (dCVoltageUnits == value)
                {
                    return;
                }
                dCVoltageUnits = value;
                NotifyPropertyChanged();
            }
        }
        public string DCVoltageVs
        {
            get => dCVoltageVs;
            set
            {
                if (dCVoltageVs == value)
                {
                    return;
                }
                dCVoltageVs = value;
                NotifyPropertyChanged();
            }
        }
        public EIS_ERROR_FALLBACK ErrorFallback
        {
            get => errorFallback;
            set
            {
                if (errorFallback == value)
                {
                    return;
                }
                errorFallback = value;
                NotifyPropertyChanged();
            }
        }
        /// <summary>
        /// Any int is stored, zero or negative included.
        /// </summary>
        public int RetriesOnError
        {
            get => retriesOnError;
            set
            {
                if (retriesOnError == value)
                {
                    return;
                }
                retriesOnError = value;
                NotifyPropertyChanged();
            }
        }

        /// <summary>
        /// Creates a new PotentiostaticEISModel, runs its field initializers, then overwrites each
        /// default through the listed setters. Values equal to a default hit the early return. No
        /// handler is attached to the new object yet, so these writes notify nobody, and the
        /// source's handlers are not copied. Every member is a string or value type, so the copy
        /// and source can be edited separately. DCVoltageVs is listed last, and the order does not
        /// matter because each setter writes only its own field. A property missing from this list
        /// keeps its default in the copy. Callers cast the ITalvovioEISModel result to reach
        /// potentiostatic-only members.
        /// </summary>
        public ITalvovioEISModel Copy()
        {
            return new PotentiostaticEISModel
            {
                FrequencyUnits = FrequencyUnits,
                AreaUnits = AreaUnits,
                ZUnits = ZUnits,
                ConditioningTimeUnits = ConditioningTimeUnits,
                ConditioningEUnits = ConditioningEUnits,
                InitialDelayTimeUnits = InitialDelayTimeUnits,
                InitialDelayStabUnits = InitialDelayStabUnits,
                EISType = EISType,
                TestIdentifier = TestIdentifier,
                OutputFile = OutputFile,
                ExperimentNotes = ExperimentNotes,
                InitialFrequency = InitialFrequency,
                FinalFrequency = FinalFrequency,
                PointsToDecade = PointsToDecade,
                Area = Area,
                EstimatedZ = EstimatedZ,
                IsConditioningEnabled = IsConditioningEnabled,
                ConditioningTime = ConditioningTime,
                ConditioningE = ConditioningE,
                IsInitialDelayEnabled = IsInitialDelayEnabled,
                InitialDelayTime = InitialDelayTime,
                InitialDelayStab = InitialDelayStab,
                OptimizedFor = OptimizedFor,
                THD = THD,
                DriftCorrection = DriftCorrection,
                ACVoltage = ACVoltage,
                ACVoltageUnits = ACVoltageUnits,
                DCVoltage = DCVoltage,
                DCVoltageUnits = DCVoltageUnits,
                ErrorFallback = ErrorFallback,
                RetriesOnError = RetriesOnError,
                DCVoltageVs = DCVoltageVs,
            };
        }
    }
}
