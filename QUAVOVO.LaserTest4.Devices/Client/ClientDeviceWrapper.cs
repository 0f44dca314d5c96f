/*
 * Wraps a local string-command device and ties it to a subscription with a remote net.tcp service
 * at the given address, with this object as the callback target. The wrapper re-raises the
 * device's connection and data events with itself as sender and passes most members straight to
 * the device. Commands starting with a dot are answered from the device's property table; others
 * go to the device. Connect saves the device's auto-update flag and turns it off before
 * connecting, and Disconnect restores it after releasing the proxy and disconnecting the device. A
 * faulted proxy connection runs Disconnect and then raises ConnectionFaulted.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Channels;

using QUAVOVO.LaserTest4.Data;

namespace QUAVOVO.LaserTest4.Devices.Client {
    public class ClientDeviceWrapper : IStringCommandDevice, IDevice, IClientDeviceCallback {
        /// <summary>
        /// Inner device that does the real work; its events are forwarded by the handlers below.
        /// </summary>
        private IStringCommandDevice device;
        /// <summary>
        /// Remote service proxy; null before Connect and again after Disconnect.
        /// </summary>
        private ClientDeviceServiceProxy proxy;
        private string address;
        /// <summary>
        /// Device's AutoUpdate value, saved by Connect and written back by Disconnect.
        /// </summary>
        private bool wasAutoUpdateEnabled;
        
        public event EventHandler<EventArgs> ConnectionFaulted;
        public event EventHandler<EventArgs> RetryingConnection;

        /// <summary>
        /// Stripped from both ends of a dot command to get the property id, so ".Power\r\n" becomes
        /// "Power".
        /// </summary>
        private readonly char[] trimChars = new char[] { '.', '\r', '\n', '\x002', '\x0003' };

        public ClientDeviceWrapper(IStringCommandDevice device, string address) {
            this.device = device;
            this.address = address;

            // Subscribed here rather than in Connect, so device events are forwarded from
            // construction on.
            device.Connected += new EventHandler<DeviceConnectionEventArgs>(device_Connected);
            device.Disconnected += new EventHandler(device_Disconnected);
            device.DataSent += new EventHandler<DeviceDataEventArgs>(device_DataSent);
            device.DataReceived += new EventHandler<DeviceDataEventArgs>(device_DataReceived);
        }

        private void device_DataReceived(object sender, DeviceDataEventArgs e) {
            if (DataReceived != null) { DataReceived(this, e); }
        }

        private void device_DataSent(object sender, DeviceDataEventArgs e) {
            if (DataSent != null) { DataSent(this, e); }
        }

        private void device_Disconnected(object sender, EventArgs e) {
            if (Disconnected != null) { Disconnected(this, e); }
        }

        private void device_Connected(object sender, DeviceConnectionEventArgs e) {
            if (Connected != null) { Connected(this, e); }
        }

        /// <summary>
        /// Property commands return true even when the property is missing; the response then holds
        /// "Property Not Found".
        /// </summary>
        public bool ExecuteCommand(string command, int responseLines, bool applyCommandFormatting, out string response){
            bool toReturn=false;

            // Only leading '\x002' characters are skipped before the dot test, so a command framed
            // by them still counts as a property query.
            if (command.TrimStart('\x002').StartsWith(".")) {
                string propId = command.Trim(trimChars);
                IProperty prop = device.Info.Properties[propId];
                
                // The property is refreshed from the device before being read; the casts require
                // the property to be an IUpdateableProperty and the device a Device, or an
                // InvalidCastException is thrown.
                if (prop != null) {
                    ((IUpdateableProperty)prop).Update((Device)device, true);
                    response = prop.GetValueAsString(true,true);
                    toReturn = true;

                }else{
                    response = "Property Not Found";
                    toReturn = true;
                }
            } else {
                // Any other command goes unchanged to the device, and its result is returned.
                toReturn = device.ExecuteCommand(command, responseLines, applyCommandFormatting, out response);
            }
           
            return toReturn;
        }

        public bool ExecuteCommand(string command, int responseLines, out string response) {
            // Defaults command formatting to off.
            return ExecuteCommand(command, responseLines,false, out response);
        }

        public bool ExecuteCommand(string command, out string response) {
            // Defaults to expecting one response line.
            return ExecuteCommand(command, 1, out response);
        }

        public void Connect() {
            try {
                EndpointAddress ea = new EndpointAddress("net.tcp://" + address + "/ClientDevice");
                NetTcpBinding bind = new NetTcpBinding();
                bind.Security.Mode = SecurityMode.None;

                // InstanceContext(this) makes this wrapper the receiver of the service's
                // callbacks.
                proxy = new ClientDeviceServiceProxy(new InstanceContext(this), bind, ea);
                proxy.ConnectionFaulted += new EventHandler<EventArgs>(proxy_ConnectionFaulted);
                proxy.ConnectionClosed += new EventHandler<EventArgs>(proxy_ConnectionClosed);

                // If Subscribe returns false, the device is not connected, no exception is thrown
                // and the proxy stays assigned.
                if (proxy.Subscribe()) {
                    
                    wasAutoUpdateEnabled = device.AutoUpdate;
                    device.AutoUpdate = false;
                    device.Connect();
                }
            } catch (EndpointNotFoundException e) {
                // Unreachable endpoints get their own message; the caught exception is kept as the
                // inner exception.
                throw new Exception("Remote computer at " + address + " could not be found!", e);
            } catch (Exception e) {
                // The host must not keep a session whose laser could not be connected.
                if (proxy != null) { proxy.Abort(); }
                throw new Exception("Could not connect to the remote computer at " + address + "!", e);
            }
        }

        private void proxy_ConnectionClosed(object sender, EventArgs e) {
        }

        private void proxy_ConnectionFaulted(object sender, EventArgs e) {
            // Disconnect runs first, so ConnectionFaulted handlers see the wrapper already
            // disconnected.
            Disconnect();
            
            if (ConnectionFaulted != null) { ConnectionFaulted(this, new EventArgs()); }
        }

        public void Disconnect() {
            try {
                // Removing a new delegate works because delegates to the same target and method
                // compare equal; this keeps teardown faults from re-entering
                // proxy_ConnectionFaulted.
                proxy.ConnectionFaulted -= new EventHandler<EventArgs>(proxy_ConnectionFaulted);


                proxy.ConnectionClosed -= new EventHandler<EventArgs>(proxy_ConnectionClosed);
                proxy.Unsubscribe();
                // Any failure while unsubscribing or closing falls through to Abort instead.
                proxy.InnerChannel.Close();
            }catch (Exception){
                if (proxy != null) { proxy.Abort(); }
            }finally{
                // Runs even after errors, so the device is disconnected and its auto-update flag
                // restored in every case.
                proxy=null;
                device.Disconnect();
                device.AutoUpdate = wasAutoUpdateEnabled;
                
            }
        }

        public void Update() {
        }

        public bool IsConnected {
            get { return device.IsConnected; }
        }

        public string Id {
            get { return device.Id; }
        }

        public IProperty GetPropertyById(PropertyId id) {
            return device.GetPropertyById(id);
        }

        public IProperty GetPropertyById(string id) {
            return device.GetPropertyById(id);
        }

        #region IDevice Members


        public DeviceInfo Info {
            get {
                return device.Info;
            }
            set {
                // Writes through to the inner device, so both share one DeviceInfo.
                device.Info = value;
            }
        }

        public DeviceConfiguration Configuration {
            get { return device.Configuration; }
        }

        
        public event EventHandler<DevicePropertyUpdatedEventArgs> PropertyUpdated;
        /// <summary>
        /// Raised by the forwarding handlers with this wrapper, not the inner device, as sender.
        /// </summary>
        public event EventHandler<DeviceConnectionEventArgs> Connected;
        public event EventHandler Disconnected;
        public event EventHandler<DeviceDataEventArgs> DataSent;
        public event EventHandler<DeviceDataEventArgs> DataReceived;
        public event EventHandler<EventArgs> Updated;
        public event EventHandler<EventArgs> DeviceInfoChanged;

        #endregion
        #region IDevice Members


        /// <summary>
        /// Same lookup as GetPropertyById(string).
        /// </summary>
        public IProperty this[string propertyId] {
            get { return GetPropertyById(propertyId); }
        }

        #endregion

        #region IDevice Members


        public bool AutoUpdate {
            get {
                // Reports the inner device's flag, which stays off while connected.
                return device.AutoUpdate;
            }
            set {
            }
        }

        public string ConnectionDetails {
            get { return string.Empty; }
        }

        #endregion

    }
}
