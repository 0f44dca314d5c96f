/*
 * Checks that options entered through the options presenter are written into the per-user
 * configuration file and read back, using a fake view whose properties simply hold values. The
 * first test saves a serial setup and then a network setup into a freshly deleted folder, adds an
 * entry no device can be built from, and builds a new DeviceHost through its non-public
 * constructor to check the devices and options found in the file. The second test checks that an
 * empty network port or incoming port is refused with an error caption. Both tests start from
 * serialOptions.
 */
using System;
using System.IO;
using QUAVOVO.LaserTest4.Devices;
using QUAVOVO.LaserTest4.Services;
using QUAVOVO.RemoteLaserControl.Presentation;
using Xunit;

namespace QUAVOVO.RemoteLaserControl.Tests
{
    /// <summary>
    /// Options saved into the one configuration file, and the devices rebuilt from it at the
    /// next start.
    /// </summary>
    public class OptionsTests
    {
        /// <summary>
        /// This is the folder that TestLaser.SaveConfiguration creates, joined with backslashes;
        /// the tests read, rewrite and delete the file through this path.
        /// </summary>
        private static readonly string configFile = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData)
            + @"\Example Instruments Ltd\RemoteApp Laser Control\RemoteApp Laser Control.config";

        /// <summary>
        /// Opens the options and chooses serial options in them, as a user would.
        /// </summary>
        private static FormOptionsPresenter serialOptions(OptionsView view)
        {
            // The folder and file are written before the presenter exists, so every test starts
            // from a saved configuration.
            TestLaser.SaveConfiguration();
            // The presenter fills the view when it is created, as the last test's check of a fresh
            // view shows, so the fields below are set afterwards and overwrite that, as a user's
            // choices would.
            FormOptionsPresenter presenter = new FormOptionsPresenter(view);
            view.IsSerialConnection = true;
            view.SelectedPort = "/dev/ttyUSB7";
            view.SelectedSerialPSUType = "MPC6000";
            view.SelectedSerialFirmware = "MPC6000-A-1.0.0+";
            view.SelectedBaudRate = "9600";
            // The "16W" choice is stored as the PowerLimit option with value 16, as the later
            // Contains check expects.
            view.SelectedPowerVersion = "16W";
            view.AllowIncomingConnection = false;
            return presenter;
        }

        [Fact]
        public void FirstSaveWithNoFileAndDevicesComeBackAtTheNextStart()
        {
            OptionsView view = new OptionsView();
            FormOptionsPresenter presenter = serialOptions(view);
            // The whole folder is removed after the presenter is built, so the first SaveOptions
            // must create the folder and file itself.
            Directory.Delete(Path.GetDirectoryName(configFile), true);
            Assert.True(presenter.SaveOptions());
            // A second presenter on the same view keeps the serial fields and switches to network,
            // so after this save both devices are in the file and DefaultDevice becomes Network.
            presenter = new FormOptionsPresenter(view);
            view.IsSerialConnection = false;
            view.NetworkAddress = "127.0.0.1";
            view.NetworkPort = "8002";
            view.SelectedNetworkPSUType = "MPC6000";
            view.SelectedNetworkFirmwareVersion = "MPC6000-A-1.0.0+";
            Assert.True(presenter.SaveOptions());
            // An entry the file can't build a device from is passed over.
            File.WriteAllText(configFile, File.ReadAllText(configFile).Replace("<devices>", "<devices><device><id>Old</id></device>"));

            // A restart builds a new device host from the file.
            DeviceHost restarted = (DeviceHost)Activator.CreateInstance(typeof(DeviceHost), true);
            // The restarted host finds both saved devices even though the extra "Old" entry, with
            // only an id, sits in front of them.
            IDevice serial = restarted.GetDeviceById("Serial");
            IDevice network = restarted.GetDeviceById("Network");
            Assert.Equal("/dev/ttyUSB7", serial.Configuration.GetOption("PortName"));
            Assert.Equal("9600", serial.Configuration.GetOption("BaudRate"));
            // The firmware was chosen as "MPC6000-A-1.0.0+" but the rebuilt device reports
            // "MPC6000-A-1.0.0", without the plus.
            Assert.Equal("MPC6000-A-1.0.0", serial.Info.FirmwareVersion);
            Assert.Equal("127.0.0.1", network.Configuration.GetOption("Address"));
            Assert.Equal("8002", network.Configuration.GetOption("Port"));
            Assert.Equal("MPC6000", network.Info.ModelName);
            // The options written by ConfigurationService sit in the same file.
            string file = File.ReadAllText(configFile);
            Assert.Contains("<option key=\"PowerLimit\" value=\"16\" />", file);
            Assert.Contains("<option key=\"DefaultDevice\" value=\"Network\" />", file);

            // The options window shows what was saved.
            OptionsView shown = new OptionsView();
            // The constructor alone fills the view, so the presenter object itself is not kept.
            new FormOptionsPresenter(shown);
            Assert.Equal("/dev/ttyUSB7", shown.SelectedPort);
            Assert.Equal("9600", shown.SelectedBaudRate);
            Assert.Equal("16W", shown.SelectedPowerVersion);
            // The last save chose network, so the window opens with the serial connection unticked
            // while still showing the saved serial port and baud rate.
            Assert.False(shown.IsSerialConnection);
            Assert.Equal("127.0.0.1", shown.NetworkAddress);
        }

        [Fact]
        public void EmptyNetworkSettingsAndIncomingPortAreRefused()
        {
            OptionsView view = new OptionsView();
            FormOptionsPresenter presenter = serialOptions(view);
            // Starts from the serial options but switches to network with an address and an empty
            // port.
            view.IsSerialConnection = false;
            view.NetworkAddress = "127.0.0.1";
            view.NetworkPort = "";
            Assert.False(presenter.SaveOptions());
            Assert.Equal("Invalid Network Settings", view.ErrorCaption);

            // A fresh presenter and serialOptions set the serial connection back on, so this time
            // only the empty incoming port can cause the refusal.
            presenter = serialOptions(view);
            view.AllowIncomingConnection = true;
            view.IncomingConnectionPort = "";
            Assert.False(presenter.SaveOptions());
            Assert.Equal("Invalid Port", view.ErrorCaption);
        }

        /// <summary>
        /// Setters for the lists the window offers throw the lists away, and ShowError keeps only
        /// the caption the tests compare.
        /// </summary>
        private class OptionsView : IFormOptions
        {
            public string[] PortNames { set { } }
            public string SelectedPort { get; set; }
            public string[] PSUTypes { set { } }
            public string[] AvailablePowers { set { } }
            public string SelectedPowerVersion { get; set; }
            public string[] BaudRates { set { } }
            public string SelectedBaudRate { get; set; }
            public string NetworkAddress { get; set; }
            public string NetworkPort { get; set; }
            public bool IsSerialConnection { get; set; }
            public bool AllowIncomingConnection { get; set; }
            public string IncomingConnectionPort { get; set; }
            public string SelectedSerialFirmware { get; set; }
            public string ErrorCaption;
            public void ShowError(string caption, string errorText) { ErrorCaption = caption; }
            public string Status { set { } }
            public string SelectedSerialPSUType { get; set; }
            public string SelectedNetworkPSUType { get; set; }
            public string[] SerialFirmwares { set { } }
            public string[] NetworkFirmwares { set { } }
            public string SelectedNetworkFirmwareVersion { get; set; }
        }
    }
}
