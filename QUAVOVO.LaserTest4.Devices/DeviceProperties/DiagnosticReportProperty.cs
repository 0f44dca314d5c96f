/*
 * Builds an HTML diagnostic report from templates embedded in the assembly. The constructor loads
 * a header, a footer and a body template chosen by the device's firmware version, or a default
 * body. Update fills each {Name} placeholder in the body with the named device property's
 * formatted value, wraps the result in header and footer, stores it and raises Updated. Value and
 * all the GetValueAsString overloads return that stored HTML.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Reflection;
using QUAVOVO.LaserTest4.Data;

namespace QUAVOVO.LaserTest4.Devices.DeviceProperties
{
    //a property to containg the diagnostic report
    public class DiagnosticReportProperty : IProperty, IUpdateableProperty
    {
        private string templateHeader;
        private string templateFooter;
        private string templateHtml;
        private string outputHtml;
        /// <summary>
        /// Set by a forced Update and cleared once a report has been built, so a report is made
        /// once per request.
        /// </summary>
        private bool isReadytoUpdate;

        private StringDeviceProperty property;

        public DiagnosticReportProperty(DeviceInfo di)
        {
            var info = new DevicePropertyInfo<String>(di, new PropertyId("DiagnosticReport"), "", "Diagnostic Report", "A report in html format containing all the data from the device.", "", "", null, DevicePropertyType.String, true, true);
            property = new StringDeviceProperty(info, null);

            getTemplateData(di);
        }

        /// <summary>
        /// Resources are matched by name ending, so when several names share an ending, the last
        /// one enumerated wins.
        /// </summary>
        private void getTemplateData(DeviceInfo di)
        {
            //load all embedded templates (we will get firmware specific html templates)
            Assembly a = Assembly.GetExecutingAssembly();

            String[] resources = a.GetManifestResourceNames();

            string templateDefault = string.Empty;
            foreach (string res in resources)
            {
                if (res.EndsWith(".template"))
                {
                    using (Stream stream = a.GetManifestResourceStream(res))
                    {
                        String data = new StreamReader(stream).ReadToEnd();
                        if (res.EndsWith("header.template"))
                        {
                            templateHeader = data;
                        }

                        if (res.EndsWith("footer.template"))
                        {
                            templateFooter = data;
                        }

                        if (res.EndsWith("default.template"))
                        {
                            templateDefault = data;
                        }

                        if (res.EndsWith(di.FirmwareVersion + ".template"))
                        {
                            templateHtml = data;
                        }
                    }
                }
            }

            // With no firmware-specific template, the default is used; with neither, the body is
            // an empty string.
            if (templateHtml == null)
            {
                templateHtml = templateDefault;
            }
        }

        //update the value of the property (in this case, html data which will represent the diagnostic report and compile it into an html string.
        public void Update(Device device, bool forceUpdate)
        {
            // With AutoUpdate on, a forced call only sets the flag, and the report is built on a
            // later call while connected; with AutoUpdate off, a forced call sets the flag and
            // builds the report at once.
            if(device.AutoUpdate & forceUpdate)
            {
                isReadytoUpdate = true;
                return;
            }
            if(!device.AutoUpdate & forceUpdate)
            {
                isReadytoUpdate = true;
            }
            //only start doing stuff when device is connected in order to caputue all the data.
            if (device.IsConnected && isReadytoUpdate)
            {
                // Each build starts again from the raw template, so earlier values never stay in
                // the report.
                outputHtml = templateHtml;

                //process the html... we basically look for any property names that are enclosed in squigly brackets (ie {PropertyName}) and then replace
                //that section of the html with real data from the device...
                foreach (String p in getPropertyIdsFromHtmlString(templateHtml))
                {
                    //handle special and non device properties first!
                    if (p == "DateTime")
                    {
                        // After this replacement, the lookup below still runs for "DateTime"; with
                        // no such device property it yields "N/A", but "{DateTime}" is already
                        // gone, so that later Replace changes nothing.
                        outputHtml = outputHtml.Replace("{DateTime}", DateTime.Now.ToString());
                    }

                    //get the device property
                    string propvalue = "N/A";
                    // Placeholder names that are not device properties get "N/A".
                    IProperty deviceProperty = device[p];
                    if (deviceProperty != null)
                    {
                        ((IUpdateableProperty)deviceProperty).Update(device, true);
                        propvalue = deviceProperty.GetValueAsString(true, true);
                        if (propvalue.Contains("\r\n"))
                        {
                            do
                            {
                                // Turns multi-line values into HTML line breaks.
                                propvalue = propvalue.Replace("\r\n", "<br>");
                            } while (propvalue.Contains("\r\n"));
                        }
                    }
                    //last check
                    if (propvalue.ToLower().Contains("error"))
                    {
                        propvalue = "N/A";
                    }

                    // Replace changes every occurrence, so a placeholder used twice is filled on
                    // its first pass and later passes find nothing.
                    outputHtml = outputHtml.Replace("{" + p + "}", propvalue);                    
                }
                 
                // A null header or footer joins as an empty string.
                outputHtml = templateHeader + outputHtml + templateFooter;

                if (Updated != null)
                {
                    Updated(this, new EventArgs());
                }
                isReadytoUpdate = false;
            }
        }

        /// <summary>
        /// Returns the text between each '{' and the next '}', in order and with duplicates; for
        /// "a{X}b{Y}" it gives X then Y. An unclosed '{' ends the scan.
        /// </summary>
        private IList<string> getPropertyIdsFromHtmlString(string htmlString)
        {
            int start = htmlString.IndexOf('{', 0);
            int stop;

            List<String> outputs = new List<string>();
            while (start >= 0)
            {
                stop = htmlString.IndexOf('}', start);
                if (stop < 0)
                {
                    break;
                }
                outputs.Add(htmlString.Substring(start + 1, stop - start - 1));
                // Searching again from just after the '{', not after the '}', means "{a{b}" yields
                // both "a{b" and "b".
                start = htmlString.IndexOf('{', start + 1);
            }

            return outputs;
        }

        #region IProperty Members

        public PropertyId Id
        {
            get
            {
                return property.Id;
            }
            set
            {
                property.Id = value;
            }
        }

        public IPropertyInfo Info
        {
            get
            {
                return property.Info;
            }
            set
            {
                property.Info = value;
            }
        }

        public string GetValueAsString()
        {
            return GetValueAsString(false, false);
        }

        /// <summary>
        /// formatted is ignored; every overload returns the same HTML.
        /// </summary>
        public string GetValueAsString(bool formatted)
        {
            return GetValueAsString(true, false);
        }

        public string GetValueAsString(bool formatted, bool includeUnits)
        {
            return outputHtml;
        }

        #endregion


        #region IProperty Members

        public object Value
        {
            get
            {
                return outputHtml;
            }
            // Assignments are ignored; the value only changes through Update.
            set
            {
                
            }
        }

        #endregion

        #region IUpdateableProperty Members

        public event EventHandler<EventArgs> Updated;

        #endregion
    }
}
