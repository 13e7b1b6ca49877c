/*
 * Stand-in for NModbus.IModbusMaster (the NModbus library is not served by the package registries
 * here), with the members UHPC Control calls (Watlow/WatlowSocketConnection.cs).
 */
using System;

namespace NModbus
{
    public interface IModbusMaster : IDisposable
    {
        ushort[] ReadHoldingRegisters(byte slaveAddress, ushort startAddress, ushort numberOfPoints);

        void WriteMultipleRegisters(byte slaveAddress, ushort startAddress, ushort[] data);
    }
}
