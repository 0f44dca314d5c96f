using System;
using System.Diagnostics;

namespace QUAVOVO.LaserTest4.Devices.DeviceProperties.DevicePropertyUpdaters
{
    /// <summary>
    /// Ready to update at the first tick and then each time the given time has passed.
    /// </summary>
    public class TimerUpdater : IDevicePropertyUpdater
    {
        private TimeSpan timeBeforeUpdate;
        private Stopwatch stopwatch = new Stopwatch();

        public TimerUpdater(TimeSpan timeBeforeUpdate)
        {
            this.timeBeforeUpdate = timeBeforeUpdate;
        }

        public void Update()
        {
            if (!stopwatch.IsRunning || stopwatch.Elapsed >= timeBeforeUpdate)
            {
                stopwatch.Restart();
                IsReadyToUpdate = true;
            }
        }

        public bool IsReadyToUpdate { get; set; }
    }
}
