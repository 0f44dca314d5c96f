/*
 * Holds a float device value: text from the device or user is trimmed and parsed in invariant
 * culture, other objects are converted, and the Set command appends the pending value with '.' as
 * decimal point.
 */
using System;
using System.Globalization;
using QUAVOVO.LaserTest4.Data;

namespace QUAVOVO.LaserTest4.Devices.DeviceProperties
{
    /// <summary>
    /// Device property holding a number. Text is read and written with a '.' decimal point.
    /// </summary>
    public class NumericDeviceProperty : DevicePropertyBase<float>
    {
        public NumericDeviceProperty(IPropertyInfo info, IDevicePropertyUpdater propertyUpdater)
            : base(info, propertyUpdater)
        {
        }

        public float NumericValue
        {
            get { return value; }
        }

        protected override bool parseValue(object value, out float parsedValue)
        {
            if (value is string)
            {
                // Trim drops whitespace or line endings around a reply; NumberStyles.Float accepts
                // a sign and exponent but no thousands separators.
                return float.TryParse(((string)value).Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out parsedValue);
            }

            try
            {
                parsedValue = Convert.ToSingle(value, CultureInfo.InvariantCulture);
                return true;
            }
            catch
            {
                // A failed conversion makes the Value setter throw FormatException, and Update
                // keeps the old value.
                parsedValue = 0;
                return false;
            }
        }

        protected override string getSetCommandString()
        {
            return ((IDevicePropertyInfo)Info).GetCommunicationStringById("Set") + ((float)NewValue).ToString(CultureInfo.InvariantCulture);
        }
    }
}
