using QUAVOVO.LaserTest4.Data;

namespace QUAVOVO.LaserTest4.Devices.DeviceProperties
{
    /// <summary>
    /// Device property holding text, such as a serial number.
    /// </summary>
    public class StringDeviceProperty : DevicePropertyBase<string>
    {
        public StringDeviceProperty(IPropertyInfo info, IDevicePropertyUpdater propertyUpdater)
            : base(info, propertyUpdater)
        {
        }

        protected override bool parseValue(object value, out string parsedValue)
        {
            parsedValue = value.ToString();
            return true;
        }
    }
}
