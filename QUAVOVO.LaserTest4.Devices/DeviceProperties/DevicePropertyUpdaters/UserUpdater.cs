namespace QUAVOVO.LaserTest4.Devices.DeviceProperties.DevicePropertyUpdaters
{
    /// <summary>
    /// Never ready by itself: the property is read when a user forces its update or sets
    /// IsReadyToUpdate.
    /// </summary>
    public class UserUpdater : IDevicePropertyUpdater
    {
        public void Update()
        {
        }

        public bool IsReadyToUpdate { get; set; }
    }
}
