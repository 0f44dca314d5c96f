namespace QUAVOVO.LaserTest4.Devices.DeviceProperties
{
    /// <summary>
    /// The update contract for classes which update device properties
    /// </summary>
    public interface IDevicePropertyUpdater
    {
        /// <summary>
        /// Initiate the updater into update mode
        /// </summary>
        void Update();

        /// <summary>
        /// Tells callers whether Update may run now.
        /// </summary>
        bool IsReadyToUpdate { get; set; }
    }
}
