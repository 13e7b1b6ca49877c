/*
 * Keeps one Modbus TCP link, through NModbus, to a temperature controller at unit address 1, and
 * uses it to read and write the set point, the measured input, the communication units, the serial
 * number and a fixed block of configuration registers. Each 32-bit value spans two consecutive
 * holding registers, low word first: SetValueToRegister splits a float's bit pattern into those
 * words, and GetIntValueFomRegister joins them back for GetFloatValueFromRegister. Connect (a
 * BackgroundWorker with retries) and TryConnect (one attempt on the caller's thread) both go
 * through CreateConnection, which replaces the shared client and master fields, and then set the
 * units to Celsius. Register access checks IsConnected first: the getters log and rethrow on
 * failure, while most setters log and return false.
 */
using System;
using System.Diagnostics;
using System.ComponentModel;
using NModbus;
using System.Net.Sockets;
using System.Text;
using UHPC_Control.Services;
using Newtonsoft.Json;
using System.Linq;
using MathNet.Numerics;
using System.Threading;

namespace UHPC_Control.Watlow
{
    public class WatlowSocketConnection
    {
        /// <summary>
        /// Unlike the constructor, the IpAddress setter stores the value untrimmed and unvalidated,
        /// and it does not reconnect; a new address is only used by the next CreateConnection.
        /// </summary>
        string ipAddress = string.Empty;
        /// <summary>
        /// The TCP port passed to every new TcpClient; 502 is the usual Modbus TCP port.
        /// </summary>
        int port { get; } = 502;
        public string IpAddress
        {
            get
            {
                return this.ipAddress;
            }
            set
            {
                if (value == this.ipAddress) return;
                this.ipAddress = value;
            }
        }

        /// <summary>
        /// Replaced together with master in CreateConnection, since the master is built on this
        /// client.
        /// </summary>
        TcpClient client;

        /// <summary>
        /// Stays null until a connection attempt succeeds; IsConnected treats a null master as not
        /// connected.
        /// </summary>
        IModbusMaster master;

        /// <summary>
        /// Runs backgroundWorker_DoWork when Connect is called; Connect skips the call while it is
        /// still busy.
        /// </summary>
        BackgroundWorker connectionWorker = new BackgroundWorker();

        //set point register
        ushort SetPointRegisterLSW = 202;

        //analog input register
        ushort AnalogInput1RegisterLSW = 240;

        //serial number register
        ushort SerialNumberRegisterLSW = 12;

        //communication units register
        ushort CommunicationUnitsRegisterLSW = 2510;
        #region default values
        //display units registry
        ushort DisplayUnitsRegisterLSW = 1838;

        //sensor type registry
        ushort SensorTypeRegisterLSW = 368;

        //rtd leads registry
        ushort RTDLeadsRegisterLSW = 372;

        //display precision registry
        ushort DisplayPrecisionRegisterLSW = 398;

        //calibration offset
        ushort CalibrationOffsetRegisterLSW = 382;
        /// <summary>
        /// Float settings like this one are written as two words by SetValueToRegister, starting at
        /// the matching LSW address.
        /// </summary>
        float CalibrationOffsetValue = 0f;

        //heat algorithm registry
        ushort HeatAlgorithmRegisterLSW = 1884;

        //cool algorithm registry
        ushort CoolAlgorithmRegisterLSW = 1886;

        //heat proportional band registry
        ushort HeatProportionalBandRegisterLSW = 1890;

        //cool propotional band registry
        ushort CoolProportionalBandRegisterLSW = 1892;

        //time integral registry
        ushort TimeIntegralRegisterLSW = 1894;

        //time derivative registry
        ushort TimeDerivativeRegisterLSW = 1896;
        float TimeDerivativeValue = 0f;

        //output 1 function registry
        ushort Output1FunctionRegisterLSW = 888;

        //output 1 fixed time base registry
        ushort Output1FixedTimeBaseRegisterLSW = 884;

        //output 2 function registry
        ushort Output2FunctionRegisterLSW = 918;

        //output 2 fixed time base registry
        ushort Output2FixedTimeBaseRegisterLSW = 914;

        /// <summary>
        /// The ushort values in this region go to their register as a single word, while the float
        /// values fill two registers each.
        /// </summary>
        ushort TemperatureDisplayTypeValue = 0x0f; // Celsius
        ushort SensorTypeValue = 0x71; // RTD-DIN
        ushort RTDLeadsValue = 0x02; // 2-wire
        ushort DisplayPrecisionValue = 0x5E; // Four digits with decimal
        ushort HeatAlgorithmValue = 0x47; // PD+
        ushort CoolAlgorithmValue = 0x47; // PD+
        /// <summary>
        /// Of the cool band and time integral pairs, SetDefaultValues picks the standard or wide
        /// value from its isStandardChamber argument, both when writing and when checking.
        /// </summary>
        float HeatProportionalBandValue = 17.6f;
        float CoolProportionalStandardBandValue = 1.8f;
        float CoolProportionalWideBandValue = 8; 
        float TimeIntegralStandardValue = 341;
        float TimeIntegralWideValue = 900; 

        ushort Output1FunctionValue = 0xA1; // Heat
        float Output1FixedTimeBaseValue = 7;
        ushort Output2FunctionValue = 0xA0; // Cool
        float Output2FixedTimeBaseValue = 10;
        #endregion


        /// <summary>
        /// How many times backgroundWorker_DoWork tries to connect before it gives up.
        /// </summary>
        int retries = 5;
        /// <summary>
        /// Counts failed attempts in the background loop and is reset to zero on a successful one;
        /// TryConnect does not change it.
        /// </summary>
        public int numberOfConnectionErrors;
        /// <summary>
        /// Trim runs before validation, so a null address throws NullReferenceException and an
        /// invalid one throws ArgumentException; the constructor only wires the worker and does not
        /// connect.
        /// </summary>
        public WatlowSocketConnection(string ipAddress)
        {
            if (!HelperMethods.IsValidIp(ipAddress.Trim()))
            {
                throw new ArgumentException("Invalid IP Address");
            }

            this.ipAddress = ipAddress.Trim();

            connectionWorker.DoWork += backgroundWorker_DoWork;
        }

        /// <summary>
        /// Writes every default in a fixed order and then reads each one back, returning true only
        /// when all match. The first write that throws ends the method in the catch with false,
        /// leaving later registers unwritten. The direct master writes skip IsConnected, so if the
        /// master is null they throw into that catch.
        /// </summary>
        public bool SetDefaultValues(bool isStandardChamber)
        {
            try
            {
                // When not connected this only logs and returns false, and its result is ignored;
                // a failed write inside it rethrows and lands in the catch below.
                SetTemperatureUnitsToC();

                master.WriteMultipleRegisters(1, DisplayUnitsRegisterLSW, new ushort[] { TemperatureDisplayTypeValue });
                master.WriteMultipleRegisters(1, SensorTypeRegisterLSW, new ushort[] { SensorTypeValue });
                master.WriteMultipleRegisters(1, RTDLeadsRegisterLSW, new ushort[] { RTDLeadsValue });
                master.WriteMultipleRegisters(1, DisplayPrecisionRegisterLSW, new ushort[] { DisplayPrecisionValue });

                SetValueToRegister(CalibrationOffsetValue, CalibrationOffsetRegisterLSW);

                master.WriteMultipleRegisters(1, HeatAlgorithmRegisterLSW, new ushort[] { HeatAlgorithmValue });
                master.WriteMultipleRegisters(1, CoolAlgorithmRegisterLSW, new ushort[] { CoolAlgorithmValue });

                SetValueToRegister(HeatProportionalBandValue, HeatProportionalBandRegisterLSW);

                if (isStandardChamber)
                {
                    SetValueToRegister(CoolProportionalStandardBandValue, CoolProportionalBandRegisterLSW);
                    SetValueToRegister(TimeIntegralStandardValue, TimeIntegralRegisterLSW);
                }
                else
                {
                    SetValueToRegister(CoolProportionalWideBandValue, CoolProportionalBandRegisterLSW);
                    SetValueToRegister(TimeIntegralWideValue, TimeIntegralRegisterLSW);
                }

                SetValueToRegister(TimeDerivativeValue, TimeDerivativeRegisterLSW);

                master.WriteMultipleRegisters(1, Output1FunctionRegisterLSW, new ushort[] { Output1FunctionValue });
                SetValueToRegister(Output1FixedTimeBaseValue, Output1FixedTimeBaseRegisterLSW);
                master.WriteMultipleRegisters(1, Output2FunctionRegisterLSW, new ushort[] { Output2FunctionValue });
                SetValueToRegister(Output2FixedTimeBaseValue, Output2FixedTimeBaseRegisterLSW);

                // The read-back checks start only two seconds after the last write.
                Thread.Sleep(2000);

                // Collects a note for each register that does not match, so one log entry can list
                // every mismatch.
                string errorMsg = string.Empty;

                // A single-word setting is read back through GetIntValueFomRegister, which joins
                // this register with the next one, so it matches only when the next register reads
                // zero.
                if (GetIntValueFomRegister(DisplayUnitsRegisterLSW) != TemperatureDisplayTypeValue)
                {
                    errorMsg += "DisplayUnitsRegisterLSW mismatch. ";
                }

                if (GetIntValueFomRegister(SensorTypeRegisterLSW) != SensorTypeValue)
                {
                    errorMsg += "SensorTypeRegister mismatch. ";
                }

                if (GetIntValueFomRegister(RTDLeadsRegisterLSW) != RTDLeadsValue)
                {
                    errorMsg += "RTDLeadsRegister mismatch. ";
                }

                if (GetIntValueFomRegister(DisplayPrecisionRegisterLSW) != DisplayPrecisionValue)
                {
                    errorMsg += "DisplayPrecisionRegister mismatch. ";
                }

                // Float settings are compared after the read value goes through MathNet's rounding
                // to four places, not as raw bits.
                if(MathNet.Numerics.Precision.Round(GetFloatValueFromRegister(CalibrationOffsetRegisterLSW), 4) != CalibrationOffsetValue)
                {
                    errorMsg += "CalibrationOffsetRegister mismatch. ";
                }

                if (GetIntValueFomRegister(HeatAlgorithmRegisterLSW) != HeatAlgorithmValue)
                {
                    errorMsg += "HeatAlgorithmRegister mismatch. ";
                }

                if (GetIntValueFomRegister(CoolAlgorithmRegisterLSW) != CoolAlgorithmValue)
                {
                    errorMsg += "CoolAlgorithmRegister mismatch. ";
                }

                if (MathNet.Numerics.Precision.Round(GetFloatValueFromRegister(HeatProportionalBandRegisterLSW), 4) != HeatProportionalBandValue)
                {
                    errorMsg += "HeatProportionalBandRegister mismatch. ";
                }

                // The expected value follows the same isStandardChamber choice as the write above;
                // for example, a standard chamber expects 1.8 here and a wide one 8.
                if (MathNet.Numerics.Precision.Round(GetFloatValueFromRegister(CoolProportionalBandRegisterLSW), 4) != (isStandardChamber ? CoolProportionalStandardBandValue : CoolProportionalWideBandValue))
                {
                    errorMsg += "CoolProportionalBandRegister mismatch. ";
                }

                if(MathNet.Numerics.Precision.Round(GetFloatValueFromRegister(TimeIntegralRegisterLSW), 4) != (isStandardChamber ? TimeIntegralStandardValue : TimeIntegralWideValue))
                {
                    errorMsg += "TimeIntegralRegister mismatch. ";
                }

                if (MathNet.Numerics.Precision.Round(GetFloatValueFromRegister(TimeDerivativeRegisterLSW), 4) != TimeDerivativeValue)
                {
                    errorMsg += "TimeDerivativeRegister mismatch. ";
                }

                if (GetIntValueFomRegister(Output1FunctionRegisterLSW) != Output1FunctionValue)
                {
                    errorMsg += "Output1FunctionRegister mismatch. ";
                }

                if (MathNet.Numerics.Precision.Round(GetFloatValueFromRegister(Output1FixedTimeBaseRegisterLSW), 4) != Output1FixedTimeBaseValue)
                {
                    errorMsg += "Output1FixedTimeBaseRegister mismatch. ";
                }

                if (GetIntValueFomRegister(Output2FunctionRegisterLSW) != Output2FunctionValue)
                {
                    errorMsg += "Output2FunctionRegister mismatch. ";
                }
                
                if (MathNet.Numerics.Precision.Round(GetFloatValueFromRegister(Output2FixedTimeBaseRegisterLSW), 4) != Output2FixedTimeBaseValue)
                {
                    errorMsg += "Output2FixedTimeBaseRegister mismatch. ";
                }
                
                // A non-empty message means at least one mismatch: it is logged and the method
                // returns false, even though every write went through.
                if (!string.IsNullOrEmpty(errorMsg))
                {
                    LogService.WriteToErrorLog(this.GetType().ToString(), "SetDefaultValues", errorMsg, string.Empty);

                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                LogService.WriteToErrorLog(this.GetType().ToString(), "SetDefaultValues", ex.Message, ex.StackTrace);

                return false;
            }
        }

        /// <summary>
        /// Up to retries (five) attempts 500 ms apart. The loop breaks after the first
        /// CreateConnection that does not throw, even if client.Connected is false. An exception
        /// from SetTemperatureUnitsToC also counts as a failed attempt and starts a new connection.
        /// </summary>
        void backgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            for (int i = 0; i < retries; i++)
            {
                try
                {
                    CreateConnection();
                    if (this.client != null && this.client.Connected)
                    {
                        this.numberOfConnectionErrors = 0;
                        SetTemperatureUnitsToC();
                    }
                    break;
                }
                catch (Exception)
                {
                    numberOfConnectionErrors++;
                    Thread.Sleep(500);
                }
            }
        }


        /// <summary>
        /// Disposes and clears the old master and client before opening new ones, so a failed
        /// attempt leaves both fields null. The TcpClient constructor connects synchronously and
        /// throws if the host cannot be reached, in which case no master is created.
        /// </summary>
        void CreateConnection()
        {
            this.master?.Dispose();
            this.master = null;
            this.client?.Dispose();
            this.client = null;

            this.client = new TcpClient(this.ipAddress, this.port);

            var factory = new ModbusFactory();
            this.master = factory.CreateMaster(this.client);
        }

        /// <summary>
        /// Returns at once: the connection is made on the worker thread and its result is not
        /// reported, so callers have to poll IsConnected.
        /// </summary>
        public void Connect()
        {
            if (string.IsNullOrEmpty(this.ipAddress))
            {
                LogService.WriteToErrorLog(this.GetType().ToString(), "Connect", $"Empty ip address when trying to connect to device", string.Empty);
                return;
            }

            // RunWorkerAsync throws if the worker is still running, so a call during a running
            // attempt is ignored.
            if(connectionWorker.IsBusy)
            {
                return;
            }

            connectionWorker.RunWorkerAsync();
        }
        /// <summary>
        /// A single attempt on the caller's thread; any exception, including one rethrown by
        /// SetTemperatureUnitsToC, is logged rather than passed on.
        /// </summary>
        public void TryConnect()
        {
            if (string.IsNullOrEmpty(this.ipAddress))
            {
                LogService.WriteToErrorLog(this.GetType().ToString(), "TryConnect", $"Empty ip adress when trying to connect to device", string.Empty);
                return;
            }


            try
            {
                CreateConnection();
                if (this.client != null && this.client.Connected)
                {
                    this.numberOfConnectionErrors = 0;
                    SetTemperatureUnitsToC();
                }                
            }
            catch (Exception ex)
            {
                LogService.WriteToErrorLog(this.GetType().ToString(), "TryConnect", $"Error occurred while connecting to watlow. Error message: : {ex.Message}", ex.StackTrace);
            }
        }

        /// <summary>
        /// Needs both fields set; TcpClient.Connected reflects the socket state as of its last I/O
        /// operation, so a dropped link may still read as connected until a request fails.
        /// </summary>
        public bool IsConnected()
        {
            if (this.client == null || this.master == null) return false;
            return this.client.Connected;
        }

        #region setters
        /// <summary>
        /// Writes the float across the two set point registers; returns false when not connected or
        /// when the write throws.
        /// </summary>
        public bool SetTemperature(float newValue)
        {
            try
            {
                return SetValueToRegister(newValue, SetPointRegisterLSW);
            }
            catch (Exception ex)
            {
                LogService.WriteToErrorLog(this.GetType().ToString(), "SetTemperature", $"Error trying to set temperature for watlow. Error message: {ex.Message}", ex.StackTrace);
                return false;
            }
        }
        #endregion

        #region getters
        /// <summary>
        /// Reads the stored set point back as a float; failures are logged and rethrown to the
        /// caller.
        /// </summary>
        public float GetSetPointTemperature()
        {
            try
            {
                return GetFloatValueFromRegister(SetPointRegisterLSW);
            }
            catch (Exception ex)
            {
                LogService.WriteToErrorLog(this.GetType().ToString(), "GetSetPointTemperature", $"Error trying to get temperature from watlow. Error message: {ex.Message}", ex.StackTrace);
                throw ex;
            }
        }

        /// <summary>
        /// Reads the same register as GetAnalogInputValue and returns the raw float it holds.
        /// </summary>
        public float GetCurrentTemperature()
        {
            try
            {
                return GetFloatValueFromRegister(this.AnalogInput1RegisterLSW);
            }
            catch (Exception ex)
            {
                LogService.WriteToErrorLog(this.GetType().ToString(), "GetCurrentTemperature", $"Error trying to get temperature from watlow. Error message: {ex.Message}", ex.StackTrace);
                throw ex;
            }
        }

        /// <summary>
        /// Maps the joined two-register value to a unit label: 30 gives "F", 15 gives "°C", and
        /// anything else, including 15 with a nonzero next register, gives an empty string.
        /// </summary>
        public string GetWatlowCommunicationUnits()
        {
            try
            {
                var units = (int)GetIntValueFomRegister(this.CommunicationUnitsRegisterLSW);
                if (units == 30)
                {
                    return "F";
                }
                else if (units == 15)
                {
                    return "°C";
                }
                else
                {
                    return string.Empty;
                }
            }
            catch (Exception ex)
            {
                LogService.WriteToErrorLog(this.GetType().ToString(), "GetWatlowCommunicationUnits", $"Error trying to get temperature units: {ex.Message}", ex.StackTrace);
                throw ex;
            }
        }

        /// <summary>
        /// Celsius is 15
        /// </summary>
        /// <returns></returns>
        public bool SetTemperatureUnitsToC()
        {
            // Not being connected returns false without throwing, but a failed write is logged and
            // rethrown, so callers must handle both outcomes.
            try
            {
                if (!IsConnected())
                {
                    LogService.WriteToErrorLog(this.GetType().ToString(), "SetTemperatureUnitsToC", "Error: Not connected to chamber. Cannot set temperature.", null);
                    return false;
                }
                this.master.WriteMultipleRegisters(1, this.CommunicationUnitsRegisterLSW, new ushort[] { (ushort)(15) });
                return true;
            }
            catch (Exception ex)
            {
                LogService.WriteToErrorLog(this.GetType().ToString(), "SetTemperatureUnitsToC", $"Error trying to set temperature units. Error message: {ex.Message}", ex.StackTrace);
                throw ex;
            }
        }


        /// <summary>
        /// The joined 32-bit value is cast to int, so in the default unchecked context values above
        /// int.MaxValue come out negative.
        /// </summary>
        public int GetWatlowSerialNumber()
        {
            try
            {
                return (int)GetIntValueFomRegister(this.SerialNumberRegisterLSW);
            }
            catch (Exception ex)
            {
                LogService.WriteToErrorLog(this.GetType().ToString(), "GetWatlowSerialNumber", $"Error trying to get temperature from watlow. Error message: {ex.Message}", ex.StackTrace);
                throw ex;
            }
        }

        public float GetAnalogInputValue()
        {
            try
            {
                return GetFloatValueFromRegister(this.AnalogInput1RegisterLSW);
            }
            catch (Exception ex)
            {
                LogService.WriteToErrorLog(this.GetType().ToString(), "GetAnalogInputValue", $"Error trying to get analog input 1 from watlow. Error message: {ex.Message}", ex.StackTrace);
                throw ex;
            }
        }

        #endregion
        /// <summary>
        /// Copies the float's IEEE bit pattern into a uint; because GetBytes and ToUInt32 use the
        /// same byte order, the round trip keeps the bits on any platform. Example: 1.0f has bits
        /// 0x3F800000, so the low word 0x0000 goes to register and the high word 0x3F80 to register
        /// + 1. Write exceptions are not caught here.
        /// </summary>
        public bool SetValueToRegister(float newValue, ushort register)
        {
            if (!IsConnected())
            {
                LogService.WriteToErrorLog(this.GetType().ToString(), "SetValueToRegister", "Error: Not connected to chamber. Cannot set temperature.", null);
                return false;
            }
            //get bytes of the float value
            var valueBytes = BitConverter.GetBytes(newValue);
            // Only the returned bits matter, not the byte order of valueBytes.
            uint valueInt = BitConverter.ToUInt32(valueBytes, 0);

            //get the right word (lower 16 bits)
            ushort LSWordValue = (ushort)(valueInt & 0xFFFF);

            //get the left word (upper 16 bits)
            ushort MSWordValue = (ushort)((valueInt >> 16) & 0xFFFF);

            // The low word goes first, matching the order GetIntValueFomRegister expects when it
            // joins them.
            this.master.WriteMultipleRegisters(1, register, new ushort[] { LSWordValue, MSWordValue });
            
            return true;
        }
        /// <summary>
        /// Reverses SetValueToRegister: the joined 32-bit value is reinterpreted as a float, and
        /// any exception from the read propagates.
        /// </summary>
        public float GetFloatValueFromRegister(ushort register)
        {
            //get the float value from the combined LSW and MSW
            return BitConverter.ToSingle(BitConverter.GetBytes(GetIntValueFomRegister(register)), 0);
        }

        /// <summary>
        /// Throws when not connected, so the float getters and SetDefaultValues' checks also throw
        /// in that case. Example: registers [0x0000, 0x3F80] give 0x3F800000.
        /// </summary>
        public uint GetIntValueFomRegister(ushort register)
        {
            if(!IsConnected())
            {
                LogService.WriteToErrorLog(this.GetType().ToString(), "GetIntValueFomRegister", "Error: Not connected to chamber. Cannot set temperature.", null);
                throw new Exception("watlow device is not connected.");
            }
            ushort[] registers = this.master.ReadHoldingRegisters(1, register, 2);

            // Guards the two-element indexing below; a shorter reply is logged and thrown as an
            // error.
            if (registers.Length > 1)
            {
                ushort lsw = registers[0];
                ushort msw = registers[1];

                //combine the low and high words into a single 32-bit integer value
                return ((uint)msw << 16) | lsw;
            }
            else
            {
                LogService.WriteToErrorLog(this.GetType().ToString(), "GetIntValueFomRegister", $"Failed to read the value from the Modbus registers.", string.Empty);
                throw new Exception("Failed to read the value from the Modbus registers.");
            }
        }

        /// <summary>
        /// Only the client is disposed: the field is not cleared and the master is kept, and the
        /// next CreateConnection disposes both again before replacing them.
        /// </summary>
        public void Disconnect()
        {
            if(this.client == null) return;

            this.client.Dispose();
            this.client.Close();   
        }
    }
}
