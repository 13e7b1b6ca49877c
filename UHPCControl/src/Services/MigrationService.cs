/*
 * Applies one-time configuration migrations when the stored version string differs from this
 * build's. CheckSoftwareUpdateEvent first runs a check that happens on every call, returns early
 * when the loaded configuration already records the current version, and otherwise opens release
 * notes, applies steps gated on the stored old version, rewrites the master controller list and
 * finally stamps the current version. All state lives in ConfigurationModel.LoadedConfiguration,
 * reached through the shared INSTANCE.
 */
using System;
using System.Collections.Generic;
using UHPC_Control.Models;

namespace UHPC_Control.Services
{
    public class MigrationService
    {
        public static MigrationService INSTANCE { get; } = new MigrationService();

        private MigrationService()
        {

        }

        /// <summary>
        /// Order matters: every IsLessThanVersion test reads VersionNum as it was before this
        /// update, so SetVersion must stay last. If it ran earlier, the gated steps would see the
        /// new version and be skipped.
        /// </summary>
        public void CheckSoftwareUpdateEvent()
        {

            /// Perform Key Migrations
            if (ConfigurationModel.LoadedConfiguration.EnableNegativeVoltages && ConfigurationModel.LoadedConfiguration.NegativeVoltagePassword != GlobalData.negativeVoltagesPassword)
            {
                // This runs before the version early return, so negative voltages are switched off
                // on every call whenever the stored password differs from GlobalData's.
                ConfigurationModel.LoadedConfiguration.EnableNegativeVoltages = false;
            }

            /// End Of Key Migrations

            if (ConfigurationModel.LoadedConfiguration.VersionNum.Equals("Version: 2.16.3"))
            {
                return;
            }

            /// Release Notes Here
            if (ConfigurationModel.LoadedConfiguration.ShowReleaseNotesOnUpdate)
            {
                try
                {

                    // The path is built from the current working directory, not the executable's
                    // folder. Process.Start hands the PDF to the shell's associated viewer, and a
                    // failure is logged while migration continues.
                    System.Diagnostics.Process.Start(Environment.CurrentDirectory + "\\Assets\\UHPC Manuals\\UHPC_Release_Notes.pdf");
                }
                catch (Exception e)
                {
                    LogService.WriteToErrorLog(GetType().ToString(), "CheckSoftwareUpdateEvent", "Exception occurred opening release notes. Error Message: " + e.Message, e.StackTrace);
                }
            }
            /// End Of Release Notes


            /// 1).Update Next Key Reset inside this if statement. Update Version when statement is over to run Code once.
            if (SoftwareUpdatesService.IsLessThanVersion(ConfigurationModel.LoadedConfiguration.VersionNum, 2, 9, 1))
            {
                ConfigurationModel.LoadedConfiguration.ResetDefaultResistorValues();
            }
            /// End Of Key Reset Code Here

            if (SoftwareUpdatesService.IsLessThanVersion(ConfigurationModel.LoadedConfiguration.VersionNum, 2, 13, 1))
            {
                ConfigurationModel.LoadedConfiguration.MigrateDisabledResistors();
            }

            // Migrate Checked Software Updates
            ConfigurationModel.LoadedConfiguration.SetShowSoftwareUpdatesOnStartup(true);

            // This runs on every version change, not only for old versions; its pre-2.9.0 parts
            // are gated separately inside it.
            MigrateMasterControllerConfiguration();

            if (SoftwareUpdatesService.IsLessThanVersion(ConfigurationModel.LoadedConfiguration.VersionNum, 2, 14, 0))
            {
                ConfigurationModel.LoadedConfiguration.ResetPlotInstallLocation();
            }

            if(SoftwareUpdatesService.IsLessThanVersion(ConfigurationModel.LoadedConfiguration.VersionNum, 2, 16, 0))
            {
                if(ConfigurationModel.LoadedConfiguration.DataDumpingChecked)
                {
                    LogService.SendErrorMessage("FILE_SYS", "System Settings->Features->Additional Data Output has CHANGED. Please check your configuration before resuming tests.");
                }
            }

            //  Finally, always update version num here
            ConfigurationModel.LoadedConfiguration.SetVersion("Version: 2.16.3");
        }

        /// <summary>
        /// Rebuilds the master controller list. It drops legacy default entries, seeds one default
        /// controller if the list is then empty, and for configurations older than 2.9.0 copies the
        /// global charger and channel count onto every entry.
        /// </summary>
        private void MigrateMasterControllerConfiguration()
        {
            // Iterates backwards so that removing an entry does not shift unvisited items; a
            // forward loop would skip the element after each removal.
            for (int i = ConfigurationModel.LoadedConfiguration.IPAddressList.Count - 1; i >= 0; i--)
            {
                MasterControllerAddress address = ConfigurationModel.LoadedConfiguration.IPAddressList[i];
                if (address.SystemName == GlobalData.LegacyPRE290DefaultSelectIP || address.IP == GlobalData.LegacyPRE290DefaultSelectIP)
                {
                    ConfigurationModel.LoadedConfiguration.IPAddressList.Remove(address);
                }
            }

            bool isLessThanTwoNineZero = SoftwareUpdatesService.IsLessThan2_9_0(ConfigurationModel.LoadedConfiguration.VersionNum);
            // This is the same list object as IPAddressList, so the Count below already reflects
            // the removals above.
            var addressList = ConfigurationModel.LoadedConfiguration.IPAddressList;

            // INIT IF nothing..
            if (addressList.Count == 0)
            {
                // Pre-2.9.0 configurations keep their global charger (TwoAmp if NOT_SET) and
                // NumChannels, while newer ones get TwoAmp and GlobalData.DefaultNumberOfChannels.
                // For example, an old configuration with charger TenAmp yields a TenAmp controller
                // with its saved channel count.
                MasterControllerAddress mca = new MasterControllerAddress(GlobalData.DefaultIPAddress, GlobalData.DefaultIPAddress,
                    isLessThanTwoNineZero && ConfigurationModel.LoadedConfiguration.charger != Charger.NOT_SET ? ConfigurationModel.LoadedConfiguration.charger : Charger.TwoAmp, 
                    isLessThanTwoNineZero ? ConfigurationModel.LoadedConfiguration.NumChannels : GlobalData.DefaultNumberOfChannels, new Dictionary<int, ChannelConfigurationModel>());

                ConfigurationModel.LoadedConfiguration.IPAddressList.Add(mca);
                // Returning here leaves the freshly created entry untouched by the per-entry copy
                // below.
                return;
            }

            if (isLessThanTwoNineZero)
            {
                for (int i = 0; i < addressList.Count; i++)
                {
                    // The global charger decides both fields. NOT_SET gives TwoAmp with the
                    // default channel count; any other value copies the global charger and
                    // NumChannels.
                    if (ConfigurationModel.LoadedConfiguration.charger == Charger.NOT_SET)
                    {
                        ConfigurationModel.LoadedConfiguration.IPAddressList[i].charger = Charger.TwoAmp;
                        ConfigurationModel.LoadedConfiguration.IPAddressList[i].numberOfChannels = GlobalData.DefaultNumberOfChannels;
                    } else
                    {
                        ConfigurationModel.LoadedConfiguration.IPAddressList[i].charger = ConfigurationModel.LoadedConfiguration.charger;
                        ConfigurationModel.LoadedConfiguration.IPAddressList[i].numberOfChannels = ConfigurationModel.LoadedConfiguration.NumChannels;
                    }
                }
            }
        }

    }
}
