/*
 * E-mail notices. When e-mail notices are on (ConfigurationModel.EmailNotificationsSelected), a
 * suspended channel sends a notice (system, channel, description, data file, step, time) to the
 * channel's SelectedEmailAddress: "All" is every address of EmailAddressList, "None" (or no
 * choice) is nobody, anything else is that one address. Notices wait in a queue and one worker
 * thread sends them through System.Net.Mail's SmtpClient with the configured MailServerModel
 * (address, port, SSL, username, password); the username is also the sender address. The
 * program holds no mail server of its own: without a configured server (UseCustomSMTPServer
 * and a server address) no notice is sent and that is logged. Join (at program close) takes no
 * more notices and waits until the queued ones have been sent.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Mail;
using System.Text;
using System.Threading;
using UHPC_Control.Models;

namespace UHPC_Control.Services
{
    public class MailService
    {
        public static MailService INSTANCE { get; } = new MailService();

        private readonly BlockingCollection<MailMessage> mailQueue = new BlockingCollection<MailMessage>();
        private readonly Thread mailThread;

        private MailService()
        {
            mailThread = new Thread(SendLoop) { IsBackground = true, Name = "MailService" };
            mailThread.Start();
        }

        /// <summary>
        /// Queues a notice that the channel was suspended, to the channel's selected recipients.
        /// </summary>
        public void NotifySuspendChannel(Channel channel)
        {
            try
            {
                ConfigurationModel configuration = ConfigurationModel.LoadedConfiguration;
                if (channel == null || !configuration.EmailNotificationsSelected)
                {
                    return;
                }

                List<string> recipients = GetRecipients(channel.SelectedEmailAddress);
                if (recipients.Count == 0)
                {
                    return;
                }

                string system = channel.masterController?.GetSystemName();
                if (!configuration.UseCustomSMTPServer || string.IsNullOrEmpty(configuration.MailServerModel?.MailServerAddress))
                {
                    LogService.SendErrorMessage(system, "E-mail notice for suspended channel " + channel.ChannelNumber + " not sent: no mail server is configured.");
                    return;
                }

                StringBuilder body = new StringBuilder();
                body.AppendLine("Channel " + channel.ChannelNumber + " was suspended.");
                body.AppendLine();
                body.AppendLine("System: " + system);
                body.AppendLine("Channel: " + channel.ChannelNumber);
                body.AppendLine("Description: " + channel.Description);
                body.AppendLine("Data file: " + channel.DataFileName);
                body.AppendLine("Step: " + channel.ActiveStepDisplay);
                body.AppendLine("Time: " + DateTime.Now.ToString(GlobalData.DefaultDateTimeFormat));

                MailMessage message = new MailMessage
                {
                    Subject = "UHPC Control: " + system + " channel " + channel.ChannelNumber + " suspended",
                    Body = body.ToString()
                };
                foreach (string recipient in recipients)
                {
                    message.To.Add(recipient);
                }
                mailQueue.Add(message);
            }
            catch (Exception ex)
            {
                LogService.WriteToErrorLog(GetType().ToString(), "NotifySuspendChannel", ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// Takes no more notices and waits until the queued ones have been sent.
        /// </summary>
        public void Join()
        {
            mailQueue.CompleteAdding();
            if (mailThread.IsAlive)
            {
                mailThread.Join();
            }
        }

        private static List<string> GetRecipients(string selectedEmailAddress)
        {
            if (string.IsNullOrEmpty(selectedEmailAddress) || selectedEmailAddress == "None")
            {
                return new List<string>();
            }
            if (selectedEmailAddress == "All")
            {
                return ConfigurationModel.LoadedConfiguration.EmailAddressList.Where(a => !string.IsNullOrEmpty(a)).ToList();
            }
            return new List<string>() { selectedEmailAddress };
        }

        private void SendLoop()
        {
            foreach (MailMessage message in mailQueue.GetConsumingEnumerable())
            {
                try
                {
                    MailServerModel server = ConfigurationModel.LoadedConfiguration.MailServerModel;
                    message.From = new MailAddress(server.MailServerUsername);
                    using (SmtpClient client = new SmtpClient(server.MailServerAddress, server.MailServerPort))
                    {
                        client.EnableSsl = server.MailServerEnableSSL;
                        client.Credentials = new NetworkCredential(server.MailServerUsername, server.MailServerPassword);
                        client.Send(message);
                    }
                }
                catch (Exception ex)
                {
                    LogService.WriteToErrorLog(GetType().ToString(), "SendLoop", "Failed to send e-mail notice \"" + message.Subject + "\": " + ex.Message, ex.StackTrace);
                }
                finally
                {
                    message.Dispose();
                }
            }
        }
    }
}
