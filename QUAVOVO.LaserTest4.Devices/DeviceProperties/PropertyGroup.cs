using System.Collections.Generic;

namespace QUAVOVO.LaserTest4.Devices.DeviceProperties
{
    /// <summary>
    /// A named group of device properties, as listed in a device definition.
    /// </summary>
    public class PropertyGroup
    {
        private int id;
        private string name;
        private string description;

        public PropertyGroup(int id, string name, string description)
        {
            this.id = id;
            this.name = name;
            this.description = description;
        }

        public int Id { get { return id; } }

        public string Name { get { return name; } }

        public string Description { get { return description; } }
    }

    /// <summary>
    /// The property groups of a device definition, by group id.
    /// </summary>
    public class PropertyGroupList : Dictionary<int, PropertyGroup>
    {
    }
}
