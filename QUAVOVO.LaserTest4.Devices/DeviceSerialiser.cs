/*
 * Saves a device's identity and options into the per-user configuration XML file, the same file
 * DeviceFactory.CreateDevices reads back. Serialise loads the file, or an empty configuration if
 * loading fails. It then looks for the device element whose id matches the device's Id, and either
 * updates that element or appends a new one under configuration/devices. An existing element keeps
 * its id and type; only its model name, firmware version and options are rewritten. The whole
 * document is then saved over the file.
 */
using System;
using System.Xml;

namespace QUAVOVO.LaserTest4.Devices
{
    public class DeviceSerialiser
    {
        readonly string configFilename = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\Example Instruments Ltd\RemoteApp Laser Control\RemoteApp Laser Control.config";
        public void Serialise(IDevice device)
        {
            XmlDocument doc = loadXml();
            XmlNode devicesNode;
            // A document that has a configuration root but no devices section gets one created
            // here.
            if (doc.SelectSingleNode("configuration/devices") == null)
            {
                devicesNode = doc.CreateElement("devices");
                doc.SelectSingleNode("configuration").AppendChild(devicesNode);
            }
            else devicesNode = doc.SelectSingleNode("configuration/devices");

            XmlNode deviceNode = getDeviceNode(doc, device);
            if (deviceNode != null)
            {
                deviceNode.SelectSingleNode("./modelName").InnerText = device.Info.ModelName;
                deviceNode.SelectSingleNode("./firmwareVersion").InnerText = device.Info.FirmwareVersion;
                // The existing element must already have modelName, firmwareVersion and options
                // children; ToXml clears the options node before writing each option back.
                device.Configuration.ToXml(deviceNode.SelectSingleNode("./options"));
            }
            else
            {
                deviceNode = doc.CreateElement("device");

                XmlNode idNode = doc.CreateElement("id");
                idNode.InnerText = device.Id;

                XmlNode typeNode = doc.CreateElement("type");
                // The full type name is stored so that DeviceFactory can find the type again with
                // Assembly.GetType.
                typeNode.InnerText = device.GetType().ToString();

                XmlNode modelNode = doc.CreateElement("modelName");
                modelNode.InnerText = device.Info.ModelName;

                XmlNode firmwareNode = doc.CreateElement("firmwareVersion");
                firmwareNode.InnerText = device.Info.FirmwareVersion;

                XmlNode configNode = doc.CreateElement("options");
                device.Configuration.ToXml(configNode);


                deviceNode.AppendChild(idNode);
                deviceNode.AppendChild(typeNode);
                deviceNode.AppendChild(modelNode);
                deviceNode.AppendChild(firmwareNode);
                deviceNode.AppendChild(configNode);

                devicesNode.AppendChild(deviceNode);
            }
            // Saves the whole document back, overwriting the file; the folder is made on the first save.
            System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(configFilename));
            doc.Save(configFilename);
        }
        private XmlNode getDeviceNode(XmlDocument configXml, IDevice device)
        {
            XmlNodeList deviceNodeList = configXml.SelectNodes("//device");
            foreach (XmlNode deviceNode in deviceNodeList)
            {
                // Returns the first device element anywhere in the document whose id text equals
                // the device's Id exactly, with case counting.
                if (deviceNode.SelectSingleNode("./id").InnerText == device.Id)
                {
                    return deviceNode;
                }
            }
            return null;
        }

        private XmlDocument loadXml()
        {
            XmlDocument doc = new XmlDocument();
            try
            {
                doc.Load(configFilename);
                return doc;
            }
            // No file yet: start from the empty document ConfigurationService also starts from.
            catch { doc.LoadXml("<?xml version=\"1.0\"?><configuration><options /></configuration>"); return doc; }
        }
    }
}
