using System;
using System.ServiceModel;
using System.ServiceModel.Channels;

namespace QUAVOVO.LaserTest4.Devices.Client
{
    /// <summary>
    /// Hosts the IClientDeviceService for a ClientSerialDevice at net.tcp://localhost:port/ClientDevice.
    /// One remote client at a time can subscribe; while it is attached, commands are run on it
    /// through its IClientDeviceCallback.
    /// </summary>
    public class ClientDeviceHost
    {
        private readonly object syncRoot = new object();
        private ServiceHost serviceHost;
        private string port;

        // The attached client: its callback, its session channel and its address.
        private IClientDeviceCallback client;
        private IContextChannel clientChannel;
        private string clientAddress;

        // Set while ClientDeviceDisconnecting runs: IsConnected already reads false, but the
        // client is still reachable for ExecuteCommand.
        private bool clientDetaching;

        /// <summary>
        /// Raised after a client has subscribed. No lock is held, so handlers may call ExecuteCommand.
        /// </summary>
        public event EventHandler ClientDeviceConnected;

        /// <summary>
        /// Raised before the attached client is dropped (Unsubscribe, DisconnectClient, or its link
        /// ending). IsConnected is false by then, but ExecuteCommand still reaches the client unless
        /// its link has already ended.
        /// </summary>
        public event EventHandler ClientDeviceDisconnecting;

        /// <summary>
        /// Initializes a new instance of the <see cref="ClientDeviceHost"/> class.
        /// </summary>
        /// <param name="port">The port the host listens on.</param>
        public ClientDeviceHost(string port)
        {
            this.port = port;
        }

        public string Port
        {
            get { return port; }
        }

        /// <summary>
        /// Decides from a client's address whether it is refused when it subscribes; unset, none is.
        /// </summary>
        public Predicate<string> IsClientRefused { get; set; }

        /// <summary>
        /// Starts listening; returns once the host is open.
        /// </summary>
        public void Start()
        {
            Uri baseAddress = new Uri("net.tcp://localhost:" + port + "/ClientDevice");
            NetTcpBinding binding = new NetTcpBinding(SecurityMode.None);

            serviceHost = new ServiceHost(new ClientDeviceService(this));
            serviceHost.AddServiceEndpoint(typeof(IClientDeviceService), binding, baseAddress);
            serviceHost.Open();
        }

        /// <summary>
        /// Drops the attached client and stops listening.
        /// </summary>
        public void Stop()
        {
            DisconnectClient();
            if (serviceHost != null)
            {
                serviceHost.Close();
                serviceHost = null;
            }
        }

        public bool IsConnected
        {
            get
            {
                lock (syncRoot)
                {
                    return client != null && !clientDetaching;
                }
            }
        }

        public string ConnectionDetails
        {
            get
            {
                lock (syncRoot)
                {
                    return client != null ? "Remote client: " + clientAddress : "No remote client connected.";
                }
            }
        }

        /// <summary>
        /// Runs a command on the attached client.
        /// </summary>
        /// <returns>The client's result; false with an empty response when no client is attached or the call fails.</returns>
        public bool ExecuteCommand(string command, int responseLines, out string response)
        {
            IClientDeviceCallback target;
            lock (syncRoot)
            {
                target = client;
            }

            response = string.Empty;
            if (target == null)
            {
                return false;
            }

            try
            {
                return target.ExecuteCommand(command, responseLines, out response);
            }
            catch (Exception)
            {
                response = string.Empty;
                return false;
            }
        }

        /// <summary>
        /// Drops the attached client and closes its session, so the client sees its link end.
        /// </summary>
        public void DisconnectClient()
        {
            IContextChannel channel;
            lock (syncRoot)
            {
                channel = clientChannel;
            }

            if (channel != null && detachClient(channel))
            {
                try
                {
                    channel.Close();
                }
                catch (Exception)
                {
                    channel.Abort();
                }
            }
        }

        /// <summary>
        /// Attaches the calling session's client unless another one is attached or it is refused.
        /// </summary>
        private bool subscribe()
        {
            OperationContext context = OperationContext.Current;
            IContextChannel channel = context.Channel;
            RemoteEndpointMessageProperty endpoint =
                context.IncomingMessageProperties[RemoteEndpointMessageProperty.Name] as RemoteEndpointMessageProperty;
            string address = endpoint != null ? endpoint.Address : "unknown address";
            Predicate<string> isClientRefused = IsClientRefused;

            lock (syncRoot)
            {
                if (clientChannel != null)
                {
                    // Subscribing again from the attached session changes nothing.
                    return clientChannel == channel && !clientDetaching;
                }
                if (isClientRefused != null && isClientRefused(address))
                {
                    return false;
                }
                client = context.GetCallbackChannel<IClientDeviceCallback>();
                clientChannel = channel;
                clientAddress = address;
            }

            channel.Faulted += new EventHandler(clientChannel_Ended);
            channel.Closed += new EventHandler(clientChannel_Ended);
            if (channel.State != CommunicationState.Opened)
            {
                // The link ended before the handlers were attached.
                clientChannel_Ended(channel, new EventArgs());
                return false;
            }

            EventHandler handler = ClientDeviceConnected;
            if (handler != null)
            {
                try
                {
                    handler(this, new EventArgs());
                }
                catch (Exception e)
                {
                    // The client stays attached; a failing handler should not refuse the subscription.
                    System.Diagnostics.Trace.WriteLine("ClientDeviceConnected handler failed: " + e.Message);
                }
            }
            return true;
        }

        private bool unsubscribe()
        {
            return detachClient(OperationContext.Current.Channel);
        }

        private void clientChannel_Ended(object sender, EventArgs e)
        {
            try
            {
                detachClient((IContextChannel)sender);
            }
            catch (Exception ex)
            {
                // Runs on the link's own thread, where an exception would go unhandled.
                System.Diagnostics.Trace.WriteLine("ClientDeviceDisconnecting handler failed: " + ex.Message);
            }
        }

        /// <summary>
        /// Raises ClientDeviceDisconnecting and drops the client, if the given session's client is attached.
        /// </summary>
        /// <returns>true if that client was attached and has been dropped.</returns>
        private bool detachClient(IContextChannel channel)
        {
            lock (syncRoot)
            {
                if (clientChannel != channel || clientDetaching)
                {
                    return false;
                }
                clientDetaching = true;
            }

            channel.Faulted -= new EventHandler(clientChannel_Ended);
            channel.Closed -= new EventHandler(clientChannel_Ended);
            try
            {
                EventHandler handler = ClientDeviceDisconnecting;
                if (handler != null) { handler(this, new EventArgs()); }
            }
            finally
            {
                lock (syncRoot)
                {
                    client = null;
                    clientChannel = null;
                    clientAddress = null;
                    clientDetaching = false;
                }
            }
            return true;
        }

        /// <summary>
        /// The single service instance behind the host; each session's calls arrive here.
        /// </summary>
        [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple)]
        private class ClientDeviceService : IClientDeviceService
        {
            private readonly ClientDeviceHost host;

            public ClientDeviceService(ClientDeviceHost host)
            {
                this.host = host;
            }

            public bool Subscribe()
            {
                return host.subscribe();
            }

            public bool Unsubscribe()
            {
                return host.unsubscribe();
            }
        }
    }
}
