using System;
namespace QUAVOVO.LaserTest4.Devices
{
	using System.Collections.Generic;
	using DeviceProperties;
	using CommandFormatters;

    /// <summary>
    /// Contains information about the properties found in a device. Also contains auto-update and AllowsUserCommand settings.
    /// </summary>
    public class DeviceInfo : IComparable<DeviceInfo>
    {
        private string modelName;
        private Firmware firmwareVersion;
        private Dictionary<string, string> configurationOptions = new Dictionary<string, string>();
        PropertyList properties = new DeviceProperties.PropertyList();
        PropertyGroupList propertyGroups = new DeviceProperties.PropertyGroupList();
        /// <summary>
        /// CRLF is the default until a definition sets another formatter.
        /// </summary>
        IDeviceCommandStringFormatter commandFormatter = new CRLFFormatter();
        /// <summary>
        /// AutoUpdate defaults to true.
        /// </summary>
        private bool autoUpdate = true;


        /// <summary>
        /// The firmware string is parsed immediately. An unparseable string leaves empty PCB fields
        /// and a code version of zero.
        /// </summary>
        public DeviceInfo(string modelName, string firmwareVersion)
        {
            this.firmwareVersion = new Firmware(firmwareVersion);
            this.modelName = modelName;
        }

        /// <summary>
        /// Gets the firmware revision that this DeviceInfo applies to.
        /// </summary>
        public string FirmwareVersion { get { return (string)this.firmwareVersion; } }

        /// <summary>
        /// Gets the model name that this device info has properties for.
        /// </summary>
        public string ModelName { get { return modelName; } }

        /// <summary>
        /// Gets the list of properties that devices identifying with this device info have.
        /// </summary>
		public PropertyList Properties => properties;

        /// <summary>
        /// Gets the grous of properties that devices have.
        /// </summary>
		public PropertyGroupList PropertyGroups => propertyGroups;

        public IDeviceCommandStringFormatter CommandFormatter
        {
            get { return commandFormatter; }
            set { commandFormatter = value; }
        }

        /// <summary>
        /// Gets a configuration option for the device.
        /// </summary>
        /// <param name="optionName">The name of the option to get.</param>
        /// <returns>The value of the specified option.</returns>
        public string GetOption(string optionName)
        {
            try
            {
                // A missing key throws KeyNotFoundException, which is turned into a null return.
                return configurationOptions[optionName];
            }
            catch { return null; }
        }
        /// <summary>
        /// Adds the option or overwrites the existing value.
        /// </summary>
        public void SetOption(string optionName, string value)
        {
            if (!configurationOptions.ContainsKey(optionName))
                configurationOptions.Add(optionName, value);
            else
                configurationOptions[optionName] = value;
        }

        /// <summary>
        /// Gets or sets a value indicating whether this device should automatically update its properties
        /// </summary>
        public bool AutoUpdate { get { return autoUpdate; } set { autoUpdate = value; } }


      
        /// <summary>
        /// Orders by model name ascending. The firmware arguments are reversed so that newer
        /// versions sort first.
        /// </summary>
        public int CompareTo(DeviceInfo other)
        {
            int res = modelName.CompareTo(other.modelName);
            if (res != 0) return res;
            return other.firmwareVersion.CompareTo(this.firmwareVersion);
        }
    }

    

    
}
