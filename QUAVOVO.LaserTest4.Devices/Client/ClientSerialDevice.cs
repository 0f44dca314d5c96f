using System;
using System.Linq;
using System.ServiceModel;

namespace QUAVOVO.LaserTest4.Devices.Client
{
    /// <summary>
    /// Serial Menu5 device using a host client
    /// </summary>
    public class ClientSerialDevice:StringCommandDevice
    {
        /// <summary>
        /// Created and started in the constructor, so the device listens for a client from the
        /// moment it is built; connection state follows this host.
        /// </summary>
        private ClientDeviceHost clientDeviceHost;

        /// <summary>
        /// Initializes a new instance of the <see cref="ClientSerialDevice"/> class.
        /// </summary>
        /// <param name="deviceOptions">The device options.</param>
        /// <param name="deviceInfo">The device info.</param>
        public ClientSerialDevice(DeviceConfiguration deviceOptions, DeviceInfo deviceInfo)
            : base(deviceOptions, deviceInfo)
        {
            // Reads the "ListeningPort" option from the device configuration.
            clientDeviceHost = new ClientDeviceHost(deviceOptions.GetOption("ListeningPort"));
            clientDeviceHost.ClientDeviceConnected += new EventHandler(clientDeviceHost_ClientDeviceConnected);
            clientDeviceHost.ClientDeviceDisconnecting += new EventHandler(clientDeviceHost_ClientDeviceDisconnecting);
            clientDeviceHost.Start();

            //never attempt to update this device automatically, as it requires a high network bandwidth
            AutoUpdate = false;
        }

        /// <summary>
        /// The host signals before the client goes away, so the device disconnects while the client
        /// is still attached.
        /// </summary>
        void clientDeviceHost_ClientDeviceDisconnecting(object sender, EventArgs e)
        {
            Disconnect(true);
        }

        /// <summary>
        /// A client attaching to the host is what connects this device; connectDevice does no work
        /// of its own.
        /// </summary>
        void clientDeviceHost_ClientDeviceConnected(object sender, EventArgs e)
        {
            Connect();
        }



        #region IStringCommandDevice Members

        /// <summary>
        /// Executes the command.
        /// </summary>
        /// <param name="command">The command.</param>
        /// <param name="responseLines">The response lines.</param>
        /// <param name="response">The response.</param>
        /// <returns></returns>
        public override bool ExecuteCommand(string command, int responseLines, bool applyCommandFormatting, out string response)
        {
            // DataSent reports the command as passed in, before any formatting is applied.
            raiseDataSentEvent(command);

            //format command if necessary
            if (applyCommandFormatting)
            {
                // The result of TryFormat is not checked, so the command in its out value is what
                // gets sent.
                Info.CommandFormatter.TryFormat(command, out command);
            }

            // The call goes to whichever client is attached to the host.
            bool success = clientDeviceHost.ExecuteCommand(command, responseLines, out response);

            // DataReceived is raised only on success, so a failed command reports nothing
            // received.
            if (success)
            {
                raiseDataReceivedEvent(response);
            }

            return success;
        }
        #endregion

        #region Device Implementation
        protected override void initialise()
        {
            
        }

        protected override void connectDevice()
        {
            //nothing to do, connections are controlled by clients
        }

        protected override void disconnectDevice()
        {
            //nothing to do
            //connections are controlled by clients
        }

        /// <summary>
        /// Decides from a client's address whether the host refuses it when it subscribes.
        /// </summary>
        public Predicate<string> IsClientRefused
        {
            set { clientDeviceHost.IsClientRefused = value; }
        }

        /// <summary>
        /// Disconnect the client host from the current client
        /// </summary>
        public void DisconnectClient()
        {
            clientDeviceHost.DisconnectClient();
        }

        #endregion

        #region Client Device Host
        /// <summary>
        /// Gets the device connection status
        /// </summary>
        public override bool IsConnected
        {
            get
            {
                // The null check covers reads made before the constructor has assigned the host.
                return clientDeviceHost != null && clientDeviceHost.IsConnected;
            }
        }


#endregion

        public override string ConnectionDetails
        {
            get 
            { 
                // No null check here, unlike IsConnected.
                return clientDeviceHost.ConnectionDetails; 
            }
        }

        
    }

}
