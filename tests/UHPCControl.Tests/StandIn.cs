/*
 * Starts an executable found beside the test assembly, run through mono on Unix, and collects its
 * standard output lines asynchronously into Output. The constructor blocks until a line containing
 * "listening" appears, or fails after 10 s. WaitFor polls a condition every 50 ms up to a
 * deadline. Dispose kills the process if it is still running.
 */
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using Xunit;

namespace UHPCControl.Tests
{
    /// <summary>
    /// A device or server stand-in (ControllerDevice.exe, ChamberDevice.exe, SmtpServer.exe, copied
    /// beside the test assembly) run as a process from its "listening" line until disposed.
    /// </summary>
    public sealed class StandIn : IDisposable
    {
        private readonly Process process;

        public readonly ConcurrentQueue<string> Output = new ConcurrentQueue<string>();

        public StandIn(string exeName, string args)
        {
            // CodeBase: the test folder itself, also when the runner shadow-copies the assembly
            string exe = Path.Combine(Path.GetDirectoryName(new Uri(typeof(StandIn).Assembly.CodeBase).LocalPath), exeName);
            bool unix = Environment.OSVersion.Platform == PlatformID.Unix;
            process = Process.Start(new ProcessStartInfo(unix ? "mono" : exe, unix ? "\"" + exe + "\" " + args : args)
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                CreateNoWindow = true
            });
            process.OutputDataReceived += (s, e) => { if (e.Data != null) Output.Enqueue(e.Data); };
            process.BeginOutputReadLine();
            bool listening = WaitFor(() => Output.Any(l => l.Contains("listening")), 10);
            if (!listening)
            {
                // A constructor that throws gives the caller no object to dispose, so the process
                // is killed before the assertion fails.
                Dispose();
            }
            Assert.True(listening, exeName + " " + args + " did not start");
        }

        public static bool WaitFor(Func<bool> condition, double seconds)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (watch.Elapsed.TotalSeconds < seconds && !condition())
            {
                Thread.Sleep(50);
            }
            // The condition is checked once more after the loop, so one that becomes true at the
            // deadline still counts. It runs at least once even when seconds is 0.
            return condition();
        }

        public void Dispose()
        {
            if (!process.HasExited)
            {
                process.Kill();
                process.WaitForExit(5000);
            }
        }
    }
}
