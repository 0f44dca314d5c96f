using System;
using System.ServiceModel;
using System.Threading;
using QUAVOVO.LaserTest4.Data;
using System.Net.Sockets;

namespace QUAVOVO.LaserTest4.Devices.Remote
{
    /// <summary>
    /// A Host class for starting/stopping the DeviceServices instance
    /// </summary>
    public class RemoteDeviceServicesHost 
    {
        private ServiceHost serviceHost;
        private Thread serviceHostThread;
        private RemoteDeviceServices service;
        string port;

        public event EventHandler<ClientConnectedEventArgs> ClientConnected;
        public event EventHandler<EventArgs> ClientDisconnected;

        /// <summary>
        /// Initializes a new instance of the <see cref="RemoteDeviceServicesHost"/> class.
        /// </summary>
        /// <param name="port">The port the host listens on.</param>
        public RemoteDeviceServicesHost(string port)
        {
            this.port = port;
        }

        public string Port
        {
            get { return port; }
            set { port = value; }
        }

        /// <summary>
        /// Start the WCF host.
        /// </summary>
        public void Start()
        {
            // Start returns at once; serviceHost is only set once runHost runs, so Stop right
            // after Start may find it null.
            serviceHostThread = new Thread(new ThreadStart(runHost));
            // A background thread does not keep the process alive.
            serviceHostThread.IsBackground = true;
            serviceHostThread.Name = "DeviceServiceHost";
            serviceHostThread.Start();

        }

        /// <summary>
        /// Close the Host
        /// </summary>
        public void Stop()
        {
            if (serviceHost != null)
            {
                serviceHost.Close();
                serviceHost = null;
            }
            // The service's events are static: a stopped host stops listening to them.
            RemoteDeviceServices.ClientConnected -= new EventHandler<ClientConnectedEventArgs>(DeviceServices_ClientConnected);
            RemoteDeviceServices.ClientDisconnected -= new EventHandler<EventArgs>(DeviceServices_ClientDisconnected);
            // Start must have been called first; otherwise serviceHostThread is null and this
            // throws.
            serviceHostThread.Abort();

        }

        /// <summary>
        /// Starts and runs the wcf host for the connection for the lifetime of the connection
        /// </summary>
        private void runHost()
        {
            // sert up the endpoint and bindings, you dont really need to touch them
            Uri baseAddress = new Uri("net.tcp://localhost:" + port + "/DeviceServices");
            NetTcpBinding binding = new NetTcpBinding(SecurityMode.None);
            Type contractType = typeof(IDeviceServices);

            // create the service host
            serviceHost = new ServiceHost(typeof(RemoteDeviceServices));

            // attach a service endpoint
            serviceHost.AddServiceEndpoint(contractType, binding, baseAddress);

            // Start the host listening
            RemoteDeviceServices.ClientConnected += new EventHandler<ClientConnectedEventArgs>(DeviceServices_ClientConnected);
            // Handlers are attached before Open so the first client's connect is not missed; each
            // Start call attaches them again.
            RemoteDeviceServices.ClientDisconnected += new EventHandler<EventArgs>(DeviceServices_ClientDisconnected);
            // Open returns once the host is listening; the thread then ends while the host lives
            // on in serviceHost.
            serviceHost.Open();
            

        }

        private void DeviceServices_ClientDisconnected(object sender, EventArgs e)
        {
            // Listeners get null as sender, not the service instance.
            if (ClientDisconnected != null) ClientDisconnected(null, new EventArgs());
        }

        private void DeviceServices_ClientConnected(object sender, ClientConnectedEventArgs e)
        {
          
            // Only the most recently connected instance is kept; DisconnectClient reaches that one
            // alone.
            service = (RemoteDeviceServices)sender;
            if (ClientConnected != null) ClientConnected(null, e);
        }

        public void DisconnectClient()
        {
            // Before any client has connected this does nothing.
            if (service != null) service.DisconnectClient();
        }
    }
}
