using System;
using QUAVOVO.LaserTest4.Data;

namespace QUAVOVO.LaserTest4.Devices.DeviceProperties
{
    /// <summary>
    /// Base of the device properties that read and write a single value with string commands. A
    /// value set on the property is kept as NewValue and sent with getSetCommandString() at its
    /// next Update, after which the value is read back. The value is read with the "Get" command
    /// when the updater is ready or the update is forced, parsed by parseValue, and Updated is
    /// raised. Virtual properties have no device command: a value set on them is taken at once.
    /// </summary>
    public abstract class DevicePropertyBase<T> : Property<T>, IUpdateableProperty
    {
        private IDevicePropertyUpdater propertyUpdater;
        private object newValue;
        private bool hasNewValue;

        public event EventHandler<EventArgs> Updated;

        protected DevicePropertyBase(IPropertyInfo info, IDevicePropertyUpdater propertyUpdater)
            : base(info)
        {
            this.propertyUpdater = propertyUpdater;
        }

        /// <summary>
        /// The value waiting to be sent to the device.
        /// </summary>
        protected object NewValue
        {
            get { return newValue; }
        }

        /// <summary>
        /// Setting parses the given object (a T or its text); a value that does not parse throws
        /// FormatException.
        /// </summary>
        public override object Value
        {
            get { return base.Value; }
            set
            {
                T parsedValue;
                if (value == null || !parseValue(value, out parsedValue))
                {
                    throw new FormatException("\"" + value + "\" is not a valid value for " + Info.Name + ".");
                }

                if (((IDevicePropertyInfo)Info).IsVirtual)
                {
                    this.value = parsedValue;
                }
                else
                {
                    newValue = parsedValue;
                    hasNewValue = true;
                }
            }
        }

        public virtual void Update(Device device, bool forceUpdate)
        {
            IDevicePropertyInfo info = (IDevicePropertyInfo)Info;
            string response;

            if (propertyUpdater != null)
            {
                propertyUpdater.Update();
            }

            if (hasNewValue)
            {
                hasNewValue = false;
                ((IStringCommandDevice)device).ExecuteCommand(getSetCommandString(), out response);
                forceUpdate = true;
            }

            if (forceUpdate || (propertyUpdater != null && propertyUpdater.IsReadyToUpdate))
            {
                if (propertyUpdater != null)
                {
                    propertyUpdater.IsReadyToUpdate = false;
                }

                string getCommand = info.GetCommunicationStringById("Get");
                if (info.IsVirtual || info.IsWriteOnly || getCommand == null)
                {
                    return;
                }

                T parsedValue;
                if (((IStringCommandDevice)device).ExecuteCommand(getCommand, out response) && parseValue(response, out parsedValue))
                {
                    value = parsedValue;
                    OnUpdate();
                }
            }
        }

        protected void OnUpdate()
        {
            if (Updated != null)
            {
                Updated(this, new EventArgs());
            }
        }

        /// <summary>
        /// Converts a value read from the device, or set by the user, to T.
        /// </summary>
        protected abstract bool parseValue(object value, out T parsedValue);

        /// <summary>
        /// The "Set" command followed by the new value.
        /// </summary>
        protected virtual string getSetCommandString()
        {
            return ((IDevicePropertyInfo)Info).GetCommunicationStringById("Set") + NewValue;
        }
    }
}
