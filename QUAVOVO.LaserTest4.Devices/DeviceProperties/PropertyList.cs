using System;
using System.Collections;
using System.Collections.Generic;
using QUAVOVO.LaserTest4.Data;

namespace QUAVOVO.LaserTest4.Devices.DeviceProperties
{
    /// <summary>
    /// The properties of a device definition in the order they were added. Lookups ignore case,
    /// since PropertyId keeps its ids lower-cased, and give null for an unknown or null id.
    /// </summary>
    public class PropertyList : IEnumerable<IProperty>
    {
        private List<IProperty> properties = new List<IProperty>();
        private Dictionary<string, IProperty> propertiesById = new Dictionary<string, IProperty>();

        /// <summary>
        /// Raised when any property in the list is updated.
        /// </summary>
        public event EventHandler<DevicePropertyUpdatedEventArgs> PropertyUpdated;

        /// <summary>
        /// Gets or sets the device these properties belong to.
        /// </summary>
        public Device Device { get; set; }

        /// <summary>
        /// Adds a property. A second property with the same id throws ArgumentException.
        /// </summary>
        public void Add(PropertyId id, IProperty property)
        {
            propertiesById.Add(id.Id.ToLower(), property);
            properties.Add(property);

            IUpdateableProperty updateable = property as IUpdateableProperty;
            if (updateable != null)
            {
                updateable.Updated += new EventHandler<EventArgs>(property_Updated);
            }
        }

        public IProperty this[string id]
        {
            get
            {
                IProperty property;
                if (id != null && propertiesById.TryGetValue(id.ToLower(), out property))
                {
                    return property;
                }
                return null;
            }
        }

        private void property_Updated(object sender, EventArgs e)
        {
            if (PropertyUpdated != null)
            {
                PropertyUpdated(this, new DevicePropertyUpdatedEventArgs((IProperty)sender));
            }
        }

        public IEnumerator<IProperty> GetEnumerator()
        {
            return properties.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
