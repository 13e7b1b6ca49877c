using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UHPC_Control;
using UHPC_Control.Models;
using Xunit;

namespace UHPCControl.Tests
{
    /// <summary>
    /// The rules under the System Configuration window's Save (StartUpConfigurationRules), applied
    /// to a copy of the configuration the way Save does, then saved with UpdateConfiguration and
    /// read back from a temp configuration folder.
    /// </summary>
    public class StartUpConfigurationTests
    {
        private static void UseTempConfigurationFolder()
        {
            string folder = Path.Combine(Path.GetTempPath(), "UHPCStartUpConfigurationTests", Guid.NewGuid().ToString());
            Directory.CreateDirectory(folder);
            GlobalData.ConfigurationDirectory = folder;
        }

        private static MasterControllerAddress NewAddress(string ip, string systemName)
        {
            return new MasterControllerAddress(ip, systemName, Charger.TwoAmp, 8, new Dictionary<int, ChannelConfigurationModel>());
        }

        [Fact]
        public void EditedConfigurationIsSavedAndReadBack()
        {
            UseTempConfigurationFolder();
            ConfigurationModel original = ConfigurationModel.LoadedConfiguration;
            try
            {
                ConfigurationModel edited = original.Copy();
                edited.IPAddressList.Clear();
                MasterControllerAddress first = NewAddress("127.0.0.2", "Rack 1");
                first.ChannelConfigurations[1] = new ChannelConfigurationModel(1) { ChamberName = "Chamber A" };
                StartUpConfigurationRules.PutAddress(edited.IPAddressList, first);

                // Another system may not take a used IP or name, nor an invalid IP.
                Assert.NotEmpty(StartUpConfigurationRules.CheckAddress(NewAddress("127.0.0.2", "Rack 2"), edited.IPAddressList));
                Assert.NotEmpty(StartUpConfigurationRules.CheckAddress(NewAddress("127.0.0.3", "Rack 1"), edited.IPAddressList));
                Assert.NotEmpty(StartUpConfigurationRules.CheckAddress(NewAddress("127.0.0.300", "Rack 2"), edited.IPAddressList));
                MasterControllerAddress second = NewAddress("127.0.0.3", "Rack 2");
                Assert.Equal(string.Empty, StartUpConfigurationRules.CheckAddress(second, edited.IPAddressList));
                StartUpConfigurationRules.PutAddress(edited.IPAddressList, second);

                // An edited system (a copy, as IPConfigurationView makes) replaces its own entry.
                MasterControllerAddress firstEdited = first.Copy();
                firstEdited.IP = "127.0.0.4";
                Assert.Equal(string.Empty, StartUpConfigurationRules.CheckAddress(firstEdited, edited.IPAddressList));
                StartUpConfigurationRules.PutAddress(edited.IPAddressList, firstEdited);

                edited.EmailAddressList.Add("cells@example.com");
                edited.UseCustomSMTPServer = true;
                edited.MailServerModel = new MailServerModel { MailServerAddress = "127.0.0.5", MailServerPort = 2525, MailServerUsername = "uhpc@example.com", MailServerPassword = string.Empty };
                edited.DisableTwoMilliAmpResistor = true;
                edited.TwoAmpResistor.exitCurrent = 0.25;
                edited.ResetDefaultResistorValues();
                edited.EnableNegativeVoltages = true;
                edited.NegativeVoltagePassword = "guess";
                Assert.False(StartUpConfigurationRules.IsNegativeVoltagePasswordValid(edited));
                edited.NegativeVoltagePassword = GlobalData.negativeVoltagesPassword;
                Assert.True(StartUpConfigurationRules.IsNegativeVoltagePasswordValid(edited));
                original.UpdateConfiguration(edited);

                ConfigurationModel read = ConfigurationModel.ReadConfiguration();

                Assert.Equal(new[] { "127.0.0.4", "127.0.0.3" }, read.IPAddressList.Select(a => a.IP));
                Assert.Equal(first.UUID, read.IPAddressList[0].UUID);
                Assert.Equal("Chamber A", read.IPAddressList[0].ChannelConfigurations[1].ChamberName);
                Assert.Contains("cells@example.com", read.EmailAddressList);
                Assert.True(read.UseCustomSMTPServer);
                Assert.Equal(2525, read.MailServerModel.MailServerPort);
                Assert.True(read.DisableTwoMilliAmpResistor);
                Assert.Equal(GlobalData.TwoAmpResistor.exitCurrent, read.TwoAmpResistor.exitCurrent);
                Assert.True(read.EnableNegativeVoltages);
            }
            finally
            {
                original.UpdateConfiguration(original);
            }
        }

        /// <summary>
        /// Save with a system edited and a chamber renamed in the same session: renaming the chamber
        /// saves the controller's own (old) address over the edited entry; Save then puts the
        /// edited system back with the chamber name the controller now holds.
        /// </summary>
        [Fact]
        public void EditedSystemKeepsItsEditsAndTheRenamedChamber()
        {
            UseTempConfigurationFolder();
            ConfigurationModel original = ConfigurationModel.LoadedConfiguration;
            try
            {
                MasterControllerAddress controllerAddress = NewAddress("127.0.0.2", "Rack 1");
                controllerAddress.ChannelConfigurations[1] = new ChannelConfigurationModel(1) { ChamberName = "Chamber A" };

                ConfigurationModel edited = original.Copy();
                edited.IPAddressList.Clear();
                MasterControllerAddress editedAddress = controllerAddress.Copy();
                editedAddress.IP = "127.0.0.3";
                StartUpConfigurationRules.PutAddress(edited.IPAddressList, editedAddress);
                List<MasterControllerAddress> editedAddresses = edited.IPAddressList.ToList();
                original.UpdateConfiguration(edited);

                // What ReplaceChamberNamesForAllControllers does for the renamed chamber.
                controllerAddress.ChannelConfigurations[1].ChamberName = "Chamber B";
                ConfigurationModel.LoadedConfiguration.UpdateMasterControllerAddressList(new[] { controllerAddress });

                StartUpConfigurationRules.KeepChamberNames(editedAddresses, ConfigurationModel.LoadedConfiguration.IPAddressList);
                ConfigurationModel.LoadedConfiguration.UpdateMasterControllerAddressList(editedAddresses);

                MasterControllerAddress read = Assert.Single(ConfigurationModel.ReadConfiguration().IPAddressList);
                Assert.Equal("127.0.0.3", read.IP);
                Assert.Equal("Chamber B", read.ChannelConfigurations[1].ChamberName);
            }
            finally
            {
                original.UpdateConfiguration(original);
            }
        }
    }
}
