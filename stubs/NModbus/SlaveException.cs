/*
 * Stand-in for NModbus.SlaveException (the NModbus library is not served by the package registries
 * here): raised when the device answers a request with a Modbus exception reply.
 */
using System;

namespace NModbus
{
    public class SlaveException : Exception
    {
        public SlaveException(byte functionCode, byte slaveExceptionCode)
            : base("Function code " + functionCode + ": the device answered with exception code " + slaveExceptionCode + ".")
        {
        }
    }
}
