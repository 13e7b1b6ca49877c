/*
 * Applies one step edit or deletion to a channel's protocol and then reassigns the result to the
 * channel. updateProtocol builds a new step collection through copy(), finds the target in the
 * loop tree with IsTargetStep, and changes or flags that step. It then validates the collection
 * with ProtocolValidator and checks it against global limits. Edits that touch the step now
 * running are refused; only after that does updateAssignedProtocol hand the collection to the
 * channel. When no replacement path is given, the edited protocol is first written as a
 * timestamped .pro2 JSON file and the channel is pointed at that file; updateProtocol reports
 * failures through logs or dialogs and returns false.
 */
using FirstFloor.ModernUI.Windows.Controls;
using Microsoft.Win32;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Xml;
using UHPC_Control;
using UHPC_Control.Models;
using UHPC_Control.Models.ProtocolModels;
using UHPC_Control.Services;

namespace UHPC_Control
{
    public class ChannelControlUtils
    {
        /// <summary>
        /// Supplies the system name for error logs and the charger key used to look up
        /// MainWindow.GlobalLimitsMap.
        /// </summary>
        MasterController masterController;

        public ChannelControlUtils(MasterController masterController)
        {
            this.masterController = masterController;
        }

        /// <summary>
        /// Assigns the edited protocol to the channel and updates its protocol file.
        /// </summary>
        public bool updateAssignedProtocol(ObservableCollection<ProtocolStep> protocolCollection, ObservableCollection<ProtocolStep> protocolNoLoopsCollection, Channel channel, string newProtocolFilePath)
        {
            // A null channel is rejected before any file is written or any channel field is
            // touched.
            if (channel == null)
            {
                return false;
            }

            // An empty path means the steps must be written to a new timestamped file, and that
            // write sets the channel's file name and path. If the write fails, the method returns
            // before Protocol is replaced, so the channel keeps its old protocol.
            if (string.IsNullOrEmpty(newProtocolFilePath))
            {
                //Create a new protocol file with edited protocol
                if (!CreateEditedProtocolFile(channel, protocolCollection))
                {
                    return false;
                }
            }
            else
            {
                // A caller-supplied path is adopted as it is; nothing is written to it here.
                channel.ProtocolFileName = Path.GetFileName(newProtocolFilePath);
                channel.ProtocolFileNamePath = newProtocolFilePath;
            }

            // Protocol keeps the loop structure that the edit methods search, while
            // ProtocolNoLoops is the list that ActiveStep indexes into below.
            channel.Protocol = protocolCollection;
            channel.ProtocolNoLoops = protocolNoLoopsCollection;

            // ActiveStep is 1-based, so ActiveStep 3 reads element 2 of the new list. The current
            // step is re-read from the new list so that the display and the running step follow
            // the edited values. An ActiveStep outside the list makes ElementAt throw.
            if (channel.IsRunningOrSuspended)
            {
                channel.CurrentProtocolStep = protocolNoLoopsCollection.ElementAt(channel.ActiveStep - 1);
                channel.UpdateActiveDisplay(protocolNoLoopsCollection.ElementAt(channel.ActiveStep - 1));
                channel.updateRunningProtocolStep();
            }

            return true;
        }

        /// <summary>
        /// The error is always logged. Snapshot callers get only the log entry, while other callers
        /// also get the summary dialog.
        /// </summary>
        public void displayErrorDialog(string errors, string systemName, bool isSnapShot = false)
        {
            LogService.SendErrorMessage(systemName, errors);

            if (isSnapShot)
            {
                return;
            }

            ShowProtocolLoadErrorDialog(errors);
        }

        /// <summary>
        /// Both buttons are made as close buttons, so either one closes this dialog. 'More
        /// information' also opens a plain error dialog with the full error text.
        /// </summary>
        public void ShowProtocolLoadErrorDialog(string errors)
        {
            ModernDialog dialog = new ModernDialog();
            List<Button> buttonsList = new List<Button>();
            buttonsList.Add(DialogUtils.CreateDialogButton(dialog, "More information", true));
            buttonsList.Add(DialogUtils.CreateDialogButton(dialog, "Close", true));
            buttonsList[0].Click += (ss, ee) => { DialogUtils.showModernErrorDialog(errors); };
            dialog.Content = HelperMethods.GetTextBlockWithWrapping("Validation errors occurred while reading protocol. Please use 'More information' or check error log on screen.");
            DialogUtils.ShowCustomModernDialog(dialog, buttonsList);
        }

        /// <summary>
        /// Returns true only when the edited collection validates, passes checkConditionsAgain and
        /// is assigned. Any exception, including one thrown inside updateAssignedProtocol, is
        /// logged with its stack trace and gives false.
        /// </summary>
        public bool updateProtocol(Channel channel, ProtocolStep editedStep, OperationPerformed operation, string newProtocolPath)
        {
            try
            {
                // The edit and validation run on this new collection. It replaces channel.Protocol
                // only after every check below has passed.
                ObservableCollection<ProtocolStep> protocolCollection = new ObservableCollection<ProtocolStep>();
                foreach (ProtocolStep protocolStep in channel.Protocol)
                {
                    protocolCollection.Add(protocolStep.copy());
                }
                this.UpdateProtocolSteps(protocolCollection, editedStep, operation);

                // validateProtocols stores each validator under ChannelNumber, so the lookup below
                // reads the entry it has just added.
                Dictionary<string, ProtocolValidator> protocolValidatorMap = new Dictionary<string, ProtocolValidator>();
                validateProtocols(new List<Channel> { channel }, protocolCollection, channel.ProtocolFileNamePath, ref protocolValidatorMap);
                ProtocolValidator protocolValidator = protocolValidatorMap[channel.ChannelNumber];


                //check if Misc time and Potential greater than global limit
                HashSet<string> outOfLimitNameSet = new HashSet<string>();
                // Checks the edited steps against the global limits for this controller's charger
                // and collects the names of any out-of-range steps into outOfLimitNameSet.
                HelperMethods.CheckConditionLimitsOnProtocol(protocolCollection, ref outOfLimitNameSet, 
                    MainWindow.GlobalLimitsMap[masterController.charger], channel);

                if (protocolValidator == null)
                {
                    displayErrorDialog("Error validating protocol, protocol validator missing", masterController.GetSystemName());
                    return false;
                }
                else if (!protocolValidator.IsValidProtocol)
                {
                    displayErrorDialog(HelperMethods.GetErrorInfo(protocolValidator), masterController.GetSystemName());
                    return false;
                }

                // This runs after validation, so even a valid edit is refused when it deletes the
                // running step or updates it while the channel is in CV.
                if (!checkConditionsAgain(operation, channel, editedStep))
                {
                    return false;
                }

                // Jump and suspend markers are adjusted before updateAssignedProtocol replaces
                // ProtocolNoLoops, because clearChannelJumpSuspendCases indexes the channel's
                // current list through NextActiveStep.
                if (operation == OperationPerformed.DELETE)
                {
                    clearChannelJumpSuspendCases(channel, editedStep);
                }

                // The validator's ProtocolNoLoops, built from the edited collection, becomes the
                // channel's list. An empty newProtocolPath makes updateAssignedProtocol write a
                // new edited file.
                return updateAssignedProtocol(protocolCollection, protocolValidator.ProtocolNoLoops, channel, newProtocolPath);

            }
            catch (Exception e)
            {
                LogService.WriteToErrorLog(GetType().ToString(), "updateProtocol",
      "Error occurred while trying to remove step from protocol for channel: " + channel.ChannelNumber, e.StackTrace);
                return false;
            }
        }

        /// <summary>
        /// Every channel in the list is validated against the same steps and path. A repeated
        /// ChannelNumber overwrites the earlier map entry.
        /// </summary>
        private void validateProtocols(List<Channel> channelsList, ObservableCollection<ProtocolStep> protocolSteps, string absolutePath, ref Dictionary<string, ProtocolValidator> protocolValidatorMap)
        {
            foreach (Channel channel in channelsList)
            {
                //Validate Protocol
                ProtocolValidator protocolValidator = new ProtocolValidator(channel, absolutePath, protocolSteps, channel.charger);
                protocolValidator.run();
                protocolValidatorMap[channel.ChannelNumber] = protocolValidator;
            }
        }

        /// <summary>
        /// Builds the serializable model from the edited steps for the channel's charger. The new
        /// file is then named after the channel's current protocol file.
        /// </summary>
        private bool CreateEditedProtocolFile(Channel channel, ObservableCollection<ProtocolStep> protocolCollection)
        {
            try
            {
                //Create protocol model
                ProtocolBuilder protocolBuilder = new ProtocolBuilder();
                ProtocolModel protocolModel = protocolBuilder.BuildProtocolModel(protocolCollection, channel.charger);
                //Set Temp protocol file
                return CreateEditedProtocolFile(channel, channel.ProtocolFileNamePath, protocolModel);
            }
            catch (Exception e)
            {
                LogService.WriteToErrorLog(GetType().ToString(), "CreateEditedProtocolFile",
                    "Error occurred while trying to save temporary protocol file for channel: " + channel.ChannelNumber, e.Message + " : " + e.StackTrace);
                return false;
            }
        }

        /// <summary>
        /// Method to create temporary protocol file and set it to the selected protocol 
        /// </summary>
        /// <param name="protocolModel">Protocol Model</param>
        public bool CreateEditedProtocolFile(Channel channel, string existingProtocolPath, ProtocolModel protocolModel)
        {
            try
            {
                // Only the base name of the existing path is kept; the new file always goes into
                // DefaultEditedProtocolFileDirectory.
                string temporaryFileName = Path.GetFileNameWithoutExtension(existingProtocolPath);
                // Matches a trailing timestamp in the same yyyy-MM-dd_HHmmss form that is written
                // below. A name that already ends in such a stamp has it replaced, so 'Cycle' plus
                // an old stamp becomes 'Cycle' plus the current stamp rather than carrying two
                // stamps. A plain 'Cycle' gets the stamp appended directly, with no separator.
                string editedSubString = @"\d{4}-\d{2}-\d{2}_\d{6}$";
                if (Regex.Match(temporaryFileName, editedSubString).Success)
                {
                    temporaryFileName = Regex.Replace(temporaryFileName, editedSubString, DateTime.Now.ToString("yyyy-MM-dd_HHmmss"));
                }
                else
                {
                    temporaryFileName += DateTime.Now.ToString("yyyy-MM-dd_HHmmss");
                }
                // The extension is always .pro2, whatever the extension of the source file.
                temporaryFileName += ".pro2";
                string absoluteTemporaryPath = Path.Combine(GlobalData.DefaultEditedProtocolFileDirectory, temporaryFileName);

                //Serialize protocol collection into json format
                string json = JsonConvert.SerializeObject(protocolModel, Newtonsoft.Json.Formatting.Indented, GlobalData.ProtocolFileJsonSerializerSettings);

                //Save protocol to a temp protocol file to run channel sequences
                if (!Directory.Exists(GlobalData.DefaultEditedProtocolFileDirectory))
                {
                    Directory.CreateDirectory(GlobalData.DefaultEditedProtocolFileDirectory);
                }
                // WriteAllText reports success in Item1. On failure the channel keeps its previous
                // file name and path.
                if (!FileUtils.WriteAllText(absoluteTemporaryPath, json).Item1)
                {
                    return false;
                }
                // The channel is repointed only after the file has been written.
                channel.ProtocolFileName = temporaryFileName;
                channel.ProtocolFileNamePath = absoluteTemporaryPath;
                return true;
            }
            catch (Exception e1)
            {
                LogService.WriteToErrorLog(GetType().ToString(), "SetTemporaryProtocolFile",
                    "Error occurred while trying to save temporary protocol file for channel: " + channel.ChannelNumber, e1.StackTrace);
                return false;
            }
        }

        /// <summary>
        /// NextActiveStep is a 1-based index into the channel's current ProtocolNoLoops, and values
        /// of 0 or less skip both jump checks. Steps are matched to the deleted step by LineNumber.
        /// </summary>
        private void clearChannelJumpSuspendCases(Channel channel, ProtocolStep editedStep)
        {
            // The pending jump is cleared when the deleted step is its target.
            if (channel.NextActiveStep > 0 && channel.ProtocolNoLoops[channel.NextActiveStep-1].LineNumber == editedStep.LineNumber)
            {
                channel.ClearJumpToAfterStep();
            }
            // The suspend-after marker is cleared when it names the deleted step.
            if (channel.SuspendedAfterFinishingStep != null && channel.SuspendedAfterFinishingStep.LineNumber == editedStep.LineNumber)
            {
                channel.ClearSuspendAfterStep();
            }

            if (channel.NextActiveStep > 0 && editedStep.LineNumber < channel.ProtocolNoLoops[channel.NextActiveStep - 1].LineNumber)
            {
                channel.NextActiveStep = channel.NextActiveStep - 1;
            }
        }

        /// <summary>
        /// Compares editedStep with CurrentProtocolStep by LineNumber. Idle channels pass both
        /// cases, and any other operation passes.
        /// </summary>
        private bool checkConditionsAgain(OperationPerformed operation, Channel channel, ProtocolStep editedStep)
        {
            switch (operation)
            {
                case OperationPerformed.DELETE:
                    if (channel.IsRunningOrSuspended && channel.CurrentProtocolStep.LineNumber == editedStep.LineNumber)
                    {
                        DialogUtils.showModernErrorDialog("Cannot remove current protocol step.");
                        return false;
                    }
                    break;
                case OperationPerformed.UPDATE:
                    if (channel.IsRunningOrSuspended && channel.CurrentProtocolStep.LineNumber == editedStep.LineNumber)
                    {
                        // Only a channel in CV with an edited step whose OnLoop is 0 blocks the
                        // update; every other edit to the running step is allowed.
                        if (channel.IsCV && editedStep.OnLoop == 0)
                        {
                            DialogUtils.showModernErrorDialog("Cannot edit step when the step state is in CV");
                            return false;
                        }
                    }
                    break;
            }
            return true;
        }
        /// <summary>
        /// Stops at the first top-level step that is or contains the target, so at most one step is
        /// changed. DELETE only sets StepRemoved and leaves the step in the collection.
        /// </summary>
        private void UpdateProtocolSteps(ObservableCollection<ProtocolStep> protocolCollection, ProtocolStep editedStep, OperationPerformed operation)
        {
            foreach (ProtocolStep protocolStep in protocolCollection)
            {
                if (IsTargetStep(protocolStep, editedStep))
                {
                    if (protocolStep.IsLoop)
                    {
                        // A loop is never edited itself; the search descends into its children,
                        // even when the loop's own LineNumber matched.
                        checkAndEditStep(protocolCollection, protocolStep, editedStep, operation);
                    }
                    else
                    {
                        switch (operation)
                        {
                            case OperationPerformed.UPDATE:
                                // Set Temperature steps take only TemperatureTarget and the
                                // conditions; all other steps take voltage, current and the
                                // current unit.
                                if (protocolStep.ControlLabel.Equals("Set Temperature"))
                                {
                                    updateStepValues(protocolStep, editedStep.Conditions, editedStep.TemperatureTarget);
                                }
                                else
                                {
                                    updateStepValues(protocolStep, editedStep.Conditions, editedStep.Voltage, editedStep.Current, editedStep.CurrentUnitSelected);
                                }
                                break;
                            case OperationPerformed.DELETE:
                                protocolStep.StepRemoved = true;
                                break;
                        }
                    }
                    break;
                }
            }
        }

        /// <summary>
        /// Does the same match-and-edit as UpdateProtocolSteps one level down, and recurses for
        /// nested loops. protocolSteps is only passed along.
        /// </summary>
        private void checkAndEditStep(ObservableCollection<ProtocolStep> protocolSteps, ProtocolStep loopStep, ProtocolStep editedStep, OperationPerformed operation)
        {
            foreach (ProtocolStep protocolStep in loopStep.ChildControlList)
            {
                if (IsTargetStep(protocolStep, editedStep))
                {
                    if (protocolStep.IsLoop)
                    {
                        checkAndEditStep(protocolSteps, protocolStep, editedStep, operation);
                    }
                    else
                    {
                        switch (operation)
                        {
                            case OperationPerformed.UPDATE:
                                if (protocolStep.ControlLabel.Equals("Set Temperature"))
                                {
                                    updateStepValues(protocolStep, editedStep.Conditions, editedStep.TemperatureTarget);
                                }
                                else
                                {
                                    updateStepValues(protocolStep, editedStep.Conditions, editedStep.Voltage, editedStep.Current, editedStep.CurrentUnitSelected);
                                }
                                break;
                            case OperationPerformed.DELETE:
                                protocolStep.StepRemoved = true;
                                break;
                        }
                    }
                    break;
                }
            }
        }

        /// <summary>
        /// The conditions are replaced wholesale by the edited step's collection, not merged with
        /// the old ones.
        /// </summary>
        private void updateStepValues(ProtocolStep protocolStep, ObservableCollection<Condition> newConditions, string newVoltage, string newCurrent, string newCurrentUnits)
        {
            protocolStep.Voltage = newVoltage;
            protocolStep.Current = newCurrent;
            protocolStep.CurrentUnitSelected = newCurrentUnits;
            protocolStep.Conditions = newConditions;
        }

        private void updateStepValues(ProtocolStep protocolStep, ObservableCollection<Condition> newConditions, string newTemp)
        {
            protocolStep.TemperatureTarget = newTemp;
            protocolStep.Conditions = newConditions;
        }

        /// <summary>
        /// A loop matches by its LineNumber or when any descendant matches; a plain step matches by
        /// StepNumber only. A loop with no children whose line number differs returns false.
        /// </summary>
        private bool IsTargetStep(ProtocolStep step, ProtocolStep editedStep)
        {
            if (step.IsLoop)
            {
                if (step.LineNumber == editedStep.LineNumber)
                {
                    return true;
                }
                else if (step.ChildControlList != null && step.ChildControlList.Count > 0)
                {
                    foreach (ProtocolStep childStep in step.ChildControlList)
                    {
                        if (IsTargetStep(childStep, editedStep))
                        {
                            return true;
                        }
                    }
                }
                return false;
            }
            else if (step.StepNumber == editedStep.StepNumber)
            {
                return true;
            }

            return false;
        }
    }
}
