using System;
using System.Collections.Generic;
using System.ServiceModel;
using QUAVOVO.LaserTest4.Data;
using System.Threading;
using QUAVOVO.LaserTest4.Devices.DeviceProperties;

namespace QUAVOVO.LaserTest4.Devices
{
    /// <summary>
    /// Base for instruments. Subclasses supply initialise, connectDevice, disconnectDevice and
    /// IsConnected. This class handles reconnecting, the optional polling thread and forwarding
    /// events.
    /// </summary>
    public abstract class Device : IDevice, IUserConfigurable
    {
        private float acquisitionRate = -1;
        private DeviceInfo info = null;
        private DeviceHost host = null;
        private DeviceConfiguration configuration = null;
        private Dictionary<string, string> connectionProperties = new Dictionary<string, string>();
        private Thread deviceThread = null;

        public event EventHandler<DevicePropertyUpdatedEventArgs> PropertyUpdated;
        public event EventHandler<EventArgs> Updated;
        public event EventHandler<DeviceConnectionEventArgs> Connected;
        public event EventHandler Disconnected;
        public event EventHandler<DeviceDataEventArgs> DataSent;
        public event EventHandler<DeviceDataEventArgs> DataReceived;
        public event EventHandler<EventArgs> ConfigurationChanged;
        public event EventHandler<EventArgs> DeviceInfoChanged;

        public Device(DeviceConfiguration deviceOptions, DeviceInfo deviceInfo)
        {
            configuration = deviceOptions;
            this.Info = deviceInfo;

            // Configuration changes are raised again as this device's ConfigurationChanged, which
            // is the event the host listens to when saving settings.
            deviceOptions.ConfigurationChanged += new EventHandler<EventArgs>(deviceOptions_ConfigurationChanged);
        }

        public Device(DeviceConfiguration deviceOptions)
            : this(deviceOptions, new UnknownDeviceInfo())
        {
        }

        #region Properties

        public DeviceConfiguration Configuration
        {
            get
            {
                return configuration;
            }
        }

        public DeviceHost Host
        {
            get
            {
                return host;
            }

            // Register runs before the field is assigned. If it throws, for example on a duplicate
            // id, the exception is swallowed and Host keeps its previous value.
            set
            {
                try
                {
                    value.Register(this);
                    host = value;
                }
                catch { }
            }
        }

        /// <summary>
        /// Get/set the device information.
        /// </summary>
        public DeviceInfo Info
        {
            get
            {
                return info;
            }

            set
            {
                // The device is disconnected before the swap because the polling thread and
                // AutoUpdate both read info. It is reconnected afterwards only if it was connected
                // on entry.
                bool wasConnected = IsConnected;
                if (IsConnected) { Disconnect(); }

                // unregister properties events and references
                if (info != null) 
                {
                    // Detach the outgoing property list so it no longer forwards updates to this
                    // device.
                    info.Properties.PropertyUpdated -= new EventHandler<DevicePropertyUpdatedEventArgs>(devicePropertyUpdated);
                    info.Properties.Device = null;
                }

                info = value;
                info.Properties.Device = this;
                info.Properties.PropertyUpdated += new EventHandler<DevicePropertyUpdatedEventArgs>(devicePropertyUpdated);
                
                if(DeviceInfoChanged!=null) {
                    DeviceInfoChanged.Invoke(this,new EventArgs());
                }

                // connect if required
                if (wasConnected) { Connect(); }
            }
        }

        private void devicePropertyUpdated(object sender, DevicePropertyUpdatedEventArgs e)
        {
            OnUpdate(e);
        }

        /// <summary>
        /// Get/set the device identifer.
        /// </summary>
        public string Id
        {
            get
            {
                return configuration.Id;
            }

            set
            {
                configuration.Id = value;
            }
        }
        #endregion

        #region Connect/Disconnect and Update methods
        public void Connect()
        {
            if (!IsConnected)
            {
                try
                {
                    // initialise and connectDevice repeat until IsConnected turns true. Only an
                    // exception from either one ends the loop early, and it is rethrown wrapped.
                    while (!IsConnected)
                    {
                        initialise();
                        connectDevice();
                    }
                }
                catch (Exception e)
                {
                    throw new Exception("Could not connect device!", e);
                }
            }

            if (IsConnected)
            {
                // Connected is raised before the polling thread starts, so its handlers run before
                // the first property pass.
                raiseConnectedEvent();

                if (AutoUpdate)
                {
                    deviceThread = new Thread(Update);

                    deviceThread.IsBackground = true;
                    deviceThread.Name = Id;
                    // The polling thread copies the caller's culture, so values it formats or
                    // parses follow the same culture as the connecting thread.
                    deviceThread.CurrentCulture = Thread.CurrentThread.CurrentCulture;
                    deviceThread.Start();
                }

                System.Console.WriteLine(this.Id + " Connected!");
            }
        }

        public void Disconnect()
        {
            // Passing IsConnected makes this do nothing when the device is not connected.
            Disconnect(IsConnected);
        }

        protected void Disconnect(bool forceDisconnect)
        {
            // Order: close the link, stop the polling thread, then raise Disconnected. If
            // disconnectDevice throws, the error is rethrown wrapped and Disconnected is not
            // raised.
            if (forceDisconnect)
            {
                try
                {
                    disconnectDevice();

                    if (AutoUpdate)
                    {
                        try
                        {
                            // The polling thread ends by itself once the device is disconnected, and is
                            // aborted only if it hasn't within a few seconds: Mono ends the whole process
                            // when a thread is aborted while it throws (mono/mono#20181), as its last call
                            // often does when the link closes.
                            if (deviceThread != null && !deviceThread.Join(TimeSpan.FromSeconds(5))) 
                            { 
                                deviceThread.Abort(); 
                                while (deviceThread.IsAlive) { }
                            }
                        } 
                        catch { }
                        finally 
                        {
                            deviceThread = null;
                        }
                    }

                    raiseDisconnectedEvent();
                }
                catch (Exception e) 
                {
                    throw new Exception("Couldn't disconnect from device!", e);
                }
            }
        }

        /// <summary>
        /// Events will be fired every time a property is updated
        /// </summary>
        public virtual void Update()
        {
            // Runs on the polling thread. Each pass reads every property with no pause between
            // passes, and the loop ends once the device disconnects or AutoUpdate is cleared.
            while (IsConnected && AutoUpdate)
            {
                updateAllProperties(false);
            }
        }
        #endregion

        /// <summary>
        /// Forwards on updated events from the configuration object to subscribed subscribers
        /// </summary>
        private void deviceOptions_ConfigurationChanged(object sender, EventArgs e)
        {
            if (ConfigurationChanged != null)
            {
                ConfigurationChanged(this, e);
            }
        }

        /// <summary>
        /// Updates ALL properties
        /// </summary>
        protected virtual void updateAllProperties(bool forceUpdate)
        {
            foreach (IProperty p in info.Properties)
            {
                // A disconnect part-way through a pass returns at once, so Updated is raised only
                // after a full pass.
                if (IsConnected)
                {
                    // Every property must implement IUpdateableProperty or the cast throws. Device
                    // commands always get false, so forceUpdate reaches only non-command
                    // properties.
                    if (!(p is IDeviceCommand) && forceUpdate)
                    {
                        ((IUpdateableProperty)p).Update(this, forceUpdate);
                    }
                    else
                    {
                        ((IUpdateableProperty)p).Update(this, false);
                    }
                }
                else
                {
                    return;
                }
            }

            if (Updated != null) { Updated(this, new EventArgs()); }
        }

        /// <summary>
        /// Gets an IProperty based in its id.
        /// </summary>
        /// <param name="id">The id of the property.</param>
        /// <returns>An object representing the property.</returns>
        public virtual IProperty GetPropertyById(PropertyId id)
        {
            return GetPropertyById(id.Id);
        }


        /// <summary>
        /// Gets an IProperty based in its id.
        /// </summary>
        /// <param name="id">The id of the property.</param>
        /// <returns>An object representing the property.</returns>
        public virtual IProperty GetPropertyById(string id)
        {
            return info.Properties[id];
        }

        /// <summary>
        /// Gets all the properties of the device.
        /// </summary>
        /// <returns>A list of properties.</returns>
        public virtual PropertyList GetAllProperties()
        {
            return info.Properties;
        }

        protected void OnUpdate(DevicePropertyUpdatedEventArgs e)
        {
            if (PropertyUpdated != null)
            {
                PropertyUpdated(this, e);
            }
        }

        /// <summary>
        /// Fires the connected event.
        /// </summary>
        protected void raiseConnectedEvent()
        {
            if (Connected != null) { Connected(this, new DeviceConnectionEventArgs(this.ConnectionDetails)); }
        }

        /// <summary>
        /// Fires the disconnected event.
        /// </summary>
        protected void raiseDisconnectedEvent()
        {
            if (Disconnected != null) { Disconnected(this, new EventArgs()); }
        }

        /// <summary>
        /// Fires the data sent event.
        /// </summary>
        /// <param name="sentData"></param>
        protected void raiseDataSentEvent(string sentData)
        {
            if (DataSent != null) { DataSent(this, new DeviceDataEventArgs(sentData)); }
        }

        /// <summary>
        /// Fires the data received event.
        /// </summary>
        /// <param name="receivedData"></param>
        protected void raiseDataReceivedEvent(string receivedData)
        {
            if (DataReceived != null) { DataReceived(this, new DeviceDataEventArgs(receivedData)); }
        }

        /// <summary>
        /// Indexer for Properties
        /// </summary>
        /// <param name="propertyId">The Id of the property you want to get from the device.</param>
        /// <returns>Returns the IProperty object for the given Id.</returns>
        public IProperty this[string propertyId]
        {
            get
            {
                return GetPropertyById(propertyId);
            }
        }

        public bool AutoUpdate
        {
            get
            {
                return info.AutoUpdate;
            }

            set
            {
                // Toggling while connected reconnects, so the polling thread is started or stopped
                // to match the new value.
                if (value != info.AutoUpdate)
                {
                    info.AutoUpdate = value;

                    if (IsConnected)
                    {
                        Disconnect();
                        Connect();
                    }
                }
            }
        }
        protected abstract void initialise();

        protected abstract void connectDevice();

        protected abstract void disconnectDevice();

        public abstract bool IsConnected { get; }

        public abstract string ConnectionDetails { get; }
    }
}
