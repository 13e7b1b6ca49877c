/*
 * Holds the editable settings of one galvanostatic impedance run and reports each change to bound
 * views through INotifyPropertyChanged. Every notifying setter follows the same path: it compares
 * the new value with the stored field, returns early when they are equal, and otherwise stores the
 * value and calls NotifyPropertyChanged, which tags the event with the setter's property name. The
 * measurement kind is fixed by the EISType getter. Copy builds a new, independent instance by
 * pushing every current value through the public setters. Most unit labels are plain
 * auto-properties, but the two current units notify like the other settings.
 */
using System.Runtime.CompilerServices;

namespace UHPC_Control.Models.EISModels
{
    class GalvanostaticEISModel : ITalvovioEISModel, System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// Field initializers give a fresh instance its defaults. Copy later overwrites each one
        /// that has a matching property in its list.
        /// </summary>
        private string testIdentifier = "Galvanostatic EIS";
        private string outputFile = string.Empty;
        private string experimentNotes = string.Empty;
        /// <summary>
        /// The default sweep starts at 100000 Hz and, with finalFrequency at 1 Hz, spans
        /// log10(100000 / 1) = 5 decades. Nothing in this class checks that the start lies above
        /// the end.
        /// </summary>
        private double initialFrequency = 100000;

        private double finalFrequency = 1;
        private double pointsToDecade = 10;
        private double area = 1;
        private double estimatedZ = 100;
        /// <summary>
        /// default yields false for bool and 0.0 for double. A new run therefore starts with
        /// conditioning off at 0 in ConditioningEUnits, and with initialDelayStab at 0.
        /// </summary>
        private bool isConditioningEnabled = default;
        private double conditioningTime = 15;
        private double conditioningE = default;
        /// <summary>
        /// The initial delay is on by default and lasts 100 in InitialDelayTimeUnits, which is
        /// "(s)".
        /// </summary>
        private bool isInitialDelayEnabled = true;
        private double initialDelayTime = 100;
        private double initialDelayStab = default;
        /// <summary>
        /// optimizedFor, tHD and driftCorrection hold free text, and their setters accept any
        /// string. "Normal" and "Off" are only the starting choices, not an enforced set.
        /// </summary>
        private string optimizedFor = "Normal";
        private string tHD = "Off";
        private string driftCorrection = "Off";
        /// <summary>
        /// The AC amplitude defaults to 0.0001 labelled by aCCurrentUnits "A", and the DC current
        /// defaults to 0 labelled "(A)". A number only has meaning together with its label, since
        /// no conversion happens here.
        /// </summary>
        private double aCCurrent = 0.0001;
        private double dCCurrent = default;
        /// <summary>
        /// A new run starts with Suspend as its error fallback and 5 retries.
        /// </summary>
        private EIS_ERROR_FALLBACK errorFallback = EIS_ERROR_FALLBACK.Suspend;
        private int retriesOnError = 5;
        /// <summary>
        /// These unit labels are auto-properties that raise no change event, so a bound view sees a
        /// new label only when it rereads the property. Copy still carries them across.
        /// </summary>
        public string FrequencyUnits { get; set; } = "(Hz)";

        public string AreaUnits { get; set; } = "(cm^2)";
        public string ZUnits { get; set; } = "(ohms)";
        public string ConditioningTimeUnits { get; set; } = "(s)";
        public string ConditioningEUnits { get; set; } = "(V)";
        public string InitialDelayTimeUnits { get; set; } = "(s)";
        public string InitialDelayStabUnits { get; set; } = "(mV/s)";
        /// <summary>
        /// Unlike the labels above, the two current units have backing fields and notifying
        /// properties further down.
        /// </summary>
        private string aCCurrentUnits = "A";
        private string dCCurrentUnits = "(A)";

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        
        /// <summary>
        /// CallerMemberName fills propertyName with the calling property's name, so each setter
        /// raises an event named after itself. Renaming a property therefore changes the name that
        /// bindings receive. The ?. turns the call into a no-op when nothing is subscribed.
        /// </summary>
        private void NotifyPropertyChanged([CallerMemberName] string propertyName = "")
        {
            PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// The getter always returns Galvanostatic_EIS and the setter discards its value, so no
        /// assignment, including the one in Copy, can change this instance's measurement kind.
        /// </summary>
        public EIS_TYPE EISType 
        { 
            get => EIS_TYPE.Galvanostatic_EIS;
            set
            {
                return;
            }
        }

        /// <summary>
        /// Each setter in this class returns before notifying when the new value equals the stored
        /// one, so writing the same value again raises no event. Strings are compared by value. For
        /// doubles, NaN never equals itself, so writing NaN raises an event every time.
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
        /// Frequencies, area and impedance are stored unchecked. Zero, negative, or reversed start
        /// and end values are kept exactly as given.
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
        /// PointsToDecade is a double, so a fractional entry such as 7.5 is stored as is.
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
        public double ACCurrent
        {
            get => aCCurrent;
            set
            {
                if (aCCurrent == value)
                {
                    return;
                }
                aCCurrent = value;
                NotifyPropertyChanged();
            }
        }
        /// <summary>
        /// Because this unit goes through a notifying setter, changing it raises an event just like
        /// changing a measurement value.
        /// </summary>
        public string ACCurrentUnits
        {
            get => aCCurrentUnits;
            set
            {
                if (aCCurrentUnits == value)
                {
                    return;
                }
                aCCurrentUnits = value;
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
        /// Any int is stored here, including zero and negative counts.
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
        /// Returns a new instance built with an object initializer. Field initializers run first,
        /// then each listed setter overwrites a default, and a value equal to the default hits the
        /// early return. The new object has no subscribers yet, so these writes notify no one, and
        /// the source's subscribers are not carried over. Every copied value is a string, double,
        /// bool, int or enum, so later edits to either object leave the other unchanged. A property
        /// added to the class but missing from this list keeps its default in the copy. Callers
        /// receive ITalvovioEISModel and must cast to reach galvanostatic-only members such as
        /// ACCurrent.
        /// </summary>
        public ITalvovioEISModel Copy()
        {
            return new GalvanostaticEISModel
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
                ACCurrent = ACCurrent,
                ACCurrentUnits = ACCurrentUnits,
                DCCurrent = DCCurrent,
                DCCurrentUnits = DCCurrentUnits,
                ErrorFallback = ErrorFallback,
                RetriesOnError = RetriesOnError,
            };
        }
    }
}
