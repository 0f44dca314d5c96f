/*
 * Binds a view control to one property of the default device and keeps the two in step. Initialise
 * resolves the device from the "DefaultDevice" configuration option, looks up the view's property
 * and setpoint by id, and subscribes to the property's updates and the device's connection events.
 * It runs at construction, whenever device info changes, and on configuration updates while no
 * device is connected. The view is enabled only while the device is connected and the property was
 * found. Dispose removes every subscription, including the static ConfigurationService one that
 * would otherwise keep the presenter alive. Subclasses supply how typed text is written back.
 */
using System;
using QUAVOVO.LaserTest4.Devices;
using QUAVOVO.LaserTest4.Data;
using QUAVOVO.LaserTest4.Services;

namespace QUAVOVO.RemoteLaserControl.Presentation.UserControls
{
    public abstract class PropertyControlPresenterBase
    {
        private IDevice device;
        protected IDevice Device
        {
            get { return device; }
            // Initialise assigns this on each call: the previous device's handlers are taken off
            // first, so the bound device has one set of handlers.
            private set
            {
                if (device != null)
                {
                    device.Connected -= device_Connected;
                    device.Disconnected -= device_Disconnected;
                    device.DeviceInfoChanged -= device_DeviceInfoChanged;
                }
                device = value;
                device.Connected += new EventHandler<DeviceConnectionEventArgs>(device_Connected);
                device.Disconnected += new EventHandler(device_Disconnected);
                device.DeviceInfoChanged += new EventHandler<EventArgs>(device_DeviceInfoChanged);
            }
        }
        /// <summary>
        /// The value shown by the view; null when the device has no property with the view's id.
        /// </summary>
        protected IProperty property;
        /// <summary>
        /// Target for user edits; null means the control is read-only.
        /// </summary>
        protected IProperty setpointProperty;
        protected IPropertyValueControl view;

        /// <summary>
        /// The static Updated subscription lasts until Dispose, so each presenter must be disposed
        /// when its view closes.
        /// </summary>
        public PropertyControlPresenterBase(IPropertyValueControl view)
        {
            this.view = view;
            ConfigurationService.Updated += new EventHandler<EventArgs>(ConfigurationService_Updated);
            Initialise();
        }

        /// <summary>
        /// While a device is connected, configuration changes are ignored, so a connected control
        /// is never rebound to another device.
        /// </summary>
        private void ConfigurationService_Updated(object sender, EventArgs e)
        {
            if (device == null)
            {
                Initialise();
            }
            else if (!device.IsConnected)
            {
                Initialise();
            }
        }

        private void device_DeviceInfoChanged(object sender, EventArgs e)
        {
            Initialise();
        }

        /// <summary>
        /// Virtual so subclasses can also reset what the view shows.
        /// </summary>
        protected virtual void device_Disconnected(object sender, EventArgs e)
        {
            view.Enabled = false;
        }

        /// <summary>
        /// A connected device still leaves the control disabled if its property was not found.
        /// </summary>
        protected virtual void device_Connected(object sender, DeviceConnectionEventArgs e)
        {
            if (property != null)
            {
                view.Enabled = true;
            }
            else
            {
                view.Enabled = false;
            }
        }

        /// <summary>
        /// Pulls the current value on demand, for callers that don't wait for the Updated event.
        /// </summary>
        public virtual void UpdateView()
        {
            if (property != null)
            {
                view.Value = property.Value;
            }
        }


        /// <summary>
        /// Any exception is swallowed, so a failure partway leaves whatever had been set before it,
        /// for example a new device with the old property.
        /// </summary>
        protected virtual void Initialise()
        {
            try
            {
                Device = DeviceHost.Instance.GetDeviceById(ConfigurationService.GetConfigurationOptionById("DefaultDevice"));
                // The old property's handler comes off before the lookup replaces it, so repeated
                // calls don't stack handlers.
                if (property != null)
                {
                    ((IUpdateableProperty)property).Updated -= PropertyControlPresenterBase_Updated;
                }
                property = Device.Info.Properties[view.PropertyId];
                // The setpoint is looked up separately from the displayed property.
                setpointProperty = device.Info.Properties[view.SetpointPropertyId];
                if (property != null)
                {
                    ((IUpdateableProperty)property).Updated += PropertyControlPresenterBase_Updated;
                }
                // Disabled first so the view stays off when no device was bound.
                view.Enabled = false;
                if (device != null)
                {
                    view.Enabled = device.IsConnected;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Each update from the property pushes its new value to the view.
        /// </summary>
        protected virtual void PropertyControlPresenterBase_Updated(object sender, EventArgs e)
        {
            view.Value = property.Value;
        }

        /// <summary>
        /// Takes off every handler this presenter added, so the closed view is no longer updated.
        /// </summary>
        public void Dispose()
        {
            ConfigurationService.Updated -= ConfigurationService_Updated;
            if (device != null)
            {
                device.Connected -= new EventHandler<DeviceConnectionEventArgs>(device_Connected);
                device.Disconnected -= new EventHandler(device_Disconnected);
                device.DeviceInfoChanged -= device_DeviceInfoChanged;
            }
            if (property != null)
            {
                ((IUpdateableProperty)property).Updated -= PropertyControlPresenterBase_Updated;
            }
            // Assigned through the field, not the Device setter, so no handlers are attached
            // again.
            device = null;
        }

        /// <summary>
        /// Receives the user's text; implementations decide how it reaches the device.
        /// </summary>
        public abstract void SetNewPropertyValue(string propertyValue);
        
    }
}
