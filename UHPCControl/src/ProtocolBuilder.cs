/*
 * Converts protocols between stored ProtocolStepModel trees and editable ProtocolStep trees in
 * both directions. It also parses an older line-based text format into ProtocolStepModel trees,
 * and unrolls a ProtocolStep tree into a flat list with every loop repeated. BuildLegacyProtocol
 * yields models of the kind BuildProtocol takes, and BuildProtocol numbers lines and steps through
 * ref counters shared down its recursion. BuildProtocolModel goes the other way through the static
 * converters. Step kinds travel as StepType in models but as ControlLabel text in ProtocolStep, so
 * the label switches in BuildProtocol and ConvertProtocolStepToProtocolStepModel must stay
 * matched. buildProtocolNoLoops keeps its line, depth and cycle counters in instance fields that
 * its recursive helpers update as they go.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using UHPC_Control.Models.EISModels;
using UHPC_Control.Models.ProtocolModels;

namespace UHPC_Control
{
    /// <summary>
    /// The only state is the three counters used while flattening; the other methods work on their
    /// arguments and shared globals.
    /// </summary>
    internal class ProtocolBuilder
    {
        /// <summary>
        /// Next LineNumber to hand out while flattening; starts at 1 and rises by one for each
        /// emitted step. BuildProtocol has a ref parameter of the same name that hides this field
        /// inside that method.
        /// </summary>
        private int lineNumber;
        /// <summary>
        /// Number of loops enclosing the step being emitted; raised and lowered around each loop's
        /// expansion, so it is 0 for top-level steps.
        /// </summary>
        private int parentLoopDepth;
        /// <summary>
        /// Cycle number stamped on each flattened step; starts at 1 and rises only at an "Increment
        /// Cycle Counter" step.
        /// </summary>
        private int cycleNum;

        /// <summary>
        /// Unrolls a ProtocolStep tree into a flat list in run order. Loop headers are dropped, and
        /// their children are emitted Loop times, with nested loops fully expanded inside each
        /// outer pass. Example: [A, Loop x2 [B, Loop x3 [C]]] gives A, B, C, C, C, B, C, C, C. Each
        /// emitted step comes from copyWithNewId and is stamped by createNoLoopStep.
        /// </summary>
        public ObservableCollection<ProtocolStep> buildProtocolNoLoops (ObservableCollection<ProtocolStep> readInProtocols)
        {
            ObservableCollection<ProtocolStep> protocolNoLoops = new ObservableCollection<ProtocolStep>();
            lineNumber = 1;
            parentLoopDepth = 0;
            cycleNum = 1;
            // Top-level steps outside any loop all share this one reference id, read once before
            // the walk; each loop reads its own in addAllChildStepsAsNoLoop.
            long uniqueLoopID = GlobalData.IDCounter;

            foreach (ProtocolStep sourceStep in readInProtocols)
            {
                // Loop steps themselves are never added to the output; only what they contain is.
                if (sourceStep.IsLoop)
                {
                    addLoopStepsAsNoLoop(sourceStep, protocolNoLoops);
                }
                else
                {
                    // createNoLoopStep stamps the object returned by copyWithNewId, not sourceStep
                    // itself.
                    protocolNoLoops.Add(createNoLoopStep(sourceStep.copyWithNewId(), uniqueLoopID));
                }
            }

            return protocolNoLoops;
        }

        /// <summary>
        /// Every step emitted inside this loop sees parentLoopDepth one higher. The decrement
        /// afterwards restores the depth for the loop's following siblings, and this pairing keeps
        /// depth correct through any nesting.
        /// </summary>
        private void addLoopStepsAsNoLoop(ProtocolStep loopStep, ObservableCollection<ProtocolStep> protocolNoLoops)
        {
            parentLoopDepth += 1;
            addAllChildStepsAsNoLoop(loopStep, protocolNoLoops);
            parentLoopDepth -= 1;
        }

        /// <summary>
        /// Emits the loop's children once per pass, with passes numbered 1 to Loop; a Loop of 0 or
        /// less emits nothing. Leaf steps emitted directly by this loop, across all its passes,
        /// share one reference id read here. Steps of a nested loop get that loop's own id.
        /// </summary>
        private void addAllChildStepsAsNoLoop(ProtocolStep protocolStep, ObservableCollection<ProtocolStep> protocolNoLoops)
        {
            long uniqueLoopID = GlobalData.IDCounter;

            for (int loopCount = 1; loopCount <= protocolStep.Loop; loopCount++)
            {
                addChildrenToNoLoopsCollection(protocolStep, protocolNoLoops, loopCount, uniqueLoopID);
            }
        }

        /// <summary>
        /// Walks one pass over a loop's children in order, recursing into nested loops and
        /// appending stamped copies of leaf steps.
        /// </summary>
        private void addChildrenToNoLoopsCollection(ProtocolStep protocolStep, ObservableCollection<ProtocolStep> protocolNoLoops, int onLoop, long uniqueLoopID)
        {
            foreach (ProtocolStep childStep in protocolStep.ChildControlList)
            {
                // OnLoop is written on the child in the source tree before it is copied, so it
                // holds the number of the latest pass. A nested loop step is tagged too, then
                // expanded.
                childStep.OnLoop = onLoop;

                if (childStep.IsLoop)
                {
                    addLoopStepsAsNoLoop(childStep, protocolNoLoops);
                }
                else
                {
                    protocolNoLoops.Add(createNoLoopStep(childStep.copyWithNewId(), uniqueLoopID));
                }
            }
        }
        
        private ProtocolStep createNoLoopStep(ProtocolStep protocolStep, long uniqueLoopID)
        {
            protocolStep.CycleNumber = protocolStep.ControlLabel == "Increment Cycle Counter" ? ++cycleNum : cycleNum;
            protocolStep.LineNumber = lineNumber++;
            protocolStep.ParentLoopDepth = parentLoopDepth;
            protocolStep.LoopReferenceId = uniqueLoopID;

            return protocolStep;
        }

        /// <summary>
        /// Turns stored step models into ProtocolStep objects, recursing into each Repeat's child
        /// list. lineNumber and protocolStepNumber are ref, so one pair of counters runs through
        /// the whole tree: children continue numbering where their loop header left off, and the
        /// caller sees the final values. Any StepType not named in the switch throws, including
        /// StepType.NONE and the constant-power and constant-resistance types that
        /// BuildLegacyProtocol can produce.
        /// </summary>
        public ObservableCollection<ProtocolStep> BuildProtocol(List<ProtocolStepModel> protocolStepList, ref HashSet<string> LimitOutOfRangeList, ref int lineNumber, ref int protocolStepNumber)
        {
            ObservableCollection<ProtocolStep> protocolSteps = new ObservableCollection<ProtocolStep>();

            foreach (ProtocolStepModel protocolStepModel in protocolStepList)
            {
                ProtocolStep protocolStep = new ProtocolStep();

                protocolStep.StepType = protocolStepModel.StepType;
                // Conditions starts as an empty collection, so a step without conditions still has
                // a list to iterate when it is converted back.
                protocolStep.Conditions = new ObservableCollection<Condition>();

                // Repeat and Increment steps carry no limits or set-points; every other type has
                // its step limits converted here.
                if (protocolStep.StepType != StepType.Repeat && protocolStep.StepType != StepType.Increment)
                {
                    protocolStep.SLimits = ConvertStepLimitsModelToLimitType(protocolStepModel.SLimits);

                    // Current, voltage and unit apply only to the current-driven types (charge,
                    // discharge and the CC-CV pair). Storage, temperature and EIS steps leave
                    // these fields and HasCurrentAndVoltage at ProtocolStep's defaults.
                    if (protocolStep.StepType != StepType.Storage && protocolStep.StepType != StepType.SetTemperature && protocolStepModel.StepType != StepType.EIS)
                    {
                        protocolStep.Current = protocolStepModel.Current;
                        protocolStep.Voltage = protocolStepModel.Voltage;
                        protocolStep.HasCurrentAndVoltage = true;
                        protocolStep.CurrentUnitSelected = protocolStepModel.CurrentUnitSelected;
                    }

                    if (protocolStep.StepType == StepType.SetTemperature)
                    {
                        protocolStep.TemperatureTarget = protocolStepModel.TemperatureTarget;
                    }

                    // The EIS model object is shared with protocolStepModel rather than rebuilt,
                    // so the unit rewrite below also changes the stored model.
                    if (protocolStepModel.StepType == StepType.EIS)
                    {
                        protocolStep.EISModel = protocolStepModel.TalvovioEISModel;

                        // Only the galvanostatic kind has its AC current unit normalised: "(A
                        // rms)" becomes plain "A", and any other unit text is left alone.
                        if (protocolStep.EISModel.EISType == EIS_TYPE.Galvanostatic_EIS)
                        {
                            GalvanostaticEISModel model = protocolStep.EISModel as GalvanostaticEISModel;
                            if (model.ACCurrentUnits == "(A rms)")
                            {
                                // Fix for parsing issue (sorry)
                                model.ACCurrentUnits = "A";
                            }
                        }
                    }
                }

                protocolStep.StepRemoved = protocolStepModel.StepRemoved;
                // ProtocolId is read from GlobalData.IDCounter for every step, loop headers
                // included.
                protocolStep.ProtocolId = GlobalData.IDCounter;
                // Every step, loop headers included, takes the current counter values and advances
                // both counters; the Repeat case below gives the step number back.
                protocolStep.LineNumber = lineNumber++;
                protocolStep.StepNumber = protocolStepNumber++;

                switch (protocolStep.StepType)
                {
                    case StepType.Storage:
                        protocolStep.ControlLabel = "Open Circuit Storage";
                        break;
                    case StepType.Charge:
                        protocolStep.ControlLabel = "Constant Current Charge";
                        break;
                    case StepType.Discharge:
                        protocolStep.ControlLabel = "Constant Current Discharge";
                        break;
                    case StepType.cccvCharge:
                        protocolStep.ControlLabel = "CC-CV Charge";
                        break;
                    case StepType.cccvDischarge:
                        protocolStep.ControlLabel = "CC-CV Discharge";
                        break;
                    case StepType.Repeat:
                        protocolStep.ControlLabel = "Loop";
                        protocolStep.Loop = protocolStepModel.TimesToLoop;
                        protocolStep.StepNumber = 0;
                        protocolStepNumber = protocolStepNumber - 1;
                        // The children are built after the header has taken its line number but
                        // before the header is added to protocolSteps, so they number after their
                        // header.
                        protocolStep.ChildControlList = BuildProtocol(protocolStepModel.ChildProtocolStepList, ref LimitOutOfRangeList, ref lineNumber, ref protocolStepNumber);
                        break;
                    case StepType.Increment:
                        protocolStep.ControlLabel = "Increment Cycle Counter";
                        break;
                    case StepType.SetTemperature:
                        protocolStep.ControlLabel = "Set Temperature";
                        break;
                    case StepType.EIS:
                        protocolStep.ControlLabel = "EIS";
                        break;
                    default:
                        throw new Exception("Unknown step type detected");
                }

                // Each stored condition and its statements are copied. The And/Or choice lives on
                // the condition, and every statement is passed that choice plus a flag that is
                // true only for the first statement in the list.
                foreach (StepConditionModel conditionModel in protocolStepModel.StepConditions)
                {
                    Condition condition = new Condition();
                    condition.ConditionLabel = conditionModel.ConditionType;
                    condition.ConditionModifier = conditionModel.ConditionModifier;
                    condition.ConditionAndOr = conditionModel.ConditionAndOr;
                    ObservableCollection<ConditionStatementControl> statements = new ObservableCollection<ConditionStatementControl>();

                    bool isFirst = true;
                    foreach (ConditionDetailsModel detail in conditionModel.ConditionDetails)
                    {
                        ConditionStatementControl statement = new ConditionStatementControl();
                        statement.LeftSideCondition = detail.LeftSideCondition;
                        statement.ConditionOperator = detail.ConditionOperator;
                        statement.RightSideCondition = detail.RightSideCondition;
                        statement.RightSideUnits = detail.RightSideUnits;
                        statement.SetConditionAndOrDisplay(condition.ConditionAndOr, isFirst);
                        isFirst = false;
                        statements.Add(statement);
                    }
                    condition.ConditionStatement = statements;
                    protocolStep.Conditions.Add(condition);
                }
                protocolSteps.Add(protocolStep);
            }

            return protocolSteps;
        }

        /// <summary>
        /// Packs a ProtocolStep list into a ProtocolModel for saving. The model is stamped with the
        /// given charger, the local time as "yyyy-MM-dd HH:mm:ss" and a fixed version string.
        /// ConvertProtocolStepToProtocolStepModel handles nesting for each top-level step.
        /// </summary>
        public ProtocolModel BuildProtocolModel(ObservableCollection<ProtocolStep> protocolSteps, Charger charger)
        {
            ProtocolModel model = new ProtocolModel();
            model.Charger = charger;
            model.LastUpdated = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            model.Version = "UHPC Control: 2.16.3";
            model.ProtocolStepList = new List<ProtocolStepModel>();

            foreach (ProtocolStep protocolStep in protocolSteps)
            {
                ProtocolStepModel protocol = ConvertProtocolStepToProtocolStepModel(protocolStep);
                model.ProtocolStepList.Add(protocol);
            }

            return model;
        }

        /// <summary>
        /// Reverse of BuildProtocol for one step, recursing into loop children. The step kind is
        /// recovered from ControlLabel text, so a label outside these cases leaves StepType as the
        /// new ProtocolStepModel had it. Current, voltage, unit and StepRemoved are copied for
        /// every kind, including kinds where BuildProtocol never set them. Line and step numbers
        /// are not carried over.
        /// </summary>
        public static ProtocolStepModel ConvertProtocolStepToProtocolStepModel(ProtocolStep protocolStep)
        {
            ProtocolStepModel protocol = new ProtocolStepModel();
            // Labels must match the text BuildProtocol assigns exactly, case and spacing included.
            switch (protocolStep.ControlLabel)
            {
                case "Open Circuit Storage":
                    protocol.StepType = StepType.Storage;
                    break;
                case "Constant Current Charge":
                    protocol.StepType = StepType.Charge;
                    break;
                case "Constant Current Discharge":
                    protocol.StepType = StepType.Discharge;
                    break;
                case "CC-CV Charge":
                    protocol.StepType = StepType.cccvCharge;
                    break;
                case "CC-CV Discharge":
                    protocol.StepType = StepType.cccvDischarge;
                    break;
                case "Loop":
                    protocol.StepType = StepType.Repeat;
                    // Loop count and the child list are rebuilt by recursion, so nested loops of
                    // any depth round-trip.
                    protocol.TimesToLoop = protocolStep.Loop;
                    protocol.ChildProtocolStepList = new List<ProtocolStepModel>();
                    foreach (ProtocolStep childStep in protocolStep.ChildControlList)
                    {
                        ProtocolStepModel childProtocolStepModel = ConvertProtocolStepToProtocolStepModel(childStep);
                        protocol.ChildProtocolStepList.Add(childProtocolStepModel);
                    }
                    break;
                case "Increment Cycle Counter":
                    protocol.StepType = StepType.Increment;
                    break;
                case "Set Temperature":
                    protocol.StepType = StepType.SetTemperature;
                    protocol.TemperatureTarget = protocolStep.TemperatureTarget;
                    break;
                case "EIS":
                    protocol.StepType = StepType.EIS;
                    protocol.TalvovioEISModel = protocolStep.EISModel;
                    break;
            }
            protocol.Current = protocolStep.Current;
            protocol.Voltage = protocolStep.Voltage;
            protocol.CurrentUnitSelected = protocolStep.CurrentUnitSelected;
            protocol.StepRemoved = protocolStep.StepRemoved;
            protocol.StepConditions = new List<StepConditionModel>();

            foreach (Condition condition in protocolStep.Conditions)
            {
                StepConditionModel stepConditionModel = new StepConditionModel();
                stepConditionModel.ConditionType = condition.ConditionLabel;
                stepConditionModel.ConditionModifier = condition.ConditionModifier;
                stepConditionModel.ConditionDetails = new List<ConditionDetailsModel>();
                stepConditionModel.ConditionAndOr = condition.ConditionAndOr;

                foreach (ConditionStatementControl conditionStatement in condition.ConditionStatement)
                {
                    ConditionDetailsModel conditionDetailsModel = new ConditionDetailsModel();
                    conditionDetailsModel.LeftSideCondition = conditionStatement.LeftSideCondition;
                    conditionDetailsModel.ConditionOperator = conditionStatement.ConditionOperator;
                    conditionDetailsModel.RightSideCondition = conditionStatement.RightSideCondition;
                    conditionDetailsModel.RightSideUnits = conditionStatement.RightSideUnits;
                    stepConditionModel.ConditionDetails.Add(conditionDetailsModel);
                }
                protocol.StepConditions.Add(stepConditionModel);
            }
            
            // Limits are written for the same kinds that BuildProtocol reads them for; Repeat and
            // Increment skip them.
            if (protocol.StepType != StepType.Repeat && protocol.StepType != StepType.Increment)
            {
                protocol.SLimits = ConvertLimitDataToStepLimitsModel(protocolStep.SLimits);
            }

            return protocol;
        }

        /// <summary>
        /// Only the voltage, current and temperature bounds are carried; StepLimitsModel's capacity
        /// and time fields are not set here. All three operations on limitData must be non-null, or
        /// reading their bounds throws.
        /// </summary>
        public static StepLimitsModel ConvertLimitDataToStepLimitsModel(LimitType limitData)
        {
            StepLimitsModel stepLimitsModel = new StepLimitsModel();
            stepLimitsModel.VoltageLowerValue = limitData.VoltageOperation.LowerValue;
            stepLimitsModel.VoltageUpperValue = limitData.VoltageOperation.UpperValue;
            stepLimitsModel.CurrentLowerValue = limitData.CurrentOperation.LowerValue;
            stepLimitsModel.CurrentUpperValue = limitData.CurrentOperation.UpperValue;
            stepLimitsModel.TempLowerValue = limitData.TempOperation.LowerValue;
            stepLimitsModel.TempUpperValue = limitData.TempOperation.UpperValue;

            return stepLimitsModel;
        }

        /// <summary>
        /// Builds step-level limits from the stored bounds. Nested initialisers such as
        /// TempOperation = { ... } set properties on the objects the LimitType constructor already
        /// created rather than replacing them. Those three operations must therefore exist after
        /// construction, or this throws NullReferenceException. Capacity and time bounds in the
        /// model are not transferred.
        /// </summary>
        public LimitType ConvertStepLimitsModelToLimitType(StepLimitsModel stepLimitsModel)
        {
            LimitType limitModel = new LimitType(LimitLevel.STEP)
            {
                TempOperation = { 
                    LowerValue = stepLimitsModel.TempLowerValue, 
                    UpperValue = stepLimitsModel.TempUpperValue 
                },
                VoltageOperation = { 
                    LowerValue = stepLimitsModel.VoltageLowerValue, 
                    UpperValue = stepLimitsModel.VoltageUpperValue 
                },
                CurrentOperation = { 
                    LowerValue = stepLimitsModel.CurrentLowerValue, 
                    UpperValue = stepLimitsModel.CurrentUpperValue 
                }
            };

            return limitModel;
        }

        /// <summary>
        /// Parses the older line-based protocol text, starting at index start, into
        /// ProtocolStepModel trees. Each non-empty line is classed by the character right after its
        /// first '['. Digits and letters pick a step type, and an unmatched line with no ':' is a
        /// condition line. Repeat and composite blocks are cut out into their own arrays and parsed
        /// by a recursive call with start 0. The method shows an error dialog and returns null when
        /// a very old format marker is found; malformed values throw.
        /// </summary>
        public List<ProtocolStepModel> BuildLegacyProtocol(string[] lines, int start)
        {
            List<ProtocolStepModel> ProtocolStepList = new List<ProtocolStepModel>();
            // The step that following condition and set-point lines attach to; it is replaced
            // whenever a new step-type line is seen.
            ProtocolStepModel currentProtocolStep = new ProtocolStepModel();

            for (int i = start; i < lines.Length; i++)
            {
                if (!string.IsNullOrEmpty(lines[i]))
                {
                    if (lines[i].Contains("[Protocol operating limits]"))
                    {
                        DialogUtils.showModernErrorDialog("Very old 20A format detected, please consider rebuilding protocol");
                        return null;
                    }

                    // If the line has no '[', IndexOf gives -1, so indexer becomes 0 and the first
                    // character is tested instead.
                    int indexer = lines[i].IndexOf('[') + 1;

                    bool condition = false;
                    // A line without any ':' is taken as a condition line rather than a step
                    // header; the empty-string test is already guaranteed by the check above.
                    if (lines[i].IndexOf(':') == -1 && lines[i] != "")
                    {
                        condition = true;
                    }

                    // Lines for storage, charge, discharge, CC-CV, constant-power and
                    // constant-resistance only start a new model here. That model enters the list
                    // later, in the condition branch, once its condition lines have been read.
                    // Repeat, increment and composite lines add theirs at once.
                    if (lines[i][indexer] == '0') //storage
                    {
                        currentProtocolStep = new ProtocolStepModel();
                        currentProtocolStep.StepType = StepType.Storage;
                    }
                    else if (lines[i][indexer] == '1') //charge
                    {
                        currentProtocolStep = new ProtocolStepModel();
                        currentProtocolStep.StepType = StepType.Charge;
                    }
                    else if (lines[i][indexer] == '2') //discharge
                    {
                        currentProtocolStep = new ProtocolStepModel();
                        currentProtocolStep.StepType = StepType.Discharge;
                    }
                    else if (lines[i][indexer] == '3') //ccc charge
                    {
                        currentProtocolStep = new ProtocolStepModel();
                        currentProtocolStep.StepType = StepType.cccvCharge;
                    }
                    else if (lines[i][indexer] == '4') //ccc discharge
                    {
                        currentProtocolStep = new ProtocolStepModel();
                        currentProtocolStep.StepType = StepType.cccvDischarge;
                    }
                    else if (lines[i][indexer] == '5') //repeat
                    {
                        currentProtocolStep = new ProtocolStepModel();
                        currentProtocolStep.StepType = StepType.Repeat;
                        // The repeat count is the text between the second ':' and the Time label.
                        // GetNthIndex returns one past the match start, so after the ++ the start
                        // is two characters past the second ':'. After the -- the end is the Time
                        // label's first character. Example: a second ':' at 10 and a Time label at
                        // 15 take characters 12 to 14. int.Parse throws if that text is not an
                        // integer.
                        int firstColonIndex = GetNthIndex(lines[i], ":", 2);
                        firstColonIndex++;
                        int firstLoopIndex = GetNthIndex(lines[i], HelperMethods.GetDescription(LeftSideConditions.Time), 1);
                        firstLoopIndex--;
                        int amountOfTimesRepeat = int.Parse(lines[i].Substring(firstColonIndex, firstLoopIndex - firstColonIndex));
                        currentProtocolStep.TimesToLoop = amountOfTimesRepeat;

                        // Children are the lines right after this one that have more leading
                        // spaces than it does. Counting stops at the first line that does not, an
                        // empty line included, or at the end of the array. Example: a repeat
                        // indented 2 followed by lines indented 4, 4 and 2 has two children.
                        int indentationlevel = 0;
                        int stepLength = lines[i].Length - lines[i].TrimStart(' ').Length;
                        for (int k = i + 1; (k < lines.Length && (lines[k].Length - lines[k].TrimStart(' ').Length) > stepLength); k++)//count lines
                        {
                            indentationlevel++;
                        }
                        string[] childsteps = new string[indentationlevel];

                        for (int k = 0; k < indentationlevel; k++)//store indented lines
                        {
                            childsteps[k] = lines[i + k + 1];
                        }
                        currentProtocolStep.ChildProtocolStepList = new List<ProtocolStepModel>();
                        // Child lines are parsed as their own array, then i jumps past them so the
                        // outer loop does not parse them a second time.
                        currentProtocolStep.ChildProtocolStepList = BuildLegacyProtocol(childsteps, 0);
                        i = i + indentationlevel;
                        currentProtocolStep.StepType = StepType.Repeat;

                        ProtocolStepList.Add(currentProtocolStep);
                    }
                    else if (lines[i][indexer] == '6')//Increment
                    {
                        // Increment lines have nothing else to read and are added at once.
                        currentProtocolStep = new ProtocolStepModel();
                        currentProtocolStep.StepType = StepType.Increment;
                        ProtocolStepList.Add(currentProtocolStep);
                    }
                    else if (lines[i][indexer] == '8')//const power charge
                    {
                        currentProtocolStep = new ProtocolStepModel();
                        currentProtocolStep.StepType = StepType.ConstantPowerCH;
                    }
                    else if (lines[i][indexer] == '9')//const power dischage
                    {
                        currentProtocolStep = new ProtocolStepModel();
                        currentProtocolStep.StepType = StepType.ConstantPowerDCH;
                    }
                    else if (lines[i][indexer] == 'p')//const resistance charge
                    {
                        currentProtocolStep = new ProtocolStepModel();
                        currentProtocolStep.StepType = StepType.ConstantResistanceCH;
                    }
                    else if (lines[i][indexer] == 'r')//const resistance discharge
                    {
                        currentProtocolStep = new ProtocolStepModel();
                        currentProtocolStep.StepType = StepType.ConstantResistanceDCH;
                    }
                    else if (lines[i][indexer] == 'x' && !lines[i].Contains("CompositeEnd"))
                    {
                        currentProtocolStep = new ProtocolStepModel();
                        currentProtocolStep.StepType = StepType.Repeat;
                        currentProtocolStep.TimesToLoop = 1;

                        int index = i;
                        int netEnds = 0;
                        for (int j = index; j < lines.Length; j++)
                        {
                            index++;

                            if (lines[j].Contains("[x:"))//Composite
                            {
                                if (lines[j].Contains("CompositeEnd"))
                                {
                                    netEnds--;
                                }
                                else
                                {
                                    netEnds++;
                                }
                            }
                            if (netEnds == 0)
                            {
                                break;
                            }
                        }
                        index = index - i;
                        index--;
                        string[] childsteps = new string[index];
                        for (int j = 0; j < index; j++)
                        {
                            // Each child line is copied while i moves with it, so i ends on the
                            // closing line and the outer i++ moves past the block.
                            childsteps[j] = lines[i + 1];
                            i++;
                        }
                        currentProtocolStep.ChildProtocolStepList = BuildLegacyProtocol(childsteps, 0);

                        ProtocolStepList.Add(currentProtocolStep);
                    }
                    else if (condition == true && lines[i] != "" && !lines[i].Contains("Composite"))
                    {
                        int tempLines = i;

                        while (
                            tempLines < lines.Length &&
                            !lines[tempLines].Contains("[0:") &&
                            !lines[tempLines].Contains("[1:") &&
                            !lines[tempLines].Contains("[2:") &&
                            !lines[tempLines].Contains("[3:") &&
                            !lines[tempLines].Contains("[4:") &&
                            !lines[tempLines].Contains("[5:") &&
                            !lines[tempLines].Contains("[6:") &&
                            !lines[tempLines].Contains("[8:") &&
                            !lines[tempLines].Contains("[9:") &&
                            !lines[tempLines].Contains("[r:") &&
                            !lines[tempLines].Contains("[p:") &&
                            !lines[tempLines].Contains("Composite")
                            )
                        {
                            tempLines++;
                        }
                        // An empty line ends the block early, though i still moves to tempLines -
                        // 1 below.
                        for (int l = i; l < tempLines; l++)
                        {
                            if (lines[l] == "")
                            {
                                break;
                            }
                            StepConditionModel stepCondition = new StepConditionModel();

                            // Modifier and action are found by plain substring search. A line
                            // matching none of the actions is still parsed as a condition, with no
                            // ConditionType, unless it holds StepLimit or Protocol.
                            if (lines[l].Contains("Any time"))
                            {
                                stepCondition.ConditionModifier = "Any time";
                            }
                            else if (lines[l].Contains("During CV"))
                            {
                                stepCondition.ConditionModifier = "During CV";
                            }
                            else if (lines[l].Contains("During CC"))
                            {
                                stepCondition.ConditionModifier = "During CC";
                            }

                            if (lines[l].Contains("End step"))
                            {
                                stepCondition.ConditionType = "End step";
                            }
                            else if (lines[l].Contains("Save data"))
                            {
                                stepCondition.ConditionType = "Save data";
                            }
                            else if (lines[l].Contains("End protocol"))
                            {
                                stepCondition.ConditionType = "End protocol";
                            }
                            else if (lines[l].Contains("End loop"))
                            {
                                stepCondition.ConditionType = "End loop";
                            }
                            else if (lines[l].Contains("Pause protocol"))
                            {
                                stepCondition.ConditionType = "Pause protocol";
                            }
                            else
                            {
                                // A StepLimit line sets the step's limits instead of adding a
                                // condition, and a line naming Protocol is skipped; both go
                                // straight to the next line.
                                if (lines[l].Contains("StepLimit"))
                                {
                                    currentProtocolStep.SLimits = ReadStepLimits(lines, l);
                                    continue;
                                }
                                else if (lines[l].Contains("Protocol"))
                                {
                                    continue;
                                }
                            }
                            // Clauses joined by "or" or "and" are counted as whole space-separated
                            // words. Each joiner's position, one past its start as returned by
                            // GetNthIndex, is a key in valN, so sorting by key gives the joiners
                            // in line order.
                            int orCount = countString("or", lines[l]);
                            int andCount = countString("and", lines[l]);
                            Dictionary<int, string> valN = new Dictionary<int, string>();
                            for (int k = 1; k <= orCount; k++)
                            {
                                valN.Add(GetNthIndex(lines[l], " or ", k), " or ");
                            }
                            for (int k = 1; k <= andCount; k++)
                            {
                                valN.Add(GetNthIndex(lines[l], " and ", k), " and ");
                            }
                            var valSorted = from x in valN orderby x.Key ascending select x;

                            stepCondition.ConditionDetails = new List<ConditionDetailsModel>();
                            // First clause: the text after the first "when" up to the first
                            // joiner. IndexOf finds that joiner's earliest occurrence, which is
                            // the first entry in sorted order.
                            if (orCount != 0 || andCount != 0)
                            {
                                int firstIndex = GetNthIndex(lines[l], "when", 1);
                                firstIndex = firstIndex + "when".Length;
                                int secondIndex = lines[l].IndexOf(valSorted.First().Value);
                              
                                string subvalline = lines[l].Substring(firstIndex, secondIndex - firstIndex);
                                // The clause is split into left side, operator, value and units.
                                // Each is looked up in the legacy lists, and the value must parse
                                // as a double.
                                string[] valItems = GetConditionStatements(subvalline.TrimEnd());

                                ConditionDetailsModel conditionDetails = new ConditionDetailsModel();
                                conditionDetails.LeftSideCondition = GetConditionFromList(valItems[0].Trim(), GlobalData.LegacyLeftSideConditions);
                                // Legacy capacity names are renamed to their current step-capacity
                                // forms.
                                if (conditionDetails.LeftSideCondition == HelperMethods.GetDescription(LeftSideConditions.LegacyStepCapacity))
                                {
                                    conditionDetails.LeftSideCondition = HelperMethods.GetDescription(LeftSideConditions.StepCapacity);
                                }
                                if (conditionDetails.LeftSideCondition == HelperMethods.GetDescription(LeftSideConditions.LegacyPercentCapacity))
                                {
                                    conditionDetails.LeftSideCondition = HelperMethods.GetDescription(LeftSideConditions.PercentStepCapacity);
                                }
                                conditionDetails.ConditionOperator = GetConditionFromList(valItems[1].Trim(), GlobalData.LegacyOperatorConditions);
                                conditionDetails.RightSideCondition = valItems[2];
                                double val;
                                bool isNummeric = double.TryParse(valItems[2], out val);

                                if (!isNummeric)
                                {
                                    throw new Exception("Incorrect right side condition value.");
                                }
                                conditionDetails.RightSideUnits = GetConditionFromList(valItems[3].Trim(), GlobalData.LegacyRightSideConditionUnits);

                                // A lookup that found no list entry leaves null and rejects the
                                // whole file.
                                if (conditionDetails.RightSideUnits == null ||
                                    conditionDetails.LeftSideCondition == null ||
                                    conditionDetails.ConditionOperator == null ||
                                    conditionDetails.RightSideCondition == null)
                                {
                                    throw new Exception("File structure incorrect");
                                }
                                stepCondition.ConditionDetails.Add(conditionDetails);

                                // The joiners are collected in line order so that clause z + 1
                                // knows which joiner ends it.
                                string[] values = new string[valN.Count];
                                int k = 0;
                                foreach (var item in valSorted)
                                {
                                    values[k] = item.Value;
                                    k++;
                                }

                                // Each later clause starts after the (z + 2)-th "when", so every
                                // clause after the first must repeat that word. It ends at the (z
                                // + 2)-th occurrence of the next joiner's text, or at the first
                                // ']' for the last clause.
                                for (int z = 0; z < values.Length; z++)
                                {
                                    firstIndex = GetNthIndex(lines[l], "when", z + 2);
                                    firstIndex = firstIndex + "when".Length;

                                    if ((z + 1) < values.Length)
                                    {
                                        secondIndex = GetNthIndex(lines[l], values[z + 1], z + 2);
                                    }
                                    else
                                    {
                                        secondIndex = lines[l].IndexOf("]");
                                    }
                                    string subline = lines[l].Substring(firstIndex, secondIndex - firstIndex);
                                    string[] items = GetConditionStatements(subline.TrimEnd());

                                    ConditionDetailsModel conditions = new ConditionDetailsModel();

                                    conditions.LeftSideCondition = GetConditionFromList(items[0].Trim(), GlobalData.LegacyLeftSideConditions);
                                    if (conditions.LeftSideCondition == HelperMethods.GetDescription(LeftSideConditions.LegacyStepCapacity))
                                    {
                                        conditions.LeftSideCondition = HelperMethods.GetDescription(LeftSideConditions.StepCapacity);
                                    }
                                    if (conditions.LeftSideCondition == HelperMethods.GetDescription(LeftSideConditions.LegacyPercentCapacity))
                                    {
                                        conditions.LeftSideCondition = HelperMethods.GetDescription(LeftSideConditions.PercentStepCapacity);
                                    }
                                    conditions.ConditionOperator = GetConditionFromList(items[1].Trim(), GlobalData.LegacyOperatorConditions);
                                    conditions.RightSideCondition = items[2];
                                    double val2;
                                    bool isNummeric2 = double.TryParse(items[2], out val2);

                                    if (!isNummeric2)
                                    {
                                        throw new Exception("Incorrect right side condition value.");
                                    }
                                    conditions.RightSideUnits = GetConditionFromList(items[3].Trim(), GlobalData.LegacyRightSideConditionUnits);

                                    if (conditions.RightSideUnits == null ||
                                        conditions.LeftSideCondition == null ||
                                        conditions.ConditionOperator == null ||
                                        conditions.ConditionOperator == null)
                                    {
                                        throw new Exception("File structure incorrect");
                                    }
                                    stepCondition.ConditionDetails.Add(conditions);
                                }
                            }
                            else
                            {
                                // A line holding one of the GC tokens gets no details, but its
                                // condition is still added below with an empty detail list.
                                if (!lines[l].Contains("GCMaxTemp") &&
                                    !lines[l].Contains("GCMinTemp") &&
                                    !lines[l].Contains("GCMaxCurrent") &&
                                    !lines[l].Contains("GCMinCurrent") &&
                                    !lines[l].Contains("GCMaxVoltage") &&
                                    !lines[l].Contains("GCMinVoltage"))
                                {
                                    // Single clause: from after the first "when" to the first ']'.
                                    int firstIndex = GetNthIndex(lines[l], "when", 1);
                                    firstIndex = firstIndex + "when".Length;
                                    int secondIndex = lines[l].IndexOf("]");
                                    string subline = lines[l].Substring(firstIndex, secondIndex - firstIndex);
                                    string[] items = GetConditionStatements(subline.TrimEnd());

                                    ConditionDetailsModel conditions = new ConditionDetailsModel();
                                    conditions.LeftSideCondition = GetConditionFromList(items[0].Trim(), GlobalData.LegacyLeftSideConditions);
                                    if (conditions.LeftSideCondition == HelperMethods.GetDescription(LeftSideConditions.LegacyStepCapacity))
                                    {
                                        conditions.LeftSideCondition = HelperMethods.GetDescription(LeftSideConditions.StepCapacity);
                                    }
                                    if (conditions.LeftSideCondition == HelperMethods.GetDescription(LeftSideConditions.LegacyPercentCapacity))
                                    {
                                        conditions.LeftSideCondition = HelperMethods.GetDescription(LeftSideConditions.PercentStepCapacity);
                                    }
                                    conditions.ConditionOperator = GetConditionFromList(items[1].Trim(), GlobalData.LegacyOperatorConditions);
                                    conditions.RightSideCondition = items[2];
                                    double val;
                                    bool isNummeric = double.TryParse(items[2], out val);

                                    if (!isNummeric)
                                    {
                                        throw new Exception("Incorrect right side condition value.");
                                    }
                                    conditions.RightSideUnits = GetConditionFromList(items[3].Trim(), GlobalData.LegacyRightSideConditionUnits);

                                    if (conditions.RightSideUnits == null ||
                                        conditions.LeftSideCondition == null ||
                                        conditions.ConditionOperator == null ||
                                        conditions.RightSideCondition == null)
                                    {
                                        throw new Exception("File structure incorrect");
                                    }
                                    stepCondition.ConditionDetails.Add(conditions);
                                }
                            }
                            // Conditions are kept only if the step model already has a
                            // StepConditions list; otherwise they are dropped.
                            if (currentProtocolStep.StepConditions != null)
                            {
                                currentProtocolStep.StepConditions.Add(stepCondition);
                            }
                        }
                        // The step is added once its conditions are read, unless no step-type line
                        // set its type. Example: a charge header followed by two condition lines
                        // gives one Charge model with two conditions.
                        if (currentProtocolStep.StepType != StepType.NONE)
                        {
                            ProtocolStepList.Add(currentProtocolStep);
                        }
                        // i lands one line before the stop line, so the outer loop's i++ moves
                        // onto it.
                        i = tempLines - 1;
                    }

                    // Set-point line: a line with ':' that is not repeat, increment, storage,
                    // composite or type '7' has its current and voltage read into
                    // currentProtocolStep. This runs after the chain above, so it fills the model
                    // that a step-type header on the same line just created.
                    if (lines[i] != "" && lines[i][indexer] != '5' && !lines[i].Contains("[6:") && lines[i][indexer] != '7' && lines[i][indexer] != '0' && condition == false && lines[i].IndexOf(':') != -1 && !lines[i].Contains("[x:"))
                    {
                        string current = "0.0";
                        int firstColonInd = GetNthIndex(lines[i], ":", 2);
                        firstColonInd++;
                        int aPos = lines[i].IndexOf(" A ");

                        // After empty tokens from repeated spaces are dropped, current is the
                        // third space-separated token and its unit the fourth; a line with fewer
                        // than four tokens throws.
                        List<string> terms = lines[i].Split(' ').ToList();
                        terms.RemoveAll(string.IsNullOrEmpty);
                        string[] termsS = terms.ToArray();

                        current = termsS[2];
                        string currentUnit = termsS[3];
                        HelperMethods.ConvertStringToIUnits(currentUnit);

                        currentProtocolStep.CurrentUnitSelected = currentUnit;
                        currentProtocolStep.Current = current;
                        string voltage = "0.0";
                        // Voltage is the text from just after " to " up to " V". GetNthIndex
                        // returns the position of the 't', so adding 3 lands on the first
                        // character after " to ". Example: " to " starting at 20 gives 24, and "
                        // V" at 27 takes characters 24 to 26. Voltage stays "0.0" when either
                        // marker is missing or the two are out of order.
                        firstColonInd = GetNthIndex(lines[i], " to ", 1);
                        if (firstColonInd != -1) firstColonInd += " to ".Length - 1;
                        aPos = lines[i].IndexOf(" V");
                        if (firstColonInd != -1 && aPos != -1 && aPos > firstColonInd)
                        {
                            voltage = lines[i].Substring(firstColonInd, aPos - firstColonInd);
                        }
                        currentProtocolStep.Voltage = voltage;
                    }
                }
            }
            return ProtocolStepList;
        }

        /// <summary>
        /// Finds the list entry whose trimmed text equals the given text exactly, case included,
        /// and returns the entry untrimmed; the first match wins. It returns null when nothing
        /// matches, which the callers treat as a bad file.
        /// </summary>
        private string GetConditionFromList(string condition, List<string> conditionList)
        {
            foreach (string topitem in conditionList)
            {
                if (topitem.Trim().Equals(condition))
                {
                    return topitem;
                }
            }
            return null;
        }

        /// <summary>
        /// Splits a clause on single spaces. When that gives exactly five pieces, the first two are
        /// joined so that slots 0 to 3 hold left side, operator, value and units; slot 4 is left as
        /// it was. Example: " X &gt; 4.2 V", taken right after "when", splits into "", "X", "&gt;",
        /// "4.2" and "V", and joining gives " X", which callers trim. Any other piece count is
        /// returned unchanged.
        /// </summary>
        private string[] GetConditionStatements(string conditionStatement)
        {
            string[] args = conditionStatement.Split(' ');
            if (args.Length == 5)
            {
                args[0] = args[0] + " " + args[1];
                args[1] = args[2];
                args[2] = args[3];
                args[3] = args[4];
            }
            return args;
        }

        /// <summary>
        /// Reads step limits relative to the first space-separated token containing StepLimit, or
        /// token 0 if there is none. Capacity, time, temperature, voltage and current bounds sit at
        /// offsets 3-4, 7-8, 11-12, 15-16 and 19-20 from that token. double.Parse throws on a bad
        /// value. The last value is tried first with "]\r" removed, then with only "]" removed; if
        /// neither parses, CurrentUpperValue keeps its default.
        /// </summary>
        private StepLimitsModel ReadStepLimits(string[] lines, int l)
        {
            StepLimitsModel stepLimitsModel = new StepLimitsModel();
            string[] subitems = lines[l].Split(' ');
            int startInd = 0;
            for (int k = 0; k < subitems.Length; k++)
            {
                if (subitems[k].Contains("StepLimit"))
                {
                    startInd = k;
                    break;
                }
            }

            stepLimitsModel.CapacityLowerValue = double.Parse(subitems[startInd + 3]);
            stepLimitsModel.CapacityUpperValue = double.Parse(subitems[startInd + 4]);
            stepLimitsModel.TimeLowerValue = double.Parse(subitems[startInd + 7]);
            stepLimitsModel.TimeUpperValue = double.Parse(subitems[startInd + 8]);
            stepLimitsModel.TempLowerValue = double.Parse(subitems[startInd + 11]);
            stepLimitsModel.TempUpperValue = double.Parse(subitems[startInd + 12]);
            stepLimitsModel.VoltageLowerValue = double.Parse(subitems[startInd + 15]);
            stepLimitsModel.VoltageUpperValue = double.Parse(subitems[startInd + 16]);
            stepLimitsModel.CurrentLowerValue = double.Parse(subitems[startInd + 19]);

            string currentUpper_R = subitems[startInd + 20].Replace("]\r", "");
            string currentUpper = subitems[startInd + 20].Replace("]", "");
            double fixFormat;
            if (double.TryParse(currentUpper_R, out fixFormat))
            {
                stepLimitsModel.CurrentUpperValue = fixFormat;
            }
            else if (double.TryParse(currentUpper, out fixFormat))
            {
                stepLimitsModel.CurrentUpperValue = fixFormat;
            }
            return stepLimitsModel;
        }

        /// <summary>
        /// Returns the position one past the start of the n-th occurrence of t, not its start. It
        /// returns -1 when t is null, when there are fewer than n matches, or when n is 0 or less.
        /// Each search resumes one past the previous match start, so overlapping matches count.
        /// Example: ":" in "a:b:c" with n = 2 finds 1 and then 3, and returns 4.
        /// </summary>
        public static int GetNthIndex(string s, string t, int n)
        {
            int count = 0, i = 0;
            if (t != null)
            {
                while ((i = s.IndexOf(t, i)) != -1)
                {
                    i++;
                    count++;
                    if (count == n)
                        return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// Counts the space-separated tokens of line that equal s, case included; a word with
        /// punctuation attached, or separated by other whitespace, is not counted. Example: "a or b
        /// or c" with "or" gives 2.
        /// </summary>
        public static int countString(string s, string line)
        {
            string[] lineSep = line.Split(' ');
            int count = 0;

            foreach (string item in lineSep)
            {
                if (item.Equals(s))
                {
                    count++;
                }
            }
            return count;
        }
    }
}
