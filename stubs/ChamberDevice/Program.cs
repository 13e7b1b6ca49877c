/*
 * Stand-in for a thermal chamber's temperature controller reached over Modbus TCP, written from the
 * callers in UHPC Control (Watlow/*.cs). A console program:
 *   ChamberDevice.exe <address> [port] [serial number]      (port 502, serial number 1234567 by default)
 * It listens on the address (a 127.0.0.x loopback address here), serves several clients at once and
 * answers function codes 3 (read holding registers) and 16 (write multiple registers) on any unit id;
 * other function codes get exception 1, bad counts exception 3, addresses past the end exception 2.
 * The register map is in Chamber.cs. It prints one line once it is listening.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace ChamberDevice
{
    /// <summary>
    /// Accepts TCP clients on the given address and port, each served on its own background thread
    /// against the one shared Chamber. Each thread reads Modbus TCP frames (a seven-byte header,
    /// then the request) and has Answer turn reads and writes into calls on that Chamber. It writes
    /// back a frame carrying the request's transaction, protocol and unit ids. A nonzero protocol
    /// id, an out-of-range length or a closed connection ends that client's thread.
    /// </summary>
    internal static class Program
    {
        private const byte ReadHoldingRegistersFunction = 3;
        private const byte WriteMultipleRegistersFunction = 16;
        private const byte IllegalFunction = 1;

        private static int Main(string[] args)
        {
            IPAddress address;
            int port = 502;
            uint serialNumber = 1234567;
            if (args.Length < 1 || args.Length > 3 || !IPAddress.TryParse(args[0], out address)
                || (args.Length > 1 && !int.TryParse(args[1], out port))
                || (args.Length > 2 && !uint.TryParse(args[2], out serialNumber)))
            {
                Console.Error.WriteLine("usage: ChamberDevice.exe <address> [port] [serial number]");
                return 2;
            }

            var chamber = new Chamber(serialNumber);
            var listener = new TcpListener(address, port);
            listener.Start();
            Console.WriteLine("ChamberDevice listening on " + address + ":" + port + " (Modbus TCP, serial number " + serialNumber + ")");

            while (true)
            {
                TcpClient client = listener.AcceptTcpClient();
                new Thread(() => Serve(client, chamber)) { IsBackground = true }.Start();
            }
        }

        private static void Serve(TcpClient client, Chamber chamber)
        {
            try
            {
                using (client)
                {
                    NetworkStream stream = client.GetStream();
                    while (true)
                    {
                        byte[] header = ReadExactly(stream, 7);
                        if (header == null)
                        {
                            return;
                        }
                        int length = (header[4] << 8) | header[5];
                        if (header[2] != 0 || header[3] != 0 || length < 2 || length > 254)
                        {
                            return;
                        }
                        byte[] pdu = ReadExactly(stream, length - 1);
                        if (pdu == null)
                        {
                            return;
                        }

                        byte[] reply = Answer(pdu, chamber);
                        var frame = new byte[7 + reply.Length];
                        Array.Copy(header, frame, 4);
                        frame[4] = (byte)((reply.Length + 1) >> 8);
                        frame[5] = (byte)(reply.Length + 1);
                        frame[6] = header[6];
                        Array.Copy(reply, 0, frame, 7, reply.Length);
                        stream.Write(frame, 0, frame.Length);
                    }
                }
            }
            catch (IOException)
            {
                // the client went away
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine("ChamberDevice: " + ex.Message);
            }
        }

        private static byte[] Answer(byte[] pdu, Chamber chamber)
        {
            byte function = pdu[0];
            if (function == ReadHoldingRegistersFunction)
            {
                if (pdu.Length != 5)
                {
                    return ExceptionReply(function, Chamber.IllegalDataValue);
                }
                int start = (pdu[1] << 8) | pdu[2];
                int count = (pdu[3] << 8) | pdu[4];
                if (count < 1 || count > 125)
                {
                    return ExceptionReply(function, Chamber.IllegalDataValue);
                }
                ushort[] values;
                byte error = chamber.Read(start, count, out values);
                if (error != 0)
                {
                    return ExceptionReply(function, error);
                }
                var reply = new byte[2 + count * 2];
                reply[0] = function;
                reply[1] = (byte)(count * 2);
                for (int i = 0; i < count; i++)
                {
                    reply[2 + 2 * i] = (byte)(values[i] >> 8);
                    reply[3 + 2 * i] = (byte)values[i];
                }
                return reply;
            }
            if (function == WriteMultipleRegistersFunction)
            {
                if (pdu.Length < 6)
                {
                    return ExceptionReply(function, Chamber.IllegalDataValue);
                }
                int start = (pdu[1] << 8) | pdu[2];
                int count = (pdu[3] << 8) | pdu[4];
                if (count < 1 || count > 123 || pdu[5] != count * 2 || pdu.Length != 6 + count * 2)
                {
                    return ExceptionReply(function, Chamber.IllegalDataValue);
                }
                var values = new ushort[count];
                for (int i = 0; i < count; i++)
                {
                    values[i] = (ushort)((pdu[6 + 2 * i] << 8) | pdu[7 + 2 * i]);
                }
                byte error = chamber.Write(start, values);
                if (error != 0)
                {
                    return ExceptionReply(function, error);
                }
                return new byte[] { function, pdu[1], pdu[2], pdu[3], pdu[4] };
            }
            return ExceptionReply(function, IllegalFunction);
        }

        private static byte[] ExceptionReply(byte function, byte code)
        {
            return new byte[] { (byte)(function | 0x80), code };
        }

        // Returns null when the connection closes before the first byte.
        private static byte[] ReadExactly(NetworkStream stream, int count)
        {
            var buffer = new byte[count];
            int offset = 0;
            while (offset < count)
            {
                int read = stream.Read(buffer, offset, count - offset);
                if (read == 0)
                {
                    if (offset == 0)
                    {
                        return null;
                    }
                    throw new IOException("Connection closed inside a frame.");
                }
                offset += read;
            }
            return buffer;
        }
    }
}
