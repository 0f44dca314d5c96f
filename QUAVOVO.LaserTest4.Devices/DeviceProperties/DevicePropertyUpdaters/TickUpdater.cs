namespace QUAVOVO.LaserTest4.Devices.DeviceProperties.DevicePropertyUpdaters
{
    /// <summary>
    /// Ready to update once every given number of ticks (calls to Update).
    /// </summary>
    public class TickUpdater : IDevicePropertyUpdater
    {
        private int ticksBeforeUpdate;
        private int ticks;

        public TickUpdater(int ticksBeforeUpdate)
        {
            this.ticksBeforeUpdate = ticksBeforeUpdate;
        }

        public void Update()
        {
            ticks++;
            if (ticks >= ticksBeforeUpdate)
            {
                ticks = 0;
                IsReadyToUpdate = true;
            }
        }

        public bool IsReadyToUpdate { get; set; }
    }
}
