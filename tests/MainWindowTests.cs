/*
 * Drives the main window's presenter against MainView, a stub that stores whatever the presenter
 * sets, with a TestLaser as the default device. xUnit creates a new instance for each test, so the
 * constructor's registration and options run before every test and Dispose disconnects after it.
 * The connect helper toggles the connection and polls UpdateView until the laser's information has
 * reached the view. The slider test counts value updates through SliderView. The last test runs
 * the real FormMain on its own STA thread, where a timer answers its dialogs, and reads the window
 * through onWindow.
 */
using System;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using QUAVOVO.LaserTest4.Devices;
using QUAVOVO.LaserTest4.Devices.Remote;
using QUAVOVO.LaserTest4.Services;
using QUAVOVO.RemoteLaserControl.Presentation;
using QUAVOVO.RemoteLaserControl.Presentation.UserControls;
using QUAVOVO.RemoteLaserControl.Windows.UI;
using Xunit;

namespace QUAVOVO.RemoteLaserControl.Tests
{
    /// <summary>
    /// The main window's jobs through FormMainPresenter and through the window itself, with the
    /// laser's answers from the test double.
    /// </summary>
    public class MainWindowTests : IDisposable
    {
        /// <summary>
        /// The Guid gives each test instance its own laser Id in the shared DeviceHost.
        /// </summary>
        private readonly TestLaser laser = new TestLaser("Main" + Guid.NewGuid());
        private readonly MainView view = new MainView();
        private readonly FormMainPresenter presenter;

        public MainWindowTests()
        {
            // The laser is registered and the options set before the presenter is built.
            // PowerLimit 1000 shows up as MaxPower and makes SetPower reject 1200.
            DeviceHost.Instance.Register(laser);
            ConfigurationService.SetConfigurationOptionById("DefaultDevice", laser.Id);
            ConfigurationService.SetConfigurationOptionById("PowerLimit", "1000");
            // Only the last test turns incoming connections on, and it sets them back to False in
            // its finally block.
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
            // From the disconnected state this toggle connects.
            presenter.ChangeConnectionState();
            // The window is connected at once; the laser's information follows from the worker.
            Assert.True(TestLaser.WaitFor(() => { presenter.UpdateView(); return view.CalibrationDate == "2026-01-15"; }));
            // Ten further passes refresh the view after the information appears, before the tests
            // read its values.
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
            // The reading, then the formatted setpoint, both 400 after the double's setpoint and
            // laser were set before connecting.
            Assert.Equal("400 / 400", view.Power);
            // Current reading 20.0 against a formatted setpoint of 0.0.
            Assert.Equal("20.0 / 0.0", view.Current);
            Assert.Equal("27.0°C", view.HeadTemperature);
            Assert.Equal("31.0°C", view.PSUTemperature);
            Assert.EndsWith("Hz", view.AcquisitionRate);
            Assert.True(view.ShutterControlsEnabled);

            // A second toggle disconnects, and both the view and the laser show it without
            // waiting.
            presenter.ChangeConnectionState();
            Assert.False(view.ConnectionState);
            Assert.False(laser.IsConnected);
        }

        [Fact]
        public void ConnectingToASilentPortShowsAnError()
        {
            // Silent makes the double give no answers. The error arrives from the connecting
            // worker, so it is polled.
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
            // Each call flips the state, and UpdateView then reads it back into the view.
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
            // A current setpoint switches the laser out of power mode, and a power setpoint
            // switches it back.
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

            // 1200 exceeds the PowerLimit of 1000 and "lots" isn't numeric. Both only show an
            // error, and the setpoint stays 750.
            presenter.SetPower("1200");
            Assert.Contains("power limit", view.Error);
            presenter.SetCurrent("lots");
            Assert.Contains("not a number", view.Error);
            presenter.UpdateView();
            Assert.Equal(750, laser.Laser.PowerSetpoint);
        }

        /// <summary>
        /// The window's timer reads the laser while the service serving it may disconnect it on
        /// another thread; here the disconnect lands in the middle of showing the mode.
        /// </summary>
        [Fact]
        public void ALaserDisconnectedWhileTheModeIsShownLeavesTheViewWhole()
        {
            laser.Laser.PowerMode = false;
            // The hook runs inside the view's IsInPowerMode setter, so the disconnect happens
            // partway through UpdateView.
            view.PowerModeShown = () => laser.Disconnect();
            // As when the service connects the laser for a remote user.
            laser.Connect();

            presenter.UpdateView();
            Assert.True(view.IsInCurrentMode);
            // The current-mode flag still arrives, and the view ends up showing the laser as
            // disconnected.
            Assert.False(view.ConnectionState);
        }

        [Fact]
        public void SaveSettingsStoresThemInTheLaser()
        {
            connect();
            presenter.SetPower("300");
            presenter.SaveSettingsToDevice();
            presenter.UpdateView();

            // The double records saved commands by name, and SETPOWER holds the text "300".
            Assert.Equal("300", laser.Laser.Saved["SETPOWER"]);
        }

        [Fact]
        public void ASliderShowsEachReadingOnceAfterRebindsAndNoneOnceClosed()
        {
            SliderView view = new SliderView { PropertyId = "LaserTemperature" };
            // Creating the presenter binds it to the view named by PropertyId.
            PropertyValueSliderPresenter slider = new PropertyValueSliderPresenter(view);
            // Options saved and the laser's information set again, while the laser is offline.
            TestLaser.SaveConfiguration();
            // Assigning the information to itself twice takes the rebinding path again. If a
            // rebind added a second handler, the single Update below would count more than one
            // value.
            laser.Info = laser.Info;
            laser.Info = laser.Info;
            laser.Connect();
            IUpdateableProperty temperature = (IUpdateableProperty)laser["LaserTemperature"];
            temperature.Update(laser, true);
            Assert.Equal(1, view.Values);

            // After Dispose, a fresh save, reconnect and update must add nothing to the count.
            slider.Dispose();
            laser.Disconnect();
            TestLaser.SaveConfiguration();
            laser.Connect();
            temperature.Update(laser, true);
            Assert.Equal(1, view.Values);
        }

        /// <summary>
        /// The incoming connection through the real window: its Disconnect button, answered Yes,
        /// drops the remote user and the laser without holding up the window.
        /// </summary>
        [Fact]
        public void IncomingConnectionsShowTheRemoteUserWhomDisconnectDropsWithTheLaser()
        {
            string port = TestLaser.FreePort();
            // These options must be set before FormMain is created. The finally block resets them
            // because ConfigurationService is shared across tests.
            ConfigurationService.SetConfigurationOptionById("AllowIncomingConnections", "True");
            ConfigurationService.SetConfigurationOptionById("IncomingConnectionPort", port);
            FormMain window = null;
            RemoteSerialDevice remote = null;
            Thread ui = new Thread(() =>
            {
                window = new FormMain();
                // Answers Yes to the window's question whether to disconnect the remote user.
                System.Windows.Forms.Timer answer = new System.Windows.Forms.Timer { Interval = 100, Enabled = true };
                answer.Tick += (s, e) =>
                {
                    // OpenForms is copied first, as closing a form changes the collection.
                    foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f != window).ToList())
                    {
                        form.DialogResult = DialogResult.Yes;
                    }
                };
                Application.Run(window);
            });
            // Application.Run needs a thread with its own message loop. Making it a background
            // thread keeps a hung window from holding the process open.
            ui.SetApartmentState(ApartmentState.STA);
            ui.IsBackground = true;
            ui.Start();
            try
            {
                // window is assigned on the other thread. BeginInvoke needs the handle, so both
                // are polled.
                Assert.True(TestLaser.WaitFor(() => window != null && window.IsHandleCreated));
                Button button = (Button)window.Controls.Find("btnSwitchConnection", true)[0];
                ToolStripItemCollection status = ((StatusStrip)window.Controls.Find("statusStrip1", true)[0]).Items;
                // The connection button's text, the status text and the network status, joined by
                // "|" and read on the window's thread.
                Func<string> shown = () => onWindow(window, () => button.Text + "|" + status["tsStatus"].Text + "|" + status["tsNetworkStatus"].Text);

                onWindow(window, () => { button.PerformClick(); return 0; });
                Assert.True(TestLaser.WaitFor(() => laser.IsConnected && shown().StartsWith("Disconnect|")));
                remote = TestLaser.ConnectRemoteDevice(port, laser.Id);
                // The network status names the remote user's address.
                Assert.True(TestLaser.WaitFor(() => shown().EndsWith("|Remote user connected: 127.0.0.1")));

                // Posted without waiting, as the click raises the window's confirmation dialog,
                // which the timer answers.
                window.BeginInvoke((MethodInvoker)(() => button.PerformClick()));
                // An empty network status after the last "|" means the remote user is gone.
                Assert.True(TestLaser.WaitFor(() => !remote.IsConnected && shown() == "Connect|Not Connected.|"));
                Assert.False(laser.IsConnected);
            }
            finally
            {
                // Closing the window stops serving the laser; a remote user left over from a
                // failure goes first.
                if (remote != null)
                {
                    remote.Disconnect();
                }
                // Close runs on the window's thread and ends Application.Run, which the bounded
                // Join waits for.
                window.BeginInvoke((MethodInvoker)window.Close);
                ui.Join(TimeSpan.FromSeconds(90));
                ConfigurationService.SetConfigurationOptionById("AllowIncomingConnections", "False");
            }
        }

        /// <summary>
        /// Runs the work on the window's thread, failing if that thread doesn't get to it within
        /// the tests' bound.
        /// </summary>
        private static T onWindow<T>(Form window, Func<T> work)
        {
            IAsyncResult result = window.BeginInvoke(work);
            // The bounded wait turns a stalled window thread into a failed assertion rather than a
            // hang.
            Assert.True(result.AsyncWaitHandle.WaitOne(TimeSpan.FromSeconds(30)), "The window did not answer.");
            // EndInvoke returns the work's result and rethrows any exception the work raised.
            return (T)window.EndInvoke(result);
        }

        /// <summary>
        /// Only the Value setter does anything here: each set adds one to Values, and the other
        /// members are ignored.
        /// </summary>
        private class SliderView : IPropertyValueSlider
        {
            public int Values;
            public bool Enabled { get; set; }
            public object Value { get { return null; } set { Values++; } }
            public bool AllowChangesToSetpoint { set { } }
            public string PropertyId { get; set; }
            public string SetpointPropertyId { get; set; }
            public string ValueUnit { set { } }
            public string ValueFormat { set { } }
            public string ValueText { set { } }
            public string PropertyName { get; set; }
        }

        /// <summary>
        /// Each interface setter stores into a public field for the tests to read, and the setters
        /// with nothing to check are empty.
        /// </summary>
        private class MainView : IFormMain
        {
            /// <summary>
            /// Volatile because these are written from other threads while the test thread polls
            /// them.
            /// </summary>
            public volatile bool ConnectionState;
            public string LaserType, SerialNumber, PSUType, FirmwareVersion, CalibrationDate, HeadTemperature, PSUTemperature;
            public string AcquisitionRate, Power, Current, Error;
            public volatile string NetworkStatus;
            public volatile bool NetworkConnectionState;
            public bool LaserEnableState, IsInCurrentMode, IsInPowerMode, IsShutterOpen, ShutterControlsEnabled;
            public float MaxPower;
            public Action PowerModeShown;

            bool IFormMain.ConnectionState { set { ConnectionState = value; } }
            string IFormMain.LaserType { set { LaserType = value; } }
            string IFormMain.SerialNumber { set { SerialNumber = value; } }
            string IFormMain.PSUType { set { PSUType = value; } }
            string IFormMain.FirmwareVersion { set { FirmwareVersion = value; } }
            string IFormMain.CalibrationDate { set { CalibrationDate = value; } }
            bool IFormMain.LaserEnableState { set { LaserEnableState = value; } }
            bool IFormMain.IsInCurrentMode { set { IsInCurrentMode = value; } }
            /// <summary>
            /// After storing the flag, runs the test's hook, if one is set, in the middle of the
            /// presenter's update.
            /// </summary>
            bool IFormMain.IsInPowerMode { set { IsInPowerMode = value; if (PowerModeShown != null) PowerModeShown(); } }
            bool IFormMain.IsShutterOpen { set { IsShutterOpen = value; } }
            string IFormMain.HeadTemperature { set { HeadTemperature = value; } }
            string IFormMain.PSUTemperature { set { PSUTemperature = value; } }
            string IFormMain.Status { set { } }
            string IFormMain.NetworkStatus { set { NetworkStatus = value; } }
            bool IFormMain.NetworkConnectionState { set { NetworkConnectionState = value; } }
            string IFormMain.AcquisitionRate { set { AcquisitionRate = value; } }
            /// <summary>
            /// Keeps only the latest error text and drops the caption. It stays null until the
            /// first error, which the silent-port test polls for.
            /// </summary>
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
