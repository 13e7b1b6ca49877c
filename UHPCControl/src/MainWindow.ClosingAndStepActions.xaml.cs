using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO.Compression;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using FirstFloor.ModernUI.Windows.Controls;
using Newtonsoft.Json;
using System.ComponentModel;
using Microsoft.WindowsAPICodePack.Dialogs;
using UHPC_Control.Models;
using System.Collections.ObjectModel;
using UHPC_Control.Services;
using System.Runtime.Remoting;
using Microsoft.Win32;
using System.ComponentModel.Design;
using System.Windows.Documents;
using System.Windows.Threading;
using System.Windows.Resources;
using Label = System.Windows.Controls.Label;
using System.IO.Packaging;
using Newtonsoft.Json.Linq;

namespace UHPC_Control
{
    public partial class MainWindow : ModernWindow, INotifyPropertyChanged
    {
        #region Event Handlers
        /// <summary>
        /// Cancels any cell edit while the row's channel is running or suspended, and always
        /// cancels edits in the resistor column, so those cells can only be read in the grid.
        /// </summary>
        private void ChannelGrid_BeginningEdit(object sender, DataGridBeginningEditEventArgs e)
        {
            if ((e.Row.DataContext as Channel).IsRunningOrSuspended || e?.Column?.Header?.ToString() == GlobalData.ResistorColumnName)
            {
                e.Cancel = true;
            }
        }
        /// <summary>
        /// Will close the application
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ModernWindow_Closing(object sender, CancelEventArgs e)
        {
            // TryClose returns false when the user cancels or dismisses the dialog; setting
            // e.Cancel keeps the window open and nothing is stopped.
            if (!TryClose())
            {
                e.Cancel = true;
                return;
            }

            // Reached only after TryClose has stopped the channels and waited, so the backup loop
            // is stopped last, and then the whole application is shut down rather than just this
            // window.
            StopBackupLoopAsync();
            System.Windows.Application.Current.Shutdown();
        }

        /// <summary>
        /// Show a dialog asking the user if they wish to close the application,
        /// closes the application if yes and does nothing if no
        /// </summary>
        private bool TryClose()
        {
            // Bring up a dialog box asking the user if they wish to close the application.
            var mainTitle = "Are you sure you wish to shutdown the main control program?";
            // The extra warning is added only when some channel is running, so the user sees that
            // consequence before confirming.
            if (MasterControllerService.INSTANCE.AreChannelsRunning())
            {
                mainTitle += "\n\nWarning: Closing the application will stop all channels currently running.";
            }
            var dlg = DialogUtils.getModernDialogWithCancel(mainTitle);
            dlg.ShowDialog();
            // A dialog closed without a choice leaves DialogResult null; that case and an explicit
            // false both fall through to return false.
            if (dlg.DialogResult.HasValue)
            {
                // If we select ok(which in this case is yes), we shutdown the data collection
                if (dlg.DialogResult.Value)
                {
                    // Every connected master controller is shut down, not only the one selected in
                    // the window.
                    foreach (MasterController master in MasterControllerService.INSTANCE.ConnectedMasterControllers)
                    {
                        // turn off snapshot timers so it doesnt write out more files while waiting for shutdown
                        master.SnapShotService.pauseSnapShotTimers();

                        foreach (Channel c in master.channels)
                        {
                            // Only running or suspended channels receive StopChannel; idle
                            // channels are left as they are.
                            if (c.IsRunningOrSuspended)
                            {
                                // stop all channels
                                c.StopChannel(false, ParentCaller.APP, false);
                            }
                            
                            // Runs for every channel of each master, whether or not it was stopped
                            // just above.
                            c.SaveAndEmptyFileQueue();
                        }
                    }

                    // Give enough time for file writer to finish
                    Thread.Sleep(2000);
                    // True is returned only after the fixed two-second wait, so the caller's
                    // shutdown starts after that pause.
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Right-click in the tree view: walks up the visual tree from the clicked element to its
        /// TreeViewItem, focuses it and marks the event handled so it does not bubble further, then
        /// stores the step's copy() result in StartFromThisProtocol for the context-menu commands.
        /// </summary>
        private void ProtocolListTV_MouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Select the item under the right click
            // To find the actual item below the mouse click, we have to do a hittest on our
            // listview/listbox
            TreeViewItem item = VisualUpwardSearch(e.OriginalSource as DependencyObject);
            if (item != null)
            {
                // In WPF, focusing a TreeViewItem also selects it, so the right-clicked row
                // becomes the selected one.
                item.Focus();
                e.Handled = true;
                // Retrieve our protocol step object selected
                ProtocolStep pc = item.DataContext as ProtocolStep;
                // The value of copy() is stored rather than the bound step instance.
                StartFromThisProtocol = pc.copy();
            }
        }

        /// <summary>
        /// Double-click in the tree view opens the conditions panel for the clicked step; loop
        /// entries are ignored.
        /// </summary>
        private void ProtocolListTV_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // ClickCount is two or more, so a triple click also opens the panel.
            if (e.ClickCount >= 2)
            {
                // ContainerFromElement returns the TreeViewItem that holds the clicked element, or
                // null when the click lands outside any item.
                TreeViewItem item = ItemsControl.ContainerFromElement(sender as TreeView, e.OriginalSource as DependencyObject) as TreeViewItem;
                if (item != null)
                {
                    ProtocolStep pc = item.DataContext as ProtocolStep;
                    // Loop steps group child steps and have no conditions panel here, so only
                    // ordinary steps open it.
                    if (pc != null && !pc.IsLoop)
                    {
                        item.IsSelected = true;
                        displayConditionsControlPanel(pc);
                    }
                }
            }
        }
        /// <summary>
        /// Perform tree upwards starting at the source param to find the TreeViewItem
        /// or else just return null
        /// </summary>
        /// <param name="source"></param>
        /// <returns></returns>
        public static TreeViewItem VisualUpwardSearch(DependencyObject source)
        {
            // Climbs from the clicked element through its visual parents until it reaches a
            // TreeViewItem or runs out of parents; for example, a click on a text element inside
            // an item template ends at the enclosing TreeViewItem, and a click on empty space ends
            // with null.
            while (source != null && !(source is TreeViewItem))
                source = VisualTreeHelper.GetParent(source);
            return source as TreeViewItem;
        }


        /// <summary>
        /// Right-click in the flat list: unlike the tree handler it neither focuses the item nor
        /// marks the event handled, so the list's default handling still runs; it only stores a
        /// copy of the clicked step in StartFromThisProtocol.
        /// </summary>
        private void ProtocolListLV_MouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Select the item under the right click
            // Try to extract the ListBoxItem under the right-click
            ListBoxItem item = ItemsControl.ContainerFromElement(sender as ListBox, e.OriginalSource as DependencyObject) as ListBoxItem;
            if (item != null)
            {
                // Retrieve our protocol step object selected
                ProtocolStep pc = item.DataContext as ProtocolStep;
                StartFromThisProtocol = pc.copy();
            }
        }

        /// <summary>
        /// Double-click in the flat list selects the clicked row, opens the conditions panel for
        /// its step and clears the selection afterwards.
        /// </summary>
        private void ProtocolListLV_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            ListBoxItem item = ItemsControl.ContainerFromElement(sender as ListBox, e.OriginalSource as DependencyObject) as ListBoxItem;
            if (e.ClickCount >= 2 && item != null)
            {
                // Retrieve our protocol step object selected
                ProtocolStep pc = item.DataContext as ProtocolStep;
                item.IsSelected = true;
                displayConditionsControlPanel(pc);
                // displayConditionsControlPanel shows a modal dialog, so the selection is cleared
                // only after the panel closes.
                ProtocolListLV.UnselectAll();
            }
        }

        /// <summary>
        /// Opens the modal ConditionsControl editor for a step, after checking that every selected
        /// channel uses the same protocol file as firstChannelSelected; with no selected channels
        /// the check passes trivially.
        /// </summary>
        private void displayConditionsControlPanel(ProtocolStep pc)
        {
            try
            {
                // Any single mismatch aborts before the panel is created, so edits never apply to
                // channels that run different protocols.
                foreach (Channel c in selectedItems)
                {
                    if (c.ProtocolFileName != firstChannelSelected.ProtocolFileName)
                    {
                        DialogUtils.showModernErrorDialog("All selected channels must have the same protocol before editing.");
                        return;
                    }
                }


                // The panel works through the ChannelControlUtils of the currently selected master
                // controller.
                ConditionsControl conditionsControlPanel = new ConditionsControl(pc,
                    MasterControllerService.INSTANCE.GetSelectedMasterController().ChannelControlUtils);
                conditionsControlPanel.ShowDialog(this);
                // Runs after the modal dialog closes so the window reflects whatever was changed
                // in the panel.
                UpdateSelection();
            }
            catch (Exception error)
            {
                // Exceptions are shown to the user and logged but not rethrown, so a failure here
                // leaves the window running.
                DialogUtils.showModernErrorDialog("Exception occurred when opening step conditions panel. Check logs for more details.");
                LogService.WriteToErrorLog(this.GetType().ToString(), "displayConditionsControlPanel",
                    "Exception occurred when opening conditions control panel. Error Message: " + error.Message, error.StackTrace);
            }
        }

        /// <summary>
        /// Enables the Edit command only when the element under the command resolves to a step that
        /// is not marked StepRemoved, in whichever view is currently shown.
        /// </summary>
        private void EditStep_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            try
            {
                // This can be used to disable the button 
                e.CanExecute = false;
                // CanExecute was set to false above, so every early return and any exception leave
                // the command disabled.
                ProtocolStep pc = null;

                // The toggle button's text tells which view is visible: in the expanded view the
                // sender is treated as the TreeView, otherwise as the ListBox.
                if (ExpandToggleBtn.Content.ToString() == GlobalData.ExpandedViewString)
                {
                    TreeViewItem item = ItemsControl.ContainerFromElement(sender as TreeView, e.OriginalSource as DependencyObject) as TreeViewItem;
                    if (item == null)
                    {
                        return;
                    }
                    pc = item.DataContext as ProtocolStep;
                }
                else
                {
                    // Try to extract the ListBoxItem under the right-click
                    ListBoxItem item = ItemsControl.ContainerFromElement(sender as ListBox, e.OriginalSource as DependencyObject) as ListBoxItem;
                    if (item == null)
                    {
                        return;
                    }
                    pc = item.DataContext as ProtocolStep;
                }


                // Steps flagged StepRemoved keep the command disabled, as does a container whose
                // DataContext is not a ProtocolStep.
                if (pc != null && !pc.StepRemoved)
                {
                    e.CanExecute = true;
                }

            }
            catch (Exception ex)
            {
                LogService.WriteToErrorLog(this.GetType().ToString(), "EditStep_CanExecute", "Error editing step instruction", ex.StackTrace);
            }
        }

        /// <summary>
        /// Repeats the same container lookup as EditStep_CanExecute and then opens the conditions
        /// panel for the resolved step.
        /// </summary>
        private void EditStep_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            try
            {
                ProtocolStep pc = null;
                if (ExpandToggleBtn.Content.ToString() == GlobalData.ExpandedViewString)
                {
                    TreeViewItem item = ItemsControl.ContainerFromElement(sender as TreeView, e.OriginalSource as DependencyObject) as TreeViewItem;
                    if (item == null)
                    {
                        return;
                    }

                    pc = item.DataContext as ProtocolStep;
                }
                else
                {
                    // Try to extract the ListBoxItem under the right-click
                    ListBoxItem item = ItemsControl.ContainerFromElement(sender as ListBox, e.OriginalSource as DependencyObject) as ListBoxItem;

                    if (item == null)
                    {

                        // Only the list-view branch logs a missing item; the tree-view branch
                        // returns without logging.
                        LogService.WriteToErrorLog(this.GetType().ToString(), "EditStep_Executed", "Error editing step instruction", "item null.");
                        return;
                    }

                    pc = item.DataContext as ProtocolStep;
                }
                displayConditionsControlPanel(pc);

            }
            catch (Exception ex)
            {
                LogService.WriteToErrorLog(this.GetType().ToString(), "EditStep_Executed", ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// Enables Start At Step only if every selected channel is non-null, stopped, enabled and
        /// loaded; an empty selection leaves the loop without a failure and enables the command.
        /// </summary>
        private void StartAtStep_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            try
            {
                foreach (Channel c in selectedItems)
                {
                    if (c == null || c.IsRunningOrSuspended || !c.IsEnabled || !c.IsLoaded)
                    {
                        e.CanExecute = false;
                        return;
                    }
                }
                e.CanExecute = true;
            }
            catch (Exception ex)
            {
                // On an exception CanExecute is never assigned, so it keeps its default of false.
                LogService.WriteToErrorLog(this.GetType().ToString(), "StartAtStep_CanExecute", ex.Message, ex.StackTrace);
            }
        }
        /// <summary>
        /// Enables batch start only when every channel in SelectedListLV's ItemsSource has the same
        /// protocol file name as the first; for names A, A, B the loop stops at B and the command
        /// is disabled, and an empty source leaves same true and enables it.
        /// </summary>
        private void BatchStartAtStep_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            try
            {
                string firstCycler = "";
                bool same = true;
                bool first = true;
                foreach (object item in SelectedListLV.ItemsSource)
                {
                    Channel c = item as Channel;
                    if (first)
                    {
                        firstCycler = c.ProtocolFileName;
                        first = false;
                    }
                    if (c.ProtocolFileName != firstCycler)
                    {
                        same = false;
                        break;
                    }
                    firstCycler = c.ProtocolFileName;
                }

                if (same)
                {
                    e.CanExecute = true;
                }
                else
                {
                    e.CanExecute = false;
                }
            }
            catch (Exception ex)
            {
                LogService.WriteToErrorLog(this.GetType().ToString(), "BatchStartAtStep_CanExecute", ex.Message, ex.StackTrace);
            }
        }
        /// <summary>
        /// Starts every selected channel at the clicked step: validates all channels, turns the
        /// clicked row into a step number, sets ActiveStep on each channel and sends one start
        /// command for the whole group.
        /// </summary>
        private void StartAtStep_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            try
            {
                // Both lookups are tried; only the one that matches the sender's control type can
                // produce a container, and the other stays null.
                ListViewItem item = ItemsControl.ContainerFromElement(sender as ListView, e.OriginalSource as DependencyObject) as ListViewItem;


                TreeViewItem itemTreeView = ItemsControl.ContainerFromElement(sender as TreeView, e.OriginalSource as DependencyObject) as TreeViewItem;

                int requestedStep = -1;

                // Every channel must be stopped, use the same protocol file as
                // firstChannelSelected and not combine the append-step setting with an append data
                // file; the first failing channel shows its error and nothing is started.
                foreach (Channel c in selectedItems)
                {
                    if (c == null || c.IsRunningOrSuspended)
                    {
                        DialogUtils.showModernErrorDialog("All selected channels must be stopped before starting at step");
                        return;
                    }
                    if (c.ProtocolFileName != firstChannelSelected.ProtocolFileName)
                    {
                        DialogUtils.showModernErrorDialog("All selected channels must have the same protocol before starting at step");
                        return;
                    }
                    if (ConfigurationModel.LoadedConfiguration.AppendDataSettings.AppendStepNumber && c.AppendDataFile)
                    {
                        DialogUtils.showModernErrorDialog("Cannot start from step number when start at last step is configured for Append data.", this);
                        return;
                    } 
                }

                if (item != null)
                {
                    // List rows map to 1-based step numbers, so SelectedIndex 0 becomes step 1 and
                    // SelectedIndex 4 becomes step 5; this relies on the list's selection being
                    // the clicked row.
                    requestedStep = ProtocolListLV.SelectedIndex + 1;
                }
                else if (itemTreeView != null)
                {
                    ProtocolStep pc = itemTreeView.DataContext as ProtocolStep;

                    // In the tree view the step number is worked out by FindActiveStepToStartAt
                    // from the clicked step, the first selected channel and ProtocolTreeList; -1
                    // is treated below as not found.
                    requestedStep = FindActiveStepToStartAt(pc, firstChannelSelected, ProtocolTreeList);
                }

                // -1 remains when neither container was found or the tree lookup returned -1, and
                // in that case no channel is changed.
                if (requestedStep == -1)
                {
                    DialogUtils.showModernErrorDialog("Error: Could not find step to start at.");
                    return;
                }
                // Store this list in a seperate variable else if the channels are updated during the time between using start at step
                // to the start signal is received, it may cause issues.
                List<Channel> commandChannels = new List<Channel>();
                // ActiveStep is set on each channel before the start command, so the backend call
                // receives channels already pointing at the requested step.
                foreach (Channel c in selectedItems)
                {
                    c.ActiveStep = requestedStep;
                    commandChannels.Add(c);
                }
                // A single StartChannel call carries all channels of the group.
                BackendCommunicationService.INSTANCE.StartChannel(commandChannels, ParentCaller.APP);

                // Either item may be null here because only one of the two lookups matched; both
                // unselect helpers are still called.
                UnselectListViewItem(item);
                UnselectTreeViewItem(itemTreeView);

            }
            catch (Exception ex)
            {
                LogService.WriteToErrorLog(this.GetType().ToString(), "StartAtStep_Executed", ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// Enables Jump To Step only when the first selected channel is running or suspended, has a
        /// current step, and that step's DelayStart is not set; the other selected channels are
        /// checked only when the command runs.
        /// </summary>
        private void JumpToStep_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            try
            {
                Channel c = firstChannelSelected;
                if (c != null && c.IsRunningOrSuspended && c.step != null && !c.step.DelayStart)
                {
                    e.CanExecute = true;
                }
                else
                {
                    e.CanExecute = false;
                }
            }
            catch (Exception ex)
            {
                LogService.WriteToErrorLog(this.GetType().ToString(), "JumpToStep_CanExecute", ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// Jumps running channels straight to the clicked step: after the same running and
        /// same-protocol checks, each channel gets NextActiveStep and its current step is ended
        /// through the backend.
        /// </summary>
        private void JumpToStep_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            try
            {
                ListViewItem item = ItemsControl.ContainerFromElement(sender as ListView, e.OriginalSource as DependencyObject) as ListViewItem;

                TreeViewItem itemTreeView = ItemsControl.ContainerFromElement(sender as TreeView, e.OriginalSource as DependencyObject) as TreeViewItem;

                foreach (Channel c in selectedItems)
                {
                    // Unlike Start At Step, every selected channel must be running or suspended
                    // here; one stopped channel aborts the whole jump.
                    if (c == null || !c.IsRunningOrSuspended)
                    {
                        DialogUtils.showModernErrorDialog("All selected channels must be running (or suspended) before jumping to step.");
                        return;
                    }
                    if (c.ProtocolFileName != firstChannelSelected.ProtocolFileName)
                    {
                        DialogUtils.showModernErrorDialog("All selected channels must have the same protocol before jumping to step.");
                        return;
                    }
                }

                int requestedStep = -1;

                if (item != null)
                {
                    // Same 1-based mapping as in StartAtStep_Executed: SelectedIndex 2 becomes
                    // step 3.
                    requestedStep = ProtocolListLV.SelectedIndex + 1;
                }
                else if (itemTreeView != null)
                {
                    ProtocolStep pc = itemTreeView.DataContext as ProtocolStep;

                    requestedStep = FindActiveStepToStartAt(pc, firstChannelSelected, ProtocolTreeList);
                }

                if (requestedStep == -1)
                {
                    DialogUtils.showModernErrorDialog("Error: Could not find step to jump to.");
                    return;
                }

                foreach (Channel c in selectedItems)
                {
                    // NextActiveStep is assigned before EndStep so the target is already in place
                    // when the current step is ended.
                    c.NextActiveStep = requestedStep;
                    BackendCommunicationService.INSTANCE.EndStep(c, ParentCaller.APP);
                }                
                UnselectListViewItem(item);
                UnselectTreeViewItem(itemTreeView);
            }
            catch (Exception ex)
            {
                LogService.WriteToErrorLog(this.GetType().ToString(), "JumpToStep_Executed", ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// Enables the deferred jump whenever the first selected channel is running or suspended;
        /// unlike JumpToStep_CanExecute it does not check the current step or DelayStart.
        /// </summary>
        private void JumpToStepAfterFinish_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            try
            {
                Channel c = firstChannelSelected;
                if (c != null && c.IsRunningOrSuspended)
                {
                    e.CanExecute = true;
                }
                else
                {
                    e.CanExecute = false;
                }
            }
            catch (Exception ex)
            {
                LogService.WriteToErrorLog(this.GetType().ToString(), "JumpToStepAfterFinish_CanExecute", ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// Schedules a jump that takes effect after the current step finishes: it does not end the
        /// step, but marks the target step and sets NextActiveStep on each selected channel.
        /// </summary>
        private void JumpToStepAfterFinish_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            try
            {
                ListViewItem item = ItemsControl.ContainerFromElement(sender as ListView, e.OriginalSource as DependencyObject) as ListViewItem;

                TreeViewItem itemTreeView = ItemsControl.ContainerFromElement(sender as TreeView, e.OriginalSource as DependencyObject) as TreeViewItem;

                foreach (Channel c in selectedItems)
                {
                    if (c == null || !c.IsRunningOrSuspended)
                    {
                        DialogUtils.showModernErrorDialog("All selected channels must be running (or suspended) before jumping to step.");
                        return;
                    }
                    if (c.ProtocolFileName != firstChannelSelected.ProtocolFileName)
                    {
                        DialogUtils.showModernErrorDialog("All selected channels must have the same protocol before jumping to step.");
                        return;
                    }
                }

                // This is the line number which is the same as the active step, for the active step we need to subtract 1
                // this gets us the index so we can get the step at this index to mark it previous jump
                int requestedStep = -1;

                if (item != null)
                {
                    requestedStep = ProtocolListLV.SelectedIndex + 1;
                }
                else if (itemTreeView != null)
                {
                    ProtocolStep pc = itemTreeView.DataContext as ProtocolStep;

                    requestedStep = FindActiveStepToStartAt(pc, firstChannelSelected, ProtocolTreeList);
                }

                if (requestedStep == -1)
                {
                    DialogUtils.showModernErrorDialog("Error: Could not find step to jump to.");
                    return;
                }

                // For each channel any earlier pending jump is cleared first, so at most the newly
                // requested jump remains flagged.
                foreach (Channel c in selectedItems)
                {
                    // Clear this from unexpected conditions and jumps not going through
                    c.ClearJumpToAfterStep();

                    // ProtocolNoLoops is indexed from 0, so a requested step of 5 reads element 4;
                    // a requested step beyond its count throws and is caught and logged below,
                    // possibly after earlier channels were already updated.
                    var previousStep = c.ProtocolNoLoops[requestedStep - 1];
                    previousStep.IsJumpedToAfterLastStepFinished = true;

                    c.NextActiveStep = requestedStep;

                    // Also flags the matching entry in the nested Protocol collection, found by
                    // StepNumber through the recursive search below.
                    SetIsJumpedToAfterLastStepFinished(c.Protocol, previousStep.StepNumber);
                }
                UnselectListViewItem(item);
                UnselectTreeViewItem(itemTreeView);
            }
            catch (Exception ex)
            {
                LogService.WriteToErrorLog(this.GetType().ToString(), "JumpToStepAfterFinish_Executed", ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// Depth-first search of a protocol tree that flags the first step whose StepNumber
        /// matches; a null collection returns false. For each entry, a loop's children are searched
        /// before the entry's own number is compared, and a true result returns through every level
        /// at once. Example: for [Loop{3, 4}, 5] and stepNumber 4, the loop's children are
        /// searched, step 4 is flagged and true comes back without step 5 being checked.
        /// </summary>
        private bool SetIsJumpedToAfterLastStepFinished(ObservableCollection<ProtocolStep> protocolSteps, int stepNumber)
        {
            try
            {
                if (protocolSteps == null)
                {
                    return false;
                }
                for (int x = 0; x < protocolSteps.Count; x++)
                {
                    if (protocolSteps[x].IsLoop && SetIsJumpedToAfterLastStepFinished(protocolSteps[x].ChildControlList, stepNumber))
                    {
                        return true;
                    }
                    if (protocolSteps[x].StepNumber == stepNumber)
                    {
                        protocolSteps[x].IsJumpedToAfterLastStepFinished = true;
                        return true;
                    }
                }
                return false;
            }
            catch (Exception ex)
            {
                LogService.WriteToErrorLog(this.GetType().ToString(), "SetIsJumpedToAfterLastStepFinished", ex.Message, ex.StackTrace);
                return false;
            }
        }

        /// <summary>
        /// Same depth-first search as SetIsJumpedToAfterLastStepFinished, but it sets
        /// IsSuspendedAfterFinishing on the first step whose StepNumber matches; a null collection
        /// or no match returns false.
        /// </summary>
        private bool SetIsSuspendedAtStepFinished(ObservableCollection<ProtocolStep> protocolSteps, int stepNumber)
        {
            try
            {
                if (protocolSteps == null)
                {
                    return false;
                }
                for (int x = 0; x < protocolSteps.Count; x++)
                {
                    if (protocolSteps[x].IsLoop && SetIsSuspendedAtStepFinished(protocolSteps[x].ChildControlList, stepNumber))
                    {
                        return true;
                    }
                    if (protocolSteps[x].StepNumber == stepNumber)
                    {
                        protocolSteps[x].IsSuspendedAfterFinishing = true;
                        return true;
                    }
                }
                return false;
            }
            catch (Exception ex)
            {
                LogService.WriteToErrorLog(this.GetType().ToString(), "SetIsJumpedToAfterLastStepFinished", ex.Message, ex.StackTrace);
                return false;
            }
        }

        /// <summary>
        /// This indicates (passed in as e) if our command can be executed
        /// When right clicking each step, it will disable if the step is currently running/previously ran
        /// Else it will be enabled (thus, we must call this everytime an action is performed)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RemoveStepInstruction_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            try
            {
                // This can be used to disable the button 
                e.CanExecute = false;
                // Only the first selected channel is checked here; RemoveStepInstruction_Executed
                // separately requires exactly one selected channel.
                Channel c = firstChannelSelected;
                ProtocolStep pc = null;
                if (ExpandToggleBtn.Content.ToString() == GlobalData.ExpandedViewString)
                {
                    TreeViewItem item = ItemsControl.ContainerFromElement(sender as TreeView, e.OriginalSource as DependencyObject) as TreeViewItem;
                    if (item == null)
                    {
                        return;
                    }
                    pc = item.DataContext as ProtocolStep;
                }
                else
                {
                    // Try to extract the ListBoxItem under the right-click
                    ListBoxItem item = ItemsControl.ContainerFromElement(sender as ListBox, e.OriginalSource as DependencyObject) as ListBoxItem;
                    if (item == null)
                    {
                        return;
                    }
                    pc = item.DataContext as ProtocolStep;
                }

                // A missing channel, a missing step or a step already flagged StepRemoved keeps
                // the command disabled.
                if (c != null && pc != null && !pc.StepRemoved)
                {
                    // If the channel is running and our active step number is larger than the item we want to remove, we disallow removal 
                    if(c.IsRunningOrSuspended)
                    {
                        if (c.CurrentProtocolStep.LineNumber >= pc.LineNumber)
                        {
                            return;
                        }
                    }

                    e.CanExecute = true;
                }

            }
            catch (Exception ex)
            {
                LogService.WriteToErrorLog(this.GetType().ToString(), "RemoveStepInstruction_CanExecute", "Error checking step instruction", ex.StackTrace);
            }
        }

        /// <summary>
        /// Removes a single step from one channel's protocol: finds the clicked step, refuses
        /// cycle-counter and loop steps, asks the user to confirm, rechecks the running position
        /// and then deletes through the master controller's ChannelControlUtils.
        /// </summary>
        private void RemoveStepInstruction_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            try
            {
                // Exactly one channel must be selected, since the delete is applied only to
                // firstChannelSelected.
                if (selectedItems.Count != 1)
                {
                    DialogUtils.showModernErrorDialog("Please only select one channel to remove steps from at a time.");
                    return;
                }

                Channel channel = firstChannelSelected;
                ProtocolStep pc = null;
                if (ExpandToggleBtn.Content.ToString() == GlobalData.ExpandedViewString)
                {
                    TreeViewItem itemTreeView = ItemsControl.ContainerFromElement(sender as TreeView, e.OriginalSource as DependencyObject) as TreeViewItem;
                    if (itemTreeView == null)
                    {
                        LogService.WriteToErrorLog(this.GetType().ToString(), "RemoveStepInstruction_Executed", "Error removing step instruction", "itemTreeView null.");
                        return;
                    }

                    pc = itemTreeView.DataContext as ProtocolStep;
                }
                else
                {
                    // Try to extract the ListBoxItem under the right-click
                    ListBoxItem item = ItemsControl.ContainerFromElement(sender as ListBox, e.OriginalSource as DependencyObject) as ListBoxItem;

                    if (item == null)
                    {

                        LogService.WriteToErrorLog(this.GetType().ToString(), "RemoveStepInstruction_Executed", "Error removing step instruction", "item null.");
                        return;
                    }

                    // Retrieve our protocol step object at the selected item index and indicate it is to be removed
                    pc = item.DataContext as ProtocolStep;
                }

                // Steps are matched by their ControlLabel text, so only these exact labels are
                // blocked from removal.
                if (pc == null)
                {
                    DialogUtils.showModernErrorDialog("Unexpected error occurred. Please contact VALTELIN for assistance.");
                }
                else if (pc.ControlLabel == "Increment Cycle Counter")
                {
                    DialogUtils.showModernErrorDialog("Cannot remove Increment cycle counter instructions.");
                }
                else if(pc.ControlLabel == "Loop")
                {
                    DialogUtils.showModernErrorDialog("Cannot remove Loop steps at this time.");
                }
                else
                {
                    // Here are the differetn cases we disallow removing
                    if (!confirmWithUser(pc, channel))
                    {
                        // A false result from confirmWithUser ends the command without changing
                        // the protocol.
                        return;
                    }

                    // If the channel is running and our active step number is larger than the item we want to remove, we disallow removal 
                    // OR
                    // if newly selected step is an increment step we can not remove it
                    if ((channel.CurrentProtocolStep.LineNumber >= pc.LineNumber  || pc.ControlLabel == "Increment Cycle Counter") 
                        && channel.IsRunningOrSuspended)
                    {
                        // The position check runs again after confirmation because the channel may
                        // have moved on while the dialog was open; equal line numbers report the
                        // current step, otherwise an earlier one.
                        DialogUtils.showModernErrorDialog(channel.CurrentProtocolStep.LineNumber == pc.LineNumber? "Cannot remove current protocol step" : "Cannot remove previous step.");

                        return;
                    }

                    // The delete is applied through the channel's own master controller with
                    // OperationPerformed.DELETE and an empty string, then UpdateSelection
                    // refreshes the view.
                    channel.masterController.ChannelControlUtils.updateProtocol(channel, pc, OperationPerformed.DELETE, String.Empty);
                    UpdateSelection();
                }
            }
            catch (Exception ex)
            {
                LogService.WriteToErrorLog(this.GetType().ToString(), "RemoveStepInstruction_Executed", "Error removing step instruction", ex.StackTrace);
            }
        }

        /// <summary>
        /// Enables Disable when at least one selected channel is enabled and not running or
        /// suspended; a null or empty selection leaves it disabled.
        /// </summary>
        private void DisableChannel_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            try
            {
                e.CanExecute = false;
                if (selectedItems == null || selectedItems.Count == 0)
                {
                    return;
                }
                foreach(Channel c in selectedItems)
                {
                    if (c.IsEnabled && !c.IsRunningOrSuspended)
                    {
                        e.CanExecute = true;
                        return;
                    }
                }
            }
            catch (Exception ex)
            {
                LogService.WriteToErrorLog(this.GetType().ToString(), "DisableChannel_CanExecute", ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// Disables only those selected channels that are enabled and idle, skipping the rest
        /// without a message.
        /// </summary>
        private void DisableChannel_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            try
            {
                if (selectedItems == null || selectedItems.Count == 0)
                {
                    return;
                }
                foreach (Channel c in selectedItems)
                {
                    if (c.IsEnabled && !c.IsRunningOrSuspended)
                    {
                        // The change is written in three places that must stay consistent: the
                        // channel object with its status, the selected master controller's channel
                        // configuration, and the loaded configuration under that master's address.
                        c.IsEnabled = false;
                        c.MyStatus = ChannelStatus.Disabled;
                        // The selected master controller is used for every channel, so this
                        // assumes the selected channels belong to it.
                        var masterConfig = MasterControllerService.INSTANCE.GetSelectedMasterController();
                        masterConfig.GetChannelConfiguration(c.MyChannelNumber).IsEnabled = false;
                        ConfigurationModel.LoadedConfiguration.SetChannelEnabled(c, masterConfig.masterControllerAddress, false);
                    }
                }
            }
            catch (Exception ex)
            {
                LogService.WriteToErrorLog(this.GetType().ToString(), "DisableChannel_Executed", ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// Enables Enable when at least one selected channel is disabled; a null or empty selection
        /// leaves it disabled.
        /// </summary>
        private void EnableChannel_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            try
            {
                e.CanExecute = false;
                if (selectedItems == null || selectedItems.Count == 0)
                {
                    return;
                }
                foreach (Channel c in selectedItems)
                {
                    if (!c.IsEnabled)
                    {
                        e.CanExecute = true;
                        return;
                    }
                }
            }
            catch (Exception ex)
            {
                LogService.WriteToErrorLog(this.GetType().ToString(), "EnableChannel_CanExecute", ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// Re-enables each disabled selected channel, sets its status to Idle and mirrors the flag
        /// into the master's channel configuration and the loaded configuration, as
        /// DisableChannel_Executed does in reverse.
        /// </summary>
        private void EnableChannel_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            try
            {
                if (selectedItems == null || selectedItems.Count == 0)
                {
                    return;
                }
                foreach (Channel c in selectedItems)
                {
                    if (!c.IsEnabled)
                    {
                        c.IsEnabled = true;
                        c.MyStatus = ChannelStatus.Idle;
                        var masterConfig = MasterControllerService.INSTANCE.GetSelectedMasterController();
                        masterConfig.GetChannelConfiguration(c.MyChannelNumber).IsEnabled = true;
                        ConfigurationModel.LoadedConfiguration.SetChannelEnabled(c, masterConfig.masterControllerAddress, true);
                    }
                }
            }
            catch (Exception ex)
            {
                LogService.WriteToErrorLog(this.GetType().ToString(), "EnableChannel_Executed", ex.Message, ex.StackTrace);
            }
        }
        /// <summary>
        /// Enables the command when any selected channel returns false from
        /// IsTemperatureDisabled(true).
        /// </summary>
        private void DisableChannelTemperature_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            try
            {
                e.CanExecute = false;
                if (selectedItems == null || selectedItems.Count == 0)
                {
                    return;
                }
                foreach (Channel c in selectedItems)
                {
                    if (!c.IsTemperatureDisabled(true))
                    {
                        e.CanExecute = true;
                        return;
                    }
                }
            }
            catch (Exception ex)
            {
                LogService.WriteToErrorLog(this.GetType().ToString(), "DisableChannelTemperature_CanExecute", ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// Sets DisableTemperatureLimits in the selected master's channel configuration and in the
        /// loaded configuration for each selected channel where it is not yet set; this tests the
        /// configuration flag directly, not IsTemperatureDisabled.
        /// </summary>
        private void DisableChannelTemperature_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            try
            {
                if (selectedItems == null || selectedItems.Count == 0)
                {
                    return;
                }
                foreach (Channel c in selectedItems)
                {
                    var masterController = MasterControllerService.INSTANCE.GetSelectedMasterController();
                    // Channels whose limits are already disabled are skipped, so the loaded
                    // configuration is written only for channels that change.
                    if (!masterController.GetChannelConfiguration(c.MyChannelNumber).DisableTemperatureLimits)
                    {
                        masterController.GetChannelConfiguration(c.MyChannelNumber).DisableTemperatureLimits = true;
                        ConfigurationModel.LoadedConfiguration.SetChannelTemperatureDisabled(c, masterController.masterControllerAddress, true);
                    }
                }
            }
            catch (Exception ex)
            {
                LogService.WriteToErrorLog(this.GetType().ToString(), "DisableChannelTemperature_Executed", ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// Enables the command when any selected channel returns true from
        /// IsTemperatureDisabled(true), the reverse of DisableChannelTemperature_CanExecute.
        /// </summary>
        private void EnableChannelTemperature_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            try
            {
                e.CanExecute = false;
                if (selectedItems == null || selectedItems.Count == 0)
                {
                    return;
                }
                foreach (Channel c in selectedItems)
                {
                    if (c.IsTemperatureDisabled(true))
                    {
                        e.CanExecute = true;
                        return;
                    }
                }
            }
            catch (Exception ex)
            {
                LogService.WriteToErrorLog(this.GetType().ToString(), "EnableChannelTemperature_CanExecute", ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// Clears DisableTemperatureLimits in the master's channel configuration and the loaded
        /// configuration for each selected channel where it is set, mirroring
        /// DisableChannelTemperature_Executed.
        /// </summary>
        private void EnableChannelTemperature_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            try
            {
                if (selectedItems == null || selectedItems.Count == 0)
                {
                    return;
                }
                foreach (Channel c in selectedItems)
                {
                    var masterController = MasterControllerService.INSTANCE.GetSelectedMasterController();
                    if (masterController.GetChannelConfiguration(c.MyChannelNumber).DisableTemperatureLimits)
                    {
                        masterController.GetChannelConfiguration(c.MyChannelNumber).DisableTemperatureLimits = false;
                        ConfigurationModel.LoadedConfiguration.SetChannelTemperatureDisabled(c, masterController.masterControllerAddress, false);
                    }
                }
            }
            catch (Exception ex)
            {
                LogService.WriteToErrorLog(this.GetType().ToString(), "EnableChannelTemperature_Executed", ex.Message, ex.StackTrace);
            }
        }
        #endregion
    }
}
