using QUAVOVO.LaserTest4.Data;

namespace QUAVOVO.LaserTest4.Devices.DeviceProperties
{
    /// <summary>
    /// Describes a device property with its communication strings, access flags and owning device.
    /// </summary>
    public interface IDevicePropertyInfo:IPropertyInfo
    {
        /// <summary>
        /// Stores command text under an identifier, read back by GetCommunicationStringById.
        /// </summary>
        void SetCommunicationString(string id, string command);
        string GetCommunicationStringById(string id);

        bool IsReadOnly { get; set; }

        bool IsWriteOnly { get; set; }

        /// <summary>
        /// Marks a property that does not map directly to a device command.
        /// </summary>
        bool IsVirtual { get; set; }

        DeviceInfo DeviceInfo { get; }

        /// <summary>
        /// Returns option based on option id
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        string GetOptionById(string id);
    }
}
