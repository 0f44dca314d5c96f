using System;
using System.Xml;
using System.Reflection;

namespace QUAVOVO.LaserTest4.Devices
{
    /// <summary>
    /// Creates IDevice objects using the device definitions in the stored configuration file.
    /// </summary>
    public static class DeviceFactory
    {
        #region Methods

        /// <summary>
        /// Creates all device objects and registers them with the supplied devicehost.
        /// </summary>
        /// <param name="host">The host that the objects will be registered with.</param>
        public static void CreateDevices(DeviceHost host)
        {
            try
            {
                // The configuration file lives in the per-user roaming application data folder.
                string configFilename = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\Example Instruments Ltd\RemoteApp Laser Control\RemoteApp Laser Control.config";

                XmlDocument doc = new XmlDocument();
                doc.Load(configFilename);

                // find the devices in the configuration
                XmlNodeList deviceNodeList = doc.SelectNodes("//device");

                foreach (XmlNode node in deviceNodeList)
                {
                    // An entry that can't be built or registered is passed over, so the entries
                    // after it still load.
                    try
                    {
                        IDevice device = CreateDevice(node);
                        if (device != null) host.Register(device);
                    }
                    catch { }
                }
            }
            catch { }
        }

        /// <summary>
        /// Builds a device by reflection from the type name stored in the config. The type must be
        /// in this assembly and must have a constructor that takes a DeviceConfiguration and a
        /// DeviceInfo.
        /// </summary>
        private static IDevice CreateDevice(XmlNode deviceNode)
        {
            Assembly a = Assembly.GetExecutingAssembly();
            string deviceTypeName = deviceNode.SelectSingleNode("./type").InnerText;



            // Returns null for an unknown type name, and CreateInstance then throws, which is
            // caught below.
            Type deviceType = a.GetType(deviceTypeName);
            DeviceInfo deviceInfo = DeviceInfoFactory.GetDeviceInfoFromModelNameAndFirmware(deviceNode.SelectSingleNode("modelName").InnerText, deviceNode.SelectSingleNode("firmwareVersion").InnerText);
            // An unmatched model and firmware still yields a device, backed by the generic unknown
            // definition.
            if (deviceInfo == null) deviceInfo = new UnknownDeviceInfo();
            DeviceConfiguration config = new DeviceConfiguration(deviceNode);
            try
            {
                return ((IDevice)Activator.CreateInstance(deviceType, config, deviceInfo));
            }
            catch { return null; }
        }


        #endregion

    }

}
