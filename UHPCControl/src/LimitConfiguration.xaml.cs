/*
 * Runs the modal window where an operator views and edits global and system safety limits for each
 * charger. The window is its own data context, so the XAML binds straight to its properties. On
 * construction it fills two local charger-to-limits maps from MainWindow's maps and selects the
 * charger of the current master controller. SysLimits and Glimits hold the limits being edited for
 * that charger, and ChargerSelected stores them back into the local maps whenever the charger
 * changes. The view flags choose which panel is visible, while the two supervisor flags are set
 * only after an admin check and enable the input grids. Save stores the edits, asks for
 * confirmation when loaded protocols are affected, then pushes every charger's limits into
 * MainWindow's maps and calls the write helpers; Restore Defaults writes defaults and reloads both
 * sets of maps.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Runtime.CompilerServices;
using FirstFloor.ModernUI.Windows.Controls;
using UHPC_Control.Models;
using UHPC_Control.Services;

namespace UHPC_Control
{
    public partial class LimitConfiguration : ModernWindow, INotifyPropertyChanged
    {
        #region Fields
        /// <summary>
        /// Local map of system limits per charger, filled entry by entry from
        /// MainWindow.SystemLimitsMap; MainWindow's map is reassigned from it only in
        /// ConfigurationChangeBtn_Click.
        /// </summary>
        private ChargerToLimitsMap SystemLimitsMap = new ChargerToLimitsMap(LimitLevel.SYSTEM);
        /// <summary>
        /// Same role for global limits; VerifyRunningChannels also reads it to check loaded
        /// protocols against the edited values.
        /// </summary>
        private ChargerToLimitsMap GlobalLimitsMap = new ChargerToLimitsMap(LimitLevel.GLOBAL);
        /// <summary>
        /// Limits of the selected charger that the two input grids bind to; ChargerSelected and the
        /// Save and Restore handlers keep them in step with the local maps.
        /// </summary>
        private LimitType sysLimits, glimits;
        /// <summary>
        /// The global panel is shown and the Edit button is visible when the window opens; no one
        /// is a supervisor until ConfigurationEditBtn_Click grants it.
        /// </summary>
        private bool showGlobal = true, showEditButton = true;
        private Charger chargerSelected;
        private bool showSystem, isGlobalSupervisor, isSystemSupervisor, showMoreInformation;

        /// <summary>
        /// Last text each global-limit box accepted, used to put back an out-of-range entry; they
        /// start empty, so rejecting a value before any text was accepted clears the box.
        /// </summary>
        private string prevVoltageOperationMin = "", prevVoltageOperationMax = "", prevCurrentOperationMin = "", prevCurrentOperationMax = "", prevTempOperationMin = "", prevTempOperationMax = "";
        #endregion

        #region ViewModel
        public LimitType SysLimits
        {
            get { return sysLimits; }
            set
            {
                // Returning on an equal value means PropertyChanged is raised only on a real
                // change; the other setters follow the same pattern.
                if (value == sysLimits)
                    return;
                sysLimits = value;
                NotifyPropertyChanged();
            }
        }

        public LimitType Glimits
        {
            get { return glimits; }
            set
            {
                if (value == glimits)
                    return;
                glimits = value;
                NotifyPropertyChanged();
            }
        }

        public Charger ChargerSelected
        {
            get { return chargerSelected; }
            set
            {
                if (value == chargerSelected)
                    return;
                // Before switching, the limits being edited are stored under the old charger, so
                // edits made for it survive switching until Save.
                SystemLimitsMap[chargerSelected] = SysLimits;
                GlobalLimitsMap[chargerSelected] = Glimits;
                chargerSelected = value;
                // The grids bind to the value CopyPaste returns for the new charger's map entry,
                // called with the matching level.
                SysLimits = SystemLimitsMap[value].CopyPaste(LimitLevel.SYSTEM);
                Glimits = GlobalLimitsMap[value].CopyPaste(LimitLevel.GLOBAL);
                NotifyPropertyChanged();
            }

        }

        /// <summary>
        /// The three information texts are read-only constants shown by the More Information panel.
        /// </summary>
        public string stepLimitsInformationText
        {
            get
            {
                return "Step limits are available to be set for step in a protocol. " +
                    "These can only be set in UHPC Protocol (full control over them without admin) " +
                    "Each step contains its own step limits which can be used to suspend/stop the protocol. " +
                    "Step limits should be within global limits.";
            }
        }

        public string globalLimitsInformationText
        {
            get
            {
                return "Global limits are one level above the step limits, and require an admin password to edit. " +
                    "These are shared between UHPC Protocol and UHPC control and can be edited in either program." +
                    "These limits are enforced on all the protocols loaded/running in UHPC Control. " +
                    "We generally stop the test when the limits are breached though configurations exist to suspend the channel," +
                    " or halt all channels when the safety limits are exceeded." +
                    "The Global limits must be within system limits.";
            }
        }

        public string systemLimitsInformationText
        {
            get
            {
                return "System limits are one level above the global limit and require special admin privilege to edit." +
                    "These can only be viewed in UHPC control" +
                    "The system limits are the top in the hierarchy and all types of limits must be within the range of system limits.";
            }
        }

        public bool ShowGlobal
        {
            get
            {
                return showGlobal;
            }
            set
            {
                if (value == showGlobal)
                    return;
                showGlobal = value;
                NotifyPropertyChanged();
            }
        }

        public bool ShowSystem
        {
            get
            {
                return showSystem;
            }
            set
            {
                if (value == showSystem)
                    return;
                showSystem = value;
                NotifyPropertyChanged();
            }
        }

        public bool ShowEditButton
        {
            get
            {
                return showEditButton;
            }
            set
            {
                if (value == showEditButton)
                    return;
                showEditButton = value;
                NotifyPropertyChanged();
            }
        }

        public bool IsGlobalSupervisor
        {
            get
            {
                return isGlobalSupervisor;
            }
            set
            {
                if (value == isGlobalSupervisor)
                    return;
                isGlobalSupervisor = value;
                NotifyPropertyChanged();
            }
        }

        public bool IsSystemSupervisor
        {
            get
            {
                return isSystemSupervisor;
            }
            set
            {
                if (value == isSystemSupervisor)
                    return;
                isSystemSupervisor = value;
                NotifyPropertyChanged();
            }
        }

        public bool ShowMoreInformation
        {
            get => showMoreInformation;
            set
            {
                if (value == showMoreInformation)
                    return;
                showMoreInformation = value;
                NotifyPropertyChanged();
            }
        }
        #endregion

        #region INotify Property Change
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// CallerMemberName fills in the calling property's name, so each setter raises
        /// PropertyChanged for itself without passing a string.
        /// </summary>
        private void NotifyPropertyChanged([CallerMemberName] string propertyName = "")
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion

        #region Constructor
        public LimitConfiguration()
        {
            InitializeComponent();
            // Every Charger enum value gets an entry in both local maps, so later lookups by any
            // charger find one.
            foreach (Charger charger in Enum.GetValues(typeof(Charger)))
            {
                if (charger == Charger.NOT_SET) continue;
                InitSystemLimits(charger);
                InitGlobalLimits(charger);
            }

            // The dialog opens on the charger of the master controller currently selected in
            // MasterControllerService.
            Charger charg = MasterControllerService.INSTANCE.GetSelectedMasterController().charger;
            this.sysLimits = MainWindow.SystemLimitsMap[charg];
            this.Glimits = MainWindow.GlobalLimitsMap[charg];
            this.ChargerSelected = charg;
            // From here the XAML bindings resolve. When they push stored values into the global
            // boxes, the TextChanged handlers run and record any in-range value as the last
            // accepted text.
            this.DataContext = this;
            // With negative voltages enabled, a red note tells the operator that voltage lower
            // limits are affected; otherwise the text block stays empty.
            if(ConfigurationModel.LoadedConfiguration.EnableNegativeVoltages)
            {
                NegativeVoltageWarning.Text = "Voltage lower limits altered by 'Enable Negative Voltage'";
                NegativeVoltageWarning.Foreground = System.Windows.Media.Brushes.Red;
            }
        }
        #endregion

        #region Local methods
        /// <summary>
        /// Puts MainWindow's current system limits for one charger into the local map;
        /// RestoreDefaults also calls it to reload that entry.
        /// </summary>
        private void InitSystemLimits(Charger charger)
        {
            SystemLimitsMap[charger] = MainWindow.SystemLimitsMap[charger];
        }

        private void InitGlobalLimits(Charger charger)
        {
            GlobalLimitsMap[charger] = MainWindow.GlobalLimitsMap[charger];

        }

        /// <summary>
        /// Setting Owner before showing lets WindowStartupLocation CenterOwner in the XAML centre
        /// the dialog on that window.
        /// </summary>
        public bool? ShowDialog(Window owner)
        {
            this.Owner = owner;
            return base.ShowDialog();
        }

        /// <summary>
        /// Switches to the global panel. The Edit button is hidden when a supervisor of either
        /// level is active, matching the XAML, where either flag enables the global grid.
        /// </summary>
        private void GlobalLimitButton_Click(object sender, RoutedEventArgs e)
        {
            ShowGlobal = true;
            ShowSystem = false;
            ShowMoreInformation = false;
            if (IsGlobalSupervisor || IsSystemSupervisor)
                ShowEditButton = false;
            else
                ShowEditButton = true;
        }

        /// <summary>
        /// Only a system supervisor can edit the system grid, so the Edit button stays visible for
        /// a global supervisor, whose flag does not enable that grid.
        /// </summary>
        private void SystemLimitButton_Click(object sender, RoutedEventArgs e)
        {
            ShowSystem = true;
            ShowGlobal = false;
            ShowMoreInformation = false;
            if (IsSystemSupervisor)
                ShowEditButton = false;
            else
                ShowEditButton = true;
        }

        /// <summary>
        /// Shows only the information panel and leaves ShowEditButton unchanged.
        /// </summary>
        private void MoreInfoButton_Click(object sender, RoutedEventArgs e)
        {
            ShowSystem = false;
            ShowGlobal = false;
            ShowMoreInformation = true;
        }

        /// <summary>
        /// Asks for the admin permission that matches the visible panel. On success, the supervisor
        /// flag enables that grid through the bindings and the Edit button is hidden. From the
        /// information panel nothing happens. Supervisor flags are only ever set to true here, so
        /// access lasts until the window closes.
        /// </summary>
        private void ConfigurationEditBtn_Click(object sender, RoutedEventArgs e)
        {
            if (ShowGlobal)
            {
                if (HelperMethods.AskAndReturnTrueIfAdmin(Permission.GlobalSafetyLimits))
                {
                    IsGlobalSupervisor = true;
                    ShowEditButton = false;
                }
            }
            else if (ShowSystem)
            {
                if (HelperMethods.AskAndReturnTrueIfAdmin(Permission.SystemSafetyLimits))
                {
                    IsSystemSupervisor = true;
                    ShowEditButton = false;
                }
            }
        }

        private void RestoreDefaultsBtn_Click(object sender, RoutedEventArgs e)
        {
            // Restoring is refused while any channel is running.
            if(MasterControllerService.INSTANCE.AreChannelsRunning())
            {
                DialogUtils.showModernErrorDialog("Cannot restore to defaults while channels are running");
                return; 
            }
            ModernDialog dialog = DialogUtils.getModernDialogWithCancel("Are you sure you would like to restore all the Global and System limits to defaults?");
            dialog.ShowDialog();

            // Closing the confirmation without choosing gives a null DialogResult, which counts as
            // cancel.
            if (dialog.DialogResult == null || !dialog.DialogResult.Value) return;
            foreach (Charger charger in Enum.GetValues(typeof(Charger)))
                if (charger != Charger.NOT_SET) RestoreDefaults(charger);
            // Rebinds the grids to the reloaded entries for the selected charger; like
            // ChargerSelected, this assigns copies made with CopyPaste.
            this.SysLimits = SystemLimitsMap[ChargerSelected].CopyPaste(LimitLevel.SYSTEM);
            this.Glimits = GlobalLimitsMap[ChargerSelected].CopyPaste(LimitLevel.GLOBAL);
        }

        /// <summary>
        /// For one charger, calls the write helper with true, replaces MainWindow's entry with the
        /// defaults and reloads the local map from it, first for system limits and then for global
        /// limits.
        /// </summary>
        private void RestoreDefaults(Charger charger)
        {
            HelperMethods.WriteSystemLimits(charger, true);
            MainWindow.SystemLimitsMap[charger] = HelperMethods.getSystemLimitsFromDefaults(charger);
            InitSystemLimits(charger);

            HelperMethods.WriteGlobalLimits(charger, true);
            MainWindow.GlobalLimitsMap[charger] = HelperMethods.getGlobalLimitsFromDefaults(charger);
            InitGlobalLimits(charger);
        }

        private void ConfigurationChangeBtn_Click(object sender, RoutedEventArgs e)
        {
            // Edits for the selected charger are stored first, because ChargerSelected stores them
            // only when the charger changes; without this, the current charger's edits would not
            // be saved.
            SystemLimitsMap[chargerSelected] = SysLimits;
            GlobalLimitsMap[chargerSelected] = Glimits;

            // If the operator declines, the local maps keep the edits, but MainWindow's maps and
            // the written limits stay unchanged.
            if (!VerifyRunningChannels())
                return;

            // Every charger is pushed, not only the selected one, so edits made for other chargers
            // before switching are saved too; the helpers get false, where Restore Defaults passes
            // true.
            foreach (Charger charger in Enum.GetValues(typeof(Charger)))
            {
                if (charger == Charger.NOT_SET) continue;
                MainWindow.GlobalLimitsMap[charger] = GlobalLimitsMap[charger].CopyPaste(LimitLevel.GLOBAL);
                MainWindow.SystemLimitsMap[charger] = SystemLimitsMap[charger].CopyPaste(LimitLevel.SYSTEM);

                HelperMethods.WriteSystemLimits(charger, false);
                HelperMethods.WriteGlobalLimits(charger, false);
            }
        }

        //If the any condition is impacted by the limits change, show yes/no dialog to confirm change
        private bool VerifyRunningChannels()
        {
            try
            {
                var conditionsImpacted = new HashSet<string>();
                var ChannelImpacted = new StringBuilder();

                // Only controllers connected now are checked. Each is checked against the edited
                // global limits of its own charger, and only on channels with a protocol file
                // loaded.
                foreach (MasterController m in MasterControllerService.INSTANCE.ConnectedMasterControllers)
                {
                    LimitType gl = GlobalLimitsMap[m.charger];
                    foreach (Channel channel in m.channels)
                    {
                        if (channel.IsProtocolFileLoaded)
                        {
                            conditionsImpacted.Clear();
                            HelperMethods.CheckConditionLimitsOnProtocol(channel.Protocol, ref conditionsImpacted, gl, channel);
                            if (conditionsImpacted.Count > 0)
                            {
                                ChannelImpacted.Append(channel.MyChannelNumber).Append(", ");
                            }
                        }
                    }
                }

                // When no channel is listed, the save goes ahead without a prompt; otherwise the
                // Yes/No answer decides.
                if(ChannelImpacted.Length > 0)
                {
                    return DialogUtils.ShowModernDialogWithYesAndNo("The channels: " + ChannelImpacted.ToString() + " will be impacted due to these changes.\n Are you sure you would like to proceed with saving these changes."); 
                }
                else
                {
                    return true; 
                }

               
            }
            catch(Exception e)
            {
                // The log entry records this type, the method name, the exception message and the
                // stack trace before the save is allowed to continue.
                LogService.WriteToErrorLog(this.GetType().ToString(), "VerifyRunningChannels", "Exception occurred while checking edited limits against running protocols. Message:" + e.Message, e.StackTrace);
                return true;    //No issue with saving so we return true. 
            }
        }

        private void ConfigurationExitBtn_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void OnlyDoubleVals(object sender, TextCompositionEventArgs e)
        {
            // PreviewTextInput runs before the text changes and passes
            // GlobalData.MaxLimitsConfigInputLength to the helper as the length limit.
            HelperMethods.OnlyDoubleVal_PreviewTextInput(sender, e, GlobalData.MaxLimitsConfigInputLength);
        }

        private void NoAlpha_Pasting(object sender, DataObjectPastingEventArgs e)
        {
            HelperMethods.NoAlpha_Pasting(sender, e);
        }
        #endregion

        #region Prototype configuration limit TextBox handlers

        /// <summary>
        /// Accepts a global voltage minimum only within the system voltage range and not above the
        /// global maximum. For example, with a system range of 0 to 60 and a global maximum of 50,
        /// typing 55 puts back the last accepted text. Text that fails to parse, such as an empty
        /// box or a lone minus sign, is left alone, so the revert's own TextChanged stops there.
        /// </summary>
        private void VoltageOperationMinProto_TextChanged(object sender, TextChangedEventArgs e)
        {
            TextBox box = sender as TextBox;
            string val = box.Text;
            double num = 0;
            if (double.TryParse(val, out num))
            {
                // The other bounds come from the bound objects, which a TextBox binding updates on
                // lost focus by default, so this compares against the last committed global
                // maximum, not text still being typed in the other box.
                if (num >= SysLimits.VoltageSetPoint.LowerValue && num <= Glimits.VoltageOperation.UpperValue && num <= SysLimits.VoltageSetPoint.UpperValue)
                {
                    prevVoltageOperationMin = val;
                }
                else
                {
                    //Revert back
                    box.Text = prevVoltageOperationMin.ToString();
                }
            }
        }

        /// <summary>
        /// Mirror of the minimum check: a maximum must lie within the system range and not fall
        /// below the global minimum.
        /// </summary>
        private void VoltageOperationMaxProto_TextChanged(object sender, TextChangedEventArgs e)
        {
            TextBox box = sender as TextBox;
            string val = box.Text;
            double num = 0;
            if (double.TryParse(val, out num))
            {
                if (num <= SysLimits.VoltageSetPoint.UpperValue && num >= Glimits.VoltageOperation.LowerValue && num >= SysLimits.VoltageSetPoint.LowerValue)
                {
                    prevVoltageOperationMax = val;
                }
                else
                {
                    //Revert back
                    box.Text = prevVoltageOperationMax.ToString();
                }
            }
        }

        /// <summary>
        /// Same rule as the voltage minimum, applied to current against the system current
        /// set-point range and the global current maximum.
        /// </summary>
        private void CurrentOperationMinProto_TextChanged(object sender, TextChangedEventArgs e)
        {
            TextBox box = sender as TextBox;
            string val = box.Text;
            double num = 0;
            if (double.TryParse(val, out num))
            {
                if (num >= SysLimits.CurrentSetPoint.LowerValue && num <= Glimits.CurrentOperation.UpperValue && num <= SysLimits.CurrentSetPoint.UpperValue)
                {
                    prevCurrentOperationMin = val;
                }
                else
                {
                    //Revert back
                    box.Text = prevCurrentOperationMin.ToString();
                }
            }
        }

        /// <summary>
        /// Current maximum: within the system current range and not below the global current
        /// minimum.
        /// </summary>
        private void CurrentOperationMaxProto_TextChanged(object sender, TextChangedEventArgs e)
        {
            TextBox box = sender as TextBox;
            string val = box.Text;
            double num = 0;
            if (double.TryParse(val, out num))
            {
                if (num <= SysLimits.CurrentSetPoint.UpperValue && num >= Glimits.CurrentOperation.LowerValue && num >= SysLimits.CurrentSetPoint.LowerValue)
                {
                    prevCurrentOperationMax = val;
                }
                else
                {
                    //Revert back
                    box.Text = prevCurrentOperationMax.ToString();
                }
            }
        }

        /// <summary>
        /// Same rule for temperature, bounded by the system temperature range and the global
        /// temperature maximum.
        /// </summary>
        private void TempOperationMinProto_TextChanged(object sender, TextChangedEventArgs e)
        {
            TextBox box = sender as TextBox;
            string val = box.Text;
            double num = 0;
            if (double.TryParse(val, out num))
            {
                if (num >= SysLimits.TempSetPoint.LowerValue && num <= Glimits.TempOperation.UpperValue && num <= SysLimits.TempSetPoint.UpperValue)
                {
                    prevTempOperationMin = val;
                }
                else
                {
                    //Revert back
                    box.Text = prevTempOperationMin.ToString();
                }
            }
        }

        /// <summary>
        /// Temperature maximum: within the system temperature range and not below the global
        /// temperature minimum.
        /// </summary>
        private void TempOperationMaxProto_TextChanged(object sender, TextChangedEventArgs e)
        {
            TextBox box = sender as TextBox;
            string val = box.Text;
            double num = 0;
            if (double.TryParse(val, out num))
            {
                if (num <= SysLimits.TempSetPoint.UpperValue && num >= Glimits.TempOperation.LowerValue && num >= SysLimits.TempSetPoint.LowerValue)
                {
                    prevTempOperationMax = val;
                }
                else
                {
                    //Revert back
                    box.Text = prevTempOperationMax.ToString();
                }
            }
        }
        #endregion
    }
}
