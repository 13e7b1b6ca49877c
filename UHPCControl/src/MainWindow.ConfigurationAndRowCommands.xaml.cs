/*
 * Routed-command handlers for the main window's channel grid, its context menu and the
 * configuration dialogs. The column and startup configuration commands open modal dialogs and then
 * apply the results to the grid, the IP selector and the email column. The context menu opening
 * handler decides which menu items show and sets the Clear Cell item's header. ClearCell_Executed
 * later switches on that header text, so the context menu must open before that command runs. The
 * selection-based commands read the shared selectedItems, firstChannelSelected and
 * RightClickDataCell state, and each command logs and swallows any exception rather than letting
 * it reach WPF.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Resources;
using System.Windows.Shell;
using UHPC_Control.Services;
using UHPC_Control.UserControls;
using UHPC_Control;
using FirstFloor.ModernUI.Windows.Controls;
using Newtonsoft.Json;
using System.IO.Ports;
using System.Windows.Controls.Primitives;
using System.Diagnostics;
using Microsoft.Win32;
using FirstFloor.ModernUI.Presentation;
using System.Runtime.CompilerServices;
using Newtonsoft.Json.Linq;
using System.Configuration;

namespace UHPC_Control {
    public partial class MainWindow : ModernWindow, INotifyPropertyChanged {
        /// <summary>
        /// The tooltip is cleared in the same step that enables the selector, so the enabled
        /// selector keeps no tooltip.
        /// </summary>
        public void EnableIpChange() {
            IPAddressSelector.IsEnabled = true;
            IPAddressSelector.ToolTip = null;
        }

        /// <summary>
        /// Always enabled; the try/catch only logs.
        /// </summary>
        private void ColumnConfig_CanExecute(object sender, CanExecuteRoutedEventArgs e) {
            try {
                e.CanExecute = true;
            } catch (Exception ex) { LogService.WriteToErrorLog(GetType().ToString(), "ColumnConfig_CanExecute", ex.Message, ex.StackTrace); }
        }

        /// <summary>
        /// On OK, each edited column is mapped back to its live grid column and gets visibility,
        /// header text and display position. Widths change only after a reset. The edited list then
        /// replaces the model and is saved. Any failure shows an error dialog instead of saving.
        /// </summary>
        private void ColumnConfig_Executed(object sender, ExecutedRoutedEventArgs e) {
            try {
                ConfigureColumns c = new ConfigureColumns(columnsConfigurationModel.Columns);
                ModernDialog columnConfigDialog = new ModernDialog {
                    Content = c,
                };
                columnConfigDialog.Buttons = new Button[] { columnConfigDialog.OkButton, columnConfigDialog.CancelButton };
                columnConfigDialog.ShowDialog();

                // Cancel, or closing without a result, leaves both the grid and the saved
                // configuration untouched.
                if (!columnConfigDialog.DialogResult.HasValue || columnConfigDialog.DialogResult.Value == false)
                {
                    return;
                }

                foreach (ColumnModel newColumn in c.Cols)
                {
                    // The grid column is found through the old name because this dialog may have
                    // renamed it. If no old column has that ID, oldColumn is null and the lookup
                    // throws, which ends in the catch and error dialog.
                    ColumnModel oldColumn = this.columnsConfigurationModel.Columns.FirstOrDefault(oldColumnValues => oldColumnValues.ID == newColumn.ID);
                    // Matching uses substring containment and takes the first grid column whose
                    // header contains the old name. First throws when none matches, which also
                    // lands in the catch.
                    DataGridColumn ChannelGridColumn = this.ChannelGrid.Columns.First(gridColumn => gridColumn.Header != null && gridColumn.Header.ToString().Contains(oldColumn.ColumnName));
                    ChannelGridColumn.Visibility = newColumn.ShowCol ? Visibility.Visible : Visibility.Hidden;
                    ChannelGridColumn.Header = newColumn.ColumnName;
                    ChannelGridColumn.DisplayIndex = newColumn.DefaultPos;

                    // Without a reset, any widths the user set by dragging are kept.
                    if (c.WasResetCalled)
                    {
                        if (newColumn.IsColWidthFixed)
                        {
                            // A fixed column with no stored width falls back to 200. For example,
                            // ColWidth 0 gives 200 and ColWidth 120 gives 120.
                            ChannelGridColumn.Width = newColumn.ColWidth != 0 ? newColumn.ColWidth : 200;
                        }
                        else
                        {
                            // Setting 0 first makes the assignment of Auto a real property change,
                            // even when the width is already Auto. This makes the grid size the
                            // column to its content again.
                            ChannelGridColumn.Width = 0;
                            ChannelGridColumn.Width = DataGridLength.Auto;
                        }
                    }
                }
                // The model list is replaced only after the loop, because the loop needs the old
                // names to find renamed headers.
                columnsConfigurationModel.Columns = c.Cols.ToList();
                HelperMethods.SaveColumnConfiguration(columnsConfigurationModel);
            }
            catch (Exception ex)
            {
                // A fixed message is logged in place of ex.Message.
                LogService.WriteToErrorLog(GetType().ToString(), "ColumnConfig_Executed", "Error saving Column Configuration", ex.StackTrace);
                DialogUtils.showModernErrorDialog("Error saving Column Configuration, try resetting configuration before trying again.");
            }
        }

        /// <summary>
        /// Always enabled.
        /// </summary>
        private void StartupConfiguration_CanExecute(object sender, CanExecuteRoutedEventArgs e) {
            try {
                e.CanExecute = true;
            } catch (Exception ex) { LogService.WriteToErrorLog(GetType().ToString(), "StartupConfiguration_CanExecute", ex.Message, ex.StackTrace); }
        }

        private void StartupConfiguration_Executed(object sender, ExecutedRoutedEventArgs e) {
            try {
                OpenStartupConfiguration();
            } catch (Exception ex) { LogService.WriteToErrorLog(GetType().ToString(), "StartupConfiguration_Executed", ex.Message, ex.StackTrace); }
        }

        /// <summary>
        /// Opens the modal startup configuration. The optional arguments preopen the email section
        /// or IP editing. Afterwards it refreshes the grid and IP selector to match the new
        /// configuration.
        /// </summary>
        public void OpenStartupConfiguration(bool goToEmailNotifications = false, string goToEditIPAddress = null) 
        {
            try
            {
                StartUpConfiguration up = new StartUpConfiguration();
                // The snapshot is taken before the dialog so that the DisableTempLimit comparison
                // below sees the value from before the edit.
                ConfigurationModel oldConfig = ConfigurationModel.LoadedConfiguration.Copy();
                up.Owner = this;

                // When both arguments are given, the email notifications jump wins and the IP
                // address is ignored.
                if (goToEmailNotifications)
                {
                    up.configurationModel.EmailNotificationsSelected = true;
                    up.UseCustomSMTPServerHelp_Click(null, null);
                }
                else if (!String.IsNullOrEmpty(goToEditIPAddress))
                {
                    up.configurationModel.IPAddress = goToEditIPAddress;
                    up.EditIPBtn_Click(null, null);
                }

                // Both branches differ only in width: 550 once the main window is initialized, 600
                // before.
                if (MainWindowInitialized)
                {
                    up.Height = 950;
                    up.Width = 550;
                    up.ShowDialog();
                }
                else
                {
                    up.Height = 950;
                    up.Width = 600;
                    up.ShowDialog();
                }

                // The IP list and column zero are refreshed only when ReconfigureIPAddresses
                // reports true.
                if (MasterControllerService.INSTANCE.ReconfigureIPAddresses()) {
                    UpdateSelectedIPList();
                    UpdateDataGridColumnZero();
                }

                // The prompt appears only on a false-to-true change of DisableTempLimit. Leaving
                // it disabled, or enabling the limit again, does not prompt.
                if (!oldConfig.DisableTempLimit && ConfigurationModel.LoadedConfiguration.DisableTempLimit)
                {
                    MyDataGrid_AskAndHideTemperatureColumn();
                }

                // This runs on every close, including cancel, so the combo choices follow whatever
                // email list is now loaded.
                RefreshEmailNotificationsColumn();
            }
            catch (Exception ex)
            {
                LogService.WriteToErrorLog(GetType().ToString(), "StartupConfiguration_Executed", "Error opening System Configuration: " + ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// Rebuilds the choices of the email combo column. The choices are the configured addresses
        /// followed by "All" and "None", so two addresses give four entries. The column is found by
        /// an exact header match, so after a rename through column configuration nothing is
        /// updated.
        /// </summary>
        public void RefreshEmailNotificationsColumn()
        {
            try
            {
                var emailColumn = this.ChannelGrid.Columns
                .OfType<FirstFloor.ModernUI.Windows.Controls.DataGridComboBoxColumn>()
                .FirstOrDefault(c => c.Header?.ToString() == "Email Notifications");

                if (emailColumn != null)
                {
                    // ToList builds a new list, so adding the two extra entries does not change
                    // the configuration's own address list.
                    List<string> itemsSource = ConfigurationModel.LoadedConfiguration.EmailAddressList.ToList();
                    itemsSource.Add("All");
                    itemsSource.Add("None");
                    emailColumn.ItemsSource = itemsSource;
                }
            }
            catch (Exception ex)
            {
                LogService.WriteToErrorLog(GetType().ToString(), "RefreshEmailNotificationsColumn", ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// Raises change notifications for the bound IP properties, then reselects the current
        /// master controller's address in the selector.
        /// </summary>
        public void UpdateSelectedIPList()
        {
            try
            {
                NotifyPropertyChanged("IPAddressList");
                NotifyPropertyChanged("_IPAddress");

                ComboBox IPAddressComboBox = (ComboBox)FindName("IPAddressSelector");
                if (IPAddressComboBox != null)
                {
                    // Clearing to null first makes the next assignment a change even when the
                    // address equals the previous selection, so the combo box selects it again.
                    IPAddressComboBox.SelectedItem = null;
                    IPAddressComboBox.SelectedItem =  MasterControllerService.INSTANCE.GetSelectedMasterController().masterControllerAddress;
                }
                   
            } catch (Exception ex)
            {
                LogService.WriteToErrorLog(GetType().ToString(), "UpdateSelectedIPList", "Error updating IP Address List Display: " + ex.Message, ex.StackTrace);
            }
        }

        private void ControlDiagnostics_CanExecute(object sender, CanExecuteRoutedEventArgs e) {
            try {
                e.CanExecute = true;
            } catch (Exception ex) { LogService.WriteToErrorLog(GetType().ToString(), "ControlDiagnostics_CanExecute", ex.Message, ex.StackTrace); }
        }

        /// <summary>
        /// Diagnostics open for whichever master controller is currently selected.
        /// </summary>
        private void ControlDiagnostics_Executed(object sender, ExecutedRoutedEventArgs e) {
            try {
                MasterControllerService.INSTANCE.GetSelectedMasterController().DiagnosticsControlService.OpenWindow();
            } catch (Exception ex) { LogService.WriteToErrorLog(GetType().ToString(), "ControlDiagnostics_Executed", ex.Message, ex.StackTrace); }
        }

        /// <summary>
        /// Shows the IPv4 network view with a custom OK button that closes the dialog only when
        /// validation succeeds. Otherwise the message shows in red and the dialog stays open.
        /// Cancel uses the dialog's own button.
        /// </summary>
        private void NetworkIPV4_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            try
            {
                NetworkIPV4View networkIPV4View = new NetworkIPV4View();
                ModernDialog dlg = new ModernDialog
                {
                    Content = networkIPV4View,
                };
                Button okBtn = new Button() { Content = "OK", IsDefault = true, IsCancel = false };
                okBtn.Click += (object ss, RoutedEventArgs ee) =>
                {
                    // A null or empty return means the values were validated and saved. Any other
                    // text is the message to show.
                    string s = networkIPV4View.ValidateAndSave();
                    if (string.IsNullOrEmpty(s))
                    {
                        dlg.DialogResult = true;
                        dlg.Close();
                    }
                    else
                    {
                        networkIPV4View.statusText.Text = s;
                        networkIPV4View.statusText.Foreground = Brushes.Red;

                    }
                };
                dlg.Buttons = new Button[] { okBtn, dlg.CancelButton };
                dlg.ShowDialog();
            }
            catch (Exception ex) { LogService.WriteToErrorLog(GetType().ToString(), "NetworkIPV4_Executed", ex.Message, ex.StackTrace); }
        }

        /// <summary>
        /// Lets the user pick CSV files, starting in the last valid data file folder, and opens the
        /// analysis window over them as a modal child of this window.
        /// </summary>
        private void AnalyzeDatafiles_Executed(object sender, ExecutedRoutedEventArgs e) {
            try {
                OpenFileDialog ofd = DialogUtils.getOpenFilesDialog(GlobalData.CSVFilesFilter, HelperMethods.FetchValidLastDatafileLocation());;
                // ShowDialog returns a nullable bool, so comparing with true excludes both cancel
                // and a null result.
                if (ofd.ShowDialog() == true && ofd.FileNames != null && ofd.FileNames.Count() > 0) {
                    var w = new AnalyzeDatafiles(ofd.FileNames.ToList()) {
                        Height = 1000,
                        Width = 1200,
                        Owner = this
                    };
                    w.ShowDialog();
                }
            } catch (Exception ex) { LogService.WriteToErrorLog(GetType().ToString(), "AnalyzeDatafiles_Executed", ex.Message, ex.StackTrace); }
        }

        /// <summary>
        /// CanExecute stays at its default false for an empty selection. It becomes true as soon as
        /// any selected channel is running or suspended, or has a data file that exists.
        /// </summary>
        private void AnalyzeSelectedDatafiles_CanExecute(object sender, CanExecuteRoutedEventArgs e) {
            try {
                if (selectedItems == null || selectedItems.Count == 0) {
                    return;
                }
                foreach (Channel ch in selectedItems) {
                    // Item1 of the tuple is used as the existence flag. Running or suspended
                    // channels skip the file check because of the short circuit.
                    if (ch.IsRunningOrSuspended || FileUtils.Exists(ch.DataFileName).Item1) {
                        e.CanExecute = true;
                        return;
                    }
                }
            } catch (Exception ex) { LogService.WriteToErrorLog(GetType().ToString(), "ControlDiagnostics_CanExecute", ex.Message, ex.StackTrace); }
        }

        /// <summary>
        /// The data file of a running or suspended channel is included without any existence check.
        /// Other channels are included only when File.Exists finds their file.
        /// </summary>
        private void AnalyzeSelectedDatafiles_Executed(object sender, ExecutedRoutedEventArgs e) {
            try {
                List<string> datafileNames = new List<string>();
                if (selectedItems == null || selectedItems.Count == 0)
                {
                    return;
                }
                foreach (Channel ch in selectedItems) {
                    if (ch.IsRunningOrSuspended || File.Exists(ch.DataFileName)) {
                        datafileNames.Add(ch.DataFileName);
                    }
                }
                // The window opens only when at least one file name was collected.
                if (datafileNames != null && datafileNames.Count > 0) {
                    var w = new AnalyzeDatafiles(datafileNames) {
                        Height = 1000,
                        Width = 1200,
                        Owner = this
                    };
                    w.ShowDialog();
                }
            } catch (Exception ex) { LogService.WriteToErrorLog(GetType().ToString(), "AnalyzeDatafiles_Executed", ex.Message, ex.StackTrace); }
        }

        /// <summary>
        /// Always enabled.
        /// </summary>
        private void BatchControl_CanExecute(object sender, CanExecuteRoutedEventArgs e) {
            try {
                e.CanExecute = true;
            } catch (Exception ex) { LogService.WriteToErrorLog(GetType().ToString(), "BatchControl_CanExecute", ex.Message, ex.StackTrace); }
        }

        /// <summary>
        /// Forwards to the click handler with null event arguments.
        /// </summary>
        private void BatchControl_Executed(object sender, ExecutedRoutedEventArgs e) {
            try {
                BatchControl_Click(sender, null);
            } catch (Exception ex) { LogService.WriteToErrorLog(GetType().ToString(), "BatchControl_Executed", ex.Message, ex.StackTrace); }
        }
        
        /// <summary>
        /// With hidden true, every selection-dependent item collapses, while BatchControlMenuItem
        /// and ClearCellMenuItem are left as they are. With false, the always-applicable items are
        /// shown and the conditional items are collapsed. ChannelGrid_ContextMenuOpening turns
        /// those conditional items back on per selected channel.
        /// </summary>
        private void SetChannelGridDefaultVisibilities(bool hidden) {
            if (hidden) {
                ClearSelectedRowsMenuItem.Visibility = Visibility.Collapsed;
                ResetSelectedRowsMenuItem.Visibility = Visibility.Collapsed;
                DeselectRowsMenuItem.Visibility = Visibility.Collapsed;
                AssignEISDeviceMenuItem.Visibility = Visibility.Collapsed;
                UnassignEISDeviceMenuItem.Visibility = Visibility.Collapsed;
                AssignThermalChamberMenuItem.Visibility= Visibility.Collapsed;
                LinkTemperaturesMenuItem.Visibility= Visibility.Collapsed;
                UnlinkTemperaturesMenuItem.Visibility = Visibility.Collapsed;
                LinkVoltagesMenuItem.Visibility = Visibility.Collapsed;
                UnlinkVoltagesMenuItem.Visibility = Visibility.Collapsed;
                DisableChannelMenuItem.Visibility = Visibility.Collapsed;
                EnableChannelMenuItem.Visibility = Visibility.Collapsed;
                DisableChannelTemperatureMenuItem.Visibility = Visibility.Collapsed;
                EnableChannelTemperatureMenuItem.Visibility = Visibility.Collapsed;
                OpenDataFilesInPlotMenuItem.Visibility = Visibility.Collapsed;
                OpenDataFilesLocationMenuItem.Visibility = Visibility.Collapsed;
                UnassignThermalChamberMenuItem.Visibility = Visibility.Collapsed;
                return;
            }
            //Show all context menu options
            BatchControlMenuItem.Visibility = Visibility.Visible;
            ClearSelectedRowsMenuItem.Visibility = Visibility.Visible;
            ResetSelectedRowsMenuItem.Visibility = Visibility.Visible;
            DeselectRowsMenuItem.Visibility = Visibility.Visible;
            AssignEISDeviceMenuItem.Visibility = Visibility.Visible;
            AssignThermalChamberMenuItem.Visibility = Visibility.Visible;
            LinkTemperaturesMenuItem.Visibility = Visibility.Visible;
            LinkVoltagesMenuItem.Visibility = Visibility.Visible;
            //Hide not applicable options
            OpenDataFilesInPlotMenuItem.Visibility = Visibility.Collapsed;
            OpenDataFilesLocationMenuItem.Visibility = Visibility.Collapsed;
            ClearCellMenuItem.Visibility = Visibility.Visible;
            DisableChannelMenuItem.Visibility = Visibility.Collapsed;
            EnableChannelMenuItem.Visibility = Visibility.Collapsed;
            DisableChannelTemperatureMenuItem.Visibility = Visibility.Collapsed;
            EnableChannelTemperatureMenuItem.Visibility = Visibility.Collapsed;
            UnlinkVoltagesMenuItem.Visibility = Visibility.Collapsed;
            UnlinkTemperaturesMenuItem.Visibility = Visibility.Collapsed;
            UnassignThermalChamberMenuItem.Visibility = Visibility.Collapsed;
            UnassignEISDeviceMenuItem.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// Recomputes the menu each time it opens. The defaults are restored first because the
        /// channel loop below only ever makes items visible; without the reset, items from an
        /// earlier opening would stay visible.
        /// </summary>
        private void ChannelGrid_ContextMenuOpening(object sender, ContextMenuEventArgs e) {
            try {
                SetChannelGridDefaultVisibilities(false);

                // A sender that is not a DataGrid leaves the default visibilities.
                if (!(sender is DataGrid dataGrid)) {
                    return;
                }

                DependencyObject parent = e.OriginalSource as DependencyObject;
                // Walks up the visual tree from the clicked element to the enclosing cell, so a
                // click on text inside a cell still finds its column.
                while (parent != null && !(parent is DataGridCell)) {
                    parent = VisualTreeHelper.GetParent(parent);
                }

                DataGridColumn column = null;

                if (parent is DataGridCell cell) {
                    column = cell.Column;
                } 

                // A right click outside any cell, or on a column with no header, offers no Clear
                // item.
                if (column == null || column.Header == null) {
                    ClearCellMenuItem.Visibility = Visibility.Collapsed;
                }
                else
                {
                    // These labels are the keys ClearCell_Executed switches on, so both switches
                    // must change together. A header renamed through column configuration falls to
                    // the default and hides the item.
                    switch (column.Header.ToString())
                    {
                        case "Mass (g)":
                            ClearCellMenuItem.Header = "Clear Mass";
                            break;
                        case "Cap. (Ah)":
                            ClearCellMenuItem.Header = "Clear Capacity";
                            break;
                        case "Area (cm2)":
                            ClearCellMenuItem.Header = "Clear Area";
                            break;
                        case "Protocol File Name":
                            ClearCellMenuItem.Header = "Clear Protocol File";
                            break;
                        case "Data File Name":
                            ClearCellMenuItem.Header = "Clear Data File";
                            break;
                        case "Chamber Name":
                            ClearCellMenuItem.Header = "Clear Assigned Chamber";
                            break;
                        case "Channel Notes":
                            ClearCellMenuItem.Header = "Clear Channel Notes";
                            break;
                        case "Description":
                            ClearCellMenuItem.Header = "Clear Description";
                            break;
                        case "Barcode":
                            ClearCellMenuItem.Header = "Clear Barcode";
                            break;
                        case "Cell ID":
                            ClearCellMenuItem.Header = "Clear Cell ID";
                            break;
                        default:
                            ClearCellMenuItem.Visibility = Visibility.Collapsed;
                            break;
                    }
                }

                // With no selection, the selection-dependent items collapse. The Clear item keeps
                // the state set above.
                if (selectedItems == null || selectedItems.Count == 0)
                {
                    SetChannelGridDefaultVisibilities(true);
                    return;
                }
                // Linking needs at least two selected channels.
                if (selectedItems.Count <= 1)
                {
                    LinkVoltagesMenuItem.Visibility = Visibility.Collapsed;
                    LinkTemperaturesMenuItem.Visibility = Visibility.Collapsed;
                }
                // Assigning a chamber is offered only when chambers are configured.
                if (ConfigurationModel.LoadedConfiguration.ChambersList == null ||ConfigurationModel.LoadedConfiguration.ChambersList.Count == 0)
                {
                    AssignThermalChamberMenuItem.Visibility = Visibility.Collapsed;
                }

                // One qualifying channel is enough to show an item, so a mixed selection can show
                // both Enable and Disable.
                foreach (Channel ch in selectedItems) {
                    if (!String.IsNullOrEmpty(ch.ChamberName))
                    {
                        UnassignThermalChamberMenuItem.Visibility = Visibility.Visible;
                    }
                    if (ch.EisDevice != null)
                    {
                        UnassignEISDeviceMenuItem.Visibility = Visibility.Visible;
                    }
                    if (FileUtils.Exists(ch.DataFileName).Item1)
                    {
                        OpenDataFilesInPlotMenuItem.Visibility = Visibility.Visible;
                        OpenDataFilesLocationMenuItem.Visibility = Visibility.Visible;
                    }
                    if (!ch.IsEnabled)
                    {
                        EnableChannelMenuItem.Visibility = Visibility.Visible;
                    }
                    else
                    {
                        DisableChannelMenuItem.Visibility = Visibility.Visible;
                    }
                    if (ch.IsTemperatureDisabled(true))
                    {
                        EnableChannelTemperatureMenuItem.Visibility = Visibility.Visible;
                    }
                    else
                    {
                        DisableChannelTemperatureMenuItem.Visibility = Visibility.Visible;
                    }
                    if (ch.LinkedVoltChannelList != null && ch.LinkedVoltChannelList.Count > 0)
                    {
                        // A channel that is a voltage reference but not a base does not by itself
                        // make Unlink Voltages appear.
                        if (ch.IsVoltBase || !ch.IsVoltReference)
                        {
                            UnlinkVoltagesMenuItem.Visibility = Visibility.Visible;
                        }
                    }
                    // A temperature anchor qualifies even with an empty link list.
                    if ((ch.LinkedTempChannelList != null && ch.LinkedTempChannelList.Count > 0) || ch.IsTempAnchor)
                    {
                        UnlinkTemperaturesMenuItem.Visibility = Visibility.Visible;
                    }
                }
            } 
            catch (Exception ex) { LogService.WriteToErrorLog(GetType().ToString(), "ChannelGrid_ContextMenuOpening", ex.Message, ex.StackTrace); }
        }

        /// <summary>
        /// Leaves CanExecute unchanged when no cell was right-clicked. Otherwise it requires a
        /// channel row, a headed column and a channel that is neither running nor suspended.
        /// </summary>
        private void ClearCell_CanExecute(object sender, CanExecuteRoutedEventArgs e) {
            try {
                if (RightClickDataCell != null) {
                    DataGridCell cell = RightClickDataCell;
                    var ch = cell.DataContext as Channel;
                    if (ch != null && cell.Column.Header != null && !ch.IsRunningOrSuspended) {
                        e.CanExecute = true;
                    } else {
                        e.CanExecute = false;
                    }
                }
            } catch (Exception ex) { LogService.WriteToErrorLog(GetType().ToString(), "ClearCell_CanExecute", ex.Message, ex.StackTrace); }
        }

        /// <summary>
        /// Repeats the CanExecute guard, then acts on the label set when the context menu last
        /// opened. InError is cleared even when the label matches no case. Numeric fields reset to
        /// "1.000" and file fields to their prompt text rather than to blank values.
        /// </summary>
        private void ClearCell_Executed(object sender, ExecutedRoutedEventArgs e) {
            try {
                // When no cell was right-clicked, cell is null and the member access throws, which
                // is logged.
                DataGridCell cell = RightClickDataCell;
                var ch = cell.DataContext as Channel;
                if (ch != null && cell.Column.Header != null && !ch.IsRunningOrSuspended) {
                    ch.InError = false;
                    switch (ClearCellMenuItem.Header.ToString()) {
                        case "Clear Mass":
                            ch.Mass = "1.000";
                            break;
                        case "Clear Capacity":
                            ch.Cap = "1.000";
                            break;
                        case "Clear Area":
                            ch.Area = "1.000";
                            break;
                        case "Clear Protocol File":
                            ch.ProtocolFileNamePath = "";
                            ch.ProtocolFileName = "Click to select protocol file...";
                            ch.Protocol = null;
                            ch.ProtocolNoLoops = null;
                            break;
                        case "Clear Data File":
                            ch.DataFileName = "";
                            ch.DataFileNameNoPath = "Click to select data file...";
                            break;
                        case "Clear Assigned Chamber":
                            ch.ChamberName = String.Empty;
                            // The name is cleared before the service call so that the update sees
                            // the empty chamber name.
                            MasterControllerService.INSTANCE.UpdateChamberName(new List<Channel>() { ch });
                            ch.ChamberTempValue = GlobalData.IdleValue;
                            break;
                        case "Clear Channel Notes":
                            ch.ChannelNotes = "Edit channel Notes...";
                            break;
                        case "Clear Description":
                            ch.Description = "Enter description here...";
                            break;
                        case "Clear Barcode":
                            ch.Barcode = String.Empty;
                            break;
                        case "Clear Cell ID":
                            ch.CellID = String.Empty;
                            break;
                        default:
                            break;
                    }
                }
            } catch (Exception ex) { LogService.WriteToErrorLog(GetType().ToString(), "ClearCell_Executed", ex.Message, ex.StackTrace); }
        }

        /// <summary>
        /// Enablement depends only on the right-clicked cell's channel, while the Executed handler
        /// acts on every selected channel.
        /// </summary>
        private void ResetRows_CanExecute(object sender, CanExecuteRoutedEventArgs e) {
            try {
                if (RightClickDataCell != null) {
                    DataGridCell cell = RightClickDataCell;
                    var ch = cell.DataContext as Channel;
                    if (ch != null && cell.Column.Header != null && !ch.IsRunningOrSuspended) {
                        e.CanExecute = true;
                    } else {
                        e.CanExecute = false;
                    }
                }
            } catch (Exception ex) { LogService.WriteToErrorLog(GetType().ToString(), "ResetRows_CanExecute", ex.Message, ex.StackTrace); }
        }

        private void ResetRows_Executed(object sender, ExecutedRoutedEventArgs e) {
            try {
                foreach (Channel ch in selectedItems) {
                    if (!ch.IsRunningOrSuspended) {
                        ch.MyStatus = ChannelStatus.Idle;
                        // The status is set to Idle locally, then a reset for this channel number
                        // goes out over the controller's socket. Running or suspended channels are
                        // skipped.
                        ch.masterController.SocketConnectionToEthernetController.ResetChannel(ch.ChannelNumber);
                    }
                }
            } catch (Exception ex) { LogService.WriteToErrorLog(GetType().ToString(), "ResetRows_Executed", ex.Message, ex.StackTrace);  }
        }

        /// <summary>
        /// True when at least one selected channel is neither running nor suspended. An empty
        /// selection gives false. A null selection throws in the foreach, is logged, and leaves the
        /// default false.
        /// </summary>
        private void ClearSelectedRow_CanExecute(object sender, CanExecuteRoutedEventArgs e) {
            try {
                foreach (Channel ch in selectedItems) {
                    if (!ch.IsRunningOrSuspended) {
                        e.CanExecute = true;
                        return;
                    }
                }
                e.CanExecute = false;
            } catch (Exception ex) { LogService.WriteToErrorLog(GetType().ToString(), "ClearSelectedRow_CanExecute", ex.Message, ex.StackTrace); }
        }

        private void ClearSelectedRow_Executed(object sender, ExecutedRoutedEventArgs e) {
            try {
                foreach (Channel ch in selectedItems) {
                    if (!ch.IsRunningOrSuspended) {
                        // ChannelNumber is a string parsed as an integer to build a fresh default
                        // channel. A non-numeric value throws, stops the loop, and leaves later
                        // channels uncleared.
                        ch.CopyValues(HelperMethods.GetNewDefaultChannel(int.Parse(ch.ChannelNumber)));
                        ch.MyStatus = ChannelStatus.Idle;
                    }
                }
            } catch (Exception ex) { LogService.WriteToErrorLog(GetType().ToString(), "ClearSelectedRow_Executed", ex.Message, ex.StackTrace); }
        }

        private void DeselectRows_CanExecute(object sender, CanExecuteRoutedEventArgs e) {
            try {
                e.CanExecute = true;
            } catch (Exception ex) { LogService.WriteToErrorLog(GetType().ToString(), "DeselectRows_CanExecute", ex.Message, ex.StackTrace); }
        }

        private void DeselectRows_Executed(object sender, ExecutedRoutedEventArgs e) {
            try {
                ChannelGrid.UnselectAll();
            } catch (Exception ex) { LogService.WriteToErrorLog(GetType().ToString(), "DeselectRows_Executed", ex.Message, ex.StackTrace); }
        }

        /// <summary>
        /// Only the first selected channel decides, and it must be running or suspended.
        /// </summary>
        private void SuspendAfterStep_CanExecute(object sender, CanExecuteRoutedEventArgs e) {
            try
            {
                Channel ch = firstChannelSelected;
                if (ch != null && ch.IsRunningOrSuspended) {
                    e.CanExecute = true;
                } else {
                    e.CanExecute = false;
                }
            } catch (Exception ex) { LogService.WriteToErrorLog(GetType().ToString(), "SuspendAfterStep_CanExecute", ex.Message, ex.StackTrace); }
        }

        /// <summary>
        /// Marks the clicked protocol step so that every selected channel suspends after finishing
        /// it. The step comes from either the flat ListView or the TreeView. Nothing changes unless
        /// all selected channels share the first channel's protocol and the step is not the last
        /// one.
        /// </summary>
        private void SuspendAfterStep_Executed(object sender, ExecutedRoutedEventArgs e) {
            try {
                // The sender is one of the two views; the as cast gives null for the other, so at
                // most one of li and ti is normally set.
                ListViewItem li = ItemsControl.ContainerFromElement((sender as ListView), e.OriginalSource as DependencyObject) as ListViewItem;
                TreeViewItem ti = ItemsControl.ContainerFromElement((sender as TreeView), e.OriginalSource as DependencyObject) as TreeViewItem;

                foreach (Channel ch in selectedItems) {
                    // Protocols are compared by file name only.
                    if (ch.ProtocolFileName != firstChannelSelected.ProtocolFileName)
                    {
                        DialogUtils.showModernErrorDialog("All selected channels must have the same protocol before jumping to step.");
                        return;
                    }
                }

                int maxStepIndex = -1;
                if (li != null)
                {
                    // SelectedIndex is zero-based, so adding one gives a one-based step position.
                    // Selecting the third row (index 2) gives 3, and the channel then suspends
                    // after ProtocolNoLoops[2].
                    maxStepIndex = ProtocolListLV.SelectedIndex + 1;
                }
                else if (ti != null)
                {
                    maxStepIndex = FindActiveStepToStartAt(ti.DataContext as ProtocolStep, firstChannelSelected, ProtocolTreeList);
                }

                if (maxStepIndex == -1)
                {
                    DialogUtils.showModernErrorDialog("Error: Could not find step to suspend after.");
                    return;
                }
                // A position equal to the step count is the final step. With 10 steps, position 10
                // is rejected.
                if (firstChannelSelected.ProtocolNoLoops.Count == maxStepIndex)
                {
                    DialogUtils.showModernErrorDialog("Error: Cannot suspend after final step");
                    return;
                }
                // The same position is applied to every channel, which relies on the
                // shared-protocol check above. Any earlier jump is cleared first, and the flag is
                // also set on the looped protocol by step number.
                foreach (Channel ch in selectedItems) {
                    ch.ClearJumpToAfterStep();
                    var stepToSuspendAfter = ch.ProtocolNoLoops[maxStepIndex - 1];
                    stepToSuspendAfter.IsSuspendedAfterFinishing = true;
                    ch.SuspendAfterActiveStep = maxStepIndex;
                    ch.SuspendedAfterFinishingStep = stepToSuspendAfter;
                    SetIsSuspendedAtStepFinished(ch.Protocol, stepToSuspendAfter.StepNumber);
                }
                // Clears the clicked item's selection in both views; the helpers receive whichever
                // of li and ti is null as well.
                UnselectListViewItem(li);
                UnselectTreeViewItem(ti);
            } catch (Exception ex) { LogService.WriteToErrorLog(GetType().ToString(), "SuspendAfterStep_Executed", ex.Message, ex.StackTrace); }
        }
    }
}
