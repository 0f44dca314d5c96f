using System.Collections.Generic;
using System.Xml;
using QUAVOVO.LaserTest4.Data;

namespace QUAVOVO.LaserTest4.Devices.DeviceProperties
{
    /// <summary>
    /// Property information for a device property: the command strings that read and write it by
    /// id ("Get", "Set", ...), its access flags and the definition it belongs to.
    /// </summary>
    public class DevicePropertyInfo<T> : PropertyInfo<T>, IDevicePropertyInfo
    {
        private DeviceInfo deviceInfo;
        private DevicePropertyType propertyType;
        private Dictionary<string, string> communicationStrings;
        private bool isReadOnly;
        private bool isWriteOnly;
        private bool isVirtual;

        public DevicePropertyInfo(DeviceInfo deviceInfo, PropertyId propertyId, string alias, string name, string description, string valueFormat, string unit,
            Dictionary<string, string> communicationStrings, DevicePropertyType propertyType, bool isReadOnly, bool isVirtual)
            : base(propertyId, alias, name, description, valueFormat, unit)
        {
            this.deviceInfo = deviceInfo;
            this.communicationStrings = communicationStrings ?? new Dictionary<string, string>();
            this.propertyType = propertyType;
            this.isReadOnly = isReadOnly;
            this.isVirtual = isVirtual;
        }

        /// <summary>
        /// Reads a property node of a definition: id, name, description, format, unit and limits as
        /// PropertyInfo reads them, the readOnly and writeOnly attributes, and each
        /// commands/command element as a communication string under its id attribute.
        /// </summary>
        public DevicePropertyInfo(DeviceInfo deviceInfo, XmlNode propertyNode, DevicePropertyType propertyType)
            : base(propertyNode)
        {
            this.deviceInfo = deviceInfo;
            this.communicationStrings = new Dictionary<string, string>();
            this.propertyType = propertyType;
            this.isReadOnly = propertyNode.Attributes["readOnly"] != null && bool.Parse(propertyNode.Attributes["readOnly"].Value);
            this.isWriteOnly = propertyNode.Attributes["writeOnly"] != null && bool.Parse(propertyNode.Attributes["writeOnly"].Value);

            foreach (XmlNode commandNode in propertyNode.SelectNodes("./commands/command"))
            {
                SetCommunicationString(commandNode.Attributes["id"].Value, commandNode.InnerText);
            }
        }

        public DevicePropertyType PropertyType { get { return propertyType; } }

        public void SetCommunicationString(string id, string command)
        {
            communicationStrings[id] = command;
        }

        /// <summary>
        /// Returns null when the property has no command string under that id.
        /// </summary>
        public string GetCommunicationStringById(string id)
        {
            string command;
            return communicationStrings.TryGetValue(id, out command) ? command : null;
        }

        public bool IsReadOnly
        {
            get { return isReadOnly; }
            set { isReadOnly = value; }
        }

        public bool IsWriteOnly
        {
            get { return isWriteOnly; }
            set { isWriteOnly = value; }
        }

        public bool IsVirtual
        {
            get { return isVirtual; }
            set { isVirtual = value; }
        }

        public DeviceInfo DeviceInfo { get { return deviceInfo; } }

        public string GetOptionById(string id)
        {
            return deviceInfo == null ? null : deviceInfo.GetOption(id);
        }
    }
}
