using System;
using QUAVOVO.LaserTest4.Devices;
using QUAVOVO.LaserTest4.Devices.Remote;
using QUAVOVO.LaserTest4.Services;
using QUAVOVO.RemoteLaserControl.Presentation;
using Xunit;

namespace QUAVOVO.RemoteLaserControl.Tests
{
    /// <summary>
    /// The main window's jobs (J3 to J7, J13's status) through FormMainPresenter, with the laser's
    /// answers from the test double.
    /// </summary>
    public class MainWindowTests : IDisposable
    {
        private readonly TestLaser laser = new TestLaser("Main" + Guid.NewGuid());
        private readonly MainView view = new MainView();
        private readonly FormMainPresenter presenter;

        public MainWindowTests()
        {
            DeviceHost.Instance.Register(laser);
            ConfigurationService.SetConfigurationOptionById("DefaultDevice", laser.Id);
            ConfigurationService.SetConfigurationOptionById("PowerLimit", "1000");
            ConfigurationService.SetConfigurationOptionById("AllowIncomingConnections", "False");
            presenter = new FormMainPresenter(view);
            presenter.Initialise();
            // A first run opens the options; saving them binds the device.
            TestLaser.SaveConfiguration();
        }

        public void Dispose()
        {
            // As when the window closes.
            presenter.Disconnect();
        }

        private void connect()
        {
            presenter.ChangeConnectionState();
            // The window is connected at once; the laser's information follows from the worker.
            Assert.True(TestLaser.WaitFor(() => { presenter.UpdateView(); return view.CalibrationDate == "2026-01-15"; }));
            for (int i = 0; i < 10; i++)
            {
                presenter.UpdateView();
            }
        }

        [Fact]
        public void ConnectShowsTheLaserAndDisconnectEnds()
        {
            laser.Laser.PowerSetpoint = 400;
            laser.Laser.LaserOn = true;
            connect();

            Assert.Equal("532nm DPSS", view.LaserType);
            Assert.Equal("SN0001", view.SerialNumber);
            Assert.Equal("MPC6000", view.PSUType);
            Assert.Equal("MPC6000-A-1.0.0", view.FirmwareVersion);
            Assert.Equal("2026-01-15", view.CalibrationDate);
            Assert.Equal(1000f, view.MaxPower);
            Assert.Equal("400 / 400", view.Power);
            Assert.Equal("20.0 / 0.0", view.Current);
            Assert.Equal("27.0°C", view.HeadTemperature);
            Assert.Equal("31.0°C", view.PSUTemperature);
            Assert.EndsWith("Hz", view.AcquisitionRate);
            Assert.True(view.ShutterControlsEnabled);

            presenter.ChangeConnectionState();
            Assert.False(view.ConnectionState);
            Assert.False(laser.IsConnected);
        }

        [Fact]
        public void ConnectingToASilentPortShowsAnError()
        {
            laser.Silent = true;
            presenter.ChangeConnectionState();

            Assert.True(TestLaser.WaitFor(() => view.Error != null));
            Assert.Contains("did not answer", view.Error);
            Assert.False(view.ConnectionState);
            Assert.False(laser.IsConnected);
        }

        [Fact]
        public void LaserEnableSwitchesOnAndOff()
        {
            connect();
            presenter.ChangeLaserEnableState();
            presenter.UpdateView();
            Assert.True(laser.Laser.LaserOn);
            Assert.True(view.LaserEnableState);

            presenter.ChangeLaserEnableState();
            presenter.UpdateView();
            Assert.False(laser.Laser.LaserOn);
            Assert.False(view.LaserEnableState);
        }

        [Fact]
        public void ShutterOpensAndCloses()
        {
            connect();
            presenter.ChangeShutterState();
            presenter.UpdateView();
            Assert.True(laser.Laser.ShutterOpen);
            Assert.True(view.IsShutterOpen);

            presenter.ChangeShutterState();
            presenter.UpdateView();
            Assert.False(laser.Laser.ShutterOpen);
        }

        [Fact]
        public void SetpointsChooseTheModeAndKeepThePowerLimit()
        {
            connect();
            presenter.SetCurrent("12.5");
            presenter.UpdateView();
            Assert.False(laser.Laser.PowerMode);
            Assert.Equal(12.5, laser.Laser.CurrentSetpoint);
            Assert.True(view.IsInCurrentMode);

            presenter.SetPower("750");
            presenter.UpdateView();
            Assert.True(laser.Laser.PowerMode);
            Assert.Equal(750, laser.Laser.PowerSetpoint);
            Assert.True(view.IsInPowerMode);

            presenter.SetPower("1200");
            Assert.Contains("power limit", view.Error);
            presenter.SetCurrent("lots");
            Assert.Contains("not a number", view.Error);
            presenter.UpdateView();
            Assert.Equal(750, laser.Laser.PowerSetpoint);
        }

        [Fact]
        public void SaveSettingsStoresThemInTheLaser()
        {
            connect();
            presenter.SetPower("300");
            presenter.SaveSettingsToDevice();
            presenter.UpdateView();

            Assert.Equal("300", laser.Laser.Saved["SETPOWER"]);
        }

        [Fact]
        public void IncomingConnectionsShowTheRemoteUserWhoCanBeDisconnected()
        {
            string port = TestLaser.FreePort();
            ConfigurationService.SetConfigurationOptionById("AllowIncomingConnections", "True");
            ConfigurationService.SetConfigurationOptionById("IncomingConnectionPort", port);
            MainView servingView = new MainView();
            FormMainPresenter serving = new FormMainPresenter(servingView);
            serving.Initialise();
            try
            {
                RemoteSerialDevice remote = TestLaser.ConnectRemoteDevice(port, laser.Id);
                Assert.True(TestLaser.WaitFor(() => servingView.NetworkConnectionState));
                Assert.Contains("127.0.0.1", servingView.NetworkStatus);

                serving.KillClientConnection();
                Assert.True(TestLaser.WaitFor(() => !servingView.NetworkConnectionState && !remote.IsConnected));
                Assert.Equal(string.Empty, servingView.NetworkStatus);
            }
            finally
            {
                // Closing the window stops the host.
                serving.Disconnect();
                ConfigurationService.SetConfigurationOptionById("AllowIncomingConnections", "False");
            }
        }

        private class MainView : IFormMain
        {
            public volatile bool ConnectionState;
            public string LaserType, SerialNumber, PSUType, FirmwareVersion, CalibrationDate, HeadTemperature, PSUTemperature;
            public string AcquisitionRate, Power, Current, Error;
            public volatile string NetworkStatus;
            public volatile bool NetworkConnectionState;
            public bool LaserEnableState, IsInCurrentMode, IsInPowerMode, IsShutterOpen, ShutterControlsEnabled;
            public float MaxPower;

            bool IFormMain.ConnectionState { set { ConnectionState = value; } }
            string IFormMain.LaserType { set { LaserType = value; } }
            string IFormMain.SerialNumber { set { SerialNumber = value; } }
            string IFormMain.PSUType { set { PSUType = value; } }
            string IFormMain.FirmwareVersion { set { FirmwareVersion = value; } }
            string IFormMain.CalibrationDate { set { CalibrationDate = value; } }
            bool IFormMain.LaserEnableState { set { LaserEnableState = value; } }
            bool IFormMain.IsInCurrentMode { set { IsInCurrentMode = value; } }
            bool IFormMain.IsInPowerMode { set { IsInPowerMode = value; } }
            bool IFormMain.IsShutterOpen { set { IsShutterOpen = value; } }
            string IFormMain.HeadTemperature { set { HeadTemperature = value; } }
            string IFormMain.PSUTemperature { set { PSUTemperature = value; } }
            string IFormMain.Status { set { } }
            string IFormMain.NetworkStatus { set { NetworkStatus = value; } }
            bool IFormMain.NetworkConnectionState { set { NetworkConnectionState = value; } }
            string IFormMain.AcquisitionRate { set { AcquisitionRate = value; } }
            public void ShowError(string caption, string errorText) { Error = errorText; }
            public void ShowMessage(string caption, string messageText) { }
            string IFormMain.LaserTime { set { } }
            public void SetPowerValueOptions(string format, string units, float maxPower) { MaxPower = maxPower; }
            public void SetPowerValues(float power, float setPower, string formattedValue) { Power = power + " / " + formattedValue; }
            float IFormMain.PSUTemperatureValue { set { } }
            float IFormMain.HeadTemperatureValue { set { } }
            public void SetCurrentValueOptions(string format, string units, float maxCurrent) { }
            public void SetCurrentValues(float current, float setCurrent, string formattedValue) { Current = current.ToString("0.0") + " / " + formattedValue; }
            public void SetHeadTemperatureLimits(float max, float min, float lowWarning, float highWarning, float low, float high) { }
            public void SetPSUTemperatureLimits(float max, float min, float lowWarning, float highWarning, float low, float high) { }
            bool IFormMain.ConnectionControlsEnabled { set { } }
            bool IFormMain.ShutterControlsEnabled { set { ShutterControlsEnabled = value; } }
            bool IFormMain.ControlModeControlsEnabled { set { } }
            bool IFormMain.FirmwareControlEnabled { set { } }
            bool IFormMain.CalDateControlEnabled { set { } }
            bool IFormMain.TimerControlsEnabled { set { } }
            bool IFormMain.LaserSerialControlsEnabled { set { } }
            bool IFormMain.LaserTypeControlsEnabled { set { } }
            bool IFormMain.HeadTempControlsEnabled { set { } }
            bool IFormMain.PSUTempControlsEnabled { set { } }
            bool IFormMain.PowerControlsEnabled { set { } }
            public void ShowOptionsForm() { }
            public bool IsLoggingToFileControlEnabled { get; set; }
        }
    }
}
