using System;
using System.Linq;
using System.Xml;
using QUAVOVO.LaserTest4.Devices.DeviceProperties.DevicePropertyUpdaters;
using QUAVOVO.LaserTest4.Data;

namespace QUAVOVO.LaserTest4.Devices.DeviceProperties
{
    // Factory to create Property updaters from their XML declarations
    static class DevicePropertyUpdaterFactory
    {
        // create the property updaters
        internal static IDevicePropertyUpdater CreatePropertyUpdater(XmlNode updaterXml)
        {
            // A null node gives a BlankPropertyUpdater, the same as an unknown type.
            if (updaterXml != null)
            {
                // determine the updater type
                string updaterType = updaterXml.Attributes["type"].InnerText;
                // A missing "type" attribute makes the indexer return null, so reading InnerText
                // throws.
                switch (updaterType)
                {
                    case "ticker":
                        // A missing ticksBeforeUpdate element or non-numeric text throws instead
                        // of falling back to a blank updater.
                        return CreatePropertyUpdater(updaterType, int.Parse(updaterXml.SelectSingleNode("./ticksBeforeUpdate").InnerText));
                    case "timer":
                        // TimeSpan.Parse takes text such as "00:00:05" for five seconds.
                        return CreatePropertyUpdater(updaterType, TimeSpan.Parse(updaterXml.SelectSingleNode("./timeBeforeUpdate").InnerText));
                    case "user":
                        return CreatePropertyUpdater(updaterType, null);
                    default:
                        // Unknown type names give a blank updater, not an error.
                        return CreatePropertyUpdater(null, null);
                }
            }
            else
            {
                return CreatePropertyUpdater(null, null);
            }
            
        }
        // Creates a property updater directly from a string name and an untyped parameter. 
        // This is particularly useful for when the updater is configured from somewhere
        // else than the XML decleration in the old style supplier xml
        internal static IDevicePropertyUpdater CreatePropertyUpdater(string updaterType, object param)
        {
            switch (updaterType)
            {
                case "ticker":
                    // param must be a boxed int for "ticker" and a TimeSpan for "timer"; any other
                    // type throws InvalidCastException.
                    return new TickUpdater((int)param);
                case "timer":
                    return new TimerUpdater((TimeSpan)param);
                case "user":
                    return new UserUpdater();
                default:
                    return new BlankPropertyUpdater();
            }
        }
    }
}
