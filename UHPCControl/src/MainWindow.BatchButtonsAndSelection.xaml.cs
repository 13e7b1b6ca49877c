/*
 * Handles the main window's batch and per-row channel buttons, keeps the shared selection in step
 * with the channel grid, and builds the grid's text columns with their cell styles and data
 * triggers. Selection flows from ChannelGrid through UpdateSelection into the shared selectedItems
 * list, firstChannelSelected and any open batch control window. ChangeButtonText then raises
 * change notices for the two batch label properties, whose getters compute the Start/Stop and
 * Suspend/Resume labels and, as a side effect, enable or disable those buttons. The batch click
 * handlers choose their backend command from the label the button currently shows. The cell styles
 * compare header text such as "Temp" and "Potential" to decide which cells get channel colors and
 * borders.
 */
using FirstFloor.ModernUI.Windows.Controls;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Threading;
using System.IO;
using System.Diagnostics;
using System.Windows.Input;
using System.Collections.Specialized;
using System.Windows.Media;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Linq;
using UHPC_Control.Services;
using System.Windows.Data;
using System.Management;
using System.Windows.Media.Animation;
using System.Windows.Documents;
using System.Windows.Shapes;
using Path = System.IO.Path;
using System.Data;
using Color = System.Windows.Media.Color;

namespace UHPC_Control
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : ModernWindow, INotifyPropertyChanged
    {
        #region Methods
        /// <summary>
        /// Opens an application based upon its' filepath. If that does not succeed, open the backup.
        /// </summary>
        /// <param name="applicationFilePath">The main filePath of the application</param>
        /// <param name="applicationBackupPath">The back up filepath of the application</param>
        /// <returns>True if it opens an application, otherwise false.</returns>
        private bool openApplication(string applicationFilePath, string applicationBackupPath = "", string applicationSecondBackupPath = "")
        {
            // The paths are tried in order, and the first one that exists is started. The backup
            // paths default to empty strings, which Exists rejects, so an omitted backup is simply
            // skipped. If starting an existing file throws, the error is logged and false is
            // returned without trying the later paths.
            try
            {
                if (FileUtils.Exists(applicationFilePath).Item1)
                {
                    Process.Start(applicationFilePath);
                    return true;
                }
                else if (FileUtils.Exists(applicationBackupPath).Item1)
                {
                    Process.Start(applicationBackupPath);
                    return true;
                }
                else if (FileUtils.Exists(applicationSecondBackupPath).Item1)
                {
                    Process.Start(applicationSecondBackupPath);
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception e)
            {
                LogService.WriteToErrorLog(typeof(HelperMethods).ToString(), $"openApplication", e.Message, e.StackTrace);
                return false;
            }
        }

        #endregion

        #region Events/Event Handlers

        /// <summary>
        /// Allows the Safety Limits command to execute
        /// </summary>
        /// <param name="sender">The button that raised the command</param>
        /// <param name="e"></param>
        private void SafetyLimits_CanExecute(object sender, System.Windows.Input.CanExecuteRoutedEventArgs e)
        {
            try
            {
                // The command is enabled unconditionally.
                e.CanExecute = true;
            }
            catch (Exception er)
            {
                LogService.WriteToErrorLog(GetType().ToString(), $"SafetyLimits_CanExecute", er.Message, er.StackTrace);
            }

        }

        /// <summary>
        /// Invokes the Safety Limits config window
        /// </summary>
        /// <param name="sender">The button that raised the command</param>
        /// <param name="e"></param>
        private void SafetyLimits_Executed(object sender, System.Windows.Input.ExecutedRoutedEventArgs e)
        {
            try
            {
                // The window opens modally, owned by the main window and sized from values in
                // GlobalData. A failure to open it is only logged.
                LimitConfiguration limitWindow = new LimitConfiguration();
                limitWindow.Height = GlobalData.LimitConfigurationHeight;
                limitWindow.Width = GlobalData.LimitConfigurationWidth;
                limitWindow.Owner = this;
                limitWindow.ShowDialog(this);
            }
            catch (Exception er)
            {
                LogService.WriteToErrorLog(GetType().ToString(), $"SafetyLimits_Executed", er.Message, er.StackTrace);
            }
        }
        
        /// <summary>
        /// Start the batch channels if they are able to be started. The loaded, running, and suspended
        /// channels will be excluded
        /// </summary>
        /// <param name="sender">The button that raised the command</param>
        /// <param name="e"></param>
        private void StartBatchChannels_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // With no selection there is nothing to start or stop, so the click does nothing.
                if (MainWindow.selectedItems == null || MainWindow.selectedItems.Count == 0)
                {
                    return;
                }
                // The selection is copied into a new list, and that copy is what the stop dialog
                // and the backend receive, rather than the shared selectedItems field that
                // UpdateSelection replaces.
                List<Channel> channelsList = new List<Channel>();
                foreach (var c in MainWindow.selectedItems)
                {
                    channelsList.Add(c);
                }

                // The mode comes from the label the button shows. StartOrStopBatchBtnContent
                // yields Stop only when every selected channel is running or suspended; any other
                // label falls through to the start command below.
                if (StartOrStopBatchBtn.Content.ToString() == "Stop")
                {
                    // The batch stop is logged before the confirmation dialog, so it is recorded
                    // even when the user cancels.
                    LogService.WriteLogMessage(MasterControllerService.INSTANCE.GetSelectedMasterController().GetSystemName(), "Batch stop", "All", ParentCaller.APP);
                    var dialog = DialogUtils.getModernDialogWithCancel(new BatchControlStopChannelList(channelsList));
                    dialog.ShowDialog();
                    // Closing or cancelling the dialog leaves DialogResult unset or false, and
                    // nothing is stopped.
                    if (dialog.DialogResult.HasValue)
                    {
                        if (dialog.DialogResult.Value)
                        {
                            // The stop is sent only if the list the dialog was given still holds
                            // channels when the dialog closes.
                            if (channelsList.Count > 0)
                            {
                                BackendCommunicationService.INSTANCE.StopChannel(channelsList, ParentCaller.BATCH);
                            }

                        }
                    }
                    return;
                }



                // Starting needs no confirmation: the copied selection is handed to the backend in
                // one call marked as a batch action.
                BackendCommunicationService.INSTANCE.StartChannel(channelsList, ParentCaller.BATCH);

            }
            catch (Exception er)
            {
                LogService.WriteToErrorLog(GetType().ToString(), $"StartBatchChannels_Click", er.Message, er.StackTrace);
            }
        }

        public void WatlowAvailableChambersUpdated()
        {
            // When the named menu item is still null, the update is skipped. Otherwise the menu is
            // rebound to the loaded configuration's chamber list, and WatlowChambers is announced
            // as changed.
            if (AssignThermalChamberMenuItem == null)
            {
                return;
            }
            AssignThermalChamberMenuItem.ItemsSource = ConfigurationModel.LoadedConfiguration.ChambersList;
            NotifyPropertyChanged("WatlowChambers");
        }

        /// <summary>
        /// Suspend channel if the channel is running, or resume channel if the channel is suspended. Channels that
        /// are stopped or loaded will be excluded from suspend/resume.
        /// </summary>
        /// <param name="sender">The button that raised the command</param>
        /// <param name="e"></param>
        private void SuspendBatchChannels_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The action is chosen from the clicked button's label, and a sender that is not a
                // Button gives null, so nothing happens. A button with null Content throws here
                // instead, and the catch logs it. Unlike the start handler, this passes the shared
                // selectedItems list straight to the backend.
                string content = (sender as Button)?.Content.ToString();
                if (content == null)
                {
                    return;
                }
                // Contains is used rather than equality, so any label holding Suspend or Resume is
                // accepted, and a label holding neither is ignored.
                if (content.Contains("Suspend"))
                {
                    BackendCommunicationService.INSTANCE.SuspendChannel(selectedItems, ParentCaller.BATCH);
                }
                else if (content.Contains("Resume"))
                {
                    BackendCommunicationService.INSTANCE.ResumeChannel(selectedItems, ParentCaller.BATCH);
                }

            }
            catch (Exception er)
            {
                LogService.WriteToErrorLog(GetType().ToString(), $"SuspendBatchChannels_Click", er.Message, er.StackTrace);
            }
        }

        /// <summary>
        /// Notifies that the suspend on batch button label has changed.
        /// </summary>
        public string SuspendOrResumeBatchBtnContent
        {
            get
            {
                // suspend is set when some selected channel is suspended, and resume when some
                // selected channel is not. All suspended gives an enabled Resume button, none
                // suspended gives an enabled Suspend button, and a mix, or an empty selection,
                // gives a disabled Suspend button. Each read also sets the button's IsEnabled.
                bool suspend = false;
                bool resume = false;
                foreach (var channel in selectedItems)
                {
                    if (channel.IsSuspended)
                    {
                        suspend = true;
                    }
                    else
                    {
                        resume = true;
                    }
                }
                if (suspend == true && resume == false)
                {
                    SuspendOrResumeBatchBtn.IsEnabled = true;
                    return "Resume";
                }
                else if (resume == true && suspend == false)
                {
                    SuspendOrResumeBatchBtn.IsEnabled = true;
                    return "Suspend";

                }
                else
                {
                    SuspendOrResumeBatchBtn.IsEnabled = false;
                    return "Suspend";
                }


            }
        }

        /// <summary>
        /// Notifies that the start / stop on batch button label has changed.
        /// </summary>
        public string StartOrStopBatchBtnContent
        {
            get
            {
                // Follows the same three-way rule as the suspend label, using
                // IsRunningOrSuspended. For example, channel 1 running and channel 2 idle sets
                // both flags, so the label reads Stop but the button is disabled. An empty
                // selection also disables it.
                bool stop = false;
                bool start = false;
                foreach (var channel in selectedItems)
                {
                    if (channel.IsRunningOrSuspended)
                    {
                        stop = true;
                    }
                    else
                    {
                        start = true;
                    }
                }



                if (stop == true && start == false)
                {
                    StartOrStopBatchBtn.IsEnabled = true;
                    return "Stop";
                }
                else if (start == true && stop == false)
                {
                    StartOrStopBatchBtn.IsEnabled = true;
                    return "Start";
                }
                else
                {
                    StartOrStopBatchBtn.IsEnabled = false;
                    return "Stop";
                }


            }

        }

        /// <summary>
        /// Updates the text on the suspend/resume button.
        /// </summary>
        public void ChangeButtonText()
        {

            // The batch button follows the selection count. The two notices make the label getters
            // run again, and that is what updates the start/stop and suspend/resume buttons'
            // enabled state.
            if (selectedItems.Count <= 0)
            {
                BatchBtn.IsEnabled = false;
            }
            else
            {
                BatchBtn.IsEnabled = true;
            }

            NotifyPropertyChanged("StartOrStopBatchBtnContent");
            NotifyPropertyChanged("SuspendOrResumeBatchBtnContent");
        }

        /// <summary>
        /// Opens a message dialog asking if you wish to stop a channel before stopping a channel on the grid.
        /// Channel in the row
        /// </summary>
        /// <param name="sender">The button that raised the command</param>
        /// <param name="e"></param>
        private void StartStop_Click(object sender, RoutedEventArgs e)
        {
            // The row's ChannelNumber is parsed and used as a one-based position in the selected
            // controller's channel collection, so channel "3" is read from index 2. This requires
            // the channels to be held in number order. A number that does not parse throws, and
            // this handler has no catch.
            var row = (sender as Button).DataContext as Channel;
            var channel = MasterControllerService.INSTANCE.GetSelectedMasterController().channels.ElementAt(int.Parse(row.ChannelNumber) - 1);
            // Stopping a running or suspended channel asks for confirmation first, while starting
            // any other channel happens immediately.
            if (channel.IsRunningOrSuspended)
            {
                var dialog = DialogUtils.getModernDialogWithCancel("Are you sure that you would like to stop channel " + channel.ChannelNumber + "?");
                dialog.ShowDialog();
                if (dialog.DialogResult.HasValue)
                {
                    if (dialog.DialogResult.Value)
                    {
                        BackendCommunicationService.INSTANCE.StopChannel(channel, ParentCaller.APP);
                    }
                }

            }
            else
            {
                BackendCommunicationService.INSTANCE.StartChannel(channel, ParentCaller.APP);
            }


        }

        /// <summary>
        /// Either suspend or resume a channel, then notify the suspend/resume button
        /// Channel in the row
        /// </summary>
        /// <param name="sender">The button that raised the command</param>
        /// <param name="e"></param>
        private void SuspendResume_Click(object sender, RoutedEventArgs e)
        {
            // Uses the same one-based lookup as StartStop_Click. A channel that is neither running
            // nor suspended is left alone.
            var row = (sender as Button).DataContext as Channel;
            var channel = MasterControllerService.INSTANCE.GetSelectedMasterController().channels.ElementAt(int.Parse(row.ChannelNumber) - 1);
            if (channel.IsRunning)
            {
                BackendCommunicationService.INSTANCE.SuspendChannel(channel, ParentCaller.APP);
            }
            else if (channel.IsSuspended)
            {
                BackendCommunicationService.INSTANCE.ResumeChannel(channel, ParentCaller.APP);
            }
        }

        /// <summary>
        /// This function updates the column header in column 0. It changes the colour
        /// and the text of the column header based upon what amp channel you are currently using.
        /// </summary>
        private void UpdateDataGridColumnZero()
        {
            try
            {
                // A new Style is built on each call because a Style already applied to a header is
                // sealed and cannot be changed. The header text and background follow the selected
                // controller's charger, and any value without a case, such as NOT_SET, gets a
                // white "Unknown Charger" header.
                var column = ChannelGrid.Columns[0];
                Style newStyle = new Style(typeof(System.Windows.Controls.Primitives.DataGridColumnHeader));

                //Center the text in the column header
                newStyle.Setters.Add(new Setter(DataGridColumnHeader.HorizontalContentAlignmentProperty, HorizontalAlignment.Center));
                //Center the text in the column header
                newStyle.Setters.Add(new Setter(DataGridColumnHeader.VerticalContentAlignmentProperty, VerticalAlignment.Center));

                //Update the column header's color
                switch (MasterControllerService.INSTANCE.GetSelectedMasterController().charger)
                {
                    case Charger.OneAmp:
                        newStyle.Setters.Add(new System.Windows.Setter(BackgroundProperty, new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(8, 102, 99))));
                        column.Header = "1 Amp";
                        break;
                    case Charger.TwoAmp:
                        newStyle.Setters.Add(new System.Windows.Setter(BackgroundProperty, new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(0, 206, 201))));
                        column.Header = "2 Amp";
                        break;
                    case Charger.TenAmp:
                        newStyle.Setters.Add(new System.Windows.Setter(BackgroundProperty, new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(149, 140, 204))));
                        column.Header = "10 Amp";
                        break;
                    case Charger.TwentyAmp:
                        newStyle.Setters.Add(new System.Windows.Setter(BackgroundProperty, new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(116, 185, 255))));
                        column.Header = "20 Amp";
                        break;
                    default:
                        newStyle.Setters.Add(new System.Windows.Setter(BackgroundProperty, new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(255, 255, 255))));
                        column.Header = "Unknown Charger";
                        break;
                }

                //Assign the updated style to the column header
                column.HeaderStyle = newStyle;
            }
            catch (Exception er)
            {
                LogService.WriteToErrorLog(GetType().ToString(), $"UpdateDataGridColumnZero", er.Message, er.StackTrace);
            }

        }

        private FirstFloor.ModernUI.Windows.Controls.DataGridTextColumn AddDataGridTextColumn(ColumnModel cm)
        {
            // Builds one grid column from a ColumnModel: the header shows ColumnName, the cells
            // bind to the property path in ColValue, and the width, read-only state and display
            // position also come from the model.
            FirstFloor.ModernUI.Windows.Controls.DataGridTextColumn column = new FirstFloor.ModernUI.Windows.Controls.DataGridTextColumn()
            {
                Header = cm.ColumnName,
                Binding = new System.Windows.Data.Binding(cm.ColValue),

            };

            //Set the column header style
            Style newStyle = new Style(typeof(System.Windows.Controls.Primitives.DataGridColumnHeader));

            //Center the text in the column header
            newStyle.Setters.Add(new Setter(DataGridColumnHeader.HorizontalContentAlignmentProperty, HorizontalAlignment.Center));
            //Set padding  and margin to 0
            newStyle.Setters.Add(new Setter(DataGridColumnHeader.PaddingProperty, new Thickness(0)));
            newStyle.Setters.Add(new Setter(DataGridColumnHeader.MarginProperty, new Thickness(0)));
            // A fixed column gets ColWidth, or 200 when ColWidth is 0. A column that is not fixed
            // keeps its automatic width, and ColWidth goes only to its header style, and only when
            // ColWidth is nonzero. For example, fixed with 0 gives 200, fixed with 150 gives 150,
            // and not fixed with 150 gives a header 150 wide.
            if (cm.IsColWidthFixed == true)
            {
                column.Width = cm.ColWidth == 0 ? 200 : cm.ColWidth;
            }
            else
            {
                if (cm.ColWidth != 0)
                {
                    Setter s = new Setter();
                    s.Property = DataGridColumnHeader.WidthProperty;
                    s.Value = cm.ColWidth;
                    newStyle.Setters.Add(s);
                }
            }


            column.HeaderStyle = newStyle;


            // The cell style is based on the existing implicit DataGridCell style, so that style's
            // setters are kept; FindResource throws if that resource is missing. The event setters
            // send clicks, hovers and typed text from every cell to the same handlers that
            // AppendDataStyle uses.
            Style cellStyle = new Style(typeof(DataGridCell), (Style)this.FindResource(typeof(DataGridCell)));
            cellStyle.Setters.Add(new Setter(System.Windows.Controls.TextBox.TextAlignmentProperty, System.Windows.TextAlignment.Center));
            cellStyle.Setters.Add(new EventSetter(DataGridCell.PreviewMouseLeftButtonDownEvent, new MouseButtonEventHandler(cellLeftClick)));
            cellStyle.Setters.Add(new EventSetter(DataGridCell.PreviewMouseRightButtonDownEvent, new MouseButtonEventHandler(cellRightClick)));
            cellStyle.Setters.Add(new EventSetter(DataGridCell.MouseEnterEvent, new System.Windows.Input.MouseEventHandler(cellMouseOver)));
            cellStyle.Setters.Add(new EventSetter(DataGridCell.PreviewTextInputEvent, new System.Windows.Input.TextCompositionEventHandler(cellInput)));
            
            // Every cell also reports its size changes to MyDataGrid_SizeChanged.
            var sizeChange = new EventSetter();
            sizeChange.Event = FrameworkElement.SizeChangedEvent;
            sizeChange.Handler = new SizeChangedEventHandler(this.MyDataGrid_SizeChanged);
            cellStyle.Setters.Add(sizeChange);

            // Tooltips are attached by column ID, and each states the allowed range for values
            // typed into that column.
            if (cm.ID == 5)
            {
                Setter tt = new Setter(DataGridCell.ToolTipProperty, "Enter a mass between 1E-06 and 100g");
                cellStyle.Setters.Add(tt);
            }
            if (cm.ID == 6)
            {
                Setter tt = new Setter(DataGridCell.ToolTipProperty, "Enter a capacity between 1E-06 and 100Ah");
                cellStyle.Setters.Add(tt);
            }
            if (cm.ID == 7)
            {
                Setter tt = new Setter(DataGridCell.ToolTipProperty, "Enter an area between 0.001 and 100000 cm2");
                cellStyle.Setters.Add(tt);
            }

            Setter makeTextBlack = new Setter();
            makeTextBlack.Property = TextElement.ForegroundProperty;
            makeTextBlack.Value = new SolidColorBrush(Colors.Black);

            Setter makeTextWhite = new Setter();
            makeTextWhite.Property = TextElement.ForegroundProperty;
            makeTextWhite.Value = new SolidColorBrush(Colors.White);

            // This binding finds the cell's enclosing DataGridRow and reads its IsSelected, so the
            // linking triggers can leave the selection highlight of selected rows alone.
            Binding IsSelected = new Binding();
            IsSelected.Path = new PropertyPath("IsSelected", new object[0]);
            RelativeSource relatSourceSelected = new RelativeSource();
            relatSourceSelected.AncestorLevel = 1;
            relatSourceSelected.AncestorType = typeof(DataGridRow);
            relatSourceSelected.Mode = RelativeSourceMode.FindAncestor;
            IsSelected.RelativeSource = relatSourceSelected;

            // Both helpers add triggers to this cell style, and those triggers take effect only in
            // columns whose header is Temp or Potential.
            TempLinkingBindings(cellStyle, IsSelected, makeTextBlack);
            VoltLinkingBindings(cellStyle, IsSelected, makeTextBlack);

            column.CellStyle = cellStyle;

            // Only columns with these IDs accept edits; all others are read-only.
            if (new List<int>() { 2, 3, 4, 5, 6, 7, 17, 26 }.Contains(cm.ID))
            {
                column.IsReadOnly = false;
            }
            else
            {
                column.IsReadOnly = true;
            }
            // DefaultPos sets where the column appears, whatever order the columns are added in.
            column.DisplayIndex = cm.DefaultPos;
            return column;
        }

        private void TempLinkingBindings(Style s, Binding IsSelected, Setter makeTextBlack)
        {
            // All of these bindings use the cell itself as the source: Column.Header identifies
            // the column, and DataContext reaches the row's channel. The header is compared as an
            // exact string, so a temperature column shown under any other header text gets none of
            // this styling.
            Binding ColumnHeader = new Binding("Column.Header");
            ColumnHeader.RelativeSource = RelativeSource.Self;
            ColumnHeader.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
            Binding TempColor = new Binding("DataContext.TempColor");
            TempColor.RelativeSource = RelativeSource.Self;
            TempColor.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
            Binding TempColumn = new Binding("DataContext.IsTempAnchor");
            TempColumn.RelativeSource = RelativeSource.Self;
            TempColumn.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;

            Setter background = new Setter();
            background.Property = DataGridCell.BackgroundProperty;
            background.Value = TempColor;


            DataTrigger colTempTrigger = new DataTrigger();
            colTempTrigger.Binding = ColumnHeader;
            colTempTrigger.Value = "Temp";
            colTempTrigger.Setters.Add(background);
            colTempTrigger.Setters.Add(makeTextBlack);

            // When the row is not selected and the column is Temp, the cell background follows the
            // channel's TempColor and the text turns black. Selected rows keep the grid's own
            // selection colors.
            MultiDataTrigger colNotSelectedTempTrigger = new MultiDataTrigger();
            System.Windows.Condition isNotSelectedCondition = new System.Windows.Condition();
            isNotSelectedCondition.Binding = IsSelected;
            isNotSelectedCondition.Value = false;
            System.Windows.Condition isTempCondition = new System.Windows.Condition();
            isTempCondition.Binding = ColumnHeader;
            isTempCondition.Value = "Temp";

            colNotSelectedTempTrigger.Conditions.Add(isNotSelectedCondition);
            colNotSelectedTempTrigger.Conditions.Add(isTempCondition);

            colNotSelectedTempTrigger.Setters.Add(background);
            colNotSelectedTempTrigger.Setters.Add(makeTextBlack);

            // A channel with IsTempAnchor set gets a 3-pixel black border in its Temp cell,
            // whether or not the row is selected.
            MultiDataTrigger tempAnchorTrigger = new MultiDataTrigger();
            System.Windows.Condition tempAnchorCondition = new System.Windows.Condition();
            tempAnchorCondition.Binding = TempColumn;
            tempAnchorCondition.Value = true;
            tempAnchorTrigger.Conditions.Add(tempAnchorCondition);
            tempAnchorTrigger.Conditions.Add(isTempCondition);
            Setter tempBorderThickness = new Setter();
            tempBorderThickness.Property = DataGridCell.BorderThicknessProperty;
            tempBorderThickness.Value = new Thickness(3, 3, 3, 3);

            Setter TempBorderBrush = new Setter();
            TempBorderBrush.Property = DataGridCell.BorderBrushProperty;
            TempBorderBrush.Value = Brushes.Black;

            tempAnchorTrigger.Setters.Add(tempBorderThickness);
            tempAnchorTrigger.Setters.Add(TempBorderBrush);

            // These two triggers set different properties, background and text on one side and
            // border on the other, so both can apply to the same cell at once.
            s.Triggers.Add(colNotSelectedTempTrigger);
            s.Triggers.Add(tempAnchorTrigger);
        }

        private void VoltLinkingBindings(Style s, Binding IsSelected, Setter makeTextBlack)
        {
            // Mirrors the temperature styling for the Potential column: VoltColor sets the
            // background, and two markers, IsVoltBase and IsVoltReference, set the border.
            Binding ColumnHeader = new Binding("Column.Header");
            ColumnHeader.RelativeSource = RelativeSource.Self;
            ColumnHeader.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
            Binding VoltColor = new Binding("DataContext.VoltColor");
            VoltColor.RelativeSource = RelativeSource.Self;
            VoltColor.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
            Binding VoltBase = new Binding("DataContext.IsVoltBase");
            VoltBase.RelativeSource = RelativeSource.Self;
            VoltBase.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
            Binding VoltRef = new Binding("DataContext.IsVoltReference");
            VoltRef.RelativeSource = RelativeSource.Self;
            VoltRef.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;

            Setter background = new Setter();
            background.Property = DataGridCell.BackgroundProperty;
            background.Value = VoltColor;


            DataTrigger colVoltTrigger = new DataTrigger();
            colVoltTrigger.Binding = ColumnHeader;
            colVoltTrigger.Value = "Potential";
            colVoltTrigger.Setters.Add(background);
            colVoltTrigger.Setters.Add(makeTextBlack);

            MultiDataTrigger colNotSelectedVoltTrigger = new MultiDataTrigger();
            System.Windows.Condition isNotSelectedCondition = new System.Windows.Condition();
            isNotSelectedCondition.Binding = IsSelected;
            isNotSelectedCondition.Value = false;
            System.Windows.Condition isVoltCondition = new System.Windows.Condition();
            isVoltCondition.Binding = ColumnHeader;
            isVoltCondition.Value = "Potential";

            colNotSelectedVoltTrigger.Conditions.Add(isNotSelectedCondition);
            colNotSelectedVoltTrigger.Conditions.Add(isVoltCondition);

            colNotSelectedVoltTrigger.Setters.Add(background);
            colNotSelectedVoltTrigger.Setters.Add(makeTextBlack);

            // Base channels get a 3-pixel black border, and reference channels get a 3-pixel light
            // gray one.
            MultiDataTrigger voltBaseTrigger = new MultiDataTrigger();
            MultiDataTrigger voltRefTrigger = new MultiDataTrigger();
            System.Windows.Condition voltBaseCondition = new System.Windows.Condition();
            voltBaseCondition.Binding = VoltBase;
            voltBaseCondition.Value = true;
            voltBaseTrigger.Conditions.Add(voltBaseCondition);
            voltBaseTrigger.Conditions.Add(isVoltCondition);
            System.Windows.Condition voltRefCondition = new System.Windows.Condition();
            voltRefCondition.Binding = VoltRef;
            voltRefCondition.Value = true;
            voltRefTrigger.Conditions.Add(voltRefCondition);
            voltRefTrigger.Conditions.Add(isVoltCondition);
            Setter voltBorderThickness = new Setter();
            voltBorderThickness.Property = DataGridCell.BorderThicknessProperty;
            voltBorderThickness.Value = new Thickness(3, 3, 3, 3);

            Setter voltBrushBlack = new Setter();
            voltBrushBlack.Property = DataGridCell.BorderBrushProperty;
            voltBrushBlack.Value = System.Windows.Media.Brushes.Black;

            Setter voltBrushGray = new Setter();
            voltBrushGray.Property = DataGridCell.BorderBrushProperty;
            voltBrushGray.Value = System.Windows.Media.Brushes.LightGray;

            voltBaseTrigger.Setters.Add(voltBorderThickness);
            voltBaseTrigger.Setters.Add(voltBrushBlack);
            voltRefTrigger.Setters.Add(voltBorderThickness);
            voltRefTrigger.Setters.Add(voltBrushGray);

            // voltRefTrigger is added last, so when a channel is both base and reference, its
            // light gray brush overrides the black one.
            s.Triggers.Add(colNotSelectedVoltTrigger);
            s.Triggers.Add(voltBaseTrigger);
            s.Triggers.Add(voltRefTrigger);
        }

        /// <summary>
        /// Creates a new style for the appending data feature
        /// </summary>
        /// <returns></returns>
        public System.Windows.Style AppendDataStyle()
        {
            // Uses the same event handlers and centred text as the text columns, adds a tooltip
            // describing the append feature, and turns the text of selected cells white.
            System.Windows.Style cellStyle = new Style(typeof(DataGridCell), (Style)this.FindResource(typeof(DataGridCell)))
            {
                Setters = { new Setter(TextBox.TextAlignmentProperty, TextAlignment.Center),
                            new EventSetter(DataGridCell.PreviewMouseLeftButtonDownEvent, new MouseButtonEventHandler(cellLeftClick)),
                            new EventSetter(DataGridCell.PreviewMouseRightButtonDownEvent, new MouseButtonEventHandler(cellRightClick)),
                            new EventSetter(DataGridCell.MouseEnterEvent, new System.Windows.Input.MouseEventHandler(cellMouseOver)),
                            new EventSetter(DataGridCell.PreviewTextInputEvent, new System.Windows.Input.TextCompositionEventHandler(cellInput)),
                            new Setter(ToolTipProperty, "When checked, data will be written at the end of an existing file, and previous test data pulled from file, similar to snapshot. Configure behavior in System Configuration -> Features -> Append Data Settings.")
                }
            };

            Setter makeCellTextWhite = new Setter();
            makeCellTextWhite.Property = TextElement.ForegroundProperty;
            makeCellTextWhite.Value = new SolidColorBrush(Colors.White);

            Trigger colorChangeTrigger = new Trigger { Property = DataGridCell.IsSelectedProperty, Value = true };
            colorChangeTrigger.Setters.Add(makeCellTextWhite);
            cellStyle.Triggers.Add(colorChangeTrigger);

            return cellStyle;
        }

        /// <summary>
        /// On the selection changed event of the datagrid, updates the selection
        /// </summary>
        /// <param name="sender">The data grid that raised the event</param>
        /// <param name="e"></param>
        private void ChannelGrid_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            // Selecting channels also clears any selection in the protocol list.
            UpdateSelection();
            ProtocolListLV.UnselectAll();
        }

        /// <summary>
        /// Updates the selected info for any command that requires it (when the main programatically changes the selection).
        /// </summary>
        public void UpdateSelection()
        {

            try
            {
                if (ChannelGrid.SelectedItems != null)
                {
                    // Handlers are removed from the previous selection before the list is
                    // replaced, so channels that are no longer selected stop notifying and no
                    // channel is subscribed twice.
                    selectedItems.ForEach(c => c.PropertyChanged -= SelectedChannel_PropertyChanged);
                    selectedItems = ChannelGrid.SelectedItems.Cast<Channel>().ToList();
                    // In a multiple selection, disabled channels are dropped, and if all are
                    // disabled only the first is kept. For example, selecting 1 (disabled), 2
                    // (running) and 3 (disabled) removes 1 and 3, while three disabled channels
                    // keep just 1.
                    if (selectedItems.Count > 1)
                    {
                        List<Channel> toRemove;
                        if (selectedItems.All(c => c.MyStatus == ChannelStatus.Disabled))
                        {
                            toRemove = selectedItems.Skip(1).ToList();
                        }
                        else
                        {
                            toRemove = selectedItems.Where(c => c.MyStatus == ChannelStatus.Disabled).ToList();
                        }
                        // The removal is queued at Background priority rather than done inside
                        // this call. Each removal raises SelectionChanged again, which runs this
                        // method with the trimmed selection.
                        Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                        {
                            foreach (var channel in toRemove)
                            {
                                ChannelGrid.SelectedItems.Remove(channel);
                            }
                        }), DispatcherPriority.Background);
                    }
                    // The queued removal has not run yet, so this list still holds the channels
                    // about to be removed until the follow-up selection change replaces it.
                    selectedItems = ChannelGrid.SelectedItems.Cast<Channel>().ToList();
                    selectedItems.ForEach(c => c.PropertyChanged += SelectedChannel_PropertyChanged);


                    // An open batch control window mirrors the selection in its SelectedChannels
                    // collection.
                    if (batchControl != null)
                    {
                        batchControl.SelectedChannels.Clear();
                        foreach (var channel1 in selectedItems)
                        {
                            batchControl.SelectedChannels.Add(channel1);
                        }
                    }

                    // firstChannelSelected drives the protocol step highlight and is cleared when
                    // nothing is selected.
                    if (selectedItems != null && selectedItems.Count > 0)
                    {
                        firstChannelSelected = selectedItems.First();
                        UpdateCurrentlySelected();
                    }
                    else
                    {
                        firstChannelSelected = null;
                    }

                }

                // These notices are raised even when SelectedItems was null, in which case the
                // views refresh from the unchanged selection.
                NotifyPropertyChanged("SelectedChannelNumber");
                NotifyPropertyChanged("ProtocolList");
                NotifyPropertyChanged("ProtocolTreeList");
                ChangeButtonText();
            }
            catch (Exception er)
            {
                LogService.WriteToErrorLog(GetType().ToString(), $"UpdateSelection", er.Message, er.StackTrace);
            }
        }

        /// <summary>
        /// Updates currently selected part of the protocol.
        /// </summary>
        public static void UpdateCurrentlySelected()
        {
            // Clears the step marking in both protocol views of the first selected channel. Then,
            // only while that channel is running or suspended, it marks the step the channel is
            // on. The looped view is walked with a position counter that starts at 1 and is passed
            // by reference.
            if (firstChannelSelected != null && firstChannelSelected.CurrentProtocolStep != null)
            {
                HelperMethods.AssignAllStepsToFalse(MainWindow.firstChannelSelected.ProtocolNoLoops);
                HelperMethods.AssignAllStepsToFalse(MainWindow.firstChannelSelected.Protocol);
                if (MainWindow.firstChannelSelected.ProtocolNoLoops != null && firstChannelSelected.IsRunningOrSuspended)
                {
                    MainWindow.firstChannelSelected.AssignCurrentlySelectedNoLoops(MainWindow.firstChannelSelected.CurrentProtocolStep, MainWindow.firstChannelSelected.ProtocolNoLoops);
                }
                if (MainWindow.firstChannelSelected.Protocol != null && firstChannelSelected.IsRunningOrSuspended)
                {
                    int position = 1;
                    MainWindow.firstChannelSelected.AssignCurrentlySelectedLoops(MainWindow.firstChannelSelected.CurrentProtocolStep, MainWindow.firstChannelSelected.Protocol, ref position);
                }
            }

        }


        /// <summary>
        /// Control the scrollbar of the error log list view so that it
        /// always remains at the bottom, so that the latest log is able to be seen.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void ErrorLogLVCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            ErrorLogSV.ScrollToBottom();
        }
        /// <summary>
        /// Control the scrollbar of the comminications log list view so that it
        /// always remains at the bottom, so that the latest log is able to be seen.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CommunicationLogLVCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            CommLogSV.ScrollToBottom();
        }

        private void ChannelTypeLV_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // A sender that is not a ListView becomes null, which shows every channel.
            var channelTypeBox = sender as ListView;
            UpdateChannelTypeFilterSelection(channelTypeBox);
        }

        private void UpdateChannelTypeFilterSelection(ListView listView)
        {
            // A channel is shown if it matches any selected filter: an enabled channel matches its
            // own status, or Loaded when it is loaded, and a disabled channel matches only
            // Disabled. Show is set to false after each miss and to true on the first match, which
            // ends the inner loop, so the last write decides. For example, with Running and
            // Disabled selected, a disabled channel misses Running, then matches Disabled and is
            // shown.
            if (listView != null && listView.SelectedItems.Count > 0)
            {
                foreach (var channel in MasterControllerService.INSTANCE.GetSelectedMasterController().channels)
                {
                    foreach (ChannelStatusInfo chanType in listView.SelectedItems)
                    {
                        if (channel.IsEnabled)
                        {
                            if (channel.MyStatus == chanType.Status || (channel.IsLoaded && chanType.Status == ChannelStatus.Loaded))
                            {
                                channel.Show = true;
                                break;
                            }
                        }
                        else
                        {
                            if (chanType.Status == ChannelStatus.Disabled && !channel.IsEnabled)
                            {
                                channel.Show = true;
                                break;
                            }
                        }
                        channel.Show = false;


                    }
                }
            }
            else
            {
                // With no filter selected, every channel is shown.
                foreach (var channel in MasterControllerService.INSTANCE.GetSelectedMasterController().channels)
                {
                    channel.Show = true;
                }
            }
            // UpdateLayout makes the grid re-measure at once, so the changed Show values take
            // effect immediately.
            ChannelGrid.UpdateLayout();


        }

        /// <summary>
        /// Creates the Batch Control Window if it is not open, else bring the open instance to focus.
        /// </summary>
        /// <param name="sender">The button that raised the command</param>
        /// <param name="e"></param>
        private void BatchControl_Click(object sender, RoutedEventArgs e)
        {
            // Only one batch control window is kept. IsLoaded turns false once the window is
            // closed, so a closed window is replaced by a new one, while a window that is still
            // open is focused and told to refresh its EmailList.
            if (batchControl != null && batchControl.IsLoaded)
            {
                batchControl.Focus();
                batchControl.NotifyPropertyChanged("EmailList");
            }
            else
            {
                // The new window is modeless and owned by the main window, so it stays above the
                // main window and closes with it.
                batchControl = new BatchControl
                {
                    Height = 500,
                    Width = 700,
                    Owner = this
                };
                batchControl.Show();
            }

        }
        public void DisableIpChange(string tooltip)
        {
            // ShowOnDisabled is needed because WPF does not show tooltips on disabled controls by
            // default; without it, the reason passed in would never appear.
            IPAddressSelector.IsEnabled = false;
            IPAddressSelector.ToolTip = tooltip;
            ToolTipService.SetShowOnDisabled(IPAddressSelector, true);
        }

        #endregion
    }
}
