/*
 * The remote API: a TCP server on ConfigurationModel.APIIPAddress:APIPort, started by Init from
 * the main window. Each client may send any number of requests on one connection, each receive
 * going through a StateObject. Requests are handed to the BackendCommunicationService members
 * with ParentCaller.API (no dialogs; the APIFail... switches act inside ValidationService), one
 * request at a time, on the receiving thread, as the channel's own steps call them.
 *
 * Request: one JSON object per line (UTF-8, ending in "\n"), e.g.
 *   {"command":"SetMass","system":"Rack 1","channels":[1,2],"value":"1.5"}
 *   command   SetMass, SetCapacity, SetDescription, SetCellID, SetProtocolFile, SetDataFile,
 *             SetChannelInfo, ClearChannelData, Start, Stop, Suspend, Resume, EndStep
 *   system    system name or IP address of a master controller; may be left out when only one
 *             is connected
 *   channels  channel numbers as the grid shows them (1 = first channel)
 *   value     the value for every listed channel (Set... commands; a full path for the files;
 *             SetDataFile takes one data file per channel, so with several channels use values)
 *   values    instead of value: one value per channel, in the order of channels
 *   data      SetChannelInfo only: property -> value, properties MASS, CAPACITY, DESCRIPTION,
 *             PROTOCOL_FILE, DATA_FILE, CELL_ID, e.g. {"MASS":"1.5","CELL_ID":"A7"}
 * Reply: one JSON object per line, {"error":""} when the request was carried out, otherwise
 * {"error":"<text>"} with the error text BackendCommunicationService returned, or this server's
 * own text for a request it could not take (unreadable, unknown command, system or channel;
 * then nothing is changed).
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using Newtonsoft.Json;
using UHPC_Control.Services;

namespace UHPC_Control.ExternalSocketIO
{
    public class ExternalSocketIOServer
    {
        public static ExternalSocketIOServer INSTANCE { get; } = new ExternalSocketIOServer();

        private readonly object requestLock = new object();
        private Socket listener;

        /// <summary>
        /// One request line; JSON names match without regard to case.
        /// </summary>
        private class ApiRequest
        {
            public string Command { get; set; }
            public string System { get; set; }
            public List<int> Channels { get; set; }
            public string Value { get; set; }
            public List<string> Values { get; set; }
            public Dictionary<ChannelProperty, string> Data { get; set; }
        }

        private ExternalSocketIOServer()
        {
        }

        public void Init()
        {
            try
            {
                if (listener != null)
                {
                    return;
                }
                IPAddress address = IPAddress.Parse(ConfigurationModel.LoadedConfiguration.APIIPAddress);
                int port = ConfigurationModel.LoadedConfiguration.APIPort;
                listener = new Socket(address.AddressFamily, SocketType.Stream, ProtocolType.Tcp);
                listener.Bind(new IPEndPoint(address, port));
                listener.Listen(10);
                listener.BeginAccept(AcceptCallback, listener);
                LogService.SendCommunicationMessage("API", "Remote API listening on " + address + ":" + port);
            }
            catch (Exception ex)
            {
                listener = null;
                LogService.WriteToErrorLog(GetType().ToString(), "Init", "Failed to start the remote API: " + ex.Message, ex.StackTrace);
            }
        }

        private void AcceptCallback(IAsyncResult ar)
        {
            Socket server = (Socket)ar.AsyncState;
            try
            {
                Socket client = server.EndAccept(ar);
                StateObject state = new StateObject { workSocket = client };
                client.BeginReceive(state.buffer, 0, state.buffer.Length, SocketFlags.None, ReceiveCallback, state);
            }
            catch (Exception ex)
            {
                LogService.WriteToErrorLog(GetType().ToString(), "AcceptCallback", ex.Message, ex.StackTrace);
            }
            try
            {
                server.BeginAccept(AcceptCallback, server);
            }
            catch (Exception ex)
            {
                LogService.WriteToErrorLog(GetType().ToString(), "AcceptCallback", "The remote API stopped listening: " + ex.Message, ex.StackTrace);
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
                    state.workSocket.Close();
                    return;
                }
                for (int i = 0; i < read; i++)
                {
                    if (state.buffer[i] == '\n')
                    {
                        string reply = HandleRequest(Encoding.UTF8.GetString(state.sb.ToArray()).Trim());
                        state.sb.Clear();
                        state.workSocket.Send(Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(new { error = reply }) + "\n"));
                    }
                    else
                    {
                        state.sb.Add(state.buffer[i]);
                    }
                }
                state.workSocket.BeginReceive(state.buffer, 0, state.buffer.Length, SocketFlags.None, ReceiveCallback, state);
            }
            catch (Exception ex)
            {
                LogService.WriteToErrorLog(GetType().ToString(), "ReceiveCallback", "Remote API connection closed: " + ex.Message, ex.StackTrace);
                state.workSocket.Close();
            }
        }

        /// <summary>
        /// Carries out one request line.
        /// </summary>
        /// <returns>string indicating error if invalid. Empty if done</returns>
        private string HandleRequest(string line)
        {
            if (line.Length == 0)
            {
                return "Empty request.";
            }
            ApiRequest request;
            try
            {
                request = JsonConvert.DeserializeObject<ApiRequest>(line);
            }
            catch (JsonException ex)
            {
                return "Could not read the request: " + ex.Message;
            }
            if (request == null || string.IsNullOrEmpty(request.Command))
            {
                return "No command given.";
            }

            MasterController masterController = FindSystem(request.System);
            if (masterController == null)
            {
                return "Unknown system: " + request.System;
            }
            if (request.Channels == null || request.Channels.Count == 0)
            {
                return "No channels given.";
            }
            List<Channel> channels = new List<Channel>();
            foreach (int channelNumber in request.Channels)
            {
                Channel channel = masterController.channels.FirstOrDefault(c => c.MyChannelNumber == channelNumber);
                if (channel == null)
                {
                    return "System: " + masterController.GetSystemName() + ", Channel: " + channelNumber + ", Error: Unknown channel.";
                }
                channels.Add(channel);
            }
            List<string> values = request.Values ?? new List<string>() { request.Value };

            try
            {
                lock (requestLock)
                {
                    LogService.WriteLogMessage(masterController.GetSystemName(), request.Command, string.Join(",", request.Channels), ParentCaller.API);
                    BackendCommunicationService backend = BackendCommunicationService.INSTANCE;
                    switch (request.Command)
                    {
                        case "SetMass":
                            return backend.SetMass(channels, values, ParentCaller.API);
                        case "SetCapacity":
                            return backend.SetCapacity(channels, values, ParentCaller.API);
                        case "SetProtocolFile":
                            return backend.SetProtocolFile(channels, values, ParentCaller.API);
                        case "SetDataFile":
                            return backend.SetDataFile(channels, values, ParentCaller.API);
                        case "SetDescription":
                            return ForEachChannel(channels, values, (ch, value) => backend.SetDescription(ch, value, ParentCaller.API));
                        case "SetCellID":
                            return ForEachChannel(channels, values, (ch, value) => backend.SetCellID(ch, value, ParentCaller.API));
                        case "SetChannelInfo":
                            if (request.Data == null)
                            {
                                return "No data given.";
                            }
                            return ForEachChannel(channels, values, (ch, value) => backend.SetChannelData(ch, request.Data, ParentCaller.API));
                        case "ClearChannelData":
                            return ForEachChannel(channels, values, (ch, value) => backend.ClearChannelData(ch, ParentCaller.API));
                        case "Start":
                            return backend.StartChannel(channels, ParentCaller.API);
                        case "Stop":
                            return backend.StopChannel(channels, ParentCaller.API);
                        case "Suspend":
                            return backend.SuspendChannel(channels, ParentCaller.API);
                        case "Resume":
                            return backend.ResumeChannel(channels, ParentCaller.API);
                        case "EndStep":
                            return backend.EndStep(channels, ParentCaller.API);
                        default:
                            return "Unknown command: " + request.Command;
                    }
                }
            }
            catch (Exception ex)
            {
                LogService.WriteToErrorLog(GetType().ToString(), "HandleRequest", ex.Message, ex.StackTrace);
                return "Unknown exception occurred. Please check logs for more details.";
            }
        }

        /// <summary>
        /// The system named, by IP address or system name; the only one when none is named.
        /// </summary>
        private static MasterController FindSystem(string system)
        {
            List<MasterController> masterControllers = MasterControllerService.INSTANCE.ConnectedMasterControllers.ToList();
            if (string.IsNullOrEmpty(system))
            {
                return masterControllers.Count == 1 ? masterControllers[0] : null;
            }
            return MasterControllerService.INSTANCE.GetMasterControllerByIP(system)
                ?? masterControllers.FirstOrDefault(m => m.GetSystemName() == system);
        }

        /// <summary>
        /// Calls the action for each channel with its value (the single value for all, or one per
        /// channel) and collects the error texts.
        /// </summary>
        private static string ForEachChannel(List<Channel> channels, List<string> values, Func<Channel, string, string> action)
        {
            if (values.Count != 1 && values.Count != channels.Count)
            {
                return "Channels and values out of sync.";
            }
            StringBuilder errors = new StringBuilder();
            for (int i = 0; i < channels.Count; i++)
            {
                string error = action(channels[i], values.Count == 1 ? values[0] : values[i]);
                if (!string.IsNullOrEmpty(error))
                {
                    errors.Append(error);
                    if (!error.EndsWith("\n"))
                    {
                        errors.AppendLine();
                    }
                }
            }
            return errors.ToString();
        }
    }
}
