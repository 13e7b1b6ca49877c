using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Reflection;
using UHPC_Control;
using UHPC_Control.Communication;
using UHPC_Control.Models;
using Xunit;

namespace UHPCControl.Tests
{
    /// <summary>
    /// The logic under the batch control window: the per-channel start status BatchStart shows
    /// (HelperMethods.GetChannelStartStatus).
    /// </summary>
    public class BatchControlTests : IDisposable
    {
        private StandIn device;
        private MasterController masterController;

        private static RunIssue StartStatus(Channel channel)
        {
            MethodInfo getChannelStartStatus = typeof(HelperMethods).GetMethod("GetChannelStartStatus", BindingFlags.NonPublic | BindingFlags.Static);
            // The helper gets a one-channel list; Single throws unless exactly one status comes
            // back for that channel number.
            var statuses = (IEnumerable<BatchChannelStatusModel>)getChannelStartStatus.Invoke(null, new object[] { new List<Channel> { channel } });
            return statuses.Single(s => s.ChannelNumber == channel.ChannelNumber).Status;
        }

        [Fact]
        public void BatchStartStatusFollowsTheChannel()
        {
            const string ip = "127.0.0.65";
            masterController = new MasterController(new MasterControllerAddress(ip, "Batch Test", Charger.TwoAmp, 4, new Dictionary<int, ChannelConfigurationModel>()));
            Channel channel = masterController.channels[0];

            // A new channel has no protocol yet, so this is the first status reported.
            Assert.Equal(RunIssue.ProtocolFile, StartStatus(channel));
            channel.Protocol = new ObservableCollection<ProtocolStep>();
            channel.ProtocolNoLoops = new ObservableCollection<ProtocolStep>();
            Assert.Equal(RunIssue.DataFile, StartStatus(channel));
            channel.DataFileName = Path.Combine(Path.GetTempPath(), "BatchTest.csv");
            Assert.Equal(RunIssue.Connection, StartStatus(channel));
            channel.MyStatus = ChannelStatus.Running;
            Assert.Equal(RunIssue.CurrentlyRunning, StartStatus(channel));
            // Back to Idle so the running status no longer hides the connection result.
            channel.MyStatus = ChannelStatus.Idle;

            // Arguments are the loopback address, the controller port and a channel count of 4.
            device = new StandIn("ControllerDevice.exe", ip + " " + SocketConnectionToEthernetController.Port + " 4");
            SocketConnectionToEthernetController connection = masterController.SocketConnectionToEthernetController;
            // TryConnect is repeated inside WaitFor until the connection reports connected or
            // WaitFor gives up.
            Assert.True(StandIn.WaitFor(() => { connection.TryConnect(); return connection.IsConnected(); }, 10), "no connection");
            Assert.Equal(RunIssue.NoIssue, StartStatus(channel));
        }

        public void Dispose()
        {
            // Both calls are null-conditional, so cleanup also runs when the test stopped before
            // creating them.
            masterController?.Disconnect();
            device?.Dispose();
        }
    }
}
