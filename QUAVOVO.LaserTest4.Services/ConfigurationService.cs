using System;
using System.IO;
using System.Xml;
using System.Collections.Generic;

namespace QUAVOVO.LaserTest4.Services
{
	/// <summary>
	/// Static methods for reading and writing configuration from an XML file.
	/// </summary>
	public static class ConfigurationService
	{
		private static Dictionary<string, string>	configurationOptions = new Dictionary<string, string>();
		private static string		configXmlFile;

		public static event EventHandler<EventArgs> Updated;
		
		/// <summary>
		/// A static constructor on this type ensures that we'll initialise the 
		/// configuration options correctly.
		/// </summary>
		static ConfigurationService()
		{
			configXmlFile = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData)
							+ "\\Example Instruments Ltd\\RemoteApp Laser Control\\RemoteApp Laser Control.config";		
		
			// Load our configuration options from the options list
			// in our XML configuration file.
			XmlNode optionsNode = loadXml().SelectSingleNode("/configuration/options");
			if ( optionsNode != null )
			{
				foreach (XmlNode xmlNode in optionsNode.SelectNodes("./option"))
				{
					// Add throws on a repeated key, so a file with two options sharing a key makes
					// the static constructor fail and the type unusable. An option missing either
					// attribute fails the same way.
					configurationOptions.Add(xmlNode.Attributes["key"].InnerText, xmlNode.Attributes["value"].InnerText);
				}
			}
		}

		private static bool isFirstRun;
		
		/// <summary>
		/// Test whether the application has been run before on 
		/// this workstation by this user. This method will return
		/// <code>true</code> if the XML configuration file didn't
		/// exist prior to instantiation of the configuration 
		/// manager.
		/// </summary>
		public static bool IsFirstRun
		{
			get { return isFirstRun; }
		}

		#region Configuration options
		/// <summary>
		/// Returns the value of a given configuration option, or null
		/// if no such option exists.
		/// </summary>
		public static string GetConfigurationOptionById(string id)
		{
			return (configurationOptions.ContainsKey(id)) 
				? configurationOptions[id]
				: null;
		}
		
		/// <summary>
		/// Adds or overwrites in memory only; nothing reaches the file until Save is called.
		/// </summary>
		public static void SetConfigurationOptionById(string id, string value)
		{
			if (configurationOptions.ContainsKey(id))
				configurationOptions[id] = value;
			else configurationOptions.Add(id, value);
		}
		#endregion
		
		/// <summary>
		/// Loads and returns the XML configuration file.
		/// </summary>
		private static XmlDocument loadXml()
		{
			XmlDocument xml = new XmlDocument();
			// With no resolver, external DTDs and entities referenced by the file are not fetched
			// while loading.
			xml.XmlResolver = null;
			try
			{
				xml.Load(configXmlFile);
				return xml;
			}
			catch {}
			// Any failure to read or parse the file (missing, locked, malformed) falls back to an
			// empty default document, which also flags the session as a first run.
			return createDefault();
		}

		private static void saveXml()
		{
			// The file is re-read so anything outside the options list is kept. If it has no
			// options element, one is added.
			XmlDocument xml = loadXml();
			
			// Clear out the configuration options list
			XmlNode optionsNode = xml.SelectSingleNode("/configuration/options");
			if (optionsNode == null)
				optionsNode = xml.DocumentElement.AppendChild(xml.CreateElement("options"));
			optionsNode.RemoveAll();
			
			foreach (KeyValuePair<string,string> pair in configurationOptions)
			{
				XmlElement xmlNode = xml.CreateElement("option");
				
				xmlNode.SetAttribute("key", pair.Key);
				xmlNode.SetAttribute("value", pair.Value);
				
				optionsNode.AppendChild(xmlNode);
			}

			// The folder is made on the first save.
			Directory.CreateDirectory(Path.GetDirectoryName(configXmlFile));
			xml.Save(configXmlFile);

			// After a successful write the file exists, so later reads no longer count as a first
			// run; if Save throws, this stays as it was.
			isFirstRun = false;
		}
		
		public static void Save()
		{
			// Subscribers are notified only after the file is written; a failed write raises no
			// event.
			saveXml();
			
			if ( Updated != null )
				Updated(null, new EventArgs());
			
		}
		
		/// <summary>
		/// Generates a default XML configuration document.
		/// </summary>
		/// <returns>Reference to the XML document containing the default configuration data.</returns>
		private static XmlDocument createDefault()
		{
			XmlDocument xml = new XmlDocument();
			
			xml.AppendChild(xml.CreateXmlDeclaration("1.0", null, null));
			
			XmlElement xRoot = xml.CreateElement("configuration");
			xml.AppendChild(xRoot);
			
			XmlElement xOptions = xml.CreateElement("options");
			xRoot.AppendChild(xOptions);

			isFirstRun = true;
			
			return xml;
		}
	}
}
