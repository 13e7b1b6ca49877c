/*
 * Reads a channel data file's fixed header block and its final data row, then sends the recovered
 * values to that channel. The constructor calls ReadFileMetaData, which fills lastLine and the
 * header-derived fields; only after that do the CalcParsed methods split lastLine into run time,
 * capacity, cycle and step. Any exception during construction is logged, and every field that
 * wasn't yet set keeps its default (0, empty or null). SetAppendDataValues is the static entry
 * point: it builds a helper for a channel and sends only the non-zero or non-empty values that the
 * append settings enable.
 */
using FirstFloor.ModernUI.Windows.Controls;
using MathNet.Numerics;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data.SqlTypes;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.Remoting.Lifetime;
using System.Security.Cryptography;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Forms;
using UHPC_Control.Models.ProtocolModels;
using UHPC_Control.Services;

namespace UHPC_Control.Controls
{
    public class AppendHelper
    {
        private string FileName;
        private string protocolPath = string.Empty;

        // for reading the metadata of the data file
        private string lastLine;
        private double runTime;
        private double capacity;
        private int cycleNum;
        private int stepNum;
        private double mass;
        private double cellCapacity;
        /// <summary>
        /// Stays null unless the header reports version 2.10.0 or later and the protocol JSON
        /// deserializes.
        /// </summary>
        private ProtocolModel protocolModel;
        /// <summary>
        /// Filled from column 16 of the last row; stays empty for older files or a blank column.
        /// </summary>
        private Dictionary<string, MathNet.Symbolics.FloatingPoint> CustomVariables = new Dictionary<string, MathNet.Symbolics.FloatingPoint>();

        /// <summary>
        /// The order matters: ReadFileMetaData must set lastLine before the CalcParsed calls split
        /// it.
        /// </summary>
        public AppendHelper(string fileName)
        {
            FileName = fileName;

            try
            {
                ReadFileMetaData();

                CalcParsedRunTime();
                CalcParsedCapacity();
                CalcParsedCycleNum();
                CalcParsedStepNum();
            }
            catch (Exception err)
            {
                // The constructor never throws; for example, a last row with fewer than 14 fields
                // throws in CalcParsedStepNum, and the values parsed before that point are kept.
                LogService.WriteToErrorLog(GetType().ToString(), "AppendHelper", "Error occurred when using append: " + err.Message, err.StackTrace);
            }
        }

        #region GetMethods
        public double GetRunTime()
        {
            return runTime;
        }

        public double GetCapacity()
        {
            return capacity;
        }

        public int GetCycleNum()
        {
            return cycleNum;
        }

        public int GetStepNum()
        {
            return stepNum;
        }

        public double GetMass()
        {
            return mass;
        }

        public double GetCellCapacity()
        {
            return cellCapacity;
        }

        public string GetProtocolPath()
        {
            return protocolPath;
        }

        public ProtocolModel GetProtocolModel()
        {
            return protocolModel;
        }

        /// <summary>
        /// Returns the field itself, so a caller's changes to the dictionary show up in this
        /// helper.
        /// </summary>
        public Dictionary<string, MathNet.Symbolics.FloatingPoint> GetCustomVariables()
        {
            return CustomVariables;
        }
        #endregion GetMethods

        #region CalcParsed Methods
        private void CalcParsedRunTime()
        {
            // For a last row "1,2,x,12.5,...", column 3 gives runTime 12.5; the parse uses the
            // current culture, and a failed parse sets 0.
            double.TryParse(lastLine.Split(',')[3], out runTime);
        }

        private void CalcParsedCapacity()
        {
            double.TryParse(lastLine.Split(',')[7], out capacity);
        }

        private void CalcParsedCycleNum()
        {
            int.TryParse(lastLine.Split(',')[1], out cycleNum);
        }

        private void CalcParsedStepNum()
        {
            // Column 13 requires at least 14 comma-separated fields; fewer raises an index
            // exception that the constructor's catch logs.
            int.TryParse(lastLine.Split(',')[13], out stepNum);
        }

        private void CalcParsedMass(string massLine)
        {
            if (massLine.Contains("Mass (g)"))
            {
                // Pattern to match a decimal number
                string pattern = @"\d+\.?\d*";
                // Only the first run of digits with an optional point is taken, so "Mass (g):
                // 0.125" yields 0.125; a line without the label leaves mass at 0.
                Match match = Regex.Match(massLine, pattern);
                if (match.Success)
                {
                    double.TryParse(match.Value, out mass);
                }
            }
        }

        private void CalcParsedCellCapacity(string capacityLine)
        {
            if (capacityLine.Contains("Capacity (Ah)"))
            {
                // Pattern to match a decimal number
                string pattern = @"\d+\.?\d*";
                // Same rule as the mass line: "Capacity (Ah): 2.5" yields 2.5.
                Match match = Regex.Match(capacityLine, pattern);
                if (match.Success)
                {
                    double.TryParse(match.Value, out cellCapacity);
                }
            }
        }

        private void CalcParsedProtocol(string versionNumberLine, string protocolFileNameLine, string protocolLine)
        {
            try
            {
                // With any of the three header lines missing, protocolPath stays empty and
                // protocolModel stays null.
                if (string.IsNullOrEmpty(versionNumberLine) ||  string.IsNullOrEmpty(protocolFileNameLine) || string.IsNullOrEmpty(protocolLine))
                {
                    return;
                }
                // Protocol ended up being written after version 2.10.0
                if (versionNumberLine.Contains("Version: ") && protocolFileNameLine.Contains("Protocol: ") && !SoftwareUpdatesService.IsLessThanVersion(versionNumberLine, 2, 10, 0))
                {
                    // Drops the first "Protocol: ".Length characters and trims, so "Protocol:
                    // run1.json " becomes "run1.json".
                    protocolPath = protocolFileNameLine.Substring("Protocol: ".Length).Trim();
                    protocolModel = JsonConvert.DeserializeObject<ProtocolModel>(protocolLine, GlobalData.ProtocolFileJsonSerializerSettings);
                }
            }
            catch(Exception err)
            {
                // The error is logged and swallowed, so custom variables are still parsed
                // afterwards.
                LogService.WriteToErrorLog(GetType().ToString(), "CalcParsedProtocol", "Error occurred when parsing protocol from data file: " + err.Message, err.StackTrace);
            }
        }

        private void CalcCustomVariables(string versionNumberLine, string HeaderLine, string lastLine)
        {
            try
            {
                // The lastLine parameter hides the field; ReadFileMetaData passes the field's
                // value in.
                if (string.IsNullOrEmpty(versionNumberLine) || string.IsNullOrEmpty(HeaderLine) || string.IsNullOrEmpty(lastLine))
                {
                    return;
                }
                // Custom variables ended up being written after version 2.16.0
                if (versionNumberLine.Contains("Version: ") && HeaderLine.Contains("CustomVariables") && !SoftwareUpdatesService.IsLessThanVersion(versionNumberLine, 2, 16, 0))
                {
                    // Column 16 holds pairs such as "k=1.5|n=2", which give k → 1.5 and n → 2; a
                    // row with fewer than 17 fields throws into the catch below.
                    string customVariablesString = lastLine.Split(',')[16];

                    if (string.IsNullOrWhiteSpace(customVariablesString))
                    {
                        // Skip this since this is an empty string
                        return;
                    }

                    var pairs = customVariablesString.Split('|');

                    foreach (var pair in pairs)
                    {
                        var splitPair = pair.Split('=');

                        // A pair with no '=' or with several, such as "a=b=c", is skipped.
                        if (splitPair.Length == 2)
                        {
                            string key = splitPair[0];

                            // A value that isn't a number in the current culture is skipped; a
                            // repeated key overwrites the earlier value through the indexer.
                            if (double.TryParse(splitPair[1], NumberStyles.Float, CultureInfo.CurrentCulture, out double value))
                            {
                                CustomVariables[key] = MathNet.Symbolics.FloatingPoint.NewReal(value);
                            }
                        }
                    }
                }
            }
            catch (Exception err)
            {
                LogService.WriteToErrorLog(GetType().ToString(), "CalcParsedProtocol", "Error occurred when parsing protocol from data file: " + err.Message, err.StackTrace);
            }
        }
        #endregion CalcParsed Methods


        private void ReadFileMetaData()
        {
            string[] HeaderLines = new string[21];

            int lineCount = 0;

            using (StreamReader streamReader = new StreamReader(FileName))
            {
                // Stops early at end of stream, so lineCount holds how many header lines were
                // actually read.
                for (int i = 0; i < 21; i++)
                {
                    if (streamReader.EndOfStream)
                    {
                        break;
                    }
                    HeaderLines[i] = streamReader.ReadLine();
                    lineCount++;
                }
            }

            // With fewer than 21 lines, lastLine stays null, and the parsing in the constructor
            // then throws and is logged.
            if(lineCount >= 21)
            {
                // The last line is read through a second stream that only reads the file's tail,
                // instead of reading the whole file line by line.
                lastLine = ReadLastLineFromFile(FileName);

                if (lastLine != null)
                {
                    CalcParsedMass(HeaderLines[8]);
                    CalcParsedCellCapacity(HeaderLines[9]);
                    CalcParsedProtocol(HeaderLines[14], HeaderLines[7], HeaderLines[17]);
                    // Version and header row decide whether the last row has a custom-variable
                    // column.
                    CalcCustomVariables(HeaderLines[14], HeaderLines[20], lastLine);
                }
            }
        }

        /// <summary>
        /// Returns the last line within the final 8192 bytes, or null for an empty file. If the
        /// whole tail is part of one longer line, that partial line is discarded and the result is
        /// null.
        /// </summary>
        private string ReadLastLineFromFile(string path)
        {
            using (FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            using (StreamReader reader = new StreamReader(fs))
            {
                // Initial check for file size
                if (fs.Length == 0)
                    return null;

                // Seek to near the end of file or to the start if file is small
                long startPosition = Math.Max(0, fs.Length - 8192); // Reading last 8KB
                // For a 20000-byte file the read starts at byte 11808; for a 5000-byte file it
                // starts at 0 and reads the whole file.
                fs.Seek(startPosition, SeekOrigin.Begin);

                // Skip partial line if not at start of file
                if (startPosition > 0)
                    reader.ReadLine();

                string lastLine = null;
                string currentLine;
                // Each line overwrites the previous one, so the loop ends holding the final line.
                while ((currentLine = reader.ReadLine()) != null)
                {
                    lastLine = currentLine;
                }
                return lastLine;
            }
        }
        /// <summary>
        /// Mass and capacity of 0 mean "not found" and are not sent; values are sent as text from
        /// ToString in the current culture.
        /// </summary>
        public static void SetAppendDataValues(Channel channel)
        {
            AppendHelper appendHelper = new AppendHelper(channel.DataFileName);

            if (ConfigurationModel.LoadedConfiguration.AppendDataSettings.AppendCellMass && appendHelper.GetMass() != 0)
            {
                BackendCommunicationService.INSTANCE.SetMass(channel, appendHelper.GetMass().ToString(), ParentCaller.APP);
            }

            if (ConfigurationModel.LoadedConfiguration.AppendDataSettings.AppendCellCapacity && appendHelper.GetCellCapacity() != 0)
            {
                BackendCommunicationService.INSTANCE.SetCapacity(channel, appendHelper.GetCellCapacity().ToString(), ParentCaller.APP);
            }


            // A protocol is applied only when both its path and its model were recovered from the
            // header.
            if (ConfigurationModel.LoadedConfiguration.AppendDataSettings.AppendProtocolFile &&
                !string.IsNullOrEmpty(appendHelper.GetProtocolPath()) && appendHelper.GetProtocolModel() != null)
            {

                // Item1 is the existence flag. When the file is missing it is recreated from the
                // model, and channel.ProtocolFileNamePath, not the header path, is sent, and only
                // if creation reports success.
                if (!FileUtils.Exists(appendHelper.GetProtocolPath()).Item1)
                {
                    // If file doesn't exist, create it and set it
                    if (MasterControllerService.INSTANCE.GetSelectedMasterController().ChannelControlUtils.CreateEditedProtocolFile(channel, appendHelper.GetProtocolPath(), appendHelper.GetProtocolModel()))
                        BackendCommunicationService.INSTANCE.SetProtocolFile(channel, channel.ProtocolFileNamePath, ParentCaller.APP);
                }
                else
                {
                    // File exists, load it
                    BackendCommunicationService.INSTANCE.SetProtocolFile(channel, appendHelper.GetProtocolPath(), ParentCaller.APP);
                }
            }
        }
    }
}
