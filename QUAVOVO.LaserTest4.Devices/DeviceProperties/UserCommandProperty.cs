/*
 * Exposes a single user-editable command as a device property by wrapping a DeviceCommand built
 * with a fixed info named "UserCommand". Every member passes straight to that command. Updated is
 * raised again with this wrapper as sender. Execute only marks the command pending, and the text
 * is actually sent on the next Update.
 */
using System;
using System.Collections.Generic;
using QUAVOVO.LaserTest4.Devices;
using QUAVOVO.LaserTest4.Data;

namespace QUAVOVO.LaserTest4.Devices.DeviceProperties
{
    public class UserCommandProperty : IProperty, IUserDeviceCommand, IDeviceCommand, IUpdateableProperty
    {
        private DeviceCommand deviceCommand;

        public UserCommandProperty(DeviceInfo di)
        {
            // The empty dictionary gives the info its own set of communication strings, so the
            // command text is held per instance.
            IPropertyInfo info = new DevicePropertyInfo<String>(di, new PropertyId("UserCommand"), "", "User Command", "A user configurable command.", "", "", new Dictionary<string, string>(), DevicePropertyType.String, false, false);
            deviceCommand = new DeviceCommand(info);
            // Without this subscription, listeners on this wrapper would never hear that the
            // command replied.
            deviceCommand.Updated += new EventHandler<EventArgs>(deviceCommand_Updated);
        }

        private void deviceCommand_Updated(object sender, EventArgs e)
        {
            if (Updated != null)
            {
                // The sender is replaced with this wrapper, so listeners see the object they
                // subscribed to.
                Updated(this, e);
            }
        }

        #region IProperty Members

        public PropertyId Id
        {
            get
            {
                return deviceCommand.Id;
            }
            set
            {
                deviceCommand.Id = value;
            }
        }

        public IPropertyInfo Info
        {
            get
            {
                return deviceCommand.Info;
            }
            set
            {
                // DeviceCommand reads CommandText from Info, so replacing Info also replaces the
                // stored command text.
                deviceCommand.Info = value;
            }
        }

        public string GetValueAsString()
        {
            return deviceCommand.GetValueAsString();
        }

        public string GetValueAsString(bool formatted)
        {
            return deviceCommand.GetValueAsString(formatted);
        }

        public string GetValueAsString(bool formatted, bool includeUnits)
        {
            return deviceCommand.GetValueAsString(formatted, includeUnits);
        }

        #endregion

        #region IProperty Members

        public object Value
        {
            get
            {
                return deviceCommand.Value;
            }
            set
            {
                deviceCommand.Value = value;
            }
        }

        #endregion

        #region IUserDeviceCommand Members

        public string CommandText
        {
            get
            {
                return deviceCommand.CommandText;
            }
            set
            {
                deviceCommand.CommandText = value;
            }
        }

        #endregion

        #region IDeviceCommand Members

        public void Execute()
        {
            deviceCommand.Execute();
        }

        #endregion

        #region IUpdateableProperty Members

        /// <summary>
        /// Sends only if Execute was called before or forceUpdate is true; a failed send stays
        /// pending for the next call.
        /// </summary>
        public void Update(Device device, bool forceUpdate)
        {
            deviceCommand.Update(device, forceUpdate);
        }

        public event EventHandler<EventArgs> Updated;

        #endregion
    }
}
