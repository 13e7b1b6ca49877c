/*
 * Models one protocol step as a WPF-bindable object. Each property setter stores its value and,
 * when the value changed, raises PropertyChanged through NotifyPropertyChanged so bound views
 * refresh. ToString uses ControlLabel to choose which current, voltage, temperature or EIS details
 * follow a "Step: … Cycle: …" prefix, and it logs any label it does not recognise. copy builds an
 * independent step by recursively copying child steps, conditions and the EIS model, and
 * copyWithNewId then gives that copy a new ProtocolId. IsControlStep is stored rather than
 * computed, so SetIsControlStep has to be called after ControlLabel changes.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Collections.ObjectModel;
using UHPC_Control.Models.EISModels;
using UHPC_Control.Services;

namespace UHPC_Control
{
    /// <summary>
    /// A step can hold nested steps in ChildControlList, which copy duplicates recursively.
    /// LoopReferenceId, ParentLoopDepth, Loop and OnLoop are plain values that are only stored,
    /// notified and carried over here.
    /// </summary>
    public class ProtocolStep : INotifyPropertyChanged
    {
        /// <summary>
        /// Raised by NotifyPropertyChanged with the changed property's name. It stays null until a
        /// view or other listener subscribes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Every summary starts with "Step: {LineNumber} Cycle: {CycleNumber} {ControlLabel}".
        /// Voltage, Current and TemperatureTarget are strings appended verbatim, so a null value
        /// adds nothing to the text.
        /// </summary>
        public override string ToString()
        {
            // Labels are matched exactly and case-sensitively. A null or unlisted label matches no
            // case and falls through to the logged fallback after the switch.
            switch(ControlLabel)
            {
                // With LineNumber 3, CycleNumber 1, Current "2", Voltage "4.2" and a unit that
                // converts to IUnits.xxC, this returns "Step: 3 Cycle: 1 Constant Current Charge
                // at 2C to 4.2V".
                case "Constant Current Charge":
                    {
                        string current = "";
                        IUnits IUnit = HelperMethods.ConvertStringToIUnits(CurrentUnitSelected);
                        // With Current "4", xxC gives "4C" and Cxx gives "C/4". Any other unit
                        // appends the raw CurrentUnitSelected text to the number, e.g. "500" and
                        // "mA" give "500mA".
                        if (IUnit == IUnits.xxC)
                        {
                            current = Current + "C";
                        }
                        else if (IUnit == IUnits.Cxx)
                        {
                            current = "C/" + Current;
                        }
                        else
                        {
                            current = Current + CurrentUnitSelected;
                        }
                        return "Step: " + LineNumber + " Cycle: " + CycleNumber + " " + ControlLabel + " at " + current + " to " + Voltage + "V";
                    }
                // Same current formatting as the constant current charge case. Only the label
                // printed differs.
                case "Constant Current Discharge":
                    {
                        string current = "";
                        IUnits IUnit = HelperMethods.ConvertStringToIUnits(CurrentUnitSelected);
                        if (IUnit == IUnits.xxC)
                        {
                            current = Current + "C";
                        }
                        else if (IUnit == IUnits.Cxx)
                        {
                            current = "C/" + Current;
                        }
                        else
                        {
                            current = Current + CurrentUnitSelected;
                        }
                        return "Step: " + LineNumber + " Cycle: " + CycleNumber + " " + ControlLabel + " at " + current + " to " + Voltage + "V";
                    }
                // Same current formatting as the constant current cases, ending with the voltage.
                case "CC-CV Charge":
                    {
                        string current = "";
                        IUnits IUnit = HelperMethods.ConvertStringToIUnits(CurrentUnitSelected);
                        if (IUnit == IUnits.xxC)
                        {
                            current = Current + "C";
                        }
                        else if (IUnit == IUnits.Cxx)
                        {
                            current = "C/" + Current;
                        }
                        else
                        {
                            current = Current + CurrentUnitSelected;
                        }
                        return "Step: " + LineNumber + " Cycle: " + CycleNumber + " " + ControlLabel + " at " + current + " to " + Voltage + "V";
                    }
                // Same current formatting again. All four current-controlled labels share this
                // output shape.
                case "CC-CV Discharge":
                    {
                        string current = "";
                        IUnits IUnit = HelperMethods.ConvertStringToIUnits(CurrentUnitSelected);
                        if (IUnit == IUnits.xxC)
                        {
                            current = Current + "C";
                        }
                        else if (IUnit == IUnits.Cxx)
                        {
                            current = "C/" + Current;
                        }
                        else
                        {
                            current = Current + CurrentUnitSelected;
                        }
                        return "Step: " + LineNumber + " Cycle: " + CycleNumber + " " + ControlLabel + " at " + current + " to " + Voltage + "V";
                    }
                // Loop steps print only the shared prefix, so the count held in Loop does not
                // appear in the summary.
                case "Loop":
                    return "Step: " + LineNumber + " Cycle: " + CycleNumber + " " + ControlLabel;
                // The text after "at" is Power followed by the name of the PUnits value converted
                // from PowerUnitSelected.
                case "Constant Power Charge":
                    {
                        PUnits PUnit = HelperMethods.ConvertStringToPUnits(PowerUnitSelected);
                        return "Step: " + LineNumber + " Cycle: " + CycleNumber + " " + ControlLabel + " at " + Power + PUnit.ToString() + " to " + Voltage + "V";
                    }
                case "Constant Power Discharge":
                    {
                        PUnits PUnit = HelperMethods.ConvertStringToPUnits(PowerUnitSelected);
                        return "Step: " + LineNumber + " Cycle: " + CycleNumber + " " + ControlLabel + " at " + Power + PUnit.ToString() + " to " + Voltage + "V";
                    }
                // The text after "at" is Resistance followed by the name of the RUnits value
                // converted from ResistanceUnitSelected.
                case "Constant Resistance Charge":
                    {
                        RUnits RUnit = HelperMethods.ConvertStringToRUnits(ResistanceUnitSelected);
                        return "Step: " + LineNumber + " Cycle: " + CycleNumber + " " + ControlLabel + " at " + Resistance + RUnit.ToString() + " to " + Voltage + "V";
                    }
                case "Constant Resistance Discharge":
                    {
                        RUnits RUnit = HelperMethods.ConvertStringToRUnits(ResistanceUnitSelected);
                        return "Step: " + LineNumber + " Cycle: " + CycleNumber + " " + ControlLabel + " at " + Resistance + RUnit.ToString() + " to " + Voltage + "V";
                    }
                case "Open Circuit Storage":
                    {
                        return "Step: " + LineNumber + " Cycle: " + CycleNumber + " " + ControlLabel ;
                    }
                // Example: TemperatureTarget "25" produces "… Set Temperature to 25°C".
                case "Set Temperature":
                    {
                        return "Step: " + LineNumber + " Cycle: " + CycleNumber + " " + ControlLabel + " to " + TemperatureTarget + "°C";
                    }
                case "Increment Cycle Counter":
                    {
                        return "Step: " + LineNumber + " Cycle: " + CycleNumber + " " + ControlLabel;
                    }
                // Reads EISModel.EISType without a null check, so an EIS step needs EISModel
                // assigned before it is displayed. Whatever GetDescription returns for that type
                // goes inside the parentheses.
                case "EIS":
                    {
                        return "Step: " + LineNumber + " Cycle: " + CycleNumber + " " + ControlLabel + " (" + HelperMethods.GetDescription(EISModel.EISType)+")";
                    }
            }
            // Reached only when no case matched. The error is written to the log first, and the
            // step still gets the shared prefix, so displaying an unknown label does not fail.
            LogService.WriteToErrorLog(GetType().ToString(), nameof(ToString), "Protocol Step ToString Error", "Unable to detect control label of type " + ControlLabel);
            return "Step: " + LineNumber + " Cycle: " + CycleNumber + " " + ControlLabel;
        }

        /// <summary>
        /// Produces a step that shares no collections with the original. Child steps, conditions
        /// and the EIS model are copied, while ProtocolId and the numbering fields are kept as they
        /// are.
        /// </summary>
        public ProtocolStep copy() 
        {

            ObservableCollection<ProtocolStep> tempChildControlList = new ObservableCollection<ProtocolStep>();
            // A null child list becomes an empty collection in the copy, so a copied step never
            // has a null ChildControlList.
            if(this.ChildControlList != null)
            {
                foreach (ProtocolStep childControlStep in ChildControlList)
                {
                    // Each child is copied through copy itself, so nested steps of any depth are
                    // duplicated rather than shared.
                    tempChildControlList.Add(childControlStep.copy());
                }
            }
            
            // Setting properties in this initializer raises PropertyChanged on the new object,
            // which has no subscribers yet. IsCurrentlySelected, IsCurrentSelectedProtocol,
            // IsControlStep and StepType are not listed, so the copy starts with their defaults.
            // SLimits is assigned directly.
            return new ProtocolStep
            {
                IsSuspendedAfterFinishing = this.IsSuspendedAfterFinishing,
                IsJumpedToAfterLastStepFinished = this.IsJumpedToAfterLastStepFinished,
                CycleNumber = this.CycleNumber,
                Voltage = this.Voltage,
                Current = this.Current,
                Resistance = this.Resistance,
                Power = this.Power,
                ResistanceUnitSelected = this.ResistanceUnitSelected,
                PowerUnitSelected = this.PowerUnitSelected,
                CurrentUnitSelected = this.CurrentUnitSelected,
                Loop = this.Loop,
                ParentLoopDepth = this.ParentLoopDepth,
                LoopReferenceId = this.LoopReferenceId,
                OnLoop = this.OnLoop,
                LineNumber = this.LineNumber,
                StepNumber = this.StepNumber,
                ProtocolId = this.ProtocolId,
                ControlLabel = this.ControlLabel,
                IsInCurrentRange = this.IsInCurrentRange,
                IsInVoltageRange = this.IsInVoltageRange,
                ChildControlList = tempChildControlList,
                HasCurrentAndVoltage = this.HasCurrentAndVoltage,
                Conditions = CopyConditions(),
                SLimits = this.SLimits,
                TemperatureTarget = this.TemperatureTarget,
                StepRemoved = this.StepRemoved,
                EISModel = this.EISModel?.Copy() // Safe to copy if not null
            };
        }

        /// <summary>
        /// Returns a new collection of per-condition copies. Null and empty inputs both yield an
        /// empty collection, never null.
        /// </summary>
        public ObservableCollection<Condition> CopyConditions()
        {
            ObservableCollection<Condition> tempList = new ObservableCollection<Condition>();
            if (this.conditions == null || this.conditions.Count==0)
            {
                return tempList;
            }
            foreach (Condition step in Conditions)
            {
                tempList.Add(step.copy());
            }
            return tempList;

        }

        /// <summary>
        /// copy keeps the original ProtocolId, and this replaces it on the top-level copy only.
        /// Child steps inside ChildControlList keep their original ids.
        /// </summary>
        public ProtocolStep copyWithNewId() 
        {
            ProtocolStep temp = copy();
            // Writes the backing field directly, so no PropertyChanged is raised for ProtocolId.
            // The new id is whatever GlobalData.IDCounter returns at this moment.
            temp.protocolId = GlobalData.IDCounter;
            return temp;
        }

        bool isCurrentlySelected;
        /// <summary>
        /// Like nearly every setter here, this stores the value and notifies only when it differs,
        /// so assigning the same value raises nothing. This flag is not carried over by copy.
        /// </summary>
        public bool IsCurrentlySelected
        {
            get { return isCurrentlySelected; }
            set
            {
                if (value != isCurrentlySelected)
                {
                    isCurrentlySelected = value;
                    NotifyPropertyChanged();
                }
            }
        }

        bool isSuspendedAfterFinishing;
        /// <summary>
        /// Carried over by copy, unlike the selection flags.
        /// </summary>
        public bool IsSuspendedAfterFinishing
        {
            get { return isSuspendedAfterFinishing; }
            set
            {
                if (value != isSuspendedAfterFinishing)
                {
                    isSuspendedAfterFinishing = value;
                    NotifyPropertyChanged();
                }
            }
        }

        bool isJumpedToAfterLastStepFinished;
        /// <summary>
        /// Carried over by copy along with IsSuspendedAfterFinishing.
        /// </summary>
        public bool IsJumpedToAfterLastStepFinished
        {
            get { return isJumpedToAfterLastStepFinished; }
            set
            {
                if (value != isJumpedToAfterLastStepFinished)
                {
                    isJumpedToAfterLastStepFinished = value;
                    NotifyPropertyChanged();
                }
            }
        }

        /// <summary>
        /// The resistance and power units start as "Ω" and "W", while the current unit starts null.
        /// ToString passes CurrentUnitSelected to the converters unchanged, even when it is null.
        /// </summary>
        string resistanceUnitSelected = "Ω";
        string powerUnitSelected = "W";
        string currentUnitSelected;

        /// <summary>
        /// ToString reads this unit for the current-controlled labels.
        /// </summary>
        public string CurrentUnitSelected
        {
            get { return currentUnitSelected; }
            set
            {
                if (value != currentUnitSelected)
                {
                    this.currentUnitSelected = value;
                    NotifyPropertyChanged();
                }
            }
        }

        /// <summary>
        /// CallerMemberName fills propertyName with the calling property's name, so setters call
        /// this without arguments. Renaming a property therefore changes the name that bindings
        /// receive. The null-conditional invoke makes a change with no listeners a no-op.
        /// </summary>
        private void NotifyPropertyChanged([CallerMemberName] string propertyName = "") 
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        LimitType sLimits;
        /// <summary>
        /// Compared with != before storing and carried over by copy as the same value.
        /// </summary>
        public LimitType SLimits
        {
            get { return sLimits; }
            set
            {
                if (value != sLimits)
                {
                    sLimits = value;
                    NotifyPropertyChanged();
                }
            }
        }


        int stepNumber; //number used to sort steps in chronological order
        public int StepNumber
        {
            get { return stepNumber; }
            set
            {
                if (value != stepNumber)
                {
                    stepNumber = value;
                    NotifyPropertyChanged();
                }
            }
        }

        int lineNumber;
        /// <summary>
        /// Printed after "Step:" in every ToString summary.
        /// </summary>
        public int LineNumber
        {
            get { return lineNumber; }
            set
            {
                if (value != lineNumber)
                {
                    lineNumber = value;
                    NotifyPropertyChanged();
                }
            }
        }

        int cycleNumber;
        /// <summary>
        /// Printed after "Cycle:" in every ToString summary.
        /// </summary>
        public int CycleNumber
        {
            get { return cycleNumber; }
            set
            {
                if (value != cycleNumber)
                {
                    cycleNumber = value;
                    NotifyPropertyChanged();
                }
            }
        }

        int parentLoopDepth;
        public int ParentLoopDepth
        {
            get { return parentLoopDepth; }
            set
            {
                if (value != parentLoopDepth)
                {
                    parentLoopDepth = value;
                    NotifyPropertyChanged();
                }
            }
        }

        long loopReferenceId;
        public long LoopReferenceId
        {
            get { return loopReferenceId; }
            set
            {
                if (value != loopReferenceId)
                {
                    loopReferenceId = value;
                    NotifyPropertyChanged();
                }
            }
        }


        long protocolId;
        /// <summary>
        /// Copied unchanged by copy. copyWithNewId overwrites the field behind it without raising
        /// PropertyChanged.
        /// </summary>
        public long ProtocolId
        {
            get { return protocolId; }
            set
            {
                if (value != protocolId)
                {
                    protocolId = value;
                    NotifyPropertyChanged();
                }
            }
        }

        bool isCurrentSelectedProtocol;
        /// <summary>
        /// Not carried over by copy, so a copied step starts with this flag false.
        /// </summary>
        public bool IsCurrentSelectedProtocol
        {
            get { return isCurrentSelectedProtocol; }
            set
            {
                if (value != isCurrentSelectedProtocol)
                {
                    isCurrentSelectedProtocol = value;
                    NotifyPropertyChanged();
                }
            }
        }

        bool hasCurrentAndVoltage;
        /// <summary>
        /// Carried over by copy.
        /// </summary>
        public bool HasCurrentAndVoltage
        {
            get { return hasCurrentAndVoltage; }
            set
            {
                if (value != hasCurrentAndVoltage)
                {
                    hasCurrentAndVoltage = value;
                    NotifyPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Must be called again whenever ControlLabel changes, because IsControlStep is stored and
        /// nothing here recomputes it. "Loop" and "Increment Cycle Counter" give false, and any
        /// other label, such as "EIS", gives true.
        /// </summary>
        public void SetIsControlStep()
        {
            IsControlStep = !IsLoop && ControlLabel != "Increment Cycle Counter";
        }

        bool isControlStep;
        /// <summary>
        /// Holds whatever SetIsControlStep last computed, or a value assigned directly. copy does
        /// not carry it over.
        /// </summary>
        public bool IsControlStep
        {
            get { return isControlStep; }
            set
            {
                if (value != isControlStep)
                {
                    isControlStep = value;
                    NotifyPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Evaluated from ControlLabel on each read and never notifies on its own, so a binding to
        /// it does not refresh when the label changes.
        /// </summary>
        public bool IsLoop
        {
            get { return ("Loop" == ControlLabel); }
        }

        int loop;
        public int Loop
        {
            get { return loop; }
            set
            {
                if (value != loop)
                {
                    loop = value;
                    NotifyPropertyChanged();
                }
            }
        }

        int onLoop;
        public int OnLoop
        {
            get { return onLoop; }
            set
            {
                if (value != onLoop)
                {
                    onLoop = value;
                    NotifyPropertyChanged();
                }
            }
        }

        string controlLabel;
        /// <summary>
        /// Selects the ToString format and feeds IsLoop and SetIsControlStep. All of these compare
        /// it as an exact string.
        /// </summary>
        public string ControlLabel
        {
            get { return controlLabel; }
            set
            {
                if (value != controlLabel)
                {
                    controlLabel = value;
                    NotifyPropertyChanged();
                }
            }
        }




        string voltage;
        /// <summary>
        /// Kept as text and printed verbatim before "V" in summaries. Nothing here parses or
        /// validates it.
        /// </summary>
        public string Voltage
        {
            get { return voltage; }
            set
            {
                if (value != voltage)
                {
                    voltage = value;
                    NotifyPropertyChanged();
                }
            }
        }

        string current;
        /// <summary>
        /// Kept as text and combined with the unit in ToString. Cxx output places it after "C/".
        /// </summary>
        public string Current
        {
            get { return current; }
            set
            {
                if (value != current)
                {
                    current = value;
                    NotifyPropertyChanged();
                }
            }
        }

        double power;
        /// <summary>
        /// Carried over by copy and printed by ToString for power steps.
        /// </summary>
        public double Power
        {
            get { return power; }
            set
            {
                if (value != power)
                {
                    power = value;
                    NotifyPropertyChanged();
                }
            }
        }

        double resistance;
        /// <summary>
        /// Carried over by copy and printed by ToString for resistance steps.
        /// </summary>
        public double Resistance
        {
            get { return resistance; }
            set
            {
                if (value != resistance)
                {
                    resistance = value;
                    NotifyPropertyChanged();
                }
            }
        }

        public string ResistanceUnitSelected
        {
            get { return resistanceUnitSelected; }
            set
            {
                if (value != resistanceUnitSelected)
                {
                    this.resistanceUnitSelected = value;
                    NotifyPropertyChanged();
                }
            }
        }

        public string PowerUnitSelected
        {
            get { return powerUnitSelected; }
            set
            {
                if (value != powerUnitSelected)
                {
                    this.powerUnitSelected = value;
                    NotifyPropertyChanged();
                }
            }
        }

        ObservableCollection<Condition> conditions;
        /// <summary>
        /// Compared by reference, so assigning a different collection notifies even if it holds the
        /// same items. Adding or removing items in the existing collection does not raise this
        /// property's PropertyChanged.
        /// </summary>
        public ObservableCollection<Condition> Conditions
        {
            get { return conditions; }
            set
            {
                if (value != conditions)
                {
                    conditions = value;
                    NotifyPropertyChanged();
                }
            }
        }

        ObservableCollection<ProtocolStep> childControlList;
        /// <summary>
        /// May be null. copy turns null into an empty collection, and assignment notifies only when
        /// a different collection instance is set.
        /// </summary>
        public ObservableCollection<ProtocolStep> ChildControlList
        {
            get { return childControlList; }
            set
            {
                if (value != childControlList)
                {
                    childControlList = value;
                    NotifyPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Starts true, as does IsInVoltageRange. copy carries both over unchanged.
        /// </summary>
        private bool isInCurrentRange=true;
        public bool IsInCurrentRange
        {
            get { return isInCurrentRange; }
            set
            {
                if (value != isInCurrentRange)
                {
                    isInCurrentRange = value;
                    NotifyPropertyChanged();
                }
            }
        }

        private bool isInVoltageRange=true;
        public bool IsInVoltageRange
        {
            get { return isInVoltageRange; }
            set
            {
                if (value != isInVoltageRange)
                {
                    isInVoltageRange = value;
                    NotifyPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Stores the value and raises PropertyChanged when it differs.
        /// </summary>
        public string TemperatureTarget
        {
            get { return temperatureTarget; }
            set
            {
                if (value != temperatureTarget)
                {
                    temperatureTarget = value;
                    NotifyPropertyChanged();
                }
            }
        }
        private string temperatureTarget;

        /// <summary>
        /// Assigning always raises PropertyChanged, even when the same instance is set again. copy
        /// duplicates the model through Copy, and ToString reads its EISType for EIS steps.
        /// </summary>
        public ITalvovioEISModel EISModel 
        {
            get { return eISModel; }
            set 
            {
                eISModel = value;
                this.NotifyPropertyChanged();
            }
        }
        private ITalvovioEISModel eISModel;
        /// <summary>
        /// Not carried over by copy, so copies hold the enum's default value.
        /// </summary>
        public StepType StepType
        {
            get { return stepType; }
            set 
            { 
                if(value!=stepType)
                {
                    stepType=value;
                    NotifyPropertyChanged();
                }
            }
        }
        private StepType stepType;

        /// <summary>
        /// Carried over by copy, so a duplicated step keeps this flag.
        /// </summary>
        public bool StepRemoved
        {
            get { return stepRemoved; }
            set 
            { 
                if(value!=stepRemoved)
                {
                    stepRemoved=value;
                    this.NotifyPropertyChanged(); 
                }
            }
        }
        private bool stepRemoved;
    }
}
