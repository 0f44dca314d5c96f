namespace QUAVOVO.LaserTest4.Devices.DeviceProperties.DevicePropertyUpdaters
{
    /// <summary>
    /// The updater of a property whose definition names none: it never makes the property ready,
    /// so it is read only when its update is forced.
    /// </summary>
    public class BlankPropertyUpdater : IDevicePropertyUpdater
    {
        public void Update()
        {
        }

        public bool IsReadyToUpdate { get; set; }
    }
}
