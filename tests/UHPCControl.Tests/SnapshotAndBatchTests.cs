using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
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
        public WpfFactAttribute()
        {
            if (Type.GetType("Mono.Runtime") != null)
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
        private readonly ConcurrentQueue<string> deviceOutput = new ConcurrentQueue<string>();
        private Process device;
        private MasterController masterController;

        private void StartDevice(string ip)
        {
            string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ControllerDevice.exe");
            string args = ip + " " + SocketConnectionToEthernetController.Port + " 4";
            bool unix = Environment.OSVersion.Platform == PlatformID.Unix;
            device = Process.Start(new ProcessStartInfo(unix ? "mono" : exe, unix ? "\"" + exe + "\" " + args : args)
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                CreateNoWindow = true
            });
            device.OutputDataReceived += (s, e) => { if (e.Data != null) deviceOutput.Enqueue(e.Data); };
            device.BeginOutputReadLine();
            Assert.True(WaitFor(() => deviceOutput.Any(l => l.Contains("listening")), 10), "stand-in did not start");
        }

        private static bool WaitFor(Func<bool> condition, double seconds)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (watch.Elapsed.TotalSeconds < seconds && !condition())
            {
                Thread.Sleep(100);
            }
            return condition();
        }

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

            StartDevice(ip);
            SocketConnectionToEthernetController connection = masterController.SocketConnectionToEthernetController;
            Assert.True(WaitFor(() => { connection.TryConnect(); return connection.IsConnected(); }, 10), "no connection");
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
                    ProtocolFileName = @"C:\Protocols\Cycle.pro2",
                    DataFileName = @"C:\Data\Cell_CH02.csv",
                    StepTime = "1.50 h",
                    CustomVariables = new Dictionary<string, FloatingPoint> { { "startCapacity", FloatingPoint.NewReal(2.5) }, { "count", 7 } }
                };

                masterController.SnapShotService.UpdateAndSaveRunningSnapShots(SnapshotType.LATEST);
                Dictionary<int, SnapShotModel> read = masterController.SnapShotService.fetchSnapShotsFromFile(masterController.SnapShotService.latestRunningSnapShotFilePath);

                SnapShotModel snap = read[2];
                Assert.Equal(ChannelStatus.Running, snap.Status);
                Assert.Equal(3, snap.ActiveStep);
                Assert.Equal(@"C:\Protocols\Cycle.pro2", snap.ProtocolFileName);
                Assert.Equal(@"C:\Data\Cell_CH02.csv", snap.DataFileName);
                Assert.Equal("1.50 h", snap.StepTime);
                Assert.Equal(2.5, snap.CustomVariables["startCapacity"].RealValue);
                Assert.Equal(7, snap.CustomVariables["count"].RealValue);
                Assert.Contains("Real", File.ReadAllText(masterController.SnapShotService.latestRunningSnapShotFilePath));
            }
            finally
            {
                Directory.Delete(masterController.snapShotDirectory, true);
            }
        }

        public void Dispose()
        {
            masterController?.Disconnect();
            if (device != null && !device.HasExited)
            {
                device.Kill();
                device.WaitForExit(5000);
            }
        }
    }
}
