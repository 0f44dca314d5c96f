/*
 * Keeps one process-wide registry of devices keyed by their Id, built once through a private
 * constructor that hands itself to DeviceFactory.CreateDevices. Devices join through Register,
 * which Device's Host setter calls, and leave through Unregister. While a user-configurable device
 * is registered, each of its configuration changes is written out by DeviceSerialiser.
 */
using System;
using System.Collections.Generic;

namespace QUAVOVO.LaserTest4.Devices
{
    public class DeviceHost
    {
        private static DeviceHost instance = new DeviceHost();

        private Dictionary<string, IDevice> devices = new Dictionary<string, IDevice>();

        private DeviceHost()
        {
            DeviceFactory.CreateDevices(this);
        }

        public static DeviceHost Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new DeviceHost();
                }

                return instance;
            }
        }

        public IDevice GetDeviceById(string id)
        {
            try
            {
                // Any lookup failure, whether a missing key or a null id, surfaces as
                // ArgumentOutOfRangeException.
                return devices[id];
            }
            catch
            {
                throw new ArgumentOutOfRangeException("The Device could not be found");
            }
        }

        public void Register(IDevice device)
        {
            // Ids must be unique: a duplicate throws and leaves the existing entry and its
            // subscription untouched.
            if (!devices.ContainsKey(device.Id))
            {
                devices.Add(device.Id, device);

                IUserConfigurable userConfigurableDevice = device as IUserConfigurable;
                if (userConfigurableDevice != null)
                {
                    userConfigurableDevice.ConfigurationChanged += new EventHandler<EventArgs>(device_ConfigurationChanged);
                }
            }
            else
            {
                throw new InvalidOperationException("A device with this id already exists!");
            }
        }

        /// <summary>
        /// Serialises the whole sender device on every configuration change.
        /// </summary>
        private void device_ConfigurationChanged(object sender, EventArgs e)
        {
            DeviceSerialiser serialiser = new DeviceSerialiser();
            serialiser.Serialise((IDevice)sender);
        }

        public void Unregister(IDevice device)
        {
            devices.Remove(device.Id);

            IUserConfigurable userConfigurableDevice = device as IUserConfigurable;
            if (userConfigurableDevice != null)
            {
                // A newly built delegate still unsubscribes, because delegates compare equal by
                // target and method.
                userConfigurableDevice.ConfigurationChanged -= new EventHandler<EventArgs>(device_ConfigurationChanged);
            }
        }
    }
}
