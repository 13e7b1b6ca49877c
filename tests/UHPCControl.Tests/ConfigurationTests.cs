/*
 * Saves an edited configuration into a fresh temp folder and reads it back field by field, and
 * writes one error log line through a FileQueue and checks its text. Each call to NewTempFolder
 * gives a new folder named by a Guid under a shared parent.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using UHPC_Control;
using UHPC_Control.Models;
using UHPC_Control.Services;
using Xunit;

namespace UHPCControl.Tests
{
    /// <summary>
    /// The configuration file and the error log, written to temp folders: the configuration
    /// folder is GlobalData.ConfigurationDirectory, the error log queue GlobalData.ErrorFile.
    /// </summary>
    public class ConfigurationTests
    {
        private static string NewTempFolder()
        {
            string folder = Path.Combine(Path.GetTempPath(), "UHPCConfigurationTests", Guid.NewGuid().ToString());
            Directory.CreateDirectory(folder);
            return folder;
        }

        [Fact]
        public void ConfigurationIsSavedAndReadBack()
        {
            // The configuration is written to and read from this new folder for the rest of the
            // test.
            GlobalData.ConfigurationDirectory = NewTempFolder();
            ConfigurationModel original = ConfigurationModel.LoadedConfiguration;
            try
            {
                // Edits go on a Copy, so the loaded object itself is not edited;
                // UpdateConfiguration is then given the copy.
                ConfigurationModel edited = original.Copy();
                var channelConfigurations = new Dictionary<int, ChannelConfigurationModel>
                {
                    { 3, new ChannelConfigurationModel(3) { ChamberName = "Chamber A", LinkedTempChannelList = new ObservableCollection<int> { 4, 5 } } }
                };
                MasterControllerAddress address = new MasterControllerAddress("127.0.0.2", "Rack 2", Charger.TenAmp, 16, channelConfigurations);
                edited.IPAddressList.Add(address);
                edited.ChamberToWatlowInfoMap["Chamber A"] = new WatlowInfo("Chamber A", "127.0.0.3");
                edited.PingInterval = 7;
                original.UpdateConfiguration(edited);

                ConfigurationModel read = ConfigurationModel.ReadConfiguration();

                Assert.Equal(7, read.PingInterval);
                // Matched by UUID because the list may already hold configured addresses;
                // Assert.Single also fails if the address appears twice.
                MasterControllerAddress readAddress = Assert.Single(read.IPAddressList, a => a.UUID == address.UUID);
                Assert.Equal("127.0.0.2", readAddress.IP);
                Assert.Equal(Charger.TenAmp, readAddress.charger);
                // Nested channel settings and the chamber map must survive the round trip too.
                ChannelConfigurationModel channel3 = readAddress.ChannelConfigurations[3];
                Assert.Equal("Chamber A", channel3.ChamberName);
                Assert.Equal(new[] { 4, 5 }, channel3.LinkedTempChannelList);
                Assert.Equal("127.0.0.3", read.ChamberToWatlowInfoMap["Chamber A"].IpAddress);
            }
            finally
            {
                // Runs whether or not the assertions pass.
                original.UpdateConfiguration(original);
            }
        }

        [Fact]
        public void ErrorLogLineIsWritten()
        {
            string file = Path.Combine(NewTempFolder(), "ErrorLog.txt");
            FileQueue errorFile = new FileQueue(1000, null);
            errorFile.AssignFileName(file);
            // LogService writes through GlobalData.ErrorFile, so the test's queue is put there
            // first.
            GlobalData.ErrorFile = errorFile;

            LogService.WriteToErrorLog("ConfigurationTests", "ErrorLogLineIsWritten", "Test message", "Test details");
            // Flushes at once instead of waiting for the queue's timer, so the file can be read
            // straight away.
            errorFile.SaveAndEmptyFileBuffer();

            // The four arguments appear joined by " | " in the order given.
            Assert.Contains("ConfigurationTests | ErrorLogLineIsWritten | Test message | Test details", File.ReadAllText(file));
        }
    }
}
