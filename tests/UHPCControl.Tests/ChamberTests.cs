using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using NModbus;
using UHPC_Control;
using UHPC_Control.Models;
using UHPC_Control.Services;
using UHPC_Control.Watlow;
using Xunit;
using static UHPCControl.Tests.StandIn;

namespace UHPCControl.Tests
{
    /// <summary>
    /// Thermal chambers against the chamber stand-in (stubs/ChamberDevice, copied beside the test
    /// assembly), started here as processes on loopback addresses at port 502. Each change is seen
    /// in the stand-in's registers, read through a second Modbus connection.
    ///
    /// WatlowConnectionManager.Init and ConfigurationChanged end by refreshing the main window's
    /// chamber menu (MainWindow.INSTANCE), and where WPF is missing (Mono here) a method that names
    /// MainWindow cannot be compiled. The test therefore puts the configured chambers' addresses
    /// in the manager's map itself, lets the channels' set points connect them, and runs the 5 s
    /// timer's handler UpdateChamberTemperature itself; both are private and reached by reflection.
    /// DetectWatlowView is WPF: its work is the WatlowSocketConnection and WatlowConnectionManager
    /// calls driven here.
    /// </summary>
    public class ChamberTests : IDisposable
    {
        private const string ChamberIp = "127.0.0.81";
        private const string LateChamberIp = "127.0.0.82";
        private const string ChamberAIp = "127.0.0.85";
        private const string ChamberBIp = "127.0.0.86";
        // nothing listens there: the channels only need a controller object
        private const string ControllerIp = "127.0.0.87";
        private const ushort UnitsRegister = 2510;
        private const ushort SetPointRegister = 202;

        private readonly List<StandIn> devices = new List<StandIn>();
        private readonly List<TcpClient> observerClients = new List<TcpClient>();
        private readonly List<WatlowSocketConnection> connections = new List<WatlowSocketConnection>();
        private readonly bool savedSynchronization = ConfigurationModel.LoadedConfiguration.EnableThermalChamberChannelSynchronization;
        private MasterController masterController;

        private static WatlowConnectionManager Manager => WatlowConnectionManager.INSTANCE;

        #region Helpers

        private void StartChamber(string ip, uint serialNumber)
        {
            devices.Add(new StandIn("ChamberDevice.exe", ip + " 502 " + serialNumber));
        }

        /// <summary>
        /// A second, independent Modbus connection to the stand-in.
        /// </summary>
        private IModbusMaster Observer(string ip)
        {
            TcpClient client = new TcpClient(ip, 502) { ReceiveTimeout = 5000 };
            observerClients.Add(client);
            return new ModbusFactory().CreateMaster(client);
        }

        private static ushort ReadWord(IModbusMaster observer, ushort register)
        {
            return observer.ReadHoldingRegisters(1, register, 1)[0];
        }

        private static float ReadFloat(IModbusMaster observer, ushort register)
        {
            ushort[] words = observer.ReadHoldingRegisters(1, register, 2);
            return BitConverter.ToSingle(BitConverter.GetBytes(((uint)words[1] << 16) | words[0]), 0);
        }

        private static object Private(object target, string field)
        {
            return target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(target);
        }

        private static void CallPrivate(string method, params object[] args)
        {
            typeof(WatlowConnectionManager).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Manager, args);
        }

        private static ConcurrentDictionary<string, string> ChamberToIPAddressMap => (ConcurrentDictionary<string, string>)Private(Manager, "chamberToIPAddressMap");

        private static ConcurrentDictionary<string, WatlowSocketConnection> ChamberToSocketConnectionMap => (ConcurrentDictionary<string, WatlowSocketConnection>)Private(Manager, "chamberToSocketConnectionMap");

        /// <summary>
        /// One tick of the 5 s chamber timer.
        /// </summary>
        private static void Tick()
        {
            CallPrivate("UpdateChamberTemperature", null, null);
        }

        private static void StartSetTemperatureStep(Channel channel, double target, bool waiting)
        {
            UHPC_Control.SetTemperature step = new UHPC_Control.SetTemperature(channel, null) { ActualTemperatureTarget = target };
            channel.step = step;
            step.WaitingForSetTemperature = waiting;
            channel.StepTypeNum = StepType.SetTemperature;
            channel.MyStatus = ChannelStatus.Running;
        }

        #endregion

        [Fact]
        public void SocketConnectionSetsUnitsReadsWritesAndResets()
        {
            StartChamber(ChamberIp, 4242);
            IModbusMaster observer = Observer(ChamberIp);
            observer.WriteMultipleRegisters(1, UnitsRegister, new ushort[] { 30 });

            // connect: the units are set to Celsius
            WatlowSocketConnection connection = new WatlowSocketConnection(ChamberIp);
            connections.Add(connection);
            connection.TryConnect();
            Assert.Equal(15, ReadWord(observer, UnitsRegister));
            Assert.Equal("°C", connection.GetWatlowCommunicationUnits());
            Assert.Equal(4242, connection.GetWatlowSerialNumber());

            Assert.Equal(ReadFloat(observer, 240), connection.GetCurrentTemperature(), 1);

            // a set point, read back on both connections
            Assert.True(connection.SetTemperature(40.5f));
            Assert.Equal(40.5f, connection.GetSetPointTemperature());
            Assert.Equal(40.5f, ReadFloat(observer, SetPointRegister));

            // reset to the delivery defaults of a standard chamber
            observer.WriteMultipleRegisters(1, UnitsRegister, new ushort[] { 30 });
            Assert.True(connection.SetDefaultValues(true));
            Assert.Equal(15, ReadWord(observer, UnitsRegister));
            Assert.Equal(341f, ReadFloat(observer, 1894));

            // and of a wide range chamber
            Assert.True(connection.SetDefaultValues(false));
            Assert.Equal(900f, ReadFloat(observer, 1894));
        }

        [Fact]
        public void BackgroundConnectRetriesAndClearsItsErrorCount()
        {
            // no chamber yet: five failed attempts
            WatlowSocketConnection connection = new WatlowSocketConnection(LateChamberIp);
            connections.Add(connection);
            connection.Connect();
            Assert.True(WaitFor(() => connection.numberOfConnectionErrors == 5, 10), "attempts not counted");
            Assert.False(connection.IsConnected());

            // the chamber comes up: the next Connect succeeds and the count starts again
            StartChamber(LateChamberIp, 77);
            Assert.True(WaitFor(() => { connection.Connect(); return connection.IsConnected() && connection.numberOfConnectionErrors == 0; }, 10), "no connection");
        }

        [Fact]
        public void ManagerFollowsTheChambersOfAssignedChannels()
        {
            StartChamber(ChamberAIp, 1001);
            StartChamber(ChamberBIp, 1002);
            IModbusMaster observerA = Observer(ChamberAIp);
            IModbusMaster observerB = Observer(ChamberBIp);

            // channels 1 and 2 on chamber A, 3 on B, 4 on none
            ConfigurationModel.LoadedConfiguration.EnableThermalChamberChannelSynchronization = false;
            masterController = new MasterController(new MasterControllerAddress(ControllerIp, "Chamber Test System", Charger.TwoAmp, 4, new Dictionary<int, ChannelConfigurationModel>
            {
                { 1, new ChannelConfigurationModel(1) { ChamberName = "Chamber A" } },
                { 2, new ChannelConfigurationModel(2) { ChamberName = "Chamber A" } },
                { 3, new ChannelConfigurationModel(3) { ChamberName = "Chamber B" } }
            }));
            MasterControllerService.INSTANCE.ConnectedMasterControllers.Add(masterController);
            Channel channel1 = masterController.channels[0];
            Channel channel2 = masterController.channels[1];
            Channel channel3 = masterController.channels[2];
            Channel channel4 = masterController.channels[3];
            // the configured chambers, as Init reads them from the configuration
            ChamberToIPAddressMap.TryAdd("Chamber A", ChamberAIp);
            ChamberToIPAddressMap.TryAdd("Chamber B", ChamberBIp);

            // a channel's set point connects its chamber and sets it; the other chamber is untouched
            channel1.SetTemperature(35f);
            Assert.True(WaitFor(() => ReadFloat(observerA, SetPointRegister) == 35f, 10), "chamber A not set");
            Assert.False(Manager.IsChamberConnected("Chamber B"));
            channel3.SetTemperature(30f);
            Assert.True(WaitFor(() => ReadFloat(observerB, SetPointRegister) == 30f, 10), "chamber B not set");

            // what DetectWatlowView reads through the manager's connection
            Assert.Equal("1001", Manager.GetWatlowSerialNumber("Chamber A"));
            Assert.Equal("30", Manager.GetTemperatureSetPointWatlow("Chamber B"));

            // a timer tick while a channel action is pending: every chamber's temperature still
            // reaches its channels
            var pendingActions = (ICollection<string>)Private(ChannelControlService.INSTANCE, "ActionsCollectionChannels");
            pendingActions.Add("test-pending");
            try
            {
                Tick();
            }
            finally
            {
                pendingActions.Remove("test-pending");
            }
            Assert.NotEqual(GlobalData.IdleValue, channel1.ChamberTempValue);
            Assert.NotEqual(GlobalData.IdleValue, channel3.ChamberTempValue);
            Assert.Equal(GlobalData.IdleValue, channel4.ChamberTempValue);

            // a channel waiting for its temperature is set on the next tick
            StartSetTemperatureStep(channel3, 28, true);
            Tick();
            Assert.False(channel3.step.WaitingForSetTemperature);
            Assert.True(WaitFor(() => ReadFloat(observerB, SetPointRegister) == 28f, 5), "chamber B not set by the timer");

            // synchronised chambers: channel 2 waits while channel 1 holds chamber A at 25.3
            ConfigurationModel.LoadedConfiguration.EnableThermalChamberChannelSynchronization = true;
            StartSetTemperatureStep(channel1, 25.3, false);
            Manager.SetTemperature(channel1.UUID, 25.3f);
            Assert.True(WaitFor(() => ReadFloat(observerA, SetPointRegister) == 25.3f, 5), "chamber A not set to 25.3");
            StartSetTemperatureStep(channel2, 40, true);
            Tick();
            Thread.Sleep(1000);
            Assert.True(channel2.step.WaitingForSetTemperature);
            Assert.Equal(25.3f, ReadFloat(observerA, SetPointRegister));

            // channel 1 leaves its step: channel 2 gets its temperature
            channel1.step = null;
            channel1.MyStatus = ChannelStatus.Idle;
            Tick();
            Assert.False(channel2.step.WaitingForSetTemperature);
            Assert.True(WaitFor(() => ReadFloat(observerA, SetPointRegister) == 40f, 5), "chamber A not set to 40");
        }

        public void Dispose()
        {
            foreach (WatlowSocketConnection connection in ChamberToSocketConnectionMap.Values.Concat(connections))
            {
                connection.Disconnect();
            }
            ChamberToSocketConnectionMap.Clear();
            ChamberToIPAddressMap.Clear();
            if (masterController != null)
            {
                MasterControllerService.INSTANCE.ConnectedMasterControllers.Remove(masterController);
                masterController.Disconnect();
            }
            foreach (TcpClient client in observerClients)
            {
                client.Close();
            }
            foreach (StandIn device in devices)
            {
                device.Dispose();
            }
            ConfigurationModel.LoadedConfiguration.EnableThermalChamberChannelSynchronization = savedSynchronization;
        }
    }
}
