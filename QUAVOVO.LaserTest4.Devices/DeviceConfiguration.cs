using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;

namespace QUAVOVO.LaserTest4.Devices
{
    /// <summary>
    /// Holds a device's id and its key/value options, which are persisted in the user config file.
    /// </summary>
    public class DeviceConfiguration
    {

        /// <summary>
        /// Used to indicate that this options have changed.
        /// </summary>
        public event EventHandler<EventArgs> ConfigurationChanged;

        string id;
        Dictionary<string, string> options = new Dictionary<string, string>();


        /// <summary>
        /// Create a device configuration object.
        /// </summary>
        public DeviceConfiguration()
        {
        }

        public DeviceConfiguration(XmlNode deviceNode)
        {
            // Requires an id child node. Duplicate option keys throw in Add.
            id = deviceNode.SelectSingleNode("id").InnerText;
            foreach (XmlNode optionNode in deviceNode.SelectNodes("options/option"))
            {
                options.Add(optionNode.Attributes["key"].InnerText, optionNode.Attributes["value"].InnerText);
            }
        }

        /// <summary>
        /// Gets or sets the Id for this configuration.
        /// </summary>
        public string Id { get { return id; } set { id = value; } }

        /// <summary>
        /// Gets an option from this configuration.
        /// </summary>
        /// <param name="optionName">The name of the option to get.</param>
        /// <returns>The value of the specified option.</returns>
        public string GetOption(string optionName)
        {
            if (options.ContainsKey(optionName))
                return options[optionName];
            return null;
        }
        public void SetOption(string optionName, string value)
        {
            if (!options.ContainsKey(optionName))
                options.Add(optionName, value);
            else
                options[optionName] = value;
            // The event fires on every set, even when the value is unchanged.
            if (ConfigurationChanged != null) ConfigurationChanged(this, new EventArgs());
        }


        public void RemoveOption(string optionName)
        {
            if (options.ContainsKey(optionName))
                options.Remove(optionName);
            // The event fires even when the key was absent.
            if (ConfigurationChanged != null) ConfigurationChanged(this, new EventArgs());
        }


        /// <summary>
        /// Replaces every child and attribute of parentNode with one option element per entry. The
        /// id is not written here.
        /// </summary>
        public void ToXml(XmlNode parentNode)
        {
            parentNode.RemoveAll();
            foreach (KeyValuePair<string, string> option in options)
            {
                XmlElement optionNode = parentNode.OwnerDocument.CreateElement("option");
                optionNode.SetAttribute("key", option.Key);
                optionNode.SetAttribute("value", option.Value);
                parentNode.AppendChild(optionNode);
            }
        }
    }

}
