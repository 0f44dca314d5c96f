using QUAVOVO.LaserTest4.Data;

namespace QUAVOVO.LaserTest4.Devices.DeviceProperties
{
    /// <summary>
    /// Device Property class for properties that are bool
    /// </summary>
    public class BooleanDeviceProperty : DevicePropertyBase<bool>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="BooleanDeviceProperty"/> class.
        /// </summary>
        /// <param name="info">Property information for this property</param>
        /// <param name="propertyUpdater">The type of updater we want to use</param>
        public BooleanDeviceProperty(IPropertyInfo info, IDevicePropertyUpdater propertyUpdater)
            : base(info, propertyUpdater)
        {
        }

        /// <summary>
        /// Overrides the parse method for this property class.
        /// </summary>
        /// <param name="value">The recieved value</param>
        /// <param name="parsedValue">The parsed value</param>
        /// <returns>true if it can be parsed false if not</returns>
        protected override bool parseValue(object value, out bool parsedValue)
        {
            // A null value throws at value.GetType() and ends in the catch, so null parses as
            // false with a false return.
            try
            {
                // Strings are first matched against the device's own true and false replies, then
                // against the text bool.Parse accepts, such as "True" or "false".
                if (value.GetType() == typeof(string))
                {
                    if ((string)value == ((IDevicePropertyInfo)Info).GetCommunicationStringById("GetTrue"))
                    {
                        parsedValue = true;
                    }
                    else if ((string)value == ((IDevicePropertyInfo)Info).GetCommunicationStringById("GetFalse"))
                    {
                        parsedValue = false;
                    }
                    else
                    {
                        // bool.Parse throws on any other text; the catch turns that into a false
                        // return.
                        parsedValue = bool.Parse((string)value);
                    }
                    return true;
                }
                else
                {
                    // A non-string value must already be a boxed bool; any other type throws
                    // InvalidCastException and ends in the catch.
                    parsedValue = (bool)value;
                    return true;
                }
            }
            catch
            {
                parsedValue = false;
                return false;
            }
        }

        /// <summary>
        /// Overrides the set command string
        /// </summary>
        /// <returns>The command string that sets the new value</returns>
        protected override string getSetCommandString()
        {
            // The command is the "Set" string followed directly by "SetTrue" or "SetFalse", with
            // no separator added here.
            string s = ((IDevicePropertyInfo)Info).GetCommunicationStringById("Set");
            if ((bool)NewValue)
            {
                return s + ((IDevicePropertyInfo)Info).GetCommunicationStringById("SetTrue");
            }
            else
            {
                return s + ((IDevicePropertyInfo)Info).GetCommunicationStringById("SetFalse");
            }
        }

    }

}
