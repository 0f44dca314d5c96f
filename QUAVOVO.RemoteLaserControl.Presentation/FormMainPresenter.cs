using System;
using System.Globalization;
using System.Threading;
using QUAVOVO.LaserTest4.Data;
using QUAVOVO.LaserTest4.Devices;
using QUAVOVO.LaserTest4.Devices.Remote;
using QUAVOVO.LaserTest4.Services;

namespace QUAVOVO.RemoteLaserControl.Presentation
{
    /// <summary>
    /// Presenter for the main window. It works on the default device, binding again whenever the
    /// configuration is saved, connects it off the UI thread, shows its information and live
    /// values, and sends the user's changes to it. With incoming connections allowed it also
    /// serves the local laser to another copy of the program.
    /// </summary>
    public class FormMainPresenter
    {
        private IFormMain view;
        private IDevice device;
        private RemoteDeviceServicesHost incomingConnectionsHost;
        private string incomingConnectionPort;
        private bool isViewConfigured;
        private bool isClientToBeDisconnected;
        private bool? isInPowerMode;

        public FormMainPresenter(IFormMain view)
        {
            this.view = view;
        }

        /// <summary>
        /// Called once the window is shown. With no default device, as on a first run, the options
        /// open first and the device is bound when they are saved. (A remote host's control panel
        /// has its default device before any configuration file exists.)
        /// </summary>
        public void Initialise()
        {
            ConfigurationService.Updated += new EventHandler<EventArgs>(ConfigurationService_Updated);
            view.ConnectionState = false;

            BindDevice();
            if (device == null)
            {
                view.Status = "Please choose the connection options.";
                view.ShowOptionsForm();
            }
        }

        private void ConfigurationService_Updated(object sender, EventArgs e)
        {
            if (device == null || !device.IsConnected)
            {
                BindDevice();
            }
        }

        private void BindDevice()
        {
            if (device != null)
            {
                device.Connected -= device_Connected;
                device.Disconnected -= device_Disconnected;
            }

            try
            {
                device = DeviceHost.Instance.GetDeviceById(ConfigurationService.GetConfigurationOptionById("DefaultDevice"));
            }
            catch (ArgumentOutOfRangeException)
            {
                // Thrown for no default device as well as for an unknown one.
                device = null;
                view.ConnectionControlsEnabled = false;
                view.Status = "No device is configured. Please check the options.";
                return;
            }

            device.Connected += new EventHandler<DeviceConnectionEventArgs>(device_Connected);
            device.Disconnected += new EventHandler(device_Disconnected);
            view.ConnectionControlsEnabled = true;
            view.Status = device.IsConnected ? device.ConnectionDetails : "Not Connected.";
            isViewConfigured = false;
            view.ConnectionState = device.IsConnected;

            StartIncomingConnections();
        }

        /// <summary>
        /// Serves the local laser to another copy of the program when the options allow it.
        /// </summary>
        private void StartIncomingConnections()
        {
            bool allow = ConfigurationService.GetConfigurationOptionById("AllowIncomingConnections") == bool.TrueString;
            string port = ConfigurationService.GetConfigurationOptionById("IncomingConnectionPort");

            if (!allow || port != incomingConnectionPort)
            {
                stopIncomingConnections();
            }

            if (allow && incomingConnectionsHost == null)
            {
                incomingConnectionPort = port;
                incomingConnectionsHost = new RemoteDeviceServicesHost(port);
                incomingConnectionsHost.ClientConnected += new EventHandler<ClientConnectedEventArgs>(incomingConnectionsHost_ClientConnected);
                incomingConnectionsHost.ClientDisconnected += new EventHandler<EventArgs>(incomingConnectionsHost_ClientDisconnected);
                incomingConnectionsHost.Start();
            }
        }

        private void stopIncomingConnections()
        {
            if (incomingConnectionsHost != null)
            {
                incomingConnectionsHost.Stop();
                incomingConnectionsHost = null;
                incomingConnectionsHost_ClientDisconnected(this, EventArgs.Empty);
            }
        }

        private void incomingConnectionsHost_ClientConnected(object sender, ClientConnectedEventArgs e)
        {
            view.NetworkStatus = "Remote user connected: " + e.Address;
            view.NetworkConnectionState = true;
        }

        private void incomingConnectionsHost_ClientDisconnected(object sender, EventArgs e)
        {
            view.NetworkStatus = string.Empty;
            view.NetworkConnectionState = false;
        }

        private void device_Connected(object sender, DeviceConnectionEventArgs e)
        {
            isViewConfigured = false;
            view.ConnectionState = true;
            view.Status = e.ConnectionDetails;
        }

        private void device_Disconnected(object sender, EventArgs e)
        {
            isInPowerMode = null;
            view.ConnectionState = false;
            view.Status = "Not Connected.";
        }

        /// <summary>
        /// Connects on a worker thread, so a laser that is slow to answer doesn't stop the window,
        /// or disconnects.
        /// </summary>
        public void ChangeConnectionState()
        {
            if (device == null)
            {
                return;
            }

            if (device.IsConnected)
            {
                disconnect();
                if (isClientToBeDisconnected)
                {
                    // The laser goes first, so the remote user's answer, which disconnects it
                    // through the service, finds nothing to do; the window doesn't wait for it.
                    isClientToBeDisconnected = false;
                    Thread disconnectClientThread = new Thread(incomingConnectionsHost.DisconnectClient);
                    disconnectClientThread.IsBackground = true;
                    disconnectClientThread.Start();
                }
            }
            else
            {
                Thread connectThread = new Thread(connect);
                connectThread.IsBackground = true;
                connectThread.Start();
            }
        }

        private void connect()
        {
            try
            {
                device.Connect();

                // Like the autodetect in the options, any answer to an empty command shows that a
                // laser is there.
                string response;
                if (!((IStringCommandDevice)device).ExecuteCommand(string.Empty, out response) || response == string.Empty)
                {
                    device.Disconnect();
                    throw new Exception("The laser did not answer. Please check the connection options.");
                }
            }
            catch (Exception e)
            {
                view.ConnectionState = false;
                view.Status = "Not Connected.";
                view.ShowError("Connection Error", e.Message + (e.InnerException != null ? Environment.NewLine + e.InnerException.Message : string.Empty));
            }
        }

        /// <summary>
        /// Called when the window closes: disconnects the device, stops serving it and stops
        /// following the configuration.
        /// </summary>
        public void Disconnect()
        {
            ConfigurationService.Updated -= ConfigurationService_Updated;
            stopIncomingConnections();
            if (device != null)
            {
                device.Connected -= device_Connected;
                device.Disconnected -= device_Disconnected;
            }
            disconnect();
        }

        private void disconnect()
        {
            try
            {
                if (device != null && device.IsConnected)
                {
                    device.Disconnect();
                }
            }
            catch (Exception e)
            {
                view.ShowError("Disconnection Error", e.Message);
            }
        }

        /// <summary>
        /// Called on each tick of the window's timer while connected. A device that doesn't poll
        /// itself (a remote client's laser, or the local laser while a remote user has it) has its
        /// properties updated here.
        /// </summary>
        public void UpdateView()
        {
            if (device == null || !device.IsConnected)
            {
                return;
            }

            if (!device.AutoUpdate)
            {
                foreach (IProperty p in device.Info.Properties)
                {
                    ((IUpdateableProperty)p).Update((Device)device, false);
                }
            }

            if (!isViewConfigured)
            {
                isViewConfigured = true;
                configureView();
            }

            if (device["LaserEnable"] != null)
            {
                view.LaserEnableState = (bool)device["LaserEnable"].Value;
            }
            if (device["ShutterOpen"] != null)
            {
                view.IsShutterOpen = (bool)device["ShutterOpen"].Value;
            }
            if (device["PowerMode"] != null && isInPowerMode != (bool)device["PowerMode"].Value)
            {
                bool powerMode = (bool)device["PowerMode"].Value;
                isInPowerMode = powerMode;
                view.IsInPowerMode = powerMode;
                view.IsInCurrentMode = !powerMode;
            }
            if (device["Power"] != null && device["PowerSetpoint"] != null)
            {
                view.SetPowerValues((float)device["Power"].Value, (float)device["PowerSetpoint"].Value, device["PowerSetpoint"].GetValueAsString(true));
            }
            if (device["Current"] != null && device["CurrentSetpoint"] != null)
            {
                view.SetCurrentValues((float)device["Current"].Value, (float)device["CurrentSetpoint"].Value, device["CurrentSetpoint"].GetValueAsString(true));
            }
            if (device["LaserTemperature"] != null)
            {
                view.HeadTemperature = device["LaserTemperature"].GetValueAsString(true, true);
                view.HeadTemperatureValue = (float)device["LaserTemperature"].Value;
            }
            if (device["PSUTemperature"] != null)
            {
                view.PSUTemperature = device["PSUTemperature"].GetValueAsString(true, true);
                view.PSUTemperatureValue = (float)device["PSUTemperature"].Value;
            }
            if (device["AcquisitionRate"] != null)
            {
                view.AcquisitionRate = device["AcquisitionRate"].GetValueAsString(true, true);
            }
            if (device["LaserTime"] != null)
            {
                view.LaserTime = device["LaserTime"].GetValueAsString(true, true);
            }
        }

        /// <summary>
        /// Shows the laser's information and enables the controls that its definition offers.
        /// </summary>
        private void configureView()
        {
            foreach (string id in new string[] { "LaserType", "SerialNumber", "PSUType", "FirmwareVersion", "CalibrationDate" })
            {
                if (device[id] != null)
                {
                    ((IUpdateableProperty)device[id]).Update((Device)device, true);
                }
            }
            view.LaserType = getText("LaserType", string.Empty);
            view.SerialNumber = getText("SerialNumber", string.Empty);
            view.PSUType = getText("PSUType", device.Info.ModelName);
            view.FirmwareVersion = getText("FirmwareVersion", device.Info.FirmwareVersion);
            view.CalibrationDate = getText("CalibrationDate", string.Empty);

            view.LaserTypeControlsEnabled = device["LaserType"] != null;
            view.LaserSerialControlsEnabled = device["SerialNumber"] != null;
            view.FirmwareControlEnabled = device["FirmwareVersion"] != null;
            view.CalDateControlEnabled = device["CalibrationDate"] != null;
            view.TimerControlsEnabled = device["LaserTime"] != null;
            view.ShutterControlsEnabled = device["ShutterOpen"] != null;
            view.ControlModeControlsEnabled = device["PowerMode"] != null;
            view.PowerControlsEnabled = device["PowerSetpoint"] != null;
            view.HeadTempControlsEnabled = device["LaserTemperature"] != null;
            view.PSUTempControlsEnabled = device["PSUTemperature"] != null;

            IProperty power = device["PowerSetpoint"];
            if (power != null)
            {
                view.SetPowerValueOptions(power.Info.Format, power.Info.Unit, PowerLimit);
            }
            IProperty current = device["CurrentSetpoint"];
            if (current != null)
            {
                view.SetCurrentValueOptions(current.Info.Format, current.Info.Unit, current.Info.Limits != null ? current.Info.Limits.Max : 100f);
            }
            PropertyLimits limits = device["LaserTemperature"] != null ? device["LaserTemperature"].Info.Limits : null;
            if (limits != null)
            {
                view.SetHeadTemperatureLimits(limits.Max, limits.Min, limits.LowWarning, limits.HighWarning, limits.Low, limits.High);
            }
            limits = device["PSUTemperature"] != null ? device["PSUTemperature"].Info.Limits : null;
            if (limits != null)
            {
                view.SetPSUTemperatureLimits(limits.Max, limits.Min, limits.LowWarning, limits.HighWarning, limits.Low, limits.High);
            }
        }

        private string getText(string propertyId, string textWhenMissing)
        {
            return device[propertyId] != null ? device[propertyId].GetValueAsString(true, true) : textWhenMissing;
        }

        /// <summary>
        /// The power limit in mW. The options store it as mW from 50 up and as W below 50.
        /// </summary>
        private float PowerLimit
        {
            get
            {
                float limit;
                if (!float.TryParse(ConfigurationService.GetConfigurationOptionById("PowerLimit"), NumberStyles.Float, CultureInfo.InvariantCulture, out limit))
                {
                    return 2000f;
                }
                return limit >= 50 ? limit : limit * 1000f;
            }
        }

        /// <summary>
        /// Puts the laser in power mode with the given power setpoint, which the power limit
        /// bounds.
        /// </summary>
        public void SetPower(string value)
        {
            float power;
            if (!tryParseSetpoint(value, "Invalid Power", out power))
            {
                return;
            }
            if (power > PowerLimit)
            {
                view.ShowError("Invalid Power", "The power can't be set above the power limit of " + PowerLimit + "mW.");
                return;
            }
            setSetpoint("PowerSetpoint", power, true);
        }

        /// <summary>
        /// Puts the laser in current mode with the given current setpoint.
        /// </summary>
        public void SetCurrent(string value)
        {
            float current;
            if (tryParseSetpoint(value, "Invalid Current", out current))
            {
                setSetpoint("CurrentSetpoint", current, false);
            }
        }

        /// <summary>
        /// Reads a number typed in either the invariant or the user's culture, or shows the error
        /// under the given caption.
        /// </summary>
        private bool tryParseSetpoint(string value, string errorCaption, out float setpoint)
        {
            if (float.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out setpoint) || float.TryParse(value, out setpoint))
            {
                return true;
            }
            view.ShowError(errorCaption, "\"" + value + "\" is not a number.");
            return false;
        }

        private void setSetpoint(string setpointId, float value, bool powerMode)
        {
            if (device == null || device[setpointId] == null)
            {
                return;
            }
            if (device["PowerMode"] != null)
            {
                device["PowerMode"].Value = powerMode;
            }
            device[setpointId].Value = value;
        }

        public void ChangeLaserEnableState()
        {
            toggle("LaserEnable");
        }

        public void ChangeShutterState()
        {
            toggle("ShutterOpen");
        }

        private void toggle(string propertyId)
        {
            if (device != null && device[propertyId] != null)
            {
                device[propertyId].Value = !(bool)device[propertyId].Value;
            }
        }

        /// <summary>
        /// Runs the definition's SaveSettings command at the device's next update.
        /// </summary>
        public void SaveSettingsToDevice()
        {
            IDeviceCommand saveSettings = device == null ? null : device["SaveSettings"] as IDeviceCommand;
            if (saveSettings == null)
            {
                view.ShowError("Save Settings", "This laser can't save its settings.");
                return;
            }
            saveSettings.Execute();
            view.Status = "Settings saved to the laser.";
        }

        /// <summary>
        /// Disconnects the remote user of the local laser once the window's ChangeConnectionState,
        /// which follows, has disconnected the laser.
        /// </summary>
        public void KillClientConnection()
        {
            isClientToBeDisconnected = incomingConnectionsHost != null;
        }
    }
}
