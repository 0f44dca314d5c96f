using System.ServiceModel;

namespace QUAVOVO.LaserTest4.Services
{
	/// <summary>
	/// Service contract for controlling lasers.
	/// </summary>
	[ServiceContract]
	public interface IDeviceServices
	{
		/// <summary>
		/// Connect a device, as identified by its ID.
		/// </summary>
		/// <param name="deviceId">A string representing the device ID.</param>
		[OperationContract]
		void ConnectDeviceById(string deviceId);
		
		/// <summary>
		/// Disconnect an active device, as identified by its ID.
		/// </summary>
		/// <param name="deviceId">A string representing the device ID.</param>
		[OperationContract]
		void DisconnectDeviceById(string deviceId);

		/// <summary>
		/// Test to see whether a device is connected.
		/// </summary>
		/// <param name="deviceId">A string representing the device ID.</param>
		/// <returns>Returns <code>true</code> if a device is active, <code>false</code> otherwise.</returns>
		[OperationContract]
		bool IsDeviceConnected(string deviceId);

		/// <summary>
		/// Transmit a command to a connected device, expecting a response of the specified number of lines.
		/// </summary>
		/// <param name="deviceId">A string representing the device ID.</param>
		/// <param name="commandText">The command text to send to the device.</param>
		/// <param name="responseLines">The number of expected response lines from the device to this command.</param>
		/// <returns>Returns a string containing the response from the device.</returns>
		[OperationContract]
		string ExecuteCommand(string deviceId, string commandText, int responseLines);
	}

}
