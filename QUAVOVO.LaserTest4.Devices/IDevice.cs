using System;
using System.Linq;
using QUAVOVO.LaserTest4.Data;

namespace QUAVOVO.LaserTest4.Devices
{
    /// <summary>
    /// All Devices in the system implement this interface.
    /// </summary>
    public interface IDevice
    {
        #region Methods
        /// <summary>
        /// Connect to this device
        /// </summary>
        void Connect();

        /// <summary>
        /// Disconnect from this device
        /// </summary>
        void Disconnect();

        /// <summary>
        /// Read the updateable properties on this device
        /// </summary>
        void Update();
        #endregion


        #region Properties
        /// <summary>
        /// Get the current connection status of the device
        /// </summary>
        bool IsConnected
        {
            // Implementations may report this from a link they do not own, as with a host-driven
            // client.
            get;
        }

        /// <summary>
        /// Gets the unique identifier of this device
        /// </summary>
        string Id
        {
            get;
        }

        /// <summary>
        /// Gets a property by passing its Id
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        IProperty GetPropertyById(PropertyId id);
        /// <summary>
        /// Overload taking the identifier as text rather than as a PropertyId.
        /// </summary>
        IProperty GetPropertyById(string id);

        /// <summary>
        /// Gets the device info of this device
        /// </summary>
        DeviceInfo Info {get;set;}

        /// <summary>
        /// Gets the device configuration for this device
        /// </summary>
        DeviceConfiguration Configuration { get; }

        #endregion

        #region Events

        /// <summary>
        /// Occurs when a device property value is updated.
        /// </summary>
        event EventHandler<DevicePropertyUpdatedEventArgs> PropertyUpdated;

        /// <summary>
        /// Occurs when the device is updated.
        /// </summary>
        event EventHandler<EventArgs> Updated;

        /// <summary>
        /// Occurs when the device is connected.
        /// </summary>
        event EventHandler<DeviceConnectionEventArgs> Connected;

        /// <summary>
        /// Occurs when the device is disconnected.
        /// </summary>
        event EventHandler Disconnected;


        /// <summary>
        /// Gets a device property from this device
        /// </summary>
        /// <value></value>
        IProperty this[string propertyId]
        {
            // Indexer by property identifier, parallel to GetPropertyById(string).
            get;
        }

        /// <summary>
        /// Enable the device to automatically update itself
        /// </summary>
        bool AutoUpdate { get;set; }

        /// <summary>
        /// Occurs when device data is sent.
        /// </summary>
        event EventHandler<DeviceDataEventArgs> DataSent;

        /// <summary>
        /// Occurs when device data is received;
        /// </summary>
        event EventHandler<DeviceDataEventArgs> DataReceived;

        /// <summary>
        /// Gets communication details for this device
        /// </summary>
        /// <value></value>
        string ConnectionDetails { get; }
        #endregion

        /// <summary>
        /// Raised when the info on the device is changed
        /// </summary>
        event EventHandler<EventArgs> DeviceInfoChanged;

    }
}
