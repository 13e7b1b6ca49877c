using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using UHPC_Control;
using UHPC_Control.Communication;
using UHPC_Control.Models;
using Xunit;

namespace UHPCControl.Tests
{
    /// <summary>
    /// A MasterController against the controller stand-in (stubs/ControllerDevice, copied beside
    /// the test assembly), started here as a process on a loopback address.
    /// </summary>
    public class MasterControllerTests : IDisposable
    {
        private const string Ip = "127.0.0.61";
        private readonly ConcurrentQueue<string> deviceOutput = new ConcurrentQueue<string>();
        private Process device;
        private MasterController masterController;

        private void StartDevice()
        {
            string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ControllerDevice.exe");
            string args = Ip + " " + SocketConnectionToEthernetController.Port + " 4";
            bool unix = Environment.OSVersion.Platform == PlatformID.Unix;
            ProcessStartInfo startInfo = new ProcessStartInfo(unix ? "mono" : exe, unix ? "\"" + exe + "\" " + args : args)
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                CreateNoWindow = true
            };
            device = Process.Start(startInfo);
            device.OutputDataReceived += (s, e) => { if (e.Data != null) deviceOutput.Enqueue(e.Data); };
            device.BeginOutputReadLine();
            Assert.True(WaitFor(() => deviceOutput.Any(l => l.Contains("listening")), 10), "stand-in did not start");
        }

        private void StopDevice()
        {
            if (device != null && !device.HasExited)
            {
                device.Kill();
                device.WaitForExit(5000);
            }
        }

        private static bool WaitFor(Func<bool> condition, double seconds)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (watch.Elapsed.TotalSeconds < seconds)
            {
                if (condition())
                {
                    return true;
                }
                Thread.Sleep(100);
            }
            return condition();
        }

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
            StartDevice();
            MasterControllerAddress address = new MasterControllerAddress(Ip, "Test System", Charger.TwoAmp, 6, new Dictionary<int, ChannelConfigurationModel>());
            masterController = new MasterController(address);
            SocketConnectionToEthernetController connection = masterController.SocketConnectionToEthernetController;
            Assert.Equal(6, masterController.channels.Count);
            Assert.Equal(6, masterController.ChannelStatusList.Sum(s => s.NumChannels));

            // connect and receive readings for the four channels that have modules
            Assert.True(WaitFor(connection.IsConnected, 5), "no connection");
            Assert.True(WaitFor(() => Enumerable.Range(1, 4).All(c => Reading(c) != null) && masterController.currentControllerTime > 0, 5), "no readings");
            Assert.Null(Reading(5));

            // charge channel 1 at 0.5 A: the stand-in's current follows within a few percent
            connection.SetVoltage(1, 4.2);
            connection.SetCurrent(1, 0.5);
            double startTime = connection.TurnOnCurrent(1);
            Assert.True(WaitFor(() => Reading(1)[0] > startTime && Math.Abs(Reading(1)[2] - 0.5) < 0.025, 5), "current not on");

            // reset it: the current stops
            connection.ResetChannel("1");
            Assert.True(WaitFor(() => deviceOutput.Contains("received $0,reset") && Reading(1)[2] == 0, 5), "channel not reset");

            // channels without a module show as disabled
            Assert.True(WaitFor(() => connection.ModuleMask == "1111", 5), "no module mask");
            connection.UpdateChannelModuleStatus();
            Assert.Equal(ChannelStatus.Disabled, masterController.channels[4].MyStatus);
            Assert.Equal(ChannelStatus.Disabled, masterController.channels[5].MyStatus);
            Assert.NotEqual(ChannelStatus.Disabled, masterController.channels[0].MyStatus);

            // the stand-in restarts: the connection is lost, and TryConnect (the service's 5 s timer) connects again
            StopDevice();
            Assert.True(WaitFor(() => !connection.IsConnected(), 5), "loss not seen");
            StartDevice();
            Assert.True(WaitFor(() => { connection.TryConnect(); return connection.IsConnected(); }, 10), "no reconnect");
            double before = masterController.currentControllerTime;
            Assert.True(WaitFor(() => masterController.currentControllerTime != before, 5), "no readings after reconnect");
        }

        public void Dispose()
        {
            masterController?.Disconnect();
            StopDevice();
        }
    }
}
