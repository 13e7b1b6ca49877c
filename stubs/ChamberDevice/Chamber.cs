/*
 * Stand-in for a thermal chamber's temperature controller, written from the callers in UHPC Control
 * (Watlow/WatlowSocketConnection.cs, Watlow/DetectWatlowView.xaml.cs): the controller's register map
 * as the program reads and writes it. Every register written is held and read back as written,
 * except these, which the controller itself keeps:
 *   2510       communication units: 15 = Celsius, 30 = Fahrenheit (other values are refused); 2511 = 0.
 *              Temperatures at 202 and 240 are exchanged in these units. Starts at 30 (Fahrenheit);
 *              the program sets 15 on connecting.
 *   202-203    set point (float).
 *   240-241    analog input 1, the chamber temperature (float): starts at 23 C and eases toward the
 *              set point with a time constant of 10 s.
 *   12-13      serial number (uint32).
 * 32-bit values keep the low word at the lower address: the program writes a float as
 * { bits & 0xFFFF, bits >> 16 } and reads back (msw << 16) | lsw.
 */
using System;
using System.Diagnostics;

namespace ChamberDevice
{
    internal sealed class Chamber
    {
        public const byte IllegalDataAddress = 2;
        public const byte IllegalDataValue = 3;

        private const ushort SerialNumberRegister = 12;
        private const ushort SetPointRegister = 202;
        private const ushort AnalogInput1Register = 240;
        private const ushort CommunicationUnitsRegister = 2510;
        private const ushort Celsius = 15;
        private const ushort Fahrenheit = 30;
        private const double TimeConstantSeconds = 10.0;
        private const double AmbientCelsius = 23.0;

        private readonly ushort[] registers = new ushort[65536];
        private readonly object syncLock = new object();
        private readonly Stopwatch clock = Stopwatch.StartNew();
        private double setPointCelsius = AmbientCelsius;
        private double temperatureCelsius = AmbientCelsius;
        private double lastUpdateSeconds;

        public Chamber(uint serialNumber)
        {
            registers[SerialNumberRegister] = (ushort)(serialNumber & 0xFFFF);
            registers[SerialNumberRegister + 1] = (ushort)(serialNumber >> 16);
            registers[CommunicationUnitsRegister] = Fahrenheit;
            WriteFloat(SetPointRegister, FromCelsius(setPointCelsius));
            WriteFloat(AnalogInput1Register, FromCelsius(temperatureCelsius));
        }

        // Returns 0, or the Modbus exception code to answer with.
        public byte Read(int start, int count, out ushort[] values)
        {
            values = null;
            if (start + count > registers.Length)
            {
                return IllegalDataAddress;
            }
            lock (syncLock)
            {
                UpdateTemperature();
                values = new ushort[count];
                Array.Copy(registers, start, values, 0, count);
            }
            return 0;
        }

        // Returns 0, or the Modbus exception code to answer with (nothing is stored then).
        public byte Write(int start, ushort[] values)
        {
            if (start + values.Length > registers.Length)
            {
                return IllegalDataAddress;
            }
            if (Covers(start, values.Length, CommunicationUnitsRegister))
            {
                ushort units = values[CommunicationUnitsRegister - start];
                if (units != Celsius && units != Fahrenheit)
                {
                    return IllegalDataValue;
                }
            }
            lock (syncLock)
            {
                UpdateTemperature();
                ushort previousUnits = registers[CommunicationUnitsRegister];
                Array.Copy(values, 0, registers, start, values.Length);

                if (Covers(start, values.Length, SetPointRegister) || Covers(start, values.Length, (ushort)(SetPointRegister + 1)))
                {
                    setPointCelsius = ToCelsius(ReadFloat(SetPointRegister));
                }
                else if (registers[CommunicationUnitsRegister] != previousUnits)
                {
                    // the same set point, shown in the new units
                    WriteFloat(SetPointRegister, FromCelsius(setPointCelsius));
                }
                WriteFloat(AnalogInput1Register, FromCelsius(temperatureCelsius));
            }
            return 0;
        }

        private void UpdateTemperature()
        {
            double now = clock.Elapsed.TotalSeconds;
            temperatureCelsius = setPointCelsius + (temperatureCelsius - setPointCelsius) * Math.Exp(-(now - lastUpdateSeconds) / TimeConstantSeconds);
            lastUpdateSeconds = now;
            WriteFloat(AnalogInput1Register, FromCelsius(temperatureCelsius));
        }

        private static bool Covers(int start, int count, ushort register)
        {
            return register >= start && register < start + count;
        }

        private double ToCelsius(float value)
        {
            return registers[CommunicationUnitsRegister] == Fahrenheit ? (value - 32.0) * 5.0 / 9.0 : value;
        }

        private float FromCelsius(double value)
        {
            return (float)(registers[CommunicationUnitsRegister] == Fahrenheit ? value * 9.0 / 5.0 + 32.0 : value);
        }

        private float ReadFloat(ushort register)
        {
            uint bits = ((uint)registers[register + 1] << 16) | registers[register];
            return BitConverter.ToSingle(BitConverter.GetBytes(bits), 0);
        }

        private void WriteFloat(ushort register, float value)
        {
            uint bits = BitConverter.ToUInt32(BitConverter.GetBytes(value), 0);
            registers[register] = (ushort)(bits & 0xFFFF);
            registers[register + 1] = (ushort)(bits >> 16);
        }
    }
}
