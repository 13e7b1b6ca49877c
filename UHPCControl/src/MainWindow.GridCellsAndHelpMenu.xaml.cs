/*
 * Handles the main window's channel-grid cell events and its help, tools and exit commands. Cell
 * handlers read the Channel bound to the clicked or edited row. They open save or open dialogs for
 * the data-file and protocol columns and pass the chosen path to the backend communication
 * service, toggle append mode, filter typed characters and build tooltips. Two prompts offer to
 * reveal hidden chamber and EIS columns and save the column configuration after a yes. Command
 * handlers pair a CanExecute that gates availability with an Executed that opens manuals, external
 * applications or dialogs, and most of them log exceptions instead of rethrowing. OnClosed joins
 * several service singletons before the base close runs.
 */
using FirstFloor.ModernUI.Windows.Controls;
using System;
using System.Linq;
using System.Collections.Generic;
using UHPC_Control.Services;
using System.IO;
using System.Media;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using UHPC_Control.Models;
using UHPC_Control.Services.EISServices;
using Microsoft.Win32;
using UHPC_Control.Controls;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Controls.Primitives;

namespace UHPC_Control{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : ModernWindow, INotifyPropertyChanged{

        /// <summary>
        /// Offers to reveal the chamber name and chamber temperature columns. The first loop leaves
        /// flagChamberCols true only when neither column is configured as hidden. In that case
        /// nothing is hidden and the method returns. For example, if the name column is shown but
        /// the temperature column is hidden, the flag turns false and the method goes on. It
        /// returns again if any channel on any connected controller already has a chamber name. So
        /// the question is asked only when a column is hidden and no connected channel has a
        /// chamber name.
        /// </summary>
        private void MyDataGrid_AskAndShowThermalChamberColumns(){
            try{
                bool flagChamberCols = true;
                foreach(ColumnModel cm in columnsConfigurationModel.Columns){
                    if (!flagChamberCols)
                        break;
                    if (cm.ColumnName.Equals(GlobalData.ChamberNameColumnName) && cm.ShowCol == false){
                        flagChamberCols = false;
                        break;
                    } else if (cm.ColumnName.Equals(GlobalData.ChamberTempColumnName) && cm.ShowCol == false){
                        flagChamberCols = false;
                        break;
                    }
                }
                if (flagChamberCols)
                    return;

                foreach (MasterController mc in MasterControllerService.INSTANCE.ConnectedMasterControllers) {
                    foreach (Channel c in mc.channels) {
                        if (!String.IsNullOrEmpty(c.ChamberName))
                            return;
                    }
                }

                if (!DialogUtils.ShowModernDialogWithYesAndNo("Would you like to show the Chamber Name and Chamber Temperature columns in the channel grid?"))
                    return;

                // Each configured column is matched to a grid column whose header text contains
                // the configured name. First throws when no header matches. The catch below then
                // logs the error, and the configuration is not saved.
                foreach (ColumnModel cm in columnsConfigurationModel.Columns){
                    if (cm.ColumnName.Equals(GlobalData.ChamberNameColumnName)) {
                        ChannelGrid.Columns.First(gridColumn => gridColumn.Header != null && gridColumn.Header.ToString().Contains(cm.ColumnName)).Visibility = System.Windows.Visibility.Visible;
                        cm.ShowCol = true;
                    }
                    if (cm.ColumnName.Equals(GlobalData.ChamberTempColumnName)) {
                        ChannelGrid.Columns.First(gridColumn => gridColumn.Header != null && gridColumn.Header.ToString().Contains(cm.ColumnName)).Visibility = System.Windows.Visibility.Visible;
                        cm.ShowCol = true;
                    }
                }
                // Runs only after a yes answer, so the ShowCol flags changed above are passed to
                // the save helper together.
                HelperMethods.SaveColumnConfiguration(columnsConfigurationModel);
            }catch(Exception ex){
                LogService.WriteToErrorLog(GetType().ToString(), "MyDataGrid_AskAndShowThermalChamberColumns", ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// Follows the same pattern as the chamber prompt, but for the single EIS device column. It
        /// returns when that column is not configured as hidden. It also returns when any connected
        /// channel already has an EISColumnDisplayValue. Otherwise it asks, and on a yes it shows
        /// the matching grid column, sets ShowCol and saves the configuration.
        /// </summary>
        private void MyDataGrid_AskAndShowEISColumn(){
            try{
                bool eisColsFlag = true;
                foreach (ColumnModel cm in columnsConfigurationModel.Columns){
                    if (!eisColsFlag)
                        break;
                    if (cm.ColumnName.Equals(GlobalData.EISDeviceColumnName) && cm.ShowCol == false){
                        eisColsFlag = false;
                        break;
                    }
                }
                if (eisColsFlag)
                    return;

                foreach (MasterController mc in MasterControllerService.INSTANCE.ConnectedMasterControllers) {
                    foreach (Channel c in mc.channels) {
                        if (!String.IsNullOrEmpty(c.EISColumnDisplayValue))
                            return;
                    }
                }

                if (!DialogUtils.ShowModernDialogWithYesAndNo("Would you like to show the assigned EIS Device name column in the channel grid?"))
                    return;

                foreach (ColumnModel cm in columnsConfigurationModel.Columns){
                    if (cm.ColumnName.Equals(GlobalData.EISDeviceColumnName)) {
                        ChannelGrid.Columns.First(gridColumn => gridColumn.Header != null && gridColumn.Header.ToString().Contains(cm.ColumnName)).Visibility = System.Windows.Visibility.Visible;
                            cm.ShowCol = true;
                    }
                }
                HelperMethods.SaveColumnConfiguration(columnsConfigurationModel);
            } catch(Exception ex){
                LogService.WriteToErrorLog(GetType().ToString(), "MyDataGrid_AskAndShowEISColumn", ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// Copies the text from the editing TextBox into the row's Channel when a cell edit ends.
        /// Columns are identified by header text, checked in this order, so a header containing
        /// "Cap" is handled before the mass, area and cell ID checks. A header that matches none of
        /// these falls back to the column's display position: position 3 writes Description and
        /// position 4 writes Barcode. Columns without a header are left untouched. The text is
        /// stored as typed; this handler does no numeric check.
        /// </summary>
        private void ChannelGrid_CellEditEnding(object sender, DataGridCellEditEndingEventArgs e){
            Channel channel = e.Row.Item as Channel;
            TextBox cellTxt = e.EditingElement as TextBox;
            if (e.Column.Header != null) {
                if (e.Column.Header.ToString().Contains("Cap")){
                    channel.Cap = cellTxt.Text;
                } else if (e.Column.Header.ToString().Contains(GlobalData.MassColumnName)){
                    channel.Mass = cellTxt.Text;
                } else if (e.Column.Header.ToString().Contains(GlobalData.AreaColumnName)){
                    channel.Area = cellTxt.Text;
                } else if (e.Column.Header.ToString().Contains(GlobalData.CellIDColumnName)){
                    channel.CellID = cellTxt.Text;
                } else if (e.Column.DisplayIndex == 3){
                    channel.Description = cellTxt.Text;
                } else if (e.Column.DisplayIndex == 4){
                    channel.Barcode = cellTxt.Text;
                }
            }
        }

        /// <summary>
        /// Filters preview text input for cells of channels that are neither running nor suspended.
        /// The filter applies only to columns whose header contains Mass, Cap or Area. Any incoming
        /// character that is not a digit or '.' marks the event handled, so the text never reaches
        /// the cell. For example, typing "5" or "." passes, while "e" stops at the first non-digit
        /// and the whole input is blocked.
        /// </summary>
        private void cellInput(object sender, RoutedEventArgs e){
            DataGridCell cell = sender as DataGridCell;
            Channel dataContext = cell.DataContext as Channel;
            if (dataContext != null && cell.Column.Header != null && !dataContext.IsRunningOrSuspended ) {
                if ((cell.Column.Header.ToString().Contains("Mass")) || (cell.Column.Header.ToString().Contains("Cap")) || (cell.Column.Header.ToString().Contains("Area"))){
                    foreach (char c in (e as TextCompositionEventArgs).Text.ToString().ToCharArray()) {
                        if (!char.IsDigit(c) && c != '.') {
                            e.Handled = true;
                            return;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds the cell's tooltip from the channel's current values on every mouse-over, so it
        /// reflects changes made since the last hover. Only the data file, protocol file and
        /// channel notes columns get tooltips; they are matched by exact header text, not by
        /// Contains. An empty value clears any tooltip left from an earlier hover.
        /// </summary>
        private void cellMouseOver(object sender, RoutedEventArgs e){
            DataGridCell cell = sender as DataGridCell;
            Channel dataContext = cell?.DataContext as Channel;
            if (cell != null && dataContext != null && cell.Column != null && cell.Column.Header != null) {
                if (GlobalData.DataFileNameColumnName.Equals(cell.Column.Header.ToString())) {
                    if(!String.IsNullOrEmpty(dataContext.DataFileName)){
                        ToolTip toolTip = new ToolTip();
                        toolTip.Content = dataContext.DataFileName;
                        cell.ToolTip = toolTip;
                    } else
                        cell.ToolTip = null;
                } else if (GlobalData.ProtocolFileNameColumnName.Equals(cell.Column.Header.ToString())) {
                    // The protocol tooltip shows the full ProtocolFileNamePath rather than the
                    // short ProtocolFileName that the cell displays.
                    if(!String.IsNullOrEmpty(dataContext.ProtocolFileNamePath)){
                        ToolTip toolTip = new ToolTip();
                        toolTip.Content = dataContext.ProtocolFileNamePath;
                        cell.ToolTip = toolTip;
                    } else
                        cell.ToolTip = null;
                } else if (GlobalData.ChannelNotesColumnName.Equals(cell.Column.Header.ToString())) {
                    if (!String.IsNullOrEmpty(dataContext.ChannelNotes)){
                        ToolTip toolTip = new ToolTip();
                        toolTip.Content = dataContext.ChannelNotes;
                        cell.ToolTip = toolTip;
                    } else
                        cell.ToolTip = null;
                }
            }
        }

        /// <summary>
        /// Registers NoAlpha_Pasting as the DataObject pasting handler on the loaded element.
        /// Pasted text is then screened by the shared helper, in addition to cellInput's filter on
        /// typed characters.
        /// </summary>
        private void TextBox_Loaded(object sender, RoutedEventArgs e) {
            DataObject.AddPastingHandler(sender as DataGridCell, new DataObjectPastingEventHandler(NoAlpha_Pasting));
        }

        private void NoAlpha_Pasting(object sender, DataObjectPastingEventArgs e) {
            HelperMethods.NoAlpha_Pasting(sender, e);
        }

        /// <summary>
        /// Stores the right-clicked cell and its channel in window fields, so later handlers can
        /// read RightClickDataCell and RightClickChannel.
        /// </summary>
        private void cellRightClick(object sender, RoutedEventArgs e) {
            RightClickDataCell = sender as DataGridCell;
            RightClickChannel = RightClickDataCell.DataContext as Channel;
        }

        /// <summary>
        /// Dispatches a left click by exact column header, and only for channels that are neither
        /// running nor suspended. Before either file dialog opens, the grid selection is reduced to
        /// the clicked row, so selection-driven commands act on that one channel.
        /// </summary>
        private void cellLeftClick(object sender, RoutedEventArgs e){
            try{
                DataGridCell cell = sender as DataGridCell;
                Channel dataContext = cell.DataContext as Channel;
                var selectedChannelItemRow = (DataGridRow)ChannelGrid.ItemContainerGenerator.ContainerFromItem(dataContext);
                if (dataContext != null && cell.Column.Header != null && !dataContext.IsRunningOrSuspended ) {
                    if (GlobalData.DataFileNameColumnName.Equals(cell.Column.Header.ToString())){
                        ChannelGrid.UnselectAll();
                        selectedChannelItemRow.IsSelected = true;
                        // The dialog starts in the last valid data-file folder. If the channel
                        // already has a data file, it opens on that file's folder and file name
                        // instead.
                        String initialDirectory = HelperMethods.FetchValidLastDatafileLocation();
                        String fileName = null;
                        if (!String.IsNullOrEmpty(dataContext.DataFileName)) {
                            initialDirectory = Path.GetDirectoryName(dataContext.DataFileName);
                            fileName = Path.GetFileName(dataContext.DataFileName);
                        }
                        SaveFileDialog saveFileDialog = DialogUtils.getSaveFileDialog(GlobalData.CSVFilesFilter, "csv", initialDirectory, fileName);
                        // Only a confirmed dialog sends the path to the backend. If append mode is
                        // already on, the append values are then recomputed for the newly chosen
                        // file.
                        if (saveFileDialog.ShowDialog() == true) {
                            BackendCommunicationService.INSTANCE.SetDataFile(dataContext, saveFileDialog.FileName, ParentCaller.APP);
                            cell.Margin = new Thickness(2, 0, 2, 0);
                            if (dataContext.AppendDataFile)
                                AppendHelper.SetAppendDataValues(dataContext);
                        }
                        // This check sits outside the ShowDialog branch, so the folder is
                        // remembered whenever the dialog's FileName is non-empty, not only after a
                        // confirmed choice.
                        if (saveFileDialog.FileName != "")
                            ConfigurationModel.LoadedConfiguration.setLastDatafileLocation(Path.GetDirectoryName(saveFileDialog.FileName));
                    } else if (GlobalData.ProtocolFileNameColumnName.Equals(cell.Column.Header.ToString())){
                        ChannelGrid.UnselectAll();
                        selectedChannelItemRow.IsSelected = true;
                        // If the current protocol file lies under the default edited-protocol
                        // directory, it is not used as the starting point. The dialog then opens
                        // in the last valid protocol folder.
                        String initialDirectory = HelperMethods.FetchValidLastProtocolFileLocation();
                        String fileName = null;
                        if (!String.IsNullOrEmpty(dataContext.ProtocolFileNamePath) && 
                            !HelperMethods.PathContains(dataContext.ProtocolFileNamePath, GlobalData.DefaultEditedProtocolFileDirectory)) {
                            initialDirectory = Path.GetDirectoryName(dataContext.ProtocolFileNamePath);
                            fileName = Path.GetFileName(dataContext.ProtocolFileNamePath);
                        }
                        OpenFileDialog openFileDialog = DialogUtils.getOpenFileDialog("Protocol Files (*.pro2;*.pro1;*.pro)|*.pro2;*.pro1;*.pro", initialDirectory, fileName);
                        if (openFileDialog.ShowDialog() == true) {
                            // A file with an invalid extension ends the handler here. The backend
                            // call is skipped and the folder is not remembered.
                            if(!HelperMethods.isProtocolFileExtensionValid(openFileDialog.FileName)){return;}
                            // The backend returns an empty string on success. In that case the
                            // cell shows the file's short name and UpdateSelection runs. Any
                            // non-empty response resets the cell to the placeholder prompt.
                            String LoadProtocolResponseStr = BackendCommunicationService.INSTANCE.SetProtocolFile(dataContext, openFileDialog.FileName, ParentCaller.APP);
                            if (String.IsNullOrEmpty(LoadProtocolResponseStr)){ //validates if file loaded succesfully.
                                dataContext.ProtocolFileName = openFileDialog.SafeFileName;
                                UpdateSelection();
                            }
                            else
                                dataContext.ProtocolFileName = "Click to select protocol file...";
                            if(!string.IsNullOrEmpty(openFileDialog.FileName))
                                ConfigurationModel.LoadedConfiguration.setLastProtocolFileLocation(Path.GetDirectoryName(openFileDialog.FileName));
                        }
                    } else if (GlobalData.ChannelNotesColumnName.Equals(cell.Column.Header.ToString())) {
                        EditChannelNotesDialog(dataContext);
                    } else if (GlobalData.AppendDataColumnName.Equals(cell.Column.Header.ToString())){
                        // Flips append mode. When it turns on and the data file exists, append
                        // values are computed from that file; Item1 of the tuple returned by
                        // FileUtils.Exists is the existence flag. When it turns on and a file is
                        // named but not found, an error dialog explains why. Turning append mode
                        // off does nothing more.
                        dataContext.AppendDataFile = !dataContext.AppendDataFile;
                        if(dataContext.AppendDataFile && FileUtils.Exists(dataContext.DataFileName).Item1)
                            AppendHelper.SetAppendDataValues(dataContext);
                        else if (dataContext.AppendDataFile && !String.IsNullOrEmpty(dataContext.DataFileName))
                            DialogUtils.showModernErrorDialog("Append Data selected but selected datafile not found. This could be caused by UHPC Control automatically changing the channel number in filename. Consider reloading the datafile AFTER selecting Append Data to ensure the file name doesn't change. Alternatively disable Settings -> System Configuration -> Features -> Append Channel Number.");
                    }
                }
            } catch (Exception ex) {
                LogService.WriteToErrorLog("MainWindow", "cellLeftClick", ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// Builds a modal dialog with a multi-line, scrollable text box filled with the current
        /// notes. The notes are written to the channel and sent to MasterControllerService only
        /// when DialogResult is true. Cancel or closing leaves it false or null, and
        /// GetValueOrDefault treats both as false.
        /// </summary>
        private void EditChannelNotesDialog(Channel channel){
            try {
                Label channelNotesLabel = new Label {
                    Content = "Enter the channel notes below:",
                    FontWeight = FontWeights.Bold,
                    Margin = new Thickness(0, 10, 10, 10)
                };

                TextBox channelNotesTxt = new TextBox {
                    AcceptsReturn = true,
                    Width = 300,
                    Height = 100,
                    Text = channel.ChannelNotes,
                    HorizontalScrollBarVisibility = ScrollBarVisibility.Auto,
                    VerticalScrollBarVisibility = ScrollBarVisibility.Auto
                };

                StackPanel channelNotesStackPanel = new StackPanel {
                    Children = { channelNotesLabel, channelNotesTxt}
                };

                ModernDialog inputDialog = DialogUtils.getModernDialogWithCancel(channelNotesStackPanel);
                inputDialog.ShowDialog();
                if (!inputDialog.DialogResult.GetValueOrDefault())
                    return;

                channel.ChannelNotes = channelNotesTxt.Text;
                MasterControllerService.INSTANCE.SetChannelNotes(channel);
            } catch (Exception ex) {
                LogService.WriteToErrorLog(GetType().ToString(), "EditChannelNotesDialog", ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// Update checks are always available.
        /// </summary>
        private void CheckForUpdate_CanExecute(object sender, CanExecuteRoutedEventArgs e){
            try{
                e.CanExecute = true;
            } catch(Exception ex){
                LogService.WriteToErrorLog(GetType().ToString(), "CheckForUpdate_CanExecute", ex.Message, ex.StackTrace);
            }
        }

        private void CheckForUpdate_Executed(object sender, ExecutedRoutedEventArgs e){
            try{
                SoftwareUpdatesService.INSTANCE.ShowSoftwareUpdates();
            } catch(Exception ex){
                LogService.WriteToErrorLog(GetType().ToString(), "CheckForUpdate_Executed", ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// The chamber-assign command is enabled only when the loaded configuration lists at least
        /// one chamber. Returning early leaves CanExecute at its default of false, both for a null
        /// list and for an empty one.
        /// </summary>
        private void AssignWatlowChamber_CanExecute(object sender, CanExecuteRoutedEventArgs e){
            try{
                if (ConfigurationModel.LoadedConfiguration.ChambersList == null || ConfigurationModel.LoadedConfiguration.ChambersList.Count == 0)
                    return;
                e.CanExecute = true;
            } catch (Exception ex){
                LogService.WriteToErrorLog(GetType().ToString(), "AssignWatlowChamber_CanExecute", ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// Unassigning has no precondition and is always enabled.
        /// </summary>
        private void UnassignWatlowChamber_CanExecute(object sender, CanExecuteRoutedEventArgs e) {
            try {
                e.CanExecute = true;
            } catch (Exception ex) {
                LogService.WriteToErrorLog(GetType().ToString(), "UnassignWatlowChamber_CanExecute", ex.Message, ex.StackTrace);
            }
        }

        private void ContactUs_CanExecute(object sender, CanExecuteRoutedEventArgs e){
            try{
                e.CanExecute = true;
            } catch (Exception ex){
                LogService.WriteToErrorLog(GetType().ToString(), "ContactUs_CanExecute", ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// Shows a support dialog with two buttons. The first button's Click handler copies the
        /// support address to the clipboard. The same address appears in the wrapped dialog text.
        /// </summary>
        private void ContactUs_Executed(object sender, ExecutedRoutedEventArgs e) { 
            try{
                ModernDialog modernDialog = new ModernDialog();
                List<Button> buttons = new List<Button> {
                    DialogUtils.CreateDialogButton(modernDialog, "Copy Email", false),
                    DialogUtils.CreateDialogButton(modernDialog, "Close", true)
                };
                buttons[0].Click += (ss, ee) => {
                    Clipboard.SetText(GlobalData.UHPCCustomerSupportEmail);
                };
                modernDialog.Content = HelperMethods.GetTextBlockWithWrapping("For help and support please contact us at " + GlobalData.UHPCCustomerSupportEmail);
                DialogUtils.ShowCustomModernDialog(modernDialog, buttons);
            } catch(Exception ex){
                LogService.WriteToErrorLog(GetType().ToString(), "ContactUs_Executed", ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// Starts the update download directly. Unlike the command handlers, it has no try/catch.
        /// </summary>
        private void UpdateAvailableBtn_Clicked(object sender, RoutedEventArgs e){
            SoftwareUpdatesService.INSTANCE.DownloadLatestSoftwareUpdate();
        }

        private void Exit_CanExecute(object sender, CanExecuteRoutedEventArgs e){
            try {
                e.CanExecute = true;
            } catch (Exception ex) {
                LogService.WriteToErrorLog(GetType().ToString(), "Exit_CanExecute", ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// The application shuts down, with the given exit code, only if TryClose returns true.
        /// Otherwise the window stays open.
        /// </summary>
        private void Exit_Executed(object sender, ExecutedRoutedEventArgs e){
            try{
                if (TryClose())
                    Application.Current.Shutdown(110);
            } catch (Exception ex) {
                LogService.WriteToErrorLog(GetType().ToString(), "Exit_Executed", ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// Swaps the button background between two fixed green shades: one is set on hover and the
        /// other on leave.
        /// </summary>
        private void UpdateAvailableBtn_MouseHover(object sender, System.EventArgs e){
            (sender as Button).Background = new SolidColorBrush(Color.FromRgb(0, 128, 0));
        }

        private void UpdateAvailableBtn_MouseLeave(object sender, System.EventArgs e){
            (sender as Button).Background = new SolidColorBrush(Color.FromRgb(0, 167, 79));
        }

        private void UHPCProtocol_CanExecute(object sender, CanExecuteRoutedEventArgs e){
            try{
                e.CanExecute = true;
            } catch (Exception ex){
                LogService.WriteToErrorLog(GetType().ToString(), "UHPCProtocol_CanExecute", ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// Tries to launch the protocol application from the configured path, with the old default
        /// path as a fallback; no third candidate is given. If the launch fails, the user may
        /// browse for the executable. A browsed path that launches is stored as the new default, so
        /// later runs try it first. A browsed path that fails shows an error and is not stored.
        /// </summary>
        private void UHPCProtocol_Executed(object sender, ExecutedRoutedEventArgs e){
            try{
                if (!openApplication(ConfigurationModel.LoadedConfiguration.DefaultProtocolFilePath, GlobalData.DefaultProtocolOldFilePath, "")){
                    if (!DialogUtils.ShowModernDialogWithYesAndNo("Failed to locate the UHPC Protocol application. Would you like to browse to the installed the application?"))
                        return;

                    OpenFileDialog browseAndSaveFile = DialogUtils.getOpenFileDialog(null, null, null);
                    if (!browseAndSaveFile.ShowDialog().GetValueOrDefault())
                        return;

                    if (!openApplication(browseAndSaveFile.FileName, "",""))
                        DialogUtils.showModernErrorDialog("Failed to start process. Please contact VALTELIN for more details");
                    else
                        ConfigurationModel.LoadedConfiguration.setDefaultProtocolFilePath(browseAndSaveFile.FileName);
                }
            } catch (Exception ex) {
                LogService.WriteToErrorLog(GetType().ToString(), "UHPCProtocol_Executed", ex.Message, ex.StackTrace);
                DialogUtils.showModernErrorDialog("Problem loading UHPC Protocol.  Make sure the application is installed");
            }
        }

        private void SoftwareManual_CanExecute(object sender, CanExecuteRoutedEventArgs e){
            try{
                e.CanExecute = true;
            } catch (Exception ex){
                LogService.WriteToErrorLog(GetType().ToString(), "SoftwareManual_CanExecute", ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// Opens the software manual, which is resolved under Assets below
        /// Environment.CurrentDirectory, the process working directory. Unlike the other manual
        /// handlers, it calls Process.Start directly and reports a failure with a MessageBox rather
        /// than a modern dialog.
        /// </summary>
        private void SoftwareManual_Executed(object sender, ExecutedRoutedEventArgs e){
            string manualsPath = Environment.CurrentDirectory + "\\Assets\\UHPC Manuals\\valtelin-uhpc-software-manual.pdf";
            try{ System.Diagnostics.Process.Start(manualsPath); }
            catch (Exception ex) {
                LogService.WriteToErrorLog(GetType().ToString(), "SoftwareManual_Executed", ex.Message, ex.StackTrace);
                MessageBox.Show("Problem loading UHPC Control Users Manual.pdf.");
            }
        }

        private void GettingStarted_CanExecute(object sender, CanExecuteRoutedEventArgs e){
            try{
                e.CanExecute = true;
            } catch (Exception ex){
                LogService.WriteToErrorLog(GetType().ToString(), "GettingStarted_CanExecute", ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// Opens the getting-started PDF through HelperMethods.OpenFile. An exception here is only
        /// logged; no dialog is shown.
        /// </summary>
        private void GettingStarted_Executed(object sender, ExecutedRoutedEventArgs e){
            try {
                HelperMethods.OpenFile(Environment.CurrentDirectory + "\\Assets\\UHPC Manuals\\valtelin-uhpc-system-getting-started-first-test.pdf");
            } catch(Exception ex){
                LogService.WriteToErrorLog(GetType().ToString(), "GettingStarted_Executed", ex.Message, ex.StackTrace);
            }
        }

        private void HardwareManual_CanExecute(object sender, CanExecuteRoutedEventArgs e){
            try {
                e.CanExecute = true;
            } catch (Exception ex) {
                LogService.WriteToErrorLog(GetType().ToString(), "HardwareManual_CanExecute", ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// Opens the hardware user manual PDF the same way, and logs any exception without showing
        /// a dialog.
        /// </summary>
        private void HardwareManual_Executed(object sender, ExecutedRoutedEventArgs e){
            try {
                HelperMethods.OpenFile(Environment.CurrentDirectory + "\\Assets\\UHPC Manuals\\valtelin-uhpc-system-user-manual.pdf");
            } catch(Exception ex){
                LogService.WriteToErrorLog(GetType().ToString(), "HardwareManual_Executed", ex.Message, ex.StackTrace);
            }
        }

        private void ReleaseNotes_CanExecute(object sender, CanExecuteRoutedEventArgs e){
            try{
                e.CanExecute = true;
            } catch (Exception ex){
                LogService.WriteToErrorLog(GetType().ToString(), "ReleaseNotes_CanExecute", ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// Opens the release notes PDF the same way, and logs any exception without showing a
        /// dialog.
        /// </summary>
        private void ReleaseNotes_Executed(object sender, ExecutedRoutedEventArgs e){
            try{
                HelperMethods.OpenFile(Environment.CurrentDirectory + "\\Assets\\UHPC Manuals\\UHPC_Release_Notes.pdf");
            } catch(Exception ex){
                LogService.WriteToErrorLog(GetType().ToString(), "ReleaseNotes_Executed", ex.Message, ex.StackTrace);
            }
        }

        private void UHPCPlot_CanExecute(object sender, CanExecuteRoutedEventArgs e){
            try{
                e.CanExecute = true;
            } catch (Exception ex){
                LogService.WriteToErrorLog(GetType().ToString(), "UHPCPlot_CanExecute", ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// Works like the protocol launcher but tries three candidates: the configured path, a
        /// shortcut path and an old default path. A browsed path that launches is saved as the new
        /// default. The catch shows an error dialog but writes nothing to the error log.
        /// </summary>
        private void UHPCPlot_Executed(object sender, ExecutedRoutedEventArgs e){
            try{
                if (!openApplication(ConfigurationModel.LoadedConfiguration.DefaultPlotFilePath, GlobalData.DefaultPlotShortcutFilePath, GlobalData.DefaultPlotOldFilePath)){
                    if (!DialogUtils.ShowModernDialogWithYesAndNo("Failed to locate the UHPC Plot application. Would you like to browse to the installed the application?"))
                        return;

                    OpenFileDialog browseAndSaveFile = DialogUtils.getOpenFileDialog(null, null, null);
                    if (!browseAndSaveFile.ShowDialog().GetValueOrDefault())
                        return;

                    if (!openApplication(browseAndSaveFile.FileName, "", ""))
                        DialogUtils.showModernErrorDialog("Failed to start process. Please contact VALTELIN for more details");
                    else
                        ConfigurationModel.LoadedConfiguration.setDefaultPlotFilePath(browseAndSaveFile.FileName);
                }
            } catch {
                DialogUtils.showModernErrorDialog("Problem loading UHPC Plot.  Make sure the application is installed");
            }
        }

        /// <summary>
        /// Enabled when at least one selected channel's data file exists, and set to false
        /// explicitly otherwise. WPF re-queries CanExecute often, so file existence is checked on
        /// each requery. An exception leaves CanExecute at its previous value.
        /// </summary>
        private void OpenDataFileInPlot_CanExecute(object sender, CanExecuteRoutedEventArgs e){
            try{
                foreach (Channel c in selectedItems){
                    if (FileUtils.Exists(c.DataFileName).Item1){
                        e.CanExecute = true;
                        return;
                    }
                }
                e.CanExecute = false;
            } catch (Exception ex) {
                LogService.WriteToErrorLog(GetType().ToString(), "OpenDataFileInPlot_CanExecute", ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// Builds one argument string from the selected channels whose data files exist. Spaces in
        /// each path are replaced by a placeholder token, and each path is followed by a separator
        /// token. For example, "C:\a b.csv" and "C:\c.csv" give
        /// "C:\a%SPACEBAR_REPLACEMENT%b.csv%File_SEPERATOR%C:\c.csv%File_SEPERATOR%".
        /// </summary>
        private void OpenDataFileInPlot_Executed(object sender, ExecutedRoutedEventArgs e){
            try{
                StringBuilder commandLineArsg = new StringBuilder();
                foreach (Channel c in selectedItems){
                    if (FileUtils.Exists(c.DataFileName).Item1) {
                        commandLineArsg.Append(c.DataFileName.Replace(" ","%SPACEBAR_REPLACEMENT%")).Append("%File_SEPERATOR%");
                    }
                }
                // Only a non-empty string is sent. A status message under the selected
                // controller's system name goes out first, then the string is passed to the plot
                // communicator.
                if (!String.IsNullOrEmpty(commandLineArsg.ToString())) {
                    LogService.SendCommunicationMessage(MasterControllerService.INSTANCE.GetSelectedMasterController().GetSystemName(), "Opening files in Plot. This may take a few seconds.");
                    UHPCPlotCommunicator.INSTANCE.OpenFilesInPlot(commandLineArsg.ToString());
                }
            } catch (Exception ex) {
                DialogUtils.showModernErrorDialog("Exception occurred while opening plot with selected data files. Check logs for more details.");
                LogService.WriteToErrorLog(GetType().ToString(), "OpenDataFileInPlot_Executed", "Exception occurred while opening plot with selected data files. Error Message: "+ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// Uses the same rule as the plot command: the command is enabled when any selected
        /// channel's data file exists.
        /// </summary>
        private void OpenDataFilesLocation_CanExecute(object sender, CanExecuteRoutedEventArgs e) {
            try {
                foreach (Channel c in selectedItems) {
                    if (FileUtils.Exists(c.DataFileName).Item1) {
                        e.CanExecute = true;
                        return;
                    }
                }
                e.CanExecute = false;
            } catch (Exception ex) {
                LogService.WriteToErrorLog(GetType().ToString(), "OpenDataFilesLocation_CanExecute", ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// Opens Explorer with the first existing data file selected, using the "/select,"
        /// argument. Later files in the same folder are skipped. Each later file in a different
        /// folder shows the error dialog again, so three files in three folders produce two
        /// dialogs.
        /// </summary>
        private void OpenDataFilesLocation_Executed(object sender, ExecutedRoutedEventArgs e) {
            try {
                String selectedFolderPath = String.Empty;
                foreach (Channel c in selectedItems) {
                    if (FileUtils.Exists(c.DataFileName).Item1 && !String.IsNullOrEmpty(c.DataFileName)) {
                        if (String.IsNullOrEmpty(selectedFolderPath)) {
                            selectedFolderPath = Path.GetDirectoryName(c.DataFileName);
                            System.Diagnostics.Process.Start("explorer.exe", "/select,\""+c.DataFileName+"\"");
                        }else if (Path.GetDirectoryName(c.DataFileName) != selectedFolderPath ) {
                            DialogUtils.showModernErrorDialog("More than one folder found for selected data files. Opening the first folder only.");
                        }
                    }
                }
            } catch (Exception ex) {
                DialogUtils.showModernErrorDialog("Exception occurred while opening data file location with selected data files. Check logs for more details.");
                LogService.WriteToErrorLog(GetType().ToString(), "OpenDataFilesLocation_Executed", "Exception occurred while opening data file location with selected data files. Error Message: " + ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// Calls Join on five service singletons in a fixed order before base.OnClosed. Each Join
        /// finishes before the next starts, and none of these calls is wrapped in a try/catch.
        /// </summary>
        protected override void OnClosed(EventArgs e){
            UHPCPlotCommunicator.INSTANCE.Join();
            SoftwareUpdatesService.INSTANCE.Join();
            MailService.INSTANCE.Join();
            EISCommunicationService.INSTANCE.Join();
            ChannelControlService.INSTANCE.Join();

            base.OnClosed(e);
        }

        private void DataFileBackupLocation_CanExecute(object sender, CanExecuteRoutedEventArgs e){
            try {
                e.CanExecute = true;
            } catch (Exception ex) {
                LogService.WriteToErrorLog(GetType().ToString(), "DataFileBackupLocation_CanExecute", ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// The variable starts as the default backup directory. If looking up the selected
        /// controller fails, the log and error message still name a folder. On success it is
        /// replaced by the controller's cellBackupDirectory, which is then opened in Explorer.
        /// </summary>
        private void DataFileBackupLocation_Executed(object sender, ExecutedRoutedEventArgs e){
            string cellBackupDirectoryLocation = GlobalData.DefaultCellBackupDirectory;
            try {
                cellBackupDirectoryLocation = MasterControllerService.INSTANCE.GetSelectedMasterController().cellBackupDirectory;
                System.Diagnostics.Process.Start("explorer.exe", cellBackupDirectoryLocation);
            } catch (Exception ex) {
                LogService.WriteToErrorLog(GetType().ToString(), "DataFileBackupLocation_Executed", "Exception while trying to open folder: " + cellBackupDirectoryLocation + ", Error message: " + ex.Message, ex.StackTrace);
                DialogUtils.showModernErrorDialog("Unable to open the downloaded location, check in "+ cellBackupDirectoryLocation);
            }
        }
    }
}
