using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Reflection;
using MathNet.Symbolics;
using UHPC_Control;
using UHPC_Control.Communication;
using UHPC_Control.Models;
using Xunit;

namespace UHPCControl.Tests
{
    /// <summary>
    /// A fact that needs WPF's PresentationCore, which Mono lacks: skipped under Mono.
    /// </summary>
    public sealed class WpfFactAttribute : FactAttribute
    {
        public static bool WpfPresent => Type.GetType("Mono.Runtime") == null;

        public WpfFactAttribute()
        {
            if (!WpfPresent)
            {
                Skip = "needs PresentationCore (WPF), which Mono does not have";
            }
        }
    }

    /// <summary>
    /// The logic under the batch control and snapshot windows: the per-channel start status
    /// BatchStart shows (HelperMethods.GetChannelStartStatus), and the latest running snapshot
    /// file written and read back by SnapShot.
    /// </summary>
    public class SnapshotAndBatchTests : IDisposable
    {
        private StandIn device;
        private MasterController masterController;

        private static RunIssue StartStatus(Channel channel)
        {
            MethodInfo getChannelStartStatus = typeof(HelperMethods).GetMethod("GetChannelStartStatus", BindingFlags.NonPublic | BindingFlags.Static);
            var statuses = (IEnumerable<BatchChannelStatusModel>)getChannelStartStatus.Invoke(null, new object[] { new List<Channel> { channel } });
            return statuses.Single(s => s.ChannelNumber == channel.ChannelNumber).Status;
        }

        [Fact]
        public void BatchStartStatusFollowsTheChannel()
        {
            const string ip = "127.0.0.65";
            masterController = new MasterController(new MasterControllerAddress(ip, "Batch Test", Charger.TwoAmp, 4, new Dictionary<int, ChannelConfigurationModel>()));
            Channel channel = masterController.channels[0];

            Assert.Equal(RunIssue.ProtocolFile, StartStatus(channel));
            channel.Protocol = new ObservableCollection<ProtocolStep>();
            channel.ProtocolNoLoops = new ObservableCollection<ProtocolStep>();
            Assert.Equal(RunIssue.DataFile, StartStatus(channel));
            channel.DataFileName = Path.Combine(Path.GetTempPath(), "BatchTest.csv");
            Assert.Equal(RunIssue.Connection, StartStatus(channel));
            channel.MyStatus = ChannelStatus.Running;
            Assert.Equal(RunIssue.CurrentlyRunning, StartStatus(channel));
            channel.MyStatus = ChannelStatus.Idle;

            device = new StandIn("ControllerDevice.exe", ip + " " + SocketConnectionToEthernetController.Port + " 4");
            SocketConnectionToEthernetController connection = masterController.SocketConnectionToEthernetController;
            Assert.True(StandIn.WaitFor(() => { connection.TryConnect(); return connection.IsConnected(); }, 10), "no connection");
            Assert.Equal(RunIssue.NoIssue, StartStatus(channel));
        }

        [WpfFact]
        public void LatestSnapshotIsWrittenAndReadBack()
        {
            // the snapshot folder is the program's fixed one; a system name of its own keeps this test apart
            string systemName = "SnapshotTest-" + Guid.NewGuid().ToString("N");
            masterController = new MasterController(new MasterControllerAddress("127.0.0.66", systemName, Charger.TwoAmp, 4, new Dictionary<int, ChannelConfigurationModel>()));
            Directory.CreateDirectory(masterController.snapShotDirectory);
            try
            {
                // snapshots are saved while a channel runs or has completed
                masterController.channels[0].MyStatus = ChannelStatus.Completed;
                masterController.SnapShotService.LatestRunningSnapshots[2] = new SnapShotModel
                {
                    ChannelNumber = "2",
                    Status = ChannelStatus.Running,
                    ActiveStep = 3,
                    Date = DateTime.Now.ToString(),
                    DataFileName = @"C:\Data\Cell_CH02.csv",
                    CustomVariables = new Dictionary<string, FloatingPoint> { { "startCapacity", FloatingPoint.NewReal(2.5) }, { "count", 7 } }
                };

                masterController.SnapShotService.UpdateAndSaveRunningSnapShots(SnapshotType.LATEST);
                Dictionary<int, SnapShotModel> read = masterController.SnapShotService.fetchSnapShotsFromFile(masterController.SnapShotService.latestRunningSnapShotFilePath);

                SnapShotModel snap = read[2];
                Assert.Equal(ChannelStatus.Running, snap.Status);
                Assert.Equal(3, snap.ActiveStep);
                Assert.Equal(@"C:\Data\Cell_CH02.csv", snap.DataFileName);
                Assert.Equal(2.5, snap.CustomVariables["startCapacity"].RealValue);
                Assert.Equal(7, snap.CustomVariables["count"].RealValue);
            }
            finally
            {
                Directory.Delete(masterController.snapShotDirectory, true);
            }
        }

        public void Dispose()
        {
            masterController?.Disconnect();
            device?.Dispose();
        }
    }
}
