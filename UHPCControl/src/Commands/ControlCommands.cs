/*
 * Declares the application's routed UI commands as static RoutedUICommand instances, each built
 * from a display text, a command name and this class as owner type. WPF routes each invocation up
 * the element tree to the nearest CommandBinding for the same command instance, and that binding
 * holds the handler and its CanExecute check. Code that binds or raises a command must therefore
 * use these fields. No input gestures are passed to any constructor here, so keyboard shortcuts
 * have to come from separate input bindings. Nothing here runs beyond creating each command once
 * when the type is initialized.
 */
using System.Windows.Input;

namespace UHPC_Control.Commands
{
    /// <summary>
    /// Every member is static, so an instance carries nothing, and the same command objects are
    /// shared by every window of the application.
    /// </summary>
    public class ControlCommands
    {
        /// <summary>
        /// Argument order is display text, name, owner type. A MenuItem given this command and no
        /// header of its own shows the text as its header. In the entries down to ReleaseNotes the
        /// name repeats the field name, with DetailedInfo as the only exception.
        /// </summary>
        public static RoutedUICommand CheckForUpdate = new RoutedUICommand(
            "Check For Update", "CheckForUpdate", typeof(ControlCommands));

        public static RoutedUICommand ChangeChannel = new RoutedUICommand(
            "Change Channel", "ChangeChannel", typeof(ControlCommands));

        public static RoutedUICommand ChangeProtocolFile = new RoutedUICommand(
            "Change Protocol File", "ChangeProtocolFile", typeof(ControlCommands));

        public static RoutedUICommand DataFileBackupLocation = new RoutedUICommand(
            "Open Backup Datafile Location", "DataFileBackupLocation", typeof(ControlCommands));

        public static RoutedUICommand ChangeDataFile = new RoutedUICommand(
            "Change Data File", "ChangeDataFile", typeof(ControlCommands));

        public static RoutedUICommand OpenDataFilesInPlot = new RoutedUICommand(
            "Open Data Files in Plot", "OpenDataFilesInPlot", typeof(ControlCommands));

        public static RoutedUICommand OpenDataFilesLocation = new RoutedUICommand(
            "Open Data Files Location", "OpenDataFilesLocation", typeof(ControlCommands));

        /// <summary>
        /// Channels and channel temperature limits each get a separate enable and a separate
        /// disable command rather than one toggle, so each state has its own binding and CanExecute
        /// result.
        /// </summary>
        public static RoutedUICommand DisableChannel = new RoutedUICommand(
            "Disable Channel", "DisableChannel", typeof(ControlCommands));

        public static RoutedUICommand EnableChannel = new RoutedUICommand(
            "Enable Channel", "EnableChannel", typeof(ControlCommands));

        public static RoutedUICommand DisableChannelTemperature = new RoutedUICommand(
            "Disable Channel Temperature Limits", "DisableChannelTemperature", typeof(ControlCommands));

        public static RoutedUICommand EnableChannelTemperature = new RoutedUICommand(
            "Enable Channel Temperature Limits", "EnableChannelTemperature", typeof(ControlCommands));

        /// <summary>
        /// The name is ViewDetailedInfo, not the field name, so anything that looks this command up
        /// by its Name string must use that value.
        /// </summary>
        public static RoutedUICommand DetailedInfo = new RoutedUICommand(
            "View Detailed Information", "ViewDetailedInfo", typeof(ControlCommands));

        public static RoutedUICommand ContactUs = new RoutedUICommand(
            "Contact Us", "ContactUs", typeof(ControlCommands));

        public static RoutedUICommand Exit = new RoutedUICommand(
            "Exit", "Exit", typeof(ControlCommands));

        /// <summary>
        /// Text and name are both EscapeKey. No gesture is given in the constructor, so pressing
        /// Escape fires it only where an input binding maps that key to this instance.
        /// </summary>
        public static RoutedUICommand EscapeKey = new RoutedUICommand(
            "EscapeKey", "EscapeKey", typeof(ControlCommands));

        public static RoutedUICommand SoftwareManual = new RoutedUICommand(
            "Software Manual", "SoftwareManual", typeof(ControlCommands));

        public static RoutedUICommand HardwareManual = new RoutedUICommand(
            "Hardware Manual", "HardwareManual", typeof(ControlCommands));

        public static RoutedUICommand GettingStarted = new RoutedUICommand(
            "Getting Started with UHPC", "GettingStarted", typeof(ControlCommands));

        public static RoutedUICommand ReleaseNotes = new RoutedUICommand(
            "Release Notes", "ReleaseNotes", typeof(ControlCommands));

        /// <summary>
        /// For this and most later entries the name is the same string as the display text, spaces
        /// included. A comparison against Name has to match that spelling rather than the field
        /// name.
        /// </summary>
        public static RoutedUICommand UHPCProtocol = new RoutedUICommand(
            "UHPC Protocol Designer", "UHPC Protocol Designer", typeof(ControlCommands));

        public static RoutedUICommand UHPCPlot = new RoutedUICommand(
            "UHPC Plot", "UHPC Plot", typeof(ControlCommands));

        public static RoutedUICommand About = new RoutedUICommand(
            "About", "About", typeof(ControlCommands));

        public static RoutedUICommand FactoryReset = new RoutedUICommand(
            "Factory Reset", "FactoryReset", typeof(ControlCommands));

        public static RoutedUICommand SafetyLimits = new RoutedUICommand(
            "Safety Limits", "Safety Limits", typeof(ControlCommands));

        public static RoutedUICommand StartupConfiguration = new RoutedUICommand(
            "System Configuration", "System Configuration", typeof(ControlCommands));

        public static RoutedUICommand ColumnConfig = new RoutedUICommand(
            "Column Configuration", "Column Configuration", typeof(ControlCommands));

        public static RoutedUICommand ControlDiagnostics = new RoutedUICommand(
            "Diagnostics", "Diagnostics", typeof(ControlCommands));

        public static RoutedUICommand NetworkIPV4 = new RoutedUICommand(
            "Network IPV4 Configuration", "Network IPV4 Configuration", typeof(ControlCommands));

        public static RoutedUICommand AnalyzeDatafiles = new RoutedUICommand(
            "Analyze Datafiles", "Analyze Datafiles", typeof(ControlCommands));

        public static RoutedUICommand AnalyzeSelectedDatafiles = new RoutedUICommand(
            "Analyze Selected Datafiles", "Analyze Selected Datafiles", typeof(ControlCommands));

        public static RoutedUICommand SimulateData = new RoutedUICommand(
            "Simulate Data", "Simulate Data", typeof(ControlCommands));
        
        public static RoutedUICommand BatchControl = new RoutedUICommand(
            "Batch Control", "Batch Control", typeof(ControlCommands));

        public static RoutedUICommand ClearCell = new RoutedUICommand(
            "Clear Cell", "Clear Cell", typeof(ControlCommands));

        public static RoutedUICommand ResetRows = new RoutedUICommand(
            "Reset Channels(s)", "Reset Channels(s)", typeof(ControlCommands));

        public static RoutedUICommand ClearSelectedRows = new RoutedUICommand(
            "Clear Selected Rows", "Clear Selected Rows", typeof(ControlCommands));

        public static RoutedUICommand StartAtStep = new RoutedUICommand(
            "Start At Step", "Start At Step", typeof(ControlCommands));

        public static RoutedUICommand JumpToStep = new RoutedUICommand(
            "Jump To Step", "Jump To Step", typeof(ControlCommands));

        public static RoutedUICommand EditStep = new RoutedUICommand(
            "Edit this step", "Edit this step", typeof(ControlCommands));

        /// <summary>
        /// The field names say Watlow while the display text says Thermal Chamber. Menus show the
        /// text, and bindings go through the field.
        /// </summary>
        public static RoutedUICommand AssignWatlowChamber = new RoutedUICommand(
            "Assign Thermal Chamber", "Assign Thermal Chamber", typeof(ControlCommands));

        public static RoutedUICommand UnassignWatlowChamber = new RoutedUICommand(
            "Unassign Thermal Chamber", "Unassign Thermal Chamber", typeof(ControlCommands));

        public static RoutedUICommand AssignEISDevice = new RoutedUICommand(
            "Assign EIS Device", "Assign EIS Device", typeof(ControlCommands));

        public static RoutedUICommand UnassignEISDevice = new RoutedUICommand(
            "Unassign EIS Device", "Unassign EIS Device", typeof(ControlCommands));

        public static RoutedUICommand JumpToStepAfterFinish = new RoutedUICommand(
            "Jump to step after current step completed", "Jump to step after current step completed", typeof(ControlCommands));

        /// <summary>
        /// Batch counterparts of StartAtStep, JumpToStep and JumpToStepAfterFinish. As separate
        /// instances they need their own CommandBindings and can be enabled independently of the
        /// single-channel versions.
        /// </summary>
        public static RoutedUICommand BatchStartAtStep = new RoutedUICommand(
            "Batch Start At Step", "Batch Start At Step", typeof(ControlCommands));

        public static RoutedUICommand BatchJumpToStep = new RoutedUICommand(
            "Batch Jump To Step", "Batch Jump To Step", typeof(ControlCommands));

        public static RoutedUICommand BatchJumpToStepAfterFinish = new RoutedUICommand(
            "Batch Jump to step after current step completed", "Batch Jump to step after current step completed", typeof(ControlCommands));

        public static RoutedUICommand StartFromCycle = new RoutedUICommand(
            "Start From Cycle", "Start FromC ycle", typeof(ControlCommands));

        public static RoutedUICommand DeselectRows = new RoutedUICommand(
            "Deselect Row(s)", "Deselect Row(s)", typeof(ControlCommands));

        public static RoutedUICommand ClearLog = new RoutedUICommand(
            "Clear Log", "Clear Log", typeof(ControlCommands));

        public static RoutedUICommand SuspendAfterStep = new RoutedUICommand(
            "Suspend after step finished", "Suspend after step finished", typeof(ControlCommands));

        /// <summary>
        /// LinkTemperatures pairs with RemoveLink, and LinkVoltages pairs with RemoveVoltageLink.
        /// </summary>
        public static RoutedUICommand LinkTemperatures = new RoutedUICommand(
            "Link Temperature", "Link Temperature", typeof(ControlCommands));

        public static RoutedUICommand RemoveLink = new RoutedUICommand(
            "Remove Linked Temperature", "Remove Linked Temperature", typeof(ControlCommands));

        public static RoutedUICommand LinkVoltages = new RoutedUICommand(
            "Link Voltage", "Link Voltage", typeof(ControlCommands));

        public static RoutedUICommand RemoveStepInstruction = new RoutedUICommand(
            "Remove Step Instruction", "Remove Step Instruction", typeof(ControlCommands));
        public static RoutedUICommand RemoveVoltageLink = new RoutedUICommand(
            "Remove Linked Voltage", "Remove Linked Voltage", typeof(ControlCommands));
    }
}
