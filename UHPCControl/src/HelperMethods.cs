/*
 * Shared static helpers for a channel-control application. Unit strings are mapped to unit enums,
 * with empty or unknown input logged and falling back to the base unit, and the Actual* methods
 * then convert values to amperes, volts, hours, watts, ohms or ampere-hours using the channel's
 * Mass and Cap strings. Protocol validation walks the step tree recursively, adding findings to a
 * caller-owned HashSet and registering placeholder variables in the channel's
 * FakeCustomValidationVariables, so steps must be visited in protocol order. Per-charger limit
 * files and the column layout are read, merged with built-in defaults and written back; other
 * helpers show modal dialogs and filter text input.
 */
using FirstFloor.ModernUI.Windows.Controls;
using MathNet.Symbolics;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Management;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using UHPC_Control.Models;
using UHPC_Control.Services;
using UHPC_Control.UserControls;

namespace UHPC_Control
{
    public static class HelperMethods
    {
        /// <summary>
        /// Process-wide mutable counters: being static, a single copy of each exists for the whole
        /// application and is shared by every caller of this class.
        /// </summary>
        public static int protocolStepNumber = 1;
        public static int parentLoopDepth = 0;
        public static int stepNumber = 1;
        public static int cycleCount = 1;

        /// <summary>
        /// T is in hours and the unit is chosen by magnitude: below 0.0166666 h (1/60 h, one
        /// minute) it prints seconds, below 1 h minutes, otherwise hours, always with two decimals.
        /// Example: 0.01 h gives 0.01 × 3600 = "36.00 s", 0.5 h gives "30.00 m" and 2.25 h gives
        /// "2.25 h". Negative values also land in the seconds branch.
        /// </summary>
        public static string FormatTime(double T)
        {
            if (T < 0.0166666)
            {
                return string.Format("{0:0.00}", T * 3600) + " s";
            }
            else if(T < 1)
            {
                return string.Format("{0:0.00}", T * 60) + " m";
            }
            else
            {
                return string.Format("{0:0.00}", T) + " h"; ;
            }
        }

        /// <summary>
        /// Matching is case-insensitive because the input is lowercased first, so "H", "Hours" and
        /// "hours" all give Hours. Empty, null or unrecognised strings never throw: the problem is
        /// written to the error log and seconds are returned, so a misspelt unit is treated as
        /// seconds downstream, for example in FetchEndStepTimeHours.
        /// </summary>
        public static TUnits ConvertStringToTUnits(string s)
        {
            if (string.IsNullOrEmpty(s)){
                LogService.WriteToErrorLog(typeof(HelperMethods).ToString(), "ConvertStringToTUnits", "Time Unit Error", "Null string received while fetching Time units, defaulting to seconds");
                return TUnits.Secs;
            }

            switch (s.ToLower())
            {
                case "h": return TUnits.Hours;
                case "hours": return TUnits.Hours;

                case "m": return TUnits.Mins;
                case "mins": return TUnits.Mins;
                case "minutes": return TUnits.Mins;

                case "s": return TUnits.Secs;
                case "secs": return TUnits.Secs;
                case "seconds": return TUnits.Secs;

                default:
                    {
                        LogService.WriteToErrorLog(typeof(HelperMethods).ToString(), "ConvertStringToTUnits", "Time Unit Error", "Invalid string '" + s +
                            "' received while fetching Time units, defaulting to seconds");
                        return TUnits.Secs;
                    }
            } 
        }
        /// <summary>
        /// Resolves the path the channel's data should be written to. When the channel appends to
        /// an existing file the chosen path is returned untouched; otherwise, if the loaded
        /// configuration asks for the system name and/or channel number in every file name, a
        /// suffix is built and merged into the name by buildDataFileName. With neither option set
        /// the suffix stays null and the path comes back unchanged. Any exception, such as a
        /// non-numeric channel number failing int.Parse inside BuildDataFileExtension, yields null,
        /// so callers receive null instead of an exception.
        /// </summary>
        public static string GetDataFilePath(Channel channel, string absoluteFilePath)
        {
            try
            {
                string suffix = null;
                if (channel.AppendDataFile)
                {
                    return absoluteFilePath;
                }
                if (ConfigurationModel.LoadedConfiguration.AppendChannelToEveryDataFile || ConfigurationModel.LoadedConfiguration.AppendSystemNameToEveryDataFile)
                {
                    // Example: system name "SYS1", channel 3 and a significant-figure setting of 2
                    // give the suffix "_SYS1_CH03".
                    suffix = BuildDataFileExtension(ConfigurationModel.LoadedConfiguration.AppendSystemNameToEveryDataFile, channel.masterController.GetSystemName(),
                                                    ConfigurationModel.LoadedConfiguration.AppendChannelToEveryDataFile, channel.MyChannelNumber.ToString() ?? "",
                                                    ConfigurationModel.LoadedConfiguration.ChannelIncrementSigFig);
                }
                return buildDataFileName(absoluteFilePath, suffix, channel.masterController.GetSystemName());
            }
            catch (Exception)
            {
                return null;
            }
        }

        public static bool IsValidEmailAddress(string email)
        {
            Regex r = new Regex("^[a-zA-Z0-9_.+-]+@[a-zA-Z0-9-]+\\.[a-zA-Z0-9-.]+$");
            return r.IsMatch(email);
        }

        /// <summary>
        /// Builds a blank channel row for the given number. Mass, Cap and Area start as the string
        /// "1.000", which ActualCurrent, ActualPower and ActualResistance parse with Double.Parse,
        /// so per-gram values equal their plain counterparts until real values are entered. The
        /// "Click to select ..." texts are display placeholders while the real path fields stay
        /// empty.
        /// </summary>
        public static Channel GetNewDefaultChannel(int channel)
        {
            Channel newChan = new Channel
            {
                ChannelNumber = channel.ToString(),
                Description = "Enter description here...",
                Mass = "1.000",
                Cap = "1.000",
                Area = "1.000",
                AppendDataFile = false,
                DataFileName = "",
                DataFileNameNoPath = "Click to select data file...",
                ProtocolFileNamePath = "",
                ProtocolFileName = "Click to select protocol file...",
                ActiveStepDisplay = "---"
            };
            return newChan;
        }

        /// <summary>
        /// The input is lowercased before matching, so "mA", "MA" and "ma" all give mA, and both
        /// the Latin "u" and the micro sign "μ" spellings map to the micro units. Per-gram units
        /// accept the forms with and without "/g". Empty or unknown strings are logged and fall
        /// back to A, which makes ActualCurrent return the number unchanged.
        /// </summary>
        public static IUnits ConvertStringToIUnits(string s)
        {
            if (string.IsNullOrEmpty(s))
            {
                LogService.WriteToErrorLog(typeof(HelperMethods).ToString(), "ConvertStringToIUnits", "Current Unit Error", "Null string received while fetching Current units, defaulting to A");
                return IUnits.A;
            }

            switch (s.ToLower())
            {
                case "a": return IUnits.A;
                case "ma": return IUnits.mA;
                case "ag": return IUnits.Ag;
                case "a/g": return IUnits.Ag;
                case "c/xx": return IUnits.Cxx;
                case "mag": return IUnits.mAg;
                case "ma/g": return IUnits.mAg;
                case "ua": return IUnits.uA;
                case "μa": return IUnits.uA;
                case "uag": return IUnits.uAg;
                case "μag": return IUnits.uAg;
                case "ua/g": return IUnits.uAg;
                case "μa/g": return IUnits.uAg;
                case "xx-c": return IUnits.xxC;
                default:
                    {
                        LogService.WriteToErrorLog(typeof(HelperMethods).ToString(), "ConvertStringToIUnits", "Current Unit Error", "Invalid string '" + s +
                            "' received while fetching Current units, defaulting to A. Contact VALTELIN for assistance");
                        return IUnits.A;
                    }
            }
        }

        /// <summary>
        /// Case-insensitive like the other lowercase-switch converters; only volts and millivolts
        /// exist, and anything else is logged and treated as volts.
        /// </summary>
        public static VUnits ConvertStringToVUnits(string s)
        {
            if (string.IsNullOrEmpty(s))
            {
                LogService.WriteToErrorLog(typeof(HelperMethods).ToString(), "ConvertStringToVUnits", "Voltage Unit Error", "Null string received while fetching voltage units, defaulting to Volts");
                return VUnits.Volts;
            }

            switch (s.ToLower())
            {
                case "v": return VUnits.Volts;
                case "mv": return VUnits.mVolts;
                default:
                    {
                        LogService.WriteToErrorLog(typeof(HelperMethods).ToString(), "ConvertStringToVUnits", "Voltage Unit Error", "Invalid string '" + s +
                            "' received while fetching Voltage units, defaulting to Volts");
                        return VUnits.Volts;
                    }
            }
        }

        /// <summary>
        /// Normalises to volts: mVolts divides by 1000, so 3700 mV becomes 3.7 V; any other enum
        /// value is returned as-is.
        /// </summary>
        public static double ActualVoltage(double V, VUnits VUnits)
        {
            switch (VUnits)
            {
                case VUnits.Volts: return V;
                case VUnits.mVolts: return V / 1000.0;
                default: return V;
            }
        }

        /// <summary>
        /// Only the exact extension ".pro" is rejected, and the error dialog is shown as a side
        /// effect of the check. The comparison is ordinal and case-sensitive, so ".pro1" and every
        /// other extension return true.
        /// </summary>
        public static bool isProtocolFileExtensionValid(string fileName)
        {
            if (Path.GetExtension(fileName) == ".pro")
            {
                DialogUtils.showModernErrorDialog("Cannot open .pro files.  you can convert .pro files to pro1 by opening it in the UHPC Protocol software.");
                return false;
            }
            return true;
        }

        //Checks if the filepath is on a network drive and, if so, if it is connected.
        public static bool CheckNetworkDrive(string filePath)
        {
            // An empty path is reported as connected without showing any dialog.
            if (string.IsNullOrEmpty(filePath))
            {
                return true;
            }
            // The verification view receives the dialog so it can close it itself; Buttons is set
            // to null so no standard buttons appear, and ShowDialog blocks until the view closes
            // it. The result is read from the view afterwards, not from DialogResult.
            ModernDialog dialog = new ModernDialog();
            NetworkDriveVericationView _view = new NetworkDriveVericationView(filePath, dialog);
            dialog.Content = _view;
            dialog.Buttons = null;
            dialog.ShowDialog();
            return _view.IsConnected;
        }

        /// <summary>
        /// Creates the application's working directories when missing. Directory.CreateDirectory
        /// also creates any missing parent folders and does nothing for an existing folder; a
        /// failure such as missing write permission throws to the caller.
        /// </summary>
        public static void createDefaultDirectories()
        {
            if (!Directory.Exists(GlobalData.DefaultValtelinRootDirecory)) { Directory.CreateDirectory(GlobalData.DefaultValtelinRootDirecory); }
            if (!Directory.Exists(GlobalData.DefaultUHPCLogFileDirectory)) { Directory.CreateDirectory(GlobalData.DefaultUHPCLogFileDirectory); }
            if (!Directory.Exists(GlobalData.DefaultProgramDirectory)) { Directory.CreateDirectory(GlobalData.DefaultProgramDirectory); }
            if (!Directory.Exists(GlobalData.DefaultConfigurationDirectory)) { Directory.CreateDirectory(GlobalData.DefaultConfigurationDirectory); }
            if (!Directory.Exists(GlobalData.DefaultUHPCLogMessagesDirectory)) { Directory.CreateDirectory(GlobalData.DefaultUHPCLogMessagesDirectory); }
        }
        /// <summary>
        /// Merges a file-name suffix from BuildDataFileExtension into the file name while keeping
        /// directory and extension. It first looks for a suffix already present at the end of the
        /// name, "_CH&lt;n&gt;-&lt;n&gt;" or "_CH&lt;n&gt;", optionally preceded by
        /// "_&lt;systemName&gt;", and replaces that tail; when none is found the "$" pattern simply
        /// appends. A null suffix returns the path unchanged and any exception returns null.
        /// </summary>
        public static string buildDataFileName(string absolutePath, string suffix, string systemName)
        {
            try
            {
                if(suffix == null)
                {
                    return absolutePath;
                }
                string extension = Path.GetExtension(absolutePath);
                string fileName = Path.GetFileNameWithoutExtension(absolutePath);
                string patternString = "$";

                // Example: "run_SYS1_CH03.csv" with suffix "_SYS1_CH03" matches "_CH\d+$" and then
                // "_SYS1_CH\d+$", so the whole tail is replaced and the name stays "run_SYS1_CH03"
                // instead of gaining a second suffix. The "-\d+" variant covers names such as
                // "run_CH03-2".
                if (Regex.IsMatch(fileName, ".+_CH\\d+-\\d+$"))
                {
                    patternString = "_CH\\d+-\\d+" + patternString;
                }
                else if(Regex.IsMatch(fileName, ".+_CH\\d+$"))
                {
                    patternString = "_CH\\d+" + patternString;
                }
                if(Regex.IsMatch(fileName, ".+_" + systemName + patternString))
                {
                    patternString = "_" + systemName + patternString;
                }
                // With no earlier suffix found the pattern is just "$", which matches the end of
                // the name, so "run" becomes "run_SYS1_CH03".
                fileName = Regex.Replace(fileName, patternString, suffix);
                // Path.GetDirectoryName keeps the original folder; for inputs where it yields
                // null, Path.Combine throws and the catch returns null.
                return Path.Combine(
                   Path.GetDirectoryName(absolutePath),
                   fileName + extension);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Unlike the time, current, voltage and capacity converters, these comparisons are exact
        /// and case-sensitive, so "mΩ" maps to mΩ but "MΩ" falls through to the default. The
        /// per-gram forms are spelled "Ω/g" and "uΩ/g" with a slash but "mΩg" without one.
        /// </summary>
        public static RUnits ConvertStringToRUnits(string s)
        {
            if (string.IsNullOrEmpty(s))
            {
                LogService.WriteToErrorLog(typeof(HelperMethods).ToString(), "ConvertStringToRUnits", "Convert Resistance Units Error:", "null/empty string found while converting Resistance units, defaulting to Ω");
                return RUnits.Ω;
            }
            if (s == "Ω") { return RUnits.Ω; }
            else if (s == "mΩ") { return RUnits.mΩ; }
            else if (s == "Ω/g") { return RUnits.Ωg; }
            else if (s == "mΩg") { return RUnits.mΩg; }
            else if (s == "uΩ") { return RUnits.uΩ; }
            else if (s == "uΩ/g") { return RUnits.uΩg; }

            else
            {
                // Unrecognised text is logged and treated as plain ohms, so ActualResistance
                // returns the number unchanged.
                LogService.WriteToErrorLog(typeof(HelperMethods).ToString(), "ConvertStringToRUnits", "Convert Resistance Units Error:", "invalid string '" + s + "' found while Resistance power units, defaulting to Ω");
                return RUnits.Ω;
            }
        }

        /// <summary>
        /// Same exact, case-sensitive matching as ConvertStringToRUnits: "W", "mW", "uW" and the
        /// per-gram forms "W/g", "mWg", "uW/g"; anything else, including "mw", is logged and
        /// treated as W.
        /// </summary>
        public static PUnits ConvertStringToPUnits(string s)
        {
            if (string.IsNullOrEmpty(s))
            {
                LogService.WriteToErrorLog(typeof(HelperMethods).ToString(), "ConvertStringToPUnits", "Convert Power Units Error:", "null/empty string found while converting power units, defaulting to W");
                return PUnits.W;
            }
            if (s == "W") { return PUnits.W; }
            else if (s == "mW") { return PUnits.mW; }
            else if (s == "W/g") { return PUnits.Wg; }
            else if (s == "mWg") { return PUnits.mWg; }
            else if (s == "uW") { return PUnits.uW; }
            else if (s == "uW/g") { return PUnits.uWg; }

            else
            {
                LogService.WriteToErrorLog(typeof(HelperMethods).ToString(), "ConvertStringToPUnits", "Convert Power Units Error:", "invalid string '" + s + "' found while converting power units, defaulting to W");
                return PUnits.W;
            }
        }

        /// <summary>
        /// Lowercases the input first, so "mAh" and "MAH" both give mAh. Per-gram capacity accepts
        /// both "/g" and slash-free spellings, and "uag"/"μag" are also accepted as
        /// micro-ampere-hours per gram. Empty or unknown text is logged and falls back to Ah, which
        /// ActualCapacity passes through unchanged.
        /// </summary>
        public static CUnits ConvertStringToCUnits(string s)
        {
            if (string.IsNullOrEmpty(s))
            {
                LogService.WriteToErrorLog(typeof(HelperMethods).ToString(), "ConvertStringToCUnits", "Capacity Unit Error", "Null string received while fetching Capacity units, defaulting to Ah");
                return CUnits.Ah;
            }

            switch (s.ToLower())
            {
                case "ah":  return CUnits.Ah;
                case "mah": return CUnits.mAh;
                case "uah": return CUnits.uAh;
                case "μah": return CUnits.uAh;
                case "ah/g": return CUnits.Ahg;
                case "ahg": return CUnits.Ahg;
                case "mah/g": return CUnits.mAhg;
                case "mahg": return CUnits.mAhg;
                case "uah/g": return CUnits.uAhg;
                case "μah/g": return CUnits.uAhg;
                case "uag":  return CUnits.uAhg;
                case "μag": return CUnits.uAhg;
                default:
                    {
                        LogService.WriteToErrorLog(typeof(HelperMethods).ToString(), "ConvertStringToCUnits", "Capacity Unit Error", "Invalid string received while fetching Capacity units, defaulting to Ah");
                        return CUnits.Ah;
                    }
            }

        }

        /// <summary>
        /// Builds the current-unit labels from each IUnits member's Description attribute, in the
        /// order Enum.GetValues returns (by underlying value). A member without a Description
        /// contributes an empty string plus an error-log entry via GetDescription. A new collection
        /// is returned on every call.
        /// </summary>
        public static ObservableCollection<string> GetCurrentUnits()
        {
            ObservableCollection<string> list = new ObservableCollection<string>();
            foreach (IUnits iUnit in Enum.GetValues(typeof(IUnits)))
            {
                list.Add(GetDescription(iUnit));
            }
            return list;
        }

        /// <summary>
        /// Serialises the whole model as JSON and writes it only when the application's root folder
        /// already exists; when it does not, nothing is written and nothing is logged.
        /// Serialisation or write errors are logged with their stack trace and not rethrown.
        /// </summary>
        public static void SaveColumnConfiguration(ColumnsConfigurationModel columnsConfigurationModel)
        {
            if (Directory.Exists("C:\\Valtelin"))
            {
                try
                {
                    string jsonColumnsConfigurationModel = JsonConvert.SerializeObject(columnsConfigurationModel);
                    FileUtils.WriteAllText("C:\\Valtelin\\UHPC System\\ColumnConfiguration.txt", jsonColumnsConfigurationModel);
                }
                catch (Exception er)
                {
                    LogService.WriteToErrorLog(typeof(HelperMethods).ToString(), "SaveColumnConfiguration", "Column configuration writing issue.", er.StackTrace);
                }
            }
        }
        /// <summary>
        /// Sorts the list in place by DefaultPos and renumbers it 1..n, closing gaps and breaking
        /// duplicates. Example: positions 2, 5, 5, 9 become 1, 2, 3, 4. List.Sort is not stable, so
        /// the relative order of columns that shared a position is not guaranteed. The same list
        /// instance is returned.
        /// </summary>
        public static List<ColumnModel> CleanUpColumnConfigurationPosition(List<ColumnModel> columnConfigurationModels)
        {
            columnConfigurationModels.Sort((x, y) => x.DefaultPos.CompareTo(y.DefaultPos));
            int count = 1;
            foreach (ColumnModel col in columnConfigurationModels)
            {
                col.DefaultPos = count;
                count++;
            }
            return columnConfigurationModels;
        }

        public static string ChannelPlusOne(string ChannelNumber)
        {
            int ch = -1;
            int.TryParse(ChannelNumber, out ch);
            if (ch == -1)
            {
                return (ChannelNumber).ToString(); ;
            }
            return (ch).ToString();
        }

        /// <summary>
        /// Extension method returning the text of the enum member's DescriptionAttribute.
        /// Enum.GetName returns null for values that are not a single declared member, and a member
        /// may lack the attribute; both cases are logged and give an empty string rather than
        /// throwing. CheckEndConditionsInRange compares condition labels against these strings, so
        /// editing a Description changes which conditions are recognised.
        /// </summary>
        public static string GetDescription(this Enum value)
        {
            var type = value.GetType();
            string name = Enum.GetName(type, value);
            if (name != null)
            {
                var field = type.GetField(name);
                if (field != null)
                {
                    if (Attribute.GetCustomAttribute(field,
                        typeof(DescriptionAttribute)) is DescriptionAttribute attr)
                    {
                        return attr.Description;
                    }
                }
            }
            LogService.WriteToErrorLog(typeof(GlobalData).ToString(), "GetDescription", "unable to get the name for given enum type", "NPE");
            return "";
        }

        /// <summary>
        /// Reverse lookup by linear scan over all members: returns the first whose Description
        /// equals the text exactly (case-sensitive) and throws ArgumentException when none matches,
        /// unlike the unit converters, which fall back to a default. Each member without a
        /// Description is logged by GetDescription during the scan.
        /// </summary>
        public static T GetEnumValueFromDescription<T>(string description) where T : Enum
        {
            foreach (T enumValue in Enum.GetValues(typeof(T)))
            {
                if (GetDescription(enumValue) == description)
                {
                    return enumValue;
                }
            }
            throw new ArgumentException($"Enum value with description '{description}' not found in {typeof(T).Name}");
        }

        /// <summary>
        /// Parses the channel text and returns the number one lower, e.g. "5" gives "4".
        /// </summary>
        public static string ChannelMinusOne(string ChannelNumber)
        {
            int ch = -1;
            int.TryParse(ChannelNumber, out ch);
            if (ch == -1)
            {
                return ChannelNumber;
            }
            return (ch - 1).ToString();
        }

        /// <summary>
        /// Shows a modal OK/Cancel warning and returns true only when OK sets DialogResult to true;
        /// Cancel or closing the window leaves it false or null, and both return false.
        /// </summary>
        public static bool AskIsOkayDataWillBeOverwriten()
        {
            ModernDialog warningDialog = new ModernDialog
            {
                Content = GetTextBlockWithWrapping("Warning: Files containing data will be overwriten.  Would you like to continue?"),
            };
            warningDialog.Buttons = new Button[] { warningDialog.OkButton, warningDialog.CancelButton };
            warningDialog.ShowDialog();
            if (warningDialog.DialogResult.HasValue)
            {
                if (warningDialog.DialogResult.Value)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Every message dialog in this class uses this so long messages wrap instead of widening
        /// the dialog.
        /// </summary>
        public static TextBlock GetTextBlockWithWrapping(string text)
        {
            return new TextBlock() { Text = text, TextWrapping = TextWrapping.Wrap };
        }

        /// <summary>
        /// Produces a single line "channel &lt;number&gt;: &lt;errors&gt;" ending in a newline,
        /// with Errors converted by string concatenation, so results from several validators can be
        /// joined one per line.
        /// </summary>
        public static string GetErrorInfo(ProtocolValidator protocolValidator)
        {
            StringBuilder stringBuilder = new StringBuilder();
            stringBuilder.AppendLine("channel " + protocolValidator.Channel.ChannelNumber + ": " + protocolValidator.Errors);
            return stringBuilder.ToString();
        }

        /// <summary>
        /// Builds the built-in column layout as fresh objects on every call, so callers may change
        /// them freely. ID is the stable key ReadColumnConfiguration matches saved columns against
        /// and is not in position order (ID 21 sits at position 2, ID 17 at 15), so a new column
        /// needs a new unique ID and a DefaultPos. ColValue names a Channel member, e.g. "Mass" and
        /// "Cap" match fields set in GetNewDefaultChannel.
        /// </summary>
        public static List<ColumnModel> getDefaultCols()
        {
            // ReadColumnConfiguration keeps a stored ShowCol, ColumnName and position, but always
            // overwrites CanChange, Save, Description and ColValue with the values here, so edits
            // to those fields reach existing saved layouts.
            List<ColumnModel> cols = new List<ColumnModel>(){
                new ColumnModel { ID = 1, DefaultPos = 1, CanChange = true, ColumnName = GlobalData.ChannelColumnName, Description = "Channel number", ShowCol = true, Save = true, ColValue = "ChannelNumber" },
                new ColumnModel { ID = 21, DefaultPos = 2, CanChange = true, ColumnName = GlobalData.AppendDataColumnName, Description = "Append Data", ShowCol = true, Save = true, ColValue = "AppendDataFile" },
                new ColumnModel { ID = 2, DefaultPos = 3, CanChange = true, ColumnName = GlobalData.DescriptionColumnName, Description = "Text Field", ShowCol = true, Save = true, ColValue = "Description" },
                new ColumnModel { ID = 3, DefaultPos = 4, CanChange = true, ColumnName = GlobalData.BarcodeColumnName, Description = "Text Field", ShowCol = false, Save = false, ColValue = "Barcode" },
                new ColumnModel { ID = 4, DefaultPos = 5, CanChange = true, ColumnName = GlobalData.CellIDColumnName, Description = "Text Field", ShowCol = false, Save = false, ColValue = "CellID" },
                new ColumnModel { ID = 5, DefaultPos = 6, CanChange = true, ColumnName = GlobalData.MassColumnName, Description = "Mass", ShowCol = true, Save = true, ColValue = "Mass" },
                new ColumnModel { ID = 6, DefaultPos = 7, CanChange = true, ColumnName = GlobalData.CapacityColumnName, Description = "Capacity", ShowCol = true, Save = true, ColValue = "Cap" },
                new ColumnModel { ID = 7, DefaultPos = 8, CanChange = true, ColumnName = GlobalData.AreaColumnName, Description = "Area", ShowCol = false, Save = true, ColValue = "Area" },
                new ColumnModel { ID = 8, DefaultPos = 9, CanChange = true, ColumnName = GlobalData.DataFileNameColumnName, Description = "Data File Name", ShowCol = true, Save = false, ColValue = "DataFileNameNoPath" },
                new ColumnModel { ID = 9, DefaultPos = 10, CanChange = true, ColumnName = GlobalData.ProtocolFileNameColumnName, Description = "Protocol File Name", ShowCol = true, Save = true, ColValue = "ProtocolFileName" },
                new ColumnModel { ID = 10, DefaultPos = 11, CanChange = true, ColumnName = GlobalData.TempColumnName, Description = "Temperature", ShowCol = true, Save = true, ColValue = "Temp" },
                new ColumnModel { ID = 11, DefaultPos = 12, CanChange = true, ColumnName = GlobalData.RunTimeColumnName, Description = "Run Time", ShowCol = true, Save = true, ColValue = "RunTime" },
                new ColumnModel { ID = 12, DefaultPos = 13, CanChange = true, ColumnName = GlobalData.StepTimeColumnName, Description = "Step Time", ShowCol = true, Save = true, ColValue = "StepTime" },
                new ColumnModel { ID = 13, DefaultPos = 14, CanChange = true, ColumnName = GlobalData.CurrentColumnName, Description = "Current", ShowCol = true, Save = true, ColValue = "Current" },
                new ColumnModel { ID = 17, DefaultPos = 15, CanChange = true, ColumnName = GlobalData.ResistorColumnName, Description = "Resistor", ShowCol = false, Save = true, ColValue = "Resistor" },
                new ColumnModel { ID = 14, DefaultPos = 16, CanChange = true, ColumnName = GlobalData.PotentialColumnName, Description = "Potential", ShowCol = true, Save = true, ColValue = "Potential" },
                new ColumnModel { ID = 18, DefaultPos = 17, CanChange = true, ColumnName = GlobalData.StepCapacityColumnName, Description = "Step Capacity", ShowCol = true, Save = true, ColValue = "StepCapacityDisplay" },
                new ColumnModel { ID = 19, DefaultPos = 18, CanChange = true, ColumnName = GlobalData.CumulativeCapacityColumnName, Description = "Cumulative Capacity", ShowCol = false, Save = true, ColValue = "CumulativeCapacityDisplay" },
                new ColumnModel { ID = 15, DefaultPos = 19, CanChange = true, ColumnName = GlobalData.CycleNumberColumnName, Description = "Cycle Num", ShowCol = true, Save = true, ColValue = "CycleNum"  },
                new ColumnModel { ID = 16, DefaultPos = 20, CanChange = true, ColumnName = GlobalData.ActiveStepColumnName, Description = "Active Step Display", ShowCol = true, Save = true, ColValue = "ActiveStepDisplay"  },
                new ColumnModel { ID = 20, DefaultPos = 21, CanChange = true, ColumnName = GlobalData.ChamberNameColumnName, Description = "Connected chamber Name", ShowCol = false, Save = true, ColValue = "ChamberName"  },
                new ColumnModel { ID = 22, DefaultPos = 22, CanChange = true, ColumnName = GlobalData.ChamberTempColumnName, Description = "Chamber Temperature", ShowCol = false, Save = true, ColValue = "ChamberTemp"  },
                new ColumnModel { ID = 23, DefaultPos = 23, CanChange = true, ColumnName = GlobalData.EISDeviceColumnName, Description = "Linked EIS Device", ShowCol = false, Save = true, ColValue = "EISColumnDisplayValue"  },
                new ColumnModel { ID = 24, DefaultPos = 24, CanChange = true, ColumnName = GlobalData.ChannelNotesColumnName, Description = "Channel Notes", ShowCol = true, Save = true, ColValue = "ChannelNotesDisplayValue",IsColWidthFixed = true },
                new ColumnModel { ID = 25, DefaultPos = 25, CanChange = true, ColumnName = GlobalData.CycleTimeColumnName, Description = "Cycle Time", ShowCol = true, Save = true, ColValue = "CycleTimeDisplayValue",IsColWidthFixed =true },
                new ColumnModel { ID = 26, DefaultPos = 26, CanChange = true, ColumnName = GlobalData.EmailNotificationsColumnName, Description = "Email Notifications", ShowCol = false, Save = true, ColValue = "EmailNotificationsDisplayValue"}
              };
            return cols;
        }
        /// <summary>
        /// Loads the column layout and reconciles it with getDefaultCols. A missing or unreadable
        /// file gives the defaults. The content is read as JSON first and, if that throws, as
        /// comma-separated lines. Every default column is then guaranteed to exist, its fixed
        /// properties are copied from the defaults, and positions are renumbered 1..n. Any other
        /// failure is logged and the defaults are used.
        /// </summary>
        public static ColumnsConfigurationModel ReadColumnConfiguration()
        {
            ColumnsConfigurationModel columnsConfigurationModel = new ColumnsConfigurationModel();

            List<ColumnModel> defaultCols = HelperMethods.getDefaultCols();
            bool newFile = false;
            try
            {
                (string fileContents, FileActionState fileActionState) = FileUtils.ReadAllText(GlobalData.DefaultProgramDirectory + "ColumnConfiguration.txt");
                // The file name is appended directly to DefaultProgramDirectory, so that value
                // must end with a path separator. Any state other than SUCCESS, such as the file
                // not existing yet, returns the defaults without writing a file.
                if (fileActionState != FileActionState.SUCCESS)
                {
                    columnsConfigurationModel.Columns = defaultCols;
                    return columnsConfigurationModel;
                }
                try
                {
                    // The current format is the JSON written by SaveColumnConfiguration; any
                    // deserialisation exception sends the content to the line parser below.
                    columnsConfigurationModel = JsonConvert.DeserializeObject<ColumnsConfigurationModel>(fileContents);
                }
                catch (Exception)
                {
                    // Line format: one column per line with fields ID, CanChange, ColumnName,
                    // ShowCol, DefaultPos, Save, Description, ColValue in that order, e.g.
                    // "5,True,Mass,True,6,True,Mass,Mass". A carriage return from CRLF line ends
                    // only lands in ColValue, which the merge below overwrites for columns whose
                    // ID is among the defaults. A malformed line throws out of this catch block to
                    // the outer catch, which falls back to the defaults.
                    foreach (string line in fileContents.Split('\n'))
                    {
                        if (line != "")
                        {
                            string[] splitColumnConfigurationLine = line.Split(',');
                            ColumnModel newColumn = new ColumnModel()
                            {
                                ID = int.Parse(splitColumnConfigurationLine[0]),
                                CanChange = Boolean.Parse(splitColumnConfigurationLine[1]),
                                ColumnName = splitColumnConfigurationLine[2],
                                ShowCol = Boolean.Parse(splitColumnConfigurationLine[3]),
                                DefaultPos = int.Parse(splitColumnConfigurationLine[4]),
                                Save = Boolean.Parse(splitColumnConfigurationLine[5]),
                                Description = splitColumnConfigurationLine[6],
                                ColValue = splitColumnConfigurationLine[7]
                            };
                            columnsConfigurationModel.Columns.Add(newColumn);
                        }
                    }
                    // Positions from the line format are discarded: this flag makes the merge copy
                    // each default column's DefaultPos.
                    newFile = true;
                }
                foreach (ColumnModel defaultColumn in defaultCols)
                {
                    // A default column missing from the saved layout is inserted at its default
                    // position; if that slot is taken, every saved column at or after it is
                    // shifted up by one first. Example: if ID 21 (position 2) is missing, columns
                    // at 2, 3, 4 ... move to 3, 4, 5 ... and ID 21 takes position 2. The default
                    // object itself is added to the list.
                    if (!columnsConfigurationModel.Columns.Any(col => col.ID == defaultColumn.ID))
                    {
                        if (columnsConfigurationModel.Columns.Any(col => col.DefaultPos == defaultColumn.DefaultPos))
                        {
                            foreach (ColumnModel column in columnsConfigurationModel.Columns.Where(col => col.DefaultPos >= defaultColumn.DefaultPos))
                            {
                                column.DefaultPos++;
                            }
                        }
                        columnsConfigurationModel.Columns.Add(defaultColumn);
                    }
                    // First would throw if no column had this ID, but the insertion above
                    // guarantees one. Saved ShowCol, ColumnName and, for JSON files, DefaultPos
                    // survive; the properties copied below always come from the defaults.
                    ColumnModel currCol = columnsConfigurationModel.Columns.First(col => col.ID == defaultColumn.ID);
                    currCol.CanChange = defaultColumn.CanChange;
                    currCol.Save = defaultColumn.Save;
                    currCol.Description = defaultColumn.Description;
                    currCol.ColValue = defaultColumn.ColValue;

                    if (newFile)
                    {
                        currCol.DefaultPos = defaultColumn.DefaultPos;
                    }
                }
                // Renumbering removes the gaps and duplicates that shifting and inserting may
                // leave. Saved columns whose ID is not among the defaults are kept.
                columnsConfigurationModel.Columns = HelperMethods.CleanUpColumnConfigurationPosition(columnsConfigurationModel.Columns);
            }
            catch (Exception er)
            {
                // Any exception in reading, parsing or merging lands here; the freshly built
                // defaults replace whatever was partly loaded.
                columnsConfigurationModel.Columns = defaultCols;
                LogService.WriteToErrorLog(typeof(HelperMethods).ToString(), "ReadColumnConfiguration", "Error occurred loading column configuration, setting to defaults.", er.StackTrace);
            }
            return columnsConfigurationModel;
        }

        /// <summary>
        /// Decides whether the Append Data choice for a channel stays checked, based on the
        /// RememberAppendData setting. Prompt asks the user; Enable returns true, and any other
        /// state returns false without asking.
        /// </summary>
        public static bool CheckIfAndRememberAppendData(string channelNumber)
        {
            bool returnValue = false;
            if (ConfigurationModel.LoadedConfiguration.AppendDataSettings.RememberAppendData == FeatureState.Prompt)
            {
                // Dispatcher.Invoke runs the dialog on the UI thread and blocks until it finishes,
                // so returnValue is set before it is returned even when this method is called from
                // a worker thread.
                System.Windows.Application.Current.Dispatcher.Invoke(new Action(() =>
                {
                    DontShowAgainDialog dontShowAgainDialog = new DontShowAgainDialog("Append Data checkbox has been used for channel: " + channelNumber + ". \n\rWould you like to keep Append Data checked? \n\r",
                                DontShowAgainDialog.ButtonType.OkayOrCancel);
                    // The button type assigned here replaces the OkayOrCancel passed to the
                    // constructor.
                    dontShowAgainDialog.ButtonTypeValue = DontShowAgainDialog.ButtonType.YesOrNo;
                    dontShowAgainDialog.checkBoxContent = "Remember selection";
                    // The remember box starts ticked, so unless the user clears it the answer is
                    // stored through SetRememberAppendData as Enable or Disable, and later calls
                    // take the branches below instead of prompting.
                    dontShowAgainDialog.IsCheckBoxSelected = true;
                    dontShowAgainDialog.ShowDialog();
                    if (dontShowAgainDialog.IsCheckBoxSelected)
                    {
                        ConfigurationModel.LoadedConfiguration.SetRememberAppendData(dontShowAgainDialog.isOkay() ? FeatureState.Enable : FeatureState.Disable);
                    }
                    if (dontShowAgainDialog.isOkay())
                    {
                        returnValue = true;
                    }
                    if (dontShowAgainDialog.isCancelled())
                    {
                        returnValue = false;
                    }
                }));
                return returnValue;
            }
            if (ConfigurationModel.LoadedConfiguration.AppendDataSettings.RememberAppendData == FeatureState.Enable)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Reads the global operating limits for one charger from
        /// "&lt;charger&gt;GlobalLimits.txt". If the file cannot be read, the built-in defaults are
        /// returned and also written out via WriteGlobalLimits, so the next call finds a file.
        /// Otherwise each line is matched by its key and the second space-separated token is parsed
        /// as the value. The result is null when the content has fewer than four lines.
        /// </summary>
        public static LimitType ReadGlobalLimits(Charger charger)
        {
            LimitType globalLimit = null;
            (string fileContents, FileActionState fileActionState) = FileUtils.ReadAllText(GlobalData.DefaultProgramDirectory + charger.ToString() + "GlobalLimits.txt");
            if (fileActionState != FileActionState.SUCCESS)
            {
                globalLimit = getGlobalLimitsFromDefaults(charger);
                WriteGlobalLimits(charger, true);
            }
            else
            {
                var limitsString = fileContents;
                // A trailing CRLF is removed so it does not produce an empty last line. Other
                // lines keep their "\r" after splitting on '\n', which double.Parse accepts as
                // trailing white space.
                if (limitsString.Length > 0 && limitsString.Substring(limitsString.Length - 2) == "\r\n")
                {
                    limitsString = limitsString.Substring(0, limitsString.Length - 2);
                }
                string[] split1 = limitsString.Split('\n');

                // WriteGlobalLimits emits four header lines before the six values, so three lines
                // or fewer cannot hold any value and leave globalLimit null.
                if ((limitsString != "") && (split1.Length > 3))
                {
                    globalLimit = new LimitType(LimitLevel.GLOBAL);
                    // Keys are matched with Contains, so line order does not matter and header
                    // lines such as the "Date Saved:" line match no key. A key absent from the
                    // file leaves that bound at whatever the LimitType constructor set. Example:
                    // "GCMaxOperationVoltage 4.5" sets VoltageOperation.UpperValue to 4.5.
                    for (int i = 0; i < split1.Length; i++)
                    {
                        // double.Parse uses the current culture, the same culture the writer's
                        // ToString used, so a file reads back as written on the machine that wrote
                        // it. A non-numeric value throws FormatException to the caller because
                        // this method, unlike ReadSystemLimits, has no catch.
                        string[] split2 = split1[i].Split(' ');

                        if (split1[i].Contains("GCMinOperationTemp"))
                        {
                            globalLimit.TempOperation.LowerValue = double.Parse(split2[1]);
                        }
                        if (split1[i].Contains("GCMinOperationVoltage"))
                        {
                            globalLimit.VoltageOperation.LowerValue = double.Parse(split2[1]);
                        }
                        if (split1[i].Contains("GCMinOperationCurrent"))
                        {
                            globalLimit.CurrentOperation.LowerValue = double.Parse(split2[1]);
                        }

                        if (split1[i].Contains("GCMaxOperationTemp"))
                        {
                            globalLimit.TempOperation.UpperValue = double.Parse(split2[1]);
                        }
                        if (split1[i].Contains("GCMaxOperationVoltage"))
                        {
                            globalLimit.VoltageOperation.UpperValue = double.Parse(split2[1]);
                        }
                        if (split1[i].Contains("GCMaxOperationCurrent"))
                        {
                            globalLimit.CurrentOperation.UpperValue = double.Parse(split2[1]);
                        }
                    }
                }
            }
            return globalLimit;
        }

        /// <summary>
        /// Builds a global LimitType from the per-charger default table. The nested initialiser
        /// syntax "VoltageOperation = { ... }" sets properties on the range objects the LimitType
        /// constructor already created rather than replacing them. A missing key in the default
        /// dictionary throws KeyNotFoundException.
        /// </summary>
        public static LimitType getGlobalLimitsFromDefaults(Charger charger)
        {
            Dictionary<string, GeneralRangeValues> defaultGlobalLimits = LimitsDefaults.getDfaultLimits(charger, LimitLevel.GLOBAL);
            return new LimitType(LimitLevel.GLOBAL)
            {
                VoltageOperation = { UpperValue = defaultGlobalLimits[GlobalLimitConstants.GlobalLimitTypeList.VoltageOperation].UpperValue, LowerValue = defaultGlobalLimits[GlobalLimitConstants.GlobalLimitTypeList.VoltageOperation].LowerValue },
                CurrentOperation = { UpperValue = defaultGlobalLimits[GlobalLimitConstants.GlobalLimitTypeList.CurrentOperation].UpperValue, LowerValue = defaultGlobalLimits[GlobalLimitConstants.GlobalLimitTypeList.CurrentOperation].LowerValue },
                TempOperation = { UpperValue = defaultGlobalLimits[GlobalLimitConstants.GlobalLimitTypeList.TempOperation].UpperValue, LowerValue = defaultGlobalLimits[GlobalLimitConstants.GlobalLimitTypeList.TempOperation].LowerValue }
            };
        }

        /// <summary>
        /// When the DC offset option is enabled, shows the DCOffsetControl modally over the main
        /// window and returns its CanRun flag; when the option is off it returns false without
        /// showing anything, so a false result does not by itself mean the user declined.
        /// </summary>
        public static bool DCOffsetPrompt(Channel channel)
        {
            if (ConfigurationModel.LoadedConfiguration.DCOffsetChecked)
            {

                var dialog = new DCOffsetControl(channel)
                {
                    MinHeight = 100,
                    MinWidth = 100,
                    Width = 320,
                    Height = 200,
                    Owner = MainWindow.INSTANCE
                };
                dialog.ShowDialog();
                return dialog.CanRun;
            }
            return false;
        }

        /// <summary>
        /// Same file handling as ReadGlobalLimits but for "&lt;charger&gt;SystemLimits.txt" and the
        /// Sys* keys, which fill the set-point ranges rather than the operation ranges. A missing
        /// file yields defaults and writes them out; fewer than four lines yields null.
        /// </summary>
        public static LimitType ReadSystemLimits(Charger charger)
        {
            LimitType systemLimit = null;
            (string fileContents,FileActionState fileActionState) = FileUtils.ReadAllText(GlobalData.DefaultProgramDirectory + charger.ToString() + "SystemLimits.txt");
            if (fileActionState != FileActionState.SUCCESS)
            {
                systemLimit = getSystemLimitsFromDefaults(charger);
                WriteSystemLimits(charger, true);
            }
            else
            {
                var limitsString = fileContents;
                if (limitsString.Length > 0 && limitsString.Substring(limitsString.Length - 2) == "\r\n")
                {
                    limitsString = limitsString.Substring(0, limitsString.Length - 2);
                }
                string[] split1 = limitsString.Split('\n');

                if ((limitsString != "") && (split1.Length > 3))
                {
                    // Parse errors are caught here: the error is logged and a dialog is shown, and
                    // the method still returns systemLimit, which already exists at that point and
                    // holds whatever values were parsed before the failure.
                    try
                    {
                        systemLimit = new LimitType(LimitLevel.SYSTEM);
                        for (int i = 0; i < split1.Length; i++)
                        {
                            string[] split2 = split1[i].Split(' ');
                            // Example: the line "SysMaxTemp 60" splits into "SysMaxTemp" and "60"
                            // and sets TempSetPoint.UpperValue to 60.
                            if (split1[i].Contains("SysMinTemp"))
                            {
                                systemLimit.TempSetPoint.LowerValue = double.Parse(split2[1]);
                            }
                            if (split1[i].Contains("SysMinVoltage"))
                            {
                                systemLimit.VoltageSetPoint.LowerValue = double.Parse(split2[1]);
                            }
                            if (split1[i].Contains("SysMinCurrent"))
                            {
                                systemLimit.CurrentSetPoint.LowerValue = double.Parse(split2[1]);
                            }
                            if (split1[i].Contains("SysMaxTemp"))
                            {
                                systemLimit.TempSetPoint.UpperValue = double.Parse(split2[1]);
                            }
                            if (split1[i].Contains("SysMaxVoltage"))
                            {
                                systemLimit.VoltageSetPoint.UpperValue = double.Parse(split2[1]);
                            }
                            if (split1[i].Contains("SysMaxCurrent"))
                            {
                                systemLimit.CurrentSetPoint.UpperValue = double.Parse(split2[1]);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        ModernDialog modernDialog = new ModernDialog
                        {
                            Content = GetTextBlockWithWrapping("Error reading System Limits.  Make sure it is in the correct format."),
                        };
                        LogService.WriteToErrorLog(nameof(HelperMethods), nameof(ReadSystemLimits), ex.Message, ex.StackTrace);
                        modernDialog.Buttons = new Button[] { modernDialog.OkButton };
                        modernDialog.ShowDialog();
                    }
                }
            }
            return systemLimit;
        }

        /// <summary>
        /// System counterpart of getGlobalLimitsFromDefaults: the same nested-initialiser pattern
        /// fills the set-point ranges from the SYSTEM default table, and a missing key throws
        /// KeyNotFoundException.
        /// </summary>
        public static LimitType getSystemLimitsFromDefaults(Charger charger)
        {
            Dictionary<string, GeneralRangeValues> defaultSystemLimits = LimitsDefaults.getDfaultLimits(charger, LimitLevel.SYSTEM);
            return new LimitType(LimitLevel.SYSTEM)
            {
                VoltageSetPoint = { UpperValue = defaultSystemLimits[SystemLimitConstants.SystemLimitTypeList.VoltageSetPoint].UpperValue, LowerValue = defaultSystemLimits[SystemLimitConstants.SystemLimitTypeList.VoltageSetPoint].LowerValue },
                CurrentSetPoint = { UpperValue = defaultSystemLimits[SystemLimitConstants.SystemLimitTypeList.CurrentSetPoint].UpperValue, LowerValue = defaultSystemLimits[SystemLimitConstants.SystemLimitTypeList.CurrentSetPoint].LowerValue },
                TempSetPoint = { UpperValue = defaultSystemLimits[SystemLimitConstants.SystemLimitTypeList.TempSetPoint].UpperValue, LowerValue = defaultSystemLimits[SystemLimitConstants.SystemLimitTypeList.TempSetPoint].LowerValue }
            };
        }

        //No default values
        public static LimitType GetSysLimitType(Charger charger)
        {
            // MainWindow.SystemLimitsMap is indexed directly; a charger with no entry raises
            // KeyNotFoundException, which is logged and turned into a null result.
            try
            {
                return MainWindow.SystemLimitsMap[charger];
            }
            catch (Exception ex)
            {
                LogService.WriteToErrorLog(typeof(HelperMethods).ToString(), "GetSysLimitType", ex.Message, ex.StackTrace);
            }
            return null;
        }

        //No default values
        public static LimitType GetGlobalLimitType(Charger charger)
        {

            // Global counterpart of GetSysLimitType reading MainWindow.GlobalLimitsMap; an unknown
            // charger is logged and gives null.
            try
            {
                return MainWindow.GlobalLimitsMap[charger];
            }
            catch (Exception ex)
            {
                LogService.WriteToErrorLog(typeof(HelperMethods).ToString(), "GetGlobalLimitType", ex.Message, ex.StackTrace);
            }
            return null;
        }

        /// <summary>
        /// Launches the first of up to three executables that exists, passing dataFileNames as the
        /// command-line argument string. Returns false for empty file names, when no candidate
        /// exists, or when Process.Start throws (which is logged); true means the start call
        /// returned, not that the program finished or accepted the files.
        /// </summary>
        public static bool StartProcessWithArguments(string dataFileNames, string applicationFilePath, string applicationBackupPath = "", string applicationSecondBackupPath = "")
        {
            if (string.IsNullOrEmpty(dataFileNames))
            {
                return false;
            }

            try
            {
                //check appplication paths
                if (FileUtils.Exists(applicationFilePath).FileAvaliability)
                {
                    System.Diagnostics.Process.Start(applicationFilePath, dataFileNames);
                }
                else if (FileUtils.Exists(applicationBackupPath).FileAvaliability)
                {
                    System.Diagnostics.Process.Start(applicationBackupPath, dataFileNames);
                }
                else if (FileUtils.Exists(applicationSecondBackupPath).FileAvaliability)
                {
                    System.Diagnostics.Process.Start(applicationSecondBackupPath, dataFileNames);
                }
                else
                {
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                LogService.WriteToErrorLog(typeof(HelperMethods).ToString(), "StartProcessWithArguments", ex.Message, ex.StackTrace);
                return false;
            }
        }

        public static void WriteSystemLimits(Charger charger, bool isDefaults)
        {
            // The path is built the same way as in ReadSystemLimits, so the two must stay in step.
            // The file is first emptied and then reopened for appending, which amounts to
            // overwriting it.
            string systemLimitPath = GlobalData.DefaultProgramDirectory + charger.ToString() + "SystemLimits.txt";
            FileUtils.WriteAllText(systemLimitPath, string.Empty);
            //limits
            try
            {
                // Layout expected by ReadSystemLimits: four header lines, then one "key value"
                // line per bound. With isDefaults false the values come from
                // MainWindow.SystemLimitsMap; an unknown charger gives null there, and the
                // resulting exception is logged here rather than thrown.
                using (StreamWriter sw = new StreamWriter(systemLimitPath, true))
                {
                    sw.WriteLine("Valtelin UHPC Protocol File");
                    sw.WriteLine("Version: 2.16.3");
                    sw.WriteLine("Date Saved:" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                    sw.WriteLine("[SystemConditions:]");
                    LimitType sysLimit = isDefaults ?  getSystemLimitsFromDefaults(charger) : GetSysLimitType(charger);
                    sw.WriteLine($"SysMinTemp {sysLimit.TempSetPoint.LowerValue.ToString()}");
                    sw.WriteLine($"SysMaxTemp {sysLimit.TempSetPoint.UpperValue.ToString()}");
                    sw.WriteLine($"SysMinVoltage {sysLimit.VoltageSetPoint.LowerValue.ToString()}");
                    sw.WriteLine($"SysMaxVoltage {sysLimit.VoltageSetPoint.UpperValue.ToString()}");
                    sw.WriteLine($"SysMinCurrent {sysLimit.CurrentSetPoint.LowerValue.ToString()}");
                    sw.WriteLine($"SysMaxCurrent {sysLimit.CurrentSetPoint.UpperValue.ToString()}");
                }
            }
            catch (Exception er)
            {
                LogService.WriteToErrorLog(typeof(HelperMethods).ToString(), "WriteSystemLimits", "Write system limits issue. ", er.StackTrace);
            }
        }

        /// <summary>
        /// Global counterpart of WriteSystemLimits, writing the GC* keys that ReadGlobalLimits
        /// parses, with the same four header lines before the values.
        /// </summary>
        public static void WriteGlobalLimits(Charger charger , bool isDefaults)
        {
            string globalLimitPath = GlobalData.DefaultProgramDirectory + charger.ToString() + "GlobalLimits.txt";
            // Emptying the file and then opening an appending writer overwrites any previous
            // content; values are written with the current culture, matching double.Parse in the
            // reader.
            FileUtils.WriteAllText(globalLimitPath, string.Empty);
            //limits
            try
            {
                using (StreamWriter sw = new StreamWriter(globalLimitPath, true))
                {
                    LimitType globalLimit = isDefaults ? getGlobalLimitsFromDefaults(charger) : GetGlobalLimitType(charger);
                    sw.WriteLine("Valtelin UHPC Protocol File");
                    sw.WriteLine("Version: 2.16.3");
                    sw.WriteLine("Date Saved:" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                    sw.WriteLine("[GlobalConditions:]");
                    sw.WriteLine($"GCMinOperationTemp {globalLimit.TempOperation.LowerValue.ToString()}");
                    sw.WriteLine($"GCMaxOperationTemp {globalLimit.TempOperation.UpperValue.ToString()}");
                    sw.WriteLine($"GCMinOperationVoltage {globalLimit.VoltageOperation.LowerValue.ToString()}");
                    sw.WriteLine($"GCMaxOperationVoltage {globalLimit.VoltageOperation.UpperValue.ToString()}");
                    sw.WriteLine($"GCMinOperationCurrent {globalLimit.CurrentOperation.LowerValue.ToString()}");
                    sw.WriteLine($"GCMaxOperationCurrent {globalLimit.CurrentOperation.UpperValue.ToString()}");
                }
            }
            catch (Exception er)
            {
                LogService.WriteToErrorLog(typeof(HelperMethods).ToString(), "WriteGlobalLimits", "Write system limits issue. ", er.StackTrace);
            }
        }

        /// <summary>
        /// Checks a "Set Temperature" step's target against the global temperature operating range
        /// first and then, unless IgnoreStepLimits is set, against the step's own limits, adding at
        /// most one message per call. A null list returns silently; a null step, limits or channel
        /// adds a diagnostic instead. Steps with any other label are ignored.
        /// </summary>
        public static void CheckTemperatureLimitsInRange(ProtocolStep protocolStep, LimitType GLimits, ref HashSet<string> LimitOutOfRangeList, Channel channel, bool runtimeValidation)
        {
            if (LimitOutOfRangeList == null)
            {
                return;
            }
            if (protocolStep == null)
            {
                LimitOutOfRangeList.Add("ProtocolStep null for check limit in range");
                return;
            }
            if (GLimits == null)
            {
                LimitOutOfRangeList.Add("GlobalLimits null for check limit in range");
                return;
            }
            if (channel == null)
            {
                LimitOutOfRangeList.Add("Channel null for check limit in range");
                return;
            }
            if (protocolStep.ControlLabel == "Set Temperature")
            {
                double temp = 0;
                // At run time the target may be an expression evaluated against the channel's real
                // CustomVariables; otherwise, and when that fails, it must be a plain number.
                // Example: with a global upper bound of 60, a target "70" on step 4 adds "[Global
                // Limit] Set Temperature Step 4 temperature of 70C".
                if ((runtimeValidation && TryParseStringExpression(protocolStep.TemperatureTarget, ref temp, channel.CustomVariables)) || double.TryParse(protocolStep.TemperatureTarget, out temp))
                {
                    if (temp > GLimits.TempOperation.UpperValue || temp < GLimits.TempOperation.LowerValue)
                    {
                        LimitOutOfRangeList.Add("[Global Limit] " + protocolStep.ControlLabel + " Step " + protocolStep.StepNumber + " temperature of " + temp + "C");
                        return;
                    }
                    else if (protocolStep.SLimits != null && !ConfigurationModel.LoadedConfiguration.IgnoreStepLimits &&
                            (temp > protocolStep.SLimits.TempOperation.UpperValue || temp < protocolStep.SLimits.TempOperation.LowerValue))
                    {
                        LimitOutOfRangeList.Add("[Step Limit] " + protocolStep.ControlLabel + " Step " + protocolStep.StepNumber + " temperature of " + temp + "C");
                        return;
                    }
                }
                else if (runtimeValidation || !TryParseStringExpression(protocolStep.TemperatureTarget, ref temp, channel.FakeCustomValidationVariables))
                {
                    LimitOutOfRangeList.Add("[Temperature Invalid] " + protocolStep.ControlLabel + " Step " + protocolStep.StepNumber + " temperature of " + protocolStep.TemperatureTarget 
                        + "C could not be parsed.");
                }
            }
        }

        /// <summary>
        /// Same structure as CheckTemperatureLimitsInRange, for the four constant-current and CC-CV
        /// labels. The parsed value is converted to amperes with ActualCurrent, using the step's
        /// unit and the channel's Mass and Cap, before comparison.
        /// </summary>
        public static void CheckCurrentLimitInRange(ProtocolStep protocolStep, LimitType GLimits, ref HashSet<string> LimitOutOfRangeList, Channel channel, bool runtimeValidation)
        {
            if (LimitOutOfRangeList == null)
            {
                return;
            }
            if (protocolStep == null)
            {
                LimitOutOfRangeList.Add("ProtocolStep null for check limit in range");
                return;
            }
            if (GLimits == null)
            {
                LimitOutOfRangeList.Add("GlobalLimits null for check limit in range");
                return;
            }
            if (channel == null)
            {
                LimitOutOfRangeList.Add("Channel null for check limit in range");
                return;
            }


            if (protocolStep.ControlLabel == "Constant Current Charge" || 
                protocolStep.ControlLabel == "Constant Current Discharge" ||
                protocolStep.ControlLabel == "CC-CV Charge" ||
                protocolStep.ControlLabel == "CC-CV Discharge")
            {
                // Example: Current "500" with unit "mA" becomes 0.5 A; Current "0.5" with "A/g"
                // and Mass "2.0" becomes 1.0 A.
                IUnits curUnit = ConvertStringToIUnits(protocolStep.CurrentUnitSelected);
                double cur = 0;
                if ((runtimeValidation && TryParseStringExpression(protocolStep.Current, ref cur, channel.CustomVariables)) || double.TryParse(protocolStep.Current, out cur))
                {
                    double actualCur = ActualCurrent(cur, curUnit, channel);
                    if (GLimits != null)
                    {
                        if (actualCur > GLimits.CurrentOperation.UpperValue || actualCur < GLimits.CurrentOperation.LowerValue)
                        {
                            LimitOutOfRangeList.Add("[Global Limit] " + protocolStep.ControlLabel + " Step " + protocolStep.StepNumber + " current of " + actualCur + protocolStep.CurrentUnitSelected);
                            return;
                        }
                    }
                    // Step limits are checked only after the global check passed, and skipped
                    // entirely when IgnoreStepLimits is set.
                    if (protocolStep.SLimits != null && !ConfigurationModel.LoadedConfiguration.IgnoreStepLimits)
                    {
                        if (actualCur > protocolStep.SLimits.CurrentOperation.UpperValue || actualCur < protocolStep.SLimits.CurrentOperation.LowerValue)
                        {
                            LimitOutOfRangeList.Add("[Step Limit] " + protocolStep.ControlLabel + " Step " + protocolStep.StepNumber + " current of " + actualCur + protocolStep.CurrentUnitSelected);
                            return;
                        }
                    }
                }
                else if (runtimeValidation || !TryParseStringExpression(protocolStep.Current, ref cur, channel.FakeCustomValidationVariables))
                {
                    LimitOutOfRangeList.Add("[Current Invalid] " + protocolStep.ControlLabel + " Step " + protocolStep.StepNumber + " current of " + protocolStep.Current 
                                            + protocolStep.CurrentUnitSelected + " could not be parsed.");
                }
            }
        }

        /// <summary>
        /// Covers eight labels: the constant-current and CC-CV steps plus the constant-resistance
        /// and constant-power steps. The voltage is compared in volts without any unit conversion,
        /// using the same runtime and load-time parsing rules as the temperature check.
        /// </summary>
        public static void CheckVoltageLimitInRange(ProtocolStep protocolStep, LimitType GLimits, ref HashSet<string> LimitOutOfRangeList, Channel channel, bool runtimeValidation)
        {
            if (LimitOutOfRangeList == null)
            {
                return;
            }
            if (protocolStep == null)
            {
                LimitOutOfRangeList.Add("ProtocolStep null for check limit in range");
                return;
            }
            if (GLimits == null)
            {
                LimitOutOfRangeList.Add("GlobalLimits null for check limit in range");
                return;
            }
            if (channel == null)
            {
                LimitOutOfRangeList.Add("Channel null for check limit in range");
                return;
            }

            if (protocolStep.ControlLabel == "Constant Current Charge" || 
                protocolStep.ControlLabel == "Constant Current Discharge" || 
                protocolStep.ControlLabel == "CC-CV Charge" ||
                protocolStep.ControlLabel == "CC-CV Discharge" ||
                protocolStep.ControlLabel == "Constant Resistance Charge" ||
                protocolStep.ControlLabel == "Constant Power Charge" ||
                protocolStep.ControlLabel == "Constant Resistance Discharge" ||
                protocolStep.ControlLabel == "Constant Power Discharge")
            {
                double volt = 0;
                if ((runtimeValidation && TryParseStringExpression(protocolStep.Voltage, ref volt, channel.CustomVariables)) || double.TryParse(protocolStep.Voltage, out volt))
                {
                    if (volt > GLimits.VoltageOperation.UpperValue || volt < GLimits.VoltageOperation.LowerValue)
                    {
                        // When DC offset is enabled a global violation is not reported and control
                        // falls through to the step-limit check, which the same flag also
                        // suppresses, so no voltage range is enforced.
                        if (!ConfigurationModel.LoadedConfiguration.DCOffsetChecked)
                        {
                            LimitOutOfRangeList.Add("[Global Limit] " + protocolStep.ControlLabel + " Step " + protocolStep.StepNumber + " voltage of " + protocolStep.Voltage + "V");
                            return;
                        }
                    }
                    if (protocolStep.SLimits != null && !ConfigurationModel.LoadedConfiguration.IgnoreStepLimits &&
                            (volt > protocolStep.SLimits.VoltageOperation.UpperValue || volt < protocolStep.SLimits.VoltageOperation.LowerValue) &&
                            !ConfigurationModel.LoadedConfiguration.DCOffsetChecked)
                    {
                        LimitOutOfRangeList.Add("[Step Limit] " + protocolStep.ControlLabel + " Step " + protocolStep.StepNumber + " voltage of " + protocolStep.Voltage + "V");
                        return;
                    }
                }
                else if (runtimeValidation || !TryParseStringExpression(protocolStep.Voltage, ref volt, channel.FakeCustomValidationVariables))
                {
                    LimitOutOfRangeList.Add("[Voltage Invalid] " + protocolStep.ControlLabel + " Step " + protocolStep.StepNumber + " Voltage of " + protocolStep.Voltage 
                                            + protocolStep.CurrentUnitSelected + " could not be parsed.");
                }
            }
        }
        //Makes the assumption that the the user has defined custom variables before referencing the variable in the protocol
        private static void CheckEndConditionsInRange(ProtocolStep pc, LimitType GLimits, ref HashSet<string> LimitOutOfRangeList, Channel channel)
        {
            // First pass: every variable named by an "Update Variable" condition in this step is
            // registered, lowercased, in FakeCustomValidationVariables so expressions below and in
            // later steps can be parsed. The dictionary belongs to the channel and persists across
            // calls, so variables from earlier steps stay defined; existing names are left
            // untouched.
            foreach (Condition c in pc.Conditions)
            {
                if (c.ConditionLabel == "Update Variable")
                {
                    foreach (ConditionStatementControl condition in c.ConditionStatement)
                    {
                        if (!channel.FakeCustomValidationVariables.ContainsKey(condition.RightSideCondition.ToLower()))
                        {
                            // The stored number is only a placeholder: 13.2 plus the current entry
                            // count, giving each new name a different value. These values are used
                            // only to test whether expressions parse, never for limit comparisons.
                            channel.FakeCustomValidationVariables.Add(condition.RightSideCondition.ToLower(), 13.2 + channel.FakeCustomValidationVariables.Count);
                        }
                        }
                }
            }
            // Second pass validates only "End step" conditions; each statement is classified by
            // its right-hand side first, then by its left-hand quantity.
            foreach(Condition c in pc.Conditions)
            {
                if (c.ConditionLabel == "End step")
                {
                    foreach (ConditionStatementControl condition in c.ConditionStatement)
                    {
                        double rightSideStatement;
                        // An empty right side is always reported.
                        if (string.IsNullOrEmpty(condition.RightSideCondition))
                        {
                            LimitOutOfRangeList.Add($"Right Side Condition null or empty, {pc.ControlLabel} Step {pc.StepNumber} condition {condition.ToString()}");
                        }
                        else if (!double.TryParse(condition.RightSideCondition, out rightSideStatement))
                        {
                            // A non-numeric right side is evaluated against the placeholder
                            // variables; if it parses the statement is accepted without a range
                            // check, otherwise it is reported, and either way the loop moves on.
                            if (!TryParseStringExpression(condition.RightSideCondition, ref rightSideStatement, channel.FakeCustomValidationVariables))
                            {
                                LimitOutOfRangeList.Add($"Right Side Condition equation could not be parsed, {pc.ControlLabel} Step {pc.StepNumber} condition {condition.ToString()}");
                            }
                            //all we need to do is make sure the variable the user created can be parsed, but we don't care about the value so we can continue
                            continue;
                        }
                        else if (condition.LeftSideCondition == GetDescription(LeftSideConditions.Temperature))
                        {
                            // A global violation is reported and the step-limit check skipped via
                            // continue, so each statement yields at most one message. Example: a
                            // right side of 80 against a global upper bound of 60 gives a [Global
                            // Limit] entry.
                            if (GLimits != null)
                            {
                                if (rightSideStatement > GLimits.TempOperation.UpperValue || rightSideStatement < GLimits.TempOperation.LowerValue)
                                {
                                    LimitOutOfRangeList.Add("[Global Limit] " + pc.ControlLabel + " Step " + pc.StepNumber + " condition " + condition.ToString());
                                    continue;
                                }
                            }
                            if (pc.SLimits != null && !ConfigurationModel.LoadedConfiguration.IgnoreStepLimits && 
                                    (rightSideStatement > pc.SLimits.TempOperation.UpperValue || rightSideStatement < pc.SLimits.TempOperation.LowerValue))
                            {
                                LimitOutOfRangeList.Add("[Step Limit] " + pc.ControlLabel + " Step " + pc.StepNumber + " condition " + condition.ToString());
                            }
                        }

                        else if (condition.LeftSideCondition == GetDescription(LeftSideConditions.AbsV))
                        {
                            // Absolute voltage is compared in volts as written; RightSideUnits is
                            // not consulted in this case.
                            double actualVolt = rightSideStatement;
                            if (GLimits != null)
                            {
                                if (actualVolt > GLimits.VoltageOperation.UpperValue || actualVolt < GLimits.VoltageOperation.LowerValue)
                                {
                                    LimitOutOfRangeList.Add("[Global Limit] " + pc.ControlLabel + " Step " + pc.StepNumber + " condition " + condition.ToString());
                                    continue;
                                }
                            }
                            if (pc.SLimits != null && !ConfigurationModel.LoadedConfiguration.IgnoreStepLimits && 
                                    (actualVolt > pc.SLimits.VoltageOperation.UpperValue || actualVolt < pc.SLimits.VoltageOperation.LowerValue))
                            {
                                LimitOutOfRangeList.Add("[Step Limit] " + pc.ControlLabel + " Step " + pc.StepNumber + " condition " + condition.ToString());
                            }
                        }

                        else if (condition.LeftSideCondition == GetDescription(LeftSideConditions.AbsI) && channel != null)
                        {
                            // Absolute current uses RightSideUnits and the channel's Mass and Cap,
                            // e.g. 200 in "mA" is compared as 0.2 A. Statements with other
                            // left-hand quantities are not range-checked here.
                            IUnits curUnit = ConvertStringToIUnits(condition.RightSideUnits);
                            double actualCurr = ActualCurrent(rightSideStatement, curUnit, channel);
                            if (GLimits != null)
                            {
                                if (actualCurr > GLimits.CurrentOperation.UpperValue || actualCurr < GLimits.CurrentOperation.LowerValue)
                                {
                                    LimitOutOfRangeList.Add("[Global Limit] " + pc.ControlLabel + " Step " + pc.StepNumber + " condition " + condition.ToString());
                                    continue;
                                }
                            }
                            if (pc.SLimits != null && !ConfigurationModel.LoadedConfiguration.IgnoreStepLimits)
                            {
                                if (actualCurr > pc.SLimits.CurrentOperation.UpperValue || actualCurr < pc.SLimits.CurrentOperation.LowerValue)
                                {
                                    LimitOutOfRangeList.Add("[Step Limit] " + pc.ControlLabel + " Step " + pc.StepNumber + " condition " + condition.ToString());
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Inclusive tolerance test: target 25, current 24.5 and variance 0.5 gives 0.5 ≤ 0.5, so
        /// true; a variance of 0.4 gives false.
        /// </summary>
        public static bool CheckTemperatureVarianceConditionsMet(double tempTarget, double currentTemp, double maximumTemperatureVariance)
        {
            if (Math.Abs(tempTarget - currentTemp) <= maximumTemperatureVariance)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// M2 is replaced by a copy of M1 when it is later than M1 in run time or step time, or
        /// when the step times differ by more than GlobalData.InterpolationErrorRange. Example:
        /// with a range of 0.5, step times 10 and 9 differ by 1, so M2 becomes M1's copy. The ref
        /// parameter lets the caller's variable point to that copy; the log entry is written only
        /// when SaveAllData is on.
        /// </summary>
        public static void CheckInterpolatedResults(Measurement M1, ref Measurement M2) // m1 is master, m2 is storing the interpolation result
        {
            if (M2.RunTime > M1.RunTime || M2.StepTime > M1.StepTime || Math.Abs(M1.StepTime - M2.StepTime) > GlobalData.InterpolationErrorRange)
            {
                if (ConfigurationModel.LoadedConfiguration.SaveAllData)
                {
                    LogService.WriteToErrorLog(typeof(HelperMethods).ToString(), "CheckInterpolatedResults", "Interpolation Error Occurred", "Interpolated step time reporting : " + M2.StepTime + ". Should be close to:" + M1.StepTime);
                }
                M2 = M1.Copy();
            }
        }

        /// <summary>
        /// Load-time validation of a whole protocol. Steps are visited depth-first in protocol
        /// order, recursing into loop children, and each step is routed to the checks relevant to
        /// its label. The order matters because FakeCustomValidationVariables grows as steps are
        /// visited, so a capacity variable only becomes parseable for steps after the one that
        /// registers it.
        /// </summary>
        public static void CheckConditionLimitsOnProtocol(ObservableCollection<ProtocolStep> ProtocolList, ref HashSet<string> LimitOutOfRangeList, LimitType GLimits, Channel channel)
        {
            foreach (ProtocolStep pc in ProtocolList)
            {
                // Loop steps themselves are not limit-checked; only their children are.
                if (pc.IsLoop)
                {
                    CheckConditionLimitsOnProtocol(pc.ChildControlList, ref LimitOutOfRangeList, GLimits, channel);
                }
                else if (pc.ControlLabel == "Open Circuit Storage")
                {
                    // Open Circuit Storage steps get only the end-condition check.
                    CheckEndConditionsInRange(pc, GLimits, ref LimitOutOfRangeList, channel);
                }
                else if (pc.ControlLabel == "Constant Resistance Charge" || pc.ControlLabel == "Constant Power Charge" ||
                            pc.ControlLabel == "Constant Resistance Discharge" || pc.ControlLabel == "Constant Power Discharge")
                {
                    // Constant resistance and constant power steps get the voltage check and end
                    // conditions; no current check is run for them.
                    CheckVoltageLimitInRange(pc, GLimits, ref LimitOutOfRangeList, channel, false);
                    CheckEndConditionsInRange(pc, GLimits, ref LimitOutOfRangeList, channel);
                }
                else if(pc.ControlLabel == "Set Temperature")
                {
                    CheckTemperatureLimitsInRange(pc, GLimits, ref LimitOutOfRangeList, channel,false);
                    CheckEndConditionsInRange(pc, GLimits, ref LimitOutOfRangeList, channel);
                }
                else if (pc.ControlLabel != "Increment Cycle Counter")
                {
                    // Every other label except "Increment Cycle Counter" gets current, voltage and
                    // end-condition checks; the current and voltage methods ignore labels they do
                    // not handle, so an unlisted label only has its end conditions checked.
                    CheckCurrentLimitInRange(pc, GLimits, ref LimitOutOfRangeList, channel, false);
                    CheckVoltageLimitInRange(pc, GLimits, ref LimitOutOfRangeList, channel, false);
                    CheckEndConditionsInRange(pc, GLimits, ref LimitOutOfRangeList, channel);
                }

                // Example of the ordering effect: an End step condition on step 2 that references
                // the last charge-step capacity fails to parse when the first constant-current or
                // CC-CV charge is step 3 and no Update Variable defined that name, because the
                // placeholder is only added once step 3 has been visited.
                switch (pc.ControlLabel)
                {
                    case "Constant Current Charge":
                    case "CC-CV Charge":
                        //check here to see if we have a prev cap variable set, if its not then fake add it and set it to 1
                        if (!channel.FakeCustomValidationVariables.ContainsKey(GlobalData.LastStepChargeCapVariable.ToLower())) 
                        { 
                            channel.FakeCustomValidationVariables.Add(GlobalData.LastStepChargeCapVariable.ToLower(), 1);
                        }
                        break;
                    case "Constant Current Discharge":
                    case "CC-CV Discharge":
                        //check here to see if we have a prev cap variable set, if its not then fake add it and set it to 1
                        if (!channel.FakeCustomValidationVariables.ContainsKey(GlobalData.LastStepDischargeCapVariable.ToLower())) 
                        { 
                            channel.FakeCustomValidationVariables.Add(GlobalData.LastStepDischargeCapVariable.ToLower(), 1); 
                        }
                        break;
                    case "Increment Cycle Counter":
                        //check here to see if we have a prev charge and discharge cap variable set, if its not then fake add it and set it to 1
                        if (!channel.FakeCustomValidationVariables.ContainsKey(GlobalData.LastCycleChargeCapVariable.ToLower()))
                        {
                            channel.FakeCustomValidationVariables.Add(GlobalData.LastCycleChargeCapVariable.ToLower(), 1);
                        }
                        if (!channel.FakeCustomValidationVariables.ContainsKey(GlobalData.LastCycleDischargeCapVariable.ToLower()))
                        {
                            channel.FakeCustomValidationVariables.Add(GlobalData.LastCycleDischargeCapVariable.ToLower(), 1);
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Evaluates a numeric literal or an infix expression. Plain numbers take the
        /// double.TryParse path; otherwise the text is lowercased, parsed with MathNet.Symbolics
        /// Infix and evaluated with the given variables. Because of the lowercasing, dictionary
        /// keys must be lowercase, which is why the validators store names with ToLower. Example:
        /// "X*2" with x = 1.5 gives 3. Empty input, an undefined parse or an evaluation error such
        /// as an unknown variable returns false and leaves result unchanged.
        /// </summary>
        public static bool TryParseStringExpression(string stringExpression, ref double result, Dictionary <string, FloatingPoint> customVariables)
        {
            if (string.IsNullOrEmpty(stringExpression))
            {
                return false;
            }
            double parsedValue;
            if (double.TryParse(stringExpression, out parsedValue))
            {
                result = parsedValue;
                return true;
            }
            try
            {
                // This is where the primary conversion happens
                var expression = Infix.ParseOrUndefined(stringExpression.ToLower());
                // ParseOrUndefined returns an undefined expression for text it cannot parse
                // instead of throwing; only this case is logged, while evaluation failures below
                // return false silently.
                if (expression.IsUndefined)
                {
                    LogService.WriteToErrorLog(typeof(HelperMethods).ToString(), "TryParseStringExpression", "Error occurred while parsing expression string: " + stringExpression,
                                    "Expression is undefined.");
                    return false;
                }
                result = Evaluate.Evaluate(customVariables, expression).RealValue;

                return true;
            }
            catch (Exception)
            {
                // error occured while trying to convert the string, return false
                return false;
            }
        }

        /// <summary>
        /// True only when the file exists and its first line is exactly "[Summary]"; read errors
        /// are logged and give false, and the reader is disposed on every path.
        /// </summary>
        public static bool DoesFileContainHeader(string fileName)
        {
            if (FileUtils.Exists(fileName).FileAvaliability)
            {
                try
                {
                    using (StreamReader sr = new StreamReader(fileName))
                    {
                        return sr.ReadLine() == "[Summary]";
                    }
                }
                catch (Exception er)
                {
                    LogService.WriteToErrorLog(typeof(HelperMethods).ToString(), "DoesFileContainHeader", "Does File Contain Header: " + er.Message, er.StackTrace);
                    return false;
                }
            }
            else
            {
                return false;
            }
        }

        //returns list of Limit Out of range issues
        public static void CheckAllCurrentInRange(ObservableCollection<ProtocolStep> protocolList, ref HashSet<string> LimitOutOfRangeList, Channel channel)
        {
            // Recurses into loop children and runs the current and voltage checks on every other
            // step in load-time mode. The channel's charger must have an entry in
            // MainWindow.GlobalLimitsMap, or the indexer throws KeyNotFoundException. A null list
            // does nothing.
            if (protocolList != null)
            {
                foreach (ProtocolStep step in protocolList)
                {
                    if (step.IsLoop)
                    {
                        CheckAllCurrentInRange(step.ChildControlList, ref LimitOutOfRangeList, channel);
                    }
                    else
                    {
                        CheckCurrentLimitInRange(step, MainWindow.GlobalLimitsMap[channel.charger], ref LimitOutOfRangeList, channel, false);
                        CheckVoltageLimitInRange(step, MainWindow.GlobalLimitsMap[channel.charger], ref LimitOutOfRangeList, channel, false);
                    }
                }
            }
        }

        /// <summary>
        /// Builds the suffix used by GetDataFilePath: the system name first, then the channel
        /// padded to channelIncrementSigFig digits with the "D" format. Example: "SYS1", channel
        /// "3" and 3 digits give "_SYS1_CH003"; with both flags off it returns an empty string. A
        /// channel number that int.Parse rejects throws FormatException.
        /// </summary>
        public static string BuildDataFileExtension(bool appendSystemName, string systemName, bool appendChannelNumber, string channelNumber, int channelIncrementSigFig)
        {
            string extension = "";
            if (appendSystemName)
            {
                extension += "_" + systemName;
            }
            if (appendChannelNumber)
            {
                string channelString = int.Parse(channelNumber).ToString("D" + channelIncrementSigFig);

                extension += "_CH" + channelString;
            }
            return extension;
        }
        /// <summary>
        /// Assigns each channel exactly one status, taking the first problem in this order: already
        /// running or suspended, no protocol file, no data file, then controller connection; only a
        /// connected channel that passed all earlier checks gets NoIssue.
        /// </summary>
        private static ObservableCollection<BatchChannelStatusModel> GetChannelStartStatus(List<Channel> selectedChannels)
        {
            ObservableCollection<BatchChannelStatusModel> result = new ObservableCollection<BatchChannelStatusModel>();
            foreach (Channel Ch in selectedChannels)
            {
                if (Ch.IsRunningOrSuspended)
                {
                    result.Add(new BatchChannelStatusModel{ ChannelNumber = Ch.ChannelNumber, Status = RunIssue.CurrentlyRunning });
                }
                else if (!Ch.IsProtocolFileLoaded)
                {
                    result.Add(new BatchChannelStatusModel { ChannelNumber = Ch.ChannelNumber, Status = RunIssue.ProtocolFile });
                }
                else if (!Ch.IsDataFileLoaded)
                {
                    result.Add(new BatchChannelStatusModel { ChannelNumber = Ch.ChannelNumber, Status = RunIssue.DataFile });
                }
                else if (Ch.masterController.SocketConnectionToEthernetController.IsConnected())
                {
                    result.Add(new BatchChannelStatusModel { ChannelNumber = Ch.ChannelNumber, Status = RunIssue.NoIssue });
                }
                else
                {
                    result.Add(new BatchChannelStatusModel { ChannelNumber = Ch.ChannelNumber, Status = RunIssue.Connection });
                }
            }
            return result;
        }

        /// <summary>
        /// Starts several channels from the same step. The per-channel statuses are computed once
        /// and shown in a confirmation dialog; after confirmation only NoIssue channels are
        /// started, all in one StartChannel call. Statuses are not recomputed after the dialog
        /// closes, so changes while it is open are not seen.
        /// </summary>
        public static void BatchStart(List<Channel> selectedChannels, int startFromStepNumber)
        {
            if (startFromStepNumber <= 0)
            {
                DialogUtils.showModernErrorDialog("Invalid step start number, must be greater than 0. Batch start aborted");
                return;
            }
            ObservableCollection<BatchChannelStatusModel> statuses = GetChannelStartStatus(selectedChannels);
            ModernDialog dialog = DialogUtils.getModernDialogWithCancel(new BatchControlStatusList(statuses));
            dialog.ShowDialog();
            if (dialog.DialogResult.HasValue && dialog.DialogResult.Value)
            {
                // Besides a confirmed dialog, the main window must still have a non-empty
                // selection; otherwise nothing happens and no message is shown.
                if (MainWindow.selectedItems != null && MainWindow.selectedItems.Count > 0)
                {
                    List<Channel> channelsToStart = new List<Channel>();
                    string channelList = "";

                    foreach (Channel chan in selectedChannels)
                    {
                        // Statuses are matched by ChannelNumber and the search stops at the first
                        // status with that number whatever it says, so channel numbers need to be
                        // unique within selectedChannels.
                        foreach (BatchChannelStatusModel status in statuses)
                        {
                            if (status.ChannelNumber == chan.ChannelNumber)
                            {
                                if (status.Status == RunIssue.NoIssue)
                                {
                                    channelList += chan.ChannelNumber + " ";
                                    channelsToStart.Add(chan);
                                    break;
                                }
                                else
                                {
                                    break;
                                }
                            }
                        }
                    }

                    // If every selected channel has an issue, an error is shown and nothing
                    // starts.
                    if (channelsToStart.Count == 0)
                    {
                        DialogUtils.showModernErrorDialog("No channels are ready to start. Batch start aborted");
                        return;
                    }

                    // The log entry uses the system name of the first channel to start.
                    MasterController masterController = channelsToStart[0].masterController;
                    // ActiveStep is set before StartChannel, so every started channel begins at
                    // startFromStepNumber.
                    channelsToStart.ForEach(ch => ch.ActiveStep = startFromStepNumber);
                    LogService.WriteLogMessage(masterController.GetSystemName(), "batch start channels", channelList, ParentCaller.APP);

                    BackendCommunicationService.INSTANCE.StartChannel(channelsToStart, ParentCaller.BATCH);

                }
            }
        }

        //assigne all steps and substesp to false in selected
        public static void AssignAllStepsToFalse(ObservableCollection<ProtocolStep> pList)
        {
            // Clears IsCurrentlySelected on every non-loop step at any depth; loop steps keep
            // their own flag and are only descended into.
            if (pList == null)
            {
                return;
            }

            foreach (ProtocolStep step in pList)
            {
                if (!step.IsLoop)
                {
                    step.IsCurrentlySelected = false;
                }
                else
                {
                    HelperMethods.AssignAllStepsToFalse(step.ChildControlList);
                }
            }
        }

        /// <summary>
        /// Preview filter for numeric text boxes. A keystroke is blocked if it contains anything
        /// other than digits, '|', '.', 'e' or '-' ('|' is literal inside the character class).
        /// Without a dot, text already at maxLength accepts only '.', and with a dot it may grow to
        /// maxLength + 1 characters. Example with maxLength 5: "12345" rejects "6" but accepts ".",
        /// after which "12345." rejects further input. Length is measured on the current text,
        /// ignoring any selection.
        /// </summary>
        public static void OnlyDoubleVal_PreviewTextInput(object sender, TextCompositionEventArgs e, int maxLength)
        {
            TextBox tb = sender as TextBox;

            Regex regEx = new Regex("([^0-9|\\.e-])+");
            e.Handled = regEx.IsMatch(e.Text);
            if (!e.Handled)
            {
                if (!tb.Text.Contains(".") && (tb.Text.Length >= maxLength) && (!(e.Text).Equals(".")))
                {
                    e.Handled = true;
                }
                else if (tb.Text.Contains(".") && (tb.Text.Length > maxLength))
                {
                    e.Handled = true;
                }
            }
            // This runs after the length rules, so a second dot is blocked even when the length
            // would have allowed it.
            if ((e.Text).Equals(".") && tb.Text.Contains("."))
            {
                e.Handled = true;
            }
        }
        /// <summary>
        /// Cancels the whole paste if the pasted text contains any character other than digits,
        /// '.', ',' or '-'; nothing is partially filtered.
        /// </summary>
        public static void NoAlpha_Pasting(object sender, DataObjectPastingEventArgs e)
        {
            string text = e.DataObject.GetData(typeof(string)).ToString();
            Regex regEx = new Regex("[^0-9.,-]+");
            if (regEx.IsMatch(text))
            {
                e.CancelCommand();
            }
        }
        //For use with the custom variable editor
        public static void CustomExpression_Pasting(object sender, DataObjectPastingEventArgs e)
        {
            // A null sender or argument leaves the paste unchanged.
            if(sender == null || e == null)
            {
                return;
            }
            string text = e.DataObject.GetData(typeof(string)).ToString();
            if (!CustomExpressionDouble_IsValid(text))
            {
                e.CancelCommand();
            }
        }

        /// <summary>
        /// Used for pasted custom-variable expressions. Allowed characters are parentheses, + - _ *
        /// / ^ . , digits and ASCII letters; anything else, including spaces, rejects the text. The
        /// dot count applies to the whole text, so "x*1.5" is valid but "1.5+2.5" is not.
        /// </summary>
        public static bool CustomExpressionDouble_IsValid(string text)
        {
            //Rejects unsupported characters and more than one decimal point
            Regex regEx1 = new Regex("[^()+\\-_*/^.,0-9a-zA-Z]+");
            if (regEx1.IsMatch(text) || text.Count(c => (c == '.')) >1)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Shows the password dialog modally over the main window and, after it closes, returns
        /// whatever isUserAuthorized reports for the requested permission level.
        /// </summary>
        public static bool AskAndReturnTrueIfAdmin(Permission permissionLevelRequested)
        {
            var dialog = new PasswordControl
            {
                Height = 150,
                Width = 450,
                Owner = MainWindow.INSTANCE
            };
            dialog.ShowDialog();
            if (dialog.isUserAuthorized(permissionLevelRequested))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Display names for the four chargers; any other value gives an empty string.
        /// </summary>
        public static string ChargerToString(Charger charger)
        {
            switch (charger)
            {
                case Charger.OneAmp:
                    return "1 Amp";
                case Charger.TenAmp:
                    return "10 Amp";
                case Charger.TwentyAmp:
                    return "20 Amp";
                case Charger.TwoAmp:
                    return "2 Amp";
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Shows nothing for an empty set. Otherwise asks whether to see details and, on Yes, lists
        /// every collected message in a second modal dialog. Because the messages come from a
        /// HashSet, identical messages appear once and display order follows the set's enumeration.
        /// A charger value outside the four handled here keeps the initial "2Amp" label.
        /// </summary>
        public static void DisplayOutOfRangeLimits(HashSet<string> LimitOutOfRangeList, Charger charger)
        {
            if (LimitOutOfRangeList.Count > 0)
            {
                string chargerChannels = "2Amp";
                if (charger == Charger.TwentyAmp)
                {
                    chargerChannels = "20 Amp channel(s)";
                }
                else if (charger == Charger.OneAmp)
                {
                    chargerChannels = "1 Amp channel(s)";
                }
                else if (charger == Charger.TwoAmp)
                {
                    chargerChannels = "2 Amp channel(s)";
                }
                else if (charger == Charger.TenAmp)
                {
                    chargerChannels = "10 Amp channel(s)";
                }

                ModernDialog dialog = new ModernDialog
                {
                    Content = GetTextBlockWithWrapping("The file selected has issues with safety limits on " + chargerChannels + " and cannot be loaded.  Click yes to see the details"),
                };
                dialog.Buttons = new Button[] { dialog.YesButton, dialog.NoButton };
                dialog.ShowDialog();

                //See Limit out of range list if user wants
                if (dialog.DialogResult.HasValue)
                {
                    if (dialog.DialogResult.Value)
                    {
                        ListBox limitOutOfRangeListListBox = new ListBox();
                        limitOutOfRangeListListBox.ItemsSource = LimitOutOfRangeList;
                        limitOutOfRangeListListBox.Height = 380;
                        limitOutOfRangeListListBox.Margin = new Thickness(0, 5, 0, 10);

                        StackPanel limitOutOfRangeStackPanel = new StackPanel();

                        TextBlock limitOutOfRangeLabel = GetTextBlockWithWrapping("The following list displays all of the step limits outside of the global limit range and the conditions outside of limit ranges");
                        limitOutOfRangeLabel.Margin = new Thickness(0, 5, 0, 10);
                        limitOutOfRangeLabel.FontWeight = System.Windows.FontWeights.Bold;

                        limitOutOfRangeStackPanel.Children.Add(limitOutOfRangeLabel);
                        limitOutOfRangeStackPanel.Children.Add(limitOutOfRangeListListBox);
                        limitOutOfRangeStackPanel.Children.Add(GetTextBlockWithWrapping("Please widen the global range for the listed limit(s), tighten the listed step limit(s), or choose another protocol"));
                        limitOutOfRangeStackPanel.Height = 550;
                        limitOutOfRangeStackPanel.Width = 500;

                        ModernDialog limitOutOfRangeDialog = new ModernDialog
                        {
                            Content = limitOutOfRangeStackPanel,
                        };
                        limitOutOfRangeDialog.Buttons = new Button[] { limitOutOfRangeDialog.OkButton };
                        limitOutOfRangeDialog.ShowDialog();
                    }
                }
            }
        }
        /// <summary>
        /// Returns false, after telling the user, only when some step has a negative plain-number
        /// voltage while DC offset is disabled; with DC offset enabled negative voltages are
        /// allowed.
        /// </summary>
        public static bool CheckVoltageAboveZero(ObservableCollection<ProtocolStep> protocol)
        {
            if(IsAnyStepVoltageBelowZero(protocol) && !ConfigurationModel.LoadedConfiguration.DCOffsetChecked)
            {
                ModernDialog dialog = new ModernDialog()
                {
                    Content = GetTextBlockWithWrapping("DC offset must be enabled to load steps where the voltage discharges less than 0"),
                };
                dialog.Buttons = new Button[] { dialog.OkButton};
                dialog.ShowDialog();

                return false;
            }
            return true;
        }

        /// <summary>
        /// Depth-first search that stops at the first negative voltage. Only values double.TryParse
        /// accepts are considered, so an expression such as "x-5" is never counted as negative
        /// here. A null list counts as containing none.
        /// </summary>
        private static bool IsAnyStepVoltageBelowZero(ObservableCollection<ProtocolStep> protocol)
        {
            if(protocol == null)
            {
                return false;
            }

            double voltage = 0;

            foreach (ProtocolStep step in protocol)
            {
                if (step.IsLoop && IsAnyStepVoltageBelowZero(step.ChildControlList))
                {
                    return true;
                }
                if(double.TryParse(step.Voltage, out voltage) && voltage < 0)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Tries to open the file for read/write with no sharing; an IOException means another
        /// handle holds it, so true is returned. A missing file is never opened and reports false.
        /// Other exceptions, such as UnauthorizedAccessException, are not IOExceptions and
        /// propagate. The finally block closes the probe stream whenever it was opened.
        /// </summary>
        public static bool IsFileinUse(FileInfo file)
        {
            FileStream stream = null;

            try
            {
                if( FileUtils.Exists(file.FullName).FileAvaliability)
                {
                    stream = file.Open(FileMode.Open,FileAccess.ReadWrite, FileShare.None);
                }
            }
            catch (IOException)
            {
                //the file is unavailable because it is:
                //still being written to
                //or being processed by another thread
                //or does not exist (has already been processed)
                return true;
            }

            finally
            {
                if (stream != null)
                    stream.Close();
            }

            //file is not locked
            return false;
        }

        /// <summary>
        /// Converts an end-step time to hours. Example: 90 with "mins" gives 1.5; 90 with an
        /// unrecognised unit falls back to seconds and gives 0.025.
        /// </summary>
        public static double FetchEndStepTimeHours(double endStepTime, string rightSideUnits)
        {
            TUnits tUnit = HelperMethods.ConvertStringToTUnits(rightSideUnits);
            return HelperMethods.ActualTime(endStepTime, tUnit);
        }

        /// <summary>
        /// Hours are the base unit: minutes divide by 60 and seconds by 3600.
        /// </summary>
        public static double ActualTime(double T, TUnits TUnits)
        {
            switch (TUnits)
            {
                case TUnits.Hours: return T;
                case TUnits.Mins: return T / 60.0;
                case TUnits.Secs: return T / 3600.0;
                default: return T;
            }
        }

        /// <summary>
        /// Converts a current to amperes. Per-gram units multiply by the channel's Mass, while Cxx
        /// and xxC use the channel's Cap: Cxx divides Cap by the value and xxC multiplies. Example
        /// with Cap "2": 4 in Cxx gives 0.5 A and 0.5 in xxC gives 1 A. Mass and Cap are parsed on
        /// every call, so a non-numeric value throws FormatException.
        /// </summary>
        public static double ActualCurrent(double I, IUnits IUnits, Channel MyChannel)
        {
            switch (IUnits)
            {
                case IUnits.A: return I;
                case IUnits.mA: return I / 1000.0;
                case IUnits.uA: return I / 1000000.0;

                case IUnits.Ag: return I * Double.Parse(MyChannel.Mass);
                case IUnits.mAg: return I / 1000.0 * Double.Parse(MyChannel.Mass);
                case IUnits.uAg: return I / 1000000.0 * Double.Parse(MyChannel.Mass);

                // A zero value in Cxx returns 0 instead of dividing by zero.
                case IUnits.Cxx: if (I != 0) { return Double.Parse(MyChannel.Cap) / I; } else { return 0; }
                case IUnits.xxC: return I * Double.Parse(MyChannel.Cap);
                default: return I;
            }
        }
        /// <summary>
        /// Watts are the base: milli and micro divide by 1000 and 1,000,000, and per-gram forms
        /// also multiply by the channel's Mass, e.g. 2 mW/g with Mass "0.5" gives 0.001 W.
        /// </summary>
        public static double ActualPower(double P, PUnits PUnits, Channel MyChannel)
        {
            switch (PUnits)
            {
                case PUnits.W: return P ;
                case PUnits.mW: return P / 1000.0 ;
                case PUnits.uW: return P / 1000000.0 ;
                case PUnits.Wg: return P * Double.Parse(MyChannel.Mass);
                case PUnits.mWg: return P / 1000.0 * Double.Parse(MyChannel.Mass);
                case PUnits.uWg: return P / 1000000.0 * Double.Parse(MyChannel.Mass);
                default: return P;
            }
        }
        /// <summary>
        /// Same scaling scheme as ActualPower, in ohms: 500 mΩ gives 0.5 Ω, and per-gram forms
        /// multiply by the parsed Mass.
        /// </summary>
        public static double ActualResistance(double R, RUnits RUnits, Channel MyChannel)
        {
            switch (RUnits)
            {
                case RUnits.Ω: return R;
                case RUnits.mΩ: return R / 1000.0;
                case RUnits.uΩ: return R / 1000000.0;
                case RUnits.Ωg: return R * Double.Parse(MyChannel.Mass);
                case RUnits.mΩg: return R / 1000.0 * Double.Parse(MyChannel.Mass);
                case RUnits.uΩg: return R / 1000000.0 * Double.Parse(MyChannel.Mass);
                default: return R;
            }
        }

        /// <summary>
        /// Parses the unit and the mass text, then converts to Ah. Example: 500 in "mAh/g" with
        /// mass "0.01" gives 500 × 0.01 / 1000 = 0.005 Ah. The mass is parsed even for units that
        /// ignore it, so a non-numeric mass always throws.
        /// </summary>
        public static double FetchEndStepCapacityAh(double endStepCapacity, string rightSideUnits, string massStringInGrams)
        {
            CUnits capUnit = HelperMethods.ConvertStringToCUnits(rightSideUnits);
            double massInGrams = double.Parse(massStringInGrams);
            return HelperMethods.ActualCapacity(endStepCapacity, massInGrams, capUnit);
        }

        /// <summary>
        /// Inverse of AhCapacityToDesiredUnits: smaller units are divided down, and per-gram units
        /// are multiplied by grams.
        /// </summary>
        public static double ActualCapacity(double cap, double grams, CUnits CUnits)
        {
            switch (CUnits)
            {
                case CUnits.Ah: return cap;
                case CUnits.mAh: return cap / 1000.0;
                case CUnits.uAh: return cap / 1000000.0;
                case CUnits.Ahg: return cap * grams;
                case CUnits.mAhg: return cap * grams / 1000.0;
                case CUnits.uAhg: return cap * grams / 1000000.0;
                default: return cap;
            }
        }

        /// <summary>
        /// Converts an Ah value into the requested display unit, the reverse of
        /// FetchEndStepCapacityAh. Example: 0.005 Ah to "mAh/g" with mass "0.01" gives 0.005 / 0.01
        /// × 1000 = 500.
        /// </summary>
        public static double FetchCapacityFromAh(double capacityInAh, string desiredUnits, string massStringInGrams)
        {
            CUnits capacityUnit = HelperMethods.ConvertStringToCUnits(desiredUnits);
            double massInGrams = double.Parse(massStringInGrams);
            return HelperMethods.AhCapacityToDesiredUnits(capacityInAh, massInGrams, capacityUnit);
        }

        /// <summary>
        /// Per-gram units divide by grams, so a mass of 0 yields infinity, or NaN for a zero
        /// capacity, rather than an exception.
        /// </summary>
        public static double AhCapacityToDesiredUnits(double ahCap, double grams, CUnits CUnits)
        {
            switch (CUnits)
            {
                case CUnits.Ah: return ahCap;
                case CUnits.mAh: return ahCap * 1000.0;
                case CUnits.uAh: return ahCap * 1000000.0;
                case CUnits.Ahg: return ahCap / grams;
                case CUnits.mAhg: return ahCap / grams * 1000.0;
                case CUnits.uAhg: return ahCap / grams * 1000000.0;
                default: return ahCap;
            }
        }

        /// <summary>
        /// Blocking OK-only dialog with wrapped text.
        /// </summary>
        public static void ShowErrorString(string error)
        {
            ModernDialog stringOutputDialog = new ModernDialog
            {
                Content = GetTextBlockWithWrapping(error),
            };
            stringOutputDialog.Buttons = new Button[] { stringOutputDialog.OkButton };
            stringOutputDialog.ShowDialog();
        }

        /// <summary>
        /// Existence is checked first so a missing file gets its own message and log entry;
        /// otherwise the path is passed to Process.Start, any exception is shown and logged, and
        /// the returned process handle is discarded.
        /// </summary>
        public static void OpenFile(string fileLocation)
        {

            if (!FileUtils.Exists(fileLocation).FileAvaliability)
            {
                DialogUtils.showModernErrorDialog("The file does not exist. Please contact VALTELIN for further assistance.");
                LogService.WriteToErrorLog(typeof(HelperMethods).ToString(), "OpenFile", "File doesnt exist in " + fileLocation, string.Empty);
                return;
            }
            try
            {
                _ = Process.Start(fileLocation);
            }
            catch (Exception exception)
            {
                DialogUtils.showModernErrorDialog("Unknown Exception occurred. Please contact VALTELIN for further assistance.");
                LogService.WriteToErrorLog(typeof(HelperMethods).ToString(), "OpenFile", "Exception occurred. Error Message: " + exception.Message, exception.StackTrace);
            }

        }

        /// <summary>
        /// Returns the remembered protocol folder unless it is empty, or the network check fails
        /// and the folder also does not exist, in which case the default location is used. A
        /// non-empty path always goes through CheckNetworkDrive first, which shows its modal
        /// dialog, and Directory.Exists is only consulted when that check returns false.
        /// </summary>
        public static string FetchValidLastProtocolFileLocation()
        {
            string lastProtocolLoc = ConfigurationModel.LoadedConfiguration.LastProtocolFileLocation;
            if (string.IsNullOrEmpty(lastProtocolLoc) || (!CheckNetworkDrive(lastProtocolLoc) && !Directory.Exists(lastProtocolLoc)))
            {
                lastProtocolLoc = GlobalData.DefaultProtocolFileLocation;
            }
            return lastProtocolLoc;
        }

        /// <summary>
        /// Same fallback logic as FetchValidLastProtocolFileLocation, for the data-file folder.
        /// </summary>
        public static string FetchValidLastDatafileLocation()
        {
            string lastDatafileLoc = ConfigurationModel.LoadedConfiguration.LastDatafileLocation;
            if (string.IsNullOrEmpty(lastDatafileLoc) || (!CheckNetworkDrive(lastDatafileLoc) && !Directory.Exists(lastDatafileLoc)))
            {
                lastDatafileLoc = GlobalData.DefaultDatafileLocation;
            }
            return lastDatafileLoc;
        }

        /// <summary>
        /// Answers whether basePath lies under targetPath by a string prefix test on the normalised
        /// forms. Example: "C:/Data/Run/" and "c:\data" become "C:\Data\Run" and "c:\data", and the
        /// case-insensitive prefix test succeeds.
        /// </summary>
        public static bool PathContains(string basePath, string targetPath)
        {
            // Normalize both paths (ensure they are absolute, cleaned, and consistent)
            basePath = NormalizePath(basePath);
            targetPath = NormalizePath(targetPath);
            // Check if the base path starts with the target path (case-insensitive for Windows paths)
            return basePath.StartsWith(targetPath, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// GetFullPath resolves relative paths against the current working directory and throws for
        /// invalid path text. Trailing separators are trimmed so "C:\Data\" and "C:\Data" compare
        /// equal.
        /// </summary>
        private static string NormalizePath(string path)
        {
            // Convert to full path (avoids relative paths)
            path = Path.GetFullPath(path);

            // Replace forward slashes with backslashes for Windows and ensure trailing backslash is removed
            path = path.Replace(Path.AltDirectorySeparatorChar, Path.DirectorySeparatorChar);
            return path.TrimEnd(Path.DirectorySeparatorChar);
        }

        /// <summary>
        /// Looks up an installed product's version through WMI by exact Name in Win32_Product.
        /// Backslashes and single quotes are escaped so the name fits inside the quoted WQL
        /// literal. The first instance with a non-empty version wins; an error reading one instance
        /// is logged and the loop continues, and null means no match or no version. Errors from the
        /// query itself are not caught here.
        /// </summary>
        public static string GetSoftwareVersion(string softwareName)
        {
            string escapedSoftwareName = softwareName?.Replace("\\", "\\\\").Replace("'", "\\'");
            using (ManagementObjectSearcher searcher = new ManagementObjectSearcher($"SELECT * FROM Win32_Product WHERE Name = '{escapedSoftwareName}'"))
            {
                foreach (ManagementObject mo in searcher.Get())
                {
                    try
                    {
                        string version = mo["version"] as string;

                        if (!string.IsNullOrEmpty(version))
                        {
                            return version;
                        }
                    }
                    catch (Exception ex) 
                    {
                        LogService.WriteToErrorLog(nameof(HelperMethods), nameof(HelperMethods.GetSoftwareVersion), ex.Message, ex.StackTrace);
                    }
                }
            }
            return null;
        }


        /// <summary>
        /// Serialises variables as "name=value|name=value" with each value fixed to eight decimals,
        /// e.g. x = 1.5 gives "x=1.50000000". Dictionary enumeration order decides the order. A
        /// null or empty dictionary gives an empty string, and so does any exception during
        /// formatting.
        /// </summary>
        public static string GetCustomVariablesString(Dictionary<string, FloatingPoint> dict)
        {
            try
            {
                if (dict == null || dict.Count == 0)
                {
                    return string.Empty;
                }

                var sb = new StringBuilder(dict.Count * 16); // Pre-allocate memory for speed
                foreach (var kv in dict)
                {
                    sb.Append(kv.Key);
                    sb.Append('=');
                    sb.Append(kv.Value.RealValue.ToString("0.00000000"));
                    sb.Append('|');
                }

                // Remove the last '|' character
                sb.Length--;

                // Because the dictionary is non-empty, at least one '|' was appended, so
                // shortening Length by one above removes exactly the final separator.
                return sb.ToString();
            }
            catch(Exception)
            {
                return string.Empty;
            }
        }
        /// <summary>
        /// Joins the items with ", " in the set's enumeration order, with no separator before the
        /// first; an empty set gives an empty string.
        /// </summary>
        public static string HashsetAsString(HashSet<string> hashSet)
        {
            var sb = new StringBuilder();
            foreach (var item in hashSet)
            {
                if (sb.Length > 0)
                    sb.Append(", ");
                sb.Append(item);
            }
            return sb.ToString();
        }

        public static bool IsValidIp(string ipAddressString)
        {
            string[] ipArray = ipAddressString.Split('.');
            if (ipArray.Length != 4)
            {
                return false;
            }
            foreach (var ipSection in ipArray)
            {
                if (ipSection.Length > 3)
                {
                    return false;
                }
                else
                {
                    if (int.TryParse(ipSection, out int result))
                    {
                        if(result < 0 || result > 255)
                        {
                            return false;
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Like GetDescription, but falls back to the member name from ToString when there is no
        /// DescriptionAttribute, instead of logging and returning an empty string. Only an
        /// exception is logged, and then the result is empty.
        /// </summary>
        public static string GetDescriptionFromEnumValue(Enum value)
        {
            try
            {
                MemberInfo[] memInfo = value.GetType().GetMember(value.ToString());
                if (memInfo != null && memInfo.Length > 0)
                {
                    object[] attributeArray = memInfo[0].GetCustomAttributes(typeof(DescriptionAttribute), false);
                    if (attributeArray != null && attributeArray.Length > 0)
                    {
                        return attributeArray.Cast<DescriptionAttribute>().FirstOrDefault().Description;
                    }
                }
                return value.ToString();
            }
            catch (Exception er)
            {
                LogService.WriteToErrorLog(nameof(HelperMethods), nameof(GetDescriptionFromEnumValue), er.Message, er.StackTrace);
                return string.Empty;
            }
        }
    }
}
