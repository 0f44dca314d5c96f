// Stand-in for the framework's System.ServiceModel, carried over plain TCP. It is used because
// Mono's WCF can't carry these links (replies to value-returning callbacks never arrive and
// RemoteEndpointMessageProperty is never set). Only the members this project calls are here.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.ServiceModel.Channels;
using System.Threading;

namespace System.ServiceModel
{
    /// <summary>
    /// A client of a duplex contract: calls made through Channel go to the service, and the
    /// service's calls through the callback contract go to the callback instance. The connection
    /// is made on the first call (or Open).
    /// </summary>
    public abstract class DuplexClientBase<TChannel> : ICommunicationObject, IDisposable where TChannel : class
    {
        private readonly ClientChannel channel;

        protected DuplexClientBase(InstanceContext callbackInstance, Binding binding, EndpointAddress remoteAddress)
        {
            if (callbackInstance == null) throw new ArgumentNullException("callbackInstance");
            // A null remoteAddress fails here with a NullReferenceException in this stub, while
            // WCF's client base throws ArgumentNullException. The binding's security mode is not
            // applied either, so the link is plain TCP even where NetTcpBinding asks for Transport
            // security, which WCF would sign and encrypt.
            channel = new ClientChannel(typeof(TChannel), callbackInstance.Implementation, binding, remoteAddress.Uri);
            Channel = channel.GetProxy<TChannel>();
        }

        public event EventHandler Closed
        {
            add { channel.Closed += value; }
            remove { channel.Closed -= value; }
        }

        public event EventHandler Faulted
        {
            add { channel.Faulted += value; }
            remove { channel.Faulted -= value; }
        }

        public IClientChannel InnerChannel { get { return channel; } }

        public CommunicationState State { get { return channel.State; } }

        protected TChannel Channel { get; private set; }

        public void Open()
        {
            channel.Open();
        }

        public void Close()
        {
            channel.Close();
        }

        public void Abort()
        {
            channel.Abort();
        }

        void IDisposable.Dispose()
        {
            Close();
        }
    }

    /// <summary>The client side of one session.</summary>
    internal sealed class ClientChannel : Link, IClientChannel
    {
        private readonly object openLock = new object();
        private readonly object callback;
        private readonly Binding binding;
        private readonly Uri address;

        public ClientChannel(Type contract, object callback, Binding binding, Uri address)
            : base(Wire.CallbackContract(contract), binding.SendTimeout)
        {
            Type callbackContract = Wire.CallbackContract(contract);
            if (callbackContract == null || !callbackContract.IsInstanceOfType(callback))
            {
                throw new InvalidOperationException("The callback instance does not implement the callback contract of " + contract.FullName + ".");
            }
            this.callback = callback;
            this.binding = binding;
            this.address = address;
        }

        /// <summary>Connects and handshakes if still Created; a failed attempt leaves the channel Faulted.</summary>
        protected override void EnsureOpen()
        {
            lock (openLock)
            {
                if (State != CommunicationState.Created) return;
                Socket socket = null;
                try
                {
                    socket = Connect();
                    Handshake(socket);
                }
                catch (Exception e)
                {
                    if (socket != null) socket.Close();
                    FailOpen();
                    if (e is CommunicationException) throw;
                    throw new CommunicationException("Could not open a session with " + address + ": " + e.Message, e);
                }
                Attach(socket);
                Thread reader = new Thread(Run);
                reader.IsBackground = true;
                reader.Name = "ServiceModel client " + address;
                reader.Start();
            }
        }

        private Socket Connect()
        {
            Exception last = null;
            IPAddress[] addresses;
            try
            {
                addresses = Dns.GetHostAddresses(address.DnsSafeHost);
            }
            catch (SocketException e)
            {
                throw new EndpointNotFoundException("Could not resolve the host of " + address + ".", e);
            }
            foreach (IPAddress ip in addresses.OrderBy(a => a.AddressFamily == AddressFamily.InterNetwork ? 0 : 1))
            {
                Socket socket = new Socket(ip.AddressFamily, SocketType.Stream, ProtocolType.Tcp);
                try
                {
                    IAsyncResult attempt = socket.BeginConnect(ip, Wire.Port(address), null, null);
                    if (!attempt.AsyncWaitHandle.WaitOne(binding.OpenTimeout))
                    {
                        throw new TimeoutException("Connecting timed out after " + binding.OpenTimeout + ".");
                    }
                    socket.EndConnect(attempt);
                    socket.NoDelay = true;
                    return socket;
                }
                catch (Exception e)
                {
                    last = e;
                    socket.Close();
                }
            }
            throw new EndpointNotFoundException("Could not connect to " + address + ": "
                + (last != null ? last.Message : "no address found") + ".", last);
        }

        private void Handshake(Socket socket)
        {
            socket.ReceiveTimeout = (int)Math.Min(int.MaxValue, binding.OpenTimeout.TotalMilliseconds);
            using (Stream stream = new NetworkStream(socket, false))
            {
                byte[] hello = Wire.Frame(FrameKind.Hello, 0, w => w.Write(Wire.EndpointPath(address)));
                stream.Write(hello, 0, hello.Length);
                BinaryReader answer = Wire.ReadFrame(stream);
                FrameKind kind = answer == null ? FrameKind.Bye : (FrameKind)answer.ReadByte();
                if (kind == FrameKind.Welcome) return;
                string message = "The service at " + address + " refused the session.";
                if (kind == FrameKind.Fault)
                {
                    answer.ReadInt32();
                    answer.ReadString();
                    message = answer.ReadString();
                }
                throw new EndpointNotFoundException(message);
            }
        }

        protected override object GetTarget(out bool disposeAfterCall)
        {
            disposeAfterCall = false;
            return callback;
        }

        /// <summary>Whether the service closed the session or the connection broke, the client's channel faults.</summary>
        protected override CommunicationState StateAfterRemoteEnd(bool graceful)
        {
            return CommunicationState.Faulted;
        }
    }
}
