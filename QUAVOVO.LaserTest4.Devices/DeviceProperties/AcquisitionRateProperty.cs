/*
 * Measures how often Update is called and publishes that rate in hertz through a wrapped numeric
 * property. Each call counts one tick, and a stopwatch times a window of maxTicks intervals. When
 * the window closes, the average time per tick becomes the new value and Updated is raised. Id,
 * Info, Value and the string methods pass straight through to the wrapped NumericDeviceProperty.
 */
using System;
using System.Diagnostics;
using QUAVOVO.LaserTest4.Data;

namespace QUAVOVO.LaserTest4.Devices.DeviceProperties
{
    public class AcquisitionRateProperty : IProperty, IUpdateableProperty
    {
        private NumericDeviceProperty property;

        /// <summary>
        /// Times the current window; Update starts it on the first call and restarts it each time a
        /// rate is produced.
        /// </summary>
        private Stopwatch updateTimer = new Stopwatch();
        /// <summary>
        /// Calls counted in the current window: the first call brings it from 0 to 1, and the call
        /// after it reaches maxTicks closes the window.
        /// </summary>
        private int ticks;
        private const int maxTicks = 50;

        public AcquisitionRateProperty(DeviceInfo di)
        {
            var info = new DevicePropertyInfo<Single>(di, new PropertyId("AcquisitionRate"), "", "Acquisition Rate", "The acqusition rate of the device", "0.0", "Hz", null, DevicePropertyType.Numeric, false, true);
            property = new NumericDeviceProperty(info, DevicePropertyUpdaterFactory.CreatePropertyUpdater("ticker", maxTicks));      
        }

        #region IProperty Members

        public PropertyId Id
        {
            get
            {
                return property.Id;
            }
            set
            {
                property.Id = value;
            }
        }

        public IPropertyInfo Info
        {
            get
            {
                return property.Info;
            }
            set
            {
                property.Info = value;
            }
        }

        public string GetValueAsString()
        {
            return property.GetValueAsString();
        }

        public string GetValueAsString(bool formatted)
        {
            return property.GetValueAsString(formatted);
        }

        public string GetValueAsString(bool formatted, bool units)
        {
            return property.GetValueAsString(formatted, units);
        }

        #endregion

        #region IProperty Members

        public object Value
        {
            get
            {
                return property.Value;
            }
            set
            {
                property.Value = value;
            }
        }

        #endregion

        #region IUpdateableProperty Members

        /// <summary>
        /// forceUpdate is not consulted, so every call counts as one tick whatever the caller asks.
        /// </summary>
        public void Update(Device device, bool forceUpdate)
        {
            if (!updateTimer.IsRunning)
            {
                updateTimer.Start();
            }
            if (ticks == maxTicks)
            {
                updateTimer.Stop();
                // Average milliseconds per tick, turned into calls per second; for example 50
                // ticks over 1000 ms gives 1000 / (1000 / 50) = 50 Hz.
                property.Value = (1000f / ((float)updateTimer.Elapsed.TotalMilliseconds / maxTicks));
                updateTimer.Reset();
                updateTimer.Start();
                // This tick starts the next window, as the first tick started the first one.
                ticks = 1;
                if (Updated != null)
                {
                    Updated(this, new EventArgs());
                }
            }
            else
            {
                ticks++;
            }
        }

        public event EventHandler<EventArgs> Updated;

        #endregion
    }
}
