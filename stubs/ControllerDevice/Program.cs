/*
 * STAND-IN for the master controller hardware. This is not the real device: it is a console
 * program that lets UHPC Control run without the hardware. It listens on a TCP address, speaks the
 * line protocol documented at the top of UHPC_Control.Communication.SocketConnectionToEthernetController
 * (commands "$<channel-1>,<verb>[,args]" and "$*,<verb>[,args]"; readings "#..." and replies "!..."),
 * to any number of clients at once, and simulates one cell per channel module:
 *   voltage = OCV(state of charge) + I * R, rising with charge and falling with discharge;
 *   the measured current follows the set current (sign included) within about half a percent;
 *   with a voltage target set, the current tapers as the voltage reaches it (CV);
 *   time is monotonic, in hours since the program started (times the speed factor).
 * Every channel module sends a reading at least twice a second.
 *
 * Usage: ControllerDevice <ip> [port=5000] [channels=8] [speed=1] [capacityAh=1]
 *   speed: simulated hours per real hour (e.g. 360 makes a real second 0.1 h).
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace ControllerDevice
{
    class Cell
    {
        public const double Resistance = 0.05;
        public double CapacityAh;
        public double ChargeAh;
        public double SetCurrent;
        public double TargetVoltage;
        public bool On;
        public bool Isolated;
        public double Current;
        public double Voltage;
        public double Temperature = 25;

        public double Ocv()
        {
            double s = Math.Max(-0.05, Math.Min(1.05, ChargeAh / CapacityAh));
            return 3.0 + 1.1 * s + 0.1 * s * s - 0.3 * Math.Exp(-s / 0.03) + 0.2 * Math.Exp(-(1 - s) / 0.03);
        }

        public void Step(double dtHours, Random random)
        {
            // small sub-steps keep the CV taper smooth when the clock runs fast
            int steps = Math.Max(1, (int)Math.Ceiling(dtHours / 0.001));
            double i = 0;
            for (int n = 0; n < steps; n++)
            {
                double ocv = Ocv();
                i = 0;
                if (On && !Isolated)
                {
                    i = SetCurrent;
                    if (TargetVoltage > 0 && i > 0)
                    {
                        i = Math.Min(i, Math.Max(0, (TargetVoltage - ocv) / Resistance));
                    }
                    else if (TargetVoltage > 0 && i < 0)
                    {
                        i = Math.Max(i, Math.Min(0, (TargetVoltage - ocv) / Resistance));
                    }
                }
                ChargeAh += i * dtHours / steps;
            }
            Current = i == 0 ? 0 : i * (1 + (random.NextDouble() - 0.5) * 0.01);
            Voltage = Ocv() + i * Resistance + (random.NextDouble() - 0.5) * 0.0004;
            Temperature += (25 + i * i * Resistance * 2 - Temperature) * 0.05;
        }

        public string Range()
        {
            double a = Math.Abs(SetCurrent);
            if (a <= 0.0002) return "200uA";
            if (a <= 0.002) return "2mA";
            if (a <= 0.02) return "20mA";
            if (a <= 0.2) return "200mA";
            if (a <= 2) return "2A";
            return "20A";
        }
    }

    class Program
    {
        static Cell[] cells;
        static readonly List<Client> clients = new List<Client>();
        static readonly Stopwatch clock = Stopwatch.StartNew();
        static double speed = 1;
        static readonly Random random = new Random();

        class Client
        {
            public TcpClient Tcp;
            public NetworkStream Stream;
            public int MaxPacket = 65536;

            public void Send(string text)
            {
                byte[] bytes = Encoding.ASCII.GetBytes(text);
                lock (this)
                {
                    for (int offset = 0; offset < bytes.Length; offset += MaxPacket)
                    {
                        Stream.Write(bytes, offset, Math.Min(MaxPacket, bytes.Length - offset));
                    }
                }
            }
        }

        static double Hours => clock.Elapsed.TotalHours * speed;

        static string F(double d) => d.ToString("R", CultureInfo.InvariantCulture);

        static int Main(string[] args)
        {
            if (args.Length < 1)
            {
                Console.Error.WriteLine("Usage: ControllerDevice <ip> [port=5000] [channels=8] [speed=1] [capacityAh=1]");
                return 1;
            }
            IPAddress ip = IPAddress.Parse(args[0]);
            int port = args.Length > 1 ? int.Parse(args[1]) : 5000;
            int channels = args.Length > 2 ? int.Parse(args[2]) : 8;
            speed = args.Length > 3 ? double.Parse(args[3], CultureInfo.InvariantCulture) : 1;
            double capacity = args.Length > 4 ? double.Parse(args[4], CultureInfo.InvariantCulture) : 1;
            cells = Enumerable.Range(0, channels).Select(i => new Cell { CapacityAh = capacity, ChargeAh = capacity * (0.3 + 0.05 * (i % 5)) }).ToArray();

            TcpListener listener = new TcpListener(ip, port);
            listener.Start();
            Console.WriteLine("ControllerDevice listening on " + ip + ":" + port + " with " + channels + " channel modules");
            new Thread(Simulate) { IsBackground = true }.Start();
            while (true)
            {
                TcpClient tcp = listener.AcceptTcpClient();
                Client client = new Client { Tcp = tcp, Stream = tcp.GetStream() };
                lock (clients) clients.Add(client);
                new Thread(() => Serve(client)) { IsBackground = true }.Start();
            }
        }

        static void Simulate()
        {
            double last = Hours;
            int tick = 0;
            while (true)
            {
                Thread.Sleep(250);
                double now = Hours;
                StringBuilder sb = new StringBuilder();
                lock (cells)
                {
                    for (int c = 0; c < cells.Length; c++)
                    {
                        Cell cell = cells[c];
                        cell.Step(now - last, random);
                        sb.Append('#').Append(c).Append(',').Append(F(Math.Round(now, 9))).Append(',').Append(F(Math.Round(cell.Voltage, 5))).Append(',')
                            .Append(F(Math.Round(cell.Current, 7))).Append(',').Append(F(Math.Round(cell.Temperature, 2))).Append(',')
                            .Append(F(Math.Round(24.5 + (random.NextDouble() - 0.5) * 0.1, 2))).Append(',').Append(cell.Range()).Append('\n');
                    }
                }
                last = now;
                if (tick++ % 2 == 0)
                {
                    Broadcast(sb.ToString());
                }
            }
        }

        static void Broadcast(string text)
        {
            Client[] all;
            lock (clients) all = clients.ToArray();
            foreach (Client client in all)
            {
                try
                {
                    client.Send(text);
                }
                catch (Exception)
                {
                    Drop(client);
                }
            }
        }

        static void Drop(Client client)
        {
            lock (clients) clients.Remove(client);
            client.Tcp.Close();
        }

        static void Serve(Client client)
        {
            try
            {
                StreamReader reader = new StreamReader(client.Stream, Encoding.ASCII);
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    line = line.Trim();
                    if (line.Length == 0) continue;
                    string reply = Handle(client, line);
                    if (reply != null) client.Send(reply + "\n");
                }
            }
            catch (Exception)
            {
            }
            Drop(client);
        }

        static string Handle(Client client, string line)
        {
            string[] parts = line.Split(',');
            if (parts.Length < 2 || !line.StartsWith("$"))
            {
                return "!err," + line;
            }
            string target = parts[0].Substring(1);
            string verb = parts[1].ToLowerInvariant();
            if (verb != "ping" && verb != "modules?")
            {
                Console.WriteLine("received " + line);
            }
            try
            {
                if (target == "*")
                {
                    switch (verb)
                    {
                        case "ping": return "!pong," + F(Math.Round(Hours, 9));
                        case "modules?": return "!modules," + new string('1', cells.Length);
                        case "buffer":
                            client.MaxPacket = Math.Max(64, int.Parse(parts[2]));
                            return "!buffer," + client.MaxPacket;
                        case "ip":
                            IPAddress.Parse(parts[2]);
                            Console.WriteLine("new address " + parts[2] + " taken at the next start");
                            return "!ip," + parts[2];
                    }
                    return "!err," + line;
                }
                int c = int.Parse(target);
                if (c < 0 || c >= cells.Length)
                {
                    return "!err," + line;
                }
                Cell cell = cells[c];
                lock (cells)
                {
                    switch (verb)
                    {
                        case "current": cell.SetCurrent = double.Parse(parts[2], CultureInfo.InvariantCulture); return null;
                        case "voltage": cell.TargetVoltage = double.Parse(parts[2], CultureInfo.InvariantCulture); return null;
                        case "on": cell.On = true; return null;
                        case "off": cell.On = false; return null;
                        case "isolate": cell.Isolated = parts[3] == "1"; return null;
                        case "led": return null; // the line is printed above; no LED to light here
                        case "reset":
                            cell.On = false;
                            cell.Isolated = false;
                            cell.SetCurrent = 0;
                            cell.TargetVoltage = 0;
                            return null;
                    }
                }
            }
            catch (Exception)
            {
            }
            return "!err," + line;
        }
    }
}
