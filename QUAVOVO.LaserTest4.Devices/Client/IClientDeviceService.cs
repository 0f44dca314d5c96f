/*
 * Defines a WCF duplex contract that needs a session: clients subscribe or unsubscribe, and the
 * service calls back through IClientDeviceCallback.
 */
using System.ServiceModel;

namespace QUAVOVO.LaserTest4.Devices.Client
{
    [ServiceContract(SessionMode = SessionMode.Required,CallbackContract=typeof(IClientDeviceCallback))]
    public interface IClientDeviceService
    {
        [OperationContract]
        bool Subscribe();

        [OperationContract]
        bool Unsubscribe();
    }
}
