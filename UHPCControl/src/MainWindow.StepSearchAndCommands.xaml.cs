/*
 * The main window's members that the other parts call or that MainWindow.xaml binds: the channel
 * filter refresh after the selected controller changes, the lookups between the protocol tree and
 * the loop-free protocol, the protocol view toggle, and the handlers of the grid's context menu
 * (thermal chambers, EIS devices, temperature and voltage links), of the protocol views' batch and
 * start-from-cycle actions, and of the log lists. Each handler acts on the channels selected in
 * the grid (selectedItems) and leaves the work to the existing services and assigners.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using FirstFloor.ModernUI.Windows.Controls;
using UHPC_Control.LinkedTemperatureDir;
using UHPC_Control.LinkedVoltageDir;
using UHPC_Control.Models;
using UHPC_Control.Models.EISModels;
using UHPC_Control.Services;
using UHPC_Control.Services.EISServices;

namespace UHPC_Control
{
    public partial class MainWindow : ModernWindow, INotifyPropertyChanged
    {
        /// <summary>
        /// The configured chamber names, listed under the grid's Assign Thermal Chamber menu item;
        /// WatlowAvailableChambersUpdated raises its change.
        /// </summary>
        public IEnumerable<string> WatlowChambers
        {
            get { return ConfigurationModel.LoadedConfiguration.ChambersList; }
        }

        #region Methods
        /// <summary>
        /// Points the status filter at the selected controller's status counts, selects again the
        /// statuses that were selected and filters that controller's rows by them. Called whenever
        /// the selected controller changes, also while the window is still being built.
        /// </summary>
        private void RefreshChannelFilterItemsSourceAndRestoreSelection()
        {
            try
            {
                if (ChannelTypeLV == null)
                {
                    return;
                }

                List<ChannelStatus> selectedStatuses = ChannelTypeLV.SelectedItems.Cast<ChannelStatusInfo>().Select(s => s.Status).ToList();
                ChannelTypeLV.ItemsSource = MasterControllerService.INSTANCE.GetSelectedMasterController().ChannelStatusList;
                foreach (ChannelStatusInfo statusInfo in ChannelTypeLV.Items)
                {
                    if (selectedStatuses.Contains(statusInfo.Status) && !ChannelTypeLV.SelectedItems.Contains(statusInfo))
                    {
                        ChannelTypeLV.SelectedItems.Add(statusInfo);
                    }
                }
                UpdateChannelTypeFilterSelection(ChannelTypeLV);
            }
            catch (Exception ex)
            {
                LogService.WriteToErrorLog(this.GetType().ToString(), "RefreshChannelFilterItemsSourceAndRestoreSelection", ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// Returns the 1-based position in the channel's ProtocolNoLoops of the first repetition of
        /// a step picked in the protocol tree (a loop gives its first step), or -1 when the step is
        /// not in that tree or not in ProtocolNoLoops. The loop-free steps keep the step numbers of
        /// the tree they were built from.
        /// </summary>
        private int FindActiveStepToStartAt(ProtocolStep step, Channel channel, ObservableCollection<ProtocolStep> protocolTree)
        {
            try
            {
                while (step != null && step.IsLoop)
                {
                    step = step.ChildControlList?.FirstOrDefault();
                }
                if (step == null || channel == null || channel.ProtocolNoLoops == null || !FindEnclosingLoops(protocolTree, step.StepNumber, new List<ProtocolStep>()))
                {
                    return -1;
                }
                for (int i = 0; i < channel.ProtocolNoLoops.Count; i++)
                {
                    if (channel.ProtocolNoLoops[i].StepNumber == step.StepNumber)
                    {
                        return i + 1;
                    }
                }
                return -1;
            }
            catch (Exception ex)
            {
                LogService.WriteToErrorLog(this.GetType().ToString(), "FindActiveStepToStartAt", ex.Message, ex.StackTrace);
                return -1;
            }
        }

        /// <summary>
        /// Finds the step with the given number in a protocol tree and fills loops with the loops
        /// around it, outermost first; returns false when the tree does not hold it.
        /// </summary>
        private bool FindEnclosingLoops(ObservableCollection<ProtocolStep> protocolSteps, int stepNumber, List<ProtocolStep> loops)
        {
            if (protocolSteps == null)
            {
                return false;
            }
            foreach (ProtocolStep protocolStep in protocolSteps)
            {
                if (!protocolStep.IsLoop)
                {
                    if (protocolStep.StepNumber == stepNumber)
                    {
                        return true;
                    }
                    continue;
                }
                loops.Add(protocolStep);
                if (FindEnclosingLoops(protocolStep.ChildControlList, stepNumber, loops))
                {
                    return true;
                }
                loops.RemoveAt(loops.Count - 1);
            }
            return false;
        }

        /// <summary>
        /// Finds the step the protocol-view command was given on (its position in the list view, or
        /// the position found for the tree view item), hands that 1-based position to act and
        /// unselects the item; shows notFoundMessage when neither is found.
        /// </summary>
        private void ActOnRequestedStep(object sender, ExecutedRoutedEventArgs e, string notFoundMessage, Action<int> act)
        {
            ListViewItem item = ItemsControl.ContainerFromElement(sender as ListView, e.OriginalSource as DependencyObject) as ListViewItem;
            TreeViewItem itemTreeView = ItemsControl.ContainerFromElement(sender as TreeView, e.OriginalSource as DependencyObject) as TreeViewItem;

            int requestedStep = -1;
            if (item != null)
            {
                requestedStep = ProtocolListLV.SelectedIndex + 1;
            }
            else if (itemTreeView != null)
            {
                requestedStep = FindActiveStepToStartAt(itemTreeView.DataContext as ProtocolStep, firstChannelSelected, ProtocolTreeList);
            }
            if (requestedStep == -1)
            {
                DialogUtils.showModernErrorDialog(notFoundMessage);
                return;
            }
            act(requestedStep);
            UnselectListViewItem(item);
            UnselectTreeViewItem(itemTreeView);
        }

        /// <summary>
        /// The selected channels that run (or are suspended) with the first selected channel's
        /// protocol: the channels a batch jump acts on. Tells the user when there are none.
        /// </summary>
        private List<Channel> GetRunningChannelsWithSameProtocol()
        {
            List<Channel> channels = selectedItems.Where(c => c != null && c.IsRunningOrSuspended && c.ProtocolFileName == firstChannelSelected.ProtocolFileName).ToList();
            if (channels.Count == 0)
            {
                DialogUtils.showModernErrorDialog("None of the selected channels is running this protocol.");
            }
            return channels;
        }

        /// <summary>
        /// Shows content in a dialog with OK and Cancel; true when the user chose OK.
        /// </summary>
        private bool ShowDialogWithCancel(object content, string title)
        {
            ModernDialog dialog = DialogUtils.getModernDialogWithCancel(content);
            dialog.Title = title;
            dialog.ShowDialog();
            return dialog.DialogResult == true;
        }

        private void UnselectListViewItem(ListViewItem item)
        {
            if (item != null)
            {
                item.IsSelected = false;
            }
        }

        private void UnselectTreeViewItem(TreeViewItem item)
        {
            if (item != null)
            {
                item.IsSelected = false;
            }
        }

        /// <summary>
        /// Asks the user to confirm removing the step from the channel's protocol.
        /// </summary>
        private bool confirmWithUser(ProtocolStep step, Channel channel)
        {
            return DialogUtils.ShowModernDialogWithYesAndNo("Are you sure you would like to remove step " + step.StepNumber + " (" + step.ControlLabel + ") from the protocol of channel " + channel.ChannelNumber + "?");
        }
        #endregion

        #region Event Handlers
        /// <summary>
        /// A selected channel's status or running step changed (a batch action, a jump, the next
        /// step): the protocol view's running-step marker and the batch buttons' labels follow it.
        /// UpdateSelection subscribes the selected channels.
        /// </summary>
        private void SelectedChannel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(Channel.MyStatus) || e.PropertyName == nameof(Channel.CurrentProtocolStep))
            {
                Dispatcher.BeginInvoke(new Action(() =>
                {
                    UpdateCurrentlySelected();
                    ChangeButtonText();
                }));
            }
        }

        /// <summary>
        /// Swaps the loop-free list and the protocol tree; the button shows the name of the view on
        /// screen, which the step commands read.
        /// </summary>
        private void ExpandToggleBtn_Click(object sender, RoutedEventArgs e)
        {
            bool showTree = ExpandToggleBtn.Content.ToString() != GlobalData.ExpandedViewString;
            ExpandToggleBtn.Content = showTree ? GlobalData.ExpandedViewString : GlobalData.CondensedViewString;
            ProtocolListTV.Visibility = showTree ? Visibility.Visible : Visibility.Collapsed;
            ProtocolListLV.Visibility = showTree ? Visibility.Collapsed : Visibility.Visible;
        }

        /// <summary>
        /// Assigns the chamber named by the menu item to the selected channels that are not running.
        /// </summary>
        private void AssignWatlowChamber_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            try
            {
                string chamberName = e.Parameter as string;
                if (string.IsNullOrEmpty(chamberName) || selectedItems == null || selectedItems.Count == 0)
                {
                    return;
                }
                MyDataGrid_AskAndShowThermalChamberColumns();

                List<Channel> changedChannels = selectedItems.Where(ch => !ch.IsRunningOrSuspended).ToList();
                foreach (Channel ch in changedChannels)
                {
                    ch.ChamberName = chamberName;
                }
                MasterControllerService.INSTANCE.UpdateChamberName(changedChannels);
            }
            catch (Exception ex)
            {
                LogService.WriteToErrorLog(this.GetType().ToString(), "AssignWatlowChamber_Executed", ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// Clears the chamber of the selected channels that are not running, as Clear Assigned
        /// Chamber does for one cell.
        /// </summary>
        private void UnassignWatlowChamber_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            try
            {
                if (selectedItems == null || selectedItems.Count == 0)
                {
                    return;
                }
                List<Channel> changedChannels = selectedItems.Where(ch => !ch.IsRunningOrSuspended && !String.IsNullOrEmpty(ch.ChamberName)).ToList();
                foreach (Channel ch in changedChannels)
                {
                    ch.ChamberName = String.Empty;
                    ch.ChamberTempValue = GlobalData.IdleValue;
                }
                MasterControllerService.INSTANCE.UpdateChamberName(changedChannels);
            }
            catch (Exception ex)
            {
                LogService.WriteToErrorLog(this.GetType().ToString(), "UnassignWatlowChamber_Executed", ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// Lists the selected channels with the instrument name, EIS channel number and paired
        /// multiplexer of each; the rows given a name are saved as the channels' EIS devices. Rows
        /// left without a name keep what the channel has. The EIS service then closes the
        /// instruments no channel uses and connects the new ones.
        /// </summary>
        private void AssignEISDevice_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            try
            {
                if (selectedItems == null || selectedItems.Count == 0)
                {
                    return;
                }
                MyDataGrid_AskAndShowEISColumn();

                StackPanel rowsPanel = new StackPanel();
                rowsPanel.Children.Add(new StackPanel
                {
                    Orientation = Orientation.Horizontal,
                    Margin = new Thickness(0, 0, 0, 5),
                    Children =
                    {
                        new TextBlock { Text = "Channel", Width = 70, FontWeight = FontWeights.Bold },
                        new TextBlock { Text = "EIS device name", Width = 160, FontWeight = FontWeights.Bold },
                        new TextBlock { Text = "EIS channel", Width = 80, FontWeight = FontWeights.Bold },
                        new TextBlock { Text = "Paired IMX8 device name", Width = 160, FontWeight = FontWeights.Bold }
                    }
                });

                Dictionary<Channel, TextBox[]> channelToTextBoxes = new Dictionary<Channel, TextBox[]>();
                foreach (Channel ch in selectedItems.OrderBy(c => c.MyChannelNumber))
                {
                    TextBox[] textBoxes = new TextBox[]
                    {
                        new TextBox { Width = 150, Margin = new Thickness(0, 0, 10, 0), Text = ch.EisDevice?.DeviceName ?? String.Empty },
                        new TextBox { Width = 70, Margin = new Thickness(0, 0, 10, 0), Text = ch.EisDevice != null ? ch.EisDevice.EISChannelNumber.ToString() : "0" },
                        new TextBox { Width = 150, Text = ch.EisDevice?.PairedIMX8DeviceName ?? String.Empty }
                    };
                    channelToTextBoxes.Add(ch, textBoxes);
                    rowsPanel.Children.Add(new StackPanel
                    {
                        Orientation = Orientation.Horizontal,
                        Margin = new Thickness(0, 0, 0, 5),
                        Children = { new TextBlock { Text = ch.ChannelNumber, Width = 70 }, textBoxes[0], textBoxes[1], textBoxes[2] }
                    });
                }

                if (!ShowDialogWithCancel(new ScrollViewer { Content = rowsPanel, MaxHeight = 500, VerticalScrollBarVisibility = ScrollBarVisibility.Auto }, "Assign EIS Device"))
                {
                    return;
                }

                Dictionary<String, EISDeviceInfoModel> channelToInfoMap = new Dictionary<String, EISDeviceInfoModel>();
                foreach (KeyValuePair<Channel, TextBox[]> row in channelToTextBoxes)
                {
                    string deviceName = row.Value[0].Text.Trim();
                    if (String.IsNullOrEmpty(deviceName))
                    {
                        continue;
                    }
                    int eisChannelNumber;
                    if (!int.TryParse(row.Value[1].Text.Trim(), out eisChannelNumber) || eisChannelNumber < 0)
                    {
                        DialogUtils.showModernErrorDialog("The EIS channel of channel " + row.Key.ChannelNumber + " must be a whole number of 0 or more. Nothing was assigned.");
                        return;
                    }
                    channelToInfoMap[row.Key.UUID] = new EISDeviceInfoModel(deviceName, eisChannelNumber, row.Value[2].Text.Trim());
                }

                MasterControllerService.INSTANCE.UpdateEISDevice(channelToInfoMap);
                EISCommunicationService.INSTANCE.DisconnectRemovedDevices();
                EISCommunicationService.INSTANCE.Init();
            }
            catch (Exception ex)
            {
                LogService.WriteToErrorLog(this.GetType().ToString(), "AssignEISDevice_Executed", ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// Removes the EIS device of the selected channels that are not running, and closes the
        /// connections no channel uses any more.
        /// </summary>
        private void UnassignEISDevice_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            try
            {
                if (selectedItems == null || selectedItems.Count == 0)
                {
                    return;
                }
                HashSet<int> channelsSet = new HashSet<int>(selectedItems.Where(ch => ch.EisDevice != null && !ch.IsRunningOrSuspended).Select(ch => ch.MyChannelNumber));
                if (channelsSet.Count == 0)
                {
                    return;
                }
                MasterControllerService.INSTANCE.RemoveAssignedEIS(channelsSet);
                EISCommunicationService.INSTANCE.DisconnectRemovedDevices();
            }
            catch (Exception ex)
            {
                LogService.WriteToErrorLog(this.GetType().ToString(), "UnassignEISDevice_Executed", ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// Lets the user pick the anchor and colour for the selected channels, then links their
        /// temperatures to the anchor.
        /// </summary>
        private void LinkTemperatures_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            try
            {
                if (selectedItems == null || selectedItems.Count < 2)
                {
                    return;
                }
                LinkedTemperature linkedTemperature = new LinkedTemperature(new LinkedTemperatureModel
                {
                    ChannelList = new ObservableCollection<int>(selectedItems.Select(ch => ch.MyChannelNumber).OrderBy(n => n))
                });
                if (!ShowDialogWithCancel(linkedTemperature, "Link Temperatures"))
                {
                    return;
                }
                new TemperatureLinkAssigner(linkedTemperature).Run();
            }
            catch (Exception ex)
            {
                LogService.WriteToErrorLog(this.GetType().ToString(), "LinkTemperatures_Executed", ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// Removes the temperature links of the selected channels: an anchor releases all its
        /// channels, a linked channel leaves its anchor.
        /// </summary>
        private void RemoveLink_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            try
            {
                if (selectedItems == null)
                {
                    return;
                }
                foreach (Channel ch in selectedItems)
                {
                    if (ch.IsTempAnchor)
                    {
                        ch.linkedTemperatureCommands.ClearAnchor(true);
                    }
                    else if (ch.AnchoredTempChannel != null)
                    {
                        ch.linkedTemperatureCommands.ClearLinkedChannel(true);
                    }
                }
            }
            catch (Exception ex)
            {
                LogService.WriteToErrorLog(this.GetType().ToString(), "RemoveLink_Executed", ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// Lets the user pick the base, the reference and the colour for the selected channels,
        /// then links their voltages to the base.
        /// </summary>
        private void LinkVoltages_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            try
            {
                if (selectedItems == null || selectedItems.Count < 2)
                {
                    return;
                }
                Dictionary<int, bool> channelList = selectedItems.OrderBy(ch => ch.MyChannelNumber).ToDictionary(ch => ch.MyChannelNumber, ch => true);
                LinkedVoltage linkedVoltage = new LinkedVoltage(new LinkedVoltageModel
                {
                    ChannelList = channelList,
                    ChannelListReference = new Dictionary<int, bool>(channelList)
                });
                if (!ShowDialogWithCancel(linkedVoltage, "Link Voltages"))
                {
                    return;
                }
                if (linkedVoltage.GetBase() == linkedVoltage.GetReference())
                {
                    DialogUtils.showModernErrorDialog("The base and the reference must be different channels.");
                    return;
                }
                new VoltageLinkAssigner(linkedVoltage).Assign();
            }
            catch (Exception ex)
            {
                LogService.WriteToErrorLog(this.GetType().ToString(), "LinkVoltages_Executed", ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// Removes the voltage links of the selected channels: a base releases all its channels, a
        /// linked channel leaves its base.
        /// </summary>
        private void RemoveVoltageLink_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            try
            {
                if (selectedItems == null)
                {
                    return;
                }
                foreach (Channel ch in selectedItems)
                {
                    if (ch.LinkedVoltChannelList != null && ch.LinkedVoltChannelList.Count > 0)
                    {
                        ch.linkedVoltageCommands.RemoveAllChannelsLinkedToBase();
                    }
                    else if (ch.BasedVoltChannel != null)
                    {
                        ch.linkedVoltageCommands.ClearLinkedChannel();
                    }
                }
            }
            catch (Exception ex)
            {
                LogService.WriteToErrorLog(this.GetType().ToString(), "RemoveVoltageLink_Executed", ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// Starts the selected channels at the chosen step through the batch start, which lists
        /// each channel's state and starts the ones that are ready.
        /// </summary>
        private void BatchStartAtStep_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            try
            {
                ActOnRequestedStep(sender, e, "Error: Could not find step to start at.", requestedStep => HelperMethods.BatchStart(selectedItems, requestedStep));
            }
            catch (Exception ex)
            {
                LogService.WriteToErrorLog(this.GetType().ToString(), "BatchStartAtStep_Executed", ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// Jumps every selected channel that runs the same protocol to the chosen step now; the
        /// other selected channels are left as they are.
        /// </summary>
        private void BatchJumpToStep_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            try
            {
                ActOnRequestedStep(sender, e, "Error: Could not find step to jump to.", requestedStep =>
                {
                    List<Channel> commandChannels = GetRunningChannelsWithSameProtocol();
                    if (commandChannels.Count == 0)
                    {
                        return;
                    }
                    foreach (Channel c in commandChannels)
                    {
                        c.NextActiveStep = requestedStep;
                    }
                    BackendCommunicationService.INSTANCE.EndStep(commandChannels, ParentCaller.BATCH);
                });
            }
            catch (Exception ex)
            {
                LogService.WriteToErrorLog(this.GetType().ToString(), "BatchJumpToStep_Executed", ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// Sets every selected channel that runs the same protocol to jump to the chosen step when
        /// its current step completes; the other selected channels are left as they are.
        /// </summary>
        private void BatchJumpToStepAfterFinish_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            try
            {
                ActOnRequestedStep(sender, e, "Error: Could not find step to jump to.", requestedStep =>
                {
                    foreach (Channel c in GetRunningChannelsWithSameProtocol())
                    {
                        c.ClearJumpToAfterStep();
                        var previousStep = c.ProtocolNoLoops[requestedStep - 1];
                        previousStep.IsJumpedToAfterLastStepFinished = true;
                        c.NextActiveStep = requestedStep;
                        SetIsJumpedToAfterLastStepFinished(c.Protocol, previousStep.StepNumber);
                    }
                });
            }
            catch (Exception ex)
            {
                LogService.WriteToErrorLog(this.GetType().ToString(), "BatchJumpToStepAfterFinish_Executed", ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// Starts the selected channels at the right-clicked step in the repetition of each loop
        /// around it that the user picks: the n-th appearance of the step in ProtocolNoLoops,
        /// counting the picked repetitions from the outermost loop in.
        /// </summary>
        private void StartFromCycle_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            try
            {
                if (StartFromThisProtocol == null || firstChannelSelected == null)
                {
                    return;
                }
                foreach (Channel c in selectedItems)
                {
                    if (c == null || c.IsRunningOrSuspended)
                    {
                        DialogUtils.showModernErrorDialog("All selected channels must be stopped before starting from cycle");
                        return;
                    }
                    if (c.ProtocolFileName != firstChannelSelected.ProtocolFileName)
                    {
                        DialogUtils.showModernErrorDialog("All selected channels must have the same protocol before starting from cycle");
                        return;
                    }
                    if (ConfigurationModel.LoadedConfiguration.AppendDataSettings.AppendStepNumber && c.AppendDataFile)
                    {
                        DialogUtils.showModernErrorDialog("Cannot start from cycle when start at last step is configured for Append data.", this);
                        return;
                    }
                }

                ProtocolStep step = StartFromThisProtocol;
                while (step != null && step.IsLoop)
                {
                    step = step.ChildControlList?.FirstOrDefault();
                }
                List<ProtocolStep> loops = new List<ProtocolStep>();
                if (step == null || !FindEnclosingLoops(firstChannelSelected.Protocol, step.StepNumber, loops))
                {
                    DialogUtils.showModernErrorDialog("Error: Could not find step to start at.");
                    return;
                }

                // The view takes the loops innermost first and shows the outermost at the top; a
                // step in no loop gets its message there and an empty view.
                List<ProtocolStep> innermostFirst = new List<ProtocolStep>(loops);
                innermostFirst.Reverse();
                StartAtStepLoopConfig loopConfig = new StartAtStepLoopConfig(loops.Count, step.copy(), innermostFirst);
                if (loopConfig.ProtocolTreeList.Count == 0)
                {
                    return;
                }
                if (!ShowDialogWithCancel(loopConfig, "Start From Cycle"))
                {
                    return;
                }

                int occurrence = 0;
                ProtocolStep loopNode = loopConfig.ProtocolTreeList[0];
                foreach (ProtocolStep loop in loops)
                {
                    int pickedRepetition = Math.Min(Math.Max(loopNode.Loop, 1), loop.Loop);
                    occurrence = occurrence * loop.Loop + pickedRepetition - 1;
                    loopNode = loopNode.ChildControlList.FirstOrDefault();
                }

                int requestedStep = -1;
                for (int i = 0; i < firstChannelSelected.ProtocolNoLoops.Count; i++)
                {
                    if (firstChannelSelected.ProtocolNoLoops[i].StepNumber == step.StepNumber && occurrence-- == 0)
                    {
                        requestedStep = i + 1;
                        break;
                    }
                }
                if (requestedStep == -1)
                {
                    DialogUtils.showModernErrorDialog("Error: Could not find step to start at.");
                    return;
                }

                List<Channel> commandChannels = new List<Channel>();
                foreach (Channel c in selectedItems)
                {
                    c.ActiveStep = requestedStep;
                    commandChannels.Add(c);
                }
                BackendCommunicationService.INSTANCE.StartChannel(commandChannels, ParentCaller.APP);
            }
            catch (Exception ex)
            {
                LogService.WriteToErrorLog(this.GetType().ToString(), "StartFromCycle_Executed", ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// Empties the on-screen log list the command was given on; the log files keep their lines.
        /// </summary>
        private void ClearLog_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            try
            {
                ((sender as ListView)?.ItemsSource as ObservableCollection<string>)?.Clear();
            }
            catch (Exception ex)
            {
                LogService.WriteToErrorLog(this.GetType().ToString(), "ClearLog_Executed", ex.Message, ex.StackTrace);
            }
        }
        #endregion
    }
}
