using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UHPC_Control;
using UHPC_Control.Communication;
using UHPC_Control.Models;
using Xunit;
using static UHPCControl.Tests.StandIn;

namespace UHPCControl.Tests
{
    /// <summary>
    /// A MasterController against the controller stand-in on a loopback address.
    /// </summary>
    public class MasterControllerTests : IDisposable
    {
        private const string Ip = "127.0.0.61";
        private StandIn device;
        private MasterController masterController;

        private StandIn StartDevice() => new StandIn("ControllerDevice.exe", Ip + " " + SocketConnectionToEthernetController.Port + " 4");

        // the last reading of a channel: time (h), voltage, current
        private double[] Reading(int channel)
        {
            if (!masterController.SocketConnectionToEthernetController.LastReadings.TryGetValue(channel, out string line))
            {
                return null;
            }
            return line.Split(',').Skip(1).Take(3).Select(s => double.Parse(s, CultureInfo.InvariantCulture)).ToArray();
        }

        [Fact]
        public void ConnectsReceivesCommandsAndReconnects()
        {
            device = StartDevice();
            masterController = new MasterController(new MasterControllerAddress(Ip, "Test System", Charger.TwoAmp, 6, new Dictionary<int, ChannelConfigurationModel>()));
            SocketConnectionToEthernetController connection = masterController.SocketConnectionToEthernetController;

            // connect and receive readings for the four channels that have modules
            Assert.True(WaitFor(() => Enumerable.Range(1, 4).All(c => Reading(c) != null) && masterController.currentControllerTime > 0, 5), "no readings");
            Assert.Null(Reading(5));

            // charge channel 1 at 0.5 A: the stand-in's current follows within a few percent
            connection.SetVoltage(1, 4.2);
            connection.SetCurrent(1, 0.5);
            double startTime = connection.TurnOnCurrent(1);
            Assert.True(WaitFor(() => Reading(1)[0] > startTime && Math.Abs(Reading(1)[2] - 0.5) < 0.025, 5), "current not on");

            connection.ResetChannel("1");
            Assert.True(WaitFor(() => device.Output.Contains("received $0,reset") && Reading(1)[2] == 0, 5), "channel not reset");

            // channels without a module show as disabled
            Assert.True(WaitFor(() => connection.ModuleMask == "1111", 5), "no module mask");
            connection.UpdateChannelModuleStatus();
            Assert.Equal(ChannelStatus.Disabled, masterController.channels[4].MyStatus);
            Assert.NotEqual(ChannelStatus.Disabled, masterController.channels[0].MyStatus);
            Assert.Equal(6, masterController.ChannelStatusList.Sum(s => s.NumChannels));

            // the stand-in restarts: the connection is lost, and TryConnect (the service's 5 s timer) connects again
            device.Dispose();
            Assert.True(WaitFor(() => !connection.IsConnected(), 5), "loss not seen");
            device = StartDevice();
            Assert.True(WaitFor(() => { connection.TryConnect(); return connection.IsConnected(); }, 10), "no reconnect");
            double before = masterController.currentControllerTime;
            Assert.True(WaitFor(() => masterController.currentControllerTime != before, 5), "no readings after reconnect");
        }

        public void Dispose()
        {
            masterController?.Disconnect();
            device?.Dispose();
        }
    }
}
