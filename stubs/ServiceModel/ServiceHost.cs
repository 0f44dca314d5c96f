// Stand-in for the framework's System.ServiceModel, carried over plain TCP. It is used because
// Mono's WCF can't carry these links (replies to value-returning callbacks never arrive and
// RemoteEndpointMessageProperty is never set). Only the members this project calls are here.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.ServiceModel.Channels;
using System.Threading;

namespace System.ServiceModel
{
    /// <summary>
    /// Listens on every local IPv4 address at each endpoint's port (like WCF's default wildcard
    /// host name matching, so "localhost" endpoints are reachable at 127.0.0.1 and from other
    /// machines). Each accepted connection is one session.
    /// </summary>
    public class ServiceHost : ICommunicationObject, IDisposable
    {
        private readonly object sync = new object();
        private readonly Type serviceType;
        private readonly InstanceContextMode instanceMode;
        private readonly bool ownsSingleton;
        private readonly List<Endpoint> endpoints = new List<Endpoint>();
        private readonly List<TcpListener> listeners = new List<TcpListener>();
        private readonly List<SessionChannel> sessions = new List<SessionChannel>();
        private object singleton;
        private CommunicationState state = CommunicationState.Created;

        /// <summary>Instances of serviceType are created as its ServiceBehavior asks (per session by default).</summary>
        public ServiceHost(Type serviceType)
        {
            // Unlike WCF's ServiceHost(Type, params Uri[]), this stub takes no base addresses, so
            // each endpoint must be given its full address.
            if (serviceType == null) throw new ArgumentNullException("serviceType");
            this.serviceType = serviceType;
            ServiceBehaviorAttribute behavior = (ServiceBehaviorAttribute)Attribute.GetCustomAttribute(
                serviceType, typeof(ServiceBehaviorAttribute));
            // Only InstanceContextMode is read from ServiceBehavior. Each incoming request is
            // dispatched on its own thread, so calls to one instance can overlap, whereas WCF's
            // default ConcurrencyMode.Single runs them one at a time. A throwing operation also
            // always sends its exception message to the caller, whereas WCF hides it unless
            // IncludeExceptionDetailInFaults is set.
            instanceMode = behavior == null ? InstanceContextMode.PerSession : behavior.InstanceContextMode;
            ownsSingleton = true;
        }

        /// <summary>Every session's calls go to this one instance; the host never disposes it.</summary>
        public ServiceHost(object singletonInstance)
        {
            if (singletonInstance == null) throw new ArgumentNullException("singletonInstance");
            singleton = singletonInstance;
            serviceType = singletonInstance.GetType();
            instanceMode = InstanceContextMode.Single;
        }

        public event EventHandler Closed;

        /// <summary>
        /// This stub never raises Faulted: a failed Open moves the host to Faulted silently,
        /// whereas WCF raises this event when the host faults.
        /// </summary>
        public event EventHandler Faulted;

        public CommunicationState State { get { lock (sync) return state; } }

        public void AddServiceEndpoint(Type implementedContract, Binding binding, Uri address)
        {
            if (!implementedContract.IsAssignableFrom(serviceType))
            {
                throw new InvalidOperationException(serviceType.FullName + " does not implement " + implementedContract.FullName + ".");
            }
            if (address.Scheme != binding.Scheme)
            {
                throw new ArgumentException("The address " + address + " does not match the binding's scheme " + binding.Scheme + ".");
            }
            // This stub accepts endpoints after Open, while WCF throws once the host is opened.
            // Here, one added later on an already-listened port is found by path, but a new port
            // gets no listener.
            lock (sync) endpoints.Add(new Endpoint(implementedContract, binding, address));
        }

        public void Open()
        {
            lock (sync)
            {
                if (state != CommunicationState.Created) throw new InvalidOperationException("The host is " + state + ".");
                try
                {
                    foreach (Uri address in endpoints.Select(e => e.Address).GroupBy(Wire.Port).Select(g => g.First()))
                    {
                        // Listens on the address's host ("localhost": the loopback address only).
                        int port = Wire.Port(address);
                        // Any host name other than a loopback one binds only to the first address
                        // DNS returns. WCF's default host name matching listens on every local
                        // address, whatever host the URI names.
                        TcpListener listener = new TcpListener(address.IsLoopback ? IPAddress.Loopback : Dns.GetHostAddresses(address.DnsSafeHost)[0], port);
                        listener.Start();
                        listeners.Add(listener);
                        Thread acceptor = new Thread(() => Accept(listener, port));
                        acceptor.IsBackground = true;
                        acceptor.Name = "ServiceHost listener " + port;
                        acceptor.Start();
                    }
                }
                catch (SocketException e)
                {
                    state = CommunicationState.Faulted;
                    listeners.ForEach(l => l.Stop());
                    throw new CommunicationException("Could not listen: " + e.Message, e);
                }
                state = CommunicationState.Opened;
            }
        }

        /// <summary>Stops listening and ends every session (their clients see their channels fault).</summary>
        public void Close()
        {
            // On a Faulted host this stub still closes quietly and raises Closed, whereas WCF's
            // Close on a faulted object aborts it and throws.
            Shut(true);
        }

        public void Abort()
        {
            Shut(false);
        }

        void IDisposable.Dispose()
        {
            Close();
        }

        private void Shut(bool graceful)
        {
            List<SessionChannel> ending;
            lock (sync)
            {
                if (state == CommunicationState.Closed) return;
                state = CommunicationState.Closed;
                listeners.ForEach(l => l.Stop());
                ending = sessions.ToList();
            }
            foreach (SessionChannel session in ending)
            {
                try
                {
                    if (graceful) session.Close(); else session.Abort();
                }
                catch (CommunicationException)
                {
                    // A session that had already faulted was aborted instead.
                }
            }
            if (ownsSingleton && singleton is IDisposable) ((IDisposable)singleton).Dispose();
            EventHandler handler = Closed;
            if (handler != null) handler(this, EventArgs.Empty);
        }

        private void Accept(TcpListener listener, int port)
        {
            while (true)
            {
                Socket socket;
                try
                {
                    socket = listener.AcceptSocket();
                }
                catch (Exception)
                {
                    return; // stopped
                }
                Thread session = new Thread(() => Serve(socket, port));
                session.IsBackground = true;
                session.Name = "ServiceHost session";
                session.Start();
            }
        }

        /// <summary>Handshakes with a new connection, then reads its frames until the session ends.</summary>
        private void Serve(Socket socket, int port)
        {
            try
            {
                socket.NoDelay = true;
                socket.ReceiveTimeout = 60000;
                Stream stream = new NetworkStream(socket, false);
                BinaryReader hello = Wire.ReadFrame(stream);
                if (hello == null || (FrameKind)hello.ReadByte() != FrameKind.Hello)
                {
                    socket.Close();
                    return;
                }
                hello.ReadInt32();
                string path = hello.ReadString();
                Endpoint endpoint;
                lock (sync)
                {
                    endpoint = endpoints.FirstOrDefault(e => Wire.Port(e.Address) == port
                        && string.Equals(Wire.EndpointPath(e.Address), path, StringComparison.OrdinalIgnoreCase));
                }
                if (endpoint == null)
                {
                    byte[] refusal = Wire.Frame(FrameKind.Fault, 0, w =>
                    {
                        w.Write(typeof(EndpointNotFoundException).FullName);
                        w.Write("There is no endpoint at path '" + path + "' on port " + port + ".");
                    });
                    stream.Write(refusal, 0, refusal.Length);
                    socket.Shutdown(SocketShutdown.Send);
                    socket.Close();
                    return;
                }
                byte[] welcome = Wire.Frame(FrameKind.Welcome, 0, null);
                stream.Write(welcome, 0, welcome.Length);
                SessionChannel channel = new SessionChannel(this, endpoint, socket);
                lock (sync)
                {
                    if (state == CommunicationState.Opened) sessions.Add(channel);
                }
                if (State != CommunicationState.Opened) channel.Abort();
                channel.Serve();
            }
            catch (Exception)
            {
                socket.Close();
            }
        }

        /// <summary>The instance that answers a session's calls; disposeAfterCall is set for PerCall.</summary>
        internal object GetInstance(ref object sessionInstance, out bool disposeAfterCall)
        {
            disposeAfterCall = instanceMode == InstanceContextMode.PerCall;
            if (disposeAfterCall) return Create();
            if (instanceMode == InstanceContextMode.Single)
            {
                lock (sync) return singleton ?? (singleton = Create());
            }
            return sessionInstance ?? (sessionInstance = Create());
        }

        private object Create()
        {
            return Activator.CreateInstance(serviceType, true);
        }

        internal void SessionEnded(SessionChannel session, object sessionInstance)
        {
            lock (sync) sessions.Remove(session);
            if (instanceMode == InstanceContextMode.PerSession && sessionInstance is IDisposable)
            {
                ((IDisposable)sessionInstance).Dispose();
            }
        }

        internal sealed class Endpoint
        {
            public readonly Type Contract;
            public readonly Binding Binding;
            public readonly Uri Address;

            public Endpoint(Type contract, Binding binding, Uri address)
            {
                Contract = contract;
                Binding = binding;
                Address = address;
            }
        }
    }

    /// <summary>The service side of one session; OperationContext.Channel during its calls.</summary>
    internal sealed class SessionChannel : Link
    {
        private readonly ServiceHost host;
        private readonly object instanceLock = new object();
        private object instance;
        private bool ended;

        public SessionChannel(ServiceHost host, ServiceHost.Endpoint endpoint, Socket socket)
            : base(endpoint.Contract, endpoint.Binding.SendTimeout)
        {
            this.host = host;
            Attach(socket);
        }

        public void Serve()
        {
            Run();
        }

        protected override object GetTarget(out bool disposeAfterCall)
        {
            lock (instanceLock)
            {
                // A request still on its way when the session ended gets no new instance.
                if (ended) throw new CommunicationException("The session has ended.");
                return host.GetInstance(ref instance, out disposeAfterCall);
            }
        }

        protected override CommunicationState StateAfterRemoteEnd(bool graceful)
        {
            return graceful ? CommunicationState.Closed : CommunicationState.Faulted;
        }

        protected override void OnEnded()
        {
            object endedInstance;
            lock (instanceLock)
            {
                ended = true;
                endedInstance = instance;
                instance = null;
            }
            host.SessionEnded(this, endedInstance);
        }
    }
}
