/*
 * Runs both network links over the loopback address with TestLaser doubles in place of real
 * lasers. In the first test a ClientSerialDevice listens on a free port as the host, and a
 * ClientDeviceWrapper connects a local laser to it. The test then sends commands through the host,
 * has a second client refused, ends the link from the host side and checks that a laser that can't
 * be opened throws. In the second test the laser is registered with the shared DeviceHost, served
 * by RemoteDeviceServicesHost and driven through a RemoteSerialDevice. State on the far side
 * changes asynchronously, so it is polled with TestLaser.WaitFor.
 */
using System;
using QUAVOVO.LaserTest4.Devices;
using QUAVOVO.LaserTest4.Devices.Client;
using QUAVOVO.LaserTest4.Devices.Remote;
using QUAVOVO.LaserTest4.Devices.Serial;
using Xunit;

namespace QUAVOVO.RemoteLaserControl.Tests
{
    /// <summary>
    /// The two network links on 127.0.0.1: a local laser handed to a remote host, and a laser
    /// served to another copy of the program.
    /// </summary>
    public class LinkTests
    {
        [Fact]
        public void HostCommandsReachTheClientsLaserAndASecondClientIsRefused()
        {
            string port = TestLaser.FreePort();
            DeviceConfiguration configuration = new DeviceConfiguration { Id = "Host" + Guid.NewGuid() };
            // The same port string becomes the host's ListeningPort and the client's address, so
            // both sides meet on it.
            configuration.SetOption("ListeningPort", port);
            ClientSerialDevice host = new ClientSerialDevice(configuration, DeviceInfoFactory.GetDeviceInfoFromModelName("MPC6000"));
            TestLaser laser = new TestLaser("ClientLaser");
            ClientDeviceWrapper client = new ClientDeviceWrapper(laser, "127.0.0.1:" + port);
            ClientDeviceWrapper secondClient = new ClientDeviceWrapper(new TestLaser("SecondLaser"), "127.0.0.1:" + port);
            // Set from the ConnectionFaulted handler and read later only through WaitFor, once the
            // host has ended the link.
            bool faulted = false;
            client.ConnectionFaulted += (s, e) => faulted = true;
            try
            {
                client.Connect();
                // The host sees the client only after the link completes, so it is polled, while
                // the laser is already connected when Connect returns.
                Assert.True(TestLaser.WaitFor(() => host.IsConnected));
                Assert.True(laser.IsConnected);
                // The text after the first colon, trimmed, must be the client's loopback address.
                Assert.Equal("127.0.0.1", host.ConnectionDetails.Split(':')[1].Trim());

                string response;
                // The raw command goes through the host to the client's laser: the "OK" answer and
                // the double's setpoint of 250 both show it arrived.
                Assert.True(host.ExecuteCommand("SETPOWER=250", out response));
                Assert.Equal("OK", response);
                Assert.Equal(250, laser.Laser.PowerSetpoint);
                // A command starting with a dot reads a property, and the answer carries its unit.
                Assert.True(host.ExecuteCommand(".PowerSetpoint", out response));
                Assert.Equal("250mW", response);

                secondClient.Connect();
                // Checked right after Connect: the refusal leaves the second client unconnected
                // without throwing.
                Assert.False(secondClient.IsConnected);

                // The host ends the link: the client's side faults and lets its laser go.
                host.DisconnectClient();
                Assert.True(TestLaser.WaitFor(() => faulted && !laser.IsConnected && !host.IsConnected));
                client.Disconnect();

                // A local laser that can't be opened is an error, and leaves the host free.
                SerialDevice absent = new SerialDevice(new DeviceConfiguration(), DeviceInfoFactory.GetDeviceInfoFromModelName("MPC6000"));
                absent.Configuration.SetOption("PortName", "/dev/ttyNoLaser");
                // Assert.Throws needs exactly Exception here, not a subclass.
                Assert.Throws<Exception>(() => new ClientDeviceWrapper(absent, "127.0.0.1:" + port).Connect());
                Assert.True(TestLaser.WaitFor(() => !host.IsConnected));
            }
            finally
            {
                // Ends any client still attached if an assertion failed.
                host.DisconnectClient();
            }
        }

        [Fact]
        public void ARemoteDeviceControlsTheServedLaserUntilTheServerGoes()
        {
            string port = TestLaser.FreePort();
            TestLaser laser = new TestLaser("Served" + Guid.NewGuid());
            // The Guid keeps this laser's Id distinct in the process-wide DeviceHost that the
            // server looks it up in.
            DeviceHost.Instance.Register(laser);
            RemoteDeviceServicesHost server = new RemoteDeviceServicesHost(port);
            server.Start();
            RemoteSerialDevice remote = TestLaser.ConnectRemoteDevice(port, laser.Id);
            // Connecting remotely by Id opens the served laser itself.
            Assert.True(laser.IsConnected);
            // The definition was looked up from the served laser's model and firmware.
            Assert.Equal("MPC6000-A-1.0.0", remote.Info.FirmwareVersion);
            Assert.Contains("127.0.0.1", remote.ConnectionDetails);

            // The value is set on the remote property, and Update then carries it to the served
            // laser, whose LaserOn is checked next.
            remote["LaserEnable"].Value = true;
            ((IUpdateableProperty)remote["LaserEnable"]).Update(remote, false);
            Assert.True(laser.Laser.LaserOn);

            remote.Disconnect();
            // Disconnecting the remote device also disconnects the served laser.
            Assert.False(laser.IsConnected);

            remote.Connect();
            server.Stop();
            // The remote side notices the server stopping only later, so it is polled.
            Assert.True(TestLaser.WaitFor(() => !remote.IsConnected));
        }
    }
}
