/*
 * Drives a host presenter and a client presenter against fake views in one process, with a Session
 * fixture shared by the whole class. The fixture registers a TestLaser as "Serial", points the
 * host at a free loopback port and the client at it, and when the class ends it restores the
 * replaced device and the three options it changed. Each test calls Connect, which connects only
 * if the host shows no client, then waits until the host view and the laser both report connected.
 * Commands sent by the host reach the client's laser, and the answers come back as terminal lines
 * in the host view.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using QUAVOVO.LaserTest4.Devices;
using QUAVOVO.LaserTest4.Services;
using QUAVOVO.RemoteLaserControl.Presentation;
using QUAVOVO.Stubs.Laser;
using Xunit;

namespace QUAVOVO.RemoteLaserControl.Tests
{
    /// <summary>
    /// Remote servicing through the presenters with fake views: a host presenter and a
    /// client presenter in this process, linked over 127.0.0.1 on free ports. The listeners are
    /// background threads and end with the process.
    /// </summary>
    public class RemoteWindowTests : IClassFixture<RemoteWindowTests.Session>
    {
        /// <summary>
        /// One Session serves all three tests, so a connection or blacklist state left by one test
        /// is seen by the next, whatever order they run in.
        /// </summary>
        private readonly Session session;

        public RemoteWindowTests(Session session)
        {
            this.session = session;
        }

        [Fact]
        public void ClientHandsItsLaserToTheHostAndTheHostsCommandsGetTheLasersAnswers()
        {
            session.Connect();
            Assert.True(session.ClientView.State);
            Assert.Equal("Connected to 127.0.0.1!", session.ClientView.Status);
            Assert.Contains(session.HostView.Lines(), l => l.StartsWith(">Remote client Connected"));

            // The checks read the last terminal line right after SendCommand without waiting, so
            // the answer must already be in the host view when SendCommand returns.
            session.Host.SendCommand("SOFTVER?");
            Assert.Equal(LaserStandIn.Firmware, session.HostView.Lines().Last());
            session.Host.SendCommand("SETPOWER=150");
            Assert.Equal("OK", session.HostView.Lines().Last());
            Assert.Equal(150.0, session.Laser.Laser.PowerSetpoint);
            // A command starting with a dot queries a property; only the start "150" is compared,
            // so any unit or decimals after it don't matter.
            session.Host.SendCommand(".PowerSetpoint");
            Assert.StartsWith("150", session.HostView.Lines().Last());
        }

        [Fact]
        public void ABlacklistedClientIsRefusedUntilItIsRemovedFromTheSavedList()
        {
            session.Connect();
            // The blacklist is checked twice: in the host view's list and in the value saved in
            // the configuration file.
            session.Host.BlacklistCurrentClient();
            Assert.Contains("127.0.0.1", session.HostView.BlacklistedClients);
            Assert.Contains("127.0.0.1", SavedBlacklist());

            session.Host.DisconnectClient();
            // The disconnect reaches the client on another thread, so the test polls its state
            // before reconnecting.
            Assert.True(TestLaser.WaitFor(() => !session.ClientView.State));
            // The new attempt from the same address is refused: the client shows the "Connection
            // Refused." caption and the host never shows a client.
            session.Client.SwitchConnectionState();
            Assert.Equal("Connection Refused.", session.ClientView.ErrorCaption);
            Assert.False(session.HostView.ClientConnected);

            session.Host.RemoveClientFromBlacklist("127.0.0.1");
            Assert.DoesNotContain("127.0.0.1", session.HostView.BlacklistedClients);
            Assert.DoesNotContain("127.0.0.1", SavedBlacklist());
            // The caption is cleared so that the null check after reconnecting sees only errors
            // from this attempt.
            session.ClientView.ErrorCaption = null;
            session.Connect();
            Assert.Null(session.ClientView.ErrorCaption);
        }

        [Fact]
        public void PropertyQueriesAreAnsweredFromTheClientsLaserUnderTheSTXETXFormatter()
        {
            session.Connect();
            session.HostView.SelectedCommandFormatter = "STXETX";
            // The formatter is changed inside try/finally so that CRLF is restored even if the
            // check fails, because the shared session carries it into the next test.
            session.Host.ChangeCommandFormatter();
            try
            {
                session.Host.SendCommand(".LaserTemperature");
                // The answer is the temperature formatted with one decimal plus the unit, for
                // example 25 becoming "25.0°C".
                Assert.Equal(session.Laser.Laser.LaserTemperature.ToString("0.0") + "°C", session.HostView.Lines().Last());
            }
            finally
            {
                session.HostView.SelectedCommandFormatter = "CRLF";
                session.Host.ChangeCommandFormatter();
            }
        }

        /// <summary>
        /// Reads the BlacklistedClients option straight from the configuration file and splits it
        /// on commas, so the tests check what was written and not an in-memory list.
        /// </summary>
        private static string[] SavedBlacklist()
        {
            XmlDocument config = new XmlDocument();
            config.Load(Session.ConfigFile);
            XmlElement option = (XmlElement)config.SelectSingleNode("/configuration/options/option[@key='BlacklistedClients']");
            return option.GetAttribute("value").Split(',');
        }

        public class Session : IDisposable
        {
            public static readonly string ConfigFile = Path.Combine(
                Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
                "Example Instruments Ltd", "RemoteApp Laser Control", "RemoteApp Laser Control.config");

            public readonly TestLaser Laser = new TestLaser("Serial");
            /// <summary>
            /// FreePort only shows that nothing listens on the port at that moment; the host
            /// presenter opens its listener on it later.
            /// </summary>
            public readonly FakeHostView HostView = new FakeHostView(TestLaser.FreePort());
            public readonly FakeClientView ClientView = new FakeClientView();
            public readonly FormRemoteConnectionHostPresenter Host;
            public readonly FormRemoteConnectionPresenter Client;
            private readonly IDevice replacedSerial;
            private readonly string logPath = Path.Combine(Path.GetTempPath(), "remotelogs" + Guid.NewGuid().ToString("N"));
            /// <summary>
            /// The current values of the three options the constructor changes are remembered here
            /// and written back in Dispose.
            /// </summary>
            private readonly Dictionary<string, string> replacedOptions = new[] { "DefaultDevice", "IncomingConnectionPort", "logPath" }
                .ToDictionary(id => id, ConfigurationService.GetConfigurationOptionById);

            public Session()
            {
                Directory.CreateDirectory(Path.GetDirectoryName(ConfigFile));
                // The incoming port gets a second free port and the log path a folder made unique
                // by a Guid, so logs from this session can be deleted afterwards.
                ConfigurationService.SetConfigurationOptionById("IncomingConnectionPort", TestLaser.FreePort());
                ConfigurationService.SetConfigurationOptionById("logPath", logPath);
                try
                {
                    // When no "Serial" device is registered, GetDeviceById throws
                    // ArgumentOutOfRangeException; it is caught and replacedSerial stays null, so
                    // Dispose has nothing to register back.
                    replacedSerial = DeviceHost.Instance.GetDeviceById("Serial");
                    DeviceHost.Instance.Unregister(replacedSerial);
                }
                catch (ArgumentOutOfRangeException)
                {
                }
                DeviceHost.Instance.Register(Laser);

                // The host is created first, and the client view takes the host view's listening
                // port so that the client connects to this host.
                Host = new FormRemoteConnectionHostPresenter(HostView);
                ClientView.Address = "127.0.0.1";
                ClientView.Port = HostView.ListeningPort;
                Client = new FormRemoteConnectionPresenter(ClientView);
            }

            public void Connect()
            {
                // A client left connected by an earlier test is kept; SwitchConnectionState is
                // called only when the host shows no client.
                if (!HostView.ClientConnected)
                {
                    Client.SwitchConnectionState();
                }
                Assert.True(TestLaser.WaitFor(() => HostView.ClientConnected && Laser.IsConnected));
            }

            public void Dispose()
            {
                // The client is disposed first, and the host is awaited until it shows no client
                // before the devices are removed.
                Client.Dispose();
                Assert.True(TestLaser.WaitFor(() => !HostView.ClientConnected));
                // Removes the device registered under "Remote1" during the session, then the
                // TestLaser, before putting back any device that was replaced.
                DeviceHost.Instance.Unregister(DeviceHost.Instance.GetDeviceById("Remote1"));
                DeviceHost.Instance.Unregister(Laser);
                if (replacedSerial != null)
                {
                    DeviceHost.Instance.Register(replacedSerial);
                }
                Directory.Delete(logPath, true);
                foreach (KeyValuePair<string, string> option in replacedOptions)
                {
                    ConfigurationService.SetConfigurationOptionById(option.Key, option.Value);
                }
            }
        }

        public class FakeClientView : IFormRemoteConnection
        {
            /// <summary>
            /// The field is volatile because presenter threads set it while WaitFor reads it in a
            /// loop on the test thread.
            /// </summary>
            public volatile bool State;
            public bool ConnectionState { set { State = value; } }
            public string Address { get; set; }
            public string Port { get; set; }
            public string Status { get; set; }
            public string ErrorCaption;
            public void ShowError(string caption, string errorText) { ErrorCaption = caption; }
        }

        public class FakeHostView : IFormRemoteConnectionHost
        {
            /// <summary>
            /// The list is locked on every add and read because lines arrive from the connection
            /// threads while the tests take copies.
            /// </summary>
            private readonly List<string> terminal = new List<string>();
            public volatile bool ClientConnected;

            public FakeHostView(string port)
            {
                ListeningPort = port;
            }

            public string Status { get; set; }
            public bool RemoteClientConnected { set { ClientConnected = value; } }
            public string SelectedCommandFormatter { get; set; } = "CRLF";
            public string ListeningPort { get; private set; }
            public List<string> BlacklistedClients { get; set; }
            public void ShowControlPanelForm() { }

            public void AddTerminalText(string text)
            {
                lock (terminal) terminal.Add(text);
            }

            public string[] Lines()
            {
                lock (terminal) return terminal.ToArray();
            }
        }
    }
}
