/*
 * Defines a WCF duplex service that needs a session, for working with devices by id: connecting,
 * disconnecting, querying connection state and running commands.
 */
using System.ServiceModel;
using QUAVOVO.LaserTest4.Data;

namespace QUAVOVO.LaserTest4.Devices.Remote
{
    [ServiceContract(SessionMode = SessionMode.Required, CallbackContract=typeof(IRemoteDeviceCallback))]
    public interface IDeviceServices
    {
        [OperationContract]
        void ConnectDeviceById(string deviceId);

        [OperationContract]
        void DisconnectDeviceById(string deviceId);

        [OperationContract]
        bool IsDeviceConnected(string deviceId);

        /// <summary>
        /// The response text comes back as the return value, not as an out parameter with a success
        /// flag as in IStringCommandDevice.
        /// </summary>
        [OperationContract]
        string ExecuteCommand(string deviceId, string commandText, int responseLines, bool applyCommandFormatting);
    }
}
