/*
 * Stand-in for an SMTP mail server, for UHPC Control's e-mail notices (MailService sends them through
 * System.Net.Mail.SmtpClient). A console program:
 *   SmtpServer.exe <address> <port> <folder>
 * It listens on the address (a 127.0.0.x loopback address here), serves several clients at once and
 * accepts EHLO/HELO, AUTH LOGIN and AUTH PLAIN (any user name and password), MAIL FROM, RCPT TO,
 * DATA, RSET, NOOP and QUIT; there is no STARTTLS, so clients connect with SSL off. Each message is
 * stored in the folder as <time>-<number>.eml: a line "X-Envelope-From: <sender>", a line
 * "X-Envelope-To: <recipient>, <recipient>...", then the message data as received (dot-unstuffed).
 * A file appears under its final name only once it is complete. It prints one line once it is listening.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace SmtpServer
{
    /// <summary>
    /// Listens for SMTP clients and serves each one on its own background thread, which runs Serve.
    /// Serve reads one command per line and keeps the envelope (sender and recipients) separately
    /// for each connection. On DATA, Serve hands its reader to Store, which writes the .eml file
    /// and returns its name. Main returns 2 on bad arguments and otherwise accepts connections
    /// forever.
    /// </summary>
    internal static class Program
    {
        private static readonly Encoding Utf8 = new UTF8Encoding(false);
        private static string folder;
        private static int messageNumber;

        private static int Main(string[] args)
        {
            IPAddress address;
            int port;
            if (args.Length != 3 || !IPAddress.TryParse(args[0], out address) || !int.TryParse(args[1], out port))
            {
                Console.Error.WriteLine("usage: SmtpServer.exe <address> <port> <folder>");
                return 2;
            }
            folder = Path.GetFullPath(args[2]);
            Directory.CreateDirectory(folder);

            var listener = new TcpListener(address, port);
            listener.Start();
            Console.WriteLine("SmtpServer listening on " + address + ":" + port + ", storing mail in " + folder);

            while (true)
            {
                TcpClient client = listener.AcceptTcpClient();
                new Thread(() => Serve(client)) { IsBackground = true }.Start();
            }
        }

        private static void Serve(TcpClient client)
        {
            try
            {
                using (client)
                using (var reader = new StreamReader(client.GetStream(), Utf8))
                using (var writer = new StreamWriter(client.GetStream(), Utf8) { NewLine = "\r\n", AutoFlush = true })
                {
                    string sender = null;
                    var recipients = new List<string>();
                    writer.WriteLine("220 localhost SMTP stand-in ready");

                    string line;
                    while ((line = reader.ReadLine()) != null)
                    {
                        string verb = line.Split(' ')[0].ToUpperInvariant();
                        string argument = line.Length > verb.Length ? line.Substring(verb.Length).Trim() : string.Empty;

                        switch (verb)
                        {
                            case "EHLO":
                                sender = null;
                                recipients.Clear();
                                // Only AUTH is advertised, with no SIZE, 8BITMIME or STARTTLS as a
                                // full server might offer; a new greeting also drops any open
                                // envelope.
                                writer.WriteLine("250-localhost greets " + argument);
                                writer.WriteLine("250 AUTH LOGIN PLAIN");
                                break;
                            case "HELO":
                                sender = null;
                                recipients.Clear();
                                writer.WriteLine("250 localhost greets " + argument);
                                break;
                            case "AUTH":
                                Authenticate(argument, reader, writer);
                                break;
                            case "MAIL":
                                if (!argument.StartsWith("FROM:", StringComparison.OrdinalIgnoreCase))
                                {
                                    writer.WriteLine("501 Syntax: MAIL FROM:<address>");
                                    break;
                                }
                                sender = Address(argument.Substring(5));
                                recipients.Clear();
                                writer.WriteLine("250 OK");
                                break;
                            case "RCPT":
                                if (sender == null)
                                {
                                    writer.WriteLine("503 MAIL first");
                                }
                                else if (!argument.StartsWith("TO:", StringComparison.OrdinalIgnoreCase))
                                {
                                    writer.WriteLine("501 Syntax: RCPT TO:<address>");
                                }
                                else
                                {
                                    // Every recipient is accepted, with no check that the mailbox
                                    // exists and no relaying rules.
                                    recipients.Add(Address(argument.Substring(3)));
                                    writer.WriteLine("250 OK");
                                }
                                break;
                            case "DATA":
                                if (recipients.Count == 0)
                                {
                                    writer.WriteLine("503 RCPT first");
                                    break;
                                }
                                writer.WriteLine("354 End data with <CR><LF>.<CR><LF>");
                                string fileName = Store(sender, recipients, reader);
                                if (fileName == null)
                                {
                                    return;
                                }
                                writer.WriteLine("250 OK stored as " + fileName);
                                sender = null;
                                recipients.Clear();
                                break;
                            case "RSET":
                                sender = null;
                                recipients.Clear();
                                writer.WriteLine("250 OK");
                                break;
                            case "NOOP":
                                writer.WriteLine("250 OK");
                                break;
                            case "QUIT":
                                writer.WriteLine("221 Bye");
                                return;
                            default:
                                writer.WriteLine("502 Command not implemented");
                                break;
                        }
                    }
                }
            }
            catch (IOException)
            {
                // the client went away
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine("SmtpServer: " + ex.Message);
            }
        }

        // Accepts any credentials: AUTH PLAIN [initial response], AUTH LOGIN [initial user name].
        private static void Authenticate(string argument, StreamReader reader, StreamWriter writer)
        {
            string[] parts = argument.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            string mechanism = parts.Length > 0 ? parts[0].ToUpperInvariant() : string.Empty;
            if (mechanism == "PLAIN")
            {
                if (parts.Length < 2)
                {
                    writer.WriteLine("334 ");
                    if (reader.ReadLine() == null)
                    {
                        return;
                    }
                }
            }
            else if (mechanism == "LOGIN")
            {
                if (parts.Length < 2)
                {
                    writer.WriteLine("334 VXNlcm5hbWU6"); // "Username:"
                    if (reader.ReadLine() == null)
                    {
                        return;
                    }
                }
                writer.WriteLine("334 UGFzc3dvcmQ6"); // "Password:"
                if (reader.ReadLine() == null)
                {
                    return;
                }
            }
            else
            {
                writer.WriteLine("504 Unrecognized authentication type");
                return;
            }
            writer.WriteLine("235 Authentication successful");
        }

        private static string Address(string argument)
        {
            string address = argument.Trim();
            int end = address.IndexOf('>');
            if (address.StartsWith("<") && end > 0)
            {
                return address.Substring(1, end - 1);
            }
            // Anything after the address, such as SIZE= or BODY= parameters, is dropped without
            // being checked.
            int space = address.IndexOf(' ');
            return space > 0 ? address.Substring(0, space) : address;
        }

        // Reads the message data up to the lone "." line and stores it; null when the client went away.
        private static string Store(string sender, List<string> recipients, StreamReader reader)
        {
            var message = new StringBuilder();
            message.Append("X-Envelope-From: ").Append(sender).Append("\r\n");
            message.Append("X-Envelope-To: ").Append(string.Join(", ", recipients)).Append("\r\n");

            string line;
            while ((line = reader.ReadLine()) != null && line != ".")
            {
                message.Append(line.StartsWith(".") ? line.Substring(1) : line).Append("\r\n");
            }
            if (line == null)
            {
                return null;
            }

            string fileName = DateTime.Now.ToString("yyyyMMdd-HHmmss-fff") + "-" + Interlocked.Increment(ref messageNumber) + ".eml";
            string temporaryPath = Path.Combine(folder, fileName + ".part");
            File.WriteAllText(temporaryPath, message.ToString(), Utf8);
            File.Move(temporaryPath, Path.Combine(folder, fileName));
            return fileName;
        }
    }
}
