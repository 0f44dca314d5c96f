/*
 * Wraps another property so a value can be staged and applied later: reads and string formatting
 * come from the wrapped property, while setting Value only stores the value privately. Update
 * copies the staged value into the wrapped property, lets it update, then raises Updated.
 */
using System;
using QUAVOVO.LaserTest4.Data;

namespace QUAVOVO.LaserTest4.Devices.DeviceProperties
{
    public class SequenceProperty : IUpdateableProperty, IProperty
    {
        private IProperty property;

        private object value;

        public SequenceProperty(IProperty property)
        {
            this.property = property;
        }

        public SequenceProperty(IProperty property, object value) : this(property)
        {
            this.value = value;
        }

        public PropertyId Id
        {
            get { return property.Id; }
            set { property.Id = value; }
        }

        public IPropertyInfo Info
        {
            get { return property.Info; }
            set { property.Info = value; }
        }

        public object Value
        {
            get { return property.Value; }
            // The wrapped property is unchanged until Update, so reading Value right after a set
            // still returns the old value.
            set { this.value = value; }
        }

        public string GetValueAsString()
        {
            return property.GetValueAsString();
        }

        public string GetValueAsString(bool formatted)
        {
            return property.GetValueAsString(formatted);
        }

        public string GetValueAsString(bool formatted, bool units)
        {
            return property.GetValueAsString(formatted, units);
        }

        /// <summary>
        /// The wrapped property must implement IUpdateableProperty, or the cast below throws
        /// InvalidCastException.
        /// </summary>
        public void Update(Device device, bool forceUpdate)
        {
            // A null staged value keeps the wrapped property's current value.
            if(value != null)
            {
                // A staged property is read at update time, not when it was staged.
                if (value is IProperty)
                {
                    property.Value = ((IProperty) value).Value;
                }
                else
                {
                    property.Value = value;
                }
            }
            ((IUpdateableProperty) property).Update(device, forceUpdate);
            // Handlers run only after the wrapped property has finished updating.
            if (Updated != null)
            {
                Updated(this, new EventArgs());
            }
        }

        public event EventHandler<EventArgs> Updated;
    }
}
