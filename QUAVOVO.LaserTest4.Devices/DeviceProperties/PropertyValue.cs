using System;

namespace QUAVOVO.LaserTest4.Devices.DeviceProperties
{
    /// <summary>
    /// An Object to hold the value of a device property. Allows conversion to float or bool.
    /// </summary>
    public class PropertyValue
    {
        /// <summary>
        /// Starts as a plain object, so the conversions give 0 and false until a float or bool is
        /// held.
        /// </summary>
        private object value = new object();
        public PropertyValue() { }

        /// <summary>
        /// Anything but a boxed float, including a boxed double or int, converts to 0.
        /// </summary>
        public static explicit operator float(PropertyValue pv)
        {
            if (pv.value.GetType() == typeof(float))
            {
                return (float)pv.value;
            }
            else
            {
                return 0;
            }
        }

        public static implicit operator bool(PropertyValue pv)
        {
            // True only for a boxed bool that is true.
            return (pv.value.GetType() == typeof(bool) && (bool)pv.value);
        }
    }
}
