using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using QUAVOVO.LaserTest4.Devices;
using QUAVOVO.LaserTest4.Devices.Remote;
using QUAVOVO.LaserTest4.Services;
using QUAVOVO.Stubs.Laser;
using Xunit;

// The program's device host and configuration are process-wide, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace QUAVOVO.RemoteLaserControl.Tests
{
    /// <summary>
    /// Test double of the laser (hardware): a device with the built-in MPC6000 definition whose
    /// commands are answered by the laser stand-in's logic in memory instead of over a serial port.
    /// </summary>
    public class TestLaser : StringCommandDevice
    {
        public readonly LaserStandIn Laser = new LaserStandIn();
        /// <summary>
        /// A silent laser answers nothing, like a port where no laser is attached.
        /// </summary>
        public bool Silent;
        private bool connected;

        public TestLaser(string id, bool autoUpdate = false)
            : base(new DeviceConfiguration { Id = id }, DeviceInfoFactory.GetDeviceInfoFromModelName("MPC6000"))
        {
            Info.AutoUpdate = autoUpdate;
        }

        public override bool ExecuteCommand(string command, int responseLines, bool applyCommandFormatting, out string response)
        {
            response = string.Empty;
            if (!connected || Silent || (applyCommandFormatting && !Info.CommandFormatter.TryFormat(command, out command)))
            {
                return false;
            }
            raiseDataSentEvent(command);
            response = Laser.Answer(command.TrimEnd('\r', '\n'));
            raiseDataReceivedEvent(response);
            return true;
        }

        /// <summary>
        /// One polling pass, as the device's own thread makes it.
        /// </summary>
        public void Poll()
        {
            updateAllProperties(false);
        }

        /// <summary>
        /// A port on 127.0.0.1 that nothing listens on now.
        /// </summary>
        public static string FreePort()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port.ToString();
        }

        /// <summary>
        /// Waits up to a generous bound for a condition another thread makes true.
        /// </summary>
        public static bool WaitFor(Func<bool> condition)
        {
            Stopwatch stopwatch = Stopwatch.StartNew();
            bool met;
            while (!(met = condition()) && stopwatch.Elapsed < TimeSpan.FromSeconds(30))
            {
                Thread.Sleep(20);
            }
            return met;
        }

        /// <summary>
        /// A network device of another copy of the program, connected to the device served under
        /// the given id on 127.0.0.1. The serving host's thread may still be opening the port.
        /// </summary>
        public static RemoteSerialDevice ConnectRemoteDevice(string port, string deviceId)
        {
            RemoteSerialDevice remote = new RemoteSerialDevice();
            remote.Configuration.SetOption("Address", "127.0.0.1");
            remote.Configuration.SetOption("Port", port);
            remote.Configuration.SetOption("RemoteDeviceId", deviceId);
            Assert.True(WaitFor(() => { try { remote.Connect(); return true; } catch { return false; } }));
            return remote;
        }

        /// <summary>
        /// Saves the configuration into the folder the program creates at its start.
        /// </summary>
        public static void SaveConfiguration()
        {
            Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\Example Instruments Ltd\RemoteApp Laser Control");
            ConfigurationService.Save();
        }

        protected override void initialise() { }
        protected override void connectDevice() { connected = true; }
        protected override void disconnectDevice() { connected = false; }
        public override bool IsConnected { get { return connected; } }
        public override string ConnectionDetails { get { return "Device Connected: test laser"; } }
    }
}
