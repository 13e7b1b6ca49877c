/*
 * Holds the editable settings of one hybrid impedance run, a mix of an AC voltage amplitude and a
 * DC current, plus density and equivalent-weight values. Changes are reported to bound views
 * through INotifyPropertyChanged. Each notifying setter compares the new value with its field,
 * returns early when they are equal, and otherwise stores the value and raises PropertyChanged
 * under its own name through NotifyPropertyChanged. EISType always reports the hybrid kind. Copy
 * produces an independent instance by replaying every current value through the setters of a new
 * object, so the copy matches the source field for field.
 */
using System.Runtime.CompilerServices;

namespace UHPC_Control.Models.EISModels
{
    class HybridEISModel : ITalvovioEISModel, System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// Field initializers set the defaults a fresh hybrid run starts with. Copy overwrites them
        /// only for properties named in its list.
        /// </summary>
        private string testIdentifier = "Hybrid EIS";
        private string outputFile = string.Empty;
        private string experimentNotes = string.Empty;
        private double initialFrequency = 100000;

        /// <summary>
        /// The default sweep starts at 100000 Hz and ends at 0.2 Hz, spanning log10(100000 / 0.2) =
        /// log10(500000), about 5.7 decades. The two ends are not checked against each other.
        /// </summary>
        private double finalFrequency = 0.2;
        private double pointsToDecade = 10;
        private double area = 1;
        /// <summary>
        /// The estimated impedance starts at 1, labelled "(ohms)" by ZUnits.
        /// </summary>
        private double estimatedZ = 1;
        /// <summary>
        /// default gives false and 0.0 here. Conditioning starts off at 0, and initialDelayStab
        /// starts at 0.
        /// </summary>
        private bool isConditioningEnabled = default;
        private double conditioningTime = 15;
        private double conditioningE = default;
        /// <summary>
        /// The initial delay is enabled by default for 100 in "(s)".
        /// </summary>
        private bool isInitialDelayEnabled = true;
        private double initialDelayTime = 100;
        private double initialDelayStab = default;
        /// <summary>
        /// These three settings are free strings. "Normal" and "Off" are the defaults, but any text
        /// a setter receives is stored.
        /// </summary>
        private string optimizedFor = "Normal";
        private string tHD = "Off";
        private string driftCorrection = "Off";
        /// <summary>
        /// The AC amplitude is a voltage defaulting to 10 in "(mV rms)", and the DC current
        /// defaults to 0 in "(mA)". Values carry no unit themselves, so they are read through their
        /// matching label.
        /// </summary>
        private double aCVoltage = 10;
        private double dCCurrent = default;
        /// <summary>
        /// Errors default to the Suspend fallback with 5 retries.
        /// </summary>
        private EIS_ERROR_FALLBACK errorFallback = EIS_ERROR_FALLBACK.Suspend;
        private int retriesOnError = 5;
        /// <summary>
        /// These labels are auto-properties with no change event, so a view bound to them is not
        /// told when they change. Copy still transfers them.
        /// </summary>
        public string FrequencyUnits { get; set; } = "(Hz)";

        public string AreaUnits { get; set; } = "(cm^2)";
        public string ZUnits { get; set; } = "(ohms)";
        public string ConditioningTimeUnits { get; set; } = "(s)";
        public string ConditioningEUnits { get; set; } = "(V)";
        public string InitialDelayTimeUnits { get; set; } = "(s)";
        public string InitialDelayStabUnits { get; set; } = "(mV/s)";
        /// <summary>
        /// The voltage, current and density labels have backing fields, so their properties below
        /// notify on change.
        /// </summary>
        private string aCVoltageUnits = "(mV rms)";
        private string dCCurrentUnits = "(mA)";
        /// <summary>
        /// density starts at 7.87 in "(g/cm^3)". equivWeight starts at 27.92 and has no unit label
        /// of its own in this class.
        /// </summary>
        private double density = 7.87;
        private string densityUnits = "(g/cm^3)";
        private double equivWeight = 27.92;

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;


        /// <summary>
        /// CallerMemberName supplies the name of the property whose setter called this, so each
        /// event names the property that changed and a renamed property sends a different name to
        /// bindings. With no subscribers, PropertyChanged is null and the ?. skips the call.
        /// </summary>
        private void NotifyPropertyChanged([CallerMemberName] string propertyName = "")
        {
            PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// The getter always returns Hybrid_EIS and the setter ignores its value, so assigning
        /// EISType, as Copy does, has no effect.
        /// </summary>
        public EIS_TYPE EISType
        {
            get => EIS_TYPE.Hybrid_EIS;
            set
            {
                return;
            }
        }

        /// <summary>
        /// Every setter in this class returns early when the value is unchanged, so rebinding the
        /// same value raises no event. Strings compare by content. A double set to NaN never equals
        /// the stored NaN, so it notifies on every write.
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
        /// Frequency, area and impedance setters store any double, including zero, negatives and
        /// reversed sweep ends.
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
        /// PointsToDecade is a double, so fractional entries are kept as given.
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
        /// <summary>
        /// The AC amplitude is stored unchecked in whatever unit ACVoltageUnits names.
        /// </summary>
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
        public double DCCurrent
        {
            get => dCCurrent;
            set
            {
                if (dCCurrent == value)
                {
                    return;
                }
                dCCurrent = value;
                NotifyPropertyChanged();
            }
        }
        public string DCCurrentUnits
        {
            get => dCCurrentUnits;
            set
            {
                if (dCCurrentUnits == value)
                {
                    return;
                }
                dCCurrentUnits = value;
                NotifyPropertyChanged();
            }
        }
        /// <summary>
        /// Density and EquivWeight store any double, including zero or negatives, with no check
        /// here.
        /// </summary>
        public double Density
        {
            get => density;
            set
            {
                if (density == value)
                {
                    return;
                }
                density = value;
                NotifyPropertyChanged();
            }
        }
        public string DensityUnits
        {
            get => densityUnits;
            set
            {
                if (densityUnits == value)
                {
                    return;
                }
                densityUnits = value;
                NotifyPropertyChanged();
            }
        }
        public double EquivWeight
        {
            get => equivWeight;
            set
            {
                if (equivWeight == value)
                {
                    return;
                }
                equivWeight = value;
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
        /// Any int is accepted, including zero or negative retry counts.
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
        /// Builds a new HybridEISModel whose field initializers run first, after which each listed
        /// setter replaces a default. The setters run in list order, but each one touches only its
        /// own field, so the order does not change the result. The fresh object has no subscribers
        /// during the initializer, so no events reach anyone, and the source's listeners stay with
        /// the source. All members are strings or value types, so the two objects share no mutable
        /// state afterwards. Density, DensityUnits and EquivWeight appear at the end of the list. A
        /// new property must be added here, or the copy keeps its default. The result is typed as
        /// ITalvovioEISModel, so callers cast to reach hybrid-only members.
        /// </summary>
        public ITalvovioEISModel Copy()
        {
            return new HybridEISModel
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
                DCCurrent = DCCurrent,
                DCCurrentUnits = DCCurrentUnits,
                ErrorFallback = ErrorFallback,
                RetriesOnError = RetriesOnError,
                Density = Density,
                DensityUnits = DensityUnits,
                EquivWeight = EquivWeight,
            };
        }
    }
}
