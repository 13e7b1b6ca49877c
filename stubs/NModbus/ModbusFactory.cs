/*
 * Stand-in for the NModbus library (not served by the package registries here), written from the
 * callers in UHPC Control (Watlow/WatlowSocketConnection.cs): ModbusFactory.CreateMaster(TcpClient)
 * gives an IModbusMaster that reads holding registers (function code 3) and writes multiple
 * registers (function code 16) over Modbus TCP. A request waits 1000 ms at most for its reply,
 * the library's default timeout.
 */
using System.Net.Sockets;

namespace NModbus
{
    public class ModbusFactory
    {
        public IModbusMaster CreateMaster(TcpClient client)
        {
            return new ModbusIpMaster(client);
        }
    }
}
