using System.ServiceModel;

namespace QUAVOVO.LaserTest4.Devices.Client
{
    /// <summary>
    /// Called by the service on the connected client, which runs the command and returns its
    /// response.
    /// </summary>
    internal interface IClientDeviceCallback
    {
        /// <summary>
        /// Sends a command to the client
        /// </summary>
        /// <param name="command"></param>
        /// <param name="responseLines"></param>
        /// <param name="response"></param>
        /// <returns></returns>
        [OperationContract]
        bool ExecuteCommand(string command, int responseLines, out string response);
    }
}
