/*
 * Backs an options form that chooses how the program reaches its laser device: a local serial port
 * or a network address, plus the power limit and incoming-connection settings. The constructor
 * fetches the "Serial" and "Network" devices from DeviceHost, creating and registering either one
 * if the lookup throws. Initialise then fills every list in the view from DeviceInfoFactory's
 * device infos and the stored configuration. SaveOptions reads the view back, probing serial ports
 * when asked, writes the devices' configuration and the global options, then saves. Lists start
 * with "AUTO" for detection, and firmware entries end in a "+" that SaveOptions strips before
 * lookup.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO.Ports;
using QUAVOVO.LaserTest4.Devices;
using QUAVOVO.LaserTest4.Services;
using QUAVOVO.LaserTest4.Devices.Serial;
using QUAVOVO.LaserTest4.Devices.Remote;

namespace QUAVOVO.RemoteLaserControl.Presentation
{
    public class FormOptionsPresenter
    {
        /// <summary>
        /// The view is read and written directly by every Populate method and by SaveOptions; the
        /// presenter keeps no copy of the user's selections.
        /// </summary>
        private IFormOptions view;
        /// <summary>
        /// Shared with the rest of the program through DeviceHost under the ids "Serial" and
        /// "Network"; SaveOptions changes their Info and Configuration in place.
        /// </summary>
        private IDevice serialDevice;
        private IDevice networkDevice;
        /// <summary>
        /// Filled once in Initialise and only read afterwards; its values supply both the model
        /// list and the firmware lists.
        /// </summary>
        private IDictionary<string, DeviceInfo> deviceInfos;

        public FormOptionsPresenter(IFormOptions view)
        {
            this.view = view;

            // Any exception from the lookup is taken to mean no device is registered yet. The
            // catch creates one, gives it the id and registers it, so a later lookup finds this
            // same instance.
            try
            {
                this.serialDevice = DeviceHost.Instance.GetDeviceById("Serial");
            }
            catch
            {
                this.serialDevice = new SerialDevice();
                serialDevice.Configuration.Id = "Serial";
                DeviceHost.Instance.Register(serialDevice);
            }

            try
            {
                this.networkDevice = DeviceHost.Instance.GetDeviceById("Network");
            }
            catch
            {
                this.networkDevice = new RemoteSerialDevice();
                networkDevice.Configuration.Id = "Network";
                DeviceHost.Instance.Register(networkDevice);
            }

            Initialise();
        }

        private void Initialise()
        {
            this.deviceInfos = DeviceInfoFactory.GetAllDeviceInfos();

            // The order matters: PopulatePSUTypes sets the selected serial and network models, and
            // the two firmware methods then filter their lists by those selections.
            this.PopulatePortNames();
            this.PopulatePSUTypes();
            this.PopulateSerialFirmwareTypes();
            this.PopulateNetworkFirmwareTypes();
            this.PopulateAvailablePowers();
            this.PopulateBaudRates();

            ConfigureConnectionOptions();
        }

        /// <summary>
        /// Offers "AUTO" plus every firmware known for the selected serial model, each written as
        /// its version followed by "+". When the device's current info has that model, its own
        /// firmware is preselected in the same "+" form so it matches a list entry. Otherwise
        /// "AUTO", at index 0, is chosen.
        /// </summary>
        private void PopulateSerialFirmwareTypes()
        {
            List<string> firmwares = new List<string>();
            firmwares.Add("AUTO");
            firmwares.AddRange(GetFirmwaresForPSUType(this.view.SelectedSerialPSUType));
            this.view.SerialFirmwares = firmwares.ToArray();

            if (this.serialDevice.Info.ModelName == this.view.SelectedSerialPSUType)
                this.view.SelectedSerialFirmware = this.serialDevice.Info.FirmwareVersion + "+";
            else
                this.view.SelectedSerialFirmware = firmwares[0];
        }

        /// <summary>
        /// Same steps as PopulateSerialFirmwareTypes, but for the network device and the selected
        /// network model.
        /// </summary>
        private void PopulateNetworkFirmwareTypes()
        {
            List<string> firmwares = new List<string>();
            firmwares.Add("AUTO");
            firmwares.AddRange(GetFirmwaresForPSUType(this.view.SelectedNetworkPSUType));

            this.view.NetworkFirmwares = firmwares.ToArray();

            if (this.networkDevice.Info.ModelName == this.view.SelectedNetworkPSUType)
                this.view.SelectedNetworkFirmwareVersion = this.networkDevice.Info.FirmwareVersion + "+";
            else
                this.view.SelectedNetworkFirmwareVersion = firmwares[0];
        }

        /// <summary>
        /// Returns an empty list when no info has that model name, which leaves the caller's list
        /// holding only "AUTO".
        /// </summary>
        private List<string> GetFirmwaresForPSUType(string psuType)
        {
            List<string> firmwares = new List<string>();

            foreach (DeviceInfo info in deviceInfos.Values)
            {
                if (info.ModelName == psuType)
                {
                    firmwares.Add(info.FirmwareVersion + "+");
                }
            }

            return firmwares;
        }

        /// <summary>
        /// Builds "AUTO" plus each distinct model name in the order the dictionary yields them. The
        /// Contains check keeps a model with several firmware versions to a single entry. A device
        /// whose info model is "Unknown" gets "AUTO" selected; any other model is selected as it
        /// stands.
        /// </summary>
        private void PopulatePSUTypes()
        {
            List<string> psuTypes = new List<string>();
            psuTypes.Add("AUTO");
            foreach (DeviceInfo info in deviceInfos.Values)
            {
                if (!psuTypes.Contains(info.ModelName))
                    psuTypes.Add(info.ModelName);
            }

            this.view.PSUTypes = psuTypes.ToArray();

            if (serialDevice.Info.ModelName != "Unknown")
                this.view.SelectedSerialPSUType = serialDevice.Info.ModelName;
            else
                this.view.SelectedSerialPSUType = psuTypes[0];

            if (networkDevice.Info.ModelName != "Unknown")
                this.view.SelectedNetworkPSUType = networkDevice.Info.ModelName;
            else
                this.view.SelectedNetworkPSUType = psuTypes[0];
        }

        /// <summary>
        /// A missing DefaultDevice option selects serial. Any other stored value than "Serial",
        /// including the "Remote1" id that the host presenter stores, selects network.
        /// </summary>
        private void ConfigureConnectionOptions()
        {
            if (ConfigurationService.GetConfigurationOptionById("DefaultDevice") != null)
            {
                if (ConfigurationService.GetConfigurationOptionById("DefaultDevice") == "Serial")
                    this.view.IsSerialConnection = true;
                else
                    this.view.IsSerialConnection = false;
            }
            else
                this.view.IsSerialConnection = true;

            // Address and Port are shown only when an address is stored; the port is copied as it
            // stands, even if it is absent.
            if (this.networkDevice.Configuration.GetOption("Address") != null)
            {
                this.view.NetworkAddress = this.networkDevice.Configuration.GetOption("Address");
                this.view.NetworkPort = this.networkDevice.Configuration.GetOption("Port");
            }

            // The stored flag is read with bool.Parse, which accepts the "True"/"False" text that
            // SaveOptions writes with bool.ToString.
            if (ConfigurationService.GetConfigurationOptionById("AllowIncomingConnections") != null)
            {
                this.view.AllowIncomingConnection = bool.Parse(ConfigurationService.GetConfigurationOptionById("AllowIncomingConnections"));
                this.view.IncomingConnectionPort = ConfigurationService.GetConfigurationOptionById("IncomingConnectionPort");
            }
        }

        /// <summary>
        /// Lists "AUTO" and the port names the operating system reports at this moment. The stored
        /// PortName is selected only if present; otherwise the view keeps whatever selection it
        /// had.
        /// </summary>
        private void PopulatePortNames()
        {
            List<string> ports = new List<string>();
            ports.Add("AUTO");

            ports.AddRange(SerialPort.GetPortNames());

            this.view.PortNames = ports.ToArray();

            if (this.serialDevice.Configuration.GetOption("PortName") != null)
                this.view.SelectedPort = serialDevice.Configuration.GetOption("PortName");
        }

        /// <summary>
        /// Offers a fixed list of watt and milliwatt labels. PowerLimit is stored as a bare number
        /// (see ParsePower), and its unit is restored by size: 50 or more means milliwatts, less
        /// means watts. For example "2000" becomes "2000mW", "16" becomes "16W" and "50" becomes
        /// "50mW". On first run, or when nothing is stored, "2000mW" is selected.
        /// </summary>
        private void PopulateAvailablePowers()
        {
            List<string> powerNumbers = new List<string>();
            powerNumbers.Add("3W");
            powerNumbers.Add("4W");
            powerNumbers.Add("5W");
            powerNumbers.Add("6W");
            powerNumbers.Add("7W");
            powerNumbers.Add("8W");
            powerNumbers.Add("10W");
            powerNumbers.Add("12W");
            powerNumbers.Add("14W");
            powerNumbers.Add("16W");

            powerNumbers.Add("50mW");
            powerNumbers.Add("75mW");
            powerNumbers.Add("100mW");
            powerNumbers.Add("250mW");
            powerNumbers.Add("350mW");
            powerNumbers.Add("400mW");
            powerNumbers.Add("500mW");
            powerNumbers.Add("600mW");
            powerNumbers.Add("750mW");
            powerNumbers.Add("1000mW");
            powerNumbers.Add("1500mW");
            powerNumbers.Add("2000mW");
            powerNumbers.Add("2500mW");
            powerNumbers.Add("3000mW");
            powerNumbers.Add("4000mW");
            powerNumbers.Add("5000mW");
            powerNumbers.Add("6000mW");
            powerNumbers.Add("7000mW");
            powerNumbers.Add("8000mW");
            powerNumbers.Add("9000mW");
            powerNumbers.Add("10000mW");
            powerNumbers.Add("20000mW");

            this.view.AvailablePowers = powerNumbers.ToArray();

            var powerLimit = ConfigurationService.GetConfigurationOptionById("PowerLimit") == null ? string.Empty : ConfigurationService.GetConfigurationOptionById("PowerLimit");
            if (ConfigurationService.IsFirstRun || powerLimit == string.Empty)
            {
                this.view.SelectedPowerVersion = "2000mW";
            }
            else
            {
                // int.Parse throws if the stored text is not an integer, and nothing in this
                // method catches it.
                if (int.Parse(powerLimit) >= 50)
                    this.view.SelectedPowerVersion = powerLimit + "mW";
                else
                    this.view.SelectedPowerVersion = powerLimit + "W";
            }
        }

        /// <summary>
        /// "Default" stands for no stored BaudRate option; any other entry is the stored override,
        /// shown as it is.
        /// </summary>
        private void PopulateBaudRates()
        {
            this.view.BaudRates = new string[] { "Default", "9600", "19200", "38400", "57600" };

            if (this.serialDevice.Configuration.GetOption("BaudRate") != null)
                this.view.SelectedBaudRate = serialDevice.Configuration.GetOption("BaudRate");
            else
                this.view.SelectedBaudRate = "Default";
        }

        /// <returns>True if user selected to continue.</returns>
        public bool SaveOptions()
        {
            // Each early return of false comes after an error shown to the user and skips the
            // ConfigurationService.Save call at the end. Device settings changed before that point
            // stay changed on the shared device objects.
            if (this.view.IsSerialConnection)
            {
                // DetectPort leaves SelectedPort at "AUTO" when no port answers, and the checks
                // further down rely on that value.
                if (this.view.SelectedPort == "AUTO")
                    DetectPort();

                if (this.view.SelectedSerialFirmware == "AUTO")
                {
                    // Still "AUTO" only if the scan above found nothing, in which case a second
                    // full scan runs before probing.
                    if (this.view.SelectedPort == "AUTO")
                        DetectPort();

                    this.view.Status = "Autodetecting device options at " + view.SelectedPort;

                    try
                    {
                        string detectedBaudRate;
                        string detectedFirmwareVersion = string.Empty;
                        // The return value is not checked. A failed probe leaves both outputs
                        // empty, and success is decided by whether the lookup below returns an
                        // info.
                        this.TryDetectBaudRateAndFirmware(this.view.SelectedPort, out detectedBaudRate, out detectedFirmwareVersion);

                        DeviceInfo postDetectedInfo = DeviceInfoFactory.GetDeviceInfoFromFirmwareVersion(detectedFirmwareVersion, false);
                        if (postDetectedInfo != null)
                        {
                            // Info is set first so that PopulatePSUTypes and
                            // PopulateSerialFirmwareTypes select the detected model and firmware
                            // in the view.
                            serialDevice.Info = postDetectedInfo;

                            PopulatePSUTypes();
                            PopulateSerialFirmwareTypes();

                            // A detected rate equal to the info's own BaudRate option needs no
                            // override, so "Default" is shown and any stored override is removed.
                            // A different rate is stored and shown. The code after the firmware
                            // branches writes the same choice again from the view's selection.
                            if (detectedBaudRate != postDetectedInfo.GetOption("BaudRate"))
                            {
                                this.view.SelectedBaudRate = detectedBaudRate;

                                this.serialDevice.Configuration.SetOption("BaudRate",
                                    detectedBaudRate);
                            }
                            else
                            {
                                this.view.SelectedBaudRate = "Default";
                                if (this.serialDevice.Configuration.GetOption("BaudRate") != null)
                                    this.serialDevice.Configuration.RemoveOption("BaudRate");
                            }

                            this.view.Status = "Autodetect success!";
                        }
                        else
                        {
                            showAutodetectFailure("The correct firmware couldn't be detected. Check the Comm port number and try again!");
                            return false;
                        }
                    }
                    catch (Exception ex)
                    {
                        // Any exception from probing, the lookup or repopulating the lists ends
                        // the save, and its message is shown.
                        showAutodetectFailure(ex.Message);
                        return false;
                    }
                }
                else
                {
                    // Port detection found no device, so there is no port to store.
                    if (this.view.SelectedPort == "AUTO")
                    {
                        showAutodetectFailure("No device was found on any Comm port. Check the connection or choose the port and try again!");
                        return false;
                    }
                    // Drops the trailing "+" that GetFirmwaresForPSUType added, so an entry "V+"
                    // is looked up as "V".
                    string firmware = view.SelectedSerialFirmware.Remove(view.SelectedSerialFirmware.Length - 1);
                    serialDevice.Info = DeviceInfoFactory.GetDeviceInfoFromModelNameAndFirmware(
                        view.SelectedSerialPSUType, firmware);
                }

                this.serialDevice.Configuration.SetOption("PortName", this.view.SelectedPort);

                // Mirrors PopulateBaudRates: "Default" removes the option instead of storing it.
                if (this.view.SelectedBaudRate != "Default")
                    this.serialDevice.Configuration.SetOption("BaudRate", this.view.SelectedBaudRate);
                else if (this.serialDevice.Configuration.GetOption("BaudRate") != null)
                    this.serialDevice.Configuration.RemoveOption("BaudRate");

                ConfigurationService.SetConfigurationOptionById("DefaultDevice", "Serial");
            }
            else
            {
                //Check whether network address and port are not empty, and show error and return false if they are.
                if (!string.IsNullOrEmpty(this.view.NetworkAddress) && !string.IsNullOrEmpty(this.view.NetworkPort))
                {
                    this.networkDevice.Configuration.SetOption("Address", this.view.NetworkAddress);
                    this.networkDevice.Configuration.SetOption("Port", this.view.NetworkPort);
                }
                else
                {
                    this.view.ShowError("Invalid Network Settings", "The entered network settings are invalid. Please check the network address and port number.");
                    return false;
                }

                // A chosen firmware is looked up without its trailing "+"; "AUTO" gives the
                // network device an UnknownDeviceInfo instead.
                if (this.view.SelectedNetworkFirmwareVersion != "AUTO")
                {
                    var selectedFirmware = this.view.SelectedNetworkFirmwareVersion.Remove(this.view.SelectedNetworkFirmwareVersion.Length - 1);
                    this.networkDevice.Info = DeviceInfoFactory.GetDeviceInfoFromModelNameAndFirmware(this.view.SelectedNetworkPSUType, selectedFirmware);
                }
                else
                {
                    this.networkDevice.Info = new UnknownDeviceInfo();
                }
                // The address was stored before the model and firmware were chosen: store them too.
                new DeviceSerialiser().Serialise(this.networkDevice);

                ConfigurationService.SetConfigurationOptionById("DefaultDevice", "Network");
            }

            // Checked for both connection types, after the device settings above have already been
            // applied to the devices.
            if (view.AllowIncomingConnection && string.IsNullOrEmpty(view.IncomingConnectionPort))
            {
                view.ShowError("Invalid Port", "The incoming connection port is not valid. Please enter a valid port number.");
                return false;
            }

            // PowerLimit is stored without its unit through ParsePower, and
            // PopulateAvailablePowers adds the unit back.
            ConfigurationService.SetConfigurationOptionById("PowerLimit", this.ParsePower(this.view.SelectedPowerVersion));
            ConfigurationService.SetConfigurationOptionById("AllowIncomingConnections", this.view.AllowIncomingConnection.ToString());
            ConfigurationService.SetConfigurationOptionById("IncomingConnectionPort", view.IncomingConnectionPort);
            // One save covers every option set above; any earlier return of false skips it.
            ConfigurationService.Save();

            return true;
        }

        /// <summary>
        /// Strips the unit, so "2000mW" gives "2000" and "5W" gives "5". The "mW" test must come
        /// first because every milliwatt label also contains "W". TrimEnd removes any trailing run
        /// of the listed characters, and every label has a digit right before its unit.
        /// </summary>
        private string ParsePower(string powerString)
        {
            if (powerString.Contains("mW"))
                return powerString.TrimEnd('m', 'W');
            if (powerString.Contains("W"))
                return powerString.TrimEnd('W');

            return powerString;
        }

        /// <summary>
        /// Sets the status and shows the error dialog; every autodetect failure in SaveOptions goes
        /// through here.
        /// </summary>
        private void showAutodetectFailure(string details)
        {
            this.view.Status = "Autodetect Failure";
            view.ShowError("Autodetect Fail.", details);
        }

        /// <summary>
        /// Scans all ports and adopts the first one that answers. On failure SelectedPort keeps its
        /// previous value, which SaveOptions checks against "AUTO". The status then shows an empty
        /// port name.
        /// </summary>
        private void DetectPort()
        {
            this.view.Status = "Autodetecting comm port";
            string detectedPortName, detectedBaudRate;
            this.AutoDetectSerialOptions(out detectedPortName, out detectedBaudRate);

            if (detectedPortName != string.Empty && detectedBaudRate != string.Empty)
            {
                this.view.SelectedPort = detectedPortName;
            }

            this.view.Status = "Found device at " + detectedPortName;
        }

        /// <summary>
        /// Probes one port at 19200, 9600 and 57600 baud in that order. Any reply to an empty
        /// command marks the rate as right. The firmware is then asked with "SOFTVER?", and with
        /// "VERSION?" if that reply contains "Error:SOFTVER?". A silent port moves on to the next
        /// rate, while any exception disconnects and stops the probe. Returns false with both
        /// outputs empty when no rate answers.
        /// </summary>
        private bool TryDetectBaudRateAndFirmware(string portName,
            out string detectedBaudRate, out string detectedFirmwareVersion)
        {
            string[] baudRates = new string[] { "19200", "9600", "57600" };

            for (int i = 0; i < baudRates.Length; i++)
            {
                SerialDevice device = new SerialDevice(portName, baudRates[i]);
                // The probe only sends its own commands. A polling thread would have nothing to
                // send and would spin; under Mono the collections it causes keep restarting the
                // read's wait, so a port with nothing attached never timed out.
                device.AutoUpdate = false;

                try
                {
                    device.Connect();
                    string firmware = string.Empty;
                    device.ExecuteCommand(string.Empty, out firmware);

                    if (firmware != "")
                    {
                        device.ExecuteCommand("SOFTVER?", out firmware);
                        if (firmware.Contains("Error:SOFTVER?"))
                            device.ExecuteCommand("VERSION?", out firmware);

                        device.Disconnect();
                        detectedBaudRate = baudRates[i];
                        detectedFirmwareVersion = firmware;
                        return true;
                    }

                    device.Disconnect();
                }
                catch
                {
                    device.Disconnect();
                    break;
                }
            }

            detectedBaudRate = String.Empty;
            detectedFirmwareVersion = String.Empty;
            return false;
        }

        /// <summary>
        /// Scans through existing serial ports, sending command and checking for connection.
        /// </summary>
        /// <param name="detectedPortName">The detected port name.</param>
        /// <param name="detectedBaudRate">The detected baud rate.</param>
        /// <returns>The firmware version, or String.empty if not detected.</returns>
        public string AutoDetectSerialOptions(out string detectedPortName, out string detectedBaudRate)
        {
            string firmwareVersion = string.Empty;
            detectedPortName = string.Empty;
            detectedBaudRate = string.Empty;

            string[] allPorts = SerialPort.GetPortNames();

            // Ports are tried in the order the operating system lists them, and the first one that
            // answers wins. When none answers, the last failed probe has already set both outputs
            // empty; with no ports at all, the initial empty values stand.
            foreach (string portName in allPorts)
            {
                System.Console.WriteLine("Port: {0}", portName);

                bool success = TryDetectBaudRateAndFirmware(portName, out detectedBaudRate, out firmwareVersion);

                if (success)
                {
                    detectedPortName = portName;
                    break;
                }
            }

            return firmwareVersion;
        }

        /// <summary>
        /// Rebuilds both firmware lists from the PSU types now selected in the view and resets the
        /// baud rate to "Default", so selections made for the previous model are discarded.
        /// </summary>
        public void Update()
        {
            this.PopulateSerialFirmwareTypes();
            this.PopulateNetworkFirmwareTypes();
            this.view.SelectedBaudRate = "Default";
        }
    }
}
