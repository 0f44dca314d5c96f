/*
 * Binds a terminal view to the device named by the DefaultDevice option in DeviceHost, and rebinds
 * whenever ConfigurationService raises Updated. Text starting with "." reads a device property by
 * name and shows its value at once. Other text is placed in the device's "UserCommand" entry and
 * executed, and the reply arrives through that entry's Updated event. The Connected and
 * Disconnected events keep the view's connection state current.
 */
using System;
using System.Linq;
using QUAVOVO.LaserTest4.Devices;
using QUAVOVO.LaserTest4.Services;
using QUAVOVO.LaserTest4.Data;

namespace QUAVOVO.RemoteLaserControl.Presentation
{
    public class FormTerminalPresenter : IDisposable
    {
        private IFormTerminal view;
        private IStringCommandDevice device;
        /// <summary>
        /// The device's "UserCommand" entry; its Updated event carries the command replies.
        /// </summary>
        private IUserDeviceCommand userCommand;

        public FormTerminalPresenter(IFormTerminal view)
        {
            this.view = view;
            // A static event keeps this presenter referenced until Dispose removes the handler.
            ConfigurationService.Updated += new EventHandler<EventArgs>(ConfigurationService_Updated);
            Initialise();
        }

        private void Initialise()
        {
            // Unsubscribes from the previous device and its command before rebinding, so events
            // are not handled twice after a configuration update.
            if (device != null)
            {
                this.device.Connected -= device_Connected;
                this.device.Disconnected -= device_Disconnected;
                this.userCommand.Updated -= userCommand_Updated;
            }

            // The casts require the default device to support string commands and to have a
            // "UserCommand" entry; otherwise they throw here.
            this.device = (IStringCommandDevice)DeviceHost.Instance.GetDeviceById(
                ConfigurationService.GetConfigurationOptionById("DefaultDevice"));

            this.device.Connected += new EventHandler<DeviceConnectionEventArgs>(device_Connected);
            this.device.Disconnected += new EventHandler(device_Disconnected);
            
            this.userCommand = (IUserDeviceCommand)this.device["UserCommand"];
            this.userCommand.Updated += new EventHandler<EventArgs>(userCommand_Updated);
            view.ConnectionState = this.device.IsConnected;
        }

        void userCommand_Updated(object sender, EventArgs e)
        {
            // The sender is the command entry, whose Value holds the latest reply as a string.
            view.Response = (string)((IProperty)sender).Value;
        }

        void ConfigurationService_Updated(object sender, EventArgs e)
        {
            Initialise();
        }

        void device_DataSent(object sender, DeviceDataEventArgs e)
        {
            view.Response = e.Data;
        }

        void device_DataReceived(object sender, DeviceDataEventArgs e)
        {
            view.Response = e.Data;
        }

        void device_Disconnected(object sender, EventArgs e)
        {
            view.ConnectionState = this.device.IsConnected;
        }

        void device_Connected(object sender, DeviceConnectionEventArgs e)
        {
            view.ConnectionState = this.device.IsConnected;
        }

        /// <summary>
        /// For example ".X" updates the property named "X" from the device and shows its value,
        /// while "X" without the dot is run as a raw command. An empty string takes the raw-command
        /// path, and any exception shows "Error sending command." instead.
        /// </summary>
        public void SendCommand(string commandText)
        {
            try
            {
                if (commandText.Length > 0 && commandText[0] == '.')
                {
                    //Must be a property - get the LaserTest4 Present value from the 
                    //propert.
                    var property = this.device[commandText.TrimStart('.')];

                    ((IUpdateableProperty)property).Update((Device)this.device, true);

                    this.view.Response = property.GetValueAsString(true, true);
                }
                else
                {
                    this.userCommand.CommandText = commandText;
                    this.userCommand.Execute();
                }
            }
            catch
            {
                this.view.Response = "Error sending command.";
            }
        }

        /// <summary>
        /// Removes the same handlers Initialise attached, so neither the static event nor the
        /// device keeps holding this presenter.
        /// </summary>
        public void Dispose()
        {
            ConfigurationService.Updated -= ConfigurationService_Updated;
            this.device.Connected -= device_Connected;
            this.device.Disconnected -= device_Disconnected;
            this.userCommand.Updated -= userCommand_Updated;
        }
    }
}
