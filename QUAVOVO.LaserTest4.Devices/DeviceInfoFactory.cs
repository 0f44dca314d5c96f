using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using QUAVOVO.LaserTest4.Data;
using System.Xml.Schema;
using System.Reflection;
using System.IO;
using QUAVOVO.LaserTest4.Devices.DeviceProperties;
using QUAVOVO.LaserTest4.Devices.CommandFormatters;


namespace QUAVOVO.LaserTest4.Devices
{
    /// <summary>
    /// Builds device definitions from embedded XML resources, the local Devices folder and
    /// packages.
    /// </summary>
    public static class DeviceInfoFactory
    {
        #region methods
        /// <summary>
        /// Gets all devices' info from the files embedded in this assembly.
        /// </summary>
        /// <returns>A dictionary containing all known devices.</returns>
        public static IDictionary<string, DeviceInfo> GetAllDeviceInfos()
        {
            // Built-in definitions load first and folder files second. Folder files with the same
            // model and firmware key replace the built-in ones.
            Dictionary<string, DeviceInfo> deviceInfos = new Dictionary<string, DeviceInfo>();
            getDeviceInfoFromAssembly(deviceInfos);
            getDeviceInfoFiles(deviceInfos);
            // Sorts by DeviceInfo.CompareTo, which puts model names in ascending order and
            // firmware versions newest first within each model.
            return deviceInfos.OrderBy(x => x.Value).ToDictionary(x => x.Key, x => x.Value);
        }

        /// <summary>
        /// Every embedded resource ending in .xml is treated as a definition file. A malformed
        /// resource throws out of this method.
        /// </summary>
        private static void getDeviceInfoFromAssembly(IDictionary<string, DeviceInfo> deviceInfos)
        {
            Assembly asm = Assembly.GetExecutingAssembly();
            foreach (string resourceName in asm.GetManifestResourceNames())
            {
                if (resourceName.EndsWith(".xml"))
                {
                    XmlDocument doc = new XmlDocument();
                    doc.Load(asm.GetManifestResourceStream(resourceName));

                    foreach (DeviceInfo di in createDeviceInfosFromXml(doc))
                    {
                        // The key is model name, a dot, then the firmware string, for example
                        // "M1.AB-2-1.2.3". A later duplicate overwrites the earlier one.
                        deviceInfos[di.ModelName + "." + di.FirmwareVersion] = di;
                    }
                }
            }
        }
        /// <summary>
        /// Reads definitions from the Devices subfolder of the current working directory, not the
        /// executable's folder.
        /// </summary>
        private static void getDeviceInfoFiles(IDictionary<string, DeviceInfo> deviceInfos)
        {
            DirectoryInfo di = new DirectoryInfo(Environment.CurrentDirectory + @"\Devices");
            if (di.Exists)
            {
                foreach (FileInfo fileInfo in di.GetFiles())
                {
                    // A file that fails to load is skipped so that one bad file cannot stop the
                    // others from loading.
                    try
                    {
                        foreach (DeviceInfo config in CreateDeviceInfosFromFile(fileInfo.FullName))
                        {
                            deviceInfos[config.ModelName + "." + config.FirmwareVersion] = config;
                        }
                    }
                    catch { }
                }
            }
        }

        /// <summary>
        /// Gets a device info which matches the specified model name and firmware version.
        /// </summary>
        /// <param name="modelName">The desired device model name.</param>
        /// <param name="firmwareVersion">The desired device firmware version</param>
        /// <returns>A DeviceInfo object which matches the supplied model name and firmware version.</returns>
        public static DeviceInfo GetDeviceInfoFromModelNameAndFirmware(string modelName, string firmwareVersion)
        {
            // Rebuilds the whole catalogue on every call, rereading resources and files each time.
            IDictionary<string, DeviceInfo> infos = GetAllDeviceInfos();
            if (infos.ContainsKey(modelName + "." + firmwareVersion)) return infos[modelName + "." + firmwareVersion];
            return null;
        }

        /// <summary>
        /// Creates one DeviceInfo per model node. All models in a document share the same firmware
        /// version, options, groups and properties.
        /// </summary>
        private static List<DeviceInfo> createDeviceInfosFromXml(XmlDocument deviceInfoXml)
        {
            List<DeviceInfo> deviceInfos = new List<DeviceInfo>();
            XmlNodeList modelNameNodes = deviceInfoXml.SelectNodes("/deviceInfo/model");
            foreach (XmlNode modelNameNode in modelNameNodes)
            {
                // A missing firmwareVersion node throws here, and the caller's catch then discards
                // the whole document.
                DeviceInfo deviceInfo = new DeviceInfo(modelNameNode.InnerText, deviceInfoXml.SelectSingleNode("/deviceInfo/firmwareVersion").InnerText);
                if (deviceInfoXml.SelectSingleNode("/deviceInfo/commandFormatter") != null)
                    deviceInfo.CommandFormatter = CommandStringFormatterFactory.CreateFormatter(deviceInfoXml.SelectSingleNode("/deviceInfo/commandFormatter").InnerText);
                AcquisitionRateProperty arp;
                DiagnosticReportProperty drp;

                // The descendant path also matches option elements at any depth in the document.
                foreach (XmlNode optionNode in deviceInfoXml.SelectNodes("//options/option"))
                {
                    deviceInfo.SetOption(optionNode.Attributes["key"].InnerText, optionNode.Attributes["value"].InnerText);
                }

                // Groups load before properties, and property types load in a fixed order, so
                // property insertion order is stable.
                getPropertyGroupsFromXml(deviceInfoXml, ref deviceInfo);
                getPropertiesFromXml(DevicePropertyType.Numeric, deviceInfoXml, ref deviceInfo);
                getPropertiesFromXml(DevicePropertyType.Calculation, deviceInfoXml, ref deviceInfo);
                getPropertiesFromXml(DevicePropertyType.Boolean, deviceInfoXml, ref deviceInfo);
                getPropertiesFromXml(DevicePropertyType.String, deviceInfoXml, ref deviceInfo);
                getPropertiesFromXml(DevicePropertyType.Command, deviceInfoXml, ref deviceInfo);
                getPropertiesFromXml(DevicePropertyType.CommandSequence, deviceInfoXml, ref deviceInfo);

                // The user-command property is added only when the element exists and parses as
                // true. Text other than "true" or "false" throws.
                if (deviceInfoXml.SelectSingleNode("/deviceInfo/allowsUserCommand") != null && bool.Parse(deviceInfoXml.SelectSingleNode("/deviceInfo/allowsUserCommand").InnerText))
                {
                    IProperty prop = new UserCommandProperty(deviceInfo);
                    deviceInfo.Properties.Add(prop.Info.Id, prop);
                }
                // Every definition always gets an acquisition-rate property and a
                // diagnostic-report property, added after the XML properties.
                arp = new AcquisitionRateProperty(deviceInfo);
                deviceInfo.Properties.Add(arp.Id, arp);
                drp = new DiagnosticReportProperty(deviceInfo);
                deviceInfo.Properties.Add(drp.Id, drp);

                // autoUpdate is required. A missing node throws and the document yields nothing.
                deviceInfo.AutoUpdate = bool.Parse(deviceInfoXml.SelectSingleNode("/deviceInfo/autoUpdate").InnerText);
                deviceInfos.Add(deviceInfo);
                deviceInfo = null;
            }

            return deviceInfos;
        }


        /// <summary>
        /// Creates a list of DeviceInfo objects from the given file. Returns an empty list if the data in the file is malformed or missing.
        /// </summary>
        /// <param name="filename">The filepath and filename of the Device Info XML file.</param>
        /// <returns>A list of the contained DeviceInfos.</returns>
        public static List<DeviceInfo> CreateDeviceInfosFromFile(string filename)
        {
            if (String.IsNullOrEmpty(filename)) return new List<DeviceInfo>();
            // Package extensions are matched by substring, so ".zip" and any extension containing
            // "lqpack" or "lqdevices" are unpacked.
            if (System.IO.Path.GetExtension(filename).Contains("lqdevices")
                || System.IO.Path.GetExtension(filename).Contains("zip")
                || System.IO.Path.GetExtension(filename).Contains("lqpack"))
            {
                List<DeviceInfo> ret = new List<DeviceInfo>();
                // Each package extracts into its own randomly named temporary folder, which the
                // finally block removes.
                string tempName = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
                try
                {
                    Directory.CreateDirectory(tempName);
                    using (Ionic.Zip.ZipFile zip1 = Ionic.Zip.ZipFile.Read(filename))
                    {
                        zip1.Password = "ZIP_PASSWORD_PLACEHOLDER";
                        // The trailing separator stops a sibling folder that shares the same name
                        // prefix from passing the containment test.
                        string baseDir = Path.GetFullPath(tempName).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
                        foreach (Ionic.Zip.ZipEntry entry in zip1)
                        {
                            string target = Path.GetFullPath(Path.Combine(baseDir, entry.FileName));
                            // Entries whose resolved path falls outside the temporary folder are
                            // skipped.
                            if (!target.StartsWith(baseDir, StringComparison.OrdinalIgnoreCase)) continue;
                            entry.Extract(baseDir);
                        }
                    }
                    // Only top-level files are read. Each is parsed recursively, so a package
                    // nested inside a package is also unpacked.
                    foreach (string fileName in Directory.EnumerateFiles(tempName))
                    {
                        ret.AddRange(CreateDeviceInfosFromFile(fileName));
                    }
                }
                catch { }
                finally
                {
                    try
                    {
                        Directory.Delete(tempName, true);
                    }
                    catch { }
                }
                return ret;
            }
            XmlDocument doc = new XmlDocument();
            // With no resolver, external DTDs and entities in the file are not fetched.
            doc.XmlResolver = null;

            try
            {
                doc.Load(filename);
                return createDeviceInfosFromXml(doc);

            }
            catch { return new List<DeviceInfo>(); }
            finally { doc = null; }
        }

        /// <summary>
        /// Gets a device info object using the supplied model name. 
        /// </summary>
        /// <param name="modelName">The device model name. This matches the device's response to the IDENT? command. </param>
        /// <returns>A DeviceInfo object corresponding to the supplied model name.</returns>
        public static DeviceInfo GetDeviceInfoFromModelName(string modelName)
        {
            // Returns the first definition whose model name matches, whatever its firmware, in the
            // order the returned dictionary enumerates.
            foreach (DeviceInfo di in GetAllDeviceInfos().Values)
            {
                if (di.ModelName == modelName)
                    return di;
            }
            return null;

        }

        private static void getPropertyGroupsFromXml(XmlNode deviceInfoNode, ref DeviceInfo di)
        {
            foreach (XmlNode groupNode in deviceInfoNode.SelectNodes("/deviceInfo/propertyGroups/group"))
            {
                // The group id must parse as an int, and the name and description child nodes must
                // exist, or this throws.
                PropertyGroup pg = new PropertyGroup(int.Parse(groupNode.Attributes["id"].InnerText),
                                                             groupNode.SelectSingleNode("./name").InnerText,
                                                            groupNode.SelectSingleNode("./description").InnerText);
                di.PropertyGroups.Add(pg.Id, pg);
            }
        }

        private static void getPropertiesFromXml(DevicePropertyType type, XmlNode deviceInfoNode, ref DeviceInfo di)
        {
            string xPath = "/deviceInfo/properties/property";
            switch (type)
            {
                case DevicePropertyType.Numeric: xPath += "[@type='Numeric']"; break;
                case DevicePropertyType.Calculation: xPath += "[@type='Calculation']"; break;
                case DevicePropertyType.Boolean: xPath += "[@type='Boolean']"; break;
                case DevicePropertyType.String: xPath += "[@type='String']"; break;
                case DevicePropertyType.Command: xPath += "[@type='Command']"; break;
                case DevicePropertyType.CommandSequence: xPath += "[@type='CommandSequence']"; break;
                // An empty XPath makes SelectNodes throw.
                default: xPath = string.Empty; break;
            }

            foreach (XmlNode node in deviceInfoNode.SelectNodes(xPath))
            {
                IProperty p = DevicePropertyFactory.CreateDeviceProperty(di, node);
                if (p != null)
                {
                    // A duplicate property id throws, which discards the whole document.
                    di.Properties.Add(p.Info.Id, p);

                    p = null;
                }
            }
        }


        /// <summary>
        /// Gets a device info object that matches the given firmware revision. If an exact match is not found, tries to find a device info that can accommodate the firmware version.
        /// </summary>
        /// <param name="firmwareVersion">The firmware revision to find a device info for.</param>
        /// <returns>A device info object that matches the given firmware revision.</returns>
        public static DeviceInfo GetDeviceInfoFromFirmwareVersion(string firmwareVersion)
        {
            var firmware = new Firmware(firmwareVersion);
            foreach (DeviceInfo di in DeviceInfoFactory.GetAllDeviceInfos().Values)
            {
                // Compatible means the definition is the requested firmware's PCB model and
                // version, with a code version at or below the requested one.
                if (new Firmware(di.FirmwareVersion).CheckCompatibility(firmware)) return di;
            }
            return null;
        }

        /// <summary>
        /// Gets a device info object that matches the given firmware revision. Optionally returns null if an exact match is not found.
        /// If no exact match is given and exactMatch is false, the operations of GetDeviceInfo are followed.
        /// If exactMatch is true and no exact match is found, null is returned.
        /// </summary>
        /// <param name="firmwareVersion">The firmware revision to find a device info for.</param>
        /// <param name="exactMatch">True if an exact match is to be returned. </param>
        /// <returns>A device info object that matches the given firmware revision.</returns>
        public static DeviceInfo GetDeviceInfoFromFirmwareVersion(string firmwareVersion, bool exactMatch)
        {
            // An exact match must have the same firmware; the other lookup also takes a lower code version.
            DeviceInfo exact = exactMatch
                ? DeviceInfoFactory.GetAllDeviceInfos().Values.FirstOrDefault(di => di.FirmwareVersion == firmwareVersion)
                : DeviceInfoFactory.GetDeviceInfoFromFirmwareVersion(firmwareVersion);
            if (exact == null)
            {
                if (exactMatch) return exact;

                Firmware f = new Firmware(firmwareVersion);
                foreach (DeviceInfo di in DeviceInfoFactory.GetAllDeviceInfos().Values)
                {
                    Firmware t = new Firmware(di.FirmwareVersion);
                    // Fallback that ignores the code version entirely and matches only the PCB
                    // model and version.
                    if (t.PCBModel == f.PCBModel && t.PCBVersion == f.PCBVersion) return di;
                }
                return null;
            }
            return exact;
        }

        #endregion


    }
}
