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
    /// the way Save applies them.
    /// </summary>
    public class StartUpConfigurationTests
    {
        private static MasterControllerAddress NewAddress(string ip, string systemName)
        {
            return new MasterControllerAddress(ip, systemName, Charger.TwoAmp, 8, new Dictionary<int, ChannelConfigurationModel>());
        }

        [Fact]
        public void SystemsAndNegativeVoltagesFollowTheRules()
        {
            List<MasterControllerAddress> addresses = new List<MasterControllerAddress>();
            MasterControllerAddress first = NewAddress("127.0.0.2", "Rack 1");
            StartUpConfigurationRules.PutAddress(addresses, first);

            // another system may not take a used IP or name, nor an invalid IP
            Assert.NotEmpty(StartUpConfigurationRules.CheckAddress(NewAddress("127.0.0.2", "Rack 2"), addresses));
            Assert.NotEmpty(StartUpConfigurationRules.CheckAddress(NewAddress("127.0.0.3", "Rack 1"), addresses));
            Assert.NotEmpty(StartUpConfigurationRules.CheckAddress(NewAddress("127.0.0.300", "Rack 2"), addresses));
            MasterControllerAddress second = NewAddress("127.0.0.3", "Rack 2");
            Assert.Equal(string.Empty, StartUpConfigurationRules.CheckAddress(second, addresses));
            StartUpConfigurationRules.PutAddress(addresses, second);

            // an edited system (a copy, as IPConfigurationView makes) replaces its own entry
            MasterControllerAddress firstEdited = first.Copy();
            firstEdited.IP = "127.0.0.4";
            Assert.Equal(string.Empty, StartUpConfigurationRules.CheckAddress(firstEdited, addresses));
            StartUpConfigurationRules.PutAddress(addresses, firstEdited);
            Assert.Equal(new[] { "127.0.0.4", "127.0.0.3" }, addresses.Select(a => a.IP));

            ConfigurationModel configuration = ConfigurationModel.LoadedConfiguration.Copy();
            configuration.EnableNegativeVoltages = true;
            configuration.NegativeVoltagePassword = "guess";
            Assert.False(StartUpConfigurationRules.IsNegativeVoltagePasswordValid(configuration));
            configuration.NegativeVoltagePassword = GlobalData.negativeVoltagesPassword;
            Assert.True(StartUpConfigurationRules.IsNegativeVoltagePasswordValid(configuration));
        }

        /// <summary>
        /// Save with a system edited and a chamber renamed in the same session: renaming the chamber
        /// saves the controller's own (old) address over the edited entry; Save then puts the
        /// edited system back with the chamber name the controller now holds.
        /// </summary>
        [Fact]
        public void EditedSystemKeepsItsEditsAndTheRenamedChamber()
        {
            GlobalData.ConfigurationDirectory = Path.Combine(Path.GetTempPath(), "UHPCStartUpConfigurationTests", Guid.NewGuid().ToString());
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
