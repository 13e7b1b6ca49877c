/*
 * Loads a charger test protocol, either from a .pro1 line file or a .pro2 JSON file, or from a
 * step list handed in, and then checks it against a channel before it may run. Reading happens in
 * the file constructor and only logs failures, which leaves ReadInProtocols null. validate turns
 * that, and every other failed check, into a line in the shared errors buffer and leaves the state
 * Invalid; it sets Valid only when all checks pass. IsValidProtocol runs validate lazily while the
 * state is New, and Errors exposes the buffer only once the state is Invalid. Public helpers
 * detect current limits equal to legacy charger defaults and rewrite them, and check twenty-amp
 * charge/discharge switching for rest steps, walking loop steps recursively through
 * ChildControlList.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Text;
using UHPC_Control.Services.EISServices;
using UHPC_Control.Models;
using UHPC_Control.Services;
using UHPC_Control.Watlow;

namespace UHPC_Control
{
    public class ProtocolValidator
    {
        /// <summary>
        /// Collects one line per problem from validate, its helpers and the public error methods.
        /// Nothing here clears it, so calling run again adds to the earlier messages.
        /// </summary>
        private StringBuilder errors = new StringBuilder();
        private Channel channel;
        private string protocolFileAbsolutePath;
        private ProtocolBuilder protocolBuilder = new ProtocolBuilder();
        /// <summary>
        /// Raw lines of a .pro1 file. It stays null for .pro2 input and for the step-list
        /// constructor.
        /// </summary>
        private string[] protocolSteps;
        private Charger readInCharger;
        /// <summary>
        /// Parsed step tree, in which loops stay as steps that hold their ChildControlList. It is
        /// null when reading failed.
        /// </summary>
        private ObservableCollection<ProtocolStep> readInProtocols;
        /// <summary>
        /// Set by validate from buildProtocolNoLoops once the limit checks pass. The public setter
        /// lets callers replace it.
        /// </summary>
        private ObservableCollection<ProtocolStep> protocolNoLoops;
        /// <summary>
        /// Filled by reference from BuildProtocol while reading, and from
        /// CheckConditionLimitsOnProtocol during validate. Because it is a set, a repeated message
        /// is reported only once.
        /// </summary>
        private HashSet<string> limitOutOfRangeList = new HashSet<string>();
        /// <summary>
        /// Returns null unless the state is Invalid, so callers can treat a non-null value as a
        /// failure report.
        /// </summary>
        public string Errors
        {
            get
            {
                if (ProtocolValidatorState != ProtocolValdationState.Invalid)
                {
                    return null;
                }
                return errors.ToString();
            }
        }

        private ProtocolValdationState state;
        public ProtocolValdationState ProtocolValidatorState => state;

        /// <summary>
        /// Unlike AddError, this appends even a null or empty string.
        /// </summary>
        public void MarkInvalid(string errorString){
            errors.AppendLine(errorString);
            state = ProtocolValdationState.Invalid;
        }
        public Channel Channel => channel;
        public Charger ReadInCharger => readInCharger;
        public string ProtocolFileAbsolutePath => protocolFileAbsolutePath;
        public string[] ProtocolSteps => protocolSteps;
        public ObservableCollection<ProtocolStep> ReadInProtocols => readInProtocols;
        public ObservableCollection<ProtocolStep> ProtocolNoLoops { get => protocolNoLoops; set => protocolNoLoops = value; }

        /// <summary>
        /// Through this getter validate runs at most once. After the first read the state is
        /// Invalid or Valid, and later reads only compare it.
        /// </summary>
        public bool IsValidProtocol
        {
            get
            {
                if(ProtocolValidatorState == ProtocolValdationState.New)
                {
                    validate();
                }
                return ProtocolValidatorState == ProtocolValdationState.Valid;
            }
        }

        /// <summary>
        /// Reads and parses the file right away. A read failure is only logged here; it shows up
        /// later when validate finds no steps.
        /// </summary>
        public ProtocolValidator(Channel channel, string protocolFileAbsolutePath)
        {
            this.channel = channel;
            this.protocolFileAbsolutePath = protocolFileAbsolutePath;
            processReadInProtocols();
        }

        /// <summary>
        /// Takes steps that are already built, so no file is parsed, yet validate still requires a
        /// file to exist at the path. A null list leaves an empty collection, which validate
        /// rejects as having no steps.
        /// </summary>
        public ProtocolValidator(Channel channel, string protocolFileAbsolutePath, ObservableCollection<ProtocolStep> protocolSteps, Charger charger)
        {
            this.channel = channel;
            this.protocolFileAbsolutePath = protocolFileAbsolutePath;
            this.readInCharger = charger;
            readInProtocols = new ObservableCollection<ProtocolStep>();
            if (protocolSteps != null)
            {
                foreach(var step in protocolSteps)
                {
                    readInProtocols.Add(step.copy());
                }
            }
        }

        /// <summary>
        /// Unlike IsValidProtocol, this validates again even when the state is already set, adding
        /// any new messages to the existing errors.
        /// </summary>
        public void run()
        {
            validate();
        }

        /// <summary>
        /// False when the file constructor could not read or parse the file.
        /// </summary>
        public bool isProtocolReadable()
        {
            return readInProtocols != null;
        }

        /// <summary>
        /// Checks run in a fixed order and stop at the first failure, adding one message. Later
        /// checks rely on earlier ones: UsesCustomVariables calls ControlLabel.Equals only after
        /// UnknownStepTypesPresent has ruled out null and empty labels.
        /// </summary>
        private void validate()
        {
            try
            {
                // Set to Invalid first, so every early return and the catch leave the state
                // Invalid; only reaching the end sets Valid.
                this.state = ProtocolValdationState.Invalid;
                if (channel == null)
                {
                    errors.AppendLine("Channel in error state");
                    return;
                }
                else if (String.IsNullOrEmpty(this.protocolFileAbsolutePath))
                {
                    errors.AppendLine("path is null or empty");
                    return;
                }else if (!FileUtils.Exists(this.protocolFileAbsolutePath).Item1)
                {
                    errors.AppendLine("Protocol file does not exist at path " + this.protocolFileAbsolutePath);
                    return;
                }
                else if (readInProtocols == null || readInProtocols.Count == 0)
                {
                    errors.AppendLine("Protocol contains no steps or is in an incorrect format.");
                    return;
                }
   
                // A null global limit type stops validation, because the condition limit check
                // below needs it.
                LimitType globalLimitType = HelperMethods.GetGlobalLimitType(channel.charger);
                if (globalLimitType == null)
                {
                    errors.AppendLine("Unable to fetch GLimits.");
                    return;
                }
                //FakeCustomValidationVariables initial values added so that we can assume one cycle for condition statement.
                this.channel.FakeCustomValidationVariables = new Dictionary<string, MathNet.Symbolics.FloatingPoint>();
                // The key is lower-cased. UsesCustomVariables later treats any key outside
                // GlobalData.CustomVariableDefaultKeys as a sign that the protocol uses custom
                // variables.
                this.channel.FakeCustomValidationVariables.Add(GlobalData.StartCapVariable.ToLower(), 1);
                // Adds to the same set that BuildProtocol may already have filled while reading,
                // so problems from both sources are reported together below.
                HelperMethods.CheckConditionLimitsOnProtocol(readInProtocols, ref limitOutOfRangeList, globalLimitType, channel);

                if (limitOutOfRangeList.Count > 0)
                {
                    foreach (string limitError in limitOutOfRangeList)
                    {
                        // Each message gets a channel-number prefix, for example "Channel 3: "
                        // followed by the limit message.
                        errors.AppendLine("Channel " + channel.MyChannelNumber+ ": "+ limitError);
                    }
                    return;
                }
                // Builds the loop-free version. The checks that follow still walk the nested
                // readInProtocols, not this result.
                this.protocolNoLoops = protocolBuilder.buildProtocolNoLoops(readInProtocols);
                if(protocolNoLoops == null)
                {
                    this.errors.AppendLine("Unable to build protocol with no loops.");
                    return;
                }
                else if (UnknownStepTypesPresent(readInProtocols))
                {
                    this.errors.AppendLine("Invalid step type detected.");
                    return;
                }
                else if (UnknownStepConditionsPresent(readInProtocols))
                {
                    this.errors.AppendLine("Invalid step conditions detected.");
                    return;
                }
                else if (!CheckWatlowSettings(readInProtocols))
                {
                    this.errors.AppendLine("Please add valid watlow configuration for this channel to use SetTemperature.");
                    return;
                }
                else if (HasEISErrors(readInProtocols))
                {   
                    // HasEISErrors has already written its own specific message, so none is added
                    // here.
                    return;
                }
                else if (!HelperMethods.CheckVoltageAboveZero(readInProtocols))
                {
                    this.errors.AppendLine("Voltage is not above zero.");
                    return;
                }
                // Reached only for a protocol that passed every check. The flag is set to true or
                // false each time, so a true left over from an earlier protocol is cleared.
                if (UsesCustomVariables(readInProtocols))
                {
                    channel.UsesCustomVariables = true;
                }
                else
                {
                    channel.UsesCustomVariables = false;
                }
                this.state = ProtocolValdationState.Valid;
            }
            catch (Exception ex)
            {
                // Any exception leaves the state Invalid with a general message; the details go
                // only to the error log.
                LogService.WriteToErrorLog(this.GetType().ToString(), nameof(validate), ex.Message, ex.StackTrace);
                this.errors.AppendLine("Exception occurred while validating protocol file");
            }
        }
       
        /// <summary>
        /// Returns true at the first EIS step that fails a check, after adding a message that names
        /// the problem. A loop step's children are searched before the loop step itself. Device
        /// checks come before the step's model checks, so a missing or disconnected device is
        /// reported even when the step's settings are fine.
        /// </summary>
        private bool HasEISErrors(ObservableCollection<ProtocolStep> readInProtocols)
        {
            try
            {
                if (readInProtocols == null)
                {
                    return false;
                }
                foreach (var step in readInProtocols)
                {
                    if (step.IsLoop)
                    {
                        if (HasEISErrors(step.ChildControlList))
                        {
                            return true;
                        }
                    }
                    if ("EIS".Equals(step.ControlLabel))
                    {
                        if(channel.EisDevice == null || string.IsNullOrEmpty(channel.EisDevice.DeviceName) || channel.EisDevice.EISChannelNumber == -1)
                        {
                            this.errors.AppendLine("Please add EIS Device for this channel to use EIS step.(Right click -> Assign Eis Device)");
                            return true;
                        }
                        else if (!EISCommunicationService.INSTANCE.IsEisDeviceConnected(channel.EisDevice.DeviceName))
                        {
                            this.errors.AppendLine("Please check and make sure EIS Device for this channel is connected.");
                            return true;
                        }
                        else if (step.EISModel == null || step.EISModel.InitialFrequency < step.EISModel.FinalFrequency)
                        {
                            this.errors.AppendLine("Initial Frequency must not be less than Final Frequency for EIS.");
                            return true;
                        }
                        else if (!string.IsNullOrEmpty(channel.EisDevice.PairedIMX8DeviceName) && EISCommunicationService.INSTANCE.IsEisDeviceModelNoInterface5000(channel.EisDevice.DeviceName))
                        {
                            if (step.EISModel == null || step.EISModel.EISType != EIS_TYPE.Galvanostatic_EIS)
                            {
                                this.errors.AppendLine("Only Galvanostatic EIS Type is supported for the Interface 5000 paired with IMX8.");
                                return true;
                            }

                            var galv = step.EISModel as UHPC_Control.Models.EISModels.GalvanostaticEISModel;
                            // A zero AC current skips both limits, which also keeps Cap /
                            // ACCurrent from being computed with a zero divisor.
                            if (galv.ACCurrent != 0)
                            {
                                // The raw ACCurrent is compared whatever the units; with C/xx
                                // units, Cap divided by ACCurrent is compared as well. Example:
                                // with Cap "0.1" and ACCurrent 0.2, the raw 0.2 is under 0.3 but
                                // 0.1 / 0.2 = 0.5 is over it. An initial frequency above 10000 Hz
                                // therefore fails, while at 5000 Hz the step goes on to the 0.9
                                // check, which 0.5 passes.
                                if (galv.ACCurrent > 0.3 || (galv.ACCurrentUnits == "C/xx" && (double.Parse(channel.Cap) / galv.ACCurrent) > 0.3))
                                {
                                    if(galv.InitialFrequency > 10000)
                                    {
                                        this.errors.AppendLine("AC Current over 0.3A with over 10kHz frequency is invalid while using the Talvovio Interface 5000 while paired with the IMX8.");
                                        return true;
                                    }
                                }
                            } 
                            
                            if (galv.ACCurrent != 0)
                            {
                                // Applies at every frequency: a raw value above 0.9, or for C/xx a
                                // Cap / ACCurrent above 0.9, fails. Example: an ACCurrent of 1.0
                                // fails even at 100 Hz.
                                if (galv.ACCurrent > .9 || (galv.ACCurrentUnits == "C/xx" && (double.Parse(channel.Cap) / galv.ACCurrent) > .9))
                                {
                                    this.errors.AppendLine("AC Current must be no more than 0.9A when the Interface 5000 is paired with the IMX8");
                                    return true;
                                }
                            }
                        }
                    }
                   
                }
                return false;
            }
            catch(Exception e)
            {
                // Exceptions, such as a Cap string that double.Parse cannot read, count as an EIS
                // error, so validation fails rather than passes.
                LogService.WriteToErrorLog(this.GetType().ToString(), nameof(HasEISErrors), "EIS Errors validating channel:" + channel.MyChannelNumber + ". Error:" + e.Message, e.StackTrace);
                this.errors.AppendLine("Unhandled exception occurred validating EIS, check error logs for details.");
                return true;
            }
        }

       

        /// <summary>
        /// Decides whether the protocol needs variables evaluated. It returns true if validation
        /// registered a variable key beyond the defaults, or if any current, voltage, temperature
        /// target or condition right side is not a plain number. Example: "2.5" parses and counts
        /// as a literal, while "x*2" fails TryParse and returns true. Empty current, voltage and
        /// temperature fields are skipped.
        /// </summary>
        private bool UsesCustomVariables(ObservableCollection<ProtocolStep> readInProtocols)
        {
            try
            {
                if (readInProtocols == null)
                {
                    return false;
                }
                if (this.channel.FakeCustomValidationVariables != null)
                {
                    if (this.channel.FakeCustomValidationVariables.Keys.Any(k => !GlobalData.CustomVariableDefaultKeys.Contains(k)))
                    {
                        return true;
                    }
                }
                double res = 0;
                foreach (var step in readInProtocols)
                {
                    if (step.IsLoop)
                    {
                        if (UsesCustomVariables(step.ChildControlList))
                        {
                            return true;
                        }
                    }
                    if (step.HasCurrentAndVoltage)
                    {
                        if(!string.IsNullOrEmpty(step.Current) && !double.TryParse(step.Current, out res))
                        {
                            return true;
                        }
                        if (!string.IsNullOrEmpty(step.Voltage) && !double.TryParse(step.Voltage, out res))
                        {
                            return true;
                        }
                    }
                    if (step.ControlLabel.Equals("Set Temperature"))
                    {
                        if (!string.IsNullOrEmpty(step.TemperatureTarget) && !double.TryParse(step.TemperatureTarget, out res))
                        {
                            return true;
                        }
                    }
                    foreach (var condition in step.Conditions)
                    {
                        foreach (var statement in condition.ConditionStatement)
                        {
                            if (!double.TryParse(statement.RightSideCondition, out double d))
                            {
                                return true;
                            }
                        }
                    }
                }
                return false;
            }
            catch (Exception e)
            {
                LogService.WriteToErrorLog(this.GetType().ToString(), nameof(UsesCustomVariables), "Error checking if protocol uses custom variables for channel:" + channel.MyChannelNumber + ". Error:" + e.Message, e.StackTrace);
                // Exceptions are logged and answered with false, so validate then sets the channel
                // flag to false.
                return false;
            }
        }
        public void AddError(string error)
        {
            if (String.IsNullOrEmpty(error))
            {
                return;
            }
            this.state = ProtocolValdationState.Invalid;
            this.errors.AppendLine(error);
        }

        /// <summary>
        /// True when any condition's left-side text does not map to a LeftSideConditions value.
        /// GetEnumValueFromDescription signals an unmapped value by throwing, and the catch turns
        /// any exception into true.
        /// </summary>
        private bool UnknownStepConditionsPresent(ObservableCollection<ProtocolStep> protocol)
        {
            if (protocol == null)
            {
                return false;
            }
            foreach (var step in protocol)
            {
                if (step.IsLoop)
                {
                    if (UnknownStepConditionsPresent(step.ChildControlList))
                    {
                        return true;
                    }
                }
                foreach (var condition in step.Conditions)
                {
                    foreach (var statement in condition.ConditionStatement)
                    {
                        try
                        {
                            HelperMethods.GetEnumValueFromDescription<LeftSideConditions>(statement.LeftSideCondition);
                        }
                        catch
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Only a null or empty ControlLabel counts as unknown; any non-empty label passes here.
        /// </summary>
        private bool UnknownStepTypesPresent(ObservableCollection<ProtocolStep> protocol)
        {
            if (protocol == null)
            {
                return false;
            }
            foreach (var step in protocol)
            {
                if (step.IsLoop)
                {
                    if (UnknownStepTypesPresent(step.ChildControlList))
                    {
                        return true;
                    }
                }
                if (String.IsNullOrEmpty(step.ControlLabel))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Returns false when a Set Temperature step exists and the connection manager reports no
        /// channel for this channel's chamber name. The check depends only on the channel, so the
        /// first Set Temperature step reached at the top level returns its result directly. A
        /// failing result inside a loop's children propagates up as false.
        /// </summary>
        private bool CheckWatlowSettings(ObservableCollection<ProtocolStep> protocol)
        {
            if (protocol == null)
            {
                return true;
            }
            foreach (var step in protocol)
            {
                if (step.IsLoop)
                {
                    if (!CheckWatlowSettings(step.ChildControlList))
                    {
                        return false;
                    }
                }
                if ("Set Temperature".Equals(step.ControlLabel))
                {
                    return WatlowConnectionManager.INSTANCE.CheckChannelExists(channel.ChamberName);
                }
            }
            return true;
        }
        /// <summary>
        /// Chooses the parser by extension, lower-cased so that .PRO2 and .pro2 both match. .pro1
        /// lines go through the legacy builder, and .pro2 text is deserialized as JSON with the
        /// shared GlobalData settings. Each failure is only logged before returning early, which
        /// leaves readInProtocols null for validate to reject.
        /// </summary>
        private void processReadInProtocols()
        {
            if (String.IsNullOrEmpty(protocolFileAbsolutePath))
            {
                LogService.WriteToErrorLog(this.GetType().ToString(), "processReadInProtocols", "Error Parsing protocol file", "path is null or empty");
                return;
            }
            try
            {
                if (!FileUtils.Exists(protocolFileAbsolutePath).Item1)
                {
                    LogService.WriteToErrorLog(this.GetType().ToString(), "processReadInProtocols", "Error Locating protocol file", "File does not exist at path " + protocolFileAbsolutePath);
                    return;
                }
                var extension = Path.GetExtension(protocolFileAbsolutePath).ToLower();
                // This local shadows the protocolSteps field: the field holds the raw .pro1 lines,
                // while this local holds the parsed model.
                Models.ProtocolModels.ProtocolModel protocolSteps;
                if (extension == ".pro1")
                {
                    this.protocolSteps = FileUtils.getFileDataInLines(protocolFileAbsolutePath);
                    if (this.protocolSteps == null)
                    {
                        return;
                    }
                    protocolSteps = ConvertLegacyProtocolToProtocolModel(this.protocolSteps, 3);
                }
                else if (extension == ".pro2")
                {
                    var res = FileUtils.ReadAllText(protocolFileAbsolutePath);
                    var json = res.Item1;
                    if (String.IsNullOrEmpty(json))
                    {
                        LogService.WriteToErrorLog(this.GetType().ToString(), "processReadInProtocols", "Error Parsing protocol file at path: " + this.protocolFileAbsolutePath, "JSON is null or empty");
                        return;
                    }
                    protocolSteps = Newtonsoft.Json.JsonConvert.DeserializeObject<Models.ProtocolModels.ProtocolModel>(json, GlobalData.ProtocolFileJsonSerializerSettings);
                }
                else
                {
                    LogService.WriteToErrorLog(this.GetType().ToString(), "processReadInProtocols", "Error Parsing protocol file at path: " + this.protocolFileAbsolutePath, "File extension '" + extension + "'not valid ");
                    return;
                }
                // ConvertLegacyProtocolToProtocolModel returns null on failure, and this check
                // catches that case too.
                if (protocolSteps == null || protocolSteps.ProtocolStepList == null || protocolSteps.ProtocolStepList.Count == 0)
                {
                    LogService.WriteToErrorLog(this.GetType().ToString(), "processReadInProtocols", "Error Parsing protocol file at path: " + this.protocolFileAbsolutePath, "Parsed Protocol contains no steps");
                    return;
                }
                // The charger type stored in the file is exposed through ReadInCharger.
                readInCharger = protocolSteps.Charger;
                readInProtocols = getReadInProtocols(protocolSteps);
            }
            catch (Exception e)
            {
                LogService.WriteToErrorLog(this.GetType().ToString(), "processReadInProtocols", "Error Parsing protocol file at path: " + this.protocolFileAbsolutePath, e.StackTrace);
                return;

            }
        }

        /// <summary>
        /// True when the protocol has not failed validation and some step's current operation limit
        /// equals the legacy default for the master controller's charger. Example: a twenty-amp
        /// charger has defaults of 20 upper and 0.01 lower, so a step whose upper current limit is
        /// 20 gives true. An unknown charger yields -1 for both values and gives false. Only the
        /// Invalid state is ruled out, so this can run before validation.
        /// </summary>
        public bool IsSamplingRequired()
        {
            if (state == ProtocolValdationState.Invalid)
            {
                return false;
            }

            double legacyCurrentUpperDefaultValue = GetLegacyCurrentUpperValue(channel.masterController.charger);
            double legacyCurrentLowerDefaultValue = GetLegacyCurrentLowerValue(channel.masterController.charger);
            if(legacyCurrentUpperDefaultValue==-1 && legacyCurrentLowerDefaultValue == -1)
            {
                return false;
            }
            try
            {
                 return LegacyLimitsDetected(readInProtocols, legacyCurrentLowerDefaultValue, legacyCurrentUpperDefaultValue);
                
            }
            catch (Exception e)
            {
                LogService.WriteToErrorLog(this.GetType().ToString(), nameof(IsSamplingRequired), "Exception occurred while checking step limits to protocol limits. Error Message: " + e.Message, e.StackTrace);
            }
            return false;
        }

        /// <summary>
        /// Recursive search that stops at the first match. The != -1 tests keep a step whose limit
        /// is literally -1 from matching the no-default sentinel. Values are compared for exact
        /// equality.
        /// </summary>
        private bool LegacyLimitsDetected(ObservableCollection<ProtocolStep> readInProtocols, double legacyCurrentLowerDefaultValue, double legacyCurrentUpperDefaultValue)
        {
            if (readInProtocols == null)
            {
                return false;
            }
            foreach (var step in readInProtocols)
            {
                if (step.IsLoop)
                {
                    if (LegacyLimitsDetected(step.ChildControlList, legacyCurrentLowerDefaultValue, legacyCurrentUpperDefaultValue))
                    {
                        return true;
                    }
                }

                if(step.SLimits != null && step.SLimits.CurrentOperation != null)
                {
                    if ((step.SLimits.CurrentOperation.UpperValue == legacyCurrentUpperDefaultValue && legacyCurrentUpperDefaultValue != -1) ||
                    (step.SLimits.CurrentOperation.LowerValue == legacyCurrentLowerDefaultValue && legacyCurrentLowerDefaultValue != -1))
                    {
                        return true;
                    }
                }
               
            }
            return false;
        }

        /// <summary>
        /// Rewrites matching limits in place on the steps held in ReadInProtocols.
        /// </summary>
        public void SampleUpOrDownLimits()
        {
            SampleUpOrDownLimits(this.ReadInProtocols);
        }

        /// <summary>
        /// Replaces each current operation limit that equals a legacy default with the global
        /// default from LimitsDefaults, descending into a loop's children first. Upper and lower
        /// bounds are replaced independently; for a one-amp charger only an upper value of 1 is
        /// replaced, since its lower default is -1. The charger comes from
        /// ConfigurationModel.LoadedConfiguration, not from the channel's master controller as in
        /// IsSamplingRequired.
        /// </summary>
        private void SampleUpOrDownLimits(ObservableCollection<ProtocolStep> protocolSteps)
        {
            if (protocolSteps == null)
            {
                return;
            }
            double legacyCurrentUpperDefaultValue = GetLegacyCurrentUpperValue(ConfigurationModel.LoadedConfiguration.charger);
            double legacyCurrentLowerDefaultValue = GetLegacyCurrentLowerValue(ConfigurationModel.LoadedConfiguration.charger);
            if (legacyCurrentUpperDefaultValue == -1 && legacyCurrentLowerDefaultValue == -1)
            {
                return;
            }
            try
            {
                foreach (var step in protocolSteps)
                {
                    if (step.IsLoop)
                    {
                        SampleUpOrDownLimits(step.ChildControlList);
                    }
                    if (step.SLimits != null && step.SLimits.CurrentOperation != null)
                    {
                        if (step.SLimits.CurrentOperation.UpperValue == legacyCurrentUpperDefaultValue && legacyCurrentUpperDefaultValue != -1)
                        {
                            step.SLimits.CurrentOperation.UpperValue = LimitsDefaults.getDfaultLimits(ConfigurationModel.LoadedConfiguration.charger, LimitLevel.GLOBAL)[GlobalLimitConstants.GlobalLimitTypeList.CurrentOperation].UpperValue;
                        }
                        if (step.SLimits.CurrentOperation.LowerValue == legacyCurrentLowerDefaultValue && legacyCurrentLowerDefaultValue != -1)
                        {
                            step.SLimits.CurrentOperation.LowerValue = LimitsDefaults.getDfaultLimits(ConfigurationModel.LoadedConfiguration.charger, LimitLevel.GLOBAL)[GlobalLimitConstants.GlobalLimitTypeList.CurrentOperation].LowerValue;
                        }
                    }
                }
               
            }
            catch (Exception e)
            {
                LogService.WriteToErrorLog(this.GetType().ToString(), nameof(SampleUpOrDownLimits), "Exception occurred while checking step limits to protocol limits. Error Message: " + e.Message, e.StackTrace);
            }
        }

        /// <summary>
        /// Maps the one-, two-, ten- and twenty-amp chargers to 1, 2, 10 and 20; any other charger
        /// gives the -1 sentinel.
        /// </summary>
        public static double GetLegacyCurrentUpperValue(Charger charger)
        {
            if (Charger.OneAmp == charger)
            {
                return 1;
            }
            if (Charger.TwoAmp == charger)
            {
                return 2;
            }
            if (Charger.TenAmp == charger)
            {
                return 10;
            }
            if (Charger.TwentyAmp == charger)
            {
                return 20;
            }
            return -1;
        }

        /// <summary>
        /// Only the twenty-amp charger has a legacy lower default, 0.01. All others give -1, so for
        /// them only upper limits are compared or rewritten.
        /// </summary>
        public static double GetLegacyCurrentLowerValue(Charger charger)
        {
            if (Charger.TwentyAmp == charger)
            {
                return 0.01;
            }
            return -1;
        }
        /// <summary>
        /// Loop level and loop number both start at 1 and are passed by reference to BuildProtocol,
        /// together with the out-of-range set it may add to. On an exception the message is
        /// recorded and null is returned, which validate reports as a protocol with no steps.
        /// </summary>
        private ObservableCollection<ProtocolStep> getReadInProtocols(Models.ProtocolModels.ProtocolModel protocolModel)
        {
            try
            {
                int loopLevel = 1;
                int loopNumber = 1;
                return protocolBuilder.BuildProtocol(protocolModel.ProtocolStepList, ref this.limitOutOfRangeList, ref loopLevel, ref loopNumber);
            }
            catch (Exception e)
            {
                LogService.WriteToErrorLog(this.GetType().ToString(), nameof(getReadInProtocols), e.Message, e.StackTrace);
                this.errors.AppendLine(e.Message);
            }
            return null;
        }
        /// <summary>
        /// Wraps the step list from the legacy line builder in a new model. On an exception it
        /// logs, records a .pro1-specific message and returns null, which the caller then logs as a
        /// protocol with no steps.
        /// </summary>
        private Models.ProtocolModels.ProtocolModel ConvertLegacyProtocolToProtocolModel(string[] protocolSteps, int v)
        {
            Models.ProtocolModels.ProtocolModel protocolModel = new Models.ProtocolModels.ProtocolModel();
            try
            {
                protocolModel.ProtocolStepList = protocolBuilder.BuildLegacyProtocol(protocolSteps, 3);
                return protocolModel;
            }
            catch (Exception e)
            {
                LogService.WriteToErrorLog(this.GetType().ToString(), nameof(ConvertLegacyProtocolToProtocolModel), e.Message, e.StackTrace);
                this.errors.AppendLine("Error building protocol from .pro1 format. See logs for more details.");
                return null;
            }
        }
        /// <summary>
        /// True means a problem: the channel's charger is twenty-amp and a charge step directly
        /// follows a discharge step, or the reverse, with no rest-type step between them. Any other
        /// charger gives false.
        /// </summary>
        public bool CheckTwentyAmpForProperChargeDischargeDelay()
        {
            return this.channel.charger == Charger.TwentyAmp && ValidateTwentyAmpRestBetweenChargeDischargeSwitching(readInProtocols);
        }
        /// <summary>
        /// Tracking state shared by the recursive calls below, so that the last step before a loop
        /// is compared with the first step inside it. The top-level call resets this state.
        /// </summary>
        bool wasDischargeLast = false;
        bool wasChargeLast = false;
        bool restBetweenSteps = false;
        /// <summary>
        /// Scans steps in order. It remembers whether the last charge or discharge step was a
        /// charge or a discharge, and whether an Open Circuit Storage, Set Temperature or EIS step
        /// has come since. Example: Constant Current Charge followed by CC-CV Discharge returns
        /// true, but with Open Circuit Storage between them it returns false. Labels not listed in
        /// the cases leave the state unchanged. An exception is logged and reported as no problem.
        /// </summary>
        private bool ValidateTwentyAmpRestBetweenChargeDischargeSwitching(ObservableCollection<ProtocolStep> protocolSteps, bool inLoopValidation = false)
        {
            try
            {
                if (!inLoopValidation)
                {
                    wasDischargeLast = false;
                    wasChargeLast = false;
                    restBetweenSteps = false;
                }
                foreach (var step in protocolSteps)
                {
                    if (step.IsLoop)
                    {
                        // A repeated loop is checked twice, so the last step of one pass meets the first of the next.
                        if (ValidateTwentyAmpRestBetweenChargeDischargeSwitching(step.ChildControlList, true)
                            || (step.Loop > 1 && ValidateTwentyAmpRestBetweenChargeDischargeSwitching(step.ChildControlList, true)))
                        {
                            return true;
                        }
                        // The loop step's own label is not checked; the state its children leave
                        // carries on to the next sibling.
                        continue;
                    }
                    switch (step.ControlLabel)
                    {
                        case "Open Circuit Storage":
                        case "Set Temperature":
                        case "EIS":
                            restBetweenSteps = true;
                            break;
                        case "CC-CV Charge":
                        case "Constant Current Charge":
                            if (wasDischargeLast && !restBetweenSteps)
                            {
                                return true;
                            }
                            // Each charge or discharge step clears the rest flag, so a rest step
                            // covers only the next switch.
                            restBetweenSteps = false;
                            wasDischargeLast = false;
                            wasChargeLast = true;
                            break;
                        case "CC-CV Discharge":
                        case "Constant Current Discharge":
                            if (wasChargeLast && !restBetweenSteps)
                            {
                                return true;
                            }
                            restBetweenSteps = false;
                            wasDischargeLast = true;
                            wasChargeLast = false;
                            break;
                    }
                }
                return false;
            }
            catch (Exception e)
            {
                LogService.WriteToErrorLog(this.GetType().ToString(), nameof(ValidateTwentyAmpRestBetweenChargeDischargeSwitching), "Exception occurred while validating for 20A delays between charge and discharge. Error Message: " + e.Message, e.StackTrace);
                return false;
            }
        }

        /// <summary>
        /// The message names the protocol file without its directory, the mismatching type given by
        /// the caller and the channel's configured charger. Like MarkInvalid, this forces the state
        /// to Invalid.
        /// </summary>
        public void AddChargerMismatchError(string chargerTypeInError)
        {
            this.errors.AppendLine("Charger Mismatch: For the protocol '" + Path.GetFileName(this.ProtocolFileAbsolutePath) + "' the " + chargerTypeInError + " charger type doesn't match the hardware configuration (" + Channel.charger + ").");
            this.state = ProtocolValdationState.Invalid;
        }
    }
}
