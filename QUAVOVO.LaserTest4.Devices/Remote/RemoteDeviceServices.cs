using System;
using System.ServiceModel;
using QUAVOVO.LaserTest4.Data;
using System.ServiceModel.Channels;

namespace QUAVOVO.LaserTest4.Devices.Remote
{
    /// <summary>
    /// This class communicates with a single remote device server. This class is 
    /// exposed through the RemoteDeviceServicesHost and accessed by other applications
    /// </summary>
    [ServiceBehavior(ConcurrencyMode = ConcurrencyMode.Multiple)]
    public class RemoteDeviceServices : IDeviceServices,IDisposable
    {
        /// <summary>
        /// Static, so one subscription covers every instance WCF creates; the instance is passed as
        /// sender. Calls on one instance may run concurrently.
        /// </summary>
        public static event EventHandler<ClientConnectedEventArgs> ClientConnected;

        public static event EventHandler<EventArgs> ClientDisconnected;
        /// <summary>
        /// Holds the device's AutoUpdate flag from ConnectDeviceById so DisconnectDeviceById can
        /// restore it.
        /// </summary>
        private bool autoUpdateStatus;

        private IRemoteDeviceCallback clientDevice;

        /// <summary>
        /// Initializes a new instance of the <see cref="RemoteDeviceServices"/> class.
        /// </summary>
        public RemoteDeviceServices()
        {
            // OperationContext.Current is set only while WCF is handling a call, so this needs a
            // WCF-created instance.
            RemoteEndpointMessageProperty endpoint =
                OperationContext.Current.IncomingMessageProperties[RemoteEndpointMessageProperty.Name] as RemoteEndpointMessageProperty;
            Console.WriteLine(string.Format("{0}",endpoint.Address));
            if(ClientConnected!=null)
            ClientConnected(this,new ClientConnectedEventArgs(endpoint.Address,endpoint.Port.ToString()));
        }

        /// <summary>
        /// Creates a connection with the named device
        /// </summary>
        /// <param name="deviceId">The device id of the device that will be opened</param>
        public void ConnectDeviceById(string deviceId)
        {
            try
            {
                // The callback channel is kept so DisconnectClient can reach this client later.
                clientDevice = OperationContext.Current.GetCallbackChannel<IRemoteDeviceCallback>();
                IDevice dev;
                dev = DeviceHost.Instance.GetDeviceById(deviceId);
                autoUpdateStatus = dev.Info.AutoUpdate;
                // Auto-update is off while a remote client drives the device.
                dev.Info.AutoUpdate = false;
                if (!dev.IsConnected)
                {
                    dev.Connect();
                }
            }
            catch (ArgumentOutOfRangeException ex)
            {
                throw ex; // Cannot find device with that id
            }
            catch (Exception ex)
            {
                throw ex;
            }           
        }

        /// <summary>
        /// Disconnects the named device, if it is currrently connected. Throws an error if it isnt
        /// </summary>
        /// <param name="deviceId">the device id of the device we want to disconnect</param>
        public void DisconnectDeviceById(string deviceId)
        {
            try
            {
                IDevice dev;
                dev = DeviceHost.Instance.GetDeviceById(deviceId);
                // Any failure here, including one from Disconnect itself, comes out as
                // ArgumentOutOfRangeException.
                dev.Disconnect();
                // Without an earlier ConnectDeviceById on this instance, this sets AutoUpdate to
                // false.
                dev.Info.AutoUpdate = autoUpdateStatus;
                clientDevice = null;
            }
            catch
            {
                throw new ArgumentOutOfRangeException("The Device could not be found");
            }
        }

        /// <summary>
        /// Returns the connected status for a named device.
        /// </summary>
        /// <param name="deviceId">the device id of the device we want to check</param>
        /// <returns>true if the device is currently connected, false if its not</returns>
        public bool IsDeviceConnected(string deviceId)
        {
            try
            {
                return DeviceHost.Instance.GetDeviceById(deviceId).IsConnected;
            }
            catch
            {
                throw new ArgumentOutOfRangeException("The Device could not be found");
            }
        }

        /// <summary>
        /// Executes the given command on a named device and returns the response.
        /// </summary>
        /// <remarks>
        /// Only works for StringCommandDevices.
        /// </remarks>
        /// <param name="deviceId">the device id of the device to open</param>
        /// <param name="commandText">the command you want to exectute</param>
        /// <param name="responseLines">how many lines to expect in a response. -1 if we dont expect one.</param>
        /// <param name="applyCommandFormatting">Whether to apply format strings to the command first</param>
        /// <returns>The device's response to the command executed.</returns>
        public string ExecuteCommand(string deviceId, string commandText, int responseLines, bool applyCommandFormatting)
        {
            // The cast runs before the special names are checked, so even ".ModelName" throws
            // InvalidCastException for devices that are not StringCommandDevice.
            StringCommandDevice device = (StringCommandDevice)DeviceHost.Instance.GetDeviceById(deviceId);
            // Check for model name
            if (commandText == ".ModelName")
            {
                // ".ModelName" and ".Firmware" are answered from the device info without sending
                // anything to the device.
                return device.Info.ModelName;
            }
            // check for firmaware
            if (commandText == ".Firmware")
            {
                return device.Info.FirmwareVersion;
            }
            string response;
            // On failure the literal "Error!" is returned, which cannot be told apart from a
            // device reply with the same text.
            return (device.ExecuteCommand(commandText, responseLines, applyCommandFormatting, out response)) ? response : "Error!"; 
        }

        /// <summary>
        /// Force the client to disconnect
        /// </summary>
        public void DisconnectClient()
        {
            try
            {
                // All exceptions are swallowed, including the one raised when no callback channel
                // has been captured yet.
                clientDevice.Disconnect();
            }
            catch { }
        }

        /// <summary>
        /// Performs any cleanup for this instance
        /// </summary>
        public void Dispose()
        {
            // WCF calls Dispose on an IDisposable service instance when it releases it, so this
            // reports the client leaving.
            if (ClientDisconnected != null) ClientDisconnected(this, new EventArgs());
        }
    }
}
