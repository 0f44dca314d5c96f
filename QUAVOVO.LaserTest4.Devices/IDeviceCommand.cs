using QUAVOVO.LaserTest4.Devices.DeviceProperties;

namespace QUAVOVO.LaserTest4.Devices
{
    /// <summary>
    /// A command is an updateable property that can also be run on demand.
    /// </summary>
    public interface IDeviceCommand:IUpdateableProperty
    {
        /// <summary>
        /// Execute this command 
        /// </summary>
        void Execute();
    }
}
