/*
 * Runs the host side of a remote session. A ClientSerialDevice with id "Remote1" listens on the
 * view's port for a remote client, and a RemoteDeviceServicesHost is started on the stored
 * incoming connection port. Connection events from both go to the view's terminal and, through
 * AppendToLog, to a log file created at startup. The client blacklist is one comma-separated
 * configuration option, read afresh on each access, so IsClientRefused sees blacklist changes at
 * the next connection attempt. The constructor's Initialise sets up remoteDevice and the log file
 * that the public methods use.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QUAVOVO.LaserTest4.Devices;
using QUAVOVO.LaserTest4.Devices.Client;
using QUAVOVO.LaserTest4.Services;
using System.Timers;
using QUAVOVO.LaserTest4.Devices.Remote;
using System.IO;

namespace QUAVOVO.RemoteLaserControl.Presentation
{
    public class FormRemoteConnectionHostPresenter
    {
        private IFormRemoteConnectionHost view;
        /// <summary>
        /// Registered in DeviceHost and stored as the DefaultDevice, so other presenters reach this
        /// same device through the configuration.
        /// </summary>
        private ClientSerialDevice remoteDevice;
        /// <summary>
        /// The folder comes from the logPath option, and the active file inside it is the one
        /// AppendToLog writes to; CreateNewLogFile replaces that path.
        /// </summary>
        private string logPath;
        private string activeLogFilePath;

        public FormRemoteConnectionHostPresenter(IFormRemoteConnectionHost view)
        {
            this.view = view;
            this.Initialise();
        }

        /// <summary>
        /// The command is logged before it is sent, so it appears in the log even when sending
        /// fails. Any exception is replaced by a fixed error text, and the reply or that text goes
        /// to both the log and the terminal.
        /// </summary>
        public void SendCommand(string commandText)
        {
            string response = string.Empty;

            try 
            {
                this.AppendToLog(commandText);

                remoteDevice.ExecuteCommand(commandText, 100, out response);
            }
            catch 
            {
                response = "Error sending command, connection interrupted!";
            }

            this.UpdateTerminalText(response);
        }

        /// <summary>
        /// Acts only if the device itself reports no connection when the event arrives; the status
        /// then goes back to the waiting message with the listening port.
        /// </summary>
        private void remoteDevice_Disconnected(object sender, EventArgs e)
        {
            if (!this.remoteDevice.IsConnected)
            {
                this.view.RemoteClientConnected = this.remoteDevice.IsConnected;
                this.UpdateTerminalText("<Remote client (" + this.remoteDevice.ConnectionDetails
                    + ") Disconnected: " + DateTime.Now.ToString());
                this.view.Status = "Awaiting Remote client on port: " 
                    + this.remoteDevice.Configuration.GetOption("ListeningPort");
            }
        }

        private void remoteDevice_Connected(object sender, DeviceConnectionEventArgs e)
        {
            if (this.remoteDevice.IsConnected)
            {
                this.view.RemoteClientConnected = this.remoteDevice.IsConnected;
                this.UpdateTerminalText(">Remote client Connected: " + DateTime.Now.ToString()
                    + ". Details: " + e.ConnectionDetails);

                this.view.Status = "Remote device connected! " + e.ConnectionDetails;
            }
        }

        /// <summary>
        /// A formatter name the factory rejects leaves the current formatter in place, because the
        /// assignment happens only after CreateFormatter returns.
        /// </summary>
        public void ChangeCommandFormatter()
        {
            try
            {
                this.remoteDevice.Info.CommandFormatter = CommandStringFormatterFactory.CreateFormatter(
                    this.view.SelectedCommandFormatter);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Asks the client for its firmware version. If DeviceInfoFactory knows that version, it
        /// replaces the MPC6000 info set in CreateRemoteDevice; otherwise the current info stays.
        /// Either outcome is written to the terminal before the control panel opens.
        /// </summary>
        public void ShowControlPanel()
        {
            string detectedFirmwareVersion;
            ((IStringCommandDevice)this.remoteDevice).ExecuteCommand(".FirmwareVersion", out detectedFirmwareVersion);

            DeviceInfo postDetectedInfo = DeviceInfoFactory.GetDeviceInfoFromFirmwareVersion(
                    detectedFirmwareVersion, false);
            if (postDetectedInfo != null)
            {
                this.remoteDevice.Info = postDetectedInfo;
                this.UpdateTerminalText(">Detected Firmware Version: \"" + detectedFirmwareVersion + "\". Switching to: \""
                    + postDetectedInfo.FirmwareVersion + "\".");
            }
            else
            {
                this.UpdateTerminalText(">Unknown firmware version: \"" + detectedFirmwareVersion + "\". Using default: \""
                    + this.remoteDevice.Info.FirmwareVersion + "\".");
            }

            view.ShowControlPanelForm();
        }

        /// <summary>
        /// LockSessionToActiveConnection is reset to False on every start. BlacklistedClients is
        /// given an empty value when missing, so the BlacklistedClients getter never splits a null
        /// string.
        /// </summary>
        private void Initialise()
        {
            ConfigurationService.SetConfigurationOptionById("LockSessionToActiveConnection", "False");

            if (ConfigurationService.GetConfigurationOptionById("BlacklistedClients") == null)
            {
                ConfigurationService.SetConfigurationOptionById("BlacklistedClients", "");
            }

            this.CreateRemoteDevice();
            this.remoteDevice.Connected += new EventHandler<DeviceConnectionEventArgs>(
                this.remoteDevice_Connected);
            this.remoteDevice.Disconnected += new EventHandler(this.remoteDevice_Disconnected);
            // A client on the blacklist is refused each time it tries to connect.
            this.remoteDevice.IsClientRefused = address => this.BlacklistedClients.Contains(address);

            RemoteDeviceServicesHost servicesHost = new RemoteDeviceServicesHost(
                ConfigurationService.GetConfigurationOptionById("IncomingConnectionPort"));
            servicesHost.Start();
            servicesHost.ClientConnected += new EventHandler<ClientConnectedEventArgs>(servicesHost_ClientConnected);
            servicesHost.ClientDisconnected += new EventHandler<EventArgs>(servicesHost_ClientDisconnected);

            this.view.Status = "Awaiting Remote client on port: " 
                + this.remoteDevice.Configuration.GetOption("ListeningPort");
            this.view.RemoteClientConnected = false;

            this.view.BlacklistedClients = this.BlacklistedClients;


            //Start setting up logging functions.
            if (ConfigurationService.GetConfigurationOptionById("logPath") == null)
            {
                // The default folder is stored in the configuration, so later starts read it from
                // there.
                ConfigurationService.SetConfigurationOptionById("logPath", @"C:\Data\Remote Connection Logs");
            }

            this.logPath = ConfigurationService.GetConfigurationOptionById("logPath");

            if (!Directory.Exists(this.logPath))
            {
                Directory.CreateDirectory(this.logPath);
            }

            this.CreateNewLogFile();
        }

        /// <summary>
        /// File.CreateText leaves an empty file at the path, truncating one of the same name.
        /// Failures are ignored, and AppendToLog then fails silently for each line as well.
        /// </summary>
        public void CreateNewLogFile()
        {
            // "HH" is the 24-hour clock, so morning and evening starts get different file names.
            string activeDateTime = DateTime.Now.ToString("yyyyMMdd HHmmss");
            this.activeLogFilePath = Path.Combine(this.logPath,
                "remotelog" + activeDateTime +".log");

            try
            {
                using (StreamWriter fs = File.CreateText(this.activeLogFilePath))
                {
                }
            }
            catch
            {
            }
        }

        private void servicesHost_ClientDisconnected(object sender, EventArgs e)
        {
            this.UpdateTerminalText("<Remote Device link deactivated.");
        }

        private void servicesHost_ClientConnected(object sender, ClientConnectedEventArgs e)
        {
            this.UpdateTerminalText(">Remote Device link activated.");
        }

        /// <summary>
        /// Every terminal line is also logged, with the log written first.
        /// </summary>
        private void UpdateTerminalText(string text)
        {
            this.AppendToLog(text);
            this.view.AddTerminalText(text);
        }

        /// <summary>
        /// Opens the file for each line and appends "dd/MM/yyyy HH:mm:ss,text". Any I/O error drops
        /// the line without notice.
        /// </summary>
        private void AppendToLog(string text)
        {
            try
            {
                using (StreamWriter fs = File.AppendText(this.activeLogFilePath))
                {
                    fs.WriteLine(DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss") + ","
                        + text);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// The listening port is read from the view only here, when the device is created; a later
        /// change in the view does not reach this device.
        /// </summary>
        private void CreateRemoteDevice()
        {
            DeviceConfiguration config = new DeviceConfiguration();
            config.Id = "Remote1";
            config.SetOption("ListeningPort", this.view.ListeningPort);

            // The host always starts with the MPC6000 info. ShowControlPanel may replace it
            // after querying the firmware.
            DeviceInfo info = DeviceInfoFactory.GetDeviceInfoFromModelName("MPC6000");
            this.remoteDevice = new ClientSerialDevice(config, info);
            DeviceHost.Instance.Register(this.remoteDevice);
            ConfigurationService.SetConfigurationOptionById("DefaultDevice", this.remoteDevice.Id);
        }

        public void DisconnectClient()
        {
            this.remoteDevice.DisconnectClient();
        }

        /// <summary>
        /// Stored as text. bool.Parse reads the "True"/"False" form that bool.ToString writes,
        /// including the value Initialise resets it to.
        /// </summary>
        public bool IsSessionLockedToActiveConnection
        {
            get
            {
                return bool.Parse(ConfigurationService.GetConfigurationOptionById("LockSessionToActiveConnection"));
            }
            set
            {
                ConfigurationService.SetConfigurationOptionById("LockSessionToActiveConnection", value.ToString());
            }
        }

        /// <summary>
        /// Returns a new list on every call, so callers may change it without touching the
        /// configuration. An empty option gives a list with one empty string.
        /// </summary>
        public List<string> BlacklistedClients
        {
            get 
            {
                return ConfigurationService.GetConfigurationOptionById("BlacklistedClients").Split(',').ToList();
            }
        }

        /// <summary>
        /// Adds the current client's address, parsed from the connection details, to the blacklist.
        /// </summary>
        public void BlacklistCurrentClient()
        {
            // Takes the second ':'-separated field of ConnectionDetails as the address; details
            // with no ':' make the index throw. Empty stored entries are skipped, and the trimmed
            // new address is added last with no trailing comma, so a stored "a" becomes "a,b". An
            // address that is already listed is added again.
            string clientAddress = this.remoteDevice.ConnectionDetails.Split(':')[1];
            string newClientOptions = string.Empty;

            foreach (string oldClient in this.BlacklistedClients)
            {
                if (oldClient != string.Empty)
                    newClientOptions += oldClient + ",";

            }

            newClientOptions += clientAddress.Trim();
            ConfigurationService.SetConfigurationOptionById("BlacklistedClients", newClientOptions);
            ConfigurationService.Save();

            this.view.BlacklistedClients = this.BlacklistedClients;
        }

        public void RemoveClientFromBlacklist(string clientAddress)
        {
            List<string> remainingClients = this.BlacklistedClients;
            // RemoveAll drops every copy of the exact address. Removing the last one stores an
            // empty string, which the getter reads back as one empty entry.
            remainingClients.RemoveAll(client => client == clientAddress);
            ConfigurationService.SetConfigurationOptionById("BlacklistedClients",
                string.Join(",", remainingClients.ToArray()));
            ConfigurationService.Save();

            this.view.BlacklistedClients = this.BlacklistedClients;
        }
    }
}
