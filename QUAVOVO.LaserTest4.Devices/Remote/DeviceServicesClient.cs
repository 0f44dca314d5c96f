/*
 * A WCF duplex client for the device service. Each operation passes its arguments to the channel
 * and returns the service's answer. Calls that the service makes back to the client go to the
 * object wrapped in the InstanceContext passed to the constructor.
 */
using System.ServiceModel;
using System.ServiceModel.Channels;

namespace QUAVOVO.LaserTest4.Devices.Remote
{
    public class DeviceServicesClient : DuplexClientBase<IDeviceServices>, IDeviceServices
    {
        public DeviceServicesClient(InstanceContext callbackInstance, Binding binding, EndpointAddress remoteAddress)
            : base(callbackInstance, binding, remoteAddress)
        {
        }

        public void ConnectDeviceById(string deviceId)
        {
            Channel.ConnectDeviceById(deviceId);
        }

        public void DisconnectDeviceById(string deviceId)
        {
            Channel.DisconnectDeviceById(deviceId);
        }

        public bool IsDeviceConnected(string deviceId)
        {
            return Channel.IsDeviceConnected(deviceId);
        }

        /// <summary>
        /// responseLines and applyCommandFormatting are passed through unchanged for the remote
        /// side to use.
        /// </summary>
        public string ExecuteCommand(string deviceId, string commandText, int responseLines, bool applyCommandFormatting)
        {
            return Channel.ExecuteCommand(deviceId, commandText, responseLines, applyCommandFormatting);
        }
    }
}
