/*
 * The TCP connection to one master controller (the Ethernet controller that carries the channel
 * modules). It connects to the address's IP on Port, receives asynchronously through StateObject,
 * hands each reading to its channel, and sends commands from two queues on one sender thread:
 * PrioritySendBlock (channel commands, sent first and in the order given) and SendBlock
 * (housekeeping: ping, module and buffer queries, LEDs). Commands taken while the connection is
 * down are dropped and logged, so no stale command reaches the hardware after a reconnect.
 *
 * Wire protocol: ASCII text lines ending in "\n" (a "\r" before it is ignored); numbers use
 * the invariant culture ('.' decimal separator). <c> is the channel number minus one.
 *
 * Commands, program -> controller:
 *   $<c>,current,<A>       set current (signed: + charge, - discharge); applies while the output is on
 *   $<c>,voltage,<V>       voltage target: the current tapers as the cell voltage reaches it (CV)
 *   $<c>,on                output on: the current follows the set current
 *   $<c>,off               output off: no current
 *   $<c>,isolate,V,<0|1>   1 isolates the cell from the output (no current), 0 connects it; steps send 0 at their start
 *   $<c>,led,<colour>      channel LED: Red (charge), Green (discharge), Yellow (rest/idle)
 *   $<c>,reset             output off, set current and voltage target cleared, cell connected, LED off
 *   $*,ping                reply !pong,<time h>
 *   $*,modules?            reply !modules,<one character per module slot: 1 present, 0 missing>
 *   $*,buffer,<bytes>      the largest packet the controller may send at once; reply !buffer,<bytes>
 *   $*,ip,<address>        the controller takes this IP address at its next start; reply !ip,<address>
 *
 * Lines, controller -> program:
 *   #<c>,<time h>,<V>,<A>,<cell T C>,<RTD T C>,<range>   a reading; every channel module sends one at
 *                          least once a second; time is the controller's monotonic time in hours;
 *                          range is the current range label (200uA, 2mA, 20mA, 200mA, 2A, 20A)
 *   !pong,<time h>  !modules,<mask>  !buffer,<bytes>  !ip,<address>   replies as above
 *   !err,<line>            a command the controller could not carry out
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using UHPC_Control.Services;

namespace UHPC_Control.Communication
{
    public class SocketConnectionToEthernetController
    {
        public const int Port = 5000;
        // room for one reading line per channel in one receive
        private const int ReadingLineBytes = 96;

        public BlockingCollection<string> PrioritySendBlock = new BlockingCollection<string>();
        private readonly BlockingCollection<string> SendBlock = new BlockingCollection<string>();

        /// <summary>
        /// The module mask of the last !modules reply (empty until one arrives).
        /// </summary>
        public string ModuleMask = string.Empty;
        /// <summary>
        /// The last reading line per 1-based channel number.
        /// </summary>
        public ConcurrentDictionary<int, string> LastReadings = new ConcurrentDictionary<int, string>();
        public DateTime ConnectedTime = DateTime.MinValue;
        public DateTime LastReceivedTime = DateTime.MinValue;

        private readonly MasterController masterController;
        private readonly object socketLock = new object();
        private readonly CancellationTokenSource closeToken = new CancellationTokenSource();
        private readonly HashSet<int> disabledForMissingModule = new HashSet<int>();
        private Socket socket;
        private volatile bool connected;
        private bool connecting;
        private bool connectFailureLogged;

        public SocketConnectionToEthernetController(MasterController masterController)
        {
            this.masterController = masterController;
            new Thread(SendLoop) { IsBackground = true, Name = "Master controller sender" }.Start();
        }

        public bool IsConnected()
        {
            return connected;
        }

        /// <summary>
        /// Starts connecting unless connected or already trying; on success calls
        /// MasterControllerService.OnConnect.
        /// </summary>
        public void TryConnect()
        {
            lock (socketLock)
            {
                if (connected || connecting || closeToken.IsCancellationRequested)
                {
                    return;
                }
                connecting = true;
            }
            try
            {
                Socket s = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                s.BeginConnect(IPAddress.Parse(masterController.GetIPAddress().Trim()), Port, ConnectCallback, s);
            }
            catch (Exception e)
            {
                connecting = false;
                LogService.WriteToErrorLog(GetType().ToString(), nameof(TryConnect), "Cannot connect to master controller at " + masterController.GetIPAddress(), e.Message);
            }
        }

        private void ConnectCallback(IAsyncResult ar)
        {
            Socket s = (Socket)ar.AsyncState;
            try
            {
                s.EndConnect(ar);
            }
            catch (Exception e)
            {
                s.Close();
                connecting = false;
                if (!connectFailureLogged)
                {
                    connectFailureLogged = true;
                    LogService.WriteToErrorLog(GetType().ToString(), nameof(TryConnect), "No connection to master controller at " + masterController.GetIPAddress(), e.Message);
                }
                return;
            }
            try
            {
                lock (socketLock)
                {
                    socket = s;
                    ConnectedTime = LastReceivedTime = DateTime.Now;
                    connected = true;
                    connecting = false;
                }
                connectFailureLogged = false;
                LogService.SendCommunicationMessage(masterController.GetSystemName(), "Connected to master controller at " + masterController.GetIPAddress());
                StateObject state = new StateObject { workSocket = s };
                s.BeginReceive(state.buffer, 0, state.buffer.Length, SocketFlags.None, ReceiveCallback, state);
                SendBlock.Add("$*,modules?");
                MasterControllerService.INSTANCE.OnConnect(masterController);
            }
            catch (Exception e)
            {
                LogService.WriteToErrorLog(GetType().ToString(), "ConnectCallback", e.Message, e.StackTrace);
            }
        }

        private void ReceiveCallback(IAsyncResult ar)
        {
            StateObject state = (StateObject)ar.AsyncState;
            try
            {
                int read = state.workSocket.EndReceive(ar);
                if (read <= 0)
                {
                    LostConnection(state.workSocket, "connection closed by the controller");
                    return;
                }
                LastReceivedTime = DateTime.Now;
                for (int i = 0; i < read; i++)
                {
                    if (state.buffer[i] == '\n')
                    {
                        ProcessLine(Encoding.ASCII.GetString(state.sb.ToArray()).Trim());
                        state.sb.Clear();
                    }
                    else
                    {
                        state.sb.Add(state.buffer[i]);
                    }
                }
                if (state.buffer.Length != StateObject.BufferSize)
                {
                    state.buffer = new byte[StateObject.BufferSize];
                }
                state.workSocket.BeginReceive(state.buffer, 0, state.buffer.Length, SocketFlags.None, ReceiveCallback, state);
            }
            catch (ObjectDisposedException)
            {
                LostConnection(state.workSocket, "connection closed");
            }
            catch (Exception e)
            {
                LostConnection(state.workSocket, e.Message);
            }
        }

        private void ProcessLine(string line)
        {
            try
            {
                if (line.StartsWith("#"))
                {
                    string[] parts = line.Substring(1).Split(',');
                    int channelNumber = int.Parse(parts[0]) + 1;
                    double time = double.Parse(parts[1], CultureInfo.InvariantCulture);
                    LastReadings[channelNumber] = line;
                    masterController.currentControllerTime = time;
                    Channels channels = masterController.channels;
                    if (channelNumber <= channels.Count)
                    {
                        channels[channelNumber - 1].NewReading(time,
                            double.Parse(parts[2], CultureInfo.InvariantCulture),
                            double.Parse(parts[3], CultureInfo.InvariantCulture),
                            double.Parse(parts[4], CultureInfo.InvariantCulture),
                            double.Parse(parts[5], CultureInfo.InvariantCulture),
                            parts[6]);
                    }
                }
                else if (line.StartsWith("!modules,"))
                {
                    ModuleMask = line.Substring("!modules,".Length);
                }
                else if (line.StartsWith("!err,"))
                {
                    LogService.SendErrorMessage(masterController.GetSystemName(), "Master controller rejected command: " + line.Substring("!err,".Length));
                }
            }
            catch (Exception e)
            {
                LogService.WriteToErrorLog(GetType().ToString(), nameof(ProcessLine), "Error processing line from master controller: " + line, e.Message + " " + e.StackTrace);
            }
        }

        private void SendLoop()
        {
            BlockingCollection<string>[] queues = { PrioritySendBlock, SendBlock };
            while (true)
            {
                string command;
                try
                {
                    BlockingCollection<string>.TakeFromAny(queues, out command, closeToken.Token);
                }
                catch (OperationCanceledException)
                {
                    return;
                }
                Socket s = socket;
                if (!connected || s == null)
                {
                    LogService.WriteToErrorLog(GetType().ToString(), nameof(SendLoop), "Not connected to master controller at " + masterController.GetIPAddress() + ", command dropped", command);
                    continue;
                }
                try
                {
                    s.Send(Encoding.ASCII.GetBytes(command + "\n"));
                }
                catch (Exception e)
                {
                    LostConnection(s, e.Message);
                }
            }
        }

        private void LostConnection(Socket s, string reason)
        {
            lock (socketLock)
            {
                if (s == null || socket != s)
                {
                    return;
                }
                socket = null;
                connected = false;
            }
            s.Close();
            LogService.SendErrorMessage(masterController.GetSystemName(), "Lost connection to master controller at " + masterController.GetIPAddress() + ": " + reason);
        }

        /// <summary>
        /// Closes the socket; TryConnect connects again (to the address the controller holds then).
        /// </summary>
        public void Disconnect()
        {
            LostConnection(socket, "disconnected");
        }

        /// <summary>
        /// Disconnects for good and ends the sender thread.
        /// </summary>
        public void Close()
        {
            closeToken.Cancel();
            Disconnect();
        }

        /// <summary>
        /// Sends a ping; a controller silent for two ping intervals counts as lost.
        /// </summary>
        public void Ping()
        {
            if (!connected)
            {
                return;
            }
            if ((DateTime.Now - LastReceivedTime).TotalSeconds > 2 * ConfigurationModel.LoadedConfiguration.PingInterval)
            {
                LostConnection(socket, "no reply");
                return;
            }
            SendBlock.Add("$*,ping");
        }

        /// <summary>
        /// Asks for the module mask and applies the last one: a channel without a module shows as
        /// disabled while it is not running, and is idle again once its module is back.
        /// </summary>
        public void UpdateChannelModuleStatus()
        {
            if (!connected)
            {
                return;
            }
            SendBlock.Add("$*,modules?");
            string mask = ModuleMask;
            if (string.IsNullOrEmpty(mask))
            {
                return;
            }
            foreach (Channel ch in masterController.channels.ToList())
            {
                bool present = ch.MyChannelNumber <= mask.Length && mask[ch.MyChannelNumber - 1] == '1';
                if (!present && !ch.IsRunningOrSuspended && ch.MyStatus != ChannelStatus.Disabled)
                {
                    ch.MyStatus = ChannelStatus.Disabled;
                    disabledForMissingModule.Add(ch.MyChannelNumber);
                }
                else if (present && disabledForMissingModule.Remove(ch.MyChannelNumber) && ch.MyStatus == ChannelStatus.Disabled && ch.IsEnabled)
                {
                    ch.MyStatus = ChannelStatus.Idle;
                }
            }
        }

        /// <summary>
        /// Makes the receive buffer hold one reading of every channel and tells the controller the
        /// largest packet it may send.
        /// </summary>
        public void CheckAndUpdateBufferSize(string ip, int channels)
        {
            int needed = channels * ReadingLineBytes;
            if (StateObject.BufferSize < needed)
            {
                StateObject.BufferSize = needed;
                LogService.SendCommunicationMessage(masterController.GetSystemName(), "Receive buffer for " + ip + " raised to " + needed + " bytes for " + channels + " channels");
            }
            SendBlock.Add("$*,buffer," + StateObject.BufferSize);
            masterController.AlreadyCheckedBufferSize = true;
        }

        /// <summary>
        /// Gives the controller its new IP address at once (before the caller disconnects).
        /// </summary>
        public void ChangeHardwareIPAddress(string newIP)
        {
            try
            {
                socket?.Send(Encoding.ASCII.GetBytes("$*,ip," + newIP.Trim() + "\n"));
                LogService.SendCommunicationMessage(masterController.GetSystemName(), "Master controller at " + masterController.GetIPAddress() + " told to take the address " + newIP);
            }
            catch (Exception e)
            {
                LogService.WriteToErrorLog(GetType().ToString(), nameof(ChangeHardwareIPAddress), e.Message, e.StackTrace);
            }
        }

        public void SetCurrent(int channel, double amps)
        {
            PrioritySendBlock.Add("$" + (channel - 1) + ",current," + amps.ToString(CultureInfo.InvariantCulture));
        }

        public void SetVoltage(int channel, double volts)
        {
            PrioritySendBlock.Add("$" + (channel - 1) + ",voltage," + volts.ToString(CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// Returns the controller time of the last reading, the time the step starts from.
        /// </summary>
        public double TurnOnCurrent(int channel)
        {
            PrioritySendBlock.Add("$" + (channel - 1) + ",on");
            return masterController.currentControllerTime;
        }

        /// <summary>
        /// idle keeps the output on at zero current; otherwise the output is turned off. Returns
        /// the controller time of the last reading.
        /// </summary>
        public double TurnOffCurrent(int channel, bool idle)
        {
            PrioritySendBlock.Add("$" + (channel - 1) + (idle ? ",current,0" : ",off"));
            return masterController.currentControllerTime;
        }

        /// <summary>
        /// The small current, with the sign of current, that a channel holds while its output
        /// is switched.
        /// </summary>
        public double IdleCurrentToUse(double current)
        {
            double idle = masterController.charger == Charger.TwentyAmp ? GlobalData.IdleCurrentValue20A : GlobalData.IdleCurrentValue;
            return current < 0 ? -idle : idle;
        }

        public void ChangeLED(int channel, string colour)
        {
            SendBlock.Add("$" + (channel - 1) + ",led," + colour);
        }

        public void ResetChannel(string channelNumber)
        {
            PrioritySendBlock.Add("$" + (int.Parse(channelNumber) - 1) + ",reset");
        }
    }
}
