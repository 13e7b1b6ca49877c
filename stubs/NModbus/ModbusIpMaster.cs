/*
 * Stand-in for the NModbus library's Modbus TCP master (the library is not served by the package
 * registries here), written from the callers in UHPC Control. Each request is one Modbus TCP frame:
 * MBAP header (transaction id, protocol id 0, length, unit id) and the PDU; requests on one
 * connection are sent one at a time; replies with another transaction id (late answers to a
 * timed-out request) are skipped, and the reply must carry the request's unit and function code.
 * An exception reply (function code | 0x80) raises SlaveException.
 */
using System;
using System.IO;
using System.Net.Sockets;

namespace NModbus
{
    internal sealed class ModbusIpMaster : IModbusMaster
    {
        private const byte ReadHoldingRegistersFunction = 3;
        private const byte WriteMultipleRegistersFunction = 16;
        private const int DefaultTimeoutMilliseconds = 1000;

        private readonly TcpClient client;
        private readonly object syncLock = new object();
        private ushort transactionId;

        public ModbusIpMaster(TcpClient client)
        {
            this.client = client ?? throw new ArgumentNullException(nameof(client));
            this.client.ReceiveTimeout = DefaultTimeoutMilliseconds;
            this.client.SendTimeout = DefaultTimeoutMilliseconds;
        }

        public ushort[] ReadHoldingRegisters(byte slaveAddress, ushort startAddress, ushort numberOfPoints)
        {
            if (numberOfPoints < 1 || numberOfPoints > 125)
            {
                throw new ArgumentException("numberOfPoints must be between 1 and 125.", nameof(numberOfPoints));
            }
            byte[] reply = Send(slaveAddress, ReadHoldingRegistersFunction,
                new byte[] { (byte)(startAddress >> 8), (byte)startAddress, (byte)(numberOfPoints >> 8), (byte)numberOfPoints });

            if (reply.Length < 1 || reply[0] != numberOfPoints * 2 || reply.Length != 1 + numberOfPoints * 2)
            {
                throw new IOException("Malformed read holding registers reply.");
            }
            var registers = new ushort[numberOfPoints];
            for (int i = 0; i < numberOfPoints; i++)
            {
                registers[i] = (ushort)((reply[1 + 2 * i] << 8) | reply[2 + 2 * i]);
            }
            return registers;
        }

        public void WriteMultipleRegisters(byte slaveAddress, ushort startAddress, ushort[] data)
        {
            if (data == null || data.Length < 1 || data.Length > 123)
            {
                throw new ArgumentException("data must hold between 1 and 123 registers.", nameof(data));
            }
            var request = new byte[5 + data.Length * 2];
            request[0] = (byte)(startAddress >> 8);
            request[1] = (byte)startAddress;
            request[2] = (byte)(data.Length >> 8);
            request[3] = (byte)data.Length;
            request[4] = (byte)(data.Length * 2);
            for (int i = 0; i < data.Length; i++)
            {
                request[5 + 2 * i] = (byte)(data[i] >> 8);
                request[6 + 2 * i] = (byte)data[i];
            }
            byte[] reply = Send(slaveAddress, WriteMultipleRegistersFunction, request);

            if (reply.Length != 4 || reply[0] != request[0] || reply[1] != request[1] || reply[2] != request[2] || reply[3] != request[3])
            {
                throw new IOException("Write multiple registers reply does not echo the request.");
            }
        }

        // Sends one request and returns the reply's PDU data (after the function code).
        private byte[] Send(byte slaveAddress, byte functionCode, byte[] data)
        {
            lock (syncLock)
            {
                NetworkStream stream = client.GetStream();
                ushort id = ++transactionId;
                int length = 2 + data.Length; // unit id + function code + data
                var frame = new byte[7 + 1 + data.Length];
                frame[0] = (byte)(id >> 8);
                frame[1] = (byte)id;
                frame[2] = 0;
                frame[3] = 0;
                frame[4] = (byte)(length >> 8);
                frame[5] = (byte)length;
                frame[6] = slaveAddress;
                frame[7] = functionCode;
                Array.Copy(data, 0, frame, 8, data.Length);
                stream.Write(frame, 0, frame.Length);

                byte[] header;
                byte[] pdu;
                do
                {
                    // a reply with another transaction id is a late one to an earlier, timed-out request: skip it
                    header = ReadExactly(stream, 7);
                    int replyLength = (header[4] << 8) | header[5];
                    if (header[2] != 0 || header[3] != 0 || replyLength < 2 || replyLength > 254)
                    {
                        throw new IOException("Malformed Modbus TCP header in reply.");
                    }
                    pdu = ReadExactly(stream, replyLength - 1);
                }
                while (((header[0] << 8) | header[1]) != id);
                if (header[6] != slaveAddress)
                {
                    throw new IOException("Reply unit id does not match the request.");
                }
                if (pdu[0] == (functionCode | 0x80))
                {
                    throw new SlaveException(functionCode, pdu.Length > 1 ? pdu[1] : (byte)0);
                }
                if (pdu[0] != functionCode)
                {
                    throw new IOException("Reply function code " + pdu[0] + " does not match request " + functionCode + ".");
                }
                var result = new byte[pdu.Length - 1];
                Array.Copy(pdu, 1, result, 0, result.Length);
                return result;
            }
        }

        public void Dispose()
        {
            client.Close();
        }

        private static byte[] ReadExactly(NetworkStream stream, int count)
        {
            var buffer = new byte[count];
            int offset = 0;
            while (offset < count)
            {
                int read = stream.Read(buffer, offset, count - offset);
                if (read == 0)
                {
                    throw new IOException("The connection was closed by the device.");
                }
                offset += read;
            }
            return buffer;
        }
    }
}
