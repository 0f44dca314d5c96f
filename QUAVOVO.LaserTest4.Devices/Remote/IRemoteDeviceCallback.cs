/*
 * Lets the device service call Disconnect on a remote client.
 */
using System.ServiceModel;

namespace QUAVOVO.LaserTest4.Devices.Remote
{
    internal interface IRemoteDeviceCallback
    {
        [OperationContract]
        void Disconnect();
    }
}
