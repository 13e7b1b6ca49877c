/*
 * Holds the program-wide shared state and defaults as members of one static class that is
 * initialized once, the first time any member is touched. Most members are constants: protocol
 * step names, unit strings, dialog and warning texts, grid column names, default folders and idle
 * display values. The mutable members are shared by every caller with no locking, including the
 * log file queues, snooze and "don't show again" flags, limits, role lists and the ID counter.
 * Static field initializers run top to bottom, so any field built from another non-const field
 * must come after that field. The resistor table, legacy condition lists and JSON serializer
 * settings are created once here and reused for the whole process.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UHPC_Control.Controls;
using UHPC_Control.Models;

namespace UHPC_Control
{
    /// <summary>
    /// Because initialization is one static type initializer, an exception in any field initializer
    /// (for example, inside HelperMethods.GetDescription while building the legacy lists) surfaces
    /// as a TypeInitializationException, and the type stays unusable for the rest of the process.
    /// </summary>
    public static class GlobalData
    {
        #region Static Variables
        /// <summary>
        /// Both queues are null until some startup code assigns them, so anything that writes
        /// through them before that assignment gets a NullReferenceException.
        /// </summary>
        public static FileQueue ControlFile;
        /// <summary>
        /// The shared file queue used for writing logs.
        /// </summary>
        public static FileQueue ErrorFile;

        /// <summary>
        /// Each read of this property changes the counter, so reading it in a watch window or
        /// logging it twice uses up IDs. With the backing field starting at 1, the first read
        /// returns 2, and values then climb by one per read.
        /// </summary>
        public static long IDCounter
        {
            get
            {
                // The counter wraps after it passes the limit rather than at it. When it holds
                // 200000000, the read increments it and returns 200000001. The next read sees a
                // value above the limit, resets it to 1 and returns 1. IDs therefore repeat once
                // per wrap, within the range 1 to 200000001.
                if (iDCounter > 200000000)
                {
                    iDCounter = 1;
                }
                else
                {
                    iDCounter++;
                }
                return iDCounter;
            }
        }

        /// <summary>
        /// These flags start false on every launch and keep their value only in memory for the life
        /// of the process, so snoozing the capacity or mass warning lasts until the program is
        /// restarted.
        /// </summary>
        public static bool SnoozeUserCapacityWarning = false;
        public static bool SnoozeUserMassWarning = false;
        #endregion

        #region Settings that are saved to file
        /// <summary>
        /// This path is a mutable static, so it can be pointed elsewhere at run time. Every later
        /// reader then sees the new path, because nothing here keeps the original.
        /// </summary>
        public static string ActiveChannelFile = @"c:\valtelin\UHPC System\ActiveChannels.txt";

        #endregion

        #region Settings that should be confirmed and thought out with the team
        public static bool SaveLogFile = true;

        #endregion

        #region Default Values
        public const string SaveFileHeaderTitle = "Valtelin UHPC Protocol File";
        /// <summary>
        /// This works even though SoftwareVersion is declared below, because const values are
        /// resolved at compile time and not in declaration order. The resulting text is "Version:
        /// 2.16.3", and it changes only when the program is rebuilt.
        /// </summary>
        public const string SaveFileHeaderVersion = "Version: " + SoftwareVersion;
        public const string SoftwareVersion = "2.16.3";
        /// <summary>
        /// The email address that will be attached to the contact us dropdown for updates.
        /// </summary>
        public const string SoftwareUpdatesEmailAddress = "uhpc-downloads@vendor.example";
        /// <summary>
        /// The limit is concatenated in when the type initializes, giving "-0.5V" in the text.
        /// Because this is a static field and not a const, assigning a new text at run time
        /// replaces the warning for all later readers.
        /// </summary>
        public static string NegativeVoltageWarningText = "Enabling negative voltages will extend the voltage lower limits to " + NegativeVoltageLowerLimit + "V. This feature is strictly intended to allow the user to charge specific chemistries of cells that report less than 0V at the start of a test. " +
            "It is not intended for discharging a cell into the negative. In almost all cases negative voltage readings is caused by a grounding issue.\r\n" +
            "The voltage readings below 0V should not be trusted to be accurate to the VALTELIN precision standard.\r\n" +
            "Please contact VALTELIN for support or permission to activate this feature using the details in the Help -> Contact Us dropdown.\r\n" +
            "Warning: This feature is not intended to be used in conjunction with DC Offset.";
        public const string SaveFileHeaderDateSaveLabel = "Date Saved:";
        public const string AppendDataTooltip = "When checked, data will be written at the end of an existing file, and previous test data pulled from file, similar to snapshot. Configure behavior in System Configuration -> Features -> Append Data Settings.";
        public const string OpenCurcuitStorage = "Open Circuit Storage";
        public const string ConstantResistanceCharge = "Constant Resistance Charge";
        public const string ConstantPowerCharge = "Constant Power Charge";
        public const string ConstantResistanceDischarge = "Constant Resistance Discharge";
        public const string ConstantPowerDischarge = "Constant Power Discharge";
        public const string DefaultChannelDescription = "Enter description here...";
        public const string Loop = "Loop";
        public const string ConstantCurrentCharge = "Constant Current Charge";
        public const string ConstantCurrentDischarge = "Constant Current Discharge";
        public const string CCCVCharge = "CC-CV Charge";
        public const string CCCVDischarge = "CC-CV Discharge";
        public const string IncCycleCounter = "Increment Cycle Counter";
        public const string SetTemperature = "Set Temperature";
        public const string EIS = "EIS";
        /// <summary>
        /// This is a file dialog filter made of description|pattern pairs. Its two entries show CSV
        /// files or all files, and the first entry is the default selection.
        /// </summary>
        public static readonly string CSVFilesFilter = "CSV files (*.csv)|*.csv|All files (*.*)|*.*";
        public const string UserCapacityAndMassWarningText =
            "Warning: The mass and capacity of the channel are not updated. If the capacity and mass are set correctly click Ok. Select Cancel to change the capacity and mass before starting the channel.";
        public const string UserMassWarningText =
            "Warning: The mass of the channel is not updated. If the mass is set correctly click Ok. Select Cancel to change the mass before starting the channel.";
        public const string UserCapacityWarningText =
            "Warning: The capacity of the channel is not updated. If the capacity is set correctly click Ok. Select Cancel to change the capacity before starting the channel.";
        public const string StepLimitsOutsideGlobalLimitsWarningText =
            "Warning: Step limits are outside global limits (more details in the error log on screen),\n\r" +
            "Although this will not impact the test, it is recommended you first update step limits in UHPC Protocol.\n\r" +
            "Would you still like to assign this protocol file?";
        public const string SoftwareDownloadsLegalStatement = "Providing your company name and email is voluntary. Any email address entered above will receive periodic updates and announcements about your UHPC equipment and software.\r\n" +
            "\r\n" +
            "The information collected is solely for customer support and will not be used for marketing or sales purposes. You have the option to opt-out of these communications by contacting bts-support@vendor.example.\r\n" +
            "\r\n" +
            "VALTELIN complies with all applicable data privacy laws.";
        public const string CustomExpressionEditedWarningText = "Warning, after changing the voltage/current equation, it cannot be validated until run-time. Please ensure the logic is correct.";
        public const string CustomExpressionCurrentUnitsEditedWarningText = "Warning, after changing the current units, the current equation could not be validated. Please ensure the logic is correct.";
        public const string OverwriteWarningText =
            "Warning: Files containing data will be overwriten.  Would you like to continue?";
        public const string RemoveStepInstructionText = "These changes will create a new protocol (for snapshot purposes), and won't impact the original protocol file. To undo any changes," +
            "you will need to reload the original protocol file.\r\n\r\n" +
            "Would you still like to continue?";
        /// <summary>
        /// The warning text above is built from this const, so changing the value here also changes
        /// the limit quoted to the user.
        /// </summary>
        public const double NegativeVoltageLowerLimit = -0.5;
        public const string StepLimitsInformation = "Step limits are available to be set for step in a protocol. These can only be set in UHPC Protocol (full control over them without admin) Each step contains its own step limits which can be used to suspend/stop the protocol. Step limits should be within global limits.";
        public const string GlobalLimitsInformation = "Global limits are one level above the step limits, and require an admin password to edit. These are shared between UHPC Protocol and UHPC control and can be edited in either program." +
                                                      "These limits are enforced on all the protocols loaded/running in UHPC Control. We generally stop the test when the limits are breached though configurations exist to suspend the channel, or halt all channels when the safety limits are exceeded." +
                                                      "The Global limits must be within system limits.";
        public const string SystemLimitsInformation = "System limits are one level above the global limit and require special admin privilege to edit." +
                                                      "These can only be viewed in UHPC control" +
                                                      "The system limits are the top in the hierarchy and all types of limits must be within the range of system limits.";

        public const string SampleStepLimitsPromptDescription = "A legacy step limit has been detected, that has been known to cause issues during testing.\n\rWould you like to automatically adjust this to the new operational limit?\n\rChange: ";

        #region File Data Constants
        public const string ChannelNotesDefaultValue = "Edit channel Notes...";
        public const string ProtocolFileDefaultValue = "Click to select protocol file...";
        public const string DataFileDefaultValue = "Click to select data file...";
        public const string dIdtUnits = "A/h";
        public const string dvdtUnits = "V/h";
        public const string Watts = "W";
        public const string mW = "mW";
        public const string uW = "uW";
        public const string Wg = "W/g";
        public const string mWg = "mW/g";
        public const string uWg = "uW/g";
        public const string Ω = "Ω";
        public const string mΩ = "mΩ";
        public const string uΩ = "uΩ";
        public const string Ωg = "Ω/g";
        public const string mΩg = "mΩ/g";
        public const string uΩg = "uΩ/g";
        public const string DeltaCapacityUnits = "Ah/h";
        public const string CapacityUnits = "Ah";
        public const string dIdtDefaultValue = "0.01";
        public const string dvdtDefaultValue = "0.01";
        public const string CapacityDefaultValue = "1.000";
        public const string MassDefaultValue = "1.000";
        public const string AreaDefaultValue = "1.000";
        public const string DeltaCapacityDefaultValue = "0.1";
        /// <summary>
        /// The two idle currents differ by a factor of 50 (0.0001 versus 0.005), with the larger
        /// value held separately under the 20A name.
        /// </summary>
        public const double IdleCurrentValue = 1E-4;
        public const double IdleCurrentValue20A = .005;
        /// <summary>
        /// The value is written with an f suffix but stored as a double. 3.0 is exact in both
        /// types, so the stored value is still exactly 3.0.
        /// </summary>
        public const double IdleVoltageValue = 3.0f;
        public const double CCCVTransitionTolerance = .005; // +/- 0.5%
        public const double RangeUpPercentOfMaxDefault = 0.90;
        public const int dxdtLimitRecentDataLimit = 5;
        public const string LatestSnapShotLabel = "Latest running snapshot for each channel";
        // Note: Rest codes, End cycles, and releive timer should not be configurable. These cannot be set for these types of steps in protocol file.
        //       User override is fine though.
        // Step Description
        public const string SafetyStop = "Satefy Override";
        // Rest Code
        public const string EndStep = "End step";
        public const string SaveData = "Save data";
        public const string EndLoop = "End loop";
        public const string EndProtocol = "End protocol";
        public const string PauseProtocol = "Pause protocol";
        // Temperature
        public static double MinSystemTemp = -40;
        public static double MaxSystemTemp = 100;
        // Current
        public static double MaxSystemCurrent = 2;
        /// <summary>
        /// This is computed once, when the type initializes, from the value of MaxSystemCurrent at
        /// that moment: 2 * 1.1 gives about 2.2. Assigning MaxSystemCurrent later does not update
        /// this field, so the two must be set together if either changes.
        /// </summary>
        public static double MaxAllowedCurrent = MaxSystemCurrent * 1.1;
        public static double MaxDCOffsetCurrent = 0.01;
        public static double NominalDCOffset = 1;
        // Voltage
        public static readonly double LoWVoltageLimit = 0.0001;
        public static readonly string negativeVoltagesPassword = "<negative-voltages-password>";
        // Running State
        public const string UpdateVariable = "Update Variable";

        public const string DefaultModifier = "Any time";
        public const string DuringCV = "During CV";
        public const string DuringCC = "During CC";

        // Conditions
        public const string Milimeters = "mm";
        public const string Seconds = "seconds";
        public const string Hours = "hours";
        public const string Minutes = "minutes";
        public const string Current = " A ";
        public const string Percent = "%";
        public const string Voltage = " V";
        public const string MiliVoltage = " mV";
        public const string VoltageUnit = "V";
        public const string DegreesC = "°C";
        public const string DegreesF = "°F";
        public const string CUA = "A";
        public const string CUMA = "mA";
        public const string CUUA = "uA";
        public const string CUAG = "A/g";
        public const string CUMAG = "mA/g";
        public const string CUUAG = "uA/g";
        public const string CUCXX = "C/xx";
        public const string CUXXC = "xx-C";
        public const string CAPAH = "Ah";
        public const string CAPMAH = "mAh";
        public const string CAPUAH = "uAh";
        public const string CAPAHG = "Ah/g";
        public const string CAPMAHG = "mAh/g";
        public const string CAPUAHG = "uAh/g";
        public const string To = " to ";
        public const string When = "when";
        public const string Or = " or ";
        public const string And = " and ";
        #endregion

        public static double OpenCurcuitStorageMinDefault = 0;
        public static double LoopMinDefault = 0;
        public static double OpenCurcuitStorageMaxDefault = 0;
        /// <summary>
        /// The loop bounds default to a range of 0 to 999, while the open circuit storage defaults
        /// are 0 for both minimum and maximum.
        /// </summary>
        public static double LoopMaxDefault = 999;
        public static readonly int ConditionControlWindowHeight = 455;
        public static readonly int ConditionControlWindowWidth = 600;
        public static readonly int LimitConfigurationHeight = 600;
        public static readonly int LimitConfigurationWidth = 800;
        /// <summary>
        /// These are .NET custom format strings. The date-time format renders, for example,
        /// 14:05:09 on the ninth day of a month as "yyyy-MM-dd 14:05:09" filled with that date's
        /// digits. Because HH is a 24-hour field, no AM/PM marker is needed.
        /// </summary>
        public const string DefaultDateTimeFormat = "yyyy-MM-dd HH:mm:ss";
        public const string DefaultDateFormat = "yyyy-MM-dd";
        /// <summary>
        /// The folder constants below are joined with this separator and with plain string
        /// concatenation, so they depend on it being a single backslash.
        /// </summary>
        public static readonly string FILE_PATH_SEPERATOR = @"\";

        #region Constant Values Used for Data File Field Indices
        public const string ZeroEndCondition = "Zero (0)";
        public const string LastStepChargeCap = "Last Charge Step Cap.";
        public const string LastStepDischargeCap = "Last Discharge Step Cap.";
        public const string LastCycleChargeCap = "Last Cycle Charge Cap.";
        public const string LastCycleDischargeCap = "Last Cycle Discharge Cap.";
        #endregion

        /// <summary>
        /// This list is built once from the enum descriptions in the order shown. Code that matches
        /// a condition by its text against this list depends on those descriptions staying
        /// unchanged.
        /// </summary>
        public static List<string> LegacyLeftSideConditions = new List<string>
        {
            HelperMethods.GetDescription(LeftSideConditions.dvdt),
            HelperMethods.GetDescription(LeftSideConditions.dIdt),
            HelperMethods.GetDescription(LeftSideConditions.DeltaT),
            HelperMethods.GetDescription(LeftSideConditions.DeltaI),
            HelperMethods.GetDescription(LeftSideConditions.DeltaV),
            HelperMethods.GetDescription(LeftSideConditions.DeltaCapacity),
            HelperMethods.GetDescription(LeftSideConditions.LegacyPercentCapacity),
            HelperMethods.GetDescription(LeftSideConditions.LegacyStepCapacity),
            HelperMethods.GetDescription(LeftSideConditions.AbsI),
            HelperMethods.GetDescription(LeftSideConditions.AbsV),
            HelperMethods.GetDescription(LeftSideConditions.StepTime),
            HelperMethods.GetDescription(LeftSideConditions.Time),
            HelperMethods.GetDescription(LeftSideConditions.HoldTime),
            HelperMethods.GetDescription(LeftSideConditions.Temperature),
            HelperMethods.GetDescription(LeftSideConditions.ReferenceVoltage)
        };

        /// <summary>
        /// Only the two strict comparison operators are listed, so matching by text against this
        /// list rejects forms such as "&gt;=" or "=".
        /// </summary>
        public static List<string> LegacyOperatorConditions = new List<string>
        {
            ">",
            "<"
        };

        /// <summary>
        /// Membership is by string value, and duplicate texts cannot be told apart. For example,
        /// CapacityUnits is not listed, yet its value "Ah" is present through CAPAH. The list is a
        /// shared mutable instance, so anything added to it is seen by every caller.
        /// </summary>
        public static List<string> LegacyRightSideConditionUnits = new List<string>
        {
            Milimeters,
            Seconds,
            Hours,
            Minutes,
            CUA,
            CUMA,
            CUMAG,
            CUUA,
            CUAG,
            CUUAG,
            CUCXX,
            CUXXC,
            DegreesC,
            DeltaCapacityUnits,
            CAPAH,
            CAPMAH,
            CAPUAH,
            CAPAHG,
            CAPMAHG,
            CAPUAHG,
            VoltageUnit,
            dvdtUnits,
            dIdtUnits,
            Percent,
            Watts,
            mW,
            uW,
            Wg,
            uWg,
            mWg,
            Ω,
            mΩ,
            uΩ,
            Ωg,
            uΩg,
            mΩg
        };


        /// <summary>
        /// With TypeNameHandling.Auto, Newtonsoft.Json writes a $type property only where an
        /// object's runtime type differs from the declared type. On reading, that name is resolved
        /// through the serialization binder set here. Protocol files written with different
        /// settings may therefore omit type names, or carry type names this binder does not map.
        /// </summary>
        public static Newtonsoft.Json.JsonSerializerSettings ProtocolFileJsonSerializerSettings = new Newtonsoft.Json.JsonSerializerSettings
        {
            TypeNameHandling = Newtonsoft.Json.TypeNameHandling.Auto,
            SerializationBinder = new UHPC_Control.Controls.TypeNameSerializationBinder()
        };
        #endregion

        #region Constant Values
        /// <summary>
        /// Most folder constants end in a backslash so that file or subfolder names can be appended
        /// directly. The two location defaults further down, written with escaped backslashes, have
        /// no trailing separator.
        /// </summary>
        public static readonly string DefaultValtelinRootDirecory = @"C:\Valtelin\";
        public static readonly string DefaultSnapShotDirectory = @"C:\Valtelin\DataSnapShot\";
        public static readonly string DefaultProgramDirectory = @"C:\Valtelin\UHPC System\";
        public static readonly string DefaultCellBackupDirectory = @"c:\Valtelin\UHPC Backup\";
        public static readonly string DefaultCellDataDumpDirectory = @"c:\Valtelin\Data Dump\";
        public static readonly string DefaultConfigurationDirectory = @"c:\Valtelin\UHPC System\UHPC Configuration\";
        /// <summary>
        /// This starts as a copy of the default, so it can be redirected at run time while the
        /// default stays available for a reset.
        /// </summary>
        public static string ConfigurationDirectory = DefaultConfigurationDirectory;
        /// <summary>
        /// This is evaluated after DefaultSnapShotDirectory only because it is declared later. If
        /// it were moved above that field, the concatenation would see null and yield just
        /// "EditedProtocolBackups\".
        /// </summary>
        public static readonly string DefaultEditedProtocolFileDirectory = DefaultSnapShotDirectory + @"EditedProtocolBackups\";
        public static readonly string DefaultUHPCLogMessagesDirectory = @"c:\Valtelin\UHPC Log Files\LogMessages\";
        public static readonly string DefaultUHPCLogFileDirectory = @"c:\Valtelin\UHPC Log Files\";
        public static readonly string DefaultUHPCErrorLogFileDirectory = @"c:\Valtelin\UHPC Log Files\ErrorLogs\";
        public static readonly string DefaultSystemConfigurationFilePath = @"C:\Valtelin\UHPC System\UHPC Configuration\StartupConfig.json";
        /// <summary>
        /// Environment.SpecialFolder.Programs is the current user's Start Menu Programs folder.
        /// These paths append nested folder names and either a ClickOnce .appref-ms reference or a
        /// .lnk shortcut, so the results differ for each Windows user.
        /// </summary>
        public static readonly string DefaultProtocolOldFilePath = Environment.GetFolderPath(Environment.SpecialFolder.Programs) + FILE_PATH_SEPERATOR + @"Valtelin" + FILE_PATH_SEPERATOR + @"UHPC" + FILE_PATH_SEPERATOR + @"Valtelin UHPC Protocol" + ".appref-ms";
        public static readonly string DefaultPlotShortcutFilePath = Environment.GetFolderPath(Environment.SpecialFolder.Programs) + FILE_PATH_SEPERATOR + @"Valtelin UHPC Plot" + ".lnk";
        public static readonly string DefaultPlotOldFilePath = Environment.GetFolderPath(Environment.SpecialFolder.Programs) + FILE_PATH_SEPERATOR + @"Valtelin" + FILE_PATH_SEPERATOR + @"UHPC" + FILE_PATH_SEPERATOR + @"Valtelin UHPC Plot" + ".appref-ms";
        public static readonly string DefaultSoftwareUpdatesDownloadDirectory = @"C:\Valtelin\Software\Downloads\";
        public static readonly string DefaultDatafileLocation = "C:\\Valtelin";
        public static readonly string DefaultProtocolFileLocation = "C:\\Valtelin";
        public static string UHPCCompanyDetailsFilePath = "C:\\Valtelin\\UserConfigurations\\CompanyDetails.txt";
        public static readonly string VALTELINCustomerAreaURL = "https://vendor.example/customer-area/";
        public static readonly string UHPCControlDowloadLink = "https://www.vendor.example/wp-content/uploads/2023/02/uhpc-control-latest.zip";
        public static readonly string UHPCControlReleaseNotesURL = "https://www.vendor.example/wp-content/uploads/2023/03/uhpc-control-release-notes.pdf";
        public static readonly string UHPCCustomerSupportEmail = "support@vendor.example";
        /// <summary>
        /// For each range, the second argument is one twentieth of the third (1.0 of 20, 0.05 of
        /// 1), except for the two smallest ranges, which use 0. The fourth argument is 90% of the
        /// third, except for the twenty and ten amp entries, where it equals the third.
        /// </summary>
        public static DynamicResistor TwentyAmpResistor = new DynamicResistor(CurrentRangeResistor.TwentyAmp, 1.0, 20, 20);
        public static DynamicResistor TwoAmpResistor = new DynamicResistor(CurrentRangeResistor.TwoAmp, .1, 2, 1.8);
        public static DynamicResistor TwoHundredMilliAmpResistor = new DynamicResistor(CurrentRangeResistor.TwoHundredMilliAmp, .01, .2, .18);
        public static DynamicResistor TwentyMilliAmpResistor = new DynamicResistor(CurrentRangeResistor.TwentyMilliAmp, .001, .02, .018);
        public static DynamicResistor TwoMilliAmpResistor = new DynamicResistor(CurrentRangeResistor.TwoMilliAmp, .0001, .002, .0018);
        public static DynamicResistor TwoHundredMicroAmpResistor = new DynamicResistor(CurrentRangeResistor.TwoHundredMicroAmp, 0, .0002, .00018);
        public static DynamicResistor TenAmpResistor = new DynamicResistor(CurrentRangeResistor.TenAmp, 0.5, 10, 10);
        public static DynamicResistor OneAmpResistor = new DynamicResistor(CurrentRangeResistor.OneAmp, 0.05, 1, 0.9);
        public static DynamicResistor OneHundredMilliAmpResistor = new DynamicResistor(CurrentRangeResistor.OneHundredMilliAmp, 0.005, 0.1, 0.09);
        public static DynamicResistor TenMilliAmpResistor = new DynamicResistor(CurrentRangeResistor.TenMilliAmp, 0.0005, 0.01, 0.009);
        public static DynamicResistor OneMilliAmpResistor = new DynamicResistor(CurrentRangeResistor.OneMilliAmp, .00005, .001, .0009);
        public static DynamicResistor OneHundredMicroAmpResistor = new DynamicResistor(CurrentRangeResistor.OneHundredMicroAmp, 0, .0001, .00009);
        #endregion

        #region Single Source of Truth Constants
        /// <summary>
        /// This is a mutable static, so a value assigned at run time replaces the default for every
        /// reader.
        /// </summary>
        public static string MySystemID = "Valtelin";
        /// <summary>
        /// These names are the single place the column headers are spelled. Code that looks up
        /// columns by header text must use these fields and not literals, or a rename here would
        /// break the lookup.
        /// </summary>
        public static readonly string ChannelColumnName = "Channel";
        public static readonly string AppendDataColumnName = "Append Data";
        public static readonly string DescriptionColumnName = "Description";
        public static readonly string ChannelNotesColumnName = "Channel Notes";
        public static readonly string BarcodeColumnName = "Barcode";
        public static readonly string CellIDColumnName = "Cell ID";
        public static readonly string MassColumnName = "Mass (g)";
        public static readonly string CapacityColumnName = "Cap. (Ah)";
        public static readonly string AreaColumnName = "Area (cm2)";
        public static readonly string DataFileNameColumnName = "Data File Name";
        public static readonly string ProtocolFileNameColumnName = "Protocol File Name";
        public static readonly string TempColumnName = "Temp";
        public static readonly string RunTimeColumnName = "Run Time";
        public static readonly string StepTimeColumnName = "Step Time";
        public static readonly string CurrentColumnName = "Current";
        public static readonly string ResistorColumnName = "Resistor";
        public static readonly string PotentialColumnName = "Potential";
        public static readonly string CycleNumberColumnName = "Cycle Num";
        public static readonly string ActiveStepColumnName = "Active Step Display";
        public static readonly string ChamberNameColumnName = "Chamber Name";
        public static readonly string ChamberTempColumnName = "Chamber Temp";
        public static readonly string EISDeviceColumnName = "EIS Device";
        public static readonly string StepCapacityColumnName = "Step Capacity";
        public static readonly string CumulativeCapacityColumnName = "Cumulative Capacity";
        public static readonly string CycleTimeColumnName = "Cycle Time";
        public static readonly string EmailNotificationsColumnName = "Email Notifications";
        /// <summary>
        /// The filter sits at -200, well below MinSystemTemp (-40), so it and the system
        /// temperature bounds are separate settings that do not constrain each other.
        /// </summary>
        public static int LowerTempFilter = -200;
        public static readonly string StartCapVariable = "startcap";
        public static readonly string LastStepChargeCapVariable = "lstepccap";
        public static readonly string LastStepDischargeCapVariable = "lstepdcap";
        public static readonly string LastCycleChargeCapVariable = "lcycleccap";
        public static readonly string LastCycleDischargeCapVariable = "lcycledcap";
        /// <summary>
        /// This list is built from the five variable-name fields above. It only works because those
        /// fields are declared earlier; if they were moved below, the list would be filled with
        /// nulls.
        /// </summary>
        public static List<string> CustomVariableDefaultKeys = new List<string>
        {
            StartCapVariable,
            LastStepChargeCapVariable,
            LastStepDischargeCapVariable,
            LastCycleChargeCapVariable,
            LastCycleDischargeCapVariable
        };

        // File Data
        public static double IdleValue = -9999;
        public static bool UsesRTD = true;
        public static int ChannelSigFig = 2;

        // Idle Values
        public static string IdleCurr = "---";
        /// <summary>
        /// Several idle placeholders share the "---" text, while the button-style entries carry
        /// their own words. Each is a separate mutable field, so changing one does not change the
        /// others.
        /// </summary>
        public static string IdleVolt = "---";
        public static string IdleTemp = "---";
        public static string IdleTime = "---";
        public static string IdleStart = "Start";
        public static string IdleStop = "Stop";
        public static string IdleCycle = "---";
        public static string IdleSuspend = "Suspend";
        public static string IdleResume = "Resume";
        public static string IdleTest = "---";
        public static string DefaultIPAddress = "172.29.9.1";
        public static string DefaultThermalChamberIP = "172.29.9.50";
        /// <summary>
        /// This placeholder text sits among the IP defaults, so code that reads the selected system
        /// address can receive this phrase and not an IP address.
        /// </summary>
        public static string LegacyPRE290DefaultSelectIP = "No System Selected";
        /// <summary>
        /// The default channel count is 64.
        /// </summary>
        public static int DefaultNumberOfChannels = 64;
        /// <summary>
        /// The 1.0 forces floating-point division, giving about 0.00833. Written as 1 / 120,
        /// integer division would make it 0.
        /// </summary>
        public static double InterpolationErrorRange = 1.0 / 120;
        public static string Micro = "μ";

        // Legacy Terminology
        public static int CycleCount = 1;

        /// <summary>
        /// The TimeSpan constructor normalizes 60 minutes to 1 hour, so the archive snapshot
        /// interval is one hour and the latest running snapshot interval is one second.
        /// </summary>
        public static TimeSpan ArchiveSnapShotFreq = new TimeSpan(0, 60, 0);
        public static TimeSpan LatestRunningSnapshotFreq = new TimeSpan(0, 0, 1);
        public static string CurrentSnapShotModelVersion = "1.0";
        public static double VoltageClamp = .01;

        // These will work for the diamond too.
        public static double VSpikeOffset1 = .224;
        public static double VSpikeOffset2 = .227;

        public static string CondensedViewString = "Condensed";
        public static string ExpandedViewString = "Expanded";

        /// <summary>
        /// These are maximum input lengths, in characters, for the three configuration areas: 6 for
        /// limits, and 8 for startup and default settings.
        /// </summary>
        public static int MaxLimitsConfigInputLength = 6;
        public static int MaxStartUpConfigInputLength = 8;
        public static int MaxDefaultConfigInputLength = 8;

        /// <summary>
        /// Each role list names the role specific to its area plus shared roles. Super appears in
        /// every list and Evvivo in all but the negative voltages list. The lists are shared
        /// mutable instances, so adding or removing a role changes access everywhere they are
        /// checked.
        /// </summary>
        public static List<UserRole> validAdvancedDiagnosticRoles = new List<UserRole>
        {
            UserRole.DiagnosticCalibration,
            UserRole.AdvancedDiagnostics,
            UserRole.Evvivo,
            UserRole.Super
        };

        public static List<UserRole> validGlobalSafetyLimitsRoles = new List<UserRole>
        {
            UserRole.GlobalSafetyLimits,
            UserRole.Evvivo,
            UserRole.Super
        };

        public static List<UserRole> validSystemSafetyLimitsRoles = new List<UserRole>
        {
            UserRole.SystemSafetyLimits,
            UserRole.Evvivo,
            UserRole.Super
        };

        public static List<UserRole> validAdvancedConfigurationRoles = new List<UserRole>
        {
            UserRole.AdvancedConfiguration,
            UserRole.Evvivo,
            UserRole.Super
        };

        public static List<UserRole> validDebugConfigurationRoles = new List<UserRole>
        {
            UserRole.DebugConfiguration,
            UserRole.Evvivo,
            UserRole.Super
        };

        public static List<UserRole> validDiagnosticCalibrationRoles = new List<UserRole>
        {
            UserRole.DiagnosticCalibration,
            UserRole.Evvivo,
            UserRole.Super
        };

        /// <summary>
        /// Only the dedicated NegativeVoltages role and Super grant this feature.
        /// </summary>
        public static List<UserRole> validNegativeVoltagesRoles = new List<UserRole>
        {
            UserRole.NegativeVoltages,
            UserRole.Super
        };

        /// <summary>
        /// This is the backing field for IDCounter. Its initializer runs before any caller can read
        /// the property, because the property is never read during static initialization.
        /// </summary>
        private static long iDCounter = 1;

        /// <summary>
        /// Like the snooze flags, this flag lives only in memory and resets to false when the
        /// program restarts.
        /// </summary>
        public static bool RemoveStepTextDontShowAgain = false;
        #endregion
    }


}
