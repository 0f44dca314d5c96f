/*
 * Drives a device through a remote DeviceServices host over net.tcp, naming it by the
 * RemoteDeviceId option. initialise builds the duplex proxy from Address and Port and watches for
 * channel faults. connectDevice calls initialise, then asks the host to connect the device. If the
 * device's type is still unknown, it reads the firmware and model name, disconnects, and replaces
 * Info with the matching device info. A fault on the channel disconnects the device, and
 * disconnectDevice always drops the proxy.
 */
using System;
using System.ServiceModel;

namespace QUAVOVO.LaserTest4.Devices.Remote
{
    /// <summary>
    /// Lets the service's callbacks run on several threads at the same time.
    /// </summary>
    [CallbackBehaviorAttribute(ConcurrencyMode=ConcurrencyMode.Multiple)]
    public class RemoteSerialDevice : StringCommandDevice, IRemoteDeviceCallback
    {
        private DeviceServicesClient proxy;
        private bool isConnected;

        /// <summary>
        /// Starts with empty address and port and an unknown device info, so the first connect
        /// identifies the device.
        /// </summary>
        public RemoteSerialDevice()
            : base(new DeviceConfiguration(), new UnknownDeviceInfo())
        {
            Configuration.SetOption("Address", "");
            Configuration.SetOption("Port", "");
            Configuration.SetOption("RemoteDeviceId", "Serial");
        }

        public RemoteSerialDevice(DeviceConfiguration deviceConfiguration, DeviceInfo deviceInfo)
            : base(deviceConfiguration, deviceInfo)
        {
        }

        private void InnerChannel_Faulted(object sender, EventArgs e)
        {
            Disconnect(true);
        }

        public override bool ExecuteCommand(string command, int responseLines, bool applyCommandFormatting, out string response)
        {
            try
            {
                response = proxy.ExecuteCommand(Configuration.GetOption("RemoteDeviceId"), command, responseLines, applyCommandFormatting);
                // The host answers "Error!" for a failed command; that answer, or any exception,
                // gives false.
                return response != "Error!";
            }
            catch
            {
                response = "Error!";
                return false;
            }
        }

        public override bool IsConnected
        {
            get 
            {
                if (proxy == null)
                {
                    return false;
                }
                try
                {
                    // Any state other than Faulted or Closed counts as connected, including
                    // Created and Opening.
                    if (proxy.InnerChannel.State != CommunicationState.Faulted && proxy.InnerChannel.State != CommunicationState.Closed)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                catch
                {
                    return false;
                }
            }
        }

        protected override void connectDevice()
        {
            try
            {
                initialise();
                proxy.ConnectDeviceById(Configuration.GetOption("RemoteDeviceId"));
                if (Info is UnknownDeviceInfo)
                {
                    string firmware, modelName;
                    ExecuteCommand(".Firmware", out firmware);
                    ExecuteCommand(".ModelName", out modelName);
                    // The device is left disconnected after it has been identified.
                    Disconnect();
                    Info = DeviceInfoFactory.GetDeviceInfoFromModelNameAndFirmware(modelName, firmware);
                }
            }
            catch (EndpointNotFoundException e)
            {
                // The proxy is dropped so that IsConnected reports false after a failed connect.
                if (proxy != null) { proxy.Abort(); }
                proxy = null;
                throw new Exception("Could not find the device at the remote address.", e);
            }
            catch (Exception e)
            {
                if (proxy != null) { proxy.Abort(); }
                proxy = null;
                throw new Exception("Could not connect to remote device.", e);
            }
        }

        protected override void disconnectDevice()
        {
            try
            {
                // A healthy channel is told to disconnect and closed in order; a faulted one can
                // only be aborted.
                if (proxy.InnerChannel.State != CommunicationState.Faulted)
                {
                    proxy.DisconnectDeviceById(Configuration.GetOption("RemoteDeviceId"));
                    proxy.InnerChannel.Close();
                }
                else
                {
                    proxy.Abort();
                }
                // Unhooked so that a fault on this discarded proxy no longer triggers Disconnect.
                proxy.InnerChannel.Faulted -= InnerChannel_Faulted;
            }
            catch
            {
                proxy.Abort();
            }
            finally
            {
                // The proxy is cleared even after an abort, so the next connect builds a new one.
                proxy = null;
            }
        }

        protected override void initialise()
        {
            EndpointAddress address = new EndpointAddress("net.tcp://" + Configuration.GetOption("Address") + ":" + Configuration.GetOption("Port") + "/DeviceServices");
            NetTcpBinding binding = new NetTcpBinding(SecurityMode.None);

            // This object is the callback target, so replies that the service pushes back arrive
            // on this device.
            proxy = new DeviceServicesClient(new InstanceContext(this), binding, address);
            proxy.InnerChannel.Faulted += new EventHandler(InnerChannel_Faulted);
        }

        public override string ConnectionDetails
        {
            get
            {
                if (IsConnected)
                {
                    return "Device Connected: " + Configuration.GetOption("Address") + ":" + Configuration.GetOption("Port");
                }
                else
                {
                    return "Device Not Connected.";
                }
            }
        }
    }
}
