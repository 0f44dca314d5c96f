using System;
using System.Xml;
using QUAVOVO.LaserTest4.Data;

namespace QUAVOVO.LaserTest4.Devices.DeviceProperties
{
    /// <summary>
    /// Creates device properties from their declarations in a device definition.
    /// </summary>
    static class DevicePropertyFactory
    {
        /// <summary>
        /// The type attribute chooses the kind of property. A calculation names two numeric
        /// properties already in the definition and an action
        /// (&lt;calculation property1="a" property2="b" action="Multiply" /&gt;); a command sequence
        /// names other properties in order, each with an optional value to set
        /// (&lt;sequence&gt;&lt;step order="1" property="a" value="1" /&gt;&lt;/sequence&gt;).
        /// </summary>
        internal static IProperty CreateDeviceProperty(DeviceInfo di, XmlNode propertyNode)
        {
            DevicePropertyType type = (DevicePropertyType)Enum.Parse(typeof(DevicePropertyType), propertyNode.Attributes["type"].Value);
            IDevicePropertyUpdater updater = DevicePropertyUpdaterFactory.CreatePropertyUpdater(propertyNode.SelectSingleNode("./updater"));

            switch (type)
            {
                case DevicePropertyType.Numeric:
                    return new NumericDeviceProperty(new DevicePropertyInfo<float>(di, propertyNode, type), updater);
                case DevicePropertyType.Boolean:
                    return new BooleanDeviceProperty(new DevicePropertyInfo<bool>(di, propertyNode, type), updater);
                case DevicePropertyType.String:
                    return new StringDeviceProperty(new DevicePropertyInfo<string>(di, propertyNode, type), updater);
                case DevicePropertyType.Calculation:
                    XmlNode calculationNode = propertyNode.SelectSingleNode("./calculation");
                    return new CalculationDeviceProperty(new DevicePropertyInfo<float>(di, propertyNode, type), updater,
                        (NumericDeviceProperty)di.Properties[calculationNode.Attributes["property1"].Value],
                        (NumericDeviceProperty)di.Properties[calculationNode.Attributes["property2"].Value],
                        (CalculationAction)Enum.Parse(typeof(CalculationAction), calculationNode.Attributes["action"].Value));
                case DevicePropertyType.Command:
                    return new DeviceCommand(new DevicePropertyInfo<string>(di, propertyNode, type));
                case DevicePropertyType.CommandSequence:
                    DeviceCommandSequence sequence = new DeviceCommandSequence(new DevicePropertyInfo<bool>(di, propertyNode, type));
                    foreach (XmlNode stepNode in propertyNode.SelectNodes("./sequence/step"))
                    {
                        IProperty stepProperty = di.Properties[stepNode.Attributes["property"].Value];
                        object stepValue = stepNode.Attributes["value"] == null ? null : stepNode.Attributes["value"].Value;
                        sequence.AddPropertyToSequence(int.Parse(stepNode.Attributes["order"].Value), new SequenceProperty(stepProperty, stepValue));
                    }
                    return sequence;
                default:
                    return null;
            }
        }
    }
}
