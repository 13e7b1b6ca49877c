/*
 * Sends suspend notices through MailService to an SMTP process started on a free loopback port,
 * which stores each message as an .eml file in a temp folder; the test then checks recipients and
 * text. It also starts the remote API server on a free port and sends it newline-terminated JSON
 * requests over TCP, reading one JSON reply line per request. Both tests change the shared
 * LoadedConfiguration and put the old values back in finally blocks. Every MasterController made
 * goes into masterControllers so Dispose disconnects it, and the API test also registers its
 * controller with MasterControllerService so the server can find it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Newtonsoft.Json.Linq;
using UHPC_Control;
using UHPC_Control.ExternalSocketIO;
using UHPC_Control.Models;
using UHPC_Control.Services;
using Xunit;

namespace UHPCControl.Tests
{
    /// <summary>
    /// E-mail notices through MailService to the SMTP stand-in (stubs/SmtpServer, copied beside
    /// the test assembly and started here on a loopback port), and the remote API
    /// (ExternalSocketIOServer) on 127.0.0.1. The channels belong to MasterControllers whose
    /// controllers are not there; these paths do not need them.
    /// </summary>
    public class MailAndApiTests : IDisposable
    {
        /// <summary>
        /// Every controller made through NewMasterController, used by Dispose and by the API test's
        /// cleanup.
        /// </summary>
        private readonly List<MasterController> masterControllers = new List<MasterController>();
        private StandIn smtpServer;

        /// <summary>
        /// Binding to port 0 lets the OS pick an unused port; it is read back and the listener
        /// stopped so a server can take it.
        /// </summary>
        private static int FreePort()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        private MasterController NewMasterController(string ip, string systemName)
        {
            MasterController masterController = new MasterController(new MasterControllerAddress(ip, systemName, Charger.TwoAmp, 4, new Dictionary<int, ChannelConfigurationModel>()));
            masterControllers.Add(masterController);
            return masterController;
        }

        // the envelope recipients and the decoded text of a stored message
        private static (string[] recipients, string text) ReadMessage(string file)
        {
            string message = File.ReadAllText(file);
            // Recipients come from the X-Envelope-To header, split on ", ".
            string[] recipients = message.Split(new[] { "\r\n" }, StringSplitOptions.None)
                .First(l => l.StartsWith("X-Envelope-To: "))
                .Substring("X-Envelope-To: ".Length)
                .Split(new[] { ", " }, StringSplitOptions.RemoveEmptyEntries);
            // The header block ends at the first blank line, CRLF CRLF, so the body starts four
            // characters after its index.
            int bodyStart = message.IndexOf("\r\n\r\n", StringComparison.Ordinal) + 4;
            string headers = message.Substring(0, bodyStart);
            string body = message.Substring(bodyStart);
            // A base64 body is decoded as UTF-8 after its line breaks are removed; any other body
            // is returned as stored.
            if (headers.IndexOf("Content-Transfer-Encoding: base64", StringComparison.OrdinalIgnoreCase) >= 0)
            {
                body = Encoding.UTF8.GetString(Convert.FromBase64String(body.Replace("\r\n", string.Empty)));
            }
            return (recipients, body);
        }

        [Fact]
        public void SuspendNoticeReachesTheSelectedRecipients()
        {
            string folder = Path.Combine(Path.GetTempPath(), "UHPCMailTests", Guid.NewGuid().ToString());
            int port = FreePort();
            smtpServer = new StandIn("SmtpServer.exe", "127.0.0.1 " + port + " \"" + folder + "\"");

            ConfigurationModel configuration = ConfigurationModel.LoadedConfiguration;
            // Old values are kept so finally can put them back even if an assertion fails.
            bool notificationsSelected = configuration.EmailNotificationsSelected;
            bool useCustomServer = configuration.UseCustomSMTPServer;
            MailServerModel mailServer = configuration.MailServerModel;
            var addresses = configuration.EmailAddressList;
            try
            {
                configuration.EmailNotificationsSelected = true;
                configuration.UseCustomSMTPServer = true;
                // Points the mail settings at the local SMTP process, without SSL.
                configuration.MailServerModel = new MailServerModel
                {
                    MailServerAddress = "127.0.0.1",
                    MailServerPort = port,
                    MailServerUsername = "uhpc@example.com",
                    MailServerPassword = "secret",
                    MailServerEnableSSL = false
                };
                configuration.EmailAddressList = new System.Collections.ObjectModel.ObservableCollection<string> { "first@example.com", "second@example.com" };

                MasterController masterController = NewMasterController("127.0.0.81", "Mail System");
                // channels[1] is the second channel, so the notice text reads Channel 2.
                Channel channel = masterController.channels[1];

                // Three notices: All goes to every configured address, None to no one, and a
                // single address only to that one.
                channel.SelectedEmailAddress = "All";
                MailService.INSTANCE.NotifySuspendChannel(channel);
                channel.SelectedEmailAddress = "None";
                MailService.INSTANCE.NotifySuspendChannel(channel);
                channel.SelectedEmailAddress = "second@example.com";
                MailService.INSTANCE.NotifySuspendChannel(channel);

                // Join waits until the queue has been sent
                Thread join = new Thread(MailService.INSTANCE.Join);
                join.Start();
                // Join runs on its own thread so a hang fails the test after 30 s instead of
                // blocking it.
                Assert.True(join.Join(30000), "Join did not return");

                string[] files = Directory.GetFiles(folder, "*.eml").OrderBy(f => f).ToArray();
                // Two files, because the None notice sends nothing; sorted by name, the first is
                // expected to be the All notice.
                Assert.Equal(2, files.Length);
                (string[] recipients, string text) = ReadMessage(files[0]);
                Assert.Equal(new[] { "first@example.com", "second@example.com" }, recipients);
                Assert.Contains("Channel 2 was suspended.", text);
                Assert.Contains("System: Mail System", text);
                Assert.Equal(new[] { "second@example.com" }, ReadMessage(files[1]).recipients);
            }
            finally
            {
                configuration.EmailNotificationsSelected = notificationsSelected;
                configuration.UseCustomSMTPServer = useCustomServer;
                configuration.MailServerModel = mailServer;
                configuration.EmailAddressList = addresses;
            }
        }

        [Fact]
        public void ApiSetsMassAndChannelInfoAndReportsErrors()
        {
            ConfigurationModel configuration = ConfigurationModel.LoadedConfiguration;
            string apiAddress = configuration.APIIPAddress;
            int apiPort = configuration.APIPort;
            try
            {
                configuration.APIIPAddress = "127.0.0.1";
                // A fresh free port for the API server, set in the configuration before Init.
                configuration.APIPort = FreePort();
                MasterController masterController = NewMasterController("127.0.0.82", "API System");
                // Added to the service's list so the server can find the system by name or by IP.
                MasterControllerService.INSTANCE.ConnectedMasterControllers.Add(masterController);
                ExternalSocketIOServer.INSTANCE.Init();

                using (TcpClient client = new TcpClient("127.0.0.1", configuration.APIPort) { ReceiveTimeout = 10000 })
                using (StreamReader reader = new StreamReader(client.GetStream(), new UTF8Encoding(false)))
                using (StreamWriter writer = new StreamWriter(client.GetStream(), new UTF8Encoding(false)) { NewLine = "\n", AutoFlush = true })
                {
                    // Sends one request line and returns the reply's error field; an empty string
                    // means success.
                    Func<string, string> request = line =>
                    {
                        writer.WriteLine(line);
                        return (string)JObject.Parse(reader.ReadLine())["error"];
                    };

                    // by system name: the mass of channels 1 and 2
                    Assert.Equal(string.Empty, request("{\"command\":\"SetMass\",\"system\":\"API System\",\"channels\":[1,2],\"value\":\"1.5\"}"));
                    Assert.Equal("1.5", masterController.channels[0].Mass);
                    // Channels are numbered from 1, so channel 3, which is channels[2], is left
                    // untouched.
                    Assert.NotEqual("1.5", masterController.channels[2].Mass);

                    // by IP address: the description and cell ID of channel 3
                    Assert.Equal(string.Empty, request("{\"command\":\"SetChannelInfo\",\"system\":\"127.0.0.82\",\"channels\":[3],\"data\":{\"DESCRIPTION\":\"Cell B7\",\"CELL_ID\":\"A7\"}}"));
                    Assert.Equal("Cell B7", masterController.channels[2].Description);
                    Assert.Equal("A7", masterController.channels[2].CellID);

                    // an unknown channel changes nothing
                    string error = request("{\"command\":\"SetMass\",\"system\":\"API System\",\"channels\":[1,9],\"value\":\"2.5\"}");
                    Assert.Contains("Channel: 9", error);
                    Assert.Contains("Unknown channel", error);
                    // The request also named channel 1, but it was rejected as a whole, so that
                    // mass stays 1.5.
                    Assert.Equal("1.5", masterController.channels[0].Mass);

                    // the backend's own error text comes back
                    error = request("{\"command\":\"SetMass\",\"system\":\"API System\",\"channels\":[1],\"value\":\"-1\"}");
                    Assert.Contains("Mass cannot be less than or equal to 0", error);
                    // Rejected by the value check, so the mass is unchanged.
                    Assert.Equal("1.5", masterController.channels[0].Mass);

                    Assert.StartsWith("Unknown system", request("{\"command\":\"SetMass\",\"system\":\"No System\",\"channels\":[1],\"value\":\"1\"}"));
                    // A line that is not JSON still gets a reply, with an error.
                    Assert.StartsWith("Could not read the request", request("SetMass 1"));
                }
            }
            finally
            {
                // Removes this test's controllers from the shared list whatever the outcome.
                MasterControllerService.INSTANCE.ConnectedMasterControllers.RemoveAll(m => masterControllers.Contains(m));
                configuration.APIIPAddress = apiAddress;
                configuration.APIPort = apiPort;
            }
        }

        /// <summary>
        /// Disconnects every controller made here and stops the SMTP process if a test started it.
        /// </summary>
        public void Dispose()
        {
            foreach (MasterController masterController in masterControllers)
            {
                masterController.Disconnect();
            }
            smtpServer?.Dispose();
        }
    }
}
